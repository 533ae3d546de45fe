/*
 * Helpers for IP address entry split over four TextBoxes, one per octet, with Index 0 to 3 naming
 * the box. NextForcus caps a value above 255 at "255" and moves focus forward once a box holds
 * three characters. InputIPAdr moves between boxes with the arrow keys at the text edges.
 * EnabledAdr switches all four boxes at once, and SetAdr writes one box.
 */
using System;
using MAT.Application;
using System.Windows.Forms;

namespace MAT.Application
{

#region アドレス文字列連結チェック

    /// <summary>
    /// IPアドレスモジュール
    /// </summary>
    public static class IP 
    {
        /// <summary>
        /// IPアドレスの連結処理
        /// </summary>
        /// <param name="AdrOBJ">IPアドレスオブジェクト</param>
        /// <param name="Index">IPアドレスオブジェクト番号</param>
        public static void NextForcus(TextBox[] AdrOBJ, int Index)
        {
            // Any exception is swallowed, such as int.Parse failing on non-digit text, so the box
            // is left as typed.
            try
            {
                // The length test keeps an empty box from reaching int.Parse; typing "300" turns
                // the box into "255".
                if (AdrOBJ[Index].Text.Length > 0 && int.Parse(AdrOBJ[Index].Text) > 255)
                {
                    AdrOBJ[Index].Text = "255";	
                }
                    
                // After capping, three characters mean a full octet, so "12" stays and waits for
                // more input.
                if (AdrOBJ[Index].Text.Length == 3)
                {
                    if (Index != 3)	//最後のアドレスでは動作しない様にする
                    {
                        AdrOBJ[Index + 1].Select();	//次へフォーカス
                        AdrOBJ[Index + 1].SelectAll();
                    }
                    else
                    {
                        // In the last box, focus goes to the next control in the parent's tab
                        // order, wrapping around if needed.
                        AdrOBJ[Index].Parent.SelectNextControl(AdrOBJ[Index], true, true, true, true);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Key is compared to the key codes 39 (right arrow) and 37 (left arrow), and nothing
        /// happens unless the caret sits at an edge with no selection.
        /// </summary>
        public static void InputIPAdr(TextBox[] txtCtl, int Index, int Key)
        {
            if (txtCtl[Index].SelectionLength == 0)	//範囲選択無し
            {
                if (Key == 39)								//右矢印
                {
                    int nMax = txtCtl[Index].SelectionStart;
                    if (Index != 3)	//最後のアドレスでは動作しない様にする
                    {
                        // The caret is at the end of the text, so the right arrow continues into
                        // the next octet.
                        if (nMax == txtCtl[Index].Text.Length)
                        {
                            txtCtl[Index + 1].Select();	//次へフォーカス
                        }
                    }
                }
                else if (Key == 37)							//左矢印
                {
                    int nMin = txtCtl[Index].SelectionStart;
                    if (Index != 0)	//先頭のアドレスでは動作しない様にする
                    {
                        if (nMin == 0)
                        {
                            // The caret is placed at the end of the previous box's text, but this
                            // line does not move focus to that box.
                            txtCtl[Index - 1].SelectionStart = txtCtl[Index - 1].Text.Length;
                        }
                    }
                }
            }
            else                       //範囲選択有り
            {
                if (Key == 37)	//左矢印
                {
                    // With a range selected, the left arrow calls Select on the same box.
                    txtCtl[Index].Select();
                }
            }
        }


        /// <summary>
        /// IPアドレスの活性化、非活性化
        /// </summary>
        /// <param name="AdrOBJ">IPアドレスオブジェクト</param>
        /// <param name="Value">活性化/非活性化</param>
        public static void EnabledAdr(TextBox[] AdrOBJ, bool Value)
        {
            // The array must hold at least four boxes.
            for (int j = 0; j < 4; j++)
            {
                AdrOBJ[j].Enabled = Value;
            }
        }

        /// <summary>
        /// IPアドレスTextBoxに指定した文字列をセットする
        /// </summary>
        /// <param name="AdrOBJ">IPアドレスオブジェクト</param>
        /// <param name="Data">文字列</param>
        public static void SetAdr(TextBox AdrOBJ, string Data)
        {
            // Data must not be null because its Length is read; an empty string clears the box.
            if (Data.Length > 0)
            {
                AdrOBJ.Text = Data;
            }
            else
            {
                AdrOBJ.Text = "";
            }
        }
    }
#endregion
}

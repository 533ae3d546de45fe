/*
 * A TextBox that enforces an input pattern. WndProc sends each typed character to OnChar, where
 * TextSupport.Filter can reject it. It also replaces the default paste with OnPaste, which merges
 * the clipboard text with the current text and selection. OnTextChanged rewrites the text through
 * StringCheck.ChangeStationString for the station and FROM_TO patterns. The Text property
 * normalizes integers when the pattern is 0. Setting RestrictionPattern also sets the letter
 * casing, and UpdateWidth sizes the box from MaxLength.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NORREVO.Common;
using sup = MAT.Application.TextSupport;
namespace MAT.Application
{
    /// <summary>
    /// TextBox拡張クラス
    /// </summary>
    public class TextBoxEX : System.Windows.Forms.TextBox
    {
        #region フィールド
        // 入力許可パターン設定値
        private int RCPtn = -1;
        #endregion

        public TextBoxEX()
        {

        }

        /// <summary>
        /// Sizes the box to a string of W characters as long as MaxLength, clamped to the range 5
        /// to 64 and to the screen working area. With the TextBox default MaxLength of 32767 it
        /// measures 64 W characters. Unlike the grid column version, there is no preferred-width
        /// floor and no extra 50 pixels.
        /// </summary>
        public void UpdateWidth()
        {
            Graphics g = this.CreateGraphics();
            
            try
            {
                float maxWidth = 0;
                
                //最大文字数から文字列の描画幅を計算
                string s = "";
                int iMaxLength = this.MaxLength;
                if (iMaxLength < 5) { iMaxLength = 5; } //最小5に制限
                if (iMaxLength > 64) { iMaxLength = 64; } //最大64に制限
                for (int i = 0; i < iMaxLength; i++)
                {
                    s = s + "W";
                }
                maxWidth = Math.Max(maxWidth, g.MeasureString(s, this.Font).Width);

                int iWidth = (int)decimal.Round((decimal)maxWidth, 0);
                //作業領域の幅を超えた時は作業領域の幅に制限し,幅に変な値が
                //入るとエラーになるため).
                if (iWidth > Screen.GetWorkingArea(this).Width)
                {
                    iWidth = Screen.GetWorkingArea(this).Width;
                }

                this.Width = iWidth;
            }
            catch
            {
            }
            finally
            {
                g.Dispose();
            }
        }
        #region プロパティ
        /// <summary>
        /// 入力許可パターン
        /// </summary>
        public int RestrictionPattern
        {
            set
            {

                // Patterns 4 to 6 force upper-case input; every other value, including -1,
                // switches back to normal casing.
                if (4 <= value && value <= 6)
                {
                    this.CharacterCasing = CharacterCasing.Upper;
                }
                else
                {
                    this.CharacterCasing = CharacterCasing.Normal;
                }
                RCPtn = value;

            }
            get
            {
                return RCPtn;
            }
        }
        #endregion

        #region イベント処理
        /// <summary>
        /// ウィンドウプロシージャ
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            switch (m.Msg)
            {
                case NativeMethod.WM_CHAR:
                    // The character code comes from WParam; OnChar may reject it or change
                    // KeyChar.
                    KeyPressEventArgs e = new KeyPressEventArgs((char)m.WParam.ToInt32());
                    OnChar(e);
                    // The possibly changed character is written back, so the base control inserts
                    // that character.
                    m.WParam = (IntPtr)e.KeyChar;
                    if (e.Handled)
                    {
                        // A rejected character never reaches the base control, so nothing is
                        // inserted.
                        return;
                    }
                    break;

                case NativeMethod.WM_PASTE:
                    OnPaste(new EventArgs());
                    // Returning without calling the base means the native paste never happens;
                    // OnPaste does all of the work.
                    return;

                default:
                    break;
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// KeyPressイベント
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnChar(KeyPressEventArgs e)
        {
            if (char.IsControl(e.KeyChar))
            {
                // Control characters such as Backspace pass unfiltered, so editing keys keep
                // working.
                return;
            }
            if ((RCPtn != -1))
            {
                if (sup.Filter(RCPtn, e.KeyChar, false) == false)
                {
                    e.Handled = true;
                }

            }

        }

        /// <summary>
        /// Pasteイベント
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnPaste(System.EventArgs e)
        {
            try
            {
                string clp = sup.GetClipString();
                if (clp != null)
                {
                    // StrJoin combines the current text, the clipboard text and the selection
                    // within MaxLength. GetPermitedString then filters the result for the pattern,
                    // and the caret moves to the end.
                    this.Text = sup.GetPermitedString(RCPtn, this.MaxLength, sup.StrJoin(
                                this.MaxLength, this.Text, clp, this.SelectionStart, this.SelectionLength));
                    this.SelectionStart = this.Text.Length;
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// EnableChangeイベント
        /// </summary>
        /// <param name="e"></param>
        protected override void OnEnabledChanged(System.EventArgs e)
        {
            // UserPaint is on only while the box is disabled; Invalidate makes the change show at
            // once.
            this.SetStyle(ControlStyles.UserPaint, !this.Enabled);
            this.Invalidate();
            base.OnEnabledChanged(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            try
            {
                // The caret position is saved because assigning Text moves it; it is restored
                // after the rewrite.
                int iStPos = this.SelectionStart;
                if (RCPtn == (int)NORREVO.Common.StringCheck.KeyPressPtn.TOP_80 
                    || RCPtn == (int)NORREVO.Common.StringCheck.KeyPressPtn.BOT_80)
                {
                    // TOP_80 and BOT_80 convert the text as typed, passing false.
                    Text = NORREVO.Common.StringCheck.ChangeStationString(this.Text, false);
                }
                else if (RCPtn == (int)NORREVO.Common.StringCheck.KeyPressPtn.FROM_TO) 
                {
                    NORREVO.Common.StringCheck.DataKind st = NORREVO.Common.StringCheck.CheckInputLenData(Text.ToUpper());
                    switch (st)
                    {
                        case NORREVO.Common.StringCheck.DataKind.Length: 
                        case NORREVO.Common.StringCheck.DataKind.Length_sp:
                        case NORREVO.Common.StringCheck.DataKind.Number:
                        case NORREVO.Common.StringCheck.DataKind.Number_sp:
                        case NORREVO.Common.StringCheck.DataKind.Station:
                        case NORREVO.Common.StringCheck.DataKind.Station_sp:
                        case NORREVO.Common.StringCheck.DataKind.Special:
                        case NORREVO.Common.StringCheck.DataKind.Special_sp: 
                        case NORREVO.Common.StringCheck.DataKind.Special_Station:
                            // These kinds, judged from the uppercased text, convert with false;
                            // any other kind converts with true.
                            Text = NORREVO.Common.StringCheck.ChangeStationString(Text.ToUpper(), false);
                            break;

                        default:
                            Text = NORREVO.Common.StringCheck.ChangeStationString(Text.ToUpper(),true);
                            break;
                    }
                }
                this.SelectionStart = iStPos;
            }
            catch
            {

            }
            // Called after the rewrite, even when the rewrite failed, so TextChanged handlers see
            // the converted text.
            base.OnTextChanged(e);


        }

        public override string Text
        {
            get
            {
                string V = "";

                try
                {
                    if (RCPtn == 0)
                    {
                        // Pattern 0 returns the integer form, so "007" reads as "7"; empty or
                        // non-numeric text throws and is returned unchanged.
                        V = Int32.Parse(base.Text).ToString();
                    }
                    else
                    {
                        V = base.Text ;
                    }
                }
                catch
                {
                    V = base.Text;
                }
                return V;


            }
            set
            {
                string V = "";

                try
                {
                    if (RCPtn == 0)
                    {
                        // The same rule applies on write: assigning "0042" stores "42", and
                        // anything that cannot be parsed is stored as given.
                        V = Int32.Parse(value).ToString();
                    }
                    else
                    {
                        V = value;
                    }
                }
                catch
                {
                    V = value;
                }



                base.Text = V;


            }
        }
        #endregion

    }
}

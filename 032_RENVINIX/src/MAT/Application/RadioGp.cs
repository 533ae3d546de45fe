/*
 * A flow panel that adds radio buttons one at a time and reads or sets the checked one by index,
 * by MyStruct Data or by img. myrdo keeps the buttons in the order added, which gives them their
 * indexes. GetTag, GetImg and SetFindTag cast each Tag to MyStruct, so every button needs one
 * before these are called.
 */
using System;
using System.Windows.Forms;

namespace MAT.Application
{
    /// <summary>
    /// ラジオボタングループコントロール (各ボタンの Tag は MyStruct: Data を送り img を表示する)
    /// </summary>
    public class RadioGp : FlowLayoutPanel
    {
        private RadioButton[] myrdo = new RadioButton[0];

        /// <summary>選択が変わった時 (sender はチェックされた RadioButton)</summary>
        public event EventHandler Select_Changed;

        /// <summary>選択項目の画像を表示する PictureBox の番号 (-1 はなし)</summary>
        public int Picture { get; set; } = -1;

        public void AddOption()
        {
            RadioButton rdo = new RadioButton();
            rdo.Name = "myRdo" + myrdo.Length;
            // CheckedChanged fires both on the button losing the check and on the one gaining it.
            // The Checked test passes only the gaining button on to Select_Changed.
            rdo.CheckedChanged += (s, e) =>
            {
                if (((RadioButton)s).Checked && Select_Changed != null) Select_Changed(s, e);
            };
            // The array grows by one on each call. The name uses the old length, which gives
            // myRdo0, myRdo1 and so on.
            Array.Resize(ref myrdo, myrdo.Length + 1);
            myrdo[myrdo.Length - 1] = rdo;
            Controls.Add(rdo);
        }

        public RadioButton Get_RadioButton(int idx)
        {
            return myrdo[idx];
        }

        /// <summary>チェックされている項目の番号 (なしは -1)</summary>
        public int GetValue()
        {
            for (int i = 0; i < myrdo.Length; i++)
            {
                if (myrdo[i].Checked) return i;
            }
            return -1;
        }

        /// <summary>チェックされている項目の値 (なしは "")</summary>
        public string GetTag()
        {
            int i = GetValue();
            return i == -1 ? "" : ((MyStruct)myrdo[i].Tag).Data;
        }

        /// <summary>チェックされている項目の画像名 (なしは "")</summary>
        public string GetImg()
        {
            int i = GetValue();
            return i == -1 ? "" : ((MyStruct)myrdo[i].Tag).img;
        }

        /// <summary>値が Value の項目をチェックする。見つからなければ全て外す ("-1" も同じ)。</summary>
        public void SetFindTag(string Value)
        {
            // Every button is cleared first, so no match, or "-1", leaves none checked. Only the
            // first matching button is checked.
            foreach (RadioButton rdo in myrdo)
            {
                rdo.Checked = false;
            }
            foreach (RadioButton rdo in myrdo)
            {
                if (((MyStruct)rdo.Tag).Data == Value)
                {
                    rdo.Checked = true;
                    break;
                }
            }
        }
    }
}

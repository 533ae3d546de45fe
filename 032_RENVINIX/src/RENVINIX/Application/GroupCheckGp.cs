/*
 * A flow panel that holds a growing set of check boxes and treats their Tag strings as values. Add
 * appends a box, GetTag reads the Tag of the checked box, and SetFindTag checks the box whose Tag
 * matches. Index counts the boxes added and bounds every loop, so only boxes created through Add
 * are searched.
 */
using System;
using System.Windows.Forms;

namespace MAT.Application
{
    /// <summary>
    /// チェックボタングループコントロール
    /// </summary>
    public class GroupCheckGp : System.Windows.Forms.FlowLayoutPanel
    {

        public GroupCheckGp()
        {
            mychk = new CheckBox[1];
            Index = 0;
        }

        #region フィールド
        private CheckBox[] mychk;
        //コントロール数
        private int Index;
        #endregion

        #region イベント処理
        // <summary>
        // 新しいコントロールを追加する
        // </summary>
        // <remarks>
        // Publicメソッド
        // </remarks>
        public void Add()
        {

            // The constructor's one-slot array means the first Add keeps the length at 1 and fills
            // slot 0. Later calls grow the array by one, and the boxes are named myChk0, myChk1
            // and so on.
            System.Array.Resize(ref mychk, Index + 1);
            mychk[Index] = new CheckBox();

            this.Controls.Add(mychk[Index]);
            mychk[Index].Name = "myChk" + (Index).ToString();
            Index = Index + 1;
        }
        public CheckBox Get_CheckButton(int idx)
        {

            return mychk[idx];

        }
        public void Get_CheckButton(int idx, CheckBox mCtl)
        {

            // Replaces only the array entry; the panel's Controls collection still holds the box
            // that Add created.
            mychk[idx] = mCtl;

        }
        public String GetTag()
        {

            // When several boxes are checked the last one wins; with none checked the tag is "".
            int iNo = -1;
            for (int i = 0; i < Index; i++)
            {
                if (mychk[i].Checked)
                {
                    iNo = i;
                }
            }
            return iNo == -1 ? "" : mychk[iNo].Tag.ToString ();

        }
        public void SetFindTag(string Value)
        {

            int iNo = -1;
            for (int i = 0; i < Index; i++)
            {
                // Every box needs a non-null Tag here; if several boxes match, the last one is
                // chosen.
                if (mychk[i].Tag.ToString() == Value.ToString())
                {
                    iNo = i;
                }
            }
            // An unmatched value clears every box; a match checks that box and clears the others.
            if (iNo == -1)
            {
                for (int i = 0; i < Index; i++)
                {
                    mychk[i].Checked = false;
                }
            }
            else
            {
                for (int i = 0; i < Index; i++)
                {
                    mychk[i].Checked = (i == iNo);
                }
            }

        }
        #endregion

    }
}

using System.ComponentModel;
using System.Windows.Forms;

namespace NORREVO.Controls.GridRestriction
{
    /// <summary>
    /// 入力制限付きのグリッド。セルの編集は TextBoxRstEditingControl が InputType の文字だけを通す。
    /// </summary>
    public class GridRst : System.Windows.Forms.DataGridView
    {
        /// <summary>セルに入力できる文字 (NORREVO.Controls.DataGridView.InputType)</summary>
        [DefaultValue(0)]
        public int InputType { get; set; }

        /// <summary>true: Enter は確定して次の行へ (標準)。false: Enter は確定のみ。</summary>
        [DefaultValue(false)]
        public bool StandardEnter { get; set; }

        /// <summary>true: Delete キーで選択セルを消去する</summary>
        [DefaultValue(false)]
        public bool StandardKey { get; set; }

        /// <summary>編集中のセルに入力できる文字</summary>
        internal InputRestrictionPattern CellPattern
        {
            get
            {
                return InputType == NORREVO.Controls.DataGridView.InputType.Number
                    ? InputRestrictionPattern.DigitPlus : InputRestrictionPattern.NONE;
            }
        }

        /// <summary>
        /// 全セルの値を消す (行数はそのまま)
        /// </summary>
        public void ClearAll()
        {
            foreach (DataGridViewRow row in Rows)
            {
                foreach (DataGridViewCell cell in row.Cells)
                {
                    cell.Value = string.Empty;
                }
            }
        }

        /// <summary>
        /// 選択済みのセルを押した時。既定は通常のマウス押下として扱う。
        /// </summary>
        protected virtual void OnSelectionMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Enter && !StandardEnter && IsCurrentCellInEditMode)
            {
                EndEdit();
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (StandardKey && e.KeyCode == Keys.Delete && !ReadOnly && !IsCurrentCellInEditMode)
            {
                foreach (DataGridViewCell cell in SelectedCells)
                {
                    if (!cell.ReadOnly)
                    {
                        cell.Value = string.Empty;
                    }
                }
                e.Handled = true;
                return;
            }
            base.OnKeyDown(e);
        }
    }
}

/*
 * Grid that filters what is typed in its cell editors. When an editor appears, the grid takes a
 * TextboxRstColumn's Length as the editor's MaxLength and hooks a key handler that checks each
 * character against CellPattern, which subclasses may override. Enter only commits the edit when
 * StandardEnter is off, and Delete blanks the selected writable cells when StandardKey is on.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace NORREVO.Controls.GridRestriction
{
    /// <summary>
    /// 入力制限付きのグリッド。セルの編集中は InputType の文字だけを通し、TextboxRstColumn の
    /// Length を最大長にする。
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
        protected virtual InputRestrictionPattern CellPattern
        {
            get
            {
                // Only InputType.Number restricts input, to digits, '*' and '#'; any other value,
                // including the default 0 and Symbol, allows every character.
                return InputType == NORREVO.Controls.DataGridView.InputType.Number
                    ? InputRestrictionPattern.DigitPlus : InputRestrictionPattern.NONE;
            }
        }

        protected override void OnEditingControlShowing(DataGridViewEditingControlShowingEventArgs e)
        {
            TextBox box = e.Control as TextBox;
            TextboxRstColumn column = CurrentCell.OwningColumn as TextboxRstColumn;
            // A Length of 0 or less leaves the editor's MaxLength as it was.
            if (box != null && column != null && column.Length > 0)
            {
                box.MaxLength = column.Length;
            }
            // The grid reuses editing controls, so the handler is removed before it is added; this
            // keeps it attached once instead of adding another copy on each edit.
            e.Control.KeyPress -= EditingControl_KeyPress;
            e.Control.KeyPress += EditingControl_KeyPress;
            base.OnEditingControlShowing(e);
        }

        private void EditingControl_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Control characters such as Backspace pass unfiltered, so the editing keys keep
            // working.
            if (char.IsControl(e.KeyChar))
            {
                return;
            }
            // CellPattern is read on each keystroke. Example with DigitPlus: a full-width '５'
            // passes and is replaced by '5', while 'a' is swallowed by setting Handled.
            if (Tools.InputFilter(CellPattern, e.KeyChar.ToString()))
            {
                e.KeyChar = Tools.ChangeInputCharacter(CellPattern, e.KeyChar);
            }
            else
            {
                e.Handled = true;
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
            // This applies only in edit mode; outside it, Enter keeps the base behaviour even when
            // StandardEnter is false.
            if (keyData == Keys.Enter && !StandardEnter && IsCurrentCellInEditMode)
            {
                EndEdit();
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Skipped while editing, so Delete still removes characters inside the editor; a
            // read-only grid or a read-only cell keeps its value.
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

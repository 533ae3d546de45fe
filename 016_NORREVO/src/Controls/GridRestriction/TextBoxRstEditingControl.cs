using System.Windows.Forms;

namespace NORREVO.Controls.GridRestriction
{
    /// <summary>
    /// TextBoxRstCell の編集コントロール。GridRst の InputType に無い文字は入らず、
    /// 列の Length を最大長にする。
    /// </summary>
    public class TextBoxRstEditingControl : DataGridViewTextBoxEditingControl
    {
        private InputRestrictionPattern Pattern
        {
            get
            {
                GridRst grid = EditingControlDataGridView as GridRst;
                return grid == null ? InputRestrictionPattern.NONE : grid.CellPattern;
            }
        }

        public override void PrepareEditingControlForEdit(bool selectAll)
        {
            TextboxRstColumn column = EditingControlDataGridView.CurrentCell.OwningColumn as TextboxRstColumn;
            if (column != null && column.Length > 0)
            {
                MaxLength = column.Length;
            }
            base.PrepareEditingControlForEdit(selectAll);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar))
            {
                if (Tools.InputFilter(Pattern, e.KeyChar.ToString()))
                {
                    e.KeyChar = Tools.ChangeInputCharacter(Pattern, e.KeyChar);
                }
                else
                {
                    e.Handled = true;
                }
            }
            base.OnKeyPress(e);
        }
    }
}

using System.Windows.Forms;

namespace NORREVO.Controls.GridRestriction
{
    /// <summary>
    /// TextBoxRstCell の編集コントロール。入力の制限は GridRst が編集コントロールの表示時に付ける
    /// (Mono のテキストセルは EditType に関わらず自前の編集コントロールを使うため)。
    /// </summary>
    public class TextBoxRstEditingControl : DataGridViewTextBoxEditingControl
    {
    }
}

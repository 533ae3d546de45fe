using System.Windows.Forms;

namespace Grid{
    /// <summary>
    /// Column whose cells show their text as a label with a small button beside it while edited;
    /// the button raises the editing control's BtnClick.
    /// </summary>
    public class LabelBtnColumnEx : DataGridViewColumn{
        public LabelBtnColumnEx() : base(new LabelBtnCellEx()) { }
    }
}

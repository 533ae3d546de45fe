using System;
using System.Drawing;
using System.Windows.Forms;

namespace Grid{
    /// <summary>
    /// Handler of the button of a label-button cell.
    /// </summary>
    public delegate void ButtonClickEventHandler(object sender, EventArgs e);

    /// <summary>
    /// Editing control of LabelBtnCellEx: the cell's text, read only, and a "..." button. The
    /// value is changed by whoever handles BtnClick, through the cell, so this control never
    /// reports an edit of its own.
    /// </summary>
    public class LabelBtnEditingControlEx : UserControl, IDataGridViewEditingControl{
        private readonly Label label = new Label();
        private readonly Button button = new Button();

        /// <summary>
        /// Raised with this control as sender when the button is clicked.
        /// </summary>
        public event ButtonClickEventHandler BtnClick;

        public LabelBtnEditingControlEx(){
            label.Dock = DockStyle.Fill;
            label.TextAlign = ContentAlignment.MiddleLeft;
            button.Dock = DockStyle.Right;
            button.Width = 22;
            button.Text = "...";
            button.Click += delegate { if (BtnClick != null) BtnClick(this, EventArgs.Empty); };
            Controls.Add(label);
            Controls.Add(button);
        }

        public override string Text{
            get { return label.Text; }
            set { label.Text = value; }
        }

        public DataGridView EditingControlDataGridView { get; set; }
        public int EditingControlRowIndex { get; set; }
        public bool EditingControlValueChanged { get; set; }
        public Cursor EditingPanelCursor { get { return Cursors.Default; } }
        public bool RepositionEditingControlOnValueChange { get { return false; } }

        public object EditingControlFormattedValue{
            get { return Text; }
            set { Text = value as string; }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context){
            return Text;
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle){
            Font = dataGridViewCellStyle.Font;
            label.BackColor = dataGridViewCellStyle.BackColor;
            label.ForeColor = dataGridViewCellStyle.ForeColor;
        }

        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey){
            return !dataGridViewWantsInputKey;
        }

        public void PrepareEditingControlForEdit(bool selectAll){
        }
    }
}

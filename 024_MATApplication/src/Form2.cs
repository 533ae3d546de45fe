/*
 * Accepts a count only when the text parses as an integer from 1 through err_chk_line. Any other
 * entry shows message E012, puts the focus back in textBox1 and keeps the dialog open. Cancel
 * closes through its own DialogResult without any check.
 */
using System;
using System.Windows.Forms;

namespace MAT.Application
{
    /// <summary>
    /// The count dialog of the IP terminals' auto numbering: how many rows to number, from 1 to
    /// err_chk_line (the rows left below the current one).
    /// </summary>
    public class Form2 : Form
    {
        public Label label1 = new Label();
        public TextBox textBox1 = new TextBox();
        /// <summary>
        /// Upper bound of the accepted count; at its default of 0 no entry passes, so it must be
        /// set before the dialog is shown.
        /// </summary>
        public int err_chk_line;

        public Form2()
        {
            Button ok = new Button { Text = "OK", Left = 130, Top = 64, Width = 75 };
            Button cancel = new Button { Text = "Cancel", Left = 215, Top = 64, Width = 75, DialogResult = DialogResult.Cancel };
            label1.SetBounds(12, 12, 280, 20);
            textBox1.SetBounds(12, 36, 80, 20);
            ok.Click += ok_Click;
            Controls.AddRange(new Control[] { label1, textBox1, ok, cancel });
            // With AcceptButton set, Enter also goes through the checks in ok_Click.
            AcceptButton = ok;
            CancelButton = cancel;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(304, 100);
        }

        private void ok_Click(object sender, EventArgs e)
        {
            int count;
            // Example: with err_chk_line 5, "3" closes with OK, while "0", "6" or "abc" show E012.
            if (!int.TryParse(textBox1.Text, out count) || count < 1 || count > err_chk_line)
            {
                MessageBox.Show(NORREVO.Common.Message.GetMessage("E012"), Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                textBox1.Focus();
                return;
            }
            // The OK button has no DialogResult of its own, so only this line closes the dialog,
            // and only after the checks pass.
            DialogResult = DialogResult.OK;
        }
    }
}

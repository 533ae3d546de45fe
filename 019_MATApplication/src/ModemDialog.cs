namespace MAT.Application
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Modem password of a dial-up line: Send passes the password to the modem and shows its
    /// answer; closing the dialog lets the connect go on.
    /// </summary>
    public class ModemDialog : Form
    {
        private Serial _serial;
        private TextBox txtPass = new TextBox { UseSystemPasswordChar = true };
        private TextBox txtReply = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };

        public ModemDialog(Serial serial)
        {
            _serial = serial;
            Text = "Modem password";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            TopMost = true;
            ClientSize = new Size(320, 180);
            txtPass.SetBounds(12, 12, 210, 23);
            txtReply.SetBounds(12, 44, 296, 90);
            Button send = new Button { Text = "Send" };
            send.SetBounds(233, 10, 75, 26);
            send.Click += delegate { txtReply.AppendText(_serial.SendModPass(txtPass.Text + "\r")); };
            Button close = new Button { Text = "Close" };
            close.SetBounds(233, 144, 75, 26);
            close.Click += delegate { Close(); };
            FormClosed += delegate { _serial.WaitReset(); };
            Controls.AddRange(new Control[] { txtPass, send, txtReply, close });
            AcceptButton = send;
        }
    }
}

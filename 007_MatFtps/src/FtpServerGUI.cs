/*
 * Window of the FTP server, showing its log in a details list of five columns. A close by the user
 * only hides the window instead of ending the program, and F1 opens the help.
 */
using System;
using System.Windows.Forms;

using NORREVO;

namespace MatFtps
{
    /// <summary>
    /// The server's window: its log, newest line first.
    /// </summary>
    public class FtpServerGUI : Form
    {
        public ListView ftpsLogListView;

        public FtpServerGUI()
        {
            ftpsLogListView = new ListView();
            ftpsLogListView.Dock = DockStyle.Fill;
            ftpsLogListView.View = View.Details;
            ftpsLogListView.FullRowSelect = true;
            // The columns run Time, Event, User, IP address, Port, and the subitems of a row fill
            // them in that order.
            ftpsLogListView.Columns.Add("Time", 130);
            ftpsLogListView.Columns.Add("Event", 150);
            ftpsLogListView.Columns.Add("User", 90);
            ftpsLogListView.Columns.Add("IP address", 110);
            ftpsLogListView.Columns.Add("Port", 60);
            Controls.Add(ftpsLogListView);
            Text = "FTP Server";
            ClientSize = new System.Drawing.Size(560, 300);
            StartPosition = FormStartPosition.CenterScreen;
            // KeyPreview lets the form see F1 before the focused list view does.
            KeyPreview = true;
        }

        /// <summary>
        /// Closing only hides the window: the server goes on serving.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Only a user close is cancelled. Closes for other reasons, such as Application.Exit
            // or Windows shutting down, proceed so the program can end.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
            base.OnFormClosing(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                NORREVO.Common.Help.DisplayHelp(OPProperties.AppFullPath + Properties.Resources.HELP_FILENAME, Properties.Resources.HELP_TAG);
            }
            base.OnKeyDown(e);
        }
    }
}

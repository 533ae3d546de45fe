using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

namespace MatFtps
{
    /// <summary>
    /// State shared by the remoting object, the FTP engine and the window.
    /// </summary>
    public static class FTPCommon
    {
        /// <summary>
        /// Files fetched since the server last started; a name is true once its download ended.
        /// Replaced, never changed, so a reader can enumerate it while a download is recorded.
        /// </summary>
        public static Dictionary<string, bool> MPDLFileList = new Dictionary<string, bool>(StringComparer.OrdinalIgnoreCase);

        internal static FtpServerGUI Gui;

        private static int loginCount;

        /// <summary>
        /// A MAT client logs in; returns the number logged in.
        /// </summary>
        public static int ftpLogin()
        {
            return Interlocked.Increment(ref loginCount);
        }

        /// <summary>
        /// A MAT client logs out; returns the number left. The server ends with its last client.
        /// </summary>
        public static int ftpLogout()
        {
            int count = Interlocked.Decrement(ref loginCount);
            if (count <= 0)
            {
                Gui.BeginInvoke(new MethodInvoker(System.Windows.Forms.Application.Exit));
            }
            return count;
        }

        /// <summary>
        /// Shows the server's window with its log.
        /// </summary>
        public static void FtpServerGUIVisible()
        {
            Gui.Invoke(new MethodInvoker(delegate
            {
                Gui.Show();
                Gui.WindowState = FormWindowState.Normal;
                Gui.Activate();
            }));
        }

        internal static void Fetched(string name)
        {
            Dictionary<string, bool> list = new Dictionary<string, bool>(MPDLFileList, StringComparer.OrdinalIgnoreCase);
            list[name] = true;
            MPDLFileList = list;
        }

        /// <summary>
        /// One line of the log file and of the window's list, written on the window's thread.
        /// </summary>
        internal static void Log(string ftpevent, string user, string ipaddress, string port)
        {
            List<string> items = new List<string> { ftpevent, user, ipaddress, port };
            MethodInvoker log = delegate { new FtpLog(Gui, items).MakeLog(); };
            if (Gui.IsHandleCreated)
            {
                Gui.BeginInvoke(log);
            }
            else
            {
                // The window is gone: the program is ending.
                log();
            }
        }
    }
}

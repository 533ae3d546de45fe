using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Windows.Forms;

using NORREVO;

namespace MatFtps
{
    static class Program
    {
        /// <summary>
        /// matftps.exe: the PC's FTP server, reached by ftpacc.dll over the IPC channel
        /// "IPSFTPSERVER". It listens on its configured address from the start; its window stays
        /// hidden until MATFTPS_DISP.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            try
            {
                ChannelServices.RegisterChannel(new IpcServerChannel("IPSFTPSERVER"), false);
            }
            catch (Exception ex)
            {
                // Another matftps.exe holds the channel and answers the requests.
                LogDiagnosing.Log("Matftps.dll", "[LEVEL-5][Main]{0}", ex.ToString());
                return;
            }
            RemotingConfiguration.RegisterWellKnownServiceType(typeof(MatFtpRemObj), "MatFtpRemObj", WellKnownObjectMode.Singleton);

            FTPCommon.Gui = new FtpServerGUI();
            // The handle lets requests from the remoting threads be marshalled to the window.
            IntPtr handle = FTPCommon.Gui.Handle;
            matftpd.start("");
            Application.Run();
            matftpd.stop();
        }
    }
}

using System;
using System.IO;
using System.Net;
using MAT.Interface;
using Xunit;

namespace MAT.Tests
{
    /// <summary>
    /// matftps.exe (007) driven as the plugins drive it: through ftpacc.dll's FTPACC_* commands
    /// over its IPC channel; the PBX's side is a real FTP client on the server's port.
    /// </summary>
    [Collection("Host")]
    public class FtpServerTests
    {
        internal static object[] Ftpacc(MAT.Application.ftpacc acc, params object[] command)
        {
            // The first input item names the target DLL, followed by the command name and its
            // arguments; ProcMessage fills args.Out through the ref parameter.
            CArgs args = new CArgs();
            args.In.Add("ftpacc.dll");
            args.In.AddRange(command);
            acc.ProcMessage(MAT.Events.Plugin.PLUGIN_RECV_CMD, ref args);
            return args.Out.ToArray();
        }

        internal static string Fetch(string file, string user = "anonymous", string password = "anonymous")
        {
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create("ftp://127.0.0.1:16100/" + file);
            request.Credentials = new NetworkCredential(user, password);
            using (WebResponse response = request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
            {
                return reader.ReadToEnd();
            }
        }

        [Fact]
        public void Server_ServesTheAccountsFolder_RefusesOthers_AndRecordsOnlyFetchedFiles()
        {
            // The program folder is the current folder, as when the program runs (matftps.exe's log).
            NORREVO.OPProperties.AppFullPath = Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/');
            string folder = Path.Combine(Path.GetTempPath(), "ftp-served");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "CHECKSUM.TXT"), "[PROGRAM]\r\nMP00000001\r\n");
            MAT.Application.ftpacc acc = new MAT.Application.ftpacc();
            try
            {
                Assert.Equal(new object[] { "GOOD", "127.0.0.1", "16100" }, Ftpacc(acc, "FTPACC_IPADDRESS"));
                Assert.Equal("BAD", Ftpacc(acc, "FTPACC_USERINFO", "nobody")[0]);
                Assert.Equal("GOOD", Ftpacc(acc, "FTPACC_STOP")[0]);
                // The server is stopped before its account changes, and the new account is also
                // written to database/FtpUser.xml under AppFullPath, as the next assertions check.
                Assert.Equal("GOOD", Ftpacc(acc, "FTPACC_CHANGEUSERINFO", "anonymous", "secret", folder)[0]);
                Assert.Equal(new object[] { "GOOD", "anonymous", "secret", folder }, Ftpacc(acc, "FTPACC_USERINFO", "Anonymous"));
                Assert.Contains("<pass>secret</pass>", File.ReadAllText(Path.Combine(NORREVO.OPProperties.AppFullPath, "database", "FtpUser.xml")));
                Assert.Equal("GOOD", Ftpacc(acc, "FTPACC_START", "127.0.0.1")[0]);

                Assert.Equal(new object[] { "GOOD", "" }, Ftpacc(acc, "FTPACC_FILELIST"));
                // The old password fails, and MP00000001, which is not in the folder, fails even
                // with the new password. The upper-case user name then logs on, so names match
                // without regard to case. Only the fetched file is recorded, followed by a tab.
                Assert.Throws<WebException>(() => Fetch("CHECKSUM.TXT", "anonymous", "anonymous"));
                Assert.Throws<WebException>(() => Fetch("MP00000001", "anonymous", "secret"));
                Assert.Equal("[PROGRAM]\r\nMP00000001\r\n", Fetch("CHECKSUM.TXT", "ANONYMOUS", "secret"));
                Assert.Equal(new object[] { "GOOD", "CHECKSUM.TXT\t" }, Ftpacc(acc, "FTPACC_FILELIST"));

                // A new start begins a new record.
                Assert.Equal("GOOD", Ftpacc(acc, "FTPACC_START", "")[0]);
                Assert.Equal(new object[] { "GOOD", "" }, Ftpacc(acc, "FTPACC_FILELIST"));
            }
            finally
            {
                // Puts back the anonymous account on ftproot even when an assertion above failed,
                // so later runs start from it.
                Ftpacc(acc, "FTPACC_CHANGEUSERINFO", "anonymous", "anonymous", "ftproot");
                acc.Dispose();
            }
        }
    }
}

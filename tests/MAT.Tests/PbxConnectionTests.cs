using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using MAT.Application;
using MAT.Cygnus;
using MAT.Interface;
using Xunit;
using PAM = MAT.Cygnus.PAM;

namespace MAT.Tests
{
    /// <summary>
    /// The PBX connection. The program started as the user does (Host), PAM.exe and
    /// PIM.exe started by it, and the PBX stand-in of stubs/ on a free port of this machine.
    /// </summary>
    [Collection("Host")]
    public class PbxConnectionTests
    {
        /// <summary>
        /// This is the account name SaveAccount writes and the connect dialog selects; the trace
        /// capture file is named after it too.
        /// </summary>
        private const string Alias = "Stand-in";
        /// <summary>
        /// The message id that Send and the trace test post PBX requests under.
        /// </summary>
        private const int PBXREQUEST = (int)MAT.Events.PBX.CALLPAM;
        /// <summary>
        /// The using statements assign this only after Host's constructor returns, so a dialog
        /// answered during start-up (the logon, a command-line connect) sees it null.
        /// </summary>
        private Host host;

        /// <summary>Answers the logon, and the connect dialog with Alias and this PBX password.</summary>
        private Action<Form> Dialogs(string password = "")
        {
            return form =>
            {
                if (form is frmConnect)
                {
                    // A dialog opened to disconnect is only confirmed, then waited on until it
                    // hides.
                    if (Field<frmConnect.TypeOfConnect>(form, "mType") == frmConnect.TypeOfConnect.DISCONNECT)
                    {
                        Field<Button>(form, "btnOK").PerformClick();
                        WaitFor(() => !form.Visible);
                        return;
                    }
                    // The account is picked by its text from the list the dialog shows.
                    Field<ComboBox>(form, "cmbAccount").SelectedItem = Alias;
                    Field<TextBox>(form, "txtPassword").Text = password;
                    // The message count is taken before OK so a refusal can be told from older
                    // messages; while host is still null it counts from 0.
                    int shown = host == null ? 0 : host.Messages.Count;
                    Field<Button>(form, "btnOK").PerformClick();
                    // A refused connect leaves the dialog open with its message; the user closes it.
                    WaitFor(() => !form.Visible || (host != null && host.Messages.Count > shown));
                    if (form.Visible) form.Close();
                }
                else if (form.Name == "MatLogonGui")
                {
                    Host.LogOn(form, Host.User, Host.Password);
                }
            };
        }

        private static T Field<T>(object o, string name)
        {
            // Reads a non-public instance field by name through reflection; only fields declared
            // by the object's own class are found this way.
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        private static bool WaitFor(Func<bool> done, int ms = 60000)
        {
            // The UI thread is pumped in 100 ms steps between checks, so the program's events and
            // timers keep running while the test waits.
            for (DateTime end = DateTime.Now.AddMilliseconds(ms); DateTime.Now < end; Host.Pump(100))
            {
                if (done()) return true;
            }
            // One last check runs after the deadline, so a condition met during the final pump
            // still counts.
            return done();
        }

        /// <summary>A request of the toolbar: "connect", "disconnect", "config" or "setting".</summary>
        private void Request(string what)
        {
            CArgs args = new CArgs();
            args.In.Add(what);
            // The word is passed as the one input argument to the main window, and the tests check
            // its effects as soon as this returns.
            host.Main.SendMessage((int)MAT.Events.PBX.PcConsoleConnect, ref args);
        }

        /// <summary>Posts rows as a plugin does and returns the LISTREQUEST of the callback.</summary>
        private LISTREQUEST Send(params string[][] rows)
        {
            LISTREQUEST request = new LISTREQUEST();
            // Each row gives the three values AddtoList takes first and an optional fourth, which
            // becomes an empty string when missing; the first value is parsed as an int.
            foreach (string[] r in rows) request.AddtoList(int.Parse(r[0]), r[1], r[2], r.Length > 3 ? r[3] : "");
            LISTREQUEST answer = null;
            CArgs args = new CArgs();
            args.SetInArguments(PAM.CONNECT, request);
            // The post is asynchronous; its callback stores the first output argument, and WaitFor
            // polls for it.
            host.Main.PostMessage(PBXREQUEST, args, a => answer = (LISTREQUEST)a.Out[0]);
            Assert.True(WaitFor(() => answer != null));
            // The answer must belong to this request, matched by RequestID.
            Assert.Equal(request.RequestID, answer.RequestID);
            return answer;
        }

        private static void SaveAccount(int port, int timeout = 8)
        {
            // ConnAccount takes its file's folder once, from the program folder.
            NORREVO.OPProperties.AppFullPath = Host.AppDir;
            ComDataCollection list = new ComDataCollection();
            ConnAccount.LoadConnAcnt(ref list);
            if (list.GetIndexOfComData(Alias) != -1) list.RemoveItem(Alias);
            ComData com = new ComData();
            com.ConnectionAccount = Alias;
            com.IPAddress = "127.0.0.1";
            com.IPPort = port.ToString();
            // The time-out is saved with the account; the line-down test passes 1 instead of the
            // default 8.
            com.Timeout = timeout;
            list.Add(com);
            Assert.True(ConnAccount.SaveConnAcnt(list));
        }

        private static bool Running(string exe)
        {
            string path = Path.Combine(Host.AppDir, exe);
            // A process counts when its /proc command line contains the exe's full path in the
            // program folder, so copies started from other folders are ignored; a process that
            // ends while being read is skipped by the catch.
            return Directory.GetDirectories("/proc").Any(d =>
            {
                try { return File.ReadAllText(d + "/cmdline").Contains(path); } catch { return false; }
            });
        }

        private void Connected()
        {
            // Connected means the program has recorded Alias as the connected account; on time-out
            // the collected message texts become the failure message.
            Assert.True(WaitFor(() => NORREVO.OPProperties.ConnectAccount == Alias), string.Join("|", host.Messages));
        }

        /// <summary>The status strip's fields: text, user, account, PBX version, BIOS version.</summary>
        private string[] StatusFields()
        {
            // Items are read in strip order, and a fresh start fills only the user field.
            return host.Main.Controls.OfType<StatusStrip>().Single().Items.Cast<ToolStripItem>().Select(i => i.Text).ToArray();
        }

        private ToolStripItem ToolItem(string name)
        {
            // The item is looked up by name in every tool strip of the main window, and Single
            // requires exactly one strip to hold it.
            return host.Main.Controls.OfType<ToolStrip>().Select(t => t.Items[name]).Single(i => i != null);
        }

        [Fact]
        public void Accounts_AddEditRemove_BuiltInAndInvalidAddressRefused()
        {
            // A tick-based name keeps this account from clashing with one left by an earlier run.
            string lab = "Lab " + DateTime.Now.Ticks;
            string portAfterEdit = null;
            using (host = new Host(form =>
            {
                if (form is frmConfig)
                {
                    DataGridView grid = (DataGridView)Host.Control(form, "grdAliasList");
                    // Moves the grid's current cell to the row whose first cell is the alias;
                    // First throws if there is no such row.
                    Action<string> select = alias => grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().First(r => alias.Equals(r.Cells[0].Value)).Cells[0];
                    ((Button)Host.Control(form, "btnAdd")).PerformClick();
                    select(lab);
                    ((Button)Host.Control(form, "btnPropaty")).PerformClick();
                    ComData edited = new ComData();
                    // The port saved by the edit is read back at once, before the account is
                    // removed below.
                    if (ConnAccount.LoadConnAcnt(lab, ref edited)) portAfterEdit = edited.IPPort;
                    // Removing the built-in Default LAN is refused with the second expected
                    // message.
                    select("Default LAN");
                    ((Button)Host.Control(form, "btnRemove")).PerformClick();
                    select(lab);
                    // Yes answers the removal's question, and OK is restored for later message
                    // boxes.
                    host.MessageAnswer = DialogResult.Yes;
                    ((Button)Host.Control(form, "btnRemove")).PerformClick();
                    host.MessageAnswer = DialogResult.OK;
                    // The dialog is closed only after the grid has lost the row.
                    WaitFor(() => !grid.Rows.Cast<DataGridViewRow>().Any(r => lab.Equals(r.Cells[0].Value)));
                    form.Close();
                }
                else if (form is Details)
                {
                    TextBox address = Field<TextBox>(form, "txtIPAddress");
                    if (Field<TextBox>(form, "txtAlias").Text.Length == 0)
                    {
                        Field<TextBox>(form, "txtAlias").Text = lab;
                        Field<ComboBox>(form, "cmbType").SelectedIndex = 0;
                        // OK refuses an address with 300 in its last part (the first expected
                        // message), and the dialog stays open for the valid address.
                        address.Text = "127.0.0.300";
                        Field<Button>(form, "btnOK").PerformClick();
                        Assert.False(form.IsDisposed);
                        address.Text = "127.0.0.1";
                    }
                    Field<TextBox>(form, "txtIPPort").Text = address.Text == "127.0.0.1" && Field<TextBox>(form, "txtIPPort").Text == "60001" ? "60002" : "60001";
                    Field<Button>(form, "btnOK").PerformClick();
                }
                else if (form.Name == "MatLogonGui")
                {
                    Host.LogOn(form, Host.User, Host.Password);
                }
            }))
            {
                Request("config");
                // Invalid address, built-in account, then the removal's question.
                Assert.True(3 == host.Messages.Count, string.Join("|", host.Messages));
                Assert.Contains("127.0.0.300", host.Messages[0]);
                Assert.Contains("Default LAN", host.Messages[1]);
                Assert.Equal("60002", portAfterEdit);
            }
            ComData com = new ComData();
            // After the program closes, the lab account is gone and Default LAN is kept with its
            // address.
            Assert.False(ConnAccount.LoadConnAcnt(lab, ref com));
            Assert.True(ConnAccount.LoadConnAcnt("Default LAN", ref com));
            Assert.Equal("127.0.0.1", com.IPAddress);
        }

        [Fact]
        public void Connect_AccountAndVersionShown_AccountInUseKept_DisconnectEndsPim()
        {
            using (StandIn pbx = new StandIn())
            using (host = new Host(form =>
            {
                if (!(form is frmConfig))
                {
                    Dialogs()(form);
                    return;
                }
                DataGridView grid = (DataGridView)Host.Control(form, "grdAliasList");
                grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().First(r => Alias.Equals(r.Cells[0].Value)).Cells[0];
                // Here Connection accounts tries to remove Alias while its line is open: the
                // question is answered Yes, then the refusal follows, so two messages are awaited
                // before the dialog is closed.
                host.MessageAnswer = DialogResult.Yes;
                ((Button)Host.Control(form, "btnRemove")).PerformClick();
                WaitFor(() => host.Messages.Count == 2);
                host.MessageAnswer = DialogResult.OK;
                form.Close();
            }))
            {
                // The account is saved after the program has started, before the connect request.
                SaveAccount(pbx.Port);
                Assert.True(ToolItem("tsbconnect").Enabled);
                Assert.False(ToolItem("tsbdisconnect").Enabled);
                // Before the connect, only the user field is filled.
                Assert.Equal(new[] { "", Host.User, "", "", "" }, StatusFields());
                Request("connect");
                Connected();
                Assert.StartsWith(Alias + " - ", host.Main.Text);
                Assert.Equal("2080", NORREVO.OPProperties.ConnectUnitProgSC);
                Assert.Equal("A.5", NORREVO.OPProperties.ConnectBIOSVersion);
                // The PBX and BIOS versions come from the PBX's answers, and the status strip
                // shows them beside the account.
                Assert.Equal(new[] { "", Host.User, Alias, "SC-2080 34-01 Unit 01 Single CPU", "A.5" }, StatusFields());
                Assert.False(ToolItem("tsbconnect").Enabled);
                Assert.True(ToolItem("tsbdisconnect").Enabled);
                // Connecting starts PIM.exe from the program folder.
                Assert.True(Running("PIM.exe"));
                // A good connect shows no message box.
                Assert.Empty(host.Messages);

                // The account of the open line is in use: Connection accounts does not remove it.
                Request("config");
                // The question and the refusal are the two messages; the second names Alias, and
                // the account stays saved.
                Assert.Equal(2, host.Messages.Count);
                Assert.Contains(Alias, host.Messages[1]);
                ComData kept = new ComData();
                Assert.True(ConnAccount.LoadConnAcnt(Alias, ref kept));

                Request("disconnect");
                // The dialog ends at PIM's DISCONNECTED; the line's state is cleared just after it.
                Assert.True(WaitFor(() => NORREVO.OPProperties.ConnectAccount == "" && ToolItem("tsbconnect").Enabled
                    && StatusFields().SequenceEqual(new[] { "", Host.User, "", "", "" })), string.Join("|", StatusFields()));
                // PIM.exe ending is awaited on its own.
                Assert.True(WaitFor(() => !Running("PIM.exe")));
            }
        }

        [Fact]
        public void Connect_NoPbxFails_WrongPasswordTold()
        {
            int port;
            // The probe only finds a free port and stops at once, so nothing listens there during
            // the first connect.
            using (StandIn probe = new StandIn()) port = probe.Port;
            SaveAccount(port);
            using (host = new Host(Dialogs("9999")))
            {
                Request("connect");
                Assert.Contains(host.Messages, m => m.Contains("failed"));
                // A failed connect leaves no connected account.
                Assert.Equal("", NORREVO.OPProperties.ConnectAccount);
            }
            string seed = Path.Combine(Path.GetTempPath(), "pbx-password.dat");
            // The second run uses a copy of the seed with one entry changed, on the same port; the
            // password given is 9999 in both runs.
            File.WriteAllText(seed, File.ReadAllText(StandIn.Seed).Replace("E9 9 1", "E9 9 0"));
            using (StandIn pbx = new StandIn(port, seed))
            using (host = new Host(Dialogs("9999")))
            {
                Request("connect");
                // The first message box must mention the password.
                Assert.Contains("password", host.Messages.First());
            }
        }

        [Fact]
        public void Request_WriteReadDelete_AnswersFromPbxMemory()
        {
            using (StandIn pbx = new StandIn())
            using (host = new Host(Dialogs()))
            {
                SaveAccount(pbx.Port);
                Request("connect");
                Connected();
                // The five rows run in order in one request: write 12 to 4000 B, read it, read
                // FB00 0103 (answered 34 with no earlier write), delete 4000 B, then read it
                // again.
                LISTREQUEST r = Send(new[] { "2", "4000", "B", "12" }, new[] { "1", "4000", "B" }, new[] { "1", "FB00", "0103" },
                    new[] { "3", "4000", "B" }, new[] { "1", "4000", "B" });
                Assert.Equal(0x1000, r.ErrCode);
                // The codes per row are 0 for the write and the delete, -1 for the two reads that
                // find data, and 1 for the read after the delete, whose ED is NONE.
                Assert.Equal(new[] { 0, -1, -1, 0, 1 }, Enumerable.Range(0, 5).Select(r.MSGCode));
                Assert.Equal(new[] { "12", "12", "34", "", "" }, Enumerable.Range(0, 5).Select(r.SD));
                Assert.Equal("OK", r.ED(0));
                Assert.Equal("NONE", r.ED(4));
            }
        }

        [Fact]
        public void Close_WhileConnected_DisconnectsAndEndsPamAndPim()
        {
            using (StandIn pbx = new StandIn())
            {
                using (host = new Host(Dialogs()))
                {
                    SaveAccount(pbx.Port);
                    Request("connect");
                    Connected();
                    // MATApp.exe ends after all its forms close: none is left (the connect's progress dialog neither).
                    host.Main.Close();
                    // Form names are selected so that a failure lists the windows that stayed
                    // open.
                    Assert.Empty(System.Windows.Forms.Application.OpenForms.Cast<Form>().Select(f => f.Name));
                }
                // After Dispose, PAM.exe and PIM.exe are gone and the connected account is
                // cleared.
                Assert.False(Host.PamRunning());
                Assert.False(Running("PIM.exe"));
                Assert.Equal("", NORREVO.OPProperties.ConnectAccount);
            }
        }

        [Fact]
        public void AutoConnect_FromCommandLine_BadAccountShowsE012()
        {
            using (StandIn pbx = new StandIn())
            {
                SaveAccount(pbx.Port);
                // /C followed by the account name connects during start-up, so Connected can
                // succeed without a Request.
                using (host = new Host(Dialogs(), null, "/C" + Alias))
                {
                    Connected();
                    Assert.Empty(host.Messages);
                }
                using (host = new Host(Dialogs(), null, "/CNo such account"))
                {
                    // An unknown account gives exactly one message, the text of E012, and no
                    // visible main window.
                    Assert.Equal(NORREVO.Common.Message.GetMessage("E012"), Assert.Single(host.Messages));
                    Assert.True(host.Main == null || !host.Main.Visible);
                }
            }
        }

        /// <summary>
        /// Line watch on (the default): a stopped PBX is found, new requests are refused until the
        /// PBX answers again. Line watch off (Connection settings): nothing watches the line, and a
        /// request runs into the stopped PBX.
        /// </summary>
        [Fact]
        public void LineDown_RefusedUntilPbxBack_SettingTurnsWatchOff()
        {
            string settings = Path.Combine(Host.AppDir, "userdb", "connectSettings.xml");
            // The settings file is deleted first so the run starts from the defaults with the
            // watch on; it is deleted again at the end.
            File.Delete(settings);
            using (StandIn pbx = new StandIn())
            using (host = new Host(form =>
            {
                if (form is frmConnectSettings)
                {
                    // The settings dialog is answered by clearing the line-watch box and pressing
                    // OK.
                    Field<CheckBox>(form, "chkWatchLan").Checked = false;
                    Field<Button>(form, "btnOK").PerformClick();
                }
                else Dialogs()(form);
            }))
            {
                // The account is saved with a one-second time-out.
                SaveAccount(pbx.Port, 1);
                Request("connect");
                Connected();
                pbx.Stop();
                // Requests hold the line watch back while they run, so none is sent meanwhile.
                Host.Pump(9000);
                // A read is now refused with ErrCode 0x1039.
                Assert.Equal(0x1039, Send(new[] { "1", "4000", "B" }).ErrCode);
                pbx.Start();
                Assert.True(WaitFor(() => Send(new[] { "1", "FB00", "0103" }).SD(0) == "34"));

                Request("setting");
                // The setting is saved as watchLanTO false in connectSettings.xml.
                Assert.Contains("<watchLanTO>false</watchLanTO>", File.ReadAllText(settings));
                pbx.Stop();
                Host.Pump(8000);
                // With the watch off, the read goes to the stopped PBX and comes back with a
                // message code other than the one a new CygnusFormat holds.
                Assert.NotEqual(new CygnusFormat().MSGCode, Send(new[] { "1", "4000", "B" }).MSGCode(0));
            }
            File.Delete(settings);
        }

        /// <summary>
        /// PIM.exe's line watch finds a held PBX and then connects again: the receive thread of
        /// the connection it left ends and is not left waiting for good.
        /// </summary>
        [Fact]
        public void LineWatch_Reconnect_EarlierReceiveThreadEnds()
        {
            using (PbxLine pbx = new PbxLine(false))
            using (frmMain main = new frmMain())
            {
                // PIM's main form and CygnusComm are used directly, without Host and with no
                // connection account.
                main.ConnectionAcount = "";
                CygnusComm comm = new CygnusComm(main);
                comm.Startup("TCP/IP");
                // The port opens as CygnusComm.Connect opens it (the reads after it report to PAM).
                Assert.Equal(0x1000, comm.Socket.Accept(new ComData { IPAddress = "127.0.0.1", IPPort = pbx.Port.ToString() }));
                FieldInfo receive = typeof(SocketClient).GetField("t", BindingFlags.NonPublic | BindingFlags.Instance);
                // The receive thread is read from SocketClient's private field t before the line
                // is held.
                System.Threading.Thread first = (System.Threading.Thread)receive.GetValue(comm.Socket);
                pbx.Hold(true);
                // The first check finds the line down, the next one connects again.
                comm.UpdateNetwork();
                comm.UpdateNetwork();
                pbx.Hold(false);
                // The field must now hold another thread, and the first one must end within five
                // seconds.
                Assert.NotSame(first, receive.GetValue(comm.Socket));
                Assert.True(first.Join(5000));
                // Close ends the connection before the form and the PBX line are disposed.
                comm.Close();
            }
        }

        [Fact]
        public void Trace_ShowsPbxTraceText_CaptureFile()
        {
            string dir = Path.Combine(Path.GetTempPath(), "mat-trace");
            Directory.CreateDirectory(dir);
            string capture = Path.Combine(dir, "Trc_" + Alias + "001.log");
            File.Delete(capture);
            string conf = Path.Combine(Host.AppDir, "Trace.conf");
            // Trace.conf in the program folder sends the capture to a temp folder, and the capture
            // file's name is built from Alias.
            File.WriteAllText(conf, "<TraceConf><MenuLog>0</MenuLog><LogPath>" + dir + "</LogPath><Cnt>1</Cnt></TraceConf>");
            using (StandIn pbx = new StandIn())
            using (host = new Host(Dialogs()))
            {
                SaveAccount(pbx.Port);
                Request("connect");
                Connected();
                // The toolbar's trace button.
                CArgs args = new CArgs();
                args.SetInArguments(PAM.ID_TOOL_TRACEMENU, true);
                // The trace button's request is posted with no callback, and the UI thread is
                // pumped before any request is sent.
                host.Main.PostMessage(PBXREQUEST, args, null);
                Host.Pump(3000);
                // Two writes follow, and the capture must come to hold the text of the second,
                // 4000 B 7.
                Send(new[] { "2", "F62", "03", "1" }, new[] { "2", "4000", "B", "7" });
                Assert.True(WaitFor(() => File.Exists(capture) && File.ReadAllText(capture).Contains("4000 B 7")));
            }
            // Trace.conf is removed after the program has closed.
            File.Delete(conf);
        }
    }

    /// <summary>The PBX stand-in (stubs/PbxStandIn) on a free port of 127.0.0.1.</summary>
    internal sealed class StandIn : IDisposable
    {
        /// <summary>
        /// The executable is found once, when the class is first used, and that first use throws if
        /// it is missing.
        /// </summary>
        public static readonly string Exe = Find();
        /// <summary>
        /// The default seed file sits beside the executable.
        /// </summary>
        public static readonly string Seed = Path.Combine(Path.GetDirectoryName(Exe), "PbxStandIn.dat");
        public readonly int Port;
        /// <summary>
        /// The seed is kept so that Start after Stop restarts with the same file.
        /// </summary>
        private readonly string seed;
        private Process process;
        /// <summary>
        /// Filled from the output thread, so every access locks it.
        /// </summary>
        private readonly System.Collections.Generic.List<string> log = new System.Collections.Generic.List<string>();

        /// <summary>The lines the stand-in has written so far.</summary>
        public string[] Lines()
        {
            lock (log) return log.ToArray();
        }

        public StandIn(int port = 0, string seed = null)
        {
            if (port == 0)
            {
                TcpListener free = new TcpListener(IPAddress.Loopback, 0);
                free.Start();
                port = ((IPEndPoint)free.LocalEndpoint).Port;
                free.Stop();
            }
            Port = port;
            this.seed = seed ?? Seed;
            Start();
        }

        /// <summary>Beside the tests, or in the program folder bin/ of the checkout.</summary>
        private static string Find()
        {
            // Walks from the program folder up through each parent, checking the folder and its
            // bin subfolder; GetDirectoryName returns null past the root, which ends the loop.
            for (string dir = Host.AppDir; dir != null; dir = Path.GetDirectoryName(dir))
            {
                foreach (string f in new[] { Path.Combine(dir, "PbxStandIn.exe"), Path.Combine(dir, "bin", "PbxStandIn.exe") })
                {
                    if (File.Exists(f)) return f;
                }
            }
            throw new FileNotFoundException("PbxStandIn.exe");
        }

        public void Start()
        {
            process = Process.Start(new ProcessStartInfo("mono", "\"" + Exe + "\" " + Port + " \"" + seed + "\"")
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
            });
            // Its log (READ/WRITE/DELETE cmd fd sd ...) is kept, so that it never waits on a full pipe.
            System.Threading.ManualResetEvent listening = new System.Threading.ManualResetEvent(false);
            // The event is set on every output callback, end of output included, so Start waits
            // for the first printed line or for an exit, up to ten seconds.
            process.OutputDataReceived += (s, e) => { if (e.Data != null) lock (log) log.Add(e.Data); listening.Set(); };
            process.BeginOutputReadLine();
            listening.WaitOne(10000);
        }

        /// <summary>Ends the stand-in as its user does (Enter), which closes its lines.</summary>
        public void Stop()
        {
            if (process == null) return;
            process.StandardInput.Close();
            // Waits up to ten seconds, then drops the process, so a second Stop does nothing and
            // Start can run again.
            process.WaitForExit(10000);
            process.Dispose();
            process = null;
        }

        public void Dispose()
        {
            Stop();
        }
    }
}

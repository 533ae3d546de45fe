/*
 * Drives the MAT program through a Host to test the FTP server window, the offline program upgrade
 * and the online program upgrade. StartWithButtons writes a toolbar layout before the Host starts
 * and answers the logon, connect and schedule dialogs. Click raises the toolbar's item handler,
 * and Press, OpenCell and Cell work on the online form's schedule grid. Tests that start
 * matftps.exe run inside EndingServer, which sends logout requests afterwards even when an
 * assertion fails. Online tests create SystemDataStandIn before Connected, so the connection made
 * at startup has a PBX to reach.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using MAT.Application;
using Xunit;

namespace MAT.Tests
{
    /// <summary>
    /// The FTP server window, the offline and the online program upgrade, from the
    /// program's start (toolbar buttons the user put on the bar).
    /// </summary>
    [Collection("Host")]
    public class ProgramUpgradeTests
    {
        /// <summary>
        /// Both managers read the same resource name, each from the assembly holding its form's
        /// type; tests compare shown messages against these strings.
        /// </summary>
        static readonly ResourceManager Offline = new ResourceManager("MAT.Application.Properties.Resources", typeof(ProgUpOffline).Assembly);
        static readonly ResourceManager Online = new ResourceManager("MAT.Application.Properties.Resources", typeof(ProgUpOnline).Assembly);

        /// <summary>
        /// Starts the program with the upgrade buttons on the toolbar (and args on its command line).
        /// The logon, connect and disconnect dialogs are answered; onDialog answers the schedule's
        /// FTP server and date dialogs.
        /// </summary>
        internal static Host StartWithButtons(Action<Form> onDialog = null, params string[] args)
        {
            // The layout file is written before the Host is created, so the program starts with
            // the upgrade buttons on its bar.
            WriteButtons();
            return new Host(f =>
            {
                // The Host calls this for each form it sees. The logon form is matched by control
                // Name and the connect form by type name. FtpInfo and DateConfig go to onDialog
                // only when one is given, and any other form is left untouched.
                if (f.Name == "MatLogonGui") Host.LogOn(f, Host.User, Host.Password);
                else if (f.GetType().Name == "frmConnect")
                {
                    ((Button)f.AcceptButton).PerformClick();
                    // After the accept button, this waits up to 100 pumps of 100 ms (about 10 s)
                    // for the connect dialog to close, and goes on silently if it stays visible.
                    for (int i = 0; i < 100 && f.Visible; i++) Host.Pump(100);
                }
                else if ((f is FtpInfo || f is DateConfig) && onDialog != null) onDialog(f);
            }, null, args);
        }

        /// <summary>The toolbar layout the user saves with the upgrade buttons on it.</summary>
        static void WriteButtons()
        {
            Directory.CreateDirectory(Path.Combine(Host.AppDir, "userdb"));
            // One item name per line, with a trailing newline: connect and disconnect as well as
            // the three buttons under test.
            File.WriteAllText(Path.Combine(Host.AppDir, "userdb", "toolbaritems.dat"), "tsbconnect\ntsbdisconnect\ntsbmatftps\ntsbprogramupgradeoffline\ntsbprogramupgradeonline\n");
        }

        /// <summary>
        /// Finds the bar "tsBer" on the main form, invokes its protected OnItemClicked with the
        /// item of that name, then pumps 300 ms so the opened form or message box can appear.
        /// </summary>
        internal static void Click(Host host, string button)
        {
            // What a mouse click on the button raises (Mono's PerformClick does not reach the bar).
            ToolStrip bar = (ToolStrip)Host.Control(host.Main, "tsBer");
            typeof(ToolStrip).GetMethod("OnItemClicked", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(bar, new object[] { new ToolStripItemClickedEventArgs(bar.Items[button]) });
            Host.Pump(300);
        }

        /// <summary>
        /// Runs a test, then ends matftps.exe, which ends when its last MAT client logs out (an ftpacc
        /// logs out when it is disposed).
        /// </summary>
        internal static void EndingServer(Action test)
        {
            // The finally block runs EndServer even when the test throws, so the next test does
            // not find matftps.exe still running.
            try
            {
                test();
            }
            finally
            {
                EndServer();
            }
        }

        /// <summary>
        /// Sends MATFTPS_LOGOUT at most five times. It stops early when the request throws, when no
        /// answer comes back, or when the first answered number is zero or less; answers 2, 1, 0
        /// mean three requests.
        /// </summary>
        internal static void EndServer()
        {
            for (int i = 0; i < 5; i++)
            {
                System.Collections.Generic.List<string> answer = new System.Collections.Generic.List<string>();
                try { MAT.Application.ftpacc.RemtClt.matftpRequest(new System.Collections.Generic.List<string> { "MATFTPS_LOGOUT" }, ref answer); } catch { return; }
                if (answer.Count == 0 || int.Parse(answer[0]) <= 0) return;
            }
        }

        /// <summary>F1 starts the help viewer at this position of the help file.</summary>
        static void AssertHelp(Form form, string position)
        {
            // F1 is raised by invoking the form's protected OnKeyDown through reflection, as a key
            // press would.
            form.GetType().GetMethod("OnKeyDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(form, new object[] { new KeyEventArgs(Keys.F1) });
            string[] viewers = null;
            // GroupPluginTests.HelpViewers gives the process ids, as strings, of viewers at this
            // position; this polls up to 50 times 100 ms until one appears.
            for (int i = 0; i < 50 && (viewers = GroupPluginTests.HelpViewers(position)).Length == 0; i++) Host.Pump(100);
            // Every found viewer is killed before the count is checked, so a failing Single leaves
            // no viewer open.
            foreach (string pid in viewers) Process.GetProcessById(int.Parse(pid)).Kill();
            Assert.Single(viewers);
        }

        internal static string Run(string file, string arguments)
        {
            // UseShellExecute must be false for standard output to be redirected.
            Process p = Process.Start(new ProcessStartInfo(file, arguments) { UseShellExecute = false, RedirectStandardOutput = true });
            // Reading all output before WaitForExit keeps the child from blocking on a full pipe.
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return output;
        }

        [Fact]
        public void MatftpsButton_ShowsTheServerWindowWithItsLog()
        {
            string log = Path.Combine(Host.AppDir, "ftplog.txt");
            // Deleting the log first lets the Contains check below see only lines written in this
            // run.
            File.Delete(log);
            EndingServer(() =>
            {
                using (Host host = StartWithButtons())
                {
                    Click(host, "tsbmatftps");
                    // xwininfo reports IsViewable in its map state when the window named "FTP
                    // Server" is shown on screen.
                    Assert.Contains("IsViewable", Run("xwininfo", "-name \"FTP Server\""));
                    // Log fields are tab separated: the message, an empty field, the server's
                    // address and port 16100.
                    Assert.Contains("\tServer started\t\t127.0.0.1\t16100", File.ReadAllText(log));
                }
            });
        }

        [Fact]
        public void Offline_ServesTheFolder_TicksOffWhatThePbxFetches_ThenStopsAndRestoresTheUser()
        {
            string folder = Path.Combine(Path.GetTempPath(), "ftp-offline");
            Directory.CreateDirectory(folder);
            // Emptying the folder removes files left by an earlier run, so only the three files
            // below are served.
            foreach (string f in Directory.GetFiles(folder)) File.Delete(f);
            // CHECKSUM.TXT holds a [PROGRAM] section, a version line that the form shows as
            // program info, and the two file names the PBX must fetch.
            File.WriteAllText(Path.Combine(folder, "CHECKSUM.TXT"), "[PROGRAM]\r\nSV TEST R1.00\r\nMP00000001\r\nMP00000002\r\n");
            File.WriteAllText(Path.Combine(folder, "MP00000001"), "1");
            File.WriteAllText(Path.Combine(folder, "MP00000002"), "2");
            string users = Path.Combine(Host.AppDir, "database", "FtpUser.xml");
            // Singleline lets the dot match newlines, so the match spans the anonymous user's
            // entry from <pass> to </folder>; it is compared after the upgrade.
            string anonymous = System.Text.RegularExpressions.Regex.Match(File.ReadAllText(users), "<pass>.*</folder>", System.Text.RegularExpressions.RegexOptions.Singleline).Value;
            string interval = Path.Combine(Host.AppDir, "Offline_time.txt");
            // Written as 300 for this test and set back to 10000 after the host is disposed.
            File.WriteAllText(interval, "300");
            // A new program is not connected (a host closed by an earlier test leaves the account).
            NORREVO.OPProperties.ConnectAccount = "";
            EndingServer(() =>
            {
                using (Host host = StartWithButtons())
                {
                    // The folder as the user's Browse keeps it.
                    new ProgramUpgradeOfflineConfMng().SaveConf(new ProgramUpgradeOfflineConf { folderlm = folder });
                    Click(host, "tsbprogramupgradeoffline");
                    // Single also checks that the button opened exactly one offline form.
                    ProgUpOffline form = host.Main.MdiChildren.OfType<ProgUpOffline>().Single();
                    Control preparation = Host.Control(form, "pnlPreparation"), upgrade = Host.Control(form, "pnlUpgrade");
                    // The folder box and the program info box must together give the folder path
                    // and CHECKSUM.TXT's version line.
                    Assert.Equal(folder + "/SV TEST R1.00", Host.Control(form, "txtPreparFolder").Text + "/" + Host.Control(form, "txtPrepareProgInfo").Text);
                    AssertHelp(form, Offline.GetString("HELP000"));

                    // A listed file is missing: refused.
                    File.Delete(Path.Combine(folder, "MP00000002"));
                    ((Button)Host.Control(form, "btnNext")).PerformClick();
                    Assert.Equal(Offline.GetString("MSG002"), host.Messages.Last());
                    // The form switches steps by moving panels in and out of itself, so Parent
                    // tells which step is shown.
                    Assert.Same(form, preparation.Parent);

                    File.WriteAllText(Path.Combine(folder, "MP00000002"), "2");
                    ((Button)Host.Control(form, "btnNext")).PerformClick();
                    Assert.Same(form, upgrade.Parent);
                    Assert.Equal("127.0.0.1", Host.Control(form, "txtIPAddress").Text);
                    Assert.Equal("16100", Host.Control(form, "txtPort").Text);

                    // The PBX begins: the checksum file picks the list, then a file is ticked off.
                    FtpServerTests.Fetch("CHECKSUM.TXT");
                    FtpServerTests.Fetch("MP00000001");
                    Host.Pump(1000);
                    // One of two listed files fetched gives 1 / 2 = 50 percent on the progress
                    // bar, and one tick of two.
                    Assert.Equal(50, ((ProgressBar)Host.Control(form, "progUpgrade")).Value);
                    Assert.Equal(new[] { true, false }, Host.Control(form, "panel2").Controls.Cast<ChkText>().Select(c => c.Checked));

                    // Abort stops the server.
                    host.MessageAnswer = DialogResult.Yes;
                    ((Button)Host.Control(form, "btnAbort")).PerformClick();
                    Assert.Contains(Offline.GetString("MSG019"), host.Messages);
                    Assert.Same(form, preparation.Parent);
                    Assert.Throws<System.Net.WebException>(() => FtpServerTests.Fetch("CHECKSUM.TXT"));

                    // Again, and the stand-in PBX fetches the program: all ticked off, the server
                    // stops and the anonymous user gets back its folder.
                    host.MessageAnswer = DialogResult.OK;
                    ((Button)Host.Control(form, "btnNext")).PerformClick();
                    // StandIn.Exe runs under mono against port 16100 and must report fetching the
                    // second listed file.
                    Assert.Contains("fetched MP00000002", Run("mono", StandIn.Exe + " --ftp 127.0.0.1 16100"));
                    // Waits up to 20 pumps of 200 ms for the completion message MSG011.
                    for (int i = 0; i < 20 && !host.Messages.Contains(Offline.GetString("MSG011")); i++) Host.Pump(200);
                    Assert.Contains(Offline.GetString("MSG011"), host.Messages);
                    Assert.Same(form, preparation.Parent);
                    Assert.Throws<System.Net.WebException>(() => FtpServerTests.Fetch("CHECKSUM.TXT"));
                    // The anonymous user's entry must be back in FtpUser.xml as captured before
                    // the upgrade.
                    Assert.Contains(anonymous, File.ReadAllText(users));
                }
                File.WriteAllText(interval, "10000");
            });
        }
    
        /// <summary>The program connected to the stand-in PBX at its start.</summary>
        static Host Connected(Action<Form> onDialog)
        {
            // "/C" with the account on the command line makes the program connect at startup.
            Host host = StartWithButtons(onDialog, "/C" + SystemDataStandIn.Account);
            // Polls up to 100 times 100 ms for the connected account to match before asserting it.
            for (int i = 0; i < 100 && NORREVO.OPProperties.ConnectAccount != SystemDataStandIn.Account; i++) Host.Pump(100);
            Assert.Equal(SystemDataStandIn.Account, NORREVO.OPProperties.ConnectAccount);
            return host;
        }

        /// <summary>Presses a read or apply button and waits until the screen is enabled again.</summary>
        static void Press(ProgUpOnline form, string button)
        {
            ((Button)Host.Control(form, button)).PerformClick();
            // The first pump lets the press start its work and disable tabCtrlMain, so the loop
            // below does not see it still enabled from before the press.
            Host.Pump(300);
            // Waits up to about 10 s for the tab control to be enabled again.
            for (int i = 0; i < 100 && !Host.Control(form, "tabCtrlMain").Enabled; i++) Host.Pump(100);
        }

        /// <summary>Clicks the [...] button of a schedule cell, which opens its dialog.</summary>
        static void OpenCell(ProgUpOnline form, int row, string column)
        {
            DataGridView grid = (DataGridView)Host.Control(form, "dtGrdViSch");
            // BeginEdit creates the cell's LabelBtnEditingControlEx; its single button opens the
            // dialog, which the Host callback answers.
            grid.CurrentCell = grid[column, row];
            grid.BeginEdit(true);
            ((Grid.LabelBtnEditingControlEx)grid.EditingControl).Controls.OfType<Button>().Single().PerformClick();
            Host.Pump(300);
        }

        static string Cell(ProgUpOnline form, int row, string column)
        {
            // Values that are not strings come back as null because of the as cast.
            return ((DataGridView)Host.Control(form, "dtGrdViSch"))[column, row].Value as string;
        }

        [Fact]
        public void Online_ReadsTheSchedule_SetsServerAndDates_FillsAndWritesThePbx()
        {
            // The lambda given to Connected reads this variable on each call, so reassigning it
            // changes how the next FtpInfo or DateConfig dialog is answered; while it is null,
            // dialogs get no answer.
            Action<Form> dialog = null;
            EndingServer(() =>
            {
                // The PBX object is created before the host so the startup connection finds it,
                // and is disposed after the host.
                using (SystemDataStandIn pbx = new SystemDataStandIn())
                using (Host host = Connected(f => dialog?.Invoke(f)))
                {
                    // The offline upgrade does not open while the PBX is connected.
                    Click(host, "tsbprogramupgradeoffline");
                    // While the PBX is connected, the offline button only shows MSG010 and opens
                    // no form.
                    Assert.Equal(Offline.GetString("MSG010"), host.Messages.Last());
                    Assert.Empty(host.Main.MdiChildren.OfType<ProgUpOffline>());

                    Click(host, "tsbprogramupgradeonline");
                    ProgUpOnline form = host.Main.MdiChildren.OfType<ProgUpOnline>().Single();
                    Press(form, "btnExSchRead");
                    // Rows 0 and 1 are the two CPUs of UNIT01.
                    Assert.Equal(new[] { "UNIT01 CPU#0 (active)", "UNIT01 CPU#1 (standby)" }, Enumerable.Range(0, 2).Select(r => Cell(form, r, "unitDataGridViewTextBoxColumn3")));
                    // The stand-in's server is this PC's: its user's folder is shown.
                    Assert.Equal(new[] { "127.0.0.1", "2027/01/01 10:00", "2027/01/02 10:00", "ftproot" },
                        new[] { "ftpInfoDataGridViewTextBoxColumn", "upDateDataGridViewTextBoxColumn", "chgDateDataGridViewTextBoxColumn", "folderDataGridViewTextBoxColumn" }.Select(c => Cell(form, 0, c)));
                    Assert.Equal("2027/01/01 10:00", Cell(form, 1, "upDateDataGridViewTextBoxColumn"));

                    // An external server: a bad address is refused and the dialog stays open.
                    int refused = -1;
                    string[] builtIn = null;
                    dialog = f =>
                    {
                        // The built-in server's users, the unit's one chosen.
                        DataGridViewRow user = ((DataGridView)Host.Control(f, "dtGrdViFtp")).Rows[0];
                        // The first user's row of the built-in server grid is captured before the
                        // external server is chosen.
                        builtIn = new[] { "check", "user", "ipAdr", "port", "folder" }.Select(c => user.Cells[c].Value.ToString()).ToArray();
                        ((CheckBox)Host.Control(f, "cbxFtpInfoUseInnerFTP")).Checked = false;
                        // An octet of 300 is out of range, so OK must raise E012 and keep the
                        // dialog open.
                        Host.Control(f, "txtIPadd").Text = "192.168.1.300";
                        Host.Control(f, "txtPort").Text = "2121";
                        Host.Control(f, "txtUser").Text = "upgrade";
                        Host.Control(f, "txtPasswd").Text = "pass1";
                        Host.Control(f, "txtFolder").Text = "prog";
                        ((Button)Host.Control(f, "btnFtpInfoOk")).PerformClick();
                        refused = host.Messages.Count;
                        // The second OK, with a valid address, is accepted and closes the dialog.
                        Host.Control(f, "txtIPadd").Text = "127.0.0.2";
                        ((Button)Host.Control(f, "btnFtpInfoOk")).PerformClick();
                    };
                    OpenCell(form, 0, "ftpInfoDataGridViewTextBoxColumn");
                    Assert.Equal(new[] { "True", "anonymous", "127.0.0.1", "16100", "ftproot" }, builtIn);
                    Assert.Equal(NORREVO.Common.Message.GetMessage("E012"), host.Messages[refused - 1]);
                    // The cell shows the address accepted by the second OK.
                    Assert.Equal("127.0.0.2", Cell(form, 0, "ftpInfoDataGridViewTextBoxColumn"));

                    // Dates: the change-over before the upgrade is refused at Apply.
                    dialog = f => { ((DateTimePicker)Host.Control(f, "dtimePicDate")).Value = new DateTime(2027, 3, 1, 9, 0, 0); ((Button)Host.Control(f, "btnDateOK")).PerformClick(); };
                    OpenCell(form, 0, "upDateDataGridViewTextBoxColumn");
                    dialog = f => { ((DateTimePicker)Host.Control(f, "dtimePicDate")).Value = new DateTime(2027, 3, 1, 8, 0, 0); ((Button)Host.Control(f, "btnDateOK")).PerformClick(); };
                    // The change-over is set one hour before the upgrade time; the grid takes it,
                    // and Apply refuses it with E0003.
                    OpenCell(form, 0, "chgDateDataGridViewTextBoxColumn");
                    Assert.Equal("2027/03/01 09:00", Cell(form, 0, "upDateDataGridViewTextBoxColumn"));
                    Press(form, "btnExSchApply");
                    Assert.Contains(Online.GetString("E0003"), host.Messages.Last());
                    // Moving the change-over one day after the upgrade makes the schedule valid
                    // again.
                    dialog = f => { ((DateTimePicker)Host.Control(f, "dtimePicDate")).Value = new DateTime(2027, 3, 2, 9, 0, 0); ((Button)Host.Control(f, "btnDateOK")).PerformClick(); };
                    OpenCell(form, 0, "chgDateDataGridViewTextBoxColumn");

                    // Fill: the interval must be 0-59 minutes; the standby CPU's upgrade goes 15 later.
                    ((CheckBox)Host.Control(form, "cbxFillUpgrdDate")).Checked = true;
                    // 60 is outside 0-59 and gives E012; 15 puts row 1's upgrade at row 0's 09:00
                    // plus 15 minutes, which is 09:15.
                    Host.Control(form, "txtTimeInterval").Text = "60";
                    Press(form, "btnSchFill");
                    Assert.Equal(NORREVO.Common.Message.GetMessage("E012"), host.Messages.Last());
                    Host.Control(form, "txtTimeInterval").Text = "15";
                    Press(form, "btnSchFill");
                    Assert.Equal("2027/03/01 09:15", Cell(form, 1, "upDateDataGridViewTextBoxColumn"));

                    // Apply writes the server and the dates; a new read shows them.
                    Press(form, "btnExSchApply");
                    Assert.Equal(NORREVO.Common.Message.GetMessage("M002"), host.Messages.Last());
                    string[] wrote = pbx.Lines().Where(l => l.StartsWith("WRITE")).ToArray();
                    // Items 0100-0104 of 0C11 hold the server: each address octet padded to three
                    // digits, the port to five (2121 gives 02121), then user, password and folder.
                    // 0C52 and 0C53 hold dates as yyyyMMddHHmm.
                    foreach (string w in new[] { "WRITE 0C11 0100 127000000002", "WRITE 0C11 0101 02121", "WRITE 0C11 0102 upgrade", "WRITE 0C11 0103 pass1", "WRITE 0C11 0104 prog",
                                                 "WRITE 0C52 0100 202703010900", "WRITE 0C52 0101 202703020900", "WRITE 0C53 0100 202703010915" })
                        Assert.Contains(w, wrote);
                    Press(form, "btnExSchRead");
                    // Read back, the external server shows an empty folder cell, where the
                    // built-in server showed ftproot.
                    Assert.Equal(new[] { "127.0.0.2", "2027/03/01 09:00", "" }, new[] { "ftpInfoDataGridViewTextBoxColumn", "upDateDataGridViewTextBoxColumn", "folderDataGridViewTextBoxColumn" }.Select(c => Cell(form, 0, c)));
                }
                dialog = null;
            });
        }

        static string[] Row(ProgUpOnline form, string grid, int row)
        {
            // Each cell's value as a string, or null for a value that is not a string.
            return ((DataGridView)Host.Control(form, grid)).Rows[row].Cells.Cast<DataGridViewCell>().Select(c => c.Value as string).ToArray();
        }

        [Fact]
        public void Online_HistoryAndVersionsComeFromThePbx()
        {
            using (SystemDataStandIn pbx = new SystemDataStandIn())
            using (Host host = Connected(f => { }))
            {
                Click(host, "tsbprogramupgradeonline");
                ProgUpOnline form = host.Main.MdiChildren.OfType<ProgUpOnline>().Single();
                AssertHelp(form, Online.GetString("STR8"));
                TabControl tabs = (TabControl)Host.Control(form, "tabCtrlMain");
                // Tab 1 holds the history grid and tab 2 the versions grid.
                tabs.SelectedIndex = 1;
                Press(form, "btnExHistRead");
                Assert.Equal(NORREVO.Common.Message.GetMessage("M001"), host.Messages.Last());
                Assert.Equal(new[] { "UNIT01 CPU#0 (active)", "Upgrade", "2027/01/01 10:05", "Completed" }, Row(form, "dtGrdViHist", 0));
                Assert.Equal(new[] { "UNIT01 CPU#1 (standby)", "Change-over", "2027/01/02 10:02", "Failed: file not found" }, Row(form, "dtGrdViHist", 1));

                tabs.SelectedIndex = 2;
                Press(form, "btnExCfirmRead");
                Assert.Equal(new[] { "UNIT01 CPU#0 (active)", "SC-2080 34-01 00", "SC-2090 35-02 00", "SC-2070 33-01 00" }, Row(form, "dtGrdViCfirm", 0));
                Assert.Equal(2, ((DataGridView)Host.Control(form, "dtGrdViCfirm")).Rows.Count);
            }
        }
    }
}

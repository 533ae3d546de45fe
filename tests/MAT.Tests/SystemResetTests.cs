/*
 * Tests for the System Reset screen: CPU, card and IP trunk restarts run against a `PbxLine`, plus
 * a direct request and offline behaviour. Each restart test notes the message count, sets the
 * answer the host gives to questions, and acts through the kind and slot combo boxes. It then
 * checks the messages shown after that count and the WRITE lines in the `PbxLine` log. The last
 * test loads three screens without a connection, checks their refusal message, and checks that F1
 * starts a help viewer at each screen's topic.
 */
using System.Linq;
using System.Windows.Forms;
using MAT.Application;
using MAT.Cygnus;
using MAT.Interface;
using Xunit;

namespace MAT.Tests
{
    /// <summary>System Reset (034) against the PBX stand-in.</summary>
    [Collection("Host")]
    public class SystemResetTests
    {
        // The PBX clock ("02" 1 and 2) the restarts read.
        static readonly string[] Clock = { "02 1 24/05/06", "02 2 12:34:56" };

        /// <summary>
        /// Selects a restart kind and slot by list index and presses the act button. The tests use
        /// kind 0 for CPU, 1 for card and 2 for IP trunk; the slot defaults to the first item.
        /// </summary>
        static void Act(SystemResetPlugin reset, int kind, int slot = 0)
        {
            ((ComboBox)Host.Control(reset, "cboKind")).SelectedIndex = kind;
            ((ComboBox)Host.Control(reset, "cboCardSlot")).SelectedIndex = slot;
            ((Button)Host.Control(reset, "btnAct")).PerformClick();
        }

        [Fact]
        public void CpuRestart_NoRestartsWithoutBackup()
        {
            // Only the two clock lines are served.
            using (PbxLine pbx = new PbxLine(Clock))
            {
                SystemResetPlugin reset = pbx.Open<SystemResetPlugin>("SystemReset.dll");
                int shown = pbx.Host.Messages.Count;
                // No declines the backup question, so the restart goes ahead without one.
                pbx.Host.MessageAnswer = DialogResult.No;
                Act(reset, 0);
                Assert.Equal("The CPU restart is complete.", pbx.Message(shown + 1));
                // The written value takes digits from the clock lines: 24 and 05 from the date
                // 24/05/06, and 12 and 34 from the time 12:34:56.
                Assert.Contains("WRITE E02 2000 24051234", pbx.Log);
                // No `EC6` write appears, so no backup was started.
                Assert.DoesNotContain("WRITE EC6", pbx.Log);
            }
        }

        [Fact]
        public void CpuRestart_YesBacksUpFirst_ACancelledBackupRestartsNothing()
        {
            using (PbxLine pbx = new PbxLine(Clock))
            {
                SystemResetPlugin reset = pbx.Open<SystemResetPlugin>("SystemReset.dll");
                int shown = pbx.Host.Messages.Count;
                // Yes accepts the backup, which is started before the restart.
                pbx.Host.MessageAnswer = DialogResult.Yes;
                Act(reset, 0);
                // The stand-in runs a backup for 2 seconds. It is held (SIGSTOP) once the backup
                // has started, so that the backup still runs, however busy the machine, when the
                // user cancels it on the progress window.
                Assert.True(PbxLine.Wait(() => pbx.Log.Contains("WRITE EC6 0 0"), 30000));
                pbx.Hold(true);
                // The `finally` releases the hold even when an assert fails, so the `PbxLine` is
                // never left stopped for disposal.
                try
                {
                    Form busy = null;
                    // Polls the open forms for the visible progress window named `Busy`.
                    PbxLine.Wait(() => (busy = System.Windows.Forms.Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Name == "Busy" && f.Visible)) != null, 10000);
                    PbxLine.Field<Button>(busy, "btnCancel").PerformClick();
                    // Cancelling gives the M009 message, waited for with a longer limit.
                    Assert.Equal(NORREVO.Common.Message.GetMessage("M009"), pbx.Message(shown + 1, 60000));
                }
                finally
                {
                    pbx.Hold(false);
                }
                // The pump leaves time for a restart that should not come; no `E02` write may
                // follow the cancelled backup.
                Host.Pump(3000);
                Assert.DoesNotContain("WRITE E02", pbx.Log);
            }
        }

        [Fact]
        public void CardRestart_WarnsThatTheCardIsTheClockInUse()
        {
            // Unit 01: clock line 1 on slot 05 in use (sync state 0), line 2 on slot 07; the card
            // of slot 05 is up again ("FF") at once.
            using (PbxLine pbx = new PbxLine("FD00 01 0", "0410 01 05", "0410 02 07", "FB01 010105 FF00"))
            {
                SystemResetPlugin reset = pbx.Open<SystemResetPlugin>("SystemReset.dll");
                int shown = pbx.Host.Messages.Count;
                pbx.Host.MessageAnswer = DialogResult.Yes;
                Act(reset, 1, 4);
                // The warning names the clock source and the unit, and Yes then goes on to the
                // restart.
                Assert.StartsWith("The card in this slot is the clock source No. 1 in use by unit 01.", pbx.Message(shown));
                Assert.Equal("The card restart is complete.", pbx.Message(shown + 1));
                Assert.Contains("WRITE E03 0105 0105", pbx.Log);
            }
        }

        [Fact]
        public void CardRestart_NoClockCardGetsThePlainWarning_NoCancels()
        {
            using (PbxLine pbx = new PbxLine("FD00 01 0", "0410 01 05", "0410 02 07"))
            {
                SystemResetPlugin reset = pbx.Open<SystemResetPlugin>("SystemReset.dll");
                int shown = pbx.Host.Messages.Count;
                pbx.Host.MessageAnswer = DialogResult.No;
                // Slot index 0 is not a slot named by either clock line, so the plain M030 warning
                // is shown.
                Act(reset, 1, 0);
                Assert.Equal(NORREVO.Common.Message.GetMessage("M030"), pbx.Message(shown));
                // No cancels the restart; the test waits for the act button to be enabled again.
                Assert.True(PbxLine.Wait(() => Host.Control(reset, "btnAct").Enabled, 10000));
                Assert.DoesNotContain("WRITE E03", pbx.Log);
                // No further message followed the warning.
                Assert.Equal(shown + 1, pbx.Host.Messages.Count);
            }
        }

        [Fact]
        public void IpTrunkRestart_WritesTheOperationRequestAtThePbxTime()
        {
            using (PbxLine pbx = new PbxLine(Clock))
            {
                SystemResetPlugin reset = pbx.Open<SystemResetPlugin>("SystemReset.dll");
                ((ComboBox)Host.Control(reset, "cboIPTrunkType")).SelectedIndex = 1;
                int shown = pbx.Host.Messages.Count;
                pbx.Host.MessageAnswer = DialogResult.Yes;
                Act(reset, 2);
                Assert.Equal("Restart the IP trunk?", pbx.Message(shown));
                Assert.Equal("The IP trunk restart request was accepted.", pbx.Message(shown + 1));
                // The request carries the same clock digits as the CPU restart.
                Assert.Contains("WRITE E05 01 24051234", pbx.Log);
            }
        }

        [Fact]
        public void CardRestart_SlotOutOfRangeIsRefusedBeforeThePbx()
        {
            using (PbxLine pbx = new PbxLine())
            {
                // The request goes straight to the PBX interface, bypassing the screen, with
                // `!CARD` and the fields 01 and 19.
                LISTREQUEST request = new LISTREQUEST();
                request.AddtoList(2, "!CARD", "01", "19");
                LISTREQUEST answer = pbx.Request(MAT.Cygnus.PAM.NONDISP_INNERDATA_ACS, request);
                // The request is refused with `pmLACKINPUT`, and no `E03` write is made.
                Assert.Equal((int)ErrCD.pmLACKINPUT, answer.MSGCode(0));
                Assert.DoesNotContain("WRITE E03", pbx.Log);
            }
        }

        /// <summary>The help viewers this program folder started: process id and command line.</summary>
        static System.Collections.Generic.Dictionary<int, string> HelpViewers()
        {
            // Scans `/proc`, which exists only on Linux, and keys each match by process id.
            System.Collections.Generic.Dictionary<int, string> viewers = new System.Collections.Generic.Dictionary<int, string>();
            foreach (string d in System.IO.Directory.GetDirectories("/proc"))
            {
                int id;
                string line = "";
                // `cmdline` separates arguments with NUL characters, which become spaces here. A
                // process that ends while the folder is read leaves an empty line, and is skipped.
                try { line = System.IO.File.ReadAllText(d + "/cmdline").Replace('\0', ' '); } catch { }
                if (int.TryParse(System.IO.Path.GetFileName(d), out id) && line.Contains(Host.AppDir) && line.Contains("DisplayHelp.exe")) viewers[id] = line;
            }
            return viewers;
        }

        [Fact]
        public void Offline_ActionsAskForAConnection_F1OpensTheHelpAtEachScreensPlace()
        {
            // The `Host` has no `PbxLine`, so every screen is offline.
            using (Host host = new Host())
            {
                foreach (string[] plugin in new[] {
                    new[] { "SystemReset.dll", "h_mnt_systemreset", "btnAct" },
                    new[] { "FaultDisplay.dll", "h_mnt_faultdisplay", "btnRead" },
                    new[] { "SystemConfig.dll", "h_mnt_systemconfig", "btnRead" } })
                {
                    CArgs args = new CArgs();
                    args.SetInArguments(plugin[0], true);
                    // The plugin is loaded as a child window through the main form's
                    // `LoadChildForm` message, the same path a menu choice takes.
                    host.Main.SendMessage((int)MAT.Events.Base.LoadChildForm, ref args);
                    Host.Pump(300);
                    Form screen = host.Main.ActiveMdiChild;
                    int shown = host.Messages.Count;
                    PbxLine.Field<Button>(screen, plugin[2]).PerformClick();
                    // The action button refuses with E031 rather than reaching any PBX.
                    Assert.Equal(NORREVO.Common.Message.GetMessage("E031"), host.Messages[shown]);

                    // `OnKeyDown` is protected, so F1 is raised through reflection on the screen
                    // itself.
                    typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                        .Invoke(screen, new object[] { new KeyEventArgs(Keys.F1) });
                    // Waits until a viewer started from the program folder has this screen's topic
                    // on its command line.
                    Assert.True(PbxLine.Wait(() => HelpViewers().Values.Any(c => c.Contains(plugin[1])), 10000));
                    Assert.Contains("USERGUID.PDF", HelpViewers().Values.Single(c => c.Contains(plugin[1])));
                }
                // Kills every viewer found, so none outlives the test.
                foreach (int viewer in HelpViewers().Keys)
                {
                    System.Diagnostics.Process.GetProcessById(viewer).Kill();
                }
            }
        }
    }
}

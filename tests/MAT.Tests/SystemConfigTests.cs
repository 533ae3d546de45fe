/*
 * Tests for the System Configuration screen, driven through a `Host` and a `PbxLine` answering
 * from scripted lines. The first test works the read-item chooser and checks the flags it leaves
 * on the screen. The other tests press Read with Yes answered, then check the HTML report it
 * writes and the READ commands in the `PbxLine` log. The `Host` collection puts these tests with
 * the others that share it, which xUnit runs one at a time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using MAT.Application;
using Xunit;

namespace MAT.Tests
{
    /// <summary>System Configuration (031 with 015).</summary>
    [Collection("Host")]
    public class SystemConfigTests
    {
        /// <summary>
        /// Reads the screen's four read flags through their out parameters and returns them in the
        /// order System, Card, LEN, IP, so that a single `Assert.Equal` can compare them.
        /// </summary>
        static bool[] Flags(SystemConfigGui gui)
        {
            bool s, c, l, ip;
            gui.GetReadFlag(out s, out c, out l, out ip);
            return new[] { s, c, l, ip };
        }

        [Fact]
        public void ItemChoice_CardNeedsSystem_LenNeedsCard()
        {
            // The states of System, Card, LEN, IP and OK after each click in the dialog.
            List<string> states = new List<string>();
            // Runs inside the `SelectReadItemGui` dialog while it is open, because the `Dialogs`
            // hook on the `Host` passes that form in. Each step records a state after a single
            // click.
            Action<Form> choose = dlg =>
            {
                CheckBox sys = PbxLine.Field<CheckBox>(dlg, "chkSystem"), card = PbxLine.Field<CheckBox>(dlg, "chkCard"),
                    len = PbxLine.Field<CheckBox>(dlg, "chkLen"), ip = PbxLine.Field<CheckBox>(dlg, "chkIP");
                Button ok = PbxLine.Field<Button>(dlg, "btnOK");
                // A state is five digits, 1 for checked or enabled, in the order System, Card,
                // LEN, IP, OK; for example, everything on gives "11111".
                Action state = () => states.Add(string.Concat(new[] { sys.Checked, card.Checked, len.Checked, ip.Checked, ok.Enabled }.Select(b => b ? "1" : "0")));
                // The chooser opens with every item checked and OK enabled ("11111").
                state();
                // Clearing Card also clears LEN, since LEN needs Card: "10011".
                card.Checked = false; state();
                // Checking LEN brings Card back, and through Card, System too: "11111".
                len.Checked = true; state();
                // Clearing System drops Card and LEN with it, leaving only IP: "00011".
                sys.Checked = false; state();
                // With no item left, OK is disabled: "00000".
                ip.Checked = false; state();
                ip.Checked = true; state();
                // OK closes the chooser with only IP chosen, so the flags come back as IP only,
                // and the read data box names IP terminals.
                ok.PerformClick();
            };
            // Only the form named `SelectReadItemGui` is handled; any other dialog the host raises
            // is left alone.
            using (Host host = new Host(PbxLine.Dialogs(f => { if (f.Name == "SelectReadItemGui") choose(f); })))
            {
                SystemConfigGui gui = PbxLine.Open<SystemConfigGui>(host, "SystemConfig.dll");
                // `btnOpen` shows the chooser, and `choose` runs before the click returns, so
                // `states` is complete at the assert below.
                PbxLine.Click(gui, "btnOpen");
                Assert.Equal(new[] { "11111", "10011", "11111", "00011", "00000", "00011" }, states);
                Assert.Equal(new[] { false, false, false, true }, Flags(gui));
                Assert.Equal("IP terminals", PbxLine.Field<TextBox>(gui, "txtReadData").Text);
            }
        }

        // A version J system of one unit (01, single CPU): unit status, versions, alarm, licences,
        // VoIP DC, addresses, an analog line card in slot 05 with its lines, one IP terminal and
        // one IP trunk.
        static string Hex(string ascii)
        {
            // Writes each ASCII byte as two uppercase hex digits; for example "SN" becomes "534E".
            // The `FB01` lines use it to embed text in their hex data.
            return string.Concat(Encoding.ASCII.GetBytes(ascii).Select(b => b.ToString("X2")));
        }

        /// <summary>
        /// The lines the `PbxLine` answers from. The other Read tests append lines to these with
        /// `Concat`.
        /// </summary>
        static readonly string[] System01 = {
            "FB00 0103 J", "FB00 0117 2", "FB00 0105 118",
            "FB20 0110 0000" + string.Concat(Enumerable.Repeat("FFFF", 49)),
            "EA1 00 10",
            "F89 001 BASIC:A", "F8B 001 0123456789ABCDEFGHIJ", "F88 001 Stations:12:100",
            "FC01 0003 02",
            "0B001 00 192.168.1.1", "0B101 00 192.168.2.1", "0B201 00 192.168.2.10",
            "0B001 01 255.255.255.0", "0B101 01 255.255.255.0", "0B001 02 192.168.1.254",
            "050 0105 10", "FB01 000105 01000000" + "05" + Hex("SN000000000001") + Hex("LOT001") + new string('0', 24) + "10" + new string('0', 12),
            "FD00 01 0", "0410 01 05", "0410 02 07",
            "E80 0105 002314",
            "1000 010501 2001", "1000 010502 F2002", "FA01 2002 05",
            "FD03 0100 8", "FD03 0101 0", "1001 0000 F2100", "FA01 2100 05", "FA02 2100 192168001010:1",
            "FD03 02 8", "1002 000 D001", "FD03 0301 0", "FD03 04 0",
        };

        /// <summary>Read as the user does (Yes to the question); returns the report written.</summary>
        static string Read(PbxLine pbx, SystemConfigGui config)
        {
            // The report name carries the account, so deleting earlier copies first lets
            // `Single()` below find only the report this read wrote.
            string name = "SystemConfig_" + PbxLine.Account + ".html";
            foreach (string old in PbxLine.Files("reports", name)) File.Delete(old);
            // Messages are indexed from here, so messages from earlier steps do not count.
            int shown = pbx.Host.Messages.Count;
            // Yes answers the confirmation question, which lets the read go ahead.
            pbx.Host.MessageAnswer = DialogResult.Yes;
            PbxLine.Field<Button>(config, "btnRead").PerformClick();
            Assert.StartsWith("Read the system configuration", pbx.Message(shown));
            // The second message, shown after the read, must be the M001 text.
            Assert.Equal(NORREVO.Common.Message.GetMessage("M001"), pbx.Message(shown + 1, 120000));
            return PbxLine.Files("reports", name).Single();
        }

        [Fact]
        public void Read_ChainReachesThePbx_ReportHoldsTheValues_DisplayOpensAnOlderReport()
        {
            // The `PbxLine` serves `System01` unchanged.
            using (PbxLine pbx = new PbxLine(System01))
            {
                SystemConfigGui config = pbx.Open<SystemConfigGui>("SystemConfig.dll");
                string report = Read(pbx, config);
                string html = File.ReadAllText(report);
                // Values from `System01` must appear in the report. The IP terminal's 12-digit
                // address 192168001010 is expected dotted as 192.168.1.10.
                foreach (string value in new[] { "SC-2080 J-01.118", "Alarm present", "Stations", "88",
                    "PZ-64IPLA", "192.168.1.1", "255.255.255.0", "192.168.1.254", "LC16", "Clock source 1 (in use)",
                    "<td>2.3</td><td>1.4</td><td class=\"frmNew\">Newer</td>", "<td>010501</td><td>2001</td>",
                    "F2100", "192.168.1.10", "Terminal type 05", "D001", "No problem was found." })
                {
                    Assert.Contains(value, html);
                }
                // Each of these READ commands must appear in the log, which shows that the read
                // went through to the PBX for every group of data.
                foreach (string read in new[] { "READ FB20 0110", "READ 0B201 26", "READ 050 0118", "READ E80 0105", "READ 1000 010516", "READ FA02 2100", "READ 1002 000" })
                {
                    Assert.Contains(read, pbx.Log);
                }

                // Display: the chooser in the report folder; the report is handed to the shell,
                // which Mono cannot do for a document (MSG000).
                int shown = pbx.Host.Messages.Count;
                string folder = null;
                // The hook catches the file chooser, picks the report, and keeps the folder the
                // chooser opened in.
                pbx.OnDialog = f => folder = PbxLine.ChooseFile(f, report).InitialDirectory;
                PbxLine.Field<Button>(config, "btnDisplay").PerformClick();
                Assert.Equal("The report could not be opened.", pbx.Message(shown));
                // Backslashes become slashes and a trailing slash is cut, so the check holds with
                // either separator.
                Assert.EndsWith("Reports", folder.Replace('\\', '/').TrimEnd('/'));
            }
        }

        /// <summary>
        /// Unit 02's card data is appended after `System01`, so both units are in the same read.
        /// </summary>
        [Fact]
        public void Read_BothGatewaysOnUnit01_AnOlderCardOfUnit02IsStillReported()
        {
            // Unit 01 with both default gateways set, and a second unit 02 with an LC16 in slot 05
            // whose firmware (1.4) is older than the one its CPU holds (2.3): the report names both,
            // the gateways' finding does not end the card check at unit 01.
            using (PbxLine pbx = new PbxLine(System01.Concat(new[] { "0B101 02 192.168.2.254", "FB20 0110 00000000" + string.Concat(Enumerable.Repeat("FFFF", 48)),
                "FB00 0203 J", "FB00 0217 2", "FB00 0205 118", "0B102 00 192.168.3.1", "050 0205 10",
                "FB01 000205 01000000" + "05" + Hex("SN000000000002") + Hex("LOT001") + new string('0', 24) + "10" + new string('0', 12),
                "E80 0205 001423" }).ToArray()))
            {
                string html = File.ReadAllText(Read(pbx, pbx.Open<SystemConfigGui>("SystemConfig.dll")));
                // The gateway finding for unit 01 is reported.
                Assert.Contains("Both default gateways (maintenance and VoIP) are set on these units:", html);
                // The card check still went on past unit 01 after the gateway finding.
                Assert.Contains("Some cards run older firmware than the CPU holds.", html);
            }
        }

        [Fact]
        public void Read_AnAddressUsedTwice_IsReportedAsAConflict()
        {
            // The IP terminal on the address of the unit's IP card (192.168.2.10).
            using (PbxLine pbx = new PbxLine(System01.Concat(new[] { "FA02 2100 192168002010:1" }).ToArray()))
            {
                string html = File.ReadAllText(Read(pbx, pbx.Open<SystemConfigGui>("SystemConfig.dll")));
                // The summary lists each repeated address on its own `<br>` line, separated by
                // CRLF.
                Assert.Contains("These IP addresses are used more than once:\r\n<br>&nbsp;192.168.2.10\r\n", html);
                // The address cell in the table is marked with the `CollisionIP` class.
                Assert.Contains("<td class='CollisionIP'>192.168.2.10</td>", html);
                // With a conflict found, the all-clear line must be absent.
                Assert.DoesNotContain("No problem was found.", html);
            }
        }
    }
}

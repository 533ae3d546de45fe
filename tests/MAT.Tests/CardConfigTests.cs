using System.IO;
using System.Linq;
using System.Windows.Forms;
using MAT.Application;
using MAT.Interface;
using Xunit;

namespace MAT.Tests
{
    /// <summary>
    /// The Card Configuration plugin (002, CardConfig.dll) against the PBX stand-in. The
    /// slot page's events (a WebBrowser page that Mono does not render) reach the plugin through
    /// CardConfigControl.CallMethods, as the page's script calls it.
    /// </summary>
    [Collection("Host")]
    public class CardConfigTests
    {
        /// <summary>The card of a slot as PIM's @SLOT reads it: its 050 code and its FB01 data.</summary>
        internal static string[] Card(string unitSlot, string cm050)
        {
            return new[] { "050 " + unitSlot + " " + cm050, "FB01 00" + unitSlot + " " + string.Concat(Enumerable.Repeat("30", 44)) };
        }

        /// <summary>Unit 01: DLC16 in slot 01 (two stations), COT8 in slot 03 (one trunk on route 01), the
        /// clock source No. 1 in slot 03.</summary>
        static readonly string[] Seed = Card("0101", "10").Concat(Card("0103", "30")).Concat(new[]
        {
            "0410 01 03", "1000 010101 F2000", "1000 010102 F2001", "1000 010301 D000", "3000 000 01",
        }).ToArray();

        static string Msg(string key)
        {
            return NORREVO.Common.Message.GetMessage(key);
        }

        static string Local(string key)
        {
            return new System.Resources.ResourceManager("CardConfig.Properties.Resources", typeof(CardConfigGui).Assembly).GetString(key);
        }

        static CardConfigControl Page(CardConfigGui gui)
        {
            return PbxLine.Field<CardConfigControl>(gui, "HTMLControl");
        }

        static CardConfigGui ReadUnit1(PbxLine line)
        {
            CardConfigGui gui = line.Open<CardConfigGui>("CardConfig.dll");
            PbxLine.Click(gui, "btnRead");
            WaitForReadEnd(line);
            line.Host.Messages.Clear();
            return gui;
        }

        /// <summary>Reads unit 1, then the slot's circuits on the detail screen.</summary>
        static CardConfigGui ReadDetail(PbxLine line, string slot)
        {
            CardConfigGui gui = ReadUnit1(line);
            Page(gui).CallMethods("DblClick", slot, "");
            WaitForReadEnd(line);
            return gui;
        }

        /// <summary>A read ends with M001.</summary>
        static void WaitForReadEnd(PbxLine line)
        {
            Assert.True(PbxLine.Wait(() => line.Host.Messages.Contains(Msg("M001")), 60000), string.Join("|", line.Host.Messages));
        }

        // Read shows the slots; a card set in an empty slot is written (050) and restarted
        // (E03); removing a card deletes its circuits (1000) and the card (050).
        [Fact]
        public void Mount_ReadSetApplyRemove()
        {
            using (PbxLine line = new PbxLine(Seed))
            {
                line.Host.MessageAnswer = DialogResult.Yes;
                CardConfigGui gui = ReadUnit1(line);
                CardConfigControl page = Page(gui);
                string name;
                page.GetSlotInfo("01", out name);
                Assert.Equal("DLC16", name);
                page.GetSlotInfo("03", out name);
                Assert.Equal("COT8", name);
                page.GetSlotInfo("02", out name);
                Assert.Equal("", name);

                page.CallMethods("Add", "05", "LC16");
                Assert.Equal("20", page.GetCmdData("05"));
                PbxLine.Click(gui, "btnApply");
                Assert.True(PbxLine.Wait(() => line.Host.Messages.Contains(Msg("M002")), 60000), string.Join("|", line.Host.Messages));
                Assert.Contains("WRITE 050 0105 20", line.Log);
                Assert.Contains("WRITE E03 0105 0105", line.Log);
                Assert.True(page.isNewEntry("05"));

                line.Host.Messages.Clear();
                page.CallMethods("Remove", "01", "");
                Assert.True(PbxLine.Wait(() => line.Host.Messages.Contains(Msg("M004")), 60000), string.Join("|", line.Host.Messages));
                Assert.Equal(new[] { Local("MSG001"), Msg("M004") }, line.Host.Messages);
                Assert.Contains("DELETE 1000 010101", line.Log);
                Assert.Contains("DELETE 1000 010132", line.Log);
                Assert.Contains("DELETE 050 0101", line.Log);
                page.GetSlotInfo("01", out name);
                Assert.Equal("", name);
            }
        }

        // Removing a digital trunk card (CCT, 050 code 42) deletes its speech path blade link
        // (051) with the card, whichever card the detail screen showed last (none here).
        [Fact]
        public void Remove_ADigitalTrunkCardDeletesItsBladeLink()
        {
            using (PbxLine line = new PbxLine(Seed.Concat(Card("0105", "42")).Concat(new[] { "051 0105 01" }).ToArray()))
            {
                line.Host.MessageAnswer = DialogResult.Yes;
                CardConfigGui gui = ReadUnit1(line);
                Page(gui).CallMethods("Remove", "05", "");
                Assert.True(PbxLine.Wait(() => line.Host.Messages.Contains(Msg("M004")), 60000), string.Join("|", line.Host.Messages));
                Assert.Contains("DELETE 050 0105", line.Log);
                Assert.Contains("DELETE 051 0105", line.Log);
            }
        }

        // The detail screen reads a trunk card's circuits (1000) and routes (3000); the
        // changed circuits and routes are written, the card restarted (E03) and the data copied
        // (@COPY to the standby unit).
        [Fact]
        public void Detail_ReadChangeApply()
        {
            using (PbxLine line = new PbxLine(Seed))
            {
                line.Host.MessageAnswer = DialogResult.Yes;
                CardConfigGui gui = ReadDetail(line, "03");
                Assert.Contains("READ 1000 010308", line.Log);
                Assert.Contains("READ 3000 000", line.Log);
                DataGridView grid = PbxLine.Field<DataGridView>(gui, "grdLen");
                Assert.Equal(8, grid.Rows.Count);
                Assert.Equal("D000", grid.Rows[0].Cells["colData"].Value);
                Assert.Equal("01", grid.Rows[0].Cells["colRoute"].Value);

                line.Host.Messages.Clear();
                grid.Rows[0].Cells["colRoute"].Value = "02";
                grid.Rows[1].Cells["colData"].Value = "D005";
                grid.Rows[1].Cells["colRoute"].Value = "03";
                PbxLine.Click(gui, "btnApplyLen");
                Assert.True(PbxLine.Wait(() => line.Host.Messages.Contains(Msg("M002")), 60000), string.Join("|", line.Host.Messages) + line.Log);
                Assert.Equal(new[] { Local("MSG005"), Msg("M002") }, line.Host.Messages);
                Assert.Contains("WRITE 1000 010302 D005", line.Log);
                Assert.Contains("WRITE 3000 000 02", line.Log);
                Assert.Contains("WRITE 3000 005 03", line.Log);
                Assert.Contains("WRITE E03 0103 0103", line.Log);
                Assert.Contains("WRITE EC8 00 0", line.Log);
            }
        }

        // The card database is read when the plugin opens: missing gives E032, in use by
        // another terminal E034, and the plugin does not open.
        [Fact]
        public void Open_DatabaseMissingOrInUse_Refused()
        {
            string db = Path.Combine(Host.AppDir, "database", "CardInformation.xml");
            using (Host host = new Host())
            {
                CArgs args = new CArgs();
                args.SetInArguments("CardConfig.dll", true);
                File.Move(db, db + ".away");
                try
                {
                    host.Main.SendMessage((int)MAT.Events.Base.LoadChildForm, ref args);
                }
                finally
                {
                    File.Move(db + ".away", db);
                }
                using (new FileStream(db, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                {
                    host.Main.SendMessage((int)MAT.Events.Base.LoadChildForm, ref args);
                }
                Host.Pump(300);
                Assert.Equal(new[] { Msg("E032"), Msg("E034") }, host.Messages);
                Assert.Empty(host.Main.MdiChildren);
                host.Main.SendMessage((int)MAT.Events.Base.LoadChildForm, ref args);
                Host.Pump(300);
                Assert.Single(host.Main.MdiChildren.OfType<CardConfigGui>());
            }
        }

        // Card status asks the host to open StatusDisplay.dll, which is not in the program:
        // the host answers that it cannot load it. F1 starts the help viewer.
        [Fact]
        public void CardStatus_OpensStatusDisplay_F1ShowsHelp()
        {
            using (Host host = new Host())
            {
                CardConfigGui gui = PbxLine.Open<CardConfigGui>(host, "CardConfig.dll");
                Page(gui).CallMethods("Status", "03", "");
                Host.Pump(300);
                Assert.Contains(host.Messages, m => m.EndsWith("\nStatusDisplay.dll"));
                Assert.Contains("help/USERGUID.PDF " + Local("HELP000"), StationCopyTests.F1(gui));
            }
        }

        // Detail rules: fill-in numbers a digital line card's circuits from the first row; a wrong
        // or repeated number is refused (E012) and marked red; fill-in of an empty first row asks
        // for it (E025).
        [Fact]
        public void Detail_FillInAndChecks()
        {
            using (PbxLine line = new PbxLine(Seed))
            {
                line.Host.MessageAnswer = DialogResult.Yes;
                CardConfigGui gui = ReadDetail(line, "01");
                line.Host.Messages.Clear();
                DataGridView grid = PbxLine.Field<DataGridView>(gui, "grdLen");
                Assert.Equal(new object[] { "F2000", "F2001", null }, new[] { 0, 1, 2 }.Select(i => grid.Rows[i].Cells["colData"].Value));

                grid.Rows[0].Cells["colData"].Value = "F2998";
                PbxLine.Click(gui, "btnFillin");
                Assert.Equal(new object[] { "F2998", "F2999", null }, new[] { 0, 1, 2 }.Select(i => grid.Rows[i].Cells["colData"].Value));

                grid.Rows[2].Cells["colData"].Value = "F2998";
                grid.Rows[3].Cells["colData"].Value = "12x";
                PbxLine.Click(gui, "btnApplyLen");
                Assert.Equal(new[] { Msg("E012") }, line.Host.Messages);
                Assert.Equal(new[] { true, false, true, true }, new[] { 0, 1, 2, 3 }.Select(i => grid.Rows[i].Cells["colData"].Style.ForeColor == System.Drawing.Color.Red));
                Assert.DoesNotContain("WRITE 1000", line.Log);

                grid.Rows[0].Cells["colData"].Value = null;
                PbxLine.Click(gui, "btnFillin");
                Assert.Equal(NORREVO.Common.StringCheck.GetMessageString(Msg("E025"), Local("L005")), line.Host.Messages.Last());
            }
        }
    }
}

using System.IO;
using System.Linq;
using System.Windows.Forms;
using MAT.Application;
using MAT.Interface;
using Xunit;

namespace MAT.Tests
{
    /// <summary>
    /// Issue 9: the Card Configuration plugin (002, CardConfig.dll) against the PBX stand-in. The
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
            Assert.True(PbxLine.Wait(() => line.Host.Messages.Contains(Msg("M001")), 60000), string.Join("|", line.Host.Messages));
            line.Host.Messages.Clear();
            return gui;
        }

        // Job 2: Read shows the slots; a card set in an empty slot is written (050) and restarted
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
    }
}

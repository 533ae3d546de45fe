/*
 * Drives the Quick Setup plugin through its menu pages with button clicks and field edits, then
 * checks what it writes to the PBX line's log, the files under the application's pbxfiles folder
 * and the host's message list. The helpers reach the plugin's private controls by field name, so
 * every test depends on those exact control names. Tests that send data open a PbxLine and wait on
 * its log for the backup start, while tests that only check input run on a bare Host. Host
 * questions are answered through MessageAnswer, and the modal count dialog is answered by a timer
 * armed before the click that shows it.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MAT.Application;
using Xunit;

namespace MAT.Tests
{
    /// <summary>
    /// Quick Setup (024, SimpleSetup.dll) against the PBX stand-in. The slot pages'
    /// events reach the plugin through CardConfigControl.CallMethods, as the page's script calls it.
    /// The stand-in ends a backup (@BK) after 2 seconds: a test sees it start (EC6 written).
    /// </summary>
    [Collection("Host")]
    public class QuickSetupTests
    {
        /// <summary>
        /// Reads the plugin's field of that name through PbxLine.Field, so each name passed here
        /// must match a field the plugin declares.
        /// </summary>
        static T Get<T>(QuickSetupPlugin qs, string name)
        {
            return PbxLine.Field<T>(qs, name);
        }

        /// <summary>
        /// For "result.csv" this gives AppDir/pbxfiles/Quick-Setup-result.csv, the folder where the
        /// plugin's confirm and write steps put their output.
        /// </summary>
        static string PbxFile(string name)
        {
            return Path.Combine(Host.AppDir, "pbxfiles", "Quick-Setup-" + name);
        }

        static bool Done(QuickSetupPlugin qs, int step)
        {
            // A step counts as done when its menu label's Tag holds true; the cast throws if that
            // Tag is not a bool.
            return (bool)Get<Label>(qs, "label_menu_R" + step).Tag;
        }

        // The steps keep their entries; Confirm lists the commands; Write sends them, writes the
        // result file (every row) and the NG file (the failed rows: the stand-in refuses station
        // 16's 1000) and starts the backup.
        [Fact]
        public void Steps_Confirm_Write()
        {
            // Old output is removed first so that a file left by an earlier run cannot satisfy the
            // Contains checks below.
            foreach (string f in new[] { "confirm.html", "systemdata.csv", "result.csv", "resultNG.csv" }) File.Delete(PbxFile(f));
            using (PbxLine line = new PbxLine("REFUSE 1000 010116"))
            {
                // Every question the plugin asks is answered Yes, including the one before Write
                // starts sending.
                line.Host.MessageAnswer = DialogResult.Yes;
                QuickSetupPlugin qs = line.Open<QuickSetupPlugin>("SimpleSetup.dll");
                // Messages raised while opening are dropped, so the checks below count only what
                // the steps and Write produce.
                line.Host.Messages.Clear();
                PbxLine.Click(qs, "button_Menu_Date");
                Get<CheckBox>(qs, "checkBox_DateTime_1").Checked = true;
                PbxLine.Click(qs, "button_DtaeTime_OK");
                PbxLine.Click(qs, "button_Menu_IPAdd");
                Get<TextBox>(qs, "textBox_SYS_IPAdd").Text = "192.168.10.1";
                PbxLine.Click(qs, "button_IPAdd_OK");
                // Reopening the page shows whether OK kept the typed address.
                PbxLine.Click(qs, "button_Menu_IPAdd");
                Assert.Equal("192.168.10.1", Get<TextBox>(qs, "textBox_SYS_IPAdd").Text);
                PbxLine.Click(qs, "button_IPAdd_Cancel");
                PbxLine.Click(qs, "button_Menu_Number");
                PbxLine.Click(qs, "button_Number_OK");
                PbxLine.Click(qs, "button_Menu_Dtation");
                // A 16-port card in slot 01 gives the zoom-in grid one row per port, which the
                // count below relies on.
                Get<CardConfigControl>(qs, "HTMLcontrol").CallMethods("Add", "01", "LC16");
                PbxLine.Click(qs, "button_Station_ZoomIn");
                Assert.Equal(16, Get<DataGridView>(qs, "dataGridView_Dtation_ZoomIn_1").Rows.Count);
                PbxLine.Click(qs, "button_Station_sub_OK");
                PbxLine.Click(qs, "button_Station_OK");
                // IP terminals: 16 numbers follow the stations' ones; fill in renumbers 3 rows from
                // the first one, as the count dialog (Form2) is answered.
                PbxLine.Click(qs, "button_Menu_DtermIP");
                DataGridView ip = Get<DataGridView>(qs, "dataGridView_DtermIP_1");
                Assert.Equal(new object[] { "F4016", "F4031", "" }, new[] { 0, 15, 16 }.Select(i => ip.Rows[i].Cells["ISTN"].Value));
                ip.Rows[0].Cells["ISTN"].Value = "F4100";
                ip.CurrentCell = ip.Rows[0].Cells["ISTN"];
                // The timer must be armed before the click, because FillIn shows Form2 modally and
                // the click returns only after the form closes.
                Answer<Form2>(f => { f.textBox1.Text = "3"; ((Button)f.AcceptButton).PerformClick(); });
                PbxLine.Click(qs, "button_DtermIP_FillIn");
                // Row 0 holds F4100 and the count is 3, so rows 0 to 2 become F4100, F4101 and
                // F4102, while row 3 keeps F4019 from the original run that starts at F4016.
                Assert.Equal(new object[] { "F4100", "F4101", "F4102", "F4019" }, Enumerable.Range(0, 4).Select(i => ip.Rows[i].Cells["ISTN"].Value));
                PbxLine.Click(qs, "button_DtermIP_OK");
                PbxLine.Click(qs, "button_Menu_Trunk");
                Get<CardConfigControl>(qs, "HTMLcontrol").CallMethods("Add", "03", "COT8");
                PbxLine.Click(qs, "button_Trunk_ZoomIn");
                Assert.Equal(8, Get<DataGridView>(qs, "dataGridView_Trunk_ZoomIn_1").Rows.Count);
                PbxLine.Click(qs, "button_Trunk_Sub_OK");
                PbxLine.Click(qs, "button_Trunk_OK");
                // Only the six pages confirmed above are marked done; the first and last menu
                // entries stay false.
                Assert.Equal(new[] { false, true, true, true, true, true, true, false }, Enumerable.Range(1, 8).Select(i => Done(qs, i)));
                Assert.Empty(line.Host.Messages);

                PbxLine.Click(qs, "button_Menu_Completion");
                PbxLine.Click(qs, "button_Completion_Confirm");
                Assert.Contains("192.168.10.1", File.ReadAllText(PbxFile("confirm.html")));
                string list = File.ReadAllText(PbxFile("systemdata.csv"));
                Assert.Contains("\"050\",\"0101\",\"20\"", list);
                Assert.Contains("\"1000\",\"010301\",\"D000\"", list);

                PbxLine.Click(qs, "button_Completion_Write");
                // The backup start is written after all the data, so waiting for it means every
                // write is already in the log; on time-out the log is shown as the failure text.
                Assert.True(PbxLine.Wait(() => line.Log.Contains("WRITE EC6 0 0"), 60000), line.Log);
                // Station 16's number is 4015, that is 4000 plus 15, and trunk port 8 gets D007;
                // the F4100 and F4019 entries come from the filled-in rows.
                foreach (string w in new[] { "WRITE 0B001 00 192.168.10.1", "WRITE 0400 00 31", "WRITE 050 0101 20", "WRITE 1000 010101 4000", "WRITE 1000 010116 4015", "WRITE 050 0103 30", "WRITE 1000 010308 D007", "WRITE 3000 007 01", "WRITE 1001 0000 F4100", "WRITE 1201 4100 11", "WRITE 1001 0003 F4019" })
                    Assert.Contains(w, line.Log);
                string result = File.ReadAllText(PbxFile("result.csv"));
                Assert.Contains("\"1000\",\"010308\",\"D007\",\"OK\"", result);
                // The refused row: marked ERROR in the result file, and alone in the NG file.
                Assert.Contains("\"1000\",\"010116\",\"4015\",\"ERROR\"", result);
                // The NG file holds the refused row alone, with one extra empty column after
                // ERROR.
                Assert.Equal("\"1000\",\"010116\",\"4015\",\"ERROR\",\"\"", File.ReadAllText(PbxFile("resultNG.csv")).Trim());
                // Write ends with exactly one message, SS003 in the plugin's language.
                Assert.Equal(new[] { Local(qs, "SS003") }, line.Host.Messages);
            }
        }

        // With the clock left off, the date page's rows still open their own table under the header.
        [Fact]
        public void Confirm_ClockOff_DateRowsUnderTheHeader()
        {
            File.Delete(PbxFile("confirm.html"));
            using (Host host = new Host())
            {
                QuickSetupPlugin qs = PbxLine.Open<QuickSetupPlugin>(host, "SimpleSetup.dll");
                PbxLine.Click(qs, "button_Menu_Date");
                Get<CheckBox>(qs, "checkBox_DateTime_1").Checked = false;
                PbxLine.Click(qs, "button_DtaeTime_OK");
                PbxLine.Click(qs, "button_Menu_Completion");
                PbxLine.Click(qs, "button_Completion_Confirm");
                // The first date row, 0400, opens a new table row directly after the header row's
                // closing tag.
                Assert.Contains("<th>Message</th></tr><tr><td>0400</a></td>", File.ReadAllText(PbxFile("confirm.html")));
            }
        }

        // All clear deletes the system data (00 with CCC), waits and starts the backup.
        [Fact]
        public void AllClear_ClearsThenBacksUp()
        {
            using (PbxLine line = new PbxLine())
            {
                line.Host.MessageAnswer = DialogResult.Yes;
                QuickSetupPlugin qs = line.Open<QuickSetupPlugin>("SimpleSetup.dll");
                // Drops the messages raised by opening, so SS001 is the only one expected.
                line.Host.Messages.Clear();
                PbxLine.Click(qs, "button_Menu_Clear");
                PbxLine.Click(qs, "button_AllClear_Clear");
                Assert.True(PbxLine.Wait(() => line.Log.Contains("WRITE EC6 0 0"), 60000), line.Log);
                // Both deletes of area 00 must be in the log; their order is not checked.
                Assert.Contains("DELETE 00 2", line.Log);
                Assert.Contains("DELETE 00 1", line.Log);
                Assert.Equal(new[] { Local(qs, "SS001") }, line.Host.Messages);
            }
        }

        // A wrong IP address or an overlapping station number is refused (E012), marked red and
        // not kept; F1 shows the help.
        [Fact]
        public void WrongIpOrNumbering_Refused_F1ShowsHelp()
        {
            using (Host host = new Host())
            {
                QuickSetupPlugin qs = PbxLine.Open<QuickSetupPlugin>(host, "SimpleSetup.dll");
                PbxLine.Click(qs, "button_Menu_IPAdd");
                TextBox ip = Get<TextBox>(qs, "textBox_SYS_IPAdd");
                // An octet of 300 is above 255, so the address is refused and shown in red.
                ip.Text = "192.168.300.1";
                PbxLine.Click(qs, "button_IPAdd_OK");
                Assert.Equal(System.Drawing.Color.Red, ip.ForeColor);
                // Both addresses are set to the same value; step 3 still stays not done, so this
                // pair is refused as well.
                Get<TextBox>(qs, "textBox_RTP_IPAdd").Text = ip.Text = "10.0.0.1";
                PbxLine.Click(qs, "button_IPAdd_OK");
                Assert.False(Done(qs, 3));
                PbxLine.Click(qs, "button_IPAdd_Cancel");
                PbxLine.Click(qs, "button_Menu_IPAdd");
                // Cancel drops the refused entries, and the page shows its starting address again.
                Assert.Equal("192.168.1.1", Get<TextBox>(qs, "textBox_SYS_IPAdd").Text);
                PbxLine.Click(qs, "button_IPAdd_Cancel");

                PbxLine.Click(qs, "button_Menu_Number");
                // A value of 41 is refused as overlapping the station numbering.
                Get<TextBox>(qs, "textBox_Number_2").Text = "41";
                PbxLine.Click(qs, "button_Number_OK");
                Assert.Equal(System.Drawing.Color.Red, Get<TextBox>(qs, "textBox_Number_2").ForeColor);
                Assert.False(Done(qs, 4));
                string e012 = NORREVO.Common.Message.GetMessage("E012");
                // Each refusal raises one E012: the bad octet, the equal address pair and the
                // number.
                Assert.Equal(new[] { e012, e012, e012 }, host.Messages);
                Assert.Contains("help/USERGUID.PDF " + Local(qs, "Help_tag1"), StationCopyTests.F1(qs));
            }
        }

        /// <summary>Answers the next dialog of this type as the user would, while it is open.</summary>
        static void Answer<T>(System.Action<T> answer) where T : Form
        {
            // A WinForms timer ticks on the UI thread, so it keeps firing while the modal dialog's
            // message loop runs.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                T form = System.Windows.Forms.Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                // Until a visible form of the type exists, the timer just keeps polling every 100
                // ms.
                if (form == null) return;
                // The timer is disposed before the answer runs, so one dialog is answered once.
                timer.Dispose();
                answer(form);
            };
            timer.Start();
        }

        static string Local(QuickSetupPlugin qs, string key)
        {
            // Message texts come from the plugin's own resources through the helper shared with
            // StationCopyTests.
            return StationCopyTests.Local(qs, key);
        }
    }
}

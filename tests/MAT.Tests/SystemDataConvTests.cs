using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using MAT.Application;
using Xunit;

namespace MAT.Tests
{
    /// <summary>
    /// The System Data Converter (SystemDataConv.exe, 033), as its Main starts it: the
    /// wizard window, driven through its pages as the user does; its questions are answered Yes.
    /// </summary>
    [Collection("Host")]
    public class SystemDataConvTests : IDisposable
    {
        readonly string folder = Path.Combine(Path.GetTempPath(), "sdconv-" + Guid.NewGuid().ToString("N"));
        readonly List<string> messages = new List<string>();
        readonly Timer answer = new Timer { Interval = 100 };
        // The range and pattern files as shipped: two tests change them, and they are put back for
        // the next run (whose first test takes the program folder as it finds it).
        readonly Dictionary<string, byte[]> shipped = new[] { "SystemDataRange.xml", "SystemDataConv.xml" }
            .ToDictionary(f => Path.Combine(Host.AppDir, "database", f), f => File.ReadAllBytes(Path.Combine(Host.AppDir, "database", f)));

        public SystemDataConvTests()
        {
            Directory.CreateDirectory(folder);
            // The program folder, as SystemDataConv.exe in it finds it.
            NORREVO.OPProperties.AppFullPath = Host.AppDir;
            // Mono's message box holds its text in msgbox_text; Yes (or OK) is pressed.
            answer.Tick += delegate
            {
                foreach (Form box in System.Windows.Forms.Application.OpenForms.Cast<Form>().ToList())
                {
                    FieldInfo text = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (text == null || !box.Visible) continue;
                    messages.Add((string)text.GetValue(box));
                    box.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == "Yes" || b.Text.Replace("&", "") == "OK").PerformClick();
                }
            };
            answer.Start();
        }

        public void Dispose()
        {
            answer.Dispose();
            foreach (KeyValuePair<string, byte[]> file in shipped) File.WriteAllBytes(file.Key, file.Value);
            Directory.Delete(folder, true);
        }

        static void Click(Form form, string button)
        {
            ((Button)Host.Control(form, button)).PerformClick();
            Host.Pump(200);
        }

        /// <summary>Folder page, range page (all data), confirm page, Convert; waits for the result page.</summary>
        SystemDataConv Convert()
        {
            SystemDataConv form = new SystemDataConv();
            form.Show();
            Host.Pump(300);
            Click(form, "btnNext");
            Host.Control(form, "txtPath").Text = folder;
            Click(form, "btnNext");
            Click(form, "btnNext");
            Click(form, "btnConv");
            for (int i = 0; i < 300 && !Host.Control(form, "lnkRpt").Visible; i++) Host.Pump(100);
            Assert.True(Host.Control(form, "lnkRpt").Visible, "the result page is shown");
            // The logs are written just after the result page shows (LogFiles.End empties its lines).
            var events = (System.Collections.ICollection)typeof(SystemDataConv).Assembly.GetType("MAT.Application.SystemDataConvCommon.LogFiles")
                .GetField("_EventsLine", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            Assert.True(PbxLine.Wait(() => events.Count == 0, 10000));
            return form;
        }

        string Output(string file)
        {
            return File.ReadAllText(Path.Combine(folder, "OUTPUT", file));
        }

        [Fact]
        public void ConvertsAFolderOfCsvFilesIntoScripts()
        {
            File.WriteAllText(Path.Combine(folder, "office.csv"),
                "\"12\",\"0001\",\"テスト\",\"\"\r\n\"AE00\",\"00\",\"1,2\",\"\"\r\n\"0B00\",\"00\",\"192168001010\",\"\"\r\n\"16\",\"01\",\"NONE\",\"\"\r\n"
                + "\"050\",\"00\",\"00\",\"\"\r\n\"054\",\"00\",\"00\",\"\"\r\n\"056\",\"00\",\"2\",\"\"\r\n\"058\",\"00\",\"CODE NOT USED\",\"\"\r\n\"10\",\"0000\",\"2000\",\"\"\r\n",
                Encoding.GetEncoding("Shift_JIS"));
            File.WriteAllText(Path.Combine(folder, "notes.txt"), "not data");

            using (SystemDataConv form = Convert())
            {
                // The output folder was missing (created after the question), it was empty.
                Assert.Equal(new[] { "The output folder does not exist. Create it?", "Start the conversion?" }, messages);
                Assert.Equal(folder + @"\OUTPUT\Converted\SystemConfiguration.html", Host.Control(form, "lnkRpt").Text);

                // Rows without a pattern are written as read (Shift_JIS in, the system's encoding out),
                // the response to AE00 loses its commas, the maintenance port's address is converted,
                // the CI card data (05, 10) becomes the card of unit 01 slot 01 and its port.
                Assert.Equal("\"12\",\"0001\",\"テスト\",\"\",\"\"", Output("Converted/SV83-CM12-001.csv").Trim());
                Assert.Equal("\"AE00\",\"00\",\"12\",\"\",\"\"", Output("Converted/SV83-CMAE-001.csv").Trim());
                Assert.Contains("\"0B001\",\"00\",\"192.168.1.10\",\"\",\"\"", Output("Converted/SV83-CM0B-001.csv"));
                Assert.Equal("\"050\",\"0101\",\"20\",\"\",\"\"", Output("Converted/SV83-CM05-001.csv").Trim());
                Assert.Equal("\"1000\",\"010101\",\"2000\",\"\",\"\"", Output("Converted/SV83-CM10-001.csv").Trim());
                Assert.False(File.Exists(Path.Combine(folder, "OUTPUT", "Converted", "SV83-CM16-001.csv")));
                Assert.Contains("\"@TIME\",\"PC\"", Output("Converted/SV83-CMTIME.csv"));
                Assert.Equal(new[] { "SV83-CMInit.csv", "SV83-CMTIME.csv", "SV83-CM05-001.csv", "SV83-CM0B-001.csv", "SV83-CM10-001.csv", "SV83-CM12-001.csv", "SV83-CMAE-001.csv", "SV83-CMBK.csv" },
                    Output("Converted/Scenario-001.list").Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries));
                Assert.Contains("<title>System Data Converter</title>", Output("Converted/SystemConfiguration.html"));
                Assert.Contains("Digital line", Output("Converted/SystemConfiguration.html"));

                // The logs: what was converted, and what was not (a file that is no CSV, a NONE row).
                Assert.Contains("\"AE00\",\"00\",\"12\",\"\",\"[\"\"AE00\"\",\"\"00\"\",\"\"1,2\"\"", Output("SV83-Converted-001.log"));
                string others = Output("SV83-Others-001.log");
                Assert.Contains("Not in the CSV data format", others);
                Assert.Contains("notes.txt", others);
                Assert.Contains("Not written to a script", others);
            }
        }

        [Fact]
        public void CiCardDataTakesItsUnitsFromCommand054()
        {
            // CI data (the first 058 row says CODE NOT USED) with three FP cards: 01 has no 058 row
            // of its own, its 054 pair 00/01 is unit 01's; 02 has no unit (056 defers to 057, absent).
            File.WriteAllText(Path.Combine(folder, "office.csv"),
                "\"050\",\"00\",\"00\",\"\"\r\n\"050\",\"01\",\"00\",\"\"\r\n\"050\",\"02\",\"00\",\"\"\r\n\"054\",\"00\",\"00\",\"\"\r\n\"054\",\"01\",\"01\",\"\"\r\n"
                + "\"056\",\"00\",\"2\",\"\"\r\n\"056\",\"01\",\"2\",\"\"\r\n\"056\",\"02\",\"1\",\"\"\r\n\"058\",\"00\",\"CODE NOT USED\",\"\"\r\n"
                + "\"10\",\"0000\",\"2000\",\"\"\r\n\"10\",\"0100\",\"2001\",\"\"\r\n\"10\",\"0200\",\"2002\",\"\"\r\n",
                Encoding.GetEncoding("Shift_JIS"));

            using (Convert())
            {
                Assert.Equal(new[] { "\"1000\",\"010101\",\"2000\",\"\",\"\"", "\"1000\",\"010203\",\"2001\",\"\",\"\"" },
                    Output("Converted/SV83-CM10-001.csv").Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries));
                Assert.Contains("\"050\",\"0102\",\"20\",\"\",\"\"", Output("Converted/SV83-CM05-001.csv"));
                Assert.Contains("[\"\"10\"\",\"\"0200\"\",\"\"2002\"\"", Output("SV83-Others-001.log"));
            }
        }

        [Fact]
        public void PatternsDropConvertAndCombineRows()
        {
            // The patterns a maintainer writes into database\SystemDataConv.xml (ptn 1 drops, no ptn
            // converts, ptn 3 combines the slots of several rows into one).
            File.WriteAllText(Path.Combine(Host.AppDir, "database", "SystemDataConv.xml"),
                "<SystemDataConv><dt><cmd>16</cmd><conv ptn=\"1\"/></dt>"
                + "<dt><cmd>17</cmd><conv><cmd>18</cmd><fd param=\"fd,10\"/></conv></dt>"
                + "<dt><cmd>35</cmd><sd type=\"s\"/><conv><sd type=\"c\"/></conv></dt>"
                + "<dt><cmd>30</cmd><fd>00</fd><conv ptn=\"3\"><cmd>31</cmd><fd>00</fd><sd param=\"2,1,sd\"/></conv></dt>"
                + "<dt><cmd>30</cmd><fd>01</fd><conv ptn=\"3\"><cmd>31</cmd><fd>00</fd><sd param=\"2,2,sd\"/></conv></dt></SystemDataConv>");
            File.WriteAllText(Path.Combine(folder, "office.csv"),
                "\"16\",\"01\",\"5\",\"\"\r\n\"17\",\"05\",\"3\",\"\"\r\n\"35\",\"0001\",\"テスト\",\"\"\r\n\"30\",\"00\",\"AB\",\"\"\r\n\"30\",\"01\",\"CD\",\"\"\r\n",
                Encoding.GetEncoding("Shift_JIS"));

            using (Convert())
            {
                Assert.False(File.Exists(Path.Combine(folder, "OUTPUT", "Converted", "SV83-CM16-001.csv")));
                Assert.Contains("[\"\"16\"\",\"\"01\"\",\"\"5\"\"", Output("SV83-Others-001.log"));
                Assert.Equal("\"18\",\"15\",\"3\",\"\",\"\"", Output("Converted/SV83-CM18-001.csv").Trim());
                // Shift_JIS text to its hex codes.
                Assert.Equal("\"35\",\"0001\",\"836583588367\",\"\",\"\"", Output("Converted/SV83-CM35-001.csv").Trim());
                Assert.Equal("\"31\",\"00\",\"ABCD\",\"\",\"\"", Output("Converted/SV83-CM31-001.csv").Trim());
                Assert.False(File.Exists(Path.Combine(folder, "OUTPUT", "Converted", "SV83-CM30-001.csv")));
            }
        }

        [Fact]
        public void EmptyFolderAndMissingRangeFileTakeTheErrorPaths()
        {
            // No CSV data: the read ends, the events log says so, no script is written.
            using (SystemDataConv form = Convert())
            {
                Assert.Contains("No data to convert", Output("SV83-Others-001.log"));
                Assert.Empty(Directory.GetFiles(Path.Combine(folder, "OUTPUT", "Converted"), "*.csv"));
            }

            // Without database\SystemDataRange.xml the window says so and closes.
            File.Delete(Path.Combine(Host.AppDir, "database", "SystemDataRange.xml"));
            messages.Clear();
            SystemDataConv closed = new SystemDataConv();
            closed.Show();
            Host.Pump(500);
            Assert.True(closed.IsDisposed);
            Assert.Equal(new[] { NORREVO.Common.Message.GetMessage("E032") }, messages);
        }
    }
}

/*
 * Checks the fault display module in three ways. First, FaultDB and AnalyzeFault are given fault
 * records built by Record and wrapped by AreaFile into the area file a PBX office data load uses.
 * Second, the FaultDisplayPlugin form is driven by clicking its buttons against a PbxLine, and its
 * private controls are read to check the grid, the alarm lamps, the saved fault file and the HTML
 * report. Key gives the text a record is ordered and compared by, so a test can name the newest
 * record to FaultDB and to the PBX line. Forget removes files an earlier run saved, so each read
 * starts from nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using MAT.Application;
using MAT.Cygnus;
using NorreVo.FaultDisplay;
using Xunit;

namespace MAT.Tests
{
    /// <summary>Fault Display (005 with 017): the fault area's format, and the jobs against the PBX stand-in.</summary>
    [Collection("Host")]
    public class FaultDisplayTests
    {
        // One fault record (128 bytes): id, message, alarm, date (BCD), unit/slot/circuit 0-based.
        internal static byte[] Record(byte id, byte second, byte alarm)
        {
            // Bytes that are not set stay zero: index 3, indexes 10-15 and everything past 18 are
            // left for a test to fill, as the Detail tests do at 20-25.
            byte[] r = new byte[128];
            // Index 1 stays zero here; the empty-record case in the first test sets it to 0xFF by
            // hand.
            r[0] = id; r[1] = 0x00; r[2] = alarm;
            // The date bytes at 4-9 are fixed except index 9, so records differ in time only by
            // the second passed in, which ToFaultData shows as the last two digits of its time
            // text.
            r[4] = 0x24; r[5] = 0x01; r[6] = 0x02; r[7] = 0x03; r[8] = 0x04; r[9] = second;
            // These are stored 0-based as 1, 2, 3, and AnalyzeFault and the plugin's grid show
            // them 1-based as 02-03-04.
            r[16] = 1; r[17] = 2; r[18] = 3;
            return r;
        }

        internal static string Key(byte[] r)
        {
            // The key is upper-case hex: the six date bytes first, then the byte at index 1, then
            // the id. A later second therefore always compares higher as text; for Record(0x16,
            // 0x02, ...) the key ends in 04020016.
            return string.Format("{0:X2}{1:X2}{2:X2}{3:X2}{4:X2}{5:X2}{6:X2}{7:X2}", r[4], r[5], r[6], r[7], r[8], r[9], r[1], r[0]);
        }

        // An office data file of one area as PIM's save writes it (and its load reads it): the
        // header with the area count, the area's number and byte total, its comment (processor,
        // area, blocks, version), then each block "FF FF FF" + record (size, data length,
        // processor, area, block number, 0, kind 0, data), and the end mark "FF FF FF 00 00".
        internal static byte[] AreaFile(IList<byte[]> records, byte areaCount = 1, byte areaNo = 0xC8)
        {
            // The blocks are built first because the header needs their byte total.
            List<byte> data = new List<byte>();
            for (int b = 0; b < records.Count; b++)
            {
                // The size counts what follows its own two bytes: data length (2), processor,
                // area, block number (4), two zeros and the data. A 128-byte record gives 138,
                // written as 0x8A, 0x00.
                int size = records[b].Length + 10;
                // Two-byte values are written low byte first by hand. 0xC0 is 192 and the default
                // areaNo 0xC8 is 200, the numbers the read test gives its PbxLine.
                data.AddRange(new byte[] { 0xFF, 0xFF, 0xFF, (byte)size, (byte)(size >> 8), (byte)records[b].Length, (byte)(records[b].Length >> 8), 0xC0, areaNo });
                // The block number takes four bytes in BitConverter's machine byte order.
                data.AddRange(BitConverter.GetBytes(b));
                data.AddRange(new byte[] { 0, 0 });
                data.AddRange(records[b]);
            }
            // The header is 60 zero bytes, and only the timestamp text at 36-55 and the area count
            // at 59 are filled.
            List<byte> f = new List<byte>(new byte[60]);
            for (int i = 0; i < 20; i++) f[36 + i] = (byte)"2024/01/02  03:04:05"[i];
            f[59] = areaCount;
            f.Add(areaNo);
            // Six of the eight bytes of the 64-bit byte total, which are its low bytes on a
            // little-endian machine.
            f.AddRange(BitConverter.GetBytes((long)data.Count).Take(6));
            f.AddRange(new byte[] { 0xC0, areaNo });
            f.AddRange(BitConverter.GetBytes(records.Count));
            f.Add(1);
            // The header is 60 bytes plus 14 bytes of area fields, so the first block's FF FF FF
            // starts at index 74, the offset the first test breaks.
            f.AddRange(data);
            f.AddRange(new byte[] { 0xFF, 0xFF, 0xFF, 0x00, 0x00 });
            return f.ToArray();
        }

        [Fact]
        public void FaultArea_IsOrderedFromTheNewestKey_AndBadFilesAreRefused()
        {
            string dir = Path.Combine(Path.GetTempPath(), "faultdb");
            Directory.CreateDirectory(dir);
            // The temp folder is reused between runs; both files are overwritten, not appended to.
            string area = Path.Combine(dir, "area.bin"), db = Path.Combine(dir, "FaultDisplay_test.bin");
            byte[] a = Record(0x16, 0x01, 0x02), b = Record(0x16, 0x02, 0x01), c = Record(0x12, 0x03, 0x00);
            // An id and message of 0xFF both mark an empty slot, which MakeBinaryDB leaves out:
            // four records go in and three come out.
            byte[] empty = Record(0xFF, 0x04, 0); empty[1] = 0xFF;
            File.WriteAllBytes(area, AreaFile(new[] { a, b, empty, c }));

            FaultDB fdb = new FaultDB(db);
            // With Key(b) named as the newest key, the build returns 0 and the written file begins
            // at b.
            Assert.Equal(0, fdb.MakeBinaryDB(area, Key(b)));
            byte[] written = File.ReadAllBytes(db);
            Assert.Equal(3 * 128, written.Length);
            // The second byte of each 128-byte slot reads b (0x02), then the older a (0x01), and
            // only then c (0x03), whose key is higher than the newest key named.
            Assert.Equal(new[] { 0x02, 0x01, 0x03 }, new[] { (int)written[9], written[128 + 9], written[256 + 9] });
            // A key equal to the newest one saved is not new, while the key of any other record,
            // here one at second 0x09, is.
            Assert.False(fdb.isNewFaultData(Key(b)));
            Assert.True(fdb.isNewFaultData(Key(Record(0x16, 0x09, 0))));

            FaultData d = new AnalyzeFault().ToFaultData(a);
            // Fk is built from id 0x16 and message 0x00, Almk is alarm 0x02, and the detail text
            // for this id starts with END.
            Assert.Equal("0016", d.Fk);
            Assert.Equal("24/01/02 03:04:01", d.DateTime);
            Assert.Equal("02-03-04", d.UnitSlotCkt);
            Assert.Equal("02", d.Almk);
            Assert.StartsWith("END", d.Detail);

            // Each bad header gets its own return code: area count 2 gives 1, area number 0xC9
            // gives 2, and a broken block mark gives 3.
            File.WriteAllBytes(area, AreaFile(new[] { a }, areaCount: 2));
            Assert.Equal(1, fdb.MakeBinaryDB(area, ""));
            File.WriteAllBytes(area, AreaFile(new[] { a }, areaNo: 0xC9));
            Assert.Equal(2, fdb.MakeBinaryDB(area, ""));
            byte[] broken = AreaFile(new[] { a });
            broken[74] = 0x00; // the first block's FF FF FF
            File.WriteAllBytes(area, broken);
            Assert.Equal(3, fdb.MakeBinaryDB(area, ""));
        }

        [Fact]
        public void Detail_ShowsTheDChannelOfValueZero_AndTrunksFrom1000()
        {
            byte[] dch = Record(0x21, 0x01, 0x02);
            // The D channel number is read from byte 20 and printed in decimal.
            dch[20] = 5;
            Assert.Contains("D channel number: 5\r\n", new AnalyzeFault().ToFaultData(dch).Detail);
            byte[] trunk = Record(0x4A, 0x01, 0x02);
            // Bytes 20-21 are read low byte first, 0xE8 + 0x03 * 256 = 1000, so the trunk number
            // is not cut to one byte.
            trunk[20] = 0xE8; trunk[21] = 0x03;
            Assert.Contains("Trunk: 1000\r\n", new AnalyzeFault().ToFaultData(trunk).Detail);
        }

        [Fact]
        public void Detail_ShowsStationCodesFrom1000_OfAnIncomingCallNotice()
        {
            byte[] notice = Record(0x4A, 0x01, 0x02);
            // Byte 23 (5) is printed as two digits, and bytes 24-25 give the station code 1000,
            // low byte first.
            notice[22] = 0x03; notice[23] = 5; notice[24] = 0xE8; notice[25] = 0x03;
            Assert.Contains("Call information: 05 1000\r\n", new AnalyzeFault().ToFaultData(notice).Detail);
        }

        // Removes what an earlier read saved (the fault file is read-only once written).
        static void Forget(string folder, string name)
        {
            foreach (string file in PbxLine.Files(folder, name))
            {
                // The read-only attribute is cleared first, because File.Delete refuses a
                // read-only file.
                File.SetAttributes(file, FileAttributes.Normal);
                File.Delete(file);
            }
        }

        [Fact]
        public void Read_TransfersTheFaultArea_FillsGridLampsReport_AsksBeforeReadingAgain()
        {
            byte[] older = Record(0x16, 0x01, 0x01), newest = Record(0x12, 0x02, 0x02);
            // The line is given the newest record's key for EA0, a value for EA1, and the
            // processor and area numbers that AreaFile writes.
            using (PbxLine pbx = new PbxLine("EA0 0 " + Key(newest), "EA1 00 10", "AREA 192 200 1 2"))
            {
                // The PBX's fault log: an office data load of the fault area (processor 192, area 200).
                string log = Path.Combine(Path.GetTempPath(), "faultlog.syd");
                File.WriteAllBytes(log, AreaFile(new[] { older, newest }));
                SLVREQUEST load = new SLVREQUEST(3);
                load.FileName = log;
                // The log is loaded into the PBX line as an office data file, so the plugin's read
                // transfers it back as the fault area.
                Assert.Equal((int)ErrCD.pmOK, pbx.Request(MAT.Cygnus.PAM.CONNECT, load).ErrCode);
                string db = "FaultDisplay_" + PbxLine.Account + ".bin", report = "FaultDisplay_" + PbxLine.Account + ".html";
                // Removing earlier files means the read finds no saved key, and the waits below
                // see only files this read writes.
                Forget("pbxfiles", db);
                Forget("reports", report);

                FaultDisplayPlugin fault = pbx.Open<FaultDisplayPlugin>("FaultDisplay.dll");
                Button read = PbxLine.Field<Button>(fault, "btnRead");
                DataGridView grid = PbxLine.Field<DataGridView>(fault, "dataGridView1");
                read.PerformClick();
                // The read finishes in the background, so the test waits up to 60 seconds for two
                // rows, exactly one report and the Read button enabled again.
                Assert.True(PbxLine.Wait(() => grid.Rows.Count == 2 && PbxLine.Files("reports", report).Length == 1 && read.Enabled, 60000));
                // Row 0 holds the newest record (id 0x12, second 0x02, alarm 0x02), shown as 012
                // and MJ; columns 2 to 5 are date, code, alarm and unit-slot-circuit.
                Assert.Equal("012", grid[3, 0].Value);
                Assert.Equal("24/01/02 03:04:02", grid[2, 0].Value);
                Assert.Equal("02-03-04", grid[5, 0].Value);
                Assert.Equal("MJ", grid[4, 0].Value);
                // After this read only the MJ lamp is lit.
                Assert.True(PbxLine.Field<Label>(fault, "lblMJ").Visible);
                Assert.False(PbxLine.Field<Label>(fault, "lblMN").Visible);
                // Two records of 128 bytes each are saved.
                Assert.Equal(256, new FileInfo(PbxLine.Files("pbxfiles", db).Single()).Length);
                string html = File.ReadAllText(PbxLine.Files("reports", report).Single());
                Assert.Contains("<td>" + PbxLine.Account + "</td>", html);
                Assert.Contains("<TD>1</TD><TD>24/01/02 03:04:02</TD><TD>012</TD>", html);
                Assert.Contains("table.grid", html);

                // Nothing new since: the user is asked first, and No transfers nothing.
                DateTime saved = File.GetLastWriteTime(PbxLine.Files("pbxfiles", db).Single());
                int shown = pbx.Host.Messages.Count;
                // Answering No to the question must end the job without a transfer.
                pbx.Host.MessageAnswer = DialogResult.No;
                read.PerformClick();
                Assert.Equal("No new fault has been logged since the last read. Read the fault data again?", pbx.Message(shown));
                // The pump would give a started transfer time to rewrite the file before the write
                // times are compared.
                Host.Pump(1000);
                Assert.Equal(saved, File.GetLastWriteTime(PbxLine.Files("pbxfiles", db).Single()));
            }
        }

        [Fact]
        public void Read_WhenThePbxHoldsNoFaultLog_EmptiesTheSavedOne_LampsOff()
        {
            // No EA0 value: the stand-in answers "none" (status 1); EA1 "00": no alarm.
            using (PbxLine pbx = new PbxLine("EA1 00 00"))
            {
                string db = "FaultDisplay_" + PbxLine.Account + ".bin";
                Forget("pbxfiles", db);
                Directory.CreateDirectory(Path.Combine(Host.AppDir, "pbxfiles"));
                // A saved fault file of one record takes the place of an earlier read, so the test
                // can see it emptied.
                File.WriteAllBytes(Path.Combine(Host.AppDir, "pbxfiles", db), Record(0x16, 0x01, 0x01));
                FaultDisplayPlugin fault = pbx.Open<FaultDisplayPlugin>("FaultDisplay.dll");
                // The MJ lamp is lit by hand so that the read can be seen to turn it off.
                PbxLine.Field<Label>(fault, "lblMJ").Visible = true;
                int shown = pbx.Host.Messages.Count;
                PbxLine.Field<Button>(fault, "btnRead").PerformClick();
                Assert.Equal("The PBX holds no fault data.", pbx.Message(shown));
                // The saved file is kept but cut to zero bytes.
                Assert.True(PbxLine.Wait(() => new FileInfo(PbxLine.Files("pbxfiles", db).Single()).Length == 0, 10000));
                Assert.False(PbxLine.Field<Label>(fault, "lblMJ").Visible || PbxLine.Field<Label>(fault, "lblMN").Visible);
            }
        }

        [Fact]
        public void Clear_TurnsTheAlarmOff_ReportsChoosesAmongSavedReports()
        {
            using (PbxLine pbx = new PbxLine("EA1 00 11"))
            {
                FaultDisplayPlugin fault = pbx.Open<FaultDisplayPlugin>("FaultDisplay.dll");
                int shown = pbx.Host.Messages.Count;
                PbxLine.Field<Button>(fault, "btnClear").PerformClick();
                Assert.Equal("The alarm lamps have been cleared.", pbx.Message(shown));
                // The clear sends a DELETE of EA1 00 to the PBX, which shows in the line's log.
                Assert.Contains("DELETE EA1 00", pbx.Log);

                OpenFileDialog chooser = PbxLine.Field<OpenFileDialog>(fault, "openReportFileDialog");
                string folder = null, filter = null;
                // The chooser is only inspected: the dialog handler notes its folder and filter,
                // then closes it unanswered.
                pbx.OnDialog = f => { folder = chooser.InitialDirectory; filter = chooser.Filter; f.Close(); };
                // The panel comes back after the message box (ClearCallback's finally), as a user sees.
                Assert.True(PbxLine.Wait(() => PbxLine.Field<Button>(fault, "BtnReports").Enabled, 10000));
                PbxLine.Field<Button>(fault, "BtnReports").PerformClick();
                // InitialDirectory may hold backslashes, so they become slashes before the path is
                // made full and compared with the program's reports folder.
                Assert.Equal(Path.Combine(Host.AppDir, "reports"), Path.GetFullPath(folder.Replace('\\', '/')).TrimEnd('/'));
                Assert.Contains("FaultDisplay_*.html", filter);
            }
        }
    }
}

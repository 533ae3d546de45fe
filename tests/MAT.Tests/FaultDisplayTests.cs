using System.Collections.Generic;
using System.IO;
using NorreVo.FaultDisplay;
using Xunit;

namespace MAT.Tests
{
    public class FaultDisplayTests
    {
        // One fault record (128 bytes): id, message, alarm, date (BCD), unit/slot/circuit 0-based.
        internal static byte[] Record(byte id, byte second, byte alarm)
        {
            byte[] r = new byte[128];
            r[0] = id; r[1] = 0x00; r[2] = alarm;
            r[4] = 0x24; r[5] = 0x01; r[6] = 0x02; r[7] = 0x03; r[8] = 0x04; r[9] = second;
            r[16] = 1; r[17] = 2; r[18] = 3;
            return r;
        }

        internal static string Key(byte[] r)
        {
            return string.Format("{0:X2}{1:X2}{2:X2}{3:X2}{4:X2}{5:X2}{6:X2}{7:X2}", r[4], r[5], r[6], r[7], r[8], r[9], r[1], r[0]);
        }

        // The fault area as the PIM's area save writes it: header with area count and number,
        // then FF FF FF blocks (event id, size, area 0xC8, data), ended by an event id of 0.
        internal static byte[] AreaFile(IEnumerable<byte[]> records, byte areaCount = 1, byte areaNo = 0xC8)
        {
            List<byte> f = new List<byte>(new byte[74]);
            f[59] = areaCount; f[60] = areaNo;
            foreach (byte[] r in records)
            {
                f.AddRange(new byte[] { 0xFF, 0xFF, 0xFF, 0x01, 0x00, 0x80, 0x00, 0x00, 0xC8, 0, 0, 0, 0, 0, 0x00 });
                f.AddRange(r);
            }
            f.AddRange(new byte[] { 0xFF, 0xFF, 0xFF, 0x00, 0x00 });
            return f.ToArray();
        }

        [Fact]
        public void FaultArea_IsOrderedFromTheNewestKey_AndBadFilesAreRefused()
        {
            string dir = Path.Combine(Path.GetTempPath(), "faultdb");
            Directory.CreateDirectory(dir);
            string area = Path.Combine(dir, "area.bin"), db = Path.Combine(dir, "FaultDisplay_test.bin");
            byte[] a = Record(0x16, 0x01, 0x02), b = Record(0x16, 0x02, 0x01), c = Record(0x12, 0x03, 0x00);
            byte[] empty = Record(0xFF, 0x04, 0); empty[1] = 0xFF;
            File.WriteAllBytes(area, AreaFile(new[] { a, b, empty, c }));

            FaultDB fdb = new FaultDB(db);
            Assert.Equal(0, fdb.MakeBinaryDB(area, Key(b)));
            byte[] written = File.ReadAllBytes(db);
            Assert.Equal(3 * 128, written.Length);
            Assert.Equal(new[] { 0x02, 0x01, 0x03 }, new[] { (int)written[9], written[128 + 9], written[256 + 9] });
            Assert.False(fdb.isNewFaultData(Key(b)));
            Assert.True(fdb.isNewFaultData(Key(Record(0x16, 0x09, 0))));

            FaultData d = new AnalyzeFault().ToFaultData(a);
            Assert.Equal("0016", d.Fk);
            Assert.Equal("24/01/02 03:04:01", d.DateTime);
            Assert.Equal("02-03-04", d.UnitSlotCkt);
            Assert.Equal("02", d.Almk);
            Assert.StartsWith("END", d.Detail);

            File.WriteAllBytes(area, AreaFile(new[] { a }, areaCount: 2));
            Assert.Equal(1, fdb.MakeBinaryDB(area, ""));
            File.WriteAllBytes(area, AreaFile(new[] { a }, areaNo: 0xC9));
            Assert.Equal(2, fdb.MakeBinaryDB(area, ""));
            byte[] broken = AreaFile(new[] { a });
            broken[74] = 0x00;
            File.WriteAllBytes(area, broken);
            Assert.Equal(3, fdb.MakeBinaryDB(area, ""));
        }
    }
}

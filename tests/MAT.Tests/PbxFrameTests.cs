using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using MAT.Application;
using MAT.Cygnus;
using Xunit;

namespace MAT.Tests
{
    /// <summary>
    /// The frame codec of PIM.exe: frames CygnusDataMethod builds against the receive checks of
    /// CygnusComm, and how replies are read.
    /// </summary>
    public class PbxFrameTests
    {
        private static byte[] Frame(int type, int id, int kind, byte[] body)
        {
            byte[] f = new byte[body.Length + 7];
            f[0] = (byte)(f.Length - 2); f[1] = (byte)((f.Length - 2) >> 8);
            f[2] = (byte)type; f[4] = (byte)id; f[5] = (byte)kind;
            body.CopyTo(f, 6);
            f[f.Length - 1] = PBXDec.CalcBCC(f.Take(f.Length - 1).ToArray());
            return f;
        }

        [Fact]
        public void ReceiveShell_ChecksLengthCheckByteTypeAndRequest()
        {
            using (frmMain main = new frmMain())
            {
                CygnusComm comm = new CygnusComm(main);
                CygnusDataMethod n = new CygnusDataMethod();
                n.Add((byte)FormatMode.MODE_RD, "FB00", "0102");
                byte[] sent = n.SendData;
                // A frame as written passes length and check byte; with no request waiting it is
                // dropped as a reply to another request (-2).
                Assert.Equal(-2, comm.AnalyzeData(sent));
                byte[] bad = (byte[])sent.Clone();
                bad[bad.Length - 1] ^= 0x55;
                Assert.Equal(-1, comm.AnalyzeData(bad));
                Assert.Equal(-1, comm.AnalyzeData(sent.Take(sent.Length - 2).Concat(new[] { sent[sent.Length - 1] }).ToArray()));
                Assert.Equal(-1, comm.AnalyzeData(Frame(0x18, 0, 1, new byte[] { 4 })));
                // Trace text is taken at any time.
                Assert.Equal(0, comm.AnalyzeData(Frame(0x20, 0, 0, Encoding.ASCII.GetBytes("TRACE"))));
                // A reply in parts: each part of the request in progress is taken, the last one
                // completes it, and nothing after it is taken for that request.
                typeof(CygnusComm).GetField("_ReqID", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(comm, 5);
                Assert.Equal(1, comm.AnalyzeData(Frame(0x81, 0x05, 0, Encoding.ASCII.GetBytes("12"))));
                Assert.Equal(2, comm.AnalyzeData(Frame(0x01, 0x15, 0, Encoding.ASCII.GetBytes("34"))));
                Assert.Equal(-2, comm.AnalyzeData(Frame(0x01, 0x25, 0, Encoding.ASCII.GetBytes("56"))));
            }
        }

        [Fact]
        public void Reply_DataOrCodeAndMessage()
        {
            CygnusDataMethod read = new CygnusDataMethod();
            read.Add((byte)FormatMode.MODE_RD, "4000", "B");
            Assert.True(read.MATDataConv(new Dictionary<int, byte[]> {
                { 0x10, Frame(0x81, 0x10, 0, Encoding.ASCII.GetBytes("34")) },
                { 0, Frame(0x81, 0, 0, Encoding.ASCII.GetBytes("12")) } }));
            Assert.Equal(-1, read.ErrCD);
            Assert.Equal(0, read.DataType);
            Assert.Equal("1234", read.SDStr);

            CygnusDataMethod write = new CygnusDataMethod();
            write.Add((byte)FormatMode.MODE_WR, "4000", "B", "12");
            Assert.True(write.MATDataConv(Frame(2, 0, 1, new byte[] { 1, (byte)'N', (byte)'O', (byte)'N', (byte)'E' })));
            Assert.Equal(1, write.ErrCD);
            Assert.Equal("NONE", write.MsgStr);
            Assert.Equal("12", write.SDStr);
            Assert.Equal(2, write.Contents);
            // A message reply without its code cannot be read.
            Assert.False(write.MATDataConv(Frame(2, 0, 1, new byte[0])));
        }
    }
}

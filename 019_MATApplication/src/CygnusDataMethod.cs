using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using MAT.Application.Interface;

namespace MAT.Cygnus
{
    /// <summary>
    /// One exchange command: builds the request frame and reads the reply frames.
    /// Frame: [length lo][length hi nibble][type][0][part nibble | request id nibble][data kind]
    /// [body...][check byte]; the length counts every byte after the first two, the check byte is
    /// PBXDec.CalcBCC of all bytes before it. A text command's body is CMD, FD and SD, each as
    /// [count][ASCII]; a binary command's body is its bytes (ints as 4 bytes, low byte first).
    /// A reply of data kind 0 carries data (SD text or binary DATA, ErrCD -1); any other kind
    /// carries the exchange's code in its first body byte and its message text after it.
    /// </summary>
    public class CygnusDataMethod : ICYGNUS
    {
        /// <summary>Type of a read made by the status list-ups.</summary>
        public const byte CYGINCRT = (byte)Cygnusdm.dmREAD;
        private const int HEADER = 6;
        private static int _lastID = -1;

        private readonly uint _reqID;
        private byte _mode;
        private byte[] _cmd = new byte[0];
        private byte[] _fd = new byte[0];
        private byte[] _sd = new byte[0];
        private byte[] _body;
        private byte[] _msg = new byte[0];
        private byte[] _recv = new byte[0];
        private int _errCD = -1;

        public CygnusDataMethod()
        {
            _reqID = (uint)(Interlocked.Increment(ref _lastID) & 0x0F);
        }

        public uint REQID { get { return _reqID; } }
        public int Mode { get { return _mode; } }
        public int ErrCD { get { return _errCD; } set { _errCD = value; } }
        public byte[] Msg { get { return _msg; } set { _msg = value ?? new byte[0]; } }
        public byte[] CMD { get { return _cmd; } }
        public byte[] FD { get { return _fd; } }
        public byte[] SD { get { return _sd; } }
        /// <summary>Reply type (the low 6 bits of the reply's type byte).</summary>
        public int Contents { get; private set; }
        /// <summary>0 when the reply carries data, else the kind of message.</summary>
        public int DataType { get; private set; } = -1;
        /// <summary>Binary data of the reply.</summary>
        public byte[] DATA { get; private set; } = new byte[0];
        public string CMDStr { get { return Encoding.ASCII.GetString(_cmd); } }
        public string FDStr { get { return Encoding.ASCII.GetString(_fd); } }
        public string SDStr { get { return Encoding.ASCII.GetString(_sd); } }
        public string MsgStr { get { return Encoding.ASCII.GetString(_msg); } }

        public void Add(CygnusFormat cf)
        {
            Add(cf.MODE, cf.CMD, cf.FD, cf.SD);
        }

        public void Add(byte mode)
        {
            Add(mode, new byte[0]);
        }

        public void Add(byte mode, byte[] argData)
        {
            _mode = mode;
            _body = argData ?? new byte[0];
        }

        public void Add(byte mode, int[] argData)
        {
            byte[] body = new byte[argData.Length * 4];
            for (int i = 0; i < argData.Length; i++)
            {
                Buffer.BlockCopy(BitConverter.GetBytes(argData[i]), 0, body, i * 4, 4);
            }
            Add(mode, body);
        }

        public void Add(byte mode, byte[] argFs, byte[] argSc)
        {
            Add(mode, argFs, argSc, new byte[0]);
        }

        public void Add(byte mode, byte[] argFs, byte[] argSc, byte[] argTr)
        {
            _mode = mode;
            _cmd = argFs ?? new byte[0];
            _fd = argSc ?? new byte[0];
            _sd = argTr ?? new byte[0];
            _body = null;
        }

        public void Add(byte mode, params string[] argData)
        {
            byte[][] f = new byte[3][];
            for (int i = 0; i < 3; i++)
            {
                f[i] = Encoding.ASCII.GetBytes(i < argData.Length && argData[i] != null ? argData[i] : "");
            }
            Add(mode, f[0], f[1], f[2]);
        }

        public byte[] SendData
        {
            get
            {
                List<byte> b = new List<byte>(new byte[] { 0, 0, _mode, 0, (byte)_reqID, 0 });
                if (_body != null)
                {
                    b.AddRange(_body);
                }
                else
                {
                    foreach (byte[] part in new byte[][] { _cmd, _fd, _sd })
                    {
                        b.Add((byte)part.Length);
                        b.AddRange(part);
                    }
                }
                int len = b.Count - 1;
                b[0] = (byte)(len & 0xFF);
                b[1] = (byte)((len >> 8) & 0x0F);
                b.Add(PBXDec.CalcBCC(b.ToArray()));
                return b.ToArray();
            }
        }

        /// <summary>The frame sent and the frames received, for the hex log.</summary>
        public byte[] HexB
        {
            get
            {
                byte[] s = SendData;
                byte[] all = new byte[s.Length + _recv.Length];
                Buffer.BlockCopy(s, 0, all, 0, s.Length);
                Buffer.BlockCopy(_recv, 0, all, s.Length, _recv.Length);
                return all;
            }
        }

        public bool MATDataConv(byte[] argStrB)
        {
            if (argStrB == null || argStrB.Length < HEADER + 1)
            {
                return false;
            }
            _recv = argStrB;
            Contents = argStrB[2] & 0x3F;
            DataType = argStrB[5];
            byte[] body = new byte[argStrB.Length - HEADER - 1];
            Buffer.BlockCopy(argStrB, HEADER, body, 0, body.Length);
            if (DataType == 0)
            {
                _errCD = -1;
                DATA = body;
                if (_body == null)
                {
                    _sd = body;
                }
                _msg = new byte[0];
            }
            else
            {
                if (body.Length == 0)
                {
                    return false;
                }
                _errCD = body[0];
                _msg = new byte[body.Length - 1];
                Buffer.BlockCopy(body, 1, _msg, 0, _msg.Length);
                DATA = new byte[0];
            }
            return true;
        }

        /// <summary>Joins the parts of a reply (by part number) into one frame and reads it.</summary>
        public bool MATDataConv(Dictionary<int, byte[]> value)
        {
            if (value == null || value.Count == 0)
            {
                return false;
            }
            List<int> keys = new List<int>(value.Keys);
            keys.Sort();
            List<byte> all = new List<byte>();
            foreach (int key in keys)
            {
                byte[] part = value[key];
                if (part.Length < HEADER + 1)
                {
                    return false;
                }
                if (all.Count == 0)
                {
                    all.AddRange(part);
                    all.RemoveAt(all.Count - 1);
                }
                else
                {
                    for (int i = HEADER; i < part.Length - 1; i++)
                    {
                        all.Add(part[i]);
                    }
                }
            }
            all.Add(0);
            return MATDataConv(all.ToArray());
        }

        private string ReplyText
        {
            get { return DataType == 0 ? (_body == null ? SDStr : DATA.Length + " bytes") : ErrCD + " " + MsgStr; }
        }

        public string LogData()
        {
            return string.Format("[{0}:{1}] CMD={2} FD={3} SD={4} / {5}", _mode, _reqID, CMDStr, FDStr, SDStr, ReplyText);
        }

        public string LogSimpleData()
        {
            return string.Format("{0},{1},{2},{3}", CMDStr, FDStr, SDStr, DataType == 0 ? "" : MsgStr);
        }

        public string LogCommMonitorData()
        {
            return string.Format("{0} {1} {2} > {3}", CMDStr, FDStr, SDStr, ReplyText);
        }
    }
}

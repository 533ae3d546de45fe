// Stand-in for the PBX, the telephone exchange that PIM.exe (019 CygnusComm) talks to over TCP.
// Not the device: a small server on 127.0.0.1 that reads the frames CygnusDataMethod writes and
// answers from its memory of CMD/FD -> SD values (seeded from PbxStandIn.dat, changed by writes
// and deletes), keeps office data areas for save/load, sends trace text while trace output is
// on, and refuses every licence activation or upload, and any change to a value the seed names
// in a REFUSE line (as the exchange refuses a write it will not take).
// Start: PbxStandIn.exe [port (60000)] [seed file (PbxStandIn.dat beside the exe)]; Enter ends it.
// PbxStandIn.exe --ftp HOST PORT: fetches the program files from the PC's FTP server as the PBX
// does in an offline upgrade, then ends.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace PbxStandIn
{
    internal static class Program
    {
        // Frame types (Cygnusdm) and reply codes (ErrCD) the program knows.
        const int LINK = 0x00, READ = 0x01, WRITE = 0x02, DELETE = 0x03, RS = 0x04, WS = 0x05;
        const int AREAINFO = 0x11, MEMREAD = 0x13, MEMWRITE = 0x16, TRACE = 0x20, LICENCE = 0x30;
        const int OK = 0, NONE = 1, WRONG = 2, ERROR = 4, COMPLETE = 5, COMMANDOK = 6, BUSY = 0x8E, AREAERROR = 0x7F, DATAERROR = 0xA1;

        static readonly Dictionary<string, string> memory = new Dictionary<string, string>();
        /// <summary>Office data areas by "proc/area": version and records by first block.</summary>
        static readonly Dictionary<string, Area> areas = new Dictionary<string, Area>();
        static readonly object sync = new object();
        /// <summary>Jobs the PBX runs after a write (backup EC6 0, copy EC8 unit): key -> end time.</summary>
        static readonly Dictionary<string, DateTime> jobs = new Dictionary<string, DateTime>();
        const int JOBSECONDS = 2;
        /// <summary>Values ("CMD/FD") the exchange will not change: writes and deletes answer ERROR.</summary>
        static readonly HashSet<string> refused = new HashSet<string>();

        class Area
        {
            public int Proc, No, Version, Blocks;
            public SortedDictionary<int, byte[]> Records = new SortedDictionary<int, byte[]>();
        }

        static int Main(string[] args)
        {
            if (args.Length > 2 && args[0] == "--ftp") return FetchProgram("ftp://" + args[1] + ":" + args[2] + "/");
            int port = args.Length > 0 ? int.Parse(args[0]) : 60000;
            string seed = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PbxStandIn.dat");
            LoadSeed(seed);
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("PBX stand-in on 127.0.0.1:{0}, {1} values, {2} areas", port, memory.Count, areas.Count);
            new Thread(() => Accept(listener)) { IsBackground = true }.Start();
            // Runs until standard input ends or a line is entered.
            Console.ReadLine();
            listener.Stop();
            return 0;
        }

        /// <summary>
        /// Logs on as anonymous, fetches CHECKSUM.TXT (or CHKSUM64.TXT when that alone is there),
        /// then every file of the server's folder that it names.
        /// </summary>
        static int FetchProgram(string server)
        {
            string[] lines = { "\r\n", "\n" };
            List<string> files = new List<string>(Ftp(server, WebRequestMethods.Ftp.ListDirectory).Split(lines, StringSplitOptions.RemoveEmptyEntries));
            string sum = files.Contains("CHECKSUM.TXT") ? "CHECKSUM.TXT" : "CHKSUM64.TXT";
            foreach (string line in Ftp(server + sum, WebRequestMethods.Ftp.DownloadFile).Split(lines, StringSplitOptions.RemoveEmptyEntries))
            {
                if (line != sum && files.Contains(line))
                {
                    Ftp(server + line, WebRequestMethods.Ftp.DownloadFile);
                    Console.WriteLine("fetched {0}", line);
                }
            }
            return 0;
        }

        static string Ftp(string uri, string method)
        {
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(uri);
            request.Method = method;
            request.Credentials = new NetworkCredential("anonymous", "anonymous");
            using (WebResponse response = request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// Lines "CMD FD SD" (SD is the rest of the line, may be empty),
        /// "AREA proc area version blocks", "RECORD proc area item..." and "REFUSE CMD FD";
        /// '#' starts a comment line.
        /// </summary>
        static void LoadSeed(string file)
        {
            foreach (string raw in File.ReadAllLines(file))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                string[] f = line.Split(new[] { ' ' }, 3);
                if (f[0] == "AREA")
                {
                    string[] n = line.Split(' ');
                    Area a = new Area { Proc = int.Parse(n[1]), No = int.Parse(n[2]), Version = int.Parse(n[3]), Blocks = int.Parse(n[4]) };
                    for (int b = 0; b < a.Blocks; b++)
                    {
                        // A block holds 256 bytes (verify compares 16 rows of 16): its number, area, processor, then 0.
                        byte[] data = new byte[256];
                        new byte[] { (byte)b, (byte)(b >> 8), (byte)a.No, (byte)a.Proc }.CopyTo(data, 0);
                        a.Records[b] = Record(a, b, data);
                    }
                    areas[a.Proc + "/" + a.No] = a;
                }
                else if (f[0] == "RECORD")
                {
                    // "RECORD proc area item ...": one block a item after the area's blocks; an
                    // item is data in hex, or N*HH for the byte HH N times (a compressed block).
                    string[] n = line.Split(' ');
                    Area a = areas[n[1] + "/" + n[2]];
                    for (int i = 3; i < n.Length; i++)
                    {
                        string[] item = n[i].Split('*');
                        string hex = item[item.Length - 1];
                        byte[] data = new byte[hex.Length / 2];
                        for (int b = 0; b < data.Length; b++) data[b] = Convert.ToByte(hex.Substring(b * 2, 2), 16);
                        byte[] r = Record(a, a.Blocks, data);
                        if (item.Length > 1)
                        {
                            int count = int.Parse(item[0]);
                            r[2] = (byte)count; r[3] = (byte)(count >> 8); r[11] = 1;
                        }
                        a.Records[a.Blocks++] = r;
                    }
                }
                else if (f[0] == "REFUSE")
                {
                    refused.Add(f[1] + "/" + f[2]);
                }
                else
                {
                    memory[f[0] + "/" + f[1]] = f.Length > 2 ? f[2] : "";
                }
            }
        }

        /// <summary>A full block record: size, data length, proc, area, block (4 bytes), 0, kind 0, data.</summary>
        static byte[] Record(Area a, int block, byte[] data)
        {
            byte[] r = new byte[12 + data.Length];
            r[0] = (byte)(r.Length - 2); r[1] = (byte)((r.Length - 2) >> 8);
            r[2] = (byte)data.Length; r[3] = (byte)(data.Length >> 8);
            r[4] = (byte)a.Proc; r[5] = (byte)a.No;
            Array.Copy(BitConverter.GetBytes(block), 0, r, 6, 4);
            Array.Copy(data, 0, r, 12, data.Length);
            return r;
        }

        static void Accept(TcpListener listener)
        {
            try
            {
                while (true)
                {
                    Socket s = listener.AcceptSocket();
                    Console.WriteLine("connected {0}", s.RemoteEndPoint);
                    new Thread(() => Serve(s)) { IsBackground = true }.Start();
                }
            }
            catch (Exception)
            {
                // The listener was stopped (Mono: ObjectDisposedException).
            }
        }

        static void Serve(Socket s)
        {
                        byte[] buf = new byte[4096];
            MemoryStream pending = new MemoryStream();
            try
            {
                int n;
                while ((n = s.Receive(buf)) > 0)
                {
                    pending.Write(buf, 0, n);
                    byte[] all = pending.ToArray();
                    int used = 0;
                    while (all.Length - used >= 2)
                    {
                        int len = all[used] + (all[used + 1] & 0x0F) * 256 + 2;
                        if (all.Length - used < len) break;
                        byte[] frame = new byte[len];
                        Array.Copy(all, used, frame, 0, len);
                        used += len;
                        Answer(s, frame);
                    }
                    pending = new MemoryStream();
                    pending.Write(all, used, all.Length - used);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("line error: {0}", e.Message);
            }
            Console.WriteLine("closed {0}", s.RemoteEndPoint);
            s.Close();
        }

        static byte Bcc(byte[] data, int count)
        {
            byte b = 0;
            for (int i = 0; i < count; i++) b ^= data[i];
            return b;
        }

        /// <summary>
        /// Reads one request frame: [len][len][type][0][id][0][body][bcc]. A frame with a bad
        /// check byte or length gets no answer, as the program then times out.
        /// </summary>
        static void Answer(Socket line, byte[] frame)
        {
            if (frame.Length < 7 || Bcc(frame, frame.Length - 1) != frame[frame.Length - 1])
            {
                Console.WriteLine("bad frame dropped");
                return;
            }
            int type = frame[2] & 0x3F;
            byte id = (byte)(frame[4] & 0x0F);
            byte[] body = new byte[frame.Length - 7];
            Array.Copy(frame, 6, body, 0, body.Length);
            lock (sync)
            {
                switch (type)
                {
                    case LINK:
                        Reply(line, type, id, COMMANDOK);
                        break;
                    case READ:
                    case WRITE:
                    case DELETE:
                    case RS:
                    case WS:
                        Command(line, type, id, Fields(body));
                        break;
                    case AREAINFO:
                        AreaInfo(line, id, Ints(body));
                        break;
                    case MEMREAD:
                        MemoryRead(line, id, Ints(body));
                        break;
                    case MEMWRITE:
                        MemoryWrite(line, id, body);
                        break;
                    case LICENCE:
                        Console.WriteLine("licence upload refused");
                        Reply(line, type, id, ERROR);
                        break;
                    default:
                        Reply(line, type, id, WRONG);
                        break;
                }
            }
        }

        static string[] Fields(byte[] body)
        {
            List<string> f = new List<string>();
            for (int i = 0; i < body.Length && f.Count < 3;)
            {
                int n = body[i];
                f.Add(Encoding.ASCII.GetString(body, i + 1, Math.Min(n, body.Length - i - 1)));
                i += n + 1;
            }
            while (f.Count < 3) f.Add("");
            return f.ToArray();
        }

        static int[] Ints(byte[] body)
        {
            int[] v = new int[body.Length / 4];
            for (int i = 0; i < v.Length; i++) v[i] = BitConverter.ToInt32(body, i * 4);
            return v;
        }

        static void Command(Socket line, int type, byte id, string[] f)
        {
            string key = f[0] + "/" + f[1];
            string sd = f[2];
            Console.WriteLine("{0} {1} {2} {3}", new[] { "", "READ", "WRITE", "DELETE", "RS", "WS" }[type], f[0], f[1], type == READ || type == RS ? "" : sd);
            string value;
            if (type == READ || type == RS)
            {
                DateTime end;
                // A backup or copy status reads 1 while the job runs, 3 (ready) once it is done.
                // A PHS module restart (E0B unit) answers BUSY while it runs, then COMPLETE.
                if (f[0] == "E0B")
                    Reply(line, type, id, jobs.TryGetValue(key, out end) && DateTime.Now < end ? BUSY : COMPLETE);
                else if (jobs.TryGetValue(key, out end))
                    Reply(line, type, id, DateTime.Now < end ? "1" : "3");
                else if (f[0] == "F5B")
                {
                    // A station's (or trunk's) port: the one whose CM10 value (1000) holds it.
                    string port = PortOf(f[1]);
                    if (port != null) Reply(line, type, id, port); else Reply(line, type, id, DATAERROR);
                }
                else if (memory.TryGetValue(key, out value))
                    Reply(line, type, id, value);
                else
                    // A hex command (F.., and the 8Fxx status commands) without the value answers DATA ERROR, the
                    // others NONE; the licence and key tables (F89, F8B) end at NONE, as PIM's list-ups read them.
                    Reply(line, type, id, (f[0].StartsWith("F") && f[0] != "F89" && f[0] != "F8B") || f[0].StartsWith("8F") ? DATAERROR : NONE);
            }
            else if (f[0] == "03")
            {
                // Password slots 0-7 are checked, not changed; FD 9 with "CCCCCCCC" logs out.
                bool ok = f[1] == "9" || (memory.TryGetValue(key, out value) && value == sd);
                Reply(line, type, id, ok ? OK : WRONG);
            }
            else if ((f[0] == "EC6" && f[1] == "0") || (f[0] == "EC8" && memory.ContainsKey(key)) || f[0] == "E0B")
            {
                // Backup of the office data (EC6 0), copy to a unit the PBX has (EC8 unit) or a
                // PHS module restart (E0B unit): runs for a while; a backup's result (EC6 1) is
                // FFFFFFFF, done.
                jobs[key] = DateTime.Now.AddSeconds(JOBSECONDS);
                if (f[0] == "EC6") memory["EC6/1"] = "FFFFFFFF";
                Reply(line, type, id, OK);
            }
            else if (f[0] == "F83" || refused.Contains(key))
            {
                Console.WriteLine("{0} refused", f[0] == "F83" ? "licence activation" : key);
                Reply(line, type, id, ERROR);
            }
            else
            {
                // A delete, or a write of "CCC..." (the clear value), removes the value.
                if (type == DELETE || (sd.Length > 0 && sd.Trim('C').Length == 0))
                    memory.Remove(key);
                else
                    memory[key] = sd;
                Reply(line, type, id, OK);
                Trace(line, f[0] + " " + f[1] + " " + (type == DELETE ? "CCC" : sd));
            }
        }

        /// <summary>
        /// The port (1000 FD "uussll", from 01) whose value is the number, with the F or EF that
        /// digital multi-line and ISDN stations carry there; zero-based "uuu sss ll", as F5B answers.
        /// </summary>
        static string PortOf(string number)
        {
            foreach (KeyValuePair<string, string> v in memory)
            {
                if (v.Key.Length == 11 && v.Key.StartsWith("1000/") && (v.Value == number || v.Value == "F" + number || v.Value == "EF" + number))
                    return string.Format("{0:d3} {1:d3} {2:d2}", int.Parse(v.Key.Substring(5, 2)) - 1, int.Parse(v.Key.Substring(7, 2)) - 1, int.Parse(v.Key.Substring(9, 2)) - 1);
            }
            return null;
        }

        /// <summary>While F62/03 holds a trace level (not cleared, not 3) each change is traced.</summary>
        static void Trace(Socket line, string text)
        {
            string level;
            if (!memory.TryGetValue("F62/03", out level) || level == "3") return;
            byte[] t = Encoding.ASCII.GetBytes(DateTime.Now.ToString("HH:mm:ss") + " " + text + "\r\n");
            Send(line, TRACE, 0, null, t);
        }

        static void AreaInfo(Socket line, byte id, int[] v)
        {
            Area a;
            if (v.Length < 2 || !areas.TryGetValue(v[0] + "/" + v[1], out a))
            {
                Reply(line, AREAINFO, id, AREAERROR);
                return;
            }
            byte[] d = new byte[7];
            d[0] = (byte)a.Proc; d[1] = (byte)a.No;
            Array.Copy(BitConverter.GetBytes(a.Blocks), 0, d, 2, 4);
            d[6] = (byte)a.Version;
            Send(line, AREAINFO, id, 0, d);
        }

        static void MemoryRead(Socket line, byte id, int[] v)
        {
            Area a;
            byte[] rec;
            if (v.Length < 3 || !areas.TryGetValue(v[0] + "/" + v[1], out a) || !a.Records.TryGetValue(v[2], out rec))
            {
                Reply(line, MEMREAD, id, DATAERROR);
                return;
            }
            Send(line, MEMREAD, id, 0, rec);
        }

        /// <summary>Stores a record sent back by an office data load under its area and block.</summary>
        static void MemoryWrite(Socket line, byte id, byte[] rec)
        {
            Area a;
            if (rec.Length < 12 || !areas.TryGetValue(rec[4] + "/" + rec[5], out a))
            {
                Reply(line, MEMWRITE, id, AREAERROR);
                return;
            }
            a.Records[BitConverter.ToInt32(rec, 6)] = rec;
            Reply(line, MEMWRITE, id, OK);
        }

        static readonly Dictionary<int, string> texts = new Dictionary<int, string> {
            { OK, "OK" }, { NONE, "NONE" }, { WRONG, "WRONG" }, { ERROR, "ERROR" }, { COMPLETE, "COMPLETE" }, { BUSY, "BUSY" },
            { COMMANDOK, "COMMAND OK" }, { AREAERROR, "AREA ERROR" }, { DATAERROR, "DATA ERROR" } };

        /// <summary>A reply with the exchange's code and its message text.</summary>
        static void Reply(Socket line, int type, byte id, int code)
        {
            byte[] text = Encoding.ASCII.GetBytes(texts[code]);
            byte[] body = new byte[text.Length + 1];
            body[0] = (byte)code;
            text.CopyTo(body, 1);
            Send(line, type, id, 1, body);
        }

        /// <summary>A reply carrying data (SD text).</summary>
        static void Reply(Socket line, int type, byte id, string sd)
        {
            Send(line, type, id, 0, Encoding.ASCII.GetBytes(sd));
        }

        /// <summary>Writes one frame; kind null gives the trace header (zero at bytes 3 to 5).</summary>
        static void Send(Socket line, int type, byte id, int? kind, byte[] body)
        {
            byte[] f = new byte[body.Length + 7];
            int len = f.Length - 2;
            f[0] = (byte)len; f[1] = (byte)((len >> 8) & 0x0F);
            f[2] = (byte)type; f[4] = id; f[5] = (byte)(kind ?? 0);
            body.CopyTo(f, 6);
            f[f.Length - 1] = Bcc(f, f.Length - 1);
            line.Send(f);
        }
    }
}

/*
 * Buffers response and notification log lines in a queue and appends them to a UTF-16 CSV file,
 * copying the file to an _old file and emptying it once it grows past a size limit. Lines reach
 * disk in two ways: an enqueue that brings the queue to QUEUE_STORED_SIZE writes at once, and a
 * background thread writes after the producer has been quiet for a while. Both paths hold the
 * queue's lock. At construction, an existing file without a UTF-16 LE byte order mark is rewritten
 * with one, and ResLogEnd stops the thread and drains the queue.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Management;
using System.Text;
using System.Threading;
using System.Xml.Serialization;

using NORREVO;

namespace MAT.Application
{
    class ResLog
    {
        private const string DATE_FORMAT    = "yyyy/MM/dd HH:mm:ss";
        /// <summary>
        /// Limit in bytes, checked against the file length before each write; a longer file is
        /// moved to the _old copy.
        /// </summary>
        private const int    MAX_FILE_SIZE  = 500000;  // ８カード分くらい
        private const int    DEF_QUEUE_SIZE = 128;
        private const int    QUEUE_STORED_SIZE = 64;
        private const int    SLEEP_TIME = 8000;
        private const int    WATCH_MIN_TIME = 4000;
        private const int    WATCH_MAX_TIME = 24000;
        private const string EXCPT_APP = "PIM.exe";

        private Queue<string>       logQueue = new Queue<string>(DEF_QUEUE_SIZE);
        /// <summary>
        /// Time of the latest SetLogQue. While it still holds its default value, the span from it
        /// is far beyond WATCH_MAX_TIME, so the timer writes nothing until the first line is
        /// queued.
        /// </summary>
        private DateTime            queueingLastTime;
        private Thread              timerWorker;
        private string              fileName;
        private string              fileNameOld;
        private string              folderName;
        private string              progVer = string.Empty;

        // constructor
        public ResLog(string _fileName)
        {
            fileName = _fileName;
            // Example: "res.csv" gives "res_old.csv"; a name without .csv just gets ".csv"
            // appended.
            fileNameOld = _fileName.Replace(".csv", "_old") + ".csv";
            folderName = Path.GetDirectoryName(fileName);

            // An exception here skips the remaining steps, so a failed folder creation or
            // conversion leaves the timer thread unstarted, and nothing is rethrown.
            try
            {
                // 保存フォルダが無い場合は作成する
                // この処理で作成されず起動される場合が有るようです。
                if (!Directory.Exists(folderName))
                {
                    Directory.CreateDirectory(folderName);
                }
                // ファイルのエンコードが違う場合はBOM付きでファイルを保存する
                ConvertFileEncodingBOM(fileName);

                // タイマスレッドを起動する
                timerWorker = new Thread(new ThreadStart(WriteRemain));
                timerWorker.Start();
            }
            catch
            {
            }
        }

        // レスポンスまたはSNMP通知メッセージを溜め込むキューに登録する
        public void SetLogQue(string cmd, string fd, string sd)
        {
            // ローカルタイム取得
            string que = string.Format("\"{0}\",\"{1}\",\"{2}\",\"{3}\",\"{4} {5}\"", cmd, fd, sd, string.Empty, DateTime.Now.ToString(DATE_FORMAT),progVer);
            // The line holds five quoted CSV fields: cmd, fd, sd, an empty field, and the local
            // time plus progVer. The time is taken after enqueueing, so the timer measures quiet
            // time from the newest line.
            LogEnqueue(que);
            queueingLastTime = DateTime.Now;
        }

        // 通信ログのキューイングを行う
        private void LogEnqueue(string log)
        {
            try
            {
                Monitor.Enter(logQueue);
                logQueue.Enqueue(log);
                if (logQueue.Count >= QUEUE_STORED_SIZE)
                {
                    WriteFile();
                }
            }
            catch (Exception ex)
            {
                TrableLog(ex);
            }
            finally
            {
                Monitor.Exit(logQueue);
            }
        }

        // 通信ログの書き込みを行う
        private void WriteRemain()
        {
            // Any exception, including the abort from ResLogEnd, ends the loop and the thread.
            try
            {
                while (true)
                {
                    Thread.Sleep(SLEEP_TIME);
                    TimeSpan ts = System.DateTime.Now - queueingLastTime;
                    // The window is 20000 ms wide and the loop wakes every 8000 ms, so at least
                    // two wake-ups fall inside it. Example: a line queued 10000 ms before a
                    // wake-up is written; lines arriving less than 4000 ms apart are never written
                    // by the timer.
                    if (WATCH_MIN_TIME < ts.TotalMilliseconds)
                    {
                        if (ts.TotalMilliseconds < WATCH_MAX_TIME)
                        {
                            // フォルダが無い場合は作成する
                            if (!Directory.Exists(folderName))
                            {
                                Directory.CreateDirectory(folderName);
                            }
                            // The lock statement releases the lock even if WriteFile is left
                            // early, as when this thread is aborted.
                            lock (logQueue)
                            {
                                WriteFile();
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        // 通信ログをファイルに書き込む
        public void WriteFile()
        {
            // Does not lock the queue itself. The callers in this class hold the logQueue lock,
            // except the final drain in ResLogEnd.
            try
            {
                if ( logQueue.Count <= 0 )
                {
                    return;
                }
                // 書き込みファイルサイズをチェック
                RotateFile();
                // RotateFile opens the file with OpenOrCreate, so the file exists by now and its
                // attributes can be set. Read-only is cleared for the append and set again
                // afterwards.
                FileInfo fi = new FileInfo(fileName);
                fi.Attributes = FileAttributes.Normal;
                using ( FileStream fs = new FileStream(fileName, FileMode.Append, FileAccess.Write, FileShare.Read))
                using ( StreamWriter sw = new StreamWriter(fs, Encoding.Unicode) )
                {
                    foreach(string line in logQueue.ToArray())
                    {
                        sw.WriteLine(line);
                    }
                    sw.Flush();
                }
                fi.Attributes = FileAttributes.ReadOnly;
                // The queue is cleared only after a complete write. If anything above throws, the
                // lines stay queued for the next attempt.
                logQueue.Clear();
            }
            catch (Exception ex)
            {
                TrableLog(ex);
            }
        }

        // ファイルサイズで本体とバックアップの切り替えを行う
        private void RotateFile()
        {
            bool rotFlag = false;
            try
            {
                using (FileStream fs = new FileStream(fileName, FileMode.OpenOrCreate, FileAccess.Read, FileShare.Read))
                {
                    // The length is checked before appending, so the file can exceed MAX_FILE_SIZE
                    // by up to one queue's worth of lines.
                    if (fs.Length > MAX_FILE_SIZE)
                    {
                        rotFlag = true;
                    }
                }
                if (rotFlag)
                {
                    // 旧ログファイル処理
                    if (File.Exists(fileNameOld))
                    {
                        File.SetAttributes(fileNameOld, FileAttributes.Normal);
                        File.Delete(fileNameOld);
                    }
                    // The copy is made before truncation, so the previous content survives. Only
                    // one generation is kept, because an older _old file is deleted first.
                    File.Copy(fileName, fileNameOld);
                    File.SetAttributes(fileName, FileAttributes.Normal);
                    using (new FileStream(fileName, FileMode.Truncate, FileAccess.Write, FileShare.Read)) { }
                }
            }
            catch (Exception ex)
            {
                TrableLog(ex);
            }
        }

        public void ResLogEnd()
        {
            // Abort raises an exception in the timer thread. Join waits up to 1000 ms for that
            // thread to end before the queue is drained here.
            if (timerWorker != null && timerWorker.IsAlive)
            {
                timerWorker.Abort();
                timerWorker.Join(1000);
            }
            // WriteFile here runs without taking the lock; the loop repeats until a write succeeds
            // and clears the queue, and stops when a write leaves the queue no shorter.
            while (0 < GetQueCount())
            {
                int before = GetQueCount();
                WriteFile();
                if (GetQueCount() >= before)
                {
                    break;
                }
            }
        }

        // 通信ログキューのサイズを取得する
        public int   GetQueCount()
        {
            int count;
            try
            {
                Monitor.Enter(logQueue);
                count = logQueue.Count;
                Monitor.Exit(logQueue);
            }
            catch
            {
                count = 0;
            }
            return count;
        }

        public void  SetProgVer(string progVerInfo)
        {
            try
            {
                // Drops the first eight characters. A shorter string makes Substring throw and is
                // used whole. Example: "ABCDEFGH1.0" gives "1.0", and "v1" stays "v1".
                progVer = progVerInfo.Substring(8, progVerInfo.Length - 8);
            }
            catch
            {
                progVer = progVerInfo;
            }
        }

        private void TrableLog(Exception ex)
        {
            LogDiagnosing.Log(EXCPT_APP, "[LEVEL-Exception] {0}", ex.ToString());
        }

        /// <summary>
        /// Returns early when the file is shorter than two bytes or already starts with FF FE.
        /// Otherwise the file is split where line endings switch between single-byte and UTF-16
        /// text, each piece is decoded on its own, and the result is rewritten as UTF-16 with a
        /// byte order mark.
        /// </summary>
        private void ConvertFileEncodingBOM(string fileName)
        {
            if (!File.Exists(fileName))
            {
                return;
            }
            byte[] bin;
            using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                bin = new byte[fs.Length];
                fs.Read(bin, 0, bin.Length);
            }
            if (bin.Length < 2 || (bin[0] == 0xFF && bin[1] == 0xFE))
            {
                // BOM付きUTF-8：EF BB BF、UTF-16(BE)：FE FF、UTF-16(LE)：FF FE　ここではUTF-16(LE)だけ対象
                return;
            }
            StringBuilder sb = new StringBuilder();
            {
                // 0 and the length bound the first and last pieces. After sorting, each adjacent
                // pair of points delimits one piece that ends just before the next point.
                List<int> changePoints = new List<int>( new int[] {0, bin.Length} );
                changePoints.AddRange( SeparateANSIToUnicode(bin) );
                changePoints.AddRange( SeparateUnicodeToANSI(bin) );
                changePoints.Sort();
                for ( int i=0; i < (changePoints.Count - 1); i++ )
                {
                    int index = changePoints[i];
                    int index2 = changePoints[i + 1] - 1;
                    int refCnt = index2 - index + 1;
                    // A piece ending in a zero byte is read as UTF-16 LE, since a UTF-16 line
                    // ending ends with 00. Any other piece is read with the system ANSI code page.
                    var encoder = (bin[index2] == 0) ? Encoding.Unicode : Encoding.Default;
                    string tmpStr = encoder.GetString( bin, index, refCnt );
                    sb.Append(tmpStr);
                }
            }
            FileInfo fi = new FileInfo(fileName);
            fi.Attributes = FileAttributes.Normal;
            // FileMode.Create with a Unicode StreamWriter writes FF FE at the start, so the next
            // construction finds the mark and skips conversion.
            using ( FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.Read))
            using ( StreamWriter sw = new StreamWriter(fs, Encoding.Unicode) )
            {
                sw.Write(sb);
                sw.Flush();
            }
            fi.Attributes = FileAttributes.ReadOnly;
        }

        // ANSI連続、Unicode (0x22, 0x00, 0x0d, 0x00, 0x0a, 0x00)補完のため０は+1する
        private List<int> SeparateANSIToUnicode(byte[] bin)
        {
            List<int> interable = new List<int>();
            // Matches a single-byte CR LF followed by a UTF-16 quote (22 00). The point i + 2 is
            // where the UTF-16 text begins.
            byte[] sttwd = new byte[] { 0x0d, 0x0a, 0x22, 0x00 };	// {0x0d(\r), 0x0a(\n), 0x22(")
            for (int i = 0; i < (bin.Length - 4); i++)
            {
                if (bin[i] == sttwd[0] &&
                    bin[i + 1] == sttwd[1] &&
                    bin[i + 2] == sttwd[2] &&
                    bin[i + 3] == sttwd[3])
                {
                    interable.Add( i + 2 );
                }
            }
            return interable;
        }

        // Unicode連続、ANSI (0x22, 0x0d, 0x0a)補完のため０は+1する
        private List<int> SeparateUnicodeToANSI(byte[] bin)
        {
            List<int> interable = new List<int>();
            // {0x0d, 0x00, 0x0a, 0x00, 0x22}
            byte[] sttwd = new byte[] { 0x0d, 0x00, 0x0a, 0x00, 0x22 };
            // After CR 00 LF 00 and a quote, byte i + 5 must be nonzero, which means the quote is
            // single-byte. The point i + 4 is where the ANSI text begins.
            byte chkwd = 0x00;
            for (int i = 0; i < (bin.Length - 6); i++ )
            {
                if (bin[i] == sttwd[0] &&
                    bin[i + 1] == sttwd[1] &&
                    bin[i + 2] == sttwd[2] &&
                    bin[i + 3] == sttwd[3] &&
                    bin[i + 4] == sttwd[4] && 
                    bin[i + 5] != chkwd)
                {
                    interable.Add( i + 4 );
                }
            }
            return interable;
        }
    }
}

/*
 * Writes timestamped communication log lines to account-named files under the application's
 * logfiles folder, but only while MATLogSt is true. The two WriteMATomicLog overloads feed the
 * main file, and WriteMATomicSimpleLog feeds a separate file with a "-$$$" suffix. Each public
 * writer holds a lock on the Log type while it formats and appends. Each private writer rotates
 * its file once it passes about 2 MB and keeps the 20 newest backups. Exceptions from file work
 * are caught and passed to LogDiagnosing, never to the caller.
 */
using System;
using System.Collections.Generic;
using NORREVO;
using NORREVO.Common.File;
using System.Text;
using System.IO;
using Path = System.IO.Path;

namespace MAT.Application
{
    public class Log
    {
        private const long FILE_MAXSIZE = 2000000;    // 2MByte
        private static bool _Log = false;
        /// <summary>
        /// Gate for all three public writers; while it is false they return without touching the
        /// disk.
        /// </summary>
        private static bool _MATLog = false;
        /// <summary>
        /// Names the files &lt;account&gt;.log for full entries and &lt;account&gt;-$$$.log for
        /// simple ones, so it should be set before logging starts.
        /// </summary>
        private static string _ConnectionAcount = "";

        //トランザクションログをファイルに書き込む　通信ログ
        public static bool TransactionSt {
            get { return _Log; }
            set { _Log = value; }
        }
        //アトミックログをファイルに書き込む　通信ログ
        public static bool MATLogSt {
            get { return _MATLog; }
            set { _MATLog = value; }
        }

        public static string ConnectionAcount {
            set { _ConnectionAcount = value; }
        }

        /// <summary>
        /// ログファイルを書き込む
        /// </summary>
        /// <param name="argStr">書き込むメッセージ</param>
        public static void WriteMATomicLog(string argStr)
        {
            string Str = "";

            // A null message is still logged as a bare timestamp, unlike WriteMATomicSimpleLog,
            // which drops it.
            if (argStr == null)
                argStr = "";

            if (_MATLog) {
                // Locking on the type serializes callers across threads, so entries do not
                // interleave and two writers do not race on rotation.
                lock(typeof(Log)){
                    // DateTime.ToString() without a format uses the current culture, so the
                    // timestamp layout depends on machine settings.
                    Str = System.DateTime.Now.ToString() + " " + argStr;

                    Str += System.Environment.NewLine;
                    
                    WriteLog(Str);
                }
            }
        }

        /// <summary>
        /// 16進数ダンプメッセージを指定してファイルに書き込む
        /// </summary>
        /// <param name="argStr">書き込む16進数ダンプメッセージ</param>
        public static void WriteMATomicLog(string argStr, byte[] argHexB)
        {
            int i;
            string Str = "";
            string tmpStr = "";

            if (argStr == null)
                argStr = "";

            if (_MATLog) {
                lock(typeof(Log)){
                    tmpStr = System.DateTime.Now.ToString() + " " + argStr;
                    // With bytes, a message "abc" and {0x01, 0xA0} yields "<time> abc< 01 A0 >";
                    // with null, only the timestamp and message are written.
                    if (argHexB != null) {
                        tmpStr += "< ";
                        for (i = 0; i <= argHexB.Length - 1; i++) {
                            Str = argHexB[i].ToString("X2") + " ";
                            tmpStr += Str;
                        }
                        tmpStr = tmpStr + ">" + System.Environment.NewLine;
                    }else {
                        tmpStr += System.Environment.NewLine;
                    }

                    WriteLog(tmpStr);
                }
            }
        }

        /// <summary>
        /// 特定の文字列メッセージを１行でファイルに書き込む
        /// </summary>
        /// <param name="argStr">書き込む１行メッセージ</param>
        public static void WriteMATomicSimpleLog(string argStr)
        {
            string Str = "";

            // Null or empty messages are dropped, so the simple file never gets bare timestamp
            // lines.
            if (argStr == null)
                return;

            if (argStr == string.Empty)
                return;

            if (_MATLog) {
                lock(typeof(Log)){
                    Str = System.DateTime.Now.ToString() + " " + argStr;

                    Str += System.Environment.NewLine;

                    WriteSimpleLog(Str);
                }
            }
        }

        /// <summary>
        /// ログファイルを書き込む
        /// </summary>
        /// <param name="argStr">書き込むメッセージ</param>
        private static void WriteLog(string argStr)
        {
            if (string.IsNullOrEmpty(argStr))
                return;

            try {
                // 保存先のフォルダのパス作成
                string folder = Path.Combine(OPProperties.AppFullPath, "logfiles");

                // 保存先のフォルダ存在確認
                if (!Script.IsFolder(folder, true))
                    return;

                // 保存先のフォルダにファイルを書く
                string file = Path.Combine(folder, _ConnectionAcount + ".log");
                Encoding code = Encoding.UTF8;

                File.AppendAllText(file, argStr, code);

                FileInfo info = new FileInfo(file);
                // Checked after the append, so the file can exceed the limit by one entry before
                // it is renamed.
                if (FILE_MAXSIZE < info.Length)
                    mngLogFile(file, folder, _ConnectionAcount);
            } catch (Exception ex) {
                LogDiagnosing.Log("PIM.exe", "Exception:{0}", ex.ToString());
            }
        }

        /// <summary>
        /// 一行メッセージをログファイルを書き込む
        /// </summary>
        /// <param name="argStr">書き込む一行メッセージ</param>
        private static void WriteSimpleLog(string argStr)
        {
            if (string.IsNullOrEmpty(argStr))
                return;

            try {
                // 保存先のフォルダのパス作成
                string folder = Path.Combine(OPProperties.AppFullPath, "logfiles");

                // 保存先のフォルダ存在確認
                if (!Script.IsFolder(folder, true))
                    return;

                // 保存先のフォルダにファイルを書く
                string file = Path.Combine(folder, _ConnectionAcount + "-$$$.log");
                Encoding code = Encoding.UTF8;

                File.AppendAllText(file, argStr, code);

                FileInfo info = new FileInfo(file);
                if (FILE_MAXSIZE < info.Length)
                    mngLogFile(file, folder, _ConnectionAcount + "-$$$");
            } catch (Exception ex) {
                LogDiagnosing.Log("PIM.exe", "Exception:{0}", ex.ToString());
            }
        }

        /// <summary>
        /// ログファイルの制御
        /// </summary>
        /// <param name="filename">現在操作中のログファイル名</param>
        private static void mngLogFile(string filename, string path, string acount)
        {
            try {
                StringBuilder sb = new StringBuilder();

                // Produces <folder>\<account>_<yyyyMMddHHmmss>.log; the time is kept to the
                // second, so rotations in the same second collide.
                sb.AppendFormat(path +"\\"+ acount + "_{0:yyyyMMddHHmmss}.log", DateTime.Now);

                // Removes any same-second backup first, because File.Move throws when the target
                // exists.
                File.Delete(sb.ToString());
                File.Move(filename, sb.ToString());
            } catch (Exception ex) {
                LogDiagnosing.Log("PIM.exe", "Exception:{0}", ex.ToString());
            }

            // A separate try block, so pruning still runs when the rename failed.
            try {
                List<string> files = new List<string>();
                files.AddRange(Directory.GetFileSystemEntries(path, acount + "_*.log"));
                // Names share a prefix and fixed-width timestamps, so sorted order is oldest
                // first.
                files.Sort();

                // Keeps the 20 newest backups: with 23 matches, indices 0 to 2 are deleted; with
                // 20 or fewer, nothing is removed.
                for (int cnt = 0; cnt < files.Count - 20; cnt++) {
                    File.Delete(files[cnt].ToString());
                }

            } catch (Exception ex) {
                LogDiagnosing.Log("PIM.exe", "Exception:{0}", ex.ToString());
            }
        }
    }
}

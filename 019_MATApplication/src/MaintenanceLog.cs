/*
 * Builds tab-separated maintenance records and writes them to a Unicode text file under
 * OPProperties.MaintenanceReportFullPath. Each SetLogQue call formats one line and enqueues it
 * under a lock on the queue; the write then happens at once within that lock. When the file passes
 * 1,000,000 bytes, a new file name is made from the current date and time. Between writes the file
 * is marked read-only. Errors are logged through LogDiagnosing and not rethrown; records stay
 * queued when the write itself fails.
 */
namespace MAT.Application
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.IO;
    using System.Windows.Forms;
    using System.Threading;

    class MaintenanceLog
    {
        #region -- Members --
        private const string DATE_FORMAT = "yyyyMMdd";
        private const string TIME_FORMAT = "HHmmss";
        private const string TIMEMILLI_FORMAT = "HHmmssfff";
        private const int MAX_FILE_SIZE = 1000000;
        private const int DEF_QUEUE_SIZE = 128;
        private const int QUEUE_STORED_SIZE = 64;
        private const int SLEEP_TIME = 8000;
        private const int WATCH_MIN_TIME = 4000;
        private const int WATCH_MAX_TIME = 24000;
        private const string EXCPT_APP = "PIM.exe";

        private Queue<String> logQueue = new Queue<String>(DEF_QUEUE_SIZE);
        private Thread timerWorker;
        /// <summary>
        /// Name pattern: "h_", an eight-digit date, a six-digit time and ".dat". The name is set in
        /// the constructor and changes only on size rollover.
        /// </summary>
        private string _fileName = string.Empty;
        private string _pcproVer = string.Empty;
        private string _account = string.Empty;
        #endregion

        #region -- Methods --
        /// <summary>
        /// Every exception is swallowed here, so construction does not throw; the file itself is
        /// created only by the first write.
        /// </summary>
        public MaintenanceLog(string account)
        {
            try
            {
                #region -- _fileName --
                DateTime dt = DateTime.Now;
                _fileName = "h_" + dt.ToString(DATE_FORMAT) + dt.ToString(TIME_FORMAT) + ".dat";
                #endregion

                #region -- _account --
                _account = account;
                #endregion
            }
            catch { }
        }
        /// <summary>
        /// メンテナンスログ記録用にキューイングを行います。
        /// </summary>
        /// <param name="cmd">コマンド</param>
        /// <param name="fd">一次データ</param>
        /// <param name="sd_new">解釈後二次データ</param>
        /// <param name="sd_old">解釈前二次データ</param>
        public void SetLogQue(string cmd, string fd, string sd_new, string sd_old)
        {
            // If formatting fails, strBuf stays empty and that empty line is still enqueued and
            // written.
            string strBuf = string.Empty;
            try
            {
                // Ten fields in this order: date, time with milliseconds, cmd, fd, sd_new, sd_old,
                // application version, ConnectUnitMPVer from its ninth character on, the literal
                // "admin", and the account. Substring(8) throws when that version string is
                // shorter than eight characters, which takes the catch path.
                strBuf = string.Format("{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}\t{7}\t{8}\t{9}",
                    DateTime.Now.ToString(DATE_FORMAT),
                    DateTime.Now.ToString(TIMEMILLI_FORMAT),
                    cmd,
                    fd,
                    sd_new,
                    sd_old,
                    Application.ProductVersion,
                    NORREVO.OPProperties.ConnectUnitMPVer.Substring(8),
                    "admin",
                    _account
                    );


            }
            catch (Exception ex)
            {
                NORREVO.LogDiagnosing.Log(EXCPT_APP, "[LEVEL-Exception] {0}", new object[] { ex.ToString() });
            }
            LogEnqueue(strBuf);
        }

        #region -- タイマー処理 --
        #region --LogEnqueue--
        /// <summary>
        /// The queue's monitor serializes concurrent callers, so WriteFile runs for only one of
        /// them at a time, and Exit in finally releases the lock even when writing throws.
        /// </summary>
        private void LogEnqueue(String log)
        {
            try
            {
                Monitor.Enter(this.logQueue);

                this.logQueue.Enqueue(log);
                WriteFile();
            }
            catch (Exception ex)
            {
                NORREVO.LogDiagnosing.Log(EXCPT_APP, "LogEnqueue() {0}", new object[] { ex.ToString() });
            }
            finally
            {
                Monitor.Exit(this.logQueue);
            }
        }
        #endregion
        /// <summary>
        /// Must be called while holding the queue lock. It works in three stages: ensure the file
        /// exists, roll over when the file is too large, then append all queued lines. Nothing is
        /// done when the queue is empty.
        /// </summary>
        private void WriteFile()
        {
            if (this.logQueue.Count <= 0)
            {
                return;
            }

            #region -- 必要に応じて未保存のメンテナンスログをファイル出力 --
            #region -- ログファイルを自動生成 --
            try
            {
                if (Directory.Exists(NORREVO.OPProperties.MaintenanceReportFullPath) == false)
                {
                    Directory.CreateDirectory(NORREVO.OPProperties.MaintenanceReportFullPath);
                }
                if (File.Exists(NORREVO.OPProperties.MaintenanceReportFullPath + @"\" + _fileName) == false)
                {
                    using (StreamWriter writer = new StreamWriter(NORREVO.OPProperties.MaintenanceReportFullPath + @"\" + _fileName, false, Encoding.Unicode))
                    {
                    }
                }
            }
            catch (Exception ex)
            {
                NORREVO.LogDiagnosing.Log(EXCPT_APP, "WriteFile() {0}", new object[] { ex.ToString() });
                // Returning here keeps the records queued, so the next enqueue retries them
                // together with the new line.
                return;
            }
            #endregion

            #region -- 既存ログファイルの制限サイズチェック --
            try
            {
                FileInfo fInfo = new FileInfo(NORREVO.OPProperties.MaintenanceReportFullPath + @"\" + _fileName);
                // The rollover happens only when the file is strictly larger than the limit: a
                // file of 1,000,001 bytes rolls over, one of exactly 1,000,000 bytes does not.
                if ((fInfo as FileInfo).Length > MAX_FILE_SIZE)
                {
                    DateTime dt = DateTime.Now;
                    _fileName = "h_" + dt.ToString(DATE_FORMAT) + dt.ToString(TIME_FORMAT) + ".dat";
                    using (StreamWriter writer = new StreamWriter(NORREVO.OPProperties.MaintenanceReportFullPath + @"\" + _fileName, false, Encoding.Unicode))
                    {
                    }
                }
            }
            catch (Exception ex)
            {
                NORREVO.LogDiagnosing.Log(EXCPT_APP, " WriteFile() {0}", new object[] { ex.ToString() });
            }
            #endregion

            #region -- ログファイル出力 --
            try
            {
                FileInfo fInfo = new FileInfo(NORREVO.OPProperties.MaintenanceReportFullPath + @"\" + _fileName);
                // The previous write leaves the file read-only, and opening it for Append would
                // fail, so the attribute is reset first.
                fInfo.Attributes = FileAttributes.Normal;
                using (FileStream fsWrite = new FileStream(NORREVO.OPProperties.MaintenanceReportFullPath + @"\" + _fileName, FileMode.Append, FileAccess.Write, FileShare.Read))
                {
                    using (StreamWriter writer = new StreamWriter(fsWrite, Encoding.Unicode))
                    {
                        // ToArray preserves FIFO order, so lines are written oldest first.
                        foreach (string log in this.logQueue.ToArray())
                        {
                            writer.WriteLine(log);
                        }
                        writer.Flush();
                    }
                }
                fInfo.Attributes = FileAttributes.ReadOnly;
                // The queue is cleared only after a successful write. If the append throws, every
                // record stays and is written again with the next call.
                this.logQueue.Clear();
            }
            catch (Exception ex)
            {
                NORREVO.LogDiagnosing.Log(EXCPT_APP, " WriteFile() {0}", new object[] { ex.ToString() });
            }
            #endregion
            #endregion
        }
        #endregion

        #endregion
    }
}

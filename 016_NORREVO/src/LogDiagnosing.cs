/*
 * Appends log entries to logfiles\pcprolog.log under OPProperties.AppFullPath, away from the
 * caller's thread. Log and Debug only queue logPut through BeginInvoke and return at once, so
 * entries may be written in a different order from the calls. Failures are printed to the console
 * and never reach the caller. logPut takes a named mutex, rotates and prunes files through
 * mngLogFile, then writes one entry. Debug writes nothing unless OPProperties.LOGDebug is true.
 */
using System;
using System.Text;
using System.Threading;
using System.Diagnostics;
using System.IO;
using System.Collections.Generic;
namespace NORREVO{
    /// <summary>
    /// ログ出力
    /// </summary>
    public class LogDiagnosing{
        /// <summary>
        /// Size limit in bytes. It is checked before each write, so the file can grow past it by
        /// one entry.
        /// </summary>
        private const long FILE_MAXSIZE = 1000000;

        private const string PCPRO_LOGFILENAME = @"\logfiles\pcprolog.log";

        private static string mutexName = "http://logging.example/mat/pcpro/logdiagnosing";

        /// <summary>
        /// A named mutex is shared by every process that opens the same name, so threads and
        /// processes take turns on the one log file.
        /// </summary>
        private static Mutex mutexObj = new Mutex(false, mutexName);

        private delegate void LogDelegate(string appname, byte[] bytedata, string format, params object[] args);
        public static void Log(string appname, string format, params object[] args){
            LogDelegate dlgtLog = new LogDelegate(logPut);
            dlgtLog.BeginInvoke(appname, null, format, args, null, null);
        }

        public static void Log(string appname, byte[] bytedata, string format, params object[] args)
        {
            LogDelegate dlgtLog = new LogDelegate(logPut);
            dlgtLog.BeginInvoke(appname, bytedata, format, args, null, null);
        }

        public static void Debug(string appname, string format, params object[] args)
        {

            if (OPProperties.LOGDebug == false)
            {
                return;
            }

                LogDelegate dlgtLog = new LogDelegate(logPut);
                dlgtLog.BeginInvoke(appname, null, format, args, null, null);
        }

        private static void logPut(string appname, byte[] bytedata, string format, params object[] args)
        {
            // The wait has no timeout. The finally block releases the mutex even when the write
            // throws, so later writers are not left blocked.
            mutexObj.WaitOne();
            try
            {
                mngLogFile();

                using (FileStream fs = new FileStream(OPProperties.AppFullPath + PCPRO_LOGFILENAME,
                                                      FileMode.Append,
                                                      FileAccess.Write)){
                    using (StreamWriter writer = new StreamWriter(fs))  {
                        // The leading \r\n leaves a blank line before each entry's timestamp and
                        // application name.
                        writer.WriteLine("\r\n[{0:yyyy/MM/dd HH:mm:ss}]:{1}", DateTime.Now, appname);
                        // format is filled with args by String.Format rules. A format that does
                        // not match args throws FormatException, which the catch below only
                        // prints.
                        writer.WriteLine(format, args);
                        if(null != bytedata && 0<bytedata.Length){
                            StringBuilder sb = new StringBuilder();
                            for(int i=0; i<bytedata.Length; i++){
                                // Each byte becomes two hex digits and a space, so {0x1F, 0xA0} is
                                // written as "1F A0 ".
                                sb.AppendFormat("{0:X2} ", bytedata[i]);
                            }
                            writer.WriteLine(sb.ToString());
                        }
                        writer.WriteLine("--------");
                    }
                }
            }
            catch(Exception e){
                Console.WriteLine("[Exception]logPut : {0}" ,e.ToString());
            }
            finally
            {
                mutexObj.ReleaseMutex();
            }
        }

        /// <summary>
        /// Runs while logPut holds the mutex, so rotation and pruning never overlap a write made
        /// under the same mutex.
        /// </summary>
        private static void mngLogFile()
        {

            //現在のログファイルが1Mを超える場合、リネームする
            string fullPath = OPProperties.AppFullPath + PCPRO_LOGFILENAME;
            if (File.Exists(fullPath) == false)
            {
                return;
            }

            FileInfo fi = new FileInfo(fullPath);
            if (FILE_MAXSIZE < fi.Length)
            {
                try
                {
                    StringBuilder sbPath = new StringBuilder();
                    sbPath.Append(OPProperties.AppFullPath);
                    sbPath.AppendFormat(@"\logfiles\pcprolog_{0:yyyyMMddHHmmss}.log", DateTime.Now);

                    // File.Move fails when the target exists, so a rotated file with the same
                    // second-resolution name is deleted first.
                    File.Delete(sbPath.ToString());

                    File.Move(OPProperties.AppFullPath + PCPRO_LOGFILENAME, sbPath.ToString());
                }
                catch (Exception e)
                {
                    Console.WriteLine("[mngLogFile]{0}", e.ToString());
                }
            }

            //ログファイル数を5個以下にする
            try
            {
                List<string> li = new List<string>();
                li.AddRange(Directory.GetFileSystemEntries(OPProperties.AppFullPath + @"\logfiles", "pcprolog_*.log"));

                // The timestamp is fixed-width with the year first, so sorting the names puts the
                // oldest rotated file first.
                li.Sort();

                // All but the last five are deleted. With 7 files, i runs over 0 and 1 and the two
                // oldest go; with 5 or fewer, nothing is deleted.
                for (int i = 0; i < li.Count - 5; i++){
                    File.Delete(li[i]);
                }

            }
            catch (Exception e)
            {
                Console.WriteLine("[mngLogFile]{0}", e.ToString());
            }
        }
    }
}

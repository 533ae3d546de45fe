/*
 * Buffers conversion-log, event-log and script lines in static lists and writes them as text files
 * under folders derived from FilePath. Callers set FilePath first, because every write is skipped
 * while LogPath or ConvPath is empty. Initialize resets counters and buffers, and End and
 * ScriptEnd flush whatever is still buffered. Each buffer is written to a numbered file once it
 * reaches MAX_LINE lines, and the number then advances, giving names such as
 * SV83-Converted-001.log, then 002. Script lines are grouped by the first two characters of their
 * command, each prefix with its own number sequence, and every finished script file name is added
 * to the scenario list; errors are swallowed throughout, so no public write method reports a
 * failure.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

namespace MAT.Application.SystemDataConvCommon
{
    /// <summary>
    /// All state lives in static fields, so one set of paths, counters and buffers serves the whole
    /// process, and each buffer list also serves as the lock object for its own additions.
    /// </summary>
    internal static class LogFiles
    {
        #region 変数
        private static string _Path = string.Empty;                         // FilePath
        private static string _logPath = string.Empty;                      // ログパス
        private static string _ConvPath = string.Empty;                     // 変換ファイルパス
        public const string F_EV = "SV83-Others-";                          // Eventログファイル名
        public const string F_CONV = "SV83-Converted-";                     // 変換ログファイル名
        public const string F_SCR = "SV83-CM";                              // スクリプトファイル名(F_SCR + CMD + "-" + 連番 + ".csv")
        public const string F_SNO = "Scenario-001.list";                    // シナリオ番号ファイル

        /// <summary>
        /// Numbers used in the next file name; they are formatted with D3, so 1 gives 001 and 1000
        /// gives 1000.
        /// </summary>
        private static int _EvCnt = 1;                                      // EventLog連番
        private static int _ConvCnt = 1;                                    // ConvLog連番
        private static int _ScriptCnt = 1;                                  // Script連番
        private static Dictionary<string, int> _ScriptNextCnt = new Dictionary<string, int>(); // CMD毎の次のScript連番
        /// <summary>
        /// Two-character command prefix of the lines now held in _ScriptLine; it stays empty until
        /// the first WriteScript(ScriptFeilds) call.
        /// </summary>
        private static string _cmd = string.Empty;
        private static List<string> _ConvLine = new List<string>();         // ファイルに書込む内容ログ
        private static List<string> _EventsLine = new List<string>();       // ファイルに書込む内容イベント
        private static List<string> _ScriptLine = new List<string>();       // ファイルに書込む内容スクリプト

        /// <summary>
        /// A buffer is written out when its count reaches this value, so every full numbered file
        /// holds exactly 10000 lines.
        /// </summary>
        public const int MAX_LINE = 10000;                                  //最大行数
        #endregion

        /// <summary>
        /// 初期実行
        /// </summary>
        public static void Initialize()
        {
            // Buffered lines are discarded, not written, and the folder paths are kept; since
            // files are opened for append, a later flush at number 001 adds to any 001 file
            // already present.
            _EvCnt = 1;
            _ConvCnt = 1;
            _ScriptCnt = 1;
            _ScriptNextCnt.Clear();
            _cmd = string.Empty;
            _ConvLine.Clear();
            _EventsLine.Clear();
            _ScriptLine.Clear();
        }

        /// <summary>
        /// 終了処理
        /// ログデータを所定のファイルに出力
        /// </summary>
        public static void End()
        {
            // 変換ログの処理
            if (_ConvLine.Count > 0)
            {
                // Remaining lines go to the current number without advancing it; script lines are
                // not flushed here but by ScriptEnd.
                WriteLog(LogPath, F_CONV + string.Format("{0:D3}", _ConvCnt) + ".log", _ConvLine);
            }

            // イベントログの処理
            if (_EventsLine.Count > 0)
            {
                WriteLog(LogPath, F_EV + string.Format("{0:D3}", _EvCnt) + ".log", _EventsLine);
            }
        }

        /// <summary>
        /// データファイルのフォルダパス
        /// </summary>
        public static string FilePath
        {
            get
            {
                return _Path;
            }
            set
            {
                _Path = value;
                // For a value of C:\Data, LogPath becomes C:\Data\OUTPUT\ and ConvPath
                // C:\Data\OUTPUT\Converted\; both end in a backslash because file names are
                // appended to them directly.
                LogPath = value + @"\OUTPUT\"; // ログ出力するフォルダパス
                ConvPath = value + @"\OUTPUT\Converted\"; // 変換ファイルを出力するフォルダパス
            }
        }

        /// <summary>
        /// 変換ファイルパス
        /// </summary>
        public static string ConvPath
        {
            get
            {
                return _ConvPath;
            }
            set
            {
                _ConvPath = value;
            }
        }

        /// <summary>
        /// ログファイルのフォルダパス
        /// </summary>
        public static string LogPath
        {
            get
            {
                return _logPath;
            }
            set
            {
                _logPath = value;
            }
        }

        /// <summary>
        /// 例外処理用ログ (no file, no data)
        /// </summary>
        public static void WriteEventsLog(EventLogState st)
        {
            // The shorter overloads fill the missing fields with empty strings, which FormatFeild
            // writes as "" fields.
            WriteEventsLog(st, "", "");
        }

        /// <summary>
        /// 例外処理用ログ (no data)
        /// </summary>
        public static void WriteEventsLog(EventLogState st, string file)
        {
            WriteEventsLog(st, file, "");
        }

        /// <summary>
        /// 例外処理用ログ
        /// </summary>
        /// <param name="st"></param>
        /// <param name="file"></param>
        /// <param name="SysData"></param>
        public static void WriteEventsLog(EventLogState st, string file, string SysData)
        {
            string Msg1 = string.Empty; // メッセージ部分
            string Msg2 = string.Empty; // オプション

            // With no log folder set, the entry is dropped without being buffered.
            if (!string.IsNullOrEmpty(LogPath))
            {
                try
                {
                    // Each state picks a main message and an optional detail message from
                    // SystemDataConvlng.MSG; CONV_FILE_NONE and CONV_DATA_NONE produce the same
                    // pair.
                    switch (st)
                    {
                        //無変換(更新不要)ファイル該当ログ
                        case EventLogState.CONV_UN_NECESSARY:
                            Msg1 = SystemDataConvlng.MSG(23);
                            Msg2 = SystemDataConvlng.MSG(24);
                            break;
                        //変換失敗ファイル該当ログ
                        case EventLogState.CONV_FAILURE:
                            Msg1 = SystemDataConvlng.MSG(22);
                            Msg2 = SystemDataConvlng.MSG(25);
                            break;
                        //ログ更新不要
                        case EventLogState.NOT_WRITE:
                            Msg1 = SystemDataConvlng.MSG(23);
                            Msg2 = SystemDataConvlng.MSG(13);
                            break;
                        //ファイルが存在しないログ
                        case EventLogState.CONV_FILE_NONE:
                            Msg1 = SystemDataConvlng.MSG(23);
                            Msg2 = SystemDataConvlng.MSG(27);
                            break;
                        //データが無いログ
                        case EventLogState.CONV_DATA_NONE:
                            Msg1 = SystemDataConvlng.MSG(23);
                            Msg2 = SystemDataConvlng.MSG(27);
                            break;
                        //その他ログ
                        case EventLogState.ETC:
                            // Only the main message is set here, so the second field stays empty,
                            // as in the default case.
                            Msg1 = SystemDataConvlng.MSG(23);
                            break;
                        //ファイル読込に失敗した
                        case EventLogState.FILE_READ_ERR:
                            Msg1 = SystemDataConvlng.MSG(22);
                            Msg2 = SystemDataConvlng.MSG(28);
                            break;
                        //ファイルオープンに失敗した
                        case EventLogState.FILE_OPEN_ERR:
                            Msg1 = SystemDataConvlng.MSG(22);
                            Msg2 = SystemDataConvlng.MSG(39);
                            break;
                        //データフォーマットが規定外だった
                        case EventLogState.DATA_FORMAT_ERR:
                            Msg1 = SystemDataConvlng.MSG(22);
                            Msg2 = SystemDataConvlng.MSG(36);
                            break;
                        //データが登録済のログ
                        case EventLogState.DATA_REGISTERED:
                            Msg1 = SystemDataConvlng.MSG(23);
                            Msg2 = SystemDataConvlng.MSG(37);
                            break;
                        //運転終了で中断
                        case EventLogState.CONV_CANCEL:
                            Msg1 = SystemDataConvlng.MSG(22);
                            // Unlike the other cases, this detail is looked up by a string key
                            // rather than a number.
                            Msg2 = SystemDataConvlng.MSG("M012");
                            break;
                        default:
                            Msg1 = SystemDataConvlng.MSG(22);
                            break;
                    }
                    // The entry becomes four quoted CSV fields: main message, detail, file and
                    // system data.
                    string Value = FormatFeild(4, new string[] { Msg1, Msg2, file, SysData });

                    // ファイル書込
                    lock (_EventsLine)
                    {
                        // ファイルに書込む
                        _EventsLine.Add(Value);

                        // 行数が既定の行数を越えたか
                        if (_EventsLine.Count >= MAX_LINE)
                        {
                            // Eventログファイルへ出力
                            WriteLog(LogPath, F_EV + string.Format("{0:D3}", _EvCnt) + ".log", _EventsLine);
                            // WriteLog has already emptied the buffer, so advancing the number
                            // sends the next 10000 entries to the next file.
                            _EvCnt++;
                        }
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// スクリプト生成用データログ
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="fd"></param>
        /// <param name="sd"></param>
        /// <param name="ed"></param>
        /// <param name="befData"></param>
        public static void WriteConvertedLog(string cmd, string fd, string sd, string ed, string befData)
        {
            if (!string.IsNullOrEmpty(LogPath))
            {
                try
                {
                    // Conversion entries carry five fields, the last holding the data before
                    // conversion.
                    string Value = FormatFeild(5, new string[] { cmd, fd, sd, ed, befData });

                    // ファイル書込
                    lock (_ConvLine)
                    {
                        // ファイルに書込む
                        _ConvLine.Add(Value);

                        // 行数が既定の行数を越えたか
                        if (_ConvLine.Count >= MAX_LINE)
                        {
                            // ConversionagLogファイルへ出力
                            WriteLog(LogPath, F_CONV + string.Format("{0:D3}", _ConvCnt) + ".log", _ConvLine);
                            _ConvCnt++;
                        }
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// ログファイル出力
        /// </summary>
        /// <param name="argpath"></param>
        /// <param name="filename"></param>
        /// <param name="argData"></param>
        private static void WriteLog(string argpath, string filename, List<string> argData)
        {
            // The folder is created if missing, then the lines are appended, so an existing file
            // with the same name is extended rather than replaced.
            try
            {
                if (IsFolder(argpath, true))
                {
                    // ファイル生成＆書込
                    using (FileStream fs = new FileStream(argpath + filename, FileMode.Append, FileAccess.Write, FileShare.Read))
                    {
                        // Encoding.Default makes the output encoding follow the platform's default
                        // rather than a fixed one.
                        using (StreamWriter sw = new StreamWriter(fs, Encoding.Default))
                        {
                            foreach (string line in argData)
                            {
                                sw.WriteLine(line);
                            }
                            sw.Flush();
                        }
                    }
                }
            } 
            catch { }
            finally
            {
                // The buffer is emptied whether or not the write succeeded, so a failed write
                // loses those lines while callers still advance their file number.
                argData.Clear();
            }
        }

        /// <summary>
        /// ログファイル出力
        /// </summary>
        /// <param name="argpath"></param>
        /// <param name="filename"></param>
        /// <param name="argData"></param>
        private static void WriteLog(string argpath, string filename, string argData)
        {
            try
            {
                if (IsFolder(argpath, true))
                {
                    // This variant opens, appends one line and closes the file on every call, with
                    // no buffering.
                    File.AppendAllText(argpath + filename, argData + Environment.NewLine);
                }
            }
            catch { }
        }

        /// <summary>
        /// シナリオ番号ファイルに1行書込む
        /// </summary>
        /// <param name="argData"></param>
        public static void WriteScenario(string argData)
        {
            // The scenario list is a single fixed-name file in the converted folder, and every
            // call appends one line to it.
            if (!string.IsNullOrEmpty(ConvPath))
            {
                //ログを書き込む
                try
                {
                    if (IsFolder(ConvPath, true))
                    {
                        // ファイル書込
                        File.AppendAllText(ConvPath + F_SNO, argData + Environment.NewLine);
                    }
                }
                catch { }
            }
        }
        
        /// <summary>
        /// 運転終了の処理
        /// スクリプトファイルの出力
        /// </summary>
        public static void ScriptEnd()
        {
            // The buffer is written under the current number without advancing it, so if more
            // lines for the same prefix arrive later, their flush appends to the same file.
            if (_ScriptLine.Count > 0)
            {
                // A non-empty buffer implies _cmd was set to a two-character prefix by
                // WriteScript(ScriptFeilds), so the Substring call has enough characters here.
                WriteLog(ConvPath , F_SCR + _cmd.Substring(0,2) + "-" + string.Format("{0:D3}", _ScriptCnt) + ".csv", _ScriptLine);
                WriteScenario(F_SCR + _cmd.Substring(0, 2) + "-" + string.Format("{0:D3}", _ScriptCnt) + ".csv");
            }
        }

        /// <summary>
        /// スクリプトファイルの出力
        /// </summary>
        /// <param name="argSinario"></param>
        /// <param name="cmd"></param>
        /// <param name="fd"></param>
        /// <param name="sd"></param>
        /// <param name="ed"></param>
        /// <param name="filename"></param>
        public static void WriteScript(bool argSinario, string cmd, string fd, string sd, string ed, string filename)
        {
            if (!string.IsNullOrEmpty(ConvPath))
            {
                try
                {
                    // Script lines use the same five-field layout as conversion entries, with the
                    // fifth left empty.
                    string Value = FormatFeild(5, new string[] { cmd, fd, sd, ed, "" });

                    // ファイル書込
                    lock (_ScriptLine)
                    {
                        // The name comes straight from the argument, and the line is written at
                        // once, so this overload neither buffers nor splits at MAX_LINE.
                        filename = F_SCR + filename + ".csv";
                        WriteLog(ConvPath, filename, Value);
                        // Every call with argSinario true appends the file name again, so a file
                        // written line by line appears in the scenario list once per line.
                        if (argSinario == true)
                            WriteScenario(filename);
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// スクリプトファイルの出力
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="fd"></param>
        public static void WriteScript(string cmd, string fd, string sd, string ed)
        {
            WriteScript(new ScriptFeilds { CMD = cmd, FD = fd, SD = sd, ED = ed });
        }

        /// <summary>
        /// スクリプトファイルの出力
        /// </summary>
        /// <param name="sf"></param>
        public static void WriteScript(ScriptFeilds sf)
        {
            // This overload buffers by command prefix; a line joins the buffer when its prefix
            // matches _cmd, otherwise the old buffer is flushed first.
            string fname = "";

            if (!string.IsNullOrEmpty(ConvPath))
            {
                try
                {
                    string Value = FormatFeild(5, new string[] { sf.CMD, sf.FD, sf.SD, sf.ED, "" });

                    // ファイル書込
                    lock (_ScriptLine)
                    {
                        // A CMD shorter than two characters makes Substring throw; the catch below
                        // swallows it and the line is dropped.
                        if (_cmd == sf.CMD.Substring(0, 2))
                        {
                            //ファイルに書込む
                            _ScriptLine.Add(Value);

                            // 行数が既定の行数を越えたか
                            if (_ScriptLine.Count >= MAX_LINE)
                            {
                                //スクリプトファイルへ出力
                                fname = F_SCR + sf.CMD.Substring(0, 2) + "-" + string.Format("{0:D3}", _ScriptCnt) + ".csv";
                                WriteLog(ConvPath, fname, _ScriptLine);
                                WriteScenario(fname);
                                _ScriptCnt++;
                            }
                        }
                        else
                        {
                            //出力してされていないものを処理
                            if (_ScriptLine.Count > 0)
                            {
                                //出力してされていないものを処理
                                fname = F_SCR + _cmd.Substring(0, 2) + "-" + string.Format("{0:D3}", _ScriptCnt) + ".csv";
                                // A change of command prefix flushes the pending lines under the
                                // old prefix and its current count, so a run of 10,003 lines for
                                // one prefix leaves files 001 and 002 before the new prefix starts
                                // at its own next number.
                                WriteLog(ConvPath, fname, _ScriptLine);
                                WriteScenario(fname);
                                _ScriptCnt++;
                            }
                            // With prefix AB at count 1 and a CD line arriving, AB's lines go to
                            // SV83-CMAB-001.csv, the count becomes 2, and AB maps to 2 here while
                            // CD starts at its stored number or 1.
                            if (_cmd.Length > 0)
                                _ScriptNextCnt[_cmd] = _ScriptCnt;

                            //新規CMDで処理開始
                            _ScriptLine.Add(Value);
                            _cmd = sf.CMD.Substring(0, 2);
                            // The count continues per prefix, so returning to an earlier prefix
                            // later uses the next unused number for that prefix.
                            int nextCnt;
                            _ScriptCnt = _ScriptNextCnt.TryGetValue(_cmd, out nextCnt) ? nextCnt : 1;
                        }
                    }
                }
                catch { } //Eventログの書込みは行われない。
            }
        }

        /// <summary>
        /// フィールド数
        /// </summary>
        /// <param name="Felds"></param>
        /// <param name="value"></param>
        public static string FormatFeild(int Felds, params string[] value)
        {
            // Builds one CSV row of exactly Felds quoted fields, doubling embedded quotes; for
            // example FormatFeild(3, "a", "b\"c") gives "a","b""c","" with the missing third field
            // written empty.
            string mstr = "";
            try
            {
                string[] nstr = new string[Felds];

                for (int i = 0; i < Felds; i++)
                {
                    // Fields beyond the supplied values, and empty values, become empty quoted
                    // fields; a null value throws here, the catch keeps only the fields built so
                    // far, and the row comes back short.
                    if (value.Length > i && value[i].Length > 0)
                    {
                        //ダブルクォーテーションを２個に
                        nstr[i] = value[i].Replace("\"", "\"\"");
                    }
                    else
                    {
                        nstr[i] = string.Empty;
                    }

                    string waku = "";
                    // Only the last field omits the trailing comma, so a row of N fields has N−1
                    // commas.
                    if (i == Felds - 1)
                    {
                        waku = "\"{0}\""; //最終フィールドの時は、"で囲むだけ
                    }
                    else
                    {
                        waku = "\"{0}\","; //最終フィールドより前の時は、"で囲んでカンマも付加
                    }

                    mstr += string.Format(waku, nstr[i]);
                }
            }
            catch { }

            //文字列を返す
            return mstr;
        }

        /// <summary>
        /// フォルダ確認/作成
        /// </summary>
        /// <param name="Path"></param>
        /// <param name="argCreate"></param>
        /// <returns>TRUE:フォルダあり,FALSE:上記以外</returns>
        private static bool IsFolder(string Path, bool argCreate)
        {
            // Returns true when the folder exists or was created; any exception, such as an
            // invalid path, leaves the result false, and callers then skip writing.
            bool rtn = false;

            try
            {
                //パスの存在を確認
                rtn = Directory.Exists(Path);

                //フォルダが無い場合
                if (!rtn)
                {
                    // Every caller in this class passes true, so a missing folder is always
                    // attempted to be created before writing.
                    if (argCreate)
                    {
                        //フォルダを作成
                        Directory.CreateDirectory(Path);

                        //存在を確認
                        rtn = Directory.Exists(Path);
                    }
                }
            }
            catch { }

            return rtn;
        }
    }
}

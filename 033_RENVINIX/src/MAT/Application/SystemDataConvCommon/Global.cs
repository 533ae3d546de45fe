/*
 * Holds command conversion data in static dictionaries shared across the application. LoadSource
 * reads comma-separated Shift_JIS rows into ConvBase, keyed by the first two characters of the
 * code, the rest of the code and then the second column. Code "7699" goes into ConvALLMach
 * instead, with one more level keyed by SD. AddCmd, DelCmd and IsAliveCmdData work on the base or
 * the result tree, chosen by DATA_SOURCE, and adds to the result tree are also appended to
 * ResultList. ConvBase and ConvResult start null, so Initialize has to run before loading or
 * adding.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Microsoft.VisualBasic.FileIO;

namespace MAT.Application.SystemDataConvCommon
{
    static class Global
    {
        /// <summary>
        /// Selects which tree AddCmd, DelCmd and IsAliveCmdData use; any value other than BASE
        /// means the result tree.
        /// </summary>
        public enum DATA_SOURCE
        {
            BASE = 0,
            RESULT = 1
        }

        /// <summary>
        /// These paths begin with a backslash so they can be appended to a base folder.
        /// </summary>
        public const string CONV_AFTER_FOLDER = @"\OUTPUT\Converted";
        public const string CONV_LOG_FOLDER = @"\OUTPUT";
        public const string CONFIG_FILE = @"\SystemConfiguration.html";

        /// <summary>4桁:COMMAND、MEN_YY_FD SD、ED、入力データ</summary>
        static Dictionary<string, Dictionary<string, Dictionary<string, CmdItem>>> _convBase;
        /// <summary>4桁:COMMAND、MEN_YY_FD SD、ED、入力データ</summary>
        static Dictionary<string, Dictionary<string, Dictionary<string, CmdItem>>> _convResult;

        /// <summary>
        /// Keyed by the first two characters of a result command; see AddResultList.
        /// </summary>
        static Dictionary<string, List<ScriptFeilds>> _ResultList = new Dictionary<string, List<ScriptFeilds>>();

        //Order FD SD
        static Dictionary<string, Dictionary<string, ConvPtn>> _CombineList = new Dictionary<string, Dictionary<string, ConvPtn>>();
        //Order Code
        static Dictionary<string, Dictionary<string, ConvPtn>> _CodeCombineList = new Dictionary<string, Dictionary<string, ConvPtn>>();

        public static Dictionary<string, Dictionary<string, Dictionary<string, CmdItem>>> ConvBase
        {
            get { return Global._convBase; }
            set { Global._convBase = value; }
        }

        public static Dictionary<string, Dictionary<string, Dictionary<string, CmdItem>>> ConvResult
        {
            get { return Global._convResult; }
            set { Global._convResult = value; }
        }

        /// <summary>
        /// The fourth level, keyed by SD, lets one 7699 FD hold several SD entries.
        /// </summary>
        static Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, CmdItem>>>> _convAllMach = new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, CmdItem>>>>();
        public static Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, CmdItem>>>> ConvALLMach
        {
            get { return _convAllMach; }
            set { _convAllMach = value; }
        }

        public static Dictionary<string, Dictionary<string, ConvPtn>> CombineList
        {
            get { return Global._CombineList; }
            set { Global._CombineList = value; }
        }

        public static Dictionary<string, Dictionary<string, ConvPtn>> CodeCombineList
        {
            get { return Global._CodeCombineList; }
            set { Global._CodeCombineList = value; }
        }

        /// <summary>変換結果リスト</summary>
        public static Dictionary<string, List<ScriptFeilds>> ResultList
        {
            get { return Global._ResultList; }
            set { Global._ResultList = value; }
        }

        /// <summary>
        /// The old base and result dictionaries are cleared before being replaced, so any caller
        /// still holding them sees them empty. The other collections are cleared in place because
        /// their instances are kept.
        /// </summary>
        public static void Initialize()
        { 
            if (_convBase != null)
                _convBase.Clear();
            _convBase = new Dictionary<string, Dictionary<string, Dictionary<string, CmdItem>>>();
            if (_convResult != null)
                _convResult.Clear();
            _convResult = new Dictionary<string, Dictionary<string, Dictionary<string, CmdItem>>>();
            _ResultList.Clear();
            _CombineList.Clear();
            _CodeCombineList.Clear();
            _convAllMach.Clear();
        }

        public static void LoadSource(string file)
        {
            TextFieldParser parser = null;
            try
            {
                string cmd;
                string yy;
                CmdItem item;

                // A missing or unreadable file throws here and is handled by the catch below.
                parser = new TextFieldParser(file, System.Text.Encoding.GetEncoding("Shift_JIS"));
                if (parser != null)
                {
                    parser.SetDelimiters(",");

                    while (!parser.EndOfData)
                    {
                        string[] cols = parser.ReadFields();
                        // Short rows are padded with nulls to five columns, and longer rows are
                        // cut to five. For example, "1234,A,B" leaves ED and MEMO as "".
                        System.Array.Resize(ref cols, 5);
                        // Rows with no code or no SD are logged and skipped.
                        if (string.IsNullOrEmpty(cols[0]) || string.IsNullOrEmpty(cols[2]))
                        {
                            //データ形式不正
                            LogFiles.WriteEventsLog(EventLogState.DATA_FORMAT_ERR, file);
                            continue;
                        }

                        //Four-bit or Others
                        if (cols[0].Length == 2)
                        {
                            // A two-character code is used whole.
                            cmd = cols[0];
                            yy = "";
                        }
                        else
                        {
                            // Longer codes are split after two characters, so "7699" gives "76"
                            // and "99". A one-character code throws here, and the rest of the file
                            // is not read.
                            cmd = cols[0].Substring(0, 2);
                            yy = cols[0].Substring(2);
                        }

                        item = new CmdItem();
                        item.SD = string.IsNullOrEmpty(cols[2]) ? "" : cols[2];
                        item.ED = string.IsNullOrEmpty(cols[3]) ? "" : cols[3];
                        item.MEMO = string.IsNullOrEmpty(cols[4]) ? "" : cols[4];
                        item.FileName = file;

                        //7699 ALLMach
                        if (cmd + yy == "7699")
                        {
                            //SD Duplicate is not a concern
                            if (!AddCM7699List(cmd, yy, cols[1], item))
                            { 
                                // A 7699 row whose code, FD and SD all repeat an earlier row is
                                // logged as a duplicate.
                                LogFiles.WriteEventsLog(EventLogState.DATA_REGISTERED, item.FileName, 
                                    "[" + LogFiles.FormatFeild(4, new string[] { cmd + yy, cols[1], item.SD, item.ED }) + "]");
                            }
                            continue;
                        }
                        

                        // The levels are created as needed.
                        if (!ConvBase.ContainsKey(cmd))
                            ConvBase.Add(cmd, new Dictionary<string, Dictionary<string, CmdItem>>());
                        if (!ConvBase[cmd].ContainsKey(yy))
                            ConvBase[cmd].Add(yy, new Dictionary<string, CmdItem>());
                        // The first row for a code and FD is kept; later rows for the same key are
                        // logged and skipped. The placeholder added here is replaced by the item
                        // below.
                        if (!ConvBase[cmd][yy].ContainsKey(cols[1]))
                            ConvBase[cmd][yy].Add(cols[1], new CmdItem());
                        else
                        {
                            //データ重複
                            LogFiles.WriteEventsLog(EventLogState.DATA_REGISTERED, item.FileName,
                                "[" + LogFiles.FormatFeild(4, new string[] { cmd + yy, cols[1], item.SD, item.ED }) + "]");
                            continue;
                        }
                        ConvBase[cmd][yy][cols[1]] = item;
                    }
                }
                else
                {
                    //ファイル存在不正
                    LogFiles.WriteEventsLog(EventLogState.FILE_OPEN_ERR, file);
                }
            }
            catch
            {
                //ファイル読込失敗　ファイル形式不正
                LogFiles.WriteEventsLog(EventLogState.FILE_READ_ERR, file);
                // Rows added before the failure stay in ConvBase.
                return;
            }
            finally
            {
                // The parser is closed whether the read succeeded or failed.
                if (parser != null)
                    parser.Close();
            }
        }

        /// <summary>
        /// Splits the code the same way LoadSource does, then calls the overload below.
        /// </summary>
        public static bool AddCmd(string cmd, string fd, CmdItem item, DATA_SOURCE ds)
        {
            string c, yy;

            //Four-bit 
            if ( cmd.Length == 2 )
            {
                c = cmd;
                yy = "";
            }
            else
            {
                c = cmd.Substring(0, 2);
                yy = cmd.Substring(2);
            }

            return AddCmd(c, yy, fd, item, ds);
        }

        public static bool AddCmd(string cmd, string yy, string fd, CmdItem item, DATA_SOURCE ds)
        {
            Dictionary<string, Dictionary<string, Dictionary<string, CmdItem>>> Data;

            if (ds == Global.DATA_SOURCE.BASE)
                Data = _convBase;
            else
                Data = _convResult;

            if (!Data.ContainsKey(cmd))
                Data.Add(cmd, new Dictionary<string, Dictionary<string, CmdItem>>());
            if (!Data[cmd].ContainsKey(yy))
                Data[cmd].Add(yy, new Dictionary<string, CmdItem>());
            if (!Data[cmd][yy].ContainsKey(fd))
                Data[cmd][yy].Add(fd, new CmdItem());
            // An entry with a non-empty SD counts as taken: false is returned and it is not
            // replaced. An entry with an empty SD is overwritten.
            if (Data[cmd][yy][fd].SD.Length != 0)
            {
                //データ重複
                return false;
            }

            Data[cmd][yy][fd] = item;

            // Only result additions are copied to ResultList, with the code joined back together,
            // for example "76"+"99" → "7699".
            if (ds == Global.DATA_SOURCE.RESULT)
                AddResultList(cmd + yy, fd, item.SD, item.ED);

            return true;
        }

        public static void DelCmd(string cmd, string fd, string sd, DATA_SOURCE ds)
        {
            string c, yy;

            //Four-bit 
            if (cmd.Length == 2)
            {
                c = cmd;
                yy = "";
            }
            else
            {
                c = cmd.Substring(0, 2);
                yy = cmd.Substring(2);
            }

            DelCmd(c, yy, fd, sd, ds);
        }

        public static void DelCmd(string cmd, string yy, string fd, string sd, DATA_SOURCE ds)
        {
            Dictionary<string, Dictionary<string, Dictionary<string, CmdItem>>> Data;

            if (ds == Global.DATA_SOURCE.BASE)
                Data = _convBase;
            else
                Data = _convResult;

            // Only the FD entry is removed. The cmd and yy dictionaries are kept even when they
            // become empty.
            if (IsAliveCmdData(cmd, yy, fd, ds))
            { 
                Data[cmd][yy].Remove(fd);
            }
        }

        public static bool IsAliveCmdData(string cmd, string yy, string fd, DATA_SOURCE ds)
        {
            Dictionary<string, Dictionary<string, Dictionary<string, CmdItem>>> Data;

            if (ds == Global.DATA_SOURCE.BASE)
                Data = _convBase;
            else
                Data = _convResult;

            // A null yy or fd acts as a wildcard, so only the levels above it are checked. For
            // example, ("76", null, null) is true if any "76" entry exists, and a null cmd always
            // gives false.
            if (cmd != null && Data.ContainsKey(cmd))
                if (yy == null || (Data[cmd].ContainsKey(yy) && (fd == null || Data[cmd][yy].ContainsKey(fd))))
                    return true;

            return false;
        }

        public static void AddResultList(string cmd, string fd, string sd, string ed)
        {
            ScriptFeilds add = new ScriptFeilds();
            add.CMD = cmd;
            add.FD = fd;
            add.SD = sd;
            add.ED = ed;

            try
            {
                // Results are grouped by the first two characters. A shorter cmd throws, the
                // exception is discarded, and nothing is added.
                cmd = cmd.Substring(0, 2);
                List<ScriptFeilds> list;
                if (!ResultList.ContainsKey(cmd))
                {
                    list = new List<ScriptFeilds>();
                }
                else
                {
                    list = ResultList[cmd];
                }
                list.Add(add);
                // Storing the list again matters only when it is new; an existing list was already
                // updated in place.
                ResultList[cmd] = list;
            }
            catch { }

        }

        /// <summary>
        /// The key is CMD.Data+YY.Data, then FD.Data, and a later pattern with the same key
        /// replaces the earlier one. Any exception, such as from a null part, is discarded.
        /// </summary>
        public static void AddCombineList(ConvPtn dc, Dictionary<string, Dictionary<string, ConvPtn>> list)
        {
            try
            {
                if (!list.ContainsKey(dc.CMD.Data + dc.YY.Data))
                    list.Add(dc.CMD.Data + dc.YY.Data, new Dictionary<string, ConvPtn>());
                if (!list[dc.CMD.Data + dc.YY.Data].ContainsKey(dc.FD.Data))
                    list[dc.CMD.Data + dc.YY.Data].Add(dc.FD.Data, new ConvPtn());

                list[dc.CMD.Data + dc.YY.Data][dc.FD.Data] = dc;
            }
            catch { }
        }

        public static bool AddCM7699List(string cmd, string yy, string fd, CmdItem item)
        {
            if (!ConvALLMach.ContainsKey(cmd))
                ConvALLMach.Add(cmd, new Dictionary<string, Dictionary<string, Dictionary<string, CmdItem>>>());
            if (!ConvALLMach[cmd].ContainsKey(yy))
                ConvALLMach[cmd].Add(yy, new Dictionary<string, Dictionary<string, CmdItem>>());
            if (!ConvALLMach[cmd][yy].ContainsKey(fd) )
                ConvALLMach[cmd][yy].Add(fd, new Dictionary<string, CmdItem>());

            // Only an exact repeat of code, yy, FD and SD returns false. The same FD with a
            // different SD is stored alongside.
            if (!ConvALLMach[cmd][yy][fd].ContainsKey(item.SD))
                ConvALLMach[cmd][yy][fd].Add(item.SD, new CmdItem());
            else
            {
                //データ重複
                return false;
            }

            ConvALLMach[cmd][yy][fd][item.SD] = item;

            return true;
        }
    }
}

/*
 * Runs script batches: a list file names CSV scripts, each script is run row by row, and the
 * outcome of each row is written to result and log files. Execute_LIST reads the list, works out
 * per-script output and log paths, calls Execute_CSV for each active row, and writes the message
 * text for that row's returned code back into it. Execute_CSV builds a CygnusFormat for each
 * script row and passes it to PBXTaskList. It then copies the rows added to the shared mRequest
 * list since its last cursor, and clears mRequest when it finishes. The handler methods below
 * record their outcome rows in mRequest and talk to the exchange through _Parent.PBXComm or an Slv
 * task. In both loops, MAT_ESTOP or 4099 ends the run early; otherwise the latest non-zero code
 * becomes the result.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Collections.Generic;

namespace MAT.Application
{
    #region Class CygnusMAT

    /// <summary>
    /// Start of class for the CygnusMAT.
    /// </summary>
    public partial class CygnusMAT : Interface.IMATtoCMD
    {
        #region [Method - Secondary level; process script]

        /// <summary>
        /// Batch file execution
        /// This is executed as pim.exe -lst "scriptfile" "logpath" "outputipath"
        /// </summary>
        /// <param name="file">script path</param>
        /// <param name="logpath">logging path</param>
        /// <param name="outpath">output path</param>
        /// <returns>result code (WinMAT error code</returns>
        private int Execute_LIST(string file, string logPath, string outPath, FileMode filemode)
        {
            // result keeps the latest non-zero code seen, while sub holds the code of the most
            // recent script run or of a setup failure; the finally block folds sub into result.
            int result = Const.MAT_NOERR;
            int sub = Const.MAT_NOERR;

            // Stays null unless the list file was read, so the finally block writes a log only
            // when there are rows to write.
            List<string[]> log_list = null;

            try
            {
                // Check if the folder paths follow the script filename.
                if (outPath.Length > 0) outPath = Path.Combine(outPath, Path.GetFileNameWithoutExtension(file) + "-Result");

                // Both folders get a subfolder named after the list file, e.g. list "C:\s\job.lst"
                // with logPath "D:\log" gives "D:\log\job-Result". An empty path turns off that
                // kind of file. A null path throws inside the try and ends as MAT_ESYSTEM.
                if (logPath.Length > 0) logPath = Path.Combine(logPath, Path.GetFileNameWithoutExtension(file) + "-Result");

                // Check if the script file exists.
                if (File.Exists(file))
                {

                    // Script names in the list are relative to the list file's own folder; they
                    // are combined with this folder when each one is run.
                    string folderpath = Path.GetDirectoryName(file);

                    // Each row is a string array. Column 0 is the script file name, and column 1
                    // is overwritten below with the result message. Rows are read with
                    // Encoding.Default but written back as Unicode.
                    List<string[]> script_list = NORREVO.Common.File.Script.Read(file, Encoding.Default);

                    if (script_list != null)
                    {
                        log_list = new List<string[]>();

                        // 1-based position in the list, counting comment rows too, so the busy
                        // message shows the row's place in the file.
                        int counter = 1;
                        foreach (string[] script in script_list)
                        {
                            // Rows with an empty first column or starting with "//" are not run
                            // and go to the log unchanged.
                            if (!string.IsNullOrEmpty(script[0]) && !script[0].StartsWith("//"))
                            {
                                // The total and the position are joined with "%" for MakeStrings,
                                // e.g. the third of five rows gives "5%3".
                                _Parent.BusyMessage(MakeMsg.MakeStrings(lng.MSG(48), script_list.Count + "%" + counter));

                                string outwork = string.Empty;
                                string logwork = string.Empty;

                                // Only the script's bare name is kept, e.g. "sub\b.csv" under
                                // "D:\out\job-Result" gives "D:\out\job-Result\b-result.csv"; the
                                // log gets "b-result.log" the same way.
                                if (outPath.Length > 0) outwork = Path.Combine(outPath, Path.GetFileNameWithoutExtension(script[0]) + "-result.csv");
                                if (logPath.Length > 0) logwork = Path.Combine(logPath, Path.GetFileNameWithoutExtension(script[0]) + "-result.log");

                                // The script path is resolved against the list's folder, so a list
                                // and its scripts can be moved together.
                                sub = Execute_CSV(Path.Combine(folderpath, script[0]), logwork, outwork, filemode);

                                // The same array from script_list is changed and added to
                                // log_list, so the log shows each script name next to its result
                                // text. A row with only one column throws here, and the run ends
                                // as MAT_ESYSTEM.
                                script[1] = ConvErrMsg(sub);

                                log_list.Add(script);
                            }
                            else
                            {
                                log_list.Add(script);
                            }

                            // A later success does not clear an earlier error, but a later failure
                            // replaces it. Comment rows reapply the previous sub, which result
                            // already holds.
                            if (sub != Const.MAT_NOERR) result = sub;

                            // A stop or 4099 ends the list at once; later rows are neither run nor
                            // logged.
                            if (sub == Const.MAT_ESTOP || sub == 4099)
                            {
                                break;
                            }

                            counter++;
                        }
                    }
                    else
                    {
                        // The reader returned null for an existing list file; the finally block
                        // copies this code into result.
                        sub = 4117;
                    }
                }
                else
                {
                    sub = 4104;
                }
            }
            catch
            {
                // Any exception ends here, including a malformed row. Rows already processed are
                // still in log_list and are still written by the finally block.
                sub = Const.MAT_ESYSTEM;
            }
            finally
            {
                // Covers the setup codes set above (4117, 4104, MAT_ESYSTEM), which never passed
                // through the loop's own update of result.
                if (sub != Const.MAT_NOERR) result = sub;

                if (log_list != null)
                {
                    // The log is named after the list with a .log extension, e.g. "job.lst" gives
                    // "...\job-Result\job.log". It is written with the caller's filemode. A failed
                    // write turns the result into 4112 unless result is MAT_ESTOP or sub is 4099.
                    if (logPath.Length > 0)
                    {
                        // ログデータ出力
                        if (!NORREVO.Common.File.Script.Write(Path.Combine(logPath, Path.GetFileName(Path.ChangeExtension(file, ".log"))), log_list, filemode, Encoding.Unicode))
                            if (result != Const.MAT_ESTOP && sub != 4099)
                                result = 4112;
                    }
                    // Drops the rows once they have been written; the arrays are shared with
                    // script_list, which goes out of scope here.
                    log_list.Clear();
                    log_list = null;
                }

            }

            // 0 (MAT_NOERR) only if no script and no setup step reported a code.
            return result;
        }


        /// <summary>
        /// スクリプト１件実行
        /// </summary>
        /// <param name="file">スクリプトファイル</param>
        /// <param name="logfile"></param>
        /// <param name="outfile"></param>
        /// <param name="filemode"></param>
        /// <returns></returns>
        private int Execute_CSV(string file, string logfile, string outfile, FileMode filemode)
        {
            // cdata holds the most recent row's code, and result keeps the latest non-zero one, as
            // in Execute_LIST.
            int cdata = Const.MAT_NOERR;

            int result = Const.MAT_NOERR;
            // Collects the output rows for this script; the finally block writes them only when it
            // is non-null.
            List<string[]> list = null;

            // Counts the mRequest entries already copied into list, so each row copies only what
            // its own command added. Example: row 1 leaves 2 entries (wkcurs becomes 2); row 2
            // adds 3, so indexes 2 to 4 are copied and wkcurs becomes 5.
            int wkcurs = 0;

            try
            {
                // スクリプトファイルが存在しなければ何もしない
                if (Path.GetDirectoryName(file).Length > 0
                    && (logfile.Length == 0 || CheckFile(logfile, "log"))
                    && (outfile.Length == 0 || CheckFile(outfile, "csv")))
                {

                    // Reached only if the script path has a directory part and each non-empty log
                    // or output path passes CheckFile for its extension; otherwise the code is
                    // 4117 and nothing is read.
                    if (File.Exists(file))
                    {

                        // Script rows need at least three columns (command, first data, second
                        // data); a shorter row throws and ends as MAT_ESYSTEM.
                        List<string[]> script_list = NORREVO.Common.File.Script.Read(file, Encoding.Default);

                        if (script_list != null)
                        {
                            list = new List<string[]>();

                            int counter = 1;
                            foreach (string[] script in script_list)
                            {
                                // Mode comes from column 2: empty gives 1, "CCC" gives 3, and any
                                // other text gives 2. A null column 2 is replaced with an empty
                                // string so that SD is never null.
                                int mode = 1;

                                if (!string.IsNullOrEmpty(script[2]))
                                {
                                    if (script[2] == "CCC")
                                    {
                                        mode = 3;
                                    }
                                    else
                                    {
                                        mode = 2;
                                    }
                                }
                                else
                                {
                                    script[2] = string.Empty;
                                }

                                // Blank rows and "//" rows go to the output unchanged, with their
                                // original columns, and no command is run.
                                if (!string.IsNullOrEmpty(script[0]) && !script[0].StartsWith("//"))
                                {
                                    // A fresh CygnusFormat for each row carries the mode, the
                                    // command and both data columns into PBXTaskList.
                                    MAT.Cygnus.CygnusFormat cy = new MAT.Cygnus.CygnusFormat();

                                    cy.MODE = (byte)mode;
                                    cy.CMD = script[0];
                                    cy.FD = script[1];
                                    cy.SD = script[2];
                                    // The rows written for this command are taken from mRequest
                                    // afterwards, not from cy, so what goes to the files is
                                    // whatever the handling code recorded there.
                                    cdata = PBXTaskList(cy, script[0]);

                                    // Integer percentage over all rows, comment rows included,
                                    // e.g. row 3 of 8 gives 300 / 8 = 37.
                                    _Parent.BusyProgressBarValue((counter * 100) / script_list.Count);

                                    // Each new entry becomes a five-column row: command, first
                                    // data, second data, result text and comment.
                                    for (int i = wkcurs; i < mRequest.Count; i++)
                                    {
                                        MAT.Cygnus.CygnusFormat cys = mRequest[i];
                                        List<string> wkword = new List<string>();
                                        wkword.Add(cys.CMDStr);
                                        wkword.Add(cys.FDStr);
                                        wkword.Add(cys.SDStr);
                                        wkword.Add(cys.EDStr);
                                        wkword.Add(cys.CommentStr);

                                        list.Add(wkword.ToArray());
                                    }

                                    // Moves the cursor past the entries just copied, so the next
                                    // row starts after them.
                                    wkcurs = mRequest.Count;
                                }
                                else
                                {
                                    list.Add(script);
                                }

                                counter++;

                                // Comment rows leave cdata unchanged, so they reapply the previous
                                // code, which result already holds.
                                if (cdata != Const.MAT_NOERR) result = cdata;

                                // A stop or 4099 ends this script. The rows copied so far are
                                // still written, and Execute_LIST then stops the whole list too.
                                if (cdata == Const.MAT_ESTOP || cdata == 4099)
                                {
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // The reader returned null for an existing script file.
                            cdata = 4117;
                        }
                    }
                    else
                    {
                        cdata = 4104;
                    }
                }
                else
                {
                    // The script path has no directory part, or a log or output name failed
                    // CheckFile.
                    cdata = 4117;
                }
            }
            catch
            {
                // Any exception, including a row that is too short, ends as MAT_ESYSTEM; rows
                // gathered so far are still written.
                cdata = Const.MAT_ESYSTEM;
            }
            finally
            {
                if (cdata != Const.MAT_NOERR) result = cdata;

                if (list != null)
                {
                    // The result CSV is always overwritten (FileMode.Create), while the log
                    // follows the caller's filemode; both get the same rows. Either write failing
                    // gives 4112 unless the run was stopped or ended with 4099.
                    if (outfile.Length > 0)
                    {
                        // 検査データ出力
                        if (!NORREVO.Common.File.Script.Write(outfile, list, FileMode.Create, Encoding.Unicode))
                            if (result != Const.MAT_ESTOP && result != 4099)
                                result = 4112;
                    }
                    // ログデータ出力
                    if (logfile.Length > 0)
                    {
                        if (!NORREVO.Common.File.Script.Write(logfile, list, filemode, Encoding.Unicode))
                            if (result != Const.MAT_ESTOP && result != 4099)
                                result = 4112;
                    }
                }

                // Runs on every path, so the next script starts with an empty mRequest, which
                // matches wkcurs starting at 0.
                mRequest.Clear();
            }

            return result;
        }
        #endregion

        #region [Method - Thirdly level; process command]

        /// <summary>
        /// OFFICEDATA_SAVE process (To save office data in single SYD file - Move to restricted user mode only)
        /// </summary>
        /// <param name="cy"></param>
        /// <returns></returns>
        private int OfficeDataSAVE(MAT.Cygnus.CygnusFormat cy)
        {
            // Default code; each branch below replaces it, and the finally block records whatever
            // code is left.
            int result = Const.MAT_ESYSTEM;
            try
            {
                // SD must name the target .syd file; an empty SD gives 4100, and a name that fails
                // CheckFile gives 4117.
                if (cy.SD.Length == 0)
                {
                    result = 4100;
                }
                else if (!CheckFile(cy.SDStr, "syd"))
                {
                    result = 4117;
                }
                else
                {
                    // The request constructor argument is not explained here; ReadFaultDisplay
                    // builds the same request type with item 192.
                    MAT.Cygnus.SLVREQUEST req = new MAT.Cygnus.SLVREQUEST(2);

                    string[] st;
                    if (cy.FD.Length == 0)
                    {
                        // An empty FD selects these six numbers; otherwise FD is split on commas,
                        // e.g. "3,1".
                        st = new string[] { "1", "2", "3", "4", "80", "81" };
                    }
                    else
                    {
                        st = cy.FD.Split(',');
                    }

                    List<int> kokoCheck = new List<int>();

                    string ofcWork = string.Empty;

                    foreach (string ofc in st)
                    {
                        if (ofc.Length > 0)
                        {
                            // Empty items such as the middle of "1,,2" are skipped. A non-numeric
                            // item throws, and the command ends as MAT_ESYSTEM.
                            int ofcData = Convert.ToInt32(ofc);

                            // Duplicates are added only once, in first-seen order, e.g. "3,1,3"
                            // adds item 192 with 3 and then 1.
                            if (!kokoCheck.Contains(ofcData))
                            {
                                if (ofcWork.Length > 0)
                                    ofcWork = ofcWork + "," + ofcData.ToString();
                                else
                                    ofcWork = ofcData.ToString();

                                req.AddtoList(192, ofcData);

                                kokoCheck.Add(ofcData);
                            }
                        }
                    }

                    kokoCheck.Clear(); kokoCheck = null;

                    // The folder of the target file is checked with IsFolder before anything is
                    // sent; if the check fails the code is 4117.
                    if (NORREVO.Common.File.Script.IsFolder(Path.GetDirectoryName(cy.SD), true))
                    {
                        // The name returned by SetFileStringAddDateTime replaces cy.SD, so the
                        // recorded row shows the file name actually handed to the request.
                        string savefile = SetFileStringAddDateTime(cy.SD);
                        cy.SD = savefile;

                        req.FileName = cy.SD;
                        req.OfficeName = new byte[] { };
                        req.ConnectionAccount = _Request.ConnectionAccount;

                        Slv run = new Slv(_Parent);

                        // The Slv task result becomes the command result as it is.
                        result = run.TaskList(req);
                    }
                    else
                    {
                        result = 4117;
                    }
                }
            }
            catch
            {
                result = Const.MAT_ESYSTEM;
            }
            finally
            {
                // Runs on every path, exceptions included, so each call adds exactly one outcome
                // row with the code and its message text.
                cy.MSGCode = result;
                cy.ED = ConvErrMsg(result);
                mRequest.AddtoList(cy);
            }

            return result;
        }

        /// <summary>
        /// OFFICEDATA_LOAD process (load office data from a single SYD file)
        /// </summary>
        /// <param name="cy"></param>
        /// <returns></returns>
        private int OfficeDataLOAD(MAT.Cygnus.CygnusFormat cy)
        {
            // Default code; every branch below assigns its own.
            int result = Const.MAT_ESYSTEM;
            try
            {
                if (cy.SD.Length == 0)
                {
                    result = 4100;
                }
                else
                {
                    string syldatafile = cy.SD;

                    // Existence is checked before the name. The extension test lowercases the
                    // name, so ".SYD" passes, and a bare file name with no folder gives 4117.
                    if (!File.Exists(syldatafile))
                    {
                        result = 4104;
                    }
                    else if (Path.GetDirectoryName(syldatafile).Length == 0 || ".syd" != Path.GetExtension(syldatafile.ToLower()))
                    {
                        result = 4117;
                    }
                    else
                    {
                        // Unlike the save request, no item list or office name is set; only the
                        // file and the connection account are passed.
                        MAT.Cygnus.SLVREQUEST req = new MAT.Cygnus.SLVREQUEST(3);

                        req.FileName = syldatafile;
                        req.ConnectionAccount = _Request.ConnectionAccount;

                        Slv run = new Slv(_Parent);

                        result = run.TaskList(req);
                    }
                }
            }
            catch
            {
                result = Const.MAT_ESYSTEM;
            }
            finally
            {
                // Always records one row, as in OfficeDataSAVE.
                cy.MSGCode = result;
                cy.ED = ConvErrMsg(result);
                mRequest.AddtoList(cy);
            }

            return result;
        }

        /// <summary>
        /// OFFICEDATA_VERIFY process (Run SYD file inspection - Move to Restricted User Mode only)
        /// </summary>
        /// <param name="cy"></param>
        /// <returns></returns>
        private int OfficeDataVerify(MAT.Cygnus.CygnusFormat cy)
        {
            int result = Const.MAT_ESYSTEM;
            // Filled by the verify task through ref; a value above 0 changes how the row's message
            // text is built.
            long ed = 0;
            try
            {
                if (cy.SD.Length == 0)
                {
                    result = 4100;
                }
                else
                {
                    // Same checks as OfficeDataLOAD: the file must exist (4104), and it must have
                    // a folder part and a .syd extension in any case (4117).
                    string syldatafile = cy.SD;

                    if (!File.Exists(syldatafile))
                    {
                        result = 4104;
                    }
                    else if (Path.GetDirectoryName(syldatafile).Length == 0 || ".syd" != Path.GetExtension(syldatafile.ToLower()))
                    {
                        result = 4117;
                    }
                    else
                    {
                        MAT.Cygnus.SLVREQUEST req = new MAT.Cygnus.SLVREQUEST(4);

                        req.FileName = syldatafile;
                        req.ConnectionAccount = _Request.ConnectionAccount;
                        // The verify log goes under the application folder and is named after the
                        // connection account, e.g. account "A1" gives
                        // "...\pbxfiles\A1-Verify.log".
                        req.VerifyLogFileName = string.Format(@"{0}\pbxfiles\{1}-Verify.log", NORREVO.OPProperties.AppFullPath, _Request.ConnectionAccount);

                        // The folder is created only if missing; a failure to create it is
                        // ignored, and the task runs anyway.
                        if (!System.IO.Directory.Exists(NORREVO.OPProperties.AppFullPath + @"\pbxfiles"))
                        {
                            try
                            {
                                System.IO.Directory.CreateDirectory(NORREVO.OPProperties.AppFullPath + @"\pbxfiles");
                            }
                            catch { }
                        }

                        Slv run = new Slv(_Parent);

                        // This overload also returns the count read into ed.
                        result = run.TaskList(req, ref ed);

                    }
                }
            }
            catch
            {
                // Reset so that an exception always shows the error text rather than a partial
                // count.
                ed = 0;
                result = Const.MAT_ESYSTEM;
            }
            finally
            {
                // When ed is above 0, the message text is lng.MSG(47) followed by the number, e.g.
                // "<text> 5", while MSGCode still carries result. Otherwise the text is the
                // message for result.
                if (ed > 0)
                {
                    cy.ED = lng.MSG(47) + " " + ed;
                }
                else
                {
                    cy.ED = ConvErrMsg(result);
                }

                cy.MSGCode = result;

                mRequest.AddtoList(cy);
            }

            return result;
        }

        /// <summary>
        ///OPERATIONDATA_BACKUP process (run the backup of installation and operating data)
        /// </summary>
        /// <param name="cy"></param>
        /// <returns></returns>
        private int PBXBackUp(MAT.Cygnus.CygnusFormat cy, bool flag)
        {
            // result ends up holding the code of the last send, or 4128 when the final status
            // check fails.
            int result = Const.MAT_NOERR;
            string pbxretern = string.Empty;

            MAT.Cygnus.CygnusFormat cy0 = cy;

            Cygnus.CygnusDataMethod cqm;

            // Busy display on; every exit from this method sets BusyType(0) before returning.
            _Parent.BusyMessage(lng.MSG(28));
            _Parent.BusyType(99);


            //Run the backup of installation and operating data.
            cqm = new Cygnus.CygnusDataMethod();
            // One start request is sent. A transport error or a non-zero ErrCD records 4128 in the
            // row and returns at once.
            cqm.Add((byte)0x02, "EC6", "0", "0");
            result = _Parent.PBXComm.MATtoSend(cqm);
            if (result == Const.MAT_NOERR)
            {
                if (cqm.ErrCD != 0)
                {
                    cy0.MSGCode = 4128;
                    cy0.ED = ConvErrMsg(4128);
                    mRequest.AddtoList(cy0);
                    _Parent.BusyType(0);
                    // On this path the row shows 4128 but the method returns MAT_ESYSTEM.
                    return Const.MAT_ESYSTEM;
                }
            }
            else
            {
                cy0.MSGCode = 4128;
                cy0.ED = ConvErrMsg(4128);
                mRequest.AddtoList(cy0);
                _Parent.BusyType(0);
                return result;
            }

            //Confirm the server status.
            DateTime stdate = DateTime.Now;
            // Polls for up to 3600 seconds. Each pass blocks the thread for one second at its end,
            // plus one more second when the second query is made.
            long ctime = 3600;
            long edtime = 0;

            while (edtime < ctime)
            {
                cqm = new Cygnus.CygnusDataMethod();
                cqm.Add((byte)0x01, "EC6", "0");
                result = _Parent.PBXComm.MATtoSend(cqm);
                // The second query is sent only when the first one succeeds with ErrCD -1 and SD
                // "3". Until then pbxretern stays as it was, e.g. empty if status "3" never comes.
                if (result == Const.MAT_NOERR && cqm.ErrCD == -1 && cqm.SDStr == "3")
                {
                    Thread.Sleep(1000);

                    cqm = new Cygnus.CygnusDataMethod();
                    cqm.Add((byte)0x01, "EC6", "1");
                    result = _Parent.PBXComm.MATtoSend(cqm);
                    // Only "FFFFFFFF" from a successful send ends polling early. Any other reply
                    // is kept in pbxretern and polling goes on.
                    if (result == Const.MAT_NOERR & cqm.SDStr == "FFFFFFFF")
                    {
                        pbxretern = cqm.SDStr;
                        break;
                    }
                    else
                    {
                        pbxretern = cqm.SDStr;
                    }

                    // MAT_ESTOP from the second query stops polling at once.
                    if (result == Const.MAT_ESTOP) break;
                }

                // MAT_ESTOP from the first query stops polling at once. Other transport errors do
                // not stop it, and a later successful send replaces result.
                if (result == Const.MAT_ESTOP) break;

                TimeSpan sp = DateTime.Now - stdate;
                edtime = (long)sp.TotalSeconds;

                Thread.Sleep(1000);
            }

            // Looks at the result of the last send, so a transport error on the final pass is
            // recorded as that error instead of as a timeout.
            if (result == Const.MAT_NOERR)
            {
                // Success: the row's SD is replaced with the final status string. The row is added
                // only when flag is true, so callers can hide the success row.
                if (pbxretern == "FFFFFFFF")
                {
                    cy0.MSGCode = result;
                    cy0.ED = ConvErrMsg(result);
                    cy0.SD = pbxretern;
                    if (flag) mRequest.AddtoList(cy0);
                }
                else
                {
                    cy0.MSGCode = 4128;
                    cy0.ED = ConvErrMsg(4128);
                    // A timeout or a final status other than "FFFFFFFF" is shown as 4128, with
                    // 4097 text in SD, and 4128 is returned.
                    cy0.SD = ConvErrMsg(4097);
                    mRequest.AddtoList(cy0);
                    result = 4128;
                }
            }
            else
            {
                // Covers MAT_ESTOP and any transport error left from the last pass.
                cy0.MSGCode = result;
                cy0.ED = ConvErrMsg(result);
                mRequest.AddtoList(cy0);
            }

            _Parent.BusyType(0);

            return result;
        }


        /// <summary>
        /// Process Backup of running data（Move to frmReset (temporary suspension function)）
        /// </summary>
        /// <returns>Return value(Integer);0:Normal termination, Otherwise: Error number</returns>
        private int PBXDataCopy(MAT.Cygnus.CygnusFormat cy)
        {
            // Busy state and row recording follow the same pattern as PBXBackUp: each exit adds
            // one row to mRequest and sets BusyType(0).
            int result = Const.MAT_NOERR;

            MAT.Cygnus.CygnusFormat cy0 = cy;

            Cygnus.CygnusDataMethod cqm;

            _Parent.BusyMessage(lng.MSG(44));
            _Parent.BusyType(99);

            //判定対象号機を取得
            string fd = "";
            string wordfd = cy.FD;
            int fdset = 0;
            // Target unit from FD: empty gives "00", and a number from 2 to 50 gives two digits,
            // e.g. "7" gives "07". Any other value, such as "1", "51" or text, records and returns
            // 4100.
            if (wordfd.Length == 0)
            {
                fd = "00";
            }
            else if (int.TryParse(wordfd, out fdset))
            {
                if (fdset >= 2 && fdset <= 50)
                {
                    fd = fdset.ToString("d2");
                }
                else
                {
                    cy0.MSGCode = 4100;
                    cy0.ED = ConvErrMsg(cy0.MSGCode);
                    mRequest.AddtoList(cy0);
                    _Parent.BusyType(0);
                    return cy0.MSGCode;
                }
            }
            else
            {
                cy0.MSGCode = 4100;
                cy0.ED = ConvErrMsg(cy0.MSGCode);
                mRequest.AddtoList(cy0);
                _Parent.BusyType(0);
                return cy0.MSGCode;
            }

            //状態をチェックする（通信コマンド）
            result = ChkPBXDataCopyST(fd, 180);
            if (result != Const.MAT_NOERR)
            {
                cy0.MSGCode = result;
                cy0.ED = ConvErrMsg(result);
                mRequest.AddtoList(cy0);
                _Parent.BusyType(0);
                return result;
            }

            //運転バックアップ実行（通信コマンド）
            _Parent.BusyMessage(lng.MSG(43));
            cqm = new Cygnus.CygnusDataMethod();
            // Starts the copy for the chosen unit with "0" as the second data field.
            cqm.Add((byte)0x02, "EC8", fd, "0");
            result = _Parent.PBXComm.MATtoSend(cqm);
            if (result == Const.MAT_NOERR)
            {
                if (cqm.ErrCD != 0)
                {
                    cy0.MSGCode = cqm.ErrCD;
                    cy0.ED = ConvErrMsg(cqm.ErrCD);
                    mRequest.AddtoList(cy0);
                    _Parent.BusyType(0);
                    // This path returns the exchange error code that the row records.
                    return cqm.ErrCD;
                }
            }
            else
            {
                // A transport error while starting is recorded and returned as it is.
                cy0.MSGCode = result;
                cy0.ED = ConvErrMsg(result);
                mRequest.AddtoList(cy0);
                _Parent.BusyType(0);
                return result;
            }

            //状態をチェックする（通信コマンド）
            result = ChkPBXDataCopyST(fd, 3600);

            // The second check waits up to 3600 seconds; its code, success or not, is both
            // recorded and returned.
            cy0.MSGCode = result;
            cy0.ED = ConvErrMsg(result);
            mRequest.AddtoList(cy0);
            _Parent.BusyType(0);

            return result;

        }

        /// <summary>
        /// Post - Copy Status Confirm Process
        /// </summary>
        /// <param name="argFD">Target Office</param>
        /// <param name="Timer">Time to wait</param>
        /// <returns>WinMAT Error code</returns>
        private int ChkPBXDataCopyST(string argFD, long Timer)
        {

            // Polls the EC8 status of argFD about once a second until status "3", an exchange
            // error, a stop, or Timer seconds have passed.
            int result = Const.MAT_NOERR;

            string cycdata = "";
            // Elapsed time is measured from here, so the time spent inside each send counts toward
            // Timer.
            DateTime firsttime = DateTime.Now;
            long targettime = Timer;
            long elapsedtime = 0;

            Cygnus.CygnusDataMethod cqm;

            //状態をチェックする（通信コマンド）
            while (elapsedtime < targettime)
            {
                // The sleep comes first, so the first query is sent about a second after the call.
                Thread.Sleep(1000);

                cqm = new Cygnus.CygnusDataMethod();
                cqm.Add((byte)0x01, "EC8", argFD);
                result = _Parent.PBXComm.MATtoSend(cqm);
                if (result == Const.MAT_NOERR)
                {
                    cycdata = cqm.SDStr;
                    // Any ErrCD other than -1 is taken as the result and ends polling.
                    if (cqm.ErrCD != -1)
                    {
                        result = cqm.ErrCD;
                        break;
                    }
                }
                else
                {
                    // A stop ends polling. Other transport errors keep polling, and the next
                    // successful send resets result.
                    if (result == Const.MAT_ESTOP)
                        break;
                }

                // cycdata keeps the SD of the last successful reply, so a failed send does not
                // clear a status seen earlier.
                if (cycdata == "3")
                    break;

                TimeSpan sp = DateTime.Now - firsttime;
                elapsedtime = (long)sp.TotalSeconds;
            }

            if (result == Const.MAT_NOERR)
            {
                // Timeout: e.g. with Timer 180 and no "3" reply, result becomes 4097. A Timer of 0
                // or less skips the loop and also gives 4097. A transport error left on the last
                // pass is returned as it is.
                if (cycdata != "3")
                    result = 4097;
            }

            return result;
        }

        /// <summary>
        /// Wait process
        /// </summary>
        /// <param name="cy"></param>
        /// <returns></returns>
        private int Wait(MAT.Cygnus.CygnusFormat cy)
        {
            int result;
            int seconds;
            string word;

            MAT.Cygnus.CygnusFormat cy0 = cy;

            // FD holds the wait time in seconds. Empty gives 4100 and non-numeric text gives 131;
            // each records a row and returns without waiting.
            word = cy.FD;        //待機時間(sec)
            if (word.Length == 0)
            {
                cy0.MSGCode = 4100;
                cy0.ED = ConvErrMsg(cy0.MSGCode);
                mRequest.AddtoList(cy0);
                return 4100;
            }
            else if (!int.TryParse(word, out seconds))
            {
                cy0.MSGCode = 131;
                cy0.ED = ConvErrMsg(cy0.MSGCode);
                mRequest.AddtoList(cy0);
                return 131;
            }
            else
            {
                // The wait is clamped to 1 to 300 seconds and written back to FD, so the row shows
                // the value used, e.g. "0" becomes 1 and "900" becomes 300.
                if (seconds <= 0)
                {
                    seconds = 1;
                    cy0.FD = seconds.ToString();
                }
                if (seconds > 300)
                {
                    seconds = 300;
                    cy0.FD = seconds.ToString();
                }
            }

            // A bare 0x00 command is sent before waiting; its result is not checked.
            Cygnus.CygnusDataMethod cqm = new Cygnus.CygnusDataMethod();
            cqm.Add((byte)0x00);
            _Parent.PBXComm.MATtoSend(cqm);

            // MAT_ESTOP and MAT_NOERR are recorded and returned as they are. Every other result,
            // 4097 included, is recorded and returned as MAT_ESYSTEM.
            result = _Parent.PBXComm.MATWait(seconds);
            switch (result)
            {
                case Const.MAT_ESTOP:
                    cy0.MSGCode = Const.MAT_ESTOP;
                    cy0.ED = ConvErrMsg(Const.MAT_ESTOP);
                    mRequest.AddtoList(cy0);
                    break;
                case Const.MAT_NOERR:
                    cy0.MSGCode = Const.MAT_NOERR;
                    cy0.ED = ConvErrMsg(Const.MAT_NOERR);
                    mRequest.AddtoList(cy0);
                    break;
                case 4097:
                default:
                    cy0.MSGCode = Const.MAT_ESYSTEM;
                    cy0.ED = ConvErrMsg(Const.MAT_ESYSTEM);
                    mRequest.AddtoList(cy0);
                    result = Const.MAT_ESYSTEM;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Process PBX time
        /// </summary>
        /// <param name="cy"></param>
        /// <returns></returns>
        private int PBXSetdatetime(MAT.Cygnus.CygnusFormat cy)
        {
            int result = Const.MAT_NOERR;

            MAT.Cygnus.CygnusFormat cy0;
            string sd = cy.FD;
            // Only "PC" is accepted as a time source. An empty FD records a 4100 row while the
            // method returns 131; any other value records and returns 131.
            switch (sd)
            {
                case "PC":
                    result = PBXSetdatetimePC(cy);
                    break;
                case "":
                    cy0 = cy;
                    cy0.MSGCode = 4100;
                    cy0.ED = ConvErrMsg(cy0.MSGCode);
                    mRequest.AddtoList(cy0);
                    result = 131;
                    break;
                default:
                    cy0 = cy;
                    cy0.MSGCode = 131;
                    cy0.ED = ConvErrMsg(cy0.MSGCode);
                    mRequest.AddtoList(cy0);
                    result = 131;
                    break;
            }

            return result;
        }

        /// <summary>
        /// SETDATETIME-PC process (Time setting using the system clock of PIM PC)
        /// </summary>
        /// <param name="cy"></param>
        /// <returns></returns>
        private int PBXSetdatetimePC(MAT.Cygnus.CygnusFormat cy)
        {
            int result = Const.MAT_NOERR;
            // One clock reading feeds all three sends, so the year, date and time parts come from
            // the same moment.
            DateTime dt = System.DateTime.Now;
            string sd = "";
            // Three sends of command "02" with FD "0", "1" and "2". They carry the year in full,
            // then month, day and day of week as MMDDWW (Sunday is "00"), then HHMMSS on a 24-hour
            // clock, e.g. 14:05:09 becomes "140509".
            for (int i = 0; i < 3; i++)
            {
                Cygnus.CygnusDataMethod cqm = new Cygnus.CygnusDataMethod();
                // Each send records its own new row built from the reply; the incoming cy row is
                // not added.
                MAT.Cygnus.CygnusFormat cy0 = new MAT.Cygnus.CygnusFormat();

                switch (i)
                {
                    case 0:
                        sd = dt.Year.ToString();
                        break;
                    case 1:
                        sd = dt.Month.ToString("00") + dt.Day.ToString("00") + ((int)dt.DayOfWeek).ToString("00");
                        break;
                    case 2:
                        sd = dt.Hour.ToString("00") + dt.Minute.ToString("00") + dt.Second.ToString("00");
                        break;
                }

                cqm.Add((byte)0x02, "02", i.ToString(), sd);
                // The first failing send ends the method with its code. Parts already sent are not
                // undone, so the exchange may hold only part of the new time.
                result = _Parent.PBXComm.MATtoSend(cqm);
                switch (result)
                {
                    case Const.MAT_NOERR:
                        cy0.CMDStr = cqm.CMDStr;
                        cy0.FDStr = cqm.FDStr;
                        cy0.SD = cqm.SDStr;
                        cy0.MSGCode = result;
                        cy0.ED = ConvErrMsg(result);
                        mRequest.AddtoList(cy0);
                        break;
                    case Const.MAT_ESTOP:
                        cy0.CMDStr = cqm.CMDStr;
                        cy0.FDStr = cqm.FDStr;
                        cy0.SD = cqm.SDStr;
                        cy0.MSGCode = Const.MAT_ESTOP;
                        cy0.ED = ConvErrMsg(result);
                        mRequest.AddtoList(cy0);
                        return result;
                    default:
                        cy0.CMDStr = cqm.CMDStr;
                        cy0.FDStr = cqm.FDStr;
                        cy0.SD = cqm.SDStr;
                        cy0.MSGCode = result;
                        cy0.ED = ConvErrMsg(result);
                        mRequest.AddtoList(cy0);
                        return result;
                }
            }

            return result;
        }

        /// <summary>
        /// FAULTDISPLAY process (run a list of troubles on the target unit)
        /// </summary>
        /// <param name="cy"></param>
        /// <returns></returns>
        private int PBXFaultDisplay(MAT.Cygnus.CygnusFormat cy)
        {
            int result;
            string newfaultdata = "";

            // The incoming row is not recorded itself; each exit copies CMD, FD and SD into this
            // new row, adds it, and sets BusyType(0).
            MAT.Cygnus.CygnusFormat cy0 = new MAT.Cygnus.CygnusFormat();

            _Parent.BusyMessage(NORREVO.Common.Message.GetMessage("D001"));
            _Parent.BusyType(99);

            // SD names the CSV to produce. An empty SD gives 4100, and a name that fails CheckFile
            // gives 4117.
            if (cy.SD.Length == 0)
            {
                cy0.CMD = cy.CMD;
                cy0.FD = cy.FD;
                cy0.SD = cy.SD;
                cy0.MSGCode = 4100;
                cy0.ED = ConvErrMsg(cy0.MSGCode);
                mRequest.AddtoList(cy0);
                _Parent.BusyType(0);
                return 4100;
            }
            else if (!CheckFile(cy.SD, "csv"))
            {
                cy0.CMD = cy.CMD;
                cy0.FD = cy.FD;
                cy0.SD = cy.SD;
                cy0.MSGCode = 4117;
                cy0.ED = ConvErrMsg(cy0.MSGCode);
                mRequest.AddtoList(cy0);
                _Parent.BusyType(0);
                return 4117;
            }

            //EA0-0 read (Abnormal management information read (overall))
            result = ReadEA0_0(ref newfaultdata);
            if (result != Const.MAT_NOERR)
            {
                cy0.CMD = cy.CMD;
                cy0.FD = cy.FD;
                cy0.SD = cy.SD;
                cy0.MSGCode = result;
                cy0.ED = ConvErrMsg(cy0.MSGCode);
                mRequest.AddtoList(cy0);
                _Parent.BusyType(0);
                return result;
            }

            //The alarm page file is sent from OPE4-4 to PIM PC.
            string faultdir = NORREVO.OPProperties.AppFullPath + @"\Temp\" + Path.GetRandomFileName();

            // Transfers the alarm data through an Slv task; any non-zero code is recorded and
            // returned.
            result = ReadFaultDisplay(faultdir);
            if (result != Const.MAT_NOERR)
            {
                cy0.CMD = cy.CMD;
                cy0.FD = cy.FD;
                cy0.SD = cy.SD;
                cy0.MSGCode = result;
                cy0.ED = ConvErrMsg(cy0.MSGCode);
                mRequest.AddtoList(cy0);
                _Parent.BusyType(0);
                return result;
            }

            string faultfilename = NORREVO.OPProperties.AppFullPath + @"\Temp\" + Path.GetRandomFileName();

            // Builds a binary database at a second random Temp name from the transferred data and
            // the newest record; a non-zero return gives MAT_ESYSTEM.
            NorreVo.FaultDisplay.FaultDB makedb = new NorreVo.FaultDisplay.FaultDB(faultfilename);
            if (makedb.MakeBinaryDB(faultdir, newfaultdata) != 0)
            {
                cy0.CMD = cy.CMD;
                cy0.FD = cy.FD;
                cy0.SD = cy.SD;
                cy0.MSGCode = Const.MAT_ESYSTEM;
                cy0.ED = ConvErrMsg(cy0.MSGCode);
                mRequest.AddtoList(cy0);
                _Parent.BusyType(0);
                return Const.MAT_ESYSTEM;
            }

            string outname = cy.SD;

            // The recorded SD is the name after SetFileStringAddDateTime, which is the file
            // MakeFaultList writes.
            outname = SetFileStringAddDateTime(outname);

            // On success the row shows no error while the method returns 4096. On failure both the
            // row and the return value are 4117.
            if (MakeFaultList(faultfilename, outname) == 0)
            {
                cy0.CMD = cy.CMD;
                cy0.FD = cy.FD;
                cy0.SD = outname;
                cy0.MSGCode = Const.MAT_NOERR;
                cy0.ED = ConvErrMsg(cy0.MSGCode);
                result = 4096;
            }
            else
            {
                cy0.CMD = cy.CMD;
                cy0.FD = cy.FD;
                cy0.SD = outname;
                cy0.MSGCode = 4117;
                cy0.ED = ConvErrMsg(cy0.MSGCode);
                result = 4117;
            }

            mRequest.AddtoList(cy0);

            _Parent.BusyType(0);

            return result;
        }

        /// <summary>
        /// EA0-0 read (tagging alarm information read (overall) EA0-0 read process (taking alarm information read (overall))
        /// </summary>
        /// <param name="newfaultmsg">Return value of the latest fault record"</param>
        /// <returns>MAT Return code</returns>
        private int ReadEA0_0(ref string newfaultmsg)
        {
            int result;
            Cygnus.CygnusDataMethod cqm = new Cygnus.CygnusDataMethod();
            cqm.Add((byte)0x01, "EA0", "0");
            // On a successful send, an ErrCD of -1 puts the reply's SD in newfaultmsg, and any
            // other ErrCD becomes the result. On a transport error newfaultmsg keeps its value and
            // the transport code is returned.
            result = _Parent.PBXComm.MATtoSend(cqm);
            if (result == Const.MAT_NOERR)
            {
                newfaultmsg = "";
                if (cqm.ErrCD == -1)
                {
                    newfaultmsg = cqm.SDStr;
                }
                else
                {
                    result = cqm.ErrCD;
                }
            }

            return result;
        }

        /// <summary>
        /// ReadFTIM process (Read the exchange of alarm information (previous 200 cases))
        /// </summary>
        /// <param name="filename">Transmission file</param>
        /// <returns>WinMAT Error code</returns>
        private int ReadFaultDisplay(string filename)
        {
            int result;

            // Same request type and item 192 as the office save, here with value 200 and a 31-byte
            // zeroed office name.
            MAT.Cygnus.SLVREQUEST req = new MAT.Cygnus.SLVREQUEST(2);
            req.BusyMessage = NORREVO.Common.Message.GetMessage("D001");
            req.AddtoList(192, Convert.ToInt32("200"));
            req.OfficeName = new byte[31];
            req.FileName = filename;

            Slv run = new Slv(_Parent);

            // The Slv task writes the transferred data to filename and returns its code as it is.
            result = run.TaskList(req);

            return result;
        }

        
        /// <summary>
        /// Create alarm list（binary) →（CSV)(With 2193)
        /// </summary>
        /// <param name="binname"></param>
        /// <param name="csvname"></param>
        /// <returns></returns>
        private int MakeFaultList(string binname, string csvname)
        {
            // Returns 0 when both files are written and 1 when writing fails. Read errors are only
            // printed to the console, and the rows read before the error are kept.
            int result = 0;
            StringBuilder csvData = new StringBuilder();
            StringBuilder lstOutHTML = new StringBuilder();

            lstOutHTML.AppendLine("<html><head>");
            lstOutHTML.AppendLine("<TITLE>" + NorreVo.FaultDisplay.Message.GetMessage("TITLE_FAULT") + "</TITLE>");
            lstOutHTML.AppendLine(@"<META http-equiv=Content-Type content=""text/html; charset=utf-8"">");
            lstOutHTML.AppendLine(CreateHTMLStyle());
            lstOutHTML.AppendLine("</head>");
            lstOutHTML.AppendLine("<body>");

            lstOutHTML.AppendLine("<table class='title' border=1>" +
                             "<tr>" +
                             "<td colspan=2>" + NorreVo.FaultDisplay.Message.GetMessage("TITLE_FAULT") + "</td>" +
                             "</tr>" +
                             "</table>");

            lstOutHTML.AppendLine("</br>");
            lstOutHTML.AppendLine("<table class='grid'>");
            lstOutHTML.AppendLine("<tr>" +
                "<td>" + NorreVo.FaultDisplay.Message.GetMessage("PCPROVERSION") + "</td><td>" + System.Windows.Forms.Application.ProductVersion + "</td>" +
                "</tr>");
            lstOutHTML.AppendLine("<tr>" +
                "<td>" + NorreVo.FaultDisplay.Message.GetMessage("CONNECT_ACCOUNT") + "</td><td>" + _Request.ConnectionAccount + "</td>" +
                "</tr>");
            lstOutHTML.AppendLine("<tr>" +
                "<td>" + NorreVo.FaultDisplay.Message.GetMessage("READ_DATETIME") + "</td><td>" + DateTime.Now.ToString() + "</td>" +
                "</tr>");
            lstOutHTML.AppendLine("<tr>" +
                "<td>" + NorreVo.FaultDisplay.Message.GetMessage("SYSTEMVERSION") + "</td>" +
                "<td>SC-" + NORREVO.OPProperties.ConnectUnitProgSC + " " +
                NORREVO.OPProperties.ConnectUnitProgVer + "-" +
                NORREVO.OPProperties.ConnectUnitProgRev + "</td>" +
                "</tr>");
            lstOutHTML.AppendLine("</table>");

            lstOutHTML.AppendLine("<br>");

            lstOutHTML.AppendLine("<TABLE class='grid'>");
            lstOutHTML.AppendLine("<TBODY>");
            lstOutHTML.AppendLine("<TR>" +
                "<TH>" + NorreVo.FaultDisplay.Message.GetMessage("HEAD_NO") + "</TH>" +
                "<TH>" + NorreVo.FaultDisplay.Message.GetMessage("HEAD_DATE") + "</TH>" +
                "<TH>" + NorreVo.FaultDisplay.Message.GetMessage("HEAD_FK") + "</TH>" +
                "<TH>" + NorreVo.FaultDisplay.Message.GetMessage("HEAD_ALARM") + "</TH>" +
                "<TH>" + NorreVo.FaultDisplay.Message.GetMessage("HEAD_USC") + "</TH>" +
                "<TH>" + NorreVo.FaultDisplay.Message.GetMessage("HEAD_DETAIL") + "</TH>" +
                "</TR>");

            try
            {
                // The binary file is a run of fixed 128-byte records. Record i starts at byte i *
                // 128, and a short tail is ignored, e.g. a 300-byte file gives two records and the
                // last 44 bytes are dropped.
                using (FileStream fs = new FileStream(binname, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    NorreVo.FaultDisplay.AnalyzeFault afmd = new NorreVo.FaultDisplay.AnalyzeFault();
                    byte[] byBuffer = new byte[128];
                    int i = 0;

                    while (true)
                    {
                        if (fs.Length <= (i * 128))
                            break;

                        fs.Position = (i * 128);
                        if (fs.Read(byBuffer, 0, 128) < 128)
                            break;

                        // Records that decode to null are skipped, but i still advances, so the
                        // numbers in the No column follow each record's position and can have
                        // gaps.
                        NorreVo.FaultDisplay.FaultData fd = afmd.ToFaultData(byBuffer);
                        if (fd != null)
                        {
                            string almkmsg = NorreVo.FaultDisplay.Message.GetMessage("ALARM_NONE");
                            // Alarm kind "01" maps to the ALARM_MN text and "02" to ALARM_MJ; any
                            // other value shows ALARM_NONE.
                            if (fd.Almk == "01")
                            {
                                almkmsg = NorreVo.FaultDisplay.Message.GetMessage("ALARM_MN");
                            }
                            else if (fd.Almk == "02")
                            {
                                almkmsg = NorreVo.FaultDisplay.Message.GetMessage("ALARM_MJ");
                            }

                            // Every CSV field is wrapped in quotes. Fk.Substring(1, 3) needs at
                            // least four characters, and a shorter value throws, which ends
                            // reading. " - " in the detail becomes a single space.
                            csvData.AppendLine(
                                "\"" + (i + 1) + "\"," +
                                "\"" + fd.DateTime + "\"," +
                                "\"" + fd.Fk.Substring(1, 3) + "\"," +
                                "\"" + almkmsg + "\"," +
                                "\"" + fd.UnitSlotCkt + "\"," +
                                "\"" + fd.Detail.Replace(" - ", " ") + "\""
                            );

                            // The HTML row uses the same fields, but turns line breaks in the
                            // detail into <br> instead of removing " - ".
                            lstOutHTML.AppendLine("<TR>" +
                                "<TD>" + (i + 1).ToString() + "</TD>" +
                                "<TD>" + fd.DateTime + "</TD>" +
                                "<TD>" + fd.Fk.Substring(1, 3) + "</TD>" +
                                "<TD>" + almkmsg + "</TD>" +
                                "<TD>" + fd.UnitSlotCkt + "</TD>" +
                                "<TD>" + fd.Detail.Replace("\r\n", "<br>") + "</TD>" +
                                "</TR>");
                        }
                        i++;
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("CreateFaultDisplay:{0}", e.ToString());
            }

            lstOutHTML.AppendLine("</TBODY></TABLE>" + "<BR><BR>");
            lstOutHTML.AppendLine("</body></html>");

            try
            {
                // Creates the output folder first. A name with no folder part makes this call
                // throw and the method returns 1.
                System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(csvname));
                
                // The HTML copy is written next to the CSV with an .html extension, e.g.
                // "fault.csv" gives "fault.html". StreamWriter defaults to UTF-8, matching the
                // charset declared in the page.
                using (StreamWriter sw = new StreamWriter(System.IO.Path.ChangeExtension(csvname, ".html")))
                {
                    sw.Write(lstOutHTML.ToString());
                }

                // The CSV is overwritten (append is false) and written in Unicode, like the script
                // result files.
                using (StreamWriter sw = new StreamWriter(csvname, false, Encoding.Unicode))
                {
                    sw.Write(csvData.ToString());
                }
            }
            catch
            {
                result = 1;
            }

            return result;
        }

        /// <summary>
        /// Read the css file for fault lists.
        /// </summary>
        /// <returns>Css file contents</returns>
        private string CreateHTMLStyle()
        {
            // The stylesheet text is placed inside an HTML comment within the style tag. If
            // Fault.css cannot be read, the page gets an empty style block.
            string style = "<style TYPE='text/css'><!--";

            try
            {
                using (StreamReader sr = new StreamReader(NORREVO.OPProperties.AppFullPath + @"\html\Fault.css"))
                {
                    style += sr.ReadToEnd();
                }
            }
            catch
            {
            }

            style += "--></style>";

            return style;
         }

        /// <summary>
        /// E83 – VoIP firmware version
        /// </summary>
        /// <param name="cy"></param>
        /// <returns></returns>
        private int ListupVoIPFirmware(MAT.Cygnus.CygnusFormat cy)
        {
            // Busy display on while the firmware versions are read.
            _Parent.BusyMessage(lng.MSG(13));
            _Parent.BusyType(99);

            List<Cygnus.CygnusDataMethod> dt = new List<Cygnus.CygnusDataMethod>();

            // ReadE83 fills dt with one reply per entry. A stop records a single "@E83" row and
            // returns MAT_ESTOP.
            if (ReadE83(dt) == Const.MAT_ESTOP)
            {
                cy.CMDStr = "@E83";
                cy.MSGCode = Const.MAT_ESTOP;
                cy.EDStr = ConvErrMsg(Const.MAT_ESTOP);
                AddRequest(cy);
                return Const.MAT_ESTOP;
            }

            // No replies records an "@E83" row with code 1, but the method still returns
            // MAT_NOERR.
            if (dt.Count == 0)
            {
                cy.CMDStr = "@E83";
                cy.MSGCode = 1;
                cy.EDStr = ConvErrMsg(1);
                AddRequest(cy);
                return Const.MAT_NOERR;
            }

            foreach (Cygnus.CygnusDataMethod cygnusdata in dt)
            {
                // Replies with ErrCD 140 are handled by ReadE83Waitbusynow and the rest by
                // ReadE83Normal. Only a stop from either one ends the loop early; other codes are
                // not passed up.
                if (cygnusdata.ErrCD == 140)
                {
                    if (ReadE83Waitbusynow(cygnusdata, cy) == Const.MAT_ESTOP)
                        return Const.MAT_ESTOP;
                }
                else
                {
                    if (ReadE83Normal(cygnusdata, cy) == Const.MAT_ESTOP)
                        return Const.MAT_ESTOP;
                }
            }

            return Const.MAT_NOERR;
        }

        #endregion
    }
    #endregion
}

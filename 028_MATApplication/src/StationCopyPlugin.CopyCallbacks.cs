// 
// システム名：MAA2000
// ファイル名：StationCopy_Proc.cs
// モジュール名：
//           在籍データ変換プラグイン 内部プロシージャ
//*********************************************************************
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using MAT.Cygnus;
using NORREVO;
using NORREVO.Common;
using Lng = MAT.Application.StationCopy.Lng;
using MsgBox = MAT.Application.StationCopy.MsgBox;
namespace MAT.Application
{
    public partial class StationCopyPlugin
    {
        /// <summary>
        /// 前頁のパネルのテキストボックスに端末区分を表示する
        /// </summary>
        private void SetTxtTermKind()
        {
            // When called from a worker thread, the method re-runs itself through a synchronous
            // Invoke on the control's thread and then returns. This means txtEditTerm is only ever
            // written on the UI thread.
            if (this.InvokeRequired)
            {
                Invoke((MethodInvoker)delegate { SetTxtTermKind(); });
                return;
            }

            // The termKind field is mapped to a localized label from the resources, TERM1 to
            // TERM6. Any kind not listed, such as an unknown value, falls into default and leaves
            // the text box holding whatever it showed before. The box is not cleared.
            switch (termKind)
            {
                case TermKind.SINGLE_LINE:
                    this.txtEditTerm.Text = Lng.GetResxString("TERM1");
                    break;
                case TermKind.DIGITAL_MULTI:
                    this.txtEditTerm.Text = Lng.GetResxString("TERM2");
                    break;
                case TermKind.VIRTUAL:
                    this.txtEditTerm.Text = Lng.GetResxString("TERM3");
                    break;
                case TermKind.IP:
                    this.txtEditTerm.Text = Lng.GetResxString("TERM4");
                    break;
                case TermKind.PS_WLAN_STD_SIP:
                    this.txtEditTerm.Text = Lng.GetResxString("TERM5");
                    break;
                case TermKind.ISDN:
                    this.txtEditTerm.Text = Lng.GetResxString("TERM6");
                    break;
                default:
                    break;
            }
        
        
        }
        /// <summary>
        /// 前頁のパネルのテキストボックスにポート番号を表示する
        /// <para>変換不可の場合は"-"を表示する</para>
        /// </summary>
        /// <param name="port">データ接続要求から返されたポート番号</param>
        /// <param name="msgCode">メッセージコード</param>
        private void SetTxtTermPort(string port, int msgCode)
        {
            // Only msgCode -1 converts the reply into a port number. Code 4098 returns and leaves
            // txtEditPortNum unchanged. Every other code shows "-".
            if (msgCode == -1)
            {
                // The raw reply is stored in orgPortNum before any parsing, so the field keeps the
                // unconverted text even if a parse below throws.
                this.orgPortNum = port;
                string[] sPort = new string[] { };
                // The reply is split on single spaces into fields. The cases below read fields 0
                // to 2, so a reply with fewer than three fields throws IndexOutOfRange, and a
                // non-numeric field throws FormatException. Either exception goes to the caller,
                // because nothing in this method catches it.
                sPort = port.Split(' ');
                int intPort = 0;
                string format = string.Empty;
                switch (termKind)
                {
                    case TermKind.SINGLE_LINE:
                    case TermKind.DIGITAL_MULTI:
                    case TermKind.ISDN://データ多重ポートもアナログポートと同じ
                        // Each zero-based field is made one-based and packed into two decimal
                        // digits. For example, "0 2 5" gives (0+1)*10000 + (2+1)*100 + (5+1) =
                        // 10306, and format d6 shows it as "010306". A field value of 99 or more
                        // would spill into the next digit pair.
                        intPort = (int.Parse(sPort[0]) + 1) * 10000;
                        intPort += (int.Parse(sPort[1]) + 1) * 100;
                        intPort += int.Parse(sPort[2]) + 1;
                        format = "d6";
                        break;
                    case TermKind.IP:
                        // For IP, field 0 is ignored. Field 1 is offset by 128 and scaled by 32,
                        // then field 2 is added. For example, "0 129 5" gives (129-128)*32+5 = 37,
                        // shown as "0037". A field 1 below 128 yields a negative number.
                        intPort = (int.Parse(sPort[1]) - 128) * 32 + int.Parse(sPort[2]);//IPだけは配線表記と整合性がないため変換してる。
                        format = "d4";
                        break;
                    case TermKind.PS_WLAN_STD_SIP:
                        // Both branches compute the same value, using offset 64 and scale 32. Only
                        // the display width depends on CompareVersion("J"): d3 when the result is
                        // negative, otherwise d4. For example, "0 65 3" gives (65-64)*32+3 = 35,
                        // shown as "035" or "0035".
                        if (OPProperties.CompareVersion("J") < 0)
                        {
                            intPort = (int.Parse(sPort[1]) - 64) * 32 + int.Parse(sPort[2]);//IPだけは配線表記と整合性がないため変換してる。
                            format = "d3";
                        }
                        else
                        {
                            intPort = (int.Parse(sPort[1]) - 64) * 32 + int.Parse(sPort[2]);//IPだけは配線表記と整合性がないため変換してる。
                            format = "d4";
                        }
                        break;
                    default:
                        // Kinds with no conversion rule show "-" and return early, so the
                        // formatting line is skipped. This includes VIRTUAL, which does get a
                        // label in SetTxtTermKind.
                        this.txtEditPortNum.Text = "-";
                        return;
                }
                // The d-format pads with leading zeros up to the given width. A number wider than
                // the width is printed in full, not truncated.
                this.txtEditPortNum.Text = intPort.ToString(format);
            }
            else if (msgCode == 4098)
            {
                //表示変更
                return;
            }
            else
            {
                this.txtEditPortNum.Text = "-";
            }
        }
        /// <summary>
        /// コピー選択内容取得[10E0]の結果を格納する
        /// </summary>
        /// <param name="resReq"></param>
        private void cbGetSelectData(LISTREQUEST resReq)
        {
            // If anything below throws, such as a Substring on a command shorter than two
            // characters, the catch calls LockContlols(false) and resets nextPhaseCopySelectPnl to
            // 0. The panel therefore does not advance.
            try
            {
                // ErrCode 4096 fills the grids and moves the page. 4098 shows common message M009.
                // 4097 and any unlisted code take the same path, showing MSG6.
                switch (resReq.ErrCode)
                {
                    case 4096://OK

                        // Each record is routed by the first two characters of its command to the
                        // grid for that group: 12, 13, 73, 90, 94 or E6. A row is added as a
                        // checked box (true) followed by the command and its FD, SD and ED fields.
                        // Records of any other group are dropped silently.
                        for (int i = 0; i < resReq.Count; i++)
                        {
                            switch (resReq.CMD(i).Substring(0, 2))
                            {
                                case "12":
                                    this.dgvReadCM12.Rows.Add(new object[] { true, resReq.CMD(i), resReq.FD(i), resReq.SD(i), resReq.ED(i) });
                                    break;
                                case "13":
                                    this.dgvReadCM13.Rows.Add(new object[] { true, resReq.CMD(i), resReq.FD(i), resReq.SD(i), resReq.ED(i) });
                                    break;
                                case "73":
                                    this.dgvReadCM73.Rows.Add(new object[] { true, resReq.CMD(i), resReq.FD(i), resReq.SD(i), resReq.ED(i) });
                                    break;
                                case "90":
                                    this.dgvReadCM90.Rows.Add(new object[] { true, resReq.CMD(i), resReq.FD(i), resReq.SD(i), resReq.ED(i) });
                                    break;
                                case "94":
                                    this.dgvReadCM94.Rows.Add(new object[] { true, resReq.CMD(i), resReq.FD(i), resReq.SD(i), resReq.ED(i) });
                                    break;
                                case "E6":
                                    // E603 is the only E6 command left out of the E6 grid. Every
                                    // other E6 command is listed.
                                    if (resReq.CMD(i) != "E603")
                                    {
                                        this.dgvReadCME6.Rows.Add(new object[] { true, resReq.CMD(i), resReq.FD(i), resReq.SD(i), resReq.ED(i) });
                                    }
                                    break;
                                default:
                                    break;
                            }
                        }
                        // Only the success path sets phase 2 and calls PageAction(true). This
                        // happens after all rows are added and LockContlols(false) has been
                        // called. The two error branches set phase 0 and do not call PageAction.
                        this.nextPhaseCopySelectPnl = 2;
                        LockContlols(false);
                        PageAction(true);
                        break;
                    // After an OP check failure, the grids keep no partial data from this reply,
                    // because no records are read on this path.
                    case 4098://OP検査不備
                        MsgBox.Disp(this, Lng.GetResxCommString("M009"), 1);
                        LockContlols(false);
                        this.nextPhaseCopySelectPnl = 0;
                        break;
                    // 4097 and any unknown code share one branch. It shows the plugin's own MSG6
                    // rather than a common message.
                    case 4097://致命的エラー
                    default:
                        MsgBox.Disp(this, Lng.GetResxString("MSG6"), 1);
                        LockContlols(false);
                        this.nextPhaseCopySelectPnl = 0;
                        break;
                }
            }
            catch
            {
                // The catch restores the same state as the error branches, but shows no message.
                LockContlols(false);
                this.nextPhaseCopySelectPnl = 0;
            }
        }
        /// <summary>
        /// コピー実行[1560]の結果を格納する。
        /// </summary>
        /// <param name="resReq"></param>
        private void cbCopyExe(LISTREQUEST resReq)
        {
            // The copy reply may arrive on another thread. It is marshalled synchronously to the
            // UI thread before any grid cell is touched.
            if (this.InvokeRequired)
            {
                Invoke((MethodInvoker)delegate { cbCopyExe(resReq); });
                return;
            }

            // isSuccessCopy decides the Result text and also, further down, whether this row's log
            // is appended or deleted. The fatal branch also sets it to false.
            bool isSuccessCopy = true;//成功したかどうか

            try
            {
                string resStr = string.Empty;//行に反映させるメッセージ保持変数

                switch (resReq.ErrCode)
                {
                    case 4096:
                        // A record with any MSGCode other than 0 or 1 marks the row as failed. It
                        // also clears CopyOK, which spans the whole run and is never set back to
                        // true in this method. One failing row therefore leaves CopyOK false for
                        // the rest of the run.
                        for (int i = 0; i < resReq.Count; i++)
                        {
                            if ((resReq.MSGCode(i) != 0) && (resReq.MSGCode(i) != 1))     //スルー不可以外
                            {
                                isSuccessCopy = false;
                                this.CopyOK = false;
                            }
                        }
                        if (isSuccessCopy)
                        {
                            // The result goes into the row at CurrentExeRowNum. This callback
                            // assumes that index still points at the row whose copy request
                            // produced the reply.
                            this.dgvCopyExe.Rows[this.CurrentExeRowNum].Cells["Result"].Value = Lng.GetResxString("RESOK");
                        }
                        else
                        {
                            // On failure, RESERR09 is inserted into the RES_ERR_BASE template. The
                            // other error texts in this document are built the same way.
                            resStr = string.Format(Lng.GetResxString("RES_ERR_BASE"), Lng.GetResxString("RESERR09"));
                            this.dgvCopyExe.Rows[this.CurrentExeRowNum].Cells["Result"].Value = resStr;
                        }
                        // The Result cell is focused on both the OK path and the error path, so
                        // the grid shows the row just finished.
                        FocusedResultCell(dgvCopyExe, "Result", this.CurrentExeRowNum);
                        break;
                    // OP check failure marks the row with RESERR25 and writes the log. It then
                    // shows M009 and returns before CopyExe(). The run stops at this row. The row
                    // is not removed from dctValidStnRows, and the log-delete step below is
                    // skipped.
                    case 4098:
                        resStr = string.Format(Lng.GetResxString("RES_ERR_BASE"), Lng.GetResxString("RESERR25"));
                        this.dgvCopyExe.Rows[this.CurrentExeRowNum].Cells["Result"].Value = resStr;
                        FocusedResultCell(dgvCopyExe, "Result", this.CurrentExeRowNum);
                        //検査不備エラー時のみログ出力する
                        try
                        {
                            string stnInf = string.Empty;
                            // The log name is the key-copy or station-copy prefix, depending on
                            // exeMode, plus "_" and the station number converted with
                            // ChangeStationString(..., true). The result is inserted into the
                            // logfile format string. The same naming is repeated below for the
                            // other outcomes.
                            string chStation = StringCheck.ChangeStationString(this.dgvCopyExe.Rows[this.CurrentExeRowNum].Cells["StationNum"].Value as string, true);
                            if (exeMode == ExeMode.KeyCopy)
                            {
                                stnInf = this.keyCopyLogName + "_" + chStation;
                            }
                            else
                            {
                                stnInf = this.copyStaionLogName + "_" + chStation;
                            }
                            logFullName = string.Format(this.logfile, stnInf);
                            scplog = new StationCopyLog(logFullName);
                            // The reply is appended to this row's log file. Any failure to create
                            // or write the log is swallowed, so the message box and the return
                            // still happen.
                            scplog.WriteLog(resReq, FileMode.Append);
                        }
                        catch
                        {
                        }

                        MsgBox.Disp(this, Lng.GetResxCommString("M009"), 1);
                        LockContlols(false);
                        return;
                    // The fatal path marks the row as failed but writes no text into its Result
                    // cell. Unlike 4098, it breaks out rather than returning. It therefore still
                    // removes the station, writes the log and calls CopyExe().
                    case 4097:
                    default:
                        this.CopyOK = false;
                        isSuccessCopy = false;
                        FocusedResultCell(dgvCopyExe, "Result", this.CurrentExeRowNum);
                        MsgBox.Disp(this, Lng.GetResxString("ERR06"), 1);
                        LockContlols(false);
                        break;

                }
                // The finished row's station is removed from dctValidStnRows whether the copy
                // succeeded or failed. The cell value is used as-is as the key, so a null or
                // non-string cell matches no key.
                if (dctValidStnRows.ContainsKey(this.dgvCopyExe.Rows[this.CurrentExeRowNum].Cells["StationNum"].Value as string))
                {
                    this.dctValidStnRows.Remove(this.dgvCopyExe.Rows[this.CurrentExeRowNum].Cells["StationNum"].Value as string);
                }
                // This row's log (named before the branch: a row that ends normally deletes its own
                // log, not the one an earlier failed row of the run wrote).
                {
                    // The log name is recomputed for the current row, so the append or delete
                    // below acts on this row's file. Without this, it would act on logFullName
                    // left over from an earlier row.
                    string stnInf = string.Empty;
                    string chStation = StringCheck.ChangeStationString(this.dgvCopyExe.Rows[this.CurrentExeRowNum].Cells["StationNum"].Value as string, true);
                    if (exeMode == ExeMode.KeyCopy)
                    {
                        stnInf = this.keyCopyLogName + "_" + chStation;
                    }
                    else
                    {
                        stnInf = this.copyStaionLogName + "_" + chStation;
                    }
                    logFullName = string.Format(this.logfile, stnInf);
                }
                //正常終了以外のみログ出力する
                if (!isSuccessCopy)
                {
                    // Failed rows append the reply to their log. Write errors are ignored, so
                    // CopyExe() still runs.
                    try
                    {
                        scplog = new StationCopyLog(logFullName);
                        scplog.WriteLog(resReq, FileMode.Append);
                    }
                    catch
                    {
                    }
                }
                else
                {
                    //正常終了時はログファイル削除
                    StationCopyLog.DeleteLogFile(logFullName);
                }
            }
            catch 
            {
                //メソッドの終わりに進む
            }
            // CopyExe() is reached after success, after a fatal error and after any exception in
            // the block above. Only the 4098 branch returns before it.
            CopyExe();
            
        }
        /// <summary>
        /// コピー対象蓄積[1507]の結果を格納する
        /// </summary>
        /// <param name="resReq"></param>
        private void cbChkValidateTargetTermKind(LISTREQUEST resReq)
        {
            // The reply is marshalled to the UI thread with a synchronous Invoke before any grid
            // or dictionary is touched.
            if (this.InvokeRequired)
            {
                Invoke((MethodInvoker)delegate { cbChkValidateTargetTermKind(resReq); });
                return;
            }
            // Exceptions in the block are swallowed and execution falls through to CopyExe(). A
            // malformed record can therefore leave some rows unmarked.
            try
            {
                string resStr;
                int chkRow = -1;
                // Both 4096 and 4098 walk every record. 4098 additionally flags one row after the
                // loop. Any other code shows E006 and returns without CopyExe().
                switch (resReq.ErrCode)
                {
                    case 4096:
                    case 4098:
                        int i = 0;
                        // i is declared outside the loop so that its final value can be tested
                        // once the loop ends.
                        for (; i < resReq.Count; i++)
                        {
                            // MSGCode -1 means SD holds the target's terminal kind. If
                            // IsCopylableTerm rejects it, the row is marked RESERR02. A copyable
                            // kind leaves the row in dctValidStnRows as a candidate.
                            if (resReq.MSGCode(i) == -1)
                            {
                                string termKind = resReq.SD(i);
                                if (!IsCopylableTerm(termKind))//ここでコピー対象外の端末形態を選択してるか判断
                                {
                                    // FD is converted with ChangeStationString(..., false) to the
                                    // key form used by dctValidStnRows. A station with no entry,
                                    // because it was never valid or was already rejected, is
                                    // skipped. Each row is therefore marked at most once per pass.
                                    if (this.dctValidStnRows.ContainsKey(NORREVO.Common.StringCheck.ChangeStationString(resReq.FD(i), false)))
                                    {
                                        chkRow = this.dctValidStnRows[NORREVO.Common.StringCheck.ChangeStationString(resReq.FD(i), false)];
                                        resStr = string.Format(Lng.GetResxString("RES_ERR_BASE"), Lng.GetResxString("RESERR02"));
                                        this.dgvCopyExe.Rows[chkRow].Cells["Result"].Value = resStr;
                                        try
                                        {
                                            this.dctValidStnRows.Remove(NORREVO.Common.StringCheck.ChangeStationString(resReq.FD(i), false));
                                        }
                                        catch
                                        {
                                            // If Remove throws, both dictionaries are cleared.
                                            // This drops every remaining candidate, not just this
                                            // row.
                                            this.dctValidStnRows.Clear();
                                            this.dctValidPortRows.Clear();
                                        }

                                    }
                                }
                            }
                            else if (resReq.MSGCode(i) == 161)
                            {//エラー表示変更 ERR_IS_COPY_TERM
                                // MSGCode 161 marks the station's row with RESERR01 and removes it
                                // from dctValidStnRows. The lookup and removal work the same way
                                // as in the -1 case.
                                if (this.dctValidStnRows.ContainsKey(NORREVO.Common.StringCheck.ChangeStationString(resReq.FD(i), false)))
                                {
                                    chkRow = this.dctValidStnRows[NORREVO.Common.StringCheck.ChangeStationString(resReq.FD(i), false)];
                                    resStr = string.Format(Lng.GetResxString("RES_ERR_BASE"), Lng.GetResxString("RESERR01"));
                                    this.dgvCopyExe.Rows[chkRow].Cells["Result"].Value = resStr;
                                    try
                                    {
                                        this.dctValidStnRows.Remove(NORREVO.Common.StringCheck.ChangeStationString(resReq.FD(i), false));
                                    }
                                    catch
                                    {
                                        this.dctValidStnRows.Clear();
                                        this.dctValidPortRows.Clear();
                                    }
                                }
                            }
                            else
                            {
                                // Every other MSGCode marks the station's row with RESERR03 and
                                // removes it the same way.
                                if (this.dctValidStnRows.ContainsKey(NORREVO.Common.StringCheck.ChangeStationString(resReq.FD(i), false)))
                                {
                                    chkRow = this.dctValidStnRows[NORREVO.Common.StringCheck.ChangeStationString(resReq.FD(i), false)];
                                    resStr = string.Format(Lng.GetResxString("RES_ERR_BASE"), Lng.GetResxString("RESERR03"));
                                    this.dgvCopyExe.Rows[chkRow].Cells["Result"].Value = resStr;
                                    try
                                    {
                                        this.dctValidStnRows.Remove(NORREVO.Common.StringCheck.ChangeStationString(resReq.FD(i), false));
                                    }
                                    catch
                                    {
                                        this.dctValidStnRows.Clear();
                                        this.dctValidPortRows.Clear();
                                    }
                                }
                            }
                        }
                        if (resReq.ErrCode == 4098)
                        {
                            // After the loop, i equals Count. When there is at least one record,
                            // the last record's Comment is parsed as a grid row index. For
                            // example, Comment "3" marks row 3 with RESERR24, shows M009 and
                            // returns without CopyExe(). With zero records, nothing is flagged and
                            // execution falls through to CopyExe().
                            if ((i == resReq.Count) && (i > 0))
                            {
                                chkRow = int.Parse(resReq.Comment(i - 1));
                                resStr = string.Format(Lng.GetResxString("RES_ERR_BASE"), Lng.GetResxString("RESERR24"));
                                this.dgvCopyExe.Rows[chkRow].Cells["Result"].Value = resStr;
                                MsgBox.Disp(this, Lng.GetResxCommString("M009"), 1);
                                LockContlols(false);
                                FocusedResultCell(dgvCopyExe, "Result", chkRow);
                                return;
                            }
                        }
                        break;
                    // Any code other than 4096 and 4098 stops the run here with E006, after
                    // calling LockContlols(false).
                    default:
                        MsgBox.Disp(this, Lng.GetResxCommString("E006"), 1);
                        LockContlols(false);
                        return;
                }
            }
            catch
            {
            }
            // This line is reached after 4096, after 4098 with no records, or after a swallowed
            // exception.
            CopyExe();
        }
        /// <summary>
        /// コピー対象ポート使用チェック[16B0]の結果を格納する
        /// </summary>
        /// <param name="resReq">データ通信クラスのLIST REQUEST</param>
        private void cbChkTargetIsEmpty(LISTREQUEST resReq)
        {
            // The reply is marshalled to the UI thread with a synchronous Invoke before the grid
            // and the dictionaries are used.
            if (this.InvokeRequired)
            {
                Invoke((MethodInvoker)delegate { cbChkTargetIsEmpty(resReq); });
                return;
            }
            // Exceptions are swallowed and execution falls through to CopyExe(). Records after the
            // failing one are not examined.
            try
            {
                string resStr;
                int chkRow = -1;
                // 4096 checks each record. 4098 marks only the current row with RESERR05 and
                // stops. Any other code shows E006 and stops. Neither stopping path calls
                // CopyExe().
                switch (resReq.ErrCode)
                {
                    case 4096:
                        for (int i = 0; i < resReq.Count; i++)
                        {
                            // Records are dispatched by command prefix. F5B and 050 records
                            // concern the TEL/line port, and 10 records concern the mounted port.
                            // Commands with any other prefix are ignored.
                            string curCMD = resReq.CMD(i);
                            if (curCMD.StartsWith("F5B"))
                            {
                                #region TEL/回線ポート
                                // For F5B, MSGCode -1 means the port is in use. The row is found
                                // by the converted station in FD, marked RESERR08, and removed
                                // from both dictionaries. The port key is taken from the row's
                                // PortNum cell.
                                if (resReq.MSGCode(i) == -1)
                                {//TEL/回線ポート使用中である場合
                                    string teldat = resReq.FD(i);
                                    if (this.dctValidStnRows.ContainsKey(NORREVO.Common.StringCheck.ChangeStationString(teldat, false)))
                                    {
                                        chkRow = this.dctValidStnRows[NORREVO.Common.StringCheck.ChangeStationString(teldat, false)];
                                        resStr = string.Format(Lng.GetResxString("RES_ERR_BASE"), Lng.GetResxString("RESERR08"));
                                        this.dgvCopyExe.Rows[chkRow].Cells["Result"].Value = resStr;
                                        //存在チェックと、削除は同じタイミングで実施され lock をかけられない為、
                                        //ふたをするためにやっつけで作った処理
                                        try
                                        {
                                            this.dctValidStnRows.Remove(NORREVO.Common.StringCheck.ChangeStationString(teldat, false));
                                            // A null PortNum cell makes ToString throw here. That
                                            // lands in the catch, which clears both dictionaries.
                                            this.dctValidPortRows.Remove(this.dgvCopyExe.Rows[chkRow].Cells["PortNum"].Value.ToString());
                                        }
                                        catch
                                        {
                                            this.dctValidStnRows.Clear();
                                            this.dctValidPortRows.Clear();
                                        }
                                    }
                                }
                                else if (resReq.MSGCode(i) != 161)
                                {
                                    if (this.dctValidStnRows.ContainsKey(NORREVO.Common.StringCheck.ChangeStationString(resReq.FD(i), false)))
                                    {
                                        chkRow = this.dctValidStnRows[NORREVO.Common.StringCheck.ChangeStationString(resReq.FD(i), false)];
                                        resStr = string.Format(Lng.GetResxString("RES_ERR_BASE"), Lng.GetResxString("RESERR03"));
                                        this.dgvCopyExe.Rows[chkRow].Cells["Result"].Value = resStr;
                                        try
                                        {
                                            this.dctValidStnRows.Remove(NORREVO.Common.StringCheck.ChangeStationString(resReq.FD(i), false));
                                            this.dctValidPortRows.Remove(this.dgvCopyExe.Rows[chkRow].Cells["PortNum"].Value.ToString());
                                        }
                                        catch
                                        {
                                            this.dctValidStnRows.Clear();
                                            this.dctValidPortRows.Clear();
                                        }
                                    }
                                }
                                #endregion
                            }
                            else if (curCMD.StartsWith("050"))
                            {
                                #region TEL/回線ポート
                                //IPの場合、使用中と未存在は常に未存在のため、メッセージは終端の
                                //場合のみチェック時に表示してやる
                                if (resReq.MSGCode(i) == -1)
                                {//TEL/回線ポート使用中である場合
                                    // For 050, an in-use port is accepted in two cases: a
                                    // SINGLE_LINE target with SD "20", or a DIGITAL_MULTI target
                                    // with SD "10". In every other case, the row, taken from
                                    // Comment as a row index, is marked RESERR29.
                                    if (!((termKind == TermKind.SINGLE_LINE && "20".Equals(resReq.SD(i)))
                                        || (termKind == TermKind.DIGITAL_MULTI && "10".Equals(resReq.SD(i)))))
                                    {
                                        // Unlike the F5B and 10 records, 050 records locate their
                                        // row by parsing Comment as a grid index, not through a
                                        // dictionary lookup. A non-numeric Comment throws into the
                                        // outer catch.
                                        chkRow = int.Parse(resReq.Comment(i));
                                        resStr = string.Format(Lng.GetResxString("RES_ERR_BASE"), Lng.GetResxString("RESERR29"));
                                        this.dgvCopyExe.Rows[chkRow].Cells["Result"].Value = resStr;
                                        //存在チェックと、削除は同じタイミングで実施され lock をかけられない為、
                                        //ふたをするためにやっつけで作った処理
                                        if (this.dctValidStnRows.ContainsKey(this.dgvCopyExe.Rows[chkRow].Cells["StationNum"].Value.ToString()))
                                        {
                                            // The StationNum cell text is used directly as the
                                            // dictionary key here. For F5B records, the key is the
                                            // converted FD value instead.
                                            this.dctValidStnRows.Remove(this.dgvCopyExe.Rows[chkRow].Cells["StationNum"].Value.ToString());
                                            try
                                            {
                                                this.dctValidPortRows.Remove(this.dgvCopyExe.Rows[chkRow].Cells["PortNum"].Value.ToString());
                                            }
                                            catch
                                            {
                                                this.dctValidStnRows.Clear();
                                                this.dctValidPortRows.Clear();
                                            }
                                        }
                                    }
                                }
                                else if (resReq.MSGCode(i) == 1)
                                {//TEL/回線ポート未存在である場合
                                    // MSGCode 1 means the TEL/line port does not exist and marks
                                    // the row RESERR28. Only the station entry is removed, so the
                                    // row's key stays in dctValidPortRows.
                                    chkRow = int.Parse(resReq.Comment(i));
                                    resStr = string.Format(Lng.GetResxString("RES_ERR_BASE"), Lng.GetResxString("RESERR28"));
                                    this.dgvCopyExe.Rows[chkRow].Cells["Result"].Value = resStr;
                                    if (this.dctValidStnRows.ContainsKey(this.dgvCopyExe.Rows[chkRow].Cells["StationNum"].Value.ToString()))
                                    {
                                        try
                                        {
                                            this.dctValidStnRows.Remove(this.dgvCopyExe.Rows[chkRow].Cells["StationNum"].Value.ToString());
                                        }
                                        catch
                                        {
                                            this.dctValidStnRows.Clear();
                                            this.dctValidPortRows.Clear();
                                        }
                                    }
                                }
                                else
                                {
                                    // Any other 050 code marks the row RESERR03 and removes both
                                    // its station entry and its port entry.
                                    chkRow = int.Parse(resReq.Comment(i));
                                    resStr = string.Format(Lng.GetResxString("RES_ERR_BASE"), Lng.GetResxString("RESERR03"));
                                    this.dgvCopyExe.Rows[chkRow].Cells["Result"].Value = resStr;
                                    if (this.dctValidStnRows.ContainsKey(this.dgvCopyExe.Rows[chkRow].Cells["StationNum"].Value.ToString()))
                                    {
                                        this.dctValidStnRows.Remove(this.dgvCopyExe.Rows[chkRow].Cells["StationNum"].Value.ToString());
                                        try
                                        {
                                            this.dctValidPortRows.Remove(this.dgvCopyExe.Rows[chkRow].Cells["PortNum"].Value.ToString());
                                        }
                                        catch
                                        {
                                            this.dctValidStnRows.Clear();
                                            this.dctValidPortRows.Clear();
                                        }
                                    }
                                }
                                #endregion
                            }
                            else if (curCMD.StartsWith("10"))
                            {
                                #region 実装ポート
                                // For 10 records, FD is looked up directly in dctValidPortRows,
                                // without station conversion. Per the existing comment, MSGCode -1
                                // means the mounted port is missing, and the row is marked
                                // RESERR06.
                                if (resReq.MSGCode(i) == -1)
                                { //実装ポート未存在の場合
                                    string jitPort = resReq.FD(i);
                                    if (this.dctValidPortRows.ContainsKey(jitPort))
                                    {
                                        chkRow = this.dctValidPortRows[jitPort];
                                        resStr = string.Format(Lng.GetResxString("RES_ERR_BASE"), Lng.GetResxString("RESERR06"));
                                        this.dgvCopyExe.Rows[chkRow].Cells["Result"].Value = resStr;
                                        try
                                        {
                                            // The port key removed here comes from the row's
                                            // PortNum cell, not from FD. The two branches below
                                            // remove jitPort instead.
                                            this.dctValidPortRows.Remove(this.dgvCopyExe.Rows[chkRow].Cells["PortNum"].Value.ToString());
                                            this.dctValidStnRows.Remove(this.dgvCopyExe.Rows[chkRow].Cells["StationNum"].Value.ToString());
                                        }
                                        catch
                                        {
                                            this.dctValidPortRows.Clear();
                                            this.dctValidStnRows.Clear();
                                        }
                                    }
                                }
                                else if (resReq.MSGCode(i) == 131)
                                {//実装ポート使用中の場合
                                    // MSGCode 131 means the mounted port is in use. The row is
                                    // marked RESERR07 and removed from both dictionaries.
                                    string jitPort = resReq.FD(i);
                                    if (this.dctValidPortRows.ContainsKey(jitPort))
                                    {
                                        chkRow = this.dctValidPortRows[jitPort];
                                        resStr = string.Format(Lng.GetResxString("RES_ERR_BASE"), Lng.GetResxString("RESERR07"));
                                        this.dgvCopyExe.Rows[chkRow].Cells["Result"].Value = resStr;
                                        //存在チェックと、削除は同じタイミングで実施され lock をかけられない為、
                                        //ふたをするためにやっつけで作った処理
                                        try
                                        {
                                            this.dctValidPortRows.Remove(jitPort);
                                            this.dctValidStnRows.Remove(this.dgvCopyExe.Rows[chkRow].Cells["StationNum"].Value.ToString());
                                        }
                                        catch
                                        {
                                            this.dctValidPortRows.Clear();
                                            this.dctValidStnRows.Clear();
                                        }

                                    }
                                }
                                else if (resReq.MSGCode(i) != 1)
                                {
                                    // For 10 records, MSGCode 1 is skipped, so the row stays
                                    // valid. Any code other than -1, 131 and 1 gives RESERR03.
                                    string jitPort = resReq.FD(i);
                                    if (this.dctValidPortRows.ContainsKey(jitPort))
                                    {
                                        chkRow = this.dctValidPortRows[jitPort];
                                        resStr = string.Format(Lng.GetResxString("RES_ERR_BASE"), Lng.GetResxString("RESERR03"));
                                        this.dgvCopyExe.Rows[chkRow].Cells["Result"].Value = resStr;
                                        try
                                        {
                                            this.dctValidPortRows.Remove(jitPort);
                                            this.dctValidStnRows.Remove(this.dgvCopyExe.Rows[chkRow].Cells["StationNum"].Value.ToString());
                                        }
                                        catch
                                        {
                                            this.dctValidPortRows.Clear();
                                            this.dctValidStnRows.Clear();
                                        }
                                    }
                                }
                                #endregion
                            }
                        }
                        break;
                    case 4098://OP検査不備
                        // On an OP check failure, the current row gets RESERR05 rather than the
                        // row of a specific record, and no record is examined.
                        resStr = string.Format(Lng.GetResxString("RES_ERR_BASE"), Lng.GetResxString("RESERR05"));
                        this.dgvCopyExe.Rows[this.CurrentExeRowNum].Cells["Result"].Value = resStr;
                        MsgBox.Disp(this, Lng.GetResxCommString("M009"), 1);
                        LockContlols(false);
                        return;
                    default:
                        MsgBox.Disp(this, Lng.GetResxCommString("E006"), 1);
                        LockContlols(false);
                        return;

                }
            }
            catch
            {
            }

            // Reached only after 4096 or a swallowed exception. The run then continues with the
            // dictionaries as trimmed above.
            CopyExe();
        }

    }
}

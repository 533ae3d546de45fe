/*
 * Runs the chain of device callbacks that moves or swaps one terminal per row of the dgvMoveOrSwap
 * grid. The step 3 result is checked entry by entry, which sets the shared termKind field and
 * queues the first writes before GetSystemData is called. The step 4 result is turned into write
 * and delete requests by CreateMoveOrSwapData before RemoveStation is called. The step 5 result
 * gates WriteStation, and the step 6 result marks the row done and restarts step 3 while
 * lstValidRows still has entries. These methods share CurrentExeRowNum, exeMode, termKind,
 * moveOrSwapReqData, lstStoreSysDat and delTargetStnPort, and each failure clears
 * moveOrSwapReqData and unlocks the controls, which ends the chain.
 */
using System;
using System.IO;
using System.Windows.Forms;

using MAT.Cygnus;
using NORREVO.Common;
using MAT.CustomControl;
using MAT.Interface;
using MAT.Events;
using MAT.Application.StationCopy;

namespace MAT.Application
{
    /// <summary>
    /// StationCopyプラグインクラス
    /// </summary>
    public partial class StationCopyPlugin : MATPluginForm, IPlugin, IMATPluginBase
    {
        /// <summary>
        /// GetTermKindForMoveSwap（処理3）の結果を受け取り、
        /// 移動先（交換先）の端末種別を特定し（termKind）、
        /// 移動・交換用の書込データを準備したうえで GetSystemData（処理4）を実行する。
        /// </summary>
        /// <param name="resReq">処理3の結果</param>
        private void cbGetTermKindForMoveSwap(LISTREQUEST resReq)
        {
            // 処理3のDumpにより取得した各種情報
            string cmd;

            // Results can arrive on a non-UI thread. Invoke re-runs this method synchronously on
            // the UI thread, where InvokeRequired is false, so the grid and message boxes are only
            // touched there.
            if (this.InvokeRequired)
            {
                this.Invoke((System.Windows.Forms.MethodInvoker)delegate()
                {
                    cbGetTermKindForMoveSwap(resReq);
                });
                return;
            }

            // Set only when an entry fails. The loop below breaks out at the first failure and the
            // check after the loop shows the shared warning.
            bool errDetected = false;

            try
            {
                // ErrCode describes the whole request, while each entry's own outcome is read
                // through MSGCode(i). Only NORMAL goes on to inspect the entries.
                switch (resReq.ErrCode)
                {
                    case ErrRes.NORMAL:
                        // 結果取得時のエラーの有無を判定するフラグ
                        errDetected = false;
                        // 交換の第2ブロック処理を実施しているかどうかをチェックするためのフラグ
                        bool isSwapSecondBlock = false;

                        // Entries are handled in response order. continue goes to the next entry,
                        // and every break leaves this for loop, not just the inner if, so the
                        // first failing entry decides the result.
                        for (short i = 0; i < resReq.Count; i++)
                        {
                            cmd = resReq.CMD(i);
                            // F55 entries carry the station setup. In a swap the response holds
                            // two blocks, and the F55 entries mark where each block starts.
                            if (cmd.StartsWith(Cygnus.CYGNUSCMD.Hex_F55))
                            {                                
                                // 交換の場合はここで第1ブロック／第2ブロックの判断を行う
                                if (i != 0)
                                {
                                    // Once set this flag is never reset in this call, so an F55
                                    // entry at index 0 belongs to the first block and every entry
                                    // after a later F55 is treated as the second block.
                                    isSwapSecondBlock = true;
                                }

                                string sysdat = resReq.FD(i);
                                StringCheck.ChangeStationString(sysdat, false);

                                // For F55 only the code -1 leads on to reading the terminal. The
                                // code 161 and any other code each end the loop with their own
                                // result text.
                                if (resReq.MSGCode(i) == -1)
                                {
                                    // 端局設置情報を取得する
                                    string Term = resReq.SD(i);

                                    // A rejected terminal stops the row. The result text is picked
                                    // by mode and, for a swap, by which block is being read.
                                    if (!IsMoveOrSwaplableTerm(Term))
                                    {
                                        // 相手が移送不可
                                        string err;
                                        if (exeMode == ExeMode.Move)
                                        {
                                            err = string.Format(Lng.GetResxString("RES_ERR_BASE"), Lng.GetResxString("RESERR10"));    // 移動先にドライ以外の端末が接続されています。
                                        }
                                        else    // 交換
                                        {
                                            if (isSwapSecondBlock)
                                            {
                                                err = string.Format(Lng.GetResxString("RES_ERR_BASE"), Lng.GetResxString("RESERR19"));  // 交換先にドライ以外の端末が接続されています。
                                            }
                                            else
                                            {
                                                err = string.Format(Lng.GetResxString("RES_ERR_BASE"), Lng.GetResxString("RESERR18"));  // 交換元にドライ以外の端末が接続されています。
                                            }
                                        }
                                        this.dgvMoveOrSwap.Rows[CurrentExeRowNum].Cells[columnResult].Value = err;
                                        errDetected = true;
                                        // Leaves the for loop. errDetected is handled after the
                                        // loop, not here.
                                        break;
                                    }

                                    // In a move, termKind is a field that is read again by the
                                    // Dump_050 check later in this loop and by cbGetSystemData, so
                                    // it must be set before those run.
                                    if (exeMode == ExeMode.Move)
                                    {
                                        // 相手の端末種別
                                        termKind = GetTermKind(Term);

                                        // 端末種別ごとの移動先伝送路情報データ作成
                                        string stationData = this.dgvMoveOrSwap.Rows[CurrentExeRowNum].Cells[columnStn].Value as string;
                                        // The destination port or station of the row is the target
                                        // of the write request queued below.
                                        string portOrStationToMove = this.dgvMoveOrSwap.Rows[CurrentExeRowNum].Cells[columnPortOrStn2].Value as string;

                                        // 局番を書式に合わせる
                                        stationData = StringCheck.ChangeStationString(stationData, true);

                                        // 単線、マルチによって書式が異なる
                                        string termData = string.Empty;
                                        // Only DIGITAL_MULTI changes the format: it puts "F"
                                        // before the station string. For example, a formatted
                                        // station "0123" gives "F0123" for multi and "0123" for
                                        // single line or any other kind.
                                        switch (termKind)
                                        {
                                            case TermKind.DIGITAL_MULTI:
                                                termData = "F";
                                                break;
                                            case TermKind.SINGLE_LINE:
                                            default:
                                                break;
                                        }
                                        termData += stationData;

                                        // 書込データに格納
                                        moveOrSwapReqData.AddtoList(REQUEST.Ver2, CYGNUSCMD.Hex_WriteReq1000, portOrStationToMove, termData);

                                        // Skips the error branches below and moves to the next
                                        // entry.
                                        continue;
                                    }
                                    else    // 交換
                                    {
                                        // Local only. The first block's kind stays in the termKind
                                        // field for later checks.
                                        TermKind termKindOfNear = TermKind.UNKNOWN; // 自局の端末種別

                                        // The first block saves the far end's kind in termKind.
                                        // The second block then compares the near end's kind
                                        // against it.
                                        if (!isSwapSecondBlock)    // 第1ブロックの場合は相手局の端末種別取得
                                        {
                                            // 相手局端末種別を退避
                                            termKind = GetTermKind(Term);
                                            continue;
                                        }
                                        else    // 第2ブロックの場合は自局の端末種別取得 
                                        {
                                            termKindOfNear = GetTermKind(Term);
                                            // On a match termKind keeps the first block's value,
                                            // so later Dump_050 checks and step 4 use that kind.
                                            // On a mismatch the row stops with RESERR02.
                                            if (termKind == termKindOfNear)     // 第1ブロックで取得した端末種別と第2ブロックで取得した端末種別が同じだったら処理継続
                                            {
                                                continue;
                                            }
                                            else    // 違ったら処理中断
                                            {
                                                string err = string.Format(Lng.GetResxString("RES_ERR_BASE"),
                                                        Lng.GetResxString("RESERR02"));     // 端末が異なります。
                                                this.dgvMoveOrSwap.Rows[CurrentExeRowNum].Cells[columnResult].Value = err;
                                                errDetected = true;
                                                break;
                                            }
                                        }                                        
                                    }                                    
                                }
                                else if (resReq.MSGCode(i) == 161)
                                {
                                    // In a move any 161 result uses one text. In a swap the text
                                    // depends on whether the first or second block was being read.
                                    string err;
                                    if (exeMode == ExeMode.Move)
                                    {
                                        err = string.Format(Lng.GetResxString("RES_ERR_BASE"), Lng.GetResxString("RESERR01"));  // 移動先に回線が存在しません。
                                    }
                                    else    // 交換
                                    {
                                        if (isSwapSecondBlock)
                                        {
                                            err = string.Format(Lng.GetResxString("RES_ERR_BASE"), Lng.GetResxString("RESERR17"));  // 交換先に回線が存在しません。
                                        }
                                        else
                                        {
                                            err = string.Format(Lng.GetResxString("RES_ERR_BASE"), Lng.GetResxString("RESERR16"));  // 交換元に回線が存在しません。
                                        }
                                    }
                                    this.dgvMoveOrSwap.Rows[CurrentExeRowNum].Cells[columnResult].Value = err;
                                    errDetected = true;
                                    break;
                                }
                                else
                                {
                                    // その他のエラー
                                    string err = string.Format(Lng.GetResxString("RES_ERR_BASE"),
                                                                        Lng.GetResxString("RESERR03"));     // 処理失敗。処理目的の端局が存在しないか、複数設定されています。
                                    // Any F55 code other than -1 or 161 ends here.
                                    this.dgvMoveOrSwap.Rows[CurrentExeRowNum].Cells[columnResult].Value = err;
                                    errDetected = true;
                                    break;
                                }
                            }
                            else if (cmd.StartsWith(Cygnus.CYGNUSCMD.Dump_050))
                            {
                                // 回線接続状態データベース
                                if (resReq.MSGCode(i) == -1)
                                {
                                    // 単線とマルチそれぞれの場合の制御線の有無を確認する
                                    if ((termKind == TermKind.SINGLE_LINE && "20".Equals(resReq.SD(i))) ||
                                        (termKind == TermKind.DIGITAL_MULTI && "10".Equals(resReq.SD(i))))
                                    {
                                        // Only two pairs pass: SINGLE_LINE with "20" and
                                        // DIGITAL_MULTI with "10". Any other value, or a termKind
                                        // still holding an earlier value because no F55 entry came
                                        // before, falls through to RESERR29. For example,
                                        // SINGLE_LINE with "10" fails.
                                        continue;
                                    }
                                    // エラー
                                    string err = string.Format(Lng.GetResxString("RES_ERR_BASE"),
                                                        Lng.GetResxString("RESERR29"));     // SA系コマンドによる回線接続がありません。
                                    this.dgvMoveOrSwap.Rows[CurrentExeRowNum].Cells[columnResult].Value = err;
                                    errDetected = true;
                                    break;
                                }
                                else if (resReq.MSGCode(i) == 1)
                                {
                                    // Here code 1 is an error, unlike the WriteReq1000 entries
                                    // below, where 1 is the only passing code.
                                    string err = string.Format(Lng.GetResxString("RES_ERR_BASE"),
                                                                        Lng.GetResxString("RESERR28"));     // 回線属性に従って、手動で回線接続してください。
                                    this.dgvMoveOrSwap.Rows[CurrentExeRowNum].Cells[columnResult].Value = err;
                                    errDetected = true;
                                    break;
                                }
                                else
                                {
                                    // その他エラー
                                    string err = string.Format(Lng.GetResxString("RES_ERR_BASE"),
                                                                        Lng.GetResxString("RESERR03"));     // 処理失敗。処理目的の端局が存在しないか、複数設定されています。
                                    this.dgvMoveOrSwap.Rows[CurrentExeRowNum].Cells[columnResult].Value = err;
                                    errDetected = true;
                                    break;
                                }
                            }
                            else if (cmd.StartsWith(Cygnus.CYGNUSCMD.Hex_WriteReq1000))
                            {
                                string str = resReq.FD(i);
                                // For WriteReq1000 entries -1 is an error, 1 passes, 131 or 129
                                // gives RESERR07, and anything else gives RESERR03.
                                if (resReq.MSGCode(i) == -1)
                                {
                                    string err = string.Format(Lng.GetResxString("RES_ERR_BASE"), Lng.GetResxString("RESERR06"));   // 処理失敗。伝送路が存在しません。
                                    this.dgvMoveOrSwap.Rows[CurrentExeRowNum].Cells[columnResult].Value = err;
                                    errDetected = true;
                                    break;
                                }
                                else if (resReq.MSGCode(i) == 1)
                                {
                                    continue;
                                }
                                else if (resReq.MSGCode(i) == 131 || resReq.MSGCode(i) == 129)
                                {
                                    string err = string.Format(Lng.GetResxString("RES_ERR_BASE"), Lng.GetResxString("RESERR07"));   // 処理失敗。伝送路が複数設定されています。
                                    this.dgvMoveOrSwap.Rows[CurrentExeRowNum].Cells[columnResult].Value = err;
                                    errDetected = true;
                                    break;
                                }
                                else
                                {
                                    // その他エラー
                                    string err = string.Format(Lng.GetResxString("RES_ERR_BASE"),
                                                                        Lng.GetResxString("RESERR03"));     // 処理失敗。処理目的の端局が存在しないか、複数設定されています。
                                    this.dgvMoveOrSwap.Rows[CurrentExeRowNum].Cells[columnResult].Value = err;
                                    errDetected = true;
                                    break;
                                }
                            }
                            // 制御線接続可否
                            else if (cmd.StartsWith(Cygnus.CYGNUSCMD.Hex_16) ||
                                    cmd.StartsWith(Cygnus.CYGNUSCMD.Hex_17) ||
                                    cmd.StartsWith(Cygnus.CYGNUSCMD.Hex_18))
                            {
                                string sysdat = resReq.FD(i);
                                StringCheck.ChangeStationString(sysdat, false);

                                // ループ接続中
                                if (this.IsGroupMember((ErrCD)resReq.MSGCode(i)))
                                {
                                    // The text depends on the mode and, for a swap, on whether the
                                    // first or second block was being read.
                                    string err;
                                    if (exeMode == ExeMode.Move)
                                    {
                                        err = string.Format(Lng.GetResxString("RES_ERR_BASE"),
                                            Lng.GetResxString("RESERR11"));   // 移動先の制御線に他の端末が接続されています。
                                    }
                                    else    // 交換
                                    {
                                        if (isSwapSecondBlock)
                                        {
                                            err = string.Format(Lng.GetResxString("RES_ERR_BASE"),
                                                Lng.GetResxString("RESERR21"));  // 交換先の制御線にループ接続中の端末があります。
                                        }
                                        else
                                        {
                                            err = string.Format(Lng.GetResxString("RES_ERR_BASE"),
                                            Lng.GetResxString("RESERR20"));  // 交換元の制御線にループ接続中の端末があります。
                                        }
                                    }
                                    this.dgvMoveOrSwap.Rows[CurrentExeRowNum].Cells[columnResult].Value = err;
                                    errDetected = true;
                                    break;
                                }
                                // A control line entry with any code other than -1 passes.
                                continue;
                            }
                            else if (cmd.StartsWith(Cygnus.CYGNUSCMD.Hex_F5B))
                            {
                                // FD is read into sysdat, but the port below is built only from
                                // SD.
                                string sysdat = resReq.FD(i);

                                // F5B with code -1 gives the far station and port that will be
                                // removed. Any other code ends the row with RESERR03.
                                if (resReq.MSGCode(i) == -1)
                                {
                                    // 削除対象の対向局局ポート取得
                                    string message = resReq.SD(i);
                                    string[] mes = new string[0];
                                    // SD is split on single spaces, and the first three fields
                                    // must be integers. Fewer fields or non-numeric text throws,
                                    // which ends in the catch below with the generic message.
                                    mes = message.Split(new char[] { ' ' });

                                    int tmpPortStation = 0;
                                    // 削除対象の対向局局ポート
                                    tmpPortStation = (Convert.ToInt32(mes[0]) + 1) * 10000;
                                    tmpPortStation += (Convert.ToInt32(mes[1]) + 1) * 100;
                                    tmpPortStation += (Convert.ToInt32(mes[2])) + 1;

                                    // Index 0 holds the first block's port and index 1 holds the
                                    // second's. A move fills only index 0 unless a second F5B
                                    // block appears.
                                    if (!isSwapSecondBlock)    // 第1ブロック
                                    {
                                        delTargetStnPort[0] = tmpPortStation.ToString("d6");
                                    }
                                    else    // 第2ブロック
                                    {
                                        delTargetStnPort[1] = tmpPortStation.ToString("d6");
                                    }

                                    // Only a swap queues a write here. A move only records the
                                    // port in delTargetStnPort.
                                    if (exeMode == ExeMode.Swap)
                                    {
                                        string stationData;
                                        // The blocks cross over: the port found in the first block
                                        // receives the other end's station from columnPortOrStn2,
                                        // and the port found in the second block receives
                                        // columnStn.
                                        if (!isSwapSecondBlock)    // 第1ブロック書き込み先
                                        {
                                            // 交換先対象行の局ポート取得
                                            stationData = this.dgvMoveOrSwap.Rows[CurrentExeRowNum].Cells[columnPortOrStn2].Value as string;
                                        }
                                        else    // 第2ブロック書き込み先
                                        {
                                            // 交換元対象行の局ポート取得
                                            stationData = this.dgvMoveOrSwap.Rows[CurrentExeRowNum].Cells[columnStn].Value as string;
                                        }

                                        // 局番の書式整形
                                        stationData = StringCheck.ChangeStationString(stationData, true);

                                        // 単線、マルチによって書式が異なる
                                        string termData = string.Empty;
                                        // Same rule as in the move branch: DIGITAL_MULTI puts "F"
                                        // before the station, and other kinds use the station
                                        // string as is.
                                        switch (termKind)
                                        {
                                            case TermKind.DIGITAL_MULTI:
                                                termData = "F";
                                                break;
                                            case TermKind.SINGLE_LINE:
                                            default:
                                                break;
                                        }
                                        termData += stationData;

                                        // 対象局ポートに書込対象の端末情報を書き込み
                                        moveOrSwapReqData.AddtoList(REQUEST.Ver2, CYGNUSCMD.Hex_WriteReq1000, tmpPortStation.ToString("d6"), termData);
                                    }
                                    // The write is queued under the port found above, not under
                                    // either grid cell.
                                    continue;
                                }
                                else
                                {
                                    // 5B送信自体が失敗
                                    string err = string.Format(Lng.GetResxString("RES_ERR_BASE"),
                                                        Lng.GetResxString("RESERR03"));     // 処理失敗。処理目的の端局が存在しないか、複数設定されています。
                                    this.dgvMoveOrSwap.Rows[CurrentExeRowNum].Cells[columnResult].Value = err;
                                    errDetected = true;
                                    break;
                                }
                            }
                        }
                        // Reached after the loop ends, by a break or by running out of entries. An
                        // empty response (Count 0) leaves errDetected false, so the chain goes on.
                        if (errDetected)
                        {
                            FocusedResultCell(dgvMoveOrSwap, columnResult, CurrentExeRowNum);
                            MsgBox.Disp(this, Lng.GetResxString("ERR10"), MsgBoxIcon.Warning);             // メッセージ内容 :遠隔操作に失敗しました。
                            // Writes queued earlier in this response are discarded, so a failed
                            // row does not leak requests into the next run.
                            moveOrSwapReqData.Clear();
                            LockContlols(false);
                            return;
                        }
                        break;
                    // A busy channel stops the row before any entry is inspected and writes
                    // RESERR24 into the result cell.
                    case ErrRes.CH_BUSY:    // チャネル混雑エラー
                        string error = string.Format(Lng.GetResxString("RES_ERR_BASE"),
                                    Lng.GetResxString("RESERR24"));     // MAT回線が混雑しています。
                        this.dgvMoveOrSwap.Rows[CurrentExeRowNum].Cells[columnResult].Value = error;
                        FocusedResultCell(dgvMoveOrSwap, columnResult, CurrentExeRowNum);
                        MsgBox.Disp(this, Lng.GetResxCommString("M009"), MsgBoxIcon.Warning);             // メッセージ内容 :MAT回線混雑
                        moveOrSwapReqData.Clear();
                        LockContlols(false);
                        return;
                    // Other request-level failures leave the result cell unchanged and show only
                    // the generic dialog.
                    default: // ポート不足、パケット数オーバー、チャネル不足、その他エラー
                        FocusedResultCell(dgvMoveOrSwap, columnResult, CurrentExeRowNum);
                        MsgBox.Disp(this, Lng.GetResxCommString("E006"), MsgBoxIcon.Warning);             // メッセージ内容 :予期せぬエラーが発生しました。
                        moveOrSwapReqData.Clear();
                        LockContlols(false);
                        return;
                }
            }
            catch
            {
                // Any exception in the entry handling, such as a bad Convert.ToInt32 or a short
                // split array, lands here and ends the chain the same way as the default case.
                FocusedResultCell(dgvMoveOrSwap, columnResult, CurrentExeRowNum);
                MsgBox.Disp(this, Lng.GetResxCommString("E006"), MsgBoxIcon.Warning);             // メッセージ内容 :予期せぬエラーが発生しました。
                moveOrSwapReqData.Clear();
                LockContlols(false);
                return;
            }

            //ログ出力処理
            scplog.WriteLog(resReq, FileMode.Create, "READ ORIGINAL DATA");

            // 処理4実行
            GetSystemData();
        }

        /// <summary>
        /// GetSystemData（処理4）の結果を受け取り、
        /// 移動・交換用の書込データを作成して RemoveStation（処理5）を実行する。
        /// </summary>
        /// <param name="resReq">処理4の結果</param>
        private void cbGetSystemData(LISTREQUEST resReq)
        {
            // Same UI-thread marshaling as in cbGetTermKindForMoveSwap.
            if (this.InvokeRequired)
            {
                this.Invoke((System.Windows.Forms.MethodInvoker)delegate()
                {
                    cbGetSystemData(resReq);
                });
                return;
            }

            // Holds the row's source station for the 1229 request queued below.
            string stationData;
            bool errDetected = false;
            // Local to this call. It restarts as false for each step 4 result, independent of the
            // flag used in step 3.
            bool isSwapSecondBlock = false;

            try
            {
                switch (resReq.ErrCode)
                {
                    case ErrRes.NORMAL:

                        errDetected = false;
                        for (short i = 0; i < resReq.Count; i++)
                        {
                            string cmd = resReq.CMD(i);

                            // 77D or 77E entries with code 153 or 163 are skipped before the block
                            // check and produce no write data.
                            if (("77D".Equals(cmd) || "77E".Equals(cmd)) &&
                                (resReq.MSGCode(i) == 153 || resReq.MSGCode(i) == 163))
                            {
                                continue;
                            }
                            // 交換の第2ブロック開始を検知するためのフラグ
                            if (cmd.Equals(Cygnus.CYGNUSCMD.Dump_1200) && (i != 0))
                            {
                                // A Dump_1200 entry at any index after 0 starts the swap's second
                                // block, and the flag stays set for the rest of the entries.
                                isSwapSecondBlock = true;
                            }

                            // Only codes -1 and 1 produce data, and CreateMoveOrSwapData turns
                            // them into a "W" and a "D" entry. Any other code is skipped without
                            // an error.
                            if (resReq.MSGCode(i) == -1 || resReq.MSGCode(i) == 1)
                            {
                                // 1000コマンドに渡す書込データを作成
                                CreateMoveOrSwapData(resReq[i], isSwapSecondBlock);
                            }
                        }

                        // 端末がマルチの時は端末定義情報(1229)も
                        if (termKind == TermKind.DIGITAL_MULTI)
                        {
                            // For a multi terminal a 1229 request with "0" is added.
                            // CreateMoveOrSwapData excludes 1229 entries, so this is the only
                            // place they are queued.
                            if (exeMode == ExeMode.Move)
                            {
                                stationData = this.dgvMoveOrSwap.Rows[CurrentExeRowNum].Cells[columnStn].Value as string;

                                // In a move the 1229 request goes to the source station in
                                // columnStn.
                                moveOrSwapReqData.AddtoList(REQUEST.Ver2, CYGNUSCMD.Hex_1229, stationData, "0");
                            }
                            else if (exeMode == ExeMode.Swap)
                            {
                                // In a swap both stations are needed: the source station's 1229 is
                                // kept aside and the exchange station's 1229 is queued now.
                                stationData = this.dgvMoveOrSwap.Rows[CurrentExeRowNum].Cells[columnStn].Value as string;
                                string exchangeStation = this.dgvMoveOrSwap.Rows[CurrentExeRowNum].Cells[columnPortOrStn2].Value as string;

                                // 後ほど使用するため格納しておく
                                string[] tmpStore1229 = new string[] 
                                    {
                                    "W"
                                    , CYGNUSCMD.Hex_1229 // コマンド
                                    , stationData
                                    , "0"
                                    };
                                // Stored with the same four-field shape as CreateMoveOrSwapData's
                                // stored entries: kind, command, station and suffix.
                                lstStoreSysDat.Add(tmpStore1229);

                                // 交換先の局データも格納しておく
                                moveOrSwapReqData.AddtoList(REQUEST.Ver2, CYGNUSCMD.Hex_1229, exchangeStation, "0");
                            }
                        }

                        if (errDetected)
                        {
                            FocusedResultCell(dgvMoveOrSwap, columnResult, CurrentExeRowNum);
                            MsgBox.Disp(this, Lng.GetResxString("ERR10"), MsgBoxIcon.Warning);     // メッセージ内容 :遠隔操作に失敗しました。
                            moveOrSwapReqData.Clear();
                            LockContlols(false);
                            return;
                        }
                        break;

                    // Same busy-channel handling as in step 3, and step 5 is not started.
                    case ErrRes.CH_BUSY:    // チャネル混雑エラー
                        string error = string.Format(Lng.GetResxString("RES_ERR_BASE"),
                                    Lng.GetResxString("RESERR24"));     // MAT回線が混雑しています。
                        this.dgvMoveOrSwap.Rows[CurrentExeRowNum].Cells[columnResult].Value = error;
                        FocusedResultCell(dgvMoveOrSwap, columnResult, CurrentExeRowNum);
                        MsgBox.Disp(this, Lng.GetResxCommString("M009"), MsgBoxIcon.Warning);     // メッセージ内容 :MAT回線混雑
                        moveOrSwapReqData.Clear();
                        LockContlols(false);
                        return;

                    default: // ポート不足、パケット数オーバー、チャネル不足、その他エラー
                        FocusedResultCell(dgvMoveOrSwap, columnResult, CurrentExeRowNum);
                        MsgBox.Disp(this, Lng.GetResxCommString("E006"), MsgBoxIcon.Warning);     // メッセージ内容 :予期せぬエラーが発生しました。
                        moveOrSwapReqData.Clear();
                        LockContlols(false);
                        return;
                }
            }
            catch
            {
                FocusedResultCell(dgvMoveOrSwap, columnResult, CurrentExeRowNum);
                MsgBox.Disp(this, Lng.GetResxCommString("E006"), MsgBoxIcon.Warning);     // メッセージ内容 :予期せぬエラーが発生しました。
                moveOrSwapReqData.Clear();
                LockContlols(false);
                return;
            }
            // ログ操作処理
            try
            {
                // Logging has its own try block, so a log write failure is ignored and does not
                // stop step 5.
                scplog.WriteLog(resReq, FileMode.Append, "");
            }
            catch
            {
            }

            // Step 5 runs after a normal result processed without an exception. The CH_BUSY and
            // default cases have already returned.
            RemoveStation();
        }

        /// <summary>
        /// 移送元（交換先）の局について、所属情報ループかどうかを判定する
        /// </summary>
        /// <param name="errcd">判定するエラーコード</param>
        /// <returns>true:ループ接続有り、false:ループ接続無し</returns>
        private bool IsGroupMember(ErrCD errcd)
        {
            // True only when the code is -1. Every other code, including 0, gives false.
            bool ret = false;

            if ((int)errcd == -1)
            {
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// 送信済みの回線構成情報等に応じて書込みデータを作成する
        /// </summary>
        /// <param name="cygf">送信済みのデータ</param>
        /// <param name="secondBlk">ブロックの第一ブロックか第二ブロックか</param>
        private void CreateMoveOrSwapData(CygnusFormat cygf, bool secondBlk)
        {
            // The caller passes only entries whose code is -1 or 1. Any other code would still be
            // read here as a "D" entry.
            string cmd = cygf.CMD;
            string writeData;
            // SD is the suffix of the command that was sent. It is passed on only to Ver2 write
            // requests.
            string sendSafix = cygf.SD;
            string sName;

            // データ送受信エラーでないことは呼び出し側で判断済み
            if (cygf.MSGCode == -1)
            {
                // "W" marks a code of -1 and is later queued as a Ver2 write with the suffix. "D"
                // marks the other codes and is queued as Ver3 without it.
                sName = "W";
            }
            else
            {
                sName = "D";
            }

            // 移動または交換対象の端末の局ポート情報転記
            if (!secondBlk)
            {
                // The first block uses the row's source station and the second block uses the
                // other station.
                writeData = this.dgvMoveOrSwap.Rows[CurrentExeRowNum].Cells[columnStn].Value as string;
            }
            else
            {
                writeData = this.dgvMoveOrSwap.Rows[CurrentExeRowNum].Cells[columnPortOrStn2].Value as string;
            }
            // 局番を書式に合わせる
            writeData = StringCheck.ChangeStationString(writeData, true);

            // Entries for these six commands produce nothing here. For 1229, cbGetSystemData adds
            // its own request.
            if (!cmd.Equals(Cygnus.CYGNUSCMD.Hex_1229) &&
                !cmd.Equals(Cygnus.CYGNUSCMD.Hex_1290) &&
                !cmd.Equals(Cygnus.CYGNUSCMD.Hex_1292) &&
                !cmd.Equals(Cygnus.CYGNUSCMD.Hex_1293) &&
                !cmd.Equals(Cygnus.CYGNUSCMD.Hex_1296) &&
                !cmd.Equals("E603"))
            {
                // For commands starting with "90", only the second comma-separated field of FD is
                // kept, after the station. An FD without a comma throws, and the caller's catch
                // handles it.
                if (cmd.StartsWith("90"))
                {
                    string wkdata = writeData;
                    writeData = cygf.FD;
                    string[] wk = writeData.Split(',');
                    // For example, station "0123" with FD "A,B,C" gives "0123,B".
                    writeData = wkdata + "," + wk[1];
                }

                // In a swap the first block is stored in lstStoreSysDat instead of being queued,
                // so nothing for that block reaches moveOrSwapReqData here.
                if (exeMode == ExeMode.Swap && !secondBlk)
                {
                    // swapの場合は、もともとの削除対象のコマンドも保存しておく。
                    string[] tmp = new string[] { sName, cmd, writeData, sendSafix };
                    lstStoreSysDat.Add(tmp);
                    return;
                }

                // The second block of a swap and every move entry are queued at once, in response
                // order.
                if (sName == "W")
                {
                    moveOrSwapReqData.AddtoList(REQUEST.Ver2, cmd, writeData, sendSafix);
                }
                else
                {
                    moveOrSwapReqData.AddtoList(REQUEST.Ver3, cmd, writeData);
                }
            }
        }

        /// <summary>
        /// RemoveStation（処理5）の結果を受け取り、
        /// 遷移用単芯の回線構成情報（短縮型）の削除結果を表示する
        /// 処理が正常に終わっていれば、WriteStation（処理6）を続けて実行する
        /// </summary>
        /// <param name="resReq">処理5の結果</param>
        private void cbRemoveStation(LISTREQUEST resReq)
        {
            // Same UI-thread marshaling as the other callbacks.
            if (this.InvokeRequired)
            {
                this.Invoke((System.Windows.Forms.MethodInvoker)delegate()
                {
                    cbRemoveStation(resReq);
                });
                return;
            }

            try
            {
                bool errDetected = false;
                // ErrCode is the same on every pass. A non-normal code therefore fails on the
                // first pass, while a NORMAL result is checked entry by entry.
                for (short i = 0; i < resReq.Count; i++)
                {
                    string err = string.Empty;

                    switch (resReq.ErrCode)
                    {
                        case ErrRes.NORMAL:

                            // 0以外の結果はエラー
                            if (resReq.MSGCode(i) != 0)
                            {
                                // In a NORMAL result every entry must report exactly 0.
                                err = string.Format(Lng.GetResxString("RES_ERR_BASE"),
                                                                    Lng.GetResxString("RESERR27"));     // 遷移元端末の解除に失敗しました。

                                // The grid cell gets the RESERR27 text, while the dialog text
                                // below is replaced by a mode-specific message.
                                this.dgvMoveOrSwap.Rows[CurrentExeRowNum].Cells[columnResult].Value = err;
                                if (exeMode == ExeMode.Move)
                                {
                                    err = Lng.GetResxString("ERR11");       // 遷移元端末の解除に失敗しました。
                                }
                                else if (exeMode == ExeMode.Swap)
                                {
                                    err = Lng.GetResxString("ERR14");       // 交換元端末の解除に失敗しました。
                                }
                                errDetected = true;
                            }
                            break;
                        case ErrRes.CH_BUSY:
                            // A busy channel gets its own grid text and a mode-specific dialog
                            // text.
                            err = string.Format(Lng.GetResxString("RES_ERR_BASE"),
                                                                Lng.GetResxString("RESERR26"));     // MAT回線が混雑しています。リトライしてください。

                            this.dgvMoveOrSwap.Rows[CurrentExeRowNum].Cells[columnResult].Value = err;
                            if (exeMode == ExeMode.Move)
                            {
                                err = Lng.GetResxString("ERR12");   // AT回線混雑エラー
                            }
                            else if (exeMode == ExeMode.Swap)
                            {
                                err = Lng.GetResxString("ERR15");   // AT回線混雑エラー
                            }
                            errDetected = true;
                            break;
                        default:
                            // Other request-level errors write nothing into the result cell. Only
                            // the dialog text is set.
                            if (exeMode == ExeMode.Move)
                            {
                                err = Lng.GetResxString("ERR11");       // 遷移元端末の解除に失敗しました。
                            }
                            else if (exeMode == ExeMode.Swap)
                            {
                                err = Lng.GetResxString("ERR14");       // 交換元端末の解除に失敗しました。
                            }
                            errDetected = true;
                            break;
                    }
                    // The first failing entry ends the method, so WriteStation below is not
                    // called.
                    if (errDetected)
                    {
                        //ログ操作処理
                        scplog.WriteLog(resReq, FileMode.Append, "REMOVE STATION DATA");

                        // The error log link for the current mode is shown with the log path, so
                        // the log can be opened from the form.
                        if(exeMode == ExeMode.Move){
                            this.lblMoveErrLog.Visible = true;
                            this.llbMoveErrLog.Text = this.logFullName;
                        } else {
                            this.lblSwapErrLog.Visible = true;
                            this.llbSwapErrLog.Text = this.logFullName;
                        }

                        FocusedResultCell(dgvMoveOrSwap, columnResult, CurrentExeRowNum);
                        // Requests queued for WriteStation are dropped after a failed removal.
                        moveOrSwapReqData.Clear();                       
                        MsgBox.Disp(this, err, MsgBoxIcon.Warning);
                        LockContlols(false);
                        return;
                    }
                }
                if (!errDetected)
                {
                    // Reached only when every entry returned 0 or the response was empty.
                    scplog.WriteLog(resReq, FileMode.Append, "REMOVE STATION DATA");
                }
            } catch {
                FocusedResultCell(dgvMoveOrSwap, columnResult, CurrentExeRowNum);
                MsgBox.Disp(this, Lng.GetResxCommString("E006"), MsgBoxIcon.Warning);     // メッセージ内容 :予期せぬエラーが発生しました。
                moveOrSwapReqData.Clear();
                LockContlols(false);
                return;
            }

            // Runs only after the removal step passed. Every error path above has already
            // returned.
            WriteStation();
        }

        /// <summary>
        /// WriteStation（処理6）の結果を受け取り、
        /// 遷移先または交換先の短縮型の書込みエラー以外のエラーが出たら、エラーログを表示する。
        /// </summary>
        /// <param name="resReq">処理6の回線構成情報（短縮型）の書込み結果</param>
        private void cbWriteStation(LISTREQUEST resReq)
        {

            // Same UI-thread marshaling as the other callbacks.
            if (this.InvokeRequired)
            {
                this.Invoke((System.Windows.Forms.MethodInvoker)delegate()
                {
                    cbWriteStation(resReq);
                });
                return;
            }

            try
            {
                // As in step 5, a non-normal ErrCode ends the method on the first pass, and a
                // NORMAL result is checked entry by entry.
                bool errDetected = false;
                for (short i = 0; i < resReq.Count; i++)
                {
                    string err = string.Empty;
                    switch (resReq.ErrCode)
                    {
                        case ErrRes.NORMAL:

                            // 0、1以外の結果はエラー
                            if ((resReq.MSGCode(i) != 0) && (resReq.MSGCode(i) != 1))
                            {
                                // Here both 0 and 1 are accepted as results. Any other code fails
                                // the row.
                                err = string.Format(Lng.GetResxString("RES_ERR_BASE"),
                                                                    Lng.GetResxString("RESERR15"));     // 遷移先端末の設定に失敗しました。

                                this.dgvMoveOrSwap.Rows[CurrentExeRowNum].Cells[columnResult].Value = err;
                                if (exeMode == ExeMode.Move)
                                {
                                    err = Lng.GetResxString("ERR11");       // 遷移先端末の設定に失敗しました。
                                }
                                else if (exeMode == ExeMode.Swap)
                                {
                                    err = Lng.GetResxString("ERR14");       // 交換先端末の設定に失敗しました。
                                }
                                errDetected = true;
                            }
                            break;
                        case ErrRes.CH_BUSY:    // チャネル混雑エラー
                            // A busy channel writes RESERR25 into the grid and shows the
                            // mode-specific busy dialog.
                            err = string.Format(Lng.GetResxString("RES_ERR_BASE"),
                                                                Lng.GetResxString("RESERR25"));     // MAT回線が混雑しています。リトライしてください。

                            this.dgvMoveOrSwap.Rows[CurrentExeRowNum].Cells[columnResult].Value = err;
                            if (exeMode == ExeMode.Move)
                            {
                                err = Lng.GetResxString("ERR12");   // AT回線混雑エラー
                            }
                            else if (exeMode == ExeMode.Swap)
                            {
                                err = Lng.GetResxString("ERR15");   // AT回線混雑エラー
                            }
                            errDetected = true;
                            break;
                        default:
                            // Other request-level errors write nothing into the result cell and
                            // only set the dialog text.
                            if (exeMode == ExeMode.Move)
                            {
                                err = Lng.GetResxString("ERR11");       // 遷移先端末の設定に失敗しました。
                            }
                            else if (exeMode == ExeMode.Swap)
                            {
                                err = Lng.GetResxString("ERR14");       // 交換先端末の設定に失敗しました。
                            }
                            errDetected = true;
                            break;
                    }
                    if (errDetected)
                    {
                        //ログ操作処理
                        scplog.WriteLog(resReq, FileMode.Append, "WRITE NEW DATA");

                        if(exeMode == ExeMode.Move){
                            this.lblMoveErrLog.Visible = true;
                            this.llbMoveErrLog.Text = this.logFullName;
                        } else {
                            this.lblSwapErrLog.Visible = true;
                            this.llbSwapErrLog.Text = this.logFullName;
                        }
                        
                        FocusedResultCell(dgvMoveOrSwap, columnResult, CurrentExeRowNum);
                        // The queued requests are cleared before the warning is shown and the
                        // controls are unlocked.
                        moveOrSwapReqData.Clear();                        
                        MsgBox.Disp(this, err, MsgBoxIcon.Warning);
                        LockContlols(false);
                        return;
                    }
                }

                // Always true when reached, because every error path returns. This marks the point
                // where the row has fully succeeded.
                if (!errDetected)
                {
                    // 全コマンドの正常処理を検知した場合（重要！）
                    if (exeMode == ExeMode.Swap)
                    {
                        // In a swap the select checkbox is cleared once the row is done.
                        dgvMoveOrSwap.Rows[CurrentExeRowNum].Cells[columnSelect].Value = false;      // 交換の場合は処理済み行は選択状態を解除する
                    }
                    dgvMoveOrSwap.Rows[CurrentExeRowNum].Cells[columnResult].Value = Lng.GetResxString("RESOK");                     // 処理結果は正常終了へ

                    // 書込データをクリア
                    moveOrSwapReqData.Clear();

                    // The log for a successful row is deleted. Only failed rows keep their log
                    // file.
                    StationCopyLog.DeleteLogFile(logFullName);
                }

                FocusedResultCell(dgvMoveOrSwap, columnResult, CurrentExeRowNum);

                // While lstValidRows still has entries, step 3 starts again for the next row. The
                // controls stay locked until the list is empty or a step fails.
                if (lstValidRows.Count > 0)
                {
                    GetTermKindForMoveSwap();
                }
                else
                {
                    LockContlols(false);
                }

            }
            catch
            {
                // Any exception here, including one raised while starting the next row, shows the
                // generic message and unlocks the controls.
                MsgBox.Disp(this, Lng.GetResxCommString("E006"), MsgBoxIcon.Warning);     // メッセージ内容 :予期せぬエラーが発生しました。
                moveOrSwapReqData.Clear();
                LockContlols(false);
            }
        }
        /// <summary>
        /// プラグイン間でメッセージを監視して動く窓
        /// </summary>
        /// <param name="args">パラメータ配列</param>
        /// <param name="message">送信されてきたイベント</param>
        public void ProcMessage(MAT.Events.Plugin message, ref CArgs args)
        {
            // Only the enable event is acted on. The keying event and all other messages are
            // ignored.
            switch (message)
            {
                case MAT.Events.Plugin.MATEventManager_ProcessEnable:
                    // args.In[0] must be a bool, or the cast throws.
                    ShowToolTip((bool)args.In[0]);
                    break;

                case MAT.Events.Plugin.MATEventManager_ProcessKeying:
                    break;
            }
        }


        /// <summary>
        /// 使用リソースのクリーンアップ
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true、破棄しない場合は false。</param>
        protected override void Dispose(bool disposing)
        {
            // Components are disposed only when disposing is true. The base class is always
            // called.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}

/*
 * Checks the grid input for station copy, move and swap, builds read and write request lists for a
 * PBX, and sends the replies back to the form. The check methods fill shared collections
 * (dctValidStnRows, lstValidRows) that the request builders read later, so a check must run before
 * the request that uses its rows. Every request goes through SendtoPBX, which records the request
 * ID and the callback to run. CallBack passes on only the reply whose ID matches, on the UI
 * thread. cbGetBasisStnInfo turns the returned terminal code into termKind, which then decides
 * which commands are built and which options may be selected.
 */
using System;
using System.Windows.Forms;
using MAT.Cygnus;
using MAT.CustomControl;
using System.Text;
using NORREVO;
using OPP = NORREVO.OPProperties;
using ICom = MAT.Application.StationCopy;
using Msg = NORREVO.Common.Message;
using Lng = MAT.Application.StationCopy.Lng;
using MsgBox = MAT.Application.StationCopy.MsgBox;

namespace MAT.Application
{
    //-----------------------
    //plugin本体

    /// <summary>
    /// 内線移設/内線交換/内線コピー
    /// </summary>
    public partial class StationCopyPlugin : MATPluginForm, MAT.Interface.IPlugin
    {
        #region チェック系メソッド
        
        /// <summary>
        /// 転送元番号チェック
        /// </summary>
        /// <param name="rowIdx">チェックエラーが出たコントロールの行情報</param>
        /// <returns>チェック結果</returns>
        private ChkValidateStationPortResult ChkValidateStn(out int rowIdx)
        {
            // Stays OK unless a row fails; the loop sets the first failing result and breaks, so
            // only one error is reported per call.
            ChkValidateStationPortResult result = ChkValidateStationPortResult.OK;

            int errRowIdx = 0;

            // Each source number that passes is added to dctValidStnRows with its row index;
            // ChkValidateTargetTermKind, ChkTargetIsEmpty and CopyExe later read that dictionary.
            foreach (DataGridViewRow row in dgvCopyExe.Rows)
            {
                // 転送元番号取得
                string stn = row.Cells["StationNum"].Value as string;

                // 必須チェック
                if(string.IsNullOrEmpty(stn)){
                    // A blank source number is an error only when another column of the same row
                    // has data, so fully blank rows are skipped. For example, a row with only
                    // PortNum filled returns StnNumEmpty with that row's index.
                    if(!string.IsNullOrEmpty(row.Cells["PortNum"].Value as string)
                        || !string.IsNullOrEmpty(row.Cells["NameDisp"].Value as string) 
                        || !string.IsNullOrEmpty(row.Cells["NameDispKanji"].Value as string)
                        || !string.IsNullOrEmpty(row.Cells["NameDispSCH"].Value as string) 
                        || !string.IsNullOrEmpty(row.Cells["NameDispTCH"].Value as string)){
                        errRowIdx = row.Index;

                        result = ChkValidateStationPortResult.StnNumEmpty;
                        break;
                    }
                }

                // [転送元番号]が入力されていれば
                if(!string.IsNullOrEmpty(stn)){
                    // 複数入力できないので重複チェック
                    if(dctValidStnRows.ContainsKey(stn)){
                        // The number is already a key, so two rows name the same source station;
                        // the later row is reported. If rows 0 and 2 both hold the same number,
                        // the result is MultiStnNum for row 2.
                        errRowIdx = row.Index;
                        result = ChkValidateStationPortResult.MultiStnNum;
                        break;
                    }
                    else{
                        // 複数入力できないので異なるキーで同じ内線が入ってないか
                        dctValidStnRows.Add(stn, row.Index);
                    }
                }
            }

            // 一つもデータが入っていなければ
            if (dctValidStnRows.Count <= 0)
            {
                // This runs even after a break in the loop, so when the first offending row comes
                // before any valid number, AllStnNumEmpty replaces StnNumEmpty.
                result = ChkValidateStationPortResult.AllStnNumEmpty;
            }
            // 転送元内線が被っていないかチェック
            else if (dctValidStnRows.ContainsKey(txtExeStnNum.Text))
            { 
                // A row whose number equals the base station in txtExeStnNum gives SameBasisStn
                // with that row's index, and this takes precedence over an earlier MultiStnNum
                // because it is checked afterwards.
                errRowIdx = dctValidStnRows[txtExeStnNum.Text];

                result = ChkValidateStationPortResult.SameBasisStn;
            }

            // エラーがあればエラー行を返す
            if(result != ChkValidateStationPortResult.OK){
                // The row index only matters on error; on OK the caller gets 0.
                rowIdx = errRowIdx;
            }
            else{
                rowIdx = 0;
            }

            return result;
        }

        /// <summary>
        /// 移設/交換選択パネルのバリデーションチェック処理
        /// </summary>
        /// <returns></returns>
        private bool ChkValidatePnlMoveOrSwap()
        {
            bool chkFlg = true;

            int errRowIdx = 0;
            ChkValidateStationPortResult result = ChkValidateStationPortResult.OK;

            // Two passes in a fixed order: the login check first, then the grid contents. The loop
            // breaks on the first failing pass, so the grid is not checked while no account is
            // connected.
            for (int i = 0; i < 2; i++)
            {
                int errCmnCtrlNum;
                switch (i)
                {
                // 転送元データのバリデーションチェック
                case 0:
                    // ログイン確認
                    if (OPP.ConnectAccount.Length == 0)
                    {
                        // With no connected account, the login error is shown and chkFlg stops the
                        // loop before ChkValidateColumns runs.
                        MsgBox.Disp(this, Lng.GetResxCommString("E031"), ICom.MsgBoxIcon.Error);
                        chkFlg = false;
                    }
                    break;
                // 取得したリスト情報のバリデーションチェック
                case 1:
                    // ChkValidateColumns also fills lstValidRows, which GetTermKindForMoveSwap
                    // uses later.
                    result = ChkValidateColumns(out errRowIdx);
                    if (result == ChkValidateStationPortResult.StnNumEmpty
                        || result == ChkValidateStationPortResult.StnNumEmpty2
                        || result == ChkValidateStationPortResult.AllEmpty)
                    {
                        // A missing first number, a missing second swap number and no usable row
                        // at all share one message; they differ only in the cell that gets focus
                        // below.
                        MsgBox.Disp(this, Lng.GetResxCommString("E056"), ICom.MsgBoxIcon.Error);
                        chkFlg = false;
                    }
                    else if (result == ChkValidateStationPortResult.PortNumEmpty)
                    {
                        MsgBox.Disp(this, Lng.GetResxString("ERR07"), ICom.MsgBoxIcon.Error);
                        chkFlg = false;
                    }
                    else if (result == ChkValidateStationPortResult.SameStn)
                    {
                        MsgBox.Disp(this, Lng.GetResxString("ERR13"), ICom.MsgBoxIcon.Error);
                        chkFlg = false;
                    }
                    else if (result == ChkValidateStationPortResult.OutOfRange)
                    {
                        MsgBox.Disp(this, Lng.GetResxString("ERR09"), ICom.MsgBoxIcon.Error);
                        chkFlg = false;
                    }
                    else if(result != ChkValidateStationPortResult.OK)
                    {
                        // Any other non-OK value falls back to the generic error text.
                        MsgBox.Disp(this, Lng.GetResxCommString("E012"), ICom.MsgBoxIcon.Error);
                        chkFlg = false;
                    }

                    break;

                }

                //エラーがあれば
                if (!chkFlg)
                {
                    // Picks the grid column to focus. In move mode, port errors (missing or out of
                    // range) point to column 1 and anything else to column 0.
                    if (exeMode == ExeMode.Move)
                    {
                        if (result == ChkValidateStationPortResult.PortNumEmpty
                            || result == ChkValidateStationPortResult.OutOfRange)
                        {
                            errCmnCtrlNum = 1;
                        }
                        else
                        {
                            errCmnCtrlNum = 0;
                        }
                    }
                    else if(exeMode == ExeMode.Swap)
                    {
                        // In swap mode, a missing second number points to column 2, AllEmpty to
                        // column 0 and the rest to column 1. For example, a swap row 4 without a
                        // second number focuses cell [2,4].
                        if (result == ChkValidateStationPortResult.StnNumEmpty2)
                        {
                            errCmnCtrlNum = 2;
                        }
                        else if (result == ChkValidateStationPortResult.AllEmpty)
                        {
                            errCmnCtrlNum = 0;
                        }
                        else
                        {
                            errCmnCtrlNum = 1;
                        }
                    }
                    else
                    {
                        errCmnCtrlNum = 0;
                    }

                    // The focus steps run in order: activate the grid, drop the old selection,
                    // move the current cell and select it. After a login failure, result is still
                    // OK and errRowIdx is 0, so the focus goes to row 0 (column 1 in swap mode,
                    // column 0 otherwise).
                    ActiveControl = dgvMoveOrSwap;

                    dgvMoveOrSwap.ClearSelection();
                    dgvMoveOrSwap.CurrentCell = dgvMoveOrSwap[errCmnCtrlNum, errRowIdx];
                    dgvMoveOrSwap.CurrentCell.Selected = true;
                    dgvMoveOrSwap.Focus();

                    break;
                }

            }// for

            return chkFlg;
        }

        /// <summary>
        /// 取得したリストのバリデーションチェック
        /// </summary>
        /// <returns></returns>
        private ChkValidateStationPortResult ChkValidateColumns(out int rowIndex)
        {
            // lstValidRows is only added to here; each row that passes every check is appended in
            // grid order.
            ChkValidateStationPortResult result = ChkValidateStationPortResult.OK;

            rowIndex = 0;

            // In swap mode, only rows whose select checkbox is ticked are examined; every other
            // mode examines all rows. The cast needs the select cell to hold a bool in swap mode.
            foreach(DataGridViewRow row in dgvMoveOrSwap.Rows){

                // 内交換はチェックがついていたらチェックする
                if ((exeMode == ExeMode.Swap && ((bool)row.Cells[columnSelect].Value) == true) || exeMode != ExeMode.Swap)
                {
                    // rowIndex is set before the checks, so on a break it names the failing row.
                    rowIndex = row.Index;

                    // 空データチェック
                    if (!string.IsNullOrEmpty(row.Cells[columnStn].Value as string) || !string.IsNullOrEmpty(row.Cells[columnPortOrStn2].Value as string))
                    {
                        // 転送先番号必須チェック
                        if (string.IsNullOrEmpty(row.Cells[columnStn].Value as string))
                        {
                            // A row counts as filled when either column has data; having only the
                            // second column filled is reported as a missing first number.
                            result = ChkValidateStationPortResult.StnNumEmpty;
                            break;
                        }
                        // 移設先ポート/交換先内線番号必須チェック
                        else if (string.IsNullOrEmpty(row.Cells[columnPortOrStn2].Value as string))
                        {
                            // With the first number present but the second column blank, the
                            // result depends on mode: PortNumEmpty for move, StnNumEmpty2 for
                            // swap.
                            if (exeMode == ExeMode.Move)
                            {
                                result = ChkValidateStationPortResult.PortNumEmpty;
                                break;
                            }
                            else if (exeMode == ExeMode.Swap)
                            {
                                result = ChkValidateStationPortResult.StnNumEmpty2;
                                break;
                            }
                            break;
                        }

                        // 移設先ポート範囲チェック
                        if (exeMode == ExeMode.Move 
                            && !ValidPortRange(row.Cells[columnPortOrStn2].Value as string, 
                                (row.Cells[columnPortOrStn2].Value as string).Length))
                        {
                            // Move mode only: the port string and its length go to ValidPortRange,
                            // and a false result stops the walk with OutOfRange.
                            result = ChkValidateStationPortResult.OutOfRange;
                            break;
                        }

                        // 移設先ポート/交換先内線番号同一チェック
                        if (exeMode == ExeMode.Swap 
                            && row.Cells[columnStn].Value.Equals(row.Cells[columnPortOrStn2].Value))
                        {
                            // Swap mode only: the same value in both columns means a station would
                            // swap with itself, so SameStn is returned.
                            result = ChkValidateStationPortResult.SameStn;
                            break;
                        }

                        // Only rows that passed every check reach this point, so lstValidRows
                        // lists usable row indexes in grid order.
                        lstValidRows.Add(row.Index);
                    }
                }
            }

            // チェック済み/入力済みデータがなければ
            if (lstValidRows.Count <= 0 && result == ChkValidateStationPortResult.OK)
            {
                // AllEmpty replaces OK only when no row qualified. Any earlier error is kept as it
                // is, with its own row index.
                rowIndex = 0;

                result = ChkValidateStationPortResult.AllEmpty;
            }

            return result;
        }

        /// <summary>
        /// 内交換/移設の対象端末の端末種別を取得する
        /// </summary>
        private void GetTermKindForMoveSwap()
        {
            // Handles one move/swap row per call. It takes the front of lstValidRows as
            // CurrentExeRowNum and removes it, so each call moves on to the next valid row.
            string targetStn = string.Empty;
            string targetPort = string.Empty;
            string stn = string.Empty;
            
            /// 取得対象の転送先の行とデータ取得元の対象テーブル名を取得
            CurrentExeRowNum = lstValidRows[0];

            //先頭行のEntryを取得したら追加方法の関係上リストから削除しておく
            lstValidRows.RemoveAt(0);

            //先頭行をクリア
            delTargetStnPort[0] = string.Empty; //ポート
            // Both entries of delTargetStnPort are reset for each row, so RemoveStation never
            // clears a port left over from the previous row. Entry 1 is only cleared there when it
            // is non-empty.
            delTargetStnPort[1] = string.Empty; //内線

            // One request list gathers every read for this row, so a single reply reaches
            // cbGetTermKindForMoveSwap.
            LISTREQUEST reqData = new LISTREQUEST();

            // 転送先番号取得
            targetStn = dgvMoveOrSwap.Rows[CurrentExeRowNum].Cells[columnStn].Value as string;
            // ポート番号取得
            targetPort = dgvMoveOrSwap.Rows[CurrentExeRowNum].Cells[columnPortOrStn2].Value as string;
            // 現レコードの転送先ポートの内線番号を取得
            stn = NORREVO.Common.StringCheck.ChangeStationString(targetStn, true);

            // Reads the terminal data of the first station. In move mode, the port column is also
            // passed so that CreateChkData can add the card and port reads.
            CreateChkData(ref reqData, stn, targetPort);

            if (exeMode == ExeMode.Swap)
            {
                // In swap mode, the second column holds a station number, so the same reads are
                // added for it. The port argument only matters to CreateChkData in move mode.
                stn = NORREVO.Common.StringCheck.ChangeStationString(targetPort, true);
                CreateChkData(ref reqData, stn, targetPort);
            }

            SendtoPBX(reqData, new ReqestCallback(cbGetTermKindForMoveSwap));

        }


        /// <summary>
        /// 内交換/内移設の対象システムデータを取得する
        /// </summary>
        private void GetSystemData()
        {
            // Reads the row in CurrentExeRowNum, which GetTermKindForMoveSwap sets, so that method
            // must have run for the current row first.
            string targetStn = string.Empty;
            string targetPort = string.Empty;
            string stn = string.Empty;

            LISTREQUEST reqData = new LISTREQUEST();

            // 転送先番号取得
            targetStn = dgvMoveOrSwap.Rows[CurrentExeRowNum].Cells[columnStn].Value as string;
            // ポート番号取得
            targetPort = dgvMoveOrSwap.Rows[CurrentExeRowNum].Cells[columnPortOrStn2].Value as string;
            // 現レコードの転送先ポートの内線番号を取得
            stn = NORREVO.Common.StringCheck.ChangeStationString(targetStn, true);

            // Adds the system data reads for the first station. CreateMoveSwapCmd depends on
            // termKind and on the visibility of the copy grid's columns at this moment.
            CreateMoveSwapCmd(ref reqData, stn);

            if (exeMode == ExeMode.Swap)
            {
                // 転送先ポート番号取得
                targetStn = dgvMoveOrSwap.Rows[CurrentExeRowNum].Cells[columnPortOrStn2].Value as string;
                // In swap mode, the second column is converted the same way and read too, so both
                // stations' data come back in one reply.
                stn = NORREVO.Common.StringCheck.ChangeStationString(targetStn, true);

                CreateMoveSwapCmd(ref reqData, stn);
            }

            // The reply is handled by cbGetSystemData.
            SendtoPBX(reqData, new ReqestCallback(cbGetSystemData));
        }

        /// <summary>
        /// 判別用端末情報取得処理
        /// </summary>
        /// <param name="reqObj">データ格納先</param>
        /// <param name="station">取出内線番号</param>
        private void CreateChkData(ref LISTREQUEST reqObj, string station, string port)
        {
            // Every entry here is a GetONLY read; nothing is written while the terminal kind is
            // being determined.
            reqObj.AddtoList((int)PAM.GetONLY, "F55", station);             //CM08(内線)
            // The card and port reads are added only for a move with a six-character port. The
            // card is its first four characters, so a port "123401" gives the card "1234".
            if (exeMode == ExeMode.Move && port.Length == 6)
            {
                string portCard = port.Substring(0,4);

                reqObj.AddtoList((int)PAM.GetONLY, "050", portCard);        //[内線カード実装(1000-1255)]
                reqObj.AddtoList((int)PAM.GetONLY, "1000", port);            //CM10-0000(内線)
            }
            reqObj.AddtoList((int)PAM.GetONLY, "160", station);             //CM16(号制限内線)
            reqObj.AddtoList((int)PAM.GetONLY, "170", station);             //CM17(グループ呼出内線)
            reqObj.AddtoList((int)PAM.GetONLY, "172", station);             //CM17-15～29(内線番号(グループ毎)(通話ロケーションエリアコード))
            reqObj.AddtoList((int)PAM.GetONLY, "180", station);             //CM18(識別情報内線)
            reqObj.AddtoList((int)PAM.GetONLY, "F5B", station);             //CM08-00～24(非常設置CO名称)
        }

        /// <summary>
        /// 内交換/内移設の対象システムデータ取得用コマンドリストを作成する。
        /// </summary>
        /// <param name="reqObj">データ格納先</param>
        /// <param name="station">取出内線番号</param>
        private void CreateMoveSwapCmd(ref LISTREQUEST reqObj, string station)
        {
            // Every entry is a GetONLY read for the given station; the set of reads changes with
            // UI state, market and termKind.
            reqObj.AddtoList((int)PAM.GetONLY, "L12", station);             //CM01-2一括定義内線情報(シーケンス)(内線)
            reqObj.AddtoList((int)PAM.GetONLY, "L13", station);             //CM01-3一括定義内線情報(主装置以外)(内線)

            reqObj.AddtoList((int)PAM.GetONLY,"73", station);               //CM73(DTMFダイアル受付処理内線)
            reqObj.AddtoList((int)PAM.GetONLY,"771", station);              //CM77-1 名称表示(日本語英字記号)(内線)
            // The kanji name is read only when the copy grid shows the NameDispKanji column.
            if (dgvCopyExe.Columns["NameDispKanji"].Visible)
            {
                reqObj.AddtoList((int)PAM.GetONLY,"774", station);              //CM77-4 名称表示(漢字)(内線)
            }
            // The simplified and traditional Chinese names are read only when the MARKET message,
            // upper-cased, equals "EN".
            if ("EN".Equals(Msg.GetMessage("MARKET").ToUpper()))
            {
                reqObj.AddtoList((int)PAM.GetONLY, "77D", station);             //CM77-D 名称表示(簡体字)(文字情報) (固定長21文字)(内線)
                reqObj.AddtoList((int)PAM.GetONLY, "77E", station);             //CM77-E 名称表示(繁体字)(文字情報) (固定長21文字)(内線)
            }
            // The two CM09 reads are added only when termKind is DIGITAL_MULTI, so termKind must
            // already hold the kind from the latest reply.
            if (termKind == TermKind.DIGITAL_MULTI)
            {
                reqObj.AddtoList((int)PAM.GetONLY,"L90", station);              //CM09-0～26 内線/加入者回線電話番号の桁数
                reqObj.AddtoList((int)PAM.GetONLY,"94", station);               //CM09-4.内線保留タイマ
            }
            reqObj.AddtoList((int)PAM.GetONLY,"LE6", station);              //[ビジネスホン転送先]
        }


        #endregion チェック系メソッド

        #region UI・ロック系処理

        /// <summary>
        /// 全ての行を選択/選択解除する
        /// </summary>
        /// <param name="select">true/false</param>
        private void SetSelectAllRows(bool select)
        {
            // Works on the grid of the tab that is selected now. It assumes that grid is the tab's
            // first control and that column 0 is the checkbox.
            TabPage tp = tabReadCmList.SelectedTab;
            DataGridView dgv = (DataGridView)tp.Controls[0];

            foreach (DataGridViewRow row in dgv.Rows)
            {
                row.Cells[0].Value = select;
            }
        }

        /// <summary>
        /// データテーブル取出～ビジネス回線情報取出までの選択状況をチェックする。
        /// </summary>
        /// <returns>真：取込可/偽：取込不可</returns>
        private bool ValidateSelectData(out string cmd)
        {
            // Returns false when an option is ticked that the current termKind cannot take; cmd
            // then lists those options. For kinds not listed in the switch, such as DIGITAL_MULTI
            // or IP, nothing is checked and the result is true with an empty list.
            bool flg = true;
            StringBuilder sb = new StringBuilder();

            switch (termKind)
            {
                case TermKind.SINGLE_LINE:
                case TermKind.PS_WLAN_STD_SIP:
                    //CM09-0～26 内線/加入者回線電話番号の桁数
                    //CM09-4.内線保留タイマ
                    if (ckbCm90.Checked)
                    {
                        // Each entry is "- " plus the option label and a blank line. ckbCm90 uses
                        // its full text, while the other options cut the label at the first ':';
                        // for example, "CM94: timer" becomes "CM94".
                        sb.Append("- ");
                        sb.AppendLine(ckbCm90.Text);
                        sb.AppendLine("");
                        flg = false;
                    }
                    if (ckbCm94.Checked)
                    {
                        sb.Append("- ");
                        sb.AppendLine(ckbCm94.Text.Split(':')[0].Trim());
                        sb.AppendLine("");
                        flg = false;
                    }
                    break;
                case TermKind.VIRTUAL:
                    //CM73(DTMFダイアル受付処理内線) 未監視時の処理
                    //CM09-0～26 内線/加入者回線電話番号の桁数
                    //CM09-4.内線保留タイマ
                    if (ckbCm73.Checked)
                    {
                        sb.Append("- ");
                        sb.AppendLine(ckbCm73.Text.Split(':')[0].Trim());
                        sb.AppendLine("");
                        flg = false;
                    }
                    if (ckbCm90.Checked)
                    {
                        sb.Append("- ");
                        sb.AppendLine(ckbCm90.Text);
                        sb.AppendLine("");
                        flg = false;
                    }
                    if (ckbCm94.Checked)
                    {
                        sb.Append("- ");
                        sb.AppendLine(ckbCm94.Text.Split(':')[0].Trim());
                        sb.AppendLine("");
                        flg = false;
                    }
                    break;
                case TermKind.ISDN:
                    //CM73(DTMFダイアル受付処理内線) 未監視時の処理
                    //CM09-0～26 内線/加入者回線電話番号の桁数
                    //CM09-4.内線保留タイマ
                    //[ビジネスホン転送先]
                    if (ckbCm73.Checked)
                    {
                        sb.Append("- ");
                        sb.AppendLine(ckbCm73.Text.Split(':')[0].Trim());
                        sb.AppendLine("");
                        flg = false;
                    }
                    if (ckbCm90.Checked)
                    {
                        sb.Append("- ");
                        sb.AppendLine(ckbCm90.Text);
                        sb.AppendLine("");
                        flg = false;
                    }
                    if (ckbCm94.Checked)
                    {
                        sb.Append("- ");
                        sb.AppendLine(ckbCm94.Text.Split(':')[0].Trim());
                        sb.AppendLine("");
                        flg = false;
                    }
                    if (ckbCmE6.Checked)
                    {
                        sb.Append("- ");
                        sb.AppendLine(ckbCmE6.Text.Split(':')[0].Trim());
                        sb.AppendLine("");
                        flg = false;
                    }
                    break;
            }

            // cmd is built whatever the outcome, so it is empty exactly when flg stays true.
            cmd = sb.ToString();

            return flg;
        }


        /// <summary>
        /// コントロールのロック処理
        /// </summary>
        /// <param name="val"></param>
        private void LockContlols(bool val)
        {
            // Callbacks may run off the UI thread, so the call is re-sent through Invoke and then
            // returns.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => { LockContlols(val); }));
                return;
            }
            SuspendLayout();
            // val means "lock", so the panel is disabled when val is true and enabled when it is
            // false.
            nowPagePanel.Enabled = !val;
            ResumeLayout();
        }
        #endregion UI・ロック系処理

        #region リクエスト系処理

        /// <summary>
        /// 転送先の取得した端末情報をチェックする
        /// </summary>
        private void ChkValidateTargetTermKind()
        {
            // Builds a single request holding a terminal data read for every source station
            // collected by ChkValidateStn.
            LISTREQUEST reqData = new LISTREQUEST();
            string targetStn;

            //共通定義 CM08(内線)を取得する
            foreach (string stn in dctValidStnRows.Keys)
            {
                targetStn = NORREVO.Common.StringCheck.ChangeStationString(stn, true);
                // The row index from dctValidStnRows is passed as the last argument of each entry,
                // next to the converted station number.
                reqData.AddtoList((int)PAM.GetONLY, "F55", targetStn, string.Empty, string.Empty, dctValidStnRows[stn].ToString());
            }

            // The reply is handled by cbChkValidateTargetTermKind.
            SendtoPBX(reqData, new ReqestCallback(cbChkValidateTargetTermKind));

        }

        /// <summary>
        /// 転送先の内線/ポートが空かどうかチェックする
        /// </summary>
        private void ChkTargetIsEmpty()
        {
            // Combines the per-station reads and the per-port reads in one request, so
            // cbChkTargetIsEmpty gets both in one reply.
            LISTREQUEST reqData = new LISTREQUEST();
            string targetStn;
            string CMCmd = string.Empty;

            //共通定義 CM08(内線)を取得する
            foreach (string stn in dctValidStnRows.Keys)
            {
                targetStn = NORREVO.Common.StringCheck.ChangeStationString(stn, true);
                // One F5B read per source station, using the same number conversion as the other
                // requests.
                reqData.AddtoList((int)PAM.GetONLY, "F5B", targetStn);
            }

            // 端末種別の判定にてカラム選択を指定する為、ここでの条件分岐は用いない
            CMCmd = GetStringCM10XX();

            // For SINGLE_LINE and DIGITAL_MULTI, each port's card (its first four characters) is
            // read together with the row index from dctValidPortRows. Every port also gets the
            // CM10 read whose ID comes from GetStringCM10XX.
            string cardStation;
            foreach (string port in dctValidPortRows.Keys)
            {
                if(termKind == TermKind.SINGLE_LINE
                    || termKind == TermKind.DIGITAL_MULTI)
                {
                    cardStation = port.Substring(0, 4);
                    reqData.AddtoList((int)PAM.GetONLY, "050", cardStation, string.Empty, string.Empty, dctValidPortRows[port].ToString());
                }
                
                reqData.AddtoList((int)PAM.GetONLY, CMCmd, port); //CM10-0000/CM10-1001としてポートを渡す
                
            }

            // The reply is handled by cbChkTargetIsEmpty.
            SendtoPBX(reqData, new ReqestCallback(cbChkTargetIsEmpty));

        }

        /// <summary>
        /// Maps termKind to a CM10 command ID: SINGLE_LINE and DIGITAL_MULTI give "1000", IP gives
        /// "1001" and PS_WLAN_STD_SIP gives "1004". Any other kind leaves the string empty.
        /// </summary>
        private string GetStringCM10XX()
        {
            string wCMCmd = string.Empty;

            switch (termKind)
            {
                case TermKind.SINGLE_LINE:
                case TermKind.DIGITAL_MULTI:
                    wCMCmd = "1000";
                    break;
                case TermKind.IP:
                    wCMCmd = "1001";
                    break;
                case TermKind.PS_WLAN_STD_SIP:
                    wCMCmd = "1004";
                    break;
            }

            return wCMCmd;
        }

        /// <summary>
        /// コピー実行
        /// </summary>
        private void CopyExe()
        {
            string targetStn = string.Empty;
            string targetPort = string.Empty;
            string CMCmd = string.Empty;

            // While dctValidStnRows has entries, this builds and sends the writes for one row and
            // returns. Once the dictionary is empty, the else branch reports the overall result.
            if (dctValidStnRows.Count > 0)
            {
                // The foreach with break just takes the first value the dictionary enumerates as
                // the row to copy.
                foreach (int val in  dctValidStnRows.Values)
                {
                    CurrentExeRowNum = val;
                    break;
                }                    

                // 行番号から転送元内線番号取得
                targetStn = dgvCopyExe.Rows[CurrentExeRowNum].Cells["StationNum"].Value as string;
                // The converted source number is the target key for every set command below.
                targetStn = NORREVO.Common.StringCheck.ChangeStationString(targetStn, true);

                LISTREQUEST reqData = new LISTREQUEST();

                //CM10-0000/CM10-1001/CM10-1004(内線/内線データ)の登録をする．
                if (exeMode == ExeMode.StationCopy)
                {
                    // 端末種別の判定にてカラム選択を指定する為、ここでの条件分岐は用いない
                    CMCmd = GetStringCM10XX();

                    // 行番号から転送先内線ポート番号取得
                    targetPort = dgvCopyExe.Rows[CurrentExeRowNum].Cells["PortNum"].Value as string;

                    // Prefix added before the station number in the CM10 write: "F" for
                    // DIGITAL_MULTI and IP, "EF" for ISDN, and nothing for other kinds. For
                    // example, an ISDN station is written as "EF" followed by its converted
                    // number.
                    string optn = string.Empty;

                    // 端末種別により加入者回線時分割的電話番号「1000-1255」を設定
                    switch (termKind)
                    {
                        case TermKind.DIGITAL_MULTI:
                        case TermKind.IP:
                            optn = "F";
                            break;
                        case TermKind.ISDN:
                            optn = "EF";
                            break;
                        default:
                            break;
                    }
                    optn = optn + targetStn;

                    // A SET2 write that links the port from the row to the prefixed station
                    // number, using the CM10 ID that matches termKind.
                    reqData.AddtoList((int)PAM.SET2, CMCmd, targetPort, optn); //CM10-0000/CM10-1001としてポートと17はポートの場合1000-1255として渡す
                }

                // 転送先の内線データの実行登録をする．
                CreateCopyData(ref reqData, "CM12", targetStn);
                // Each group call appends the SET2 or CLEAR entries for the ticked rows of its
                // read grid. CM77 instead uses the name columns of the copy grid, and CM90 uses
                // the ckbCm90 checkbox.
                CreateCopyData(ref reqData, "CM13", targetStn);
                CreateCopyData(ref reqData, "CM73", targetStn);
                CreateCopyData(ref reqData, "CM77", targetStn);
                CreateCopyData(ref reqData, "CM90", targetStn);
                CreateCopyData(ref reqData, "CM94", targetStn);
                CreateCopyData(ref reqData, "CME6", targetStn);

                if (termKind == TermKind.DIGITAL_MULTI 
                    || termKind == TermKind.IP)
                {
                    // CreateCopyData leaves out 1229 from the CM12 rows, so for DIGITAL_MULTI and
                    // IP this fixed "0" is the only 1229 write.
                    reqData.AddtoList((int)PAM.SET2, "1229", targetStn, "0");	//デジケータイオプション (固定長1桁)(内線)
                }


                // All entries for this row go in one request; the reply is handled by cbCopyExe.
                SendtoPBX(reqData, new ReqestCallback(cbCopyExe));

                // Returning here means the completion branch runs only on a call made when no rows
                // remain.
                return;
            }
            else
            {
                // 一件でもコピーに失敗していた場合はエラー
                if (!CopyOK)
                {
                    // CopyOK is set outside this method. The controls are unlocked in both
                    // branches; only the error message differs.
                    MsgBox.Disp(this, Lng.GetResxString("ERR06"), ICom.MsgBoxIcon.Error);
                    LockContlols(false);
                }
                else
                {
                    LockContlols(false);
                }
            }


        }

        /// <summary>
        /// 転送先データ製作
        /// </summary>
        /// <param name="cmdId"></param>
        /// <param name="station"></param>
        private void CreateCopyData(ref LISTREQUEST reqObj, string cmdId, string station)
        {
            // Appends write entries for one command group to reqObj. The first switch picks the
            // read grid and column names, and the second decides which entries to build.
            string tmpReqId = string.Empty;
            string tmpCmd = string.Empty;
            string tmpSD = string.Empty;
            string tmpED = string.Empty;

            string cmd = string.Empty;
            string targetStation = string.Empty;
            string sd = string.Empty;
            string ed = string.Empty;
            string exeStation = string.Empty;

            string selectColumnName = string.Empty;
            string cmdColumnName = string.Empty;
            string sdColumnName = string.Empty;
            string edColumnName = string.Empty;

            string colmnName = string.Empty;

            DataGridView tmpDgv = null;

            // Only CM12, CM13, CM73, CM94 and CME6 set a grid. CM77 and CM90 are handled by their
            // own cases below, so they do not need one.
            switch(cmdId){
                case "CM12":
                    selectColumnName = "Cm12Select";
                    cmdColumnName = "Cm12Cmd";
                    sdColumnName = "Cm12Sd";
                    edColumnName = "Cm12Ed";
                    tmpDgv = dgvReadCM12;
                    break;
                case "CM13":
                    selectColumnName = "Cm13Select";
                    cmdColumnName = "Cm13Cmd";
                    sdColumnName = "Cm13Sd";
                    edColumnName = "Cm13Ed";
                    tmpDgv = dgvReadCM13;
                    break;
                case "CM73":
                    selectColumnName = "Cm73Select";
                    cmdColumnName = "Cm73Cmd";
                    sdColumnName = "Cm73Sd";
                    edColumnName = "Cm73Ed";
                    tmpDgv = dgvReadCM73;
                    break;
                case "CM94":
                    selectColumnName = "Cm94Select";
                    cmdColumnName = "Cm94Cmd";
                    sdColumnName = "Cm94Sd";
                    edColumnName = "Cm94Ed";
                    tmpDgv = dgvReadCM94;
                    break;
                case "CME6":
                    selectColumnName = "CmE6Select";
                    cmdColumnName = "CmE6Cmd";
                    sdColumnName = "CmE6Sd";
                    edColumnName = "CmE6Ed";
                    tmpDgv = dgvReadCME6;
                    break;
            }

            switch (cmdId)
            {
                case "CM90":
                    // Written only when ckbCm90 is ticked. The key is the base station from
                    // txtExeStnNum and the data is the target station.
                    if (ckbCm90.Checked)
                    {
                        string workStn = string.Empty;
                        workStn = NORREVO.Common.StringCheck.ChangeStationString(txtExeStnNum.Text, true);
                        reqObj.AddtoList((int)PAM.SET2, "9009", workStn, station);	//CM09-0～26 内線/加入者回線電話番号の桁数
                    }
                    break;
                case "CM77":
                    // Each name column of the current copy row that is non-empty is written with
                    // its own command; blank columns are skipped, not cleared.
                    tmpCmd = dgvCopyExe.Rows[CurrentExeRowNum].Cells["NameDisp"].Value as string;
                    if (!string.IsNullOrEmpty(tmpCmd))
                    {
                        reqObj.AddtoList((int)PAM.SET2, "771", station, tmpCmd);	//CM77-1 名称表示(日本語英字記号)(固定長20桁)(内線)
                    }

                    tmpCmd = dgvCopyExe.Rows[CurrentExeRowNum].Cells["NameDispKanji"].Value as string;
                    if (!string.IsNullOrEmpty(tmpCmd))
                    {
                        reqObj.AddtoList((int)PAM.SET2, "774", station, tmpCmd);	//CM77-4 名称表示(漢字)(文字情報) (固定長21文字)(内線)
                    }

                    tmpCmd = dgvCopyExe.Rows[CurrentExeRowNum].Cells["NameDispSCH"].Value as string;
                    if (!string.IsNullOrEmpty(tmpCmd))
                    {
                        reqObj.AddtoList((int)PAM.SET2, "77D", station, tmpCmd);	//CM77-D 名称表示(簡体字)(文字情報) (固定長21文字)(内線)
                    }

                    tmpCmd = dgvCopyExe.Rows[CurrentExeRowNum].Cells["NameDispTCH"].Value as string;
                    if (!string.IsNullOrEmpty(tmpCmd))
                    {

                        reqObj.AddtoList((int)PAM.SET2, "77E", station, tmpCmd);	//CM77-E 名称表示(繁体字)(文字情報) (固定長21文字)(内線)
                    }
                    break;
                default:
                    // 宛先登録Noの転送先とコピー元は一緒ではいけない
                    if (!cmdId.Equals("CM12"))
                    {
                        // Non-CM12 groups take every ticked row of the chosen read grid; the
                        // select cell must hold a bool.
                        foreach (DataGridViewRow row in tmpDgv.Rows)
                        {
                            if ((bool)row.Cells[selectColumnName].Value)
                            {
                                tmpReqId = row.Cells[cmdColumnName].Value as string;   // 内線命令名
                                cmd = station;                                        // コピー先内線
                                tmpSD = row.Cells[sdColumnName].Value as string;       // データテーブル取出SD値
                                tmpED = row.Cells[edColumnName].Value as string;       // データテーブル取出ED値

                                // データテーブル取出のSD値があれば設定を行う。SD値がなければならないが漏れていた場合のみキー複写の処理を行う。
                                if (tmpSD.Length > 0)
                                {
                                    // A non-empty SD value is written with SET2. With no SD value,
                                    // only key copy mode with ED "NONE" gives a CLEAR; any other
                                    // row adds nothing.
                                    reqObj.AddtoList((int)PAM.SET2, tmpReqId, cmd, tmpSD);
                                }
                                else if (exeMode == ExeMode.KeyCopy && "NONE".Equals(tmpED) && tmpSD.Length <= 0)
                                {
                                    reqObj.AddtoList((int)PAM.CLEAR, tmpReqId, cmd);
                                }
                            }
                        }
                    }
                    else
                    {
                        // CM12 follows the same rules as the other groups but leaves out five
                        // command IDs. 1229 is written separately by CopyExe.
                        foreach (DataGridViewRow row in tmpDgv.Rows)
                        {
                            if ((bool)row.Cells[selectColumnName].Value)
                            {
                                tmpReqId = row.Cells[cmdColumnName].Value as string;   // 内線命令名
                                cmd = station;                                        // コピー先内線
                                tmpSD = row.Cells[sdColumnName].Value as string;       // データテーブル取出SD値
                                tmpED = row.Cells[edColumnName].Value as string;       // データテーブル取出ED値

                                if (!tmpReqId.Equals("1229") 
                                    && !tmpReqId.Equals("1290") 
                                    && !tmpReqId.Equals("1292") 
                                    && !tmpReqId.Equals("1293") 
                                    && !tmpReqId.Equals("1296"))
                                {

                                    // データテーブル取出のSD値があれば設定を行う。SD値がなければならないが漏れていた場合のみキー複写の処理を行う。
                                    if (tmpSD.Length > 0)
                                    {
                                        reqObj.AddtoList((int)PAM.SET2, tmpReqId, cmd, tmpSD);
                                    }
                                    else if (exeMode == ExeMode.KeyCopy && "NONE".Equals(tmpED) && tmpSD.Length <= 0)
                                    {
                                        reqObj.AddtoList((int)PAM.CLEAR, tmpReqId, cmd);
                                    }
                                }
                            }
                        }
                    }
                    // After this case, reqObj has an entry only for ticked rows that have data to
                    // write or clear.
                    break;
            }

        }


        /// <summary>
        /// [端末種別]をみて許可している端末種別かを判断する
        /// </summary>
        /// <param name="targetKind"></param>
        /// <returns></returns>
        private bool IsCopylableTerm(string targetKind)
        {
            // True when the code maps to the same kind as termKind, or to the DIGITAL_MULTI/IP
            // pair in either order. For example, with termKind IP, code "2" gives true and code
            // "1" gives false.
            bool flg;
            TermKind tmpTermKind = this.GetTermKind(targetKind);

            if (tmpTermKind == termKind)
            {
                flg = true;
            }
            else
            {
                //データ定義表の端末種別，1B-1(データ定義表)端末種別のみ取消IP→デジタルマルチ,デジタルマルチ→取消IPはOK
                //配下にしないと動かないのであえて条件分岐しています
                if ((tmpTermKind == TermKind.DIGITAL_MULTI && termKind == TermKind.IP)
                    || (tmpTermKind == TermKind.IP && termKind == TermKind.DIGITAL_MULTI))
                {
                    flg = true;
                }
                else
                {
                    flg = false;
                }
            }

            return flg;
        }

        /// <summary>
        /// [端末種別]をみて許可している端末種別かを判断する
        /// </summary>
        /// <param name="targetKind"></param>
        /// <returns></returns>
        private bool IsMoveOrSwaplableTerm(string targetKind)
        {
            // Does not compare with termKind: only codes that map to SINGLE_LINE or DIGITAL_MULTI
            // are accepted, whatever the source kind is.
            bool flg;
            TermKind tmpTermKind = this.GetTermKind(targetKind);

            if (tmpTermKind == TermKind.SINGLE_LINE 
                || tmpTermKind == TermKind.DIGITAL_MULTI )
            {
                flg = true;
            }
            else
            {
                flg = false;
            }

            //"1：単独回線"、"2：デジタルマルチ"は内線移設・交換許可
            return flg;
        }

        //内線移設を行う場合に一回線を使用している場合は一回線側の削除も行う。それ以外はターゲットの内線削除のみ
        private void RemoveStation()
        {
            // CM10-0000で電話番号101で移設先実行をしているとき一回線側(102)の移設先も削除する
            LISTREQUEST reqData = new LISTREQUEST();
            // 移設の場合は端末種別で1000/1001/1004は決まる
            reqData.AddtoList((int)PAM.CLEAR,"1000", delTargetStnPort[0]);   //内線データ移設の場合は削除する

            // Entry 0 of delTargetStnPort is always sent as a CLEAR on "1000". Entry 1 is added
            // only when it is non-empty, which GetTermKindForMoveSwap resets for each row.
            if (delTargetStnPort[1].Length > 0)
            {
                reqData.AddtoList((int)PAM.CLEAR,"1000", delTargetStnPort[1]);   //内線データ移設の場合は削除する
            }

            // The reply is handled by cbRemoveStation.
            SendtoPBX(reqData, new ReqestCallback(cbRemoveStation));
        }

        //SYSデータ取込リストに保存した物を全て実行登録の要求リストに積んで実行登録する
        private void WriteStation()
        {
            // 登録前に削除命令は登録してしまうと意味がなくなるので必ず最後に実行する
            foreach (string[] values in lstStoreSysDat)
            {
                // Each stored array is a write when its first element is "W", using the command,
                // station and data from elements 1–3. Anything else becomes a CLEAR of elements 1
                // and 2. Entries keep the order in which they were stored.
                if ("W".Equals(values[0]))
                {
                    // Entries are added to the moveOrSwapReqData field, so they go out with
                    // whatever that request already holds.
                    moveOrSwapReqData.AddtoList((int)PAM.SET2, values[1], values[2], values[3]);
                }
                else
                {
                    moveOrSwapReqData.AddtoList((int)PAM.CLEAR, values[1], values[2]);
                }
                
            }

            SendtoPBX(moveOrSwapReqData, new ReqestCallback(cbWriteStation));

            // The stored list is cleared after the entries have been copied into the request, so
            // the next row starts empty.
            lstStoreSysDat.Clear();
        }

        /// <summary>
        /// Moves to the UI thread if needed, then focuses the cell in the named column of the given
        /// row. Any exception from selecting the cell is caught and ignored, leaving the focus as
        /// it was.
        /// </summary>
        private void FocusedResultCell(DataGridView dgv, string resClmName, int row)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => { FocusedResultCell(dgv, resClmName, row); }));
                return;
            }

            try
            {
                ActiveControl = dgv;

                dgv.ClearSelection();
                dgv.CurrentCell = dgv[resClmName, row];
                dgv.CurrentCell.Selected = true;
                dgv.Focus();
            }
            catch
            {

            }
        }
        #endregion リクエスト系処理

        #region SendPBXCallBack

        /// <summary>
        /// PBXへの送信
        /// </summary>
        /// <param name="argreq">要求データ配列</param>
        /// <param name="argEv">返却先メソッドデリゲート</param>
        private void SendtoPBX(LISTREQUEST argreq, ReqestCallback argEv)
        {
            // Only one request is tracked at a time. A new send replaces both the ID and the
            // callback, so a reply to an earlier request no longer matches in CallBack.
            this._reqID = argreq.RequestID;
            this.EvCallback = argEv;

            MAT.Interface.CArgs arg = new MAT.Interface.CArgs();
            // The form's window handle is set as the request's parent before the request is
            // wrapped.
            argreq.Parent = this.Handle;
            // The request list is passed as a GET_MULTI argument, whatever mix of reads, writes
            // and clears it holds.
            arg.SetInArguments(new object[] { PAM.GET_MULTI, argreq });

            // The reply comes back asynchronously through CallBack, which then runs the callback
            // stored above.
            PostMessage((int)PAM.MATLINK_PC_REQUEST, arg, new MAT.Interface.CallBack(CallBack));
        }

        /// <summary>
        /// PBXからの送信受信
        /// </summary>
        /// <param name="args"></param>
        public void CallBack(MAT.Interface.CArgs args)
        {
            //PBXからの応答データ
            LISTREQUEST oResponse = args.Out[0] as LISTREQUEST;

            //フォーム画面が消えている状態
            if (IsDisposed)
            {
                // Once the form is disposed, a late reply is dropped before any control or
                // callback is touched.
                return;
            }

            try
            {
                // Only the reply to the latest request is dispatched; others are ignored.
                if (oResponse.RequestID.Equals(this._reqID))
                {
                    // The ID is cleared before dispatch, so a second reply with the same ID is not
                    // handled twice.
                    this._reqID = string.Empty;

                    if (InvokeRequired)
                    {//スレッドの場合は同期する
                        // The reply may arrive on another thread, so the callback is run through
                        // Invoke to keep grid and control access on the UI thread.
                        Invoke(new MethodInvoker(() =>
                        {
                            EvCallback(oResponse);
                        }));
                    }
                    else
                    {
                        EvCallback(oResponse);
                    }
                }
            }
            catch
            {
            }
        }

        #endregion SendPBXCallBack

        #region PBX送受信Callback

        /// <summary>
        /// 転送元番号の端末種別とパートの情報を取得する
        /// </summary>
        /// <param name="resReq">レスポンスデータ</param>
        private void cbGetBasisStnInfo(LISTREQUEST resReq)
        {
            try
            {
                // The overall error code decides the branch; the message code of each entry is
                // checked only when the code is NORMAL.
                switch ((PAM)resReq.ErrCode)
                {
                //正常終了
                case PAM.NORMAL:
                    // Entry 0 carries the source's terminal kind code in SD(0); entry 1 carries
                    // port data.
                    if (resReq.MSGCode(0) == (int)PAM.MESSAGE)
                    {
                        // 取得した値を端末種別に変換
                        SetTermKind(resReq.SD(0));

                        //内線データが取得できない端末種別ならエラー
                        if (termKind == TermKind.MODEM || termKind == TermKind.UNKNOWN)
                        {
                            // MODEM and UNKNOWN kinds are rejected in every mode.
                            MsgBox.Disp(this, Lng.GetResxString("ERR03"), ICom.MsgBoxIcon.Error);
                            LockContlols(false);
                        }
                        else
                        {
                            // 内線複写の場合は一回線もエラーにする
                            if (termKind == TermKind.ISDN || termKind == TermKind.VIRTUAL)
                            {
                                // ISDN and VIRTUAL are rejected only in StationCopy mode; break
                                // leaves the switch after unlocking.
                                if (exeMode == ExeMode.StationCopy)
                                {
                                    MsgBox.Disp(this, Lng.GetResxString("ERR03"), ICom.MsgBoxIcon.Error);
                                    LockContlols(false);
                                    break;
                                }
                            }

                            string cmd = "";
                            // ValidateSelectData reads the termKind that was just set, so it must
                            // run after SetTermKind.
                            bool flg = ValidateSelectData(out cmd);

                            if (flg)
                            {
                                SetTxtTermKind();        // 端末種別ラベルを更新
                                // The port label uses the second entry's SD value and message
                                // code.
                                SetTxtTermPort(resReq.SD(1), resReq.MSGCode(1));          // ポートラベルを更新

                                // コピーでチェックしている項目にチェックを付けた状態で移設/交換パネルに
                                // データをコピーしている為、ここでの選択処理は不要
                                nextPhaseCopySelectPnl = 1;              // 選択画面切り替え先番号をセットする
                                // nextPhaseCopySelectPnl must be set before PageAction so that the
                                // page change goes to the selection panel.
                                PageAction(true);
                            }
                            else
                            {
                                // The message is the ERR02 text, two blank lines, then the
                                // bulleted list of options that cannot be taken.
                                string msg = Lng.GetResxString("ERR02") + Environment.NewLine 
                                    + Environment.NewLine 
                                    + Environment.NewLine 
                                    + cmd;

                                MsgBox.Disp(this, msg, ICom.MsgBoxIcon.Error);
                                LockContlols(false);
                            }
                        }
                    }
                    else if(resReq.MSGCode(0) == (int)PAM.NOEXIST){
                        // The station that does not exist is shown in the E019 text, padded with a
                        // space on each side.
                        string msg = string.Format(Lng.GetResxCommString("E019"), " " + txtSelectStnNum.Text + " ");

                        MsgBox.Disp(this, msg, ICom.MsgBoxIcon.Error);
                        LockContlols(false);
                    }
                    else
                    {
                        // 内線データテーブル取出で1000系メッセージ以外が返却された
                        MsgBox.Disp(this, Lng.GetResxString("ERR04"), ICom.MsgBoxIcon.Error);
                        LockContlols(false);
                    }
                    break;

                // 内線データテーブル取出で-4098(警告)が返却された
                case PAM.WARN:
                    // On a warning the controls are unlocked and the next phase is reset to 0, so
                    // a retry starts from the first panel.
                    MsgBox.Disp(this, Lng.GetResxCommString("M009"), ICom.MsgBoxIcon.Error);
                    LockContlols(false);

                    // 次フェーズを元の値に戻す
                    nextPhaseCopySelectPnl = 0;
                    break;

                default:
                    // Any other error code gets the generic message and the same reset as a
                    // warning.
                    MsgBox.Disp(this, Lng.GetResxString("MSG6"), ICom.MsgBoxIcon.Error);
                    LockContlols(false);

                    // 次フェーズを元の値に戻す
                    nextPhaseCopySelectPnl = 0;
                    break;

                }

            }
            catch
            {
                // Any exception during handling still unlocks the controls and resets the phase,
                // so the form is not left disabled.
                LockContlols(false);

                // 次フェーズを元の値に戻す
                nextPhaseCopySelectPnl = 0;
            }
        }

        /// <summary>
        /// 内線データテーブル取出SD1端末種別
        /// 1：単独回線、2：デジタルマルチ、3：仮想内線、5：インターネット通信ボード
        /// 6：ＰＳ、７：モデム、8：2回線
        /// </summary>
        /// <param name="sd"></param>
        private void SetTermKind(string sd)
        {
            // Sets the termKind field from the code. Codes with no case, such as "4", give
            // UNKNOWN, which cbGetBasisStnInfo rejects.
            switch (sd)
            {
                case "1": // 単独回線
                    termKind = TermKind.SINGLE_LINE;
                    break;
                case "2": //デジタルマルチ
                    termKind = TermKind.DIGITAL_MULTI;
                    break;
                case "3"://仮想内線
                    termKind = TermKind.VIRTUAL;
                    break;
                case "5"://インターネット通信ボード
                    termKind = TermKind.IP;
                    break;
                case "6"://ＰＳ
                    termKind = TermKind.PS_WLAN_STD_SIP;
                    break;
                case "7"://モデム
                    termKind = TermKind.MODEM;
                    break;
                case "8"://2回線
                    termKind = TermKind.ISDN;
                    break;
                default:
                    termKind = TermKind.UNKNOWN;
                    break;
            }
        }

        /// <summary>
        /// Same mapping as SetTermKind, but it returns the kind instead of setting termKind, so
        /// IsCopylableTerm and IsMoveOrSwaplableTerm can check a target without changing the
        /// source's kind.
        /// </summary>
        private TermKind GetTermKind(string sd)
        {
            TermKind wTermKind;

            switch (sd)
            {
                case "1": // 単独回線
                    wTermKind = TermKind.SINGLE_LINE;
                    break;
                case "2": //デジタルマルチ
                    wTermKind = TermKind.DIGITAL_MULTI;
                    break;
                case "3"://仮想内線
                    wTermKind = TermKind.VIRTUAL;
                    break;
                case "5"://インターネット通信ボード
                    wTermKind = TermKind.IP;
                    break;
                case "6"://ＰＳ
                    wTermKind = TermKind.PS_WLAN_STD_SIP;
                    break;
                case "7"://モデム
                    wTermKind = TermKind.MODEM;
                    break;
                case "8"://2回線
                    wTermKind = TermKind.ISDN;
                    break;
                default:
                    wTermKind = TermKind.UNKNOWN;
                    break;
            }

            return wTermKind;
        }
        #endregion PBX送受信Callback

    }
}

/*
 * Lets the user view and change the kind of each of twenty display blocks, numbered "00" to "19",
 * and writes changes through the SpeedDialPlugin held in parent. A read fills the plugin's
 * in-memory kind table, and RefreshScreen(bool) rebuilds the grid from it; kind cells hold
 * localized text, which Kind maps back to the enum. Apply compares the grid with that table and
 * sends one CM08 request for changed blocks "00" to "03". When any block moves into or out of the
 * trouble-list kind, one CM04 request then updates the two trouble-list slots. Each request is
 * asynchronous: controls are locked before sending and unlocked in its callback, and the two
 * temporary lists carry state from WriteCM08 into the later callbacks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MAT.Cygnus;

namespace MAT.Application
{
    /// <summary>
    /// 表示ブロック設定画面クラス.
    /// </summary>
    public partial class FormBigBlockSetting : Form, IFormDisplay
    {
        /// <summary>プラグイン.</summary>
        private SpeedDialPlugin parent = null;
        /// <summary>トラブル表示ブロック削除候補.</summary>
        private List<string> tmpDelTroubuleList = null;
        /// <summary>トラブル表示ブロック設定候補.</summary>
        private List<string> tmpAssignTroubleList = null;

        /// <summary>
        /// Text of a kind, an item of the kind cells. A cell holds the text itself: Mono's combo
        /// cell shows its value and stores the chosen item's text (it maps items by
        /// DisplayMember/ValueMember only with a DataSource).
        /// </summary>
        private static string KindText(BigBlockKind kind)
        {
            // Each kind maps to its own message key, and SPEEDDIAL_STATION falls through to the
            // last one. The same text is written into cells and matched by Kind, so these keys
            // must stay distinct or two kinds would read back as one.
            return SpeedDialPlugin.GetLocalMsg(kind == BigBlockKind.SPEEDDIAL_SYSTEM ? "L003" : kind == BigBlockKind.TROUBLELIST ? "L004" : "L002");
        }

        /// <summary>The kind a kind cell's text names.</summary>
        private static BigBlockKind Kind(object text)
        {
            // Tries the enum values in order and returns the first whose text equals the cell
            // value. The comparison is by string content, because text is passed as an object and
            // string.Equals(object) is used. A value that matches no kind makes First throw, so
            // callers skip cells whose Value is null.
            return Enum.GetValues(typeof(BigBlockKind)).Cast<BigBlockKind>().First(kind => KindText(kind).Equals(text));
        }

        /// <summary>
        /// 表示ブロック設定画面
        /// </summary>
        public FormBigBlockSetting(SpeedDialPlugin parent)
        {
            // Builds the controls first, so the grid and buttons exist before any handler can run.
            InitializeComponent();
            // Every handler depends on parent for messages, the kind table and sending requests,
            // so it must be set before the form is shown.
            this.parent = parent;
        }

        /// <summary>
        /// [戻る]ボタンクリック
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e)
        {
            // ページ遷移可否
            if(IsPageChange())
            {
                // 画面表示
                parent.ShowForm(SpeedDialPlugin.Page.MENU);
            }
        }

        /// <summary>
        /// [読出し] or [適用]クリック
        /// </summary>
        private void btn_Click(object sender, EventArgs e)
        {
            // 加入者IDがない場合
            if (NORREVO.OPProperties.ConnectAccount.Length == 0)
            {
                // エラーメッセージ表示
                MessageBox.Show(NORREVO.Common.Message.GetMessage("E031"),
                                parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                // Nothing is read or sent, and controls were never locked, so there is nothing to
                // undo.
                return;
            }

            // btnRead and btnApply share this handler, so the designer-set Name below picks the
            // action.
            Button btn = (Button)sender;

            // Read replaces the grid with the device's values. Any unsaved edits would be lost, so
            // the user is asked first, and declining leaves everything as it is.
            if (btn.Name == "btnRead")
            {
                // データが変更されている場合
                if (this.IsChangeData()
                   && DialogResult.Yes != MessageBox.Show(NORREVO.Common.Message.GetMessage("M014"), parent.Text,
                                                          MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk))
                {
                    // 処理を終了
                    return;
                }

                // 表示ブロック設定の読出し
                parent.LockControls(true);
                // Controls stay locked until ReadDataCallBack, or until ReadData unlocks them
                // itself when the request could not be sent.
                ReadData();
            }
            else if (btn.Name == "btnApply")
            {
                // 変更されたデータがあるかチェックし、リストにセットされたブロック番号を得る
                List<string> changeBlockList;
                // A combo still being edited is committed first: Mono's grid does not end the edit
                // when the button is clicked.
                this.dgvBigBlock.EndEdit();
                // Collects the block numbers whose grid kind differs from memory. A false result
                // means either nothing changed or more than two trouble-list blocks were chosen,
                // which has already been warned about.
                if(IsChangeDataBeforeApply(out changeBlockList))
                {
                    // 表示ブロック設定の更新
                    parent.LockControls(true);
                    // WriteCM08 may chain to WriteCM04, and whichever callback ends the chain
                    // unlocks the controls.
                    WriteCM08(changeBlockList);
                }
                else
                {
                    // 再表示
                    RefreshScreen(new List<string>());
                }
            }
        }

        #region IFormDisplay メンバ
        /// <summary>
        /// 画面表示
        /// </summary>
        public void DisplayForm(object[] args)
        {
            // Leaves the grid with no rows until a read fills it; with zero rows, IsChangeData
            // reports no change and apply finds nothing to send.
            this.dgvBigBlock.Rows.Clear();
        }
        #endregion

        /// <summary>
        /// ページ遷移可否判定
        /// </summary>
        public bool IsPageChange()
        {
            // Leaving is allowed unless the grid has unsaved changes and the user declines to
            // discard them.
            bool retStatus = true;

            // 編集中のセルを確定
            this.dgvBigBlock.EndEdit();

            // データが変更されている場合
            if (this.IsChangeData()
               && DialogResult.Yes != MessageBox.Show(NORREVO.Common.Message.GetMessage("M015"), parent.Text,
                                                      MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk))
            {
                // Stays on this page so the edits remain in the grid.
                retStatus = false;

            }

            return retStatus;
        }

        /// <summary>
        /// 表示ブロック設定の読出し
        /// </summary>
        private void ReadData()
        {
            // CM07通信
            if (!parent.ReadBigBlockKind(new SpeedDialPlugin.ReqestCallback(ReadDataCallBack)))
            {
                // メッセージ表示処理中断
                parent.LockControls(false);
                // The request was not sent, so the grid is rebuilt from the kind table already in
                // memory rather than cleared.
                RefreshScreen(true);
            }
        }

        /// <summary>
        /// 表示ブロック設定の読出しコールバック
        /// </summary>
        private void ReadDataCallBack(IReqIdenti resReq)
        {
            int ret = 0;
            // The callback receives the request it sent, now holding the reply.
            LISTREQUEST req = (LISTREQUEST)resReq;

            switch (req.ErrCode)
            {
                // 4096 is the one code treated as success; the reply is stored into the kind
                // table, and a failed store counts as a communication error.
                case 4096:
                    // BigBlock設定情報保存
                    if (!parent.SaveBigBlockKind(req))
                    {
                        ret = 1;
                    }
                    break;
                // 4098 gets its own message, distinct from a communication error.
                case 4098:
                    // NG
                    ret = 2;
                    break;

                // Any other code is handled as a communication error.
                default:
                    // エラー
                    ret = 1;
                    break;
            }
            // メッセージ表示処理中断
            parent.LockControls(false);

            // Controls are unlocked before any message box, so the screen is usable again whatever
            // the result.
            if (ret == 0)
            {
                // 設定値画面再表示
                RefreshScreen(true);
            }
            else if (ret == 1)
            {
                // 通信失敗を通知
                MessageBox.Show(NORREVO.Common.Message.GetMessage("E002"), parent.Text,
                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                // データ取得失敗時は画面初期化表示
                RefreshScreen(false);
            }
            else // ret == 2
            {
                // 設定操作ができない通知
                MessageBox.Show(NORREVO.Common.Message.GetMessage("M009"), parent.Text,
                                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                // データ取得失敗時は画面初期化表示
                RefreshScreen(false);
            }
        }

        /// <summary>
        /// CM08表示ブロック設定書込み
        /// </summary>
        private void WriteCM08(List<string> changeBlockList)
        {
            LISTREQUEST req = new LISTREQUEST();

            // Fresh lists are made on each apply; they stay set until the last callback in the
            // chain runs and then sets them to null.
            tmpAssignTroubleList = new List<string>();
            tmpDelTroubuleList = new List<string>();

            // BigBlock#00とBigBlock#01の書込み値を作成
            foreach(string blockNo in changeBlockList)
            {
                //ブロックモードが変更された場合に、どちらのブロックがメンテナンスモードかチェック
                BigBlockKind currentKind = parent.bigBlockKindList[blockNo]; // メモリ上ブロックモード
                // The block number is used as a row index, which relies on RefreshScreen(bool)
                // adding row i for block i; for example "07" becomes row 7.
                BigBlockKind changeKind = Kind(dgvBigBlock.Rows[int.Parse(blockNo)].Cells["colKind"].Value);//画面上ブロックモード
                
                // A block that is a trouble-list block now is queued for release, and otherwise
                // one becoming a trouble-list block is queued for assignment. A block therefore
                // lands in at most one list.
                if (BigBlockKind.TROUBLELIST == currentKind )
                {
                    // メンテナンスモードのブロックの設定が変更される場合
                    tmpDelTroubuleList.Add(blockNo);
                }
                else if (BigBlockKind.TROUBLELIST == changeKind)
                {
                    // 変更するブロックがメンテナンスモードのブロックとなる場合
                    tmpAssignTroubleList.Add(blockNo);
                }

                // 表示ブロック設定
                // blockNoの確認をする
                if(blockNo=="00" || blockNo=="01" || blockNo=="02" || blockNo=="03")
                {
                    // Only blocks "00" to "03" get a CM08 entry, each with its own data type; the
                    // remaining blocks change only through the trouble-list step.
                    string speedDialDataType;
                    // ブロックNoで決まるCM08のDataTypeを指定
                    if(blockNo=="00"){
                        speedDialDataType= "112";
                    }else if(blockNo=="01"){
                        speedDialDataType= "111";
                    }else if(blockNo=="02"){
                        speedDialDataType= "176";
                    }else{// if(blockNo=="03")
                        speedDialDataType= "110";
                    }
                    string tmpChangekind;
                    
                    //画面上の値からブロックモードの値を指定
                    if(changeKind == BigBlockKind.SPEEDDIAL_SYSTEM){
                        // Any kind other than SPEEDDIAL_SYSTEM, including TROUBLELIST, is written
                        // as "1".
                        tmpChangekind="0";
                    }else{//BigBlockKind.SPEEDDIAL_STATION
                        tmpChangekind="1";
                    }
                    req.AddtoList((byte)2, "08", speedDialDataType, tmpChangekind);
                }
            }
            // When no block "00" to "03" changed, CM08 is skipped and the trouble-list changes go
            // straight to CM04.
            if (req.Count > 0)
            {
                // CM08リクエスト送信
                parent.SendRequest(req, new SpeedDialPlugin.ReqestCallback(WriteCM08Callback));
            }
            else
            {
                // CM04リクエストの送信(書込み)
                WriteCM04();
            }

        }

        /// <summary>
        /// CM08表示ブロック設定書込みコールバック
        /// </summary>
        private void WriteCM08Callback(IReqIdenti resReq)
        {
            int ret = 0;
            List<string> errorBlockList = new List<string>();

            // Each entry's data type is mapped back to its block number by reversing the table in
            // WriteCM08, and its value updates memory only when that entry succeeded.
            LISTREQUEST req = (LISTREQUEST)resReq;

            // エラーコードを確認
            for (int i = 0; i < req.Count; i++)
            {
                // 先頭部分を取得
                string speedDialDataType = req.FD(i);
                // 最終部分を取得
                string blockMode = req.SD(i);

                string blockNo;
                if (speedDialDataType == "112")
                {
                    blockNo="00";
                }else if (speedDialDataType == "111")
                {
                    blockNo="01";
                }
                else if (speedDialDataType == "176")
                {
                    blockNo="02";
                }
                else{//if (speedDialDataType == "110")
                    blockNo="03";
                }

                // エラーコードを確認
                if (req.MSGCode(i) == 0)
                {
                    // メモリ上BigBlock設定情報を変更
                    parent.bigBlockKindList[blockNo]
                            = (blockMode == "0"
                                ? BigBlockKind.SPEEDDIAL_SYSTEM
                                : BigBlockKind.SPEEDDIAL_STATION);
                }
                else
                {
                    // A failed entry does not stop the loop, so successful entries are still
                    // stored and every failed block is collected.
                    ret = 1;
                    errorBlockList.Add(blockNo);
                }
            }

            // The trouble-list step runs only if every CM08 entry succeeded; after any failure it
            // is skipped and the temporary lists are discarded.
            if (ret == 0)
            {
                // トラブル表示ブロックを変更しない場合
                if ((tmpAssignTroubleList.Count == 0) && (tmpDelTroubuleList.Count == 0))
                {
                    // 処理結果通知の表示
                    MessageBox.Show(NORREVO.Common.Message.GetMessage("M002"), parent.Text,
                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    // CM04リクエストの送信(書込み)
                    WriteCM04();
                    // Returns without unlocking, so controls stay locked until WriteCM04Callback
                    // finishes the chain.
                    return;
                }
            }
            else if(ret == 1)
            {
                // 通信エラー
                MessageBox.Show(NORREVO.Common.Message.GetMessage("E003"), parent.Text,
                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else // ret == 2
            {
                // NG
                MessageBox.Show(NORREVO.Common.Message.GetMessage("M009"), parent.Text,
                                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            // メッセージ表示処理中断
            parent.LockControls(false);
            // Failed blocks get a red number cell while the others return to the normal colour;
            // the grid values themselves are not rebuilt.
            RefreshScreen(errorBlockList);
            // Clearing both lists ends this apply; the next WriteCM08 creates new ones.
            tmpAssignTroubleList=null;
            tmpDelTroubuleList=null;
            
        }

        /// <summary>
        /// 一般設定(CM04)書込み
        /// </summary>
        private void WriteCM04()
        {
            LISTREQUEST req = new LISTREQUEST();
            // Works on a copy of the two trouble-list slots so that freeing and filling slots here
            // leaves memory unchanged until the callback confirms each entry.
            string[] changeBlock = new string[] { "", "" };
            parent.troubleBigBlockArray.CopyTo(changeBlock, 0);

            // 保守モード設定解除の場合
            for(int mCount=0; mCount < tmpDelTroubuleList.Count; mCount++)
            {
                // Releases are handled before assignments so a freed slot can be reused in the
                // same request. For example, slots {"05", ""}, release ["05"] and assign ["07",
                // "09"] give a release on code "15", then "07" on "15" and "09" on "16".
                if (changeBlock[0] == tmpDelTroubuleList[mCount])
                {
                    // A release entry carries no block number; WriteCM04Callback recognizes it by
                    // its empty value.
                    req.AddtoList((byte)3, "0401", "15");
                    changeBlock[0] = "";
                }
                else if (changeBlock[1] == tmpDelTroubuleList[mCount])
                {
                    req.AddtoList((byte)3, "0401", "16");
                    changeBlock[1] = "";
                }
            }

            // 保守モード設定の場合
            for(int aCount=0; aCount < tmpAssignTroubleList.Count; aCount++)
            {
                // Each assigned block takes the first empty slot; with both slots full, the block
                // gets no entry.
                if (changeBlock[0] == "")
                {
                    req.AddtoList((byte)2, "0401", "15", tmpAssignTroubleList[aCount]);
                    changeBlock[0] = tmpAssignTroubleList[aCount];
                }
                else if (changeBlock[1] == "")
                {
                    req.AddtoList((byte)2, "0401", "16", tmpAssignTroubleList[aCount]);
                    changeBlock[1] = tmpAssignTroubleList[aCount];
                }
            }

            // CM04リクエスト送信
            parent.SendRequest(req, new SpeedDialPlugin.ReqestCallback(WriteCM04Callback));
        }

        /// <summary>
        /// CM04一般設定書込みコールバック
        /// </summary>
        private void WriteCM04Callback(IReqIdenti resReq)
        {
            int ret = 0;
            LISTREQUEST req = (LISTREQUEST)resReq;

            List<string> errorBlockList = new List<string>();

            // エラーコードを確認
            for (int i = 0; i < req.Count; i++)
            {
                // 先頭部分を取得
                string acCode = req.FD(i);
                // 変更後の値部分を取得
                string changeBlockNo = req.SD(i);

                // Entries are applied in request order, so a release on a slot runs before an
                // assignment to the same slot and reads the old block number from memory first.
                switch (req.MSGCode(i))
                {
                    case 0:
                        // 保守モードを設定する場合
                        if (acCode == "15")
                        {
                            // ブロックNo設定指定の場合
                            if (changeBlockNo != "")
                            {
                                // TROUBLELISTをセット
                                parent.bigBlockKindList[changeBlockNo] = BigBlockKind.TROUBLELIST;
                                // The slot is overwritten without resetting the previous block's
                                // kind; a release entry earlier in the same reply handles that.
                                parent.troubleBigBlockArray[0] = changeBlockNo;
                            }
                            else
                            {
                                // An empty value is a release: the block held in the slot goes
                                // back to SPEEDDIAL_STATION in memory unless CM08 already set its
                                // kind, and the slot is cleared.
                                string oldTroubleBlockNo = parent.troubleBigBlockArray[0];
                                // メモリ情報がある場合
                                if (oldTroubleBlockNo != "")
                                {
                                    if (parent.bigBlockKindList[oldTroubleBlockNo] == BigBlockKind.TROUBLELIST)
                                        parent.bigBlockKindList[oldTroubleBlockNo] = BigBlockKind.SPEEDDIAL_STATION;

                                    // 保守モード設定Noの情報をクリア
                                    parent.troubleBigBlockArray[0] = "";
                                }
                            }
                        }
                        if (acCode == "16")
                        {
                            // ブロックNo設定指定の場合
                            if (changeBlockNo != "")
                            {
                                // TROUBLELISTをセット
                                parent.bigBlockKindList[changeBlockNo] = BigBlockKind.TROUBLELIST;
                                parent.troubleBigBlockArray[1] = changeBlockNo;
                            }
                            else
                            {
                                // Slot 1 follows the same release rule as slot 0.
                                string oldTroubleBlockNo = parent.troubleBigBlockArray[1];
                                // メモリ情報がある場合
                                if (oldTroubleBlockNo != "")
                                {
                                    if (parent.bigBlockKindList[oldTroubleBlockNo] == BigBlockKind.TROUBLELIST)
                                        parent.bigBlockKindList[oldTroubleBlockNo] = BigBlockKind.SPEEDDIAL_STATION;

                                    // 保守モード設定Noの情報をクリア
                                    parent.troubleBigBlockArray[1] = "";
                                }
                            }
                        }
                        break;
                    case 4098:
                        // NG
                        ret = 2;
                        break;
                    default:
                        // A failed entry still marks its block red; for a release, which carries
                        // no number, the block is taken from the slot still held in memory.
                        ret = 1;
                        if (changeBlockNo != "")
                        {
                            errorBlockList.Add(changeBlockNo);
                        }
                        else
                        {
                            // メモリ上の保守モード設定Noを使って判定
                            if (acCode == "15")
                            {
                                errorBlockList.Add(parent.troubleBigBlockArray[0]);
                            }
                            else if (acCode == "16")
                            {
                                errorBlockList.Add(parent.troubleBigBlockArray[1]);
                            }
                        }
                        break;
                }
            }

            // A single 4098 or other failure anywhere replaces the success message; if both kinds
            // of failure occur, the one seen last in the reply decides which message is shown.
            if (ret == 0)
            {
                // 処理結果通知の表示
                MessageBox.Show(NORREVO.Common.Message.GetMessage("M002"), parent.Text,
                                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else if(ret == 1)
            {
                // 通信エラー
                MessageBox.Show(NORREVO.Common.Message.GetMessage("E003"), parent.Text,
                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else // ret == 2
            {
                // NG
                MessageBox.Show(NORREVO.Common.Message.GetMessage("M009"), parent.Text,
                                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            // メッセージ表示処理中断
            parent.LockControls(false);
            // Only the number cell colours change here; the kind cells keep whatever the user
            // selected.
            RefreshScreen(errorBlockList);
            // Both lists are cleared here as well, since this callback ends the chain that
            // WriteCM08 started.
            tmpAssignTroubleList=null;
            tmpDelTroubuleList=null;
        }

        /// <summary>
        /// 画面再表示
        /// </summary>
        /// <param name="flag">再表示フラグ</param>
        private void RefreshScreen(bool flag)
        {
            this.SuspendLayout();
            // Rows are always cleared, so with flag false the grid is left empty.
            dgvBigBlock.Rows.Clear();


            // 再表示フラグがtrueの場合
            if (flag)
            {
                // The grid always has exactly twenty rows, "00" to "19", regardless of the kind
                // table's contents.
                for (int i = 0; i < 20; i++)
                {
                    // Formatting with d2 gives two digits, for example 5 becomes "05", which
                    // matches the kind table's keys and the error-list entries.
                    dgvBigBlock.Rows.Add(new object[] { i.ToString("d2")});

                    DataGridViewComboBoxCell cell = (DataGridViewComboBoxCell)dgvBigBlock.Rows[i].Cells["colKind"];

                    //短縮ブロック
                    cell.Items.Add(KindText(BigBlockKind.SPEEDDIAL_STATION));

                    // Only rows 0 to 3 offer SPEEDDIAL_SYSTEM, matching the four blocks WriteCM08
                    // can write with CM08.
                    if (i <= 3)
                    {
                        //短縮システムブロック(#0～#3のみ設定可能)
                        cell.Items.Add(KindText(BigBlockKind.SPEEDDIAL_SYSTEM));
                    }

                    //保守モードは日本のみ
                    if ("JA".Equals(NORREVO.Common.Message.GetMessage("MARKET").ToUpper()))
                    {
                        //保守
                        cell.Items.Add(KindText(BigBlockKind.TROUBLELIST));
                    }
                }
                // BigBlock番号にてデータから取得した値をコンボボックスにセット
                for (int i = 0; i < 20; i++)
                {
                    // Requires the kind table to hold an entry for every key "00" to "19".
                    BigBlockKind kind = parent.bigBlockKindList[i.ToString("d2")];
                    // Outside the JA market a trouble-list block's cell stays null, because its
                    // text is not among the items; change checks skip null cells, so such blocks
                    // are never sent.
                    if ( ("JA".Equals(NORREVO.Common.Message.GetMessage("MARKET").ToUpper()))
                        || kind != BigBlockKind.TROUBLELIST )
                    {
                        // The cell value is the item text itself, the same string Kind matches
                        // later.
                        dgvBigBlock.Rows[i].Cells["colKind"].Value = KindText(kind);
                    }
                }

            }
            this.ResumeLayout();
        }

        /// <summary>
        /// 画面再表示
        /// </summary>
        /// <param name="errBlockList">エラーBlock№リスト</param>
        private void RefreshScreen(List<string> errBlockList)
        {
            this.SuspendLayout();

            // Row i is taken as block i, the same order RefreshScreen(bool) creates.
            for (int i = 0; i < dgvBigBlock.Rows.Count; i++)
            {
                //エラーBlockNoリスト中に存在するならば
                if (errBlockList.Contains(i.ToString("d2")))
                {
                    // Only the block-number cell is coloured, which marks a failure without
                    // touching the user's selection.
                    dgvBigBlock.Rows[i].Cells["colBigBlockNo"].Style.BackColor = System.Drawing.Color.Red;
                }
                else
                {
                    dgvBigBlock.Rows[i].Cells["colBigBlockNo"].Style.BackColor = System.Drawing.SystemColors.Window;
                }
            }

            this.ResumeLayout();
        }

        /// <summary>
        /// 変更データチェック
        /// </summary>
        /// <returns>true:変更あり</returns>
        private bool IsChangeData()
        {
            bool ret = false;

            // Returns at the first row whose kind differs, so this only answers whether anything
            // changed, not which rows.
            for (int i = 0; i < dgvBigBlock.Rows.Count; i++)
            {
                //行のBigBlock番号を「00」～「19」
                string blockNo = dgvBigBlock.Rows[i].Cells["colBigBlockNo"].Value.ToString();

                // A null kind cell has no selectable value to compare, so the row counts as
                // unchanged.
                if (dgvBigBlock.Rows[i].Cells["colKind"].Value != null)
                {
                    //メモリ上のブロックモード
                    BigBlockKind now = parent.bigBlockKindList[blockNo];
                    //変更したブロックモード
                    BigBlockKind change = Kind(dgvBigBlock.Rows[i].Cells["colKind"].Value);

                    //モードを1つでも変更してたら
                    if (now != change)
                    {
                        ret = true;
                        break;
                    }
                }
                else
                {
                    continue;
                }
            }

            return ret;
        }

        /// <summary>
        /// 適用前変更データチェック
        /// </summary>
        /// <param name="chageBlockNoList">変更ブロック№一覧</param>
        /// <returns>true:変更あり</returns>
        private bool IsChangeDataBeforeApply(out List<string> chageBlockNoList)
        {
            bool ret = false;

            // The list is created even when false is returned, since an out parameter must be
            // assigned.
            chageBlockNoList = new List<string>();

            // Counts every row that ends up as a trouble-list block, changed or not, because only
            // two trouble-list slots exist.
            int troubleCount=0;

            for (int i = 0; i < dgvBigBlock.Rows.Count; i++)
            {
                //行のBigBlock番号を「00」から「19」
                string blockNo = dgvBigBlock.Rows[i].Cells["colBigBlockNo"].Value.ToString();

                if (dgvBigBlock.Rows[i].Cells["colKind"].Value != null)
                {
                    //メモリ上のブロックモード
                    BigBlockKind now = parent.bigBlockKindList[blockNo];

                    //変更したブロックモード
                    BigBlockKind change = Kind(dgvBigBlock.Rows[i].Cells["colKind"].Value);

                    //同じNo.のブロックモードを変更してたら
                    if (now != change)
                    {
                        // Unlike IsChangeData, this keeps scanning so every changed block is
                        // collected.
                        chageBlockNoList.Add(blockNo);
                        ret = true;
                    }

                    if(change == BigBlockKind.TROUBLELIST){
                        troubleCount++;
                    }
                }
                else
                {
                    continue;
                }
            }

            // Three or more trouble-list blocks cannot fit the two slots; the user is warned and
            // nothing is written, even though changed blocks were found.
            if(troubleCount>2){
                MessageBox.Show(SpeedDialPlugin.GetLocalMsg("MSG000"), 
                    parent.Text, 
                    MessageBoxButtons.OK, 
                    MessageBoxIcon.Warning);
                // Returning false makes btn_Click only refresh the colours, leaving the user's
                // selections in the grid to correct.
                ret=false;
            }

            return ret;
        }
    }
}

/*
 * Drives the station copy plugin's wizard pages and button handlers: copy, key copy, move and
 * swap. Each button picks a page scenario and calls PageAction. PageAction asks BeforeNextPanel or
 * BeforeBackPanel whether the page may change, then shows the page that _ActiveIndex points to.
 * Some steps send requests to the PBX with a callback and leave _ActiveIndex where it is. The
 * buttonProcessing flag blocks repeated clicks and is cleared only when the application goes idle.
 * The unsaved-edit flags, set by the grid cell events, decide whether leaving a page, going back
 * or closing the form needs a confirmation.
 */
using System;
using System.Linq;
using System.Diagnostics;
using System.Xml.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Collections.Generic;

using MAT.Cygnus;
using MAT.Interface;
using MAT.CustomControl;
using MAT.Application.StationCopy;

using NORREVO;
using NORREVO.Controls.GridRestriction;
using NORREVO.Common;

namespace MAT.Application
{
    /// <summary>
    /// ステーションコピープラグインのフォーム部分
    /// </summary>
    public partial class StationCopyPlugin : MATPluginForm, IPlugin
    {
        /// <summary>
        /// [次へ]ボタンが押下された後、次のページの指示を出す前に呼び出されえる。
        /// 次のページ指示への移行の可否を通知する
        /// </summary>
        /// <returns></returns>
        private bool BeforeNextPanel()
        {
            // ret stays 0 unless a check fails or an exception is caught, so the method returns
            // true only when ret is still 0 at the end.
            int ret = 0;
            string UnitVersion;
            LISTREQUEST SetReq;
            string strStationNum;
            try
            {
                // lstSinario maps the current position to a Page, so the same index can mean a
                // different page in each scenario set by SetSinario.
                switch (lstSinario[_ActiveIndex])
                {
                    case Page.TOP:          // 1:[複写条件入力]
                        // ノード装置のバージョンがD未満の場合はCM90を選択できない
                        if (OPProperties.ConnectUnitProgVer.Length > 0)
                        {
                            // Only the first character of the unit program version is compared.
                            // For example "C12" gives "C", which sorts before "D", so CM90 is
                            // unchecked and disabled. An empty version leaves CM90 enabled.
                            UnitVersion = OPProperties.ConnectUnitProgVer.Substring(0, 1);
                            if (UnitVersion.CompareTo("D") < 0)
                            {
                                this.ckbCm90.Checked = false;
                                this.ckbCm90.Enabled = false;
                            }
                            else
                            {
                                this.ckbCm90.Enabled = true;
                            }
                        }
                        else
                        {
                            this.ckbCm90.Enabled = true;
                        }
                        // Remembers which control had focus on the top page before moving on.
                        focusCtrls[0] = this.ActiveControl;
                        _ActiveIndex++;
                        break;
                    case Page.COPY_SELECT:  // 2:[コピー元データ]
                        // The copy-source page moves forward in phases. Phase 0 validates the
                        // input and sends the CMXXON request. Phase 1 builds the tabs and sends
                        // the read requests. Any other value resets the phase to 0 and advances
                        // the page. Phases 0 and 1 leave _ActiveIndex unchanged, so ShowPanel
                        // redisplays the same page.
                        if (nextPhaseCopySelectPnl == 0)
                        {
                            // "不整合チェック"を行っていないので実施し不整合がないかチェックします。
                            ret = this.ChkValidatePnlSelectData();

                            // 不整合なしの時
                            if (ret != -1)
                            {
                                // The controls stay locked while the PBX request runs; the
                                // callback receives the reply.
                                this.LockContlols(true);

                                // 手順2-2-1： コピー元電話機のCMXXON（装置管理機能経由）
                                // 送信文字列
                                //
                                // ※CMXXON（装置管理機能経由）
                                // 送信文字列：ADP F55<CR><LF>
                                // 　　　　　　　ADP F5B<CR><LF>
                                // 受信文字列：DEL,<CR><LF>
                                //             DEL,<CR><LF>
                                SetReq = new LISTREQUEST();
                                // The same converted station number is used for both the F55 and
                                // F5B entries.
                                strStationNum = StringCheck.ChangeStationString(txtSelectStnNum.Text, true);
                                SetReq.AddtoList(1, "F55", strStationNum);
                                SetReq.AddtoList(1, "F5B", strStationNum);

                                // PMに要求データ送信
                                // コールバック
                                this.SendtoPBX(SetReq, cbGetBasisStnInfo);
                            }
                        }
                        else if (nextPhaseCopySelectPnl == 1)
                        {
                            // The tabs are rebuilt before the read request, so each checked CM
                            // gets a tab for its data.
                            this.MakeTab();

                            // 手順2-2-2： コピー元データを読み込みます。
                            LISTREQUEST req = new LISTREQUEST();
                            string strStnNum = StringCheck.ChangeStationString(txtSelectStnNum.Text, true);

                            // One L-request entry is added for each checked CM box.
                            // ChkValidatePnlSelectData has already made sure at least one box is
                            // checked.
                            if (ckbCm12.Checked)
                            {
                                // 送信文字列
                                // ※CMXXON（装置管理機能経由）
                                // 送信文字列：BGT L12<CR><LF> 
                                req.AddtoList(1, "L12", strStnNum);
                            }
                            if (ckbCm13.Checked)
                            {
                                // 送信文字列
                                // ※CMXXON（装置管理機能経由）
                                // 送信文字列：BGT L13<CR><LF> 
                                req.AddtoList(1, "L13", strStnNum);
                            }
                            if (ckbCm73.Checked)
                            {
                                // 送信文字列
                                // ※CMXXON（装置管理機能経由）
                                // 送信文字列：BGT 73<CR><LF> 
                                req.AddtoList(1, "73", strStnNum);
                            }
                            if (ckbCm90.Checked)
                            {
                                // 送信文字列
                                // ※CMXXON（装置管理機能経由）
                                // 送信文字列：BGT L90<CR><LF> 
                                req.AddtoList(1, "L90", strStnNum);
                            }
                            if (ckbCm94.Checked)
                            {
                                // 送信文字列
                                // ※<CMXXON（装置管理機能経由）
                                // 送信文字列：BGT 94<CR><LF> 
                                req.AddtoList(1, "94", strStnNum);
                            }
                            if (ckbCmE6.Checked)
                            {
                                // 送信文字列
                                // ※<CMXXON（装置管理機能経由）
                                // 送信文字列：BGT LE6<CR><LF> 
                                req.AddtoList(1, "LE6", strStnNum);
                            }
                            // PMに要求データ送信
                            // コールバック
                            this.SendtoPBX(req, cbGetSelectData);
                        }
                        else
                        {
                            // Resetting the phase here means the next visit to this page starts
                            // again from validation.
                            nextPhaseCopySelectPnl = 0;
                            _ActiveIndex++;
                        }
                        break;
                    case Page.COPY_EDIT:    // 3:[コピー元データ整合性チェック＆編集]
                        // Only station copy sets the maximum input length of the port column. Key
                        // copy goes straight to the next page.
                        if (exeMode == ExeMode.StationCopy)
                        {
                            try
                            {
                                // These lengths match what ValidPortRange accepts. IP ports have 4
                                // digits. WLAN/standard SIP ports have 3 digits below version J
                                // and 4 digits from J on. Every other kind has 6 digits.
                                if (termKind == TermKind.IP)
                                {
                                    (dgvCopyExe.Columns["PortNum"] as TextboxRstColumn).Length = 4;
                                }
                                else if (termKind == TermKind.PS_WLAN_STD_SIP)
                                {
                                    // The 3/4-digit split uses the same CompareVersion("J") test
                                    // that sets the 511 or 1023 limit in ValidPortRange.
                                    if (NORREVO.OPProperties.CompareVersion("J") < 0)
                                    {
                                        (dgvCopyExe.Columns["PortNum"] as TextboxRstColumn).Length = 3;
                                    }
                                    else
                                    {
                                        (dgvCopyExe.Columns["PortNum"] as TextboxRstColumn).Length = 4;
                                    }
                                }
                                else
                                {
                                    (dgvCopyExe.Columns["PortNum"] as TextboxRstColumn).Length = 6;
                                }
                            }
                            catch
                            {
                            }
                        }
                        _ActiveIndex++;
                        break;
                    case Page.COPY_EXE:     // 4:[複写実行]
                        // When the copy grid has unsaved edits, answering No cancels the move. Yes
                        // or no prompt goes back to the top page.
                        if (dgvCopyExeCellChanged)
                        {
                            DialogResult dgr = MsgBox.Disp(this, Lng.GetResxCommString("M014"), MessageBoxButtons.YesNo);
                            if (dgr == DialogResult.No)
                            {
                                return false;
                            }
                        }
                        // Next on the last page wraps back to the top page instead of advancing.
                        _ActiveIndex = pageIndex[Page.TOP];
                        break;
                    case Page.MOVE_EXE:     // 4:[移転実行]
                    case Page.SWAP_EXE:     // 4:[交換実行]
                        if (dgvMoveOrSwapExeCellChanged)
                        {
                            DialogResult dgr = MsgBox.Disp(this, Lng.GetResxCommString("M014"), MessageBoxButtons.YesNo);
                            if (dgr == DialogResult.No)
                            {
                                return false;
                            }
                        }
                        // Move and swap share one unsaved-edit flag and the same wrap back to the
                        // top page.
                        _ActiveIndex = pageIndex[Page.TOP];
                        break;
                    default:
                        _ActiveIndex = pageIndex[Page.TOP];
                        break;
                }
            }
            catch
            {
                // Any exception in the page logic blocks the page change.
                ret = -1;
            }
            if (ret != 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// [戻る]ボタンが押下された後、次のページの指示を出す前に呼び出されえる。
        /// 次のページ指示への移行の可否を通知する
        /// </summary>
        /// <returns></returns>
        private bool BeforeBackPanel()
        {
            try
            {
                // Going back resets the data of the page being left. The copy-edit page first asks
                // for confirmation when its grid or the copy grid has changed.
                switch (lstSinario[_ActiveIndex])
                {
                    case Page.TOP:
                    case Page.COPY_SELECT:
                        InitSelect();
                        break;
                    case Page.COPY_EDIT:
                        if (dgvEditCellChanged || dgvCopyExeCellChanged)
                        {
                            DialogResult dgr = MsgBox.Disp(this, Lng.GetResxCommString("M014"), MessageBoxButtons.YesNo);
                            if (dgr == DialogResult.No)
                            {
                                return false;
                            }
                        }
                        // Both the execute grid and the edit grid are reset, so returning forward
                        // reloads them from the copy source.
                        InitExeCopy();
                        InitEditCopy();
                        break;
                    case Page.COPY_EXE:
                    case Page.MOVE_EXE:
                    case Page.SWAP_EXE:
                        break;
                    default:
                        // A page not listed here blocks going back.
                        return false;
                }
                // The index never goes below 0, so Back on the first page only re-shows it.
                if (_ActiveIndex != 0)
                {
                    _ActiveIndex--;
                }
                else
                {
                    _ActiveIndex = 0;
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs on the form's thread. If it is called from another thread, it re-invokes itself
        /// synchronously through Invoke and returns.
        /// </summary>
        private void PageAction(bool next)
        {
            MethodInvoker pageAction = null;
            // PBX callbacks can arrive on other threads. Without this marshalling, BeforeNextPanel
            // would touch the controls from the wrong thread.
            if (this.InvokeRequired)
            {
                // コントロールを作成したスレッド以外からControlのInvoke
                // ステーションコピープラグイン本体スレッド以外から呼ばれたのでInvokeを使って、
                // 改めてステーションコピープラグイン本体スレッドから実行してもらう
                if (pageAction == null)
                {
                    pageAction = delegate
                    {
                        PageAction(next);
                    };
                }
                this.Invoke(pageAction);
                return;
            }

            // 以下ステーションコピープラグイン本体スレッド時の処理
            if (next == true)
            {
                // Only forward moves call AfterLoadPanel after ShowPanel. Going back just
                // redisplays the page.
                if (BeforeNextPanel() == true)             //画面移行の可否判定
                {
                    ShowPanel();
                    AfterLoadPanel();
                }
            }
            else
            {
                // When BeforeBackPanel returns false, the page and the index stay as they are.
                if (BeforeBackPanel() == true)             //画面移行の可否判定
                {
                    ShowPanel();
                }
            }
        }

        /// <summary>
        /// Clears the click guard once the message queue has nothing left to do. A button handler
        /// that returns early still unblocks the buttons at the next idle.
        /// </summary>
        private void Application_Idle(object sender, EventArgs e)
        {
            // Every guarded handler sets this flag to true. The flag therefore blocks a second
            // click only until the queue is idle.
            buttonProcessing = false;
        }

        /// <summary>
        /// Hooks the idle reset, initializes the controls, records a focus control for each page,
        /// then starts in the menu scenario on the top page.
        /// </summary>
        private void StationCopy_Load(object sender, EventArgs e)
        {
            // Application.Idle is a static event, so this handler is called for every idle of the
            // application's UI thread.
            System.Windows.Forms.Application.Idle += Application_Idle;

            // 手順1-1-1
            // 選択ページ作成
            // 画面初期化

            ///概要）コントロールの初期化を行います。
            SetInitializeControls();

            // フォーカス位置を保存
            focusCtrls[0] = this.btnKeyCopy;
            // The focusCtrls slots 1 to 5 hold the station number box, the CM tab list and the
            // copy, move and swap grids.
            focusCtrls[1] = this.txtSelectStnNum;
            focusCtrls[2] = this.tabReadCmList;
            focusCtrls[3] = this.dgvCopyExe;
            focusCtrls[4] = this.dgvMove;
            focusCtrls[5] = this.dgvSwap;

            ///概要）画面遷移シーケンスをメニュー選択に初期化します。
            SetSinario(Action.MENU);
            ///概要）引数で指定した画面に遷移します。
            ShowPanel(Page.TOP);
        }

        private void StationCopy_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                // F1 opens the plugin's help. Marking the key as handled stops further processing
                // of the key.
                NORREVO.Common.Help.DisplayHelp(helpFile, HELP_KEY);
                e.Handled = true;
            }
        }

        /// <summary>
        /// フォームインスタンス破棄時の処理
        /// </summary>
        private void StationCopy_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Unsaved edits in any of the three grids are checked first. Answering No cancels the
            // close.
            try
            {
                //詳細なファイル整合チェック編集中もチェック
                if (dgvEditCellChanged || dgvCopyExeCellChanged || dgvMoveOrSwapExeCellChanged)
                {
                    // The same M014 prompt is used by the page navigation, so the user sees one
                    // message for unsaved edits.
                    DialogResult dgr = MsgBox.Disp(this, Lng.GetResxCommString("M014"), MessageBoxButtons.YesNo);
                    if (dgr == DialogResult.No)
                    {
                        e.Cancel = true;
                        return;
                    }
                }
                // Only a close by the user does cleanup. All other close reasons are listed but do
                // nothing.
                switch (e.CloseReason)
                {
                    //ユーザー操作でアプリケーションを終了させようとしている場合
                    case CloseReason.UserClosing:
                        // A request ID that is still held means a PBX session is still open. A DEL
                        // request is posted for it, with the PAM LAPI value and that ID as
                        // arguments.
                        if (_reqID.Length > 0)
                        {
                            // まだ保留しているREQIDがある場合はPBXにDELを発行
                            // (1)パラメータ生成
                            CArgs args = new CArgs();
                            // The arguments must be in this order: PAM first, then the request ID.
                            args.SetInArguments(new object[] {
                                                PAM.LAPI,       // PAM
                                                _reqID});       // リクエストID

                            // (2)DEL発行
                            PostMessage((int)(PAM)API.Del, args, null);
                        }
                        break;
                    //アプリケーションそのものによってアプリケーションが終了されている
                    case CloseReason.None:
                        break;

                    //Windows シャットダウン中
                    case CloseReason.WindowsShutDown:
                        break;

                    //MDIのフォームが閉じられている
                    case CloseReason.MdiFormClosing:
                        break;
                    
                    //タスクマネージャで閉じられている
                    case CloseReason.TaskManagerClosing:
                        break;

                    //フォームの所有者が閉じられている
                    case CloseReason.FormOwnerClosing:
                        break;

                    //Application.Exitメソッドが呼び出されている
                    case CloseReason.ApplicationExitCall:
                        break;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// フォームインスタンス破棄後の処理
        /// </summary>
        private void StationCopy_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clear empties and nulls the scenario, panel order, back history and index tables.
            // After the form closes, no page method can use them.
            Clear();
        }

        /// <summary>
        /// Key copy and station copy share one flow and differ only in exeMode, which later chooses
        /// the port column length, the port check and the execution branch.
        /// </summary>
        private void btnKeyCopy_Click(object sender, EventArgs e)
        {
            if (buttonProcessing) return;

            exeMode = ExeMode.KeyCopy;
            btnCopyClick();
        }
        private void btnStnCopy_Click(object sender, EventArgs e)
        {
            if (buttonProcessing) return;

            exeMode = ExeMode.StationCopy;
            btnCopyClick();
        }
        /// <summary>
        /// The guard flag is set before the scenario changes, so a double click cannot start a
        /// second page transition.
        /// </summary>
        private void btnCopyClick()
        {
            // The flag is released by Application_Idle, not here.
            buttonProcessing = true;
            ShowToolTip(OPProperties.ToolTipActive);

            // The copy scenario replaces the page list before PageAction moves forward from the
            // top page.
            SetSinario(Action.COPY);
            PageAction(true);
        }

        /// <summary>
        /// Move and swap share their grid code. The column names set here tell that code which
        /// cells hold the station, the target port or second station, and the result.
        /// </summary>
        private void btnStnMove_Click(object sender, EventArgs e)
        {
            if (buttonProcessing) return;

            buttonProcessing = true;
            // The move grid has no selection column, so columnSelect is empty. The swap grid uses
            // swapSelect.
            columnSelect = String.Empty;
            columnStn = "moveStationNum";
            columnPortOrStn2 = "movePortNum";
            columnResult = "moveResult";

            exeMode = ExeMode.Move;
            ShowToolTip(OPProperties.ToolTipActive);

            SetSinario(Action.MOVE);
            PageAction(true);
        }

        /// <summary>
        /// Works like move, but the second column holds the second station number instead of a
        /// port.
        /// </summary>
        private void btnStnSwap_Click(object sender, EventArgs e)
        {
            if (buttonProcessing) return;

            buttonProcessing = true;
            // The swap execution only clears the result of rows checked in this column.
            columnSelect = "swapSelect";
            columnStn = "swapStation1Num";
            columnPortOrStn2 = "swapStation2Num";
            columnResult = "swapResult";

            exeMode = ExeMode.Swap;
            ShowToolTip(OPProperties.ToolTipActive);

            SetSinario(Action.SWAP);
            PageAction(true);
        }

        /// <summary>
        /// Layout is suspended during the page change, and finally always resumes it. Exceptions
        /// from the page change are dropped.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            if (buttonProcessing) return;

            buttonProcessing = true;
            try
            {
                SuspendLayout();
                PageAction(true);
            }
            catch
            {
            }
            finally
            {
                ResumeLayout();
            }
        }

        /// <summary>
        /// Same pattern as Next, but moves back.
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e)
        {
            if (buttonProcessing) return;

            buttonProcessing = true;
            try
            {
                SuspendLayout();
                PageAction(false);
            }
            catch
            {
            }
            finally
            {
                ResumeLayout();
            }
        }

        /// <summary>
        /// Starts a copy run. It clears the old results, validates the grid, resets the row cursor,
        /// then hands off by mode. Key copy checks the target terminal kind; station copy checks
        /// that the targets are empty.
        /// </summary>
        private void btnExeCpy_Click(object sender, EventArgs e)
        {
            if (buttonProcessing) return;

            buttonProcessing = true;
            this.LockContlols(true);            
            // Only non-null result cells are reset, so rows never run keep a null value.
            foreach (DataGridViewRow dgvrow in dgvCopyExe.Rows)
            {
                if (dgvrow.Cells["Result"].Value != null)
                {
                    dgvrow.Cells["Result"].Value = String.Empty;
                }
            }
            // 処理対象とする行番号を覚えておくリスト(数字と連番行番号を紐づけるリスト)を初期化
            // ※以下のメソッドからこのリストを使いますので必ず初期化しておきます
            dctValidStnRows.Clear();
            // ChkValidatePort adds each port it accepts to this dictionary and flags duplicates
            // from it. Both dictionaries must start empty, or ports from an earlier run would
            // count as duplicates.
            dctValidPortRows.Clear();
            // Validation failure unlocks the controls again. On success they stay locked while the
            // copy continues.
            if (this.ChkValidatePnlCopyExe() == false)
            {
                this.LockContlols(false);
                return;
            }
            // The execution steps start from the first valid row and assume the run has not failed
            // yet.
            CurrentExeRowNum = 0;
            CopyOK = true;
			
            // ステーションキーをコピーかどうか
            if (exeMode == ExeMode.KeyCopy)
            {
                // Move and swap modes have no branch here, so nothing more happens for them.
                ChkValidateTargetTermKind();
            }
            // ステーションコピーの場合
            else if (exeMode == ExeMode.StationCopy)
            {
                ChkTargetIsEmpty();
            }
        }

        /// <summary>
        /// Opens the error log path shown in the link text. ErrorDialog lets the system show its
        /// own error dialog, and any other exception is ignored.
        /// </summary>
        private void llbErrLog_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LinkLabel link = (LinkLabel)sender; ;
            try
            {
                // The link text itself is used as the file name, so the label must hold a full log
                // path.
                ProcessStartInfo startInfo = new ProcessStartInfo();
                startInfo.ErrorDialog = true;
                startInfo.FileName = link.Text;
                System.Diagnostics.Process.Start(startInfo);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Asks for confirmation, clears old results, validates the move grid, prepares the request
        /// list and log, then starts by fetching the terminal kind.
        /// </summary>
        private void btnExeMove_Click(object sender, System.EventArgs e)
        {
            if (buttonProcessing) return;

            buttonProcessing = true;
            // Answering No returns with the guard still set. Application_Idle clears it.
            DialogResult dgr = MsgBox.Disp(this, Lng.GetResxString("MSG1"), MessageBoxButtons.YesNo);
            if (dgr != DialogResult.Yes)
            {
                return;
            }
            this.LockContlols(true);
            lblMoveErrLog.Visible = false;
            llbMoveErrLog.Text = String.Empty;

            // dgvMoveOrSwap points the shared move/swap code at the move grid.
            dgvMoveOrSwap = dgvMove;
            foreach (DataGridViewRow dgvrow in dgvMoveOrSwap.Rows)
            {
                if (dgvrow.Cells[columnResult].Value != null)
                {
                    dgvrow.Cells[columnResult].Value = string.Empty;
                }
            }
            // ChkValidatePnlMoveOrSwap fills lstValidRows, so the list is emptied before
            // validation.
            lstValidRows.Clear();
            if (!this.ChkValidatePnlMoveOrSwap())
            {
                this.LockContlols(false);
                return;
            }
            
            // The row cursor is reset to the first valid row.
            CurrentExeRowNum = 0;

            // データがあることを確かめて次の処理に行く
            if (moveOrSwapReqData != null)
            {
                // The request list is reused when it exists and created only on first use.
                moveOrSwapReqData.Clear();
            }
            else
            {
                moveOrSwapReqData = new LISTREQUEST();
            }

            // ログファイル作成
            try
            {
                // The log name uses the converted station number of the first valid row:
                // moveLogName, an underscore, then that number, placed into the logfile format. If
                // no row is valid, the index throws, the catch skips the log, and the run still
                // goes on.
                string strBasisStationNum = StringCheck.ChangeStationString(this.dgvMoveOrSwap.Rows[lstValidRows[0]].Cells[columnStn].Value as string, true);
                string basisStation = moveLogName + "_" + strBasisStationNum;
                logFullName = string.Format(logfile, basisStation);

                // scplog is replaced for each run, so each run writes its own log file.
                scplog = new StationCopyLog(this.logFullName);

            }
            catch
            {
            }

            //ターミナルタイプ情報取得(IP/MultiLine/WLAN/StandardSIP)
            GetTermKindForMoveSwap();
        }

        /// <summary>
        /// Same flow as move, but uses the swap grid and MSG2. It also empties the list that holds
        /// dial table data saved during the swap.
        /// </summary>
        private void btnExeSwap_Click(object sender, System.EventArgs e)
        {
            if (buttonProcessing) return;

            buttonProcessing = true;
            DialogResult dgr = MsgBox.Disp(this, Lng.GetResxString("MSG2"), MessageBoxButtons.YesNo);
            if (dgr != DialogResult.Yes)
            {
                return;
            }
            this.LockContlols(true);
            lblSwapErrLog.Visible = false;
            llbSwapErrLog.Text = String.Empty;

            dgvMoveOrSwap = dgvSwap;
            foreach (DataGridViewRow dgvrow in dgvMoveOrSwap.Rows)
            {
                // Only rows whose select box is checked get their result cleared. Unchecked rows
                // keep the results of earlier runs.
                if ((bool)dgvrow.Cells[columnSelect].Value && dgvrow.Cells[columnResult].Value != null)
                {
                    dgvrow.Cells[columnResult].Value = string.Empty;
                }
            }
            // The valid row list is rebuilt by the shared move/swap check.
            lstValidRows.Clear();
            if (!this.ChkValidatePnlMoveOrSwap())
            {
                this.LockContlols(false);
                return;
            }

            // データがあることを確かめて次の処理に行く
            CurrentExeRowNum = 0;
            if (moveOrSwapReqData != null)
            {
                moveOrSwapReqData.Clear();                
            }
            else
            {
                // A new request list is created only when none exists yet.
                moveOrSwapReqData = new LISTREQUEST();
            }
            // ダイヤルテーブル退避リスト初期化
            lstStoreSysDat.Clear();

            // ログファイル作成
            string strBasisStationNum = StringCheck.ChangeStationString(this.dgvMoveOrSwap.Rows[lstValidRows[0]].Cells[columnStn].Value as string, true);
            // The swap log name joins both stations of the first valid row, for example
            // swapLogName_A_B for stations A and B.
            string strOppositeStnNum = StringCheck.ChangeStationString(this.dgvMoveOrSwap.Rows[lstValidRows[0]].Cells[columnPortOrStn2].Value as string, true);
            string basisStation = swapLogName + "_" + strBasisStationNum + "_" + strOppositeStnNum;

            // Unlike the move log, this part is not inside a try block, so an error here ends the
            // handler before the terminal kind is fetched.
            logFullName = string.Format(logfile, basisStation);

            scplog = new StationCopyLog(this.logFullName);

            //ターミナルタイプ情報取得(IP/MultiLine/WLAN/StandardSIP)
            GetTermKindForMoveSwap();
        }

        private void btnSelAll_Click(object sender, EventArgs e)
        {
            SetSelectAllRows(true);
        }

        private void btnRelAll_Click(object sender, EventArgs e)
        {
            SetSelectAllRows(false);
        }

        private void dgvCopyExe_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            dgvCopyExeCellChanged = true;
        }

        private void dgvMoveOrSwap_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            dgvMoveOrSwapExeCellChanged = true;
        }

        /// <summary>
        /// Commits a click on the swap select checkbox at once. CellValueChanged then fires at the
        /// click, instead of only when the cell is left.
        /// </summary>
        private void dgvSwap_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Only the select column is committed early. Text cells keep the normal
            // edit-then-commit behaviour.
            if (this.dgvSwap.Columns[dgvSwap.CurrentCell.ColumnIndex].Name.Equals("swapSelect") && this.dgvSwap.IsCurrentCellDirty)
            {
                this.dgvSwap.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        private void dgvReadCMXX_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            //詳細なファイル整合チェックセル編集フラグをON
            dgvEditCellChanged = true;
        }

        /// <summary>
        /// データがないchのとき表示と全選択を消す
        /// </summary>
        private void tabReadCmList_Selecting(object sender, TabControlCancelEventArgs e)
        {
            // The CM90 tab does not use select-all or release-all, so both buttons are disabled
            // while it is selected.
            if (e.TabPage.Equals(tabPgCm90))
            {
                this.btnSelAll.Enabled = false;
                this.btnRelAll.Enabled = false;
            }
            else
            {
                this.btnSelAll.Enabled = true;
                this.btnRelAll.Enabled = true;
            }
        }

        /// <summary>
        /// Releases the page tables after the form has closed. Any page call after this would find
        /// them null.
        /// </summary>
        private void Clear()
        {
            nowPagePanel = null;

            // Each list is emptied before its reference is dropped.
            lstSinario.Clear(); 
            lstSinario = null;
            lstPanelOrder.Clear();
            lstPanelOrder = null;
            pageback.Clear();
            pageback = null;
            pageIndex.Clear();
            pageIndex = null;
            //ID_NOとCALLバックをクリア
            EvCallback = null;
        }

        /// <summary>
        /// Adds or removes one CM tab, then hides the tab control when no tab is left.
        /// </summary>
        private void SetTabVisible(TabPage tp, bool visible)
        {
            if (visible)
            {
                //正規のCM番号タブが含まれている場合は何もしない
                if (tabReadCmList.TabPages.Contains(tp) == true)
                {
                    // A tab that is already present is not added again and keeps its position.
                    return;
                }
                //追加(指定した順)
                tabReadCmList.TabPages.Add(tp);
            }
            else
            {
                //正規のCM番号タブが含まれていない場合は何もしない
                if (tabReadCmList.TabPages.Contains(tp) == false)
                {
                    return;
                }
                // Removed tabs are appended at the end when they are shown again. For example, if
                // CM13 is present and CM12 comes back, CM12 ends up after CM13.
                tabReadCmList.TabPages.Remove(tp);
            }
            // Visibility follows the tab count, so no empty tab control is shown.
            if (tabReadCmList.TabPages.Count > 0)
            {
                tabReadCmList.Visible = true;
            }
            else
            {
                tabReadCmList.Visible = false;
            }
        }

        /// <summary>
        /// The tabs are brought in line with the six CM checkboxes, in a fixed order: 12, 13, 73,
        /// 90, 94, E6.
        /// </summary>
        private void MakeTab()
        {
            // Each call only adds or removes its own tab, so tabs that did not change keep their
            // place.
            SetTabVisible(tabPgCm12, this.ckbCm12.Checked);
            SetTabVisible(tabPgCm13, this.ckbCm13.Checked);
            SetTabVisible(tabPgCm73, this.ckbCm73.Checked);
            SetTabVisible(tabPgCm90, this.ckbCm90.Checked);
            SetTabVisible(tabPgCm94, this.ckbCm94.Checked);
            SetTabVisible(tabPgCmE6, this.ckbCmE6.Checked);

            //CM90が選択状態でタブが存在する場合は全体選択ボタンを非活性化
            if (tabReadCmList.SelectedTab.Equals(tabPgCm90))
            {
                // The Selecting event does not fire when a rebuild leaves CM90 selected, so the
                // same button rule is applied here.
                this.btnSelAll.Enabled = false;
                this.btnRelAll.Enabled = false;
            }
        }

        /// <summary>
        /// Returns 0 when the copy-source input is usable and -1 at the first failed check. The
        /// checks run in order: CM90 version, connection, station number, at least one CM.
        /// </summary>
        private int ChkValidatePnlSelectData()
        {
            int ret = 0;

            // 装置バージョンチェック
            if (this.ckbCm90.Checked && OPProperties.ConnectUnitProgVer.Length > 0)
            {
                // A unit below version D with CM90 checked fails with no message. CM90 is
                // unchecked and disabled instead.
                string UnitVersion = OPProperties.ConnectUnitProgVer.Substring(0, 1);
                if (UnitVersion.CompareTo("D") < 0)
                {
                    // ノード装置のバージョンがD未満の場合はCM90を選択できない
                    this.ckbCm90.Checked = false;
                    this.ckbCm90.Enabled = false;
                    return -1;
                }
                this.ckbCm90.Enabled = true;
            }
            //接続確立状態チェック
            if (OPProperties.ConnectAccount.Length == 0)
            {
                MsgBox.Disp(this, Lng.GetResxCommString("E031"), MessageBoxButtons.OK);
                ret = -1;
            }
            //コピー元ステーション番号チェック
            else if (this.txtSelectStnNum.Text.Length <= 0)
            {
                MsgBox.Disp(this, Lng.GetResxCommString("E056"), MessageBoxButtons.OK);
                this.txtSelectStnNum.Focus();
                ret = -1;
            }
            else
            {
                // Every control in grbDataCkb is cast to CheckBox, so that group box must contain
                // only checkboxes.
                int CmKinds = 0;
                foreach (CheckBox ckb in grbDataCkb.Controls)
                {
                    if (ckb.Checked == true)
                    {
                        CmKinds++;
                    }
                }
                // Zero checked CM boxes fails and moves the focus to the first box.
                if (CmKinds == 0)
                {
                    MsgBox.Disp(this, Lng.GetResxString("ERR01"), MessageBoxButtons.OK);
                    this.ckbCm12.Focus();
                    ret = -1;
                }
            }
            return ret;
        }

        /// <summary>
        /// Runs four checks in order: connection, target ports (station copy only), target
        /// stations, and at most one of the two Chinese display names per row. It stops at the
        /// first failure and puts the cursor on the cell that failed.
        /// </summary>
        private bool ChkValidatePnlCopyExe()
        {
            bool bRet = true;
            int index = 0;
            ChkValidateStationPortResult _PortResult;
            // The step number also decides which column the cursor moves to after a failure.
            for (int step = 0; step < 4; step++)
            {
                switch (step)
                {
                    //接続確立状態チェック
                    case 0:
                        if (OPProperties.ConnectAccount.Length == 0)
                        {
                            MsgBox.Disp(this, Lng.GetResxCommString("E031"), MessageBoxButtons.OK);
                            bRet = false;
                        }
                        break;
                    case 1:
                        // Key copy skips the port check, so its ports are not validated here.
                        if (exeMode == ExeMode.StationCopy)
                        {
                            // コピー先ポート番号チェック
                            _PortResult = ChkValidatePort(out index);
                            // Both a single missing port and an all-empty grid give the same ERR07
                            // message.
                            if (_PortResult == ChkValidateStationPortResult.PortNumEmpty
                                    || _PortResult == ChkValidateStationPortResult.AllPortNumEmpty)
                            {
                                MsgBox.Disp(this, Lng.GetResxString("ERR07"), MessageBoxButtons.OK);
                                bRet = false;
                            }
                            else if (_PortResult == ChkValidateStationPortResult.MultiPortNum)
                            {
                                string disp = string.Format(Lng.GetResxString("ERR08"), " " + this.dgvCopyExe.Rows[index].Cells["PortNum"].Value + " ");
                                MsgBox.Disp(this, disp, MessageBoxButtons.OK);
                                bRet = false;
                            }
                            else if (_PortResult == ChkValidateStationPortResult.SameBasisPort)
                            {
                                string disp = string.Format(Lng.GetResxString("ERR16"), " " + this.dgvCopyExe.Rows[index].Cells["PortNum"].Value + " ");
                                MsgBox.Disp(this, disp, MessageBoxButtons.OK);
                                bRet = false;
                            }
                            else if (_PortResult == ChkValidateStationPortResult.OutOfRange)
                            {
                                string disp = string.Format(Lng.GetResxString("ERR09"), " " + this.dgvCopyExe.Rows[index].Cells["PortNum"].Value + " ");
                                MsgBox.Disp(this, disp, MessageBoxButtons.OK);
                                bRet = false;
                            }
                        }
                        break;
                    case 2:
                        // コピー先ステーション番号チェック
                        _PortResult = ChkValidateStn(out index);
                        if (_PortResult == ChkValidateStationPortResult.StnNumEmpty
                                || _PortResult == ChkValidateStationPortResult.AllStnNumEmpty)
                        {
                            MsgBox.Disp(this, Lng.GetResxCommString("E056"), MessageBoxButtons.OK);
                            bRet = false;
                        }
                        else if (_PortResult == ChkValidateStationPortResult.MultiStnNum)
                        {
                            string disp = string.Format(Lng.GetResxCommString("E042"), " " + this.dgvCopyExe.Rows[index].Cells["StationNum"].Value + " ");
                            MsgBox.Disp(this, disp, MessageBoxButtons.OK);
                            bRet = false;
                        }
                        else if (_PortResult == ChkValidateStationPortResult.SameBasisStn)
                        {
                            string disp = string.Format(Lng.GetResxString("ERR05"), " " + this.dgvCopyExe.Rows[index].Cells["StationNum"].Value + " ");
                            MsgBox.Disp(this, disp, MessageBoxButtons.OK);
                            bRet = false;
                        }
                        break;
                    case 3:
                        //表示用文字列が「日本語 or 中国語（簡体）」「日本語 or 中国語（繁体）」のどちらかのみ有効
                        if (this.NameDispSCH.Visible && this.NameDispTCH.Visible)
                        {
                        	// This check only runs when both Chinese name columns are visible. The
                        	// first row with both filled fails.
                        	foreach (DataGridViewRow dgvRow in this.dgvCopyExe.Rows)
                        	{
                        	    // The break below only leaves the row loop. The failure is then
                        	    // handled after the switch.
                        	    if (!string.IsNullOrEmpty(dgvRow.Cells["NameDispSCH"].Value as string) 
                                && !string.IsNullOrEmpty(dgvRow.Cells["NameDispTCH"].Value as string)) 
                                {
                                    index = dgvRow.Index;
                                    MsgBox.Disp(this, Lng.GetResxString("ERR17"), MessageBoxButtons.OK);
                                    bRet = false;
                                    break;
                                }
                        	}
                        }
                        break;
                }
                // On failure the grid's selection is cleared, the cell for the failed step becomes
                // current and selected, the grid gets focus, and no later step runs.
                if (!bRet)
                {
                    this.ActiveControl = this.dgvCopyExe;
                    this.dgvCopyExe.ClearSelection(); //全選択を解除しておく。
                    // Step 0 has no cell of its own, so only the grid focus changes.
                    if (step == 1)
                    {
                        this.dgvCopyExe.CurrentCell = this.dgvCopyExe["PortNum", index]; //改めて行を選択＆カーソル移動
                    }
                    else if (step == 2)
                    {
                        this.dgvCopyExe.CurrentCell = this.dgvCopyExe["StationNum", index]; //改めて行を選択＆カーソル移動
                    }
                    else if (step == 3)
                    {
                        this.dgvCopyExe.CurrentCell = this.dgvCopyExe["NameDispSCH", index]; //改めて行を選択＆カーソル移動
                    }
                    this.dgvCopyExe.CurrentCell.Selected = true;
                    this.dgvCopyExe.Focus();
                    break;
                }
            }
            return bRet;
        }

        /// <summary>
        /// Scans the copy grid and returns the first problem found, with its row in rowIdx. rowIdx
        /// is 0 when the result is OK. Each accepted port is added to dctValidPortRows.
        /// </summary>
        private ChkValidateStationPortResult ChkValidatePort(out int rowIdx)
        {
            ChkValidateStationPortResult ret = ChkValidateStationPortResult.OK;
            int index = 0;
            bool allPortEmpty = true;
            foreach (DataGridViewRow dgvRow in this.dgvCopyExe.Rows)
            {
                // A row with no port is allowed only if all its other input cells are empty as
                // well.
                string portNum = dgvRow.Cells["PortNum"].Value as string;

                // まず最初にポート番号が入っていない場合があるかチェック
                if (string.IsNullOrEmpty(portNum))
                {    //同一行の他の項目に入力があった場合はポートの入力抜け
                    // Any station number or display name in the row without a port counts as a
                    // missing port.
                    if (!string.IsNullOrEmpty(dgvRow.Cells["StationNum"].Value as string)
                        || !string.IsNullOrEmpty(dgvRow.Cells["NameDisp"].Value as string)
                        || !string.IsNullOrEmpty(dgvRow.Cells["NameDispKanji"].Value as string)
                        || !string.IsNullOrEmpty(dgvRow.Cells["NameDispSCH"].Value as string) 
                        || !string.IsNullOrEmpty(dgvRow.Cells["NameDispTCH"].Value as string))
                    {
                        index = dgvRow.Index;
                        ret = ChkValidateStationPortResult.PortNumEmpty;
                        break;
                    }
                }

                // ポート番号が全行未入力になっている場合がないかチェック
                if (!string.IsNullOrEmpty(portNum))
                {
                    allPortEmpty = false;
                }

                // ポート番号が多重設定されている場合がないかチェック
                if (!string.IsNullOrEmpty(portNum))
                {
                    // The first row whose port is already in the dictionary is reported as a
                    // duplicate. The dictionary only holds rows up to the one that failed.
                    if (dctValidPortRows.ContainsKey(portNum))
                    {
                        index = dgvRow.Index;
                        ret = ChkValidateStationPortResult.MultiPortNum;
                        break;
                    }
                    else
                    {
                        dctValidPortRows.Add(portNum, dgvRow.Index);
                    }
                }

                // ポート番号がコピー先選択で選択したコピー元のポート番号と重複した設定をしてないかチェック
                if (dctValidPortRows.ContainsKey(txtExePortNum.Text))
                {
                    // The source port from txtExePortNum is checked against the dictionary after
                    // each row is added. A target row that uses the source port fails.
                    index = dgvRow.Index;
                    ret = ChkValidateStationPortResult.SameBasisPort;
                    break;
                }

                // ポート番号が不正な番号になっていないかをチェック
                // ※6桁未満の場合または、先頭の2桁が50、中央の2桁が18、最後の2桁のうちどれか1つでも超えている場合は
                //   不正な桁と判定する
                if (!string.IsNullOrEmpty(portNum) && !ValidPortRange(portNum))
                {
                    // Range checking depends on termKind and only applies to non-empty ports.
                    index = dgvRow.Index;
                    ret = ChkValidateStationPortResult.OutOfRange;
                    break;
                }
            }
            // If no row has a port, the result becomes AllPortNumEmpty and replaces any earlier
            // result.
            if (allPortEmpty)
            {
                ret = ChkValidateStationPortResult.AllPortNumEmpty;
            }
            // The row index is only returned for a failure. OK always reports row 0.
            if (ret != ChkValidateStationPortResult.OK)
            {
                rowIdx = index;
            }
            else
            {
                rowIdx = 0;
            }

            return ret;
        }

        /// <summary>
        /// Checks a port's length and numeric range for the current terminal kind. Kinds not listed
        /// here accept any port.
        /// </summary>
        private bool ValidPortRange(string port)
        {
            bool isValid = true;

            // ターミナルタイプUnknown対応
            switch (termKind)
            {
                // Single-line and digital multi-line ports are 6 digits in three 2-digit fields,
                // with ranges 1-50, 1-18 and 1-16. For example "011205" is valid, and "511205"
                // fails on the first field.
                case TermKind.SINGLE_LINE:
                case TermKind.DIGITAL_MULTI:
                    if (port.Length == 6)
                    {
                        int minPort = 0;
                        // The first field is checked before the next is parsed. A failed field
                        // stops the check.
                        minPort = int.Parse(port.Substring(0, 2));
                        if (1 > minPort || minPort > 50)
                        {
                            isValid = false;
                        }
                        else
                        {
                            minPort = int.Parse(port.Substring(2, 2));
                            if (1 > minPort || minPort > 18)
                            {
                                isValid = false;
                            }
                            else
                            {
                                minPort = int.Parse(port.Substring(4, 2));
                                if (1 > minPort || minPort > 16)
                                {
                                    isValid = false;
                                }
                            }
                        }
                    }
                    else
                    {
                        isValid = false;
                    }
                    break;
                // IP ports need exactly 4 characters, with values from 0 to 1535. "1535" passes,
                // "1536" fails, and "15" fails on length.
                case TermKind.IP:
                    if (port.Length == 4)
                    {
                        int ipporttemp = 0;
                        ipporttemp = int.Parse(port);
                        if (0 > ipporttemp || ipporttemp > 1535)
                        {
                            isValid = false;
                        }
                    }
                    else
                    {
                        isValid = false;
                    }
                    break;
                // WLAN/standard SIP ports take 3 or 4 characters. The limit is 1023 from version J
                // on and 511 before it, so "0600" only passes on J or later.
                case TermKind.PS_WLAN_STD_SIP:
                    if (port.Length == 3 || port.Length == 4)
                    {
                        int Max = (NORREVO.OPProperties.CompareVersion("J") >= 0) ? 1023 : 511;
                        int tempport = 0;
                        tempport = int.Parse(port);
                        if (0 > tempport || tempport > Max)
                        {
                            isValid = false;
                        }
                    }
                    else
                    {
                        isValid = false;
                    }
                    break;
            }
            return isValid;
        }

        /// <summary>
        /// Checks a 6-digit port in three fields, like the single-line case above. It uses the
        /// given portLength instead of port.Length and parses all three fields before comparing.
        /// </summary>
        private bool ValidPortRange(string port, int portLength)
        {
            bool isValid = true;

            int minPort = 0;
            int midPort = 0;
            int maxPort = 0;
            // Any length other than 6 fails without parsing.
            if (portLength != 6)
            {
                isValid = false;
            }
            else
            {
                // All three fields are parsed first. The else-if chain then reports the first
                // field out of its range.
                minPort = int.Parse(port.Substring(0, 2));
                midPort = int.Parse(port.Substring(2, 2));
                maxPort = int.Parse(port.Substring(4, 2));
                if (1 > minPort || minPort > 50)
                {
                    isValid = false;
                }
                else if (1 > midPort || midPort > 18)
                {
                    isValid = false;
                }
                else if (1 > maxPort || maxPort > 16)
                {
                    isValid = false;
                }
            }
            return isValid;
        }
    }
}

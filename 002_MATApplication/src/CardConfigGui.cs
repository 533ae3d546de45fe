/*
 * Lets the user edit one unit's card mounting and per-port LEN data on two screens: a slot view
 * shown in wbCardConfig and a detail grid. Each device access builds a LISTREQUEST, posts it with
 * FINDLEN and continues in a callback. The callback moves to the UI thread, drops replies whose
 * RequestID is not the latest, and then posts the next request of its chain or reports the
 * outcome. Writes run as chains: blade, LEN data, routes, then card resets and system copies.
 * CardTypeData, LD, ChangeData, ChangeRoute and the update flags carry state between the steps of
 * a chain.
 */
using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Drawing;
using MAT.Cygnus;
using MAT.Interface;
using NORREVO.Common;
using NORREVO;

namespace MAT.Application
{
    public partial class CardConfigGui : MAT.CustomControl.MATPluginForm, IPlugin, IMATPluginBase, IParentEvent
    {
        /// <summary>
        /// One entry per slot 1 to 18, indexed by slot number minus one and filled from the read
        /// reply. An empty string marks a slot with nothing read there. Removal, the detail view
        /// and the group reset all test it before acting, and write results replace entries with
        /// the value written.
        /// </summary>
        private String[] CardTypeData = new String[18];
        /// <summary>
        /// Three characters compared with each slot during a read: the first two against the
        /// two-digit slot number, the third choosing the message. ReadCardData sets both back to
        /// "FFF" before each read so values from an earlier unit cannot mark a slot. "FF" never
        /// equals a two-digit slot number, so with the default no slot gets a message.
        /// </summary>
        private string _isdnSync1 = "FFF";  // サイトスイッチの同期設定
        /// <summary>
        /// Same rule as _isdnSync1, but checked only for a slot that _isdnSync1 did not match.
        /// </summary>
        private string _isdnSync2 = "FFF";  // サイトスイッチの同期設定
        /// <summary>
        /// Replaced with a new instance at the start of each SaveLenData, so values from a slot
        /// opened earlier do not survive. CheckChangeLEN, UpdateDataAddCol and SetDetailScreen
        /// compare the grid with what is held here.
        /// </summary>
        private LenData LD = new LenData();
        /// <summary>
        /// ID of the most recently built request. Every result handler returns at once when the
        /// reply carries a different RequestID, so only the reply to the latest request is acted on
        /// and a late reply to an older one is dropped.
        /// </summary>
        private string RequestID = "";

        /// <summary>
        /// Used as a selector for LoadPanel and ScreenEnable, and also as the tab page index that
        /// LoadPanel returns a panel to.
        /// </summary>
        private const int SCREEN_MOUNT = 0;
        private const int SCREEN_DETAIL = 1;
        /// <summary>
        /// Appended directly to AppFullPath, which is why it starts with a backslash.
        /// </summary>
        private const string HELPFILE = "\\help\\USERGUID.PDF";

        /// <summary>
        /// Unit index last accepted. cboUnit_SelectedIndexChanged compares against it, so when the
        /// handler itself puts back the old index after a declined change, the event it raises
        /// returns at once instead of asking again.
        /// </summary>
        private int cboUnitIndex;
        private CardConfigControl HTMLControl;
        /// <summary>
        /// Set when a slot is opened in detail. SelectSlotNo is the two-digit slot and
        /// SelectCardName comes from HTMLControl.GetSlotInfo. SelectCard050 is the cm050 code
        /// looked up for that name, and it picks the card-specific branch in most methods below.
        /// </summary>
        private string SelectSlotNo;
        private string SelectCardName;
        private string SelectCard050;
        /// <summary>
        /// Built by UpdateDataAddCol just before a LEN write. ChangeData maps each changed LEN key
        /// to its new grid value ("" for a cleared cell), and ChangeRoute maps changed data to its
        /// route. InitLenDataCol sets both to null. SortedDictionary puts the request lines in key
        /// order.
        /// </summary>
        private SortedDictionary<string, string> ChangeData;
        private SortedDictionary<string, string> ChangeRoute;
        /// <summary>
        /// Read from OPProperties at load and replaced by TOOLTIP_EV through SetTootip.
        /// Tooltip_show and the grid's ShowCellToolTips follow it.
        /// </summary>
        private bool ToolTipFlag;
        /// <summary>
        /// Set true only after a complete successful read. btnApply refuses to write cards until
        /// then.
        /// </summary>
        private bool ReadFlag;
        /// <summary>
        /// Set in btnApplyLen and read again by later callbacks. After the blade write, the chain
        /// decides from it whether to write LEN data or go straight to the card step.
        /// </summary>
        private bool LenUPdataFlag;
        private bool TrunkUPdataFlag;

        /// <summary>
        /// Builds the controls and sets InitializeStatus. The slot view, unit list and grid columns
        /// are set up later, in the Load handler.
        /// </summary>
        public CardConfigGui()
        {
            InitializeComponent();
            SetInitializeControls();
            this.InitializeStatus = true;
        }

        private void SetInitializeControls()
        {
            // テキストは日本語のため明示的に指定して、初期表示を正しくする
            this.lblTitleMounting.AutoSize = true;
            this.lblTitleDetails.AutoSize = true;
        }

        #region MATPluginForm
        /// <summary>
        /// The steps must keep this order. InitData calls into HTMLControl, which only
        /// ChkLoadCondition creates while handling INIT_EV, so INIT_EV must be processed before
        /// Load. ToolTipFlag must be read before InitContorol copies it into the grid.
        /// </summary>
        private void CardConfigGui_Load(object sender, EventArgs e)
        {
            InitData();

            // ツールチップ表示の有無取得
            ToolTipFlag = NORREVO.OPProperties.ToolTipActive;
            // コントロール初期化
            InitContorol();
            // HTML設定
            HTMLControl.Setup();
            // 搭載画面表示
            this.LoadPanel(SCREEN_MOUNT);
        }

        private void CardConfigGui_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        // キャンセルボタンクリック
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Asks before leaving only when the grid differs from the values last read or the
            // blade choice differs from its Tag. Any answer but Yes keeps the detail screen open
            // with its edits.
            if (this.CheckChangeLEN() || this.CheckChangeCard())
            {
                // データが変更されています。戻ってよいですか?
                string sMsg = NORREVO.Common.Message.GetMessage("M014");
                // No is the only other answer a YesNo box gives, so No keeps the detail screen.
                DialogResult result = MessageBox.Show(sMsg, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                if (DialogResult.Yes != result)
                {
                    return;
                }
            }
            this.LoadPanel(SCREEN_MOUNT);
        }
        // 拡大ボタンクリック
        private void btnZoomIn_Click(object sender, EventArgs e)
        {
            // Opens the detail screen for the slot selected in the HTML view by the same path a
            // double-click on the slot takes.
            string sSlot = this.HTMLControl.SelectSlot;
            DblClickSlotHTML(sSlot);
        }
        // 自動入力ボタンクリック
        private void btnFillin_Click(object sender, EventArgs e)
        {
            this.AutoSet();
        }
        // 消去ボタンクリック
        private void btnClear_Click(object sender, EventArgs e)
        {
            // 表示しているLEN情報を消去しますか?
            string sMsg = NORREVO.Common.Message.GetMessage("M018");
            DialogResult result = MessageBox.Show(sMsg, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
            if (DialogResult.Yes == result)
            {
                // Only colData and the visible route cells are cleared. The LEN key and port
                // columns stay, so each row still maps to its port.
                this.GridClear();
            }
        }
        // 前ボタンクリック
        private void btnIncrease_Click(object sender, EventArgs e)
        {
            // 最大値
            if (this.cboUnit.SelectedIndex != this.cboUnit.Items.Count - 1)
            {
                // Changing SelectedIndex raises cboUnit_SelectedIndexChanged, which asks about
                // pending card changes and reloads the slot view for the new unit. The bound check
                // stops at the last of the fifty units.
                this.cboUnit.SelectedIndex++;
            }
        }
        // 次ボタンクリック
        private void btnDecrease_Click(object sender, EventArgs e)
        {
            // 最小値
            if (this.cboUnit.SelectedIndex != 0)
            {
                // Same path in the other direction; the check stops at the first unit.
                this.cboUnit.SelectedIndex--;
            }
        }
        // 読み込みボタンクリック
        private void btnRead_Click(object sender, EventArgs e)
        {
            // 保守端末未設定
            if (NORREVO.OPProperties.ConnectAccount.Length == 0)
            {
                // A read needs a connected terminal account. An empty ConnectAccount stops here
                // with a warning; every write button and the removal path run the same check.
                string sMsg = NORREVO.Common.Message.GetMessage("E031");
                MessageBox.Show(sMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // CheckCardKindData is true when the slot view holds card choices that differ from
            // what was read. Reading again would discard them, so the user is asked first.
            if (this.CheckCardKindData())
            {
                // データが読み込まれていません、読み込みしてよいですか?
                string sMsg = NORREVO.Common.Message.GetMessage("M014");
                DialogResult result = MessageBox.Show(sMsg, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                if (DialogResult.No == result)
                {
                    return;
                }
            }

            ReadCardData();
        }
        // ユニット番号変更
        private void cboUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Returns when the index equals the last accepted one. This happens when InitContorol
            // selects index 0 at start-up and when the No branch below puts the old index back, so
            // neither case prompts or reloads.
            if (this.cboUnitIndex == this.cboUnit.SelectedIndex)
            {
                return;
            }

            if (this.CheckCardKindData())
            {
                // データが読み込まれていません、読み込みしてよいですか?
                string sMsg = NORREVO.Common.Message.GetMessage("M014");
                // Answering No restores the previous unit and keeps the pending card choices.
                DialogResult result = MessageBox.Show(sMsg, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                if (DialogResult.No == result)
                {
                    // Putting back the old index raises this handler again, which then returns at
                    // the first check.
                    cboUnit.SelectedIndex = this.cboUnitIndex;
                    return;
                }
            }
            this.cboUnitIndex = this.cboUnit.SelectedIndex;

            // Clears card types, the LEN change maps and the slot info for the new unit. The
            // browser stays disabled until the next successful read enables it.
            this.InitData();
            this.HTMLControl.InitSlotInfo();
            this.pnlBrowser.Enabled = false;
            this.DisplayMountScreen();
        }
        // LEN反映ボタンクリック
        private void btnApplyLen_Click(object sender, EventArgs e)
        {
            // 保守端末未設定
            if (NORREVO.OPProperties.ConnectAccount.Length == 0)
            {
                string sMsg = NORREVO.Common.Message.GetMessage("E031");
                MessageBox.Show(sMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Both flags are kept on the form because the callbacks of the write chain read them
            // after this handler has returned.
            this.LenUPdataFlag = this.CheckChangeLEN();
            // Compares the blade combo's SelectedItem with its Tag; only blade-related cards can
            // report a change.
            this.TrunkUPdataFlag = this.CheckChangeCard();
            if (!this.LenUPdataFlag && !this.TrunkUPdataFlag)
            {
                //変更がありません
                string sMsg = NORREVO.Common.Message.GetMessage("M020");
                // Nothing differs from the last read, so no request is sent.
                MessageBox.Show(sMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // データチェック
            if (!this.CheckLenData())
            {
                // データ内容を確認してください
                string sMsg = NORREVO.Common.Message.GetMessage("E012");
                // CheckLenData has already coloured the bad rows red and selected the first one.
                MessageBox.Show(sMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            //幹線カードか？
            if (this.CheckCardName() != 0 && "NONE".Equals(this.cbotrunkcardno.SelectedItem))
            {
                //選択されていないが、通話路ブレードを変更しなくて処理を継続するか
                String sMsg = CardConfig.Properties.Resources.MSG007;
                // For a blade-related card with "NONE" chosen, only an explicit Yes goes on. The
                // default button is the second one (No), and both No and Cancel return without
                // writing.
                DialogResult result = MessageBox.Show(sMsg, this.Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2);
                if (DialogResult.Yes != result)
                {
                    return;
                }
            }

            // The blade write goes first because its chain continues to the LEN write when
            // LenUPdataFlag is set. A change to LEN data alone starts directly at UpdateLenData.
            if (this.TrunkUPdataFlag)
            {
                this.UpdateTrunkCardData();
            }
            else if (this.LenUPdataFlag)
            {
                this.UpdateLenData();
            }
        }
        // 反映ボタンクリック
        private void btnApply_Click(object sender, EventArgs e)
        {
            // 保守端末未設定
            if (NORREVO.OPProperties.ConnectAccount.Length == 0)
            {
                string sMsg = NORREVO.Common.Message.GetMessage("E031");
                MessageBox.Show(sMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // ReadFlag stops a card write before any read has filled CardTypeData with a baseline.
            if (!ReadFlag)
            {
                // 搭載情報を読み込んでください
                string sMsg = NORREVO.Common.Message.GetMessage("E011");
                MessageBox.Show(sMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // With no slot whose checked value differs from CardTypeData there is nothing to send.
            if (!this.CheckCardKindData())
            {
                //変更がありません
                string sMsg = NORREVO.Common.Message.GetMessage("M020");
                MessageBox.Show(sMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Starts the chain UpdateCardData → UpdateSaveCardData → optional ResetCard.
            this.UpdateCardData();
        }

        private void ToolTipControl_MouseHover(object sender, EventArgs e)
        {
            this.Tooltip_show();
        }

        private void CardConfigGui_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set on the form, so F1 reaches this handler before the focused control
            // does. Handled stops it there.
            if (e.KeyCode == Keys.F1)
            {
                this.HelpDisply_jnp();
                e.Handled = true;
            }
        }

        private void wbCardConfig_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // This separate handler on wbCardConfig lets F1 open help while the browser has focus.
            if (e.KeyCode == Keys.F1)
            {
                this.HelpDisply_jnp();
            }
        }

        private void HelpDisply_jnp()
        {
            // Joins AppFullPath and HELPFILE into the help file path. The title comes from the
            // local resources.
            NORREVO.Common.Help.DisplayHelp(NORREVO.OPProperties.AppFullPath + HELPFILE, GetLocalMsg("HELP000"));
        }
        #endregion MATPluginForm

        #region カード読み込み
        // カード読み込み
        private void ReadCardData()
        {
            // The mount panel stays disabled until ReadCardDataCallBack enables it again on each
            // of its paths.
            this.ScreenEnable(false, SCREEN_MOUNT);
            // 50解析
            LISTREQUEST mREQ = new LISTREQUEST();
            RequestID = mREQ.RequestID;
            // Reset before the read. A value is replaced only when its reply entry has MSGCode -1,
            // so without the reset a value left from an earlier unit could mark slots.
            _isdnSync1 = "FFF";
            _isdnSync2 = "FFF";
            // Both lines are keyed by the unit text from cboUnit. The site switch replies are
            // looked up again with that text plus "1" or "2".
            mREQ.AddtoList("@CLKC", cboUnit.Text);   // ISDNサイトスイッチの疎通確認
            mREQ.AddtoList("@SLOT", cboUnit.Text);
            CArgs Ca = new CArgs();
            // PAM_ACCESSCOM1 is passed in with the request. The same argument set is built for
            // every request in this class.
            Ca.SetInArguments(PAM.PAM_ACCESSCOM1, mREQ);
            // The reply arrives through ReadCardDataCallBack, possibly on a thread other than the
            // UI thread.
            this.PostMessage((int)MAT.Events.Plugin.FINDLEN, Ca, new CallBack(this.ReadCardDataCallBack));
        }

        public void ReadCardDataCallBack(CArgs ca)
        {
            // Runs itself again on the UI thread, because the handler touches controls and shows
            // dialogs.
            if (InvokeRequired)
            {
                // After Invoke returns, the marshalled call has done all the work, so this call
                // ends.
                Invoke((System.Windows.Forms.MethodInvoker)delegate { this.ReadCardDataCallBack(ca); });
                return;
            }

            // 返答
            LISTREQUEST mREQ = (LISTREQUEST)ca.Out[0];
            // A reply to an older request is ignored, because RequestID was replaced when a newer
            // request was built.
            if (RequestID != mREQ.RequestID)
            {
                return;
            }

            // エラー
            if (mREQ.ErrCode == 4098)
            {
                // NODE ASSERT発生時
                MessageBox.Show(NORREVO.Common.Message.GetMessage("M009"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                // A whole-request failure, whether 4098 or another non-normal code, redraws the
                // view with no slot selected and enables the panel again. ReadFlag and the browser
                // state are left as they were.
                this.DisplayMountScreen();
                ScreenEnable(true, SCREEN_MOUNT);
                return;
            }
            else if (mREQ.ErrCode != (int)MAT.Cygnus.RESULT.NORMAL)
            {
                // Any code other than NORMAL and 4098 gets the generic E002 text.
                MessageBox.Show(NORREVO.Common.Message.GetMessage("E002"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.DisplayMountScreen();
                ScreenEnable(true, SCREEN_MOUNT);
                return;
            }

            // ISDNサイトスイッチ位相誤差情報
            CygnusFormat cSiteSW1 = mREQ.GetSDData("@CLKC", cboUnit.Text + "1");                // サイトスイッチの主系
            CygnusFormat cSiteSW2 = mREQ.GetSDData("@CLKC", cboUnit.Text + "2");                // サイトスイッチの予備系
            // Both site switch entries must be present. A missing one is handled like an error
            // reply and ends the read before any slot is processed.
            if (cSiteSW1 == null || cSiteSW2 == null)
            {
                MessageBox.Show(NORREVO.Common.Message.GetMessage("E002"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.DisplayMountScreen();
                ScreenEnable(true, SCREEN_MOUNT);
                return;
            }
            // 14指定の主系の値を取得
            if (cSiteSW1.MSGCode == -1)
            {
                // Only an entry with MSGCode -1 replaces the default. An entry with any other code
                // leaves "FFF", so it marks no slot.
                _isdnSync1 = cSiteSW1.SDStr;
            }

            // 14指定の予備系の値を取得
            if (cSiteSW2.MSGCode == -1)
            {
                // The standby value follows the same rule on its own entry.
                _isdnSync2 = cSiteSW2.SDStr;
            }

            // カード情報
            for (int i = 0; i < mREQ.Count; i++)
            {
                // Only "@SLOT" entries carry slot lines. The "@CLKC" entries in the same reply
                // were handled above and are skipped here.
                if ("@SLOT".Equals(mREQ.CMD(i)))
                {
                    int msgCode = mREQ.MSGCode(i);
                    if (msgCode == -1)   // 正常
                    {
                        // The slot number is the text of FD(i) after its first two characters:
                        // text ending in "07" gives slot 7, stored at CardTypeData index 6.
                        int no = int.Parse((mREQ.FD(i)).Substring(2));
                        // The line must hold one leading character, a space, at least six
                        // space-separated fields and a further space. Only then are the type and
                        // the name taken from it.
                        if (Regex.IsMatch(mREQ.SD(i), @"^. [^ ]{1,} [^ ]{1,} [^ ]{1,} [^ ]{1,} [^ ]{1,} [^ ]{1,} .*"))
                        {
                            // Group 1 is the first field and group 2 is everything after the sixth
                            // field. For example, "X 10 a b c d e NAME" yields type "10" and name
                            // "NAME".
                            Regex reg = new Regex(@"^. ([^ ]{1,}) [^ ]{1,} [^ ]{1,} [^ ]{1,} [^ ]{1,} [^ ]{1,} (.*)", RegexOptions.IgnoreCase);
                            Match m = reg.Match(mREQ.SD(i));

                            string msg = "";
                            // For example, _isdnSync1 "072" matches slot 7, and its third
                            // character "2" picks ISDNSYNC1SYNC; "0" or "1" would pick ISDNSYNC1.
                            // Any other third character leaves msg empty, and the slot is shown
                            // without a note.
                            if (_isdnSync1.Substring(0, 2).Equals(no.ToString("d2")))
                            {
                                switch (_isdnSync1.Substring(2, 1))
                                {
                                    case "0":
                                        // "同期切出し主系側の設定"
                                        msg = NORREVO.Common.Message.GetMessage("ISDNSYNC1");
                                        break;
                                    case "1":
                                        // "同期切出し主系側の設定"                                        
                                        msg = NORREVO.Common.Message.GetMessage("ISDNSYNC1");
                                        break;
                                    case "2":
                                        // "内部クロック同期側の設定"
                                        msg = NORREVO.Common.Message.GetMessage("ISDNSYNC1SYNC");
                                        break;
                                    default:
                                        break;
                                }
                            }
                            else if (_isdnSync2.Substring(0, 2).Equals(no.ToString("d2")))
                            {
                                // The standby value is tried only when the main value did not
                                // match this slot. A slot named by both therefore shows the main
                                // message.
                                switch (_isdnSync2.Substring(2, 1))
                                {
                                    case "0":
                                        // "同期切出し予備系側の設定"                                        
                                        msg = NORREVO.Common.Message.GetMessage("ISDNSYNC2");
                                        break;
                                    case "1":
                                        // "同期切出し予備系側の設定"
                                        msg = NORREVO.Common.Message.GetMessage("ISDNSYNC2");
                                        break;
                                    case "2":
                                        // "内部クロック同期側の設定"
                                        msg = NORREVO.Common.Message.GetMessage("ISDNSYNC2SYNC");
                                        break;
                                    default:
                                        break;
                                }
                            }

                            // The read type becomes the baseline that CheckCardKindData and
                            // UpdateCardData compare against, and that removal and the group reset
                            // test.
                            this.CardTypeData[no - 1] = m.Groups[1].Value;
                            // The name from group 2 and the sync message go to the slot view under
                            // the two-digit slot.
                            this.HTMLControl.SetSlotInfo(no.ToString("d2"), m.Groups[2].Value, msg);
                        }
                        else
                        {
                            // A line that does not fit the pattern counts as an empty slot: no
                            // type and no card name.
                            this.CardTypeData[no - 1] = "";
                            this.HTMLControl.SetSlotInfo(no.ToString("d2"), "");
                        }

                        // Each slot read successfully has its error, edit and new marks cleared,
                        // so marks from earlier writes do not carry over.
                        this.HTMLControl.SetErrFlag(no.ToString("d2"), false);
                        this.HTMLControl.SetEditFlag(no.ToString("d2"), false);
                        this.HTMLControl.SetNewFlag(no.ToString("d2"), false);
                    }
                    else
                    {
                        // A failed slot entry discards every card type read so far and disables
                        // the browser, so a partial read never becomes the baseline.
                        this.InitCardType();
                        this.pnlBrowser.Enabled = false;
                        MessageBox.Show(NORREVO.Common.Message.GetMessage("E001"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        this.DisplayMountScreen();
                        ScreenEnable(true, SCREEN_MOUNT);
                        return;
                    }
                }
            }
            // 画面再描画
            this.DisplayMountScreen();
            ScreenEnable(true, SCREEN_MOUNT);

            // Set only here, after every slot line was processed. The browser is then enabled so
            // slots can be edited and opened.
            ReadFlag = true;
            this.pnlBrowser.Enabled = true;
            MessageBox.Show(NORREVO.Common.Message.GetMessage("M001"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        #endregion

        #region カード反映（チェック削除）
        // チェック削除されたカードを削除する
        private void UpdateCardData()
        {
            // The panel is enabled again by UpdateSaveCardData, or later by ResetCardResult when
            // the reset is accepted.
            this.ScreenEnable(false, SCREEN_MOUNT);
            LISTREQUEST mREQ = new LISTREQUEST();
            RequestID = mREQ.RequestID;
            // Sends one REPLACE of "050" for each slot whose checked value differs from
            // CardTypeData; slots where GetCmdData returns "-1" are skipped. For example, unit
            // "02", slot 5 with a new value gives key "0205".
            for (int i = 0; i < 18; i++)
            {
                int iPort = i + 1;
                string sData = iPort.ToString("d2");
                string sCmdData = this.HTMLControl.GetCmdData(sData);
                if (sCmdData != "-1" && this.CardTypeData[i] != sCmdData)
                {
                    mREQ.AddtoList((int)MAT.Cygnus.ADType.REPLACE, "050", this.cboUnit.Text + sData, sCmdData);
                }
            }
            CArgs Ca = new CArgs();
            Ca.SetInArguments(PAM.PAM_ACCESSCOM1, mREQ);
            this.PostMessage((int)MAT.Events.Plugin.FINDLEN, Ca, new CallBack(this.UpdateCardDataCallBack));
        }
        /// <summary>
        /// Moves to the UI thread through CallBackDelegate, the same pattern every callback in this
        /// class uses.
        /// </summary>
        public void UpdateCardDataCallBack(CArgs Ca)
        {
            if (InvokeRequired)
            {
                Invoke(new CallBackDelegate(this.UpdateSaveCardData), Ca);
                return;
            }

            this.UpdateSaveCardData(Ca);
        }
        /// <summary>
        /// Reads every reply entry. A success stores SD(i) as the slot's new baseline in
        /// CardTypeData, marks the slot new and collects its key for a reset. 4098 and other codes
        /// are only recorded, and are reported after the view is redrawn; 4098 takes priority over
        /// other errors. The reset is offered only when no entry failed.
        /// </summary>
        private void UpdateSaveCardData(CArgs Ca)
        {
            bool isError = false;
            bool isNode = false;
            // Format string for ToString: "00" pads to two digits (5 gives "05"), matching the
            // slot keys the view uses.
            string sNo = "00";
            List<string> sList = new List<string>();
            // 返答
            LISTREQUEST mREQ = (LISTREQUEST)Ca.Out[0];
            if (RequestID != mREQ.RequestID)
            {
                return;
            }

            // 反映時のエラー情報
            for (int i = 0; i < mREQ.Count; i++)
            {
                int no = int.Parse(mREQ.FD(i).Substring(2));
                switch (mREQ.MSGCode(i))
                {
                    case 0: //成功
                        // The slot index is parsed the same way as in the read, from FD(i) after
                        // two characters.
                        this.CardTypeData[no - 1] = mREQ.SD(i);
                        this.HTMLControl.SetErrFlag(no.ToString(sNo), false);
                        this.HTMLControl.SetNewFlag(no.ToString(sNo), true);
                        sList.Add(mREQ.FD(i));
                        break;
                    case 4098: //NODE ASSERT発生
                        isNode = true;
                        break;
                    default:
                        isError = true;
                        this.HTMLControl.SetErrFlag(no.ToString(sNo), true);
                        break;
                }
            }

            // 画面再描画
            this.HTMLControl.RefleshHtmlView();

            if (isNode)
            {
                string sMsg = NORREVO.Common.Message.GetMessage("M009");
                MessageBox.Show(sMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.ScreenEnable(true, SCREEN_MOUNT);
                return;
            }
            // Slots that failed were marked by SetErrFlag in the loop and shown by the redraw
            // above.
            if (isError)
            {
                string sMsg = NORREVO.Common.Message.GetMessage("E003");
                MessageBox.Show(sMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.ScreenEnable(true, SCREEN_MOUNT);
                return;
            }

            // MSG002 offers to reset the cards just written. sList holds only the keys of entries
            // that succeeded.
            string sMsg2 = this.GetLocalMsg("MSG002");
            DialogResult result = MessageBox.Show(sMsg2, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
            if (result == DialogResult.Yes)
            {
                // The mount panel stays disabled through the reset, and ResetCardResult enables
                // it. When the user answers No, it is enabled here.
                ResetCard(sList);
            }
            else
            {
                this.ScreenEnable(true, SCREEN_MOUNT);
            }
        }
        #endregion
        #region カード反映(１枚)
        /// <summary>
        /// Sends one "E03" REPLACE that uses the unit-plus-slot key as both key and value.
        /// UpdateCardDataset reaches it when the user agrees to reset the card. The detail panel is
        /// still disabled from the LEN write, and the result handler enables it again on failure.
        /// </summary>
        private void ResetCardsingle(String argData)
        {
            LISTREQUEST mREQ = new LISTREQUEST();
            RequestID = mREQ.RequestID;
            mREQ.AddtoList((int)MAT.Cygnus.ADType.REPLACE, "E03", argData, argData);
            CArgs Ca = new CArgs();
            Ca.SetInArguments(PAM.PAM_ACCESSCOM1, mREQ);
            this.PostMessage((int)MAT.Events.Plugin.FINDLEN, Ca, new CallBack(this.ResetCardsingleCallBack));
        }
        public void ResetCardsingleCallBack(CArgs Ca)
        {
            if (InvokeRequired)
            {
                Invoke(new CallBackDelegate(this.ResetCardResultsingle), Ca);
                return;
            }

            this.ResetCardResultsingle(Ca);
        }
        /// <summary>
        /// Success goes on to CopySystemDataAll, whose handler shows the final message and returns
        /// to the mount screen. A failure enables the detail panel again and stays on it.
        /// </summary>
        private void ResetCardResultsingle(CArgs Ca)
        {
            string sMsg = "";
            // 返答
            LISTREQUEST mREQ = (LISTREQUEST)Ca.Out[0];
            if (RequestID != mREQ.RequestID)
            {
                return;
            }

            // Only entry 0 is checked because the request holds a single line.
            switch (mREQ.MSGCode(0))
            {
                case 0:
                    this.CopySystemDataAll();
                    break;
                case 4098:
                    sMsg = NORREVO.Common.Message.GetMessage("M009");
                    MessageBox.Show(sMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.ScreenEnable(true, SCREEN_DETAIL);
                    break;
                default:
                    sMsg = NORREVO.Common.Message.GetMessage("E003");
                    MessageBox.Show(sMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.ScreenEnable(true, SCREEN_DETAIL);
                    break;
            }
        }
        #endregion

        #region カード反映（すべてリセット）
        // カード情報反映
        private void ResetCard(List<string> argData)
        {
            // One "E03" REPLACE per key collected in UpdateSaveCardData, each key used for both
            // arguments. The mount panel is still disabled from UpdateCardData.
            LISTREQUEST mREQ = new LISTREQUEST();
            RequestID = mREQ.RequestID;
            foreach (string d in argData)
            {
                mREQ.AddtoList((int)MAT.Cygnus.ADType.REPLACE, "E03", d, d);
            }
            CArgs Ca = new CArgs();
            Ca.SetInArguments(PAM.PAM_ACCESSCOM1, mREQ);
            this.PostMessage((int)MAT.Events.Plugin.FINDLEN, Ca, new CallBack(this.ResetCardCallBack));
        }
        public void ResetCardCallBack(CArgs Ca)
        {
            if (InvokeRequired)
            {
                Invoke(new CallBackDelegate(this.ResetCardResult), Ca);
                return;
            }

            this.ResetCardResult(Ca);
        }
        /// <summary>
        /// Stops at the first entry with a non-zero code and reports 4098 apart from other codes.
        /// M002 is shown only when every entry succeeded. Each path enables the mount panel again.
        /// </summary>
        private void ResetCardResult(CArgs Ca)
        {
            // 返答
            LISTREQUEST mREQ = (LISTREQUEST)Ca.Out[0];
            if (RequestID != mREQ.RequestID)
            {
                return;
            }

            for (int i = 0; i < mREQ.Count; i++)
            {
                int Code = mREQ.MSGCode(i);
                if (Code != 0)
                {
                    if (Code == 4098)
                    {
                        //NODE ASSERT発生時
                        string sMsg = NORREVO.Common.Message.GetMessage("M009");
                        MessageBox.Show(sMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.ScreenEnable(true, SCREEN_MOUNT);
                        return;
                    }
                    else
                    {
                        string sMsg = NORREVO.Common.Message.GetMessage("E003");
                        MessageBox.Show(sMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        this.ScreenEnable(true, SCREEN_MOUNT);
                        return;
                    }
                }
            }
            string sMsg2 = NORREVO.Common.Message.GetMessage("M002");
            MessageBox.Show(sMsg2, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            this.ScreenEnable(true, SCREEN_MOUNT);
        }
        #endregion

        #region 回路情報削除
        /// <summary>
        /// Disables the mount panel and deletes "1000" for ports 01 to 32 of the slot, always 32
        /// lines whatever the card's own port count. Keys are unit plus slot plus port: unit "01",
        /// slot "05", port 3 gives "010503".
        /// </summary>
        private void RemoveAllLenData(string SlotNo)
        {
            this.ScreenEnable(false, SCREEN_MOUNT);
            LISTREQUEST mREQ = new LISTREQUEST();
            RequestID = mREQ.RequestID;
            // Card data is deleted only in a later request, after these port deletions have
            // succeeded.
            for (int i = 1; i <= 32; i++)
            {
                string sData = i.ToString("d2");
                mREQ.AddtoList((int)MAT.Cygnus.ADType.DEL, "1000", this.cboUnit.Text + SlotNo + sData);
            }
            CArgs Ca = new CArgs();
            Ca.SetInArguments(PAM.PAM_ACCESSCOM1, mREQ);
            this.PostMessage((int)MAT.Events.Plugin.FINDLEN, Ca, new CallBack(this.RemoveAllLenDataCallBack));
        }
        public void RemoveAllLenDataCallBack(CArgs Ca)
        {
            if (InvokeRequired)
            {
                Invoke(new CallBackDelegate(this.RemoveSaveAllLenData), Ca);
                return;
            }

            this.RemoveSaveAllLenData(Ca);
        }
        /// <summary>
        /// The slot number comes from the first successful entry, characters 2 and 3 of FD(i): a
        /// key such as "010503" gives "05". An error on any entry marks that slot and stops before
        /// the card itself is touched, and 4098 stops at once. Otherwise a slot of type "42" first
        /// reads its blade number, and other types delete the card directly.
        /// </summary>
        private void RemoveSaveAllLenData(CArgs Ca)
        {
            bool isError = false;
            string SlotNo = "";
            // 返答
            LISTREQUEST mREQ = (LISTREQUEST)Ca.Out[0];
            if (RequestID != mREQ.RequestID)
            {
                return;
            }

            // 反映時のエラー情報
            for (int i = 0; i < mREQ.Count; i++)
            {
                switch (mREQ.MSGCode(i))
                {
                    case 0:
                        if (SlotNo.Length == 0)
                        {
                            // Every line of the request carries the same slot, so the first
                            // success is enough.
                            SlotNo = mREQ.FD(i).Substring(2, 2);
                        }
                        break;
                    case 4098:
                        this.HTMLControl.RefleshHtmlView();
                        this.ScreenEnable(true, SCREEN_MOUNT);
                        string sMsg = NORREVO.Common.Message.GetMessage("M009");
                        MessageBox.Show(sMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    default:
                        isError = true;
                        // A failed entry marks its slot, taken from the same characters, for the
                        // redraw below.
                        string sFD = mREQ.FD(i).Substring(2, 2);
                        this.HTMLControl.SetErrFlag(sFD, true);
                        break;
                }
            }
            if (isError)
            {
                this.HTMLControl.RefleshHtmlView();
                this.ScreenEnable(true, SCREEN_MOUNT);
                string sMsg = NORREVO.Common.Message.GetMessage("E008");
                MessageBox.Show(sMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            //カード情報を削除する
            int idx = Convert.ToInt32(SlotNo);
            if ("42".Equals(this.CardTypeData[idx - 1]))
            {
                // A type "42" card has its blade handled before the card entries are deleted.
                this.RemoveCCTTypeReadTrunkBladeNo();
            }
            else
            {
                // Other types go straight to deleting "050", plus "051" for blade-related types.
                this.RemoveCardData(SlotNo);
            }
        }

        // CCTType(幹線)カードが管理している通話路ブレード番号取得
        private void RemoveCCTTypeReadTrunkBladeNo()
        {
            LISTREQUEST mREQ = new LISTREQUEST();
            RequestID = mREQ.RequestID;
            String selUnitNo = this.cboUnit.SelectedItem.ToString();
            String selSlotNo = this.HTMLControl.SelectSlot;
            // Keyed by the cboUnit item and HTMLControl.SelectSlot rather than by a slot passed
            // in.
            mREQ.AddtoList("051", (selUnitNo + selSlotNo));

            CArgs Ca = new CArgs();
            Ca.SetInArguments(PAM.PAM_ACCESSCOM1, mREQ);
            this.PostMessage((int)MAT.Events.Plugin.FINDLEN, Ca, new CallBack(this.RemoveCCTTypeReadTrunkBladeNoCallBack));
        }
        /// <summary>
        /// Code -1 passes SD(0) to RemoveCCTType. Code 1 deletes the card directly, with no blade
        /// step. Other codes mark the selected slot, redraw, enable the mount panel again and
        /// report.
        /// </summary>
        public void RemoveCCTTypeReadTrunkBladeNoCallBack(CArgs Ca)
        {
            if (InvokeRequired)
            {
                // Calls itself on the UI thread, where the second call finds InvokeRequired false
                // and goes on below.
                Invoke(new CallBackDelegate(this.RemoveCCTTypeReadTrunkBladeNoCallBack), Ca);
                return;
            }

            string sMsg = "";
            String selUnitNo = this.cboUnit.SelectedItem.ToString();
            String selSlotNo = this.HTMLControl.SelectSlot;
            LISTREQUEST mREQ = (LISTREQUEST)Ca.Out[0];
            if (RequestID != mREQ.RequestID)
            {
                return;
            }

            switch (mREQ.MSGCode(0))
            {
                case -1://通話路ブレードあり
                    // SD(0) is the value read for "051" and becomes the key of the "AA15" write.
                    this.RemoveCCTType(mREQ.SD(0));
                    break;
                case 1://通話路ブレードなし
                    // No blade entry exists, so the card can be deleted directly.
                    this.RemoveCardData(selSlotNo);
                    break;
                case 4098:
                    this.HTMLControl.RefleshHtmlView();
                    this.ScreenEnable(true, SCREEN_MOUNT);
                    sMsg = NORREVO.Common.Message.GetMessage("M009");
                    MessageBox.Show(sMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
                default:
                    this.HTMLControl.SetErrFlag(selSlotNo, true);
                    this.HTMLControl.RefleshHtmlView();
                    this.ScreenEnable(true, SCREEN_MOUNT);
                    sMsg = NORREVO.Common.Message.GetMessage("E008");
                    MessageBox.Show(sMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    break;
            }
        }

        // CCTTypeカードを停止状態にする
        private void RemoveCCTType(string trunkbladeno)
        {

            LISTREQUEST mREQ = new LISTREQUEST();
            RequestID = mREQ.RequestID;
            // One REPLACE of "AA15" keyed by the blade value read in the previous step, with value
            // "1". UpdateCCTType writes the same value for the old blade when a blade is replaced.
            mREQ.AddtoList((int)MAT.Cygnus.ADType.REPLACE, "AA15", trunkbladeno, "1");

            CArgs Ca = new CArgs();
            Ca.SetInArguments(PAM.PAM_ACCESSCOM1, mREQ);
            this.PostMessage((int)MAT.Events.Plugin.FINDLEN, Ca, new CallBack(this.RemoveCCTTypeCallBack));
        }
        /// <summary>
        /// Success goes on to RemoveCardData for the selected slot. A failure leaves the card in
        /// place, marks the slot and enables the mount panel again.
        /// </summary>
        public void RemoveCCTTypeCallBack(CArgs Ca)
        {
            if (InvokeRequired)
            {
                Invoke(new CallBackDelegate(this.RemoveCCTTypeCallBack), Ca);
                return;
            }

            string sMsg = "";
            String selUnitNo = this.cboUnit.SelectedItem.ToString();
            String selSlotNo = this.HTMLControl.SelectSlot;
            LISTREQUEST mREQ = (LISTREQUEST)Ca.Out[0];
            if (RequestID != mREQ.RequestID)
            {
                return;
            }

            switch (mREQ.MSGCode(0))
            {
                case 0:
                    // The card entries are deleted only after the blade write succeeded.
                    this.RemoveCardData(selSlotNo);
                    break;
                case 4098:
                    this.HTMLControl.RefleshHtmlView();
                    this.ScreenEnable(true, SCREEN_MOUNT);
                    sMsg = NORREVO.Common.Message.GetMessage("M009");
                    MessageBox.Show(sMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
                default:
                    this.HTMLControl.SetErrFlag(selSlotNo, true);
                    this.HTMLControl.RefleshHtmlView();
                    this.ScreenEnable(true, SCREEN_MOUNT);
                    sMsg = NORREVO.Common.Message.GetMessage("E008");
                    MessageBox.Show(sMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    break;
            }
        }
        #endregion

        #region カード情報削除して停止状態にする
        // カード情報削除して停止状態にする
        private void RemoveCardData(string SlotNo)
        {
            // Deletes "050" for the slot and, for blade-related types, also "051" in the same
            // request, so one reply covers both. The type test reads CardTypeData, which is
            // cleared only after that reply succeeds.
            LISTREQUEST mREQ = new LISTREQUEST();
            RequestID = mREQ.RequestID;
            //カード情報削除して停止状態にする
            mREQ.AddtoList((int)MAT.Cygnus.ADType.DEL, "050", this.cboUnit.Text + SlotNo);

            // The card type is judged from the type stored for the slot being removed.
            if (this.IsBladeCardType(this.CardTypeData[int.Parse(SlotNo) - 1]))
            {
                // 幹線カードの場合：通話路ブレード番号削除
                mREQ.AddtoList((int)MAT.Cygnus.ADType.DEL, "051", this.cboUnit.Text + SlotNo);
            }

            CArgs Ca = new CArgs();
            Ca.SetInArguments(PAM.PAM_ACCESSCOM1, mREQ);
            this.PostMessage((int)MAT.Events.Plugin.FINDLEN, Ca, new CallBack(this.ReamoveCardDataCallBack));
        }

        public void ReamoveCardDataCallBack(CArgs Ca)
        {
            if (InvokeRequired)
            {
                base.Invoke(new CallBackDelegate(this.RemoveSaveCardData), Ca);
                return;
            }

            this.RemoveSaveCardData(Ca);
        }
        /// <summary>
        /// Any non-zero code stops the chain. On 4098 the view is redrawn with its marks unchanged;
        /// on other codes the slot from FD(0) is marked first. On full success the slot is cleared
        /// in CardTypeData and in the view, which ends the removal chain with M004.
        /// </summary>
        private void RemoveSaveCardData(CArgs Ca)
        {
            // 返答
            LISTREQUEST mREQ = (LISTREQUEST)Ca.Out[0];
            if (RequestID != mREQ.RequestID)
            {
                return;
            }
            for (int i = 0; i < mREQ.Count; i++)
            {
                int Code = mREQ.MSGCode(i);
                if (Code != 0)
                {
                    if (Code == 4098)
                    {
                        //NODE ASSERT発生時
                        this.HTMLControl.RefleshHtmlView();
                        this.ScreenEnable(true, SCREEN_MOUNT);
                        string sMsg = NORREVO.Common.Message.GetMessage("M009");
                        MessageBox.Show(sMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    else
                    {
                        // FD(0) belongs to the "050" line, the first one in the request. Its text
                        // after two characters is the slot that gets marked and, on success,
                        // cleared.
                        string sFD = mREQ.FD(0).Substring(2);
                        this.HTMLControl.SetErrFlag(sFD, true);
                        this.HTMLControl.RefleshHtmlView();
                        this.ScreenEnable(true, SCREEN_MOUNT);
                        string sMsg = NORREVO.Common.Message.GetMessage("E008");
                        MessageBox.Show(sMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
            }
            string sSlotNo = mREQ.FD(0).Substring(2);
            int idx = int.Parse(sSlotNo);
            // With an empty type the slot counts as unread, so RemoveCardHTML on it later only
            // clears the view.
            this.CardTypeData[idx - 1] = "";
            this.HTMLControl.SetSlotInfo(sSlotNo, "");
            this.HTMLControl.SetErrFlag(sSlotNo, false);
            this.HTMLControl.RefleshHtmlView();
            this.ScreenEnable(true, SCREEN_MOUNT);

            string sMsg2 = NORREVO.Common.Message.GetMessage("M004");
            MessageBox.Show(sMsg2, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        #endregion

        #region LEN読み込み
        // LEN読み込み
        private void ReadLenData()
        {
            // Disables the detail panel (not shown yet) and sets ChangeData and ChangeRoute to
            // null before a new read.
            ScreenEnable(false, SCREEN_DETAIL);
            this.InitLenDataCol();
            LISTREQUEST mREQ = new LISTREQUEST();
            RequestID = mREQ.RequestID;

            string UnitNo = cboUnit.Text;
            string SlotNo = this.HTMLControl.SelectSlot;
            // CSI cards are read at every fourth port: with a max of 4 the ports are 01, 05, 09
            // and 13. Other cards read ports 01 up to max.
            int max = this.HTMLControl.GetMaxPort(SelectCardName);
            if (this.HTMLControl.GetCardType(SelectCardName) == "CSI")
            {
                for (int i = 0; i < max; i++)
                {
                    int pp = (i * 4) + 1;
                    // Keys are unit plus slot plus two-digit port, the same form SetDetailScreen
                    // puts into colLen.
                    mREQ.AddtoList("1000", (UnitNo + SlotNo + pp.ToString("d2")));
                }
            }
            else
            {
                for (int i = 1; i <= max; i++)
                {
                    mREQ.AddtoList("1000", (UnitNo + SlotNo + i.ToString("d2")));
                }
            }

            CArgs Ca = new CArgs();
            Ca.SetInArguments(PAM.PAM_ACCESSCOM1, mREQ);
            this.PostMessage((int)MAT.Events.Plugin.FINDLEN, Ca, new CallBack(this.SaveLenDataCallBack));
        }
        public void SaveLenDataCallBack(CArgs Ca)
        {
            if (InvokeRequired)
            {
                base.Invoke(new CallBackDelegate(this.SaveLenData), Ca);
                return;
            }

            this.SaveLenData(Ca);
        }
        /// <summary>
        /// Rebuilds LD from the reply. Code -1 adds the data, code 1 adds an empty entry so the
        /// port shows blank, and any other code aborts with the detail panel enabled again. Data of
        /// kind TRK_PC is collected for a route read. The chain then goes to ReadRoute,
        /// ReadTrunkBlade or straight to the detail screen, depending on isTrunkCard, the collected
        /// data and CheckCardName.
        /// </summary>
        private void SaveLenData(CArgs Ca)
        {
            List<string> DataList = new List<string>();
            LD = new LenData();
            // 返答
            LISTREQUEST mREQ = (LISTREQUEST)Ca.Out[0];
            if (RequestID != mREQ.RequestID){
                return;
            }

            for (int i = 0; i < mREQ.Count; i++)
            {
                switch (mREQ.MSGCode(i))
                {
                    case -1:
                        string sData = StringCheck.ChangeStationString(mREQ.SD(i), false);
                        // LD keeps the value after ChangeStationString(…, false), while the kind
                        // test below uses the raw reply text.
                        LD.AddLENData(mREQ.FD(i), sData);
                        //幹線情報あり
                        if (StringCheck.GetLenDataKind(mREQ.SD(i)) == StringCheck.DataKind.TRK_PC)
                        {
                            DataList.Add(mREQ.SD(i));
                        }
                        break;
                    case 1:
                        // An empty entry keeps the port present in LD, so GetLenData returns ""
                        // for it.
                        LD.AddLENData(mREQ.FD(i), "");
                        break;
                    case 4098:
                        this.ScreenEnable(true, SCREEN_DETAIL);
                        string sMsg2 = NORREVO.Common.Message.GetMessage("M009");
                        MessageBox.Show(sMsg2, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    default:
                        this.ScreenEnable(true, SCREEN_DETAIL);
                        string sMsg = NORREVO.Common.Message.GetMessage("E002");
                        MessageBox.Show(sMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                }
            }

            // Only a trunk card with at least one TRK_PC value needs routes. All other paths go
            // straight to the blade read or the detail screen.
            if (this.isTrunkCard(this.SelectCard050))
            {
                if (DataList.Count > 0)
                {
                    // The route step continues to the blade read itself, so both steps run for a
                    // blade-related trunk card.
                    this.ReadRoute(DataList);
                }
                else
                {
                    if (this.CheckCardName() != 0)
                    {
                        // Blade-related cards need the blade combo filled before the grid is
                        // shown.
                        this.ReadTrunkBlade();
                    }
                    else
                    {
                        // Fills the grid from LD, swaps in the detail panel and enables it again.
                        // The same three steps end each successful load path.
                        this.SetDetailScreen();
                        this.LoadPanel(SCREEN_DETAIL);
                        this.ScreenEnable(true, SCREEN_DETAIL);
                        string sMsg = NORREVO.Common.Message.GetMessage("M001");
                        MessageBox.Show(sMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            else
            {
                if (this.CheckCardName() != 0)
                {
                    this.ReadTrunkBlade();
                }
                else
                {
                    this.SetDetailScreen();
                    this.LoadPanel(SCREEN_DETAIL);
                    this.ScreenEnable(true, SCREEN_DETAIL);
                    string sMsg = NORREVO.Common.Message.GetMessage("M001");
                    MessageBox.Show(sMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        // 経路情報読み込み
        private void ReadRoute(List<String> DataList)
        {
            // One "3000" line per collected TRK_PC value, each passed through FilterLenData first.
            LISTREQUEST mREQ = new LISTREQUEST();
            RequestID = mREQ.RequestID;

            for (int i = 0; i < DataList.Count; i++)
            {
                mREQ.AddtoList("3000", StringCheck.FilterLenData(DataList[i]));
            }

            CArgs Ca = new CArgs();
            Ca.SetInArguments(PAM.PAM_ACCESSCOM1, mREQ);
            this.PostMessage((int)MAT.Events.Plugin.FINDLEN, Ca, new CallBack(this.SaveRouteCallBack));
        }
        public void SaveRouteCallBack(CArgs Ca)
        {
            if (InvokeRequired)
            {
                base.Invoke(new CallBackDelegate(this.SaveRoute), Ca);
                return;
            }

            this.SaveRoute(Ca);
        }
        /// <summary>
        /// Code 1 is skipped, so a value with no route still opens the screen. Code -1 adds the
        /// route under "D" plus FD(i). After all entries the chain goes to the blade read or opens
        /// the detail screen.
        /// </summary>
        private void SaveRoute(CArgs Ca)
        {
            List<string> RouteKind = new List<string>();
            // 返答
            LISTREQUEST mREQ = (LISTREQUEST)Ca.Out[0];
            if (RequestID != mREQ.RequestID){
                return;
            }

            for (int i = 0; i < mREQ.Count; i++)
            {
                switch (mREQ.MSGCode(i))
                {
                    case 1://未登録でも画面更新する
                        break;
                    case -1:
                        // The "D" prefix is added to FD(i) before LD.AddRoute.
                        LD.AddRoute(("D" + mREQ.FD(i)), mREQ.SD(i));
                        if (RouteKind.Contains(mREQ.SD(i)))
                        {
                            RouteKind.Add(mREQ.SD(i));
                        }
                        break;
                    case 4098:
                        this.ScreenEnable(true, SCREEN_DETAIL);
                        string sMsg2 = NORREVO.Common.Message.GetMessage("M009");
                        MessageBox.Show(sMsg2, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    default:
                        this.ScreenEnable(true, SCREEN_DETAIL);
                        string sMsg = NORREVO.Common.Message.GetMessage("E002");
                        MessageBox.Show(sMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                }
            }

            if (this.CheckCardName() != 0)
            {
                this.ReadTrunkBlade();
            }
            else
            {
                this.SetDetailScreen();
                this.LoadPanel(SCREEN_DETAIL);
                this.ScreenEnable(true, SCREEN_DETAIL);
                string sMsg = NORREVO.Common.Message.GetMessage("M001");
                MessageBox.Show(sMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Reads "051" for the selected unit and slot. ReadCard fills the blade combo from the
        /// reply.
        /// </summary>
        private void ReadTrunkBlade()
        {
            LISTREQUEST mREQ = new LISTREQUEST();
            RequestID = mREQ.RequestID;
            String selUnitNo = this.cboUnit.SelectedItem.ToString();
            String selSlotNo = this.HTMLControl.SelectSlot;
            // Keyed the same way as the removal read: the cboUnit item plus
            // HTMLControl.SelectSlot.
            mREQ.AddtoList("051", (selUnitNo + selSlotNo));
            CArgs Ca = new CArgs();
            Ca.SetInArguments(PAM.PAM_ACCESSCOM1, mREQ);
            this.PostMessage((int)MAT.Events.Plugin.FINDLEN, Ca, new CallBack(this.ReadCardCallBack));
        }

        public void ReadCardCallBack(CArgs Ca)
        {
            if (InvokeRequired)
            {
                Invoke(new CallBackDelegate(this.ReadCard), Ca);
                return;
            }

            this.ReadCard(Ca);
        }
        /// <summary>
        /// Last load step for blade-related cards: it sets the blade combo, fills the grid and
        /// swaps in the detail panel. A 4098 or other code stops with a message before the detail
        /// screen is shown.
        /// </summary>
        private void ReadCard(CArgs Ca)
        {
            string sMsg = "";
            String selUnitNo = this.cboUnit.SelectedItem.ToString();
            String selSlotNo = this.HTMLControl.SelectSlot;
            LISTREQUEST mREQ = (LISTREQUEST)Ca.Out[0];
            if (RequestID != mREQ.RequestID)
            {
                return;
            }

            switch (mREQ.MSGCode(0))
            {
                case -1:
                    //通話路ブレード選択
                    cbotrunkcardno.Tag = mREQ.SD(0);
                    // Tag keeps the value as read. CheckChangeCard calls Tag.ToString and compares
                    // it with SelectedItem, so this step has to run before any change check on a
                    // blade-related card.
                    cbotrunkcardno.SelectedItem = mREQ.SD(0);
                    break;
                case 1:
                    // Code 1 puts "NONE" in both, so a later choice of "NONE" counts as unchanged.
                    cbotrunkcardno.Tag = "NONE";
                    cbotrunkcardno.SelectedItem = "NONE";
                    break;
                case 4098:
                    sMsg = NORREVO.Common.Message.GetMessage("M009");
                    MessageBox.Show(sMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                default:
                    sMsg = NORREVO.Common.Message.GetMessage("E002");
                    MessageBox.Show(sMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
            }
            this.SetDetailScreen();
            this.LoadPanel(SCREEN_DETAIL);
            this.ScreenEnable(true, SCREEN_DETAIL);
            sMsg = NORREVO.Common.Message.GetMessage("M001");
            MessageBox.Show(sMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        // 種別情報読み込み
        private void ReadKind(List<string> RouteKind)
        {
            // One "3500" line per entry in RouteKind; SaveKind handles the reply.
            LISTREQUEST mREQ = new LISTREQUEST();
            RequestID = mREQ.RequestID;
            for (int i = 0; i < RouteKind.Count; i++)
            {
                mREQ.AddtoList("3500", RouteKind[i]);
            }

            CArgs Ca = new CArgs();
            Ca.SetInArguments(PAM.PAM_ACCESSCOM1, mREQ);
            this.PostMessage((int)MAT.Events.Plugin.FINDLEN, Ca, new CallBack(this.SaveKindCallBack));
        }
        public void SaveKindCallBack(CArgs Ca)
        {
            if (InvokeRequired)
            {
                base.Invoke(new CallBackDelegate(this.SaveKind), Ca);
                return;
            }

            this.SaveKind(Ca);
        }
        /// <summary>
        /// Codes are handled as in SaveRoute: 1 is skipped, -1 is stored with LD.AddKind, and 4098
        /// and other codes stop with a message. Success fills the grid and shows the detail panel.
        /// </summary>
        private void SaveKind(CArgs Ca)
        {
            // 返答
            LISTREQUEST mREQ = (LISTREQUEST)Ca.Out[0];
            if (RequestID != mREQ.RequestID){
                return;
            }
            for (int i = 0; i < mREQ.Count; i++)
            {
                switch (mREQ.MSGCode(i))
                {
                    case 1://未登録でも画面更新する
                        break;
                    case -1:
                        LD.AddKind(mREQ.FD(i), mREQ.SD(i));
                        break;
                    case 4098:
                        string sMsg2 = NORREVO.Common.Message.GetMessage("M009");
                        MessageBox.Show(sMsg2, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    default:
                        string sMsg = NORREVO.Common.Message.GetMessage("E002");
                        MessageBox.Show(sMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                }
            }
            this.SetDetailScreen();
            this.LoadPanel(SCREEN_DETAIL);
            string sMsg3 = NORREVO.Common.Message.GetMessage("M001");
            MessageBox.Show(sMsg3, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        //幹線カードの通話路ブレード更新処理
        private void UpdateTrunkCardData()
        {
            // The key is txtUnit plus txtSlot, the values shown on the detail screen. "NONE"
            // deletes "051"; any other item, such as "005", replaces it.
            LISTREQUEST mREQ = new LISTREQUEST();
            RequestID = mREQ.RequestID;
            this.ScreenEnable(false, SCREEN_DETAIL);
            String newtcn = cbotrunkcardno.SelectedItem.ToString();
            if (newtcn == "NONE")
            {
                // DEL takes only the key, with no value.
                mREQ.AddtoList((int)MAT.Cygnus.ADType.DEL, "051", txtUnit.Text + txtSlot.Text);
            }
            else
            {
                mREQ.AddtoList((int)MAT.Cygnus.ADType.REPLACE, "051", txtUnit.Text + txtSlot.Text, newtcn);
            }
            CArgs Ca = new CArgs();
            Ca.SetInArguments(PAM.PAM_ACCESSCOM1, mREQ);
            this.PostMessage((int)MAT.Events.Plugin.FINDLEN, Ca, new CallBack(this.UpdateTrunkCardDataCallBack));
        }
        public void UpdateTrunkCardDataCallBack(CArgs Ca)
        {
            if (InvokeRequired)
            {
                base.Invoke(new CallBackDelegate(this.UpdateSaveTrunkCardData), Ca);
                return;
            }

            this.UpdateSaveTrunkCardData(Ca);
        }
        /// <summary>
        /// On success Tag takes the new selection, so later change checks compare against it, and
        /// the old and new values go to UpdateCCTType for a "42" card. A failure enables the panel
        /// again and ends the chain without writing LEN data; non-4098 failures also turn the combo
        /// red.
        /// </summary>
        private void UpdateSaveTrunkCardData(CArgs Ca)
        {
            bool isError = false;
            String oldtcn = "NONE";
            String newtcn = "NONE";
            // 返答
            LISTREQUEST mREQ = (LISTREQUEST)Ca.Out[0];
            if (RequestID != mREQ.RequestID)
            {
                return;
            }
            // 反映時のエラー情報
            switch (mREQ.MSGCode(0))
            {
                case 0:
                    oldtcn = cbotrunkcardno.Tag.ToString();
                    newtcn = cbotrunkcardno.SelectedItem.ToString();
                    // Later change checks now compare against the value just written.
                    cbotrunkcardno.Tag = cbotrunkcardno.SelectedItem;
                    break;
                case 4098:
                    String sMsg2 = NORREVO.Common.Message.GetMessage("M009");
                    MessageBox.Show(sMsg2, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    isError = true;
                    break;
                default:
                    // Red stays until DblClickSlotHTML resets the colour for the next slot opened.
                    cbotrunkcardno.ForeColor = Color.Red;
                    String sMsg = NORREVO.Common.Message.GetMessage("E003");
                    MessageBox.Show(sMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    isError = true;
                    break;
            }
            if (isError)
            {
                this.ScreenEnable(true, SCREEN_DETAIL);
                return;
            }
            // The slot shown on the detail screen selects the CardTypeData entry. A "42" card
            // writes its blade settings before the LEN step; other cards go straight on.
            int idx = Convert.ToInt32(txtSlot.Text);
            if ("42".Equals(this.CardTypeData[idx - 1]))
            {
                //CCTTYPEカードの場合
                this.UpdateCCTType(oldtcn, newtcn);
            }
            else
            {
                if (this.LenUPdataFlag)
                {
                    //LENデータを更新
                    this.UpdateLenData();
                }
                else
                {
                    //LENデータを更新しないでそのままに
                    this.UpdateCardDataset();
                }
            }
        }
        //CCTTYPEカードの属性変更を行う
        private void UpdateCCTType(String oldtcn, String newtcn)
        {
            // Writes "AA15" with value "1" for the previous blade. The new blade gets "0" when the
            // card name contains "(E1)" and "1" otherwise, and "NONE" on either side adds no line.
            // For example, old "003" and new "005" on an "(E1)" card send two lines: "003" with
            // "1" and "005" with "0".
            LISTREQUEST mREQ = new LISTREQUEST();
            RequestID = mREQ.RequestID;
            this.ScreenEnable(false, SCREEN_DETAIL);
            if (!"NONE".Equals(oldtcn))
            {//変更前有り
                mREQ.AddtoList(2, "AA15", oldtcn, "1");
            }
            if (!"NONE".Equals(newtcn))
            {//変更後有り
                if (this.txtCardName.Text.IndexOf("(E1)") != -1)
                {
                    // The "(E1)" test reads the card name shown in txtCardName.
                    mREQ.AddtoList(2, "AA15", newtcn, "0");
                }
                else
                {
                    mREQ.AddtoList(2, "AA15", newtcn, "1");
                }
            }
            CArgs Ca = new CArgs();
            Ca.SetInArguments(PAM.PAM_ACCESSCOM1, mREQ);
            this.PostMessage((int)MAT.Events.Plugin.FINDLEN, Ca, new CallBack(this.UpdateCCTTypeCallBack));
        }
        public void UpdateCCTTypeCallBack(CArgs Ca)
        {
            if (InvokeRequired)
            {
                base.Invoke(new CallBackDelegate(this.UpdateSaveCCTType), Ca);
                return;
            }

            this.UpdateSaveCCTType(Ca);
        }
        /// <summary>
        /// The AA15 result codes are read first. LEN or card writing goes on only when every write succeeded.
        /// </summary>
        private void UpdateSaveCCTType(CArgs Ca)
        {
            LISTREQUEST mREQ = (LISTREQUEST)Ca.Out[0];
            if (RequestID != mREQ.RequestID)
            {
                return;
            }
            for (int i = 0; i < mREQ.Count; i++)
            {
                int Code = mREQ.MSGCode(i);
                if (Code != 0)
                {
                    this.ScreenEnable(true, SCREEN_DETAIL);
                    // Code 4098 picks M009 with an information icon; other codes pick E003 with a
                    // warning.
                    string sMsg = NORREVO.Common.Message.GetMessage(Code == 4098 ? "M009" : "E003");
                    MessageBox.Show(sMsg, this.Text, MessageBoxButtons.OK, Code == 4098 ? MessageBoxIcon.Information : MessageBoxIcon.Warning);
                    return;
                }
            }
            if (LenUPdataFlag)
            {
                //LENデータを更新
                this.UpdateLenData();
            }
            else
            {
                //LENデータを更新しないでそのままに
                this.UpdateCardDataset();
            }
        }
        #endregion

        #region LEN更新処理
        // LEN更新処理
        private void UpdateLenData()
        {
            // Rebuilds ChangeData and ChangeRoute from the grid and sends every delete before
            // every write. A cleared value ("") gets only the delete. With no changed LEN at all,
            // the chain goes straight to UpdateRoute.
            ScreenEnable(false, SCREEN_DETAIL);
            this.UpdateDataAddCol();
            LISTREQUEST mREQ = new LISTREQUEST();
            RequestID = mREQ.RequestID;
            if (this.ChangeData.Count == 0)
            {
                // ルート情報更新
                this.UpdateRoute();
                return;
            }
            // 変更データが存在する場合は、削除してから登録
            foreach (string sKey in this.ChangeData.Keys)
            {
                // Every changed LEN is deleted first. A LEN cleared in the grid ends up deleted,
                // and a changed one is written fresh by the REPLACE lines after it.
                mREQ.AddtoList((int)MAT.Cygnus.ADType.DEL, "1000", sKey);
            }
            // 変更追加
            foreach (KeyValuePair<string, string> kvp in this.ChangeData)
            {
                string sKey = kvp.Key;
                string sValue = kvp.Value;
                if (sValue.Length != 0)
                {
                    // Values pass through ChangeStationString(…, true) before the write, the
                    // counterpart of the false call used when storing read data.
                    sValue = StringCheck.ChangeStationString(sValue, true);
                    mREQ.AddtoList((int)MAT.Cygnus.ADType.REPLACE, "1000", sKey, sValue);
                }
            }
            CArgs Ca = new CArgs();
            Ca.SetInArguments(PAM.PAM_ACCESSCOM1, mREQ);
            this.PostMessage((int)MAT.Events.Plugin.FINDLEN, Ca, new CallBack(this.UpdateLenDataCallBack));
        }
        public void UpdateLenDataCallBack(CArgs Ca)
        {
            if (InvokeRequired)
            {
                base.Invoke(new CallBackDelegate(this.UpdateSaveLenData), Ca);
                return;
            }

            this.UpdateSaveLenData(Ca);
        }
        /// <summary>
        /// Successful entries update LD. A failed key turns its row's colData red, found by
        /// matching colLen against FD(i). Any 4098 or error stops the chain, and 4098 decides the
        /// message when both occur. Otherwise routes are written when ChangeRoute has entries, and
        /// the card step follows.
        /// </summary>
        private void UpdateSaveLenData(CArgs Ca)
        {
            bool isError = false;
            bool isNode = false;
            List<string> ErrFlag = new List<string>();
            // 返答
            LISTREQUEST mREQ = (LISTREQUEST)Ca.Out[0];
            if (RequestID != mREQ.RequestID)
            {
                return;
            }
            // 反映時のエラー情報
            for (int i = 0; i < mREQ.Count; i++)
            {
                switch (mREQ.MSGCode(i))
                {
                    case 0:
                        // LD is updated per successful entry, so after a partial failure the
                        // entries already written become the new baseline for the next comparison.
                        this.LD.SetLENData(mREQ.FD(i), mREQ.SD(i));
                        break;
                    case 4098:
                        isNode = true;
                        break;
                    default:
                        isError = true;
                        // The failed key is compared with colLen below to find its row.
                        ErrFlag.Add(mREQ.FD(i));
                        break;
                }
            }
            if (isNode | isError)
            {
                for (int i = 0; i < ErrFlag.Count; i++)
                {
                    for (int j = 0; j < grdLen.Rows.Count; j++)
                    {
                        // colLen holds the full unit-slot-port key, the form UpdateDataAddCol used
                        // as the ChangeData key.
                        string sLen = grdLen.Rows[j].Cells["colLen"].Value.ToString();
                        if (sLen == ErrFlag[i])
                        {
                            // Only the data text is coloured; CheckLenData resets the colour on
                            // the next apply.
                            grdLen.Rows[j].Cells["colData"].Style.ForeColor = Color.Red;
                        }
                    }
                }
                ScreenEnable(true, SCREEN_DETAIL);
                string sMsg;
                if (isNode)
                {
                    sMsg = NORREVO.Common.Message.GetMessage("M009");
                    MessageBox.Show(sMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                sMsg = NORREVO.Common.Message.GetMessage("E003");
                MessageBox.Show(sMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // ルート情報更新
            if (this.ChangeRoute.Count == 0)
            {
                // With no route change the chain moves straight to the card step.
                this.UpdateCardDataset();
                return;
            }
            // Route writes come after LEN writes because ChangeRoute is keyed by the new data
            // values.
            this.UpdateRoute();
        }

        /// <summary>
        /// Last LEN step. For cards IsUpdateHWCH accepts, Yes runs UpdateHWCH directly on unit "01"
        /// or runs CopySystemData first on other units. For other cards, Yes resets the single
        /// card. Answering No in either dialog falls through to M002, marks the slot edited and
        /// returns to the mount screen.
        /// </summary>
        private void UpdateCardDataset()
        {
            string sMsg;
            if (this.IsUpdateHWCH(this.SelectSlotNo, this.SelectCardName))
            {
                //カードの反映
                sMsg = GetLocalMsg("MSG003");
                DialogResult result = MessageBox.Show(sMsg, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                if (result == DialogResult.Yes)
                {
                    // Unit "01" skips the copy step.
                    if (this.txtUnit.Text == "01")
                    {
                        this.UpdateHWCH();
                    }
                    else
                    {
                        // Other units copy first, and UpdateHWCH follows only when the copy
                        // succeeds.
                        this.CopySystemData(this.txtUnit.Text);
                    }
                    return;
                }
            }
            else
            {
                // カードをリセットしますか？
                sMsg = GetLocalMsg("MSG005");
                DialogResult result = MessageBox.Show(sMsg, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                if (result == DialogResult.Yes)
                {
                    this.ResetCardsingle(txtUnit.Text + txtSlot.Text);
                    return;
                }
            }

            sMsg = NORREVO.Common.Message.GetMessage("M002");
            MessageBox.Show(sMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);

            this.HTMLControl.SetEditFlag(this.SelectSlotNo, true);
            this.HTMLControl.RefleshHtmlView();
            this.ScreenEnable(true, SCREEN_DETAIL);

            this.LoadPanel(SCREEN_MOUNT);
        }

        // ルート情報更新
        private void UpdateRoute()
        {
            LISTREQUEST mREQ = new LISTREQUEST();
            RequestID = mREQ.RequestID;
            // An empty route value deletes "3000" for that data; any other value replaces it. The
            // key is the data value passed through FilterLenData.
            foreach (KeyValuePair<string, string> kvp in this.ChangeRoute)
            {
                string sKey = kvp.Key;
                string sValue = kvp.Value;
                if (sValue == "")
                {
                    mREQ.AddtoList((int)MAT.Cygnus.ADType.DEL, "3000", StringCheck.FilterLenData(sKey));
                }
                else
                {
                    mREQ.AddtoList((int)MAT.Cygnus.ADType.REPLACE, "3000", StringCheck.FilterLenData(sKey), sValue);
                }
            }
            CArgs Ca = new CArgs();
            Ca.SetInArguments(PAM.PAM_ACCESSCOM1, mREQ);
            this.PostMessage((int)MAT.Events.Plugin.FINDLEN, Ca, new CallBack(this.UpdateRouteCallBack));
        }
        public void UpdateRouteCallBack(CArgs Ca)
        {
            if (InvokeRequired)
            {
                base.Invoke(new CallBackDelegate(this.UpdateSaveRoute), Ca);
                return;
            }

            this.UpdateSaveRoute(Ca);
        }
        /// <summary>
        /// Works like UpdateSaveLenData, but a failed key is matched against colData values, since
        /// ChangeRoute is keyed by data, and the colRoute cell turns red. Success stores the route
        /// in LD under the key AddHeder builds for TRK_PC.
        /// </summary>
        private void UpdateSaveRoute(CArgs Ca)
        {
            bool isError = false;
            bool isNode = false;
            List<string> ErrFlag = new List<string>();
            // 返答
            LISTREQUEST mREQ = (LISTREQUEST)Ca.Out[0];
            if (RequestID != mREQ.RequestID)
            {
                return;
            }
            // 反映時のエラー情報
            for (int i = 0; i < mREQ.Count; i++)
            {
                switch (mREQ.MSGCode(i))
                {
                    case 0:
                        // AddHeder is applied to FD(i) before LD.SetRoute.
                        LD.SetRoute(StringCheck.AddHeder(mREQ.FD(i), StringCheck.DataKind.TRK_PC), mREQ.SD(i));
                        break;
                    case 4098:
                        isNode = true;
                        break;
                    default:
                        isError = true;
                        ErrFlag.Add(mREQ.FD(i));
                        break;
                }
            }
            if (isNode | isError)
            {
                for (int i = 0; i < ErrFlag.Count; i++)
                {
                    for (int j = 0; j < grdLen.Rows.Count; j++)
                    {
                        // colData can be empty for a cleared port, so null is checked before
                        // ToString.
                        if (grdLen.Rows[j].Cells["colData"].Value != null)
                        {
                            string sLen = grdLen.Rows[j].Cells["colData"].Value.ToString();
                            if (sLen == ErrFlag[i])
                            {
                                // Every row holding the failed value is marked, duplicates
                                // included.
                                grdLen.Rows[j].Cells["colRoute"].Style.ForeColor = Color.Red;
                            }
                        }
                    }
                }
                ScreenEnable(true, SCREEN_DETAIL);
                string sMsg;
                if (isNode)
                {
                    sMsg = NORREVO.Common.Message.GetMessage("M009");
                    MessageBox.Show(sMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                sMsg = NORREVO.Common.Message.GetMessage("E003");
                MessageBox.Show(sMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            this.UpdateCardDataset();
        }
        #endregion

        #region カード反映処理(交換機全体)

        //交換機全体に対して、カードを反映
        private void CopySystemData(string Unit)
        {
            // Sends "@COPY" for one unit. Success goes on to UpdateHWCH; failure enables the
            // detail panel again and shows EMSG001.
            LISTREQUEST mREQ = new LISTREQUEST();
            RequestID = mREQ.RequestID;
            mREQ.AddtoList(2, "@COPY", Unit);
            CArgs Ca = new CArgs();
            Ca.SetInArguments(PAM.PAM_ACCESSCOM1, mREQ);
            this.PostMessage((int)MAT.Events.Plugin.FINDLEN, Ca, new CallBack(this.CopySystemDataCallBack));
        }
        public void CopySystemDataCallBack(CArgs Ca)
        {
            if (InvokeRequired)
            {
                Invoke(new CallBackDelegate(this.CopySystemDataResult), Ca);
                return;
            }

            this.CopySystemDataResult(Ca);
        }
        private void CopySystemDataResult(CArgs Ca)
        {
            // 返答
            LISTREQUEST mRes = (LISTREQUEST)Ca.Out[0];
            if (RequestID != mRes.RequestID)
            {
                return;
            }
            switch (mRes.MSGCode(0))
            {
                case (int)MAT.Cygnus.RESULT.NORMAL:
                    // The group step follows the copy, so unit "01" and other units end in the
                    // same "F79" request.
                    this.UpdateHWCH();
                    break;
                case 4098:
                    this.ScreenEnable(true, SCREEN_DETAIL);
                    string sMsg = NORREVO.Common.Message.GetMessage("M009");
                    MessageBox.Show(sMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
                default:
                    this.ScreenEnable(true, SCREEN_DETAIL);
                    string sMsg2 = this.GetLocalMsg("EMSG001");
                    MessageBox.Show(sMsg2, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    break;
            }
        }
        // 1図番、2図番
        private void UpdateHWCH()
        {
            // Slots fall into three groups, 1–6, 7–12 and 13–18, and "F79" is sent with the first
            // and last slot of the slot's group. For example, unit "03" and slot 9 give "0307" and
            // "0312". Any number not in 1–12, including 0, falls to 13–18.
            LISTREQUEST mREQ = new LISTREQUEST();
            RequestID = mREQ.RequestID;
            int no = int.Parse(txtSlot.Text);
            int fromunit, tounit;
            if ((0 < no) & (no < 7))
            {
                fromunit = 1;
                tounit = 6;
            }
            else if ((6 < no) & (no < 13))
            {
                fromunit = 7;
                tounit = 12;
            }
            else
            {
                fromunit = 13;
                tounit = 18;
            }
            // The literal 2 is the request type passed to AddtoList, as in the other "F79", "E03"
            // and "@COPY" requests.
            mREQ.AddtoList(2, "F79", (txtUnit.Text + fromunit.ToString("d2")), (txtUnit.Text + tounit.ToString("d2")));
            CArgs Ca = new CArgs();
            Ca.SetInArguments(PAM.PAM_ACCESSCOM1, mREQ);
            this.PostMessage((int)MAT.Events.Plugin.FINDLEN, Ca, new CallBack(this.UpdateHWCHCallBack));
        }
        public void UpdateHWCHCallBack(CArgs Ca)
        {
            if (InvokeRequired)
            {
                base.Invoke(new CallBackDelegate(this.UpdateSaveHWCH), Ca);
                return;
            }

            this.UpdateSaveHWCH(Ca);
        }
        /// <summary>
        /// Success goes on to ResetCardAll for the same group. Failures enable the detail panel
        /// again, with EMSG002 for non-4098 codes.
        /// </summary>
        private void UpdateSaveHWCH(CArgs Ca)
        {
            // 返答
            LISTREQUEST mREQ = (LISTREQUEST)Ca.Out[0];
            if (RequestID != mREQ.RequestID){
                return;
            }

            switch (mREQ.MSGCode(0))
            {
                case 0:
                    // ResetCardAll works out the group again from txtSlot, so it matches the "F79"
                    // range.
                    this.ResetCardAll();
                    break;
                case 4098:
                    this.ScreenEnable(true, SCREEN_DETAIL);
                    string sMsg = NORREVO.Common.Message.GetMessage("M009");
                    MessageBox.Show(sMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
                default:
                    this.ScreenEnable(true, SCREEN_DETAIL);
                    String sMsg2 = this.GetLocalMsg("EMSG002");
                    MessageBox.Show(sMsg2, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    break;
            }
        }
        #endregion

        #region カード反映処理(１図番)
        // カード反映処理
        private void ResetCardAll()
        {
            // Uses the same slot grouping as UpdateHWCH and sends "E03" only for slots in the
            // group whose CardTypeData is not empty. For example, unit "01", slot 9, with cards
            // read in slots 7 and 10, sends "0107" and "0110".
            int no = int.Parse(txtSlot.Text);
            int fromunit, tounit;
            if ((0 < no) & (no < 7))
            {
                fromunit = 1;
                tounit = 6;
            }
            else if ((6 < no) & (no < 13))
            {
                fromunit = 7;
                tounit = 12;
            }
            else
            {
                fromunit = 13;
                tounit = 18;
            }
            LISTREQUEST mREQ = new LISTREQUEST();
            RequestID = mREQ.RequestID;
            for (int i = fromunit; i <= tounit; i++)
            {
                if (this.CardTypeData[i - 1] != "")
                {
                    // Each line uses the same unit-plus-slot key for both arguments.
                    mREQ.AddtoList(2, "E03", (txtUnit.Text + i.ToString("d2")), (txtUnit.Text + i.ToString("d2")));
                }

            }
            CArgs Ca = new CArgs();
            Ca.SetInArguments(PAM.PAM_ACCESSCOM1, mREQ);
            this.PostMessage((int)MAT.Events.Plugin.FINDLEN, Ca, new CallBack(this.ResetCardAllCallBack));
        }
        public void ResetCardAllCallBack(CArgs Ca)
        {
            if (InvokeRequired)
            {
                Invoke(new CallBackDelegate(this.ResetCardAllResult), Ca);
                return;
            }

            this.ResetCardAllResult(Ca);
        }
        /// <summary>
        /// Any non-zero code ends the chain on the detail screen. When all entries succeed, MSG004
        /// offers CopySystemDataAll; on No it finishes here with M002, marks the slot edited and
        /// returns to the mount screen.
        /// </summary>
        private void ResetCardAllResult(CArgs Ca)
        {
            string sMsg = "";
            // 返答
            LISTREQUEST mREQ = (LISTREQUEST)Ca.Out[0];
            if (RequestID != mREQ.RequestID){
                return;
            }

            for (int i = 0; i < mREQ.Count; i++)
            {
                int Code = mREQ.MSGCode(i);
                if (Code != 0)
                {
                    if (Code == 4098)
                    {
                        //NODE ASSERT発生時
                        this.ScreenEnable(true, SCREEN_DETAIL);
                        sMsg = NORREVO.Common.Message.GetMessage("M009");
                        MessageBox.Show(sMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    else
                    {
                        this.ScreenEnable(true, SCREEN_DETAIL);
                        sMsg = this.GetLocalMsg("EMSG003");
                        MessageBox.Show(sMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
            }
            sMsg = this.GetLocalMsg("MSG004");
            DialogResult result = MessageBox.Show(sMsg, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
            if (result == DialogResult.Yes)
            {
                // The copy's own handler shows the final message, so this path returns without
                // one.
                this.CopySystemDataAll();
                return;
            }

            sMsg = NORREVO.Common.Message.GetMessage("M002");
            MessageBox.Show(sMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);

            this.HTMLControl.SetEditFlag(this.SelectSlotNo, true);
            this.HTMLControl.RefleshHtmlView();
            this.LoadPanel(SCREEN_MOUNT);
            this.ScreenEnable(true, SCREEN_DETAIL);
        }
        #endregion

        #region カード反映処理(交換機全体)
        //交換機全体に対して、カードを反映
        private void CopySystemDataAll()
        {
            // Same "@COPY" command as CopySystemData, but with an empty argument in place of the
            // unit. ResetCardResultsingle and ResetCardAllResult reach it as the last write of a
            // chain.
            LISTREQUEST mREQ = new LISTREQUEST();
            RequestID = mREQ.RequestID;
            // Like the other steps, this one replaces RequestID, so a reply to any earlier step is
            // ignored from now on.
            mREQ.AddtoList(2, "@COPY", "");
            CArgs Ca = new CArgs();
            Ca.SetInArguments(PAM.PAM_ACCESSCOM1, mREQ);
            this.PostMessage((int)MAT.Events.Plugin.FINDLEN, Ca, new CallBack(this.CopySystemDataAllCallBack));
        }
        public void CopySystemDataAllCallBack(CArgs Ca)
        {
            if (InvokeRequired)
            {
                Invoke(new CallBackDelegate(this.CopySystemDataAllResult), Ca);
                return;
            }

            this.CopySystemDataAllResult(Ca);
        }
        /// <summary>
        /// On success it ends the chain with the same steps as UpdateCardDataset's fall-through:
        /// M002, slot marked edited, mount screen shown. Failures keep the detail screen.
        /// </summary>
        private void CopySystemDataAllResult(CArgs Ca)
        {
            // 返答
            LISTREQUEST mRes = (LISTREQUEST)Ca.Out[0];
            if (RequestID != mRes.RequestID){
                return;
            }
            switch (mRes.MSGCode(0))
            {
                case (int)MAT.Cygnus.RESULT.NORMAL:
                    {
                        String sMsg1 = NORREVO.Common.Message.GetMessage("M002");
                        MessageBox.Show(sMsg1, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);

                        // The edit mark is set on SelectSlotNo, the slot opened in detail.
                        this.HTMLControl.SetEditFlag(this.SelectSlotNo, true);
                        this.HTMLControl.RefleshHtmlView();
                        this.LoadPanel(SCREEN_MOUNT);
                        this.ScreenEnable(true, SCREEN_DETAIL);
                    }
                    break;
                case 4098:
                    this.ScreenEnable(true, SCREEN_DETAIL);
                    String sMsg2 = NORREVO.Common.Message.GetMessage("M009");
                    MessageBox.Show(sMsg2, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
                default:
                    this.ScreenEnable(true, SCREEN_DETAIL);
                    String sMsg = this.GetLocalMsg("EMSG001");
                    MessageBox.Show(sMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    break;
            }
        }
        #endregion
        #region 自動入力
        // 自動入力処理
        private void AutoSet()
        {
            // Picks the fill rule by card code: phone-type codes (isTelCard) first, then trunk
            // codes, then CSI by card type. Any other card leaves the grid untouched.
            if (this.isTelCard(SelectCard050))
            {
                AutoSta();
            }
            else if (this.isTrunkCard(this.SelectCard050))
            {
                AutoTrk();
            }
            else if (this.HTMLControl.GetCardType(this.SelectCardName) == "CSI")
            {
                AutoCs();
            }
        }

        // カード比較
        private void AutoSta()
        {
            // The first row's colData is the seed. Without it nothing changes, and E025 is shown
            // with the L005 label.
            if (grdLen.Rows[0].Cells["colData"].Value == null)
            {   // 局線回路番号1行目が空白もしくはnullの場合
                string errMsg = StringCheck.GetMessageString(NORREVO.Common.Message.GetMessage("E025"), new string[] { GetLocalMsg("L005") });
                MessageBox.Show(errMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            string sFirstData1 = grdLen.Rows[0].Cells["colData"].Value.ToString();

            // The seed must pass CheckDataKind for this card and may not contain "*" or "#".
            if (!CheckDataKind(sFirstData1))
            {   // 入力データが規定値に満たない場合
                string sMsg = NORREVO.Common.Message.GetMessage("E026");
                MessageBox.Show(sMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (Regex.IsMatch(sFirstData1, @"[*#]"))
            {   // 入力データが規定値に満たない場合
                string sMsg = NORREVO.Common.Message.GetMessage("E027");
                MessageBox.Show(sMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The header depends on the card code. "10" takes "E0" or "E1" from the seed's data
            // kind and "F" otherwise; "70" and "71" take "F"; "60" takes "EF"; other codes take
            // none.
            string sHeder = "";
            // E0、EFヘッダー付加
            if (SelectCard050 == "10")
            {
                if (StringCheck.GetLenDataKind(sFirstData1) == StringCheck.DataKind.STA_ET_E0)
                {
                    sHeder = "E0";
                }
                else if (StringCheck.GetLenDataKind(sFirstData1) == StringCheck.DataKind.STA_ET_E1)
                {
                    sHeder = "E1";
                }
                else
                {
                    sHeder = "F";
                }
            }
            else if (SelectCard050 == "70" || SelectCard050 == "71")
            {
                sHeder = "F";
            }
            else if (SelectCard050 == "60")
            {
                sHeder = "EF";
            }

            //カードに対応する最大値を取得
            sFirstData1 = StringCheck.FilterLenData(sFirstData1);
            string data;
            // The limit has the seed's length, with every digit after the first set to 9: "123"
            // gives 199. A single digit gives 9. E0 and E1 headers replace it with 7 and 31.
            if (sFirstData1.Length == 1)
            {
                data = "9";
            }
            else
            {
                data = sFirstData1.Substring(0, 1);
                for (int i = 1; i < sFirstData1.Length; i++)
                {
                    data += "9";
                }
            }
            // Int32.Parse needs the filtered seed to be digits only.
            int maxdata = Int32.Parse(data);
            if (sHeder == "E0")
            {
                maxdata = 7;
            }
            if (sHeder == "E1")
            {
                maxdata = 31;
            }
            // Also parsed from the filtered seed, so it and the limit share one form.
            int firstdata = Int32.Parse(sFirstData1);

            // The seed's width keeps leading zeros: "007" fills "007", "008", "009" in rows 1 to
            // 3.
            int Length = sFirstData1.Length;

            // GridClear runs after the seed was read, and the loop writes row 0 again.
            GridClear();

            // 入力
            for (int i = 0; i < grdLen.Rows.Count; i++)
            {
                // For example, header "E0", filtered seed "5" and limit 7 fill rows 1 to 3 with
                // "E05", "E06", "E07", and the rest stay empty.
                grdLen.Rows[i].Cells["colData"].Value = sHeder + firstdata.ToString("d" + Length.ToString());
                firstdata++;
                // Filling stops once the next number would pass the limit, so later rows keep the
                // null GridClear left.
                if (firstdata > maxdata)
                {   // 最大値を超える場合
                    return;
                }
            }
        }

        // 幹線比較
        private void AutoTrk()
        {
            // The first row gives the start number and the route copied to every row.
            // SetDetailScreen sets a route value on each trunk row, "" when none, so the ToString
            // below has a value to read.
            if (grdLen.Rows[0].Cells["colData"].Value == null)
            {   // 局線回路番号1行目が空白もしくはnullの場合
                string errMsg = StringCheck.GetMessageString(NORREVO.Common.Message.GetMessage("E025"), new string[] { GetLocalMsg("L006") });
                MessageBox.Show(errMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            string sFirstData1 = grdLen.Rows[0].Cells["colData"].Value.ToString();
            // The first row's route is read before GridClear empties it.
            string sFirstData2 = grdLen.Rows[0].Cells["colRoute"].Value.ToString();

            if (!CheckDataKind(sFirstData1))
            {   // 入力データが規定値に満たない場合
                string sMsg = NORREVO.Common.Message.GetMessage("E026");
                MessageBox.Show(sMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            //カードに対応する最大値を取得
            sFirstData1 = StringCheck.FilterLenData(sFirstData1);
            int firstdata = Int32.Parse(sFirstData1);

            GridClear();

            // 入力
            for (int i = 0; i < grdLen.Rows.Count; i++)
            {
                // Rows get "D" plus a three-digit number, up to D511. For example, start 509 fills
                // D509, D510 and D511.
                grdLen.Rows[i].Cells["colData"].Value = ("D" + firstdata.ToString("d3"));
                grdLen.Rows[i].Cells["colRoute"].Value = sFirstData2;
                firstdata++;
                // 511 is the same upper bound the trunk tooltip shows.
                if (firstdata > 511)
                {   // 最大値を超える場合
                    return;
                }
            }
        }

        // カード比較
        private void AutoCs()
        {
            if (grdLen.Rows[0].Cells["colData"].Value == null)
            {   // 局線回路番号1行目が空白もしくはnullの場合
                string errMsg = StringCheck.GetMessageString(NORREVO.Common.Message.GetMessage("E025"), new string[] { GetLocalMsg("L007") });
                MessageBox.Show(errMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            string sFirstData1 = grdLen.Rows[0].Cells["colData"].Value.ToString();

            if (!CheckDataKind(sFirstData1))
            {   // 入力データが規定値に満たない場合
                string sMsg = NORREVO.Common.Message.GetMessage("E026");
                MessageBox.Show(sMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            //カードに対応する最大値を取得
            sFirstData1 = StringCheck.FilterLenData(sFirstData1);
            int firstdata = Int32.Parse(sFirstData1);

            // The limit is 255 when CompareVersion("M") returns 0 or more, and 127 otherwise. The
            // same pair appears in the CSI tooltip text.
            int maxmux;
            // 配下最大CSI番号
            if (NORREVO.OPProperties.CompareVersion("M") >= 0)
            {
                maxmux = 255;
            }
            else
            {
                maxmux = 127;
            }

            GridClear();

            // 入力
            for (int i = 0; i < grdLen.Rows.Count; i++)
            {
                // Rows get "EE3" plus three digits. For example, start 126 with limit 127 fills
                // EE3126 and EE3127 only.
                grdLen.Rows[i].Cells["colData"].Value = ("EE3" + firstdata.ToString("d3"));
                firstdata++;
                // Later rows stay empty once the limit is passed.
                if (firstdata > maxmux)
                {   // 最大値を超える場合
                    return;
                }
            }
        }
        #endregion

        #region コントロール表示
        // LEN配線管理初期化
        private bool ChkLoadCondition()
        {
            // The only place HTMLControl is created, bound to wbCardConfig and the current unit
            // index; everything in Load depends on it. The result of ReadXMLDB decides whether the
            // plugin may start.
            this.HTMLControl = new CardConfigControl(this, wbCardConfig, this.cboUnitIndex);

            CardConfigControl.FileOpenErr cErr = HTMLControl.ReadXMLDB();
            if (cErr == CardConfigControl.FileOpenErr.AlreadyOpen)
            {
                // 他端末でファイルOPEN
                string sMsg = NORREVO.Common.Message.GetMessage("E034");
                // E034 is shown for AlreadyOpen, E032 for OtherErr, and the caller cancels the
                // start.
                MessageBox.Show(sMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            else if (cErr == CardConfigControl.FileOpenErr.OtherErr)
            {
                // LEN配線管理でエラー発生
                string sMsg = NORREVO.Common.Message.GetMessage("E032");
                MessageBox.Show(sMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        // コントロール初期化
        private void InitContorol()
        {
            // 装置番号コンボ
            for (int i = 1; i <= 50; i++)
            {
                // Unit items are "01" to "50". The item text goes into every request key.
                cboUnit.Items.Add(i.ToString("d2"));
            }
            // ルート情報コンボ
            DataGridViewComboBoxColumn cboCol = (DataGridViewComboBoxColumn)this.grdLen.Columns["colRoute"];
            // Display "NONE" maps to value "" and the others map to themselves. A route cell
            // therefore holds "" or a two-digit string, and the "" set by GridClear and
            // DeleteAction shows as NONE.
            var items = new KeyValuePair<string, string>[]
            {
                new KeyValuePair<string, string>("NONE",""),
                new KeyValuePair<string, string>("00","00"),
                new KeyValuePair<string, string>("01","01"),
                new KeyValuePair<string, string>("02","02"),
                new KeyValuePair<string, string>("03","03"),
                new KeyValuePair<string, string>("04","04"),
                new KeyValuePair<string, string>("05","05"),
                new KeyValuePair<string, string>("06","06"),
                new KeyValuePair<string, string>("07","07"),
                new KeyValuePair<string, string>("08","08"),
                new KeyValuePair<string, string>("09","09"),
                new KeyValuePair<string, string>("10","10"),
                new KeyValuePair<string, string>("11","11"),
                new KeyValuePair<string, string>("12","12"),
                new KeyValuePair<string, string>("13","13"),
                new KeyValuePair<string, string>("14","14"),
                new KeyValuePair<string, string>("15","15"),
                new KeyValuePair<string, string>("16","16"),
                new KeyValuePair<string, string>("17","17"),
                new KeyValuePair<string, string>("18","18"),
                new KeyValuePair<string, string>("19","19"),
                new KeyValuePair<string, string>("20","20"),
                new KeyValuePair<string, string>("21","21"),
                new KeyValuePair<string, string>("22","22"),
                new KeyValuePair<string, string>("23","23"),
                new KeyValuePair<string, string>("24","24"),
                new KeyValuePair<string, string>("25","25"),
                new KeyValuePair<string, string>("26","26"),
                new KeyValuePair<string, string>("27","27"),
                new KeyValuePair<string, string>("28","28"),
                new KeyValuePair<string, string>("29","29"),
                new KeyValuePair<string, string>("30","30"),
                new KeyValuePair<string, string>("31","31"),
                new KeyValuePair<string, string>("32","32"),
                new KeyValuePair<string, string>("33","33"),
                new KeyValuePair<string, string>("34","34"),
                new KeyValuePair<string, string>("35","35"),
                new KeyValuePair<string, string>("36","36"),
                new KeyValuePair<string, string>("37","37"),
                new KeyValuePair<string, string>("38","38"),
                new KeyValuePair<string, string>("39","39"),
                new KeyValuePair<string, string>("40","40"),
                new KeyValuePair<string, string>("41","41"),
                new KeyValuePair<string, string>("42","42"),
                new KeyValuePair<string, string>("43","43"),
                new KeyValuePair<string, string>("44","44"),
                new KeyValuePair<string, string>("45","45"),
                new KeyValuePair<string, string>("46","46"),
                new KeyValuePair<string, string>("47","47"),
                new KeyValuePair<string, string>("48","48"),
                new KeyValuePair<string, string>("49","49"),
                new KeyValuePair<string, string>("50","50"),
                new KeyValuePair<string, string>("51","51"),
                new KeyValuePair<string, string>("52","52"),
                new KeyValuePair<string, string>("53","53"),
                new KeyValuePair<string, string>("54","54"),
                new KeyValuePair<string, string>("55","55"),
                new KeyValuePair<string, string>("56","56"),
                new KeyValuePair<string, string>("57","57"),
                new KeyValuePair<string, string>("58","58"),
                new KeyValuePair<string, string>("59","59"),
                new KeyValuePair<string, string>("60","60"),
                new KeyValuePair<string, string>("61","61"),
                new KeyValuePair<string, string>("62","62"),
                new KeyValuePair<string, string>("63","63")
            };
            // ValueMember and DisplayMember name the KeyValuePair properties, so the cell value is
            // Value and the shown text is Key.
            cboCol.ValueMember = "Value";
            cboCol.DisplayMember = "Key";
            cboCol.DataSource = items;

            // ツールチップ表示の有無
            this.grdLen.ShowCellToolTips = ToolTipFlag;

            // Selecting index 0 raises cboUnit_SelectedIndexChanged, which returns at once because
            // cboUnitIndex is still 0.
            this.cboUnit.SelectedIndex = 0;
            this.pnlBrowser.Enabled = false;
            //通話路ブレードカードコードNo
            this.cbotrunkcardno.Items.Add("NONE");
            // The blade combo holds "NONE" followed by "000" to "127", 129 items in all.
            for (int i = 0; i < 128; i++)
            {
                this.cbotrunkcardno.Items.Add(i.ToString("d3"));
            }
            this.cbotrunkcardno.SelectedIndex = 0;
        }
        #endregion

        #region 初期化
        // 初期化
        private void InitData()
        {
            // カード情報
            InitCardType();
            // LEN情報
            InitLenDataCol();
        }

        /// <summary>
        /// Empties all 18 types and the slot info in the view. Used at load, on a unit change and
        /// after a failed slot line.
        /// </summary>
        private void InitCardType()
        {
            for (int i = 0; i < 18; i++)
            {
                CardTypeData[i] = "";
            }
            this.HTMLControl.InitSlotInfo();
        }
        private void InitLenDataCol()
        {
            // Null until UpdateDataAddCol builds them for a write.
            ChangeData = null;
            ChangeRoute = null;
        }

        // ローカルメッセージ取得
        private string GetLocalMsg(string Key)
        {
            // Reads local texts from the CardConfig resources; ResourceManager.GetString returns
            // null for a missing key.
            System.Resources.ResourceManager rm = CardConfig.Properties.Resources.ResourceManager;
            return rm.GetString(Key);
        }
        #endregion

        #region パネル表示切替
        // パネル表示切替

        private delegate void CallBackDelegate(CArgs Ca);
        /// <summary>
        /// The panel currently sitting on the form itself; null until the first LoadPanel.
        /// </summary>
        private Panel NowPagePanel = null;
        /// <summary>
        /// Moves the chosen panel out of its tab page onto the form at 0,0, so the tab control is
        /// covered. The panel shown before goes back to tab page 0 first, so only one panel sits on
        /// the form at a time.
        /// </summary>
        private void LoadPanel(int Page)
        {
            if (NowPagePanel != null)
            {
                // SCREEN_MOUNT doubles as the tab index here, so either panel returns to the first
                // page.
                NowPagePanel.Parent = this.tabDisp.TabPages[SCREEN_MOUNT];
            }
            switch (Page)
            {
                case SCREEN_MOUNT:
                    NowPagePanel = this.pnlCardMounting;
                    break;
                case SCREEN_DETAIL:
                    NowPagePanel = this.pnlCardDetails;
                    break;
            }
            // Making the form the parent takes the panel off its tab page.
            NowPagePanel.Parent = this;
            NowPagePanel.Location = new System.Drawing.Point(0, 0);
        }
        #endregion

        #region カード搭載イベント
        // 初期表示
        private void DisplayMountScreen()
        {
            // Clearing SelectSlot before the redraw leaves no slot selected.
            this.HTMLControl.SelectSlot = "";
            this.HTMLControl.RefleshHtmlView();
        }

        // カード反映
        public void AddCardHTML(string SlotNo, string CardName)
        {
            // Changes only the slot view and sends nothing.
            this.HTMLControl.SetSlotInfo(SlotNo, CardName);
            this.HTMLControl.RefleshHtmlView();
        }

        // カード削除
        public void RemoveCardHTML(string SlotNo)
        {
            // A slot with no read type is only cleared in the view. A slot with a read type needs
            // a connected terminal and a confirmation, and then the device removal chain starts
            // with RemoveAllLenData.
            int idx = int.Parse(SlotNo);
            // The index is the two-digit slot minus one, as everywhere CardTypeData is read.
            if (this.CardTypeData[idx - 1] == "")
            {
                this.HTMLControl.SetSlotInfo(SlotNo, "");
                this.HTMLControl.RefleshHtmlView();
                return;
            }

            // Device removal needs a connected terminal; view-only removal above does not.
            if (NORREVO.OPProperties.ConnectAccount.Length == 0)
            {
                string sMsg = NORREVO.Common.Message.GetMessage("E031");
                MessageBox.Show(sMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            string sDispMsg = GetLocalMsg("MSG001");
            DialogResult result = MessageBox.Show(sDispMsg, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
            if (DialogResult.Yes == result)
            {
                // The chain continues through RemoveSaveAllLenData to the blade and card
                // deletions.
                this.RemoveAllLenData(SlotNo);
            }
        }

        // ステータス表示
        public void JumpCardStatusHTML(string SlotNo)
        {
            // ステータス表示画面を起動
            CArgs status = new CArgs();
            // Three messages go out in order: restart the status display plugin, start it as a
            // popup, then request its properties page for unit plus slot. In is cleared between
            // them so each message carries only its own arguments.
            status.SetInArguments("StatusDisplay.dll", true);
            base.SendMessage((int)MAT.Events.Framework.RESTART_FORCIBLY, ref status);
            status.In.Clear();
            status.SetInArguments("StatusDisplay.dll", true);
            // ステータス起動要求
            base.SendMessage((int)MAT.Events.Framework.POPUP_START, ref status);
            status.In.Clear();
            // ステータス起動要求
            status.SetInArguments("StatusDisplay.dll", "PROPERTIES", this.cboUnit.Text + SlotNo);
            // The key is the cboUnit text plus the slot passed in, e.g. "01" and "05" give "0105".
            base.SendMessage((int)MAT.Events.Plugin.START_REQ_EV, ref status);
        }

        // 詳細表示
        //CardConfigControl.cs CallMethodsから呼ばれる
        public void DblClickSlotHTML(String SlotNo)
        {
            // 搭載可否判定
            HTMLControl.GetSlotInfo(SlotNo, out this.SelectCardName);
            // SelectSlotNo and SelectCardName are set before any check, so a slot that returns
            // early still replaces them.
            SelectSlotNo = SlotNo;

            //50データとカード名称を変換
            NORREVO.Card.CardInformationMng cCardMng = new NORREVO.Card.CardInformationMng();
            // The card name is mapped to its cm050 code. No match, "Other" or "Empty" stop without
            // opening the detail screen.
            NORREVO.Card.CardInformation cCardInfo = cCardMng.GetCardInformation_pn(this.SelectCardName);
            if (cCardInfo == null)
            {
                return;
            }
            this.SelectCard050 = cCardInfo.cm050;

            // Uses the non-short-circuit |, so both comparisons run; the result is the same as
            // with ||.
            if (SelectCard050 == "Other" | SelectCard050 == "Empty")
            {
                return;
            }

            // Detail opens only for a slot that has a card name in the view and a type from the
            // last read.
            if (this.SelectCardName.Length > 0 && this.CardTypeData[int.Parse(SlotNo) - 1].Length > 0)
            {
                // 保守端末未設定
                if (NORREVO.OPProperties.ConnectAccount.Length == 0)
                {
                    string sMsg = NORREVO.Common.Message.GetMessage("E031");
                    MessageBox.Show(sMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The blade controls are hidden and their colour reset, then shown again for
                // blade-related codes, so neither carries over from the slot opened before.
                this.cbotrunkcardno.Visible = false;
                this.lbtrunkcardno.Visible = false;
                this.cbotrunkcardno.ForeColor = SystemColors.WindowText;
                // CheckCardName reads SelectCard050, which was set above for this slot.
                if (CheckCardName() != 0)
                {
                    this.cbotrunkcardno.Visible = true;
                    this.lbtrunkcardno.Visible = true;
                }
                // ReadLenData starts the load chain. The detail panel is swapped in only when the
                // chain ends.
                this.ReadLenData();
            }
        }

        //通話路に接続される幹線カードかどうか
        public bool isTrunkCard(string sd050)
        {
            // True for 12 codes: 30–33, 40, 41, 42, 43, 45, 46, 47 and 72. These cards get
            // D-numbered data and a visible route column.
            bool ret = false;
            switch (sd050)
            {
                case "30":
                case "31":
                case "32":
                case "33":
                case "40":
                case "41":
                case "46":
                case "45":
                case "43":
                case "47":
                case "72":
                case "42":
                    ret = true;
                    break;
                default:
                    break;
            }
            return ret;
        }
        public bool isTelCard(string sd050)
        {
            // True for 10, 20, 21, 60, 70 and 71. grdLen_CellEndEdit converts their typed data,
            // and AutoSet uses the station fill for them.
            bool ret = false;
            switch (sd050)
            {
                case "10":
                case "20":
                case "21":
                case "60":
                case "70":
                case "71":
                    ret = true;
                    break;
                default:
                    break;
            }
            return ret;
        }

        // 一括変更
        public void RefreshHTML()
        {
        }
        #endregion

        #region その他
        // カード反映待ち確認
        private bool CheckCardKindData()
        {
            // True at the first slot whose GetCmdData is neither "-1" nor the value in
            // CardTypeData, which means the slot view holds a card change not yet sent.
            bool isKind = false;
            for (int i = 0; i < 18; i++)
            {
                int no = i + 1;
                string sData = HTMLControl.GetCmdData(no.ToString("d2"));       // チェック状況
                if (sData != "-1" && sData != CardTypeData[i])
                {
                    isKind = true;
                    break;
                }

            }
            return isKind;
        }
        private void SetDetailScreen()
        {
            // The grid is cleared first, so row i-1 in the loop below is the row just added for
            // port i.
            grdLen.Rows.Clear();
            txtCardName.Text = this.SelectCardName;
            txtUnit.Text = cboUnit.Text;
            txtSlot.Text = this.SelectSlotNo;
            int MaxLen = 0;
            bool bTrk = false;
            string sTitle = "";
            string sTooltip = "";
            // The card code sets the input length limit, header and tooltip text: 8 for 20/21, 9
            // for 10 and 70/71, 10 for 60, 4 for trunk codes and 6 for CSI. Any other code leaves
            // the limit at 0 and the header empty.
            if (("20".Equals(SelectCard050)) || ("21".Equals(SelectCard050)))
            {
                MaxLen = 8;
                sTitle = GetLocalMsg("L000");
                sTooltip = GetLocalMsg("L008") + "\n" + GetLocalMsg("L012");
            }
            else if ("10".Equals(SelectCard050))
            {
                MaxLen = 9;
                sTitle = GetLocalMsg("L000");
                sTooltip = GetLocalMsg("L014") + "\n" + GetLocalMsg("L012");
            }
            else if (("70".Equals(SelectCard050)) || ("71".Equals(SelectCard050)))
            {
                MaxLen = 9;
                sTitle = GetLocalMsg("L000");
                sTooltip = GetLocalMsg("L009") + "\n" + GetLocalMsg("L012");
            }
            else if ("60".Equals(SelectCard050))
            {
                //共有PDB
                MaxLen = 10;
                sTitle = GetLocalMsg("L000");
                sTooltip = GetLocalMsg("L013") + "\n" + GetLocalMsg("L012");
            }
            else if (isTrunkCard(SelectCard050))
            {
                MaxLen = 4;
                sTitle = GetLocalMsg("L001");
                // The range in the tooltip matches AutoTrk's bound of 511.
                sTooltip = GetLocalMsg("L010") + " D000-D" + 511 + "\n" + GetLocalMsg("L012");
                bTrk = true;
            }
            else if ("CSI".Equals(HTMLControl.GetCardType(SelectCardName)))
            {
                MaxLen = 6;
                sTitle = GetLocalMsg("L002");
                if (NORREVO.OPProperties.CompareVersion("M") >= 0)
                {
                    // The two ranges match AutoCs, chosen by the same version comparison.
                    sTooltip = GetLocalMsg("L010") + " EE3000-EE3" + 255 + "\n" + GetLocalMsg("L012");
                }
                else
                {
                    sTooltip = GetLocalMsg("L010") + " EE3000-EE3" + 127 + "\n" + GetLocalMsg("L012");
                }

            }
            ((DataGridViewTextBoxColumn)this.grdLen.Columns["colData"]).MaxInputLength = MaxLen;
            this.grdLen.Columns["colData"].HeaderText = sTitle;
            this.grdLen.Columns["colRoute"].HeaderText = GetLocalMsg("L003");
            this.grdLen.Columns["colRouteKind"].HeaderText = GetLocalMsg("L004");
            // The route column shows only for trunk codes, and colRouteKind stays hidden.
            this.grdLen.Columns["colRoute"].Visible = bTrk;
            this.grdLen.Columns["colRouteKind"].Visible = false;

            // Port数取得
            int iMaxPort = 0;
            // The port count uses GetPort for a new entry and GetMaxPort otherwise, the same
            // choice IsUpdateHWCH makes. ReadLenData always reads GetMaxPort ports.
            if (HTMLControl.isNewEntry(SelectSlotNo) == true)
            {
                iMaxPort = HTMLControl.GetPort(SelectCardName);
            }
            else
            {
                iMaxPort = HTMLControl.GetMaxPort(SelectCardName);
            }
            for (int i = 1; i <= iMaxPort; i++)
            {
                string sLen;
                string sLenWithUn;

                // CSIカードはポート数x4番目のポート番号表記
                if (HTMLControl.GetCardType(SelectCardName) == "CSI")
                {
                    // CSI rows show every fourth port: i = 1, 2, 3 give "01", "05", "09", matching
                    // the ports ReadLenData asked for.
                    int ii = ((i - 1) * 4) + 1;
                    sLen = ii.ToString("d2");
                    sLenWithUn = this.txtUnit.Text + this.txtSlot.Text + sLen;
                }
                // CSI以外
                else
                {
                    sLen = i.ToString("d2");
                    sLenWithUn = txtUnit.Text + txtSlot.Text + i.ToString("d2");
                }

                // The full key is unit plus slot plus port: "01", "05" and "03" give "010503". It
                // is stored in colLen and used for the LD lookup.
                String sdata = LD.GetLenData(sLenWithUn);
                if (isTrunkCard(SelectCard050))
                {
                    String route = "";
                    // A route is looked up only for data of kind TRK_PC. Other data and empty
                    // ports keep the empty route, shown as NONE.
                    if (sdata.Length > 0)
                    {
                        if (StringCheck.GetLenDataKind(sdata) == StringCheck.DataKind.TRK_PC)
                        {
                            route = LD.GetRoute(sdata);
                        }
                        // The cells fill colLen, colCktNo and colData in column order.
                        grdLen.Rows.Add(new Object[] { sLenWithUn, sLen, sdata });

                    }
                    else
                    {
                        grdLen.Rows.Add(new Object[] { sLenWithUn, sLen });
                    }
                    // The route is set on the combo cell after the row is added, for every trunk
                    // row including empty ones.
                    DataGridViewComboBoxCell cell = (DataGridViewComboBoxCell)this.grdLen.Rows[i - 1].Cells["colRoute"];
                    cell.Value = route;
                }
                else
                {
                    if (sdata.Length > 0)
                    {
                        grdLen.Rows.Add(new Object[] { sLenWithUn, sLen, sdata });
                    }
                    else
                    {
                        grdLen.Rows.Add(new Object[] { sLenWithUn, sLen });
                    }
                }
                // ツールチップ
                this.grdLen.Rows[i - 1].Cells["colData"].ToolTipText = sTooltip;
            }
        }
        // データチェック
        private bool CheckLenData()
        {
            // Marks a row red when its data fails CheckDataKind or repeats the data of another
            // row; both rows of a duplicate are marked. Null cells are skipped. The first marked
            // row is selected and false is returned.
            List<int> ErrList = new List<int>();
            Dictionary<string, int> dic = new Dictionary<string, int>();

            for (int i = 0; i < grdLen.Rows.Count; i++)
            {
                if (this.grdLen.Rows[i].Cells["colData"].Value == null)
                {
                    continue;
                }
                string Data = this.grdLen.Rows[i].Cells["colData"].Value.ToString();
                if (!this.CheckDataKind(Data))
                {
                    if (!ErrList.Contains(i))
                    {
                        ErrList.Add(i);
                    }
                }
                // dic keeps the first row of each value. A third copy marks that first row again
                // without adding it twice.
                if (dic.ContainsKey(Data))
                {
                    int iChanged = dic[Data];
                    if (!ErrList.Contains(iChanged))
                    {
                        ErrList.Add(iChanged);
                    }
                    ErrList.Add(i);
                }
                else
                {
                    // First time this value is seen; later copies are compared against this row.
                    dic.Add(Data, i);
                }
            }

            // 色設定
            for (int i = 0; i < grdLen.Rows.Count; i++)
            {
                Color cData;
                if (ErrList.Contains(i))
                {
                    cData = Color.Red;
                }
                else
                {
                    cData = SystemColors.WindowText;
                }

                // Rows that pass get the normal colour back, so marks from an earlier check or
                // write disappear.
                this.grdLen.Rows[i].Cells["colData"].Style.ForeColor = cData;
            }

            if (ErrList.Count > 0)
            {
                // Selecting the first bad cell brings it to the user's attention.
                grdLen.Rows[ErrList[0]].Cells["colData"].Selected = true;
                return false;
            }
            return true;
        }

        //LEN更新チェック
        private bool CheckChangeLEN()
        {
            // Returns true at the first row whose data differs from LD (null counts as ""), or,
            // for trunk cards, whose route differs from the route LD holds for the stored data.
            for (int i = 0; i < grdLen.Rows.Count; i++)
            {
                // colLen is set on every row by SetDetailScreen, so ToString is safe to call here.
                string cLen = grdLen.Rows[i].Cells["colLen"].Value.ToString();
                string sData = LD.GetLenData(cLen);
                string gData;
                if (grdLen.Rows[i].Cells["colData"].Value != null)
                {
                    gData = grdLen.Rows[i].Cells["colData"].Value.ToString();
                }
                else
                {
                    gData = "";
                }
                if (sData != gData)
                {
                    return true;
                }
                if (isTrunkCard(SelectCard050))
                {
                    // The stored route is looked up by the stored data, not by the grid's data.
                    String route = LD.GetRoute(sData);
                    string gRoute = grdLen.Rows[i].Cells["colRoute"].Value.ToString();
                    if (route != gRoute)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        //幹線の通話路ブレード依存かどうか チェック
        private bool CheckChangeCard()
        {
            // Only blade-related cards compare: Tag holds the value last read or written,
            // SelectedItem the user's choice.
            if (CheckCardName() != 0)
            {
                // Tag must have been set by ReadCard, which every blade-related detail load runs.
                String oldtcn = cbotrunkcardno.Tag.ToString();
                String newtcn = cbotrunkcardno.SelectedItem.ToString();
                if (oldtcn != newtcn)
                {
                    return true;
                }
            }
            return false;
        }
        //通話路ブレード関連カードコード取得
        private int CheckCardName()
        {
            // With no card opened yet it returns 0, so the blade controls stay hidden.
            if ((this.SelectCardName == null))
            {
                return 0;
            }

            int iRet;
            // Codes 41, 42, 43, 45 and 47 give 1; codes 40, 46, 60 and 72 give 2. The callers
            // shown only test for non-zero.
            switch (this.SelectCard050)
            {
                case "41":
                case "42":
                case "45":
                case "43":
                case "47":
                    iRet = 1;
                    break;
                case "40":
                case "46":
                case "60":
                case "72":
                    iRet = 2;
                    break;
                default:
                    iRet = 0;
                    break;
            }
            return iRet;
        }
        // 通話路ブレード関連カードかどうか(カード種別コードで判定)
        private bool IsBladeCardType(string sd050)
        {
            // Takes a code instead of SelectCard050, so RemoveCardData can test the stored type of
            // any slot. It accepts the same nine codes for which CheckCardName is non-zero.
            switch (sd050)
            {
                case "41":
                case "42":
                case "45":
                case "43":
                case "47":
                case "40":
                case "46":
                case "60":
                case "72":
                    return true;
                default:
                    return false;
            }
        }
        // グリッドクリア
        private void GridClear()
        {
            // Route cells get "" (shown as NONE) only when visible, that is, for trunk cards.
            for (int i = 0; i < grdLen.Rows.Count; i++)
            {
                grdLen.Rows[i].Cells["colData"].Value = null;
                if (grdLen.Rows[i].Cells["colRoute"].Visible)
                {
                    // Hidden route cells keep their value.
                    this.grdLen.Rows[i].Cells["colRoute"].Value = "";
                }
            }
        }
        // データ種別チェック
        private bool CheckDataKind(string Data)
        {
            // Empty data counts as valid, so blank ports pass.
            if (Data.Length == 0)
            {
                return true;
            }

            // Each card code accepts one input kind from CheckInputLenData, except "10", which
            // accepts SLT, STA_ET_E0 or STA_ET_E1. A code that matches no branch accepts anything.
            if ("20".Equals(SelectCard050) || "21".Equals(SelectCard050))
            {
                // STA
                if (StringCheck.CheckInputLenData(Data) != StringCheck.DataKind.STA)
                {
                    return false;
                }
            }
            else if ("10".Equals(SelectCard050))
            {
                // SLT
                if (StringCheck.CheckInputLenData(Data) != StringCheck.DataKind.SLT
                    && StringCheck.CheckInputLenData(Data) != StringCheck.DataKind.STA_ET_E0
                    && StringCheck.CheckInputLenData(Data) != StringCheck.DataKind.STA_ET_E1)
                {
                    return false;
                }
            }
            else if ("70".Equals(SelectCard050) || "71".Equals(SelectCard050))
            {
                // DSS
                if (StringCheck.CheckInputLenData(Data) != StringCheck.DataKind.DSS)
                {
                    return false;
                }
            }
            else if ("60".Equals(SelectCard050))
            {
                //共有PDB
                if (StringCheck.CheckInputLenData(Data) != StringCheck.DataKind.KYOUYU)
                {
                    return false;
                }
            }
            else if (isTrunkCard(SelectCard050))
            {
                // TRK_PC
                if (StringCheck.CheckInputLenData(Data) != StringCheck.DataKind.TRK_PC)
                {
                    return false;
                }
            }
            else if ("CSI".Equals(HTMLControl.GetCardType(SelectCardName)))
            {
                // TRK_MUX
                if (StringCheck.CheckInputLenData(Data) != StringCheck.DataKind.TRK_MUX)
                {
                    return false;
                }
            }
            return true;
        }

        // データ反映用の変更データ作成
        private void UpdateDataAddCol()
        {
            // ChangeData gets each LEN whose grid value differs from LD, with "" for a cleared
            // cell. For trunk cards, ChangeRoute gets non-empty data whose chosen route differs
            // from the route LD holds for that data, keyed by the data. ContainsKey keeps the
            // first row of a repeated value.
            ChangeData = new SortedDictionary<string, string>();
            ChangeRoute = new SortedDictionary<string, string>();

            // 変更データを作成
            for (int i = 0; i < grdLen.Rows.Count; i++)
            {
                string cLen = grdLen.Rows[i].Cells["colLen"].Value.ToString();
                string gData;
                if (grdLen.Rows[i].Cells["colData"].Value != null)
                {
                    gData = grdLen.Rows[i].Cells["colData"].Value.ToString();
                }
                else
                {
                    gData = "";
                }
                string sData = LD.GetLenData(cLen);
                if (gData != sData && !ChangeData.ContainsKey(cLen))
                {
                    // A cleared cell is recorded as "" so UpdateLenData sends only its delete.
                    ChangeData.Add(cLen, gData);
                }
                if (isTrunkCard(SelectCard050))
                {
                    string gRoute = grdLen.Rows[i].Cells["colRoute"].Value.ToString();
                    string isRoute = LD.GetRoute(gData);
                    if (gRoute != isRoute && gData != "" && !ChangeRoute.ContainsKey(gData))
                    {
                        // Keyed by the new data, so a route follows the data value rather than the
                        // port.
                        ChangeRoute.Add(gData, gRoute);
                    }
                }
            }
        }
        #endregion

        #region ツールチップ制御
        // ツールチップ表示
        private void Tooltip_show()
        {
            // Switching Active off and on again makes the tooltip show anew on hover. When
            // tooltips are off it stays inactive. Any exception is swallowed.
            if (this.toolTip != null)
            {
                try
                {
                    if (ToolTipFlag)
                    {
                        if (this.toolTip.Active)
                        {
                            // The toggle is needed only when the tooltip was already active.
                            this.toolTip.Active = false;
                        }
                        this.toolTip.Active = true;
                    }
                    else
                    {
                        this.toolTip.Active = false;
                    }
                }
                catch { }
            }
        }
        // ツールチップ設定
        private void SetTootip(bool flag)
        {
            // Keeps the flag and the grid's cell tooltips in step when TOOLTIP_EV changes the
            // setting.
            ToolTipFlag = flag;
            this.grdLen.ShowCellToolTips = flag;
        }
        #endregion

        #region 画面制御
        // 画面制御
        private void ScreenEnable(bool flag, int ScreenNo)
        {
            // Switches only the given panel: SCREEN_MOUNT means pnlCardMounting, any other value
            // pnlCardDetails.
            if (ScreenNo == SCREEN_MOUNT)
            {
                this.pnlCardMounting.Enabled = flag;
            }
            else
            {
                this.pnlCardDetails.Enabled = flag;
            }
        }
        #endregion

        #region グリッドビュー
        private void grdLen_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Column 2 is colData. For phone-type cards the typed value is converted with
            // ChangeStationString(…, false), the same call SaveLenData uses when it stores read
            // data.
            DataGridView wk_View = (DataGridView)sender;
            // ETの時、変換
            if (isTelCard(SelectCard050) && e.ColumnIndex == 2 && wk_View[e.ColumnIndex, e.RowIndex].Value != null)
            {
                // Null cells are left alone by the condition above, so clearing a cell does not
                // call the converter.
                wk_View[e.ColumnIndex, e.RowIndex].Value = StringCheck.ChangeStationString(wk_View[e.ColumnIndex, e.RowIndex].Value.ToString(), false);
            }

        }

        private void grdLen_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Only Delete is handled, and exceptions from DeleteAction are swallowed here as
                // well.
                Keys keyData = e.KeyCode;
                if (keyData == Keys.Delete)
                {
                    DeleteAction();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Clears the editable cells in the rectangle spanned by the selection: text cells become
        /// null and combo cells String.Empty (NONE). The read-only colLen and colCktNo are left as
        /// they are. The bounds come from the four searches below, which treat the selection as one
        /// contiguous block.
        /// </summary>
        public void DeleteAction()
        {
            try
            {
                // 選択列の最初の列
                int begincol = this.GetSelectCellFirstCol();
                // 選択列の最後の列
                int endcol = this.GetSelectCellLastCol();
                // 選択行の最初の行
                int beginrow = this.GetSelectCellFirstRow();
                // 選択行の最後の行
                int endrow = this.GetSelectCellLastRow();

                // 先にセルを選択していない状態にしておく
                this.grdLen.ClearSelection();

                // 内部処理は、一時的にグリッドのデータ連携処理へ移行しないようにする
                this.grdLen.SuspendLayout();

                // 大量のセルが存在する場合は動作に時間がかかるのでカーソルを変更する
                this.grdLen.Cursor = Cursors.WaitCursor;

                // A pending edit is committed first, so the value being typed is not written back
                // after the clear.
                if (this.grdLen.IsCurrentCellDirty)
                {
                    this.grdLen.CommitEdit(DataGridViewDataErrorContexts.Commit);
                }

                // 最終行をdelete値として削除した場合に、
                // 最終行に残っている空白のカラムに削除対象
                // 値が残らないようにする

                // 終了行か開始行が最終行の場合
                if (this.grdLen.Rows[beginrow].IsNewRow || this.grdLen.Rows[endrow].IsNewRow)
                {
                    // When the range touches the new-row placeholder, a row is added and the
                    // current cell restored to the range's top-left.
                    this.grdLen.Rows.Add();
                    this.grdLen.CurrentCell = this.grdLen[begincol, beginrow];
                }

                // 選択されている行のデータを削除
                for (int r = beginrow; r <= endrow; r++)
                {
                    // 選択状態維持の為初期値
                    bool setflag = true;

                    // 最後の行だったら選択しない
                    if (this.grdLen.Rows[r].IsNewRow)
                    {
                        setflag = false;
                    }

                    // 削除対象カラムのclear状態
                    for (int c = begincol; c <= endcol; c++)
                    {
                        // Read-only cells keep their value even inside the selected range.
                        if (!this.grdLen[c, r].ReadOnly)
                        {
                            // テキストボックスのインスタンスか？
                            if (this.grdLen.Columns[c] is DataGridViewTextBoxColumn)
                            {
                                this.grdLen[c, r].Value = null;
                                this.grdLen[c, r].Selected = setflag;
                            }
                            // コンボボックスのインスタンスか？
                            else if (this.grdLen.Columns[c] is DataGridViewComboBoxColumn)
                            {
                                // String.Empty maps to the NONE entry of the route list.
                                this.grdLen[c, r].Value = String.Empty;
                                this.grdLen[c, r].Selected = setflag;
                            }
                        }
                    }
                }
            }
            catch
            {
            }
            finally
            {
                // Cursor and layout are restored even when the block above throws, for example on
                // a -1 bound from the searches.
                this.grdLen.Cursor = Cursors.Default;
                this.grdLen.ResumeLayout();
            }
        }

        /// <summary>
        /// 先頭行の探索
        /// 適当な行を決めて、一つ前の行が選択されていなければ、Δ2で左に移動する
        /// </summary>
        /// <returns>先頭行</returns>
        private int GetSelectCellFirstRow()
        {
            // 行数取得
            if (this.grdLen.Rows.GetRowCount(DataGridViewElementStates.Visible) == 1)
            {
                // Returns -1 when only one row is visible or nothing is selected.
                return -1;
            }

            // 選択行データなし
            if (this.grdLen.GetCellCount(DataGridViewElementStates.Selected) == 0)
            {
                return -1;
            }

            // 探索起点
            int col_ptr = this.grdLen.SelectedCells[0].ColumnIndex;
            int row_ptr = this.grdLen.SelectedCells[0].RowIndex;
            int min = 0;
            int row_prv = 0;
            int ret = -1;

            // 低下を探索
            while (true)
            {
                // Halving search toward min in the column of SelectedCells[0]. A selected row
                // becomes the candidate and the upper end moves above it; an unselected row raises
                // min to it. For example, with rows 3–6 selected and start 6, it checks 3
                // (selected), 1 and 2, and returns 3.
                row_prv = row_ptr - ((row_ptr - min) / 2);

                // 初期値探索
                if (this.grdLen[col_ptr, row_prv].Selected)
                {
                    // 探索アドレス退避
                    ret = row_prv;
                    // The rows between the candidate and the old start are not rechecked.
                    row_ptr = row_prv - 1;
                    if (row_ptr < min)
                    {
                        break;
                    }
                    continue;
                }

                // 次の行数が同じ場合
                if (min == row_prv)
                {
                    // min cannot move further, so the candidate found so far is the answer.
                    break;
                }
                min = row_prv;

                // 探索済みかを判定する
                if (ret != -1 && ret - 1 == row_prv)
                {
                    // The row just above the candidate is unselected, so the candidate is the
                    // first row.
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// 最終行の探索
        /// 適当な行を決めて、一つ前の行が選択されていなければ、Δ2で右に移動する
        /// </summary>
        /// <returns>最終行</returns>
        private int GetSelectCellLastRow()
        {
            // 行数取得
            if (this.grdLen.Rows.GetRowCount(DataGridViewElementStates.Visible) == 1)
            {
                return -1;
            }

            // 選択行データなし
            if (this.grdLen.GetCellCount(DataGridViewElementStates.Selected) == 0)
            {
                return -1;
            }

            // 探索起点
            int col_ptr = this.grdLen.SelectedCells[0].ColumnIndex;
            int row_ptr = this.grdLen.SelectedCells[0].RowIndex;
            int max = this.grdLen.Rows.GetLastRow(DataGridViewElementStates.Visible);
            int row_prv = 0;
            int ret = -1;

            // 探索起点の行数が探索終了行を超えている場合、最終行にする
            if (this.grdLen.Rows.SharedRow(max).IsNewRow)
            {
                // The search bound excludes the new-row placeholder.
                max--;
            }
            if (row_ptr > max)
            {
                row_ptr = max;
            }

            // 高値を探索
            while (true)
            {
                // The same search upward, bounded by the last visible row. For example, with rows
                // 3–6 selected, start 3 and last row 9, it checks 6 (selected), 8 and 7, and
                // returns 6.
                row_prv = row_ptr + ((max - row_ptr) / 2);

                // 初期値探索
                if (this.grdLen[col_ptr, row_prv].Selected)
                {
                    // 探索アドレス退避
                    ret = row_prv;
                    row_ptr = row_prv + 1;
                    if (row_ptr > max)
                    {
                        break;
                    }
                    continue;
                }

                // 次の行数が同じ場合
                if (max == row_prv)
                {
                    break;
                }
                max = row_prv;

                // 探索済みかを判定する
                if (ret != -1 && ret + 1 == max)
                {
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// 先頭列の探索
        /// 適当な列を決めて、一つ前の列が選択されていなければ、Δ2で左に移動する
        /// </summary>
        /// <returns>先頭列</returns>
        private int GetSelectCellFirstCol()
        {
            // 選択列データなし
            if (this.grdLen.GetCellCount(DataGridViewElementStates.Selected) == 0)
            {
                return -1;
            }

            // 探索起点
            int col_ptr = this.grdLen.SelectedCells[0].ColumnIndex;
            int row_ptr = this.grdLen.SelectedCells[0].RowIndex;
            int min = 0;
            int col_prv = 0;
            int ret = -1;

            // 低値を探索
            while (true)
            {
                // The same halving search over columns in the row of SelectedCells[0], starting
                // from column 0.
                col_prv = col_ptr - ((col_ptr - min) / 2);

                // 初期値探索
                if (this.grdLen[col_prv, row_ptr].Selected)
                {
                    // 探索アドレス退避
                    ret = col_prv;
                    col_ptr = col_prv - 1;
                    if (col_ptr < min)
                    {
                        break;
                    }
                    continue;
                }

                // 次の行数が同じ場合
                if (min == col_prv)
                {
                    break;
                }
                min = col_prv;

                // 探索済みかを判定する
                if (ret != -1 && ret - 1 == col_prv)
                {
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// 最終列の探索
        /// 適当な列を決めて、一つ前の列が選択されていなければ、Δ2で右に移動する
        /// </summary>
        /// <returns>最終列</returns>
        private int GetSelectCellLastCol()
        {
            // 選択列データなし
            if (this.grdLen.GetCellCount(DataGridViewElementStates.Selected) == 0)
            {
                return -1;
            }

            // 探索起点
            int col_ptr = this.grdLen.SelectedCells[0].ColumnIndex;
            int row_ptr = this.grdLen.SelectedCells[0].RowIndex;
            int max = this.grdLen.ColumnCount - 1;
            int col_prv = 0;
            int ret = -1;

            // 高値を探索
            while (true)
            {
                // Upward column search bounded by the last column index; with five columns the
                // bound starts at 4.
                col_prv = col_ptr + ((max - col_ptr) / 2);

                // 初期値探索
                if (this.grdLen[col_prv, row_ptr].Selected)
                {
                    // 探索アドレス退避
                    ret = col_prv;
                    col_ptr = col_prv + 1;
                    if (col_ptr > max)
                    {
                        break;
                    }
                    continue;
                }

                // 次の行数が同じ場合
                if (max == col_prv)
                {
                    break;
                }
                max = col_prv;

                // 探索済みかを判定する
                if (ret != -1 && ret + 1 == max)
                {
                    break;
                }
            }
            return ret;
        }
        #endregion

        // ハードウェアチェック
        private Boolean IsUpdateHWCH(String slotNo, String cardName)
        {
            // CSI port counts are multiplied by four, and the result decides between the group
            // path (17 or more) and the single-card reset. For example, a CSI card with 4 ports
            // gives 16 and false, and one with 5 gives 20 and true. A 16-port card of another type
            // gives false.
            int portNum;
            if (HTMLControl.isNewEntry(slotNo) == true)
            {
                portNum = HTMLControl.GetPort(cardName);
            }
            else
            {
                portNum = HTMLControl.GetMaxPort(cardName);
            }
            if (HTMLControl.GetCardType(cardName) == "CSI")
            {
                portNum = portNum * 4;
            }
            // 17 or more takes the "F79" group path in UpdateCardDataset; fewer takes the single
            // "E03" reset.
            if (portNum >= 17) //新規の場合 エントリPORT数 既存の場合 最大PORT数
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        // プラグインメッセージ処理
        public void ProcMessage(MAT.Events.Plugin message, ref CArgs args)
        {
            // INIT_EV creates the slot view and puts "CANCEL" into args when the database cannot
            // be opened. TOOLTIP_EV takes a bool from In[0]. TOOLTIP_UPDATE and all other messages
            // are ignored.
            switch (message)
            {
                case MAT.Events.Plugin.INIT_EV:
                    // LEN配線管理初期化
                    if (!this.ChkLoadCondition())
                    {
                        // "CANCEL" in the out arguments is the only failure signal sent back from
                        // this handler.
                        args.SetOutArguments("CANCEL");
                        return;
                    }
                    break;
                case MAT.Events.Plugin.TOOLTIP_EV:
                    // ツールチップ設定
                    this.SetTootip((bool)args.In[0]);
                    break;
                case MAT.Events.Plugin.TOOLTIP_UPDATE:
                    break;
                default:
                    return;
            }
        }
    }


}

/*
 * A Windows Forms plugin window lets an operator restart one of four targets: the CPU, a card in a
 * unit slot, the IP trunk, or the PHS module. It does this by posting LISTREQUEST lists through
 * the IMATBase object stored in ObjMATBase. The cboKind selection picks which panel LoadPanel
 * moves onto the form and which routine btnAct_Click runs. Each routine disables the screen,
 * records the request's RequestID in one shared field and posts it with a callback. Callbacks move
 * to the UI thread, drop replies whose RequestID no longer matches, re-enable the screen and
 * report the outcome. Card and IP trunk resets take two round trips: a status or time query first,
 * then the reset request built from its reply.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using MAT.Cygnus;
using MAT.Interface;
using NORREVO;
using NORREVO.Common;
using NORREVO.Common.Controls;
using MAT.Application.Properties;
using Message = NORREVO.Common.Message;

namespace MAT.Application
{
    /// <summary>
    /// Host code reaches the form through ProcMessage and the IMATBase handed to
    /// InitializeMATPlugin; every outgoing request goes through that stored base object.
    /// </summary>
    public class SystemResetPlugin : Form, IPlugin, IMATPluginBase
    {
        #region 定数定義

        /// <summary>
        /// Values double as cboKind item indexes and as panel selectors, so InitControl must add
        /// the kind items in this same order; PHSMODULE is only reachable when that item is added
        /// for the JA market.
        /// </summary>
        private enum ScreenIndex : int
        {
            CPU = 0,
            CARD = 1,
            IPTRUNK = 2,
            PHSMODULE = 3
        }

        /// <summary>
        /// Wraps the *Result handlers so Control.Invoke can run them on the UI thread when the host
        /// calls back from another thread.
        /// </summary>
        private delegate void CallBackDelegate(CArgs Ca);

        /// <summary>
        /// Vertical position, in pixels, at which LoadPanel places the active panel on the form.
        /// </summary>
        private const int PnlTop = 130;

        /// <summary>
        /// Message id passed to PostMessage for every request this form sends.
        /// </summary>
        private const int SEND_INNERDATA_REQUEST = 16777221;

        /// <summary>
        /// Per-entry code that the card status check and the IP trunk time loop treat as success.
        /// </summary>
        private const int CODE_SUCCESS = -1;
        /// <summary>
        /// Result code that the CPU, card and PHS reset handlers and the card status ErrCode check
        /// treat as completion.
        /// </summary>
        private const int ACS_CODE_END = 4096;
        /// <summary>
        /// Checked only by the PHS result handler, where it produces the same warning text as the
        /// default branch.
        /// </summary>
        private const int ACSERR_MOTO = 4097;
        /// <summary>
        /// Every handler maps this code to the shared message M009 with an information icon.
        /// </summary>
        private const int ACSERR_UNIT = 4098;

        #endregion

        #region メンバ変数
        /// <summary>
        /// The panel currently parented to the form; LoadPanel moves it back into the first tab
        /// page before showing another one.
        /// </summary>
        private Panel NowPagePanel;
        /// <summary>
        /// Seeded from OPProperties on load and later updated by ProcMessage; Tooltip_show reads
        /// it.
        /// </summary>
        private bool ToolTipFlag;
        /// <summary>
        /// Appended directly to OPProperties.AppFullPath, so it must keep its leading backslash.
        /// </summary>
        private const string HELPFILE = @"\help\USERGUID.PDF";
        /// <summary>
        /// Id of the latest LISTREQUEST sent by any of the four flows; each send overwrites it, so
        /// a late reply to an earlier request fails the id check and is ignored.
        /// </summary>
        private string RequestID;
        /// <summary>
        /// Set only in InitializeMATPlugin; SendMessage and PostMessage dereference it, so that
        /// call must come before any request.
        /// </summary>
        private IMATBase ObjMATBase;
        /// <summary>
        /// Backing field for ChildWindowInstance; InitializeMATPlugin fills it with this form when
        /// it is still null.
        /// </summary>
        internal object _ChildWindowInstance;
        #endregion

        #region コントロール
        private IContainer components;
        private Label lblTitle;
        private ButtonEx btnAct;
        private TabControl tabDisp;
        private TabPage tabPage1;
        private Panel pnlCPU;
        private TabPage tabPage2;
        private GroupBox grpWarnning;
        private ComboBox cboKind;
        private Label lblWarning;
        private Label lblCPUWarningExp;
        private ToolTip toolTip;
        private PictureBox picWarningRight;
        private PictureBox picWarningLeft;
        private Panel pnlCard;
        private GroupBox grpCardWarnning;
        private PictureBox picCardWarningRight;
        private PictureBox picCardWarningLeft;
        private Label lblCardWarningExp;
        private Label lblCardWarning;
        private Label lblCardUnit;
        private ComboBox cboCardUnit;
        private ComboBox cboCardSlot;
        private Label lblCardSlot;
        private TabPage tabPage3;
        private Panel pnlIPTrunk;
        private ComboBox cboIPTrunkType;
        private Label lblIPTrunkType;
        private GroupBox grpIPTrunkWarnning;
        private PictureBox picIPTrunkWarningRight;
        private PictureBox picIPTrunkWarningLeft;
        private Label lblIPTrunkWarningExp;
        private Label lblIPTrunkWarning;
        private Label lblIPTrunkWarningConstruct;
        private Label lblIPTrunkWarningOperation;
        private TabPage tabPage4;
        private Panel pnlPhsModule;
        private GroupBox grpPhsModule;
        private PictureBox picPhsWarningRight;
        private PictureBox picPhsWarningLeft;
        private Label lblPhsWarningExp;
        private Label lblPhsWarning;
        private ComboBox cboPhsUnit;
        private Label lblPhsUnit;
        #endregion

        public SystemResetPlugin()
            : base()
        {
            // Builds every control before the host calls InitializeMATPlugin; the true status set
            // next is what that method returns.
            InitializeComponent();
            InitializeStatus = true;
        }

        /// <summary>
        /// フォームのロード
        /// </summary>
        private void SystemResetPlugin_Load(object sender, EventArgs e)
        {
            // InitControl later sets cboKind.SelectedIndex to 0, which raises SelectedIndexChanged
            // and calls LoadPanel(CPU) again; the second call only re-parents the same panel.
            LoadPanel(ScreenIndex.CPU);
            InitControl();
            ToolTipFlag = OPProperties.ToolTipActive;
        }

        #region 処理内容

        /// <summary>
        /// 実行ボタン押下
        /// </summary>
        private void btnAct_Click(object sender, EventArgs e)
        {
            // An empty account name is treated as not connected; the error is shown and nothing is
            // sent or disabled.
            if (OPProperties.ConnectAccount.Length == 0)
            {//接続していない
                string errorMessage = Message.GetMessage("E031");
                MessageBox.Show(this, errorMessage, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);//接続できませんでした
                return;
            }
            // The kind index selects the flow by ScreenIndex value; an index outside 0–3 falls
            // through and does nothing.
            switch (cboKind.SelectedIndex)
            {
                case (int)ScreenIndex.CPU:
                    PBXReset();
                    break;
                case (int)ScreenIndex.CARD:
                    ReadCardStatus();
                    break;
                case (int)ScreenIndex.IPTRUNK:
                    IPTrunkReset();
                    break;
                case (int)ScreenIndex.PHSMODULE:
                    PhsModuleReset();
                    break;
            }
        }

        /// <summary>
        /// 実行ボタン上にマウスカーソルを置いた時
        /// </summary>
        private void btnAct_MouseHover(object sender, EventArgs e)
        {
            // ツールチップの表示設定
            Tooltip_show();
        }

        /// <summary>
        /// ファンクションキー押下時のヘルプ
        /// </summary>
        private void SystemResetPlugin_KeyDown(object sender, KeyEventArgs e)
        {
            // ファンクションキー(F1),ヘルプの場合
            if (e.KeyCode == Keys.F1)
            {
                // Works from any child control because InitializeComponent sets KeyPreview, so the
                // form sees key presses first.
                NORREVO.Common.Help.DisplayHelp(OPProperties.AppFullPath + HELPFILE, GetLocalMsg("HELP000"));
            }
        }

        /// <summary>
        /// 画面選択変化時の処理
        /// </summary>
        private void cboKind_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Relies on the kind items being in ScreenIndex order, as InitControl adds them.
            LoadPanel((ScreenIndex)cboKind.SelectedIndex);
        }

        #region CPU再立ち上げ
        #region 実行命令送信

        /// <summary>
        /// CPU再立ち上げ
        /// </summary>
        private void PBXReset()
        {
            // The three-button box picks the mode: Yes sends "!", No sends "!+", and Cancel (the
            // default button) returns before anything is disabled or sent.
            string resetMode;
            string message = GetLocalMsg("MSG000");
            DialogResult result = MessageBox.Show(this, message, this.Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Information, MessageBoxDefaultButton.Button3);
            if (result == DialogResult.Yes)
            {
                resetMode = "!";
            }
            else if (result == DialogResult.No)
            {
                resetMode = "!+";
            }
            else
            {
                return;
            }

            //画面操作不可
            ScreenEnable(false, (int)ScreenIndex.CPU);

            // The screen is already disabled, so the button cannot start a second request; only
            // PBXResetResult re-enables it.
            LISTREQUEST lr = new LISTREQUEST();
            // Stored before posting so the callback can tell this reply from a stale one.
            RequestID = lr.RequestID;
            lr.AddtoList(resetMode, "");

            CArgs ca = new CArgs();
            ca.SetInArguments(PAM.NONDISP_INNERDATA_ACS, lr);
            // Returns immediately; PBXResetCallBack runs when the host answers, possibly on a
            // worker thread.
            PostMessage(SEND_INNERDATA_REQUEST, ca, PBXResetCallBack);
        }

        /// <summary>
        /// CPU再立ち上げのCallbackメソッド
        /// </summary>
        /// <param name="Ca"></param>
        public void PBXResetCallBack(CArgs Ca)
        {
            // Any exception from Invoke or from the result handler is discarded here and is not
            // passed back to the host.
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new CallBackDelegate(PBXResetResult), new object[] { Ca });
                }
                else
                {
                    PBXResetResult(Ca);
                }
            }
            catch
            {
                // nop
            }
        }

        #endregion

        #region メッセージ受信・設定処理

        /// <summary>
        /// CPU再立ち上げMETHOD
        /// </summary>
        private void PBXResetResult(CArgs Ca)
        {
            // The reply carries the same LISTREQUEST type back in Out[0].
            LISTREQUEST lr = (LISTREQUEST)Ca.Out[0];
            // A reply for a request that has since been superseded is ignored without touching the
            // screen.
            if (RequestID != lr.RequestID)
            {
                return;
            }
            //コントロールが削除されているとき
            if (this.IsDisposed) { return; }

            // Only the first entry's code decides the outcome.
            int resultNum = lr.MSGCode(0);
            string message;
            MessageBoxIcon icon;

            // ACS_CODE_END gives MSG002 and ACSERR_UNIT gives M009, both with an information icon;
            // any other code gives MSG001 with a warning icon. L000 fills the message in both
            // formatted cases.
            if (resultNum == ACS_CODE_END)
            {
                message = StringCheck.GetMessageString(GetLocalMsg("MSG002"), new string[] { GetLocalMsg("L000") });
                icon = MessageBoxIcon.Information;
            }
            else if (resultNum == ACSERR_UNIT)
            {
                message = Message.GetMessage("M009");
                icon = MessageBoxIcon.Information;
            }
            else
            {
                message = StringCheck.GetMessageString(GetLocalMsg("MSG001"), new string[] { GetLocalMsg("L000") });
                icon = MessageBoxIcon.Warning;
            }
            // The screen is re-enabled before the modal box, so controls are usable again whatever
            // the user does with the message.
            ScreenEnable(true, (int)ScreenIndex.CPU);

            MessageBox.Show(this, message, this.Text, MessageBoxButtons.OK, icon);
        }
        #endregion
        #endregion

        #region カード再立ち上げ
        #region 実行命令送信

        /// <summary>
        /// カードステータスを参照する
        /// </summary>
        private void ReadCardStatus()
        {
            //画面操作不可
            ScreenEnable(false, (int)ScreenIndex.CARD);
            // Step one of the card flow: query "@CLKC" for the selected unit. The reply decides
            // which confirmation to show before CardReset sends the actual reset.
            LISTREQUEST lr = new LISTREQUEST();
            RequestID = lr.RequestID;
            string unit = cboCardUnit.Text;
            lr.AddtoList(1, "@CLKC", unit);

            CArgs ca = new CArgs();
            ca.SetInArguments(PAM.NONDISP_INNERDATA_ACS, lr);
            PostMessage(SEND_INNERDATA_REQUEST, ca, ReadCardStatusCallBack);
        }

        /// <summary>
        /// Does its own thread hop by re-invoking itself on the UI thread; unlike the other
        /// callbacks it has no catch block around this.
        /// </summary>
        public void ReadCardStatusCallBack(CArgs ca)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => ReadCardStatusCallBack(ca)));
                return;
            }
            LISTREQUEST lr = (LISTREQUEST)ca.Out[0];
            if (RequestID != lr.RequestID)
            {
                return;
            }
            //コントロールが削除されているとき
            if (this.IsDisposed) { return; }
            // Checks the list's overall ErrCode rather than the first entry's MSGCode as the reset
            // handlers do.
            if (lr.ErrCode == ACSERR_UNIT)
            {
                ScreenEnable(true, (int)ScreenIndex.CARD);

                MessageBox.Show(this, Message.GetMessage("M009"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Any overall code other than ACS_CODE_END is reported as E002 and ends the card flow.
            if (lr.ErrCode != ACS_CODE_END)
            {
                ScreenEnable(true, (int)ScreenIndex.CARD);

                MessageBox.Show(this, Message.GetMessage("E002"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Entries are keyed by unit text plus a suffix; for unit "05" these are "051" and
            // "052". If either is missing, E002 is shown.
            CygnusFormat objUNITDInfo1 = lr.GetSDData("@CLKC", cboCardUnit.Text + "1"); ;
            CygnusFormat objUNITDInfo2 = lr.GetSDData("@CLKC", cboCardUnit.Text + "2");
            if (objUNITDInfo1 == null || objUNITDInfo2 == null)
            {
                ScreenEnable(true, (int)ScreenIndex.CARD);

                MessageBox.Show(this, Message.GetMessage("E002"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return ;
            }
            // kbn stays 0 unless an entry succeeded and its first two characters equal the slot
            // text. The third character then picks the value: entry 2 gives 6 for '2', 2 for '0',
            // 4 otherwise; entry 1 gives 5, 1 or 3. Entry 1 is checked last, so it wins when both
            // match. Example: slot "07", entry 2 "070…", entry 1 "072…" gives 5. A matching SDStr
            // needs at least three characters or Substring throws.
            int kbn = 0;
            //UNITD2: 有系
            if (objUNITDInfo2.MSGCode == CODE_SUCCESS
                && cboCardSlot.Text.Equals(objUNITDInfo2.SDStr.Substring(0, 2)))
            {
                if ("2".Equals(objUNITDInfo2.SDStr.Substring(2, 1)))
                {
                    kbn = 6;
                }
                else if ("0".Equals(objUNITDInfo2.SDStr.Substring(2, 1)))
                {
                    kbn = 2;
                }
                else
                {
                    kbn = 4;
                }
            }

            //UNITD1: 無系
            if (objUNITDInfo1.MSGCode == CODE_SUCCESS
                && cboCardSlot.Text.Equals(objUNITDInfo1.SDStr.Substring(0, 2)))
            {
                if ("2".Equals(objUNITDInfo1.SDStr.Substring(2, 1)))
                {
                    kbn = 5;
                }
                else if ("0".Equals(objUNITDInfo1.SDStr.Substring(2, 1)))
                {
                    kbn = 1;
                }
                else
                {
                    kbn = 3;
                }
            }
            // kbn 5 or 6 shows M032 and kbn 1 or 2 shows M031, with NO1 for 5 or 1 and NO2
            // otherwise. 0, 3 and 4 show M030. Literal backslash-r and backslash-n sequences in
            // the text become real line breaks. No is the default button.
            DialogResult result;
            //警告画面表示(KSU D:No.2/MPR(S)LT:畜系または KSU D:No.1/MPR(S)LT:有系で入力した場合)
            if (kbn == 5 || kbn == 6)
            {
                string message = Message.GetMessage("M032");
                result = MessageBox.Show(this, string.Format(message, kbn == 5 ? Message.GetMessage("NO1") : Message.GetMessage("NO2"), cboCardUnit.Text)
                    .Replace("\\r", "\r").Replace("\\n", "\n"), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2);
            }
            else if (kbn == 1 || kbn == 2)
            {
                string message = Message.GetMessage("M031");
                result = MessageBox.Show(this, string.Format(message, kbn == 1 ? Message.GetMessage("NO1") : Message.GetMessage("NO2"), cboCardUnit.Text)
                    .Replace("\\r", "\r").Replace("\\n", "\n"), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2);
            }
            else
            {
                result = MessageBox.Show(this, Message.GetMessage("M030"), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2);
            }

            // Declining re-enables the screen; accepting leaves it disabled until CardResetResult
            // finishes.
            if (result == DialogResult.No)
            {
                ScreenEnable(true, (int)ScreenIndex.CARD);
            }
            else
            {
                CardReset();
            }
        }

        /// <summary>
        /// カード再立ち上げ
        /// </summary>
        private void CardReset()
        {
            // Sent from inside the status callback, already on the UI thread; its new RequestID
            // replaces the status query's id.
            LISTREQUEST lr = new LISTREQUEST();
            RequestID = lr.RequestID;
            string unit = cboCardUnit.Text;
            string slot = cboCardSlot.Text;
            // Unit and slot are read from the combos again here, not carried over from the status
            // query.
            lr.AddtoList(2, "!CARD", unit, slot);

            CArgs ca = new CArgs();
            ca.SetInArguments(PAM.NONDISP_INNERDATA_ACS, lr);
            PostMessage(SEND_INNERDATA_REQUEST, ca, CardResetCallBack);
        }

        /// <summary>
        /// カード再立ち上げのCallbackメソッド
        /// </summary>
        /// <param name="Ca"></param>
        public void CardResetCallBack(CArgs Ca)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new CallBackDelegate(CardResetResult), new object[] { Ca });
                }
                else
                {
                    CardResetResult(Ca);
                }

            }
            catch
            {
                // nop
            }
        }

        #endregion

        #region メッセージ受信・設定処理

        /// <summary>
        /// カード再立ち上げの受信処理
        /// </summary>
        private void CardResetResult(CArgs Ca)
        {
            // Same checks as PBXResetResult; a reply for an older request is ignored.
            LISTREQUEST lr = (LISTREQUEST)Ca.Out[0];
            if (RequestID != lr.RequestID)
            {
                return;
            }
            //コントロールが削除されているとき
            if (this.IsDisposed) { return; }

            // Same code-to-message mapping as the CPU handler, with L001 filling the formatted
            // messages.
            int resultNum = lr.MSGCode(0);
            string message;
            MessageBoxIcon icon;

            if (resultNum == ACS_CODE_END)
            {
                message = StringCheck.GetMessageString(GetLocalMsg("MSG002"), new string[] { GetLocalMsg("L001") });
                icon = MessageBoxIcon.Information;
            }
            else if (resultNum == ACSERR_UNIT)
            {

                message = Message.GetMessage("M009");
                icon = MessageBoxIcon.Information;
            }
            else
            {
                message = StringCheck.GetMessageString(GetLocalMsg("MSG001"), new string[] { GetLocalMsg("L001") });
                icon = MessageBoxIcon.Warning;
            }
            ScreenEnable(true, (int)ScreenIndex.CARD);

            MessageBox.Show(this, message, this.Text, MessageBoxButtons.OK, icon);
        }

        #endregion
        #endregion

        #region IPトランク再立ち上げ
        #region 実行命令送信

        /// <summary>
        /// IPトランク再立ち上げ
        /// </summary>
        private void IPTrunkReset()
        {
            // Confirmation with No as the default; declining returns before the screen is
            // disabled.
            string message = StringCheck.GetMessageString(GetLocalMsg("MSG003"), new string[] { GetLocalMsg("L002") });
            DialogResult result = MessageBox.Show(this, message, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2);
            if (result == DialogResult.No)
            {
                return;
            }

            //画面操作不可
            ScreenEnable(false, (int)ScreenIndex.IPTRUNK);

            //時刻を取得
            LISTREQUEST lr = new LISTREQUEST();
            // Step one of the IP trunk flow queries two entries, "1" and "2";
            // IPTrunkGetDateTimeResult uses their replies to build the value sent with the reset.
            RequestID = lr.RequestID;
            // Both entries go in one list, so a single reply carries both values.
            lr.AddtoList("02", "1");
            lr.AddtoList("02", "2");

            CArgs ca = new CArgs();
            ca.SetInArguments(PAM.NONDISP_INNERDATA_ACS, lr);
            PostMessage(SEND_INNERDATA_REQUEST, ca, IPTrunkGetDateTimeCallBack);
        }

        /// <summary>
        /// 時刻取得リクエスト送信後の受信関数
        /// </summary>
        /// <param name="Ca"></param>
        public void IPTrunkGetDateTimeCallBack(CArgs Ca)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new CallBackDelegate(IPTrunkGetDateTimeResult), new object[] { Ca });
                }
                else
                {
                    IPTrunkGetDateTimeResult(Ca);
                }
            }
            catch
            {
                // nop
            }
        }
        #endregion

        #region メッセージ受信・設定処理

        /// <summary>
        /// 時刻取得リクエスト送信後の受信処理
        /// </summary>
        private void IPTrunkGetDateTimeResult(CArgs Ca)
        {
            LISTREQUEST lr = (LISTREQUEST)Ca.Out[0];
            if (RequestID != lr.RequestID)
            {
                return;
            }
            //コントロールが削除されているとき
            if (this.IsDisposed) { return; }

            string message = "";
            // Eight-character buffer. Entry "1" replaces its first four characters and entry "2"
            // its last four, each with SD characters 0–1 and 3–4. SD "12x34" from entry "1" gives
            // "12340000". An entry that never arrives leaves its half as zeros.
            string dateandtime = "00000000";
            MessageBoxIcon icon = MessageBoxIcon.Information;

            // Entries are processed in order; the first one whose code is not CODE_SUCCESS shows
            // its message and ends the flow, so no reset is sent.
            for (int i = 0; i < lr.Count; i++)
            {
                switch (lr.MSGCode(i))
                {
                    case CODE_SUCCESS:
                        if (lr.FD(i).ToString() == "1") //時
                        {
                            // SD must hold at least five characters or Substring throws.
                            dateandtime = lr.SD(i).Substring(0, 2) + lr.SD(i).Substring(3, 2) + dateandtime.Remove(0, 4);
                        }
                        else if (lr.FD(i).ToString() == "2") //分
                        {
                            dateandtime = dateandtime.Remove(4, 4) + lr.SD(i).Substring(0, 2) + lr.SD(i).Substring(3, 2);
                        }
                        break;
                    // This message is shown by the check below, which runs for every non-success
                    // code.
                    case ACSERR_UNIT:
                        message = Message.GetMessage("M009");
                        icon = MessageBoxIcon.Information;
                        break;
                    default:
                        message = StringCheck.GetMessageString(GetLocalMsg("MSG001"), new string[] { GetLocalMsg("L002") });
                        icon = MessageBoxIcon.Warning;
                        break;
                }
                if (lr.MSGCode(i) != CODE_SUCCESS)
                {
                    ScreenEnable(true, (int)ScreenIndex.IPTRUNK);

                    MessageBox.Show(this, message, this.Text, MessageBoxButtons.OK, icon);
                    return;
                }
            }

            // Step two: a new request whose id replaces the time query's, so only this reset's
            // reply will be accepted.
            LISTREQUEST nextlr = new LISTREQUEST();
            RequestID = nextlr.RequestID;
            // Index 0 sends "00" and any other index sends "01", matching which warning label
            // cboIPTrunkType_SelectedIndexChanged shows.
            if (cboIPTrunkType.SelectedIndex == 0)//構成要求
            {
                nextlr.AddtoList(2, "E05", "00", dateandtime);
            }
            else //運用要求
            {
                nextlr.AddtoList(2, "E05", "01", dateandtime);
            }

            CArgs nextca = new CArgs();
            nextca.SetInArguments(PAM.NONDISP_INNERDATA_ACS, nextlr);
            PostMessage(SEND_INNERDATA_REQUEST, nextca, IPTrunkResetCallBack);
        }
        /// <summary>
        /// IPトランク再立ち上げのCallbackメソッド
        /// </summary>
        /// <param name="Ca"></param>
        public void IPTrunkResetCallBack(CArgs Ca)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new CallBackDelegate(IPTrunkResetResult), new object[] { Ca });
                }
                else
                {
                    IPTrunkResetResult(Ca);
                }
            }
            catch
            {
                // nop
            }
        }
        /// <summary>
        /// IPトランク再立ち上げMETHOD
        /// </summary>
        private void IPTrunkResetResult(CArgs Ca)
        {
            LISTREQUEST lr = (LISTREQUEST)Ca.Out[0];
            if (RequestID != lr.RequestID)
            {
                return;
            }
            //コントロールが削除されているとき
            if (this.IsDisposed) { return; }

            int resultNum = lr.MSGCode(0);
            string message;
            MessageBoxIcon icon;

            // This handler treats result code 0 as success, not ACS_CODE_END as the other reset
            // handlers do.
            if (resultNum == 0x00)//0が成功
            {
                message = StringCheck.GetMessageString(GetLocalMsg("MSG004"),new string[]{GetLocalMsg("L002")});
                icon = MessageBoxIcon.Information;
            }
            else if (resultNum == ACSERR_UNIT)
            {
                message = Message.GetMessage("M009");
                icon = MessageBoxIcon.Information;
            }
            else
            {
                // Any code other than 0 or ACSERR_UNIT gives MSG001 with L002 and a warning icon.
                message = StringCheck.GetMessageString(GetLocalMsg("MSG001"), new string[] { GetLocalMsg("L002") });
                icon = MessageBoxIcon.Warning;
            }
            ScreenEnable(true, (int)ScreenIndex.IPTRUNK);

            MessageBox.Show(this, message, this.Text, MessageBoxButtons.OK, icon);
        }

        #endregion
        #endregion

        #region PHSモジュール再立ち上げ
        #region 実行命令送信

        /// <summary>
        /// PHSモジュール再立ち上げ
        /// </summary>
        private void PhsModuleReset()
        {
            //警告画面
            string message = StringCheck.GetMessageString(GetLocalMsg("MSG003"),new string[]{GetLocalMsg("L003")});
            // Confirmation with No as the default; declining returns before the screen is
            // disabled.
            DialogResult result = MessageBox.Show(this, message, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2);
            if (result == DialogResult.No)
            {
                return;
            }

            //画面操作不可
            ScreenEnable(false, (int)ScreenIndex.PHSMODULE);

            //実行命令送信
            string unit = cboPhsUnit.Text;
            //Listの設定
            LISTREQUEST lr = new LISTREQUEST();
            RequestID = lr.RequestID;
            // The unit text comes from cboPhsUnit, filled with "01"–"50" in InitControl.
            lr.AddtoList(2, "!PHS", unit);

            CArgs ca = new CArgs();
            ca.SetInArguments(PAM.NONDISP_INNERDATA_ACS, lr);
            PostMessage(SEND_INNERDATA_REQUEST, ca, PhsModuleResetCallBack);
        }

        /// <summary>
        /// PHSモジュール再立ち上げのCallbackメソッド
        /// </summary>
        /// <param name="Ca"></param>
        public void PhsModuleResetCallBack(CArgs Ca)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    // Calls the handler whose name is spelled PhsModuleResetesult.
                    this.Invoke(new CallBackDelegate(PhsModuleResetesult), new object[] { Ca });
                }
                else
                {
                    PhsModuleResetesult(Ca);
                }
            }
            catch
            {
                // nop
            }
        }

        #endregion

        #region メッセージ受信・設定処理

        /// <summary>
        /// PHSモジュール再立ち上げ受信処理
        /// </summary>
        /// <param name="ca"></param>
        private void PhsModuleResetesult(CArgs ca)
        {
            LISTREQUEST lr = (LISTREQUEST)ca.Out[0];
            if (RequestID != lr.RequestID)
            {
                return;
            }
            //コントロールが削除されているとき
            if (this.IsDisposed) { return; }

            int resultNum = lr.MSGCode(0);
            string message = "";
            MessageBoxIcon icon;

            // ACS_CODE_END gives MSG002 and ACSERR_UNIT gives M009; ACSERR_MOTO and every other
            // code give the same MSG001 warning, with L003 filling the formatted messages.
            if (ACS_CODE_END == resultNum)
            {
                message = StringCheck.GetMessageString(GetLocalMsg("MSG002"), new string[] { GetLocalMsg("L003") });
                icon = MessageBoxIcon.Information;
            }
            else if (ACSERR_MOTO == resultNum)
            {
                message = StringCheck.GetMessageString(GetLocalMsg("MSG001"), new string[] { GetLocalMsg("L003") });
                icon = MessageBoxIcon.Warning;
            }
            else if (ACSERR_UNIT == resultNum)
            {
                message = Message.GetMessage("M009");
                icon = MessageBoxIcon.Information;
            }
            else
            {
                message = StringCheck.GetMessageString(GetLocalMsg("MSG001"), new string[] { GetLocalMsg("L003") });
                icon = MessageBoxIcon.Warning;
            }
            ScreenEnable(true, (int)ScreenIndex.PHSMODULE);

            MessageBox.Show(message, this.Text, MessageBoxButtons.OK, icon);
        }

        #endregion
        #endregion

        #region 共通処理
        /// <summary>
        /// ローカルリソースのMessageの取得
        /// </summary>
        /// <param name="Key"></param>
        /// <returns></returns>
        private string GetLocalMsg(string Key)
        {
            // ResourceManager.GetString returns null for an unknown key, so a missing resource
            // yields null text rather than an exception.
            ResourceManager resources = MAT.Application.Properties.Resources.ResourceManager;

            return resources.GetString(Key);
        }
        /// <summary>
        /// コントロールの初期化
        /// </summary>
        private void InitControl()
        {
            // Item order must match ScreenIndex, because btnAct_Click and LoadPanel cast the
            // selected index directly.
            cboKind.Items.Clear();
            cboKind.Items.Add(GetLocalMsg("L004"));    //CPU
            cboKind.Items.Add(GetLocalMsg("L005"));    //カード
            cboKind.Items.Add(GetLocalMsg("L006"));    //IPトランク

            //国外は使用不可
            if ("JA".Equals(Message.GetMessage("MARKET").ToUpper()))
            {
                cboKind.Items.Add(GetLocalMsg("L007"));    //PHSモジュール
            }
            // "d2" pads to two digits, so 7 becomes "07"; the card status check compares the slot
            // text against two-character prefixes and builds entry keys from the unit text.
            for (int i = 1; i <= 50; i++)
            {
                cboCardUnit.Items.Add(i.ToString("d2"));
                cboPhsUnit.Items.Add(i.ToString("d2"));
            }
            for (int i = 1; i <= 18; i++)
            {
                cboCardSlot.Items.Add(i.ToString("d2"));
            }

            // Setting these indexes raises the change handlers: cboKind calls LoadPanel(CPU), and
            // cboIPTrunkType index 0 shows the construct warning label.
            cboKind.SelectedIndex = 0;
            cboCardUnit.SelectedIndex = 0;
            cboCardSlot.SelectedIndex = 0;
            cboIPTrunkType.SelectedIndex = 0;
            cboPhsUnit.SelectedIndex = 0;
        }
        /// <summary>
        /// 画面のパネルを設定する
        /// </summary>
        private void LoadPanel(ScreenIndex Page)
        {
            // The previous panel is returned to the first tab page whatever its original tab, so
            // the hidden tab control only holds panels that are not shown.
            if (NowPagePanel != null)
            {
                NowPagePanel.Parent = tabDisp.TabPages[0];
            }
            switch (Page)
            {
                case ScreenIndex.CPU:
                    NowPagePanel = pnlCPU;
                    break;
                case ScreenIndex.CARD:
                    NowPagePanel = pnlCard;
                    break;
                case ScreenIndex.IPTRUNK:
                    NowPagePanel = pnlIPTrunk;
                    break;
                case ScreenIndex.PHSMODULE:
                    NowPagePanel = pnlPhsModule;
                    break;
            }
            // Re-parenting moves the panel out of the tab control onto the form itself.
            NowPagePanel.Parent = this;
            NowPagePanel.Location = new Point(0, PnlTop);
        }

        /// <summary>
        /// 指定したindexのページの画面入力可/不可を切り替える（処理開始時、終了時に使用）
        /// </summary>
        /// <param name="flag">画面入力可/不可</param>
        /// <param name="Index">処理中の機能のindex</param>
        private void ScreenEnable(bool flag, int Index)
        {
            // The action button and kind selector are always toggled, but only the panel for Index
            // changes, so other panels keep their state.
            btnAct.Enabled = flag;
            cboKind.Enabled = flag;
            switch (Index)
            {
                case (int)ScreenIndex.CPU:
                    pnlCPU.Enabled = flag;
                    break;
                case (int)ScreenIndex.CARD:
                    pnlCard.Enabled = flag;
                    break;
                case (int)ScreenIndex.IPTRUNK:
                    pnlIPTrunk.Enabled = flag;
                    break;
                case (int)ScreenIndex.PHSMODULE:
                    pnlPhsModule.Enabled = flag;
                    break;
            }
        }

        #region ToolTip関係

        /// <summary>
        /// MATに対するToolTipの表示/非表示設定処理
        /// </summary>
        private void Tooltip_show()
        {
            // When the flag is on, the tooltip is deactivated first if already active and then
            // reactivated; when off, it is deactivated. Errors are ignored.
            if (toolTip != null)
            {
                try
                {
                    // on
                    if (ToolTipFlag)
                    {
                        if (toolTip.Active)
                            toolTip.Active = false;

                        toolTip.Active = true;
                    }
                    else
                    {
                        toolTip.Active = false;
                    }
                }
                catch
                {
                    // nop
                }
            }
        }
        #endregion

        #region 各画面のvalueChange
        #region IP
        /// <summary>
        /// IPトランク再立ち上げの再立ち上げ方法
        /// の正しく表示を行うため
        /// </summary>
        private void cboIPTrunkType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 1 shows the operation warning and any other index shows the construct warning,
            // so exactly one of the two labels is visible.
            if (cboIPTrunkType.SelectedIndex == 1)
            {
                this.lblIPTrunkWarningConstruct.Visible = false;
                this.lblIPTrunkWarningOperation.Visible = true;
            }
            else
            {
                this.lblIPTrunkWarningOperation.Visible = false;
                this.lblIPTrunkWarningConstruct.Visible = true;
            }
        }
        #endregion
        #endregion
        #endregion
        #endregion
        #region IPlugin Members

        /// <summary>
        /// Starts true and the constructor sets it true again; InitializeMATPlugin returns it as
        /// the initialization result.
        /// </summary>
        internal bool _InitializeStatus = true;

        /// <summary>
        /// Stores the host base for all later messaging and registers this form as the child window
        /// only when none is set yet.
        /// </summary>
        private bool InitializeMATPlugin(IMATBase Base)
        {
            ObjMATBase = Base;
            if (ChildWindowInstance == null)
                ChildWindowInstance = this;

            return InitializeStatus;
        }

        /// <summary>
        /// Forwards to the host base; it throws if InitializeMATPlugin has not stored ObjMATBase.
        /// </summary>
        private void SendMessage(int message, ref CArgs args)
        {
            ObjMATBase.SendMessage(message, ref args);
        }

        /// <summary>
        /// The callback is kept by the host and called when the reply arrives; this form's
        /// callbacks handle the thread switch themselves.
        /// </summary>
        private void PostMessage(int message, CArgs args, CallBack callBack)
        {
            ObjMATBase.PostMessage(message, args, callBack);
        }

        private object GetChildWindowInstance()
        {
            return ChildWindowInstance;
        }

        private object ChildWindowInstance
        {
            get
            {
                return _ChildWindowInstance;
            }
            set
            {
                _ChildWindowInstance = value;
            }
        }

        private bool InitializeStatus
        {
            get
            {
                return _InitializeStatus;
            }
            set
            {
                _InitializeStatus = value;
            }
        }

        //MessageCallBack時のDisposedチェック<#1616>
        private bool AddToControl(Control c, Control obj)
        {
            // Always returns true. When marshalled to the UI thread, failures of Controls.Add are
            // swallowed; on the direct path they propagate.
            bool ret = true;
            if (c.InvokeRequired)
            {
                c.Invoke(new MethodInvoker(() =>
                {
                    try
                    {
                        c.Controls.Add(obj);
                    }
                    catch
                    {
                    }
                }));

            }
            else
            {
                c.Controls.Add(obj);
            }
            return ret;
        }

        //MessageCallBack時のInvokeRequired判定処理
        //<#1616>
        private void ExecMethod(object obj, string name, params object[] args)
        {
            // Calls a public or non-public instance method by name via reflection, on the UI
            // thread if needed; any failure, including an unknown name, is discarded.
            if (this.InvokeRequired)
            {
                try
                {
                    this.Invoke(new MethodInvoker(() => obj.GetType().InvokeMember(
                                    name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod,
                                    null, obj, args)));
                }
                catch
                {
                }
            }
            else
            {
                try
                {
                    obj.GetType().InvokeMember(
                                           name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod,
                                           null, obj, args);
                }
                catch
                {
                }
            }
        }

        //MessageCallBack時のInvokeRequired判定処理<#1616>
        private void InitComponent()
        {
            // Re-runs InitializeComponent on the UI thread when called from elsewhere; exceptions
            // from either path are discarded.
            if (this.InvokeRequired)
            {
                try
                {
                    this.Invoke(new MethodInvoker(() => this.InitializeComponent()));
                }
                catch
                {
                }
            }
            else
            {
                try
                {
                    this.InitializeComponent();
                }
                catch
                {
                }
            }
        }
        #endregion

        /// <summary>
        /// Only TOOL_TIP_FLAG is handled: args.In[0] must be a bool or the cast throws. Every other
        /// message is ignored.
        /// </summary>
        public void ProcMessage(MAT.Events.Plugin message, ref CArgs args)
        {
            switch (message)
            {
                case MAT.Events.Plugin.TOOL_TIP_FLAG:
                    ToolTipFlag = (bool)args.In[0];
                    break;
            }
            return;
        }

        #region 画面レイアウト

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns the ToolTip, so disposing it releases the tooltip before the form's
            // own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// コントロールの生成と配置
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SystemResetPlugin));
            this.lblTitle = new System.Windows.Forms.Label();
            this.tabDisp = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.pnlCPU = new System.Windows.Forms.Panel();
            this.grpWarnning = new System.Windows.Forms.GroupBox();
            this.picWarningRight = new System.Windows.Forms.PictureBox();
            this.picWarningLeft = new System.Windows.Forms.PictureBox();
            this.lblCPUWarningExp = new System.Windows.Forms.Label();
            this.lblWarning = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.pnlCard = new System.Windows.Forms.Panel();
            this.cboCardSlot = new System.Windows.Forms.ComboBox();
            this.lblCardSlot = new System.Windows.Forms.Label();
            this.cboCardUnit = new System.Windows.Forms.ComboBox();
            this.lblCardUnit = new System.Windows.Forms.Label();
            this.grpCardWarnning = new System.Windows.Forms.GroupBox();
            this.picCardWarningRight = new System.Windows.Forms.PictureBox();
            this.picCardWarningLeft = new System.Windows.Forms.PictureBox();
            this.lblCardWarningExp = new System.Windows.Forms.Label();
            this.lblCardWarning = new System.Windows.Forms.Label();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.pnlIPTrunk = new System.Windows.Forms.Panel();
            this.cboIPTrunkType = new System.Windows.Forms.ComboBox();
            this.lblIPTrunkType = new System.Windows.Forms.Label();
            this.lblIPTrunkWarningOperation = new System.Windows.Forms.Label();
            this.lblIPTrunkWarningConstruct = new System.Windows.Forms.Label();
            this.grpIPTrunkWarnning = new System.Windows.Forms.GroupBox();
            this.picIPTrunkWarningRight = new System.Windows.Forms.PictureBox();
            this.picIPTrunkWarningLeft = new System.Windows.Forms.PictureBox();
            this.lblIPTrunkWarningExp = new System.Windows.Forms.Label();
            this.lblIPTrunkWarning = new System.Windows.Forms.Label();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.pnlPhsModule = new System.Windows.Forms.Panel();
            this.grpPhsModule = new System.Windows.Forms.GroupBox();
            this.picPhsWarningRight = new System.Windows.Forms.PictureBox();
            this.picPhsWarningLeft = new System.Windows.Forms.PictureBox();
            this.lblPhsWarningExp = new System.Windows.Forms.Label();
            this.lblPhsWarning = new System.Windows.Forms.Label();
            this.cboPhsUnit = new System.Windows.Forms.ComboBox();
            this.lblPhsUnit = new System.Windows.Forms.Label();
            this.cboKind = new System.Windows.Forms.ComboBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.btnAct = new NORREVO.Common.Controls.ButtonEx();
            this.tabDisp.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.pnlCPU.SuspendLayout();
            this.grpWarnning.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picWarningRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picWarningLeft)).BeginInit();
            this.tabPage2.SuspendLayout();
            this.pnlCard.SuspendLayout();
            this.grpCardWarnning.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCardWarningRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCardWarningLeft)).BeginInit();
            this.tabPage3.SuspendLayout();
            this.pnlIPTrunk.SuspendLayout();
            this.grpIPTrunkWarnning.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picIPTrunkWarningRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picIPTrunkWarningLeft)).BeginInit();
            this.tabPage4.SuspendLayout();
            this.pnlPhsModule.SuspendLayout();
            this.grpPhsModule.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPhsWarningRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPhsWarningLeft)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.Name = "lblTitle";
            // 
            // tabDisp
            // 
            this.tabDisp.Controls.Add(this.tabPage1);
            this.tabDisp.Controls.Add(this.tabPage2);
            this.tabDisp.Controls.Add(this.tabPage3);
            this.tabDisp.Controls.Add(this.tabPage4);
            resources.ApplyResources(this.tabDisp, "tabDisp");
            this.tabDisp.Name = "tabDisp";
            this.tabDisp.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.pnlCPU);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // pnlCPU
            // 
            this.pnlCPU.Controls.Add(this.grpWarnning);
            resources.ApplyResources(this.pnlCPU, "pnlCPU");
            this.pnlCPU.Name = "pnlCPU";
            // 
            // grpWarnning
            // 
            this.grpWarnning.Controls.Add(this.picWarningRight);
            this.grpWarnning.Controls.Add(this.picWarningLeft);
            this.grpWarnning.Controls.Add(this.lblCPUWarningExp);
            this.grpWarnning.Controls.Add(this.lblWarning);
            resources.ApplyResources(this.grpWarnning, "grpWarnning");
            this.grpWarnning.Name = "grpWarnning";
            this.grpWarnning.TabStop = false;
            // 
            // picWarningRight
            // 
            resources.ApplyResources(this.picWarningRight, "picWarningRight");
            this.picWarningRight.Name = "picWarningRight";
            this.picWarningRight.TabStop = false;
            // 
            // picWarningLeft
            // 
            resources.ApplyResources(this.picWarningLeft, "picWarningLeft");
            this.picWarningLeft.Name = "picWarningLeft";
            this.picWarningLeft.TabStop = false;
            // 
            // lblCPUWarningExp
            // 
            resources.ApplyResources(this.lblCPUWarningExp, "lblCPUWarningExp");
            this.lblCPUWarningExp.Name = "lblCPUWarningExp";
            // 
            // lblWarning
            // 
            resources.ApplyResources(this.lblWarning, "lblWarning");
            this.lblWarning.Name = "lblWarning";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.pnlCard);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // pnlCard
            // 
            this.pnlCard.Controls.Add(this.cboCardSlot);
            this.pnlCard.Controls.Add(this.lblCardSlot);
            this.pnlCard.Controls.Add(this.cboCardUnit);
            this.pnlCard.Controls.Add(this.lblCardUnit);
            this.pnlCard.Controls.Add(this.grpCardWarnning);
            resources.ApplyResources(this.pnlCard, "pnlCard");
            this.pnlCard.Name = "pnlCard";
            // 
            // cboCardSlot
            // 
            this.cboCardSlot.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCardSlot.FormattingEnabled = true;
            resources.ApplyResources(this.cboCardSlot, "cboCardSlot");
            this.cboCardSlot.Name = "cboCardSlot";
            // 
            // lblCardSlot
            // 
            resources.ApplyResources(this.lblCardSlot, "lblCardSlot");
            this.lblCardSlot.Name = "lblCardSlot";
            // 
            // cboCardUnit
            // 
            this.cboCardUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCardUnit.FormattingEnabled = true;
            resources.ApplyResources(this.cboCardUnit, "cboCardUnit");
            this.cboCardUnit.Name = "cboCardUnit";
            // 
            // lblCardUnit
            // 
            resources.ApplyResources(this.lblCardUnit, "lblCardUnit");
            this.lblCardUnit.Name = "lblCardUnit";
            // 
            // grpCardWarnning
            // 
            this.grpCardWarnning.Controls.Add(this.picCardWarningRight);
            this.grpCardWarnning.Controls.Add(this.picCardWarningLeft);
            this.grpCardWarnning.Controls.Add(this.lblCardWarningExp);
            this.grpCardWarnning.Controls.Add(this.lblCardWarning);
            resources.ApplyResources(this.grpCardWarnning, "grpCardWarnning");
            this.grpCardWarnning.Name = "grpCardWarnning";
            this.grpCardWarnning.TabStop = false;
            // 
            // picCardWarningRight
            // 
            resources.ApplyResources(this.picCardWarningRight, "picCardWarningRight");
            this.picCardWarningRight.Name = "picCardWarningRight";
            this.picCardWarningRight.TabStop = false;
            // 
            // picCardWarningLeft
            // 
            resources.ApplyResources(this.picCardWarningLeft, "picCardWarningLeft");
            this.picCardWarningLeft.Name = "picCardWarningLeft";
            this.picCardWarningLeft.TabStop = false;
            // 
            // lblCardWarningExp
            // 
            resources.ApplyResources(this.lblCardWarningExp, "lblCardWarningExp");
            this.lblCardWarningExp.Name = "lblCardWarningExp";
            // 
            // lblCardWarning
            // 
            resources.ApplyResources(this.lblCardWarning, "lblCardWarning");
            this.lblCardWarning.Name = "lblCardWarning";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.pnlIPTrunk);
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // pnlIPTrunk
            // 
            this.pnlIPTrunk.Controls.Add(this.cboIPTrunkType);
            this.pnlIPTrunk.Controls.Add(this.lblIPTrunkType);
            this.pnlIPTrunk.Controls.Add(this.lblIPTrunkWarningOperation);
            this.pnlIPTrunk.Controls.Add(this.lblIPTrunkWarningConstruct);
            this.pnlIPTrunk.Controls.Add(this.grpIPTrunkWarnning);
            resources.ApplyResources(this.pnlIPTrunk, "pnlIPTrunk");
            this.pnlIPTrunk.Name = "pnlIPTrunk";
            // 
            // cboIPTrunkType
            // 
            this.cboIPTrunkType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboIPTrunkType.FormattingEnabled = true;
            this.cboIPTrunkType.Items.AddRange(new object[] {
            resources.GetString("cboIPTrunkType.Items"),
            resources.GetString("cboIPTrunkType.Items1")});
            resources.ApplyResources(this.cboIPTrunkType, "cboIPTrunkType");
            this.cboIPTrunkType.Name = "cboIPTrunkType";
            this.cboIPTrunkType.SelectedIndexChanged += new System.EventHandler(this.cboIPTrunkType_SelectedIndexChanged);
            // 
            // lblIPTrunkType
            // 
            resources.ApplyResources(this.lblIPTrunkType, "lblIPTrunkType");
            this.lblIPTrunkType.Name = "lblIPTrunkType";
            // 
            // lblIPTrunkWarningOperation
            // 
            resources.ApplyResources(this.lblIPTrunkWarningOperation, "lblIPTrunkWarningOperation");
            this.lblIPTrunkWarningOperation.Name = "lblIPTrunkWarningOperation";
            // 
            // lblIPTrunkWarningConstruct
            // 
            resources.ApplyResources(this.lblIPTrunkWarningConstruct, "lblIPTrunkWarningConstruct");
            this.lblIPTrunkWarningConstruct.Name = "lblIPTrunkWarningConstruct";
            // 
            // grpIPTrunkWarnning
            // 
            this.grpIPTrunkWarnning.Controls.Add(this.picIPTrunkWarningRight);
            this.grpIPTrunkWarnning.Controls.Add(this.picIPTrunkWarningLeft);
            this.grpIPTrunkWarnning.Controls.Add(this.lblIPTrunkWarningExp);
            this.grpIPTrunkWarnning.Controls.Add(this.lblIPTrunkWarning);
            resources.ApplyResources(this.grpIPTrunkWarnning, "grpIPTrunkWarnning");
            this.grpIPTrunkWarnning.Name = "grpIPTrunkWarnning";
            this.grpIPTrunkWarnning.TabStop = false;
            // 
            // picIPTrunkWarningRight
            // 
            resources.ApplyResources(this.picIPTrunkWarningRight, "picIPTrunkWarningRight");
            this.picIPTrunkWarningRight.Name = "picIPTrunkWarningRight";
            this.picIPTrunkWarningRight.TabStop = false;
            // 
            // picIPTrunkWarningLeft
            // 
            resources.ApplyResources(this.picIPTrunkWarningLeft, "picIPTrunkWarningLeft");
            this.picIPTrunkWarningLeft.Name = "picIPTrunkWarningLeft";
            this.picIPTrunkWarningLeft.TabStop = false;
            // 
            // lblIPTrunkWarningExp
            // 
            resources.ApplyResources(this.lblIPTrunkWarningExp, "lblIPTrunkWarningExp");
            this.lblIPTrunkWarningExp.Name = "lblIPTrunkWarningExp";
            // 
            // lblIPTrunkWarning
            // 
            resources.ApplyResources(this.lblIPTrunkWarning, "lblIPTrunkWarning");
            this.lblIPTrunkWarning.Name = "lblIPTrunkWarning";
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.pnlPhsModule);
            resources.ApplyResources(this.tabPage4, "tabPage4");
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // pnlPhsModule
            // 
            this.pnlPhsModule.Controls.Add(this.grpPhsModule);
            this.pnlPhsModule.Controls.Add(this.cboPhsUnit);
            this.pnlPhsModule.Controls.Add(this.lblPhsUnit);
            resources.ApplyResources(this.pnlPhsModule, "pnlPhsModule");
            this.pnlPhsModule.Name = "pnlPhsModule";
            // 
            // grpPhsModule
            // 
            this.grpPhsModule.Controls.Add(this.picPhsWarningRight);
            this.grpPhsModule.Controls.Add(this.picPhsWarningLeft);
            this.grpPhsModule.Controls.Add(this.lblPhsWarningExp);
            this.grpPhsModule.Controls.Add(this.lblPhsWarning);
            resources.ApplyResources(this.grpPhsModule, "grpPhsModule");
            this.grpPhsModule.Name = "grpPhsModule";
            this.grpPhsModule.TabStop = false;
            // 
            // picPhsWarningRight
            // 
            resources.ApplyResources(this.picPhsWarningRight, "picPhsWarningRight");
            this.picPhsWarningRight.Name = "picPhsWarningRight";
            this.picPhsWarningRight.TabStop = false;
            // 
            // picPhsWarningLeft
            // 
            resources.ApplyResources(this.picPhsWarningLeft, "picPhsWarningLeft");
            this.picPhsWarningLeft.Name = "picPhsWarningLeft";
            this.picPhsWarningLeft.TabStop = false;
            // 
            // lblPhsWarningExp
            // 
            resources.ApplyResources(this.lblPhsWarningExp, "lblPhsWarningExp");
            this.lblPhsWarningExp.Name = "lblPhsWarningExp";
            // 
            // lblPhsWarning
            // 
            resources.ApplyResources(this.lblPhsWarning, "lblPhsWarning");
            this.lblPhsWarning.Name = "lblPhsWarning";
            // 
            // cboPhsUnit
            // 
            this.cboPhsUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPhsUnit.FormattingEnabled = true;
            resources.ApplyResources(this.cboPhsUnit, "cboPhsUnit");
            this.cboPhsUnit.Name = "cboPhsUnit";
            // 
            // lblPhsUnit
            // 
            resources.ApplyResources(this.lblPhsUnit, "lblPhsUnit");
            this.lblPhsUnit.Name = "lblPhsUnit";
            // 
            // cboKind
            // 
            this.cboKind.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboKind.FormattingEnabled = true;
            resources.ApplyResources(this.cboKind, "cboKind");
            this.cboKind.Name = "cboKind";
            this.cboKind.SelectedIndexChanged += new System.EventHandler(this.cboKind_SelectedIndexChanged);
            // 
            // toolTip
            // 
            this.toolTip.IsBalloon = true;
            // 
            // btnAct
            // 
            this.btnAct.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btnAct, "btnAct");
            this.btnAct.Name = "btnAct";
            this.toolTip.SetToolTip(this.btnAct, resources.GetString("btnAct.ToolTip"));
            this.btnAct.UseVisualStyleBackColor = true;
            this.btnAct.Click += new System.EventHandler(this.btnAct_Click);
            this.btnAct.MouseHover += new System.EventHandler(this.btnAct_MouseHover);
            // 
            // SystemResetPlugin
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cboKind);
            this.Controls.Add(this.tabDisp);
            this.Controls.Add(this.btnAct);
            this.Controls.Add(this.lblTitle);
            this.KeyPreview = true;
            this.Name = "SystemResetPlugin";
            this.Load += new System.EventHandler(this.SystemResetPlugin_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SystemResetPlugin_KeyDown);
            this.tabDisp.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.pnlCPU.ResumeLayout(false);
            this.grpWarnning.ResumeLayout(false);
            this.grpWarnning.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picWarningRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picWarningLeft)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.pnlCard.ResumeLayout(false);
            this.pnlCard.PerformLayout();
            this.grpCardWarnning.ResumeLayout(false);
            this.grpCardWarnning.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCardWarningRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCardWarningLeft)).EndInit();
            this.tabPage3.ResumeLayout(false);
            this.pnlIPTrunk.ResumeLayout(false);
            this.pnlIPTrunk.PerformLayout();
            this.grpIPTrunkWarnning.ResumeLayout(false);
            this.grpIPTrunkWarnning.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picIPTrunkWarningRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picIPTrunkWarningLeft)).EndInit();
            this.tabPage4.ResumeLayout(false);
            this.pnlPhsModule.ResumeLayout(false);
            this.pnlPhsModule.PerformLayout();
            this.grpPhsModule.ResumeLayout(false);
            this.grpPhsModule.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPhsWarningRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPhsWarningLeft)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}

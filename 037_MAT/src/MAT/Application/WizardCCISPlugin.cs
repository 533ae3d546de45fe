/*
 * Runs a two-branch wizard, one for IP trunks and one for TDM trunks, each moving through a basic
 * page, a number plan page, an option page and a confirm page. ShowPanel swaps the visible page by
 * reparenting panels, and it records currentPage, which the shared Back, Apply, Completion, Export
 * and Clear handlers use to pick the IP or TDM branch. Read buttons and LoadIP start reads from
 * the connected system, and the Next handlers validate and zero-pad the input and then build the
 * command list shown for confirmation. Combo items and option buttons carry a setting value taken
 * from their display text by getSdFromSdString, with defaults recognised by the resource mark
 * L1000. The constructor must build the option arrays before Load runs InitControl, and actionFlag
 * tracks whether the confirmed commands have been handled.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using System.Text;
using System.Drawing;

using MAT.CustomControl;
using NORREVO;
using NORREVO.Common;
using PCPRO.CommonEnum;

using MAT.Interface;

using WizardCCIS.Properties;

using Message = NORREVO.Common.Message;
using Help = NORREVO.Common.Help;

namespace MAT.Application
{
    public partial class WizardCCISPlugin : MATPluginForm, IPlugin, IMATPluginBase
    {
        private string _reqID = string.Empty;

        public WizardCCISPlugin()
        {
            // The market check ignores case because of ToUpper, so "ja" also sets the flag.
            // JA_FLAG must be set before SetInitializeControls runs, since that method reads it to
            // hide controls.
            if ("JA".Equals(Message.GetMessage("MARKET").ToUpper()))
            {
                JA_FLAG = true;
            }
            else
            {
                JA_FLAG = false;
            }
            InitializeComponent();
            InitializeStatus = true;
            // This builds ipOptionCmdArray and tdmOptionCmdArray before the form loads.
            // WizardCCISPlugin_Load then calls InitControl, which loops over both arrays, so this
            // call must come first.
            SetInitializeControls();

        }
        #region
        /// <summary>
        /// フォームロード処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WizardCCISPlugin_Load(object sender, EventArgs e)
        {
            // Fills the fixed combo lists once. Each list gets a leading empty entry, which later
            // resets rely on by selecting index 0.
            InitControl();
        }
        /// <summary>
        /// コントロールキー押下時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WizardCCISPlugin_KeyDown(object sender, KeyEventArgs e)
        {
            // The Keys value is a flags enum, so pressing F1 with a modifier formats as "F1,
            // Shift" and the like. Only a plain F1 press opens help.
            if ("F1".Equals(e.KeyData.ToString()))
            {
                string strHelpTag = "";
                // The help topic depends on which branch the current page belongs to. On any other
                // page, such as NONE before the first ShowPanel, the tag stays empty and the help
                // file is opened without a topic.
                switch (currentPage)
                {
                    case Page.IP_BASIC:
                    case Page.IP_NUMPLAN:
                    case Page.IP_OPTION:
                    case Page.IP_CONFIRM:
                        strHelpTag = GetLocalMsg("HELP_TAG_IP");
                        break;
                    case Page.TDM_BASIC:
                    case Page.TDM_NUMPLAN:
                    case Page.TDM_OPTION:
                    case Page.TDM_CONFIRM:
                        strHelpTag = GetLocalMsg("HELP_TAG_TDM");
                        break;
                }
                // The help file path is the application folder plus "\help\" plus a file name read
                // from the resources.
                Help.DisplayHelp(OPProperties.AppFullPath + @"\help\" + GetLocalMsg("HELP_FILENAME"), strHelpTag);
            }
        }
        #endregion


        #region

        /// <summary>
        /// ＩＰ基本Read
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnIpRead_Click(object sender, EventArgs e)
        {
            // Three checks run in order: an account must be connected, the version must compare at
            // least "H", and the originating direction must be selected. Each failure shows a
            // message and returns before the screen is disabled, so nothing is left locked.
            if (OPProperties.ConnectAccount.Length == 0)
            {
                MessageBox.Show(Message.GetMessage("E031"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (OPProperties.CompareVersion("H") < 0)
            {
                MessageBox.Show(GetLocalMsg("MSG008"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (optIpDestination.Checked)
            {
                MessageBox.Show(GetLocalMsg("MSG010"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Disables the screen before the read starts, so the user cannot edit or start another
            // action while it is in progress.
            SetScreenEnable(false);

            // Each read gets a fresh ReadData. initialRead = true marks it as a full read, while
            // cboTdmUnit_SelectionChangeCommitted sets it to false for its slot-only refresh.
            readData = new ReadData();
            readData.initialRead = true;
            ReadIpData();
        }

        /// <summary>
        /// ＩＰ基本データ次へ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnIpPage1Next_Click(object sender, EventArgs e)
        {
            // Zero-padding happens only after the checks pass. For example, control trunk "7"
            // becomes "007", OPC "12" becomes "00012" and office number "5" becomes "0005". The
            // control trunk is padded even when empty, which yields "000", while the other fields
            // stay empty when they are empty.
            if (CheckInputIpBasicData())
            {
                //入力値の数値桁数変更
                txtIpCtrlTrunk.Text = txtIpCtrlTrunk.Text.PadLeft(3, '0');
                txtIpStartTrunk.Text = string.IsNullOrEmpty(txtIpStartTrunk.Text) ? string.Empty : txtIpStartTrunk.Text.PadLeft(3, '0');
                txtIpOpc.Text = string.IsNullOrEmpty(txtIpOpc.Text) ? string.Empty : txtIpOpc.Text.PadLeft(5, '0');
                txtIpOfficeNo.Text = string.IsNullOrEmpty(txtIpOfficeNo.Text) ? string.Empty : txtIpOfficeNo.Text.PadLeft(4, '0');
                txtIpDpc.Text = string.IsNullOrEmpty(txtIpDpc.Text) ? string.Empty : txtIpDpc.Text.PadLeft(5, '0');
                //情報ページ設定
                txtIpVChRouteDisp.Text = cboIpVChRoute.Text;
                txtIpCchNoDisp.Text = cboIpCchNo.Text;
                txtIpDpcDisp.Text = txtIpDpc.Text;
                txtIpIpDisp.Text = txtIpIp.Text;
                ShowPanel(Page.IP_NUMPLAN);
            }
        }

        /// <summary>
        /// ＩＰ番号計画次へ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnIpPage2Next_Click(object sender, EventArgs e)
        {
            // This handler runs no input check before moving from the number plan page to the
            // option page.
            ShowPanel(Page.IP_OPTION);
        }

        /// <summary>
        /// ＩＰオプション情報次へ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnIpPage3Next_Click(object sender, EventArgs e)
        {
            //入力チェック
            if (CheckInputIpOptionData())
            {
                 //入力値の数値桁数変更
                txtIpcmA7yy50.Text = string.IsNullOrEmpty(txtIpcmA7yy50.Text) ? string.Empty : txtIpcmA7yy50.Text.PadLeft(2, '0').ToUpper();
                
                // The command list is built from the padded values, so the padding above must run
                // first. For example, "a" becomes "0A" after PadLeft(2) and ToUpper.
                ShowIpSendCMDList();
                ShowPanel(Page.IP_CONFIRM);
                // A new command list is marked as not yet handled, so btnCompletion_Click will
                // warn before discarding it. btnExport_Click later sets the flag from the export
                // result.
                actionFlag = false;
            }
        }

        /// <summary>
        /// ＩＰ開始スロットフォーカス消失
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtIpStartTrunk_Leave(object sender, EventArgs e)
        {
            // Fills the control trunk automatically only when both the channel count and the start
            // trunk have values and the control trunk is still empty, so a value typed by the user
            // is never overwritten.
            if (string.IsNullOrEmpty(cboIpVChCnt.Text) || string.IsNullOrEmpty(txtIpStartTrunk.Text) || !string.IsNullOrEmpty(txtIpCtrlTrunk.Text))
            {
                return;
            }
            int startTrk = int.Parse(txtIpStartTrunk.Text);
            int endTrk = startTrk + int.Parse(cboIpVChCnt.Text);
            // For example, start 100 plus count "030" gives 130, which is written as "130". If the
            // sum goes above 511, the same upper bound as the start virtual port list, the field
            // is left empty.
            if (endTrk <= 511)
            {
                txtIpCtrlTrunk.Text = endTrk.ToString("d3");
            }
        }

        /// <summary>
        /// ＩＰ基本情報ビジネス情報ラジオボタン変更時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void optIpBasic_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires on the button losing its check as well as on the one gaining
            // it. Acting only when Checked is true runs the enable logic once per switch.
            RadioButton optBasic = (RadioButton)sender;
            if (optBasic.Checked)
            {
                SetIpBasicControlEnable();
            }
        }

        /// <summary>
        /// ＩＰオプション情報デフォルト復元
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnIpDefault_Click(object sender, EventArgs e)
        {
            // Each option button is checked exactly when its text contains the default mark, and
            // each combo selects its first item that contains the mark. The free-text field has no
            // default, so it is simply cleared.
            foreach (RadioButton option in ipOptionCmdArray)
            {
                SetDefaultDataToControl(option);
            }
            SetDefaultDataToControl(cboIpcmA7yy44);
            SetDefaultDataToControl(cboIpcmA7yy45);
            txtIpcmA7yy50.Text = string.Empty;
        }


        #endregion


        #region

        /// <summary>
        /// ＴＤＭ基本データ次へ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnTdmPage1Next_Click(object sender, EventArgs e)
        {
            // Same padding rules as the IP branch. An empty control trunk becomes "000", and the
            // other fields are padded only when they are not empty.
            if (CheckInputTdmBasicData())
            {
                //入力値の数値桁数変更
                txtTdmCtrlTrunk.Text = txtTdmCtrlTrunk.Text.PadLeft(3, '0');
                txtTdmStartTrunk.Text = string.IsNullOrEmpty(txtTdmStartTrunk.Text) ? string.Empty : txtTdmStartTrunk.Text.PadLeft(3, '0');
                txtTdmOpc.Text = string.IsNullOrEmpty(txtTdmOpc.Text) ? string.Empty : txtTdmOpc.Text.PadLeft(5, '0');
                txtTdmOfficeNo.Text = string.IsNullOrEmpty(txtTdmOfficeNo.Text) ? string.Empty : txtTdmOfficeNo.Text.PadLeft(4, '0');
                txtTdmDpc.Text = string.IsNullOrEmpty(txtTdmDpc.Text) ? string.Empty : txtTdmDpc.Text.PadLeft(5, '0');
                //情報ページ設定
                txtTdmVChRouteDisp.Text = cboTdmVChRoute.Text;
                // The voice channel route is shown in two display fields on the TDM number plan
                // page.
                txtTdmVChRouteDisp2.Text = cboTdmVChRoute.Text;
                txtTdmTrunBladeDisp.Text = cboTdmTrunkBlade.Text;
                txtTdmCchNoDisp.Text = cboTdmCchNo.Text;
                ShowPanel(Page.TDM_NUMPLAN);
            }
        }

        /// <summary>
        /// ＴＤＭ番号計画次へ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnTdmPage2Next_Click(object sender, EventArgs e)
        {
            ShowPanel(Page.TDM_OPTION);
        }

        /// <summary>
        /// ＴＤＭオプション情報次へ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnTdmPage3Next_Click(object sender, EventArgs e)
        {
            // Unlike the IP branch, the TDM option page goes straight to building the command
            // list, with no input check in this handler.
            ShowTdmSendCMDList();
            ShowPanel(Page.TDM_CONFIRM);
            actionFlag = false;
        }

        /// <summary>
        /// ＴＤＭ開始スロットフォーカス消失
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtTdmStartTrunk_Leave(object sender, EventArgs e)
        {
            // TDM has no channel count combo, so the control trunk is derived by adding the fixed
            // MAX_TDM_VOICE_CHANNEL to the start trunk. It is filled only when the result is at
            // most 511 and the field is empty.
            if (string.IsNullOrEmpty(txtTdmStartTrunk.Text) || !string.IsNullOrEmpty(txtTdmCtrlTrunk.Text))
            {
                return;
            }
            int startTrk = int.Parse(txtTdmStartTrunk.Text);
            int endTrk = startTrk + MAX_TDM_VOICE_CHANNEL;
            if (endTrk <= 511)
            {
                txtTdmCtrlTrunk.Text = endTrk.ToString("d3");
            }
        }

        /// <summary>
        /// ＴＤＭ基本情報ビジネス情報ラジオボタン変更時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void optTdmBasic_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton optBasic = (RadioButton)sender;
            if (optBasic.Checked)
            {
                SetTdmBasicControlEnable();
            }
        }

        /// <summary>
        /// ＴＤＭ基本Read
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnTdmRead_Click(object sender, EventArgs e)
        {
            // Same three checks, in the same order, as btnIpRead_Click, but using the TDM
            // destination option.
            if (OPProperties.ConnectAccount.Length == 0)
            {
                MessageBox.Show(Message.GetMessage("E031"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (OPProperties.CompareVersion("H") < 0)
            {
                MessageBox.Show(GetLocalMsg("MSG008"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (optTdmDestination.Checked)
            {
                MessageBox.Show(GetLocalMsg("MSG010"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            SetScreenEnable(false);

            readData = new ReadData();
            readData.initialRead = true;
            ReadTdmData();

        }

        /// <summary>
        /// ＴＤＭユニット変更後
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboTdmUnit_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Changing the unit refreshes only the slot status. The refresh is skipped silently,
            // with no message, when no account is connected or the version is below "H".
            if (OPProperties.ConnectAccount.Length > 0 && OPProperties.CompareVersion("H") >= 0)
            {
                SetScreenEnable(false);

                readData = new ReadData();
                // initialRead = false marks this as a partial refresh rather than the full read
                // started by the Read button.
                readData.initialRead = false;

                ReadTdmSlotStatus();
            }
        }

        /// <summary>
        /// ＴＤＭオプション情報デフォルト復元
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnTdmDefault_Click(object sender, EventArgs e)
        {
            // cboTdmcm35yy001 and the AAyy15 buttons get their defaults here too, even though they
            // are hidden for the JA market.
            foreach (RadioButton option in tdmOptionCmdArray)
            {
                SetDefaultDataToControl(option);
            }
            SetDefaultDataToControl(cboTdmcm35yy001);
            SetDefaultDataToControl(cboTdmcm35yy289);
            SetDefaultDataToControl(cboTdmcm35yy290);
            SetDefaultDataToControl(cboTdmcmA7yy81);
            SetDefaultDataToControl(cboTdmcmAAyy19);
            SetDefaultDataToControl(cboTdmcmAAyy21);
        }

        #endregion


        #region 共通

        /// <summary>
        /// 入力画面戻る
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBack_Click(object sender, EventArgs e)
        {
            // All Back buttons share this handler, and the target page is chosen from the button's
            // Name. An unlisted name leaves Page.NONE, which ShowPanel ignores, so the page stays
            // the same.
            Button back = (Button)sender;
            Page pageForward = Page.NONE;
            switch (back.Name)
            {
                case "btnIpPage2Back":
                    pageForward = Page.IP_BASIC;
                    break;
                case "btnIpPage3Back":
                    pageForward = Page.IP_NUMPLAN;
                    break;
                case "btnIpPage4Back":
                    pageForward = Page.IP_OPTION;
                    break;
                case "btnTdmPage2Back":
                    pageForward = Page.TDM_BASIC;
                    break;
                case "btnTdmPage3Back":
                    pageForward = Page.TDM_NUMPLAN;
                    break;
                case "btnTdmPage4Back":
                    pageForward = Page.TDM_OPTION;
                    break;
            }
            ShowPanel(pageForward);
        }

        /// <summary>
        /// 適用ボタン押下時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnApply_Click(object sender, EventArgs e)
        {
            // Writing needs a connected account and an explicit Yes answer. Any other answer
            // returns without changing the screen.
            if (OPProperties.ConnectAccount.Length == 0)
            {
                MessageBox.Show(Message.GetMessage("E031"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            DialogResult result = MessageBox.Show(GetLocalMsg("MSG007"), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
            if (result != DialogResult.Yes)
            {
                return;
            }

            // The trunk read is skipped only when both trunk fields are empty. For IP with the
            // count set to "030" and an empty start trunk, ReadTrunk still runs first.
            bool readTrunkFirst = true;
            //IPまたはTDM
            if (currentPage == Page.IP_CONFIRM)
            {
                if (string.IsNullOrEmpty(cboIpVChCnt.Text) && string.IsNullOrEmpty(txtIpStartTrunk.Text))
                {
                    readTrunkFirst = false;
                }
            }
            else
            {
                if (string.IsNullOrEmpty(cboTdmSlot.Text) && string.IsNullOrEmpty(cboTdmTrunkBlade.Text))
                {
                    readTrunkFirst = false;
                }
            }
            // The screen is disabled before either path starts.
            SetScreenEnable(false);
            if (readTrunkFirst)
            {
                //トランク読込
                ReadTrunk();
            }
            else
            {
                //トランク書込
                WritePbx();
            }
        }

        /// <summary>
        /// 終了ボタン押下時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCompletion_Click(object sender, EventArgs e)
        {
            // While the commands are neither applied nor exported, a warning asks for
            // confirmation, with the second button preselected. No, Cancel or closing the dialog
            // all return without resetting anything.
            if (!actionFlag)
            {
                string strMsg = GetLocalMsg("MSG000");
                DialogResult result = MessageBox.Show(strMsg, this.Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                if (DialogResult.Yes != result)
                {
                    return;
                }
            }
            //IPまたはTDM
            if (currentPage == Page.IP_CONFIRM)
            {
                // Clears all IP input and returns to the first IP page. Any page other than
                // IP_CONFIRM is treated as TDM.
                InitIpData();
                ShowPanel(Page.IP_BASIC);
            }
            else
            {
                InitTdmData();
                ShowPanel(Page.TDM_BASIC);
            }
        }

        /// <summary>
        /// ＣＳＶ書出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExport_Click(object sender, EventArgs e)
        {
            //IPまたはTDM
            if (currentPage == Page.IP_CONFIRM)
            {
                // actionFlag takes the result of ExportScript, so a false result keeps the
                // Completion warning active.
                actionFlag = ExportScript(dgvIpConfirm);
            }
            else
            {
                actionFlag = ExportScript(dgvTdmConfirm);
            }
        }

        /// <summary>
        /// オプション情報クリア
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClear_Click(object sender, EventArgs e)
        {
            // Only the option data of the current branch is reset. Any page other than IP_OPTION
            // resets the TDM options.
            DialogResult result = MessageBox.Show(Message.GetMessage("M018"), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
            if (result == DialogResult.Yes)
            {
                //IPまたはTDM
                if (currentPage == Page.IP_OPTION)
                {
                    InitIpOptionData();
                }
                else
                {
                    InitTdmOptionData();
                }
            }
        }

        /// <summary>
        /// 使用可能スロット確認
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAvailableTrunk_Click(object sender, EventArgs e)
        {
            // Opens the available-trunk sub-window by asking the host to load the common
            // sub-window DLL. The DLL name and window kind are passed in a CArgs sent with
            // WIN_LOAD_DLL.
            if (OPProperties.ConnectAccount.Length == 0)
            {
                string strMsg = Message.GetMessage("E031");
                MessageBox.Show(strMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            CArgs args = new CArgs();
            args.SetInArguments(
                "CommonSubWindow.dll",
                SubWindowKind.AVAILABLE_TRUNK_DISP
                );
            SendMessage((int)WindowsMessage.WIN_LOAD_DLL, ref args);
        }

        #endregion


        #region 初期化

        /// <summary>
        /// コントロール初期設定
        /// </summary>
        private void SetInitializeControls()
        {
            // Page titles resize to fit their text, which differs between languages.
            lblIpBasicTitle.AutoSize = true;
            lblIpNumPlanTitle.AutoSize = true;
            lblIpOptionTitle.AutoSize = true;
            lblIpConfirmTitle.AutoSize = true;
            lblTdmBasicTitle.AutoSize = true;
            lblTdmNumPlanTitle.AutoSize = true;
            lblTdmOptionTitle.AutoSize = true;
            lblTdmConfirmTitle.AutoSize = true;
            // The JA market hides the cm35yy001 combo and the AAyy15 option buttons along with
            // their labels.
            if (JA_FLAG)
            {
                lblTdmcm35yy001.Visible = false;
                cboTdmcm35yy001.Visible = false;
                lblTdmcmAAyy15.Visible = false;
                pnlTdmcmAAyy15.Visible = false;
            }
            // Each setting is a pair of option buttons, _1 and _2. There are 7 IP pairs and 8 TDM
            // pairs. InitControl tags every button in these arrays, and the Default buttons reset
            // them.
            ipOptionCmdArray = new RadioButton[] {
                optIpcmA7yy26_1, optIpcmA7yy26_2,
                optIpcmA7yy28_1, optIpcmA7yy28_2,
                optIpcmA7yy29_1, optIpcmA7yy29_2,
                optIpcmA7yy46_1, optIpcmA7yy46_2,
                optIpcm08fd379_1, optIpcm08fd379_2,
                optIpcm08fd606_1, optIpcm08fd606_2,
                optIpcm08fd628_1, optIpcm08fd628_2 };
            tdmOptionCmdArray = new RadioButton[] {
                optTdmcmA7yy26_1, optTdmcmA7yy26_2,
                optTdmcmA7yy28_1, optTdmcmA7yy28_2,
                optTdmcmA7yy29_1, optTdmcmA7yy29_2,
                optTdmcmAAyy01_1, optTdmcmAAyy01_2,
                optTdmcmAAyy02_1, optTdmcmAAyy02_2,
                optTdmcmAAyy15_1, optTdmcmAAyy15_2,
                optTdmcmAAyy20_1, optTdmcmAAyy20_2,
                optTdmcm08fd379_1, optTdmcm08fd379_2 };
        }

        /// <summary>
        /// コンボボックス等の項目設定
        /// </summary>
        private void InitControl()
        {
            //ＩＰ
            cboIpVChCnt.Items.Add(string.Empty);
            // Channel counts run from "001" up to MAX_IP_VOICE_CHANNEL, three digits wide, after
            // the empty entry at index 0.
            for (int i = 1; i <= MAX_IP_VOICE_CHANNEL; i++)
            {
                cboIpVChCnt.Items.Add(i.ToString("d3"));
            }

            cboIpMaxSendDigit.Items.Add(string.Empty);
            for (int i = 0; i <= 79; i++)
            {
                ComboData data = new ComboData();
                // Display texts come from resource keys "L" plus a four-digit number. Here i = 0
                // to 79 reads L0500 to L0579, and Data holds the setting value taken from that
                // text.
                data.Disp = GetLocalMsg("L" + (i + 500).ToString("d4"));
                data.Data = getSdFromSdString(data.Disp);
                cboIpMaxSendDigit.Items.Add(data);
            }

            cboIpRoutePtn.Items.Add(string.Empty);
            for (int i = 0; i <= 255; i++)
            {
                cboIpRoutePtn.Items.Add(i.ToString("d3"));
            }

            cboIpAcrPtn.Items.Add(string.Empty);
            for (int i = 0; i <= 255; i++)
            {
                cboIpAcrPtn.Items.Add(i.ToString("d3"));
            }

            cboIpIpAdrPtn.Items.Add(string.Empty);
            for (int i = 0; i <= 255; i++)
            {
                cboIpIpAdrPtn.Items.Add(i.ToString("d3"));
            }

            cboIpcmA7yy44.Items.Add(string.Empty);
            for (int i = 0; i <= 8; i++)
            {
                ComboData data = new ComboData();
                // Reads the keys L0000 to L0008. The next loop reads L0100 to L0228, since 129
                // items start at offset 100.
                data.Disp = GetLocalMsg("L" + i.ToString("d4"));
                data.Data = getSdFromSdString(data.Disp);
                cboIpcmA7yy44.Items.Add(data);
            }

            cboIpcmA7yy45.Items.Add(string.Empty);
            for (int i = 0; i <= 128; i++)
            {
                ComboData data = new ComboData();
                data.Disp = GetLocalMsg("L" + (i + 100).ToString("d4"));
                data.Data = getSdFromSdString(data.Disp);
                cboIpcmA7yy45.Items.Add(data);
            }

            foreach (RadioButton option in ipOptionCmdArray)
            {
                // Each option button's Tag holds the setting value parsed from its own text, in
                // the same way as ComboData.Data.
                option.Tag = getSdFromSdString(option.Text);
            }

            //ＴＤＭ
            cboTdmMaxSendDigit.Items.Add(string.Empty);
            for (int i = 0; i <= 79; i++)
            {
                ComboData data = new ComboData();
                // Same L0500 to L0579 list as the IP maximum send digit combo.
                data.Disp = GetLocalMsg("L" + (i + 500).ToString("d4"));
                data.Data = getSdFromSdString(data.Disp);
                cboTdmMaxSendDigit.Items.Add(data);
            }

            cboTdmAcrPtn.Items.Add(string.Empty);
            for (int i = 0; i <= 255; i++)
            {
                cboTdmAcrPtn.Items.Add(i.ToString("d3"));
            }

            cboTdmDelAreaCode.Items.Add(string.Empty);
            for (int i = 0; i <= 11; i++)
            {
                ComboData data = new ComboData();
                // Reads L0600 to L0611.
                data.Disp = GetLocalMsg("L" + (i + 600).ToString("d4"));
                data.Data = getSdFromSdString(data.Disp);
                cboTdmDelAreaCode.Items.Add(data);
            }

            cboTdmRoutePtn.Items.Add(string.Empty);
            for (int i = 0; i <= 255; i++)
            {
                cboTdmRoutePtn.Items.Add(i.ToString("d3"));
            }

            cboTdmDigitAdditionPtn.Items.Add(string.Empty);
            for (int i = 0; i <= 255; i++)
            {
                cboTdmDigitAdditionPtn.Items.Add(i.ToString("d3"));
            }

            cboTdmcm35yy001.Items.Add(string.Empty);
            for (int i = 0; i <= 3; i++)
            {
                ComboData data = new ComboData();
                // Reads L0250 to L0253. The next two loops read L0300 to L0331 and L0350 to L0381.
                data.Disp = GetLocalMsg("L" + (i + 250).ToString("d4"));
                data.Data = getSdFromSdString(data.Disp);
                cboTdmcm35yy001.Items.Add(data);
            }

            cboTdmcm35yy289.Items.Add(string.Empty);
            for (int i = 0; i <= 31; i++)
            {
                ComboData data = new ComboData();
                data.Disp = GetLocalMsg("L" + (i + 300).ToString("d4"));
                data.Data = getSdFromSdString(data.Disp);
                cboTdmcm35yy289.Items.Add(data);
            }

            cboTdmcm35yy290.Items.Add(string.Empty);
            for (int i = 0; i <= 31; i++)
            {
                ComboData data = new ComboData();
                data.Disp = GetLocalMsg("L" + (i + 350).ToString("d4"));
                data.Data = getSdFromSdString(data.Disp);
                cboTdmcm35yy290.Items.Add(data);
            }

            cboTdmcmAAyy19.Items.Add(string.Empty);
            for (int i = 0; i <= 5; i++)
            {
                ComboData data = new ComboData();
                // Reads L0400 to L0405. The next two loops read L0410 to L0418 and L0420 to L0424.
                data.Disp = GetLocalMsg("L" + (i + 400).ToString("d4"));
                data.Data = getSdFromSdString(data.Disp);
                cboTdmcmAAyy19.Items.Add(data);
            }

            cboTdmcmAAyy21.Items.Add(string.Empty);
            for (int i = 0; i <= 8; i++)
            {
                ComboData data = new ComboData();
                data.Disp = GetLocalMsg("L" + (i + 410).ToString("d4"));
                data.Data = getSdFromSdString(data.Disp);
                cboTdmcmAAyy21.Items.Add(data);
            }

            cboTdmcmA7yy81.Items.Add(string.Empty);
            for (int i = 0; i <= 4; i++)
            {
                ComboData data = new ComboData();
                data.Disp = GetLocalMsg("L" + (i + 420).ToString("d4"));
                data.Data = getSdFromSdString(data.Disp);
                cboTdmcmA7yy81.Items.Add(data);
            }

            foreach (RadioButton option in tdmOptionCmdArray)
            {
                option.Tag = getSdFromSdString(option.Text);
            }
        }

        #endregion


        #region 共通処理

        /// <summary>
        /// リソース文字列取得
        /// </summary>
        /// <param name="Key"></param>
        /// <returns></returns>
        private string GetLocalMsg(string Key)
        {
            // ResourceManager.GetString returns null for a key that does not exist.
            ResourceManager manager = Resources.ResourceManager;
            return manager.GetString(Key);
        }

        /// <summary>
        /// 表示文字列から設定値を取得
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private string getSdFromSdString(string str)
        {
            // Keeps the trimmed text before the first ':' and cuts it at the default mark
            // (resource L1000) if one is present. For example, "12:label" gives "12". A head of
            // "NONE" is replaced by "CCC", and null or empty input gives an empty string.
            string sd = string.Empty;
            if (!string.IsNullOrEmpty(str))
            {
                string head = str.Split(new char[] { ':' })[0].Trim();
                string defaultMark = GetLocalMsg("L1000");
                int index = head.IndexOf(defaultMark);
                if (index == -1)
                {
                    sd = head;
                }
                else
                {
                    sd = head.Substring(0, index);
                }
                if (sd.Equals("NONE"))
                {
                    sd = "CCC";
                }
            }
            return sd;
        }

        /// <summary>
        /// デフォルト値設定（ラジオボタン）
        /// </summary>
        /// <param name="option"></param>
        private void SetDefaultDataToControl(RadioButton option)
        {
            // Sets Checked to true or false from the mark, so calling this for both buttons of a
            // pair sets each of them explicitly.
            option.Checked = IsDefaultData(option.Text);
        }

        /// <summary>
        /// デフォルト値設定（コンボボックス）
        /// </summary>
        /// <param name="combo"></param>
        private void SetDefaultDataToControl(ComboBox combo)
        {
            // Matches on each item's ToString text and selects the first item that contains the
            // mark. If no item has the mark, the current selection is left unchanged.
            for (int i = 0; i < combo.Items.Count; i++)
            {
                if (IsDefaultData(combo.Items[i].ToString()))
                {
                    combo.SelectedIndex = i;
                    return;
                }
            }
        }

        /// <summary>
        /// デフォルト値判定
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private bool IsDefaultData(string str)
        {
            // Returns true when the default mark from resource L1000 appears anywhere in the text.
            // Null or empty text returns false.
            bool isDefault = false;
            if (!string.IsNullOrEmpty(str))
            {
                string defaultMark = GetLocalMsg("L1000");
                int index = str.IndexOf(defaultMark);
                if (index >= 0)
                {
                    isDefault = true;
                }
                else
                {
                    isDefault = false;
                }
            }
            return isDefault;
        }

        /// <summary>
        /// ページ表示切替
        /// </summary>
        /// <param name="panel"></param>
        private void ShowPanel(Page panel)
        {
            // NONE, from an unmatched Back button, leaves the current page in place.
            if (panel == Page.NONE)
            {
                return;
            }
            if (NowPagePanel != null)
            {
                // The page shown before is moved back onto the first tab page of tabWiz. This
                // takes it off the form before the new page is attached.
                NowPagePanel.Parent = tabWiz.TabPages[0];
            }
            switch (panel)
            {
                case Page.IP_BASIC:
                    NowPagePanel = pnlIpBasic;
                    break;
                case Page.IP_NUMPLAN:
                    NowPagePanel = pnlIpNumPlan;
                    break;
                case Page.IP_OPTION:
                    NowPagePanel = pnlIpOption;
                    // The option page is scrolled back to the top each time it is shown. The same
                    // is done for the TDM basic and TDM option pages.
                    pnlIpOptionData.AutoScrollPosition = new Point(0, 0);
                    break;
                case Page.IP_CONFIRM:
                    NowPagePanel = pnlIpConfirm;
                    break;
                case Page.TDM_BASIC:
                    NowPagePanel = pnlTdmBasic;
                    pnlTdmBasicData.AutoScrollPosition = new Point(0, 0);
                    break;
                case Page.TDM_NUMPLAN:
                    NowPagePanel = pnlTdmNumPlan;
                    break;
                case Page.TDM_OPTION:
                    NowPagePanel = pnlTdmOption;
                    pnlTdmOptionData.AutoScrollPosition = new Point(0, 0);
                    break;
                case Page.TDM_CONFIRM:
                    NowPagePanel = pnlTdmConfirm;
                    break;
            }
            // The selected panel is attached to the form at its top-left corner, and currentPage
            // is updated last. Every handler that branches on IP or TDM reads currentPage.
            NowPagePanel.Parent = this;
            NowPagePanel.Location = new Point(0, 0);
            currentPage = panel;
        }

        #endregion


        #region ＩＰ初期化

        /// <summary>
        /// ＩＰ画面表示
        /// </summary>
        private void LoadIP()
        {
            // Returns early while pbxAccess is true or while an IP page is already shown, so
            // selecting IP again does not wipe entered data.
            if (pbxAccess
                || currentPage == Page.IP_BASIC
                || currentPage == Page.IP_NUMPLAN
                || currentPage == Page.IP_OPTION
                || currentPage == Page.IP_CONFIRM)
            {
                return;
            }
            // InitIpData selects the originating option before the read below. That is the same
            // condition btnIpRead_Click checks before it reads.
            InitIpData();
            ShowPanel(Page.IP_BASIC);
            // The automatic read is skipped without a message when no account is connected or the
            // version is below "H". The Read button reports these cases instead.
            if (OPProperties.ConnectAccount.Length > 0 && OPProperties.CompareVersion("H") >= 0)
            {
                SetScreenEnable(false);

                readData = new ReadData();
                readData.initialRead = true;
                ReadIpData();
            }
        }

        /// <summary>
        /// ＩＰ基本情報コントロール初期化
        /// </summary>
        private void InitIpBasicContorol()
        {
            // The lists are cleared before refilling, so repeated initialisation does not
            // duplicate items. The route runs "00" to "63", the channel number has only "00", and
            // the start virtual port runs "001" to "511".
            cboIpStartVirtualPort.Items.Clear();
            cboIpVChRoute.Items.Clear();
            cboIpCchNo.Items.Clear();

            cboIpVChRoute.Items.Add(string.Empty);
            for (int i = 0; i <= 63; i++)
            {
                cboIpVChRoute.Items.Add(i.ToString("d2"));
            }

            cboIpCchNo.Items.Add(string.Empty);
            cboIpCchNo.Items.Add("00");

            cboIpStartVirtualPort.Items.Add(string.Empty);
            for (int i = 1; i <= 511; i++)
            {
                cboIpStartVirtualPort.Items.Add(i.ToString("d3"));
            }
        }

        /// <summary>
        /// ＩＰデータ初期化
        /// </summary>
        private void InitIpData()
        {
            // The combos are rebuilt first, so the basic data set next refers to the fresh item
            // lists.
            InitIpBasicContorol();
            InitIpBasicData();
            optIpOriginating.Checked = true;
            optIpDestination.Enabled = true;
            txtIpAceesCode.Text = string.Empty;
            // Index 0 is the empty entry that InitControl adds first to each of these combos, so
            // InitControl must already have run.
            cboIpMaxSendDigit.SelectedIndex = 0;
            txtIpAreaCode.Text = string.Empty;
            cboIpRoutePtn.SelectedIndex = 0;
            cboIpAcrPtn.SelectedIndex = 0;
            cboIpIpAdrPtn.SelectedIndex = 0;
            InitIpOptionData();
        }

        #endregion


    }
}

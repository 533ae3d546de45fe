namespace MAT.Application
{
    partial class WizardCCISPlugin
    {
        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディターで変更してはなりません。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardCCISPlugin));
            this.tabWiz = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.pnlIpBasic = new System.Windows.Forms.Panel();
            this.optIpDestination = new System.Windows.Forms.RadioButton();
            this.optIpOriginating = new System.Windows.Forms.RadioButton();
            this.pnlIpBasicData = new System.Windows.Forms.Panel();
            this.lblIpCchNoExp = new System.Windows.Forms.Label();
            this.cboIpCchNo = new System.Windows.Forms.ComboBox();
            this.lblIpCchNo = new System.Windows.Forms.Label();
            this.txtIpIp = new NORREVO.Controls.TextBoxEx();
            this.txtIpDpc = new NORREVO.Controls.TextBoxEx();
            this.lblIpDpc = new System.Windows.Forms.Label();
            this.lblIpDpcExp = new System.Windows.Forms.Label();
            this.lblIpIp = new System.Windows.Forms.Label();
            this.txtIpOfficeNo = new NORREVO.Controls.TextBoxEx();
            this.txtIpOpc = new NORREVO.Controls.TextBoxEx();
            this.lblIpOfficeNo = new System.Windows.Forms.Label();
            this.lblIpOpc = new System.Windows.Forms.Label();
            this.lblIpOpcExp = new System.Windows.Forms.Label();
            this.lblIpVChRouteExp = new System.Windows.Forms.Label();
            this.cboIpVChRoute = new System.Windows.Forms.ComboBox();
            this.lblIpVChRoute = new System.Windows.Forms.Label();
            this.cboIpStartVirtualPort = new System.Windows.Forms.ComboBox();
            this.lblIpVirtualPortExp = new System.Windows.Forms.Label();
            this.lblIpVirtualPort = new System.Windows.Forms.Label();
            this.lblIpCtrlTrunk = new System.Windows.Forms.Label();
            this.txtIpCtrlTrunk = new NORREVO.Controls.TextBoxEx();
            this.lblIpCtrlTrunkExp = new System.Windows.Forms.Label();
            this.btnIpAvailableTrunk = new System.Windows.Forms.Button();
            this.txtIpStartTrunk = new NORREVO.Controls.TextBoxEx();
            this.lblIpStartTrunkExp = new System.Windows.Forms.Label();
            this.lblIpStartTrunk = new System.Windows.Forms.Label();
            this.lblIpVChCnt = new System.Windows.Forms.Label();
            this.lblIpVChCntExp = new System.Windows.Forms.Label();
            this.cboIpVChCnt = new System.Windows.Forms.ComboBox();
            this.btnIpRead = new NORREVO.Common.Controls.ButtonEx();
            this.btnIpPage1Next = new System.Windows.Forms.Button();
            this.lblIpBasicExp = new System.Windows.Forms.Label();
            this.lblIpBasicTitle = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.pnlIpNumPlan = new System.Windows.Forms.Panel();
            this.lblIpNumPlanLine = new System.Windows.Forms.Label();
            this.cboIpMaxSendDigit = new System.Windows.Forms.ComboBox();
            this.lblIpMaxSendDigit = new System.Windows.Forms.Label();
            this.cboIpIpAdrPtn = new System.Windows.Forms.ComboBox();
            this.cboIpAcrPtn = new System.Windows.Forms.ComboBox();
            this.cboIpRoutePtn = new System.Windows.Forms.ComboBox();
            this.txtIpIpDisp = new System.Windows.Forms.TextBox();
            this.lblIpIpDisp = new System.Windows.Forms.Label();
            this.lblIpDpcDisp = new System.Windows.Forms.Label();
            this.txtIpDpcDisp = new System.Windows.Forms.TextBox();
            this.txtIpVChRouteDisp = new System.Windows.Forms.TextBox();
            this.lblIpVChRouteDisp = new System.Windows.Forms.Label();
            this.lblIpIpAdrPtnExp = new System.Windows.Forms.Label();
            this.lblIpAcrPtnExp = new System.Windows.Forms.Label();
            this.lblIpRoutePtnExp = new System.Windows.Forms.Label();
            this.lblIpAreaCodeExp = new System.Windows.Forms.Label();
            this.lblIpAceesCodeExp = new System.Windows.Forms.Label();
            this.txtIpAreaCode = new NORREVO.Controls.TextBoxEx();
            this.txtIpAceesCode = new NORREVO.Controls.TextBoxEx();
            this.lblIpIpAdrPtn = new System.Windows.Forms.Label();
            this.lblIpAcrPtn = new System.Windows.Forms.Label();
            this.lblIpRoutePtn = new System.Windows.Forms.Label();
            this.lblIpAreaCode = new System.Windows.Forms.Label();
            this.lblIpAceesCode = new System.Windows.Forms.Label();
            this.lblIpNumPlanExp = new System.Windows.Forms.Label();
            this.btnIpPage2Back = new System.Windows.Forms.Button();
            this.lblIpNumPlanTitle = new System.Windows.Forms.Label();
            this.btnIpPage2Next = new System.Windows.Forms.Button();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.pnlIpOption = new System.Windows.Forms.Panel();
            this.btnIpDefault = new System.Windows.Forms.Button();
            this.btnIpClear = new System.Windows.Forms.Button();
            this.lblIpOptionExp = new System.Windows.Forms.Label();
            this.pnlIpOptionData = new System.Windows.Forms.Panel();
            this.lblIpcmA7yy50Exp = new System.Windows.Forms.Label();
            this.pnlIpcmA7yy29 = new System.Windows.Forms.Panel();
            this.optIpcmA7yy29_2 = new System.Windows.Forms.RadioButton();
            this.optIpcmA7yy29_1 = new System.Windows.Forms.RadioButton();
            this.lblIpcmA7yy28 = new System.Windows.Forms.Label();
            this.pnlIpcm08fd628 = new System.Windows.Forms.Panel();
            this.optIpcm08fd628_2 = new System.Windows.Forms.RadioButton();
            this.optIpcm08fd628_1 = new System.Windows.Forms.RadioButton();
            this.pnlIpcm08fd606 = new System.Windows.Forms.Panel();
            this.optIpcm08fd606_2 = new System.Windows.Forms.RadioButton();
            this.optIpcm08fd606_1 = new System.Windows.Forms.RadioButton();
            this.lblIpcm08fd628 = new System.Windows.Forms.Label();
            this.lblIpcm08fd606 = new System.Windows.Forms.Label();
            this.pnlIpcm08fd379 = new System.Windows.Forms.Panel();
            this.optIpcm08fd379_2 = new System.Windows.Forms.RadioButton();
            this.optIpcm08fd379_1 = new System.Windows.Forms.RadioButton();
            this.lblIpcm08fd379 = new System.Windows.Forms.Label();
            this.lblIpLine2 = new System.Windows.Forms.Label();
            this.txtIpcmA7yy50 = new NORREVO.Controls.TextBoxEx();
            this.lblIpcmA7yy50 = new System.Windows.Forms.Label();
            this.cboIpcmA7yy45 = new System.Windows.Forms.ComboBox();
            this.cboIpcmA7yy44 = new System.Windows.Forms.ComboBox();
            this.pnlIpcmA7yy26 = new System.Windows.Forms.Panel();
            this.optIpcmA7yy26_2 = new System.Windows.Forms.RadioButton();
            this.optIpcmA7yy26_1 = new System.Windows.Forms.RadioButton();
            this.lblIpcmA7yy46 = new System.Windows.Forms.Label();
            this.pnlIpcmA7yy46 = new System.Windows.Forms.Panel();
            this.optIpcmA7yy46_2 = new System.Windows.Forms.RadioButton();
            this.optIpcmA7yy46_1 = new System.Windows.Forms.RadioButton();
            this.lblIpcmA7yy26 = new System.Windows.Forms.Label();
            this.pnlIpcmA7yy28 = new System.Windows.Forms.Panel();
            this.optIpcmA7yy28_2 = new System.Windows.Forms.RadioButton();
            this.optIpcmA7yy28_1 = new System.Windows.Forms.RadioButton();
            this.lblIpcmA7yy45 = new System.Windows.Forms.Label();
            this.lblIpcmA7yy44 = new System.Windows.Forms.Label();
            this.lblIpcmA7yy29 = new System.Windows.Forms.Label();
            this.txtIpCchNoDisp = new System.Windows.Forms.TextBox();
            this.lblIpCchNoDisp = new System.Windows.Forms.Label();
            this.btnIpPage3Back = new System.Windows.Forms.Button();
            this.lblIpOptionTitle = new System.Windows.Forms.Label();
            this.btnIpPage3Next = new System.Windows.Forms.Button();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.pnlIpConfirm = new System.Windows.Forms.Panel();
            this.btnIpApply = new NORREVO.Common.Controls.ButtonEx();
            this.lblIpConfirmExp = new System.Windows.Forms.Label();
            this.btnIpExport = new System.Windows.Forms.Button();
            this.btnIpPage4Back = new System.Windows.Forms.Button();
            this.dgvIpConfirm = new System.Windows.Forms.DataGridView();
            this.colCmd = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFd = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSd = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colEd = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMessage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblIpConfirmTitle = new System.Windows.Forms.Label();
            this.btnIpCompletion = new System.Windows.Forms.Button();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.pnlTdmBasic = new System.Windows.Forms.Panel();
            this.optTdmDestination = new System.Windows.Forms.RadioButton();
            this.optTdmOriginating = new System.Windows.Forms.RadioButton();
            this.pnlTdmBasicData = new System.Windows.Forms.Panel();
            this.lblTdmCicExp = new System.Windows.Forms.Label();
            this.lblTdmClockNote = new System.Windows.Forms.Label();
            this.lblTdmClockTitle = new System.Windows.Forms.Label();
            this.cboTdmClock = new System.Windows.Forms.ComboBox();
            this.lblTdmClockExp = new System.Windows.Forms.Label();
            this.lblTdmDpcExp = new System.Windows.Forms.Label();
            this.txtTdmDpc = new NORREVO.Controls.TextBoxEx();
            this.lblTdmDpc = new System.Windows.Forms.Label();
            this.txtTdmOfficeNo = new NORREVO.Controls.TextBoxEx();
            this.lblTdmOfficeNo = new System.Windows.Forms.Label();
            this.lblTdmCchNoExp = new System.Windows.Forms.Label();
            this.txtTdmOpc = new NORREVO.Controls.TextBoxEx();
            this.cboTdmCchNo = new System.Windows.Forms.ComboBox();
            this.lblTdmOpc = new System.Windows.Forms.Label();
            this.lblTdmCchNo = new System.Windows.Forms.Label();
            this.lblTdmOpcExp = new System.Windows.Forms.Label();
            this.lblTdmSChRouteExp = new System.Windows.Forms.Label();
            this.lblTdmVChRouteExp = new System.Windows.Forms.Label();
            this.cboTdmSChRoute = new System.Windows.Forms.ComboBox();
            this.cboTdmVChRoute = new System.Windows.Forms.ComboBox();
            this.lblTdmSChRoute = new System.Windows.Forms.Label();
            this.lblTdmVChRoute = new System.Windows.Forms.Label();
            this.btnTdmAvailableTrunk = new System.Windows.Forms.Button();
            this.lblTdmCtrlTrunkExp = new System.Windows.Forms.Label();
            this.lblTdmCtrlTrunk = new System.Windows.Forms.Label();
            this.txtTdmCtrlTrunk = new NORREVO.Controls.TextBoxEx();
            this.lblTdmStartTrunkExp = new System.Windows.Forms.Label();
            this.lblTdmStartTrunk = new System.Windows.Forms.Label();
            this.txtTdmStartTrunk = new NORREVO.Controls.TextBoxEx();
            this.cboTdmTrunkBlade = new System.Windows.Forms.ComboBox();
            this.lblTdmTrunkBladeExp = new System.Windows.Forms.Label();
            this.lblTdmTrunkBlade = new System.Windows.Forms.Label();
            this.lblTdmSlot = new System.Windows.Forms.Label();
            this.cboTdmSlot = new System.Windows.Forms.ComboBox();
            this.lblTdmSlotExp = new System.Windows.Forms.Label();
            this.lblTdmUnit = new System.Windows.Forms.Label();
            this.cboTdmUnit = new System.Windows.Forms.ComboBox();
            this.lblTdmUnitExp = new System.Windows.Forms.Label();
            this.btnTdmRead = new NORREVO.Common.Controls.ButtonEx();
            this.lblTdmBasicExp = new System.Windows.Forms.Label();
            this.lblTdmBasicTitle = new System.Windows.Forms.Label();
            this.btnTdmPage1Next = new System.Windows.Forms.Button();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.pnlTdmNumPlan = new System.Windows.Forms.Panel();
            this.lblTdmNumplanLine = new System.Windows.Forms.Label();
            this.lblTdmDelAreaCodeExp = new System.Windows.Forms.Label();
            this.lblTdmAddDigitExp = new System.Windows.Forms.Label();
            this.lblTdmAcrPtnExp = new System.Windows.Forms.Label();
            this.txtTdmAddDigit = new NORREVO.Controls.TextBoxEx();
            this.lblTdmAddDigit = new System.Windows.Forms.Label();
            this.cboTdmDelAreaCode = new System.Windows.Forms.ComboBox();
            this.lblTdmDelAreaCode = new System.Windows.Forms.Label();
            this.cboTdmMaxSendDigit = new System.Windows.Forms.ComboBox();
            this.lblTdmMaxSendDigit = new System.Windows.Forms.Label();
            this.lblTdmDigitAdditionPtnExp = new System.Windows.Forms.Label();
            this.cboTdmDigitAdditionPtn = new System.Windows.Forms.ComboBox();
            this.lblTdmDigitAdditionPtn = new System.Windows.Forms.Label();
            this.cboTdmAcrPtn = new System.Windows.Forms.ComboBox();
            this.cboTdmRoutePtn = new System.Windows.Forms.ComboBox();
            this.txtTdmVChRouteDisp = new System.Windows.Forms.TextBox();
            this.lblTdmVChRouteDisp = new System.Windows.Forms.Label();
            this.lblTdmRoutePtnExp = new System.Windows.Forms.Label();
            this.lblTdmAreaCodeExp = new System.Windows.Forms.Label();
            this.lblTdmAceesCodeExp = new System.Windows.Forms.Label();
            this.txtTdmAreaCode = new NORREVO.Controls.TextBoxEx();
            this.txtTdmAceesCode = new NORREVO.Controls.TextBoxEx();
            this.lblTdmAcrPtn = new System.Windows.Forms.Label();
            this.lblTdmRoutePtn = new System.Windows.Forms.Label();
            this.lblTdmAreaCode = new System.Windows.Forms.Label();
            this.lblTdmAceesCode = new System.Windows.Forms.Label();
            this.lblTdmNumPlanExp = new System.Windows.Forms.Label();
            this.lblTdmNumPlanTitle = new System.Windows.Forms.Label();
            this.btnTdmPage2Back = new System.Windows.Forms.Button();
            this.btnTdmPage2Next = new System.Windows.Forms.Button();
            this.tabPage7 = new System.Windows.Forms.TabPage();
            this.pnlTdmOption = new System.Windows.Forms.Panel();
            this.btnTdmDefault = new System.Windows.Forms.Button();
            this.btnTdmClear = new System.Windows.Forms.Button();
            this.pnlTdmOptionData = new System.Windows.Forms.Panel();
            this.pnlTdmcm08fd379 = new System.Windows.Forms.Panel();
            this.optTdmcm08fd379_2 = new System.Windows.Forms.RadioButton();
            this.optTdmcm08fd379_1 = new System.Windows.Forms.RadioButton();
            this.pnlTdmcmA7yy29 = new System.Windows.Forms.Panel();
            this.optTdmcmA7yy29_2 = new System.Windows.Forms.RadioButton();
            this.optTdmcmA7yy29_1 = new System.Windows.Forms.RadioButton();
            this.pnlTdmcmA7yy28 = new System.Windows.Forms.Panel();
            this.optTdmcmA7yy28_2 = new System.Windows.Forms.RadioButton();
            this.optTdmcmA7yy28_1 = new System.Windows.Forms.RadioButton();
            this.pnlTdmcmA7yy26 = new System.Windows.Forms.Panel();
            this.optTdmcmA7yy26_2 = new System.Windows.Forms.RadioButton();
            this.optTdmcmA7yy26_1 = new System.Windows.Forms.RadioButton();
            this.cboTdmcmA7yy81 = new System.Windows.Forms.ComboBox();
            this.pnlTdmcmAAyy20 = new System.Windows.Forms.Panel();
            this.optTdmcmAAyy20_2 = new System.Windows.Forms.RadioButton();
            this.optTdmcmAAyy20_1 = new System.Windows.Forms.RadioButton();
            this.pnlTdmcmAAyy15 = new System.Windows.Forms.Panel();
            this.optTdmcmAAyy15_2 = new System.Windows.Forms.RadioButton();
            this.optTdmcmAAyy15_1 = new System.Windows.Forms.RadioButton();
            this.cboTdmcmAAyy21 = new System.Windows.Forms.ComboBox();
            this.cboTdmcmAAyy19 = new System.Windows.Forms.ComboBox();
            this.pnlTdmcmAAyy02 = new System.Windows.Forms.Panel();
            this.optTdmcmAAyy02_2 = new System.Windows.Forms.RadioButton();
            this.optTdmcmAAyy02_1 = new System.Windows.Forms.RadioButton();
            this.cboTdmcm35yy290 = new System.Windows.Forms.ComboBox();
            this.cboTdmcm35yy289 = new System.Windows.Forms.ComboBox();
            this.cboTdmcm35yy001 = new System.Windows.Forms.ComboBox();
            this.pnlTdmcmAAyy01 = new System.Windows.Forms.Panel();
            this.optTdmcmAAyy01_2 = new System.Windows.Forms.RadioButton();
            this.optTdmcmAAyy01_1 = new System.Windows.Forms.RadioButton();
            this.lblTdmcm08fd379 = new System.Windows.Forms.Label();
            this.lblTdmLine3 = new System.Windows.Forms.Label();
            this.lblTdmcmA7yy81 = new System.Windows.Forms.Label();
            this.lblTdmcmA7yy29 = new System.Windows.Forms.Label();
            this.lblTdmcmA7yy28 = new System.Windows.Forms.Label();
            this.lblTdmcmA7yy26 = new System.Windows.Forms.Label();
            this.txtTdmCchNoDisp = new System.Windows.Forms.TextBox();
            this.lblTdmCchNoDisp = new System.Windows.Forms.Label();
            this.lblTdmLine2 = new System.Windows.Forms.Label();
            this.lblTdmcmAAyy21 = new System.Windows.Forms.Label();
            this.lblTdmcmAAyy20 = new System.Windows.Forms.Label();
            this.lblTdmcmAAyy19 = new System.Windows.Forms.Label();
            this.lblTdmcmAAyy15 = new System.Windows.Forms.Label();
            this.lblTdmcmAAyy02 = new System.Windows.Forms.Label();
            this.lblTdmcmAAyy01 = new System.Windows.Forms.Label();
            this.txtTdmTrunBladeDisp = new System.Windows.Forms.TextBox();
            this.lblTdmTrunBladeDisp = new System.Windows.Forms.Label();
            this.lblTdmLine1 = new System.Windows.Forms.Label();
            this.lblTdmcm35yy290 = new System.Windows.Forms.Label();
            this.lblTdmcm35yy289 = new System.Windows.Forms.Label();
            this.lblTdmcm35yy001 = new System.Windows.Forms.Label();
            this.txtTdmVChRouteDisp2 = new System.Windows.Forms.TextBox();
            this.lblTdmVChRouteDisp2 = new System.Windows.Forms.Label();
            this.lblTdmOptionExp = new System.Windows.Forms.Label();
            this.lblTdmOptionTitle = new System.Windows.Forms.Label();
            this.btnTdmPage3Back = new System.Windows.Forms.Button();
            this.btnTdmPage3Next = new System.Windows.Forms.Button();
            this.tabPage8 = new System.Windows.Forms.TabPage();
            this.pnlTdmConfirm = new System.Windows.Forms.Panel();
            this.lblTdmConfirmExp = new System.Windows.Forms.Label();
            this.btnTdmApply = new NORREVO.Common.Controls.ButtonEx();
            this.btnTdmExport = new System.Windows.Forms.Button();
            this.btnTdmPage4Back = new System.Windows.Forms.Button();
            this.dgvTdmConfirm = new System.Windows.Forms.DataGridView();
            this.colTdmCmd = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTdmFd = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTdmSd = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTdmEd = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTdmMessage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnTdmCompletion = new System.Windows.Forms.Button();
            this.lblTdmConfirmTitle = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabWiz.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.pnlIpBasic.SuspendLayout();
            this.pnlIpBasicData.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.pnlIpNumPlan.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.pnlIpOption.SuspendLayout();
            this.pnlIpOptionData.SuspendLayout();
            this.pnlIpcmA7yy29.SuspendLayout();
            this.pnlIpcm08fd628.SuspendLayout();
            this.pnlIpcm08fd606.SuspendLayout();
            this.pnlIpcm08fd379.SuspendLayout();
            this.pnlIpcmA7yy26.SuspendLayout();
            this.pnlIpcmA7yy46.SuspendLayout();
            this.pnlIpcmA7yy28.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.pnlIpConfirm.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvIpConfirm)).BeginInit();
            this.tabPage5.SuspendLayout();
            this.pnlTdmBasic.SuspendLayout();
            this.pnlTdmBasicData.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.pnlTdmNumPlan.SuspendLayout();
            this.tabPage7.SuspendLayout();
            this.pnlTdmOption.SuspendLayout();
            this.pnlTdmOptionData.SuspendLayout();
            this.pnlTdmcm08fd379.SuspendLayout();
            this.pnlTdmcmA7yy29.SuspendLayout();
            this.pnlTdmcmA7yy28.SuspendLayout();
            this.pnlTdmcmA7yy26.SuspendLayout();
            this.pnlTdmcmAAyy20.SuspendLayout();
            this.pnlTdmcmAAyy15.SuspendLayout();
            this.pnlTdmcmAAyy02.SuspendLayout();
            this.pnlTdmcmAAyy01.SuspendLayout();
            this.tabPage8.SuspendLayout();
            this.pnlTdmConfirm.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTdmConfirm)).BeginInit();
            this.SuspendLayout();
            // 
            // tabWiz
            // 
            this.tabWiz.Controls.Add(this.tabPage1);
            this.tabWiz.Controls.Add(this.tabPage2);
            this.tabWiz.Controls.Add(this.tabPage3);
            this.tabWiz.Controls.Add(this.tabPage4);
            this.tabWiz.Controls.Add(this.tabPage5);
            this.tabWiz.Controls.Add(this.tabPage6);
            this.tabWiz.Controls.Add(this.tabPage7);
            this.tabWiz.Controls.Add(this.tabPage8);
            resources.ApplyResources(this.tabWiz, "tabWiz");
            this.tabWiz.Name = "tabWiz";
            this.tabWiz.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.pnlIpBasic);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // pnlIpBasic
            // 
            this.pnlIpBasic.Controls.Add(this.optIpDestination);
            this.pnlIpBasic.Controls.Add(this.optIpOriginating);
            this.pnlIpBasic.Controls.Add(this.pnlIpBasicData);
            this.pnlIpBasic.Controls.Add(this.btnIpRead);
            this.pnlIpBasic.Controls.Add(this.btnIpPage1Next);
            this.pnlIpBasic.Controls.Add(this.lblIpBasicExp);
            this.pnlIpBasic.Controls.Add(this.lblIpBasicTitle);
            resources.ApplyResources(this.pnlIpBasic, "pnlIpBasic");
            this.pnlIpBasic.Name = "pnlIpBasic";
            // 
            // optIpDestination
            // 
            resources.ApplyResources(this.optIpDestination, "optIpDestination");
            this.optIpDestination.Name = "optIpDestination";
            this.optIpDestination.TabStop = true;
            this.optIpDestination.UseVisualStyleBackColor = true;
            this.optIpDestination.CheckedChanged += new System.EventHandler(this.optIpBasic_CheckedChanged);
            // 
            // optIpOriginating
            // 
            resources.ApplyResources(this.optIpOriginating, "optIpOriginating");
            this.optIpOriginating.Name = "optIpOriginating";
            this.optIpOriginating.TabStop = true;
            this.optIpOriginating.UseVisualStyleBackColor = true;
            this.optIpOriginating.CheckedChanged += new System.EventHandler(this.optIpBasic_CheckedChanged);
            // 
            // pnlIpBasicData
            // 
            resources.ApplyResources(this.pnlIpBasicData, "pnlIpBasicData");
            this.pnlIpBasicData.Controls.Add(this.lblIpCchNoExp);
            this.pnlIpBasicData.Controls.Add(this.cboIpCchNo);
            this.pnlIpBasicData.Controls.Add(this.lblIpCchNo);
            this.pnlIpBasicData.Controls.Add(this.txtIpIp);
            this.pnlIpBasicData.Controls.Add(this.txtIpDpc);
            this.pnlIpBasicData.Controls.Add(this.lblIpDpc);
            this.pnlIpBasicData.Controls.Add(this.lblIpDpcExp);
            this.pnlIpBasicData.Controls.Add(this.lblIpIp);
            this.pnlIpBasicData.Controls.Add(this.txtIpOfficeNo);
            this.pnlIpBasicData.Controls.Add(this.txtIpOpc);
            this.pnlIpBasicData.Controls.Add(this.lblIpOfficeNo);
            this.pnlIpBasicData.Controls.Add(this.lblIpOpc);
            this.pnlIpBasicData.Controls.Add(this.lblIpOpcExp);
            this.pnlIpBasicData.Controls.Add(this.lblIpVChRouteExp);
            this.pnlIpBasicData.Controls.Add(this.cboIpVChRoute);
            this.pnlIpBasicData.Controls.Add(this.lblIpVChRoute);
            this.pnlIpBasicData.Controls.Add(this.cboIpStartVirtualPort);
            this.pnlIpBasicData.Controls.Add(this.lblIpVirtualPortExp);
            this.pnlIpBasicData.Controls.Add(this.lblIpVirtualPort);
            this.pnlIpBasicData.Controls.Add(this.lblIpCtrlTrunk);
            this.pnlIpBasicData.Controls.Add(this.txtIpCtrlTrunk);
            this.pnlIpBasicData.Controls.Add(this.lblIpCtrlTrunkExp);
            this.pnlIpBasicData.Controls.Add(this.btnIpAvailableTrunk);
            this.pnlIpBasicData.Controls.Add(this.txtIpStartTrunk);
            this.pnlIpBasicData.Controls.Add(this.lblIpStartTrunkExp);
            this.pnlIpBasicData.Controls.Add(this.lblIpStartTrunk);
            this.pnlIpBasicData.Controls.Add(this.lblIpVChCnt);
            this.pnlIpBasicData.Controls.Add(this.lblIpVChCntExp);
            this.pnlIpBasicData.Controls.Add(this.cboIpVChCnt);
            this.pnlIpBasicData.Name = "pnlIpBasicData";
            // 
            // lblIpCchNoExp
            // 
            this.lblIpCchNoExp.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            resources.ApplyResources(this.lblIpCchNoExp, "lblIpCchNoExp");
            this.lblIpCchNoExp.ForeColor = System.Drawing.Color.Green;
            this.lblIpCchNoExp.Name = "lblIpCchNoExp";
            // 
            // cboIpCchNo
            // 
            this.cboIpCchNo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboIpCchNo.FormattingEnabled = true;
            resources.ApplyResources(this.cboIpCchNo, "cboIpCchNo");
            this.cboIpCchNo.Name = "cboIpCchNo";
            // 
            // lblIpCchNo
            // 
            this.lblIpCchNo.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            resources.ApplyResources(this.lblIpCchNo, "lblIpCchNo");
            this.lblIpCchNo.Name = "lblIpCchNo";
            // 
            // txtIpIp
            // 
            resources.ApplyResources(this.txtIpIp, "txtIpIp");
            this.txtIpIp.Name = "txtIpIp";
            this.txtIpIp.RestrictionPattern = NORREVO.Controls.InputRestrictionPattern.IPAddress;
            // 
            // txtIpDpc
            // 
            resources.ApplyResources(this.txtIpDpc, "txtIpDpc");
            this.txtIpDpc.Name = "txtIpDpc";
            this.txtIpDpc.RestrictionPattern = NORREVO.Controls.InputRestrictionPattern.NonNegativeInteger;
            // 
            // lblIpDpc
            // 
            resources.ApplyResources(this.lblIpDpc, "lblIpDpc");
            this.lblIpDpc.Name = "lblIpDpc";
            // 
            // lblIpDpcExp
            // 
            resources.ApplyResources(this.lblIpDpcExp, "lblIpDpcExp");
            this.lblIpDpcExp.ForeColor = System.Drawing.Color.Green;
            this.lblIpDpcExp.Name = "lblIpDpcExp";
            // 
            // lblIpIp
            // 
            resources.ApplyResources(this.lblIpIp, "lblIpIp");
            this.lblIpIp.Name = "lblIpIp";
            // 
            // txtIpOfficeNo
            // 
            resources.ApplyResources(this.txtIpOfficeNo, "txtIpOfficeNo");
            this.txtIpOfficeNo.Name = "txtIpOfficeNo";
            this.txtIpOfficeNo.RestrictionPattern = NORREVO.Controls.InputRestrictionPattern.NonNegativeInteger;
            // 
            // txtIpOpc
            // 
            resources.ApplyResources(this.txtIpOpc, "txtIpOpc");
            this.txtIpOpc.Name = "txtIpOpc";
            this.txtIpOpc.RestrictionPattern = NORREVO.Controls.InputRestrictionPattern.NonNegativeInteger;
            // 
            // lblIpOfficeNo
            // 
            resources.ApplyResources(this.lblIpOfficeNo, "lblIpOfficeNo");
            this.lblIpOfficeNo.Name = "lblIpOfficeNo";
            // 
            // lblIpOpc
            // 
            resources.ApplyResources(this.lblIpOpc, "lblIpOpc");
            this.lblIpOpc.Name = "lblIpOpc";
            // 
            // lblIpOpcExp
            // 
            resources.ApplyResources(this.lblIpOpcExp, "lblIpOpcExp");
            this.lblIpOpcExp.ForeColor = System.Drawing.Color.Green;
            this.lblIpOpcExp.Name = "lblIpOpcExp";
            // 
            // lblIpVChRouteExp
            // 
            resources.ApplyResources(this.lblIpVChRouteExp, "lblIpVChRouteExp");
            this.lblIpVChRouteExp.ForeColor = System.Drawing.Color.Green;
            this.lblIpVChRouteExp.Name = "lblIpVChRouteExp";
            // 
            // cboIpVChRoute
            // 
            this.cboIpVChRoute.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboIpVChRoute.FormattingEnabled = true;
            resources.ApplyResources(this.cboIpVChRoute, "cboIpVChRoute");
            this.cboIpVChRoute.Name = "cboIpVChRoute";
            // 
            // lblIpVChRoute
            // 
            resources.ApplyResources(this.lblIpVChRoute, "lblIpVChRoute");
            this.lblIpVChRoute.Name = "lblIpVChRoute";
            // 
            // cboIpStartVirtualPort
            // 
            this.cboIpStartVirtualPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboIpStartVirtualPort.FormattingEnabled = true;
            resources.ApplyResources(this.cboIpStartVirtualPort, "cboIpStartVirtualPort");
            this.cboIpStartVirtualPort.Name = "cboIpStartVirtualPort";
            // 
            // lblIpVirtualPortExp
            // 
            this.lblIpVirtualPortExp.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            resources.ApplyResources(this.lblIpVirtualPortExp, "lblIpVirtualPortExp");
            this.lblIpVirtualPortExp.ForeColor = System.Drawing.Color.Green;
            this.lblIpVirtualPortExp.Name = "lblIpVirtualPortExp";
            // 
            // lblIpVirtualPort
            // 
            resources.ApplyResources(this.lblIpVirtualPort, "lblIpVirtualPort");
            this.lblIpVirtualPort.Name = "lblIpVirtualPort";
            // 
            // lblIpCtrlTrunk
            // 
            resources.ApplyResources(this.lblIpCtrlTrunk, "lblIpCtrlTrunk");
            this.lblIpCtrlTrunk.Name = "lblIpCtrlTrunk";
            // 
            // txtIpCtrlTrunk
            // 
            resources.ApplyResources(this.txtIpCtrlTrunk, "txtIpCtrlTrunk");
            this.txtIpCtrlTrunk.Name = "txtIpCtrlTrunk";
            this.txtIpCtrlTrunk.RestrictionPattern = NORREVO.Controls.InputRestrictionPattern.NonNegativeInteger;
            // 
            // lblIpCtrlTrunkExp
            // 
            resources.ApplyResources(this.lblIpCtrlTrunkExp, "lblIpCtrlTrunkExp");
            this.lblIpCtrlTrunkExp.ForeColor = System.Drawing.Color.Green;
            this.lblIpCtrlTrunkExp.Name = "lblIpCtrlTrunkExp";
            // 
            // btnIpAvailableTrunk
            // 
            resources.ApplyResources(this.btnIpAvailableTrunk, "btnIpAvailableTrunk");
            this.btnIpAvailableTrunk.Name = "btnIpAvailableTrunk";
            this.btnIpAvailableTrunk.UseVisualStyleBackColor = true;
            this.btnIpAvailableTrunk.Click += new System.EventHandler(this.btnAvailableTrunk_Click);
            // 
            // txtIpStartTrunk
            // 
            resources.ApplyResources(this.txtIpStartTrunk, "txtIpStartTrunk");
            this.txtIpStartTrunk.Name = "txtIpStartTrunk";
            this.txtIpStartTrunk.RestrictionPattern = NORREVO.Controls.InputRestrictionPattern.NonNegativeInteger;
            this.txtIpStartTrunk.Leave += new System.EventHandler(this.txtIpStartTrunk_Leave);
            // 
            // lblIpStartTrunkExp
            // 
            resources.ApplyResources(this.lblIpStartTrunkExp, "lblIpStartTrunkExp");
            this.lblIpStartTrunkExp.ForeColor = System.Drawing.Color.Green;
            this.lblIpStartTrunkExp.Name = "lblIpStartTrunkExp";
            // 
            // lblIpStartTrunk
            // 
            resources.ApplyResources(this.lblIpStartTrunk, "lblIpStartTrunk");
            this.lblIpStartTrunk.Name = "lblIpStartTrunk";
            // 
            // lblIpVChCnt
            // 
            resources.ApplyResources(this.lblIpVChCnt, "lblIpVChCnt");
            this.lblIpVChCnt.Name = "lblIpVChCnt";
            // 
            // lblIpVChCntExp
            // 
            this.lblIpVChCntExp.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            resources.ApplyResources(this.lblIpVChCntExp, "lblIpVChCntExp");
            this.lblIpVChCntExp.ForeColor = System.Drawing.Color.Green;
            this.lblIpVChCntExp.Name = "lblIpVChCntExp";
            // 
            // cboIpVChCnt
            // 
            this.cboIpVChCnt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboIpVChCnt.FormattingEnabled = true;
            resources.ApplyResources(this.cboIpVChCnt, "cboIpVChCnt");
            this.cboIpVChCnt.Name = "cboIpVChCnt";
            // 
            // btnIpRead
            // 
            this.btnIpRead.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btnIpRead, "btnIpRead");
            this.btnIpRead.Name = "btnIpRead";
            this.toolTip.SetToolTip(this.btnIpRead, resources.GetString("btnIpRead.ToolTip"));
            this.btnIpRead.UseVisualStyleBackColor = true;
            this.btnIpRead.Click += new System.EventHandler(this.btnIpRead_Click);
            // 
            // btnIpPage1Next
            // 
            resources.ApplyResources(this.btnIpPage1Next, "btnIpPage1Next");
            this.btnIpPage1Next.Name = "btnIpPage1Next";
            this.btnIpPage1Next.UseVisualStyleBackColor = true;
            this.btnIpPage1Next.Click += new System.EventHandler(this.btnIpPage1Next_Click);
            // 
            // lblIpBasicExp
            // 
            resources.ApplyResources(this.lblIpBasicExp, "lblIpBasicExp");
            this.lblIpBasicExp.Name = "lblIpBasicExp";
            // 
            // lblIpBasicTitle
            // 
            resources.ApplyResources(this.lblIpBasicTitle, "lblIpBasicTitle");
            this.lblIpBasicTitle.Name = "lblIpBasicTitle";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.pnlIpNumPlan);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // pnlIpNumPlan
            // 
            this.pnlIpNumPlan.Controls.Add(this.lblIpNumPlanLine);
            this.pnlIpNumPlan.Controls.Add(this.cboIpMaxSendDigit);
            this.pnlIpNumPlan.Controls.Add(this.lblIpMaxSendDigit);
            this.pnlIpNumPlan.Controls.Add(this.cboIpIpAdrPtn);
            this.pnlIpNumPlan.Controls.Add(this.cboIpAcrPtn);
            this.pnlIpNumPlan.Controls.Add(this.cboIpRoutePtn);
            this.pnlIpNumPlan.Controls.Add(this.txtIpIpDisp);
            this.pnlIpNumPlan.Controls.Add(this.lblIpIpDisp);
            this.pnlIpNumPlan.Controls.Add(this.lblIpDpcDisp);
            this.pnlIpNumPlan.Controls.Add(this.txtIpDpcDisp);
            this.pnlIpNumPlan.Controls.Add(this.txtIpVChRouteDisp);
            this.pnlIpNumPlan.Controls.Add(this.lblIpVChRouteDisp);
            this.pnlIpNumPlan.Controls.Add(this.lblIpIpAdrPtnExp);
            this.pnlIpNumPlan.Controls.Add(this.lblIpAcrPtnExp);
            this.pnlIpNumPlan.Controls.Add(this.lblIpRoutePtnExp);
            this.pnlIpNumPlan.Controls.Add(this.lblIpAreaCodeExp);
            this.pnlIpNumPlan.Controls.Add(this.lblIpAceesCodeExp);
            this.pnlIpNumPlan.Controls.Add(this.txtIpAreaCode);
            this.pnlIpNumPlan.Controls.Add(this.txtIpAceesCode);
            this.pnlIpNumPlan.Controls.Add(this.lblIpIpAdrPtn);
            this.pnlIpNumPlan.Controls.Add(this.lblIpAcrPtn);
            this.pnlIpNumPlan.Controls.Add(this.lblIpRoutePtn);
            this.pnlIpNumPlan.Controls.Add(this.lblIpAreaCode);
            this.pnlIpNumPlan.Controls.Add(this.lblIpAceesCode);
            this.pnlIpNumPlan.Controls.Add(this.lblIpNumPlanExp);
            this.pnlIpNumPlan.Controls.Add(this.btnIpPage2Back);
            this.pnlIpNumPlan.Controls.Add(this.lblIpNumPlanTitle);
            this.pnlIpNumPlan.Controls.Add(this.btnIpPage2Next);
            resources.ApplyResources(this.pnlIpNumPlan, "pnlIpNumPlan");
            this.pnlIpNumPlan.Name = "pnlIpNumPlan";
            // 
            // lblIpNumPlanLine
            // 
            this.lblIpNumPlanLine.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lblIpNumPlanLine, "lblIpNumPlanLine");
            this.lblIpNumPlanLine.Name = "lblIpNumPlanLine";
            // 
            // cboIpMaxSendDigit
            // 
            this.cboIpMaxSendDigit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboIpMaxSendDigit.FormattingEnabled = true;
            resources.ApplyResources(this.cboIpMaxSendDigit, "cboIpMaxSendDigit");
            this.cboIpMaxSendDigit.Name = "cboIpMaxSendDigit";
            // 
            // lblIpMaxSendDigit
            // 
            resources.ApplyResources(this.lblIpMaxSendDigit, "lblIpMaxSendDigit");
            this.lblIpMaxSendDigit.Name = "lblIpMaxSendDigit";
            // 
            // cboIpIpAdrPtn
            // 
            this.cboIpIpAdrPtn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboIpIpAdrPtn.FormattingEnabled = true;
            resources.ApplyResources(this.cboIpIpAdrPtn, "cboIpIpAdrPtn");
            this.cboIpIpAdrPtn.Name = "cboIpIpAdrPtn";
            // 
            // cboIpAcrPtn
            // 
            this.cboIpAcrPtn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboIpAcrPtn.FormattingEnabled = true;
            resources.ApplyResources(this.cboIpAcrPtn, "cboIpAcrPtn");
            this.cboIpAcrPtn.Name = "cboIpAcrPtn";
            // 
            // cboIpRoutePtn
            // 
            this.cboIpRoutePtn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboIpRoutePtn.FormattingEnabled = true;
            resources.ApplyResources(this.cboIpRoutePtn, "cboIpRoutePtn");
            this.cboIpRoutePtn.Name = "cboIpRoutePtn";
            // 
            // txtIpIpDisp
            // 
            this.txtIpIpDisp.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.txtIpIpDisp, "txtIpIpDisp");
            this.txtIpIpDisp.Name = "txtIpIpDisp";
            this.txtIpIpDisp.ReadOnly = true;
            // 
            // lblIpIpDisp
            // 
            resources.ApplyResources(this.lblIpIpDisp, "lblIpIpDisp");
            this.lblIpIpDisp.Name = "lblIpIpDisp";
            // 
            // lblIpDpcDisp
            // 
            resources.ApplyResources(this.lblIpDpcDisp, "lblIpDpcDisp");
            this.lblIpDpcDisp.Name = "lblIpDpcDisp";
            // 
            // txtIpDpcDisp
            // 
            this.txtIpDpcDisp.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.txtIpDpcDisp, "txtIpDpcDisp");
            this.txtIpDpcDisp.Name = "txtIpDpcDisp";
            this.txtIpDpcDisp.ReadOnly = true;
            // 
            // txtIpVChRouteDisp
            // 
            this.txtIpVChRouteDisp.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.txtIpVChRouteDisp, "txtIpVChRouteDisp");
            this.txtIpVChRouteDisp.Name = "txtIpVChRouteDisp";
            this.txtIpVChRouteDisp.ReadOnly = true;
            // 
            // lblIpVChRouteDisp
            // 
            resources.ApplyResources(this.lblIpVChRouteDisp, "lblIpVChRouteDisp");
            this.lblIpVChRouteDisp.Name = "lblIpVChRouteDisp";
            // 
            // lblIpIpAdrPtnExp
            // 
            resources.ApplyResources(this.lblIpIpAdrPtnExp, "lblIpIpAdrPtnExp");
            this.lblIpIpAdrPtnExp.ForeColor = System.Drawing.Color.Green;
            this.lblIpIpAdrPtnExp.Name = "lblIpIpAdrPtnExp";
            // 
            // lblIpAcrPtnExp
            // 
            resources.ApplyResources(this.lblIpAcrPtnExp, "lblIpAcrPtnExp");
            this.lblIpAcrPtnExp.ForeColor = System.Drawing.Color.Green;
            this.lblIpAcrPtnExp.Name = "lblIpAcrPtnExp";
            // 
            // lblIpRoutePtnExp
            // 
            resources.ApplyResources(this.lblIpRoutePtnExp, "lblIpRoutePtnExp");
            this.lblIpRoutePtnExp.ForeColor = System.Drawing.Color.Green;
            this.lblIpRoutePtnExp.Name = "lblIpRoutePtnExp";
            // 
            // lblIpAreaCodeExp
            // 
            resources.ApplyResources(this.lblIpAreaCodeExp, "lblIpAreaCodeExp");
            this.lblIpAreaCodeExp.ForeColor = System.Drawing.Color.Green;
            this.lblIpAreaCodeExp.Name = "lblIpAreaCodeExp";
            // 
            // lblIpAceesCodeExp
            // 
            resources.ApplyResources(this.lblIpAceesCodeExp, "lblIpAceesCodeExp");
            this.lblIpAceesCodeExp.ForeColor = System.Drawing.Color.Green;
            this.lblIpAceesCodeExp.Name = "lblIpAceesCodeExp";
            // 
            // txtIpAreaCode
            // 
            resources.ApplyResources(this.txtIpAreaCode, "txtIpAreaCode");
            this.txtIpAreaCode.Name = "txtIpAreaCode";
            this.txtIpAreaCode.RestrictionPattern = NORREVO.Controls.InputRestrictionPattern.NonNegativeDecimal;
            // 
            // txtIpAceesCode
            // 
            resources.ApplyResources(this.txtIpAceesCode, "txtIpAceesCode");
            this.txtIpAceesCode.Name = "txtIpAceesCode";
            this.txtIpAceesCode.RestrictionPattern = NORREVO.Controls.InputRestrictionPattern.NonNegativeDecimal;
            // 
            // lblIpIpAdrPtn
            // 
            resources.ApplyResources(this.lblIpIpAdrPtn, "lblIpIpAdrPtn");
            this.lblIpIpAdrPtn.Name = "lblIpIpAdrPtn";
            // 
            // lblIpAcrPtn
            // 
            resources.ApplyResources(this.lblIpAcrPtn, "lblIpAcrPtn");
            this.lblIpAcrPtn.Name = "lblIpAcrPtn";
            // 
            // lblIpRoutePtn
            // 
            resources.ApplyResources(this.lblIpRoutePtn, "lblIpRoutePtn");
            this.lblIpRoutePtn.Name = "lblIpRoutePtn";
            // 
            // lblIpAreaCode
            // 
            resources.ApplyResources(this.lblIpAreaCode, "lblIpAreaCode");
            this.lblIpAreaCode.Name = "lblIpAreaCode";
            // 
            // lblIpAceesCode
            // 
            resources.ApplyResources(this.lblIpAceesCode, "lblIpAceesCode");
            this.lblIpAceesCode.Name = "lblIpAceesCode";
            // 
            // lblIpNumPlanExp
            // 
            resources.ApplyResources(this.lblIpNumPlanExp, "lblIpNumPlanExp");
            this.lblIpNumPlanExp.Name = "lblIpNumPlanExp";
            // 
            // btnIpPage2Back
            // 
            resources.ApplyResources(this.btnIpPage2Back, "btnIpPage2Back");
            this.btnIpPage2Back.Name = "btnIpPage2Back";
            this.btnIpPage2Back.UseVisualStyleBackColor = true;
            this.btnIpPage2Back.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // lblIpNumPlanTitle
            // 
            resources.ApplyResources(this.lblIpNumPlanTitle, "lblIpNumPlanTitle");
            this.lblIpNumPlanTitle.Name = "lblIpNumPlanTitle";
            // 
            // btnIpPage2Next
            // 
            resources.ApplyResources(this.btnIpPage2Next, "btnIpPage2Next");
            this.btnIpPage2Next.Name = "btnIpPage2Next";
            this.btnIpPage2Next.UseVisualStyleBackColor = true;
            this.btnIpPage2Next.Click += new System.EventHandler(this.btnIpPage2Next_Click);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.pnlIpOption);
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // pnlIpOption
            // 
            this.pnlIpOption.Controls.Add(this.btnIpDefault);
            this.pnlIpOption.Controls.Add(this.btnIpClear);
            this.pnlIpOption.Controls.Add(this.lblIpOptionExp);
            this.pnlIpOption.Controls.Add(this.pnlIpOptionData);
            this.pnlIpOption.Controls.Add(this.btnIpPage3Back);
            this.pnlIpOption.Controls.Add(this.lblIpOptionTitle);
            this.pnlIpOption.Controls.Add(this.btnIpPage3Next);
            resources.ApplyResources(this.pnlIpOption, "pnlIpOption");
            this.pnlIpOption.Name = "pnlIpOption";
            // 
            // btnIpDefault
            // 
            resources.ApplyResources(this.btnIpDefault, "btnIpDefault");
            this.btnIpDefault.Name = "btnIpDefault";
            this.btnIpDefault.UseVisualStyleBackColor = true;
            this.btnIpDefault.Click += new System.EventHandler(this.btnIpDefault_Click);
            // 
            // btnIpClear
            // 
            resources.ApplyResources(this.btnIpClear, "btnIpClear");
            this.btnIpClear.Name = "btnIpClear";
            this.btnIpClear.UseVisualStyleBackColor = true;
            this.btnIpClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // lblIpOptionExp
            // 
            resources.ApplyResources(this.lblIpOptionExp, "lblIpOptionExp");
            this.lblIpOptionExp.Name = "lblIpOptionExp";
            // 
            // pnlIpOptionData
            // 
            resources.ApplyResources(this.pnlIpOptionData, "pnlIpOptionData");
            this.pnlIpOptionData.Controls.Add(this.lblIpcmA7yy50Exp);
            this.pnlIpOptionData.Controls.Add(this.pnlIpcmA7yy29);
            this.pnlIpOptionData.Controls.Add(this.lblIpcmA7yy28);
            this.pnlIpOptionData.Controls.Add(this.pnlIpcm08fd628);
            this.pnlIpOptionData.Controls.Add(this.pnlIpcm08fd606);
            this.pnlIpOptionData.Controls.Add(this.lblIpcm08fd628);
            this.pnlIpOptionData.Controls.Add(this.lblIpcm08fd606);
            this.pnlIpOptionData.Controls.Add(this.pnlIpcm08fd379);
            this.pnlIpOptionData.Controls.Add(this.lblIpcm08fd379);
            this.pnlIpOptionData.Controls.Add(this.lblIpLine2);
            this.pnlIpOptionData.Controls.Add(this.txtIpcmA7yy50);
            this.pnlIpOptionData.Controls.Add(this.lblIpcmA7yy50);
            this.pnlIpOptionData.Controls.Add(this.cboIpcmA7yy45);
            this.pnlIpOptionData.Controls.Add(this.cboIpcmA7yy44);
            this.pnlIpOptionData.Controls.Add(this.pnlIpcmA7yy26);
            this.pnlIpOptionData.Controls.Add(this.lblIpcmA7yy46);
            this.pnlIpOptionData.Controls.Add(this.pnlIpcmA7yy46);
            this.pnlIpOptionData.Controls.Add(this.lblIpcmA7yy26);
            this.pnlIpOptionData.Controls.Add(this.pnlIpcmA7yy28);
            this.pnlIpOptionData.Controls.Add(this.lblIpcmA7yy45);
            this.pnlIpOptionData.Controls.Add(this.lblIpcmA7yy44);
            this.pnlIpOptionData.Controls.Add(this.lblIpcmA7yy29);
            this.pnlIpOptionData.Controls.Add(this.txtIpCchNoDisp);
            this.pnlIpOptionData.Controls.Add(this.lblIpCchNoDisp);
            this.pnlIpOptionData.Name = "pnlIpOptionData";
            // 
            // lblIpcmA7yy50Exp
            // 
            resources.ApplyResources(this.lblIpcmA7yy50Exp, "lblIpcmA7yy50Exp");
            this.lblIpcmA7yy50Exp.Name = "lblIpcmA7yy50Exp";
            // 
            // pnlIpcmA7yy29
            // 
            this.pnlIpcmA7yy29.Controls.Add(this.optIpcmA7yy29_2);
            this.pnlIpcmA7yy29.Controls.Add(this.optIpcmA7yy29_1);
            resources.ApplyResources(this.pnlIpcmA7yy29, "pnlIpcmA7yy29");
            this.pnlIpcmA7yy29.Name = "pnlIpcmA7yy29";
            // 
            // optIpcmA7yy29_2
            // 
            resources.ApplyResources(this.optIpcmA7yy29_2, "optIpcmA7yy29_2");
            this.optIpcmA7yy29_2.Name = "optIpcmA7yy29_2";
            this.optIpcmA7yy29_2.TabStop = true;
            this.optIpcmA7yy29_2.UseVisualStyleBackColor = true;
            // 
            // optIpcmA7yy29_1
            // 
            resources.ApplyResources(this.optIpcmA7yy29_1, "optIpcmA7yy29_1");
            this.optIpcmA7yy29_1.Name = "optIpcmA7yy29_1";
            this.optIpcmA7yy29_1.TabStop = true;
            this.optIpcmA7yy29_1.UseVisualStyleBackColor = true;
            // 
            // lblIpcmA7yy28
            // 
            resources.ApplyResources(this.lblIpcmA7yy28, "lblIpcmA7yy28");
            this.lblIpcmA7yy28.BackColor = System.Drawing.Color.Transparent;
            this.lblIpcmA7yy28.Name = "lblIpcmA7yy28";
            // 
            // pnlIpcm08fd628
            // 
            this.pnlIpcm08fd628.Controls.Add(this.optIpcm08fd628_2);
            this.pnlIpcm08fd628.Controls.Add(this.optIpcm08fd628_1);
            resources.ApplyResources(this.pnlIpcm08fd628, "pnlIpcm08fd628");
            this.pnlIpcm08fd628.Name = "pnlIpcm08fd628";
            // 
            // optIpcm08fd628_2
            // 
            resources.ApplyResources(this.optIpcm08fd628_2, "optIpcm08fd628_2");
            this.optIpcm08fd628_2.Name = "optIpcm08fd628_2";
            this.optIpcm08fd628_2.TabStop = true;
            this.optIpcm08fd628_2.UseVisualStyleBackColor = true;
            // 
            // optIpcm08fd628_1
            // 
            resources.ApplyResources(this.optIpcm08fd628_1, "optIpcm08fd628_1");
            this.optIpcm08fd628_1.Name = "optIpcm08fd628_1";
            this.optIpcm08fd628_1.TabStop = true;
            this.optIpcm08fd628_1.UseVisualStyleBackColor = true;
            // 
            // pnlIpcm08fd606
            // 
            this.pnlIpcm08fd606.Controls.Add(this.optIpcm08fd606_2);
            this.pnlIpcm08fd606.Controls.Add(this.optIpcm08fd606_1);
            resources.ApplyResources(this.pnlIpcm08fd606, "pnlIpcm08fd606");
            this.pnlIpcm08fd606.Name = "pnlIpcm08fd606";
            // 
            // optIpcm08fd606_2
            // 
            resources.ApplyResources(this.optIpcm08fd606_2, "optIpcm08fd606_2");
            this.optIpcm08fd606_2.Name = "optIpcm08fd606_2";
            this.optIpcm08fd606_2.TabStop = true;
            this.optIpcm08fd606_2.UseVisualStyleBackColor = true;
            // 
            // optIpcm08fd606_1
            // 
            resources.ApplyResources(this.optIpcm08fd606_1, "optIpcm08fd606_1");
            this.optIpcm08fd606_1.Name = "optIpcm08fd606_1";
            this.optIpcm08fd606_1.TabStop = true;
            this.optIpcm08fd606_1.UseVisualStyleBackColor = true;
            // 
            // lblIpcm08fd628
            // 
            resources.ApplyResources(this.lblIpcm08fd628, "lblIpcm08fd628");
            this.lblIpcm08fd628.BackColor = System.Drawing.Color.Transparent;
            this.lblIpcm08fd628.Name = "lblIpcm08fd628";
            // 
            // lblIpcm08fd606
            // 
            resources.ApplyResources(this.lblIpcm08fd606, "lblIpcm08fd606");
            this.lblIpcm08fd606.BackColor = System.Drawing.Color.Transparent;
            this.lblIpcm08fd606.Name = "lblIpcm08fd606";
            // 
            // pnlIpcm08fd379
            // 
            this.pnlIpcm08fd379.Controls.Add(this.optIpcm08fd379_2);
            this.pnlIpcm08fd379.Controls.Add(this.optIpcm08fd379_1);
            resources.ApplyResources(this.pnlIpcm08fd379, "pnlIpcm08fd379");
            this.pnlIpcm08fd379.Name = "pnlIpcm08fd379";
            // 
            // optIpcm08fd379_2
            // 
            resources.ApplyResources(this.optIpcm08fd379_2, "optIpcm08fd379_2");
            this.optIpcm08fd379_2.Name = "optIpcm08fd379_2";
            this.optIpcm08fd379_2.TabStop = true;
            this.optIpcm08fd379_2.UseVisualStyleBackColor = true;
            // 
            // optIpcm08fd379_1
            // 
            resources.ApplyResources(this.optIpcm08fd379_1, "optIpcm08fd379_1");
            this.optIpcm08fd379_1.Name = "optIpcm08fd379_1";
            this.optIpcm08fd379_1.TabStop = true;
            this.optIpcm08fd379_1.UseVisualStyleBackColor = true;
            // 
            // lblIpcm08fd379
            // 
            resources.ApplyResources(this.lblIpcm08fd379, "lblIpcm08fd379");
            this.lblIpcm08fd379.BackColor = System.Drawing.Color.Transparent;
            this.lblIpcm08fd379.Name = "lblIpcm08fd379";
            // 
            // lblIpLine2
            // 
            this.lblIpLine2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lblIpLine2, "lblIpLine2");
            this.lblIpLine2.Name = "lblIpLine2";
            // 
            // txtIpcmA7yy50
            // 
            resources.ApplyResources(this.txtIpcmA7yy50, "txtIpcmA7yy50");
            this.txtIpcmA7yy50.Name = "txtIpcmA7yy50";
            this.txtIpcmA7yy50.RestrictionPattern = NORREVO.Controls.InputRestrictionPattern.Integer;
            // 
            // lblIpcmA7yy50
            // 
            resources.ApplyResources(this.lblIpcmA7yy50, "lblIpcmA7yy50");
            this.lblIpcmA7yy50.BackColor = System.Drawing.Color.Transparent;
            this.lblIpcmA7yy50.Name = "lblIpcmA7yy50";
            // 
            // cboIpcmA7yy45
            // 
            this.cboIpcmA7yy45.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboIpcmA7yy45.FormattingEnabled = true;
            resources.ApplyResources(this.cboIpcmA7yy45, "cboIpcmA7yy45");
            this.cboIpcmA7yy45.Name = "cboIpcmA7yy45";
            // 
            // cboIpcmA7yy44
            // 
            this.cboIpcmA7yy44.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboIpcmA7yy44.FormattingEnabled = true;
            resources.ApplyResources(this.cboIpcmA7yy44, "cboIpcmA7yy44");
            this.cboIpcmA7yy44.Name = "cboIpcmA7yy44";
            // 
            // pnlIpcmA7yy26
            // 
            this.pnlIpcmA7yy26.Controls.Add(this.optIpcmA7yy26_2);
            this.pnlIpcmA7yy26.Controls.Add(this.optIpcmA7yy26_1);
            resources.ApplyResources(this.pnlIpcmA7yy26, "pnlIpcmA7yy26");
            this.pnlIpcmA7yy26.Name = "pnlIpcmA7yy26";
            // 
            // optIpcmA7yy26_2
            // 
            resources.ApplyResources(this.optIpcmA7yy26_2, "optIpcmA7yy26_2");
            this.optIpcmA7yy26_2.Name = "optIpcmA7yy26_2";
            this.optIpcmA7yy26_2.TabStop = true;
            this.optIpcmA7yy26_2.UseVisualStyleBackColor = true;
            // 
            // optIpcmA7yy26_1
            // 
            resources.ApplyResources(this.optIpcmA7yy26_1, "optIpcmA7yy26_1");
            this.optIpcmA7yy26_1.Name = "optIpcmA7yy26_1";
            this.optIpcmA7yy26_1.TabStop = true;
            this.optIpcmA7yy26_1.UseVisualStyleBackColor = true;
            // 
            // lblIpcmA7yy46
            // 
            resources.ApplyResources(this.lblIpcmA7yy46, "lblIpcmA7yy46");
            this.lblIpcmA7yy46.BackColor = System.Drawing.Color.Transparent;
            this.lblIpcmA7yy46.Name = "lblIpcmA7yy46";
            // 
            // pnlIpcmA7yy46
            // 
            this.pnlIpcmA7yy46.Controls.Add(this.optIpcmA7yy46_2);
            this.pnlIpcmA7yy46.Controls.Add(this.optIpcmA7yy46_1);
            resources.ApplyResources(this.pnlIpcmA7yy46, "pnlIpcmA7yy46");
            this.pnlIpcmA7yy46.Name = "pnlIpcmA7yy46";
            // 
            // optIpcmA7yy46_2
            // 
            resources.ApplyResources(this.optIpcmA7yy46_2, "optIpcmA7yy46_2");
            this.optIpcmA7yy46_2.Name = "optIpcmA7yy46_2";
            this.optIpcmA7yy46_2.TabStop = true;
            this.optIpcmA7yy46_2.UseVisualStyleBackColor = true;
            // 
            // optIpcmA7yy46_1
            // 
            resources.ApplyResources(this.optIpcmA7yy46_1, "optIpcmA7yy46_1");
            this.optIpcmA7yy46_1.Name = "optIpcmA7yy46_1";
            this.optIpcmA7yy46_1.TabStop = true;
            this.optIpcmA7yy46_1.UseVisualStyleBackColor = true;
            // 
            // lblIpcmA7yy26
            // 
            resources.ApplyResources(this.lblIpcmA7yy26, "lblIpcmA7yy26");
            this.lblIpcmA7yy26.BackColor = System.Drawing.Color.Transparent;
            this.lblIpcmA7yy26.Name = "lblIpcmA7yy26";
            // 
            // pnlIpcmA7yy28
            // 
            this.pnlIpcmA7yy28.Controls.Add(this.optIpcmA7yy28_2);
            this.pnlIpcmA7yy28.Controls.Add(this.optIpcmA7yy28_1);
            resources.ApplyResources(this.pnlIpcmA7yy28, "pnlIpcmA7yy28");
            this.pnlIpcmA7yy28.Name = "pnlIpcmA7yy28";
            // 
            // optIpcmA7yy28_2
            // 
            resources.ApplyResources(this.optIpcmA7yy28_2, "optIpcmA7yy28_2");
            this.optIpcmA7yy28_2.Name = "optIpcmA7yy28_2";
            this.optIpcmA7yy28_2.TabStop = true;
            this.optIpcmA7yy28_2.UseVisualStyleBackColor = true;
            // 
            // optIpcmA7yy28_1
            // 
            resources.ApplyResources(this.optIpcmA7yy28_1, "optIpcmA7yy28_1");
            this.optIpcmA7yy28_1.Name = "optIpcmA7yy28_1";
            this.optIpcmA7yy28_1.TabStop = true;
            this.optIpcmA7yy28_1.UseVisualStyleBackColor = true;
            // 
            // lblIpcmA7yy45
            // 
            resources.ApplyResources(this.lblIpcmA7yy45, "lblIpcmA7yy45");
            this.lblIpcmA7yy45.BackColor = System.Drawing.Color.Transparent;
            this.lblIpcmA7yy45.Name = "lblIpcmA7yy45";
            // 
            // lblIpcmA7yy44
            // 
            resources.ApplyResources(this.lblIpcmA7yy44, "lblIpcmA7yy44");
            this.lblIpcmA7yy44.BackColor = System.Drawing.Color.Transparent;
            this.lblIpcmA7yy44.Name = "lblIpcmA7yy44";
            // 
            // lblIpcmA7yy29
            // 
            resources.ApplyResources(this.lblIpcmA7yy29, "lblIpcmA7yy29");
            this.lblIpcmA7yy29.BackColor = System.Drawing.Color.Transparent;
            this.lblIpcmA7yy29.Name = "lblIpcmA7yy29";
            // 
            // txtIpCchNoDisp
            // 
            this.txtIpCchNoDisp.AcceptsReturn = true;
            resources.ApplyResources(this.txtIpCchNoDisp, "txtIpCchNoDisp");
            this.txtIpCchNoDisp.Name = "txtIpCchNoDisp";
            this.txtIpCchNoDisp.ReadOnly = true;
            // 
            // lblIpCchNoDisp
            // 
            resources.ApplyResources(this.lblIpCchNoDisp, "lblIpCchNoDisp");
            this.lblIpCchNoDisp.Name = "lblIpCchNoDisp";
            // 
            // btnIpPage3Back
            // 
            resources.ApplyResources(this.btnIpPage3Back, "btnIpPage3Back");
            this.btnIpPage3Back.Name = "btnIpPage3Back";
            this.btnIpPage3Back.UseVisualStyleBackColor = true;
            this.btnIpPage3Back.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // lblIpOptionTitle
            // 
            resources.ApplyResources(this.lblIpOptionTitle, "lblIpOptionTitle");
            this.lblIpOptionTitle.Name = "lblIpOptionTitle";
            // 
            // btnIpPage3Next
            // 
            resources.ApplyResources(this.btnIpPage3Next, "btnIpPage3Next");
            this.btnIpPage3Next.Name = "btnIpPage3Next";
            this.btnIpPage3Next.UseVisualStyleBackColor = true;
            this.btnIpPage3Next.Click += new System.EventHandler(this.btnIpPage3Next_Click);
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.pnlIpConfirm);
            resources.ApplyResources(this.tabPage4, "tabPage4");
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // pnlIpConfirm
            // 
            this.pnlIpConfirm.Controls.Add(this.btnIpApply);
            this.pnlIpConfirm.Controls.Add(this.lblIpConfirmExp);
            this.pnlIpConfirm.Controls.Add(this.btnIpExport);
            this.pnlIpConfirm.Controls.Add(this.btnIpPage4Back);
            this.pnlIpConfirm.Controls.Add(this.dgvIpConfirm);
            this.pnlIpConfirm.Controls.Add(this.lblIpConfirmTitle);
            this.pnlIpConfirm.Controls.Add(this.btnIpCompletion);
            resources.ApplyResources(this.pnlIpConfirm, "pnlIpConfirm");
            this.pnlIpConfirm.Name = "pnlIpConfirm";
            // 
            // btnIpApply
            // 
            this.btnIpApply.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btnIpApply, "btnIpApply");
            this.btnIpApply.Name = "btnIpApply";
            this.toolTip.SetToolTip(this.btnIpApply, resources.GetString("btnIpApply.ToolTip"));
            this.btnIpApply.UseVisualStyleBackColor = true;
            this.btnIpApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // lblIpConfirmExp
            // 
            resources.ApplyResources(this.lblIpConfirmExp, "lblIpConfirmExp");
            this.lblIpConfirmExp.Name = "lblIpConfirmExp";
            // 
            // btnIpExport
            // 
            resources.ApplyResources(this.btnIpExport, "btnIpExport");
            this.btnIpExport.Name = "btnIpExport";
            this.btnIpExport.UseVisualStyleBackColor = true;
            this.btnIpExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnIpPage4Back
            // 
            resources.ApplyResources(this.btnIpPage4Back, "btnIpPage4Back");
            this.btnIpPage4Back.Name = "btnIpPage4Back";
            this.btnIpPage4Back.UseVisualStyleBackColor = true;
            this.btnIpPage4Back.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // dgvIpConfirm
            // 
            this.dgvIpConfirm.AllowUserToAddRows = false;
            this.dgvIpConfirm.AllowUserToDeleteRows = false;
            resources.ApplyResources(this.dgvIpConfirm, "dgvIpConfirm");
            this.dgvIpConfirm.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvIpConfirm.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCmd,
            this.colFd,
            this.colSd,
            this.colEd,
            this.colMessage});
            this.dgvIpConfirm.Name = "dgvIpConfirm";
            this.dgvIpConfirm.RowTemplate.Height = 21;
            // 
            // colCmd
            // 
            resources.ApplyResources(this.colCmd, "colCmd");
            this.colCmd.Name = "colCmd";
            this.colCmd.ReadOnly = true;
            this.colCmd.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colFd
            // 
            resources.ApplyResources(this.colFd, "colFd");
            this.colFd.Name = "colFd";
            this.colFd.ReadOnly = true;
            this.colFd.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colSd
            // 
            resources.ApplyResources(this.colSd, "colSd");
            this.colSd.Name = "colSd";
            this.colSd.ReadOnly = true;
            this.colSd.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colEd
            // 
            resources.ApplyResources(this.colEd, "colEd");
            this.colEd.Name = "colEd";
            this.colEd.ReadOnly = true;
            this.colEd.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colMessage
            // 
            resources.ApplyResources(this.colMessage, "colMessage");
            this.colMessage.Name = "colMessage";
            this.colMessage.ReadOnly = true;
            this.colMessage.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // lblIpConfirmTitle
            // 
            resources.ApplyResources(this.lblIpConfirmTitle, "lblIpConfirmTitle");
            this.lblIpConfirmTitle.Name = "lblIpConfirmTitle";
            // 
            // btnIpCompletion
            // 
            resources.ApplyResources(this.btnIpCompletion, "btnIpCompletion");
            this.btnIpCompletion.Name = "btnIpCompletion";
            this.btnIpCompletion.UseVisualStyleBackColor = true;
            this.btnIpCompletion.Click += new System.EventHandler(this.btnCompletion_Click);
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.pnlTdmBasic);
            resources.ApplyResources(this.tabPage5, "tabPage5");
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // pnlTdmBasic
            // 
            this.pnlTdmBasic.Controls.Add(this.optTdmDestination);
            this.pnlTdmBasic.Controls.Add(this.optTdmOriginating);
            this.pnlTdmBasic.Controls.Add(this.pnlTdmBasicData);
            this.pnlTdmBasic.Controls.Add(this.btnTdmRead);
            this.pnlTdmBasic.Controls.Add(this.lblTdmBasicExp);
            this.pnlTdmBasic.Controls.Add(this.lblTdmBasicTitle);
            this.pnlTdmBasic.Controls.Add(this.btnTdmPage1Next);
            resources.ApplyResources(this.pnlTdmBasic, "pnlTdmBasic");
            this.pnlTdmBasic.Name = "pnlTdmBasic";
            // 
            // optTdmDestination
            // 
            resources.ApplyResources(this.optTdmDestination, "optTdmDestination");
            this.optTdmDestination.Name = "optTdmDestination";
            this.optTdmDestination.TabStop = true;
            this.optTdmDestination.UseVisualStyleBackColor = true;
            this.optTdmDestination.CheckedChanged += new System.EventHandler(this.optTdmBasic_CheckedChanged);
            // 
            // optTdmOriginating
            // 
            resources.ApplyResources(this.optTdmOriginating, "optTdmOriginating");
            this.optTdmOriginating.Name = "optTdmOriginating";
            this.optTdmOriginating.TabStop = true;
            this.optTdmOriginating.UseVisualStyleBackColor = true;
            this.optTdmOriginating.CheckedChanged += new System.EventHandler(this.optTdmBasic_CheckedChanged);
            // 
            // pnlTdmBasicData
            // 
            resources.ApplyResources(this.pnlTdmBasicData, "pnlTdmBasicData");
            this.pnlTdmBasicData.Controls.Add(this.lblTdmCicExp);
            this.pnlTdmBasicData.Controls.Add(this.lblTdmClockNote);
            this.pnlTdmBasicData.Controls.Add(this.lblTdmClockTitle);
            this.pnlTdmBasicData.Controls.Add(this.cboTdmClock);
            this.pnlTdmBasicData.Controls.Add(this.lblTdmClockExp);
            this.pnlTdmBasicData.Controls.Add(this.lblTdmDpcExp);
            this.pnlTdmBasicData.Controls.Add(this.txtTdmDpc);
            this.pnlTdmBasicData.Controls.Add(this.lblTdmDpc);
            this.pnlTdmBasicData.Controls.Add(this.txtTdmOfficeNo);
            this.pnlTdmBasicData.Controls.Add(this.lblTdmOfficeNo);
            this.pnlTdmBasicData.Controls.Add(this.lblTdmCchNoExp);
            this.pnlTdmBasicData.Controls.Add(this.txtTdmOpc);
            this.pnlTdmBasicData.Controls.Add(this.cboTdmCchNo);
            this.pnlTdmBasicData.Controls.Add(this.lblTdmOpc);
            this.pnlTdmBasicData.Controls.Add(this.lblTdmCchNo);
            this.pnlTdmBasicData.Controls.Add(this.lblTdmOpcExp);
            this.pnlTdmBasicData.Controls.Add(this.lblTdmSChRouteExp);
            this.pnlTdmBasicData.Controls.Add(this.lblTdmVChRouteExp);
            this.pnlTdmBasicData.Controls.Add(this.cboTdmSChRoute);
            this.pnlTdmBasicData.Controls.Add(this.cboTdmVChRoute);
            this.pnlTdmBasicData.Controls.Add(this.lblTdmSChRoute);
            this.pnlTdmBasicData.Controls.Add(this.lblTdmVChRoute);
            this.pnlTdmBasicData.Controls.Add(this.btnTdmAvailableTrunk);
            this.pnlTdmBasicData.Controls.Add(this.lblTdmCtrlTrunkExp);
            this.pnlTdmBasicData.Controls.Add(this.lblTdmCtrlTrunk);
            this.pnlTdmBasicData.Controls.Add(this.txtTdmCtrlTrunk);
            this.pnlTdmBasicData.Controls.Add(this.lblTdmStartTrunkExp);
            this.pnlTdmBasicData.Controls.Add(this.lblTdmStartTrunk);
            this.pnlTdmBasicData.Controls.Add(this.txtTdmStartTrunk);
            this.pnlTdmBasicData.Controls.Add(this.cboTdmTrunkBlade);
            this.pnlTdmBasicData.Controls.Add(this.lblTdmTrunkBladeExp);
            this.pnlTdmBasicData.Controls.Add(this.lblTdmTrunkBlade);
            this.pnlTdmBasicData.Controls.Add(this.lblTdmSlot);
            this.pnlTdmBasicData.Controls.Add(this.cboTdmSlot);
            this.pnlTdmBasicData.Controls.Add(this.lblTdmSlotExp);
            this.pnlTdmBasicData.Controls.Add(this.lblTdmUnit);
            this.pnlTdmBasicData.Controls.Add(this.cboTdmUnit);
            this.pnlTdmBasicData.Controls.Add(this.lblTdmUnitExp);
            this.pnlTdmBasicData.Name = "pnlTdmBasicData";
            // 
            // lblTdmCicExp
            // 
            resources.ApplyResources(this.lblTdmCicExp, "lblTdmCicExp");
            this.lblTdmCicExp.ForeColor = System.Drawing.Color.Green;
            this.lblTdmCicExp.Name = "lblTdmCicExp";
            // 
            // lblTdmClockNote
            // 
            resources.ApplyResources(this.lblTdmClockNote, "lblTdmClockNote");
            this.lblTdmClockNote.ForeColor = System.Drawing.Color.Green;
            this.lblTdmClockNote.Name = "lblTdmClockNote";
            // 
            // lblTdmClockTitle
            // 
            resources.ApplyResources(this.lblTdmClockTitle, "lblTdmClockTitle");
            this.lblTdmClockTitle.Name = "lblTdmClockTitle";
            // 
            // cboTdmClock
            // 
            this.cboTdmClock.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTdmClock.FormattingEnabled = true;
            resources.ApplyResources(this.cboTdmClock, "cboTdmClock");
            this.cboTdmClock.Name = "cboTdmClock";
            // 
            // lblTdmClockExp
            // 
            resources.ApplyResources(this.lblTdmClockExp, "lblTdmClockExp");
            this.lblTdmClockExp.ForeColor = System.Drawing.Color.Green;
            this.lblTdmClockExp.Name = "lblTdmClockExp";
            // 
            // lblTdmDpcExp
            // 
            resources.ApplyResources(this.lblTdmDpcExp, "lblTdmDpcExp");
            this.lblTdmDpcExp.ForeColor = System.Drawing.Color.Green;
            this.lblTdmDpcExp.Name = "lblTdmDpcExp";
            // 
            // txtTdmDpc
            // 
            resources.ApplyResources(this.txtTdmDpc, "txtTdmDpc");
            this.txtTdmDpc.Name = "txtTdmDpc";
            this.txtTdmDpc.RestrictionPattern = NORREVO.Controls.InputRestrictionPattern.NonNegativeInteger;
            // 
            // lblTdmDpc
            // 
            resources.ApplyResources(this.lblTdmDpc, "lblTdmDpc");
            this.lblTdmDpc.Name = "lblTdmDpc";
            // 
            // txtTdmOfficeNo
            // 
            resources.ApplyResources(this.txtTdmOfficeNo, "txtTdmOfficeNo");
            this.txtTdmOfficeNo.Name = "txtTdmOfficeNo";
            this.txtTdmOfficeNo.RestrictionPattern = NORREVO.Controls.InputRestrictionPattern.NonNegativeInteger;
            // 
            // lblTdmOfficeNo
            // 
            resources.ApplyResources(this.lblTdmOfficeNo, "lblTdmOfficeNo");
            this.lblTdmOfficeNo.Name = "lblTdmOfficeNo";
            // 
            // lblTdmCchNoExp
            // 
            this.lblTdmCchNoExp.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            resources.ApplyResources(this.lblTdmCchNoExp, "lblTdmCchNoExp");
            this.lblTdmCchNoExp.ForeColor = System.Drawing.Color.Green;
            this.lblTdmCchNoExp.Name = "lblTdmCchNoExp";
            // 
            // txtTdmOpc
            // 
            resources.ApplyResources(this.txtTdmOpc, "txtTdmOpc");
            this.txtTdmOpc.Name = "txtTdmOpc";
            this.txtTdmOpc.RestrictionPattern = NORREVO.Controls.InputRestrictionPattern.NonNegativeInteger;
            // 
            // cboTdmCchNo
            // 
            this.cboTdmCchNo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTdmCchNo.FormattingEnabled = true;
            resources.ApplyResources(this.cboTdmCchNo, "cboTdmCchNo");
            this.cboTdmCchNo.Name = "cboTdmCchNo";
            // 
            // lblTdmOpc
            // 
            resources.ApplyResources(this.lblTdmOpc, "lblTdmOpc");
            this.lblTdmOpc.Name = "lblTdmOpc";
            // 
            // lblTdmCchNo
            // 
            this.lblTdmCchNo.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            resources.ApplyResources(this.lblTdmCchNo, "lblTdmCchNo");
            this.lblTdmCchNo.Name = "lblTdmCchNo";
            // 
            // lblTdmOpcExp
            // 
            resources.ApplyResources(this.lblTdmOpcExp, "lblTdmOpcExp");
            this.lblTdmOpcExp.ForeColor = System.Drawing.Color.Green;
            this.lblTdmOpcExp.Name = "lblTdmOpcExp";
            // 
            // lblTdmSChRouteExp
            // 
            resources.ApplyResources(this.lblTdmSChRouteExp, "lblTdmSChRouteExp");
            this.lblTdmSChRouteExp.ForeColor = System.Drawing.Color.Green;
            this.lblTdmSChRouteExp.Name = "lblTdmSChRouteExp";
            // 
            // lblTdmVChRouteExp
            // 
            resources.ApplyResources(this.lblTdmVChRouteExp, "lblTdmVChRouteExp");
            this.lblTdmVChRouteExp.ForeColor = System.Drawing.Color.Green;
            this.lblTdmVChRouteExp.Name = "lblTdmVChRouteExp";
            // 
            // cboTdmSChRoute
            // 
            this.cboTdmSChRoute.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTdmSChRoute.FormattingEnabled = true;
            resources.ApplyResources(this.cboTdmSChRoute, "cboTdmSChRoute");
            this.cboTdmSChRoute.Name = "cboTdmSChRoute";
            // 
            // cboTdmVChRoute
            // 
            this.cboTdmVChRoute.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTdmVChRoute.FormattingEnabled = true;
            resources.ApplyResources(this.cboTdmVChRoute, "cboTdmVChRoute");
            this.cboTdmVChRoute.Name = "cboTdmVChRoute";
            // 
            // lblTdmSChRoute
            // 
            resources.ApplyResources(this.lblTdmSChRoute, "lblTdmSChRoute");
            this.lblTdmSChRoute.Name = "lblTdmSChRoute";
            // 
            // lblTdmVChRoute
            // 
            resources.ApplyResources(this.lblTdmVChRoute, "lblTdmVChRoute");
            this.lblTdmVChRoute.Name = "lblTdmVChRoute";
            // 
            // btnTdmAvailableTrunk
            // 
            resources.ApplyResources(this.btnTdmAvailableTrunk, "btnTdmAvailableTrunk");
            this.btnTdmAvailableTrunk.Name = "btnTdmAvailableTrunk";
            this.btnTdmAvailableTrunk.UseVisualStyleBackColor = true;
            this.btnTdmAvailableTrunk.Click += new System.EventHandler(this.btnAvailableTrunk_Click);
            // 
            // lblTdmCtrlTrunkExp
            // 
            resources.ApplyResources(this.lblTdmCtrlTrunkExp, "lblTdmCtrlTrunkExp");
            this.lblTdmCtrlTrunkExp.ForeColor = System.Drawing.Color.Green;
            this.lblTdmCtrlTrunkExp.Name = "lblTdmCtrlTrunkExp";
            // 
            // lblTdmCtrlTrunk
            // 
            resources.ApplyResources(this.lblTdmCtrlTrunk, "lblTdmCtrlTrunk");
            this.lblTdmCtrlTrunk.Name = "lblTdmCtrlTrunk";
            // 
            // txtTdmCtrlTrunk
            // 
            resources.ApplyResources(this.txtTdmCtrlTrunk, "txtTdmCtrlTrunk");
            this.txtTdmCtrlTrunk.Name = "txtTdmCtrlTrunk";
            this.txtTdmCtrlTrunk.RestrictionPattern = NORREVO.Controls.InputRestrictionPattern.NonNegativeInteger;
            // 
            // lblTdmStartTrunkExp
            // 
            resources.ApplyResources(this.lblTdmStartTrunkExp, "lblTdmStartTrunkExp");
            this.lblTdmStartTrunkExp.ForeColor = System.Drawing.Color.Green;
            this.lblTdmStartTrunkExp.Name = "lblTdmStartTrunkExp";
            // 
            // lblTdmStartTrunk
            // 
            resources.ApplyResources(this.lblTdmStartTrunk, "lblTdmStartTrunk");
            this.lblTdmStartTrunk.Name = "lblTdmStartTrunk";
            // 
            // txtTdmStartTrunk
            // 
            resources.ApplyResources(this.txtTdmStartTrunk, "txtTdmStartTrunk");
            this.txtTdmStartTrunk.Name = "txtTdmStartTrunk";
            this.txtTdmStartTrunk.RestrictionPattern = NORREVO.Controls.InputRestrictionPattern.NonNegativeInteger;
            this.txtTdmStartTrunk.Leave += new System.EventHandler(this.txtTdmStartTrunk_Leave);
            // 
            // cboTdmTrunkBlade
            // 
            this.cboTdmTrunkBlade.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTdmTrunkBlade.FormattingEnabled = true;
            resources.ApplyResources(this.cboTdmTrunkBlade, "cboTdmTrunkBlade");
            this.cboTdmTrunkBlade.Name = "cboTdmTrunkBlade";
            // 
            // lblTdmTrunkBladeExp
            // 
            resources.ApplyResources(this.lblTdmTrunkBladeExp, "lblTdmTrunkBladeExp");
            this.lblTdmTrunkBladeExp.ForeColor = System.Drawing.Color.Green;
            this.lblTdmTrunkBladeExp.Name = "lblTdmTrunkBladeExp";
            // 
            // lblTdmTrunkBlade
            // 
            resources.ApplyResources(this.lblTdmTrunkBlade, "lblTdmTrunkBlade");
            this.lblTdmTrunkBlade.Name = "lblTdmTrunkBlade";
            // 
            // lblTdmSlot
            // 
            resources.ApplyResources(this.lblTdmSlot, "lblTdmSlot");
            this.lblTdmSlot.Name = "lblTdmSlot";
            // 
            // cboTdmSlot
            // 
            this.cboTdmSlot.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTdmSlot.FormattingEnabled = true;
            resources.ApplyResources(this.cboTdmSlot, "cboTdmSlot");
            this.cboTdmSlot.Name = "cboTdmSlot";
            // 
            // lblTdmSlotExp
            // 
            resources.ApplyResources(this.lblTdmSlotExp, "lblTdmSlotExp");
            this.lblTdmSlotExp.ForeColor = System.Drawing.Color.Green;
            this.lblTdmSlotExp.Name = "lblTdmSlotExp";
            // 
            // lblTdmUnit
            // 
            resources.ApplyResources(this.lblTdmUnit, "lblTdmUnit");
            this.lblTdmUnit.Name = "lblTdmUnit";
            // 
            // cboTdmUnit
            // 
            this.cboTdmUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTdmUnit.FormattingEnabled = true;
            resources.ApplyResources(this.cboTdmUnit, "cboTdmUnit");
            this.cboTdmUnit.Name = "cboTdmUnit";
            this.cboTdmUnit.SelectionChangeCommitted += new System.EventHandler(this.cboTdmUnit_SelectionChangeCommitted);
            // 
            // lblTdmUnitExp
            // 
            resources.ApplyResources(this.lblTdmUnitExp, "lblTdmUnitExp");
            this.lblTdmUnitExp.ForeColor = System.Drawing.Color.Green;
            this.lblTdmUnitExp.Name = "lblTdmUnitExp";
            // 
            // btnTdmRead
            // 
            this.btnTdmRead.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btnTdmRead, "btnTdmRead");
            this.btnTdmRead.Name = "btnTdmRead";
            this.toolTip.SetToolTip(this.btnTdmRead, resources.GetString("btnTdmRead.ToolTip"));
            this.btnTdmRead.UseVisualStyleBackColor = true;
            this.btnTdmRead.Click += new System.EventHandler(this.btnTdmRead_Click);
            // 
            // lblTdmBasicExp
            // 
            resources.ApplyResources(this.lblTdmBasicExp, "lblTdmBasicExp");
            this.lblTdmBasicExp.Name = "lblTdmBasicExp";
            // 
            // lblTdmBasicTitle
            // 
            resources.ApplyResources(this.lblTdmBasicTitle, "lblTdmBasicTitle");
            this.lblTdmBasicTitle.Name = "lblTdmBasicTitle";
            // 
            // btnTdmPage1Next
            // 
            resources.ApplyResources(this.btnTdmPage1Next, "btnTdmPage1Next");
            this.btnTdmPage1Next.Name = "btnTdmPage1Next";
            this.btnTdmPage1Next.UseVisualStyleBackColor = true;
            this.btnTdmPage1Next.Click += new System.EventHandler(this.btnTdmPage1Next_Click);
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.pnlTdmNumPlan);
            resources.ApplyResources(this.tabPage6, "tabPage6");
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // pnlTdmNumPlan
            // 
            this.pnlTdmNumPlan.Controls.Add(this.lblTdmNumplanLine);
            this.pnlTdmNumPlan.Controls.Add(this.lblTdmDelAreaCodeExp);
            this.pnlTdmNumPlan.Controls.Add(this.lblTdmAddDigitExp);
            this.pnlTdmNumPlan.Controls.Add(this.lblTdmAcrPtnExp);
            this.pnlTdmNumPlan.Controls.Add(this.txtTdmAddDigit);
            this.pnlTdmNumPlan.Controls.Add(this.lblTdmAddDigit);
            this.pnlTdmNumPlan.Controls.Add(this.cboTdmDelAreaCode);
            this.pnlTdmNumPlan.Controls.Add(this.lblTdmDelAreaCode);
            this.pnlTdmNumPlan.Controls.Add(this.cboTdmMaxSendDigit);
            this.pnlTdmNumPlan.Controls.Add(this.lblTdmMaxSendDigit);
            this.pnlTdmNumPlan.Controls.Add(this.lblTdmDigitAdditionPtnExp);
            this.pnlTdmNumPlan.Controls.Add(this.cboTdmDigitAdditionPtn);
            this.pnlTdmNumPlan.Controls.Add(this.lblTdmDigitAdditionPtn);
            this.pnlTdmNumPlan.Controls.Add(this.cboTdmAcrPtn);
            this.pnlTdmNumPlan.Controls.Add(this.cboTdmRoutePtn);
            this.pnlTdmNumPlan.Controls.Add(this.txtTdmVChRouteDisp);
            this.pnlTdmNumPlan.Controls.Add(this.lblTdmVChRouteDisp);
            this.pnlTdmNumPlan.Controls.Add(this.lblTdmRoutePtnExp);
            this.pnlTdmNumPlan.Controls.Add(this.lblTdmAreaCodeExp);
            this.pnlTdmNumPlan.Controls.Add(this.lblTdmAceesCodeExp);
            this.pnlTdmNumPlan.Controls.Add(this.txtTdmAreaCode);
            this.pnlTdmNumPlan.Controls.Add(this.txtTdmAceesCode);
            this.pnlTdmNumPlan.Controls.Add(this.lblTdmAcrPtn);
            this.pnlTdmNumPlan.Controls.Add(this.lblTdmRoutePtn);
            this.pnlTdmNumPlan.Controls.Add(this.lblTdmAreaCode);
            this.pnlTdmNumPlan.Controls.Add(this.lblTdmAceesCode);
            this.pnlTdmNumPlan.Controls.Add(this.lblTdmNumPlanExp);
            this.pnlTdmNumPlan.Controls.Add(this.lblTdmNumPlanTitle);
            this.pnlTdmNumPlan.Controls.Add(this.btnTdmPage2Back);
            this.pnlTdmNumPlan.Controls.Add(this.btnTdmPage2Next);
            resources.ApplyResources(this.pnlTdmNumPlan, "pnlTdmNumPlan");
            this.pnlTdmNumPlan.Name = "pnlTdmNumPlan";
            // 
            // lblTdmNumplanLine
            // 
            this.lblTdmNumplanLine.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lblTdmNumplanLine, "lblTdmNumplanLine");
            this.lblTdmNumplanLine.Name = "lblTdmNumplanLine";
            // 
            // lblTdmDelAreaCodeExp
            // 
            resources.ApplyResources(this.lblTdmDelAreaCodeExp, "lblTdmDelAreaCodeExp");
            this.lblTdmDelAreaCodeExp.ForeColor = System.Drawing.Color.Green;
            this.lblTdmDelAreaCodeExp.Name = "lblTdmDelAreaCodeExp";
            // 
            // lblTdmAddDigitExp
            // 
            resources.ApplyResources(this.lblTdmAddDigitExp, "lblTdmAddDigitExp");
            this.lblTdmAddDigitExp.ForeColor = System.Drawing.Color.Green;
            this.lblTdmAddDigitExp.Name = "lblTdmAddDigitExp";
            // 
            // lblTdmAcrPtnExp
            // 
            resources.ApplyResources(this.lblTdmAcrPtnExp, "lblTdmAcrPtnExp");
            this.lblTdmAcrPtnExp.ForeColor = System.Drawing.Color.Green;
            this.lblTdmAcrPtnExp.Name = "lblTdmAcrPtnExp";
            // 
            // txtTdmAddDigit
            // 
            resources.ApplyResources(this.txtTdmAddDigit, "txtTdmAddDigit");
            this.txtTdmAddDigit.Name = "txtTdmAddDigit";
            this.txtTdmAddDigit.RestrictionPattern = NORREVO.Controls.InputRestrictionPattern.DigitPlus;
            // 
            // lblTdmAddDigit
            // 
            resources.ApplyResources(this.lblTdmAddDigit, "lblTdmAddDigit");
            this.lblTdmAddDigit.Name = "lblTdmAddDigit";
            // 
            // cboTdmDelAreaCode
            // 
            this.cboTdmDelAreaCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTdmDelAreaCode.FormattingEnabled = true;
            resources.ApplyResources(this.cboTdmDelAreaCode, "cboTdmDelAreaCode");
            this.cboTdmDelAreaCode.Name = "cboTdmDelAreaCode";
            // 
            // lblTdmDelAreaCode
            // 
            resources.ApplyResources(this.lblTdmDelAreaCode, "lblTdmDelAreaCode");
            this.lblTdmDelAreaCode.Name = "lblTdmDelAreaCode";
            // 
            // cboTdmMaxSendDigit
            // 
            this.cboTdmMaxSendDigit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTdmMaxSendDigit.FormattingEnabled = true;
            resources.ApplyResources(this.cboTdmMaxSendDigit, "cboTdmMaxSendDigit");
            this.cboTdmMaxSendDigit.Name = "cboTdmMaxSendDigit";
            // 
            // lblTdmMaxSendDigit
            // 
            resources.ApplyResources(this.lblTdmMaxSendDigit, "lblTdmMaxSendDigit");
            this.lblTdmMaxSendDigit.Name = "lblTdmMaxSendDigit";
            // 
            // lblTdmDigitAdditionPtnExp
            // 
            resources.ApplyResources(this.lblTdmDigitAdditionPtnExp, "lblTdmDigitAdditionPtnExp");
            this.lblTdmDigitAdditionPtnExp.ForeColor = System.Drawing.Color.Green;
            this.lblTdmDigitAdditionPtnExp.Name = "lblTdmDigitAdditionPtnExp";
            // 
            // cboTdmDigitAdditionPtn
            // 
            this.cboTdmDigitAdditionPtn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTdmDigitAdditionPtn.FormattingEnabled = true;
            resources.ApplyResources(this.cboTdmDigitAdditionPtn, "cboTdmDigitAdditionPtn");
            this.cboTdmDigitAdditionPtn.Name = "cboTdmDigitAdditionPtn";
            // 
            // lblTdmDigitAdditionPtn
            // 
            resources.ApplyResources(this.lblTdmDigitAdditionPtn, "lblTdmDigitAdditionPtn");
            this.lblTdmDigitAdditionPtn.Name = "lblTdmDigitAdditionPtn";
            // 
            // cboTdmAcrPtn
            // 
            this.cboTdmAcrPtn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTdmAcrPtn.FormattingEnabled = true;
            resources.ApplyResources(this.cboTdmAcrPtn, "cboTdmAcrPtn");
            this.cboTdmAcrPtn.Name = "cboTdmAcrPtn";
            // 
            // cboTdmRoutePtn
            // 
            this.cboTdmRoutePtn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTdmRoutePtn.FormattingEnabled = true;
            resources.ApplyResources(this.cboTdmRoutePtn, "cboTdmRoutePtn");
            this.cboTdmRoutePtn.Name = "cboTdmRoutePtn";
            // 
            // txtTdmVChRouteDisp
            // 
            this.txtTdmVChRouteDisp.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.txtTdmVChRouteDisp, "txtTdmVChRouteDisp");
            this.txtTdmVChRouteDisp.Name = "txtTdmVChRouteDisp";
            this.txtTdmVChRouteDisp.ReadOnly = true;
            // 
            // lblTdmVChRouteDisp
            // 
            resources.ApplyResources(this.lblTdmVChRouteDisp, "lblTdmVChRouteDisp");
            this.lblTdmVChRouteDisp.Name = "lblTdmVChRouteDisp";
            // 
            // lblTdmRoutePtnExp
            // 
            resources.ApplyResources(this.lblTdmRoutePtnExp, "lblTdmRoutePtnExp");
            this.lblTdmRoutePtnExp.ForeColor = System.Drawing.Color.Green;
            this.lblTdmRoutePtnExp.Name = "lblTdmRoutePtnExp";
            // 
            // lblTdmAreaCodeExp
            // 
            resources.ApplyResources(this.lblTdmAreaCodeExp, "lblTdmAreaCodeExp");
            this.lblTdmAreaCodeExp.ForeColor = System.Drawing.Color.Green;
            this.lblTdmAreaCodeExp.Name = "lblTdmAreaCodeExp";
            // 
            // lblTdmAceesCodeExp
            // 
            resources.ApplyResources(this.lblTdmAceesCodeExp, "lblTdmAceesCodeExp");
            this.lblTdmAceesCodeExp.ForeColor = System.Drawing.Color.Green;
            this.lblTdmAceesCodeExp.Name = "lblTdmAceesCodeExp";
            // 
            // txtTdmAreaCode
            // 
            resources.ApplyResources(this.txtTdmAreaCode, "txtTdmAreaCode");
            this.txtTdmAreaCode.Name = "txtTdmAreaCode";
            this.txtTdmAreaCode.RestrictionPattern = NORREVO.Controls.InputRestrictionPattern.NonNegativeDecimal;
            // 
            // txtTdmAceesCode
            // 
            resources.ApplyResources(this.txtTdmAceesCode, "txtTdmAceesCode");
            this.txtTdmAceesCode.Name = "txtTdmAceesCode";
            this.txtTdmAceesCode.RestrictionPattern = NORREVO.Controls.InputRestrictionPattern.NonNegativeDecimal;
            // 
            // lblTdmAcrPtn
            // 
            resources.ApplyResources(this.lblTdmAcrPtn, "lblTdmAcrPtn");
            this.lblTdmAcrPtn.Name = "lblTdmAcrPtn";
            // 
            // lblTdmRoutePtn
            // 
            resources.ApplyResources(this.lblTdmRoutePtn, "lblTdmRoutePtn");
            this.lblTdmRoutePtn.Name = "lblTdmRoutePtn";
            // 
            // lblTdmAreaCode
            // 
            resources.ApplyResources(this.lblTdmAreaCode, "lblTdmAreaCode");
            this.lblTdmAreaCode.Name = "lblTdmAreaCode";
            // 
            // lblTdmAceesCode
            // 
            resources.ApplyResources(this.lblTdmAceesCode, "lblTdmAceesCode");
            this.lblTdmAceesCode.Name = "lblTdmAceesCode";
            // 
            // lblTdmNumPlanExp
            // 
            resources.ApplyResources(this.lblTdmNumPlanExp, "lblTdmNumPlanExp");
            this.lblTdmNumPlanExp.Name = "lblTdmNumPlanExp";
            // 
            // lblTdmNumPlanTitle
            // 
            resources.ApplyResources(this.lblTdmNumPlanTitle, "lblTdmNumPlanTitle");
            this.lblTdmNumPlanTitle.Name = "lblTdmNumPlanTitle";
            // 
            // btnTdmPage2Back
            // 
            resources.ApplyResources(this.btnTdmPage2Back, "btnTdmPage2Back");
            this.btnTdmPage2Back.Name = "btnTdmPage2Back";
            this.btnTdmPage2Back.UseVisualStyleBackColor = true;
            this.btnTdmPage2Back.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // btnTdmPage2Next
            // 
            resources.ApplyResources(this.btnTdmPage2Next, "btnTdmPage2Next");
            this.btnTdmPage2Next.Name = "btnTdmPage2Next";
            this.btnTdmPage2Next.UseVisualStyleBackColor = true;
            this.btnTdmPage2Next.Click += new System.EventHandler(this.btnTdmPage2Next_Click);
            // 
            // tabPage7
            // 
            this.tabPage7.Controls.Add(this.pnlTdmOption);
            resources.ApplyResources(this.tabPage7, "tabPage7");
            this.tabPage7.Name = "tabPage7";
            this.tabPage7.UseVisualStyleBackColor = true;
            // 
            // pnlTdmOption
            // 
            this.pnlTdmOption.Controls.Add(this.btnTdmDefault);
            this.pnlTdmOption.Controls.Add(this.btnTdmClear);
            this.pnlTdmOption.Controls.Add(this.pnlTdmOptionData);
            this.pnlTdmOption.Controls.Add(this.lblTdmOptionExp);
            this.pnlTdmOption.Controls.Add(this.lblTdmOptionTitle);
            this.pnlTdmOption.Controls.Add(this.btnTdmPage3Back);
            this.pnlTdmOption.Controls.Add(this.btnTdmPage3Next);
            resources.ApplyResources(this.pnlTdmOption, "pnlTdmOption");
            this.pnlTdmOption.Name = "pnlTdmOption";
            // 
            // btnTdmDefault
            // 
            resources.ApplyResources(this.btnTdmDefault, "btnTdmDefault");
            this.btnTdmDefault.Name = "btnTdmDefault";
            this.btnTdmDefault.UseVisualStyleBackColor = true;
            this.btnTdmDefault.Click += new System.EventHandler(this.btnTdmDefault_Click);
            // 
            // btnTdmClear
            // 
            resources.ApplyResources(this.btnTdmClear, "btnTdmClear");
            this.btnTdmClear.Name = "btnTdmClear";
            this.btnTdmClear.UseVisualStyleBackColor = true;
            this.btnTdmClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // pnlTdmOptionData
            // 
            resources.ApplyResources(this.pnlTdmOptionData, "pnlTdmOptionData");
            this.pnlTdmOptionData.Controls.Add(this.pnlTdmcm08fd379);
            this.pnlTdmOptionData.Controls.Add(this.pnlTdmcmA7yy29);
            this.pnlTdmOptionData.Controls.Add(this.pnlTdmcmA7yy28);
            this.pnlTdmOptionData.Controls.Add(this.pnlTdmcmA7yy26);
            this.pnlTdmOptionData.Controls.Add(this.cboTdmcmA7yy81);
            this.pnlTdmOptionData.Controls.Add(this.pnlTdmcmAAyy20);
            this.pnlTdmOptionData.Controls.Add(this.pnlTdmcmAAyy15);
            this.pnlTdmOptionData.Controls.Add(this.cboTdmcmAAyy21);
            this.pnlTdmOptionData.Controls.Add(this.cboTdmcmAAyy19);
            this.pnlTdmOptionData.Controls.Add(this.pnlTdmcmAAyy02);
            this.pnlTdmOptionData.Controls.Add(this.cboTdmcm35yy290);
            this.pnlTdmOptionData.Controls.Add(this.cboTdmcm35yy289);
            this.pnlTdmOptionData.Controls.Add(this.cboTdmcm35yy001);
            this.pnlTdmOptionData.Controls.Add(this.pnlTdmcmAAyy01);
            this.pnlTdmOptionData.Controls.Add(this.lblTdmcm08fd379);
            this.pnlTdmOptionData.Controls.Add(this.lblTdmLine3);
            this.pnlTdmOptionData.Controls.Add(this.lblTdmcmA7yy81);
            this.pnlTdmOptionData.Controls.Add(this.lblTdmcmA7yy29);
            this.pnlTdmOptionData.Controls.Add(this.lblTdmcmA7yy28);
            this.pnlTdmOptionData.Controls.Add(this.lblTdmcmA7yy26);
            this.pnlTdmOptionData.Controls.Add(this.txtTdmCchNoDisp);
            this.pnlTdmOptionData.Controls.Add(this.lblTdmCchNoDisp);
            this.pnlTdmOptionData.Controls.Add(this.lblTdmLine2);
            this.pnlTdmOptionData.Controls.Add(this.lblTdmcmAAyy21);
            this.pnlTdmOptionData.Controls.Add(this.lblTdmcmAAyy20);
            this.pnlTdmOptionData.Controls.Add(this.lblTdmcmAAyy19);
            this.pnlTdmOptionData.Controls.Add(this.lblTdmcmAAyy15);
            this.pnlTdmOptionData.Controls.Add(this.lblTdmcmAAyy02);
            this.pnlTdmOptionData.Controls.Add(this.lblTdmcmAAyy01);
            this.pnlTdmOptionData.Controls.Add(this.txtTdmTrunBladeDisp);
            this.pnlTdmOptionData.Controls.Add(this.lblTdmTrunBladeDisp);
            this.pnlTdmOptionData.Controls.Add(this.lblTdmLine1);
            this.pnlTdmOptionData.Controls.Add(this.lblTdmcm35yy290);
            this.pnlTdmOptionData.Controls.Add(this.lblTdmcm35yy289);
            this.pnlTdmOptionData.Controls.Add(this.lblTdmcm35yy001);
            this.pnlTdmOptionData.Controls.Add(this.txtTdmVChRouteDisp2);
            this.pnlTdmOptionData.Controls.Add(this.lblTdmVChRouteDisp2);
            this.pnlTdmOptionData.Name = "pnlTdmOptionData";
            // 
            // pnlTdmcm08fd379
            // 
            this.pnlTdmcm08fd379.Controls.Add(this.optTdmcm08fd379_2);
            this.pnlTdmcm08fd379.Controls.Add(this.optTdmcm08fd379_1);
            resources.ApplyResources(this.pnlTdmcm08fd379, "pnlTdmcm08fd379");
            this.pnlTdmcm08fd379.Name = "pnlTdmcm08fd379";
            // 
            // optTdmcm08fd379_2
            // 
            resources.ApplyResources(this.optTdmcm08fd379_2, "optTdmcm08fd379_2");
            this.optTdmcm08fd379_2.Name = "optTdmcm08fd379_2";
            this.optTdmcm08fd379_2.TabStop = true;
            this.optTdmcm08fd379_2.UseVisualStyleBackColor = true;
            // 
            // optTdmcm08fd379_1
            // 
            resources.ApplyResources(this.optTdmcm08fd379_1, "optTdmcm08fd379_1");
            this.optTdmcm08fd379_1.Name = "optTdmcm08fd379_1";
            this.optTdmcm08fd379_1.TabStop = true;
            this.optTdmcm08fd379_1.UseVisualStyleBackColor = true;
            // 
            // pnlTdmcmA7yy29
            // 
            this.pnlTdmcmA7yy29.Controls.Add(this.optTdmcmA7yy29_2);
            this.pnlTdmcmA7yy29.Controls.Add(this.optTdmcmA7yy29_1);
            resources.ApplyResources(this.pnlTdmcmA7yy29, "pnlTdmcmA7yy29");
            this.pnlTdmcmA7yy29.Name = "pnlTdmcmA7yy29";
            // 
            // optTdmcmA7yy29_2
            // 
            resources.ApplyResources(this.optTdmcmA7yy29_2, "optTdmcmA7yy29_2");
            this.optTdmcmA7yy29_2.Name = "optTdmcmA7yy29_2";
            this.optTdmcmA7yy29_2.TabStop = true;
            this.optTdmcmA7yy29_2.UseVisualStyleBackColor = true;
            // 
            // optTdmcmA7yy29_1
            // 
            resources.ApplyResources(this.optTdmcmA7yy29_1, "optTdmcmA7yy29_1");
            this.optTdmcmA7yy29_1.Name = "optTdmcmA7yy29_1";
            this.optTdmcmA7yy29_1.TabStop = true;
            this.optTdmcmA7yy29_1.UseVisualStyleBackColor = true;
            // 
            // pnlTdmcmA7yy28
            // 
            this.pnlTdmcmA7yy28.Controls.Add(this.optTdmcmA7yy28_2);
            this.pnlTdmcmA7yy28.Controls.Add(this.optTdmcmA7yy28_1);
            resources.ApplyResources(this.pnlTdmcmA7yy28, "pnlTdmcmA7yy28");
            this.pnlTdmcmA7yy28.Name = "pnlTdmcmA7yy28";
            // 
            // optTdmcmA7yy28_2
            // 
            resources.ApplyResources(this.optTdmcmA7yy28_2, "optTdmcmA7yy28_2");
            this.optTdmcmA7yy28_2.Name = "optTdmcmA7yy28_2";
            this.optTdmcmA7yy28_2.TabStop = true;
            this.optTdmcmA7yy28_2.UseVisualStyleBackColor = true;
            // 
            // optTdmcmA7yy28_1
            // 
            resources.ApplyResources(this.optTdmcmA7yy28_1, "optTdmcmA7yy28_1");
            this.optTdmcmA7yy28_1.Name = "optTdmcmA7yy28_1";
            this.optTdmcmA7yy28_1.TabStop = true;
            this.optTdmcmA7yy28_1.UseVisualStyleBackColor = true;
            // 
            // pnlTdmcmA7yy26
            // 
            this.pnlTdmcmA7yy26.Controls.Add(this.optTdmcmA7yy26_2);
            this.pnlTdmcmA7yy26.Controls.Add(this.optTdmcmA7yy26_1);
            resources.ApplyResources(this.pnlTdmcmA7yy26, "pnlTdmcmA7yy26");
            this.pnlTdmcmA7yy26.Name = "pnlTdmcmA7yy26";
            // 
            // optTdmcmA7yy26_2
            // 
            resources.ApplyResources(this.optTdmcmA7yy26_2, "optTdmcmA7yy26_2");
            this.optTdmcmA7yy26_2.Name = "optTdmcmA7yy26_2";
            this.optTdmcmA7yy26_2.TabStop = true;
            this.optTdmcmA7yy26_2.UseVisualStyleBackColor = true;
            // 
            // optTdmcmA7yy26_1
            // 
            resources.ApplyResources(this.optTdmcmA7yy26_1, "optTdmcmA7yy26_1");
            this.optTdmcmA7yy26_1.Name = "optTdmcmA7yy26_1";
            this.optTdmcmA7yy26_1.TabStop = true;
            this.optTdmcmA7yy26_1.UseVisualStyleBackColor = true;
            // 
            // cboTdmcmA7yy81
            // 
            this.cboTdmcmA7yy81.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTdmcmA7yy81.FormattingEnabled = true;
            resources.ApplyResources(this.cboTdmcmA7yy81, "cboTdmcmA7yy81");
            this.cboTdmcmA7yy81.Name = "cboTdmcmA7yy81";
            // 
            // pnlTdmcmAAyy20
            // 
            this.pnlTdmcmAAyy20.Controls.Add(this.optTdmcmAAyy20_2);
            this.pnlTdmcmAAyy20.Controls.Add(this.optTdmcmAAyy20_1);
            resources.ApplyResources(this.pnlTdmcmAAyy20, "pnlTdmcmAAyy20");
            this.pnlTdmcmAAyy20.Name = "pnlTdmcmAAyy20";
            // 
            // optTdmcmAAyy20_2
            // 
            resources.ApplyResources(this.optTdmcmAAyy20_2, "optTdmcmAAyy20_2");
            this.optTdmcmAAyy20_2.Name = "optTdmcmAAyy20_2";
            this.optTdmcmAAyy20_2.TabStop = true;
            this.optTdmcmAAyy20_2.UseVisualStyleBackColor = true;
            // 
            // optTdmcmAAyy20_1
            // 
            resources.ApplyResources(this.optTdmcmAAyy20_1, "optTdmcmAAyy20_1");
            this.optTdmcmAAyy20_1.Name = "optTdmcmAAyy20_1";
            this.optTdmcmAAyy20_1.TabStop = true;
            this.optTdmcmAAyy20_1.UseVisualStyleBackColor = true;
            // 
            // pnlTdmcmAAyy15
            // 
            this.pnlTdmcmAAyy15.Controls.Add(this.optTdmcmAAyy15_2);
            this.pnlTdmcmAAyy15.Controls.Add(this.optTdmcmAAyy15_1);
            resources.ApplyResources(this.pnlTdmcmAAyy15, "pnlTdmcmAAyy15");
            this.pnlTdmcmAAyy15.Name = "pnlTdmcmAAyy15";
            // 
            // optTdmcmAAyy15_2
            // 
            resources.ApplyResources(this.optTdmcmAAyy15_2, "optTdmcmAAyy15_2");
            this.optTdmcmAAyy15_2.Name = "optTdmcmAAyy15_2";
            this.optTdmcmAAyy15_2.TabStop = true;
            this.optTdmcmAAyy15_2.UseVisualStyleBackColor = true;
            // 
            // optTdmcmAAyy15_1
            // 
            resources.ApplyResources(this.optTdmcmAAyy15_1, "optTdmcmAAyy15_1");
            this.optTdmcmAAyy15_1.Name = "optTdmcmAAyy15_1";
            this.optTdmcmAAyy15_1.TabStop = true;
            this.optTdmcmAAyy15_1.UseVisualStyleBackColor = true;
            // 
            // cboTdmcmAAyy21
            // 
            this.cboTdmcmAAyy21.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTdmcmAAyy21.FormattingEnabled = true;
            resources.ApplyResources(this.cboTdmcmAAyy21, "cboTdmcmAAyy21");
            this.cboTdmcmAAyy21.Name = "cboTdmcmAAyy21";
            // 
            // cboTdmcmAAyy19
            // 
            this.cboTdmcmAAyy19.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTdmcmAAyy19.FormattingEnabled = true;
            resources.ApplyResources(this.cboTdmcmAAyy19, "cboTdmcmAAyy19");
            this.cboTdmcmAAyy19.Name = "cboTdmcmAAyy19";
            // 
            // pnlTdmcmAAyy02
            // 
            this.pnlTdmcmAAyy02.Controls.Add(this.optTdmcmAAyy02_2);
            this.pnlTdmcmAAyy02.Controls.Add(this.optTdmcmAAyy02_1);
            resources.ApplyResources(this.pnlTdmcmAAyy02, "pnlTdmcmAAyy02");
            this.pnlTdmcmAAyy02.Name = "pnlTdmcmAAyy02";
            // 
            // optTdmcmAAyy02_2
            // 
            resources.ApplyResources(this.optTdmcmAAyy02_2, "optTdmcmAAyy02_2");
            this.optTdmcmAAyy02_2.Name = "optTdmcmAAyy02_2";
            this.optTdmcmAAyy02_2.TabStop = true;
            this.optTdmcmAAyy02_2.UseVisualStyleBackColor = true;
            // 
            // optTdmcmAAyy02_1
            // 
            resources.ApplyResources(this.optTdmcmAAyy02_1, "optTdmcmAAyy02_1");
            this.optTdmcmAAyy02_1.Name = "optTdmcmAAyy02_1";
            this.optTdmcmAAyy02_1.TabStop = true;
            this.optTdmcmAAyy02_1.UseVisualStyleBackColor = true;
            // 
            // cboTdmcm35yy290
            // 
            this.cboTdmcm35yy290.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTdmcm35yy290.FormattingEnabled = true;
            resources.ApplyResources(this.cboTdmcm35yy290, "cboTdmcm35yy290");
            this.cboTdmcm35yy290.Name = "cboTdmcm35yy290";
            // 
            // cboTdmcm35yy289
            // 
            this.cboTdmcm35yy289.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTdmcm35yy289.FormattingEnabled = true;
            resources.ApplyResources(this.cboTdmcm35yy289, "cboTdmcm35yy289");
            this.cboTdmcm35yy289.Name = "cboTdmcm35yy289";
            // 
            // cboTdmcm35yy001
            // 
            this.cboTdmcm35yy001.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTdmcm35yy001.FormattingEnabled = true;
            resources.ApplyResources(this.cboTdmcm35yy001, "cboTdmcm35yy001");
            this.cboTdmcm35yy001.Name = "cboTdmcm35yy001";
            // 
            // pnlTdmcmAAyy01
            // 
            this.pnlTdmcmAAyy01.Controls.Add(this.optTdmcmAAyy01_2);
            this.pnlTdmcmAAyy01.Controls.Add(this.optTdmcmAAyy01_1);
            resources.ApplyResources(this.pnlTdmcmAAyy01, "pnlTdmcmAAyy01");
            this.pnlTdmcmAAyy01.Name = "pnlTdmcmAAyy01";
            // 
            // optTdmcmAAyy01_2
            // 
            resources.ApplyResources(this.optTdmcmAAyy01_2, "optTdmcmAAyy01_2");
            this.optTdmcmAAyy01_2.Name = "optTdmcmAAyy01_2";
            this.optTdmcmAAyy01_2.TabStop = true;
            this.optTdmcmAAyy01_2.UseVisualStyleBackColor = true;
            // 
            // optTdmcmAAyy01_1
            // 
            resources.ApplyResources(this.optTdmcmAAyy01_1, "optTdmcmAAyy01_1");
            this.optTdmcmAAyy01_1.Name = "optTdmcmAAyy01_1";
            this.optTdmcmAAyy01_1.TabStop = true;
            this.optTdmcmAAyy01_1.UseVisualStyleBackColor = true;
            // 
            // lblTdmcm08fd379
            // 
            resources.ApplyResources(this.lblTdmcm08fd379, "lblTdmcm08fd379");
            this.lblTdmcm08fd379.Name = "lblTdmcm08fd379";
            // 
            // lblTdmLine3
            // 
            this.lblTdmLine3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lblTdmLine3, "lblTdmLine3");
            this.lblTdmLine3.Name = "lblTdmLine3";
            // 
            // lblTdmcmA7yy81
            // 
            resources.ApplyResources(this.lblTdmcmA7yy81, "lblTdmcmA7yy81");
            this.lblTdmcmA7yy81.Name = "lblTdmcmA7yy81";
            // 
            // lblTdmcmA7yy29
            // 
            resources.ApplyResources(this.lblTdmcmA7yy29, "lblTdmcmA7yy29");
            this.lblTdmcmA7yy29.Name = "lblTdmcmA7yy29";
            // 
            // lblTdmcmA7yy28
            // 
            resources.ApplyResources(this.lblTdmcmA7yy28, "lblTdmcmA7yy28");
            this.lblTdmcmA7yy28.Name = "lblTdmcmA7yy28";
            // 
            // lblTdmcmA7yy26
            // 
            resources.ApplyResources(this.lblTdmcmA7yy26, "lblTdmcmA7yy26");
            this.lblTdmcmA7yy26.Name = "lblTdmcmA7yy26";
            // 
            // txtTdmCchNoDisp
            // 
            this.txtTdmCchNoDisp.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.txtTdmCchNoDisp, "txtTdmCchNoDisp");
            this.txtTdmCchNoDisp.Name = "txtTdmCchNoDisp";
            this.txtTdmCchNoDisp.ReadOnly = true;
            // 
            // lblTdmCchNoDisp
            // 
            resources.ApplyResources(this.lblTdmCchNoDisp, "lblTdmCchNoDisp");
            this.lblTdmCchNoDisp.Name = "lblTdmCchNoDisp";
            // 
            // lblTdmLine2
            // 
            this.lblTdmLine2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lblTdmLine2, "lblTdmLine2");
            this.lblTdmLine2.Name = "lblTdmLine2";
            // 
            // lblTdmcmAAyy21
            // 
            resources.ApplyResources(this.lblTdmcmAAyy21, "lblTdmcmAAyy21");
            this.lblTdmcmAAyy21.Name = "lblTdmcmAAyy21";
            // 
            // lblTdmcmAAyy20
            // 
            resources.ApplyResources(this.lblTdmcmAAyy20, "lblTdmcmAAyy20");
            this.lblTdmcmAAyy20.Name = "lblTdmcmAAyy20";
            // 
            // lblTdmcmAAyy19
            // 
            resources.ApplyResources(this.lblTdmcmAAyy19, "lblTdmcmAAyy19");
            this.lblTdmcmAAyy19.Name = "lblTdmcmAAyy19";
            // 
            // lblTdmcmAAyy15
            // 
            resources.ApplyResources(this.lblTdmcmAAyy15, "lblTdmcmAAyy15");
            this.lblTdmcmAAyy15.Name = "lblTdmcmAAyy15";
            // 
            // lblTdmcmAAyy02
            // 
            resources.ApplyResources(this.lblTdmcmAAyy02, "lblTdmcmAAyy02");
            this.lblTdmcmAAyy02.Name = "lblTdmcmAAyy02";
            // 
            // lblTdmcmAAyy01
            // 
            resources.ApplyResources(this.lblTdmcmAAyy01, "lblTdmcmAAyy01");
            this.lblTdmcmAAyy01.Name = "lblTdmcmAAyy01";
            // 
            // txtTdmTrunBladeDisp
            // 
            this.txtTdmTrunBladeDisp.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.txtTdmTrunBladeDisp, "txtTdmTrunBladeDisp");
            this.txtTdmTrunBladeDisp.Name = "txtTdmTrunBladeDisp";
            this.txtTdmTrunBladeDisp.ReadOnly = true;
            // 
            // lblTdmTrunBladeDisp
            // 
            resources.ApplyResources(this.lblTdmTrunBladeDisp, "lblTdmTrunBladeDisp");
            this.lblTdmTrunBladeDisp.Name = "lblTdmTrunBladeDisp";
            // 
            // lblTdmLine1
            // 
            this.lblTdmLine1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lblTdmLine1, "lblTdmLine1");
            this.lblTdmLine1.Name = "lblTdmLine1";
            // 
            // lblTdmcm35yy290
            // 
            resources.ApplyResources(this.lblTdmcm35yy290, "lblTdmcm35yy290");
            this.lblTdmcm35yy290.Name = "lblTdmcm35yy290";
            // 
            // lblTdmcm35yy289
            // 
            resources.ApplyResources(this.lblTdmcm35yy289, "lblTdmcm35yy289");
            this.lblTdmcm35yy289.Name = "lblTdmcm35yy289";
            // 
            // lblTdmcm35yy001
            // 
            resources.ApplyResources(this.lblTdmcm35yy001, "lblTdmcm35yy001");
            this.lblTdmcm35yy001.Name = "lblTdmcm35yy001";
            // 
            // txtTdmVChRouteDisp2
            // 
            this.txtTdmVChRouteDisp2.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.txtTdmVChRouteDisp2, "txtTdmVChRouteDisp2");
            this.txtTdmVChRouteDisp2.Name = "txtTdmVChRouteDisp2";
            this.txtTdmVChRouteDisp2.ReadOnly = true;
            // 
            // lblTdmVChRouteDisp2
            // 
            resources.ApplyResources(this.lblTdmVChRouteDisp2, "lblTdmVChRouteDisp2");
            this.lblTdmVChRouteDisp2.Name = "lblTdmVChRouteDisp2";
            // 
            // lblTdmOptionExp
            // 
            resources.ApplyResources(this.lblTdmOptionExp, "lblTdmOptionExp");
            this.lblTdmOptionExp.Name = "lblTdmOptionExp";
            // 
            // lblTdmOptionTitle
            // 
            resources.ApplyResources(this.lblTdmOptionTitle, "lblTdmOptionTitle");
            this.lblTdmOptionTitle.Name = "lblTdmOptionTitle";
            // 
            // btnTdmPage3Back
            // 
            resources.ApplyResources(this.btnTdmPage3Back, "btnTdmPage3Back");
            this.btnTdmPage3Back.Name = "btnTdmPage3Back";
            this.btnTdmPage3Back.UseVisualStyleBackColor = true;
            this.btnTdmPage3Back.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // btnTdmPage3Next
            // 
            resources.ApplyResources(this.btnTdmPage3Next, "btnTdmPage3Next");
            this.btnTdmPage3Next.Name = "btnTdmPage3Next";
            this.btnTdmPage3Next.UseVisualStyleBackColor = true;
            this.btnTdmPage3Next.Click += new System.EventHandler(this.btnTdmPage3Next_Click);
            // 
            // tabPage8
            // 
            this.tabPage8.Controls.Add(this.pnlTdmConfirm);
            resources.ApplyResources(this.tabPage8, "tabPage8");
            this.tabPage8.Name = "tabPage8";
            this.tabPage8.UseVisualStyleBackColor = true;
            // 
            // pnlTdmConfirm
            // 
            this.pnlTdmConfirm.Controls.Add(this.lblTdmConfirmExp);
            this.pnlTdmConfirm.Controls.Add(this.btnTdmApply);
            this.pnlTdmConfirm.Controls.Add(this.btnTdmExport);
            this.pnlTdmConfirm.Controls.Add(this.btnTdmPage4Back);
            this.pnlTdmConfirm.Controls.Add(this.dgvTdmConfirm);
            this.pnlTdmConfirm.Controls.Add(this.btnTdmCompletion);
            this.pnlTdmConfirm.Controls.Add(this.lblTdmConfirmTitle);
            resources.ApplyResources(this.pnlTdmConfirm, "pnlTdmConfirm");
            this.pnlTdmConfirm.Name = "pnlTdmConfirm";
            // 
            // lblTdmConfirmExp
            // 
            resources.ApplyResources(this.lblTdmConfirmExp, "lblTdmConfirmExp");
            this.lblTdmConfirmExp.Name = "lblTdmConfirmExp";
            // 
            // btnTdmApply
            // 
            this.btnTdmApply.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btnTdmApply, "btnTdmApply");
            this.btnTdmApply.Name = "btnTdmApply";
            this.toolTip.SetToolTip(this.btnTdmApply, resources.GetString("btnTdmApply.ToolTip"));
            this.btnTdmApply.UseVisualStyleBackColor = true;
            this.btnTdmApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnTdmExport
            // 
            resources.ApplyResources(this.btnTdmExport, "btnTdmExport");
            this.btnTdmExport.Name = "btnTdmExport";
            this.btnTdmExport.UseVisualStyleBackColor = true;
            this.btnTdmExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnTdmPage4Back
            // 
            resources.ApplyResources(this.btnTdmPage4Back, "btnTdmPage4Back");
            this.btnTdmPage4Back.Name = "btnTdmPage4Back";
            this.btnTdmPage4Back.UseVisualStyleBackColor = true;
            this.btnTdmPage4Back.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // dgvTdmConfirm
            // 
            this.dgvTdmConfirm.AllowUserToAddRows = false;
            this.dgvTdmConfirm.AllowUserToDeleteRows = false;
            resources.ApplyResources(this.dgvTdmConfirm, "dgvTdmConfirm");
            this.dgvTdmConfirm.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTdmConfirm.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colTdmCmd,
            this.colTdmFd,
            this.colTdmSd,
            this.colTdmEd,
            this.colTdmMessage});
            this.dgvTdmConfirm.Name = "dgvTdmConfirm";
            this.dgvTdmConfirm.RowTemplate.Height = 21;
            // 
            // colTdmCmd
            // 
            resources.ApplyResources(this.colTdmCmd, "colTdmCmd");
            this.colTdmCmd.Name = "colTdmCmd";
            this.colTdmCmd.ReadOnly = true;
            this.colTdmCmd.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colTdmFd
            // 
            resources.ApplyResources(this.colTdmFd, "colTdmFd");
            this.colTdmFd.Name = "colTdmFd";
            this.colTdmFd.ReadOnly = true;
            this.colTdmFd.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colTdmSd
            // 
            resources.ApplyResources(this.colTdmSd, "colTdmSd");
            this.colTdmSd.Name = "colTdmSd";
            this.colTdmSd.ReadOnly = true;
            this.colTdmSd.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colTdmEd
            // 
            resources.ApplyResources(this.colTdmEd, "colTdmEd");
            this.colTdmEd.Name = "colTdmEd";
            this.colTdmEd.ReadOnly = true;
            this.colTdmEd.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colTdmMessage
            // 
            resources.ApplyResources(this.colTdmMessage, "colTdmMessage");
            this.colTdmMessage.Name = "colTdmMessage";
            this.colTdmMessage.ReadOnly = true;
            this.colTdmMessage.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // btnTdmCompletion
            // 
            resources.ApplyResources(this.btnTdmCompletion, "btnTdmCompletion");
            this.btnTdmCompletion.Name = "btnTdmCompletion";
            this.btnTdmCompletion.UseVisualStyleBackColor = true;
            this.btnTdmCompletion.Click += new System.EventHandler(this.btnCompletion_Click);
            // 
            // lblTdmConfirmTitle
            // 
            resources.ApplyResources(this.lblTdmConfirmTitle, "lblTdmConfirmTitle");
            this.lblTdmConfirmTitle.Name = "lblTdmConfirmTitle";
            // 
            // toolTip
            // 
            this.toolTip.IsBalloon = true;
            // 
            // dataGridViewTextBoxColumn6
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn6, "dataGridViewTextBoxColumn6");
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.ReadOnly = true;
            this.dataGridViewTextBoxColumn6.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn7
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn7, "dataGridViewTextBoxColumn7");
            this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            this.dataGridViewTextBoxColumn7.ReadOnly = true;
            this.dataGridViewTextBoxColumn7.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn8
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn8, "dataGridViewTextBoxColumn8");
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            this.dataGridViewTextBoxColumn8.ReadOnly = true;
            this.dataGridViewTextBoxColumn8.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn9
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn9, "dataGridViewTextBoxColumn9");
            this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
            this.dataGridViewTextBoxColumn9.ReadOnly = true;
            this.dataGridViewTextBoxColumn9.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn10
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn10, "dataGridViewTextBoxColumn10");
            this.dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
            this.dataGridViewTextBoxColumn10.ReadOnly = true;
            this.dataGridViewTextBoxColumn10.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // WizardCCISPlugin
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabWiz);
            this.KeyPreview = true;
            this.Name = "WizardCCISPlugin";
            this.Load += new System.EventHandler(this.WizardCCISPlugin_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.WizardCCISPlugin_KeyDown);
            this.tabWiz.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.pnlIpBasic.ResumeLayout(false);
            this.pnlIpBasic.PerformLayout();
            this.pnlIpBasicData.ResumeLayout(false);
            this.pnlIpBasicData.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.pnlIpNumPlan.ResumeLayout(false);
            this.pnlIpNumPlan.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.pnlIpOption.ResumeLayout(false);
            this.pnlIpOption.PerformLayout();
            this.pnlIpOptionData.ResumeLayout(false);
            this.pnlIpOptionData.PerformLayout();
            this.pnlIpcmA7yy29.ResumeLayout(false);
            this.pnlIpcmA7yy29.PerformLayout();
            this.pnlIpcm08fd628.ResumeLayout(false);
            this.pnlIpcm08fd628.PerformLayout();
            this.pnlIpcm08fd606.ResumeLayout(false);
            this.pnlIpcm08fd606.PerformLayout();
            this.pnlIpcm08fd379.ResumeLayout(false);
            this.pnlIpcm08fd379.PerformLayout();
            this.pnlIpcmA7yy26.ResumeLayout(false);
            this.pnlIpcmA7yy26.PerformLayout();
            this.pnlIpcmA7yy46.ResumeLayout(false);
            this.pnlIpcmA7yy46.PerformLayout();
            this.pnlIpcmA7yy28.ResumeLayout(false);
            this.pnlIpcmA7yy28.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.pnlIpConfirm.ResumeLayout(false);
            this.pnlIpConfirm.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvIpConfirm)).EndInit();
            this.tabPage5.ResumeLayout(false);
            this.pnlTdmBasic.ResumeLayout(false);
            this.pnlTdmBasic.PerformLayout();
            this.pnlTdmBasicData.ResumeLayout(false);
            this.pnlTdmBasicData.PerformLayout();
            this.tabPage6.ResumeLayout(false);
            this.pnlTdmNumPlan.ResumeLayout(false);
            this.pnlTdmNumPlan.PerformLayout();
            this.tabPage7.ResumeLayout(false);
            this.pnlTdmOption.ResumeLayout(false);
            this.pnlTdmOption.PerformLayout();
            this.pnlTdmOptionData.ResumeLayout(false);
            this.pnlTdmOptionData.PerformLayout();
            this.pnlTdmcm08fd379.ResumeLayout(false);
            this.pnlTdmcm08fd379.PerformLayout();
            this.pnlTdmcmA7yy29.ResumeLayout(false);
            this.pnlTdmcmA7yy29.PerformLayout();
            this.pnlTdmcmA7yy28.ResumeLayout(false);
            this.pnlTdmcmA7yy28.PerformLayout();
            this.pnlTdmcmA7yy26.ResumeLayout(false);
            this.pnlTdmcmA7yy26.PerformLayout();
            this.pnlTdmcmAAyy20.ResumeLayout(false);
            this.pnlTdmcmAAyy20.PerformLayout();
            this.pnlTdmcmAAyy15.ResumeLayout(false);
            this.pnlTdmcmAAyy15.PerformLayout();
            this.pnlTdmcmAAyy02.ResumeLayout(false);
            this.pnlTdmcmAAyy02.PerformLayout();
            this.pnlTdmcmAAyy01.ResumeLayout(false);
            this.pnlTdmcmAAyy01.PerformLayout();
            this.tabPage8.ResumeLayout(false);
            this.pnlTdmConfirm.ResumeLayout(false);
            this.pnlTdmConfirm.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTdmConfirm)).EndInit();
            this.ResumeLayout(false);
        }
    }
}

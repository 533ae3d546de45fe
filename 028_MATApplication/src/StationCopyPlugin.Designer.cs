namespace MAT.Application
{
    partial class StationCopyPlugin
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StationCopyPlugin));
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.txtSelectStnNum = new NORREVO.Controls.TextBoxRst();
            this.tabWiz = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.pnlMenu = new System.Windows.Forms.Panel();
            this.lblMenuOutline = new System.Windows.Forms.Label();
            this.lblSwapStnOutline = new System.Windows.Forms.Label();
            this.lblMoveStnOutline = new System.Windows.Forms.Label();
            this.lblCopyStnOutline = new System.Windows.Forms.Label();
            this.lblKeyCopyOutline = new System.Windows.Forms.Label();
            this.btnStnCopy = new System.Windows.Forms.Button();
            this.btnStnSwap = new System.Windows.Forms.Button();
            this.lblMenuTitle = new System.Windows.Forms.Label();
            this.btnStnMove = new System.Windows.Forms.Button();
            this.btnKeyCopy = new System.Windows.Forms.Button();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.pnlCopySelect = new System.Windows.Forms.Panel();
            this.grbDataCkb = new System.Windows.Forms.GroupBox();
            this.ckbCmE6 = new System.Windows.Forms.CheckBox();
            this.ckbCm94 = new System.Windows.Forms.CheckBox();
            this.ckbCm90 = new System.Windows.Forms.CheckBox();
            this.ckbCm73 = new System.Windows.Forms.CheckBox();
            this.ckbCm13 = new System.Windows.Forms.CheckBox();
            this.ckbCm12 = new System.Windows.Forms.CheckBox();
            this.lblSelectStnNum = new System.Windows.Forms.Label();
            this.lblSelectTitle = new System.Windows.Forms.Label();
            this.btnSelectNext = new System.Windows.Forms.Button();
            this.btnSelectMenu = new System.Windows.Forms.Button();
            this.lblSelectOutline = new System.Windows.Forms.Label();
            this.tabPage9 = new System.Windows.Forms.TabPage();
            this.pnlCopyEdit = new System.Windows.Forms.Panel();
            this.lblEditOutline = new System.Windows.Forms.Label();
            this.btnSelAll = new System.Windows.Forms.Button();
            this.btnRelAll = new System.Windows.Forms.Button();
            this.tabReadCmList = new System.Windows.Forms.TabControl();
            this.tabPgCm12 = new System.Windows.Forms.TabPage();
            this.dgvReadCM12 = new NORREVO.Controls.GridRestriction.GridRst();
            this.tabPgCm13 = new System.Windows.Forms.TabPage();
            this.dgvReadCM13 = new NORREVO.Controls.GridRestriction.GridRst();
            this.tabPgCm73 = new System.Windows.Forms.TabPage();
            this.dgvReadCM73 = new NORREVO.Controls.GridRestriction.GridRst();
            this.tabPgCm90 = new System.Windows.Forms.TabPage();
            this.dgvReadCM90 = new NORREVO.Controls.GridRestriction.GridRst();
            this.Cm90Select = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Cm90Cmd = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Cm90Fd = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Cm90Sd = new NORREVO.Controls.GridRestriction.TextboxRstColumn();
            this.Cm90Ed = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPgCm94 = new System.Windows.Forms.TabPage();
            this.dgvReadCM94 = new NORREVO.Controls.GridRestriction.GridRst();
            this.tabPgCmE6 = new System.Windows.Forms.TabPage();
            this.dgvReadCME6 = new NORREVO.Controls.GridRestriction.GridRst();
            this.lblEditPortNum = new System.Windows.Forms.Label();
            this.lblEditTerm = new System.Windows.Forms.Label();
            this.txtEditPortNum = new System.Windows.Forms.TextBox();
            this.txtEditTerm = new System.Windows.Forms.TextBox();
            this.txtEditStnNum = new System.Windows.Forms.TextBox();
            this.lblEditTitle = new System.Windows.Forms.Label();
            this.btnEditNext = new System.Windows.Forms.Button();
            this.btnEditBack = new System.Windows.Forms.Button();
            this.lblEditStnNum = new System.Windows.Forms.Label();
            this.tabPage10 = new System.Windows.Forms.TabPage();
            this.pnlCopyExe = new System.Windows.Forms.Panel();
            this.dgvCopyExe = new NORREVO.Controls.GridRestriction.GridRst();
            this.PortNum = new NORREVO.Controls.GridRestriction.TextboxRstColumn();
            this.StationNum = new NORREVO.Controls.GridRestriction.TextboxRstColumn();
            this.NameDisp = new NORREVO.Controls.GridRestriction.TextboxRstColumn();
            this.NameDispKanji = new NORREVO.Controls.GridRestriction.TextboxRstColumn();
            this.NameDispSCH = new NORREVO.Controls.GridRestriction.TextboxRstColumn();
            this.NameDispTCH = new NORREVO.Controls.GridRestriction.TextboxRstColumn();
            this.Result = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblExePortExplain2 = new System.Windows.Forms.Label();
            this.lblExeCpyLst = new System.Windows.Forms.Label();
            this.lblExeGrdExplain = new System.Windows.Forms.Label();
            this.lblExeGrdTitle = new System.Windows.Forms.Label();
            this.lblExePortExplain1 = new System.Windows.Forms.Label();
            this.lstCpyDat = new System.Windows.Forms.ListBox();
            this.lblExePortNum = new System.Windows.Forms.Label();
            this.lblExeTerm = new System.Windows.Forms.Label();
            this.txtExePortNum = new System.Windows.Forms.TextBox();
            this.txtExeTerm = new System.Windows.Forms.TextBox();
            this.txtExeStnNum = new System.Windows.Forms.TextBox();
            this.lblExeStnNum = new System.Windows.Forms.Label();
            this.lblExeTitle = new System.Windows.Forms.Label();
            this.lblExeOutline = new System.Windows.Forms.Label();
            this.btnExeCpy = new System.Windows.Forms.Button();
            this.btnEditMenu = new System.Windows.Forms.Button();
            this.btnExeBack = new System.Windows.Forms.Button();
            this.tabPage11 = new System.Windows.Forms.TabPage();
            this.pnlMoveExe = new System.Windows.Forms.Panel();
            this.lblMoveErrLog = new System.Windows.Forms.Label();
            this.llbMoveErrLog = new System.Windows.Forms.LinkLabel();
            this.dgvMove = new NORREVO.Controls.GridRestriction.GridRst();
            this.moveStationNum = new NORREVO.Controls.GridRestriction.TextboxRstColumn();
            this.movePortNum = new NORREVO.Controls.GridRestriction.TextboxRstColumn();
            this.moveResult = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblMoveGrdTitle = new System.Windows.Forms.Label();
            this.lblMoveOutline = new System.Windows.Forms.Label();
            this.lblMoveTitle = new System.Windows.Forms.Label();
            this.btnExeMove = new System.Windows.Forms.Button();
            this.btnMoveMenu = new System.Windows.Forms.Button();
            this.tabPage12 = new System.Windows.Forms.TabPage();
            this.pnlSwapExe = new System.Windows.Forms.Panel();
            this.lblSwapErrLog = new System.Windows.Forms.Label();
            this.llbSwapErrLog = new System.Windows.Forms.LinkLabel();
            this.dgvSwap = new NORREVO.Controls.GridRestriction.GridRst();
            this.swapSelect = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.swapStation1Num = new NORREVO.Controls.GridRestriction.TextboxRstColumn();
            this.swapStation2Num = new NORREVO.Controls.GridRestriction.TextboxRstColumn();
            this.swapResult = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblSwapTitle = new System.Windows.Forms.Label();
            this.lblSwapGrdTitle = new System.Windows.Forms.Label();
            this.lblSwapOutline = new System.Windows.Forms.Label();
            this.btnSwapMenu = new System.Windows.Forms.Button();
            this.btnExeSwap = new System.Windows.Forms.Button();
            this.Cm12Select = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Cm12Cmd = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Cm12Fd = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Cm12Sd = new NORREVO.Controls.GridRestriction.TextboxRstColumn();
            this.Cm12Ed = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Cm13Select = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Cm13Cmd = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Cm13Fd = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Cm13Sd = new NORREVO.Controls.GridRestriction.TextboxRstColumn();
            this.Cm13Ed = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CmE6Select = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.CmE6Cmd = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CmE6Fd = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CmE6Sd = new NORREVO.Controls.GridRestriction.TextboxRstColumn();
            this.CmE6Ed = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Cm73Select = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Cm73Cmd = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Cm73Fd = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Cm73Sd = new NORREVO.Controls.GridRestriction.TextboxRstColumn();
            this.Cm73Ed = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Cm94Select = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Cm94Cmd = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Cm94Fd = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Cm94Sd = new NORREVO.Controls.GridRestriction.TextboxRstColumn();
            this.Cm94Ed = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabWiz.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.pnlMenu.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.pnlCopySelect.SuspendLayout();
            this.grbDataCkb.SuspendLayout();
            this.tabPage9.SuspendLayout();
            this.pnlCopyEdit.SuspendLayout();
            this.tabReadCmList.SuspendLayout();
            this.tabPgCm12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvReadCM12)).BeginInit();
            this.tabPgCm13.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvReadCM13)).BeginInit();
            this.tabPgCm73.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvReadCM73)).BeginInit();
            this.tabPgCm90.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvReadCM90)).BeginInit();
            this.tabPgCm94.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvReadCM94)).BeginInit();
            this.tabPgCmE6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvReadCME6)).BeginInit();
            this.tabPage10.SuspendLayout();
            this.pnlCopyExe.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCopyExe)).BeginInit();
            this.tabPage11.SuspendLayout();
            this.pnlMoveExe.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMove)).BeginInit();
            this.tabPage12.SuspendLayout();
            this.pnlSwapExe.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSwap)).BeginInit();
            this.SuspendLayout();
            // 
            // toolTip1
            // 
            this.toolTip1.AutomaticDelay = 2000;
            this.toolTip1.IsBalloon = true;
            this.toolTip1.Popup += new System.Windows.Forms.PopupEventHandler(this.toolTip1_Popup);
            // 
            // txtSelectStnNum
            // 
            this.txtSelectStnNum.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSelectStnNum.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            resources.ApplyResources(this.txtSelectStnNum, "txtSelectStnNum");
            this.txtSelectStnNum.Name = "txtSelectStnNum";
            this.txtSelectStnNum.RestrictionPattern = NORREVO.Controls.TextBoxFunctions.BASIC_RESTRICTION_PATTERN.RESERVED2;
            this.toolTip1.SetToolTip(this.txtSelectStnNum, resources.GetString("txtSelectStnNum.ToolTip"));
            // 
            // tabWiz
            // 
            this.tabWiz.Controls.Add(this.tabPage1);
            this.tabWiz.Controls.Add(this.tabPage2);
            this.tabWiz.Controls.Add(this.tabPage9);
            this.tabWiz.Controls.Add(this.tabPage10);
            this.tabWiz.Controls.Add(this.tabPage11);
            this.tabWiz.Controls.Add(this.tabPage12);
            resources.ApplyResources(this.tabWiz, "tabWiz");
            this.tabWiz.Name = "tabWiz";
            this.tabWiz.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.pnlMenu);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // pnlMenu
            // 
            this.pnlMenu.Controls.Add(this.lblMenuOutline);
            this.pnlMenu.Controls.Add(this.lblSwapStnOutline);
            this.pnlMenu.Controls.Add(this.lblMoveStnOutline);
            this.pnlMenu.Controls.Add(this.lblCopyStnOutline);
            this.pnlMenu.Controls.Add(this.lblKeyCopyOutline);
            this.pnlMenu.Controls.Add(this.btnStnCopy);
            this.pnlMenu.Controls.Add(this.btnStnSwap);
            this.pnlMenu.Controls.Add(this.lblMenuTitle);
            this.pnlMenu.Controls.Add(this.btnStnMove);
            this.pnlMenu.Controls.Add(this.btnKeyCopy);
            resources.ApplyResources(this.pnlMenu, "pnlMenu");
            this.pnlMenu.Name = "pnlMenu";
            // 
            // lblMenuOutline
            // 
            resources.ApplyResources(this.lblMenuOutline, "lblMenuOutline");
            this.lblMenuOutline.Name = "lblMenuOutline";
            // 
            // lblSwapStnOutline
            // 
            resources.ApplyResources(this.lblSwapStnOutline, "lblSwapStnOutline");
            this.lblSwapStnOutline.Name = "lblSwapStnOutline";
            // 
            // lblMoveStnOutline
            // 
            resources.ApplyResources(this.lblMoveStnOutline, "lblMoveStnOutline");
            this.lblMoveStnOutline.Name = "lblMoveStnOutline";
            // 
            // lblCopyStnOutline
            // 
            resources.ApplyResources(this.lblCopyStnOutline, "lblCopyStnOutline");
            this.lblCopyStnOutline.Name = "lblCopyStnOutline";
            // 
            // lblKeyCopyOutline
            // 
            resources.ApplyResources(this.lblKeyCopyOutline, "lblKeyCopyOutline");
            this.lblKeyCopyOutline.Name = "lblKeyCopyOutline";
            // 
            // btnStnCopy
            // 
            resources.ApplyResources(this.btnStnCopy, "btnStnCopy");
            this.btnStnCopy.Name = "btnStnCopy";
            this.btnStnCopy.UseVisualStyleBackColor = true;
            this.btnStnCopy.Click += new System.EventHandler(this.btnStnCopy_Click);
            // 
            // btnStnSwap
            // 
            resources.ApplyResources(this.btnStnSwap, "btnStnSwap");
            this.btnStnSwap.Name = "btnStnSwap";
            this.btnStnSwap.UseVisualStyleBackColor = true;
            this.btnStnSwap.Click += new System.EventHandler(this.btnStnSwap_Click);
            // 
            // lblMenuTitle
            // 
            resources.ApplyResources(this.lblMenuTitle, "lblMenuTitle");
            this.lblMenuTitle.Name = "lblMenuTitle";
            // 
            // btnStnMove
            // 
            resources.ApplyResources(this.btnStnMove, "btnStnMove");
            this.btnStnMove.Name = "btnStnMove";
            this.btnStnMove.UseVisualStyleBackColor = true;
            this.btnStnMove.Click += new System.EventHandler(this.btnStnMove_Click);
            // 
            // btnKeyCopy
            // 
            resources.ApplyResources(this.btnKeyCopy, "btnKeyCopy");
            this.btnKeyCopy.Name = "btnKeyCopy";
            this.btnKeyCopy.UseVisualStyleBackColor = true;
            this.btnKeyCopy.Click += new System.EventHandler(this.btnKeyCopy_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.pnlCopySelect);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // pnlCopySelect
            // 
            this.pnlCopySelect.Controls.Add(this.txtSelectStnNum);
            this.pnlCopySelect.Controls.Add(this.grbDataCkb);
            this.pnlCopySelect.Controls.Add(this.lblSelectStnNum);
            this.pnlCopySelect.Controls.Add(this.lblSelectTitle);
            this.pnlCopySelect.Controls.Add(this.btnSelectNext);
            this.pnlCopySelect.Controls.Add(this.btnSelectMenu);
            this.pnlCopySelect.Controls.Add(this.lblSelectOutline);
            resources.ApplyResources(this.pnlCopySelect, "pnlCopySelect");
            this.pnlCopySelect.Name = "pnlCopySelect";
            // 
            // grbDataCkb
            // 
            this.grbDataCkb.Controls.Add(this.ckbCmE6);
            this.grbDataCkb.Controls.Add(this.ckbCm94);
            this.grbDataCkb.Controls.Add(this.ckbCm90);
            this.grbDataCkb.Controls.Add(this.ckbCm73);
            this.grbDataCkb.Controls.Add(this.ckbCm13);
            this.grbDataCkb.Controls.Add(this.ckbCm12);
            this.grbDataCkb.ForeColor = System.Drawing.SystemColors.WindowText;
            resources.ApplyResources(this.grbDataCkb, "grbDataCkb");
            this.grbDataCkb.Name = "grbDataCkb";
            this.grbDataCkb.TabStop = false;
            // 
            // ckbCmE6
            // 
            resources.ApplyResources(this.ckbCmE6, "ckbCmE6");
            this.ckbCmE6.Name = "ckbCmE6";
            this.ckbCmE6.UseVisualStyleBackColor = true;
            // 
            // ckbCm94
            // 
            resources.ApplyResources(this.ckbCm94, "ckbCm94");
            this.ckbCm94.Name = "ckbCm94";
            this.ckbCm94.UseVisualStyleBackColor = true;
            // 
            // ckbCm90
            // 
            resources.ApplyResources(this.ckbCm90, "ckbCm90");
            this.ckbCm90.Checked = true;
            this.ckbCm90.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbCm90.Name = "ckbCm90";
            this.ckbCm90.UseVisualStyleBackColor = true;
            // 
            // ckbCm73
            // 
            resources.ApplyResources(this.ckbCm73, "ckbCm73");
            this.ckbCm73.Name = "ckbCm73";
            this.ckbCm73.UseVisualStyleBackColor = true;
            // 
            // ckbCm13
            // 
            resources.ApplyResources(this.ckbCm13, "ckbCm13");
            this.ckbCm13.Checked = true;
            this.ckbCm13.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbCm13.Name = "ckbCm13";
            this.ckbCm13.UseVisualStyleBackColor = true;
            // 
            // ckbCm12
            // 
            resources.ApplyResources(this.ckbCm12, "ckbCm12");
            this.ckbCm12.Checked = true;
            this.ckbCm12.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbCm12.Name = "ckbCm12";
            this.ckbCm12.UseVisualStyleBackColor = true;
            // 
            // lblSelectStnNum
            // 
            resources.ApplyResources(this.lblSelectStnNum, "lblSelectStnNum");
            this.lblSelectStnNum.Name = "lblSelectStnNum";
            // 
            // lblSelectTitle
            // 
            resources.ApplyResources(this.lblSelectTitle, "lblSelectTitle");
            this.lblSelectTitle.Name = "lblSelectTitle";
            // 
            // btnSelectNext
            // 
            resources.ApplyResources(this.btnSelectNext, "btnSelectNext");
            this.btnSelectNext.Name = "btnSelectNext";
            this.btnSelectNext.UseVisualStyleBackColor = true;
            this.btnSelectNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnSelectMenu
            // 
            resources.ApplyResources(this.btnSelectMenu, "btnSelectMenu");
            this.btnSelectMenu.Name = "btnSelectMenu";
            this.btnSelectMenu.UseVisualStyleBackColor = true;
            this.btnSelectMenu.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // lblSelectOutline
            // 
            resources.ApplyResources(this.lblSelectOutline, "lblSelectOutline");
            this.lblSelectOutline.Name = "lblSelectOutline";
            // 
            // tabPage9
            // 
            this.tabPage9.Controls.Add(this.pnlCopyEdit);
            resources.ApplyResources(this.tabPage9, "tabPage9");
            this.tabPage9.Name = "tabPage9";
            this.tabPage9.UseVisualStyleBackColor = true;
            // 
            // pnlCopyEdit
            // 
            this.pnlCopyEdit.Controls.Add(this.lblEditOutline);
            this.pnlCopyEdit.Controls.Add(this.btnSelAll);
            this.pnlCopyEdit.Controls.Add(this.btnRelAll);
            this.pnlCopyEdit.Controls.Add(this.tabReadCmList);
            this.pnlCopyEdit.Controls.Add(this.lblEditPortNum);
            this.pnlCopyEdit.Controls.Add(this.lblEditTerm);
            this.pnlCopyEdit.Controls.Add(this.txtEditPortNum);
            this.pnlCopyEdit.Controls.Add(this.txtEditTerm);
            this.pnlCopyEdit.Controls.Add(this.txtEditStnNum);
            this.pnlCopyEdit.Controls.Add(this.lblEditTitle);
            this.pnlCopyEdit.Controls.Add(this.btnEditNext);
            this.pnlCopyEdit.Controls.Add(this.btnEditBack);
            this.pnlCopyEdit.Controls.Add(this.lblEditStnNum);
            resources.ApplyResources(this.pnlCopyEdit, "pnlCopyEdit");
            this.pnlCopyEdit.Name = "pnlCopyEdit";
            // 
            // lblEditOutline
            // 
            resources.ApplyResources(this.lblEditOutline, "lblEditOutline");
            this.lblEditOutline.Name = "lblEditOutline";
            // 
            // btnSelAll
            // 
            resources.ApplyResources(this.btnSelAll, "btnSelAll");
            this.btnSelAll.Name = "btnSelAll";
            this.btnSelAll.UseVisualStyleBackColor = true;
            this.btnSelAll.Click += new System.EventHandler(this.btnSelAll_Click);
            // 
            // btnRelAll
            // 
            resources.ApplyResources(this.btnRelAll, "btnRelAll");
            this.btnRelAll.Name = "btnRelAll";
            this.btnRelAll.UseVisualStyleBackColor = true;
            this.btnRelAll.Click += new System.EventHandler(this.btnRelAll_Click);
            // 
            // tabReadCmList
            // 
            resources.ApplyResources(this.tabReadCmList, "tabReadCmList");
            this.tabReadCmList.Controls.Add(this.tabPgCm12);
            this.tabReadCmList.Controls.Add(this.tabPgCm13);
            this.tabReadCmList.Controls.Add(this.tabPgCm73);
            this.tabReadCmList.Controls.Add(this.tabPgCm90);
            this.tabReadCmList.Controls.Add(this.tabPgCm94);
            this.tabReadCmList.Controls.Add(this.tabPgCmE6);
            this.tabReadCmList.Name = "tabReadCmList";
            this.tabReadCmList.SelectedIndex = 0;
            this.tabReadCmList.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabReadCmList_Selecting);
            // 
            // tabPgCm12
            // 
            this.tabPgCm12.Controls.Add(this.dgvReadCM12);
            resources.ApplyResources(this.tabPgCm12, "tabPgCm12");
            this.tabPgCm12.Name = "tabPgCm12";
            this.tabPgCm12.UseVisualStyleBackColor = true;
            // 
            // dgvReadCM12
            // 
            this.dgvReadCM12.AllowUserToAddRows = false;
            this.dgvReadCM12.AllowUserToDeleteRows = false;
            this.dgvReadCM12.AllowUserToResizeRows = false;
            this.dgvReadCM12.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvReadCM12.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvReadCM12.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Cm12Select,
            this.Cm12Cmd,
            this.Cm12Fd,
            this.Cm12Sd,
            this.Cm12Ed});
            resources.ApplyResources(this.dgvReadCM12, "dgvReadCM12");
            this.dgvReadCM12.Name = "dgvReadCM12";
            this.dgvReadCM12.RowHeadersVisible = false;
            this.dgvReadCM12.RowTemplate.Height = 21;
            this.dgvReadCM12.ShowCellToolTips = false;
            this.dgvReadCM12.StandardEnter = true;
            this.dgvReadCM12.StandardKey = true;
            this.dgvReadCM12.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvReadCMXX_CellValueChanged);
            // 
            // tabPgCm13
            // 
            this.tabPgCm13.Controls.Add(this.dgvReadCM13);
            resources.ApplyResources(this.tabPgCm13, "tabPgCm13");
            this.tabPgCm13.Name = "tabPgCm13";
            this.tabPgCm13.UseVisualStyleBackColor = true;
            // 
            // dgvReadCM13
            // 
            this.dgvReadCM13.AllowUserToAddRows = false;
            this.dgvReadCM13.AllowUserToDeleteRows = false;
            this.dgvReadCM13.AllowUserToResizeRows = false;
            this.dgvReadCM13.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvReadCM13.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvReadCM13.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Cm13Select,
            this.Cm13Cmd,
            this.Cm13Fd,
            this.Cm13Sd,
            this.Cm13Ed});
            resources.ApplyResources(this.dgvReadCM13, "dgvReadCM13");
            this.dgvReadCM13.Name = "dgvReadCM13";
            this.dgvReadCM13.RowHeadersVisible = false;
            this.dgvReadCM13.RowTemplate.Height = 21;
            this.dgvReadCM13.ShowCellToolTips = false;
            this.dgvReadCM13.StandardEnter = true;
            this.dgvReadCM13.StandardKey = true;
            this.dgvReadCM13.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvReadCMXX_CellValueChanged);
            // 
            // tabPgCm73
            // 
            this.tabPgCm73.Controls.Add(this.dgvReadCM73);
            resources.ApplyResources(this.tabPgCm73, "tabPgCm73");
            this.tabPgCm73.Name = "tabPgCm73";
            this.tabPgCm73.UseVisualStyleBackColor = true;
            // 
            // dgvReadCM73
            // 
            this.dgvReadCM73.AllowUserToAddRows = false;
            this.dgvReadCM73.AllowUserToDeleteRows = false;
            this.dgvReadCM73.AllowUserToResizeRows = false;
            this.dgvReadCM73.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvReadCM73.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvReadCM73.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Cm73Select,
            this.Cm73Cmd,
            this.Cm73Fd,
            this.Cm73Sd,
            this.Cm73Ed});
            resources.ApplyResources(this.dgvReadCM73, "dgvReadCM73");
            this.dgvReadCM73.Name = "dgvReadCM73";
            this.dgvReadCM73.RowHeadersVisible = false;
            this.dgvReadCM73.RowTemplate.Height = 21;
            this.dgvReadCM73.ShowCellToolTips = false;
            this.dgvReadCM73.StandardEnter = true;
            this.dgvReadCM73.StandardKey = true;
            this.dgvReadCM73.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvReadCMXX_CellValueChanged);
            // 
            // tabPgCm90
            // 
            this.tabPgCm90.Controls.Add(this.dgvReadCM90);
            resources.ApplyResources(this.tabPgCm90, "tabPgCm90");
            this.tabPgCm90.Name = "tabPgCm90";
            this.tabPgCm90.UseVisualStyleBackColor = true;
            // 
            // dgvReadCM90
            // 
            this.dgvReadCM90.AllowUserToAddRows = false;
            this.dgvReadCM90.AllowUserToDeleteRows = false;
            this.dgvReadCM90.AllowUserToResizeRows = false;
            this.dgvReadCM90.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvReadCM90.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvReadCM90.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Cm90Select,
            this.Cm90Cmd,
            this.Cm90Fd,
            this.Cm90Sd,
            this.Cm90Ed});
            resources.ApplyResources(this.dgvReadCM90, "dgvReadCM90");
            this.dgvReadCM90.Name = "dgvReadCM90";
            this.dgvReadCM90.ReadOnly = true;
            this.dgvReadCM90.RowHeadersVisible = false;
            this.dgvReadCM90.RowTemplate.Height = 21;
            this.dgvReadCM90.ShowCellToolTips = false;
            this.dgvReadCM90.StandardEnter = true;
            this.dgvReadCM90.StandardKey = true;
            this.dgvReadCM90.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvReadCMXX_CellValueChanged);
            // 
            // Cm90Select
            // 
            this.Cm90Select.FillWeight = 8F;
            resources.ApplyResources(this.Cm90Select, "Cm90Select");
            this.Cm90Select.Name = "Cm90Select";
            this.Cm90Select.ReadOnly = true;
            // 
            // Cm90Cmd
            // 
            this.Cm90Cmd.FillWeight = 24F;
            resources.ApplyResources(this.Cm90Cmd, "Cm90Cmd");
            this.Cm90Cmd.Name = "Cm90Cmd";
            this.Cm90Cmd.ReadOnly = true;
            this.Cm90Cmd.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Cm90Fd
            // 
            this.Cm90Fd.FillWeight = 24F;
            resources.ApplyResources(this.Cm90Fd, "Cm90Fd");
            this.Cm90Fd.Name = "Cm90Fd";
            this.Cm90Fd.ReadOnly = true;
            this.Cm90Fd.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Cm90Sd
            // 
            this.Cm90Sd.FillWeight = 24F;
            resources.ApplyResources(this.Cm90Sd, "Cm90Sd");
            this.Cm90Sd.Name = "Cm90Sd";
            this.Cm90Sd.ReadOnly = true;
            // 
            // Cm90Ed
            // 
            this.Cm90Ed.FillWeight = 24F;
            resources.ApplyResources(this.Cm90Ed, "Cm90Ed");
            this.Cm90Ed.Name = "Cm90Ed";
            this.Cm90Ed.ReadOnly = true;
            this.Cm90Ed.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // tabPgCm94
            // 
            this.tabPgCm94.Controls.Add(this.dgvReadCM94);
            resources.ApplyResources(this.tabPgCm94, "tabPgCm94");
            this.tabPgCm94.Name = "tabPgCm94";
            this.tabPgCm94.UseVisualStyleBackColor = true;
            // 
            // dgvReadCM94
            // 
            this.dgvReadCM94.AllowUserToAddRows = false;
            this.dgvReadCM94.AllowUserToDeleteRows = false;
            this.dgvReadCM94.AllowUserToResizeRows = false;
            this.dgvReadCM94.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvReadCM94.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvReadCM94.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Cm94Select,
            this.Cm94Cmd,
            this.Cm94Fd,
            this.Cm94Sd,
            this.Cm94Ed});
            resources.ApplyResources(this.dgvReadCM94, "dgvReadCM94");
            this.dgvReadCM94.Name = "dgvReadCM94";
            this.dgvReadCM94.RowHeadersVisible = false;
            this.dgvReadCM94.RowTemplate.Height = 21;
            this.dgvReadCM94.ShowCellToolTips = false;
            this.dgvReadCM94.StandardEnter = true;
            this.dgvReadCM94.StandardKey = true;
            this.dgvReadCM94.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvReadCMXX_CellValueChanged);
            // 
            // tabPgCmE6
            // 
            this.tabPgCmE6.Controls.Add(this.dgvReadCME6);
            resources.ApplyResources(this.tabPgCmE6, "tabPgCmE6");
            this.tabPgCmE6.Name = "tabPgCmE6";
            this.tabPgCmE6.UseVisualStyleBackColor = true;
            // 
            // dgvReadCME6
            // 
            this.dgvReadCME6.AllowUserToAddRows = false;
            this.dgvReadCME6.AllowUserToDeleteRows = false;
            this.dgvReadCME6.AllowUserToResizeRows = false;
            this.dgvReadCME6.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvReadCME6.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvReadCME6.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.CmE6Select,
            this.CmE6Cmd,
            this.CmE6Fd,
            this.CmE6Sd,
            this.CmE6Ed});
            resources.ApplyResources(this.dgvReadCME6, "dgvReadCME6");
            this.dgvReadCME6.Name = "dgvReadCME6";
            this.dgvReadCME6.RowHeadersVisible = false;
            this.dgvReadCME6.RowTemplate.Height = 21;
            this.dgvReadCME6.ShowCellToolTips = false;
            this.dgvReadCME6.StandardEnter = true;
            this.dgvReadCME6.StandardKey = true;
            this.dgvReadCME6.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvReadCMXX_CellValueChanged);
            // 
            // lblEditPortNum
            // 
            resources.ApplyResources(this.lblEditPortNum, "lblEditPortNum");
            this.lblEditPortNum.Name = "lblEditPortNum";
            // 
            // lblEditTerm
            // 
            resources.ApplyResources(this.lblEditTerm, "lblEditTerm");
            this.lblEditTerm.Name = "lblEditTerm";
            // 
            // txtEditPortNum
            // 
            this.txtEditPortNum.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.txtEditPortNum, "txtEditPortNum");
            this.txtEditPortNum.Name = "txtEditPortNum";
            this.txtEditPortNum.ReadOnly = true;
            this.txtEditPortNum.TabStop = false;
            // 
            // txtEditTerm
            // 
            this.txtEditTerm.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.txtEditTerm, "txtEditTerm");
            this.txtEditTerm.Name = "txtEditTerm";
            this.txtEditTerm.ReadOnly = true;
            this.txtEditTerm.TabStop = false;
            // 
            // txtEditStnNum
            // 
            this.txtEditStnNum.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.txtEditStnNum, "txtEditStnNum");
            this.txtEditStnNum.Name = "txtEditStnNum";
            this.txtEditStnNum.ReadOnly = true;
            this.txtEditStnNum.TabStop = false;
            // 
            // lblEditTitle
            // 
            resources.ApplyResources(this.lblEditTitle, "lblEditTitle");
            this.lblEditTitle.Name = "lblEditTitle";
            // 
            // btnEditNext
            // 
            resources.ApplyResources(this.btnEditNext, "btnEditNext");
            this.btnEditNext.Name = "btnEditNext";
            this.btnEditNext.UseVisualStyleBackColor = true;
            this.btnEditNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnEditBack
            // 
            resources.ApplyResources(this.btnEditBack, "btnEditBack");
            this.btnEditBack.Name = "btnEditBack";
            this.btnEditBack.UseVisualStyleBackColor = true;
            this.btnEditBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // lblEditStnNum
            // 
            resources.ApplyResources(this.lblEditStnNum, "lblEditStnNum");
            this.lblEditStnNum.Name = "lblEditStnNum";
            // 
            // tabPage10
            // 
            this.tabPage10.Controls.Add(this.pnlCopyExe);
            resources.ApplyResources(this.tabPage10, "tabPage10");
            this.tabPage10.Name = "tabPage10";
            this.tabPage10.UseVisualStyleBackColor = true;
            // 
            // pnlCopyExe
            // 
            this.pnlCopyExe.Controls.Add(this.dgvCopyExe);
            this.pnlCopyExe.Controls.Add(this.lblExePortExplain2);
            this.pnlCopyExe.Controls.Add(this.lblExeCpyLst);
            this.pnlCopyExe.Controls.Add(this.lblExeGrdExplain);
            this.pnlCopyExe.Controls.Add(this.lblExeGrdTitle);
            this.pnlCopyExe.Controls.Add(this.lblExePortExplain1);
            this.pnlCopyExe.Controls.Add(this.lstCpyDat);
            this.pnlCopyExe.Controls.Add(this.lblExePortNum);
            this.pnlCopyExe.Controls.Add(this.lblExeTerm);
            this.pnlCopyExe.Controls.Add(this.txtExePortNum);
            this.pnlCopyExe.Controls.Add(this.txtExeTerm);
            this.pnlCopyExe.Controls.Add(this.txtExeStnNum);
            this.pnlCopyExe.Controls.Add(this.lblExeStnNum);
            this.pnlCopyExe.Controls.Add(this.lblExeTitle);
            this.pnlCopyExe.Controls.Add(this.lblExeOutline);
            this.pnlCopyExe.Controls.Add(this.btnExeCpy);
            this.pnlCopyExe.Controls.Add(this.btnEditMenu);
            this.pnlCopyExe.Controls.Add(this.btnExeBack);
            resources.ApplyResources(this.pnlCopyExe, "pnlCopyExe");
            this.pnlCopyExe.Name = "pnlCopyExe";
            // 
            // dgvCopyExe
            // 
            this.dgvCopyExe.AllowUserToAddRows = false;
            this.dgvCopyExe.AllowUserToDeleteRows = false;
            this.dgvCopyExe.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dgvCopyExe, "dgvCopyExe");
            this.dgvCopyExe.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvCopyExe.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.PortNum,
            this.StationNum,
            this.NameDisp,
            this.NameDispKanji,
            this.NameDispSCH,
            this.NameDispTCH,
            this.Result});
            this.dgvCopyExe.Name = "dgvCopyExe";
            this.dgvCopyExe.RowHeadersVisible = false;
            this.dgvCopyExe.RowTemplate.Height = 21;
            this.dgvCopyExe.StandardEnter = true;
            this.dgvCopyExe.StandardKey = true;
            this.dgvCopyExe.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCopyExe_CellValueChanged);
            // 
            // PortNum
            // 
            this.PortNum.FillWeight = 33.12412F;
            resources.ApplyResources(this.PortNum, "PortNum");
            this.PortNum.Name = "PortNum";
            // 
            // StationNum
            // 
            this.StationNum.FillWeight = 36.47897F;
            resources.ApplyResources(this.StationNum, "StationNum");
            this.StationNum.Name = "StationNum";
            // 
            // NameDisp
            // 
            this.NameDisp.FillWeight = 39.0863F;
            resources.ApplyResources(this.NameDisp, "NameDisp");
            this.NameDisp.Name = "NameDisp";
            // 
            // NameDispKanji
            // 
            this.NameDispKanji.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.NameDispKanji.FillWeight = 18.54052F;
            resources.ApplyResources(this.NameDispKanji, "NameDispKanji");
            this.NameDispKanji.Name = "NameDispKanji";
            // 
            // NameDispSCH
            // 
            this.NameDispSCH.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.NameDispSCH.FillWeight = 77.25217F;
            resources.ApplyResources(this.NameDispSCH, "NameDispSCH");
            this.NameDispSCH.Name = "NameDispSCH";
            // 
            // NameDispTCH
            // 
            this.NameDispTCH.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.NameDispTCH.FillWeight = 77.25217F;
            resources.ApplyResources(this.NameDispTCH, "NameDispTCH");
            this.NameDispTCH.Name = "NameDispTCH";
            // 
            // Result
            // 
            this.Result.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Result.FillWeight = 26.26574F;
            resources.ApplyResources(this.Result, "Result");
            this.Result.Name = "Result";
            this.Result.ReadOnly = true;
            this.Result.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // lblExePortExplain2
            // 
            resources.ApplyResources(this.lblExePortExplain2, "lblExePortExplain2");
            this.lblExePortExplain2.Name = "lblExePortExplain2";
            // 
            // lblExeCpyLst
            // 
            resources.ApplyResources(this.lblExeCpyLst, "lblExeCpyLst");
            this.lblExeCpyLst.Name = "lblExeCpyLst";
            // 
            // lblExeGrdExplain
            // 
            resources.ApplyResources(this.lblExeGrdExplain, "lblExeGrdExplain");
            this.lblExeGrdExplain.ForeColor = System.Drawing.Color.Green;
            this.lblExeGrdExplain.Name = "lblExeGrdExplain";
            // 
            // lblExeGrdTitle
            // 
            resources.ApplyResources(this.lblExeGrdTitle, "lblExeGrdTitle");
            this.lblExeGrdTitle.Name = "lblExeGrdTitle";
            // 
            // lblExePortExplain1
            // 
            resources.ApplyResources(this.lblExePortExplain1, "lblExePortExplain1");
            this.lblExePortExplain1.Name = "lblExePortExplain1";
            // 
            // lstCpyDat
            // 
            this.lstCpyDat.BackColor = System.Drawing.SystemColors.Control;
            this.lstCpyDat.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lstCpyDat.FormattingEnabled = true;
            resources.ApplyResources(this.lstCpyDat, "lstCpyDat");
            this.lstCpyDat.Name = "lstCpyDat";
            this.lstCpyDat.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.lstCpyDat.TabStop = false;
            // 
            // lblExePortNum
            // 
            resources.ApplyResources(this.lblExePortNum, "lblExePortNum");
            this.lblExePortNum.Name = "lblExePortNum";
            // 
            // lblExeTerm
            // 
            resources.ApplyResources(this.lblExeTerm, "lblExeTerm");
            this.lblExeTerm.Name = "lblExeTerm";
            // 
            // txtExePortNum
            // 
            this.txtExePortNum.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.txtExePortNum, "txtExePortNum");
            this.txtExePortNum.Name = "txtExePortNum";
            this.txtExePortNum.ReadOnly = true;
            this.txtExePortNum.TabStop = false;
            // 
            // txtExeTerm
            // 
            this.txtExeTerm.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.txtExeTerm, "txtExeTerm");
            this.txtExeTerm.Name = "txtExeTerm";
            this.txtExeTerm.ReadOnly = true;
            this.txtExeTerm.TabStop = false;
            // 
            // txtExeStnNum
            // 
            this.txtExeStnNum.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.txtExeStnNum, "txtExeStnNum");
            this.txtExeStnNum.Name = "txtExeStnNum";
            this.txtExeStnNum.ReadOnly = true;
            this.txtExeStnNum.TabStop = false;
            // 
            // lblExeStnNum
            // 
            resources.ApplyResources(this.lblExeStnNum, "lblExeStnNum");
            this.lblExeStnNum.Name = "lblExeStnNum";
            // 
            // lblExeTitle
            // 
            resources.ApplyResources(this.lblExeTitle, "lblExeTitle");
            this.lblExeTitle.Name = "lblExeTitle";
            // 
            // lblExeOutline
            // 
            resources.ApplyResources(this.lblExeOutline, "lblExeOutline");
            this.lblExeOutline.Name = "lblExeOutline";
            // 
            // btnExeCpy
            // 
            resources.ApplyResources(this.btnExeCpy, "btnExeCpy");
            this.btnExeCpy.Name = "btnExeCpy";
            this.btnExeCpy.UseVisualStyleBackColor = true;
            this.btnExeCpy.Click += new System.EventHandler(this.btnExeCpy_Click);
            // 
            // btnEditMenu
            // 
            resources.ApplyResources(this.btnEditMenu, "btnEditMenu");
            this.btnEditMenu.Name = "btnEditMenu";
            this.btnEditMenu.UseVisualStyleBackColor = true;
            this.btnEditMenu.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnExeBack
            // 
            resources.ApplyResources(this.btnExeBack, "btnExeBack");
            this.btnExeBack.Name = "btnExeBack";
            this.btnExeBack.UseVisualStyleBackColor = true;
            this.btnExeBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // tabPage11
            // 
            this.tabPage11.Controls.Add(this.pnlMoveExe);
            resources.ApplyResources(this.tabPage11, "tabPage11");
            this.tabPage11.Name = "tabPage11";
            this.tabPage11.UseVisualStyleBackColor = true;
            // 
            // pnlMoveExe
            // 
            this.pnlMoveExe.Controls.Add(this.lblMoveErrLog);
            this.pnlMoveExe.Controls.Add(this.llbMoveErrLog);
            this.pnlMoveExe.Controls.Add(this.dgvMove);
            this.pnlMoveExe.Controls.Add(this.lblMoveGrdTitle);
            this.pnlMoveExe.Controls.Add(this.lblMoveOutline);
            this.pnlMoveExe.Controls.Add(this.lblMoveTitle);
            this.pnlMoveExe.Controls.Add(this.btnExeMove);
            this.pnlMoveExe.Controls.Add(this.btnMoveMenu);
            resources.ApplyResources(this.pnlMoveExe, "pnlMoveExe");
            this.pnlMoveExe.Name = "pnlMoveExe";
            // 
            // lblMoveErrLog
            // 
            resources.ApplyResources(this.lblMoveErrLog, "lblMoveErrLog");
            this.lblMoveErrLog.Name = "lblMoveErrLog";
            // 
            // llbMoveErrLog
            // 
            resources.ApplyResources(this.llbMoveErrLog, "llbMoveErrLog");
            this.llbMoveErrLog.Name = "llbMoveErrLog";
            this.llbMoveErrLog.TabStop = true;
            this.llbMoveErrLog.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llbErrLog_LinkClicked);
            // 
            // dgvMove
            // 
            this.dgvMove.AllowUserToAddRows = false;
            this.dgvMove.AllowUserToDeleteRows = false;
            this.dgvMove.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dgvMove, "dgvMove");
            this.dgvMove.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvMove.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvMove.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.moveStationNum,
            this.movePortNum,
            this.moveResult});
            this.dgvMove.Name = "dgvMove";
            this.dgvMove.RowHeadersVisible = false;
            this.dgvMove.RowTemplate.Height = 21;
            this.dgvMove.StandardEnter = true;
            this.dgvMove.StandardKey = true;
            this.dgvMove.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMoveOrSwap_CellValueChanged);
            // 
            // moveStationNum
            // 
            this.moveStationNum.FillWeight = 27F;
            resources.ApplyResources(this.moveStationNum, "moveStationNum");
            this.moveStationNum.Name = "moveStationNum";
            // 
            // movePortNum
            // 
            this.movePortNum.FillWeight = 27F;
            resources.ApplyResources(this.movePortNum, "movePortNum");
            this.movePortNum.Name = "movePortNum";
            // 
            // moveResult
            // 
            this.moveResult.FillWeight = 46F;
            resources.ApplyResources(this.moveResult, "moveResult");
            this.moveResult.Name = "moveResult";
            this.moveResult.ReadOnly = true;
            this.moveResult.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // lblMoveGrdTitle
            // 
            resources.ApplyResources(this.lblMoveGrdTitle, "lblMoveGrdTitle");
            this.lblMoveGrdTitle.Name = "lblMoveGrdTitle";
            // 
            // lblMoveOutline
            // 
            resources.ApplyResources(this.lblMoveOutline, "lblMoveOutline");
            this.lblMoveOutline.Name = "lblMoveOutline";
            // 
            // lblMoveTitle
            // 
            resources.ApplyResources(this.lblMoveTitle, "lblMoveTitle");
            this.lblMoveTitle.Name = "lblMoveTitle";
            // 
            // btnExeMove
            // 
            resources.ApplyResources(this.btnExeMove, "btnExeMove");
            this.btnExeMove.Name = "btnExeMove";
            this.btnExeMove.UseVisualStyleBackColor = true;
            this.btnExeMove.Click += new System.EventHandler(this.btnExeMove_Click);
            // 
            // btnMoveMenu
            // 
            resources.ApplyResources(this.btnMoveMenu, "btnMoveMenu");
            this.btnMoveMenu.Name = "btnMoveMenu";
            this.btnMoveMenu.UseVisualStyleBackColor = true;
            this.btnMoveMenu.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // tabPage12
            // 
            this.tabPage12.Controls.Add(this.pnlSwapExe);
            resources.ApplyResources(this.tabPage12, "tabPage12");
            this.tabPage12.Name = "tabPage12";
            this.tabPage12.UseVisualStyleBackColor = true;
            // 
            // pnlSwapExe
            // 
            this.pnlSwapExe.Controls.Add(this.lblSwapErrLog);
            this.pnlSwapExe.Controls.Add(this.llbSwapErrLog);
            this.pnlSwapExe.Controls.Add(this.dgvSwap);
            this.pnlSwapExe.Controls.Add(this.lblSwapTitle);
            this.pnlSwapExe.Controls.Add(this.lblSwapGrdTitle);
            this.pnlSwapExe.Controls.Add(this.lblSwapOutline);
            this.pnlSwapExe.Controls.Add(this.btnSwapMenu);
            this.pnlSwapExe.Controls.Add(this.btnExeSwap);
            resources.ApplyResources(this.pnlSwapExe, "pnlSwapExe");
            this.pnlSwapExe.Name = "pnlSwapExe";
            // 
            // lblSwapErrLog
            // 
            resources.ApplyResources(this.lblSwapErrLog, "lblSwapErrLog");
            this.lblSwapErrLog.Name = "lblSwapErrLog";
            // 
            // llbSwapErrLog
            // 
            resources.ApplyResources(this.llbSwapErrLog, "llbSwapErrLog");
            this.llbSwapErrLog.Name = "llbSwapErrLog";
            this.llbSwapErrLog.TabStop = true;
            this.llbSwapErrLog.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llbErrLog_LinkClicked);
            // 
            // dgvSwap
            // 
            this.dgvSwap.AllowUserToAddRows = false;
            this.dgvSwap.AllowUserToDeleteRows = false;
            this.dgvSwap.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dgvSwap, "dgvSwap");
            this.dgvSwap.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvSwap.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvSwap.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.swapSelect,
            this.swapStation1Num,
            this.swapStation2Num,
            this.swapResult});
            this.dgvSwap.Name = "dgvSwap";
            this.dgvSwap.RowHeadersVisible = false;
            this.dgvSwap.RowTemplate.Height = 21;
            this.dgvSwap.StandardEnter = true;
            this.dgvSwap.StandardKey = true;
            this.dgvSwap.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMoveOrSwap_CellValueChanged);
            this.dgvSwap.CurrentCellDirtyStateChanged += new System.EventHandler(this.dgvSwap_CurrentCellDirtyStateChanged);
            // 
            // swapSelect
            // 
            this.swapSelect.FillWeight = 7F;
            resources.ApplyResources(this.swapSelect, "swapSelect");
            this.swapSelect.Name = "swapSelect";
            this.swapSelect.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // swapStation1Num
            // 
            this.swapStation1Num.FillWeight = 27F;
            resources.ApplyResources(this.swapStation1Num, "swapStation1Num");
            this.swapStation1Num.Name = "swapStation1Num";
            // 
            // swapStation2Num
            // 
            this.swapStation2Num.FillWeight = 27F;
            resources.ApplyResources(this.swapStation2Num, "swapStation2Num");
            this.swapStation2Num.Name = "swapStation2Num";
            // 
            // swapResult
            // 
            this.swapResult.FillWeight = 39F;
            resources.ApplyResources(this.swapResult, "swapResult");
            this.swapResult.Name = "swapResult";
            this.swapResult.ReadOnly = true;
            this.swapResult.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // lblSwapTitle
            // 
            resources.ApplyResources(this.lblSwapTitle, "lblSwapTitle");
            this.lblSwapTitle.Name = "lblSwapTitle";
            // 
            // lblSwapGrdTitle
            // 
            resources.ApplyResources(this.lblSwapGrdTitle, "lblSwapGrdTitle");
            this.lblSwapGrdTitle.Name = "lblSwapGrdTitle";
            // 
            // lblSwapOutline
            // 
            resources.ApplyResources(this.lblSwapOutline, "lblSwapOutline");
            this.lblSwapOutline.Name = "lblSwapOutline";
            // 
            // btnSwapMenu
            // 
            resources.ApplyResources(this.btnSwapMenu, "btnSwapMenu");
            this.btnSwapMenu.Name = "btnSwapMenu";
            this.btnSwapMenu.UseVisualStyleBackColor = true;
            this.btnSwapMenu.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnExeSwap
            // 
            resources.ApplyResources(this.btnExeSwap, "btnExeSwap");
            this.btnExeSwap.Name = "btnExeSwap";
            this.btnExeSwap.UseVisualStyleBackColor = true;
            this.btnExeSwap.Click += new System.EventHandler(this.btnExeSwap_Click);
            // 
            // Cm12Select
            // 
            this.Cm12Select.FillWeight = 8F;
            resources.ApplyResources(this.Cm12Select, "Cm12Select");
            this.Cm12Select.Name = "Cm12Select";
            // 
            // Cm12Cmd
            // 
            this.Cm12Cmd.FillWeight = 24F;
            resources.ApplyResources(this.Cm12Cmd, "Cm12Cmd");
            this.Cm12Cmd.Name = "Cm12Cmd";
            this.Cm12Cmd.ReadOnly = true;
            this.Cm12Cmd.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Cm12Fd
            // 
            this.Cm12Fd.FillWeight = 24F;
            resources.ApplyResources(this.Cm12Fd, "Cm12Fd");
            this.Cm12Fd.Name = "Cm12Fd";
            this.Cm12Fd.ReadOnly = true;
            this.Cm12Fd.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Cm12Sd
            // 
            this.Cm12Sd.FillWeight = 24F;
            resources.ApplyResources(this.Cm12Sd, "Cm12Sd");
            this.Cm12Sd.Name = "Cm12Sd";
            // 
            // Cm12Ed
            // 
            this.Cm12Ed.FillWeight = 24F;
            resources.ApplyResources(this.Cm12Ed, "Cm12Ed");
            this.Cm12Ed.Name = "Cm12Ed";
            this.Cm12Ed.ReadOnly = true;
            this.Cm12Ed.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Cm13Select
            // 
            this.Cm13Select.FillWeight = 8F;
            resources.ApplyResources(this.Cm13Select, "Cm13Select");
            this.Cm13Select.Name = "Cm13Select";
            // 
            // Cm13Cmd
            // 
            this.Cm13Cmd.FillWeight = 24F;
            resources.ApplyResources(this.Cm13Cmd, "Cm13Cmd");
            this.Cm13Cmd.Name = "Cm13Cmd";
            this.Cm13Cmd.ReadOnly = true;
            this.Cm13Cmd.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Cm13Fd
            // 
            this.Cm13Fd.FillWeight = 24F;
            resources.ApplyResources(this.Cm13Fd, "Cm13Fd");
            this.Cm13Fd.Name = "Cm13Fd";
            this.Cm13Fd.ReadOnly = true;
            this.Cm13Fd.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Cm13Sd
            // 
            this.Cm13Sd.FillWeight = 24F;
            resources.ApplyResources(this.Cm13Sd, "Cm13Sd");
            this.Cm13Sd.Name = "Cm13Sd";
            // 
            // Cm13Ed
            // 
            this.Cm13Ed.FillWeight = 24F;
            resources.ApplyResources(this.Cm13Ed, "Cm13Ed");
            this.Cm13Ed.Name = "Cm13Ed";
            this.Cm13Ed.ReadOnly = true;
            this.Cm13Ed.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // CmE6Select
            // 
            this.CmE6Select.FillWeight = 8F;
            resources.ApplyResources(this.CmE6Select, "CmE6Select");
            this.CmE6Select.Name = "CmE6Select";
            // 
            // CmE6Cmd
            // 
            this.CmE6Cmd.FillWeight = 24F;
            resources.ApplyResources(this.CmE6Cmd, "CmE6Cmd");
            this.CmE6Cmd.Name = "CmE6Cmd";
            this.CmE6Cmd.ReadOnly = true;
            this.CmE6Cmd.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // CmE6Fd
            // 
            this.CmE6Fd.FillWeight = 24F;
            resources.ApplyResources(this.CmE6Fd, "CmE6Fd");
            this.CmE6Fd.Name = "CmE6Fd";
            this.CmE6Fd.ReadOnly = true;
            this.CmE6Fd.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // CmE6Sd
            // 
            this.CmE6Sd.FillWeight = 24F;
            resources.ApplyResources(this.CmE6Sd, "CmE6Sd");
            this.CmE6Sd.Name = "CmE6Sd";
            // 
            // CmE6Ed
            // 
            this.CmE6Ed.FillWeight = 24F;
            resources.ApplyResources(this.CmE6Ed, "CmE6Ed");
            this.CmE6Ed.Name = "CmE6Ed";
            this.CmE6Ed.ReadOnly = true;
            this.CmE6Ed.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Cm73Select
            // 
            this.Cm73Select.FillWeight = 8F;
            resources.ApplyResources(this.Cm73Select, "Cm73Select");
            this.Cm73Select.Name = "Cm73Select";
            // 
            // Cm73Cmd
            // 
            this.Cm73Cmd.FillWeight = 24F;
            resources.ApplyResources(this.Cm73Cmd, "Cm73Cmd");
            this.Cm73Cmd.Name = "Cm73Cmd";
            this.Cm73Cmd.ReadOnly = true;
            this.Cm73Cmd.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Cm73Fd
            // 
            this.Cm73Fd.FillWeight = 24F;
            resources.ApplyResources(this.Cm73Fd, "Cm73Fd");
            this.Cm73Fd.Name = "Cm73Fd";
            this.Cm73Fd.ReadOnly = true;
            this.Cm73Fd.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Cm73Sd
            // 
            this.Cm73Sd.FillWeight = 24F;
            resources.ApplyResources(this.Cm73Sd, "Cm73Sd");
            this.Cm73Sd.Name = "Cm73Sd";
            // 
            // Cm73Ed
            // 
            this.Cm73Ed.FillWeight = 24F;
            resources.ApplyResources(this.Cm73Ed, "Cm73Ed");
            this.Cm73Ed.Name = "Cm73Ed";
            this.Cm73Ed.ReadOnly = true;
            this.Cm73Ed.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Cm94Select
            // 
            this.Cm94Select.FillWeight = 8F;
            resources.ApplyResources(this.Cm94Select, "Cm94Select");
            this.Cm94Select.Name = "Cm94Select";
            // 
            // Cm94Cmd
            // 
            this.Cm94Cmd.FillWeight = 24F;
            resources.ApplyResources(this.Cm94Cmd, "Cm94Cmd");
            this.Cm94Cmd.Name = "Cm94Cmd";
            this.Cm94Cmd.ReadOnly = true;
            this.Cm94Cmd.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Cm94Fd
            // 
            this.Cm94Fd.FillWeight = 24F;
            resources.ApplyResources(this.Cm94Fd, "Cm94Fd");
            this.Cm94Fd.Name = "Cm94Fd";
            this.Cm94Fd.ReadOnly = true;
            this.Cm94Fd.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Cm94Sd
            // 
            this.Cm94Sd.FillWeight = 24F;
            resources.ApplyResources(this.Cm94Sd, "Cm94Sd");
            this.Cm94Sd.Name = "Cm94Sd";
            // 
            // Cm94Ed
            // 
            this.Cm94Ed.FillWeight = 24F;
            resources.ApplyResources(this.Cm94Ed, "Cm94Ed");
            this.Cm94Ed.Name = "Cm94Ed";
            this.Cm94Ed.ReadOnly = true;
            this.Cm94Ed.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // StationCopyPlugin
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tabWiz);
            this.KeyPreview = true;
            this.Name = "StationCopyPlugin";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.StationCopy_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.StationCopy_FormClosed);
            this.Load += new System.EventHandler(this.StationCopy_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.StationCopy_KeyDown);
            this.tabWiz.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.pnlMenu.ResumeLayout(false);
            this.pnlMenu.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.pnlCopySelect.ResumeLayout(false);
            this.pnlCopySelect.PerformLayout();
            this.grbDataCkb.ResumeLayout(false);
            this.grbDataCkb.PerformLayout();
            this.tabPage9.ResumeLayout(false);
            this.pnlCopyEdit.ResumeLayout(false);
            this.pnlCopyEdit.PerformLayout();
            this.tabReadCmList.ResumeLayout(false);
            this.tabPgCm12.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvReadCM12)).EndInit();
            this.tabPgCm13.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvReadCM13)).EndInit();
            this.tabPgCm73.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvReadCM73)).EndInit();
            this.tabPgCm90.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvReadCM90)).EndInit();
            this.tabPgCm94.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvReadCM94)).EndInit();
            this.tabPgCmE6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvReadCME6)).EndInit();
            this.tabPage10.ResumeLayout(false);
            this.pnlCopyExe.ResumeLayout(false);
            this.pnlCopyExe.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCopyExe)).EndInit();
            this.tabPage11.ResumeLayout(false);
            this.pnlMoveExe.ResumeLayout(false);
            this.pnlMoveExe.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMove)).EndInit();
            this.tabPage12.ResumeLayout(false);
            this.pnlSwapExe.ResumeLayout(false);
            this.pnlSwapExe.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSwap)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}

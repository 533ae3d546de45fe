namespace MAT.Application
{
    partial class CardConfigGui
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CardConfigGui));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tabDisp = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.pnlCardMounting = new System.Windows.Forms.Panel();
            this.btnApply = new NORREVO.Common.Controls.ButtonEx();
            this.pnlBrowser = new System.Windows.Forms.Panel();
            this.wbCardConfig = new System.Windows.Forms.WebBrowser();
            this.btnRead = new NORREVO.Common.Controls.ButtonEx();
            this.btnZoomIn = new System.Windows.Forms.Button();
            this.btnDecrease = new System.Windows.Forms.Button();
            this.btnIncrease = new System.Windows.Forms.Button();
            this.cboUnit = new System.Windows.Forms.ComboBox();
            this.lblcmbUnitTitle = new System.Windows.Forms.Label();
            this.lblTitleMounting = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.pnlCardDetails = new System.Windows.Forms.Panel();
            this.lbtrunkcardno = new System.Windows.Forms.Label();
            this.cbotrunkcardno = new System.Windows.Forms.ComboBox();
            this.btnCancel = new NORREVO.Common.Controls.ButtonEx();
            this.btnApplyLen = new NORREVO.Common.Controls.ButtonEx();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnFillin = new System.Windows.Forms.Button();
            this.txtSlot = new System.Windows.Forms.TextBox();
            this.txtUnit = new System.Windows.Forms.TextBox();
            this.txtCardName = new System.Windows.Forms.TextBox();
            this.grdLen = new System.Windows.Forms.DataGridView();
            this.colLen = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCktNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colData = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRoute = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colRouteKind = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblSlotNo = new System.Windows.Forms.Label();
            this.lblUnit = new System.Windows.Forms.Label();
            this.lblCardName = new System.Windows.Forms.Label();
            this.lblTitleDetails = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.tabDisp.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.pnlCardMounting.SuspendLayout();
            this.pnlBrowser.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.pnlCardDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdLen)).BeginInit();
            this.SuspendLayout();
            // 
            // tabDisp
            // 
            this.tabDisp.AccessibleDescription = null;
            this.tabDisp.AccessibleName = null;
            resources.ApplyResources(this.tabDisp, "tabDisp");
            this.tabDisp.BackgroundImage = null;
            this.tabDisp.Controls.Add(this.tabPage1);
            this.tabDisp.Controls.Add(this.tabPage2);
            this.tabDisp.Font = null;
            this.tabDisp.Name = "tabDisp";
            this.tabDisp.SelectedIndex = 0;
            this.toolTip.SetToolTip(this.tabDisp, resources.GetString("tabDisp.ToolTip"));
            // 
            // tabPage1
            // 
            this.tabPage1.AccessibleDescription = null;
            this.tabPage1.AccessibleName = null;
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.BackgroundImage = null;
            this.tabPage1.Controls.Add(this.pnlCardMounting);
            this.tabPage1.Font = null;
            this.tabPage1.Name = "tabPage1";
            this.toolTip.SetToolTip(this.tabPage1, resources.GetString("tabPage1.ToolTip"));
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // pnlCardMounting
            // 
            this.pnlCardMounting.AccessibleDescription = null;
            this.pnlCardMounting.AccessibleName = null;
            resources.ApplyResources(this.pnlCardMounting, "pnlCardMounting");
            this.pnlCardMounting.BackColor = System.Drawing.SystemColors.Control;
            this.pnlCardMounting.BackgroundImage = null;
            this.pnlCardMounting.Controls.Add(this.btnApply);
            this.pnlCardMounting.Controls.Add(this.pnlBrowser);
            this.pnlCardMounting.Controls.Add(this.btnRead);
            this.pnlCardMounting.Controls.Add(this.btnZoomIn);
            this.pnlCardMounting.Controls.Add(this.btnDecrease);
            this.pnlCardMounting.Controls.Add(this.btnIncrease);
            this.pnlCardMounting.Controls.Add(this.cboUnit);
            this.pnlCardMounting.Controls.Add(this.lblcmbUnitTitle);
            this.pnlCardMounting.Controls.Add(this.lblTitleMounting);
            this.pnlCardMounting.Font = null;
            this.pnlCardMounting.Name = "pnlCardMounting";
            this.toolTip.SetToolTip(this.pnlCardMounting, resources.GetString("pnlCardMounting.ToolTip"));
            // 
            // btnApply
            // 
            this.btnApply.AccessibleDescription = null;
            this.btnApply.AccessibleName = null;
            resources.ApplyResources(this.btnApply, "btnApply");
            this.btnApply.BackgroundImage = null;
            this.btnApply.FlatAppearance.BorderSize = 0;
            this.btnApply.Font = null;
            this.btnApply.Name = "btnApply";
            this.toolTip.SetToolTip(this.btnApply, resources.GetString("btnApply.ToolTip"));
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            this.btnApply.MouseHover += new System.EventHandler(this.ToolTipControl_MouseHover);
            // 
            // pnlBrowser
            // 
            this.pnlBrowser.AccessibleDescription = null;
            this.pnlBrowser.AccessibleName = null;
            resources.ApplyResources(this.pnlBrowser, "pnlBrowser");
            this.pnlBrowser.BackgroundImage = null;
            this.pnlBrowser.Controls.Add(this.wbCardConfig);
            this.pnlBrowser.Font = null;
            this.pnlBrowser.Name = "pnlBrowser";
            this.toolTip.SetToolTip(this.pnlBrowser, resources.GetString("pnlBrowser.ToolTip"));
            // 
            // wbCardConfig
            // 
            this.wbCardConfig.AccessibleDescription = null;
            this.wbCardConfig.AccessibleName = null;
            this.wbCardConfig.AllowWebBrowserDrop = false;
            resources.ApplyResources(this.wbCardConfig, "wbCardConfig");
            this.wbCardConfig.IsWebBrowserContextMenuEnabled = false;
            this.wbCardConfig.MinimumSize = new System.Drawing.Size(23, 23);
            this.wbCardConfig.Name = "wbCardConfig";
            this.wbCardConfig.ScrollBarsEnabled = false;
            this.toolTip.SetToolTip(this.wbCardConfig, resources.GetString("wbCardConfig.ToolTip"));
            this.wbCardConfig.WebBrowserShortcutsEnabled = false;
            this.wbCardConfig.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.wbCardConfig_PreviewKeyDown);
            // 
            // btnRead
            // 
            this.btnRead.AccessibleDescription = null;
            this.btnRead.AccessibleName = null;
            resources.ApplyResources(this.btnRead, "btnRead");
            this.btnRead.BackgroundImage = null;
            this.btnRead.FlatAppearance.BorderSize = 0;
            this.btnRead.Font = null;
            this.btnRead.Name = "btnRead";
            this.toolTip.SetToolTip(this.btnRead, resources.GetString("btnRead.ToolTip"));
            this.btnRead.UseVisualStyleBackColor = true;
            this.btnRead.Click += new System.EventHandler(this.btnRead_Click);
            this.btnRead.MouseHover += new System.EventHandler(this.ToolTipControl_MouseHover);
            // 
            // btnZoomIn
            // 
            this.btnZoomIn.AccessibleDescription = null;
            this.btnZoomIn.AccessibleName = null;
            resources.ApplyResources(this.btnZoomIn, "btnZoomIn");
            this.btnZoomIn.BackgroundImage = null;
            this.btnZoomIn.Font = null;
            this.btnZoomIn.Name = "btnZoomIn";
            this.toolTip.SetToolTip(this.btnZoomIn, resources.GetString("btnZoomIn.ToolTip"));
            this.btnZoomIn.UseVisualStyleBackColor = true;
            this.btnZoomIn.Click += new System.EventHandler(this.btnZoomIn_Click);
            // 
            // btnDecrease
            // 
            this.btnDecrease.AccessibleDescription = null;
            this.btnDecrease.AccessibleName = null;
            resources.ApplyResources(this.btnDecrease, "btnDecrease");
            this.btnDecrease.BackgroundImage = null;
            this.btnDecrease.Font = null;
            this.btnDecrease.Name = "btnDecrease";
            this.toolTip.SetToolTip(this.btnDecrease, resources.GetString("btnDecrease.ToolTip"));
            this.btnDecrease.UseVisualStyleBackColor = true;
            this.btnDecrease.Click += new System.EventHandler(this.btnDecrease_Click);
            this.btnDecrease.MouseHover += new System.EventHandler(this.ToolTipControl_MouseHover);
            // 
            // btnIncrease
            // 
            this.btnIncrease.AccessibleDescription = null;
            this.btnIncrease.AccessibleName = null;
            resources.ApplyResources(this.btnIncrease, "btnIncrease");
            this.btnIncrease.BackgroundImage = null;
            this.btnIncrease.Font = null;
            this.btnIncrease.Name = "btnIncrease";
            this.toolTip.SetToolTip(this.btnIncrease, resources.GetString("btnIncrease.ToolTip"));
            this.btnIncrease.UseVisualStyleBackColor = true;
            this.btnIncrease.Click += new System.EventHandler(this.btnIncrease_Click);
            this.btnIncrease.MouseHover += new System.EventHandler(this.ToolTipControl_MouseHover);
            // 
            // cboUnit
            // 
            this.cboUnit.AccessibleDescription = null;
            this.cboUnit.AccessibleName = null;
            resources.ApplyResources(this.cboUnit, "cboUnit");
            this.cboUnit.BackgroundImage = null;
            this.cboUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboUnit.Font = null;
            this.cboUnit.FormattingEnabled = true;
            this.cboUnit.Name = "cboUnit";
            this.toolTip.SetToolTip(this.cboUnit, resources.GetString("cboUnit.ToolTip"));
            this.cboUnit.SelectedIndexChanged += new System.EventHandler(this.cboUnit_SelectedIndexChanged);
            // 
            // lblcmbUnitTitle
            // 
            this.lblcmbUnitTitle.AccessibleDescription = null;
            this.lblcmbUnitTitle.AccessibleName = null;
            resources.ApplyResources(this.lblcmbUnitTitle, "lblcmbUnitTitle");
            this.lblcmbUnitTitle.Font = null;
            this.lblcmbUnitTitle.Name = "lblcmbUnitTitle";
            this.toolTip.SetToolTip(this.lblcmbUnitTitle, resources.GetString("lblcmbUnitTitle.ToolTip"));
            // 
            // lblTitleMounting
            // 
            this.lblTitleMounting.AccessibleDescription = null;
            this.lblTitleMounting.AccessibleName = null;
            resources.ApplyResources(this.lblTitleMounting, "lblTitleMounting");
            this.lblTitleMounting.Name = "lblTitleMounting";
            this.toolTip.SetToolTip(this.lblTitleMounting, resources.GetString("lblTitleMounting.ToolTip"));
            // 
            // tabPage2
            // 
            this.tabPage2.AccessibleDescription = null;
            this.tabPage2.AccessibleName = null;
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.BackgroundImage = null;
            this.tabPage2.Controls.Add(this.pnlCardDetails);
            this.tabPage2.Font = null;
            this.tabPage2.Name = "tabPage2";
            this.toolTip.SetToolTip(this.tabPage2, resources.GetString("tabPage2.ToolTip"));
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // pnlCardDetails
            // 
            this.pnlCardDetails.AccessibleDescription = null;
            this.pnlCardDetails.AccessibleName = null;
            resources.ApplyResources(this.pnlCardDetails, "pnlCardDetails");
            this.pnlCardDetails.BackgroundImage = null;
            this.pnlCardDetails.Controls.Add(this.lbtrunkcardno);
            this.pnlCardDetails.Controls.Add(this.cbotrunkcardno);
            this.pnlCardDetails.Controls.Add(this.btnCancel);
            this.pnlCardDetails.Controls.Add(this.btnApplyLen);
            this.pnlCardDetails.Controls.Add(this.btnClear);
            this.pnlCardDetails.Controls.Add(this.btnFillin);
            this.pnlCardDetails.Controls.Add(this.txtSlot);
            this.pnlCardDetails.Controls.Add(this.txtUnit);
            this.pnlCardDetails.Controls.Add(this.txtCardName);
            this.pnlCardDetails.Controls.Add(this.grdLen);
            this.pnlCardDetails.Controls.Add(this.lblSlotNo);
            this.pnlCardDetails.Controls.Add(this.lblUnit);
            this.pnlCardDetails.Controls.Add(this.lblCardName);
            this.pnlCardDetails.Controls.Add(this.lblTitleDetails);
            this.pnlCardDetails.Font = null;
            this.pnlCardDetails.Name = "pnlCardDetails";
            this.toolTip.SetToolTip(this.pnlCardDetails, resources.GetString("pnlCardDetails.ToolTip"));
            // 
            // lbtrunkcardno
            // 
            this.lbtrunkcardno.AccessibleDescription = null;
            this.lbtrunkcardno.AccessibleName = null;
            resources.ApplyResources(this.lbtrunkcardno, "lbtrunkcardno");
            this.lbtrunkcardno.Font = null;
            this.lbtrunkcardno.Name = "lbtrunkcardno";
            this.toolTip.SetToolTip(this.lbtrunkcardno, resources.GetString("lbtrunkcardno.ToolTip"));
            // 
            // cbotrunkcardno
            // 
            this.cbotrunkcardno.AccessibleDescription = null;
            this.cbotrunkcardno.AccessibleName = null;
            resources.ApplyResources(this.cbotrunkcardno, "cbotrunkcardno");
            this.cbotrunkcardno.BackgroundImage = null;
            this.cbotrunkcardno.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbotrunkcardno.Font = null;
            this.cbotrunkcardno.FormattingEnabled = true;
            this.cbotrunkcardno.Name = "cbotrunkcardno";
            this.toolTip.SetToolTip(this.cbotrunkcardno, resources.GetString("cbotrunkcardno.ToolTip"));
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleDescription = null;
            this.btnCancel.AccessibleName = null;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackgroundImage = null;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.Font = null;
            this.btnCancel.Name = "btnCancel";
            this.toolTip.SetToolTip(this.btnCancel, resources.GetString("btnCancel.ToolTip"));
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.btnCancel.MouseHover += new System.EventHandler(this.ToolTipControl_MouseHover);
            // 
            // btnApplyLen
            // 
            this.btnApplyLen.AccessibleDescription = null;
            this.btnApplyLen.AccessibleName = null;
            resources.ApplyResources(this.btnApplyLen, "btnApplyLen");
            this.btnApplyLen.BackgroundImage = null;
            this.btnApplyLen.FlatAppearance.BorderSize = 0;
            this.btnApplyLen.Font = null;
            this.btnApplyLen.Name = "btnApplyLen";
            this.toolTip.SetToolTip(this.btnApplyLen, resources.GetString("btnApplyLen.ToolTip"));
            this.btnApplyLen.UseVisualStyleBackColor = true;
            this.btnApplyLen.Click += new System.EventHandler(this.btnApplyLen_Click);
            this.btnApplyLen.MouseHover += new System.EventHandler(this.ToolTipControl_MouseHover);
            // 
            // btnClear
            // 
            this.btnClear.AccessibleDescription = null;
            this.btnClear.AccessibleName = null;
            resources.ApplyResources(this.btnClear, "btnClear");
            this.btnClear.BackgroundImage = null;
            this.btnClear.Font = null;
            this.btnClear.Name = "btnClear";
            this.toolTip.SetToolTip(this.btnClear, resources.GetString("btnClear.ToolTip"));
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnFillin
            // 
            this.btnFillin.AccessibleDescription = null;
            this.btnFillin.AccessibleName = null;
            resources.ApplyResources(this.btnFillin, "btnFillin");
            this.btnFillin.BackgroundImage = null;
            this.btnFillin.Font = null;
            this.btnFillin.Name = "btnFillin";
            this.toolTip.SetToolTip(this.btnFillin, resources.GetString("btnFillin.ToolTip"));
            this.btnFillin.UseVisualStyleBackColor = true;
            this.btnFillin.Click += new System.EventHandler(this.btnFillin_Click);
            // 
            // txtSlot
            // 
            this.txtSlot.AccessibleDescription = null;
            this.txtSlot.AccessibleName = null;
            resources.ApplyResources(this.txtSlot, "txtSlot");
            this.txtSlot.BackColor = System.Drawing.SystemColors.Control;
            this.txtSlot.BackgroundImage = null;
            this.txtSlot.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSlot.Font = null;
            this.txtSlot.Name = "txtSlot";
            this.txtSlot.ReadOnly = true;
            this.txtSlot.ShortcutsEnabled = false;
            this.toolTip.SetToolTip(this.txtSlot, resources.GetString("txtSlot.ToolTip"));
            // 
            // txtUnit
            // 
            this.txtUnit.AccessibleDescription = null;
            this.txtUnit.AccessibleName = null;
            resources.ApplyResources(this.txtUnit, "txtUnit");
            this.txtUnit.BackColor = System.Drawing.SystemColors.Control;
            this.txtUnit.BackgroundImage = null;
            this.txtUnit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtUnit.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtUnit.Font = null;
            this.txtUnit.Name = "txtUnit";
            this.txtUnit.ReadOnly = true;
            this.txtUnit.ShortcutsEnabled = false;
            this.toolTip.SetToolTip(this.txtUnit, resources.GetString("txtUnit.ToolTip"));
            // 
            // txtCardName
            // 
            this.txtCardName.AccessibleDescription = null;
            this.txtCardName.AccessibleName = null;
            resources.ApplyResources(this.txtCardName, "txtCardName");
            this.txtCardName.BackColor = System.Drawing.SystemColors.Control;
            this.txtCardName.BackgroundImage = null;
            this.txtCardName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCardName.Font = null;
            this.txtCardName.Name = "txtCardName";
            this.txtCardName.ReadOnly = true;
            this.txtCardName.ShortcutsEnabled = false;
            this.toolTip.SetToolTip(this.txtCardName, resources.GetString("txtCardName.ToolTip"));
            // 
            // grdLen
            // 
            this.grdLen.AccessibleDescription = null;
            this.grdLen.AccessibleName = null;
            this.grdLen.AllowUserToAddRows = false;
            this.grdLen.AllowUserToDeleteRows = false;
            this.grdLen.AllowUserToResizeColumns = false;
            this.grdLen.AllowUserToResizeRows = false;
            resources.ApplyResources(this.grdLen, "grdLen");
            this.grdLen.BackgroundImage = null;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 9F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grdLen.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.grdLen.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdLen.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colLen,
            this.colCktNo,
            this.colData,
            this.colRoute,
            this.colRouteKind});
            this.grdLen.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnKeystroke;
            this.grdLen.Font = null;
            this.grdLen.Name = "grdLen";
            this.grdLen.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.grdLen.RowTemplate.Height = 21;
            this.grdLen.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.grdLen.ShowRowErrors = false;
            this.toolTip.SetToolTip(this.grdLen, resources.GetString("grdLen.ToolTip"));
            this.grdLen.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdLen_CellEndEdit);
            this.grdLen.KeyDown += new System.Windows.Forms.KeyEventHandler(this.grdLen_KeyDown);
            // 
            // colLen
            // 
            resources.ApplyResources(this.colLen, "colLen");
            this.colLen.MaxInputLength = 6;
            this.colLen.Name = "colLen";
            this.colLen.ReadOnly = true;
            this.colLen.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colLen.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colCktNo
            // 
            resources.ApplyResources(this.colCktNo, "colCktNo");
            this.colCktNo.MaxInputLength = 2;
            this.colCktNo.Name = "colCktNo";
            this.colCktNo.ReadOnly = true;
            this.colCktNo.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colCktNo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colData
            // 
            resources.ApplyResources(this.colData, "colData");
            this.colData.Name = "colData";
            this.colData.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colData.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colRoute
            // 
            this.colRoute.DisplayStyleForCurrentCellOnly = true;
            this.colRoute.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.colRoute, "colRoute");
            this.colRoute.Name = "colRoute";
            this.colRoute.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // colRouteKind
            // 
            resources.ApplyResources(this.colRouteKind, "colRouteKind");
            this.colRouteKind.Name = "colRouteKind";
            this.colRouteKind.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colRouteKind.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // lblSlotNo
            // 
            this.lblSlotNo.AccessibleDescription = null;
            this.lblSlotNo.AccessibleName = null;
            resources.ApplyResources(this.lblSlotNo, "lblSlotNo");
            this.lblSlotNo.Font = null;
            this.lblSlotNo.Name = "lblSlotNo";
            this.toolTip.SetToolTip(this.lblSlotNo, resources.GetString("lblSlotNo.ToolTip"));
            // 
            // lblUnit
            // 
            this.lblUnit.AccessibleDescription = null;
            this.lblUnit.AccessibleName = null;
            resources.ApplyResources(this.lblUnit, "lblUnit");
            this.lblUnit.Font = null;
            this.lblUnit.Name = "lblUnit";
            this.toolTip.SetToolTip(this.lblUnit, resources.GetString("lblUnit.ToolTip"));
            // 
            // lblCardName
            // 
            this.lblCardName.AccessibleDescription = null;
            this.lblCardName.AccessibleName = null;
            resources.ApplyResources(this.lblCardName, "lblCardName");
            this.lblCardName.Font = null;
            this.lblCardName.Name = "lblCardName";
            this.toolTip.SetToolTip(this.lblCardName, resources.GetString("lblCardName.ToolTip"));
            // 
            // lblTitleDetails
            // 
            this.lblTitleDetails.AccessibleDescription = null;
            this.lblTitleDetails.AccessibleName = null;
            resources.ApplyResources(this.lblTitleDetails, "lblTitleDetails");
            this.lblTitleDetails.Name = "lblTitleDetails";
            this.toolTip.SetToolTip(this.lblTitleDetails, resources.GetString("lblTitleDetails.ToolTip"));
            // 
            // toolTip
            // 
            this.toolTip.IsBalloon = true;
            // 
            // CardConfigGui
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.tabDisp);
            this.KeyPreview = true;
            this.Name = "CardConfigGui";
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.Load += new System.EventHandler(this.CardConfigGui_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.CardConfigGui_FormClosed);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CardConfigGui_KeyDown);
            this.tabDisp.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.pnlCardMounting.ResumeLayout(false);
            this.pnlCardMounting.PerformLayout();
            this.pnlBrowser.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.pnlCardDetails.ResumeLayout(false);
            this.pnlCardDetails.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdLen)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabDisp;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Panel pnlCardMounting;
        private System.Windows.Forms.Label lblTitleMounting;
        private System.Windows.Forms.Panel pnlCardDetails;
        private System.Windows.Forms.Label lblcmbUnitTitle;
        private System.Windows.Forms.Button btnDecrease;
        private System.Windows.Forms.Button btnIncrease;
        private System.Windows.Forms.ComboBox cboUnit;
        private System.Windows.Forms.Button btnZoomIn;
        private System.Windows.Forms.Label lblTitleDetails;
        private System.Windows.Forms.Label lblCardName;
        private System.Windows.Forms.Label lblSlotNo;
        private System.Windows.Forms.Label lblUnit;
        private System.Windows.Forms.DataGridView grdLen;
        private System.Windows.Forms.TextBox txtSlot;
        private System.Windows.Forms.TextBox txtUnit;
        private System.Windows.Forms.TextBox txtCardName;
        private System.Windows.Forms.Button btnFillin;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Panel pnlBrowser;
        private System.Windows.Forms.WebBrowser wbCardConfig;
        private System.Windows.Forms.ToolTip toolTip;
        private NORREVO.Common.Controls.ButtonEx btnRead;
        private NORREVO.Common.Controls.ButtonEx btnApply;
        private NORREVO.Common.Controls.ButtonEx btnCancel;
        private NORREVO.Common.Controls.ButtonEx btnApplyLen;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLen;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCktNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colData;
        private System.Windows.Forms.DataGridViewComboBoxColumn colRoute;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRouteKind;
        private System.Windows.Forms.ComboBox cbotrunkcardno;
        private System.Windows.Forms.Label lbtrunkcardno;
    }
}

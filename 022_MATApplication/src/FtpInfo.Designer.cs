namespace MAT.Application
{
    partial class FtpInfo
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FtpInfo));
            this.lblFtpInfoSite = new System.Windows.Forms.Label();
            this.txtFtpInfoUnit = new System.Windows.Forms.TextBox();
            this.cbxFtpInfoUseInnerFTP = new System.Windows.Forms.CheckBox();
            this.tabCtrlFtp = new System.Windows.Forms.TabControl();
            this.tabPgInnerFtp = new System.Windows.Forms.TabPage();
            this.pnlInnerFtp = new System.Windows.Forms.Panel();
            this.dtGrdViFtp = new System.Windows.Forms.DataGridView();
            this.check = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.user = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.passwd = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ipAdr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.port = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.folder = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblFtpInfoSelectUser = new System.Windows.Forms.Label();
            this.tabPgOuterFtp = new System.Windows.Forms.TabPage();
            this.pnlOuterFtp = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.txtFolder = new System.Windows.Forms.TextBox();
            this.txtPasswd = new System.Windows.Forms.TextBox();
            this.txtUser = new System.Windows.Forms.TextBox();
            this.txtPort = new System.Windows.Forms.TextBox();
            this.txtIPadd = new System.Windows.Forms.TextBox();
            this.lblFolder = new System.Windows.Forms.Label();
            this.lblPasswd = new System.Windows.Forms.Label();
            this.lblUser = new System.Windows.Forms.Label();
            this.lblPort = new System.Windows.Forms.Label();
            this.lblIPAddress = new System.Windows.Forms.Label();
            this.lblSetFtpInfo = new System.Windows.Forms.Label();
            this.btnFtpInfoOk = new System.Windows.Forms.Button();
            this.btnFtpInfoCancel = new System.Windows.Forms.Button();
            this.pnlBaseFtp = new System.Windows.Forms.Panel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.cbxClearFtpInfo = new System.Windows.Forms.CheckBox();
            this.tabCtrlFtp.SuspendLayout();
            this.tabPgInnerFtp.SuspendLayout();
            this.pnlInnerFtp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtGrdViFtp)).BeginInit();
            this.tabPgOuterFtp.SuspendLayout();
            this.pnlOuterFtp.SuspendLayout();
            this.pnlBaseFtp.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblFtpInfoSite
            // 
            this.lblFtpInfoSite.AccessibleDescription = null;
            this.lblFtpInfoSite.AccessibleName = null;
            resources.ApplyResources(this.lblFtpInfoSite, "lblFtpInfoSite");
            this.lblFtpInfoSite.Font = null;
            this.lblFtpInfoSite.Name = "lblFtpInfoSite";
            this.toolTip1.SetToolTip(this.lblFtpInfoSite, resources.GetString("lblFtpInfoSite.ToolTip"));
            // 
            // txtFtpInfoUnit
            // 
            this.txtFtpInfoUnit.AccessibleDescription = null;
            this.txtFtpInfoUnit.AccessibleName = null;
            resources.ApplyResources(this.txtFtpInfoUnit, "txtFtpInfoUnit");
            this.txtFtpInfoUnit.BackgroundImage = null;
            this.txtFtpInfoUnit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtFtpInfoUnit.Font = null;
            this.txtFtpInfoUnit.Name = "txtFtpInfoUnit";
            this.txtFtpInfoUnit.ReadOnly = true;
            this.txtFtpInfoUnit.TabStop = false;
            this.toolTip1.SetToolTip(this.txtFtpInfoUnit, resources.GetString("txtFtpInfoUnit.ToolTip"));
            // 
            // cbxFtpInfoUseInnerFTP
            // 
            this.cbxFtpInfoUseInnerFTP.AccessibleDescription = null;
            this.cbxFtpInfoUseInnerFTP.AccessibleName = null;
            resources.ApplyResources(this.cbxFtpInfoUseInnerFTP, "cbxFtpInfoUseInnerFTP");
            this.cbxFtpInfoUseInnerFTP.BackgroundImage = null;
            this.cbxFtpInfoUseInnerFTP.Checked = true;
            this.cbxFtpInfoUseInnerFTP.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxFtpInfoUseInnerFTP.Font = null;
            this.cbxFtpInfoUseInnerFTP.Name = "cbxFtpInfoUseInnerFTP";
            this.toolTip1.SetToolTip(this.cbxFtpInfoUseInnerFTP, resources.GetString("cbxFtpInfoUseInnerFTP.ToolTip"));
            this.cbxFtpInfoUseInnerFTP.UseVisualStyleBackColor = true;
            this.cbxFtpInfoUseInnerFTP.CheckedChanged += new System.EventHandler(this.cbxFtpInfo_CheckedChanged);
            // 
            // tabCtrlFtp
            // 
            this.tabCtrlFtp.AccessibleDescription = null;
            this.tabCtrlFtp.AccessibleName = null;
            resources.ApplyResources(this.tabCtrlFtp, "tabCtrlFtp");
            this.tabCtrlFtp.BackgroundImage = null;
            this.tabCtrlFtp.Controls.Add(this.tabPgInnerFtp);
            this.tabCtrlFtp.Controls.Add(this.tabPgOuterFtp);
            this.tabCtrlFtp.Font = null;
            this.tabCtrlFtp.Name = "tabCtrlFtp";
            this.tabCtrlFtp.SelectedIndex = 0;
            this.toolTip1.SetToolTip(this.tabCtrlFtp, resources.GetString("tabCtrlFtp.ToolTip"));
            // 
            // tabPgInnerFtp
            // 
            this.tabPgInnerFtp.AccessibleDescription = null;
            this.tabPgInnerFtp.AccessibleName = null;
            resources.ApplyResources(this.tabPgInnerFtp, "tabPgInnerFtp");
            this.tabPgInnerFtp.BackgroundImage = null;
            this.tabPgInnerFtp.Controls.Add(this.pnlInnerFtp);
            this.tabPgInnerFtp.Font = null;
            this.tabPgInnerFtp.Name = "tabPgInnerFtp";
            this.toolTip1.SetToolTip(this.tabPgInnerFtp, resources.GetString("tabPgInnerFtp.ToolTip"));
            this.tabPgInnerFtp.UseVisualStyleBackColor = true;
            // 
            // pnlInnerFtp
            // 
            this.pnlInnerFtp.AccessibleDescription = null;
            this.pnlInnerFtp.AccessibleName = null;
            resources.ApplyResources(this.pnlInnerFtp, "pnlInnerFtp");
            this.pnlInnerFtp.BackgroundImage = null;
            this.pnlInnerFtp.Controls.Add(this.dtGrdViFtp);
            this.pnlInnerFtp.Controls.Add(this.lblFtpInfoSelectUser);
            this.pnlInnerFtp.Font = null;
            this.pnlInnerFtp.Name = "pnlInnerFtp";
            this.toolTip1.SetToolTip(this.pnlInnerFtp, resources.GetString("pnlInnerFtp.ToolTip"));
            // 
            // dtGrdViFtp
            // 
            this.dtGrdViFtp.AccessibleDescription = null;
            this.dtGrdViFtp.AccessibleName = null;
            this.dtGrdViFtp.AllowUserToAddRows = false;
            this.dtGrdViFtp.AllowUserToDeleteRows = false;
            resources.ApplyResources(this.dtGrdViFtp, "dtGrdViFtp");
            this.dtGrdViFtp.BackgroundImage = null;
            this.dtGrdViFtp.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dtGrdViFtp.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.check,
            this.user,
            this.passwd,
            this.ipAdr,
            this.port,
            this.folder});
            this.dtGrdViFtp.Font = null;
            this.dtGrdViFtp.MultiSelect = false;
            this.dtGrdViFtp.Name = "dtGrdViFtp";
            this.dtGrdViFtp.RowHeadersVisible = false;
            this.dtGrdViFtp.RowTemplate.Height = 21;
            this.dtGrdViFtp.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dtGrdViFtp.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dtGrdViFtp.StandardTab = true;
            this.toolTip1.SetToolTip(this.dtGrdViFtp, resources.GetString("dtGrdViFtp.ToolTip"));
            this.dtGrdViFtp.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dtGrdViFtp_CellClick);
            this.dtGrdViFtp.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dtGrdViFtp_CellFormatting);
            this.dtGrdViFtp.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dtGrdViFtp_CellContentClick);
            // 
            // check
            // 
            this.check.Frozen = true;
            resources.ApplyResources(this.check, "check");
            this.check.Name = "check";
            this.check.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.check.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // user
            // 
            this.user.Frozen = true;
            resources.ApplyResources(this.user, "user");
            this.user.Name = "user";
            this.user.ReadOnly = true;
            // 
            // passwd
            // 
            resources.ApplyResources(this.passwd, "passwd");
            this.passwd.Name = "passwd";
            this.passwd.ReadOnly = true;
            // 
            // ipAdr
            // 
            resources.ApplyResources(this.ipAdr, "ipAdr");
            this.ipAdr.Name = "ipAdr";
            this.ipAdr.ReadOnly = true;
            // 
            // port
            // 
            resources.ApplyResources(this.port, "port");
            this.port.Name = "port";
            this.port.ReadOnly = true;
            // 
            // folder
            // 
            this.folder.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.folder, "folder");
            this.folder.Name = "folder";
            this.folder.ReadOnly = true;
            // 
            // lblFtpInfoSelectUser
            // 
            this.lblFtpInfoSelectUser.AccessibleDescription = null;
            this.lblFtpInfoSelectUser.AccessibleName = null;
            resources.ApplyResources(this.lblFtpInfoSelectUser, "lblFtpInfoSelectUser");
            this.lblFtpInfoSelectUser.Font = null;
            this.lblFtpInfoSelectUser.Name = "lblFtpInfoSelectUser";
            this.toolTip1.SetToolTip(this.lblFtpInfoSelectUser, resources.GetString("lblFtpInfoSelectUser.ToolTip"));
            // 
            // tabPgOuterFtp
            // 
            this.tabPgOuterFtp.AccessibleDescription = null;
            this.tabPgOuterFtp.AccessibleName = null;
            resources.ApplyResources(this.tabPgOuterFtp, "tabPgOuterFtp");
            this.tabPgOuterFtp.BackgroundImage = null;
            this.tabPgOuterFtp.Controls.Add(this.pnlOuterFtp);
            this.tabPgOuterFtp.Font = null;
            this.tabPgOuterFtp.Name = "tabPgOuterFtp";
            this.toolTip1.SetToolTip(this.tabPgOuterFtp, resources.GetString("tabPgOuterFtp.ToolTip"));
            this.tabPgOuterFtp.UseVisualStyleBackColor = true;
            // 
            // pnlOuterFtp
            // 
            this.pnlOuterFtp.AccessibleDescription = null;
            this.pnlOuterFtp.AccessibleName = null;
            resources.ApplyResources(this.pnlOuterFtp, "pnlOuterFtp");
            this.pnlOuterFtp.BackgroundImage = null;
            this.pnlOuterFtp.Controls.Add(this.label1);
            this.pnlOuterFtp.Controls.Add(this.txtFolder);
            this.pnlOuterFtp.Controls.Add(this.txtPasswd);
            this.pnlOuterFtp.Controls.Add(this.txtUser);
            this.pnlOuterFtp.Controls.Add(this.txtPort);
            this.pnlOuterFtp.Controls.Add(this.txtIPadd);
            this.pnlOuterFtp.Controls.Add(this.lblFolder);
            this.pnlOuterFtp.Controls.Add(this.lblPasswd);
            this.pnlOuterFtp.Controls.Add(this.lblUser);
            this.pnlOuterFtp.Controls.Add(this.lblPort);
            this.pnlOuterFtp.Controls.Add(this.lblIPAddress);
            this.pnlOuterFtp.Controls.Add(this.lblSetFtpInfo);
            this.pnlOuterFtp.Font = null;
            this.pnlOuterFtp.Name = "pnlOuterFtp";
            this.toolTip1.SetToolTip(this.pnlOuterFtp, resources.GetString("pnlOuterFtp.ToolTip"));
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            this.label1.Name = "label1";
            this.toolTip1.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            // 
            // txtFolder
            // 
            this.txtFolder.AccessibleDescription = null;
            this.txtFolder.AccessibleName = null;
            resources.ApplyResources(this.txtFolder, "txtFolder");
            this.txtFolder.BackgroundImage = null;
            this.txtFolder.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtFolder.Font = null;
            this.txtFolder.Name = "txtFolder";
            this.toolTip1.SetToolTip(this.txtFolder, resources.GetString("txtFolder.ToolTip"));
            this.txtFolder.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFolder_KeyPress);
            // 
            // txtPasswd
            // 
            this.txtPasswd.AccessibleDescription = null;
            this.txtPasswd.AccessibleName = null;
            resources.ApplyResources(this.txtPasswd, "txtPasswd");
            this.txtPasswd.BackgroundImage = null;
            this.txtPasswd.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPasswd.Font = null;
            this.txtPasswd.Name = "txtPasswd";
            this.toolTip1.SetToolTip(this.txtPasswd, resources.GetString("txtPasswd.ToolTip"));
            this.txtPasswd.UseSystemPasswordChar = true;
            this.txtPasswd.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ftpTxt_KeyPress);
            // 
            // txtUser
            // 
            this.txtUser.AccessibleDescription = null;
            this.txtUser.AccessibleName = null;
            resources.ApplyResources(this.txtUser, "txtUser");
            this.txtUser.BackgroundImage = null;
            this.txtUser.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtUser.Font = null;
            this.txtUser.Name = "txtUser";
            this.toolTip1.SetToolTip(this.txtUser, resources.GetString("txtUser.ToolTip"));
            this.txtUser.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ftpTxt_KeyPress);
            // 
            // txtPort
            // 
            this.txtPort.AccessibleDescription = null;
            this.txtPort.AccessibleName = null;
            resources.ApplyResources(this.txtPort, "txtPort");
            this.txtPort.BackgroundImage = null;
            this.txtPort.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPort.Font = null;
            this.txtPort.Name = "txtPort";
            this.toolTip1.SetToolTip(this.txtPort, resources.GetString("txtPort.ToolTip"));
            this.txtPort.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ftpTxt_KeyPress);
            // 
            // txtIPadd
            // 
            this.txtIPadd.AccessibleDescription = null;
            this.txtIPadd.AccessibleName = null;
            resources.ApplyResources(this.txtIPadd, "txtIPadd");
            this.txtIPadd.BackgroundImage = null;
            this.txtIPadd.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtIPadd.Font = null;
            this.txtIPadd.Name = "txtIPadd";
            this.toolTip1.SetToolTip(this.txtIPadd, resources.GetString("txtIPadd.ToolTip"));
            this.txtIPadd.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ftpTxt_KeyPress);
            // 
            // lblFolder
            // 
            this.lblFolder.AccessibleDescription = null;
            this.lblFolder.AccessibleName = null;
            resources.ApplyResources(this.lblFolder, "lblFolder");
            this.lblFolder.Font = null;
            this.lblFolder.Name = "lblFolder";
            this.toolTip1.SetToolTip(this.lblFolder, resources.GetString("lblFolder.ToolTip"));
            // 
            // lblPasswd
            // 
            this.lblPasswd.AccessibleDescription = null;
            this.lblPasswd.AccessibleName = null;
            resources.ApplyResources(this.lblPasswd, "lblPasswd");
            this.lblPasswd.Font = null;
            this.lblPasswd.Name = "lblPasswd";
            this.toolTip1.SetToolTip(this.lblPasswd, resources.GetString("lblPasswd.ToolTip"));
            // 
            // lblUser
            // 
            this.lblUser.AccessibleDescription = null;
            this.lblUser.AccessibleName = null;
            resources.ApplyResources(this.lblUser, "lblUser");
            this.lblUser.Font = null;
            this.lblUser.Name = "lblUser";
            this.toolTip1.SetToolTip(this.lblUser, resources.GetString("lblUser.ToolTip"));
            // 
            // lblPort
            // 
            this.lblPort.AccessibleDescription = null;
            this.lblPort.AccessibleName = null;
            resources.ApplyResources(this.lblPort, "lblPort");
            this.lblPort.Font = null;
            this.lblPort.Name = "lblPort";
            this.toolTip1.SetToolTip(this.lblPort, resources.GetString("lblPort.ToolTip"));
            // 
            // lblIPAddress
            // 
            this.lblIPAddress.AccessibleDescription = null;
            this.lblIPAddress.AccessibleName = null;
            resources.ApplyResources(this.lblIPAddress, "lblIPAddress");
            this.lblIPAddress.Font = null;
            this.lblIPAddress.Name = "lblIPAddress";
            this.toolTip1.SetToolTip(this.lblIPAddress, resources.GetString("lblIPAddress.ToolTip"));
            // 
            // lblSetFtpInfo
            // 
            this.lblSetFtpInfo.AccessibleDescription = null;
            this.lblSetFtpInfo.AccessibleName = null;
            resources.ApplyResources(this.lblSetFtpInfo, "lblSetFtpInfo");
            this.lblSetFtpInfo.Font = null;
            this.lblSetFtpInfo.Name = "lblSetFtpInfo";
            this.toolTip1.SetToolTip(this.lblSetFtpInfo, resources.GetString("lblSetFtpInfo.ToolTip"));
            // 
            // btnFtpInfoOk
            // 
            this.btnFtpInfoOk.AccessibleDescription = null;
            this.btnFtpInfoOk.AccessibleName = null;
            resources.ApplyResources(this.btnFtpInfoOk, "btnFtpInfoOk");
            this.btnFtpInfoOk.BackgroundImage = null;
            this.btnFtpInfoOk.Font = null;
            this.btnFtpInfoOk.Name = "btnFtpInfoOk";
            this.toolTip1.SetToolTip(this.btnFtpInfoOk, resources.GetString("btnFtpInfoOk.ToolTip"));
            this.btnFtpInfoOk.UseVisualStyleBackColor = true;
            this.btnFtpInfoOk.Click += new System.EventHandler(this.btnFtpInfo_Click);
            // 
            // btnFtpInfoCancel
            // 
            this.btnFtpInfoCancel.AccessibleDescription = null;
            this.btnFtpInfoCancel.AccessibleName = null;
            resources.ApplyResources(this.btnFtpInfoCancel, "btnFtpInfoCancel");
            this.btnFtpInfoCancel.BackgroundImage = null;
            this.btnFtpInfoCancel.Font = null;
            this.btnFtpInfoCancel.Name = "btnFtpInfoCancel";
            this.toolTip1.SetToolTip(this.btnFtpInfoCancel, resources.GetString("btnFtpInfoCancel.ToolTip"));
            this.btnFtpInfoCancel.UseVisualStyleBackColor = true;
            this.btnFtpInfoCancel.Click += new System.EventHandler(this.btnFtpInfo_Click);
            // 
            // pnlBaseFtp
            // 
            this.pnlBaseFtp.AccessibleDescription = null;
            this.pnlBaseFtp.AccessibleName = null;
            resources.ApplyResources(this.pnlBaseFtp, "pnlBaseFtp");
            this.pnlBaseFtp.BackgroundImage = null;
            this.pnlBaseFtp.Controls.Add(this.tabCtrlFtp);
            this.pnlBaseFtp.Font = null;
            this.pnlBaseFtp.Name = "pnlBaseFtp";
            this.toolTip1.SetToolTip(this.pnlBaseFtp, resources.GetString("pnlBaseFtp.ToolTip"));
            // 
            // toolTip1
            // 
            this.toolTip1.IsBalloon = true;
            this.toolTip1.Popup += new System.Windows.Forms.PopupEventHandler(this.toolTip1_Popup);
            // 
            // cbxClearFtpInfo
            // 
            this.cbxClearFtpInfo.AccessibleDescription = null;
            this.cbxClearFtpInfo.AccessibleName = null;
            resources.ApplyResources(this.cbxClearFtpInfo, "cbxClearFtpInfo");
            this.cbxClearFtpInfo.BackgroundImage = null;
            this.cbxClearFtpInfo.Font = null;
            this.cbxClearFtpInfo.Name = "cbxClearFtpInfo";
            this.toolTip1.SetToolTip(this.cbxClearFtpInfo, resources.GetString("cbxClearFtpInfo.ToolTip"));
            this.cbxClearFtpInfo.UseVisualStyleBackColor = true;
            this.cbxClearFtpInfo.CheckedChanged += new System.EventHandler(this.cbxFtpInfo_CheckedChanged);
            // 
            // FtpInfo
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.cbxClearFtpInfo);
            this.Controls.Add(this.pnlBaseFtp);
            this.Controls.Add(this.btnFtpInfoCancel);
            this.Controls.Add(this.btnFtpInfoOk);
            this.Controls.Add(this.cbxFtpInfoUseInnerFTP);
            this.Controls.Add(this.txtFtpInfoUnit);
            this.Controls.Add(this.lblFtpInfoSite);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FtpInfo";
            this.ShowInTaskbar = false;
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FtpInfo_FormClosed);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FtpInfo_KeyDown);
            this.Load += new System.EventHandler(this.FtpInfo_Load);
            this.tabCtrlFtp.ResumeLayout(false);
            this.tabPgInnerFtp.ResumeLayout(false);
            this.pnlInnerFtp.ResumeLayout(false);
            this.pnlInnerFtp.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtGrdViFtp)).EndInit();
            this.tabPgOuterFtp.ResumeLayout(false);
            this.pnlOuterFtp.ResumeLayout(false);
            this.pnlOuterFtp.PerformLayout();
            this.pnlBaseFtp.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblFtpInfoSite;
        private System.Windows.Forms.TextBox txtFtpInfoUnit;
        private System.Windows.Forms.CheckBox cbxFtpInfoUseInnerFTP;
        private System.Windows.Forms.TabControl tabCtrlFtp;
        private System.Windows.Forms.TabPage tabPgInnerFtp;
        private System.Windows.Forms.TabPage tabPgOuterFtp;
        private System.Windows.Forms.Button btnFtpInfoOk;
        private System.Windows.Forms.Button btnFtpInfoCancel;
        private System.Windows.Forms.Label lblFtpInfoSelectUser;
        private System.Windows.Forms.DataGridView dtGrdViFtp;
        private System.Windows.Forms.Panel pnlBaseFtp;
        private System.Windows.Forms.Panel pnlOuterFtp;
        private System.Windows.Forms.Panel pnlInnerFtp;
        private System.Windows.Forms.TextBox txtFolder;
        private System.Windows.Forms.TextBox txtPasswd;
        private System.Windows.Forms.TextBox txtUser;
        private System.Windows.Forms.TextBox txtPort;
        private System.Windows.Forms.TextBox txtIPadd;
        private System.Windows.Forms.Label lblFolder;
        private System.Windows.Forms.Label lblPasswd;
        private System.Windows.Forms.Label lblUser;
        private System.Windows.Forms.Label lblPort;
        private System.Windows.Forms.Label lblIPAddress;
        private System.Windows.Forms.Label lblSetFtpInfo;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.CheckBox cbxClearFtpInfo;
        private System.Windows.Forms.DataGridViewCheckBoxColumn check;
        private System.Windows.Forms.DataGridViewTextBoxColumn user;
        private System.Windows.Forms.DataGridViewTextBoxColumn passwd;
        private System.Windows.Forms.DataGridViewTextBoxColumn ipAdr;
        private System.Windows.Forms.DataGridViewTextBoxColumn port;
        private System.Windows.Forms.DataGridViewTextBoxColumn folder;
        private System.Windows.Forms.Label label1;
    }
}

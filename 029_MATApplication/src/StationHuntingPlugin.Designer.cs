namespace MAT.Application
{
    partial class StationHuntingPlugin
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StationHuntingPlugin));
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnEditWrite = new NORREVO.Common.Controls.ButtonEx();
            this.btnEditRead = new NORREVO.Common.Controls.ButtonEx();
            this.btnNewWrite = new NORREVO.Common.Controls.ButtonEx();
            this.btnDelete = new NORREVO.Common.Controls.ButtonEx();
            this.btnDelRead = new NORREVO.Common.Controls.ButtonEx();
            this.btnNewUp = new System.Windows.Forms.Button();
            this.btnNewDown = new System.Windows.Forms.Button();
            this.btnEditDown = new System.Windows.Forms.Button();
            this.btnEditUp = new System.Windows.Forms.Button();
            this.tabWiz = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.lblMenuExplanation = new System.Windows.Forms.Label();
            this.lblMenuHeder = new System.Windows.Forms.Label();
            this.lblDel = new System.Windows.Forms.Label();
            this.lblEdit = new System.Windows.Forms.Label();
            this.lblNew = new System.Windows.Forms.Label();
            this.btnTopDel = new System.Windows.Forms.Button();
            this.btnTopEdit = new System.Windows.Forms.Button();
            this.btnTopNew = new System.Windows.Forms.Button();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.pnlNew = new System.Windows.Forms.Panel();
            this.lblNewNote = new System.Windows.Forms.Label();
            this.cboNewGroup = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lblNewCnt = new System.Windows.Forms.Label();
            this.btnNewNext = new System.Windows.Forms.Button();
            this.lblNewHeder = new System.Windows.Forms.Label();
            this.btnNewBack = new System.Windows.Forms.Button();
            this.lblNewTitle = new System.Windows.Forms.Label();
            this.btnNewCLR = new System.Windows.Forms.Button();
            this.lblNewExplanation = new System.Windows.Forms.Label();
            this.dgvNew = new MAT.Application.Group.GridGroup();
            this.Column1 = new NORREVO.Controls.GridRestriction.TextboxRstColumn();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.pnlEdit = new System.Windows.Forms.Panel();
            this.txtEditGroup = new System.Windows.Forms.TextBox();
            this.txtEditPilot = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtEditFind = new NORREVO.Controls.TextBoxRst();
            this.lblEditFind = new System.Windows.Forms.Label();
            this.lblEditHeder = new System.Windows.Forms.Label();
            this.btnEditNext = new System.Windows.Forms.Button();
            this.btnEditBack = new System.Windows.Forms.Button();
            this.lblEditTitle = new System.Windows.Forms.Label();
            this.lblEditCnt = new System.Windows.Forms.Label();
            this.lblEditExplanation = new System.Windows.Forms.Label();
            this.btnEditCLR = new System.Windows.Forms.Button();
            this.dgvEdit = new MAT.Application.Group.GridGroup();
            this.textboxRstColumn1 = new NORREVO.Controls.GridRestriction.TextboxRstColumn();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.pnlDel = new System.Windows.Forms.Panel();
            this.txtDelGroup = new System.Windows.Forms.TextBox();
            this.txtDelPilot = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtDelFind = new NORREVO.Controls.TextBoxRst();
            this.lblDelFind = new System.Windows.Forms.Label();
            this.lblDelHeder = new System.Windows.Forms.Label();
            this.btnDelNext = new System.Windows.Forms.Button();
            this.btnDelBack = new System.Windows.Forms.Button();
            this.lblDelTitle = new System.Windows.Forms.Label();
            this.lblDelCnt = new System.Windows.Forms.Label();
            this.lblDelExplanation = new System.Windows.Forms.Label();
            this.dgvDel = new MAT.Application.Group.GridGroup();
            this.textboxRstColumn2 = new NORREVO.Controls.GridRestriction.TextboxRstColumn();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabWiz.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.pnlNew.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvNew)).BeginInit();
            this.tabPage3.SuspendLayout();
            this.pnlEdit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEdit)).BeginInit();
            this.tabPage4.SuspendLayout();
            this.pnlDel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDel)).BeginInit();
            this.SuspendLayout();
            // 
            // toolTip1
            // 
            this.toolTip1.AutomaticDelay = 2000;
            this.toolTip1.IsBalloon = true;
            this.toolTip1.Popup += new System.Windows.Forms.PopupEventHandler(this.toolTip1_Popup);
            // 
            // btnEditWrite
            // 
            this.btnEditWrite.AccessibleDescription = null;
            this.btnEditWrite.AccessibleName = null;
            resources.ApplyResources(this.btnEditWrite, "btnEditWrite");
            this.btnEditWrite.BackgroundImage = null;
            this.btnEditWrite.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.btnEditWrite.FlatAppearance.BorderSize = 0;
            this.btnEditWrite.Font = null;
            this.btnEditWrite.Image = global::MAT.Application.Properties.Resources.applyBtn;
            this.btnEditWrite.Name = "btnEditWrite";
            this.btnEditWrite.Tag = "WRITE";
            this.toolTip1.SetToolTip(this.btnEditWrite, resources.GetString("btnEditWrite.ToolTip"));
            this.btnEditWrite.UseMnemonic = false;
            this.btnEditWrite.UseVisualStyleBackColor = true;
            this.btnEditWrite.Click += new System.EventHandler(this.btnWrite_Click);
            // 
            // btnEditRead
            // 
            this.btnEditRead.AccessibleDescription = null;
            this.btnEditRead.AccessibleName = null;
            resources.ApplyResources(this.btnEditRead, "btnEditRead");
            this.btnEditRead.BackgroundImage = null;
            this.btnEditRead.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.btnEditRead.FlatAppearance.BorderSize = 0;
            this.btnEditRead.Font = null;
            this.btnEditRead.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnEditRead.Image = global::MAT.Application.Properties.Resources.read;
            this.btnEditRead.Name = "btnEditRead";
            this.btnEditRead.Tag = "READ";
            this.toolTip1.SetToolTip(this.btnEditRead, resources.GetString("btnEditRead.ToolTip"));
            this.btnEditRead.UseMnemonic = false;
            this.btnEditRead.UseVisualStyleBackColor = true;
            this.btnEditRead.Click += new System.EventHandler(this.btnRead_Click);
            // 
            // btnNewWrite
            // 
            this.btnNewWrite.AccessibleDescription = null;
            this.btnNewWrite.AccessibleName = null;
            resources.ApplyResources(this.btnNewWrite, "btnNewWrite");
            this.btnNewWrite.BackgroundImage = null;
            this.btnNewWrite.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.btnNewWrite.FlatAppearance.BorderSize = 0;
            this.btnNewWrite.Font = null;
            this.btnNewWrite.Image = global::MAT.Application.Properties.Resources.applyBtn;
            this.btnNewWrite.Name = "btnNewWrite";
            this.btnNewWrite.Tag = "WRITE";
            this.toolTip1.SetToolTip(this.btnNewWrite, resources.GetString("btnNewWrite.ToolTip"));
            this.btnNewWrite.UseMnemonic = false;
            this.btnNewWrite.UseVisualStyleBackColor = true;
            this.btnNewWrite.Click += new System.EventHandler(this.btnWrite_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.AccessibleDescription = null;
            this.btnDelete.AccessibleName = null;
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.BackgroundImage = null;
            this.btnDelete.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.btnDelete.FlatAppearance.BorderSize = 0;
            this.btnDelete.Font = null;
            this.btnDelete.Image = global::MAT.Application.Properties.Resources.delete;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Tag = "WRITE";
            this.toolTip1.SetToolTip(this.btnDelete, resources.GetString("btnDelete.ToolTip"));
            this.btnDelete.UseMnemonic = false;
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnDelRead
            // 
            this.btnDelRead.AccessibleDescription = null;
            this.btnDelRead.AccessibleName = null;
            resources.ApplyResources(this.btnDelRead, "btnDelRead");
            this.btnDelRead.BackgroundImage = null;
            this.btnDelRead.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.btnDelRead.FlatAppearance.BorderSize = 0;
            this.btnDelRead.Font = null;
            this.btnDelRead.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnDelRead.Image = global::MAT.Application.Properties.Resources.read;
            this.btnDelRead.Name = "btnDelRead";
            this.btnDelRead.Tag = "READ";
            this.toolTip1.SetToolTip(this.btnDelRead, resources.GetString("btnDelRead.ToolTip"));
            this.btnDelRead.UseMnemonic = false;
            this.btnDelRead.UseVisualStyleBackColor = true;
            this.btnDelRead.Click += new System.EventHandler(this.btnRead_Click);
            // 
            // btnNewUp
            // 
            this.btnNewUp.AccessibleDescription = null;
            this.btnNewUp.AccessibleName = null;
            resources.ApplyResources(this.btnNewUp, "btnNewUp");
            this.btnNewUp.BackgroundImage = null;
            this.btnNewUp.Font = null;
            this.btnNewUp.Image = global::MAT.Application.Properties.Resources.up;
            this.btnNewUp.Name = "btnNewUp";
            this.toolTip1.SetToolTip(this.btnNewUp, resources.GetString("btnNewUp.ToolTip"));
            this.btnNewUp.UseVisualStyleBackColor = true;
            this.btnNewUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnNewDown
            // 
            this.btnNewDown.AccessibleDescription = null;
            this.btnNewDown.AccessibleName = null;
            resources.ApplyResources(this.btnNewDown, "btnNewDown");
            this.btnNewDown.BackgroundImage = null;
            this.btnNewDown.Font = null;
            this.btnNewDown.Image = global::MAT.Application.Properties.Resources.down;
            this.btnNewDown.Name = "btnNewDown";
            this.toolTip1.SetToolTip(this.btnNewDown, resources.GetString("btnNewDown.ToolTip"));
            this.btnNewDown.UseVisualStyleBackColor = true;
            this.btnNewDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnEditDown
            // 
            this.btnEditDown.AccessibleDescription = null;
            this.btnEditDown.AccessibleName = null;
            resources.ApplyResources(this.btnEditDown, "btnEditDown");
            this.btnEditDown.BackgroundImage = null;
            this.btnEditDown.Font = null;
            this.btnEditDown.Image = global::MAT.Application.Properties.Resources.down;
            this.btnEditDown.Name = "btnEditDown";
            this.toolTip1.SetToolTip(this.btnEditDown, resources.GetString("btnEditDown.ToolTip"));
            this.btnEditDown.UseVisualStyleBackColor = true;
            this.btnEditDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnEditUp
            // 
            this.btnEditUp.AccessibleDescription = null;
            this.btnEditUp.AccessibleName = null;
            resources.ApplyResources(this.btnEditUp, "btnEditUp");
            this.btnEditUp.BackgroundImage = null;
            this.btnEditUp.Font = null;
            this.btnEditUp.Image = global::MAT.Application.Properties.Resources.up;
            this.btnEditUp.Name = "btnEditUp";
            this.toolTip1.SetToolTip(this.btnEditUp, resources.GetString("btnEditUp.ToolTip"));
            this.btnEditUp.UseVisualStyleBackColor = true;
            this.btnEditUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // tabWiz
            // 
            this.tabWiz.AccessibleDescription = null;
            this.tabWiz.AccessibleName = null;
            resources.ApplyResources(this.tabWiz, "tabWiz");
            this.tabWiz.BackgroundImage = null;
            this.tabWiz.Controls.Add(this.tabPage1);
            this.tabWiz.Controls.Add(this.tabPage2);
            this.tabWiz.Controls.Add(this.tabPage3);
            this.tabWiz.Controls.Add(this.tabPage4);
            this.tabWiz.Font = null;
            this.tabWiz.Name = "tabWiz";
            this.tabWiz.SelectedIndex = 0;
            this.toolTip1.SetToolTip(this.tabWiz, resources.GetString("tabWiz.ToolTip"));
            // 
            // tabPage1
            // 
            this.tabPage1.AccessibleDescription = null;
            this.tabPage1.AccessibleName = null;
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.BackgroundImage = null;
            this.tabPage1.Controls.Add(this.pnlMain);
            this.tabPage1.Font = null;
            this.tabPage1.Name = "tabPage1";
            this.toolTip1.SetToolTip(this.tabPage1, resources.GetString("tabPage1.ToolTip"));
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // pnlMain
            // 
            this.pnlMain.AccessibleDescription = null;
            this.pnlMain.AccessibleName = null;
            resources.ApplyResources(this.pnlMain, "pnlMain");
            this.pnlMain.BackgroundImage = null;
            this.pnlMain.Controls.Add(this.lblMenuExplanation);
            this.pnlMain.Controls.Add(this.lblMenuHeder);
            this.pnlMain.Controls.Add(this.lblDel);
            this.pnlMain.Controls.Add(this.lblEdit);
            this.pnlMain.Controls.Add(this.lblNew);
            this.pnlMain.Controls.Add(this.btnTopDel);
            this.pnlMain.Controls.Add(this.btnTopEdit);
            this.pnlMain.Controls.Add(this.btnTopNew);
            this.pnlMain.Font = null;
            this.pnlMain.Name = "pnlMain";
            this.toolTip1.SetToolTip(this.pnlMain, resources.GetString("pnlMain.ToolTip"));
            // 
            // lblMenuExplanation
            // 
            this.lblMenuExplanation.AccessibleDescription = null;
            this.lblMenuExplanation.AccessibleName = null;
            resources.ApplyResources(this.lblMenuExplanation, "lblMenuExplanation");
            this.lblMenuExplanation.Font = null;
            this.lblMenuExplanation.Name = "lblMenuExplanation";
            this.toolTip1.SetToolTip(this.lblMenuExplanation, resources.GetString("lblMenuExplanation.ToolTip"));
            // 
            // lblMenuHeder
            // 
            this.lblMenuHeder.AccessibleDescription = null;
            this.lblMenuHeder.AccessibleName = null;
            resources.ApplyResources(this.lblMenuHeder, "lblMenuHeder");
            this.lblMenuHeder.Name = "lblMenuHeder";
            this.toolTip1.SetToolTip(this.lblMenuHeder, resources.GetString("lblMenuHeder.ToolTip"));
            // 
            // lblDel
            // 
            this.lblDel.AccessibleDescription = null;
            this.lblDel.AccessibleName = null;
            resources.ApplyResources(this.lblDel, "lblDel");
            this.lblDel.Font = null;
            this.lblDel.Name = "lblDel";
            this.toolTip1.SetToolTip(this.lblDel, resources.GetString("lblDel.ToolTip"));
            // 
            // lblEdit
            // 
            this.lblEdit.AccessibleDescription = null;
            this.lblEdit.AccessibleName = null;
            resources.ApplyResources(this.lblEdit, "lblEdit");
            this.lblEdit.Font = null;
            this.lblEdit.Name = "lblEdit";
            this.toolTip1.SetToolTip(this.lblEdit, resources.GetString("lblEdit.ToolTip"));
            // 
            // lblNew
            // 
            this.lblNew.AccessibleDescription = null;
            this.lblNew.AccessibleName = null;
            resources.ApplyResources(this.lblNew, "lblNew");
            this.lblNew.Font = null;
            this.lblNew.Name = "lblNew";
            this.toolTip1.SetToolTip(this.lblNew, resources.GetString("lblNew.ToolTip"));
            // 
            // btnTopDel
            // 
            this.btnTopDel.AccessibleDescription = null;
            this.btnTopDel.AccessibleName = null;
            resources.ApplyResources(this.btnTopDel, "btnTopDel");
            this.btnTopDel.BackgroundImage = null;
            this.btnTopDel.Font = null;
            this.btnTopDel.Name = "btnTopDel";
            this.toolTip1.SetToolTip(this.btnTopDel, resources.GetString("btnTopDel.ToolTip"));
            this.btnTopDel.UseVisualStyleBackColor = true;
            this.btnTopDel.Click += new System.EventHandler(this.btnDelShow_Click);
            // 
            // btnTopEdit
            // 
            this.btnTopEdit.AccessibleDescription = null;
            this.btnTopEdit.AccessibleName = null;
            resources.ApplyResources(this.btnTopEdit, "btnTopEdit");
            this.btnTopEdit.BackgroundImage = null;
            this.btnTopEdit.Font = null;
            this.btnTopEdit.Name = "btnTopEdit";
            this.toolTip1.SetToolTip(this.btnTopEdit, resources.GetString("btnTopEdit.ToolTip"));
            this.btnTopEdit.UseVisualStyleBackColor = true;
            this.btnTopEdit.Click += new System.EventHandler(this.btnEditShow_Click);
            // 
            // btnTopNew
            // 
            this.btnTopNew.AccessibleDescription = null;
            this.btnTopNew.AccessibleName = null;
            resources.ApplyResources(this.btnTopNew, "btnTopNew");
            this.btnTopNew.BackgroundImage = null;
            this.btnTopNew.Font = null;
            this.btnTopNew.Name = "btnTopNew";
            this.toolTip1.SetToolTip(this.btnTopNew, resources.GetString("btnTopNew.ToolTip"));
            this.btnTopNew.UseVisualStyleBackColor = true;
            this.btnTopNew.Click += new System.EventHandler(this.btnNewShow_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.AccessibleDescription = null;
            this.tabPage2.AccessibleName = null;
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.BackgroundImage = null;
            this.tabPage2.Controls.Add(this.pnlNew);
            this.tabPage2.Font = null;
            this.tabPage2.Name = "tabPage2";
            this.toolTip1.SetToolTip(this.tabPage2, resources.GetString("tabPage2.ToolTip"));
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // pnlNew
            // 
            this.pnlNew.AccessibleDescription = null;
            this.pnlNew.AccessibleName = null;
            resources.ApplyResources(this.pnlNew, "pnlNew");
            this.pnlNew.BackgroundImage = null;
            this.pnlNew.Controls.Add(this.lblNewNote);
            this.pnlNew.Controls.Add(this.cboNewGroup);
            this.pnlNew.Controls.Add(this.label3);
            this.pnlNew.Controls.Add(this.lblNewCnt);
            this.pnlNew.Controls.Add(this.btnNewWrite);
            this.pnlNew.Controls.Add(this.btnNewNext);
            this.pnlNew.Controls.Add(this.lblNewHeder);
            this.pnlNew.Controls.Add(this.btnNewBack);
            this.pnlNew.Controls.Add(this.lblNewTitle);
            this.pnlNew.Controls.Add(this.btnNewCLR);
            this.pnlNew.Controls.Add(this.lblNewExplanation);
            this.pnlNew.Controls.Add(this.btnNewDown);
            this.pnlNew.Controls.Add(this.dgvNew);
            this.pnlNew.Controls.Add(this.btnNewUp);
            this.pnlNew.Font = null;
            this.pnlNew.Name = "pnlNew";
            this.pnlNew.TabStop = true;
            this.toolTip1.SetToolTip(this.pnlNew, resources.GetString("pnlNew.ToolTip"));
            // 
            // lblNewNote
            // 
            this.lblNewNote.AccessibleDescription = null;
            this.lblNewNote.AccessibleName = null;
            resources.ApplyResources(this.lblNewNote, "lblNewNote");
            this.lblNewNote.Font = null;
            this.lblNewNote.ForeColor = System.Drawing.Color.Green;
            this.lblNewNote.Name = "lblNewNote";
            this.toolTip1.SetToolTip(this.lblNewNote, resources.GetString("lblNewNote.ToolTip"));
            // 
            // cboNewGroup
            // 
            this.cboNewGroup.AccessibleDescription = null;
            this.cboNewGroup.AccessibleName = null;
            resources.ApplyResources(this.cboNewGroup, "cboNewGroup");
            this.cboNewGroup.BackgroundImage = null;
            this.cboNewGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboNewGroup.Font = null;
            this.cboNewGroup.FormattingEnabled = true;
            this.cboNewGroup.Name = "cboNewGroup";
            this.toolTip1.SetToolTip(this.cboNewGroup, resources.GetString("cboNewGroup.ToolTip"));
            this.cboNewGroup.SelectedIndexChanged += new System.EventHandler(this.cboNewGroup_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AccessibleDescription = null;
            this.label3.AccessibleName = null;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Font = null;
            this.label3.Name = "label3";
            this.toolTip1.SetToolTip(this.label3, resources.GetString("label3.ToolTip"));
            // 
            // lblNewCnt
            // 
            this.lblNewCnt.AccessibleDescription = null;
            this.lblNewCnt.AccessibleName = null;
            resources.ApplyResources(this.lblNewCnt, "lblNewCnt");
            this.lblNewCnt.Font = null;
            this.lblNewCnt.Name = "lblNewCnt";
            this.toolTip1.SetToolTip(this.lblNewCnt, resources.GetString("lblNewCnt.ToolTip"));
            // 
            // btnNewNext
            // 
            this.btnNewNext.AccessibleDescription = null;
            this.btnNewNext.AccessibleName = null;
            resources.ApplyResources(this.btnNewNext, "btnNewNext");
            this.btnNewNext.BackgroundImage = null;
            this.btnNewNext.Font = null;
            this.btnNewNext.Name = "btnNewNext";
            this.toolTip1.SetToolTip(this.btnNewNext, resources.GetString("btnNewNext.ToolTip"));
            this.btnNewNext.UseVisualStyleBackColor = true;
            this.btnNewNext.Click += new System.EventHandler(this.btnEditShow_Click);
            // 
            // lblNewHeder
            // 
            this.lblNewHeder.AccessibleDescription = null;
            this.lblNewHeder.AccessibleName = null;
            resources.ApplyResources(this.lblNewHeder, "lblNewHeder");
            this.lblNewHeder.Name = "lblNewHeder";
            this.toolTip1.SetToolTip(this.lblNewHeder, resources.GetString("lblNewHeder.ToolTip"));
            // 
            // btnNewBack
            // 
            this.btnNewBack.AccessibleDescription = null;
            this.btnNewBack.AccessibleName = null;
            resources.ApplyResources(this.btnNewBack, "btnNewBack");
            this.btnNewBack.BackgroundImage = null;
            this.btnNewBack.Font = null;
            this.btnNewBack.Name = "btnNewBack";
            this.toolTip1.SetToolTip(this.btnNewBack, resources.GetString("btnNewBack.ToolTip"));
            this.btnNewBack.UseVisualStyleBackColor = true;
            this.btnNewBack.Click += new System.EventHandler(this.btnMenu_Click);
            // 
            // lblNewTitle
            // 
            this.lblNewTitle.AccessibleDescription = null;
            this.lblNewTitle.AccessibleName = null;
            resources.ApplyResources(this.lblNewTitle, "lblNewTitle");
            this.lblNewTitle.Font = null;
            this.lblNewTitle.Name = "lblNewTitle";
            this.toolTip1.SetToolTip(this.lblNewTitle, resources.GetString("lblNewTitle.ToolTip"));
            // 
            // btnNewCLR
            // 
            this.btnNewCLR.AccessibleDescription = null;
            this.btnNewCLR.AccessibleName = null;
            resources.ApplyResources(this.btnNewCLR, "btnNewCLR");
            this.btnNewCLR.BackgroundImage = null;
            this.btnNewCLR.Font = null;
            this.btnNewCLR.Name = "btnNewCLR";
            this.toolTip1.SetToolTip(this.btnNewCLR, resources.GetString("btnNewCLR.ToolTip"));
            this.btnNewCLR.UseVisualStyleBackColor = true;
            this.btnNewCLR.Click += new System.EventHandler(this.btnCLR_Click);
            // 
            // lblNewExplanation
            // 
            this.lblNewExplanation.AccessibleDescription = null;
            this.lblNewExplanation.AccessibleName = null;
            resources.ApplyResources(this.lblNewExplanation, "lblNewExplanation");
            this.lblNewExplanation.Font = null;
            this.lblNewExplanation.Name = "lblNewExplanation";
            this.toolTip1.SetToolTip(this.lblNewExplanation, resources.GetString("lblNewExplanation.ToolTip"));
            // 
            // dgvNew
            // 
            this.dgvNew.AccessibleDescription = null;
            this.dgvNew.AccessibleName = null;
            this.dgvNew.AllowDrop = true;
            this.dgvNew.AllowUserToAddRows = false;
            this.dgvNew.AllowUserToDeleteRows = false;
            this.dgvNew.AllowUserToResizeColumns = false;
            this.dgvNew.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dgvNew, "dgvNew");
            this.dgvNew.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvNew.BackgroundImage = null;
            this.dgvNew.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvNew.ColumnHeadersVisible = false;
            this.dgvNew.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1});
            this.dgvNew.Font = null;
            this.dgvNew.InputType = 3;
            this.dgvNew.Name = "dgvNew";
            this.dgvNew.RowHeadersVisible = false;
            this.dgvNew.RowTemplate.Height = 21;
            this.dgvNew.ShowCellToolTips = false;
            this.dgvNew.StandardEnter = true;
            this.dgvNew.StandardKey = true;
            this.toolTip1.SetToolTip(this.dgvNew, resources.GetString("dgvNew.ToolTip"));
            this.dgvNew.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvGroup_CellValueChanged);
            this.dgvNew.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvGroup_CellMouseEnter);
            this.dgvNew.CellDragDrop += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvGroup_CellDragDrop);
            // 
            // Column1
            // 
            resources.ApplyResources(this.Column1, "Column1");
            this.Column1.Name = "Column1";
            // 
            // tabPage3
            // 
            this.tabPage3.AccessibleDescription = null;
            this.tabPage3.AccessibleName = null;
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.BackgroundImage = null;
            this.tabPage3.Controls.Add(this.pnlEdit);
            this.tabPage3.Font = null;
            this.tabPage3.Name = "tabPage3";
            this.toolTip1.SetToolTip(this.tabPage3, resources.GetString("tabPage3.ToolTip"));
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // pnlEdit
            // 
            this.pnlEdit.AccessibleDescription = null;
            this.pnlEdit.AccessibleName = null;
            resources.ApplyResources(this.pnlEdit, "pnlEdit");
            this.pnlEdit.BackgroundImage = null;
            this.pnlEdit.Controls.Add(this.txtEditGroup);
            this.pnlEdit.Controls.Add(this.txtEditPilot);
            this.pnlEdit.Controls.Add(this.label5);
            this.pnlEdit.Controls.Add(this.label4);
            this.pnlEdit.Controls.Add(this.label1);
            this.pnlEdit.Controls.Add(this.txtEditFind);
            this.pnlEdit.Controls.Add(this.lblEditFind);
            this.pnlEdit.Controls.Add(this.btnEditWrite);
            this.pnlEdit.Controls.Add(this.btnEditRead);
            this.pnlEdit.Controls.Add(this.lblEditHeder);
            this.pnlEdit.Controls.Add(this.btnEditNext);
            this.pnlEdit.Controls.Add(this.btnEditBack);
            this.pnlEdit.Controls.Add(this.lblEditTitle);
            this.pnlEdit.Controls.Add(this.lblEditCnt);
            this.pnlEdit.Controls.Add(this.lblEditExplanation);
            this.pnlEdit.Controls.Add(this.btnEditCLR);
            this.pnlEdit.Controls.Add(this.btnEditDown);
            this.pnlEdit.Controls.Add(this.btnEditUp);
            this.pnlEdit.Controls.Add(this.dgvEdit);
            this.pnlEdit.Font = null;
            this.pnlEdit.Name = "pnlEdit";
            this.pnlEdit.TabStop = true;
            this.toolTip1.SetToolTip(this.pnlEdit, resources.GetString("pnlEdit.ToolTip"));
            // 
            // txtEditGroup
            // 
            this.txtEditGroup.AccessibleDescription = null;
            this.txtEditGroup.AccessibleName = null;
            resources.ApplyResources(this.txtEditGroup, "txtEditGroup");
            this.txtEditGroup.BackgroundImage = null;
            this.txtEditGroup.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtEditGroup.Font = null;
            this.txtEditGroup.Name = "txtEditGroup";
            this.txtEditGroup.ReadOnly = true;
            this.txtEditGroup.TabStop = false;
            this.toolTip1.SetToolTip(this.txtEditGroup, resources.GetString("txtEditGroup.ToolTip"));
            // 
            // txtEditPilot
            // 
            this.txtEditPilot.AccessibleDescription = null;
            this.txtEditPilot.AccessibleName = null;
            resources.ApplyResources(this.txtEditPilot, "txtEditPilot");
            this.txtEditPilot.BackgroundImage = null;
            this.txtEditPilot.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtEditPilot.Font = null;
            this.txtEditPilot.Name = "txtEditPilot";
            this.txtEditPilot.ReadOnly = true;
            this.txtEditPilot.TabStop = false;
            this.toolTip1.SetToolTip(this.txtEditPilot, resources.GetString("txtEditPilot.ToolTip"));
            // 
            // label5
            // 
            this.label5.AccessibleDescription = null;
            this.label5.AccessibleName = null;
            resources.ApplyResources(this.label5, "label5");
            this.label5.Font = null;
            this.label5.Name = "label5";
            this.toolTip1.SetToolTip(this.label5, resources.GetString("label5.ToolTip"));
            // 
            // label4
            // 
            this.label4.AccessibleDescription = null;
            this.label4.AccessibleName = null;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Font = null;
            this.label4.Name = "label4";
            this.toolTip1.SetToolTip(this.label4, resources.GetString("label4.ToolTip"));
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Black;
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Font = null;
            this.label1.Name = "label1";
            this.toolTip1.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            // 
            // txtEditFind
            // 
            this.txtEditFind.AccessibleDescription = null;
            this.txtEditFind.AccessibleName = null;
            resources.ApplyResources(this.txtEditFind, "txtEditFind");
            this.txtEditFind.BackgroundImage = null;
            this.txtEditFind.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtEditFind.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtEditFind.Font = null;
            this.txtEditFind.Name = "txtEditFind";
            this.txtEditFind.RestrictionPattern = 0;
            this.toolTip1.SetToolTip(this.txtEditFind, resources.GetString("txtEditFind.ToolTip"));
            this.txtEditFind.TextChanged += new System.EventHandler(this.txtIndex_TextChanged);
            this.txtEditFind.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtIndex_KeyPress);
            // 
            // lblEditFind
            // 
            this.lblEditFind.AccessibleDescription = null;
            this.lblEditFind.AccessibleName = null;
            resources.ApplyResources(this.lblEditFind, "lblEditFind");
            this.lblEditFind.Font = null;
            this.lblEditFind.Name = "lblEditFind";
            this.toolTip1.SetToolTip(this.lblEditFind, resources.GetString("lblEditFind.ToolTip"));
            // 
            // lblEditHeder
            // 
            this.lblEditHeder.AccessibleDescription = null;
            this.lblEditHeder.AccessibleName = null;
            resources.ApplyResources(this.lblEditHeder, "lblEditHeder");
            this.lblEditHeder.Name = "lblEditHeder";
            this.toolTip1.SetToolTip(this.lblEditHeder, resources.GetString("lblEditHeder.ToolTip"));
            // 
            // btnEditNext
            // 
            this.btnEditNext.AccessibleDescription = null;
            this.btnEditNext.AccessibleName = null;
            resources.ApplyResources(this.btnEditNext, "btnEditNext");
            this.btnEditNext.BackgroundImage = null;
            this.btnEditNext.Font = null;
            this.btnEditNext.Name = "btnEditNext";
            this.toolTip1.SetToolTip(this.btnEditNext, resources.GetString("btnEditNext.ToolTip"));
            this.btnEditNext.UseVisualStyleBackColor = true;
            this.btnEditNext.Click += new System.EventHandler(this.btnDelShow_Click);
            // 
            // btnEditBack
            // 
            this.btnEditBack.AccessibleDescription = null;
            this.btnEditBack.AccessibleName = null;
            resources.ApplyResources(this.btnEditBack, "btnEditBack");
            this.btnEditBack.BackgroundImage = null;
            this.btnEditBack.Font = null;
            this.btnEditBack.Name = "btnEditBack";
            this.toolTip1.SetToolTip(this.btnEditBack, resources.GetString("btnEditBack.ToolTip"));
            this.btnEditBack.UseVisualStyleBackColor = true;
            this.btnEditBack.Click += new System.EventHandler(this.btnMenu_Click);
            // 
            // lblEditTitle
            // 
            this.lblEditTitle.AccessibleDescription = null;
            this.lblEditTitle.AccessibleName = null;
            resources.ApplyResources(this.lblEditTitle, "lblEditTitle");
            this.lblEditTitle.Font = null;
            this.lblEditTitle.Name = "lblEditTitle";
            this.toolTip1.SetToolTip(this.lblEditTitle, resources.GetString("lblEditTitle.ToolTip"));
            // 
            // lblEditCnt
            // 
            this.lblEditCnt.AccessibleDescription = null;
            this.lblEditCnt.AccessibleName = null;
            resources.ApplyResources(this.lblEditCnt, "lblEditCnt");
            this.lblEditCnt.Font = null;
            this.lblEditCnt.Name = "lblEditCnt";
            this.toolTip1.SetToolTip(this.lblEditCnt, resources.GetString("lblEditCnt.ToolTip"));
            // 
            // lblEditExplanation
            // 
            this.lblEditExplanation.AccessibleDescription = null;
            this.lblEditExplanation.AccessibleName = null;
            resources.ApplyResources(this.lblEditExplanation, "lblEditExplanation");
            this.lblEditExplanation.Font = null;
            this.lblEditExplanation.Name = "lblEditExplanation";
            this.toolTip1.SetToolTip(this.lblEditExplanation, resources.GetString("lblEditExplanation.ToolTip"));
            // 
            // btnEditCLR
            // 
            this.btnEditCLR.AccessibleDescription = null;
            this.btnEditCLR.AccessibleName = null;
            resources.ApplyResources(this.btnEditCLR, "btnEditCLR");
            this.btnEditCLR.BackgroundImage = null;
            this.btnEditCLR.Font = null;
            this.btnEditCLR.Name = "btnEditCLR";
            this.toolTip1.SetToolTip(this.btnEditCLR, resources.GetString("btnEditCLR.ToolTip"));
            this.btnEditCLR.UseVisualStyleBackColor = true;
            this.btnEditCLR.Click += new System.EventHandler(this.btnCLR_Click);
            // 
            // dgvEdit
            // 
            this.dgvEdit.AccessibleDescription = null;
            this.dgvEdit.AccessibleName = null;
            this.dgvEdit.AllowDrop = true;
            this.dgvEdit.AllowUserToAddRows = false;
            this.dgvEdit.AllowUserToDeleteRows = false;
            this.dgvEdit.AllowUserToResizeColumns = false;
            this.dgvEdit.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dgvEdit, "dgvEdit");
            this.dgvEdit.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvEdit.BackgroundImage = null;
            this.dgvEdit.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvEdit.ColumnHeadersVisible = false;
            this.dgvEdit.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.textboxRstColumn1});
            this.dgvEdit.Font = null;
            this.dgvEdit.InputType = 3;
            this.dgvEdit.Name = "dgvEdit";
            this.dgvEdit.RowHeadersVisible = false;
            this.dgvEdit.RowTemplate.Height = 21;
            this.dgvEdit.ShowCellToolTips = false;
            this.dgvEdit.StandardEnter = true;
            this.dgvEdit.StandardKey = true;
            this.toolTip1.SetToolTip(this.dgvEdit, resources.GetString("dgvEdit.ToolTip"));
            this.dgvEdit.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvGroup_CellValueChanged);
            this.dgvEdit.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvGroup_CellMouseEnter);
            this.dgvEdit.CellDragDrop += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvGroup_CellDragDrop);
            // 
            // textboxRstColumn1
            // 
            resources.ApplyResources(this.textboxRstColumn1, "textboxRstColumn1");
            this.textboxRstColumn1.Name = "textboxRstColumn1";
            // 
            // tabPage4
            // 
            this.tabPage4.AccessibleDescription = null;
            this.tabPage4.AccessibleName = null;
            resources.ApplyResources(this.tabPage4, "tabPage4");
            this.tabPage4.BackgroundImage = null;
            this.tabPage4.Controls.Add(this.pnlDel);
            this.tabPage4.Font = null;
            this.tabPage4.Name = "tabPage4";
            this.toolTip1.SetToolTip(this.tabPage4, resources.GetString("tabPage4.ToolTip"));
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // pnlDel
            // 
            this.pnlDel.AccessibleDescription = null;
            this.pnlDel.AccessibleName = null;
            resources.ApplyResources(this.pnlDel, "pnlDel");
            this.pnlDel.BackgroundImage = null;
            this.pnlDel.Controls.Add(this.txtDelGroup);
            this.pnlDel.Controls.Add(this.txtDelPilot);
            this.pnlDel.Controls.Add(this.label6);
            this.pnlDel.Controls.Add(this.label7);
            this.pnlDel.Controls.Add(this.label2);
            this.pnlDel.Controls.Add(this.txtDelFind);
            this.pnlDel.Controls.Add(this.btnDelete);
            this.pnlDel.Controls.Add(this.btnDelRead);
            this.pnlDel.Controls.Add(this.lblDelFind);
            this.pnlDel.Controls.Add(this.lblDelHeder);
            this.pnlDel.Controls.Add(this.btnDelNext);
            this.pnlDel.Controls.Add(this.btnDelBack);
            this.pnlDel.Controls.Add(this.lblDelTitle);
            this.pnlDel.Controls.Add(this.lblDelCnt);
            this.pnlDel.Controls.Add(this.lblDelExplanation);
            this.pnlDel.Controls.Add(this.dgvDel);
            this.pnlDel.Font = null;
            this.pnlDel.Name = "pnlDel";
            this.pnlDel.TabStop = true;
            this.toolTip1.SetToolTip(this.pnlDel, resources.GetString("pnlDel.ToolTip"));
            // 
            // txtDelGroup
            // 
            this.txtDelGroup.AccessibleDescription = null;
            this.txtDelGroup.AccessibleName = null;
            resources.ApplyResources(this.txtDelGroup, "txtDelGroup");
            this.txtDelGroup.BackgroundImage = null;
            this.txtDelGroup.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDelGroup.Font = null;
            this.txtDelGroup.Name = "txtDelGroup";
            this.txtDelGroup.ReadOnly = true;
            this.txtDelGroup.TabStop = false;
            this.toolTip1.SetToolTip(this.txtDelGroup, resources.GetString("txtDelGroup.ToolTip"));
            // 
            // txtDelPilot
            // 
            this.txtDelPilot.AccessibleDescription = null;
            this.txtDelPilot.AccessibleName = null;
            resources.ApplyResources(this.txtDelPilot, "txtDelPilot");
            this.txtDelPilot.BackgroundImage = null;
            this.txtDelPilot.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDelPilot.Font = null;
            this.txtDelPilot.Name = "txtDelPilot";
            this.txtDelPilot.ReadOnly = true;
            this.txtDelPilot.TabStop = false;
            this.toolTip1.SetToolTip(this.txtDelPilot, resources.GetString("txtDelPilot.ToolTip"));
            // 
            // label6
            // 
            this.label6.AccessibleDescription = null;
            this.label6.AccessibleName = null;
            resources.ApplyResources(this.label6, "label6");
            this.label6.Font = null;
            this.label6.Name = "label6";
            this.toolTip1.SetToolTip(this.label6, resources.GetString("label6.ToolTip"));
            // 
            // label7
            // 
            this.label7.AccessibleDescription = null;
            this.label7.AccessibleName = null;
            resources.ApplyResources(this.label7, "label7");
            this.label7.Font = null;
            this.label7.Name = "label7";
            this.toolTip1.SetToolTip(this.label7, resources.GetString("label7.ToolTip"));
            // 
            // label2
            // 
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.Black;
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label2.Font = null;
            this.label2.Name = "label2";
            this.toolTip1.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
            // 
            // txtDelFind
            // 
            this.txtDelFind.AccessibleDescription = null;
            this.txtDelFind.AccessibleName = null;
            resources.ApplyResources(this.txtDelFind, "txtDelFind");
            this.txtDelFind.BackgroundImage = null;
            this.txtDelFind.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDelFind.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtDelFind.Font = null;
            this.txtDelFind.Name = "txtDelFind";
            this.txtDelFind.RestrictionPattern = 0;
            this.toolTip1.SetToolTip(this.txtDelFind, resources.GetString("txtDelFind.ToolTip"));
            this.txtDelFind.TextChanged += new System.EventHandler(this.txtIndex_TextChanged);
            this.txtDelFind.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtIndex_KeyPress);
            // 
            // lblDelFind
            // 
            this.lblDelFind.AccessibleDescription = null;
            this.lblDelFind.AccessibleName = null;
            resources.ApplyResources(this.lblDelFind, "lblDelFind");
            this.lblDelFind.Font = null;
            this.lblDelFind.Name = "lblDelFind";
            this.toolTip1.SetToolTip(this.lblDelFind, resources.GetString("lblDelFind.ToolTip"));
            // 
            // lblDelHeder
            // 
            this.lblDelHeder.AccessibleDescription = null;
            this.lblDelHeder.AccessibleName = null;
            resources.ApplyResources(this.lblDelHeder, "lblDelHeder");
            this.lblDelHeder.Name = "lblDelHeder";
            this.toolTip1.SetToolTip(this.lblDelHeder, resources.GetString("lblDelHeder.ToolTip"));
            // 
            // btnDelNext
            // 
            this.btnDelNext.AccessibleDescription = null;
            this.btnDelNext.AccessibleName = null;
            resources.ApplyResources(this.btnDelNext, "btnDelNext");
            this.btnDelNext.BackgroundImage = null;
            this.btnDelNext.Font = null;
            this.btnDelNext.Name = "btnDelNext";
            this.toolTip1.SetToolTip(this.btnDelNext, resources.GetString("btnDelNext.ToolTip"));
            this.btnDelNext.UseVisualStyleBackColor = true;
            this.btnDelNext.Click += new System.EventHandler(this.btnNewShow_Click);
            // 
            // btnDelBack
            // 
            this.btnDelBack.AccessibleDescription = null;
            this.btnDelBack.AccessibleName = null;
            resources.ApplyResources(this.btnDelBack, "btnDelBack");
            this.btnDelBack.BackgroundImage = null;
            this.btnDelBack.Font = null;
            this.btnDelBack.Name = "btnDelBack";
            this.toolTip1.SetToolTip(this.btnDelBack, resources.GetString("btnDelBack.ToolTip"));
            this.btnDelBack.UseVisualStyleBackColor = true;
            this.btnDelBack.Click += new System.EventHandler(this.btnMenu_Click);
            // 
            // lblDelTitle
            // 
            this.lblDelTitle.AccessibleDescription = null;
            this.lblDelTitle.AccessibleName = null;
            resources.ApplyResources(this.lblDelTitle, "lblDelTitle");
            this.lblDelTitle.Font = null;
            this.lblDelTitle.Name = "lblDelTitle";
            this.toolTip1.SetToolTip(this.lblDelTitle, resources.GetString("lblDelTitle.ToolTip"));
            // 
            // lblDelCnt
            // 
            this.lblDelCnt.AccessibleDescription = null;
            this.lblDelCnt.AccessibleName = null;
            resources.ApplyResources(this.lblDelCnt, "lblDelCnt");
            this.lblDelCnt.Font = null;
            this.lblDelCnt.Name = "lblDelCnt";
            this.toolTip1.SetToolTip(this.lblDelCnt, resources.GetString("lblDelCnt.ToolTip"));
            // 
            // lblDelExplanation
            // 
            this.lblDelExplanation.AccessibleDescription = null;
            this.lblDelExplanation.AccessibleName = null;
            resources.ApplyResources(this.lblDelExplanation, "lblDelExplanation");
            this.lblDelExplanation.Font = null;
            this.lblDelExplanation.Name = "lblDelExplanation";
            this.toolTip1.SetToolTip(this.lblDelExplanation, resources.GetString("lblDelExplanation.ToolTip"));
            // 
            // dgvDel
            // 
            this.dgvDel.AccessibleDescription = null;
            this.dgvDel.AccessibleName = null;
            this.dgvDel.AllowUserToAddRows = false;
            this.dgvDel.AllowUserToDeleteRows = false;
            this.dgvDel.AllowUserToResizeColumns = false;
            this.dgvDel.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dgvDel, "dgvDel");
            this.dgvDel.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvDel.BackgroundImage = null;
            this.dgvDel.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDel.ColumnHeadersVisible = false;
            this.dgvDel.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.textboxRstColumn2});
            this.dgvDel.Font = null;
            this.dgvDel.InputType = 5;
            this.dgvDel.Name = "dgvDel";
            this.dgvDel.ReadOnly = true;
            this.dgvDel.RowHeadersVisible = false;
            this.dgvDel.RowTemplate.Height = 21;
            this.dgvDel.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvDel.ShowCellToolTips = false;
            this.toolTip1.SetToolTip(this.dgvDel, resources.GetString("dgvDel.ToolTip"));
            this.dgvDel.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvGroup_CellValueChanged);
            this.dgvDel.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvGroup_CellMouseEnter);
            // 
            // textboxRstColumn2
            // 
            resources.ApplyResources(this.textboxRstColumn2, "textboxRstColumn2");
            this.textboxRstColumn2.Name = "textboxRstColumn2";
            this.textboxRstColumn2.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn1
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            this.dataGridViewTextBoxColumn1.MaxInputLength = 8;
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // StationHuntingPlugin
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.tabWiz);
            this.KeyPreview = true;
            this.Name = "StationHuntingPlugin";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.Load += new System.EventHandler(this.Group_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Group_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Group_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Group_KeyDown);
            this.tabWiz.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.pnlNew.ResumeLayout(false);
            this.pnlNew.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvNew)).EndInit();
            this.tabPage3.ResumeLayout(false);
            this.pnlEdit.ResumeLayout(false);
            this.pnlEdit.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEdit)).EndInit();
            this.tabPage4.ResumeLayout(false);
            this.pnlDel.ResumeLayout(false);
            this.pnlDel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDel)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolTip toolTip1;
        public NORREVO.Common.Controls.ButtonEx btnEditWrite;
        public NORREVO.Common.Controls.ButtonEx btnEditRead;
        private System.Windows.Forms.Label lblNewHeder;
        private System.Windows.Forms.Button btnNewUp;
        private System.Windows.Forms.Button btnNewDown;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private MAT.Application.Group.GridGroup dgvNew;
        private System.Windows.Forms.TabControl tabWiz;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Panel pnlNew;
        private System.Windows.Forms.Button btnTopNew;
        private System.Windows.Forms.Label lblDel;
        private System.Windows.Forms.Label lblEdit;
        private System.Windows.Forms.Label lblNew;
        private System.Windows.Forms.Button btnTopDel;
        private System.Windows.Forms.Button btnTopEdit;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Panel pnlEdit;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.Panel pnlDel;
        private MAT.Application.Group.GridGroup dgvEdit;
        private MAT.Application.Group.GridGroup dgvDel;
        private System.Windows.Forms.Label lblNewExplanation;
        private System.Windows.Forms.Label lblNewTitle;
        private System.Windows.Forms.Button btnNewCLR;
        private System.Windows.Forms.Label lblEditTitle;
        private System.Windows.Forms.Label lblEditCnt;
        private System.Windows.Forms.Label lblEditExplanation;
        private System.Windows.Forms.Button btnEditCLR;
        private System.Windows.Forms.Button btnEditDown;
        private System.Windows.Forms.Button btnEditUp;
        private System.Windows.Forms.Label lblDelTitle;
        private System.Windows.Forms.Label lblDelCnt;
        private System.Windows.Forms.Label lblDelExplanation;
        private System.Windows.Forms.Button btnEditNext;
        private System.Windows.Forms.Button btnEditBack;
        private System.Windows.Forms.Button btnDelNext;
        private System.Windows.Forms.Button btnDelBack;
        private System.Windows.Forms.Button btnNewNext;
        private System.Windows.Forms.Button btnNewBack;
        private System.Windows.Forms.Label lblMenuExplanation;
        private System.Windows.Forms.Label lblMenuHeder;
        private System.Windows.Forms.Label lblEditHeder;
        private System.Windows.Forms.Label lblDelHeder;
        private System.Windows.Forms.Label lblEditFind;
        private System.Windows.Forms.Label lblDelFind;
        public NORREVO.Common.Controls.ButtonEx btnNewWrite;
        public NORREVO.Common.Controls.ButtonEx btnDelete;
        public NORREVO.Common.Controls.ButtonEx btnDelRead;
        private NORREVO.Controls.TextBoxRst txtEditFind;
        private NORREVO.Controls.TextBoxRst txtDelFind;
        private System.Windows.Forms.Label lblNewCnt;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cboNewGroup;
        private System.Windows.Forms.TextBox txtEditGroup;
        private System.Windows.Forms.TextBox txtEditPilot;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtDelGroup;
        private System.Windows.Forms.TextBox txtDelPilot;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private NORREVO.Controls.GridRestriction.TextboxRstColumn textboxRstColumn2;
        private NORREVO.Controls.GridRestriction.TextboxRstColumn Column1;
        private NORREVO.Controls.GridRestriction.TextboxRstColumn textboxRstColumn1;
        private System.Windows.Forms.Label lblNewNote;
    }
}

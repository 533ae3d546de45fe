namespace MAT.Application
{
    partial class CallPickupPlugin
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CallPickupPlugin));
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
            resources.ApplyResources(this.btnEditWrite, "btnEditWrite");
            this.btnEditWrite.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.btnEditWrite.FlatAppearance.BorderSize = 0;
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
            resources.ApplyResources(this.btnEditRead, "btnEditRead");
            this.btnEditRead.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.btnEditRead.FlatAppearance.BorderSize = 0;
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
            resources.ApplyResources(this.btnNewWrite, "btnNewWrite");
            this.btnNewWrite.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.btnNewWrite.FlatAppearance.BorderSize = 0;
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
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.btnDelete.FlatAppearance.BorderSize = 0;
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
            resources.ApplyResources(this.btnDelRead, "btnDelRead");
            this.btnDelRead.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.btnDelRead.FlatAppearance.BorderSize = 0;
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
            resources.ApplyResources(this.btnNewUp, "btnNewUp");
            this.btnNewUp.Image = global::MAT.Application.Properties.Resources.up;
            this.btnNewUp.Name = "btnNewUp";
            this.toolTip1.SetToolTip(this.btnNewUp, resources.GetString("btnNewUp.ToolTip"));
            this.btnNewUp.UseVisualStyleBackColor = true;
            this.btnNewUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnNewDown
            // 
            resources.ApplyResources(this.btnNewDown, "btnNewDown");
            this.btnNewDown.Image = global::MAT.Application.Properties.Resources.down;
            this.btnNewDown.Name = "btnNewDown";
            this.toolTip1.SetToolTip(this.btnNewDown, resources.GetString("btnNewDown.ToolTip"));
            this.btnNewDown.UseVisualStyleBackColor = true;
            this.btnNewDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnEditDown
            // 
            resources.ApplyResources(this.btnEditDown, "btnEditDown");
            this.btnEditDown.Image = global::MAT.Application.Properties.Resources.down;
            this.btnEditDown.Name = "btnEditDown";
            this.toolTip1.SetToolTip(this.btnEditDown, resources.GetString("btnEditDown.ToolTip"));
            this.btnEditDown.UseVisualStyleBackColor = true;
            this.btnEditDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnEditUp
            // 
            resources.ApplyResources(this.btnEditUp, "btnEditUp");
            this.btnEditUp.Image = global::MAT.Application.Properties.Resources.up;
            this.btnEditUp.Name = "btnEditUp";
            this.toolTip1.SetToolTip(this.btnEditUp, resources.GetString("btnEditUp.ToolTip"));
            this.btnEditUp.UseVisualStyleBackColor = true;
            this.btnEditUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // tabWiz
            // 
            this.tabWiz.Controls.Add(this.tabPage1);
            this.tabWiz.Controls.Add(this.tabPage2);
            this.tabWiz.Controls.Add(this.tabPage3);
            this.tabWiz.Controls.Add(this.tabPage4);
            resources.ApplyResources(this.tabWiz, "tabWiz");
            this.tabWiz.Name = "tabWiz";
            this.tabWiz.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.pnlMain);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.lblMenuExplanation);
            this.pnlMain.Controls.Add(this.lblMenuHeder);
            this.pnlMain.Controls.Add(this.lblDel);
            this.pnlMain.Controls.Add(this.lblEdit);
            this.pnlMain.Controls.Add(this.lblNew);
            this.pnlMain.Controls.Add(this.btnTopDel);
            this.pnlMain.Controls.Add(this.btnTopEdit);
            this.pnlMain.Controls.Add(this.btnTopNew);
            resources.ApplyResources(this.pnlMain, "pnlMain");
            this.pnlMain.Name = "pnlMain";
            // 
            // lblMenuExplanation
            // 
            resources.ApplyResources(this.lblMenuExplanation, "lblMenuExplanation");
            this.lblMenuExplanation.Name = "lblMenuExplanation";
            // 
            // lblMenuHeder
            // 
            resources.ApplyResources(this.lblMenuHeder, "lblMenuHeder");
            this.lblMenuHeder.Name = "lblMenuHeder";
            // 
            // lblDel
            // 
            resources.ApplyResources(this.lblDel, "lblDel");
            this.lblDel.Name = "lblDel";
            // 
            // lblEdit
            // 
            resources.ApplyResources(this.lblEdit, "lblEdit");
            this.lblEdit.Name = "lblEdit";
            // 
            // lblNew
            // 
            resources.ApplyResources(this.lblNew, "lblNew");
            this.lblNew.Name = "lblNew";
            // 
            // btnTopDel
            // 
            resources.ApplyResources(this.btnTopDel, "btnTopDel");
            this.btnTopDel.Name = "btnTopDel";
            this.btnTopDel.UseVisualStyleBackColor = true;
            this.btnTopDel.Click += new System.EventHandler(this.btnDelShow_Click);
            // 
            // btnTopEdit
            // 
            resources.ApplyResources(this.btnTopEdit, "btnTopEdit");
            this.btnTopEdit.Name = "btnTopEdit";
            this.btnTopEdit.UseVisualStyleBackColor = true;
            this.btnTopEdit.Click += new System.EventHandler(this.btnEditShow_Click);
            // 
            // btnTopNew
            // 
            resources.ApplyResources(this.btnTopNew, "btnTopNew");
            this.btnTopNew.Name = "btnTopNew";
            this.btnTopNew.UseVisualStyleBackColor = true;
            this.btnTopNew.Click += new System.EventHandler(this.btnNewShow_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.pnlNew);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // pnlNew
            // 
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
            resources.ApplyResources(this.pnlNew, "pnlNew");
            this.pnlNew.Name = "pnlNew";
            this.pnlNew.TabStop = true;
            // 
            // lblNewCnt
            // 
            resources.ApplyResources(this.lblNewCnt, "lblNewCnt");
            this.lblNewCnt.Name = "lblNewCnt";
            // 
            // btnNewNext
            // 
            resources.ApplyResources(this.btnNewNext, "btnNewNext");
            this.btnNewNext.Name = "btnNewNext";
            this.btnNewNext.UseVisualStyleBackColor = true;
            this.btnNewNext.Click += new System.EventHandler(this.btnEditShow_Click);
            // 
            // lblNewHeder
            // 
            resources.ApplyResources(this.lblNewHeder, "lblNewHeder");
            this.lblNewHeder.Name = "lblNewHeder";
            // 
            // btnNewBack
            // 
            resources.ApplyResources(this.btnNewBack, "btnNewBack");
            this.btnNewBack.Name = "btnNewBack";
            this.btnNewBack.UseVisualStyleBackColor = true;
            this.btnNewBack.Click += new System.EventHandler(this.btnMenu_Click);
            // 
            // lblNewTitle
            // 
            resources.ApplyResources(this.lblNewTitle, "lblNewTitle");
            this.lblNewTitle.Name = "lblNewTitle";
            // 
            // btnNewCLR
            // 
            resources.ApplyResources(this.btnNewCLR, "btnNewCLR");
            this.btnNewCLR.Name = "btnNewCLR";
            this.btnNewCLR.UseVisualStyleBackColor = true;
            this.btnNewCLR.Click += new System.EventHandler(this.btnCLR_Click);
            // 
            // lblNewExplanation
            // 
            resources.ApplyResources(this.lblNewExplanation, "lblNewExplanation");
            this.lblNewExplanation.Name = "lblNewExplanation";
            // 
            // dgvNew
            // 
            this.dgvNew.AllowDrop = true;
            this.dgvNew.AllowUserToAddRows = false;
            this.dgvNew.AllowUserToDeleteRows = false;
            this.dgvNew.AllowUserToResizeColumns = false;
            this.dgvNew.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dgvNew, "dgvNew");
            this.dgvNew.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvNew.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvNew.ColumnHeadersVisible = false;
            this.dgvNew.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1});
            this.dgvNew.InputType = NORREVO.Controls.DataGridView.GroupPluginDataGridView.PluginDataGridViewInputTypes.Station;
            this.dgvNew.Name = "dgvNew";
            this.dgvNew.RowHeadersVisible = false;
            this.dgvNew.RowTemplate.Height = 21;
            this.dgvNew.ShowCellToolTips = false;
            this.dgvNew.StandardEnter = true;
            this.dgvNew.StandardKey = true;
            this.dgvNew.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvGroup_CellValueChanged);
            this.dgvNew.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvGroup_CellMouseEnter);
            this.dgvNew.CellDragDrop += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvGroup_CellDragDrop);
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.Column1, "Column1");
            this.Column1.Name = "Column1";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.pnlEdit);
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // pnlEdit
            // 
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
            resources.ApplyResources(this.pnlEdit, "pnlEdit");
            this.pnlEdit.Name = "pnlEdit";
            this.pnlEdit.TabStop = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Black;
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Name = "label1";
            // 
            // txtEditFind
            // 
            this.txtEditFind.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtEditFind.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            resources.ApplyResources(this.txtEditFind, "txtEditFind");
            this.txtEditFind.Name = "txtEditFind";
            this.txtEditFind.RestrictionPattern = NORREVO.Controls.TextBoxRst.RestrictionPatterns.SPStationNO;
            this.txtEditFind.TextChanged += new System.EventHandler(this.txtIndex_TextChanged);
            this.txtEditFind.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtIndex_KeyPress);
            // 
            // lblEditFind
            // 
            resources.ApplyResources(this.lblEditFind, "lblEditFind");
            this.lblEditFind.Name = "lblEditFind";
            // 
            // lblEditHeder
            // 
            resources.ApplyResources(this.lblEditHeder, "lblEditHeder");
            this.lblEditHeder.Name = "lblEditHeder";
            // 
            // btnEditNext
            // 
            resources.ApplyResources(this.btnEditNext, "btnEditNext");
            this.btnEditNext.Name = "btnEditNext";
            this.btnEditNext.UseVisualStyleBackColor = true;
            this.btnEditNext.Click += new System.EventHandler(this.btnDelShow_Click);
            // 
            // btnEditBack
            // 
            resources.ApplyResources(this.btnEditBack, "btnEditBack");
            this.btnEditBack.Name = "btnEditBack";
            this.btnEditBack.UseVisualStyleBackColor = true;
            this.btnEditBack.Click += new System.EventHandler(this.btnMenu_Click);
            // 
            // lblEditTitle
            // 
            resources.ApplyResources(this.lblEditTitle, "lblEditTitle");
            this.lblEditTitle.Name = "lblEditTitle";
            // 
            // lblEditCnt
            // 
            resources.ApplyResources(this.lblEditCnt, "lblEditCnt");
            this.lblEditCnt.Name = "lblEditCnt";
            // 
            // lblEditExplanation
            // 
            resources.ApplyResources(this.lblEditExplanation, "lblEditExplanation");
            this.lblEditExplanation.Name = "lblEditExplanation";
            // 
            // btnEditCLR
            // 
            resources.ApplyResources(this.btnEditCLR, "btnEditCLR");
            this.btnEditCLR.Name = "btnEditCLR";
            this.btnEditCLR.UseVisualStyleBackColor = true;
            this.btnEditCLR.Click += new System.EventHandler(this.btnCLR_Click);
            // 
            // dgvEdit
            // 
            this.dgvEdit.AllowDrop = true;
            this.dgvEdit.AllowUserToAddRows = false;
            this.dgvEdit.AllowUserToDeleteRows = false;
            this.dgvEdit.AllowUserToResizeColumns = false;
            this.dgvEdit.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dgvEdit, "dgvEdit");
            this.dgvEdit.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvEdit.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvEdit.ColumnHeadersVisible = false;
            this.dgvEdit.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.textboxRstColumn1});
            this.dgvEdit.InputType = NORREVO.Controls.DataGridView.GroupPluginDataGridView.PluginDataGridViewInputTypes.Station;
            this.dgvEdit.Name = "dgvEdit";
            this.dgvEdit.RowHeadersVisible = false;
            this.dgvEdit.RowTemplate.Height = 21;
            this.dgvEdit.ShowCellToolTips = false;
            this.dgvEdit.StandardEnter = true;
            this.dgvEdit.StandardKey = true;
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
            this.tabPage4.Controls.Add(this.pnlDel);
            resources.ApplyResources(this.tabPage4, "tabPage4");
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // pnlDel
            // 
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
            resources.ApplyResources(this.pnlDel, "pnlDel");
            this.pnlDel.Name = "pnlDel";
            this.pnlDel.TabStop = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.Black;
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label2.Name = "label2";
            // 
            // txtDelFind
            // 
            this.txtDelFind.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDelFind.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            resources.ApplyResources(this.txtDelFind, "txtDelFind");
            this.txtDelFind.Name = "txtDelFind";
            this.txtDelFind.RestrictionPattern = NORREVO.Controls.TextBoxRst.RestrictionPatterns.SPStationNO;
            this.txtDelFind.TextChanged += new System.EventHandler(this.txtIndex_TextChanged);
            this.txtDelFind.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtIndex_KeyPress);
            // 
            // lblDelFind
            // 
            resources.ApplyResources(this.lblDelFind, "lblDelFind");
            this.lblDelFind.Name = "lblDelFind";
            // 
            // lblDelHeder
            // 
            resources.ApplyResources(this.lblDelHeder, "lblDelHeder");
            this.lblDelHeder.Name = "lblDelHeder";
            // 
            // btnDelNext
            // 
            resources.ApplyResources(this.btnDelNext, "btnDelNext");
            this.btnDelNext.Name = "btnDelNext";
            this.btnDelNext.UseVisualStyleBackColor = true;
            this.btnDelNext.Click += new System.EventHandler(this.btnNewShow_Click);
            // 
            // btnDelBack
            // 
            resources.ApplyResources(this.btnDelBack, "btnDelBack");
            this.btnDelBack.Name = "btnDelBack";
            this.btnDelBack.UseVisualStyleBackColor = true;
            this.btnDelBack.Click += new System.EventHandler(this.btnMenu_Click);
            // 
            // lblDelTitle
            // 
            resources.ApplyResources(this.lblDelTitle, "lblDelTitle");
            this.lblDelTitle.Name = "lblDelTitle";
            // 
            // lblDelCnt
            // 
            resources.ApplyResources(this.lblDelCnt, "lblDelCnt");
            this.lblDelCnt.Name = "lblDelCnt";
            // 
            // lblDelExplanation
            // 
            resources.ApplyResources(this.lblDelExplanation, "lblDelExplanation");
            this.lblDelExplanation.Name = "lblDelExplanation";
            // 
            // dgvDel
            // 
            this.dgvDel.AllowUserToAddRows = false;
            this.dgvDel.AllowUserToDeleteRows = false;
            this.dgvDel.AllowUserToResizeColumns = false;
            this.dgvDel.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dgvDel, "dgvDel");
            this.dgvDel.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvDel.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDel.ColumnHeadersVisible = false;
            this.dgvDel.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.textboxRstColumn2});
            this.dgvDel.InputType = NORREVO.Controls.DataGridView.GroupPluginDataGridView.PluginDataGridViewInputTypes.Master;
            this.dgvDel.Name = "dgvDel";
            this.dgvDel.ReadOnly = true;
            this.dgvDel.RowHeadersVisible = false;
            this.dgvDel.RowTemplate.Height = 21;
            this.dgvDel.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvDel.ShowCellToolTips = false;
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
            // CallPickupPlugin
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabWiz);
            this.KeyPreview = true;
            this.Name = "CallPickupPlugin";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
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
        public NORREVO.Common.Controls.ButtonEx btnEditWrite;
        public NORREVO.Common.Controls.ButtonEx btnEditRead;
        public NORREVO.Common.Controls.ButtonEx btnNewWrite;
        public NORREVO.Common.Controls.ButtonEx btnDelete;
        public NORREVO.Common.Controls.ButtonEx btnDelRead;
        private NORREVO.Controls.TextBoxRst txtEditFind;
        private NORREVO.Controls.TextBoxRst txtDelFind;
        private System.Windows.Forms.Label lblNewCnt;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private NORREVO.Controls.GridRestriction.TextboxRstColumn Column1;
        private NORREVO.Controls.GridRestriction.TextboxRstColumn textboxRstColumn1;
        private NORREVO.Controls.GridRestriction.TextboxRstColumn textboxRstColumn2;
        public System.Windows.Forms.Panel nowPagePanel;


    }
}

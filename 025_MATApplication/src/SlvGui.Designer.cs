namespace MAT.Application
{
    partial class SlvGui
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SlvGui));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tpSlvMenu = new System.Windows.Forms.TabPage();
            this.plSlvMenu = new System.Windows.Forms.Panel();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.btMenuVerify = new System.Windows.Forms.Button();
            this.btMenuLoad = new System.Windows.Forms.Button();
            this.btMenuSave = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.tpSave = new System.Windows.Forms.TabPage();
            this.plSave = new System.Windows.Forms.Panel();
            this.btSave = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.btSaveBack = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.cbSaveAreaName = new System.Windows.Forms.ComboBox();
            this.officeDataBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dataSet1 = new MAT.Application.DataSet1();
            this.txtSaveAreaNum = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.btSaveFileSelect = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.txtSaveOfficeName = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtSaveFileName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tpLoad = new System.Windows.Forms.TabPage();
            this.plLoad = new System.Windows.Forms.Panel();
            this.txtLoadDate = new System.Windows.Forms.TextBox();
            this.txtLoadOfficeName = new System.Windows.Forms.TextBox();
            this.txtLoadAreaName = new System.Windows.Forms.TextBox();
            this.txtLoadAreaNum = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.btLoadFileSelect = new System.Windows.Forms.Button();
            this.txtLoadFileName = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.btLoadBack = new System.Windows.Forms.Button();
            this.btLoad = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.tpVerify = new System.Windows.Forms.TabPage();
            this.plVerify = new System.Windows.Forms.Panel();
            this.lklbVerifyLogFile = new System.Windows.Forms.LinkLabel();
            this.lbVerifyResult = new System.Windows.Forms.Label();
            this.lbResultVerify = new System.Windows.Forms.Label();
            this.txtVerifyDate = new System.Windows.Forms.TextBox();
            this.txtVerifyOfficeName = new System.Windows.Forms.TextBox();
            this.txtVerifyAreaName = new System.Windows.Forms.TextBox();
            this.txtVerifyAreaNum = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.btVerifyFileSelect = new System.Windows.Forms.Button();
            this.txtVerifyFileName = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.btVerifyBack = new System.Windows.Forms.Button();
            this.btVerify = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.tabControl1.SuspendLayout();
            this.tpSlvMenu.SuspendLayout();
            this.plSlvMenu.SuspendLayout();
            this.tpSave.SuspendLayout();
            this.plSave.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.officeDataBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet1)).BeginInit();
            this.tpLoad.SuspendLayout();
            this.plLoad.SuspendLayout();
            this.tpVerify.SuspendLayout();
            this.plVerify.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tpSlvMenu);
            this.tabControl1.Controls.Add(this.tpSave);
            this.tabControl1.Controls.Add(this.tpLoad);
            this.tabControl1.Controls.Add(this.tpVerify);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.TabStop = false;
            // 
            // tpSlvMenu
            // 
            this.tpSlvMenu.Controls.Add(this.plSlvMenu);
            resources.ApplyResources(this.tpSlvMenu, "tpSlvMenu");
            this.tpSlvMenu.Name = "tpSlvMenu";
            this.tpSlvMenu.UseVisualStyleBackColor = true;
            // 
            // plSlvMenu
            // 
            resources.ApplyResources(this.plSlvMenu, "plSlvMenu");
            this.plSlvMenu.Controls.Add(this.label13);
            this.plSlvMenu.Controls.Add(this.label12);
            this.plSlvMenu.Controls.Add(this.label11);
            this.plSlvMenu.Controls.Add(this.btMenuVerify);
            this.plSlvMenu.Controls.Add(this.btMenuLoad);
            this.plSlvMenu.Controls.Add(this.btMenuSave);
            this.plSlvMenu.Controls.Add(this.label9);
            this.plSlvMenu.Controls.Add(this.label10);
            this.plSlvMenu.Name = "plSlvMenu";
            // 
            // label13
            // 
            this.label13.AutoEllipsis = true;
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // label12
            // 
            this.label12.AutoEllipsis = true;
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // label11
            // 
            this.label11.AutoEllipsis = true;
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // btMenuVerify
            // 
            resources.ApplyResources(this.btMenuVerify, "btMenuVerify");
            this.btMenuVerify.Name = "btMenuVerify";
            this.btMenuVerify.UseVisualStyleBackColor = true;
            this.btMenuVerify.Click += new System.EventHandler(this.button_Click);
            // 
            // btMenuLoad
            // 
            resources.ApplyResources(this.btMenuLoad, "btMenuLoad");
            this.btMenuLoad.Name = "btMenuLoad";
            this.btMenuLoad.UseVisualStyleBackColor = true;
            this.btMenuLoad.Click += new System.EventHandler(this.button_Click);
            // 
            // btMenuSave
            // 
            resources.ApplyResources(this.btMenuSave, "btMenuSave");
            this.btMenuSave.Name = "btMenuSave";
            this.btMenuSave.UseVisualStyleBackColor = true;
            this.btMenuSave.Click += new System.EventHandler(this.button_Click);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // tpSave
            // 
            this.tpSave.Controls.Add(this.plSave);
            resources.ApplyResources(this.tpSave, "tpSave");
            this.tpSave.Name = "tpSave";
            this.tpSave.UseVisualStyleBackColor = true;
            // 
            // plSave
            // 
            resources.ApplyResources(this.plSave, "plSave");
            this.plSave.Controls.Add(this.btSave);
            this.plSave.Controls.Add(this.label8);
            this.plSave.Controls.Add(this.btSaveBack);
            this.plSave.Controls.Add(this.label7);
            this.plSave.Controls.Add(this.cbSaveAreaName);
            this.plSave.Controls.Add(this.txtSaveAreaNum);
            this.plSave.Controls.Add(this.label6);
            this.plSave.Controls.Add(this.btSaveFileSelect);
            this.plSave.Controls.Add(this.label5);
            this.plSave.Controls.Add(this.txtSaveOfficeName);
            this.plSave.Controls.Add(this.label4);
            this.plSave.Controls.Add(this.txtSaveFileName);
            this.plSave.Controls.Add(this.label1);
            this.plSave.Name = "plSave";
            // 
            // btSave
            // 
            resources.ApplyResources(this.btSave, "btSave");
            this.btSave.Name = "btSave";
            this.btSave.UseVisualStyleBackColor = true;
            this.btSave.Click += new System.EventHandler(this.button_Click);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // btSaveBack
            // 
            resources.ApplyResources(this.btSaveBack, "btSaveBack");
            this.btSaveBack.Name = "btSaveBack";
            this.btSaveBack.UseVisualStyleBackColor = true;
            this.btSaveBack.Click += new System.EventHandler(this.button_Click);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // cbSaveAreaName
            // 
            this.cbSaveAreaName.DataSource = this.officeDataBindingSource;
            this.cbSaveAreaName.DisplayMember = "AreaName";
            this.cbSaveAreaName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSaveAreaName.FormattingEnabled = true;
            resources.ApplyResources(this.cbSaveAreaName, "cbSaveAreaName");
            this.cbSaveAreaName.Name = "cbSaveAreaName";
            this.cbSaveAreaName.ValueMember = "AreaNo";
            this.cbSaveAreaName.SelectionChangeCommitted += new System.EventHandler(this.cbAreaName_SelectionChangeCommitted);
            // 
            // officeDataBindingSource
            // 
            this.officeDataBindingSource.DataMember = "OfficeData";
            this.officeDataBindingSource.DataSource = this.dataSet1;
            // 
            // dataSet1
            // 
            this.dataSet1.DataSetName = "DataSet1";
            this.dataSet1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // txtSaveAreaNum
            // 
            this.txtSaveAreaNum.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.txtSaveAreaNum, "txtSaveAreaNum");
            this.txtSaveAreaNum.Name = "txtSaveAreaNum";
            this.txtSaveAreaNum.ReadOnly = true;
            this.toolTip1.SetToolTip(this.txtSaveAreaNum, resources.GetString("txtSaveAreaNum.ToolTip"));
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // btSaveFileSelect
            // 
            resources.ApplyResources(this.btSaveFileSelect, "btSaveFileSelect");
            this.btSaveFileSelect.Name = "btSaveFileSelect";
            this.toolTip1.SetToolTip(this.btSaveFileSelect, resources.GetString("btSaveFileSelect.ToolTip"));
            this.btSaveFileSelect.UseVisualStyleBackColor = true;
            this.btSaveFileSelect.Click += new System.EventHandler(this.button_Click);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // txtSaveOfficeName
            // 
            this.txtSaveOfficeName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.txtSaveOfficeName, "txtSaveOfficeName");
            this.txtSaveOfficeName.Name = "txtSaveOfficeName";
            this.toolTip1.SetToolTip(this.txtSaveOfficeName, resources.GetString("txtSaveOfficeName.ToolTip"));
            this.txtSaveOfficeName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSaveOfficeName_KeyPress);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // txtSaveFileName
            // 
            this.txtSaveFileName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.txtSaveFileName, "txtSaveFileName");
            this.txtSaveFileName.Name = "txtSaveFileName";
            this.txtSaveFileName.ReadOnly = true;
            this.txtSaveFileName.TabStop = false;
            this.txtSaveFileName.MouseHover += new System.EventHandler(this.txtSaveLoadVerifyFileName_MouseHover);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // tpLoad
            // 
            this.tpLoad.Controls.Add(this.plLoad);
            resources.ApplyResources(this.tpLoad, "tpLoad");
            this.tpLoad.Name = "tpLoad";
            this.tpLoad.UseVisualStyleBackColor = true;
            // 
            // plLoad
            // 
            resources.ApplyResources(this.plLoad, "plLoad");
            this.plLoad.Controls.Add(this.txtLoadDate);
            this.plLoad.Controls.Add(this.txtLoadOfficeName);
            this.plLoad.Controls.Add(this.txtLoadAreaName);
            this.plLoad.Controls.Add(this.txtLoadAreaNum);
            this.plLoad.Controls.Add(this.label20);
            this.plLoad.Controls.Add(this.label21);
            this.plLoad.Controls.Add(this.label19);
            this.plLoad.Controls.Add(this.label18);
            this.plLoad.Controls.Add(this.label17);
            this.plLoad.Controls.Add(this.label16);
            this.plLoad.Controls.Add(this.btLoadFileSelect);
            this.plLoad.Controls.Add(this.txtLoadFileName);
            this.plLoad.Controls.Add(this.label15);
            this.plLoad.Controls.Add(this.label14);
            this.plLoad.Controls.Add(this.btLoadBack);
            this.plLoad.Controls.Add(this.btLoad);
            this.plLoad.Controls.Add(this.label2);
            this.plLoad.Name = "plLoad";
            // 
            // txtLoadDate
            // 
            this.txtLoadDate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.txtLoadDate, "txtLoadDate");
            this.txtLoadDate.Name = "txtLoadDate";
            this.txtLoadDate.ReadOnly = true;
            this.txtLoadDate.TabStop = false;
            // 
            // txtLoadOfficeName
            // 
            this.txtLoadOfficeName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.txtLoadOfficeName, "txtLoadOfficeName");
            this.txtLoadOfficeName.Name = "txtLoadOfficeName";
            this.txtLoadOfficeName.ReadOnly = true;
            this.txtLoadOfficeName.TabStop = false;
            // 
            // txtLoadAreaName
            // 
            this.txtLoadAreaName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.txtLoadAreaName, "txtLoadAreaName");
            this.txtLoadAreaName.Name = "txtLoadAreaName";
            this.txtLoadAreaName.ReadOnly = true;
            this.txtLoadAreaName.TabStop = false;
            this.txtLoadAreaName.MouseHover += new System.EventHandler(this.txtLoadAreaName_MouseHover);
            // 
            // txtLoadAreaNum
            // 
            this.txtLoadAreaNum.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.txtLoadAreaNum, "txtLoadAreaNum");
            this.txtLoadAreaNum.Name = "txtLoadAreaNum";
            this.txtLoadAreaNum.ReadOnly = true;
            this.txtLoadAreaNum.TabStop = false;
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // btLoadFileSelect
            // 
            resources.ApplyResources(this.btLoadFileSelect, "btLoadFileSelect");
            this.btLoadFileSelect.Name = "btLoadFileSelect";
            this.toolTip1.SetToolTip(this.btLoadFileSelect, resources.GetString("btLoadFileSelect.ToolTip"));
            this.btLoadFileSelect.UseVisualStyleBackColor = true;
            this.btLoadFileSelect.Click += new System.EventHandler(this.button_Click);
            // 
            // txtLoadFileName
            // 
            this.txtLoadFileName.BackColor = System.Drawing.SystemColors.Control;
            this.txtLoadFileName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtLoadFileName.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.txtLoadFileName, "txtLoadFileName");
            this.txtLoadFileName.Name = "txtLoadFileName";
            this.txtLoadFileName.ReadOnly = true;
            this.txtLoadFileName.TabStop = false;
            this.txtLoadFileName.MouseHover += new System.EventHandler(this.txtSaveLoadVerifyFileName_MouseHover);
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // btLoadBack
            // 
            resources.ApplyResources(this.btLoadBack, "btLoadBack");
            this.btLoadBack.Name = "btLoadBack";
            this.btLoadBack.UseVisualStyleBackColor = true;
            this.btLoadBack.Click += new System.EventHandler(this.button_Click);
            // 
            // btLoad
            // 
            resources.ApplyResources(this.btLoad, "btLoad");
            this.btLoad.Name = "btLoad";
            this.btLoad.UseVisualStyleBackColor = true;
            this.btLoad.Click += new System.EventHandler(this.button_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // tpVerify
            // 
            this.tpVerify.Controls.Add(this.plVerify);
            resources.ApplyResources(this.tpVerify, "tpVerify");
            this.tpVerify.Name = "tpVerify";
            this.tpVerify.UseVisualStyleBackColor = true;
            // 
            // plVerify
            // 
            resources.ApplyResources(this.plVerify, "plVerify");
            this.plVerify.Controls.Add(this.lklbVerifyLogFile);
            this.plVerify.Controls.Add(this.lbVerifyResult);
            this.plVerify.Controls.Add(this.lbResultVerify);
            this.plVerify.Controls.Add(this.txtVerifyDate);
            this.plVerify.Controls.Add(this.txtVerifyOfficeName);
            this.plVerify.Controls.Add(this.txtVerifyAreaName);
            this.plVerify.Controls.Add(this.txtVerifyAreaNum);
            this.plVerify.Controls.Add(this.label23);
            this.plVerify.Controls.Add(this.label24);
            this.plVerify.Controls.Add(this.label25);
            this.plVerify.Controls.Add(this.label26);
            this.plVerify.Controls.Add(this.label27);
            this.plVerify.Controls.Add(this.label28);
            this.plVerify.Controls.Add(this.btVerifyFileSelect);
            this.plVerify.Controls.Add(this.txtVerifyFileName);
            this.plVerify.Controls.Add(this.label29);
            this.plVerify.Controls.Add(this.label22);
            this.plVerify.Controls.Add(this.btVerifyBack);
            this.plVerify.Controls.Add(this.btVerify);
            this.plVerify.Controls.Add(this.label3);
            this.plVerify.Name = "plVerify";
            // 
            // lklbVerifyLogFile
            // 
            this.lklbVerifyLogFile.AutoEllipsis = true;
            resources.ApplyResources(this.lklbVerifyLogFile, "lklbVerifyLogFile");
            this.lklbVerifyLogFile.Name = "lklbVerifyLogFile";
            this.lklbVerifyLogFile.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // lbVerifyResult
            // 
            this.lbVerifyResult.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.lbVerifyResult, "lbVerifyResult");
            this.lbVerifyResult.Name = "lbVerifyResult";
            // 
            // lbResultVerify
            // 
            resources.ApplyResources(this.lbResultVerify, "lbResultVerify");
            this.lbResultVerify.Name = "lbResultVerify";
            // 
            // txtVerifyDate
            // 
            this.txtVerifyDate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.txtVerifyDate, "txtVerifyDate");
            this.txtVerifyDate.Name = "txtVerifyDate";
            this.txtVerifyDate.ReadOnly = true;
            this.txtVerifyDate.TabStop = false;
            // 
            // txtVerifyOfficeName
            // 
            this.txtVerifyOfficeName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.txtVerifyOfficeName, "txtVerifyOfficeName");
            this.txtVerifyOfficeName.Name = "txtVerifyOfficeName";
            this.txtVerifyOfficeName.ReadOnly = true;
            this.txtVerifyOfficeName.TabStop = false;
            // 
            // txtVerifyAreaName
            // 
            this.txtVerifyAreaName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.txtVerifyAreaName, "txtVerifyAreaName");
            this.txtVerifyAreaName.Name = "txtVerifyAreaName";
            this.txtVerifyAreaName.ReadOnly = true;
            this.txtVerifyAreaName.TabStop = false;
            this.txtVerifyAreaName.MouseHover += new System.EventHandler(this.txtVerifyAreaName_MouseHover);
            // 
            // txtVerifyAreaNum
            // 
            this.txtVerifyAreaNum.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.txtVerifyAreaNum, "txtVerifyAreaNum");
            this.txtVerifyAreaNum.Name = "txtVerifyAreaNum";
            this.txtVerifyAreaNum.ReadOnly = true;
            this.txtVerifyAreaNum.TabStop = false;
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            // 
            // label26
            // 
            resources.ApplyResources(this.label26, "label26");
            this.label26.Name = "label26";
            // 
            // label27
            // 
            resources.ApplyResources(this.label27, "label27");
            this.label27.Name = "label27";
            // 
            // label28
            // 
            resources.ApplyResources(this.label28, "label28");
            this.label28.Name = "label28";
            // 
            // btVerifyFileSelect
            // 
            resources.ApplyResources(this.btVerifyFileSelect, "btVerifyFileSelect");
            this.btVerifyFileSelect.Name = "btVerifyFileSelect";
            this.toolTip1.SetToolTip(this.btVerifyFileSelect, resources.GetString("btVerifyFileSelect.ToolTip"));
            this.btVerifyFileSelect.UseVisualStyleBackColor = true;
            this.btVerifyFileSelect.Click += new System.EventHandler(this.button_Click);
            // 
            // txtVerifyFileName
            // 
            this.txtVerifyFileName.BackColor = System.Drawing.SystemColors.Control;
            this.txtVerifyFileName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtVerifyFileName.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.txtVerifyFileName, "txtVerifyFileName");
            this.txtVerifyFileName.Name = "txtVerifyFileName";
            this.txtVerifyFileName.ReadOnly = true;
            this.txtVerifyFileName.TabStop = false;
            this.txtVerifyFileName.MouseHover += new System.EventHandler(this.txtSaveLoadVerifyFileName_MouseHover);
            // 
            // label29
            // 
            resources.ApplyResources(this.label29, "label29");
            this.label29.Name = "label29";
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // btVerifyBack
            // 
            resources.ApplyResources(this.btVerifyBack, "btVerifyBack");
            this.btVerifyBack.Name = "btVerifyBack";
            this.btVerifyBack.UseVisualStyleBackColor = true;
            this.btVerifyBack.Click += new System.EventHandler(this.button_Click);
            // 
            // btVerify
            // 
            resources.ApplyResources(this.btVerify, "btVerify");
            this.btVerify.Name = "btVerify";
            this.btVerify.UseVisualStyleBackColor = true;
            this.btVerify.Click += new System.EventHandler(this.button_Click);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.DefaultExt = "syd";
            resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
            this.openFileDialog1.RestoreDirectory = true;
            // 
            // toolTip1
            // 
            this.toolTip1.IsBalloon = true;
            this.toolTip1.Popup += new System.Windows.Forms.PopupEventHandler(this.toolTip1_Popup);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "syd";
            resources.ApplyResources(this.saveFileDialog1, "saveFileDialog1");
            this.saveFileDialog1.OverwritePrompt = false;
            this.saveFileDialog1.RestoreDirectory = true;
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // SlvGui
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.KeyPreview = true;
            this.Name = "SlvGui";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SlvGui_FormClosing);
            this.Load += new System.EventHandler(this.SlvGui_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SlvGui_KeyDown);
            this.tabControl1.ResumeLayout(false);
            this.tpSlvMenu.ResumeLayout(false);
            this.plSlvMenu.ResumeLayout(false);
            this.plSlvMenu.PerformLayout();
            this.tpSave.ResumeLayout(false);
            this.plSave.ResumeLayout(false);
            this.plSave.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.officeDataBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet1)).EndInit();
            this.tpLoad.ResumeLayout(false);
            this.plLoad.ResumeLayout(false);
            this.plLoad.PerformLayout();
            this.tpVerify.ResumeLayout(false);
            this.plVerify.ResumeLayout(false);
            this.plVerify.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tpSave;
        private System.Windows.Forms.Panel plSave;
        private System.Windows.Forms.TabPage tpLoad;
        private System.Windows.Forms.Panel plLoad;
        private System.Windows.Forms.TabPage tpVerify;
        private System.Windows.Forms.Panel plVerify;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.TabPage tpSlvMenu;
        private System.Windows.Forms.Panel plSlvMenu;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button btMenuVerify;
        private System.Windows.Forms.Button btMenuLoad;
        private System.Windows.Forms.Button btMenuSave;
        private System.Windows.Forms.Button btLoadBack;
        private System.Windows.Forms.Button btLoad;
        private System.Windows.Forms.Button btVerifyBack;
        private System.Windows.Forms.Button btVerify;
        private DataSet1 dataSet1;
        private System.Windows.Forms.BindingSource officeDataBindingSource;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Button btLoadFileSelect;
        private System.Windows.Forms.TextBox txtLoadFileName;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtLoadDate;
        private System.Windows.Forms.TextBox txtLoadOfficeName;
        private System.Windows.Forms.TextBox txtLoadAreaName;
        private System.Windows.Forms.TextBox txtLoadAreaNum;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox txtVerifyDate;
        private System.Windows.Forms.TextBox txtVerifyOfficeName;
        private System.Windows.Forms.TextBox txtVerifyAreaName;
        private System.Windows.Forms.TextBox txtVerifyAreaNum;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Button btVerifyFileSelect;
        private System.Windows.Forms.TextBox txtVerifyFileName;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label lbVerifyResult;
        private System.Windows.Forms.Label lbResultVerify;
        private System.Windows.Forms.Button btSave;
        private System.Windows.Forms.Button btSaveBack;
        private System.Windows.Forms.ComboBox cbSaveAreaName;
        private System.Windows.Forms.TextBox txtSaveAreaNum;
        private System.Windows.Forms.Button btSaveFileSelect;
        private System.Windows.Forms.TextBox txtSaveOfficeName;
        private System.Windows.Forms.TextBox txtSaveFileName;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.LinkLabel lklbVerifyLogFile;
    }
}

using NORREVO;
using NORREVO.Common;

namespace MAT.Application
{
    partial class SystemDataConv
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SystemDataConv));
            this.tabWiz = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.pnlTOP = new System.Windows.Forms.Panel();
            this.label30 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.linkLabel4 = new System.Windows.Forms.LinkLabel();
            this.linkLabel3 = new System.Windows.Forms.LinkLabel();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.linkLabel2 = new System.Windows.Forms.LinkLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.lblMsg = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.pnlTarget = new System.Windows.Forms.Panel();
            this.linkLabel6 = new System.Windows.Forms.LinkLabel();
            this.label24 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.rdoSelect = new System.Windows.Forms.RadioButton();
            this.rdoAll = new System.Windows.Forms.RadioButton();
            this.clbCMD = new System.Windows.Forms.CheckedListBox();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.pnResult1 = new System.Windows.Forms.Panel();
            this.label11 = new System.Windows.Forms.Label();
            this.label49 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.lblOutputPath5 = new System.Windows.Forms.Label();
            this.lblPath2 = new System.Windows.Forms.Label();
            this.lnkRpt = new System.Windows.Forms.LinkLabel();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.label43 = new System.Windows.Forms.Label();
            this.lblErrlog3 = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.lblCovelog2 = new System.Windows.Forms.Label();
            this.label47 = new System.Windows.Forms.Label();
            this.lblOutputPath3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tabPage7 = new System.Windows.Forms.TabPage();
            this.pnlFolda = new System.Windows.Forms.Panel();
            this.lblPath = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.linkLabel5 = new System.Windows.Forms.LinkLabel();
            this.label20 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.lblOutputPath4 = new System.Windows.Forms.Label();
            this.txtPath = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.btnOutput = new System.Windows.Forms.Button();
            this.btnPath = new System.Windows.Forms.Button();
            this.tabPage8 = new System.Windows.Forms.TabPage();
            this.pnlProcess = new System.Windows.Forms.Panel();
            this.pnlProcesssub = new System.Windows.Forms.Panel();
            this.lblLoding = new System.Windows.Forms.Label();
            this.lblState = new System.Windows.Forms.Label();
            this.pgrState = new System.Windows.Forms.ProgressBar();
            this.tabPage9 = new System.Windows.Forms.TabPage();
            this.pnlReady = new System.Windows.Forms.Panel();
            this.lblCheck = new System.Windows.Forms.Label();
            this.pnlReadysub = new System.Windows.Forms.Panel();
            this.lblCheckCMD = new System.Windows.Forms.Label();
            this.lblOutputPath2 = new System.Windows.Forms.Label();
            this.lblPath1 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.pnlsub1 = new System.Windows.Forms.Panel();
            this.label40 = new System.Windows.Forms.Label();
            this.linkLabel8 = new System.Windows.Forms.LinkLabel();
            this.label39 = new System.Windows.Forms.Label();
            this.lblErrlog1 = new System.Windows.Forms.Label();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.pnlsub2 = new System.Windows.Forms.Panel();
            this.linkLabel7 = new System.Windows.Forms.LinkLabel();
            this.label37 = new System.Windows.Forms.Label();
            this.lblErrlog2 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.lblCovelog1 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.lblOutputPath1 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.tabPage10 = new System.Windows.Forms.TabPage();
            this.pnResult2 = new System.Windows.Forms.Panel();
            this.label54 = new System.Windows.Forms.Label();
            this.label53 = new System.Windows.Forms.Label();
            this.label51 = new System.Windows.Forms.Label();
            this.label61 = new System.Windows.Forms.Label();
            this.label60 = new System.Windows.Forms.Label();
            this.linkLabel9 = new System.Windows.Forms.LinkLabel();
            this.label57 = new System.Windows.Forms.Label();
            this.label58 = new System.Windows.Forms.Label();
            this.label59 = new System.Windows.Forms.Label();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.pnlBtn = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnConv = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnBack = new System.Windows.Forms.Button();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.lblTitle = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnHelp = new ImageButtonEx();
            this.tipFile = new System.Windows.Forms.ToolTip(this.components);
            this.tabWiz.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.pnlTOP.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.pnlTarget.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.pnResult1.SuspendLayout();
            this.tabPage7.SuspendLayout();
            this.pnlFolda.SuspendLayout();
            this.tabPage8.SuspendLayout();
            this.pnlProcess.SuspendLayout();
            this.tabPage9.SuspendLayout();
            this.pnlReady.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.pnlsub1.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.pnlsub2.SuspendLayout();
            this.tabPage10.SuspendLayout();
            this.pnResult2.SuspendLayout();
            this.pnlBtn.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabWiz
            // 
            this.tabWiz.Controls.Add(this.tabPage1);
            this.tabWiz.Controls.Add(this.tabPage2);
            this.tabWiz.Controls.Add(this.tabPage3);
            this.tabWiz.Controls.Add(this.tabPage4);
            this.tabWiz.Controls.Add(this.tabPage7);
            this.tabWiz.Controls.Add(this.tabPage8);
            this.tabWiz.Controls.Add(this.tabPage9);
            this.tabWiz.Controls.Add(this.tabPage5);
            this.tabWiz.Controls.Add(this.tabPage6);
            this.tabWiz.Controls.Add(this.tabPage10);
            resources.ApplyResources(this.tabWiz, "tabWiz");
            this.tabWiz.Name = "tabWiz";
            this.tabWiz.SelectedIndex = 0;
            this.tabWiz.TabStop = false;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.pnlTOP);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // pnlTOP
            // 
            this.pnlTOP.Controls.Add(this.label30);
            this.pnlTOP.Controls.Add(this.label6);
            this.pnlTOP.Controls.Add(this.linkLabel4);
            this.pnlTOP.Controls.Add(this.linkLabel3);
            this.pnlTOP.Controls.Add(this.label14);
            this.pnlTOP.Controls.Add(this.label13);
            this.pnlTOP.Controls.Add(this.label8);
            this.pnlTOP.Controls.Add(this.label7);
            this.pnlTOP.Controls.Add(this.label4);
            this.pnlTOP.Controls.Add(this.linkLabel2);
            this.pnlTOP.Controls.Add(this.label1);
            this.pnlTOP.Controls.Add(this.lblMsg);
            resources.ApplyResources(this.pnlTOP, "pnlTOP");
            this.pnlTOP.Name = "pnlTOP";
            // 
            // label30
            // 
            resources.ApplyResources(this.label30, "label30");
            this.label30.Name = "label30";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // linkLabel4
            // 
            resources.ApplyResources(this.linkLabel4, "linkLabel4");
            this.linkLabel4.Name = "linkLabel4";
            this.linkLabel4.TabStop = true;
            this.linkLabel4.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkHelp_LinkClicked);
            // 
            // linkLabel3
            // 
            resources.ApplyResources(this.linkLabel3, "linkLabel3");
            this.linkLabel3.Name = "linkLabel3";
            this.linkLabel3.TabStop = true;
            this.linkLabel3.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkHelp_LinkClicked);
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label7.Name = "label7";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label4.Name = "label4";
            // 
            // linkLabel2
            // 
            resources.ApplyResources(this.linkLabel2, "linkLabel2");
            this.linkLabel2.Name = "linkLabel2";
            this.linkLabel2.TabStop = true;
            this.linkLabel2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkHelp_LinkClicked);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label1.Name = "label1";
            // 
            // lblMsg
            // 
            resources.ApplyResources(this.lblMsg, "lblMsg");
            this.lblMsg.Name = "lblMsg";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.pnlTarget);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // pnlTarget
            // 
            this.pnlTarget.Controls.Add(this.linkLabel6);
            this.pnlTarget.Controls.Add(this.label24);
            this.pnlTarget.Controls.Add(this.label23);
            this.pnlTarget.Controls.Add(this.label22);
            this.pnlTarget.Controls.Add(this.label21);
            this.pnlTarget.Controls.Add(this.rdoSelect);
            this.pnlTarget.Controls.Add(this.rdoAll);
            this.pnlTarget.Controls.Add(this.clbCMD);
            resources.ApplyResources(this.pnlTarget, "pnlTarget");
            this.pnlTarget.Name = "pnlTarget";
            // 
            // linkLabel6
            // 
            resources.ApplyResources(this.linkLabel6, "linkLabel6");
            this.linkLabel6.Name = "linkLabel6";
            this.linkLabel6.TabStop = true;
            this.linkLabel6.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkHelp_LinkClicked);
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label23.Name = "label23";
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // rdoSelect
            // 
            resources.ApplyResources(this.rdoSelect, "rdoSelect");
            this.rdoSelect.Name = "rdoSelect";
            this.rdoSelect.UseVisualStyleBackColor = true;
            this.rdoSelect.CheckedChanged += new System.EventHandler(this.rdoSelect_CheckedChanged);
            // 
            // rdoAll
            // 
            resources.ApplyResources(this.rdoAll, "rdoAll");
            this.rdoAll.Checked = true;
            this.rdoAll.Name = "rdoAll";
            this.rdoAll.TabStop = true;
            this.rdoAll.UseVisualStyleBackColor = true;
            // 
            // clbCMD
            // 
            this.clbCMD.CheckOnClick = true;
            this.clbCMD.FormattingEnabled = true;
            this.clbCMD.Items.AddRange(new object[] {
            resources.GetString("clbCMD.Items"),
            resources.GetString("clbCMD.Items1"),
            resources.GetString("clbCMD.Items2"),
            resources.GetString("clbCMD.Items3"),
            resources.GetString("clbCMD.Items4"),
            resources.GetString("clbCMD.Items5"),
            resources.GetString("clbCMD.Items6")});
            resources.ApplyResources(this.clbCMD, "clbCMD");
            this.clbCMD.Name = "clbCMD";
            // 
            // tabPage3
            // 
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.pnResult1);
            resources.ApplyResources(this.tabPage4, "tabPage4");
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // pnResult1
            // 
            this.pnResult1.Controls.Add(this.label11);
            this.pnResult1.Controls.Add(this.label49);
            this.pnResult1.Controls.Add(this.label12);
            this.pnResult1.Controls.Add(this.label10);
            this.pnResult1.Controls.Add(this.lblOutputPath5);
            this.pnResult1.Controls.Add(this.lblPath2);
            this.pnResult1.Controls.Add(this.lnkRpt);
            this.pnResult1.Controls.Add(this.linkLabel1);
            this.pnResult1.Controls.Add(this.label43);
            this.pnResult1.Controls.Add(this.lblErrlog3);
            this.pnResult1.Controls.Add(this.label45);
            this.pnResult1.Controls.Add(this.lblCovelog2);
            this.pnResult1.Controls.Add(this.label47);
            this.pnResult1.Controls.Add(this.lblOutputPath3);
            this.pnResult1.Controls.Add(this.label2);
            resources.ApplyResources(this.pnResult1, "pnResult1");
            this.pnResult1.Name = "pnResult1";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // label49
            // 
            resources.ApplyResources(this.label49, "label49");
            this.label49.Name = "label49";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // lblOutputPath5
            // 
            this.lblOutputPath5.AutoEllipsis = true;
            resources.ApplyResources(this.lblOutputPath5, "lblOutputPath5");
            this.lblOutputPath5.Name = "lblOutputPath5";
            // 
            // lblPath2
            // 
            this.lblPath2.AutoEllipsis = true;
            resources.ApplyResources(this.lblPath2, "lblPath2");
            this.lblPath2.Name = "lblPath2";
            // 
            // lnkRpt
            // 
            this.lnkRpt.AutoEllipsis = true;
            resources.ApplyResources(this.lnkRpt, "lnkRpt");
            this.lnkRpt.Name = "lnkRpt";
            this.lnkRpt.TabStop = true;
            this.lnkRpt.UseMnemonic = false;
            this.lnkRpt.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkRpt_LinkClicked);
            // 
            // linkLabel1
            // 
            resources.ApplyResources(this.linkLabel1, "linkLabel1");
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.TabStop = true;
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkHelp_LinkClicked);
            // 
            // label43
            // 
            resources.ApplyResources(this.label43, "label43");
            this.label43.Name = "label43";
            // 
            // lblErrlog3
            // 
            this.lblErrlog3.AutoEllipsis = true;
            resources.ApplyResources(this.lblErrlog3, "lblErrlog3");
            this.lblErrlog3.Name = "lblErrlog3";
            // 
            // label45
            // 
            resources.ApplyResources(this.label45, "label45");
            this.label45.Name = "label45";
            // 
            // lblCovelog2
            // 
            this.lblCovelog2.AutoEllipsis = true;
            resources.ApplyResources(this.lblCovelog2, "lblCovelog2");
            this.lblCovelog2.Name = "lblCovelog2";
            // 
            // label47
            // 
            resources.ApplyResources(this.label47, "label47");
            this.label47.Name = "label47";
            // 
            // lblOutputPath3
            // 
            this.lblOutputPath3.AutoEllipsis = true;
            resources.ApplyResources(this.lblOutputPath3, "lblOutputPath3");
            this.lblOutputPath3.Name = "lblOutputPath3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // tabPage7
            // 
            this.tabPage7.Controls.Add(this.pnlFolda);
            resources.ApplyResources(this.tabPage7, "tabPage7");
            this.tabPage7.Name = "tabPage7";
            this.tabPage7.UseVisualStyleBackColor = true;
            // 
            // pnlFolda
            // 
            this.pnlFolda.Controls.Add(this.lblPath);
            this.pnlFolda.Controls.Add(this.label9);
            this.pnlFolda.Controls.Add(this.linkLabel5);
            this.pnlFolda.Controls.Add(this.label20);
            this.pnlFolda.Controls.Add(this.label19);
            this.pnlFolda.Controls.Add(this.label18);
            this.pnlFolda.Controls.Add(this.label17);
            this.pnlFolda.Controls.Add(this.label16);
            this.pnlFolda.Controls.Add(this.lblOutputPath4);
            this.pnlFolda.Controls.Add(this.txtPath);
            this.pnlFolda.Controls.Add(this.label15);
            this.pnlFolda.Controls.Add(this.label3);
            this.pnlFolda.Controls.Add(this.btnOutput);
            this.pnlFolda.Controls.Add(this.btnPath);
            resources.ApplyResources(this.pnlFolda, "pnlFolda");
            this.pnlFolda.Name = "pnlFolda";
            // 
            // lblPath
            // 
            resources.ApplyResources(this.lblPath, "lblPath");
            this.lblPath.Name = "lblPath";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // linkLabel5
            // 
            resources.ApplyResources(this.linkLabel5, "linkLabel5");
            this.linkLabel5.Name = "linkLabel5";
            this.linkLabel5.TabStop = true;
            this.linkLabel5.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkHelp_LinkClicked);
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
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
            this.label16.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label16.Name = "label16";
            // 
            // lblOutputPath4
            // 
            this.lblOutputPath4.AutoEllipsis = true;
            resources.ApplyResources(this.lblOutputPath4, "lblOutputPath4");
            this.lblOutputPath4.Name = "lblOutputPath4";
            // 
            // txtPath
            // 
            resources.ApplyResources(this.txtPath, "txtPath");
            this.txtPath.Name = "txtPath";
            this.txtPath.MouseHover += new System.EventHandler(this.txtPath_MouseHover);
            this.txtPath.TextChanged += new System.EventHandler(this.txtPath_TextChanged);
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // btnOutput
            // 
            resources.ApplyResources(this.btnOutput, "btnOutput");
            this.btnOutput.Name = "btnOutput";
            this.toolTip1.SetToolTip(this.btnOutput, resources.GetString("btnOutput.ToolTip"));
            this.btnOutput.UseVisualStyleBackColor = true;
            this.btnOutput.Click += new System.EventHandler(this.btnOutput_Click);
            // 
            // btnPath
            // 
            resources.ApplyResources(this.btnPath, "btnPath");
            this.btnPath.Name = "btnPath";
            this.toolTip1.SetToolTip(this.btnPath, resources.GetString("btnPath.ToolTip"));
            this.btnPath.UseVisualStyleBackColor = true;
            this.btnPath.Click += new System.EventHandler(this.btnPath_Click);
            // 
            // tabPage8
            // 
            this.tabPage8.Controls.Add(this.pnlProcess);
            resources.ApplyResources(this.tabPage8, "tabPage8");
            this.tabPage8.Name = "tabPage8";
            this.tabPage8.UseVisualStyleBackColor = true;
            // 
            // pnlProcess
            // 
            this.pnlProcess.Controls.Add(this.pnlProcesssub);
            this.pnlProcess.Controls.Add(this.lblLoding);
            this.pnlProcess.Controls.Add(this.lblState);
            this.pnlProcess.Controls.Add(this.pgrState);
            resources.ApplyResources(this.pnlProcess, "pnlProcess");
            this.pnlProcess.Name = "pnlProcess";
            // 
            // pnlProcesssub
            // 
            resources.ApplyResources(this.pnlProcesssub, "pnlProcesssub");
            this.pnlProcesssub.Name = "pnlProcesssub";
            // 
            // lblLoding
            // 
            resources.ApplyResources(this.lblLoding, "lblLoding");
            this.lblLoding.Name = "lblLoding";
            // 
            // lblState
            // 
            resources.ApplyResources(this.lblState, "lblState");
            this.lblState.Name = "lblState";
            // 
            // pgrState
            // 
            resources.ApplyResources(this.pgrState, "pgrState");
            this.pgrState.Name = "pgrState";
            this.pgrState.Step = 1;
            // 
            // tabPage9
            // 
            this.tabPage9.Controls.Add(this.pnlReady);
            resources.ApplyResources(this.tabPage9, "tabPage9");
            this.tabPage9.Name = "tabPage9";
            this.tabPage9.UseVisualStyleBackColor = true;
            // 
            // pnlReady
            // 
            this.pnlReady.Controls.Add(this.lblCheck);
            this.pnlReady.Controls.Add(this.pnlReadysub);
            this.pnlReady.Controls.Add(this.lblCheckCMD);
            this.pnlReady.Controls.Add(this.lblOutputPath2);
            this.pnlReady.Controls.Add(this.lblPath1);
            this.pnlReady.Controls.Add(this.label26);
            this.pnlReady.Controls.Add(this.label29);
            this.pnlReady.Controls.Add(this.label28);
            this.pnlReady.Controls.Add(this.label25);
            this.pnlReady.Controls.Add(this.label5);
            resources.ApplyResources(this.pnlReady, "pnlReady");
            this.pnlReady.Name = "pnlReady";
            // 
            // lblCheck
            // 
            this.lblCheck.AllowDrop = true;
            resources.ApplyResources(this.lblCheck, "lblCheck");
            this.lblCheck.BackColor = System.Drawing.Color.Transparent;
            this.lblCheck.Name = "lblCheck";
            // 
            // pnlReadysub
            // 
            resources.ApplyResources(this.pnlReadysub, "pnlReadysub");
            this.pnlReadysub.Name = "pnlReadysub";
            // 
            // lblCheckCMD
            // 
            resources.ApplyResources(this.lblCheckCMD, "lblCheckCMD");
            this.lblCheckCMD.Name = "lblCheckCMD";
            // 
            // lblOutputPath2
            // 
            this.lblOutputPath2.AutoEllipsis = true;
            resources.ApplyResources(this.lblOutputPath2, "lblOutputPath2");
            this.lblOutputPath2.Name = "lblOutputPath2";
            // 
            // lblPath1
            // 
            this.lblPath1.AutoEllipsis = true;
            resources.ApplyResources(this.lblPath1, "lblPath1");
            this.lblPath1.Name = "lblPath1";
            // 
            // label26
            // 
            resources.ApplyResources(this.label26, "label26");
            this.label26.Name = "label26";
            // 
            // label29
            // 
            resources.ApplyResources(this.label29, "label29");
            this.label29.Name = "label29";
            // 
            // label28
            // 
            resources.ApplyResources(this.label28, "label28");
            this.label28.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label28.Name = "label28";
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label25.Name = "label25";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.pnlsub1);
            resources.ApplyResources(this.tabPage5, "tabPage5");
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // pnlsub1
            // 
            this.pnlsub1.Controls.Add(this.label40);
            this.pnlsub1.Controls.Add(this.linkLabel8);
            this.pnlsub1.Controls.Add(this.label39);
            this.pnlsub1.Controls.Add(this.lblErrlog1);
            resources.ApplyResources(this.pnlsub1, "pnlsub1");
            this.pnlsub1.Name = "pnlsub1";
            // 
            // label40
            // 
            resources.ApplyResources(this.label40, "label40");
            this.label40.Name = "label40";
            // 
            // linkLabel8
            // 
            resources.ApplyResources(this.linkLabel8, "linkLabel8");
            this.linkLabel8.Name = "linkLabel8";
            this.linkLabel8.TabStop = true;
            this.linkLabel8.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkHelp_LinkClicked);
            // 
            // label39
            // 
            resources.ApplyResources(this.label39, "label39");
            this.label39.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label39.Name = "label39";
            // 
            // lblErrlog1
            // 
            this.lblErrlog1.AutoEllipsis = true;
            resources.ApplyResources(this.lblErrlog1, "lblErrlog1");
            this.lblErrlog1.Name = "lblErrlog1";
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.pnlsub2);
            resources.ApplyResources(this.tabPage6, "tabPage6");
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // pnlsub2
            // 
            this.pnlsub2.Controls.Add(this.linkLabel7);
            this.pnlsub2.Controls.Add(this.label37);
            this.pnlsub2.Controls.Add(this.lblErrlog2);
            this.pnlsub2.Controls.Add(this.label36);
            this.pnlsub2.Controls.Add(this.lblCovelog1);
            this.pnlsub2.Controls.Add(this.label34);
            this.pnlsub2.Controls.Add(this.lblOutputPath1);
            this.pnlsub2.Controls.Add(this.label27);
            resources.ApplyResources(this.pnlsub2, "pnlsub2");
            this.pnlsub2.Name = "pnlsub2";
            // 
            // linkLabel7
            // 
            resources.ApplyResources(this.linkLabel7, "linkLabel7");
            this.linkLabel7.Name = "linkLabel7";
            this.linkLabel7.TabStop = true;
            this.linkLabel7.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkHelp_LinkClicked);
            // 
            // label37
            // 
            resources.ApplyResources(this.label37, "label37");
            this.label37.Name = "label37";
            // 
            // lblErrlog2
            // 
            this.lblErrlog2.AutoEllipsis = true;
            resources.ApplyResources(this.lblErrlog2, "lblErrlog2");
            this.lblErrlog2.Name = "lblErrlog2";
            // 
            // label36
            // 
            resources.ApplyResources(this.label36, "label36");
            this.label36.Name = "label36";
            // 
            // lblCovelog1
            // 
            this.lblCovelog1.AutoEllipsis = true;
            resources.ApplyResources(this.lblCovelog1, "lblCovelog1");
            this.lblCovelog1.Name = "lblCovelog1";
            // 
            // label34
            // 
            resources.ApplyResources(this.label34, "label34");
            this.label34.Name = "label34";
            // 
            // lblOutputPath1
            // 
            this.lblOutputPath1.AutoEllipsis = true;
            resources.ApplyResources(this.lblOutputPath1, "lblOutputPath1");
            this.lblOutputPath1.Name = "lblOutputPath1";
            // 
            // label27
            // 
            resources.ApplyResources(this.label27, "label27");
            this.label27.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label27.Name = "label27";
            // 
            // tabPage10
            // 
            this.tabPage10.Controls.Add(this.pnResult2);
            resources.ApplyResources(this.tabPage10, "tabPage10");
            this.tabPage10.Name = "tabPage10";
            this.tabPage10.UseVisualStyleBackColor = true;
            // 
            // pnResult2
            // 
            this.pnResult2.Controls.Add(this.label54);
            this.pnResult2.Controls.Add(this.label53);
            this.pnResult2.Controls.Add(this.label51);
            this.pnResult2.Controls.Add(this.label61);
            this.pnResult2.Controls.Add(this.label60);
            this.pnResult2.Controls.Add(this.linkLabel9);
            this.pnResult2.Controls.Add(this.label57);
            this.pnResult2.Controls.Add(this.label58);
            this.pnResult2.Controls.Add(this.label59);
            resources.ApplyResources(this.pnResult2, "pnResult2");
            this.pnResult2.Name = "pnResult2";
            // 
            // label54
            // 
            resources.ApplyResources(this.label54, "label54");
            this.label54.Name = "label54";
            // 
            // label53
            // 
            resources.ApplyResources(this.label53, "label53");
            this.label53.Name = "label53";
            // 
            // label51
            // 
            resources.ApplyResources(this.label51, "label51");
            this.label51.Name = "label51";
            // 
            // label61
            // 
            resources.ApplyResources(this.label61, "label61");
            this.label61.Name = "label61";
            // 
            // label60
            // 
            resources.ApplyResources(this.label60, "label60");
            this.label60.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label60.Name = "label60";
            // 
            // linkLabel9
            // 
            resources.ApplyResources(this.linkLabel9, "linkLabel9");
            this.linkLabel9.Name = "linkLabel9";
            this.linkLabel9.TabStop = true;
            this.linkLabel9.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkHelp_LinkClicked);
            // 
            // label57
            // 
            resources.ApplyResources(this.label57, "label57");
            this.label57.Name = "label57";
            // 
            // label58
            // 
            resources.ApplyResources(this.label58, "label58");
            this.label58.Name = "label58";
            // 
            // label59
            // 
            resources.ApplyResources(this.label59, "label59");
            this.label59.Name = "label59";
            // 
            // pnlMain
            // 
            resources.ApplyResources(this.pnlMain, "pnlMain");
            this.pnlMain.Name = "pnlMain";
            // 
            // pnlBtn
            // 
            this.pnlBtn.Controls.Add(this.btnCancel);
            this.pnlBtn.Controls.Add(this.btnConv);
            this.pnlBtn.Controls.Add(this.btnClose);
            this.pnlBtn.Controls.Add(this.btnNext);
            this.pnlBtn.Controls.Add(this.btnBack);
            resources.ApplyResources(this.pnlBtn, "pnlBtn");
            this.pnlBtn.Name = "pnlBtn";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnConv
            // 
            resources.ApplyResources(this.btnConv, "btnConv");
            this.btnConv.Name = "btnConv";
            this.btnConv.UseVisualStyleBackColor = true;
            this.btnConv.Click += new System.EventHandler(this.btnConv_Click);
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnNext
            // 
            resources.ApplyResources(this.btnNext, "btnNext");
            this.btnNext.Name = "btnNext";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnBack
            // 
            resources.ApplyResources(this.btnBack, "btnBack");
            this.btnBack.Name = "btnBack";
            this.btnBack.UseVisualStyleBackColor = true;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.Name = "lblTitle";
            // 
            // toolTip1
            // 
            this.toolTip1.IsBalloon = true;
            // 
            // btnHelp
            // 
            this.btnHelp.BackColor = System.Drawing.Color.Transparent;
            this.btnHelp.BackgroundImage = null;
            this.btnHelp.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Image = global::MAT.Application.Properties.Resources.Help;
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.OverImage = null;
            this.btnHelp.PressedImage = null;
            this.toolTip1.SetToolTip(this.btnHelp, resources.GetString("btnHelp.ToolTip"));
            this.btnHelp.TranceKey = System.Drawing.Color.Empty;
            this.btnHelp.TrancePoint = new System.Drawing.Point(1, 1);
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // SystemDataConv
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.pnlBtn);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.tabWiz);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SystemDataConv";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SystemDataConv_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SystemDataConv_KeyDown);
            this.Load += new System.EventHandler(this.SystemDataConv_Load);
            this.tabWiz.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.pnlTOP.ResumeLayout(false);
            this.pnlTOP.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.pnlTarget.ResumeLayout(false);
            this.pnlTarget.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.pnResult1.ResumeLayout(false);
            this.pnResult1.PerformLayout();
            this.tabPage7.ResumeLayout(false);
            this.pnlFolda.ResumeLayout(false);
            this.pnlFolda.PerformLayout();
            this.tabPage8.ResumeLayout(false);
            this.pnlProcess.ResumeLayout(false);
            this.pnlProcess.PerformLayout();
            this.tabPage9.ResumeLayout(false);
            this.pnlReady.ResumeLayout(false);
            this.pnlReady.PerformLayout();
            this.tabPage5.ResumeLayout(false);
            this.pnlsub1.ResumeLayout(false);
            this.pnlsub1.PerformLayout();
            this.tabPage6.ResumeLayout(false);
            this.pnlsub2.ResumeLayout(false);
            this.pnlsub2.PerformLayout();
            this.tabPage10.ResumeLayout(false);
            this.pnResult2.ResumeLayout(false);
            this.pnResult2.PerformLayout();
            this.pnlBtn.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TabControl tabWiz;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Panel pnlFolda;
        private System.Windows.Forms.Label lblPath;
        private System.Windows.Forms.Button btnPath;
        private System.Windows.Forms.Panel pnlTarget;
        private System.Windows.Forms.CheckedListBox clbCMD;
        private System.Windows.Forms.RadioButton rdoSelect;
        private System.Windows.Forms.RadioButton rdoAll;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.Panel pnResult1;
        private System.Windows.Forms.Panel pnlProcess;
        private System.Windows.Forms.Label lblState;
        private System.Windows.Forms.ProgressBar pgrState;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Panel pnlBtn;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnBack;
        private System.Windows.Forms.TabPage tabPage7;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnOutput;
        private System.Windows.Forms.TabPage tabPage8;
        private System.Windows.Forms.TabPage tabPage9;
        private System.Windows.Forms.Panel pnlTOP;
        private System.Windows.Forms.Label lblMsg;
        private System.Windows.Forms.Panel pnlReady;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.Label lblLoding;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.LinkLabel linkLabel2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.LinkLabel linkLabel4;
        private System.Windows.Forms.LinkLabel linkLabel3;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label lblOutputPath4;
        private System.Windows.Forms.TextBox txtPath;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.LinkLabel linkLabel5;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.LinkLabel linkLabel6;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label lblCheckCMD;
        private System.Windows.Forms.Label lblOutputPath2;
        private System.Windows.Forms.Label lblPath1;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.LinkLabel linkLabel8;
        private System.Windows.Forms.Label lblErrlog1;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Panel pnlProcesssub;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.Panel pnlsub1;
        private System.Windows.Forms.TabPage tabPage6;
        private System.Windows.Forms.Panel pnlsub2;
        private System.Windows.Forms.Panel pnlReadysub;
        private System.Windows.Forms.LinkLabel linkLabel7;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label lblErrlog2;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label lblCovelog1;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label lblOutputPath1;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.Label lblErrlog3;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.Label lblCovelog2;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.Label lblOutputPath3;
        private System.Windows.Forms.TabPage tabPage10;
        private System.Windows.Forms.Panel pnResult2;
        private System.Windows.Forms.LinkLabel linkLabel9;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.Label label58;
        private System.Windows.Forms.Label label59;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.Label label61;
        private System.Windows.Forms.Label label60;
        private System.Windows.Forms.Button btnConv;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lblCheck;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.LinkLabel lnkRpt;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label lblOutputPath5;
        private System.Windows.Forms.Label lblPath2;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ToolTip toolTip1;
        private ImageButtonEx btnHelp;
        private System.Windows.Forms.ToolTip tipFile;
    }
}

/*
 * Holds the designer half of the form. Each of the three typed data sets is bound through a
 * BindingSource to its grid, and the file declares the schedule grid's twelve columns, the buttons
 * and checkboxes, and the event wiring set up in InitializeComponent. The read, fill and apply
 * buttons share btnSch_Click, and the schedule grid's CellContentClick, CellEndEdit and
 * EditingControlShowing events drive the edit dialogs. The flag enums at the end carry read, write
 * and input-check results between the methods of the main file.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using System.Drawing;
using NORREVO;
using NORREVO.Common;
using NORREVO.Common.Controls;
using MAT.Application;
using MAT.Application.Properties;
using MAT.Cygnus;
using Grid;

namespace MAT.Application
{
    partial class ProgUpOnline
    {
        #region Variable
        /// <summary>
        /// Bound to dtGrdViSch through ScheduleBindingSource on DatTblUnitInfo. SetdatSetSchedule1
        /// fills it, and the connect and disconnect handlers clear it.
        /// </summary>
        private DatSetSchedule datSetSchedule1;
        /// <summary>
        /// Backs the history grid through HistBindingSource. SetHistoryToDataTable adds its rows,
        /// and the history button clears them first.
        /// </summary>
        private DatSetHist datSetHist1;
        /// <summary>
        /// Backs the version grid. SetDataRowToConfirmataTable adds its rows, and GetProgVersion
        /// clears them and removes the sort.
        /// </summary>
        private DatSetConfirm datSetConfirm1;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The label-button editing control of the cell being edited. It is stored in
        /// EditingControlShowing and unsubscribed in CellEndEdit.
        /// </summary>
        private LabelBtnEditingControlEx labelEditCtrl;

        // スケジューリング情報取得指令発行フラグ
        private bool scheReadClickedOnce = false;


        #endregion

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the components container, which owns the binding sources and the tooltip
            // created in InitializeComponent.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。この部分の内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProgUpOnline));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.dtGrdViSch = new System.Windows.Forms.DataGridView();
            this.unitDataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ftpInfoDataGridViewTextBoxColumn = new Grid.LabelBtnColumnEx();
            this.upDateDataGridViewTextBoxColumn = new Grid.LabelBtnColumnEx();
            this.chgDateDataGridViewTextBoxColumn = new Grid.LabelBtnColumnEx();
            this.folderDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewLinkColumn();
            this.ftpPortDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ftpUserDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ftpPasswordDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.innerFtpDataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.folder_for_sydDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hideUnitNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dualCpu = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ScheduleBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.datSetSchedule1 = new DatSetSchedule();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnExSchApply = new NORREVO.Common.Controls.ButtonEx();
            this.btnExSchRead = new NORREVO.Common.Controls.ButtonEx();
            this.cbxUnit01stby = new System.Windows.Forms.CheckBox();
            this.grpBoxSchFill = new System.Windows.Forms.GroupBox();
            this.cbxFillChgDate = new System.Windows.Forms.CheckBox();
            this.cbxFillUpgrdDate = new System.Windows.Forms.CheckBox();
            this.cbxFillFtpInfo = new System.Windows.Forms.CheckBox();
            this.lblTimeInterval = new System.Windows.Forms.Label();
            this.txtTimeInterval = new System.Windows.Forms.TextBox();
            this.lblRadioChgExplain = new System.Windows.Forms.Label();
            this.lblRadioUpgdExplain = new System.Windows.Forms.Label();
            this.lblRadioFtpExplain = new System.Windows.Forms.Label();
            this.btnSchFill = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblSchExplain = new System.Windows.Forms.Label();
            this.lblShcProcedure = new System.Windows.Forms.Label();
            this.tabCtrlMain = new System.Windows.Forms.TabControl();
            this.tabPgScheduling = new System.Windows.Forms.TabPage();
            this.tabPgHistory = new System.Windows.Forms.TabPage();
            this.btnExHistRead = new NORREVO.Common.Controls.ButtonEx();
            this.dtGrdViHist = new System.Windows.Forms.DataGridView();
            this.unitDataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.kindDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dateDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.resultDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.HistBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.datSetHist1 = new DatSetHist();
            this.tabPgConfirm = new System.Windows.Forms.TabPage();
            this.btnExCfirmRead = new NORREVO.Common.Controls.ButtonEx();
            this.dtGrdViCfirm = new System.Windows.Forms.DataGridView();
            this.unitDataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.activeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.standbyupgradeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.standbyoutdateDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ConfirmBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.datSetConfirm1 = new DatSetConfirm();
            this.lblTitle = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtGrdViSch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ScheduleBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.datSetSchedule1)).BeginInit();
            this.panel2.SuspendLayout();
            this.grpBoxSchFill.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabCtrlMain.SuspendLayout();
            this.tabPgScheduling.SuspendLayout();
            this.tabPgHistory.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtGrdViHist)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HistBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.datSetHist1)).BeginInit();
            this.tabPgConfirm.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtGrdViCfirm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ConfirmBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.datSetConfirm1)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.tableLayoutPanel1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.panel1);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.dtGrdViSch, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.grpBoxSchFill, 0, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // dtGrdViSch
            // 
            this.dtGrdViSch.AllowUserToAddRows = false;
            this.dtGrdViSch.AllowUserToDeleteRows = false;
            this.dtGrdViSch.AllowUserToResizeRows = false;
            this.dtGrdViSch.AutoGenerateColumns = false;
            this.dtGrdViSch.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dtGrdViSch.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.unitDataGridViewTextBoxColumn3,
            this.ftpInfoDataGridViewTextBoxColumn,
            this.upDateDataGridViewTextBoxColumn,
            this.chgDateDataGridViewTextBoxColumn,
            this.folderDataGridViewTextBoxColumn,
            this.ftpPortDataGridViewTextBoxColumn,
            this.ftpUserDataGridViewTextBoxColumn,
            this.ftpPasswordDataGridViewTextBoxColumn,
            this.innerFtpDataGridViewCheckBoxColumn,
            this.folder_for_sydDataGridViewTextBoxColumn,
            this.hideUnitNo,
            this.dualCpu});
            this.dtGrdViSch.DataSource = this.ScheduleBindingSource;
            resources.ApplyResources(this.dtGrdViSch, "dtGrdViSch");
            this.dtGrdViSch.MinimumSize = new System.Drawing.Size(0, 80);
            this.dtGrdViSch.Name = "dtGrdViSch";
            this.dtGrdViSch.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dtGrdViSch.RowTemplate.Height = 21;
            this.dtGrdViSch.StandardTab = true;
            this.dtGrdViSch.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dtGrdViSch_CellContentClick);
            this.dtGrdViSch.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dtGrdViSch_CellEndEdit);
            this.dtGrdViSch.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dtGrdViSch_EditingControlShowing);
            // 
            // unitDataGridViewTextBoxColumn3
            // 
            this.unitDataGridViewTextBoxColumn3.DataPropertyName = "unit";
            resources.ApplyResources(this.unitDataGridViewTextBoxColumn3, "unitDataGridViewTextBoxColumn3");
            this.unitDataGridViewTextBoxColumn3.Name = "unitDataGridViewTextBoxColumn3";
            this.unitDataGridViewTextBoxColumn3.ReadOnly = true;
            this.unitDataGridViewTextBoxColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ftpInfoDataGridViewTextBoxColumn
            // 
            this.ftpInfoDataGridViewTextBoxColumn.DataPropertyName = "ftpInfo";
            resources.ApplyResources(this.ftpInfoDataGridViewTextBoxColumn, "ftpInfoDataGridViewTextBoxColumn");
            this.ftpInfoDataGridViewTextBoxColumn.Name = "ftpInfoDataGridViewTextBoxColumn";
            this.ftpInfoDataGridViewTextBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // upDateDataGridViewTextBoxColumn
            // 
            this.upDateDataGridViewTextBoxColumn.DataPropertyName = "upDate";
            resources.ApplyResources(this.upDateDataGridViewTextBoxColumn, "upDateDataGridViewTextBoxColumn");
            this.upDateDataGridViewTextBoxColumn.Name = "upDateDataGridViewTextBoxColumn";
            this.upDateDataGridViewTextBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // chgDateDataGridViewTextBoxColumn
            // 
            this.chgDateDataGridViewTextBoxColumn.DataPropertyName = "chgDate";
            resources.ApplyResources(this.chgDateDataGridViewTextBoxColumn, "chgDateDataGridViewTextBoxColumn");
            this.chgDateDataGridViewTextBoxColumn.Name = "chgDateDataGridViewTextBoxColumn";
            this.chgDateDataGridViewTextBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // folderDataGridViewTextBoxColumn
            // 
            this.folderDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.folderDataGridViewTextBoxColumn.DataPropertyName = "folder";
            resources.ApplyResources(this.folderDataGridViewTextBoxColumn, "folderDataGridViewTextBoxColumn");
            this.folderDataGridViewTextBoxColumn.Name = "folderDataGridViewTextBoxColumn";
            this.folderDataGridViewTextBoxColumn.ReadOnly = true;
            this.folderDataGridViewTextBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // ftpPortDataGridViewTextBoxColumn
            // 
            this.ftpPortDataGridViewTextBoxColumn.DataPropertyName = "ftpPort";
            resources.ApplyResources(this.ftpPortDataGridViewTextBoxColumn, "ftpPortDataGridViewTextBoxColumn");
            this.ftpPortDataGridViewTextBoxColumn.Name = "ftpPortDataGridViewTextBoxColumn";
            this.ftpPortDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ftpUserDataGridViewTextBoxColumn
            // 
            this.ftpUserDataGridViewTextBoxColumn.DataPropertyName = "ftpUser";
            resources.ApplyResources(this.ftpUserDataGridViewTextBoxColumn, "ftpUserDataGridViewTextBoxColumn");
            this.ftpUserDataGridViewTextBoxColumn.Name = "ftpUserDataGridViewTextBoxColumn";
            this.ftpUserDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ftpPasswordDataGridViewTextBoxColumn
            // 
            this.ftpPasswordDataGridViewTextBoxColumn.DataPropertyName = "ftpPassword";
            resources.ApplyResources(this.ftpPasswordDataGridViewTextBoxColumn, "ftpPasswordDataGridViewTextBoxColumn");
            this.ftpPasswordDataGridViewTextBoxColumn.Name = "ftpPasswordDataGridViewTextBoxColumn";
            this.ftpPasswordDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // innerFtpDataGridViewCheckBoxColumn
            // 
            this.innerFtpDataGridViewCheckBoxColumn.DataPropertyName = "innerFtp";
            resources.ApplyResources(this.innerFtpDataGridViewCheckBoxColumn, "innerFtpDataGridViewCheckBoxColumn");
            this.innerFtpDataGridViewCheckBoxColumn.Name = "innerFtpDataGridViewCheckBoxColumn";
            this.innerFtpDataGridViewCheckBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // folder_for_sydDataGridViewTextBoxColumn
            // 
            this.folder_for_sydDataGridViewTextBoxColumn.DataPropertyName = "folder_for_syd";
            resources.ApplyResources(this.folder_for_sydDataGridViewTextBoxColumn, "folder_for_sydDataGridViewTextBoxColumn");
            this.folder_for_sydDataGridViewTextBoxColumn.Name = "folder_for_sydDataGridViewTextBoxColumn";
            this.folder_for_sydDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // hideUnitNo
            // 
            this.hideUnitNo.DataPropertyName = "hideUnitNo";
            resources.ApplyResources(this.hideUnitNo, "hideUnitNo");
            this.hideUnitNo.Name = "hideUnitNo";
            // 
            // dualCpu
            // 
            this.dualCpu.DataPropertyName = "dualCpu";
            resources.ApplyResources(this.dualCpu, "dualCpu");
            this.dualCpu.Name = "dualCpu";
            // 
            // ScheduleBindingSource
            // 
            this.ScheduleBindingSource.DataMember = "DatTblUnitInfo";
            this.ScheduleBindingSource.DataSource = this.datSetSchedule1;
            // 
            // datSetSchedule1
            // 
            this.datSetSchedule1.DataSetName = "DatSetSchedule";
            this.datSetSchedule1.Locale = new System.Globalization.CultureInfo("");
            this.datSetSchedule1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnExSchApply);
            this.panel2.Controls.Add(this.btnExSchRead);
            this.panel2.Controls.Add(this.cbxUnit01stby);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // btnExSchApply
            // 
            resources.ApplyResources(this.btnExSchApply, "btnExSchApply");
            this.btnExSchApply.FlatAppearance.BorderSize = 0;
            this.btnExSchApply.Name = "btnExSchApply";
            this.toolTip1.SetToolTip(this.btnExSchApply, resources.GetString("btnExSchApply.ToolTip"));
            this.btnExSchApply.UseVisualStyleBackColor = true;
            this.btnExSchApply.Click += new System.EventHandler(this.btnSch_Click);
            // 
            // btnExSchRead
            // 
            resources.ApplyResources(this.btnExSchRead, "btnExSchRead");
            this.btnExSchRead.FlatAppearance.BorderSize = 0;
            this.btnExSchRead.Name = "btnExSchRead";
            this.toolTip1.SetToolTip(this.btnExSchRead, resources.GetString("btnExSchRead.ToolTip"));
            this.btnExSchRead.UseVisualStyleBackColor = true;
            this.btnExSchRead.Click += new System.EventHandler(this.btnSch_Click);
            // 
            // cbxUnit01stby
            // 
            resources.ApplyResources(this.cbxUnit01stby, "cbxUnit01stby");
            this.cbxUnit01stby.Name = "cbxUnit01stby";
            this.cbxUnit01stby.UseVisualStyleBackColor = true;
            this.cbxUnit01stby.CheckedChanged += new System.EventHandler(this.cbxUnit01stby_CheckedChanged);
            // 
            // grpBoxSchFill
            // 
            this.grpBoxSchFill.Controls.Add(this.cbxFillChgDate);
            this.grpBoxSchFill.Controls.Add(this.cbxFillUpgrdDate);
            this.grpBoxSchFill.Controls.Add(this.cbxFillFtpInfo);
            this.grpBoxSchFill.Controls.Add(this.lblTimeInterval);
            this.grpBoxSchFill.Controls.Add(this.txtTimeInterval);
            this.grpBoxSchFill.Controls.Add(this.lblRadioChgExplain);
            this.grpBoxSchFill.Controls.Add(this.lblRadioUpgdExplain);
            this.grpBoxSchFill.Controls.Add(this.lblRadioFtpExplain);
            this.grpBoxSchFill.Controls.Add(this.btnSchFill);
            resources.ApplyResources(this.grpBoxSchFill, "grpBoxSchFill");
            this.grpBoxSchFill.ForeColor = System.Drawing.SystemColors.ControlText;
            this.grpBoxSchFill.Name = "grpBoxSchFill";
            this.grpBoxSchFill.TabStop = false;
            // 
            // cbxFillChgDate
            // 
            resources.ApplyResources(this.cbxFillChgDate, "cbxFillChgDate");
            this.cbxFillChgDate.Name = "cbxFillChgDate";
            this.cbxFillChgDate.UseVisualStyleBackColor = true;
            // 
            // cbxFillUpgrdDate
            // 
            resources.ApplyResources(this.cbxFillUpgrdDate, "cbxFillUpgrdDate");
            this.cbxFillUpgrdDate.Name = "cbxFillUpgrdDate";
            this.cbxFillUpgrdDate.UseVisualStyleBackColor = true;
            // 
            // cbxFillFtpInfo
            // 
            resources.ApplyResources(this.cbxFillFtpInfo, "cbxFillFtpInfo");
            this.cbxFillFtpInfo.Name = "cbxFillFtpInfo";
            this.cbxFillFtpInfo.UseVisualStyleBackColor = true;
            // 
            // lblTimeInterval
            // 
            resources.ApplyResources(this.lblTimeInterval, "lblTimeInterval");
            this.lblTimeInterval.Name = "lblTimeInterval";
            // 
            // txtTimeInterval
            // 
            this.txtTimeInterval.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.txtTimeInterval, "txtTimeInterval");
            this.txtTimeInterval.Name = "txtTimeInterval";
            this.toolTip1.SetToolTip(this.txtTimeInterval, resources.GetString("txtTimeInterval.ToolTip"));
            this.txtTimeInterval.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtTimeInterval_KeyDown);
            // 
            // lblRadioChgExplain
            // 
            resources.ApplyResources(this.lblRadioChgExplain, "lblRadioChgExplain");
            this.lblRadioChgExplain.Name = "lblRadioChgExplain";
            // 
            // lblRadioUpgdExplain
            // 
            resources.ApplyResources(this.lblRadioUpgdExplain, "lblRadioUpgdExplain");
            this.lblRadioUpgdExplain.Name = "lblRadioUpgdExplain";
            // 
            // lblRadioFtpExplain
            // 
            resources.ApplyResources(this.lblRadioFtpExplain, "lblRadioFtpExplain");
            this.lblRadioFtpExplain.Name = "lblRadioFtpExplain";
            // 
            // btnSchFill
            // 
            resources.ApplyResources(this.btnSchFill, "btnSchFill");
            this.btnSchFill.Name = "btnSchFill";
            this.btnSchFill.UseVisualStyleBackColor = true;
            this.btnSchFill.Click += new System.EventHandler(this.btnSch_Click);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.lblSchExplain);
            this.panel1.Controls.Add(this.lblShcProcedure);
            this.panel1.Name = "panel1";
            // 
            // lblSchExplain
            // 
            this.lblSchExplain.AutoEllipsis = true;
            resources.ApplyResources(this.lblSchExplain, "lblSchExplain");
            this.lblSchExplain.Name = "lblSchExplain";
            // 
            // lblShcProcedure
            // 
            this.lblShcProcedure.AutoEllipsis = true;
            resources.ApplyResources(this.lblShcProcedure, "lblShcProcedure");
            this.lblShcProcedure.Name = "lblShcProcedure";
            // 
            // tabCtrlMain
            // 
            resources.ApplyResources(this.tabCtrlMain, "tabCtrlMain");
            this.tabCtrlMain.Controls.Add(this.tabPgScheduling);
            this.tabCtrlMain.Controls.Add(this.tabPgHistory);
            this.tabCtrlMain.Controls.Add(this.tabPgConfirm);
            this.tabCtrlMain.Name = "tabCtrlMain";
            this.tabCtrlMain.SelectedIndex = 0;
            this.tabCtrlMain.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabCtrlMain_Selecting);
            // 
            // tabPgScheduling
            // 
            this.tabPgScheduling.Controls.Add(this.splitContainer1);
            this.tabPgScheduling.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.tabPgScheduling, "tabPgScheduling");
            this.tabPgScheduling.Name = "tabPgScheduling";
            this.tabPgScheduling.UseVisualStyleBackColor = true;
            // 
            // tabPgHistory
            // 
            this.tabPgHistory.Controls.Add(this.btnExHistRead);
            this.tabPgHistory.Controls.Add(this.dtGrdViHist);
            resources.ApplyResources(this.tabPgHistory, "tabPgHistory");
            this.tabPgHistory.Name = "tabPgHistory";
            this.tabPgHistory.UseVisualStyleBackColor = true;
            // 
            // btnExHistRead
            // 
            resources.ApplyResources(this.btnExHistRead, "btnExHistRead");
            this.btnExHistRead.FlatAppearance.BorderSize = 0;
            this.btnExHistRead.Name = "btnExHistRead";
            this.toolTip1.SetToolTip(this.btnExHistRead, resources.GetString("btnExHistRead.ToolTip"));
            this.btnExHistRead.UseVisualStyleBackColor = true;
            this.btnExHistRead.Click += new System.EventHandler(this.btnHist_Click);
            // 
            // dtGrdViHist
            // 
            this.dtGrdViHist.AllowUserToAddRows = false;
            this.dtGrdViHist.AllowUserToDeleteRows = false;
            resources.ApplyResources(this.dtGrdViHist, "dtGrdViHist");
            this.dtGrdViHist.AutoGenerateColumns = false;
            this.dtGrdViHist.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dtGrdViHist.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.unitDataGridViewTextBoxColumn4,
            this.kindDataGridViewTextBoxColumn,
            this.dateDataGridViewTextBoxColumn,
            this.resultDataGridViewTextBoxColumn});
            this.dtGrdViHist.DataSource = this.HistBindingSource;
            this.dtGrdViHist.Name = "dtGrdViHist";
            this.dtGrdViHist.ReadOnly = true;
            this.dtGrdViHist.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dtGrdViHist.RowTemplate.Height = 21;
            this.dtGrdViHist.StandardTab = true;
            // 
            // unitDataGridViewTextBoxColumn4
            // 
            this.unitDataGridViewTextBoxColumn4.DataPropertyName = "unit";
            this.unitDataGridViewTextBoxColumn4.Frozen = true;
            resources.ApplyResources(this.unitDataGridViewTextBoxColumn4, "unitDataGridViewTextBoxColumn4");
            this.unitDataGridViewTextBoxColumn4.Name = "unitDataGridViewTextBoxColumn4";
            this.unitDataGridViewTextBoxColumn4.ReadOnly = true;
            // 
            // kindDataGridViewTextBoxColumn
            // 
            this.kindDataGridViewTextBoxColumn.DataPropertyName = "kind";
            resources.ApplyResources(this.kindDataGridViewTextBoxColumn, "kindDataGridViewTextBoxColumn");
            this.kindDataGridViewTextBoxColumn.Name = "kindDataGridViewTextBoxColumn";
            this.kindDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // dateDataGridViewTextBoxColumn
            // 
            this.dateDataGridViewTextBoxColumn.DataPropertyName = "date";
            resources.ApplyResources(this.dateDataGridViewTextBoxColumn, "dateDataGridViewTextBoxColumn");
            this.dateDataGridViewTextBoxColumn.Name = "dateDataGridViewTextBoxColumn";
            this.dateDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // resultDataGridViewTextBoxColumn
            // 
            this.resultDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.resultDataGridViewTextBoxColumn.DataPropertyName = "result";
            resources.ApplyResources(this.resultDataGridViewTextBoxColumn, "resultDataGridViewTextBoxColumn");
            this.resultDataGridViewTextBoxColumn.Name = "resultDataGridViewTextBoxColumn";
            this.resultDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // HistBindingSource
            // 
            this.HistBindingSource.DataMember = "DatTblHist";
            this.HistBindingSource.DataSource = this.datSetHist1;
            // 
            // datSetHist1
            // 
            this.datSetHist1.DataSetName = "DatSetHist";
            this.datSetHist1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // tabPgConfirm
            // 
            this.tabPgConfirm.Controls.Add(this.btnExCfirmRead);
            this.tabPgConfirm.Controls.Add(this.dtGrdViCfirm);
            resources.ApplyResources(this.tabPgConfirm, "tabPgConfirm");
            this.tabPgConfirm.Name = "tabPgConfirm";
            this.tabPgConfirm.UseVisualStyleBackColor = true;
            // 
            // btnExCfirmRead
            // 
            resources.ApplyResources(this.btnExCfirmRead, "btnExCfirmRead");
            this.btnExCfirmRead.FlatAppearance.BorderSize = 0;
            this.btnExCfirmRead.Name = "btnExCfirmRead";
            this.toolTip1.SetToolTip(this.btnExCfirmRead, resources.GetString("btnExCfirmRead.ToolTip"));
            this.btnExCfirmRead.UseVisualStyleBackColor = true;
            this.btnExCfirmRead.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // dtGrdViCfirm
            // 
            this.dtGrdViCfirm.AllowUserToAddRows = false;
            this.dtGrdViCfirm.AllowUserToDeleteRows = false;
            resources.ApplyResources(this.dtGrdViCfirm, "dtGrdViCfirm");
            this.dtGrdViCfirm.AutoGenerateColumns = false;
            this.dtGrdViCfirm.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dtGrdViCfirm.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.unitDataGridViewTextBoxColumn5,
            this.activeDataGridViewTextBoxColumn,
            this.standbyupgradeDataGridViewTextBoxColumn,
            this.standbyoutdateDataGridViewTextBoxColumn});
            this.dtGrdViCfirm.DataSource = this.ConfirmBindingSource;
            this.dtGrdViCfirm.Name = "dtGrdViCfirm";
            this.dtGrdViCfirm.ReadOnly = true;
            this.dtGrdViCfirm.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dtGrdViCfirm.RowTemplate.Height = 21;
            this.dtGrdViCfirm.StandardTab = true;
            // 
            // unitDataGridViewTextBoxColumn5
            // 
            this.unitDataGridViewTextBoxColumn5.DataPropertyName = "unit";
            this.unitDataGridViewTextBoxColumn5.Frozen = true;
            resources.ApplyResources(this.unitDataGridViewTextBoxColumn5, "unitDataGridViewTextBoxColumn5");
            this.unitDataGridViewTextBoxColumn5.Name = "unitDataGridViewTextBoxColumn5";
            this.unitDataGridViewTextBoxColumn5.ReadOnly = true;
            // 
            // activeDataGridViewTextBoxColumn
            // 
            this.activeDataGridViewTextBoxColumn.DataPropertyName = "active";
            resources.ApplyResources(this.activeDataGridViewTextBoxColumn, "activeDataGridViewTextBoxColumn");
            this.activeDataGridViewTextBoxColumn.Name = "activeDataGridViewTextBoxColumn";
            this.activeDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // standbyupgradeDataGridViewTextBoxColumn
            // 
            this.standbyupgradeDataGridViewTextBoxColumn.DataPropertyName = "standby_upgrade";
            resources.ApplyResources(this.standbyupgradeDataGridViewTextBoxColumn, "standbyupgradeDataGridViewTextBoxColumn");
            this.standbyupgradeDataGridViewTextBoxColumn.Name = "standbyupgradeDataGridViewTextBoxColumn";
            this.standbyupgradeDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // standbyoutdateDataGridViewTextBoxColumn
            // 
            this.standbyoutdateDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.standbyoutdateDataGridViewTextBoxColumn.DataPropertyName = "standby_outdate";
            resources.ApplyResources(this.standbyoutdateDataGridViewTextBoxColumn, "standbyoutdateDataGridViewTextBoxColumn");
            this.standbyoutdateDataGridViewTextBoxColumn.Name = "standbyoutdateDataGridViewTextBoxColumn";
            this.standbyoutdateDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // ConfirmBindingSource
            // 
            this.ConfirmBindingSource.DataMember = "DatTblConfirm";
            this.ConfirmBindingSource.DataSource = this.datSetConfirm1;
            // 
            // datSetConfirm1
            // 
            this.datSetConfirm1.DataSetName = "DatSetConfirm";
            this.datSetConfirm1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.Name = "lblTitle";
            // 
            // toolTip1
            // 
            this.toolTip1.IsBalloon = true;
            this.toolTip1.Popup += new System.Windows.Forms.PopupEventHandler(this.toolTip1_Popup);
            // 
            // ProgUpOnline
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.tabCtrlMain);
            this.KeyPreview = true;
            this.Name = "ProgUpOnline";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ProgUpOnline_FormClosed);
            this.Load += new System.EventHandler(this.ProgUpOnline_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ProgUpOnline_KeyDown);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dtGrdViSch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ScheduleBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.datSetSchedule1)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.grpBoxSchFill.ResumeLayout(false);
            this.grpBoxSchFill.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.tabCtrlMain.ResumeLayout(false);
            this.tabPgScheduling.ResumeLayout(false);
            this.tabPgHistory.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dtGrdViHist)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HistBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.datSetHist1)).EndInit();
            this.tabPgConfirm.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dtGrdViCfirm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ConfirmBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.datSetConfirm1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #endregion

        #region PROCESS
        /// <summary>
        /// 設定書込み系コマンドのエラーチェック結果を保持
        /// </summary>
        [FlagsAttribute]
        enum ChkSetPBXRes
        {
            /// <summary>
            /// None means that no failure was found. Write callbacks test for None, while read
            /// callbacks test single bits.
            /// </summary>
            None = 0x0,
            Perfect = 0x01,
            Cancel  = 0x02,
            Error = 0x04,

            FailedtoCopy = 0x08,
            /// <summary>
            /// NotPerfect groups the failure bits. Perfect is not part of it.
            /// </summary>
            NotPerfect = Cancel | Error | FailedtoCopy,
        }

        /// <summary>
        /// 局状態情報取得してどの情報を取得するか
        /// </summary>
        enum GetRunningUnitInfoNext
        {
            /// <summary>
            /// With None, GetRunningUnitInfoCallback enables the tab again without sending a
            /// follow-up request.
            /// </summary>
            None,
            GetPBXUpgradeData,
            GetProgVersion,
            GetResult,
        }
        /// <summary>
        /// "Set scheduling indication"電文の応答取得結果種類
        /// DataGridViewに取得した情報を表示したかどうか？
        /// </summary>
        [FlagsAttribute]
        enum SetdatSetSchedule1Res
        {
            None = 0x0,
            Perfect = 0x01,
            SomeErr = 0x02,
            NoUnit = 0x04,
            Cancel = 0x08,
            /// <summary>
            /// A warning outside NotPerfect, so it can be set together with Perfect.
            /// </summary>
            InnFTPInvalid = 0x10,
            STBYHarwareError = 0x20,
            /// <summary>
            /// SetdatSetSchedule1 adds Perfect only when none of these bits is set.
            /// </summary>
            NotPerfect = SomeErr | NoUnit | Cancel | STBYHarwareError,
        }
        /// <summary>
        /// "Set scheduling indication"電文の入力エラー種類
        /// </summary>
        [FlagsAttribute]
        enum ScheRowInputErr
        {
            /// <summary>
            /// ChkScheRowInput combines these bits, so one Apply can report an address error and a
            /// date conflict together.
            /// </summary>
            OK = 0x00,
            FtpIp = 0x01,
            FtpFolder = 0x02,
            DateContradiction = 0x04,
        }
        #endregion

        /// <summary>
        /// Holds one standby row's upgrade and change date strings. Both are empty until set.
        /// </summary>
        private class StbySchedule
        {
            private string updateDate = "";
            private string changeDate = "";

            public string UpdateDate
            {
                get { return updateDate; }
                set { updateDate = value; }
            }
            public string ChangeDate
            {
                get { return changeDate; }
                set { changeDate = value; }
            }
        }

        #region スケジューリング画面
        /// <summary>
        /// データグリッドビューとかページングコントロールとか
        /// スケジューリング画面のメインオブジェクト
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// Its columns are looked up by Name through the DG_ constants, and its row order must
        /// match datSetScheduleOrg.
        /// </summary>
        private System.Windows.Forms.DataGridView dtGrdViSch;
        /// <summary>
        /// 動作スケジューリング設定実行パネル
        /// 動作スケジューリング設定実行で使われるコントロール
        /// ボタンを含んだパネル
        /// </summary>
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblSchExplain;
        private System.Windows.Forms.Label lblShcProcedure;
        /// <summary>
        /// 画面の種類 - 「動作スケジューリング」
        /// 動作スケジューリング項目表示のタブ
        /// </summary>
        private System.Windows.Forms.TabControl tabCtrlMain;
        /// <summary>
        /// 設定一括設置チェックボックスと設定反映ボタンの領域
        /// </summary>
        private System.Windows.Forms.GroupBox grpBoxSchFill;
        /// <summary>
        /// 更新日時の間隔
        /// </summary>
        private System.Windows.Forms.Label lblTimeInterval;
        /// <summary>
        /// Minute interval for the upgrade-date fill. btnSch_Click checks that it is between 0 and
        /// 59.
        /// </summary>
        private System.Windows.Forms.TextBox txtTimeInterval;
        private System.Windows.Forms.Label lblRadioChgExplain;
        private System.Windows.Forms.Label lblRadioUpgdExplain;
        private System.Windows.Forms.Label lblRadioFtpExplain;
        private System.Windows.Forms.Button btnSchFill;
        /// <summary>
        /// タイトル
        /// </summary>
        private System.Windows.Forms.Label lblTitle;
        /// <summary>
        /// スケジューリング
        /// </summary>
        private System.Windows.Forms.TabPage tabPgScheduling;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Panel panel2;

        /// <summary>
        /// PBXからFTP情報・スケジュール情報を読込むもの
        /// </summary>
        private ButtonEx btnExSchRead;
        /// <summary>
        /// PBXにFTP情報・スケジュール情報を書込むもの
        /// </summary>
        private ButtonEx btnExSchApply;

        /// <summary>
        /// UNIT#01スタンバイの分も反映するかどうか
        /// Checked  -- UNIT#01スタンバイの分も反映する
        /// UnChecked -- UNIT#01スタンバイの分は反映しない
        /// </summary>
        private System.Windows.Forms.CheckBox cbxUnit01stby;
        /// <summary>
        /// 切替り日時を一括で反映するかどうか
        /// </summary>
        private System.Windows.Forms.CheckBox cbxFillChgDate;
        /// <summary>
        /// Turns on the upgrade-date fill. The interval is validated only while this box is
        /// checked.
        /// </summary>
        private System.Windows.Forms.CheckBox cbxFillUpgrdDate;
        /// <summary>
        /// FTP情報を一括で反映するかどうか
        /// </summary>
        private System.Windows.Forms.CheckBox cbxFillFtpInfo;

        #endregion

        #region スケジューリングデザイン

        private System.Windows.Forms.BindingSource ScheduleBindingSource;
        private System.Windows.Forms.DataGridViewTextBoxColumn unitDataGridViewTextBoxColumn3;
        private LabelBtnColumnEx ftpInfoDataGridViewTextBoxColumn;
        private LabelBtnColumnEx upDateDataGridViewTextBoxColumn;
        private LabelBtnColumnEx chgDateDataGridViewTextBoxColumn;
        private DataGridViewLinkColumn folderDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn ftpPortDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn ftpUserDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn ftpPasswordDataGridViewTextBoxColumn;
        private DataGridViewCheckBoxColumn innerFtpDataGridViewCheckBoxColumn;
        private DataGridViewTextBoxColumn folder_for_sydDataGridViewTextBoxColumn;
        /// <summary>
        /// Hidden unit number column. The standby logic and the date-write check read it as an int.
        /// </summary>
        private DataGridViewTextBoxColumn hideUnitNo;
        /// <summary>
        /// Hidden bool column. False marks a standby row for IsRowSTBY.
        /// </summary>
        private DataGridViewCheckBoxColumn dualCpu;

        #endregion

        #region 履歴画面
        /// <summary>
        /// 履歴確認
        /// </summary>
        private System.Windows.Forms.TabPage tabPgHistory;
        /// <summary>
        /// PBX実行結果情報を取得するボタン
        /// </summary>
        private ButtonEx btnExHistRead;
        #endregion

        #region 履歴デザイン
        private System.Windows.Forms.BindingSource HistBindingSource;
        private System.Windows.Forms.DataGridView dtGrdViHist;
        private System.Windows.Forms.DataGridViewTextBoxColumn unitDataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn kindDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn dateDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn resultDataGridViewTextBoxColumn;
        
        #endregion

        #region プログラムバージョン確認画面
        /// <summary>
        /// プログラムバージョン確認
        /// </summary>
        private System.Windows.Forms.TabPage tabPgConfirm;
        /// <summary>
        /// プログラムバージョンを取得するボタン
        /// </summary>
        private ButtonEx btnExCfirmRead;
        /// <summary>
        /// ツールチップ
        /// </summary>
        private ToolTip toolTip1;
        #endregion

        #region プログラムバージョン確認デザイン

        /// <summary>
        /// GetProgVersion calls RemoveSort on it before each read, so rows appear in the order they
        /// were added.
        /// </summary>
        private System.Windows.Forms.BindingSource ConfirmBindingSource;
        private System.Windows.Forms.DataGridView dtGrdViCfirm;


        private System.Windows.Forms.DataGridViewTextBoxColumn unitDataGridViewTextBoxColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn activeDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn standbyupgradeDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn standbyoutdateDataGridViewTextBoxColumn;
        #endregion
    }
}

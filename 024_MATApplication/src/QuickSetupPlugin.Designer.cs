using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Media;
using NorreVo.BELRORA;

namespace MAT.Application
{
    public partial class QuickSetupPlugin : MAT.CustomControl.MATPluginForm, MAT.Interface.IPlugin, MAT.Interface.IMATPluginBase, IParentEvent
    {
        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QuickSetupPlugin));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.panel_menu = new System.Windows.Forms.Panel();
            this.label_menu_R8 = new System.Windows.Forms.Label();
            this.label_menu_R7 = new System.Windows.Forms.Label();
            this.label_menu_R6 = new System.Windows.Forms.Label();
            this.label_menu_R5 = new System.Windows.Forms.Label();
            this.label_menu_R4 = new System.Windows.Forms.Label();
            this.label_menu_R3 = new System.Windows.Forms.Label();
            this.label_menu_R2 = new System.Windows.Forms.Label();
            this.label_menu_R1 = new System.Windows.Forms.Label();
            this.label_menu_8 = new System.Windows.Forms.Label();
            this.label_menu_7 = new System.Windows.Forms.Label();
            this.label_menu_6 = new System.Windows.Forms.Label();
            this.label_menu_5 = new System.Windows.Forms.Label();
            this.label_menu_4 = new System.Windows.Forms.Label();
            this.label_menu_3 = new System.Windows.Forms.Label();
            this.label_menu_2 = new System.Windows.Forms.Label();
            this.button_Menu_Completion = new System.Windows.Forms.Button();
            this.button_Menu_Trunk = new System.Windows.Forms.Button();
            this.button_Menu_DtermIP = new System.Windows.Forms.Button();
            this.button_Menu_Dtation = new System.Windows.Forms.Button();
            this.button_Menu_Number = new System.Windows.Forms.Button();
            this.button_Menu_IPAdd = new System.Windows.Forms.Button();
            this.button_Menu_Date = new System.Windows.Forms.Button();
            this.button_Menu_Clear = new System.Windows.Forms.Button();
            this.label_menu_1 = new System.Windows.Forms.Label();
            this.label_menu_SUB = new System.Windows.Forms.Label();
            this.label_menu_taitol = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.panel_AllClear = new System.Windows.Forms.Panel();
            this.label_AllClear_1 = new System.Windows.Forms.Label();
            this.label_AllClear_taitol = new System.Windows.Forms.Label();
            this.button_AllClear_Cancel = new System.Windows.Forms.Button();
            this.label_AllClear_2 = new System.Windows.Forms.Label();
            this.button_AllClear_Clear = new System.Windows.Forms.Button();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.panel_DateTime = new System.Windows.Forms.Panel();
            this.lbl_level_2 = new System.Windows.Forms.Label();
            this.checkBox_LevelDiagram = new System.Windows.Forms.CheckBox();
            this.label_Level = new System.Windows.Forms.Label();
            this.comboBox_DateTime_1 = new System.Windows.Forms.ComboBox();
            this.resdspBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dtermSLT = new MAT.Application.DtermSLT();
            this.label_DateTime_5 = new System.Windows.Forms.Label();
            this.button_DtaeTime_Cancel = new System.Windows.Forms.Button();
            this.button_DtaeTime_OK = new System.Windows.Forms.Button();
            this.label_DateTime_6 = new System.Windows.Forms.Label();
            this.textBox_DateTime_2 = new System.Windows.Forms.TextBox();
            this.textBox_DateTime_1 = new System.Windows.Forms.TextBox();
            this.label_DateTime_4 = new System.Windows.Forms.Label();
            this.label_DateTime_3 = new System.Windows.Forms.Label();
            this.label_DateTime_2 = new System.Windows.Forms.Label();
            this.label_DateTime_1 = new System.Windows.Forms.Label();
            this.checkBox_DateTime_1 = new System.Windows.Forms.CheckBox();
            this.label_DateTime_taitol = new System.Windows.Forms.Label();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.panel_IPAdd = new System.Windows.Forms.Panel();
            this.pictureBox_menu_1 = new System.Windows.Forms.PictureBox();
            this.label_IPAdd_22 = new System.Windows.Forms.Label();
            this.button_IPAdd_Clear = new System.Windows.Forms.Button();
            this.label_IPAdd_21 = new System.Windows.Forms.Label();
            this.label_IPAdd_20 = new System.Windows.Forms.Label();
            this.label_IPAdd_19 = new System.Windows.Forms.Label();
            this.label_IPAdd_18 = new System.Windows.Forms.Label();
            this.label_IPAdd_17 = new System.Windows.Forms.Label();
            this.label_IPAdd_16 = new System.Windows.Forms.Label();
            this.label_IPAdd_15 = new System.Windows.Forms.Label();
            this.label_IPAdd_14 = new System.Windows.Forms.Label();
            this.label_IPAdd_9 = new System.Windows.Forms.Label();
            this.label_IPAdd_8 = new System.Windows.Forms.Label();
            this.label_IPAdd_7 = new System.Windows.Forms.Label();
            this.label_IPAdd_11 = new System.Windows.Forms.Label();
            this.button_IPAdd_Auto = new System.Windows.Forms.Button();
            this.comboBox_IPAdd_1 = new System.Windows.Forms.ComboBox();
            this.textBox_Dvoipc_IPAdd_8 = new System.Windows.Forms.TextBox();
            this.textBox_Dvoipc_IPAdd_7 = new System.Windows.Forms.TextBox();
            this.textBox_Dvoipc_IPAdd_6 = new System.Windows.Forms.TextBox();
            this.textBox_Dvoipc_IPAdd_5 = new System.Windows.Forms.TextBox();
            this.textBox_Dvoipc_IPAdd_4 = new System.Windows.Forms.TextBox();
            this.textBox_Dvoipc_IPAdd_3 = new System.Windows.Forms.TextBox();
            this.textBox_Dvoipc_IPAdd_2 = new System.Windows.Forms.TextBox();
            this.textBox_Dvoipc_IPAdd_1 = new System.Windows.Forms.TextBox();
            this.label_IPAdd_10 = new System.Windows.Forms.Label();
            this.textBox_RTP_Dgw = new System.Windows.Forms.TextBox();
            this.textBox_RTP_Snmk = new System.Windows.Forms.TextBox();
            this.textBox_RTP_IPAdd = new System.Windows.Forms.TextBox();
            this.textBox_SYS_Dgw = new System.Windows.Forms.TextBox();
            this.textBox_SYS_Snmk = new System.Windows.Forms.TextBox();
            this.textBox_SYS_IPAdd = new System.Windows.Forms.TextBox();
            this.label_IPAdd_6_1 = new System.Windows.Forms.Label();
            this.label_IPAdd_2_1 = new System.Windows.Forms.Label();
            this.button_IPAdd_Cancel = new System.Windows.Forms.Button();
            this.button_IPAdd_OK = new System.Windows.Forms.Button();
            this.label_IPAdd_6 = new System.Windows.Forms.Label();
            this.label_IPAdd_5 = new System.Windows.Forms.Label();
            this.label_IPAdd_4 = new System.Windows.Forms.Label();
            this.label_IPAdd_3 = new System.Windows.Forms.Label();
            this.label_IPAdd_2 = new System.Windows.Forms.Label();
            this.checkBox_IPAdd_1 = new System.Windows.Forms.CheckBox();
            this.label_IPAdd_1 = new System.Windows.Forms.Label();
            this.label_IPAdd_taitol = new System.Windows.Forms.Label();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.panel_Number = new System.Windows.Forms.Panel();
            this.button_Number_Cancel = new System.Windows.Forms.Button();
            this.button_Number_OK = new System.Windows.Forms.Button();
            this.textBox_Number_4 = new System.Windows.Forms.TextBox();
            this.textBox_Number_3 = new System.Windows.Forms.TextBox();
            this.textBox_Number_2 = new System.Windows.Forms.TextBox();
            this.textBox_Number_1 = new System.Windows.Forms.TextBox();
            this.comboBox_Number_4 = new System.Windows.Forms.ComboBox();
            this.comboBox_Number_3 = new System.Windows.Forms.ComboBox();
            this.comboBox_Number_2 = new System.Windows.Forms.ComboBox();
            this.stationBindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.comboBox_Number_1 = new System.Windows.Forms.ComboBox();
            this.stationBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.label_Number_5 = new System.Windows.Forms.Label();
            this.label_Number_4 = new System.Windows.Forms.Label();
            this.label_Number_3 = new System.Windows.Forms.Label();
            this.label_Number_2 = new System.Windows.Forms.Label();
            this.label_Number_1 = new System.Windows.Forms.Label();
            this.label_Number_taitol = new System.Windows.Forms.Label();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.panel_Dtation = new System.Windows.Forms.Panel();
            this.label_Dtation_2 = new System.Windows.Forms.Label();
            this.webBrowser_Dtation = new System.Windows.Forms.WebBrowser();
            this.button_Station_Cancel = new System.Windows.Forms.Button();
            this.button_Station_OK = new System.Windows.Forms.Button();
            this.button_Station_ZoomIn = new System.Windows.Forms.Button();
            this.label_Dtation_1 = new System.Windows.Forms.Label();
            this.label_Dtation_taitol = new System.Windows.Forms.Label();
            this.tabPage6_1 = new System.Windows.Forms.TabPage();
            this.panel_Dtation_ZoomIn = new System.Windows.Forms.Panel();
            this.button_Station_sub_Cancel = new System.Windows.Forms.Button();
            this.button_Station_sub_OK = new System.Windows.Forms.Button();
            this.button_Station_sub_Clear = new System.Windows.Forms.Button();
            this.button_Station_sub_FillIn = new System.Windows.Forms.Button();
            this.dataGridView_Dtation_ZoomIn_1 = new System.Windows.Forms.DataGridView();
            this.SUnit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SSlotNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SCKTNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SLEN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SSTN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.STN = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.SRFCD = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.SRFCN = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.bindingSource2 = new System.Windows.Forms.BindingSource(this.components);
            this.SSFCA = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.SSFCB = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.SSFCC = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.SNameDisplay = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.officeDatastlBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.textBox_Dtation_ZoomIn_3 = new System.Windows.Forms.TextBox();
            this.textBox_Dtation_ZoomIn_2 = new System.Windows.Forms.TextBox();
            this.textBox_Dtation_ZoomIn_1 = new System.Windows.Forms.TextBox();
            this.label_Dtation_ZoomIn_4 = new System.Windows.Forms.Label();
            this.label_Dtation_ZoomIn_3 = new System.Windows.Forms.Label();
            this.label_Dtation_ZoomIn_2 = new System.Windows.Forms.Label();
            this.label_Dtation_ZoomIn_1 = new System.Windows.Forms.Label();
            this.label_Dtation_ZoomIn_taitol = new System.Windows.Forms.Label();
            this.tabPage7 = new System.Windows.Forms.TabPage();
            this.panel_DtermIP = new System.Windows.Forms.Panel();
            this.label_DtermIP_3 = new System.Windows.Forms.Label();
            this.button_DtermIP_Cancel = new System.Windows.Forms.Button();
            this.button_DtermIP_OK = new System.Windows.Forms.Button();
            this.button_DtermIP_Clear = new System.Windows.Forms.Button();
            this.button_DtermIP_FillIn = new System.Windows.Forms.Button();
            this.dataGridView_DtermIP_1 = new System.Windows.Forms.DataGridView();
            this.IDtermIPNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ILEN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ISTN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ITN = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.IRFCD = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.rFCDispBindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.IRFCN = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.rFCDispBindingSource2 = new System.Windows.Forms.BindingSource(this.components);
            this.ISFCA = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ISFCB = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ISFCC = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.INameDisplay = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.textBox_DtermIP_1 = new System.Windows.Forms.TextBox();
            this.label_DtermIP_2 = new System.Windows.Forms.Label();
            this.label_DtermIP_1 = new System.Windows.Forms.Label();
            this.label_DtermIP_taitol = new System.Windows.Forms.Label();
            this.tabPage8 = new System.Windows.Forms.TabPage();
            this.panel_Trunk = new System.Windows.Forms.Panel();
            this.label_Trunk_2 = new System.Windows.Forms.Label();
            this.webBrowser_Trunk = new System.Windows.Forms.WebBrowser();
            this.button_Trunk_Cancel = new System.Windows.Forms.Button();
            this.button_Trunk_OK = new System.Windows.Forms.Button();
            this.button_Trunk_ZoomIn = new System.Windows.Forms.Button();
            this.label_Trunk_1 = new System.Windows.Forms.Label();
            this.label_Trunk_taitol = new System.Windows.Forms.Label();
            this.tabPage8_1 = new System.Windows.Forms.TabPage();
            this.panel_Trunk_ZoomIn = new System.Windows.Forms.Panel();
            this.label_Trunk_ZoomIn_4 = new System.Windows.Forms.Label();
            this.comboBox_Trunk_ZoomIn_1 = new System.Windows.Forms.ComboBox();
            this.button_Trunk_Sub_Cancel = new System.Windows.Forms.Button();
            this.button_Trunk_Sub_OK = new System.Windows.Forms.Button();
            this.button_Trunk_Sub_Clear = new System.Windows.Forms.Button();
            this.button_Trunk_Sub_FillIn = new System.Windows.Forms.Button();
            this.dataGridView_Trunk_ZoomIn_1 = new System.Windows.Forms.DataGridView();
            this.TUnit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TSlotNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TCKTNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TLEN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TTrunk = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TRT = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.TTN = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.officedatatrkBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.textBox_Trunk_ZoomIn_2 = new System.Windows.Forms.TextBox();
            this.textBox_Trunk_ZoomIn_1 = new System.Windows.Forms.TextBox();
            this.label_Trunk_ZoomIn_3 = new System.Windows.Forms.Label();
            this.label_Trunk_ZoomIn_2 = new System.Windows.Forms.Label();
            this.label_Trunk_ZoomIn_1 = new System.Windows.Forms.Label();
            this.label_Trunk_ZoomIn_taitol = new System.Windows.Forms.Label();
            this.tabPage9 = new System.Windows.Forms.TabPage();
            this.panel_Completion = new System.Windows.Forms.Panel();
            this.label_Completion_5 = new System.Windows.Forms.LinkLabel();
            this.label_Completion_4 = new System.Windows.Forms.Label();
            this.label_Completion_3 = new System.Windows.Forms.LinkLabel();
            this.button_Completion_Cancel = new System.Windows.Forms.Button();
            this.button_Completion_Write = new System.Windows.Forms.Button();
            this.button_Completion_Confirm = new System.Windows.Forms.Button();
            this.label_Completion_2 = new System.Windows.Forms.Label();
            this.label_Completion_1 = new System.Windows.Forms.Label();
            this.label_Completion_taitol = new System.Windows.Forms.Label();
            this.tabPage9_1 = new System.Windows.Forms.TabPage();
            this.panel_Completion_Write = new System.Windows.Forms.Panel();
            this.label_Completion_Write_4 = new System.Windows.Forms.Label();
            this.picWarningRight = new System.Windows.Forms.PictureBox();
            this.label_Completion_Write_3 = new System.Windows.Forms.Label();
            this.label_Completion_Write_2_1 = new System.Windows.Forms.LinkLabel();
            this.label_Completion_Write_2 = new System.Windows.Forms.Label();
            this.label_Completion_Write_1_1 = new System.Windows.Forms.LinkLabel();
            this.button_Completion_Write_OK = new System.Windows.Forms.Button();
            this.label_Completion_Write_1 = new System.Windows.Forms.Label();
            this.label_Completion_Write_taitol = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.unitDataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.slotNoDataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pKGDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.linCountDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sTLTRKDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.panel_menu.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.panel_AllClear.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.panel_DateTime.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.resdspBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtermSLT)).BeginInit();
            this.tabPage4.SuspendLayout();
            this.panel_IPAdd.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_menu_1)).BeginInit();
            this.tabPage5.SuspendLayout();
            this.panel_Number.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.stationBindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stationBindingSource)).BeginInit();
            this.tabPage6.SuspendLayout();
            this.panel_Dtation.SuspendLayout();
            this.tabPage6_1.SuspendLayout();
            this.panel_Dtation_ZoomIn.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Dtation_ZoomIn_1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.officeDatastlBindingSource)).BeginInit();
            this.tabPage7.SuspendLayout();
            this.panel_DtermIP.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_DtermIP_1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rFCDispBindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rFCDispBindingSource2)).BeginInit();
            this.tabPage8.SuspendLayout();
            this.panel_Trunk.SuspendLayout();
            this.tabPage8_1.SuspendLayout();
            this.panel_Trunk_ZoomIn.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Trunk_ZoomIn_1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.officedatatrkBindingSource)).BeginInit();
            this.tabPage9.SuspendLayout();
            this.panel_Completion.SuspendLayout();
            this.tabPage9_1.SuspendLayout();
            this.panel_Completion_Write.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picWarningRight)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.AccessibleDescription = null;
            this.tabControl1.AccessibleName = null;
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.BackgroundImage = null;
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Controls.Add(this.tabPage6);
            this.tabControl1.Controls.Add(this.tabPage6_1);
            this.tabControl1.Controls.Add(this.tabPage7);
            this.tabControl1.Controls.Add(this.tabPage8);
            this.tabControl1.Controls.Add(this.tabPage8_1);
            this.tabControl1.Controls.Add(this.tabPage9);
            this.tabControl1.Controls.Add(this.tabPage9_1);
            this.tabControl1.Font = null;
            this.tabControl1.Multiline = true;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.TabStop = false;
            this.toolTip1.SetToolTip(this.tabControl1, resources.GetString("tabControl1.ToolTip"));
            // 
            // tabPage1
            // 
            this.tabPage1.AccessibleDescription = null;
            this.tabPage1.AccessibleName = null;
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.BackgroundImage = null;
            this.tabPage1.Controls.Add(this.panel_menu);
            this.tabPage1.Font = null;
            this.tabPage1.Name = "tabPage1";
            this.toolTip1.SetToolTip(this.tabPage1, resources.GetString("tabPage1.ToolTip"));
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // panel_menu
            // 
            this.panel_menu.AccessibleDescription = null;
            this.panel_menu.AccessibleName = null;
            resources.ApplyResources(this.panel_menu, "panel_menu");
            this.panel_menu.BackgroundImage = null;
            this.panel_menu.Controls.Add(this.label_menu_R8);
            this.panel_menu.Controls.Add(this.label_menu_R7);
            this.panel_menu.Controls.Add(this.label_menu_R6);
            this.panel_menu.Controls.Add(this.label_menu_R5);
            this.panel_menu.Controls.Add(this.label_menu_R4);
            this.panel_menu.Controls.Add(this.label_menu_R3);
            this.panel_menu.Controls.Add(this.label_menu_R2);
            this.panel_menu.Controls.Add(this.label_menu_R1);
            this.panel_menu.Controls.Add(this.label_menu_8);
            this.panel_menu.Controls.Add(this.label_menu_7);
            this.panel_menu.Controls.Add(this.label_menu_6);
            this.panel_menu.Controls.Add(this.label_menu_5);
            this.panel_menu.Controls.Add(this.label_menu_4);
            this.panel_menu.Controls.Add(this.label_menu_3);
            this.panel_menu.Controls.Add(this.label_menu_2);
            this.panel_menu.Controls.Add(this.button_Menu_Completion);
            this.panel_menu.Controls.Add(this.button_Menu_Trunk);
            this.panel_menu.Controls.Add(this.button_Menu_DtermIP);
            this.panel_menu.Controls.Add(this.button_Menu_Dtation);
            this.panel_menu.Controls.Add(this.button_Menu_Number);
            this.panel_menu.Controls.Add(this.button_Menu_IPAdd);
            this.panel_menu.Controls.Add(this.button_Menu_Date);
            this.panel_menu.Controls.Add(this.button_Menu_Clear);
            this.panel_menu.Controls.Add(this.label_menu_1);
            this.panel_menu.Controls.Add(this.label_menu_SUB);
            this.panel_menu.Controls.Add(this.label_menu_taitol);
            this.panel_menu.Font = null;
            this.panel_menu.Name = "panel_menu";
            this.toolTip1.SetToolTip(this.panel_menu, resources.GetString("panel_menu.ToolTip"));
            // 
            // label_menu_R8
            // 
            this.label_menu_R8.AccessibleDescription = null;
            this.label_menu_R8.AccessibleName = null;
            resources.ApplyResources(this.label_menu_R8, "label_menu_R8");
            this.label_menu_R8.Name = "label_menu_R8";
            this.toolTip1.SetToolTip(this.label_menu_R8, resources.GetString("label_menu_R8.ToolTip"));
            // 
            // label_menu_R7
            // 
            this.label_menu_R7.AccessibleDescription = null;
            this.label_menu_R7.AccessibleName = null;
            resources.ApplyResources(this.label_menu_R7, "label_menu_R7");
            this.label_menu_R7.Name = "label_menu_R7";
            this.toolTip1.SetToolTip(this.label_menu_R7, resources.GetString("label_menu_R7.ToolTip"));
            // 
            // label_menu_R6
            // 
            this.label_menu_R6.AccessibleDescription = null;
            this.label_menu_R6.AccessibleName = null;
            resources.ApplyResources(this.label_menu_R6, "label_menu_R6");
            this.label_menu_R6.Name = "label_menu_R6";
            this.toolTip1.SetToolTip(this.label_menu_R6, resources.GetString("label_menu_R6.ToolTip"));
            // 
            // label_menu_R5
            // 
            this.label_menu_R5.AccessibleDescription = null;
            this.label_menu_R5.AccessibleName = null;
            resources.ApplyResources(this.label_menu_R5, "label_menu_R5");
            this.label_menu_R5.Name = "label_menu_R5";
            this.toolTip1.SetToolTip(this.label_menu_R5, resources.GetString("label_menu_R5.ToolTip"));
            // 
            // label_menu_R4
            // 
            this.label_menu_R4.AccessibleDescription = null;
            this.label_menu_R4.AccessibleName = null;
            resources.ApplyResources(this.label_menu_R4, "label_menu_R4");
            this.label_menu_R4.Name = "label_menu_R4";
            this.toolTip1.SetToolTip(this.label_menu_R4, resources.GetString("label_menu_R4.ToolTip"));
            // 
            // label_menu_R3
            // 
            this.label_menu_R3.AccessibleDescription = null;
            this.label_menu_R3.AccessibleName = null;
            resources.ApplyResources(this.label_menu_R3, "label_menu_R3");
            this.label_menu_R3.Name = "label_menu_R3";
            this.toolTip1.SetToolTip(this.label_menu_R3, resources.GetString("label_menu_R3.ToolTip"));
            // 
            // label_menu_R2
            // 
            this.label_menu_R2.AccessibleDescription = null;
            this.label_menu_R2.AccessibleName = null;
            resources.ApplyResources(this.label_menu_R2, "label_menu_R2");
            this.label_menu_R2.Name = "label_menu_R2";
            this.toolTip1.SetToolTip(this.label_menu_R2, resources.GetString("label_menu_R2.ToolTip"));
            // 
            // label_menu_R1
            // 
            this.label_menu_R1.AccessibleDescription = null;
            this.label_menu_R1.AccessibleName = null;
            resources.ApplyResources(this.label_menu_R1, "label_menu_R1");
            this.label_menu_R1.Name = "label_menu_R1";
            this.toolTip1.SetToolTip(this.label_menu_R1, resources.GetString("label_menu_R1.ToolTip"));
            // 
            // label_menu_8
            // 
            this.label_menu_8.AccessibleDescription = null;
            this.label_menu_8.AccessibleName = null;
            resources.ApplyResources(this.label_menu_8, "label_menu_8");
            this.label_menu_8.Font = null;
            this.label_menu_8.Name = "label_menu_8";
            this.toolTip1.SetToolTip(this.label_menu_8, resources.GetString("label_menu_8.ToolTip"));
            // 
            // label_menu_7
            // 
            this.label_menu_7.AccessibleDescription = null;
            this.label_menu_7.AccessibleName = null;
            resources.ApplyResources(this.label_menu_7, "label_menu_7");
            this.label_menu_7.Font = null;
            this.label_menu_7.Name = "label_menu_7";
            this.toolTip1.SetToolTip(this.label_menu_7, resources.GetString("label_menu_7.ToolTip"));
            // 
            // label_menu_6
            // 
            this.label_menu_6.AccessibleDescription = null;
            this.label_menu_6.AccessibleName = null;
            resources.ApplyResources(this.label_menu_6, "label_menu_6");
            this.label_menu_6.Font = null;
            this.label_menu_6.Name = "label_menu_6";
            this.toolTip1.SetToolTip(this.label_menu_6, resources.GetString("label_menu_6.ToolTip"));
            // 
            // label_menu_5
            // 
            this.label_menu_5.AccessibleDescription = null;
            this.label_menu_5.AccessibleName = null;
            resources.ApplyResources(this.label_menu_5, "label_menu_5");
            this.label_menu_5.Font = null;
            this.label_menu_5.Name = "label_menu_5";
            this.toolTip1.SetToolTip(this.label_menu_5, resources.GetString("label_menu_5.ToolTip"));
            // 
            // label_menu_4
            // 
            this.label_menu_4.AccessibleDescription = null;
            this.label_menu_4.AccessibleName = null;
            resources.ApplyResources(this.label_menu_4, "label_menu_4");
            this.label_menu_4.Font = null;
            this.label_menu_4.Name = "label_menu_4";
            this.toolTip1.SetToolTip(this.label_menu_4, resources.GetString("label_menu_4.ToolTip"));
            // 
            // label_menu_3
            // 
            this.label_menu_3.AccessibleDescription = null;
            this.label_menu_3.AccessibleName = null;
            resources.ApplyResources(this.label_menu_3, "label_menu_3");
            this.label_menu_3.Font = null;
            this.label_menu_3.Name = "label_menu_3";
            this.toolTip1.SetToolTip(this.label_menu_3, resources.GetString("label_menu_3.ToolTip"));
            // 
            // label_menu_2
            // 
            this.label_menu_2.AccessibleDescription = null;
            this.label_menu_2.AccessibleName = null;
            resources.ApplyResources(this.label_menu_2, "label_menu_2");
            this.label_menu_2.Font = null;
            this.label_menu_2.Name = "label_menu_2";
            this.toolTip1.SetToolTip(this.label_menu_2, resources.GetString("label_menu_2.ToolTip"));
            // 
            // button_Menu_Completion
            // 
            this.button_Menu_Completion.AccessibleDescription = null;
            this.button_Menu_Completion.AccessibleName = null;
            resources.ApplyResources(this.button_Menu_Completion, "button_Menu_Completion");
            this.button_Menu_Completion.BackgroundImage = null;
            this.button_Menu_Completion.Font = null;
            this.button_Menu_Completion.Name = "button_Menu_Completion";
            this.toolTip1.SetToolTip(this.button_Menu_Completion, resources.GetString("button_Menu_Completion.ToolTip"));
            this.button_Menu_Completion.UseVisualStyleBackColor = true;
            this.button_Menu_Completion.Click += new System.EventHandler(this.button_Click);
            // 
            // button_Menu_Trunk
            // 
            this.button_Menu_Trunk.AccessibleDescription = null;
            this.button_Menu_Trunk.AccessibleName = null;
            resources.ApplyResources(this.button_Menu_Trunk, "button_Menu_Trunk");
            this.button_Menu_Trunk.BackgroundImage = null;
            this.button_Menu_Trunk.Font = null;
            this.button_Menu_Trunk.Name = "button_Menu_Trunk";
            this.toolTip1.SetToolTip(this.button_Menu_Trunk, resources.GetString("button_Menu_Trunk.ToolTip"));
            this.button_Menu_Trunk.UseVisualStyleBackColor = true;
            this.button_Menu_Trunk.Click += new System.EventHandler(this.button_Click);
            // 
            // button_Menu_DtermIP
            // 
            this.button_Menu_DtermIP.AccessibleDescription = null;
            this.button_Menu_DtermIP.AccessibleName = null;
            resources.ApplyResources(this.button_Menu_DtermIP, "button_Menu_DtermIP");
            this.button_Menu_DtermIP.BackgroundImage = null;
            this.button_Menu_DtermIP.Font = null;
            this.button_Menu_DtermIP.Name = "button_Menu_DtermIP";
            this.toolTip1.SetToolTip(this.button_Menu_DtermIP, resources.GetString("button_Menu_DtermIP.ToolTip"));
            this.button_Menu_DtermIP.UseVisualStyleBackColor = true;
            this.button_Menu_DtermIP.Click += new System.EventHandler(this.button_Click);
            // 
            // button_Menu_Dtation
            // 
            this.button_Menu_Dtation.AccessibleDescription = null;
            this.button_Menu_Dtation.AccessibleName = null;
            resources.ApplyResources(this.button_Menu_Dtation, "button_Menu_Dtation");
            this.button_Menu_Dtation.BackgroundImage = null;
            this.button_Menu_Dtation.Font = null;
            this.button_Menu_Dtation.Name = "button_Menu_Dtation";
            this.toolTip1.SetToolTip(this.button_Menu_Dtation, resources.GetString("button_Menu_Dtation.ToolTip"));
            this.button_Menu_Dtation.UseVisualStyleBackColor = true;
            this.button_Menu_Dtation.Click += new System.EventHandler(this.button_Click);
            // 
            // button_Menu_Number
            // 
            this.button_Menu_Number.AccessibleDescription = null;
            this.button_Menu_Number.AccessibleName = null;
            resources.ApplyResources(this.button_Menu_Number, "button_Menu_Number");
            this.button_Menu_Number.BackgroundImage = null;
            this.button_Menu_Number.Font = null;
            this.button_Menu_Number.Name = "button_Menu_Number";
            this.toolTip1.SetToolTip(this.button_Menu_Number, resources.GetString("button_Menu_Number.ToolTip"));
            this.button_Menu_Number.UseVisualStyleBackColor = true;
            this.button_Menu_Number.Click += new System.EventHandler(this.button_Click);
            // 
            // button_Menu_IPAdd
            // 
            this.button_Menu_IPAdd.AccessibleDescription = null;
            this.button_Menu_IPAdd.AccessibleName = null;
            resources.ApplyResources(this.button_Menu_IPAdd, "button_Menu_IPAdd");
            this.button_Menu_IPAdd.BackgroundImage = null;
            this.button_Menu_IPAdd.Font = null;
            this.button_Menu_IPAdd.Name = "button_Menu_IPAdd";
            this.toolTip1.SetToolTip(this.button_Menu_IPAdd, resources.GetString("button_Menu_IPAdd.ToolTip"));
            this.button_Menu_IPAdd.UseVisualStyleBackColor = true;
            this.button_Menu_IPAdd.Click += new System.EventHandler(this.button_Click);
            // 
            // button_Menu_Date
            // 
            this.button_Menu_Date.AccessibleDescription = null;
            this.button_Menu_Date.AccessibleName = null;
            resources.ApplyResources(this.button_Menu_Date, "button_Menu_Date");
            this.button_Menu_Date.BackgroundImage = null;
            this.button_Menu_Date.Font = null;
            this.button_Menu_Date.Name = "button_Menu_Date";
            this.toolTip1.SetToolTip(this.button_Menu_Date, resources.GetString("button_Menu_Date.ToolTip"));
            this.button_Menu_Date.UseVisualStyleBackColor = true;
            this.button_Menu_Date.Click += new System.EventHandler(this.button_Click);
            // 
            // button_Menu_Clear
            // 
            this.button_Menu_Clear.AccessibleDescription = null;
            this.button_Menu_Clear.AccessibleName = null;
            resources.ApplyResources(this.button_Menu_Clear, "button_Menu_Clear");
            this.button_Menu_Clear.BackgroundImage = null;
            this.button_Menu_Clear.Font = null;
            this.button_Menu_Clear.Name = "button_Menu_Clear";
            this.toolTip1.SetToolTip(this.button_Menu_Clear, resources.GetString("button_Menu_Clear.ToolTip"));
            this.button_Menu_Clear.UseVisualStyleBackColor = true;
            this.button_Menu_Clear.Click += new System.EventHandler(this.button_Click);
            // 
            // label_menu_1
            // 
            this.label_menu_1.AccessibleDescription = null;
            this.label_menu_1.AccessibleName = null;
            resources.ApplyResources(this.label_menu_1, "label_menu_1");
            this.label_menu_1.Font = null;
            this.label_menu_1.Name = "label_menu_1";
            this.toolTip1.SetToolTip(this.label_menu_1, resources.GetString("label_menu_1.ToolTip"));
            // 
            // label_menu_SUB
            // 
            this.label_menu_SUB.AccessibleDescription = null;
            this.label_menu_SUB.AccessibleName = null;
            resources.ApplyResources(this.label_menu_SUB, "label_menu_SUB");
            this.label_menu_SUB.Font = null;
            this.label_menu_SUB.Name = "label_menu_SUB";
            this.toolTip1.SetToolTip(this.label_menu_SUB, resources.GetString("label_menu_SUB.ToolTip"));
            // 
            // label_menu_taitol
            // 
            this.label_menu_taitol.AccessibleDescription = null;
            this.label_menu_taitol.AccessibleName = null;
            resources.ApplyResources(this.label_menu_taitol, "label_menu_taitol");
            this.label_menu_taitol.Name = "label_menu_taitol";
            this.toolTip1.SetToolTip(this.label_menu_taitol, resources.GetString("label_menu_taitol.ToolTip"));
            // 
            // tabPage2
            // 
            this.tabPage2.AccessibleDescription = null;
            this.tabPage2.AccessibleName = null;
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.BackgroundImage = null;
            this.tabPage2.Controls.Add(this.panel_AllClear);
            this.tabPage2.Font = null;
            this.tabPage2.Name = "tabPage2";
            this.toolTip1.SetToolTip(this.tabPage2, resources.GetString("tabPage2.ToolTip"));
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // panel_AllClear
            // 
            this.panel_AllClear.AccessibleDescription = null;
            this.panel_AllClear.AccessibleName = null;
            resources.ApplyResources(this.panel_AllClear, "panel_AllClear");
            this.panel_AllClear.BackgroundImage = null;
            this.panel_AllClear.Controls.Add(this.label_AllClear_1);
            this.panel_AllClear.Controls.Add(this.label_AllClear_taitol);
            this.panel_AllClear.Controls.Add(this.button_AllClear_Cancel);
            this.panel_AllClear.Controls.Add(this.label_AllClear_2);
            this.panel_AllClear.Controls.Add(this.button_AllClear_Clear);
            this.panel_AllClear.Font = null;
            this.panel_AllClear.Name = "panel_AllClear";
            this.toolTip1.SetToolTip(this.panel_AllClear, resources.GetString("panel_AllClear.ToolTip"));
            // 
            // label_AllClear_1
            // 
            this.label_AllClear_1.AccessibleDescription = null;
            this.label_AllClear_1.AccessibleName = null;
            resources.ApplyResources(this.label_AllClear_1, "label_AllClear_1");
            this.label_AllClear_1.Name = "label_AllClear_1";
            this.toolTip1.SetToolTip(this.label_AllClear_1, resources.GetString("label_AllClear_1.ToolTip"));
            // 
            // label_AllClear_taitol
            // 
            this.label_AllClear_taitol.AccessibleDescription = null;
            this.label_AllClear_taitol.AccessibleName = null;
            resources.ApplyResources(this.label_AllClear_taitol, "label_AllClear_taitol");
            this.label_AllClear_taitol.Name = "label_AllClear_taitol";
            this.toolTip1.SetToolTip(this.label_AllClear_taitol, resources.GetString("label_AllClear_taitol.ToolTip"));
            // 
            // button_AllClear_Cancel
            // 
            this.button_AllClear_Cancel.AccessibleDescription = null;
            this.button_AllClear_Cancel.AccessibleName = null;
            resources.ApplyResources(this.button_AllClear_Cancel, "button_AllClear_Cancel");
            this.button_AllClear_Cancel.BackgroundImage = null;
            this.button_AllClear_Cancel.Font = null;
            this.button_AllClear_Cancel.Name = "button_AllClear_Cancel";
            this.toolTip1.SetToolTip(this.button_AllClear_Cancel, resources.GetString("button_AllClear_Cancel.ToolTip"));
            this.button_AllClear_Cancel.UseVisualStyleBackColor = true;
            this.button_AllClear_Cancel.Click += new System.EventHandler(this.button_Click);
            // 
            // label_AllClear_2
            // 
            this.label_AllClear_2.AccessibleDescription = null;
            this.label_AllClear_2.AccessibleName = null;
            resources.ApplyResources(this.label_AllClear_2, "label_AllClear_2");
            this.label_AllClear_2.Font = null;
            this.label_AllClear_2.Name = "label_AllClear_2";
            this.toolTip1.SetToolTip(this.label_AllClear_2, resources.GetString("label_AllClear_2.ToolTip"));
            // 
            // button_AllClear_Clear
            // 
            this.button_AllClear_Clear.AccessibleDescription = null;
            this.button_AllClear_Clear.AccessibleName = null;
            resources.ApplyResources(this.button_AllClear_Clear, "button_AllClear_Clear");
            this.button_AllClear_Clear.BackgroundImage = null;
            this.button_AllClear_Clear.Font = null;
            this.button_AllClear_Clear.Name = "button_AllClear_Clear";
            this.toolTip1.SetToolTip(this.button_AllClear_Clear, resources.GetString("button_AllClear_Clear.ToolTip"));
            this.button_AllClear_Clear.UseVisualStyleBackColor = true;
            this.button_AllClear_Clear.Click += new System.EventHandler(this.button_Click);
            // 
            // tabPage3
            // 
            this.tabPage3.AccessibleDescription = null;
            this.tabPage3.AccessibleName = null;
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.BackgroundImage = null;
            this.tabPage3.Controls.Add(this.panel_DateTime);
            this.tabPage3.Font = null;
            this.tabPage3.Name = "tabPage3";
            this.toolTip1.SetToolTip(this.tabPage3, resources.GetString("tabPage3.ToolTip"));
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // panel_DateTime
            // 
            this.panel_DateTime.AccessibleDescription = null;
            this.panel_DateTime.AccessibleName = null;
            resources.ApplyResources(this.panel_DateTime, "panel_DateTime");
            this.panel_DateTime.BackgroundImage = null;
            this.panel_DateTime.Controls.Add(this.lbl_level_2);
            this.panel_DateTime.Controls.Add(this.checkBox_LevelDiagram);
            this.panel_DateTime.Controls.Add(this.label_Level);
            this.panel_DateTime.Controls.Add(this.comboBox_DateTime_1);
            this.panel_DateTime.Controls.Add(this.label_DateTime_5);
            this.panel_DateTime.Controls.Add(this.button_DtaeTime_Cancel);
            this.panel_DateTime.Controls.Add(this.button_DtaeTime_OK);
            this.panel_DateTime.Controls.Add(this.label_DateTime_6);
            this.panel_DateTime.Controls.Add(this.textBox_DateTime_2);
            this.panel_DateTime.Controls.Add(this.textBox_DateTime_1);
            this.panel_DateTime.Controls.Add(this.label_DateTime_4);
            this.panel_DateTime.Controls.Add(this.label_DateTime_3);
            this.panel_DateTime.Controls.Add(this.label_DateTime_2);
            this.panel_DateTime.Controls.Add(this.label_DateTime_1);
            this.panel_DateTime.Controls.Add(this.checkBox_DateTime_1);
            this.panel_DateTime.Controls.Add(this.label_DateTime_taitol);
            this.panel_DateTime.Font = null;
            this.panel_DateTime.Name = "panel_DateTime";
            this.toolTip1.SetToolTip(this.panel_DateTime, resources.GetString("panel_DateTime.ToolTip"));
            // 
            // lbl_level_2
            // 
            this.lbl_level_2.AccessibleDescription = null;
            this.lbl_level_2.AccessibleName = null;
            resources.ApplyResources(this.lbl_level_2, "lbl_level_2");
            this.lbl_level_2.Font = null;
            this.lbl_level_2.Name = "lbl_level_2";
            this.toolTip1.SetToolTip(this.lbl_level_2, resources.GetString("lbl_level_2.ToolTip"));
            // 
            // checkBox_LevelDiagram
            // 
            this.checkBox_LevelDiagram.AccessibleDescription = null;
            this.checkBox_LevelDiagram.AccessibleName = null;
            resources.ApplyResources(this.checkBox_LevelDiagram, "checkBox_LevelDiagram");
            this.checkBox_LevelDiagram.BackgroundImage = null;
            this.checkBox_LevelDiagram.Name = "checkBox_LevelDiagram";
            this.toolTip1.SetToolTip(this.checkBox_LevelDiagram, resources.GetString("checkBox_LevelDiagram.ToolTip"));
            this.checkBox_LevelDiagram.UseVisualStyleBackColor = true;
            // 
            // label_Level
            // 
            this.label_Level.AccessibleDescription = null;
            this.label_Level.AccessibleName = null;
            resources.ApplyResources(this.label_Level, "label_Level");
            this.label_Level.Name = "label_Level";
            this.toolTip1.SetToolTip(this.label_Level, resources.GetString("label_Level.ToolTip"));
            // 
            // comboBox_DateTime_1
            // 
            this.comboBox_DateTime_1.AccessibleDescription = null;
            this.comboBox_DateTime_1.AccessibleName = null;
            resources.ApplyResources(this.comboBox_DateTime_1, "comboBox_DateTime_1");
            this.comboBox_DateTime_1.BackgroundImage = null;
            this.comboBox_DateTime_1.DataSource = this.resdspBindingSource;
            this.comboBox_DateTime_1.DisplayMember = "disp";
            this.comboBox_DateTime_1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_DateTime_1.Font = null;
            this.comboBox_DateTime_1.FormattingEnabled = true;
            this.comboBox_DateTime_1.Name = "comboBox_DateTime_1";
            this.toolTip1.SetToolTip(this.comboBox_DateTime_1, resources.GetString("comboBox_DateTime_1.ToolTip"));
            this.comboBox_DateTime_1.ValueMember = "ID";
            // 
            // resdspBindingSource
            // 
            this.resdspBindingSource.DataMember = "Res_dsp";
            this.resdspBindingSource.DataSource = this.dtermSLT;
            // 
            // dtermSLT
            // 
            this.dtermSLT.DataSetName = "DtermSLT";
            this.dtermSLT.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // label_DateTime_5
            // 
            this.label_DateTime_5.AccessibleDescription = null;
            this.label_DateTime_5.AccessibleName = null;
            resources.ApplyResources(this.label_DateTime_5, "label_DateTime_5");
            this.label_DateTime_5.Name = "label_DateTime_5";
            this.toolTip1.SetToolTip(this.label_DateTime_5, resources.GetString("label_DateTime_5.ToolTip"));
            // 
            // button_DtaeTime_Cancel
            // 
            this.button_DtaeTime_Cancel.AccessibleDescription = null;
            this.button_DtaeTime_Cancel.AccessibleName = null;
            resources.ApplyResources(this.button_DtaeTime_Cancel, "button_DtaeTime_Cancel");
            this.button_DtaeTime_Cancel.BackgroundImage = null;
            this.button_DtaeTime_Cancel.Font = null;
            this.button_DtaeTime_Cancel.Name = "button_DtaeTime_Cancel";
            this.toolTip1.SetToolTip(this.button_DtaeTime_Cancel, resources.GetString("button_DtaeTime_Cancel.ToolTip"));
            this.button_DtaeTime_Cancel.UseVisualStyleBackColor = true;
            this.button_DtaeTime_Cancel.Click += new System.EventHandler(this.button_Click);
            // 
            // button_DtaeTime_OK
            // 
            this.button_DtaeTime_OK.AccessibleDescription = null;
            this.button_DtaeTime_OK.AccessibleName = null;
            resources.ApplyResources(this.button_DtaeTime_OK, "button_DtaeTime_OK");
            this.button_DtaeTime_OK.BackgroundImage = null;
            this.button_DtaeTime_OK.Font = null;
            this.button_DtaeTime_OK.Name = "button_DtaeTime_OK";
            this.toolTip1.SetToolTip(this.button_DtaeTime_OK, resources.GetString("button_DtaeTime_OK.ToolTip"));
            this.button_DtaeTime_OK.UseVisualStyleBackColor = true;
            this.button_DtaeTime_OK.Click += new System.EventHandler(this.button_Click);
            // 
            // label_DateTime_6
            // 
            this.label_DateTime_6.AccessibleDescription = null;
            this.label_DateTime_6.AccessibleName = null;
            resources.ApplyResources(this.label_DateTime_6, "label_DateTime_6");
            this.label_DateTime_6.Font = null;
            this.label_DateTime_6.Name = "label_DateTime_6";
            this.toolTip1.SetToolTip(this.label_DateTime_6, resources.GetString("label_DateTime_6.ToolTip"));
            // 
            // textBox_DateTime_2
            // 
            this.textBox_DateTime_2.AccessibleDescription = null;
            this.textBox_DateTime_2.AccessibleName = null;
            resources.ApplyResources(this.textBox_DateTime_2, "textBox_DateTime_2");
            this.textBox_DateTime_2.BackgroundImage = null;
            this.textBox_DateTime_2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox_DateTime_2.Font = null;
            this.textBox_DateTime_2.ForeColor = System.Drawing.Color.Black;
            this.textBox_DateTime_2.Name = "textBox_DateTime_2";
            this.textBox_DateTime_2.ReadOnly = true;
            this.textBox_DateTime_2.TabStop = false;
            this.toolTip1.SetToolTip(this.textBox_DateTime_2, resources.GetString("textBox_DateTime_2.ToolTip"));
            // 
            // textBox_DateTime_1
            // 
            this.textBox_DateTime_1.AccessibleDescription = null;
            this.textBox_DateTime_1.AccessibleName = null;
            resources.ApplyResources(this.textBox_DateTime_1, "textBox_DateTime_1");
            this.textBox_DateTime_1.BackgroundImage = null;
            this.textBox_DateTime_1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox_DateTime_1.Font = null;
            this.textBox_DateTime_1.ForeColor = System.Drawing.Color.Black;
            this.textBox_DateTime_1.Name = "textBox_DateTime_1";
            this.textBox_DateTime_1.ReadOnly = true;
            this.textBox_DateTime_1.TabStop = false;
            this.toolTip1.SetToolTip(this.textBox_DateTime_1, resources.GetString("textBox_DateTime_1.ToolTip"));
            // 
            // label_DateTime_4
            // 
            this.label_DateTime_4.AccessibleDescription = null;
            this.label_DateTime_4.AccessibleName = null;
            resources.ApplyResources(this.label_DateTime_4, "label_DateTime_4");
            this.label_DateTime_4.Font = null;
            this.label_DateTime_4.Name = "label_DateTime_4";
            this.toolTip1.SetToolTip(this.label_DateTime_4, resources.GetString("label_DateTime_4.ToolTip"));
            // 
            // label_DateTime_3
            // 
            this.label_DateTime_3.AccessibleDescription = null;
            this.label_DateTime_3.AccessibleName = null;
            resources.ApplyResources(this.label_DateTime_3, "label_DateTime_3");
            this.label_DateTime_3.Font = null;
            this.label_DateTime_3.Name = "label_DateTime_3";
            this.toolTip1.SetToolTip(this.label_DateTime_3, resources.GetString("label_DateTime_3.ToolTip"));
            // 
            // label_DateTime_2
            // 
            this.label_DateTime_2.AccessibleDescription = null;
            this.label_DateTime_2.AccessibleName = null;
            resources.ApplyResources(this.label_DateTime_2, "label_DateTime_2");
            this.label_DateTime_2.Font = null;
            this.label_DateTime_2.Name = "label_DateTime_2";
            this.toolTip1.SetToolTip(this.label_DateTime_2, resources.GetString("label_DateTime_2.ToolTip"));
            // 
            // label_DateTime_1
            // 
            this.label_DateTime_1.AccessibleDescription = null;
            this.label_DateTime_1.AccessibleName = null;
            resources.ApplyResources(this.label_DateTime_1, "label_DateTime_1");
            this.label_DateTime_1.Font = null;
            this.label_DateTime_1.Name = "label_DateTime_1";
            this.toolTip1.SetToolTip(this.label_DateTime_1, resources.GetString("label_DateTime_1.ToolTip"));
            // 
            // checkBox_DateTime_1
            // 
            this.checkBox_DateTime_1.AccessibleDescription = null;
            this.checkBox_DateTime_1.AccessibleName = null;
            resources.ApplyResources(this.checkBox_DateTime_1, "checkBox_DateTime_1");
            this.checkBox_DateTime_1.BackgroundImage = null;
            this.checkBox_DateTime_1.Name = "checkBox_DateTime_1";
            this.toolTip1.SetToolTip(this.checkBox_DateTime_1, resources.GetString("checkBox_DateTime_1.ToolTip"));
            this.checkBox_DateTime_1.UseVisualStyleBackColor = true;
            this.checkBox_DateTime_1.CheckedChanged += new System.EventHandler(this.checkBox_DateTime_1_CheckedChanged);
            // 
            // label_DateTime_taitol
            // 
            this.label_DateTime_taitol.AccessibleDescription = null;
            this.label_DateTime_taitol.AccessibleName = null;
            resources.ApplyResources(this.label_DateTime_taitol, "label_DateTime_taitol");
            this.label_DateTime_taitol.Name = "label_DateTime_taitol";
            this.toolTip1.SetToolTip(this.label_DateTime_taitol, resources.GetString("label_DateTime_taitol.ToolTip"));
            // 
            // tabPage4
            // 
            this.tabPage4.AccessibleDescription = null;
            this.tabPage4.AccessibleName = null;
            resources.ApplyResources(this.tabPage4, "tabPage4");
            this.tabPage4.BackgroundImage = null;
            this.tabPage4.Controls.Add(this.panel_IPAdd);
            this.tabPage4.Font = null;
            this.tabPage4.Name = "tabPage4";
            this.toolTip1.SetToolTip(this.tabPage4, resources.GetString("tabPage4.ToolTip"));
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // panel_IPAdd
            // 
            this.panel_IPAdd.AccessibleDescription = null;
            this.panel_IPAdd.AccessibleName = null;
            resources.ApplyResources(this.panel_IPAdd, "panel_IPAdd");
            this.panel_IPAdd.BackgroundImage = null;
            this.panel_IPAdd.Controls.Add(this.pictureBox_menu_1);
            this.panel_IPAdd.Controls.Add(this.label_IPAdd_22);
            this.panel_IPAdd.Controls.Add(this.button_IPAdd_Clear);
            this.panel_IPAdd.Controls.Add(this.label_IPAdd_21);
            this.panel_IPAdd.Controls.Add(this.label_IPAdd_20);
            this.panel_IPAdd.Controls.Add(this.label_IPAdd_19);
            this.panel_IPAdd.Controls.Add(this.label_IPAdd_18);
            this.panel_IPAdd.Controls.Add(this.label_IPAdd_17);
            this.panel_IPAdd.Controls.Add(this.label_IPAdd_16);
            this.panel_IPAdd.Controls.Add(this.label_IPAdd_15);
            this.panel_IPAdd.Controls.Add(this.label_IPAdd_14);
            this.panel_IPAdd.Controls.Add(this.label_IPAdd_9);
            this.panel_IPAdd.Controls.Add(this.label_IPAdd_8);
            this.panel_IPAdd.Controls.Add(this.label_IPAdd_7);
            this.panel_IPAdd.Controls.Add(this.label_IPAdd_11);
            this.panel_IPAdd.Controls.Add(this.button_IPAdd_Auto);
            this.panel_IPAdd.Controls.Add(this.comboBox_IPAdd_1);
            this.panel_IPAdd.Controls.Add(this.textBox_Dvoipc_IPAdd_8);
            this.panel_IPAdd.Controls.Add(this.textBox_Dvoipc_IPAdd_7);
            this.panel_IPAdd.Controls.Add(this.textBox_Dvoipc_IPAdd_6);
            this.panel_IPAdd.Controls.Add(this.textBox_Dvoipc_IPAdd_5);
            this.panel_IPAdd.Controls.Add(this.textBox_Dvoipc_IPAdd_4);
            this.panel_IPAdd.Controls.Add(this.textBox_Dvoipc_IPAdd_3);
            this.panel_IPAdd.Controls.Add(this.textBox_Dvoipc_IPAdd_2);
            this.panel_IPAdd.Controls.Add(this.textBox_Dvoipc_IPAdd_1);
            this.panel_IPAdd.Controls.Add(this.label_IPAdd_10);
            this.panel_IPAdd.Controls.Add(this.textBox_RTP_Dgw);
            this.panel_IPAdd.Controls.Add(this.textBox_RTP_Snmk);
            this.panel_IPAdd.Controls.Add(this.textBox_RTP_IPAdd);
            this.panel_IPAdd.Controls.Add(this.textBox_SYS_Dgw);
            this.panel_IPAdd.Controls.Add(this.textBox_SYS_Snmk);
            this.panel_IPAdd.Controls.Add(this.textBox_SYS_IPAdd);
            this.panel_IPAdd.Controls.Add(this.label_IPAdd_6_1);
            this.panel_IPAdd.Controls.Add(this.label_IPAdd_2_1);
            this.panel_IPAdd.Controls.Add(this.button_IPAdd_Cancel);
            this.panel_IPAdd.Controls.Add(this.button_IPAdd_OK);
            this.panel_IPAdd.Controls.Add(this.label_IPAdd_6);
            this.panel_IPAdd.Controls.Add(this.label_IPAdd_5);
            this.panel_IPAdd.Controls.Add(this.label_IPAdd_4);
            this.panel_IPAdd.Controls.Add(this.label_IPAdd_3);
            this.panel_IPAdd.Controls.Add(this.label_IPAdd_2);
            this.panel_IPAdd.Controls.Add(this.checkBox_IPAdd_1);
            this.panel_IPAdd.Controls.Add(this.label_IPAdd_1);
            this.panel_IPAdd.Controls.Add(this.label_IPAdd_taitol);
            this.panel_IPAdd.Font = null;
            this.panel_IPAdd.Name = "panel_IPAdd";
            this.toolTip1.SetToolTip(this.panel_IPAdd, resources.GetString("panel_IPAdd.ToolTip"));
            // 
            // pictureBox_menu_1
            // 
            this.pictureBox_menu_1.AccessibleDescription = null;
            this.pictureBox_menu_1.AccessibleName = null;
            resources.ApplyResources(this.pictureBox_menu_1, "pictureBox_menu_1");
            this.pictureBox_menu_1.BackColor = System.Drawing.Color.Black;
            this.pictureBox_menu_1.BackgroundImage = null;
            this.pictureBox_menu_1.Font = null;
            this.pictureBox_menu_1.ImageLocation = null;
            this.pictureBox_menu_1.Name = "pictureBox_menu_1";
            this.pictureBox_menu_1.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBox_menu_1, resources.GetString("pictureBox_menu_1.ToolTip"));
            // 
            // label_IPAdd_22
            // 
            this.label_IPAdd_22.AccessibleDescription = null;
            this.label_IPAdd_22.AccessibleName = null;
            resources.ApplyResources(this.label_IPAdd_22, "label_IPAdd_22");
            this.label_IPAdd_22.Font = null;
            this.label_IPAdd_22.Name = "label_IPAdd_22";
            this.toolTip1.SetToolTip(this.label_IPAdd_22, resources.GetString("label_IPAdd_22.ToolTip"));
            // 
            // button_IPAdd_Clear
            // 
            this.button_IPAdd_Clear.AccessibleDescription = null;
            this.button_IPAdd_Clear.AccessibleName = null;
            resources.ApplyResources(this.button_IPAdd_Clear, "button_IPAdd_Clear");
            this.button_IPAdd_Clear.BackgroundImage = null;
            this.button_IPAdd_Clear.Font = null;
            this.button_IPAdd_Clear.Name = "button_IPAdd_Clear";
            this.toolTip1.SetToolTip(this.button_IPAdd_Clear, resources.GetString("button_IPAdd_Clear.ToolTip"));
            this.button_IPAdd_Clear.UseVisualStyleBackColor = true;
            this.button_IPAdd_Clear.Click += new System.EventHandler(this.button_IPAdd_Clear_Click);
            // 
            // label_IPAdd_21
            // 
            this.label_IPAdd_21.AccessibleDescription = null;
            this.label_IPAdd_21.AccessibleName = null;
            resources.ApplyResources(this.label_IPAdd_21, "label_IPAdd_21");
            this.label_IPAdd_21.Font = null;
            this.label_IPAdd_21.Name = "label_IPAdd_21";
            this.toolTip1.SetToolTip(this.label_IPAdd_21, resources.GetString("label_IPAdd_21.ToolTip"));
            // 
            // label_IPAdd_20
            // 
            this.label_IPAdd_20.AccessibleDescription = null;
            this.label_IPAdd_20.AccessibleName = null;
            resources.ApplyResources(this.label_IPAdd_20, "label_IPAdd_20");
            this.label_IPAdd_20.Font = null;
            this.label_IPAdd_20.Name = "label_IPAdd_20";
            this.toolTip1.SetToolTip(this.label_IPAdd_20, resources.GetString("label_IPAdd_20.ToolTip"));
            // 
            // label_IPAdd_19
            // 
            this.label_IPAdd_19.AccessibleDescription = null;
            this.label_IPAdd_19.AccessibleName = null;
            resources.ApplyResources(this.label_IPAdd_19, "label_IPAdd_19");
            this.label_IPAdd_19.Font = null;
            this.label_IPAdd_19.Name = "label_IPAdd_19";
            this.toolTip1.SetToolTip(this.label_IPAdd_19, resources.GetString("label_IPAdd_19.ToolTip"));
            // 
            // label_IPAdd_18
            // 
            this.label_IPAdd_18.AccessibleDescription = null;
            this.label_IPAdd_18.AccessibleName = null;
            resources.ApplyResources(this.label_IPAdd_18, "label_IPAdd_18");
            this.label_IPAdd_18.Font = null;
            this.label_IPAdd_18.Name = "label_IPAdd_18";
            this.toolTip1.SetToolTip(this.label_IPAdd_18, resources.GetString("label_IPAdd_18.ToolTip"));
            // 
            // label_IPAdd_17
            // 
            this.label_IPAdd_17.AccessibleDescription = null;
            this.label_IPAdd_17.AccessibleName = null;
            resources.ApplyResources(this.label_IPAdd_17, "label_IPAdd_17");
            this.label_IPAdd_17.Font = null;
            this.label_IPAdd_17.Name = "label_IPAdd_17";
            this.toolTip1.SetToolTip(this.label_IPAdd_17, resources.GetString("label_IPAdd_17.ToolTip"));
            // 
            // label_IPAdd_16
            // 
            this.label_IPAdd_16.AccessibleDescription = null;
            this.label_IPAdd_16.AccessibleName = null;
            resources.ApplyResources(this.label_IPAdd_16, "label_IPAdd_16");
            this.label_IPAdd_16.Font = null;
            this.label_IPAdd_16.Name = "label_IPAdd_16";
            this.toolTip1.SetToolTip(this.label_IPAdd_16, resources.GetString("label_IPAdd_16.ToolTip"));
            // 
            // label_IPAdd_15
            // 
            this.label_IPAdd_15.AccessibleDescription = null;
            this.label_IPAdd_15.AccessibleName = null;
            resources.ApplyResources(this.label_IPAdd_15, "label_IPAdd_15");
            this.label_IPAdd_15.Font = null;
            this.label_IPAdd_15.Name = "label_IPAdd_15";
            this.toolTip1.SetToolTip(this.label_IPAdd_15, resources.GetString("label_IPAdd_15.ToolTip"));
            // 
            // label_IPAdd_14
            // 
            this.label_IPAdd_14.AccessibleDescription = null;
            this.label_IPAdd_14.AccessibleName = null;
            resources.ApplyResources(this.label_IPAdd_14, "label_IPAdd_14");
            this.label_IPAdd_14.Font = null;
            this.label_IPAdd_14.Name = "label_IPAdd_14";
            this.toolTip1.SetToolTip(this.label_IPAdd_14, resources.GetString("label_IPAdd_14.ToolTip"));
            // 
            // label_IPAdd_9
            // 
            this.label_IPAdd_9.AccessibleDescription = null;
            this.label_IPAdd_9.AccessibleName = null;
            resources.ApplyResources(this.label_IPAdd_9, "label_IPAdd_9");
            this.label_IPAdd_9.Font = null;
            this.label_IPAdd_9.Name = "label_IPAdd_9";
            this.toolTip1.SetToolTip(this.label_IPAdd_9, resources.GetString("label_IPAdd_9.ToolTip"));
            // 
            // label_IPAdd_8
            // 
            this.label_IPAdd_8.AccessibleDescription = null;
            this.label_IPAdd_8.AccessibleName = null;
            resources.ApplyResources(this.label_IPAdd_8, "label_IPAdd_8");
            this.label_IPAdd_8.Font = null;
            this.label_IPAdd_8.Name = "label_IPAdd_8";
            this.toolTip1.SetToolTip(this.label_IPAdd_8, resources.GetString("label_IPAdd_8.ToolTip"));
            // 
            // label_IPAdd_7
            // 
            this.label_IPAdd_7.AccessibleDescription = null;
            this.label_IPAdd_7.AccessibleName = null;
            resources.ApplyResources(this.label_IPAdd_7, "label_IPAdd_7");
            this.label_IPAdd_7.Font = null;
            this.label_IPAdd_7.Name = "label_IPAdd_7";
            this.toolTip1.SetToolTip(this.label_IPAdd_7, resources.GetString("label_IPAdd_7.ToolTip"));
            // 
            // label_IPAdd_11
            // 
            this.label_IPAdd_11.AccessibleDescription = null;
            this.label_IPAdd_11.AccessibleName = null;
            resources.ApplyResources(this.label_IPAdd_11, "label_IPAdd_11");
            this.label_IPAdd_11.Font = null;
            this.label_IPAdd_11.Name = "label_IPAdd_11";
            this.toolTip1.SetToolTip(this.label_IPAdd_11, resources.GetString("label_IPAdd_11.ToolTip"));
            // 
            // button_IPAdd_Auto
            // 
            this.button_IPAdd_Auto.AccessibleDescription = null;
            this.button_IPAdd_Auto.AccessibleName = null;
            resources.ApplyResources(this.button_IPAdd_Auto, "button_IPAdd_Auto");
            this.button_IPAdd_Auto.BackgroundImage = null;
            this.button_IPAdd_Auto.Font = null;
            this.button_IPAdd_Auto.Name = "button_IPAdd_Auto";
            this.toolTip1.SetToolTip(this.button_IPAdd_Auto, resources.GetString("button_IPAdd_Auto.ToolTip"));
            this.button_IPAdd_Auto.UseVisualStyleBackColor = true;
            this.button_IPAdd_Auto.Click += new System.EventHandler(this.button_IPAdd_Auto_Click);
            // 
            // comboBox_IPAdd_1
            // 
            this.comboBox_IPAdd_1.AccessibleDescription = null;
            this.comboBox_IPAdd_1.AccessibleName = null;
            resources.ApplyResources(this.comboBox_IPAdd_1, "comboBox_IPAdd_1");
            this.comboBox_IPAdd_1.BackgroundImage = null;
            this.comboBox_IPAdd_1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_IPAdd_1.Font = null;
            this.comboBox_IPAdd_1.FormattingEnabled = true;
            this.comboBox_IPAdd_1.Items.AddRange(new object[] {
            resources.GetString("comboBox_IPAdd_1.Items"),
            resources.GetString("comboBox_IPAdd_1.Items1"),
            resources.GetString("comboBox_IPAdd_1.Items2"),
            resources.GetString("comboBox_IPAdd_1.Items3"),
            resources.GetString("comboBox_IPAdd_1.Items4"),
            resources.GetString("comboBox_IPAdd_1.Items5"),
            resources.GetString("comboBox_IPAdd_1.Items6"),
            resources.GetString("comboBox_IPAdd_1.Items7"),
            resources.GetString("comboBox_IPAdd_1.Items8"),
            resources.GetString("comboBox_IPAdd_1.Items9")});
            this.comboBox_IPAdd_1.Name = "comboBox_IPAdd_1";
            this.toolTip1.SetToolTip(this.comboBox_IPAdd_1, resources.GetString("comboBox_IPAdd_1.ToolTip"));
            this.comboBox_IPAdd_1.SelectedIndexChanged += new System.EventHandler(this.comboBox_IPAdd_1_SelectedIndexChanged);
            // 
            // textBox_Dvoipc_IPAdd_8
            // 
            this.textBox_Dvoipc_IPAdd_8.AccessibleDescription = null;
            this.textBox_Dvoipc_IPAdd_8.AccessibleName = null;
            resources.ApplyResources(this.textBox_Dvoipc_IPAdd_8, "textBox_Dvoipc_IPAdd_8");
            this.textBox_Dvoipc_IPAdd_8.BackgroundImage = null;
            this.textBox_Dvoipc_IPAdd_8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox_Dvoipc_IPAdd_8.Font = null;
            this.textBox_Dvoipc_IPAdd_8.Name = "textBox_Dvoipc_IPAdd_8";
            this.toolTip1.SetToolTip(this.textBox_Dvoipc_IPAdd_8, resources.GetString("textBox_Dvoipc_IPAdd_8.ToolTip"));
            this.textBox_Dvoipc_IPAdd_8.Enter += new System.EventHandler(this.textBox_enter);
            // 
            // textBox_Dvoipc_IPAdd_7
            // 
            this.textBox_Dvoipc_IPAdd_7.AccessibleDescription = null;
            this.textBox_Dvoipc_IPAdd_7.AccessibleName = null;
            resources.ApplyResources(this.textBox_Dvoipc_IPAdd_7, "textBox_Dvoipc_IPAdd_7");
            this.textBox_Dvoipc_IPAdd_7.BackgroundImage = null;
            this.textBox_Dvoipc_IPAdd_7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox_Dvoipc_IPAdd_7.Font = null;
            this.textBox_Dvoipc_IPAdd_7.Name = "textBox_Dvoipc_IPAdd_7";
            this.toolTip1.SetToolTip(this.textBox_Dvoipc_IPAdd_7, resources.GetString("textBox_Dvoipc_IPAdd_7.ToolTip"));
            this.textBox_Dvoipc_IPAdd_7.Enter += new System.EventHandler(this.textBox_enter);
            // 
            // textBox_Dvoipc_IPAdd_6
            // 
            this.textBox_Dvoipc_IPAdd_6.AccessibleDescription = null;
            this.textBox_Dvoipc_IPAdd_6.AccessibleName = null;
            resources.ApplyResources(this.textBox_Dvoipc_IPAdd_6, "textBox_Dvoipc_IPAdd_6");
            this.textBox_Dvoipc_IPAdd_6.BackgroundImage = null;
            this.textBox_Dvoipc_IPAdd_6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox_Dvoipc_IPAdd_6.Font = null;
            this.textBox_Dvoipc_IPAdd_6.Name = "textBox_Dvoipc_IPAdd_6";
            this.toolTip1.SetToolTip(this.textBox_Dvoipc_IPAdd_6, resources.GetString("textBox_Dvoipc_IPAdd_6.ToolTip"));
            this.textBox_Dvoipc_IPAdd_6.Enter += new System.EventHandler(this.textBox_enter);
            // 
            // textBox_Dvoipc_IPAdd_5
            // 
            this.textBox_Dvoipc_IPAdd_5.AccessibleDescription = null;
            this.textBox_Dvoipc_IPAdd_5.AccessibleName = null;
            resources.ApplyResources(this.textBox_Dvoipc_IPAdd_5, "textBox_Dvoipc_IPAdd_5");
            this.textBox_Dvoipc_IPAdd_5.BackgroundImage = null;
            this.textBox_Dvoipc_IPAdd_5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox_Dvoipc_IPAdd_5.Font = null;
            this.textBox_Dvoipc_IPAdd_5.Name = "textBox_Dvoipc_IPAdd_5";
            this.toolTip1.SetToolTip(this.textBox_Dvoipc_IPAdd_5, resources.GetString("textBox_Dvoipc_IPAdd_5.ToolTip"));
            this.textBox_Dvoipc_IPAdd_5.Enter += new System.EventHandler(this.textBox_enter);
            // 
            // textBox_Dvoipc_IPAdd_4
            // 
            this.textBox_Dvoipc_IPAdd_4.AccessibleDescription = null;
            this.textBox_Dvoipc_IPAdd_4.AccessibleName = null;
            resources.ApplyResources(this.textBox_Dvoipc_IPAdd_4, "textBox_Dvoipc_IPAdd_4");
            this.textBox_Dvoipc_IPAdd_4.BackgroundImage = null;
            this.textBox_Dvoipc_IPAdd_4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox_Dvoipc_IPAdd_4.Font = null;
            this.textBox_Dvoipc_IPAdd_4.Name = "textBox_Dvoipc_IPAdd_4";
            this.toolTip1.SetToolTip(this.textBox_Dvoipc_IPAdd_4, resources.GetString("textBox_Dvoipc_IPAdd_4.ToolTip"));
            this.textBox_Dvoipc_IPAdd_4.Enter += new System.EventHandler(this.textBox_enter);
            // 
            // textBox_Dvoipc_IPAdd_3
            // 
            this.textBox_Dvoipc_IPAdd_3.AccessibleDescription = null;
            this.textBox_Dvoipc_IPAdd_3.AccessibleName = null;
            resources.ApplyResources(this.textBox_Dvoipc_IPAdd_3, "textBox_Dvoipc_IPAdd_3");
            this.textBox_Dvoipc_IPAdd_3.BackgroundImage = null;
            this.textBox_Dvoipc_IPAdd_3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox_Dvoipc_IPAdd_3.Font = null;
            this.textBox_Dvoipc_IPAdd_3.Name = "textBox_Dvoipc_IPAdd_3";
            this.toolTip1.SetToolTip(this.textBox_Dvoipc_IPAdd_3, resources.GetString("textBox_Dvoipc_IPAdd_3.ToolTip"));
            this.textBox_Dvoipc_IPAdd_3.Enter += new System.EventHandler(this.textBox_enter);
            // 
            // textBox_Dvoipc_IPAdd_2
            // 
            this.textBox_Dvoipc_IPAdd_2.AccessibleDescription = null;
            this.textBox_Dvoipc_IPAdd_2.AccessibleName = null;
            resources.ApplyResources(this.textBox_Dvoipc_IPAdd_2, "textBox_Dvoipc_IPAdd_2");
            this.textBox_Dvoipc_IPAdd_2.BackgroundImage = null;
            this.textBox_Dvoipc_IPAdd_2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox_Dvoipc_IPAdd_2.Font = null;
            this.textBox_Dvoipc_IPAdd_2.Name = "textBox_Dvoipc_IPAdd_2";
            this.toolTip1.SetToolTip(this.textBox_Dvoipc_IPAdd_2, resources.GetString("textBox_Dvoipc_IPAdd_2.ToolTip"));
            this.textBox_Dvoipc_IPAdd_2.Enter += new System.EventHandler(this.textBox_enter);
            // 
            // textBox_Dvoipc_IPAdd_1
            // 
            this.textBox_Dvoipc_IPAdd_1.AccessibleDescription = null;
            this.textBox_Dvoipc_IPAdd_1.AccessibleName = null;
            resources.ApplyResources(this.textBox_Dvoipc_IPAdd_1, "textBox_Dvoipc_IPAdd_1");
            this.textBox_Dvoipc_IPAdd_1.BackgroundImage = null;
            this.textBox_Dvoipc_IPAdd_1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox_Dvoipc_IPAdd_1.Font = null;
            this.textBox_Dvoipc_IPAdd_1.Name = "textBox_Dvoipc_IPAdd_1";
            this.toolTip1.SetToolTip(this.textBox_Dvoipc_IPAdd_1, resources.GetString("textBox_Dvoipc_IPAdd_1.ToolTip"));
            this.textBox_Dvoipc_IPAdd_1.Leave += new System.EventHandler(this.textBox_IPAdd__IPAdd_Leave);
            this.textBox_Dvoipc_IPAdd_1.Enter += new System.EventHandler(this.textBox_enter);
            // 
            // label_IPAdd_10
            // 
            this.label_IPAdd_10.AccessibleDescription = null;
            this.label_IPAdd_10.AccessibleName = null;
            resources.ApplyResources(this.label_IPAdd_10, "label_IPAdd_10");
            this.label_IPAdd_10.Font = null;
            this.label_IPAdd_10.Name = "label_IPAdd_10";
            this.toolTip1.SetToolTip(this.label_IPAdd_10, resources.GetString("label_IPAdd_10.ToolTip"));
            // 
            // textBox_RTP_Dgw
            // 
            this.textBox_RTP_Dgw.AccessibleDescription = null;
            this.textBox_RTP_Dgw.AccessibleName = null;
            resources.ApplyResources(this.textBox_RTP_Dgw, "textBox_RTP_Dgw");
            this.textBox_RTP_Dgw.BackgroundImage = null;
            this.textBox_RTP_Dgw.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox_RTP_Dgw.Font = null;
            this.textBox_RTP_Dgw.Name = "textBox_RTP_Dgw";
            this.toolTip1.SetToolTip(this.textBox_RTP_Dgw, resources.GetString("textBox_RTP_Dgw.ToolTip"));
            this.textBox_RTP_Dgw.Leave += new System.EventHandler(this.textBox_IPAdd__IPAdd_Leave);
            this.textBox_RTP_Dgw.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBox_Dgw_KeyUp);
            this.textBox_RTP_Dgw.Enter += new System.EventHandler(this.textBox_enter);
            // 
            // textBox_RTP_Snmk
            // 
            this.textBox_RTP_Snmk.AccessibleDescription = null;
            this.textBox_RTP_Snmk.AccessibleName = null;
            resources.ApplyResources(this.textBox_RTP_Snmk, "textBox_RTP_Snmk");
            this.textBox_RTP_Snmk.BackgroundImage = null;
            this.textBox_RTP_Snmk.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox_RTP_Snmk.Font = null;
            this.textBox_RTP_Snmk.Name = "textBox_RTP_Snmk";
            this.toolTip1.SetToolTip(this.textBox_RTP_Snmk, resources.GetString("textBox_RTP_Snmk.ToolTip"));
            this.textBox_RTP_Snmk.Enter += new System.EventHandler(this.textBox_enter);
            // 
            // textBox_RTP_IPAdd
            // 
            this.textBox_RTP_IPAdd.AccessibleDescription = null;
            this.textBox_RTP_IPAdd.AccessibleName = null;
            resources.ApplyResources(this.textBox_RTP_IPAdd, "textBox_RTP_IPAdd");
            this.textBox_RTP_IPAdd.BackgroundImage = null;
            this.textBox_RTP_IPAdd.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox_RTP_IPAdd.Font = null;
            this.textBox_RTP_IPAdd.Name = "textBox_RTP_IPAdd";
            this.toolTip1.SetToolTip(this.textBox_RTP_IPAdd, resources.GetString("textBox_RTP_IPAdd.ToolTip"));
            this.textBox_RTP_IPAdd.Leave += new System.EventHandler(this.textBox_IPAdd__IPAdd_Leave);
            this.textBox_RTP_IPAdd.Enter += new System.EventHandler(this.textBox_enter);
            // 
            // textBox_SYS_Dgw
            // 
            this.textBox_SYS_Dgw.AccessibleDescription = null;
            this.textBox_SYS_Dgw.AccessibleName = null;
            resources.ApplyResources(this.textBox_SYS_Dgw, "textBox_SYS_Dgw");
            this.textBox_SYS_Dgw.BackgroundImage = null;
            this.textBox_SYS_Dgw.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox_SYS_Dgw.Font = null;
            this.textBox_SYS_Dgw.Name = "textBox_SYS_Dgw";
            this.toolTip1.SetToolTip(this.textBox_SYS_Dgw, resources.GetString("textBox_SYS_Dgw.ToolTip"));
            this.textBox_SYS_Dgw.Leave += new System.EventHandler(this.textBox_IPAdd__IPAdd_Leave);
            this.textBox_SYS_Dgw.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBox_Dgw_KeyUp);
            this.textBox_SYS_Dgw.Enter += new System.EventHandler(this.textBox_enter);
            // 
            // textBox_SYS_Snmk
            // 
            this.textBox_SYS_Snmk.AccessibleDescription = null;
            this.textBox_SYS_Snmk.AccessibleName = null;
            resources.ApplyResources(this.textBox_SYS_Snmk, "textBox_SYS_Snmk");
            this.textBox_SYS_Snmk.BackgroundImage = null;
            this.textBox_SYS_Snmk.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox_SYS_Snmk.Font = null;
            this.textBox_SYS_Snmk.Name = "textBox_SYS_Snmk";
            this.toolTip1.SetToolTip(this.textBox_SYS_Snmk, resources.GetString("textBox_SYS_Snmk.ToolTip"));
            this.textBox_SYS_Snmk.Enter += new System.EventHandler(this.textBox_enter);
            // 
            // textBox_SYS_IPAdd
            // 
            this.textBox_SYS_IPAdd.AccessibleDescription = null;
            this.textBox_SYS_IPAdd.AccessibleName = null;
            resources.ApplyResources(this.textBox_SYS_IPAdd, "textBox_SYS_IPAdd");
            this.textBox_SYS_IPAdd.BackgroundImage = null;
            this.textBox_SYS_IPAdd.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox_SYS_IPAdd.Font = null;
            this.textBox_SYS_IPAdd.Name = "textBox_SYS_IPAdd";
            this.toolTip1.SetToolTip(this.textBox_SYS_IPAdd, resources.GetString("textBox_SYS_IPAdd.ToolTip"));
            this.textBox_SYS_IPAdd.Leave += new System.EventHandler(this.textBox_IPAdd__IPAdd_Leave);
            this.textBox_SYS_IPAdd.Enter += new System.EventHandler(this.textBox_enter);
            // 
            // label_IPAdd_6_1
            // 
            this.label_IPAdd_6_1.AccessibleDescription = null;
            this.label_IPAdd_6_1.AccessibleName = null;
            resources.ApplyResources(this.label_IPAdd_6_1, "label_IPAdd_6_1");
            this.label_IPAdd_6_1.Font = null;
            this.label_IPAdd_6_1.Name = "label_IPAdd_6_1";
            this.toolTip1.SetToolTip(this.label_IPAdd_6_1, resources.GetString("label_IPAdd_6_1.ToolTip"));
            // 
            // label_IPAdd_2_1
            // 
            this.label_IPAdd_2_1.AccessibleDescription = null;
            this.label_IPAdd_2_1.AccessibleName = null;
            resources.ApplyResources(this.label_IPAdd_2_1, "label_IPAdd_2_1");
            this.label_IPAdd_2_1.Font = null;
            this.label_IPAdd_2_1.Name = "label_IPAdd_2_1";
            this.toolTip1.SetToolTip(this.label_IPAdd_2_1, resources.GetString("label_IPAdd_2_1.ToolTip"));
            // 
            // button_IPAdd_Cancel
            // 
            this.button_IPAdd_Cancel.AccessibleDescription = null;
            this.button_IPAdd_Cancel.AccessibleName = null;
            resources.ApplyResources(this.button_IPAdd_Cancel, "button_IPAdd_Cancel");
            this.button_IPAdd_Cancel.BackgroundImage = null;
            this.button_IPAdd_Cancel.Font = null;
            this.button_IPAdd_Cancel.Name = "button_IPAdd_Cancel";
            this.toolTip1.SetToolTip(this.button_IPAdd_Cancel, resources.GetString("button_IPAdd_Cancel.ToolTip"));
            this.button_IPAdd_Cancel.UseVisualStyleBackColor = true;
            this.button_IPAdd_Cancel.Click += new System.EventHandler(this.button_Click);
            // 
            // button_IPAdd_OK
            // 
            this.button_IPAdd_OK.AccessibleDescription = null;
            this.button_IPAdd_OK.AccessibleName = null;
            resources.ApplyResources(this.button_IPAdd_OK, "button_IPAdd_OK");
            this.button_IPAdd_OK.BackgroundImage = null;
            this.button_IPAdd_OK.Font = null;
            this.button_IPAdd_OK.Name = "button_IPAdd_OK";
            this.toolTip1.SetToolTip(this.button_IPAdd_OK, resources.GetString("button_IPAdd_OK.ToolTip"));
            this.button_IPAdd_OK.UseVisualStyleBackColor = true;
            this.button_IPAdd_OK.Click += new System.EventHandler(this.button_IPAdd_OK_Click);
            // 
            // label_IPAdd_6
            // 
            this.label_IPAdd_6.AccessibleDescription = null;
            this.label_IPAdd_6.AccessibleName = null;
            resources.ApplyResources(this.label_IPAdd_6, "label_IPAdd_6");
            this.label_IPAdd_6.Font = null;
            this.label_IPAdd_6.Name = "label_IPAdd_6";
            this.toolTip1.SetToolTip(this.label_IPAdd_6, resources.GetString("label_IPAdd_6.ToolTip"));
            // 
            // label_IPAdd_5
            // 
            this.label_IPAdd_5.AccessibleDescription = null;
            this.label_IPAdd_5.AccessibleName = null;
            resources.ApplyResources(this.label_IPAdd_5, "label_IPAdd_5");
            this.label_IPAdd_5.Font = null;
            this.label_IPAdd_5.Name = "label_IPAdd_5";
            this.toolTip1.SetToolTip(this.label_IPAdd_5, resources.GetString("label_IPAdd_5.ToolTip"));
            // 
            // label_IPAdd_4
            // 
            this.label_IPAdd_4.AccessibleDescription = null;
            this.label_IPAdd_4.AccessibleName = null;
            resources.ApplyResources(this.label_IPAdd_4, "label_IPAdd_4");
            this.label_IPAdd_4.Font = null;
            this.label_IPAdd_4.Name = "label_IPAdd_4";
            this.toolTip1.SetToolTip(this.label_IPAdd_4, resources.GetString("label_IPAdd_4.ToolTip"));
            // 
            // label_IPAdd_3
            // 
            this.label_IPAdd_3.AccessibleDescription = null;
            this.label_IPAdd_3.AccessibleName = null;
            resources.ApplyResources(this.label_IPAdd_3, "label_IPAdd_3");
            this.label_IPAdd_3.Font = null;
            this.label_IPAdd_3.Name = "label_IPAdd_3";
            this.toolTip1.SetToolTip(this.label_IPAdd_3, resources.GetString("label_IPAdd_3.ToolTip"));
            // 
            // label_IPAdd_2
            // 
            this.label_IPAdd_2.AccessibleDescription = null;
            this.label_IPAdd_2.AccessibleName = null;
            resources.ApplyResources(this.label_IPAdd_2, "label_IPAdd_2");
            this.label_IPAdd_2.Font = null;
            this.label_IPAdd_2.Name = "label_IPAdd_2";
            this.toolTip1.SetToolTip(this.label_IPAdd_2, resources.GetString("label_IPAdd_2.ToolTip"));
            // 
            // checkBox_IPAdd_1
            // 
            this.checkBox_IPAdd_1.AccessibleDescription = null;
            this.checkBox_IPAdd_1.AccessibleName = null;
            resources.ApplyResources(this.checkBox_IPAdd_1, "checkBox_IPAdd_1");
            this.checkBox_IPAdd_1.BackgroundImage = null;
            this.checkBox_IPAdd_1.Font = null;
            this.checkBox_IPAdd_1.Name = "checkBox_IPAdd_1";
            this.toolTip1.SetToolTip(this.checkBox_IPAdd_1, resources.GetString("checkBox_IPAdd_1.ToolTip"));
            this.checkBox_IPAdd_1.UseVisualStyleBackColor = true;
            this.checkBox_IPAdd_1.CheckedChanged += new System.EventHandler(this.checkBox_IPAdd_1_CheckedChanged);
            // 
            // label_IPAdd_1
            // 
            this.label_IPAdd_1.AccessibleDescription = null;
            this.label_IPAdd_1.AccessibleName = null;
            resources.ApplyResources(this.label_IPAdd_1, "label_IPAdd_1");
            this.label_IPAdd_1.Name = "label_IPAdd_1";
            this.toolTip1.SetToolTip(this.label_IPAdd_1, resources.GetString("label_IPAdd_1.ToolTip"));
            // 
            // label_IPAdd_taitol
            // 
            this.label_IPAdd_taitol.AccessibleDescription = null;
            this.label_IPAdd_taitol.AccessibleName = null;
            resources.ApplyResources(this.label_IPAdd_taitol, "label_IPAdd_taitol");
            this.label_IPAdd_taitol.Name = "label_IPAdd_taitol";
            this.toolTip1.SetToolTip(this.label_IPAdd_taitol, resources.GetString("label_IPAdd_taitol.ToolTip"));
            // 
            // tabPage5
            // 
            this.tabPage5.AccessibleDescription = null;
            this.tabPage5.AccessibleName = null;
            resources.ApplyResources(this.tabPage5, "tabPage5");
            this.tabPage5.BackgroundImage = null;
            this.tabPage5.Controls.Add(this.panel_Number);
            this.tabPage5.Font = null;
            this.tabPage5.Name = "tabPage5";
            this.toolTip1.SetToolTip(this.tabPage5, resources.GetString("tabPage5.ToolTip"));
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // panel_Number
            // 
            this.panel_Number.AccessibleDescription = null;
            this.panel_Number.AccessibleName = null;
            resources.ApplyResources(this.panel_Number, "panel_Number");
            this.panel_Number.BackgroundImage = null;
            this.panel_Number.Controls.Add(this.button_Number_Cancel);
            this.panel_Number.Controls.Add(this.button_Number_OK);
            this.panel_Number.Controls.Add(this.textBox_Number_4);
            this.panel_Number.Controls.Add(this.textBox_Number_3);
            this.panel_Number.Controls.Add(this.textBox_Number_2);
            this.panel_Number.Controls.Add(this.textBox_Number_1);
            this.panel_Number.Controls.Add(this.comboBox_Number_4);
            this.panel_Number.Controls.Add(this.comboBox_Number_3);
            this.panel_Number.Controls.Add(this.comboBox_Number_2);
            this.panel_Number.Controls.Add(this.comboBox_Number_1);
            this.panel_Number.Controls.Add(this.label_Number_5);
            this.panel_Number.Controls.Add(this.label_Number_4);
            this.panel_Number.Controls.Add(this.label_Number_3);
            this.panel_Number.Controls.Add(this.label_Number_2);
            this.panel_Number.Controls.Add(this.label_Number_1);
            this.panel_Number.Controls.Add(this.label_Number_taitol);
            this.panel_Number.Font = null;
            this.panel_Number.Name = "panel_Number";
            this.toolTip1.SetToolTip(this.panel_Number, resources.GetString("panel_Number.ToolTip"));
            // 
            // button_Number_Cancel
            // 
            this.button_Number_Cancel.AccessibleDescription = null;
            this.button_Number_Cancel.AccessibleName = null;
            resources.ApplyResources(this.button_Number_Cancel, "button_Number_Cancel");
            this.button_Number_Cancel.BackgroundImage = null;
            this.button_Number_Cancel.Font = null;
            this.button_Number_Cancel.Name = "button_Number_Cancel";
            this.toolTip1.SetToolTip(this.button_Number_Cancel, resources.GetString("button_Number_Cancel.ToolTip"));
            this.button_Number_Cancel.UseVisualStyleBackColor = true;
            this.button_Number_Cancel.Click += new System.EventHandler(this.button_Click);
            // 
            // button_Number_OK
            // 
            this.button_Number_OK.AccessibleDescription = null;
            this.button_Number_OK.AccessibleName = null;
            resources.ApplyResources(this.button_Number_OK, "button_Number_OK");
            this.button_Number_OK.BackgroundImage = null;
            this.button_Number_OK.Font = null;
            this.button_Number_OK.Name = "button_Number_OK";
            this.toolTip1.SetToolTip(this.button_Number_OK, resources.GetString("button_Number_OK.ToolTip"));
            this.button_Number_OK.UseVisualStyleBackColor = true;
            this.button_Number_OK.Click += new System.EventHandler(this.button_Number_OK_Click);
            // 
            // textBox_Number_4
            // 
            this.textBox_Number_4.AccessibleDescription = null;
            this.textBox_Number_4.AccessibleName = null;
            resources.ApplyResources(this.textBox_Number_4, "textBox_Number_4");
            this.textBox_Number_4.BackgroundImage = null;
            this.textBox_Number_4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox_Number_4.Font = null;
            this.textBox_Number_4.Name = "textBox_Number_4";
            this.toolTip1.SetToolTip(this.textBox_Number_4, resources.GetString("textBox_Number_4.ToolTip"));
            this.textBox_Number_4.Enter += new System.EventHandler(this.textBox_enter);
            // 
            // textBox_Number_3
            // 
            this.textBox_Number_3.AccessibleDescription = null;
            this.textBox_Number_3.AccessibleName = null;
            resources.ApplyResources(this.textBox_Number_3, "textBox_Number_3");
            this.textBox_Number_3.BackgroundImage = null;
            this.textBox_Number_3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox_Number_3.Font = null;
            this.textBox_Number_3.Name = "textBox_Number_3";
            this.toolTip1.SetToolTip(this.textBox_Number_3, resources.GetString("textBox_Number_3.ToolTip"));
            this.textBox_Number_3.Enter += new System.EventHandler(this.textBox_enter);
            // 
            // textBox_Number_2
            // 
            this.textBox_Number_2.AccessibleDescription = null;
            this.textBox_Number_2.AccessibleName = null;
            resources.ApplyResources(this.textBox_Number_2, "textBox_Number_2");
            this.textBox_Number_2.BackgroundImage = null;
            this.textBox_Number_2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox_Number_2.Font = null;
            this.textBox_Number_2.Name = "textBox_Number_2";
            this.toolTip1.SetToolTip(this.textBox_Number_2, resources.GetString("textBox_Number_2.ToolTip"));
            this.textBox_Number_2.Enter += new System.EventHandler(this.textBox_enter);
            // 
            // textBox_Number_1
            // 
            this.textBox_Number_1.AccessibleDescription = null;
            this.textBox_Number_1.AccessibleName = null;
            resources.ApplyResources(this.textBox_Number_1, "textBox_Number_1");
            this.textBox_Number_1.BackgroundImage = null;
            this.textBox_Number_1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox_Number_1.Font = null;
            this.textBox_Number_1.Name = "textBox_Number_1";
            this.toolTip1.SetToolTip(this.textBox_Number_1, resources.GetString("textBox_Number_1.ToolTip"));
            this.textBox_Number_1.Enter += new System.EventHandler(this.textBox_enter);
            // 
            // comboBox_Number_4
            // 
            this.comboBox_Number_4.AccessibleDescription = null;
            this.comboBox_Number_4.AccessibleName = null;
            resources.ApplyResources(this.comboBox_Number_4, "comboBox_Number_4");
            this.comboBox_Number_4.BackgroundImage = null;
            this.comboBox_Number_4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Number_4.Font = null;
            this.comboBox_Number_4.FormattingEnabled = true;
            this.comboBox_Number_4.Items.AddRange(new object[] {
            resources.GetString("comboBox_Number_4.Items"),
            resources.GetString("comboBox_Number_4.Items1"),
            resources.GetString("comboBox_Number_4.Items2"),
            resources.GetString("comboBox_Number_4.Items3"),
            resources.GetString("comboBox_Number_4.Items4"),
            resources.GetString("comboBox_Number_4.Items5"),
            resources.GetString("comboBox_Number_4.Items6"),
            resources.GetString("comboBox_Number_4.Items7"),
            resources.GetString("comboBox_Number_4.Items8"),
            resources.GetString("comboBox_Number_4.Items9"),
            resources.GetString("comboBox_Number_4.Items10"),
            resources.GetString("comboBox_Number_4.Items11"),
            resources.GetString("comboBox_Number_4.Items12"),
            resources.GetString("comboBox_Number_4.Items13"),
            resources.GetString("comboBox_Number_4.Items14"),
            resources.GetString("comboBox_Number_4.Items15"),
            resources.GetString("comboBox_Number_4.Items16"),
            resources.GetString("comboBox_Number_4.Items17"),
            resources.GetString("comboBox_Number_4.Items18"),
            resources.GetString("comboBox_Number_4.Items19"),
            resources.GetString("comboBox_Number_4.Items20"),
            resources.GetString("comboBox_Number_4.Items21"),
            resources.GetString("comboBox_Number_4.Items22"),
            resources.GetString("comboBox_Number_4.Items23"),
            resources.GetString("comboBox_Number_4.Items24"),
            resources.GetString("comboBox_Number_4.Items25"),
            resources.GetString("comboBox_Number_4.Items26"),
            resources.GetString("comboBox_Number_4.Items27"),
            resources.GetString("comboBox_Number_4.Items28"),
            resources.GetString("comboBox_Number_4.Items29"),
            resources.GetString("comboBox_Number_4.Items30"),
            resources.GetString("comboBox_Number_4.Items31"),
            resources.GetString("comboBox_Number_4.Items32"),
            resources.GetString("comboBox_Number_4.Items33"),
            resources.GetString("comboBox_Number_4.Items34"),
            resources.GetString("comboBox_Number_4.Items35"),
            resources.GetString("comboBox_Number_4.Items36"),
            resources.GetString("comboBox_Number_4.Items37"),
            resources.GetString("comboBox_Number_4.Items38"),
            resources.GetString("comboBox_Number_4.Items39"),
            resources.GetString("comboBox_Number_4.Items40"),
            resources.GetString("comboBox_Number_4.Items41"),
            resources.GetString("comboBox_Number_4.Items42"),
            resources.GetString("comboBox_Number_4.Items43"),
            resources.GetString("comboBox_Number_4.Items44"),
            resources.GetString("comboBox_Number_4.Items45"),
            resources.GetString("comboBox_Number_4.Items46"),
            resources.GetString("comboBox_Number_4.Items47"),
            resources.GetString("comboBox_Number_4.Items48"),
            resources.GetString("comboBox_Number_4.Items49"),
            resources.GetString("comboBox_Number_4.Items50"),
            resources.GetString("comboBox_Number_4.Items51"),
            resources.GetString("comboBox_Number_4.Items52"),
            resources.GetString("comboBox_Number_4.Items53"),
            resources.GetString("comboBox_Number_4.Items54"),
            resources.GetString("comboBox_Number_4.Items55"),
            resources.GetString("comboBox_Number_4.Items56"),
            resources.GetString("comboBox_Number_4.Items57"),
            resources.GetString("comboBox_Number_4.Items58"),
            resources.GetString("comboBox_Number_4.Items59"),
            resources.GetString("comboBox_Number_4.Items60"),
            resources.GetString("comboBox_Number_4.Items61"),
            resources.GetString("comboBox_Number_4.Items62"),
            resources.GetString("comboBox_Number_4.Items63")});
            this.comboBox_Number_4.Name = "comboBox_Number_4";
            this.toolTip1.SetToolTip(this.comboBox_Number_4, resources.GetString("comboBox_Number_4.ToolTip"));
            // 
            // comboBox_Number_3
            // 
            this.comboBox_Number_3.AccessibleDescription = null;
            this.comboBox_Number_3.AccessibleName = null;
            resources.ApplyResources(this.comboBox_Number_3, "comboBox_Number_3");
            this.comboBox_Number_3.BackgroundImage = null;
            this.comboBox_Number_3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Number_3.Font = null;
            this.comboBox_Number_3.FormattingEnabled = true;
            this.comboBox_Number_3.Items.AddRange(new object[] {
            resources.GetString("comboBox_Number_3.Items"),
            resources.GetString("comboBox_Number_3.Items1"),
            resources.GetString("comboBox_Number_3.Items2"),
            resources.GetString("comboBox_Number_3.Items3"),
            resources.GetString("comboBox_Number_3.Items4"),
            resources.GetString("comboBox_Number_3.Items5"),
            resources.GetString("comboBox_Number_3.Items6"),
            resources.GetString("comboBox_Number_3.Items7"),
            resources.GetString("comboBox_Number_3.Items8"),
            resources.GetString("comboBox_Number_3.Items9"),
            resources.GetString("comboBox_Number_3.Items10"),
            resources.GetString("comboBox_Number_3.Items11"),
            resources.GetString("comboBox_Number_3.Items12"),
            resources.GetString("comboBox_Number_3.Items13"),
            resources.GetString("comboBox_Number_3.Items14"),
            resources.GetString("comboBox_Number_3.Items15"),
            resources.GetString("comboBox_Number_3.Items16"),
            resources.GetString("comboBox_Number_3.Items17"),
            resources.GetString("comboBox_Number_3.Items18"),
            resources.GetString("comboBox_Number_3.Items19"),
            resources.GetString("comboBox_Number_3.Items20"),
            resources.GetString("comboBox_Number_3.Items21"),
            resources.GetString("comboBox_Number_3.Items22"),
            resources.GetString("comboBox_Number_3.Items23"),
            resources.GetString("comboBox_Number_3.Items24"),
            resources.GetString("comboBox_Number_3.Items25"),
            resources.GetString("comboBox_Number_3.Items26"),
            resources.GetString("comboBox_Number_3.Items27"),
            resources.GetString("comboBox_Number_3.Items28"),
            resources.GetString("comboBox_Number_3.Items29"),
            resources.GetString("comboBox_Number_3.Items30"),
            resources.GetString("comboBox_Number_3.Items31"),
            resources.GetString("comboBox_Number_3.Items32"),
            resources.GetString("comboBox_Number_3.Items33"),
            resources.GetString("comboBox_Number_3.Items34"),
            resources.GetString("comboBox_Number_3.Items35"),
            resources.GetString("comboBox_Number_3.Items36"),
            resources.GetString("comboBox_Number_3.Items37"),
            resources.GetString("comboBox_Number_3.Items38"),
            resources.GetString("comboBox_Number_3.Items39"),
            resources.GetString("comboBox_Number_3.Items40"),
            resources.GetString("comboBox_Number_3.Items41"),
            resources.GetString("comboBox_Number_3.Items42"),
            resources.GetString("comboBox_Number_3.Items43"),
            resources.GetString("comboBox_Number_3.Items44"),
            resources.GetString("comboBox_Number_3.Items45"),
            resources.GetString("comboBox_Number_3.Items46"),
            resources.GetString("comboBox_Number_3.Items47"),
            resources.GetString("comboBox_Number_3.Items48"),
            resources.GetString("comboBox_Number_3.Items49"),
            resources.GetString("comboBox_Number_3.Items50"),
            resources.GetString("comboBox_Number_3.Items51"),
            resources.GetString("comboBox_Number_3.Items52"),
            resources.GetString("comboBox_Number_3.Items53"),
            resources.GetString("comboBox_Number_3.Items54"),
            resources.GetString("comboBox_Number_3.Items55"),
            resources.GetString("comboBox_Number_3.Items56"),
            resources.GetString("comboBox_Number_3.Items57"),
            resources.GetString("comboBox_Number_3.Items58"),
            resources.GetString("comboBox_Number_3.Items59"),
            resources.GetString("comboBox_Number_3.Items60"),
            resources.GetString("comboBox_Number_3.Items61"),
            resources.GetString("comboBox_Number_3.Items62"),
            resources.GetString("comboBox_Number_3.Items63")});
            this.comboBox_Number_3.Name = "comboBox_Number_3";
            this.toolTip1.SetToolTip(this.comboBox_Number_3, resources.GetString("comboBox_Number_3.ToolTip"));
            // 
            // comboBox_Number_2
            // 
            this.comboBox_Number_2.AccessibleDescription = null;
            this.comboBox_Number_2.AccessibleName = null;
            resources.ApplyResources(this.comboBox_Number_2, "comboBox_Number_2");
            this.comboBox_Number_2.BackgroundImage = null;
            this.comboBox_Number_2.DataSource = this.stationBindingSource1;
            this.comboBox_Number_2.DisplayMember = "disp";
            this.comboBox_Number_2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Number_2.Font = null;
            this.comboBox_Number_2.FormattingEnabled = true;
            this.comboBox_Number_2.Name = "comboBox_Number_2";
            this.toolTip1.SetToolTip(this.comboBox_Number_2, resources.GetString("comboBox_Number_2.ToolTip"));
            this.comboBox_Number_2.ValueMember = "ID";
            // 
            // stationBindingSource1
            // 
            this.stationBindingSource1.DataMember = "STATION";
            this.stationBindingSource1.DataSource = this.dtermSLT;
            // 
            // comboBox_Number_1
            // 
            this.comboBox_Number_1.AccessibleDescription = null;
            this.comboBox_Number_1.AccessibleName = null;
            resources.ApplyResources(this.comboBox_Number_1, "comboBox_Number_1");
            this.comboBox_Number_1.BackgroundImage = null;
            this.comboBox_Number_1.DataSource = this.stationBindingSource;
            this.comboBox_Number_1.DisplayMember = "disp";
            this.comboBox_Number_1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Number_1.Font = null;
            this.comboBox_Number_1.FormattingEnabled = true;
            this.comboBox_Number_1.Name = "comboBox_Number_1";
            this.toolTip1.SetToolTip(this.comboBox_Number_1, resources.GetString("comboBox_Number_1.ToolTip"));
            this.comboBox_Number_1.ValueMember = "ID";
            // 
            // stationBindingSource
            // 
            this.stationBindingSource.DataMember = "STATION";
            this.stationBindingSource.DataSource = this.dtermSLT;
            // 
            // label_Number_5
            // 
            this.label_Number_5.AccessibleDescription = null;
            this.label_Number_5.AccessibleName = null;
            resources.ApplyResources(this.label_Number_5, "label_Number_5");
            this.label_Number_5.Font = null;
            this.label_Number_5.Name = "label_Number_5";
            this.toolTip1.SetToolTip(this.label_Number_5, resources.GetString("label_Number_5.ToolTip"));
            // 
            // label_Number_4
            // 
            this.label_Number_4.AccessibleDescription = null;
            this.label_Number_4.AccessibleName = null;
            resources.ApplyResources(this.label_Number_4, "label_Number_4");
            this.label_Number_4.Font = null;
            this.label_Number_4.Name = "label_Number_4";
            this.toolTip1.SetToolTip(this.label_Number_4, resources.GetString("label_Number_4.ToolTip"));
            // 
            // label_Number_3
            // 
            this.label_Number_3.AccessibleDescription = null;
            this.label_Number_3.AccessibleName = null;
            resources.ApplyResources(this.label_Number_3, "label_Number_3");
            this.label_Number_3.Font = null;
            this.label_Number_3.Name = "label_Number_3";
            this.toolTip1.SetToolTip(this.label_Number_3, resources.GetString("label_Number_3.ToolTip"));
            // 
            // label_Number_2
            // 
            this.label_Number_2.AccessibleDescription = null;
            this.label_Number_2.AccessibleName = null;
            resources.ApplyResources(this.label_Number_2, "label_Number_2");
            this.label_Number_2.Font = null;
            this.label_Number_2.Name = "label_Number_2";
            this.toolTip1.SetToolTip(this.label_Number_2, resources.GetString("label_Number_2.ToolTip"));
            // 
            // label_Number_1
            // 
            this.label_Number_1.AccessibleDescription = null;
            this.label_Number_1.AccessibleName = null;
            resources.ApplyResources(this.label_Number_1, "label_Number_1");
            this.label_Number_1.Name = "label_Number_1";
            this.toolTip1.SetToolTip(this.label_Number_1, resources.GetString("label_Number_1.ToolTip"));
            // 
            // label_Number_taitol
            // 
            this.label_Number_taitol.AccessibleDescription = null;
            this.label_Number_taitol.AccessibleName = null;
            resources.ApplyResources(this.label_Number_taitol, "label_Number_taitol");
            this.label_Number_taitol.Name = "label_Number_taitol";
            this.toolTip1.SetToolTip(this.label_Number_taitol, resources.GetString("label_Number_taitol.ToolTip"));
            // 
            // tabPage6
            // 
            this.tabPage6.AccessibleDescription = null;
            this.tabPage6.AccessibleName = null;
            resources.ApplyResources(this.tabPage6, "tabPage6");
            this.tabPage6.BackgroundImage = null;
            this.tabPage6.Controls.Add(this.panel_Dtation);
            this.tabPage6.Font = null;
            this.tabPage6.Name = "tabPage6";
            this.toolTip1.SetToolTip(this.tabPage6, resources.GetString("tabPage6.ToolTip"));
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // panel_Dtation
            // 
            this.panel_Dtation.AccessibleDescription = null;
            this.panel_Dtation.AccessibleName = null;
            resources.ApplyResources(this.panel_Dtation, "panel_Dtation");
            this.panel_Dtation.BackgroundImage = null;
            this.panel_Dtation.Controls.Add(this.label_Dtation_2);
            this.panel_Dtation.Controls.Add(this.webBrowser_Dtation);
            this.panel_Dtation.Controls.Add(this.button_Station_Cancel);
            this.panel_Dtation.Controls.Add(this.button_Station_OK);
            this.panel_Dtation.Controls.Add(this.button_Station_ZoomIn);
            this.panel_Dtation.Controls.Add(this.label_Dtation_1);
            this.panel_Dtation.Controls.Add(this.label_Dtation_taitol);
            this.panel_Dtation.Font = null;
            this.panel_Dtation.Name = "panel_Dtation";
            this.toolTip1.SetToolTip(this.panel_Dtation, resources.GetString("panel_Dtation.ToolTip"));
            // 
            // label_Dtation_2
            // 
            this.label_Dtation_2.AccessibleDescription = null;
            this.label_Dtation_2.AccessibleName = null;
            resources.ApplyResources(this.label_Dtation_2, "label_Dtation_2");
            this.label_Dtation_2.Font = null;
            this.label_Dtation_2.Name = "label_Dtation_2";
            this.toolTip1.SetToolTip(this.label_Dtation_2, resources.GetString("label_Dtation_2.ToolTip"));
            // 
            // webBrowser_Dtation
            // 
            this.webBrowser_Dtation.AccessibleDescription = null;
            this.webBrowser_Dtation.AccessibleName = null;
            resources.ApplyResources(this.webBrowser_Dtation, "webBrowser_Dtation");
            this.webBrowser_Dtation.IsWebBrowserContextMenuEnabled = false;
            this.webBrowser_Dtation.MinimumSize = new System.Drawing.Size(23, 23);
            this.webBrowser_Dtation.Name = "webBrowser_Dtation";
            this.webBrowser_Dtation.ScrollBarsEnabled = false;
            this.webBrowser_Dtation.TabStop = false;
            this.toolTip1.SetToolTip(this.webBrowser_Dtation, resources.GetString("webBrowser_Dtation.ToolTip"));
            this.webBrowser_Dtation.Url = new System.Uri("", System.UriKind.Relative);
            this.webBrowser_Dtation.WebBrowserShortcutsEnabled = false;
            this.webBrowser_Dtation.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.webBrowser_PreviewKeyDown);
            // 
            // button_Station_Cancel
            // 
            this.button_Station_Cancel.AccessibleDescription = null;
            this.button_Station_Cancel.AccessibleName = null;
            resources.ApplyResources(this.button_Station_Cancel, "button_Station_Cancel");
            this.button_Station_Cancel.BackgroundImage = null;
            this.button_Station_Cancel.Font = null;
            this.button_Station_Cancel.Name = "button_Station_Cancel";
            this.toolTip1.SetToolTip(this.button_Station_Cancel, resources.GetString("button_Station_Cancel.ToolTip"));
            this.button_Station_Cancel.UseVisualStyleBackColor = true;
            this.button_Station_Cancel.Click += new System.EventHandler(this.button_Click);
            // 
            // button_Station_OK
            // 
            this.button_Station_OK.AccessibleDescription = null;
            this.button_Station_OK.AccessibleName = null;
            resources.ApplyResources(this.button_Station_OK, "button_Station_OK");
            this.button_Station_OK.BackgroundImage = null;
            this.button_Station_OK.Font = null;
            this.button_Station_OK.Name = "button_Station_OK";
            this.toolTip1.SetToolTip(this.button_Station_OK, resources.GetString("button_Station_OK.ToolTip"));
            this.button_Station_OK.UseVisualStyleBackColor = true;
            this.button_Station_OK.Click += new System.EventHandler(this.button_Click);
            // 
            // button_Station_ZoomIn
            // 
            this.button_Station_ZoomIn.AccessibleDescription = null;
            this.button_Station_ZoomIn.AccessibleName = null;
            resources.ApplyResources(this.button_Station_ZoomIn, "button_Station_ZoomIn");
            this.button_Station_ZoomIn.BackgroundImage = null;
            this.button_Station_ZoomIn.Font = null;
            this.button_Station_ZoomIn.Name = "button_Station_ZoomIn";
            this.toolTip1.SetToolTip(this.button_Station_ZoomIn, resources.GetString("button_Station_ZoomIn.ToolTip"));
            this.button_Station_ZoomIn.UseVisualStyleBackColor = true;
            this.button_Station_ZoomIn.Click += new System.EventHandler(this.button_Station_ZoomIn_Click);
            // 
            // label_Dtation_1
            // 
            this.label_Dtation_1.AccessibleDescription = null;
            this.label_Dtation_1.AccessibleName = null;
            resources.ApplyResources(this.label_Dtation_1, "label_Dtation_1");
            this.label_Dtation_1.Name = "label_Dtation_1";
            this.toolTip1.SetToolTip(this.label_Dtation_1, resources.GetString("label_Dtation_1.ToolTip"));
            // 
            // label_Dtation_taitol
            // 
            this.label_Dtation_taitol.AccessibleDescription = null;
            this.label_Dtation_taitol.AccessibleName = null;
            resources.ApplyResources(this.label_Dtation_taitol, "label_Dtation_taitol");
            this.label_Dtation_taitol.Name = "label_Dtation_taitol";
            this.toolTip1.SetToolTip(this.label_Dtation_taitol, resources.GetString("label_Dtation_taitol.ToolTip"));
            // 
            // tabPage6_1
            // 
            this.tabPage6_1.AccessibleDescription = null;
            this.tabPage6_1.AccessibleName = null;
            resources.ApplyResources(this.tabPage6_1, "tabPage6_1");
            this.tabPage6_1.BackgroundImage = null;
            this.tabPage6_1.Controls.Add(this.panel_Dtation_ZoomIn);
            this.tabPage6_1.Font = null;
            this.tabPage6_1.Name = "tabPage6_1";
            this.toolTip1.SetToolTip(this.tabPage6_1, resources.GetString("tabPage6_1.ToolTip"));
            this.tabPage6_1.UseVisualStyleBackColor = true;
            // 
            // panel_Dtation_ZoomIn
            // 
            this.panel_Dtation_ZoomIn.AccessibleDescription = null;
            this.panel_Dtation_ZoomIn.AccessibleName = null;
            resources.ApplyResources(this.panel_Dtation_ZoomIn, "panel_Dtation_ZoomIn");
            this.panel_Dtation_ZoomIn.BackgroundImage = null;
            this.panel_Dtation_ZoomIn.Controls.Add(this.button_Station_sub_Cancel);
            this.panel_Dtation_ZoomIn.Controls.Add(this.button_Station_sub_OK);
            this.panel_Dtation_ZoomIn.Controls.Add(this.button_Station_sub_Clear);
            this.panel_Dtation_ZoomIn.Controls.Add(this.button_Station_sub_FillIn);
            this.panel_Dtation_ZoomIn.Controls.Add(this.dataGridView_Dtation_ZoomIn_1);
            this.panel_Dtation_ZoomIn.Controls.Add(this.textBox_Dtation_ZoomIn_3);
            this.panel_Dtation_ZoomIn.Controls.Add(this.textBox_Dtation_ZoomIn_2);
            this.panel_Dtation_ZoomIn.Controls.Add(this.textBox_Dtation_ZoomIn_1);
            this.panel_Dtation_ZoomIn.Controls.Add(this.label_Dtation_ZoomIn_4);
            this.panel_Dtation_ZoomIn.Controls.Add(this.label_Dtation_ZoomIn_3);
            this.panel_Dtation_ZoomIn.Controls.Add(this.label_Dtation_ZoomIn_2);
            this.panel_Dtation_ZoomIn.Controls.Add(this.label_Dtation_ZoomIn_1);
            this.panel_Dtation_ZoomIn.Controls.Add(this.label_Dtation_ZoomIn_taitol);
            this.panel_Dtation_ZoomIn.Font = null;
            this.panel_Dtation_ZoomIn.Name = "panel_Dtation_ZoomIn";
            this.toolTip1.SetToolTip(this.panel_Dtation_ZoomIn, resources.GetString("panel_Dtation_ZoomIn.ToolTip"));
            // 
            // button_Station_sub_Cancel
            // 
            this.button_Station_sub_Cancel.AccessibleDescription = null;
            this.button_Station_sub_Cancel.AccessibleName = null;
            resources.ApplyResources(this.button_Station_sub_Cancel, "button_Station_sub_Cancel");
            this.button_Station_sub_Cancel.BackgroundImage = null;
            this.button_Station_sub_Cancel.Font = null;
            this.button_Station_sub_Cancel.Name = "button_Station_sub_Cancel";
            this.toolTip1.SetToolTip(this.button_Station_sub_Cancel, resources.GetString("button_Station_sub_Cancel.ToolTip"));
            this.button_Station_sub_Cancel.UseVisualStyleBackColor = true;
            this.button_Station_sub_Cancel.Click += new System.EventHandler(this.button_Click);
            // 
            // button_Station_sub_OK
            // 
            this.button_Station_sub_OK.AccessibleDescription = null;
            this.button_Station_sub_OK.AccessibleName = null;
            resources.ApplyResources(this.button_Station_sub_OK, "button_Station_sub_OK");
            this.button_Station_sub_OK.BackgroundImage = null;
            this.button_Station_sub_OK.Font = null;
            this.button_Station_sub_OK.Name = "button_Station_sub_OK";
            this.toolTip1.SetToolTip(this.button_Station_sub_OK, resources.GetString("button_Station_sub_OK.ToolTip"));
            this.button_Station_sub_OK.UseVisualStyleBackColor = true;
            this.button_Station_sub_OK.Click += new System.EventHandler(this.button_Station_sub_OK_Click);
            // 
            // button_Station_sub_Clear
            // 
            this.button_Station_sub_Clear.AccessibleDescription = null;
            this.button_Station_sub_Clear.AccessibleName = null;
            resources.ApplyResources(this.button_Station_sub_Clear, "button_Station_sub_Clear");
            this.button_Station_sub_Clear.BackgroundImage = null;
            this.button_Station_sub_Clear.Font = null;
            this.button_Station_sub_Clear.Name = "button_Station_sub_Clear";
            this.toolTip1.SetToolTip(this.button_Station_sub_Clear, resources.GetString("button_Station_sub_Clear.ToolTip"));
            this.button_Station_sub_Clear.UseVisualStyleBackColor = true;
            this.button_Station_sub_Clear.Click += new System.EventHandler(this.button_Station_sub_Clear_Click);
            // 
            // button_Station_sub_FillIn
            // 
            this.button_Station_sub_FillIn.AccessibleDescription = null;
            this.button_Station_sub_FillIn.AccessibleName = null;
            resources.ApplyResources(this.button_Station_sub_FillIn, "button_Station_sub_FillIn");
            this.button_Station_sub_FillIn.BackgroundImage = null;
            this.button_Station_sub_FillIn.Font = null;
            this.button_Station_sub_FillIn.Name = "button_Station_sub_FillIn";
            this.toolTip1.SetToolTip(this.button_Station_sub_FillIn, resources.GetString("button_Station_sub_FillIn.ToolTip"));
            this.button_Station_sub_FillIn.UseVisualStyleBackColor = true;
            this.button_Station_sub_FillIn.Click += new System.EventHandler(this.button_Station_sub_FillIn_Click);
            // 
            // dataGridView_Dtation_ZoomIn_1
            // 
            this.dataGridView_Dtation_ZoomIn_1.AccessibleDescription = null;
            this.dataGridView_Dtation_ZoomIn_1.AccessibleName = null;
            this.dataGridView_Dtation_ZoomIn_1.AllowUserToAddRows = false;
            this.dataGridView_Dtation_ZoomIn_1.AllowUserToDeleteRows = false;
            this.dataGridView_Dtation_ZoomIn_1.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dataGridView_Dtation_ZoomIn_1, "dataGridView_Dtation_ZoomIn_1");
            this.dataGridView_Dtation_ZoomIn_1.AutoGenerateColumns = false;
            this.dataGridView_Dtation_ZoomIn_1.BackgroundImage = null;
            this.dataGridView_Dtation_ZoomIn_1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_Dtation_ZoomIn_1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.SUnit,
            this.SSlotNo,
            this.SCKTNo,
            this.SLEN,
            this.SSTN,
            this.STN,
            this.SRFCD,
            this.SRFCN,
            this.SSFCA,
            this.SSFCB,
            this.SSFCC,
            this.SNameDisplay});
            this.dataGridView_Dtation_ZoomIn_1.DataSource = this.officeDatastlBindingSource;
            this.dataGridView_Dtation_ZoomIn_1.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridView_Dtation_ZoomIn_1.Font = null;
            this.dataGridView_Dtation_ZoomIn_1.MinimumSize = new System.Drawing.Size(597, 380);
            this.dataGridView_Dtation_ZoomIn_1.MultiSelect = false;
            this.dataGridView_Dtation_ZoomIn_1.Name = "dataGridView_Dtation_ZoomIn_1";
            this.dataGridView_Dtation_ZoomIn_1.RowTemplate.Height = 21;
            this.dataGridView_Dtation_ZoomIn_1.TabStop = false;
            this.toolTip1.SetToolTip(this.dataGridView_Dtation_ZoomIn_1, resources.GetString("dataGridView_Dtation_ZoomIn_1.ToolTip"));
            this.dataGridView_Dtation_ZoomIn_1.CellParsing += new System.Windows.Forms.DataGridViewCellParsingEventHandler(this.dataGridView_CellParsing);
            this.dataGridView_Dtation_ZoomIn_1.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellEndEdit);
            this.dataGridView_Dtation_ZoomIn_1.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellEnter);
            // 
            // SUnit
            // 
            this.SUnit.DataPropertyName = "Unit";
            resources.ApplyResources(this.SUnit, "SUnit");
            this.SUnit.Name = "SUnit";
            // 
            // SSlotNo
            // 
            this.SSlotNo.DataPropertyName = "SlotNo";
            resources.ApplyResources(this.SSlotNo, "SSlotNo");
            this.SSlotNo.Name = "SSlotNo";
            // 
            // SCKTNo
            // 
            this.SCKTNo.DataPropertyName = "CKTNo";
            resources.ApplyResources(this.SCKTNo, "SCKTNo");
            this.SCKTNo.Name = "SCKTNo";
            // 
            // SLEN
            // 
            this.SLEN.DataPropertyName = "LEN";
            resources.ApplyResources(this.SLEN, "SLEN");
            this.SLEN.Name = "SLEN";
            this.SLEN.ReadOnly = true;
            this.SLEN.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // SSTN
            // 
            this.SSTN.DataPropertyName = "STN";
            resources.ApplyResources(this.SSTN, "SSTN");
            this.SSTN.MaxInputLength = 9;
            this.SSTN.Name = "SSTN";
            this.SSTN.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // STN
            // 
            this.STN.DataPropertyName = "TN";
            resources.ApplyResources(this.STN, "STN");
            this.STN.Items.AddRange(new object[] {
            "00",
            "01",
            "02",
            "03",
            "04",
            "05",
            "06",
            "07",
            "08",
            "09",
            "10",
            "11",
            "12",
            "13",
            "14",
            "15",
            "16",
            "17",
            "18",
            "19",
            "20",
            "21",
            "22",
            "23",
            "24",
            "25",
            "26",
            "27",
            "28",
            "29",
            "30",
            "31",
            "32",
            "33",
            "34",
            "35",
            "36",
            "37",
            "38",
            "39",
            "40",
            "41",
            "42",
            "43",
            "44",
            "45",
            "46",
            "47",
            "48",
            "49",
            "50",
            "51",
            "52",
            "53",
            "54",
            "55",
            "56",
            "57",
            "58",
            "59",
            "60",
            "61",
            "62",
            "63"});
            this.STN.Name = "STN";
            this.STN.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // SRFCD
            // 
            this.SRFCD.DataPropertyName = "RFC-D";
            this.SRFCD.DataSource = this.bindingSource1;
            this.SRFCD.DisplayMember = "dispname";
            resources.ApplyResources(this.SRFCD, "SRFCD");
            this.SRFCD.Name = "SRFCD";
            this.SRFCD.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.SRFCD.ValueMember = "RFCNo";
            // 
            // bindingSource1
            // 
            this.bindingSource1.DataMember = "RFC_Disp";
            this.bindingSource1.DataSource = this.dtermSLT;
            // 
            // SRFCN
            // 
            this.SRFCN.DataPropertyName = "RFC-N";
            this.SRFCN.DataSource = this.bindingSource2;
            this.SRFCN.DisplayMember = "dispname";
            resources.ApplyResources(this.SRFCN, "SRFCN");
            this.SRFCN.Name = "SRFCN";
            this.SRFCN.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.SRFCN.ValueMember = "RFCNo";
            // 
            // bindingSource2
            // 
            this.bindingSource2.DataMember = "RFC_Disp";
            this.bindingSource2.DataSource = this.dtermSLT;
            // 
            // SSFCA
            // 
            this.SSFCA.DataPropertyName = "SFC-A";
            resources.ApplyResources(this.SSFCA, "SSFCA");
            this.SSFCA.Items.AddRange(new object[] {
            "00",
            "01",
            "02",
            "03",
            "04",
            "05",
            "06",
            "07",
            "08",
            "09",
            "10",
            "11",
            "12",
            "13",
            "14",
            "15"});
            this.SSFCA.Name = "SSFCA";
            this.SSFCA.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // SSFCB
            // 
            this.SSFCB.DataPropertyName = "SFC-B";
            resources.ApplyResources(this.SSFCB, "SSFCB");
            this.SSFCB.Items.AddRange(new object[] {
            "00",
            "01",
            "02",
            "03",
            "04",
            "05",
            "06",
            "07",
            "08",
            "09",
            "10",
            "11",
            "12",
            "13",
            "14",
            "15"});
            this.SSFCB.Name = "SSFCB";
            this.SSFCB.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // SSFCC
            // 
            this.SSFCC.DataPropertyName = "SFC-C";
            resources.ApplyResources(this.SSFCC, "SSFCC");
            this.SSFCC.Items.AddRange(new object[] {
            "00",
            "01",
            "02",
            "03",
            "04",
            "05",
            "06",
            "07",
            "08",
            "09",
            "10",
            "11",
            "12",
            "13",
            "14",
            "15"});
            this.SSFCC.Name = "SSFCC";
            this.SSFCC.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // SNameDisplay
            // 
            this.SNameDisplay.DataPropertyName = "NameDisplay";
            resources.ApplyResources(this.SNameDisplay, "SNameDisplay");
            this.SNameDisplay.MaxInputLength = 16;
            this.SNameDisplay.Name = "SNameDisplay";
            this.SNameDisplay.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // officeDatastlBindingSource
            // 
            this.officeDatastlBindingSource.DataMember = "officeData_stl";
            this.officeDatastlBindingSource.DataSource = this.dtermSLT;
            this.officeDatastlBindingSource.Sort = "";
            // 
            // textBox_Dtation_ZoomIn_3
            // 
            this.textBox_Dtation_ZoomIn_3.AccessibleDescription = null;
            this.textBox_Dtation_ZoomIn_3.AccessibleName = null;
            resources.ApplyResources(this.textBox_Dtation_ZoomIn_3, "textBox_Dtation_ZoomIn_3");
            this.textBox_Dtation_ZoomIn_3.BackgroundImage = null;
            this.textBox_Dtation_ZoomIn_3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox_Dtation_ZoomIn_3.Font = null;
            this.textBox_Dtation_ZoomIn_3.Name = "textBox_Dtation_ZoomIn_3";
            this.textBox_Dtation_ZoomIn_3.ReadOnly = true;
            this.textBox_Dtation_ZoomIn_3.TabStop = false;
            this.toolTip1.SetToolTip(this.textBox_Dtation_ZoomIn_3, resources.GetString("textBox_Dtation_ZoomIn_3.ToolTip"));
            // 
            // textBox_Dtation_ZoomIn_2
            // 
            this.textBox_Dtation_ZoomIn_2.AccessibleDescription = null;
            this.textBox_Dtation_ZoomIn_2.AccessibleName = null;
            resources.ApplyResources(this.textBox_Dtation_ZoomIn_2, "textBox_Dtation_ZoomIn_2");
            this.textBox_Dtation_ZoomIn_2.BackgroundImage = null;
            this.textBox_Dtation_ZoomIn_2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox_Dtation_ZoomIn_2.Font = null;
            this.textBox_Dtation_ZoomIn_2.Name = "textBox_Dtation_ZoomIn_2";
            this.textBox_Dtation_ZoomIn_2.ReadOnly = true;
            this.textBox_Dtation_ZoomIn_2.TabStop = false;
            this.toolTip1.SetToolTip(this.textBox_Dtation_ZoomIn_2, resources.GetString("textBox_Dtation_ZoomIn_2.ToolTip"));
            // 
            // textBox_Dtation_ZoomIn_1
            // 
            this.textBox_Dtation_ZoomIn_1.AccessibleDescription = null;
            this.textBox_Dtation_ZoomIn_1.AccessibleName = null;
            resources.ApplyResources(this.textBox_Dtation_ZoomIn_1, "textBox_Dtation_ZoomIn_1");
            this.textBox_Dtation_ZoomIn_1.BackgroundImage = null;
            this.textBox_Dtation_ZoomIn_1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox_Dtation_ZoomIn_1.Font = null;
            this.textBox_Dtation_ZoomIn_1.Name = "textBox_Dtation_ZoomIn_1";
            this.textBox_Dtation_ZoomIn_1.ReadOnly = true;
            this.textBox_Dtation_ZoomIn_1.TabStop = false;
            this.toolTip1.SetToolTip(this.textBox_Dtation_ZoomIn_1, resources.GetString("textBox_Dtation_ZoomIn_1.ToolTip"));
            // 
            // label_Dtation_ZoomIn_4
            // 
            this.label_Dtation_ZoomIn_4.AccessibleDescription = null;
            this.label_Dtation_ZoomIn_4.AccessibleName = null;
            resources.ApplyResources(this.label_Dtation_ZoomIn_4, "label_Dtation_ZoomIn_4");
            this.label_Dtation_ZoomIn_4.Font = null;
            this.label_Dtation_ZoomIn_4.Name = "label_Dtation_ZoomIn_4";
            this.toolTip1.SetToolTip(this.label_Dtation_ZoomIn_4, resources.GetString("label_Dtation_ZoomIn_4.ToolTip"));
            // 
            // label_Dtation_ZoomIn_3
            // 
            this.label_Dtation_ZoomIn_3.AccessibleDescription = null;
            this.label_Dtation_ZoomIn_3.AccessibleName = null;
            resources.ApplyResources(this.label_Dtation_ZoomIn_3, "label_Dtation_ZoomIn_3");
            this.label_Dtation_ZoomIn_3.Font = null;
            this.label_Dtation_ZoomIn_3.Name = "label_Dtation_ZoomIn_3";
            this.toolTip1.SetToolTip(this.label_Dtation_ZoomIn_3, resources.GetString("label_Dtation_ZoomIn_3.ToolTip"));
            // 
            // label_Dtation_ZoomIn_2
            // 
            this.label_Dtation_ZoomIn_2.AccessibleDescription = null;
            this.label_Dtation_ZoomIn_2.AccessibleName = null;
            resources.ApplyResources(this.label_Dtation_ZoomIn_2, "label_Dtation_ZoomIn_2");
            this.label_Dtation_ZoomIn_2.Font = null;
            this.label_Dtation_ZoomIn_2.Name = "label_Dtation_ZoomIn_2";
            this.toolTip1.SetToolTip(this.label_Dtation_ZoomIn_2, resources.GetString("label_Dtation_ZoomIn_2.ToolTip"));
            // 
            // label_Dtation_ZoomIn_1
            // 
            this.label_Dtation_ZoomIn_1.AccessibleDescription = null;
            this.label_Dtation_ZoomIn_1.AccessibleName = null;
            resources.ApplyResources(this.label_Dtation_ZoomIn_1, "label_Dtation_ZoomIn_1");
            this.label_Dtation_ZoomIn_1.Font = null;
            this.label_Dtation_ZoomIn_1.Name = "label_Dtation_ZoomIn_1";
            this.toolTip1.SetToolTip(this.label_Dtation_ZoomIn_1, resources.GetString("label_Dtation_ZoomIn_1.ToolTip"));
            // 
            // label_Dtation_ZoomIn_taitol
            // 
            this.label_Dtation_ZoomIn_taitol.AccessibleDescription = null;
            this.label_Dtation_ZoomIn_taitol.AccessibleName = null;
            resources.ApplyResources(this.label_Dtation_ZoomIn_taitol, "label_Dtation_ZoomIn_taitol");
            this.label_Dtation_ZoomIn_taitol.Name = "label_Dtation_ZoomIn_taitol";
            this.toolTip1.SetToolTip(this.label_Dtation_ZoomIn_taitol, resources.GetString("label_Dtation_ZoomIn_taitol.ToolTip"));
            // 
            // tabPage7
            // 
            this.tabPage7.AccessibleDescription = null;
            this.tabPage7.AccessibleName = null;
            resources.ApplyResources(this.tabPage7, "tabPage7");
            this.tabPage7.BackgroundImage = null;
            this.tabPage7.Controls.Add(this.panel_DtermIP);
            this.tabPage7.Font = null;
            this.tabPage7.Name = "tabPage7";
            this.toolTip1.SetToolTip(this.tabPage7, resources.GetString("tabPage7.ToolTip"));
            this.tabPage7.UseVisualStyleBackColor = true;
            // 
            // panel_DtermIP
            // 
            this.panel_DtermIP.AccessibleDescription = null;
            this.panel_DtermIP.AccessibleName = null;
            resources.ApplyResources(this.panel_DtermIP, "panel_DtermIP");
            this.panel_DtermIP.BackgroundImage = null;
            this.panel_DtermIP.Controls.Add(this.label_DtermIP_3);
            this.panel_DtermIP.Controls.Add(this.button_DtermIP_Cancel);
            this.panel_DtermIP.Controls.Add(this.button_DtermIP_OK);
            this.panel_DtermIP.Controls.Add(this.button_DtermIP_Clear);
            this.panel_DtermIP.Controls.Add(this.button_DtermIP_FillIn);
            this.panel_DtermIP.Controls.Add(this.dataGridView_DtermIP_1);
            this.panel_DtermIP.Controls.Add(this.textBox_DtermIP_1);
            this.panel_DtermIP.Controls.Add(this.label_DtermIP_2);
            this.panel_DtermIP.Controls.Add(this.label_DtermIP_1);
            this.panel_DtermIP.Controls.Add(this.label_DtermIP_taitol);
            this.panel_DtermIP.Font = null;
            this.panel_DtermIP.Name = "panel_DtermIP";
            this.toolTip1.SetToolTip(this.panel_DtermIP, resources.GetString("panel_DtermIP.ToolTip"));
            // 
            // label_DtermIP_3
            // 
            this.label_DtermIP_3.AccessibleDescription = null;
            this.label_DtermIP_3.AccessibleName = null;
            resources.ApplyResources(this.label_DtermIP_3, "label_DtermIP_3");
            this.label_DtermIP_3.Font = null;
            this.label_DtermIP_3.Name = "label_DtermIP_3";
            this.toolTip1.SetToolTip(this.label_DtermIP_3, resources.GetString("label_DtermIP_3.ToolTip"));
            // 
            // button_DtermIP_Cancel
            // 
            this.button_DtermIP_Cancel.AccessibleDescription = null;
            this.button_DtermIP_Cancel.AccessibleName = null;
            resources.ApplyResources(this.button_DtermIP_Cancel, "button_DtermIP_Cancel");
            this.button_DtermIP_Cancel.BackgroundImage = null;
            this.button_DtermIP_Cancel.Font = null;
            this.button_DtermIP_Cancel.Name = "button_DtermIP_Cancel";
            this.toolTip1.SetToolTip(this.button_DtermIP_Cancel, resources.GetString("button_DtermIP_Cancel.ToolTip"));
            this.button_DtermIP_Cancel.UseVisualStyleBackColor = true;
            this.button_DtermIP_Cancel.Click += new System.EventHandler(this.button_Click);
            // 
            // button_DtermIP_OK
            // 
            this.button_DtermIP_OK.AccessibleDescription = null;
            this.button_DtermIP_OK.AccessibleName = null;
            resources.ApplyResources(this.button_DtermIP_OK, "button_DtermIP_OK");
            this.button_DtermIP_OK.BackgroundImage = null;
            this.button_DtermIP_OK.Font = null;
            this.button_DtermIP_OK.Name = "button_DtermIP_OK";
            this.toolTip1.SetToolTip(this.button_DtermIP_OK, resources.GetString("button_DtermIP_OK.ToolTip"));
            this.button_DtermIP_OK.UseVisualStyleBackColor = true;
            this.button_DtermIP_OK.Click += new System.EventHandler(this.button_DtermIP_OK_Click);
            // 
            // button_DtermIP_Clear
            // 
            this.button_DtermIP_Clear.AccessibleDescription = null;
            this.button_DtermIP_Clear.AccessibleName = null;
            resources.ApplyResources(this.button_DtermIP_Clear, "button_DtermIP_Clear");
            this.button_DtermIP_Clear.BackgroundImage = null;
            this.button_DtermIP_Clear.Font = null;
            this.button_DtermIP_Clear.Name = "button_DtermIP_Clear";
            this.toolTip1.SetToolTip(this.button_DtermIP_Clear, resources.GetString("button_DtermIP_Clear.ToolTip"));
            this.button_DtermIP_Clear.UseVisualStyleBackColor = true;
            this.button_DtermIP_Clear.Click += new System.EventHandler(this.button_DtermIP_Clear_Click);
            // 
            // button_DtermIP_FillIn
            // 
            this.button_DtermIP_FillIn.AccessibleDescription = null;
            this.button_DtermIP_FillIn.AccessibleName = null;
            resources.ApplyResources(this.button_DtermIP_FillIn, "button_DtermIP_FillIn");
            this.button_DtermIP_FillIn.BackgroundImage = null;
            this.button_DtermIP_FillIn.Font = null;
            this.button_DtermIP_FillIn.Name = "button_DtermIP_FillIn";
            this.toolTip1.SetToolTip(this.button_DtermIP_FillIn, resources.GetString("button_DtermIP_FillIn.ToolTip"));
            this.button_DtermIP_FillIn.UseVisualStyleBackColor = true;
            this.button_DtermIP_FillIn.Click += new System.EventHandler(this.button_DtermIP_FillIn_Click);
            // 
            // dataGridView_DtermIP_1
            // 
            this.dataGridView_DtermIP_1.AccessibleDescription = null;
            this.dataGridView_DtermIP_1.AccessibleName = null;
            this.dataGridView_DtermIP_1.AllowUserToAddRows = false;
            this.dataGridView_DtermIP_1.AllowUserToDeleteRows = false;
            this.dataGridView_DtermIP_1.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dataGridView_DtermIP_1, "dataGridView_DtermIP_1");
            this.dataGridView_DtermIP_1.AutoGenerateColumns = false;
            this.dataGridView_DtermIP_1.BackgroundImage = null;
            this.dataGridView_DtermIP_1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_DtermIP_1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.IDtermIPNo,
            this.ILEN,
            this.ISTN,
            this.ITN,
            this.IRFCD,
            this.IRFCN,
            this.ISFCA,
            this.ISFCB,
            this.ISFCC,
            this.INameDisplay});
            this.dataGridView_DtermIP_1.DataMember = "officeData_DtermIP";
            this.dataGridView_DtermIP_1.DataSource = this.dtermSLT;
            this.dataGridView_DtermIP_1.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridView_DtermIP_1.Font = null;
            this.dataGridView_DtermIP_1.MinimumSize = new System.Drawing.Size(597, 380);
            this.dataGridView_DtermIP_1.MultiSelect = false;
            this.dataGridView_DtermIP_1.Name = "dataGridView_DtermIP_1";
            this.dataGridView_DtermIP_1.RowTemplate.Height = 21;
            this.dataGridView_DtermIP_1.TabStop = false;
            this.toolTip1.SetToolTip(this.dataGridView_DtermIP_1, resources.GetString("dataGridView_DtermIP_1.ToolTip"));
            this.dataGridView_DtermIP_1.CellParsing += new System.Windows.Forms.DataGridViewCellParsingEventHandler(this.dataGridView_CellParsing);
            this.dataGridView_DtermIP_1.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellEndEdit);
            this.dataGridView_DtermIP_1.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellEnter);
            // 
            // IDtermIPNo
            // 
            this.IDtermIPNo.DataPropertyName = "DtermIPNo";
            resources.ApplyResources(this.IDtermIPNo, "IDtermIPNo");
            this.IDtermIPNo.Name = "IDtermIPNo";
            // 
            // ILEN
            // 
            this.ILEN.DataPropertyName = "LEN";
            resources.ApplyResources(this.ILEN, "ILEN");
            this.ILEN.Name = "ILEN";
            this.ILEN.ReadOnly = true;
            this.ILEN.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ISTN
            // 
            this.ISTN.DataPropertyName = "STN";
            resources.ApplyResources(this.ISTN, "ISTN");
            this.ISTN.MaxInputLength = 9;
            this.ISTN.Name = "ISTN";
            this.ISTN.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ITN
            // 
            this.ITN.DataPropertyName = "TN";
            resources.ApplyResources(this.ITN, "ITN");
            this.ITN.Items.AddRange(new object[] {
            "00",
            "01",
            "02",
            "03",
            "04",
            "05",
            "06",
            "07",
            "08",
            "09",
            "10",
            "11",
            "12",
            "13",
            "14",
            "15",
            "16",
            "17",
            "18",
            "19",
            "20",
            "21",
            "22",
            "23",
            "24",
            "25",
            "26",
            "27",
            "28",
            "29",
            "30",
            "31",
            "32",
            "33",
            "34",
            "35",
            "36",
            "37",
            "38",
            "39",
            "40",
            "41",
            "42",
            "43",
            "44",
            "45",
            "46",
            "47",
            "48",
            "49",
            "50",
            "51",
            "52",
            "53",
            "54",
            "55",
            "56",
            "57",
            "58",
            "59",
            "60",
            "61",
            "62",
            "63"});
            this.ITN.Name = "ITN";
            this.ITN.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // IRFCD
            // 
            this.IRFCD.DataPropertyName = "RFC-D";
            this.IRFCD.DataSource = this.rFCDispBindingSource1;
            this.IRFCD.DisplayMember = "dispname";
            resources.ApplyResources(this.IRFCD, "IRFCD");
            this.IRFCD.Name = "IRFCD";
            this.IRFCD.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.IRFCD.ValueMember = "RFCNo";
            // 
            // rFCDispBindingSource1
            // 
            this.rFCDispBindingSource1.DataMember = "RFC_Disp";
            this.rFCDispBindingSource1.DataSource = this.dtermSLT;
            // 
            // IRFCN
            // 
            this.IRFCN.DataPropertyName = "RFC-N";
            this.IRFCN.DataSource = this.rFCDispBindingSource2;
            this.IRFCN.DisplayMember = "dispname";
            resources.ApplyResources(this.IRFCN, "IRFCN");
            this.IRFCN.Name = "IRFCN";
            this.IRFCN.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.IRFCN.ValueMember = "RFCNo";
            // 
            // rFCDispBindingSource2
            // 
            this.rFCDispBindingSource2.DataMember = "RFC_Disp";
            this.rFCDispBindingSource2.DataSource = this.dtermSLT;
            // 
            // ISFCA
            // 
            this.ISFCA.DataPropertyName = "SFC-A";
            resources.ApplyResources(this.ISFCA, "ISFCA");
            this.ISFCA.Items.AddRange(new object[] {
            "00",
            "01",
            "02",
            "03",
            "04",
            "05",
            "06",
            "07",
            "08",
            "09",
            "10",
            "11",
            "12",
            "13",
            "14",
            "15"});
            this.ISFCA.Name = "ISFCA";
            this.ISFCA.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // ISFCB
            // 
            this.ISFCB.DataPropertyName = "SFC-B";
            resources.ApplyResources(this.ISFCB, "ISFCB");
            this.ISFCB.Items.AddRange(new object[] {
            "00",
            "01",
            "02",
            "03",
            "04",
            "05",
            "06",
            "07",
            "08",
            "09",
            "10",
            "11",
            "12",
            "13",
            "14",
            "15"});
            this.ISFCB.Name = "ISFCB";
            this.ISFCB.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // ISFCC
            // 
            this.ISFCC.DataPropertyName = "SFC-C";
            resources.ApplyResources(this.ISFCC, "ISFCC");
            this.ISFCC.Items.AddRange(new object[] {
            "00",
            "01",
            "02",
            "03",
            "04",
            "05",
            "06",
            "07",
            "08",
            "09",
            "10",
            "11",
            "12",
            "13",
            "14",
            "15"});
            this.ISFCC.Name = "ISFCC";
            this.ISFCC.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // INameDisplay
            // 
            this.INameDisplay.DataPropertyName = "NameDisplay";
            resources.ApplyResources(this.INameDisplay, "INameDisplay");
            this.INameDisplay.MaxInputLength = 16;
            this.INameDisplay.Name = "INameDisplay";
            this.INameDisplay.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // textBox_DtermIP_1
            // 
            this.textBox_DtermIP_1.AccessibleDescription = null;
            this.textBox_DtermIP_1.AccessibleName = null;
            resources.ApplyResources(this.textBox_DtermIP_1, "textBox_DtermIP_1");
            this.textBox_DtermIP_1.BackgroundImage = null;
            this.textBox_DtermIP_1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox_DtermIP_1.Font = null;
            this.textBox_DtermIP_1.Name = "textBox_DtermIP_1";
            this.textBox_DtermIP_1.ReadOnly = true;
            this.textBox_DtermIP_1.TabStop = false;
            this.toolTip1.SetToolTip(this.textBox_DtermIP_1, resources.GetString("textBox_DtermIP_1.ToolTip"));
            // 
            // label_DtermIP_2
            // 
            this.label_DtermIP_2.AccessibleDescription = null;
            this.label_DtermIP_2.AccessibleName = null;
            resources.ApplyResources(this.label_DtermIP_2, "label_DtermIP_2");
            this.label_DtermIP_2.Font = null;
            this.label_DtermIP_2.Name = "label_DtermIP_2";
            this.toolTip1.SetToolTip(this.label_DtermIP_2, resources.GetString("label_DtermIP_2.ToolTip"));
            // 
            // label_DtermIP_1
            // 
            this.label_DtermIP_1.AccessibleDescription = null;
            this.label_DtermIP_1.AccessibleName = null;
            resources.ApplyResources(this.label_DtermIP_1, "label_DtermIP_1");
            this.label_DtermIP_1.Name = "label_DtermIP_1";
            this.toolTip1.SetToolTip(this.label_DtermIP_1, resources.GetString("label_DtermIP_1.ToolTip"));
            // 
            // label_DtermIP_taitol
            // 
            this.label_DtermIP_taitol.AccessibleDescription = null;
            this.label_DtermIP_taitol.AccessibleName = null;
            resources.ApplyResources(this.label_DtermIP_taitol, "label_DtermIP_taitol");
            this.label_DtermIP_taitol.Name = "label_DtermIP_taitol";
            this.toolTip1.SetToolTip(this.label_DtermIP_taitol, resources.GetString("label_DtermIP_taitol.ToolTip"));
            // 
            // tabPage8
            // 
            this.tabPage8.AccessibleDescription = null;
            this.tabPage8.AccessibleName = null;
            resources.ApplyResources(this.tabPage8, "tabPage8");
            this.tabPage8.BackgroundImage = null;
            this.tabPage8.Controls.Add(this.panel_Trunk);
            this.tabPage8.Font = null;
            this.tabPage8.Name = "tabPage8";
            this.toolTip1.SetToolTip(this.tabPage8, resources.GetString("tabPage8.ToolTip"));
            this.tabPage8.UseVisualStyleBackColor = true;
            // 
            // panel_Trunk
            // 
            this.panel_Trunk.AccessibleDescription = null;
            this.panel_Trunk.AccessibleName = null;
            resources.ApplyResources(this.panel_Trunk, "panel_Trunk");
            this.panel_Trunk.BackgroundImage = null;
            this.panel_Trunk.Controls.Add(this.label_Trunk_2);
            this.panel_Trunk.Controls.Add(this.webBrowser_Trunk);
            this.panel_Trunk.Controls.Add(this.button_Trunk_Cancel);
            this.panel_Trunk.Controls.Add(this.button_Trunk_OK);
            this.panel_Trunk.Controls.Add(this.button_Trunk_ZoomIn);
            this.panel_Trunk.Controls.Add(this.label_Trunk_1);
            this.panel_Trunk.Controls.Add(this.label_Trunk_taitol);
            this.panel_Trunk.Font = null;
            this.panel_Trunk.Name = "panel_Trunk";
            this.toolTip1.SetToolTip(this.panel_Trunk, resources.GetString("panel_Trunk.ToolTip"));
            // 
            // label_Trunk_2
            // 
            this.label_Trunk_2.AccessibleDescription = null;
            this.label_Trunk_2.AccessibleName = null;
            resources.ApplyResources(this.label_Trunk_2, "label_Trunk_2");
            this.label_Trunk_2.Font = null;
            this.label_Trunk_2.Name = "label_Trunk_2";
            this.toolTip1.SetToolTip(this.label_Trunk_2, resources.GetString("label_Trunk_2.ToolTip"));
            // 
            // webBrowser_Trunk
            // 
            this.webBrowser_Trunk.AccessibleDescription = null;
            this.webBrowser_Trunk.AccessibleName = null;
            resources.ApplyResources(this.webBrowser_Trunk, "webBrowser_Trunk");
            this.webBrowser_Trunk.IsWebBrowserContextMenuEnabled = false;
            this.webBrowser_Trunk.MinimumSize = new System.Drawing.Size(23, 23);
            this.webBrowser_Trunk.Name = "webBrowser_Trunk";
            this.webBrowser_Trunk.ScrollBarsEnabled = false;
            this.webBrowser_Trunk.TabStop = false;
            this.toolTip1.SetToolTip(this.webBrowser_Trunk, resources.GetString("webBrowser_Trunk.ToolTip"));
            this.webBrowser_Trunk.Url = new System.Uri("", System.UriKind.Relative);
            this.webBrowser_Trunk.WebBrowserShortcutsEnabled = false;
            this.webBrowser_Trunk.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.webBrowser_PreviewKeyDown);
            // 
            // button_Trunk_Cancel
            // 
            this.button_Trunk_Cancel.AccessibleDescription = null;
            this.button_Trunk_Cancel.AccessibleName = null;
            resources.ApplyResources(this.button_Trunk_Cancel, "button_Trunk_Cancel");
            this.button_Trunk_Cancel.BackgroundImage = null;
            this.button_Trunk_Cancel.Font = null;
            this.button_Trunk_Cancel.Name = "button_Trunk_Cancel";
            this.toolTip1.SetToolTip(this.button_Trunk_Cancel, resources.GetString("button_Trunk_Cancel.ToolTip"));
            this.button_Trunk_Cancel.UseVisualStyleBackColor = true;
            this.button_Trunk_Cancel.Click += new System.EventHandler(this.button_Click);
            // 
            // button_Trunk_OK
            // 
            this.button_Trunk_OK.AccessibleDescription = null;
            this.button_Trunk_OK.AccessibleName = null;
            resources.ApplyResources(this.button_Trunk_OK, "button_Trunk_OK");
            this.button_Trunk_OK.BackgroundImage = null;
            this.button_Trunk_OK.Font = null;
            this.button_Trunk_OK.Name = "button_Trunk_OK";
            this.toolTip1.SetToolTip(this.button_Trunk_OK, resources.GetString("button_Trunk_OK.ToolTip"));
            this.button_Trunk_OK.UseVisualStyleBackColor = true;
            this.button_Trunk_OK.Click += new System.EventHandler(this.button_Click);
            // 
            // button_Trunk_ZoomIn
            // 
            this.button_Trunk_ZoomIn.AccessibleDescription = null;
            this.button_Trunk_ZoomIn.AccessibleName = null;
            resources.ApplyResources(this.button_Trunk_ZoomIn, "button_Trunk_ZoomIn");
            this.button_Trunk_ZoomIn.BackgroundImage = null;
            this.button_Trunk_ZoomIn.Font = null;
            this.button_Trunk_ZoomIn.Name = "button_Trunk_ZoomIn";
            this.toolTip1.SetToolTip(this.button_Trunk_ZoomIn, resources.GetString("button_Trunk_ZoomIn.ToolTip"));
            this.button_Trunk_ZoomIn.UseVisualStyleBackColor = true;
            this.button_Trunk_ZoomIn.Click += new System.EventHandler(this.button_Trunk_ZoomIn_Click);
            // 
            // label_Trunk_1
            // 
            this.label_Trunk_1.AccessibleDescription = null;
            this.label_Trunk_1.AccessibleName = null;
            resources.ApplyResources(this.label_Trunk_1, "label_Trunk_1");
            this.label_Trunk_1.Name = "label_Trunk_1";
            this.toolTip1.SetToolTip(this.label_Trunk_1, resources.GetString("label_Trunk_1.ToolTip"));
            // 
            // label_Trunk_taitol
            // 
            this.label_Trunk_taitol.AccessibleDescription = null;
            this.label_Trunk_taitol.AccessibleName = null;
            resources.ApplyResources(this.label_Trunk_taitol, "label_Trunk_taitol");
            this.label_Trunk_taitol.Name = "label_Trunk_taitol";
            this.toolTip1.SetToolTip(this.label_Trunk_taitol, resources.GetString("label_Trunk_taitol.ToolTip"));
            // 
            // tabPage8_1
            // 
            this.tabPage8_1.AccessibleDescription = null;
            this.tabPage8_1.AccessibleName = null;
            resources.ApplyResources(this.tabPage8_1, "tabPage8_1");
            this.tabPage8_1.BackgroundImage = null;
            this.tabPage8_1.Controls.Add(this.panel_Trunk_ZoomIn);
            this.tabPage8_1.Font = null;
            this.tabPage8_1.Name = "tabPage8_1";
            this.toolTip1.SetToolTip(this.tabPage8_1, resources.GetString("tabPage8_1.ToolTip"));
            this.tabPage8_1.UseVisualStyleBackColor = true;
            // 
            // panel_Trunk_ZoomIn
            // 
            this.panel_Trunk_ZoomIn.AccessibleDescription = null;
            this.panel_Trunk_ZoomIn.AccessibleName = null;
            resources.ApplyResources(this.panel_Trunk_ZoomIn, "panel_Trunk_ZoomIn");
            this.panel_Trunk_ZoomIn.BackgroundImage = null;
            this.panel_Trunk_ZoomIn.Controls.Add(this.label_Trunk_ZoomIn_4);
            this.panel_Trunk_ZoomIn.Controls.Add(this.comboBox_Trunk_ZoomIn_1);
            this.panel_Trunk_ZoomIn.Controls.Add(this.button_Trunk_Sub_Cancel);
            this.panel_Trunk_ZoomIn.Controls.Add(this.button_Trunk_Sub_OK);
            this.panel_Trunk_ZoomIn.Controls.Add(this.button_Trunk_Sub_Clear);
            this.panel_Trunk_ZoomIn.Controls.Add(this.button_Trunk_Sub_FillIn);
            this.panel_Trunk_ZoomIn.Controls.Add(this.dataGridView_Trunk_ZoomIn_1);
            this.panel_Trunk_ZoomIn.Controls.Add(this.textBox_Trunk_ZoomIn_2);
            this.panel_Trunk_ZoomIn.Controls.Add(this.textBox_Trunk_ZoomIn_1);
            this.panel_Trunk_ZoomIn.Controls.Add(this.label_Trunk_ZoomIn_3);
            this.panel_Trunk_ZoomIn.Controls.Add(this.label_Trunk_ZoomIn_2);
            this.panel_Trunk_ZoomIn.Controls.Add(this.label_Trunk_ZoomIn_1);
            this.panel_Trunk_ZoomIn.Controls.Add(this.label_Trunk_ZoomIn_taitol);
            this.panel_Trunk_ZoomIn.Font = null;
            this.panel_Trunk_ZoomIn.Name = "panel_Trunk_ZoomIn";
            this.toolTip1.SetToolTip(this.panel_Trunk_ZoomIn, resources.GetString("panel_Trunk_ZoomIn.ToolTip"));
            // 
            // label_Trunk_ZoomIn_4
            // 
            this.label_Trunk_ZoomIn_4.AccessibleDescription = null;
            this.label_Trunk_ZoomIn_4.AccessibleName = null;
            resources.ApplyResources(this.label_Trunk_ZoomIn_4, "label_Trunk_ZoomIn_4");
            this.label_Trunk_ZoomIn_4.Font = null;
            this.label_Trunk_ZoomIn_4.Name = "label_Trunk_ZoomIn_4";
            this.toolTip1.SetToolTip(this.label_Trunk_ZoomIn_4, resources.GetString("label_Trunk_ZoomIn_4.ToolTip"));
            // 
            // comboBox_Trunk_ZoomIn_1
            // 
            this.comboBox_Trunk_ZoomIn_1.AccessibleDescription = null;
            this.comboBox_Trunk_ZoomIn_1.AccessibleName = null;
            resources.ApplyResources(this.comboBox_Trunk_ZoomIn_1, "comboBox_Trunk_ZoomIn_1");
            this.comboBox_Trunk_ZoomIn_1.BackgroundImage = null;
            this.comboBox_Trunk_ZoomIn_1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Trunk_ZoomIn_1.Font = null;
            this.comboBox_Trunk_ZoomIn_1.FormattingEnabled = true;
            this.comboBox_Trunk_ZoomIn_1.Name = "comboBox_Trunk_ZoomIn_1";
            this.toolTip1.SetToolTip(this.comboBox_Trunk_ZoomIn_1, resources.GetString("comboBox_Trunk_ZoomIn_1.ToolTip"));
            // 
            // button_Trunk_Sub_Cancel
            // 
            this.button_Trunk_Sub_Cancel.AccessibleDescription = null;
            this.button_Trunk_Sub_Cancel.AccessibleName = null;
            resources.ApplyResources(this.button_Trunk_Sub_Cancel, "button_Trunk_Sub_Cancel");
            this.button_Trunk_Sub_Cancel.BackgroundImage = null;
            this.button_Trunk_Sub_Cancel.Font = null;
            this.button_Trunk_Sub_Cancel.Name = "button_Trunk_Sub_Cancel";
            this.toolTip1.SetToolTip(this.button_Trunk_Sub_Cancel, resources.GetString("button_Trunk_Sub_Cancel.ToolTip"));
            this.button_Trunk_Sub_Cancel.UseVisualStyleBackColor = true;
            this.button_Trunk_Sub_Cancel.Click += new System.EventHandler(this.button_Click);
            // 
            // button_Trunk_Sub_OK
            // 
            this.button_Trunk_Sub_OK.AccessibleDescription = null;
            this.button_Trunk_Sub_OK.AccessibleName = null;
            resources.ApplyResources(this.button_Trunk_Sub_OK, "button_Trunk_Sub_OK");
            this.button_Trunk_Sub_OK.BackgroundImage = null;
            this.button_Trunk_Sub_OK.Font = null;
            this.button_Trunk_Sub_OK.Name = "button_Trunk_Sub_OK";
            this.toolTip1.SetToolTip(this.button_Trunk_Sub_OK, resources.GetString("button_Trunk_Sub_OK.ToolTip"));
            this.button_Trunk_Sub_OK.UseVisualStyleBackColor = true;
            this.button_Trunk_Sub_OK.Click += new System.EventHandler(this.button_Click);
            // 
            // button_Trunk_Sub_Clear
            // 
            this.button_Trunk_Sub_Clear.AccessibleDescription = null;
            this.button_Trunk_Sub_Clear.AccessibleName = null;
            resources.ApplyResources(this.button_Trunk_Sub_Clear, "button_Trunk_Sub_Clear");
            this.button_Trunk_Sub_Clear.BackgroundImage = null;
            this.button_Trunk_Sub_Clear.Font = null;
            this.button_Trunk_Sub_Clear.Name = "button_Trunk_Sub_Clear";
            this.toolTip1.SetToolTip(this.button_Trunk_Sub_Clear, resources.GetString("button_Trunk_Sub_Clear.ToolTip"));
            this.button_Trunk_Sub_Clear.UseVisualStyleBackColor = true;
            this.button_Trunk_Sub_Clear.Click += new System.EventHandler(this.button_Trunk_Sub_Clear_Click);
            // 
            // button_Trunk_Sub_FillIn
            // 
            this.button_Trunk_Sub_FillIn.AccessibleDescription = null;
            this.button_Trunk_Sub_FillIn.AccessibleName = null;
            resources.ApplyResources(this.button_Trunk_Sub_FillIn, "button_Trunk_Sub_FillIn");
            this.button_Trunk_Sub_FillIn.BackgroundImage = null;
            this.button_Trunk_Sub_FillIn.Font = null;
            this.button_Trunk_Sub_FillIn.Name = "button_Trunk_Sub_FillIn";
            this.toolTip1.SetToolTip(this.button_Trunk_Sub_FillIn, resources.GetString("button_Trunk_Sub_FillIn.ToolTip"));
            this.button_Trunk_Sub_FillIn.UseVisualStyleBackColor = true;
            this.button_Trunk_Sub_FillIn.Click += new System.EventHandler(this.button_Trunk_Sub_FillIn_Click);
            // 
            // dataGridView_Trunk_ZoomIn_1
            // 
            this.dataGridView_Trunk_ZoomIn_1.AccessibleDescription = null;
            this.dataGridView_Trunk_ZoomIn_1.AccessibleName = null;
            this.dataGridView_Trunk_ZoomIn_1.AllowUserToAddRows = false;
            this.dataGridView_Trunk_ZoomIn_1.AllowUserToDeleteRows = false;
            this.dataGridView_Trunk_ZoomIn_1.AllowUserToResizeColumns = false;
            resources.ApplyResources(this.dataGridView_Trunk_ZoomIn_1, "dataGridView_Trunk_ZoomIn_1");
            this.dataGridView_Trunk_ZoomIn_1.AutoGenerateColumns = false;
            this.dataGridView_Trunk_ZoomIn_1.BackgroundImage = null;
            this.dataGridView_Trunk_ZoomIn_1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_Trunk_ZoomIn_1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.TUnit,
            this.TSlotNo,
            this.TCKTNo,
            this.TLEN,
            this.TTrunk,
            this.TRT,
            this.TTN});
            this.dataGridView_Trunk_ZoomIn_1.DataSource = this.officedatatrkBindingSource;
            this.dataGridView_Trunk_ZoomIn_1.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridView_Trunk_ZoomIn_1.Font = null;
            this.dataGridView_Trunk_ZoomIn_1.MinimumSize = new System.Drawing.Size(447, 380);
            this.dataGridView_Trunk_ZoomIn_1.MultiSelect = false;
            this.dataGridView_Trunk_ZoomIn_1.Name = "dataGridView_Trunk_ZoomIn_1";
            this.dataGridView_Trunk_ZoomIn_1.RowTemplate.Height = 21;
            this.dataGridView_Trunk_ZoomIn_1.TabStop = false;
            this.toolTip1.SetToolTip(this.dataGridView_Trunk_ZoomIn_1, resources.GetString("dataGridView_Trunk_ZoomIn_1.ToolTip"));
            this.dataGridView_Trunk_ZoomIn_1.CellParsing += new System.Windows.Forms.DataGridViewCellParsingEventHandler(this.dataGridView_CellParsing);
            this.dataGridView_Trunk_ZoomIn_1.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellEnter);
            // 
            // TUnit
            // 
            this.TUnit.DataPropertyName = "Unit";
            resources.ApplyResources(this.TUnit, "TUnit");
            this.TUnit.Name = "TUnit";
            // 
            // TSlotNo
            // 
            this.TSlotNo.DataPropertyName = "SlotNo";
            resources.ApplyResources(this.TSlotNo, "TSlotNo");
            this.TSlotNo.Name = "TSlotNo";
            // 
            // TCKTNo
            // 
            this.TCKTNo.DataPropertyName = "CKTNo";
            resources.ApplyResources(this.TCKTNo, "TCKTNo");
            this.TCKTNo.Name = "TCKTNo";
            // 
            // TLEN
            // 
            this.TLEN.DataPropertyName = "LEN";
            resources.ApplyResources(this.TLEN, "TLEN");
            this.TLEN.MaxInputLength = 4;
            this.TLEN.Name = "TLEN";
            this.TLEN.ReadOnly = true;
            this.TLEN.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // TTrunk
            // 
            this.TTrunk.DataPropertyName = "TRUNK";
            resources.ApplyResources(this.TTrunk, "TTrunk");
            this.TTrunk.MaxInputLength = 4;
            this.TTrunk.Name = "TTrunk";
            this.TTrunk.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // TRT
            // 
            this.TRT.DataPropertyName = "RT";
            resources.ApplyResources(this.TRT, "TRT");
            this.TRT.Items.AddRange(new object[] {
            "00",
            "01",
            "02",
            "03",
            "04",
            "05",
            "06",
            "07",
            "08",
            "09",
            "10",
            "11",
            "12",
            "13",
            "14",
            "15",
            "16",
            "17",
            "18",
            "19",
            "20",
            "21",
            "22",
            "23",
            "24",
            "25",
            "26",
            "27",
            "28",
            "29",
            "30",
            "31",
            "32",
            "33",
            "34",
            "35",
            "36",
            "37",
            "38",
            "39",
            "40",
            "41",
            "42",
            "43",
            "44",
            "45",
            "46",
            "47",
            "48",
            "49",
            "50",
            "51",
            "52",
            "53",
            "54",
            "55",
            "56",
            "57",
            "58",
            "59",
            "60",
            "61",
            "62",
            "63"});
            this.TRT.Name = "TRT";
            this.TRT.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // TTN
            // 
            this.TTN.DataPropertyName = "TN";
            resources.ApplyResources(this.TTN, "TTN");
            this.TTN.Items.AddRange(new object[] {
            "00",
            "01",
            "02",
            "03",
            "04",
            "05",
            "06",
            "07",
            "08",
            "09",
            "10",
            "11",
            "12",
            "13",
            "14",
            "15",
            "16",
            "17",
            "18",
            "19",
            "20",
            "21",
            "22",
            "23",
            "24",
            "25",
            "26",
            "27",
            "28",
            "29",
            "30",
            "31",
            "32",
            "33",
            "34",
            "35",
            "36",
            "37",
            "38",
            "39",
            "40",
            "41",
            "42",
            "43",
            "44",
            "45",
            "46",
            "47",
            "48",
            "49",
            "50",
            "51",
            "52",
            "53",
            "54",
            "55",
            "56",
            "57",
            "58",
            "59",
            "60",
            "61",
            "62",
            "63"});
            this.TTN.Name = "TTN";
            this.TTN.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // officedatatrkBindingSource
            // 
            this.officedatatrkBindingSource.DataMember = "officedata_trk";
            this.officedatatrkBindingSource.DataSource = this.dtermSLT;
            // 
            // textBox_Trunk_ZoomIn_2
            // 
            this.textBox_Trunk_ZoomIn_2.AccessibleDescription = null;
            this.textBox_Trunk_ZoomIn_2.AccessibleName = null;
            resources.ApplyResources(this.textBox_Trunk_ZoomIn_2, "textBox_Trunk_ZoomIn_2");
            this.textBox_Trunk_ZoomIn_2.BackgroundImage = null;
            this.textBox_Trunk_ZoomIn_2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox_Trunk_ZoomIn_2.Font = null;
            this.textBox_Trunk_ZoomIn_2.Name = "textBox_Trunk_ZoomIn_2";
            this.textBox_Trunk_ZoomIn_2.ReadOnly = true;
            this.textBox_Trunk_ZoomIn_2.TabStop = false;
            this.toolTip1.SetToolTip(this.textBox_Trunk_ZoomIn_2, resources.GetString("textBox_Trunk_ZoomIn_2.ToolTip"));
            // 
            // textBox_Trunk_ZoomIn_1
            // 
            this.textBox_Trunk_ZoomIn_1.AccessibleDescription = null;
            this.textBox_Trunk_ZoomIn_1.AccessibleName = null;
            resources.ApplyResources(this.textBox_Trunk_ZoomIn_1, "textBox_Trunk_ZoomIn_1");
            this.textBox_Trunk_ZoomIn_1.BackgroundImage = null;
            this.textBox_Trunk_ZoomIn_1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox_Trunk_ZoomIn_1.Font = null;
            this.textBox_Trunk_ZoomIn_1.Name = "textBox_Trunk_ZoomIn_1";
            this.textBox_Trunk_ZoomIn_1.ReadOnly = true;
            this.textBox_Trunk_ZoomIn_1.TabStop = false;
            this.toolTip1.SetToolTip(this.textBox_Trunk_ZoomIn_1, resources.GetString("textBox_Trunk_ZoomIn_1.ToolTip"));
            // 
            // label_Trunk_ZoomIn_3
            // 
            this.label_Trunk_ZoomIn_3.AccessibleDescription = null;
            this.label_Trunk_ZoomIn_3.AccessibleName = null;
            resources.ApplyResources(this.label_Trunk_ZoomIn_3, "label_Trunk_ZoomIn_3");
            this.label_Trunk_ZoomIn_3.Font = null;
            this.label_Trunk_ZoomIn_3.Name = "label_Trunk_ZoomIn_3";
            this.toolTip1.SetToolTip(this.label_Trunk_ZoomIn_3, resources.GetString("label_Trunk_ZoomIn_3.ToolTip"));
            // 
            // label_Trunk_ZoomIn_2
            // 
            this.label_Trunk_ZoomIn_2.AccessibleDescription = null;
            this.label_Trunk_ZoomIn_2.AccessibleName = null;
            resources.ApplyResources(this.label_Trunk_ZoomIn_2, "label_Trunk_ZoomIn_2");
            this.label_Trunk_ZoomIn_2.Font = null;
            this.label_Trunk_ZoomIn_2.Name = "label_Trunk_ZoomIn_2";
            this.toolTip1.SetToolTip(this.label_Trunk_ZoomIn_2, resources.GetString("label_Trunk_ZoomIn_2.ToolTip"));
            // 
            // label_Trunk_ZoomIn_1
            // 
            this.label_Trunk_ZoomIn_1.AccessibleDescription = null;
            this.label_Trunk_ZoomIn_1.AccessibleName = null;
            resources.ApplyResources(this.label_Trunk_ZoomIn_1, "label_Trunk_ZoomIn_1");
            this.label_Trunk_ZoomIn_1.Font = null;
            this.label_Trunk_ZoomIn_1.Name = "label_Trunk_ZoomIn_1";
            this.toolTip1.SetToolTip(this.label_Trunk_ZoomIn_1, resources.GetString("label_Trunk_ZoomIn_1.ToolTip"));
            // 
            // label_Trunk_ZoomIn_taitol
            // 
            this.label_Trunk_ZoomIn_taitol.AccessibleDescription = null;
            this.label_Trunk_ZoomIn_taitol.AccessibleName = null;
            resources.ApplyResources(this.label_Trunk_ZoomIn_taitol, "label_Trunk_ZoomIn_taitol");
            this.label_Trunk_ZoomIn_taitol.Name = "label_Trunk_ZoomIn_taitol";
            this.toolTip1.SetToolTip(this.label_Trunk_ZoomIn_taitol, resources.GetString("label_Trunk_ZoomIn_taitol.ToolTip"));
            // 
            // tabPage9
            // 
            this.tabPage9.AccessibleDescription = null;
            this.tabPage9.AccessibleName = null;
            resources.ApplyResources(this.tabPage9, "tabPage9");
            this.tabPage9.BackgroundImage = null;
            this.tabPage9.Controls.Add(this.panel_Completion);
            this.tabPage9.Font = null;
            this.tabPage9.Name = "tabPage9";
            this.toolTip1.SetToolTip(this.tabPage9, resources.GetString("tabPage9.ToolTip"));
            this.tabPage9.UseVisualStyleBackColor = true;
            // 
            // panel_Completion
            // 
            this.panel_Completion.AccessibleDescription = null;
            this.panel_Completion.AccessibleName = null;
            resources.ApplyResources(this.panel_Completion, "panel_Completion");
            this.panel_Completion.BackgroundImage = null;
            this.panel_Completion.Controls.Add(this.label_Completion_5);
            this.panel_Completion.Controls.Add(this.label_Completion_4);
            this.panel_Completion.Controls.Add(this.label_Completion_3);
            this.panel_Completion.Controls.Add(this.button_Completion_Cancel);
            this.panel_Completion.Controls.Add(this.button_Completion_Write);
            this.panel_Completion.Controls.Add(this.button_Completion_Confirm);
            this.panel_Completion.Controls.Add(this.label_Completion_2);
            this.panel_Completion.Controls.Add(this.label_Completion_1);
            this.panel_Completion.Controls.Add(this.label_Completion_taitol);
            this.panel_Completion.Font = null;
            this.panel_Completion.Name = "panel_Completion";
            this.toolTip1.SetToolTip(this.panel_Completion, resources.GetString("panel_Completion.ToolTip"));
            // 
            // label_Completion_5
            // 
            this.label_Completion_5.AccessibleDescription = null;
            this.label_Completion_5.AccessibleName = null;
            resources.ApplyResources(this.label_Completion_5, "label_Completion_5");
            this.label_Completion_5.Font = null;
            this.label_Completion_5.Name = "label_Completion_5";
            this.label_Completion_5.TabStop = true;
            this.toolTip1.SetToolTip(this.label_Completion_5, resources.GetString("label_Completion_5.ToolTip"));
            this.label_Completion_5.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLabel_LinkClicked);
            // 
            // label_Completion_4
            // 
            this.label_Completion_4.AccessibleDescription = null;
            this.label_Completion_4.AccessibleName = null;
            resources.ApplyResources(this.label_Completion_4, "label_Completion_4");
            this.label_Completion_4.Font = null;
            this.label_Completion_4.Name = "label_Completion_4";
            this.toolTip1.SetToolTip(this.label_Completion_4, resources.GetString("label_Completion_4.ToolTip"));
            // 
            // label_Completion_3
            // 
            this.label_Completion_3.AccessibleDescription = null;
            this.label_Completion_3.AccessibleName = null;
            resources.ApplyResources(this.label_Completion_3, "label_Completion_3");
            this.label_Completion_3.Font = null;
            this.label_Completion_3.Name = "label_Completion_3";
            this.label_Completion_3.TabStop = true;
            this.toolTip1.SetToolTip(this.label_Completion_3, resources.GetString("label_Completion_3.ToolTip"));
            this.label_Completion_3.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLabel_LinkClicked);
            // 
            // button_Completion_Cancel
            // 
            this.button_Completion_Cancel.AccessibleDescription = null;
            this.button_Completion_Cancel.AccessibleName = null;
            resources.ApplyResources(this.button_Completion_Cancel, "button_Completion_Cancel");
            this.button_Completion_Cancel.BackgroundImage = null;
            this.button_Completion_Cancel.Font = null;
            this.button_Completion_Cancel.Name = "button_Completion_Cancel";
            this.toolTip1.SetToolTip(this.button_Completion_Cancel, resources.GetString("button_Completion_Cancel.ToolTip"));
            this.button_Completion_Cancel.UseVisualStyleBackColor = true;
            this.button_Completion_Cancel.Click += new System.EventHandler(this.button_Click);
            // 
            // button_Completion_Write
            // 
            this.button_Completion_Write.AccessibleDescription = null;
            this.button_Completion_Write.AccessibleName = null;
            resources.ApplyResources(this.button_Completion_Write, "button_Completion_Write");
            this.button_Completion_Write.BackgroundImage = null;
            this.button_Completion_Write.Font = null;
            this.button_Completion_Write.Name = "button_Completion_Write";
            this.toolTip1.SetToolTip(this.button_Completion_Write, resources.GetString("button_Completion_Write.ToolTip"));
            this.button_Completion_Write.UseVisualStyleBackColor = true;
            this.button_Completion_Write.Click += new System.EventHandler(this.button_Completion_Write_Click);
            // 
            // button_Completion_Confirm
            // 
            this.button_Completion_Confirm.AccessibleDescription = null;
            this.button_Completion_Confirm.AccessibleName = null;
            resources.ApplyResources(this.button_Completion_Confirm, "button_Completion_Confirm");
            this.button_Completion_Confirm.BackgroundImage = null;
            this.button_Completion_Confirm.Font = null;
            this.button_Completion_Confirm.Name = "button_Completion_Confirm";
            this.toolTip1.SetToolTip(this.button_Completion_Confirm, resources.GetString("button_Completion_Confirm.ToolTip"));
            this.button_Completion_Confirm.UseVisualStyleBackColor = true;
            this.button_Completion_Confirm.Click += new System.EventHandler(this.button_Completion_Confirm_Click);
            // 
            // label_Completion_2
            // 
            this.label_Completion_2.AccessibleDescription = null;
            this.label_Completion_2.AccessibleName = null;
            resources.ApplyResources(this.label_Completion_2, "label_Completion_2");
            this.label_Completion_2.Font = null;
            this.label_Completion_2.Name = "label_Completion_2";
            this.toolTip1.SetToolTip(this.label_Completion_2, resources.GetString("label_Completion_2.ToolTip"));
            // 
            // label_Completion_1
            // 
            this.label_Completion_1.AccessibleDescription = null;
            this.label_Completion_1.AccessibleName = null;
            resources.ApplyResources(this.label_Completion_1, "label_Completion_1");
            this.label_Completion_1.Font = null;
            this.label_Completion_1.Name = "label_Completion_1";
            this.toolTip1.SetToolTip(this.label_Completion_1, resources.GetString("label_Completion_1.ToolTip"));
            // 
            // label_Completion_taitol
            // 
            this.label_Completion_taitol.AccessibleDescription = null;
            this.label_Completion_taitol.AccessibleName = null;
            resources.ApplyResources(this.label_Completion_taitol, "label_Completion_taitol");
            this.label_Completion_taitol.Name = "label_Completion_taitol";
            this.toolTip1.SetToolTip(this.label_Completion_taitol, resources.GetString("label_Completion_taitol.ToolTip"));
            // 
            // tabPage9_1
            // 
            this.tabPage9_1.AccessibleDescription = null;
            this.tabPage9_1.AccessibleName = null;
            resources.ApplyResources(this.tabPage9_1, "tabPage9_1");
            this.tabPage9_1.BackgroundImage = null;
            this.tabPage9_1.Controls.Add(this.panel_Completion_Write);
            this.tabPage9_1.Font = null;
            this.tabPage9_1.ForeColor = System.Drawing.Color.Black;
            this.tabPage9_1.Name = "tabPage9_1";
            this.toolTip1.SetToolTip(this.tabPage9_1, resources.GetString("tabPage9_1.ToolTip"));
            this.tabPage9_1.UseVisualStyleBackColor = true;
            // 
            // panel_Completion_Write
            // 
            this.panel_Completion_Write.AccessibleDescription = null;
            this.panel_Completion_Write.AccessibleName = null;
            resources.ApplyResources(this.panel_Completion_Write, "panel_Completion_Write");
            this.panel_Completion_Write.BackgroundImage = null;
            this.panel_Completion_Write.Controls.Add(this.label_Completion_Write_4);
            this.panel_Completion_Write.Controls.Add(this.picWarningRight);
            this.panel_Completion_Write.Controls.Add(this.label_Completion_Write_3);
            this.panel_Completion_Write.Controls.Add(this.label_Completion_Write_2_1);
            this.panel_Completion_Write.Controls.Add(this.label_Completion_Write_2);
            this.panel_Completion_Write.Controls.Add(this.label_Completion_Write_1_1);
            this.panel_Completion_Write.Controls.Add(this.button_Completion_Write_OK);
            this.panel_Completion_Write.Controls.Add(this.label_Completion_Write_1);
            this.panel_Completion_Write.Controls.Add(this.label_Completion_Write_taitol);
            this.panel_Completion_Write.Font = null;
            this.panel_Completion_Write.Name = "panel_Completion_Write";
            this.toolTip1.SetToolTip(this.panel_Completion_Write, resources.GetString("panel_Completion_Write.ToolTip"));
            // 
            // label_Completion_Write_4
            // 
            this.label_Completion_Write_4.AccessibleDescription = null;
            this.label_Completion_Write_4.AccessibleName = null;
            resources.ApplyResources(this.label_Completion_Write_4, "label_Completion_Write_4");
            this.label_Completion_Write_4.Font = null;
            this.label_Completion_Write_4.Name = "label_Completion_Write_4";
            this.toolTip1.SetToolTip(this.label_Completion_Write_4, resources.GetString("label_Completion_Write_4.ToolTip"));
            // 
            // picWarningRight
            // 
            this.picWarningRight.AccessibleDescription = null;
            this.picWarningRight.AccessibleName = null;
            resources.ApplyResources(this.picWarningRight, "picWarningRight");
            this.picWarningRight.BackgroundImage = null;
            this.picWarningRight.Font = null;
            this.picWarningRight.ImageLocation = null;
            this.picWarningRight.Name = "picWarningRight";
            this.picWarningRight.TabStop = false;
            this.toolTip1.SetToolTip(this.picWarningRight, resources.GetString("picWarningRight.ToolTip"));
            // 
            // label_Completion_Write_3
            // 
            this.label_Completion_Write_3.AccessibleDescription = null;
            this.label_Completion_Write_3.AccessibleName = null;
            resources.ApplyResources(this.label_Completion_Write_3, "label_Completion_Write_3");
            this.label_Completion_Write_3.Font = null;
            this.label_Completion_Write_3.ForeColor = System.Drawing.Color.Red;
            this.label_Completion_Write_3.Name = "label_Completion_Write_3";
            this.toolTip1.SetToolTip(this.label_Completion_Write_3, resources.GetString("label_Completion_Write_3.ToolTip"));
            // 
            // label_Completion_Write_2_1
            // 
            this.label_Completion_Write_2_1.AccessibleDescription = null;
            this.label_Completion_Write_2_1.AccessibleName = null;
            resources.ApplyResources(this.label_Completion_Write_2_1, "label_Completion_Write_2_1");
            this.label_Completion_Write_2_1.Font = null;
            this.label_Completion_Write_2_1.Name = "label_Completion_Write_2_1";
            this.label_Completion_Write_2_1.TabStop = true;
            this.toolTip1.SetToolTip(this.label_Completion_Write_2_1, resources.GetString("label_Completion_Write_2_1.ToolTip"));
            this.label_Completion_Write_2_1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLabel_LinkClicked);
            // 
            // label_Completion_Write_2
            // 
            this.label_Completion_Write_2.AccessibleDescription = null;
            this.label_Completion_Write_2.AccessibleName = null;
            resources.ApplyResources(this.label_Completion_Write_2, "label_Completion_Write_2");
            this.label_Completion_Write_2.Font = null;
            this.label_Completion_Write_2.Name = "label_Completion_Write_2";
            this.toolTip1.SetToolTip(this.label_Completion_Write_2, resources.GetString("label_Completion_Write_2.ToolTip"));
            // 
            // label_Completion_Write_1_1
            // 
            this.label_Completion_Write_1_1.AccessibleDescription = null;
            this.label_Completion_Write_1_1.AccessibleName = null;
            resources.ApplyResources(this.label_Completion_Write_1_1, "label_Completion_Write_1_1");
            this.label_Completion_Write_1_1.Font = null;
            this.label_Completion_Write_1_1.Name = "label_Completion_Write_1_1";
            this.label_Completion_Write_1_1.TabStop = true;
            this.toolTip1.SetToolTip(this.label_Completion_Write_1_1, resources.GetString("label_Completion_Write_1_1.ToolTip"));
            this.label_Completion_Write_1_1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLabel_LinkClicked);
            // 
            // button_Completion_Write_OK
            // 
            this.button_Completion_Write_OK.AccessibleDescription = null;
            this.button_Completion_Write_OK.AccessibleName = null;
            resources.ApplyResources(this.button_Completion_Write_OK, "button_Completion_Write_OK");
            this.button_Completion_Write_OK.BackgroundImage = null;
            this.button_Completion_Write_OK.Font = null;
            this.button_Completion_Write_OK.Name = "button_Completion_Write_OK";
            this.toolTip1.SetToolTip(this.button_Completion_Write_OK, resources.GetString("button_Completion_Write_OK.ToolTip"));
            this.button_Completion_Write_OK.UseVisualStyleBackColor = true;
            this.button_Completion_Write_OK.Click += new System.EventHandler(this.button_Completion_Write_OK_Click);
            // 
            // label_Completion_Write_1
            // 
            this.label_Completion_Write_1.AccessibleDescription = null;
            this.label_Completion_Write_1.AccessibleName = null;
            resources.ApplyResources(this.label_Completion_Write_1, "label_Completion_Write_1");
            this.label_Completion_Write_1.Font = null;
            this.label_Completion_Write_1.Name = "label_Completion_Write_1";
            this.toolTip1.SetToolTip(this.label_Completion_Write_1, resources.GetString("label_Completion_Write_1.ToolTip"));
            // 
            // label_Completion_Write_taitol
            // 
            this.label_Completion_Write_taitol.AccessibleDescription = null;
            this.label_Completion_Write_taitol.AccessibleName = null;
            resources.ApplyResources(this.label_Completion_Write_taitol, "label_Completion_Write_taitol");
            this.label_Completion_Write_taitol.Name = "label_Completion_Write_taitol";
            this.toolTip1.SetToolTip(this.label_Completion_Write_taitol, resources.GetString("label_Completion_Write_taitol.ToolTip"));
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // toolTip1
            // 
            this.toolTip1.IsBalloon = true;
            // 
            // unitDataGridViewTextBoxColumn2
            // 
            this.unitDataGridViewTextBoxColumn2.DataPropertyName = "Unit";
            this.unitDataGridViewTextBoxColumn2.FillWeight = 40F;
            resources.ApplyResources(this.unitDataGridViewTextBoxColumn2, "unitDataGridViewTextBoxColumn2");
            this.unitDataGridViewTextBoxColumn2.Name = "unitDataGridViewTextBoxColumn2";
            this.unitDataGridViewTextBoxColumn2.ReadOnly = true;
            this.unitDataGridViewTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // slotNoDataGridViewTextBoxColumn2
            // 
            this.slotNoDataGridViewTextBoxColumn2.DataPropertyName = "SlotNo";
            this.slotNoDataGridViewTextBoxColumn2.FillWeight = 40F;
            resources.ApplyResources(this.slotNoDataGridViewTextBoxColumn2, "slotNoDataGridViewTextBoxColumn2");
            this.slotNoDataGridViewTextBoxColumn2.Name = "slotNoDataGridViewTextBoxColumn2";
            this.slotNoDataGridViewTextBoxColumn2.ReadOnly = true;
            this.slotNoDataGridViewTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // pKGDataGridViewTextBoxColumn
            // 
            this.pKGDataGridViewTextBoxColumn.DataPropertyName = "PKG";
            resources.ApplyResources(this.pKGDataGridViewTextBoxColumn, "pKGDataGridViewTextBoxColumn");
            this.pKGDataGridViewTextBoxColumn.Name = "pKGDataGridViewTextBoxColumn";
            this.pKGDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // linCountDataGridViewTextBoxColumn
            // 
            this.linCountDataGridViewTextBoxColumn.DataPropertyName = "LinCount";
            resources.ApplyResources(this.linCountDataGridViewTextBoxColumn, "linCountDataGridViewTextBoxColumn");
            this.linCountDataGridViewTextBoxColumn.Name = "linCountDataGridViewTextBoxColumn";
            this.linCountDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // sTLTRKDataGridViewTextBoxColumn
            // 
            this.sTLTRKDataGridViewTextBoxColumn.DataPropertyName = "STLTRK";
            resources.ApplyResources(this.sTLTRKDataGridViewTextBoxColumn, "sTLTRKDataGridViewTextBoxColumn");
            this.sTLTRKDataGridViewTextBoxColumn.Items.AddRange(new object[] {
            "Stl",
            "Dterm",
            "Trk"});
            this.sTLTRKDataGridViewTextBoxColumn.Name = "sTLTRKDataGridViewTextBoxColumn";
            this.sTLTRKDataGridViewTextBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // QuickSetupPlugin
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImage = null;
            this.Controls.Add(this.tabControl1);
            this.ForeColor = System.Drawing.Color.Black;
            this.KeyPreview = true;
            this.Name = "QuickSetupPlugin";
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.Load += new System.EventHandler(this.QuickSetupPlugin_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.QuickSetupPlugin_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.QuickSetupPlugin_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.QuickSetupPlugin_KeyDown);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.panel_menu.ResumeLayout(false);
            this.panel_menu.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.panel_AllClear.ResumeLayout(false);
            this.panel_AllClear.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.panel_DateTime.ResumeLayout(false);
            this.panel_DateTime.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.resdspBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtermSLT)).EndInit();
            this.tabPage4.ResumeLayout(false);
            this.panel_IPAdd.ResumeLayout(false);
            this.panel_IPAdd.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_menu_1)).EndInit();
            this.tabPage5.ResumeLayout(false);
            this.panel_Number.ResumeLayout(false);
            this.panel_Number.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.stationBindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stationBindingSource)).EndInit();
            this.tabPage6.ResumeLayout(false);
            this.panel_Dtation.ResumeLayout(false);
            this.panel_Dtation.PerformLayout();
            this.tabPage6_1.ResumeLayout(false);
            this.panel_Dtation_ZoomIn.ResumeLayout(false);
            this.panel_Dtation_ZoomIn.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Dtation_ZoomIn_1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.officeDatastlBindingSource)).EndInit();
            this.tabPage7.ResumeLayout(false);
            this.panel_DtermIP.ResumeLayout(false);
            this.panel_DtermIP.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_DtermIP_1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rFCDispBindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rFCDispBindingSource2)).EndInit();
            this.tabPage8.ResumeLayout(false);
            this.panel_Trunk.ResumeLayout(false);
            this.panel_Trunk.PerformLayout();
            this.tabPage8_1.ResumeLayout(false);
            this.panel_Trunk_ZoomIn.ResumeLayout(false);
            this.panel_Trunk_ZoomIn.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Trunk_ZoomIn_1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.officedatatrkBindingSource)).EndInit();
            this.tabPage9.ResumeLayout(false);
            this.panel_Completion.ResumeLayout(false);
            this.panel_Completion.PerformLayout();
            this.tabPage9_1.ResumeLayout(false);
            this.panel_Completion_Write.ResumeLayout(false);
            this.panel_Completion_Write.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picWarningRight)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}

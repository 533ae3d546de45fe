/*
 * Drives the license-activation plugin screen. LoadPanel swaps page panels in and out of the form:
 * it parks the outgoing panel on the first tab page, then configures and focuses the incoming one.
 * License data files are read into a fixed 539-byte buffer, accepted only if their byte sum
 * matches CSM_CORD, and decoded at fixed offsets into the information text boxes. PBX requests are
 * built as LISTREQUEST lists and posted with a callback, and replies that arrive on another thread
 * are marshaled to the UI thread before they touch controls. KeyFile_writ writes the grid's key
 * codes to the activation key file, and Init_set must run before any page that builds paths from
 * CurrentDIR.
 */
namespace MAT.Application {
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.IO;
    using System.Text;
    using System.Drawing;
    using System.Globalization;
    using NORREVO;
    using NORREVO.Common;
    using MAT.Interface;
    using MAT.CustomControl;
    using MAT.Cygnus;
    using MAT.Application.Properties;

    public partial class LicenseAuthPlugin : MATPluginForm, IPlugin, IMATPluginBase {
        /// <summary>
        /// Default_DIR and ActivationFileName are appended to CurrentDIR to form the default
        /// key-file path. Each carries its own leading backslash, so the result is
        /// CurrentDIR\pbxfiles\keyCode.act with no separator added in code.
        /// </summary>
        const string Default_DIR = "\\pbxfiles";
        const string ActivationFileName = "\\keyCode.act";
        /// <summary>
        /// Compared against the lowercased file path in License_data_display, so a name ending in
        /// ".LDT" passes as well.
        /// </summary>
        const string LicenseDataFile_chk = ".ldt";
        const string LicDataFile_chk = ".lic";
        const string CRLF = "\r\n";
        const int Y_INTERVAL = 10;
        const int X_INTERVAL = 6;
        /// <summary>
        /// Selectors for License_on_dsp_mod and Infor_PBX_data_set, where each value makes one of
        /// two caption labels visible and hides the other.
        /// </summary>
        const int DSPLY_REGISTERED = 1;
        const int DSPLY_SKC = 2;
        /// <summary>
        /// Reason selectors for Infor_PBX_off_dsp, which shows one of the two reason labels for
        /// each value.
        /// </summary>
        const int NO_CONNECT = 1;
        const int NO_DATA = 2;
        /// <summary>
        /// Values kept in panel Tag properties and passed to panel_infor_dsp and panel_License_dsp.
        /// LoadPanel compares the Tag's string form with DSP_set_ON, so any other Tag value is
        /// treated as off.
        /// </summary>
        const string DSP_set_ON = "ON";
        const string DSP_set_OFF = "OFF";
        const string Regist_wait_time = "1";
        /// <summary>
        /// Page keys for LoadPanel, which also stores the key in now_dsp. Infor_PBX_data_set checks
        /// now_dsp against LA_MENU to decide whether the menu controls are re-enabled.
        /// </summary>
        const string LA_MENU = "Menu";
        const string LA_DELETE = "Delete";
        const string LA_SELECT = "Select";
        const string LA_CENTER = "Center";
        const string LA_REG = "Reg";
        const string LA_REG_CONF = "Reg_Conf";
        const string LA_SET = "Set";
        const string LA_CONFIRM = "Confirm";
        const string LA_COMPLETE = "Complete";
        const string TYPE_SELECT = "Type_select";
        const string LIC_SELECT = "lic_select";
        const string LIC_CONFIRM = "lic_confirm";
        const string LIC_COMPLETE = "lic_conplete";
        const int LIC_HKC_SIZE = 28;
        const int LIC_ED_SIZE = 8;
        const int LIC_AC_SIZE = 16;
        /// <summary>
        /// Number of bytes read from a .ldt file into the buffer that CSM_chk sums. The offsets
        /// below index into this buffer, and a shorter file leaves the tail of the buffer zero.
        /// </summary>
        const int LIC_LICENSE_SIZE = 539;
        const int LIC_FILE_SIZE = 1131;

        /// <summary>
        /// Field layout of the license buffer: 12 time characters at offset 0 (read by
        /// Time_to_str), a 32-byte order number at 12..43 and a 64-byte name comment at 44..107.
        /// Each text field is decoded as UTF-8 and trimmed.
        /// </summary>
        const int File_Time_p = 0;
        const int Orde_Number_p = 12;
        const int Orde_Number_range = 32;
        const int Name_com_p = 44;
        const int Name_com_range = 64;
        const int LICENSE_DATA_SIZE = 128;
        const int HKC_SIZE = 28;
        const int LD_Description_of_LD = 4;
        const int LD_Checksum_LOWER = 408;

        // for LicenseData_create
        const int LicenseDataName_p = 132;
        /// <summary>
        /// The data name occupies bytes 132..195 of the license buffer.
        /// </summary>
        const int LicenseDataName_range = 64;

        const int All_Data_CSM = 539;
        /// <summary>
        /// Offsets of the six pieces that Byte_to_str_Scramble joins, taken in declaration order
        /// rather than ascending order. It reads 2 bytes at 216, 4 bytes each at 210, 222, 202 and
        /// 230, then 2 bytes at 194, for 20 bytes in all.
        /// </summary>
        const int SET_BYTE_1 = 216;
        const int SET_BYTE_2 = 210;
        const int SET_BYTE_3 = 222;
        const int SET_BYTE_4 = 202;
        const int SET_BYTE_5 = 230;
        const int SET_BYTE_6 = 194;

        const int PBX_MODE_W = 2;
        const int PBX_MODE_R = 1;
        const int PBX_MODE_D = 3;

        private System.Windows.Forms.ToolTip ttpFileName;

        lic_Once_Registration lic_once_data;
        /// <summary>
        /// Application folder captured by Init_set and used to build the key-file paths. It is null
        /// until Init_set runs.
        /// </summary>
        string CurrentDIR;
        int No_Column;                // NO部分の大きさ
        int DataName_Column;          // DataName部分の大きさ
        int Key_Column;               // Key部分の大きさ
        int Status_Column;            // Status部分の大きさ
        /// <summary>
        /// Panel currently shown on the form. LoadPanel parks it back on the first tab page before
        /// attaching the next one, so the page panels replace each other on the form.
        /// </summary>
        public Panel NowPagePanel;
        /// <summary>
        /// Expected checksum for CSM_chk. A license buffer is accepted only when its byte sum,
        /// modulo 256, equals this value.
        /// </summary>
        byte CSM_CORD;
        /// <summary>
        /// Request id of the last LKEY/LLIC request built by Infor_PBX_data_set.
        /// </summary>
        string reqId;
        bool _IsTemporaryActivationCode;
        bool _IsDeleteLicense;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Panel la_menu;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Label label_menu_1;
        private System.Windows.Forms.Label label_menu_2;
        private System.Windows.Forms.GroupBox groupBox_menu_1;
        private System.Windows.Forms.RadioButton RadioButton_menu_Select;
        private System.Windows.Forms.Label label_menu_3;
        private System.Windows.Forms.Label label_menu_5;
        private System.Windows.Forms.Button Button_menu_next_del;
        private System.Windows.Forms.Button Button_Menu_next_select;
        private System.Windows.Forms.RadioButton RadioButton_menu_Set;
        private System.Windows.Forms.RadioButton RadioButton_menu_Center;
        private System.Windows.Forms.GroupBox groupBox_menu_2;
        private System.Windows.Forms.RadioButton RadioButton_menu_Delete;
        private System.Windows.Forms.Panel la_Select;
        private System.Windows.Forms.Label label_Select_3;
        private System.Windows.Forms.Label label_Select_2;
        private System.Windows.Forms.Label label_Select_1;
        private System.Windows.Forms.Button Button_select_next;
        private System.Windows.Forms.Button Button_select_Back;
        private System.Windows.Forms.Button Button_select_Cancel;
        private System.Windows.Forms.Label label_Select_6;
        private System.Windows.Forms.CheckBox CheckBox_config_pbx;
        private System.Windows.Forms.Label label_Select_5;
        private System.Windows.Forms.Label label_Select_4;
        private System.Windows.Forms.Button Button_key_file_select;
        private System.Windows.Forms.TextBox TextBox_select_file;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Panel la_Reg;
        private System.Windows.Forms.Label label_Reg_2;
        private System.Windows.Forms.Label label_Reg_1;
        private System.Windows.Forms.PictureBox pictureBox_menu_1;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.Label label_Reg_3;
        private System.Windows.Forms.Panel la_Complete;
        private System.Windows.Forms.Button Button_reg_register;
        private System.Windows.Forms.Button Button_reg_Back;
        private System.Windows.Forms.Button Button_reg_Cancel;
        private System.Windows.Forms.Label label_Complete_2;
        private System.Windows.Forms.Label label_Complete_1;
        private System.Windows.Forms.Button Button_complete_complete;
        private System.Windows.Forms.Button Button_complete_next;
        private System.Windows.Forms.Label label_Complete_6;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.Panel la_Delete;
        private System.Windows.Forms.Label label_Delete_2;
        private System.Windows.Forms.Label label_Delete_1;
        private System.Windows.Forms.Button Button_delete_delete;
        private System.Windows.Forms.Button Button_delete_Cancel;
        private System.Windows.Forms.TabPage tabPage6;
        private System.Windows.Forms.Panel la_Center;
        private System.Windows.Forms.Label label_Center_2;
        private System.Windows.Forms.Label label_Center_1;
        private System.Windows.Forms.Label label_Center_3;
        private System.Windows.Forms.Button Button_center_Back;
        private System.Windows.Forms.TextBox textBox_Center_date;
        private System.Windows.Forms.Label label_Center_5;
        private System.Windows.Forms.LinkLabel textBox_Center_file;
        private System.Windows.Forms.Label label_Center_4;
        private System.Windows.Forms.TabPage tabPage7;
        private System.Windows.Forms.Panel la_Set;
        private System.Windows.Forms.Button Button_set_Cancel;
        private System.Windows.Forms.Label label_Set_5;
        private System.Windows.Forms.Label label_Set_4;
        private System.Windows.Forms.TextBox textbox_set_code;
        private System.Windows.Forms.Label label_Set_3;
        private System.Windows.Forms.Label label_Set_2;
        private System.Windows.Forms.Label label_Set_1;
        private System.Windows.Forms.Button Button_set_setup;
        private System.Windows.Forms.TabPage tabPage8;
        private System.Windows.Forms.Panel la_Confirm;
        private System.Windows.Forms.Button Button_confirm_complete;
        private System.Windows.Forms.Label label_Confirm_2;
        private System.Windows.Forms.Label label_Confirm_1;
        private System.Windows.Forms.TabPage tabPage9;
        private System.Windows.Forms.Panel panel_License_on;
        private System.Windows.Forms.PictureBox pictureBox_License_on_1;
        private System.Windows.Forms.TabPage tabPage10;
        private System.Windows.Forms.Panel panel_information_on;
        private System.Windows.Forms.Label label_License_on_2;
        private System.Windows.Forms.Label label_License_on_3;
        private System.Windows.Forms.TextBox textBox_file_name;
        private System.Windows.Forms.Label label_License_on_4;
        private System.Windows.Forms.TextBox textBox_Name_Comment;
        private System.Windows.Forms.TextBox textBox_Order_Number;
        private System.Windows.Forms.TextBox textBox_Time_Date;
        private System.Windows.Forms.TextBox textBox_Soft_Key_Code;
        private System.Windows.Forms.TextBox textBox_Data_Name;
        private System.Windows.Forms.Label label_License_on_7;
        private System.Windows.Forms.Label label_License_on_6;
        private System.Windows.Forms.Label label_License_on_5;
        private System.Windows.Forms.Panel panel_information_off;
        private System.Windows.Forms.Label label_infor_off;
        private System.Windows.Forms.Label label_infor_off_titl;
        private System.Windows.Forms.PictureBox pictureBox_information_off_1;
        private System.Windows.Forms.DataGridView dataGridView_reg_PBX;
        private System.Windows.Forms.Label label_Soft_Key;
        private System.Windows.Forms.TextBox textBox_Hard_Key_Cord;
        private System.Windows.Forms.Label label_License_Data;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Panel la_Reg_infor;
        private System.Windows.Forms.Panel la_Reg_License;
        private System.Windows.Forms.Panel la_Complete_infor;
        private System.Windows.Forms.Panel la_Delete_infor;
        private System.Windows.Forms.Panel la_Set_infor;
        private System.Windows.Forms.Panel la_Confirm_infor;
        private System.Windows.Forms.Label label_menu_4;
        private System.Windows.Forms.TabPage tabPage11;
        private System.Windows.Forms.Panel la_Reg_Conf;
        private System.Windows.Forms.Panel la_Reg_conf_info;
        private System.Windows.Forms.Panel la_Reg_conf_License;
        private System.Windows.Forms.Button Button_reg_conf_complete;
        private System.Windows.Forms.Button Button_reg_conf_Back;
        private System.Windows.Forms.Button Button_reg_conf_Cancel;
        private System.Windows.Forms.Label label_Reg_Conf_1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label label_infor_on_titl;
        private System.Windows.Forms.Label label_Hard_Key_Cord;
        private System.Windows.Forms.PictureBox pictureBox__information_on_1;
        private System.Windows.Forms.Label label_infor_off2;
        private System.Windows.Forms.Label label_License_on_1;
        private System.Windows.Forms.LinkLabel label_Center_url2;
        private System.Windows.Forms.LinkLabel label_Center_url1;
        private System.Windows.Forms.LinkLabel label_Center_unified;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn DataName;
        private System.Windows.Forms.DataGridViewTextBoxColumn Key;
        private System.Windows.Forms.DataGridViewTextBoxColumn Status;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.TabPage tabPage12;
        private System.Windows.Forms.Panel Type_select;
        private System.Windows.Forms.Label label_AL_Menu_title;
        private System.Windows.Forms.Button Button_TypeSelect_Next;
        private System.Windows.Forms.TabPage tabPage13;
        private System.Windows.Forms.Panel lic_select;
        private System.Windows.Forms.Label label_lic_read_title;
        private System.Windows.Forms.Button Button_La_Menu_Del_Back;
        private System.Windows.Forms.Button Button_lic_select_Back;
        private System.Windows.Forms.RadioButton rB_la;
        private System.Windows.Forms.RadioButton rB_lic;
        private System.Windows.Forms.Label label_AL_Menu1;
        private System.Windows.Forms.Label label_AL_Menu3;
        private System.Windows.Forms.Label label_AL_Menu2;
        private System.Windows.Forms.Button Button_lic_file_select;
        private System.Windows.Forms.TextBox textBox_lic_file;
        private System.Windows.Forms.Button Button_lic_select_Next;
        private System.Windows.Forms.TabPage tabPage14;
        private System.Windows.Forms.Panel lic_confirm;
        private System.Windows.Forms.Button Button_lic_confirm_Back;
        private System.Windows.Forms.Label labellic_set_title;
        private System.Windows.Forms.TabPage tabPage15;
        private System.Windows.Forms.Panel lic_conplete;
        private System.Windows.Forms.Button Button_lic_complete;
        private System.Windows.Forms.Label label_lic_conplete_title;
        private System.Windows.Forms.Label label_lic_read1;
        private System.Windows.Forms.Label label_lic_set1;
        private System.Windows.Forms.Label label_lic_conplete1;
        private System.Windows.Forms.Panel panel_lic_Lic_inf;
        private System.Windows.Forms.TextBox tB_Activ;
        private System.Windows.Forms.TextBox tB_Hard;
        private System.Windows.Forms.Label label_lic_Lic_inf_2;
        private System.Windows.Forms.Label label_lic_Lic_inf_3;
        private System.Windows.Forms.Label label_lic_Lic_inf_1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Panel panel_lic_Lic_inf_dsp1;
        private System.Windows.Forms.Panel panel_lic_Lic_inf_dsp;
        private System.Windows.Forms.Panel panel_lic_Confirm_infor;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label_exten_v_titol;
        private System.Windows.Forms.Label label_system_v_titol;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.Label label_sys_license;
        private System.Windows.Forms.TextBox tB_sys_comment;
        private System.Windows.Forms.TextBox tB_sys_order;
        private System.Windows.Forms.TextBox tB_sys_time;
        private System.Windows.Forms.TextBox tB_sys_softK;
        private System.Windows.Forms.TextBox tB_sys_license;
        private System.Windows.Forms.Label label_sys_comment;
        private System.Windows.Forms.Label label_sys_order;
        private System.Windows.Forms.Label label_sys_time;
        private System.Windows.Forms.Label label_sys_softK;
        private System.Windows.Forms.TextBox tB_exten_comment;
        private System.Windows.Forms.TextBox tB_exten_order;
        private System.Windows.Forms.TextBox tB_exten_time;
        private System.Windows.Forms.TextBox tB_exten_softK;
        private System.Windows.Forms.TextBox tB_exten_license;
        private System.Windows.Forms.Label label_exten_comment;
        private System.Windows.Forms.Label label_exten_order;
        private System.Windows.Forms.Label label_exten_time;
        private System.Windows.Forms.Label label_exten_softK;
        private System.Windows.Forms.Label label_exten_license;
        private System.Windows.Forms.Button Button_lic_confirm_Cancel;
        private System.Windows.Forms.Button Button_lic_select_Cancel;
        private System.Windows.Forms.Button Button_La_Menu_Reg_Back;
        private System.Windows.Forms.Label label_lic_read2;
        private System.Windows.Forms.Button Button_lic_confirm_Register;
        private System.Windows.Forms.Label label_Center_6;
        private System.Windows.Forms.LinkLabel label_Center_au;
        private System.Windows.Forms.Panel panel_make_pbxfile;
        private System.Windows.Forms.Button Button_pbx_file_select;
        private System.Windows.Forms.Label label_Complete_5;
        private System.Windows.Forms.TextBox textBox_Complete_file;
        private System.Windows.Forms.Label label_Complete_4;
        private System.Windows.Forms.CheckBox ChecBox_complete_pbx;
        private System.Windows.Forms.Label label_Complete_3;
        private System.Windows.Forms.Panel la_Complete_make_pbxfile;

#region -------------------------------------画面表示設定-------------------------------------
        //---------------------------------------------
        // 物理キー取得画面初期設定	提案
        //---------------------------------------------
        private void Init_set() {
            // The four link labels take their texts from resources, so their wording changes with
            // the resource set rather than with this code.
            label_Center_url1.Text              = Resources.MS010;
            label_Center_url2.Text              = Resources.MS011;
            label_Center_unified.Text           = Resources.MS012;
            label_Center_au.Text                = Resources.MS021;

            // Captures the application path once. LA_CENTER and LA_COMPLETE rebuild the default
            // key-file path from it each time they open.
            CurrentDIR                          = OPProperties.AppFullPath;
            textBox_Complete_file.Text			= CurrentDIR + Default_DIR + ActivationFileName;
            // Caches column widths looked up by column name. If a column is renamed, the name
            // indexer returns null and reading Width throws here.
            No_Column                           = dataGridView_reg_PBX.Columns["Column1"].Width;
            DataName_Column                     = dataGridView_reg_PBX.Columns["DataName"].Width;
            Key_Column                          = dataGridView_reg_PBX.Columns["Key"].Width;
            Status_Column                       = dataGridView_reg_PBX.Columns["Status"].Width;
        }

        //---------------------------------------------
        // メニュー画面表示	提案
        //---------------------------------------------
        private void LoadPanel(string Page) {
            // Every page switch starts by re-enabling the form and calling mouse_cursor(false),
            // whatever state the previous page or a pending request left behind.
            Form_Dsp_Active(true);
            mouse_cursor(false);
            // The outgoing panel is reparented onto the first tab page, which takes it off the
            // form but keeps it for the next visit. On the first call NowPagePanel is null and
            // nothing is parked.
            if (NowPagePanel != null) NowPagePanel.Parent = tabControl1.TabPages[0];

            // now_dsp records the page key so that Infor_PBX_data_set can tell whether the menu
            // page is current.
            now_dsp = Page;
            switch (Page) {
            case LA_MENU:
                // Menu controls are enabled or disabled according to whether PBX_connect_chk
                // reports a connection at the moment the menu is shown.
                Menu_Dsp_Active(PBX_connect_chk());
                NowPagePanel = la_menu;
                break;
            case LA_DELETE:
                panel_infor_dsp("", la_Delete_infor);
                NowPagePanel = la_Delete;
                break;
            case LA_SELECT:
                // The PBX checkbox can be used only when connected and is pre-checked in that
                // case. The file text box is cleared each time the page opens.
                bool ret = PBX_connect_chk();
                CheckBox_config_pbx.Enabled = ret;
				CheckBox_config_pbx.Checked = ret;
                TextBox_select_file.Text    = "";
                NowPagePanel                = la_Select;
                break;
            case LA_CENTER:
                // The default key file's path and last write time are shown only if the file
                // exists. Otherwise both boxes are blanked, so values from an earlier visit do not
                // remain.
                string Center_file = CurrentDIR + Default_DIR + ActivationFileName;
                if ( File.Exists( Center_file ) ) {
                    textBox_Center_file.Text = Center_file;
                    textBox_Center_date.Text = File.GetLastWriteTime( Center_file ).ToString();
                } else {
                    textBox_Center_file.Text = "";
                    textBox_Center_date.Text = "";
                }
                NowPagePanel = la_Center;
                break;
            case LA_REG:
                // The info panel's Tag decides whether PBX information is shown. When it is off,
                // the NO_DATA reason label is selected before the panel is drawn in its off state.
                if (la_Reg_infor.Tag.ToString() == DSP_set_ON) {
                    panel_infor_dsp(DSP_set_ON, la_Reg_infor);
                } else {
                    Infor_PBX_off_dsp(NO_DATA);
                    panel_infor_dsp(DSP_set_OFF, la_Reg_infor);
                }
                // This page always uses the first label layout and always shows the license panel.
                License_on_dsp_mod(DSPLY_REGISTERED);
                panel_License_dsp(DSP_set_ON, la_Reg_License);
                NowPagePanel = la_Reg;
                break;
            case LA_REG_CONF:
                // The completion checkbox is cleared when this page opens. LA_COMPLETE checks it
                // again.
                ChecBox_complete_pbx.Checked = false;
                if (la_Reg_conf_License.Tag.ToString() == DSP_set_ON) {
                    panel_License_dsp(DSP_set_ON, la_Reg_conf_License);
                } else {
                    panel_License_dsp(DSP_set_OFF, la_Reg_conf_License);
                }
                if (la_Reg_conf_info.Tag.ToString() == DSP_set_ON) {
                    panel_infor_dsp(DSP_set_ON, la_Reg_conf_info);
                } else {
                    panel_infor_dsp(DSP_set_OFF, la_Reg_conf_info);
                }
                // Stacks the page vertically: the info panel goes Y_INTERVAL below the license
                // panel, and the three buttons go Y_INTERVAL below the info panel. Example: a
                // license panel at Y=20 with height 200 puts the info panel at 230, and an info
                // height of 150 puts the buttons at 390.
                la_Reg_conf_info.Location = new Point(la_Reg_conf_info.Location.X, la_Reg_conf_License.Location.Y + la_Reg_conf_License.Size.Height + Y_INTERVAL);

                Button_reg_conf_Cancel.Location     = new Point(Button_reg_conf_Cancel.Location.X, la_Reg_conf_info.Location.Y + la_Reg_conf_info.Size.Height + Y_INTERVAL);
                Button_reg_conf_Back.Location       = new Point(Button_reg_conf_Back.Location.X, la_Reg_conf_info.Location.Y + la_Reg_conf_info.Size.Height + Y_INTERVAL);
                Button_reg_conf_complete.Location   = new Point(Button_reg_conf_complete.Location.X, la_Reg_conf_info.Location.Y + la_Reg_conf_info.Size.Height + Y_INTERVAL);
                NowPagePanel                        = la_Reg_Conf;
                break;
            case LA_SET:
                panel_infor_dsp("", la_Set_infor);
                // The code box is emptied and its text color reset to SET_Color_text_Black on
                // every visit.
                textbox_set_code.Text       = "";
                textbox_set_code.ForeColor  = SET_Color_text_Black;
                NowPagePanel                = la_Set;
                break;
            case LA_CONFIRM:
                panel_infor_dsp("", la_Confirm_infor);
                NowPagePanel                = la_Confirm;
                break;
            case LA_COMPLETE:
                // Because the box is checked first, the branch below always fills the default path
                // CurrentDIR\pbxfiles\keyCode.act when this page opens.
                ChecBox_complete_pbx.Checked = true;
                // The file-selection panel is moved into this page's holder at its origin, and the
                // holder is resized to match it.
                this.panel_make_pbxfile.Parent = this.la_Complete_make_pbxfile;
                this.panel_make_pbxfile.Location = new System.Drawing.Point(0, 0);
                la_Complete_make_pbxfile.Size = this.panel_make_pbxfile.Size;
                panel_infor_dsp("", la_Complete_infor);
                if (ChecBox_complete_pbx.Checked) {
                    textBox_Complete_file.Text  = CurrentDIR + Default_DIR + ActivationFileName;
                } else {
                    textBox_Complete_file.Text  = "";
                }
                NowPagePanel                        = la_Complete;
                break;
            case TYPE_SELECT:
                NowPagePanel                        = Type_select;
                break;
            case LIC_SELECT:
                textBox_lic_file.Text               = "";
                NowPagePanel                        = lic_select;
                break;
            case LIC_CONFIRM:
                Menu_Dsp_Active(PBX_connect_chk());
                // panel_lic_Lic_inf is one panel shared by LIC_CONFIRM and LIC_COMPLETE. Each page
                // reparents it into its own holder at (0,0), so it appears on whichever page was
                // opened last.
                panel_lic_Lic_inf.Parent            = panel_lic_Lic_inf_dsp1;
                panel_lic_Lic_inf.Location          = new Point(0, 0);
                NowPagePanel                        = lic_confirm;
                break;
            case LIC_COMPLETE:
                panel_lic_Lic_inf.Parent            = panel_lic_Lic_inf_dsp;
                panel_lic_Lic_inf.Location          = new Point(0, 0);
                panel_infor_dsp("", panel_lic_Confirm_infor);
                NowPagePanel                        = lic_conplete;
                break;
            }
            // The chosen panel is attached to the form at the origin, which is what makes it
            // visible.
            NowPagePanel.Parent = this;

            NowPagePanel.Location = new Point(0, 0);

            // Focus is set in a second switch, after the panel is on the form, because a control
            // that is not yet shown cannot take focus. TYPE_SELECT has no case here and moves no
            // focus.
            switch (Page) {
            case LA_MENU:
                Button_Menu_next_select.Focus();
                break;
            case LA_DELETE:
                Button_delete_delete.Focus();
                break;
            case LA_SELECT:
                TextBox_select_file.Focus();
                // The text is selected together with the focus, so typing replaces it.
                TextBox_select_file.SelectAll();
                break;
            case LA_CENTER:
                Button_center_Back.Focus();
                break;
            case LA_REG:
                Button_reg_register.Focus();
                break;
            case LA_REG_CONF:
                Button_reg_conf_complete.Focus();
                break;
            case LA_SET:
                Button_set_setup.Focus();
                break;
            case LA_CONFIRM:
                Button_confirm_complete.Focus();
                break;
            case LA_COMPLETE:
                Button_complete_complete.Focus();
                break;
            case LIC_SELECT:
                textBox_lic_file.Focus();
                break;
            case LIC_COMPLETE:
                Button_lic_complete.Focus();
                break;
            case LIC_CONFIRM:
                Button_lic_confirm_Register.Focus();
                break;
            }
        }

        //---------------------------------------------
        // ライセンスデータファイルの内容を表示	提案
        //---------------------------------------------
        private bool License_data_display() {
            // Loads InitialDirectory_File_name and fills the information text boxes. It shows a
            // message and returns false when the file is missing, lacks the .ldt extension or
            // fails the checksum, and the checks run in that order.
            bool set=true;
            // The buffer is fixed at LIC_LICENSE_SIZE, so at most the first 539 bytes of the file
            // are read and summed, whatever the file's length.
            byte[] get_reg = new byte[LIC_LICENSE_SIZE];

            if (!File.Exists(InitialDirectory_File_name)) {
                local_Messg("ES003", "");
                return false;
            }
            if (!InitialDirectory_File_name.ToLower().EndsWith(LicenseDataFile_chk)) {
                comlng_Messg("E016", "");
                return false;
            }
            try {
                using (FileStream lic_File_read_stream = new FileStream(InitialDirectory_File_name, FileMode.Open, FileAccess.Read)) {
                    // A single Read call fills the buffer. Bytes it does not deliver stay zero and
                    // still count in the checksum.
                    lic_File_read_stream.Read(get_reg, 0, LIC_LICENSE_SIZE);
                    if (!CSM_chk(get_reg)) {
                        local_Messg("ES009", "");
                        return false;
                    }
                    // Only the file name is shown, without its folder.
                    textBox_file_name.Text          = Path.GetFileName(InitialDirectory_File_name);
                    textBox_Data_Name.Text          = Byte_to_str(get_reg, LicenseDataName_p, LicenseDataName_range);
                    textBox_Soft_Key_Code.Text      = Byte_to_str_Scramble(get_reg);
                    textBox_Time_Date.Text          = Time_to_str(get_reg, File_Time_p);
                    textBox_Order_Number.Text       = Byte_to_str(get_reg, Orde_Number_p, Orde_Number_range);
                    textBox_Name_Comment.Text       = Byte_to_str(get_reg, Name_com_p, Name_com_range);
                }
            } catch { }
            return set;
        }

        //---------------------------------------------
        // 表示データをチェックサム		提案済み
        //---------------------------------------------
        private bool CSM_chk(byte[] set_data) {
            // Adds every byte into a byte accumulator, so the sum wraps modulo 256. For example,
            // bytes 200, 100 and 10 give 310 - 256 = 54, which must equal CSM_CORD for the data to
            // be accepted. The whole array is summed, so the caller's buffer length decides which
            // bytes count.
            byte tmp = 0;

            for (int i = 0; i < set_data.Length; i++) {
                tmp = (byte)(tmp + (byte)set_data[i]);
            }
            if (tmp == CSM_CORD) return true;
            return false;
        }

        //---------------------------------------------
        // 表示画面初期化	提案
        //---------------------------------------------
        private void License_on_dsp_mod(int patern) {
            // Shows one of two caption labels and moves textBox_file_name so it starts at that
            // label's right edge, keeping its Y. For example, a label at X=10 with width 120 puts
            // the box at X=130. Any other patern value changes nothing.
            switch (patern) {
            case DSPLY_REGISTERED:
                label_License_on_1.Visible      = true;
                label_License_on_2.Visible      = false;
                textBox_file_name.Location      = new Point(label_License_on_1.Location.X + label_License_on_1.Size.Width, textBox_file_name.Location.Y);
                break;
            case DSPLY_SKC:
                label_License_on_1.Visible      = false;
                label_License_on_2.Visible      = true;
                textBox_file_name.Location      = new Point(label_License_on_2.Location.X + label_License_on_2.Size.Width, textBox_file_name.Location.Y);
                break;
            }
        }

        //---------------------------------------------
        // PBXへライセンス情報の取得リクエスト	提案
        //---------------------------------------------
        private bool Infor_PBX_data_set(int patern, string mode) {
            LISTREQUEST CgCom = new LISTREQUEST();
            // patern decides which of the two caption labels is visible. Other values leave both
            // as they were.
            switch (patern) {
            case DSPLY_REGISTERED:
                label_Soft_Key.Visible      = false;
                label_License_Data.Visible  = true;
                break;
            case DSPLY_SKC:
                label_Soft_Key.Visible      = true;
                label_License_Data.Visible  = false;
                break;
            }
            // The request lists two entries, LKEY and LLIC, and its id is kept in reqId.
            CgCom.AddtoList(1, "LKEY", "", "", "", "");
            CgCom.AddtoList(1, "LLIC", "", "", "", "");
            reqId = CgCom.RequestID;
            if (CgCom.Count > 0) {
                if (PBX_connect_chk()) {
                    // The request is sent only when PBX_connect_chk and isGo() both agree. If
                    // connected but isGo() declines, the form is re-enabled, and the menu too when
                    // it is current. If not connected, the form is re-enabled but the menu
                    // controls are disabled.
                    if (isGo()) {
                        CArgs cargs = new CArgs();
                        // The form handle is set as the request's Parent, info_jmp takes mode, and
                        // Infor_PBX_data_get is passed to PostMessage as the callback. The method
                        // then returns without waiting for the reply.
                        CgCom.Parent = this.Handle;
                        cargs.SetInArguments(PAM.SERVICE_NOMAL, CgCom);
                        info_jmp = mode;
                        this.PostMessage(16777221, cargs, Infor_PBX_data_get);
                    } else {
                        if (now_dsp == LA_MENU) Menu_Dsp_Active(true);
                        Form_Dsp_Active(true);
                    }
                } else {
                    if (now_dsp == LA_MENU) Menu_Dsp_Active(false);
                    Form_Dsp_Active(true);
                }
            }
            // Returns true in every path, so the return value does not tell whether the request
            // was sent.
            return true;
        }

        //---------------------------------------------
        // PBX情報が表示できない理由の表示切替	提案
        //---------------------------------------------
        private void Infor_PBX_off_dsp(int patern) {
            // NO_CONNECT shows label_infor_off and NO_DATA shows label_infor_off2, each hiding the
            // other label. Other values change nothing.
            switch (patern) {
            case NO_CONNECT:
                label_infor_off.Visible         = true;
                label_infor_off2.Visible        = false;
                break;
            case NO_DATA:
                label_infor_off.Visible         = false;
                label_infor_off2.Visible        = true;
                break;
            }
        }

        //---------------------------------------------
        // アクティベーションキーファイル書き込み
        //---------------------------------------------
        private bool KeyFile_writ() {
            // Writes the file named in textBox_Complete_file: the hard key code line, the
            // formatted ML_Ver_No text, then one line per grid row with that row's key. Returns
            // false if creating the folder or writing the file throws.
            bool ret = true;
            string dir = "";
            string WorkStrs = "";
            string Fname = textBox_Complete_file.Text;
            // The hard key code is left-padded with '0' to 28 characters, so "1234" becomes 24
            // zeros followed by "1234". PadLeft never truncates, so a longer value is written
            // whole.
            WorkStrs += textBox_Hard_Key_Cord.Text.PadLeft(28,'0') + CRLF;
            // The revision is parsed with '.' as the decimal separator whatever the current
            // culture. It is then printed by ToString("f2") with two decimals in the current
            // culture, so "3.1" becomes "3.10" where '.' is the separator.
            NumberFormatInfo NumberFormat = new NumberFormatInfo();
            NumberFormat.NumberDecimalSeparator = ".";
            double dValue = double.Parse(OPProperties.ConnectUnitProgRev, NumberFormat);
            WorkStrs += String.Format(ML_Ver_No, OPProperties.ConnectUnitProgSC, dValue.ToString("f2"));
            for (int i = 0; i < dataGridView_reg_PBX.RowCount; i++) {
                // Each key has its hyphens removed and ",," appended, so "AB12-CD34" is written as
                // "AB12CD34,," followed by CRLF.
                WorkStrs += dataGridView_reg_PBX["Key", i].Value.ToString().Replace("-", "") + ",," + CRLF;
            }
            try {
                dir = Path.GetDirectoryName(Fname);
                // The target folder is created when absent, so the default pbxfiles folder need
                // not exist beforehand.
                if (!Directory.Exists(dir)) Directory.CreateDirectory(dir);

                // FileMode.Create overwrites an existing file. Encoding.UTF8.GetBytes adds no
                // byte-order mark, so the file starts directly with the key code.
                using (FileStream ActKeyStream = new FileStream(Fname, FileMode.Create)) {
                    byte[] buffer = Encoding.UTF8.GetBytes(WorkStrs);
                    ActKeyStream.Write(buffer, 0, buffer.Length);

                    ActKeyStream.Close();
                }
            } catch {
                ret = false;
            }

            return ret;
        }

        //---------------------------------------------
        // 表示データを文字列に変換	提案
        //---------------------------------------------
        private string Byte_to_str(byte[] set_data, int start_point, int get_reng) {
            string ret = "";

            // Decodes get_reng bytes from start_point as UTF-8. Trim removes only whitespace, and
            // NUL is not whitespace, so zero padding stays in the result.
            ret = Encoding.UTF8.GetString(set_data, start_point, get_reng);
            
            return ret.Trim();
        }

        //---------------------------------------------
        // 表示データのデータ名を文字列に変換	提案
        //---------------------------------------------
        private string Byte_to_str_Scramble(byte[] set_data) {
            string ret = "";
            // Concatenates the six pieces at the SET_BYTE offsets into 20 bytes of text, removes
            // every NUL, and passes the rest to Scramble.SetScramble with true. If nothing is
            // left, for example when those bytes are all zero, it returns an empty string without
            // calling it.
            ret = Encoding.UTF8.GetString(set_data, SET_BYTE_1, 2);
            ret = ret + Encoding.UTF8.GetString(set_data, SET_BYTE_2, 4);
            ret = ret + Encoding.UTF8.GetString(set_data, SET_BYTE_3, 4);
            ret = ret + Encoding.UTF8.GetString(set_data, SET_BYTE_4, 4);
            ret = ret + Encoding.UTF8.GetString(set_data, SET_BYTE_5, 4);
            ret = ret + Encoding.UTF8.GetString(set_data, SET_BYTE_6, 2);
            string retS = ret.Replace("\0", "");
            if (retS.Length != 0) {
                return (Scramble.SetScramble(retS, true));
            }
            return "";
        }

        //---------------------------------------------
        // 表示データを文字列に変換	提案
        //---------------------------------------------
        private string Time_to_str(byte[] data, int start_p) {
            string ret;

            // Takes 12 characters from start_p at offsets 0-3, 4-5, 6-7, 8-9 and 10-11, trims
            // each, and joins them with '/', '/', ' ' and ':'. The "+ n - 4" arithmetic resolves
            // to offsets 4, 6, 8 and 10. Example: "abcdefghijkl" gives "abcd/ef/gh ij:kl".
            ret =   Byte_to_str(data, start_p, 4) + "/" +
                    Byte_to_str(data, start_p + 8 - 4, 2) + "/" +
                    Byte_to_str(data, start_p + 10 - 4, 2) + " " +
                    Byte_to_str(data, start_p + 12 - 4, 2) + ":" +
                    Byte_to_str(data, start_p + 14 - 4, 2);

            return ret;
        }

        /// <summary>
        /// Reply handler for a delete request. It maps the ErrCode of the first output entry to a
        /// message (4098 gives M009, 4097 gives E028, 4096 gives none, others give E029), then runs
        /// Delete_pbx_ret. The messages are raised only through Invoke, that is, only when called
        /// off the UI thread. Any exception inside is swallowed.
        /// </summary>
        private void Delete_pbx_data(CArgs args) {
            try {
                switch (((MAT.Cygnus.LISTREQUEST)args.Out[0]).ErrCode) {
                case 4098:
                    if (InvokeRequired) Invoke(new Messg_Delegate(comlng_Messg), new object[] { "M009", "" });
                    break;
                case 4097:
                    if (InvokeRequired) Invoke(new Messg_Delegate(comlng_Messg), new object[] { "E028", "" });
                    break;
                case 4096:
                    break;
                default:
                    if (InvokeRequired) Invoke(new Messg_Delegate(comlng_Messg), new object[] { "E029", "" });
                    break;
                }
                // Delete_pbx_ret works on controls, so it is marshaled with Invoke when called
                // from another thread and called directly otherwise.
                if (InvokeRequired) {
                    Invoke(new deleteDelegate(Delete_pbx_ret), new object[] { (LISTREQUEST)args.Out[0] });
                } else {
                    Delete_pbx_ret((LISTREQUEST)args.Out[0]);
                }
            } catch { }
        }

        /// <summary>
        /// Treats the delete as successful only when every entry in the reply has MSGCode 0, so an
        /// empty reply also counts as success. Success shows MS003 and loads the menu page, which
        /// re-enables the form through LoadPanel. Failure shows ES005 and only re-enables the form.
        /// </summary>
        public void Delete_pbx_ret(LISTREQUEST argList) {
            bool ret = true;
            // Stops if the form was disposed before the reply arrived, since its controls can no
            // longer be used.
            if (IsDisposed) return;
            foreach(CygnusFormat cf in argList) {
                if (cf.MSGCode != 0) {
                    ret = false;
                }
            }
            if (ret) {
                local_Messg("MS003", "");
                LoadPanel(LA_MENU);
            } else {
                local_Messg("ES005", "");
                Form_Dsp_Active(true);
            }
        }
#endregion
    }
}

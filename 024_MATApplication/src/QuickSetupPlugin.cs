/*
 * Holds the command codes, screen names and control fields of a multi-page settings form, and
 * turns the chosen settings into a confirmation report. html_writ builds an HTML page and a CSV
 * text from one builder per section (date/time, IP address, numbering plan, PKG, DtermIP). It
 * passes each builder a shared table header string, and each builder returns its own HTML and CSV
 * fragments through out parameters. The two files are written only when at least one HTML fragment
 * is non-empty, and the outcome is reported through a true/false result and a message.
 * CMD_data_setting passes a single LISTREQUEST through five setters in the same section order as
 * the report. Values for the date/time section come from row 0 of the Simlecom table in dtermSLT.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Windows.Forms;
using MAT.CustomControl;
using MAT.Interface;
using System.IO;
using MAT.Cygnus;

namespace MAT.Application
{
    public partial class QuickSetupPlugin : MATPluginForm, IParentEvent
    {
        #region CONST定義

        /// <summary>
        /// Evaluates to 1024 (8 × 128). It is public, unlike the other limits declared here, so
        /// code outside the class can read it.
        /// </summary>
        public const int DTERMIP_LOOP_COUNT = 8 * 128;
        private const int PKG_LOOP_COUNT = 18;
        private const int DTERMIP_SET_DEF = 16; // DtermificationIP設定定義値

        // データ最大数
        private const int MAX_LC = 8; //MAX LC 数
        private const int MAX_DLC = 9; //MAX DLC 数
        private const int MAX_TRK = 4; //MAX TRK 数
        private const int MAX_TRK_CARD_NO = 128;
        private const int TRK_STERT_NO = 0;  //トランク開始番号
        /// <summary>
        /// Evaluates to 511, one below 512. Read as an inclusive bound starting from TRK_STERT_NO
        /// (0), it spans 512 values.
        /// </summary>
        private const int TRK_MAX_LIMIT = 512 - 1;
        
        /// <summary>
        /// STL_STN and TRK_TRUNK both equal 4, so comparing a value against either constant matches
        /// the same number. Only the context of the comparison tells them apart.
        /// </summary>
        private const int STL_STN = 4;  //タイプ
        private const int DIP_STN = 2;  //タイプ
        private const int TRK_TRUNK = 4;  //タイプ
        
        /// <summary>
        /// TEL and TRK are 1 and 2, which overlap none of the other type codes except DIP_STN,
        /// which also equals 2.
        /// </summary>
        private const int TEL = 1;  //タイプ
        private const int TRK = 2;  //タイプ
        // ガイド メインメニュー
        const String MAINMENU         = "MainMenu";        // メインメニュー画面
        const String CLEARALL         = "ClearAll";        // ALL CLEAR 画面
        const String DATELANG         = "DateLang";        // 日付･時間/言語 画面        
        const String IPADDRESS        = "IPaddress";       // IP ADDRESS 画面
        const String NUMBERRINGPLAN   = "Numbering";       // ナンバリングプラン 画面
        const String STATION          = "Station";         // ステーション画面
        const String STATION_ZOOM     = "Station_zoon";    // ステーション画面（拡大）
        const String DTERMIP          = "DtermIP";         // DtermificationIP 画面
        const String TRUNK            = "Trunk";           // トランク画面
        const String TRUNK_ZOOM       = "Trunk_sub";       // トランク画面（拡大）
        const String COMPLETION       = "Completion";      // 完了画面
        const String COMPLETION_SUB   = "Completion_sub";  // 完了画面
        const String PKG_DATA         = "PKG";

        const String STATION_TYPE     = "DLC";  // 端末タイプ

        /// <summary>
        /// The values are declared in the order set, get, delete but numbered 2, 1, 3. Always refer
        /// to them by name rather than by their position in the list.
        /// </summary>
        private const int MODE_SET = 2;
        private const int MODE_GET = 1;
        private const int MODE_DEL = 3;

        private const String CMDYY_00 = "00";

        private const String CMD00_FD = "1";

        private const String CMD00_SD = "CCC";

        private const String CM_SD_CCC = "CCC";

        private const String CMDYY_EC = "EC6";
        private const String CMDEC_FD = "0";
        private const String CMDEC_SD = "0";

        private const String CMDYY_02 = "02";
        private const String CMD02_FD_1 = "0";
        private const String CMD02_FD_2 = "1";
        private const String CMD02_FD_3 = "2";

        /// <summary>
        /// Paired with CMD02_FD_PC in html_time to form the clock row of the report. That row
        /// leaves the SD and ED columns empty and carries only a message.
        /// </summary>
        private const String CMDYY_TIME = "@TIME";//ダミーCM番号
        private const String CMD02_FD_PC = "PC";

        /// <summary>
        /// CMYY and FD of the report row whose SD is the LCDLanguage value from Simlecom row 0.
        /// html_time emits this row whenever the date/time section is included at all.
        /// </summary>
        private const String CMDYY_04 = "0400";
        private const String CMD04_FD = "00";

        /// <summary>
        /// CMYY and FD of the row that carries systemLevelDiagram. html_time adds this row only
        /// when the resource MARKET equals "ja".
        /// </summary>
        private const String CMDYY_08 = "08";
        private const String CMD08_FD = "739";

        private const String CMDYY_0A = "0A001";

        private const String CMD0A_FD_1 = "01";
        private const String CMD0A_FD_2 = "02";
        private const String CMD0A_FD_3 = "03";

        private const String CMDYY_0B = "0B001";
        private const String CMD0B_FD_1 = "00";
        private const String CMD0B_FD_2 = "01";
        private const String CMD0B_FD_3 = "02";

        private const String CMDYY_0B1 = "0B101";
        private const String CMDYY_0B2 = "0B201";
        private const String CMD0B_FD_10 = "10";
        private const String CMD0B_FD_20 = "20";
        private const String CMD0B_FD_21 = "21";
        private const String CMD0B_FD_22 = "22";
        private const String CMD0B_FD_23 = "23";
        private const String CMD0B_FD_24 = "24";
        private const String CMD0B_FD_25 = "25";
        private const String CMD0B_FD_26 = "26";

        private const String CMDYY_20 = "200";
        private const String CMDYY_050 = "050";
        private const String CMDYY_051 = "051";
        private const String CMDYY_10 = "1000";
        private const String CMDYY_10_ip = "1001";

        private const String CMDYY_12_01 = "1201";
        private const String CMDYY_12_02 = "1202";
        private const String CMDYY_12_04 = "1204";
        private const String CMDYY_12_07 = "1207";
        private const String CMDYY_770 = "770";
        private const String CMDYY_771 = "771";

        private const String CMDYY_30_1 = "3000";
        private const String CMDYY_30_2 = "3001";
        private const String CMDYY_35 = "35";

        //HTMLファイル出力で使用
        private String CurrentDIR;
        private CardConfigControl HTMLcontrol;  

        public DataView PKG;      
        public DataView SLTV;
        public DataView TRKV;

        // 各画面のデフォルト行数（前画面で行数を１つ追加して次画面に渡す為）
        public int get_row;
        public String Pag_name;

        public Panel NowPagePanel;
        private String reqId;
        


        #endregion

        #region コントロール

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Panel panel_menu;
        private System.Windows.Forms.Label label_menu_8;
        private System.Windows.Forms.Label label_menu_7;
        private System.Windows.Forms.Label label_menu_6;
        private System.Windows.Forms.Label label_menu_5;
        private System.Windows.Forms.Label label_menu_4;
        private System.Windows.Forms.Label label_menu_3;
        private System.Windows.Forms.Label label_menu_2;
        private System.Windows.Forms.Button button_Menu_Completion;
        private System.Windows.Forms.Button button_Menu_Trunk;
        private System.Windows.Forms.Button button_Menu_DtermIP;
        private System.Windows.Forms.Button button_Menu_Dtation;
        private System.Windows.Forms.Button button_Menu_Number;
        private System.Windows.Forms.Button button_Menu_IPAdd;
        private System.Windows.Forms.Button button_Menu_Date;
        private System.Windows.Forms.Button button_Menu_Clear;
        private System.Windows.Forms.Label label_menu_1;
        private System.Windows.Forms.Label label_menu_SUB;
        private System.Windows.Forms.Label label_menu_taitol;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Panel panel_AllClear;
        private System.Windows.Forms.Label label_AllClear_taitol;
        private System.Windows.Forms.Button button_AllClear_Cancel;
        private System.Windows.Forms.Label label_AllClear_2;
        private System.Windows.Forms.Button button_AllClear_Clear;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Panel panel_DateTime;
        private System.Windows.Forms.Button button_DtaeTime_Cancel;
        private System.Windows.Forms.Button button_DtaeTime_OK;
        private System.Windows.Forms.Label label_DateTime_6;
        private System.Windows.Forms.TextBox textBox_DateTime_2;
        private System.Windows.Forms.TextBox textBox_DateTime_1;
        private System.Windows.Forms.Label label_DateTime_4;
        private System.Windows.Forms.Label label_DateTime_3;
        private System.Windows.Forms.Label label_DateTime_2;
        private System.Windows.Forms.Label label_DateTime_1;
        private System.Windows.Forms.CheckBox checkBox_DateTime_1;
        private System.Windows.Forms.Label label_DateTime_taitol;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.Panel panel_IPAdd;
        private System.Windows.Forms.Label label_IPAdd_6_1;
        private System.Windows.Forms.Label label_IPAdd_2_1;
        private System.Windows.Forms.Button button_IPAdd_Cancel;
        private System.Windows.Forms.Button button_IPAdd_OK;
        private System.Windows.Forms.Label label_IPAdd_6;
        private System.Windows.Forms.Label label_IPAdd_5;
        private System.Windows.Forms.Label label_IPAdd_4;
        private System.Windows.Forms.Label label_IPAdd_3;
        private System.Windows.Forms.Label label_IPAdd_2;
        private System.Windows.Forms.CheckBox checkBox_IPAdd_1;
        private System.Windows.Forms.Label label_IPAdd_1;
        private System.Windows.Forms.Label label_IPAdd_taitol;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.Panel panel_Number;
        private System.Windows.Forms.Button button_Number_Cancel;
        private System.Windows.Forms.Button button_Number_OK;
        private System.Windows.Forms.TextBox textBox_Number_4;
        private System.Windows.Forms.TextBox textBox_Number_3;
        private System.Windows.Forms.TextBox textBox_Number_2;
        private System.Windows.Forms.TextBox textBox_Number_1;
        private System.Windows.Forms.ComboBox comboBox_Number_4;
        private System.Windows.Forms.ComboBox comboBox_Number_3;
        private System.Windows.Forms.ComboBox comboBox_Number_2;
        private System.Windows.Forms.ComboBox comboBox_Number_1;
        private System.Windows.Forms.Label label_Number_5;
        private System.Windows.Forms.Label label_Number_4;
        private System.Windows.Forms.Label label_Number_3;
        private System.Windows.Forms.Label label_Number_2;
        private System.Windows.Forms.Label label_Number_1;
        private System.Windows.Forms.Label label_Number_taitol;
        private System.Windows.Forms.TabPage tabPage6;
        private System.Windows.Forms.Panel panel_Dtation;
        private System.Windows.Forms.Button button_Station_Cancel;
        private System.Windows.Forms.Button button_Station_OK;
        private System.Windows.Forms.Button button_Station_ZoomIn;
        private System.Windows.Forms.Label label_Dtation_1;
        private System.Windows.Forms.Label label_Dtation_taitol;
        private System.Windows.Forms.TabPage tabPage6_1;
        private System.Windows.Forms.Panel panel_Dtation_ZoomIn;
        private System.Windows.Forms.Button button_Station_sub_Cancel;
        private System.Windows.Forms.Button button_Station_sub_OK;
        private System.Windows.Forms.Button button_Station_sub_Clear;
        private System.Windows.Forms.Button button_Station_sub_FillIn;
        private System.Windows.Forms.DataGridView dataGridView_Dtation_ZoomIn_1;
        private System.Windows.Forms.TextBox textBox_Dtation_ZoomIn_3;
        private System.Windows.Forms.TextBox textBox_Dtation_ZoomIn_2;
        private System.Windows.Forms.TextBox textBox_Dtation_ZoomIn_1;
        private System.Windows.Forms.Label label_Dtation_ZoomIn_4;
        private System.Windows.Forms.Label label_Dtation_ZoomIn_3;
        private System.Windows.Forms.Label label_Dtation_ZoomIn_2;
        private System.Windows.Forms.Label label_Dtation_ZoomIn_1;
        private System.Windows.Forms.Label label_Dtation_ZoomIn_taitol;
        private System.Windows.Forms.TabPage tabPage7;
        private System.Windows.Forms.Panel panel_DtermIP;
        private System.Windows.Forms.Button button_DtermIP_Cancel;
        private System.Windows.Forms.Button button_DtermIP_OK;
        private System.Windows.Forms.Button button_DtermIP_Clear;
        private System.Windows.Forms.Button button_DtermIP_FillIn;
        private System.Windows.Forms.DataGridView dataGridView_DtermIP_1;
        private System.Windows.Forms.TextBox textBox_DtermIP_1;
        private System.Windows.Forms.Label label_DtermIP_2;
        private System.Windows.Forms.Label label_DtermIP_1;
        private System.Windows.Forms.Label label_DtermIP_taitol;
        private System.Windows.Forms.TabPage tabPage8;
        private System.Windows.Forms.Panel panel_Trunk;
        private System.Windows.Forms.Button button_Trunk_Cancel;
        private System.Windows.Forms.Button button_Trunk_OK;
        private System.Windows.Forms.Button button_Trunk_ZoomIn;
        private System.Windows.Forms.Label label_Trunk_1;
        private System.Windows.Forms.Label label_Trunk_taitol;
        private System.Windows.Forms.TabPage tabPage8_1;
        private System.Windows.Forms.Panel panel_Trunk_ZoomIn;
        private System.Windows.Forms.Button button_Trunk_Sub_Cancel;
        private System.Windows.Forms.Button button_Trunk_Sub_OK;
        private System.Windows.Forms.Button button_Trunk_Sub_Clear;
        private System.Windows.Forms.Button button_Trunk_Sub_FillIn;
        private System.Windows.Forms.DataGridView dataGridView_Trunk_ZoomIn_1;
        private System.Windows.Forms.TextBox textBox_Trunk_ZoomIn_2;
        private System.Windows.Forms.TextBox textBox_Trunk_ZoomIn_1;
        private System.Windows.Forms.Label label_Trunk_ZoomIn_3;
        private System.Windows.Forms.Label label_Trunk_ZoomIn_2;
        private System.Windows.Forms.Label label_Trunk_ZoomIn_1;
        private System.Windows.Forms.Label label_Trunk_ZoomIn_taitol;
        private System.Windows.Forms.TabPage tabPage9;
        private System.Windows.Forms.Panel panel_Completion;
        private System.Windows.Forms.LinkLabel label_Completion_3;
        private System.Windows.Forms.Button button_Completion_Cancel;
        private System.Windows.Forms.Button button_Completion_Write;
        private System.Windows.Forms.Button button_Completion_Confirm;
        private System.Windows.Forms.Label label_Completion_2;
        private System.Windows.Forms.Label label_Completion_1;
        private System.Windows.Forms.Label label_Completion_taitol;
        private System.Windows.Forms.TabPage tabPage9_1;
        private System.Windows.Forms.Panel panel_Completion_Write;
        private System.Windows.Forms.Label label_Completion_Write_3;
        private System.Windows.Forms.LinkLabel label_Completion_Write_2_1;
        private System.Windows.Forms.Label label_Completion_Write_2;
        private System.Windows.Forms.LinkLabel label_Completion_Write_1_1;
        private System.Windows.Forms.Button button_Completion_Write_OK;
        private System.Windows.Forms.Label label_Completion_Write_1;
        private System.Windows.Forms.Label label_Completion_Write_taitol;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.WebBrowser webBrowser_Dtation;
        private System.Windows.Forms.WebBrowser webBrowser_Trunk;
        private System.Windows.Forms.Label label_AllClear_1;
        private System.Windows.Forms.Label label_DateTime_5;
        private System.Windows.Forms.Label label_Dtation_2;
        private System.Windows.Forms.Label label_DtermIP_3;
        private System.Windows.Forms.Label label_Trunk_2;
        private System.Windows.Forms.BindingSource rFCDispBindingSource2;
        private System.Windows.Forms.ComboBox comboBox_DateTime_1;
        private System.Windows.Forms.BindingSource resdspBindingSource;
        private System.Windows.Forms.BindingSource stationBindingSource;
        private System.Windows.Forms.BindingSource stationBindingSource1;
        private System.Windows.Forms.Label label_menu_R8;
        private System.Windows.Forms.Label label_menu_R7;
        private System.Windows.Forms.Label label_menu_R6;
        private System.Windows.Forms.Label label_menu_R5;
        private System.Windows.Forms.Label label_menu_R4;
        private System.Windows.Forms.Label label_menu_R3;
        /// <summary>
        /// Its Tag must hold a boxed Boolean, because html_time casts it directly to decide whether
        /// the date/time section appears in the report. Unboxing a null Tag throws, so the Tag has
        /// to be set before html_writ runs.
        /// </summary>
        private System.Windows.Forms.Label label_menu_R2;
        private System.Windows.Forms.Label label_menu_R1;
        private System.Windows.Forms.BindingSource bindingSource1;
        private System.Windows.Forms.BindingSource bindingSource2;
        private System.Windows.Forms.BindingSource officeDatastlBindingSource;
        private System.Windows.Forms.BindingSource officedatatrkBindingSource;
        private System.Windows.Forms.TextBox textBox_SYS_IPAdd;
        private System.Windows.Forms.TextBox textBox_SYS_Dgw;
        private System.Windows.Forms.TextBox textBox_SYS_Snmk;
        private System.Windows.Forms.TextBox textBox_RTP_IPAdd;
        private System.Windows.Forms.TextBox textBox_RTP_Snmk;
        private System.Windows.Forms.TextBox textBox_RTP_Dgw;
        private System.Windows.Forms.DataGridViewTextBoxColumn unitDataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn slotNoDataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn pKGDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn linCountDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewComboBoxColumn sTLTRKDataGridViewTextBoxColumn;
        /// <summary>
        /// The dataset whose Simlecom table supplies the values html_time reports. The code reads
        /// row 0 of that table directly by column name.
        /// </summary>
        private DtermSLT dtermSLT;
        private System.Windows.Forms.BindingSource rFCDispBindingSource1;
        private System.Windows.Forms.DataGridViewTextBoxColumn TUnit;
        private System.Windows.Forms.DataGridViewTextBoxColumn TSlotNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn TCKTNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn TLEN;
        private System.Windows.Forms.DataGridViewTextBoxColumn TTrunk;
        private System.Windows.Forms.DataGridViewComboBoxColumn TRT;
        private System.Windows.Forms.DataGridViewComboBoxColumn TTN;
        private System.Windows.Forms.PictureBox picWarningRight;
        private System.Windows.Forms.Label label_Completion_Write_4;
        private System.Windows.Forms.DataGridViewTextBoxColumn IDtermIPNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn ILEN;
        private System.Windows.Forms.DataGridViewTextBoxColumn ISTN;
        private System.Windows.Forms.DataGridViewComboBoxColumn ITN;
        private System.Windows.Forms.DataGridViewComboBoxColumn IRFCD;
        private System.Windows.Forms.DataGridViewComboBoxColumn IRFCN;
        private System.Windows.Forms.DataGridViewComboBoxColumn ISFCA;
        private System.Windows.Forms.DataGridViewComboBoxColumn ISFCB;
        private System.Windows.Forms.DataGridViewComboBoxColumn ISFCC;
        private System.Windows.Forms.DataGridViewTextBoxColumn INameDisplay;
        private System.Windows.Forms.Button button_IPAdd_Auto;
        private System.Windows.Forms.ComboBox comboBox_IPAdd_1;
        private System.Windows.Forms.TextBox textBox_Dvoipc_IPAdd_8;
        private System.Windows.Forms.TextBox textBox_Dvoipc_IPAdd_7;
        private System.Windows.Forms.TextBox textBox_Dvoipc_IPAdd_6;
        private System.Windows.Forms.TextBox textBox_Dvoipc_IPAdd_5;
        private System.Windows.Forms.TextBox textBox_Dvoipc_IPAdd_4;
        private System.Windows.Forms.TextBox textBox_Dvoipc_IPAdd_3;
        private System.Windows.Forms.TextBox textBox_Dvoipc_IPAdd_2;
        private System.Windows.Forms.TextBox textBox_Dvoipc_IPAdd_1;
        private System.Windows.Forms.Label label_IPAdd_10;
        private System.Windows.Forms.Label label_IPAdd_21;
        private System.Windows.Forms.Label label_IPAdd_20;
        private System.Windows.Forms.Label label_IPAdd_19;
        private System.Windows.Forms.Label label_IPAdd_18;
        private System.Windows.Forms.Label label_IPAdd_17;
        private System.Windows.Forms.Label label_IPAdd_16;
        private System.Windows.Forms.Label label_IPAdd_15;
        private System.Windows.Forms.Label label_IPAdd_14;
        private System.Windows.Forms.Label label_IPAdd_9;
        private System.Windows.Forms.Label label_IPAdd_8;
        private System.Windows.Forms.Label label_IPAdd_7;
        private System.Windows.Forms.Label label_IPAdd_11;
        private System.Windows.Forms.Button button_IPAdd_Clear;
        private System.Windows.Forms.Label label_IPAdd_22;
        private System.Windows.Forms.PictureBox pictureBox_menu_1;
        private System.Windows.Forms.DataGridViewTextBoxColumn SUnit;
        private System.Windows.Forms.DataGridViewTextBoxColumn SSlotNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn SCKTNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn SLEN;
        private System.Windows.Forms.DataGridViewTextBoxColumn SSTN;
        private System.Windows.Forms.DataGridViewComboBoxColumn STN;
        private System.Windows.Forms.DataGridViewComboBoxColumn SRFCD;
        private System.Windows.Forms.DataGridViewComboBoxColumn SRFCN;
        private System.Windows.Forms.DataGridViewComboBoxColumn SSFCA;
        private System.Windows.Forms.DataGridViewComboBoxColumn SSFCB;
        private System.Windows.Forms.DataGridViewComboBoxColumn SSFCC;
        private System.Windows.Forms.DataGridViewTextBoxColumn SNameDisplay;
        private System.Windows.Forms.Label label_Trunk_ZoomIn_4;
        private System.Windows.Forms.ComboBox comboBox_Trunk_ZoomIn_1;
        private System.Windows.Forms.LinkLabel label_Completion_5;
        private System.Windows.Forms.Label label_Completion_4;
        private System.Windows.Forms.Label label_Level;
        private System.Windows.Forms.Label lbl_level_2;
        private System.Windows.Forms.CheckBox checkBox_LevelDiagram;

        #endregion

        /// <summary>
        /// ファイル出力
        /// </summary>
        private Boolean html_writ()
        {
            // パス
            String c_D_SYSTEM = CurrentDIR + SystemDataDIR;
            // ファイル名
            String c_path = c_D_SYSTEM + ConfirmFileName;
            // ファイル名
            String c_path1 = c_D_SYSTEM + ConfirmCsvFileName;


            // Both paths are shown on the completion page before anything is written. They
            // therefore stay displayed even when writing fails or there is no data to write.
            label_Completion_3.Text = c_path;
            label_Completion_5.Text = c_path1;
            // Captured once for the header row. String concatenation formats it using the current
            // culture.
            DateTime now = System.DateTime.Now;

            // Always returns a complete style element, even when neither CSS file could be read,
            // so the header never lacks the tag.
            String cssTag = CreateHTMLStyle();
            // Opens the page with the style block, a UTF-8 meta tag, a one-cell title table
            // holding the form's Text, and a grid pairing resource labels T0012 and T0014 with the
            // connected account and the capture time. The grid is left open on purpose: the next
            // "</table>", from Html_Str or Html_T2, closes it.
            String Html_T1 = "<html>" +
                                "<head>" +
                                       cssTag +
                                "<META http-equiv=Content-Type " + "content=\"text/html; charset=utf-8\">" +
                                "</head>" +
                                "<body>" +
                                    "<p>" +
                                        "<table class=title border=1><tr><td colspan=2>" + this.Text + "</td></tr></table>" +
                                        "</br>" +
                                        "<table class=\"grid\">" +
                                            "<tr>" +
                                                "<td>" +
                                                    MAT.Application.Properties.Resources.T0012 +
                                                "</td>" +
                                                "<td>" +
                                                    NORREVO.OPProperties.ConnectAccount +
                                                "</td>" +
                                            "</tr>" +
                                            "<tr>" +
                                                "<td>" +
                                                    MAT.Application.Properties.Resources.T0014 +
                                                "</td>" +
                                                "<td>" +
                                                    now +
                                                "</td>";



            // Closes whichever table is still open, then the body and the document. It is appended
            // after every section fragment.
            String Html_T2 = "</table>" +
                             "<br>" +
                               "</body>" +
                              "</html>";

            // Section header passed to each builder. It closes the previous table, draws a
            // 600-pixel rule and opens a new grid whose header row names the CMYY, FD, SD, ED and
            // Message columns. html_time prepends it only when it emits rows, so a section with
            // content gets its own table and a skipped section adds nothing.
            String Html_Str = "</table>" +
                              "<br>" +
                                "<hr align=left width=600 size=1>" +
                              "<br>" +
                              "<table class=\"grid\">" +
                                "<tr>" +
                                    "<th>" + "CMYY" + "</th>" +
                                    "<th>" + "FD" + "</th>" +
                                    "<th>" + "SD" + "</th>" +
                                    "<th>" + "ED" + "</th>" +
                                    "<th>" + "Message" + "</th>" +
                               "</tr>";
            // Collects each section's CSV fragment in the same order as the HTML. Nothing besides
            // those fragments is added to it here, so it gets no header or footer of its own.
            String Html_Csv_Str = "";
            // 日付時間/言語
            String Dtime_HTML = "";
            String Dtime_CSV = "";
            // html_time sets both outputs to empty strings before anything else, so a section with
            // nothing to report contributes empty strings rather than null. The Length checks
            // below rely on that.
            html_time(Html_Str, out Dtime_HTML, out Dtime_CSV);
            Html_Csv_Str += Dtime_CSV;

            // IPアドレス
            String Ipadd_HTML = "";
            String Ipadd_CSV = "";
            html_ipadd(Html_Str, out Ipadd_HTML, out Ipadd_CSV);
            Html_Csv_Str += Ipadd_CSV;

            // ナンバリングプラン
            String Plan_HTML = "";
            String Plan_CSV = "";
            html_plan(Html_Str, out Plan_HTML, out Plan_CSV);
            Html_Csv_Str += Plan_CSV;

            // TLP収容特電回線
            String PKG_HTML = "";
            String PKG_CSV = "";
            html_PKG(Html_Str, out PKG_HTML, out PKG_CSV);
            Html_Csv_Str += PKG_CSV;

            // DtermificationIP設定
            String DtermIP_HTML = "";
            String DtermIP_CSV = "";
            // Sections are collected in the order date/time, IP address, numbering plan, PKG,
            // DtermIP, and the write below concatenates the HTML in that same order.
            html_ip(Html_Str, out DtermIP_HTML, out DtermIP_CSV);
            Html_Csv_Str += DtermIP_CSV;


            // データが存在しない場合、ファイルを作成しない
            if ((Ipadd_HTML.Length != 0) || (Plan_HTML.Length != 0) ||
                (PKG_HTML.Length != 0) || (DtermIP_HTML.Length != 0) ||
                (Dtime_HTML.Length != 0))
            {
                // Only the HTML fragments decide whether files are written; the CSV text is never
                // checked. Example: if only Dtime_HTML is non-empty, both files are written, and
                // the CSV holds whatever Dtime_CSV returned, even if that is empty.
                StreamWriter sw = null;
                try
                {
                    // フォルダが存在しなければ作成する
                    if (!Directory.Exists(c_D_SYSTEM)) Directory.CreateDirectory(c_D_SYSTEM);

                    // Creates or truncates the file, since append is false. It uses UTF-8 to match
                    // the charset declared in the meta tag of Html_T1.
                    using (sw = new StreamWriter(c_path, false, System.Text.Encoding.GetEncoding("utf-8")))
                    {
                        // Header, sections and closing markup go out as one string, so this
                        // concatenation alone fixes the order of sections on the page.
                        sw.Write(Html_T1 + Dtime_HTML + Ipadd_HTML + Plan_HTML + PKG_HTML + DtermIP_HTML + Html_T2);
                        sw.Write(sw.NewLine);
                        sw.Write(sw.NewLine);
                    }
                }
                catch
                {
                    // 書込失敗メッセージ表示
                    comlng_Messg("E014", "");
                    // Returning here skips the CSV write, so the CSV file from any earlier run is
                    // left untouched while the HTML file may be partly written.
                    return (false);
                }
                finally
                {
                    if (sw != null) sw.Close();
                }


                try
                {
                    // The CSV is written as UTF-16 (Encoding.Unicode), unlike the UTF-8 HTML. It
                    // also replaces any existing file rather than appending.
                    using (sw = new StreamWriter(c_path1, false, System.Text.Encoding.Unicode))
                    {
                        sw.Write(Html_Csv_Str);
                    }
                }
                catch
                {
                    // 書込失敗メッセージ表示
                    comlng_Messg("E014", "");
                    // Reached only after the HTML file has already been written, so a false result
                    // here can leave a fresh HTML file beside an old or partly written CSV.
                    return (false);
                }
                finally
                {
                    if (sw != null) sw.Close();
                }


            }
            else
            {
                // 出力データが存在しません。メッセージ表示
                local_Messg("SS004", "");
                // No section produced HTML, so neither file is touched. The caller gets the same
                // false it gets on a write failure, so false alone does not tell the two cases
                // apart; only the message shown differs.
                return (false);
            }

            // True only when both the HTML and the CSV file were written without an exception.
            return (true);
        }

        /// <summary>
        /// Builds a single style element from two CSS files found under CurrentDIR + cssFileDIR.
        /// Their contents are placed, one after the other, between the "&lt;!--" and "--&gt;"
        /// markers inside the tag.
        /// </summary>
        private String CreateHTMLStyle()
        {
            String cssTag = "<style TYPE='text/css'><!--";
            try
            {
                // Each file is read in its own try block, so a missing or unreadable first file
                // does not stop the second from being added. If both reads fail, the result is a
                // style element with empty content.
                using (StreamReader us = new StreamReader(CurrentDIR + cssFileDIR + Html_css_f1))
                {
                    cssTag = cssTag + us.ReadToEnd();
                }
            }
            catch
            {
                // NOP
            }

            try
            {
                using (StreamReader us = new StreamReader(CurrentDIR + cssFileDIR + Html_css_f2))
                {
                    cssTag = cssTag + us.ReadToEnd();
                }
            }
            catch
            {
                // NOP
            }
 
            // The closing markers are appended even when no file was read, so the returned tag
            // always pairs the opening "<!--" with "-->".
            cssTag = cssTag + "--></style>";
            return cssTag;
        }


        #region CMD設定(DetgwayData取込)

        /// <summary>
        /// CMD設定値を書込み準備
        /// </summary> 
        private void CMD_data_setting(LISTREQUEST QS_PBX_set_data)
        {
            // All five setters receive the same LISTREQUEST in the order date/time, IP address,
            // numbering plan, PKG, DtermIP. That is the same section order html_writ uses for the
            // report.
            CMD_Timedata_setting(QS_PBX_set_data);      // 日付時間情報
            CMD_Ipadddata_setting(QS_PBX_set_data);     // IPアドレス情報
            CMD_Plandata_setting(QS_PBX_set_data);      // ナンバリングプラン情報
            CMD_PKGdata_setting(QS_PBX_set_data);             // 端末情報 
            CMD_DtermIPdata_setting(QS_PBX_set_data);   // DtermificationIP情報
        }

        /// <summary>
        /// Builds the date/time and language section. HTML and CSV stay empty unless
        /// label_menu_R2.Tag is true. When it is, the HTML starts with titl and gets up to three
        /// rows, and the CSV gets the same rows in CSV_MSG_SET form without titl.
        /// </summary>
        private void html_time(String titl, out String HTML_string, out String CSV_string)
        {
            HTML_string = "";
            CSV_string = "";
            // Resource text used only in the Message column of the clock row; the other rows leave
            // Message empty.
            String T5009 = MAT.Application.Properties.Resources.SS005;

            // Example: Tag true, TimeFlag "1", LCDLanguage "2", MARKET not "ja" gives titl plus
            // two rows, @TIME/PC with the SS005 message and 0400/00/2. With MARKET "ja" a third
            // row, 08/739 with systemLevelDiagram as SD, follows.
            if ((Boolean)label_menu_R2.Tag)
            {
                // titl goes only into the HTML; the CSV fragment never receives a section header.
                HTML_string = titl;
                // Only row 0 of Simlecom is read, so the table must hold at least one row. When
                // TimeFlag is exactly "1", the clock line is emitted.
                if (dtermSLT.Simlecom.Rows[0]["TimeFlag"].ToString().Equals("1"))
                {
                    // Arguments follow the header column order CMYY, FD, SD, ED, Message. This row
                    // fills only CMYY, FD and Message.
                    HTML_string = HTML_string + String.Format(MSG_SET, CMDYY_TIME, CMD02_FD_PC, "", "", T5009);
                    CSV_string = CSV_string + String.Format(CSV_MSG_SET, CMDYY_TIME, CMD02_FD_PC, "", "", T5009);
                }

                // Emitted whenever the section is included, whatever TimeFlag holds. A DBNull
                // LCDLanguage yields an empty SD, since DBNull.ToString returns an empty string.
                HTML_string = HTML_string + String.Format(MSG_SET, CMDYY_04, CMD04_FD, dtermSLT.Simlecom.Rows[0]["LCDLanguage"].ToString(), "", "");
                CSV_string = CSV_string + String.Format(CSV_MSG_SET, CMDYY_04, CMD04_FD, dtermSLT.Simlecom.Rows[0]["LCDLanguage"].ToString(), "", "");

                // String.Equals here is ordinal and case-sensitive, so only the exact resource
                // value "ja" adds the row.
                if (MAT.Application.Properties.Resources.MARKET.Equals("ja"))
                {
                    // When MARKET is "ja", Simlecom must have a systemLevelDiagram column;
                    // indexing a DataRow by a column name that does not exist throws.
                    HTML_string = HTML_string + String.Format(MSG_SET, CMDYY_08, CMD08_FD, dtermSLT.Simlecom.Rows[0]["systemLevelDiagram"].ToString(), "", "");
                    CSV_string = CSV_string + String.Format(CSV_MSG_SET, CMDYY_08, CMD08_FD, dtermSLT.Simlecom.Rows[0]["systemLevelDiagram"].ToString(), "", "");
                }
            }
        }
	#endregion
    }

}

/*
 * Event handlers for the Quick Setup plugin form: they load and close the form, route key presses
 * to help, and move between panels through LoadPanel. Each setup panel's OK handler checks its
 * input, writes the values into row 0 of dtermSLT.Simlecom (and dtermSLT.DvoiPC for addresses),
 * commits that row with AcceptChanges, passes its main-menu label to label_dsp with true, and
 * returns to MAINMENU. The Station and Trunk panels commit or undo their pending edits through
 * DB_acc and DB_reje. FormClosing reads the menu labels' Tag values as bool flags before the form
 * may close. FormClosed clears the shared dtermSLT tables.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

using System.Data;
using MAT.CustomControl;
using NORREVO;
using NORREVO.Common;
using MAT.Interface;

namespace MAT.Application
{
    /// <summary>
    /// QuickSetup用のクラス（基底クラス：MATPluginForm）
    /// </summary>
    public partial class QuickSetupPlugin : MATPluginForm, IPlugin, IMATPluginBase, IParentEvent
    {
        /// <summary>
        /// SystemDataDIR
        /// </summary>
        private String SystemDataDIR = "\\pbxfiles";

        /// <summary>
        /// ファイル名　確定画面
        /// </summary>
        private String ConfirmFileName = "\\Quick-Setup-confirm.html";
        /// <summary>
        /// ファイル名　CSV
        /// </summary>
        private String ConfirmCsvFileName = "\\Quick-Setup-systemdata.csv";
        /// <summary>
        /// ファイル名　コンバート表
        /// </summary>
        private String ResultOKFileName = "\\Quick-Setup-result.csv";
        /// <summary>
        /// ファイル名　書込失敗リスト
        /// </summary>
        private String ResultNGFileName = "\\Quick-Setup-resultNG.csv";
        /// <summary>
        /// cssディレクトリ
        /// </summary>
        private String cssFileDIR = "\\html";
        /// <summary>
        /// CardConfig 読み込みcssファイル
        /// </summary>
        private String Html_css_f1 = "\\CardConfig.css";
        /// <summary>
        /// 共用 読み込みcssファイル
        /// </summary>
        private String Html_css_f2 = "\\PCPROStyle.css";

        /// <summary>
        /// 各プログラムでの相対パスセット
        /// ここは、SimpleSetupが起点なので、..は必要
        /// </summary>
        private string EachDIR = "..";

        /// <summary>
        /// 文字　赤色設定
        /// </summary>
        private Color SET_Color_Text_Red = Color.Red;
        /// <summary>
        /// 文字　黒色設定
        /// </summary>
        private Color SET_Color_Text_Blak = Color.Black;

        private String BK_jmp_f = "";
        /// <summary>
        /// Holds the STLTRK value ("LC" or another type) of the package row last opened by
        /// button_Station_ZoomIn_Click.
        /// </summary>
        private string Station_Type = "";

        /// <summary>
        /// Format string for one HTML table row of five cells, filled by String.Format with
        /// arguments {0} to {4}.
        /// </summary>
        private string MSG_SET = "<tr><td>{0}</a></td><td>{1}</td><td>{2}</td><td>{3}</td><td>{4}</td></tr>";

        /// <summary>
        /// Format string for one CSV line of five double-quoted fields, ended by a newline.
        /// </summary>
        private string CSV_MSG_SET = "\"{0}\",\"{1}\",\"{2}\",\"{3}\",\"{4}\"\n";
        /// <summary>
        /// 共通 サブネットマスク
        /// </summary>
        private String SMDEFAULT = "255.255.255.0";

        /// <summary>
        /// 共通 サブネットマスク
        /// </summary>
        private String SM2DEFAULT = "255.255.0.0";

        /// <summary>
        /// 共通 DGW
        /// </summary>
        private String IPDEFAULT = "192.168.1.1";

        /// <summary>
        /// 共通 VoIP IP
        /// </summary>
        private String VoIPDEFAULT = "172.16.1.1";

        /// <summary>
        /// 共通 RTP IP
        /// </summary>
        private String RTPDEFAULT = "172.16.1.2";

        /// <summary>
        /// 共通 言語
        /// </summary>
        private String D_LANGUAGE = "31";

        /// <summary>
        /// 共通 1Digits
        /// </summary>
        private string D_STN_DIGITS1 = "804";
        /// <summary>
        /// 共通 2Digits
        /// </summary>
        private string D_STN_DIGITS2 = "804";

        /// <summary>
        /// 国内トランクグループ番号
        /// </summary>
        private String D_TRUNK1 = "01";

        /// <summary>
        /// 電話局グループ
        /// </summary>
        private String D_TRUNK2 = "02";

        /// <summary>
        /// Unit
        /// </summary>
        private String D_UNIT = "01";

        /// <summary>
        /// Default values placed in each new station row that button_Station_ZoomIn_Click creates,
        /// in this column order after the station number: D_TN, D_RFC_D, D_RFC_N, D_SFC_A, D_SFC_B,
        /// D_SFC_C.
        /// </summary>
        private String D_TN = "01";
        private String D_RFC_D = "1";
        private String D_RFC_N = "1";
        private String D_SFC_A = "15";
        private String D_SFC_B = "15";
        private String D_SFC_C = "15";

        /// <summary>
        /// トランク　ルーティングNo
        /// </summary>
        private String D_TRK_RT = "01";
        /// <summary>
        /// トランク　ルーティング
        /// </summary>
        private String D_TRK_TN = "01";

        /// <summary>
        /// QuickSetupPlugin作成
        /// </summary>
        public QuickSetupPlugin()
        {
            // InitializeComponent creates the controls, so it must run before
            // SetInitializeControls touches them.
            InitializeComponent();

            // InitializeStatus is set to true only after both setup steps finish without throwing.
            SetInitializeControls();

            // -- 初期化完了 --
            InitializeStatus = true;
        }

        /// <summary>
        /// Turns on AutoSize for the title, menu and first labels of each panel, so the text can
        /// grow when the language changes. In the "ja" market it also shows the level-diagram
        /// controls. checkBox_LevelDiagram is read by the date/time OK handler.
        /// </summary>
        private void SetInitializeControls()
        {
            //画面の並びが崩れないよう（言語切替対応）
            label_AllClear_1.AutoSize = true;
            label_AllClear_taitol.AutoSize = true;
            label_Completion_taitol.AutoSize = true;
            label_Completion_Write_taitol.AutoSize = true;
            label_DateTime_5.AutoSize = true;
            label_DateTime_taitol.AutoSize = true;
            label_Dtation_1.AutoSize = true;
            label_Dtation_taitol.AutoSize = true;
            label_Dtation_ZoomIn_taitol.AutoSize = true;
            label_DtermIP_1.AutoSize = true;
            label_DtermIP_taitol.AutoSize = true;
            label_IPAdd_1.AutoSize = true;
            label_IPAdd_taitol.AutoSize = true;
            label_menu_R1.AutoSize = true;
            label_menu_R2.AutoSize = true;
            label_menu_R3.AutoSize = true;
            label_menu_R4.AutoSize = true;
            label_menu_R5.AutoSize = true;
            label_menu_R6.AutoSize = true;
            label_menu_R7.AutoSize = true;
            label_menu_R8.AutoSize = true;
            label_menu_taitol.AutoSize = true;
            label_Number_1.AutoSize = true;
            label_Number_taitol.AutoSize = true;
            label_Trunk_1.AutoSize = true;
            label_Trunk_taitol.AutoSize = true;
            label_Trunk_ZoomIn_taitol.AutoSize = true;

            //02-46-330,805で追加
            if (Properties.Resources.MARKET.Equals("ja"))
            {
                // These three controls are made visible only here and only when
                // Properties.Resources.MARKET equals "ja". In other markets they keep whatever
                // visibility the designer gave them.
                label_Level.Visible = true;
                lbl_level_2.Visible = true;
                checkBox_LevelDiagram.Visible = true;
            }
            
        }
        /// <summary>
        /// メッセージ表示
        /// </summary>
        /// <param name="set_data"></param>
        /// <returns></returns>
        public DialogResult local_Messg(String messg, String set_data)
        {
            // Every case below overwrites ret, so this starting value from the form's DialogResult
            // is never what the method returns.
            DialogResult ret = DialogResult;

            // Maps a message code to a resource text, its buttons and its icon, and returns the
            // user's answer. The YesNo codes (SS001, SS003, SS014) let a caller branch on
            // DialogResult.Yes. The OK-only codes return DialogResult.OK.
            switch (messg)
            {
                case "SS001":
                    //'全消去しますか？
                    ret = MessageBox.Show(this, Properties.Resources.SS001, Text,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    break;

                case "SS002":
                    //'ｼｽﾃﾑ全消去が正常に完了しました
                    ret = MessageBox.Show(this, Properties.Resources.SS002, Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk); ;
                    break;

                case "SS003":
                    //'確定しますか？
                    ret = MessageBox.Show(this, Properties.Resources.SS003, Text,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                    break;

                case "SS004":
                    //'変換処理 コンバート表を作成しました
                    ret = MessageBox.Show(this, Properties.Resources.SS004, Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    break;

                case "SS014":
                    //'内部回線(等)で使用されている内線番号(ダイヤル番号)を使用する場合は、
                    //メルコム接続定義で使用されている内線(ダイヤル番号)を変更してください

                    //'続行しますか？
                    ret = MessageBox.Show(this, Properties.Resources.SS014, Text,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                    break;
                    
                //'システムデータファイルの作成に失敗しました
                    case "ES001":
                        ret = MessageBox.Show(this, Properties.Resources.ES001, Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    break;
                case "ES002":
                    ret = MessageBox.Show(this, Properties.Resources.ES002, Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    break;
                case "ES003":
                    //HTML作成が失敗しました
                        ret = MessageBox.Show(this, Properties.Resources.ES003, Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    break;

                // An unrecognised code still shows a warning box, with the code quoted in the
                // text. The caller then gets DialogResult.OK instead of an exception.
                default:
                    ret = MessageBox.Show(this, "An unknown error = \"" + messg + "\"", Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Host message entry point. Only ShowToolTip does anything: it expects args.In[0] to hold
        /// a Boolean and passes it to ToolTip_Display. Active, JmpActive and ExeForConfirm are
        /// accepted and ignored.
        /// </summary>
        public void ProcMessage(Events.Plugin message, ref CArgs args)
        {
            switch (message) 
            {
                case MAT.Events.Plugin.ShowToolTip:
                    ToolTip_Display((Boolean)args.In[0]);
                    break;

                case MAT.Events.Plugin.Active:
                    break;

                case MAT.Events.Plugin.JmpActive:
                    break;

                case MAT.Events.Plugin.ExeForConfirm:
                    break;
            }
        }
        /// <summary>
        /// QuickSetupPlugin_Load
        /// </summary>
        private void QuickSetupPlugin_Load(Object sender, EventArgs e)
        {
            // Applies the tooltip setting from NORREVO.OPProperties.ToolTipActive before dsp_load
            // builds the opening display.
            ToolTip_Display(NORREVO.OPProperties.ToolTipActive);
            dsp_load();
        }
        /// <summary>
        /// QuickSetupPlugin_FormClosing
        /// </summary>
        private void QuickSetupPlugin_FormClosing(Object sender, FormClosingEventArgs e)
        {
            // These Tag values are cast to bool, so every label from R2 to R8 must hold a bool Tag
            // by the time the form closes. R2, R3, R4, R5 and R7 are the labels that the OK
            // handlers in this file pass to label_dsp with true.
            if ((bool)label_menu_R2.Tag || (bool)label_menu_R3.Tag || (bool)label_menu_R4.Tag
                || (bool)label_menu_R5.Tag || (bool)label_menu_R6.Tag || (bool)label_menu_R7.Tag
              || (bool)label_menu_R8.Tag)
            {
                // Closing is blocked only when at least one flag is true and the user answers No
                // to M014. Any other answer lets the form close.
                if (comlng_Messg("M014", "") == DialogResult.No)
                {
                    e.Cancel = true;
                }
            }
        }
        /// <summary>
        /// QuickSetupPlugin_FormClosed
        /// </summary>
        private void QuickSetupPlugin_FormClosed(Object sender, FormClosedEventArgs e)
        {
            // Empties five of the shared dtermSLT tables once the form has closed, so a new
            // session does not see rows left from this one.
            dtermSLT.officeData_stl.Clear();
            dtermSLT.officeData_DtermIP.Clear();
            dtermSLT.officedata_trk.Clear();
            dtermSLT.PKG.Clear();
            dtermSLT.Simlecom.Clear();
        }

        /// <summary>
        /// QuickSetupPlugin_KeyDown
        /// </summary>
        private void QuickSetupPlugin_KeyDown(Object sender, KeyEventArgs e)
        {
            // F1 opens help. Setting Handled stops the key from being processed any further by the
            // form.
            if (e.KeyCode == Keys.F1)
            {
                HelpDsply_set();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Gives F1 the same help action while the web browser control has focus, because the
        /// form's own KeyDown handler does not see that key then.
        /// </summary>
        private void webBrowser_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                HelpDsply_set();
            }
        }

        /// <summary>
        /// Opens help from the directory CurrentDIR plus the Help_Dir resource, at the topic named
        /// by Help_tag1.
        /// </summary>
        private void HelpDsply_set()
        {
            NORREVO.Common.Help.DisplayHelp( CurrentDIR + MAT.Application.Properties.Resources.Help_Dir,
                MAT.Application.Properties.Resources.Help_tag1);
        }

        /// <summary>
        /// Runs only while timer1 is enabled, which checkBox_DateTime_1_CheckedChanged controls;
        /// each tick refreshes the date and time shown.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            time_dsp();
        }

        /// <summary>
        /// One handler is shared by many buttons and chooses its action by the button's Name
        /// property, so renaming a button in the designer silently disconnects it from its case
        /// here.
        /// </summary>
        private void button_Click(object sender, EventArgs e)
        {
            Button button_nmae = (Button)sender;

            // Names with no matching case fall through and do nothing.
            switch (button_nmae.Name)
            {
                // These cancel buttons only switch back to the main menu; they do not call
                // DB_reje, unlike the Station, DtermIP and Trunk cancels below.
                case "button_AllClear_Cancel":
                case "button_DtaeTime_Cancel":
                case "button_IPAdd_Cancel":
                case "button_Number_Cancel":
                case "button_Completion_Cancel":
                    LoadPanel(MAINMENU);
                    break;

                case "button_Menu_Clear":
                    LoadPanel(CLEARALL);
                    break;

                case "button_Menu_Date":
                    LoadPanel(DATELANG);
                    break;

                case "button_Menu_IPAdd":
                    LoadPanel(IPADDRESS);
                    break;

                case "button_Menu_Number":
                    LoadPanel(NUMBERRINGPLAN);
                    break;

                case "button_Menu_Dtation":
                    LoadPanel(STATION);
                    break;

                case "button_Menu_DtermIP":
                    LoadPanel(DTERMIP);
                    break;

                case "button_Menu_Trunk":
                    LoadPanel(TRUNK);
                    break;

                case "button_Menu_Completion":
                    LoadPanel(COMPLETION);
                    break;

                case "button_AllClear_Clear":
                    // The all-clear runs only after the SS001 question is answered Yes.
                    if (local_Messg("SS001", "") == DialogResult.Yes)
                    {
                        // Disables the clear, cancel, confirm and write buttons before CM00_set
                        // runs. Nothing in this handler turns them back on.
                        button_Active_set(false);

                        CM00_set();
                    }
                    break;

                // The checkbox maps to TimeFlag as "1" when checked and "0" when not.
                case "button_DtaeTime_OK":
                    if (checkBox_DateTime_1.Checked)
                    {
                        dtermSLT.Simlecom.Rows[0]["TimeFlag"] = "1";
                    }
                    else
                    {
                        dtermSLT.Simlecom.Rows[0]["TimeFlag"] = "0";
                    }
                    //'LCD言語
                    dtermSLT.Simlecom.Rows[0]["LCDLanguage"] = comboBox_DateTime_1.SelectedValue;
                    // AcceptChanges commits TimeFlag and LCDLanguage. systemLevelDiagram is
                    // assigned after this call, so that one change stays pending on the row until
                    // the row's next AcceptChanges.
                    dtermSLT.Simlecom.Rows[0].AcceptChanges();

                    // The mapping is inverted: a checked box stores "0" and an unchecked box
                    // stores "1".
                    if (checkBox_LevelDiagram.Checked)
                    {
                        dtermSLT.Simlecom.Rows[0]["systemLevelDiagram"] = "0";
                    }
                    else
                    {
                        dtermSLT.Simlecom.Rows[0]["systemLevelDiagram"] = "1";
                    }

                    // Passing label_menu_R2 with true happens only on this OK path; Cancel returns
                    // to the menu without that call.
                    label_dsp(label_menu_R2, true);
                    LoadPanel(MAINMENU);
                    break;

                // Station OK commits both the package table edits (PKG_DATA) and the station edits
                // made in the zoom panel. Station cancel undoes both.
                case "button_Station_OK":
                    DB_acc(PKG_DATA);
                    DB_acc(STATION);
                    label_dsp(label_menu_R5, true);
                    LoadPanel(MAINMENU);
                    break;

                case "button_Station_Cancel":
                    DB_reje(PKG_DATA);
                    DB_reje(STATION);
                    LoadPanel(MAINMENU);
                    break;

                // Leaving the zoom sub-panel by cancel undoes only the STATION edits and returns
                // to the STATION panel. Package edits stay pending until Station OK or Cancel.
                case "button_Station_sub_Cancel":
                    DB_reje(STATION);
                    LoadPanel(STATION);
                    break;

                case "button_DtermIP_Cancel":
                    DB_reje(DTERMIP);
                    LoadPanel(MAINMENU);
                    break;

                // Trunk OK commits both the package edits and the trunk edits, then passes
                // label_menu_R7 to label_dsp.
                case "button_Trunk_OK":
                    DB_acc(PKG_DATA);
                    DB_acc(TRUNK);
                    label_dsp(label_menu_R7, true);
                    LoadPanel(MAINMENU);
                    break;

                case "button_Trunk_Cancel":
                    DB_reje(PKG_DATA);
                    DB_reje(TRUNK);
                    LoadPanel(MAINMENU);
                    break;

                // The trunk sub-panel's OK commits the TRUNK edits only when set_trk_chk passes.
                // Otherwise it shows E012 and stays on the sub-panel, so the user can correct the
                // values.
                case "button_Trunk_Sub_OK":
                    if (set_trk_chk())
                    {
                        DB_acc(TRUNK);
                        LoadPanel(TRUNK);
                    }
                    else
                    {
                        comlng_Messg("E012", "");
                    }
                    break;

                case "button_Trunk_Sub_Cancel":
                    DB_reje(TRUNK);
                    LoadPanel(TRUNK);
                    break;
            }
        }

        /// <summary>
        /// Sets the enabled state of the five buttons used on the all-clear and completion panels
        /// together.
        /// </summary>
        private void button_Active_set(Boolean mode)
        {
            button_AllClear_Cancel.Enabled = mode;
            button_AllClear_Clear.Enabled = mode;
            button_Completion_Confirm.Enabled = mode;
            button_Completion_Write.Enabled = mode;
            button_Completion_Cancel.Enabled = mode;
        }

        /// <summary>
        /// Shows the running clock when the box is checked and blanks the date/time text boxes when
        /// it is not. It enables or disables the four date/time labels to match.
        /// </summary>
        private void checkBox_DateTime_1_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox checkBox_nmae = (CheckBox)sender;
            Boolean exist_f = true;

            if (checkBox_nmae.Checked)
            {
                // time_dsp is called once straight away so the boxes are filled without waiting
                // for the first timer tick.
                timer1.Enabled = true;
                time_dsp();
                exist_f = true;
            }
            else
            {
                // Stopping the timer before clearing the boxes keeps a pending tick from writing
                // the time back into them.
                timer1.Enabled = false;
                textBox_DateTime_1.Text = "";
                textBox_DateTime_2.Text = "";
                exist_f = false;
            }

            label_DateTime_1.Enabled = exist_f;
            label_DateTime_2.Enabled = exist_f;
            label_DateTime_3.Enabled = exist_f;
            label_DateTime_4.Enabled = exist_f;
        }

        /// <summary>
        /// Checks the address panel in three stages before saving anything. First each non-empty
        /// box must be a valid IPv4 address. Then no two addresses may repeat. Then each adjacent
        /// pair of DvoiPC addresses goes through RepetitionChk_2set_nextno_chk. chk_f carries the
        /// result through every stage, so after a failure each later failure leaves focus where it
        /// is.
        /// </summary>
        private void button_IPAdd_OK_Click(object sender, EventArgs e)
        {
            Boolean chk_f = true;

            // Empty boxes are skipped, so blank addresses are accepted and saved as they are.
            if (textBox_SYS_IPAdd.Text.Trim().Length != 0)
            {
                chk_f = textBox_chk(textBox_SYS_IPAdd, chk_f);
            }
            if (textBox_SYS_Snmk.Text.Trim().Length != 0)
            {
                chk_f = textBox_chk(textBox_SYS_Snmk, chk_f);
            }
            if (textBox_SYS_Dgw.Text.Trim().Length != 0)
            {
                chk_f = textBox_chk(textBox_SYS_Dgw, chk_f);
            }

            if (textBox_RTP_IPAdd.Text.Trim().Length != 0)
            {
                chk_f = textBox_chk(textBox_RTP_IPAdd, chk_f);
            }
            if (textBox_RTP_Snmk.Text.Trim().Length != 0)
            {
                chk_f = textBox_chk(textBox_RTP_Snmk, chk_f);
            }
            if (textBox_RTP_Dgw.Text.Trim().Length != 0)
            {
                chk_f = textBox_chk(textBox_RTP_Dgw, chk_f);
            }

            // With the first channel entry (index 0) selected, all eight DvoiPC addresses are
            // cleared and never validated. They are then saved as empty strings below.
            if (comboBox_IPAdd_1.SelectedIndex == 0)
            {
                textBox_Dvoipc_IPAdd_1.Text = "";
                textBox_Dvoipc_IPAdd_2.Text = "";
                textBox_Dvoipc_IPAdd_3.Text = "";
                textBox_Dvoipc_IPAdd_4.Text = "";
                textBox_Dvoipc_IPAdd_5.Text = "";
                textBox_Dvoipc_IPAdd_6.Text = "";
                textBox_Dvoipc_IPAdd_7.Text = "";
                textBox_Dvoipc_IPAdd_8.Text = "";
            }
            else
            {
                if (textBox_Dvoipc_IPAdd_1.Text.Trim().Length != 0)
                {
                    chk_f = textBox_chk(textBox_Dvoipc_IPAdd_1, chk_f);
                }
                if (textBox_Dvoipc_IPAdd_2.Text.Trim().Length != 0)
                {
                    chk_f = textBox_chk(textBox_Dvoipc_IPAdd_2, chk_f);
                }
                if (textBox_Dvoipc_IPAdd_3.Text.Trim().Length != 0)
                {
                    chk_f = textBox_chk(textBox_Dvoipc_IPAdd_3, chk_f);
                }
                if (textBox_Dvoipc_IPAdd_4.Text.Trim().Length != 0)
                {
                    chk_f = textBox_chk(textBox_Dvoipc_IPAdd_4, chk_f);
                }
                if (textBox_Dvoipc_IPAdd_5.Text.Trim().Length != 0)
                {
                    chk_f = textBox_chk(textBox_Dvoipc_IPAdd_5, chk_f);
                }
                if (textBox_Dvoipc_IPAdd_6.Text.Trim().Length != 0)
                {
                    chk_f = textBox_chk(textBox_Dvoipc_IPAdd_6, chk_f);
                }
                if (textBox_Dvoipc_IPAdd_7.Text.Trim().Length != 0)
                {
                    chk_f = textBox_chk(textBox_Dvoipc_IPAdd_7, chk_f);
                }
                if (textBox_Dvoipc_IPAdd_8.Text.Trim().Length != 0)
                {
                    chk_f = textBox_chk(textBox_Dvoipc_IPAdd_8, chk_f);
                }
            }

            // The duplicate and pairwise checks run only if every address passed the format check,
            // so those checks only ever see normalised addresses.
            if (chk_f)
            {
                //'Repetition Chk IP1
                TextBox tb1 = new TextBox();
                TextBox tb2 = new TextBox();

                // First duplicate pass: the system IP is compared with the RTP IP and with each of
                // the eight DvoiPC addresses, passing true as the third argument. tb1 never
                // changes in this loop, so the tb1 == tb2 break is never taken.
                tb1 = textBox_SYS_IPAdd;
                for (int nm = 0; nm < 9; nm++)
                {
                    switch (nm)
                    {
                        case 0:
                            tb2 = textBox_RTP_IPAdd;
                            break;
                        case 1:
                            tb2 = textBox_Dvoipc_IPAdd_1;
                            break;
                        case 2:
                            tb2 = textBox_Dvoipc_IPAdd_2;
                            break;
                        case 3:
                            tb2 = textBox_Dvoipc_IPAdd_3;
                            break;
                        case 4:
                            tb2 = textBox_Dvoipc_IPAdd_4;
                            break;
                        case 5:
                            tb2 = textBox_Dvoipc_IPAdd_5;
                            break;
                        case 6:
                            tb2 = textBox_Dvoipc_IPAdd_6;
                            break;
                        case 7:
                            tb2 = textBox_Dvoipc_IPAdd_7;
                            break;
                        case 8:
                            tb2 = textBox_Dvoipc_IPAdd_8;
                            break;
                    }
                    if (tb1 == tb2)
                    {
                        break;
                    }
                    else if (!RepetitionChk_2set_IP(tb1, tb2, true))
                    {
                        if (chk_f)
                        {
                            tb1.Focus();
                            tb1.Select(tb1.Text.Length, 0);

                        }
                        chk_f = false;
                    }
                }
                //'Repetition Chk IP2
                for (int nm = 0; nm < 8; nm++)
                {
                    // Second duplicate pass: tb1 steps through the RTP address and then DvoiPC 1
                    // to 7, passing false as the third argument. It compares each against DvoiPC 8
                    // counting downward.
                    switch (nm)
                    {
                        case 0:
                            tb1 = textBox_RTP_IPAdd;
                            break;
                        case 1:
                            tb1 = textBox_Dvoipc_IPAdd_1;
                            break;
                        case 2:
                            tb1 = textBox_Dvoipc_IPAdd_2;
                            break;
                        case 3:
                            tb1 = textBox_Dvoipc_IPAdd_3;
                            break;
                        case 4:
                            tb1 = textBox_Dvoipc_IPAdd_4;
                            break;
                        case 5:
                            tb1 = textBox_Dvoipc_IPAdd_5;
                            break;
                        case 6:
                            tb1 = textBox_Dvoipc_IPAdd_6;
                            break;
                        case 7:
                            tb1 = textBox_Dvoipc_IPAdd_7;
                            break;
                    }

                    // Counting down from DvoiPC 8 stops when tb2 reaches tb1, so each pair is
                    // compared only once. For example, when tb1 is DvoiPC 3 it is compared with 8,
                    // 7, 6, 5 and 4, and then the loop breaks. When tb1 is the RTP box all eight
                    // are compared, because tb2 never equals it.
                    for (int nm1 = 0; nm1 < 8; nm1++)
                    {
                        switch (nm1)
                        {
                            case 0:
                                tb2 = textBox_Dvoipc_IPAdd_8;
                                break;
                            case 1:
                                tb2 = textBox_Dvoipc_IPAdd_7;
                                break;
                            case 2:
                                tb2 = textBox_Dvoipc_IPAdd_6;
                                break;
                            case 3:
                                tb2 = textBox_Dvoipc_IPAdd_5;
                                break;
                            case 4:
                                tb2 = textBox_Dvoipc_IPAdd_4;
                                break;
                            case 5:
                                tb2 = textBox_Dvoipc_IPAdd_3;
                                break;
                            case 6:
                                tb2 = textBox_Dvoipc_IPAdd_2;
                                break;
                            case 7:
                                tb2 = textBox_Dvoipc_IPAdd_1;
                                break;
                        }
                        if (tb1 == tb2)
                        {
                            break;
                        }
                        else if (!RepetitionChk_2set_IP(tb1, tb2, false))
                        {
                            // Only the first duplicate found moves focus, because chk_f is already
                            // false for any later ones.
                            if (chk_f)
                            {
                                tb1.Focus();
                                tb1.Select(tb1.Text.Length, 0);
                            }
                            chk_f = false;
                        }
                    }
                }
                //'Repetition Chk IP3
                chk_f = RepetitionChk_2set_nextno_chk(textBox_Dvoipc_IPAdd_1, textBox_Dvoipc_IPAdd_2, chk_f);

                //'Repetition Chk IP4
                chk_f = RepetitionChk_2set_nextno_chk(textBox_Dvoipc_IPAdd_2, textBox_Dvoipc_IPAdd_3, chk_f);

                //'Repetition Chk IP5
                chk_f = RepetitionChk_2set_nextno_chk(textBox_Dvoipc_IPAdd_3, textBox_Dvoipc_IPAdd_4, chk_f);

                //'Repetition Chk IP6
                chk_f = RepetitionChk_2set_nextno_chk(textBox_Dvoipc_IPAdd_4, textBox_Dvoipc_IPAdd_5, chk_f);

                //'Repetition Chk IP7
                chk_f = RepetitionChk_2set_nextno_chk(textBox_Dvoipc_IPAdd_5, textBox_Dvoipc_IPAdd_6, chk_f);

                //'Repetition Chk IP8
                chk_f = RepetitionChk_2set_nextno_chk(textBox_Dvoipc_IPAdd_6, textBox_Dvoipc_IPAdd_7, chk_f);

                //'Repetition Chk IP9
                chk_f = RepetitionChk_2set_nextno_chk(textBox_Dvoipc_IPAdd_7, textBox_Dvoipc_IPAdd_8, chk_f);

            }
            // This check runs after the pairwise checks for DvoiPC 1-2, 2-3 and so on up to 7-8
            // have updated chk_f. Nothing is written to the tables unless every stage passed;
            // otherwise E012 is shown and the panel stays open.
            if (chk_f)
            {
                //'Chk
                if (checkBox_IPAdd_1.Checked)
                {
                    // V4V6flag is "1" when checkBox_IPAdd_1 is checked, the same state that makes
                    // the labels show "(v6)".
                    dtermSLT.Simlecom.Rows[0]["V4V6flag"] = "1";
                }
                else
                {
                    dtermSLT.Simlecom.Rows[0]["V4V6flag"] = "0";
                }
                ;
                dtermSLT.Simlecom.Rows[0]["systemIP"] = textBox_SYS_IPAdd.Text;
                dtermSLT.Simlecom.Rows[0]["systemSM"] = textBox_SYS_Snmk.Text;
                dtermSLT.Simlecom.Rows[0]["systemDGW"] = textBox_SYS_Dgw.Text;
                dtermSLT.Simlecom.Rows[0]["RTPIP"] = textBox_RTP_IPAdd.Text;
                dtermSLT.Simlecom.Rows[0]["RTPSM"] = textBox_RTP_Snmk.Text;
                dtermSLT.Simlecom.Rows[0]["RTPDGW"] = textBox_RTP_Dgw.Text;

                dtermSLT.Simlecom.Rows[0].AcceptChanges();

                // Each of IP1 to IP8 receives the box text as normalised by textBox_chk, or an
                // empty string when blank or cleared above.
                dtermSLT.DvoiPC.Rows[0]["IP1"] = textBox_Dvoipc_IPAdd_1.Text;
                dtermSLT.DvoiPC.Rows[0]["IP2"] = textBox_Dvoipc_IPAdd_2.Text;
                dtermSLT.DvoiPC.Rows[0]["IP3"] = textBox_Dvoipc_IPAdd_3.Text;
                dtermSLT.DvoiPC.Rows[0]["IP4"] = textBox_Dvoipc_IPAdd_4.Text;
                dtermSLT.DvoiPC.Rows[0]["IP5"] = textBox_Dvoipc_IPAdd_5.Text;
                dtermSLT.DvoiPC.Rows[0]["IP6"] = textBox_Dvoipc_IPAdd_6.Text;
                dtermSLT.DvoiPC.Rows[0]["IP7"] = textBox_Dvoipc_IPAdd_7.Text;
                dtermSLT.DvoiPC.Rows[0]["IP8"] = textBox_Dvoipc_IPAdd_8.Text;
                // The channel is saved twice: as the selected item object in CH and as its
                // position in CH_ind.
                dtermSLT.DvoiPC.Rows[0]["CH"] = comboBox_IPAdd_1.SelectedItem;
                dtermSLT.DvoiPC.Rows[0]["CH_ind"] = comboBox_IPAdd_1.SelectedIndex;

                dtermSLT.DvoiPC.Rows[0].AcceptChanges();

                label_dsp(label_menu_R3, true);

                LoadPanel(MAINMENU);
            }
            else
            {
                comlng_Messg("E012", "");
            }
        }

        /// <summary>
        /// Validates one address box. err carries the result so far and is returned unchanged
        /// unless this box fails while it is still true. So once a failure is recorded the result
        /// stays false, and only the first bad box gets focus. A disabled box is emptied and never
        /// counted as an error.
        /// </summary>
        private Boolean textBox_chk(TextBox tb, Boolean err)
        {
            Boolean ret = err;
            String out_ip = "";
            String err1 = "";

            // The colour is reset first so that a box fixed since the last attempt loses its red
            // text.
            tb.ForeColor = SET_Color_Text_Blak;

            if (tb.Enabled)
            {
                // A non-zero result from StringCheck.CheckIPV4 means the text is not a valid IPv4
                // address. The box is coloured red even when an earlier box already took the
                // focus.
                if (StringCheck.CheckIPV4(tb.Text) != 0)
                {
                    if (err)
                    {
                        tb.Focus();
                        tb.Select(tb.Text.Length, 0);
                        ret = false;
                    }
                    tb.ForeColor = SET_Color_Text_Red;
                }
                else
                {
                    // A valid address is rewritten with the normalised form that ip_data_set
                    // returns. The error text and last-octet outputs are not used here.
                    int last_4_ip = 0;
                    string ip = tb.Text.Trim();
                    if (ip != "")
                    {
                        ip_data_set(ip, out out_ip, out err1, out last_4_ip);
                    }

                    // If the trimmed text is empty, ip_data_set is not called and out_ip keeps its
                    // starting value of "", so the box is cleared.
                    tb.Text = out_ip;
                }
            }
            else
            {
                tb.Text = "";
            }
            return ret;
        }

        /// <summary>
        /// Switches the version suffix on two labels between "(v6)" and "(v4)" to match the
        /// checkbox that also sets V4V6flag.
        /// </summary>
        private void checkBox_IPAdd_1_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_IPAdd_1.Checked)
            {
                label_IPAdd_2_1.Text = "(v6)";
                label_IPAdd_6_1.Text = "(v6)";
            }
            else
            {
                label_IPAdd_2_1.Text = "(v4)";
                label_IPAdd_6_1.Text = "(v4)";
            }
        }

        /// <summary>
        /// Checks and saves the two station number plans and the two trunk route numbers. Focus
        /// goes to the first field that fails, and E012 is shown if anything fails.
        /// </summary>
        private void button_Number_OK_Click(object sender, EventArgs e)
        {
            Int32 digits1;
            Int32 digits2;

            Boolean chk_f = true;
            Boolean des_f = true;
            // data_chk_Digits checks the code in the text box against the combo box selection and
            // returns the digit count through digits1.
            if (!(data_chk_Digits(comboBox_Number_1, textBox_Number_1, out digits1)))
            {
                textBox_Number_1.Focus();
                textBox_Number_1.Select(textBox_Number_1.Text.Length, 0);
                chk_f = false;
            }

            if (!(data_chk_Digits(comboBox_Number_2, textBox_Number_2, out digits2)))
            {
                if (chk_f)
                {
                    textBox_Number_2.Focus();
                    textBox_Number_2.Select(textBox_Number_2.Text.Length, 0);
                    chk_f = false;
                }
            }
            if (chk_f)
            {
                // The overlap check between the two number plans runs only when both passed their
                // own checks, so it always gets valid digit counts.
                if (!RepetitionDigits(textBox_Number_1.Text, digits1, textBox_Number_2.Text, digits2))
                {
                    chk_f = false;
                }
            }

            // Route number checks run whether or not the digit checks passed. des_f records only
            // the route results, separately from chk_f.
            if (!data_chk_RouteNo(textBox_Number_3))
            {
                if (chk_f)
                {
                    textBox_Number_3.Focus();
                    textBox_Number_3.Select(textBox_Number_3.Text.Length, 0);
                    chk_f = false;
                }
                // A bad route number sets des_f to false even when focus was already taken by an
                // earlier field, so the route duplicate check below is skipped.
                des_f = false;
            }

            if (!data_chk_RouteNo(textBox_Number_4))
            {
                if (chk_f)
                {
                    textBox_Number_4.Focus();
                    textBox_Number_4.Select(textBox_Number_4.Text.Length, 0);
                    chk_f = false;
                }
                des_f = false;
            }
            // Repetition_RouteNo also receives chk_f, so its behaviour can depend on whether an
            // earlier field already failed.
            if (des_f)
            {
                //'Repetition Chk
                if (!Repetition_RouteNo(textBox_Number_3.Text, textBox_Number_4.Text, chk_f))
                {
                    chk_f = false;
                }
            }
            if (chk_f)
            {
                //'SLT

                dtermSLT.Simlecom.Rows[0]["SLT1digits"] = comboBox_Number_1.SelectedValue.ToString();
                // SLT codes are saved trimmed, next to the SelectedValue of their digit combo
                // boxes.
                dtermSLT.Simlecom.Rows[0]["SLT1Code"] = textBox_Number_1.Text.Trim();
                dtermSLT.Simlecom.Rows[0]["SLT2digits"] = comboBox_Number_2.SelectedValue.ToString();
                dtermSLT.Simlecom.Rows[0]["SLT2Code"] = textBox_Number_2.Text.Trim();

                // Trunk routes are taken from the combo boxes' displayed Text, not their
                // SelectedValue.
                dtermSLT.Simlecom.Rows[0]["Trunk1Route"] = comboBox_Number_3.Text;
                dtermSLT.Simlecom.Rows[0]["Trunk1Code"] = textBox_Number_3.Text.Trim();
                dtermSLT.Simlecom.Rows[0]["Trunk2Route"] = comboBox_Number_4.Text;
                dtermSLT.Simlecom.Rows[0]["Trunk2Code"] = textBox_Number_4.Text.Trim();

                dtermSLT.Simlecom.Rows[0].AcceptChanges();

                label_dsp(label_menu_R4, true);

                LoadPanel(MAINMENU);
            }
            else
            {
                comlng_Messg("E012", "");
            }
        }

        /// <summary>
        /// Opens the station zoom panel for the package row chosen in the HTML view. If that slot
        /// has no station rows yet, this handler first creates one row per line with default
        /// values.
        /// </summary>
        private void button_Station_ZoomIn_Click(object sender, EventArgs e)
        {
            String work;
            String strSQL;

            int rowindex;
            DataRow[] drsel;

            // html_data_get("Tel") supplies the index of the chosen row in dtermSLT.PKG. If it
            // returns false the handler does nothing.
            if (!html_data_get("Tel", out rowindex))
            {
                return;
            }

            String Unit = dtermSLT.PKG[rowindex]["Unit"].ToString();
            String SlotNo = dtermSLT.PKG[rowindex]["SlotNo"].ToString();
            String UnitSlotNo = dtermSLT.PKG[rowindex][PKG_DATA].ToString();
            // A package row whose PKG_DATA column is empty has nothing to show, so the panel is
            // not opened.
            if (UnitSlotNo == "")
            {
                return;
            }
            String Line = dtermSLT.PKG[rowindex]["LinCount"].ToString();
            String STLTRK = dtermSLT.PKG[rowindex]["STLTRK"].ToString();
            textBox_Dtation_ZoomIn_1.Text = UnitSlotNo;

            // "LC" rows get the M001 description and any other type gets M002. The same split sets
            // the station number length below.
            if (STLTRK == "LC")
            {
                textBox_Dtation_ZoomIn_2.Text = Properties.Resources.M001;
            }
            else
            {
                textBox_Dtation_ZoomIn_2.Text = Properties.Resources.M002;
            }

            // Station_Type keeps the type so other handlers know which kind of slot the zoom panel
            // is showing.
            Station_Type = STLTRK;

            textBox_Dtation_ZoomIn_3.Text = SlotNo;
            work = STLTRK;
            // The filter matches on SlotNo alone, so rows with this slot number count whatever
            // their Unit. The value goes into the expression without quote escaping.
            strSQL = String.Format("SlotNo='{0}'", SlotNo);
            SLTV.RowFilter = strSQL;
            // SSTN entries may be at most 8 characters for "LC" slots and 9 for all other types.
            switch (work)
            {
                case "LC":
                    ((DataGridViewTextBoxColumn)dataGridView_Dtation_ZoomIn_1.Columns["SSTN"]).MaxInputLength = 8;
                    break;

                default:
                    ((DataGridViewTextBoxColumn)dataGridView_Dtation_ZoomIn_1.Columns["SSTN"]).MaxInputLength = 9;
                    break;
            }

            // A new DataView replaces SLTV, filtered the same way and sorted by Unit, SlotNo and
            // CKTNo. The grid is bound to it so the rows appear in circuit order.
            SLTV = new DataView(dtermSLT.officeData_stl, strSQL, "Unit,SlotNo,CKTNo", DataViewRowState.CurrentRows);
            dataGridView_Dtation_ZoomIn_1.DataSource = SLTV;
            drsel = dtermSLT.officeData_stl.Select(strSQL);
            // Rows are created only when the slot has none, so reopening the panel keeps earlier
            // edits.
            if (drsel.Length == 0)
            {
                int nm;
                string skt;
                // One row per line: LinCount must parse as an integer. A count of zero adds no
                // rows.
                for (nm = 0; nm < Int32.Parse(Line); nm++)
                {
                    next_stn_get(work, out skt);

                    // CKTNo is zero-based and the station number uses the one-based circuit. For
                    // example, Unit "01", SlotNo "03" and nm 0 give CKTNo "00" and the number
                    // "010301". skt comes from next_stn_get for the slot type, and the defaults
                    // fill the rest.
                    dtermSLT.officeData_stl.Rows.Add(
                        new object[] { Unit, SlotNo, nm.ToString("00"), Unit + SlotNo + (nm + 1).ToString("00"),
                            skt,D_TN,
                            D_RFC_D,D_RFC_N,D_SFC_A,D_SFC_B,D_SFC_C
                            ,"" }
                        );
                }
            }

            // Because the grid is bound to SLTV, rows added here show in the zoom panel. They stay
            // uncommitted until Station OK or a cancel calls DB_acc or DB_reje.
            LoadPanel(STATION_ZOOM);
        }
    }
}

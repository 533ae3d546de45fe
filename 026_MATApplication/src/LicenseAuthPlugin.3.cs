/*
 * Runs a wizard of panels for licensing. Button_Click maps each button name to the next panel
 * through LoadPanel, and each step that needs the PBX first checks ConnectAccount, locks the page
 * with Form_Dsp_Active(false), then posts a request whose answer comes back through a callback. A
 * .ldt is sent as an SLVREQUEST carrying the file path, while setting or erasing an item goes as a
 * LISTREQUEST; each request stores its RequestID in reqId and the form's Handle as Parent. The Tag
 * of each information frame holds DSP_set_ON or DSP_set_OFF and decides what panel_infor_dsp and
 * panel_License_dsp put in it. Temporary files are removed with Tmpe_File_Delete when the .lic
 * path is left and when the form is disposed.
 */
namespace MAT.Application {
    using System;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using NORREVO;
    using MAT.Interface;
    using MAT.CustomControl;
    using MAT.Cygnus;
    using MAT.Application.Properties;

    /// <summary>
    /// ライセンス認証プラグイン: 画面の組立て、ボタン操作、メッセージ、PBXへの要求の組立て
    /// </summary>
    public partial class LicenseAuthPlugin : MATPluginForm, IPlugin, IMATPluginBase {
        delegate DialogResult Messg_Delegate(string messg, string set_data);
        delegate void regDelegate(int ErrCode);
        delegate void deleteDelegate(LISTREQUEST argList);
        delegate void ActivationDelegate(LISTREQUEST argList);
        delegate void InformationDelegate(LISTREQUEST argList);

        /// <summary>
        /// Appended directly to OPProperties.AppFullPath, so the leading backslash supplies the
        /// separator.
        /// </summary>
        const string HELP_FILE = "\\help\\USERGUID.PDF";
        const string HELP_TAG = "h_softwareauth";

        string now_dsp = "";                        // 表示中の画面
        string info_jmp = "";                       // PBX情報の取得後に出す画面
        string InitialDirectory_File_name = "";     // 選んだライセンスデータファイル (.ldt)
        /// <summary>
        /// Colour the code box goes back to after a failed length check in Activation_set has
        /// turned it red.
        /// </summary>
        Color SET_Color_text_Black = Color.Black;
        // アクティベーション要求ファイルの2行目 (PBXのプログラム: SC, 版数)
        readonly string ML_Ver_No = "{0},{1}," + CRLF;

        public LicenseAuthPlugin() {
            InitializeComponent();
            // 情報欄の表示指定 (ON/OFF) は各枠の Tag に持つ
            foreach (Panel p in new Panel[] { la_Reg_infor, la_Reg_License, la_Reg_conf_info, la_Reg_conf_License,
                                              la_Complete_infor, la_Delete_infor, la_Set_infor, la_Confirm_infor, panel_lic_Confirm_infor }) {
                p.Tag = DSP_set_OFF;
            }
            this.InitializeStatus = true;
        }

        protected override void Dispose(bool disposing) {
            if (disposing) {
                // Temporary files are removed only on explicit disposal, not when disposing is
                // false.
                Tmpe_File_Delete();
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }

        public void ProcMessage(MAT.Events.Plugin message, ref CArgs args) {
        }

        private void LicenseAuthPlugin_Load(object sender, EventArgs e) {
            Init_set();
            LoadPanel(TYPE_SELECT);
        }

        private void LicenseAuthPlugin_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.F1) NORREVO.Common.Help.DisplayHelp(OPProperties.AppFullPath + HELP_FILE, HELP_TAG);
        }

#region -------------------------------------ボタン-------------------------------------
        /// <summary>
        /// Dispatches on the button's Name string, so renaming a button in the designer makes its
        /// click do nothing without any error.
        /// </summary>
        private void Button_Click(object sender, EventArgs e) {
            switch (((Button)sender).Name) {
            case "Button_TypeSelect_Next":
                // rB_la chooses between the LA_MENU path and the LIC_SELECT path.
                LoadPanel(rB_la.Checked ? LA_MENU : LIC_SELECT);
                break;
            case "Button_La_Menu_Reg_Back":
            case "Button_La_Menu_Del_Back":
            case "Button_lic_select_Back":
                LoadPanel(TYPE_SELECT);
                break;
            case "Button_Menu_next_select":
                if (RadioButton_menu_Select.Checked) {
                    LoadPanel(LA_SELECT);
                } else if (RadioButton_menu_Center.Checked) {
                    LoadPanel(LA_CENTER);
                } else {
                    // For the remaining choice the page stays locked while the PBX information is
                    // read, and LA_SET is handed on as the panel to show afterwards.
                    Form_Dsp_Active(false);
                    Infor_PBX_data_set(DSPLY_SKC, LA_SET);
                }
                break;
            case "Button_menu_next_del":
                Form_Dsp_Active(false);
                Infor_PBX_data_set(DSPLY_SKC, LA_DELETE);
                break;
            case "Button_select_next":
                Select_next();
                break;
            case "Button_select_Back":
            case "Button_select_Cancel":
            case "Button_reg_Cancel":
            case "Button_reg_conf_Cancel":
            case "Button_delete_Cancel":
            case "Button_set_Cancel":
            case "Button_center_Back":
            case "Button_confirm_complete":
                LoadPanel(LA_MENU);
                break;
            case "Button_reg_Back":
                LoadPanel(LA_SELECT);
                break;
            case "Button_reg_register":
                // The confirmation page always shows the license data and mirrors whether the
                // registration page showed PBX information, so it repeats what the user just saw.
                la_Reg_conf_License.Tag = DSP_set_ON;
                la_Reg_conf_info.Tag = la_Reg_infor.Tag;
                LoadPanel(LA_REG_CONF);
                break;
            case "Button_reg_conf_Back":
                LoadPanel(LA_REG);
                break;
            case "Button_reg_conf_complete":
                Register_ldt();
                break;
            case "Button_complete_complete":
            case "Button_complete_next":
                // Both completion buttons share this check: when saving the file is ticked and
                // KeyFile_writ fails, E035 is shown and the page stays. Otherwise
                // Button_complete_next goes on to LA_CENTER and Button_complete_complete to
                // LA_MENU.
                if (ChecBox_complete_pbx.Checked && !KeyFile_writ()) {
                    comlng_Messg("E035", "");
                    break;
                }
                LoadPanel(((Button)sender).Name == "Button_complete_next" ? LA_CENTER : LA_MENU);
                break;
            case "Button_set_setup":
                Activation_set();
                break;
            case "Button_delete_delete":
                Delete_set();
                break;
            case "Button_lic_select_Next":
                // If Lic_file_chk returns false, the selection page stays.
                if (Lic_file_chk()) LoadPanel(LIC_CONFIRM);
                break;
            case "Button_lic_confirm_Back":
                Tmpe_File_Delete();
                LoadPanel(LIC_SELECT);
                break;
            case "Button_lic_select_Cancel":
            case "Button_lic_confirm_Cancel":
            case "Button_lic_complete":
                Tmpe_File_Delete();
                LoadPanel(TYPE_SELECT);
                break;
            case "Button_lic_confirm_Register":
                // Without a connection E031 is shown and nothing is sent, so the page is never
                // locked.
                if (!PBX_connect_chk()) {
                    comlng_Messg("E031", "");
                    break;
                }
                Form_Dsp_Active(false);
                Once_Registration_exet();
                break;
            }
        }

        // ライセンスデータファイル (.ldt) またはライセンスファイル (.lic) を選ぶ
        private void Button_file_select_Click(object sender, EventArgs e) {
            // One handler serves both select buttons; which sender fired it decides the target
            // text box and the file filter.
            bool lic = (sender == Button_lic_file_select);
            TextBox target = lic ? textBox_lic_file : TextBox_select_file;
            openFileDialog1.Filter = lic ? "License (*.lic)|*.lic" : "License data (*.ldt)|*.ldt";
            // Clearing FileName stops the previous choice from being offered again.
            openFileDialog1.FileName = "";
            openFileDialog1.InitialDirectory = CurrentDIR + Default_DIR;
            // Cancelling leaves the text box as it was.
            if (openFileDialog1.ShowDialog(this) == DialogResult.OK) target.Text = openFileDialog1.FileName;
        }

        // アクティベーション要求ファイルの保存先を選ぶ
        private void Button_pbx_file_select_Click(object sender, EventArgs e) {
            saveFileDialog1.Filter = "Activation (*.act)|*.act";
            // Only the file name is proposed; the dialog chooses the folder itself.
            saveFileDialog1.FileName = Path.GetFileName(textBox_Complete_file.Text);
            if (saveFileDialog1.ShowDialog(this) == DialogResult.OK) textBox_Complete_file.Text = saveFileDialog1.FileName;
        }

        private void ChecBox_complete_pbx_CheckedChanged(object sender, EventArgs e) {
            Button_pbx_file_select.Enabled = ChecBox_complete_pbx.Checked;
            // Ticking fills in the default path CurrentDIR + Default_DIR + ActivationFileName, and
            // unticking empties it.
            textBox_Complete_file.Text = ChecBox_complete_pbx.Checked ? CurrentDIR + Default_DIR + ActivationFileName : "";
        }

        // ライセンスセンターの案内を開く
        private void Label_Center_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            // The link text itself is opened, so it must be a link or path that Process.Start can
            // handle.
            Open_link(((LinkLabel)sender).Text);
        }

        private void textBox_Center_file_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            // Opens the folder that holds the file, not the file itself.
            Open_link(Path.GetDirectoryName(textBox_Center_file.Text));
        }

        private void Open_link(string target) {
            // Any exception from Process.Start is swallowed, so an unreachable target simply does
            // nothing.
            try {
                Process.Start(target);
            } catch { }
        }

        private void textBox_Complete_file_MouseHover(object sender, EventArgs e) {
            // Shows the whole path, which may be longer than the box can display.
            toolTip1.SetToolTip(textBox_Complete_file, textBox_Complete_file.Text);
        }

        // 未接続で「設定」が選べなくなったときは「選択」に戻す
        private void RadioButton_menu_Set_EnabledChanged(object sender, EventArgs e) {
            // Button_Menu_next_select sends every choice other than Select or Center down the PBX
            // setting path, so a checked but disabled Set would still start that path while
            // disconnected.
            if (!RadioButton_menu_Set.Enabled && RadioButton_menu_Set.Checked) RadioButton_menu_Select.Checked = true;
        }

        private void toolTip1_Popup(object sender, PopupEventArgs e) {
            // Suppresses every tooltip unless ToolTipActive is on.
            e.Cancel = !OPProperties.ToolTipActive;
        }
#endregion

#region -------------------------------------要求-------------------------------------
        // 選んだ .ldt を検査して内容を見せる。PBXの情報も見るときは読んでから登録画面へ
        private void Select_next() {
            // The path is kept before it is checked, and Register_ldt later sends this stored
            // path, not whatever the text box holds at that time.
            InitialDirectory_File_name = TextBox_select_file.Text;
            // If the data cannot be displayed, the selection page stays.
            if (!License_data_display()) return;
            License_on_dsp_mod(DSPLY_REGISTERED);
            // la_Reg_infor.Tag records whether PBX information is shown; Button_reg_register later
            // copies it to the confirmation frame.
            if (CheckBox_config_pbx.Checked) {
                la_Reg_infor.Tag = DSP_set_ON;
                Form_Dsp_Active(false);
                Infor_PBX_data_set(DSPLY_REGISTERED, LA_REG);
            } else {
                la_Reg_infor.Tag = DSP_set_OFF;
                LoadPanel(LA_REG);
            }
        }

        // .ldt をPBXに登録する (PIM の License がファイルをPBXへ送る)
        private void Register_ldt() {
            if (!PBX_connect_chk()) {
                comlng_Messg("E031", "");
                return;
            }
            Form_Dsp_Active(false);
            // The .ldt goes to the PBX as an LCN file request, and the answer arrives in
            // Set_PBX_license.
            SLVREQUEST req = new SLVREQUEST((int)ReqObjectID.LCN);
            reqId = req.RequestID;
            req.FileName = InitialDirectory_File_name;
            req.Parent = this.Handle;
            CArgs args = new CArgs();
            args.SetInArguments(PAM.SHDR_MPRO, req);
            // Every request posted in this file uses this same message number with PAM.SHDR_MPRO.
            PostMessage(16777221, args, new CallBack(Set_PBX_license));
        }

        // アクティベーションコード (16文字、'-' は除く) をPBXに設定する
        private void Activation_set() {
            // Only leading and trailing spaces are trimmed, so spaces inside the code count.
            // Example: "ABCD-EFGH-IJKL-MNOP" gives 16 characters, while "ABCD-EFGH-IJKL-MNO" gives
            // 15, turns red and shows E012.
            string code = textbox_set_code.Text.Replace("-", "").Trim();
            if (code.Length != LIC_AC_SIZE) {
                textbox_set_code.ForeColor = Color.Red;
                comlng_Messg("E012", "");
                return;
            }
            // The colour is reset before the connection check, so an E031 that follows leaves the
            // code shown in black.
            textbox_set_code.ForeColor = SET_Color_text_Black;
            if (!PBX_connect_chk()) {
                comlng_Messg("E031", "");
                return;
            }
            Form_Dsp_Active(false);
            LISTREQUEST req = new LISTREQUEST();
            req.AddtoList(PBX_MODE_W, "F83", "0", code, "", "");
            Post(req, new CallBack(Activation_PBX_set));
        }

        // PBXのソフトウエアキーを消去する
        private void Delete_set() {
            if (!PBX_connect_chk()) {
                comlng_Messg("E031", "");
                return;
            }
            Form_Dsp_Active(false);
            LISTREQUEST req = new LISTREQUEST();
            req.AddtoList(PBX_MODE_D, "F8A", "999", "CCC", "", "");
            Post(req, new CallBack(Delete_pbx_data));
        }

        /// <summary>
        /// Shared by the setting and erasing requests; it does the same steps as Register_ldt but
        /// for a LISTREQUEST.
        /// </summary>
        private void Post(LISTREQUEST req, CallBack callback) {
            reqId = req.RequestID;
            req.Parent = this.Handle;
            CArgs args = new CArgs();
            args.SetInArguments(PAM.SHDR_MPRO, req);
            PostMessage(16777221, args, callback);
        }

        // 待ちの後、容量ライセンスを送る
        private void Wait_set_ret(CArgs args) {
            // Answers may arrive off the UI thread; the method re-enters itself through Invoke and
            // returns, so the controls are touched only on the UI thread.
            if (InvokeRequired) {
                Invoke(new CallBack(Wait_set_ret), new object[] { args });
                return;
            }
            // The form may have closed while the request was waiting.
            if (IsDisposed) return;
            // Any ErrCode other than 4096 shows E029 and unlocks the page; on 4096 the page stays
            // locked because the next request follows at once.
            if (((IReqIdenti)args.Out[0]).ErrCode != 4096) {
                comlng_Messg("E029", "");
                Form_Dsp_Active(true);
                return;
            }
            SLVREQUEST req = new SLVREQUEST((int)ReqObjectID.LCN);
            reqId = req.RequestID;
            // The capacity .ldt name comes from lic_once_data, so that must be filled before this
            // wait begins.
            req.FileName = lic_once_data.Capacity_ldt_file_name;
            req.Parent = this.Handle;
            CArgs myargs = new CArgs();
            myargs.SetInArguments(PAM.SHDR_MPRO, req);
            PostMessage(16777221, myargs, new CallBack(Set_lic_license_Function));
        }
#endregion

#region -------------------------------------表示-------------------------------------
        /// <summary>ES* はエラー、MS024/MS026 は確認 (はい/いいえ)、それ以外は情報</summary>
        public DialogResult local_Messg(string messg, string set_data) {
            // If the resource key is missing, GetString returns null and the text becomes just
            // set_data.
            string text = Resources.ResourceManager.GetString(messg, Resources.Culture) + set_data;
            switch (messg) {
            case "MS024":
            case "MS026":
                // Button2 is the default, so pressing Enter answers No.
                return MessageBox.Show(this, text, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
            default:
                // ES* keys and MS025 get the error icon; MS024 and MS026 never reach this branch.
                return MessageBox.Show(this, text, Text, MessageBoxButtons.OK,
                    messg.StartsWith("ES") || messg == "MS025" ? MessageBoxIcon.Error : MessageBoxIcon.Information);
            }
        }

        /// <summary>共通メッセージ (NORREVO): E* はエラー、それ以外は情報</summary>
        public DialogResult comlng_Messg(string messg, string set_data) {
            // The text comes from the NORREVO common messages, and the icon depends only on the
            // "E" prefix.
            return MessageBox.Show(this, NORREVO.Common.Message.GetMessage(messg) + set_data, Text, MessageBoxButtons.OK,
                messg.StartsWith("E") ? MessageBoxIcon.Error : MessageBoxIcon.Information);
        }

        // 要求中は画面を止め、砂時計にする
        private void Form_Dsp_Active(bool active) {
            // With no current panel only the cursor changes.
            if (NowPagePanel != null) NowPagePanel.Enabled = active;
            mouse_cursor(!active);
        }

        private void mouse_cursor(bool wait) {
            this.Cursor = wait ? Cursors.WaitCursor : Cursors.Default;
        }

        // PBXにつながっていなければ設定と消去は選べない
        private void Menu_Dsp_Active(bool connect) {
            RadioButton_menu_Set.Enabled = connect;
            RadioButton_menu_Delete.Enabled = connect;
            Button_menu_next_del.Enabled = connect;
        }

        private bool PBX_connect_chk() {
            // A connection is taken to exist whenever ConnectAccount is not empty.
            return OPProperties.ConnectAccount.Length != 0;
        }

        // 画面が閉じられていなければ要求を送ってよい
        private bool isGo() {
            // A created handle is needed because Handle is sent as the request's Parent and Invoke
            // depends on it.
            return !IsDisposed && IsHandleCreated;
        }

        /// <summary>
        /// PBX情報の欄を枠に入れる。ON=読んだ情報、OFF=出せない理由、""=接続中なら読んだ情報
        /// </summary>
        private void panel_infor_dsp(string mode, Panel host) {
            // An empty mode is resolved from the connection; when disconnected, the off panel is
            // first filled with the NO_CONNECT reason.
            if (mode.Length == 0) {
                mode = PBX_connect_chk() ? DSP_set_ON : DSP_set_OFF;
                if (mode == DSP_set_OFF) Infor_PBX_off_dsp(NO_CONNECT);
            }
            Panel p = (mode == DSP_set_ON) ? panel_information_on : panel_information_off;
            // A control has one parent, so this moves the shared panel out of any frame that held
            // it before.
            p.Parent = host;
            p.Location = new Point(0, 0);
            host.Size = p.Size;
            // The Tag stores the resolved mode, never an empty one.
            host.Tag = mode;
        }

        /// <summary>ライセンスデータの欄を枠に入れる (OFF なら枠を畳む)</summary>
        private void panel_License_dsp(string mode, Panel host) {
            if (mode == DSP_set_ON) {
                panel_License_on.Parent = host;
                panel_License_on.Location = new Point(0, 0);
                host.Size = panel_License_on.Size;
            } else {
                // OFF keeps the width but sets the height to 0, and panel_License_on stays
                // wherever it was.
                host.Size = new Size(host.Width, 0);
            }
            host.Tag = mode;
        }
#endregion
    }

    /// <summary>ライセンスファイル (.lic) 一件の内容</summary>
    public class lic_Once_Registration {
        public int file_count;
        public string HKC = "";
        public string AC = "";
        public License_inf System = new License_inf();
        public License_inf Capacity = new License_inf();
        /// <summary>
        /// File names of the system and capacity .ldt; Wait_set_ret sends Capacity_ldt_file_name.
        /// </summary>
        public string System_ldt_file_name = "";
        public string Capacity_ldt_file_name = "";
    }

    /// <summary>ライセンスデータ一件の表示内容</summary>
    public class License_inf {
        public string Licnse_name = "";
        public string SKC = "";
        public string Time_Preparation = "";
        public string Oder_Number = "";
        public string Comment = "";
        public string Status = "";
    }
}

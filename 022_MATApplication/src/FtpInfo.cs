/*
 * Lets the user choose FTP server settings for one row of the parent ProgUpOnline grid. On load it
 * reads that row's inner-FTP flag and shows either a grid of inner FTP accounts from the parent or
 * text boxes for an outer server, moving the matching panel onto pnlBaseFtp. OK validates outer
 * input unless inner FTP or clearing is chosen, fills the FtpInfoMng given to the constructor, and
 * passes it to the parent's SetFtpsData. Cancel just closes, and closing always calls the parent's
 * DeleteCurrnentFrm. The two checkboxes switch panels or blank the current settings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using NORREVO;

using NORREVO.Common;

namespace MAT.Application
{
    /// <summary>
    /// FTPサーバー情報設定画面クラス
    /// </summary>
    public partial class FtpInfo : Form
    {
        /// <summary>
        /// Each failing field sets its own bit so several errors can be reported together; for
        /// example a bad IP address and a bad port give 1 | 2 = 3.
        /// </summary>
        [Flags]
        private enum OuterFtpInputErr : int
        {
            /// <summary>
            /// OK is zero, so comparing with OK means no error bit is set.
            /// </summary>
            OK = 0,
            IpAddress = (1 << 0), Port = (1 << 1), User = (1 << 2), Passwd = (1 << 3), Folder = (1 << 4)
        }

        /// <summary>
        /// Supplies the grid column names and the inner FTP lists, and receives the result; it is
        /// set to null once the form has closed.
        /// </summary>
        private ProgUpOnline parentFrm;
        /// <summary>
        /// Cell in the parent's grid; its OwningRow holds the current settings read by IsInnerFtp,
        /// GetRowIndexSameFtpInfo and SetOuterFTPInfo.
        /// </summary>
        private DataGridViewCell dgvcell;

        /// <summary>
        /// Filled in by SetFtpInfo and then handed to the parent's SetFtpsData.
        /// </summary>
        private FtpInfoMng ftpInfo;

        /// <summary>
        /// The panel currently placed on pnlBaseFtp; it is null until the first LoadPanel, so that
        /// call has nothing to put back.
        /// </summary>
        private Panel NowPagePanel = null;

        /// <summary>
        /// ヘルプファイル
        /// </summary>
        private readonly string helpFile = OPProperties.AppFullPath + "\\help\\USERGUID.PDF";


        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="parent">親フォーム</param>
        public FtpInfo(ProgUpOnline parent, DataGridViewCell dgvc, FtpInfoMng ftpi)
        {
            // Must run first so that the controls and their event handlers exist before the fields
            // and sizes below are set.
            InitializeComponent();

            this.parentFrm = parent;
            this.dgvcell = dgvc;
            this.ftpInfo = ftpi;

            // 画面サイズ調整
            this.tabCtrlFtp.Hide();
            // The tab control is hidden because its pages only hold the two panels, which
            // LoadPanel moves onto pnlBaseFtp; the grid is made 6 pixels narrower than the base
            // panel.
            this.dtGrdViFtp.Width = this.pnlBaseFtp.Width - 6;  // 画面左右部分　分減らす

        }

        /// <summary>
        /// 画面クロースuイベント
        /// </summary>
        /// <param name="sender">イベントを発生したオブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void FtpInfo_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The parent is told before the reference is dropped.
            this.parentFrm.DeleteCurrnentFrm();
            this.parentFrm = null;
        }

        /// <summary>
        /// ボタンクリックイベント
        /// </summary>
        /// <param name="sender">イベントを発生したオブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void btnFtpInfo_Click(object sender, EventArgs e)
        {
            // OK and Cancel share this handler and are told apart by Name.
            Button btn = (Button)sender;

            if (btn.Name.Equals(this.btnFtpInfoOk.Name))
            {
                // Input is checked only for the outer server; an inner selection or a clear
                // request skips validation.
                if (this.cbxFtpInfoUseInnerFTP.Checked == false && this.cbxClearFtpInfo.Checked == false)
                {
                    // Removes the red text left by an earlier failed attempt before checking
                    // again.
                    ClearErrStyle();

                    OuterFtpInputErr err = ChkOuterFtpInput();
                    if (err != OuterFtpInputErr.OK)
                    {
                        SetErrStyle(err);

                        // The form stays open after the message so the user can correct the marked
                        // fields.
                        MsgBox.MsgBoxShow(this, NORREVO.Common.Message.GetMessage("E012"),
                                          this.Text,
                                          MsgBoxIcon.Stop);
                        return;
                    }
                }

                // With clear on, the inner grid has no checked row and the outer boxes are blank,
                // so SetFtpInfo stores empty inner settings or, for outer, ANONYMOUS user and
                // password with port "21".
                SetFtpInfo();
                parentFrm.SetFtpsData(dgvcell, ftpInfo);
            }

            // Cancel reaches here directly; closing raises FormClosed.
            Close();
        }

        /// <summary>
        /// Formロードイベント
        /// </summary>
        /// <param name="sender">イベントを発生したオブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void FtpInfo_Load(object sender, EventArgs e)
        {
            // Load runs after the constructor, so ftpInfo and dgvcell are already set.
            FormInit();
        }

        /// <summary>
        /// 画面初期化
        /// </summary>
        private void FormInit()
        {
            this.txtFtpInfoUnit.Text = this.ftpInfo.Unit;

            // The checkbox starts checked, so setting true raises no CheckedChanged and the panel
            // is loaded here; setting false raises the handler, which loads the outer panel once
            // before this branch loads it again.
            if (this.IsInnerFtp())
            {
                this.cbxFtpInfoUseInnerFTP.Checked = true;
                this.LoadPanel("InnerFtp");
                this.GetInnerFTPInfo();
            }
            else
            {
                this.cbxFtpInfoUseInnerFTP.Checked = false;
                this.LoadPanel("OuterFtp");
                this.SetOuterFTPInfo();
            }
        }

        /// <summary>
        /// 内部FTP使用確認
        /// </summary>
        /// <returns>true:使用する,false:使用しない</returns>
        private bool IsInnerFtp()
        {
            // 列の内部FTP使用
            if ((bool)this.dgvcell.OwningRow.Cells[this.parentFrm.DG_INNERFTP].Value) { return true; }

            // Reached only when the row's inner-FTP cell holds false; the cast above needs a bool
            // value in that cell.
            return false;
        }

        /// <summary>
        /// パネルを表示する
        /// </summary>
        /// <param name="Page">外部FTP内部FTP</param>
        private void LoadPanel(string Page)
        {
            // The previous panel goes back onto the first tab page, whichever page it came from,
            // so it is hidden again.
            if (!(this.NowPagePanel is null))
            {
                this.NowPagePanel.Parent = this.tabCtrlFtp.TabPages[0];
            }

            // A name other than these two leaves NowPagePanel unchanged, so the previous panel is
            // put back.
            switch (Page)
            {
                case "InnerFtp":
                    this.NowPagePanel = this.pnlInnerFtp;
                    break;
                case "OuterFtp":
                    this.NowPagePanel = this.pnlOuterFtp;
                    break;
            }

            // Placing the panel on pnlBaseFtp is what makes it visible, since the tab control
            // itself is hidden.
            this.NowPagePanel.Parent = this.pnlBaseFtp;

            this.NowPagePanel.Location = new Point(0, 0);
            this.NowPagePanel.Width = this.pnlBaseFtp.Width;
        }

        /// <summary>
        /// 内部FTPの情報取得
        /// </summary>
        private void GetInnerFTPInfo()
        {
            // The grid is rebuilt on every call, on load and each time inner FTP is checked, so
            // earlier rows and checks are lost.
            this.dtGrdViFtp.SuspendLayout();
            this.dtGrdViFtp.Rows.Clear();

            // IPアドレス、ポートは固定値
            string IP, port;
            // Every inner account row gets this same IP address and port.
            this.parentFrm.GetInnerFtpIpInfo(out IP, out port);

            List<FtpInfoMng> ftpInfos = this.parentFrm.GetInnerFtpUserInfo();

            foreach (FtpInfoMng Row in ftpInfos)
            {
                // The check cell starts as null, which the grid code treats as unchecked.
                this.dtGrdViFtp.Rows.Add(null,
                                         Row.User,
                                         Row.Passwd,
                                         IP,
                                         port,
                                         Row.Folder);
            }

            // The row matching the parent row's settings is checked; otherwise the first row is;
            // an empty list leaves nothing checked.
            int i = this.GetRowIndexSameFtpInfo();

            if (i != -1)
            {
                this.dtGrdViFtp.Rows[i].Cells["check"].Value = true;
                this.dtGrdViFtp.Focus();
                // Scrolls the chosen row to the top; a match at index 5 makes row 5 the first
                // shown.
                this.dtGrdViFtp.FirstDisplayedScrollingRowIndex = i;
                this.dtGrdViFtp.CurrentCell = this.dtGrdViFtp["check", i];
            }
            else
            {
                if (this.dtGrdViFtp.Rows.Count != 0)
                {
                    this.dtGrdViFtp.Rows[0].Cells["check"].Value = true;
                    this.dtGrdViFtp.Focus();
                    this.dtGrdViFtp.FirstDisplayedScrollingRowIndex = 0;
                    this.dtGrdViFtp.CurrentCell = this.dtGrdViFtp["check", 0];
                }
            }

            this.dtGrdViFtp.ResumeLayout();
            this.dtGrdViFtp.Refresh();
        }

        /// <summary>
        /// 現在FTPサーバー情報と同じ行を取得する
        /// </summary>
        /// <returns>現在FTPサーバー情報と同じ行。なければ、-1。</returns>
        private int GetRowIndexSameFtpInfo()
        {
            // Read with "as string", so a cell holding a non-string value gives null here.
            string ftps = this.dgvcell.OwningRow.Cells[this.parentFrm.DG_FTPINFO].Value as string;
            string port = this.dgvcell.OwningRow.Cells[this.parentFrm.DG_FTPPORT].Value as string;
            string user = this.dgvcell.OwningRow.Cells[this.parentFrm.DG_FTPUSER].Value as string;
            string passwd = this.dgvcell.OwningRow.Cells[this.parentFrm.DG_FTPPW].Value as string;

            int index = 0;

            foreach (DataGridViewRow Row in this.dtGrdViFtp.Rows)
            {
                // All four values must match exactly and folder is not compared, so when two
                // accounts differ only by folder the first one is chosen.
                if (ftps.Equals(Row.Cells["ipAdr"].Value) &&
                    port.Equals(Row.Cells["port"].Value) &&
                    user.Equals(Row.Cells["user"].Value) &&
                    passwd.Equals(Row.Cells["passwd"].Value))
                {
                    return index;
                }

                index++;
            }

            return -1;
        }

        /// <summary>
        /// 外部FTPサーバーの情報をセットする
        /// </summary>
        private void SetOuterFTPInfo()
        {
            // The folder box is filled from the DG_FOLDER_FOR_SYD column, which SetFtpInfo writes
            // back as FolderForSyd.
            this.txtUser.Text = this.dgvcell.OwningRow.Cells[this.parentFrm.DG_FTPUSER].Value as string;
            this.txtPasswd.Text = this.dgvcell.OwningRow.Cells[this.parentFrm.DG_FTPPW].Value as string;
            this.txtIPadd.Text = this.dgvcell.OwningRow.Cells[this.parentFrm.DG_FTPINFO].Value as string;
            this.txtPort.Text = this.dgvcell.OwningRow.Cells[this.parentFrm.DG_FTPPORT].Value as string;
            this.txtFolder.Text = this.dgvcell.OwningRow.Cells[this.parentFrm.DG_FOLDER_FOR_SYD].Value as string;
        }

        /// <summary>
        /// チェック列をーチェック状態をクリアする
        /// </summary>
        private void ClearCurrentChk()
        {
            // Keeps at most one row checked when clicking, and empties the selection for
            // ClearFtpInfo.
            for (int i = 0; i < this.dtGrdViFtp.Rows.Count; i++)
            {
                this.dtGrdViFtp.Rows[i].Cells["check"].Value = false;
            }
        }

        /// <summary>
        /// DataGridViewのCellClickイベント
        /// </summary>
        /// <param name="sender">イベントを発生したオブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void dtGrdViFtp_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Column header clicks have RowIndex -1 and are ignored.
            if (e.RowIndex != -1)
            {
                DataGridView dgvVw = (DataGridView)sender;

                bool wasChecked = false;

                // A null check cell counts as unchecked.
                if (dgvVw.Rows[e.RowIndex].Cells["check"].Value != null)
                {
                    wasChecked = (bool)dgvVw.Rows[e.RowIndex].Cells["check"].Value;
                }

                this.ClearCurrentChk();

                // A click on any column toggles the row: clicking the checked row leaves no row
                // checked, clicking another moves the single check there.
                dgvVw.Rows[e.RowIndex].Cells["check"].Value = !wasChecked;
            }
        }

        /// <summary>
        /// DataGridViewのCellContentClickイベント
        /// </summary>
        /// <param name="sender">イベントを発生したオブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void dtGrdViFtp_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// FTP情報設定
        /// </summary>
        private void SetFtpInfo()
        {
            // Used whenever the port is empty.
            string defPort = "21";

            // 全部initial
            this.ftpInfo.User = string.Empty;
            // Every field is reset first, so an inner choice with no checked row ends with all
            // strings empty and InnerFtp true.
            this.ftpInfo.Passwd = string.Empty;
            this.ftpInfo.IPAddress = string.Empty;
            this.ftpInfo.Port = string.Empty;
            this.ftpInfo.Folder = string.Empty;
            this.ftpInfo.InnerFtp = true;
            this.ftpInfo.FolderForSyd = string.Empty;

            // Only the first checked row is used; the loop stops there.
            if (this.cbxFtpInfoUseInnerFTP.Checked)
            {
                string s;

                // チェック列をで取得する
                for (int i = 0; i < this.dtGrdViFtp.Rows.Count; i++)
                {
                    if (this.dtGrdViFtp.Rows[i].Cells["check"].Value != null && (bool)this.dtGrdViFtp.Rows[i].Cells["check"].Value)
                    {
                        s = this.dtGrdViFtp.Rows[i].Cells["user"].Value as string;
                        // An empty user or password becomes ProgUpOnline.ANONYMOUS and an empty
                        // port becomes "21"; the IP address and folder are copied as they are.
                        if (s.Length == 0) { s = ProgUpOnline.ANONYMOUS; }
                        this.ftpInfo.User = s;

                        s = this.dtGrdViFtp.Rows[i].Cells["passwd"].Value as string;
                        if (s.Length == 0) { s = ProgUpOnline.ANONYMOUS; }
                        this.ftpInfo.Passwd = s;

                        this.ftpInfo.IPAddress = this.dtGrdViFtp.Rows[i].Cells["ipAdr"].Value as string;

                        s = this.dtGrdViFtp.Rows[i].Cells["port"].Value as string;
                        if (s.Length == 0) { s = defPort; }
                        this.ftpInfo.Port = s;

                        this.ftpInfo.Folder = this.dtGrdViFtp.Rows[i].Cells["folder"].Value as string;

                        this.ftpInfo.InnerFtp = true;
                        // Inner settings use Folder and leave FolderForSyd empty; the outer branch
                        // does the reverse.
                        this.ftpInfo.FolderForSyd = string.Empty;
                        break;
                    }
                }
            }
            else
            {
                // Outer settings get the same defaults from the text boxes: an empty user or
                // password becomes ANONYMOUS and an empty port "21".
                if (this.txtUser.Text.Length == 0) { this.ftpInfo.User = ProgUpOnline.ANONYMOUS; }
                else { this.ftpInfo.User = this.txtUser.Text; }

                if (this.txtPasswd.Text.Length == 0) { this.ftpInfo.Passwd = ProgUpOnline.ANONYMOUS; }
                else { this.ftpInfo.Passwd = this.txtPasswd.Text; }

                this.ftpInfo.IPAddress = this.txtIPadd.Text;

                if (this.txtPort.Text.Length == 0) { this.ftpInfo.Port = defPort; }
                else { this.ftpInfo.Port = this.txtPort.Text; }

                this.ftpInfo.Folder = String.Empty;

                this.ftpInfo.InnerFtp = false;
                this.ftpInfo.FolderForSyd = this.txtFolder.Text;
            }
        }

        /// <summary>
        /// Cell書式設定
        /// </summary>
        /// <param name="sender">イベントを発生したオブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void dtGrdViFtp_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Only the displayed text of the passwd column changes, for example "abc" shows as
            // "***"; the cell value keeps the real text used by SetFtpInfo and
            // GetRowIndexSameFtpInfo.
            DataGridView dgvVw = (DataGridView)sender;

            // パスワード列の場合
            if (dgvVw.Columns[e.ColumnIndex].Name.Equals("passwd") && e.Value is string)
            {
                String value = e.Value.ToString();
                StringBuilder passwordLength = new StringBuilder();

                for (int i = 0; i < value.Length; i++)
                {
                    passwordLength.Append("*");         // 同じ長さは*で置き換える
                }
                e.Value = passwordLength.ToString();    // Passwordの値はpasswordLengthに置き換える
                e.FormattingApplied = true;
            }
        }

        /// <summary>
        /// 外部FTPのデータをチェックする
        /// </summary>
        /// <returns></returns>
        private OuterFtpInputErr ChkOuterFtpInput()
        {
            // Only the IP address is required; empty port, user, password and folder boxes are not
            // checked at all.
            OuterFtpInputErr err = OuterFtpInputErr.OK;

            // IpAddress
            if (NORREVO.Common.StringCheck.CheckIPV4(this.txtIPadd.Text) != 0)
            {
                err |= OuterFtpInputErr.IpAddress;
            }

            // Port
            if (!"".Equals(this.txtPort.Text))
            {
                // A failed TryParse leaves port at 0, so the range check below flags it as well;
                // accepted values run from 1 to 65534.
                UInt16 port;

                // 0-65535の範囲チェック
                if (!UInt16.TryParse(this.txtPort.Text, out port))
                {
                    err |= OuterFtpInputErr.Port;
                }

                // 0-65535の範囲チェック
                if (port == 0 || 65534 < port)
                {
                    err |= OuterFtpInputErr.Port;
                }

                if ((err & OuterFtpInputErr.Port) == 0)
                {
                    // Valid input is written back in normal form, for example "0080" becomes "80".
                    this.txtPort.Text = port.ToString();
                }
            }

            // User
            if (!"".Equals(this.txtUser.Text))
            {
                // Text longer than 8 characters is flagged unless its lower-case form equals
                // ANONYMOUS; the CheckAlphabetString test applies to any length.
                if (!ProgUpOnline.ANONYMOUS.Equals(this.txtUser.Text.ToLower()) && 8 < this.txtUser.Text.Length)
                {
                    err |= OuterFtpInputErr.User; 
                }

                if (StringCheck.CheckAlphabetString(this.txtUser.Text) == false)
                {
                    err |= OuterFtpInputErr.User; 
                }
            }

            // Passwd
            if (!"".Equals(this.txtPasswd.Text))
            {
                if (!ProgUpOnline.ANONYMOUS.Equals(this.txtPasswd.Text.ToLower()) && 8 < this.txtPasswd.Text.Length)
                {
                    err |= OuterFtpInputErr.Passwd; 
                }

                if (StringCheck.CheckAlphabetString(this.txtPasswd.Text) == false)
                {
                    err |= OuterFtpInputErr.Passwd; 
                }
            }

            // Folder
            if (!"".Equals(this.txtFolder.Text))
            {
                // Both StringCheck tests must pass; txtFolder_KeyPress separately limits the
                // folder to 32 Shift_JIS bytes.
                if (StringCheck.CheckNormalwidthString(this.txtFolder.Text) == false)
                {
                    err |= OuterFtpInputErr.Folder; 
                }
                if (StringCheck.CheckFolderPathString(this.txtFolder.Text) != 0)
                {
                    err |= OuterFtpInputErr.Folder; 
                }
            }

            return err;
        }

        /// <summary>
        /// エラー表示のスタイルをクリアする
        /// </summary>
        private void ClearErrStyle()
        {
            // Color.Empty gives each box back its default text color.
            TextBox[] txts = new TextBox[] { this.txtFolder, this.txtPasswd, this.txtUser, this.txtPort, this.txtIPadd };

            foreach (TextBox txt in txts) { txt.ForeColor = Color.Empty; }
        }

        /// <summary>
        /// 入力エリアにエラー表示をする
        /// </summary>
        private void SetErrStyle(OuterFtpInputErr err)
        {
            // Each SetFocus takes the focus, so the order from folder to IP address leaves it on
            // the earliest failing field in the form.
            if ((err & OuterFtpInputErr.Folder) != 0) { SetFocus(this.txtFolder); }
            if ((err & OuterFtpInputErr.Passwd) != 0) { SetFocus(this.txtPasswd); }
            if ((err & OuterFtpInputErr.User) != 0) { SetFocus(this.txtUser); }
            if ((err & OuterFtpInputErr.Port) != 0) { SetFocus(this.txtPort); }
            if ((err & OuterFtpInputErr.IpAddress) != 0) { SetFocus(this.txtIPadd); }
        }

        /// <summary>
        /// 入力エリアのフォーカスを設定する
        /// </summary>
        /// <param name="txt">入力エリア</param>
        private void SetFocus(TextBox txt)
        {
            txt.Focus();
            // Puts the caret at the start with nothing selected; only non-empty boxes turn red.
            txt.Select(0, 0);

            if (txt.Text.Length != 0)
            {
                txt.ForeColor = Color.Red;
            }
        }

        /// <summary>
        /// チェックボックスのチェック状態変化
        /// </summary>
        /// <param name="sender">イベントを発生したオブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void cbxFtpInfo_CheckedChanged(object sender, EventArgs e)
        {
            // Both checkboxes share this handler and are told apart by Name.
            CheckBox cbx = (CheckBox)sender;

            if (cbx.Name.Equals(this.cbxFtpInfoUseInnerFTP.Name))
            {
                if (this.cbxFtpInfoUseInnerFTP.Checked == true)
                {
                    this.LoadPanel("InnerFtp");
                    this.GetInnerFTPInfo();
                }
                else
                {
                    // Switching to outer does not reload the text boxes from the row; they keep
                    // their current text.
                    this.LoadPanel("OuterFtp");
                }

                return;
            }

            if (cbx.Name.Equals(this.cbxClearFtpInfo.Name))
            {
                if (this.cbxClearFtpInfo.Checked == true)
                {
                    // While clear is on, the inner toggle and both panels are disabled; unchecking
                    // enables them again but does not bring back the cleared values.
                    this.cbxFtpInfoUseInnerFTP.Enabled = false;

                    this.ClearFtpInfo();

                    this.pnlInnerFtp.Enabled = false;
                    this.pnlOuterFtp.Enabled = false;
                }
                else
                {
                    this.cbxFtpInfoUseInnerFTP.Enabled = true;

                    this.pnlInnerFtp.Enabled = true;
                    this.pnlOuterFtp.Enabled = true;
                }
            }
        }

        /// <summary>
        /// ToopTipを表示か制御な。
        /// </summary>
        /// <param name="sender">イベントを発生したオブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void toolTip1_Popup(object sender, PopupEventArgs e)
        {
            // A single application-wide flag suppresses every tooltip on this form.
            e.Cancel = !OPProperties.ToolTipActive;
        }

        /// <summary>
        /// テキストボックスのキー押下イベント
        /// </summary>
        /// <param name="sender">イベントを発生したオブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void txtFolder_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Measures the text as it would be with the key added at the end, in Shift_JIS bytes,
            // and rejects the key if that exceeds 32; after 32 single-byte characters no more are
            // taken, and double-byte characters count 2 each. Backspace is always allowed.
            TextBox tx = (TextBox)sender;
            String nn = tx.Text;
            nn += e.KeyChar.ToString();
            Encoding sjisEnc = Encoding.GetEncoding("Shift_JIS");
            int bcnt = sjisEnc.GetByteCount(nn);
            // 指定バイト数より大きくなる場合は、入力を受け付けない。
            if (!e.KeyChar.Equals('\b'))
            {
                if (bcnt > 32)
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// FTP設定情報をクリアする
        /// </summary>
        private void ClearFtpInfo()
        {
            // Clears whichever panel is in use: the inner grid loses its check, the outer boxes
            // are blanked.
            if (cbxFtpInfoUseInnerFTP.Checked)
            {
                this.ClearCurrentChk();
            }
            else
            {
                this.txtIPadd.Text = string.Empty;
                this.txtPort.Text = string.Empty;
                this.txtUser.Text = string.Empty;
                this.txtPasswd.Text = string.Empty;
                this.txtFolder.Text = string.Empty;
            }
        }

        /// <summary>
        /// ftp info all textbox Key Press Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ftpTxt_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// Function Key Down  event:F1-Help
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FtpInfo_KeyDown(object sender, KeyEventArgs e)
        {
            // The form has KeyPreview on, so F1 opens the help PDF whichever control has focus.
            if (e.KeyCode == Keys.F1)
            {
                NORREVO.Common.Help.DisplayHelp(this.helpFile, lng.GetResxSTR(8));
            }
        }
    }
}

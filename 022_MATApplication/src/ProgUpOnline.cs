/*
 * Runs a three-tab plug-in form that reads and writes each unit's upgrade schedule and FTP
 * settings, reads execution history and reads program versions, all through asynchronous list
 * requests. Each button starts a chain of requests. The unit-state or dual-CPU query comes first,
 * its callback fills runUnit and dualCpuUnitList, and getRunningUnitInfoId chooses the next
 * request. Every request goes through SendRequest, which records sentReqId so callbacks can reject
 * stale replies, and the tab control stays disabled until the chain's last callback enables it
 * again. Schedule edits are detected, colored and written by comparing the grid with
 * datSetScheduleOrg, a snapshot of the values last read or written.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Reflection;
using System.Windows.Forms;
using MAT.Interface;
using MAT.Events;
using MAT.Cygnus;
using System.Drawing;
using System.Threading;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using MAT.Application;
using MAT.Application.Properties;
using NORREVO;
using NORREVO.Common;
using NORREVO.Common.Controls;
using Grid;
using Message = NORREVO.Common.Message;

namespace MAT.Application
{
    public partial class ProgUpOnline : Form, IPlugin, IMATPluginBase
    {
        /// <summary>
        /// Backing field for InitializeStatus. The constructor sets it to true, and
        /// InitializeMATPlugin hands it back to the host as its result.
        /// </summary>
        internal bool _InitializeStatus = true;
        /// <summary>
        /// Highest unit number handled. Unit numbers run from 1 to MAX_UNIT, and both the
        /// unit-state parse and the history read loop over every one of them.
        /// </summary>
        public const int MAX_UNIT = 50;
        #region InterfaceDeclare
        /// <summary>
        /// 親から渡されたオブジェクト
        /// </summary>
        private IMATBase ObjMATBase;

        /// <summary>
        /// 親から子へ初期化した際に渡すオブジェクト
        /// </summary>
        internal Object _ChildWindowInstance;

        /// <summary>
        /// 親から初期化する
        /// </summary>
        /// <param name="Base">親クラスのオブジェクト</param>
        /// <returns>初期化状態</returns>
        private bool InitializeMATPlugin(IMATBase Base)
        {
            // Stores the host object that SendMessage and PostMessage forward to. Neither wrapper
            // can work until this has run, because ObjMATBase is assigned nowhere else.
            ObjMATBase = Base;
            // Only a null instance is replaced, so an object set earlier is kept and returned by
            // GetChildWindowInstance.
            if (ChildWindowInstance == null) ChildWindowInstance = this;
            return InitializeStatus;
        }
        /// <summary>
        /// メッセージを送信
        /// </summary>
        /// <param name="message">送信する内容</param>
        /// <param name="args">引数</param>
        private void SendMessage(int message, ref CArgs args)
        {
            // Synchronous call. GetInnerFtpIpInfo and GetInnerFtpUserInfo read args.Out right
            // after it returns, so the host must fill the output before returning.
            ObjMATBase.SendMessage(message, ref args);
        }
        /// <summary>
        /// 非同期メッセージを送信
        /// </summary>
        /// <param name="message">送信する内容</param>
        /// <param name="args">引数</param>
        private void PostMessage(int message, CArgs args, CallBack callBack)
        {
            // Returns at once. The reply arrives later through callBack, and the callbacks in this
            // form move back to the UI thread, directly or through ControlUtil, before they touch
            // controls.
            ObjMATBase.PostMessage(message, args, callBack);
        }
        /// <summary>
        /// 子オブジェクトを取得する
        /// </summary>
        /// <returns></returns>
        private Object GetChildWindowInstance()
        {
            return ChildWindowInstance;
        }

        /// <summary>
        /// 初期化された親のクラスのオブジェクト
        /// </summary>
        private Object ChildWindowInstance
        {
            set { _ChildWindowInstance = value; }
            get { return _ChildWindowInstance; }
        }
        /// <summary>
        /// 初期化状態を受け渡すのに使用する
        /// </summary>
        private bool InitializeStatus
        {
            set { _InitializeStatus = value; }
            get { return _InitializeStatus; }
        }
        /// <summary>
        /// コントロールに引数で受けたコントロールを追加する（スレッド対応版）
        /// </summary>
        /// <param name="c">追加するコントロール</param>
        /// <param name="obj">親にあたるコントロール</param>
        /// <returns>処理が成功したか</returns>
        private bool AddToControl (Control c, Control obj)
        {
            bool ret = true;
            if (c.InvokeRequired)
            {
                MethodInvoker method = delegate
                {
                    try
                    {
                        c.Controls.Add(obj);
                    }
                    catch
                    {
                    }
                };
                c.Invoke(method);
            }
            else
            {
                c.Controls.Add(obj);
            }
            return ret;
        }
        private void ExecMethod(object obj, String name, params object[] args)
        {
            if (this.InvokeRequired)
            {
                try
                {
                    MethodInvoker mInvoker = delegate
                    {
                        obj.GetType().InvokeMember(name, BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, obj, args);
                    };
                    this.Invoke(mInvoker);
                }
                catch
                {
                }
            }
            else
            {
                try
                {
                    obj.GetType().InvokeMember(name, BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, obj, args);
                }
                catch
                {
                }
            }
        }
        private void InitComponent()
        {
            if (this.InvokeRequired)
            {
                try
                {
                    MethodInvoker mInvoker = delegate
                    {
                        InitializeComponent();
                    };
                    this.Invoke(mInvoker);
                }
                catch
                {
                }
            }
            else
            {
                try
                {
                    InitializeComponent();
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// 入出力を処理
        /// </summary>
        /// <param name="message">イベント</param>
        /// <param name="args">入出力</param>
        public void ProcMessage(Plugin message, ref CArgs args)
        {
            // Only the remote connect and disconnect notices are handled, and both clear the
            // schedule table. Every other message is ignored.
            switch (message)
            {
                case Plugin.PLUGINPROTOCOL_CONNECTED_REMOTE: // PBXと接続されたら
                    ConnectedPBX();
                    break;
                case Plugin.PLUGINPROTOCOL_DISCONNECTED_REMOTE: // PBXの接続が切れたら
                    DisconnectedPBX();
                    break;
            }
        }
        #endregion

        #region Const Value
        /// <summary>
        /// Compared against lowercased user names and passwords, so Anonymous and ANONYMOUS match
        /// it as well.
        /// </summary>
        public static string ANONYMOUS = "anonymous"; // anonymousマスタ
        /// <summary>
        /// FTP情報の表示：PBXにデータなし、読出しキャンセル、読出しエラー
        /// </summary>
        public const string NO_DATA = "";
        public const string CANCEL = "CANCEL";
        public const string ERROR = "ERROR";
        /// <summary>
        /// Read once from the resource table. OpenScheDetail and PasteMainUnitDataUpgradeDate
        /// format dates with it, and WritePBXDateTime later removes its '/', ' ' and ':' separators
        /// before sending.
        /// </summary>
        private readonly string DATE_FORMAT = lng.GetResxSTR(4); // 日付フォーマット
        #endregion

        #region Variable
        private List<FtpInfoMng> ftpInfoList = new List<FtpInfoMng>();
        /// <summary>
        /// Snapshot of the schedule grid after the last read. It is updated field by field after
        /// each successful write, and every change check and cell color compares grid row i with
        /// snapshot row i, so its rows must stay in grid order.
        /// </summary>
        private DatSetSchedule datSetScheduleOrg = new DatSetSchedule();
        private readonly String helpFile = NORREVO.OPProperties.AppFullPath + @"\help\USERGUID.PDF"; // ヘルプファイルのフルパス
        // グリッド配色
        private readonly Color CHG_CELL_COLOR = Color.LightGreen; // 変更あり
        /// <summary>
        /// Color.Empty lets a cell fall back to its row or grid style instead of keeping a color of
        /// its own.
        /// </summary>
        private readonly Color NORMAL_CELL_COLOR = Color.Empty; // 変更なし
        private readonly Color WRITE_ERR_CELL_COLOR = Color.LightSalmon; // 書込み失敗
        /// <summary>
        /// Used for standby-row cells that cannot be edited while cbxUnit01stby is unchecked.
        /// </summary>
        private readonly Color READONLY_CELL_COLOR = Color.Gray; // 編集済みデータでないセル
        // テーブル列名：機種・UPダウンリンク
        public readonly string DG_UNIT             = "unitDataGridViewTextBoxColumn3";
        /// <summary>
        /// The DG_ names are grid column names used to index row.Cells. The DR_ names below are the
        /// matching DataTable column names used to index DataRow items.
        /// </summary>
        public readonly string DG_FTPINFO          = "ftpInfoDataGridViewTextBoxColumn";
        public readonly string DG_UPDATE           = "upDateDataGridViewTextBoxColumn";
        public readonly string DG_CHGDATE          = "chgDateDataGridViewTextBoxColumn";
        public readonly string DG_FOLDER           = "folderDataGridViewTextBoxColumn";
        public readonly string DG_FTPPORT          = "ftpPortDataGridViewTextBoxColumn";
        public readonly string DG_FTPUSER          = "ftpUserDataGridViewTextBoxColumn";
        public readonly string DG_FTPPW            = "ftpPasswordDataGridViewTextBoxColumn";
        public readonly string DG_INNERFTP         = "innerFtpDataGridViewCheckBoxColumn";
        public readonly string DG_FOLDER_FOR_SYD   = "folder_for_sydDataGridViewTextBoxColumn";
        /// <summary>
        /// Hidden column that holds the numeric unit number. The standby handling and
        /// ChkWritePBXDateTime read it with an int cast, so every row must carry an int there.
        /// </summary>
        public readonly string DG_HIDE_UNIT        = "hideUnitNo";
        /// <summary>
        /// Hidden checkbox column. IsRowSTBY treats a row whose value is false as a standby row.
        /// </summary>
        public readonly string DG_DUAL_CPU         = "dualCpu";
        /// <summary>
        /// DataTable column names for the same fields. IsChangeFTPData, IsChangeDATE and the write
        /// methods use them on datSetScheduleOrg rows.
        /// </summary>
        public readonly string DR_UNIT             = "unit";
        public readonly string DR_FTPINFO          = "ftpInfo";
        public readonly string DR_UPDATE           = "upDate";
        public readonly string DR_CHGDATE          = "chgDate";
        public readonly string DR_FOLDER           = "folder";
        public readonly string DR_FTPPORT          = "ftpPort";
        public readonly string DR_FTPUSER          = "ftpUser";
        public readonly string DR_FTPPW            = "ftpPassword";
        public readonly string DR_INNERFTP         = "innerFtp";
        public readonly string DR_FOLDER_FOR_SYD   = "folder_for_syd";
        /// <summary>
        /// Each callback that checks it compares this with the RequestID of its reply. A reply to
        /// any earlier request is then rejected, so only the last request sent can update the form.
        /// </summary>
        private string sentReqId = string.Empty; // 送信要求のリクエストID文字列
        /// <summary>
        /// Sorted unit numbers from 1 to MAX_UNIT that later requests query. MakeRunUnitList fills
        /// it from the unit-state reply, and the history button fills it with every number instead.
        /// </summary>
        private List<int> runUnit = new List<int>(MAX_UNIT); // 動作局の位置番号リスト
        /// <summary>
        /// Keys are two-digit unit numbers such as 03, taken from the reply FD. Values are the '0'
        /// or '1' SD returned by the dual-CPU query. Each fetch chain clears it first, because Add
        /// throws on a key that is already present.
        /// </summary>
        private Dictionary<string, string> dualCpuUnitList = new Dictionary<string,string>(); // KeyにDual-CPUユニット(IPGW)、値に実装種別を入れる
        /// <summary>
        /// Two-digit unit numbers that ModifyUnitData found with a matching inner-FTP user but a
        /// non-empty folder_for_syd value. The read callback lists them to the user after a
        /// successful read.
        /// </summary>
        private List<string> invalidDataUnits = new List<string>(); // データ不備の局のリスト
        /// <summary>
        /// Chooses what GetDualCpuInfoCallback requests next: schedule data, history or program
        /// versions.
        /// </summary>
        private GetRunningUnitInfoNext getRunningUnitInfoId; // どの情報取得で使うのか
        /// <summary>
        /// Set when the FTP write succeeded and a remote copy was sent. It is cleared only after
        /// the copy succeeds, so after a failed copy the next Apply that still has date changes
        /// sends the copy again before writing dates.
        /// </summary>
        private bool _isRemoteCopy = false; // リモートコピー指令を出したか
        /// <summary>
        /// Filled through an out parameter of FtpInfoMng.GetFtpDetail. Its entries are joined with
        /// ', ' into the hardware error message shown after a read.
        /// </summary>
        private List<string> hardWareErrStbyUnitList; // H/W異常でハード情報が設定できなかったStby機

        /// <summary>
        /// Keyed by the hidden unit number. Holds the upgrade and change dates of each standby row,
        /// so unchecking cbxUnit01stby can overwrite those dates and checking it again can restore
        /// them.
        /// </summary>
        private Dictionary<int, StbySchedule> stbyscheduleList = new Dictionary<int, StbySchedule>();

        #endregion

        #region Control database/unit information
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ProgUpOnline()
        {
            InitializeComponent();
            InitializeStatus = true;

            // Hidden until a schedule read finds standby rows, and hidden again on disconnect.
            cbxUnit01stby.Visible = false;
        }
        private void ProgUpOnline_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set in the designer, so F1 reaches this handler even while a grid cell
            // or text box has focus.
            if (e.KeyCode == Keys.F1)
            {
                NORREVO.Common.Help.DisplayHelp(helpFile, lng.GetResxSTR(8));
            }
        }
        /// <summary>
        /// Form Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ProgUpOnline_Load(object sender, EventArgs e)
        {
            FormInit();
        }
        /// <summary>
        /// Form Close
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ProgUpOnline_FormClosed(object sender, FormClosedEventArgs e)
        {
            // データセットを開放する
            datSetSchedule1.Clear();
            datSetHist1.Clear();
            datSetConfirm1.Clear();
        }
        /// <summary>
        /// タブ切り替え時イベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabCtrlMain_Selecting(object sender, TabControlCancelEventArgs e)
        {
            // Uses the tab being selected rather than the current one, so the title changes before
            // the switch completes.
            SetTitle(e.TabPage.Text);
        }
        private void toolTip1_Popup(object sender, PopupEventArgs e)
        {
            // ツールチップ表示非表示設定に従う
            e.Cancel = !OPProperties.ToolTipActive;
        }
        #endregion

        #region Scheduling
        /// <summary>
        /// PBX情報取得ボタン押下イベントハンドラー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSch_Click(object sender, EventArgs e)
        {
            // One handler serves the read, fill and apply buttons, told apart by the sender's
            // Name. Each branch disables the tab control before it starts work, and the fill or
            // the last callback of the request chain enables it again.
            Button btn = (Button)sender;
            dtGrdViSch.SuspendLayout();
            // PBX情報取得ボタン押下イベントハンドラ
            if (btn.Name.Equals(btnExSchRead.Name))
            {
                // 接続アカウント無し
                if (String.Empty.Equals(OPProperties.ConnectAccount))
                {
                    // Without a connection account no request is sent, and the tab control is left
                    // enabled.
                    MsgBox.MsgBoxShow(this, Message.GetMessage("E031"), this.Text, 1);
                    return;
                }
                // チェックをしていなければOK
                if (IsChangeFTPData() || IsChangeDATE())
                {
                    // A new read replaces the grid, so unsent FTP or date edits would be lost. The
                    // user is asked first, and answering No keeps the grid as it is.
                    DialogResult result = MsgBox.MsgBoxShow(this, NORREVO.Common.Message.GetMessage("M014"), this.Text, 3);
                    if (result == DialogResult.No)
                    {
                        return;
                    }
                }

                // コントロール配置
                SetContainerEnable(false);
                
                // Per-read state is reset before the chain starts. dualCpuUnitList and
                // stbyscheduleList must be empty, because later steps call Add for each unit, and
                // a key left from an earlier read would throw.
                invalidDataUnits.Clear();
                datSetSchedule1.DatTblUnitInfo.Rows.Clear(); // スケジュールテーブルクリア

                runUnit.Clear();
                dualCpuUnitList.Clear();
                stbyscheduleList.Clear();
                // Tells the callbacks to continue from the unit-state reply to the dual-CPU query
                // and then to the schedule read in GetPBXUpgradeData.
                getRunningUnitInfoId = GetRunningUnitInfoNext.GetPBXUpgradeData;
                GetRunningUnitInfo();
            }
            // 設定一括設置ボタン押下イベントハンドラ
            else if (btn.Name.Equals(btnSchFill.Name))
            {
                // 日時フォーマットチェック 分
                if (cbxFillUpgrdDate.Checked)
                {
                    if (txtTimeInterval.Text.Length <= 0)
                    {
                        txtTimeInterval.Focus();
                        MsgBox.MsgBoxShow(this, Message.GetMessage("E013"), this.Text, 1);
                        return;
                    }
                    int val;
                    if (int.TryParse(txtTimeInterval.Text, out val))
                    {
                        // Accepted range is 0 to 59 minutes. For example, 60 and -1 both parse but
                        // are rejected with E012, and non-numeric text fails TryParse with the
                        // same message.
                        if (val < 0 || 60 <= val)
                        {
                            txtTimeInterval.Focus();
                            MsgBox.MsgBoxShow(this, Message.GetMessage("E012"), this.Text, 1);
                            return;
                        }
                    }
                    else
                    {
                        txtTimeInterval.Focus();
                        MsgBox.MsgBoxShow(this, Message.GetMessage("E012"), this.Text, 1);
                        return;
                    }
                }
                // 残りは触る必要もなし
                // コントロール配置
                SetContainerEnable(false);

                // ロジック
                StartFillIn();

            }
            // PBX書込み実行ボタン押下イベントハンドラ
            else if (btn.Name.Equals(btnExSchApply.Name))
            {
                // 接続アカウント無し
                if (String.Empty.Equals(OPProperties.ConnectAccount))
                {
                    MsgBox.MsgBoxShow(this, Message.GetMessage("E031"), this.Text, 1);
                    return;
                }
                // Apply works only after at least one schedule read has set scheReadClickedOnce,
                // so that datSetScheduleOrg holds values read from the PBX to compare against.
                if (!scheReadClickedOnce)
                {
                    MsgBox.MsgBoxShow(this, Message.GetMessage("E011"), this.Text, 1);
                    return;
                }
                // The grid matches the snapshot in every FTP and date field, so there is nothing
                // to write.
                if (!IsChangeFTPData() && !IsChangeDATE())
                {
                    // 「変更は有りません」メッセージ
                    MsgBox.MsgBoxShow(this, Message.GetMessage("M020"), this.Text, 4);
                    return;
                }
                // コントロール配置
                SetContainerEnable(false);

                // データグリッドビューの内容初期化
                SetScheDefaultCellForeColor();
                // Cell colors and row colors are reset before validation, so only errors found in
                // this run stay highlighted.
                SetScheDefaultRowBackColor();

                // 入力チェック
                ScheRowInputErr rowInputErr = ChkScheRowInput();
                // Texts for both error kinds are collected so that one message box can show them
                // together.
                StringBuilder message = new StringBuilder();

                // IPアドレス入力エラー
                if ((rowInputErr & ScheRowInputErr.FtpIp) != 0)
                {
                    message.Append(lng.GetResxExxx(2));
                }

                // 日付矛盾エラー
                if ((rowInputErr & ScheRowInputErr.DateContradiction) != 0)
                {
                    message.Append("\n");
                    message.Append(lng.GetResxExxx(3));
                }

                // 入力エラー
                if (!String.Empty.Equals(message.ToString()))
                {
                    MsgBox.MsgBoxShow(this, message.ToString(), this.Text, 1);
                    SetContainerEnable(true);
                    return;
                }

                // 入力エラーが無い場合
                // 編集してた情報がFTP情報だったら(ColorFTPinfo)
                if (IsChangeFTPData())
                {
                    // FTP changes are written first. WritePBXFTPInfoCallback then sends the remote
                    // copy and the date write as needed, so one click can send up to three
                    // requests in turn while the tab stays disabled.
                    WritePBXFTPInfo();
                }
                else if (_isRemoteCopy)
                {
                    // リモートコピー実行
                    WriteRemoteCopy();
                }
                else if (IsChangeDATE()) // じゃなくて日時だったら
                {
                    // Only date changes remain at this point. When a previous remote copy is still
                    // marked pending, the branch above resends it first, and its callback then
                    // writes the dates.
                    WritePBXDateTime();
                }
                else
                {
                    // コントロールを戻す
                    SetContainerEnable(true);
                }
            }
            dtGrdViSch.ResumeLayout();
            dtGrdViSch.Refresh();
        }
        /// <summary>
        /// データグリッドビューのセルクリック時イベントハンドラ
        /// FTPフォルダーのラベルクリック時はリンク先へ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dtGrdViSch_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;
            // Clicks on the column header report row index -1 and are ignored.
            if (e.RowIndex == -1) return;
            
            // FTPフォルダー列
            if (dgv.Columns[e.ColumnIndex].Name.Equals(DG_FOLDER))
            {
                // Passes the folder link's text to OpenLinkedSite, which opens it on a worker
                // thread so the UI does not wait.
                OpenLinkedSite(dgv.CurrentCell.Value as string);
            }
        }
        /// <summary>
        /// 一括設定欄の入力値のバリデーション：numerics only
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtTimeInterval_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!InputValidator.Filter(1, e.KeyChar))
            {
                e.Handled = true;
            }
            else
            {
                TextBox tbox = (TextBox)sender;
                if (e.KeyChar.Equals('\b'))
                {
                    return;
                }
                else
                {
                    string text = tbox.Text + e.KeyChar;
                    if (60 <= int.Parse(text))
                    {
                        e.Handled = true;
                    }
                }
            }
        }
        /// <summary>
        /// データグリッドビューのコントロールが表示されたときに発生するイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dtGrdViSch_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The grid can reuse its editing control, so the BtnClick handler is added here each
            // time an edit starts. dtGrdViSch_CellEndEdit removes it again so that only one
            // subscription exists at a time.
            if (e.Control is LabelBtnEditingControlEx)
            {
                labelEditCtrl = (LabelBtnEditingControlEx)e.Control;
                labelEditCtrl.BtnClick += new ButtonClickEventHandler(LabelBtnEditCtrl_BtnClick);
            }
        }
        /// <summary>
        /// ラベルボタンがクリックされたら編集画面呼出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LabelBtnEditCtrl_BtnClick(object sender, EventArgs e)
        {
            LabelBtnEditingControlEx ctrl = (LabelBtnEditingControlEx)sender;
            // Only the schedule grid's editing controls are hooked (Mono places them in the grid
            // itself, not in an editing panel of the grid).
            DataGridView dgv = dtGrdViSch;
            // The dialog is chosen from the grid's current cell column, not from the sender. The
            // sender only signals that the label button was pressed.
            OpenScheDetail(dgv, dgv.CurrentCell.ColumnIndex);
        }
        /// <summary>
        /// データグリッドビューの値編集終了時イベントハンドラ
        /// ラベルボタンがついた列のイベントハンドラの削除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dtGrdViSch_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            int changedCol = e.ColumnIndex;
            // Only the three label-button columns raise BtnClick, so only their edits unsubscribe
            // from the control that was stored in labelEditCtrl.
            if (changedCol == this.dtGrdViSch.Columns.IndexOf(this.ftpInfoDataGridViewTextBoxColumn)
                || changedCol == this.dtGrdViSch.Columns.IndexOf(this.upDateDataGridViewTextBoxColumn)
                || changedCol == this.dtGrdViSch.Columns.IndexOf(this.chgDateDataGridViewTextBoxColumn))
            {
                // イベントハンドラを削除
                labelEditCtrl.BtnClick -= new ButtonClickEventHandler(LabelBtnEditCtrl_BtnClick);
            }
        }

        /// <summary>
        /// チェックボックス変更時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rdBtn = (RadioButton)sender;
            if ("radioFillUpgrdDate".Equals(rdBtn.Name))
            {
                if (rdBtn.Checked)
                {
                    this.txtTimeInterval.Enabled = true;
                }
                else
                {
                    this.txtTimeInterval.Enabled = false;
                }
            }
        }
        /// <summary>
        /// 更新時刻入力欄でのカーソルキー処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtTimeInterval_KeyDown(object sender, KeyEventArgs e)
        {
            // Up and Down move focus between the fill checkboxes around the interval box, because
            // a one-line text box does not use those keys itself.
            if (e.KeyCode == Keys.Down)
            {
                cbxFillChgDate.Select();
            }
            else if (e.KeyCode == Keys.Up)
            {
                cbxFillUpgrdDate.Select();
            }
        }
        /// <summary>
        /// UNIT#01スタンバイの分も反映するかどうか
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbxUnit01stby_CheckedChanged(object sender, EventArgs e)
        {
            // Applies to every standby row. Unchecking saves the row's current dates in
            // stbyscheduleList and copies the dates of the other row that has the same hidden unit
            // number. Checking restores the saved dates. Both paths blank the folder and recolor
            // the row.
            CheckBox chkBox = sender as CheckBox;
            for (int i = 0; i < dtGrdViSch.Rows.Count; i++)
            {
                DataGridViewRow row = dtGrdViSch.Rows[i];
                if (IsRowSTBY(row))
                {
                    int searchUnit = (int)row.Cells[DG_HIDE_UNIT].Value;
                    StbySchedule stby = null;
                    // A missing entry is created so the dates have somewhere to be saved. Rows
                    // loaded by SetdatSetSchedule1 already have one.
                    if (stbyscheduleList.ContainsKey(searchUnit))
                    {
                        stby = stbyscheduleList[searchUnit];
                    }
                    else
                    {
                        stby = new StbySchedule();
                        stbyscheduleList.Add(searchUnit, stby);
                    }
                    
                    // チェックが外れたら
                    if (!chkBox.Checked)
                    {
                        // 現在のグリッドビューの日付情報を保管しておく
                        stby.UpdateDate = row.Cells[DG_UPDATE].Value.ToString();
                        stby.ChangeDate = row.Cells[DG_CHGDATE].Value.ToString();
                        
                        row.Cells[DG_FTPINFO].Value = MAT.Application.Properties.Resources.SAMEASUNIT01; // ローカルに保管するので何でもいい
                        // Searches for the partner row that shares the hidden unit number,
                        // skipping the row itself. The first match supplies both dates.
                        for (int j = 0; j < dtGrdViSch.Rows.Count; j++)
                        {
                            if ((int)row.Cells[DG_HIDE_UNIT].Value == (int)dtGrdViSch.Rows[j].Cells[DG_HIDE_UNIT].Value
                                && i != j)
                            {
                                row.Cells[DG_UPDATE].Value = dtGrdViSch.Rows[j].Cells[DG_UPDATE].Value.ToString();
                                row.Cells[DG_CHGDATE].Value = dtGrdViSch.Rows[j].Cells[DG_CHGDATE].Value.ToString();
                                break;
                            }
                        }

                        row.Cells[DG_FOLDER].Value = ""; // 空文字入れとかないとDB的にエラー
                    }
                    else
                    {
                        row.Cells[DG_UPDATE].Value = stby.UpdateDate;
                        row.Cells[DG_CHGDATE].Value = stby.ChangeDate;

                        row.Cells[DG_FOLDER].Value = ""; // 空文字入れとかないとDB的にエラー
                    }

                    // 背景色管理
                    ChangeCellStyleBackColor(row.Cells[DG_UNIT],   1);
                    // Mode 1 paints a cell green only when its value differs from the snapshot.
                    // Equal cells go back to normal or gray, depending on the checkbox state just
                    // set.
                    ChangeCellStyleBackColor(row.Cells[DG_FTPINFO],1);
                    ChangeCellStyleBackColor(row.Cells[DG_UPDATE], 1);
                    ChangeCellStyleBackColor(row.Cells[DG_CHGDATE],1);
                    ChangeCellStyleBackColor(row.Cells[DG_FOLDER], 1);
                }
            }
        }
        #endregion

        #region History
        /// <summary>
        /// PBX履歴取得ボタン押下イベントハンドラー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnHist_Click(object sender, EventArgs e)
        {
            // History reads skip the unit-state query. Every unit from 1 to MAX_UNIT is queried
            // for dual-CPU status, and GetHistData then reads all of them.
            Button btn = (Button)sender;
            // PBX履歴取得ボタン押下イベントハンドラ
            if (btn.Name.Equals(btnExHistRead.Name))
            {
                // コントロール配置（先に低くするー）
                SetContainerEnable(false);

                // 接続アカウント無し
                if (String.Empty.Equals(OPProperties.ConnectAccount))
                {
                    MsgBox.MsgBoxShow(this, Message.GetMessage("E031"), this.Text, 1);
                    SetContainerEnable(true);
                    return;
                }

                // データ取得
                getRunningUnitInfoId = GetRunningUnitInfoNext.GetResult;
                runUnit.Clear();
                for (int p = 1; p <= MAX_UNIT; p++)
                {
                    runUnit.Add(p); // とりあえず1～MAX_UNITの値で入れとく
                }
                dualCpuUnitList.Clear();
                datSetHist1.DatTblHist.Rows.Clear(); // 実行結果テーブルクリア
                // Setting getRunningUnitInfoId to GetResult makes GetDualCpuInfoCallback continue
                // with GetHistData.
                GetDualCpuInfo();
            }
            else
            {
                return;
            }
        }
        #endregion

        #region Confirmation
        /// <summary>
        /// PBX稼働局確認ボタン押下イベントハンドラー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            Button btn = (Button)sender;
            // PBX稼働局確認ボタン押下イベントハンドラ
            if (btn.Name.Equals(btnExCfirmRead.Name))
            {
                // 接続アカウント無し
                if (String.Empty.Equals(OPProperties.ConnectAccount))
                {
                    MsgBox.MsgBoxShow(this, Message.GetMessage("E031"), this.Text, 1);
                    return;
                }
                // コントロール配置
                SetContainerEnable(false);

                runUnit.Clear();
                dualCpuUnitList.Clear();
                datSetConfirm1.DatTblConfirm.Rows.Clear();

                // The version read goes through the same unit-state and dual-CPU steps as the
                // schedule read and ends in GetProgVersion.
                getRunningUnitInfoId = GetRunningUnitInfoNext.GetProgVersion;
                GetRunningUnitInfo();
            }
            else
            {
                return;
            }
        }
        #endregion

        #region Others
        /// <summary>
        /// フォームの初期化
        /// </summary>
        /// <returns>なし</returns>
        private void FormInit()
        {
            SetTitle(tabCtrlMain.SelectedTab.Text); // 要素選択タブ名をフォームタイトルに表示する
            this.SetStyle(ControlStyles.ResizeRedraw, true); // スタイルにResizeRedrawを設定
        }
        /// <summary>
        /// 編集途中の値を確定する
        /// </summary>
        public void DeleteCurrnentFrm()
        {
            // EndEdit commits the text being typed into the cell. BeginEdit(true) then reopens the
            // current cell with its contents selected.
            dtGrdViSch.EndEdit();
            dtGrdViSch.BeginEdit(true);
        }
        /// <summary>
        /// フォーム内のコントロールをスレッドセーフに操作するメソッド
        /// </summary>
        /// <param name="tabname"></param>
        private void SetTitle(string tabname)
        {
            // ControlUtil runs the update on the UI thread. If the form has no handle yet, the
            // title is not changed.
            MethodInvoker del = delegate
            {
                lblTitle.Text = lng.GetResxSTR(1) + " > " + tabname;
            };
            ControlUtil.SafelyOperated(this, del);
        }
        /// <summary>
        /// タブごとの各コンテナを触れるかどうか
        /// </summary>
        /// <param name="enable"></param>
        private void SetContainerEnable(bool enable)
        {
            MethodInvoker del = delegate
            {
                // Disabling the whole tab control blocks every button, checkbox and grid on all
                // three tabs while a request is in flight.
                tabCtrlMain.Enabled = enable;
            };
            ControlUtil.SafelyOperated(this, del);
        }
        /// <summary>
        /// 指令送信
        /// </summary>
        /// <param name="reqobj">送信する指令</param>
        /// <param name="callback">コールバック</param>
        private void SendRequest(IReqIdenti reqobj, CallBack callback)
        {
            // 送出した指令を保持しておく
            sentReqId = reqobj.RequestID;
            // If reading Handle throws, the request is still posted, just without a parent handle.
            CArgs args = new CArgs();
            try
            {
                reqobj.Parent = this.Handle;
            }
            catch
            {
            }
            // The request travels as the second input argument after PAM.COM_LISTREQUEST. Its
            // reply reaches the callback as args.Out[0], which every callback casts back to
            // LISTREQUEST.
            args.SetInArguments(new object[] { PAM.COM_LISTREQUEST, reqobj });
            PostMessage(16777221, args, new CallBack(callback));
        }
        
        /// <summary>
        /// PBX状態取得指令 応答の局状態情報で稼働局リストを作る
        /// </summary>
        /// <param name="reqObj">局状態情報の応答</param>
        private void MakeRunUnitList(LISTREQUEST reqObj)
        {
            // Joins the SD text of the 13 reply items into one string. A failed item adds 32
            // dashes so that later items keep their offsets. The offsets below assume that each
            // normal item is also 32 characters long, which makes 416 characters in all.
            StringBuilder sd = new StringBuilder();
            runUnit.Clear();

            try
            {
                for (int i = 0; i < 13; i++)
                {
                    if (reqObj.MSGCode(i) == (int)MSG.NORMAL)
                        sd.Append(reqObj.SD(i));
                    else
                        sd.Append("--------------------------------"); // 異常値なのは空文字代入
                }
                // Unit k+1 is read from two characters at offset k*8. Unit 1 comes from characters
                // 0-1, unit 3 from 16-17 and unit 50 from 392-393. Only the text 10 adds the unit,
                // so a dash block never marks one.
                for (int k = 0; k < MAX_UNIT; k++)
                {
                    // 稼働・スタンバイだと0x10がたっている
                    string temp = sd.ToString().Substring(k * 4 * 2, 2);
                    if ("10".Equals(temp)) // 16 == 0x10が立っていれば稼働
                    {
                        runUnit.Add(k + 1); // アプリは0～(MAX_UNIT-1)の値で持ってるけど、PBXからの要求とかは1～MAX_UNITだから
                    }
                }

                // 操作対象に入っている局を強制的に使う
                if (OPProperties.ConnectUnitNum.Length != 0)
                {
                    // The connected unit number is added even when the state bytes did not show
                    // it. A non-numeric value makes int.Parse throw, and the catch then leaves
                    // runUnit as built so far.
                    int ConUnitNum = int.Parse(OPProperties.ConnectUnitNum);
                    if (!runUnit.Contains(ConUnitNum))
                    {
                        runUnit.Add(ConUnitNum);
                    }
                }
                // Sorting after the forced insert makes later requests go out in ascending unit
                // order.
                runUnit.Sort();
            }
            catch
            {
            }
        }
        /// <summary>
        /// 指定したコントロールにて、強制的にFocusする
        /// </summary>
        /// <param name="ctrl">対象コントロールオブジェクト</param>
        private void SetFocusOfControl(Control ctrl)
        {
            MethodInvoker del = delegate
            {
                ctrl.Select();
                ctrl.Focus();
            };
            ControlUtil.SafelyOperated(this, del);
        }
        #endregion

        #region Get&Set Common
        /// <summary>
        /// 稼動局UNIT情報を取得する
        /// </summary>
        private void GetRunningUnitInfo()
        {
            // One LWMEM entry with address 0496 and length 200. MakeRunUnitList parses the reply
            // in GetRunningUnitInfoCallback.
            string len = "200";
            string adr = "0496"; // 局状態情報
            LISTREQUEST sendObj = new LISTREQUEST();
            sendObj.AddtoList(1, "LWMEM", adr, len);
            SendRequest(sendObj, GetRunningUnitInfoCallback);
        }
        /// <summary>
        /// Dual-CPU情報を取得する
        /// </summary>
        private void GetDualCpuInfo()
        {
            // One FB00 entry per unit in runUnit, keyed by the two-digit unit followed by 17. For
            // example, unit 3 gives 0317. Units outside runUnit are not queried.
            LISTREQUEST sendObj = new LISTREQUEST();
            for (int p = 1; p <= MAX_UNIT; p++)
            {
                if (runUnit.Contains(p))
                {
                    sendObj.AddtoList( "FB00", p.ToString("d2") + "17");
                }
            }
            SendRequest(sendObj, new CallBack(GetDualCpuInfoCallback));
        }
        /// <summary>
        /// ポート番号を比較する（21は未設定と同じとみなす）
        /// </summary>
        /// <param name="orgVal">元の値</param>
        /// <param name="newVal">新しい値</param>
        /// <returns>同じならTrue</returns>
        private bool IsComparePORT(string orgVal, string newVal)
        {
            // Port 21 becomes empty on both sides. So '' against '21' counts as unchanged, while
            // '21' against '2121' does not.
            string orgPort = "21".Equals(orgVal) ? "" : orgVal;
            string newPort = "21".Equals(newVal) ? "" : newVal;
            return orgPort.Equals(newPort);
        }
        /// <summary>
        /// ユーザーIDを比較する（anonymousは未設定と同じとみなす）
        /// </summary>
        /// <param name="orgVal">元の値</param>
        /// <param name="newVal">新しい値</param>
        /// <returns>同じならTrue</returns>
        private bool IsCompareUSERID(string orgVal, string newVal)
        {
            // The anonymous check ignores case, so Anonymous against '' is unchanged. Any other
            // names are compared exactly, with case.
            string orgUser = "ANONYMOUS".Equals(orgVal.ToUpper()) ? "" : orgVal;
            string newUser = "ANONYMOUS".Equals(newVal.ToUpper()) ? "" : newVal;
            return orgUser.Equals(newUser);
        }
        /// <summary>
        /// パスワードを比較する（anonymousは未設定と同じとみなす）
        /// </summary>
        /// <param name="orgVal">元の値</param>
        /// <param name="newVal">新しい値</param>
        /// <returns>同じならTrue</returns>
        private bool IsComparePW(string orgVal, string newVal)
        {
            // Same rule as for user IDs: an anonymous password in any case equals an empty one,
            // and other values are compared exactly.
            string orgPw = "ANONYMOUS".Equals(orgVal.ToUpper()) ? "" : orgVal;
            string newPw = "ANONYMOUS".Equals(newVal.ToUpper()) ? "" : newVal;
            return orgPw.Equals(newPw);
        }
        /// <summary>
        /// FTP情報が変更されているか
        /// </summary>
        /// <returns>変更があればTrue</returns>
        private bool IsChangeFTPData()
        {
            // Standby rows are skipped, because their FTP cell shows SAMEASUNIT01 instead of data
            // of their own. Grid row i is compared with snapshot row i, and the first difference
            // ends the scan.
            for (int i = 0; i < dtGrdViSch.Rows.Count; i++)
            {
                DataGridViewRow drow = dtGrdViSch.Rows[i];
                DataRow cmpDrow = datSetScheduleOrg.DatTblUnitInfo.Rows[i];
                if (!IsRowSTBY(drow))
                {
                    if (!cmpDrow[DR_FTPINFO].Equals(drow.Cells[DG_FTPINFO].Value)
                        || !IsComparePORT(cmpDrow[DR_FTPPORT].ToString(), drow.Cells[DG_FTPPORT].Value.ToString())
                        || !IsCompareUSERID(cmpDrow[DR_FTPUSER].ToString(), drow.Cells[DG_FTPUSER].Value.ToString())
                        || !IsComparePW(cmpDrow[DR_FTPPW].ToString(), drow.Cells[DG_FTPPW].Value.ToString())
                        || !cmpDrow[DR_FOLDER_FOR_SYD].Equals(drow.Cells[DG_FOLDER_FOR_SYD].Value))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// 更新日時・切替り日時が変更されているか
        /// </summary>
        /// <returns>変更があればTrue</returns>
        private bool IsChangeDATE()
        {
            // Unlike the FTP check, standby rows count here too, so a standby date edit alone
            // enables a write. Values are compared as objects, so a cell must hold exactly the
            // snapshot's string to count as unchanged.
            for (int i = 0; i < dtGrdViSch.Rows.Count; i++)
            {
                DataGridViewRow drow = dtGrdViSch.Rows[i];
                DataRow cmpDrow = datSetScheduleOrg.DatTblUnitInfo.Rows[i];
                if (!cmpDrow[DR_UPDATE].Equals(drow.Cells[DG_UPDATE].Value)
                    || !cmpDrow[DR_CHGDATE].Equals(drow.Cells[DG_CHGDATE].Value))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// PBXアップグレード情報状態を取得する
        /// </summary>
        private void GetPBXUpgradeData()
        {
            // Per running unit this sends five 0C11 keys, 00 to 04, and two 0C52 keys, 00 and 01.
            // Unit 7 gives 0700 to 0704 and then 0700 and 0701. Dual-CPU units also get the two
            // 0C53 keys.
            LISTREQUEST sendObj = new LISTREQUEST();
            foreach (int cur in runUnit)
            {
                sendObj.AddtoList(1, "0C11", string.Format("{0:00}00", cur));     // FTP情報：IPアドレス
                sendObj.AddtoList(1, "0C11", string.Format("{0:00}01", cur));     //         ポート
                sendObj.AddtoList(1, "0C11", string.Format("{0:00}02", cur));     //         ユーザーID
                sendObj.AddtoList(1, "0C11", string.Format("{0:00}03", cur));     //         パスワード
                sendObj.AddtoList(1, "0C11", string.Format("{0:00}04", cur));     //         フォルダ
               
                sendObj.AddtoList(1, "0C52", string.Format("{0:00}00", cur));     // アップグレード日時
                sendObj.AddtoList(1, "0C52", string.Format("{0:00}01", cur));     // 切替り日時

                string unit = cur.ToString("d2");
                if (dualCpuUnitList.ContainsKey(unit))
                {
                    sendObj.AddtoList("0C53", unit + "00");   // STBYアップグレード日時
                    sendObj.AddtoList("0C53", unit + "01");   // STBY切替り日時
                }
            }
            SendRequest(sendObj, new CallBack(GetPBXUpgradeDataCallback));
        }
        /// <summary>
        /// 指令応答の内容をデータテーブルスケジュール1にセット
        /// </summary>
        /// <param name="resObj">LISTREQUESTの応答</param>
        private SetdatSetSchedule1Res SetdatSetSchedule1(LISTREQUEST resObj)
        {
            // Off the UI thread, the method runs itself again through Invoke and returns the
            // result of that inner call, so all table and grid work happens on the UI thread.
            SetdatSetSchedule1Res result = SetdatSetSchedule1Res.None;
            if (this.InvokeRequired)
            {
                MethodInvoker del = delegate
                {
                    result = SetdatSetSchedule1(resObj);
                };
                this.Invoke(del);
                return result;
            }

            // GetFtpDetail turns the reply into a list of FtpInfoMng entries and reports status
            // flags and the standby units with hardware errors through its out parameters. Its
            // Cancel, Error and STBYHarwareError bits become Cancel, SomeErr and STBYHarwareError
            // in the result below.
            FtpInfoMng ftpInfo = new FtpInfoMng();
            FtpInfoMng.GetFtpDetailCmdSts getFtpInfoSts;
            // 入力結果はLISTファイルを優先する
            List<FtpInfoMng> retFtpInfos = ftpInfo.GetFtpDetail(resObj, runUnit, dualCpuUnitList, out getFtpInfoSts, out hardWareErrStbyUnitList);

            // 取得指令の応答にエラーあり
            if ((getFtpInfoSts & FtpInfoMng.GetFtpDetailCmdSts.Cancel) == FtpInfoMng.GetFtpDetailCmdSts.Cancel)
            {
                result |= SetdatSetSchedule1Res.Cancel;
            }
            if ((getFtpInfoSts & FtpInfoMng.GetFtpDetailCmdSts.Error) == FtpInfoMng.GetFtpDetailCmdSts.Error)
            {
                result |= SetdatSetSchedule1Res.SomeErr;
            }
            if ((getFtpInfoSts & FtpInfoMng.GetFtpDetailCmdSts.STBYHarwareError) == FtpInfoMng.GetFtpDetailCmdSts.STBYHarwareError)
            {
                result |= SetdatSetSchedule1Res.STBYHarwareError;
            }

            foreach (FtpInfoMng fi in retFtpInfos)
            {
                // Each entry becomes one schedule row. innerFtp starts as DBNull here and is set
                // by ModifyUnitData before the row is added.
                DataRow scheDataRow = datSetSchedule1.DatTblUnitInfo.NewRow();
                scheDataRow[datSetSchedule1.DatTblUnitInfo.unitColumn] = fi.Unit;
                scheDataRow[datSetSchedule1.DatTblUnitInfo.ftpInfoColumn] = fi.IPAddress;
                scheDataRow[datSetSchedule1.DatTblUnitInfo.upDateColumn] = fi.UpgradeDate;
                scheDataRow[datSetSchedule1.DatTblUnitInfo.chgDateColumn] = fi.ChgOverDate;
                scheDataRow[datSetSchedule1.DatTblUnitInfo.folderColumn] = fi.Folder;
                scheDataRow[datSetSchedule1.DatTblUnitInfo.ftpPortColumn] = fi.Port;
                scheDataRow[datSetSchedule1.DatTblUnitInfo.ftpUserColumn] = fi.User;
                scheDataRow[datSetSchedule1.DatTblUnitInfo.ftpPasswordColumn] = fi.Passwd;
                scheDataRow[datSetSchedule1.DatTblUnitInfo.innerFtpColumn] = DBNull.Value; // フォーム用の値は入れない
                scheDataRow[datSetSchedule1.DatTblUnitInfo.folder_for_sydColumn] = fi.FolderForSyd;
                scheDataRow[datSetSchedule1.DatTblUnitInfo.hideUnitNoColumn] = fi.HideUnit;
                scheDataRow[datSetSchedule1.DatTblUnitInfo.dualCpuColumn] = fi.DualCpu;

                // ModifyUnitData may clear the folder and sets innerFtp. It runs before Rows.Add,
                // so the grid never shows the unadjusted values.
                ModifyUnitData(ref scheDataRow);

                datSetSchedule1.DatTblUnitInfo.Rows.Add(scheDataRow);

                // Entries whose DualCpu flag is false become standby rows, as IsRowSTBY reads it.
                // Their read dates are saved for cbxUnit01stby. The read button clears this
                // dictionary first, so each hidden unit number is added only once per read.
                if (!fi.DualCpu)
                {
                    StbySchedule stby = new StbySchedule();
                    stby.UpdateDate = fi.UpgradeDate;
                    stby.ChangeDate = fi.ChgOverDate;
                    stbyscheduleList.Add(fi.HideUnit, stby);                    
                }
            }
            
            // InnFTPInvalid is outside NotPerfect, so it can be set together with Perfect. The
            // callback then shows both the success message and the list of units.
            if (invalidDataUnits.Count != 0)
            {
                result |= SetdatSetSchedule1Res.InnFTPInvalid;
            }

            datSetSchedule1.DatTblUnitInfo.AcceptChanges(); // 内部修正分で変更になってる分を元に戻さなきゃ

            if (datSetSchedule1.DatTblUnitInfo.Count != 0)
            {
                // データがあった場合は、スクロール位置もデータの一番上に戻す
                dtGrdViSch.FirstDisplayedScrollingRowIndex = 0;
            }

            // StrArrayをDataSetに格納しようとしてもできないのでここでしちゃう
            datSetScheduleOrg.DatTblUnitInfo.Clear();
            // The snapshot is rebuilt from the grid cells, not from the table, so it holds the
            // values exactly as the cells show them and in grid row order. The change checks by
            // index rely on that order.
            foreach (DataGridViewRow r in dtGrdViSch.Rows)
            {
                string unit     = r.Cells[DG_UNIT].Value.ToString();
                string ftpinfo  = r.Cells[DG_FTPINFO].Value.ToString();
                string up       = r.Cells[DG_UPDATE].Value.ToString();
                string chg      = r.Cells[DG_CHGDATE].Value.ToString();
                string folder   = r.Cells[DG_FOLDER].Value.ToString();
                string port     = r.Cells[DG_FTPPORT].Value.ToString();
                string user     = r.Cells[DG_FTPUSER].Value.ToString();
                string pw       = r.Cells[DG_FTPPW].Value.ToString();
                // innerFtp and dualCpu are cast straight to bool, so every row must have had
                // innerFtp set by ModifyUnitData and dualCpu set from the entry.
                bool innerftp   = (bool)r.Cells[DG_INNERFTP].Value;
                string folderSy = r.Cells[DG_FOLDER_FOR_SYD].Value.ToString();
                int hideUnitNo  = (int)r.Cells[DG_HIDE_UNIT].Value;
                bool is2Cpu     = (bool)r.Cells[DG_DUAL_CPU].Value;
                datSetScheduleOrg.DatTblUnitInfo.Rows.Add(unit, ftpinfo, up, chg, folder, port, user, pw, innerftp, folderSy,hideUnitNo,is2Cpu);
                // Right after the copy every cell equals its snapshot value, so mode 1 only
                // applies the standby-row styling here and leaves main rows normal.
                ChangeCellStyleBackColor(r.Cells[DG_UNIT],    1);
                ChangeCellStyleBackColor(r.Cells[DG_FTPINFO], 1);
                ChangeCellStyleBackColor(r.Cells[DG_UPDATE],  1);
                ChangeCellStyleBackColor(r.Cells[DG_CHGDATE], 1);
                ChangeCellStyleBackColor(r.Cells[DG_FOLDER],  1);
            }

            // STBY局がある場合は、チェックボックスを表示する
            if (stbyscheduleList.Count > 0)
            {
                // Setting Checked raises cbxUnit01stby_CheckedChanged when the box was unchecked.
                // That handler restores the read dates saved in stbyscheduleList just above, so
                // the rows keep what was read.
                cbxUnit01stby.Visible = true;
                cbxUnit01stby.Checked = true;
            }

            if (datSetSchedule1.DatTblUnitInfo.Count == 0)
            {
                result |= SetdatSetSchedule1Res.NoUnit;
            }

            // Perfect is added only when none of SomeErr, NoUnit, Cancel or STBYHarwareError was
            // set.
            if ((result & SetdatSetSchedule1Res.NotPerfect) == 0)
            {
                result |= SetdatSetSchedule1Res.Perfect;
            }

            return result;
        }
        /// <summary>
        /// 表示された情報を成型する。IPやフォルダが不整合の場合は省いたりとか。
        /// </summary>
        /// <param name="drow">操作対象のテーブル行</param>
        private void ModifyUnitData(ref DataRow drow)
        {
            // Asks the host for the inner FTP server's address and port once per row. When they
            // match, it also asks for the user list, so a read of many rows sends several host
            // messages.
            string ipAddr, port;
            GetInnerFtpIpInfo(out ipAddr, out port);
            // A row whose address or port differs from the inner server is treated as an external
            // server. innerFtp is set to false, and no folder link is shown.
            if (!ipAddr.Equals(drow[DR_FTPINFO]) || !port.Equals(drow[DR_FTPPORT]))
            {
                drow[DR_INNERFTP] = false;
                drow[DR_FOLDER] = String.Empty; // FTPサーバが異なった時は何をしてもフォルダ情報を出さないようにする
                return;
            }

            List<FtpInfoMng> ftpUsers = GetInnerFtpUserInfo();
            foreach (FtpInfoMng ftp in ftpUsers)
            {
                // The first user whose name and password both match decides the outcome. Names and
                // passwords are compared exactly, with case.
                if (ftp.User.Equals(drow[DR_FTPUSER]) && ftp.Passwd.Equals(drow[DR_FTPPW]))
                {
                    // A matching inner user together with a non-empty folder_for_syd is treated as
                    // inconsistent data. The unit number is recorded for the warning, and the link
                    // is hidden.
                    if ((drow[DR_FOLDER_FOR_SYD] as string).Length != 0)
                    {
                        string unit = drow[DR_UNIT] as string;
                        // Takes the two characters that follow the resource prefix. For example, a
                        // label starting UNIT05 with a four-character prefix gives 05.
                        unit = unit.Substring(lng.GetResxSTR(7).Length, 2);
                        invalidDataUnits.Add(unit);
                        drow[DR_INNERFTP] = false;
                        drow[DR_FOLDER] = String.Empty; // FTPフォルダ情報が不正なら取り除く
                    }
                    else
                    {
                        // Otherwise the row is marked as inner FTP and shows that user's home
                        // folder as its link.
                        drow[DR_INNERFTP] = true;
                        drow[DR_FOLDER] = ftp.Folder;
                    }
                    return;
                }
            }

            drow[DR_INNERFTP] = false;
            drow[DR_FOLDER] = String.Empty; // FTPユーザ/パスが不整合の場合、FTPフォルダ情報を出さないようにする
        }
        /// <summary>
        /// 各セルのラベルボタン押下時処理
        /// </summary>
        /// <param name="sender"></param>
        private void OpenScheDetail(DataGridView dgv, int columnIndex)
        {
            // Opens the FTP editor or the date editor for the current cell. Any other column
            // returns without opening a dialog. Each dialog receives this form, the current cell
            // and the row's unit label.
            Form f;
            DataGridViewCell dgvc = dgv.CurrentCell;
            string unitNumStr = dgv.CurrentRow.Cells[DG_UNIT].Value as string; // "UNIT01 SC-xxx..."

            if (columnIndex == dgv.Columns.IndexOf(this.ftpInfoDataGridViewTextBoxColumn))
            {
                FtpInfoMng fi = new FtpInfoMng(unitNumStr);
                f = new FtpInfo(this, dgv.CurrentCell, fi);
            }
            else if (columnIndex == dgv.Columns.IndexOf(this.upDateDataGridViewTextBoxColumn))
            {
                // A date that can be parsed is reformatted with DATE_FORMAT. Anything that cannot
                // be parsed, including an empty cell, opens the editor with an empty string.
                DateTime parseTmp;
                string dateTime = String.Empty;
                if (DateTime.TryParse(dgv.CurrentRow.Cells[DG_UPDATE].Value as string, out parseTmp))
                {
                    dateTime = parseTmp.ToString(DATE_FORMAT);
                }

                f = new DateConfig(this, dgv.CurrentCell, unitNumStr, dateTime);
            }
            else if (columnIndex == dgv.Columns.IndexOf(this.chgDateDataGridViewTextBoxColumn))
            {
                DateTime parseTmp;
                string dateTime = String.Empty;
                if (DateTime.TryParse(dgv.CurrentRow.Cells[DG_CHGDATE].Value as string, out parseTmp))
                {
                    dateTime = parseTmp.ToString(DATE_FORMAT);
                }
                f = new DateConfig(this, dgv.CurrentCell, unitNumStr, dateTime);
            }
            else
            {
                return;
            }
            // Places the editor just below the current cell.
            // The cell's screen bounds, as its AccessibilityObject.Bounds give them (which Mono lacks).
            Rectangle cellBounds = dgv.RectangleToScreen(dgv.GetCellDisplayRectangle(dgvc.ColumnIndex, dgvc.RowIndex, false));
            // Puts the dialog's top-left corner at the cell's left edge, one cell height below the
            // cell's top, in screen coordinates.
            f.Location = new Point(cellBounds.X, dgvc.Size.Height + cellBounds.Y);
            f.Text = this.Text; // メインフォームのタイトルを各編集ウィンドウに渡す
            f.Owner = this;
            // Modal, so the grid stays blocked until the dialog closes. The dialog is disposed
            // right afterwards.
            f.ShowDialog();
            f.Dispose();
        }
        #endregion

        #region Edit PBX DB
        /// <summary>
        /// 一括設定実行
        /// </summary>
        private void StartFillIn()
        {
            // Runs the selected fills in this order: FTP info, upgrade date, change date. It then
            // recolors every cell except unit and folder. If any fill reports false, one error
            // message is shown after all of them have run.
            bool isSuccess = true;
            // Row 0 is the source for every fill, so with one row or none there is nothing to copy
            // to.
            if (dtGrdViSch.Rows.Count <= 1) // 一括書き込み対象局がない・・・
            {
                SetContainerEnable(true);
                return;
            }

            if (cbxFillFtpInfo.Checked) // FTP情報設定チェック
            {
                isSuccess &= PasteMainUnitData();
            }
            if (cbxFillUpgrdDate.Checked) // 更新日時設定チェック
            {
                isSuccess &= PasteMainUnitDataUpgradeDate();
            }
            if (cbxFillChgDate.Checked) // 切替り日時設定チェック
            {
                isSuccess &= PasteMainUnitDataChangeDate();
            }
            ChangeAllCellBackColor(1);

            if (!isSuccess)
            {
                MsgBox.MsgBoxShow(this, lng.GetResxExxx(5), this.Text, 1);
            }

            SetContainerEnable(true);
        }
        /// <summary>
        /// 表の左端(UNIT01)の値をペースト先にも反映する
        /// ※データはグリッドビューからとる
        /// </summary>
        /// <returns>反映できたか</returns>
        private bool PasteMainUnitData()
        {
            // Copies every FTP field from row 0 to each non-standby row. Standby rows keep showing
            // SAMEASUNIT01 and are left as they are.
            dtGrdViSch.SuspendLayout();
            try
            {
                DataGridViewRow firstRow = dtGrdViSch.Rows[0]; // 起点とするのはUNIT01

                for (int i = 1; i < dtGrdViSch.Rows.Count; i++)
                {
                    if (!IsRowSTBY(dtGrdViSch.Rows[i]))
                    {
                        DataGridViewRow editRow = dtGrdViSch.Rows[i];
                        editRow.Cells[DG_FTPINFO].Value = firstRow.Cells[DG_FTPINFO].Value;
                        editRow.Cells[DG_FOLDER].Value = firstRow.Cells[DG_FOLDER].Value;
                        editRow.Cells[DG_FTPPORT].Value = firstRow.Cells[DG_FTPPORT].Value;
                        editRow.Cells[DG_FTPUSER].Value = firstRow.Cells[DG_FTPUSER].Value;
                        editRow.Cells[DG_FTPPW].Value = firstRow.Cells[DG_FTPPW].Value;
                        editRow.Cells[DG_INNERFTP].Value = firstRow.Cells[DG_INNERFTP].Value;
                        editRow.Cells[DG_FOLDER_FOR_SYD].Value = firstRow.Cells[DG_FOLDER_FOR_SYD].Value;

                        // 色変更
                        DataRow cmpDrow = datSetScheduleOrg.DatTblUnitInfo.Rows[i];
                        // The FTP info cell alone carries the change color for the whole FTP
                        // group. It turns green when any copied field differs from the snapshot
                        // row at the same index.
                        editRow.Cells[DG_FTPINFO].Style.BackColor = NORMAL_CELL_COLOR;
                        if (!cmpDrow[DR_FTPINFO].Equals(editRow.Cells[DG_FTPINFO].Value)
                            || !cmpDrow[DR_FTPPORT].Equals(editRow.Cells[DG_FTPPORT].Value)
                            || !cmpDrow[DR_FTPUSER].Equals(editRow.Cells[DG_FTPUSER].Value)
                            || !cmpDrow[DR_FTPPW].Equals(editRow.Cells[DG_FTPPW].Value)
                            || !cmpDrow[DR_INNERFTP].Equals(editRow.Cells[DG_INNERFTP].Value)
                            || !cmpDrow[DR_FOLDER_FOR_SYD].Equals(editRow.Cells[DG_FOLDER_FOR_SYD].Value)
                            )
                        {
                            editRow.Cells[DG_FTPINFO].Style.BackColor = CHG_CELL_COLOR;
                        }
                    }
                }
            }
            catch
            {
                // none
            }
            dtGrdViSch.ResumeLayout();
            dtGrdViSch.Refresh();
            return true;
        }
        /// <summary>
        /// 更新日時を一括反映する
        /// ※データはグリッドビューからとる
        /// </summary>
        /// <returns>反映できたか</returns>
        private bool PasteMainUnitDataUpgradeDate()
        {
            dtGrdViSch.SuspendLayout();
            DataGridViewRow firstRow = dtGrdViSch.Rows[0]; // 起点とするのはUNIT01
            // An empty first value, or one equal to VAL_NOWEXECUTE, is copied unchanged to every
            // other row, standby rows included.
            if (String.IsNullOrEmpty(firstRow.Cells[DG_UPDATE].Value as string)
                || MAT.Application.Properties.Resources.VAL_NOWEXECUTE.Equals(firstRow.Cells[DG_UPDATE].Value as string))
            {
                // 即時実行
                for (int i = 1; i < dtGrdViSch.Rows.Count; i++)
                {
                    DataGridViewRow editRow = dtGrdViSch.Rows[i];
                    editRow.Cells[DG_UPDATE].Value = firstRow.Cells[DG_UPDATE].Value;
                    ChangeCellStyleBackColor(editRow.Cells[DG_UPDATE], 1);
                }
            }
            else
            {
                DateTime dateTime;
                // A first date that cannot be parsed makes the fill report failure without
                // touching any other row.
                if (!DateTime.TryParse(firstRow.Cells[DG_UPDATE].Value as string, out dateTime))
                    return false; // フォーマットが合わないとここで出ていく
                for (int i = 1; i < dtGrdViSch.Rows.Count; i++)
                {
                    string setdate;
                    DataGridViewRow editRow = dtGrdViSch.Rows[i];

                    // 局種固定
                    if (IsRowSTBY(editRow) && !cbxUnit01stby.Checked)
                    {
                        // A standby row locked by the unchecked box takes the date of the row just
                        // above it and does not advance the running time.
                        setdate = dtGrdViSch.Rows[i - 1].Cells[DG_UPDATE].Value as string;
                    }
                    else
                    {
                        // 日付文字列勘案
                        dateTime = dateTime.AddMinutes(Convert.ToDouble(txtTimeInterval.Text));
                        // Every other row adds the interval to the previous result, so times step
                        // forward. With 10 minutes and row 0 at 12:00, rows 1 to 3 get 12:10,
                        // 12:20 and 12:30. If row 2 is a locked standby row, they get 12:10, 12:10
                        // and 12:20.
                        setdate = dateTime.ToString(DATE_FORMAT);
                    }

                    // 日時セット
                    editRow.Cells[DG_UPDATE].Value = setdate;
                    ChangeCellStyleBackColor(editRow.Cells[DG_UPDATE], 1);
                }
            }
            return true;
        }
        /// <summary>
        /// 切替り日時を一括反映する
        /// ※データはグリッドビューからとる
        /// </summary>
        /// <returns>反映できたか</returns>
        private bool PasteMainUnitDataChangeDate()
        {
            bool ret = true;
            dtGrdViSch.SuspendLayout();
            {
                try
                {
                    // Change dates are copied unchanged to every row, standby rows included, with
                    // no interval added.
                    for (int i = 1; i < dtGrdViSch.Rows.Count; i++)
                    {
                        dtGrdViSch.Rows[i].Cells[DG_CHGDATE].Value = dtGrdViSch.Rows[0].Cells[DG_CHGDATE].Value;
                        ChangeCellStyleBackColor(dtGrdViSch.Rows[i].Cells[DG_CHGDATE], 1);
                    }
                }
                catch
                {
                    // Any exception stops the copy partway through and makes StartFillIn show its
                    // error message.
                    ret = false;
                }
            }
            dtGrdViSch.ResumeLayout();
            dtGrdViSch.Refresh();
            return ret;
        }

        /// <summary>
        /// リンク先を開く
        /// </summary>
        /// <param name="uri">リンク先</param>
        private void OpenLinkedSite(string uri)
        {
            // A separate thread keeps the form responsive while the link is being opened.
            Thread overTh = new Thread(delegate() { OpenLinkedSiteThread(uri); });
            overTh.Start();
        }
        /// <summary>
        /// リンク先を開く - スレッド用
        /// </summary>
        /// <param name="uri">リンク先</param>
        private void OpenLinkedSiteThread(string uri)
        {
            try
            {
                // The link text is used as the file to start, so a folder path or URL opens in
                // whatever program is associated with it. Any failure shows E038.
                Process process = new Process();
                process.StartInfo.FileName = uri;
                process.Start();
            }
            catch
            {
                MsgBox.MsgBoxShow(this, Message.GetMessage("E038"), this.Text, 1);
            }
        }
        /// <summary>
        /// 引数で与えられた文字列のフォーマットで日時をセットする
        /// </summary>
        /// <param name="dgvc"></param>
        /// <param name="dateTime"></param>
        public void SetDateTime(DataGridViewCell dgvc, string dateTime)
        {
            // Twelve zeros are shown as VAL_NOWEXECUTE. WritePBXDateTime turns that text back into
            // zeros when writing.
            if (dateTime.Equals("000000000000"))
            {
                dgvc.Value = MAT.Application.Properties.Resources.VAL_NOWEXECUTE;
            }
            else
            {
                dgvc.Value = dateTime;
            }
            ChangeCellStyleBackColor(dgvc, 1);

            // When a main dual-CPU row is edited while standby rows are locked (box shown but
            // unchecked), the same value is also written into the standby row. That row is found
            // by the display label GetDispUnit builds for the standby side.
            if (IsDualCpuUnit((int)dgvc.OwningRow.Cells[DG_HIDE_UNIT].Value) && !IsRowSTBY(dgvc.OwningRow)
                    && cbxUnit01stby.Visible == true && cbxUnit01stby.Checked==false)
            {
                string unitname = InputValidator.GetDispUnit((int)dgvc.OwningRow.Cells[DG_HIDE_UNIT].Value, dualCpuUnitList, false);
                SetGridData(unitname, dgvc.OwningColumn.Name, dgvc.Value as string);
            }
        }
        /// <summary>
        /// 編集結果を反映する
        /// </summary>
        /// <param name="ftpInfo">FTPの情報</param>
        public void SetFtpsData(DataGridViewCell dgvc, FtpInfoMng ftpInfo)
        {
            this.ftpInfoList.Add(ftpInfo);
            // A standby row's FTP cell always shows SAMEASUNIT01, but the other FTP fields from
            // the dialog are still stored in that row.
            if (!IsRowSTBY(dgvc.OwningRow))
            {
                dgvc.Value = ftpInfo.IPAddress;
            }
            else
            {
                dgvc.Value = MAT.Application.Properties.Resources.SAMEASUNIT01;
            }
            dgvc.OwningRow.Cells[DG_FOLDER].Value = ftpInfo.Folder;
            dgvc.OwningRow.Cells[DG_FTPPORT].Value = ftpInfo.Port;
            dgvc.OwningRow.Cells[DG_FTPUSER].Value = ftpInfo.User;
            dgvc.OwningRow.Cells[DG_FTPPW].Value = ftpInfo.Passwd;
            dgvc.OwningRow.Cells[DG_INNERFTP].Value = ftpInfo.InnerFtp;
            dgvc.OwningRow.Cells[DG_FOLDER_FOR_SYD].Value = ftpInfo.FolderForSyd;

            // 色変更
            DataRow cmpDrow = datSetScheduleOrg.DatTblUnitInfo.Rows[dgvc.RowIndex];

            DataGridViewCell port = dgvc.OwningRow.Cells[DG_FTPPORT];
            DataGridViewCell user = dgvc.OwningRow.Cells[DG_FTPUSER];
            DataGridViewCell pw = dgvc.OwningRow.Cells[DG_FTPPW];
            DataGridViewCell folderForSyd = dgvc.OwningRow.Cells[DG_FOLDER_FOR_SYD];

            // Grid column indices are used to index the snapshot's ItemArray. This works because
            // the grid columns and the snapshot columns are in the same order. Any difference
            // turns the FTP cell green. Otherwise mode 1 decides its color by comparing the FTP
            // cell alone.
            if (!cmpDrow.ItemArray[dgvc.ColumnIndex].Equals(dgvc.Value)
                || !cmpDrow.ItemArray[port.ColumnIndex].Equals(port.Value.ToString())
                || !cmpDrow.ItemArray[user.ColumnIndex].Equals(user.Value.ToString())
                || !cmpDrow.ItemArray[pw.ColumnIndex].Equals(pw.Value.ToString())
                || !cmpDrow.ItemArray[folderForSyd.ColumnIndex].Equals(folderForSyd.Value.ToString())
                )
            {
                dgvc.Style.BackColor = CHG_CELL_COLOR;
            }
            else
            {
                ChangeCellStyleBackColor(dgvc, 1);
            }
        }
        /// <summary>
        /// スケジューリング画面の編集結果部背景色を標準に戻す
        /// </summary>
        private void SetScheDefaultRowBackColor()
        {
            // Clears row-level colors only. Cell-level colors are reset separately by
            // SetScheDefaultCellForeColor.
            MethodInvoker del = delegate
            {
                for (int i = 0; i < dtGrdViSch.Rows.Count; i++)
                {
                    dtGrdViSch.Rows[i].DefaultCellStyle.BackColor = NORMAL_CELL_COLOR;
                }
            };
            ControlUtil.SafelyOperated(this, del);
        }
        /// <summary>
        /// FTP設定・スケジューリング設定の入力値をチェックする
        /// </summary>
        /// <returns>エラーがあったか</returns>
        private ScheRowInputErr ChkScheRowInput()
        {
            // Returns every error found as flags, but moves the current cell only to the first
            // error and scrolls it into view when hidden.
            dtGrdViSch.Focus();
            ScheRowInputErr result = ScheRowInputErr.OK;
            bool wasFocus = false; // 一度フォーカスをしたらもうフォーカスしない
            for (int i = 0; i < dtGrdViSch.Rows.Count; i++)
            {
                DataGridViewRow drow = dtGrdViSch.Rows[i];
                // Empty text or VAL_NOWEXECUTE counts as no date. Such rows need no FTP address
                // and skip the date-order check.
                bool isIpInvalid = "".Equals(drow.Cells[DG_FTPINFO].Value.ToString());
                bool isUpDtInvalid = "".Equals(drow.Cells[DG_UPDATE].Value.ToString())
                        || MAT.Application.Properties.Resources.VAL_NOWEXECUTE.Equals(drow.Cells[DG_UPDATE].Value.ToString());
                bool isFolderInvalid = "".Equals(drow.Cells[DG_FOLDER].Value.ToString()); // ドキュメントには必須だとは書いていない・・・
                bool isChgDtInvalid = "".Equals(drow.Cells[DG_CHGDATE].Value.ToString())
                        || MAT.Application.Properties.Resources.VAL_NOWEXECUTE.Equals(drow.Cells[DG_CHGDATE].Value.ToString());

                // IPアドレス
                if (isIpInvalid && !isUpDtInvalid)
                {
                    // An FTP address is required only for rows that have a real upgrade date.
                    result |= ScheRowInputErr.FtpIp;
                    if (!wasFocus)
                    {
                        dtGrdViSch.CurrentCell = dtGrdViSch[DG_FTPINFO, i];
                        if (!dtGrdViSch.CurrentCell.Displayed)
                        {
                            dtGrdViSch.FirstDisplayedScrollingRowIndex = i;
                        }
                        wasFocus = true;
                    }
                }

                // アップグレード予定日時と切替え予定日時の矛盾
                if (!isUpDtInvalid && !isChgDtInvalid)
                {
                    // Both dates are parsed with DateTimeConverter. The change date must be
                    // strictly later than the upgrade date, so equal times are also a conflict and
                    // both cells are painted.
                    TypeConverter convertDate = new DateTimeConverter();
                    string updateDt = drow.Cells[DG_UPDATE].Value.ToString();
                    string chgOverDt = drow.Cells[DG_CHGDATE].Value.ToString();

                    DateTime setUpDate = (DateTime)convertDate.ConvertFrom(updateDt);
                    DateTime setChgOverDate = (DateTime)convertDate.ConvertFrom(chgOverDt);

                    // 切替り予定日時がアップグレード予定日時以前なら矛盾
                    if ((setChgOverDate.CompareTo(setUpDate)) <= 0)
                    {
                        result |= ScheRowInputErr.DateContradiction;
                        drow.Cells[DG_UPDATE].Style.BackColor = WRITE_ERR_CELL_COLOR;
                        drow.Cells[DG_CHGDATE].Style.BackColor = WRITE_ERR_CELL_COLOR;
                        if (!wasFocus)
                        {
                            dtGrdViSch.CurrentCell = dtGrdViSch[DG_UPDATE, i];
                            if (!dtGrdViSch.CurrentCell.Displayed)
                            {
                                dtGrdViSch.FirstDisplayedScrollingRowIndex = i;
                            }
                            wasFocus = true;
                        }
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// スケジューリング画面のデータグリッドビューの各セルをデフォルト色に戻す
        /// </summary>
        private void SetScheDefaultCellForeColor()
        {
            // Mode 0 resets the unit, FTP and date cells of main rows to normal. Standby rows
            // still get their gray or read-only styling from ChangeCellStyleBackColor.
            for (int i = 0; i < dtGrdViSch.Rows.Count; i++)
            {
                DataGridViewRow row = dtGrdViSch.Rows[i];
                ChangeCellStyleBackColor(row.Cells[DG_UNIT],   0);
                ChangeCellStyleBackColor(row.Cells[DG_FTPINFO],0);
                ChangeCellStyleBackColor(row.Cells[DG_UPDATE], 0);
                ChangeCellStyleBackColor(row.Cells[DG_CHGDATE],0);
            }
        }
        /// <summary>
        /// セルの背景色を欲しい色に変更する()
        /// </summary>
        /// <param name="cell">操作対象セル</param>
        /// <param name="mode">モード（1:変更あり 2:書込み失敗 その他:変更なし）</param>
        private void ChangeCellStyleBackColor(DataGridViewCell cell, int mode)
        {
            // The mode color is applied only to cells whose value differs from the snapshot at the
            // same row and column. Equal cells go back to normal, or gray for locked standby
            // cells. After a write, mode 2 therefore leaves only failed cells in the error color,
            // because successful entries update the snapshot first.
            int row = cell.RowIndex;
            int col = cell.ColumnIndex;
            Color setColor; // セルの色を設定する色
            
            {
                if (mode == 1)
                {
                    setColor = CHG_CELL_COLOR;
                }
                else if (mode == 2)
                {
                    setColor = WRITE_ERR_CELL_COLOR;
                }
                else
                {
                    setColor = NORMAL_CELL_COLOR; // 一部変更前と変更後の値が一致しても、他に変更している場所があるとそちらが二重カウントされることがある
                }
            }
            
            if (!IsRowSTBY(dtGrdViSch.Rows[row])) // 行がSTBY局ではなく
            {
                if (datSetScheduleOrg.DatTblUnitInfo.Rows[row][col].Equals(dtGrdViSch.Rows[row].Cells[col].Value)) // 元の値と新しい値が同じなら色を戻す
                {
                    dtGrdViSch.Rows[row].Cells[col].Style.BackColor = NORMAL_CELL_COLOR;
                }
                else
                {
                    dtGrdViSch.Rows[row].Cells[col].Style.BackColor = setColor;
                }
            }
            else
            {
                // On standby rows the unit and folder cells are never compared. They are gray
                // whenever the box is unchecked and normal otherwise.
                if (DG_UNIT.Equals(cell.OwningColumn.Name) || DG_FOLDER.Equals(cell.OwningColumn.Name))
                {
                    // UNIT・FOLDERは操作対象外なので、常に読み取りモード
                    cell.Style.BackColor = cbxUnit01stby.Checked ? NORMAL_CELL_COLOR : READONLY_CELL_COLOR;
                }
                else if (DG_FTPINFO.Equals(cell.OwningColumn.Name))
                {
                    // stby局ではFTP情報を"UNIT01と同じ"とするので、値を差し替える
                    cell.Value = MAT.Application.Properties.Resources.SAMEASUNIT01;
                    cell.Style.BackColor = READONLY_CELL_COLOR;
                    // The FTP cell of a standby row is forced to read-only every time, and its
                    // value is replaced even if the row held something else.
                    cell.ReadOnly = true;
                }
                else if (DG_UPDATE.Equals(cell.OwningColumn.Name) || DG_CHGDATE.Equals(cell.OwningColumn.Name))
                {
                    if (datSetScheduleOrg.DatTblUnitInfo.Rows[row][col].Equals(dtGrdViSch.Rows[row].Cells[col].Value)) // 元の値と新しい値が同じなら
                    {
                        cell.Style.BackColor = cbxUnit01stby.Checked ? NORMAL_CELL_COLOR : READONLY_CELL_COLOR;
                    }
                    else
                    {
                       dtGrdViSch.Rows[row].Cells[col].Style.BackColor = setColor;
                    }

                    // Upd日/切替り日は、状態に応じて操作を制御する
                    cell.ReadOnly = cbxUnit01stby.Checked ? false : true;
                }

            }
        }
        /// <summary>
        /// 全てのセルの背景色を変更する
        /// </summary>
        /// <param name="mode">色変更モード</param>
        private void ChangeAllCellBackColor(int mode)
        {
            // Unit and folder cells are skipped. Every other cell, hidden columns included, goes
            // through the snapshot comparison with the given mode.
            for (int i = 0; i < dtGrdViSch.Rows.Count; i++)
            {
                DataGridViewRow drow = dtGrdViSch.Rows[i];
                foreach (DataGridViewCell dgvc in dtGrdViSch.Rows[i].Cells)
                {
                    if (DG_UNIT.Equals(dgvc.OwningColumn.Name) || DG_FOLDER.Equals(dgvc.OwningColumn.Name))
                    {
                        continue; // 機種とフォルダは対象リストに入らない
                    }
                    ChangeCellStyleBackColor(dgvc, mode);
                }
            }
        }
        /// <summary>
        /// 全ての日時セルの背景色を変更する
        /// </summary>
        /// <param name="mode">色変更モード</param>
        private void ChangeDateCellBackColor(int mode)
        {
            for (int i = 0; i < dtGrdViSch.Rows.Count; i++)
            {
                DataGridViewRow drow = dtGrdViSch.Rows[i];
                foreach (DataGridViewCell dgvc in dtGrdViSch.Rows[i].Cells)
                {
                    if (DG_UPDATE.Equals(dgvc.OwningColumn.Name) || DG_CHGDATE.Equals(dgvc.OwningColumn.Name))
                    {
                        ChangeCellStyleBackColor(dgvc, mode);
                    }
                }
            }
        }
        /// <summary>
        /// FTP関連情報を取得する PBXのFTPサーバー情報
        /// </summary>
        /// <param name="ipAddress">現在のFTPサーバーアドレス</param>
        /// <param name="cmdPort">現在のFTPサーバーポート</param>
        public void GetInnerFtpIpInfo(out string ipAddress, out string cmdPort)
        {
            // Synchronous host query. The address comes back in Out[1] and the port in Out[2]. A
            // null or empty value becomes an empty string, so ModifyUnitData can call Equals on
            // both.
            CArgs args = new CArgs();
            args.SetInArguments(new object[] { "ftpacc.dll", "FTPACC_IPADDRESS" });
            SendMessage(134217733, ref args);
            ipAddress = args.Out[1] as string;
            cmdPort = args.Out[2] as string;
            if (String.IsNullOrEmpty(ipAddress))
            {
                ipAddress = String.Empty;
            }
            if (String.IsNullOrEmpty(cmdPort))
            {
                cmdPort = String.Empty;
            }
        }
        /// <summary>
        /// 現在登録されているユーザー情報を取得する
        /// </summary>
        public List<FtpInfoMng> GetInnerFtpUserInfo()
        {
            // Only a reply whose first item is GOOD is parsed. Each later item is a tab-separated
            // line of user, password and home folder, and any other reply gives an empty list.
            CArgs args = new CArgs();
            args.SetInArguments(new object[] { "ftpacc.dll", "FTPACC_USERLIST" });
            SendMessage(134217733, ref args);
            FtpInfoMng ftpTemp = null;
            List<FtpInfoMng> fis = new List<FtpInfoMng>();
            if ("GOOD".Equals(args.Out[0].ToString()))
            {
                for (int i = 1; i < args.Out.Count; i++)
                {
                    ftpTemp = new FtpInfoMng();
                    string[] tmp = args.Out[i].ToString().Split('\t');
                    // Lines with fewer than three fields are dropped.
                    if (3 <= tmp.Length) // ユーザ、パスワード、ホームディレクトリの形式か検査
                    {
                        // An entry is kept when one field is anonymous (in any case) and the other
                        // has at most 8 characters, when both are anonymous, or when both have at
                        // most 8 characters. A 9-character user other than anonymous with a
                        // non-anonymous password is dropped.
                        if (ANONYMOUS.Equals(tmp[0].ToLower()) && tmp[1].Length <= 8)
                        {
                            ftpTemp.User = tmp[0];
                            ftpTemp.Passwd = tmp[1];
                            ftpTemp.Folder = tmp[2];
                            fis.Add(ftpTemp);
                        }
                        else if (ANONYMOUS.Equals(tmp[1].ToLower()) && tmp[0].Length <= 8)
                        {
                            ftpTemp.User = tmp[0];
                            ftpTemp.Passwd = tmp[1];
                            ftpTemp.Folder = tmp[2];
                            fis.Add(ftpTemp);
                        }
                        else if (ANONYMOUS.Equals(tmp[0].ToLower()) && ANONYMOUS.Equals(tmp[1].ToLower()))
                        {
                            ftpTemp.User = tmp[0];
                            ftpTemp.Passwd = tmp[1];
                            ftpTemp.Folder = tmp[2];
                            fis.Add(ftpTemp);
                        }
                        else if (tmp[0].Length <= 8 && tmp[1].Length <= 8)
                        {
                            ftpTemp.User = tmp[0];
                            ftpTemp.Passwd = tmp[1];
                            ftpTemp.Folder = tmp[2];
                            fis.Add(ftpTemp);
                        }
                    }
                }
            }

            return fis;
        }
        /// <summary>
        /// PBXにFTP設定指令を送信する
        /// </summary>
        private void WritePBXFTPInfo()
        {
            // Builds one list request that holds, for each non-standby row, only the fields that
            // differ from the snapshot. A changed row then gets a trailing 06 entry with value 00.
            // Mode 2 entries carry a value and mode 3 entries carry none.
            LISTREQUEST sendObj = new LISTREQUEST();
            bool change;    // データの変化判定
            int index;      // GRID情報及びgate番号
            for (int i = 0; i < dtGrdViSch.Rows.Count; i++)
            {
                change = false;
                DataGridViewRow drow = dtGrdViSch.Rows[i]; // PC側がメインなGRIDのアドレス
                if(!IsRowSTBY(drow))
                {
                    DataRow cmpDrow = datSetScheduleOrg.DatTblUnitInfo.Rows[i]; // PBXから取得した情報が入っているアドレス
                    // The unit index comes from the two characters after the resource prefix in
                    // the unit label. The label format must keep them in that position.
                    index = Convert.ToInt16(drow.Cells[DG_UNIT].Value.ToString().Substring(lng.GetResxSTR(7).Length, 2));
                    if (!cmpDrow[DR_FTPINFO].Equals(drow.Cells[DG_FTPINFO].Value))
                    {
                        change = true;
                        string ipaddr = drow.Cells[DG_FTPINFO].Value.ToString();
                        // An empty address is sent as a mode 3 entry without a value.
                        if (ipaddr.Length != 0)
                        {
                            ipaddr = StringCheck.ChangeIpAdress(ipaddr, false);
                            sendObj.AddtoList(2, "0C11", string.Format("{0:00}00", index), ipaddr);
                        }
                        else
                        {
                            sendObj.AddtoList(3, "0C11", string.Format("{0:00}00", index));
                        }
                    }
                    if (!IsComparePORT(cmpDrow[DR_FTPPORT].ToString(), drow.Cells[DG_FTPPORT].Value.ToString()))
                    {
                        change = true;
                        string port = drow.Cells[DG_FTPPORT].Value.ToString();
                        if (port.Length != 0)
                        {
                            // Ports are padded with zeros to five digits: 8021 becomes 08021, and
                            // 21 becomes 00021, which is sent the same way as an empty port.
                            port = port.PadLeft(5, '0');
                            if ("00021".Equals(port))
                            {
                                sendObj.AddtoList(3, "0C11", string.Format("{0:00}01", index));
                            }
                            else
                            {
                                sendObj.AddtoList(2, "0C11", string.Format("{0:00}01", index), port);
                            }
                        }
                        else
                        {
                            sendObj.AddtoList(3, "0C11", string.Format("{0:00}01", index));
                        }
                    }
                    if (!IsCompareUSERID(cmpDrow[DR_FTPUSER].ToString(), drow.Cells[DG_FTPUSER].Value.ToString()))
                    {
                        change = true;
                        string ftpUserID = drow.Cells[DG_FTPUSER].Value.ToString();
                        if (ftpUserID.Length != 0)
                        {
                            // An anonymous user, in any case, is sent the same way as an empty
                            // user: a mode 3 entry with no value.
                            if (ANONYMOUS.Equals(ftpUserID.ToLower()))
                            {
                                sendObj.AddtoList(3, "0C11", string.Format("{0:00}02", index));
                            }
                            else
                            {
                                sendObj.AddtoList(2, "0C11", string.Format("{0:00}02", index), ftpUserID);
                            }
                        }
                        else
                        {
                            sendObj.AddtoList(3, "0C11", string.Format("{0:00}02", index));
                        }
                    }
                    if (!IsComparePW(cmpDrow[DR_FTPPW].ToString(), drow.Cells[DG_FTPPW].Value.ToString()))
                    {
                        change = true;
                        string ftpPW = drow.Cells[DG_FTPPW].Value.ToString();
                        // Empty and anonymous passwords both go out as mode 3 entries without a
                        // value. Any other password is sent as given.
                        if (ftpPW.Length == 0)
                        {
                            sendObj.AddtoList(3, "0C11", string.Format("{0:00}03", index));
                        }
                        else if (ANONYMOUS.Equals(ftpPW.ToLower()))
                        {
                            sendObj.AddtoList(3, "0C11", string.Format("{0:00}03", index));
                        }
                        else
                        {
                            sendObj.AddtoList(2, "0C11", string.Format("{0:00}03", index), ftpPW);
                        }
                    }
                    if (!cmpDrow[DR_FOLDER_FOR_SYD].Equals(drow.Cells[DG_FOLDER_FOR_SYD].Value))
                    {
                        change = true;
                        string folder = drow.Cells[DG_FOLDER_FOR_SYD].Value.ToString();
                        // When innerFtp is checked, a non-empty folder is still sent as a mode 3
                        // entry. Only rows for external servers send the folder text.
                        if (folder.Length != 0 && (bool)drow.Cells[DG_INNERFTP].Value) // iftpの場合はパス無し
                        {
                            sendObj.AddtoList(3, "0C11", string.Format("{0:00}04", index));
                        }
                        else if (folder.Length != 0)
                        {
                            sendObj.AddtoList(2, "0C11", string.Format("{0:00}04", index), folder);
                        }
                        else
                        {
                            sendObj.AddtoList(3, "0C11", string.Format("{0:00}04", index));
                        }
                    }
                    if (change)
                    {
                        // Added once per changed row, after that row's field entries.
                        sendObj.AddtoList(2, "0C11", string.Format("{0:00}06", index), "00");
                    }

                }

            }
            SendRequest(sendObj, new CallBack(WritePBXFTPInfoCallback));
        }
        /// <summary>
        /// "再生用ファイル転送"のとき、リモートコピー指令を送る
        /// </summary>
        private void WriteRemoteCopy()
        {
            // Sends two entries in one request: @COPY with an empty key and value, then @WAIT with
            // key 5. WriteRemoteCopyCallback checks only the @COPY reply.
            LISTREQUEST sendObj = new LISTREQUEST();
            sendObj.AddtoList(2, "@COPY", "", "");
            sendObj.AddtoList(2, "@WAIT", "5", "");
            SendRequest(sendObj, new CallBack(WriteRemoteCopyCallback));
        }
        /// <summary>
        /// PBXスケジュール設定情報を書込む
        /// </summary>
        private void WritePBXDateTime()
        {
            // Writes only the dates that differ from the snapshot. Standby rows are included
            // whenever cbxUnit01stby is shown, which means the read found standby rows. They use
            // 0C53 where main rows use 0C52.
            int index;
            LISTREQUEST sendObj = new LISTREQUEST();
            // 日時部分
            for (int i = 0; i < dtGrdViSch.Rows.Count; i++)
            {
                DataGridViewRow drow = dtGrdViSch.Rows[i];
                if (!IsRowSTBY(drow) || cbxUnit01stby.Visible == true)
                {
                    index = Convert.ToInt16(drow.Cells[DG_UNIT].Value.ToString().Substring(lng.GetResxSTR(7).Length, 2));
                    DataRow cmpDrow = datSetScheduleOrg.DatTblUnitInfo.Rows[i]; // 一番基本の部分
                    // 更新日時
                    if (!cmpDrow[DR_UPDATE].Equals(drow.Cells[DG_UPDATE].Value))
                    {
                        string cmd = IsRowSTBY(drow) ? "0C53" : "0C52";
                        string updt = drow.Cells[DG_UPDATE].Value.ToString();
                        if (updt.Length == 0)
                        {
                            sendObj.AddtoList(3, cmd, string.Format("{0:00}00", index));
                        }
                        else
                        {
                            // VAL_NOWEXECUTE becomes 0 for the upgrade date. Other text loses '/',
                            // ' ' and ':', so a value in the form yyyy/MM/dd HH:mm becomes twelve
                            // digits.
                            updt = updt.Equals(MAT.Application.Properties.Resources.VAL_NOWEXECUTE) ? "0" : updt.Replace("/", "").Replace(" ", "").Replace(":", "");
                            sendObj.AddtoList(2, cmd, string.Format("{0:00}00", index), updt);
                        }
                    }
                    // 切替り日時
                    if (!cmpDrow[DR_CHGDATE].Equals(drow.Cells[DG_CHGDATE].Value))
                    {
                        string cmd = IsRowSTBY(drow) ? "0C53" : "0C52";
                        string chgdt = drow.Cells[DG_CHGDATE].Value.ToString();
                        if (chgdt.Length == 0)
                        {
                            sendObj.AddtoList(3, cmd, string.Format("{0:00}01", index));
                        }
                        else
                        {
                            // For the change date, VAL_NOWEXECUTE becomes twelve zeros, the same
                            // text that SetDateTime turns back into VAL_NOWEXECUTE.
                            chgdt = chgdt.Equals(MAT.Application.Properties.Resources.VAL_NOWEXECUTE) ? "000000000000" : chgdt.Replace("/", "").Replace(" ", "").Replace(":", "");
                            sendObj.AddtoList(2, cmd, string.Format("{0:00}01", index), chgdt);
                        }
                    }
                }
            }
            SendRequest(sendObj, new CallBack(WritePBXDateTimeCallback));
        }
        /// <summary>
        /// Row種別判定
        /// </summary>
        /// <param name="dgvrow">判定対象のRow</param>
        /// <returns>STBY局の場合はTrueを返します</returns>
        private bool IsRowSTBY(DataGridViewRow dgvrow)
        {
            // A row is a standby row when its dualCpu cell is false. The cell must hold a bool for
            // the cast to succeed.
            return !(bool)dgvrow.Cells[DG_DUAL_CPU].Value;
        }
        /// <summary>
        /// DualCpu判定
        /// </summary>
        /// <param name="unitNo">hide_unit</param>
        /// <returns>DualCpuの場合はTrueを返します</returns>
        private bool IsDualCpuUnit(int unitNo)
        {
            // Looks up the two-digit form of the number, so unit 3 is found under key 03.
            if (dualCpuUnitList.ContainsKey(unitNo.ToString("d2")))
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// 引数に指定された値でGridを更新する
        /// </summary>
        /// <param name="unitname"></param>
        /// <param name="colname"></param>
        /// <param name="val"></param>
        private void SetGridData(string unitname, string colname, string val)
        {
            // Writes val into the first row whose unit label equals unitname and recolors that
            // cell with mode 1. If no row matches, nothing changes.
            try
            {
                for (int i = 0; i < dtGrdViSch.Rows.Count; i++)
                {
                    DataGridViewRow drow = dtGrdViSch.Rows[i];
                    if (drow.Cells[DG_UNIT].Value.ToString().Equals(unitname))
                    {
                        // 編集された結果を反映する
                        drow.Cells[colname].Value = val;
                        ChangeCellStyleBackColor(drow.Cells[colname], 1);
                        break;
                    }

                }
            }
            catch
            {
                // None
            }
        }
        /// <summary>
        /// PBXFTP情報の書込みの実行結果チェックと、画面表示値の書き換え
        /// </summary>
        /// <param name="res">書込み指令の応答</param>
        /// <returns>なし</returns>
        private ChkSetPBXRes ChkWritePBXFTPInfo(LISTREQUEST res)
        {
            // Checks the reply entry by entry for every row. A failed entry sets Error and paints
            // the FTP cell. A successful one copies the written value into the snapshot, so later
            // checks see that field as unchanged. Keys that are missing from the reply, because
            // they were not sent, are skipped.
            ChkSetPBXRes result = ChkSetPBXRes.None;
            int index;
            for (int i = 0; i < dtGrdViSch.Rows.Count; i++)
            {
                DataGridViewRow drow = dtGrdViSch.Rows[i];
                index = Convert.ToInt16(drow.Cells[DG_UNIT].Value.ToString().Substring(lng.GetResxSTR(7).Length, 2));
                CygnusFormat resVal = res.GetSDData("0C11", string.Format("{0:00}00", index));
                if (resVal != null)
                {
                    if (resVal.MSGCode != 0)
                    {
                        result |= ChkSetPBXRes.Error;
                        drow.Cells[DG_FTPINFO].Style.BackColor = WRITE_ERR_CELL_COLOR;
                    }
                    else
                    {
                        // An empty SD stores an empty address in the snapshot; otherwise the grid
                        // text is stored. Column 1 is the ftpInfo column of the snapshot table.
                        if (resVal.SDStr.Length != 0)
                        {
                            datSetScheduleOrg.DatTblUnitInfo.Rows[i][1] = dtGrdViSch.Rows[i].Cells[DG_FTPINFO].Value.ToString();
                        }
                        else
                        {
                            datSetScheduleOrg.DatTblUnitInfo.Rows[i][1] = "";
                        }
                    }
                }

                resVal = res.GetSDData("0C11", string.Format("{0:00}01", index));
                if (resVal != null)
                {
                    if (resVal.MSGCode != 0)
                    {
                        result |= ChkSetPBXRes.Error;
                        drow.Cells[DG_FTPINFO].Style.BackColor = WRITE_ERR_CELL_COLOR;
                    }
                    else
                    {
                        if (resVal.SDStr.Length != 0)
                        {
                            // A reply of 00021 is stored as empty, which matches IsComparePORT
                            // treating 21 as unset.
                            if ("00021".Equals(resVal.SDStr))
                            {
                                datSetScheduleOrg.DatTblUnitInfo.Rows[i][DR_FTPPORT] = "";
                            }
                            else
                            {
                                datSetScheduleOrg.DatTblUnitInfo.Rows[i][DR_FTPPORT] = dtGrdViSch.Rows[i].Cells[DG_FTPPORT].Value.ToString();
                            }
                        }
                        else
                        {
                            datSetScheduleOrg.DatTblUnitInfo.Rows[i][DR_FTPPORT] = "";
                        }
                    }
                }

                resVal = res.GetSDData("0C11", string.Format("{0:00}02", index));
                if (resVal != null)
                {
                    if (resVal.MSGCode != 0)
                    {
                        result |= ChkSetPBXRes.Error;
                        drow.Cells[DG_FTPINFO].Style.BackColor = WRITE_ERR_CELL_COLOR;
                    }
                    else
                    {
                        if (resVal.SDStr.Length != 0)
                        {
                            // An anonymous reply is stored as empty, which matches
                            // IsCompareUSERID.
                            if (ANONYMOUS.Equals(resVal.SDStr.ToLower()))
                            {
                                datSetScheduleOrg.DatTblUnitInfo.Rows[i][DR_FTPUSER] = "";
                            }
                            else
                            {
                                datSetScheduleOrg.DatTblUnitInfo.Rows[i][DR_FTPUSER] = dtGrdViSch.Rows[i].Cells[DG_FTPUSER].Value.ToString();
                            }
                        }
                        else
                        {
                            datSetScheduleOrg.DatTblUnitInfo.Rows[i][DR_FTPUSER] = "";
                        }
                    }
                }

                resVal = res.GetSDData("0C11", string.Format("{0:00}03", index));
                if (resVal != null)
                {
                    if (resVal.MSGCode != 0)
                    {
                        result |= ChkSetPBXRes.Error;
                        drow.Cells[DG_FTPINFO].Style.BackColor = WRITE_ERR_CELL_COLOR;
                    }
                    else
                    {
                        if (resVal.SDStr.Length != 0)
                        {
                            // Same as for the user ID: an anonymous password is stored as empty.
                            if (ANONYMOUS.Equals(resVal.SDStr.ToLower()))
                            {
                                datSetScheduleOrg.DatTblUnitInfo.Rows[i][DR_FTPPW] = "";
                            }
                            else
                            {
                                datSetScheduleOrg.DatTblUnitInfo.Rows[i][DR_FTPPW] = dtGrdViSch.Rows[i].Cells[DG_FTPPW].Value.ToString();
                            }
                        }
                        else
                        {
                            datSetScheduleOrg.DatTblUnitInfo.Rows[i][DR_FTPPW] = "";
                        }
                    }
                }
                resVal = res.GetSDData("0C11", string.Format("{0:00}04", index));
                if (resVal != null)
                {
                    if (resVal.MSGCode != 0)
                    {
                        result |= ChkSetPBXRes.Error;
                        drow.Cells[DG_FTPINFO].Style.BackColor = WRITE_ERR_CELL_COLOR;
                    }
                    else
                    {
                        if (resVal.SDStr.Length != 0)
                        {
                            // A successful folder entry with text stores the grid's folder_for_syd
                            // value, so the next IsChangeFTPData check sees no difference.
                            datSetScheduleOrg.DatTblUnitInfo.Rows[i][DR_FOLDER_FOR_SYD] = dtGrdViSch.Rows[i].Cells[DG_FOLDER_FOR_SYD].Value.ToString();
                        }
                        else
                        {
                            datSetScheduleOrg.DatTblUnitInfo.Rows[i][DR_FOLDER_FOR_SYD] = "";
                        }
                    }
                }
                // 設定反映指令の応答を確認する
                resVal = res.GetSDData("0C11", string.Format("{0:00}06", index));
                // The 06 entry has no snapshot field. Only its failure is recorded.
                if (resVal != null && resVal.MSGCode != 0)
                {
                    result |= ChkSetPBXRes.Error;
                    dtGrdViSch.Rows[i].Cells[DG_FTPINFO].Style.BackColor = WRITE_ERR_CELL_COLOR;
                }
            }
            return result;
        }
        /// <summary>
        /// リモートコピー指令の実行結果チェックと、画面表示値の書き換え
        /// </summary>
        /// <param name="res">書込み指令の応答</param>
        /// <returns>なし</returns>
        private ChkSetPBXRes ChkWriteRemoteCopy(LISTREQUEST res)
        {
            ChkSetPBXRes result = ChkSetPBXRes.None;

            // リモートコピー
            CygnusFormat resVal = res.GetSDData("@COPY", "");
            // A missing @COPY reply counts as a failure, just like a non-normal code, and every
            // unit cell is painted with the write-error color.
            if (resVal == null || resVal.MSGCode != (int)ERR.NORMAL)
            {
                result |= ChkSetPBXRes.FailedtoCopy;
            }
            if ((result & ChkSetPBXRes.FailedtoCopy) == ChkSetPBXRes.FailedtoCopy)
            {
                // データコピーが失敗したら、スケジュール指定の部分に対してキャンセルを表示してあげる。
                foreach (DataGridViewRow drow in dtGrdViSch.Rows)
                {
                    drow.Cells[DG_UNIT].Style.BackColor = WRITE_ERR_CELL_COLOR;
                }
            }
            return result;
        }
        /// <summary>
        /// リモートコピーWAIT指令の実行結果チェックと、画面表示値の書き換え
        /// </summary>
        /// <param name="res">書込み指令の応答</param>
        /// <returns>なし</returns>
        private ChkSetPBXRes ChkWriteWait(LISTREQUEST res)
        {
            ChkSetPBXRes result = ChkSetPBXRes.None;

            // リモートコピー
            CygnusFormat resVal = res.GetSDData("@WAIT", "5");
            if (resVal == null || resVal.MSGCode != (int)ERR.NORMAL)
            {
                result |= ChkSetPBXRes.Error;
            }

            return result;
        }
        /// <summary>
        /// PBX"日時"情報の書込みの実行結果チェックと、画面表示値の書き換え
        /// </summary>
        /// <param name="res">書込み指令の応答</param>
        /// <returns>なし</returns>
        private ChkSetPBXRes ChkWritePBXDateTime(LISTREQUEST res)
        {
            ChkSetPBXRes result = ChkSetPBXRes.None;
            int index;
            for (int i = 0; i < dtGrdViSch.Rows.Count; i++)
            {
                DataGridViewRow drow = dtGrdViSch.Rows[i];
                // Uses the hidden unit number rather than the label, and the same 0C52 or 0C53
                // choice as WritePBXDateTime, so the keys match what was sent.
                index = (int)drow.Cells[DG_HIDE_UNIT].Value;
                string cmd = IsRowSTBY(drow) ? "0C53" : "0C52";
                CygnusFormat resVal = res.GetSDData(cmd, string.Format("{0:00}00", index));
                if (resVal != null)
                {
                    if (resVal.MSGCode != 0)
                    {
                        result |= ChkSetPBXRes.Error;
                    }
                    else
                    {
                        // On success, the snapshot and, for standby rows, stbyscheduleList both
                        // take the written value. Toggling cbxUnit01stby afterwards therefore
                        // restores the written dates, not the old ones.
                        datSetScheduleOrg.DatTblUnitInfo.Rows[i][DR_UPDATE] = drow.Cells[DG_UPDATE].Value.ToString();
                        if (IsRowSTBY(drow) && stbyscheduleList.ContainsKey(index))
                        {
                            StbySchedule stby = stbyscheduleList[index];
                            stby.UpdateDate = drow.Cells[DG_UPDATE].Value.ToString();
                        }
                    }
                    // Mode 2 after the snapshot update leaves successful cells normal and failed
                    // ones in the error color.
                    ChangeCellStyleBackColor(drow.Cells[DG_UPDATE], 2);
                }

                cmd = IsRowSTBY(drow) ? "0C53" : "0C52";
                resVal = res.GetSDData(cmd, string.Format("{0:00}01", index));
                if (resVal != null)
                {
                    if (resVal.MSGCode != 0)
                    {
                        result |= ChkSetPBXRes.Error;
                    }
                    else
                    {
                        datSetScheduleOrg.DatTblUnitInfo.Rows[i][DR_CHGDATE] = drow.Cells[DG_CHGDATE].Value.ToString();
                        
                        if (IsRowSTBY(drow) && stbyscheduleList.ContainsKey(index))
                        {
                            StbySchedule stby = stbyscheduleList[index];
                            stby.ChangeDate = drow.Cells[DG_CHGDATE].Value.ToString();
                        }
                    }
                    ChangeCellStyleBackColor(drow.Cells[DG_CHGDATE], 2);
                }
            }
            return result;
        }
        /// <summary>
        /// PBXと接続された際の処理
        /// </summary>
        public void ConnectedPBX()
        {
            // Moves to the UI thread first, then drops any rows read over an earlier connection.
            if (this.InvokeRequired)
            {
                MethodInvoker del = delegate
                {
                    ConnectedPBX();
                };
                this.Invoke(del);
                return;
            }
            datSetSchedule1.DatTblUnitInfo.Rows.Clear();
        }
        /// <summary>
        /// PBXと切断された際の処理
        /// </summary>
        public void DisconnectedPBX()
        {
            if (this.InvokeRequired)
            {
                MethodInvoker del = delegate
                {
                    DisconnectedPBX();
                };
                this.Invoke(del);
                return;
            }
            // The standby checkbox stays hidden until a new read finds standby rows again.
            cbxUnit01stby.Visible = false;
            datSetSchedule1.DatTblUnitInfo.Rows.Clear();
        }
        #endregion

        #region Get&Set History
        /// <summary>
        /// PBX設定情報を取得する 設定情報のうち、UpgradeDate、ChangeoverDateしかわからない
        /// </summary>
        /// <returns>なし</returns>
        private void GetHistData()
        {
            // 設定完了通知が入っているかもしれないので、LWMEMでなく
            // シーン切り替え後のアドレスを読む
            // でもって、FTP設定指令の返事だと、読みたいバイト長が足りないので、
            // 更新日時、切替り日時のみを取りに行く
            LISTREQUEST sendObj = new LISTREQUEST();
            // Queries every unit from 1 to MAX_UNIT with the key unit plus 05 under 0C52, so unit
            // 12 gives 1205. Dual-CPU units get the same key under 0C53 as well.
            for (int i = 1; i <= MAX_UNIT; i++)
            {
                string unit = i.ToString("d2");
                sendObj.AddtoList("0C52", unit + "05");                  // UpgradeDate/ChangeoverDateも含む
                
                if (dualCpuUnitList.ContainsKey(unit))
                {
                    sendObj.AddtoList("0C53", unit + "05");
                }
            }
            SendRequest(sendObj, new CallBack(GetHistDataCallback));
        }
        /// <summary>
        /// PBX設定情報をDatTableHistに書き込む
        /// </summary>
        /// <param name="res">LISTREQUEST</param>
        /// <returns>呼出し成功結果</returns>
        private ChkSetPBXRes SetHistoryToDataTable(LISTREQUEST resObj)
        {
            ChkSetPBXRes res = ChkSetPBXRes.None;

            if (this.InvokeRequired)
            {
                MethodInvoker del = delegate
                {
                    res = SetHistoryToDataTable(resObj);
                };
                this.Invoke(del);
                return res;
            }

            // Adds one history row per reply item. The unit label comes from the first two FD
            // digits, with 0C52 items shown as the active side and all others as the standby side.
            for (int i = 0; i < resObj.Count; i++)
            {
                DataRow drow = datSetHist1.DatTblHist.NewRow();
                // DataTableの機種に代入するデータを作る
                string unit = resObj.FD(i).ToString().Substring(0, 2); // unit
                int iUnit = int.Parse(unit);
                if ("0C52".Equals(resObj.CMD(i)))
                {
                    drow["unit"] = InputValidator.GetDispUnit(iUnit, dualCpuUnitList, true); // 稼働局
                }
                else
                {
                    drow["unit"] = InputValidator.GetDispUnit(iUnit, dualCpuUnitList, false); // スタンバイ局
                }

                int msgCode = resObj.MSGCode(i);
                if (msgCode == (int)MSG.NORMAL)
                {
                    // もらったデータテーブルに代入するデータを作る
                    string sd = resObj.SD(i).ToString();

                    // SD layout used here: characters 2-3 select the kind text, 4-5 the result
                    // text, and 6-17 hold year, month, day, hour and minute, which are joined into
                    // yyyy/MM/dd HH:mm.
                    drow["kind"] = lng.GetResxHIST(1, sd.Substring(2, 2)); // SDの2文字目と3文字目
                    drow["result"] = lng.GetResxHIST(2, sd.Substring(4, 2));

                    string dateTm = string.Format("{0:D4}/{1:D2}/{2:D2} {3:D2}:{4:D2}",
                                                     sd.Substring(6, 4),
                                                     sd.Substring(10, 2),
                                                     sd.Substring(12, 2),
                                                     sd.Substring(14, 2),
                                                     sd.Substring(16, 2));
                    drow["date"] = dateTm;
                }
                else if (msgCode == 1)
                {
                    // Message code 1 adds a row with empty fields and sets no flag.
                    drow["kind"] = "";
                    drow["result"] = "";
                    drow["date"] = "";
                }
                else if (msgCode == 4098)
                {
                    // Code 4098 sets Cancel and stops the loop. Its own row is not added, and
                    // later items are ignored.
                    res |= ChkSetPBXRes.Cancel;
                    drow["kind"] = "";
                    drow["result"] = "";
                    drow["date"] = "";
                    break;
                }
                else
                {
                    // Any other code adds an empty row and sets Error. The callback reports Error
                    // ahead of Cancel.
                    res |= ChkSetPBXRes.Error;
                    drow["kind"] = "";
                    drow["result"] = "";
                    drow["date"] = "";
                }
                datSetHist1.DatTblHist.Rows.Add(drow);

                
            }
            // Perfect is set only when no item raised Cancel or Error.
            if (res == ChkSetPBXRes.None)
            {
                res = ChkSetPBXRes.Perfect;
            }

            return res;
            
        }
        #endregion

        #region Confirmation
        /// <summary>
        /// PBXプログラムバージョンを取得する
        /// </summary>
        private void GetProgVersion()
        {
            // Clears the confirm table and its sort, then asks for 12 FB00 entries per running
            // unit. The keys end in 02, 03, 04 and 06, with middle digit 0, 2 and 4, so unit 5
            // gives 0502 to 0546. Dual-CPU units repeat the same 12 keys under FB10.
            this.datSetConfirm1.DatTblConfirm.Rows.Clear();
            ConfirmBindingSource.RemoveSort();
            LISTREQUEST sendObj = new LISTREQUEST();
            foreach (int cur in runUnit)
            {
                sendObj.AddtoList(1, "FB00", string.Format("{0:00}02", cur));
                sendObj.AddtoList(1, "FB00", string.Format("{0:00}03", cur));
                sendObj.AddtoList(1, "FB00", string.Format("{0:00}04", cur));
                sendObj.AddtoList(1, "FB00", string.Format("{0:00}06", cur));

                sendObj.AddtoList(1, "FB00", string.Format("{0:00}22", cur));
                sendObj.AddtoList(1, "FB00", string.Format("{0:00}23", cur));
                sendObj.AddtoList(1, "FB00", string.Format("{0:00}24", cur));
                sendObj.AddtoList(1, "FB00", string.Format("{0:00}26", cur));

                sendObj.AddtoList(1, "FB00", string.Format("{0:00}42", cur));
                sendObj.AddtoList(1, "FB00", string.Format("{0:00}43", cur));
                sendObj.AddtoList(1, "FB00", string.Format("{0:00}44", cur));
                sendObj.AddtoList(1, "FB00", string.Format("{0:00}46", cur));

                string unit = cur.ToString("d2");
                if (dualCpuUnitList.ContainsKey(unit))
                {
                    sendObj.AddtoList(1, "FB10", unit + "02");
                    sendObj.AddtoList(1, "FB10", unit + "03");
                    sendObj.AddtoList(1, "FB10", unit + "04");
                    sendObj.AddtoList(1, "FB10", unit + "06");

                    sendObj.AddtoList(1, "FB10", unit + "22");
                    sendObj.AddtoList(1, "FB10", unit + "23");
                    sendObj.AddtoList(1, "FB10", unit + "24");
                    sendObj.AddtoList(1, "FB10", unit + "26");

                    sendObj.AddtoList(1, "FB10", unit + "42");
                    sendObj.AddtoList(1, "FB10", unit + "43");
                    sendObj.AddtoList(1, "FB10", unit + "44");
                    sendObj.AddtoList(1, "FB10", unit + "46");
                }
            }
            SendRequest(sendObj, new CallBack(GetProgVersionCallback));
        }
        /// <summary>
        /// PBXプログラムバージョン情報をDatTableConfirmに書き込む
        /// </summary>
        /// <param name="resObj">取得結果</param>
        /// <returns>呼出し成功結果（0:成功 1:応答無し・中断 2:応答異常）</returns>
        private int SetProgVersionToDataTable(LISTREQUEST resObj)
        {
            int res = 0;

            if (this.InvokeRequired)
            {
                MethodInvoker del = delegate
                {
                    res = SetProgVersionToDataTable(resObj);
                };
                this.Invoke(del);
                return res;
            }

            // For each running unit, adds an active row and, for dual-CPU units, a standby row. A
            // result of 1 from any row stops the loop and returns 1 without adding that row. A
            // result of 2 still adds the row and is returned, unless a later 1 replaces it.
            foreach (int unit in runUnit)
            {
                DataRow drowAct = datSetConfirm1.DatTblConfirm.NewRow();

                drowAct["unit"] = InputValidator.GetDispUnit(unit, dualCpuUnitList, true); // 稼働局

                int chk = 0;
                string act, upd, out_upd;
                chk = GetProgramVersionFormResponse(resObj, unit, true, out act, out upd, out out_upd);
                if (chk != 1)
                {
                    drowAct["active"] = act;
                    drowAct["standby_upgrade"] = upd;
                    drowAct["standby_outdate"] = out_upd;
                    SetDataRowToConfirmataTable(drowAct);
                    if (chk == 2)
                    {
                        // 応答異常があっても表示は続ける
                        res = chk;
                    }
                }
                else
                {
                    res = 1; // 応答無し・中断
                    break;
                }

                // Dualcpu局の場合は、Standby局の情報も取る
                if (dualCpuUnitList.ContainsKey(unit.ToString("d2")))
                {
                    DataRow drowStby = datSetConfirm1.DatTblConfirm.NewRow();

                    drowStby["unit"] = InputValidator.GetDispUnit(unit, dualCpuUnitList, false); // スタンバイ局

                    chk = GetProgramVersionFormResponse(resObj, unit, false, out act, out upd, out out_upd);
                    if (chk != 1)
                    {
                        drowStby["active"] = act;
                        drowStby["standby_upgrade"] = upd;
                        drowStby["standby_outdate"] = out_upd;
                        SetDataRowToConfirmataTable(drowStby);
                        if (chk == 2)
                        {
                            res = chk;
                        }
                    }
                    else
                    {
                        res = 1;
                        break;
                    }
                }
            }
            return res;
        }
        /// <summary>
        /// 応答からプログラムバージョンを取り出す
        /// </summary>
        /// <param name="res">応答</param>
        /// <param name="unit">局番号</param>
        /// <param name="act">稼働局ならTrue、スタンバイ局ならFalse</param>
        /// <param name="actVer">稼働バージョン</param>
        /// <param name="upgradedVer">Upgradedバージョン</param>
        /// <param name="outdatedVer">Outdatedバージョン</param>
        /// <returns>0:成功 1:応答無し・中断 2:応答異常</returns>
        private int GetProgramVersionFormResponse(LISTREQUEST res, int unit, bool act, out string actVer, out string upgradedVer, out string outdatedVer)
        {
            int result = 0;

            actVer = "";
            upgradedVer = "";
            outdatedVer = "";
            string cmd;
            if (act)
            {
                cmd = "FB00";
            }
            else
            {
                cmd = "FB10";
            }

            // Group i uses middle digit i*2. For unit 5, i=0 reads keys 0502 to 0506, i=1 reads
            // 0522 to 0526 and i=2 reads 0542 to 0546, giving the active, upgraded and outdated
            // versions in turn.
            for (int i = 0; i < 3; i++) // 稼働、Upgraded、Outdated
            {
                string temp = "";
                CygnusFormat sd3 = res.GetSDData(cmd, string.Format("{0:00}{1:0}2", unit, i * 2));
                CygnusFormat sd9 = res.GetSDData(cmd, string.Format("{0:00}{1:0}3", unit, i * 2));
                CygnusFormat sdA = res.GetSDData(cmd, string.Format("{0:00}{1:0}4", unit, i * 2));
                CygnusFormat sdC = res.GetSDData(cmd, string.Format("{0:00}{1:0}6", unit, i * 2));
                // A missing entry, or code 4098 in any of the four, ends the scan with 1. Versions
                // already filled stay, and the later ones stay empty.
                if (sd3 == null || sd9 == null || sdA == null || sdC == null
                    || sd3.MSGCode == 4098
                    || sd9.MSGCode == 4098
                    || sdA.MSGCode == 4098
                    || sdC.MSGCode == 4098)
                {
                    result = 1; // 応答が無い場合と、中断された場合
                    break;
                }    
                if (sd3.MSGCode == (int)MSG.NORMAL
                    && sd9.MSGCode == (int)MSG.NORMAL
                    && sdA.MSGCode == (int)MSG.NORMAL
                    && sdC.MSGCode == (int)MSG.NORMAL)
                {
                    // When all four codes are normal, the parts are joined as SC-a b-c d, in key
                    // order 2, 3, 4, 6.
                    temp = "SC-" + sd3.SDStr + " " + sd9.SDStr + "-" + sdA.SDStr + " " + sdC.SDStr;
                }
                else if (sd3.MSGCode == 2
                         || sd9.MSGCode == 2
                         || sdA.MSGCode == 2
                         || sdC.MSGCode == 2)
                {
                    // Code 2 in any of the four entries takes priority over code 140.
                    temp = lng.GetResxSTR(5); // "SW abnormality"
                }
                else if (sd3.MSGCode == 140
                         || sd9.MSGCode == 140
                         || sdA.MSGCode == 140
                         || sdC.MSGCode == 140)
                {
                    temp = lng.GetResxSTR(6); // "No data"
                }
                else
                {
                    // Any other mix of codes leaves this group's text empty and sets the result to
                    // 2, but the remaining groups are still read.
                    result = 2; // 応答異常
                }

                if (i == 0)
                {
                    actVer = temp;
                }
                else if (i == 1)
                {
                    upgradedVer = temp;
                }
                else
                {
                    outdatedVer = temp;
                }
            }
            return result;
        }
        /// <summary>
        /// PBXプログラムバージョンをDrowDataTableに加える
        /// </summary>
        /// <param name="drow">追加対象のdrow</param>
        private void SetDataRowToConfirmataTable(DataRow drow)
        {
            // Goes through ControlUtil, so the row is added on the UI thread. If the form has no
            // handle yet, no row is added.
            MethodInvoker del = delegate
            {
                this.datSetConfirm1.DatTblConfirm.Rows.Add(drow);
            };
            ControlUtil.SafelyOperated(this, del);
        }
        #endregion

        #region COMMAND CALLBACK
        /// <summary>
        /// 稼働局UNIT情報取得のコールバック
        /// </summary>
        /// <param name="args">得た情報</param>
        void GetRunningUnitInfoCallback(CArgs args)
        {
            // Stays true unless the chain continues into GetDualCpuInfo. Only in that case is
            // re-enabling the tab left to a later callback.
            bool runDualCpuCheck = true; // UNIT有無のチェック

            // A reply can arrive after the form has been closed. It is dropped without touching
            // any control.
            if (this.IsDisposed)
            {
                return;
            }

            // 取得対象が決まっていない場合
            if (getRunningUnitInfoId == GetRunningUnitInfoNext.None) // 通信は行わない
            {
                // With no follow-up chosen, the tab is simply enabled again and the reply is not
                // read.
                SetContainerEnable(true);
                return;
            }

            try
            {
                LISTREQUEST res = args.Out[0] as LISTREQUEST;
                // A reply to any request other than the last one sent is rejected with E002, and
                // the chain ends.
                if (!res.RequestID.Equals(sentReqId)) // 送信していたものでなかったら
                {
                    MsgBox.MsgBoxShow(this, Message.GetMessage("E002"), this.Text, 1); // 不明なエラー
                }
                else if (res.ErrCode == (int)ERR.NORMAL) // 正常
                {
                    MakeRunUnitList(res); // PBX状態取得指令 応答の局状態情報で稼働局リストを作る
                    if (getRunningUnitInfoId == GetRunningUnitInfoNext.GetPBXUpgradeData) // スケジューリングの情報の場合
                    {
                        // An empty running list ends the chain with a message instead of sending
                        // an empty dual-CPU query.
                        if (runUnit.Count != 0) // 稼動局が有り
                        {
                            runDualCpuCheck = false;
                            GetDualCpuInfo();
                        }
                        else // 稼動局が無い
                        {
                            MsgBox.MsgBoxShow(this, lng.GetResxExxx(1), this.Text, 1);
                        }
                    }
                    else if (getRunningUnitInfoId == GetRunningUnitInfoNext.GetProgVersion) // プログラムバージョンの情報の場合
                    {
                        if (runUnit.Count != 0) // 稼動局が有り
                        {
                            runDualCpuCheck = false;
                            GetDualCpuInfo();
                        }
                        else // 稼動局が無い
                        {
                            MsgBox.MsgBoxShow(this, lng.GetResxExxx(1), this.Text, 1);
                        }
                    }
                }
                else if(res.ErrCode == (int)ERR.CANCEL) // キャンセルされた場合
                {
                     MsgBox.MsgBoxShow(this, Message.GetMessage("M009"), this.Text, 4);
                }
                else
                {
                    MsgBox.MsgBoxShow(this, Message.GetMessage("E002"), this.Text, 1); // 不明なエラー
                }

                if (runDualCpuCheck == true)
                {
                    SetContainerEnable(true);
                }
            }
            catch
            {
                // Any exception, for example when Out[0] is not a LISTREQUEST, still enables the
                // tab again.
                SetContainerEnable(true);
            }
        }

        /// <summary>
        /// Dual-CPUユニット情報取得のコールバック
        /// </summary>
        /// <param name="args">得た情報</param>
        void GetDualCpuInfoCallback(CArgs args)
        {
            if (this.IsDisposed)
            {
                return;
            }

            LISTREQUEST res = args.Out[0] as LISTREQUEST;

            // Everything after this point runs on the UI thread, because the method calls itself
            // through Invoke and returns.
            if (this.InvokeRequired)
            {
                MethodInvoker del = delegate
                {
                    GetDualCpuInfoCallback(args);
                };
                this.Invoke(del);
                return;
            }

            // A failed or cancelled request ends the chain here, and the tab is enabled again.
            if (res.ErrCode != (int)ERR.NORMAL) // 正常でない場合
            {
                if (res.ErrCode == (int)ERR.CANCEL)
                {
                    MsgBox.MsgBoxShow(this, Message.GetMessage("M009"), this.Text, 4);
                }
                else if (res.ErrCode != (int)ERR.NORMAL)
                {
                    MsgBox.MsgBoxShow(this, Message.GetMessage("E002"), this.Text, 1);
                }
                SetContainerEnable(true);
                return;
            }

            for (int i = 0; i < res.Count; i++) // この返事の局数
            {
                // Only items with message code -1 are read. Every other code skips the item and
                // leaves that unit out of dualCpuUnitList.
                switch (res.MSGCode(i)) // 各局の返事がどうだったか
                {
                    case -1: // 正常
                        break;
                    case 0: // 他局優先 ?
                        continue;
                    case 1: // 作業中 ?
                        continue;
                    default: // エラー
                        continue;
                }

                // SDの中身を見る
                string sd = res.SD(i);
                // SD 0 or 1 marks the unit as dual-CPU. The two-digit unit taken from the FD is
                // the key, and the SD is the value.
                if (sd == "0" || sd == "1") // dualcpu"1"　マスタ"0"
                {
                    string unit = res.FD(i).Substring(0, 2);
                    dualCpuUnitList.Add(unit, sd);
                }                
            }

            // 次の情報を取りに行く
            if (getRunningUnitInfoId == GetRunningUnitInfoNext.GetPBXUpgradeData)
            {
                // The chain continues with the read chosen by getRunningUnitInfoId. Any value
                // other than these two goes to the version read.
                GetPBXUpgradeData();
            }
            else if (getRunningUnitInfoId == GetRunningUnitInfoNext.GetResult)
            {
                GetHistData();
            }
            else // GetProgVersion
            {
                GetProgVersion();
            }

        }

        /// <summary>
        /// PBX実行予定情報取得のコールバック メインデータ
        /// </summary>
        /// <param name="args">得た情報</param>
        void GetPBXUpgradeDataCallback(CArgs args)
        {
            if (this.IsDisposed)
            {
                return;
            }

            try
            {
                LISTREQUEST res = args.Out[0] as LISTREQUEST;

                // 1.送信していたものでなかったら
                if (!res.RequestID.Equals(sentReqId))
                {
                    MsgBox.MsgBoxShow(this, Message.GetMessage("E002"), this.Text, 1);
                }
                else if (res.ErrCode == (int)ERR.NORMAL || res.ErrCode == (int)ERR.CANCEL)
                {
                    // A cancelled reply is still loaded, so partial data can appear. This flag
                    // enables the apply button from now on.
                    scheReadClickedOnce = true;
                    SetdatSetSchedule1Res ret = SetdatSetSchedule1(res);
                    // Perfect excludes every NotPerfect bit. The later branches therefore handle
                    // hardware errors, cancel, no units and other errors, in that order of
                    // priority.
                    if ((ret & SetdatSetSchedule1Res.Perfect) == SetdatSetSchedule1Res.Perfect)
                    {
                        // 取れました
                        MsgBox.MsgBoxShow(this, Message.GetMessage("M001"), this.Text, 4);
                        if ((ret & SetdatSetSchedule1Res.InnFTPInvalid) == SetdatSetSchedule1Res.InnFTPInvalid)
                        {
                            StringBuilder sb = new StringBuilder();
                            foreach (string unit in invalidDataUnits)
                            {
                                sb.Append(unit + ", ");
                            }
                            // Removes the trailing ', ', so units 03 and 05 read as 03, 05 in the
                            // warning.
                            if (sb.Length > 2)
                            {
                                sb.Remove(sb.Length - 2, 2); // 最後の ,<空白>を削除 
                            }
                            string mes = string.Format(lng.GetResxExxx(6), sb.ToString());
                            MsgBox.MsgBoxShow(this, mes, this.Text, 1);
                        }
                    }
                    else if ((ret & SetdatSetSchedule1Res.STBYHarwareError) == SetdatSetSchedule1Res.STBYHarwareError)
                    { 
                        string stby = "";
                        // Puts ', ' between the standby units and nothing after the last one.
                        for (int idx = 0; idx < hardWareErrStbyUnitList.Count; idx++)
                        {
                            if (idx == 0)
                            {
                                stby = hardWareErrStbyUnitList[idx];
                            }
                            else
                            {
                                stby = stby + ", " + hardWareErrStbyUnitList[idx];
                            }
                        }
                        string mes = string.Format(lng.GetResxExxx(7), stby);
                        MsgBox.MsgBoxShow(this, mes, this.Text, 1);
                    }
                    else if ((ret & SetdatSetSchedule1Res.Cancel) == SetdatSetSchedule1Res.Cancel) // キャンセルされたか
                    {
                        MsgBox.MsgBoxShow(this, Message.GetMessage("M009"), this.Text, 4);
                    }
                    else if ((ret & SetdatSetSchedule1Res.NoUnit) == SetdatSetSchedule1Res.NoUnit)
                    {
                        MsgBox.MsgBoxShow(this, lng.GetResxExxx(1), this.Text, 1);
                    }
                    else
                    {
                        MsgBox.MsgBoxShow(this, Message.GetMessage("E001"), this.Text, 1); // 何らかのエラー「Operation failed. Please try again.」
                    }
                }
                else // その他
                {
                    MsgBox.MsgBoxShow(this, Message.GetMessage("E002"), this.Text, 1); // 不明なエラー
                }
                // コントロール配置
                SetContainerEnable(true);
            }
            catch
            {
                SetContainerEnable(true);
            }
            // フォーカス移動
            SetFocusOfControl(btnExSchRead);
        }

        /// <summary>
        /// PBXFTP情報の書き込みのコールバック
        /// </summary>
        /// <param name="args">結果</param>
        void WritePBXFTPInfoCallback(CArgs args)
        {
            if (this.IsDisposed)
            {
                return;
            }

            if (this.InvokeRequired)
            {
                MethodInvoker del = delegate
                {
                    WritePBXFTPInfoCallback(args);
                };
                this.Invoke(del);
                return;
            }
            try
            {
                LISTREQUEST res = args.Out[0] as LISTREQUEST;

                // 送信していたものでなかったら
                if (!res.RequestID.Equals(sentReqId))
                {
                    MethodInvoker del = delegate
                    {
                        datSetSchedule1.DatTblUnitInfo.Rows.Clear();
                    };
                    this.Invoke(del);
                    MsgBox.MsgBoxShow(this, Message.GetMessage("E004"), this.Text, 1); // 設定処理に失敗しました
                }
                else if (res.ErrCode == (int)ERR.NORMAL) // 正常
                {
                    // None means every written entry succeeded. ChkWritePBXFTPInfo has already
                    // copied the successful values into the snapshot.
                    ChkSetPBXRes ret = ChkWritePBXFTPInfo(res);
                    if (ret == ChkSetPBXRes.None) // 成功したか？ 
                    {
                        // 稼働局が１局のみの場合はファイル転送指令を送信しない
                        if (!IsMainUnitOnly())
                        {
                            // With more than one main unit, the remote copy is sent next, and the
                            // tab stays disabled until its callback finishes.
                            _isRemoteCopy = true;
                            WriteRemoteCopy();
                            // コントロールを戻すのはリモートコピー指令後
                            return;
                        }
                        else
                        {
                            // Pending date edits are written next while the tab stays disabled, so
                            // all three steps finish before the user can act again.
                            if (IsChangeDATE()) // だから引き続き設定
                            {
                                WritePBXDateTime();
                                return;
                            }
                            else
                            {
                                // Mode 2 leaves only cells that still differ from the snapshot in
                                // the error color.
                                ChangeAllCellBackColor(2); // 色変え
                                MsgBox.MsgBoxShow(this, Message.GetMessage("M002"), this.Text, 4);
                            }
                        }
                    }
                    else
                    {
                        ChangeAllCellBackColor(2); // 色変え
                        MsgBox.MsgBoxShow(this, Message.GetMessage("E004"), this.Text, 1);
                    }
                }
                else if(res.ErrCode == (int)ERR.CANCEL) // キャンセルされた場合
                {
                    ChangeAllCellBackColor(2); // 色変え
                    MsgBox.MsgBoxShow(this, Message.GetMessage("M009"), this.Text, 4);
                }
                else // その他
                {
                    ChangeAllCellBackColor(2); // 色変え
                    MsgBox.MsgBoxShow(this, Message.GetMessage("E004"), this.Text, 1); // 不明なエラー
                }         
            }
            catch
            {
                // None
            }
            // コントロール配置
            SetContainerEnable(true);
        }
        /// <summary>
        /// 稼働局が１局のみ（そのSTBY局を含む）かをチェックする。
        /// </summary>
        /// <returns>稼働局が１局のみならTrue</returns>
        private bool IsMainUnitOnly()
        {
            bool isMainUnitOnly = false;

            // One row, or two rows of which one is a standby row, counts as a single main unit. In
            // that case the remote copy is skipped. Three or more rows always count as more than
            // one.
            if (datSetSchedule1.DatTblUnitInfo.Rows.Count == 1)
            {
                isMainUnitOnly = true;
            }
            else if (datSetSchedule1.DatTblUnitInfo.Rows.Count == 2)
            {
                foreach (DataGridViewRow r in dtGrdViSch.Rows)
                {
                    if (IsRowSTBY(r))
                    {
                        isMainUnitOnly = true;
                    }
                }
            }
            return isMainUnitOnly;
        }
        /// <summary>
        /// Remote Copy指令コールバック
        /// </summary>
        /// <param name="args">結果</param>
        void WriteRemoteCopyCallback(CArgs args)
        {
            if (this.IsDisposed)
            {
                return;
            }

            if (this.InvokeRequired)
            {
                MethodInvoker del = delegate
                {
                    WriteRemoteCopyCallback(args);
                };
                this.Invoke(del);
                return;
            }

            try
            {
                LISTREQUEST res = args.Out[0] as LISTREQUEST;

                // 送信していたものでなかったら
                if (!res.RequestID.Equals(sentReqId))
                {
                    MethodInvoker del = delegate
                    {
                        datSetSchedule1.DatTblUnitInfo.Rows.Clear();
                    };
                    this.Invoke(del);
                    MsgBox.MsgBoxShow(this, Message.GetMessage("E004"), this.Text, 1); // 設定処理に失敗しました
                }
                else if (res.ErrCode == (int)ERR.NORMAL) // 正常
                {
                    ChkSetPBXRes ret = ChkWriteRemoteCopy(res);
                    if ((ret & ChkSetPBXRes.FailedtoCopy) == ChkSetPBXRes.FailedtoCopy) // コピーができたか？ 
                    {
                        ChangeAllCellBackColor(2); // 色変え
                        MsgBox.MsgBoxShow(this, Message.GetMessage("E063"), this.Text, 1); // ファイル転送処理に失敗しました。 
                    }
                    else
                    {
                        // The flag is cleared only on success, so after a failure a later Apply
                        // sends the copy again.
                        _isRemoteCopy = false;
                        if (IsChangeDATE()) // だから引き続き設定
                        {
                            WritePBXDateTime();
                            return;
                        }
                        else
                        {
                            ChangeAllCellBackColor(2); // 色変え
                            MsgBox.MsgBoxShow(this, Message.GetMessage("M002"), this.Text, 4);
                        }
                    }
                }
                else // その他
                {
                    // A failed or cancelled request paints every unit cell with the error color
                    // before the remaining cells are recolored.
                    foreach (DataGridViewRow drow in dtGrdViSch.Rows)
                    {
                        drow.Cells[DG_UNIT].Style.BackColor = WRITE_ERR_CELL_COLOR;
                    }
                    ChangeAllCellBackColor(2); // 色変え
                    if(res.ErrCode == (int)ERR.CANCEL)
                    {
                        MsgBox.MsgBoxShow(this, Message.GetMessage("M009"), this.Text, 4);

                    }
                    else
                    {
                        MsgBox.MsgBoxShow(this, Message.GetMessage("E004"), this.Text, 1); // 不明なエラー
                    }
                }         
                // コントロール配置
                SetContainerEnable(true);


            }
            catch(Exception ex)
            {
                // The exception text is logged before the tab is enabled again.
                LogDiagnosing.Log("ProgramUpgradeOnline.dll", "Exception:{0}", new object[] { ex.ToString() });
                SetContainerEnable(true);
            }
        }

        /// <summary>
        ///  PBX更新時刻・切替り時刻書き込みコールバック
        /// </summary>
        /// <param name="args">結果</param>
        void WritePBXDateTimeCallback(CArgs args)
        {
            if (this.IsDisposed)
            {
                return;
            }

            if (this.InvokeRequired)
            {
                MethodInvoker del = delegate
                {
                    WritePBXDateTimeCallback(args);
                };
                this.Invoke(del);
                return;
            }

            try
            {
                LISTREQUEST res = args.Out[0] as LISTREQUEST;

                // 送信していたものでなかったら
                if (!res.RequestID.Equals(sentReqId))
                {
                    MethodInvoker del = delegate
                    {
                        datSetSchedule1.DatTblUnitInfo.Rows.Clear();
                    };
                    this.Invoke(del);
                    MsgBox.MsgBoxShow(this, Message.GetMessage("E004"), this.Text, 1); // 設定処理に失敗しました
                }
                else if (res.ErrCode == (int)ERR.NORMAL) // 正常
                {
                    // ChkWritePBXDateTime returns None only when no date entry failed. Only date
                    // cells are recolored, whatever the outcome.
                    ChkSetPBXRes ret = ChkWritePBXDateTime(res);
                    if (ret == ChkSetPBXRes.None) // 成功したか？ 
                    {
                        ChangeDateCellBackColor(2);
                        MsgBox.MsgBoxShow(this, Message.GetMessage("M002"), this.Text, 4); // 正常終了した旨のメッセージ
                    }
                    else
                    {
                        ChangeDateCellBackColor(2);
                        MsgBox.MsgBoxShow(this, Message.GetMessage("E004"), this.Text, 1);
                    }
                }
                else if(res.ErrCode == (int)ERR.CANCEL) // キャンセルされた場合
                {
                    ChangeDateCellBackColor(2);
                    MsgBox.MsgBoxShow(this, Message.GetMessage("M009"), this.Text, 4);
                }
                else // その他
                {
                    ChangeDateCellBackColor(2);
                    MsgBox.MsgBoxShow(this, Message.GetMessage("E004"), this.Text, 1); // 不明なエラー
                }         
            }
            catch
            {
                // None
            }
            // コントロール配置
            SetContainerEnable(true);
        }
        #endregion

        #region 結果実行 CAllback
        /// <summary>
        /// PBX実行結果情報取得のコールバック メインデータ
        /// </summary>
        /// <param name="args">得た情報</param>
        void GetHistDataCallback(CArgs args)
        {
            if (this.IsDisposed)
            {
                return;
            }

            try
            {
                LISTREQUEST res = args.Out[0] as LISTREQUEST;

                // Layout is suspended on the UI thread while rows are added, and resumed after the
                // message box has been shown.
                MethodInvoker del = delegate
                {
                    dtGrdViHist.SuspendLayout();
                };
                this.Invoke(del);

                // 送信していたものでなかったら
                if (!res.RequestID.Equals(sentReqId))
                {
                    MsgBox.MsgBoxShow(this, Message.GetMessage("E002"), this.Text, 1); // 不明なエラー
                }
                else
                {
                    if (res.ErrCode == (int)ERR.NORMAL || res.ErrCode == (int)ERR.CANCEL)
                    {
                        // Error takes priority over Cancel when choosing the message to show.
                        ChkSetPBXRes ret = SetHistoryToDataTable(res);
                        if ((ret & ChkSetPBXRes.Error) == ChkSetPBXRes.Error)
                        {
                            MsgBox.MsgBoxShow(this, Message.GetMessage("E001"), this.Text, 1);
                        }
                        else if ((ret & ChkSetPBXRes.Cancel) == ChkSetPBXRes.Cancel)
                        {
                            MsgBox.MsgBoxShow(this, Message.GetMessage("M009"), this.Text, 4);
                        }
                        else
                        {
                            MsgBox.MsgBoxShow(this, Message.GetMessage("M001"), this.Text, 4);
                        }
                    }
                    else // その他
                    {
                        MsgBox.MsgBoxShow(this, Message.GetMessage("E002"), this.Text, 1); // 不明なエラー
                    }

                    del = delegate
                    {
                        dtGrdViHist.ResumeLayout();
                        dtGrdViHist.Refresh();
                    };
                    this.Invoke(del);
                }

                // コントロール配置
                SetContainerEnable(true);
            }
            catch
            {
                SetContainerEnable(true);
            }
            // フォーカス移動
            SetFocusOfControl(btnExHistRead);
        }
        #endregion

        #region 確認 CAllback
        /// <summary>
        /// PBXプログラムバージョン取得のコールバック
        /// </summary>
        /// <param name="args">得た情報</param>
        void GetProgVersionCallback(CArgs args)
        {
            if (this.IsDisposed)
            {
                return;
            }

            try
            {
                LISTREQUEST res = args.Out[0] as LISTREQUEST;

                MethodInvoker del = delegate
                {
                    dtGrdViCfirm.SuspendLayout();
                };
                this.Invoke(del);

                // 送信したものでなかったら
                if (!res.RequestID.Equals(sentReqId))
                {
                    MsgBox.MsgBoxShow(this, Message.GetMessage("E002"), this.Text, 1); // 不明なエラー
                }
                else
                {
                    if (res.ErrCode == (int)ERR.NORMAL || res.ErrCode == (int)ERR.CANCEL) // 正常・処理中断
                    {
                        // Results 0, 1 and anything else map to the success, cancel and error
                        // messages.
                        int chk = SetProgVersionToDataTable(res);
                        if (chk == 0)
                        {
                            MsgBox.MsgBoxShow(this, Message.GetMessage("M001"), this.Text, 4);
                        }
                        else if (chk == 1)
                        {
                            MsgBox.MsgBoxShow(this, Message.GetMessage("M009"), this.Text, 4);
                        }
                        else
                        {
                            MsgBox.MsgBoxShow(this, Message.GetMessage("E001"), this.Text, 1);
                        }

                    }
                    else // その他
                    {
                        MsgBox.MsgBoxShow(this, Message.GetMessage("E002"), this.Text, 1); // 不明なエラー
                    }

                    del = delegate
                    {
                        dtGrdViCfirm.ResumeLayout();
                    };
                    this.Invoke(del);
                }

                // コントロール配置
                SetContainerEnable(true);
            }
            catch
            {
                SetContainerEnable(true);
            }
            // フォーカス移動
            SetFocusOfControl(btnExCfirmRead);
        }
        #endregion

        /// <summary>
        /// Runs a delegate on the control's UI thread. A null argument throws. A control without a
        /// handle yet skips the delegate and returns null. Calls from another thread go through
        /// Invoke, and calls on the UI thread use DynamicInvoke.
        /// </summary>
        public static class ControlUtil
        {
            public static object SafelyOperated(Control context, Delegate process)
            {
                // Passes a null argument array, which suits parameterless delegates such as the
                // MethodInvoker blocks used in this form.
                return SafelyOperated(context, process, null);
            }
            public static object SafelyOperated(Control context, Delegate process, params object[] args)
            {
                if (context == null)
                {
                    throw new ArgumentNullException("context");
                }
                if (process == null)
                {
                    throw new ArgumentNullException("process");
                }

                if (!context.IsHandleCreated)
                    return null;
                if (context.InvokeRequired)
                {
                    return context.Invoke(process, args);
                }
                return process.DynamicInvoke(args);
            }
        }
    }
}

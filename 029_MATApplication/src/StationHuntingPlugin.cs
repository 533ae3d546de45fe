/*
 * Runs a four-panel wizard (menu, new, edit, delete) that reads, creates, rewrites and removes
 * station hunting groups on an exchange through asynchronous list requests. Each panel has an
 * Action index, and parallel arrays map that index to its grid, search box, read button, counter
 * label and group and pilot displays, while _ActiveIndex says which panel is on the form. A read
 * posts one request; Read_End turns the reply into a GroupData, orders it by service code and
 * loads it into the grid. A New or Edit write validates the grid and then chains three requests
 * (station type check, membership check, actual write), while Delete sends one request after
 * confirmation. Only one request is awaited at a time: _reqID and EvCallback name the reply
 * CallBack accepts and the handler it runs on the UI thread, and per-panel read and change flags
 * gate writing, panel switching and closing.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;

using MAT.Interface;
using MAT.Events;
using MAT.Cygnus;
using MAT.Application.StationHunting;
using NORREVO;
using PCPRO.Data;
using NORREVO.Common;

namespace MAT.Application
{
    public partial class StationHuntingPlugin : MAT.CustomControl.MATPluginForm, MAT.Interface.IPlugin, MAT.Interface.IMATPluginBase
    {
        #region 定数定義

        //表示用
        /// <summary>グループ内最大行数</summary>
        private const int    MAX_LINE = 60;

        //登録局数
        private const int REGIST_STATION_COUNT = 1;
        private const string FONT_NAME = "Tahoma";
        /// <summary>
        /// Topic key passed with helpFile to the help viewer when F1 is pressed.
        /// </summary>
        private const string HELP_KEY = "h_stn_stationhunting";

        //(A)サービスコード
        private const string TYPE_PILOT = "0";
        /// <summary>
        /// Together with TYPE_PILOT above, these are the service codes carried as the value of
        /// "181" rows; CheckGroupType infers a group's type from their mix and MakeData writes the
        /// same patterns back.
        /// </summary>
        private const string TYPE_CIRCULAR = "1";
        private const string TYPE_SWITCHBACK = "5";

        #endregion

        #region 定数定義

        /// <summary>
        /// Panel indices: NEW, EDIT and DEL (0 to 2) index every three-element per-panel array,
        /// while TOP (3) appears only in the four-element _Panel and _Focus tables, so the menu
        /// panel has no grid, counter or flags.
        /// </summary>
        private enum Action
        {
            NEW = 0,
            EDIT,
            DEL,
            TOP,
        }
        /// <summary>
        /// Write kind chosen by SetPBXMode: any value other than Write_NEW makes MakeData first
        /// dismantle the members read earlier, and any value other than Write_DEL makes it write
        /// the grid's list.
        /// </summary>
        private enum PBXMode
        {
            Write_NEW = 0,
            Write_EDIT,
            Write_DEL,

        }
        /// <summary>
        /// Status codes for the read and write pipelines, with NG (-1) for a caught exception and
        /// OK (0) for success. The status variables also receive raw PCCODE and PBXERROR numbers in
        /// default branches, so the final switches test values of both kinds.
        /// </summary>
        private enum GroupErrCD
        {
            NG = -1,
            OK = 0, NOT_CONNECT, NOT_READ, 
            GRID_STATION_USED, 
            GRID_INVALID,
            TEXT_INVALID,
            DATA_ERROR,
            STA_GROUP_USED,
            STA_GROUP_NONE,
            INVALID,
            GROUP_BROKEN,
            NOT_CHANGE,
            GROUP_OVER_LIMIT,
            GROUP_TYPE_ERROR,
            PILOT_WRONG,
        }

        /// <summary>
        /// Signature of a reply handler; EvCallback holds the one for the request currently
        /// awaited.
        /// </summary>
        private delegate void ReqestCallback(LISTREQUEST req);

        #endregion

        /// <summary>
        /// PDF opened by the F1 handler, located under the application's own folder.
        /// </summary>
        private readonly string helpFile = OPProperties.AppFullPath + "\\help\\USERGUID.PDF";
  
        private string PLUGIN_NAME = string.Empty;

        #region グループ用グローバル変数

        /// <summary>
        /// One hunting group: Station is the ordered member list, Type maps each member to the
        /// service code read for it, GroupType is one of the TYPE_ codes or empty when the mix fits
        /// none, and Pilot is the member chosen as pilot for pilot-type groups.
        /// </summary>
        private class GroupData
        {
            /// <summary>
            /// Empties the list and dictionary in place rather than replacing them, so any other
            /// holder of the same instances sees them emptied as well.
            /// </summary>
            public void Clear()
            {
                _stadt.Clear();
                _type.Clear();
                _group = string.Empty;
                _pilot = string.Empty;
            }
            public List<string> Station
            {
                get { return _stadt; }
                set { _stadt = value; }
            }
            public Dictionary<string, string> Type
            {
                get { return _type; }
                set { _type = value; }
            }
            public string GroupType
            {
                get { return _group; }
                set { _group = value; }
            }
            public string Pilot
            {
                get { return _pilot; }
                set { _pilot = value; }
            }
            /// <summary>
            /// Shallow clone with its own Station list, so later Clear calls or edits on the
            /// original member list do not reach the copy; the Type dictionary is still the same
            /// instance in both.
            /// </summary>
            public GroupData Copy()
            {
                GroupData copy = this.MemberwiseClone() as GroupData;
                List<string> StationClone = new List<string>();
                StationClone.AddRange(this._stadt);
                copy.Station = StationClone;

                return copy;
            }

            private List<string> _stadt = new List<string>();
            private Dictionary<string , string> _type = new Dictionary<string,string>();
            private string _group = string.Empty;
            private string _pilot = string.Empty;
            public GroupData()
            { }
        }
        /// <summary>
        /// Result of GetWindowData: ErrNo holds a GroupErrCD value, and Data holds the repeated
        /// station when a duplicate is found.
        /// </summary>
        private class GetDataError
        {
            public int ErrNo = 0;       //エラー番号
            public string Data = string.Empty;
            public GetDataError()
            { }
        }
        #endregion

        //表示等、作業用
        private bool[] _readFlag = new bool[3];
        /// <summary>
        /// Per-panel flags indexed by Action. _readFlag (above) is true once the group named by the
        /// search box has loaded without error and drops when the key text changes; _ChangeFlag
        /// marks unsaved grid or combo edits and is what ShowPanel and FormClosing check.
        /// </summary>
        private bool[] _ChangeFlag = new bool[3];

        /// <summary>
        /// -1 until Group_Load shows the menu; every handler indexes the per-panel arrays with it,
        /// so it must always name the panel on screen.
        /// </summary>
        private int _ActiveIndex = -1;
        private Button[] _readBtn = new Button[3];   //各セッションの「READ」ボタン
        private Label[] _labelCnt = new Label[3];    //各セッションの現在カウンタ表示用ラベル
        private TextBox[] _txtfind = new TextBox[3];    //検索テキストボックス

        /// <summary>
        /// _groupControl shows the group type (the combo on New, read-only text boxes on Edit and
        /// Delete), and _pilotControl shows the pilot; the New slot of _pilotControl stays null.
        /// </summary>
        private Control[] _groupControl = new Control[3];
        private Control[] _pilotControl = new Control[3];

        private Panel[] _Panel = new Panel[4];      //各セッションのパネル
        /// <summary>
        /// ShowPanel overwrites a slot with the control that had focus when its panel was left,
        /// unless that was a button, so returning to a panel restores the last input control.
        /// </summary>
        private Control[] _Focus = new Control[4];      //各セッションのフォーカス対象
        private Group.GridGroup[] _grid = new Group.GridGroup[3];          //各セッションのグリッド

        /// <summary>
        /// The panel currently parented to the form; null before the first ShowPanel and after
        /// Clear.
        /// </summary>
        public Panel nowPagePanel;

        //PBX通信用
        private string _reqID = string.Empty;
        /// <summary>
        /// -1 while reading (btnRead_Click), otherwise the PBXMode SetPBXMode picked before a
        /// write. _reqID above holds the ID of the single awaited request; CallBack ignores replies
        /// with any other ID and clears it on a match.
        /// </summary>
        private int _writemode = -1;

        /// <summary>
        /// Per-panel copy of the group as last loaded, by a read or by a completed write. MakeData
        /// dismantles its members, GetWindowData takes Edit and Delete type and pilot from it, and
        /// Write_CheckGroup treats its members as existing membership.
        /// </summary>
        private Dictionary<int, GroupData> _pbxdata = new Dictionary<int, GroupData>();
        /// <summary>
        /// Group built from the active grid by GetWindowData; MakeData writes it, and Write_End
        /// reloads panels from it after success.
        /// </summary>
        private GroupData _data = new GroupData();          //HGRの内容
        /// <summary>
        /// Per-panel set of row indices whose cell holds a value, kept by dgvGroup_CellValueChanged
        /// for the counter label and the 60-entry limit on Edit writes.
        /// </summary>
        private Dictionary<int, List<int>> _RegistCunt = new Dictionary<int, List<int>>(); //登録局数カウンタ
        private ReqestCallback EvCallback;

        /// <summary>
        /// SetInitializeControls needs the controls InitializeComponent creates, so it must come
        /// second; the per-panel tables are filled later in Group_Load.
        /// </summary>
        public StationHuntingPlugin()
        {
            InitializeComponent();

            SetInitializeControls(); //コンボボックスを追加
            //画面の初期化フラグをセット

            InitializeStatus = true;
        }

        /// <summary>
        /// Accepts host messages but handles none: every value falls to the empty default.
        /// </summary>
        public void ProcMessage(MAT.Events.Plugin message, ref MAT.Interface.CArgs args)
        {
            switch (message)
            {
                default:
                    break;
            }
        }

        /// <summary>
        /// Builds the tooltip for search boxes and editable grids: message 1 with the allowed
        /// characters filled in, a line break, then message 3, "=" and message 5. Any exception
        /// from the message lookup yields an empty string.
        /// </summary>
        private string MakeTooltip()
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                sb.Append(lng.SetStrings(lng.MSG(1), "0-9, *, #"));
                sb.Append("\n");
                sb.Append(lng.MSG(3));
                sb.Append("=");
                sb.Append(lng.MSG(5));
                return sb.ToString();
            }
            catch
            { return string.Empty; }
        }
        /// <summary>
        /// Cancels every popup while OPProperties.ToolTipActive is false, so that global setting
        /// governs all of this form's tooltips.
        /// </summary>
        private void toolTip1_Popup(object sender, PopupEventArgs e)
        {
            e.Cancel = !OPProperties.ToolTipActive;
        }

        /// <summary>
        /// Shared by all three grids; Active is turned off only when it is on, and then always
        /// turned on again.
        /// </summary>
        private void dgvGroup_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            //マウスカーソルがセルの上に来たら、もう一回ツールチップをTOGGLEしてポップアップ表示を有効にする
            if (this.toolTip1 != null)
            {
                DataGridView view = (DataGridView)sender;

                if (this.toolTip1.Active)
                {
                    this.toolTip1.Active = false;
                }
                this.toolTip1.Active = true;
            }
        }

        /// <summary>
        /// コントロールの初期化
        /// </summary>
        private void SetInitializeControls()
        {
            //グループタイプ・コンボボックス追加
            for (int i = 0; i < 3; i++)
            {
                // Items take messages 6, 7 and 8 as titles. Data holds "0" to "2", but
                // GetGroupType converts the selection back by its title, so the third item maps to
                // TYPE_SWITCHBACK "5", not to "2".
                MyStruct ms = new MyStruct();
                ms.Data = i.ToString();
                ms.Title = lng.MSG(i + 6);
                this.cboNewGroup.Items.Add(ms);
            }

            // Setting SelectedIndex here fires cboNewGroup_SelectedIndexChanged while _ActiveIndex
            // is still -1, a case that handler skips.
            this.cboNewGroup.SelectedIndex = 0;

            this.lblEditHeder.AutoSize = true;
            this.lblDelHeder.AutoSize = true;
            this.lblMenuHeder.AutoSize = true;
            this.lblNewHeder.AutoSize = true;

            //LRMは、メインパネルのAutoSizeModeにGrowAndShrinkが必要
            this.pnlMain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlNew.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlEdit.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlDel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;

            try
            {
                // With AutoSize briefly on, each panel's size as read here becomes its
                // MinimumSize; the finally block turns AutoSize off again even if a step throws,
                // so it is never left on.
                this.pnlMain.AutoSize = true;
                this.pnlNew.AutoSize = true;
                this.pnlEdit.AutoSize = true;
                this.pnlDel.AutoSize = true;
                this.pnlMain.MinimumSize = new System.Drawing.Size(pnlMain.Size.Width, pnlMain.Size.Height);
                this.pnlNew.MinimumSize = new System.Drawing.Size(pnlNew.Size.Width, pnlNew.Size.Height);
                this.pnlEdit.MinimumSize = new System.Drawing.Size(pnlEdit.Size.Width, pnlEdit.Size.Height);
                this.pnlDel.MinimumSize = new System.Drawing.Size(pnlDel.Size.Width, pnlDel.Size.Height);
            }
            catch
            {
            }
            finally
            {
                this.pnlMain.AutoSize = false;
                this.pnlNew.AutoSize = false;
                this.pnlEdit.AutoSize = false;
                this.pnlDel.AutoSize = false;
            }

        }

        #region "画面制御"

        /// <summary>
        /// Runs from FormClosed and drops every reference the form's tables hold. _groupControl and
        /// _pilotControl themselves become null, so the panel methods that index them cannot be
        /// used on this instance afterwards.
        /// </summary>
        private void Clear()
        {
            nowPagePanel = null;

            _reqID = string.Empty;
            for (int i = 0; i < _readBtn.Length; i++)
            {
                _labelCnt[i] = null;
                _readBtn[i] = null;
                _grid[i] = null;
                _txtfind[i] = null;
                this._groupControl = null;
                this._pilotControl = null;
            }
            for (int i = 0; i < _Panel.Length; i++)
            {
                _Focus[i] = null;
                _Panel[i] = null;
            }
            _data.Clear();
            _pbxdata.Clear();
            EvCallback = null;
        }
        /// <summary>
        /// Fills the per-panel tables from the controls InitializeComponent created and gives each
        /// grid 60 empty rows.
        /// </summary>
        private void InitializeData()
        {
            //グリッドの行数をMAXにしておく（ソート不正対策もやっとく）
            dgvNew.RowCount = MAX_LINE;
            dgvEdit.RowCount = MAX_LINE;
            dgvDel.RowCount = MAX_LINE;

            _Panel[(int)Action.NEW] = pnlNew;
            _Panel[(int)Action.EDIT] = this.pnlEdit;
            _Panel[(int)Action.DEL] = this.pnlDel;
            _Panel[(int)Action.TOP] = this.pnlMain;

            //初期フォーカス先セット
            _Focus[(int)Action.NEW] = dgvNew;
            _Focus[(int)Action.EDIT] = txtEditFind;
            _Focus[(int)Action.DEL] = txtDelFind;
            _Focus[(int)Action.TOP] = btnTopNew;

            _txtfind[(int)Action.NEW] = null;
            _txtfind[(int)Action.EDIT] = this.txtEditFind;
            _txtfind[(int)Action.DEL] = this.txtDelFind;

            _readBtn[(int)Action.NEW] = null;
            _readBtn[(int)Action.EDIT] = this.btnEditRead;
            _readBtn[(int)Action.DEL] = this.btnDelRead;

            _ChangeFlag[(int)Action.NEW] = false;
            _ChangeFlag[(int)Action.EDIT] = false;
            _ChangeFlag[(int)Action.DEL] = false;

            _grid[(int)Action.NEW] = this.dgvNew;
            _grid[(int)Action.EDIT] = this.dgvEdit;
            _grid[(int)Action.DEL] = this.dgvDel;

            _groupControl[(int)Action.NEW] = this.cboNewGroup;
            _groupControl[(int)Action.EDIT] = this.txtEditGroup;
            _groupControl[(int)Action.DEL] = this.txtDelGroup;

            _pilotControl[(int)Action.NEW] = null;
            _pilotControl[(int)Action.EDIT] = this.txtEditPilot;
            _pilotControl[(int)Action.DEL] = this.txtDelPilot;

            // Needs the rows created above, since a grid without rows has no cell [0, 0].
            dgvNew.CurrentCell = dgvNew[0, 0];
            // Edit and Delete start read-only because nothing has been read yet; UpdateWindow
            // unlocks Edit after a good read.
            dgvEdit.ReadOnly = true;
            dgvDel.ReadOnly = true;

            _labelCnt[(int)Action.NEW] = this.lblNewCnt;
            _labelCnt[(int)Action.EDIT] = this.lblEditCnt;
            _labelCnt[(int)Action.DEL] = this.lblDelCnt;

            // Dictionary.Add throws on a key that already exists, so this method must run only
            // once per form instance, which Group_Load ensures.
            _RegistCunt.Add((int)Action.NEW, new List<int>());
            _RegistCunt.Add((int)Action.EDIT, new List<int>());
            _RegistCunt.Add((int)Action.DEL, new List<int>());

            _data = new GroupData();
            _pbxdata.Add((int)Action.NEW, new GroupData());
            _pbxdata.Add((int)Action.EDIT, new GroupData());
            _pbxdata.Add((int)Action.DEL, new GroupData());

            // The same text goes on both search boxes and on the New and Edit grids; the Delete
            // grid keeps the tooltip set by InitializeComponent.
            string s = this.MakeTooltip();
            this.toolTip1.SetToolTip(this.txtDelFind, s);
            this.toolTip1.SetToolTip(this.txtEditFind, s);
            this.toolTip1.SetToolTip(this.dgvNew, s);
            this.toolTip1.SetToolTip(this.dgvEdit, s);

            EvCallback = null;
        }

        /// <summary>
        /// 画面初期化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Group_Load(object sender, EventArgs e)
        {
            // InitializeData must come first because ShowPanel reads _Panel and _Focus.
            InitializeData();
            ShowPanel((int)Action.TOP);
        }

        /// <summary>
        /// キーを押された時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Group_KeyDown(object sender, KeyEventArgs e)
        {
            // F1 reaches this handler whatever control has focus, because InitializeComponent sets
            // KeyPreview.
            if (e.KeyCode == Keys.F1)
            {
                NORREVO.Common.Help.DisplayHelp(helpFile, HELP_KEY);
                e.Handled = true;
            }
        }

        /// <summary>
        /// うぃどうおくろーづんぐ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Group_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Any panel with unsaved changes triggers one confirmation; a No answer cancels
                // the close before any cancel request is sent.
                bool hasChanges = false;
                for (int i = 0; i < _ChangeFlag.Length; i++)
                {
                    if (_ChangeFlag[i])
                    {
                        hasChanges = true;
                        break;
                    }
                }
                if (hasChanges && lng.DispMessage(this, (int)DialogKind.DIALOG_BTN.YESNO, "M014") == (int)DialogResult.No)
                {
                    e.Cancel = true;
                    return;
                }
                switch (e.CloseReason)
                {
                    //ユーザの操作で閉じてたら
                    case CloseReason.UserClosing:
                        //キャンセルコマンドの送信
                        if (_reqID.Length > 0)
                        {
                            //要求
                            CArgs args = new CArgs();
                            // A non-empty _reqID means a reply is still awaited; its ID goes out
                            // with CYGNUS_CANCEL as an action message. Closes for other reasons
                            // send nothing.
                            args.SetInArguments(new object[] { PAM.CYGNUS_CANCEL, _reqID });

                            //トランザクションのキャンセルリクエスト
                            PostMessage((int)PAM.ACTION, args, null);
                        }
                        break;

                    default:
                        break;
                }
            }
            catch { }
        }
        private void Group_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clear runs only after the form has closed, because it nulls tables that the panel
            // handlers still use while the form is open.
            Clear();
        }

        private void txtIndex_TextChanged(object sender, EventArgs e)
        {
            //一旦無効にしておく
            bool flg = true;
            try
            {
                // Tag holds the key of the last error-free read. Example: after reading "1234",
                // Tag is "1234"; typing "12345" clears the read flag and locks the grid, and
                // deleting back to "1234" restores both. The Delete grid stays read-only either
                // way.
                _readFlag[_ActiveIndex] = false;
                TextBox view = (TextBox)sender;
                if (view.Tag != null && view.Tag.ToString().Length > 0 && view.Tag.ToString() == view.Text)
                {
                    _readFlag[_ActiveIndex] = true;
                    flg = false;
                }
            }
            catch { }
            finally
            {
                if (_ActiveIndex != (int)Action.DEL)
                {
                    _grid[_ActiveIndex].ReadOnly = flg;
                }
            }
        }

        /// <summary>
        /// Enter in a search box presses the active panel's read button, so keyboard and mouse
        /// reads share btnRead_Click. Only Edit and Delete have search boxes, which matches the
        /// non-null _readBtn slots.
        /// </summary>
        private void txtIndex_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar.Equals((char)Keys.Enter))
            {
                _readBtn[_ActiveIndex].PerformClick();
                e.Handled = true;
            }
        }
        /// <summary>
        /// 読込処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRead_Click(object sender, System.EventArgs e)
        {
            // -1 marks a read rather than a write; SetPBXMode sets a real mode before any write.
            _writemode = -1;
            Read_Start();
        }

        /// <summary>
        /// 書込処理（新規・編集）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnWrite_Click(object sender, System.EventArgs e)
        {
            // New and Edit share this path; Write_Start chooses the request chain from
            // _ActiveIndex.
            Write_Start();
        }

        private void btnDelete_Click(object sender, System.EventArgs e)
        {
            // Delete also goes through Write_Start, which asks for confirmation and sends one
            // request instead of the check chain.
            Write_Start();
        }


        //セルの上下移動
        private void btnUp_Click(object sender, EventArgs e)
        {
            // Delegates to the active grid's CellMove: true moves up, false moves down.
            _grid[_ActiveIndex].CellMove(true);
        }
        private void btnDown_Click(object sender, EventArgs e)
        {
            _grid[_ActiveIndex].CellMove(false);
        }

        private void btnCLR_Click(object sender, EventArgs e)
        {
            // Confirms with M018, then resets the active panel completely, key text included,
            // which discards unsaved edits and the read state.
            if (lng.DispMessage(this, (int)DialogKind.DIALOG_BTN.YESNO, "M018") == (int)DialogResult.Yes)
            {
                InitializeWindow(_ActiveIndex, true);
            }
        }

        #region パネル切り替え

        /// <summary>
        /// InitializeComponent wires these three handlers to the menu buttons and to each panel's
        /// Next button, which cycles New, Edit, Delete and back to New.
        /// </summary>
        private void btnNewShow_Click(object sender, EventArgs e)
        {
            ShowPanel((int)Action.NEW);
        }

        private void btnEditShow_Click(object sender, EventArgs e)
        {
            ShowPanel((int)Action.EDIT);
        }

        private void btnDelShow_Click(object sender, EventArgs e)
        {
            // preIndex is taken before ShowPanel changes _ActiveIndex. After a successful switch
            // the Delete panel is cleared, and when coming from Edit the Edit key is copied into
            // the Delete search box. Because Tag was just cleared, that copied text does not count
            // as a read, so Read must still be pressed.
            int preIndex = _ActiveIndex;
            if (ShowPanel((int)Action.DEL))
            {
                InitializeWindow(2, true);
                if (preIndex == (int)Action.EDIT)
                {
                    InitializeWindow(2, true);
                    UpdateWindow((int)Action.DEL, _txtfind[preIndex].Text);
                }
            }

        }

        private void btnMenu_Click(object sender, EventArgs e)
        {
            ShowPanel((int)Action.TOP);
        }
        /// <summary>
        /// 切り替えパネルを表示
        /// </summary>
        /// <param name="panel"></param>
        private bool ShowPanel(int panel)
        {
            // Returns false with nothing changed when the panel is already shown or when the user
            // declines to drop New or Edit changes (M015); btnDelShow_Click acts only on true.
            if (panel == _ActiveIndex)
            {
                return false;
            }
            switch (_ActiveIndex)
            {
                case (int)Action.NEW:
                case (int)Action.EDIT:
                    if (_ChangeFlag[_ActiveIndex] && lng.DispMessage(this, (int)DialogKind.DIALOG_BTN.YESNO, "M015") == (int)DialogResult.No)
                    {
                        return false;
                    }
                    break;
                default:
                    break;
            }
            try
            {
                SuspendLayout();
                //nowPagePanel = null を回避するため、2回に分けて代入
                if (nowPagePanel != null)
                {
                    // Focus is stored for the panel being left, except when a button holds it,
                    // which would include the Next or Back button just clicked.
                    if (!(this.ActiveControl is Button))
                    {
                        _Focus[_ActiveIndex] = this.ActiveControl;
                    }
                    nowPagePanel.Dock = DockStyle.None;
                    // The outgoing panel is undocked and parked back on the first tab page.
                    nowPagePanel.Parent = tabWiz.TabPages[0];  //panelを元に戻しておく。
                }

                nowPagePanel = _Panel[panel];
                _ActiveIndex = panel;
                // The incoming panel is moved onto the form itself, placed at the origin and
                // docked to fill it.
                nowPagePanel.Parent = this;               //nowPanelを表示したいタブに、入れる。
                //パネルの表示位置を調整
                nowPagePanel.Location = new Point(0, 0);
                nowPagePanel.Dock = DockStyle.Fill;
                //フォーカス付与
                if (_Focus[panel] != null)
                {
                    this.ActiveControl = _Focus[panel];
                    this.ActiveControl.Focus();
                }
            }
            catch
            {

            }
            finally
            {
                // Layout resumes even if reparenting throws, and the method still returns true in
                // that case.
                ResumeLayout();
            }

            return true;
        }

        #endregion

        /// <summary>
        /// グリッドのセルのUpdate時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvGroup_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Header events are ignored. Any real cell change marks the active panel changed,
            // including values written by SetGridUpdate; UpdateWindow clears the flag again after
            // a load.
            if (e.RowIndex == -1 || e.ColumnIndex == -1)
                return;

            DataGridView view = sender as DataGridView;
            _ChangeFlag[_ActiveIndex] = true;

            //等録局数カウンタを取る
            if (view[e.ColumnIndex, e.RowIndex] != null && view[e.ColumnIndex, e.RowIndex].Value != null)
            {
                // Example: values in rows 0, 1 and 4 of a 60-row grid show "3 / 60", and emptying
                // row 1 shows "2 / 60". A row is counted once however often it is edited.
                List<int> cnt = _RegistCunt[_ActiveIndex];

                string val = view[e.ColumnIndex, e.RowIndex].Value.ToString();
                if (cnt != null)
                {
                    if (val.Length > 0)
                    {
                        if (!cnt.Contains(e.RowIndex))
                        {
                            cnt.Add(e.RowIndex);
                        }
                    }
                    else
                    {
                        if (cnt.Contains(e.RowIndex))
                        {
                            cnt.Remove(e.RowIndex);
                        }
                    }

                    _labelCnt[_ActiveIndex].Text = cnt.Count.ToString() + " / " + view.Rows.Count.ToString();
                }
            }
        }
        /// <summary>
        /// グリッドのセル移動完了
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvGroup_CellDragDrop(object sender, DataGridViewCellEventArgs e)
        {
            // Any drop counts as a change; the resulting order is not compared with the earlier
            // one.
            _ChangeFlag[_ActiveIndex] = true;
        }

        /// <summary>
        /// Maps a service code to its display text (messages 6, 7, 8); any other value, including
        /// an empty GroupType, shows as empty.
        /// </summary>
        private string GetGroupTypeMsg(string data)
        {
            string msg = string.Empty;
            switch (data)
            {
                case TYPE_PILOT:
                    msg = lng.MSG(6);
                    break;
                case TYPE_CIRCULAR:
                    msg = lng.MSG(7);
                    break;
                case TYPE_SWITCHBACK:
                    msg = lng.MSG(8);
                    break;
                default:
                    break;

            }
            return msg;
        }
        /// <summary>
        /// Reverse of GetGroupTypeMsg, matching the combo's displayed title; text that matches none
        /// of the three yields an empty type.
        /// </summary>
        private string GetGroupType(string msg)
        {
            string line = string.Empty;
            if (lng.MSG(6) == msg)
            {
                line = TYPE_PILOT;
            }
            else if (lng.MSG(7) == msg)
            {
                line = TYPE_CIRCULAR;
            }
            else if (lng.MSG(8) == msg)
            {
                line = TYPE_SWITCHBACK;
            }

            return line;
        }
        /// <summary>
        /// Classifies a member list by the codes in Type: cnt counts "0", pil counts "1" and swt
        /// counts "5". Pilot means exactly one "1" and all others "0", circular means every member
        /// is "1", and switchback means one "5" with the rest "1". Example: four members coded 0,
        /// 1, 0, 0 give pil 1 and cnt 3 = 4 - 1, so TYPE_PILOT.
        /// </summary>
        private string CheckGroupType(GroupData arggd)
        {
            int cnt = 0;
            int pil = 0;
            int swt = 0;
            string ret = string.Empty;
            try
            {
                for (int i = 0; i < arggd.Station.Count; i++)
                {
                    switch (arggd.Type[arggd.Station[i]])
                    {
                        case TYPE_PILOT:
                            cnt++;
                            break;
                        case TYPE_CIRCULAR:
                            pil++;
                            break;
                        case TYPE_SWITCHBACK:
                            swt++;
                            break;
                        default:
                            break;
                    }
                }
            }
            catch { }
            finally
            {
                // The tests run in finally, so a member missing from Type ends the count through
                // the catch and the partial counts are still classified. An empty list passes the
                // circular test, since pil (0) equals the member count.
                if (pil == 1 && cnt == (arggd.Station.Count - 1))
                {
                    ret = TYPE_PILOT;
                }
                else if (pil == arggd.Station.Count)
                {
                    ret = TYPE_CIRCULAR;
                }
                else if (swt == 1 && pil == (arggd.Station.Count - 1))
                {
                    ret = TYPE_SWITCHBACK;
                }
                else
                {
                    ret = string.Empty;
                }
            }
            return ret;

        }

        /// <summary>
        /// Grows the grid past 60 rows to fit a longer list but never shrinks it; InitializeWindow
        /// restores 60. Values are shown in the ChangeStationString(..., false) form, the one
        /// FindGridData compares against. On failure the grid is emptied, and the current cell
        /// returns to the top either way.
        /// </summary>
        private void SetGridUpdate(int index, List<string> argdt)
        {
            //argDtの整形
            Group.GridGroup view = _grid[index];

            try
            {
                if (argdt.Count > MAX_LINE)
                {
                    view.RowCount = argdt.Count;
                }
                view.ClearAll();
                view.SuspendLayout();
                for (int i = 0; i < argdt.Count; i++)
                {
                    view[0, i].Value = NORREVO.Common.StringCheck.ChangeStationString(argdt[i], false);
                }
            }
            catch
            {
                view.ClearAll();
            }
            finally
            {
                view.CurrentCell = view[0, 0];
                view.ResumeLayout();
            }

        }
        /// <summary>
        /// Resets one panel. For Edit and Delete, argAll also clears the key; Read_Start passes
        /// false so the key being read survives. Tag is cleared so that any remaining key text no
        /// longer counts as read.
        /// </summary>
        private void InitializeWindow(int index, bool argAll)
        {
            switch (index)
            {
                case (int)Action.EDIT:
                case (int)Action.DEL:
                    if (argAll)
                    {
                        _txtfind[index].Text = string.Empty;
                    }
                    _txtfind[index].Select();
                    //編集はReadOnly状態へ
                    _grid[index].ReadOnly = true;
                    _txtfind[index].Tag = string.Empty;
                    this._groupControl[index].Text = string.Empty;
                    this._pilotControl[index].Text = string.Empty;
                    break;
                default:
                    // Resetting the combo can raise SelectedIndexChanged and mark the panel
                    // changed; _ChangeFlag is cleared at the end of this method, after every such
                    // step.
                    this.cboNewGroup.SelectedIndex = 0;
                    _grid[index].Select();
                    break;
            }
            // Returns any grid enlarged by SetGridUpdate to 60 rows.
            _grid[index].RowCount = MAX_LINE;
            _grid[index].ClearSelection();
            _grid[index].CurrentCell = _grid[index][0, 0];
            _grid[index].ClearAll();
            _data.Clear();
            _pbxdata[index].Clear();
            _readFlag[index] = false;
            _ChangeFlag[index] = false;
            // Drops the pending reply handler; ReadPBX and SendtoPBX install a new one when they
            // post.
            EvCallback = null;

        }

        /// <summary>
        /// Reloads the active panel from _data as an error-free load, then, if another panel was
        /// requested, switches to it and loads _data there as well. Write_End uses this to show
        /// what was just written.
        /// </summary>
        private void UpdateWindow(int index)
        {
            UpdateWindow(_ActiveIndex, this._data, false);
            if (_ActiveIndex != index)
            {
                ShowPanel(index);
                UpdateWindow(index, this._data, false);
            }
        }
        /// <summary>
        /// Switches panel if needed and only sets the search text; nothing is loaded, so the text
        /// does not yet count as a read.
        /// </summary>
        private void UpdateWindow(int index, string title)
        {
            if (_ActiveIndex != index)
            {
                ShowPanel(index);
            }
            if (_txtfind[index] != null)
            {
                _txtfind[index].Text = title;
            }
        }
        /// <summary>
        /// Loads argDt into the current panel first, which clears its change flag, so the ShowPanel
        /// call that follows raises no unsaved-changes prompt. The key text is set before the
        /// target panel is loaded, so that load stores it in Tag and the panel counts as read.
        /// </summary>
        private void UpdateWindow(int index, GroupData argDt, string title)
        {
            if (_ActiveIndex != index)
            {
                UpdateWindow(_ActiveIndex, argDt, false);
                
                ShowPanel(index);
                if (_txtfind[index] != null)
                {
                    _txtfind[index].Text = title;
                }
                UpdateWindow(index, argDt, false);
            }
            else
            {
                if (_txtfind[index] != null)
                {
                    _txtfind[_ActiveIndex].Text = title;
                }
                UpdateWindow(_ActiveIndex, argDt, false);
            }
        }

        /// <summary>
        /// Loads a group into a panel. On success (argErr false) the panel keeps a copy in _pbxdata
        /// and is marked read and unchanged. With argErr the data is still shown, but the panel
        /// stays unread and its grid read-only, so Write_Start refuses to write it.
        /// </summary>
        private void UpdateWindow(int index, GroupData argDt, bool argErr)
        {
            if (_txtfind[index] != null)
            {
                // Tag keeps the key of a group read without error; txtIndex_TextChanged compares
                // against it.
                _txtfind[index].Tag = argErr ? string.Empty : _txtfind[index].Text;
            }
            this._groupControl[index].Text = GetGroupTypeMsg(argDt.GroupType);
            if (this._pilotControl[index] != null)
            {
                this._pilotControl[index].Text = argDt.Pilot;
            }
            // Delete is never made editable; its grid stays read-only.
            if( index != (int)Action.DEL )
            {
                this._grid[index].ReadOnly = false;
            }

            //等録局数カウンタをクリアしとく
            _RegistCunt[index].Clear();
            
            //既存データをセット
            SetGridUpdate(index, argDt.Station);

            // _pbxdata is emptied before the success check, so after an error load the panel holds
            // no earlier group.
            _pbxdata[index].Clear();
            EvCallback = null;

            if (argErr)
            {
                _readFlag[index] = false;
                _grid[index].ReadOnly = true;
            }
            else
            {
                // Stored as a copy, so later changes to argDt's member list, such as GetWindowData
                // rebuilding _data, do not alter what was loaded.
                _pbxdata[index] = argDt.Copy();
                _readFlag[index] = true;
                _ChangeFlag[index] = false;
            }
        }

        /// <summary>
        /// コントロールのロック制御
        /// </summary>
        /// <param name="val"></param>
        private void LockContlols(bool val)
        {
            // Disables or enables the whole active panel. Read_Start and Write_Start lock it
            // before posting, and every reply path that ends a chain unlocks it.
            this.SuspendLayout();

            this.nowPagePanel.Enabled = val;

            this.ResumeLayout();

        }

        #endregion

        #region "PBX通信"
        private void Read_Start()
        {
            // Validates the connection and then the key, stopping at the first failure; the
            // finally block acts on the resulting status.
            string hg = string.Empty;
            int sts = 0;
            LISTREQUEST Req = new LISTREQUEST();
            try
            {
                if (_txtfind[_ActiveIndex] != null)
                {
                    // The key is converted with ChangeStationString(..., true), the same form
                    // GetWindowData uses for grid values.
                    hg = NORREVO.Common.StringCheck.ChangeStationString(_txtfind[_ActiveIndex].Text, true);
                }

                for (int i = 0; i < 2; i++)
                {
                    switch (i)
                    {
                        case 0:
                            if (OPProperties.ConnectAccount.Length == 0)
                            {
                                //コネクションビューをオープンしてください。
                                sts = (int)GroupErrCD.NOT_CONNECT;
                            }                            
                            break;
                        case 1:
                            if (hg.Length == 0)
                            {
                                //グループパイロット局番が入力されていません。
                                sts = (int)GroupErrCD.TEXT_INVALID;
                            }
                            break;
                    }
                    if (sts != (int)GroupErrCD.OK)
                    {
                        break;
                    }
                }
            }
            catch
            {
                sts = (int)GroupErrCD.NG;
            }
            finally
            {
                switch (sts)
                {
                    case (int)GroupErrCD.OK:
                        //読み込み前の初期化
                        InitializeWindow(_ActiveIndex, false);
                        // The panel is cleared except for the key, then locked until Read_End
                        // runs.
                        LockContlols(false);
                        ReadPBX(hg);
                        break;
                    case (int)GroupErrCD.NOT_CONNECT:
                        lng.DispMessage(this, (int)DialogKind.DIALOG_BTN.YESNO, "E031");
                        break;
                    case (int)GroupErrCD.TEXT_INVALID:
                        lng.DispMessage(this, (int)DialogKind.DIALOG_BTN.YESNO, "E056");
                        // Focus returns to the search box so the missing key can be entered.
                        _txtfind[_ActiveIndex].Select();
                        break;
                    default:
                        lng.DispMessage(this, (int)DialogKind.DIALOG_BTN.YESNO, "E049");
                        break;
                }
            }
        }
        //読込み完了イベント
        private void Read_End(LISTREQUEST Req)
        {
            // Turns a read reply into a GroupData. A request-wide ErrCode of NONE or INTERERR
            // leads to row parsing; any other code becomes the status.
            int sts = (int)GroupErrCD.OK;
            string station = string.Empty;

            string pil = string.Empty;
            string cdt = string.Empty;
            string dt = string.Empty;
            int chk = -1;

            //pbxに問い合わせた値
            GroupData gd = new GroupData();

            try
            {
                switch (Req.ErrCode)
                {
                    case (int)PCCODE.NONE:
                    case (int)PCCODE.INTERERR:
                        for (int i = 0; i < Req.Count; i++)
                        {
                            pil = Req.CMD(i);
                            cdt = Req.FD(i);
                            dt = Req.SD(i);
                            chk = Req.MSGCode(i);

                            // Rows with command "180" build the member list in reply order, but
                            // only while the status is still OK. After the first error no more
                            // members are added, though "181" rows keep filling Type. GROUP_BROKEN
                            // and GROUP_OVER_LIMIT still keep that row's member.
                            if (pil == "180")
                            {
                                //パイロット局
                                if (sts == (int)GroupErrCD.OK)
                                {
                                    switch (chk)
                                    {
                                        case (int)PBXERROR.INVALID:
                                            gd.Station.Add(cdt);
                                            break;
                                        case (int)PBXERROR.GROUP_BROKEN:
                                            gd.Station.Add(cdt);
                                            sts = (int)GroupErrCD.GROUP_BROKEN;
                                            break;
                                        case (int)PBXERROR.GROUP_OVER_LIMIT:
                                            gd.Station.Add(cdt);
                                            sts = (int)GroupErrCD.GROUP_OVER_LIMIT;
                                            break;
                                        case (int)PBXERROR.STA_INVALID:
                                            sts = (int)GroupErrCD.INVALID;
                                            station = cdt;
                                            break;
                                        case (int)PBXERROR.STA_NONE:
                                            sts = (int)GroupErrCD.STA_GROUP_NONE;
                                            station = cdt;
                                            break;
                                        case (int)PBXERROR.STA_GRP_USED:
                                            sts = (int)GroupErrCD.DATA_ERROR;
                                            station = cdt;
                                            break;
                                        default:
                                            sts = chk;
                                            station = cdt;
                                            break;
                                    }
                                }
                            }
                            else if (pil == "181")
                            {
                                // Rows with command "181" map the row's FD value to its SD service
                                // code; Type.Add throws on a repeated station, which the catch
                                // turns into NG.
                                switch (chk)
                                {
                                    case (int)PBXERROR.INVALID:
                                        gd.Type.Add(cdt, dt);
                                        break;
                                    default:
                                        sts = chk;
                                        break;
                                }
                            }
                            else
                            {
                                // Rows with any other command only report errors; their station is
                                // kept for the message.
                                switch (chk)
                                {
                                    case (int)PBXERROR.STA_NONE:
                                        sts = (int)GroupErrCD.STA_GROUP_NONE;
                                        station = cdt;
                                        break;
                                    case (int)PBXERROR.STA_GRP_USED:
                                        sts = (int)GroupErrCD.DATA_ERROR;
                                        station = cdt;
                                        break;
                                    default:
                                        sts = chk;
                                        station = cdt;
                                        break;
                                }
                            }
                        }

                        break;
                    default:
                        sts = Req.ErrCode;
                        station = cdt;
                        break;
                }
            }
            catch { sts = (int)GroupErrCD.NG; }
            finally
            {
                // Unlocked whatever the outcome, since no further request follows a read.
                LockContlols(true);
                switch (sts)
                {
                    case (int)GroupErrCD.OK:
                    case (int)GroupErrCD.GROUP_BROKEN:
                    case (int)GroupErrCD.GROUP_OVER_LIMIT:
                        // OK, broken and over-limit replies are all loaded. Example: on Edit a
                        // broken group shows E050 and loads with argErr true, so it is visible but
                        // not writable; on Delete the same group loads as a valid read and can be
                        // removed.
                        bool newerr = true;
                        gd.GroupType = CheckGroupType(gd);
                        if (gd.GroupType.Length > 0)
                        {
                            // Only a recognised type is reordered; an unrecognised mix keeps reply
                            // order and shows E062.
                            orderStation(ref gd);
                        }

                        if (sts == (int)GroupErrCD.GROUP_OVER_LIMIT)
                        {
                            lng.DispMessage(this, (int)DialogKind.DIALOG_BTN.YESNO, "E055");
                        }
                        else if (sts == (int)GroupErrCD.GROUP_BROKEN)
                        {
                            lng.DispMessage(this, (int)DialogKind.DIALOG_BTN.YESNO, "E050");
                        }
                        else if (gd.GroupType.Length == 0)
                        {
                            lng.DispMessage(this, (int)DialogKind.DIALOG_BTN.YESNO, "E062");
                        }
                        else
                        {
                            newerr = false;
                        }
                        if (_ActiveIndex == (int)Action.EDIT)
                        {
                            UpdateWindow(_ActiveIndex, gd, newerr);
                        }
                        else
                        {
                            UpdateWindow(_ActiveIndex, gd, false);
                        }
                        break;
                    case (int)PCCODE.NOT_FOUND:
                        lng.DispMessage(this, (int)DialogKind.DIALOG_BTN.YESNO, "M009"); //対象データなし
                        break;
                    case (int)GroupErrCD.DATA_ERROR:
                        lng.DispMessage(this, (int)DialogKind.DIALOG_BTN.YESNO, "E019", NORREVO.Common.StringCheck.ChangeStationString(station, false));
                        // FindGridData selects the station if a grid row shows it and otherwise
                        // leaves the grid unchanged.
                        FindGridData(NORREVO.Common.StringCheck.ChangeStationString(station, false));
                        break;
                    case (int)GroupErrCD.STA_GROUP_NONE:
                    case (int)GroupErrCD.INVALID:
                        lng.DispMessage(this, (int)DialogKind.DIALOG_BTN.YESNO, "E045", NORREVO.Common.StringCheck.ChangeStationString(station, false));
                        FindGridData(NORREVO.Common.StringCheck.ChangeStationString(station, false));
                        break;
                    default:
                        lng.DispMessage(this, (int)DialogKind.DIALOG_BTN.YESNO, "E049");
                        break;
                }
            }
        }
        /// <summary>
        /// （循環式以外は）読んできたデータをサービスコードに従って並び替え
        /// 
        /// 
        /// サービスコード
        /// パイロット/循環式が1つずつある時、切替可能局かつメンバの先頭＝並び1番目
        /// 　⇒パイロット作成時に効いてくる。
        /// 
        /// 振分可能局だけは配列の最後尾へ
        /// </summary>
        /// <param name="argdt"></param>
        private void orderStation(ref GroupData argdt)
        {
            // Makes two passes over the list so the rotation can wrap past the end.
            bool pilotadded = false;
            List<string> line = new List<string>();


            switch (argdt.GroupType)
            {
                // Pilot: the list is rotated to start at the member coded "1", which becomes
                // Pilot. Example: A, B, C, D with B coded "1": the first pass adds B, C and D, the
                // second adds A and stops at B, giving B, C, D, A.
                case TYPE_PILOT:
                    for(int i = 0;i<2;i++)
                    {
                        foreach (string str in argdt.Station)
                        {
                            if (argdt.Type[str] == TYPE_CIRCULAR)
                            {
                                if (pilotadded)
                                {
                                    break;
                                }
                                argdt.Pilot = str;
                                pilotadded = true;
                            }
                            if (pilotadded)
                            {
                                line.Add(str);
                            }
                        }                    
                    }
                    argdt.Station.Clear();
                    argdt.Station.AddRange(line.ToArray());
                    break;
                //循環式は何もしない。
                case TYPE_CIRCULAR:
                    break;

                // Switchback: the list is rotated so the member coded "5" comes last. Example: A,
                // B, C, D with C coded "5": the first pass skips to C and adds D, the second adds
                // A and B, then C, and stops, giving D, A, B, C.
                case TYPE_SWITCHBACK:
                    for (int i = 0; i < 2; i++)
                    {
                        foreach (string str in argdt.Station)
                        {
                            if (argdt.Type[str] == TYPE_SWITCHBACK)
                            {
                                if (pilotadded)
                                {
                                    line.Add(str);
                                    break;
                                }
                                pilotadded = true;
                            }
                            else if (pilotadded)
                            {
                                line.Add(str);
                            }
                        }
                    }
                    argdt.Station.Clear();
                    argdt.Station.AddRange(line.ToArray());
                    break;
                default:
                    break;

            }
        }

        /// <summary>
        /// データ書き込み開始
        /// </summary>
        private void Write_Start()
        {
            //PBX通信
            LISTREQUEST Req = new LISTREQUEST();
            // Runs five checks in order and stops at the first failure: connection, a valid read
            // for Edit and Delete, the 60-entry limit on Edit, the grid contents through
            // GetWindowData, and unsaved changes for New and Edit.
            string hg = string.Empty;
            int sts = 0;
            try
            {
                for (int i = 0; i < 5; i++)
                {
                    List<int> view;
                    GetDataError getdat;
                    switch (i)
                    {
                        case 0:
                            //回線情報チェック
                            if (OPProperties.ConnectAccount.Length == 0)
                            {
                                //コネクションビューをオープンしてくだい。
                                sts = (int)GroupErrCD.NOT_CONNECT;
                            }
                            break;
                        case 1:
                            //読み込みされているか
                            if (_ActiveIndex != (int)Action.NEW)
                            {
                                if (!_readFlag[_ActiveIndex])
                                {
                                    //データがありません。
                                    sts = (int)GroupErrCD.NOT_READ;
                                }
                            }
                            break;
                        case 2:
                            if (_ActiveIndex == (int)Action.EDIT)
                            {
                                // Example: an Edit read of 62 members enlarges the grid to 62
                                // rows; the write is refused with E055 until at most 60 rows hold
                                // values.
                                view = _RegistCunt[_ActiveIndex];
                                if (view.Count > MAX_LINE)
                                {
                                    sts = (int)GroupErrCD.GROUP_OVER_LIMIT;
                                }
                            }
                            break;
                        case 3:
                            // Rebuilds _data, which MakeData and Write_End use later; hg receives
                            // the station a duplicate error refers to.
                            getdat = GetWindowData();
                            sts = getdat.ErrNo;
                            hg = getdat.Data;
                            break;
                        case 4:
                            //変更があるかを確認
                            if (_ActiveIndex != (int)Action.DEL)
                            {
                                if (!_ChangeFlag[_ActiveIndex])
                                {
                                    //変更がありません。
                                    sts = (int)GroupErrCD.NOT_CHANGE;
                                }
                            }
                            break;
                    }
                    if (sts != (int)GroupErrCD.OK)
                    {
                        break;
                    }
                }
            }
            catch
            {
                sts = (int)GroupErrCD.NG;
            }
            finally
            {
                switch (sts)
                {
                    case (int)GroupErrCD.OK:
                        // The mode is fixed before any request is posted, because MakeData reads
                        // it when the last request of the chain is built.
                        SetPBXMode();
                        LockContlols(false);
                        //削除の時
                        if (_ActiveIndex == (int)Action.DEL)
                        {
                            // Delete asks M025 and sends the dismantling request directly; any
                            // other answer unlocks the panel again.
                            if (lng.DispMessage(this, (int)DialogKind.DIALOG_BTN.YESNO, "M025") == (int)DialogResult.Yes)
                            {
                                MakeData(Req);
                                SendtoPBX(Req, Write_End);
                            }
                            else
                            {
                                LockContlols(true);
                            }
                        }
                        else    //新規、編集の時
                        {
                            // New and Edit start the check chain: station types first, then
                            // Write_CheckStation sends the membership check, then Write_CheckGroup
                            // sends the write.
                            MakeData_CheckStationType(Req);
                            SendtoPBX(Req, Write_CheckStation);
                        }
                        break;

                    case (int)GroupErrCD.GROUP_OVER_LIMIT:
                        lng.DispMessage(this, (int)DialogKind.DIALOG_BTN.YESNO, "E055");
                        _grid[_ActiveIndex].Select();
                        break;

                    case (int)GroupErrCD.PILOT_WRONG:
                        lng.DispMessage(this, (int)DialogKind.DIALOG_BTN.YESNO, "E057");
                        _grid[_ActiveIndex].Select();
                        break;

                    case (int)GroupErrCD.NOT_CONNECT:
                        lng.DispMessage(this, (int)DialogKind.DIALOG_BTN.YESNO, "E031");
                        break;
                    case (int)GroupErrCD.NOT_READ:
                        lng.DispMessage(this, (int)DialogKind.DIALOG_BTN.YESNO, "E011");
                        break;
                    case (int)GroupErrCD.GRID_STATION_USED:
                        lng.DispMessage(this, (int)DialogKind.DIALOG_BTN.YESNO, "E042", NORREVO.Common.StringCheck.ChangeStationString(hg, false));
                        FindGridData(NORREVO.Common.StringCheck.ChangeStationString(hg, false));
                        break;
                    case (int)GroupErrCD.GRID_INVALID:
                        lng.DispMessage(this, (int)DialogKind.DIALOG_BTN.YESNO, "E043");
                        _grid[_ActiveIndex].Select();
                        break;

                    // NOT_CHANGE, NG and every other unlisted status end here with no message.
                    default:
                        //form表示中にOPカテゴリを引くと、ここにおちてくる。
                        break;
                }
            }
        }

        /// <summary>
        /// コールバック（社内登録の有無で分岐する部分）
        /// </summary>
        /// <param name="Req"></param>
        private void Write_CheckStation(LISTREQUEST Req)
        {
            // Handles the reply to the "F55" entries. Rows reported INVALID with a non-empty SD
            // value have it parsed as a PBXStationType: the six listed types are collected and any
            // other stops with E046 for that station. STA_GRP_USED stops with E019, other codes
            // become the status, and the first problem ends the loop.
            int sts = (int)GroupErrCD.OK;
            string station = string.Empty;
            string pil = string.Empty;
            string cdt = string.Empty;
            string dt = string.Empty;
            int chk = -1;

            List<string> argNew = new List<string>();

            //書き込み用データフォーム
            LISTREQUEST Ch = new LISTREQUEST();
            try
            {
                switch (Req.ErrCode)
                {
                    case (int)PCCODE.NONE:
                        for (int i = 0; i < Req.Count; i++)
                        {
                            pil = Req.CMD(i);
                            cdt = Req.FD(i);
                            dt = Req.SD(i);
                            chk = Req.MSGCode(i);

                            if (chk == (int)PBXERROR.INVALID)
                            {
                                // INVALID rows with an empty SD value are neither collected nor
                                // rejected.
                                if (dt.Length > 0)
                                {
                                    // int.Parse throws on a non-numeric value, which the catch
                                    // turns into NG and the default message.
                                    switch (int.Parse(dt))
                                    {
                                        case (int)PBXStationType.FULLFEATURE:
                                        case (int)PBXStationType.MULTUNIT:
                                        case (int)PBXStationType.SLAVE_GROUP:
                                        case (int)PBXStationType.SLAVE_ATEND:
                                        case (int)PBXStationType.MECH:
                                        case (int)PBXStationType.ANALOG:
                                            argNew.Add(cdt);
                                            break;
                                        default:
                                            sts = (int)GroupErrCD.INVALID;
                                            station = cdt;
                                            break;
                                    }
                                }
                            }
                            else if (chk == (int)PBXERROR.STA_GRP_USED)
                            {
                                sts = (int)GroupErrCD.DATA_ERROR;
                                station = cdt;
                            }
                            else
                            {
                                sts = chk;
                            }
                            if (sts != (int)GroupErrCD.OK)
                            {
                                break;
                            }
                        }
                        break;
                    default:
                        sts = Req.ErrCode;
                        break;
                }
            }
            catch { sts = (int)GroupErrCD.NG; }
            finally
            {
                // The panel stays locked on success because another request follows.
                if (sts != (int)GroupErrCD.OK)
                {
                    LockContlols(true);
                }
                switch (sts)
                {
                    case (int)GroupErrCD.OK:
                        // Only the accepted stations go into the membership check; the final write
                        // still uses _data.
                        MakeData_CheckGroup(Ch, argNew);
                        SendtoPBX(Ch, Write_CheckGroup);
                        break;
                    case (int)PCCODE.NOT_FOUND:
                        lng.DispMessage(this, (int)DialogKind.DIALOG_BTN.YESNO, "M009"); //対象データなし
                        break;
                    case (int)GroupErrCD.DATA_ERROR:
                        lng.DispMessage(this, (int)DialogKind.DIALOG_BTN.YESNO, "E019", NORREVO.Common.StringCheck.ChangeStationString(station, false));
                        FindGridData(NORREVO.Common.StringCheck.ChangeStationString(station, false));
                        break;
                    case (int)GroupErrCD.INVALID:
                        lng.DispMessage(this, (int)DialogKind.DIALOG_BTN.YESNO, "E046", NORREVO.Common.StringCheck.ChangeStationString(station, false));
                        FindGridData(NORREVO.Common.StringCheck.ChangeStationString(station, false));
                        break;
                    default:
                        if (_ActiveIndex == (int)Action.NEW)
                        {
                            lng.DispMessage(this, (int)DialogKind.DIALOG_BTN.YESNO, "E047");
                        }
                        else if (_ActiveIndex == (int)Action.EDIT)
                        {
                            lng.DispMessage(this, (int)DialogKind.DIALOG_BTN.YESNO, "E051");
                        }
                        break;
                }
            }
        }
        private void Write_CheckGroup(LISTREQUEST Req)
        {
            // Handles the "180" membership replies. STA_NONE is accepted. INVALID counts as
            // STA_GROUP_USED (E044) on New; on Edit the same row is accepted when its SD value is
            // among the members read into _pbxdata, so stations of the group being edited pass.
            int sts = (int)GroupErrCD.OK;
            string station = string.Empty;
            string pil = string.Empty;
            string cdt = string.Empty;
            string dt = string.Empty;
            int chk = -1;
            //書き込み用データフォーム
            List<string> argNew = new List<string>();
            LISTREQUEST Ch = new LISTREQUEST();
            try
            {
                switch (Req.ErrCode)
                {
                    case (int)PCCODE.NONE:
                        for (int i = 0; i < Req.Count; i++)
                        {
                            pil = Req.CMD(i);
                            cdt = Req.FD(i);
                            dt = Req.SD(i);
                            chk = Req.MSGCode(i);
                            switch (chk)
                            {
                                case (int)PBXERROR.STA_NONE:
                                    break;
                                case (int)PBXERROR.INVALID:
                                    if (_ActiveIndex == (int)Action.NEW)
                                    {
                                        sts = (int)GroupErrCD.STA_GROUP_USED;
                                        station = cdt;
                                    }
                                    else if (_ActiveIndex == (int)Action.EDIT)
                                    {
                                        if (!this._pbxdata[_ActiveIndex].Station.Contains(dt))
                                        {
                                            sts = (int)GroupErrCD.STA_GROUP_USED;
                                            station = cdt;
                                        }
                                    }
                                    break;
                                default:
                                    sts = chk;
                                    break;
                            }
                            if (sts != (int)GroupErrCD.OK)
                            {
                                break;
                            }
                        }
                        break;
                    default:
                        sts = Req.ErrCode;
                        break;
                }
            }
            catch { sts = (int)GroupErrCD.NG; }
            finally
            {
                // Unlocked only on failure; on success the panel stays locked for the write.
                if (sts != (int)GroupErrCD.OK)
                {
                    LockContlols(true);
                }
                switch (sts)
                {
                    case (int)GroupErrCD.OK:
                        // MakeData builds the final request from _data, _pbxdata and _writemode.
                        MakeData(Ch);
                        SendtoPBX(Ch, Write_End);
                        break;
                    case (int)PCCODE.NOT_FOUND:
                        lng.DispMessage(this, (int)DialogKind.DIALOG_BTN.YESNO, "M009"); //対象データなし
                        break;
                    case (int)GroupErrCD.STA_GROUP_USED:
                        lng.DispMessage(this, (int)DialogKind.DIALOG_BTN.YESNO, "E044", NORREVO.Common.StringCheck.ChangeStationString(station, false));
                        FindGridData(NORREVO.Common.StringCheck.ChangeStationString(station, false));
                        break;
                    default:
                        if (_ActiveIndex == (int)Action.NEW)
                        {
                            lng.DispMessage(this, (int)DialogKind.DIALOG_BTN.YESNO, "E047");
                        }
                        else
                        {
                            lng.DispMessage(this, (int)DialogKind.DIALOG_BTN.YESNO, "E051");
                        }
                        break;
                }
            }

        }
        private void Write_End(LISTREQUEST Req)
        {
            // Checks every row for PBXERROR.OK and stops at the first other code, then always
            // unlocks and reports according to the panel.
            int sts = (int)GroupErrCD.OK;

            string pil = string.Empty;
            string cdt = string.Empty;
            string dt = string.Empty;
            int chk = -1;
            try
            {
                switch (Req.ErrCode)
                {
                    case (int)PCCODE.NONE:
                        for (int i = 0; i < Req.Count; i++)
                        {
                            pil = Req.CMD(i);
                            cdt = Req.FD(i);
                            dt = Req.SD(i);
                            chk = Req.MSGCode(i);

                            switch (chk)
                            {
                                case (int)PBXERROR.OK:
                                    break;
                                default:
                                    sts = chk;
                                    break;
                            }
                            if (sts != (int)GroupErrCD.OK)
                            {
                                break;
                            }
                        }
                        break;
                    default:
                        sts = Req.ErrCode;
                        break;
                }
            }
            catch { sts = (int)GroupErrCD.NG; }

            finally
            {
                LockContlols(true);
                if (_ActiveIndex == (int)Action.NEW)
                {
                    switch (sts)
                    {
                        case (int)GroupErrCD.OK:
                            // After a new group is written, a Yes to M024 opens Edit keyed by the
                            // first written station and loads it from _data as a read; any other
                            // answer reloads New from _data, which clears its change flag.
                            if (lng.DispMessage(this, (int)DialogKind.DIALOG_BTN.YESNO, "M024") == (int)DialogResult.Yes)
                            {
                                UpdateWindow((int)Action.EDIT, _data, _data.Station[0]);
                                _grid[_ActiveIndex].Select();
                            }
                            else
                            {
                                UpdateWindow(_ActiveIndex);
                            }
                            break;
                        case (int)PCCODE.NOT_FOUND:
                            lng.DispMessage(this, (int)DialogKind.DIALOG_BTN.YESNO, "E048");
                            break;
                        default:
                            lng.DispMessage(this, (int)DialogKind.DIALOG_BTN.YESNO, "E047");
                            break;
                    }
                }
                else if (_ActiveIndex == (int)Action.EDIT)
                {
                    switch (sts)
                    {
                        case (int)GroupErrCD.OK:
                            lng.DispMessage(this, (int)DialogKind.DIALOG_BTN.YESNO, "M026");
                            // The Edit panel is reloaded from _data, so _pbxdata now holds the
                            // written members and the next edit dismantles exactly those.
                            UpdateWindow((int)Action.EDIT, _data, false);
                            break;
                        case (int)PCCODE.NOT_FOUND:
                            lng.DispMessage(this, (int)DialogKind.DIALOG_BTN.YESNO, "E052");
                            break;
                        default:
                            lng.DispMessage(this, (int)DialogKind.DIALOG_BTN.YESNO, "E051");
                            break;
                    }
                }
                else if (_ActiveIndex == (int)Action.DEL)
                {
                    switch (sts)
                    {
                        case (int)GroupErrCD.OK:
                            lng.DispMessage(this, (int)DialogKind.DIALOG_BTN.YESNO, "M027");
                            // A deleted group leaves the Delete panel fully reset, key included.
                            InitializeWindow(_ActiveIndex, true);
                            break;
                        case (int)PCCODE.NOT_FOUND:
                            lng.DispMessage(this, (int)DialogKind.DIALOG_BTN.YESNO, "E054");
                            break;
                        default:
                            lng.DispMessage(this, (int)DialogKind.DIALOG_BTN.YESNO, "E053");
                            break;
                    }
                }

            }
        }


        /// <summary>
        /// グリッドの全データを取得
        /// </summary>
        /// <returns></returns>
        private GetDataError GetWindowData()
        {
            // Rebuilds _data from the active grid, top to bottom. Empty rows are skipped, so gaps
            // close up: values in rows 0, 2 and 5 become members 0, 1 and 2.
            GetDataError ret = new GetDataError();
            _data.Clear();

            Group.GridGroup view = _grid[_ActiveIndex];
            //グリッドにある全局番を回す
            for (int i = 0; i < view.Rows.Count; i++)
            {
                if (view[0, i] != null && view[0, i].Value != null && view[0, i].Value.ToString().Length > 0)
                {
                    string hg = NORREVO.Common.StringCheck.ChangeStationString(view[0, i].Value.ToString(), true);
                    if (!_data.Station.Contains(hg))
                    {
                        _data.Station.Add(hg);
                    }
                    else
                    {
                        // A repeated station ends the scan with GRID_STATION_USED and that station
                        // in Data.
                        ret.ErrNo = (int)GroupErrCD.GRID_STATION_USED;
                        ret.Data = hg;
                    }
                }
                //局落ちなど
                if (ret.ErrNo != (int)GroupErrCD.OK)
                {
                    return ret;
                }
            }
            //削除以外で1局以下だったら
            if (_ActiveIndex != (int)Action.DEL && _data.Station.Count <= 1)
            {
                // New and Edit need at least two members; Delete accepts any count, even zero.
                ret.ErrNo = (int)GroupErrCD.GRID_INVALID;
                return ret;
            }
            //編集と削除はcomboのみなので、pbxから持ってきた物を使う
            if (_ActiveIndex != (int)Action.NEW)
            {
                // Edit and Delete take type and pilot from what was read, because their type is
                // shown read-only.
                _data.GroupType = _pbxdata[_ActiveIndex].GroupType;
                //パイロット以外はパイロットチェック不要なのでリターン。
                if (_data.GroupType != TYPE_PILOT)
                {
                    return ret;
                }
                _data.Pilot = _pbxdata[_ActiveIndex].Pilot;
            }
            //新規追加の時だけcomboの文字列を使う
            else
            {
                // New converts the combo title back to a service code; for a pilot group the first
                // row becomes the pilot.
                _data.GroupType = GetGroupType(_groupControl[_ActiveIndex].Text);
                //パイロット以外はパイロットチェック不要なのでリターン。
                if (_data.GroupType != TYPE_PILOT)
                {
                    return ret;
                }
                _data.Pilot = _data.Station[0];
            }

            if (_ActiveIndex != (int)Action.DEL)
            {
                // A pilot group must list its pilot first. Example: Edit reads B, C, D, A with
                // pilot B; moving A to the top makes the list start with A and gives PILOT_WRONG
                // (E057). On New the pilot was just taken from row 0, so the test always passes
                // there.
                if ( !_data.Station.Contains(_data.Pilot) || _data.Station[0] != _data.Pilot)
                {
                    ret.ErrNo = (int)GroupErrCD.PILOT_WRONG;
                    return ret;
                }
            }
            return ret;
        }

        /// <summary>
        /// グリッドに指定データがあったら、そのグリッドの行番号を返す
        /// なかったらマイナスを返す 
        /// </summary>
        /// <param name="argData"></param>
        /// <returns></returns>
        private int FindGridData(string argData)
        {
            // Compares exact display text, so callers pass ChangeStationString(..., false) values.
            // On a match the row becomes current, is selected alone and receives focus.
            Group.GridGroup view = _grid[_ActiveIndex];
            try
            {
                for (int i = 0; i < view.Rows.Count; i++)
                {
                    if (view[0, i] != null && view[0, i].Value != null && view[0, i].Value.ToString().Length > 0)
                    {
                        if (argData == view[0, i].Value.ToString())
                        {
                            view.CurrentCell = view[0, i];
                            view.ClearSelection();
                            view.CurrentCell.Selected = true;
                            view.Select();
                            return i;
                        }
                    }
                }
            }
            catch { }
            return -1;
        }

        private void SetPBXMode()
        {
            // Defaults to Write_NEW, and Delete always uses Write_DEL. An Edit with no non-empty
            // member read stays Write_NEW and writes without dismantling anything.
            _writemode = (int)PBXMode.Write_NEW;
            if (_ActiveIndex == (int)Action.DEL)
            {
                _writemode = (int)PBXMode.Write_DEL;
            }
            else if (_ActiveIndex == (int)Action.EDIT)
            {
                List<string> target = _pbxdata[_ActiveIndex].Station;
                // Edit becomes Write_EDIT whenever members were read from the exchange, so
                // MakeData clears the old group before writing the new list.
                foreach (string str in target)
                {
                    if (!string.IsNullOrEmpty(str))
                    {
                        _writemode = (int)PBXMode.Write_EDIT;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 社内登録局チェック
        /// </summary>
        /// <param name="argReq"></param>
        private void MakeData_CheckStationType(LISTREQUEST argReq)
        {
            // Queues one "F55" entry per member of _data; Write_CheckStation reads the replies.
            for (int i = 0; i < _data.Station.Count; i++)
            {
                argReq.AddtoList(1, "F55", _data.Station[i]);
            }
        }
        /// <summary>
        /// グループ連鎖チェック
        /// </summary>
        private void MakeData_CheckGroup(LISTREQUEST argReq, List<string> argdt)
        {
            // Queues one "180" query per accepted station for Write_CheckGroup.
            for (int i = 0; i < argdt.Count; i++) 
            {
                argReq.AddtoList(1, "180", argdt[i]);
            }
        }

        private void MakeData(LISTREQUEST argReq)
        {
            // Any mode other than Write_NEW first queues, for every member held in _pbxdata, a
            // "182" entry, a "181" entry with value "0" and a "180" entry, each kind as a separate
            // run. Delete stops after that.
            if (_writemode != (int)PBXMode.Write_NEW)
            {
                for (int i = 0; i < _pbxdata[_ActiveIndex].Station.Count; i++)
                {
                    argReq.AddtoList(3, "182", _pbxdata[_ActiveIndex].Station[i]);
                }
                for (int i = 0; i < _pbxdata[_ActiveIndex].Station.Count; i++)
                {
                    argReq.AddtoList(2, "181", _pbxdata[_ActiveIndex].Station[i], "0");
                }
                for (int i = 0; i < _pbxdata[_ActiveIndex].Station.Count; i++)
                {
                    argReq.AddtoList(3, "180", _pbxdata[_ActiveIndex].Station[i]);
                }
            }
            if (_writemode != (int)PBXMode.Write_DEL)
            {
                for (int i = 0; i < _data.Station.Count; i++)
                {
                    // Each member is linked to the next, and the last back to the first. Example:
                    // A, B, C gives A to B, B to C and C to A.
                    if (i == _data.Station.Count - 1)
                    {
                        //末尾局の時
                        argReq.AddtoList(2, "180", _data.Station[i], _data.Station[0]);
                    }
                    else
                    {
                        argReq.AddtoList(2, "180", _data.Station[i], _data.Station[i + 1]);
                    }
                }

                // Codes written per type: pilot gives the first member "1" and the rest "0",
                // circular gives every member "1", and switchback gives the last member "5" and
                // the rest "1". These are the patterns CheckGroupType recognises on a later read,
                // and orderStation's rotation then keeps the pilot first and the switchback member
                // last. An empty GroupType queues no "181" entries.
                switch (_data.GroupType)
                {
                    //通常
                    case TYPE_PILOT:
                        for (int i = 0; i < _data.Station.Count; i++)
                        {
                            if (i == 0)
                            {
                                argReq.AddtoList(2, "181", _data.Station[i], "1");
                            }
                            else
                            {
                                argReq.AddtoList(2, "181", _data.Station[i], "0");
                            }
                        }
                        break;
                    case TYPE_CIRCULAR:
                        for (int i = 0; i < _data.Station.Count; i++)
                        {
                            argReq.AddtoList(2, "181", _data.Station[i], "1");
                        }
                        break;
                    case TYPE_SWITCHBACK:
                        for (int i = 0; i < _data.Station.Count; i++)
                        {
                            if (i == _data.Station.Count - 1)
                            {
                                argReq.AddtoList(2, "181", _data.Station[i], "5");
                            }
                            else
                            {
                                argReq.AddtoList(2, "181", _data.Station[i], "1");
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// データ読み込み
        /// </summary>
        /// <param name="argStation"></param>
        private void ReadPBX(string argStation)
        {
            // A new request ID replaces _reqID, so CallBack ignores any reply to an earlier
            // request. The single "LHUNT" entry carries the converted key and three empty fields.
            LISTREQUEST Req = new LISTREQUEST();
            _reqID = Req.RequestID;
            EvCallback = new ReqestCallback(Read_End);
            Req.AddtoList(1, "LHUNT", argStation, "", "", "");

            //PBXへのデータ送信はアウト引数が存在する。
            CArgs args = new CArgs();

            Req.Parent = this.Handle;
            args.SetInArguments(new Object[] { PAM.CYGNUS_LIST, Req });
            //アクションリクエスト

            this.PostMessage((int)PAM.ACTION, args, CallBack);
        }

        /// <summary>
        /// ポストメッセージによるPBXへのリクエスト送信
        /// </summary>
        /// <param name="argreq"></param>
        /// <param name="argev"></param>
        private void SendtoPBX(LISTREQUEST argreq, ReqestCallback argev)
        {
            // Same posting path as ReadPBX, for a request that is already built and with the
            // handler its reply should reach; replacing _reqID and EvCallback means only the
            // latest request of a chain is awaited.
            _reqID = argreq.RequestID;
            EvCallback = argev;

            CArgs args = new CArgs();

            argreq.Parent = this.Handle;
            args.SetInArguments(new Object[] { PAM.CYGNUS_LIST, argreq });
            this.PostMessage((int)PAM.ACTION, args, CallBack);
        }

        /// <summary>
        /// Receives a reply, possibly on another thread. After disposal it returns at once.
        /// Otherwise a reply whose RequestID equals _reqID runs EvCallback on the UI thread through
        /// Invoke, any other reply is dropped, and exceptions end in the empty catch.
        /// </summary>
        public void CallBack(CArgs args)
        {
            MethodInvoker del = null;

            LISTREQUEST oResponse = args.Out[0] as LISTREQUEST;

            if (IsDisposed)
            {
                return;
            }

            try
            {
                if (oResponse.RequestID.Equals(_reqID))
                {
                    // Cleared before the handler runs, because a handler that posts the next
                    // request sets a new ID that must not be overwritten.
                    _reqID = string.Empty;
                    //メインスレッド以外なら
                    if (this.InvokeRequired)
                    {
                        if (del == null)
                            del = () =>
                            {
                                this.EvCallback(oResponse);
                            };
                        this.Invoke(del);
                    }
                    else
                    {
                        this.EvCallback(oResponse);
                    }
                }

            }

            catch { }
        }
        #endregion

        //コンボボックスに表示する項目
        public struct MyStruct
        {
            private string _title;
            private string _Data;
            private string _img;

            public string Title
            {
                get { return _title; }
                set { _title = value; }
            }
            public string Data
            {
                get { return _Data; }
                set { _Data = value; }
            }

            //返す時はタイトル
            public override string ToString()
            {
                // The combo displays this title, and its Text is what GetGroupType matches.
                return this._title;
            }
        }

        private void cboNewGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A type change on New marks that panel changed; the -1 guard covers the SelectedIndex
            // set in SetInitializeControls before any panel is shown.
            if (_ActiveIndex >= 0)
            {
                _ChangeFlag[_ActiveIndex] = true;
            }
        }

    }
}

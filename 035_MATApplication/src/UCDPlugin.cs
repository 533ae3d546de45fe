/*
 * Runs a WinForms plugin form that creates, edits and deletes groups of stations, using four
 * panels (top menu, new, edit, delete) that ShowPanel moves onto the form one at a time. Each user
 * action is checked locally, then posted as a request to the host with PostMessage; the reply
 * comes back through CallBack, which runs the handler stored in EvCallback only when the reply's
 * RequestID matches _reqID. A read goes Read_Start, ReadPBX, Read_End. A new or edited group goes
 * Write_Start, Write_CheckStation, Write_CheckGroup, Write_End, while a deletion goes from
 * Write_Start straight to Write_End. _ActiveIndex picks the entry in every per-panel array. _data
 * holds the grid being written and _pbxdata holds each panel's last read group, which later writes
 * compare against.
 */
using System;
using System.Drawing;
using System.Text;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using MAT.Common;
using MAT.Cygnus;
using MAT.Interface;
using MAT.CustomControl;
using MAT.Events;
using MAT.Application.Group;
using MAT.Application.UCD;
using MAT.Application.Properties;

using NORREVO;
using NORREVO.Common;
using NORREVO.Common.Controls;
using NORREVO.Controls.DataGridView;

namespace MAT.Application
{
    /// <summary>
    /// Serves as both the plugin form and its IPlugin endpoint; ProcMessage acts on no message, so
    /// every operation starts from this form's own controls and events.
    /// </summary>
    public class UCDPlugin : MATPluginForm, IPlugin
    {
        /// <summary>グリッドに表示する行数デフォルト</summary>
        private const int MAX_LINE = 60;
        /// <summary>グルーブを作成する時に必要な最低個体数</summary>
        private const int REGIST_STATION_COUNT = 0;
        /// <summary>フォント名</summary>
        private const string FONT_NAME = "Tahoma";
        /// <summary>ヘルプファイルキー</summary>
        private const string HELP_KEY = "h_stn_ucd";

        /// <summary>
        /// Message codes on a "170" reply entry that Read_End turns into GROUP_BROKEN,
        /// GROUP_OVER_LIMIT and INVALID; the first two still add the entry's station to the list
        /// before flagging, the third does not.
        /// </summary>
        private const int READ_OVER_LINE = 0x1110;
        private const int READ_OVER_LIMIT = 0x1111;
        private const int READ_CIRCULAR = 0x1016;

        /// <summary>グルーブを作成する時に行うコードチェック</summary>
        private enum Action
        {
            /// <summary>
            /// The values double as indexes into the per-panel arrays: NEW 0, EDIT 1, DEL 2, TOP 3,
            /// so only the four-element _Panel and _Focus arrays have a TOP slot.
            /// </summary>
            NEW,
            EDIT,
            DEL,
            TOP,
        }

        /// <summary>
        /// Chosen by SetPBXMode before every write; MakeData removes the last read membership
        /// unless the mode is Write_NEW, and builds the grid's membership unless it is Write_DEL,
        /// so Write_EDIT does both.
        /// </summary>
        private enum PBXMode
        {
            Write_NEW,
            Write_EDIT,
            Write_DEL
        }

        /// <summary>グループAPIのエラーコード</summary>
        private enum GroupErrCD
        {
            /// <summary>
            /// OK is 0, so every check treats any non-zero value as failure; the same int variables
            /// also carry raw reply codes and USERERR_CODE.CANCEL, which the switches test
            /// alongside these members.
            /// </summary>
            NG = -1,
            OK,
            NOT_CONNECT,
            NOT_READ,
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
            PILOT_PLURA_REGISTERED,
            PILOT_WRONG,
            GROUP_NO_NONE,
            GROUP_NO_PLURA_REGISTERED,
        }


        /// <summary>応答用非同期コールバック</summary>
        private delegate void ReqestCallback(LISTREQUEST req);

        #region プロパティ

        /// <summary>
        /// Handler for the next matching reply; ReadPBX and SendtoPBX set it just before posting,
        /// and InitializeWindow and UpdateWindow clear it.
        /// </summary>
        private ReqestCallback EvCallback;

        #endregion

        #region 変数

        /// <summary>
        /// Panel currently parented to the form; null until the first ShowPanel, which is why
        /// ShowPanel skips saving focus and parking a panel on that first call.
        /// </summary>
        public Panel nowPagePanel;

        /// <summary>ヘルプファイル相対パス</summary>
        private readonly string helpFile = OPProperties.AppFullPath + @"\help\USERGUID.PDF";

        /// <summary>このプラグインが提供する機能に対応するコード</summary>
        private string PLUGIN_NAME = "";
        /// <summary>
        /// Per panel, true after a read that was shown without error while the search box still
        /// holds that read's number; Write_Start refuses edit and delete writes while it is false.
        /// </summary>
        private bool[] _readFlag = new bool[3];
        /// <summary>
        /// Per panel, set by grid value changes, grid drags and the group combo; it drives the
        /// discard prompts in ShowPanel and when closing, and the NOT_CHANGE check in Write_Start.
        /// </summary>
        private bool[] _ChangeFlag = new bool[3];
        /// <summary>
        /// These arrays, filled by InitializeData, map a panel index to its controls; the NEW slot
        /// of _readBtn, _txtfind and _pilotControl stays null, so code touching them tests for null
        /// or runs only for EDIT and DEL.
        /// </summary>
        private Button[] _readBtn = new Button[3];
        private Label[] _labelCnt = new Label[3];
        private TextBox[] _txtfind = new TextBox[3];
        private Control[] _groupControl = new Control[3];
        private Control[] _pilotControl = new Control[3];
        /// <summary>
        /// _Focus remembers the last non-button control that had focus on each panel, so ShowPanel
        /// can put focus back there when the panel returns.
        /// </summary>
        private Panel[] _Panel = new Panel[4];
        private Control[] _Focus = new Control[4];
        private GridGroup[] _grid = new GridGroup[3];
        /// <summary>
        /// Index of the panel on show, -1 before the first ShowPanel; nearly every handler indexes
        /// the arrays with it, so a handler that can fire before that, like the combo change,
        /// guards against -1.
        /// </summary>
        private int _ActiveIndex = -1;
        /// <summary>
        /// RequestID of the request awaiting a reply; CallBack drops replies with any other ID and
        /// empties it on a match, so an empty value means nothing is pending, which
        /// Group_FormClosing tests.
        /// </summary>
        private string _reqID = "";

        /// <summary>
        /// PBXMode value that MakeData reads; btnRead_Click sets it to -1 and SetPBXMode sets it
        /// again before every write.
        /// </summary>
        int _writemode = -1;
        /// <summary>
        /// Per panel copy of the group as last shown without error, stored through Copy so later
        /// edits collected into _data do not change it; writes use it to know the previous
        /// membership.
        /// </summary>
        private Dictionary<int, GroupData> _pbxdata = new Dictionary<int, GroupData>();
        /// <summary>
        /// Group collected from the active grid by GetWindowData and written by MakeData; it is
        /// shared by all panels, and Write_End shows it again after a successful write.
        /// </summary>
        private GroupData _data = new GroupData();
        /// <summary>
        /// Per panel list of row indexes whose cell holds text; its Count feeds the count label and
        /// the edit panel's MAX_LINE check in Write_Start.
        /// </summary>
        private Dictionary<int, List<int>> _RegistCunt = new Dictionary<int, List<int>>();

        #endregion

        #region メソッド

        /// <summary>
        /// Only builds the controls and fills the group combo here; the per-panel arrays stay empty
        /// until the Load event runs InitializeData.
        /// </summary>
        public UCDPlugin()
        {
            InitializeComponent();
            SetInitializeControls();
            InitializeStatus = true;

        }

        /// <summary>
        /// Plug-in内容初期化
        /// </summary>
        private void Clear()
        {
            // Runs after the form has closed and drops the references to controls, the cached
            // group data and the pending callback, so a late call finds nulls instead of the
            // form's old state.
            nowPagePanel = null;

            _reqID = "";

            for (int i = 0; i < this._readBtn.Length; i++)
            {
                this._labelCnt[i] = null;
                this._readBtn[i] = null;
                this._grid[i] = null;
                this._txtfind[i] = null;
                this._groupControl = null;
                this._pilotControl = null;
            }
            this._data.Clear();
            this._pbxdata.Clear();

            for (int i = 0; i < this._Panel.Length; i++)
            {
                this._Focus[i] = null;
                this._Panel[i] = null;
            }

            EvCallback = null;
        }

        /// <summary>
        /// 初期設定
        /// </summary>
        private void InitializeData()
        {

            // Each grid starts with MAX_LINE blank rows; SetGridUpdate grows a grid only when a
            // read returns more stations than that.
            dgvNew.RowCount = MAX_LINE;
            dgvEdit.RowCount = MAX_LINE;
            dgvDel.RowCount = MAX_LINE;

            // The Action value picks each slot, so the order here must match the enum; another
            // panel would need every per-panel array grown as well.
            _Panel[(int)Action.NEW] = pnlNew;
            _Panel[(int)Action.EDIT] = pnlEdit;
            _Panel[(int)Action.DEL] = pnlDel;
            _Panel[(int)Action.TOP] = pnlMain;

            _Focus[(int)Action.NEW] = dgvNew;
            _Focus[(int)Action.EDIT] = txtEditFind;
            _Focus[(int)Action.DEL] = txtDelFind;
            _Focus[(int)Action.TOP] = this.btnTopNew;

            // The new panel has no search box, read button or pilot box, so those slots stay null.
            _txtfind[(int)Action.NEW] = null;
            _txtfind[(int)Action.EDIT] = txtEditFind;
            _txtfind[(int)Action.DEL] = txtDelFind;
            _readBtn[(int)Action.NEW] = null;
            _readBtn[(int)Action.EDIT] = btnEditRead;
            _readBtn[(int)Action.DEL] = btnDelRead;
            _ChangeFlag[(int)Action.NEW] = false;
            _ChangeFlag[(int)Action.EDIT] = false;
            _ChangeFlag[(int)Action.DEL] = false;
            _grid[(int)Action.NEW] = dgvNew;
            _grid[(int)Action.EDIT] = dgvEdit;
            _grid[(int)Action.DEL] = dgvDel;
            _groupControl[(int)Action.NEW] = cboNewGroup;
            _groupControl[(int)Action.EDIT] = txtEditGroup;
            _groupControl[(int)Action.DEL] = txtDelGroup;
            _pilotControl[(int)Action.NEW] = null;
            _pilotControl[(int)Action.EDIT] = txtEditPilot;
            _pilotControl[(int)Action.DEL] = txtDelPilot;

            dgvNew.CurrentCell = dgvNew[0, 0];
            /////Edit/////Del
            dgvEdit.ReadOnly = true;
            dgvDel.ReadOnly = true;

            _labelCnt[0] = lblNewCnt;
            _labelCnt[1] = lblEditCnt;
            _labelCnt[2] = lblDelCnt;

            // These dictionaries are filled with Add, so a second run of InitializeData on the
            // same form would throw on the duplicate keys.
            _RegistCunt.Add((int)Action.NEW, new List<int>());
            _RegistCunt.Add((int)Action.EDIT, new List<int>());
            _RegistCunt.Add((int)Action.DEL, new List<int>());

            _data = new GroupData();
            _pbxdata.Add((int)Action.NEW, new GroupData());
            _pbxdata.Add((int)Action.EDIT, new GroupData());
            _pbxdata.Add((int)Action.DEL, new GroupData());

            // One help text, built from message entries, is shared by both search boxes and the
            // new and edit grids.
            string strTooltip = MakeTooltip();
            this.toolTip1.SetToolTip(this.txtDelFind, strTooltip);
            this.toolTip1.SetToolTip(this.txtEditFind, strTooltip);
            this.toolTip1.SetToolTip(this.dgvNew, strTooltip);
            this.toolTip1.SetToolTip(this.dgvEdit, strTooltip);

            EvCallback = null;
        }

        #region イベント

        /// <summary>
        /// フォームロード
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Group_Load(object sender, EventArgs e)
        {
            // The arrays must be filled before ShowPanel, which indexes _Panel and _Focus by panel
            // number.
            InitializeData();
            ShowPanel((int)Action.TOP);
        }

        /// <summary>
        /// F1ヘルプ表示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Group_KeyDown(object sender, KeyEventArgs e)
        {
            // The form has KeyPreview set, so F1 reaches this handler even while a child control
            // has focus; marking it handled keeps the key from going on to that control.
            if (e.KeyCode == Keys.F1)
            {
                NORREVO.Common.Help.DisplayHelp(helpFile, HELP_KEY);
                e.Handled = true;
            }
        }

        /// <summary>フォームクローズ時</summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Group_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // A single unsaved change on any of the three panels brings up one M014 prompt;
                // the close is cancelled when the returned result equals No.
                bool cgFlag = false;
                for (int i = 0; i < _ChangeFlag.Length; i++)
                {
                    if (_ChangeFlag[i])
                    {
                        cgFlag = true; ;
                        break;
                    }
                }

                if (cgFlag)
                {
                    if (lng.DispMessage(this, MessageBoxButtons.AbortRetryIgnore, "M014", "") == DialogResult.No)
                    {
                        e.Cancel = true;
                        return;
                    }
                }

                // On a user close with a reply still pending, a UNDISPLACEPLUGIN host request
                // carrying that request ID is posted; CallBack also returns early once the form is
                // disposed.
                switch (e.CloseReason)
                {
                    case CloseReason.UserClosing:
                        if (this._reqID.Length > 0)
                        {
                            CArgs arg = new CArgs();
                            arg.SetInArguments(PAM.UNDISPLACEPLUGIN, this._reqID);
                            this.PostMessage((int)PTM.HOST_REQUEST, arg, null);
                        }

                        break;
                }
            }
            catch { }
        }

        /// <summary>フォームクローズ後</summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Group_FormClosed(object sender, FormClosedEventArgs e)
        {
            Clear();
        }

        /// <summary>
        /// 通番入力されたらフラグを変更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtIndex_TextChanged(object sender, EventArgs e)
        {
            // Any edit of the search box clears the read flag and locks the grid unless the text
            // equals the number that UpdateWindow stored in Tag; e.g. after reading 200, typing
            // 2001 locks it, and going back to 200 restores both without a new read.
            bool LockFlag = true;
            try
            {
                _readFlag[this._ActiveIndex] = false;

                TextBox txt = (TextBox)sender;
                if (txt.Tag != null && txt.Tag.ToString().Length > 0 && txt.Tag.ToString() == txt.Text)
                {
                    _readFlag[this._ActiveIndex] = true;
                    LockFlag = false;
                }
            }
            catch { }
            finally
            {
                // The delete grid stays read-only whatever the search box holds.
                if (this._ActiveIndex != (int)Action.DEL)
                {
                    this._grid[this._ActiveIndex].ReadOnly = LockFlag;
                }
            }
        }

        private void txtIndex_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter in a search box clicks that panel's read button; marking it handled keeps the
            // character out of the box.
            if (e.KeyChar.Equals('\r'))
            {
                _readBtn[this._ActiveIndex].PerformClick();
                e.Handled = true;
            }
        }

        /// <summary>通番の内容で読み出す</summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRead_Click(object sender, EventArgs e)
        {
            // -1 leaves no write mode in effect during the read; SetPBXMode sets it again before
            // any write.
            _writemode = -1;
            Read_Start();
        }

        /// <summary>登録する</summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnWrite_Click(object sender, EventArgs e)
        {
            Write_Start();
        }

        /// <summary>削除する</summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelete_Click(object sender, EventArgs e)
        {

            // Deletion runs through the same Write_Start as the write buttons, which branches on
            // the active panel being DEL.
            Write_Start();
        }

        /// <summary>グリッド内容を上移動</summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUp_Click(object sender, EventArgs e)
        {
            // Row order matters: for a new group the first filled row becomes the pilot,
            // GetWindowData requires the pilot to be first, and MakeData links each row to the
            // next.
            this._grid[this._ActiveIndex].CellMove(true); ;
        }

        ///  <summary>グリッド内容を下移動</summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDown_Click(object sender, EventArgs e)
        {
            this._grid[this._ActiveIndex].CellMove(false);
        }

        /// <summary>表示内容をクリア</summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCLR_Click(object sender, EventArgs e)
        {
            // On a Yes result from the M018 prompt the whole active panel, search box included, is
            // reset.
            if (lng.DispMessage(this, MessageBoxButtons.AbortRetryIgnore, "M018", "") == DialogResult.Yes)
            {
                this.InitializeWindow(this._ActiveIndex, true);
            }
        }

        /// <summary>クローダ入力画面表示</summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNewShow_Click(object sender, EventArgs e)
        {
            ShowPanel((int)Action.NEW);
        }

        /// <summary>クローダ入力画面表示</summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEditShow_Click(object sender, EventArgs e)
        {
            ShowPanel((int)Action.EDIT);
        }

        /// <summary>クローダ入力画面表示</summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelShow_Click(object sender, EventArgs e)
        {
            // The previous panel is kept because ShowPanel overwrites _ActiveIndex; coming from
            // the edit panel, its search text is copied into the delete panel's search box, so the
            // same group can be read there for deletion.
            int _temp = _ActiveIndex;
            if (ShowPanel((int)Action.DEL))
            {
                InitializeWindow((int)Action.DEL, true);
                if (_temp == (int)Action.EDIT)
                {
                    InitializeWindow((int)Action.DEL, true);
                    UpdateWindow((int)Action.DEL, this._txtfind[_temp].Text);
                }

            }

        }

        /// <summary>
        /// メインメニュー（トップ）へ戻る
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMenu_Click(object sender, EventArgs e)
        {
            ShowPanel((int)Action.TOP);
        }

        /// <summary>入力画面な切り替える</summary>
        /// <param name="panel"></param>
        private bool ShowPanel(int panel)
        {
            // Returns false when the panel is already shown or the user declines to discard
            // changes, and callers then skip their own reset; only the new and edit panels prompt,
            // since only their grids take edits.
            if (panel == this._ActiveIndex) return false;
            switch (this._ActiveIndex)
            {
                case (int)Action.NEW:
                case (int)Action.EDIT:
                    //グリッドの内容が変更されていた場合はチェックを行う。
                    if (this._ChangeFlag[this._ActiveIndex])
                    {
                        if (lng.DispMessage(this, MessageBoxButtons.AbortRetryIgnore, "M015", "") == DialogResult.No)
                            return false;
                    }
                    break;
            }

            try
            {
                SuspendLayout();
                // The outgoing panel goes back onto the tab control's first page, and focus is
                // saved only when it is not on a button, so pressing a Back or Next button does
                // not become the remembered focus.
                if (nowPagePanel != null)
                {
                    if (!(this.ActiveControl is Button))
                    {
                        this._Focus[_ActiveIndex] = this.ActiveControl;
                    }
                    nowPagePanel.Dock = DockStyle.None;
                    nowPagePanel.Parent = tabWiz.TabPages[0];
                }

                nowPagePanel = this._Panel[panel];
                this._ActiveIndex = panel;

                // The incoming panel is parented to the form, moved to the origin and filled, then
                // its saved control gets focus.
                nowPagePanel.Parent = this;
                nowPagePanel.Location = new Point(0, 0);
                nowPagePanel.Dock = DockStyle.Fill;
                if (this._Focus[panel] != null)
                {
                    this.ActiveControl = this._Focus[panel];
                    this.ActiveControl.Focus();
                }

            }
            catch { }
            finally
            {
                ResumeLayout();
            }
            return true;
        }

        /// <summary>
        /// グリッド内の値が変更された時、変更があったことを明示する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvGroup_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {

            // Header cells report -1 for their row or column and are ignored.
            if (e.RowIndex == -1 || e.ColumnIndex == -1) return;

            DataGridView dgc = sender as DataGridView;
            // Any value change marks the panel as changed, including values written by
            // SetGridUpdate during a read; UpdateWindow clears the flag again after a fill without
            // error.
            this._ChangeFlag[this._ActiveIndex] = true;
            if (dgc[e.ColumnIndex, e.RowIndex] != null &&
                dgc[e.ColumnIndex, e.RowIndex].Value != null)
            {
                // e.g. with rows 0 and 2 filled the list is {0, 2} and the label reads "2 / 60";
                // emptying row 0 removes it and the label becomes "1 / 60".
                List<int> RentRegistCunt = _RegistCunt[this._ActiveIndex];
                string text = dgc[e.ColumnIndex, e.RowIndex].Value.ToString();
                if (RentRegistCunt != null)
                {
                    if (text.Length > 0)
                    {
                        if (!RentRegistCunt.Contains(e.RowIndex))
                            RentRegistCunt.Add(e.RowIndex);
                    }
                    else
                    {
                        if (RentRegistCunt.Contains(e.RowIndex))
                            RentRegistCunt.Remove(e.RowIndex);
                    }
                    _labelCnt[this._ActiveIndex].Text = RentRegistCunt.Count.ToString() + " / " + dgc.Rows.Count.ToString();
                }
            }
        }

        /// <summary>
        /// グリッドのセルマウス位置を確認して、他画面に移った場合ツールチップを消す
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvGroup_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Turning the tooltip off and back on restarts it, so it can show again when the
            // pointer enters another cell.
            if (toolTip1 != null)
            {
                DataGridView _dgv = sender as DataGridView;

                //ツールチップ表示中かチェック
                if (toolTip1.Active)
                {
                    //一度ツールチップ表示を消す
                    toolTip1.Active = false;
                }
                //ツールチップ表示開始
                toolTip1.Active = true;
            }
        }


        /// <summary>
        /// グリッドをドラックした後変判定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvGroup_CellDragDrop(object sender, DataGridViewCellEventArgs e)
        {
            // Dragging reorders stations, which changes the pilot and the ring order, so it counts
            // as a change even when no cell value changes.
            this._ChangeFlag[this._ActiveIndex] = true;
        }
        #endregion

        /// <summary>グリッドに情報を展開する</summary>
        private void SetGridUpdate(int index, List<string> argdt)
        {
            // Grows the grid past MAX_LINE when the list is longer but never shrinks it;
            // InitializeWindow resets the row count. Values pass through
            // ChangeStationString(false) on the way in, while GetWindowData applies
            // ChangeStationString(true) on the way out. Any exception empties the grid, and the
            // finally always puts the current cell on the first row.
            GridGroup dgtmp = this._grid[index];
            try
            {
                if (argdt.Count > MAX_LINE)
                {
                    dgtmp.RowCount = argdt.Count;
                }
                dgtmp.ClearAll();
                dgtmp.SuspendLayout();
                for (int i = 0; i < argdt.Count; i++)
                {
                    dgtmp[0, i].Value = argdt[i].ChangeStationString(false);
                }
            }
            catch
            {
                dgtmp.ClearAll();
            }
            finally
            {
                dgtmp.CurrentCell = dgtmp[0, 0];
                dgtmp.ResumeLayout();
            }
        }


        /// <summary>
        /// argAll also empties the search box; Read_Start passes false so the typed number survives
        /// the reset. Tag is cleared so a later edit cannot match an older read, and the rows,
        /// cached data and flags return to their starting state.
        /// </summary>
        private void InitializeWindow(int index, bool argAll)
        {
            if (index == (int)Action.DEL || index == (int)Action.EDIT)
            {
                if (argAll)
                {
                    this._txtfind[index].Text = "";
                }
                this._txtfind[index].Select();
                this._grid[index].ReadOnly = true;
                this._txtfind[index].Tag = "";
                this._groupControl[index].Text = "";
                this._pilotControl[index].Text = "";
            }
            else
            {
                // Setting SelectedIndex can raise the combo's change handler and mark the panel as
                // changed; the flag reset at the end of this method undoes that.
                cboNewGroup.SelectedIndex = 0;
                this._grid[index].Select();
            }

            this._grid[index].RowCount = MAX_LINE;
            this._grid[index].ClearSelection();
            this._grid[index].CurrentCell = this._grid[index][0, 0];
            this._grid[index].ClearAll();
            // _data is shared rather than per panel, so resetting any panel also empties it.
            this._data.Clear();
            this._pbxdata[index].Clear();
            this._readFlag[index] = false;
            this._ChangeFlag[index] = false;
            this.EvCallback = null;
        }

        #region Window表示処理

        /// <summary>
        /// Refills the active panel from _data, and when index is a different panel also switches
        /// to it and fills it from _data; Write_End calls it with the active index after a new
        /// group is written.
        /// </summary>
        private void UpdateWindow(int index)
        {
            UpdateWindow(this._ActiveIndex, this._data, false);
            if (this._ActiveIndex != index)
            {
                ShowPanel(index);
                UpdateWindow(index, this._data, false);
            }
        }

        /// <summary>
        /// Switches panel when needed and sets only the search text, without reading; setting Text
        /// raises txtIndex_TextChanged, which leaves the read flag false until the group is read.
        /// </summary>
        private void UpdateWindow(int index, string title)
        {
            if (this._ActiveIndex != index)
            {
                ShowPanel(index);
            }

            if (this._txtfind[index] != null)
            {
                this._txtfind[index].Text = title;
            }

        }

        /// <summary>
        /// Sets the search text before the fill because the fill copies that text into Tag as the
        /// read number; when switching panels, the panel being left is filled with the same data
        /// first.
        /// </summary>
        private void UpdateWindow(int index, GroupData argDt, string title)
        {
            if (this._ActiveIndex != index)
            {
                UpdateWindow(this._ActiveIndex, argDt, false);
                ShowPanel(index);

                if (this._txtfind[index] != null)
                {
                    this._txtfind[index].Text = title;
                }
                UpdateWindow(index, argDt, false);
            }
            else
            {
                if (this._txtfind[index] != null)
                {
                    this._txtfind[this._ActiveIndex].Text = title;
                }
                UpdateWindow(this._ActiveIndex, argDt, false);
            }

        }

        /// <summary>
        /// Every other overload ends here. Without an error the panel becomes a valid read: Tag
        /// holds the search text, _pbxdata a copy, the read flag is set and the change flag
        /// cleared. With an error the data is still shown, but the grid is locked and the read flag
        /// stays false, so Write_Start rejects a write.
        /// </summary>
        private void UpdateWindow(int index, GroupData argDt, bool argErr)
        {
            if (this._txtfind[index] != null)
            {
                // Tag records the number of a group read without error. txtIndex_TextChanged
                // compares against it to tell whether the box still matches the grid.
                this._txtfind[index].Tag = argErr ? string.Empty : this._txtfind[index].Text;
            }

            // GroupNo and Pilot go to the panel's own boxes; the new panel has a group combo and
            // no pilot box.
            this._groupControl[index].Text = argDt.GroupNo;

            if (this._pilotControl[index] != null)
                this._pilotControl[index].Text = argDt.Pilot;


            if (index != (int)Action.DEL)
                this._grid[index].ReadOnly = false;

            // The row list is emptied before the fill so that the fill's value-change events
            // rebuild it for the active panel and its count label.
            this._RegistCunt[index].Clear();
            SetGridUpdate(index, argDt.Station);
            this._pbxdata[index].Clear();
            this.EvCallback = null;
            if (argErr)
            {
                this._readFlag[index] = false;
                this._grid[index].ReadOnly = true;
            }
            else
            {
                // Copy gives the cache its own station list, so later changes to argDt, often the
                // shared _data, leave the cached read unchanged.
                this._pbxdata[index] = argDt.Copy();
                this._readFlag[index] = true;
                this._ChangeFlag[index] = false;
            }

        }

        #endregion

        /// <summary>画面ロック</summary>
        /// <param name="val"></param>
        private void LockContlols(bool val)
        {
            // false disables the whole shown panel while a request is out, and each callback
            // enables it again; nowPagePanel must be set, which holds after the first ShowPanel.
            this.SuspendLayout();
            nowPagePanel.Enabled = val;
            this.ResumeLayout();
        }

        #region グルーブ読み出し処理

        /// <summary>グルーブ読み出し</summary>
        private void Read_Start()
        {
            // Checks the connection and then the search text, stopping at the first failure; on
            // success the panel is reset without emptying its search box, locked, and the read
            // posted, and Read_End handles the reply.
            string _tmpGroup = "";
            int _err = 0;

            LISTREQUEST Req = new LISTREQUEST();

            try
            {
                if (this._txtfind[this._ActiveIndex] != null)
                {
                    _tmpGroup = this._txtfind[this._ActiveIndex].Text.ChangeStationString(true);
                }

                // Checks run in a fixed order and the first failure wins, e.g. with no connection
                // the result is NOT_CONNECT and key E031 even when the box is also empty.
                for (int i = 0; i < 2; i++)
                {

                    switch (i)
                    {
                        case 0:
                            if (OPProperties.ConnectAccount.Length == 0)
                            {
                                _err = (int)GroupErrCD.NOT_CONNECT;
                            }
                            break;
                        case 1:

                            if (_tmpGroup.Length == 0)
                            {
                                _err = (int)GroupErrCD.TEXT_INVALID;
                            }
                            break;

                    }

                    if (_err != (int)GroupErrCD.OK)
                    {
                        break;
                    }
                }
            }
            catch
            {
                _err = (int)GroupErrCD.NG;
            }
            finally
            {
                switch (_err)
                {
                    case (int)GroupErrCD.OK:

                        InitializeWindow(_ActiveIndex, false);
                        this.LockContlols(false);
                        ReadPBX(_tmpGroup);
                        break;

                    case (int)GroupErrCD.NOT_CONNECT:
                        lng.DispMessage(this, MessageBoxButtons.AbortRetryIgnore, "E031", "");
                        break;

                    case (int)GroupErrCD.TEXT_INVALID:
                        lng.DispMessage(this, MessageBoxButtons.AbortRetryIgnore, "E056", "");
                        this._txtfind[this._ActiveIndex].Select();
                        break;

                    default:
                        lng.DispMessage(this, MessageBoxButtons.AbortRetryIgnore, "E049", "");
                        break;
                }

            }
        }

        /// <summary>グルーブ読み出し終了</summary>
        private void Read_End(LISTREQUEST Req)
        {
            // Reads reply entries by CMD: a "170" entry adds its station in the order received, a
            // "171" entry with SD "1" names a pilot, a "172" entry collects group numbers, taking
            // the pilot's as the group. Then the pilot and group are checked, the list is turned
            // to start at the pilot, and the result is shown or an error reported.
            int _err = 0;
            string ErrData = "";
            string cmd = String.Empty;
            string fd = String.Empty;
            string sd = String.Empty;
            int cd = -1;

            GroupData retData = new GroupData();

            string group = String.Empty;
            List<string> strpilot = new List<string>();
            List<string> strpilotGroup = new List<string>();
            try
            {
                int cdnum = Req.ErrCode;
                // A partial transfer is accepted here as well, while the write callbacks accept
                // only USER_OK_END_OPERATING.
                if (cdnum == (int)USERERR_CODE.USER_OK_END_OPERATING ||
                    cdnum == (int)USERERR_CODE.USER_PORTION_ONLY_TRANSFERRED)
                {

                    for (int i = 0; i < Req.Count; i++)
                    {
                        cmd = Req.CMD(i);
                        fd = Req.FD(i);
                        sd = Req.SD(i);
                        cd = Req.MSGCode(i);

                        if (cmd == "170")
                        {
                            // Once an error is set, later "170" entries are skipped, so ErrData
                            // keeps the first failing station; "171" and "172" entries are still
                            // handled.
                            if (_err != 0)
                                continue;
                            switch (cd)
                            {
                                case (int)CYGNUS_RET.USER_OK_END:
                                    retData.Station.Add(fd);
                                    break;

                                case READ_OVER_LINE:
                                    // These two cases keep the station before flagging, so the
                                    // group found so far can still be shown; the circular case
                                    // adds nothing.
                                    retData.Station.Add(fd);
                                    _err = (int)GroupErrCD.GROUP_BROKEN;
                                    break;

                                case READ_OVER_LIMIT:
                                    retData.Station.Add(fd);
                                    _err = (int)GroupErrCD.GROUP_OVER_LIMIT;
                                    break;

                                case READ_CIRCULAR:
                                    _err = (int)GroupErrCD.INVALID;
                                    ErrData = fd;
                                    break;

                                case (int)CYGNUS_RET.USER_OK_CONTINUE:
                                    _err = (int)GroupErrCD.STA_GROUP_NONE;
                                    ErrData = fd;
                                    break;

                                case (int)CYGNUS_ERR.NOT_FOUND:
                                    _err = (int)GroupErrCD.DATA_ERROR;
                                    ErrData = fd;
                                    break;
                                default:
                                    _err = cd;
                                    ErrData = fd;
                                    break;
                            }
                        }
                        else if (cmd == "171")
                        {
                            switch (cd)
                            {
                                case (int)CYGNUS_RET.USER_OK_END:
                                    // Only SD "1" marks a pilot, matching MakeData, which writes
                                    // "1" for the first station and "0" for the rest; more than
                                    // one such entry leads to PILOT_PLURA_REGISTERED below.
                                    if (sd == "1")
                                    {
                                        strpilot.Add(fd);
                                    }
                                    break;
                                default:
                                    _err = cd;
                                    break;
                            }
                        }
                        else if (cmd == "172")
                        {
                            switch (cd)
                            {
                                case (int)CYGNUS_RET.USER_OK_END:
                                    // Every distinct SD is collected, and the group is the SD of
                                    // the entry whose FD equals the first pilot, so it is found
                                    // only when that pilot's "171" entry came before its "172"
                                    // entry in the reply.
                                    if (!strpilotGroup.Contains(sd))
                                    {
                                        strpilotGroup.Add(sd);
                                    }

                                    if (strpilot.Count > 0)
                                    {
                                        if (strpilot[0] == fd)
                                        {
                                            group = sd;
                                        }
                                    }
                                    break;
                                case (int)CYGNUS_RET.USER_OK_CONTINUE:
                                    break;
                                case 0:
                                default:
                                    _err = cd;
                                    break;
                            }
                        }
                        else
                        {
                            // Entries with any other CMD are judged by their message code alone.
                            switch (cd)
                            {
                                case (int)CYGNUS_RET.USER_OK_CONTINUE:
                                    _err = (int)GroupErrCD.STA_GROUP_NONE;
                                    ErrData = fd;
                                    break;
                                case (int)CYGNUS_ERR.NOT_FOUND:
                                    _err = (int)GroupErrCD.DATA_ERROR;
                                    ErrData = fd;
                                    break;
                                default:
                                    _err = cd;
                                    ErrData = fd;
                                    break;
                            }

                        }
                    }
                }
                else
                {
                    _err = Req.ErrCode;
                    ErrData = fd;
                }

                // A USER_OK_CONTINUE result with exactly one pilot found is taken as success, and
                // that pilot is added as the only station.
                if ((_err == (int)GroupErrCD.STA_GROUP_NONE) && strpilot.Count == 1)
                {
                    _err = 0;
                    retData.Station.Add(strpilot[0]);
                }

                // Consistency checks run only after clean parsing, in this order: no pilot,
                // several pilots, no group number, several group numbers; the first that applies
                // is kept.
                if (_err == 0)
                {
                    // 先頭がリーダーかチェック
                    if (strpilot.Count == 0)
                    {
                        _err = (int)GroupErrCD.PILOT_WRONG;
                    }
                    else if (strpilot.Count > 1)
                    {
                        _err = (int)GroupErrCD.PILOT_PLURA_REGISTERED;
                    }
                    else if (group.Length == 0)
                    {
                        _err = (int)GroupErrCD.GROUP_NO_NONE;
                    }
                    else if (strpilotGroup.Count > 1)
                    {
                        _err = (int)GroupErrCD.GROUP_NO_PLURA_REGISTERED;
                    }
                }

            }
            catch
            {
                _err = (int)GroupErrCD.NG;
            }
            finally
            {
                // The finally always unlocks the panel and, when a pilot was found, turns the list
                // to start at it and sets Pilot and GroupNo before deciding what to show.
                this.LockContlols(true);
                if (strpilot.Count > 0)
                {
                    orderPilot(ref retData, strpilot[0]);
                    retData.Pilot = strpilot[0];
                }
                retData.GroupNo = group;


                // These results all show the data; on the edit panel any warning makes the fill an
                // error fill, which locks the grid and blocks writing, while other panels show it
                // as a clean read, so the delete panel can still delete a flagged group.
                switch (_err)
                {
                    case (int)GroupErrCD.OK:
                    case (int)GroupErrCD.GROUP_BROKEN:
                    case (int)GroupErrCD.GROUP_OVER_LIMIT:
                    case (int)GroupErrCD.PILOT_PLURA_REGISTERED:
                    case (int)GroupErrCD.PILOT_WRONG:
                    case (int)GroupErrCD.GROUP_NO_NONE:
                    case (int)GroupErrCD.GROUP_NO_PLURA_REGISTERED:
                        {
                            bool errflag = true;

                            if (_err == (int)GroupErrCD.GROUP_OVER_LIMIT)
                            {
                                lng.DispMessage(this, MessageBoxButtons.AbortRetryIgnore, "E055", "");
                            }
                            else if (_err == (int)GroupErrCD.GROUP_BROKEN)
                            {
                                lng.DispMessage(this, MessageBoxButtons.AbortRetryIgnore, "E050", "");
                            }
                            else if (_err == (int)GroupErrCD.PILOT_WRONG)
                            {
                                lng.DispMessage(this, MessageBoxButtons.AbortRetryIgnore, "E058", "");
                            }
                            else if (_err == (int)GroupErrCD.PILOT_PLURA_REGISTERED)
                            {
                                lng.DispMessage(this, MessageBoxButtons.AbortRetryIgnore, "E059", "");
                            }
                            else if (_err == (int)GroupErrCD.GROUP_NO_NONE)
                            {
                                lng.DispMessage(this, MessageBoxButtons.AbortRetryIgnore, "E060", "");
                            }
                            else if (_err == (int)GroupErrCD.GROUP_NO_PLURA_REGISTERED)
                            {
                                lng.DispMessage(this, MessageBoxButtons.AbortRetryIgnore, "E061", "");
                            }
                            else
                            {
                                errflag = false;
                            }

                            if (this._ActiveIndex == (int)Action.EDIT)
                            {
                                UpdateWindow(this._ActiveIndex, retData, errflag);
                            }
                            else
                            {
                                UpdateWindow(this._ActiveIndex, retData, false);
                            }
                        }
                        break;

                    case (int)USERERR_CODE.CANCEL:
                        //ユーザーキャンセル
                        lng.DispMessage(this, MessageBoxButtons.AbortRetryIgnore, "M009", "");
                        break;

                    // Error replies name a station: it goes into the message and FindGridData
                    // selects it if a grid row holds it.
                    case (int)GroupErrCD.DATA_ERROR:
                        lng.DispMessage(this, MessageBoxButtons.AbortRetryIgnore, "E019", ErrData.ChangeStationString(false));
                        FindGridData(ErrData.ChangeStationString(false));
                        break;
                    case (int)GroupErrCD.STA_GROUP_NONE:
                    case (int)GroupErrCD.INVALID:
                        lng.DispMessage(this, MessageBoxButtons.AbortRetryIgnore, "E045", ErrData.ChangeStationString(false));
                        FindGridData(ErrData.ChangeStationString(false));
                        break;
                    default:
                        lng.DispMessage(this, MessageBoxButtons.AbortRetryIgnore, "E049", "");
                        break;
                }

            }
        }

        /// <summary>
        /// Turns the station list so it starts at the pilot while keeping ring order, by two
        /// passes: the first copies from the pilot to the end, the second from the start until the
        /// pilot comes round again. e.g. A, B, P, C with pilot P gives P, C, A, B. If the pilot is
        /// not in the list, the list ends up empty.
        /// </summary>
        private void orderPilot(ref GroupData argdt, string argpilot)
        {
            bool _RetVal = false;
            List<string> writeListData = new List<string>();
            for (int i = 0; i < 2; i++)
            {
                foreach (string sta in argdt.Station)
                {
                    if (sta == argpilot)
                    {
                        if (_RetVal) break;
                        _RetVal = true;
                    }
                    if (_RetVal)
                    {
                        writeListData.Add(sta);
                    }
                }
            }
            argdt.Station.Clear();
            argdt.Station.AddRange(writeListData.ToArray());
        }

        #endregion

        #region グルーブ登録処理

        /// <summary>更新開始</summary>
        private void Write_Start()
        {
            // Five checks run in order and stop at the first failure: connection, a current read
            // for edit and delete, the edit row limit, grid contents through GetWindowData (which
            // also fills _data), and a change for new and edit. On success the mode is set and the
            // panel locked; new and edit go on to the station type check, and delete asks first
            // and then writes.
            LISTREQUEST REQ = new LISTREQUEST();
            string ErrData = "";
            int _err = 0;
            try
            {
                for (int i = 0; i < 5; i++)
                {
                    switch (i)
                    {
                        case 0:
                            if (OPProperties.ConnectAccount.Length == 0)
                            {
                                _err = (int)GroupErrCD.NOT_CONNECT;
                            }
                            break;
                        case 1:
                            if (this._ActiveIndex != (int)Action.NEW)
                            {
                                if (!this._readFlag[this._ActiveIndex])
                                {
                                    _err = (int)GroupErrCD.NOT_READ;
                                }
                            }
                            break;
                        case 2:
                            if (this._ActiveIndex == (int)Action.EDIT)
                            {
                                // Counts the filled rows tracked in _RegistCunt; users cannot add
                                // rows, so only a read that grew the grid can pass the limit, e.g.
                                // 61 filled rows after reading a group of 61 stations.
                                List<int> Cunt = _RegistCunt[(int)Action.EDIT];
                                if (Cunt.Count > MAX_LINE)
                                {
                                    _err = (int)GroupErrCD.GROUP_OVER_LIMIT;
                                }
                            }
                            break;
                        case 3:
                            // GetWindowData's result replaces _err, so this step both validates
                            // the grid and builds the _data that SetPBXMode and MakeData use.
                            GetDataError Err = GetWindowData();
                            _err = Err.ErrNo;
                            ErrData = Err.Data;
                            break;
                        case 4:
                            if (this._ActiveIndex != (int)Action.DEL)
                            {
                                if (!this._ChangeFlag[this._ActiveIndex])
                                {
                                    _err = (int)GroupErrCD.NOT_CHANGE;
                                }
                            }
                            break;
                    }

                    if (_err != (int)GroupErrCD.OK)
                    {
                        break;
                    }
                }
            }
            catch
            {
                _err = (int)GroupErrCD.NG;
            }
            finally
            {
                switch (_err)
                {

                    case (int)GroupErrCD.OK:
                        SetPBXMode();

                        LockContlols(false);
                        if (this._ActiveIndex != (int)Action.DEL)
                        {
                            MakeData_CheckStationType(REQ);
                            SendtoPBX(REQ, new ReqestCallback(Write_CheckStation));
                        }
                        else
                        {

                            // Unless the M025 prompt returns Yes, the panel is unlocked and
                            // nothing is sent.
                            if (lng.DispMessage(this, MessageBoxButtons.AbortRetryIgnore, "M025", "") == DialogResult.Yes)
                            {
                                MakeData(REQ);
                                SendtoPBX(REQ, new ReqestCallback(Write_End));

                            }
                            else
                            {
                                LockContlols(true);
                            }

                        }
                        break;
                    case (int)GroupErrCD.GROUP_OVER_LIMIT:
                        lng.DispMessage(this, MessageBoxButtons.AbortRetryIgnore, "E055", "");
                        this._grid[this._ActiveIndex].Select();
                        break;
                    case (int)GroupErrCD.PILOT_WRONG:
                        lng.DispMessage(this, MessageBoxButtons.AbortRetryIgnore, "E057", "");
                        this._grid[this._ActiveIndex].Select();
                        break;

                    case (int)GroupErrCD.NOT_CONNECT:
                        lng.DispMessage(this, MessageBoxButtons.AbortRetryIgnore, "E031", "");
                        break;
                    case (int)GroupErrCD.NOT_READ:
                        lng.DispMessage(this, MessageBoxButtons.AbortRetryIgnore, "E011", "");
                        break;
                    case (int)GroupErrCD.GRID_STATION_USED:
                        lng.DispMessage(this, MessageBoxButtons.AbortRetryIgnore, "E042", ErrData.ChangeStationString(false));
                        FindGridData(ErrData.ChangeStationString(false));
                        break;
                    case (int)GroupErrCD.GRID_INVALID:
                        lng.DispMessage(this, MessageBoxButtons.AbortRetryIgnore, "E056", "");
                        this._grid[this._ActiveIndex].Select();
                        break;
                    // Codes with no case here, such as NOT_CHANGE or NG, end without a message.
                    case (int)GroupErrCD.PILOT_PLURA_REGISTERED:
                        break;
                }

            }
        }

        /// <summary>登録検証１</summary>
        private void Write_CheckStation(LISTREQUEST Req)
        {
            // Handles the reply to the "F55" entries, one per station. The SD of each USER_OK_END
            // entry is parsed as a type, and types 1, 2, 3, 5, 6 and 8 queue the station for the
            // group check, while any other type stops with INVALID. NOT_FOUND stops with
            // DATA_ERROR and other codes stop with that code; a failure unlocks the panel, and
            // success sends the group check.
            int _err = 0;
            string _station = string.Empty;
            string _group = string.Empty;
            string _msg = string.Empty;
            string cmd = String.Empty;
            string fd = String.Empty;
            string sd = String.Empty;
            int cd = -1;

            List<string> _CheckGroupList = new List<string>();

            LISTREQUEST Check = new LISTREQUEST();
            try
            {
                int cdnum = Req.ErrCode;
                if (cdnum == (int)USERERR_CODE.USER_OK_END_OPERATING)
                {
                    for (int i = 0; i < Req.Count; i++)
                    {
                        cmd = Req.CMD(i);
                        fd = Req.FD(i);
                        sd = Req.SD(i);
                        cd = Req.MSGCode(i);

                        if (cd == (int)CYGNUS_RET.USER_OK_END)
                        {
                            // An entry with an empty SD adds nothing, so that station is left out
                            // of the group check.
                            if (sd.Length > 0)
                            {
                                // A non-numeric SD throws here, and the catch turns it into NG and
                                // the generic failure message.
                                int _type = int.Parse(sd);

                                switch (_type)
                                {

                                    case 1: //0x0001//0  通常内線
                                    case 2: //0x0002//2  DISA（送信CLIDに基づいて着信・内線番号が分かる公線）
                                    case 3: //0x0003//3  DISA（回線番号による内線番号識別（種通が着透）及び回線ポート／ＩＴＲＭポート）
                                    case 5: //0x0005//5  DID（現行端末用ＰＲＩ，現行端末用Ｅ１）
                                    case 6: //0x0006//6  DID（拡張端末用ＰＲＩ，拡張端末用Ｅ１）
                                    case 8: //0x0008//8  ISDN（送信CLIDに基づいて着信・内線番号が分かる公線）
                                        _CheckGroupList.Add(fd);
                                        break;
                                    default:
                                        _err = (int)GroupErrCD.INVALID;
                                        _station = fd;
                                        break;
                                }
                            }
                        }
                        else if (cd == (int)CYGNUS_ERR.NOT_FOUND)
                        {
                            _err = (int)GroupErrCD.DATA_ERROR;
                            _station = fd;
                        }
                        else
                        {
                            _err = cd;
                        }

                        if (_err != 0)
                            break;
                    }
                }
                else
                {
                    _err = Req.ErrCode;
                }

            }
            catch
            {
                _err = (int)GroupErrCD.NG;
            }
            finally
            {
                if (_err != (int)GroupErrCD.OK)
                {
                    LockContlols(true);
                }

                switch (_err)
                {

                    case (int)GroupErrCD.OK:
                        MakeData_CheckGroup(Check, _CheckGroupList);
                        SendtoPBX(Check, new ReqestCallback(Write_CheckGroup));
                        break;
                    case (int)USERERR_CODE.CANCEL:
                        //ユーザーキャンセル
                        lng.DispMessage(this, MessageBoxButtons.AbortRetryIgnore, "M009", "");
                        break;
                    case (int)GroupErrCD.DATA_ERROR:
                        lng.DispMessage(this, MessageBoxButtons.AbortRetryIgnore, "E019", _station.ChangeStationString(false));
                        FindGridData(_station.ChangeStationString(false));
                        break;
                    case (int)GroupErrCD.INVALID:
                        lng.DispMessage(this, MessageBoxButtons.AbortRetryIgnore, "E046", _station.ChangeStationString(false));
                        FindGridData(_station.ChangeStationString(false));
                        break;
                    default:
                        // No message is shown for DEL, but this callback follows only new and edit
                        // writes, since deletion goes straight to Write_End.
                        if (this._ActiveIndex == (int)Action.NEW)
                        {
                            lng.DispMessage(this, MessageBoxButtons.AbortRetryIgnore, "E047", "");
                        }
                        else if (this._ActiveIndex == (int)Action.EDIT)
                        {
                            lng.DispMessage(this, MessageBoxButtons.AbortRetryIgnore, "E051", "");
                        }
                        break;
                }
            }
        }

        /// <summary>登録検証2</summary>
        private void Write_CheckGroup(LISTREQUEST Req)
        {
            // Checks each station's current membership. For a "170" entry answered USER_OK_END,
            // NEW always reports STA_GROUP_USED, and EDIT reports it only when the entry's SD is
            // not in the last read group. For one answered USER_OK_CONTINUE, a "171" SD other than
            // "0" is STA_GROUP_USED, for EDIT only when the station was outside the last read
            // group. Success builds and sends the write.
            int _err = 0;
            string _station = string.Empty;
            string _group = string.Empty;
            string _msg = string.Empty;
            string cmd = String.Empty;
            string fd = String.Empty;
            string sd = String.Empty;
            int cd = -1;
            List<string> _ListPilot = new List<string>();
            Dictionary<string, string> _ListPilotGroup = new Dictionary<string, string>();

            LISTREQUEST REQ = new LISTREQUEST();

            try
            {
                int cdnum = Req.ErrCode;
                if (cdnum == (int)USERERR_CODE.USER_OK_END_OPERATING)
                {
                    for (int i = 0; i < Req.Count; i++)
                    {
                        cmd = Req.CMD(i);
                        fd = Req.FD(i);
                        sd = Req.SD(i);
                        cd = Req.MSGCode(i);

                        if (cmd == "170")
                        {
                            if (cd != (int)CYGNUS_RET.USER_OK_CONTINUE)
                            {
                                if (cd == (int)CYGNUS_RET.USER_OK_END)
                                {
                                    if (this._ActiveIndex == (int)Action.NEW)
                                    {
                                        _err = (int)GroupErrCD.STA_GROUP_USED;
                                        _station = fd;
                                    }
                                    else if (this._ActiveIndex == (int)Action.EDIT)
                                    {
                                        if (!this._pbxdata[this._ActiveIndex].Station.Contains(sd))
                                        {
                                            _err = (int)GroupErrCD.STA_GROUP_USED;
                                            _station = fd;
                                        }
                                    }
                                }
                                else
                                {
                                    _err = cd;
                                }
                            }
                            else
                            {
                                if (this._ActiveIndex == (int)Action.NEW)
                                {
                                    // The lookup throws when no "171" entry for this FD came
                                    // first, and the catch then reports NG; MakeData_CheckGroup
                                    // puts all "171" entries first so the lookup can succeed.
                                    if (_ListPilotGroup[fd] != "0")
                                    {
                                        _err = (int)GroupErrCD.STA_GROUP_USED;
                                        _station = fd;
                                    }
                                }
                                else if (this._ActiveIndex == (int)Action.EDIT)
                                {

                                    if (!this._pbxdata[this._ActiveIndex].Station.Contains(fd))
                                    {
                                        if (_ListPilotGroup[fd] != "0")
                                        {
                                            _err = (int)GroupErrCD.STA_GROUP_USED;
                                            _station = fd;
                                        }
                                    }
                                }
                            }
                        }
                        else if (cmd == "171")
                        {
                            // Add throws on a repeated FD, which also ends the check as NG.
                            _ListPilotGroup.Add(fd, sd);
                        }

                        if (_err != 0)
                            break;
                    }
                }
                else
                {
                    _err = Req.ErrCode;
                }
            }
            catch
            {
                _err = (int)GroupErrCD.NG;
            }
            finally
            {
                if (_err != (int)GroupErrCD.OK)
                {
                    LockContlols(true);
                }

                switch (_err)
                {

                    case (int)GroupErrCD.OK:
                        MakeData(REQ);
                        SendtoPBX(REQ, new ReqestCallback(Write_End));
                        break;
                    case (int)USERERR_CODE.CANCEL:
                        //ユーザーキャンセル
                        lng.DispMessage(this, MessageBoxButtons.AbortRetryIgnore, "M009", "");
                        break;
                    case (int)GroupErrCD.STA_GROUP_USED:
                        lng.DispMessage(this, MessageBoxButtons.AbortRetryIgnore, "E044", _station.ChangeStationString(false));
                        FindGridData(_station.ChangeStationString(false));
                        break;
                    default:
                        if (this._ActiveIndex == (int)Action.NEW)
                        {
                            lng.DispMessage(this, MessageBoxButtons.AbortRetryIgnore, "E047", "");
                        }
                        else
                        {
                            lng.DispMessage(this, MessageBoxButtons.AbortRetryIgnore, "E051", "");
                        }
                        break;
                }
            }
        }


        /// <summary>グルーブ登録完了時</summary>
        /// <param name="Req"></param>
        private void Write_End(LISTREQUEST Req)
        {
            // Any non-zero code on any entry fails the write. The outcome depends on the panel:
            // after NEW, M024 offers to go on to the edit panel with the new group loaded as if
            // read by its pilot; after EDIT the panel is refilled from _data as a clean read;
            // after DEL the panel is cleared.
            int _err = 0;
            string _station = string.Empty;
            string _group = string.Empty;
            string _msg = string.Empty;
            string cmd = String.Empty;
            string fd = String.Empty;
            string sd = String.Empty;
            int cd = -1;
            try
            {
                int cdnum = Req.ErrCode;
                if (cdnum == (int)USERERR_CODE.USER_OK_END_OPERATING)
                {
                    for (int i = 0; i < Req.Count; i++)
                    {
                        cmd = Req.CMD(i);
                        fd = Req.FD(i);
                        sd = Req.SD(i);
                        cd = Req.MSGCode(i);

                        switch (cd)
                        {
                            case 0:
                                break;
                            default:
                                _err = cd;
                                break;
                        }
                        if (_err != 0)
                            break;
                    }
                }
                else
                {
                    _err = Req.ErrCode;
                }
            }
            catch
            {
                _err = (int)GroupErrCD.NG;
            }
            finally
            {
                LockContlols(true);

                if (this._ActiveIndex == (int)Action.NEW)
                {
                    switch (_err)
                    {
                        case (int)GroupErrCD.OK:
                            if (lng.DispMessage(this, MessageBoxButtons.AbortRetryIgnore, "M024", "") == DialogResult.Yes)
                            {
                                // For a new group _data.Station[0] is the pilot, so it becomes the
                                // edit search text and, through the fill, the Tag that marks the
                                // group as read.
                                UpdateWindow((int)Action.EDIT, _data, _data.Station[0]);
                                this._grid[this._ActiveIndex].Select();
                            }
                            else
                            {
                                // Staying on the new panel refills it from _data as a clean fill,
                                // which clears the change flag, so writing the same grid again
                                // gives NOT_CHANGE.
                                UpdateWindow(this._ActiveIndex);
                            }

                            break;
                        case (int)USERERR_CODE.CANCEL:
                            //ユーザーキャンセル
                            lng.DispMessage(this, MessageBoxButtons.AbortRetryIgnore, "E048", "");
                            break;
                        default:
                            lng.DispMessage(this, MessageBoxButtons.AbortRetryIgnore, "E047", "");
                            break;
                    }
                }
                else if (this._ActiveIndex == (int)Action.EDIT)
                {
                    switch (_err)
                    {
                        case (int)GroupErrCD.OK:
                            lng.DispMessage(this, MessageBoxButtons.AbortRetryIgnore, "M026", "");
                            // Refilling from what was written makes it the last read group, so the
                            // next edit write compares against it.
                            UpdateWindow((int)Action.EDIT, _data, false);
                            break;
                        case (int)USERERR_CODE.CANCEL:
                            //ユーザーキャンセル
                            lng.DispMessage(this, MessageBoxButtons.AbortRetryIgnore, "E052", "");
                            break;
                        default:
                            lng.DispMessage(this, MessageBoxButtons.AbortRetryIgnore, "E051", "");
                            break;
                    }
                }
                else if (this._ActiveIndex == (int)Action.DEL)
                {
                    switch (_err)
                    {
                        case (int)GroupErrCD.OK:
                            lng.DispMessage(this, MessageBoxButtons.AbortRetryIgnore, "M027", "");
                            InitializeWindow(this._ActiveIndex, true);
                            break;
                        case (int)USERERR_CODE.CANCEL:
                            //ユーザーキャンセル
                            lng.DispMessage(this, MessageBoxButtons.AbortRetryIgnore, "E054", "");
                            break;
                        default:
                            lng.DispMessage(this, MessageBoxButtons.AbortRetryIgnore, "E053", "");
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Collects filled rows from top to bottom into _data through ChangeStationString(true),
        /// stopping at the first repeat with GRID_STATION_USED. An empty grid is rejected except on
        /// DEL. Pilot and group come from the last read for EDIT and DEL, and from the first row
        /// and the combo for NEW; then for NEW and EDIT the pilot must be the first station.
        /// </summary>
        private GetDataError GetWindowData()
        {
            GetDataError Err = new GetDataError();
            this._data.Clear();

            GridGroup dgv = this._grid[this._ActiveIndex];
            //Station
            for (int i = 0; i < dgv.Rows.Count; i++)
            {
                if (dgv[0, i] != null &&
                    dgv[0, i].Value != null &&
                    (dgv[0, i].Value).ToString().Length > 0)
                {
                    string sta = dgv[0, i].Value.ToString().ChangeStationString(true);
                    if (!this._data.Station.Contains(sta))
                    {
                        this._data.Station.Add(sta);
                    }
                    else
                    {
                        Err.ErrNo = (int)GroupErrCD.GRID_STATION_USED;
                        Err.Data = sta;
                    }
                }

                if (Err.ErrNo != 0)
                {
                    return Err;
                }
            }

            if (this._ActiveIndex != (int)Action.DEL)
            {
                if (this._data.Station.Count <= 0)
                {
                    Err.ErrNo = (int)GroupErrCD.GRID_INVALID;
                    return Err;
                }
            }

            if (this._ActiveIndex != (int)Action.NEW)
            {
                this._data.Pilot = this._pbxdata[this._ActiveIndex].Pilot;
                this._data.GroupNo = this._pbxdata[this._ActiveIndex].GroupNo;
            }
            else
            {
                // Station[0] exists here because the empty-grid check above has already run for
                // the new panel.
                this._data.Pilot = this._data.Station[0];
                this._data.GroupNo = this._groupControl[this._ActiveIndex].Text;
            }

            if (this._ActiveIndex != (int)Action.DEL)
            {
                if (this._data.Pilot.Length == 0)
                {
                    Err.ErrNo = (int)GroupErrCD.PILOT_WRONG;
                    return Err;
                }
                else if (!this._data.Station.Contains(this._data.Pilot))
                {
                    Err.ErrNo = (int)GroupErrCD.PILOT_WRONG;
                    return Err;
                }
                else if (this._data.Station[0] != this._data.Pilot)
                {
                    Err.ErrNo = (int)GroupErrCD.PILOT_WRONG;
                    return Err;
                }
            }

            return Err;
        }

        /// <summary>SelectCellCStation</summary>
        /// <param name="argData"></param>
        private int FindGridData(string argData)
        {
            // Compares raw cell text with argData, so callers pass strings already converted by
            // ChangeStationString(false); it selects and focuses the first match and returns its
            // row, or -1 when nothing matches or the search throws.
            GridGroup dgv = this._grid[this._ActiveIndex];
            try
            {
                for (int i = 0; i < dgv.Rows.Count; i++)
                {
                    if (dgv[0, i] != null &&
                        dgv[0, i].Value != null &&
                        (dgv[0, i].Value).ToString().Length > 0 &&
                        argData == dgv[0, i].Value.ToString())
                    {
                        dgv.CurrentCell = dgv[0 ,i];
                        dgv.ClearSelection();
                        dgv.CurrentCell.Selected = true;
                        dgv.Select();
                        return i;
                    }
                }
            }
            catch { }
            return -1;
        }

        #endregion

        #region PBX処理

        /// <summary>
        /// DEL always deletes and NEW always builds only; EDIT gets Write_EDIT when any last read
        /// station is still in the grid and Write_NEW otherwise, e.g. old 200, 201 and new 300, 301
        /// share none, so MakeData leaves out the removal steps.
        /// </summary>
        private void SetPBXMode()
        {
            _writemode = (int)PBXMode.Write_NEW;

            if (this._ActiveIndex == (int)Action.DEL)
            {
                _writemode = (int)PBXMode.Write_DEL;
                return;
            }
            else if (this._ActiveIndex == (int)Action.EDIT)
            {
                List<string> dt = this._pbxdata[this._ActiveIndex].Station;
                for (int i = 0; i < dt.Count; i++)
                {
                    if (this._data.Station.Contains(dt[i]))
                    {
                        _writemode = (int)PBXMode.Write_EDIT;
                        break;
                    }
                }
            }

        }

        /// <summary>グルーブを作成する時に行うコードチェック</summary>
        private void MakeData_CheckStationType(LISTREQUEST argReq)
        {
            // One "F55" entry per collected station in grid order; Write_CheckStation reads a type
            // number from each reply entry.
            for (int i = 0; i < this._data.Station.Count; i++)
            {
                argReq.AddtoList(1, "F55", this._data.Station[i]);
            }
        }

        /// <summary>グルーブを作成する時に行うコードチェック</summary>
        private void MakeData_CheckGroup(LISTREQUEST argReq, List<string> argdt)
        {
            // All "171" entries go before all "170" entries, so Write_CheckGroup has each
            // station's pilot flag before it judges the ring entries.
            for (int i = 0; i < argdt.Count; i++)
            {
                argReq.AddtoList(1, "171", argdt[i]);
            }

            for (int i = 0; i < argdt.Count; i++)
            {
                argReq.AddtoList(1, "170", argdt[i]);
            }
        }

        /// <summary>グルーブの構築</summary>
        private void MakeData(LISTREQUEST argReq)
        {
            // Unless the mode is Write_NEW, the last read stations are first sent with "172"
            // entries, "171" entries set to "0", and "170" entries. Unless it is Write_DEL, the
            // new group follows: each station links to the next and the last back to the first,
            // the first is marked "1" and the rest "0", and every station gets GroupNo. e.g. A, B,
            // C gives 170 A to B, B to C, C to A.
            if (this._writemode != (int)PBXMode.Write_NEW)
            {
                for (int i = 0; i < this._pbxdata[this._ActiveIndex].Station.Count; i++)
                {
                    argReq.AddtoList(3, "172", this._pbxdata[this._ActiveIndex].Station[i]);
                }

                for (int i = 0; i < this._pbxdata[this._ActiveIndex].Station.Count; i++)
                {
                    argReq.AddtoList(2, "171", this._pbxdata[this._ActiveIndex].Station[i], "0");
                }

                for (int i = 0; i < this._pbxdata[this._ActiveIndex].Station.Count; i++)
                {
                    argReq.AddtoList(3, "170", this._pbxdata[this._ActiveIndex].Station[i]);
                }

            }

            if (this._writemode != (int)PBXMode.Write_DEL)
            {

                // A single station gets no "170" link entry, only its "171" and "172" entries.
                if (this._data.Station.Count > 1)
                {
                    for (int i = 0; i < this._data.Station.Count; i++)
                    {
                        if (i == this._data.Station.Count - 1)
                        {
                            argReq.AddtoList(2, "170", this._data.Station[i], this._data.Station[0]);
                        }
                        else
                        {
                            argReq.AddtoList(2, "170", this._data.Station[i], this._data.Station[i + 1]);
                        }
                    }
                }

                for (int i = 0; i < this._data.Station.Count; i++)
                {
                    if (i == 0)
                    {
                        argReq.AddtoList(2, "171", this._data.Station[i], "1");
                    }
                    else
                    {
                        argReq.AddtoList(2, "171", this._data.Station[i], "0");
                    }
                }

                for (int i = 0; i < this._data.Station.Count; i++)
                {
                    argReq.AddtoList(2, "172", this._data.Station[i], this._data.GroupNo);
                }
            }

        }

        /// <summary>グループ読み出しをPBXに送信する</summary>
        private void ReadPBX(string argStation)
        {
            // Sends one "LUCD" entry carrying the station number; the request ID and Read_End are
            // recorded before posting so the reply can be matched to this read.
            LISTREQUEST Res = new LISTREQUEST();
            this._reqID = Res.RequestID;
            this.EvCallback = new ReqestCallback(Read_End);
            Res.AddtoList(1, "LUCD", argStation, "", "", "");
            CArgs arg = new CArgs();
            Res.Parent = this.Handle;
            arg.SetInArguments(PAM.CONNECT, Res);
            this.PostMessage((int)PTM.HOST_REQUEST, arg, new CallBack(CallBack));
        }

        /// <summary>グループ更新データをPBXに送信する</summary>
        private void SendtoPBX(LISTREQUEST argreq, ReqestCallback argev)
        {
            // Same posting path as ReadPBX for a request already built and a chosen handler; each
            // send replaces _reqID, so only the reply to the latest request is handled.
            this._reqID = argreq.RequestID;
            this.EvCallback = argev;
            CArgs arg = new CArgs();
            argreq.Parent = this.Handle;
            arg.SetInArguments(PAM.CONNECT, argreq);
            this.PostMessage((int)PTM.HOST_REQUEST, arg, new CallBack(CallBack));
        }

        #endregion

        /// <summary>非同期応答用コールバック関数</summary>
        /// <param name="resultArgs">応答情報</param>
        public void CallBack(CArgs args)
        {
            // Receives the host's reply, possibly off the UI thread. Replies for other IDs are
            // dropped; a match empties _reqID first and then runs EvCallback on the UI thread
            // through Invoke, so that handler can post the next request under a new ID.
            LISTREQUEST oResponse = args.Out[0] as LISTREQUEST;

            if (IsDisposed)
                return;

            try
            {
                if (oResponse.RequestID.Equals(this._reqID))
                {
                    this._reqID = "";

                    if (InvokeRequired)
                    {
                        Invoke(new MethodInvoker(delegate { this.EvCallback(oResponse); }));
                    }
                    else
                    {
                        this.EvCallback(oResponse);
                    }
                }
            }
            catch { }


        }

        #region Event

        /// <summary></summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboNewGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The guard is needed because SetInitializeControls selects the first item from the
            // constructor, before any panel is shown, while _ActiveIndex is still -1.
            if (this._ActiveIndex >= 0)
            {
                this._ChangeFlag[this._ActiveIndex] = true;
            }
        }
        #endregion

        #region IPlugin メンバ

        /// <summary>
        /// このプラグインが受け取ったメッセージを処理する
        /// </summary>
        /// <param name="message">メッセージコード</param>
        /// <param name="args">受け渡しデータ</param>
        public void ProcMessage(Plugin message, ref CArgs args)
        {

            // The switch has no cases, so every message from the host is taken and ignored.
            switch (message)
            {
            }

        }


        #endregion

        /// <summary>
        /// The designer components include toolTip1, which is created with this container and
        /// disposed with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region 変数
        private System.ComponentModel.IContainer components;

        #endregion


        #region Designer
        /// <summary>
        /// Controls created in InitializeComponent; InitializeData puts many of them into the
        /// per-panel arrays.
        /// </summary>
        private ToolTip toolTip1;
        public ButtonEx btnEditWrite;
        public ButtonEx btnEditRead;
        private Label lblNewHeder;
        private Button btnNewUp;
        private Button btnNewDown;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private GridGroup dgvNew;
        private TabControl tabWiz;
        private TabPage tabPage1;
        private Panel pnlMain;
        private TabPage tabPage2;
        private Panel pnlNew;
        private Button btnTopNew;
        private Label lblDel;
        private Label lblEdit;
        private Label lblNew;
        private Button btnTopDel;
        private Button btnTopEdit;
        private TabPage tabPage3;
        private Panel pnlEdit;
        private TabPage tabPage4;
        private Panel pnlDel;
        private GridGroup dgvEdit;
        private GridGroup dgvDel;
		private Label lblNewExplanation;
        private Label lblNewTitle;
        private Button btnNewCLR;
        private Label lblEditTitle;
        private Label lblEditCnt;
        private Label lblEditExplanation;
        private Button btnEditCLR;
        private Button btnEditDown;
        private Button btnEditUp;
        private Label lblDelTitle;
        private Label lblDelCnt;
        private Label lblDelExplanation;
        private Button btnEditNext;
        private Button btnEditBack;
        private Button btnDelNext;
        private Button btnDelBack;
        private Button btnNewNext;
        private Button btnNewBack;
        private Label lblMenuExplanation;
        private Label lblMenuHeder;
        private Label lblEditHeder;
        private Label lblDelHeder;
        private Label lblEditFind;
        private Label lblDelFind;
        public ButtonEx btnNewWrite;
        public ButtonEx btnDelete;
        public ButtonEx btnDelRead;
        private NORREVO.Controls.TextBoxRst txtEditFind;
        private NORREVO.Controls.TextBoxRst txtDelFind;
        private Label lblNewCnt;
        private Label label1;
        private Label label2;
        private Label label3;
        private ComboBox cboNewGroup;
        private TextBox txtEditGroup;
        private TextBox txtEditPilot;
        private Label label5;
        private Label label4;
        private TextBox txtDelGroup;
        private TextBox txtDelPilot;
        private Label label6;
        private Label label7;
        /// <summary>
        /// Column1, textboxRstColumn1 and textboxRstColumn2 are the only columns of the new, edit
        /// and delete grids, in that order.
        /// </summary>
        private NORREVO.Controls.GridRestriction.TextboxRstColumn textboxRstColumn2;
        private NORREVO.Controls.GridRestriction.TextboxRstColumn Column1;
        private NORREVO.Controls.GridRestriction.TextboxRstColumn textboxRstColumn1;


        /// <summary>
        /// Builds two lines from lng.MSG entries 1, 3 and 5, with "0-9, *, #" put into the first;
        /// any exception gives an empty tooltip.
        /// </summary>
        private string MakeTooltip()
        {
            StringBuilder sb = new StringBuilder();
            //文言出力
            try
            {
                sb.Append(lng.SetStrings(lng.MSG(1), "0-9, *, #"));
                sb.Append("\n");	// 改行
                sb.Append(lng.MSG(3));	// 使用できる文字
                sb.Append("=");
                sb.Append(lng.MSG(5));	// すべて
                return sb.ToString();
            }
            catch
            {
                return String.Empty;
            }
        }
        /// <summary>
        /// ツールチップのポップアップ制御
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolTip1_Popup(object sender, PopupEventArgs e)
        {
            // Cancels every popup of this tooltip while OPProperties.ToolTipActive is false.
            e.Cancel = !OPProperties.ToolTipActive;
        }
        /// <summary>
        /// 子要素生成
        /// </summary>
        private void SetInitializeControls()
        {
            // Fills the group combo with "00" to "99", since the "d2" format pads to two digits,
            // e.g. 7 becomes "07".
            for (int i = 0; i < 100; i++)
            {
                cboNewGroup.Items.Add("" + i.ToString("d2"));
            }
            cboNewGroup.SelectedIndex = 0;


            this.lblEditHeder.AutoSize = true;
            this.lblDelHeder.AutoSize = true;
            this.lblMenuHeder.AutoSize = true;
            this.lblNewHeder.AutoSize = true;

            pnlMain.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            pnlNew.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            pnlEdit.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            pnlDel.AutoSizeMode = AutoSizeMode.GrowAndShrink;

            try
            {
                // AutoSize is switched on briefly so each panel's Size is recomputed to fit its
                // contents and then kept as its MinimumSize; the finally switches it off again so
                // ShowPanel can dock the panels to fill the form.
                pnlMain.AutoSize = true;
                pnlNew.AutoSize = true;
                pnlEdit.AutoSize = true;
                pnlDel.AutoSize = true;

               

                pnlMain.MinimumSize = new Size(pnlMain.Size.Width, pnlMain.Size.Height);
                pnlNew.MinimumSize = new Size(pnlNew.Size.Width, pnlNew.Size.Height);
                pnlEdit.MinimumSize = new Size(pnlEdit.Size.Width, pnlEdit.Size.Height);
                pnlDel.MinimumSize = new Size(pnlDel.Size.Width, pnlDel.Size.Height);
            }
            catch { }
            finally
            {
                pnlMain.AutoSize = false;
                pnlNew.AutoSize = false;
                pnlEdit.AutoSize = false;
                pnlDel.AutoSize = false;
            }
        }

        /// <summary>
        /// Station holds station strings, with the pilot first after Read_End turns the list;
        /// GroupNo and Pilot are empty strings when unknown.
        /// </summary>
        private class GroupData
        {
            /// <summary>
            /// Empties the existing list in place, so anything else holding the same list object
            /// sees it empty too.
            /// </summary>
            public void Clear()
            {
                this._Griddt.Clear();
                this._group = "";
                this._pilot = "";
            }

            public List<string> Station
            {
                get { return this._Griddt; }
                set { this._Griddt = value; }
            }

            public string GroupNo
            {
                get { return this._group; }
                set { this._group = value; }
            }

            public string Pilot
            {
                get { return this._pilot; }
                set { this._pilot = value; }
            }

            /// <summary>クローンを返す</summary>
            public GroupData Copy()
            {
                // MemberwiseClone copies both strings and the list reference, then the list is
                // replaced by a new one with the same items, so the copy's station list can change
                // without affecting the original.
                GroupData retVal = this.MemberwiseClone() as GroupData;
                List<string> dt = new List<string>();
                dt.AddRange(this._Griddt);
                retVal.Station = dt;
                return retVal;
            }

            private List<string> _Griddt = new List<string>();
            private string _group = "";
            private string _pilot = "";

        }

        /// <summary>
        /// Result of GetWindowData: ErrNo 0 means success, and Data holds the repeated station when
        /// ErrNo is GRID_STATION_USED.
        /// </summary>
        private class GetDataError
        {
            public int ErrNo = 0;
            public string Data = "";
        }

        /// <summary>
        /// Creates the four panels on four tab pages, the three single-column grids and the
        /// buttons, and wires their events. The edit and delete read buttons share btnRead_Click,
        /// the new and edit write buttons share btnWrite_Click, the Back buttons go to the menu,
        /// and the Next buttons cycle new, edit, delete, new. The delete grid gets no drag handler
        /// and a read-only column.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCDPlugin));
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnEditWrite = new NORREVO.Common.Controls.ButtonEx();
            this.btnEditRead = new NORREVO.Common.Controls.ButtonEx();
            this.btnNewWrite = new NORREVO.Common.Controls.ButtonEx();
            this.btnDelete = new NORREVO.Common.Controls.ButtonEx();
            this.btnDelRead = new NORREVO.Common.Controls.ButtonEx();
            this.btnNewUp = new System.Windows.Forms.Button();
            this.btnNewDown = new System.Windows.Forms.Button();
            this.btnEditDown = new System.Windows.Forms.Button();
            this.btnEditUp = new System.Windows.Forms.Button();
            this.tabWiz = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.lblMenuExplanation = new System.Windows.Forms.Label();
            this.lblMenuHeder = new System.Windows.Forms.Label();
            this.lblDel = new System.Windows.Forms.Label();
            this.lblEdit = new System.Windows.Forms.Label();
            this.lblNew = new System.Windows.Forms.Label();
            this.btnTopDel = new System.Windows.Forms.Button();
            this.btnTopEdit = new System.Windows.Forms.Button();
            this.btnTopNew = new System.Windows.Forms.Button();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.pnlNew = new System.Windows.Forms.Panel();
            this.cboNewGroup = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lblNewCnt = new System.Windows.Forms.Label();
            this.btnNewNext = new System.Windows.Forms.Button();
            this.lblNewHeder = new System.Windows.Forms.Label();
            this.btnNewBack = new System.Windows.Forms.Button();
            this.lblNewTitle = new System.Windows.Forms.Label();
            this.btnNewCLR = new System.Windows.Forms.Button();
            this.lblNewExplanation = new System.Windows.Forms.Label();
            this.dgvNew = new MAT.Application.Group.GridGroup();
            this.Column1 = new NORREVO.Controls.GridRestriction.TextboxRstColumn();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.pnlEdit = new System.Windows.Forms.Panel();
            this.txtEditGroup = new System.Windows.Forms.TextBox();
            this.txtEditPilot = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtEditFind = new NORREVO.Controls.TextBoxRst();
            this.lblEditFind = new System.Windows.Forms.Label();
            this.lblEditHeder = new System.Windows.Forms.Label();
            this.btnEditNext = new System.Windows.Forms.Button();
            this.btnEditBack = new System.Windows.Forms.Button();
            this.lblEditTitle = new System.Windows.Forms.Label();
            this.lblEditCnt = new System.Windows.Forms.Label();
            this.lblEditExplanation = new System.Windows.Forms.Label();
            this.btnEditCLR = new System.Windows.Forms.Button();
            this.dgvEdit = new MAT.Application.Group.GridGroup();
            this.textboxRstColumn1 = new NORREVO.Controls.GridRestriction.TextboxRstColumn();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.pnlDel = new System.Windows.Forms.Panel();
            this.txtDelGroup = new System.Windows.Forms.TextBox();
            this.txtDelPilot = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
            this.txtDelFind = new NORREVO.Controls.TextBoxRst();
            this.lblDelFind = new System.Windows.Forms.Label();
            this.lblDelHeder = new System.Windows.Forms.Label();
            this.btnDelNext = new System.Windows.Forms.Button();
            this.btnDelBack = new System.Windows.Forms.Button();
            this.lblDelTitle = new System.Windows.Forms.Label();
            this.lblDelCnt = new System.Windows.Forms.Label();
            this.lblDelExplanation = new System.Windows.Forms.Label();
            this.dgvDel = new MAT.Application.Group.GridGroup();
            this.textboxRstColumn2 = new NORREVO.Controls.GridRestriction.TextboxRstColumn();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabWiz.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.pnlNew.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvNew)).BeginInit();
            this.tabPage3.SuspendLayout();
            this.pnlEdit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEdit)).BeginInit();
            this.tabPage4.SuspendLayout();
            this.pnlDel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDel)).BeginInit();
            this.SuspendLayout();
            // 
            // toolTip1
            // 
            this.toolTip1.AutomaticDelay = 2000;
            this.toolTip1.IsBalloon = true;
            this.toolTip1.Popup += new System.Windows.Forms.PopupEventHandler(this.toolTip1_Popup);
            // 
            // btnEditWrite
            // 
            resources.ApplyResources(this.btnEditWrite, "btnEditWrite");
            this.btnEditWrite.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.btnEditWrite.FlatAppearance.BorderSize = 0;
            this.btnEditWrite.Image = global::MAT.Application.Properties.Resources.applyBtn;
            this.btnEditWrite.Name = "btnEditWrite";
            this.btnEditWrite.Tag = "WRITE";
            this.toolTip1.SetToolTip(this.btnEditWrite, resources.GetString("btnEditWrite.ToolTip"));

            this.btnEditWrite.UseMnemonic = false;
            this.btnEditWrite.UseVisualStyleBackColor = true;
            this.btnEditWrite.Click += new System.EventHandler(this.btnWrite_Click);
            // 
            // btnEditRead
            // 
            resources.ApplyResources(this.btnEditRead, "btnEditRead");
            this.btnEditRead.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.btnEditRead.FlatAppearance.BorderSize = 0;
            this.btnEditRead.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnEditRead.Image = global::MAT.Application.Properties.Resources.read;
            this.btnEditRead.Name = "btnEditRead";
            this.btnEditRead.Tag = "READ";
            this.toolTip1.SetToolTip(this.btnEditRead, resources.GetString("btnEditRead.ToolTip"));

            this.btnEditRead.UseMnemonic = false;
            this.btnEditRead.UseVisualStyleBackColor = true;
            this.btnEditRead.Click += new System.EventHandler(this.btnRead_Click);
            // 
            // btnNewWrite
            // 
            resources.ApplyResources(this.btnNewWrite, "btnNewWrite");
            this.btnNewWrite.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.btnNewWrite.FlatAppearance.BorderSize = 0;
            this.btnNewWrite.Image = global::MAT.Application.Properties.Resources.applyBtn;
            this.btnNewWrite.Name = "btnNewWrite";
            this.btnNewWrite.Tag = "WRITE";
            this.toolTip1.SetToolTip(this.btnNewWrite, resources.GetString("btnNewWrite.ToolTip"));

            this.btnNewWrite.UseMnemonic = false;
            this.btnNewWrite.UseVisualStyleBackColor = true;
            this.btnNewWrite.Click += new System.EventHandler(this.btnWrite_Click);
            // 
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.btnDelete.FlatAppearance.BorderSize = 0;
            this.btnDelete.Image = global::MAT.Application.Properties.Resources.delete;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Tag = "WRITE";
            this.toolTip1.SetToolTip(this.btnDelete, resources.GetString("btnDelete.ToolTip"));

            this.btnDelete.UseMnemonic = false;
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnDelRead
            // 
            resources.ApplyResources(this.btnDelRead, "btnDelRead");
            this.btnDelRead.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.btnDelRead.FlatAppearance.BorderSize = 0;
            this.btnDelRead.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnDelRead.Image = global::MAT.Application.Properties.Resources.read;
            this.btnDelRead.Name = "btnDelRead";
            this.btnDelRead.Tag = "READ";
            this.toolTip1.SetToolTip(this.btnDelRead, resources.GetString("btnDelRead.ToolTip"));

            this.btnDelRead.UseMnemonic = false;
            this.btnDelRead.UseVisualStyleBackColor = true;
            this.btnDelRead.Click += new System.EventHandler(this.btnRead_Click);
            // 
            // btnNewUp
            // 
            resources.ApplyResources(this.btnNewUp, "btnNewUp");
            this.btnNewUp.Image = global::MAT.Application.Properties.Resources.up;
            this.btnNewUp.Name = "btnNewUp";
            this.toolTip1.SetToolTip(this.btnNewUp, resources.GetString("btnNewUp.ToolTip"));
            this.btnNewUp.UseVisualStyleBackColor = true;
            this.btnNewUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnNewDown
            // 
            resources.ApplyResources(this.btnNewDown, "btnNewDown");
            this.btnNewDown.Image = global::MAT.Application.Properties.Resources.down;
            this.btnNewDown.Name = "btnNewDown";
            this.toolTip1.SetToolTip(this.btnNewDown, resources.GetString("btnNewDown.ToolTip"));
            this.btnNewDown.UseVisualStyleBackColor = true;
            this.btnNewDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnEditDown
            // 
            resources.ApplyResources(this.btnEditDown, "btnEditDown");
            this.btnEditDown.Image = global::MAT.Application.Properties.Resources.down;
            this.btnEditDown.Name = "btnEditDown";
            this.toolTip1.SetToolTip(this.btnEditDown, resources.GetString("btnEditDown.ToolTip"));
            this.btnEditDown.UseVisualStyleBackColor = true;
            this.btnEditDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnEditUp
            // 
            resources.ApplyResources(this.btnEditUp, "btnEditUp");
            this.btnEditUp.Image = global::MAT.Application.Properties.Resources.up;
            this.btnEditUp.Name = "btnEditUp";
            this.toolTip1.SetToolTip(this.btnEditUp, resources.GetString("btnEditUp.ToolTip"));
            this.btnEditUp.UseVisualStyleBackColor = true;
            this.btnEditUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // tabWiz
            // 
            this.tabWiz.Controls.Add(this.tabPage1);
            this.tabWiz.Controls.Add(this.tabPage2);
            this.tabWiz.Controls.Add(this.tabPage3);
            this.tabWiz.Controls.Add(this.tabPage4);
            resources.ApplyResources(this.tabWiz, "tabWiz");
            this.tabWiz.Name = "tabWiz";
            this.tabWiz.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.pnlMain);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.lblMenuExplanation);
            this.pnlMain.Controls.Add(this.lblMenuHeder);
            this.pnlMain.Controls.Add(this.lblDel);
            this.pnlMain.Controls.Add(this.lblEdit);
            this.pnlMain.Controls.Add(this.lblNew);
            this.pnlMain.Controls.Add(this.btnTopDel);
            this.pnlMain.Controls.Add(this.btnTopEdit);
            this.pnlMain.Controls.Add(this.btnTopNew);
            resources.ApplyResources(this.pnlMain, "pnlMain");
            this.pnlMain.Name = "pnlMain";
            // 
            // lblMenuExplanation
            // 
            resources.ApplyResources(this.lblMenuExplanation, "lblMenuExplanation");
            this.lblMenuExplanation.Name = "lblMenuExplanation";
            // 
            // lblMenuHeder
            // 
            resources.ApplyResources(this.lblMenuHeder, "lblMenuHeder");
            this.lblMenuHeder.Name = "lblMenuHeder";
            // 
            // lblDel
            // 
            resources.ApplyResources(this.lblDel, "lblDel");
            this.lblDel.Name = "lblDel";
            // 
            // lblEdit
            // 
            resources.ApplyResources(this.lblEdit, "lblEdit");
            this.lblEdit.Name = "lblEdit";
            // 
            // lblNew
            // 
            resources.ApplyResources(this.lblNew, "lblNew");
            this.lblNew.Name = "lblNew";
            // 
            // btnTopDel
            // 
            resources.ApplyResources(this.btnTopDel, "btnTopDel");
            this.btnTopDel.Name = "btnTopDel";
            this.btnTopDel.UseVisualStyleBackColor = true;
            this.btnTopDel.Click += new System.EventHandler(this.btnDelShow_Click);
            // 
            // btnTopEdit
            // 
            resources.ApplyResources(this.btnTopEdit, "btnTopEdit");
            this.btnTopEdit.Name = "btnTopEdit";
            this.btnTopEdit.UseVisualStyleBackColor = true;
            this.btnTopEdit.Click += new System.EventHandler(this.btnEditShow_Click);
            // 
            // btnTopNew
            // 
            resources.ApplyResources(this.btnTopNew, "btnTopNew");
            this.btnTopNew.Name = "btnTopNew";
            this.btnTopNew.UseVisualStyleBackColor = true;
            this.btnTopNew.Click += new System.EventHandler(this.btnNewShow_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.pnlNew);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // pnlNew
            // 
            this.pnlNew.Controls.Add(this.cboNewGroup);
            this.pnlNew.Controls.Add(this.label3);
            this.pnlNew.Controls.Add(this.lblNewCnt);
            this.pnlNew.Controls.Add(this.btnNewWrite);
            this.pnlNew.Controls.Add(this.btnNewNext);
            this.pnlNew.Controls.Add(this.lblNewHeder);
            this.pnlNew.Controls.Add(this.btnNewBack);
            this.pnlNew.Controls.Add(this.lblNewTitle);
            this.pnlNew.Controls.Add(this.btnNewCLR);
            this.pnlNew.Controls.Add(this.lblNewExplanation);
            this.pnlNew.Controls.Add(this.btnNewDown);
            this.pnlNew.Controls.Add(this.dgvNew);
            this.pnlNew.Controls.Add(this.btnNewUp);
            resources.ApplyResources(this.pnlNew, "pnlNew");
            this.pnlNew.Name = "pnlNew";
            this.pnlNew.TabStop = true;
            // 
            // cboNewGroup
            // 
            this.cboNewGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboNewGroup.FormattingEnabled = true;
            resources.ApplyResources(this.cboNewGroup, "cboNewGroup");
            this.cboNewGroup.Name = "cboNewGroup";
            this.cboNewGroup.SelectedIndexChanged += new System.EventHandler(this.cboNewGroup_SelectedIndexChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // lblNewCnt
            // 
            resources.ApplyResources(this.lblNewCnt, "lblNewCnt");
            this.lblNewCnt.Name = "lblNewCnt";
            // 
            // btnNewNext
            // 
            resources.ApplyResources(this.btnNewNext, "btnNewNext");
            this.btnNewNext.Name = "btnNewNext";
            this.btnNewNext.UseVisualStyleBackColor = true;
            this.btnNewNext.Click += new System.EventHandler(this.btnEditShow_Click);
            // 
            // lblNewHeder
            // 
            resources.ApplyResources(this.lblNewHeder, "lblNewHeder");
            this.lblNewHeder.Name = "lblNewHeder";
            // 
            // btnNewBack
            // 
            resources.ApplyResources(this.btnNewBack, "btnNewBack");
            this.btnNewBack.Name = "btnNewBack";
            this.btnNewBack.UseVisualStyleBackColor = true;
            this.btnNewBack.Click += new System.EventHandler(this.btnMenu_Click);
            // 
            // lblNewTitle
            // 
            resources.ApplyResources(this.lblNewTitle, "lblNewTitle");
            this.lblNewTitle.Name = "lblNewTitle";
            // 
            // btnNewCLR
            // 
            resources.ApplyResources(this.btnNewCLR, "btnNewCLR");
            this.btnNewCLR.Name = "btnNewCLR";
            this.btnNewCLR.UseVisualStyleBackColor = true;
            this.btnNewCLR.Click += new System.EventHandler(this.btnCLR_Click);
            // 
            // lblNewExplanation
            // 
            resources.ApplyResources(this.lblNewExplanation, "lblNewExplanation");
            this.lblNewExplanation.Name = "lblNewExplanation";
            // 
            // dgvNew
            // 
            this.dgvNew.AllowDrop = true;
            this.dgvNew.AllowUserToAddRows = false;
            this.dgvNew.AllowUserToDeleteRows = false;
            this.dgvNew.AllowUserToResizeColumns = false;
            this.dgvNew.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dgvNew, "dgvNew");
            this.dgvNew.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvNew.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvNew.ColumnHeadersVisible = false;
            this.dgvNew.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1});
            this.dgvNew.InputType = NORREVO.Controls.DataGridView.InputType.Number;
            this.dgvNew.Name = "dgvNew";
            this.dgvNew.RowHeadersVisible = false;
            this.dgvNew.RowTemplate.Height = 21;
            this.dgvNew.ShowCellToolTips = false;
            this.dgvNew.StandardEnter = true;
            this.dgvNew.StandardKey = true;
            this.dgvNew.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvGroup_CellValueChanged);
            this.dgvNew.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvGroup_CellMouseEnter);
            this.dgvNew.CellDragDrop += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvGroup_CellDragDrop);
            // 
            // Column1
            // 
            resources.ApplyResources(this.Column1, "Column1");
            this.Column1.Name = "Column1";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.pnlEdit);
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // pnlEdit
            // 
            this.pnlEdit.Controls.Add(this.txtEditGroup);
            this.pnlEdit.Controls.Add(this.txtEditPilot);
            this.pnlEdit.Controls.Add(this.label5);
            this.pnlEdit.Controls.Add(this.label4);
            this.pnlEdit.Controls.Add(this.label1);
            this.pnlEdit.Controls.Add(this.txtEditFind);
            this.pnlEdit.Controls.Add(this.lblEditFind);
            this.pnlEdit.Controls.Add(this.btnEditWrite);
            this.pnlEdit.Controls.Add(this.btnEditRead);
            this.pnlEdit.Controls.Add(this.lblEditHeder);
            this.pnlEdit.Controls.Add(this.btnEditNext);
            this.pnlEdit.Controls.Add(this.btnEditBack);
            this.pnlEdit.Controls.Add(this.lblEditTitle);
            this.pnlEdit.Controls.Add(this.lblEditCnt);
            this.pnlEdit.Controls.Add(this.lblEditExplanation);
            this.pnlEdit.Controls.Add(this.btnEditCLR);
            this.pnlEdit.Controls.Add(this.btnEditDown);
            this.pnlEdit.Controls.Add(this.btnEditUp);
            this.pnlEdit.Controls.Add(this.dgvEdit);
            resources.ApplyResources(this.pnlEdit, "pnlEdit");
            this.pnlEdit.Name = "pnlEdit";
            this.pnlEdit.TabStop = true;
            // 
            // txtEditGroup
            // 
            this.txtEditGroup.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.txtEditGroup, "txtEditGroup");
            this.txtEditGroup.Name = "txtEditGroup";
            this.txtEditGroup.ReadOnly = true;
            this.txtEditGroup.TabStop = false;
            // 
            // txtEditPilot
            // 
            this.txtEditPilot.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.txtEditPilot, "txtEditPilot");
            this.txtEditPilot.Name = "txtEditPilot";
            this.txtEditPilot.ReadOnly = true;
            this.txtEditPilot.TabStop = false;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Black;
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Name = "label1";
            // 
            // txtEditFind
            // 
            this.txtEditFind.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtEditFind.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            resources.ApplyResources(this.txtEditFind, "txtEditFind");
            this.txtEditFind.Name = "txtEditFind";
            this.txtEditFind.RestrictionPattern = NORREVO.Controls.TextBoxRstPattern.Number;
            this.txtEditFind.TextChanged += new System.EventHandler(this.txtIndex_TextChanged);
            this.txtEditFind.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtIndex_KeyPress);
            // 
            // lblEditFind
            // 
            resources.ApplyResources(this.lblEditFind, "lblEditFind");
            this.lblEditFind.Name = "lblEditFind";
            // 
            // lblEditHeder
            // 
            resources.ApplyResources(this.lblEditHeder, "lblEditHeder");
            this.lblEditHeder.Name = "lblEditHeder";
            // 
            // btnEditNext
            // 
            resources.ApplyResources(this.btnEditNext, "btnEditNext");
            this.btnEditNext.Name = "btnEditNext";
            this.btnEditNext.UseVisualStyleBackColor = true;
            this.btnEditNext.Click += new System.EventHandler(this.btnDelShow_Click);
            // 
            // btnEditBack
            // 
            resources.ApplyResources(this.btnEditBack, "btnEditBack");
            this.btnEditBack.Name = "btnEditBack";
            this.btnEditBack.UseVisualStyleBackColor = true;
            this.btnEditBack.Click += new System.EventHandler(this.btnMenu_Click);
            // 
            // lblEditTitle
            // 
            resources.ApplyResources(this.lblEditTitle, "lblEditTitle");
            this.lblEditTitle.Name = "lblEditTitle";
            // 
            // lblEditCnt
            // 
            resources.ApplyResources(this.lblEditCnt, "lblEditCnt");
            this.lblEditCnt.Name = "lblEditCnt";
            // 
            // lblEditExplanation
            // 
            resources.ApplyResources(this.lblEditExplanation, "lblEditExplanation");
            this.lblEditExplanation.Name = "lblEditExplanation";
            // 
            // btnEditCLR
            // 
            resources.ApplyResources(this.btnEditCLR, "btnEditCLR");
            this.btnEditCLR.Name = "btnEditCLR";
            this.btnEditCLR.UseVisualStyleBackColor = true;
            this.btnEditCLR.Click += new System.EventHandler(this.btnCLR_Click);
            // 
            // dgvEdit
            // 
            this.dgvEdit.AllowDrop = true;
            this.dgvEdit.AllowUserToAddRows = false;
            this.dgvEdit.AllowUserToDeleteRows = false;
            this.dgvEdit.AllowUserToResizeColumns = false;
            this.dgvEdit.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dgvEdit, "dgvEdit");
            this.dgvEdit.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvEdit.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvEdit.ColumnHeadersVisible = false;
            this.dgvEdit.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.textboxRstColumn1});
            this.dgvEdit.InputType = NORREVO.Controls.DataGridView.InputType.Number;
            this.dgvEdit.Name = "dgvEdit";
            this.dgvEdit.RowHeadersVisible = false;
            this.dgvEdit.RowTemplate.Height = 21;
            this.dgvEdit.ShowCellToolTips = false;
            this.dgvEdit.StandardEnter = true;
            this.dgvEdit.StandardKey = true;
            this.dgvEdit.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvGroup_CellValueChanged);
            this.dgvEdit.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvGroup_CellMouseEnter);
            this.dgvEdit.CellDragDrop += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvGroup_CellDragDrop);
            // 
            // textboxRstColumn1
            // 
            resources.ApplyResources(this.textboxRstColumn1, "textboxRstColumn1");
            this.textboxRstColumn1.Name = "textboxRstColumn1";
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.pnlDel);
            resources.ApplyResources(this.tabPage4, "tabPage4");
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // pnlDel
            // 
            this.pnlDel.Controls.Add(this.txtDelGroup);
            this.pnlDel.Controls.Add(this.txtDelPilot);
            this.pnlDel.Controls.Add(this.label6);
            this.pnlDel.Controls.Add(this.label7);
            this.pnlDel.Controls.Add(this.label2);
            this.pnlDel.Controls.Add(this.txtDelFind);
            this.pnlDel.Controls.Add(this.btnDelete);
            this.pnlDel.Controls.Add(this.btnDelRead);
            this.pnlDel.Controls.Add(this.lblDelFind);
            this.pnlDel.Controls.Add(this.lblDelHeder);
            this.pnlDel.Controls.Add(this.btnDelNext);
            this.pnlDel.Controls.Add(this.btnDelBack);
            this.pnlDel.Controls.Add(this.lblDelTitle);
            this.pnlDel.Controls.Add(this.lblDelCnt);
            this.pnlDel.Controls.Add(this.lblDelExplanation);
            this.pnlDel.Controls.Add(this.dgvDel);
            resources.ApplyResources(this.pnlDel, "pnlDel");
            this.pnlDel.Name = "pnlDel";
            this.pnlDel.TabStop = true;
            // 
            // txtDelGroup
            // 
            this.txtDelGroup.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.txtDelGroup, "txtDelGroup");
            this.txtDelGroup.Name = "txtDelGroup";
            this.txtDelGroup.ReadOnly = true;
            this.txtDelGroup.TabStop = false;
            // 
            // txtDelPilot
            // 
            this.txtDelPilot.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.txtDelPilot, "txtDelPilot");
            this.txtDelPilot.Name = "txtDelPilot";
            this.txtDelPilot.ReadOnly = true;
            this.txtDelPilot.TabStop = false;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.Black;
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label2.Name = "label2";
            // 
            // txtDelFind
            // 
            this.txtDelFind.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDelFind.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            resources.ApplyResources(this.txtDelFind, "txtDelFind");
            this.txtDelFind.Name = "txtDelFind";
            this.txtDelFind.RestrictionPattern = NORREVO.Controls.TextBoxRstPattern.Number;
            this.txtDelFind.TextChanged += new System.EventHandler(this.txtIndex_TextChanged);
            this.txtDelFind.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtIndex_KeyPress);
            // 
            // lblDelFind
            // 
            resources.ApplyResources(this.lblDelFind, "lblDelFind");
            this.lblDelFind.Name = "lblDelFind";
            // 
            // lblDelHeder
            // 
            resources.ApplyResources(this.lblDelHeder, "lblDelHeder");
            this.lblDelHeder.Name = "lblDelHeder";
            // 
            // btnDelNext
            // 
            resources.ApplyResources(this.btnDelNext, "btnDelNext");
            this.btnDelNext.Name = "btnDelNext";
            this.btnDelNext.UseVisualStyleBackColor = true;
            this.btnDelNext.Click += new System.EventHandler(this.btnNewShow_Click);
            // 
            // btnDelBack
            // 
            resources.ApplyResources(this.btnDelBack, "btnDelBack");
            this.btnDelBack.Name = "btnDelBack";
            this.btnDelBack.UseVisualStyleBackColor = true;
            this.btnDelBack.Click += new System.EventHandler(this.btnMenu_Click);
            // 
            // lblDelTitle
            // 
            resources.ApplyResources(this.lblDelTitle, "lblDelTitle");
            this.lblDelTitle.Name = "lblDelTitle";
            // 
            // lblDelCnt
            // 
            resources.ApplyResources(this.lblDelCnt, "lblDelCnt");
            this.lblDelCnt.Name = "lblDelCnt";
            // 
            // lblDelExplanation
            // 
            resources.ApplyResources(this.lblDelExplanation, "lblDelExplanation");
            this.lblDelExplanation.Name = "lblDelExplanation";
            // 
            // dgvDel
            // 
            this.dgvDel.AllowUserToAddRows = false;
            this.dgvDel.AllowUserToDeleteRows = false;
            this.dgvDel.AllowUserToResizeColumns = false;
            this.dgvDel.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dgvDel, "dgvDel");
            this.dgvDel.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvDel.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDel.ColumnHeadersVisible = false;
            this.dgvDel.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.textboxRstColumn2});
            this.dgvDel.InputType = NORREVO.Controls.DataGridView.InputType.Symbol;
            this.dgvDel.Name = "dgvDel";
            this.dgvDel.ReadOnly = true;
            this.dgvDel.RowHeadersVisible = false;
            this.dgvDel.RowTemplate.Height = 21;
            this.dgvDel.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvDel.ShowCellToolTips = false;
            this.dgvDel.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvGroup_CellValueChanged);
            this.dgvDel.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvGroup_CellMouseEnter);
            // 
            // textboxRstColumn2
            // 
            resources.ApplyResources(this.textboxRstColumn2, "textboxRstColumn2");
            this.textboxRstColumn2.Name = "textboxRstColumn2";
            this.textboxRstColumn2.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn1
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            this.dataGridViewTextBoxColumn1.MaxInputLength = 8;
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // UCDPlugin
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabWiz);
            this.KeyPreview = true;
            this.Name = "UCDPlugin";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Load += new System.EventHandler(this.Group_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Group_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Group_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Group_KeyDown);
            this.tabWiz.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.pnlNew.ResumeLayout(false);
            this.pnlNew.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvNew)).EndInit();
            this.tabPage3.ResumeLayout(false);
            this.pnlEdit.ResumeLayout(false);
            this.pnlEdit.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEdit)).EndInit();
            this.tabPage4.ResumeLayout(false);
            this.pnlDel.ResumeLayout(false);
            this.pnlDel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDel)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}

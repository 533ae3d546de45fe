/*
 * Reads and writes call-pickup group members for a station on a PBX, using one form that swaps
 * four panels: New, Edit, Delete and a menu. `_ActiveIndex` (0 New, 1 Edit, 2 Delete, 3 menu)
 * picks which panel, grid, search box and flag slot every handler works on. Each exchange with the
 * PBX is a `LISTREQUEST` posted through the messaging layer. `_reqID` and `EvCallback` hold the
 * one pending request, so `CallBack` can hand the reply to `Read_End`, `Write_CheckStation`,
 * `Write_CheckGroup` or `Write_End`. A write runs as a chain of posted requests: a station-type
 * check, then a group check, then the write itself, with the panel locked until a step fails or
 * the last step finishes. `_Griddt` holds the cleaned grid list gathered by `GetWindowData`, and
 * `_pbxdata` holds the members last read, which `MakeData` uses to build the write commands.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using MAT;
using MAT.Cygnus;
using MAT.Interface;
using NORREVO.Common;
using NORREVO.Controls.DataGridView;
using NORREVO.Controls.GridRestriction;

namespace MAT.Application
{
    public partial class CallPickupPlugin : MAT.CustomControl.MATPluginForm, MAT.Interface.IPlugin, MAT.Interface.IMATPluginBase
    {
        /// <summary>
        /// Number of rows each grid starts with and is reset to. It is also the most members the
        /// Edit page may write: for example, 61 filled rows on Edit fail the check in
        /// `Write_Start`.
        /// </summary>
        private const int MAX_LINE = 60;

        /// <summary>
        /// Number of checks that `Read_Start` runs in its loop: case 0 tests the connection and
        /// case 1 tests the station number.
        /// </summary>
        private const int REGIST_STATION_COUNT   = 2;
        private const string FONT_NAME = "Tahoma";

        //ヘルパー
        private const string HELP_KEY             = "h_stn_callpickup";
        /// <summary>
        /// Help document that `Group_KeyDown` opens at `HELP_KEY` when F1 is pressed.
        /// </summary>
        private readonly string helpFile          = NORREVO.OPProperties.AppFullPath + "\\help\\USERGUID.PDF";

        private string PLUGIN_NAME = string.Empty ;

        //エラー
        public enum GroupErrCD : int 
        {
                /// <summary>
                /// Plugin-side result codes. NG is -1 and OK is 0, and the rest count up from 1
                /// (NOT_CONNECT) to 12 (GROUP_OVER_LIMIT). Each handler stores these in the same
                /// int `Errnum` that also receives raw response codes from the PBX, and then
                /// switches on that value.
                /// </summary>
                NG=-1,                //一致なし
                OK=0,                 //正常終了
                NOT_CONNECT,         //PBXと未接続
                NOT_READ,            //読込みが行なわれていない
                GRID_STATION_USED,   //GridViewでの親機番号重複＞＞"E042"
                GRID_INVALID,        //GridView待受設定無効＞＞"E043"
                TEXT_INVALID,        //待受設定親機番号入力ミス＞＞"E056"
                DATA_ERROR,          //PBXから返ってきたデータエラー＞New･Editの基本エラー＞"E019"
                STA_GROUP_USED,      //グループ内番号重複＞＞"E044"
                STA_GROUP_NONE,      //＞＞"E045"
                INVALID,             //不明エラー
                GROUP_BROKEN,        //グループ崩壊＞＞"E050"
                NOT_CHANGE,          //変更データなし
                GROUP_OVER_LIMIT,    //グループ数60件以上
        };
        //Action
        public enum Action : int
        {
            /// <summary>
            /// Its values match the page indices used by `_ActiveIndex` and by the per-page arrays
            /// below.
            /// </summary>
            NEW = 0,
            EDIT = 1,
            DEL = 2,
            TOP = 3,
        };
        //書き込みMode
        public enum PBXMode : int
        {
            /// <summary>
            /// Values that `SetPBXMode` stores in `_writemode`, which `MakeData` reads to decide
            /// whether to send removal entries, addition entries, or both.
            /// </summary>
            Write_NEW = 0,
            Write_EDIT = 1,
            Write_DEL = 2,
        };
        /// <summary>
        /// Per page (0 New, 1 Edit, 2 Delete): true only while the grid holds a successful read
        /// that matches the text in the search box. `Write_Start` refuses Edit and Delete writes
        /// while it is false.
        /// </summary>
        bool[] _readFlag = new bool[3];
        /// <summary>
        /// Per page: set by any cell edit or drag-drop, and cleared after a successful load or a
        /// reset. When it is set, leaving the page or closing the form asks for confirmation.
        /// </summary>
        bool[] _ChangeFlag = new bool[3];
        /// <summary>
        /// Slot 0 is null because the New page has no read button or search box. Code that indexes
        /// these arrays by `_ActiveIndex` must only do so on Edit or Delete.
        /// </summary>
        Button[] _readBtn = new Button[3];
        Label[] _labelCnt = new Label[3];
        TextBox[] _txtfind = new TextBox[3];
        /// <summary>
        /// Slots 0–2 are the page panels and slot 3 is the menu. `ShowPanel` moves the chosen one
        /// onto the form.
        /// </summary>
        Panel[] _Panel = new Panel[4];
        /// <summary>
        /// Control to focus when a page is shown again. `ShowPanel` overwrites it with whichever
        /// control had focus when the page was left, unless that control was a button.
        /// </summary>
        Control[] _Focus = new Control[4];
        MAT.Application.Group.GridGroup[] _grid = new MAT.Application.Group.GridGroup[3];
        /// <summary>
        /// Starts at -1, so the first `ShowPanel` call has no current page to save or confirm.
        /// </summary>
        int _ActiveIndex = -1;
        /// <summary>
        /// ID of the request awaiting a reply. `CallBack` drops any reply with a different ID, and
        /// `Group_FormClosing` uses it to cancel a request still in progress.
        /// </summary>
        string _reqID = string.Empty;
        /// <summary>
        /// -1 after a read. Otherwise it holds a `PBXMode` value chosen just before a write.
        /// </summary>
        int _writemode = -1;
        /// <summary>
        /// Non-empty grid values after `ChangeStationString(..., true)` and with duplicates
        /// rejected, in row order. This is the member list that gets written, and after a
        /// successful New or Edit write it is reloaded into the grid.
        /// </summary>
        List<string> _Griddt = new List<string>();
        /// <summary>
        /// Per page: the stations returned by the last successful read. They become removal entries
        /// in `MakeData`, and the Edit group check uses them to tell existing members from new
        /// ones.
        /// </summary>
        Dictionary<int, List<string>> _pbxdata = new Dictionary<int, List<string>>();             //待受のPBXデータ
        /// <summary>
        /// Per page: the indices of rows whose cell is not empty. They are kept up to date by
        /// `dgvGroup_CellValueChanged` and counted for the label and the Edit limit.
        /// </summary>
        Dictionary<int, List<int>> _RegistCunt = new Dictionary<int, List<int>>();                //登録数を保持(Edit)

        /// <summary>
        /// Continuation for the pending request. It is set just before posting and invoked by
        /// `CallBack` when the matching reply arrives.
        /// </summary>
        ReqestCallback EvCallback;

        /// <summary>
        /// CallPickupPlugin コンストラクタ
        /// </summary>
        public CallPickupPlugin()
        {
            // Child panels must exist and be laid out before `SetInitializeControls` can measure
            // their sizes.
            InitializeComponent();

            this.SetInitializeControls();
            this.InitializeStatus = true;
        }

        private string MakeTooltip()
        {
            // Builds the input hint shown on the grids and search boxes from language messages.
            // Any failure returns an empty string, so the tooltip stays blank instead of stopping
            // form setup.
            System.Text.StringBuilder tooltip = new System.Text.StringBuilder();
            try
            {
                tooltip.Append(MAT.Application.CallPickup.lng.SetStrings(MAT.Application.CallPickup.lng.MSG(1), "0-9, *, #"));
                tooltip.Append("\n");
                tooltip.Append(MAT.Application.CallPickup.lng.MSG(3));
                tooltip.Append("=");
                tooltip.Append(MAT.Application.CallPickup.lng.MSG(5));
                return tooltip.ToString();
            }
            catch { return string.Empty; }
        }

        private void toolTip1_Popup(object sender, PopupEventArgs e)
        {
            // Cancels every balloon while the global tooltip setting is off.
            e.Cancel = (NORREVO.OPProperties.ToolTipActive == false);
        }

        private void dgvGroup_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (this.toolTip1 != null)
            {
                DataGridView dgv = (DataGridView)sender;
                // Switching Active off and back on hides any balloon already showing and re-arms
                // the tooltip as the pointer enters each cell.
                if(this.toolTip1.Active) this.toolTip1.Active = false;
                this.toolTip1.Active = true;
            }
        }

        private void SetInitializeControls()
        {
            //Headerラベルリサイズ
            lblEditHeder.AutoSize = true;
            lblDelHeder.AutoSize = true;
            lblMenuHeder.AutoSize = true;
            lblNewHeder.AutoSize = true;
            //初期サイズ固定
            this.pnlMain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlNew.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlEdit.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlDel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            try
            {
                //プラグイン起動時のサイズ取得
                this.pnlMain.AutoSize = true;
                this.pnlNew.AutoSize = true;
                this.pnlEdit.AutoSize = true;
                this.pnlDel.AutoSize = true;
                // While AutoSize is on, each panel takes the size its content needs. Keeping that
                // size as MinimumSize stops a panel docked with Fill from being shrunk below its
                // laid-out content once AutoSize is turned off again.
                this.pnlMain.MinimumSize = new System.Drawing.Size(this.pnlMain.Size.Width, this.pnlMain.Size.Height);
                this.pnlNew.MinimumSize = new System.Drawing.Size(this.pnlNew.Size.Width, this.pnlNew.Size.Height);
                this.pnlEdit.MinimumSize = new System.Drawing.Size(this.pnlEdit.Size.Width, this.pnlEdit.Size.Height);
                this.pnlDel.MinimumSize = new System.Drawing.Size(this.pnlDel.Size.Width, this.pnlDel.Size.Height);
            }
            catch { }
            finally
            {
                //初期サイズ固定の後、サイズ自動可変状態＞不可に戻す
                this.pnlMain.AutoSize = false;
                this.pnlNew.AutoSize = false;
                this.pnlEdit.AutoSize = false;
                this.pnlDel.AutoSize = false;
            }

        }

        /// <summary>
        /// 終了時に参照カウンタを減らす
        /// </summary>
        private void Clear()
        {
            // Releases references to controls, lists and the pending callback after the form
            // closes, so a late reply finds nothing to call.
            nowPagePanel = null;
            _reqID = string.Empty;
            for (int i = 0; i < _readBtn.Length; i++)
            {
                this._labelCnt[i] = null;
                this._readBtn[i] = null;
                this._grid[i] = null;
                this._txtfind[i] = null;
            }
            for (int i = 0; i < _Panel.Length; i++)
            {
                this._Focus[i] = null;
                this._Panel[i] = null;
            }
            _Griddt.Clear();
            _pbxdata.Clear();
            EvCallback = null;
        }

        /// <summary>
        /// Groupプラグインの初期化
        /// </summary>
        private void InitializeData()
        {
            //０件をあらかじめセットしておく
            dgvNew.RowCount = MAX_LINE;
            // The Delete grid starts at the same row count as the others. Later, `SetGridUpdate`
            // only grows a grid when a read returns more than `MAX_LINE` stations.
            dgvEdit.RowCount = MAX_LINE;
            dgvDel.RowCount = MAX_LINE;
            //各部のセット
            this._Panel[0] = pnlNew;
            // Fills the per-page lookup arrays, which every handler below reads through
            // `_ActiveIndex`, so this must run before any panel is shown.
            this._Panel[1] = pnlEdit;
            this._Panel[2] = pnlDel;
            this._Panel[3] = pnlMain;
            //初期フォーカス部のセット
            this._Focus[0] = dgvNew;
            this._Focus[1] = txtEditFind;
            this._Focus[2] = txtDelFind;
            this._Focus[3] = this.btnTopNew ;
            //各ボタンのセット
            _txtfind[0] = null;
            _txtfind[1] = txtEditFind;
            _txtfind[2] = txtDelFind;
            //READボタンのセット
            _readBtn[0] = null;
            _readBtn[1] = btnEditRead;
            _readBtn[2] = btnDelRead;
            //グリッドDataChanged
            _ChangeFlag[0] = false;
            _ChangeFlag[1] = false;
            _ChangeFlag[2] = false;
            //GridRestriction
            _grid[0] = dgvNew;
            _grid[1] = dgvEdit;
            _grid[2] = dgvDel;
            //新規登録セットセル
            this.dgvNew.CurrentCell = this.dgvNew[0,0];
            //Deleteのグリッドは無効にしておく
            this.dgvEdit.ReadOnly = true;
            this.dgvDel.ReadOnly = true;
            //登録数表示ラベルのセット
            _labelCnt[0] = this.lblNewCnt;
            _labelCnt[1] = this.lblEditCnt;
            _labelCnt[2] = this.lblDelCnt;

            //効果済み内線登録保持の初期化
            _RegistCunt.Add(0 , new List<int>());
            // `Dictionary.Add` throws on a key that already exists, so this method may run only
            // once per form instance. `Group_Load` is its only caller.
            _RegistCunt.Add(1, new List<int>());
            _RegistCunt.Add(2, new List<int>());

            _Griddt = new List<string>();
            _pbxdata.Add(0, new List<string>());
            _pbxdata.Add(1, new List<string>());
            _pbxdata.Add(2, new List<string>());

            // The same hint text is attached to both search boxes and both editable grids, but not
            // to the read-only Delete grid.
            string Tootiptext = MakeTooltip();
            this.toolTip1.SetToolTip(this.txtDelFind, Tootiptext);
            this.toolTip1.SetToolTip(this.txtEditFind, Tootiptext);
            this.toolTip1.SetToolTip(this.dgvNew, Tootiptext);
            this.toolTip1.SetToolTip(this.dgvEdit, Tootiptext);

            //コールバッククリア
            EvCallback = null;
        }

        /// <summary>
        /// グループ登録・変更のロード時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Group_Load(object sender, EventArgs e)
        {
            //初期化
            this.InitializeData();
            // Opens on the menu. Because `_ActiveIndex` is still -1 here, no page is saved or
            // confirmed first.
            this.ShowPanel(3);
        }

        /// <summary>
        /// KeyDownイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Group_KeyDown(object sender, KeyEventArgs e)
        {
            // `KeyPreview` is set on the form, so F1 opens help whichever child control has focus.
            if ( e.KeyCode == System.Windows.Forms.Keys.F1)
            {
                NORREVO.Common.Help.DisplayHelp(this.helpFile, HELP_KEY);
                e.Handled = true;
            }
        }

        private void Group_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // True if any of the three pages has unsaved grid changes.
                bool flagCheck = false;
                for (int i = 0; i < _ChangeFlag.Length; i++)
                {
                    if (_ChangeFlag[i] == true)
                    {
                        flagCheck = true;
                        break;
                    }
                }
                // 7 is the value of `DialogResult.No`, so answering No to the discard prompt keeps
                // the form open.
                if (flagCheck && (MAT.Application.CallPickup.lng.DispMessage(this, 2, "M014", "") == 7))
                {
                    e.Cancel = true;
                    return;
                }

                switch (e.CloseReason)
                {
                    case CloseReason.UserClosing:
                        //待受モードを解除しておく
                        if (_reqID.Length > 0)
                        {
                            // Only when the user closes the form and a request is still pending: a
                            // stop message carrying that request's ID is posted. Errors are
                            // swallowed so that closing is never blocked.
                            CArgs args = new CArgs();
                            args.SetInArguments(new object[] { PAM.CYGNUS_STATMODECONF_STOPRECEIVE, _reqID });
                            this.PostMessage(MAT.Cygnus.MSG.CYGNUS_MENU_SEND, args, null);
                        }
                        break;
                }
            }
            catch { }
        }

        private void Group_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs after closing is confirmed, so `Clear` never wipes state from a form that stays
            // open.
            this.Clear();
        }

        private void txtIndex_TextChanged(object sender, EventArgs e)
        {
            bool readOnly = true;
            try
            {
                // A read counts only while the search text equals the Tag, which `UpdateWindow`
                // sets to the text that was read. For example, after reading "101", typing "1012"
                // clears the flag and locks the grid, and deleting the "2" unlocks it again.
                _readFlag[_ActiveIndex] = false;
                TextBox txt = (TextBox)sender;
                if (txt.Tag != null)
                {
                    if (txt.Tag.ToString().Length > 0
                     && txt.Tag.ToString() == txt.Text)
                    {
                        _readFlag[_ActiveIndex] = true;
                        readOnly = false;
                    }
                }

            }
            catch
            { }
            finally
            {
                // The Delete grid's ReadOnly is never changed here; it is read-only from the start
                // and stays that way.
                if (_ActiveIndex != 2)
                {
                    this._grid[_ActiveIndex].ReadOnly = readOnly;
                }
            }
        }


        private void txtIndex_KeyPress(object sender, KeyPressEventArgs e)
        {
            //リターンキーがおされたらReadBtnをEmulationする
            if (e.KeyChar.Equals('\x0d'))
            {
                // Pressing Enter (carriage return) in a search box clicks that page's read button,
                // so a read can start from the keyboard.
                this._readBtn[_ActiveIndex].PerformClick();
                e.Handled = true;
            }
        }

        //ReadButton
        private void btnRead_Click(object sender, EventArgs e)
        {
            // Clears the write mode, so a read never leaves behind a mode chosen for an earlier
            // write.
            _writemode = -1;
            this.Read_Start();
        }

        //WriteButton
        private void btnWrite_Click(object sender, EventArgs e)
        {
            this.Write_Start();
        }

        //DeleteButton
        private void btnDelete_Click(object sender, EventArgs e)
        {
            this.Write_Start();
        }

        //Upボタン
        private void btnUp_Click(object sender, EventArgs e)
        {
            // Moves within the active grid; true means up and false means down. The same handlers
            // serve both the New and Edit pages.
            this._grid[_ActiveIndex].CellMove(true);
        }
        //Downボタン
        private void btnDown_Click(object sender, EventArgs e)
        {
            this._grid[_ActiveIndex].CellMove(false);
        }

        //Clearボタン
        private void btnCLR_Click(object sender, EventArgs e)
        {
            // Only a Yes answer to the confirmation resets the page. The `true` argument also
            // empties the search box.
            if (MAT.Application.CallPickup.lng.DispMessage(this, 2, "M018", "") == (int)DialogResult.Yes) 
            {
                this.InitializeWindow(this._ActiveIndex, true);
            }
        }

        //New表示ボタン
        private void btnNewShow_Click(object sender, EventArgs e)
        {
            this.ShowPanel(0);
        }
        //Edit表示ボタン
        private void btnEditShow_Click(object sender, EventArgs e)
        {
            this.ShowPanel(1);
        }
        //Delete表示ボタン
        private void btnDelShow_Click(object sender, EventArgs e)
        {
            // The page index is captured before `ShowPanel` changes it, so the Edit station can be
            // carried over.
            int BefReadpage = this._ActiveIndex ;
            if (ShowPanel(2))
            {
                this.InitializeWindow(2, true);
                if (BefReadpage == 1)
                {
                    this.InitializeWindow(2, true);
                    this.UpdateWindow(2, this._txtfind[BefReadpage].Text);
                }
             }
        }
        //Menu表示ボタン
        private void btnMenu_Click(object sender, EventArgs e)
        {
            ShowPanel(3);
        }

        private bool ShowPanel(int panel)
        {
            // Returns false when the page is already shown, or when the user declines to leave New
            // or Edit with unsaved changes. Callers rely on false to skip their follow-up work.
            if (panel == _ActiveIndex) return false;
            switch (_ActiveIndex)
            {
                case 0:
                case 1:
                    // Only the New and Edit pages prompt on leave. Delete and the menu never hold
                    // edits.
                    if (this._ChangeFlag[_ActiveIndex] &&
                        MAT.Application.CallPickup.lng.DispMessage(this, 2, "M015", "") == (int)DialogResult.No)
                    {
                        return false;
                    }
                    break;
            }
            //画面に表示されているパネルを消す
            try
            {
                this.SuspendLayout();
                if (nowPagePanel != null)
                {
                    // Remembers the focused control so that returning to the page restores it.
                    // Buttons are skipped, because the focused control is often the button that
                    // caused the switch.
                    if (!(this.ActiveControl is Button))
                    {
                        _Focus[_ActiveIndex] = this.ActiveControl;
                    }
                    nowPagePanel.Dock = DockStyle.None;
                    // The outgoing panel is parked back inside the first tab page, undocked, so
                    // that only the incoming panel fills the form.
                    this.nowPagePanel.Parent = tabWiz.TabPages[0];
                }


                nowPagePanel = _Panel[panel];
                _ActiveIndex = panel;

                // The panel is parented directly to the form and docked Fill. `Location` is reset
                // first so the panel does not appear offset while layout is suspended.
                nowPagePanel.Parent = this;
                nowPagePanel.Location = new System.Drawing.Point(0, 0);
                nowPagePanel.Dock = DockStyle.Fill;

                if (_Focus[panel] != null)
                {
                    this.ActiveControl = _Focus[panel];
                    this.ActiveControl.Focus();
                }
            }
            catch { }
            finally
            {
                this.ResumeLayout();
            }
            return true;
        }

        /// <summary>
        /// Gridの値が変更時のアクション
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvGroup_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Header cells report -1 as the row or column; they carry no member data.
            if ((e.RowIndex == -1) || (e.ColumnIndex == -1)) return;
            DataGridView dgview = sender as DataGridView;
            // Any value change marks the page as changed, including values written by
            // `SetGridUpdate` while loading a read. For that reason `UpdateWindow` clears this
            // flag only after filling the grid.
            this._ChangeFlag[_ActiveIndex] = true;
            if (dgview[e.ColumnIndex, e.RowIndex] != null &&
                dgview[e.ColumnIndex, e.RowIndex].Value != null)
            {
                List<int> registdt = _RegistCunt[_ActiveIndex];
                string text = dgview[e.ColumnIndex, e.RowIndex].Value.ToString();
                if (registdt != null)
                {
                    if (text.Length > 0)
                    {
                        // Each row is counted at most once, however often it is edited. Emptying
                        // the cell removes it from the count again.
                        if (!registdt.Contains(e.RowIndex))
                        {
                            registdt.Add(e.RowIndex);
                        }
                    }
                    else
                    {
                        if (registdt.Contains(e.RowIndex))
                        {
                            registdt.Remove(e.RowIndex);
                        }
                    }
                    // Example: 3 filled rows in a 60-row grid show "3 / 60". The denominator grows
                    // if a read expanded the grid.
                    this._labelCnt[this._ActiveIndex].Text = registdt.Count.ToString() + " / " + dgview.Rows.Count.ToString();
                }
            }
            return;
        }

        private void dgvGroup_CellDragDrop(object sender, DataGridViewCellEventArgs e)
        {
            // A drag-drop reorders or moves members without going through the change count, so it
            // only marks the page as changed.
            this._ChangeFlag[_ActiveIndex] = true;
        }

        /// <summary>
        /// PBXから取得したデータをViewに反映
        /// </summary>
        /// <param name="list"></param>
        private void SetGridUpdate(int index, List<string> argdt)
        {
            MAT.Application.Group.GridGroup dgvGroup = this._grid[index];

            try
            {
                //待受m件以上の場合拡張
                if (argdt.Count > MAX_LINE)
                {
                    // The grid only grows here. `InitializeWindow` brings the row count back down
                    // to `MAX_LINE` on the next reset.
                    dgvGroup.RowCount = argdt.Count;
                }

                //クリア
                dgvGroup.ClearAll();
                //[1]セットする-----------------------------------------------------------
                dgvGroup.SuspendLayout();
                for (int i = 0; i < argdt.Count; i++)
                {
                    // Values from the PBX are converted for display with `false`. `GetWindowData`
                    // converts them back with `true` before they are written.
                    dgvGroup[0, i].Value = NORREVO.Common.StringCheck.ChangeStationString(argdt[i],false);
                }
            }
            catch
            {
                // Any failure while filling leaves an empty grid instead of a partial list. The
                // finally block still puts the current cell on the first row.
                dgvGroup.ClearAll();
            }
            finally
            {
                //フォーカス先
                dgvGroup.CurrentCell = dgvGroup[0, 0];
                dgvGroup.ResumeLayout();
            }
        }

        private void InitializeWindow(int index, bool argAll)
        {
            //text
            if (index == 2 || index == 1)
            {
                // Edit and Delete: the grid is locked and the Tag is emptied, so no search text
                // can count as read until a new read succeeds. `argAll` decides whether the typed
                // station is kept, and `Read_Start` keeps it.
                if (argAll)
                {
                    this._txtfind[index].Text = string.Empty;
                }
                this._txtfind[index].Select();
                this._grid[index].ReadOnly = true;
                this._txtfind[index].Tag = string.Empty;
            }
            else
            {
                this._grid[index].Select();
            }
            //grid
            this._grid[index].RowCount = MAX_LINE;
            // The selection is cleared and the current cell is moved to the top before `ClearAll`,
            // so no highlighted cell remains on the emptied grid.
            this._grid[index].ClearSelection();
            this._grid[index].CurrentCell = this._grid[index][0, 0];
            this._grid[index].ClearAll();

            //内部データ
            this._Griddt.Clear();
            // Only this page's read data is dropped, but `_Griddt` is shared by all pages and is
            // cleared for every call.
            this._pbxdata[index].Clear();

            //関数
            this._readFlag[index] = false;
            this._ChangeFlag[index] = false;
            // Dropping the callback here comes before `ReadPBX` sets a new one. In `Read_Start`
            // the reverse order would leave the read with no handler.
            EvCallback = null;
        }

        /// <summary>
        /// 画面表示処理(画面Index指定)
        /// 内部保持Dataのみ加工
        /// </summary>
        /// <param name="index"></param>
        private void UpdateWindow(int index)
        {
            // First reloads the current page from `_Griddt`, which also clears its change flag, so
            // a following `ShowPanel` to another page does not ask about discarding.
            this.UpdateWindow(_ActiveIndex,_Griddt,false);
            if (_ActiveIndex != index)
            {
                ShowPanel(index);
                this.UpdateWindow(index, _Griddt, false);
            }
        }
        /// <summary>
        /// 画面表示処理(画面Index･Text指定)
        /// 内部保持Dataのみ加工
        /// </summary>
        /// <param name="index"></param>
        /// <param name="title"></param>
        private void UpdateWindow(int index, string title)
        {
            // Sets only the search text. Because the Tag is not updated, the page still counts as
            // not read until a read succeeds.
            if (_ActiveIndex != index)
            {
                ShowPanel(index);
            }
            if (this._txtfind[index] != null) this._txtfind[index].Text = title;
        }
        /// <summary>
        /// 画面表示処理(画面Index･StationData･Text指定)
        /// 内部保持Dataのみ加工
        /// </summary>
        /// <param name="index"></param>
        /// <param name="argDt"></param>
        /// <param name="title"></param>
        private void UpdateWindow(int index, List<string> argDt, string title)
        {
            if (_ActiveIndex != index)
            {
                // The current page is loaded and marked unchanged before switching, so `ShowPanel`
                // does not prompt. The target page then gets the title before its own load, which
                // copies that title into the Tag and so counts as read.
                this.UpdateWindow(_ActiveIndex, argDt, false);

                ShowPanel(index);
                if (this._txtfind[index] != null) this._txtfind[index].Text = title;

                this.UpdateWindow(index, argDt, false);
            }
            else
            {
                // On the same page, the title is set first. `UpdateWindow` then takes the Tag from
                // this new text.
                if (this._txtfind[index] != null)  this._txtfind[_ActiveIndex].Text = title;
                this.UpdateWindow(_ActiveIndex, argDt, false);
            }
        }
        /// <summary>
        /// 画面表示処理
        /// 内部保持Dataのみ加工
        /// </summary>
        /// <param name="index"></param>
        /// <param name="argDt"></param>
        private void UpdateWindow(int index, List<string> argDt, bool argErr)
        {
            // Records the station the grid now belongs to, which is what `txtIndex_TextChanged`
            // compares against. On an error load the Tag is emptied instead, so the page never
            // counts as read.
            if (this._txtfind[index] != null) { this._txtfind[index].Tag = argErr ? string.Empty : this._txtfind[index].Text; }
            if (index != 2) { this._grid[index].ReadOnly = false; }
            //登録数クリア
            this._RegistCunt[index].Clear();
            //GRID設定
            this.SetGridUpdate(index, argDt);
            //内部データーー
            this._pbxdata[index].Clear();
            //コールバッククリア
            EvCallback = null;


            // An error load still shows the returned stations, but the grid is locked, the read
            // flag is false, and `_pbxdata` is left empty, so `Write_Start` rejects a write with
            // NOT_READ.
            if (argErr)
            {
                this._readFlag[index] = false;
                this._grid[index].ReadOnly = true;
            }
            else
            {
                // Only a clean load becomes the baseline: these stations are later removed or used
                // by the Edit group check, and the page starts out unchanged.
                this._pbxdata[index].AddRange(argDt);
                this._readFlag[index] = true;
                this._ChangeFlag[index] = false;
            }

        }


        /// <summary>
        /// プラグインの操作が不可能かを制御
        /// </summary>
        /// <param name="val"></param>
        private void LockContlols(bool val)
        {
            this.SuspendLayout();
            // Disables the whole visible page while a request is pending. Each step in the read or
            // write chain must re-enable it on every path that does not post another request.
            nowPagePanel.Enabled = val;
            this.ResumeLayout();
        }

        //読み出し前処理
        private void Read_Start()
        {
            string pbxstation = string.Empty;
            int Errnum = 0;
            LISTREQUEST argrequest = new LISTREQUEST();

            try
            {
                //親機番号取得
                if (this._txtfind[this._ActiveIndex] != null)
                {
                    // An empty or unusable entry yields an empty string, which the loop below
                    // reports as TEXT_INVALID.
                    pbxstation = NORREVO.Common.StringCheck.ChangeStationString(this._txtfind[this._ActiveIndex].Text,true);
                }
                // The checks run in order and stop at the first failure, so a missing connection
                // is reported before a bad station number.
                for (int i = 0; i < REGIST_STATION_COUNT; i++)
                {
                    switch (i)
                    {
                        case 0: //接続確認
                            if (NORREVO.OPProperties.ConnectAccount.Length == 0)
                            {
                                Errnum = (int)GroupErrCD.NOT_CONNECT;
                            }
                            break;
                        case 1://親機番号確認
                            if (pbxstation.Length == 0)
                            {
                                Errnum = (int)GroupErrCD.TEXT_INVALID;
                            }
                            break;
                    }
                    if (Errnum != 0) break;
                }
            }
            catch
            {
                Errnum = -1;
            }
            finally
            {
                switch (Errnum)
                {
                    case (int)GroupErrCD.OK:
                        // The page is reset but the search text is kept (`false`), then locked.
                        // `ReadPBX` must come last because `InitializeWindow` clears `EvCallback`.
                        InitializeWindow(this._ActiveIndex, false);
                        LockContlols(false);
                        //PBXからの読み出し処理
                        ReadPBX(pbxstation);
                        break;
                    case (int)GroupErrCD.NOT_CONNECT:
                         MAT.Application.CallPickup.lng.DispMessage(this, 2, "E031", "");
                         break;
                     case (int)GroupErrCD.TEXT_INVALID:
                         MAT.Application.CallPickup.lng.DispMessage(this, 2, "E056", "");
                         this._txtfind[this._ActiveIndex].Select();
                         break;
                     default:
                         MAT.Application.CallPickup.lng.DispMessage(this, 2, "E049", "");
                         break;
                }
            }
        }

        /// <summary>
        /// 読み出し後処理
        /// </summary>
        /// <param name="Req"></param>
        private void Read_End(LISTREQUEST Req)
        {

            int Errnum = 0;
            string Seacrh_Station = string.Empty;
            string Station = string.Empty;
            string ExtraData = string.Empty;
            int m_nErrorCode = -1;

            List<string> readdata = new List<string>();

            try
            {
                    switch (Req.ErrCode)
                    {
                        // Only these two overall codes carry per-entry results. Any other overall
                        // code is copied into `Errnum` and, unless it is 4098, ends in the generic
                        // E049 message.
                        case 4096:
                        case 4153:
                            for (int i = 0; i < Req.Count; i++)
                            {
                                Req.CMD(i);
                                Station = Req.FD(i); //内線
                                ExtraData = Req.SD(i); //オプション
                                m_nErrorCode = Req.MSGCode(i);

                                switch (m_nErrorCode)
                                {
                                    // -1 means a member entry. Its station goes to the list that
                                    // will fill the grid.
                                    case -1:
                                        readdata.Add(Station);
                                        break;
                                    case 1:
                                        Errnum = (int)GroupErrCD.STA_GROUP_NONE;
                                        Seacrh_Station = Station;
                                        break;
                                    case 161:
                                        Errnum = (int)GroupErrCD.DATA_ERROR;
                                        Seacrh_Station = Station;
                                        break;
                                    // These two codes still keep their station, but setting
                                    // `Errnum` ends the loop, so the grid shows only the entries
                                    // read so far together with a warning.
                                    case 4368:
                                        readdata.Add(Station);
                                        Errnum = (int)GroupErrCD.GROUP_BROKEN;
                                        break;
                                    case 4369:
                                        readdata.Add(Station);
                                        Errnum = (int)GroupErrCD.GROUP_OVER_LIMIT;//グループ数表示数
                                        break;
                                    // The remaining codes keep the station, and the finally block
                                    // uses it to show the message and to highlight a matching grid
                                    // cell.
                                    case 4118:
                                        Errnum = (int)GroupErrCD.INVALID;
                                        Seacrh_Station = Station;
                                        break;
                                    // Unknown entry codes are stored raw in `Errnum` and compared
                                    // with the `GroupErrCD` values in the finally block.
                                    default:
                                        Errnum = m_nErrorCode; 
                                        Seacrh_Station = Station;
                                        break;
                                }
                                if (Errnum != 0) break;
                            }
                            break;
                        default:
                            Errnum = Req.ErrCode;
                            break;
                    }
            }
            catch
            {
                Errnum = -1;
            }
            finally
            {
                // The page is unlocked on every outcome, because a read posts no follow-up
                // request.
                LockContlols(true);

                switch (Errnum)
                {
                    case (int)GroupErrCD.OK:
                    case (int)GroupErrCD.GROUP_BROKEN:
                    case (int)GroupErrCD.GROUP_OVER_LIMIT:
                        bool flg = false;
                        if (Errnum == (int)GroupErrCD.GROUP_OVER_LIMIT)
                        {
                             flg = true;
                             MAT.Application.CallPickup.lng.DispMessage(this, 2, "E055", "");
                        }
                        else if(Errnum == (int)GroupErrCD.GROUP_BROKEN)
                        {
                            flg = true;
                            MAT.Application.CallPickup.lng.DispMessage(this, 2, "E050", "");
                        }
                        // On Edit, a partial list caused by a broken or over-limit group loads as
                        // an error, so it cannot be written back. On other pages the warning is
                        // shown, but the list loads as a normal read.
                        if (this._ActiveIndex == 1)
                        {
                            this.UpdateWindow(this._ActiveIndex, readdata, flg);
                        }
                        else
                        {
                            this.UpdateWindow(this._ActiveIndex, readdata, false);
                        }
                        break;
                    // 4098 has its own message (M009) in every reply handler.
                    case 4098:
                        MAT.Application.CallPickup.lng.DispMessage(this, 2, "M009", "");
                        break;
                    case (int)GroupErrCD.DATA_ERROR:
                        MAT.Application.CallPickup.lng.DispMessage(this, 2, "E019",NORREVO.Common.StringCheck.ChangeStationString(Seacrh_Station,false));
                        this.FindGridData(NORREVO.Common.StringCheck.ChangeStationString(Seacrh_Station,false));
                        break;
                    case (int)GroupErrCD.STA_GROUP_NONE:
                    case (int)GroupErrCD.INVALID:
                         MAT.Application.CallPickup.lng.DispMessage(this, 2, "E045", NORREVO.Common.StringCheck.ChangeStationString(Seacrh_Station,false));
                         this.FindGridData(NORREVO.Common.StringCheck.ChangeStationString(Seacrh_Station,false));
                        break;
                    default:
                        MAT.Application.CallPickup.lng.DispMessage(this, 2, "E049", "");
                        break;                
                }

            }
        }

        /// <summary>
        /// 書き込み前処理
        /// </summary>
        private void Write_Start()
        {
            LISTREQUEST reqdt = new LISTREQUEST();
            string station = string.Empty;
            int Errnum = 0;
            try
            {
                // The five checks run in order and stop at the first failure: connection, read
                // done, Edit size limit, grid duplicates and minimum count, and finally unchanged
                // data.
                for (int i = 0; i < 5; i++)
                {
                    List<int> test;
                    GetWindowDataError errdt;
                    switch (i)
                    {
                        case 0://接続確認
                            if (NORREVO.OPProperties.ConnectAccount.Length == 0)
                            {
                                Errnum = (int)GroupErrCD.NOT_CONNECT;
                            }
                            break;
                        case 1:// 読み出し確認
                            if ((this._ActiveIndex != 0) 
                            && (!this._readFlag[this._ActiveIndex]))
                            {
                                Errnum = (int)GroupErrCD.NOT_READ;
                            }
                            break;
                        case 2://最大数を超えているかのチェック
                            // The size limit applies only on Edit, and it counts filled rows, not
                            // distinct stations.
                            if (this._ActiveIndex == 1)
                            {
                                test = _RegistCunt[_ActiveIndex];
                                if (test.Count > MAX_LINE)
                                {
                                    Errnum = (int)GroupErrCD.GROUP_OVER_LIMIT;
                                }
                            }
                            break;
                        // Also fills `_Griddt`, which every later step in the write chain uses.
                        case 3://GridViewの現在値取得(重複チェック)
                            errdt = this.GetWindowData();
                            Errnum = errdt.ErrNo;
                            station = errdt.Data;
                            break;
                        // New and Edit must have changes to write. Delete is never checked for
                        // changes, so the stations just read can be deleted as they are.
                        case 4:
                            if ((this._ActiveIndex != 2) 
                            && (!this._ChangeFlag[this._ActiveIndex]))
                            {
                                Errnum = (int)GroupErrCD.NOT_CHANGE;
                            }
                            break;
                    }
                    if (Errnum != 0) break;
                }
            }
            catch
            {
                Errnum = -1;
            }
            finally
            {
                // Results with no case below, such as NOT_CHANGE or -1 from an exception, end the
                // method without showing a message or locking the page.
                switch (Errnum)
                {
                    case 0:
                        //書き込み操作モードのセット
                        SetPBXMode();
                        //PBXへの書き込み-----
                        LockContlols(false);
                        // Delete skips the station and group checks. After confirmation it sends
                        // removal entries for the stations read, and answering No unlocks the page
                        // again.
                        if (this._ActiveIndex == 2)
                        {
                            if (MAT.Application.CallPickup.lng.DispMessage(this, 2, "M025", "") == (int)DialogResult.Yes)
                            {
                                MakeData(reqdt);
                                SendtoPBX(reqdt, new ReqestCallback(Write_End));
                            }
                            else
                            {
                                LockContlols(true);
                            }
                        }
                        else
                        {
                            // New and Edit first ask the PBX about the type of each grid station.
                            // The reply goes to `Write_CheckStation`, and the panel stays locked.
                            MakeData_CheckStationType(reqdt);
                            SendtoPBX(reqdt, new ReqestCallback(Write_CheckStation));
                        }
                        break;
                    case (int)GroupErrCD.GROUP_OVER_LIMIT:
                        MAT.Application.CallPickup.lng.DispMessage(this, 2, "E055", "");
                        this._grid[_ActiveIndex].Select();
                        break;
                    case (int)GroupErrCD.NOT_CONNECT:
                        MAT.Application.CallPickup.lng.DispMessage(this, 2, "E031", "");
                        break;
                    case (int)GroupErrCD.NOT_READ:
                        MAT.Application.CallPickup.lng.DispMessage(this, 2, "E011", "");
                        break;
                    case (int)GroupErrCD.GRID_STATION_USED:
                         MAT.Application.CallPickup.lng.DispMessage(this, 2, "E042", NORREVO.Common.StringCheck.ChangeStationString(station,false));
                         this.FindGridData(NORREVO.Common.StringCheck.ChangeStationString(station,false));
                        break;
                    case (int)GroupErrCD.GRID_INVALID:
                        MAT.Application.CallPickup.lng.DispMessage(this, 2, "E043", "");
                        this._grid[_ActiveIndex].Select();
                        break;
                }
            }
        }

        /// <summary>
        /// 書き込み前処理２(存在する親機番号かを確認するチェック)
        /// </summary>
        /// <param name="argReq"></param>
        private void Write_CheckStation(LISTREQUEST Req)
        {
            int Errnum = 0;
            string Seacrh_Station = string.Empty;
            string Station = string.Empty;
            string ExtraData = string.Empty;
            int m_nErrorCode = -1;
            List<string> okdata = new List<string>();

            LISTREQUEST reqdt = new LISTREQUEST();

            try
            {
                // Only overall code 4096 is checked entry by entry. Any other code stops the write
                // chain.
                switch (Req.ErrCode)
                {
                    case 4096:
                        for (int i = 0; i < Req.Count; i++)
                        {
                            Req.CMD(i);
                            Station = Req.FD(i); //内線
                            ExtraData = Req.SD(i); //オプション
                            m_nErrorCode = Req.MSGCode(i);

                            // An accepted entry with an empty type field is neither accepted nor
                            // rejected, so that station is left out of the group check.
                            if (m_nErrorCode == -1)
                            {
                                if (ExtraData.Length > 0)
                                {
                                    int Stationtype = int.Parse(ExtraData);
                                    // Only types 1, 2, 3, 5, 6 and 8 may join a group on New or
                                    // Edit. On Delete any type is accepted. A type field that is
                                    // not a number throws, and the catch turns that into the -1
                                    // result.
                                    switch (Stationtype)
                                    {
                                        case 1:
                                        case 2:
                                        case 3:
                                        case 5:
                                        case 6:
                                        case 8:
                                            okdata.Add(Station);
                                            break;
                                        default:
                                            if (this._ActiveIndex == 2)
                                            {
                                                okdata.Add(Station);
                                            }
                                            else
                                            {
                                                Errnum = (int)GroupErrCD.INVALID;
                                                Seacrh_Station = Station;
                                            }
                                            break;
                                    }
                                }
                            }
                            else if (m_nErrorCode == 161)
                            {
                                Errnum = (int)GroupErrCD.DATA_ERROR;
                                Seacrh_Station = Station;
                            }
                            else
                            {
                                Errnum = m_nErrorCode;
                            }
                            if (Errnum != 0) break;
                        }
                        break;
                    default:
                        Errnum = Req.ErrCode;
                        break;
                }
            }
            catch
            {
                Errnum = -1;
            }
            finally
            {
                // The page is unlocked only on failure. On success another request is posted, and
                // the page stays locked until that reply arrives.
                if (Errnum !=0) LockContlols(true);
                switch (Errnum)
                {
                    case 0:
                        //New-Editに必要ないチェックは次へ飛ぶ
                        if (this._ActiveIndex == 2)
                        {
                            // New and Edit continue with a group check on the accepted stations.
                            // The reply goes to `Write_CheckGroup`.
                            MakeData(reqdt);
                            SendtoPBX(reqdt, new ReqestCallback(Write_End));
                        }
                        else
                            {
                            MakeData_CheckGroup(reqdt, okdata);
                            SendtoPBX(reqdt, new ReqestCallback(Write_CheckGroup));
                        }
                        break;
                    case 4098:
                        MAT.Application.CallPickup.lng.DispMessage(this, 2, "M009", "");
                        break;
                    case (int)GroupErrCD.DATA_ERROR:
                        MAT.Application.CallPickup.lng.DispMessage(this, 2, "E019", NORREVO.Common.StringCheck.ChangeStationString(Seacrh_Station,false));
                        this.FindGridData(NORREVO.Common.StringCheck.ChangeStationString(Seacrh_Station,false));
                        break;
                    case (int)GroupErrCD.INVALID:
                        MAT.Application.CallPickup.lng.DispMessage(this, 2, "E046", NORREVO.Common.StringCheck.ChangeStationString(Seacrh_Station,false));
                        this.FindGridData(NORREVO.Common.StringCheck.ChangeStationString(Seacrh_Station,false));
                        break;
                    default:
                        // Any other failure, including -1 from an exception, gets the generic
                        // write-error message for the current page.
                        if (this._ActiveIndex == 0)
                        {
                            MAT.Application.CallPickup.lng.DispMessage(this, 2, "E047", "");
                        }
                        else if (this._ActiveIndex == 1)
                        {
                            MAT.Application.CallPickup.lng.DispMessage(this, 2, "E051", "");
                        }
				        else
				        {
					        MAT.Application.CallPickup.lng.DispMessage(this, 2, "E053", "");
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// 書き込み前処理３(グループ登録時にGroupFlagの確認)
        /// </summary>
        /// <param name="argReq"></param>
        private void Write_CheckGroup(LISTREQUEST Req)
        {
            int Errnum = 0;
            string Seacrh_Station = string.Empty;
             var station0 = string.Empty;
             var station = string.Empty;
            int m_nErrorCode = -1;
            List<string> okdata = new List<string>();

            LISTREQUEST reqdt = new LISTREQUEST();

            try
            {
                switch (Req.ErrCode)
                {
                    case 4096:
                        for (int i = 0; i < Req.Count; i++)
                        {
                            Req.CMD(i);
                              station = Req.FD(i); //内線
                              station0 = Req.SD(i); //オプション
                            m_nErrorCode = Req.MSGCode(i);

                            if (m_nErrorCode == -1)
                            {
                                // On New, any station the PBX reports with -1 stops the write with
                                // E044. On Edit it stops only when the entry's second field is not
                                // among the stations last read, so members already in this group
                                // pass.
                                if (this._ActiveIndex == 0)
                                {
                                    Errnum = (int)GroupErrCD.STA_GROUP_USED;//StationUsed
                                    Seacrh_Station = station;
                                }
                                else if ((this._ActiveIndex == 1) && (! this._pbxdata[this._ActiveIndex].Contains(station0)))
                                {
                                    Errnum = (int)GroupErrCD.STA_GROUP_USED;//StationUsed
                                    Seacrh_Station = station;
                                }
                            }
                            else if (m_nErrorCode != 1)
                            {
                                // Entry code 1 passes as well. Any code other than -1 or 1 stops
                                // the chain with that raw value.
                                Errnum = m_nErrorCode;
                            }
                            if (Errnum != 0) break;
                        }
                        break;
                    default:
                        Errnum = Req.ErrCode;
                        break;
                }
            }
            catch
            {
                Errnum = -1;
            }
            finally
            {
                // As in `Write_CheckStation`, only failure unlocks the page. Success posts the
                // actual write, and `Write_End` unlocks it.
                if (Errnum != 0) LockContlols(true);
                switch (Errnum)
                {
                    case 0:
                        //New-Editに必要ないチェックは次へ飛ぶ
                        MakeData(reqdt);
                        SendtoPBX(reqdt, new ReqestCallback(Write_End));
                        break;
                    case 4098:
                        MAT.Application.CallPickup.lng.DispMessage(this, 2, "M009", "");
                        break;
                    case (int)GroupErrCD.STA_GROUP_USED:
                        MAT.Application.CallPickup.lng.DispMessage(this, 2, "E044", NORREVO.Common.StringCheck.ChangeStationString(Seacrh_Station,false));
                        this.FindGridData(NORREVO.Common.StringCheck.ChangeStationString(Seacrh_Station,false));
                        break;
                    default:
                        if (this._ActiveIndex == 0)
                        {
                            MAT.Application.CallPickup.lng.DispMessage(this, 2, "E047", "");
                        }
                        else if (this._ActiveIndex == 1)
                        {
                            MAT.Application.CallPickup.lng.DispMessage(this, 2, "E051", "");
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// 書き込み処理後
        /// </summary>
        private void Write_End(LISTREQUEST Req)
        {
            int Errnum = 0;
            string Seacrh_Station = string.Empty;
            string Station = string.Empty;
            string ExtraData = string.Empty;
            int m_nErrorCode = -1;
            List<string> okdata = new List<string>();

            try
            {
                switch (Req.ErrCode)
                {
                    case 4096:
                        for (int i = 0; i < Req.Count; i++)
                        {
                            Req.CMD(i);
                            Station = Req.FD(i); //内線
                            ExtraData = Req.SD(i); //オプション
                            m_nErrorCode = Req.MSGCode(i);

                            // A write entry succeeds only with code 0. The first other code stops
                            // the scan and decides the message shown.
                            switch (m_nErrorCode)
                            {
                                case 0:
                                    break;
                                default:
                                    Errnum = m_nErrorCode;
                                    break;
                            }
                            if (Errnum != 0) break;
                        }
                        break;
                    default:
                        Errnum = Req.ErrCode;
                        break;
                }
            }
            catch
            {
                Errnum = -1;
            }
            finally
            {
                // Last step of the write chain, so the page is unlocked before any message is
                // shown.
                LockContlols(true);
                if (this._ActiveIndex == 0)
                {
                    switch (Errnum)
                    {
                        case (int)GroupErrCD.OK:
                            int res = MAT.Application.CallPickup.lng.DispMessage(this, 2, "M024", "");
                            if (res == (int)DialogResult.Yes)
                            {
                                // After a New write, Yes switches to Edit with the written list
                                // already loaded, and the first member as the search text. That
                                // text also becomes the Tag, so the Edit page counts as read.
                                this.UpdateWindow(1, this._Griddt, this._Griddt[0]);
                                this._grid[this._ActiveIndex].Select();

                            }
                            else
                            {
                                // No stays on New and reloads the written list as unchanged, which
                                // also resets the change flag.
                                this.UpdateWindow(this._ActiveIndex);
                            }
                            break;
                        case 4098:
                            MAT.Application.CallPickup.lng.DispMessage(this, 2, "E048", "");
                            break;
                        default:
                            MAT.Application.CallPickup.lng.DispMessage(this, 2, "E047", "");
                            break;
                    }
                }
                else if (this._ActiveIndex == 1)
                {
                    switch (Errnum)
                    {
                        case (int)GroupErrCD.OK:
                            MAT.Application.CallPickup.lng.DispMessage(this, 2, "M026", "");
                            // The written list becomes the new read baseline, so a second save
                            // with no further edits fails with NOT_CHANGE.
                            this.UpdateWindow(1, this._Griddt,false);
                            break;
                        case 4098:
                            MAT.Application.CallPickup.lng.DispMessage(this, 2, "E052", "");
                            break;
                        default:
                            MAT.Application.CallPickup.lng.DispMessage(this, 2, "E051", "");
                            break;
                    }
                }
                else if (this._ActiveIndex == 2)
                {
                    switch (Errnum)
                    {
                        case (int)GroupErrCD.OK:
                            MAT.Application.CallPickup.lng.DispMessage(this, 2, "M027", "");
                            // After a delete the page is emptied and the search box cleared, ready
                            // for the next station.
                            InitializeWindow(this._ActiveIndex, true);
                            break;
                        case 4098:
                            MAT.Application.CallPickup.lng.DispMessage(this, 2, "E054", "");
                            break;
                        default:
                            MAT.Application.CallPickup.lng.DispMessage(this, 2, "E053", "");
                            break;
                    }
                }
            }
        }


        /// <summary>
        /// グリッドの値重複チェック 
        /// </summary>
        private GetWindowDataError GetWindowData()
        {
            GetWindowDataError argdt = new GetWindowDataError();
            string cellval = string.Empty;
            // The shared list is rebuilt from scratch on each call, so it always matches the grid
            // as it is now.
            this._Griddt.Clear();
            MAT.Application.Group.GridGroup grid = this._grid[this._ActiveIndex];
            for (int i = 0; i < grid.Rows.Count; i++)
            {
                if (grid[0, i] != null && grid[0, i].Value != null && grid[0, i].Value.ToString().Length > 0)
                {
                    // Values are converted with `true` before comparing, so two spellings that
                    // convert to the same string count as duplicates. For example, rows "101",
                    // "102", "101" stop at the third row with GRID_STATION_USED and that converted
                    // value.
                    cellval = NORREVO.Common.StringCheck.ChangeStationString(grid[0, i].Value.ToString(),true);
                    if (!_Griddt.Contains(cellval))
                    {
                        _Griddt.Add(cellval);
                    }
                    else
                    {
                        argdt.ErrNo = (int)GroupErrCD.GRID_STATION_USED;
                        argdt.Data = cellval;
                    }
                }
                // Returns at the first duplicate, leaving `_Griddt` holding only the rows before
                // it.
                if (argdt.ErrNo != 0) return argdt;
            }
            // New and Edit need at least two distinct stations for a group. A single member gives
            // GRID_INVALID. Delete may have any number.
            if (this._ActiveIndex != 2 && this._Griddt.Count < 2) { argdt.ErrNo = (int)GroupErrCD.GRID_INVALID;}
            return argdt;
        }

        private int FindGridData(string argData)
        {
            // Compares the raw cell text with the value passed in, so callers pass the display
            // form (`ChangeStationString` with `false`). Returns the row index, or -1 when no row
            // matches or the search fails.
            MAT.Application.Group.GridGroup grid = this._grid[this._ActiveIndex];
            try
            {
                for (int i = 0; i < grid.Rows.Count; i++)
                {
                    //内線一致探し
                    if (grid[0, i] != null
                        && grid[0, i].Value != null
                        && grid[0, i].Value.ToString().Length > 0
                        && argData == grid[0, i].Value.ToString())
                    {
                        // The matching cell becomes the only selected cell and the grid takes
                        // focus, so the user lands on the station named in the error message.
                        grid.CurrentCell = grid[0, i];
                        grid.ClearSelection();
                        grid.CurrentCell.Selected = true;
                        grid.Select();
                        return i;
                    }
                }
            }
            catch
            { }
            return -1;
        }

        /// <summary>
        /// 書き込み処理時にGrid内線をPBXのものと比較して書き込みモードのセット
        /// </summary>
        private void SetPBXMode()
        {
            //New
            _writemode = (int)PBXMode.Write_NEW;
            //Del
            if (this._ActiveIndex == 2)
            {
                _writemode = (int)PBXMode.Write_DEL;
            }
            //Edit
            else if (this._ActiveIndex == 1)
            {
                // Edit becomes Write_EDIT whenever members were read from the exchange, so
                // MakeData removes the old members before sending the grid list.
                List<string> pbxdt = _pbxdata[_ActiveIndex];
                foreach (string station in pbxdt)
                {
                    if (!string.IsNullOrEmpty(station))
                    {
                        _writemode = (int)PBXMode.Write_EDIT;
                        break;
                    }
                }
            }
        }

        private void MakeData_CheckStationType(LISTREQUEST argReq)
        {
            // One type-check entry per distinct grid station. Their replies come back in
            // `Write_CheckStation`.
            for (int i = 0; i < _Griddt.Count; i++)
            {
                argReq.AddtoList(1,
                                             "F55",
                                             this._Griddt[i]);
            }
        }

        private void MakeData_CheckGroup(LISTREQUEST argReq, List<string> argdt)
        {
            // One group-check entry for each station that passed the type check. Their replies
            // come back in `Write_CheckGroup`.
            for (int i = 0; i < argdt.Count; i++)
            {
                argReq.AddtoList(1,
                                             "160",
                                             argdt[i]);
            }
        }

        /// <summary>
        /// INI.BATの形で書き込みに必要な命令DataSendを作る
        /// </summary>
        /// <param name="argReq"></param>
        private void MakeData(LISTREQUEST argReq)
        {
            //変更と削除がある場合
                if (_writemode != (int)PBXMode.Write_NEW)//~2
                {
                    // Edit and Delete modes first send entries for every station from the last
                    // read, all the "162" entries before all the "160" entries, each with first
                    // argument 3.
                    for (int i = 0; i < _pbxdata[_ActiveIndex].Count; i++)
                    {
                        argReq.AddtoList(3,
                                                     "162",
                                                     _pbxdata[_ActiveIndex][i]);
                    }

                    // This second pass repeats the same stations under code "160". The order of
                    // the two passes is kept as written.
                    for (int i = 0; i < _pbxdata[_ActiveIndex].Count; i++)
                    {
                        argReq.AddtoList(3,
                                                     "160",
                                                     _pbxdata[_ActiveIndex][i]);
                    }
                }
            //追加がある場合
            if ((_writemode != (int)PBXMode.Write_DEL) )//＞＞０～
            {
                // New and Edit then link each grid station to the next one in a ring. For example,
                // A, B, C gives (A,B), (B,C), (C,A). `GetWindowData` ensures at least two
                // stations.
                for (int i = 0; i < _Griddt.Count; i++)
                {
                    // The last station wraps around to the first, which closes the ring.
                    if (i == _Griddt.Count - 1)
                    {
                        argReq.AddtoList(2,
                                                     "160",
                                                     _Griddt[i], _Griddt[0]);
                    }
                    else
                    {
                        argReq.AddtoList(2,
                                                     "160",
                                                     _Griddt[i], _Griddt[i + 1]);
                    }
                }
            }
        }

        /// <summary>
        /// PBXウィンドウから情報を取得するための要求を出す
        /// </summary>
        private void ReadPBX(string argStation)
        {
            LISTREQUEST _request   = new LISTREQUEST();
            // The ID is recorded before posting, so `CallBack` can match the reply.
            _reqID = _request.RequestID;

            // The continuation is set before posting, so a fast reply is not dropped or sent to
            // the wrong handler.
            EvCallback = new ReqestCallback(this.Read_End);
            //LPICKダイアル番号指定
            _request.AddtoList(1, "LPICK", argStation,"" ,"","");
            
            // The form handle is attached to the request before posting. The reply comes back
            // through `CallBack`.
            CArgs args = new CArgs();
            _request.Parent = this.Handle;
            args.SetInArguments(new object[] { PAM.CYGNUS_REQUEST_MENU, _request });
            this.PostMessage(MAT.Cygnus.MSG.CYGNUS_MENU_SEND, args, new MAT.Interface.CallBack(this.CallBack));
        }
        private void SendtoPBX(LISTREQUEST argreq, ReqestCallback argev)
        {
            // Replaces the pending ID and continuation with this request's. Only one request is
            // tracked at a time, and each step of the chain posts the next one.
            _reqID  = argreq.RequestID;
            EvCallback = argev;
            //書き込みリクエストメッセージ送信
            CArgs args = new CArgs();
            argreq.Parent = this.Handle;
            args.SetInArguments(new object[] { PAM.CYGNUS_REQUEST_MENU, argreq });
            this.PostMessage(MAT.Cygnus.MSG.CYGNUS_MENU_SEND, args, new MAT.Interface.CallBack(this.CallBack));
        }
        public void ProcMessage(MAT.Events.Plugin message, ref MAT.Interface.CArgs args)
        {
            // No plugin messages are handled. Every message falls through to the default case and
            // is ignored.
            switch (message)
            {
                default:
                    break;
            }
        }
        /// <summary>
        /// PBXからの書き込み応答を確認しアプリ側へ送る
        /// </summary>
        /// <param name="args"></param>
        public void CallBack(MAT.Interface.CArgs args)
        {
            System.Windows.Forms.MethodInvoker mi = null;

            LISTREQUEST oResponse = args.Out[0] as LISTREQUEST;
            // Replies that arrive after the form is disposed are ignored.
            if (this.IsDisposed) return;
            try
            {
                // Replies for any other request ID, including stale or repeated ones, are ignored.
                if (oResponse.RequestID.Equals(_reqID))
                {
                    // The ID is cleared before dispatch, so a second copy of the same reply cannot
                    // run the continuation twice. It also tells `Group_FormClosing` that nothing
                    // is pending.
                    _reqID = string.Empty;
                    // The reply may arrive on another thread. The continuation touches controls,
                    // so it runs on the UI thread through `Invoke`.
                    if (this.InvokeRequired)
                    {
                        if (mi == null)
                        {
                            mi = delegate()
                            {
                                EvCallback(oResponse);
                            };
                        }
                        this.Invoke(mi);
                    }
                    else
                    {
                        EvCallback(oResponse);
                    }
                }
            }
            catch 
            { //DB未登録でのPlugin終了が不具合の可能があるため。。
            }			        
        }
        /// <summary>
        /// Signature shared by the four reply handlers that `EvCallback` can point to.
        /// </summary>
        private delegate void ReqestCallback(LISTREQUEST req);

        /// <summary>
        /// グリッドの値重複チェック用
        /// </summary>
        private class GetWindowDataError
        {
            /// <summary>
            /// 0 (OK) until a duplicate is found. `Write_Start` treats any non-zero value as the
            /// error to report and `Data` as the station to show.
            /// </summary>
            public int ErrNo;
            public string Data = string.Empty;
            public GetWindowDataError() { }
        }        
    }
}

/*
 * Drives a wizard-style plugin form for key copy, station copy, station move and station swap,
 * built from six panels. SetSinario takes the chosen action and builds an ordered list of pages, a
 * matching list of panels and a page-to-position map. ShowPanel uses these to move the chosen
 * panel onto the form, carry values forward from earlier panels and focus its first control.
 * Showing the TOP page resets every panel through InitializeData, whose Init methods clear the
 * grids and refill them with empty rows. exeMode, termKind, _ActiveIndex and the column-name
 * fields are shared by these methods, so SetSinario has to fill lstSinario before ShowPanel
 * indexes it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using NORREVO;
using MAT.Interface;

namespace MAT.Application
{
    /// <summary>
    /// 内線コピー
    ///   ・局間コピー
    ///   ・キーコピー
    /// </summary>
    public partial class StationCopyPlugin : MAT.CustomControl.MATPluginForm, IPlugin, IMATPluginBase
    {
        #region 変数群

        // ヘルプファイルへのパス
        private readonly string helpFile = String.Concat(OPProperties.AppFullPath, @"\help\USERGUID.PDF");
        private const string HELP_KEY = "h_stn_stationcopy";

        // グリッドの最大行数
        private const int RowsMAX = 500;

        // ログファイル
        private string logfile = String.Concat(OPProperties.AppFullPath, @"\logfiles\{0}.csv");
        /// <summary>
        /// logfile is a format pattern whose {0} slot takes a base name, so formatting it with one
        /// of the four names below gives a .csv path under the application's logfiles folder;
        /// logFullName starts empty.
        /// </summary>
        private string logFullName = string.Empty;
        private string keyCopyLogName = "KeyCopy";
        private string copyStaionLogName = "CopyStation";
        private string moveLogName = "MoveStation";
        private string swapLogName = "SwapStation";

        // パネル毎に最初にフォーカスを当てるコントロール
        private System.Windows.Forms.Control[] focusCtrls = new System.Windows.Forms.Control[6];

        // パネルを変更するのに利用する（key:ページ、value:表示順）
        private Dictionary<Page, int> pageIndex = new Dictionary<Page, int>();

        // 選択した操作（キーコピー／局間コピー）に合わせた表示パネル順
        private List<Page> lstSinario = new List<Page>();
        /// <summary>
        /// Kept parallel to lstSinario: the panel at each index is the one shown for the page at
        /// the same index, and SetSinario always adds to both lists together.
        /// </summary>
        private List<System.Windows.Forms.Panel> lstPanelOrder = new List<System.Windows.Forms.Panel>();
        /// <summary>
        /// Cleared together with the other scenario lists each time SetSinario rebuilds the page
        /// order.
        /// </summary>
        private List<Page> pageback = new List<Page>();

        // 現在表示しているパネル
        public System.Windows.Forms.Panel nowPagePanel;
        /// <summary>
        /// Position of the current page within lstSinario and lstPanelOrder; ShowPanel() with no
        /// argument shows the page at this position, and ShowPanel(Page) sets it from pageIndex.
        /// </summary>
        private int _ActiveIndex;
        private bool buttonProcessing;

        // 動作モード
        private ExeMode exeMode;
        /// <summary>
        /// Reset to UNKNOWN by InitSelect; on the COPY_EXE page in station-copy mode it picks which
        /// port explanation text is shown.
        /// </summary>
        private TermKind termKind;

        // グリッド編集状態
        private bool dgvCopyExeCellChanged;
        /// <summary>
        /// These change flags are reset to false by InitEditCopy, InitExeCopy, InitMove and
        /// InitSwap.
        /// </summary>
        private bool dgvEditCellChanged;
        private bool dgvMoveOrSwapExeCellChanged;
        private System.Windows.Forms.DataGridView dgvMoveOrSwap;
        private MAT.Cygnus.LISTREQUEST moveOrSwapReqData;
        private StationCopyLog scplog;

        // 各メソッド間で受け渡す為にクラスレベルで変数を持つ。（1回受信して他メソッドでもつかうけど、1回しか受信しないbyte配列では対応しきれないので）
        private string _reqID = string.Empty;

        // 実行コピーで利用している
        private string orgPortNum = string.Empty;

        // リストに格納されている各対象局（Station-Port構成）の部位毎の有効状態 (key:対象局番,value:未入力や形式誤りの場合は0,正常な場合は1)
        // nullの場合着未チェック
        private Dictionary<string, int> dctValidStnRows = new Dictionary<string, int>();
        private Dictionary<string, int> dctValidPortRows = new Dictionary<string, int>();

        // 空行以外のRowに割り振られている番号が格納される
        private List<int> lstValidRows = new List<int>();

        // 実行パネルから届いてきている削除条件を格納しておくためのもの
        private string[] delTargetStnPort = { String.Empty, String.Empty };

        // 固有登録局間コピーで登録したデータ（配列要素：0=CM/1=受信データ）
        private List<string[]> lstStoreSysDat = new List<string[]>();

        /// <summary>
        /// ShowToolTip looks up dgvMove and dgvSwap columns by these names, so in Move or Swap mode
        /// they have to hold real column names before tooltips are turned on.
        /// </summary>
        private string columnSelect = String.Empty;
        private string columnStn = String.Empty;
        private string columnPortOrStn2 = String.Empty;
        private string columnResult = string.Empty;

        // 複数パターン用のネクスト先有効化用
        private int nextPhaseCopySelectPnl;
        private int CurrentExeRowNum;
        private bool CopyOK;

        // 通信処理のCm番号種別
        public enum ReqCM0 { NOTUSE = 0, CM90 = 0x0090, CM12 = 0x0012, CM13 = 0x0013, CME6 = 0x00e6, CM73 = 0x0073 }

        // 通信用デリゲート
        private ReqestCallback EvCallback = null;

        #endregion 変数群

        #region コントロール

        /// <summary>
        /// The six Panel fields are the wizard pages; a page that is not shown is parked on the
        /// first tab of tabWiz, and the shown page is moved onto the form itself.
        /// </summary>
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.TabControl tabWiz;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Panel pnlMenu;
        private System.Windows.Forms.Button btnStnMove;
        private System.Windows.Forms.Button btnKeyCopy;
        private System.Windows.Forms.TabPage tabPage9;
        private System.Windows.Forms.Label lblMenuTitle;
        private System.Windows.Forms.TabPage tabPage10;
        private System.Windows.Forms.TabPage tabPage11;
        private System.Windows.Forms.TabPage tabPage12;
        private System.Windows.Forms.Panel pnlCopyEdit;
        private System.Windows.Forms.Button btnEditNext;
        private System.Windows.Forms.Button btnEditBack;
        private System.Windows.Forms.Label lblEditStnNum;
        private System.Windows.Forms.Panel pnlCopyExe;
        private System.Windows.Forms.Button btnEditMenu;
        private System.Windows.Forms.Button btnExeBack;
        private System.Windows.Forms.Panel pnlMoveExe;
        private System.Windows.Forms.Button btnExeMove;
        private System.Windows.Forms.Button btnMoveMenu;
        private System.Windows.Forms.Panel pnlCopySelect;
        private System.Windows.Forms.Button btnSelectNext;
        private System.Windows.Forms.Button btnSelectMenu;
        private System.Windows.Forms.Label lblSelectOutline;
        private System.Windows.Forms.Panel pnlSwapExe;
        private System.Windows.Forms.Button btnStnSwap;
        private System.Windows.Forms.Button btnStnCopy;
        private System.Windows.Forms.Button btnExeCpy;
        private System.Windows.Forms.Button btnSwapMenu;
        private System.Windows.Forms.Button btnExeSwap;
        private System.Windows.Forms.Label lblSwapStnOutline;
        private System.Windows.Forms.Label lblMoveStnOutline;
        private System.Windows.Forms.Label lblCopyStnOutline;
        private System.Windows.Forms.Label lblKeyCopyOutline;
        private System.Windows.Forms.Label lblSelectStnNum;
        private System.Windows.Forms.Label lblSelectTitle;
        /// <summary>
        /// InitSelect walks every child of this group box as a CheckBox to set the default data
        /// selection.
        /// </summary>
        private System.Windows.Forms.GroupBox grbDataCkb;
        private System.Windows.Forms.CheckBox ckbCmE6;
        private System.Windows.Forms.CheckBox ckbCm94;
        private System.Windows.Forms.CheckBox ckbCm90;
        private System.Windows.Forms.CheckBox ckbCm73;
        private System.Windows.Forms.CheckBox ckbCm13;
        private System.Windows.Forms.CheckBox ckbCm12;
        private System.Windows.Forms.Label lblEditPortNum;
        private System.Windows.Forms.Label lblEditTerm;
        private System.Windows.Forms.TextBox txtEditPortNum;
        private System.Windows.Forms.TextBox txtEditTerm;
        private System.Windows.Forms.TextBox txtEditStnNum;
        private System.Windows.Forms.Label lblEditTitle;
        private System.Windows.Forms.Button btnSelAll;
        private System.Windows.Forms.Button btnRelAll;
        /// <summary>
        /// Each tab of this control holds a grid as its first child; InitEditCopy empties those
        /// grids and removes the tabs, and the COPY_EXE page lists the tab texts in lstCpyDat.
        /// </summary>
        private System.Windows.Forms.TabControl tabReadCmList;
        private System.Windows.Forms.TabPage tabPgCm12;
        private System.Windows.Forms.TabPage tabPgCm13;
        private System.Windows.Forms.TabPage tabPgCm73;
        private System.Windows.Forms.TabPage tabPgCm90;
        private System.Windows.Forms.TabPage tabPgCm94;
        private System.Windows.Forms.TabPage tabPgCmE6;
        private System.Windows.Forms.Label lblMenuOutline;
        private System.Windows.Forms.Label lblExeTitle;
        private System.Windows.Forms.Label lblExeOutline;
        private System.Windows.Forms.Label lblExePortNum;
        private System.Windows.Forms.Label lblExeTerm;
        private System.Windows.Forms.TextBox txtExePortNum;
        private System.Windows.Forms.TextBox txtExeTerm;
        private System.Windows.Forms.TextBox txtExeStnNum;
        private System.Windows.Forms.Label lblExeStnNum;
        private System.Windows.Forms.Label lblExeCpyLst;
        private System.Windows.Forms.Label lblExeGrdExplain;
        private System.Windows.Forms.Label lblExeGrdTitle;
        private System.Windows.Forms.Label lblExePortExplain1;
        private System.Windows.Forms.ListBox lstCpyDat;
        private System.Windows.Forms.Label lblMoveOutline;
        private System.Windows.Forms.Label lblMoveTitle;
        private System.Windows.Forms.Label lblMoveGrdTitle;
        private System.Windows.Forms.Label lblSwapTitle;
        private System.Windows.Forms.Label lblSwapGrdTitle;
        private System.Windows.Forms.Label lblSwapOutline;
        /// <summary>
        /// Restricted-input text box and grids from the NORREVO control library; the dgvRead grids
        /// show one CM each, and dgvCopyExe, dgvMove and dgvSwap are the execution grids.
        /// </summary>
        private NORREVO.Controls.TextBoxRst txtSelectStnNum;
        private NORREVO.Controls.GridRestriction.GridRst dgvReadCM13;
        private NORREVO.Controls.GridRestriction.GridRst dgvReadCM73;
        private NORREVO.Controls.GridRestriction.GridRst dgvReadCM90;
        private NORREVO.Controls.GridRestriction.GridRst dgvReadCM94;
        private NORREVO.Controls.GridRestriction.GridRst dgvReadCME6;
        private NORREVO.Controls.GridRestriction.GridRst dgvReadCM12;
        private System.Windows.Forms.Label lblExePortExplain2;
        private NORREVO.Controls.GridRestriction.GridRst dgvCopyExe;
        private System.Windows.Forms.Label lblEditOutline;
        private NORREVO.Controls.GridRestriction.GridRst dgvMove;
        private NORREVO.Controls.GridRestriction.GridRst dgvSwap;
        private System.Windows.Forms.Label lblMoveErrLog;
        private System.Windows.Forms.LinkLabel llbMoveErrLog;
        private System.Windows.Forms.Label lblSwapErrLog;
        private System.Windows.Forms.LinkLabel llbSwapErrLog;
        /// <summary>
        /// Column fields for the grids; the copy grid columns are also looked up by name, such as
        /// "PortNum", "StationNum" and "NameDispKanji".
        /// </summary>
        private System.Windows.Forms.DataGridViewCheckBoxColumn Cm90Select;
        private System.Windows.Forms.DataGridViewTextBoxColumn Cm90Cmd;
        private System.Windows.Forms.DataGridViewTextBoxColumn Cm90Fd;
        private NORREVO.Controls.GridRestriction.TextboxRstColumn Cm90Sd;
        private System.Windows.Forms.DataGridViewTextBoxColumn Cm90Ed;
        private NORREVO.Controls.GridRestriction.TextboxRstColumn moveStationNum;
        private NORREVO.Controls.GridRestriction.TextboxRstColumn movePortNum;
        private System.Windows.Forms.DataGridViewTextBoxColumn moveResult;
        private System.Windows.Forms.DataGridViewCheckBoxColumn swapSelect;
        private NORREVO.Controls.GridRestriction.TextboxRstColumn swapStation1Num;
        private NORREVO.Controls.GridRestriction.TextboxRstColumn swapStation2Num;
        private System.Windows.Forms.DataGridViewTextBoxColumn swapResult;
        private NORREVO.Controls.GridRestriction.TextboxRstColumn PortNum;
        private NORREVO.Controls.GridRestriction.TextboxRstColumn StationNum;
        private NORREVO.Controls.GridRestriction.TextboxRstColumn NameDisp;
        private NORREVO.Controls.GridRestriction.TextboxRstColumn NameDispKanji;
        private NORREVO.Controls.GridRestriction.TextboxRstColumn NameDispSCH;
        private NORREVO.Controls.GridRestriction.TextboxRstColumn NameDispTCH;
        private System.Windows.Forms.DataGridViewTextBoxColumn Result;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Cm12Select;
        private System.Windows.Forms.DataGridViewTextBoxColumn Cm12Cmd;
        private System.Windows.Forms.DataGridViewTextBoxColumn Cm12Fd;
        private NORREVO.Controls.GridRestriction.TextboxRstColumn Cm12Sd;
        private System.Windows.Forms.DataGridViewTextBoxColumn Cm12Ed;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Cm13Select;
        private System.Windows.Forms.DataGridViewTextBoxColumn Cm13Cmd;
        private System.Windows.Forms.DataGridViewTextBoxColumn Cm13Fd;
        private NORREVO.Controls.GridRestriction.TextboxRstColumn Cm13Sd;
        private System.Windows.Forms.DataGridViewTextBoxColumn Cm13Ed;
        private System.Windows.Forms.DataGridViewCheckBoxColumn CmE6Select;
        private System.Windows.Forms.DataGridViewTextBoxColumn CmE6Cmd;
        private System.Windows.Forms.DataGridViewTextBoxColumn CmE6Fd;
        private NORREVO.Controls.GridRestriction.TextboxRstColumn CmE6Sd;
        private System.Windows.Forms.DataGridViewTextBoxColumn CmE6Ed;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Cm73Select;
        private System.Windows.Forms.DataGridViewTextBoxColumn Cm73Cmd;
        private System.Windows.Forms.DataGridViewTextBoxColumn Cm73Fd;
        private NORREVO.Controls.GridRestriction.TextboxRstColumn Cm73Sd;
        private System.Windows.Forms.DataGridViewTextBoxColumn Cm73Ed;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Cm94Select;
        private System.Windows.Forms.DataGridViewTextBoxColumn Cm94Cmd;
        private System.Windows.Forms.DataGridViewTextBoxColumn Cm94Fd;
        private NORREVO.Controls.GridRestriction.TextboxRstColumn Cm94Sd;
        private System.Windows.Forms.DataGridViewTextBoxColumn Cm94Ed;

        #endregion コントロール

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public StationCopyPlugin()
        {
            // Has to run first, because the lines below look up dgvCopyExe columns by name and
            // those columns exist only after the designer code builds them.
            InitializeComponent();

            base.InitializeStatus = true;
            // When the MARKET message is "JA" in any letter case, only the Kanji name column is
            // shown; in any other market it is hidden, and the simplified and traditional Chinese
            // columns each follow their own flag, so both, one or neither may show.
            if ("JA".Equals(NORREVO.Common.Message.GetMessage("MARKET").ToUpper()))
            {
                dgvCopyExe.Columns["NameDispKanji"].Visible = true;
                dgvCopyExe.Columns["NameDispSCH"].Visible = false;
                dgvCopyExe.Columns["NameDispTCH"].Visible = false;
            }
            else
            {
                dgvCopyExe.Columns["NameDispKanji"].Visible = false;
                dgvCopyExe.Columns["NameDispSCH"].Visible = NORREVO.OPProperties.UsedSimplifiedChinese;
                dgvCopyExe.Columns["NameDispTCH"].Visible = NORREVO.OPProperties.UsedTraditionalChinese;
            }
        }

        #endregion コンストラクタ

        #region Form Event

        /// <summary>
        /// コントロールの初期設定
        /// </summary>
        private void SetInitializeControls()
        {
            // Title labels size to their text so translated titles are not cut off.
            lblMenuTitle.AutoSize = true;
            lblSelectTitle.AutoSize = true;
            lblEditTitle.AutoSize = true;
            lblExeTitle.AutoSize = true;
            lblMoveTitle.AutoSize = true;
            lblSwapTitle.AutoSize = true;

            // GrowAndShrink lets a panel shrink as well as grow while AutoSize is switched on
            // below.
            pnlMenu.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            pnlCopySelect.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            pnlCopyEdit.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            pnlCopyExe.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            pnlMoveExe.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            pnlSwapExe.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            try
            {
                // The sizes are read after AutoSize is on, so each MinimumSize records the size
                // the panel takes in auto-size mode rather than the size set in the designer.
                pnlMenu.AutoSize = true;
                pnlCopySelect.AutoSize = true;
                pnlCopyEdit.AutoSize = true;
                pnlCopyExe.AutoSize = true;
                pnlMoveExe.AutoSize = true;
                pnlSwapExe.AutoSize = true;

                pnlMenu.MinimumSize = new System.Drawing.Size(pnlMenu.Size.Width, pnlMenu.Size.Height);
                pnlCopySelect.MinimumSize = new System.Drawing.Size(pnlCopySelect.Size.Width, pnlCopySelect.Size.Height);
                pnlCopyEdit.MinimumSize = new System.Drawing.Size(pnlCopyEdit.Size.Width, pnlCopyEdit.Size.Height);
                pnlCopyExe.MinimumSize = new System.Drawing.Size(pnlCopyExe.Size.Width, pnlCopyExe.Size.Height);
                pnlMoveExe.MinimumSize = new System.Drawing.Size(pnlMoveExe.Size.Width, pnlMoveExe.Size.Height);
                pnlSwapExe.MinimumSize = new System.Drawing.Size(pnlSwapExe.Size.Width, pnlSwapExe.Size.Height);
            }
            catch
            {
                // エラー無視
            }
            finally
            {
                // Runs even if a size step throws, so every panel ends with AutoSize off and keeps
                // any MinimumSize floor set above.
                pnlMenu.AutoSize = false;
                pnlCopySelect.AutoSize = false;
                pnlCopyEdit.AutoSize = false;
                pnlCopyExe.AutoSize = false;
                pnlMoveExe.AutoSize = false;
                pnlSwapExe.AutoSize = false;
            }
        }

        #endregion Form Event
        #region 初期化

        /// <summary>
        /// 値を初期化
        /// </summary>
        private void InitializeData()
        {
            // Drops any stored request callback before the panels are reset.
            this.EvCallback = null;

            // Resets the selection panel first, then the edit, copy-execute, move and swap panels;
            // the Init methods do not depend on each other.
            InitSelect();

            InitEditCopy();
            InitExeCopy();
            InitMove();
            InitSwap();
        }

        /// <summary>
        /// 方針選択
        /// </summary>
        private void InitSelect()
        {
            // Clears the station number and sets the terminal kind back to UNKNOWN before the
            // default CM checks are applied.
            txtSelectStnNum.Text = String.Empty;
            termKind = TermKind.UNKNOWN;

            // 複数パターン用のネクスト先有効化用
            nextPhaseCopySelectPnl = 0;

            foreach (System.Windows.Forms.CheckBox ckb in grbDataCkb.Controls)
            {
                // CM12, CM13 and CM90 start checked; every other box in the group (CM73, CM94,
                // CME6) starts unchecked.
                if (ckb.Name.Equals(ckbCm12.Name) || ckb.Name.Equals(ckbCm13.Name) || ckb.Name.Equals(ckbCm90.Name))
                {
                    ckb.Checked = true;
                }
                else
                {
                    ckb.Checked = false;
                }
            }
        }

        /// <summary>
        /// 加工・編集パネル
        /// </summary>
        private void InitEditCopy()
        {
            txtEditStnNum.Text = String.Empty;
            txtEditTerm.Text = String.Empty;
            txtEditPortNum.Text = String.Empty;

            dgvEditCellChanged = false;

            // Empties the grid on each read tab, then removes all the tabs, so the tabs have to be
            // added again before the edit panel shows data.
            DataGridView dgv;
            foreach (TabPage tp in tabReadCmList.TabPages)
            {
                try
                {
                    // A tab with no child control, or with a first child that is not a grid,
                    // throws here; the empty catch skips that tab and the loop goes on.
                    dgv = (DataGridView)tp.Controls[0];
                    dgv.Rows.Clear();
                }
                catch
                {
                }
            }

            try
            {
                // Any failure while removing the tabs is ignored and initialization continues.
                tabReadCmList.TabPages.Clear();
            }
            catch
            {
                // エラー無視
            }
        }

        /// <summary>
        /// 実行パネル（コピー）
        /// </summary>
        private void InitExeCopy()
        {
            txtExeStnNum.Text = String.Empty;
            txtExeTerm.Text = String.Empty;
            txtExePortNum.Text = String.Empty;

            dgvCopyExeCellChanged = false;

            lstCpyDat.Items.Clear();
            // Clearing and then setting RowCount leaves exactly RowsMAX (500) empty rows ready for
            // input.
            dgvCopyExe.Rows.Clear();
            dgvCopyExe.RowCount = RowsMAX;
        }

        /// <summary>
        /// 実行パネル（移転）
        /// </summary>
        private void InitMove()
        {
            // Gives the move grid 500 empty rows and hides the error-log link until a run produces
            // one.
            dgvMove.Rows.Clear();
            dgvMove.RowCount = RowsMAX;
            lblMoveErrLog.Visible = false;
            llbMoveErrLog.Text = string.Empty;
            dgvMoveOrSwapExeCellChanged = false;
            // The registered-data list is cleared here only, not in InitSwap; InitializeData
            // always calls both, so it still starts empty after a reset.
            lstStoreSysDat.Clear();
        }

        /// <summary>
        /// 実行パネル（入替）
        /// </summary>
        private void InitSwap()
        {
            // Swap grid gets the same 500 empty rows as the move grid.
            dgvSwap.Rows.Clear();
            dgvSwap.RowCount = RowsMAX;

            // 入替はチェックを全てオンで開始
            foreach (DataGridViewRow dgr in dgvSwap.Rows)
            {
                // Runs after RowCount is set, so all 500 rows start with the select box ticked.
                dgr.Cells["swapSelect"].Value = true;
            }

            lblSwapErrLog.Visible = false;
            llbSwapErrLog.Text = string.Empty;
            dgvMoveOrSwapExeCellChanged = false;
        }
        #endregion 初期化

        #region パネル制御系

        /// <summary>
        /// パネル/ボタンのシナリオ用のリスト等を作成
        /// </summary>
        /// <param name="mode"></param>
        private void SetSinario(Action mode)
        {
            // パネルを表示する順番を定義する
            pageIndex.Clear();
            // pageIndex was cleared just above; without that, a second call would add the TOP key
            // again and Dictionary.Add would throw on the duplicate.
            lstSinario.Clear();
            lstPanelOrder.Clear();
            pageback.Clear();
            // COPY builds TOP=0, COPY_SELECT=1, COPY_EDIT=2 and COPY_EXE=3; MOVE and SWAP each
            // build TOP=0 plus their one execute page at 1; any other action leaves only TOP at 0.
            if (mode == Action.COPY)
            {
                for (int i = 0; i < 4; i++)
                {
                    switch (i)
                    {
                        case 0:
                            lstSinario.Add(Page.TOP);
                            lstPanelOrder.Add(this.pnlMenu);
                            break;

                        case 1:
                            lstSinario.Add(Page.COPY_SELECT);
                            lstPanelOrder.Add(this.pnlCopySelect);
                            break;

                        case 2:
                            lstSinario.Add(Page.COPY_EDIT);
                            lstPanelOrder.Add(this.pnlCopyEdit);
                            break;

                        case 3:
                            lstSinario.Add(Page.COPY_EXE);
                            lstPanelOrder.Add(this.pnlCopyExe);
                            break;
                    }
                    // Maps the page just added back to its position, so ShowPanel(Page) can turn a
                    // page into an index; for COPY_EDIT this stores 2.
                    pageIndex.Add(lstSinario[i], i);
                }
            }
            else if (mode == Action.MOVE)
            {
                for (int i = 0; i < 2; i++)
                {
                    switch (i)
                    {
                        case 0:
                            lstSinario.Add(Page.TOP);
                            lstPanelOrder.Add(this.pnlMenu);
                            break;

                        case 1:
                            lstSinario.Add(Page.MOVE_EXE);
                            lstPanelOrder.Add(this.pnlMoveExe);
                            break;
                    }
                    // MOVE scenario: pnlMoveExe is reached directly from the menu at index 1.
                    pageIndex.Add(lstSinario[i], i);
                }
            }
            else if (mode == Action.SWAP)
            {
                for (int i = 0; i < 2; i++)
                {
                    switch (i)
                    {
                        case 0:
                            lstSinario.Add(Page.TOP);
                            lstPanelOrder.Add(this.pnlMenu);
                            break;

                        case 1:
                            lstSinario.Add(Page.SWAP_EXE);
                            lstPanelOrder.Add(this.pnlSwapExe);
                            break;
                    }
                    // SWAP scenario mirrors MOVE, with pnlSwapExe at index 1.
                    pageIndex.Add(lstSinario[i], i);
                }
            }
            else
            {
                // Fallback scenario holds the menu alone, so ShowPanel() can only show TOP.
                lstSinario.Add(Page.TOP);
                lstPanelOrder.Add(this.pnlMenu);
                pageIndex.Add(lstSinario[0], 0);
            }
        }

        /// <summary>
        /// 表示パネルの変更（戻る・進む用）
        /// </summary>
        /// <returns></returns>
        private bool ShowPanel()
        {
            // Shows whichever page sits at _ActiveIndex in the current scenario; a caller that
            // steps _ActiveIndex back or forward first gets back and next navigation.
            return ShowPanel(lstSinario[_ActiveIndex]);
        }

        /// <summary>
        /// 操作パネルを切り替え
        /// </summary>
        /// <param name="panelId"></param>
        /// <returns></returns>
        private bool ShowPanel(Page panelId)
        {
            // The whole switch runs inside a try with an empty catch, and the method returns true
            // whether or not a step threw.
            try
            {
                base.SuspendLayout();   // 全体で再設計するのを止めておく
                // The panel shown before is undocked and parked back on the first tab page, which
                // takes it off the form.
                if (nowPagePanel != null)
                {
                    nowPagePanel.Dock = System.Windows.Forms.DockStyle.None;
                    nowPagePanel.Parent = this.tabWiz.TabPages[0];
                }

                switch (panelId)
                {
                    case Page.TOP:
                        // 入力内容を初期化する
                        InitializeData();

                        break;

                    case Page.COPY_SELECT:
                        // 各パネルへ引数の内容をセットする
                        if (exeMode == ExeMode.KeyCopy)
                        {
                            // Title text comes from the language resources; if exeMode is neither
                            // key copy nor station copy, the previous title stays.
                            lblSelectTitle.Text = StationCopy.Lng.GetResxString("LABEL1");                       // キーコピー
                        }
                        else if (exeMode == ExeMode.StationCopy)
                        {
                            lblSelectTitle.Text = StationCopy.Lng.GetResxString("LABEL2");                       // 局間コピー
                        }

                        break;

                    case Page.COPY_EDIT:
                        // The edit page repeats the title and station number entered on the
                        // selection page.
                        lblEditTitle.Text = lblSelectTitle.Text;
                        txtEditStnNum.Text = txtSelectStnNum.Text;

                        break;

                    case Page.COPY_EXE:
                        // The execute page copies the title, station number, terminal and port
                        // number forward from the select and edit panels.
                        lblExeTitle.Text = lblSelectTitle.Text;
                        txtExeStnNum.Text = txtSelectStnNum.Text;
                        txtExeTerm.Text = txtEditTerm.Text;
                        txtExePortNum.Text = txtEditPortNum.Text;

                        if (exeMode == ExeMode.KeyCopy)
                        {
                            // Key copy hides the PortNum column and the port explanations and
                            // shows the grid explanation instead; station copy does the reverse.
                            lblExeOutline.Text = StationCopy.Lng.GetResxString("LABEL3");
                            lblExeGrdExplain.Visible = true;
                            lblExePortExplain1.Visible = false;
                            lblExePortExplain2.Visible = false;
                            dgvCopyExe.Columns["PortNum"].Visible = false;
                        }
                        else if (exeMode == ExeMode.StationCopy)
                        {
                            lblExeOutline.Text = StationCopy.Lng.GetResxString("LABEL4");
                            lblExeGrdExplain.Visible = false;
                            lblExePortExplain1.Visible = true;
                            lblExePortExplain2.Visible = true;
                            // SINGLE_LINE, DIGITAL_MULTI and ISDN share LABEL5, IP uses LABEL6 and
                            // PS_WLAN_STD_SIP uses LABEL7; any other kind, UNKNOWN included,
                            // leaves the explanation blank.
                            switch (termKind)
                            {
                                case TermKind.SINGLE_LINE:
                                case  TermKind.DIGITAL_MULTI:
                                case TermKind.ISDN:
                                    lblExePortExplain2.Text = StationCopy.Lng.GetResxString("LABEL5");
                                    break;
                                case TermKind.IP:
                                    lblExePortExplain2.Text = StationCopy.Lng.GetResxString("LABEL6");
                                    break;
                                case TermKind.PS_WLAN_STD_SIP:
                                    lblExePortExplain2.Text = StationCopy.Lng.GetResxString("LABEL7");
                                    break;
                                default:
                                    lblExePortExplain2.Text = string.Empty;
                                    break;
                            }

                            dgvCopyExe.Columns["PortNum"].Visible = true;
                        }

                        // Lists one entry per read tab that still exists, using the tab's text.
                        lstCpyDat.Items.Clear();
                        foreach (TabPage tp in this.tabReadCmList.TabPages)
                        {
                            lstCpyDat.Items.Add(tp.Text);
                        }

                        break;
                }
                // The panel is read at _ActiveIndex before the index is updated from panelId;
                // through ShowPanel() the two agree, for example _ActiveIndex 2 in COPY docks
                // pnlCopyEdit and pageIndex[COPY_EDIT] gives 2 again.
                nowPagePanel = lstPanelOrder[_ActiveIndex];                 // 現在表示しているページを格納

                // pageIndex has only the pages of the current scenario, so a page outside it
                // throws here and the empty catch ends the method.
                _ActiveIndex = this.pageIndex[panelId];

                // Moving the panel onto the form and docking it Fill makes it the visible page.
                nowPagePanel.Parent = this;
                nowPagePanel.Location = new System.Drawing.Point(0, 0);
                nowPagePanel.Dock = System.Windows.Forms.DockStyle.Fill;

                //Form全体のアクティブコントロールを今回切り替わったPanelの先頭テキスト項目からスタート
                this.ActiveControl = this.focusCtrls[(int)panelId];
                this.ActiveControl.Focus();

                // When the first control is a grid, the cell in row 0 is selected: column 0 if it
                // is visible, otherwise column 1.
                if (this.ActiveControl is DataGridView)
                {
                    DataGridView dgv = (DataGridView)this.ActiveControl;

                    // 1列目にFocus
                    if (dgv.Columns[0].Visible)
                    {
                        dgv.CurrentCell = dgv[0, 0];
                    }
                    else
                    {
                        dgv.CurrentCell = dgv[1, 0];
                    }
                    dgv.CurrentCell.Selected = true;
                }
            }
            catch
            {
                // 処理は空
            }
            finally
            {
                // Pairs with the SuspendLayout at the top, so layout resumes even when a step
                // throws.
                this.ResumeLayout();
            }

            // Always true; callers cannot tell from the result whether the switch failed.
            return true;
        }
        #endregion パネル制御系

        #region パネル毎固有処理

        /// <summary>
        /// パネル制御で値をセットした後に追加で描く処理を入れる
        /// </summary>
        private void AfterLoadPanel()
        {
            // Every case is empty for now, so calling this after a page change has no effect.
            switch (lstSinario[_ActiveIndex])
            {
                case Page.TOP:
                    break;

                case Page.COPY_SELECT:
                    break;

                case Page.COPY_EDIT:
                    break;

                case Page.COPY_EXE:
                    break;

                // 移転実行はイベントで制御しているので処理無し
                case Page.MOVE_EXE:
                    break;

                // 入替実行はイベントで制御しているので処理無し
                case Page.SWAP_EXE:
                    break;
            }
        }
        #endregion パネル毎固有処理

        #region ToolTip
        /// <summary>
        /// ToolTipの内容を文字列にして返却
        /// </summary>
        /// <param name="target">文字列格納先（STN/PORT）</param>
        /// <returns>文字列内容</returns>
        private string MakeTooltip(string target)
        {
            // The text is built from an input-rule line, with the allowed characters put into
            // STR1, followed by STR3, "=" and STR5.
            StringBuilder sbText = new StringBuilder();
            try
            {
                // STN allows "0-9, *, #" and PORT allows "0-9"; any other target skips the first
                // line and returns only the STR3=STR5 part.
                if ("STN".Equals(target))
                {
                    //局番は0～9,*,#が使用できます。
                    sbText.AppendLine(StationCopy.Lng.SetStrings(StationCopy.Lng.GetResxString("STR1"), "0-9, *, #"));
                }
                else if ("PORT".Equals(target))
                {
                    //ポート番号は0～9が使用できます。
                    sbText.AppendLine(StationCopy.Lng.SetStrings(StationCopy.Lng.GetResxString("STR1"), "0-9"));
                }

                sbText.Append(StationCopy.Lng.GetResxString("STR3"));

                sbText.Append("=");

                sbText.Append(StationCopy.Lng.GetResxString("STR5"));

                return sbText.ToString();
            }
            catch
            {
                // If a resource lookup throws, an empty tooltip is returned instead.
                return string.Empty;
            }
        }

        /// <summary>
        /// ツールチップ表示の可否を返す（表示すべき内容があるかどうかの確認メソッド）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolTip1_Popup(object sender, PopupEventArgs e)
        {
            // Every tooltip popup is cancelled while the application-wide ToolTipActive setting is
            // off.
            e.Cancel = !(OPProperties.ToolTipActive);
        }

        /// <summary>
        /// ToolTip表示（局番・ポート番号の列に設定）
        /// </summary>
        /// <param name="show">表示する場合だけtrue（falseは非表示にする）</param>
        private void ShowToolTip(bool show)
        {
            if (show)
            {
                string ret;

                #region キーコピー／局間コピー共通（対象局）
                //ポート番号
                ret = MakeTooltip("PORT");
                // The copy grid's PortNum column always gets the port text; the move grid gets it
                // only in Move mode, on the column named by columnPortOrStn2.
                dgvCopyExe.Columns["PortNum"].ToolTipText = ret;
                if (exeMode == ExeMode.Move)
                {
                    dgvMove.Columns[columnPortOrStn2].ToolTipText = ret;
                }

                //局番
                ret = MakeTooltip("STN");
                // ret now holds the station text; from here on it goes to every station-number
                // column.
                dgvCopyExe.Columns["StationNum"].ToolTipText = ret;
                if (exeMode == ExeMode.Move)
                {
                    dgvMove.Columns[columnStn].ToolTipText = ret;
                }
                #endregion

                #region 入替
                if (exeMode == ExeMode.Swap)
                {
                    // Both swap columns hold station numbers, so both take the station text that
                    // is still in ret.
                    dgvSwap.Columns[columnStn].ToolTipText = ret;
                    dgvSwap.Columns[columnPortOrStn2].ToolTipText = ret;
                }
                #endregion
            }
            else
            {
                // The hide branch clears the same columns the show branch sets, with the same Move
                // and Swap conditions.
                dgvCopyExe.Columns["PortNum"].ToolTipText = String.Empty;
                if (exeMode == ExeMode.Move)
                {
                    dgvMove.Columns[columnPortOrStn2].ToolTipText = String.Empty;
                }

                dgvCopyExe.Columns["StationNum"].ToolTipText = String.Empty;
                if (exeMode == ExeMode.Move)
                {
                    dgvMove.Columns[columnStn].ToolTipText = String.Empty;
                }

                if (exeMode == ExeMode.Swap)
                {
                    dgvSwap.Columns[columnStn].ToolTipText = String.Empty;
                    dgvSwap.Columns[columnPortOrStn2].ToolTipText = String.Empty;
                }
            }
        }
        #endregion
    }
}

/*
 * Shows one big block of the phone system's speed-dial memory as a 10 x 10 grid of middle blocks,
 * and lets the user read, search, edit, clear, release and move the registrations held there.
 * Reading is a chain: the Read button resets a step index, ReadData sends one request per step,
 * and each callback saves the reply into the parent plugin and calls ReadData again until the last
 * step redraws the grid. All block and station data lives in the parent's managers, and the form
 * only keeps its grid controls, the current selection and a normal or move mode. Each write is one
 * LISTREQUEST batch sent through the parent, whose callback updates the cached data, unlocks the
 * parent and redraws.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using System.Drawing;
using System.Windows.Forms;
using NORREVO;
using NORREVO.Common;
using NORREVO.Common.Controls;
using Message = NORREVO.Common.Message;
using Help = NORREVO.Common.Help;

namespace MAT.Application
{
    #region FormMemoryAllocation
    /// <summary>
    /// Grid cell (i, j) is the middle block whose key is row digit i followed by column digit j, so
    /// row 3 column 7 is "37". The panel, label and picture arrays all use that indexing and are
    /// filled once by InitControl on load. Only the selection list, the mode and the stored source
    /// block persist between events; every other value is fetched from the parent's managers each
    /// time it is needed.
    /// </summary>
    public class FormMemoryAllocation : Form
    {
        #region Constant

        /// <summary>
        /// 読込処理最大
        /// </summary>
        private const int READ_MAX_INDEX = 4;

        #endregion

        #region Variable

        /// <summary>
        /// メモリエリア配置表（Panel）
        /// </summary>
        private TableLayoutPanel[,] tlpPnlArea = new TableLayoutPanel[10, 10];

        /// <summary>
        /// メモリエリア配置表（Label）
        /// </summary>
        private Label[,] lblArea = new Label[10, 10];

        /// <summary>
        /// メモリエリア配置表（PictureBox）
        /// </summary>
        private PictureBox[,] picUsedArea = new PictureBox[10, 10];

        /// <summary>
        /// クリックメモリエリアリスト
        /// </summary>
        private List<TableLayoutPanel> selectPanelList
            = new List<TableLayoutPanel>();

        /// <summary>
        /// 親画面
        /// </summary>
        private SpeedDialPlugin parent;

        /// <summary>
        /// 読込処理インデックス
        /// </summary>
        private int readIndex;

        /// <summary>
        /// 読込済みフラグ
        /// </summary>
        private bool readed;

        /// <summary>
        /// 移動モード（通常時は、非デフォルトエリアを使用し、移動時は、新規メモリと旧メモリを使用する）
        /// </summary>
        private Mode mode;

        /// <summary>
        /// 移動モード時の選択大ブロック
        /// </summary>
        private string selectBigBlock;

        /// <summary>
        /// 移動モード時の選択中ブロック
        /// </summary>
        private string selectMiddleBlock;

        #endregion

        #region InitializeComponent
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblBigBlock;
        /// <summary>
        /// Lists big blocks "00" to "19" as built by InitControl. Its text is the big block key for
        /// every grid lookup, and the grid shows a new choice only after RefreshScreen runs.
        /// </summary>
        private System.Windows.Forms.ComboBox cboBigBlock;
        /// <summary>
        /// Starts checked. When checked, RefreshScreen gives each cell an image chosen by its used
        /// count; when unchecked, the images are hidden.
        /// </summary>
        private System.Windows.Forms.CheckBox chkStoredNo;
        /// <summary>
        /// Turns on a view where cell clicks are ignored, context menus are removed and cells are
        /// coloured red by RefreshScreen's own rule. Its handler also forces chkStoredNo on and
        /// disables searching.
        /// </summary>
        private System.Windows.Forms.CheckBox chkUnAllocateBlock;
        /// <summary>
        /// Holds the search controls. The final read step enables it, and it is disabled while the
        /// unallocated-block view is on.
        /// </summary>
        private System.Windows.Forms.GroupBox grpSearch;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.Label lblStationNo;
        /// <summary>
        /// Takes the number to search for. Its key handlers admit only dial characters, and Enter
        /// runs the search directly.
        /// </summary>
        private System.Windows.Forms.TextBox txtStationNo;
        private System.Windows.Forms.RadioButton optOneTouch;
        private System.Windows.Forms.RadioButton optStation;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.ToolTip toolTip;
        /// <summary>
        /// Shows, read-only, the kind of the chosen big block as text derived from the parent's big
        /// block kind list.
        /// </summary>
        private System.Windows.Forms.TextBox txtBigBlockUsed;
        private System.Windows.Forms.Label lblRowHeder10;
        private System.Windows.Forms.Label lblRowHeder09;
        private System.Windows.Forms.Label lblRowHeder08;
        private System.Windows.Forms.Label lblRowHeder07;
        private System.Windows.Forms.Label lblRowHeder06;
        private System.Windows.Forms.Label lblRowHeder05;
        private System.Windows.Forms.Label lblRowHeder04;
        private System.Windows.Forms.Label lblRowHeder03;
        private System.Windows.Forms.Label lblRowHeder02;
        private System.Windows.Forms.Label lblColRowHeder;
        private System.Windows.Forms.Label lblColHeder01;
        private System.Windows.Forms.Label lblColHeder02;
        private System.Windows.Forms.Label lblColHeder03;
        private System.Windows.Forms.Label lblColHeder04;
        private System.Windows.Forms.Label lblColHeder05;
        private System.Windows.Forms.Label lblColHeder06;
        private System.Windows.Forms.Label lblColHeder07;
        private System.Windows.Forms.Label lblColHeder08;
        private System.Windows.Forms.Label lblColHeder09;
        private System.Windows.Forms.Label lblColHeder10;
        private System.Windows.Forms.Label lblRowHeder01;
        /// <summary>
        /// The outer grid reserves row 0 and column 0 for header labels, so middle block (i, j)
        /// sits at column j + 1, row i + 1.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tlpMemoryArea;
        /// <summary>
        /// Starts the multi-step read from the connected system through btnRead_Click.
        /// </summary>
        private NORREVO.Common.Controls.ButtonEx btnRead;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here. The grid panels built in InitControl
            // are children of tlpMemoryArea, so they are disposed together with the form's
            // controls in base.Dispose.
            if(disposing && (components != null))
            {
                // The container owns the tooltip created in InitializeComponent.
                components.Dispose();
            }
            // Base disposal must still run when disposing is false, so it sits outside the check.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMemoryAllocation));
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblBigBlock = new System.Windows.Forms.Label();
            this.cboBigBlock = new System.Windows.Forms.ComboBox();
            this.chkStoredNo = new System.Windows.Forms.CheckBox();
            this.chkUnAllocateBlock = new System.Windows.Forms.CheckBox();
            this.grpSearch = new System.Windows.Forms.GroupBox();
            this.btnSearch = new System.Windows.Forms.Button();
            this.lblStationNo = new System.Windows.Forms.Label();
            this.txtStationNo = new System.Windows.Forms.TextBox();
            this.optOneTouch = new System.Windows.Forms.RadioButton();
            this.optStation = new System.Windows.Forms.RadioButton();
            this.btnClose = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.btnRead = new NORREVO.Common.Controls.ButtonEx();
            this.txtBigBlockUsed = new System.Windows.Forms.TextBox();
            this.lblRowHeder10 = new System.Windows.Forms.Label();
            this.lblRowHeder09 = new System.Windows.Forms.Label();
            this.lblRowHeder08 = new System.Windows.Forms.Label();
            this.lblRowHeder07 = new System.Windows.Forms.Label();
            this.lblRowHeder06 = new System.Windows.Forms.Label();
            this.lblRowHeder05 = new System.Windows.Forms.Label();
            this.lblRowHeder04 = new System.Windows.Forms.Label();
            this.lblRowHeder03 = new System.Windows.Forms.Label();
            this.lblRowHeder02 = new System.Windows.Forms.Label();
            this.lblColRowHeder = new System.Windows.Forms.Label();
            this.lblColHeder01 = new System.Windows.Forms.Label();
            this.lblColHeder02 = new System.Windows.Forms.Label();
            this.lblColHeder03 = new System.Windows.Forms.Label();
            this.lblColHeder04 = new System.Windows.Forms.Label();
            this.lblColHeder05 = new System.Windows.Forms.Label();
            this.lblColHeder06 = new System.Windows.Forms.Label();
            this.lblColHeder07 = new System.Windows.Forms.Label();
            this.lblColHeder08 = new System.Windows.Forms.Label();
            this.lblColHeder09 = new System.Windows.Forms.Label();
            this.lblColHeder10 = new System.Windows.Forms.Label();
            this.lblRowHeder01 = new System.Windows.Forms.Label();
            this.tlpMemoryArea = new System.Windows.Forms.TableLayoutPanel();
            this.grpSearch.SuspendLayout();
            this.tlpMemoryArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.Name = "lblTitle";
            // 
            // lblBigBlock
            // 
            resources.ApplyResources(this.lblBigBlock, "lblBigBlock");
            this.lblBigBlock.Name = "lblBigBlock";
            // 
            // cboBigBlock
            // 
            this.cboBigBlock.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBigBlock.FormattingEnabled = true;
            resources.ApplyResources(this.cboBigBlock, "cboBigBlock");
            this.cboBigBlock.Name = "cboBigBlock";
            this.cboBigBlock.SelectionChangeCommitted += new System.EventHandler(this.cboBigBlock_SelectionChangeCommitted);
            // 
            // chkStoredNo
            // 
            resources.ApplyResources(this.chkStoredNo, "chkStoredNo");
            this.chkStoredNo.Checked = true;
            this.chkStoredNo.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkStoredNo.Name = "chkStoredNo";
            this.chkStoredNo.UseVisualStyleBackColor = true;
            this.chkStoredNo.CheckedChanged += new System.EventHandler(this.chkStoredNo_CheckedChanged);
            // 
            // chkUnAllocateBlock
            // 
            resources.ApplyResources(this.chkUnAllocateBlock, "chkUnAllocateBlock");
            this.chkUnAllocateBlock.Name = "chkUnAllocateBlock";
            this.chkUnAllocateBlock.UseVisualStyleBackColor = true;
            this.chkUnAllocateBlock.CheckedChanged += new System.EventHandler(this.chkUnAllocateBlock_CheckedChanged);
            // 
            // grpSearch
            // 
            this.grpSearch.Controls.Add(this.btnSearch);
            this.grpSearch.Controls.Add(this.lblStationNo);
            this.grpSearch.Controls.Add(this.txtStationNo);
            this.grpSearch.Controls.Add(this.optOneTouch);
            this.grpSearch.Controls.Add(this.optStation);
            resources.ApplyResources(this.grpSearch, "grpSearch");
            this.grpSearch.Name = "grpSearch";
            this.grpSearch.TabStop = false;
            // 
            // btnSearch
            // 
            resources.ApplyResources(this.btnSearch, "btnSearch");
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // lblStationNo
            // 
            resources.ApplyResources(this.lblStationNo, "lblStationNo");
            this.lblStationNo.Name = "lblStationNo";
            // 
            // txtStationNo
            // 
            this.txtStationNo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.txtStationNo, "txtStationNo");
            this.txtStationNo.Name = "txtStationNo";
            this.txtStationNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtStationNo_KeyDown);
            this.txtStationNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtStationNo_KeyPress);
            // 
            // optOneTouch
            // 
            resources.ApplyResources(this.optOneTouch, "optOneTouch");
            this.optOneTouch.Name = "optOneTouch";
            this.optOneTouch.TabStop = true;
            this.optOneTouch.UseVisualStyleBackColor = true;
            // 
            // optStation
            // 
            resources.ApplyResources(this.optStation, "optStation");
            this.optStation.Checked = true;
            this.optStation.Name = "optStation";
            this.optStation.TabStop = true;
            this.optStation.UseVisualStyleBackColor = true;
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // toolTip
            // 
            this.toolTip.IsBalloon = true;
            // 
            // btnRead
            // 
            this.btnRead.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btnRead, "btnRead");
            this.btnRead.Name = "btnRead";
            this.toolTip.SetToolTip(this.btnRead, resources.GetString("btnRead.ToolTip"));
            this.btnRead.UseVisualStyleBackColor = true;
            this.btnRead.Click += new System.EventHandler(this.btnRead_Click);
            // 
            // txtBigBlockUsed
            // 
            this.txtBigBlockUsed.BackColor = System.Drawing.SystemColors.Control;
            this.txtBigBlockUsed.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.txtBigBlockUsed, "txtBigBlockUsed");
            this.txtBigBlockUsed.Name = "txtBigBlockUsed";
            this.txtBigBlockUsed.ReadOnly = true;
            // 
            // lblRowHeder10
            // 
            resources.ApplyResources(this.lblRowHeder10, "lblRowHeder10");
            this.lblRowHeder10.Name = "lblRowHeder10";
            // 
            // lblRowHeder09
            // 
            resources.ApplyResources(this.lblRowHeder09, "lblRowHeder09");
            this.lblRowHeder09.Name = "lblRowHeder09";
            // 
            // lblRowHeder08
            // 
            resources.ApplyResources(this.lblRowHeder08, "lblRowHeder08");
            this.lblRowHeder08.Name = "lblRowHeder08";
            // 
            // lblRowHeder07
            // 
            resources.ApplyResources(this.lblRowHeder07, "lblRowHeder07");
            this.lblRowHeder07.Name = "lblRowHeder07";
            // 
            // lblRowHeder06
            // 
            resources.ApplyResources(this.lblRowHeder06, "lblRowHeder06");
            this.lblRowHeder06.Name = "lblRowHeder06";
            // 
            // lblRowHeder05
            // 
            resources.ApplyResources(this.lblRowHeder05, "lblRowHeder05");
            this.lblRowHeder05.Name = "lblRowHeder05";
            // 
            // lblRowHeder04
            // 
            resources.ApplyResources(this.lblRowHeder04, "lblRowHeder04");
            this.lblRowHeder04.Name = "lblRowHeder04";
            // 
            // lblRowHeder03
            // 
            resources.ApplyResources(this.lblRowHeder03, "lblRowHeder03");
            this.lblRowHeder03.Name = "lblRowHeder03";
            // 
            // lblRowHeder02
            // 
            resources.ApplyResources(this.lblRowHeder02, "lblRowHeder02");
            this.lblRowHeder02.Name = "lblRowHeder02";
            // 
            // lblColRowHeder
            // 
            resources.ApplyResources(this.lblColRowHeder, "lblColRowHeder");
            this.lblColRowHeder.Name = "lblColRowHeder";
            // 
            // lblColHeder01
            // 
            resources.ApplyResources(this.lblColHeder01, "lblColHeder01");
            this.lblColHeder01.Name = "lblColHeder01";
            // 
            // lblColHeder02
            // 
            resources.ApplyResources(this.lblColHeder02, "lblColHeder02");
            this.lblColHeder02.Name = "lblColHeder02";
            // 
            // lblColHeder03
            // 
            resources.ApplyResources(this.lblColHeder03, "lblColHeder03");
            this.lblColHeder03.Name = "lblColHeder03";
            // 
            // lblColHeder04
            // 
            resources.ApplyResources(this.lblColHeder04, "lblColHeder04");
            this.lblColHeder04.Name = "lblColHeder04";
            // 
            // lblColHeder05
            // 
            resources.ApplyResources(this.lblColHeder05, "lblColHeder05");
            this.lblColHeder05.Name = "lblColHeder05";
            // 
            // lblColHeder06
            // 
            resources.ApplyResources(this.lblColHeder06, "lblColHeder06");
            this.lblColHeder06.Name = "lblColHeder06";
            // 
            // lblColHeder07
            // 
            resources.ApplyResources(this.lblColHeder07, "lblColHeder07");
            this.lblColHeder07.Name = "lblColHeder07";
            // 
            // lblColHeder08
            // 
            resources.ApplyResources(this.lblColHeder08, "lblColHeder08");
            this.lblColHeder08.Name = "lblColHeder08";
            // 
            // lblColHeder09
            // 
            resources.ApplyResources(this.lblColHeder09, "lblColHeder09");
            this.lblColHeder09.Name = "lblColHeder09";
            // 
            // lblColHeder10
            // 
            resources.ApplyResources(this.lblColHeder10, "lblColHeder10");
            this.lblColHeder10.Name = "lblColHeder10";
            // 
            // lblRowHeder01
            // 
            resources.ApplyResources(this.lblRowHeder01, "lblRowHeder01");
            this.lblRowHeder01.Name = "lblRowHeder01";
            // 
            // tlpMemoryArea
            // 
            resources.ApplyResources(this.tlpMemoryArea, "tlpMemoryArea");
            // Mono cannot apply the LayoutSettings resource, so the styles are set here: the header
            // column and row fixed, the 10 x 10 middle blocks sharing the rest.
            for (int i = 0; i < 11; i++)
            {
                this.tlpMemoryArea.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(i == 0 ? System.Windows.Forms.SizeType.Absolute : System.Windows.Forms.SizeType.Percent, i == 0 ? 40F : 10F));
                this.tlpMemoryArea.RowStyles.Add(new System.Windows.Forms.RowStyle(i == 0 ? System.Windows.Forms.SizeType.Absolute : System.Windows.Forms.SizeType.Percent, i == 0 ? 20F : 10F));
            }
            this.tlpMemoryArea.Controls.Add(this.lblRowHeder01, 0, 1);
            this.tlpMemoryArea.Controls.Add(this.lblColHeder10, 10, 0);
            this.tlpMemoryArea.Controls.Add(this.lblColHeder09, 9, 0);
            this.tlpMemoryArea.Controls.Add(this.lblColHeder08, 8, 0);
            this.tlpMemoryArea.Controls.Add(this.lblColHeder07, 7, 0);
            this.tlpMemoryArea.Controls.Add(this.lblColHeder06, 6, 0);
            this.tlpMemoryArea.Controls.Add(this.lblColHeder05, 5, 0);
            this.tlpMemoryArea.Controls.Add(this.lblColHeder04, 4, 0);
            this.tlpMemoryArea.Controls.Add(this.lblColHeder03, 3, 0);
            this.tlpMemoryArea.Controls.Add(this.lblColHeder02, 2, 0);
            this.tlpMemoryArea.Controls.Add(this.lblColHeder01, 1, 0);
            this.tlpMemoryArea.Controls.Add(this.lblColRowHeder, 0, 0);
            this.tlpMemoryArea.Controls.Add(this.lblRowHeder02, 0, 2);
            this.tlpMemoryArea.Controls.Add(this.lblRowHeder03, 0, 3);
            this.tlpMemoryArea.Controls.Add(this.lblRowHeder04, 0, 4);
            this.tlpMemoryArea.Controls.Add(this.lblRowHeder05, 0, 5);
            this.tlpMemoryArea.Controls.Add(this.lblRowHeder06, 0, 6);
            this.tlpMemoryArea.Controls.Add(this.lblRowHeder07, 0, 7);
            this.tlpMemoryArea.Controls.Add(this.lblRowHeder08, 0, 8);
            this.tlpMemoryArea.Controls.Add(this.lblRowHeder09, 0, 9);
            this.tlpMemoryArea.Controls.Add(this.lblRowHeder10, 0, 10);
            this.tlpMemoryArea.Name = "tlpMemoryArea";
            // 
            // FormMemoryAllocation
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnRead);
            this.Controls.Add(this.txtBigBlockUsed);
            this.Controls.Add(this.grpSearch);
            this.Controls.Add(this.chkUnAllocateBlock);
            this.Controls.Add(this.chkStoredNo);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.cboBigBlock);
            this.Controls.Add(this.lblBigBlock);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.tlpMemoryArea);
            this.KeyPreview = true;
            this.Name = "FormMemoryAllocation";
            this.Load += new System.EventHandler(this.FormMemoryAllocation_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormMemoryAllocation_KeyDown);
            this.grpSearch.ResumeLayout(false);
            this.grpSearch.PerformLayout();
            this.tlpMemoryArea.ResumeLayout(false);
            this.tlpMemoryArea.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Constructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="parent">親画面</param>
        public FormMemoryAllocation(SpeedDialPlugin parent)
        {
            // The designer controls must exist before the parent is stored and before the Load
            // event builds the grid that depends on them.
            InitializeComponent();
            // Every manager, request method, flag and message lookup used by this form is reached
            // through this reference, and later handlers use it without checking it.
            this.parent = parent;
        }

        /// <summary>
        /// フォームロード
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">実行引数</param>
        private void FormMemoryAllocation_Load(object sender, EventArgs e)
        {
            // Building the grid on Load puts all 100 cells in place before any handler can reach
            // them. No data is requested until the Read button is pressed.
            InitControl();
        }

        #endregion

        #region Button Event

        /// <summary>
        /// 最新の内容に更新ボタンクリック
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">実行引数</param>
        private void btnRead_Click(object sender, EventArgs e)
        {
            // An empty connected account means there is no connection, so the read is refused with
            // the E031 warning before anything is locked.
            if (OPProperties.ConnectAccount.Length == 0)
            {
                MessageBox.Show(Message.GetMessage("E031"),
                    parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The parent stays locked until the chain ends, either in ReadData's final step or in
            // a callback that reports a failure or a cancel.
            parent.LockControls(true, this);
            // Resetting the step index restarts the chain at step 0, even if an earlier read
            // stopped partway through.
            readIndex = 0;
            // Only the first pending request is sent here; the callbacks run the remaining steps.
            ReadData();
        }

        /// <summary>
        /// 閉じるボタンクリック
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">実行引数</param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // Closing sends nothing, because every change made through this form was sent at the
            // moment it was made.
            this.Close();
        }

        /// <summary>
        /// 大ブロック選択変更
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">実行引数</param>
        private void cboBigBlock_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // A status of 1 or 2 means enough has been read to draw the grid. At status 0 the
            // combo text changes but the grid keeps its previous drawing.
            if (ReadStatus() != 0)
            {
                RefreshScreen();
            }
        }

        /// <summary>
        /// 保存済番号チェックボックスチェック状態変更
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">実行引数</param>
        private void chkStoredNo_CheckedChanged(object sender, EventArgs e)
        {
            // The used-count images need data that exists only after a complete read, so the grid
            // is redrawn only at status 2.
            if (ReadStatus() != 2)
            {
                return;
            }
            RefreshScreen();
        }

        /// <summary>
        /// 未構成を表示するチェックボックスチェック状態変更
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">実行引数</param>
        private void chkUnAllocateBlock_CheckedChanged(object sender, EventArgs e)
        {
            // This view's colouring and menus also depend on a complete read, so nothing changes
            // below status 2.
            if (ReadStatus() != 2)
            {
                return;
            }
            // Turning the view on forces the stored count on and disables searching. Turning it
            // off re-enables searching but leaves chkStoredNo as it is.
            if (chkUnAllocateBlock.Checked)
            {
                //保存済台数が表示されていない場合は強制的に表示するように修正
                chkStoredNo.Checked = true;
                grpSearch.Enabled = false;
            }
            else
            {
                grpSearch.Enabled = true;
            }
            // The redraw applies the colouring and context-menu rules of whichever view is now
            // chosen.
            RefreshScreen();
        }

        #endregion

        #region Event

        /// <summary>
        /// メモリエリア配置表のLabel部分のマウスダウンイベント
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">実行引数</param>
        private void LblArea_MouseDown(object sender, MouseEventArgs e)
        {
            // In the unallocated-block view, a press neither selects a cell nor starts a drag.
            if (chkUnAllocateBlock.Checked)
            {
                return;
            }
            // Each label sits inside a cell panel, and the panel's Tag holds the two-digit middle
            // block key.
            Label lbl = (Label)sender;
            TableLayoutPanel tlp = (TableLayoutPanel)lbl.Parent;
            // Selection happens first, so a press that goes on to start a drag still highlights
            // the whole range of the pressed block.
            ClickPanel(tlp);
            // Only a single left press can start a drag. The second press of a double-click has
            // Clicks equal to 2 and is left to the double-click handler.
            if (e.Clicks == 1 && e.Button == MouseButtons.Left)
            {
                string middleBlock = (string)tlp.Tag;
                bool allocated
                    = parent.memoryBlockManager.GetMiddleBlockAllocated(cboBigBlock.Text, middleBlock);
                // A drag starts only from an allocated block whose service kind is not -1. The
                // payload is the source middle block string, which DragEnter and DragDrop read
                // back.
                if (allocated
                    && parent.memoryBlockManager.GetMiddleBlockServiceKind(cboBigBlock.Text, middleBlock) != -1)
                {
                    // DoDragDrop does not return until the drag ends, so any DragDrop handling
                    // runs while this call is still active.
                    lbl.DoDragDrop(middleBlock, DragDropEffects.Move);
                }
            }
        }

        /// <summary>
        /// メモリエリア配置表のLabel部分のドロップイベント
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">実行引数</param>
        private void LblArea_DragDrop(object sender, DragEventArgs e)
        {
            // The source is recorded in the same fields that ChangeMoveMode sets, because
            // MoveMemoryArea reads the source from them; these assignments must come before the
            // call.
            selectBigBlock = cboBigBlock.Text;
            selectMiddleBlock = (string)e.Data.GetData(typeof(string));

            Label lbl = (Label)sender;
            TableLayoutPanel tlp = (TableLayoutPanel)lbl.Parent;
            string middleBlock = (string)tlp.Tag;
            // MoveMemoryArea checks the target again and asks for confirmation before anything is
            // sent.
            MoveMemoryArea(selectBigBlock, middleBlock);
        }

        /// <summary>
        /// メモリエリア配置表のLabel部分のドラックエンターイベント
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">実行引数</param>
        private void LblArea_DragEnter(object sender, DragEventArgs e)
        {
            // Only string payloads, which is what LblArea_MouseDown produces, may be dropped on a
            // cell.
            if (!e.Data.GetDataPresent(typeof(string)))
            {
                e.Effect = DragDropEffects.None;
                return;
            }
            string bigBlock = cboBigBlock.Text;
            string middleBlock = (string)e.Data.GetData(typeof(string));
            string blockStart;
            int blockCnt;
            // The source block's range supplies its start and block count. An empty start means
            // the source has no used range, so the drop is refused.
            parent.memoryBlockManager.GetMiddleBlockUsedRange(
                bigBlock, middleBlock, out blockStart, out blockCnt);
            if (blockStart != "")
            {
                Label lbl = (Label)sender;
                TableLayoutPanel tlp = (TableLayoutPanel)lbl.Parent;
                string toMiddleBlock = (string)tlp.Tag;
                // The target accepts the drop only if it and the following blockCnt - 1 middle
                // blocks are within 00 to 99 and unallocated, as IsMove checks.
                if (IsMove(bigBlock, toMiddleBlock, blockCnt))
                {
                    e.Effect = DragDropEffects.Move;
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }
                return;
            }
            e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// メモリエリア配置表のLabel部分のダブルクリックイベント
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">実行引数</param>
        private void LblArea_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Before the first complete read there is nothing to edit, so double-clicks are
            // ignored.
            if (!readed)
            {
                return;
            }
            Label lbl = (Label)sender;
            TableLayoutPanel tlp = (TableLayoutPanel)lbl.Parent;
            // DoubleClickPanel asks the parent whether the page may change before it opens the
            // edit page.
            DoubleClickPanel(tlp);
        }

        /// <summary>
        /// メモリエリア配置表のPictureBox部分のクリックイベント
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">実行引数</param>
        private void PicUsedArea_Click(object sender, EventArgs e)
        {
            // Same rule as the label: the unallocated-block view ignores clicks.
            if (chkUnAllocateBlock.Checked)
            {
                return;
            }
            // The picture box's parent is the cell panel whose Tag names the middle block.
            PictureBox pic = (PictureBox)sender;
            TableLayoutPanel tlp = (TableLayoutPanel)pic.Parent;
            // A click on the image selects the same range as a click on the label or the panel.
            ClickPanel(tlp);
        }

        /// <summary>
        /// メモリエリア配置表のPictureBox部分のダブルクリックイベント
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">実行引数</param>
        private void PicUsedAreaArea_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Double-clicks do nothing until a read has completed.
            if (!readed)
            {
                return;
            }
            PictureBox pic = (PictureBox)sender;
            TableLayoutPanel tlp = (TableLayoutPanel)pic.Parent;
            // Opens the edit page for the panel that holds this picture box.
            DoubleClickPanel(tlp);
        }

        /// <summary>
        /// メモリエリア配置表のTableLayoutPanel部分のクリックイベント
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">実行引数</param>
        private void PanelArea_Click(object sender, EventArgs e)
        {
            // Clicks on the bare panel area follow the same rule as its label and picture.
            if (chkUnAllocateBlock.Checked)
            {
                return;
            }
            TableLayoutPanel tlp = (TableLayoutPanel)sender;
            // The sender is the cell panel itself, so no parent lookup is needed.
            ClickPanel(tlp);
        }

        /// <summary>
        /// メモリエリア配置表のTableLayoutPanel部分のダブルクリックイベント
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">実行引数</param>
        private void PanelArea_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Ignored until the first full read sets readed.
            if (!readed)
            {
                return;
            }
            TableLayoutPanel tlp = (TableLayoutPanel)sender;
            // Opens the edit page for the panel that received the double-click.
            DoubleClickPanel(tlp);
        }

        /// <summary>
        /// 検索ボタンクリック
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">実行引数</param>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            // The radio buttons decide which of the parent's two lookups the search uses.
            if (optStation.Checked)
            {
                SearchStation(txtStationNo.Text, SpeedDialKind.SPEEDDIAL_STATION);
            }
            else
            {
                SearchStation(txtStationNo.Text, SpeedDialKind.ONETOUCH);
            }
        }

        /// <summary>
        /// ContextMenuStrip表示前イベント
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">実行引数</param>
        private void ContextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Opening a cell's menu first selects that cell's range, so the menu acts on what is
            // highlighted. SourceControl is the panel because SetContextMenu attaches menus to
            // panels.
            ContextMenuStrip cms = (ContextMenuStrip)sender;
            ClickPanel((TableLayoutPanel)cms.SourceControl);
        }

        /// <summary>
        /// 電話番号textBoxのKeyPressイベント
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">実行引数</param>
        private void txtStationNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Digits pass through unchanged.
            if ('0' <= e.KeyChar && e.KeyChar <= '9')
            {
                return;
            }
            // Backspace and the dial symbols * and # also pass through unchanged.
            if (e.KeyChar == (char)Keys.Back
                || e.KeyChar == '*' || e.KeyChar == '#')
            {
                return;
            }
            // An a or A is rewritten to *, and a b or B to # in the next check, so both symbols
            // can be typed as letters.
            if (e.KeyChar == 'a' || e.KeyChar == 'A')
            {
                e.KeyChar = '*';
                return;
            }
            if (e.KeyChar == 'b' || e.KeyChar == 'B')
            {
                e.KeyChar = '#';
                return;
            }
            // Any other character is swallowed by marking the key event handled.
            e.Handled = true;
        }

        /// <summary>
        /// 電話番号textBoxのキーダウンイベント
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">実行引数</param>
        private void txtStationNo_KeyDown(object sender, KeyEventArgs e)
        {
            // The sender is the station text box, so its text is what gets searched.
            TextBox txt = (TextBox)sender;
            // Enter runs the same search as the Search button.
            if (e.KeyCode == Keys.Enter)
            {
                if (optStation.Checked)
                {
                    SearchStation(txt.Text, SpeedDialKind.SPEEDDIAL_STATION);
                }
                else
                {
                    SearchStation(txt.Text, SpeedDialKind.ONETOUCH);
                }
            }
        }

        /// <summary>
        /// 右クリックメニューのクリックイベント
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">実行引数</param>
        private void ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The owning menu's Tag is the four-character key set by MakeMenu; for example "1037"
            // splits into big block "10" and middle block "37". The item's own Tag chooses the
            // action.
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            ContextMenuStrip menu = (ContextMenuStrip)item.Owner;
            string bigBlock = menu.Tag.ToString().Substring(0, 2);
            string middleBlock = menu.Tag.ToString().Substring(2, 2);
            DialogResult result;
            SubFormMemoryArea sfma;
            string station;
            int blockCnt;
            List<string> list;
            // Each case matches one item Tag assigned in MakeMenu.
            switch (item.Tag.ToString())
            {
                // The registration dialog receives the clicked block. The grid is redrawn after it
                // closes so that any new allocation appears.
                case "SpeedDial":       //短縮登録設定(登録)を開く
                    sfma = new SubFormMemoryArea(parent, SpeedDialKind.SPEEDDIAL_STATION,
                        bigBlock, middleBlock);
                    result = sfma.ShowDialog();
                        sfma.Dispose();
                    RefreshScreen();
                    break;
                // Same flow as the speed-dial case, but the dialog is opened in one-touch mode.
                case "OneTouch":        //ワンタッチ設定を開く
                    sfma = new SubFormMemoryArea(parent, SpeedDialKind.ONETOUCH,
                        bigBlock, middleBlock);
                    result = sfma.ShowDialog();
                    sfma.Dispose();
                    RefreshScreen();
                    break;
                // The edit page opens only if the parent allows the page to change.
                case "Edit":            //登録データ詳細画面を開く
                    if (parent.IsPageChange())
                    {
                        EditBlockData(bigBlock, middleBlock);
                    }
                    break;
                // Clearing writes to the connected system, so it needs a connection and a Yes
                // answer; No and Cancel both leave the block untouched.
                case "Clear":           //ブロックデータを消去
                    if (OPProperties.ConnectAccount.Length == 0)
                    {
                        MessageBox.Show(Message.GetMessage("E031"),
                            parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    result = MessageBox.Show(SpeedDialPlugin.GetLocalMsg("MSG002"),
                        parent.Text, MessageBoxButtons.YesNoCancel,
                        MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    if (result == DialogResult.Yes)
                    {
                        ClearMiddleBlockData(bigBlock, middleBlock);
                    }
                    break;
                // The change dialog gets the block's start, block count and station list. A
                // service kind of 0 selects the speed-dial variant, and any other kind selects
                // one-touch.
                case "Change":          //登録データ変更画面を開く
                    parent.memoryBlockManager.GetMiddleBlockUsedRange(
                        bigBlock, middleBlock, out station, out blockCnt);
                    list = parent.memoryBlockManager.GetMiddleBlockStationList(bigBlock, middleBlock);
                    SubFormMemoryArea change;
                    if (parent.memoryBlockManager.GetMiddleBlockServiceKind(bigBlock, middleBlock) == 0)
                    {
                        change = new SubFormMemoryArea(parent, SpeedDialKind.SPEEDDIAL_STATION, bigBlock, station, blockCnt, list);
                    }
                    else
                    {
                        change = new SubFormMemoryArea(parent, SpeedDialKind.ONETOUCH, bigBlock, station, blockCnt, list);
                    }
                    result = change.ShowDialog();
                    change.Dispose();
                    RefreshScreen();
                    break;
                // Move mode only records the source and rebuilds the menus. Nothing is sent until
                // a target is chosen through ThisMove or a drop.
                case "Move":            //移動モード開始
                    ChangeMoveMode(bigBlock, middleBlock);
                    break;
                // Releasing also writes to the system, so it has the same connection check and Yes
                // confirmation as clearing.
                case "Release":         //登録データ登録解除
                    if (OPProperties.ConnectAccount.Length == 0)
                    {
                        MessageBox.Show(Message.GetMessage("E031"),
                            parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    result = MessageBox.Show(SpeedDialPlugin.GetLocalMsg("MSG003"),
                        parent.Text, MessageBoxButtons.YesNoCancel,
                        MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    if (result == DialogResult.Yes)
                    {
                        ReleaseMemoryArea(bigBlock, middleBlock);
                    }
                    break;
                // The add dialog starts from the block's used range, so new stations extend the
                // existing allocation.
                case "AddStation":      //登録データ追加画面を開く
                    parent.memoryBlockManager.GetMiddleBlockUsedRange(
                        bigBlock, middleBlock, out station, out blockCnt);
                    SubFormMemoryArea sfmaAdd = new SubFormMemoryArea(parent, SpeedDialKind.SPEEDDIAL_STATION, bigBlock, station, blockCnt);
                    result = sfmaAdd.ShowDialog();
                    sfmaAdd.Dispose();
                    RefreshScreen();
                    break;
                // The source is whatever ChangeMoveMode stored; the clicked block is the target.
                case "ThisMove":        //このブロックにデータを移動
                    if (OPProperties.ConnectAccount.Length == 0)
                    {
                        MessageBox.Show(Message.GetMessage("E031"),
                            parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    MoveMemoryArea(bigBlock, middleBlock);
                    break;
                // Leaves move mode without sending anything.
                case "Cancel":          //移動モード終了
                    ChangeNormalMode();
                    break;
            }
        }

        #endregion

        #region Private Function

        /// <summary>
        /// コントロール初期化
        /// </summary>
        private void InitControl()
        {
            // Items are formatted with two digits so they match the big block keys the managers
            // use, for example 3 becomes "03".
            for (int i = 0; i < 20; i++)
            {
                cboBigBlock.Items.Add(i.ToString("d2"));
            }
            // Index 10 selects "10" as the starting big block.
            cboBigBlock.SelectedIndex = 10;

            for (int i = 0; i < 10; i++)
            {
                for (int j = 0; j < 10; j++)
                {
                    // Each cell is a one-column, two-row panel: the allocation label on top and
                    // the used-count image below, each taking half the height.
                    TableLayoutPanel pnl = new TableLayoutPanel();
                    tlpPnlArea[i, j] = pnl;
                    pnl.ColumnCount = 1;
                    pnl.ColumnStyles.Add(
                        new ColumnStyle(SizeType.Percent, 100));
                    pnl.RowCount = 2;
                    pnl.RowStyles.Add(
                        new RowStyle(SizeType.Percent, 50));
                    pnl.RowStyles.Add(
                        new RowStyle(SizeType.Percent, 50));
                    // Column j + 1 and row i + 1 skip the header column and header row.
                    tlpMemoryArea.Controls.Add(pnl, j + 1, i + 1);
                    pnl.Dock = DockStyle.Fill;
                    pnl.BackColor = SystemColors.Window;
                    pnl.Click += new EventHandler(PanelArea_Click);
                    pnl.MouseDoubleClick += new MouseEventHandler(PanelArea_MouseDoubleClick);
                    // The Tag is the row digit followed by the column digit, so i = 3, j = 7 gives
                    // "37". Both loops stop at 9, so the tag is always two characters.
                    pnl.Tag = i.ToString() + j.ToString();

                    // The label is added to the panel first, and ChangePanelColor relies on that
                    // by reading it as Controls[0].
                    Label lbl = new Label();
                    lblArea[i, j] = lbl;
                    pnl.Controls.Add(lbl, 0, 0);
                    lbl.Text = "";
                    lbl.TextAlign = ContentAlignment.MiddleCenter;
                    lbl.Dock = DockStyle.Fill;
                    lbl.Margin = new Padding(0);
                    lbl.MouseDoubleClick += new MouseEventHandler(LblArea_MouseDoubleClick);
                    lbl.MouseDown += new MouseEventHandler(LblArea_MouseDown);
                    lbl.DragEnter += new DragEventHandler(LblArea_DragEnter);
                    lbl.DragDrop += new DragEventHandler(LblArea_DragDrop);
                    // Only the label accepts drops; the picture box and the bare panel area do
                    // not.
                    lbl.AllowDrop = true;

                    // The picture box fills the lower row and shows the used-count image chosen in
                    // RefreshScreen.
                    PictureBox pic = new PictureBox();
                    picUsedArea[i, j] = pic;
                    pnl.Controls.Add(pic, 0, 1);
                    pic.Margin = new Padding(0, 2, 0, 2);
                    pic.Click += new EventHandler(PicUsedArea_Click);
                    pic.MouseDoubleClick += new MouseEventHandler(PicUsedAreaArea_MouseDoubleClick);
                }
            }
        }

        /// <summary>
        /// 画面更新
        /// </summary>
        private void RefreshScreen()
        {
            // Layout of the form, the outer grid and all 100 cells is suspended, so the many
            // property changes below cause a single layout pass when resumed.
            this.SuspendLayout();
            tlpMemoryArea.SuspendLayout();
            for (int i = 0; i < 10; i++)
            {
                for (int j = 0; j < 10; j++)
                {
                    tlpPnlArea[i, j].SuspendLayout();
                }
            }
            // The unallocated-block checkbox is enabled here once a complete read exists; this
            // method never disables it.
            if (ReadStatus() == 2)
            {
                chkUnAllocateBlock.Enabled = true;
            }
            string bigBlock = cboBigBlock.Text;
            // The big block text indexes bigBlockKindList directly, so that dictionary must
            // already contain the chosen key.
            txtBigBlockUsed.Text = SpeedDialPlugin.GetBigBlockKindString(parent.bigBlockKindList[bigBlock]);
            for (int i = 0; i < 10; i++)
            {
                for (int j = 0; j < 10; j++)
                {
                    string middleBlock = i.ToString() + j.ToString();
                    // Each cell is first reset to normal colours, which removes any earlier
                    // highlight, but selectPanelList itself is not cleared here.
                    ChangePanelColor(tlpPnlArea[i, j], 0);
                    bool allocated = parent.memoryBlockManager.GetMiddleBlockAllocated(bigBlock, middleBlock);
                    // Allocated cells show the L001 text and a coloured label, and free cells show
                    // L000 on the window colour.
                    if (allocated)
                    {
                        lblArea[i, j].Text = SpeedDialPlugin.GetLocalMsg("L001");
                        // In the unallocated-block view, allocated cells keep the plain background
                        // so that only the red cells stand out.
                        if (chkUnAllocateBlock.Checked)
                        {
                            lblArea[i, j].BackColor = SystemColors.Window;
                        }
                        else
                        {
                            lblArea[i, j].BackColor = Color.Aqua;
                        }
                    }
                    else
                    {
                        lblArea[i, j].Text = SpeedDialPlugin.GetLocalMsg("L000");
                        lblArea[i, j].BackColor = SystemColors.Window;
                    }
                    // The same tooltip is set on the label, the picture and the panel, so hovering
                    // over any part of the cell shows it.
                    string tooltipString = parent.memoryBlockManager.GetMiddleBlockTooltipString(
                        bigBlock, middleBlock);
                    toolTip.SetToolTip(lblArea[i, j], tooltipString);
                    toolTip.SetToolTip(picUsedArea[i, j], tooltipString);
                    toolTip.SetToolTip(tlpPnlArea[i, j], tooltipString);

                    PictureBox pic = picUsedArea[i, j];
                    // The resource name comes from the used count; for example, 7 gives
                    // "_07Block". GetObject returns null for a name with no resource, which leaves
                    // the picture empty.
                    if (chkStoredNo.Checked)
                    {
                        int used = parent.memoryBlockManager.GetMiddleBlockUsedCount(
                            bigBlock, middleBlock);
                        pic.Visible = true;
                        string resName = "_" + used.ToString("d2") + "Block";
                        ResourceManager cResourceManager = Properties.Resources.ResourceManager;
                        pic.Image = (Image)cResourceManager.GetObject(resName);
                    }
                    else
                    {
                        pic.Visible = false;
                    }

                    // In move mode every menu is rebuilt for choosing a target. Allocated cells
                    // get the NOMOVE menu, and free cells get MOVE only when IsMove accepts the
                    // source's block count starting there.
                    if (mode == Mode.MOVE)
                    {
                        if (parent.memoryBlockManager.GetMiddleBlockAllocated(bigBlock,
                            i.ToString() + j.ToString()))
                        {
                            SetContextMenu(i, j, MakeMenu(MemoryAreaMenuType.NOMOVE, bigBlock, i.ToString() + j.ToString()));
                        }
                        else
                        {
                            string blockStart;
                            int blockCnt;
                            // The source range is read from the stored fields, not from the cell
                            // being drawn.
                            parent.memoryBlockManager.GetMiddleBlockUsedRange(
                                selectBigBlock, selectMiddleBlock, out blockStart, out blockCnt);
                            if (IsMove(bigBlock, i.ToString() + j.ToString(), blockCnt))
                            {
                                SetContextMenu(i, j, MakeMenu(MemoryAreaMenuType.MOVE, bigBlock, i.ToString() + j.ToString()));
                            }
                            else
                            {
                                SetContextMenu(i, j, MakeMenu(MemoryAreaMenuType.NOMOVE, bigBlock, i.ToString() + j.ToString()));
                            }
                        }
                    }
                    else if (chkUnAllocateBlock.Checked)
                    {
                        // The unallocated-block view removes every context menu.
                        SetContextMenu(i, j, null);
                        // A cell turns red when it is not allocated yet has a used count above 0,
                        // and the big block's kind is 0.
                        if (!parent.memoryBlockManager.GetMiddleBlockAllocated(bigBlock, middleBlock) && parent.memoryBlockManager.GetMiddleBlockUsedCount(bigBlock, middleBlock) > 0 && (int)parent.bigBlockKindList[bigBlock] == 0)
                        {
                            ChangePanelColor(tlpPnlArea[i, j], 2);
                        }
                    }
                    else
                    {
                        // In normal mode the block manager decides which menu each cell gets.
                        MemoryAreaMenuType type = parent.memoryBlockManager.GetMiddleBlockMenuType(
                            bigBlock, middleBlock);
                        SetContextMenu(i, j, MakeMenu(type, bigBlock, middleBlock));
                    }
                }
            }
            for (int i = 0; i < 10; i++)
            {
                for (int j = 0; j < 10; j++)
                {
                    // The cell layouts resume in the same nesting order in which they were
                    // suspended.
                    tlpPnlArea[i, j].ResumeLayout();
                }
            }
            tlpMemoryArea.ResumeLayout();
            this.ResumeLayout();
        }

        /// <summary>
        /// オペレーションエリア読込可否状態取得
        /// </summary>
        /// <returns>オペレーションエリア読込可否状態(0:未読込、1:一度でも読込､２:最終データ読込)</returns>
        private int ReadStatus()
        {
            // Returns 0 unless a read has finished at least once.
            int ret = 0;
            if (readed)
            {
                // For version J and later, all four flags are needed for status 2, and this branch
                // never returns 1.
                if (OPProperties.CompareVersion("J") >= 0)
                {
                    if (parent.flagA
                        && parent.flagSLV4
                        && parent.flagSLV201
                        && parent.flagDAI)
                    {
                        // 最終データ読込
                        ret = 2;
                    }
                }
                else
                {
                    // For earlier versions, three flags give status 2, and flagA with flagDAI
                    // alone gives status 1.
                    if (parent.flagA
                        && parent.flagSLV4
                        && parent.flagDAI)
                    {
                        // 最終データ読込
                        ret = 2;
                    }
                    else if (parent.flagA
                        && parent.flagDAI)
                    {
                        // 一度でも読込
                        ret = 1;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// メニュー作成
        /// </summary>
        /// <param name="menuType">メニュータイプ</param>
        /// <param name="bigBlock">大ブロック</param>
        /// <param name="middleBlock">中ブロック</param>
        /// <returns>作成済みメニュー</returns>
        private ContextMenuStrip MakeMenu(MemoryAreaMenuType menuType, string bigBlock, string middleBlock)
        {
            // A new menu is built on every call and replaces the cell's previous menu through
            // SetContextMenu.
            ContextMenuStrip menu = new ContextMenuStrip();
            // The Tag combines the two keys into one string, for example "10" + "37" = "1037",
            // which ToolStripMenuItem_Click splits again.
            menu.Tag = bigBlock + middleBlock;
            // The Opening handler selects the cell's range before the menu appears.
            menu.Opening += new System.ComponentModel.CancelEventHandler(ContextMenuStrip_Opening);

            // 短縮登録サブメニュー作成
            ToolStripMenuItem stationMenu = new ToolStripMenuItem();
            // All ten items are created on every call, but only the subset chosen by menuType is
            // added, and the texts come from the plugin's localized messages.
            stationMenu.Text = SpeedDialPlugin.GetLocalMsg("MENU00");
            stationMenu.Tag = "SpeedDial";
            stationMenu.Click += new EventHandler(ToolStripMenuItem_Click);

            // ワンタッチ登録サブメニュー作成
            ToolStripMenuItem oneTouchMenu = new ToolStripMenuItem();
            oneTouchMenu.Text = SpeedDialPlugin.GetLocalMsg("MENU01");
            oneTouchMenu.Tag = "OneTouch";
            oneTouchMenu.Click += new EventHandler(ToolStripMenuItem_Click);

            // データ詳細サブメニュー作成
            ToolStripMenuItem editMenu = new ToolStripMenuItem();
            editMenu.Text = SpeedDialPlugin.GetLocalMsg("MENU02");
            editMenu.Tag = "Edit";
            editMenu.Click += new EventHandler(ToolStripMenuItem_Click);

            // ブロック消去サブメニュー作成
            ToolStripMenuItem clearMenu = new ToolStripMenuItem();
            clearMenu.Text = SpeedDialPlugin.GetLocalMsg("MENU03");
            clearMenu.Tag = "Clear";
            clearMenu.Click += new EventHandler(ToolStripMenuItem_Click);

            // 登録データ変更サブメニュー作成
            ToolStripMenuItem changeMenu = new ToolStripMenuItem();
            changeMenu.Text = SpeedDialPlugin.GetLocalMsg("MENU04");
            changeMenu.Tag = "Change";
            changeMenu.Click += new EventHandler(ToolStripMenuItem_Click);

            // 移動サブメニュー作成
            ToolStripMenuItem moveMenu = new ToolStripMenuItem();
            moveMenu.Text = SpeedDialPlugin.GetLocalMsg("MENU05");
            moveMenu.Tag = "Move";
            moveMenu.Click += new EventHandler(ToolStripMenuItem_Click);

            // 登録解除サブメニュー作成
            ToolStripMenuItem releaseMenu = new ToolStripMenuItem();
            releaseMenu.Text = SpeedDialPlugin.GetLocalMsg("MENU06");
            releaseMenu.Tag = "Release";
            releaseMenu.Click += new EventHandler(ToolStripMenuItem_Click);

            // 登録データ追加サブメニュー作成
            ToolStripMenuItem addMenu = new ToolStripMenuItem();
            addMenu.Text = SpeedDialPlugin.GetLocalMsg("MENU07");
            addMenu.Tag = "AddStation";
            addMenu.Click += new EventHandler(ToolStripMenuItem_Click);

            // このブロックに移動サブメニュー作成
            ToolStripMenuItem thisMenu = new ToolStripMenuItem();
            thisMenu.Text = SpeedDialPlugin.GetLocalMsg("MENU08");
            thisMenu.Tag = "ThisMove";
            thisMenu.Click += new EventHandler(ToolStripMenuItem_Click);

            // キャンセルサブメニュー作成
            ToolStripMenuItem cancelMenu = new ToolStripMenuItem();
            cancelMenu.Text = SpeedDialPlugin.GetLocalMsg("MENU09");
            cancelMenu.Tag = "Cancel";
            cancelMenu.Click += new EventHandler(ToolStripMenuItem_Click);

            // セパレータ作成
            ToolStripSeparator menuStrip1 = new ToolStripSeparator();

            //電話番号のブロックタイプが拡張モードに該当するものは、オペレーションエリアを使用しない
            if ((int)parent.bigBlockKindList[bigBlock] != 0)
            {
                // For a big block whose kind is not 0, every item that would allocate or rearrange
                // blocks is disabled, while Edit, Clear and Cancel stay enabled.
                stationMenu.Enabled = false;
                oneTouchMenu.Enabled = false;
                changeMenu.Enabled = false;
                moveMenu.Enabled = false;
                releaseMenu.Enabled = false;
                addMenu.Enabled = false;
                thisMenu.Enabled = false;
            }

            // Each menu type adds a fixed item list; the separator divides viewing items from
            // changing items.
            switch (menuType)
            {
                // A block with no registrations offers both registration kinds, plus editing and
                // clearing of its raw data.
                case MemoryAreaMenuType.BLANK:            //すべて未構成
                    menu.Items.AddRange(new ToolStripItem[] { stationMenu, oneTouchMenu, menuStrip1, editMenu, clearMenu });
                    break;
                // Only speed-dial blocks offer AddStation; the one-touch menu below is identical
                // except for that item.
                case MemoryAreaMenuType.SPEEDDIAL_STATION://短縮登録短縮番号ブロック
                    menu.Items.AddRange(new ToolStripItem[] { editMenu, menuStrip1, changeMenu, moveMenu, releaseMenu, addMenu });
                    break;
                case MemoryAreaMenuType.ONETOUCH:         //ワンタッチ短縮番号ブロック
                    menu.Items.AddRange(new ToolStripItem[] { editMenu, menuStrip1, changeMenu, moveMenu, releaseMenu });
                    break;
                // A block lying behind another block's range gets the same items as one-touch, but
                // changing, moving and releasing are disabled.
                case MemoryAreaMenuType.INVALID:          //他のブロックの後ろ（使用データ無し）
                    changeMenu.Enabled = false;
                    moveMenu.Enabled = false;
                    releaseMenu.Enabled = false;
                    menu.Items.AddRange(new ToolStripItem[] { editMenu, menuStrip1, changeMenu, moveMenu, releaseMenu});
                    break;
                // Move-mode menus hold only the target item and Cancel, and NOMOVE differs only in
                // having the target item disabled.
                case MemoryAreaMenuType.MOVE:             //移動モード移動可能
                    menu.Items.AddRange(new ToolStripItem[] { thisMenu, cancelMenu });
                    break;
                case MemoryAreaMenuType.NOMOVE:           //移動モード移動不可
                    thisMenu.Enabled = false;
                    menu.Items.AddRange(new ToolStripItem[] { thisMenu, cancelMenu });
                    break;
            }

            // A menuType not listed above gives an empty menu that still carries its tag and
            // Opening handler.
            return menu;
        }

        /// <summary>
        /// パネルの選択
        /// </summary>
        /// <param name="panel">メモリエリア配置表</param>
        private void ClickPanel(TableLayoutPanel panel)
        {
            //同じパネルをクリックしたら、状態を変更しない
            if (selectPanelList.Count == 1)
            {
                // A single selected panel is kept if the new click lands on that same panel
                // object, so re-clicking does nothing.
                TableLayoutPanel selectPanel = selectPanelList[0];
                if (selectPanel.Tag == panel.Tag)
                {
                    return;
                }
                else
                {
                    // Otherwise the old single selection is repainted in normal colours before the
                    // new range is selected.
                    ChangePanelColor(selectPanel, 0);
                }
            }
            else if (selectPanelList.Count > 1)
            {
                // A multi-cell selection is always cleared completely, even when the click lands
                // inside it, and then rebuilt from the clicked cell.
                foreach (TableLayoutPanel tlp in selectPanelList)
                {
                    ChangePanelColor(tlp, 0);
                }
            }
            selectPanelList.Clear();
            string bigBlock = cboBigBlock.Text;
            string middleBlock = (string)panel.Tag;
            string station;
            int blockCnt;
            // The clicked block's used range gives the first cell and how many middle blocks to
            // highlight.
            parent.memoryBlockManager.GetMiddleBlockUsedRange(bigBlock, middleBlock, out station, out blockCnt);
            // A count of -1 means the block has no range, so only the clicked cell is highlighted.
            if (blockCnt == -1)
            {
                ChangePanelColor(panel, 1);
                selectPanelList.Add(panel);
            }
            else
            {
                int topRow;
                int topCol;
                // The range is walked from its start cell. For example, start "38" with blockCnt 3
                // visits columns 8, 9 and 10, and column 10 wraps to row 4 column 0, giving 38, 39
                // and 40.
                for (int i = 0; i < blockCnt; i++)
                {
                    // Row and column are re-parsed from the start key on every pass; only the
                    // column offset i changes.
                    topRow = int.Parse(station.Substring(0, 1));
                    topCol = int.Parse(station.Substring(1, 1)) + i;
                    if (topCol >= 10)
                    {
                        topRow++;
                        topCol -= 10;
                    }
                    ChangePanelColor(tlpPnlArea[topRow, topCol], 1);
                    selectPanelList.Add(tlpPnlArea[topRow, topCol]);
                }
            }
        }

        /// <summary>
        /// パネルのダブルクリック
        /// </summary>
        /// <param name="panel">メモリエリア配置表</param>
        private void DoubleClickPanel(TableLayoutPanel panel)
        {
            // The parent can refuse the page change, in which case the edit page stays closed.
            if (!parent.IsPageChange())
            {
                return;
            }
            string bigBlock = cboBigBlock.Text;
            string middleBlock = (string)panel.Tag;
            // Uses the big block currently shown in the combo and the middle block from the
            // panel's Tag.
            EditBlockData(bigBlock, middleBlock);
        }

        /// <summary>
        /// パネル色変更
        /// </summary>
        /// <param name="panel">メモリエリア配置表</param>
        /// <param name="backColorType">背景色タイプ(0:通常色、1:ブロック選択中、2:長電話番号警告色)</param>
        private void ChangePanelColor(TableLayoutPanel panel, int backColorType)
        {
            // Relies on the label being the panel's first child, as InitControl adds it.
            Label lbl = (Label)panel.Controls[0];
            switch (backColorType)
            {
                // Normal colours restore the coloured label for allocated blocks, so one call
                // undoes a highlight.
                case 0:         //通常色
                    panel.BackColor = SystemColors.Window;
                    lbl.ForeColor = SystemColors.ControlText;
                    string bigBlock = cboBigBlock.Text;
                    string middleBlock = (string)panel.Tag;
                    if (parent.memoryBlockManager.GetMiddleBlockAllocated(bigBlock, middleBlock))
                    {
                        lbl.BackColor = Color.Aqua;
                    }
                    else
                    {
                        lbl.BackColor = SystemColors.Window;
                    }
                    break;
                // Selection colours the whole cell and switches the label text to the highlight
                // text colour.
                case 1:         //ブロック選択中色
                    panel.BackColor = SystemColors.Highlight;
                    lbl.BackColor = SystemColors.Highlight;
                    lbl.ForeColor = SystemColors.HighlightText;
                    break;
                // The warning colour changes only the backgrounds and leaves the label's text
                // colour unchanged.
                case 2:         //長電話番号警告色
                    panel.BackColor = Color.Red;
                    lbl.BackColor = Color.Red;
                    break;
            }
        }

        /// <summary>
        /// ContextMenuStripをセットする
        /// </summary>
        /// <param name="i">i行目</param>
        /// <param name="j">j列目</param>
        /// <param name="menu">ContextMenuStrip</param>
        private void SetContextMenu(int i, int j, ContextMenuStrip menu)
        {
            // Assigning null removes the menu, which the unallocated-block view relies on.
            tlpPnlArea[i, j].ContextMenuStrip = menu;
        }

        /// <summary>
        /// 電話番号検索
        /// </summary>
        /// <param name="station">登録番号</param>
        /// <param name="kind">サービス種別</param>
        private void SearchStation(string station, SpeedDialKind kind)
        {
            // An empty search is ignored and keeps the current selection.
            if (station == "")
            {
                return;
            }
            // The previous selection is cleared before the lookup, so a failed search leaves
            // nothing highlighted.
            if (selectPanelList.Count > 0)
            {
                //クリックメモリエリアの選択解除
                foreach (TableLayoutPanel tlp in selectPanelList)
                {
                    ChangePanelColor(tlp, 0);
                }
                selectPanelList.Clear();
            }
            string bigBlock;
            string middleBlock;
            string blockCnt;
            bool result;
            // The chosen kind picks the parent lookup, which returns the block position and count
            // as strings.
            if (kind == SpeedDialKind.SPEEDDIAL_STATION)
            {
                result = parent.stationManager.GetSpeedDialAllocation(
                    station, out bigBlock, out middleBlock, out blockCnt);
            }
            else
            {
                result = parent.stationManager.GetOneTouchAllocation(
                    station, out bigBlock, out middleBlock, out blockCnt);
            }
            if (result)
            {
                //検索したメモリエリアの選択
                if (cboBigBlock.Text != bigBlock)
                {
                    // Setting Text on the drop-down-list combo selects the matching item.
                    // SelectionChangeCommitted fires only for user changes, so the grid is redrawn
                    // explicitly here.
                    cboBigBlock.Text = bigBlock;
                    RefreshScreen();
                }

                int topRow;
                int topCol;
                // The count arrives as text and is parsed on each loop test. Cells wrap past
                // column 9 to the next row, just as in ClickPanel.
                for (int i = 0; i < int.Parse(blockCnt); i++)
                {
                    topRow = int.Parse(middleBlock.Substring(0, 1));
                    topCol = int.Parse(middleBlock.Substring(1, 1)) + i;
                    if (topCol >= 10)
                    {
                        topRow++;
                        topCol -= 10;
                    }
                    ChangePanelColor(tlpPnlArea[topRow, topCol], 1);
                    selectPanelList.Add(tlpPnlArea[topRow, topCol]);
                }
            }
            else
            {
                //未登録の番号
                string msg = string.Format(SpeedDialPlugin.GetLocalMsg("MSG001"), station);
                // The MSG001 text receives the searched number as its format argument.
                MessageBox.Show(msg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

        }

        /// <summary>
        /// 読込開始
        /// </summary>
        private void ReadData()
        {
            // retOK starts false on every call, so a step that sends nothing never stops the loop.
            bool retOK = false;
            // Each pass runs the step at readIndex. The loop ends either when a request has been
            // sent and its callback will call back in, or when the final step has run.
            while (readIndex <= READ_MAX_INDEX)
            {
                switch (readIndex)
                {
                    // Step 0 asks the parent to read speed-dial data, handing
                    // ReadStationSlvCallBack in as the continuation.
                    case 0:// 短縮登録データ読込
                        retOK = parent.ReadStationSlv(new SpeedDialPlugin.ReqestCallback(
                            ReadStationSlvCallBack));
                        break;
                    // Before version J this step sends nothing, retOK stays false, and the loop
                    // goes straight on to step 2.
                    case 1:// ワンタッチ登録データ読込（Jバージョン以降）
                        if (OPProperties.CompareVersion("J") >= 0)
                        {
                            retOK = parent.ReadOneTouchSlv(new SpeedDialPlugin.ReqestCallback(
                                ReadOneTouchSlvCallBack));
                        }
                        break;
                    case 2:// 全短縮属性読込
                        retOK = parent.ReadAllStation(new SpeedDialPlugin.ReqestCallback(
                            ReadAllStationCallBack));
                        break;
                    case 3:// 大ブロック種別読込
                        retOK = parent.ReadBigBlockKind(new SpeedDialPlugin.ReqestCallback(
                            ReadBigBlockKindCallBack));
                        break;
                    // The final step sends nothing. It marks the data as read, rebuilds the middle
                    // blocks, unlocks the parent, enables search and redraws, after which
                    // readIndex passes READ_MAX_INDEX and the loop ends.
                    case 4:// 読込終了
                        readed = true;
                        parent.memoryBlockManager.RefreshMiddlieBlock(parent.stationGroupManager);
                        parent.LockControls(false, this);
                        grpSearch.Enabled = true;
                        RefreshScreen();
                        break;
                }
                // The index advances before the loop breaks, so the callback's call to ReadData
                // resumes at the next step. A false return from a read method moves on without
                // waiting.
                readIndex++;
                if (retOK)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// 全短縮属性伝送読込コールバック
        /// </summary>
        /// <param name="resReq">応答電文</param>
        private void ReadAllStationCallBack(MAT.Cygnus.IReqIdenti resReq)
        {
            // Status 0 means continue, 1 means failure and 2 means cancelled.
            int status = 0;
            MAT.Cygnus.LISTREQUEST res = (MAT.Cygnus.LISTREQUEST)resReq;
            switch (res.ErrCode)
            {
                // 0x1000 is the only code that saves data. The save routine depends on whether the
                // connected version is before J.
                case 0x1000:
                    bool retOK;
                    if (OPProperties.CompareVersion("J") < 0)
                    {
                        retOK = parent.SaveAllStation_BeforeHVer(res);
                    }
                    else
                    {
                        retOK = parent.SaveAllStation_AfterJVer(res);
                    }
                    if (retOK)
                    {
                        // The middle-block view is rebuilt from the saved stations straight after
                        // a successful save.
                        parent.memoryBlockManager.RefreshMiddlieBlock(parent.stationGroupManager);
                    }
                    else
                    {
                        status = 1;
                    }
                    break;
                case 0x1002:    //  Cancel button has been pushed.
                    status = 2;
                    break;
                case 0x1001:    //  Data not collected.
                default:
                    status = 1;
                    break;
            }
            // Status 0 continues the chain. Any other status ends it here: the parent is unlocked
            // and E002 or M009 is shown, and readIndex stays where the chain stopped.
            if (status == 0)
            {
                ReadData();
            }
            else
            {
                parent.LockControls(false, this);
                this.Activate();
                if (status == 1)
                {
                    MessageBox.Show(Message.GetMessage("E002"),
                                parent.Text,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                }
                else if (status == 2)
                {
                    MessageBox.Show(Message.GetMessage("M009"),
                                parent.Text,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// 登録データ読み込みコールバック
        /// </summary>
        /// <param name="resReq">応答電文</param>
        private void ReadStationSlvCallBack(MAT.Cygnus.IReqIdenti resReq)
        {
            // Uses the same status scheme as ReadAllStationCallBack, with the reply's FileName
            // handed to the parent to save.
            int status = 0;
            MAT.Cygnus.SLVREQUEST res = (MAT.Cygnus.SLVREQUEST)resReq;
            switch (res.ErrCode)
            {
                case 0x1000:
                    if (!parent.SaveStationSlv(res.FileName))
                    {
                        status = 1;
                    }
                    break;
                case 0x1002:    //  Cancel button has been pushed.
                    status = 2;
                    break;
                case 0x1001:    //  Data not collected.
                default:
                    status = 1;
                    break;
            }
            if (status == 0)
            {
                ReadData();
            }
            else
            {
                parent.LockControls(false, this);
                this.Activate();
                if (status == 1)
                {
                    MessageBox.Show(Message.GetMessage("E002"),
                                parent.Text,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                }
                else if (status == 2)
                {
                    MessageBox.Show(Message.GetMessage("M009"),
                                parent.Text,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// ワンタッチ登録データ読み込みコールバック
        /// </summary>
        /// <param name="resReq">応答電文</param>
        private void ReadOneTouchSlvCallBack(MAT.Cygnus.IReqIdenti resReq)
        {
            // Only reached for version J and later, since step 1 sends nothing for earlier
            // versions.
            int status = 0;
            MAT.Cygnus.SLVREQUEST res = (MAT.Cygnus.SLVREQUEST)resReq;
            switch (res.ErrCode)
            {
                case 0x1000:
                    if (!parent.SaveOneTouchSlv(res.FileName))
                    {
                        status = 1;
                    }
                    break;
                case 0x1002:    //  Cancel button has been pushed.
                    status = 2;
                    break;
                case 0x1001:    //  Data not collected.
                default:
                    status = 1;
                    break;
            }
            if (status == 0)
            {
                ReadData();
            }
            else
            {
                parent.LockControls(false, this);
                this.Activate();
                if (status == 1)
                {
                    MessageBox.Show(Message.GetMessage("E002"),
                                parent.Text,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                }
                else if (status == 2)
                {
                    MessageBox.Show(Message.GetMessage("M009"),
                                parent.Text,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// 大ブロック種別読み込みコールバック
        /// </summary>
        /// <param name="resReq">応答電文</param>
        private void ReadBigBlockKindCallBack(MAT.Cygnus.IReqIdenti resReq)
        {
            // Saves the big block kinds that RefreshScreen and MakeMenu later index by big block.
            int status = 0;
            MAT.Cygnus.LISTREQUEST res = (MAT.Cygnus.LISTREQUEST)resReq;
            switch (res.ErrCode)
            {
                case 0x1000:
                    if (!parent.SaveBigBlockKind(res))
                    {
                        status = 1;
                    }
                    break;
                case 0x1002:    //  Cancel button has been pushed.
                    status = 2;
                    break;
                case 0x1001:    //  Data not collected.
                default:
                    status = 1;
                    break;
            }
            if (status == 0)
            {
                ReadData();
            }
            else
            {
                parent.LockControls(false, this);
                this.Activate();
                if (status == 1)
                {
                    MessageBox.Show(Message.GetMessage("E002"),
                                parent.Text,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                }
                else if (status == 2)
                {
                    MessageBox.Show(Message.GetMessage("M009"),
                                parent.Text,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// 登録データの詳細編集画面を開く
        /// </summary>
        /// <param name="bigBlock">大ブロック</param>
        /// <param name="middleBlock">中ブロック</param>
        private void EditBlockData(string bigBlock, string middleBlock)
        {
            // The used range decides whether the edit page opens on a bare block or on a
            // registration.
            string startsStation;
            int blockCnt;
            parent.memoryBlockManager.GetMiddleBlockUsedRange(
                bigBlock, middleBlock, out startsStation, out blockCnt);
            object[] param = new object[6];
            param[0] = bigBlock;
            // An unused block opens the edit page at the clicked middle block with a fixed count
            // "10", no kind and no station list.
            if (startsStation == "")
            {
                param[1] = middleBlock;
                param[2] = "10";
                param[3] = false;
                param[4] = null;
                param[5] = "";
            }
            else
            {
                param[1] = startsStation;
                // For a used block the count is ten entries per middle block, so blockCnt 3 gives
                // "30".
                param[2] = (blockCnt * 10).ToString("d2");
                // A service kind of 0 marks a speed-dial registration and sets the flag parameter
                // to true; any other kind is treated as one-touch.
                if (parent.memoryBlockManager.GetMiddleBlockServiceKind(bigBlock, middleBlock) == 0)
                {
                    param[3] = true;
                    param[4] = SpeedDialKind.SPEEDDIAL_STATION;
                }
                else
                {
                    param[3] = false;
                    param[4] = SpeedDialKind.ONETOUCH;
                }
                List<string> stationList
                    = parent.memoryBlockManager.GetMiddleBlockStationList(bigBlock, middleBlock);
                string getStation = "";
                int cnt = 0;
                // At most the first ten stations are joined with commas, for example
                // "101,102,103".
                foreach (string station in stationList)
                {
                    cnt++;
                    if (getStation == "")
                    {
                        getStation = station;
                    }
                    else
                    {
                        getStation = getStation + "," + station;
                    }
                    if (cnt == 10)
                    {
                        break;
                    }
                }
                param[5] = getStation;
            }
            // Opens the speed-dial page with these six parameters, then asks the parent to
            // activate its window.
            parent.ShowForm(SpeedDialPlugin.Page.SPEEDDIAL_STATION, param);
            parent.PCProActive();
        }

        /// <summary>
        /// メモリエリアデータ消去
        /// </summary>
        /// <param name="bigBlock">大ブロック</param>
        /// <param name="middleBlock">中ブロック</param>
        private void ClearMiddleBlockData(string bigBlock, string middleBlock)
        {
            // The parent stays locked until ClearMiddleBlockDataCallBack unlocks it.
            parent.LockControls(true, this);
            MAT.Cygnus.LISTREQUEST sndReq = new MAT.Cygnus.LISTREQUEST();
            // Each of the block's ten entries, keyed by big block, middle block and one digit (for
            // example "10370" to "10379"), gets a clearing item for commands 740, 742 and 743.
            for (int i = 0; i < 10; i++)
            {
                string station = bigBlock + middleBlock + i.ToString();
                sndReq.AddtoList(3, "740", station);
                sndReq.AddtoList(3, "742", station);
                sndReq.AddtoList(3, "743", station);
            }
            // The reply is handled in ClearMiddleBlockDataCallBack, which updates the cache and
            // unlocks the parent.
            parent.SendRequest(sndReq, new SpeedDialPlugin.ReqestCallback(ClearMiddleBlockDataCallBack));
        }

        /// <summary>
        /// メモリエリアデータ消去
        /// </summary>
        /// <param name="bigBlock">大ブロック</param>
        /// <param name="middleBlock">中ブロック</param>
        /// <param name="blockCnt">使用ブロック数</param>
        private void ClearMiddleBlockData(string bigBlock, string middleBlock, string blockCnt)
        {
            // Locks just as the single-block overload does; ReleaseMemoryAreaCallBack leaves the
            // lock to this request's callback.
            parent.LockControls(true, this);
            MAT.Cygnus.LISTREQUEST sndReq = new MAT.Cygnus.LISTREQUEST();
            // This overload clears several consecutive middle blocks. For example, big block "10",
            // middle "25" and count "2" clear keys 10250 to 10259 and 10260 to 10269.
            int cnt = int.Parse(blockCnt);
            for (int i = 0; i < cnt; i++)
            {
                // Adding i to the parsed middle block and formatting it with two digits moves to
                // the next block, so "09" plus 1 becomes "10".
                int ccMiddleBlock = int.Parse(middleBlock) + i;
                for (int j = 0; j < 10; j++)
                {
                    string station = bigBlock + ccMiddleBlock.ToString("d2") + j.ToString();
                    sndReq.AddtoList(3, "740", station);
                    sndReq.AddtoList(3, "742", station);
                    sndReq.AddtoList(3, "743", station);
                }
            }
            parent.SendRequest(sndReq, new SpeedDialPlugin.ReqestCallback(ClearMiddleBlockDataCallBack));
        }

        /// <summary>
        /// メモリエリアデータ消去コールバック
        /// </summary>
        /// <param name="resReq">応答電文</param>
        private void ClearMiddleBlockDataCallBack(MAT.Cygnus.IReqIdenti resReq)
        {
            // Uses the same status values as the read callbacks.
            int status = 0;
            MAT.Cygnus.LISTREQUEST res = (MAT.Cygnus.LISTREQUEST)resReq;
            // Each reply item is applied on its own. Code 0 blanks that entry's cached fields, and
            // any other code sets the final status, with later items overriding earlier ones.
            for (int i = 0; i < res.Count; i++)
            {
                int ersKind = res.MSGCode(i);
                switch (ersKind)
                {
                    case 0:
                        SpeedDialData data = parent.memoryBlockManager.GetBlockData(res.FD(i));
                        string cmd = res.CMD(i);
                        // 740 clears the access code and number, 742 clears the name, and 743
                        // clears all three name variants.
                        switch (cmd)
                        {
                            case "740":
                                data.AccessCode = "";
                                data.StationNo = "";
                                break;
                            case "742":
                                data.Name = "";
                                break;
                            case "743":
                                data.Kanji = "";
                                data.Simplified = "";
                                data.Traditional = "";
                                break;
                        }
                        break;
                    case 0x1002:    //  Cancel button has been pushed.
                        status = 2;
                        break;
                    default:
                        status = 1;
                        break;
                }
            }
            // One message reports the overall result after every item has been applied.
            if (status == 0)
            {
                MessageBox.Show(Message.GetMessage("M002"),
                    parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (status == 1)
            {
                MessageBox.Show(Message.GetMessage("E003"),
                    parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (status == 2)
            {
                MessageBox.Show(Message.GetMessage("M009"),
                            parent.Text,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
            }
            // The cache rebuild, unlock and redraw run whatever the status, so any clears that did
            // succeed are shown.
            parent.memoryBlockManager.RefreshMiddlieBlock(parent.stationGroupManager);
            parent.LockControls(false, this);
            RefreshScreen();
            this.Activate();
        }

        /// <summary>
        /// メモリエリア登録解除
        /// </summary>
        /// <param name="bigBlock">大ブロック</param>
        /// <param name="middleBlock">中ブロック</param>
        private void ReleaseMemoryArea(string bigBlock, string middleBlock)
        {
            // The parent stays locked until ReleaseMemoryAreaCallBack, or the clear it may chain
            // into, unlocks it.
            parent.LockControls(true, this);
            MAT.Cygnus.LISTREQUEST sndReq = new MAT.Cygnus.LISTREQUEST();
            // Every station allocated to this block gets one release item.
            List<string> list
                = parent.memoryBlockManager.GetMiddleBlockStationList(bigBlock, middleBlock);
            string addCmd;
            // A service kind of 0 sends command 73 and any other kind sends 94, and the callback
            // uses the command to choose which station list to search.
            if (parent.memoryBlockManager.GetMiddleBlockServiceKind(bigBlock, middleBlock) == 0)
            {
                addCmd = "73";
            }
            else
            {
                addCmd = "94";
            }
            foreach (string station in list)
            {
                // The station is converted with the flag true for sending; the callback converts
                // the echoed value back with false.
                sndReq.AddtoList(3, addCmd,
                    StringCheck.ChangeStationString(station, true));
            }
            parent.SendRequest(sndReq, new SpeedDialPlugin.ReqestCallback(ReleaseMemoryAreaCallBack));
        }

        /// <summary>
        /// メモリエリア登録解除コールバック
        /// </summary>
        /// <param name="resReq">応答電文</param>
        private void ReleaseMemoryAreaCallBack(MAT.Cygnus.IReqIdenti resReq)
        {
            int status = 0;
            MAT.Cygnus.LISTREQUEST res = (MAT.Cygnus.LISTREQUEST)resReq;

            // These hold the released block's position for the optional clear that may follow.
            string bigBlockStock = "";
            string middleBlockStock = "";
            string blockCntStock = "";
            for (int i = 0; i < res.Count; i++)
            {
                int ersKind = res.MSGCode(i);
                switch (ersKind)
                {
                    case 0:
                        string cmd = res.CMD(i);
                        string station = StringCheck.ChangeStationString(res.FD(i), false);
                        StationData stationData = null;
                        switch (cmd)
                        {
                            case "73":
                                stationData = parent.stationManager.GetSpeedDialStation(station);
                                break;
                            case "94":
                                stationData = parent.stationManager.GetOneTouchStation(station);
                                break;
                        }
                        // Items whose station is no longer known are skipped without changing the
                        // status.
                        if (stationData == null)
                        {
                            continue;
                        }
                        // The position is saved before it is blanked, so the following clear knows
                        // which blocks to empty. When several stations are released, the last
                        // successful one provides the values.
                        bigBlockStock = stationData.BigBlock;
                        middleBlockStock = stationData.MiddleBlock;
                        blockCntStock = stationData.MiddleBlockCount;
                        // The station leaves its group before its block fields are blanked and its
                        // kind is reset to speed dial.
                        parent.stationGroupManager.RemoveStationGroup(stationData, stationData.Kind);
                        stationData.BigBlock = "";
                        stationData.MiddleBlock = "";
                        stationData.MiddleBlockCount = "";
                        stationData.Assign = "";
                        stationData.Kind = SpeedDialKind.SPEEDDIAL_STATION;
                        break;
                    case 0x1002:    //  Cancel button has been pushed.
                        status = 2;
                        break;
                    default:
                        status = 1;
                        break;
                }
            }
            // The cache is rebuilt before any message, so the released state is already current
            // for the redraw.
            parent.memoryBlockManager.RefreshMiddlieBlock(parent.stationGroupManager);
            if (status == 0)
            {
                DialogResult result = MessageBox.Show(SpeedDialPlugin.GetLocalMsg("MSG004"),
                    parent.Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Information,
                    MessageBoxDefaultButton.Button1);
                // Yes goes straight into the three-argument clear, which keeps the parent locked
                // and unlocks in its own callback. No or Cancel ends here with M002.
                if (result == DialogResult.Yes)
                {
                    ClearMiddleBlockData(bigBlockStock, middleBlockStock, blockCntStock);
                    return;
                }
                else
                {
                    MessageBox.Show(Message.GetMessage("M002"),
                        parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    parent.LockControls(false, this);
                    RefreshScreen();
                    this.Activate();
                    return;
                }
            }
            else if (status == 1)
            {
                MessageBox.Show(Message.GetMessage("E003"),
                    parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (status == 2)
            {
                MessageBox.Show(Message.GetMessage("M009"),
                                parent.Text,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
            }
            parent.LockControls(false, this);
            RefreshScreen();
            this.Activate();
        }

        /// <summary>
        /// 移動モード開始
        /// </summary>
        /// <param name="bigBlock">大ブロック</param>
        /// <param name="middleBlock">中ブロック</param>
        private void ChangeMoveMode(string bigBlock, string middleBlock)
        {
            // Move mode changes menu building in RefreshScreen and switches the cursor to a hand
            // as a visible cue.
            mode = Mode.MOVE;
            this.Cursor = Cursors.Hand;
            // These fields are the source that MoveMemoryArea and RefreshScreen's move branch read
            // later.
            selectBigBlock = bigBlock;
            selectMiddleBlock = middleBlock;
            for (int i = 0; i < 10; i++)
            {
                for (int j = 0; j < 10; j++)
                {
                    // Uses the same rules as RefreshScreen's move branch: allocated cells are
                    // never targets, and a free cell is a target only if IsMove accepts it.
                    if (parent.memoryBlockManager.GetMiddleBlockAllocated(bigBlock,
                        i.ToString() + j.ToString()))
                    {
                        SetContextMenu(i, j, MakeMenu(MemoryAreaMenuType.NOMOVE, bigBlock, i.ToString() + j.ToString()));
                    }
                    else
                    {
                        string blockStart;
                        int blockCnt;
                        // The source range is the same for every cell; only the candidate target
                        // changes.
                        parent.memoryBlockManager.GetMiddleBlockUsedRange(
                            bigBlock, middleBlock, out blockStart, out blockCnt);
                        if (IsMove(bigBlock, i.ToString() + j.ToString(), blockCnt))
                        {
                            SetContextMenu(i, j, MakeMenu(MemoryAreaMenuType.MOVE, bigBlock, i.ToString() + j.ToString()));
                        }
                        else
                        {
                            SetContextMenu(i, j, MakeMenu(MemoryAreaMenuType.NOMOVE, bigBlock, i.ToString() + j.ToString()));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 通常モード移行
        /// </summary>
        private void ChangeNormalMode()
        {
            // Leaves move mode and rebuilds each cell's normal menu from the block manager for the
            // big block shown in the combo.
            mode = Mode.NORMAL;
            this.Cursor = Cursors.Default;
            string bigBlock = cboBigBlock.Text;
            for (int i = 0; i < 10; i++)
            {
                for (int j = 0; j < 10; j++)
                {
                    MemoryAreaMenuType type = parent.memoryBlockManager.GetMiddleBlockMenuType(
                        bigBlock, i.ToString() + j.ToString());
                    SetContextMenu(i, j, MakeMenu(type, bigBlock, i.ToString() + j.ToString()));
                }
            }
        }

        /// <summary>
        /// メモリエリア移動
        /// </summary>
        /// <param name="bigBlock">大ブロック</param>
        /// <param name="middleBlock">中ブロック</param>
        private void MoveMemoryArea(string bigBlock, string middleBlock)
        {

            // The source always comes from selectBigBlock and selectMiddleBlock; the arguments
            // give only the target.
            string station;
            int blockCnt;
            parent.memoryBlockManager.GetMiddleBlockUsedRange(
                selectBigBlock, selectMiddleBlock, out station, out blockCnt);
            // The target is checked again against the source's block count, since the grid may
            // have changed since the menus were built.
            if (!IsMove(bigBlock, middleBlock, blockCnt))
            {
                return;
            }

            DialogResult result = MessageBox.Show(SpeedDialPlugin.GetLocalMsg("MSG006"),
                    parent.Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Information,
                    MessageBoxDefaultButton.Button1);
            // Only Yes continues; No or Cancel leaves everything untouched and the form stays in
            // move mode.
            if (result != DialogResult.Yes)
            {
                return;
            }

            // The parent stays locked until MoveMemoryAreaCallBack unlocks it.
            parent.LockControls(true, this);
            MAT.Cygnus.LISTREQUEST sndReq = new MAT.Cygnus.LISTREQUEST();

            //登録データのブロック割当変更
            string setCmd;
            Dictionary<string, StationData> setStationList;
            // The source block's service kind selects both the assignment command and the station
            // dictionary to read.
            if (parent.memoryBlockManager.GetMiddleBlockServiceKind(selectBigBlock, selectMiddleBlock) == 0)
            {
                setCmd = "73";
                setStationList = parent.stationManager.SpeedDialStationList;
            }
            else
            {
                setCmd = "94";
                setStationList = parent.stationManager.OneTouchStationList;
            }
            List<string> list
                = parent.memoryBlockManager.GetMiddleBlockStationList(selectBigBlock, selectMiddleBlock);
            foreach (string setStation in list)
            {
                // Each station of the source block must be present in the chosen dictionary,
                // because the indexer throws on a missing key.
                StationData setData = setStationList[setStation];
                string cmd = setCmd;
                string fd = StringCheck.ChangeStationString(setStation, true);
                // The new assignment is the target big block, target middle block, the station's
                // Assign value and the block count in two digits. MoveMemoryAreaCallBack reads it
                // back at offsets 0, 2, 4 and 5.
                string sd = bigBlock + middleBlock + setData.Assign + blockCnt.ToString("d2");
                sndReq.AddtoList(2, cmd, fd, sd);
            }
            // Entry keys are five-digit numbers: big block "10" and start "25" give 10250. The d5
            // formatting below restores leading zeros, so big block "00" gives 250 and then
            // "00250".
            int selectBlockCnt = int.Parse(selectBigBlock + station + "0");
            // The target base is built the same way from the target big and middle block.
            int middleBlockCnt = int.Parse(bigBlock + middleBlock + "0");

            //ブロックデータを移動先へ複写
            for (int i = 0; i < blockCnt * 10; i++)
            {
                // Entry i of the source maps to entry i of the target, covering blockCnt * 10
                // entries, which is 30 for three blocks.
                string fdSelect = (selectBlockCnt + i).ToString("d5");
                SpeedDialData data = parent.memoryBlockManager.GetBlockData(fdSelect);
                string fdMiddle = (middleBlockCnt + i).ToString("d5");
                // Empty source fields are sent as clearing items, so the target becomes an exact
                // copy instead of keeping its old values.
                if (data.AccessCode == "" && data.StationNo == "")
                {
                    sndReq.AddtoList(3, "740", fdMiddle);
                }
                else
                {
                    string sendStationNo;
                    // An access code, when present, is joined to the number with a comma, and
                    // MoveMemoryAreaCallBack splits on that comma.
                    if (data.AccessCode == "")
                    {
                        sendStationNo = StringCheck.ChangeStationString(data.StationNo, true);
                    }
                    else
                    {
                        sendStationNo = StringCheck.ChangeStationString(data.AccessCode + "," + data.StationNo, true);
                    }
                    sndReq.AddtoList(2, "740", fdMiddle, sendStationNo);
                }
                if (data.Name == "")
                {
                    sndReq.AddtoList(3, "742", fdMiddle);
                }
                else
                {
                    sndReq.AddtoList(2, "742", fdMiddle, data.Name);
                }
                // For the JA market the name goes out as Kanji under 743. Other markets send
                // simplified text under 746 or, failing that, traditional under 747.
                if (Message.GetMessage("MARKET").ToUpper().Equals("JA"))
                {
                    if (data.Kanji == "")
                    {
                        sndReq.AddtoList(3, "743", fdMiddle);
                    }
                    else
                    {
                        sndReq.AddtoList(2, "743", fdMiddle, data.Kanji);
                    }
                }
                else
                {
                    // When both simplified and traditional are set, only the simplified text is
                    // sent.
                    if (data.Simplified == "" && data.Traditional == "")
                    {
                        sndReq.AddtoList(3, "743", fdMiddle);
                    }
                    else if (data.Simplified != "")
                    {
                        sndReq.AddtoList(2, "746", fdMiddle, data.Simplified);
                    }
                    else
                    {
                        sndReq.AddtoList(2, "747", fdMiddle, data.Traditional);
                    }
                }
            }
            //移動元ブロックデータ削除
            for (int i = 0; i < blockCnt * 10; i++)
            {
                // The source entries are cleared after the copies within the same request, using
                // the same three commands as the block clear.
                string fdMiddle = (selectBlockCnt + i).ToString("d5");
                sndReq.AddtoList(3, "740", fdMiddle);
                sndReq.AddtoList(3, "742", fdMiddle);
                sndReq.AddtoList(3, "743", fdMiddle);
            }
            // Assignment changes, copies and source clears all travel together in this single
            // request.
            parent.SendRequest(sndReq, new SpeedDialPlugin.ReqestCallback(MoveMemoryAreaCallBack));
        }

        /// <summary>
        /// メモリエリア移動コールバック
        /// </summary>
        /// <param name="resReq">応答電文</param>
        private void MoveMemoryAreaCallBack(MAT.Cygnus.IReqIdenti resReq)
        {
            int status = 0;
            MAT.Cygnus.LISTREQUEST res = (MAT.Cygnus.LISTREQUEST)resReq;
            // Uses the same status values as the other callbacks; items with code 0 are applied to
            // the cache.
            for (int i = 0; i < res.Count; i++)
            {
                int ersKind = res.MSGCode(i);
                switch (ersKind)
                {
                    case 0:
                        string cmd = res.CMD(i);
                        string fd = res.FD(i);
                        string sd = res.SD(i);
                        SpeedDialKind kind;
                        StationData station;
                        // An assignment reply moves the station: it is removed from its group,
                        // given the new position parsed from the echoed value, then added back so
                        // the group reflects the new block.
                        if (cmd == "73" || cmd == "94")
                        {
                            string telNo = StringCheck.ChangeStationString(fd, false);
                            if (cmd == "73")
                            {
                                station = parent.stationManager.GetSpeedDialStation(telNo);
                                kind = SpeedDialKind.SPEEDDIAL_STATION;
                            }
                            else
                            {
                                station = parent.stationManager.GetOneTouchStation(telNo);
                                kind = SpeedDialKind.ONETOUCH;
                            }
                            parent.stationGroupManager.RemoveStationGroup(station, kind);
                            station.BigBlock = sd.Substring(0, 2);
                            station.MiddleBlock = sd.Substring(2, 2);
                            station.Assign = sd.Substring(4, 1);
                            station.MiddleBlockCount = sd.Substring(5, 2);
                            parent.stationGroupManager.SetStationGroup(station, kind);
                        }
                        else
                        {
                            // Every other successful command updates the cached entry addressed by
                            // the reply's key.
                            SpeedDialData data = parent.memoryBlockManager.GetBlockData(fd);
                            switch (cmd)
                            {
                                case "740":
                                    // An empty value clears the entry; otherwise the comma form
                                    // splits into access code and number.
                                    if (sd == "")
                                    {
                                        data.AccessCode = "";
                                        data.StationNo = "";
                                    }
                                    else
                                    {
                                        sd = StringCheck.ChangeStationString(sd, false);
                                        if (sd.IndexOf(",") >= 0)
                                        {
                                            data.AccessCode = sd.Split(',')[0];
                                            data.StationNo = sd.Split(',')[1];
                                        }
                                        else
                                        {
                                            data.AccessCode = "";
                                            data.StationNo = sd;
                                        }
                                    }
                                    break;
                                case "742":
                                    data.Name = sd;
                                    break;
                                // Setting one name variant clears the other two, matching how
                                // MoveMemoryArea sends only one of them.
                                case "743":
                                    data.Kanji = sd;
                                    data.Simplified = "";
                                    data.Traditional = "";
                                    break;
                                case "746":
                                    data.Kanji = "";
                                    data.Simplified = sd;
                                    data.Traditional = "";
                                    break;
                                case "747":
                                    data.Kanji = "";
                                    data.Simplified = "";
                                    data.Traditional = sd;
                                    break;
                            }
                        }
                        break;
                    case 0x1002:    //  Cancel button has been pushed.
                        status = 2;
                        break;
                    default:
                        status = 1;
                        break;
                }
            }
            // MSG007 reports a move in which every item succeeded.
            if (status == 0)
            {
                MessageBox.Show(SpeedDialPlugin.GetLocalMsg("MSG007"),
                    parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (status == 1)
            {
                MessageBox.Show(Message.GetMessage("E003"),
                    parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (status == 2)
            {
                MessageBox.Show(Message.GetMessage("M009"),
                            parent.Text,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
            }
            // Move mode ends whatever the result, and then the cache is rebuilt, the parent
            // unlocked and the grid redrawn.
            ChangeNormalMode();
            parent.memoryBlockManager.RefreshMiddlieBlock(parent.stationGroupManager);
            parent.LockControls(false, this);
            RefreshScreen();
            this.Activate();
        }

        /// <summary>
        /// メモリエリア移動可能判定
        /// </summary>
        /// <param name="bigBlock">大ブロック</param>
        /// <param name="middleBlock">中ブロック</param>
        /// <param name="blockCnt">使用ブロック数</param>
        /// <returns>移動可能ならtrue</returns>
        private bool IsMove(string bigBlock, string middleBlock, int blockCnt)
        {
            // Succeeds unless a block in the range is past 99 or is already allocated.
            bool ret = true;
            int middle = int.Parse(middleBlock);
            // Checks blockCnt middle blocks from the start. For example, start "98" with count 3
            // tests 98, 99 and then 100, which is over 99 and fails. A count of 0 or -1 checks
            // nothing and returns true.
            for (int i = middle; i < middle + blockCnt; i++)
            {
                if (i > 99)
                {
                    ret = false;
                    break;
                }
                // Each candidate is formatted with two digits so that, for example, 5 is looked up
                // as "05".
                if (parent.memoryBlockManager.GetMiddleBlockAllocated(bigBlock, i.ToString("d2")))
                {
                    ret = false;
                    break;
                }
            }
            return ret;
        }

        #endregion

        /// <summary>
        /// KeyPreview lets the form see keys before its controls do. Comparing the key name means
        /// only F1 without modifiers opens the localized help file at the localized topic.
        /// </summary>
        private void FormMemoryAllocation_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData.ToString().Equals("F1"))
            {
                Help.DisplayHelp(
                    OPProperties.AppFullPath + "\\help\\" + SpeedDialPlugin.GetLocalMsg("HELP_FILENAME"),
                    SpeedDialPlugin.GetLocalMsg("HELP_TAG"));
            }
        }
        #region Mode

        /// <summary>
        /// モード
        /// </summary>
        private enum Mode
        {
            /// <summary>通常モード</summary>
            NORMAL,
            /// <summary>エリア移動モード</summary>
            MOVE,
        }

        #endregion
    }
    #endregion
}

/*
 * Runs a multi-step wizard that reads exported CSV data from a chosen folder and turns it into
 * converted logs, a script and an HTML report. Buttons call PageAction, which checks and moves
 * _ActPage through BeforNextPanel or BeforBackPanel. ShowPanel then docks the panel for
 * Sinario[_ActPage], and AfterLoadPanel starts that step's work. Reading and converting run on a
 * delegate's worker thread that fills and reads the shared Global tables, and each callback
 * advances the wizard itself. The UI and the worker share _canceled and MsgEvent, so a prompt
 * shown during a run pauses the worker until it is answered.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using NORREVO;
using NORREVO.Common;

using MAT.Application.SystemDataConvCommon;
using MAT.Application.InpleConvUtil;

namespace MAT.Application
{
    /// <summary>
    /// クラス名: SystemDataConv
    /// </summary>
    /// <remarks>VerSys83HDataConv  <br></br>
    /// <br>Note			: VerSys83HDataConv</br>
    /// </remarks>
    public partial class SystemDataConv : System.Windows.Forms.Form
    {
        /// <summary>
        /// Number of wizard steps. SetSinario overwrites the initial 10 with 8 and sizes Sinario
        /// from it, so once the form has loaded only SetSinario's value matters.
        /// </summary>
        private int MAX_CSV = 10;// MAXシナリオ数

        /// <summary>
        /// Relative path appended to OPProperties.AppFullPath by every help entry point: F1, each
        /// help link and the help button. All of them open the same topic key, so changing this
        /// path moves every help entry at once.
        /// </summary>
        private const string HELP_FILE = @"\Help\USERGUID.PDF";      // ヘルプファイル

        /// <summary>
        /// Set by the Cancel button only after the user confirms, and read by the worker loops
        /// between items. It is volatile so the worker thread sees the UI thread's write without a
        /// lock. ReadCSV clears it before a read, and both callbacks clear it again when they
        /// finish.
        /// </summary>
        private volatile bool _canceled; // キャンセルのオンオフ

        /// <summary>
        /// パネルコントロール管理Dictionary（key:シナリオ番号、value：index番号）
        /// </summary>
        Dictionary<int,int> pageIndex;
        /// <summary>カレント表示panelコントロール</summary>
        private Panel nowPagePanel = null;
        /// <summary>サブパネルコントロール</summary>
        private Panel nowsubPanel = null;

        /// <summary>現在のパネル位置</summary>
        private Int32 _ActPage;
        /// <summary>引数用ロックオン</summary>
        private Int32 _Act = 0;
        /// <summary>条件取得完了の知らせ</summary>
        private System.Threading.ManualResetEvent MsgEvent = new System.Threading.ManualResetEvent(true);
        /// <summary>ウィザード画面表示リスト</summary>
        private int[] Sinario;
        /// <summary>読み込みフォルダ</summary>
        private string _LoadPath = "";
        /// <summary>保存フォルダ</summary>
        private string _SavePath = "";
        /// <summary>変換範囲（AE-00-00のように整理しリスト化する）</summary>
        private List<string> SelectRange = new List<string>();
        /// <summary>Response エラーリスト</summary>
        private string ErrList = string.Empty;
        /// <summary>
        /// Filled by MakeSinarioList with 256 two-character keys in ascending order. WriteScriptCMD
        /// walks this list instead of ResultList itself, so the script follows this key order and
        /// not the order in which results were added.
        /// </summary>
        private List<String> SinarioList = new List<String>();
        #region -- Form --

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SystemDataConv()
        {
            // Only builds the controls. Paths, the range checklist and the scenario list are set
            // up in the Load handler, which can still close the form if the range XML cannot be
            // read.
            InitializeComponent();
        }

        /// <summary>
        /// 各データ初期化
        /// </summary>
        private void InitializeData()
        {
            // The paths are cleared before txtPath is emptied. When the box held text, emptying it
            // fires txtPath_TextChanged, which copies the empty text into both paths and rebuilds
            // lblOutputPath4 from an empty base.
            _SavePath = "";
            _LoadPath = "";
            txtPath.Text = "";
            // SetPath runs while both paths are empty, so each result label shows only its bare
            // suffix. The temp-folder defaults set next reach the labels only when SetPath runs
            // again after the range step is shown.
            SetPath();
            // Fallback folders under the application's temp directory, each ending in a backslash.
            // txtPath stays empty, so CheckFolader still stops the user on the folder step until a
            // source folder is typed or chosen.
            _SavePath = OPProperties.AppFullPath + @"\temp\";
            _LoadPath = OPProperties.AppFullPath + @"\temp\";
            // Resets to the all-ranges option with the checklist disabled.
            // rdoSelect_CheckedChanged enables the list again only when the select option is
            // chosen.
            rdoAll.Checked = true;
            clbCMD.Enabled = false;

            // ShowPanel and btn_state index Sinario[_ActPage], so a one-element list is installed
            // first to show the top panel. SetSinario then replaces it with the full list, whose
            // index 0 is the same top panel.
            _ActPage = 0; // 初期パネル
            Sinario = new int[1];
            // Panel number 0 is the top panel (pnlTOP) in ShowPanel's switch, and it shows only
            // Next and Close in btn_state.
            Sinario[0] = 0;
            ShowPanel();
            SetSinario();

            // The designer's resource items are dropped and rebuilt from the range XML, so each
            // item carries a range key in Data as well as a display title.
            clbCMD.Items.Clear();
            // The loop starts at 1, so the first range key never becomes a checkbox. With N keys
            // the list gets N-1 items. Only indexes 1 to 7 receive a title from the switch below,
            // and any higher index is added with whatever Title MyStruct holds by default.
            for (int index = 1; index < RangeXMLFiles.CmdRangeList.Keys.Count; index++)
            {
                MyStruct nstg = new MyStruct();
                switch (index)
                {
                    case 1: nstg.Title = SystemDataConvlng.MSG(29); break;
                    case 2: nstg.Title = SystemDataConvlng.MSG(30); break;
                    case 3: nstg.Title = SystemDataConvlng.MSG(31); break;
                    case 4: nstg.Title = SystemDataConvlng.MSG(32); break;
                    case 5: nstg.Title = SystemDataConvlng.MSG(33); break;
                    case 6: nstg.Title = SystemDataConvlng.MSG(34); break;
                    case 7: nstg.Title = SystemDataConvlng.MSG(35); break;
                }
                nstg.Data = index.ToString();
                // Data holds the index as text. GetCheckList copies it into SelectRange, and
                // ConvCMD and CmdTotalCount use it as a key into RangeXMLFiles.CmdRangeList, so
                // the item order must match the range keys.
                clbCMD.Items.Add(nstg, false);
            }
        }
        /// <summary>
        /// Rebuilds the key list on every load. The Clear at the start stops a second load from
        /// doubling the 256 entries.
        /// </summary>
        private void MakeSinarioList()
        {
            SinarioList.Clear();
            for (int i = 0; i < 0x100; i++)
            {
                // X2 gives two uppercase hex digits: 10 becomes "0A" and 255 becomes "FF".
                // WriteScriptCMD compares these strings directly against ResultList keys.
                SinarioList.Add(i.ToString("X2"));
            }
        }
        /// <summary>
        /// 変換対象外CMDかを判定
        /// </summary>
        /// <param name="cmd">CM番号</param>
        /// <param name="yy">YY番号</param>
        /// <returns>True:変換対象外　False:変換対象</returns>
        private bool NotConvertedCMD(string cmd, string yy)
        {
            // ConvCMD skips entries whose command key is listed here and still counts them toward
            // progress. Each of these commands is read directly by RunImpleConv, RunIpAddressConv
            // or ConvertCM07x, which write their own results for them.
            bool chk = false;
            switch (cmd)
            {
                case "05": 
                case "07": 
                case "0B": 
                case "10": 
                case "14": 
                case "AA": 
                    chk = true;
                    break;
                case "AC": 
                    // AC is skipped only for YY "30", which ConvertCM07x copies to new card
                    // numbers. Every other AC YY leaves chk false and goes through pattern
                    // conversion.
                    if (yy == "30")
                    {
                        chk = true;
                    }
                    break;
            }
            return chk;
        }

        /// <summary>
        /// Form Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SystemDataConv_Load(object sender, EventArgs e)
        {
            // The range XML must load first, because InitializeData builds the checklist from
            // RangeXMLFiles.CmdRangeList and the conversion steps index it by range key.
            if (!RangeXMLFiles.GetRange())
            {
                //変換コマンドのXMLを読み込めなかった場合は終了
                SystemDataConvlng.DispMessage(this, 2, "E032");
                // Close and Dispose end the form from inside its own Load handler. The return
                // skips the setup below, which would otherwise touch the disposed controls.
                this.Close();
                this.Dispose();
                return;
            }
            // The order matters. ErrList must exist before any conversion calls ChkPBXResponse,
            // and SinarioList before WriteScriptCMD. InitializeData comes last because it shows
            // the first panel and sets its buttons.
            InitResponseErr();
            MakeSinarioList();
            InitializeData();
        }

        /// <summary>
        /// closing
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SystemDataConv_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Only a close with reason UserClosing is checked. Any other close reason skips
                // the check and goes straight to the panel cleanup in finally.
                switch (e.CloseReason)
                {
                    case CloseReason.UserClosing:
                        // CheckEnd refuses during the read (9) and convert (11) steps. Setting
                        // e.Cancel keeps the form, and the worker thread that uses it, alive until
                        // the run finishes.
                        if (!CheckEnd())
                        {
                            // A cancelled close also skips the disposal in finally, so the panels
                            // stay usable.
                            e.Cancel = true;
                        }
                        break;
                }
            }
            catch
            {
            }
            finally
            {
                // The panels are disposed only when the close goes ahead. nowPagePanel is docked
                // in pnlMain and nowsubPanel may be hosted in a placeholder panel, so both are
                // disposed here and the fields cleared.
                if (!e.Cancel)
                {
                    if (nowPagePanel != null)
                    {
                        nowPagePanel.Dispose();
                        nowPagePanel = null;
                    }
                    if (nowsubPanel != null)
                    {
                        nowsubPanel.Dispose();
                        nowsubPanel = null;
                    }
                }
            }
        }

        /// <summary>
        /// KeyDown
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SystemDataConv_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set in the designer, so F1 reaches the form even when a child control
            // has focus. Handled keeps the key from going further.
            if (e.KeyCode == Keys.F1)
            {
                NORREVO.Common.Help.DisplayHelp(OPProperties.AppFullPath + HELP_FILE, "h_sysdataconvertor");
                // Setting Handled stops the focused control from also acting on F1 after help
                // opens.
                e.Handled = true;
            }
        }

        /// <summary>
        /// 実行ボタン押下時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnConv_Click(object sender, EventArgs e)
        {
            // _Act is a re-entry guard shared by Convert, Next and Back, so a second click while
            // one runs returns at once. finally clears it as soon as PageAction returns. For the
            // read and convert steps it therefore covers only the synchronous start, and btn_state
            // hiding every button but Cancel covers the rest.
            if (_Act > 0) return;

            try
            {
                _Act = 1;
                // Convert advances exactly as Next does. On the ready step, BeforNextPanel runs
                // CheckFoldaFiles, then AfterLoadPanel starts ReadCSV on the read step. Unlike
                // Next and Back, layout is not suspended here.
                PageAction(true);
            }
            catch { }
            finally
            {
                // Clearing in finally means an exception swallowed above still releases the guard,
                // so the buttons keep working.
                _Act = 0;
            }
        }

        /// <summary>
        /// 閉じるボタン押下時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // The close goes through SystemDataConv_FormClosing, where CheckEnd can refuse it.
            this.Close();

        }

        /// <summary>
        /// 次へボタン押下時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNext_Click(object sender, EventArgs e)
        {
            // Same guard as btnConv_Click. Layout is suspended so the panel swap in ShowPanel is
            // laid out once, when ResumeLayout runs in finally.
            if (_Act > 0) return;

            try
            {
                _Act = 1;
                SuspendLayout();

                PageAction(true);
            }
            catch { }
            finally
            {
                _Act = 0;
                ResumeLayout();
            }
        }

        /// <summary>
        /// 戻るボタン押下時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBack_Click(object sender, EventArgs e)
        {
            // Back uses the same guard and layout suspension. PageAction(false) already clears
            // _Act after a successful move, and finally clears it again in every case.
            if (_Act > 0) return;

            try
            {
                _Act = 1;
                SuspendLayout();

                PageAction(false);
            }
            catch { }
            finally
            {
                _Act = 0;
                ResumeLayout();
            }
        }

        /// <summary>
        /// キャンセルボタン押下時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // 読み込み中にキャンセルボタン押したらメッセージをだす
            switch (Sinario[_ActPage])
            {
                // During the read step the prompt asks whether to cancel. MsgEvent is reset first
                // so the worker blocks at its next WaitOne while the dialog is open. It is set
                // again afterwards whatever the answer, and only Yes sets _canceled.
                case 9:
                    MsgEvent.Reset();
                    // Message "2" is the read-step cancel prompt. The worker sees _canceled only
                    // at its next check between items, so the current item always finishes.
                    if (SystemDataConvlng.DispMessage(this, 1, "2") == (int)DialogResult.Yes)
                    {
                        _canceled = true;
                    }
                    MsgEvent.Set();
                    break;
                // The convert step does the same with message "4". On every other step the button
                // does nothing, and btn_state hides it there.
                case 11:
                    MsgEvent.Reset();
                    if (SystemDataConvlng.DispMessage(this, 1, "4") == (int)DialogResult.Yes)
                    {
                        _canceled = true;
                    }
                    MsgEvent.Set();
                    break;
                default: break;
            }
        }

        /// <summary>
        /// 変換元選択イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPath_Click(object sender, EventArgs e)
        {
            // The chosen source folder also becomes the output base. Setting txtPath.Text fires
            // txtPath_TextChanged whenever the text differs, and that handler repeats the same two
            // assignments and label text. A cancelled dialog leaves everything unchanged.
            if (FoldaOpen(ref _LoadPath))
            {
                txtPath.Text = _LoadPath;
                _SavePath = _LoadPath;
                // Output goes to OUTPUT\Converted under the chosen folder, e.g. X:\in becomes
                // X:\in\OUTPUT\Converted.
                lblOutputPath4.Text = (_SavePath + "\\OUTPUT" + "\\" + "Converted");
            }
        }

        /// <summary>
        /// 出力先変更イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOutput_Click(object sender, EventArgs e)
        {
            // The label receives the chosen folder as it is, without the OUTPUT\Converted suffix
            // used elsewhere. CheckFolader tests this label text, and SetPath later rebuilds it
            // from _SavePath with the suffix. Any later change to txtPath resets _SavePath to the
            // source folder.
            if (FoldaOpen(ref _SavePath))
            {
                lblOutputPath4.Text = _SavePath;
            }
        }

        /// <summary>
        /// 選択ラジオボタン変更イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdoSelect_CheckedChanged(object sender, EventArgs e)
        {
            // The checklist is usable only with the select option. Checks made earlier stay in
            // place while the list is disabled, but GetCheckList ignores them when rdoAll is on.
            clbCMD.Enabled = rdoSelect.Checked;
        }

        /// <summary>
        /// テキストボックス表示データ変更イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtPath_TextChanged(object sender, EventArgs e)
        {
            // テキストボックスの幅よりも文字が長くなった場合ツールチップで補う
            tipFile.SetToolTip(this.txtPath, this.txtPath.Text);

            // Every change, typed or set from code, makes the text both the source folder and the
            // output base and rebuilds the output label. An output folder picked with
            // btnOutput_Click is lost when the source text changes.
            _LoadPath = txtPath.Text;
            _SavePath = _LoadPath;
            // Same label format as btnPath_Click: an empty text gives just \OUTPUT\Converted.
            lblOutputPath4.Text = (_SavePath + "\\OUTPUT" + "\\" + "Converted");
        }

        /// <summary>
        /// ヘルプへのリンクから遷移
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Marks the clicked link visited before opening help. Any failure, such as a
                // missing help file, is swallowed so it does not leave the click handler.
                e.Link.Visited = true;
                NORREVO.Common.Help.DisplayHelp(OPProperties.AppFullPath + HELP_FILE, "h_sysdataconvertor");
            }
            catch
            {
            }
        }

        /// <summary>
        /// 結果ブックへのリンカー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lnkRpt_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The link text is the report path that SetPath builds
            // (…\OUTPUT\Converted\SystemConfiguration.html), so opening the link opens that file.
            LinkLabel link = (LinkLabel)sender;
            try
            {
                e.Link.Visited = true;
                ProcessStartInfo psInfo = new ProcessStartInfo();
                psInfo.FileName = link.Text;
                psInfo.ErrorDialog = true;
                // Process.Start opens the file through the shell with the default application.
                // ErrorDialog asks the system to show its own error box if the file cannot be
                // opened, and exceptions are swallowed.
                Process.Start(psInfo);
            }
            catch
            { }
        }

        /// <summary>
        /// 「help」ボタンの処理
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            // Opens the same help file and topic as F1 and the help links. Failures are swallowed.
            try
            {
                // ヘルプファイル表示
                NORREVO.Common.Help.DisplayHelp(OPProperties.AppFullPath + HELP_FILE, "h_sysdataconvertor");
            }
            catch
            { }
        }
        #endregion

        #region -- Method --

        /// <summary>
        /// パネル遷移関数
        /// </summary>
        /// <param name="next">true:順方向　false:逆方向</param>
        private void PageAction(bool next)
        {
            // Both callbacks call PageAction from the worker thread. There it re-enters itself
            // through Invoke on the UI thread and blocks the worker until the panel change has
            // finished.
            if (this.InvokeRequired)
            {
                // Invoke is synchronous, so code after a callback's PageAction call runs only once
                // the new panel is shown and its step has started.
                this.Invoke((MethodInvoker)delegate { PageAction(next); });
                return;
            }

            // A forward move checks the step and moves _ActPage inside BeforNextPanel. A false
            // result leaves the current panel shown and starts nothing.
            if (next)
            {
                // 次へ
                if (BeforNextPanel())
                {
                    // ShowPanel must come before AfterLoadPanel, because the step actions write
                    // into the labels and progress bar of the panel just docked.
                    ShowPanel();
                    AfterLoadPanel();
                }
            }
            else
            {
                // 前へ
                if (BeforBackPanel())
                {
                    // A backward move only redraws. AfterLoadPanel is not run, so returning to a
                    // step does not redo its setup, for example GetCheckList, and the guard is
                    // cleared directly here.
                    ShowPanel();
                    _Act = 0;
                }
            }
        }

        /// <summary>
        /// パネル表示後に実行する
        /// </summary>
        private void AfterLoadPanel()
        {
            // Starts the work of the step just shown: refresh path labels on the range step (4),
            // build the summary on the ready step (10), or start the background read (9) or
            // conversion (11). The synchronous cases clear _Act here. The two background cases
            // leave it, and the button handler's finally clears it.
            switch (Sinario[_ActPage])
            {
                case 4:
                    // SetPath runs on entering the range step, so the labels and lblOutputPath4
                    // take the folder chosen on the previous step, with the OUTPUT suffixes.
                    SetPath();
                    _Act = 0;
                    break;
                case 10:
                    GetCheckList();
                    _Act = 0;
                    break;
                case 9:
                    // Steps 9 and 11 only start workers and return at once. Their callbacks later
                    // move the wizard on by calling PageAction.
                    ReadCSV();
                    break;
                case 11:
                    Load_Conv();
                    break;
                default:
                    _Act = 0;
                    break;
            }
        }

        /// <summary>
        /// パネルに表示する内容を遷移する前にセットしておく
        /// </summary>
        /// <returns></returns>
        private bool BeforNextPanel()
        {
            // rtn -1 means move on. Each check returns another code to stay put. Steps without a
            // case, such as 0, 9, 11 and 12, always move forward by one.
            int rtn = -1;
            try
            {
                switch (Sinario[_ActPage])
                {
                    case 2:
                        // The folder step checks both the source and the output folder before
                        // moving on.
                        rtn = CheckFolader();
                        break;
                    case 4:
                        rtn = CheckList();
                        break;
                    case 10:
                        rtn = CheckFoldaFiles();
                        break;
                    // On the final step, Next asks whether to start again. Yes reinitialises the
                    // form, which also rebuilds Sinario, and sets _ActPage to -1 so the increment
                    // below lands on index 0, the top panel. No sets 0 and stays.
                    case 13:
                        if (SystemDataConvlng.DispMessage(this, 1, "3") == (int)DialogResult.Yes)
                        {
                            InitializeData();
                            _ActPage = -1;
                        }
                        else
                        {
                            rtn = 0;
                        }
                        break;
                }
            }
            catch
            {
                // Any exception from a check keeps the current panel without a message.
                rtn = 0;
            }

            // Codes 1 (empty source), 4 (source missing) and 3 (nothing checked) show a message
            // and stay. Code 2 (user declined to create the output folder) and 0 stay silently.
            switch (rtn)
            {
                case -1:
                    // The only path that moves forward. Example: on index 1 (folder step) with
                    // valid folders, _ActPage becomes 2, the range step.
                    _ActPage++;
                    break;
                case 1:
                    SystemDataConvlng.DispMessage(this, 1, "17");
                    return false;
                case 4:
                    SystemDataConvlng.DispMessage(this, 1, "18");
                    return false;
                case 2:
                    return false;
                case 3:
                    SystemDataConvlng.DispMessage(this, 1, "19");
                    return false;
                default:
                    return false;
            }

            return true;
        }

        /// <summary>
        /// 戻る時の判定
        /// </summary>
        /// <returns></returns>
        private bool BeforBackPanel()
        {
            // Most steps go back one index. The result step (12) jumps to the ready step (10)
            // through pageIndex, skipping the read (9) and convert (11) steps that sit between
            // them in Sinario.
            try
            {
                switch (Sinario[_ActPage])
                {
                    case 0:
                    case 2:
                    case 4:
                    case 9:
                    case 10:
                    case 11:
                    case 13:
                        _ActPage--;
                        break;
                    // With SetSinario's order, panel 12 is at index 6 and panel 10 at index 3, so
                    // Back from the result panel sets _ActPage to 3 rather than 5.
                    case 12: 
                        // pageIndex is filled by SetSinario. Without an entry for 10 this lookup
                        // would throw, and the catch below would keep the current page.
                        _ActPage = pageIndex[10]; 
                        break;
                    default:
                        _ActPage--;
                        break;
                }
            }
            catch
            {
                // Any exception keeps the current page, and PageAction then neither redraws nor
                // clears _Act.
                return false;
            }
            return true;
        }

        /// <summary>
        /// 読み込み元フォルダ及び保存先フォルダを確認する
        /// </summary>
        /// <returns></returns>
        private int CheckFolader()
        {
            // Makes two passes: pass 0 checks the source text in txtPath, and pass 1 the output
            // path shown in lblOutputPath4. A source problem returns 1 (empty) or 4 (missing). A
            // missing output folder is created if the user agrees, and otherwise 2 stops without
            // another message.
            int rtn = -1;
            string path = "";
            for (int i = 0; i < 2; i++)
            {
                if (i == 0)
                {
                    path = txtPath.Text;
                    if (path.Length == 0)
                    {
                        rtn = 1;
                        break;
                    }
                }
                else
                {
                    path = lblOutputPath4.Text;
                }
                // DirectoryInfo only describes the path here. Nothing is created unless the user
                // answers Yes below.
                DirectoryInfo df = new DirectoryInfo(path);
                if (!df.Exists)
                {
                    if (i == 0)
                    {
                        rtn = 4;
                        break;
                    }
                    else
                    {
                        if (SystemDataConvlng.DispMessage(this, 1, "12") == (int)DialogResult.Yes)
                        {
                            // Create also builds any missing parent folders. break ends the loop,
                            // which is already on its last pass, and rtn stays -1 so the wizard
                            // moves on.
                            df.Create();
                            break;
                        }
                        else
                        {
                            // Returning 2 keeps the folder step shown. BeforNextPanel shows no
                            // message for this code, since the user has just declined.
                            return 2;// 続行しない　return
                        }
                    }
                }
            }
            return rtn;
        }

        /// <summary>
        /// 変換対象が選択されているかをチェックする
        /// </summary>
        /// <returns></returns>
        private int CheckList()
        {
            // Returns 3 only when the select option is on and nothing is checked. The all option
            // always passes.
            int rtn = -1;
            
            if (rdoSelect.Checked)
            {
                if (clbCMD.CheckedItems.Count == 0)
                {
                    // Code 3 makes BeforNextPanel show message "19" and stay on the range step.
                    rtn = 3;
                }
            }

            return rtn;
        }

        /// <summary>
        /// INIからチェックボックスのリストを取得しラベルにセット
        /// </summary>
        private void GetCheckList()
        {
            // Rebuilds SelectRange from the current choice: the all option stores only the ALL
            // range key, and the select option stores each checked item's Data. lblCheckCMD lists
            // the option text and the titles. lblCheck gets one MSG(17) line per item, and both
            // start with a line break so their lines sit side by side.
            string txt = "";
            string space = "";
            SelectRange.Clear();
            if (rdoAll.Checked)
            {
                txt = rdoAll.Text;
                // In all mode the summary shows just the option text and lblCheck is left empty.
                SelectRange.Add(((int)RANGE.ALL).ToString());
            }
            else
            {
                txt = rdoSelect.Text + "\r\n";
                space = "\r\n";
                foreach (MyStruct selectText in clbCMD.CheckedItems)
                {
                    txt = txt + " " + selectText.Title + "\r\n";
                    space = space + SystemDataConvlng.MSG(17) + "\r\n";
                    // SelectRange keeps the checked order, which is also the order ConvCMD walks
                    // the ranges.
                    SelectRange.Add(selectText.Data);
                }
            }
            lblCheck.Text = space;
            lblCheckCMD.Text = txt;
            // Moves pnlReadysub, which hosts pnlsub2 after ShowPanel, to 10 pixels below the
            // summary label's current bottom. A longer list then pushes it down instead of
            // overlapping.
            pnlReadysub.Top = lblCheckCMD.Top + lblCheckCMD.Height + 10;
        }

        /// <summary>
        /// 変換先フォルダ内をチェックする
        /// </summary>
        /// <returns></returns>
        private int CheckFoldaFiles()
        {
            // Confirms the run and clears earlier output. LogFiles.FilePath is set before ReadCSV
            // opens the logs. Declining the first prompt, or declining deletion when output
            // already exists, returns 0 and stays on the ready step.
            int rtn = -1;
            LogFiles.FilePath = _SavePath;

			// Message "6" is the go-ahead prompt. When output files already exist, message "7"
			// asks whether to delete them, and only Yes removes them.
			if (SystemDataConvlng.DispMessage(this, 1, "6") == (int)DialogResult.Yes)
			{
                if (CheckAllFiles())
                {
					if (SystemDataConvlng.DispMessage(this, 1, "7") == (int)DialogResult.Yes)
					{
                        // Deletion happens on the UI thread before the read step is shown, so no
                        // log of the new run can be removed.
                        DeleteFiles();
					}
					else
					{
                        rtn = 0;
					}
                }
			}
			else
			{
				rtn = 0;
			}
			return rtn;
        }

        /// <summary>
        /// 変換対象ファイルパスをセット
        /// </summary>
        private void SetPath()
        {
            // Rebuilds every path label from _LoadPath and _SavePath. With a save path of X:\in
            // the logs show X:\in\OUTPUT\SV83-Others-xxx.log and
            // X:\in\OUTPUT\SV83-Converted-xxx.log, and the report link shows
            // X:\in\OUTPUT\Converted\SystemConfiguration.html.
            string f_path = "";
            lblPath1.Text = _LoadPath;
            lblPath2.Text = _LoadPath;
            // An empty _SavePath leaves f_path empty, so each label starts with a bare backslash.
            if (_SavePath.Length > 0)
            {
                f_path = (_SavePath + "\\OUTPUT");
            }
            // The three error-log labels on different panels always show the same text and are set
            // together here.
            lblErrlog1.Text = (f_path + "\\" + "SV83-Others-xxx.log");
            lblErrlog2.Text = lblErrlog1.Text;
            lblErrlog3.Text = lblErrlog1.Text;
            lblCovelog1.Text = (f_path + "\\" + "SV83-Converted-xxx.log");
            lblCovelog2.Text = lblCovelog1.Text;

            f_path = "";
            if (_SavePath.Length > 0)
            {
                f_path = (_SavePath + "\\OUTPUT" + "\\" + "Converted");
            }
            // lnkRpt's text is what lnkRpt_LinkClicked opens, so this line also sets the file the
            // link launches.
            lnkRpt.Text = f_path + "\\" + "SystemConfiguration.html";
            lblOutputPath1.Text = f_path;
            lblOutputPath2.Text = f_path;
            lblOutputPath3.Text = f_path;
            // This overwrites lblOutputPath4 and replaces any folder set by btnOutput_Click with
            // _SavePath plus \OUTPUT\Converted.
            lblOutputPath4.Text = f_path;
            lblOutputPath5.Text = f_path;
        }

        /// <summary>
        /// CSV読み込みイベント
        /// </summary>
        private void ReadCSV()
        {
            // Starts the read step. On the UI thread it initialises the log files and zeroes
            // progress, sets MsgEvent and clears _canceled so the new run starts neither paused
            // nor cancelled, then starts Load_Data through the delegate's BeginInvoke.
            // ReadCSVCallback runs on the worker thread when Load_Data ends.
            lblLoding.Text = SystemDataConvlng.MSG(8);

            // ログファイル初期化
            LogFiles.Initialize();
            SetProgresValue(0);
            // On step 9 this leaves only Cancel visible, so Next, Back and Close cannot be pressed
            // during the read.
            btn_state();
            MsgEvent.Set();
            _canceled = false;
            // The delegate type returns an int code, and both workers, Load_Data and Converted,
            // use it.
            ReadCSVAsyncDelegate _asyn = new ReadCSVAsyncDelegate(Load_Data);
            // Passing the delegate as the async state lets the callback call EndInvoke on it to
            // get Load_Data's return code. EndInvoke also rethrows any exception from the worker
            // inside the callback.
            _asyn.BeginInvoke(new AsyncCallback(ReadCSVCallback), _asyn);
        }

        /// <summary>
        /// CSV読み込みコールバック関数
        /// </summary>
        /// <param name="ar"></param>
        private void ReadCSVCallback(IAsyncResult ar)
        {
            // Routes on Load_Data's code. -1 moves on to the convert step. 5 (no data) and any
            // other code, such as 7, log the event, close the logs and add one to _ActPage first,
            // so PageAction's own increment skips convert (11) and lands on the result step (12).
            // 8 (cancelled) goes back to the ready step.
            ReadCSVAsyncDelegate del = (ReadCSVAsyncDelegate)ar.AsyncState;
            int ret = del.EndInvoke(ar);
            switch (ret)
            {
                case -1:
                    // From step 9 BeforNextPanel has no check, so this moves to 11 and
                    // AfterLoadPanel starts Load_Conv.
                    PageAction(true);
                    break;
                case 5:
                    // With no usable data, the event log gets a no-files entry and the logs are
                    // closed before the results are shown.
                    LogFiles.WriteEventsLog(EventLogState.CONV_FILE_NONE);
                    LogFiles.End();
                    // Example: from index 4 (read), this makes 5, and BeforNextPanel makes 6, the
                    // result panel 12.
                    _ActPage++;
                    PageAction(true);
                    break;
                case 8:
                    // Back from index 4 lands on index 3, the ready step, where Convert can start
                    // a new run.
                    PageAction(false);
                    break;
                default:
                    _ActPage++;
                    LogFiles.WriteEventsLog(EventLogState.FILE_READ_ERR);
                    LogFiles.End();
                    PageAction(true);
                    break;
            }
            // Clears the flag whatever the outcome, so a Yes given near the end of the read does
            // not carry into the next run.
            _canceled = false;
        }

        /// <summary>
        /// 変換開始
        /// </summary>
        private void Load_Conv()
        {
            // Starts the convert step like ReadCSV and reuses the same delegate type for
            // Converted. The logs are not initialised again, so the conversion writes into the
            // logs opened for the read, and _canceled is left as it stands.
            lblLoding.Text = SystemDataConvlng.MSG(9);
            SetProgresValue(0);
            btn_state();
            MsgEvent.Set();

            // ConvertCallback receives Converted's code through the same EndInvoke pattern.
            ReadCSVAsyncDelegate _asyn = new ReadCSVAsyncDelegate(Converted);
            _asyn.BeginInvoke(new AsyncCallback(ConvertCallback), _asyn);
        }

        /// <summary>
        /// 変換メイン処理
        /// </summary>
        /// <returns>変換結果コード</returns>
        private int Converted()
        {
            // Runs the stages in a fixed order on the worker thread: simple CM conversions,
            // IP-address conversion and report, the AP-name manual conversion, pattern conversion
            // with combining, then script writing. Progress spans 0-10 in RunImpleConv, 10-70 in
            // ConvCMD and 70-100 in WriteScriptCMD. It returns -1 on success, 9 when cancelled, 11
            // when there is nothing to write and 0 on any exception.
            try
            {
                RunImpleConv();

                // RunImpleConv's own return code, including its 9 on cancel, is not used. The flag
                // check below detects the cancel instead.
                RunIpAddressConv();

                //キャンセルチェック
                if (_canceled)
                {
                    return 9;
                }

                //AE 手動変換
                ManualExcute();

                //キャンセルチェック
                if (_canceled)
                {
                    return 9;
                }

                //データ整理
                ConvCMD();

                //キャンセルチェック
                if (_canceled)
                {
                    return 9;
                }
                //ファイル書き込み
                int ret = WriteScriptCMD();
                // WriteScriptCMD returns 11 when nothing was converted and 9 on cancel. Both are
                // passed straight out.
                if (ret != -1)
                {
                    return ret;
                }
            }
            catch
            {
                // An exception in any stage ends the run with 0, which ConvertCallback logs as a
                // conversion failure with MSG(26).
                return 0;
            }
            return -1;
        }

        /// <summary>
        /// スクリプト書き込みコールバック関数
        /// </summary>
        /// <param name="ar"></param>
        private void ConvertCallback(IAsyncResult ar)
        {
            // Logs the outcome, clears the pattern data loaded by Read_XML, and moves on to the
            // result step (12) through PageAction, which switches to the UI thread. LogFiles.End
            // runs last, after the result panel is already showing.
            ReadCSVAsyncDelegate del = (ReadCSVAsyncDelegate)ar.AsyncState;
            int ret = del.EndInvoke(ar);
            switch (ret)
            {
                case -1:
                    break;
                case 9:
                    LogFiles.WriteEventsLog(EventLogState.CONV_CANCEL);
                    break;
                case 11:
                    LogFiles.WriteEventsLog(EventLogState.CONV_DATA_NONE);
                    break;
                default:
                    LogFiles.WriteEventsLog(EventLogState.CONV_FAILURE, SystemDataConvlng.MSG(26));
                    break;
            }
            // グローバルデータ初期化
            PtnXMLFiles.InitializeData();
            // From index 5 (convert), BeforNextPanel has no check, so this always lands on index
            // 6, the result panel 12, whatever the outcome.
            PageAction(true);

            _canceled = false;
            LogFiles.End();
        }

        /// <summary>
        /// 各パネルのActPage配置を設定
        /// </summary>
        private void SetSinario()
        {
            // Fixes the step order: indexes 0 to 7 show panels 0, 2, 4, 10, 9, 11, 12 and 13.
            // Every switch on Sinario[_ActPage] uses these panel numbers. pageIndex maps each
            // number back to its index, so pageIndex[10] is 3.
            MAX_CSV = 8;
            Sinario = new int[MAX_CSV];
            // A new dictionary on every call keeps reinitialisation from clashing with old
            // entries.
            pageIndex = new Dictionary<int, int>();
            for (int i = 0; i < MAX_CSV; i++)
            {
                switch (i)
                {
                    case 0: Sinario[i] = 0; break;
                    case 1: Sinario[i] = 2; break;
                    case 2: Sinario[i] = 4; break;
                    case 3: Sinario[i] = 10; break;
                    case 4: Sinario[i] = 9; break;
                    case 5: Sinario[i] = 11; break;
                    case 6: Sinario[i] = 12; break;
                    case 7: Sinario[i] = 13; break;
                }
                // Dictionary.Add throws on a repeated key, so each panel number can appear only
                // once in the list.
                pageIndex.Add(Sinario[i], i);

            }
        }

        /// <summary>
        /// パネルを表示する
        /// </summary>
        private void ShowPanel()
        {
            // Parks the previous panel and sub-panel back on tabWiz's first tab page before
            // choosing the new one, so pnlMain holds one panel at a time. Steps without a
            // sub-panel leave nowsubPanel pointing at the old one, which is parked again on the
            // next call.
            if (nowPagePanel != null)
            {
                nowPagePanel.Dock = DockStyle.None;
                nowPagePanel.Parent = tabWiz.TabPages[0];
            }
            if (nowsubPanel != null)
            {
                nowsubPanel.Parent = tabWiz.TabPages[0];
            }

            //パネル毎に表示する
            switch (Sinario[_ActPage])
            {
                case 0:
                    // The top step's title is the form text alone. Every other step appends an MSG
                    // text to it.
                    lblTitle.Text = this.Text;
                    nowPagePanel = pnlTOP;
                    break;
                case 2:
                    lblTitle.Text = this.Text + SystemDataConvlng.MSG(5); // フォルダ選択
                    nowPagePanel = pnlFolda;
                    break;
                case 4:
                    lblTitle.Text = this.Text + SystemDataConvlng.MSG(6); // 変換項目選択
                    nowPagePanel = pnlTarget;
                    break;
                // Steps 10, 11 and 9 share pages. Step 10 puts pnlsub2 into pnlReadysub, while 11
                // and 9 share pnlProcess and put pnlsub2 or pnlsub1 into pnlProcesssub.
                // Reparenting moves the single control, so a sub-panel appears in one place at a
                // time.
                case 10:
                    lblTitle.Text = this.Text + SystemDataConvlng.MSG(7); // 変換前の確認
                    nowPagePanel = pnlReady;
                    nowsubPanel = pnlsub2;
                    nowsubPanel.Parent = pnlReadysub;
                    nowsubPanel.Location = new Point(0, 0);
                    break;
                case 11:
                    lblTitle.Text = this.Text + SystemDataConvlng.MSG(7); // 変換前の確認
                    nowPagePanel = pnlProcess;
                    nowsubPanel = pnlsub2;
                    nowsubPanel.Parent = pnlProcesssub;
                    nowsubPanel.Location = new Point(0, 0);
                    break;
                case 9:
                    lblTitle.Text = this.Text + SystemDataConvlng.MSG(7); // 変換前の確認
                    nowPagePanel = pnlProcess;
                    nowsubPanel = pnlsub1;
                    nowsubPanel.Parent = pnlProcesssub;
                    nowsubPanel.Location = new Point(0, 0);
                    break;
                case 12:
                    lblTitle.Text = this.Text + SystemDataConvlng.MSG(10); // 途中終了
                    nowPagePanel = pnResult1;
                    break;
                case 13:
                    lblTitle.Text = this.Text + SystemDataConvlng.MSG(11); // 完了
                    nowPagePanel = pnResult2;
                    break;
            }
            // The buttons are set from the new step before the panel is docked, so the read and
            // convert steps show only Cancel from the start.
            btn_state();

            // Reparenting to pnlMain with Dock Fill makes the panel take the whole content area.
            nowPagePanel.Parent = pnlMain;
            nowPagePanel.Dock = DockStyle.Fill;
            // The explicit zero location places the panel at pnlMain's corner.
            nowPagePanel.Location = new Point(0, 0);
        }

        /// <summary>
        /// 変換データ読み込み
        /// </summary>
        /// <returns></returns>
        private int Load_Data()
        {
            // Worker-side read: load patterns from XML, add the AE00 response patterns, then scan
            // the folder. A cancel during the XML read breaks out of Read_XML, which still returns
            // -1. Read_Folder then returns 8 because _canceled is still set.
            int rtn = Read_XML();
            if (rtn != -1)
            {
                return rtn;
            }
            // Must run after Read_XML, since it looks up and adds patterns in the lists LoadXML
            // has just filled.
            ConditionAddition();

            return Read_Folder();
        }

        /// <summary>
        /// XMLからの読み込み
        /// </summary>
        /// <returns></returns>
        public int Read_XML()
        {
            // Returns 7 when LoadXML fails or any exception occurs, and -1 otherwise. Close runs
            // in every case. Progress covers 0-30: with 200 patterns, i = 100 shows 100*30/200 =
            // 15.
            int rtn = -1;

            try
            {
                PtnXMLFiles.InitializeData();
                // InitializeData just above clears the earlier run's patterns, so a reload starts
                // empty.
                if (!PtnXMLFiles.LoadXML())
                {
                    return 7;
                }

                for (int i = 0; i < PtnXMLFiles.Count; i++)
                {
                    // Blocks while a cancel or close prompt has MsgEvent reset, then stops at once
                    // if the prompt was answered Yes.
                    MsgEvent.WaitOne();
                    if (_canceled) break;

                    PtnXMLFiles.GetPtn(i);
                    SetProgresValue(i * 30 / PtnXMLFiles.Count);
                    // Every 100th pattern, the first included, sleeps 20 ms so the UI thread has
                    // time to paint the progress sent through Invoke.
                    if (i % 100 == 0)
                    {
                        System.Threading.Thread.Sleep(20);
                    }
                }
            }
            catch
            {
                rtn = 7;
            }
            finally
            {
                // Close runs on success, cancel and failure alike.
                PtnXMLFiles.Close();
            }

            return rtn;
        }

        /// <summary>
        /// 選択フォルダからcsvファイルを抽出
        /// </summary>
        /// <returns></returns>
        public int Read_Folder()
        {
            // Reads every file under _LoadPath, subfolders included. Files ending in .csv in any
            // case go to Global.LoadSource, and all others are logged as format errors. Progress
            // covers 30-100: with 10 files, the fifth shows 5*70/10+30 = 65.
            int rtn = -1;

            //初期化
            Global.Initialize();

            try
            {
                // The whole tree is listed before the loop starts. A missing or unreadable folder
                // throws here and gives 7.
                string[] files = System.IO.Directory.GetFiles(_LoadPath, "*.*", System.IO.SearchOption.AllDirectories);

                int cnt = 1;
                foreach (string fileName in files)
                {
                    MsgEvent.WaitOne();
                    if (_canceled) break;

                    // Only the extension is tested, so a renamed non-CSV file with a .csv
                    // extension still goes to LoadSource.
                    if (System.IO.Path.GetExtension(fileName).ToLower() != ".csv")
                    {
                        LogFiles.WriteEventsLog(EventLogState.DATA_FORMAT_ERR, fileName);
                    }
                    else
                    {
                        Global.LoadSource(fileName);
                    }
                    // Files that are not CSV still advance progress, so the bar reaches 100 at the
                    // last file.
                    SetProgresValue((cnt * 70 / files.Length) + 30);
                    cnt++;
                }
            }
            catch
            {
                rtn = 7;
            }
            finally
            {
                // Cancel takes precedence over any error code. 5 is set only when the scan
                // succeeded and neither ConvBase nor ConvALLMach received data, which includes a
                // folder with no files.
                if (_canceled)
                {
                    rtn = 8;
                }
                // An empty folder never enters the loop, so the progress division by files.Length
                // does not run with zero.
                if (rtn == -1 && Global.ConvBase.Count == 0 && Global.ConvALLMach.Count == 0)
                {
                    rtn = 5;
                }
            }
            return rtn;
        }

        /// <summary>
        /// CMD総数を求める
        /// </summary>
        /// <returns></returns>
        private int CmdTotalCount()
        {
            // Counts the entries ConvCMD will visit: for each selected range key and each command
            // of that range present in ConvBase, the number of FD entries under every YY. ConvCMD
            // divides progress by this total and stops early when it is 0.
            int total = 0;
            foreach (string TargetSD in SelectRange)
            {
                // The lookup is not guarded, so a selected range key missing from the range XML
                // throws here.
                foreach (string cmd in RangeXMLFiles.CmdRangeList[TargetSD].Items)
                {
                    if (Global.ConvBase.ContainsKey(cmd))
                    {
                        foreach (string yy in Global.ConvBase[cmd].Keys)
                        {
                            total = total + Global.ConvBase[cmd][yy].Count;
                        }
                    }
                }
            }
            return total;
        }

        /// <summary>
        /// 変換CMD総数を求める
        /// </summary>
        /// <returns></returns>
        private int ResultCmdTotalCount()
        {
            // Sums the entries under every ResultList key. WriteScriptCMD treats 0 as nothing to
            // write and divides progress by this sum.
            int total = 0;
            foreach (string TargetSD in Global.ResultList.Keys)
            {
                total = total + Global.ResultList[TargetSD].Count;
            }
            return total;
        }

        /// <summary>
        /// 条件付データを用意する
        /// </summary>
        private void ConditionAddition()
        {
            // Makes sure AE00 patterns exist for FD 00 and FD 01, each with at least one data
            // entry. A missing pattern is created as an EXCUTE pattern whose data is a clone of
            // itself. The first data entry's SD then gets "," as its erased characters, so
            // ParamtoData removes every comma from those SD values.
            ConvPtn dt = null;
            ConvPtn pt = null;
            // CMDへのレスポンス
            try
            {
                // The last argument asks for the pattern stored under an empty SD key for this
                // command and FD.
                pt = PtnXMLFiles.PtnExtracted("AE00", "00", "");
                if (pt == null)
                {
                    pt = new ConvPtn();
                    pt.CMD.Data = "AE";
                    pt.YY.Data = "00";
                    pt.FD.Data = "00";
                    // PTN is set to the EXCUTE value, so ConvCMD sends these entries to Excute.
                    pt.PTN = ((int)COMBINE.EXCUTE).ToString();
                    PtnXMLFiles.AddPtnList(pt);

                    dt = (ConvPtn)pt.Clone();
                    pt.Data.Add(dt);
                }
                if (pt.Data.Count > 0)
                {
                    dt = pt.Data[0];
                }
                if (dt != null)
                {
                    dt.SD.CharacterErased = ",";
                }
            }
            catch { }
            finally
            {
                // Each block has its own try, so a failure in the first does not stop the second.
                // Exceptions are swallowed.
                pt = null;
            }
            // SWへのレスポンス
            try
            {
                pt = PtnXMLFiles.PtnExtracted("AE00", "01", "");
                if (pt == null)
                {
                    pt = new ConvPtn();
                    pt.CMD.Data = "AE";
                    pt.YY.Data = "00";
                    pt.FD.Data = "01";
                    pt.PTN = ((int)COMBINE.EXCUTE).ToString();
                    PtnXMLFiles.AddPtnList(pt);

                    dt = (ConvPtn)pt.Clone();
                    pt.Data.Add(dt);
                }
                if (pt.Data.Count > 0)
                {
                    dt = pt.Data[0];
                }
                if (dt != null)
                {
                    dt.SD.CharacterErased = ",";
                }
            }
            catch { }
            finally
            {
                pt = null;
            }
        }

        /// <summary>
        /// CMDファイルをまとめて出力用情報をつくる
        /// </summary>
        private void ConvCMD()
        {
            //変換対象CMD総数
            int maxcmd = CmdTotalCount();
            // Walks every selected range, each command in it and each YY/FD entry in ConvBase.
            // Each entry gets a pattern and is then logged as unchanged, converted directly by
            // Excute, or queued by ReadyCombine. Combine then turns the queued pieces into
            // results. cnt counts every visited entry, skipped ones included: with maxcmd 300,
            // entry 150 shows 150*60/300+10 = 40.
            int cnt = 1;

            if (maxcmd == 0)
            {
                // Nothing to convert: progress jumps to 70 and Combine is not run.
                SetProgresValue(70);//変換対象無し
                return;
            }

            foreach (string TargetSD in SelectRange)
            {
                // Range keys missing from the range XML are skipped.
                if (!RangeXMLFiles.CmdRangeList.ContainsKey(TargetSD)) continue;
                foreach (string cmd in RangeXMLFiles.CmdRangeList[TargetSD].Items)
                {
                    if (_canceled) return;

                    if (Global.ConvBase.ContainsKey(cmd))
                    {
                        foreach (string yy in Global.ConvBase[cmd].Keys)
                        {
                            foreach (string fd in Global.ConvBase[cmd][yy].Keys)
                            {
                                MsgEvent.WaitOne();
                                if  (_canceled) return;

                                // 100件毎に少し待たせる（表示が未更新となる対策）
                                SetProgresValue((cnt * 60 / maxcmd) + 10);
                                // Sleeps 20 ms every 100 entries so the progress updates can
                                // paint.
                                if (cnt % 100 == 0)
                                {
                                    System.Threading.Thread.Sleep(20);
                                }

                                // Commands handled by the simple conversions are skipped here but
                                // still counted toward progress.
                                if (NotConvertedCMD(cmd, yy))
                                {
                                    cnt++;
                                    continue;
                                }

                                int rtn = -1;
                                // One ConvBase entry holds the source SD, ED and file name, and
                                // every log line below reports them.
                                CmdItem argCmd = Global.ConvBase[cmd][yy][fd];
                                Dictionary<String, Dictionary<String, ConvPtn>> tarCMD = null;
                                Dictionary<String, ConvPtn> optCMD = null;
                                ConvPtn pt = null;
                                try
                                {
                                    // An SD containing any response error text is not converted.
                                    // rtn stays -1 and the entry is logged as not written.
                                    if (!ChkPBXResponse(argCmd.SD))
                                    {
                                        rtn = -2;
                                        // The lookup prefers the command+YY key over the command
                                        // key alone, and within that it prefers the empty FD key
                                        // over the entry's own FD. rtn -2 means no pattern has
                                        // been found yet.
                                        if (PtnXMLFiles.CmdPtnList.ContainsKey(cmd + yy))
                                        {
                                            tarCMD = PtnXMLFiles.CmdPtnList[cmd + yy];
                                        }
                                        else if (PtnXMLFiles.CmdPtnList.ContainsKey(cmd))
                                        {
                                            tarCMD = PtnXMLFiles.CmdPtnList[cmd];
                                        }
                                        if (tarCMD != null)
                                        {
                                            // An empty FD key applies one set of SD options to
                                            // every FD of the command.
                                            if (tarCMD.ContainsKey(""))
                                            {
                                                optCMD = tarCMD[""];
                                            }
                                            else if (tarCMD.ContainsKey(fd))
                                            {
                                                optCMD = tarCMD[fd];
                                            }
                                            if (optCMD != null)
                                            {
                                                // && binds tighter than ||. So the empty SD key is
                                                // used for any Permitted_None command, or for any SD
                                                // other than NONE when that key exists. Otherwise
                                                // the option stored under the exact SD value is
                                                // used.
                                                if (Permitted_None(cmd + yy) || argCmd.SD != COMBINE.NONE.ToString() && optCMD.ContainsKey(""))
                                                {
                                                    pt = (ConvPtn)optCMD[""].Clone();
                                                }
                                                else if (optCMD.ContainsKey(argCmd.SD))
                                                {
                                                    pt = (ConvPtn)optCMD[argCmd.SD].Clone();
                                                }
                                            }
                                            if (pt != null)
                                            {
                                                // The chosen copy is filled with this entry's CMD,
                                                // YY, FD, SD, ED and file name. Excute and
                                                // ReadyCombine read these values through getfield.
                                                pt.CMD.Data = cmd;
                                                pt.YY.Data = yy;
                                                pt.FD.Data = fd;
                                                pt.SD.Data = argCmd.SD;
                                                pt.ED.Data = argCmd.ED;
                                                pt.FileName = argCmd.FileName;
                                                // PTN "0" to "4" become the code directly. Any other
                                                // text, null included, is treated as EXCUTE.
                                                switch (pt.PTN)
                                                {
                                                    case "0":
                                                    case "1":
                                                    case "2":
                                                    case "3":
                                                    case "4":
                                                        // This relies on the COMBINE values the switch below
                                                        // tests falling within "0" to "4".
                                                        rtn = int.Parse(pt.PTN);
                                                        break;
                                                    default:
                                                        rtn = (int)COMBINE.EXCUTE;
                                                        break;
                                                }
                                            }
                                        }
                                    }
                                    // An SD of NONE, in any case, turns -2 or a NONE pattern into
                                    // -1, so an empty source value is logged as not written
                                    // instead of being passed through.
                                    if (rtn == -2 || rtn == (int)COMBINE.NONE)
                                    {
                                        if (argCmd.SD.ToUpper() == COMBINE.NONE.ToString())
                                        {
                                             rtn = -1;
                                        }
                                    }
                                    switch (rtn)
                                    {
                                        // For -2 and NONE the source value goes into the result
                                        // list unchanged and is logged as needing no conversion.
                                        case -2: //Response処理
                                        case (int)COMBINE.NONE:
                                            LogFiles.WriteEventsLog(EventLogState.CONV_UN_NECESSARY, argCmd.FileName,"[" + LogFiles.FormatFeild(4, cmd + yy, fd, argCmd.SD, argCmd.ED) + "]");
                                            Global.AddResultList(cmd + yy, fd, argCmd.SD, argCmd.ED);
                                            break;
                                        // -1, RMODULE and COMBINE produce no output, only a
                                        // not-written log line.
                                        case -1:
                                        case (int)COMBINE.RMODULE:
                                        case (int)COMBINE.COMBINE:
                                            LogFiles.WriteEventsLog(EventLogState.NOT_WRITE, argCmd.FileName,"[" + LogFiles.FormatFeild(4, cmd + yy, fd, argCmd.SD, argCmd.ED) + "]");
                                            break;
                                        // COMBINE_R and EXCUTE_R defer the output: the entry is
                                        // queued in CombineList or CodeCombineList and written by
                                        // Combine after the loop.
                                        case (int)COMBINE.COMBINE_R:
                                        case (int)COMBINE.EXCUTE_R:
                                            // pt is non-null here, since these codes come only
                                            // from a found pattern's PTN.
                                            ReadyCombine(rtn, pt);
                                            break;
                                        case (int)COMBINE.EXCUTE:
                                            // Excute writes one result per data pattern of pt.
                                            Excute(pt);
                                            break;
                                    }
                                }
                                catch
                                {
                                    // Any exception while choosing or applying a pattern is logged
                                    // as a failure for this entry, and the loop goes on.
                                    LogFiles.WriteEventsLog(EventLogState.CONV_FAILURE, argCmd.FileName, "[" + LogFiles.FormatFeild(4, cmd + yy, fd, argCmd.SD, argCmd.ED) + "]");
                                }
                                finally
                                {
                                    cnt++;
                                }
                            }
                        }
                    }
                }
            }
            // Combine runs only after every range has been walked, because the pieces of one
            // output entry can come from several source entries.
            Combine();
        }

        /// <summary>
        /// 手動変換（ap名なしで登録する）
        /// </summary>
        private void ManualExcute()
        {
            // Converts the AP-name data in ConvALLMach["76"]["99"] when the all or AP-name range
            // is selected. Each FD key must have two comma-separated parts, name then tk. A tk
            // longer than 4 characters gives YY "90", otherwise "00", so "ABC,12345" becomes 7690
            // with FD "12345" and SD "ABC". Each tk is written once per run.
            string cmd = string.Empty;
            string yy = string.Empty;
            string apfp = string.Empty;
            string tk = string.Empty;
            string ed = string.Empty;
            bool fmt = false;

            // Without both keys nothing runs and nothing is logged.
            if (!Global.ConvALLMach.ContainsKey("76")) return; //APnameファイルがない場合は抜ける
            if (!Global.ConvALLMach["76"].ContainsKey("99")) return; //APname 76 99 ファイルがない場合は抜ける
            // 変換対象（全て又はAP名）のみ実行
            if (SelectRange.Contains(((int)RANGE.ALL).ToString()) || SelectRange.Contains(((int)RANGE.APNAME).ToString()))
            {
                List<String> SaveList = new List<String>();
                foreach (string fdSrc in Global.ConvALLMach["76"]["99"].Keys)
                {
                    foreach (string fdDs in Global.ConvALLMach["76"]["99"][fdSrc].Keys)
                    {
                        MsgEvent.WaitOne();
                        if (_canceled) return;

                        int judge = -1;
                        fmt = false;
                        CmdItem argCmd = Global.ConvALLMach["76"]["99"][fdSrc][fdDs];
                        try
                        {
                            // Only entries whose SD is neither a response error nor NONE are
                            // converted. The rest keep judge -1 and are logged as not written.
                            if (!ChkPBXResponse(argCmd.SD) && argCmd.SD != COMBINE.NONE.ToString())
                            {
                                judge = -3;

                                cmd = "76";
                                yy = "";
                                apfp = ""; 
                                tk = ""; 
                                ed = argCmd.ED;
                                //木尾コロニー=<アドレス帳名コア>+<木尾>
                                String[] Names = fdDs.Split(',');
                                // Exactly two parts are required. Any other count sets fmt, and
                                // the entry is logged as a conversion failure.
                                if (Names.Length==2)
                                {
                                    // Example: "ABC,1234" has a four-character tk, so YY is "00"
                                    // and the output command is 7600.
                                    if (Names[1].Length>4)
                                    {
                                        yy = "90";
                                    }
                                    else
                                    {
                                        yy = "00";
                                    }
                                    tk = Names[1];
                                    apfp = Names[0];
                                }
                                else
                                {
                                    fmt = true;
                                }
                                // A name of NONE, in any case, is not converted and falls back to
                                // the not-written log.
                                if (apfp.ToUpper() == COMBINE.NONE.ToString())
                                {//名称データなしは変換を行わない
                                    judge = -1;
                                }
                            }
                        }
                        catch
                        {
                            fmt = true;
                        }
                        if (fmt)
                        {
                            LogFiles.WriteEventsLog(EventLogState.CONV_FAILURE, argCmd.FileName, "[" + LogFiles.FormatFeild(4, "7699", fdSrc, argCmd.SD, argCmd.ED) + "]");
                            continue;
                        }
                        switch(judge)
                        {
                            case -1:
                                LogFiles.WriteEventsLog(EventLogState.NOT_WRITE, argCmd.FileName,"[" + LogFiles.FormatFeild(4, "7699", fdSrc, argCmd.SD, argCmd.ED) + "]");
                                break;
                            case -3: //Response処理
                                // SaveList holds the tk values already written in this run. The
                                // first entry with a given tk wins, and later ones are only logged
                                // as already registered.
                                if (SaveList.Contains(tk)) //木尾重複回避
                                {//聿存先エントリに木尾がある場合は、変換出力しない。
                                    LogFiles.WriteEventsLog(EventLogState.DATA_REGISTERED, argCmd.FileName, "[" + LogFiles.FormatFeild(4, "7699", fdSrc, argCmd.SD, argCmd.ED) + "]");
                                    break;
                                }
                                // The converted log pairs the new 76+YY entry with the source FD
                                // and the whole FD key. The result list gets tk as FD and the name
                                // as SD.
                                LogFiles.WriteConvertedLog(cmd + yy, tk, apfp, ed, "[" + LogFiles.FormatFeild(4, "7699", fdSrc, fdDs, ed) + "]");
                                Global.AddResultList(cmd + yy, tk, apfp, ed);
                                SaveList.Add(tk);
                                break;
                        }
                    }
                }
                SaveList.Clear();
                SaveList = null;
            }
            return;
        }

        /// <summary>
        /// シナリオ作成がない04AL等で変換はする特例処理
        /// </summary>
        /// <returns></returns>
        private bool Permitted_None(string cmd)
        {
            // Command+YY keys that always take the empty-SD-key option in ConvCMD, even when the
            // source SD is NONE.
            bool chk = false;
            switch (cmd)
            {
                case "0C10": 
                case "0C11": 
                    chk = true; 
                    break;
            }
            return chk;
        }

        /// <summary>
        /// 結合の為にリストに登録
        /// </summary>
        /// <param name="mode">結合モード</param>
        /// <param name="argdt">SDからの情報</param>
        private void ReadyCombine(int mode, ConvPtn argdt)
        {
            // Builds one partial output entry per data pattern of argdt and merges it into
            // CombineList (COMBINE_R) or CodeCombineList (any other mode), keyed by output CMD+YY
            // and then FD. A split field carries only its own part, so several source entries can
            // each fill different parts of one output field. The first failure logs argdt and
            // returns, skipping the rest.
            Dictionary<String, Dictionary<String, ConvPtn>> temlist = null;
            if (mode == (int)COMBINE.COMBINE_R)
            {
                temlist = Global.CombineList;
            }
            else
            {
                temlist = Global.CodeCombineList;
            }
            foreach (ConvPtn bozan1 in argdt.Data)
            {
                ConvPtn pt = null;
                // Default slots, replaced by the fields the data pattern defines. A field the
                // pattern omits stays a bare named field.
                Field[] MyField = new Field[]
                {
                    new Field("cmd"),
                    new Field("yy"),
                    new Field("fd"),
                    new Field("sd"),
                    new Field("ed")
                };
                bool Err = false;
                try
                {
                    // Enumerating the data pattern yields its fields.
                    foreach (Field fldMy in bozan1)
                    {
                        String[] mySplit = null;
                        String mytem = "";
                        Field myFld = null;
                        Field tgtFld = null;
                        Myitem myItm = null;

                        // A three-part Paramator takes its value from the named source field, or
                        // uses the third part as a literal. Any other non-empty Paramator is
                        // passed whole to getfield. An empty Paramator uses the field's own name.
                        if (fldMy.Paramator.Length > 0)
                        {
                            mySplit = fldMy.Paramator.Split(',');
                            if (mySplit.Length == 3)//変換元情報
                            {
                                // The third part names a source field of argdt. If that field is
                                // absent, the third part itself becomes the value.
                                myFld = argdt.getfield(mySplit[2]);
                                if (myFld == null)
                                {
                                    mytem = mySplit[2];
                                }
                                else if (myFld.Data == COMBINE.NONE.ToString())
                                {//ここでNONEはキャンセル
                                    mytem = myFld.Data;
                                }
                                else
                                {
                                    // Clearing fldMy.Data to the literal empty string makes
                                    // ParamtoData take the source field's data instead of the
                                    // pattern's fixed text.
                                    fldMy.Data = "";
                                }
                            }
                            else
                            {
                                myFld = argdt.getfield(fldMy.Paramator);
                            }
                        }
                        else
                        {
                            myFld = argdt.getfield(fldMy.Name);
                        }

                        // This is a reference test, not a value test. It is true while mytem still
                        // holds its initial literal, which means no branch above chose a value,
                        // and then ParamtoData derives it.
                        if (object.ReferenceEquals(mytem, ""))
                        {
                            mytem = ParamtoData(myFld, fldMy);
                        }
                        // NONE from any path becomes an empty value.
                        if (mytem == COMBINE.NONE.ToString())
                        {
                            mytem = "";
                        }
                        tgtFld = new Field(fldMy.Name);
                        // With two or more parts, the first is the field's part count and the
                        // second is this value's 1-based part index. "2,1,sd" puts the value as
                        // part 1 of a two-part field.
                        if (mySplit != null && mySplit.Length > 1)
                        {//変換先の[]カッコ表示させてるところへ代入
                            myItm = new Myitem();
                            // A non-numeric count or index throws, and the whole data pattern is
                            // marked as failed.
                            myItm.index = int.Parse(mySplit[1]);
                            myItm.Val = mytem;

                            // Combine needs all Maxitems parts before it writes the field.
                            tgtFld.Maxitems = int.Parse(mySplit[0]);
                            tgtFld.Items.Add(myItm.index, myItm);
                        }
                        else
                        {
                            tgtFld.Data = mytem;
                        }
                        switch (fldMy.Name)
                        {
                            case "cmd":
                                MyField[0] = tgtFld;
                                break;
                            case "yy":
                                MyField[1] = tgtFld;
                                break;
                            case "fd":
                                MyField[2] = tgtFld;
                                break;
                            case "sd":
                                MyField[3] = tgtFld;
                                break;
                            case "ed":
                                MyField[4] = tgtFld;
                                break;
                        }
                    }
                    // 結合予定Dictionaryに登録
                    if (temlist.ContainsKey(MyField[0].Data + MyField[1].Data))// CMD YY単位で登録
                    {
                        // The key uses the Data of the output CMD, YY and FD fields, not their
                        // parts.
                        if (temlist[MyField[0].Data + MyField[1].Data].ContainsKey(MyField[2].Data))
                        {
                            pt = temlist[MyField[0].Data + MyField[1].Data][MyField[2].Data];
                        }
                    }
                    if (pt == null)
                    {
                        // The first piece for this key becomes a new entry with its five fields in
                        // the order cmd, yy, fd, sd, ed.
                        pt = new ConvPtn();
                        for (int i = 0; i < 5; i++)
                        {
                            pt[i] = MyField[i];
                        }
                    }
                    else
                    {
                        // Later pieces add only their indexed parts to the matching field of the
                        // existing entry. Their plain Data values are ignored.
                        foreach (Field bb in MyField)
                        {
                            if (bb.Maxitems > 0)
                            {
                                foreach (Int32 ii in bb.Items.Keys)
                                {
                                    pt.getfield(bb.Name).Items.Add(ii, bb.Items[ii]);
                                }
                            }
                        }
                    }
                }
                catch
                {
                    Err = true;
                }
                if (!Err)
                {
                    // The source pattern is kept in the entry's Data so Combine can log every
                    // contributing source line.
                    pt.Data.Add(argdt);
                    // Global.AddCombineList receives the chosen list, so both list kinds go
                    // through the same registration.
                    Global.AddCombineList(pt, temlist);
                }
                else
                {
                    LogFiles.WriteEventsLog(EventLogState.CONV_FAILURE, argdt.FileName, "[" + LogFiles.FormatFeild(4, argdt.CMD.Data + argdt.YY.Data, argdt.FD.Data, argdt.SD.Data, argdt.ED.Data) + "]");
                    return;
                }
            }
        }

        /// <summary>
        /// 結合と単体判定
        /// </summary>
        private void Combine()
        {
            {
                // Turns each queued entry in CombineList, then CodeCombineList, into one output
                // line. Plain fields use Data. Split fields join parts 1..Maxitems in order, and a
                // missing part fails the whole entry. A three-part SD with parts "1", "2", "3"
                // gives "123", while two of three parts logs every source as a failure.
                Dictionary<String, Dictionary<String, ConvPtn>> temlist = null;
                for (int dtf = 0; dtf < 2; dtf++)
                {
                    if (dtf == 0)
                    {
                        temlist = Global.CombineList;
                    }
                    else
                    {
                        temlist = Global.CodeCombineList;
                    }
                    foreach (string cmd in temlist.Keys)// フィールドコードとアドレス挿入コードで分ける 
                    {
                        foreach (string fd in temlist[cmd].Keys)// FD単位で分ける
                        {
                            ConvPtn pt = temlist[cmd][fd];
                            string CMD = "";
                            string YY = "";
                            string FD = "";
                            string SD = "";
                            string ED = "";
                            bool Err = false;
                            try
                            {
                                foreach (Field bz in pt)
                                {
                                    string mystr = "";
                                    if (bz.Maxitems == 0)
                                    {// Dataを展開する
                                        mystr = bz.Data;
                                    }
                                    else
                                    {
                                        if (bz.Items.Count == bz.Maxitems)
                                        {// 各インデックスのDataを展開する
                                            // Parts are read by index 1..Maxitems, so a part
                                            // stored under any other index fails the entry with a
                                            // lookup exception.
                                            for (int i = 0; i < bz.Maxitems; i++)
                                            {
                                                mystr = mystr + bz.Items[i + 1].Val;
                                            }
                                        }
                                        else
                                        {
                                            Err = true;
                                        }
                                    }
                                    // Stops reading fields at the first incomplete split field.
                                    if (Err) break;
                                    switch (bz.Name)
                                    {
                                        case "cmd":
                                            CMD = mystr;
                                            break;
                                        case "yy":
                                            YY = mystr;
                                            break;
                                        case "fd":
                                            FD = mystr;
                                            break;
                                        case "sd":
                                            SD = mystr;
                                            break;
                                        case "ed":
                                            ED = mystr;
                                            break;
                                    }
                                }
                            }
                            catch
                            {
                                Err = true;
                            }
                            // An empty SD, including a failure that happened before SD was read,
                            // is logged as not written for each source. This check comes before
                            // the failure log below.
                            if (SD.Length == 0)
                            {
                                foreach (ConvPtn tmpCmd in pt.Data)
                                {
                                    LogFiles.WriteEventsLog(EventLogState.NOT_WRITE, tmpCmd.FileName,"[" + LogFiles.FormatFeild(4, tmpCmd.CMD.Data + tmpCmd.YY.Data, tmpCmd.FD.Data, tmpCmd.SD.Data, tmpCmd.ED.Data) + "]");
                                }
                                continue;
                            }
                            if (!Err)
                            {
                                foreach (ConvPtn tmpCmd in pt.Data)
                                {
                                    // On success each contributing source gets its own converted
                                    // log line, but only one result entry is added.
                                    LogFiles.WriteConvertedLog(CMD + YY, FD, SD, ED, "[" + LogFiles.FormatFeild(5, tmpCmd.CMD.Data + tmpCmd.YY.Data, tmpCmd.FD.Data, tmpCmd.SD.Data, tmpCmd.ED.Data) + "]");
                                }
                                Global.AddResultList(CMD + YY, FD, SD, ED);
                            }
                            else
                            {
                                // On failure every source that contributed a piece is logged,
                                // since the combined line cannot be written.
                                foreach (ConvPtn tmpCmd in pt.Data)
                                {
                                    LogFiles.WriteEventsLog(EventLogState.CONV_FAILURE, tmpCmd.FileName,"[" + LogFiles.FormatFeild(4, tmpCmd.CMD.Data + tmpCmd.YY.Data, tmpCmd.FD.Data, tmpCmd.SD.Data, tmpCmd.ED.Data) + "]");
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 変換処理（条件単体）
        /// </summary>
        /// <param name="argdt"></param>
        private void Excute(ConvPtn argdt)
        {
            // Writes one output line per data pattern of argdt. Each field takes its value from
            // argdt's fields through ParamtoData, or from a numeric offset. ConvCMD has already
            // filled argdt's fields with this entry's actual values.
            bool Err;
            string CMD, YY, FD, SD, ED, mystr;
            Field tmpf;

            foreach (ConvPtn bozan in argdt.Data)
            {
                Err = false;
                CMD = "";
                YY = "";
                FD = "";
                SD = "";
                ED = "";
                mystr = "";

                try
                {
                    foreach (Field bz in bozan)
                    {
                        tmpf = null;
                        mystr = "";
                        if (bz.Paramator.Length > 0)
                        {
                            string[] parse = bz.Paramator.Split(',');
                            // "field,offset" adds the offset to the source field's number and
                            // keeps its width. Source "007" with offset 1 gives 8 formatted d3, so
                            // "008". A sum wider than the source keeps all its digits: "99" plus 1
                            // gives "100".
                            if (parse.Length == 2)
                            {
                                tmpf = argdt.getfield(parse[0]);
                                if (tmpf != null)
                                {
                                    int len = tmpf.Data.Length;
                                    // A non-numeric source or offset throws, and the line is
                                    // logged as a failure.
                                    mystr = string.Format("{0:d" + len + "}", int.Parse(tmpf.Data) + int.Parse(parse[1]));
                                }
                            }
                            else
                            {
                                tmpf = argdt.getfield(bz.Paramator);
                            }
                        }
                        else
                        {
                            tmpf = argdt.getfield(bz.Name);
                        }
                        // Same reference test as in ReadyCombine: ParamtoData fills the value only
                        // when no offset result was produced.
                        if (object.ReferenceEquals(mystr, ""))
                        {
                            mystr = ParamtoData(tmpf, bz);
                        }
                        if (mystr == COMBINE.NONE.ToString())
                        {
                            mystr = "";
                        }
                        switch (bz.Name)
                        {
                            case "cmd":
                                CMD = mystr;
                                break;
                            case "yy":
                                YY = mystr;
                                break;
                            case "fd":
                                FD = mystr;
                                break;
                            case "sd":
                                SD = mystr;
                                break;
                            case "ed":
                                ED = mystr;
                                break;
                        }
                    }
                }
                catch
                {
                    Err = true;
                }

                // An empty SD is logged as not written, and this check comes before the failure
                // and success cases.
                if (SD.Length == 0)
                {
                    LogFiles.WriteEventsLog(EventLogState.NOT_WRITE, argdt.FileName, "[" + LogFiles.FormatFeild(4, argdt.CMD.Data + argdt.YY.Data, argdt.FD.Data, argdt.SD.Data, argdt.ED.Data) + "]");
                }
                else if (!Err)
                {
                    LogFiles.WriteConvertedLog(CMD + YY, FD, SD, ED, "[" + LogFiles.FormatFeild(4, argdt.CMD.Data + argdt.YY.Data, argdt.FD.Data, argdt.SD.Data, argdt.ED.Data) + "]");
                    Global.AddResultList(CMD + YY, FD, SD, ED);
                }
                else
                {
                    LogFiles.WriteEventsLog(EventLogState.CONV_FAILURE, argdt.FileName, "[" + LogFiles.FormatFeild(4, argdt.CMD.Data + argdt.YY.Data, argdt.FD.Data, argdt.SD.Data, argdt.ED.Data) + "]");
                }
            }
        }

        /// <summary>
        /// パターンファイルに基づき作変用のFDを整形する
        /// </summary>
        /// <param name="befFid"></param>
        /// <param name="aftFid"></param>
        /// <returns></returns>
        private string ParamtoData(Field befFid, Field aftFid)
        {
            // Builds one target field value. Without parts, it takes the pattern's own Data unless
            // that is the literal empty string, in which case it takes the source Data. It then
            // strips each CharacterErased character and converts between types "c" and "s" when
            // they differ. With parts, it cuts the source Data into pieces and pads them to the
            // target lengths.
            int wk = 0;
            string work = "";

            if (aftFid.Items.Count == 0)
            {
                if (object.ReferenceEquals(aftFid.Data, ""))
                {
                    work = befFid.Data;
                }
                else
                {
                    work = aftFid.Data;
                }

                // Each character of CharacterErased is removed wherever it occurs: ",-" turns
                // "1,2-3" into "123".
                if (aftFid.CharacterErased.Length > 0)
                {
                    for (int i = 0; i < aftFid.CharacterErased.Length; i++)
                    {
                        work = work.Replace(aftFid.CharacterErased.Substring(i, 1), "");
                    }
                }
                // Only the "c" to "s" and "s" to "c" conversions are done. Any other pair of types
                // leaves the value as it is.
                if (befFid.DataType != aftFid.DataType)
                {
                    if (aftFid.DataType == "s")
                    {
                        if (befFid.DataType == "c")
                        {
                            // Source type "c" holds hex byte pairs, which are decoded as Shift_JIS
                            // text.
                            work = ConvByteCodeToStr(work);
                        }
                    }
                    else if (aftFid.DataType == "c")
                    {
                        if (befFid.DataType == "s")
                        {
                            work = StrToascii(work);
                        }
                    }
                }
            }
            else
            {
                string wkstr;
                // Example: source Data "123456" with source parts 1 (Lenfix 2) and 2 (Lenfix 4)
                // gives "12" and "3456". A target part 1 with Lenfix 3 pads "12" to "012", so the
                // result is "0123456". Pieces follow the target's Items order, and wk moves only
                // for fixed-length parts.
                foreach (Myitem itm in aftFid.Items.Values)
                {
                    wkstr = "";
                    if (befFid != null && befFid.Items.ContainsKey(itm.index))
                    {
                        Myitem befItm = befFid.Items[itm.index];
                        if (befItm.Lenfix != -1)
                        {
                            // Substring throws when the source Data is shorter than the parts
                            // require.
                            wkstr = befFid.Data.Substring(wk, befItm.Lenfix);
                            wk = wk + befItm.Lenfix;
                        }
                        else
                        {
                            // A source part with Lenfix -1 takes the whole Data, not just what is
                            // left.
                            wkstr = befFid.Data;
                        }
                        if (itm.Lenfix != -1 && befItm.Lenfix != itm.Lenfix)
                        {
                            // PadLeft only lengthens. A piece already longer than the target
                            // length is kept whole.
                            wkstr = wkstr.PadLeft(itm.Lenfix, '0');
                        }
                        work = work + wkstr;
                    }
                }
            }
            return work;
        }

        /// <summary>
        /// スクリプト コマンド登録
        /// </summary>
        private int WriteScriptCMD()
        {
            // Writes the script: header lines when all ranges are selected, then every ResultList
            // entry in SinarioList key order, then ScriptEnd and a final @BK line. Progress covers
            // 70-100: with max 200, entry 100 shows 100*30/200+70 = 85.
            int cnt = 0;
            int max = ResultCmdTotalCount();

            // With no results, progress jumps to 100 and 11 is returned. ConvertCallback logs that
            // as no data, and no script lines are written.
            if (max == 0)
            {
                SetProgresValue(100);//変換対象無し
                return 11;
            }

            //共通の標準データ
            if (SelectRange.Contains(((int)RANGE.ALL).ToString()))
            {
                // The header is written only for the all range. The arguments go to
                // LogFiles.WriteScript as they stand.
                LogFiles.WriteScript(false, "00", "1", "CCC", "", "Init");
                LogFiles.WriteScript(false, "@WAIT", "300", "", "", "Init");
                LogFiles.WriteScript(false, "@BK", "", "", "", "Init");
                LogFiles.WriteScript(true, "0400", "02", "00", "", "Init");
                LogFiles.WriteScript(true, "@TIME", "PC", "", "", "TIME");
            }

            //出力
            foreach (string cmd in SinarioList)
            {
                if (Global.ResultList.ContainsKey(cmd))
                {
                    switch (cmd)
                    {
                        case "12":
                        case "13":
                        case "15":
                        case "16":
                        case "17":
                        case "18":
                        case "1D":
                        case "30":
                        case "35":
                        case "77":
                            // For the listed keys the entries are sorted by FD and then by CMD
                            // before writing. Other keys are written in the order they were added.
                            Global.ResultList[cmd].Sort( Sort<ScriptFeilds>(
                                (x, y) => { return x.FD.CompareTo(y.FD); },
                                (x, y) => { return x.CMD.CompareTo(y.CMD); }));
                            break;
                    }
                    foreach (ScriptFeilds itm in Global.ResultList[cmd])
                    {
                        MsgEvent.WaitOne();
                        // A cancel returns 9 before ScriptEnd, so the closing lines are not
                        // written.
                        if (_canceled) return 9;

                        // 100件毎に少し待たせる（表示が未更新となる対策）
                        if (cnt % 100 == 0)
                        { 
                            // Sleeps 30 ms every 100 entries, the first included, so the progress
                            // can paint.
                            System.Threading.Thread.Sleep(30);
                        }
                        SetProgresValue((cnt * 30 / max) + 70);

                        // Each ScriptFeilds entry is written by LogFiles.
                        LogFiles.WriteScript(itm);
                        cnt++;
                    }
                }
            }
            LogFiles.ScriptEnd();
            // The final @BK line is written after ScriptEnd.
            LogFiles.WriteScript(true, "@BK", "", "", "", "BK");
            return -1;
        }

        /// <summary>
        /// 2段階の比較を行うComparer
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="before"></param>
        /// <param name="after"></param>
        /// <returns></returns>
        private Comparison<T> Sort<T>(Comparison<T> before, Comparison<T> after)
        {
            // Combines two comparisons: the second decides only when the first ties. With FD then
            // CMD, (FD "01", CMD "1D90") and (FD "01", CMD "1D01") tie on FD and are ordered by
            // CMD, which puts 1D01 first.
            return (T x, T y) =>
                {
                    int res = before(x, y);
                    if (res != 0)
                    {
                        return res;
                    }
                    return after(x, y);
                };
        }
        #region -- 共通関数 --

        /// <summary>
        /// プログレスバーに進捗状況を指示する
        /// </summary>
        /// <param name="value"></param>
        private void SetProgresValue(int value)
        {
            // Workers call this. Invoke waits for the UI thread, so the updates arrive in order
            // and each one has been applied before the worker continues.
            if (this.InvokeRequired)
            {
                // メインスレッド以外から呼ばれたときは
                this.Invoke((MethodInvoker)delegate { SetProgresValue(value); });
                return;
            }

            // Values above 100 are capped at 100. There is no lower bound.
            if (value > 100)
            {
                value = 100;
            }
            lblState.Text = value + SystemDataConvlng.MSG(12);
            pgrState.Value = value;
        }

        /// <summary>
        /// 読み込みPath取得
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private bool FoldaOpen(ref string path)
        {
            // Opens a folder dialog at the current path. path changes only when the user presses
            // OK, and any exception returns false.
            try
            {
                using (FolderBrowserDialog dlg = new FolderBrowserDialog())
                {
                    dlg.Description = SystemDataConvlng.MSG(0);
                    dlg.RootFolder = Environment.SpecialFolder.Desktop;
                    // Starting from the current value lets the user see the folder chosen before.
                    dlg.SelectedPath = path;
                    dlg.ShowNewFolderButton = false;

                    if (dlg.ShowDialog(this) == DialogResult.OK)
                    {
                        path = dlg.SelectedPath;
                        return true;
                    }
                }
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// ボタンダウン時の処理切り替え
        /// </summary>
        private void btn_state()
        {
            // 不使用の場合打ち消し
            btnConv.Visible = false;
            // All five buttons are hidden first, then the step's own set is shown: Next and Close
            // on the top step; Next, Back and Close on the folder, range and result steps; Back,
            // Convert and Close on the ready step; only Cancel while reading or converting.
            btnNext.Visible = false;
            btnBack.Visible = false;
            btnClose.Visible = false;
            btnCancel.Visible = false;

            switch (Sinario[_ActPage])
            {
                case 0://初期画面
                    btnNext.Visible = true;
                    btnClose.Visible = true;
                    break;
                case 2://フォルダ選択
                    btnNext.Visible = true;
                    btnBack.Visible = true;
                    btnClose.Visible = true;
                    break;

                case 4://範囲選択
                case 6:
                    btnNext.Visible = true;//変換前範囲確認
                    btnBack.Visible = true;
                    btnClose.Visible = true;
                    break;
                case 10://変換前最終確認
                    btnBack.Visible = true;
                    btnConv.Visible = true;
                    btnClose.Visible = true;
                    break;
                case 9:
                case 11:
                    btnCancel.Visible = true;
                    break;
                case 12:
                case 13:
                    // Next on step 12 goes to 13. On 13 it offers to start again, and Back returns
                    // to the ready step as set in BeforBackPanel.
                    btnNext.Visible = true;
                    btnBack.Visible = true;
                    btnClose.Visible = true;
                    break;
            }
        }

        /// <summary>
        /// 出力先フォルダに既に出力済みのファイルがあれば中断を促す
        /// </summary>
        /// <returns></returns>
        private bool CheckAllFiles()
        {
            // Returns true if any file sits directly in OUTPUT\Converted or in OUTPUT. Subfolders
            // are not searched. A missing Converted folder throws before OUTPUT is checked, and
            // the catch then gives false.
            try
            {
                string[] files = System.IO.Directory.GetFiles(_SavePath + "\\OUTPUT" + @"\Converted\");

                if (files.Length > 0)
                {
                    // One file is enough to ask the user about deleting.
                    return true;
                }
                else
                {
                    files = System.IO.Directory.GetFiles(_SavePath + "\\OUTPUT" + @"\");
                    if (files.Length > 0)
                    {
                        return true;
                    }
                }
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// 出力済みファイルを削除する
        /// </summary>
        /// <returns></returns>
        private bool DeleteFiles()
        {
            // Deletes the top-level files of OUTPUT\Converted, then those of OUTPUT, and leaves
            // the folders. Per-file failures are swallowed in DeleteFile, and a missing folder
            // ends the whole pass in the outer catch.
            try
            {
                foreach (string oldFile in System.IO.Directory.GetFiles(_SavePath + "\\OUTPUT" + @"\Converted\"))
                {
                    DeleteFile(oldFile);
                }

                foreach (string oldFile in System.IO.Directory.GetFiles(_SavePath + "\\OUTPUT" + @"\"))
                {
                    DeleteFile(oldFile);
                }
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// ファイル個別削除
        /// </summary>
        /// <param name="stFilePath"></param>
        private void DeleteFile(string stFilePath)
        {
            try
            {
                FileInfo cFileInfo = new FileInfo(stFilePath);
                if (cFileInfo.Exists)
                {
                    // The read-only attribute is cleared first because FileInfo.Delete fails on
                    // read-only files.
                    if ((cFileInfo.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        // Setting Normal replaces all other attributes as well.
                        cFileInfo.Attributes = FileAttributes.Normal;
                    }
                    cFileInfo.Delete();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 実行中の終了処理は行わない
        /// </summary>
        /// <returns></returns>
        private bool CheckEnd()
        {
            // Refuses the close during reading (9) or converting (11) and pauses the worker
            // through MsgEvent while the message shows. Every other step allows the close.
            switch (Sinario[_ActPage])
            {
                case 9:
                    MsgEvent.Reset();
                    // The message is informational. Its answer is ignored and the close is refused
                    // anyway.
                    SystemDataConvlng.DispMessage(this, 1, "1");
                    MsgEvent.Set();
                    return false;

                case 11:
                    MsgEvent.Reset();
                    SystemDataConvlng.DispMessage(this, 1, "5");
                    MsgEvent.Set();
                    return false;
            }
            return true;
        }

        /// <summary>
        /// BCをシフトJISでデコードする
        /// </summary>
        /// <param name="argStr"></param>
        /// <returns></returns>
        public String ConvByteCodeToStr(String argStr)
        {
            // Reads the text as pairs of hex digits, turns them into bytes and decodes them as
            // Shift_JIS: "4142" becomes "AB". An odd length returns an empty string. A pair that
            // is not hex throws from Byte.Parse to the caller.
            if((argStr.Length % 2) != 0)
            {
                return "";
            }
            byte[] bytay = new byte[argStr.Length / 2];

            for (int i = 0; i < argStr.Length; i += 2)
            {
                // Example: pair "41" at i = 0 becomes byte 0x41 at index 0.
                bytay[i / 2] = Byte.Parse(argStr.Substring(i, 2), System.Globalization.NumberStyles.HexNumber);
            }

            return System.Text.Encoding.GetEncoding("shift_jis").GetString(bytay);
        }

        /// <summary>
        /// 置換データをぶとcodeでかえす
        /// </summary>
        /// <param name="argStr"></param>
        /// <returns></returns>
        public string StrToascii(String argStr)
        {
            string asc = "";
            string val = "";
            try
            {
                // Reverse of ConvByteCodeToStr: encodes the text as Shift_JIS and writes each byte
                // as two uppercase hex digits, so "AB" gives "4142". If encoding throws, the empty
                // result is returned.
                byte[] buf = System.Text.Encoding.GetEncoding("shift_jis").GetBytes(argStr);
                for (int i = 0; i < buf.Length;i++ )
                {
                    asc = buf[i].ToString("X2");
                    val = val + asc;
                }
            }
            catch { }
            return val;
        }

        /// <summary>
        /// レスポンスエラーメッセージリストを作る
        /// </summary>
        private void InitResponseErr()
        {
            // Builds one regular expression of alternatives joined by "|". The parentheses are
            // regex groups, not literal characters, so each alternative matches its text anywhere
            // in an SD value, "CODE NOT USED" for example. Characters such as "?" keep their regex
            // meaning.
            StringBuilder aLineText = new StringBuilder();
            aLineText.Append("(DIGIT ERROR)|");
            aLineText.Append("(DATA ERROR)|");
            aLineText.Append("(CODE NOT ALLOWED)|");
            aLineText.Append("(CODE NOT USED)|");
            aLineText.Append("(DATA NOT FOUND)|");
            aLineText.Append("(WAIT, BUSY NOW)|");
            aLineText.Append("(ASSIGNED ALREADY)|");
            aLineText.Append("(HARD WARE ERROR)|");
            aLineText.Append("(WD ERROR)|");
            aLineText.Append("(TRK NOT ASSIGNED)|");
            aLineText.Append("(MEMORY FULL)|");
            aLineText.Append("(DATA NOT SET)|");
            aLineText.Append("(MEMORY CLEAR?)|");
            aLineText.Append("(CODE NOTALLOWED)|");
            aLineText.Append("(USE CM)|");
            aLineText.Append("(SEE CM)|");
            aLineText.Append("(ASSIGNED TO)|");
            aLineText.Append("(PAM_LACK INPUT)|");
            aLineText.Append("(PAM_PORT TROUBLES)|");
            aLineText.Append("(PAM_SYSERROR)|");
            aLineText.Append("(PAM_CMD RERR)|");
            aLineText.Append("(PAM_CMD WERR)|");
            aLineText.Append("(PAM_WRITE ERROR)|");
            aLineText.Append("(PAM_MEM OVERFLOW)|");
            aLineText.Append("(PAM_NO DUMY NUM)|");
            aLineText.Append("(END)|");
            aLineText.Append("(WRONG)|");
            aLineText.Append("(ERROR)|");
            aLineText.Append("(INITIAL?)|");
            aLineText.Append("(COMMAND=)|");
            aLineText.Append("(PAM_OK)|");
            aLineText.Append("(PAM_NONE)|");
            aLineText.Append("(PAM_TIMEOUT)|");
            aLineText.Append("(PAM_USERCANCEL)");
            // ErrList is built once, at form load, before any conversion calls ChkPBXResponse.
            ErrList = aLineText.ToString();
            aLineText = null;            
        }

        /// <summary>
        /// レスポンス文章からエラーかを判定する
        /// </summary>
        /// <param name="strSD">SD Data</param>
        /// <returns></returns>
        private bool ChkPBXResponse(string strSD)
        {
            //空欄はResponseではない
            if (strSD.Length == 0)
            {
                // An empty SD is never treated as a response. Any other value counts as one when
                // any ErrList alternative occurs anywhere in it.
                return false;
            }
            // The pattern is passed as text each time, so the static Regex.IsMatch parses it on
            // each call.
            return Regex.IsMatch(strSD, ErrList);
        }

        /// <summary>
        /// ツールチップの表示開始
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtPath_MouseHover(object sender, EventArgs e)
        {
            // Shows the tooltip as a plain box when the mouse hovers. The text itself is set in
            // txtPath_TextChanged.
            Tooltip_show(true,false);
        }


        /// <summary>
        /// ツールチップの出力
        /// </summary>
        /// <param name="value">オンオフ</param>
        /// <param name="Balloon">吹き出し</param>
        private void Tooltip_show(Boolean value,Boolean Balloon)
        {
            // Switching the tooltip off first and then setting Active restarts it, so a changed
            // IsBalloon takes effect. On error the tooltip is left off.
            if (tipFile != null)
            {
                try
                {
                    if (tipFile.Active)
                    {
                        tipFile.Active = false;
                    }
                    tipFile.IsBalloon = Balloon;
                    tipFile.Active = value;
                }
                catch
                {
                    tipFile.Active = false;
                }
            }
        }

        /// <summary>
        /// シンプルコンバート
        /// </summary>
        private int RunImpleConv()
        {
            // Runs only for range keys "0" or "1", otherwise it just sets progress to 10. It sets
            // NorthAmericaFlagForPHS, converts CM14 or CM10 entries according to CheckVersion, and
            // converts every CM07 entry while recording each AP's new slot pair in
            // apSlotPairManager. It then logs the AA entries that cannot follow their AP. Progress
            // covers 0-10: with 40 conversions, the 20th shows 20*10/40 = 5.
            if ((!(SelectRange.Contains("1") || SelectRange.Contains("0"))))
            {
                SetProgresValue(10);
                return -1;
            }

            // Initialize comes before the count and the flag, so both are set against freshly
            // initialised state.
            ImpleConvUtil.Initialize();

            // Progress below divides by this total.
            int TotalConvCount = ImpleConvUtil.GetTotalConvCount();
            int ConvedCount = 0;
            // The flag is false only when the AE 00 values present agree. With both present, 03
            // must be "255" and 05 "NONE". With one present, that value alone decides. With
            // neither present, the flag is false. Any other value sets it true.
            if (Global.IsAliveCmdData("AE", "00", "03", Global.DATA_SOURCE.BASE) && Global.IsAliveCmdData("AE", "00", "05", Global.DATA_SOURCE.BASE))
            {
                if ("255".Equals(Global.ConvBase["AE"]["00"]["03"].SD) && "NONE".Equals(Global.ConvBase["AE"]["00"]["05"].SD))
                {
                    ImpleConvUtil.NorthAmericaFlagForPHS = false;
                }
                else
                {
                    ImpleConvUtil.NorthAmericaFlagForPHS = true;
                }
            }
            else if (Global.IsAliveCmdData("AE", "00", "03", Global.DATA_SOURCE.BASE))
            {
                if ("255".Equals(Global.ConvBase["AE"]["00"]["03"].SD))
                {
                    ImpleConvUtil.NorthAmericaFlagForPHS = false;
                }
                else
                {
                    ImpleConvUtil.NorthAmericaFlagForPHS = true;
                }
            }
            else if (Global.IsAliveCmdData("AE", "00", "05", Global.DATA_SOURCE.BASE))
            {
                if ("NONE".Equals(Global.ConvBase["AE"]["00"]["05"].SD))
                {
                    ImpleConvUtil.NorthAmericaFlagForPHS = false;
                }
                else
                {
                    ImpleConvUtil.NorthAmericaFlagForPHS = true;
                }
            }
            else
            {
                ImpleConvUtil.NorthAmericaFlagForPHS = false;
            }

            // PI converts CM14 entries and CI converts CM10 entries. UNKNOWN converts nothing and
            // logs each CM14 entry as a failure, or, when there are none, each CM10 entry.
            switch (CheckVersion())
            {
                case ImpleConvUtil.IPS_VERSION.PI:
                    if (Global.ConvBase.ContainsKey("14"))
                    {
                        // Both loops read only the YY "" bucket of the command. Each FD gets its
                        // log record cleared, filled by the conversion and written.
                        Dictionary<string, CmdItem> tarCMD = Global.ConvBase["14"][""];
                        foreach (string fd in tarCMD.Keys)
                        {
                            MsgEvent.WaitOne();
                            if (_canceled) return 9;

                            ImpleConvUtil.Log.Clear();
                            ImpleConvUtil.Log.SetConvTargetCMD("14", "", fd, tarCMD[fd]);
                            ConvertCM14(fd);

                            ImpleConvUtil.Log.WriteLog();
                            ConvedCount++;
                            // This shares the progress range with the CM07 loop because
                            // ConvedCount keeps counting there.
                            SetProgresValue((ConvedCount * 10 / TotalConvCount));
                            System.Windows.Forms.Application.DoEvents();
                        }
                    }
                    break;
                case ImpleConvUtil.IPS_VERSION.CI:
                    if (Global.ConvBase.ContainsKey("10"))
                    {
                        Dictionary<string, CmdItem> tarCMD = Global.ConvBase["10"][""];
                        foreach (string fd in tarCMD.Keys)
                        {
                            MsgEvent.WaitOne();
                            if (_canceled) return 9;
                            ImpleConvUtil.Log.Clear();
                            ImpleConvUtil.Log.SetConvTargetCMD("10", "", fd, tarCMD[fd]);
                            ConvertCM10(fd);

                            ImpleConvUtil.Log.WriteLog();
                            ConvedCount++;
                            SetProgresValue((ConvedCount * 10 / TotalConvCount));
                            System.Windows.Forms.Application.DoEvents();
                        }
                    }
                    break;
                case ImpleConvUtil.IPS_VERSION.UNKNOWN:
                    // Only one command's entries are logged: CM14 when present, otherwise CM10.
                    if (Global.IsAliveCmdData("14", null, null, Global.DATA_SOURCE.BASE))
                    {
                        foreach (string lenstr in Global.ConvBase["14"][""].Keys)
                        {
                            ImpleConvUtil.Log.WriteEventsLog(EventLogState.CONV_FAILURE, "14", "", lenstr);
                        }
                    }
                    else if (Global.IsAliveCmdData("10", null, null, Global.DATA_SOURCE.BASE))
                    {
                        foreach (string lenstr in Global.ConvBase["10"][""].Keys)
                        {
                            ImpleConvUtil.Log.WriteEventsLog(EventLogState.CONV_FAILURE, "10", "", lenstr);
                        }
                    }
                    break;
            }

            // Shared by all CM07 entries, so ports of the same AP reuse one slot. The AA pass
            // below reads it to find where each AP went.
            Dictionary<string, string> apSlotPairManager = new Dictionary<string, string>();
            if (Global.IsAliveCmdData("07", null, null, Global.DATA_SOURCE.BASE))
            {
                foreach (string yy in Global.ConvBase["07"].Keys)
                {
                    Dictionary<string, CmdItem> tarCMD = Global.ConvBase["07"][yy];
                    foreach (string fd in tarCMD.Keys)
                    {
                        MsgEvent.WaitOne();
                        if (_canceled) return 9;

                        ImpleConvUtil.Log.Clear();
                        ImpleConvUtil.Log.SetConvTargetCMD("07", yy, fd, tarCMD[fd]);
                        // The map is passed by ref, and the first port of each AP adds its slot
                        // pair here.
                        ConvertCM07x(yy, fd, ref apSlotPairManager);

                        ImpleConvUtil.Log.WriteLog();
                        ConvedCount++;
                        SetProgresValue((ConvedCount * 10 / TotalConvCount));
                        System.Windows.Forms.Application.DoEvents();
                    }
                }
            }

            if (Global.IsAliveCmdData("AA", null, null, Global.DATA_SOURCE.BASE))
            {
                string tmpYY = string.Empty;
                foreach (string yy in Global.ConvBase["AA"].Keys)
                {
                    // The regex matches YY 03, 04, 05, 07, 08, 10, 11 and 14. The first YY outside
                    // that set supplies the FD list checked below.
                    if (!Regex.IsMatch(yy, "^((0[34578])|(1[014]))$"))
                    {
                        tmpYY = yy;
                        break;
                    }
                }
                if (tmpYY != string.Empty)
                {
                    // The FDs here are AP keys, the same keys used in apSlotPairManager.
                    foreach (string fd in Global.ConvBase["AA"][tmpYY].Keys)
                    {
                        bool Reg_none = false;
                        string newApPort;
                        // An FD whose AP got no slot pair, or whose pair has no 05/1 result,
                        // cannot carry its AA data. Every AA entry for that FD is then logged: as
                        // a failure for YY outside the set, and as not written for YY inside it.
                        if (!apSlotPairManager.TryGetValue(fd, out newApPort))
                        {
                            Reg_none = true;
                        }
                        else if (!Global.IsAliveCmdData("05", "1", newApPort, Global.DATA_SOURCE.RESULT))
                        {
                            Reg_none = true;
                        }
                        if (Reg_none)
                        {
                            foreach(string yy in Global.ConvBase["AA"].Keys)
                            {
                                if (!Global.IsAliveCmdData("AA", yy, fd, Global.DATA_SOURCE.BASE))
                                {
                                    continue;
                                }
                                if(!Regex.IsMatch(yy, "^((0[34578])|(1[014]))$"))
                                {
                                    ImpleConvUtil.Log.WriteEventsLog(EventLogState.CONV_FAILURE, "AA", yy, fd);
                                }
                                else
                                {
                                    ImpleConvUtil.Log.WriteEventsLog(EventLogState.NOT_WRITE, "AA", yy, fd);
                                }
                            }
                        }
                    }
                }
            }
            // Always -1, so callers see a cancel only through _canceled.
            return -1;
        }

        /// <summary>
        /// CM14シンプルコンバート
        /// </summary>
        /// <param name="fd"></param>
        private void ConvertCM14(string fd)
        {
            ImpleConvUtil.APFP_STATE stat;// F/P種別
            // Converts one CM14 entry whose SD identifies a terminal. The first RegList type whose
            // regex matches the SD decides the terminal type. LenToUnit maps the FD to a unit, a
            // state and a registration type, and those pick the output: a WLAN port (10/04) with
            // 1D settings copied, a physical port (10/00) with a 05/0 slot record, a virtual port
            // (10/01), or a virtual IP trunk port (10/02).
            string v_ap = Global.ConvBase["14"][""][fd].SD;
            {
                if (v_ap == COMBINE.NONE.ToString())
                {
                    ImpleConvUtil.Log.SetErrorLog(EventLogState.NOT_WRITE, "14", "", fd, Global.ConvBase["14"][""][fd]);
                    return;
                }

                CmdItem n_cmd;
                string tkapfp;
                string tmp;
                string tmp2;
                int tmpint;
                int tmpint2;
                int slot;
                int getaBase;
                int getaOffset;
                int getaUnit;
                ImpleConvUtil.CM14_REG_TYPE type;
                Boolean Conv = false;
                foreach (ImpleConvUtil.TERMINAL_TYPE mt in ImpleConvUtil.RegList.Keys)
                {
                    if (ImpleConvUtil.RegList[mt].IsMatch(v_ap))
                    {
                        // The new entry's SD is the same terminal value, whichever port table it
                        // goes into.
                        n_cmd = new CmdItem(v_ap);
                        stat = LenToUnit(fd, out tmp, out type);
                        switch(type)
                        {
                            case ImpleConvUtil.CM14_REG_TYPE.FP:
                            case ImpleConvUtil.CM14_REG_TYPE.BS:
                            case ImpleConvUtil.CM14_REG_TYPE.WLAN:
                                if (stat == ImpleConvUtil.APFP_STATE.PHISICAL)
                                {
                                    // The WLAN path applies when 5A/10 has a record for this SD
                                    // whose value is 1 to 8 characters from 0-9, a, b, A and B. A
                                    // failed AddCmd logs the whole entry as a failure and stops.
                                    if (Global.IsAliveCmdData("5A", "10", n_cmd.SD,Global.DATA_SOURCE.BASE) && Regex.IsMatch(Global.ConvBase["5A"]["10"][n_cmd.SD].SD, "^[0123456789abAB]{1,8}$"))
                                    {
                                        // The port number comes from ImpleConvUtil, not from the
                                        // FD.
                                        tkapfp = ImpleConvUtil.GetWLANPortNumber();
                                    
                                        if (Global.AddCmd("10", "04", tkapfp, n_cmd,Global.DATA_SOURCE.RESULT))
                                        {
                                            ImpleConvUtil.Log.SetConvResultCMD("10", "04", tkapfp, n_cmd);
                                        }
                                        else
                                        {
                                            ImpleConvUtil.Log.SetErrorLog(EventLogState.CONV_FAILURE, "14", "", fd, Global.ConvBase["14"][""][fd]);
                                            return;
                                        }

                                        // A 5A value other than NONE is the ID used to copy 1D
                                        // settings. 1D/90 gets that ID when the flag is false. 1D
                                        // 01, 08, 14, 15 and 21 are copied from the ID to this SD
                                        // when their values pass each format check, and are logged
                                        // as not written otherwise.
                                        if (Global.ConvBase["5A"]["10"][n_cmd.SD].SD != COMBINE.NONE.ToString())
                                        {
                                            tmp = Global.ConvBase["5A"]["10"][n_cmd.SD].SD;

                                            // The flag test comes first, so AddCmd is not called
                                            // at all when the flag is true.
                                            if (!ImpleConvUtil.NorthAmericaFlagForPHS && Global.AddCmd("1D", "90", n_cmd.SD, new CmdItem(tmp), Global.DATA_SOURCE.RESULT))
                                            {
                                                ImpleConvUtil.Log.WriteConvertedLog("1D", "90", n_cmd.SD, "5A", "10", n_cmd.SD);
                                            }
                                        
                                            if (Global.IsAliveCmdData("1D", "01", tmp, Global.DATA_SOURCE.BASE))
                                            {
                                                if (Regex.IsMatch(Global.ConvBase["1D"]["01"][tmp].SD, "^[0123456789abAB]{1,8}$"))
                                                {
                                                    bool blChg = false;
                                                    // 1D/01's value is compared with every 5A/10 value.
                                                    // The first 5A key with the same value becomes the
                                                    // new 1D/01 value for this SD.
                                                    foreach (string wlanAreaID in Global.ConvBase["5A"]["10"].Keys)
                                                    {
                                                        if (Global.ConvBase["5A"]["10"][wlanAreaID].SD == Global.ConvBase["1D"]["01"][tmp].SD)
                                                        {
                                                            if (Global.AddCmd("1D", "01", n_cmd.SD, new CmdItem(wlanAreaID), Global.DATA_SOURCE.RESULT))
                                                            {
                                                                ImpleConvUtil.Log.WriteConvertedLog("1D", "01", n_cmd.SD, "1D", "01", tmp);
                                                                blChg = true;
                                                                break;
                                                            }
                                                        }
                                                    }
                                                    if (!blChg)
                                                    {
                                                        //該当データが見つからなかった場合
                                                        ImpleConvUtil.Log.WriteEventsLog(EventLogState.NOT_WRITE, "1D", "01", tmp);
                                                    }
                                                }
                                                else
                                                {
                                                    ImpleConvUtil.Log.WriteEventsLog(EventLogState.NOT_WRITE,"1D","01",tmp);
                                                }
                                            }
                                            if (Global.IsAliveCmdData("1D", "08", tmp, Global.DATA_SOURCE.BASE))
                                            {
                                                // Format checks: 08 needs exactly 16 hex digits, 14
                                                // must be 0 or 1, 15 must be 00-04 or 15, and 21
                                                // must be 1 to 9 decimal digits.
                                                if (Regex.IsMatch(Global.ConvBase["1D"]["08"][tmp].SD, "^[0-9a-fA-F]{16}$"))
                                                {
                                                    if (Global.AddCmd("1D", "08", n_cmd.SD, new CmdItem(Global.ConvBase["1D"]["08"][tmp].SD), Global.DATA_SOURCE.RESULT))
                                                    {
                                                        ImpleConvUtil.Log.WriteConvertedLog("1D", "08", n_cmd.SD, "1D", "08", tmp);
                                                    }
                                                }
                                                else
                                                {
                                                    ImpleConvUtil.Log.WriteEventsLog(EventLogState.NOT_WRITE, "1D", "08", tmp);
                                                }
                                            }
                                            if (Global.IsAliveCmdData("1D", "14", tmp, Global.DATA_SOURCE.BASE))
                                            {
                                                if (Regex.IsMatch(Global.ConvBase["1D"]["14"][tmp].SD, "^[01]$"))
                                                {
                                                    if (Global.AddCmd("1D", "14", n_cmd.SD, new CmdItem(Global.ConvBase["1D"]["14"][tmp].SD), Global.DATA_SOURCE.RESULT))
                                                    {
                                                        ImpleConvUtil.Log.WriteConvertedLog("1D", "14", n_cmd.SD, "1D", "14", tmp);
                                                    }
                                                }
                                                else
                                                {
                                                    ImpleConvUtil.Log.WriteEventsLog(EventLogState.NOT_WRITE, "1D", "14", tmp);
                                                }
                                            }
                                            if (Global.IsAliveCmdData("1D", "15", tmp, Global.DATA_SOURCE.BASE))
                                            {
                                                if (Regex.IsMatch(Global.ConvBase["1D"]["15"][tmp].SD, "^((0[01234])|(15))$"))
                                                {
                                                    if (Global.AddCmd("1D", "15", n_cmd.SD, new CmdItem(Global.ConvBase["1D"]["15"][tmp].SD), Global.DATA_SOURCE.RESULT))
                                                    {
                                                        ImpleConvUtil.Log.WriteConvertedLog("1D", "15", n_cmd.SD, "1D", "15", tmp);
                                                    }
                                                }
                                                else
                                                {
                                                    ImpleConvUtil.Log.WriteEventsLog(EventLogState.NOT_WRITE, "1D", "15", tmp);
                                                }
                                            }
                                            if (Global.IsAliveCmdData("1D", "21", tmp, Global.DATA_SOURCE.BASE))
                                            {
                                                if (Regex.IsMatch(Global.ConvBase["1D"]["21"][tmp].SD, "^[0-9]{1,9}$"))
                                                {
                                                    if (Global.AddCmd("1D", "21", n_cmd.SD, new CmdItem(Global.ConvBase["1D"]["21"][tmp].SD), Global.DATA_SOURCE.RESULT))
                                                    {
                                                        ImpleConvUtil.Log.WriteConvertedLog("1D", "21", n_cmd.SD, "1D", "21", tmp);
                                                    }
                                                }
                                                else
                                                {
                                                    ImpleConvUtil.Log.WriteEventsLog(EventLogState.NOT_WRITE, "1D", "21", tmp);
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Physical path: tmp holds the unit from LenToUnit and
                                        // must be numeric. FD characters 3 to 5 give the position
                                        // number that GetGetaCM14 turns into a base, an offset and
                                        // a unit size.
                                        if (!string.IsNullOrEmpty(tmp))
                                        {
                                            if (!int.TryParse(tmp, out tmpint))
                                            {
                                                ImpleConvUtil.Log.SetErrorLog(EventLogState.DATA_FORMAT_ERR, "14", "", fd, Global.ConvBase["14"][""][fd]);
                                                return;
                                            }
                                            // Substring(2,3) throws on an FD shorter than five
                                            // characters.
                                            tmp2 = fd.Substring(2,3);
                                            if (!int.TryParse(tmp2, out tmpint2))
                                            {
                                                ImpleConvUtil.Log.SetErrorLog(EventLogState.DATA_FORMAT_ERR, "14", "", fd, Global.ConvBase["14"][""][fd]);
                                                return;
                                            }
                                            // The base, offset and unit size depend on the
                                            // position number.
                                            ImpleConvUtil.GetGetaCM14(tmpint2, out getaBase, out getaOffset, out getaUnit);
                                            // Example with base 0, unit size 8 and offset 1:
                                            // position 17 gives slot 17/8+1 = 3. A slot outside
                                            // SLOT_MIN..SLOT_MAX is logged as not written.
                                            slot = (tmpint2 - getaBase) / getaUnit + getaOffset;
                                            if (ImpleConvUtil.SLOT_MIN <= slot && slot <= ImpleConvUtil.SLOT_MAX)
                                            {
                                                // The slot key is the unit and the slot as two
                                                // digits each, so unit 1 and slot 3 give "0103". Its
                                                // SD comes from Cm050SD for the terminal type. A
                                                // failed add here is not treated as an error.
                                                if (Global.AddCmd("05", "0", string.Format("{0:00}{1:00}", tmpint, slot), new CmdItem(ImpleConvUtil.Cm050SD[mt]), Global.DATA_SOURCE.RESULT))
                                                {
                                                    ImpleConvUtil.Log.WriteConvertedLog("05", "0", string.Format("{0:00}{1:00}", tmpint, slot), "05", "0", fd.Substring(0, 2));
                                                }
                                                if (mt != ImpleConvUtil.TERMINAL_TYPE.BS)
                                                {
                                                    // Port numbers: non-BS terminals use (position mod
                                                    // unit size)+1, so 17 with unit size 8 gives 2 and
                                                    // key "010302". BS uses (position mod unit
                                                    // size)/2*4+1, so remainder 5 gives 2*4+1 = 9 and
                                                    // remainder 1 gives 1.
                                                    tkapfp = string.Format("{0:00}{1:00}{2:00}", tmpint, slot, ((tmpint2 % getaUnit) + 1));
                                                    if (Global.AddCmd("10", "00", tkapfp, n_cmd, Global.DATA_SOURCE.RESULT))
                                                    {
                                                        ImpleConvUtil.Log.SetConvResultCMD("10", "00", tkapfp, n_cmd);
                                                    }
                                                    else
                                                    {
                                                        ImpleConvUtil.Log.SetErrorLog(EventLogState.CONV_FAILURE, "14", "", fd, Global.ConvBase["14"][""][fd]);
                                                        return;
                                                    }
                                                }
                                                else
                                                {
                                                    tkapfp = string.Format("{0:00}{1:00}{2:00}", tmpint, slot, (tmpint2 % getaUnit / 2 * 4 + 1));
                                                    if (Global.AddCmd("10", "00", tkapfp, n_cmd, Global.DATA_SOURCE.RESULT))
                                                    {
                                                        ImpleConvUtil.Log.SetConvResultCMD("10", "00", tkapfp, n_cmd);
                                                    }
                                                    else
                                                    {
                                                        ImpleConvUtil.Log.SetErrorLog(EventLogState.CONV_FAILURE, "14", "", fd, Global.ConvBase["14"][""][fd]);
                                                        return;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                ImpleConvUtil.Log.SetErrorLog(EventLogState.NOT_WRITE, "14", "", fd, Global.ConvBase["14"][""][fd]);
                                                return;
                                            }
                                        }
                                        else
                                        {
                                            // An empty unit is logged as not written. This case
                                            // does not return, so Conv is still set below.
                                            ImpleConvUtil.Log.SetErrorLog(EventLogState.NOT_WRITE, "14", "", fd, Global.ConvBase["14"][""][fd]);
                                        }
                                    }
                                }
                                else
                                {
                                    // Virtual path: a virtual port is requested from
                                    // ImpleConvUtil. An empty result is logged as not written.
                                    tkapfp = ImpleConvUtil.GetVirtualPort();
                                    if (tkapfp != string.Empty)
                                    {
                                        if (Global.AddCmd("10", "01", tkapfp, n_cmd, Global.DATA_SOURCE.RESULT))
                                        {
                                            ImpleConvUtil.Log.SetConvResultCMD("10", "01", tkapfp, n_cmd);
                                        }
                                        else
                                        {
                                            ImpleConvUtil.Log.SetErrorLog(EventLogState.CONV_FAILURE, "14", "", fd, Global.ConvBase["14"][""][fd]);
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        ImpleConvUtil.Log.SetErrorLog(EventLogState.NOT_WRITE, "14", "", fd, Global.ConvBase["14"][""][fd]);
                                        return;
                                    }
                                }
                                break;
                            // IP trunk entries convert only in the virtual state. A physical IP
                            // trunk is logged as not written.
                            case ImpleConvUtil.CM14_REG_TYPE.IP_TRUNK:
                                if (stat == ImpleConvUtil.APFP_STATE.VIRTUAL)
                                {
                                    // IP trunk ports come from their own allocator, separate from
                                    // GetVirtualPort.
                                    tkapfp = ImpleConvUtil.GetVirtualIpTrunkPort();
                                    if (tkapfp != string.Empty)
                                    {
                                        if (Global.AddCmd("10", "02", tkapfp, n_cmd, Global.DATA_SOURCE.RESULT))
                                        {
                                            ImpleConvUtil.Log.SetConvResultCMD("10", "02", tkapfp, n_cmd);
                                        }
                                        else
                                        {
                                            ImpleConvUtil.Log.SetErrorLog(EventLogState.CONV_FAILURE, "14", "", fd, Global.ConvBase["14"][""][fd]);
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        ImpleConvUtil.Log.SetErrorLog(EventLogState.NOT_WRITE, "14", "", fd, Global.ConvBase["14"][""][fd]);
                                        return;
                                    }
                                }
                                else
                                {
                                    ImpleConvUtil.Log.SetErrorLog(EventLogState.NOT_WRITE, "14", "", fd, Global.ConvBase["14"][""][fd]);
                                    return;
                                }
                                break;
                            default:
                                ImpleConvUtil.Log.SetErrorLog(EventLogState.NOT_WRITE, "14", "", fd, Global.ConvBase["14"][""][fd]);
                                return;
                        
                        }
                        // Stops at the first matching terminal type, so later RegList types are
                        // not tried.
                        Conv = true;
                        break;
                    }
                }
                if (!Conv)
                {
                    ImpleConvUtil.Log.SetErrorLog(EventLogState.NOT_WRITE, "14", "", fd, Global.ConvBase["14"][""][fd]);
                }
            }
        }

        /// <summary>
        /// CM10シンプルコンバート
        /// </summary>
        /// <param name="fd"></param>
        private void ConvertCM10(string fd)
        {
            ImpleConvUtil.APFP_STATE stat;// F/P種別
            // CM10 counterpart of ConvertCM14, without the WLAN path. The first FD character must
            // be a digit (tk) and is passed to GetGetaCM10. Characters 2 and 3 give the position
            // number. Any other registration type sets Conv without writing or logging anything.
            string v_ap = Global.ConvBase["10"][""][fd].SD;
            {
                if (v_ap == COMBINE.NONE.ToString())
                {
                    ImpleConvUtil.Log.SetErrorLog(EventLogState.NOT_WRITE, "10", "", fd, Global.ConvBase["10"][""][fd]);
                    return;
                }
                int tk;
                // A non-digit first character is a format error, and nothing else is tried for
                // this entry.
                if (!int.TryParse(fd.Substring(0,1), out tk))
                {
                    ImpleConvUtil.Log.SetErrorLog(EventLogState.DATA_FORMAT_ERR, "10", "", fd, Global.ConvBase["10"][""][fd]);
                    return;
                }

                CmdItem n_cmd;
                string tkapfp;
                string tmp;
                string tmp2;
                int tmpint;
                int tmpint2;
                int slot;
                int getaBase;
                int getaOffset;
                int getaUnit;
                ImpleConvUtil.CM14_REG_TYPE type;
                Boolean Conv = false;
                foreach (ImpleConvUtil.TERMINAL_TYPE mt in ImpleConvUtil.RegList.Keys)
                {
                    if (ImpleConvUtil.RegList[mt].IsMatch(v_ap))
                    {
                        n_cmd = new CmdItem(v_ap);
                        stat = LenToUnit(fd, out tmp, out type);
                        switch(type)
                        {
                            case ImpleConvUtil.CM14_REG_TYPE.IP_TRUNK:
                                if (stat == ImpleConvUtil.APFP_STATE.VIRTUAL)
                                {
                                    tkapfp = ImpleConvUtil.GetVirtualIpTrunkPort();
                                    if (tkapfp != string.Empty)
                                    {
                                        if (Global.AddCmd("10", "02", tkapfp, n_cmd, Global.DATA_SOURCE.RESULT))
                                        {
                                            ImpleConvUtil.Log.SetConvResultCMD("10", "02", tkapfp, n_cmd);
                                        }
                                        else
                                        {
                                            ImpleConvUtil.Log.SetErrorLog(EventLogState.CONV_FAILURE, "10", "", fd, Global.ConvBase["10"][""][fd]);
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        ImpleConvUtil.Log.SetErrorLog(EventLogState.NOT_WRITE, "10", "", fd, Global.ConvBase["10"][""][fd]);
                                        return;
                                    }
                                }
                                else
                                {
                                    ImpleConvUtil.Log.SetErrorLog(EventLogState.NOT_WRITE, "10", "", fd, Global.ConvBase["10"][""][fd]);
                                    return;
                                }
                                break;
                            case ImpleConvUtil.CM14_REG_TYPE.FP:
                            case ImpleConvUtil.CM14_REG_TYPE.BS:
                                if (stat == ImpleConvUtil.APFP_STATE.PHISICAL)
                                {
                                    if (!string.IsNullOrEmpty(tmp))
                                    {
                                        if (!int.TryParse(tmp, out tmpint))
                                        {
                                            ImpleConvUtil.Log.SetErrorLog(EventLogState.DATA_FORMAT_ERR, "10", "", fd, Global.ConvBase["10"][""][fd]);
                                            return;
                                        }
                                        // Substring(1,2) throws on an FD shorter than three
                                        // characters.
                                        tmp2 = fd.Substring(1,2);
                                        if (!int.TryParse(tmp2, out tmpint2))
                                        {
                                            ImpleConvUtil.Log.SetErrorLog(EventLogState.DATA_FORMAT_ERR, "10", "", fd, Global.ConvBase["10"][""][fd]);
                                            return;
                                        }
                                        // Unlike the CM14 case, tk also takes part in choosing the
                                        // base, offset and unit size.
                                        ImpleConvUtil.GetGetaCM10(tmpint2, tk, out getaBase, out getaOffset, out getaUnit);
                                        slot = (tmpint2 - getaBase) / getaUnit + getaOffset;
                                        if (ImpleConvUtil.SLOT_MIN <= slot && slot <= ImpleConvUtil.SLOT_MAX)
                                        {
                                            if (Global.AddCmd("05", "0", string.Format("{0:00}{1:00}", tmpint, slot), new CmdItem(ImpleConvUtil.Cm050SD[mt]), Global.DATA_SOURCE.RESULT))
                                            {
                                                tmp = string.Empty;
                                                // The log names the source unit from the first FD
                                                // character: 0 or 1 gives 00, 2 or 3 gives 01, 4 or
                                                // 5 gives 02, 6 or 7 gives 03, and anything else
                                                // NONE. This is the mapping LenToUnit uses for data
                                                // that is not CI.
                                                switch (fd.Substring(0, 1))
                                                {
                                                    case "0":
                                                    case "1": tmp = "00"; break;
                                                    case "2":
                                                    case "3": tmp = "01"; break;
                                                    case "4":
                                                    case "5": tmp = "02"; break;
                                                    case "6":
                                                    case "7": tmp = "03"; break;
                                                    default: tmp = "NONE"; break;
                                                }

                                                ImpleConvUtil.Log.WriteConvertedLog("05", "0", string.Format("{0:00}{1:00}", tmpint, slot), "05", "0", tmp);
                                            }
                                            if (mt != ImpleConvUtil.TERMINAL_TYPE.BS)
                                            {
                                                tkapfp = string.Format("{0:00}{1:00}{2:00}", tmpint, slot, ((tmpint2 % getaUnit) + 1));
                                                if (Global.AddCmd("10", "00", tkapfp, n_cmd, Global.DATA_SOURCE.RESULT))
                                                {
                                                    ImpleConvUtil.Log.SetConvResultCMD("10", "00", tkapfp, n_cmd);
                                                }
                                                else
                                                {
                                                    ImpleConvUtil.Log.SetErrorLog(EventLogState.CONV_FAILURE, "10", "", fd, Global.ConvBase["10"][""][fd]);
                                                    return;
                                                }
                                            }
                                            else
                                            {
                                                tkapfp = string.Format("{0:00}{1:00}{2:00}", tmpint, slot, (tmpint2 % getaUnit / 2 * 4 + 1));
                                                if (Global.AddCmd("10", "00", tkapfp, n_cmd, Global.DATA_SOURCE.RESULT))
                                                {
                                                    ImpleConvUtil.Log.SetConvResultCMD("10", "00", tkapfp, n_cmd);
                                                }
                                                else
                                                {
                                                    ImpleConvUtil.Log.SetErrorLog(EventLogState.CONV_FAILURE, "10", "", fd, Global.ConvBase["10"][""][fd]);
                                                    return;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            ImpleConvUtil.Log.SetErrorLog(EventLogState.NOT_WRITE, "10", "", fd, Global.ConvBase["10"][""][fd]);
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        ImpleConvUtil.Log.SetErrorLog(EventLogState.NOT_WRITE, "10", "", fd, Global.ConvBase["10"][""][fd]);
                                    }
                                }
                                else
                                {
                                    tkapfp = ImpleConvUtil.GetVirtualPort();
                                    if (tkapfp != string.Empty)
                                    {
                                        if (Global.AddCmd("10", "01", tkapfp, n_cmd, Global.DATA_SOURCE.RESULT))
                                        {
                                            ImpleConvUtil.Log.SetConvResultCMD("10", "01", tkapfp, n_cmd);
                                        }
                                        else
                                        {
                                            ImpleConvUtil.Log.SetErrorLog(EventLogState.CONV_FAILURE, "10", "", fd, Global.ConvBase["10"][""][fd]);
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        ImpleConvUtil.Log.SetErrorLog(EventLogState.NOT_WRITE, "10", "", fd, Global.ConvBase["10"][""][fd]);
                                        return;
                                    }
                                }
                                break;
                            default:
                                break;
                        
                        }
                        Conv = true;
                        break;
                    }
                }
                if (!Conv)
                {
                    ImpleConvUtil.Log.SetErrorLog(EventLogState.NOT_WRITE, "10", "", fd, Global.ConvBase["10"][""][fd]);
                }
            }
        }

        /// <summary>
        /// CM07x シンプルコンバート
        /// </summary>
        /// <param name="yy"></param>
        /// <param name="fd"></param>
        /// <param name="apSlotPairManager">同スロットで同時に出現する物理ポートについてはスロットのスロット毎から連番になるようにする対策</param>
        private void ConvertCM07x(string yy, string fd, ref Dictionary<string,string> apSlotPairManager)
        {
            // Converts one CM07 entry into a port on a newly assigned slot. The AP is the first
            // two FD characters, and its unit must be a PRT, BRT or D_TRK type. SIP trunks get a
            // virtual SIP port (10/03) and return. The first port seen on an AP claims a slot
            // through GetIdleSlot and stores it in apSlotPairManager, so later ports of the same
            // AP share it.
            string v_ap = Global.ConvBase["07"][yy][fd].SD;
            {
                // YY values matching this pattern, such as 04 and 05, are logged as not written.
                if (Regex.IsMatch(yy, "^(04)|(05)$"))
                {
                    ImpleConvUtil.Log.SetErrorLog(EventLogState.NOT_WRITE, "07", yy, fd, Global.ConvBase["07"][yy][fd]);
                    return;
                }
                // A NONE source value is not converted.
                if (v_ap == COMBINE.NONE.ToString())
                {
                    ImpleConvUtil.Log.SetErrorLog(EventLogState.NOT_WRITE, "07", yy, fd, Global.ConvBase["07"][yy][fd]);
                    return;
                }

                string tmp;
                string slot;
                ImpleConvUtil.CM14_REG_TYPE type;
                string hmsApfp = string.Empty;
                string newApPort;
                string cardNo;
                int fdPort;
                string fdPortMod;

                // Substring(0, 2) throws on an FD shorter than two characters.
                string ap = fd.Substring(0, 2);
                ApFpToUnit(ap, out tmp, out type);
                // The unit type picks the slot type written later: PRT gives 41, BRT 40 and D_TRK
                // 43.
                if (type == ImpleConvUtil.CM14_REG_TYPE.PRT)
                {
                    hmsApfp = "41";
                }
                else if (type == ImpleConvUtil.CM14_REG_TYPE.BRT)
                {
                    hmsApfp = "40";
                }
                else if (type == ImpleConvUtil.CM14_REG_TYPE.D_TRK)
                {
                    hmsApfp = "43";
                }
                else if (type == ImpleConvUtil.CM14_REG_TYPE.SIP_TRK)
                {
                    // A SIP trunk's own 05/0 record is logged as not written once per AP, tracked
                    // by IsAlreadyLogged050SIP.
                    if (Global.IsAliveCmdData("05", "0", ap, Global.DATA_SOURCE.BASE))
                    {
                        if (!ImpleConvUtil.IsAlreadyLogged050SIP(ap))
                        {
                            ImpleConvUtil.Log.WriteEventsLog(EventLogState.NOT_WRITE, "05", "0", ap);
                        }
                    }
                    // SIP trunks need no slot: they take a virtual SIP port and return without any
                    // of the slot steps below.
                    tmp = ImpleConvUtil.GetSIPTrunkVirtualPort();
                    if (tmp.Length != 0)
                    {
                        if (Global.AddCmd("10", "03", tmp, new CmdItem(v_ap), Global.DATA_SOURCE.RESULT))
                        {
                            ImpleConvUtil.Log.SetConvResultCMD("10", "03", tmp, new CmdItem(v_ap));
                        }
                        else
                        {
                            ImpleConvUtil.Log.SetErrorLog(EventLogState.CONV_FAILURE, "07", yy, fd, Global.ConvBase["07"][yy][fd]);
                            return;
                        }
                    }
                    else
                    {
                        ImpleConvUtil.Log.SetErrorLog(EventLogState.NOT_WRITE, "07", yy, fd, Global.ConvBase["07"][yy][fd]);
                    }
                    return;
                }
                else
                {
                    // Any other unit type, UNKNOWN included, is logged as not written.
                    ImpleConvUtil.Log.SetErrorLog(EventLogState.NOT_WRITE, "07", yy, fd, Global.ConvBase["07"][yy][fd]);
                    return;
                }

                // 以下、MSUBPORTの場合の処理。

                //1. MSUBPORTからApFp(2桁) → AP(4/3/2桁), Fp(1桁)に分解する
                if (!int.TryParse(fd.Substring(2), out fdPort))
                {
                    ImpleConvUtil.Log.SetErrorLog(EventLogState.CONV_FAILURE, "07", yy, fd, Global.ConvBase["07"][yy][fd]);
                    return;
                }

                // The port in the FD is one less than the target port. FD "0305" gives AP "03" and
                // port 5+1 = 6, written as "06". A port above PORT_MAX is logged as not written.
                fdPort = fdPort + 1; //CM MLパターンの時は-1されているので+1する。

                if (ImpleConvUtil.PORT_MAX < fdPort)
                {
                    ImpleConvUtil.Log.SetErrorLog(EventLogState.NOT_WRITE, "07", yy, fd, Global.ConvBase["07"][yy][fd]);
                    return;
                }
                // Two-digit padding keeps the port key aligned: port 6 is written as "06".
                fdPortMod = fdPort.ToString("00");

                //2. 今回が初めての物理CDかを判定し、初めてならスロットを採番
                if (!apSlotPairManager.ContainsKey(ap))
                {
                    // GetIdleSlot can update the unit in tmp and returns the slot. No free slot
                    // means not written.
                    if (!ImpleConvUtil.GetIdleSlot(ap, ref tmp, out slot))
                    {
                        ImpleConvUtil.Log.SetErrorLog(EventLogState.NOT_WRITE, "07", yy, fd, Global.ConvBase["07"][yy][fd]);
                        return;
                    }

                    // The stored pair is the unit plus the slot. The else branch splits it back at
                    // two characters, so this relies on the unit part being two characters.
                    newApPort = tmp + slot;
                    apSlotPairManager.Add(ap, newApPort);
                }
                else
                {
                    newApPort = apSlotPairManager[ap];
                    tmp = newApPort.Substring(0, 2);
                    slot = newApPort.Substring(2);
                }

                //3. スロット種別出力(物理CD出現の時)
                if (!Global.IsAliveCmdData("05", "0", newApPort, Global.DATA_SOURCE.RESULT))
                {
                    // The slot type and the card number are written once per new slot. Later ports
                    // find them already in ConvResult and reuse the card number.
                    if (Global.AddCmd("05", "0", newApPort, new CmdItem(hmsApfp), Global.DATA_SOURCE.RESULT))
                    {
                        ImpleConvUtil.Log.WriteConvertedLog("05", "0", newApPort, "05", "0", ap);
                    }
                }

                //4. 完成後のポート番号＝「HMSーAPスロット」で共通データ登録
                if (!Global.IsAliveCmdData("05", "1", newApPort, Global.DATA_SOURCE.RESULT))
                {
                    // The card number keys both the AA copies and the AC copies below.
                    cardNo = ImpleConvUtil.GetTrunkCardNumber();
                    Global.AddCmd("05", "1", newApPort, new CmdItem(cardNo), Global.DATA_SOURCE.RESULT);
                }
                else
                {
                    // Later ports of the same AP reuse the stored card number.
                    cardNo = Global.ConvResult["05"]["1"][newApPort].SD;
                }

                //5. ポートテーブル登録(単体ポートとする)
                Global.AddCmd("10", "00", newApPort + fdPortMod, new CmdItem(v_ap), Global.DATA_SOURCE.RESULT);
                // The port key joins the slot pair with the two-digit port. The AddCmd result
                // above is not checked, and this log entry is written either way.
                ImpleConvUtil.Log.SetConvResultCMD("10", "00", newApPort + fdPortMod, new CmdItem(v_ap));


                // AA data is copied only when AA source data exists and none has yet been written
                // for this card number. YY in the 03/04/05/07/08/10/11/14 set is logged as not
                // written, and other YY values are copied from the AP to the card number.
                if (Global.IsAliveCmdData("AA", null, null, Global.DATA_SOURCE.BASE) && !Global.IsAliveCmdData("AA", "00", Global.ConvResult["05"]["1"][newApPort].SD, Global.DATA_SOURCE.RESULT))
                {
                    //6. 内線先IDの共有設定
                    Dictionary<string, Dictionary<string, CmdItem>> baseFwVoice = Global.ConvBase["AA"];
                    foreach (string yy2 in baseFwVoice.Keys)
                    {
                        if (Regex.IsMatch(yy2, "^((0[34578])|(1[014]))$"))
                        {
                            if (Global.IsAliveCmdData("AA", yy2, ap, Global.DATA_SOURCE.BASE))
                            {
                                ImpleConvUtil.Log.WriteEventsLog(EventLogState.NOT_WRITE, "AA", yy2, ap);
                            }
                        }
                        else
                        {
                        	if (Global.IsAliveCmdData("AA", yy2, ap, Global.DATA_SOURCE.BASE))
                        	{
                            	// The AA value is copied unchanged under the card number instead
                            	// of the AP.
                            	if (Global.AddCmd("AA", yy2, cardNo, new CmdItem(Global.ConvBase["AA"][yy2][ap].SD), Global.DATA_SOURCE.RESULT))
                            	{
                                	ImpleConvUtil.Log.WriteConvertedLog("AA", yy2, cardNo, "AA", yy2, ap);
                            	}
                        	}
                        }
                    }
                }
                
                // AC/30 entries keyed by the AP plus a digit from 0 to 7 are copied to the card
                // number plus the same digit, skipping NONE values. The existing CmdItem is
                // passed, not a new one.
                for(int ii = 0; ii < 8; ii ++)
                {
                    if (Global.IsAliveCmdData("AC", "30", ap + ii.ToString(), Global.DATA_SOURCE.BASE))
                    {
                        if (Global.ConvBase["AC"]["30"][ap + ii.ToString()].SD != COMBINE.NONE.ToString())
                        {
                            Global.AddCmd("AC", "30", cardNo + ii.ToString(), Global.ConvBase["AC"]["30"][ap + ii.ToString()], Global.DATA_SOURCE.RESULT);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Looks up the 05/0 record for a two-character AP to get its registration type through
        /// Conv050, then 05/6 and 05/7 to choose virtual or physical. 6 = 0 is virtual. 6 = 1 is
        /// virtual when 7 = 0 and physical with a unit otherwise, and stays physical with no unit
        /// when there is no 05/7 record. 6 = 2 or 3 is physical. AP "00" without a 05/0 record is
        /// taken as FP.
        /// </summary>
        private ImpleConvUtil.APFP_STATE ApFpToUnit(string apfp, out string unit, out ImpleConvUtil.CM14_REG_TYPE pkg)
        {
            ImpleConvUtil.APFP_STATE stat = ImpleConvUtil.APFP_STATE.PHISICAL;
            unit = string.Empty;
            pkg = ImpleConvUtil.CM14_REG_TYPE.UNKNOWN;
            // With no 05/0 data at all, the result is physical, with no unit and UNKNOWN type.
            if (Global.IsAliveCmdData("05", "0", null, Global.DATA_SOURCE.BASE))
            {
                CmdItem item;
                if (Global.ConvBase["05"]["0"].TryGetValue(apfp, out item))
                {
                    if (ImpleConvUtil.Conv050.ContainsKey(item.SD))
                    {
                        pkg = ImpleConvUtil.Conv050[item.SD];
                    }
                    if (Global.IsAliveCmdData("05", "6", null, Global.DATA_SOURCE.BASE))
                    {
                        if (Global.ConvBase["05"]["6"].TryGetValue(apfp, out item))
                        {
                            switch (item.SD)
                            {
                                case "0":
                                    stat = ImpleConvUtil.APFP_STATE.VIRTUAL;
                                    unit = string.Empty;
                                    break;
                                case "1":
                                    if (Global.IsAliveCmdData("05", "7", null, Global.DATA_SOURCE.BASE))
                                    {
                                        if (Global.ConvBase["05"]["7"].TryGetValue(apfp, out item))
                                        {
                                            if (item.SD == "0")
                                            {
                                                stat = ImpleConvUtil.APFP_STATE.VIRTUAL;
                                                unit = string.Empty;
                                            }
                                            else
                                            {
                                                unit = ImpleConvUtil.GetPhisicalUnit(apfp);
                                            }
                                        }
                                        else
                                        {
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        break;
                                    }
                                    break;
                                case "2":
                                case "3":
                                    unit = ImpleConvUtil.GetPhisicalUnit(apfp);
                                    break;
                            }
                        }
                    }
                }
                else if(apfp=="00")
                {
                    // AP "00" gets a physical unit even without its own 05/0 record.
                    pkg = ImpleConvUtil.CM14_REG_TYPE.FP;
                    unit = ImpleConvUtil.GetPhisicalUnit(apfp);
                }
            }
            return stat;
        }

        /// <summary>
        /// Maps an FD to a two-character AP. CI data uses the first two characters. Otherwise the
        /// first digit selects 00 (0-1), 01 (2-3), 02 (4-5) or 03 (6-7), so "4123" gives "02". Any
        /// other first character leaves the AP empty, so ApFpToUnit finds nothing and returns
        /// physical with UNKNOWN type.
        /// </summary>
        private ImpleConvUtil.APFP_STATE LenToUnit(string len, out string unit, out ImpleConvUtil.CM14_REG_TYPE pkg)
        {
            string cm05le = string.Empty;

            // CheckVersion scans the 05 data again on every call, once per entry converted.
            if (CheckVersion() == ImpleConvUtil.IPS_VERSION.CI)
            {
                cm05le = len.Substring(0, 2);
            }
            else // PI、UNKNOWN
            {
                switch (len.Substring(0,1))
                {
                    case "0":
                    case "1":
                        cm05le = "00";
                        break;
                    case "2":
                    case "3":
                        cm05le = "01";
                        break;
                    case "4":
                    case "5":
                        cm05le = "02";
                        break;
                    case "6":
                    case "7":
                        cm05le = "03";
                        break;
                }
            }
            // The AP goes through the same lookup as CM07 entries.
            return ApFpToUnit(cm05le,out unit,out pkg);
        }

        /// <summary>
        /// Returns UNKNOWN without any CM05 source data and CI when CM05 data exists. It returns PI
        /// when 05/8 exists and its first FD entry's SD is not "CODE NOT USED".
        /// </summary>
        private ImpleConvUtil.IPS_VERSION CheckVersion()
        {
            ImpleConvUtil.IPS_VERSION upVer = ImpleConvUtil.IPS_VERSION.UNKNOWN;
            if (Global.IsAliveCmdData("05", null, null, Global.DATA_SOURCE.BASE))
            {
                upVer = ImpleConvUtil.IPS_VERSION.CI;
                if (Global.IsAliveCmdData("05", "8", null, Global.DATA_SOURCE.BASE))
                {
                    foreach (string LenStr in Global.ConvBase["05"]["8"].Keys)
                    {
                        // Only the first entry in the dictionary's order is inspected, because the
                        // loop breaks after it whatever the value.
                        if (Global.ConvBase["05"]["8"][LenStr].SD != "CODE NOT USED")
                        {
                            upVer = ImpleConvUtil.IPS_VERSION.PI;
                        }
                        break;
                    }
                }
            }
            return upVer;
        }

        /// <summary>
        /// ＩＰアドレス変換
        /// </summary>
        /// <returns></returns>
        private int RunIpAddressConv()
        {
            // IPアドレスを所定の形式に変換
            if (SelectRange.Contains("0"))
            {
                // Converts CM0B only for range key "0". ImpleConvUtil is initialised again here,
                // after RunImpleConv. Each CM0B YY goes through ConvertMaintenancePort, and YY 00
                // also gets the blank 0B entries for unit 01.
                ImpleConvUtil.Initialize();

                if (Global.IsAliveCmdData("0B", null, null, Global.DATA_SOURCE.BASE))
                {
                    foreach (string yy in Global.ConvBase["0B"].Keys)
                    {
                        ConvertMaintenancePort(yy);
                        if (yy == "00")
                        {
                            SetBlankVoIPRTPData("01");
                        }
                    }
                }
            }
            // The HTML report is created in OUTPUT\Converted on every run, whatever the selection,
            // using the form's title text.
            ImpleConvUtil.CreateHTMLReport(Text, _SavePath + "\\OUTPUT" + @"\Converted");
            return -1;
        }

        private void ConvertMaintenancePort(string yy)
        {
            // Only two-digit YY values are handled. YY maps to an AP: 00 gives 01, 31-34 add 10
            // (41-44), and 35-60 subtract 30 (05-30). Any other YY logs all its FDs as not
            // written. Results go under YY "0" plus the AP, so YY 32 writes to 042.
            if (!Regex.IsMatch(yy, "^[0-9]{2}$"))
            {
                return;
            }
            string apfp;
            // The regex above guarantees two digits, so int.Parse cannot fail here.
            int iyy = int.Parse(yy);
            if (iyy == 0)
            {
                // YY 00 maps to AP 01, giving result YY 001.
                apfp = (iyy + 1).ToString("00");
            }
            else if (31 <= iyy && iyy <= 34)
            {
                apfp = (iyy + 10).ToString("00");
            }
            else if (35 <= iyy && iyy <= 60)
            {
                apfp = (iyy - 30).ToString("00");
            }
            else
            {
                foreach (string fd in Global.ConvBase["0B"][yy].Keys)
                {
                    ImpleConvUtil.Log.WriteEventsLog(EventLogState.NOT_WRITE, "0B", yy, fd);
                }
                return;
            }
            Dictionary<string, CmdItem> rltTEDA = Global.ConvBase["0B"][yy];
            foreach (string tmpFD in rltTEDA.Keys)
            {
                // FDs 00, 01, 02 and 05 are handled. Any other FD is logged as not written.
                if (!Regex.IsMatch(tmpFD, "^0[0125]$"))
                {
                    ImpleConvUtil.Log.WriteEventsLog(EventLogState.NOT_WRITE, "0B", yy, tmpFD);
                    continue;
                }
                switch (tmpFD)
                {
                    case "00":
                    case "01":
                        Match mc = Regex.Match(Global.ConvBase["0B"][yy][tmpFD].SD, @"^(?:(?<1>(?:[0-9]{3})){4})$");
                        if (!mc.Success)
                        {
                            continue;
                        }
                        // The repeated group collects one capture per three-digit block, in order.
                        CmdItem cmdSD = new CmdItem(string.Format("{0}.{1}.{2}.{3}", int.Parse(mc.Groups[1].Captures[0].Value), int.Parse(mc.Groups[1].Captures[1].Value), int.Parse(mc.Groups[1].Captures[2].Value), int.Parse(mc.Groups[1].Captures[3].Value)));

                        ImpleConvUtil.Log.Clear();
                        ImpleConvUtil.Log.SetConvTargetCMD("0B", yy, tmpFD, Global.ConvBase["0B"][yy][tmpFD]);
                        // The FD stays the same and only the YY changes to "0" plus the AP.
                        if (Global.AddCmd("0B", "0" + apfp, tmpFD, cmdSD, Global.DATA_SOURCE.RESULT))
                        {
                            ImpleConvUtil.Log.SetConvResultCMD("0B", "0" + apfp, tmpFD, cmdSD);
                        }
                        else
                        {
                            ImpleConvUtil.Log.SetErrorLog(EventLogState.CONV_FAILURE, "0B", yy, tmpFD, Global.ConvBase["0B"][yy][tmpFD]);
                        }
                        ImpleConvUtil.Log.WriteLog();
                        break;
                    case "02":
                        ImpleConvUtil.Log.SetErrorLog(EventLogState.NOT_WRITE, "0B", yy, tmpFD, Global.ConvBase["0B"][yy][tmpFD]);
                        break;
                    case "05":
                        ImpleConvUtil.Log.Clear();
                        ImpleConvUtil.Log.SetConvTargetCMD("0B", yy, tmpFD, Global.ConvBase["0B"][yy][tmpFD]);
                        // FD 05 value 0 becomes FD 09 with "02", and value 1 becomes FD 09 with
                        // "15". Any other value is logged as not written.
                        switch (Global.ConvBase["0B"][yy][tmpFD].SD)
                        {
                            case "0":
                                cmdSD = new CmdItem("02");
                                if (Global.AddCmd("0B", "0" + apfp, "09", cmdSD, Global.DATA_SOURCE.RESULT))
                                {
                                    ImpleConvUtil.Log.SetConvResultCMD("0B", "0" + apfp, "09", cmdSD);
                                }
                                else
                                {
                                    ImpleConvUtil.Log.SetErrorLog(EventLogState.CONV_FAILURE, "0B", yy, tmpFD, Global.ConvBase["0B"][yy][tmpFD]);
                                }
                                break;
                            case "1":
                                cmdSD = new CmdItem("15");
                                if (Global.AddCmd("0B", "0" + apfp, "09", cmdSD, Global.DATA_SOURCE.RESULT))
                                {
                                    ImpleConvUtil.Log.SetConvResultCMD("0B", "0" + apfp, "09", cmdSD);
                                }
                                else
                                {
                                    ImpleConvUtil.Log.SetErrorLog(EventLogState.CONV_FAILURE, "0B", yy, tmpFD, Global.ConvBase["0B"][yy][tmpFD]);
                                }
                                break;
                            default:
                                ImpleConvUtil.Log.SetErrorLog(EventLogState.NOT_WRITE, "0B", yy, tmpFD, Global.ConvBase["0B"][yy][tmpFD]);
                                break;
                        }
                        ImpleConvUtil.Log.WriteLog();
                        break;
                }
            }
        }

        /// <summary>
        /// 保守ポート、MLT-0001、参照書き込みFLASH(01)用に、ダミーデータを登録する
        /// </summary>
        /// <param name="unit"></param>
        private void SetBlankVoIPRTPData(string unit)
        {
            // Adds placeholder entries with empty SD: FDs 00 and 01 under YY "1"+unit, and eight
            // FDs under YY "2"+unit. It is called with "01", so the YYs are 101 and 201. The
            // AddCmd results are not checked.
            Global.AddCmd("0B", "1" + unit, "00", new CmdItem(""), Global.DATA_SOURCE.RESULT);
            Global.AddCmd("0B", "1" + unit, "01", new CmdItem(""), Global.DATA_SOURCE.RESULT);
            // These are the eight FDs registered under YY "2"+unit.
            string[] InLists = { "00", "20", "21", "22", "23", "24", "25", "26" };
            foreach (string ii in InLists)
            {
                Global.AddCmd("0B", "2" + unit, ii, new CmdItem (""), Global.DATA_SOURCE.RESULT);
            }
        }
        #endregion

        /// <summary>
        /// 非同期処理用デリゲート
        /// </summary>
        /// <returns></returns>
        private delegate Int32 ReadCSVAsyncDelegate();
        #endregion
    }
}

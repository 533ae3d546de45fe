/*
 * Shows the speed-dial or one-touch station numbers with their memory-area allocation in a grid,
 * lets the user mark rows for allocation or release, and sends those edits to the device. Reading
 * is a chain: btn_Click resets readIndex and calls ReadData, which sends one asynchronous request
 * per step and then stops, and each callback stores the response through the parent plugin and
 * calls ReadData again to move on, ending with RefreshScreen. Writing runs WriteData, which
 * collects edited rows through IsCellValueChanged, picks free middle blocks against a 20-by-100
 * allocation map and sends one list request, whose callback updates the parent's station data and
 * colours the rows. If assignments were released and the user agrees, a follow-up request clears
 * the data of the released blocks. The kind field is set only when a read starts and decides which
 * station list every later lookup uses, while the colMemoryArea text serves as each row's edited
 * flag.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using NORREVO;
using NORREVO.Common;
using NORREVO.Common.Controls;
using NORREVO.Controls.DataGridView;
using MAT.Cygnus;

namespace MAT.Application
{
    /// <summary>
    /// Implements IFormDisplay so the parent plugin can call DisplayForm when the page is shown and
    /// IsPageChange before it leaves. All device traffic, control locking and message captions go
    /// through the parent, which also holds the station, group and memory-block managers that this
    /// form reads and changes.
    /// </summary>
    public class FormStationMemory : Form, IFormDisplay
    {
        #region C'tr

        /// <summary>
        /// InitializeComponent has to run first because InitControl fills the colAssign column that
        /// it creates. The parent reference is kept for every later request, lock and message box.
        /// </summary>
        public FormStationMemory(SpeedDialPlugin parent)
        {
            InitializeComponent();
            this.parent = parent;
            this.lblTitle.AutoSize = true;
            this.InitControl();
        }

        #endregion

        #region IFormDisplay メンバ

        /// <summary>
        /// Ignores args. With the rows cleared, IsCellValueChanged finds nothing edited until the
        /// next read. The radio button goes back to speed-dial, but kind itself changes only when
        /// the next read starts.
        /// </summary>
        public void DisplayForm(object[] args)
        {
            // 表示初期化
            this.dgvStationMemory.Rows.Clear();
            this.optStationSpeedDial.Checked = true;
        }

        /// <summary>
        /// Returns false only when edited rows exist and the user does not answer Yes to the
        /// prompt.
        /// </summary>
        public bool IsPageChange()
        {
            bool ret = true;

            // Commits any cell still being typed so that CellEndEdit runs and labels the row
            // before the edited check looks at it.
            this.dgvStationMemory.EndEdit();
            if (IsCellValueChanged()) {
                if (System.Windows.Forms.DialogResult.Yes != MessageBox.Show(NORREVO.Common.Message.GetMessage("M015"),
                    this.parent.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk)) {
                    ret = false;
                }
            }

            return ret;
        }

        #endregion

        #region 内部メソッド

        // 画面初期化
        private void InitControl()
        {
            // 局番コンボボックスの設定
            this.colAssign.ValueMember = "Data";
            // Cells store the Data string, so a cell value is "", "0" or "1". IsCellValueChanged
            // later puts this string in front of the block count, so assign "1" with count 3
            // becomes "103".
            this.colAssign.DisplayMember = "Disp";
            ComboData cd = new ComboData();
            // 空白
            cd = new ComboData();
            // The blank option lets a row carry no assignment. IsCellValueChanged treats a blank
            // assign together with a blank count as a release.
            cd.Disp = "";
            cd.Data = "";
            this.colAssign.Items.Add(cd); 
            // 割当外
            cd = new ComboData();
            cd.Disp = SpeedDialPlugin.GetLocalMsg("L009");
            cd.Data = "0";
            this.colAssign.Items.Add(cd);
            // 自動
            cd = new ComboData();
            cd.Disp = SpeedDialPlugin.GetLocalMsg("L010");
            cd.Data = "1";
            this.colAssign.Items.Add(cd);
        }

        // コンボボックスで使用するデータ
        private struct ComboData
        {
            string disp;
            string data;
            public string Disp
            {
                get { return this.disp; }
                set { this.disp = value; }
            }
            public string Data
            {
                get { return this.data; }
                set { this.data = value; }
            }
            /// <summary>
            /// Returns Disp, so the item shows its localized label wherever it is turned into text.
            /// </summary>
            public override string ToString()
            {
                return this.disp;
            }
        }

        // 全大ブロックの中ブロック割当状況を取得 (割当済はTrue)
        private List<bool>[] GetAllocationList()
        {
            // Builds a new 20 × 100 map of big blocks to middle blocks, true where the memory
            // block manager reports the middle block as allocated. Callers mark blocks in their
            // own copy while planning, so one plan never hands out the same block twice.
            List<bool>[] AllocationList = new List<bool>[20];
            for (int i = 0; i < 20; i++)
            {
                AllocationList[i] = new List<bool>();
            }

            // 大ブロックの全領域の割当状況を設定
            for (int j = 0; j < 20; j++)
            {
                for (int k = 0; k < 100; k++)
                {
                    // Both indices are passed as two-digit strings, so big block 3 and middle
                    // block 7 are queried as "03" and "07".
                    if (parent.memoryBlockManager.GetMiddleBlockAllocated(j.ToString("d2"), k.ToString("d2")))
                    {
                        AllocationList[j].Add(true);
                    }
                    else
                    {
                        AllocationList[j].Add(false);
                    }
                }
            }

            return AllocationList;
        }

        // 連続読み込み
        private void ReadData()
        {
            // true means a request was sent and its callback will call ReadData again. false means
            // the step finished here and the loop goes on to the next step in the same call.
            bool callback = true;
            // readIndex keeps its value between calls, so each callback resumes at the step after
            // the one that sent its request. Once step 4 has run the index is 5 and any further
            // call does nothing.
            while (this.readIndex <= READ_MAX_INDEX)
            {
                switch (this.readIndex)
                {
                    case 0:
                        // 標準ダイヤル一覧スレーブメモリの取り出し
                        callback = this.parent.ReadStationSlv(this.ReadStationSlvCallBack);
                        break;

                    case 1:
                        // ワンタッチダイヤル一覧スレーブメモリの取出し
                        if (NORREVO.OPProperties.CompareVersion("J") < 0)
                        {
                            // On devices whose version compares below "J" the one-touch slave read
                            // is skipped, and the loop goes straight on to step 2 without waiting
                            // for a callback.
                            callback = false;
                        }
                        else
                        {
                            callback = this.parent.ReadOneTouchSlv(this.ReadOneTouchSlvCallBack);
                        }
                        
                        break;

                    case 2:
                        //全標準ダイヤル一覧の取り出し
                        callback = this.parent.ReadAllStation(this.ReadAllStationCallBack);
                        break;

                    case 3:
                        // 箱別ブロック情報
                        callback = this.parent.ReadBigBlockKind(this.ReadBigBlockKindCallBack);
                        break;

                    case 4:
                        // The last step needs no request. It recomputes middle-block data from the
                        // saved groups, releases the lock taken in btn_Click and rebuilds the grid
                        // for the current kind.
                        this.parent.memoryBlockManager.RefreshMiddlieBlock(parent.stationGroupManager);
                        this.parent.LockControls(false);
                        this.RefreshScreen();
                        break;

                    default:
                        break;
                }

                // The index moves on before the break, so the callback of the request just sent
                // starts at the following step. After step 4, callback still holds its starting
                // value of true, and that ends the loop.
                this.readIndex++;

                if (callback)
                {
                    break;
                }
            }
        }

        // 標準ダイヤルスレーブ読み込みコールバック
        private void ReadStationSlvCallBack(MAT.Cygnus.IReqIdenti resReq)
        {
            // エラーフラグ (0:エラーなし, 1:ダメ, 2:NACK返ってきた)
            int errflg = 0;
            // The response arrives as the request interface and is cast back to the slave request
            // type that ReadStationSlv sent.
            SLVREQUEST RqSlvData = resReq as SLVREQUEST;

            switch (RqSlvData.ErrCode)
            {
                case PCProConst.RetCode.OK:
                    // On OK the parent stores the received file. A failed store is handled like a
                    // communication error.
                    if (!this.parent.SaveStationSlv(RqSlvData.FileName))
                    {
                        errflg = 1;
                    }

                    break;

                case PCProConst.RetCode.NG:
                    errflg = 2;
                    break;

                // 通信エラー
                case PCProConst.RetCode.BUSY:
                case PCProConst.RetCode.TIMEOUT:
                case PCProConst.RetCode.COMERR:
                default:
                    errflg = 1;
                    break;
            }

            // Only success calls ReadData. Both failure branches release the lock themselves,
            // because the chain stops here and step 4 will never run.
            if (errflg == 0)
            {
                // 次の読み込み
                this.ReadData();
            }
            else if (errflg == 2)
            {
                MessageBox.Show(NORREVO.Common.Message.GetMessage("M009"), this.parent.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.parent.LockControls(false);
            }
            else
            {
                MessageBox.Show(NORREVO.Common.Message.GetMessage("E002"), this.parent.Text, 
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                this.parent.LockControls(false);
            }
        }

        // ワンタッチダイヤルスレーブ読み込みコールバック
        private void ReadOneTouchSlvCallBack(MAT.Cygnus.IReqIdenti resReq)
        {
            // Same three outcomes as the standard slave callback, except that the file is stored
            // by SaveOneTouchSlv. This callback is reached only on devices where step 1 sends its
            // request.
            int errflg = 0;
            SLVREQUEST RqSlvData = resReq as SLVREQUEST;

            switch (RqSlvData.ErrCode)
            {
                case PCProConst.RetCode.OK:
                    if (!this.parent.SaveOneTouchSlv(RqSlvData.FileName))
                    {
                        errflg = 1;
                    }

                    break;

                case PCProConst.RetCode.NG:
                    errflg = 2;
                    break;

                // 通信エラー
                case PCProConst.RetCode.BUSY:
                case PCProConst.RetCode.TIMEOUT:
                case PCProConst.RetCode.COMERR:
                default:
                    errflg = 1;
                    break;
            }

            if (errflg == 0)
            {
                // 次の読み込み
                this.ReadData();
            }
            else if (errflg == 2)
            {
                MessageBox.Show(NORREVO.Common.Message.GetMessage("M009"), this.parent.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.parent.LockControls(false);
            }
            else
            {
                MessageBox.Show(NORREVO.Common.Message.GetMessage("E002"), this.parent.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                this.parent.LockControls(false);
            }
        }

        // 全標準ダイヤルファイル一括取得コールバック
        private void ReadAllStationCallBack(MAT.Cygnus.IReqIdenti resReq)
        {
            int errflg = 0;

            // The list response is stored by one of two parent methods, chosen by comparing the
            // device version with "J". ReadData uses the same test to decide whether step 1 sends
            // anything.
            LISTREQUEST req = resReq as LISTREQUEST;
            switch (req.ErrCode)
            {
                case PCProConst.RetCode.OK:
                    Boolean SaveFlag = false;
                    // 装置の版数情報が「J」より前
                    if (OPProperties.CompareVersion("J") < 0)
                        {
                            SaveFlag = this.parent.SaveAllStation_BeforeHVer(req);
                        }
                        // 装置の版数情報が「J」以降
                        else
                        {
                            SaveFlag = this.parent.SaveAllStation_AfterJVer(req);
                        }
                        if (!SaveFlag)
                        {
                            errflg = 1;
                        }
                    break;

                case PCProConst.RetCode.NG:
                    errflg = 2;
                    break;

                // 通信エラー
                case PCProConst.RetCode.BUSY:
                case PCProConst.RetCode.TIMEOUT:
                case PCProConst.RetCode.COMERR:
                default:
                    errflg = 1;
                    break;
            }

            if (errflg == 0)
            {
                // 次の読み込み
                this.ReadData();
            }
            else if (errflg == 2)
            {
                MessageBox.Show(NORREVO.Common.Message.GetMessage("M009"), this.parent.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.parent.LockControls(false);
            }
            else
            {
                MessageBox.Show(NORREVO.Common.Message.GetMessage("E002"), this.parent.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                this.parent.LockControls(false);
            }
        }

        // 箱別ブロック情報取得コールバック
        private void ReadBigBlockKindCallBack(MAT.Cygnus.IReqIdenti resReq)
        {
            LISTREQUEST req = resReq as LISTREQUEST;

            int errflg = 0;
            switch (req.ErrCode)
            {
                case PCProConst.RetCode.OK:
                    // SaveBigBlockKind stores the response. Success moves the chain to step 4,
                    // which rebuilds the grid, and failure ends the read with a message.
                    if (!this.parent.SaveBigBlockKind(req))
                    {
                        errflg = 1;
                    }

                    break;

                case PCProConst.RetCode.NG:
                    errflg = 2;
                    break;

                // 通信エラー
                case PCProConst.RetCode.BUSY:
                case PCProConst.RetCode.TIMEOUT:
                case PCProConst.RetCode.COMERR:
                default:
                    errflg = 1;
                    break;
            }

            if (errflg == 0)
            {
                // 次の読み込み
                this.ReadData();
            }
            else if (errflg == 2)
            {
                MessageBox.Show(NORREVO.Common.Message.GetMessage("M009"), this.parent.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.parent.LockControls(false);
            }
            else
            {
                MessageBox.Show(NORREVO.Common.Message.GetMessage("E002"), this.parent.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                this.parent.LockControls(false);
            }
        }

        // 書き込み
        private void WriteData()
        {
            // One list request gathers every assign entry (code 2) and release entry (code 3), so
            // all changes go to the device in a single send.
            LISTREQUEST Rqdata = new LISTREQUEST();

            string StationKind;         // 画面に表示してる局番種類
            // The kind fixed at the last read chooses which of the two file kind strings goes with
            // every entry of this request.
            if (kind == SpeedDialKind.SPEEDDIAL_STATION)
            {
                StationKind = "73";
            }
            else
            {
                StationKind = "94";
            }
            
            // 変更があったか判定
            if(IsCellValueChanged(out AssignBlockCntData, out deleteBlockCntData))
            {
                // 登録する大ブロックNO
                string BigBlockNo = "";
                // The big-block dialog appears only when some row needs new blocks. An apply that
                // only releases skips the dialog and never parses BigBlockNo.
                if (AssignBlockCntData.Count > 0)
                {
                    // 大ブロック指定画面表示
                    SubFormBigBlockSpecifying formBlock = new SubFormBigBlockSpecifying(this.parent, this);
                    // The modal dialog returns the chosen big block number in its Tag. Cancelling
                    // releases the lock and drops the whole apply, releases included.
                    DialogResult result = formBlock.ShowDialog();
                    if (result == System.Windows.Forms.DialogResult.OK)
                    {
                        BigBlockNo = (string)formBlock.Tag;
                    }
                    else
                    {
                        this.parent.LockControls(false);
                        formBlock.Dispose();
                        return;
                    }
                    formBlock.Dispose();

                    // 選択された大ブロックで全容録ができるかチェック
                    int Count;
                    // Dry run on a separate map. Count receives the number of stations that cannot
                    // be fitted from the chosen big block onward, and the message shows that
                    // number next to the total before the apply is dropped.
                    if (!IsAllocatableAll(BigBlockNo, out Count))
                    {
                        MessageBox.Show(String.Format(SpeedDialPlugin.GetLocalMsg("MSG009"), AssignBlockCntData.Count, Count),
                            this.parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        this.parent.LockControls(false);
                        return;
                    }
                }

                // A new map is built here because the map used by IsAllocatableAll already holds
                // its planned blocks.
                List<bool>[] AllocationList = GetAllocationList();
                // 設定
                foreach (string StationNo in AssignBlockCntData.Keys)
                {
                    int iBigBlock = int.Parse(BigBlockNo);
                    // Character 0 of the stored value is the assign code and characters 1–2 are
                    // the zero-padded count, so "104" gives a count of 4.
                    int BlockCount = int.Parse(AssignBlockCntData[StationNo].Substring(1, 2));

                    // 空き領域からBlockCount分の連続した空き領域取得
                    string Sequence = SeekAllocatableBlockNo(iBigBlock, BlockCount, AllocationList);
                    // A non-empty result has four digits, big block then start middle block, for
                    // example "0512". Those blocks are marked as taken so the next station's
                    // search skips them. A station with no room adds no entry to the request.
                    if (!Sequence.Equals(""))
                    {
                        iBigBlock = int.Parse((Sequence.Substring(0, 2)));
                        int Start = int.Parse(Sequence.Substring(2, 2));
                        for (int i = Start; i < Start + BlockCount; i++)
                        {
                            AllocationList[iBigBlock][i] = true;
                        }

                        // The value sent is the location followed by the assign code and the
                        // two-digit count, so "0512" + "104" gives "0512104". This is the
                        // 7-character layout that WriteDataCallBack slices apart.
                        string SettingText = Sequence + AssignBlockCntData[StationNo];
                        // The station number is converted with true before sending, and
                        // WriteDataCallBack converts it back with false before matching grid rows.
                        string StationNoText = NORREVO.Common.StringCheck.ChangeStationString(StationNo, true);
                        Rqdata.AddtoList(2, StationKind, StationNoText, SettingText);
                    }
                }
                // 削除
                foreach (string StationNo in deleteBlockCntData)
                {
                    // 解除する大ブロックと中ブロック情報を取得
                    StationData station = null;
                    if (kind == SpeedDialKind.SPEEDDIAL_STATION)
                    {
                        station = parent.stationManager.GetSpeedDialStation(StationNo);
                    }
                    else
                    {
                        station = parent.stationManager.GetOneTouchStation(StationNo);
                    }
                    // The location of a released station comes from the manager's station data as
                    // last read, not from the grid, and is parsed from its two-digit strings.
                    int iBigBlock = int.Parse(station.BigBlock);
                    int Start = int.Parse(station.MiddleBlock);
                    int BlockCount = int.Parse(station.MiddleBlockCount);

                    // 解除する大ブロック領域を空き領域に変更
                    for (int i = Start; i < Start + BlockCount; i++)
                    {
                        AllocationList[iBigBlock][i] = false;
                    }

                    // 解除
                    string StationNoText = NORREVO.Common.StringCheck.ChangeStationString(StationNo, true);
                    // Release entries carry no value. WriteDataCallBack recognises a release by
                    // the empty value the device returns for it.
                    Rqdata.AddtoList(3, StationKind, StationNoText);
                }
                // The request is sent only when at least one entry was added. WriteDataCallBack
                // receives it back with a result code for each entry.
                if (Rqdata.Count > 0)
                {
                    this.parent.SendRequest(Rqdata, this.WriteDataCallBack);
                }
            }
            // 変更がなかったため、ロック解除
            else
            {
                // Nothing to write. The lock is released, and the colouring overload is called
                // with empty lists, which resets every station cell to the window colour.
                this.parent.LockControls(false);
                RefreshScreen(new List<string>(), new List<string>());
            }
        }

        // 書き込みコールバック
        private void WriteDataCallBack(MAT.Cygnus.IReqIdenti resReq)
        {
            // Each failing entry sets errflg, so its final value shows the kind of the last
            // failure, or 0 if every entry succeeded.
            int errflg = 0;

            LISTREQUEST Rqdata = resReq as LISTREQUEST;
            // Maps each released station to its old big block, start and count joined together,
            // for example "05" + "12" + "03" = "051203". ClearMiddleBlockData slices values in
            // this form.
            Dictionary<string, string> deleteBlockList = new Dictionary<string, string>();
            List<string> okStationNoList = new List<string>();
            List<string> errStationNoList = new List<string>();

            // 書き込みした件数分処理
            for (int i = 0; i < Rqdata.Count; i++)
            {
                // 局番取得
                string StationNo = NORREVO.Common.StringCheck.ChangeStationString(Rqdata.FD(i), false);
                // Code 0 is success. NG and every other code count as failures, and only the other
                // codes put the station in the red error list.
                switch (Rqdata.MSGCode(i))
                {
                    case 0:
                        // メモリ情報取得
                        StationData memory = null;
                        if (kind == SpeedDialKind.SPEEDDIAL_STATION)
                        {
                            memory = parent.stationManager.GetSpeedDialStation(StationNo);
                        }
                        else
                        {
                            memory = parent.stationManager.GetOneTouchStation(StationNo);
                        }
                        // A station missing from the manager is skipped and counts as neither
                        // success nor failure.
                        if (memory == null)
                        {
                            continue;
                        }

                        // 現在のグループ情報を削除
                        parent.stationGroupManager.RemoveStationGroup(memory, kind);

                        // 返信メモリを更新
                        string sd = Rqdata.SD(i);
                        // An empty returned value means the entry was a release. The old location
                        // is saved for data clearing before the station's fields are blanked.
                        if (sd.Equals(""))
                        {
                            // 割当解除の場合
                            deleteBlockList.Add(memory.StationNo, memory.BigBlock + memory.MiddleBlock + memory.MiddleBlockCount);

                            memory.BigBlock = "";
                            memory.MiddleBlock = "";
                            memory.Assign = "";
                            memory.MiddleBlockCount = "";
                        }
                        else
                        {
                            // 割当、または変更の場合
                            memory.BigBlock = sd.Substring(0, 2);
                            // The value is sliced in the layout WriteData built, so "0512104"
                            // gives big block "05", middle block "12", assign "1" and count "04".
                            // The group is then registered again under the new location.
                            memory.MiddleBlock = sd.Substring(2, 2);
                            memory.Assign = sd.Substring(4, 1);
                            memory.MiddleBlockCount = sd.Substring(5, 2);

                            // グループ情報を再登録
                            parent.stationGroupManager.SetStationGroup(memory, kind);
                        }

                        okStationNoList.Add(StationNo);
                        break;

                    case PCProConst.RetCode.NG:
                        errflg = 2;
                        break;

                    // 通信失敗
                    default:
                        errStationNoList.Add(StationNo);
                        errflg = 1;
                        break;
                }
            }
            // 中ブロック情報更新
            if (okStationNoList.Count > 0)
            {
                // Middle-block data is recomputed from the updated groups only if at least one
                // entry was applied.
                parent.memoryBlockManager.RefreshMiddlieBlock(parent.stationGroupManager);
            }

            if (errflg == 0)
            {
                // result stays None when nothing was released, which leads to the plain completion
                // message below.
                DialogResult result = DialogResult.None;
                if (deleteBlockList.Count > 0)
                {
                    // 割当を解除した局番がある場合
                    result = MessageBox.Show(SpeedDialPlugin.GetLocalMsg("MSG004"), this.parent.Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Asterisk);
                    // On Yes the rows are coloured and unlocked for a moment, then locked again.
                    // ClearMiddleBlockData sends another request, and its callback does the final
                    // unlock and shows the closing message.
                    if (result == System.Windows.Forms.DialogResult.Yes)
                    {
                        // 書き込み成功の画面表示
                        parent.LockControls(false);
                        RefreshScreen(okStationNoList, errStationNoList);
                        parent.LockControls(true);

                        // 解除したメモリ領域の編集データをクリア
                        ClearMiddleBlockData(deleteBlockList);
                    }
                }

                // Runs when nothing was released or when the user chose No or Cancel. The data in
                // the released blocks is then left in place.
                if (deleteBlockList.Count == 0 || result != DialogResult.Yes)
                {
                    parent.LockControls(false);
                    MessageBox.Show(NORREVO.Common.Message.GetMessage("M002"), this.parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    RefreshScreen(okStationNoList, errStationNoList);
                }
            }
            else
            {
                parent.LockControls(false);
                // The message depends on the last failing entry's kind: 1 for a communication-type
                // code, 2 for NG.
                if (errflg == 1)
                {
                    MessageBox.Show(NORREVO.Common.Message.GetMessage("E003"), this.parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    MessageBox.Show(NORREVO.Common.Message.GetMessage("M009"), this.parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                // Rows are still coloured after a partial failure, so successful entries show
                // their new location and failed ones turn red.
                RefreshScreen(okStationNoList, errStationNoList);
            }
        }

        // 割当を解除したメモリ領域の編集データをクリア
        private void ClearMiddleBlockData(Dictionary<string, string> deleteBlockList)
        {
            LISTREQUEST Rqdata = new LISTREQUEST();

            foreach (string StationNo in deleteBlockList.Keys)
            {
                // Each value is sliced into big block, start and count, so "051203" gives "05",
                // "12" and 3.
                string BigBlockNo = deleteBlockList[StationNo].Substring(0, 2);
                string Start = deleteBlockList[StationNo].Substring(2, 2);
                int Count = int.Parse(deleteBlockList[StationNo].Substring(4, 2));

                // Big block and start are joined into one number so the loop can step through
                // consecutive middle blocks. For example "05" + "12" = 512, and a count of 3
                // covers 512 to 514.
                int gStart = int.Parse(BigBlockNo + Start);
                for (int i = gStart; i < gStart + Count; i++)
                {
                    // Each middle block is addressed as ten entries, the four-digit block number
                    // plus a last digit 0–9, for example 05120 to 05129. Every entry gets a delete
                    // (code 3) for each of three file kinds.
                    for (int j = 0; j < 10; j++)
                    {
                        string Number = i.ToString("d4") + j.ToString();
                        // マニュアルテーブル
                        Rqdata.AddtoList(3, "740", Number);
                        // 相手先名称
                        Rqdata.AddtoList(3, "742", Number);
                        // 相手先漢字テーブル
                        Rqdata.AddtoList(3, "743", Number);
                    }
                }
            }
            // All deletions go out as one request. The controls stay locked until its callback
            // runs.
            this.parent.SendRequest(Rqdata, this.ClearMiddleBlockDataCallBack);
        }

        // 割当を解除したメモリ領域の編集データをクリアコールバック
        private void ClearMiddleBlockDataCallBack(MAT.Cygnus.IReqIdenti resReq)
        {
            int errflg = 0;
            int deleteMemoryCount = 0;
            LISTREQUEST Rqdata = resReq as LISTREQUEST;
            
            for (int i = 0; i < Rqdata.Count; i++)
            {
                string FileID = Rqdata.CMD(i);
                // Only code 0 changes local data. The file kind of the entry decides which fields
                // of the block are blanked, and each success counts toward the refresh below.
                if (Rqdata.MSGCode(i) == 0)
                {
                    SpeedDialData memory = this.parent.memoryBlockManager.GetBlockData(Rqdata.FD(i));
                    switch (FileID)
                    {
                        case "740":
                            // データブロック情報クリア
                            memory.AccessCode = "";
                            memory.StationNo = "";
                            break;

                        case "742":
                            // 相手先名称クリア
                            memory.Name = "";
                            break;

                        case "743":
                            // 相手先正楷書クリア
                            memory.Kanji = "";
                            memory.Simplified = "";
                            memory.Traditional = "";
                            break;

                        default:
                            break;
                    }
                    deleteMemoryCount++;
                    continue;
                }
                else if (Rqdata.MSGCode(i) == PCProConst.RetCode.NG)
                {
                    // NG sets 2, and any other code falls through to set 1, so the final flag
                    // shows the last kind of failure.
                    errflg = 2;
                    continue;
                }

                // 通信失敗
                errflg = 1;
            }
            // 中ブロック情報更新
            if (deleteMemoryCount > 0)
            {
                // Middle-block data is recomputed only if at least one entry cleared local data.
                this.parent.memoryBlockManager.RefreshMiddlieBlock(parent.stationGroupManager);
            }

            // When the clear step runs, this is where the lock taken for the apply is finally
            // released.
            parent.LockControls(false);

            if (errflg == 0)
            {
                // 終了
                MessageBox.Show(NORREVO.Common.Message.GetMessage("M002"), this.parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else if (errflg == 1)
            {
                // 割当て情報のみ復活できない状態で終了
                MessageBox.Show(NORREVO.Common.Message.GetMessage("E003"), this.parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                // エラー(Ex.機体操作禁止中)
                MessageBox.Show(NORREVO.Common.Message.GetMessage("M009"), this.parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        // 画面表示の更新
        private void RefreshScreen()
        {
            // サスペンド
            this.dgvStationMemory.SuspendLayout();

            // Rebuilds every row from the manager's list for the current kind, so any unapplied
            // edits in the grid are lost.
            this.dgvStationMemory.Rows.Clear();

            Dictionary<string, StationData> StationList;
            // Typed counts are limited to two digits for speed-dial and one for one-touch, in line
            // with the limits of 10 and 4 that IsCellValueChanged enforces.
            DataGridViewTextBoxColumn column = (DataGridViewTextBoxColumn)this.dgvStationMemory.Columns["colMiddleBlockCnt"];
            if (kind == SpeedDialKind.SPEEDDIAL_STATION)
            {
                StationList = parent.stationManager.SpeedDialStationList;
                column.MaxInputLength = 2;
            }
            else
            {
                StationList = parent.stationManager.OneTouchStationList;
                column.MaxInputLength = 1;
            }

            foreach (StationData station in StationList.Values)
            {
                string BigBlock;
                // An empty BigBlock gets the L000 label and any other value gets L001. These
                // labels, with L008, are the values the other methods compare against.
                if (station.BigBlock.Equals(""))
                {
                    BigBlock = SpeedDialPlugin.GetLocalMsg("L000");
                }
                else
                {
                    BigBlock = SpeedDialPlugin.GetLocalMsg("L001");
                }

                string MiddleBlockCnt;
                if (station.MiddleBlock.Equals(""))
                {
                    MiddleBlockCnt = "";
                }
                else
                {
                    // Parsing and printing again drops leading zeros, so "04" shows as 4.
                    // CellEndEdit pads it back before comparing with the stored count.
                    MiddleBlockCnt = (int.Parse(station.MiddleBlockCount)).ToString();
                }

                // Values follow the column order: station, area label, count, assign, big block,
                // middle block.
                this.dgvStationMemory.Rows.Add(new object[] { station.StationNo, BigBlock, MiddleBlockCnt, station.Assign,
                    station.BigBlock, station.MiddleBlock });
                // 割当済みのセルは変更不可に設定
                if (BigBlock.Equals(SpeedDialPlugin.GetLocalMsg("L001")))
                {
                    // Allocated rows lock their count and assign cells. Only the release actions
                    // change those cells, and they write the values in code.
                    this.dgvStationMemory["colMiddleBlockCnt", this.dgvStationMemory.Rows.Count - 1].ReadOnly = true;
                    this.dgvStationMemory["colAssign", this.dgvStationMemory.Rows.Count - 1].ReadOnly = true;
                }
                
                // 読み取り専用セルの色
                this.dgvStationMemory["colBigBlock", this.dgvStationMemory.Rows.Count - 1].Style.BackColor = Color.LightYellow;
                this.dgvStationMemory["colMiddleBlock", this.dgvStationMemory.Rows.Count - 1].Style.BackColor = Color.LightYellow;

                // コンテキストメニューの設定
                if (MiddleBlockCnt != "")
                {
                    // Only rows with a non-empty middle block get the release context menu on
                    // their station cell.
                    ContextMenuStrip cms = SetContextMenu(station.StationNo);
                    this.dgvStationMemory["colStation", this.dgvStationMemory.Rows.Count - 1].ContextMenuStrip = cms;
                }
            }

            // 局番をソート
            dgvStationMemory.Sort(dgvStationMemory.Columns["colStation"], System.ComponentModel.ListSortDirection.Ascending);
            // After the sort by station number, the first cell becomes current.
            dgvStationMemory.CurrentCell = dgvStationMemory[0, 0];

            // サスペンド終了
            this.dgvStationMemory.ResumeLayout();
        }

        // 局番の色付け
        private void RefreshScreen(List<string> okStationList, List<string> errStationList)
        {
            // サスペンド
            this.SuspendLayout();
            // Rows are matched by station text, so the lists must hold numbers in the grid's form.
            // WriteDataCallBack produces that form by converting back with false.
            for(int i = 0;i < this.dgvStationMemory.Rows.Count; i ++) 
            {
                if (errStationList.Contains(this.dgvStationMemory.Rows[i].Cells["colStation"].Value.ToString()))
                {
                    // Failed stations turn red, and their other cells keep their current values.
                    this.dgvStationMemory.Rows[i].Cells["colStation"].Style.BackColor = Color.Red;
                }
                else
                {
                    // 色を元に戻す
                    this.dgvStationMemory.Rows[i].Cells["colStation"].Style.BackColor = SystemColors.Window;

                    // Successful rows are refreshed from the manager. The label, read-only state,
                    // context menu and block cells all follow whether BigBlock is now empty.
                    if(okStationList.Contains(this.dgvStationMemory.Rows[i].Cells["colStation"].Value.ToString()))
                    {
                        StationData station;
                        string StationNo = this.dgvStationMemory.Rows[i].Cells["colStation"].Value.ToString();
                        if (kind == SpeedDialKind.SPEEDDIAL_STATION)
                        {
                            station = parent.stationManager.GetSpeedDialStation(StationNo);
                        }
                        else
                        {
                            station = parent.stationManager.GetOneTouchStation(StationNo);
                        }

                        if (station.BigBlock.Equals(""))
                        {
                            this.dgvStationMemory.Rows[i].Cells["colStation"].ContextMenuStrip = null;
                            this.dgvStationMemory.Rows[i].Cells["colMemoryArea"].Value = SpeedDialPlugin.GetLocalMsg("L000");
                            this.dgvStationMemory.Rows[i].Cells["colMiddleBlockCnt"].ReadOnly = false;
                            this.dgvStationMemory.Rows[i].Cells["colAssign"].ReadOnly = false;
                        }
                        else
                        {
                            ContextMenuStrip cms = SetContextMenu(this.dgvStationMemory.Rows[i].Cells["colStation"].Value.ToString());
                            this.dgvStationMemory.Rows[i].Cells["colStation"].ContextMenuStrip = cms;
                            this.dgvStationMemory.Rows[i].Cells["colMemoryArea"].Value = SpeedDialPlugin.GetLocalMsg("L001");
                            this.dgvStationMemory.Rows[i].Cells["colMiddleBlockCnt"].ReadOnly = true;
                            this.dgvStationMemory.Rows[i].Cells["colAssign"].ReadOnly = true;
                        }

                        this.dgvStationMemory.Rows[i].Cells["colBigBlock"].Value = station.BigBlock;
                        this.dgvStationMemory.Rows[i].Cells["colMiddleBlock"].Value = station.MiddleBlock;
                    }
                }
            }
            // サスペンド終了
            this.ResumeLayout();
        }

        // コンテキストメニュー生成
        private ContextMenuStrip SetContextMenu(string stationNo)
        {
            // コンテキストメニューの作成
            ContextMenuStrip cms = new ContextMenuStrip();
            // オープン時イベント
            cms.Opening += this.ContextMenuStrip_Opening;
            // 処理対象の局番を保持
            cms.Tag = stationNo;

            // 領域解除
            ToolStripMenuItem tsmIP = new ToolStripMenuItem();
            // The menu has a single release item. The Tag set above lets ContextMenuStrip_Opening
            // select the matching row before ToolStripMenuItem_Click acts on the current cell.
            tsmIP.Text = SpeedDialPlugin.GetLocalMsg("MENU06");
            tsmIP.Click += this.ToolStripMenuItem_Click;
            cms.Items.Add(tsmIP);

            return cms;
        }

        // 大ブロック、中ブロック数、割当のセル編集したか判定
        private bool IsCellValueChanged()
        {
            // 戻り値
            bool ischanged = false;

            // A row counts as edited only while its area cell shows L008, the label every edit
            // path writes. Count and assign values are not checked here.
            for (int i = 0; i < this.dgvStationMemory.Rows.Count; i++)
            {
                string memory = this.dgvStationMemory.Rows[i].Cells["colMemoryArea"].Value == null ? "" : this.dgvStationMemory.Rows[i].Cells["colMemoryArea"].Value.ToString();

                if (memory.Equals(SpeedDialPlugin.GetLocalMsg("L008")))
                {
                    ischanged = true;
                    break;
                }
            }

            return ischanged;
        }

        // 大ブロック、中ブロック数、割当のセル編集したか判定
        // 編集ありのデータをメソッドの引数へ格納
        private bool IsCellValueChanged(out Dictionary<string, string> ChangeData, out List<string> delChangeData)
        {
            string errCol = "";
            int errIndex = -1;

            ChangeData = new Dictionary<string, string>();
            delChangeData = new List<string>();

            // Walks the rows in grid order and stops at the first invalid one. Entries gathered
            // before that row stay in the outputs, but the method then returns false.
            for (int i = 0; i < this.dgvStationMemory.Rows.Count; i++)
            {
                string StationNo = this.dgvStationMemory.Rows[i].Cells["colStation"].Value == null ? "" : this.dgvStationMemory.Rows[i].Cells["colStation"].Value.ToString();
                string memory = this.dgvStationMemory.Rows[i].Cells["colMemoryArea"].Value == null ? "" : this.dgvStationMemory.Rows[i].Cells["colMemoryArea"].Value.ToString();
                string blockcount = this.dgvStationMemory.Rows[i].Cells["colMiddleBlockCnt"].Value == null ? "" : this.dgvStationMemory.Rows[i].Cells["colMiddleBlockCnt"].Value.ToString();
                string assign = this.dgvStationMemory.Rows[i].Cells["colAssign"].Value == null ? "" : this.dgvStationMemory.Rows[i].Cells["colAssign"].Value.ToString();

                if (memory.Equals(SpeedDialPlugin.GetLocalMsg("L008")))
                {
                    // A count without an assign, or an assign without a count, is invalid. Both
                    // blank means the row is a release, and both filled means a new assignment.
                    if (blockcount.Equals("") && !assign.Equals(""))
                    {
                        errCol = "colMiddleBlockCnt";
                        errIndex = i;
                        break;
                    }
                    else if (!blockcount.Equals("") && assign.Equals(""))
                    {
                        errCol = "colAssign";
                        errIndex = i;
                        break;
                    }
                    else if (blockcount.Equals("") && assign.Equals(""))
                    {
                        delChangeData.Add(StationNo);
                    }
                    else
                    {
                        // 中ブロック数
                        // クイックダイヤルは10個、ワンタッチは4個まで設定可能
                        if((kind == SpeedDialKind.SPEEDDIAL_STATION && int.Parse(blockcount) > 10) ||
                            (kind == SpeedDialKind.ONETOUCH && int.Parse(blockcount) > 4) || int.Parse(blockcount) == 0)
                        {
                            // Counts above 10 for speed-dial, above 4 for one-touch, or equal to 0
                            // are rejected.
                            errCol = "colMiddleBlockCnt";
                            errIndex = i;
                            break;
                        }
                        
                        // The count is padded to two digits and placed after the assign code, so
                        // assign "0" with count "7" gives "007". WriteData and IsAllocatableAll
                        // read the count back with Substring(1, 2).
                        blockcount = blockcount.PadLeft(2, '0');
                        ChangeData.Add(StationNo, assign + blockcount);
                    }
                }
            }

            // エラーセルにフォーカスセット
            if (!errCol.Equals(""))
            {
                // Focus moves to the invalid cell before the message appears, so the user can see
                // which value to fix.
                this.dgvStationMemory.CurrentCell = this.dgvStationMemory.Rows[errIndex].Cells[errCol];
            }

            if (errIndex != -1)
            {
                MessageBox.Show(NORREVO.Common.Message.GetMessage("E012"), this.parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            else if (errIndex == -1)
            {
                // Returns true only when there is at least one assignment or release. A grid with
                // no L008 rows returns false without any message.
                if (delChangeData.Count > 0 || ChangeData.Count > 0)
                {
                    return true;
                }
            }
            return false;
        }

        // 空き領域の先頭No取得
        // iBigBlockNo : (引数)大ブロック開始No
        // iCount      : (引数)登録単品数
        private string SeekAllocatableBlockNo(int iBigBlockNo, int iCount, List<bool>[] AllocationList)
        {
            // Holds the four-digit start of the current free run, big block then middle block.
            // Seqment counts the length of that run.
            string SeqmentNo = "";

            int Seqment = 0;
            // Searches from the requested big block up to 19 and never below it. Only big blocks
            // whose entry in parent.bigBlockKindList is WORDOVERWRITE are searched.
            for (int i = iBigBlockNo; i < 20; i++)
            {
                // 箱別ブロック上書き中以外は飛ばす
                if((int)parent.bigBlockKindList[i.ToString("d2")] != (int)PrmSwTblKind.BigBlockWritingMode.WORDOVERWRITE)
                {
                    continue;
                }

                // 対象の大ブロック内検索
                for (int j = 0; j < 100; j++)
                {
                    // 未割当か
                    if (AllocationList[i][j] == false)
                    {
                        // The first free block of a run fixes its start, and a taken block resets
                        // the run. With iCount 3: free 10 and 11, taken 12, free 13, 14 and 15
                        // gives start 13, and the search stops there.
                        if (SeqmentNo.Equals(""))
                        {
                            SeqmentNo = i.ToString("d2") + j.ToString("d2");
                        }
                        Seqment++;
                    }
                    // 割当済
                    else
                    {
                        SeqmentNo = "";
                        Seqment = 0;
                    }

                    // 全ブロック確保できたら終了
                    if (Seqment == iCount)
                    {
                        break;
                    }

                    // At the last middle block of a big block, the start and length of an
                    // incomplete run are dropped. A run that reached iCount has already left the
                    // loop above.
                    if (j == 99)
                    {
                        SeqmentNo = "";
                        Seqment = 0;
                    }
                }

                // 見つかったら終了
                if (!SeqmentNo.Equals(""))
                {
                    // A found run ends the outer loop as well. An empty string after block 19
                    // means no searched big block had room.
                    break;
                }
            }

            return SeqmentNo;
        }

        // 選択された大ブロック全てに全容録ができるかチェック
        public bool IsAllocatableAll(string BigBlockNo, out int Count)
        {
            // Uses its own new map and marks each fitted station, so later stations in the loop
            // treat earlier stations' blocks as taken, just as WriteData will.
            List<bool>[] AllocationList = GetAllocationList();

            // 登録局番の件数分処理
            Count = 0;
            // Reads AssignBlockCntData, so IsCellValueChanged must have filled it during WriteData
            // before this method is called.
            foreach (string StationNo in AssignBlockCntData.Keys)
            {
                int BlockCount = int.Parse(AssignBlockCntData[StationNo].Substring(1, 2));

                // 空き領域を検索
                int iBigBlock = int.Parse(BigBlockNo);
                // Stations are tried in the dictionary's order with the same search WriteData
                // uses, so the dry run matches the real placement. Each station that does not fit
                // adds one to Count.
                string Sequence = SeekAllocatableBlockNo(iBigBlock, BlockCount, AllocationList);
                if (!Sequence.Equals(""))
                {
                    // 空き領域確定
                    iBigBlock = int.Parse((Sequence.Substring(0, 2)));
                    int Start = int.Parse(Sequence.Substring(2, 2));
                    for (int i = Start; i < Start + BlockCount; i++)
                    {
                        AllocationList[iBigBlock][i] = true;
                    }
                }
                else
                {
                    // カウントアップ
                    Count++;
                }
            }

            if (Count > 0)
            {
                return false;
            }

            return true;
        }

        // 登録範囲指定/解除
        private void RangeSetting(bool setting)
        {
            // setting true marks the selected rows for assignment and false marks them for
            // release. The changes stay in the grid until Apply.
            DataGridViewSelectedCellCollection Cells = this.dgvStationMemory.SelectedCells;

            // 選択行取得
            SortedList<int, DataGridViewCell> rows = new SortedList<int, DataGridViewCell>();
            // Several selected cells on one row collapse into one entry keyed by row index, and
            // the entries stay in ascending index order.
            foreach (DataGridViewCell cell in Cells)
            {
                if (!rows.ContainsKey(cell.RowIndex))
                {
                    rows.Add(cell.RowIndex, this.dgvStationMemory["colStation", cell.RowIndex]);
                }
            }

            if (setting)
            {
                // 割当ができない局番があるかチェック
                foreach (int Index in rows.Keys)
                {
                    // Assignment is refused for the whole selection if any selected row already
                    // has a big block.
                    DataGridViewCell cell = this.dgvStationMemory["colBigBlock", Index];
                    if (!string.IsNullOrEmpty(cell.Value.ToString()))
                    {
                        MessageBox.Show(SpeedDialPlugin.GetLocalMsg("MSG010"), this.parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                }
            }
            else
            {
                // リストから”割当解除済”を取り除く
                for (int i = rows.Count - 1; i >= 0; i--)
                {
                    // Walks backwards so that removing a key does not shift the positions still to
                    // be visited. Rows already showing L000 have nothing to release.
                    int Index = rows.Keys[i];
                    if (this.dgvStationMemory["colMemoryArea", Index].Value.ToString().Equals(SpeedDialPlugin.GetLocalMsg("L000")))
                    {
                        rows.Remove(Index);
                    }
                }
            }

            // 処理件数確認
            if (rows.Count == 0)
            {
                return;
            }
            
            // 局番の文字列作成
            string StationNoText = "";
            // The dialog lists at most the first 10 station numbers, separated by commas, but
            // every selected row is still changed.
            int stationCount = 0;
            foreach (int Index in rows.Keys)
            {
                if (stationCount != 0)
                {
                    StationNoText = StationNoText + ", ";
                }
                StationNoText = StationNoText + rows[Index].Value.ToString();

                stationCount++;
                if (stationCount == 10)
                {
                    break;
                }
            }

            string BlockCount;
            string assign;
            // 設定画面の表示
            if (DispRangeSettingForm(StationNoText, setting, out BlockCount, out assign))
            {
                // For an assignment, every row gets L008 plus the same count and assign returned
                // by the dialog.
                if (setting)
                {
                    // 領域指定成功
                    foreach (int Index in rows.Keys)
                    {
                        this.dgvStationMemory["colMemoryArea", Index].Value = SpeedDialPlugin.GetLocalMsg("L008");
                        this.dgvStationMemory["colMiddleBlockCnt", Index].Value = BlockCount;
                        this.dgvStationMemory["colAssign", Index].Value = assign;
                    }
                }
                else
                {
                    // 領域解除成功
                    foreach (int Index in rows.Keys)
                    {
                        // 大ブロックのNoが存在するかで分岐
                        if (string.IsNullOrEmpty(this.dgvStationMemory["colBigBlock", Index].Value.ToString()))
                        {
                            // Rows never allocated on the device go back to L000, because clearing
                            // them leaves nothing to apply. Allocated rows become L008 with a
                            // blank count and assign, which IsCellValueChanged reads as a release.
                            this.dgvStationMemory["colMemoryArea", Index].Value = SpeedDialPlugin.GetLocalMsg("L000");
                        }
                        else
                        {
                            this.dgvStationMemory["colMemoryArea", Index].Value = SpeedDialPlugin.GetLocalMsg("L008");
                        }
                        this.dgvStationMemory["colMiddleBlockCnt", Index].Value = "";
                        this.dgvStationMemory["colAssign", Index].Value = "";
                    }
                }
            }
        }

        // 登録範囲指定/解除画面を開く
        private bool DispRangeSettingForm(string StationNo, bool setting, out string blockCount, out string assgin)
        {
            // Outputs start empty, so a cancelled dialog or a release dialog leaves them blank.
            blockCount = "";
            assgin = "";

            // 登録範囲指定画面表示
            SubFormRangeSetting formRange;
            if (kind == SpeedDialKind.SPEEDDIAL_STATION)
            {
                // The dialog is built for the current kind and for either setting or releasing.
                formRange = new SubFormRangeSetting(this, SpeedDialKind.SPEEDDIAL_STATION, setting);
            }
            else
            {
                formRange = new SubFormRangeSetting(this, SpeedDialKind.ONETOUCH, setting);
            }
            formRange.SetDispStationNo(StationNo);
            DialogResult result =  formRange.ShowDialog();
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                //領域指定成功
                if (setting)
                {
                    // An assignment dialog closed with OK returns "count,assign" in its Tag, so
                    // "3,1" gives count "3" and assign "1".
                    string tag = formRange.Tag.ToString();
                    blockCount = tag.Split(',')[0];
                    assgin = tag.Split(',')[1];
                }
            }
            // The dialog is disposed on every path, after its Tag has been read.
            formRange.Dispose();

            // Returns true for an assignment that produced a count or for a release confirmed with
            // OK. A cancelled dialog returns false.
            if (blockCount != "" || (!setting && result == DialogResult.OK))
            {
                return true;
            }
            return false;
        }
    
    #endregion

    #region イベントハンドラ

        private void btnBack_Click(object sender, EventArgs e)
        {
            // Leaving with unapplied edits asks first. No stays on this page, and Yes goes back to
            // the menu page without applying the edits.
            if (IsCellValueChanged())
            {
                DialogResult result = MessageBox.Show(NORREVO.Common.Message.GetMessage("M015"), this.parent.Text,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                if(result == System.Windows.Forms.DialogResult.No)
                { 
                    return;
                }
            }
            this.parent.ShowForm(SpeedDialPlugin.Page.MENU);
        }

        private void btn_Click(object sender, EventArgs e)
        {
            //メンテナンスアカウントでログインしていない場合は処理を抜ける(メッセージ表示)
            if (OPProperties.ConnectAccount.Length == 0)
            {
                // An empty connection account stops both buttons before anything is locked.
                MessageBox.Show(NORREVO.Common.Message.GetMessage("E031"), parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The lock taken here is released by whichever path ends the read or write: a
            // callback, ReadData's last step, or one of the early returns.
            parent.LockControls(true);

            Button button = (Button)sender;
            // 全情報読み込み
            if (button.Name == "btnRead")
            {
                // A read replaces the whole grid, so pending edits need confirmation first.
                if (this.IsCellValueChanged())
                {
                    DialogResult result = MessageBox.Show(NORREVO.Common.Message.GetMessage("M014"), this.parent.Text,
                         MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                    if (result != System.Windows.Forms.DialogResult.Yes)
                    {
                        parent.LockControls(false);
                        return;
                    }
                }

                // 高速マニュアルダイヤルリストを読み込む
                if (this.optStationSpeedDial.Checked)
                {
                    // kind is fixed here from the radio buttons. Every later lookup, write and
                    // dialog uses it until the next read.
                    this.kind = SpeedDialKind.SPEEDDIAL_STATION;
                }
                else
                {
                    this.kind = SpeedDialKind.ONETOUCH;
                }
                // Resetting readIndex starts the read chain again at the standard slave read.
                this.readIndex = 0;
                this.ReadData();
            }
            // 一括更新
            else if (button.Name == "btnApply")
            {
                WriteData();
            }
        }

        // 確認ウィンドウ
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            parent.ShowConfirmWindow();
        }

        // 領域指定
        private void btnRangeSetting_Click(object sender, EventArgs e)
        {
            this.RangeSetting(true);
        }

        // 領域解除
        private void btnRelease_Click(object sender, EventArgs e)
        {
            this.RangeSetting(false);
        }

        // コンテキストメニュー
        private void ContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            // The Tag set in SetContextMenu finds the row even after sorting. That row's station
            // cell becomes current, so ToolStripMenuItem_Click acts on it.
            ContextMenuStrip cms = (ContextMenuStrip)sender;
            string StationNo = (string)cms.Tag;

            // 選択状態をリセット
            this.dgvStationMemory.ClearSelection();

            // 選択行選択
            for (int i = 0; i < this.dgvStationMemory.Rows.Count; i++)
            {
                if (this.dgvStationMemory["colStation", i].Value.ToString().Equals(StationNo))
                {
                    this.dgvStationMemory["colStation", i].Selected = true;
                    this.dgvStationMemory.CurrentCell = this.dgvStationMemory["colStation", i];
                }
            }
        }

        // 領域解除
        private void ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Acts on the current cell's row, which the Opening handler has just set. The
            // labelling matches the release branch of RangeSetting.
            int Index = this.dgvStationMemory.CurrentCell.RowIndex;
            // 大ブロックのNoが存在するかで分岐
            if (string.IsNullOrEmpty(this.dgvStationMemory["colBigBlock", Index].Value.ToString()))
            {
                this.dgvStationMemory["colMemoryArea", Index].Value = SpeedDialPlugin.GetLocalMsg("L000");
            }
            else
            {
                this.dgvStationMemory["colMemoryArea", Index].Value = SpeedDialPlugin.GetLocalMsg("L008");
            }
            this.dgvStationMemory.Rows[Index].Cells["colMiddleBlockCnt"].Value = "";
            // 使用ブロック数、割当は解除済みのメモリ情報をクリアする
            this.dgvStationMemory.Rows[Index].Cells["colAssign"].Value = "";
        }

        // ダブルクリック
        private void dgvStationMemory_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView row = (DataGridView)sender;
            // Double-clicks on a header arrive with row index -1 and are ignored.
            if (row.Rows.Count == 0 || e.RowIndex < 0) 
            {
                return;
            }
     
            // 領域指定/解除の画面表示
            string blockCount;
            string assgin;
            // Double-clicks on the editable count and assign cells are left to normal cell
            // editing.
            if (row.CurrentCell.OwningColumn.Name.Equals("colMiddleBlockCnt") ||
                row.CurrentCell.OwningColumn.Name.Equals("colAssign"))
            {
                return;
            }

            // 領域指定画面表示
            bool flg;
            // A row without a big block opens the assignment dialog, and an allocated row opens
            // the release dialog.
            if (string.IsNullOrEmpty(this.dgvStationMemory.CurrentRow.Cells["colBigBlock"].Value.ToString()))
            {
                flg = true;
            }
            else
            {
                flg = false;
            }
            if (DispRangeSettingForm(this.dgvStationMemory.CurrentRow.Cells["colStation"].Value.ToString(), flg, out blockCount, out assgin))
            {
                if (flg)
                {
                    // 領域指定成功
                    this.dgvStationMemory.CurrentRow.Cells["colMemoryArea"].Value = SpeedDialPlugin.GetLocalMsg("L008");
                    this.dgvStationMemory.CurrentRow.Cells["colMiddleBlockCnt"].Value = blockCount;
                    this.dgvStationMemory.CurrentRow.Cells["colAssign"].Value = assgin;
                }
                else
                {
                    // 領域解除成功
                    // 大ブロックのNoが存在するかで分岐
                    if (string.IsNullOrEmpty(this.dgvStationMemory.CurrentRow.Cells["colBigBlock"].Value.ToString()))
                    {
                        this.dgvStationMemory.CurrentRow.Cells["colMemoryArea"].Value = SpeedDialPlugin.GetLocalMsg("L000");
                    }
                    else
                    {
                        this.dgvStationMemory.CurrentRow.Cells["colMemoryArea"].Value = SpeedDialPlugin.GetLocalMsg("L008");
                    }
                    this.dgvStationMemory.CurrentRow.Cells["colMiddleBlockCnt"].Value = "";
                    // 使用ブロック数、割当は解除済みのメモリ情報をクリアする
                    this.dgvStationMemory.CurrentRow.Cells["colAssign"].Value = "";
                }
            }
        }

        // セル編集完了
        private void dgvStationMemory_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView row = (DataGridView)sender;

            // Reads the edited row through the grid's current cell.
            string StationNo = (row.Rows[row.CurrentCell.RowIndex].Cells["colStation"].Value == null) ? "" :
                row.Rows[row.CurrentCell.RowIndex].Cells["colStation"].Value.ToString();
            // 割当
            string assign = (row.Rows[row.CurrentCell.RowIndex].Cells["colAssign"].Value == null) ? "" :
                row.Rows[row.CurrentCell.RowIndex].Cells["colAssign"].Value.ToString();
            // ブロック数
            string blockCount = (row.Rows[row.CurrentCell.RowIndex].Cells["colMiddleBlockCnt"].Value == null) ? "" :
                row.Rows[row.CurrentCell.RowIndex].Cells["colMiddleBlockCnt"].Value.ToString();
            if (!blockCount.Equals(""))
            {
                // Pads the count to two digits, so "4" becomes "04", to compare it with the stored
                // count in its two-digit form.
                blockCount = blockCount.PadLeft(2, '0');
            }

            // 現在のメモリ情報と比較して変更有無を判定
            StationData station = null;
            if (kind == SpeedDialKind.SPEEDDIAL_STATION)
            {
                station = parent.stationManager.GetSpeedDialStation(StationNo);
            }
            else
            {
                station = parent.stationManager.GetOneTouchStation(StationNo);
            }
            // Any difference from the stored values marks the row L008. Matching both stored
            // values restores L000, so typing the original values back cancels the edit.
            if (!blockCount.Equals(station.MiddleBlockCount) || !assign.Equals(station.Assign))
            {
                row.Rows[row.CurrentCell.RowIndex].Cells["colMemoryArea"].Value = SpeedDialPlugin.GetLocalMsg("L008");
            }
            else
            {
                row.Rows[row.CurrentCell.RowIndex].Cells["colMemoryArea"].Value = SpeedDialPlugin.GetLocalMsg("L000");
            }
        }

        // 領域状態表示
        private void btnMemoryArea_Click(object sender, EventArgs e)
        {
            parent.ShowMemoryAreaWindow();
        }

    #endregion

    #region Memberフィールド

        //読み込み処理の最終インデックス
        private const int READ_MAX_INDEX = 4;                         

        // フィールド
        private IContainer components = null;
        private SpeedDialPlugin parent;         // メインフォーム参照
        private SpeedDialKind kind;             // 標準かワンタッチか
        /// <summary>
        /// Step pointer of the read chain. ReadData moves it forward and btn_Click resets it to 0.
        /// </summary>
        private int readIndex = 0;              // 読み込み用インデックス

        /// <summary>
        /// Filled by IsCellValueChanged during WriteData and read by IsAllocatableAll. Keys are
        /// station numbers as shown in the grid, and values are the assign code plus the two-digit
        /// count.
        /// </summary>
        private Dictionary<string, string> AssignBlockCntData; //割当・使用ブロック数が設定された局番
        private List<string> deleteBlockCntData;                //割当・使用ブロック数が削除された局番

        // コントロール
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.GroupBox grpKind;
        private System.Windows.Forms.RadioButton optOneTouch;
        private System.Windows.Forms.RadioButton optStationSpeedDial;
        private NORREVO.Common.Controls.ButtonEx btnApply;
        private NORREVO.Common.Controls.ButtonEx btnRead;
        private System.Windows.Forms.Button btnBack;
        private System.Windows.Forms.Button btnRangeSetting;
        private System.Windows.Forms.Label lblExplain;
        private NORREVO.Controls.DataGridView.DataGridViewEx dgvStationMemory;
        private System.Windows.Forms.Button btnConfirm;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private NORREVO.Controls.DataGridView.DataGridViewTextBoxColumnEx dataGridViewTextBoxColumnEx1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Button btnRangeRelease;
        private System.Windows.Forms.DataGridViewTextBoxColumn colStation;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMemoryArea;
        private NORREVO.Controls.DataGridView.DataGridViewTextBoxColumnEx colMiddleBlockCnt;
        private System.Windows.Forms.DataGridViewComboBoxColumn colAssign;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBigBlock;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMiddleBlock;
        private System.Windows.Forms.Button btnMemoryArea;

        /// <summary> 
        /// 使用されているすべてのリソースを解放します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStationMemory));
            this.lblTitle = new System.Windows.Forms.Label();
            this.grpKind = new System.Windows.Forms.GroupBox();
            this.optOneTouch = new System.Windows.Forms.RadioButton();
            this.optStationSpeedDial = new System.Windows.Forms.RadioButton();
            this.btnBack = new System.Windows.Forms.Button();
            this.btnRangeSetting = new System.Windows.Forms.Button();
            this.lblExplain = new System.Windows.Forms.Label();
            this.btnApply = new NORREVO.Common.Controls.ButtonEx();
            this.btnRead = new NORREVO.Common.Controls.ButtonEx();
            this.dgvStationMemory = new NORREVO.Controls.DataGridView.DataGridViewEx();
            this.colStation = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMemoryArea = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMiddleBlockCnt = ((NORREVO.Controls.DataGridView.DataGridViewTextBoxColumnEx)(new NORREVO.Controls.DataGridView.DataGridViewTextBoxColumnEx()));
            this.colAssign = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colBigBlock = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMiddleBlock = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnConfirm = new System.Windows.Forms.Button();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumnEx1 = ((NORREVO.Controls.DataGridView.DataGridViewTextBoxColumnEx)(new NORREVO.Controls.DataGridView.DataGridViewTextBoxColumnEx()));
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.btnRangeRelease = new System.Windows.Forms.Button();
            this.btnMemoryArea = new System.Windows.Forms.Button();
            this.grpKind.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvStationMemory)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.Name = "lblTitle";
            // 
            // grpKind
            // 
            this.grpKind.Controls.Add(this.optOneTouch);
            this.grpKind.Controls.Add(this.optStationSpeedDial);
            resources.ApplyResources(this.grpKind, "grpKind");
            this.grpKind.Name = "grpKind";
            this.grpKind.TabStop = false;
            // 
            // optOneTouch
            // 
            resources.ApplyResources(this.optOneTouch, "optOneTouch");
            this.optOneTouch.Name = "optOneTouch";
            this.optOneTouch.UseVisualStyleBackColor = true;
            // 
            // optStationSpeedDial
            // 
            resources.ApplyResources(this.optStationSpeedDial, "optStationSpeedDial");
            this.optStationSpeedDial.Checked = true;
            this.optStationSpeedDial.Name = "optStationSpeedDial";
            this.optStationSpeedDial.TabStop = true;
            this.optStationSpeedDial.UseVisualStyleBackColor = true;
            // 
            // btnBack
            // 
            resources.ApplyResources(this.btnBack, "btnBack");
            this.btnBack.Name = "btnBack";
            this.btnBack.UseVisualStyleBackColor = true;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // btnRangeSetting
            // 
            resources.ApplyResources(this.btnRangeSetting, "btnRangeSetting");
            this.btnRangeSetting.Name = "btnRangeSetting";
            this.btnRangeSetting.UseVisualStyleBackColor = true;
            this.btnRangeSetting.Click += new System.EventHandler(this.btnRangeSetting_Click);
            // 
            // lblExplain
            // 
            resources.ApplyResources(this.lblExplain, "lblExplain");
            this.lblExplain.ForeColor = System.Drawing.Color.Green;
            this.lblExplain.Name = "lblExplain";
            // 
            // btnApply
            // 
            resources.ApplyResources(this.btnApply, "btnApply");
            this.btnApply.FlatAppearance.BorderSize = 0;
            this.btnApply.Name = "btnApply";
            this.toolTip.SetToolTip(this.btnApply, resources.GetString("btnApply.ToolTip"));
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btn_Click);
            // 
            // btnRead
            // 
            resources.ApplyResources(this.btnRead, "btnRead");
            this.btnRead.FlatAppearance.BorderSize = 0;
            this.btnRead.Name = "btnRead";
            this.toolTip.SetToolTip(this.btnRead, resources.GetString("btnRead.ToolTip"));
            this.btnRead.UseVisualStyleBackColor = true;
            this.btnRead.Click += new System.EventHandler(this.btn_Click);
            // 
            // dgvStationMemory
            // 
            this.dgvStationMemory.AllowUserToAddRows = false;
            this.dgvStationMemory.AllowUserToDeleteRows = false;
            this.dgvStationMemory.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dgvStationMemory, "dgvStationMemory");
            this.dgvStationMemory.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvStationMemory.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colStation,
            this.colMemoryArea,
            this.colMiddleBlockCnt,
            this.colAssign,
            this.colBigBlock,
            this.colMiddleBlock});
            this.dgvStationMemory.DispFillInMode = true;
            this.dgvStationMemory.Name = "dgvStationMemory";
            this.dgvStationMemory.RowHeadersVisible = false;
            this.dgvStationMemory.RowTemplate.Height = 21;
            this.dgvStationMemory.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvStationMemory_CellDoubleClick);
            this.dgvStationMemory.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvStationMemory_CellEndEdit);
            // 
            // colStation
            // 
            this.colStation.Frozen = true;
            resources.ApplyResources(this.colStation, "colStation");
            this.colStation.Name = "colStation";
            this.colStation.ReadOnly = true;
            // 
            // colMemoryArea
            // 
            resources.ApplyResources(this.colMemoryArea, "colMemoryArea");
            this.colMemoryArea.Name = "colMemoryArea";
            this.colMemoryArea.ReadOnly = true;
            // 
            // colMiddleBlockCnt
            // 
            resources.ApplyResources(this.colMiddleBlockCnt, "colMiddleBlockCnt");
            this.colMiddleBlockCnt.MaxInputLength = 2;
            this.colMiddleBlockCnt.Name = "colMiddleBlockCnt";
            this.colMiddleBlockCnt.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colMiddleBlockCnt.RestrictionPattern = NORREVO.Controls.InputRestrictionPattern.NonNegativeInteger;
            // 
            // colAssign
            // 
            this.colAssign.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            resources.ApplyResources(this.colAssign, "colAssign");
            this.colAssign.Name = "colAssign";
            this.colAssign.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colAssign.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // colBigBlock
            // 
            resources.ApplyResources(this.colBigBlock, "colBigBlock");
            this.colBigBlock.Name = "colBigBlock";
            this.colBigBlock.ReadOnly = true;
            // 
            // colMiddleBlock
            // 
            resources.ApplyResources(this.colMiddleBlock, "colMiddleBlock");
            this.colMiddleBlock.Name = "colMiddleBlock";
            this.colMiddleBlock.ReadOnly = true;
            // 
            // btnConfirm
            // 
            resources.ApplyResources(this.btnConfirm, "btnConfirm");
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.UseVisualStyleBackColor = true;
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // dataGridViewTextBoxColumn1
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn2
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumnEx1
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumnEx1, "dataGridViewTextBoxColumnEx1");
            this.dataGridViewTextBoxColumnEx1.MaxInputLength = 2;
            this.dataGridViewTextBoxColumnEx1.Name = "dataGridViewTextBoxColumnEx1";
            this.dataGridViewTextBoxColumnEx1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumnEx1.RestrictionPattern = NORREVO.Controls.InputRestrictionPattern.NonNegativeInteger;
            // 
            // dataGridViewTextBoxColumn3
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn3, "dataGridViewTextBoxColumn3");
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn4
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn4, "dataGridViewTextBoxColumn4");
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            // 
            // toolTip
            // 
            this.toolTip.IsBalloon = true;
            // 
            // btnRangeRelease
            // 
            resources.ApplyResources(this.btnRangeRelease, "btnRangeRelease");
            this.btnRangeRelease.Name = "btnRangeRelease";
            this.btnRangeRelease.UseVisualStyleBackColor = true;
            this.btnRangeRelease.Click += new System.EventHandler(this.btnRelease_Click);
            // 
            // btnMemoryArea
            // 
            resources.ApplyResources(this.btnMemoryArea, "btnMemoryArea");
            this.btnMemoryArea.Name = "btnMemoryArea";
            this.btnMemoryArea.UseVisualStyleBackColor = true;
            this.btnMemoryArea.Click += new System.EventHandler(this.btnMemoryArea_Click);
            // 
            // FormStationMemory
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.btnMemoryArea);
            this.Controls.Add(this.btnRangeRelease);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.dgvStationMemory);
            this.Controls.Add(this.lblExplain);
            this.Controls.Add(this.btnRangeSetting);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.btnRead);
            this.Controls.Add(this.grpKind);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormStationMemory";
            this.grpKind.ResumeLayout(false);
            this.grpKind.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvStationMemory)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    #endregion
    }
}

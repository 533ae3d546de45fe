/*
 * Reads registration state from the connected side through the parent plugin in a chain of up to
 * five steps, then shows how many free runs of middle blocks exist per block. ReadButton_Click
 * resets readIndex and calls ReadData, which runs the step at readIndex and returns as soon as a
 * request is issued asynchronously. Each callback saves its response through the parent and calls
 * ReadData again to resume at the next step. On any failure a callback shows a message, unlocks
 * the controls and stops the chain. readIndex is shared state: the combo box redraws the screen
 * only after a full read has pushed it past READ_MAX_INDEX.
 */
using System;
using System.Windows.Forms;
using NORREVO;
using NORREVO.Common;
using MAT.Cygnus;
using NORREVO.Controls.DataGridView;

namespace MAT.Application
{
    /// <summary>
    /// 登録済み確認・クリアMドウ
    /// </summary>
    public partial class FormConfirmBlock : Form, IFormDisplay
    {
		/// <summary>親天</summary>
		private SpeedDialPlugin parent;

        /// <summary>試し読みのインデックス</summary>
        private int readIndex;

        /// <summary>読み出しration回数</summary>
        private const int READ_MAX_INDEX = 4;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FormConfirmBlock()
        {
            // InitializeComponent creates every control, so it must run before lblTitle is
            // touched; AutoSize is then set over the designer settings.
            InitializeComponent();
            lblTitle.AutoSize = true;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="parent">親オブジェクト</param>
        public FormConfirmBlock(SpeedDialPlugin parent) : this()
        {
            //親画面
            this.parent = parent;
        }

        /// <summary>
        /// IFormDisplayインターフェースの実装
        /// </summary>
        /// <param name="args"></param>
        public void DisplayForm(object[] args)
        {
            //表示時にデータを削除しておく
            dgvConfimBlock.Rows.Clear();
        }


        /// <summary>
        /// 子フォームに切り替えないときはfalseを返却する
        /// </summary>
        /// <returns></returns>
        public bool IsPageChange()
        {
            // Returns true unconditionally; no state of this form is checked.
            return true;
        }

        /// <summary>
        /// コンボボックス初期化
        /// </summary>
        private void AddComboItems()
        {
            // The first item is the localized "L005" entry, which AvailableAllocate and SetTextbox
            // treat as "all 20 blocks". The rest are "00" to "19", the same two-digit keys used in
            // bigBlockKindList.
            cmbBlockNumber.Items.Add(SpeedDialPlugin.GetLocalMsg("L005"));
            for (int i = 0; i < 20; i++)
            {
                cmbBlockNumber.Items.Add(i.ToString("d2"));
            }
            // Selecting an item here raises SelectedIndexChanged, but readIndex is still 0 during
            // Load, so no redraw happens before a read.
            cmbBlockNumber.SelectedItem = SpeedDialPlugin.GetLocalMsg("L005");
        }

        /// <summary>
        /// 画面を初期化します。
        /// </summary>
        private void RefreshScreen()
        {
            // クリア
            dgvConfimBlock.Rows.Clear();

            // 画面描画準璙
            SetTextbox();
            // The cast relies on every combo item having been added as a string.
            string selectedBlockNo = (string)cmbBlockNumber.SelectedItem;
            int[] Results;
            // Results always holds ten entries, so the loop below reads indexes 0 to 9 for rows 1
            // to 10.
            AvailableAllocate(selectedBlockNo, out Results);

            // 準備したデータを画面描画
            for (int i = 1; i <= 10; i++)
            {
                // Row i shows run length i and the number of separate runs of i free middle
                // blocks. For example, row 3 shows Results[2].
                dgvConfimBlock.Rows.Add(new object[] { i.ToString(), Results[i - 1] });
            }
        }

        /// <summary>
        /// 登録状況読み出し
        /// </summary>
        private void ReadData()
        {
            bool isAsync = true;
            // Steps that send nothing leave isAsync false and fall through to the next pass. An
            // issued request ends the call, and its callback re-enters here. For example, when
            // CompareVersion("J") is negative, a single call passes indexes 0 and 1 without
            // requests, issues ReadAllStation at index 2, and returns with readIndex at 3.
            while (this.readIndex <= READ_MAX_INDEX)
            {
                switch (this.readIndex)
                {
                    case 0:
                        if (OPProperties.CompareVersion("J") < 0)
                        {
                            // 小辙前バ`ジョンはスキップ
                            isAsync = false;
                            break;
                        }
                        // The parent's return value decides the flow: false makes the loop go
                        // straight on to the next step without waiting for this callback.
                        isAsync = this.parent.ReadStationSlv(new SpeedDialPlugin.ReqestCallback(ReadStationSlvCallBack));
                        break;
                    case 1:
                        if (OPProperties.CompareVersion("J") < 0)
                        {
                            //小辙前バ`ジョンはスキップ
                            isAsync = false;
                            break;
                        }
                        isAsync = this.parent.ReadOneTouchSlv(new SpeedDialPlugin.ReqestCallback(ReadOneTouchSlvCallBack));
                        break;
                    case 2:
                        isAsync = this.parent.ReadAllStation(new SpeedDialPlugin.ReqestCallback(ReadAllStationCallBack));
                        break;
                    case 3:
                        isAsync = this.parent.ReadBigBlockKind(new SpeedDialPlugin.ReqestCallback(ReadBigBlockKindCallBack));
                        break;
                    case 4:
                        // The final step sends nothing. It runs before RefreshScreen, which reads
                        // parent.memoryBlockManager through CalcCanAllocate. readIndex then
                        // becomes 5, which ends the loop whatever isAsync holds and lets combo
                        // changes redraw.
                        this.parent.memoryBlockManager.RefreshMiddlieBlock(this.parent.stationGroupManager);
                        this.parent.LockControls(false, this);
                        RefreshScreen();
                        break;
                }
                // The increment comes before the asynchronous return, so the callback's ReadData
                // call resumes at the following step instead of repeating this one.
                this.readIndex++;

                //非同期臨のみ返却
                if (isAsync)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// コンコスト要求用コ`ルバック
        /// uタン要求
        /// </summary>
        /// <param name="resReq">コンサル要求ォ`ブジェクト</param>
        private void ReadAllStationCallBack(IReqIdenti resReq)
        {
            // A request of any other type throws InvalidCastException here.
            LISTREQUEST req = (LISTREQUEST)resReq;
            int errCd = 0;
            switch (req.ErrCode)
            {
                case 4096:  // 通信成功
                    // 小辙目より前の_
                    if (OPProperties.CompareVersion("J") < 0)
                    {
                        // The save method is chosen by the same CompareVersion("J") check that
                        // ReadData uses. A false return from either save counts as errCd 1.
                        if (!this.parent.SaveAllStation_BeforeHVer(req))
                        {
                            errCd = 1;
                            break;
                        }
                    }
                    else
                    {
                        if (!this.parent.SaveAllStation_AfterJVer(req))
                        {
                            errCd = 1;
                            break;
                        }
                    }
                    break;
                // errCd 2 leads to the information message M009. Every code other than 4096 and
                // 4098 gives errCd 1, the E002 warning. errCd stays 0 only for 4096 with a
                // successful save.
                case 4098:    // 通信失・接続扦
                    errCd = 2;
                    break;
                default:
                    errCd = 1;
                    break;
            }

            // エラ`メッセ`ジ表示
            if (errCd == 1)
            {
                // Both error paths return without calling ReadData, so the chain stops. readIndex
                // has already moved past the failed step but stays at most READ_MAX_INDEX, so
                // combo changes do not redraw until a full read succeeds.
                MessageBox.Show(NORREVO.Common.Message.GetMessage("E002"), parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                parent.LockControls(false, this);
                return;
            }
            else if (errCd == 2)
            {
                MessageBox.Show(NORREVO.Common.Message.GetMessage("M009"), parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                parent.LockControls(false, this);
                return;
            }

            // つ次の要求
            ReadData();
        }

        /// <summary>
        /// コンコスト要求用コ`ルバック
        /// コンサル・グル`プ登澐椁螭攻蠠衰Α
        /// </summary>
        /// <param name="resReq">コンサル要求ォ`ブジェクト</param>
        private void ReadStationSlvCallBack(IReqIdenti resReq)
        {
            // Only the response's file name is passed to the parent. The error handling matches
            // ReadAllStationCallBack, for step 0.
            SLVREQUEST req = (SLVREQUEST)resReq;
            int errCd = 0;
            switch (req.ErrCode)
            {
                case 4096:  // 通信成功
                    if (!this.parent.SaveStationSlv(req.FileName))
                    {
                        errCd = 1;
                        break;
                    }
                    break;
                case 4098:    // 通信失・接続扦
                    errCd = 2;
                    break;
                default:
                    errCd = 1;
                    break;
            }

            // エラ`メッセ`ジ表示
            if (errCd == 1)
            {
                MessageBox.Show(NORREVO.Common.Message.GetMessage("E002"), parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                parent.LockControls(false, this);
                return;
            }
            else if (errCd == 2)
            {
                MessageBox.Show(NORREVO.Common.Message.GetMessage("M009"), parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                parent.LockControls(false, this);
                return;
            }

            // つ次の要求
            ReadData();
        }

        /// <summary>
        /// コンコスト要求用コ`ルバック
        /// iz+グル`プ登澐椁螭攻蠠衰Α
        /// </summary>
        /// <param name="resReq">コンサル要求ォ`ブジェクト</param>
        private void ReadOneTouchSlvCallBack(IReqIdenti resReq)
        {
            // This is the step 1 counterpart of ReadStationSlvCallBack, saving through
            // SaveOneTouchSlv.
            SLVREQUEST req = (SLVREQUEST)resReq;
            int errCd = 0;
            switch (req.ErrCode)
            {
                case 4096:  // 通信成功
                    if (!this.parent.SaveOneTouchSlv(req.FileName))
                    {
                        errCd = 1;
                        break;
                    }
                    break;
                case 4098:    // 通信失・接続扦
                    errCd = 2;
                    break;
                default:
                    errCd = 1;
                    break;
            }

            // エラ`メッセ`ジ表示
            if (errCd == 1)
            {
                MessageBox.Show(NORREVO.Common.Message.GetMessage("E002"), parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                parent.LockControls(false, this);
                return;
            }
            else if (errCd == 2)
            {
                MessageBox.Show(NORREVO.Common.Message.GetMessage("M009"), parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                parent.LockControls(false, this);
                return;
            }

            // つ次の要求
            ReadData();
        }

        /// <summary>
        /// コンコスト要求用コ`ルバック
        /// タン要求
        /// </summary>
        /// <param name="resReq">コンサル要求ォ`ブジェクト</param>
        private void ReadBigBlockKindCallBack(IReqIdenti resReq)
        {
            // This handles step 3. On success, ReadData runs step 4, which sends nothing and
            // finishes the read.
            LISTREQUEST req = (LISTREQUEST)resReq;
            int errCd = 0;
            switch (req.ErrCode)
            {
                case 4096:  // 通信成功
                    if (!this.parent.SaveBigBlockKind(req))
                    {
                        errCd = 1;
                        break;
                    }
                    break;
                case 4098:    // 通信失・接続扦
                    errCd = 2;
                    break;
                default:
                    errCd = 1;
                    break;
            }

            // エラ`メッセ`ジ表示
            if (errCd == 1)
            {
                MessageBox.Show(NORREVO.Common.Message.GetMessage("E002"), parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                parent.LockControls(false, this);
                return;
            }
            else if (errCd == 2)
            {
                MessageBox.Show(NORREVO.Common.Message.GetMessage("M009"), parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                parent.LockControls(false, this);
                return;
            }

            // つ次の要求
            ReadData();
        }

        /// <summary>
        /// g番A螭申轼力表示M攴雎盲扦Α
        /// </summary>
        /// <param name="BlockNo">指定されたg番</param>
        /// <param name="CalcResultList">g番izタンのg%G抓瀝工毪取</param>
        private void AvailableAllocate(string BlockNo, out int[] CalcResultList)
        {
            // The result always has ten counts, with index n-1 holding run length n. Each count
            // stays zero unless filled below.
            CalcResultList = new int[10];
            for (int iIndex = 0; iIndex < 10; iIndex++)
            {
                CalcResultList[iIndex] = 0;
            }

            // For the all-blocks entry, counts are summed over the 20 blocks whose
            // bigBlockKindList value is 0; blocks of any other kind add nothing. For example, if
            // only blocks 03 and 07 have kind 0 and each fits 5 runs of 2, CalcResultList[1] is
            // 10.
            if (BlockNo.Equals(SpeedDialPlugin.GetLocalMsg("L005")))
            {
                for (int iBlockNo = 0; iBlockNo < 20; iBlockNo++)
                {
                    for (int iCnt = 1; iCnt <= 10; iCnt++)
                    {
                        if ((int)parent.bigBlockKindList[iBlockNo.ToString("d2")] == 0)
                        {
                            CalcResultList[iCnt - 1] += CalcCanAllocate(iBlockNo, iCnt);
                        }
                    }
                }
            }
            else
            {
                // int.Parse succeeds because every other item is "00" to "19". A block whose kind
                // is not 0 leaves all ten counts at 0.
                int iBlockNo = int.Parse(BlockNo);
                if ((int)parent.bigBlockKindList[iBlockNo.ToString("d2")] == 0)
                {
                    for (int iCnt = 1; iCnt <= 10; iCnt++)
                    {
                        CalcResultList[iCnt - 1] = CalcCanAllocate(iBlockNo, iCnt);
                    }
                }
            }
        }

        /// <summary>
        /// 割り当てrき个、M「ブロック番号」R指定された「ブロック番号」のブロック列から、连続するブロックを探し取得する。
        /// </summary>
        /// <param name="iBlockNo">ブロック番号</param>
        /// <param name="count">使用するブロックc</param>
        /// <returns>割り当てrき数</returns>
        private int CalcCanAllocate(int iBlockNo, int count)
        {
            int result = 0;
            int conticnt = 0;

            // Each of the 100 middle blocks "00" to "99" is scanned in order, and non-overlapping
            // runs are counted greedily. For example, with count 2, free slots 0, 1, 2, slot 3
            // allocated and slots 4, 5 free: slots 0–1 make one run, slot 2 alone is reset by slot
            // 3, and slots 4–5 make a second run, so the result is 2. With count 1, the result is
            // simply the number of free slots.
            for (int iLoop = 0; iLoop < 100; iLoop++)
            {
                if (parent.memoryBlockManager.GetMiddleBlockAllocated(iBlockNo.ToString("d2"), iLoop.ToString("d2")))
                {
                    conticnt = 0;
                }
                else
                {
                    conticnt++;
                }
                if (conticnt == count)
                {
                    result++;
                    // Resetting after each match keeps runs from overlapping, so a free stretch of
                    // 5 with count 2 gives 2, not 4.
                    conticnt = 0;
                }
            }

            return result;
        }

        /// <summary>
        /// テキストボックスへの表示内容を设定
        /// </summary>
        private void SetTextbox()
        {
            string selectedBlockNo = (string)cmbBlockNumber.SelectedItem;
            int iAvailableCount = 0;

            if (selectedBlockNo.Equals(SpeedDialPlugin.GetLocalMsg("L005")))
            {
                // With all blocks selected, no single kind applies, so tbAllocated is cleared. For
                // a single block, it shows the text from GetBigBlockKindString.
                tbAllocated.Text = "";
                for (int iCnt = 0; iCnt < 20; iCnt++)
                {
                    //Bigブロック王ではない
                    if ((int)parent.bigBlockKindList[iCnt.ToString("d2")] == 0)
                    {
                        // tbBlocks ends up showing the number of free middle blocks (runs of
                        // length 1) across the kind-0 blocks. A selected block of any other kind
                        // shows 0.
                        iAvailableCount += CalcCanAllocate(iCnt, 1);
                    }
                }
            }
            else
            {
                int iBlockNo = int.Parse(selectedBlockNo);
                tbAllocated.Text = SpeedDialPlugin.GetBigBlockKindString(parent.bigBlockKindList[iBlockNo.ToString("d2")]);
                //Bigブロック王ではない
                if ((int)parent.bigBlockKindList[iBlockNo.ToString("d2")] == 0)
                {
                    iAvailableCount = CalcCanAllocate(iBlockNo, 1);
                }
            }
            tbBlocks.Text = iAvailableCount.ToString();
        }

        private void FormConfirmBlock_Load(object sender, EventArgs e)
        {
            // Combo items are added once, at Load. DisplayForm only clears the grid rows.
            AddComboItems();
        }

        /// <summary>
        /// A read requires a non-empty ConnectAccount. Otherwise E031 is shown and nothing is
        /// locked.
        /// </summary>
        private void ReadButton_Click(object sender, EventArgs e)
        {
            //未ログイン幛筏皮
            if (NORREVO.OPProperties.ConnectAccount.Length == 0)
            {
                MessageBox.Show(NORREVO.Common.Message.GetMessage("E031"), parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // 操作ロック
            parent.LockControls(true, this);

            // 読み出し処理
            this.readIndex = 0;
            // Resetting to 0 restarts the chain from step 0 after any earlier finished or failed
            // read. Controls stay locked until step 4 or a callback error unlocks them.
            ReadData();
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void cmbBlockNumber_SelectedIndexChanged(object sender, EventArgs e)
        {
            //全て取得完了していないなら更新しない
            if (this.readIndex > READ_MAX_INDEX)
            {
                // This runs only after a completed read, because RefreshScreen needs the data that
                // the read loaded.
                RefreshScreen();
            }
        }

        /// <summary>
        /// F1キ`押下でM幛筏
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormConfirmBlock_KeyDown(object sender, KeyEventArgs e)
        {
            // ヘルプ表示
            if ("F1".Equals(e.KeyData.ToString()))
            {
                // KeyPreview is set in the designer, so the form sees keys before its controls do.
                // Because KeyData includes modifiers, Shift+F1 converts to "F1, Shift" and does
                // not open help.
                NORREVO.Common.Help.DisplayHelp(OPProperties.AppFullPath + "\\help\\" + SpeedDialPlugin.GetLocalMsg("HELP_FILENAME"), SpeedDialPlugin.GetLocalMsg("HELP_TAG"));
            }
        }
    }
}

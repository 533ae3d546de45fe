/*
 * Holds the wizard's helpers for checking the TDM input, building the command list shown for
 * confirmation, exporting a confirmation grid to a CSV script and reading trunk data from the
 * exchange. The three TDM checks each stop at the first bad field, show one message and focus that
 * field. ShowTdmSendCMDList then fills dgvTdmConfirm, and ExportScript writes any such grid row by
 * row to a file. ReadTrunk builds a list request and hands it to SendRequest, which stores the
 * request ID and result handler in the shared fields _reqID and EvCallback. CallBack uses those
 * fields to accept a single matching response and run the handler on the UI thread.
 */
namespace MAT.Application
{
    using MAT.Cygnus;
    using MAT.CustomControl;
    using MAT.Interface;
    using NORREVO;
    using NORREVO.Common;
    using NORREVO.Common.File;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;
    using System.Reflection;
    using Message = NORREVO.Common.Message;

    public partial class WizardCCISPlugin : MATPluginForm, IPlugin, IMATPluginBase
    {   
        #region Local Method
        /// <summary>
        /// Asks the user for a target file and writes every row of the grid as five text fields,
        /// returning true only when the write succeeded. The grid named dgvIpConfirm gets the IP
        /// base name and any other grid gets the TDM base name.
        /// </summary>
        private bool ExportScript(DataGridView grid)
        {
            bool written = false;
            string fileName;
            if (grid.Name == "dgvIpConfirm")
            {
                fileName = EXPORT_FILE_IP;
            }
            else
            {
                fileName = EXPORT_FILE_TDM;
            }
            WizardCCISConfMng mng = new WizardCCISConfMng();
            WizardCCISConf conf = new WizardCCISConf();
            mng.ReadConf(ref conf);
            string savefolder = conf.savefolder;
            DateTime now = DateTime.Now;
            // Month and day, each padded to two digits, are added to the suggested name, so on 7
            // March the suggestion is the base name plus "0307.csv".
            string monthDay = now.Month.ToString("d2") + now.Day.ToString("d2");
            SaveFileDialog dialog = new SaveFileDialog
            {
                InitialDirectory = savefolder,
                Filter = this.GetLocalMsg("L1001"),
                FileName = fileName + monthDay + ".csv",
                OverwritePrompt = true
            };
            // Cancelling returns false without showing the error message and leaves the stored
            // folder unchanged.
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return written;
            }
            // The chosen folder is saved before the write happens, so it is remembered as the next
            // starting folder even when the write then fails.
            conf.savefolder = System.IO.Path.GetDirectoryName(dialog.FileName);
            mng.SaveConf(conf);
            try
            {
                List<string[]> list = new List<string[]>();
                foreach (DataGridViewRow row in grid.Rows)
                {
                    // The first three cells are read without a null check, so a null there throws
                    // and the catch reports the export as failed. Cells 3 and 4 may be null and
                    // become empty strings, which covers rows added with fewer than five values.
                    string[] item = new string[] { row.Cells[0].Value.ToString(), row.Cells[1].Value.ToString(), row.Cells[2].Value.ToString(), (row.Cells[3].Value == null) ? string.Empty : row.Cells[3].Value.ToString(), (row.Cells[4].Value == null) ? string.Empty : row.Cells[4].Value.ToString() };
                    list.Add(item);
                }
                // FileMode.Create replaces an existing file; the overwrite question has already
                // been answered in the dialog.
                written = Script.Write(dialog.FileName, list, FileMode.Create, Encoding.Unicode);
            }
            catch
            {
                written = false;
            }
            // A thrown exception and a false result from Script.Write both end up here and show
            // the same E037 message.
            if (!written)
            {
                MessageBox.Show(Message.GetMessage("E037"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            return written;
        }
        /// <summary>
        /// Decides whether one typed character is accepted for the given kind of field. Digits and
        /// backspace pass for every filter, so an unlisted filter value accepts only those.
        /// </summary>
        private bool InputFilter(char chTarget, Filter filter)
        {
            if (((chTarget >= '0') && (chTarget <= '9')) || (chTarget == '\b'))
            {
                return true;
            }
            if (Filter.HEX == filter)
            {
                // HEX adds a-f in either case.
                if (((chTarget >= 'a') && (chTarget <= 'f')) || ((chTarget >= 'A') && (chTarget <= 'F')))
                {
                    return true;
                }
            }
            else if (Filter.AREACODE == filter)
            {
                // AREACODE adds '*', '#' and only a-b in either case.
                if (((chTarget == '*') || (chTarget == '#')) || (((chTarget >= 'a') && (chTarget <= 'b')) || ((chTarget >= 'A') && (chTarget <= 'B'))))
                {
                    return true;
                }
            }
            else if (Filter.ADDNUMBER == filter)
            {
                // ADDNUMBER adds '*', '#' and a-d in either case, a wider range than AREACODE.
                if (((chTarget == '*') || (chTarget == '#')) || (((chTarget >= 'a') && (chTarget <= 'd')) || ((chTarget >= 'A') && (chTarget <= 'D'))))
                {
                    return true;
                }
            }
            else if (Filter.IP == filter && chTarget == '.')
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Passing true enables the current page and sets pbxAccess to false; passing false does
        /// the reverse.
        /// </summary>
        private void SetScreenEnable(bool flag)
        {
            this.pbxAccess = !flag;
            this.NowPagePanel.Enabled = flag;
        }
        /// <summary>
        /// Tracks one request at a time. Each call overwrites _reqID and EvCallback, so a late
        /// response to an earlier request no longer matches in CallBack and is dropped.
        /// </summary>
        private void SendRequest(LISTREQUEST argreq, ReqestCallback argev) 
        {
            this._reqID = argreq.RequestID; 
            this.EvCallback = argev; 
            CArgs args = new CArgs(); 
            args.SetInArguments(new object[] { PAM.LISTREQ, argreq }); 
            // The request goes out as a posted message with this form's CallBack as the completion
            // handler, so the result arrives later through CallBack and not as a return value
            // here.
            base.PostMessage((int)PAM.EXECUTE_LISTREQ, args, new CallBack(this.CallBack)); 
        }

        /// <summary>
        /// コールバック関数
        /// </summary>
        /// <param name="args"></param>
        public void CallBack(CArgs args)
        {
            // The cast gives null if Out[0] is not a LISTREQUEST. Reading RequestID then throws
            // inside the try below and is swallowed, so nothing is dispatched.
            LISTREQUEST argres = args.Out[0] as LISTREQUEST;
            // A response that arrives after the form is disposed is ignored, so no handler touches
            // disposed controls.
            if (base.IsDisposed)
            {
                return;
            }
            try
            {
                // Only the response whose ID matches the last sent request is accepted; responses
                // to any other ID are ignored.
                if (argres.RequestID.Equals(this._reqID))
                {
                    // コールバック関数が2つ以上呼ばれる可能性があるための処理
                    this._reqID = string.Empty;

                    // The response may arrive on another thread, so the handler is marshalled to
                    // the UI thread before it reads or changes controls.
                    if (base.InvokeRequired)
                    {
                        base.Invoke(new MethodInvoker(delegate()
                        {
                            this.EvCallback(argres);
                        }));
                    }
                    else
                    {
                        this.EvCallback(argres);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// トランク種別情報の取得
        /// </summary>
        private void ReadTrunk()
        {
            // Builds one list request whose entries depend on the version check, then sends it
            // with the handler that parses that kind of reply.
            LISTREQUEST argreq = new LISTREQUEST();

            ReqestCallback callback;

            if (OPProperties.CompareVersion("H") < 0)
            {
                int startTrunk;
                int endTrunk;
                string ctrlTrunk;

                if (this.currentPage == Page.IP_CONFIRM)
                {
                    // int.Parse throws on empty or non-numeric text, so the start trunk and
                    // channel count have to hold numbers before this runs.
                    startTrunk = int.Parse(txtIpStartTrunk.Text);
                    // The end is inclusive. For example, start trunk 10 with 4 voice channels
                    // gives trunks 10 to 13.
                    endTrunk = startTrunk + int.Parse(cboIpVChCnt.Text) - 1;
                    ctrlTrunk = txtIpCtrlTrunk.Text;
                }
                else
                {
                    startTrunk = int.Parse(txtTdmStartTrunk.Text);
                    // The TDM page always covers MAX_TDM_VOICE_CHANNEL trunks from the start
                    // trunk, the same range that ShowTdmSendCMDList and
                    // CheckInputTdmBasicDataDuplication use.
                    endTrunk = startTrunk + MAX_TDM_VOICE_CHANNEL - 1;
                    ctrlTrunk = txtTdmCtrlTrunk.Text;
                }

                // トランク種別情報の取得
                argreq.AddtoList("3000", ctrlTrunk);
                // The control trunk is requested first, then each voice trunk padded to three
                // digits, so trunks 10 to 13 are requested as "010" to "013".
                for (int i = startTrunk; i <= endTrunk; i++)
                {
                    // トランク種別情報の取得
                    argreq.AddtoList("3000", i.ToString("d3"));
                }

                //コールバック
                callback = ReadTrunkCallbackCM30;
            }
            else
            {
                // トランクデーター情報取得
                argreq.AddtoList("FD02", "00");

                //コールバック
                callback = ReadTrunkCallbackCMFD;
            }

            SendRequest(argreq, callback);
        }
        #endregion

        /// <summary>
        /// Checks that the fields needed for the chosen connection direction are filled in. They
        /// are tested in on-screen order, so only the first empty one is focused and one E013
        /// message is shown.
        /// </summary>
        private bool CheckInputTdmBasicDataUnInput()
        {
            Control focus = null;
            bool result = true;

            // Originating needs eight fields, from slot through OPC. Terminating needs only
            // control trunk, voice route, timing channel and DPC.
            if (this.optTdmOriginating.Checked)
            {
                // 発信接続

                if (string.IsNullOrEmpty(this.cboTdmSlot.Text))
                {
                    focus = this.cboTdmSlot;
                }
                else if (string.IsNullOrEmpty(this.cboTdmTrunkBlade.Text))
                {
                    focus = this.cboTdmTrunkBlade;
                }
                else if (string.IsNullOrEmpty(this.txtTdmStartTrunk.Text))
                {
                    focus = this.txtTdmStartTrunk;
                }
                else if (string.IsNullOrEmpty(this.txtTdmCtrlTrunk.Text))
                {
                    focus = this.txtTdmCtrlTrunk;
                }
                else if (string.IsNullOrEmpty(this.cboTdmVChRoute.Text))
                {
                    focus = this.cboTdmVChRoute;
                }
                else if (string.IsNullOrEmpty(this.cboTdmSChRoute.Text))
                {
                    focus = this.cboTdmSChRoute;
                }
                else if (string.IsNullOrEmpty(this.cboTdmCchNo.Text))
                {
                    focus = this.cboTdmCchNo;
                }
                else if (string.IsNullOrEmpty(this.txtTdmOpc.Text))
                {
                    focus = this.txtTdmOpc;
                }
            }
            else
            {
                // 着信接続
                if (string.IsNullOrEmpty(this.txtTdmCtrlTrunk.Text))
                {
                    focus = this.txtTdmCtrlTrunk;
                }
                else if (string.IsNullOrEmpty(this.cboTdmVChRoute.Text))
                {
                    focus = this.cboTdmVChRoute;
                }
                else if (string.IsNullOrEmpty(this.cboTdmCchNo.Text))
                {
                    focus = this.cboTdmCchNo;
                }
                else if (string.IsNullOrEmpty(this.txtTdmDpc.Text))
                {
                    focus = this.txtTdmDpc;
                }
            }
           
            if (focus != null)
            {
                MessageBox.Show(
                    Message.GetMessage("E013"), this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation
                );
                focus.Focus();
                result = false;
            }

            return result;
        }
        /// <summary>
        /// Checks numeric ranges: start and control trunk 0 to 511, OPC and DPC 1 to 16367. Empty
        /// fields are skipped here because the empty-field check reports them.
        /// </summary>
        private bool CheckInputTdmBasicDataValidate()
        {
            Control focus = null;
            bool result = true;

            // The else-if chain stops at the first field out of range, so a second bad field is
            // reported only after the first is corrected.
            if (! string.IsNullOrEmpty(this.txtTdmStartTrunk.Text) && int.Parse(this.txtTdmStartTrunk.Text) > 511)
            {
                focus = this.txtTdmStartTrunk;
            }
            else if (! string.IsNullOrEmpty(this.txtTdmCtrlTrunk.Text) && int.Parse(this.txtTdmCtrlTrunk.Text) > 511)
            {
                focus = this.txtTdmCtrlTrunk;
            }
            else if (! string.IsNullOrEmpty(this.txtTdmOpc.Text) && (int.Parse(this.txtTdmOpc.Text) < 1 || int.Parse(this.txtTdmOpc.Text) > 16367))
            {
                focus = this.txtTdmOpc;
            }
            else if (! string.IsNullOrEmpty(this.txtTdmDpc.Text) && (int.Parse(this.txtTdmDpc.Text) < 1 || int.Parse(this.txtTdmDpc.Text) > 16367))
            {
                focus = this.txtTdmDpc;
            }

            if (focus != null)
            {
                MessageBox.Show(
                    Message.GetMessage("E012"), this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation
                );
                focus.Focus();
                result = false;
            }

            return result;
        }
        /// <summary>
        /// Checks that the voice trunk block fits within trunk 511 and does not contain the control
        /// trunk. The check runs only when slot and trunk blade are both filled, which the
        /// empty-field check requires for originating connections.
        /// </summary>
        private bool CheckInputTdmBasicDataDuplication()
        {
            bool result = true;

            if (! string.IsNullOrEmpty(this.cboTdmSlot.Text) && ! string.IsNullOrEmpty(this.cboTdmTrunkBlade.Text))
            {
                // Start and control trunk are parsed without an empty check, so this relies on
                // them being filled whenever slot and trunk blade are.
                int startTrunk = int.Parse(this.txtTdmStartTrunk.Text);
                int endTrunk = startTrunk + MAX_TDM_VOICE_CHANNEL - 1;
                int ctrlTrunk = int.Parse(this.txtTdmCtrlTrunk.Text);

                // For example, start 100 with control trunk 100 falls inside the block and fails.
                // A start of 512 minus MAX_TDM_VOICE_CHANNEL ends exactly at 511 and passes, while
                // one higher fails. Focus always goes to the start trunk, even when the control
                // trunk causes the conflict.
                if ((startTrunk <= ctrlTrunk && ctrlTrunk <= endTrunk) || 511 < endTrunk)
                {
                    MessageBox.Show(
                        Message.GetMessage("E012"), this.Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation
                    );
                    this.txtTdmStartTrunk.Focus();
                    result = false;
                }
            }
            return result;
        }

        #region -----TDM送出コマンド一覧を作成する-----
        /// <summary>
        /// TDM送出コマンド一覧を作成する
        /// </summary>
        private void ShowTdmSendCMDList()
        {

            // Rebuilds the grid from scratch. Rows are added in the order the commands are
            // exported, each as command, address, data and two empty cells.
            this.dgvTdmConfirm.SuspendLayout();
            this.dgvTdmConfirm.Rows.Clear();

            string controlTrunk = this.txtTdmCtrlTrunk.Text;
            string vChRoute = this.cboTdmVChRoute.Text;
            string timingCh = this.cboTdmCchNo.Text;
            string opc = this.txtTdmOpc.Text;

            if (this.optTdmOriginating.Checked)
            {
                // 発信接続

                string unit = this.cboTdmUnit.Text;
                string slot = this.cboTdmSlot.Text;
                string sTrunk = this.cboTdmTrunkBlade.Text;

                // Originating connections first set up the trunk card at unit plus slot, then map
                // each voice channel and the control channel to trunks.
                this.dgvTdmConfirm.Rows.Add("050", unit + slot, "42", "", "");
                this.dgvTdmConfirm.Rows.Add("051", unit + slot, sTrunk, "", "");

                int startTrunk = int.Parse(this.txtTdmStartTrunk.Text);
                for (int i = 0; i < MAX_TDM_VOICE_CHANNEL; i++)
                {
                    //  所番を編集する
                    int chIndex = startTrunk + i;
                    int c = i + 1;
                    // Channel numbers start at 1 while trunks start at the start trunk. For
                    // example, unit "1", slot "05" and start trunk 10 give address "10501" with
                    // data "D010" for the first channel.
                    this.dgvTdmConfirm.Rows.Add("1000", unit + slot + c.ToString("d2"), "D" + chIndex.ToString("d3"), "", "");
                }
                // 24CHを制御Ch
                this.dgvTdmConfirm.Rows.Add("1000", unit + slot + 24.ToString("d2"), "D" + controlTrunk, "", "");

                string vRoute = this.cboTdmSChRoute.Text;

                for (int i = 0; i < MAX_TDM_VOICE_CHANNEL; i++)
                {
                    //  所番を編集する
                    int chIndex = startTrunk + i;
                    // Voice trunks are assigned to the voice route, while the control trunk on the
                    // next row gets the speech-channel route.
                    this.dgvTdmConfirm.Rows.Add("3000", chIndex.ToString("d3"), vChRoute, "", "");
                }

                // 24CH
                this.dgvTdmConfirm.Rows.Add("3000", controlTrunk, vRoute, "", "");
            }
            // These eight route settings use fixed values except the timing channel, and they are
            // added for both directions.
            this.dgvTdmConfirm.Rows.Add("35000", vChRoute, "04", "", "");           // Virtual T
            this.dgvTdmConfirm.Rows.Add("35004", vChRoute, "2", "", "");            // Connectable Speech Path
            this.dgvTdmConfirm.Rows.Add("35005", vChRoute, "1", "", "");            // X Optimum Compression
            this.dgvTdmConfirm.Rows.Add("35009", vChRoute, "03", "", "");           // Network Echo Canceler
            this.dgvTdmConfirm.Rows.Add("35020", vChRoute, "00", "", "");           // Signaling Protocol
            this.dgvTdmConfirm.Rows.Add("35090", vChRoute, "0", "", "");            // Rerouting when Going to be Vacant
            this.dgvTdmConfirm.Rows.Add("35091", vChRoute, timingCh, "", "");       // Timing Trunk
            this.dgvTdmConfirm.Rows.Add("35100", vChRoute, "11", "", "");           // Path Select Method

            // JAでなければ 通信方向
            if (!(JA_FLAG) && this.cboTdmcm35yy001.SelectedIndex != 0) 
            {
                ComboData duplex = (ComboData)this.cboTdmcm35yy001.SelectedItem;
                this.dgvTdmConfirm.Rows.Add("35001", vChRoute, duplex.Data, "", "");
            }

            if (this.cboTdmcm35yy289.SelectedIndex != 0)
            {
                ComboData talkContainer = (ComboData)this.cboTdmcm35yy289.SelectedItem;
                this.dgvTdmConfirm.Rows.Add("35289", vChRoute, talkContainer.Data, "", "");
            }

            if (this.cboTdmcm35yy290.SelectedIndex != 0)
            {
                ComboData dataContainer = (ComboData)this.cboTdmcm35yy290.SelectedItem;
                this.dgvTdmConfirm.Rows.Add("35290", vChRoute, dataContainer.Data, "", "");
            }

            if (this.optTdmOriginating.Checked)
            {
                string unit = this.cboTdmUnit.Text;
                string slot = this.cboTdmSlot.Text;

                // ｸｯﾛｯｸ選択
                if (this.cboTdmClock.SelectedIndex != 0)
                {
                    int cckSlot = int.Parse(unit) + 9;

                    // EXP-LT 情報
                    ComboData EXP = (ComboData)this.cboTdmClock.SelectedItem;
                    this.dgvTdmConfirm.Rows.Add("04" + cckSlot.ToString("d2"), EXP.Data, slot, "");
                }

                string speechChannel = this.cboTdmSChRoute.Text;
                // The speech-channel route gets its own subset of route settings and reuses the
                // same timing channel as the voice route.
                this.dgvTdmConfirm.Rows.Add("35000", speechChannel, "04", "", "");          // Virtual T
                this.dgvTdmConfirm.Rows.Add("35090", speechChannel, "0", "", "");           // Rerouting when Going to be Vacant
                this.dgvTdmConfirm.Rows.Add("35091", speechChannel, timingCh, "", "");      // Timing Trunk
                this.dgvTdmConfirm.Rows.Add("35100", speechChannel, "11", "", "");          // Path Select Method

                int startTrunk = int.Parse(this.txtTdmStartTrunk.Text);

                for (int i = 0; i < MAX_TDM_VOICE_CHANNEL; i++)
                {
                    //  所番を編集する
                    int chIndex = startTrunk + i;
                    int c = i + 1;
                    // EXB-LT GND情報設定
                    this.dgvTdmConfirm.Rows.Add("3035", chIndex.ToString("d3"), c.ToString("d3"), "", "");
                }

                string trunkBlade = this.cboTdmTrunkBlade.Text;

                // AA00 is always written for originating connections, with "1" when JA_FLAG is set
                // and "0" otherwise.
                if (JA_FLAG)
                {
                    this.dgvTdmConfirm.Rows.Add("AA00", trunkBlade, "1", "", "");
                }
                else
                {
                    this.dgvTdmConfirm.Rows.Add("AA00", trunkBlade, "0", "", "");
                }

                // Each option pair writes its checked button's Tag under the same command; if
                // neither button is checked, no row is added.
                if (this.optTdmcmAAyy01_1.Checked)
                {
                    this.dgvTdmConfirm.Rows.Add("AA01", trunkBlade, this.optTdmcmAAyy01_1.Tag, "", "");
                }
                if (this.optTdmcmAAyy01_2.Checked)
                {
                    this.dgvTdmConfirm.Rows.Add("AA01", trunkBlade, this.optTdmcmAAyy01_2.Tag, "", "");
                }
                if (this.optTdmcmAAyy02_1.Checked)
                {
                    this.dgvTdmConfirm.Rows.Add("AA02", trunkBlade, this.optTdmcmAAyy02_1.Tag, "", "");
                }
                if (this.optTdmcmAAyy02_2.Checked)
                {
                    this.dgvTdmConfirm.Rows.Add("AA02", trunkBlade, this.optTdmcmAAyy02_2.Tag, "", "");
                }
                // AA15 is written only when JA_FLAG is not set, like 35001 above.
                if (!JA_FLAG)
                {
                    if (this.optTdmcmAAyy15_1.Checked)
                    {
                        this.dgvTdmConfirm.Rows.Add("AA15", trunkBlade, this.optTdmcmAAyy15_1.Tag, "", "");
                    }
                    if (this.optTdmcmAAyy15_2.Checked)
                    {
                        this.dgvTdmConfirm.Rows.Add("AA15", trunkBlade, this.optTdmcmAAyy15_2.Tag, "", "");
                    }
                }
                if (this.cboTdmcmAAyy19.SelectedIndex != 0)
                {
                    ComboData loc = (ComboData)this.cboTdmcmAAyy19.SelectedItem;
                    this.dgvTdmConfirm.Rows.Add("AA19", trunkBlade, loc.Data, "", "");
                }
                if (this.optTdmcmAAyy20_1.Checked)
                {
                    this.dgvTdmConfirm.Rows.Add("AA20", trunkBlade, this.optTdmcmAAyy20_1.Tag, "", "");
                }
                if (this.optTdmcmAAyy20_2.Checked)
                {
                    this.dgvTdmConfirm.Rows.Add("AA20", trunkBlade, this.optTdmcmAAyy20_2.Tag, "", "");
                }
                if (this.cboTdmcmAAyy21.SelectedIndex != 0)
                {
                    ComboData timer = (ComboData)this.cboTdmcmAAyy21.SelectedItem;
                    this.dgvTdmConfirm.Rows.Add("AA21", trunkBlade, timer.Data, "", "");
                }
            }

            string dpc = this.txtTdmDpc.Text;
            // Station-style text passes through ChangeStationString before use, and an empty
            // result skips the rows that depend on it.
            string officeNo = StringCheck.ChangeStationString(this.txtTdmOfficeNo.Text, true);

            // A700 links the timing channel to the control trunk and is always written. The
            // following A7 rows are keyed by the timing channel and appear only when their field
            // is filled or an option is chosen.
            this.dgvTdmConfirm.Rows.Add("A700", timingCh, controlTrunk, "", "");
            if (!String.IsNullOrEmpty(opc))
            {
                this.dgvTdmConfirm.Rows.Add("A701", timingCh, opc, "", "");        // OPC
            }
            if (!String.IsNullOrEmpty(dpc))
            {
                this.dgvTdmConfirm.Rows.Add("A702", timingCh, dpc, "", "");        // DPC
            }
            if (!String.IsNullOrEmpty(officeNo))
            {
                this.dgvTdmConfirm.Rows.Add("A706", timingCh, officeNo, "", "");   // A号加入局所番
            }
            if (this.optTdmcmA7yy26_1.Checked)
            {
                this.dgvTdmConfirm.Rows.Add("A726", timingCh, this.optTdmcmA7yy26_1.Tag, "", "");
            }
            if (this.optTdmcmA7yy26_2.Checked)
            {
                this.dgvTdmConfirm.Rows.Add("A726", timingCh, this.optTdmcmA7yy26_2.Tag, "", "");
            }
            if (this.optTdmcmA7yy28_1.Checked)
            {
                this.dgvTdmConfirm.Rows.Add("A728", timingCh, this.optTdmcmA7yy28_1.Tag, "", "");
            }
            if (this.optTdmcmA7yy28_2.Checked)
            {
                this.dgvTdmConfirm.Rows.Add("A728", timingCh, this.optTdmcmA7yy28_2.Tag, "", "");
            }
            if (this.optTdmcmA7yy29_1.Checked)
            {
                this.dgvTdmConfirm.Rows.Add("A729", timingCh, this.optTdmcmA7yy29_1.Tag, "", "");
            }
            if (this.optTdmcmA7yy29_2.Checked)
            {
                this.dgvTdmConfirm.Rows.Add("A729", timingCh, this.optTdmcmA7yy29_2.Tag, "", "");
            }
            if (this.cboTdmcmA7yy81.SelectedIndex != 0)
            {
                ComboData length = (ComboData)this.cboTdmcmA7yy81.SelectedItem;
                this.dgvTdmConfirm.Rows.Add("A781", timingCh, length.Data, "", "");  // 発信番号長情報
            }
            if (!String.IsNullOrEmpty(dpc))
            {
                // DPC is written twice: as data under A702 above and here as the address of A80,
                // with the timing channel as data.
                this.dgvTdmConfirm.Rows.Add("A80", dpc, timingCh, "", "");         // DPC-時分割対応テーブル
            }
            if (this.optTdmcm08fd379_1.Checked)
            {
                this.dgvTdmConfirm.Rows.Add("08", "379", this.optTdmcm08fd379_1.Tag, "", "");
            }
            if (this.optTdmcm08fd379_2.Checked)
            {
                this.dgvTdmConfirm.Rows.Add("08", "379", this.optTdmcm08fd379_2.Tag, "", "");
            }

            string acceeCode = StringCheck.ChangeStationString(this.txtTdmAceesCode.Text, true);
            string areaCode = StringCheck.ChangeStationString(this.txtTdmAreaCode.Text, true);
            string routingPtn = this.cboTdmRoutePtn.Text;
            string digitAnalysisPtn = this.cboTdmAcrPtn.Text;
            string delAreaCode = this.cboTdmDelAreaCode.Text;
            string digitAdditionPtn = this.cboTdmDigitAdditionPtn.Text;
            string additionDigit = StringCheck.ChangeStationString(this.txtTdmAddDigit.Text, true);


            // An access code adds its pointer plus a fixed 8AA000 row, whatever the other dialling
            // fields hold.
            if (!String.IsNullOrEmpty(acceeCode)) // アクセスコードポインタ
            {
                this.dgvTdmConfirm.Rows.Add("200", acceeCode, "A129", "", "");
                this.dgvTdmConfirm.Rows.Add("8AA000", "3", "4007", "", "");
            }

            if (!String.IsNullOrEmpty(areaCode) && !String.IsNullOrEmpty(routingPtn))
            {
                // The routing pattern gets a leading "0", so pattern "12" becomes "012".
                this.dgvTdmConfirm.Rows.Add("8A4007", areaCode, "0" + routingPtn, "", "");
            }

            if (!String.IsNullOrEmpty(routingPtn) && !String.IsNullOrEmpty(digitAnalysisPtn))
            {
                // The pattern is built into the command name, and the data joins the
                // digit-analysis pattern and the voice route. For example, pattern "3" with route
                // "12" gives "312".
                this.dgvTdmConfirm.Rows.Add("8A0" + routingPtn, "1", digitAnalysisPtn + vChRoute, "", "");
            }

            if (!String.IsNullOrEmpty(digitAnalysisPtn))
            {
                // Digit analysis rows share the command "8A5" plus pattern, told apart by the
                // second field "152", "153" or "178".
                this.dgvTdmConfirm.Rows.Add("8A5" + digitAnalysisPtn, "152", "1", "", "");
            }

            if (!String.IsNullOrEmpty(digitAnalysisPtn) && !String.IsNullOrEmpty(delAreaCode))
            {
                // The deletion count is taken from the selected item's Data, not from the combo
                // text that the condition tested.
                ComboData delArea = (ComboData)this.cboTdmDelAreaCode.SelectedItem;
                this.dgvTdmConfirm.Rows.Add("8A5" + digitAnalysisPtn, "153", delArea.Data, "", "");
            }

            if (!String.IsNullOrEmpty(digitAnalysisPtn) && !String.IsNullOrEmpty(digitAdditionPtn))
            {
                // The addition pattern gets a leading "9", so pattern "2" becomes "92", and it is
                // then used as the key of the 8A9 row below.
                this.dgvTdmConfirm.Rows.Add("8A5" + digitAnalysisPtn, "178", "9" + digitAdditionPtn, "", "");
            }

            if (!String.IsNullOrEmpty(digitAdditionPtn) && !String.IsNullOrEmpty(additionDigit))
            {
                this.dgvTdmConfirm.Rows.Add("8A9" + digitAdditionPtn, "0", additionDigit, "", "");
            }

            if (!String.IsNullOrEmpty(acceeCode) && !String.IsNullOrEmpty(this.cboTdmMaxSendDigit.Text))
            {
                ComboData maxSendDigit = (ComboData)this.cboTdmMaxSendDigit.SelectedItem;
                this.dgvTdmConfirm.Rows.Add("857", acceeCode, maxSendDigit.Data, "", "");
            }

            // The voice route is written twice in a row as the address, so route "12" becomes
            // "1212"; this row is always added last.
            this.dgvTdmConfirm.Rows.Add("360", vChRoute + vChRoute, "0", "", "");

            dgvTdmConfirm.ResumeLayout();

        }
        #endregion
    }
}

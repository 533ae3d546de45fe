/*
 * Resets, enables, reloads, validates and turns into command rows the entry pages of a phone
 * wizard with two forms: a distributed voice-channel (IP) form and a TDM form. The Init methods
 * rebuild or reset the combo lists and fields, and the Enable methods clear the page first, then
 * enable the originating-only fields from the originating radio button. The ReadData methods
 * refill the combo lists from the shared readData object once a device read finishes, then
 * re-enable the screen. Input checks run in three stages (missing entry, range, trunk and port
 * overlap), and each later stage runs only if the earlier ones passed. ShowIpSendCMDList then
 * writes the checked IP entries as rows of dgvIpConfirm.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using NORREVO;
using NORREVO.Common;

namespace MAT.Application
{
    public partial class WizardCCISPlugin : MAT.CustomControl.MATPluginForm, MAT.Interface.IPlugin, MAT.Interface.IMATPluginBase
    {
        /// <summary>
        /// 電話ウィザード（分散VCH）基本情報初期化
        /// </summary>
        private void InitIpBasicData()
        {
            // Resets every basic IP field. For the lists that SetIpReadData fills, index 0 is the
            // blank entry, so a reset field counts as not entered.
            cboIpVChCnt.SelectedIndex = 0;										// ボイスチャネル数 
            txtIpStartTrunk.Text = string.Empty;	                // 開始トランク番号
            txtIpCtrlTrunk.Text = string.Empty;	                // コントロールトランク
            cboIpStartVirtualPort.SelectedIndex = 0;					// 開始仮想ポート番号
            cboIpVChRoute.SelectedIndex = 0;                   // 分散VCHルート
            // Index 1 picks the first real CCH entry after the blank one, which is the same
            // default SetIpReadData selects when it has added "00".
            cboIpCchNo.SelectedIndex = 1;			            		// CCHNO.

			txtIpOpc.Text = string.Empty;					            // 送信元局側PC
			txtIpOfficeNo.Text = string.Empty;                 // データ識別
			txtIpDpc.Text = string.Empty;                      // 相手先局側PC
			txtIpIp.Text = string.Empty;				                // 相手先局側IP

			// Re-enabled here because SetIpReadData disables this combo when only its blank entry
			// is left.
			cboIpCchNo.Enabled = true;
        }

        /// <summary>
        /// 電話ウィザード（分散VCH）基本情報画面コントロールのEnable属性更新
        /// </summary>
        private void SetIpBasicControlEnable()
        {
            // Paired with ResumeLayout at the end, so the batch of Enabled changes lays the form
            // out only once.
            this.SuspendLayout();

            InitIpBasicContorol();

            // Each call clears all basic fields before the Enabled flags are set, so anything
            // typed earlier is discarded.
            InitIpBasicData();
            
            // ボイスチャネル数 
            lblIpVChCnt.Enabled = optIpOriginating.Checked;
            // Channel count, start trunk and start virtual port are used only in the originating
            // form. CheckInputIpBasicDataUnInput requires them only there, and ShowIpSendCMDList
            // reads them only there.
            cboIpVChCnt.Enabled = optIpOriginating.Checked;

            // 開始トランク番号
            lblIpStartTrunk.Enabled = optIpOriginating.Checked;
            txtIpStartTrunk.Enabled = optIpOriginating.Checked;

            // 開始仮想ポート番号
            lblIpVirtualPort.Enabled = optIpOriginating.Checked;
            cboIpStartVirtualPort.Enabled = optIpOriginating.Checked;

            this.ResumeLayout();
        }

        /// <summary>
        /// 電話ウィザード（分散VCH）任意入力情報初期化
        /// </summary>
        private void InitIpOptionData()
        {
            // Leaves every radio in ipOptionCmdArray unchecked. For any radio pair that belongs to
            // this array, ShowIpSendCMDList then writes no row at all.
            foreach (RadioButton rdo in this.ipOptionCmdArray)
            {
                rdo.Checked = false;
            }
            // ShowIpSendCMDList treats index 0 of these two combos as "no choice" and writes
            // A744/A745 only for other indexes.
            cboIpcmA7yy44.SelectedIndex = 0;	//最大通話時間
            cboIpcmA7yy45.SelectedIndex = 0;	//番号通知種別
            // Empty text means no A750 row is written.
            txtIpcmA7yy50.Text = string.Empty;
        }

        /// <summary>
		/// 分散VCH基本設定情報画面のリードボタン押下処理
		/// </summary>
        private void SetIpReadData(bool readend)
        {
            // With readend true, readData holds the result of a finished read. With readend false,
            // the lists fall back to defaults built by InitIpBasicContorol.
            this.SuspendLayout();
            if (readend)
            {
                //エラーメッセージ
                if (readData.cchUsedSt == 1 && readData.cchUsedRoute != "")
                {
                    // Setting Checked to false and then true always produces a change, even if the
                    // button was already checked, so any CheckedChanged handler runs before the
                    // fields below are filled from readData.
                    optIpDestination.Checked = false;
                    optIpDestination.Checked = true;
                    // 分散VCHルート 
                    cboIpVChRoute.Text = readData.cchUsedRoute;

                    // コントロールトランク
                    txtIpCtrlTrunk.Text = readData.ctrlTrunk;

                    // 送信元局側局番
                    txtIpOpc.Text = readData.opc;
                    
                    // データ識別 
                    txtIpOfficeNo.Text = readData.officeNo;

                    // The destination form stays selectable on this path, while the normal read
                    // path below disables it.
                    optIpDestination.Enabled = true;

                    // MSG011 is filled in with the route that already uses the CCH and shown as an
                    // information box.
                    string sendMsg = StringCheck.GetMessageString(GetLocalMsg("MSG011"), readData.cchUsedRoute);
                    MessageBox.Show(sendMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    // All three lists are rebuilt from readData, each starting with a blank entry,
                    // so index 0 still means nothing chosen and the missing-input check catches
                    // it.
                    cboIpStartVirtualPort.Items.Clear();
                    cboIpVChRoute.Items.Clear();
                    cboIpCchNo.Items.Clear();

                    cboIpStartVirtualPort.Items.Add("");
                    foreach (string vch in readData.virtualPortList)
                    {
                        // Port "000" is never offered as a start virtual port.
                        if (vch == "000")
                        {
                            continue;
                        }
                        cboIpStartVirtualPort.Items.Add(vch);
                    }

                    cboIpVChRoute.Items.Add("");
                    foreach (string route in readData.routeList)
                    {
                        cboIpVChRoute.Items.Add(route);
                    }

                    cboIpCchNo.Items.Add("");
                    // "00" is offered only when no route is recorded or cchUsedSt is 0. For
                    // example, cchUsedSt 2 with route "05" leaves only the blank entry, so the
                    // combo is disabled and MSG009 names route 05.
                    if ("" == readData.cchUsedRoute || readData.cchUsedSt == 0)
                    {
                        cboIpCchNo.Items.Add("00");
                    }

                    // A count of 1 means the list holds only the blank entry.
                    if (1 == cboIpCchNo.Items.Count)
                    {
                        cboIpCchNo.Enabled = false;
                        if (readData.cchUsedSt == 2)
                        {
                            string sendMsg = StringCheck.GetMessageString(GetLocalMsg("MSG009"), readData.cchUsedRoute);
                            MessageBox.Show(sendMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                    }
                    else
                    {
                        cboIpCchNo.Enabled = true;
                    }


                    cboIpStartVirtualPort.SelectedIndex = 0;
                    cboIpVChRoute.SelectedIndex = 0;
                    // Selects "00" when it exists and otherwise the blank entry, so index 1 is
                    // used only when there is an item there.
                    if (cboIpCchNo.Items.Count > 1)
                    {
                        cboIpCchNo.SelectedIndex = 1;
                    }
                    else
                    {
                        cboIpCchNo.SelectedIndex = 0;
                    }
                    // After a normal read only the originating form can be chosen.
                    optIpDestination.Enabled = false;
                }
            }
            else
            {
                // When the read did not finish, the default lists are restored and the destination
                // form is allowed again.
                InitIpBasicContorol();
                cboIpStartVirtualPort.SelectedIndex = 0;
                cboIpVChRoute.SelectedIndex = 0;
                cboIpCchNo.SelectedIndex = 1;
                optIpDestination.Enabled = true;
            }
            this.ResumeLayout();
            // Both outcomes end by re-enabling the screen. LoadTDM shows the matching
            // SetScreenEnable(false) done before a read.
            SetScreenEnable(true);
        }

        /// <summary>
        /// 分散VCH基本設定情報画面の入力チェック
        /// </summary>
        private bool CheckInputIpBasicData()
        {
            // Stages run in order and stop at the first failure, so at most one message appears.
            // The later stages parse text as numbers and rely on the earlier stages having
            // required those fields.
            bool ret = true;

            ret = this.CheckInputIpBasicDataUnInput();
            if (ret)
            {
                ret = this.CheckInputIpBasicDataValidate();
            }
            if (ret)
            {
                ret = this.CheckInputIpBasicDataDuplication();
            }
            return ret;
        }

        /// <summary>
        /// 分散VCH基本設定情報画面の入力不安チェック
        /// </summary>
        private bool CheckInputIpBasicDataUnInput()
        {
            // Only the first empty field in the order below is reported, and focus goes to it.
            Control errCtrl = null;
            bool ret = true;

            // The originating form requires channel count, start trunk, control trunk, start
            // virtual port, route, CCH and OPC. The destination form requires control trunk,
            // route, CCH, DPC and IP address instead.
            if (this.optIpOriginating.Checked)
            {
                if (string.IsNullOrEmpty(this.cboIpVChCnt.Text))
                {
                    errCtrl = this.cboIpVChCnt;
                }
                else if (string.IsNullOrEmpty(this.txtIpStartTrunk.Text))
                {
                    errCtrl = this.txtIpStartTrunk;
                }
                else if (string.IsNullOrEmpty(this.txtIpCtrlTrunk.Text))
                {
                    errCtrl = this.txtIpCtrlTrunk;
                }
                else if (string.IsNullOrEmpty(this.cboIpStartVirtualPort.Text))
                {
                    errCtrl = this.cboIpStartVirtualPort;
                }
                else if (string.IsNullOrEmpty(this.cboIpVChRoute.Text))
                {
                    errCtrl = this.cboIpVChRoute;
                }
                else if (string.IsNullOrEmpty(this.cboIpCchNo.Text))
                {
                    errCtrl = this.cboIpCchNo;
                }
                else if (string.IsNullOrEmpty(this.txtIpOpc.Text))
                {
                    errCtrl = this.txtIpOpc;
                }
            }
            else
            {
                if (string.IsNullOrEmpty(this.txtIpCtrlTrunk.Text))
                {
                    errCtrl = this.txtIpCtrlTrunk;
                }
                else if (string.IsNullOrEmpty(this.cboIpVChRoute.Text))
                {
                    errCtrl = this.cboIpVChRoute;
                }
                else if (string.IsNullOrEmpty(this.cboIpCchNo.Text))
                {
                    errCtrl = this.cboIpCchNo;
                }
                else if (string.IsNullOrEmpty(this.txtIpDpc.Text))
                {
                    errCtrl = this.txtIpDpc;
                }
                else if (string.IsNullOrEmpty(this.txtIpIp.Text))
                {
                    errCtrl = this.txtIpIp;
                }
            }

            if (errCtrl != null)
            {
                // One shared message (E013) covers every missing field, and the focused control
                // shows which one.
                MessageBox.Show(NORREVO.Common.Message.GetMessage("E013"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                errCtrl.Focus();
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// 分散VCH基本設定情報画面の入力範囲チェック
        /// </summary>
        private bool CheckInputIpBasicDataValidate()
        {
            Control errCtrl = null;
            bool ret = true;

            // Empty fields are skipped here because the previous stage already decided which ones
            // are required. Trunk numbers above 511 are rejected, and so are point codes outside 1
            // to 16367; for example, OPC "0" fails and "16367" passes.
            if (!string.IsNullOrEmpty(this.txtIpStartTrunk.Text)
                    && int.Parse(this.txtIpStartTrunk.Text) > 511)
            {
                errCtrl = this.txtIpStartTrunk;
            }
            else if (!string.IsNullOrEmpty(this.txtIpCtrlTrunk.Text)
                    && int.Parse(this.txtIpCtrlTrunk.Text) > 511)
            {
                errCtrl = this.txtIpCtrlTrunk;
            }
            else if (!string.IsNullOrEmpty(this.txtIpOpc.Text)
                    && (int.Parse(this.txtIpOpc.Text) < 1 || int.Parse(this.txtIpOpc.Text) > 16367))
            {
                errCtrl = this.txtIpOpc;
            }
            else if (!string.IsNullOrEmpty(this.txtIpDpc.Text)
                    && (int.Parse(this.txtIpDpc.Text) < 1 || int.Parse(this.txtIpDpc.Text) > 16367))
            {
                errCtrl = this.txtIpDpc;
            }
            else if (!string.IsNullOrEmpty(this.txtIpIp.Text) 
                    && 0 != StringCheck.CheckIPV4(this.txtIpIp.Text))
            {
                errCtrl = this.txtIpIp;
            }

            if (errCtrl != null)
            {
                // Every range failure shows the same message (E012).
                MessageBox.Show(NORREVO.Common.Message.GetMessage("E012"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                errCtrl.Focus();
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// 分散VCH基本設定情報画面の入力重複チェック
        /// </summary>
        private bool CheckInputIpBasicDataDuplication()
        {
            // Example: count 4 and start trunk 100 give end trunk 103. Control trunk 102 falls in
            // 100..103 and gives E012. Start trunk 510 gives end 513 and MSG002. Start port 509
            // gives end port 512 and MSG004.
            bool ret = true;
            // Runs only when count and start trunk are both filled. In practice that is the
            // originating form, because the destination form disables and clears them.
            if (!string.IsNullOrEmpty(this.cboIpVChCnt.Text) && !string.IsNullOrEmpty(this.txtIpStartTrunk.Text))
            {
                int chCnt = int.Parse(this.cboIpVChCnt.Text);
                int startTrunk = int.Parse(this.txtIpStartTrunk.Text);
                int endTrunk = startTrunk + chCnt - 1;

                // Control trunk and start port are parsed without an empty check. The
                // missing-input stage already required both in the originating form.
                int ctrlTrunk = int.Parse(this.txtIpCtrlTrunk.Text);

                int endVirtualPort = int.Parse(this.cboIpStartVirtualPort.Text) + chCnt - 1;

                if (startTrunk <= ctrlTrunk && ctrlTrunk <= endTrunk)
                {
                    MessageBox.Show(NORREVO.Common.Message.GetMessage("E012"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    this.txtIpStartTrunk.Focus();
                    ret = false;
                }
                else if (endTrunk > 511)
                {
                    MessageBox.Show(GetLocalMsg("MSG002"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    this.txtIpStartTrunk.Focus();
                    ret = false;
                }
                else if (endVirtualPort > 511)
                {
                    MessageBox.Show(GetLocalMsg("MSG004"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    this.cboIpStartVirtualPort.Focus();
                    ret = false;
                }
            }
            return ret;
        }

        /// <summary>
        /// 分散VCH任意入力情報画面の入力チェック
        /// </summary>
        private bool CheckInputIpOptionData()
        {
            bool ret = true;

            // Only two-character values are checked, and their first character must be 0 to 3. For
            // example, "25" passes and "45" fails, while values of any other length pass this
            // check.
            if (!string.IsNullOrEmpty(this.txtIpcmA7yy50.Text)
                && this.txtIpcmA7yy50.Text.Length == 2
                && !Regex.IsMatch(this.txtIpcmA7yy50.Text.Substring(0, 1), "^[0-3]+$"))
            {
                MessageBox.Show(NORREVO.Common.Message.GetMessage("E012"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                this.txtIpcmA7yy50.Focus();
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// 電話ウィザード（分散VCH）送信CMDリスト作成
        /// </summary>
        private void ShowIpSendCMDList()
        {
            // The grid is cleared and refilled on every call, so it always shows the current page
            // contents. SuspendLayout pairs with ResumeLayout at the end.
            dgvIpConfirm.SuspendLayout();
            dgvIpConfirm.Rows.Clear();

            // The route text (tdmCch) keys the 35xxx rows, and the CCH text (ipCch) keys the A7xx
            // rows.
            string ctrltr = this.txtIpCtrlTrunk.Text;
            string tdmCch = this.cboIpVChRoute.Text;
            string ipCch = this.cboIpCchNo.Text;
            string opc = this.txtIpOpc.Text;

            // Per-channel rows are written only for the originating form.
            if (optIpOriginating.Checked)
            {
                int chCnt = int.Parse(this.cboIpVChCnt.Text);
                int startTR = int.Parse(this.txtIpStartTrunk.Text);
                int startVPort = int.Parse(this.cboIpStartVirtualPort.Text);

                // The first 1002 row pairs port "000" with the control trunk text prefixed by "D".
                dgvIpConfirm.Rows.Add("1002", "000", "D" + ctrltr);
                int vPort;
                int tr;
                // Example: start port 5, start trunk 100 and count 3 give rows 005/D100, 006/D101
                // and 007/D102, with both numbers padded to three digits.
                for (int i = 0; i < chCnt; i++)
                {
                    vPort = startVPort + i;
                    tr = startTR + i;
                    // 仮想ポート
					dgvIpConfirm.Rows.Add("1002", vPort.ToString("d3"), "D" + tr.ToString("d3"), "", "");
                }

                // 加入者情報
                for (int i = startTR; i < startTR + chCnt; i++)
                {
					// The same trunks 100..102 from the example each get one 3000 row carrying the
					// route.
					dgvIpConfirm.Rows.Add("3000", i.ToString("d3"), tdmCch, "", "");
                }
            }

            // 分散VCH関連データの登録
            // 統計を採取しない(04)
			dgvIpConfirm.Rows.Add( "35000", tdmCch, "04", "", "" );
            // 開放指定情報あり
			dgvIpConfirm.Rows.Add( "35004", tdmCch, "2", "", "" );
            // 拡張ACR－PRTを採用
			dgvIpConfirm.Rows.Add( "35005", tdmCch, "1", "", "" );
            // PRIを使用
			dgvIpConfirm.Rows.Add( "35009", tdmCch, "03", "", "" );
            // 自動捕捉禁止
			dgvIpConfirm.Rows.Add( "35020", tdmCch, "00", "", "" );
            // 出群制御加入無し
			dgvIpConfirm.Rows.Add( "35090", tdmCch, "0", "", "" );
            // 出群加入局PC
			dgvIpConfirm.Rows.Add( "35091", tdmCch, ipCch, "", "" );
            // The data identification is converted by ChangeStationString. An empty result skips
            // the A706 row.
            string dataKey = StringCheck.ChangeStationString(this.txtIpOfficeNo.Text, true);

            // 分散VCH基本設定の情報
			dgvIpConfirm.Rows.Add( "A700", ipCch, this.txtIpCtrlTrunk.Text, "", "" );
            // 局ID送信
			if (opc != "")
            {
			    // A701 is written only when an OPC was entered.
			    dgvIpConfirm.Rows.Add( "A701", ipCch, opc, "", "" );
            }

            if (!string.IsNullOrEmpty(dataKey))
            {
				dgvIpConfirm.Rows.Add( "A706", ipCch, dataKey, "", "" );
            }
            // Each radio pair gives at most one row, carrying the Tag of whichever radio is
            // checked. If neither is checked, no row is written.
            if (this.optIpcmA7yy26_1.Checked)
            {
				dgvIpConfirm.Rows.Add( "A726", ipCch, this.optIpcmA7yy26_1.Tag, "", "" );
            }
            else if (this.optIpcmA7yy26_2.Checked)
            {
				dgvIpConfirm.Rows.Add( "A726", ipCch, this.optIpcmA7yy26_2.Tag, "", "" );
            }
            
            if (this.optIpcmA7yy28_1.Checked)
            {
				dgvIpConfirm.Rows.Add( "A728", ipCch, this.optIpcmA7yy28_1.Tag, "", "" );
            }
            else if (this.optIpcmA7yy28_2.Checked)
            {
				dgvIpConfirm.Rows.Add( "A728", ipCch, this.optIpcmA7yy28_2.Tag, "", "" );
            }

            if (this.optIpcmA7yy29_1.Checked)
            {
				dgvIpConfirm.Rows.Add( "A729", ipCch, this.optIpcmA7yy29_1.Tag, "", "" );
            }
            else if (this.optIpcmA7yy29_2.Checked)
            {
				dgvIpConfirm.Rows.Add( "A729", ipCch, this.optIpcmA7yy29_2.Tag, "", "" );
            }

            if (this.cboIpcmA7yy44.SelectedIndex != 0)
            {
                // Index 0 was ruled out above, so the selected item is taken as a ComboData and
                // its Data value is sent.
                ComboData dat = (ComboData)this.cboIpcmA7yy44.SelectedItem;
				dgvIpConfirm.Rows.Add( "A744", ipCch, dat.Data, "", "" );
            }
            if (this.cboIpcmA7yy45.SelectedIndex != 0)
            {
                ComboData dat = (ComboData)this.cboIpcmA7yy45.SelectedItem;
				dgvIpConfirm.Rows.Add( "A745", ipCch, dat.Data, "", "" );
            }
            if (this.optIpcmA7yy46_1.Checked)
            {
				dgvIpConfirm.Rows.Add( "A746", ipCch, this.optIpcmA7yy46_1.Tag, "", "" );
            }
            else if (this.optIpcmA7yy46_2.Checked)
            {
				dgvIpConfirm.Rows.Add( "A746", ipCch, this.optIpcmA7yy46_2.Tag, "", "" );
            }
            if (!string.IsNullOrEmpty(txtIpcmA7yy50.Text))
            {
				// Written as typed, after CheckInputIpOptionData has checked its first digit.
				dgvIpConfirm.Rows.Add( "A750", ipCch, this.txtIpcmA7yy50.Text, "", "" );
            }
            
            // 出群相手先局側局番(１局)
            string dpc = this.txtIpDpc.Text;
            string ipadr = string.Empty;
            string[] ipstr = string.IsNullOrEmpty(this.txtIpIp.Text) ? new string[0] : this.txtIpIp.Text.Split('.');
            for (int i = 0; i < ipstr.Length; i++)
            {
                ipadr += ipstr[i].PadLeft(3, '0');
            }
            if (!string.IsNullOrEmpty(dpc))
            {
				// A80 needs a DPC, and A81 needs a DPC plus an address. Both rows are keyed by the
				// DPC.
				dgvIpConfirm.Rows.Add( "A80", dpc, ipCch, "", "" );
                if (!string.IsNullOrEmpty(ipadr))
                {
					dgvIpConfirm.Rows.Add( "A81", dpc, ipadr, "", "" );
                }
            }

            // RT POWER
            string accessCd = StringCheck.ChangeStationString(this.txtIpAceesCode.Text, true);
            // These route-related fields are read only here and are not touched by
            // InitIpBasicData.
            string areaCd = StringCheck.ChangeStationString(this.txtIpAreaCode.Text, true);
            string rtNum = this.cboIpRoutePtn.Text;
            string acrNum = this.cboIpAcrPtn.Text;
            string ipsNum = this.cboIpIpAdrPtn.Text;
            
            // アクセスコードの登録
            if (!String.IsNullOrEmpty(accessCd))
            {
                // An access code produces two rows, and the second one is fixed.
                dgvIpConfirm.Rows.Add("200", accessCd, "A129", "", "");
                dgvIpConfirm.Rows.Add("8AA000", "3", "4007", "", "");
            }
            // 局番とルート番号の登録
            if (!string.IsNullOrEmpty(areaCd) && !string.IsNullOrEmpty(rtNum))
            {
                // The route number is prefixed with "0", so route "3" becomes "03".
                dgvIpConfirm.Rows.Add("8A4007", areaCd, "0" + rtNum, "", "");
            }
            // ルート番号とACR番号の登録
            if (!string.IsNullOrEmpty(rtNum) && !string.IsNullOrEmpty(acrNum))
            {
                // Example: route "3", ACR "2" and tdmCch "05" give key "8A03" and data "205".
                dgvIpConfirm.Rows.Add("8A0" + rtNum, "1", acrNum + tdmCch, "", "");
            }
            // ACR番号とIPS番号の登録
            if (!string.IsNullOrEmpty(acrNum) && !string.IsNullOrEmpty(ipsNum))
            {
                // Rows 167 and 168 share the key "8A5" plus the ACR number but are written under
                // separate conditions.
                dgvIpConfirm.Rows.Add("8A5" + acrNum, "167", ipsNum, "", "");
            }
            // IPS番号とＩＰアドレスの登録
            if (!string.IsNullOrEmpty(ipsNum) && !string.IsNullOrEmpty(ipadr))
            {
                // The IPS number gets "00" appended, for example "4" becomes "400".
                dgvIpConfirm.Rows.Add("5B01", ipsNum + "00", ipadr, "", "");
            }
            // ACR番号と局アドレスの対応付け
            if (!string.IsNullOrEmpty(acrNum) && !string.IsNullOrEmpty(dpc))
            {
                dgvIpConfirm.Rows.Add("8A5" + acrNum, "168", dpc, "", "");
            }
            if (!string.IsNullOrEmpty(accessCd) && !string.IsNullOrEmpty(this.cboIpMaxSendDigit.Text))
            {
                // 最大送出桁数設定
                ComboData item = (ComboData)this.cboIpMaxSendDigit.SelectedItem;
                // The maximum send digit row is written only together with an access code, using
                // the Data of the selected ComboData.
                dgvIpConfirm.Rows.Add("857", accessCd, item.Data, "", "");
            }

            // 任意入力情報の登録
            // 00728 種別
            // ここでは固定で入力
            dgvIpConfirm.Rows.Add("08", "028", "0", "", "");

            // 00253 通信異常監視
            // ここでは固定で入力
            dgvIpConfirm.Rows.Add("08", "253", "0", "", "");

            // 00379 不完全接続抑止機能
            if (optIpcm08fd379_1.Checked)
            {
                // Rows 379, 606 and 628 follow the radio-pair rule above: the Tag of the checked
                // radio is written, or nothing if neither is checked.
                dgvIpConfirm.Rows.Add("08", "379", optIpcm08fd379_1.Tag, "", "");
            }
            else if (optIpcm08fd379_2.Checked)
            {
                dgvIpConfirm.Rows.Add("08", "379", optIpcm08fd379_2.Tag, "", "");
            }

            // 00606 発信CP音生成
            if (optIpcm08fd606_1.Checked)
            {
                dgvIpConfirm.Rows.Add("08", "606", optIpcm08fd606_1.Tag, "", "");
            }
            else if (optIpcm08fd606_2.Checked)
            {
                dgvIpConfirm.Rows.Add("08", "606", optIpcm08fd606_2.Tag, "", "");
            }

            // 00628 不完全接続時のプロンプト生成
            if (optIpcm08fd628_1.Checked)
            {
                dgvIpConfirm.Rows.Add("08", "628", optIpcm08fd628_1.Tag, "", "");
            }
            else if (optIpcm08fd628_2.Checked)
            {
                dgvIpConfirm.Rows.Add("08", "628", optIpcm08fd628_2.Tag, "", "");
            }

            // H006
            // ここでは固定で入力
            dgvIpConfirm.Rows.Add("360", tdmCch + tdmCch, "0", "", "");

            dgvIpConfirm.ResumeLayout();
        }
        
		/// <summary>
		/// メニュー[開く]押下時, TDM画面のみ遷移時
		/// </summary>
		private void LoadTDM()
		{
			// When pbxAccess is set, the call returns without touching the screen.
			if( this.pbxAccess )
			{
				return;
			}
			else if(	this.currentPage == Page.TDM_BASIC
					||	this.currentPage == Page.TDM_NUMPLAN
					||	this.currentPage == Page.TDM_OPTION
					||	this.currentPage == Page.TDM_CONFIRM )
			{
				// If a TDM page is already showing, nothing is reset, so entries typed there are
				// kept.
				return;
			}

			// The full reset must happen before the basic page is shown and before any read
			// refills the lists.
			InitTdmData();
			ShowPanel(Page.TDM_BASIC);
			// 接続中かつＢ型以降のみコンボボックスさせるためデータリードを実施する 
			if( OPProperties.ConnectAccount.Length > 0 )
			{
				// A device read happens only when an account is connected and CompareVersion("H")
				// is 0 or more. Otherwise the default lists from InitTdmBasicControl stay in
				// place.
				if( OPProperties.CompareVersion( "H" ) >= 0 )
				{
					this.SetScreenEnable( false );	// この中で、コンポーネントのEnable=falseにしている。
					// A fresh ReadData with initialRead set makes SetTdmReadData rebuild every
					// list. The screen stays disabled until SetTdmReadData turns it back on.
					readData = new ReadData();
					readData.initialRead = true;
					ReadTdmData();
				}
			}
		}

        /// <summary>
        /// 電話ウィザード（TDM）基本情報コンボボックス初期化
        /// </summary>
        private void InitTdmBasicControl(bool allctrl)
        {
            // With allctrl false, only the slot and clock lists are rebuilt, and the unit, trunk
            // blade, route and CCH lists keep their current items.
            if (allctrl)
            {
                cboTdmUnit.Items.Clear();
                // The unit list has no blank entry, so index 0 means unit "01". The other lists
                // start with a blank entry.
                for (int i = 1; i <= 50; i++)
                {
                    cboTdmUnit.Items.Add(i.ToString("d2"));
                }
                cboTdmTrunkBlade.Items.Clear();
                cboTdmTrunkBlade.Items.Add(string.Empty);
                // Trunk blades run from 000 up to and including MAX_IP_VOICE_CHANNEL.
                for (int i = 0; i <= MAX_IP_VOICE_CHANNEL; i++)
                {
                    cboTdmTrunkBlade.Items.Add(i.ToString("d3"));
                }
                cboTdmVChRoute.Items.Clear();
                cboTdmVChRoute.Items.Add(string.Empty);
                for (int i = 0; i <= 63; i++)
                {
                    cboTdmVChRoute.Items.Add(i.ToString("d2"));
                }
                cboTdmSChRoute.Items.Clear();
                cboTdmSChRoute.Items.Add(string.Empty);
                for (int i = 0; i <= 63; i++)
                {
                    cboTdmSChRoute.Items.Add(i.ToString("d2"));
                }
                cboTdmCchNo.Items.Clear();
                cboTdmCchNo.Items.Add(string.Empty);
                for (int i = 0; i <= 15; i++)
                {
                    cboTdmCchNo.Items.Add(i.ToString("d2"));
                }
            }
            cboTdmSlot.Items.Clear();
            cboTdmSlot.Items.Add(string.Empty);
            for (int i = 1; i <= 18; i++)
            {
                cboTdmSlot.Items.Add(i.ToString("d2"));
            }
            cboTdmClock.Items.Clear();
            cboTdmClock.Items.Add(string.Empty);
            for (int i = 0; i < 2; i++)
            {
                // This produces keys "L0650" and "L0651", the same keys SetTdmReadData adds one at
                // a time. The localized text is shown, and the text is passed through
                // getSdFromSdString to get the stored value.
                string key = "L" + (i + 650).ToString("d4");
                ComboData data = new ComboData();
                string msg = this.GetLocalMsg(key);
                data.Disp = msg;
                data.Data = getSdFromSdString(msg);
                cboTdmClock.Items.Add(data);
            }
        }

        /// <summary>
        /// 電話ウィザード（TDM）情報初期化
        /// </summary>
        private void InitTdmData()
        {
			// The full rebuild selects the originating form, then resets the basic fields,
			// route-related fields and options. Indexes are chosen only after the lists exist.
			InitTdmBasicControl(true);
            optTdmOriginating.Checked = true; // Ｌ：始動
            InitTdmBasicData();
            txtTdmAceesCode.Text = string.Empty;             // アクセスコード
            cboTdmMaxSendDigit.SelectedIndex = 0;						// 最大送出桁数
            txtTdmAreaCode.Text = string.Empty;              // 市外局番
            cboTdmRoutePtn.SelectedIndex = 0;                // ルートパターン
            cboTdmAcrPtn.SelectedIndex = 0;                  // ＡＣＲパターン
            cboTdmDelAreaCode.SelectedIndex = 0;             // 市外局番消去
            cboTdmDigitAdditionPtn.SelectedIndex = 0;        // 付加数字挿入パターン
            txtTdmAddDigit.Text = string.Empty;              // 付加数字
            InitTdmOptionData();
        }

        /// <summary>
        /// 電話ウィザード（TDM）基本情報初期化
        /// </summary>
        private void InitTdmBasicData()
        {
            // Index 0 is "01" for the unit and blank for the other combos.
            cboTdmUnit.SelectedIndex = 0;						// TDM配線設定(ユニット)
            cboTdmSlot.SelectedIndex = 0;						// TDM配線設定(カード位置)
            cboTdmTrunkBlade.SelectedIndex = 0;					// TDM配線設定(トランクブレード)
            txtTdmStartTrunk.Text = string.Empty;  	// トランク番号
            txtTdmCtrlTrunk.Text = string.Empty;	// コントロールトランク
            cboTdmVChRoute.SelectedIndex = 0;					// ＶＣＨルート
            cboTdmSChRoute.SelectedIndex = 0;					// ＳＶＣＨルート
            cboTdmCchNo.SelectedIndex = 0;						// ＣＣＨ番号

            txtTdmOpc.Text = string.Empty;							// 送信元局側PC

            txtTdmOfficeNo.Text = string.Empty;						// データ識別
            txtTdmDpc.Text = string.Empty;							// 相手先局側PC
            cboTdmClock.SelectedIndex = 0;						// 統合クロック供給板
        }
        
        /// <summary>
        /// 電話ウィザード（TDM）基本情報画面コントロールのEnable属性更新
        /// </summary>
        private void SetTdmBasicControlEnable()
        {
            this.pnlTdmBasicData.SuspendLayout();

			// Passing true replaces every list with its defaults, including lists filled earlier
			// from readData, before the fields are reset.
			InitTdmBasicControl(true);

            InitTdmBasicData();
            
            // ユニット番号
            lblTdmUnit.Enabled = this.optTdmOriginating.Checked;
            // Unit, slot, trunk blade, start trunk, SVCH route and clock are enabled only in the
            // originating form.
            cboTdmUnit.Enabled = this.optTdmOriginating.Checked;

            // カード位置番号
            lblTdmSlot.Enabled = this.optTdmOriginating.Checked;
            cboTdmSlot.Enabled = this.optTdmOriginating.Checked;

            // カード種別
            lblTdmTrunkBlade.Enabled = this.optTdmOriginating.Checked;
            cboTdmTrunkBlade.Enabled = this.optTdmOriginating.Checked;

            // 開始トランク番号
            lblTdmStartTrunk.Enabled = this.optTdmOriginating.Checked;
            txtTdmStartTrunk.Enabled = this.optTdmOriginating.Checked;

            // SVCHルートパターン
            lblTdmSChRoute.Enabled = this.optTdmOriginating.Checked;
            cboTdmSChRoute.Enabled = this.optTdmOriginating.Checked;

            // クロックシンクロ
            lblTdmClockTitle.Enabled = this.optTdmOriginating.Checked;
            cboTdmClock.Enabled = this.optTdmOriginating.Checked;

            this.pnlTdmBasicData.ResumeLayout();
        }

        /// <summary>
        /// 電話ウィザード（TDM）任意入力情報初期化
        /// </summary>
        private void InitTdmOptionData()
        {
            // All option radios are cleared and all option combos go back to index 0.
            foreach (RadioButton rdo in this.tdmOptionCmdArray)
            {
                rdo.Checked = false;
            }
            cboTdmcm35yy001.SelectedIndex = 0;
            cboTdmcm35yy289.SelectedIndex = 0;
            cboTdmcm35yy290.SelectedIndex = 0;
            cboTdmcmA7yy81.SelectedIndex = 0;
            cboTdmcmAAyy19.SelectedIndex = 0;
            cboTdmcmAAyy21.SelectedIndex = 0;
        }

        /// <summary>
		/// TDM基本設定情報画面のリードボタン押下処理
		/// </summary>
        private void SetTdmReadData(bool readend)
        {
            this.SuspendLayout();
            if (readend)
            {
                // On an initial read, the unit, trunk blade, route and CCH lists are rebuilt from
                // readData. Both route combos get the same routeList, and the unit list again has
                // no blank entry.
                if (readData.initialRead == true)
                {
                    cboTdmUnit.Items.Clear();
                    cboTdmTrunkBlade.Items.Clear();
                    cboTdmVChRoute.Items.Clear();
                    cboTdmSChRoute.Items.Clear();
                    cboTdmCchNo.Items.Clear();

                    foreach (string unit in readData.unitList)
                    {
                        cboTdmUnit.Items.Add(unit);
                    }

                    cboTdmTrunkBlade.Items.Add("");
                    foreach (string card in readData.cardNoList)
                    {
                        cboTdmTrunkBlade.Items.Add(card);
                    }

                    cboTdmVChRoute.Items.Add("");
                    cboTdmSChRoute.Items.Add("");
                    foreach (string route in readData.routeList)
                    {
                        cboTdmVChRoute.Items.Add(route);
                        cboTdmSChRoute.Items.Add(route);
                    }


                    cboTdmCchNo.Items.Add("");
                    foreach (string cch in readData.cchList)
                    {
                        cboTdmCchNo.Items.Add(cch);
                    }
                    
                }

                // Slot and clock lists are rebuilt after every finished read, not only the first
                // one.
                cboTdmClock.Items.Clear();

                cboTdmSlot.Items.Clear();
                cboTdmSlot.Items.Add("");
                foreach (string sdNo in readData.slotList)
                {
                    cboTdmSlot.Items.Add(sdNo);
                }

                cboTdmClock.Items.Add("");
                // Each clock entry is offered only while its sync slot is empty. For example,
                // syncSlot1 "03" and syncSlot2 "" leave only the blank entry and the L0651 entry.
                if (readData.syncSlot1 == "")
                {
                    ComboData data = new ComboData();
                    string msg = this.GetLocalMsg("L0650");
                    data.Disp = msg;
                    data.Data = getSdFromSdString(msg);
                    cboTdmClock.Items.Add(data);
                }
                if (readData.syncSlot2 == "")
                {
                    ComboData data = new ComboData();
                    string msg = this.GetLocalMsg("L0651");
                    data.Disp = msg;
                    data.Data = getSdFromSdString(msg);
                    cboTdmClock.Items.Add(data);
                }
            }
            else
            {
                // When the read did not finish, defaults are restored: all lists on an initial
                // read, otherwise only slot and clock.
                if (readData.initialRead == true)
                {
					InitTdmBasicControl(true);
                }
                else 
                {
					InitTdmBasicControl(false);
                }
            }

            // Indexes are reset only for the lists rebuilt in this call. Slot and clock are always
            // rebuilt, so they are always reset.
            if (readData.initialRead == true)
            {
                cboTdmUnit.SelectedIndex = 0;
                cboTdmTrunkBlade.SelectedIndex = 0;
                cboTdmVChRoute.SelectedIndex = 0;
                cboTdmSChRoute.SelectedIndex = 0;
                cboTdmCchNo.SelectedIndex = 0;
            }
            cboTdmSlot.SelectedIndex = 0;
            cboTdmClock.SelectedIndex = 0;

            this.ResumeLayout();
            // Re-enables the screen that LoadTDM disabled before calling ReadTdmData.
            SetScreenEnable(true);
        }

        /// <summary>
        /// TDM基本設定情報画面の入力チェック
        /// </summary>
        private bool CheckInputTdmBasicData()
        {
            // Same staged order as the IP check: missing entry, then range, then overlap, each
            // running only if the earlier stages passed.
            bool ret = true;

            ret = this.CheckInputTdmBasicDataUnInput();
            if (ret)
            {
                ret = this.CheckInputTdmBasicDataValidate();
            }
            if (ret)
            {
                ret = this.CheckInputTdmBasicDataDuplication();
            }
            return ret;
        }
    } // of class



}

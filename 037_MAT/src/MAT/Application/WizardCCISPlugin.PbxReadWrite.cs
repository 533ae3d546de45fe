/*
 * Runs the wizard's conversations with the PBX as chains of request and callback steps. Each step
 * builds a LISTREQUEST of command and field pairs and hands it to SendRequest together with the
 * next handler. That handler either shows a message and re-enables the screen, or starts the
 * following step. The apply chain checks trunk and port availability (ReadTrunkCallbackCM30 or
 * ReadTrunkCallbackCMFD, then ReadCM1002 or ReadCM1000) before WritePbx sends the confirm grid and
 * WritePbxCallBack records the results. Two read chains fill the shared readData object and end in
 * SetIpReadData or SetTdmReadData, passing false on failure. currentPage is read again in several
 * handlers, so it decides the IP or TDM path at every step of a chain.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MAT.Cygnus;
using MAT.CustomControl;
using NORREVO.Common;
using NORREVO.Controls;

namespace MAT.Application
{
    public partial class WizardCCISPlugin : MATPluginForm
    {
        /// <summary>
        /// Response handler that decides whether the apply chain continues to the port check. Every
        /// entry must come back NODATA to pass. The first NORMAL or BUSY entry shows MSG001, and
        /// any other code shows E003; both stop the chain with the screen re-enabled. It goes on
        /// only when all entries are NODATA, or when the response has no entries at all.
        /// </summary>
        public void ReadTrunkCallbackCM30(LISTREQUEST res)
        {
            // ErrCode 0x1002 is tested before any entry is looked at, so no per-entry message
            // appears in that case.
            if (0x1002 == res.ErrCode)
            {
                MessageBox.Show(NORREVO.Common.Message.GetMessage("M009"), this.Text,
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);

                //通信完了・表示更新
                SetScreenEnable(true);
                return;
            }
            for (int i = 0; i < res.Count; i++)
            {
                switch (res.MSGCode(i))
                {
                    // NODATA is the passing case here, so the loop just moves on to the next
                    // entry.
                    case (int)CygnusFormat.MSGCodeENUM.NODATA:
                        break;

                    case (int)CygnusFormat.MSGCodeENUM.NORMAL:
                    case (int)CygnusFormat.MSGCodeENUM.BUSY:
                        MessageBox.Show(GetLocalMsg("MSG001"), this.Text,
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        //通信完了・表示更新
                        SetScreenEnable(true);
                        return;

                    default:
                        MessageBox.Show(NORREVO.Common.Message.GetMessage("E003"), this.Text,
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        //通信完了・表示更新
                        SetScreenEnable(true);
                        return;
                }
            }
            // Same split used throughout: the IP confirm page checks virtual ports through
            // ReadCM1002, and every other page checks TDM ports through ReadCM1000.
            if (currentPage == Page.IP_CONFIRM)
            {
                ReadCM1002();
            }
            else
            {
                ReadCM1000();
            }
        }

        /// <summary>
        /// Unlike ReadTrunkCallbackCM30, only the first response entry is examined. Its SD hex
        /// string is turned into a bit string and read one character per position. A '1' at the
        /// control trunk position or anywhere in the voice-channel range means the selection is
        /// taken. In that case MSG001 is shown and the chain stops.
        /// </summary>
        public void ReadTrunkCallbackCMFD(LISTREQUEST res)
        {
            switch (res.MSGCode(0))
            {
                case (int)CygnusFormat.MSGCodeENUM.NORMAL:
                    string data = PCProConvert.HexToBin(res.SD(0),PCProConvert.PCProHexToBinMode.HEX);
                    int tstp;
                    int st;
                    int ed;
                    // The positions come from the page's text fields. int.Parse throws
                    // FormatException if any of them is empty or not a whole number. Example on
                    // the IP page: start 10 with a channel count of 4 gives ed = 10 + 4 - 1 = 13,
                    // so positions 10 to 13 are checked.
                    if (currentPage == Page.IP_CONFIRM)
                    {
                        tstp = int.Parse(txtIpCtrlTrunk.Text);
                        st = int.Parse(txtIpStartTrunk.Text);
                        ed = st + int.Parse(cboIpVChCnt.Text) - 1;
                    }
                    else
                    {
                        tstp = int.Parse(txtTdmCtrlTrunk.Text);
                        st = int.Parse(txtTdmStartTrunk.Text);
                        // The TDM page always checks MAX_TDM_VOICE_CHANNEL positions counted from
                        // the start trunk.
                        ed = st + MAX_TDM_VOICE_CHANNEL - 1;
                    }

                    bool alreadyUsed = false;
                    // The control trunk is checked first, and the range loop is skipped once it is
                    // found taken. Substring throws if any checked index lies past the end of the
                    // decoded string.
                    if (data.Substring(tstp, 1).Equals("1"))
                    {
                        alreadyUsed = true;
                    }
                    else
                    {
                        for (int cnt = st; cnt <= ed; cnt++)
                        {
                            if (data.Substring(cnt, 1).Equals("1"))
                            {
                                alreadyUsed = true;
                                break;
                            }
                        }
                    }

                    if (alreadyUsed)
                    {
                        MessageBox.Show(GetLocalMsg("MSG001"), this.Text,
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        //通信完了・表示更新
                        SetScreenEnable(true);
                        return;
                    }
                    // Every checked position was '0', so control falls out of the switch to the
                    // port check below.
                    break;

                // TIMEOUT here gets the same M009 notice the other handlers show for ErrCode
                // 0x1002.
                case (int)CygnusFormat.MSGCodeENUM.TIMEOUT:
                    MessageBox.Show(NORREVO.Common.Message.GetMessage("M009"), this.Text,
                                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    //通信完了・表示更新
                    SetScreenEnable(true);
                    return;

                default:
                    MessageBox.Show(NORREVO.Common.Message.GetMessage("E003"), this.Text,
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    //通信完了・表示更新
                    SetScreenEnable(true);
                    return;
            }
            if (currentPage == Page.IP_CONFIRM)
            {
                ReadCM1002();
            }
            else
            {
                ReadCM1000();
            }
        }

        /// <summary>
        /// Builds one read of command 1002 for field 000, plus one per virtual port in the chosen
        /// range, each port in three-digit form. Example: start 5 with count 3 requests 000, 005,
        /// 006 and 007.
        /// </summary>
        private void ReadCM1002()
        {
            LISTREQUEST req = new LISTREQUEST();
            int st = int.Parse(cboIpStartVirtualPort.Text);
            int ed = st + int.Parse(cboIpVChCnt.Text) - 1;
            req.AddtoList("1002", "000");
            for (int port = st; port <= ed; port++)
            {
                req.AddtoList("1002", port.ToString("d3"));
            }
            SendRequest(req, ReadCM1002CallBack);
        }

        /// <summary>
        /// The passing rule is the reverse of the trunk check: every entry must come back BUSY. A
        /// NORMAL entry shows MSG005 and stops the chain, and any other code shows E003. Only when
        /// all entries pass is the write sent.
        /// </summary>
        private void ReadCM1002CallBack(LISTREQUEST res)
        {
            if (0x1002 == res.ErrCode)
            {
                MessageBox.Show(NORREVO.Common.Message.GetMessage("M009"), this.Text,
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);

                //通信完了・表示更新
                SetScreenEnable(true);
                return;
            }
            for (int i = 0; i < res.Count; i++)
            {
                switch (res.MSGCode(i))
                {
                    case (int)CygnusFormat.MSGCodeENUM.BUSY:
                        break;

                    case (int)CygnusFormat.MSGCodeENUM.NORMAL:
                        MessageBox.Show(GetLocalMsg("MSG005"), this.Text,
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        //通信完了・表示更新
                        SetScreenEnable(true);
                        return;

                    default:
                        MessageBox.Show(NORREVO.Common.Message.GetMessage("E003"), this.Text,
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        //通信完了・表示更新
                        SetScreenEnable(true);
                        return;
                }
            }
            WritePbx();
        }

        /// <summary>
        /// Reads command 1000 for ports 1 through MAX_TDM_VOICE_CHANNEL + 1 of the selected unit
        /// and slot. Each field is the unit text, then the slot text, then a two-digit port, so
        /// unit 02, slot 05, port 3 gives 020503. The combo texts are joined exactly as they stand,
        /// with no padding.
        /// </summary>
        private void ReadCM1000()
        {
            LISTREQUEST req = new LISTREQUEST();
            string unitNo = cboTdmUnit.Text;
            string slotNo = cboTdmSlot.Text;
            for (int port = 1; port <= (MAX_TDM_VOICE_CHANNEL + 1); port++)
            {
                req.AddtoList("1000", unitNo + slotNo + port.ToString("d2"));
            }
            SendRequest(req, ReadCM1000CallBack);
        }

        /// <summary>
        /// Same rule as ReadCM1002CallBack: all entries BUSY lets WritePbx run, a NORMAL entry
        /// shows MSG006, and anything else shows E003.
        /// </summary>
        private void ReadCM1000CallBack(LISTREQUEST res)
        {
            if (0x1002 == res.ErrCode)
            {
                MessageBox.Show(NORREVO.Common.Message.GetMessage("M009"), this.Text,
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);

                //通信完了・表示更新
                SetScreenEnable(true);
                return;
            }
            for (int i = 0; i < res.Count; i++)
            {
                switch (res.MSGCode(i))
                {
                    case (int)CygnusFormat.MSGCodeENUM.BUSY:
                        break;

                    case (int)CygnusFormat.MSGCodeENUM.NORMAL:
                        MessageBox.Show(GetLocalMsg("MSG006"), this.Text,
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        //通信完了・表示更新
                        SetScreenEnable(true);
                        return;

                    default:
                        MessageBox.Show(NORREVO.Common.Message.GetMessage("E003"), this.Text,
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        //通信完了・表示更新
                        SetScreenEnable(true);
                        return;
                }
            }

            WritePbx();
        }

        /// <summary>
        /// Sends the current page's confirm grid as write entries, one CygnusFormat per row, all
        /// with MODE 0x02. Columns 0, 1 and 2 become CMD, FD and SD. Each of those cells must hold
        /// a value, because calling ToString on a null Value throws.
        /// </summary>
        private void WritePbx()
        {
            LISTREQUEST req = new LISTREQUEST();
            DataGridView dgv;

            if (currentPage == Page.IP_CONFIRM)
            {
                dgv = dgvIpConfirm;
            }
            else
            {
                dgv = dgvTdmConfirm;
            }
            // Row order matters: WritePbxCallBack pairs response entry i with grid row i.
            foreach (DataGridViewRow dgr in dgv.Rows)
            {
                MAT.Cygnus.CygnusFormat cf = new MAT.Cygnus.CygnusFormat();
                cf.MODE = 0x02;
                cf.CMDStr = dgr.Cells[0].Value.ToString();
                cf.FDStr = dgr.Cells[1].Value.ToString();
                cf.SDStr = dgr.Cells[2].Value.ToString();
                req.AddtoList(cf);
            }
            SendRequest(req, WritePbxCallBack);
        }

        /// <summary>
        /// Pairs each response entry with the grid row at the same index. When that row's command
        /// and field equal the entry's, the entry's ED is stored in column 3. The response must not
        /// have more entries than the grid has rows, because dgv.Rows[i] is indexed directly.
        /// </summary>
        private void WritePbxCallBack(LISTREQUEST res)
        {
            DataGridView dgv;

            if (currentPage == Page.IP_CONFIRM)
            {
                dgv = dgvIpConfirm;
            }
            else
            {
                dgv = dgvTdmConfirm;
            }

            // Any non-zero code other than TIMEOUT sets the flag to 1, and TIMEOUT sets it to 2.
            // Each later failing entry overwrites the flag, so the last failing entry decides
            // which message is shown.
            int errFlag = 0; // 0:Normal 1:Failure 2:Timeout
            for (int i = 0; i < res.Count; i++)
            {
                if (res.MSGCode(i) == (int)CygnusFormat.MSGCodeENUM.TIMEOUT)
                {
                    errFlag = 2;
                }
                else if (res.MSGCode(i) != 0)
                {
                    errFlag = 1;
                }
                string cmd = dgv.Rows[i].Cells[0].Value.ToString();
                string fd = dgv.Rows[i].Cells[1].Value.ToString();
                // An entry whose CMD or FD differs from its row's text leaves that row's column 3
                // unchanged.
                if (cmd.Equals(res.CMD(i)) && fd.Equals(res.FD(i)))
                {
                    dgv.Rows[i].Cells[3].Value = res.ED(i);
                }
            }

            if (errFlag == 1)
            {
                MessageBox.Show(NORREVO.Common.Message.GetMessage("E003"), this.Text,
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (errFlag == 2)
            {
                MessageBox.Show(NORREVO.Common.Message.GetMessage("M009"), this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show(NORREVO.Common.Message.GetMessage("M002"), this.Text,
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                // actionFlag is set only when no entry in the write response failed.
                actionFlag = true;
            }

            //通信完了・表示更新
            SetScreenEnable(true);
        }

        /// <summary>
        /// First step of the IP read, handled as one response by ReadIpDataCallBack. It asks for
        /// two bitmap reads, command 3591 for each of the 64 IDs 00 to 63, and single reads of
        /// A700, A701 and A706.
        /// </summary>
        private void ReadIpData()
        {
            LISTREQUEST req = new LISTREQUEST();
            req.AddtoList("FD02", "00");
            req.AddtoList("FD03", "02");
            for (int tid = 0; tid <= 63; tid++)
            {
                req.AddtoList("3591", tid.ToString("d2"));
            }
            req.AddtoList("A700", "00");
            req.AddtoList("A701", "00");
            req.AddtoList("A706", "00");
            SendRequest(req, ReadIpDataCallBack);
        }

        /// <summary>
        /// On RET_OK it fills readData from each entry that comes back non-null with a NORMAL code,
        /// skips the rest without a message, and then starts ReadIpData2. Any other ErrCode shows a
        /// message and calls SetIpReadData(false) instead. The lists here are appended to and are
        /// not cleared by this method.
        /// </summary>
        private void ReadIpDataCallBack(LISTREQUEST res)
        {
            bool eFlag = false;
            switch (res.ErrCode)
            {
                case (int)CygnusFormat.ERROR_CODE.RET_OK:
                    CygnusFormat cf = res.GetSDData("FD02", "00");
                    if (cf != null && cf.MSGCode == (int)CygnusFormat.MSGCodeENUM.NORMAL)
                    {
                        // The FD02 bitmap is read for positions 0 to 511, and a '1' marks a trunk
                        // in use, stored in three-digit form such as 007. The decoded string needs
                        // at least 512 characters, or Substring throws.
                        string data = PCProConvert.HexToBin(cf.SDStr, PCProConvert.PCProHexToBinMode.HEX);
                        for (int tstp = 0; tstp <= 511; tstp++)
                        {
                            if (data.Substring(tstp, 1).Equals("1"))
                            {
                                // TSTP使用中
                                readData.trunkList.Add(tstp.ToString("d3"));
                            }
                        }
                    }

                    cf = res.GetSDData("FD03", "02");
                    if (cf != null && cf.MSGCode == (int)CygnusFormat.MSGCodeENUM.NORMAL)
                    {
                        // The FD03 bitmap uses the opposite sense: a '0' marks a virtual port that
                        // is free.
                        string data = PCProConvert.HexToBin(cf.SDStr, PCProConvert.PCProHexToBinMode.HEX);
                        for (int vport = 0; vport <= 511; vport++)
                        {
                            if (data.Substring(vport, 1).Equals("0"))
                            {
                                // 使用可仮想ポート
                                readData.virtualPortList.Add(vport.ToString("d3"));
                            }
                        }
                    }

                    for (int tid = 0; tid <= 63; tid++)
                    {
                        cf = res.GetSDData("3591", tid.ToString("d2"));
                        // Only IDs whose SD is exactly 00 count, and their FD is what gets kept.
                        // ReadIpDataCallBack2 later uses the first of these, or matches them
                        // against trunk routes.
                        if (cf != null && cf.MSGCode == (int)CygnusFormat.MSGCodeENUM.NORMAL && "00".Equals(cf.SDStr))
                        {
                            // CCH接続先経路一覧
                            readData.cchUsedRouteList.Add(cf.FDStr);
                        }
                    }

                    // CCG制御用TSTP
                    cf = res.GetSDData("A700", "00");
                    if (cf != null && cf.MSGCode == (int)CygnusFormat.MSGCodeENUM.NORMAL)
                    {
                        // ctrlTrunk keeps its earlier value if the A700 entry fails. ReadIpData2
                        // skips the F5B read when ctrlTrunk is empty.
                        readData.ctrlTrunk = cf.SDStr;
                    }
                    // 自OPC
                    cf = res.GetSDData("A701", "00");
                    if (cf != null && cf.MSGCode == (int)CygnusFormat.MSGCodeENUM.NORMAL)
                    {
                        readData.opc = cf.SDStr;
                    }
                    // 交換局番号
                    cf = res.GetSDData("A706", "00");
                    if (cf != null && cf.MSGCode == (int)CygnusFormat.MSGCodeENUM.NORMAL)
                    {
                        readData.officeNo = cf.SDStr;
                    }
                    break;

                case (int)CygnusFormat.ERROR_CODE.RET_NODATA:
                    MessageBox.Show(NORREVO.Common.Message.GetMessage("M009"), this.Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    eFlag = true;
                    break;

                case (int)CygnusFormat.ERROR_CODE.RET_NG:
                default:
                    MessageBox.Show(NORREVO.Common.Message.GetMessage("E002"), this.Text,
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    eFlag = true;
                    break;
            }

            if (eFlag)
            {
                SetIpReadData(false);
            }
            else
            {
                ReadIpData2();
            }
        }

        /// <summary>
        /// Second IP step; it depends on the trunk list and control trunk gathered by the first
        /// step. It sends one 3000 read per in-use trunk, plus an F5B read whose field is D
        /// followed by the control trunk. With no trunks found and an empty ctrlTrunk, the request
        /// goes out with no entries.
        /// </summary>
        private void ReadIpData2()
        {
            LISTREQUEST req = new LISTREQUEST();
            foreach (string tstp in readData.trunkList)
            {
                req.AddtoList("3000", tstp);
            }
            if (readData.ctrlTrunk != "")
            {
                req.AddtoList("F5B", "D" + readData.ctrlTrunk);
            }
            SendRequest(req, ReadIpDataCallBack2);
        }

        private void ReadIpDataCallBack2(LISTREQUEST res)
        {
            bool eFlag = false;
            CygnusFormat cf = null;
            switch (res.ErrCode)
            {
                case (int)CygnusFormat.ERROR_CODE.RET_OK:
                    cf = res.GetSDData("F5B", "D" + readData.ctrlTrunk);
                    if (cf != null && cf.MSGCode == (int)CygnusFormat.MSGCodeENUM.NORMAL)
                    {
                        // The F5B SD is split on spaces and only the second token is used; it must
                        // exist, since work[1] throws otherwise. A value from 0 to
                        // MAX_TDM_VOICE_CHANNEL is tested first and sets cchUsedSt to 2. Otherwise
                        // 32 to 47 sets it to 1 and takes the first 3591 route, or an empty string
                        // if there is none. Any other value, or a non-number, leaves cchUsedSt
                        // untouched.
                        string[] work = cf.SDStr.Split(' ');
                        int ch;
                        if (int.TryParse(work[1], out ch))
                        {
                            if (0 <= ch && ch <= MAX_TDM_VOICE_CHANNEL)
                            {
                                readData.cchUsedSt = 2; // 別CCG設定
                            }
                            else if (32 <= ch && ch <= 47)
                            {
                                readData.cchUsedSt = 1; // 本CCG設定
                                readData.cchUsedRoute = readData.cchUsedRouteList.Count > 0 ? readData.cchUsedRouteList[0] : "";
                            }
                        }
                    }

                    // routeList starts as all 64 route numbers 00 to 63. Each route named in a
                    // 3000 reply's SD is removed, so what remains are routes no trunk uses.
                    // Contains guards Remove, so a route named by several trunks is removed once.
                    for (int i = 0; i <= 63; i++)
                    {
                        readData.routeList.Add(i.ToString("d2"));
                    }
                    for (int tstp = 0; tstp <= 511; tstp++)
                    {
                        cf = res.GetSDData("3000", tstp.ToString("d3"));
                        if (cf != null && cf.MSGCode == (int)CygnusFormat.MSGCodeENUM.NORMAL)
                        {
                            if (readData.routeList.Contains(cf.SDStr))
                            {
                                readData.routeList.Remove(cf.SDStr);
                            }
                            // When cchUsedSt is 2, the control trunk's own 3000 reply sets
                            // cchUsedRoute. This happens only if that trunk's route is one of the
                            // 3591 routes. The trunk test is exact string equality between
                            // ctrlTrunk and the reply's FD.
                            if (readData.cchUsedSt == 2)  // 別CCG設定
                            {
                                if (readData.ctrlTrunk == cf.FDStr)
                                {
                                    foreach (var cchRoute in readData.cchUsedRouteList)
                                    {
                                        if (cchRoute == cf.SDStr)
                                        {
                                            readData.cchUsedRoute = cf.SDStr;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    break;

                case (int)CygnusFormat.ERROR_CODE.RET_NODATA:
                    MessageBox.Show(NORREVO.Common.Message.GetMessage("M009"), this.Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    eFlag = true;
                    break;

                case (int)CygnusFormat.ERROR_CODE.RET_NG:
                default:
                    MessageBox.Show(NORREVO.Common.Message.GetMessage("E002"), this.Text,
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    eFlag = true;
                    break;
            }

            if (eFlag)
            {
                SetIpReadData(false);
            }
            else
            {
                SetIpReadData(true);
            }
        }

        /// <summary>
        /// First TDM step: the FB20 read, the FD02 trunk bitmap, and command 3591 for IDs 00 to 63.
        /// </summary>
        private void ReadTdmData()
        {
            LISTREQUEST req = new LISTREQUEST();
            req.AddtoList("FB20", "0110");  // 全ユニットの全スロット使用状態
            req.AddtoList("FD02", "00");
            for (int tid = 0; tid <= 63; tid++)
            {
                req.AddtoList("3591", tid.ToString("d2"));
            }
            SendRequest(req, ReadTdmDataCallBack);
        }

        private void ReadTdmDataCallBack(LISTREQUEST res)
        {
            bool eFlag = false;
            switch (res.ErrCode)
            {
                case (int)CygnusFormat.ERROR_CODE.RET_OK:
                    CygnusFormat cf = res.GetSDData("FB20", "0110");
                    if (cf != null && cf.MSGCode == (int)CygnusFormat.MSGCodeENUM.NORMAL)
                    {
                        // FB20's SD is walked in 4-character groups, one per unit. The unit number
                        // is i / 4 + 1 and the group's first two characters are its status.
                        // Example: SD 0000FF000100 gives unit 01 (always skipped), unit 02 with
                        // status FF (skipped) and unit 03 with status 01 (added).
                        for (int i = 0; i < cf.SDStr.Length; i += (4))
                        {
                            string unit = (i / 4 + 1).ToString("d2");
                            string status = cf.SDStr.Substring(i, 2);
                            if (status != "FF" && unit != "01")
                            {
                                readData.unitList.Add(unit);
                            }
                        }
                    }

                    cf = res.GetSDData("FD02", "00");
                    if (cf != null && cf.MSGCode == (int)CygnusFormat.MSGCodeENUM.NORMAL)
                    {
                        string data = PCProConvert.HexToBin(cf.SDStr, PCProConvert.PCProHexToBinMode.HEX);
                        for (int tstp = 0; tstp <= 511; tstp++)
                        {
                            if (data.Substring(tstp, 1).Equals("1"))
                            {
                                // TSTP使用中
                                readData.trunkList.Add(tstp.ToString("d3"));
                            }
                        }
                    }

                    // cchList starts as 00 to 15, and every value a 3591 reply returns in SD is
                    // removed, leaving the unused ones. Unlike the IP read, no SD filter is
                    // applied, and the SD rather than the FD is what is used.
                    for (int cch = 0; cch <= 15; cch++)
                    {
                        readData.cchList.Add(cch.ToString("d2"));
                    }
                    for (int tid = 0; tid <= 63; tid++)
                    {
                        cf = res.GetSDData("3591", tid.ToString("d2"));
                        if (cf != null && cf.MSGCode == (int)CygnusFormat.MSGCodeENUM.NORMAL)
                        {
                            if (readData.cchList.Contains(cf.SDStr))
                            {
                                readData.cchList.Remove(cf.SDStr);
                            }
                        }
                    }
                    break;

                case (int)CygnusFormat.ERROR_CODE.RET_NODATA:
                    MessageBox.Show(NORREVO.Common.Message.GetMessage("M009"), this.Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    eFlag = true;
                    break;

                case (int)CygnusFormat.ERROR_CODE.RET_NG:
                default:
                    MessageBox.Show(NORREVO.Common.Message.GetMessage("E002"), this.Text,
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    eFlag = true;
                    break;
            }

            if (eFlag)
            {
                SetTdmReadData(false);
            }
            else
            {
                ReadTdmData2();
            }
        }

        /// <summary>
        /// Second TDM step. It reads command 051 for slots 01 to 18 of every unit kept by the first
        /// step, with the field as unit then slot, e.g. 0307. It also reads 3000 for each in-use
        /// trunk.
        /// </summary>
        private void ReadTdmData2()
        {
            LISTREQUEST req = new LISTREQUEST();
            foreach (string unit in readData.unitList)
            {
                for (int slot = 1; slot <= 18; slot++)
                {
                    req.AddtoList("051", unit + slot.ToString("d2"));
                }
            }
            foreach (string tstp in readData.trunkList)
            {
                req.AddtoList("3000", tstp);
            }
            SendRequest(req, ReadTdmDataCallBack2);
        }

        private void ReadTdmDataCallBack2(LISTREQUEST res)
        {
            bool eFlag = false;
            switch (res.ErrCode)
            {
                case (int)CygnusFormat.ERROR_CODE.RET_OK:
                    // cardNoList starts as every three-digit number from 000 to
                    // MAX_IP_VOICE_CHANNEL inclusive. Each number returned by a 051 reply is
                    // removed, leaving the unused card numbers. Only units 01 to 50 are scanned,
                    // so a unit above 50 in unitList removes nothing.
                    for (int i = 0; i <= MAX_IP_VOICE_CHANNEL; i++)
                    {
                        readData.cardNoList.Add(i.ToString("d3"));
                    }
                    for (int unit = 1; unit <= 50; unit++)
                    {
                        if (readData.unitList.Contains(unit.ToString("d2")))
                        {
                            for (int slot = 1; slot <= 18; slot++)
                            {
                                CygnusFormat cf = res.GetSDData("051", unit.ToString("d2") + slot.ToString("d2"));
                                if (cf != null && cf.MSGCode == (int)CygnusFormat.MSGCodeENUM.NORMAL)
                                {
                                    if (readData.cardNoList.Contains(cf.SDStr))
                                    {
                                        readData.cardNoList.Remove(cf.SDStr);
                                    }
                                }
                            }
                        }
                    }

                    // Same unused-route calculation as in the IP read.
                    for (int i = 0; i <= 63; i++)
                    {
                        readData.routeList.Add(i.ToString("d2"));
                    }
                    for (int tstp = 0; tstp <= 511; tstp++)
                    {
                        CygnusFormat cf = res.GetSDData("3000", tstp.ToString("d3"));
                        if (cf != null && cf.MSGCode == (int)CygnusFormat.MSGCodeENUM.NORMAL)
                        {
                            if (readData.routeList.Contains(cf.SDStr))
                            {
                                readData.routeList.Remove(cf.SDStr);
                            }
                        }
                    }
                    break;

                case (int)CygnusFormat.ERROR_CODE.RET_NODATA:
                    MessageBox.Show(NORREVO.Common.Message.GetMessage("M009"), this.Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    eFlag = true;
                    break;

                case (int)CygnusFormat.ERROR_CODE.RET_NG:
                default:
                    MessageBox.Show(NORREVO.Common.Message.GetMessage("E002"), this.Text,
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    eFlag = true;
                    break;
            }

            if (eFlag)
            {
                SetTdmReadData(false);
            }
            else
            {
                // Success here goes on to the slot status step rather than finishing the TDM read.
                ReadTdmSlotStatus();
            }
        }

        /// <summary>
        /// On the initial read the unit is fixed at 01 and the slot at 10. Otherwise the unit comes
        /// from the combo and the slot is unit + 9, so unit 03 gives slot 12 and command 0412. That
        /// command is read with fields 01 and 02, together with command 050 for slots 01 to 18 of
        /// the unit.
        /// </summary>
        private void ReadTdmSlotStatus()
        {
            LISTREQUEST req = new LISTREQUEST();
            string unitNo;
            string cckSlot;
            if (readData.initialRead)
            {
                unitNo = "01";
                cckSlot = "10";
            }
            else
            {
                unitNo = cboTdmUnit.Text;
                cckSlot = (int.Parse(unitNo) + 9).ToString("d2");
            }
            req.AddtoList("04" + cckSlot, "01");
            req.AddtoList("04" + cckSlot, "02");
            for (int slot = 1; slot <= 18; slot++)
            {
                req.AddtoList("050", unitNo + slot.ToString("d2"));
            }

            SendRequest(req, SaveTdmSlotStatusCallBack);

        }

        /// <summary>
        /// Works out unit and slot the same way as ReadTdmSlotStatus. The lookups find the replies
        /// only if initialRead and the unit combo are unchanged since the request was sent.
        /// </summary>
        private void SaveTdmSlotStatusCallBack(LISTREQUEST res)
        {
            bool eFlag = false;
            switch (res.ErrCode)
            {
                case (int)CygnusFormat.ERROR_CODE.RET_OK:
                    string unitNo;
                    string cckSlot;
                    if (readData.initialRead)
                    {
                        unitNo = "01";
                        cckSlot = "10";
                    }
                    else
                    {
                        unitNo = cboTdmUnit.Text;
                        cckSlot = (int.Parse(unitNo) + 9).ToString("d2");
                    }
                    CygnusFormat cf = res.GetSDData("04" + cckSlot, "01");
                    CygnusFormat cf2 = res.GetSDData("04" + cckSlot, "02");
                    if (cf != null && cf.MSGCode == (int)CygnusFormat.MSGCodeENUM.NORMAL)
                    {
                        readData.syncSlot1 = cf.SDStr;
                    }
                    if (cf2 != null && cf2.MSGCode == (int)CygnusFormat.MSGCodeENUM.NORMAL)
                    {
                        readData.syncSlot2 = cf2.SDStr;
                    }

                    // A slot goes into slotList only when its 050 reply is BUSY; NORMAL and other
                    // codes leave it out.
                    for (int slot = 1; slot <= 18; slot++)
                    {
                        cf = res.GetSDData("050", unitNo + slot.ToString("d2"));
                        if (cf != null && cf.MSGCode == (int)CygnusFormat.MSGCodeENUM.BUSY)
                        {
                            readData.slotList.Add(slot.ToString("d2"));
                        }
                    }
                    break;

                case (int)CygnusFormat.ERROR_CODE.RET_NODATA:
                    MessageBox.Show(NORREVO.Common.Message.GetMessage("M009"), this.Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    eFlag = true;
                    break;

                case (int)CygnusFormat.ERROR_CODE.RET_NG:
                default:
                    MessageBox.Show(NORREVO.Common.Message.GetMessage("E002"), this.Text,
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    eFlag = true;
                    break;
            }

            if (eFlag)
            {
                SetTdmReadData(false);
            }
            else
            {
                SetTdmReadData(true);
            }
        }

        /// <summary>
        /// Handles only SET_TRK. The second input argument chooses LoadIP or LoadTDM by the exact
        /// text IP or TDM; any other text, and any other message, is ignored.
        /// </summary>
        public void ProcMessage(MAT.Events.Plugin message, ref MAT.Interface.CArgs args)
        {
            switch (message)
            {
                case MAT.Events.Plugin.SET_TRK:
                    switch (args.In[1].ToString())
                    {
                        case "IP":
                            LoadIP();
                            break;
                        case "TDM":
                            LoadTDM();
                            break;
                        default:
                            break;
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// ToString returns Disp, so a ComboBox shows Disp as the item's text while Data stays
        /// attached to the item.
        /// </summary>
        private struct ComboData
        {
            public string Disp;
            public string Data;

            public override string ToString()
            {
                return Disp;
            }
        }

        private enum Filter
        {
            DECIMAL,
            HEX,
            AREACODE,
            ADDNUMBER,
            IP
        }

        /// <summary>
        /// Current wizard step. In this file IP_CONFIRM selects the IP controls, grids and
        /// commands, and every other value falls to the TDM side.
        /// </summary>
        private enum Page
        {
            NONE,
            IP_BASIC,
            IP_NUMPLAN,
            IP_OPTION,
            IP_CONFIRM,
            TDM_BASIC,
            TDM_NUMPLAN,
            TDM_OPTION,
            TDM_CONFIRM
        }

        /// <summary>
        /// Matches the signature of every response handler in this file.
        /// </summary>
        private delegate void ReqestCallback(LISTREQUEST req);
    }
}

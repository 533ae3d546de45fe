/*
 * Turns the quick-setup tables held in dtermSLT into PBX setting entries, and runs a three-step
 * command exchange with the PBX. The CMD_*_setting methods append entries to a LISTREQUEST
 * supplied by the caller. They read row 0 of Simlecom or DvoiPC, or loop over the DtermIP, PKG,
 * station and trunk rows. Four of them act only when a menu label's Tag is true, and
 * CMD_PKGdata_setting passes each package slot to the station or trunk builder; html_trk renders
 * the trunk entries as HTML and CSV text instead. CM00_set, wait_set and CMEC6_set each post one
 * request and are chained through their callbacks and _ret handlers, sharing reqId and BK_jmp_f,
 * so each step starts only after the previous reply is handled. comlng_Messg shows the message
 * boxes these steps raise.
 */
namespace MAT.Application
{
    using MAT.Application.Properties;
    using MAT.Cygnus;
    using MAT.CustomControl;
    using MAT.Interface;
    using NORREVO;
    using NORREVO.Common;
    using System;
    using System.Data;
    using System.Resources;
    using System.Windows.Forms;
    using Message = NORREVO.Common.Message;

    public partial class QuickSetupPlugin : MATPluginForm, IParentEvent
    {
        /// <summary>
        /// Produces the same entry sequence as CMD_Trkdata_setting for one slot, but as text. Each
        /// entry is rendered through MSG_SET and again through CSV_MSG_SET with the same five
        /// arguments, so the two out strings hold matching entries in the same order. Both strings
        /// start empty and only grow by concatenation.
        /// </summary>
        private void html_trk(out string HTML_string, out string CSV_string, string slotno, string pkgno, string TrunkCardNo)
        {
            HTML_string = "";
            CSV_string = "";
            // Rows are matched on the exact SlotNo text through DataTable.Select. A slot with no
            // trunk rows still yields the 050 entry, plus the 051 entry when a card number is
            // given.
            string filter = "SlotNo='" + slotno + "'";
            DataRow[] rowArray = this.dtermSLT.officedata_trk.Select(filter);
            // The slot is prefixed with "01", so slot "03" becomes "0103".
            HTML_string = HTML_string + string.Format(this.MSG_SET, new object[] { "050", "01" + slotno, pkgno, "", "" });
            CSV_string = CSV_string + string.Format(this.CSV_MSG_SET, new object[] { "050", "01" + slotno, pkgno, "", "" });
            if (TrunkCardNo != "")
            {
                HTML_string = HTML_string + string.Format(this.MSG_SET, new object[] { "051", "01" + slotno, TrunkCardNo, "", "" });
                CSV_string = CSV_string + string.Format(this.CSV_MSG_SET, new object[] { "051", "01" + slotno, TrunkCardNo, "", "" });
            }
            int index = 0;
            while (index < rowArray.Length)
            {
                // Rows whose Trunk is empty are skipped, so blank lines in the table produce no
                // entries.
                if (rowArray[index]["Trunk"].ToString() != "")
                {
                    rowArray[index]["Unit"].ToString();
                    rowArray[index]["CKTNo"].ToString();
                    string len = rowArray[index]["LEN"].ToString();
                    string trunk = rowArray[index]["Trunk"].ToString();
                    string route = rowArray[index]["RT"].ToString();
                    string tenant = rowArray[index]["TN"].ToString();
                    HTML_string = HTML_string + string.Format(this.MSG_SET, new object[] { "1000", len, trunk, "", "" });
                    CSV_string = CSV_string + string.Format(this.CSV_MSG_SET, new object[] { "1000", len, trunk, "", "" });
                    // The 1000 entry keeps the trunk text as stored. The 3000 and 3001 entries use
                    // it with every "D" removed, so "D05" becomes "05".
                    trunk = trunk.Replace("D", "");
                    HTML_string = HTML_string + string.Format(this.MSG_SET, new object[] { "3000", trunk, route, "", "" });
                    CSV_string = CSV_string + string.Format(this.CSV_MSG_SET, new object[] { "3000", trunk, route, "", "" });
                    HTML_string = HTML_string + string.Format(this.MSG_SET, new object[] { "3001", trunk, tenant, "", "" });
                    CSV_string = CSV_string + string.Format(this.CSV_MSG_SET, new object[] { "3001", trunk, tenant, "", "" });
                }
                index++;
            }
        }

        /// <summary>
        /// Appends the time entries, the LCD language entry and, for the ja market, the
        /// level-diagram entry, but only when the R2 menu label's Tag is true. The Tag must hold a
        /// boxed bool, because a null or non-bool Tag throws on the cast. All values come from row
        /// 0 of Simlecom, so that table must have at least one row.
        /// </summary>
        private void CMD_Timedata_setting(LISTREQUEST QS_PBX_set_data)
        {
            string messg = Resources.SS005;
            if ((bool) this.label_menu_R2.Tag)
            {
                // Clock entries are added only when TimeFlag is exactly "1". DateTime.Now is read
                // once, so all three parts describe the same moment of the PC's local time.
                if (this.dtermSLT.Simlecom.Rows[0]["TimeFlag"].ToString() == "1")
                {
                    DateTime now = DateTime.Now;
                    // In this file only these three entries carry the SS005 resource text as their
                    // last argument.
                    QS_PBX_set_data.AddtoList(2, "02", "0", now.Year.ToString(), "", messg);
                    // Month, day and weekday are each padded to two digits. DayOfWeek counts
                    // Sunday as 0, so month 3, day 5 on a Tuesday gives "030502".
                    QS_PBX_set_data.AddtoList(2, "02", "1", now.Month.ToString("00") + now.Day.ToString("00") + ((int) now.DayOfWeek).ToString("00"), "", messg);
                    // Hours use 24-hour values, so 9:07:03 gives "090703". The year in the entry
                    // above is not padded.
                    QS_PBX_set_data.AddtoList(2, "02", "2", now.Hour.ToString("00") + now.Minute.ToString("00") + now.Second.ToString("00"), "", messg);
                }
                QS_PBX_set_data.AddtoList(2, "0400", "00", this.dtermSLT.Simlecom.Rows[0]["LCDLanguage"].ToString(), "", "");
                // The comparison is case-sensitive and is made against the MARKET resource string.
                if (Resources.MARKET.Equals("ja"))
                {
                    QS_PBX_set_data.AddtoList(2, "08", "739", this.dtermSLT.Simlecom.Rows[0]["systemLevelDiagram"].ToString(), "", "");
                }
            }
        }

        /// <summary>
        /// When the R3 menu label's Tag is true, appends the system and RTP address entries from
        /// row 0 of Simlecom, then the DvoiPC entries from row 0 of that table. Each value is
        /// queued only when it is non-empty, so a blank field sends nothing for that setting rather
        /// than an empty value.
        /// </summary>
        private void CMD_Ipadddata_setting(LISTREQUEST QS_PBX_set_data)
        {
            if ((bool) this.label_menu_R3.Tag)
            {
                string value = this.dtermSLT.Simlecom.Rows[0]["systemIP"].ToString();
                if (value.Length != 0)
                {
                    QS_PBX_set_data.AddtoList(2, "0B001", "00", value, "", "");
                }
                value = this.dtermSLT.Simlecom.Rows[0]["systemSM"].ToString();
                if (value.Length != 0)
                {
                    QS_PBX_set_data.AddtoList(2, "0B001", "01", value, "", "");
                }
                value = this.dtermSLT.Simlecom.Rows[0]["systemDGW"].ToString();
                if (value.Length != 0)
                {
                    QS_PBX_set_data.AddtoList(2, "0B001", "02", value, "", "");
                }
                value = this.dtermSLT.Simlecom.Rows[0]["RTPIP"].ToString();
                if (value.Length != 0)
                {
                    QS_PBX_set_data.AddtoList(2, "0B101", "00", value, "", "");
                }
                value = this.dtermSLT.Simlecom.Rows[0]["RTPSM"].ToString();
                if (value.Length != 0)
                {
                    QS_PBX_set_data.AddtoList(2, "0B101", "01", value, "", "");
                }
                value = this.dtermSLT.Simlecom.Rows[0]["RTPDGW"].ToString();
                if (value.Length != 0)
                {
                    QS_PBX_set_data.AddtoList(2, "0B101", "02", value, "", "");
                }
                // CH_ind is parsed with int.Parse, so an empty or non-numeric value throws
                // FormatException. An index of 0 skips every DvoiPC entry below.
                int index = int.Parse(this.dtermSLT.DvoiPC.Rows[0]["CH_ind"].ToString());
                if (index != 0)
                {
                    value = this.dtermSLT.DvoiPC.Rows[0]["CH"].ToString();
                    if (value.Length != 0)
                    {
                        // With CH_ind 1, a type-3 entry with "CCC" is queued in place of the CH
                        // value; any other non-zero index sends CH itself. In both cases CH must
                        // be non-empty.
                        if (index == 1)
                        {
                            QS_PBX_set_data.AddtoList(3, "0B201", "10", "CCC", "", "");
                        }
                        else
                        {
                            QS_PBX_set_data.AddtoList(2, "0B201", "10", value, "", "");
                        }
                    }
                    // IP1 maps to sub-key 00, and IP2 to IP8 map to sub-keys 20 through 26 in
                    // order.
                    value = this.dtermSLT.DvoiPC.Rows[0]["IP1"].ToString();
                    if (value.Length != 0)
                    {
                        QS_PBX_set_data.AddtoList(2, "0B201", "00", value, "", "");
                    }
                    value = this.dtermSLT.DvoiPC.Rows[0]["IP2"].ToString();
                    if (value.Length != 0)
                    {
                        QS_PBX_set_data.AddtoList(2, "0B201", "20", value, "", "");
                    }
                    value = this.dtermSLT.DvoiPC.Rows[0]["IP3"].ToString();
                    if (value.Length != 0)
                    {
                        QS_PBX_set_data.AddtoList(2, "0B201", "21", value, "", "");
                    }
                    value = this.dtermSLT.DvoiPC.Rows[0]["IP4"].ToString();
                    if (value.Length != 0)
                    {
                        QS_PBX_set_data.AddtoList(2, "0B201", "22", value, "", "");
                    }
                    value = this.dtermSLT.DvoiPC.Rows[0]["IP5"].ToString();
                    if (value.Length != 0)
                    {
                        QS_PBX_set_data.AddtoList(2, "0B201", "23", value, "", "");
                    }
                    value = this.dtermSLT.DvoiPC.Rows[0]["IP6"].ToString();
                    if (value.Length != 0)
                    {
                        QS_PBX_set_data.AddtoList(2, "0B201", "24", value, "", "");
                    }
                    value = this.dtermSLT.DvoiPC.Rows[0]["IP7"].ToString();
                    if (value.Length != 0)
                    {
                        QS_PBX_set_data.AddtoList(2, "0B201", "25", value, "", "");
                    }
                    value = this.dtermSLT.DvoiPC.Rows[0]["IP8"].ToString();
                    if (value.Length != 0)
                    {
                        QS_PBX_set_data.AddtoList(2, "0B201", "26", value, "", "");
                    }
                }
            }
        }

        /// <summary>
        /// When the R4 menu label's Tag is true, appends "200" entries for the two station codes
        /// and the two trunk codes in row 0 of Simlecom. Each code is first passed through
        /// StringCheck.ChangeStationString. An empty code skips its entry.
        /// </summary>
        private void CMD_Plandata_setting(LISTREQUEST QS_PBX_set_data)
        {
            if ((bool) this.label_menu_R4.Tag)
            {
                string routeText;
                int route;
                string code = this.dtermSLT.Simlecom.Rows[0]["SLT1Code"].ToString();
                if (code != "")
                {
                    code = StringCheck.ChangeStationString(code, true);
                    // Station codes carry their digit count, taken from the matching SLTndigits
                    // column, as the value.
                    QS_PBX_set_data.AddtoList(2, "200", code, this.dtermSLT.Simlecom.Rows[0]["SLT1digits"].ToString(), "", "");
                }
                code = this.dtermSLT.Simlecom.Rows[0]["SLT2Code"].ToString();
                if (code != "")
                {
                    code = StringCheck.ChangeStationString(code, true);
                    QS_PBX_set_data.AddtoList(2, "200", code, this.dtermSLT.Simlecom.Rows[0]["SLT2digits"].ToString(), "", "");
                }
                code = this.dtermSLT.Simlecom.Rows[0]["Trunk1Code"].ToString();
                if (code != "")
                {
                    code = StringCheck.ChangeStationString(code, true);
                    // Trunk codes instead carry 100 plus the route number, written with at least
                    // three digits, so route 5 gives "105". Whenever a trunk code is set, its
                    // route column must parse as an int, or int.Parse throws.
                    route = 100 + int.Parse(this.dtermSLT.Simlecom.Rows[0]["Trunk1Route"].ToString());
                    routeText = route.ToString("d3");
                    QS_PBX_set_data.AddtoList(2, "200", code, routeText, "", "");
                }
                code = this.dtermSLT.Simlecom.Rows[0]["Trunk2Code"].ToString();
                if (code != "")
                {
                    code = StringCheck.ChangeStationString(code, true);
                    route = 100 + int.Parse(this.dtermSLT.Simlecom.Rows[0]["Trunk2Route"].ToString());
                    routeText = route.ToString("d3");
                    QS_PBX_set_data.AddtoList(2, "200", code, routeText, "", "");
                }
            }
        }

        /// <summary>
        /// When the R6 menu label's Tag is true, appends one group of entries for each DtermIP row
        /// with a non-empty STN, scanning DTERMIP_LOOP_COUNT rows. officeData_DtermIP must hold at
        /// least that many rows.
        /// </summary>
        private void CMD_DtermIPdata_setting(LISTREQUEST QS_PBX_set_data)
        {
            if ((bool) this.label_menu_R6.Tag)
            {
                for (int i = 0; i < DTERMIP_LOOP_COUNT; i++)
                {
                    if (this.dtermSLT.officeData_DtermIP[i]["STN"].ToString() != "")
                    {
                        string terminalNo = this.dtermSLT.officeData_DtermIP[i]["DtermIPNo"].ToString();
                        string station = this.dtermSLT.officeData_DtermIP[i]["STN"].ToString();
                        string tenant = this.dtermSLT.officeData_DtermIP[i]["TN"].ToString();
                        string rfcD = this.dtermSLT.officeData_DtermIP[i]["RFC-D"].ToString();
                        string rfcN = this.dtermSLT.officeData_DtermIP[i]["RFC-N"].ToString();
                        string sfcA = this.dtermSLT.officeData_DtermIP[i]["SFC-A"].ToString();
                        string sfcB = this.dtermSLT.officeData_DtermIP[i]["SFC-B"].ToString();
                        string sfcC = this.dtermSLT.officeData_DtermIP[i]["SFC-C"].ToString();
                        string nameDisplay = this.dtermSLT.officeData_DtermIP[i]["NameDisplay"].ToString();
                        // The converted station text goes into the 1001 entry as it is. Every "F"
                        // is then stripped, and the stripped text keys all later entries for this
                        // terminal.
                        station = StringCheck.ChangeStationString(station, true);
                        QS_PBX_set_data.AddtoList(2, "1001", terminalNo, station, "", "");
                        station = station.Replace("F", "");
                        // RFC-D and RFC-N are joined without a separator into one value, as are
                        // SFC-A and SFC-B on the next line.
                        QS_PBX_set_data.AddtoList(2, "1201", station, rfcD + rfcN, "", "");
                        QS_PBX_set_data.AddtoList(2, "1202", station, sfcA + sfcB, "", "");
                        QS_PBX_set_data.AddtoList(2, "1207", station, sfcC, "", "");
                        QS_PBX_set_data.AddtoList(2, "1204", station, tenant, "", "");
                        // A name entry is queued only when the display name has non-whitespace
                        // text, so a blank name leaves the 771 setting untouched.
                        if (nameDisplay.ToString().Trim().Length != 0)
                        {
                            QS_PBX_set_data.AddtoList(2, "771", station, nameDisplay, "", "");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Walks the first PKG_LOOP_COUNT rows of PKG. For each row with a package set, it passes
        /// the slot to the station or trunk builder according to the Css column. Unlike the other
        /// builders, it does not check a menu label's Tag.
        /// </summary>
        private void CMD_PKGdata_setting(LISTREQUEST QS_PBX_set_data)
        {
            for (int i = 0; i < PKG_LOOP_COUNT; i++)
            {
                bool isDlc;
                string pkg = this.dtermSLT.PKG[i]["PKG"].ToString();
                if (pkg != "")
                {
                    string slotNo = this.dtermSLT.PKG[i]["SlotNo"].ToString();
                    string pkgNo = this.dtermSLT.PKG[i]["PKGNo."].ToString();
                    string css = this.dtermSLT.PKG[i]["Css"].ToString();
                    string stlTrk = this.dtermSLT.PKG[i]["STLTRK"].ToString();
                    string trunkCardNo = this.dtermSLT.PKG[i]["TrunkCardNo"].ToString();
                    // Only the exact text "DLC" sets the flag.
                    if (stlTrk == "DLC")
                    {
                        isDlc = true;
                    }
                    else
                    {
                        isDlc = false;
                    }
                    string kind = css;
                    if (kind != null)
                    {
                        // Matching is case-sensitive. A Css value other than "Tel" or "Trunk" adds
                        // nothing for that slot, not even the 050 entry.
                        if (kind == "Tel")
                        {
                            this.CMD_Stldata_setting(slotNo, pkgNo, QS_PBX_set_data, isDlc);
                        }
                        else if (kind == "Trunk")
                        {
                            this.CMD_Trkdata_setting(slotNo, pkgNo, QS_PBX_set_data, trunkCardNo);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Queues the 050 package entry for the slot, then one group of station entries for each
        /// matching officeData_stl row with a non-empty STN. The sequence mirrors
        /// CMD_DtermIPdata_setting, except that the first entry is 1000 and is keyed by LEN.
        /// </summary>
        private void CMD_Stldata_setting(string slotno, string pkgno, LISTREQUEST QS_PBX_set_data, bool DLC_F)
        {
            // The filter matches SlotNo on its exact text.
            string filter = "SlotNo='" + slotno + "'";
            DataRow[] rowArray = this.dtermSLT.officeData_stl.Select(filter);
            QS_PBX_set_data.AddtoList(2, "050", "01" + slotno, pkgno, "", "");
            int index = 0;
            while (index < rowArray.Length)
            {
                if (rowArray[index]["STN"].ToString() != "")
                {
                    rowArray[index]["Unit"].ToString();
                    string len = rowArray[index]["LEN"].ToString();
                    string station = rowArray[index]["STN"].ToString();
                    string tenant = rowArray[index]["TN"].ToString();
                    string rfcD = rowArray[index]["RFC-D"].ToString();
                    string rfcN = rowArray[index]["RFC-N"].ToString();
                    string sfcA = rowArray[index]["SFC-A"].ToString();
                    string sfcB = rowArray[index]["SFC-B"].ToString();
                    string sfcC = rowArray[index]["SFC-C"].ToString();
                    string nameDisplay = rowArray[index]["NameDisplay"].ToString();
                    // As in the DtermIP builder, the 1000 entry gets the converted station text,
                    // and the later entries get it with every "F" removed.
                    station = StringCheck.ChangeStationString(station, true);
                    QS_PBX_set_data.AddtoList(2, "1000", len, station, "", "");
                    station = station.Replace("F", "");
                    QS_PBX_set_data.AddtoList(2, "1201", station, rfcD + rfcN, "", "");
                    QS_PBX_set_data.AddtoList(2, "1202", station, sfcA + sfcB, "", "");
                    QS_PBX_set_data.AddtoList(2, "1207", station, sfcC, "", "");
                    QS_PBX_set_data.AddtoList(2, "1204", station, tenant, "", "");
                    if (nameDisplay.ToString().Trim() != "")
                    {
                        QS_PBX_set_data.AddtoList(2, "771", station, nameDisplay, "", "");
                    }
                }
                index++;
            }
        }

        /// <summary>
        /// Queues the 050 entry, then the 051 card entry when TrunkCardNo is non-empty. For each
        /// trunk row it then queues a 1000 entry keyed by LEN, followed by the 3000 route and 3001
        /// tenant entries. html_trk builds the same order as text.
        /// </summary>
        private void CMD_Trkdata_setting(string slotno, string pkgno, LISTREQUEST QS_PBX_set_data, string TrunkCardNo)
        {
            string filter = "SlotNo='" + slotno + "'";
            DataRow[] rowArray = this.dtermSLT.officedata_trk.Select(filter);
            QS_PBX_set_data.AddtoList(2, "050", "01" + slotno, pkgno, "", "");
            if (TrunkCardNo != "")
            {
                QS_PBX_set_data.AddtoList(2, "051", "01" + slotno, TrunkCardNo, "", "");
            }
            int index = 0;
            while (index < rowArray.Length)
            {
                if (rowArray[index]["Trunk"].ToString() != "")
                {
                    rowArray[index]["Unit"].ToString();
                    rowArray[index]["CKTNo"].ToString();
                    string len = rowArray[index]["LEN"].ToString();
                    string trunk = rowArray[index]["Trunk"].ToString();
                    string route = rowArray[index]["RT"].ToString();
                    string tenant = rowArray[index]["TN"].ToString();
                    QS_PBX_set_data.AddtoList(2, "1000", len, trunk, "", "");
                    // Every "D" is stripped only for the route and tenant entries; the 1000 entry
                    // keeps the raw trunk text.
                    trunk = trunk.Replace("D", "");
                    QS_PBX_set_data.AddtoList(2, "3000", trunk, route, "", "");
                    QS_PBX_set_data.AddtoList(2, "3001", trunk, tenant, "", "");
                }
                index++;
            }
        }

        private void CM00_set()
        {
            if (OPProperties.ConnectAccount.Length == 0)
            {
                this.comlng_Messg("E031", "");
                this.button_Active_set(true);
            }
            else
            {
                LISTREQUEST list = new LISTREQUEST();
                // Two type-3 "00" entries go out in one request, with sub-key 2 before sub-key 1.
                list.AddtoList(3, "00", "2", "CCC", "", "");
                list.AddtoList(3, "00", "1", "CCC", "", "");
                // Each request in the chain overwrites reqId, so it holds the ID of the latest one
                // posted.
                this.reqId = list.RequestID;
                MAT.Interface.CArgs args = new MAT.Interface.CArgs();
                list.Parent = base.Handle;
                args.SetInArguments(new object[] { PAM.INTERNEL_SEND, list });
                // PostMessage returns at once. CM00_callBack runs later with the same request in
                // args.Out[0], possibly off the form's thread.
                base.PostMessage((int) PAM.EXECUTE, args, new CallBack(this.CM00_callBack));
            }
        }

        /// <summary>
        /// Maps the request's ErrCode to a message: 0x1000 shows nothing, 0x1001 shows E028, 0x1002
        /// shows M009, and any other code shows E029. The boxes are raised only through Invoke,
        /// which happens when the callback runs off the form's thread. CM00_ret runs in both cases
        /// with the same request.
        /// </summary>
        public void CM00_callBack(MAT.Interface.CArgs args)
        {
            switch (((LISTREQUEST) args.Out[0]).ErrCode)
            {
                case 0x1002:
                    if (base.InvokeRequired)
                    {
                        object[] messgArgs = new object[] { "M009", "" };
                        base.Invoke(new Messg_Delegate(this.comlng_Messg), messgArgs);
                    }
                    break;

                case 0x1001:
                    if (base.InvokeRequired)
                    {
                        object[] messgArgs = new object[] { "E028", "" };
                        base.Invoke(new Messg_Delegate(this.comlng_Messg), messgArgs);
                    }
                    break;

                case 0x1000:
                    break;

                default:
                    if (base.InvokeRequired)
                    {
                        object[] messgArgs = new object[] { "E029", "" };
                        base.Invoke(new Messg_Delegate(this.comlng_Messg), messgArgs);
                    }
                    break;
            }
            // CM00_ret goes on to show messages and start the next step, so it runs through Invoke
            // when the callback is off the form's thread.
            if (base.InvokeRequired)
            {
                object[] retArgs = new object[] { (LISTREQUEST) args.Out[0] };
                base.Invoke(new COM00_Delegate(this.CM00_ret), retArgs);
            }
            else
            {
                this.CM00_ret((LISTREQUEST) args.Out[0]);
            }
        }

        /// <summary>
        /// Only the first reply entry is checked. MSGCode 0 moves on to the wait step; any other
        /// value shows ES001 and re-enables the buttons, which ends the chain.
        /// </summary>
        public void CM00_ret(LISTREQUEST args)
        {
            CygnusFormat format = args[0];
            if (format.MSGCode == 0)
            {
                // CMEC6_ret reads BK_jmp_f later to pick the panel to load.
                this.BK_jmp_f = "MainMenu";
                this.wait_set();
            }
            else
            {
                this.local_Messg("ES001", "");
                this.button_Active_set(true);
            }
        }

        private void wait_set()
        {
            if (OPProperties.ConnectAccount.Length == 0)
            {
                this.comlng_Messg("E031", "");
                this.button_Active_set(true);
            }
            else
            {
                LISTREQUEST list = new LISTREQUEST();
                list.AddtoList(2, "@WAIT", "5", "");
                this.reqId = list.RequestID;
                MAT.Interface.CArgs args = new MAT.Interface.CArgs();
                list.Parent = base.Handle;
                args.SetInArguments(new object[] { PAM.INTERNEL_SEND, list });
                base.PostMessage((int) PAM.EXECUTE, args, new CallBack(this.wait_callBack));
            }
        }

        /// <summary>
        /// Uses the same ErrCode-to-message mapping as CM00_callBack, then hands the request to
        /// wait_ret on the form's thread.
        /// </summary>
        public void wait_callBack(MAT.Interface.CArgs args)
        {
            switch (((LISTREQUEST) args.Out[0]).ErrCode)
            {
                case 0x1002:
                    if (base.InvokeRequired)
                    {
                        object[] messgArgs = new object[] { "M009", "" };
                        base.Invoke(new Messg_Delegate(this.comlng_Messg), messgArgs);
                    }
                    break;

                case 0x1001:
                    if (base.InvokeRequired)
                    {
                        object[] messgArgs = new object[] { "E028", "" };
                        base.Invoke(new Messg_Delegate(this.comlng_Messg), messgArgs);
                    }
                    break;

                case 0x1000:
                    break;

                default:
                    if (base.InvokeRequired)
                    {
                        object[] messgArgs = new object[] { "E029", "" };
                        base.Invoke(new Messg_Delegate(this.comlng_Messg), messgArgs);
                    }
                    break;
            }
            if (base.InvokeRequired)
            {
                object[] retArgs = new object[] { (LISTREQUEST) args.Out[0] };
                base.Invoke(new WAIT_Delegate(this.wait_ret), retArgs);
            }
            else
            {
                this.wait_ret((LISTREQUEST) args.Out[0]);
            }
        }

        public void wait_ret(LISTREQUEST args)
        {
            foreach (CygnusFormat format in args)
            {
                if (format.MSGCode == 0x1000)
                {
                    this.BK_jmp_f = "MainMenu";
                    this.CMEC6_set();
                }
                else
                {
                    this.local_Messg("ES001", "");
                    this.button_Active_set(true);
                    break;
                }
            }
        }

        private void CMEC6_set()
        {
            LISTREQUEST list = new LISTREQUEST();
            list.AddtoList(2, "@BK", "", "");
            this.reqId = list.RequestID;
            MAT.Interface.CArgs args = new MAT.Interface.CArgs();
            list.Parent = base.Handle;
            args.SetInArguments(new object[] { PAM.INTERNEL_SEND, list });
            base.PostMessage((int) PAM.EXECUTE, args, new CallBack(this.CMEC6_callBack));
        }

        /// <summary>
        /// Uses the same ErrCode mapping as the other callbacks; CMEC6_ret then runs on the form's
        /// thread.
        /// </summary>
        public void CMEC6_callBack(MAT.Interface.CArgs args)
        {
            switch (((LISTREQUEST) args.Out[0]).ErrCode)
            {
                case 0x1002:
                    if (base.InvokeRequired)
                    {
                        object[] messgArgs = new object[] { "M009", "" };
                        base.Invoke(new Messg_Delegate(this.comlng_Messg), messgArgs);
                    }
                    break;

                case 0x1001:
                    if (base.InvokeRequired)
                    {
                        object[] messgArgs = new object[] { "E028", "" };
                        base.Invoke(new Messg_Delegate(this.comlng_Messg), messgArgs);
                    }
                    break;

                case 0x1000:
                    break;

                default:
                    if (base.InvokeRequired)
                    {
                        object[] messgArgs = new object[] { "E029", "" };
                        base.Invoke(new Messg_Delegate(this.comlng_Messg), messgArgs);
                    }
                    break;
            }
            if (base.InvokeRequired)
            {
                object[] retArgs = new object[] { (LISTREQUEST) args.Out[0] };
                base.Invoke(new COMEC6_Delegate(this.CMEC6_ret), retArgs);
            }
            else
            {
                this.CMEC6_ret((LISTREQUEST) args.Out[0]);
            }
        }

        private void CMEC6_ret(LISTREQUEST argList)
        {
            foreach (CygnusFormat format in argList)
            {
                if (format.MSGCode == 0x1000)
                {
                    string jumpTarget = this.BK_jmp_f;
                    if ((jumpTarget != null) && (jumpTarget == "Completion_sub"))
                    {
                        this.LoadPanel("Completion_sub");
                    }
                    else
                    {
                        this.local_Messg("SS002", "");
                        // The R1 menu label is passed to label_dsp with true before the main menu
                        // panel is loaded.
                        this.label_dsp(this.label_menu_R1, true);
                        this.LoadPanel("MainMenu");
                    }
                }
                else
                {
                    // On failure, ES002 is shown and the buttons are re-enabled. Unless the target
                    // is Completion_sub, the current panel stays.
                    this.local_Messg("ES002", "");
                    this.button_Active_set(true);
                    string jumpTarget = this.BK_jmp_f;
                    if ((jumpTarget != null) && (jumpTarget == "Completion_sub"))
                    {
                        this.LoadPanel("Completion_sub");
                    }
                }
            }
        }

        /// <summary>
        /// Shows the message box for a message code and returns the button the user pressed, so
        /// callers of the Yes/No codes can branch on it. The text comes from Message.GetMessage,
        /// and the form's title is used as the caption.
        /// </summary>
        public DialogResult comlng_Messg(string messg, string set_data)
        {
            // Every branch below overwrites this value; this first read only gives the variable a
            // starting value.
            DialogResult result = base.DialogResult;
            switch (messg)
            {
                case "E012":
                case "E014":
                case "E027":
                case "E031":
                case "E033":
                case "E034":
                case "E039":
                case "M009":
                case "E028":
                case "E029":
                    result = MessageBox.Show(this, Message.GetMessage(messg), base.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    break;

                // These two codes put set_data in parentheses in place of the &%ST0& token, so
                // set_data "5" shows "(5)".
                case "E020":
                case "E024":
                    result = MessageBox.Show(this, Message.GetMessage(messg).Replace("&%ST0&", "(" + set_data + ")"), base.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    break;

                case "E025":
                    // E025 inserts set_data as it is, without parentheses.
                    result = MessageBox.Show(this, Message.GetMessage(messg).Replace("&%ST0&", set_data), base.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    break;

                // These codes use the Hand icon with an OK button.
                case "E030":
                case "E032":
                    result = MessageBox.Show(this, Message.GetMessage(messg), base.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    break;

                // M014, M015 and M018 ask Yes/No, and the returned DialogResult tells the caller
                // which was chosen.
                case "M014":
                case "M015":
                    result = MessageBox.Show(this, Message.GetMessage(messg), base.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                    break;

                case "M018":
                    result = MessageBox.Show(this, Message.GetMessage(messg), base.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                    break;

                // Unlisted codes look up no text; the box shows the raw code in quotes. A new code
                // must be added to one of the cases above to get its message.
                default:
                    result = MessageBox.Show(this, "An unknown error = \"" + messg + "\"", base.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    break;
            }
            return result;
        }
    }
}

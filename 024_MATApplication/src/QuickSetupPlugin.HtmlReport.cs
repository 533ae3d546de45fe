/*
 * Turns the first rows of the dtermSLT tables into report text, building each section twice: once
 * with MSG_SET for HTML and once with CSV_MSG_SET for CSV, with matching arguments, so both
 * outputs carry the same command lines in the same order. The IP address, plan and Dterm IP
 * sections run only when the bool held in the Tag of label_menu_R3, label_menu_R4 or label_menu_R6
 * is true; otherwise they hand back empty strings. The package section walks package rows and, for
 * each one, hands its slot to html_stl or html_trk, joining their output in slot order. Only the
 * HTML output gets the title; the CSV output never does.
 */
using System;

namespace MAT.Application
{
    public partial class QuickSetupPlugin
    {
        /// <summary>
        /// Emits the system address set from the Simlecom row under CMDYY_0B (subfields "00", "01",
        /// "02"), the RTP set under CMDYY_0B1, and then the DvoiPC block under CMDYY_0B2. Each
        /// value is read from row 0, so both tables must have at least one row.
        /// </summary>
        private void html_ipadd(String titl, out String HTML_string, out String CSV_string)
        {
            // Both out parameters get a value before the flag test, so when the section is off the
            // caller receives "" rather than an unassigned value.
            HTML_string = "";
            CSV_string = "";

            // Tag must hold a boxed bool; a null or non-bool Tag makes this cast throw.
            if ((bool)label_menu_R3.Tag)
            {
                // The title is set as soon as the flag is on, so the HTML can end up as the title
                // alone when every column below is empty.
                HTML_string = titl;

                String IP_work;
                int IPLoop_work;

                //0B00
                IP_work = dtermSLT.Simlecom.Rows[0]["systemIP"].ToString();
                // An empty column drops its line from both outputs; each field below follows the
                // same rule.
                if (IP_work.Length != 0)
                {
                    HTML_string += String.Format(MSG_SET, CMDYY_0B, "00", IP_work, "", "");
                    CSV_string += String.Format(CSV_MSG_SET, CMDYY_0B, "00", IP_work, "", "");
                }

                //0B01
                IP_work = dtermSLT.Simlecom.Rows[0]["systemSM"].ToString();
                if (IP_work.Length != 0)
                {
                    HTML_string += String.Format(MSG_SET, CMDYY_0B, "01", IP_work, "", "");
                    CSV_string += String.Format(CSV_MSG_SET, CMDYY_0B, "01", IP_work, "", "");
                }

                //0B02
                IP_work = dtermSLT.Simlecom.Rows[0]["systemDGW"].ToString();
                if (IP_work.Length != 0)
                {
                    HTML_string += String.Format(MSG_SET, CMDYY_0B, "02", IP_work, "", "");
                    CSV_string += String.Format(CSV_MSG_SET, CMDYY_0B, "02", IP_work, "", "");
                }

                //0B101
                IP_work = dtermSLT.Simlecom.Rows[0]["RTPIP"].ToString();
                if (IP_work.Length != 0)
                {
                    HTML_string += String.Format(MSG_SET, CMDYY_0B1, "00", IP_work, "", "");
                    CSV_string += String.Format(CSV_MSG_SET, CMDYY_0B1, "00", IP_work, "", "");
                }

                //0B101
                IP_work = dtermSLT.Simlecom.Rows[0]["RTPSM"].ToString();
                if (IP_work.Length != 0)
                {
                    HTML_string += String.Format(MSG_SET, CMDYY_0B1, "01", IP_work, "", "");
                    CSV_string += String.Format(CSV_MSG_SET, CMDYY_0B1, "01", IP_work, "", "");
                }

                //0B101
                IP_work = dtermSLT.Simlecom.Rows[0]["RTPDGW"].ToString();
                if (IP_work.Length != 0)
                {
                    HTML_string += String.Format(MSG_SET, CMDYY_0B1, "02", IP_work, "", "");
                    CSV_string += String.Format(CSV_MSG_SET, CMDYY_0B1, "02", IP_work, "", "");
                }

                //0B2
                IPLoop_work = int.Parse(dtermSLT.DvoiPC.Rows[0]["CH_ind"].ToString());
                // CH_ind is parsed with int.Parse, so an empty or non-numeric value throws
                // FormatException. A value of 0 skips the whole DvoiPC block, including IP1
                // through IP8.
                if (IPLoop_work != 0)
                {
                    IP_work = dtermSLT.DvoiPC.Rows[0]["CH"].ToString();
                    if (IP_work.Length != 0)
                    {
                        // With CH_ind equal to 1 the channel line holds the literal "NONE" in
                        // place of CH; any other nonzero value, for example 2 with CH "5", writes
                        // "5". In both cases CH must be non-empty for the line to appear.
                        if (IPLoop_work == 1)
                        {
                            HTML_string += String.Format(MSG_SET, CMDYY_0B2, CMD0B_FD_10, "NONE", "", "");
                            CSV_string += String.Format(CSV_MSG_SET, CMDYY_0B2, CMD0B_FD_10, "NONE", "", "");
                        }
                        else
                        {
                            HTML_string += String.Format(MSG_SET, CMDYY_0B2, CMD0B_FD_10, IP_work, "", "");
                            CSV_string += String.Format(CSV_MSG_SET, CMDYY_0B2, CMD0B_FD_10, IP_work, "", "");
                        }
                    }

                    // IP1 is written under subfield "00", while IP2 to IP8 go under the constants
                    // CMD0B_FD_20 to CMD0B_FD_26 in order.
                    IP_work = dtermSLT.DvoiPC.Rows[0]["IP1"].ToString();
                    if (IP_work.Length != 0)
                    {
                        HTML_string += String.Format(MSG_SET, CMDYY_0B2, "00", IP_work, "", "");
                        CSV_string += String.Format(CSV_MSG_SET, CMDYY_0B2, "00", IP_work, "", "");
                    }

                    IP_work = dtermSLT.DvoiPC.Rows[0]["IP2"].ToString();
                    if (IP_work.Length != 0)
                    {
                        HTML_string += String.Format(MSG_SET, CMDYY_0B2, CMD0B_FD_20, IP_work, "", "");
                        CSV_string += String.Format(CSV_MSG_SET, CMDYY_0B2, CMD0B_FD_20, IP_work, "", "");
                    }

                    IP_work = dtermSLT.DvoiPC.Rows[0]["IP3"].ToString();
                    if (IP_work.Length != 0)
                    {
                        HTML_string += String.Format(MSG_SET, CMDYY_0B2, CMD0B_FD_21, IP_work, "", "");
                        CSV_string += String.Format(CSV_MSG_SET, CMDYY_0B2, CMD0B_FD_21, IP_work, "", "");
                    }

                    IP_work = dtermSLT.DvoiPC.Rows[0]["IP4"].ToString();
                    if (IP_work.Length != 0)
                    {
                        HTML_string += String.Format(MSG_SET, CMDYY_0B2, CMD0B_FD_22, IP_work, "", "");
                        CSV_string += String.Format(CSV_MSG_SET, CMDYY_0B2, CMD0B_FD_22, IP_work, "", "");
                    }

                    IP_work = dtermSLT.DvoiPC.Rows[0]["IP5"].ToString();
                    if (IP_work.Length != 0)
                    {
                        HTML_string += String.Format(MSG_SET, CMDYY_0B2, CMD0B_FD_23, IP_work, "", "");
                        CSV_string += String.Format(CSV_MSG_SET, CMDYY_0B2, CMD0B_FD_23, IP_work, "", "");
                    }

                    IP_work = dtermSLT.DvoiPC.Rows[0]["IP6"].ToString();
                    if (IP_work.Length != 0)
                    {
                        HTML_string += String.Format(MSG_SET, CMDYY_0B2, CMD0B_FD_24, IP_work, "", "");
                        CSV_string += String.Format(CSV_MSG_SET, CMDYY_0B2, CMD0B_FD_24, IP_work, "", "");
                    }

                    IP_work = dtermSLT.DvoiPC.Rows[0]["IP7"].ToString();
                    if (IP_work.Length != 0)
                    {
                        HTML_string += String.Format(MSG_SET, CMDYY_0B2, CMD0B_FD_25, IP_work, "", "");
                        CSV_string += String.Format(CSV_MSG_SET, CMDYY_0B2, CMD0B_FD_25, IP_work, "", "");
                    }

                    IP_work = dtermSLT.DvoiPC.Rows[0]["IP8"].ToString();
                    if (IP_work.Length != 0)
                    {
                        HTML_string += String.Format(MSG_SET, CMDYY_0B2, CMD0B_FD_26, IP_work, "", "");
                        CSV_string += String.Format(CSV_MSG_SET, CMDYY_0B2, CMD0B_FD_26, IP_work, "", "");
                    }
                }
            }
        }

        /// <summary>
        /// HTML作成用(Plan Setting)
        /// </summary>
        private void html_plan(String titl, out String HTML_string, out String CSV_string)
        {
            HTML_string = "";
            CSV_string = "";

            // The section is gated by label_menu_R4. As in the address section, the title is
            // written as soon as the flag is on.
            if ((bool)label_menu_R4.Tag)
            {
                HTML_string = titl;

                String station;
                String strwk;
                int intwk;

                // Each code is passed through ChangeStationString(station, true) before output.
                // The matching digits column is written unchanged, even when it is empty.
                station = dtermSLT.Simlecom.Rows[0]["SLT1Code"].ToString();
                if (station != "")
                {
                    station = NORREVO.Common.StringCheck.ChangeStationString(station, true);
                    HTML_string += String.Format(MSG_SET, CMDYY_20, station, dtermSLT.Simlecom.Rows[0]["SLT1digits"].ToString(), "", "");
                    CSV_string += String.Format(CSV_MSG_SET, CMDYY_20, station, dtermSLT.Simlecom.Rows[0]["SLT1digits"].ToString(), "", "");
                }

                station = dtermSLT.Simlecom.Rows[0]["SLT2Code"].ToString();
                if (station != "")
                {
                    station = NORREVO.Common.StringCheck.ChangeStationString(station, true);
                    HTML_string += String.Format(MSG_SET, CMDYY_20, station, dtermSLT.Simlecom.Rows[0]["SLT2digits"].ToString(), "", "");
                    CSV_string += String.Format(CSV_MSG_SET, CMDYY_20, station, dtermSLT.Simlecom.Rows[0]["SLT2digits"].ToString(), "", "");
                }

                station = dtermSLT.Simlecom.Rows[0]["Trunk1Code"].ToString();
                if (station != "")
                {
                    station = NORREVO.Common.StringCheck.ChangeStationString(station, true);
                    // The trunk route is offset by 100 and padded to at least three digits. Route
                    // 5 gives 105 and "105", route -1 gives 99 and "099", and route 900 gives
                    // "1000", because d3 only sets a minimum width. An empty route column throws
                    // here even though the code is non-empty.
                    intwk = 100 + int.Parse(dtermSLT.Simlecom.Rows[0]["Trunk1Route"].ToString());
                    strwk = intwk.ToString("d3");
                    HTML_string += String.Format(MSG_SET, CMDYY_20, station, strwk, "", "");
                    CSV_string += String.Format(CSV_MSG_SET, CMDYY_20, station, strwk, "", "");
                }

                station = dtermSLT.Simlecom.Rows[0]["Trunk2Code"].ToString();
                if (station != "")
                {
                    station = NORREVO.Common.StringCheck.ChangeStationString(station, true);
                    intwk = 100 + int.Parse(dtermSLT.Simlecom.Rows[0]["Trunk2Route"].ToString());
                    strwk = intwk.ToString("d3");      // CP-4064
                    HTML_string += String.Format(MSG_SET, CMDYY_20, station, strwk, "", "");
                    CSV_string += String.Format(CSV_MSG_SET, CMDYY_20, station, strwk, "", "");
                }
            }
        }


        /// <summary>
        /// HTML作成用(DTERM IP)
        /// </summary>
        private void html_ip(String titl, out String HTML_string, out String CSV_string)
        {
            String station;
            String DtermIPno, TN, RFCD, RFCN, SFCA, SFCB, SFCC, ND;
            // HTML lines are collected here so the title can be added at the end only if at least
            // one station was written. CSV lines go straight into the out parameter.
            String html_work = "";

            HTML_string = "";
            CSV_string = "";

            // The return comes after both out parameters are assigned, so a disabled section still
            // yields "".
            if (!(bool)label_menu_R6.Tag) return;

            // Reads a fixed DTERMIP_LOOP_COUNT entries by index, so officeData_DtermIP must hold
            // at least that many. Entries with an empty STN produce no output.
            for (int i = 0; i < DTERMIP_LOOP_COUNT; i++)
            {
                if (dtermSLT.officeData_DtermIP[i]["STN"].ToString() != "")
                {
                    DtermIPno = dtermSLT.officeData_DtermIP[i]["DtermIPNo"].ToString();
                    station = dtermSLT.officeData_DtermIP[i]["STN"].ToString();
                    TN = dtermSLT.officeData_DtermIP[i]["TN"].ToString();
                    RFCD = dtermSLT.officeData_DtermIP[i]["RFC-D"].ToString();
                    RFCN = dtermSLT.officeData_DtermIP[i]["RFC-N"].ToString();
                    SFCA = dtermSLT.officeData_DtermIP[i]["SFC-A"].ToString();
                    SFCB = dtermSLT.officeData_DtermIP[i]["SFC-B"].ToString();
                    SFCC = dtermSLT.officeData_DtermIP[i]["SFC-C"].ToString();
                    ND = dtermSLT.officeData_DtermIP[i]["NameDisplay"].ToString();

                    //v0.02:Store Change
                    station = NORREVO.Common.StringCheck.ChangeStationString(station, true);

                    // The first line pairs DtermIPNo with the converted station, which may still
                    // contain "F".
                    html_work += String.Format(MSG_SET, CMDYY_10_ip, DtermIPno, station, "", ""); ;
                    CSV_string += String.Format(CSV_MSG_SET, CMDYY_10_ip, DtermIPno, station, "", ""); ;

                    //DN_EXのため先頭が"F"の場合は消して考える
                    station = station.Replace("F", "");

                    // Replace above removes every "F", not just a leading one: "F200" becomes
                    // "200" and "2F0F" becomes "20". RFC-D and RFC-N are joined into one value
                    // here, as SFC-A and SFC-B are in the next line.
                    html_work += String.Format(MSG_SET, CMDYY_12_01, station, RFCD + RFCN, "", "");
                    CSV_string += String.Format(CSV_MSG_SET, CMDYY_12_01, station, RFCD + RFCN, "", "");

                    html_work += String.Format(MSG_SET, CMDYY_12_02, station, SFCA + SFCB, "", "");
                    CSV_string += String.Format(CSV_MSG_SET, CMDYY_12_02, station, SFCA + SFCB, "", "");

                    html_work += String.Format(MSG_SET, CMDYY_12_07, station, SFCC, "", "");
                    CSV_string += String.Format(CSV_MSG_SET, CMDYY_12_07, station, SFCC, "", "");

                    html_work += String.Format(MSG_SET, CMDYY_12_04, station, TN, "", "");
                    CSV_string += String.Format(CSV_MSG_SET, CMDYY_12_04, station, TN, "", "");

                    // The name display line is written only when ND has characters other than
                    // whitespace.
                    if (ND.ToString().Trim().Length != 0)
                    {
                        html_work += String.Format(MSG_SET, CMDYY_771, station, ND, "", "");
                        CSV_string += String.Format(CSV_MSG_SET, CMDYY_771, station, ND, "", "");

                    }
                }
            }

            //V0.03: MARGE V0.02
            if (html_work.Length != 0)
            {
                // The title goes before the collected lines only when something was written,
                // unlike the address and plan sections.
                HTML_string = titl + html_work;
            }

        }

        /// <summary>
        /// HTML ﾌｧｲﾙ作成用(PKG)
        /// </summary>
        private void html_PKG(String titl, out String HTML_string, out String CSV_string)
        {
            // No menu flag is checked, so this section is always built. flg is recomputed for each
            // row and passed to html_stl.
            String SlotNo, PackageNo;
            String html_work = "";
            Boolean flg = true;

            HTML_string = "";
            CSV_string = "";

            // Walks a fixed PKG_LOOP_COUNT rows and skips any row whose PKG_DATA column is empty.
            for (int i = 0; i < PKG_LOOP_COUNT; i++)
            {
                if (dtermSLT.PKG[i][PKG_DATA].ToString() != "")
                {
                    SlotNo = dtermSLT.PKG[i]["SlotNo"].ToString();
                    PackageNo = dtermSLT.PKG[i]["PKGNo."].ToString();
                    String Css = dtermSLT.PKG[i]["Css"].ToString();
                    String STLTYPCD = dtermSLT.PKG[i]["STLTRK"].ToString();
                    String STLTYPTN = dtermSLT.PKG[i]["TrunkCardNo"].ToString();

                    // flg is true only when STLTRK equals STATION_TYPE exactly.
                    if (STLTYPCD == STATION_TYPE)
                        flg = true;
                    else
                        flg = false;

                    // Css "Tel" sends the slot to html_stl, and a value equal to TRUNK sends it to
                    // html_trk with TrunkCardNo. Any other Css adds nothing to either output.
                    switch (Css)
                    {
                        case "Tel":
                            String html = "";
                            String csv = "";
                            // Each helper returns its own fragments, and they are appended in row
                            // order so the HTML and CSV stay aligned.
                            html_stl(out html, out csv, SlotNo, PackageNo, flg);
                            html_work += html;
                            CSV_string += csv;
                            break;

                        case TRUNK:
                            String html2 = "";
                            String csv2 = "";
                            html_trk(out html2, out csv2, SlotNo, PackageNo, STLTYPTN);
                            html_work += html2;
                            CSV_string += csv2;
                            break;
                    }
                }
            }

            //V0.03: MARGE V0.02
            if (html_work.Length != 0)
            {
                // The title is added only when a package produced HTML, so a table with no
                // matching rows yields "" for both outputs.
                HTML_string = titl + html_work;
            }

        }

        /// <summary>
        /// HTML ﾌｧｲﾙ作成用(STL)
        /// </summary>

        private void html_stl(out String HTML_string, out String CSV_string, String slotno, String pkgno, Boolean DLC_F)
        {
            // Writes one package line for the slot and then, for each station row on that slot,
            // the same per-station sequence used for Dterm IP rows. Here the first line is keyed
            // by LEN under CMDYY_10 instead of DtermIPNo.
            String station;
            String len;
            String TN, RFCD, RFCN, SFCA, SFCB, SFCC, ND;
            HTML_string = "";
            CSV_string = "";

            // 合致したSlotNoの配列を抽出する
            String Str = "SlotNo='" + slotno + "'";
            // Select returns every officeData_stl row whose SlotNo equals the given slot, in the
            // table's order; it may return none.
            System.Data.DataRow[] dr = dtermSLT.officeData_stl.Select(Str);


            // The package line is written unconditionally, keyed by "01" followed by the slot, so
            // slot "03" gives "0103". It appears even when no station rows match.
            HTML_string += String.Format(MSG_SET, CMDYY_050, "01" + slotno, pkgno, "", "");
            CSV_string += String.Format(CSV_MSG_SET, CMDYY_050, "01" + slotno, pkgno, "", "");

            // 合致したSlotNoの配列ひとつづつ
            for (int i = 0; i < dr.Length; i++)
            {
                // Rows with an empty STN are skipped without output. The package line above is
                // still kept.
                if (dr[i]["STN"].ToString() != "")
                {
                    len = dr[i]["LEN"].ToString();
                    station = dr[i]["STN"].ToString();
                    TN = dr[i]["TN"].ToString();
                    RFCD = dr[i]["RFC-D"].ToString();
                    RFCN = dr[i]["RFC-N"].ToString();
                    SFCA = dr[i]["SFC-A"].ToString();
                    SFCB = dr[i]["SFC-B"].ToString();
                    SFCC = dr[i]["SFC-C"].ToString();
                    ND = dr[i]["NameDisplay"].ToString();


                    //V0.02:Store Change
                    station = NORREVO.Common.StringCheck.ChangeStationString(station, true);

                    HTML_string += String.Format(MSG_SET, CMDYY_10, len, station, "", "");
                    CSV_string += String.Format(CSV_MSG_SET, CMDYY_10, len, station, "", "");


                    //DN_EXのため先頭が"F"の場合は消して考える
                    station = station.Replace("F", "");

                    HTML_string += String.Format(MSG_SET, CMDYY_12_01, station, RFCD + RFCN, "", "");
                    CSV_string += String.Format(CSV_MSG_SET, CMDYY_12_01, station, RFCD + RFCN, "", "");

                    HTML_string += String.Format(MSG_SET, CMDYY_12_02, station, SFCA + SFCB, "", "");
                    CSV_string += String.Format(CSV_MSG_SET, CMDYY_12_02, station, SFCA + SFCB, "", "");

                    HTML_string += String.Format(MSG_SET, CMDYY_12_07, station, SFCC, "", "");
                    CSV_string += String.Format(CSV_MSG_SET, CMDYY_12_07, station, SFCC, "", "");

                    HTML_string += String.Format(MSG_SET, CMDYY_12_04, station, TN, "", "");
                    CSV_string += String.Format(CSV_MSG_SET, CMDYY_12_04, station, TN, "", "");

                    // The name display line is added only when the trimmed ND is non-empty.
                    if (ND.ToString().Trim() != "")
                    {
                        HTML_string += String.Format(MSG_SET, CMDYY_771, station, ND, "", "");
                        CSV_string += String.Format(CSV_MSG_SET, CMDYY_771, station, ND, "", "");
                    }
                }
            }
        }
    }
}

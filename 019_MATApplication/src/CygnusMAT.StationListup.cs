/*
 * Collects station numbers of several kinds by sending one query at a time through
 * _Parent.PBXComm.MATtoSend, stores them in the shared AtStnMem lists, and turns them into output
 * rows or expanded requests. ListupAtStation, ListupLSTN and MakeFDAtSTN are the entry points.
 * Each calls PIMMemory.ATSTNMEMClear when _Request.UniqueName is empty, then calls ReadSTN1278,
 * ReadSTN3, ReadSTN5 or ReadSTN6 only for groups whose AtStnMem._iscashflag_* value is still
 * false. Each ReadSTN* picks a G, H or J variant from NORREVO.OPProperties.CompareVersion, and the
 * J variant fills all seven lists in one pass and sets all four flags. A reader clears its lists
 * first and sets its flag only at the end, so after a failed send the flag stays false and the
 * next call reads again.
 */
using System;
using System.Collections.Generic;
using System.Text;
using MAT.Cygnus;
using MAT.Application.Interface;
using System.Windows.Forms;

namespace MAT.Application
{
    public partial class CygnusMAT : MAT.Application.Interface.IMATtoCMD
    {
        /// <summary>
        /// Lists the station numbers of the kind chosen by ix: 0 means all kinds, and 1, 2, 3, 5,
        /// 6, 7 or 8 each select one list. Any other ix, such as 4, reads nothing, adds no rows and
        /// returns RETNOERR. cy.FDStr picks the fourth field of each row: "" or "0" give the fixed
        /// kind label and "1" gives the entry's _len. Any other FDStr returns 4100 after
        /// AddRequest(cy, 4100).
        /// </summary>
        private int ListupAtStation(CygnusFormat cy, int ix)
        {
            _Parent.BusyType(99);
            // ATSTNMEMClear runs only when _Request.UniqueName is empty. With a non-empty name,
            // whatever AtStnMem holds from earlier calls, including the _iscashflag_* values, is
            // used as it is.
            if ("".Equals(_Request.UniqueName))
            {
                PIMMemory.ATSTNMEMClear("");
                NORREVO.LogDiagnosing.Debug("PIM", "ListupAtStation ATSTNMEMClear", new object[0]);
            }
            int ret = PIMConst.RETNOERR;
            // FDStr is checked before any read, so an invalid value such as "2" sends no query and
            // is reported with 4100.
            if (!"".Equals(cy.FDStr) && !"0".Equals(cy.FDStr) && !"1".Equals(cy.FDStr))
            {
                ret = 4100;
                AddRequest(cy, ret);
                return ret;
            }
            // ix 1, 2, 7 and 8 share one reader because ReadSTN1278 fills those four lists
            // together. For example, ix 7 with the flag false still clears and rereads lists 1, 2
            // and 8. From version J on, the same call also fills lists 3, 5 and 6 and sets their
            // flags, so the three checks below are skipped.
            if (!AtStnMem._iscashflag_1278)
            {
                if (ix == 0 || ix == 1 || ix == 2 || ix == 7 || ix == 8)
                {
                    ret = ReadSTN1278();
                    // A nonzero result stops the method at once. Later groups are not read, no
                    // rows are added, and the failing group's flag stays false.
                    if (ret != PIMConst.RETNOERR)
                    {
                        AddRequest(cy, ret);
                        return ret;
                    }
                }
            }
            if (!AtStnMem._iscashflag_5)
            {
                if (ix == 0 || ix == 5)
                {
                    ret = ReadSTN5();
                    if (ret != PIMConst.RETNOERR)
                    {
                        AddRequest(cy, ret);
                        return ret;
                    }
                }
            }
            if (!AtStnMem._iscashflag_6)
            {
                if (ix == 0 || ix == 6)
                {
                    ret = ReadSTN6();
                    if (ret != PIMConst.RETNOERR)
                    {
                        AddRequest(cy, ret);
                        return ret;
                    }
                }
            }
            // Group 3 is checked last. From version J on with ix 0, the first reader has already
            // set _iscashflag_3, so no second full pass is made.
            if (!AtStnMem._iscashflag_3)
            {
                if (ix == 0 || ix == 3)
                {
                    ret = ReadSTN3();
                    if (ret != PIMConst.RETNOERR)
                    {
                        AddRequest(cy, ret);
                        return ret;
                    }
                }
            }
            // In label mode each row is ("@STN", number, kind digit, label), with one fixed label
            // per list. For example, an entry "2001" in _atstn_5_ipt yields "@STN", "2001", "5",
            // "IP MULTI". With ix 0 the lists are emitted in kind order 1, 2, 3, 5, 6, 7, 8.
            if ("".Equals(cy.FDStr) || "0".Equals(cy.FDStr))
            {
                if (ix == 0 || ix == 1)
                {
                    // Sort reorders the shared list in place using string.Compare, which compares
                    // text rather than numbers, so "100" sorts before "20". MakeFDAtSTN, which
                    // does not sort, sees this order if it runs later.
                    AtStnMem._atstn_1_sl.Sort((a, b) => string.Compare(a._sntno, b._sntno));
                    foreach (var item in AtStnMem._atstn_1_sl)
                    {
                        AddRequest("@STN", item._sntno, "1", "SLT");
                    }
                }
                if (ix == 0 || ix == 2)
                {
                    AtStnMem._atstn_2_dtm.Sort((a, b) => string.Compare(a._sntno, b._sntno));
                    foreach (var item in AtStnMem._atstn_2_dtm)
                    {
                        AddRequest("@STN", item._sntno, "2", "MULTI");
                    }
                }
                if (ix == 0 || ix == 3)
                {
                    AtStnMem._atstn_3_vl.Sort((a, b) => string.Compare(a._sntno, b._sntno));
                    foreach (var item in AtStnMem._atstn_3_vl)
                    {
                        AddRequest("@STN", item._sntno, "3", "VIRTUAL");
                    }
                }
                if (ix == 0 || ix == 5)
                {
                    AtStnMem._atstn_5_ipt.Sort((a, b) => string.Compare(a._sntno, b._sntno));
                    foreach (var item in AtStnMem._atstn_5_ipt)
                    {
                        AddRequest("@STN", item._sntno, "5", "IP MULTI");
                    }
                }
                if (ix == 0 || ix == 6)
                {
                    AtStnMem._atstn_6_ps.Sort((a, b) => string.Compare(a._sntno, b._sntno));
                    foreach (var item in AtStnMem._atstn_6_ps)
                    {
                        AddRequest("@STN", item._sntno, "6", "PHS/SIP");
                    }
                }
                if (ix == 0 || ix == 7)
                {
                    AtStnMem._atstn_7_modem.Sort((a, b) => string.Compare(a._sntno, b._sntno));
                    foreach (var item in AtStnMem._atstn_7_modem)
                    {
                        AddRequest("@STN", item._sntno, "7", "MODEM");
                    }
                }
                if (ix == 0 || ix == 8)
                {
                    AtStnMem._atstn_8_isdn.Sort((a, b) => string.Compare(a._sntno, b._sntno));
                    foreach (var item in AtStnMem._atstn_8_isdn)
                    {
                        AddRequest("@STN", item._sntno, "8", "ISDN");
                    }
                }
            }
            else
            {
                // With FDStr "1" the fourth field is each entry's _len. Only ReadSTN1235678VerJ
                // stores a non-empty _len (four characters taken from the reply). The G and H
                // readers store "", so before version J these rows carry an empty field.
                if (ix == 0 || ix == 1)
                {
                    AtStnMem._atstn_1_sl.Sort((a, b) => string.Compare(a._sntno, b._sntno));
                    foreach (var item in AtStnMem._atstn_1_sl)
                    {
                        AddRequest("@STN", item._sntno, "1", item._len);
                    }
                }
                if (ix == 0 || ix == 2)
                {
                    AtStnMem._atstn_2_dtm.Sort((a, b) => string.Compare(a._sntno, b._sntno));
                    foreach (var item in AtStnMem._atstn_2_dtm)
                    {
                        AddRequest("@STN", item._sntno, "2", item._len);
                    }
                }
                if (ix == 0 || ix == 3)
                {
                    AtStnMem._atstn_3_vl.Sort((a, b) => string.Compare(a._sntno, b._sntno));
                    foreach (var item in AtStnMem._atstn_3_vl)
                    {
                        AddRequest("@STN", item._sntno, "3", item._len);
                    }
                }
                if (ix == 0 || ix == 5)
                {
                    AtStnMem._atstn_5_ipt.Sort((a, b) => string.Compare(a._sntno, b._sntno));
                    foreach (var item in AtStnMem._atstn_5_ipt)
                    {
                        AddRequest("@STN", item._sntno, "5", item._len);
                    }
                }
                if (ix == 0 || ix == 6)
                {
                    AtStnMem._atstn_6_ps.Sort((a, b) => string.Compare(a._sntno, b._sntno));
                    foreach (var item in AtStnMem._atstn_6_ps)
                    {
                        AddRequest("@STN", item._sntno, "6", item._len);
                    }
                }
                if (ix == 0 || ix == 7)
                {
                    AtStnMem._atstn_7_modem.Sort((a, b) => string.Compare(a._sntno, b._sntno));
                    foreach (var item in AtStnMem._atstn_7_modem)
                    {
                        AddRequest("@STN", item._sntno, "7", item._len);
                    }
                }
                if (ix == 0 || ix == 8)
                {
                    AtStnMem._atstn_8_isdn.Sort((a, b) => string.Compare(a._sntno, b._sntno));
                    foreach (var item in AtStnMem._atstn_8_isdn)
                    {
                        AddRequest("@STN", item._sntno, "8", item._len);
                    }
                }
            }
            // ret is always RETNOERR here, because every failing read has already returned.
            return ret;
        }

        /// <summary>
        /// Produces a count summary: one "LSTN" row with the total under "STN", and one row per
        /// kind from "STN1" to "STN8" giving that list's size. Unlike ListupAtStation it reads
        /// every group without a selector. It accepts FDStr "", "0" or "1" only and returns 4100
        /// for any other value.
        /// </summary>
        private int ListupLSTN(CygnusFormat cy)
        {
            if ("".Equals(_Request.UniqueName))
            {
                PIMMemory.ATSTNMEMClear("");
                NORREVO.LogDiagnosing.Debug("PIM", "ListupLSTN ATSTNMEMClear", new object[0]);
            }
            int ret = PIMConst.RETNOERR;

            if (!"".Equals(cy.FDStr) && !"0".Equals(cy.FDStr) && !"1".Equals(cy.FDStr))
            {
                ret = 4100;
                AddRequest(cy, ret);
                return ret;
            }
            // Each group is read unless its flag is already set. From version J on, the first
            // reader fills all lists and sets all flags, so the following checks skip their reads.
            if (!AtStnMem._iscashflag_1278)
            {
                ret = ReadSTN1278();
                if (ret != PIMConst.RETNOERR)
                {
                    AddRequest(cy, ret);
                    return ret;
                }
            }
            if (!AtStnMem._iscashflag_5)
            {
                ret = ReadSTN5();
                if (ret != PIMConst.RETNOERR)
                {
                    AddRequest(cy, ret);
                    return ret;
                }
            }
            if (!AtStnMem._iscashflag_6)
            {
                ret = ReadSTN6();
                if (ret != PIMConst.RETNOERR)
                {
                    AddRequest(cy, ret);
                    return ret;
                }
            }
            // Group 3 is read only when FDStr is "" or "0", or the version is J or later. With
            // FDStr "1" before J, list 3 is not read here. From J on, _iscashflag_3 is normally
            // set already by the earlier reader.
            if ("".Equals(cy.FDStr) || "0".Equals(cy.FDStr) || (0 <= NORREVO.OPProperties.CompareVersion("J")))
            {
                if (!AtStnMem._iscashflag_3)
                {
                    ret = ReadSTN3();
                    if (ret != PIMConst.RETNOERR)
                    {
                        AddRequest(cy, ret);
                        return ret;
                    }
                }
            }

            int cnt;
            // The same condition as the read above decides whether list 3 counts toward the total.
            // For example, sizes 10, 2, 5, 3, 1, 1, 4 for kinds 1, 2, 3, 5, 6, 7, 8 give 26 with
            // list 3 and 21 without it.
            if ("".Equals(cy.FDStr) || "0".Equals(cy.FDStr) || (0 <= NORREVO.OPProperties.CompareVersion("J")))
            {
                cnt = (AtStnMem._atstn_1_sl.Count + AtStnMem._atstn_2_dtm.Count
                        + AtStnMem._atstn_3_vl.Count
                        + AtStnMem._atstn_5_ipt.Count + AtStnMem._atstn_6_ps.Count
                        + AtStnMem._atstn_7_modem.Count + AtStnMem._atstn_8_isdn.Count);
            }
            else
            {
                cnt = (AtStnMem._atstn_1_sl.Count + AtStnMem._atstn_2_dtm.Count
                        + AtStnMem._atstn_5_ipt.Count + AtStnMem._atstn_6_ps.Count
                        + AtStnMem._atstn_7_modem.Count + AtStnMem._atstn_8_isdn.Count);
            }

            // The total row comes first, then the kinds in order 1, 2, 3, 5, 6, 7, 8. The row for
            // kind 3 is emitted only under the same condition that includes its count.
            AddRequest("LSTN", "STN", cnt.ToString(), "ALL");
            AddRequest("LSTN", "STN1", AtStnMem._atstn_1_sl.Count.ToString(), "SLT");
            AddRequest("LSTN", "STN2", AtStnMem._atstn_2_dtm.Count.ToString(), "MULTI");
            if ("".Equals(cy.FDStr) || "0".Equals(cy.FDStr) || (0 <= NORREVO.OPProperties.CompareVersion("J")))
            {
                AddRequest("LSTN", "STN3", AtStnMem._atstn_3_vl.Count.ToString(), "VIRTUAL");
            }
            AddRequest("LSTN", "STN5", AtStnMem._atstn_5_ipt.Count.ToString(), "IP MULTI");
            AddRequest("LSTN", "STN6", AtStnMem._atstn_6_ps.Count.ToString(), "PHS/SIP");
            AddRequest("LSTN", "STN7", AtStnMem._atstn_7_modem.Count.ToString(), "MODEM");
            AddRequest("LSTN", "STN8", AtStnMem._atstn_8_isdn.Count.ToString(), "ISDN");
            return ret;
        }

        /// <summary>
        /// Chooses the reader for lists 1, 2, 7 and 8 by version. CompareVersion("H") below 0
        /// selects the G variant. From H up to but not including J selects the H variant. J and
        /// above selects ReadSTN1235678VerJ, which refills all seven lists. The three conditions
        /// together cover every comparison result.
        /// </summary>
        private int ReadSTN1278()
        {
            int ret = PIMConst.RETNOERR;
            if (NORREVO.OPProperties.CompareVersion("H") < 0)
            {
                ret = ReadSTN1278VerG();
            }
            else if (0 <= NORREVO.OPProperties.CompareVersion("H") &&
                NORREVO.OPProperties.CompareVersion("J") < 0)
            {
                ret = ReadSTN1278VerH();
            }
            else if (0 <= NORREVO.OPProperties.CompareVersion("J"))
            {
                ret = ReadSTN1235678VerJ();
            }
            return ret;
        }

        /// <summary>
        /// Fills lists 1, 2, 7 and 8 in three steps. First it probes every frame code with "050".
        /// Then it probes 32 slots in each answered frame with "1000" and sorts each reply by
        /// GetLenDataKind. Finally it sends "4010" with "1" once for list 7. A send failure returns
        /// at once, leaving the lists partly filled and _iscashflag_1278 still false.
        /// </summary>
        private int ReadSTN1278VerG()
        {
            CygnusDataMethod cyd;
            int ret = PIMConst.RETNOERR;
            AtStnMem._atstn_1_sl.Clear();
            AtStnMem._atstn_2_dtm.Clear();

            AtStnMem._atstn_7_modem.Clear();
            AtStnMem._atstn_8_isdn.Clear();

            List<string> list = new List<string>();

            // 50 cabinets times 18 boxes gives 900 probes. Each code joins two two-digit values,
            // so cabinet 3 and box 12 give "0312".
            for (int kCabinet = 1; kCabinet <= 50; kCabinet++)
            {
                for (int kBox = 1; kBox <= 18; kBox++)
                {
                    cyd = new CygnusDataMethod();
                    cyd.Add(1, new string[] { "050", kCabinet.ToString("d2") + kBox.ToString("d2") });
                    // Every query is announced through BusyMessage before it is sent, as
                    // lng.MSG(46) followed by the command and field joined with ">".
                    _Parent.BusyMessage(lng.MSG(46) + " " + cyd.CMDStr + ">" + cyd.FDStr);
                    ret = _Parent.PBXComm.MATtoSend(cyd);
                    if (ret != PIMConst.RETNOERR)
                    {
                        return ret;
                    }
                    // Only ErrCD -1 counts as an answered probe. Any other value skips the code
                    // without a report.
                    if (cyd.ErrCD == -1)
                    {
                        //塔・フレームコード格納
                        list.Add(kCabinet.ToString("d2") + kBox.ToString("d2"));
                    }
                }
            }

            foreach (var s1 in list)
            {
                // Each answered frame adds 32 probes whose code appends a two-digit slot, so
                // "0312" and slot 7 give "031207". Two answered frames mean 64 commands in this
                // step.
                for (int kCard = 1; kCard <= 32; kCard++)
                {
                    cyd = new CygnusDataMethod();
                    cyd.Add(1, new string[] { "1000", s1 + kCard.ToString("d2") });
                    _Parent.BusyMessage(lng.MSG(46) + " " + cyd.CMDStr + ">" + cyd.FDStr);
                    ret = _Parent.PBXComm.MATtoSend(cyd);
                    if (ret != PIMConst.RETNOERR)
                    {
                        return ret;
                    }
                    if (cyd.ErrCD == -1)
                    {
                        //塔・フレームコード、スロット・ポートコード格納
                        switch (NORREVO.Common.StringCheck.GetLenDataKind(cyd.SDStr))
                        {

                            // ISDN1次群
                            case NORREVO.Common.StringCheck.DataKind.ISDN1_P:
                                {
                                    AtSTNData aad1 = new AtSTNData();
                                    aad1._sntno = NORREVO.Common.StringCheck.FilterLenData(cyd.SDStr);
                                    aad1._len = "";
                                    AtStnMem._atstn_1_sl.Add(aad1);
                                    break;
                                }

                            // マルチポート
                            case NORREVO.Common.StringCheck.DataKind.MULTI:
                                {
                                    AtSTNData aad2 = new AtSTNData();
                                    aad2._sntno =
                                            NORREVO.Common.StringCheck.FilterLenData(cyd.SDStr);
                                    aad2._len = "";
                                    AtStnMem._atstn_2_dtm.Add(aad2);
                                    break;
                                }

                            // ISDN-PRI
                            case NORREVO.Common.StringCheck.DataKind.ISDN_PRI:
                                {
                                    AtSTNData aad8 = new AtSTNData();
                                    aad8._sntno = NORREVO.Common.StringCheck.FilterLenData(cyd.SDStr);
                                    aad8._len = "";
                                    AtStnMem._atstn_8_isdn.Add(aad8);
                                    break;
                                }
                        }
                    }
                }
            }

            // A single query fills list 7, so after this method it holds at most one entry.
            cyd = new CygnusDataMethod();
            cyd.Add(1, new string[] { "4010", "1" });
            _Parent.BusyMessage(lng.MSG(46) + " " + cyd.CMDStr + ">" + cyd.FDStr);
            ret = _Parent.PBXComm.MATtoSend(cyd);
            if (ret != PIMConst.RETNOERR)
            {
                return ret;
            }
            if (cyd.ErrCD == -1)
            {
                AtSTNData aa = new AtSTNData();
                aa._sntno = NORREVO.Common.StringCheck.FilterLenData(cyd.SDStr);
                aa._len = "";
                AtStnMem._atstn_7_modem.Add(aa);
            }
            // The flag is set only after every step succeeds. From then on, ListupAtStation,
            // ListupLSTN and MakeFDAtSTN skip this reader until the flag is false again.
            AtStnMem._iscashflag_1278 = true;
            return ret;
        }

        /// <summary>
        /// Runs the same three-step probe as ReadSTN1278VerG, with the same commands, loop bounds
        /// and list mapping. It is selected for versions from H up to but not including J.
        /// </summary>
        private int ReadSTN1278VerH()
        {
            CygnusDataMethod cyd;
            int ret = PIMConst.RETNOERR;
            AtStnMem._atstn_1_sl.Clear();
            AtStnMem._atstn_2_dtm.Clear();

            AtStnMem._atstn_7_modem.Clear();
            AtStnMem._atstn_8_isdn.Clear();

            List<string> list = new List<string>();


            // Frame probing covers the same 900 cabinet and box codes, and a failure returns
            // before the flag is set.
            for (int kCabinet = 1; kCabinet <= 50; kCabinet++)
            {
                for (int kBox = 1; kBox <= 18; kBox++)
                {
                    cyd = new CygnusDataMethod();
                    cyd.Add(1, new string[] { "050", kCabinet.ToString("d2") + kBox.ToString("d2") });
                    _Parent.BusyMessage(lng.MSG(46) + " " + cyd.CMDStr + ">" + cyd.FDStr);
                    ret = _Parent.PBXComm.MATtoSend(cyd);
                    if (ret != PIMConst.RETNOERR)
                    {
                        return ret;
                    }
                    if (cyd.ErrCD == -1)
                    {
                        //塔・フレームコード格納
                        list.Add(kCabinet.ToString("d2") + kBox.ToString("d2"));
                    }
                }
            }

            foreach (var s1 in list)
            {
                for (int kCard = 1; kCard <= 32; kCard++)
                {
                    cyd = new CygnusDataMethod();
                    cyd.Add(1, new string[] { "1000", s1 + kCard.ToString("d2") });
                    _Parent.BusyMessage(lng.MSG(46) + " " + cyd.CMDStr + ">" + cyd.FDStr);
                    ret = _Parent.PBXComm.MATtoSend(cyd);
                    if (ret != PIMConst.RETNOERR)
                    {
                        return ret;
                    }
                    // Reply kinds map to lists exactly as in the G variant, and unlisted kinds are
                    // dropped.
                    if (cyd.ErrCD == -1)
                    {
                        //塔・フレームコード、スロット・ポートコード格納
                        switch (NORREVO.Common.StringCheck.GetLenDataKind(cyd.SDStr))
                        {
                            // ISDN1次群
                            case NORREVO.Common.StringCheck.DataKind.ISDN1_P:
                                {
                                    AtSTNData aad1 = new AtSTNData();
                                    aad1._sntno = NORREVO.Common.StringCheck.FilterLenData(cyd.SDStr);
                                    aad1._len = "";
                                    AtStnMem._atstn_1_sl.Add(aad1);
                                    break;
                                }

                            // マルチポート
                            case NORREVO.Common.StringCheck.DataKind.MULTI:
                                {
                                    AtSTNData aad2 = new AtSTNData();
                                    aad2._sntno =
                                            NORREVO.Common.StringCheck.FilterLenData(cyd.SDStr);
                                    aad2._len = "";
                                    AtStnMem._atstn_2_dtm.Add(aad2);
                                    break;
                                }

                            // ISDN-PRI
                            case NORREVO.Common.StringCheck.DataKind.ISDN_PRI:
                                {
                                    AtSTNData aad8 = new AtSTNData();
                                    aad8._sntno = NORREVO.Common.StringCheck.FilterLenData(cyd.SDStr);
                                    aad8._len = "";
                                    AtStnMem._atstn_8_isdn.Add(aad8);
                                    break;
                                }
                        }
                    }
                }
            }

            cyd = new CygnusDataMethod();
            cyd.Add(1, new string[] { "4010", "1" });
            _Parent.BusyMessage(lng.MSG(46) + " " + cyd.CMDStr + ">" + cyd.FDStr);
            ret = _Parent.PBXComm.MATtoSend(cyd);
            if (ret != PIMConst.RETNOERR)
            {
                return ret;
            }
            if (cyd.ErrCD == -1)
            {
                AtSTNData aa = new AtSTNData();
                aa._sntno = NORREVO.Common.StringCheck.FilterLenData(cyd.SDStr);
                aa._len = "";
                AtStnMem._atstn_7_modem.Add(aa);
            }
            AtStnMem._iscashflag_1278 = true;
            return ret;
        }

        /// <summary>
        /// Fills all seven lists from up to 216 "FD04" pages, numbered "000" to "215". Each page is
        /// read as 19 fixed records of 13 characters: eight for the number, one for the kind digit
        /// and four for _len. A number of "FFFFFFFF" marks the end and stops both loops. All four
        /// _iscashflag_* values are set after the loop, so one call serves every group.
        /// </summary>
        private int ReadSTN1235678VerJ()
        {
            int ret = PIMConst.RETNOERR;

            // All seven lists are cleared, not only those of the calling group. Reaching this
            // method through ReadSTN5, for example, also discards and refills lists 1, 2, 3, 6, 7
            // and 8.
            AtStnMem._atstn_1_sl.Clear();
            AtStnMem._atstn_2_dtm.Clear();
            AtStnMem._atstn_3_vl.Clear();
            AtStnMem._atstn_5_ipt.Clear();
            AtStnMem._atstn_6_ps.Clear();
            AtStnMem._atstn_7_modem.Clear();
            AtStnMem._atstn_8_isdn.Clear();

            CygnusDataMethod cyd;
            // HITEND stops the page loop as soon as an end marker is met, so pages after it are
            // never requested.
            bool HITEND = false;

            for (int i = 0; i <= 215 && !HITEND; i++)
            {
                cyd = new CygnusDataMethod();
                cyd.Add(1, new string[] { "FD04", i.ToString("d3") });
                _Parent.BusyMessage(lng.MSG(46) + " " + cyd.CMDStr + ">" + cyd.FDStr);
                ret = _Parent.PBXComm.MATtoSend(cyd);
                if (ret != PIMConst.RETNOERR)
                {
                    return ret;
                }
                // A page whose ErrCD is not -1 adds nothing, and the loop goes on to the next page
                // number.
                if (cyd.ErrCD == -1)
                {
                    string send = cyd.SDStr;
                    // Record offsets follow j * 13. For j = 2 the number is characters 26 to 33,
                    // the kind is character 34 and _len is characters 35 to 38. Substring needs
                    // the reply to reach through each record read, which is 247 characters for a
                    // full page.
                    for (int j = 0; j < 19; j++)
                    {
                        string sntno = send.Substring(j * 13 + 0, 8);
                        if ("FFFFFFFF".Equals(sntno))
                        {
                            HITEND = true;
                            break;
                        }
                        string scom = send.Substring(j * 13 + 8, 1);
                        string len = send.Substring(j * 13 + 9, 4);
                        AtSTNData atstn = new AtSTNData();
                        // Trailing 'F' padding is removed, so "2001FFFF" becomes "2001". The
                        // four-character len is kept unchanged.
                        atstn._sntno = sntno.TrimEnd('F');
                        atstn._len = len;
                        // Kind digits other than 1, 2, 3, 5, 6, 7 and 8, such as "4", leave the
                        // record unstored.
                        switch (scom)
                        {
                            case "1":
                                AtStnMem._atstn_1_sl.Add(atstn);
                                break;
                            case "2":
                                AtStnMem._atstn_2_dtm.Add(atstn);
                                break;
                            case "3":
                                AtStnMem._atstn_3_vl.Add(atstn);
                                break;
                            case "5":
                                AtStnMem._atstn_5_ipt.Add(atstn);
                                break;
                            case "6":
                                AtStnMem._atstn_6_ps.Add(atstn);
                                break;
                            case "7":
                                AtStnMem._atstn_7_modem.Add(atstn);
                                break;
                            case "8":
                                AtStnMem._atstn_8_isdn.Add(atstn);
                                break;
                        }
                    }
                }
            }

            AtStnMem._iscashflag_1278 = true;
            AtStnMem._iscashflag_3 = true;
            AtStnMem._iscashflag_5 = true;
            AtStnMem._iscashflag_6 = true;

            return ret;
        }

        /// <summary>
        /// Chooses the reader for list 5 using the same version split as ReadSTN1278. From J on it
        /// runs the full ReadSTN1235678VerJ pass, which also refills the other six lists.
        /// </summary>
        private int ReadSTN5()
        {
            int ret = PIMConst.RETNOERR;
            if (NORREVO.OPProperties.CompareVersion("H") < 0)
            {
                ret = ReadSTN5VerG();
            }
            else if (0 <= NORREVO.OPProperties.CompareVersion("H") &&
                NORREVO.OPProperties.CompareVersion("J") < 0)
            {
                ret = ReadSTN5VerH();
            }
            else if (0 <= NORREVO.OPProperties.CompareVersion("J"))
            {
                ret = ReadSTN1235678VerJ();
            }
            return ret;
        }

        /// <summary>
        /// Sends "1001" for every index from 0 to 1535, 1536 commands in all, each formatted to
        /// four digits such as "0042". It keeps only replies of kind MULTI, stored through
        /// FilterLenData with an empty _len.
        /// </summary>
        private int ReadSTN5VerG()
        {
            int ret = PIMConst.RETNOERR;
            AtStnMem._atstn_5_ipt.Clear();

            CygnusDataMethod cyd;
            for (int i = 0; i <= 1535; i++) {
              cyd = new CygnusDataMethod();
              cyd.Add(
                  1,
                  new string[]
                      { "1001", i.ToString("d4") });
              _Parent.BusyMessage(
                  lng.MSG(46) + " " +
                  cyd.CMDStr + ">" + cyd.FDStr);
              ret = _Parent.PBXComm.MATtoSend(cyd);
              if (ret != PIMConst.RETNOERR) {
                return ret;
              }
              if (cyd.ErrCD == -1) {
                NORREVO.Common.StringCheck.DataKind lk =
                    NORREVO.Common.StringCheck.GetLenDataKind(cyd.SDStr);
                if (lk == NORREVO.Common.StringCheck.DataKind.MULTI) {
                  AtSTNData aa = new AtSTNData();
                  aa._sntno =
                      NORREVO.Common.StringCheck.FilterLenData(cyd.SDStr);
                  aa._len = "";
                  AtStnMem._atstn_5_ipt.Add(aa);
                }
              }
            }

            AtStnMem._iscashflag_5 = true;
            return ret;
        }

        /// <summary>
        /// Reads list 5 through an index map. The "FD03" replies for "0100" and "0101" are
        /// converted with HexToBin and joined, and "1001" is sent only for positions that hold '1'.
        /// Position i is the index, so if the joined string starts "0010", only index 2 is queried,
        /// as "0002".
        /// </summary>
        private int ReadSTN5VerH()
        {
            int ret = PIMConst.RETNOERR;
            AtStnMem._atstn_5_ipt.Clear();

            CygnusDataMethod cyd;
            StringBuilder sb = new StringBuilder();

            cyd = new CygnusDataMethod();
            cyd.Add(1, new string[] { "FD03", "0100" });
            _Parent.BusyMessage(lng.MSG(46) + " " + cyd.CMDStr + ">" + cyd.FDStr);
            ret = _Parent.PBXComm.MATtoSend(cyd);
            if (ret != PIMConst.RETNOERR)
            {
                return ret;
            }
            if (cyd.ErrCD == -1)
            {
                sb.Append(NORREVO.Common.PCProConvert.HexToBin(cyd.SDStr));
            }

            cyd = new CygnusDataMethod();
            cyd.Add(1, new string[] { "FD03", "0101" });
            _Parent.BusyMessage(lng.MSG(46) + " " + cyd.CMDStr + ">" + cyd.FDStr);
            ret = _Parent.PBXComm.MATtoSend(cyd);
            if (ret != PIMConst.RETNOERR)
            {
                return ret;
            }
            if (cyd.ErrCD == -1)
            {
                sb.Append(NORREVO.Common.PCProConvert.HexToBin(cyd.SDStr));
            }

            // The loop stops at index 1535 or at the end of the map, whichever comes first. An
            // empty map queries nothing, and the method still returns RETNOERR with the flag set.
            for (int i = 0; i <= 1535 && i < sb.Length; i++)
            {
                if ('1'.Equals(sb[i]))
                {
                    cyd = new CygnusDataMethod();
                    cyd.Add(1, new string[] { "1001", i.ToString("d4") });
                    _Parent.BusyMessage(lng.MSG(46) + " " + cyd.CMDStr + ">" + cyd.FDStr);
                    ret = _Parent.PBXComm.MATtoSend(cyd);
                    if (ret != PIMConst.RETNOERR)
                    {
                        return ret;
                    }
                    if (cyd.ErrCD == -1)
                    {
                        NORREVO.Common.StringCheck.DataKind lk = NORREVO.Common.StringCheck.GetLenDataKind(cyd.SDStr);
                        if (lk == NORREVO.Common.StringCheck.DataKind.MULTI)
                        {
                            AtSTNData aa = new AtSTNData();
                            aa._sntno = NORREVO.Common.StringCheck.FilterLenData(cyd.SDStr);
                            aa._len = "";
                            AtStnMem._atstn_5_ipt.Add(aa);
                        }
                    }
                }
            }

            AtStnMem._iscashflag_5 = true;
            return ret;
        }

        /// <summary>
        /// Chooses the reader for list 6 using the same version split. From J on it runs the full
        /// ReadSTN1235678VerJ pass.
        /// </summary>
        private int ReadSTN6()
        {
            int ret = PIMConst.RETNOERR;
            if (NORREVO.OPProperties.CompareVersion("H") < 0)
            {
                ret = ReadSTN6VerG();
            }
            else if (0 <= NORREVO.OPProperties.CompareVersion("H") &&
                NORREVO.OPProperties.CompareVersion("J") < 0)
            {
                ret = ReadSTN6VerH();
            }
            else if (0 <= NORREVO.OPProperties.CompareVersion("J"))
            {
                ret = ReadSTN1235678VerJ();
            }
            return ret;
        }

        /// <summary>
        /// Sends "1004" for indexes 0 to 511, formatted to three digits such as "007". Every
        /// answered reply is stored unchanged in list 6, with no kind check and no FilterLenData,
        /// unlike lists 1, 2, 5 and 8.
        /// </summary>
        private int ReadSTN6VerG()
        {
            int ret = PIMConst.RETNOERR;
            AtStnMem._atstn_6_ps.Clear();

            CygnusDataMethod cyd;
            for (int i = 0; i <= 511; i++) {
              cyd = new CygnusDataMethod();
              cyd.Add(
                  1,
                  new string[]
                      { "1004", i.ToString("d3") });
              _Parent.BusyMessage(
                  lng.MSG(46) + " " +
                  cyd.CMDStr + ">" + cyd.FDStr);
              ret = _Parent.PBXComm.MATtoSend(cyd);
              if (ret != PIMConst.RETNOERR) {
                return ret;
              }
              if (cyd.ErrCD == -1) {
                AtSTNData aa = new AtSTNData();
                aa._sntno = cyd.SDStr;
                aa._len = "";
                AtStnMem._atstn_6_ps.Add(aa);
              }
            }

            AtStnMem._iscashflag_6 = true;
            return ret;
        }

        /// <summary>
        /// Works like ReadSTN5VerH but sends one "FD03" request for "04" and uses the "1004"
        /// command. The map length is the only bound. Formatting with "d3" pads to three digits, so
        /// 7 becomes "007", while 1000 or more prints four digits.
        /// </summary>
        private int ReadSTN6VerH()
        {
            int ret = PIMConst.RETNOERR;
            AtStnMem._atstn_6_ps.Clear();

            CygnusDataMethod cyd;
            StringBuilder sb = new StringBuilder();

            cyd = new CygnusDataMethod();
            cyd.Add(1, new string[] { "FD03", "04" });
            _Parent.BusyMessage(lng.MSG(46) + " " + cyd.CMDStr + ">" + cyd.FDStr);
            ret = _Parent.PBXComm.MATtoSend(cyd);
            if (ret != PIMConst.RETNOERR)
            {
                return ret;
            }
            if (cyd.ErrCD == -1)
            {
                sb.Append(NORREVO.Common.PCProConvert.HexToBin(cyd.SDStr));
            }

            // Each '1' at position i triggers one query. A map of "0101" queries indexes 1 and 3,
            // as "001" and "003".
            for (int i = 0; i < sb.Length; i++)
            {
                if ('1'.Equals(sb[i]))
                {
                    cyd = new CygnusDataMethod();
                    cyd.Add(1, new string[] { "1004", i.ToString("d3") });
                    _Parent.BusyMessage(lng.MSG(46) + " " + cyd.CMDStr + ">" + cyd.FDStr);
                    ret = _Parent.PBXComm.MATtoSend(cyd);
                    if (ret != PIMConst.RETNOERR)
                    {
                        return ret;
                    }
                    if (cyd.ErrCD == -1)
                    {
                        AtSTNData aa = new AtSTNData();
                        aa._sntno = cyd.SDStr;
                        aa._len = "";
                        AtStnMem._atstn_6_ps.Add(aa);
                    }
                }
            }

            AtStnMem._iscashflag_6 = true;
            return ret;
        }

        /// <summary>
        /// Versions below H and versions from H up to J both use ReadSTN3VerGVerH. From J on the
        /// full pass runs.
        /// </summary>
        private int ReadSTN3()
        {
            int ret = PIMConst.RETNOERR;
            if (NORREVO.OPProperties.CompareVersion("H") < 0)
            {
                ret = ReadSTN3VerGVerH();
            }
            else if (0 <= NORREVO.OPProperties.CompareVersion("H") &&
                NORREVO.OPProperties.CompareVersion("J") < 0)
            {
                ret = ReadSTN3VerGVerH();
            }
            else if (0 <= NORREVO.OPProperties.CompareVersion("J"))
            {
                ret = ReadSTN1235678VerJ();
            }
            return ret;
        }

        /// <summary>
        /// Sends command "11" for indexes 0 to 999, formatted to four digits so 42 becomes "0042",
        /// which makes 1000 commands. Each answered reply is stored unchanged with an empty _len.
        /// </summary>
        private int ReadSTN3VerGVerH()
        {
            int ret = PIMConst.RETNOERR;
            AtStnMem._atstn_3_vl.Clear();

            CygnusDataMethod cyd;
            for (int i = 0; i <= 999; i++)
            {
                cyd = new CygnusDataMethod();
                cyd.Add(1, new string[] { "11", i.ToString("d4") });
                _Parent.BusyMessage(lng.MSG(46) + " " + cyd.CMDStr + ">" + cyd.FDStr);
                ret = _Parent.PBXComm.MATtoSend(cyd);
                if (ret != PIMConst.RETNOERR)
                {
                    return ret;
                }
                if (cyd.ErrCD == -1)
                {
                    AtSTNData aa = new AtSTNData();
                    aa._sntno = cyd.SDStr;
                    aa._len = "";
                    AtStnMem._atstn_3_vl.Add(aa);
                }
            }

            AtStnMem._iscashflag_3 = true;
            return ret;
        }

        private int MakeFDAtSTN(CygnusFormat cy, LISTREQUEST req)
        {
            // ret starts at 4100 and is reset to RETNOERR only inside a matching selector block.
            // An unknown selector such as "@STN4" therefore adds nothing and returns 4100.
            int ret = 4100;

            if ("".Equals(_Request.UniqueName))
            {
                PIMMemory.ATSTNMEMClear("");
                NORREVO.LogDiagnosing.Debug("PIM", "MakeFDAtSTN ATSTNMEMClear", new object[0]);
            }

            // "@STN7" and "@STN8" also go through ReadSTN1278, because lists 1, 2, 7 and 8 are
            // read together.
            if ("@STN".Equals(cy.FDStr) || "@STN1".Equals(cy.FDStr) ||
                "@STN2".Equals(cy.FDStr) || "@STN7".Equals(cy.FDStr) ||
                "@STN8".Equals(cy.FDStr))
            {
                ret = PIMConst.RETNOERR;
                if (!AtStnMem._iscashflag_1278)
                {
                    ret = ReadSTN1278();
                    if (ret != PIMConst.RETNOERR)
                    {
                        return ret;
                    }
                }
            }
            if ("@STN".Equals(cy.FDStr) || "@STN3".Equals(cy.FDStr))
            {
                ret = PIMConst.RETNOERR;
                if (!AtStnMem._iscashflag_3)
                {
                    ret = ReadSTN3();
                    if (ret != PIMConst.RETNOERR)
                    {
                        return ret;
                    }
                }
            }
            if ("@STN".Equals(cy.FDStr) || "@STN5".Equals(cy.FDStr))
            {
                ret = PIMConst.RETNOERR;
                if (!AtStnMem._iscashflag_5)
                {
                    ret = ReadSTN5();
                    if (ret != PIMConst.RETNOERR)
                    {
                        return ret;
                    }
                }
            }
            if ("@STN".Equals(cy.FDStr) || "@STN6".Equals(cy.FDStr))
            {
                ret = PIMConst.RETNOERR;
                if (!AtStnMem._iscashflag_6)
                {
                    ret = ReadSTN6();
                    if (ret != PIMConst.RETNOERR)
                    {
                        return ret;
                    }
                }
            }
            // This method does not sort. Entries follow whatever order the lists hold, which is
            // sorted if ListupAtStation ran on them after the last read. With "@STN" the lists are
            // added in order 1, 2, 3, 5, 6, 7, 8, and an empty list adds nothing.
            if ("@STN".Equals(cy.FDStr) || "@STN1".Equals(cy.FDStr))
            {
                foreach (AtSTNData aa in AtStnMem._atstn_1_sl)
                {
                    req.AddtoList((int)cy.MODE, cy.CMDStr, aa._sntno, cy.SDStr);
                }
            }
            if ("@STN".Equals(cy.FDStr) || "@STN2".Equals(cy.FDStr))
            {
                foreach (AtSTNData aa in AtStnMem._atstn_2_dtm)
                {
                    req.AddtoList((int)cy.MODE, cy.CMDStr, aa._sntno, cy.SDStr);
                }
            }
            if ("@STN".Equals(cy.FDStr) || "@STN3".Equals(cy.FDStr))
            {
                foreach (AtSTNData aa in AtStnMem._atstn_3_vl)
                {
                    req.AddtoList((int)cy.MODE, cy.CMDStr, aa._sntno, cy.SDStr);
                }
            }
            if ("@STN".Equals(cy.FDStr) || "@STN5".Equals(cy.FDStr))
            {
                foreach (AtSTNData aa in AtStnMem._atstn_5_ipt)
                {
                    req.AddtoList((int)cy.MODE, cy.CMDStr, aa._sntno, cy.SDStr);
                }
            }
            if ("@STN".Equals(cy.FDStr) || "@STN6".Equals(cy.FDStr))
            {
                foreach (AtSTNData aa in AtStnMem._atstn_6_ps)
                {
                    req.AddtoList((int)cy.MODE, cy.CMDStr, aa._sntno, cy.SDStr);
                }
            }
            if ("@STN".Equals(cy.FDStr) || "@STN7".Equals(cy.FDStr))
            {
                foreach (AtSTNData aa in AtStnMem._atstn_7_modem)
                {
                    req.AddtoList((int)cy.MODE, cy.CMDStr, aa._sntno, cy.SDStr);
                }
            }
            if ("@STN".Equals(cy.FDStr) || "@STN8".Equals(cy.FDStr))
            {
                foreach (AtSTNData aa in AtStnMem._atstn_8_isdn)
                {
                    req.AddtoList((int)cy.MODE, cy.CMDStr, aa._sntno, cy.SDStr);
                }
            }
            // ret is RETNOERR here whenever a selector matched. An unknown selector reaches this
            // line still holding 4100.
            return ret;
        }
    }
}

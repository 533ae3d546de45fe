/*
 * Answers extra memory commands by querying the exchange one key at a time through
 * _Parent.PBXComm.MATtoSend and posting result rows with AddRequest or mRequest.AddtoList.
 * ExtraMEMCmd drops the first character of the command and sends the rest to a station listing, a
 * station yes/no check, a trunk listing or a trunk yes/no check. Station work runs in a fixed
 * order: registered numbers into RegSM, kinds into RegSKM, mount positions into RegSMM, then live
 * status; the mount stage reads RegSKM and the status stages read RegSKM and RegStationMng. Trunk
 * work fills RegTM and the Trunk dictionaries in ReadRegTrunk, and the mount, card type and trunk
 * info stages read those in turn. All of these tables are class fields that each command clears
 * before it fills them, and a first field of "1" lets saved tables be loaded instead of queried.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Text.RegularExpressions;
using MAT.Cygnus;
using MAT.Application.Interface;
using NORREVO;

namespace MAT.Application
{
    public partial class CygnusMAT : IMATtoCMD
    {
        /// <summary>
        /// Looked up again on every read, keyed by the current _Request.UniqueName converted to a
        /// string, so it follows whichever request _Request holds at that moment rather than
        /// caching one result.
        /// </summary>
        private ATSTNMemory AtStnMem
        {
            get
            {
                //--- START #69 ADD 2011.01.20 ---
                return PIMMemory.ATSTNMEM(_Request.UniqueName.ToString());
                //--- END #69 ADD 2011.01.20 ---
            }
        }

        //--- START V2.1.0.0 ADD (#60)
        private int ExtraMEMCmd(CygnusFormat cy, string CMD)
        {
            int err_ret = PIMConst.RETNOERR;
            string get_type;

            // CMD must hold at least one character, because Substring(1) on an empty string throws
            // ArgumentOutOfRangeException.
            get_type = CMD.Substring(1);

            // The busy message and type are set once before any handler runs; the handlers then
            // replace the message with per-item progress text as they query.
            _Parent.BusyMessage(lng.MSG(13));
            _Parent.BusyType(99);
            switch (get_type)
            {
                case "BSL":
                    err_ret = BusyStationListUp(cy);
                    break;
                //--- START V2.5.0.B ADD(#83)
                case "BS":
                    err_ret = BusyStationEorN(cy);
                    break;
                //--- END V2.5.0.B
                case "BTL":
                    err_ret = BusyTrunkListUp(cy);
                    break;
                //--- START UPD(2010/11/25) TSM#36
                case "BT":
                    err_ret = BusyTrunkEorN(cy);
                    break;
                //--- END UPD(2010/11/25)
                default:
                    // An unknown sub-command returns 163 and posts the incoming fields back with
                    // MSGCode 163 and ED set to that code's message text.
                    CygnusFormat mcy = cy;
                    mcy.MSGCode = 163;
                    err_ret = 163;
                    mcy.ED = ConvErrMsg(163);
                    mRequest.AddtoList(mcy);        //#69 ADD 2011.01.20 Graceful Retry対応
                    break;

            }

            return (err_ret);
        }
        //---

        //--- START V2.1.0.0 ADD (#60)
        private int BusyStationListUp(CygnusFormat cy)
        {
            NORREVO.LogDiagnosing.Debug("BusyStationListUp", "START");

            CygnusFormat mcy = cy;
            int err_ret = PIMConst.RETNOERR;

            // Any FD other than empty or "1" is rejected with RETERR before any table is touched.
            if ((cy.FD.Length != 0) && (!"1".Equals(cy.FD)))
            {
                err_ret = PIMConst.RETERR;
                cy.CMD = cy.CMD;
                cy.FD = cy.FD;
                cy.SD = cy.SD;
                cy.ED = ConvErrMsg(err_ret);
                cy.MSGCode = err_ret;
                AddRequest(mcy);        //#69 ADD 2011.01.20 Graceful Retry対応
                return (err_ret);
            }

            // Clearing all four tables first keeps entries from an earlier command from mixing
            // into this one; the Load calls below then refill them from saved copies.
            RegSM.Clear();
            RegSKM.Clear();
            RegSMM.Clear();
            BusyStationList.Clear();

            bool isall = true;
            if (cy.FD.Length != 0)
            {
                NORREVO.LogDiagnosing.Debug("BusyStationListUp", "RegSM.Load");
                if (RegSM.Load())
                {
                    isall = false;
                }
            }
            else
            {
                // With an empty FD, Remove is called on all three tables so that nothing saved
                // earlier can be reused by a later "1" request until the fresh reads below save
                // new copies.
                RegSM.Remove();
                RegSKM.Remove();
                RegSMM.Remove();
            }

            // isall is true when FD was empty or RegSM.Load failed; only then is the station
            // number table read from the exchange.
            if (isall)
            {
                err_ret = ReadRegStation(mcy);
                if (err_ret != PIMConst.RETNOERR)
                {
                    mcy.CMD = cy.CMD;
                    mcy.FD = cy.FD;
                    mcy.SD = cy.SD;
                    mcy.ED = ConvErrMsg(err_ret);
                    mcy.MSGCode = err_ret;
                    AddRequest(mcy);        //#69 ADD 2011.01.20 Graceful Retry対応
                    return (err_ret);
                }
            }

            // The reuse decision is made separately for each table, so a request with FD "1" can
            // load RegSM but still re-query kinds if RegSKM.Load fails.
            isall = true;
            if (cy.FD.Length != 0)
            {
                NORREVO.LogDiagnosing.Debug("BusyStationListUp", "RegSKM.Load");
                if (RegSKM.Load())
                {
                    isall = false;
                }
            }
            if (isall)
            {
                err_ret = ReadRegStationKind(mcy);
                if (err_ret != PIMConst.RETNOERR)
                {
                    mcy.CMD = cy.CMD;
                    mcy.FD = cy.FD;
                    mcy.SD = cy.SD;
                    mcy.ED = ConvErrMsg(err_ret);
                    mcy.MSGCode = err_ret;
                    AddRequest(mcy);        //#69 ADD 2011.01.20 Graceful Retry対応
                    return (err_ret);
                }
            }

            isall = true;
            if (cy.FD.Length != 0)
            {
                NORREVO.LogDiagnosing.Debug("BusyStationListUp", "RegSMM.Load");
                if (RegSMM.Load())
                {
                    isall = false;
                }
            }
            if (isall)
            {
                // Mount positions are read only for keys already in RegSKM, so this stage has to
                // come after the kind stage.
                err_ret = ReadRegStationMount(mcy);
                if (err_ret != PIMConst.RETNOERR)
                {
                    mcy.CMD = cy.CMD;
                    mcy.FD = cy.FD;
                    mcy.SD = cy.SD;
                    mcy.ED = ConvErrMsg(err_ret);
                    mcy.MSGCode = err_ret;
                    AddRequest(mcy);        //#69 ADD 2011.01.20 Graceful Retry対応
                    return (err_ret);
                }
            }

            // Status is never loaded from a saved copy; it fills BusyStationList, which the row
            // loop below reads.
            err_ret = ReadStationStatus(mcy);
            if (err_ret != PIMConst.RETNOERR)
            {
                mcy.CMD = cy.CMD;
                mcy.FD = cy.FD;
                mcy.SD = cy.SD;
                mcy.ED = ConvErrMsg(err_ret);
                mcy.MSGCode = err_ret;
                AddRequest(mcy);        //#69 ADD 2011.01.20 Graceful Retry対応
                return (err_ret);
            }

            // RegSMM values are eight digits as written by ReadRegStationMount, for example
            // "00100412"; Substring(1,2) gives "01", Substring(4,2) gives "04" and Substring(6,2)
            // gives "12", the last two digits of each of the first two three-digit parts and the
            // final two-digit part.
            foreach (string stn in BusyStationList)
            {
                string mk = "";
                string KS = "";
                string YS = "";
                if (RegSMM.reg.RegDic.ContainsKey(stn))
                {
                    //--- START UPD(2010/08/20 TSM#23)
                    mk = RegSMM.reg.RegDic[stn].Substring(1, 2);
                    KS = RegSMM.reg.RegDic[stn].Substring(4, 2);
                    YS = RegSMM.reg.RegDic[stn].Substring(6, 2);
                    //--- END UPD(2010/08/20)
                }
                // A station missing from RegSKM or RegSMM still gets a row, with those parts
                // empty, so SD can be as short as "   ".
                string kind = "";
                if (RegSKM.reg.RegDic.ContainsKey(stn))
                {
                    kind = RegSKM.reg.RegDic[stn];
                }
                CygnusFormat work = new CygnusFormat();
                work.CMD = "ZBSL";
                work.FD = stn;
                // Example SD for kind "1" and the mount value above: "1 01 04 12".
                work.SD = kind + " " + mk + " " + KS + " " + YS;
                // MSGCode -1 marks a result row, the same value the yes/no methods use for their
                // success row.
                work.MSGCode = -1;
                mRequest.AddtoList(work);                   //#69 ADD 2011.01.20 Graceful Retry対応
            }

            return (err_ret);
        }

        /// <summary>
        /// Reads the station number table in two scans and saves RegSM only if both scans finish;
        /// any early return leaves the saved copy as it was. MATtoSend's own return value reports
        /// send failure and is passed back unchanged, while a reply's outcome comes in PCP.ErrCD,
        /// where -1 means a data reply.
        /// </summary>
        private int ReadRegStation(CygnusFormat mcy)
        {
            NORREVO.LogDiagnosing.Debug("ReadRegStation", "START");

            int err_ret = PIMConst.RETNOERR;

            RegSM.Clear();

            int errcnt = 0;
            // 0x10000 / 32 gives 2048 requests, keyed by j as four hex digits, "0000" up to
            // "07FF".
            for (int j = 0; j < (0x10000 / 32); j++)
            {
                _Parent.BusyMessage(MakeMsg.MakeStrings(lng.MSG(30), j.ToString("X4") + " "));

                CygnusDataMethod PCP = new CygnusDataMethod();
                PCP.Add(CygnusDataMethod.CYGINCRT, CygnusMAP.SEG8F54_STATUS_STATION_OF_EVERY32, j.ToString("X4"));

                err_ret = _Parent.PBXComm.MATtoSend(PCP);
                if (err_ret != PIMConst.RETNOERR)
                {
                    return (err_ret);
                }

                if (PCP.ErrCD == -1)
                {
                    // Any data reply resets the counter, so only 161 replies in an unbroken run
                    // count toward the limit below.
                    errcnt = 0;
                    string rDat = PCP.SDStr;
                    // Only a reply of two hex digits, a space and one or more hex digits is
                    // stored; the second group is added to RegSM, and other replies are skipped
                    // without error.
                    Regex r = new Regex(@"^([0-9A-F]{2}) ([0-9A-F]{1,})$");
                    Match m = r.Match(rDat);

                    if (m.Success)
                    {
                        RegSM.AddList(m.Groups[2].Value);
                    }
                }
                else if (PCP.ErrCD == 161)
                {
                    // After 100 consecutive 161 replies the first scan stops early, but the second
                    // scan below still runs; for example, if every key from "0100" onward answers
                    // 161, the loop ends at "0163".
                    errcnt++;
                    if (errcnt >= 100)
                    {
                        break;
                    }
                    continue;
                }
                else
                {
                    // Any reply error other than 161 aborts the whole read with RETERR, before
                    // RegSM is saved.
                    return (PIMConst.RETERR);
                }
            }

            // 0x4000 / 128 gives 128 requests, keyed "14" plus two hex digits, "1400" up to
            // "147F".
            for (int j = 0; j < (0x4000 / 128); j++)
            {
                _Parent.BusyMessage(MakeMsg.MakeStrings(lng.MSG(30), ("14" + j.ToString("X2") + " ")));

                CygnusDataMethod PCP = new CygnusDataMethod();
                PCP.Add(CygnusDataMethod.CYGINCRT, CygnusMAP.SEG8F54_STATUS_STATION_OF_EVERY32, ("14" + j.ToString("X2")));

                err_ret = _Parent.PBXComm.MATtoSend(PCP);
                if (err_ret != PIMConst.RETNOERR)
                {
                    return (err_ret);
                }

                if (PCP.ErrCD == -1)
                {
                    string rDat = PCP.SDStr;
                    // Replies here carry a third one-digit field; the entry is stored as
                    // "value,flag", which is why later stages split entries on the comma.
                    Regex r = new Regex(@"^([0-9A-F]{2}) ([0-9A-F]{1,}) ([0-9A-F]{1})$");
                    Match m = r.Match(rDat);

                    if (m.Success)
                    {
                        RegSM.AddList(m.Groups[2].Value + "," + m.Groups[3].Value);
                    }
                }
                else if (PCP.ErrCD != 161)
                {
                    // In this scan 161 replies are skipped with no counter and no early stop; any
                    // other reply error aborts with RETERR.
                    return (PIMConst.RETERR);

                }
            }

            RegSM.Save();

            return (err_ret);
        }

        /// <summary>
        /// Queries the kind of each entry in RegStationMng.reg.RegList and records the reply as
        /// RegSKM[reply FD] = reply SD. Unlike the other readers, any reply error, including 161,
        /// aborts with RETERR, and RegSKM is saved only when every entry succeeded.
        /// </summary>
        private int ReadRegStationKind(CygnusFormat mcy)
        {
            NORREVO.LogDiagnosing.Debug("ReadRegStationKind", "START");

            int err_ret = PIMConst.RETNOERR;

            RegSKM.Clear();

            foreach (string stn in RegStationMng.reg.RegList)
            {
                _Parent.BusyMessage(MakeMsg.MakeStrings(lng.MSG(30), (stn + " ")));

                // Entries holding a comma send only the part before it, so "1A2B,1" queries
                // "1A2B"; entries without a comma are sent whole.
                string[] regs = stn.Split(',');

                CygnusDataMethod PCP = new CygnusDataMethod();
                if (regs.Length == 1)
                {
                    PCP.Add(CygnusDataMethod.CYGINCRT, CygnusMAP.SEG8F55_STATUS_KIND_OF_STATION, stn);
                }
                else
                {
                    PCP.Add(CygnusDataMethod.CYGINCRT, CygnusMAP.SEG8F55_STATUS_KIND_OF_STATION, regs[0]);
                }
                err_ret = _Parent.PBXComm.MATtoSend(PCP);
                if (err_ret != PIMConst.RETNOERR)
                {
                    return (err_ret);
                }

                if (PCP.ErrCD == -1)
                {
                    string rFD = PCP.FDStr;
                    string rDat = PCP.SDStr;

                    RegSKM.AddList(rFD, rDat);
                }
                else
                {
                    return (PIMConst.RETERR);
                }
            }

            RegSKM.Save();

            return (err_ret);
        }

        /// <summary>
        /// Reads mount positions only for kinds "1", "2" and "8" in RegSKM; kind "8" keys send the
        /// part before any comma, and all other kinds are skipped without a query. A 161 reply is
        /// skipped, any other reply error aborts, and RegSMM is saved only at the end.
        /// </summary>
        private int ReadRegStationMount(CygnusFormat mcy)
        {
            int err_ret = PIMConst.RETNOERR;

            RegSMM.Clear();

            foreach (string stn in RegSKM.reg.RegDic.Keys)
            {
                _Parent.BusyMessage(MakeMsg.MakeStrings(lng.MSG(30), (stn + " ")));
                CygnusDataMethod PCP = new CygnusDataMethod();

                if ("1".Equals(RegSKM.reg.RegDic[stn]) || "2".Equals(RegSKM.reg.RegDic[stn]))
                {
                    PCP.Add(CygnusDataMethod.CYGINCRT, CygnusMAP.SEG8F5B_MOUNT_OF_BS, stn);
                }
                else if ("8".Equals(RegSKM.reg.RegDic[stn]))
                {
                    string[] regs = stn.Split(',');
                    PCP.Add(CygnusDataMethod.CYGINCRT, CygnusMAP.SEG8F5B_MOUNT_OF_BS, regs[0]);
                }
                else
                {
                    continue;
                }

                err_ret = _Parent.PBXComm.MATtoSend(PCP);
                if (err_ret != PIMConst.RETNOERR)
                {
                    return (err_ret);
                }

                if (PCP.ErrCD == -1)
                {
                    string rFD = PCP.FDStr;
                    string rDat = PCP.SDStr;

                    // The reply must start with three digits, three digits and two digits
                    // separated by spaces; extra text after that is allowed because the pattern
                    // has no end anchor.
                    Regex r = new Regex(@"^([0-9]{3}) ([0-9]{3}) ([0-9]{2})");
                    Match m = r.Match(rDat);
                    // Only replies whose second field is 17 or less are stored. Each field is
                    // raised by one and padded, so "002 005 07" becomes 3, 6 and 8 and is stored
                    // as "00300608".
                    if (m.Success && (Convert.ToInt32(m.Groups[2].Value) <= 17))
                    {
                        int mk = Convert.ToInt32(m.Groups[1].Value) + 1;
                        int KS = Convert.ToInt32(m.Groups[2].Value) + 1;
                        int YS = Convert.ToInt32(m.Groups[3].Value) + 1;
                        RegSMM.AddList(rFD, String.Format("{0:d3}{1:d3}{2:d2}", mk, KS, YS));
                    }
                }
                else if (PCP.ErrCD != 161)
                {
                    return (PIMConst.RETERR);
                }
            }

            RegSMM.Save();

            return (err_ret);
        }

        /// <summary>
        /// Fills BusyStationList from live status for each entry in RegStationMng.reg.RegList. The
        /// number before any comma must be a key in RegSKM, because the dictionary indexer throws
        /// KeyNotFoundException for a missing key. Kind "8" entries go through the two-query path
        /// below; kind "3" is skipped and all others use a single query.
        /// </summary>
        private int ReadStationStatus(CygnusFormat mcy)
        {
            int err_ret = PIMConst.RETNOERR;

            //---
            foreach (string stn in RegStationMng.reg.RegList)
            {
                _Parent.BusyMessage(MakeMsg.MakeStrings(lng.MSG(30), (stn + " ")));

                string[] regs = stn.Split(',');

                if ("8".Equals(RegSKM.reg.RegDic[regs[0]]))
                {
                    // 予備子機
                    for (int j = 0; j < 2; j++)
                    {
                        CygnusDataMethod PCP = new CygnusDataMethod();
                        if (j == 0)
                        {
                            PCP.Add(CygnusDataMethod.CYGINCRT, CygnusMAP.SEG8F50_STATUS_BS_OF_EVERY_1EXTENSION, ("0EF" + stn));
                        }
                        else
                        {
                            PCP.Add(CygnusDataMethod.CYGINCRT, CygnusMAP.SEG8F50_STATUS_BS_OF_EVERY_1EXTENSION, ("1EF" + stn));
                        }

                        err_ret = _Parent.PBXComm.MATtoSend(PCP);
                        if (err_ret != PIMConst.RETNOERR)
                        {
                            return (err_ret);
                        }

                        if (PCP.ErrCD == -1)
                        {
                            string rDat = PCP.SDStr;
                            // The status is read from characters 9 and 10 of the reply, so a data
                            // reply shorter than 11 characters makes Substring throw.
                            string rStatus = rDat.Substring(9, 2);
                            if ("FF".Equals(rStatus))
                            {
                                continue;
                            }
                            if ("01".Equals(rStatus) || BusyStationList.Contains(stn))
                            {
                                break;
                            }
                            // The full entry string, such as "1A2B,1", is added here, while the
                            // other branch below adds only the number before the comma.
                            BusyStationList.Add(stn);     // 使用中
                            break;
                        }
                        else if (PCP.ErrCD != 161)
                        {
                            return (PIMConst.RETERR);
                        }
                    }
                }
                else
                {
                    // 親機
                    CygnusDataMethod PCP = new CygnusDataMethod();
                    // Kinds "2" and "5" are queried with "F" in front of the number; kind "3" gets
                    // no query and is never listed as busy.
                    if ("2".Equals(RegSKM.reg.RegDic[regs[0]]) || "5".Equals(RegSKM.reg.RegDic[regs[0]]))
                    {
                        PCP.Add(CygnusDataMethod.CYGINCRT, CygnusMAP.SEG8F56_STATUS_EXTENSION_OF_MACHINE_BS, ("F" + regs[0]));
                    }
                    else if ("3".Equals(RegSKM.reg.RegDic[regs[0]]))
                    {
                        continue;
                    }
                    else
                    {
                        PCP.Add(CygnusDataMethod.CYGINCRT, CygnusMAP.SEG8F56_STATUS_EXTENSION_OF_MACHINE_BS, regs[0]);
                    }
                    err_ret = _Parent.PBXComm.MATtoSend(PCP);
                    if (err_ret != PIMConst.RETNOERR)
                    {
                        return (err_ret);
                    }

                    if (PCP.ErrCD == -1)
                    {
                        string rDat = PCP.SDStr;

                        Regex r = new Regex(@"^([0-9A-F]{2}) ([0-9A-F]{4}) ");
                        Match m = r.Match(rDat);

                        if (m.Success)
                        {
                            // A first field of "01" means not busy; any other value that matches
                            // the pattern adds the number once, and a reply that does not match is
                            // ignored.
                            if ("01".Equals((m.Groups[1].Value.ToUpper())) || BusyStationList.Contains(regs[0]))
                            {
                                continue;
                            }
                            BusyStationList.Add(regs[0]);     // 使用中
                        }
                    }
                    else if (PCP.ErrCD != 161)
                    {
                        return (PIMConst.RETERR);
                    }
                }
            }

            return (err_ret);
        }

        /// <summary>
        /// Same FD rule and table stages as BusyStationListUp, but it ends with a yes/no check
        /// instead of a list: one row with the incoming CMD and FD, SD "1" if any station is busy
        /// or "0" if none is, and MSGCode -1. A failure at any stage posts an error row instead and
        /// returns its code.
        /// </summary>
        private int BusyStationEorN(CygnusFormat cy)
        {
            NORREVO.LogDiagnosing.Debug("BusyStationEorN", "START");

            CygnusFormat mcy = cy;
            int err_ret = PIMConst.RETNOERR;

            if ((cy.FD.Length != 0) && (!"1".Equals(cy.FD)))
            {
                err_ret = PIMConst.RETERR;
                mcy.CMD = cy.CMD;
                mcy.FD = cy.FD;
                mcy.SD = cy.SD;
                mcy.ED = ConvErrMsg(err_ret);
                mcy.MSGCode = err_ret;
                AddRequest(mcy);        //#69 ADD 2011.01.20 Graceful Retry対応
                return (err_ret);
            }

            bool isall = true;
            RegSM.Clear();
            RegSKM.Clear();
            RegSMM.Clear();
            BusyStationList.Clear();

            if (cy.FD.Length != 0)
            {
                NORREVO.LogDiagnosing.Debug("BusyStationEorN", "RegSM.Load");
                if (RegSM.Load())
                {
                    isall = false;
                }
            }
            else
            {
                RegSM.Remove();
                RegSKM.Remove();
                RegSMM.Remove();
            }

            if (isall)
            {
                err_ret = ReadRegStation(mcy);
                if (err_ret != PIMConst.RETNOERR)
                {
                    mcy.CMD = cy.CMD;
                    mcy.FD = cy.FD;
                    mcy.SD = cy.SD;
                    mcy.ED = ConvErrMsg(err_ret);
                    mcy.MSGCode = err_ret;
                    AddRequest(mcy);        //#69 ADD 2011.01.20 Graceful Retry対応
                    return (err_ret);
                }
            }

            isall = true;
            if (cy.FD.Length != 0)
            {
                NORREVO.LogDiagnosing.Debug("BusyStationListUp", "RegSKM.Load");
                if (RegSKM.Load())
                {
                    isall = false;
                }
            }
            if (isall)
            {
                err_ret = ReadRegStationKind(mcy);
                if (err_ret != PIMConst.RETNOERR)
                {
                    mcy.CMD = cy.CMD;
                    mcy.FD = cy.FD;
                    mcy.SD = cy.SD;
                    mcy.ED = ConvErrMsg(err_ret);
                    mcy.MSGCode = err_ret;
                    AddRequest(mcy);        //#69 ADD 2011.01.20 Graceful Retry対応
                    return (err_ret);
                }
            }

            isall = true;
            if (cy.FD.Length != 0)
            {
                NORREVO.LogDiagnosing.Debug("BusyStationListUp", "RegSMM.Load");
                if (RegSMM.Load())
                {
                    isall = false;
                }
            }
            if (isall)
            {
                err_ret = ReadRegStationMount(mcy);
                if (err_ret != PIMConst.RETNOERR)
                {
                    mcy.CMD = cy.CMD;
                    mcy.FD = cy.FD;
                    mcy.SD = cy.SD;
                    mcy.ED = ConvErrMsg(err_ret);
                    mcy.MSGCode = err_ret;
                    AddRequest(mcy);        //#69 ADD 2011.01.20 Graceful Retry対応
                    return (err_ret);
                }
            }

            //--- START V2.4.0.0 ADD(#74)
            bool isexist = false;

            err_ret = ReadStationStatusEorN(mcy, ref isexist);
            if (err_ret != PIMConst.RETNOERR)
            {
                mcy.CMD = cy.CMD;
                mcy.FD = cy.FD;
                mcy.SD = cy.SD;
                mcy.ED = ConvErrMsg(err_ret);
                mcy.MSGCode = err_ret;
                AddRequest(mcy);        //#69 ADD 2011.01.20 Graceful Retry対応
                return (err_ret);
            }

            mcy.CMD = cy.CMD;
            mcy.FD = cy.FD;
            if (isexist)
            {
                mcy.SD = "1";
            }
            else
            {
                mcy.SD = "0";
            }
            mcy.MSGCode = (-1);
            AddRequest(mcy);            //#69 ADD 2011.01.20 Graceful Retry対応

            return (err_ret);
        }

        /// <summary>
        /// Sends the same queries as ReadStationStatus and applies the same rules for "FF", "01"
        /// and 161, but returns at the first busy station with isFound set to true and never
        /// touches BusyStationList. It needs the same RegSKM keys as ReadStationStatus, or the
        /// indexer throws.
        /// </summary>
        private int ReadStationStatusEorN(CygnusFormat mcy, ref bool isFound)
        {
            NORREVO.LogDiagnosing.Debug("ReadStationStatusEorN", "START Count = {0}", RegStationMng.reg.RegList.Count);

            int err_ret = PIMConst.RETNOERR;

            foreach (string stn in RegStationMng.reg.RegList)
            {
                _Parent.BusyMessage(MakeMsg.MakeStrings(lng.MSG(30), (stn + " ")));

                string[] regs = stn.Split(',');

                if ("8".Equals(RegSKM.reg.RegDic[regs[0]]))
                {
                    // 予備子機
                    for (int j = 0; j < 2; j++)
                    {
                        CygnusDataMethod PCP = new CygnusDataMethod();
                        if (j == 0)
                        {
                            PCP.Add(CygnusDataMethod.CYGINCRT, CygnusMAP.SEG8F50_STATUS_BS_OF_EVERY_1EXTENSION, ("0EF" + stn));
                        }
                        else
                        {
                            PCP.Add(CygnusDataMethod.CYGINCRT, CygnusMAP.SEG8F50_STATUS_BS_OF_EVERY_1EXTENSION, ("1EF" + stn));
                        }

                        err_ret = _Parent.PBXComm.MATtoSend(PCP);      //#69 ADD 2011.01.20 Graceful Retry対応
                        if (err_ret != PIMConst.RETNOERR)
                        {
                            return (err_ret);
                        }

                        if (PCP.ErrCD == -1)
                        {
                            string rDat = PCP.SDStr;
                            string rStatus = rDat.Substring(9, 2);
                            if ("FF".Equals(rStatus))
                            {
                                continue;
                            }
                            if ("01".Equals(rStatus))
                            {
                                break;
                            }
                            // The first kind "8" status other than "FF" or "01" ends the search
                            // for all remaining entries, not just this one.
                            isFound = true;
                            return (err_ret);
                        }
                        else if (PCP.ErrCD != 161)
                        {
                            return (PIMConst.RETERR);     //--- V2.6.0.0 CHG ---
                        }
                    }
                }
                else
                {
                    // 親機
                    CygnusDataMethod PCP = new CygnusDataMethod();
                    if ("2".Equals(RegSKM.reg.RegDic[regs[0]]) || "5".Equals(RegSKM.reg.RegDic[regs[0]]))
                    {
                        PCP.Add(CygnusDataMethod.CYGINCRT, CygnusMAP.SEG8F56_STATUS_EXTENSION_OF_MACHINE_BS, ("F" + regs[0]));
                    }
                    else if ("3".Equals(RegSKM.reg.RegDic[regs[0]]))
                    {
                        continue;
                    }
                    else
                    {
                        PCP.Add(CygnusDataMethod.CYGINCRT, CygnusMAP.SEG8F56_STATUS_EXTENSION_OF_MACHINE_BS, regs[0]);
                    }
                    err_ret = _Parent.PBXComm.MATtoSend(PCP);       //#69 ADD 2011.01.20 Graceful Retry対応
                    if (err_ret != PIMConst.RETNOERR)
                    {
                        return (err_ret);
                    }

                    if (PCP.ErrCD == -1)
                    {
                        string rDat = PCP.SDStr;

                        Regex r = new Regex(@"^([0-9A-F]{2}) ([0-9A-F]{4}) ");
                        Match m = r.Match(rDat);

                        if (m.Success)
                        {
                            // For the other kinds a first field of "01" means not busy and moves
                            // on to the next entry; any other matched value counts as found.
                            if ("01".Equals(m.Groups[1].Value))
                            {
                                continue;
                            }
                            isFound = true;
                            return (err_ret);
                        }
                    }
                    else if (PCP.ErrCD != 161)
                    {
                        return (PIMConst.RETERR);     //--- V2.6.0.0 CHG ---
                    }
                }
            }

            return (err_ret);
        }
        
        //---
        private int BusyTrunkListUp(CygnusFormat cy)
        {
            CygnusFormat mcy = cy;
            int err_ret = PIMConst.RETNOERR;

            if ((cy.FD.Length != 0) && (!"1".Equals(cy.FD)))
            {
                err_ret = PIMConst.RETERR;
                mcy.CMD = cy.CMD;
                mcy.FD = cy.FD;
                mcy.SD = cy.SD;
                mcy.ED = ConvErrMsg(err_ret);
                mcy.MSGCode = err_ret;
                AddRequest(mcy);        //#69 ADD 2011.01.20 Graceful Retry対応
                return (err_ret);
            }

            // All seven trunk tables are cleared so that values from an earlier command cannot
            // appear in this one's rows.
            RegTM.Clear();
            TrunkCardType.Clear();
            TrunkMount.Clear();
            TrunkEN.Clear();
            TrunkHOSOKU.Clear();
            TrunkTInf.Clear();
            BusyTrunkList.Clear();

            bool isall = true;
            if (cy.FD.Length != 0)
            {
                if (RegTM.Load())
                {
                    isall = false;
                }
            }
            else
            {
                // With an empty FD, RegTM.Remove is called so the saved list is not reused, and
                // ReadRegTrunk below saves a fresh one.
                RegTM.Remove();
            }
            bool  isexist = false;

            // Unlike the station tables, the trunk status read always runs; isall only decides
            // whether every key is queried or just the listed ones.
            err_ret = ReadRegTrunk(mcy, isall, ref isexist);

            if (err_ret != PIMConst.RETNOERR)
            {
                mcy.CMDStr = cy.CMDStr;
                mcy.FDStr = cy.FDStr;
                mcy.SDStr = cy.SDStr;
                mcy.EDStr = ConvErrMsg(err_ret);
                mcy.MSGCode = err_ret;
                AddRequest(mcy);        //#69 ADD 2011.01.20 Graceful Retry対応
                return (err_ret);
            }

            err_ret = ReadRegTrunkMount(mcy);
            if (err_ret != PIMConst.RETNOERR)
            {
                mcy.CMDStr = cy.CMDStr;
                mcy.FDStr = cy.FDStr;
                mcy.SDStr = cy.SDStr;
                mcy.EDStr = ConvErrMsg(err_ret);
                mcy.MSGCode = err_ret;
                AddRequest(mcy);        //#69 ADD 2011.01.20 Graceful Retry対応
                return (err_ret);
            }
            // Card types for trunks whose mount field is 17 or less come from this stage; types
            // for SIP and IP ranges were already set in the mount stage.
            err_ret = ReadRegTrunkCardType(mcy);
            if (err_ret != PIMConst.RETNOERR)
            {
                NORREVO.LogDiagnosing.Debug("ReadRegTrunkCardType", "ERROR - err_ret = {0}", ConvErrMsg(err_ret));
                mcy.CMD = cy.CMD;
                mcy.FD = cy.FD;
                mcy.SD = cy.SD;
                mcy.ED = ConvErrMsg(err_ret);
                mcy.MSGCode = err_ret;
                AddRequest(mcy);        //#69 ADD 2011.01.20 Graceful Retry対応
                return (err_ret);
            }
            NORREVO.LogDiagnosing.Debug("ReadRegTrunkCardType", "END");

            err_ret = ReadRegTrunkInf(mcy);
            if (err_ret != PIMConst.RETNOERR)
            {
                mcy.CMDStr = cy.CMDStr;
                mcy.FDStr = cy.FDStr;
                mcy.SDStr = cy.SDStr;
                mcy.EDStr = ConvErrMsg(err_ret);
                mcy.MSGCode = err_ret;
                AddRequest(mcy);        //#69 ADD 2011.01.20 Graceful Retry対応
                return (err_ret);
            }

            foreach (string stn in BusyTrunkList)
            {
                string tp = "";
                string mk = "";
                string KS = "";
                string YS = "";
                string hs = "";
                string ts = "";

                if (TrunkCardType.dic.ContainsKey(stn))
                {
                    tp = TrunkCardType.dic[stn];
                }
                if (TrunkMount.dic.ContainsKey(stn))
                {
                    // TrunkMount values use the same eight-digit layout as station mounts, so
                    // "00300608" yields "03", "06" and "08".
                    mk = TrunkMount.dic[stn].Substring(1, 2);
                    KS = TrunkMount.dic[stn].Substring(4, 2);
                    YS = TrunkMount.dic[stn].Substring(6, 2);
                }
                if (TrunkHOSOKU.dic.ContainsKey(stn))
                {
                    hs = TrunkHOSOKU.dic[stn];
                }
                if (TrunkTInf.dic.ContainsKey(stn))
                {
                    ts = TrunkTInf.dic[stn];
                }
                CygnusFormat work = new CygnusFormat();
                work.CMD = "ZBTL";       //#69 ADD 2011.01.20 Graceful Retry対応
                // Row FD drops the leading "D" of the key, so trunk "D005" is reported as "005".
                work.FD = stn.Substring(1);
                // SD holds six space-separated parts, any of which can be empty; for example
                // "SIPTRUNK" with no mount, a 4-hex value and no info gives "SIPTRUNK    8005
                // 005".
                work.SD = tp + " " + mk + " " + KS + " " + YS + " " + hs + " " + ts;
                work.MSGCode = -1;
                mRequest.AddtoList(work);                   //#69 ADD 2011.01.20 Graceful Retry対応
            }

            return (err_ret);
        }
        //---
        private int ReadRegTrunk(CygnusFormat mcy, bool isall, ref bool isFound)
        {
            NORREVO.LogDiagnosing.Debug("ReadRegTrunk", "START");      //#69 ADD 2011.01.20 Graceful Retry対応
            int err_ret = PIMConst.RETNOERR;

            isFound = false;
            for (int j = 0; j < 0x0200; j++)
            {
                // Progress text is the total 512 and the current position, such as "512%1" on the
                // first key.
                _Parent.BusyMessage(MakeMsg.MakeStrings(lng.MSG(2), (512 + "%" + (j + 1))));

                // When isall is false, keys missing from RegTrunkMng.reg.RegList are skipped
                // without a query, so they add nothing to RegTM or any other table.
                if ((isall) || (RegTrunkMng.reg.RegList.Contains("D" + j.ToString("d3"))))
                {
                    CygnusDataMethod PCP = new CygnusDataMethod();
                    PCP.Add(CygnusDataMethod.CYGINCRT, CygnusMAP.SEG8F56_STATUS_EXTENSION_OF_MACHINE_BS, "D" + j.ToString("d3"));

                    err_ret = _Parent.PBXComm.MATtoSend(PCP);       //#69 ADD 2011.01.20 Graceful Retry対応
                    if (err_ret != PIMConst.RETNOERR)
                    {
                        return (err_ret);
                    }

                    if (PCP.ErrCD == -1)
                    {
                        string rFD = PCP.FDStr;
                        string rDat = PCP.SDStr;

                        RegTM.AddList(rFD);

                        Regex r = new Regex(@"^([0-9A-F]{2}) ([0-9A-F]{4}) ");
                        Match m = r.Match(rDat);
                        
                        if (m.Success)
                        {
                            // A first field of "FF" marks an idle trunk; any other matched value
                            // counts as busy, and replies that do not match the pattern are
                            // ignored.
                            if ("FF".Equals((m.Groups[1].Value.ToUpper())))
                            {
                                continue;
                            }
                            isFound = true;
                            if (!BusyTrunkList.Contains(rFD))
                            {
                                BusyTrunkList.Add(rFD);
                            }
                            // The second field, four hex digits, is stored as-is for the row; it
                            // is also parsed as hex below to decide where further details come
                            // from.
                            TrunkHOSOKU.AddList(rFD, m.Groups[2].Value);

                            UInt32 tmp = (UInt32)(Convert.ToInt32(m.Groups[2].Value, 16));
                            // Values 0000–0FFF, 1400–17FF and E000–EFFF are kept in TrunkEN,
                            // mapping the value back to its trunk, so ReadRegTrunkInf can query
                            // them later. For example, value "0123" from trunk "D007" gives
                            // TrunkEN["0123"] = "D007".
                            if (((0x0000 <= tmp) && (tmp <= 0x0FFF)) ||
                                ((0xE000 <= tmp) && (tmp <= 0xEFFF)) ||
                                ((0x1400 <= tmp) && (tmp <= 0x17FF)))
                            {
                                TrunkEN.AddList(m.Groups[2].Value, rFD);
                            }
                            else if (((0x8000 <= tmp) && (tmp <= 0x83FF)) ||
                                ((0x1000 <= tmp) && (tmp <= 0x13FF)))
                            {
                                // Values 8000–83FF and 1000–13FF keep their low ten bits as three
                                // decimal digits: "8005" gives 5 and is stored as "005", while
                                // "1203" gives 0x203 = 515 and is stored as "515". Values in no
                                // listed range, such as "9000", appear only in TrunkHOSOKU.
                                TrunkTInf.AddList(rFD, String.Format("{0:D3}", (tmp & 0x3ff)));
                            }
                        }
                    }
                    else if (PCP.ErrCD != 161)
                    {
                        return (PIMConst.RETERR);
                    }

                }
            }

            RegTM.Save();

            return (err_ret);

        }

        /// <summary>
        /// Reads the mount position of each busy trunk and sorts each reply by its second field. A
        /// value of 17 or less stores the raised eight-digit mount in TrunkMount; 24–27 sets the
        /// card type to "SIPTRUNK"; 32–47 sets it to "IPTRUNK"; other values such as 20 or 30
        /// record nothing. A 161 reply is skipped, and any other reply error aborts.
        /// </summary>
        private int ReadRegTrunkMount(CygnusFormat mcy)
        {
            NORREVO.LogDiagnosing.Debug("ReadRegTrunkMount", "START - BusyTrunk = {0}", BusyTrunkList.Count); //#69 ADD 2011.01.20 Graceful Retry対応
            int err_ret = PIMConst.RETNOERR;

            int Progress = 0;
            foreach (string stn in BusyTrunkList)
            {
                // Progress shows the total and a running count that is raised before it is shown,
                // so the first item reads "n%1".
                _Parent.BusyMessage(MakeMsg.MakeStrings(lng.MSG(2), (BusyTrunkList.Count + "%" + (++Progress))));   //Add 2011/06/21
                CygnusDataMethod PCP = new CygnusDataMethod();
                PCP.Add(CygnusDataMethod.CYGINCRT, CygnusMAP.SEG8F5B_MOUNT_OF_BS, stn);

                err_ret = _Parent.PBXComm.MATtoSend(PCP);       //#69 ADD 2011.01.20 Graceful Retry対応
                if (err_ret != PIMConst.RETNOERR)
                {
                    return (err_ret);
                }

                if (PCP.ErrCD == -1)
                {
                    string rFD = PCP.FDStr;
                    string rDat = PCP.SDStr;
                    
                    Regex r = new Regex(@"^([0-9]{3}) ([0-9]{3}) ([0-9]{2})");
                    Match m = r.Match(rDat);
                    if (m.Success)
                    {
                        if (Convert.ToInt32(m.Groups[2].Value) <= 17)
                        {
                            // Each field is raised by one before storing, so "000 003 11" is
                            // stored as "00100412".
                            int mk = Convert.ToInt32(m.Groups[1].Value) + 1;
                            int KS = Convert.ToInt32(m.Groups[2].Value) + 1;
                            int YS = Convert.ToInt32(m.Groups[3].Value) + 1;
                            TrunkMount.AddList(rFD, String.Format("{0:d3}{1:d3}{2:d2}", mk, KS, YS));
                        }
                        else if ((24 <= Convert.ToInt32(m.Groups[2].Value)) && (Convert.ToInt32(m.Groups[2].Value) <= 27))
                        {
                            TrunkCardType.AddList(rFD, "SIPTRUNK");
                        }
                        else if ((32 <= Convert.ToInt32(m.Groups[2].Value)) && (Convert.ToInt32(m.Groups[2].Value) <= 47))
                        {
                            TrunkCardType.AddList(rFD, "IPTRUNK");
                        }
                    }
                }
                else if (PCP.ErrCD != 161)
                {
                    return (PIMConst.RETERR);
                }
            }

            return (err_ret);
        }

        /// <summary>
        /// Queries request "050" for each trunk in TrunkMount and stores the reply SD as its card
        /// type. The key is built from two digits of each of the first two mount parts: "00300608"
        /// gives "03" plus "06", so the key is "0306". A 161 reply leaves the trunk without a type,
        /// and any other reply error aborts.
        /// </summary>
        private int ReadRegTrunkCardType(CygnusFormat mcy)
        {
            NORREVO.LogDiagnosing.Debug("ReadRegTrunkCardType", "START - TrunkMount = {0}", TrunkMount.dic.Count); //#69 ADD 2011.01.20 Graceful Retry対応
            int err_ret = PIMConst.RETNOERR;

            int Progress = 0;
            foreach (string stn in TrunkMount.dic.Keys)
            {
                _Parent.BusyMessage(MakeMsg.MakeStrings(lng.MSG(2), (TrunkMount.dic.Count   + "%" + (++Progress))));   //Add 2011/06/21
                string regDat = TrunkMount.dic[stn];
                CygnusDataMethod PCP = new CygnusDataMethod();
                PCP.Add(CygnusDataMethod.CYGINCRT, "050", (regDat.Substring(1, 2) + regDat.Substring(4, 2)));

                err_ret = _Parent.PBXComm.MATtoSend(PCP);       //#69 ADD 2011.01.20 Graceful Retry対応
                if (err_ret != PIMConst.RETNOERR)
                {
                    return (err_ret);
                }

                if (PCP.ErrCD == -1)
                {
                    string rDat = PCP.SDStr;
                    TrunkCardType.AddList(stn, rDat);
                }
                else if (PCP.ErrCD != 161)
                {
                    return (PIMConst.RETERR);
                }
            }

            return (err_ret);
        }

        /// <summary>
        /// Queries each value held in TrunkEN and stores the reply's second field in TrunkTInf
        /// under the trunk that produced the value. The reply FD is used to look the trunk up, so a
        /// reply whose FD is not a TrunkEN key is ignored. Any reply error, including 161, aborts
        /// with RETERR.
        /// </summary>
        private int ReadRegTrunkInf(CygnusFormat mcy)
        {
            NORREVO.LogDiagnosing.Debug("ReadRegTrunkInf", "START - TrunkEN = {0}", TrunkEN.dic.Count); //#69 ADD 2011.01.20 Graceful Retry対応
            int err_ret = PIMConst.RETNOERR;

            int Progress = 0;
            foreach (string stn in TrunkEN.dic.Keys)
            {
                _Parent.BusyMessage(MakeMsg.MakeStrings(lng.MSG(2), (TrunkEN.dic.Count  + "%" + (++Progress))));    //Add 2011/06/21
                CygnusDataMethod PCP = new CygnusDataMethod();
                PCP.Add(CygnusDataMethod.CYGINCRT, CygnusMAP.SEG8F54_STATUS_STATION_OF_EVERY32, stn);

                err_ret = _Parent.PBXComm.MATtoSend(PCP);       //#69 ADD 2011.01.20 Graceful Retry対応
                if (err_ret != PIMConst.RETNOERR)
                {
                    return (err_ret);
                }

                if (PCP.ErrCD == -1)
                {
                    string rFD = PCP.FDStr;
                    string rDat = PCP.SDStr;

                    // The reply must be two hex digits, a space and one or more hex digits; for
                    // example, "00 1A2B" stores "1A2B" as the trunk info.
                    Regex r = new Regex(@"^([0-9A-F]{2}) ([0-9A-F]{1,})$");
                    Match m = r.Match(rDat);

                    if (m.Success)
                    {
                        if (TrunkEN.dic.ContainsKey(rFD))
                        {
                            TrunkTInf.AddList(TrunkEN.dic[rFD], m.Groups[2].Value);
                        }
                    }
                }
                else
                {
                    return (PIMConst.RETERR);
                }
            }

            return (err_ret);
        }

        #region Added 2010/11/25(TSM36)
        /// <summary>
        /// Answers whether any trunk is busy: one row with the incoming CMD and FD, SD "1" or "0",
        /// and MSGCode -1. It runs only ReadRegTrunk, which still queries every selected key rather
        /// than stopping at the first busy one, and it fills the trunk tables and RegTM as a side
        /// effect.
        /// </summary>
        private int BusyTrunkEorN(CygnusFormat cy)
        {
            CygnusFormat mcy = cy;
            int err_ret = PIMConst.RETNOERR;

            if ((cy.FD.Length != 0) && (!"1".Equals(cy.FD)))
            {
                err_ret = PIMConst.RETERR;
                mcy.CMD = cy.CMD;
                mcy.FD = cy.FD;
                mcy.SD = cy.SD;
                mcy.ED = ConvErrMsg(err_ret);
                mcy.MSGCode = err_ret;
                AddRequest(mcy);    //#69 ADD 2011.01.20 Graceful Retry対応
                return (err_ret);
            }

            RegTM.Clear();
            TrunkCardType.Clear();
            TrunkMount.Clear();
            TrunkEN.Clear();
            TrunkHOSOKU.Clear();
            TrunkTInf.Clear();
            BusyTrunkList.Clear();

            bool isall = true;
            if (cy.FD.Length != 0)
            {
                if (RegTM.Load())
                {
                    isall = false;
                }
            }
            else
            {
                RegTM.Remove();
            }
            bool isexist = false;

            // ReadRegTrunk resets isexist to false at its start, so the value set just above has
            // no effect on the result.
            err_ret = ReadRegTrunk(mcy, isall, ref isexist);

            if (err_ret != PIMConst.RETNOERR)
            {
                mcy.CMD = cy.CMD;
                mcy.FD = cy.FD;
                mcy.SD = cy.SD;
                mcy.ED = ConvErrMsg(err_ret);
                mcy.MSGCode = err_ret;
                this.AddRequest(mcy);   //#69 ADD 2011.01.20 Graceful Retry対応
                return (err_ret);
            }
            //----

            mcy.CMD = cy.CMD;
            mcy.FD = cy.FD;
            if (isexist)
            {
                mcy.SD = "1";
            }
            else
            {
                mcy.SD = "0";
            }
            mcy.MSGCode = (-1);
            AddRequest(mcy);            //#69 ADD 2011.01.20 Graceful Retry対応

            return (err_ret);
        }
        #endregion
        //
        public int DisplayExtraCmdHelp()
        {
            int err_ret = PIMConst.RETNOERR;

            try
            {
                CmdHelpData[] data = null;
                // Opened for reading with FileShare.Read so other readers can open the file at the
                // same time; if this call throws, the outer catch posts the "@HELP" row.
                FileStream fs = new FileStream(OPProperties.AppFullPath + "\\database\\ExtraCmdHelp.xml", FileMode.Open, FileAccess.Read, FileShare.Read);
                try
                {
                    XmlSerializer ser = new XmlSerializer(typeof(CmdHelpData[]));
                    data = (CmdHelpData[])ser.Deserialize(fs);
                    fs.Close();
                    // Rows posted before an exception in this loop stay posted, and the catch then
                    // appends the "@HELP" row after them.
                    foreach (CmdHelpData s in data)
                    {
                        //-- START #69 ADD 2011.01.20 Graceful Retry対応 --
                        AddRequest(s.Cmd, s.Fd, s.Sd, s.Ed, PIMConst.RETNOERR, s.Msg);
                        //-- END #69 ADD 2011.01.20 --
                    }
                }
                //--- Upd (2010/12/09) TSM#37
                catch
                //--- Upd (2010/12/09)
                {
                    //-- START #69 ADD 2011.01.20 Graceful Retry対応 --
                    AddRequest("@HELP", "", "", "", PIMConst.RETNOERR);
                    //-- END #69 ADD 2011.01.20 --
                }
                finally
                {
                    // The finally block disposes the stream on both the success and failure paths;
                    // disposing after the Close above has no further effect.
                    if (fs != null)
                    {
                        fs.Dispose();
                    }
                }
            }
            //--- Upd (2010/12/09) TSM#37
            catch
            //--- Upd (2010/12/09)
            {
                //-- START #69 ADD 2011.01.20 Graceful Retry対応 --
                AddRequest("@HELP", "", "", "", PIMConst.RETNOERR);
                //-- END #69 ADD 2011.01.20 --
            }
            return (err_ret);
        }
        //---
        public class BSStatusData
        {
            public string _no = "";
            public string _kind = "";
            public string _usc = "";
            public string _name = "";
            public string _somode = "";
            public string _status = "";
            public string _channel = "";
            public string _org = "";
            public string _term = "";
            public string _loca = "";
            public string _hand = "";
            public string _cell = "";
        }

        //--- END V2.1.0.0 ADD (#60)
    }
}

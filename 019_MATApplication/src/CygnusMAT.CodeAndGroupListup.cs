/*
 * Reads setting tables from the PBX one record at a time and collects the replies, plus
 * synthesized error or no-data rows, into the shared request lists. Each listup method checks the
 * page or key entered in the CygnusFormat's FD. It then builds a CygnusDataMethod per record key,
 * sends it through _Parent.PBXComm.MATtoSend and adds the reply or an error record. Many methods
 * snapshot mRequest.Count before a scan and add a single NODATAFOUND row when nothing was
 * appended. The group-hunt methods chain small helpers: an availability check, then following a
 * linked chain of terminals, then a per-terminal read over the terminals that chain produced.
 */
namespace MAT.Application
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using MAT.Application.Interface;
    using MAT.Cygnus;

    public partial class CygnusMAT : IMATtoCMD
    {
        /// <summary>
        /// Lists one PBX ID code table whose layout depends on CMD: the page digit in FD picks a
        /// sub-command, and ProPBXIDCodePTListup scans hex keys under it. An empty FD scans every
        /// page, a single digit scans one page, and anything longer is rejected without contacting
        /// the PBX.
        /// </summary>
        private int PBXIDCodePTListup(CygnusFormat cy, string CMD, bool Filter)
        {
            int status = Constants.MAT_RCV_SUCCESS;
            string strFormat = "000";

            int maxFD = 7;

            int maxIntarval = 12;

            int intFD;

            string strFD = cy.FD;

            int iStartCnt;

            CygnusFormat tmpRCV;

            CygnusFormat tmpRCV2;

            CygnusFormat tmpRCV3;

            CygnusFormat tmpRCV4;

            // CMD fixes the page suffix width, the highest page digit and how many hex keys each
            // page has. For "2A", pages 0 to 9 become "2A00" to "2A09" with keys 0 to B. For
            // "2A5", pages 0 to 2 become "2A50" to "2A52" with keys 0 to 9.
            switch (CMD)
            {
                case "2A":
                    strFormat = "00";
                    maxFD = 9;
                    maxIntarval = 12;
                    break;

                case "2A5":
                    strFormat = "0";
                    maxFD = 2;
                    maxIntarval = 10;
                    break;

                
                case "8A4":
                    strFormat = "000";
                    maxFD = 7;
                    maxIntarval = 12;
                    break;

                // Any other CMD keeps the initial values, which match the "8A4" case: a
                // three-digit suffix, pages 0 to 7 and twelve keys per page.
                default:
                    break;
            }

            // Used after the scan to tell whether any record reached mRequest, so a single
            // NODATAFOUND row can stand in for an empty table.
            iStartCnt = mRequest.Count;

            switch (strFD.Length)
            {
                case 0:
                    _Parent.BusyType(99);

                    // The loop bound is inclusive, so "8A4" sends pages "8A4000" through "8A4007".
                    // A non-success status stops the scan at once, and the early return also skips
                    // the no-data row below.
                    for (int cptl0 = 0; cptl0 <= maxFD; cptl0++)
                    {
                        status = ProPBXIDCodePTListup(CMD + (cptl0.ToString(strFormat)), string.Empty, maxIntarval, Filter);

                        if (status != Constants.MAT_RCV_SUCCESS)
                        {
                            return status;
                        }
                    }

                    // Only reached when every page returned success. If ProPBXIDCodePTListup
                    // appended nothing, the user sees one row carrying the original CMD and FD
                    // instead of an empty list.
                    if (iStartCnt == mRequest.Count)
                    {
                        tmpRCV = new CygnusFormat();
                        tmpRCV.CMD = cy.CMD;
                        tmpRCV.FD = cy.FD;
                        tmpRCV.ED = ConvErrMsg(Constants.MAT_RCV_NODATAFOUND);
                        tmpRCV.MSGCode = Constants.MAT_RCV_NODATAFOUND;

                        mRequest.AddtoList(tmpRCV);
                    }
                    break;

                case 1:
                    // A one-character FD must be a digit. A letter such as "x" fails TryParse and
                    // falls to the format-error branch further down.
                    if (int.TryParse(strFD, out intFD))
                    {
                        // The digit must also lie within the page range for this CMD. For example,
                        // "8" with "8A4" exceeds maxFD 7 and is reported as a format error.
                        if (intFD >= 0 && intFD <= maxFD)
                        {
                            _Parent.BusyType(99);
                            status = ProPBXIDCodePTListup(CMD + (intFD.ToString(strFormat)), string.Empty, maxIntarval, Filter);

                            // Unlike the full scan, this no-data row is added even when the page
                            // scan returned an error status, provided it appended nothing.
                            if (iStartCnt == mRequest.Count)
                            {
                                tmpRCV2 = new CygnusFormat();
                                tmpRCV2.CMD = cy.CMD;
                                tmpRCV2.FD = cy.FD;
                                tmpRCV2.ED = ConvErrMsg(Constants.MAT_RCV_NODATAFOUND);
                                tmpRCV2.MSGCode = Constants.MAT_RCV_NODATAFOUND;

                                mRequest.AddtoList(tmpRCV2);
                            }
                        }
                        else
                        {
                            // The rejected input is reported back under its own CMD and FD with a
                            // format-error code, and that code is returned so the caller stops.
                            tmpRCV3 = cy;
                            tmpRCV3.MSGCode = Constants.MAT_RCV_FORMATERROR;
                            tmpRCV3.ED = ConvErrMsg(tmpRCV3.MSGCode);
                            AddRequest(tmpRCV3);
                            status = Constants.MAT_RCV_FORMATERROR;
                        }
                    }
                    else
                    {
                        tmpRCV3 = cy;
                        tmpRCV3.MSGCode = Constants.MAT_RCV_FORMATERROR;
                        tmpRCV3.ED = ConvErrMsg(tmpRCV3.MSGCode);
                        AddRequest(tmpRCV3);
                        status = Constants.MAT_RCV_FORMATERROR;
                    }
                    break;

                default:
                    // FD has two or more characters, which no page number here can have, so it is
                    // reported as over-length rather than malformed.
                    tmpRCV4 = cy;
                    tmpRCV4.MSGCode = Constants.MAT_SND_OVERINPUTLENGTH;
                    tmpRCV4.ED = ConvErrMsg(tmpRCV4.MSGCode);
                    AddRequest(tmpRCV4);
                    status = Constants.MAT_SND_OVERINPUTLENGTH;
                    break;
            }

            return status;
        }

        /// <summary>
        /// 項目単位にリクエストするPBXID読込。
        /// </summary>
        /// <param name="CMD"></param>
        /// <param name="Filter"></param>
        /// <param name="AreaCd"></param>
        /// <param name="Sin"></param>
        private int ProPBXIDCodePTListup(string CMD, string AreaCd, int Sin, bool Filter)
        {
            string tmpOut = string.Empty;

            string tmpSIN = string.Empty;

            int status = Constants.MAT_RCV_SUCCESS;

            // Prefix for the busy message: the localized text, then the command and ">", with the
            // key being read appended on each pass.
            string MSG = lng.MSG(0x2e) + " " + CMD + ">";

            // Sends CMD with keys AreaCd+"0" up to AreaCd plus the hex digit for Sin-1. With Sin
            // 12 and AreaCd "", that is keys "0" through "B". A reply with ErrCD 141 makes the
            // method call itself with that key as the new prefix, so the key length grows one hex
            // digit per level.
            for (int k = 0; k < Sin; k++)
            {
                tmpOut = AreaCd + k.ToString("X");
                _Parent.BusyMessage(MSG + tmpOut.ToString());

                // A fresh CygnusDataMethod per key holds both the request and, after MATtoSend,
                // the reply fields read below.
                CygnusDataMethod cr = new CygnusDataMethod();

                cr.Add((byte)1, new String[] { CMD, tmpOut });
                status = this._Parent.PBXComm.MATtoSend(cr);

                if (status == Constants.MAT_RCV_SUCCESS)
                {
                    tmpSIN = cr.SDStr;

                    // ErrCD -1 is treated as a normal reply carrying data, so the record is always
                    // kept.
                    if (cr.ErrCD == -1)
                    {
                        AddRequest(cr);
                    }
                    else if (cr.ErrCD == 1)
                    {
                        // ErrCD 1 replies are dropped when Filter is true and kept otherwise.
                        if (Filter == false)
                        {
                            AddRequest(cr);
                        }
                    }
                    else if (cr.ErrCD == 141)
                    {
                        // Code 141 expands the key one level deeper. For example, key "3" leads to
                        // keys "30" to "3B" when Sin is 12. The recursion adds its own records to
                        // the same list.
                        status = ProPBXIDCodePTListup(CMD, tmpOut, Sin, Filter);

                        // Only an ICF error from the deeper level stops this level. Any other
                        // status is overwritten by the next key's send, so the loop carries on.
                        if (status ==  Constants.MAT_RCV_ICF_ERR)
                        {
                            return status;
                        }
                    }
                    else
                    {
                        // Every other error code from the PBX is kept as a row, so the user sees
                        // per-key errors.
                        AddRequest(cr);
                    }
                }
                else
                {
                    // An ICF error aborts the whole scan after recording it. The status travels up
                    // through every recursion level via the check on ICF errors after each
                    // recursive call.
                    if (status == Constants.MAT_RCV_ICF_ERR)
                    {
                        cr.ErrCD = Constants.MAT_RCV_ICF_ERR;
                        cr.Msg = ASCIIEncoding.ASCII.GetBytes(this.ConvErrMsg(cr.ErrCD));
                        AddRequest(cr);
                        return status;
                    }

                    // Any other transport failure is recorded as MAT_RCV_OTHERERR on that key, and
                    // the scan moves on to the next key.
                    cr.ErrCD = Constants.MAT_RCV_OTHERERR;
                    cr.Msg = ASCIIEncoding.ASCII.GetBytes(ConvErrMsg(cr.ErrCD));
                    AddRequest(cr);
                }
            }

            // The returned status is the one from the last key sent, so an earlier non-ICF failure
            // does not show up here.
            return status;
        }

        /// <summary>
        /// DID方式データ変換先ディジタル番号
        /// 7705,7700,7600,7690
        /// </summary>
        /// <param name="cy"></param>
        /// <param name="CMD"></param>
        private int PBXDigitConversionOnDIDListup(CygnusFormat cy, string CMD)
        {
            int status = Constants.MAT_RCV_SUCCESS;
            string strFD = cy.FD;

            // Reads the DID digit conversion targets, which are held as two pages: "00" and "90".
            // An empty FD reads both in order, and the second page is skipped if the first fails.
            _Parent.BusyType(99);

            if (strFD.Length == 0)
            {
                //ページ番号が入力されていない場合は、"00"と"90"の内容を表示する

                //-------------通信開始
                status = ProPBXDigitConversionOnDIDListup("00");

                if (status != Constants.MAT_RCV_SUCCESS)
                {
                    //エラー発生なら処理中止
                    return status;
                }

                status = ProPBXDigitConversionOnDIDListup("90");
            }
            else if ("00".Equals(strFD) || "90".Equals(strFD))
            {
                //ページ番号"00"か"90"が入力された場合

                status = ProPBXDigitConversionOnDIDListup(strFD);
            }
            else
            {
                ///**********ページ番号が"00","90"以外の場合はエラー表示
                CygnusFormat tmpRCV = cy;

                // Any other two-character page such as "10" is a format error. Every other length,
                // for example "5" or "000", is reported as over-length.
                if (strFD.Length == 2)
                {
                    tmpRCV.MSGCode = Constants.MAT_RCV_FORMATERROR;
                    status = Constants.MAT_RCV_FORMATERROR;
                }
                else
                {
                    tmpRCV.MSGCode = Constants.MAT_SND_OVERINPUTLENGTH;

                    status = Constants.MAT_SND_OVERINPUTLENGTH;
                }
                tmpRCV.ED = ConvErrMsg(tmpRCV.MSGCode);

                // The rejected input row is added and its code returned.
                // ProPBXDigitConversionOnDIDListup is not called, so nothing is sent to the PBX.
                AddRequest(tmpRCV);
            }

            return status;
        }

        /// <summary>
        /// 特別機能電話システムスピードダイヤル登録リストアップ
        /// </summary>
        /// <param name="cy"></param>
        /// <param name="CMD"></param>
        /// <param name="Filter"></param>
        private int PBXSystemSpeedDialingListup(CygnusFormat cy, string CMD, bool Filter)
        {
            int lrq_tmp;

            int intDataFrom;

            int LintDataTo;

            int status = Constants.MAT_RCV_SUCCESS;

            string strFD = cy.FD;

            string strTarget = lng.MSG(0x2e) + " " + CMD + ">";

            _Parent.BusyType(99);

            // Maps the page in FD to an inclusive range of speed-dial slots. An empty page covers
            // MAT_RCV_0 through MAT_RCV_299, and page "0", "1" or "2" covers one block of a
            // hundred.
            switch (strFD)
            {
                /*******ページ番号が入力されなかった場合**************/
                case "":
                    intDataFrom = Constants.MAT_RCV_0;
                    LintDataTo = Constants.MAT_RCV_299;
                    break;

                /********ページ番号が"0","1","2"の場合**********/
                case "0":
                case "1":
                case "2":
                    // Page "1" gives 100 to 199, which are sent as the three-digit keys "100" to
                    // "199". Page "0" gives keys "000" to "099".
                    lrq_tmp = int.Parse(strFD) * 100;
                    intDataFrom = lrq_tmp;
                    LintDataTo = lrq_tmp + 99;
                    break;

                /***********上記以外の場合*******/
                default:
                    // Invalid pages produce a fresh record carrying only CMD and FD. A single
                    // character such as "7" is a format error, and longer input is reported as
                    // over-length.
                    CygnusFormat tmpRCV = new CygnusFormat();
                    tmpRCV.CMD = cy.CMD;
                    tmpRCV.FD = cy.FD;

                    if (strFD.Length == 1)
                    {
                        tmpRCV.MSGCode = Constants.MAT_RCV_FORMATERROR;
                    }
                    else
                    {
                        tmpRCV.MSGCode = Constants.MAT_SND_OVERINPUTLENGTH;
                    }
                    tmpRCV.ED = ConvErrMsg(tmpRCV.MSGCode);
                    AddRequest(tmpRCV);

                    // This path returns MAT_SND_NO_DATA, not the code that was recorded, so
                    // callers see a no-data status while the row shows the specific reason.
                    return Constants.MAT_SND_NO_DATA;
            }

            /**************スピードダイヤル読込**********************************/
            int iStartCnt = mRequest.Count;

            // The bound adds MAT_RCV_1 to the last slot so that the range stays inclusive. Each
            // slot number is zero-padded to three digits.
            for (int sys_cnt = intDataFrom; sys_cnt < LintDataTo + Constants.MAT_RCV_1; sys_cnt++)
            {
                CygnusDataMethod cr = new CygnusDataMethod();

                CygnusFormat tmpRCV = new CygnusFormat();
                _Parent.BusyMessage(strTarget + sys_cnt.ToString("d3"));

                cr.Add((byte)1, new String[] { CMD, sys_cnt.ToString("d3") });
                status = this._Parent.PBXComm.MATtoSend(cr);

                switch (status)
                {
                    case Constants.MAT_RCV_SUCCESS:
                        // A slot with no data is kept only when Filter is false. Any other reply
                        // code, including -1, is always kept.
                        if ((cr.ErrCD != Constants.MAT_RCV_NODATAFOUND) || (Filter == false))
                        {
                            AddRequest(cr);
                        }
                        break;

                    // An ICF failure records a row that takes its command, FD and SD from the
                    // request, then ends the scan at once.
                    case Constants.MAT_RCV_ICF_ERR:
                        tmpRCV.CMDStr = cr.CMDStr;
                        tmpRCV.FDStr = cr.FDStr;

                        tmpRCV.SD = cr.SDStr;
                        tmpRCV.MSGCode = Constants.MAT_RCV_ICF_ERR;
                        tmpRCV.ED = ConvErrMsg(tmpRCV.MSGCode);
                        AddRequest(tmpRCV);
                        return status;

                    // Unlike the ID code scan, any other transport failure also ends the scan. It
                    // is recorded with only the command and the OTHERERR message.
                    default:
                        tmpRCV.CMDStr = cr.CMDStr;
                        tmpRCV.MSGCode = Constants.MAT_RCV_OTHERERR;
                        tmpRCV.ED = ConvErrMsg(tmpRCV.MSGCode);
                        AddRequest(tmpRCV);
                        return status;
                }
            }

            // Nothing was added for the whole range, for example when Filter hid every empty slot,
            // so a single NODATAFOUND row is added under the original CMD.
            if (iStartCnt == mRequest.Count)
            {
                CygnusFormat tmpRCV2 = new CygnusFormat();

                tmpRCV2.CMD = cy.CMD;
                tmpRCV2.MSGCode = Constants.MAT_RCV_NODATAFOUND;
                tmpRCV2.ED = ConvErrMsg(tmpRCV2.MSGCode);

                AddRequest(tmpRCV2);
            }

            // Resets the busy indicator that was set at the start. The early returns above leave
            // it unchanged.
            _Parent.BusyType(Constants.MAT_RCV_0);

            return status;
        }

        /// <summary>
        /// 特別機能電話ステーションスピードダイヤル登録リストアップ
        /// </summary>
        /// <param name="cy"></param>
        /// <param name="CMD"></param>
        /// <param name="Filter"></param>
        private int PBXStationSpeedDialingListup(CygnusFormat cy, string CMD, bool Filter)
        {
            int lrq_tmp;

            int intDataFrom;

            int LintDataTo;

            int status = Constants.MAT_RCV_SUCCESS;

            string strFD = cy.FD;

            string strTarget = lng.MSG(0x2e) + " " + CMD + ">";

            _Parent.BusyType(99);

            // A single record serves every error path and the final no-data row. Every error path
            // returns straight away, so at most one of them fills it, and the no-data row is only
            // built when none did.
            CygnusFormat tmpRCV2 = new CygnusFormat();

            // The page must be exactly two characters; an empty page means all station speed-dial
            // slots from MAT_RCV_0 to MAT_RCV_19999.
            switch (strFD.Length)
            {
                /*******ページ番号が入力されなかった場合**************/
                case 0:
                    intDataFrom = Constants.MAT_RCV_0;
                    LintDataTo = Constants.MAT_RCV_19999;
                    break;

                /********ページ番号が"0"～"19"の場合**********/
                case 2:
                    // A value that is not numeric, such as "ab", is reported as a format error.
                    if (int.TryParse(strFD, out lrq_tmp) && lrq_tmp >= Constants.MAT_RCV_0 && lrq_tmp <= Constants.MAT_RCV_19)
                    {
                        // The page selects a block of MAT_RCV_1000 slots. For example, "03" starts
                        // at 3 times MAT_RCV_1000, and keys are sent with five digits. Input such
                        // as "-1" is two characters long and parses, but it fails the range test
                        // and is reported as a format error.
                        lrq_tmp = int.Parse(strFD) * Constants.MAT_RCV_1000;
                        intDataFrom = lrq_tmp;
                        LintDataTo = lrq_tmp + Constants.MAT_RCV_999;
                    }
                    else
                    {
                        tmpRCV2.CMD = cy.CMD;
                        tmpRCV2.FD = cy.FD;
                        tmpRCV2.MSGCode = Constants.MAT_RCV_FORMATERROR;
                        tmpRCV2.ED = ConvErrMsg(tmpRCV2.MSGCode);
                        AddRequest(tmpRCV2);
                        return Constants.MAT_RCV_FORMATERROR;
                    }

                    break;

                /***********上記以外の場合*******/
                case 1:
                default:
                    tmpRCV2.CMD = cy.CMD;
                    tmpRCV2.FD = cy.FD;
                    tmpRCV2.MSGCode = Constants.MAT_SND_OVERINPUTLENGTH;
                    tmpRCV2.ED = ConvErrMsg(tmpRCV2.MSGCode);
                    AddRequest(tmpRCV2);
                    return Constants.MAT_SND_OVERINPUTLENGTH;
            }

            /**************スピードダイヤル読込**********************************/
            int iStartCnt = mRequest.Count;

            // Same inclusive loop and filtering as the system speed-dial scan, but the keys are
            // five digits wide, for example "00042".
            for (int sys_cnt = intDataFrom; sys_cnt < LintDataTo + Constants.MAT_RCV_1; sys_cnt++)
            {
                CygnusDataMethod cr = new CygnusDataMethod();
                _Parent.BusyMessage(strTarget + sys_cnt.ToString("d5"));

                cr.Add((byte)1, new String[] { CMD, sys_cnt.ToString("d5") });
                status = this._Parent.PBXComm.MATtoSend(cr);

                switch (status)
                {
                    case Constants.MAT_RCV_SUCCESS:
                        if ((cr.ErrCD != Constants.MAT_RCV_NODATAFOUND) || (Filter == false))
                        {
                            AddRequest(cr);
                        }
                        break;

                    case Constants.MAT_RCV_ICF_ERR:
                        tmpRCV2.CMDStr = cr.CMDStr;
                        tmpRCV2.FDStr = cr.FDStr;

                        tmpRCV2.SD = cr.SDStr;
                        tmpRCV2.MSGCode = Constants.MAT_RCV_ICF_ERR;
                        tmpRCV2.ED = ConvErrMsg(tmpRCV2.MSGCode);
                        AddRequest(tmpRCV2);
                        return status;

                    default:
                        tmpRCV2.CMDStr = cr.CMDStr;
                        tmpRCV2.MSGCode = Constants.MAT_RCV_OTHERERR;
                        tmpRCV2.ED = ConvErrMsg(tmpRCV2.MSGCode);
                        AddRequest(tmpRCV2);
                        return status;
                }
            }

            // Added only if the range produced no rows. This is the sole use of tmpRCV2 on this
            // path, because every error path has already returned.
            if (iStartCnt == mRequest.Count)
            {
                tmpRCV2.CMD = cy.CMD;
                tmpRCV2.MSGCode = Constants.MAT_RCV_NODATAFOUND;
                tmpRCV2.ED = ConvErrMsg(tmpRCV2.MSGCode);

                AddRequest(tmpRCV2);
            }

            _Parent.BusyType(Constants.MAT_RCV_0);

            return status;
        }

        /// <summary>
        /// DID方式データ変換先ディジタル番号リストアップ
        /// </summary>
        /// <param name="YY"></param>
        private int ProPBXDigitConversionOnDIDListup(string YY)
        {
            string tmpSD = string.Empty;
            string tmpCDTDD = string.Empty;
            string tmpOut = string.Empty;

            int status = Constants.MAT_RCV_SUCCESS;

            // The reads always use the DID dial number command, but the rows are reported under
            // the matching input command: 7600 for page "00" and 7690 otherwise.
            string kddi = "7699";   //DIDダイヤル番号
            string appCMD = "7600"; //対応INPUTコマンドID

            //コマンド：7699　CDTD：000～999もしくは1000～1999(YY=00で000～999、YY=90で1000～1999)を入力する。

            String strTarget = lng.MSG(0x2e) + " " + kddi + ">";

            int intDataFrom;

            int intDataTo;

            // Page "00" covers MAT_RCV_0 to MAT_RCV_999. Any other page, not only "90", covers
            // MAT_RCV_1000 to MAT_RCV_1999.
            if ("00".Equals(YY))
            {
                intDataFrom = Constants.MAT_RCV_0;
                intDataTo = Constants.MAT_RCV_999;
            }
            else
            {
                intDataFrom = Constants.MAT_RCV_1000;
                intDataTo = Constants.MAT_RCV_1999;
            }

            //-------------通信開始

            for (int ddpoc = intDataFrom; ddpoc <= intDataTo; ddpoc++)//0-999,1000~1999
            {
                // Keys are four digits wide, so 7 becomes "0007" and 1500 stays "1500".
                tmpCDTDD = string.Format("{0:D4}", ddpoc);
                _Parent.BusyMessage(strTarget + tmpCDTDD);

                CygnusDataMethod cr = new CygnusDataMethod();
                cr.Add((byte)1, new string[] { kddi, tmpCDTDD });
                status = this._Parent.PBXComm.MATtoSend(cr);

                if (status == Constants.MAT_RCV_SUCCESS)
                {
                    // The first reply that is not -1 ends the scan, so only the leading run of
                    // filled entries is listed.
                    if (cr.ErrCD != -1)//エラーなら
                    {
                        // If the very first entry fails, its code and message are shown under the
                        // input command, so an empty page still yields one row.
                        if (ddpoc == intDataFrom)
                        {
                            CygnusFormat tmpRCV = new CygnusFormat();

                            if ("00".Equals(YY))
                            {
                                appCMD = "7600";
                            }
                            else
                            {
                                appCMD = "7690";
                            }

                            tmpRCV.CMD = appCMD;

                            tmpRCV.MSGCode = cr.ErrCD;
                            tmpRCV.ED = cr.MsgStr;

                            AddRequest(tmpRCV);
                        }
                        else if (cr.ErrCD != Constants.MAT_RCV_NODATAFOUND)
                        {
                            CygnusFormat tmpRCV = new CygnusFormat();
                            if ("00".Equals(YY))
                            {
                                appCMD = "7600";
                            }
                            else
                            {
                                appCMD = "7690";
                            }

                            tmpRCV.CMD = appCMD;
                            tmpRCV.FDStr = cr.FDStr;

                            tmpRCV.SD = cr.SDStr;
                            tmpRCV.MSGCode = cr.ErrCD;
                            tmpRCV.ED = cr.MsgStr;

                            AddRequest(tmpRCV);
                        }

                        return status;
                    }

                    tmpSD = cr.SDStr;
                    CygnusFormat cyReq = new CygnusFormat();

                    if ("00".Equals(YY))
                    {
                        appCMD = "7600";
                    }
                    else
                    {
                        appCMD = "7690";
                    }

                    cyReq.CMD = appCMD;

                    tmpOut = cr.SDStr;
                    // The reply's SD holds two comma-separated fields, and they are swapped into
                    // the row. For example, "ABC,123" gives FD "123" and SD "ABC". A reply with no
                    // comma would leave split with a single element.
                    string[] split = tmpOut.Split(',');

                    cyReq.FD = split[1];
                    cyReq.SD = split[0];
                    cyReq.MSGCode = cr.ErrCD;
                    cyReq.ED = cr.MsgStr;

                    AddRequest(cyReq);
                }
                else
                {
                    // An ICF transport error is recorded and stops the page. Because the caller
                    // checks the status, page "90" is then skipped when both pages were requested.
                    if (status == Constants.MAT_RCV_ICF_ERR)
                    {
                        CygnusFormat tmpRCV = new CygnusFormat();
                        if ("00".Equals(YY))
                        {
                            appCMD = "7600";
                        }
                        else
                        {
                            appCMD = "7690";
                        }

                        tmpRCV.CMDStr = appCMD;
                        tmpRCV.FDStr = cr.FDStr;

                        tmpRCV.SD = cr.SDStr;
                        tmpRCV.MSGCode = Constants.MAT_RCV_ICF_ERR;
                        tmpRCV.ED = ConvErrMsg(tmpRCV.MSGCode);
                        AddRequest(tmpRCV);
                        return status;
                    }
                    else
                    {
                        // Other transport errors are recorded under the input command with
                        // OTHERERR, and the loop continues with the next key.
                        CygnusFormat tmpRCV = new CygnusFormat();
                        if ("00".Equals(YY))
                        {
                            appCMD = "7600";
                        }
                        else
                        {
                            appCMD = "7690";
                        }

                        tmpRCV.CMDStr = appCMD;
                        tmpRCV.MSGCode = Constants.MAT_RCV_OTHERERR;
                        tmpRCV.ED = ConvErrMsg(tmpRCV.MSGCode);
                        AddRequest(tmpRCV);
                    }
                }
            }

            return status;
        }

        private int PBX_LicenseListup(CygnusFormat cy, string CMD)
        {
            int status = Constants.MAT_RCV_SUCCESS;

            String strKmd = string.Empty;

            // "KEY" reads license keys: a header record from F8B key "000" is read and recorded
            // first, and the list is abandoned if that send fails. Any other CMD lists F89 entries
            // directly.
            if (CMD == "KEY")
            {
                _Parent.BusyMessage(MakeMsg.MakeStrings(lng.MSG(0x1e), lng.MSG(0x21)));
                _Parent.BusyType(99);

                strKmd = "F8B";

                CygnusDataMethod tmpCr1 = new CygnusDataMethod();
                tmpCr1.Add((byte)1, new String[] { strKmd, "000" });
                status = this._Parent.PBXComm.MATtoSend(tmpCr1);
                AddRequest(tmpCr1);

                if (status != Constants.MAT_RCV_SUCCESS)
                {
                    AddRequest(tmpCr1);
                    return status;
                }
            }
            else
            {
                _Parent.BusyMessage(MakeMsg.MakeStrings(lng.MSG(0x1e), lng.MSG(0x20)));
                _Parent.BusyType(99);

                strKmd = "F89";
            }

            // Reads entries 001 to 128 of the chosen command and records each reply. The loop
            // stops at the first transport failure or at the first NODATAFOUND reply, and that
            // reply is recorded as well.
            for (int meiCnt1 = 1; meiCnt1 <= 128; meiCnt1++)
            {
                CygnusDataMethod cr = new CygnusDataMethod();
                cr.Add((byte)1, new String[] { strKmd, meiCnt1.ToString("d3") });
                status = this._Parent.PBXComm.MATtoSend(cr);
                AddRequest(cr);

                if ((status != Constants.MAT_RCV_SUCCESS) || (cr.ErrCD == Constants.MAT_RCV_NODATAFOUND))
                {
                    break;
                }
            }

            // Clears the busy state on every path except the early return after a failed F8B
            // header read.
            _Parent.BusyType(Constants.MAT_RCV_0);

            return status;
        }

        /// <summary>
        /// ワークメモリー情報リストアップ
        /// </summary>
        /// <param name="cy"></param>
        /// <param name="CMD"></param>
        private int PBX_WorkMemListup(CygnusFormat cy, string CMD)
        {
            int status = Constants.MAT_RCV_SUCCESS;

            // Rows are reported under "L" followed by CMD, not under the commands actually sent:
            // F53 for the first block and F0 for the rest.
            String TMPCMD = "L" + CMD;
            String strSD;
            String strFD;
            int I = Constants.MAT_RCV_0;
            /********ワークメモリ1****************/
            int.TryParse(cy.SD, out I);
            // SD gives a size, which becomes the number of 16-unit blocks to read, rounded up. For
            // example, SD "40" gives (39/16)+1 = 3 reads. An SD of "0" or one that does not parse
            // reads a single block.
            if (I != Constants.MAT_RCV_0)
            {
                I = ((I - Constants.MAT_RCV_1) / Constants.MAT_RCV_16) + Constants.MAT_RCV_1;
            }
            else
            {
                I = Constants.MAT_RCV_1;
            }
            strFD = cy.FD;
            _Parent.BusyMessage(MakeMsg.MakeStrings(lng.MSG(0x02), I.ToString() + "%" + "0"));
            CygnusDataMethod cr = new CygnusDataMethod();
            // The first block comes from F53 with the FD as key. Its reply SD begins with an
            // eight-character hex address, one separator character, then 32 characters of data.
            cr.Add((byte)1, new String[] { "F53", strFD });
            status = this._Parent.PBXComm.MATtoSend(cr);
            // The progress bar shows the share of blocks done, so with I = 3 it goes 33, 66, 100.
            _Parent.BusyProgressBarValue(100 / I);

            
            if (status == Constants.MAT_RCV_SUCCESS)
            {
                // An error reply on the first block is shown only as a generic OTHERERR row under
                // the reporting command.
                if (cr.ErrCD != -1)
                {
                    CygnusFormat tmpRCV = new CygnusFormat();

                    tmpRCV.CMD = TMPCMD;
                    tmpRCV.MSGCode = Constants.MAT_RCV_OTHERERR;
                    tmpRCV.ED = ConvErrMsg(tmpRCV.MSGCode);
                    AddRequest(tmpRCV);

                    return status;
                }

                String SD2 = cr.SDStr;
                // Splits the first reply: characters 0 to 7 are the start address and characters 9
                // to 40 are the data. A reply shorter than 41 characters would make Substring
                // throw.
                strSD = SD2.Substring(Constants.MAT_RCV_0, Constants.MAT_RCV_8);
                String FD2 = SD2.Substring(Constants.MAT_RCV_9, Constants.MAT_RCV_32);
                AddRequest(TMPCMD, strSD, FD2, cr.MsgStr, cr.ErrCD);

                if (I != Constants.MAT_RCV_0)
                {
                    for (int m = Constants.MAT_RCV_2; m <= I; m++)
                    {
                        _Parent.BusyMessage(MakeMsg.MakeStrings(lng.MSG(0x2), I.ToString() + "%" + m.ToString()));

                        // Each further block is 16 past the previous address, and the result is
                        // kept as eight uppercase hex digits. For example, "0000FFF8" becomes
                        // "00010008", which is sent with F0.
                        Int64 Index = Convert.ToInt64(strSD, 16);
                        Index += 16;
                        strSD = Index.ToString("X8");
                        cr = new CygnusDataMethod();
                        cr.Add((byte)1, new String[] { "F0", strSD });
                        status = this._Parent.PBXComm.MATtoSend(cr);

                        if (status == Constants.MAT_RCV_SUCCESS)
                        {
                            if (cr.ErrCD != -1)
                            {
                                CygnusFormat tmpRCV = new CygnusFormat();
                                tmpRCV.CMDStr = TMPCMD;

                                tmpRCV.MSGCode = Constants.MAT_RCV_OTHERERR;
                                tmpRCV.ED = ConvErrMsg(tmpRCV.MSGCode);

                                AddRequest(tmpRCV);

                                return status;
                            }
                            String SD3 = cr.SDStr;
                            SD3 = SD3.Substring(Constants.MAT_RCV_0, Constants.MAT_RCV_32);

                            // Later rows use the reply's FD as their key column and the first 32
                            // characters of the reply SD as data, matching the layout of the first
                            // row.
                            AddRequest(TMPCMD, cr.FDStr, SD3, cr.MsgStr, cr.ErrCD);

                            _Parent.BusyProgressBarValue(m * 100 / I);
                        }
                        else
                        {
                            // A transport failure partway through records the status itself as the
                            // message code and stops reading. Rows already added stay in the list.
                            CygnusFormat tmpRCV = new CygnusFormat();
                            tmpRCV.CMD = TMPCMD;

                            tmpRCV.MSGCode = status;
                            tmpRCV.ED = ConvErrMsg(status);

                            AddRequest(tmpRCV);

                            return status;
                        }
                    }
                }
            }
            else
            {
                CygnusFormat tmpRCV = new CygnusFormat();
                tmpRCV.CMD = TMPCMD;

                tmpRCV.MSGCode = status;
                tmpRCV.ED = ConvErrMsg(status);

                AddRequest(tmpRCV);
            }

            return status;
        }

        /// <summary>
        /// ワークメモリー情報リストアップ（受信データをそのまま登録）
        /// </summary>
        /// <param name="cy"></param>
        private int PBX_WorkMemListup2(CygnusFormat cy)
        {
            int status = Constants.MAT_RCV_SUCCESS;

            String strSD;
            String strFD;
            int I = Constants.MAT_RCV_0;
            /********ワークメモリ1****************/
            int.TryParse(cy.SD, out I);
            if (I != Constants.MAT_RCV_0)
            {
                I = ((I - Constants.MAT_RCV_1) / Constants.MAT_RCV_16) + Constants.MAT_RCV_1;
            }
            else
            {
                I = Constants.MAT_RCV_1;
            }
            strFD = cy.FD;
            _Parent.BusyMessage(MakeMsg.MakeStrings(lng.MSG(0x02), I.ToString() + "%" + "0"));
            CygnusDataMethod cr = new CygnusDataMethod();
            cr.Add((byte)1, new String[] { "F53", strFD });
            status = this._Parent.PBXComm.MATtoSend(cr);
            _Parent.BusyProgressBarValue(100 / I);

            if (status == Constants.MAT_RCV_SUCCESS)
            {
                // Like PBX_WorkMemListup, but failed replies are added as they arrived rather than
                // rewritten into a generic row.
                if (cr.ErrCD != -1)
                {
                    AddRequest(cr);
                    return status;
                }

                String SD2 = cr.SDStr;
                strSD = SD2.Substring(Constants.MAT_RCV_0, Constants.MAT_RCV_8);
                // The first row is shown as if it were an F0 reply keyed by the start address. A
                // trailing "-" is added to its data.
                String FD2 = SD2.Substring(Constants.MAT_RCV_9, Constants.MAT_RCV_32) + "-";
                AddRequest("F0", strSD, FD2, cr.MsgStr, cr.ErrCD);

                if (I != Constants.MAT_RCV_0)
                {
                    for (int m = Constants.MAT_RCV_2; m <= I; m++)
                    {
                        _Parent.BusyMessage(MakeMsg.MakeStrings(lng.MSG(0x2), I.ToString() + "%" + m.ToString()));

                        Int64 Index = Convert.ToInt64(strSD, 16);
                        Index += 16;
                        strSD = Index.ToString("X8");
                        cr = new CygnusDataMethod();
                        cr.Add((byte)1, new String[] { "F0", strSD });
                        status = this._Parent.PBXComm.MATtoSend(cr);

                        if (status == Constants.MAT_RCV_SUCCESS)
                        {
                            if (cr.ErrCD != -1)
                            {
                                AddRequest(cr);
                                return status;
                            }

                            // Later blocks are added as the raw F0 reply, so their columns come
                            // straight from the reply rather than from the split used for the
                            // first block.
                            AddRequest(cr);

                            _Parent.BusyProgressBarValue(m * 100 / I);
                        }
                        else
                        {
                            AddRequest(cr);
                            return status;
                        }
                    }
                }
            }
            else
            {
                AddRequest(cr);
            }

            return status;
        }

        /// <summary>
        /// ワークメモリー情報リストアップ
        /// 
        /// </summary>
        /// <param name="argCol"></param>
        /// <param name="argFD"></param>
        /// <param name="argSD"></param>
        /// <returns></returns>
        private int WorkMemListup(List<String> argCol, String argFD, String argSD)
        {
            // Convenience overload that leaves the busy message and progress bar updates switched
            // on.
            return WorkMemListup(argCol, argFD, argSD, true);
        }
        /// <summary>
        /// ワークメモリー情報リストアップ
        /// 
        /// </summary>
        /// <param name="argCol"></param>
        /// <param name="argFD"></param>
        /// <param name="argSD"></param>
        /// <param name="flag"></param>
        /// <returns></returns>
        private int WorkMemListup(List<String> argCol, String argFD, String argSD, bool flag)
        {
            // Reads the same work-memory blocks as PBX_WorkMemListup, but appends only the
            // 32-character data strings to argCol and adds no rows. When flag is false, no busy UI
            // is updated.
            int status = Constants.MAT_RCV_SUCCESS;

            String strSD;
            String strFD;

            int I = Constants.MAT_RCV_0;

            /********ワークメモリ1****************/
            int.TryParse(argSD, out I);
            if (I != Constants.MAT_RCV_0)
            {
                I = ((I - Constants.MAT_RCV_1) / Constants.MAT_RCV_16) + Constants.MAT_RCV_1;
            }
            else
            {
                I = Constants.MAT_RCV_1;
            }

            strFD = argFD;


            if (flag) _Parent.BusyMessage(MakeMsg.MakeStrings(lng.MSG(0x02), I.ToString() + "%" + "0"));

            CygnusDataMethod cr = new CygnusDataMethod();
            cr.Add((byte)1, new String[] { "F53", strFD });
            status = this._Parent.PBXComm.MATtoSend(cr);

            if(flag)   _Parent.BusyProgressBarValue(100 / I);

            if (status == Constants.MAT_RCV_SUCCESS)
            {
                // An error reply to the first block returns the success status with nothing added,
                // so callers can only notice it by argCol staying empty.
                if (cr.ErrCD != -1)
                {
                    return status;
                }



                String SD2 = cr.SDStr;
                strSD = SD2.Substring(Constants.MAT_RCV_0, Constants.MAT_RCV_8);
                String strMsg2 = SD2.Substring(Constants.MAT_RCV_9, Constants.MAT_RCV_32);
                argCol.Add(strMsg2);

                if (I != Constants.MAT_RCV_0)
                {
                    for (int m = Constants.MAT_RCV_2; m <= I; m++)
                    {
                        if (flag) _Parent.BusyMessage(MakeMsg.MakeStrings(lng.MSG(0x2), I.ToString() + "%" + m.ToString()));

                        Int64 Index = Convert.ToInt64(strSD, 16);
                        Index += 16;
                        strSD = Index.ToString("X8");
                        cr = new CygnusDataMethod();
                        cr.Add((byte)1, new String[] { "F0", strSD });
                        status = this._Parent.PBXComm.MATtoSend(cr);

                        if (status == Constants.MAT_RCV_SUCCESS)
                        {
                            if (cr.ErrCD != -1)
                            {
                                // An error reply to a later block returns that block's ErrCD in
                                // place of a status. The blocks already read stay in argCol.
                                return cr.ErrCD;
                            }
                            String SD3 = cr.SDStr;
                            SD3 = SD3.Substring(Constants.MAT_RCV_0, Constants.MAT_RCV_32);
                            argCol.Add(SD3);

                            if(flag)    _Parent.BusyProgressBarValue(m * 100 / I);
                        }
                        else
                        {
                            return status;
                        }
                    }
                }

            }

            return status;
        }

        /// <summary>
        /// 特定端末情報カード登録リストアップ
        /// </summary>
        /// <param name="cy"></param>
        /// <param name="CMD"></param>
        private int PBX_LCARD_Listup(CygnusFormat cy, string CMD)
        {
            int status = Constants.MAT_RCV_SUCCESS;

            LISTREQUEST lreq = new LISTREQUEST();

            // 特定端末情報をリストアップし，選局キーとして登録されている端末のFDを取得します．
            status = PBX_multiFDxxFD_Listup(cy, lreq, "050", string.Empty, true);

            // If listing the terminal information fails, one row carrying the original command
            // with blank FD and SD reports the failure code, and no card reads are attempted.
            if (status != Constants.MAT_RCV_SUCCESS)
            {
                CygnusFormat tmpRCV = new CygnusFormat();
                tmpRCV = cy;
                tmpRCV.MSGCode = status;
                tmpRCV.FD = string.Empty;

                tmpRCV.SD = string.Empty;

                tmpRCV.ED = ConvErrMsg(status);
                mRequest.AddtoList(tmpRCV);

                return status;
            }

            CygnusFormat[] lreqARR = lreq.toArry();

            int iStartCnt = mRequest.Count;

            String tmpFD;

            foreach (CygnusFormat tmp in lreqARR)
            {
                // Only entries whose MSGCode is -1 are read with E80 using their FD. The first
                // failing read returns, and the rows already added are kept.
                if (tmp.MSGCode == -1)
                {
                    tmpFD = tmp.FD;

                    status = PBXGetListup("E80", tmpFD, true);

                    if (status != Constants.MAT_RCV_SUCCESS) return status;
                }
            } 

            // If no E80 read added anything, for example because no entry had MSGCode -1, one
            // NODATAFOUND row with blank FD and SD is added instead.
            if (iStartCnt == mRequest.Count)
            {
             
                CygnusFormat tmpRCV2 = new CygnusFormat();

                tmpRCV2 = cy;

                tmpRCV2.MSGCode = Constants.MAT_RCV_NODATAFOUND;
                tmpRCV2.FD = string.Empty;
                tmpRCV2.SD = string.Empty;

                tmpRCV2.ED = ConvErrMsg(Constants.MAT_RCV_NODATAFOUND);

                mRequest.AddtoList(tmpRCV2);
            }

            return status;
            
        }

        /// <summary>
        /// Checks a group terminal with F55 into a private list, so mRequest is not touched. The
        /// verdict is written into cy's MSGCode and ED, and the return value is only the transfer
        /// status, so callers must test cy.MSGCode.
        /// </summary>
        int ChkGroupTerminalAvailable(CygnusFormat cy, string fd)
        {
            int ret;
            LISTREQUEST tmpReq = new LISTREQUEST();

            ret = PBXGetListup("F55", fd, false, tmpReq);
            
            if (ret == Constants.MAT_RCV_SUCCESS)
            {
                // The first reply row decides the result. If its code is not -1, that code and
                // text are passed through to cy unchanged.
                if(tmpReq[0].MSGCode == -1)
                {
                    // SD holds a numeric mode. Modes 1 to 3 and 5 to 8 leave cy with code -1 and
                    // count as available. Mode 4 and any other value become MAT_RCV_GROUPNOTEXIST.
                    switch(byte.Parse(tmpReq.SD(0)))
                    {
                        case 1:
                        case 2:
                        case 3:
                        case 5:
                        case 6:
                        case 7:
                        case 8:

                            cy.MSGCode = tmpReq[0].MSGCode;
                            cy.ED = tmpReq[0].ED;
                            break;

                        case 4: // 店着モード時はエラーとする
                        default:
                            
                            cy.MSGCode = Constants.MAT_RCV_GROUPNOTEXIST;
                            cy.ED = ConvErrMsg(cy.MSGCode);
                            break;
                    }

                }
                else
                {
                    cy.MSGCode = tmpReq[0].MSGCode;
                    cy.ED = tmpReq[0].ED;
                }
            }
            else
            {
                cy.MSGCode = ret;
                cy.ED = ConvErrMsg(cy.MSGCode);
            }

            return ret;
        }

        /// <summary>
        /// Follows a group's link chain from fd. Each call to PBXGetListup is taken to append its
        /// reply at the end of mRequest, and that reply's SD names the next terminal. The walk
        /// stops when the chain returns to fd, on a repeat, on an error reply or after linkLoopCnt
        /// reads.
        /// </summary>
        int GetGroupTerminalChain(string cmd, string fd)
        {
            int linkLoopCnt = 200;
            int maxGrpMemCnt = 60;
            int tmpCnt = 0;

            string tmpFD = fd;
            int ret = Constants.MAT_RCV_SUCCESS;

            List<string> lstProc = new List<string>();

            // fd is marked as visited before the first read, so a chain that leads back to it
            // counts as closed rather than as a loop.
            lstProc.Add(fd);

            do
            {
                ret = PBXGetListup(cmd, tmpFD, false);
                
                ++tmpCnt;
                
                if(ret != Constants.MAT_RCV_SUCCESS) break;

                // The reply to this read is the last row of mRequest, and that row is the one
                // marked with any chain error below.
                int lstLast = mRequest.Count - 1;

                if (mRequest.MSGCode(lstLast) == -1)
                {
                    tmpFD = mRequest.SD(lstLast);

                    // For example, with A to B to C to A the walk reads A, B and C, then sees A
                    // again and ends normally after three reads. A link to B instead of A would
                    // mark C's row as a link error.
                    if (lstProc.Contains(tmpFD))
                    {
                        if (tmpFD.Equals(fd))
                        {
                            // 正常終了
                            break;
                        }
                        else
                        {
                            // ループ検出
                            mRequest[lstLast].MSGCode = Constants.MAT_RCV_GROUP_LINK_ERR;
                            mRequest[lstLast].ED = ConvErrMsg(mRequest[lstLast].MSGCode);
                            break;
                        }

                    }
                    else
                    {
                        lstProc.Add(tmpFD);
                    }


                    
                }
                else
                {
                    // Reply codes 1 and 2 on the very first terminal mean the group has no links,
                    // so that row becomes NODATAFOUND.
                    if (mRequest.MSGCode(lstLast) == 1
                        || mRequest.MSGCode(lstLast) == 2)
                    {
                        // リンク先なし -> グループ名称登録完了
                        if (tmpCnt == 1)
                        {
                            mRequest[lstLast].MSGCode = Constants.MAT_RCV_NODATAFOUND;
                            mRequest[lstLast].ED = ConvErrMsg(mRequest[lstLast].MSGCode);
                            break;
                        }
                    }

                    // 先頭端末ならばグループ非登録
                    if (tmpCnt == 1)
                    {
                        // Any other error reply on the first terminal means the start terminal is
                        // not in a group.
                        mRequest[lstLast].MSGCode = Constants.MAT_RCV_GROUPNOTEXIST;
                        mRequest[lstLast].ED = ConvErrMsg(mRequest[lstLast].MSGCode);

                        break;
                    }

                    // An error reply partway along the chain means a link points nowhere valid, so
                    // that row is marked as a link error.
                    mRequest[lstLast].MSGCode = Constants.MAT_RCV_GROUP_LINK_ERR;
                    mRequest[lstLast].ED = ConvErrMsg(mRequest[lstLast].MSGCode);

                    break;
                }
            }
            while(tmpCnt < linkLoopCnt);

            // More than maxGrpMemCnt successful reads marks the last row as over count. The rows
            // already read are kept.
            if((ret == Constants.MAT_RCV_SUCCESS) && (tmpCnt > maxGrpMemCnt))      
            {
                mRequest[mRequest.Count - 1].MSGCode =  Constants.MAT_RCV_GROUP_OVERCNT;
                mRequest[mRequest.Count - 1].ED = ConvErrMsg(mRequest[mRequest.Count - 1].MSGCode);
            }

            return ret;
        }

        /// <summary>
        /// Reads cmd for each FD in order and stops at the first non-success status, which is then
        /// returned. The foreach runs over an array copy of fdList.
        /// </summary>
        int GetGroupConfigData(string cmd, List<string> fdList)
        {
            int ret = Constants.MAT_RCV_SUCCESS;

            foreach(var tmpList in fdList.ToArray())
            {

                ret = PBXGetListup(cmd, tmpList, false);

                if (ret != Constants.MAT_RCV_SUCCESS) break;
            }

            return ret;
        }
        /// <summary>
        /// グループハントPIC（順次）
        /// </summary>
        /// <param name="cy"></param>
        /// <param name="CMD"></param>
        private int PBX_LPICK_Listup(CygnusFormat cy, string CMD, string strFd, bool Filter)
        {
            int ret = Constants.MAT_RCV_SUCCESS;

            CygnusFormat tmpRCV = cy;

            _Parent.BusyType(Constants.MAT_RCV_99);

            // 逐次起動先の指定なし -> エラー
            if (strFd.Length <= 0)
            {
                // No start terminal was given, so the input is echoed with MAT_SND_NO_DATA. The
                // returned code is different, marking the transfer as impossible.
                tmpRCV.MSGCode = Constants.MAT_SND_NO_DATA;
                tmpRCV.ED = ConvErrMsg(tmpRCV.MSGCode);
                mRequest.AddtoList(tmpRCV);

                return Constants.MAT_RCV_IMPOSSIBLE_DATATRANSFER_PBX_STATUS;
            }

            // グループ端末有無チェック
            // グループ集合発信機能を持っているかどうか調べる
            ret = ChkGroupTerminalAvailable(tmpRCV, strFd);

            // An unavailable group is reported through the row ChkGroupTerminalAvailable filled
            // in. This method still returns success, unlike the one-shot call and hunt variants,
            // which return the check's status.
            if (tmpRCV.MSGCode != -1)
            {
                mRequest.AddtoList(tmpRCV);
                return Constants.MAT_RCV_SUCCESS;
            }

            // グループ端末番号が入力された場合は，
            // それを先頭に逐次起動先グループ端末番号を表示する．
            ret = GetGroupTerminalChain("160", strFd);

            return ret;
        }

        /// <summary>
        /// グループハント一斉呼出
        /// </summary>
        /// <param name="cy"></param>
        /// <param name="CMD"></param>
        private int PBX_LUCD_Listup(CygnusFormat cy, string CMD, string strFd, bool Filter)
        {
            int ret = Constants.MAT_RCV_SUCCESS;

            CygnusFormat tmpRCV = cy;

            _Parent.BusyType(Constants.MAT_RCV_99);

            // 一斉呼出起動先の指定なし -> エラー
            if (strFd.Length <= 0)
            {
                tmpRCV.MSGCode = Constants.MAT_SND_NO_DATA;
                tmpRCV.ED = ConvErrMsg(tmpRCV.MSGCode);
                mRequest.AddtoList(tmpRCV);

                return Constants.MAT_RCV_IMPOSSIBLE_DATATRANSFER_PBX_STATUS;
            }

            // Taken before the chain is read, so the rows from iStartCnt onward are the group's
            // terminals as read by GetGroupTerminalChain.
            int iStartCnt = mRequest.Count;

            // グループ端末有無チェック
            // グループ集合発信機能を持っているかどうか調べる
            ret = ChkGroupTerminalAvailable(tmpRCV, strFd);

            if (tmpRCV.MSGCode != -1)
            {
                mRequest.AddtoList(tmpRCV);
                return ret;
            }

            ret = GetGroupTerminalChain("170", strFd);
            if (ret != Constants.MAT_RCV_SUCCESS)
            {
                return ret;
            }

            // 上記で取得した端末集合に存在する各端末に登録されている
            // グループ端末or局番号を取得して，「グループハント一斉呼出」をリストアップ
            List<string> tmpList = new List<string>();

            // The member FDs are collected before any further reads. This keeps the "171" replies
            // added next out of the list used for "172".
            for (int procChainCnt = iStartCnt; procChainCnt < mRequest.Count; ++procChainCnt)
            {
                tmpList.Add(mRequest.FD(procChainCnt));
            }

             // Each member's settings are read with "171" and then with "172", giving two passes
             // over the same terminals. The second pass is skipped if the first fails.
             ret = GetGroupConfigData("171", tmpList);
            
            if(ret != Constants.MAT_RCV_SUCCESS)
            {
                return ret;
            }

            ret = GetGroupConfigData("172", tmpList);           

            return ret;
        }
        /// <summary>
        /// グループハント（順次）
        /// </summary>
        /// <param name="cy"></param>
        /// <param name="CMD"></param>
        private int PBX_LHUNT_Listup(CygnusFormat cy, string CMD, string strFd, bool Filter)
        {
            int ret = Constants.MAT_RCV_SUCCESS;

            CygnusFormat tmpRCV = cy;

            _Parent.BusyType(Constants.MAT_RCV_99);

            // グループ・ハント順次呼出起動先指定なし -> エラー
            if (strFd.Length <= 0)
            {
                tmpRCV.MSGCode = Constants.MAT_SND_NO_DATA;
                tmpRCV.ED = ConvErrMsg(tmpRCV.MSGCode);
                mRequest.AddtoList(tmpRCV);

                return Constants.MAT_RCV_IMPOSSIBLE_DATATRANSFER_PBX_STATUS;
            }

            int iStartCnt = mRequest.Count;

            // グループ端末有無チェック
            // グループ集合発信機能を持っているかどうか調べる
            ret = ChkGroupTerminalAvailable(tmpRCV, strFd);

            if (tmpRCV.MSGCode != -1)
            {
                mRequest.AddtoList(tmpRCV);
                return ret;
            }

            // Same pattern as the one-shot call listing: check the group, read the chain with
            // "180", then read the members.
            ret = GetGroupTerminalChain("180", strFd);

            if (ret != Constants.MAT_RCV_SUCCESS)
            {
                return ret;
            }

            // 上記で取得した端末集合に存在する各端末に登録されている
            // グループ端末を取得して，「グループハント（順次）」をリストアップ
            List<string> tmpList = new List<string>();

            for (int procChainCnt = iStartCnt; procChainCnt < mRequest.Count; ++procChainCnt)
            {
                tmpList.Add(mRequest.FD(procChainCnt));
            }

            // Each chain member's sequential hunt setting is read with "181". The status of the
            // first failure, or success, is returned.
            ret = GetGroupConfigData("181", tmpList);

            return ret;
        }

        /// <summary>
        /// Adds its rows to the supplied lreq rather than to mRequest. It reads the 771 record for
        /// the station in cy.FD, then probes 774, 77D and 77E in turn.
        /// </summary>
        private int PBX_L77STN_Listup(CygnusFormat cy, LISTREQUEST lreq)
        {
            int status = Constants.MAT_RCV_SUCCESS;

            CygnusDataMethod cr;

            string tmpFD = cy.FD;

            // An empty FD is reported as no data in lreq, and nothing is sent to the PBX.
            if (tmpFD == string.Empty)
            {
                CygnusFormat tmpRCV = cy;
                tmpRCV.MSGCode = Constants.MAT_SND_NO_DATA;
                tmpRCV.ED = ConvErrMsg(tmpRCV.MSGCode);
                lreq.AddtoList(tmpRCV);

                return Constants.MAT_SND_NO_DATA;
            }

            _Parent.BusyType(Constants.MAT_RCV_99);

            _Parent.BusyMessage(lng.MSG(0x2e) + " 771>" + tmpFD);
            cr = new CygnusDataMethod();
            cr.Add((byte)1, new String[] { "771", tmpFD });
            status = this._Parent.PBXComm.MATtoSend(cr);
            // The 771 reply is always recorded. The follow-up commands run only if the send
            // succeeded and the reply was either -1 or NODATAFOUND.
            AddRequest(cr, lreq);

            if (status != Constants.MAT_RCV_SUCCESS || (cr.ErrCD != -1 && cr.ErrCD != Constants.MAT_RCV_NODATAFOUND))
            {
                return status;
            }

            // The follow-up commands are tried in this order. ErrCD 153 from one of them moves on
            // to the next without recording anything.
            String[] arrCMD = new String[] { "774", "77D", "77E" };

            for (int i = Constants.MAT_RCV_0; i < arrCMD.Length; i++)
            {
                
                _Parent.BusyType(Constants.MAT_RCV_99);

                _Parent.BusyMessage(lng.MSG(0x2e) + " " + arrCMD[i] + ">" + tmpFD);
                cr = new CygnusDataMethod();
                cr.Add((byte)1, new String[] { arrCMD[i], tmpFD });
                status = this._Parent.PBXComm.MATtoSend(cr);

                if (status != Constants.MAT_RCV_SUCCESS)
                {
                    AddRequest(cr, lreq);
                    break;
                }

                // The first reply with any other code, including -1, is recorded and ends the
                // probing. So at most one of the three follow-up replies is added, and none is
                // added if all three return 153.
                if (cr.ErrCD != 153)
                {
                    AddRequest(cr, lreq);
                    break;
                }
            }


            // Returns the status of the last command sent. A recorded PBX error code does not
            // change it, as long as the send itself succeeded.
            return status;
        }
    }
}

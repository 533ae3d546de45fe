/*
 * Backs up PBX listup data by enumerating address ranges and sending one query per address. Most
 * scan methods load an XML file from the Database folder under OPProperties.AppFullPath. They
 * gather the cmddata entries whose cmd text equals the requested command into parallel arrays,
 * then build command and FD strings with numeric format strings and hand each pair to
 * PBXGetListup. PBXGetListup sends a single message through _Parent.PBXComm, updates the busy
 * display, and passes the response, or an error record for a failed send, to AddRequest. The
 * number-plan and max-digit scans instead walk hex digits 0 to B and recurse into a prefix when
 * the response calls for it. A 0x1002 status from a send stops the scan and is returned to the
 * caller.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MAT.Cygnus;
using System.Xml;
using NORREVO;

namespace MAT.Application
{
    /// <summary>
    /// Cygnus 用ＭＡＴ
    /// </summary>
    public partial class CygnusMAT : MAT.Application.Interface.IMATtoCMD
    {
        #region " YYxxFD_Listup "
        /// <summary>
        /// YYxxFD全スキャン
        /// </summary>
        /// <param name="Filter">エラー表示拒否フラグ</param>
        /// <remarks>YYxxFD型のLISTUPをバックアップする。</remarks>
        int PBX_YY_xyFD_Listup(CygnusFormat cy, string CMD, string strYY, bool Filter)
        {
            CygnusFormat cyRes;
            int rtn = PIMConst.RETNOERR;
            // The nine arrays are parallel: slot n of each describes the n-th matching cmddata
            // entry, and the index intY used in both scan passes refers to the same slot in all of
            // them.
            int[] YYMin=new int[0];
            int[] YYMax=new int[0];
            string[] YYFm = new string[0];
            int[] XMin=new int[0];
            int[] XMax=new int[0];
            string[] XFm = new string[0];
            int[] YMin=new int[0];
            int[] YMax=new int[0];
            string[] YFm = new string[0];
            int intCMDCount = 0;
            string strCMD;
            int intYY=0;
            // strFDData maps each entry index to its precomputed YY strings. listFDData holds
            // whichever list is current, so the finally block can clear it even after an early
            // return.
            Dictionary<int, List<string>> strFDData = null;
            List<string> listFDData = null;

            XmlDocument objXml = new XmlDocument();
            try
            {
                // Any load failure, such as a missing file or malformed XML, sets RETERR and
                // message 4100 on cy, adds it to mRequest and returns RETERR before any query is
                // sent.
                objXml.Load(OPProperties.AppFullPath + "\\Database\\YY_xyFD_Listup.xml");
            }
            catch
            {
                cyRes = cy;
                cyRes.MSGCode = PIMConst.RETERR;
                cyRes.ED = ConvErrMsg(4100);
                mRequest.AddtoList(cyRes);
                return PIMConst.RETERR;
            }

            XmlNodeList xNode;
            // Selects every cmddata element directly under the listup root. The matching loop
            // below runs outside any try, so an exception raised while reading an entry reaches
            // the caller.
            xNode = objXml.SelectNodes("listup/cmddata");

            foreach (XmlNode xnList in xNode)
            {
                // Only entries whose cmd text equals CMD exactly (ordinal, case-sensitive) are
                // used. Several entries may match, and each one becomes its own slot.
                if (xnList.SelectSingleNode("cmd").InnerText == CMD)
                {
                    //Get YY min
                    XmlNode xnYYmin = xnList.SelectSingleNode("YYmin");
                    //Get YY max
                    XmlNode xnYYmax = xnList.SelectSingleNode("YYmax");
                    //Get YY Format
                    XmlNode xnYYfm = xnList.SelectSingleNode("YYFM");
                    //Get x min
                    XmlNode xnXmin = xnList.SelectSingleNode("Xmin");
                    //Get x max
                    XmlNode xnXmax = xnList.SelectSingleNode("Xmax");
                    //Get x Format
                    XmlNode xnXfm = xnList.SelectSingleNode("XFM");
                    //Get Y min
                    XmlNode xnYmin = xnList.SelectSingleNode("Ymin");
                    //Get Y max
                    XmlNode xnYmax = xnList.SelectSingleNode("Ymax");
                    //Get Y Format
                    XmlNode xnYfm = xnList.SelectSingleNode("YFM");

                    //Get data length
                    Array.Resize<int>(ref YYMin, intCMDCount + 1);
                    // The arrays grow by one slot per match. When nothing matches they stay empty
                    // and intCMDCount stays 0, so both passes below do nothing and RETNOERR is
                    // returned.
                    Array.Resize<int>(ref YYMax, intCMDCount + 1);
                    Array.Resize<string>(ref YYFm, intCMDCount + 1);
                    Array.Resize<int>(ref XMin, intCMDCount + 1);
                    Array.Resize<int>(ref XMax, intCMDCount + 1);
                    Array.Resize<string>(ref XFm, intCMDCount + 1);
                    Array.Resize<int>(ref YMin, intCMDCount + 1);
                    Array.Resize<int>(ref YMax, intCMDCount + 1);
                    Array.Resize<string>(ref YFm, intCMDCount + 1);

                    // int.Parse throws on empty or non-numeric text, and a missing child node
                    // makes InnerText throw. Neither case is caught here.
                    YYMin[intCMDCount] = int.Parse(xnYYmin.InnerText);
                    YYMax[intCMDCount] = int.Parse(xnYYmax.InnerText);
                    YYFm[intCMDCount] = xnYYfm.InnerText;
                    XMin[intCMDCount] = int.Parse(xnXmin.InnerText);
                    XMax[intCMDCount] = int.Parse(xnXmax.InnerText);
                    XFm[intCMDCount] = xnXfm.InnerText;
                    YMin[intCMDCount] = int.Parse(xnYmin.InnerText);
                    YMax[intCMDCount] = int.Parse(xnYmax.InnerText);
                    YFm[intCMDCount] = xnYfm.InnerText;

                    intCMDCount++;
                }
            }

            //Convert Check
            if (strYY.Length != 0)
            {
                // A non-empty strYY must parse as an integer. Otherwise message code 131 is added
                // to mRequest and 131 is returned before any query. An empty strYY means every YY
                // value in each entry's range is scanned.
                if (!int.TryParse(strYY, out intYY))
                {
                    cyRes = cy;
                    cyRes.MSGCode = 131;
                    cyRes.ED = ConvErrMsg(131);
                    mRequest.AddtoList(cyRes);
                    return 131;
                }
            }

            try
            {
                //一旦バックアップを取る
                //VPI,VACSを共通したデータを先行して作成（速度UP）
                strFDData = new Dictionary<int, List<string>>();
                // First pass: for each entry, build the list of YY suffixes. Example: YYmin 0,
                // YYmax 2, YYFM "00" and an empty strYY give "00","01","02". With strYY "1" the
                // list is only "01".
                for (int intY = 0; intY <= intCMDCount - 1; intY++)
                {
                    listFDData = new List<string>();
                    for (int intYY1 = YYMin[intY]; intYY1 <= YYMax[intY]; intYY1++)
                    {
                        if (strYY.Length == 0 || intYY1 == intYY)
                        {
                            // With an empty YY format, each selected YY value adds an empty
                            // string. CMD alone is then used as the command prefix, once per
                            // selected value.
                            if (YYFm[intY].Length == 0)
                            {
                                listFDData.Add(string.Empty);
                            }
                            else
                            {
                                listFDData.Add(intYY1.ToString(YYFm[intY]));
                            }

                            //VPI,VACSは特定のYY番号の場合は探索終了させる
                            if (strYY.Length != 0) 
                            {
                                // Only one value in the range can equal intYY, so the inner loop
                                // stops at the first match. If intYY lies outside the range, the
                                // list stays empty and that entry sends nothing.
                                break;
                            }
                        }
                    }
                    // intY is unique per pass, so Dictionary.Add never meets a duplicate key here.
                    strFDData.Add(intY, listFDData);
                }

                // Second pass: for every YY suffix, x runs from XMin to XMax. When YFM is set, y
                // also runs from YMin to YMax and both are formatted and concatenated as the FD.
                // Example: XFM "0", YFM "00", x 3, y 7 and YY suffix "01" send (CMD+"01", "307").
                for (int intY = 0; intY <= intCMDCount - 1; intY++)
                {
                    listFDData = strFDData[intY];
                    foreach (var strFD in listFDData)
                    {
                        for (int intX = XMin[intY]; intX <= XMax[intY]; intX++)
                        {
                            if (YFm[intY].Length != 0)
                            {
                                for (int intX2 = YMin[intY]; intX2 <= YMax[intY]; intX2++)
                                {
                                    // ToString with a custom numeric format pads with zeros as the
                                    // format asks. An empty format string falls back to the
                                    // general format, which is plain decimal.
                                    strCMD = intX.ToString(XFm[intY]) + intX2.ToString(YFm[intY]);
                                    rtn = PBXGetListup(CMD + strFD, strCMD, Filter);
                                    // Only 0x1002 ends this scan early. Other non-zero results
                                    // were already recorded by PBXGetListup, so the loop goes on,
                                    // and rtn ends up holding the status of the last query sent.
                                    if (rtn == 0x1002)
                                    {
                                        return rtn;
                                    }
                                }
                            }
                            else
                            {
                                // With no Y format, only x is formatted and sent as the FD. Each
                                // YY suffix then produces XMax-XMin+1 queries.
                                rtn = PBXGetListup(CMD + strFD, intX.ToString(XFm[intY]), Filter);
                                if (rtn == 0x1002)
                                {
                                    return rtn;
                                }
                            }
                        }
                    }
                    // The entry's list is no longer needed once every one of its suffixes has been
                    // scanned.
                    listFDData.Clear();
                }
            }
            catch
            {
                // Any exception in either pass, such as an invalid format string, becomes RETERR
                // without adding anything to mRequest.
                rtn = PIMConst.RETERR;
            }
            finally
            {
                // The finally block also runs after the early returns for 0x1002, so the last list
                // and the dictionary are cleared on every exit from the try.
                if (listFDData != null)
                {
                    listFDData.Clear();
                }
                if (strFDData != null)
                {
                    strFDData.Clear();
                }
            }

            return rtn;
        }
        #endregion

        #region " xxYYFD_Listup "
        /// <summary>
        /// xxYYFD全スキャン
        /// </summary>
        /// <param name="Filter">エラー表示拒否フラグ</param>
        /// <remarks>xxYYFD型のLISTUPをバックアップする。</remarks>
        int PBX_xxYY_multiFD_Listup(CygnusFormat cy, string CMD, string strFd, bool Filter)
        {
            CygnusFormat cyRes;
            int rtn = PIMConst.RETNOERR;
            // Thirteen parallel arrays, one slot per matching entry. Here the command prefix comes
            // from the entry's Usecmd text rather than from CMD.
            string[] strCMD = new string[0];
            int[] intX1Min = new int[0];
            int[] intX1Max = new int[0];
            string[] strX1Fm = new string[0];
            int[] intX1Step = new int[0];
            int[] intX2Min = new int[0];
            int[] intX2Max = new int[0];
            string[] strX2Fm = new string[0];
            int[] intX2Step = new int[0];
            int[] intFDNoneMin = new int[0];
            int[] intFDNoneMax = new int[0];
            string[] strFDNoneFm = new string[0];
            int[] intFDNoneStep = new int[0];
            int intCMDCount = 0;
            int intStep;
            int intFD =0;
            Dictionary<int, List<string>> strFDData = null;
            List<string> listFDData = null;

            XmlDocument objXml = new XmlDocument();
            try
            {
                objXml.Load(OPProperties.AppFullPath + "\\Database\\xxYY_multiFD_Listup.xml");
            }
            catch
            {
                cyRes = cy;
                cyRes.MSGCode = PIMConst.RETERR;
                cyRes.ED = ConvErrMsg(4100);
                mRequest.AddtoList(cyRes);
                return PIMConst.RETERR;
            }

            XmlNodeList xNode;
            xNode = objXml.SelectNodes("listup/cmddata");

            foreach (XmlNode xnList in xNode)
            {
                if (xnList.SelectSingleNode("cmd").InnerText == CMD)
                {
                    //Get Use cmd
                    XmlNode xnCMD = xnList.SelectSingleNode("Usecmd");
                    //Get x1 min
                    XmlNode xnX1min = xnList.SelectSingleNode("X1min");
                    //Get x1 max
                    XmlNode xnX1max = xnList.SelectSingleNode("X1max");
                    //Get x1 Format
                    XmlNode xnX1fm = xnList.SelectSingleNode("X1FM");
                    //Get x1 Step
                    XmlNode xnX1step = xnList.SelectSingleNode("X1step");
                    //Get x2 min
                    XmlNode xnX2min = xnList.SelectSingleNode("X2min");
                    //Get x2 max
                    XmlNode xnX2max = xnList.SelectSingleNode("X2max");
                    //Get x2 Format
                    XmlNode xnX2fm = xnList.SelectSingleNode("X2FM");
                    //Get x2 Step
                    XmlNode xnX2step = xnList.SelectSingleNode("X2step");
                    //Get None FD min
                    XmlNode xnNoneFDMin = xnList.SelectSingleNode("NoneFDmin");
                    //Get None FD max
                    XmlNode xnNoneFDMax = xnList.SelectSingleNode("NoneFDmax");
                    //Get None FD Format
                    XmlNode xnNoneFDfm = xnList.SelectSingleNode("NoneFDFM");
                    //Get None FD step
                    XmlNode xnNoneFDStep = xnList.SelectSingleNode("NoneFDstep");

                    //Get data length
                    Array.Resize<string>(ref strCMD, intCMDCount + 1);
                    Array.Resize<int>(ref intX1Min, intCMDCount + 1);
                    Array.Resize<int>(ref intX1Max, intCMDCount + 1);
                    Array.Resize<string>(ref strX1Fm, intCMDCount + 1);
                    Array.Resize<int>(ref intX1Step, intCMDCount + 1);
                    Array.Resize<int>(ref intX2Min, intCMDCount + 1);
                    Array.Resize<int>(ref intX2Max, intCMDCount + 1);
                    Array.Resize<string>(ref strX2Fm, intCMDCount + 1);
                    Array.Resize<int>(ref intX2Step, intCMDCount + 1);
                    Array.Resize<int>(ref intFDNoneMin, intCMDCount + 1);
                    Array.Resize<int>(ref intFDNoneMax, intCMDCount + 1);
                    Array.Resize<string>(ref strFDNoneFm, intCMDCount + 1);
                    Array.Resize<int>(ref intFDNoneStep, intCMDCount + 1);

                    strCMD[intCMDCount] = xnCMD.InnerText;
                    intX1Min[intCMDCount] = int.Parse(xnX1min.InnerText);
                    intX1Max[intCMDCount] = int.Parse(xnX1max.InnerText);
                    strX1Fm[intCMDCount] = xnX1fm.InnerText;
                    // A step whose text does not parse as an integer, including an empty one,
                    // defaults to 1. The X2 and NoneFD steps follow the same rule.
                    if (!int.TryParse(xnX1step.InnerText, out intStep))
                    {
                        intStep = 1;
                    }
                    intX1Step[intCMDCount] = intStep;

                    intX2Min[intCMDCount] = int.Parse(xnX2min.InnerText);
                    intX2Max[intCMDCount] = int.Parse(xnX2max.InnerText);
                    strX2Fm[intCMDCount] = xnX2fm.InnerText;
                    if (!int.TryParse(xnX2step.InnerText, out intStep))
                    {
                        intStep = 1;
                    }
                    intX2Step[intCMDCount] = intStep;

                    intFDNoneMin[intCMDCount] = int.Parse(xnNoneFDMin.InnerText);
                    intFDNoneMax[intCMDCount] = int.Parse(xnNoneFDMax.InnerText);
                    strFDNoneFm[intCMDCount] = xnNoneFDfm.InnerText;
                    if (!int.TryParse(xnNoneFDStep.InnerText, out intStep))
                    {
                        intStep = 1;
                    }
                    intFDNoneStep[intCMDCount] = intStep;

                    intCMDCount++;
                }
            }

            try
            {
                //一旦バックアップを取る
                //VPI,VACSを共通したデータを先行して作成（速度UP）
                strFDData = new Dictionary<int, List<string>>();
                // First pass: for each entry, build its FD list by walking NoneFDmin to NoneFDmax
                // in steps of NoneFDstep.
                for (int intY = 0; intY <= intCMDCount - 1; intY++)
                {
                    listFDData = new List<string>();
                    for (int intFD1 = intFDNoneMin[intY]; intFD1 <= intFDNoneMax[intY]; intFD1 = intFD1 + intFDNoneStep[intY])
                    {
                        //指定FD時
                        if (strFd.Length != 0 && strFDNoneFm[intY].Length != 0)
                        {
                            // strFd is parsed only when the entry has an FD format and at least
                            // one loop iteration runs. A failure adds code 131 to mRequest and
                            // returns 131, and the finally block still clears the collections.
                            if (!int.TryParse(strFd, out intFD))
                            {
                                cyRes = cy;
                                cyRes.MSGCode = 131;
                                cyRes.ED = ConvErrMsg(131);
                                mRequest.AddtoList(cyRes);
                                return 131;
                            }
                            // When an FD is specified, range values that differ from it are
                            // skipped. At most one formatted value is therefore added per entry,
                            // for a step that reaches it.
                            if (intFD1 != intFD)
                            {
                                continue;
                            }
                        }

                        if (strFDNoneFm[intY].Length != 0)
                        {
                            listFDData.Add(intFD1.ToString(strFDNoneFm[intY]));
                        }
                        else
                        {
                            // An entry with an empty NoneFD format uses the caller's strFd
                            // verbatim, even when empty, exactly once, and then stops walking its
                            // range.
                            listFDData.Add(strFd);
                            break;
                        }
                    }

                    // A specified FD that matched no value in the range, or sat beside an empty
                    // range, is still queried as given. Example: range 0..15, format "00", strFd
                    // "20" gives the list ["20"]. With an empty strFd and an empty range the list
                    // stays empty and the entry sends nothing.
                    if (listFDData.Count == 0 && strFd.Length != 0)
                    {
                        listFDData.Add(strFd);
                    }
                    strFDData.Add(intY, listFDData);
                }

                // Second pass: x1 walks its range by X1step and is appended to Usecmd. Each FD is
                // then sent, and when X2FM is set, x2 is appended to the command rather than to
                // the FD. Example: Usecmd "K", X1FM "0", X2FM "0", x1 2, x2 5 and FD "03" send
                // ("K25","03").
                for (int intY = 0; intY <= intCMDCount - 1; intY++)
                {
                    listFDData = strFDData[intY];

                    int intX1 = intX1Min[intY];
                    while (intX1 <= intX1Max[intY])
                    {
                        string strCmd = strCMD[intY] + intX1.ToString(strX1Fm[intY]);

                        foreach (var strFD1 in listFDData)
                        {
                            if (strX2Fm[intY].Length != 0)
                            {
                                int intX2 = intX2Min[intY];
                                while (intX2 <= intX2Max[intY])
                                {
                                    string strX2s = intX2.ToString(strX2Fm[intY]);
                                    rtn = PBXGetListup(strCmd + strX2s, strFD1, Filter);
                                    // Unlike the YY/xy scan, any result other than RETNOERR stops
                                    // this scan and is returned.
                                    if (rtn != PIMConst.RETNOERR)
                                    {
                                        return rtn;
                                    }
                                    intX2 = intX2 + intX2Step[intY];
                                }
                            }
                            else
                            {
                                rtn = PBXGetListup(strCmd, strFD1, Filter);
                                if (rtn != PIMConst.RETNOERR)
                                {
                                    return rtn;
                                }
                            }
                        }
                        // x1 advances by its configured step, so a step of 2 from 0 to 6 visits 0,
                        // 2, 4 and 6.
                        intX1 = intX1 + intX1Step[intY];
                    }
                    listFDData.Clear();
                }
            }
            catch
            {
                // Exceptions from either pass, such as bad format strings, become RETERR without
                // an added message.
                rtn = PIMConst.RETERR;
            }
            finally
            {
                // Runs on every exit from the try, including the 131 and early-status returns,
                // leaving both collections empty.
                if (listFDData != null)
                {
                    listFDData.Clear();
                }
                if (strFDData != null)
                {
                    strFDData.Clear();
                }
            }

            return rtn;
        }
        #endregion

        #region " YYxFDxx_Listup "
        /// <summary>
        /// YYxFDxx全スキャン
        /// </summary>
        /// <param name="Filter">エラー表示拒否フラグ</param>
        /// <remarks>YYxFDxx型のLISTUPをバックアップする。</remarks>
        int PBX_multiYY_xxFD_Listup(CygnusFormat cy, string CMD, string strFd, bool Filter)
        {
            CygnusFormat cyRes;
            int rtn = PIMConst.RETNOERR;
            string[] strCMD = new string[0];
            int[] intX1Min = new int[0];
            int[] intX1Max = new int[0];
            string[] strX1Fm = new string[0];
            int[] intX1Step = new int[0];
            int[] intX2Min = new int[0];
            int[] intX2Max = new int[0];
            string[] strX2Fm = new string[0];
            int[] intX2Step = new int[0];
            // The NoneFD settings are single values rather than arrays. When several entries
            // match, the last entry's range, format and step apply to all of them.
            int intFDNoneMin = 0;
            int intFDNoneMax = 0;
            string strFDNoneFm = "";
            int intFDNoneStep = 1;
            int intCMDCount = 0;
            int intStep;

            XmlDocument objXml = new XmlDocument();
            try
            {
                // A load failure adds RETERR and message 4100 to mRequest and returns before any
                // query.
                objXml.Load(OPProperties.AppFullPath + "\\Database\\multiYY_xxFD_Listup.xml");
            }
            catch
            {
                cyRes = cy;
                cyRes.MSGCode = PIMConst.RETERR;
                cyRes.ED = ConvErrMsg(4100);
                mRequest.AddtoList(cyRes);
                return PIMConst.RETERR;
            }

            XmlNodeList xNode;
            xNode = objXml.SelectNodes("listup/cmddata");

            foreach (XmlNode xnList in xNode)
            {
                if (xnList.SelectSingleNode("cmd").InnerText == CMD)
                {
                    //Get Use cmd
                    XmlNode xnCMD = xnList.SelectSingleNode("Usecmd");
                    //Get x1 min
                    XmlNode xnX1min = xnList.SelectSingleNode("X1min");
                    //Get x1 max
                    XmlNode xnX1max = xnList.SelectSingleNode("X1max");
                    //Get x1 Format
                    XmlNode xnX1fm = xnList.SelectSingleNode("X1FM");
                    //Get x1 Step
                    XmlNode xnX1step = xnList.SelectSingleNode("X1step");
                    //Get x2 min
                    XmlNode xnX2min = xnList.SelectSingleNode("X2min");
                    //Get x2 max
                    XmlNode xnX2max = xnList.SelectSingleNode("X2max");
                    //Get x2 Format
                    XmlNode xnX2fm = xnList.SelectSingleNode("X2FM");
                    //Get x2 Step
                    XmlNode xnX2step = xnList.SelectSingleNode("X2step");
                    //Get None FD min
                    XmlNode xnNoneFDMin = xnList.SelectSingleNode("NoneFDmin");
                    //Get None FD max
                    XmlNode xnNoneFDMax = xnList.SelectSingleNode("NoneFDmax");
                    //Get None FD Format
                    XmlNode xnNoneFDfm = xnList.SelectSingleNode("NoneFDFM");
                    //Get None FD step
                    XmlNode xnNoneFDStep = xnList.SelectSingleNode("NoneFDstep");

                    //Get data length
                    Array.Resize<string>(ref strCMD, intCMDCount + 1);
                    Array.Resize<int>(ref intX1Min, intCMDCount + 1);
                    Array.Resize<int>(ref intX1Max, intCMDCount + 1);
                    Array.Resize<string>(ref strX1Fm, intCMDCount + 1);
                    Array.Resize<int>(ref intX1Step, intCMDCount + 1);
                    Array.Resize<int>(ref intX2Min, intCMDCount + 1);
                    Array.Resize<int>(ref intX2Max, intCMDCount + 1);
                    Array.Resize<string>(ref strX2Fm, intCMDCount + 1);
                    Array.Resize<int>(ref intX2Step, intCMDCount + 1);

                    strCMD[intCMDCount] = xnCMD.InnerText;
                    intX1Min[intCMDCount] = int.Parse(xnX1min.InnerText);
                    intX1Max[intCMDCount] = int.Parse(xnX1max.InnerText);
                    strX1Fm[intCMDCount] = xnX1fm.InnerText;
                    if (!int.TryParse(xnX1step.InnerText, out intStep))
                    {
                        intStep = 1;
                    }
                    intX1Step[intCMDCount] = intStep;

                    intX2Min[intCMDCount] = int.Parse(xnX2min.InnerText);
                    intX2Max[intCMDCount] = int.Parse(xnX2max.InnerText);
                    strX2Fm[intCMDCount] = xnX2fm.InnerText;
                    if (!int.TryParse(xnX2step.InnerText, out intStep))
                    {
                        intStep = 1;
                    }
                    intX2Step[intCMDCount] = intStep;

                    // These assignments overwrite the values from any earlier matching entry, so
                    // only the last match's FD settings survive the loop.
                    intFDNoneMin = int.Parse(xnNoneFDMin.InnerText);
                    intFDNoneMax = int.Parse(xnNoneFDMax.InnerText);
                    strFDNoneFm = xnNoneFDfm.InnerText;
                    if (!int.TryParse(xnNoneFDStep.InnerText, out intStep))
                    {
                        intStep = 1;
                    }
                    intFDNoneStep = intStep;
                    intCMDCount++;
                }
            }

            //Convert Check
            if (strFd.Length != 0)
            {
                // A specified FD replaces the XML minimum directly. A non-integer adds code 131 to
                // mRequest and returns 131.
                if (!int.TryParse(strFd, out intFDNoneMin))
                {
                    cyRes = cy;
                    cyRes.MSGCode = 131;
                    cyRes.ED = ConvErrMsg(131);
                    mRequest.AddtoList(cyRes);
                    return 131;
                }

                // The parsed value's decimal text must not be longer than the FD format. Example:
                // format "00" with strFd "123" gives 3 > 2, so code 129 goes to AddRequest and 129
                // is returned. "007" parses to 7 and passes. A negative value counts its minus
                // sign.
                if (intFDNoneMin.ToString().Length > strFDNoneFm.Length)
                {
                    cyRes = cy;
                    cyRes.MSGCode = 129;
                    cyRes.ED = ConvErrMsg(129);
                    AddRequest(cyRes);
                    return 129;
                }
                // Setting max equal to min makes the FD loop run once for the requested value,
                // whether or not it lies inside the XML range.
                intFDNoneMax = intFDNoneMin;
            }
            int intFd;
            string strCmdm;
            // FD is the outermost loop, so every entry is scanned for one FD before the next FD
            // starts. No try surrounds this block, so format or lookup exceptions reach the
            // caller.
            for (intFd = intFDNoneMin; intFd <= intFDNoneMax; intFd = intFd + intFDNoneStep)
            {
                for (int intY = 0; intY <= intCMDCount - 1; intY++)
                {
                    // The CMD parameter is reused as the built command: Usecmd followed by the
                    // formatted FD. Example: Usecmd "P", FD format "00", FD 3 give "P03".
                    CMD = strCMD[intY] + intFd.ToString(strFDNoneFm);
                    for (int intX1 = intX1Min[intY]; intX1 <= intX1Max[intY]; intX1 = intX1 + intX1Step[intY])
                    {
                        // The formatted x1 (and x2 when X2FM is set) become the second argument.
                        // Example: X1FM "0", X2FM "00", x1 1, x2 4 send "104".
                        strCmdm = intX1.ToString(strX1Fm[intY]);
                        if (strX2Fm[intY].Length != 0)
                        {
                            for (int intX2 = intX2Min[intY]; intX2 <= intX2Max[intY]; intX2 = intX2 + intX2Step[intY])
                            {
                                string strCmds = strCmdm + intX2.ToString(strX2Fm[intY]);
                                // The first result other than RETNOERR ends the scan and is
                                // returned.
                                rtn = PBXGetListup(CMD, strCmds, Filter);
                                if (rtn != PIMConst.RETNOERR)
                                {
                                    return rtn;
                                }
                            }
                        }
                        else
                        {
                            rtn = PBXGetListup(CMD, strCmdm, Filter);
                            if (rtn != PIMConst.RETNOERR)
                            {
                                return rtn;
                            }
                        }
                    }
                }
            }

            // Reaching here means every query returned RETNOERR, or none was sent because nothing
            // matched.
            return rtn;
        }
        #endregion

        #region " YYxxFD降順スキャン "
        /// <summary>
        /// YYxxFD全スキャン
        /// </summary>
        /// <param name="Filter">エラー表示拒否フラグ</param>
        /// <remarks>YYxxFD型のLISTUPをバックアップする。</remarks>
        int PBX_YY_FD_Listup(CygnusFormat cy, string CMD, bool Filter)
        {
            CygnusFormat cyRes;
            int rtn = PIMConst.RETNOERR;
            int[] YYMin=new int[0];
            int[] YYMax=new int[0];
            string[] YYFm = new string[0];
            // Six parallel arrays describe each matching entry's YY and FD ranges and formats.
            int[] FDMin=new int[0];
            int[] FDMax=new int[0];
            string[] FDFm=new string[0];
            int intCMDCount = 0;

            XmlDocument objXml = new XmlDocument();
            try
            {
                // A load failure adds RETERR and message 4100 to mRequest and returns before any
                // query.
                objXml.Load(OPProperties.AppFullPath + "\\Database\\YY_FD_Listup.xml");
            }
            catch
            {
                cyRes = cy;
                cyRes.MSGCode = PIMConst.RETERR;
                cyRes.ED = ConvErrMsg(4100);
                mRequest.AddtoList(cyRes);
                return PIMConst.RETERR;
            }

            XmlNodeList xNode;
            xNode = objXml.SelectNodes("listup/cmddata");

            foreach (XmlNode xnList in xNode)
            {
                // Entries match on exact cmd text. Parsing errors from missing or non-numeric
                // range nodes are not caught in this method.
                if (xnList.SelectSingleNode("cmd").InnerText == CMD)
                {
                    //Get YY min
                    XmlNode xnYYmin = xnList.SelectSingleNode("YYmin");
                    //Get YY max
                    XmlNode xnYYmax = xnList.SelectSingleNode("YYmax");
                    //Get YY Format
                    XmlNode xnYYfm = xnList.SelectSingleNode("YYFM");
                    //Get FD min
                    XmlNode xnFDmin = xnList.SelectSingleNode("FDmin");
                    //Get FD max
                    XmlNode xnFDmax = xnList.SelectSingleNode("FDmax");
                    //Get FD Format
                    XmlNode xnFDfm = xnList.SelectSingleNode("FDFM");

                    //Get data length
                    Array.Resize<int>(ref YYMin, intCMDCount + 1);
                    Array.Resize<int>(ref YYMax, intCMDCount + 1);
                    Array.Resize<string>(ref YYFm, intCMDCount + 1);
                    Array.Resize<int>(ref FDMin, intCMDCount + 1);
                    Array.Resize<int>(ref FDMax, intCMDCount + 1);
                    Array.Resize<string>(ref FDFm, intCMDCount + 1);

                    YYMin[intCMDCount] = int.Parse(xnYYmin.InnerText);
                    YYMax[intCMDCount] = int.Parse(xnYYmax.InnerText);
                    YYFm[intCMDCount] = xnYYfm.InnerText;
                    FDMin[intCMDCount] = int.Parse(xnFDmin.InnerText);
                    FDMax[intCMDCount] = int.Parse(xnFDmax.InnerText);
                    FDFm[intCMDCount] = xnFDfm.InnerText;

                    intCMDCount++;
                }
            }

            //'YY，FDの順で入れ子スキャン
            for (int intY = 0; intY <= intCMDCount - 1; intY++)
            {
                // Nested per entry: YY outer, FD inner. The formatted YY is appended to CMD and
                // the formatted FD is the second argument. Example: YYFM "0", FDFM "00", YY 4 and
                // FD 12 send (CMD+"4","12").
                for (int intYY = YYMin[intY]; intYY <= YYMax[intY]; intYY++)
                {
                    for (int intFD = FDMin[intY]; intFD <= FDMax[intY]; intFD++)
                    {
                        rtn = PBXGetListup(CMD + intYY.ToString(YYFm[intY]), intFD.ToString(FDFm[intY]), Filter);
                        // The first result other than RETNOERR stops every loop and is returned.
                        if (rtn != PIMConst.RETNOERR)
                        {
                            return rtn;
                        }
                    }
                }
            }
            return rtn;
        }
        #endregion

        #region " YYxFD降順スキャン "
        /// <summary>
        /// YYxFD全スキャン
        /// </summary>
        /// <param name="Filter">エラー表示拒否フラグ</param>
        /// <remarks>YYxFD型のLISTUPをバックアップする。のXML読み込みバージョン</remarks>
        int PBX_YY_inputFD_Listup(CygnusFormat cy, string CMD, string strFd, bool Filter)
        {
            CygnusFormat cyRes;
            int rtn = PIMConst.RETNOERR;
            int[] YYMin = new int[0];
            int[] YYMax = new int[0];
            string[] YYFm = new string[0];
            int intCMDCount = 0;
            
            XmlDocument objXml = new XmlDocument();
            try
            {
                // A load failure adds RETERR and message 4100 to mRequest and returns before any
                // query.
                objXml.Load(OPProperties.AppFullPath + "\\Database\\YY_inputFD_Listup.xml");
            }
            catch
            {
                cyRes = cy;
                cyRes.MSGCode = PIMConst.RETERR;
                cyRes.ED = ConvErrMsg(4100);
                mRequest.AddtoList(cyRes);
                return PIMConst.RETERR;
            }

            XmlNodeList xNode;
            xNode = objXml.SelectNodes("listup/cmddata");

            foreach (XmlNode xnList in xNode)
            {
                if (xnList.SelectSingleNode("cmd").InnerText == CMD)
                {
                    //Get YY min
                    XmlNode xnYYmin = xnList.SelectSingleNode("min");
                    //Get YY max
                    XmlNode xnYYmax = xnList.SelectSingleNode("max");
                    //Get YY Format
                    XmlNode xnYYfm = xnList.SelectSingleNode("format");

                    //Get data length
                    Array.Resize<int>(ref YYMin, intCMDCount + 1);
                    Array.Resize<int>(ref YYMax, intCMDCount + 1);
                    Array.Resize<string>(ref YYFm, intCMDCount + 1);

                    YYMin[intCMDCount] = int.Parse(xnYYmin.InnerText);
                    YYMax[intCMDCount] = int.Parse(xnYYmax.InnerText);
                    YYFm[intCMDCount] = xnYYfm.InnerText;

                    intCMDCount++;
                }
            }

            //'YY，FDの順で入れ子スキャン
            for (int intY = 0; intY <= intCMDCount - 1; intY++)
            {
                // Every YY in each matching entry's range is appended to CMD. The caller's strFd
                // is passed unchanged for every query, even when it is empty.
                for (int intYY = YYMin[intY]; intYY <= YYMax[intY]; intYY++)
                {
                    rtn = PBXGetListup(CMD + intYY.ToString(YYFm[intY]), strFd, Filter);
                    // The first result other than RETNOERR stops the scan and is returned.
                    if (rtn != PIMConst.RETNOERR)
                    {
                        return rtn;
                    }
                }
            }
            return rtn;
        }
        #endregion

        #region " FD降順スキャン "
        /// <summary>
        /// FD全スキャン
        /// </summary>
        /// <param name="Filter">エラー表示拒否フラグ</param>
        /// <remarks>FD型のLISTUPをバックアップする。</remarks>
        int PBX_FD_Listup(CygnusFormat cy, string CMD, string strFd, bool Filter)
        {
            CygnusFormat cyRes;
            int rtn = PIMConst.RETNOERR;
            int intCMDCount = 0;
            int[] FDMin=new int[0];
            int[] FDMax=new int[0];
            string[] FDFm=new string[0];
            // strFDData and listFDData are given fresh instances again before the first pass, so
            // these initial ones only serve as defaults.
            Dictionary<int, List<string>> strFDData = new Dictionary<int, List<string>>();
            List<string> listFDData = new List<string>();
            // dicFD works as the set of requested FDs not yet matched. Keys are the int-parsed
            // text, so "05" and "5" collide; values keep the caller's original text.
            Dictionary<string, string> dicFD = new Dictionary<string, string>();
            bool blnFDFlg = false;
            int intFD = 0;

            XmlDocument objXml = new XmlDocument();
            try
            {
                // A load failure adds RETERR and message 4100 to mRequest and returns before any
                // query.
                objXml.Load(OPProperties.AppFullPath + "\\Database\\FD_Listup.xml");
            }
            catch
            {
                cyRes = cy;
                cyRes.MSGCode = PIMConst.RETERR;
                cyRes.ED = ConvErrMsg(4100);
                mRequest.AddtoList(cyRes);
                return PIMConst.RETERR;
            }

            XmlNodeList xNode = objXml.SelectNodes("listup/cmddata");
            foreach (XmlNode xnList in xNode)
            {
                if (xnList.SelectSingleNode("cmd").InnerText == CMD)
                {
                    //Get FD min
                    XmlNode xnFDMin = xnList.SelectSingleNode("min");
                    //Get FD max
                    XmlNode xnFDMax = xnList.SelectSingleNode("max");
                    //Get FD Format
                    XmlNode xnFDfm = xnList.SelectSingleNode("format");

                    //Get data length
                    Array.Resize<int>(ref FDMin, intCMDCount + 1);
                    Array.Resize<int>(ref FDMax, intCMDCount + 1);
                    Array.Resize<string>(ref FDFm, intCMDCount + 1);

                    FDMin[intCMDCount] = int.Parse(xnFDMin.InnerText);
                    FDMax[intCMDCount] = int.Parse(xnFDMax.InnerText);
                    FDFm[intCMDCount] = xnFDfm.InnerText;

                    intCMDCount++;
                }
            }

            // A non-empty strFd switches the scan to requested FDs only. The text is split on
            // commas and empty parts are skipped.
            if (strFd.Length > 0)
            {
                blnFDFlg = true;
                string[] strFDs = strFd.Split(',');
                for (int intFDCount = 0; intFDCount <= strFDs.Length - 1; intFDCount++ )
                {
                    if (strFDs[intFDCount].Length > 0)
                    {
                        // Example: "05,7,x,5" stores keys "5"→"05", "7"→"7" and "x"→"x". The
                        // second "5" is ignored because its key already exists.
                        if (!int.TryParse(strFDs[intFDCount], out intFD))
                        {
                            if (!dicFD.ContainsKey(strFDs[intFDCount]))
                            {
                                dicFD.Add(strFDs[intFDCount], strFDs[intFDCount]);
                            }
                        }
                        else
                        {
                            if (!dicFD.ContainsKey(intFD.ToString()))
                            {
                                dicFD.Add(intFD.ToString(), strFDs[intFDCount]);
                            }
                        }
                    }
                }
            }

            //VPI,VACSを共通したデータを先行して作成（速度UP）
            strFDData = new Dictionary<int, List<string>>();
            for (int intY = 0; intY <= intCMDCount - 1; intY++)
            {
                listFDData = new List<string>();
                // For each entry, values in its range are kept only if requested. A matched key is
                // removed, so a value covered by two overlapping entries is queried only for the
                // first entry.
                for (int intFD1 = FDMin[intY]; intFD1 <= FDMax[intY]; intFD1++)
                {
                    if (blnFDFlg)
                    {
                        if (!dicFD.ContainsKey(intFD1.ToString()))
                        {
                           continue;
                        }

                        dicFD.Remove(intFD1.ToString());
                    }

                    // Values are formatted with the entry's format, or written in plain decimal
                    // when the format is empty.
                    if (FDFm[intY].Length != 0)
                    {
                        listFDData.Add(intFD1.ToString(FDFm[intY]));
                    }
                    else
                    {
                        listFDData.Add(intFD1.ToString());
                    }
                }
                strFDData.Add(intY, listFDData);
            }

            //指定したFDが範囲外だった場合は
            if (dicFD.Count > 0)
            {
                listFDData = new List<string>();
                foreach (string strStr in dicFD.Values)
                {
                    listFDData.Add(strStr);
                }
                strFDData.Add(intCMDCount, listFDData);
                intCMDCount++;
            }

            // Every collected FD is sent with CMD unchanged. The first result other than RETNOERR
            // stops the scan.
            for (int intY = 0; intY <= intCMDCount - 1; intY++)
            {
                foreach (var strFD1 in strFDData[intY])
                {
                    rtn = PBXGetListup(CMD, strFD1, Filter);
                    if (rtn != PIMConst.RETNOERR)
                    {
                        return rtn;
                    }
                }
            }

            return rtn;
        }
        #endregion

        #region " PBXData_Get "
        /// <summary>
        /// PBX側のデータを問い合わせ、応答をリストに格納する。
        /// </summary>
        ///<param name="CMD">問い合わせに用いるコマンドの頭３バイト文字列を指定する。
        /// MCR/LM型なら"8A0"などのMCRと、"220"などのLMを指定できる。
        /// JF型"300"					であるならCMDのままでよい</param>
        ///<param name="strFd">問い合わせに用いるFD文字列を指定する。
        /// CMDがJF型"300"											であるならfdにはstr.Emptyを指定する。</param>
        private int PBXGetListup(string CMD, string strFd, bool Filter)
        {
            // Routes results to mRequest. The four-argument overload lets a caller supply a
            // different LISTREQUEST.
            return PBXGetListup(CMD, strFd, Filter, mRequest);
        }
        private int PBXGetListup(string CMD, string strFd, bool Filter, LISTREQUEST lreq)
        {
            int rtn = PIMConst.RETNOERR;

            // The busy display is updated before every single query with the command and FD being
            // asked, such as "CMD>FD" after message 46.
            _Parent.BusyType(99);
            _Parent.BusyMessage(lng.MSG(46) + " " + CMD + ">" + strFd);

            CygnusDataMethod mat = new CygnusDataMethod();
            mat.Add(1, CMD, strFd);     //Ｆ１電文

            // MATtoSend fills mat with the response. RETNOERR means the exchange completed, though
            // the reply may still carry an error code.
            rtn = _Parent.PBXComm.MATtoSend(mat);

            if (rtn == PIMConst.RETNOERR) //Call OKで応答ありの場合
            {
                // Replies with ErrCD 1 are dropped when Filter is true. All other completed
                // replies are passed to AddRequest.
                if (mat.ErrCD == 1)
                {
                    if (!Filter)
                    {
                        AddRequest(mat, lreq);
                    }
                }
                else
                {
                    AddRequest(mat, lreq);
                }
            }
            else
            {
                // A 0x1002 status is recorded as ErrCD 0x1002 with its ASCII message text and
                // returned. The callers check for this value to stop their scans.
                if (rtn == 0x1002)
                {
                    mat.ErrCD = 0x1002;
                    mat.Msg = System.Text.Encoding.ASCII.GetBytes(ConvErrMsg(mat.ErrCD));
                    AddRequest(mat, lreq);

                    return rtn;
                }
                else
                {
                    // Other failed sends are recorded as 4102, but the original transport status
                    // is returned, so callers see that status rather than 4102.
                    mat.ErrCD = 4102;
                    mat.Msg = System.Text.Encoding.ASCII.GetBytes(ConvErrMsg(mat.ErrCD));
                    AddRequest(mat, lreq);

                    return rtn;
                }
            }
            return rtn;
        }
        #endregion

        #region " NumPlanNdigitAxesCdF0listup "
        /// <summary>
        /// NumPlan00WxｘｙｚF0listup
        /// </summary>
        /// <param name="CMD">EF0or5FS</param>
        /// <param name="Filter">エラー表示拒否フラグ</param>
        private int PBXNumPlanListup(CygnusFormat cy, string CMD, bool Filter)
        {
            int rtn = PIMConst.RETNOERR;
            int intCheck;
            // The request count before scanning shows whether the scan added anything, which
            // decides below whether a status row is needed.
            int intRcnt = mRequest.Count;
            string strFD = cy.FD;
            CygnusFormat cyStat = new CygnusFormat();

            // The FD length selects the mode: empty scans leading digits 0 to 3, one character
            // scans just that digit, and anything longer is rejected with 129.
            switch (strFD.Length)
            {
                #region  "Scan all 0-3"
                case 0:
                    _Parent.BusyType(99);
                    for (int intAA = 0; intAA <= 3; intAA++)
                    {
                        // Each leading digit is appended to CMD. The axis prefix starts empty, so
                        // the recursive scan begins from single hex digits.
                        rtn = ProPBXNumPlanListup(CMD + intAA.ToString(), "", Filter);
                        if (rtn != PIMConst.RETNOERR)
                        {
                            return rtn;
                        }
                    }
                    // When the whole scan added nothing, a row with cy's CMD and FD, message code
                    // 1 and its text is added to mRequest, so the caller still receives a result.
                    if (intRcnt == mRequest.Count) 
                    {
                       cyStat.CMD = cy.CMD;
                       cyStat.FD = cy.FD;
                       cyStat.MSGCode = 1;
                       cyStat.ED = ConvErrMsg(cyStat.MSGCode);
                       mRequest.AddtoList(cyStat);
                    }
                    break ;
                #endregion
                #region "Scan 1digit"
                case 1:
                    // A single non-numeric character fails TryParse. Then nothing is sent or added
                    // and RETNOERR is returned.
                    if (int.TryParse(strFD, out intCheck))
                    {
                        // The & on two bools evaluates both sides but gives the same result as &&.
                        // Only 0 to 3 are accepted.
                        if ((0 <= intCheck) & (intCheck <= 3))
                        {
                            _Parent.BusyType(99);
                            // The scan result is not checked here; it is returned as is after the
                            // empty-result check.
                            rtn = ProPBXNumPlanListup(CMD + intCheck.ToString(), "", Filter);
                            if (intRcnt == mRequest.Count)
                            {
                                cyStat.CMD = cy.CMD;
                                cyStat.FD = cy.FD;
                                cyStat.MSGCode = 1;
                                cyStat.ED = ConvErrMsg(cyStat.MSGCode);
                                mRequest.AddtoList(cyStat);
                            }
                        }
                        else
                        {
                            // cyStat is a fresh CygnusFormat, so this row carries only code 131
                            // and its message, without cy's CMD or FD.
                            cyStat.MSGCode = 131;
                            cyStat.ED = ConvErrMsg(cyStat.MSGCode);
                            AddRequest(cyStat);
                            rtn = 131;
                        }
                    }
                    break;
                #endregion
                #region "Scan 2digit-3digit"
                // Two or more characters are refused with code 129 and nothing is sent.
                default:
                    cyStat.MSGCode = 129;
                    cyStat.ED = ConvErrMsg(cyStat.MSGCode);
                    AddRequest(cyStat);
                    rtn = 129;
                    break ;
                #endregion
            }
            return rtn;
        }
        #endregion

        #region " ProNumPlanNdigitAxesCdF0listup "
        int ProPBXNumPlanListup(string CMD, string AxesCd, bool Filter)
        {
            // TCND is the axis prefix followed by one hex digit.
            string TCND = string.Empty; //数桁のF0S値
            string Cnt = string.Empty; //応答値
            int rtn = PIMConst.RETNOERR;
            string strMsg = lng.MSG(46) + " " + CMD + ">";

            //１セット(12bit)ループ
            for (int intZZ = 0; intZZ < 12; intZZ++)
            {
                TCND = AxesCd + intZZ.ToString("X");
                _Parent.BusyMessage(strMsg + TCND.ToString());
                CygnusDataMethod mat = new CygnusDataMethod();
                mat.Add(1, CMD, TCND);
                rtn = _Parent.PBXComm.MATtoSend(mat);
                switch (rtn)
                {
                    case PIMConst.RETNOERR:
                        // SDStr holds the reply text that decides whether to descend into this
                        // prefix.
                        Cnt = mat.SDStr;
                        // Replies with ErrCD 1 are dropped when Filter is true, and are not
                        // descended into either way.
                        if (mat.ErrCD == 1)
                        {
                            //エラー表示拒否フラグの判定
                            if (!Filter)
                            {
                                AddRequest(mat);
                            }
                        }
                        else
                        {
                            int intCnt;
                            if (int.TryParse(Cnt, out intCnt))
                            {
                                // An integer reply from 720 to 783 inclusive is not recorded. The
                                // scan instead recurses with TCND as the new prefix, so "3A"
                                // continues as "3A0" to "3AB". The depth depends only on the
                                // replies.
                                if (720 <= intCnt && intCnt <= 783)
                                {
                                    rtn = ProPBXNumPlanListup(CMD, TCND, Filter);
                                    // Only 0x1002 from a deeper level stops the scan. Other deeper
                                    // results are ignored and the loop moves to the next digit.
                                    if (rtn == 0x1002)
                                    {
                                        return rtn;
                                    }
                                }
                                else
                                {
                                    // Integer replies outside 720 to 783 are recorded as they are,
                                    // and so are non-numeric replies below.
                                    AddRequest(mat);
                                }
                            }
                            else
                            {
                                AddRequest(mat);
                            }
                        }
                        break;
                    // A 0x1002 status is recorded with its message and returned at once, stopping
                    // this level and every level above it.
                    case 0x1002:
                        mat.ErrCD = 0x1002;
                        mat.Msg = System.Text.Encoding.ASCII.GetBytes(ConvErrMsg(mat.ErrCD));
                        AddRequest(mat);
                        return rtn;
                    // Other failed sends are recorded as 4102 and the loop continues. rtn keeps
                    // that status unless a later digit overwrites it, so the return value reflects
                    // the last iteration.
                    default:
                        mat.ErrCD = 4102;
                        mat.Msg = System.Text.Encoding.ASCII.GetBytes(ConvErrMsg(mat.ErrCD));
                        AddRequest(mat);
                        break;
                }
            }
            return rtn;
        }
        #endregion
        #region " PBXMaxDigitListup "
        /// <summary>
        /// MaxDigitAxesCdF0listup
        /// </summary>
        /// <param name="CMD">F0EorF5E</param>
        /// <remarks>システム共通で用いるMaxDigitBe型をバックアップする。</remarks>
        private int PBXMaxDigitListup(CygnusFormat cy, string CMD)
        {
            int rtn = PIMConst.RETNOERR;
            int intCheck;
            string strFD = cy.FD;
            // The FD length selects the mode: empty scans area digits 0 to 7, one digit scans only
            // that digit, and anything longer is rejected with 129.
            switch (strFD.Length)
            {
                #region  "Scan all 0-7"
                case 0:
                    _Parent.BusyType(99);
                    for (int intBB = 0; intBB <= 7; intBB++)
                    {
                        // Only the first two characters of CMD are kept, and the area digit
                        // replaces the third, so "F0E" becomes "F00" to "F07". A CMD shorter than
                        // two characters makes Substring throw.
                        rtn = ProPBXMaxDigitListup(CMD.Substring(0, 2) + intBB.ToString(), "");
                        if (rtn != PIMConst.RETNOERR)
                        {
                            // Any result other than RETNOERR from an area stops the remaining
                            // areas.
                            return rtn;
                        }
                    }
                    break;
                #endregion
                #region "Scan 1digit"
                case 1:
                    if (int.TryParse(strFD, out intCheck))
                    {
                        if ((0 <= intCheck) & (intCheck <= 7))
                        {
                            _Parent.BusyType(99);
                            // The digit is appended as typed, and it matches intCheck because it
                            // is a single validated character.
                            rtn = ProPBXMaxDigitListup(CMD.Substring(0, 2) + strFD, "");
                        }
                        else
                        {
                            // A single digit 8 or 9 is out of range: code 131 is passed to
                            // AddRequest and 131 is returned.
                            MAT.Cygnus.CygnusFormat cys;
                            cys = cy;
                            cys.MSGCode = 131;
                            cys.ED = ConvErrMsg(cys.MSGCode);
                            this.AddRequest(cys);
                            rtn = 131;
                        }
                    }
                    else
                    {
                        // A single non-numeric character passes message code 131 to AddRequest but
                        // returns 129.
                        MAT.Cygnus.CygnusFormat cys;
                        cys = cy;
                        cys.MSGCode = 131;
                        cys.ED = ConvErrMsg(cys.MSGCode);
                        this.AddRequest(cys);
                        rtn = 129;
                    }
                    break;
                #endregion
                #region "Else"
                default:
                    {
                        // Two or more characters are refused with code 129 and nothing is sent.
                        MAT.Cygnus.CygnusFormat cys = cy;
                        cys.MSGCode = 129;
                        cys.ED = ConvErrMsg(cys.MSGCode);
                        this.AddRequest(cys);
                        rtn = 129;
                        break;
                    }
                #endregion
            }
            return rtn;
        }
        #endregion

        #region " ProMaxDigitListup "
        int ProPBXMaxDigitListup(string CMD, string AreaCd)
        {
            string TCND = string.Empty;                  //数桁のF0S値
            string Cnt = string.Empty;                   //応答値
            int rtn = PIMConst.RETNOERR;
            string strMsg = lng.MSG(46) + " " + CMD + ">";
            //１セット(12bit)ループ
            for (int intCC = 0; intCC < 12; intCC ++)
            {
                // Each level appends one hex digit, 0 to B, to the area prefix.
                TCND = AreaCd + intCC.ToString("X");
                _Parent.BusyMessage(strMsg + TCND.ToString());
                CygnusDataMethod mat = new CygnusDataMethod();
                mat.Add(1, CMD, TCND);
                rtn = _Parent.PBXComm.MATtoSend(mat);
                switch (rtn)
                {
                    case PIMConst.RETNOERR:
                        Cnt = mat.SDStr;
                        // Replies are processed only while TCND is shorter than 9 characters. Each
                        // recursion adds one character, so starting from an empty prefix the
                        // deepest processed TCND has 8 characters and the recursion stops there.
                        if (TCND.Length < 9)
                        {
                            // A reply of "00" is recorded and the scan then descends into this
                            // prefix. Unlike the number-plan scan, ErrCD is not checked here.
                            if ("00".Equals(Cnt))
                            {
                                this.AddRequest(mat);
                                rtn = ProPBXMaxDigitListup(CMD, TCND);
                                // Only 0x1002 from a deeper level is passed upward. Other deeper
                                // results are ignored and the next digit is tried.
                                if (rtn == 0x1002)
                                {
                                    return rtn;
                                }
                            }
                            else
                            {
                                int intZZ;
                                //10進数変換に成功すれば、
                                if (int.TryParse(Cnt, out intZZ))
                                {
                                    this.AddRequest(mat);
                                }
                            }
                        }
                        break;
                    // A 0x1002 status is recorded with its message and returned, ending the
                    // recursion at every level.
                    case 0x1002:
                        mat.ErrCD = 0x1002;
                        mat.Msg = System.Text.Encoding.ASCII.GetBytes(ConvErrMsg(mat.ErrCD));
                        //'中断通知
                        this.AddRequest(mat);

                        return rtn;
                    default:
                        // Other failed sends are recorded as 4102 and the loop moves to the next
                        // digit. rtn keeps that status unless a later iteration replaces it.
                        mat.ErrCD = 4102;
                        mat.Msg = System.Text.Encoding.ASCII.GetBytes(ConvErrMsg(mat.ErrCD));
                        //'エラーメッセージ送信
                        this.AddRequest(mat);
                        break;
                }
            }
            // The return value is the status of the last iteration at this level, or of the
            // recursion it last made.
            return rtn;
        }
        #endregion
    }
}

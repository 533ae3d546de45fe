/*
 * Runs a list of maintenance requests against the switch reached through _Parent.PBXComm and turns
 * every reply into a result entry. TaskList walks the caller's LISTREQUEST and passes each item to
 * PBXTaskList. PBXTaskList first expands @STN or @TRK field placeholders into one request per
 * station or trunk, then picks a handler from the first character of the command, and NormalCmd
 * sends plain commands. Results collect in the shared mRequest list, which TaskList copies back
 * over the caller's list at the end, so _Request and mRequest hold values only during a TaskList
 * call. Trunk numbers come from a per-request cache that ReadTRK fills, and ListupLanInformation
 * queries LAN address settings for each unit.
 */
namespace MAT.Application
{
    using System;
    using System.Collections.Generic;
    using System.Text.RegularExpressions;
    using System.IO.Ports;
    using MAT.Application.Interface;
    using MAT.Cygnus;

    using NORREVO;
    using NORREVO.Common;
    using NORREVO.Common.File;


    /// <summary>
    /// 端末置局データ作成・設定
    /// </summary>
    public partial class CygnusMAT : IMATtoCMD
    {
        /// <summary>
        /// LANカードの情報を取得するコマンドを送り、LANカードの情報をリクエストリストに書き込む
        /// </summary>
        /// <param name="cy">LISTUPのリクエストデータ</param>
        /// <param name="lreq">書き込むリクエストリスト</param>
        /// <returns>応答値</returns>
        private int ListupLanInformation(CygnusFormat cy, LISTREQUEST lreq)
        {
            // res holds the result of the most recent send, so the value returned is whatever the
            // last query in the unit loop produced, not a summary of all of them.
            int res = PIMConst.RETNOERR;
            List<String> unitList = new List<String>();
            
            // An empty FD means every unit found by GetActiveUnit is queried; otherwise FDStr must
            // name a single unit.
            String strFD = cy.FD;
            if (strFD == "") // step1,LAN特試(指定なし)
            {
                // The result of GetActiveUnit is overwritten by later sends, so an empty list is
                // what signals failure here. It is reported as code 1 ("NONE" in ConvErrMsg), both
                // in the entry and in the return value.
                res = GetActiveUnit(unitList);
                if (unitList.Count == 0)
                {
                    // 稼働装置なしの場合はエラーを返す
                    CygnusFormat tmpCygnus = cy;
                    tmpCygnus.MSGCode = 0x00000001;
                    tmpCygnus.ED = ConvErrMsg(tmpCygnus.MSGCode);
                    lreq.AddtoList(tmpCygnus);
                    return 1;
                }
            }
            else if (Regex.IsMatch(cy.FDStr, "^([1-9]|0[1-9]|[1-4][0-9]|50)$")) // step1,LAN特試(乗合装置)
            {
                // The pattern accepts 1 to 50, with an optional leading zero for 1 to 9, so "7"
                // and "07" both become unit "07". Values such as "00", "051" or letters fall to
                // the LACKINPUT branch.
                unitList.Add(cy.FDStr.PadLeft(2, '0'));
            }
            else {
                CygnusFormat tmpCygnus = cy;
                // Any other FD is rejected with 0x00001004, which ConvErrMsg shows as LACKINPUT,
                // and nothing is sent.
                tmpCygnus.MSGCode = 0x00001004;
                tmpCygnus.ED = ConvErrMsg(tmpCygnus.MSGCode);
                lreq.AddtoList(tmpCygnus);
                return 0x00001004;
            }

            _Parent.BusyType(99);
            foreach (var unit in unitList)
            {
                // httpWriteFlag is decided for each unit by the FB00 probe and gates the two
                // standby (STBY) address queries below.
                bool httpWriteFlag = false;

                _Parent.BusyMessage(lng.MSG(46) + " FB00" + ">" + unit + "17"); // step2
                CygnusDataMethod cData = new CygnusDataMethod();
                // The FB00 query sends the unit number followed by 17, e.g. unit "07" sends FD
                // "0717". Only a successful send with ErrCD -1 sets the flag.
                cData.Add((byte)(1), "FB00", unit + "17");
                res = this._Parent.PBXComm.MATtoSend(cData);
                if (res == PIMConst.RETNOERR && cData.ErrCD == -1)
                {
                    httpWriteFlag = true;
                }

                // protList and protName are parallel arrays: "00" is the IP address, "01" the
                // subnet mask and "02" the default gateway, so the label added with each reply
                // matches the item queried.
                String[] protList = {"00", "01", "02"};
                String[] protName = { "IP Address", "Subnet Mask", "Default Gateway" };

                // Command 0B0 plus the unit addresses the maintenance port, and 0B1 plus the unit
                // addresses the VoIP port below; for unit "07" the commands are 0B007 and 0B107.
                for (int i = 0; i < protList.Length; ++i) // step3,オンボードLAN管理2
                {
                    // 先にメンテナンスポート
                    _Parent.BusyMessage(lng.MSG(46) + " 0B0" + unit + ">" + protList[i]);
                    cData = new CygnusDataMethod();
                    cData.Add((byte)(1), "0B0" + unit, protList[i]);
                    res = this._Parent.PBXComm.MATtoSend(cData);
                    if (res != PIMConst.RETNOERR) // 通信エラー遷移
                    {
                        // This break leaves only the three-item loop; the unit loop goes on to its
                        // next step with res still holding the error.
                        break;
                    }
                    String infoName0 = "Maintenance Port " + protName[i];
                    // Entries are added in a fixed order for each unit: three maintenance items,
                    // the optional maintenance STBY address, three VoIP items, then the optional
                    // VoIP STBY address.
                    AddRequest(cData.CMDStr, cData.FDStr, cData.SDStr, cData.MsgStr, cData.ErrCD, infoName0);
                }

                // メンテナンスポート(STBY) IP取る
                if (httpWriteFlag)
                {
                    // The standby address is read with SD "140" on the same command as the port's
                    // other items.
                    _Parent.BusyMessage(lng.MSG(46) + " 0B0" + unit + ">" + "140");
                    cData = new CygnusDataMethod();
                    cData.Add((byte)(1), "0B0" + unit, "140");
                    res = this._Parent.PBXComm.MATtoSend(cData);
                    if (res != PIMConst.RETNOERR) // 通信エラー遷移
                    {
                        // Unlike the breaks in the loops, this break sits directly in the unit
                        // loop, so a communication error here skips all remaining units.
                        break;
                    }
                    String infoName1 = "Maintenance Port(STBY) IP Address";
                    AddRequest(cData.CMDStr, cData.FDStr, cData.SDStr, cData.MsgStr, cData.ErrCD, infoName1);
                }

                for (int i = 0; i < protList.Length; ++i) // step4,オンボードLAN管理3
                {
                    _Parent.BusyMessage(lng.MSG(46) + " 0B1" + unit + ">" + protList[i]);
                    cData = new CygnusDataMethod();
                    cData.Add((byte)(1), "0B1" + unit, protList[i]);
                    res = this._Parent.PBXComm.MATtoSend(cData);
                    if (res != PIMConst.RETNOERR) // 通信エラー遷移
                    {
                        break;
                    }
                    String infoName0 = "VoIP Port " + protName[i];
                    AddRequest(cData.CMDStr, cData.FDStr, cData.SDStr, cData.MsgStr, cData.ErrCD, infoName0);
                }

                // VoIPポート(STBY) IP取る
                if (httpWriteFlag)
                {
                    _Parent.BusyMessage(lng.MSG(46) + " 0B1" + unit + ">" + "140");
                    cData = new CygnusDataMethod();
                    cData.Add((byte)(1), "0B1" + unit, "140");
                    res = this._Parent.PBXComm.MATtoSend(cData);
                    if (res != PIMConst.RETNOERR) // 通信エラー遷移
                    {
                        break;
                    }
                    String infoName1 = "VoIP Port(STBY) IP Address";
                    AddRequest(cData.CMDStr, cData.FDStr, cData.SDStr, cData.MsgStr, cData.ErrCD, infoName1);
                }
            }
            return res;

        }
        /// <summary>
        /// Fills unitList with the two-digit numbers of responding units. It uses one bulk query or
        /// fifty single probes, chosen by the same CompareVersion("H") test that ReadTRK uses, and
        /// returns the result of the last send.
        /// </summary>
        private int GetActiveUnit(List<String> unitList)
        {
            int res = PIMConst.RETNOERR;

            if (0<=OPProperties.CompareVersion("H"))
            {
                _Parent.BusyType(99);
                _Parent.BusyMessage(lng.MSG(46) + " FB20" + ">" + "0110");
                CygnusDataMethod cData = new CygnusDataMethod();
                cData.Add((byte)(1), "FB20", "0110");
                res = this._Parent.PBXComm.MATtoSend(cData);
                // The FB20 reply is read only when it is exactly 200 characters, four per unit for
                // units 01 to 50. Any other length leaves the list empty while res can still be
                // RETNOERR.
                if (res == PIMConst.RETNOERR && cData.SDStr.Length == 50*4)
                {
                    for (int i = 0; i < cData.SDStr.Length; i += 4)
                    { 
                        // For a slot starting at i, the unit is i/4+1 and its status is the first
                        // two characters, e.g. i = 8 gives unit "03" from characters 8 and 9. A
                        // status of "FF" leaves the unit out.
                        string unitNo = (i / 4 + 1).ToString("d2");
                        string status = cData.SDStr.Substring(i, 2);
                        if (status != "FF") 
                        {
                            unitList.Add(unitNo);
                        }
                    }
                }

            }
            else
            {
                // Without the bulk query, each of units 01 to 50 is probed with 0B1xx and SD "00"
                // and counted when ErrCD is -1. That costs fifty round trips, and the loop keeps
                // going after a failed send.
                for (int i = 1; i<=50; ++i)
                {
                    String unit = i.ToString("d2");
                    _Parent.BusyType(99);
                    _Parent.BusyMessage(lng.MSG(46) + " 0B1" + unit + ">" + "00");
                    CygnusDataMethod cData = new CygnusDataMethod();
                    cData.Add((byte)(1), "0B1" + unit, "00");
                    res = this._Parent.PBXComm.MATtoSend(cData);
                    if (res == PIMConst.RETNOERR && cData.ErrCD == -1)
                    {
                        unitList.Add(unit);
                    }

                }
            
            }
        
            return res;
        }


        /* ************************************ */
        /*    局データ作成・転送に関する変数   */
        /* ************************************ */
        StepData stepData = new StepData();
        /// <summary>局ステーション特試結果保存用</summary>
        RegStationMng RegSM = new RegStationMng();
        /// <summary>局ステーション種別変換一時保存用</summary>
        RegStationKindMng RegSKM = new RegStationKindMng();
        /// <summary>局ステーション実装変換一時保存用</summary>
        RegStationMountMng RegSMM = new RegStationMountMng();
        /// <summary>局トランク変換一時保存用</summary>
        RegTrunkMng RegTM = new RegTrunkMng();
        /// <summary>辞書保存用：局トランクカードRMPE<->PROTOCOL</summary>
        DicMng TrunkCardType = new DicMng();
        /// <summary>辞書保存用：局トランク実装</summary>
        DicMng TrunkMount = new DicMng();
        /// <summary>辞書保存用：局トランク収容条件</summary>
        DicMng TrunkEN = new DicMng();
        /// <summary>辞書保存用：局トランクサービス内容</summary>
        DicMng TrunkHOSOKU = new DicMng();
        /// <summary>辞書保存用：トランクタイプ・型名4桁</summary>
        DicMng TrunkTInf = new DicMng();
        /// <summary>局ステーション特試の種別毎の実装数保存用</summary>
        List<string> BusyStationList = new List<string>();
        /// <summary>局トランク特試の種別毎の実装数保存用</summary>
        List<string> BusyTrunkList = new List<string>();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CygnusMAT(frmMain oMain)
        {
            // _Parent supplies the PBXComm link and the busy-dialog calls that every method here
            // relies on, so it must be set before TaskList runs.
            _Parent = oMain;
        }
        /// <summary>
        /// リクエストリストに登録されているコマンドを実行する
        /// </summary>
        /// <param name="oRequest">実行に使用するリクエストデータ</param>
        /// <returns>プログラム処理</returns>
        public int TaskList(object oRequest)
        {
            int resReq   = PIMConst.RETNOERR; // エラー(応答値)
            int iRequest = 0;          // リクエストリストの入力数

            int i;
            CommandOpt.CommandOptionInit(true);
            try
            {
                // _Request keeps the caller's list for the cancel handling and for AtTrkMem, which
                // looks up trunk memory by its UniqueName. mRequest starts empty and collects
                // every result.
                _Request = (LISTREQUEST)oRequest;
                mRequest = new LISTREQUEST();
                Former_cy = new CygnusFormat();             // 直前コマンド情報初期化

                iRequest = _Request.Count;                  // リクエストリストを数値で取得する

                for (i = 0; i < iRequest; i++)
                {
                    // The progress text joins the total and the current position with "%", e.g.
                    // the third of 10 requests gives "10%3", and the bar then gets
                    // (i+1)*100/iRequest = 30.
                    _Parent.BusyMessage(MakeMsg.MakeStrings(lng.MSG(2), iRequest + "%" + (i + 1)));
                    // Items are read from oRequest by index; that same list is overwritten only in
                    // the finally block, after the loop has ended.
                    resReq = PBXTaskList(((LISTREQUEST)oRequest)[i], ((LISTREQUEST)oRequest).CMD(i)); // リクエストリストをもとに監視局に送信する
                    this._Parent.BusyProgressBarValue((i + 1) * 100 / iRequest);

                    // USER CANCEL (0x1002), PORT TROUBLES (0x1003) and TIMEOUT (0x1001) stop the
                    // whole run. Other errors are recorded in their entries, and the next request
                    // still runs.
                    if (resReq == 0x00001002 || resReq == 0x00001003 || resReq == 0x00001001)
                    {
                        break;
                    }
                }

                // 全削除中にキャンセルされたとき送信途中のリクエストからリストに登録
                if (_Request.UserCancelAddList)
                {
                    // After a break, i is the index of the stopped request, so entries from i+1 on
                    // are added as USER CANCEL. After a full run j starts past the end and nothing
                    // is added.
                    for (int j = i + 1; j < iRequest; j++)
                    {
                        _Request[j].EDStr = ConvErrMsg(0x00001002); // USER CANCEL
                        _Request[j].MSGCode = 0x00001002; // USER CANCEL
                        mRequest.AddtoList(_Request[j]);
                    }
                }

                // 返却するエラー値肉付け
                if (i >= iRequest)
                {
                    // i reaches iRequest only when no break happened, so the run counts as success
                    // even if single requests reported errors in their entries.
                    resReq = PIMConst.RETNOERR; // 正常終了
                }
                else
                {
                    // A cancel keeps its own code so the caller can tell it from a communication
                    // failure; timeout and port trouble both become RETERR.
                    if (resReq != 0x00001002)
                    {
                        resReq = PIMConst.RETERR; // 通信エラー
                    }
                }

            }
            catch
            {
                // Any exception thrown while running the list is reported as RETERR.
                resReq = PIMConst.RETERR;
            }
            finally
            {
                // リクエストの値を各型ごとにコピー
                this.CopyRequest(mRequest, (LISTREQUEST)oRequest);
                mRequest = null;
                _Request = null;
            }


            return resReq;
        }

        /// <summary>
        /// 主に標準コマンドの関数呼び出し
        /// </summary>
        /// <param name="cy">通常コマンド情報</param>
        /// <returns>エラーコード</returns>
        private int NormalCmd(CygnusFormat cy)
        {
            int iPBX = PIMConst.RETNOERR; // エラー(応答値)
            int PBXFlag = -1; // データタイプ

            CygnusFormat SD = null;

            CygnusDataMethod cp = new CygnusDataMethod();

            // Nothing is sent unless both CMD and FD are non-empty. MODE 2 also needs a non-empty
            // SD, and any MODE other than 1, 2 or 3 sends nothing, leaving PBXFlag at -1.
            if (cy.CMD.Length != 0 & cy.FD.Length != 0)
            {
                switch (cy.MODE)
                {
                    case 2:
                        if (cy.SD.Length != 0)
                        {
                            iPBX = toPBX(ref cp, cy);
                            PBXFlag = 0;
                        }
                        break;
                    case 1:
                        iPBX = toPBX(ref cp, cy);
                        PBXFlag = 1;
                        break;
                    case 3:
                        iPBX = toPBX(ref cp, cy);
                        PBXFlag = 2;
                        break;
                }
            }
            SD = cy;
            // ED is cleared in every case, so the entry for a request that was not sent carries no
            // message and keeps its earlier MSGCode.
            SD.ED = string.Empty;
            if (PBXFlag >= 0)
            {
                if (PBXFlag == 1)
                {
                    // MODE 1 drops the sent SD. For the other modes the request's SD stays unless
                    // the reply has DataType 0, in which case the reply's SD replaces it.
                    SD.SD = string.Empty;
                }
                if (cp.DataType == 0)
                {
                    SD.SD = cp.SDStr;
                }
                // On a good send the switch's own message and ErrCD are stored; on a send failure
                // the local code and its ConvErrMsg text are stored instead.
                if (iPBX == PIMConst.RETNOERR)
                {
                    SD.ED = cp.MsgStr;
                    SD.MSGCode = cp.ErrCD;
                }
                else
                {
                    SD.ED = ConvErrMsg(iPBX);
                    SD.MSGCode = iPBX;
                }
            }

            // Exactly one entry is added per call, whether the request was sent or not.
            // PBXTaskList relies on this when it compares mRequest counts.
            mRequest.AddtoList(SD);

            return iPBX;
        }


        /// <summary>
        /// 通常コマンドの送信処理
        /// </summary>
        /// <param name="argData">送信データ</param>
        /// <param name="cf">通常の送信コマンド</param>
        /// <returns>応答値</returns>

        private int toPBX(ref CygnusDataMethod argData, CygnusFormat cf)
        {
            // argData is filled from cf and then sent; NormalCmd reads the reply fields back from
            // the same argData object.
            argData.Add(cf);
            return _Parent.PBXComm.MATtoSend(argData);
        }

        /// <summary>
        /// リクエストの値を別のリクエストリストへコピー
        /// </summary>
        /// <param name="oPBX">コピー元</param>
        /// <param name="nPBX">コピー先</param>
        private void CopyRequest(LISTREQUEST oPBX, LISTREQUEST nPBX)
        {
            // Clearing first makes the destination hold only the copied entries, with nothing left
            // over from before.
            nPBX.Clear();
            nPBX.AddtoList(oPBX.toArry());
        }


        /// <summary>
        /// 管理局からうけとるモジュールエラーコードを文字列に変換
        /// </summary>
        /// <param name="argErr">エラーコード</param>
        /// <returns>管理局モジュールエラーコードに該当する文字列</returns>
        private string ConvErrMsg(long argErr)
        {

            string strErr = "";
            // Any code not listed, including -1 (which the callers here treat as a good reply),
            // yields an empty string rather than an error.
            switch (argErr)
            {
                // Some texts repeat under different codes, e.g. DIGIT ERROR for 0x81 and 0xA0 and
                // OK for 0 and 0x1000, so the text alone does not identify the code.
                case 0x00000000: // 0
                    strErr = "OK";
                    break;
                case 0x00000001: // 1
                    strErr = "NONE";
                    break;
                case 0x00000002: // 2
                    strErr = "WRONG";
                    break;
                case 0x00000004: // 4
                    strErr = "ERROR";
                    break;
                case 0x00000078: // 120
                    strErr = "CHECK VERSION ERROR";
                    break;
                case 0x00000079: // 121
                    strErr = "CHECK SUM ERROR";
                    break;
                case 0x0000007A: // 122
                    strErr = "WD ERROR";
                    break;
                case 0x00000081: // 129
                    strErr = "DIGIT ERROR";
                    break;
                case 0x00000083: // 131
                    strErr = "DATA ERROR";
                    break;
                case 0x00000085: // 133
                    strErr = "CM CODE NOT ALLOWED";
                    break;
                case 0x00000086: // 134
                    strErr = "LACK INPUT";
                    break;
                case 0x0000008C: // 140
                    strErr = "WAIT,BUSY NOW";
                    break;
                case 0x000000A0: // 160
                    strErr = "DIGIT ERROR";
                    break;
                case 0x000000A1: // 161
                    strErr = "DATA ERROR";
                    break;
                case 0x000000A3: // 163
                    strErr = "CM DATA ERROR";
                    break;
                case 0x00001000: // 4096
                    strErr = "OK";
                    break;
                case 0x00001001: // 4097
                    strErr = "TIMEOUT";
                    break;
                case 0x00001002: // 4098
                    strErr = "USER CANCEL";
                    break;
                case 0x00001003: // 4099
                    strErr = "PORT TROUBLES";
                    break;
                case 0x00001004: // 4100
                    strErr = "LACKINPUT";
                    break;
                case 0x00001005: // 4101
                    strErr = "DATATRANSERROR";
                    break;
                case 0x00001006: // 4102
                    strErr = "CMD RERR";
                    break;
                case 0x00001007: // 4103
                    strErr = "CMD WERR";
                    break;
                case 0x00001008: // 4104
                    strErr = "FILE NONE";
                    break;
                case 0x00001010: // 4112
                    strErr = "FILE UPDATE ERROR";
                    break;
                case 0x00001011: // 4113
                    strErr = "FILE UNMACH";
                    break;
                case 0x00001013: // 4115
                    strErr = "FILE FORMAT ERROR";
                    break;
                case 0x00001015: // 4117
                    strErr = "FILE ERROR";
                    break;
                case 0x00001016: // 4118
                    strErr = "INVALID ERROR";
                    break;
                case 0x00001020: // 4128
                    strErr = "PAM BACKUP NG";
                    break;
                case 0x00001039: // 4153
                    strErr = "NG";
                    break;
                case 0x0000107F: // 4223
                    strErr = "AREA ERROR";
                    break;
                case 0x00001080: // 4224
                    strErr = "FORMAT ERROR";
                    break;
                case 0x00001081: // 4225
                    strErr = "NON-TARGET AREA";
                    break;
                case 0x00001110: // 4368
                    strErr = "GROUP BROKEN";
                    break;
                case 0x00001111: // 4369
                    strErr = "OVER LIMIT";
                    break;
                default:
                    return strErr;
            }
            return strErr;
        }

        /// <summary>
        /// ファイルが有効かをチェックする
        /// </summary>
        /// <param name="FilePath">ファイルのパス</param>
        /// <param name="Ext">拡張子</param>
        /// <returns>True or False</returns>
        private bool CheckFile(string FilePath, string Ext)
        {
            bool bFlg = true;
            if (FilePath.Length == 0)
            {
                return false;
            }
            try
            {
                // A bare name such as "a.csv" has no directory part and is refused, so callers
                // must pass a path that includes a folder.
                if (System.IO.Path.GetDirectoryName(FilePath).Length == 0)
                {
                    bFlg = false;
                }
                else
                {
                    if (StringCheck.CheckFileName(FilePath, new string[] { Ext }) != 0)
                    {
                        bFlg = false;
                    }
                    else
                    {
                        // The folder is checked on the path resolved by NORREVO's GetFullPath with
                        // AppFullPath as the base; results 1 and 2 fail, and any other result
                        // passes.
                        int cf = StringCheck.CheckFolderPath(NORREVO.Common.File.Path.GetFullPath(FilePath, NORREVO.OPProperties.AppFullPath));
                        if (cf == 2 || cf == 1)
                        {
                            bFlg = false;
                        }
                    }
                }
            }
            catch
            {
                // Exceptions from the path helpers count as an invalid file instead of reaching
                // the caller.
                bFlg = false;
            }
            return bFlg;

        }

        /// <summary>
        /// Inserts an underscore and the current local time in MMddHHmm form before the extension,
        /// so "log.txt" becomes "log_" plus eight digits plus ".txt". The directory comes from
        /// NORREVO's GetPath. On any exception the name is returned unchanged, and two calls within
        /// the same minute give the same name.
        /// </summary>
        private string SetFileStringAddDateTime(string argfile)
        {
            string ret = argfile;

            try
            {
                ret = System.IO.Path.Combine(NORREVO.Common.File.Path.GetPath(argfile, true), System.IO.Path.GetFileNameWithoutExtension(argfile));
                ret = ret + "_" + System.DateTime.Now.ToString("MMddHHmm");
                ret = ret + System.IO.Path.GetExtension(argfile);
            }
            catch { }

            return (ret);

        }
        #region 特殊コマンド系

        /// <summary>
        /// 特殊コマンド(置換、確認)を実行
        /// </summary>
        /// <param name="cy">CMDリクエスト</param>
        private void ReplaceCMD(CygnusFormat cy, LISTREQUEST req)
        {
            try
            {
                string addres;
                    addres = cy.FDStr;
                    // Placeholders are matched ignoring case and are taken from the last entry of
                    // req, the most recent result. With an empty list the placeholder text is left
                    // in place.
                    if (addres.ToUpper() == "@FD")
                    {
                        if (req.Count > 0)
                        {
                            cy.FD = req[req.Count - 1].FD;
                        }
                    }
                    else if (addres.ToUpper() == "@SD")
                    {
                        if (req.Count > 0)
                        {
                            // In FD, "@SD" takes the previous entry's SD, so data from one reply
                            // can serve as the next command's address.
                            cy.FD = req[req.Count - 1].SD;
                        }
                    }
                    // SD is handled the same way but separately, so FD and SD can each take either
                    // field of the previous result.
                    addres = cy.SDStr;
                    if (addres.ToUpper() == "@FD")
                    {
                        if (req.Count > 0)
                        {
                            cy.SD = req[req.Count - 1].FD;
                        }
                    }
                    else if (addres.ToUpper() == "@SD")
                    {
                        if (req.Count > 0)
                        {
                            cy.SD = req[req.Count - 1].SD;
                        }
                    }
            }
            catch { } // 不正な引数が入ってきた段階で置換処理を止め次に進める。
        }

        /// <summary>
        /// 特殊コマンドを実行
        /// </summary>
        /// <param name="cy"></param>
        /// <returns></returns>
        private int PBXTaskList(CygnusFormat cy, string CMD)
        {
            int res = PIMConst.RETNOERR;
            int iChk = 0;
            string sChkChar = string.Empty;
            bool _blLogFlg = false;
            try
            {
                LISTREQUEST _mRequest = new LISTREQUEST();

                // @STN and @TRK are matched by prefix, ignoring case, and expand into one request
                // per station or trunk. A failed expansion is recorded against the original
                // request and ends this item. After a successful expansion, _blLogFlg makes each
                // expanded plain command show in the busy dialog.
                if (cy.FDStr.ToUpper().StartsWith("@STN"))
                {
                    res = MakeFDAtSTN(cy, _mRequest);
                    if (res != PIMConst.RETNOERR)
                    {
                        AddRequest(cy, res);
                        return res;
                    }
                    _blLogFlg = true;
                }
                else if (cy.FDStr.ToUpper().StartsWith("@TRK"))
                {
                    res = MakeFDAtTRK(cy, _mRequest);
                    if (res != PIMConst.RETNOERR)
                    {
                        AddRequest(cy, res);
                        return res;
                    }
                    _blLogFlg = true;
                }
                else
                {
                    // Any other request runs as a single-item list, so the loop below serves both
                    // cases.
                    _mRequest.AddtoList(cy);
                }

                for (int i = 0; i < _mRequest.Count; i++)
                {
                    CygnusFormat cy2 = _mRequest[i];
                    string CMD2 = _mRequest.CMD(i);
                    if (CMD2.Length != 0)
                    {
                        // The handler is chosen from the first character of the command. An empty
                        // command keeps the character of the previous item, and a first item with
                        // an empty command takes the plain path.
                        sChkChar = CMD2.Substring(0, 1);
                    }
                    // The count taken before the handler lets the code below see whether the
                    // handler added any result entry.
                    iChk = mRequest.Count;

                    // Placeholders resolve against mRequest, the results gathered so far,
                    // including those from earlier expanded items.
                    ReplaceCMD(cy2,mRequest);

                    switch (sChkChar)
                    {
                        case "!":
                            res = ExtraCmdPBXInitialize(cy2, CMD2);
                            this.Former_cy = new CygnusFormat();
                            break;
                        case "@":
                            res = ExtraCmdFindLen(cy2, CMD2);
                            this.Former_cy = new CygnusFormat();
                            break;
                        case "L":
                            
                            res = ExtraCmdListup(cy2, CMD2);
                            this.Former_cy = new CygnusFormat();
                            break;
                        case "S":
                            
                            res = ExtraStepMode(cy2, CMD2);
                            break;
                        case "Z":
                            
                            res = ExtraMEMCmd(cy2, CMD2);
                            break;
                        case "M":
                            
                            res = ExtraMOCCmd(cy2, CMD2);
                            break;
                        default:
                            // ここが一般コマンドになる。管理局型名等

                            if (_blLogFlg)
                            {
                                _Parent.BusyMessage(lng.MSG(46) + " " + cy2.CMDStr + ">" + cy2.FDStr);
                            }
                            res = NormalCmd(cy2);
                            ChangeChangeCM(cy2);
                            break;
                    }
                    // If the handler added no entry, the original request is recorded with code
                    // 0x01 so that each item still leaves a result. NormalCmd always adds one
                    // entry, so this fires only for special handlers that add none.
                    if (iChk == mRequest.Count)
                    {
                        AddRequest(cy, 0x01); // MOC、MEM用
                    }
                    // Cancel and timeout end the expansion loop, and TaskList then stops the run.
                    // PORT TROUBLES (0x1003) does not end this loop.
                    if (res == 0x00001002 || res == 0x00001001)
                    {
                        break;
                    }
                }
            }
            catch
            {
                // Exceptions are reported as RETERR.
                res = PIMConst.RETERR; // 通信エラー
            }
            return res;
        }

        private int ListupAtTrunk(CygnusFormat cy, int ix)
        {
            _Parent.BusyType(99);
            if("".Equals(_Request.UniqueName)){
                PIMMemory.ATTRKMEMClear("");
            }

            int tmpRes = PIMConst.RETNOERR; // エラー(応答値)
            if (!"".Equals(cy.FDStr))
            {
                tmpRes = 0x00001004;
                AddRequest(cy, tmpRes);
                return tmpRes;
            }
            // ReadTRK fills all three kind lists together, so any unset flag reloads all of them.
            if (!AtTrkMem._iscashflag_0 || !AtTrkMem._iscashflag_2 || !AtTrkMem._iscashflag_3) // 端子試験メモリ初期化
            {
                tmpRes = ReadTRK();
                if (tmpRes != PIMConst.RETNOERR)
                {
                    AddRequest(cy, tmpRes);
                    return tmpRes;
                }
            }
            
            if(ix == -1 || ix == 0){
                // The entries are three-digit, zero-padded numbers, so string order equals numeric
                // order, e.g. "009" sorts before "010".
                AtTrkMem._attrk_0.Sort(delegate(string a, string b) { return String.Compare(a, b); });
                foreach (String s in AtTrkMem._attrk_0)
                {
                    // Each entry passes the trunk number, the kind code and the text TDM, IP or
                    // SIP with -1. Kinds 0, 2 and 3 match the @TRK0, @TRK2 and @TRK3 selectors of
                    // MakeFDAtTRK.
                    AddRequest("@TRK", s, "0", "TDM", -1);
                }
            }
            if (ix == -1 || ix == 2)
            {
                AtTrkMem._attrk_2.Sort(delegate(string a, string b) { return String.Compare(a, b); });
                foreach (String s in AtTrkMem._attrk_2)
                {
                    AddRequest("@TRK", s, "2", "IP", -1);
                }
            }
            if (ix == -1 || ix == 3)
            {
                AtTrkMem._attrk_3.Sort(delegate(string a, string b) { return String.Compare(a, b); });
                foreach (String s in AtTrkMem._attrk_3)
                {
                    AddRequest("@TRK", s, "3", "SIP", -1);
                }
            }

            return (tmpRes);
        }

        private int ReadTRK()
        {
            int tmpRes = PIMConst.RETNOERR; // エラー(応答値)

            // A negative CompareVersion("H") selects the full scan in ReadTRKVerG, and zero or
            // more selects the bitmap-driven ReadTRKVerH. The two tests cover every value, so one
            // of them always runs.
            if (OPProperties.CompareVersion("H") < 0)
            {
                tmpRes = ReadTRKVerG();
            }
            else  if (OPProperties.CompareVersion("H") >= 0)
            {
                tmpRes = ReadTRKVerH();
            }
            return (tmpRes);

        }

        private int ReadTRKVerG()
        {
            int tmpRes = PIMConst.RETNOERR; // 正常終了(応答値)
            // The lists are cleared first, and the flags are set only after a complete pass, so a
            // read that stops early is repeated the next time the cache is used.
            AtTrkMem._attrk_0.Clear();
            AtTrkMem._attrk_2.Clear();
            AtTrkMem._attrk_3.Clear();
            // Trunk numbers 000 to 510 are each queried with F5B and FD "D" plus the number, e.g.
            // 42 gives "D042". A failed send ends the scan and returns its code.
            for (int i = 0; i < 511; i++)
            {
                _Parent.BusyMessage(MakeMsg.MakeStrings(lng.MSG(2), 511 + "%" + (i + 1)));
                CygnusDataMethod cp = new CygnusDataMethod();
                cp.Add(1, "F5B", "D" + i.ToString("d3"));
                int iPBX_Sts = _Parent.PBXComm.MATtoSend(cp);
                if (iPBX_Sts != PIMConst.RETNOERR)
                {
                    return iPBX_Sts;
                }
                if (cp.ErrCD == -1)
                {
                    string comddata1 = cp.FDStr;
                    string comddata2 = cp.SDStr;
                    // The reply SD must start with a three-digit field, a space, a three-digit
                    // field, a space and a two-digit field; the second three-digit field decides
                    // the kind.
                    Regex comddata2_reg = new Regex(@"^([0-9]{3}) ([0-9]{3}) ([0-9]{2})");
                    Match comddata2_mat = comddata2_reg.Match(comddata2);
                    if (comddata2_mat.Success == true)
                    {
                        // Values up to 17 go to the TDM list (kind 0), 24 to 27 to SIP (kind 3),
                        // and 32 to 47 to IP (kind 2). Values such as 20 or 30 are left out of
                        // every list. For example, SD "001 025 00" puts the trunk in the SIP list.
                        if (Convert.ToInt32(comddata2_mat.Groups[2].Value) <= 17)
                        {
                            AtTrkMem._attrk_0.Add(i.ToString("d3"));
                        }
                        else if (24 <= Convert.ToInt32(comddata2_mat.Groups[2].Value) && Convert.ToInt32(comddata2_mat.Groups[2].Value) <= 27)
                        {
                            AtTrkMem._attrk_3.Add(i.ToString("d3"));
                        }
                        else if (32 <= Convert.ToInt32(comddata2_mat.Groups[2].Value) && Convert.ToInt32(comddata2_mat.Groups[2].Value) <= 47)
                        {
                            AtTrkMem._attrk_2.Add(i.ToString("d3"));
                        }
                    }
                    else if (cp.ErrCD != 161)
                    {
                        // This branch runs only with ErrCD -1, so a good reply whose SD does not
                        // match the pattern ends the scan with RETERR. Replies with any other
                        // ErrCD are skipped.
                        return PIMConst.RETERR;
                    }
                }
            }

            // 読んだ事にする
            AtTrkMem._iscashflag_0 = true;
            // All three flags are set together, marking the whole cache as loaded for this request
            // name.
            AtTrkMem._iscashflag_2 = true;
            AtTrkMem._iscashflag_3 = true;
            return (tmpRes);

        }

        private int ReadTRKVerH()
        {
            int tmpRes = PIMConst.RETNOERR; // エラー(応答値)
            AtTrkMem._attrk_0.Clear();
            AtTrkMem._attrk_2.Clear();
            AtTrkMem._attrk_3.Clear();
            {
                CygnusDataMethod cp = new CygnusDataMethod();
                // FD02 with FD "00" returns a bitmap as hex text. Each "1" at index i of the
                // converted bit string sends the same F5B query for trunk i, and the reply is
                // sorted into a list the same way as in ReadTRKVerG.
                cp.Add(1, "FD02", "00");
                _Parent.BusyMessage(lng.MSG(46) + " " + cp.CMDStr + ">" + cp.FDStr);
                    
                tmpRes = _Parent.PBXComm.MATtoSend(cp);
                if (tmpRes != PIMConst.RETNOERR)
                {
                    return tmpRes;
                }

                String trkBitStr = "";

                // If FD02 replies with an ErrCD other than -1, no trunk is probed, yet the flags
                // below are still set, so the empty lists are kept as the loaded cache.
                if (cp.ErrCD == -1)
                {
                    trkBitStr = PCProConvert.HexToBin(cp.SDStr, PCProConvert.PCProHexToBinMode.ASC);

                    for (int i = 0; i < trkBitStr.Length; ++i)
                    {
                        if (trkBitStr.Substring(i, 1).Equals("1"))
                        {
                            // Progress shows the bitmap length as the total and the bit index as
                            // the current step, so the count skips over trunks that are not in
                            // use.
                            _Parent.BusyMessage(MakeMsg.MakeStrings(lng.MSG(2), trkBitStr.Length + "%" + (i + 1)));
                            cp = new CygnusDataMethod();
                            cp.Add(1, "F5B", "D" + i.ToString("d3"));
                            tmpRes = _Parent.PBXComm.MATtoSend(cp);
                            if (tmpRes != PIMConst.RETNOERR)
                            {
                                return tmpRes;
                            }
                            if (cp.ErrCD == -1)
                            {
                                string comddata1 = cp.FDStr;
                                string comddata2 = cp.SDStr;
                                Regex comddata2_reg = new Regex(@"^([0-9]{3}) ([0-9]{3}) ([0-9]{2})");
                                Match comddata2_mat = comddata2_reg.Match(comddata2);
                                if (comddata2_mat.Success == true)
                                {
                                    if (Convert.ToInt32(comddata2_mat.Groups[2].Value) <= 17)
                                    {
                                        AtTrkMem._attrk_0.Add(i.ToString("d3"));
                                    }
                                    else if (24 <= Convert.ToInt32(comddata2_mat.Groups[2].Value) && Convert.ToInt32(comddata2_mat.Groups[2].Value) <= 27)
                                    {
                                        AtTrkMem._attrk_3.Add(i.ToString("d3"));
                                    }
                                    else if (32 <= Convert.ToInt32(comddata2_mat.Groups[2].Value) && Convert.ToInt32(comddata2_mat.Groups[2].Value) <= 47)
                                    {
                                        AtTrkMem._attrk_2.Add(i.ToString("d3"));
                                    }
                                }
                                else if (cp.ErrCD != 161)
                                {
                                    // As in ReadTRKVerG, this runs only for ErrCD -1, so an
                                    // unmatched SD ends the read with RETERR before the flags are
                                    // set.
                                    return PIMConst.RETERR;
                                }
                            }
                        }
                    }
                }
            };

            // 読んだ事にする
            AtTrkMem._iscashflag_0 = true;
            AtTrkMem._iscashflag_2 = true;
            AtTrkMem._iscashflag_3 = true;
            return (tmpRes);

        }

        /// <summary>
        /// 端子試験のFD指定を込に生成する処理
        /// </summary>
        /// <param name="cy"></param>
        int MakeFDAtTRK(CygnusFormat cy, LISTREQUEST req)
        {
            // Only the exact upper-case forms @TRK, @TRK0, @TRK2 and @TRK3 are accepted.
            // PBXTaskList routes any FD that starts with @TRK, in any case, here, so e.g. "@trk"
            // or "@TRK5" adds nothing and returns 0x1004 (LACKINPUT).
            int res = 0x00001004;
            if ("@TRK".Equals(cy.FDStr) || "@TRK0".Equals(cy.FDStr) || "@TRK2".Equals(cy.FDStr) || "@TRK3".Equals(cy.FDStr))
            {
                res = PIMConst.RETNOERR;
                if (!AtTrkMem._iscashflag_0 || !AtTrkMem._iscashflag_2 || !AtTrkMem._iscashflag_3) // 端子試験メモリ初期化
                {
                    res = ReadTRK();
                    if (res != PIMConst.RETNOERR)
                    {
                        return res;
                    }
                }
            }

            // Plain @TRK expands kinds 0, 2 and 3 in that order. Each copy keeps the MODE, command
            // and SD and takes one trunk number as its FD, so two TDM trunks "003" and "007" give
            // two requests.
            if("@TRK".Equals(cy.FDStr) || "@TRK0".Equals(cy.FDStr)){
                foreach (String s in AtTrkMem._attrk_0)
                {
                    req.AddtoList((int)cy.MODE, cy.CMDStr, s, cy.SDStr);
                }
            }
            if ("@TRK".Equals(cy.FDStr) || "@TRK2".Equals(cy.FDStr))
            {
                foreach (String s in AtTrkMem._attrk_2)
                {
                    req.AddtoList((int)cy.MODE, cy.CMDStr, s, cy.SDStr);
                }
            }
            if ("@TRK".Equals(cy.FDStr) || "@TRK3".Equals(cy.FDStr))
            {
                foreach (String s in AtTrkMem._attrk_3)
                {
                    req.AddtoList((int)cy.MODE, cy.CMDStr, s, cy.SDStr);
                }
            }
           
            return res;
        }

        /// <summary>
        /// Each access looks up the memory by _Request.UniqueName, so the property can be used only
        /// during TaskList, which sets _Request and clears it in its finally block.
        /// </summary>
        private ATTRKMemory AtTrkMem
        {
            get
            {
                return PIMMemory.ATTRKMEM(_Request.UniqueName.ToString());
            }

        }
        #endregion //特殊コマンド系


    }
}

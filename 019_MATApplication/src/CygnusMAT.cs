/*
 * Runs the extra commands typed into the maintenance console and turns each into one or more
 * requests sent through the main form's PBX link. Handled commands include step-repeat, replay
 * with an incremented value, initialization of the whole system, of cards and of PHS modules, card
 * firmware updates, and LIST/CSV scripts. A dispatcher such as ExtraCmdFindLen picks a handler
 * from the command text. The handler validates the FD and SD fields, sends CygnusDataMethod
 * requests through _Parent.PBXComm.MATtoSend, and records inputs and responses in mRequest, which
 * the replay commands later read back. Former_cy holds the previous input that step mode builds
 * on, and ChangeChangeCM rewrites it after each step so repeated steps keep advancing.
 */
using MAT.Cygnus;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using NorreVo.FaultDisplay;
using NORREVO;
using System.Text.RegularExpressions;
using System.Threading;
using NORREVO.Card;
using MAT.Application.Interface;
using System.Windows.Forms;

namespace MAT.Application
{
    public partial class CygnusMAT : IMATtoCMD
    {
        public int LoginCount;
        //保存用
        private LISTREQUEST mRequest = null;
        private LISTREQUEST _Request = null;

        //一つ前の入力を保持する
        private CygnusFormat Former_cy = null;

        //メインフォーム
        private frmMain _Parent;

        /// <summary>
        /// 追加のファイル操作実行コマンド集（ファイルの指定がある）
        /// </summary>
        /// <param name="cy">入力コマンドのクラス</param>
        /// <param name="CMD">入力されたコマンド</param>
        /// <returns>入力エラー</returns>
        private int ExtraStepMode(CygnusFormat cy, string CMD)
        {
            int returnint = PIMConst.RETNOERR;
            CygnusFormat cy2;
            string text = CMD;
            // Only the exact text "S" starts a step; any other text, including null, is rejected
            // with code 0xa3, which is stored on the input, written to its error text and added to
            // the request list.
            if ((text != null) && (text == "S"))
            {
                returnint = PBXStepMode(cy);
            }
            else
            {
                cy2 = cy;
                // The rejected input is kept in mRequest with its message code and error text, so
                // the list shows why nothing was sent.
                cy.MSGCode = 0xa3;
                cy.EDStr = ConvErrMsg(0xa3);
                this.mRequest.AddtoList(cy);
                returnint = 0xa3;
            }
            return returnint;
        }

        /// <summary>
        /// PBXステップモード
        /// </summary>
        /// <param name="cy">入力コマンドのクラス</param>
        /// <returns>入力エラー</returns>
        private int PBXStepMode(CygnusFormat cy)
        {
            int returnint = PIMConst.RETNOERR;
            int interval;
            // Former_cy must already hold a previous command, because its CMDStr selects the
            // options and its fields are reused below. The options are fetched before the FD field
            // is read, so an interval given here changes the step width for this call.
            OptionData data = CommandOpt.GetOpt(this.Former_cy.CMDStr);
            if (cy.FDStr.Length != 0)
            {
                if (int.TryParse(cy.FDStr, out interval))
                {
                    // An interval from 1 to 16 is used as given and a larger one is capped at 16.
                    // Zero, a negative number or text that does not parse leaves the interval from
                    // the options unchanged. Example: FD "20" sets the interval to 16, while FD
                    // "0" keeps the current value.
                    if ((interval >= 1) && (interval <= 0x10))
                    {
                        data.nextFD.fdInterval = interval;
                    }
                    else if (interval > 0x10)
                    {
                        data.nextFD.fdInterval = 0x10;
                    }
                }
            }
            // The previous mode and command are replayed with the next FD worked out from the
            // previous input. Any FD typed with "S" is used only as the interval and never sent.
            string nextFd = this.NextFD(this.Former_cy, data);
            cy.MODE = this.Former_cy.MODE;
            cy.CMDStr = this.Former_cy.CMDStr;
            cy.FDStr = nextFd;
            returnint = this.NormalCmd(cy);
            // Called after the send, so the FD just used becomes the base for the next "S" and
            // each step moves one increment further.
            this.ChangeChangeCM(cy);
            return returnint;
        }

        /// <summary>
        /// 次のFDを返す
        /// </summary>
        /// <param name="old_cy">一つ前の入力コマンド</param>
        /// <param name="_od">コマンドのオプション</param>
        /// <returns>次のFD</returns>
        private string NextFD(CygnusFormat old_cy, OptionData _od)
        {
            string nFD = "";


            int msg = old_cy.MSGCode;

            // SD設定値
            string s = Former_cy.SDStr;
            string Command = Former_cy.CMDStr;
            string Fd = Former_cy.FDStr;

            // In mode 1 the next FD is not computed. It is the previous SD when the previous
            // message code was -1, and empty for any other code.
            if (_od.nextFD.mode == 1)
            {
                if (msg == -1)
                {
                    nFD = s;
                }
                else
                {
                    nFD = "";
                }
            }
            else
            {
                // In other modes the previous FD is advanced by stepData using the previous
                // command and the options.
                nFD = stepData.IncrementFD(Command, Fd, _od);
            }

            return nFD;
        }

        /// <summary>
        /// Former_cyを増加後のものに変更する
        /// </summary>
        /// <param name="cy">入力コマンドのクラス</param>
        private void ChangeChangeCM(CygnusFormat cy)
        {
            string text = cy.CMDStr;
            // Every field of the step just run is copied into Former_cy so the next step starts
            // from it and NextFD sees its message code and SD.
            this.Former_cy.MODE = cy.MODE;
            this.Former_cy.CMDStr = cy.CMDStr;
            this.Former_cy.FDStr = cy.FDStr;
            this.Former_cy.SDStr = cy.SDStr;
            this.Former_cy.EDStr = cy.EDStr;
            this.Former_cy.CommentStr = cy.CommentStr;      // USM9で試験項目番号から次のテスト項目を見れない対応 
            this.Former_cy.MSGCode = cy.MSGCode;
            try
            {
                string text2 = text;
                // After an F53 command the next step is based on command F0, with an FD made of
                // the first 8 characters of the SD. SDStr must then be at least 8 characters long.
                if (((text2 != null) && (text2 == "F53")) && (cy.SD.Length != 0))
                {
                    this.Former_cy.CMDStr = "F0";
                    this.Former_cy.FDStr = cy.SDStr.Substring(0, 8);
                }
            }
            catch (System.Exception exception)
            {
                // An exception, such as an SD shorter than 8 characters, is only logged. Former_cy
                // then keeps the plain copy made above.
                LogDiagnosing.Log("PIM.exe", "[Exception]" + "ChangeChangeCM" + " {0}", new object[] { exception.ToString() });
            }
        }

        /// <summary>
        /// 追加の再生コマンド
        /// </summary>
        /// <param name="cy">CygnusFormatクラス</param>
        /// <param name="CMD">入力コマンド</param>
        private int ExtraMOCCmd(CygnusFormat cy, string CMD)
        {
            int returnint = PIMConst.RETNOERR;
            // The first character of the command is dropped, and the rest selects the handler.
            // Anything other than "S" or "SYY" is recorded with code 0xa3.
            string text = CMD.Substring(1);
            CygnusFormat cy2;
            switch (text)
            {
                case "S":
                    returnint = this.MOCSCmd(cy);
                    break;
                case "SYY":
                    returnint = this.MOCSYYCmd(cy);
                    break;
                default:
                    cy2 = cy;
                    cy2.MSGCode = 0xa3;
                    returnint = 0xa3;
                    cy2.ED = ConvErrMsg(0xa3);
                    this.mRequest.AddtoList(cy2);
                    break;
            }
            return returnint;
        }

        /// <summary>
        /// MOCSコマンドの処理
        /// </summary>
        /// <param name="cy">入力コマンドのクラス</param>
        /// <returns>入力エラーを返す</returns>
        private int MOCSCmd(CygnusFormat cy)
        {
            StepData data = new StepData();
            Regex regex;
            Match match;
            CygnusFormat cy2 = cy;
            int num = PIMConst.RETNOERR;
            int index = 1;
            int num3 = 10;
            string fDStr = cy.FDStr;
            // A non-empty FD must read "start,radix-like value" as digits, for example "3,10". The
            // first number scales the offset of each repetition and the second is passed to
            // PlusVal. When FD is empty, the defaults 1 and 10 are used.
            if (0 < fDStr.Length)
            {
                regex = new Regex("^([0-9]{1,}),([0-9]{1,2})$");
                match = regex.Match(fDStr);
                if (match.Success)
                {
                    index = Convert.ToInt32(match.Groups[1].Value);
                    num3 = Convert.ToInt32(match.Groups[2].Value);
                    // The second number must be between 1 and 16. Anything else records 0x1004 and
                    // stops before anything is sent.
                    if ((num3 < 1) || (0x10 < num3))
                    {
                        num = 0x1004;
                        cy2.CMD = cy.CMD;
                        cy2.FD = cy.FD;
                        cy2.SD = cy.SD;
                        cy2.ED = ConvErrMsg(num);
                        cy2.MSGCode = num;
                        this.AddRequest(cy2);
                        return num;
                    }
                }
                else
                {
                    num = 0x1004;
                    cy2.CMD = cy.CMD;
                    cy2.FD = cy.FD;
                    cy2.SD = cy.SD;
                    cy2.ED = ConvErrMsg(num);
                    cy2.MSGCode = num;
                    this.AddRequest(cy2);
                    return num;
                }
            }
            int num4 = 1;
            string sDStr = cy.SDStr;
            // A non-empty SD is the repetition count of up to four digits; when SD is empty, the
            // command runs once.
            if (0 < sDStr.Length)
            {
                regex = new Regex("^([0-9]{1,4})$");
                match = regex.Match(sDStr);
                if (match.Success)
                {
                    num4 = Convert.ToInt32(match.Groups[1].Value);
                    if (0x270f < num4)
                    {
                        num = 0x1004;
                        cy2.CMD = cy.CMD;
                        cy2.FD = cy.FD;
                        cy2.SD = cy.SD;
                        cy2.ED = ConvErrMsg(num);
                        cy2.MSGCode = num;
                        this.AddRequest(cy2);
                        return num;
                    }
                }
                else
                {
                    num = 0x1004;
                    cy2.CMD = cy.CMD;
                    cy2.FD = cy.FD;
                    cy2.SD = cy.SD;
                    cy2.ED = ConvErrMsg(num);
                    cy2.MSGCode = num;
                    this.AddRequest(cy2);
                    return num;
                }
            }
            // The command to replay is the most recent entry in mRequest. With an empty list there
            // is nothing to repeat, so 0x1004 is recorded.
            int count = this.mRequest.Count;
            if (count < 1)
            {
                num = 0x1004;
                cy2.CMD = cy.CMD;
                cy2.FD = cy.FD;
                cy2.SD = cy.SD;
                cy2.ED = ConvErrMsg(num);
                cy2.MSGCode = num;
                this.AddRequest(cy2);
                return num;
            }
            string cMD = this.mRequest[count - 1].CMD;
            string fD = this.mRequest[count - 1].FD;
            // F53 or F5F entries are replayed as F0, with the first 8 characters of their SD as
            // the FD.
            this.ChangeCM(ref cMD, ref fD, this.mRequest[count - 1].SDStr);
            for (int i = 0; i < num4; i++)
            {
                // The busy text shows total%current. For example, a count of 5 shows "5%1" through
                // "5%5".
                this._Parent.BusyMessage(MakeMsg.MakeStrings(lng.MSG(2), num4.ToString() + "%" + ((i + 1)).ToString()));
                // Repetition i sends the base FD plus (i+1)*start. Example: start 3 sends offsets
                // 3, 6, 9 and so on, with num3 handed to PlusVal each time.
                string tgtFd = data.PlusVal(fD, (i + 1) * index, num3);
                CygnusDataMethod method = new CygnusDataMethod();
                method.Add((byte)1, new string[] { cMD, tgtFd });
                num = this._Parent.PBXComm.MATtoSend(method);
                // Results 0x1002 or 0x1003 stop the loop before the failing request is recorded.
                // Any other result still records the request and the loop goes on.
                if ((num == 0x1002) || (num == 0x1003))
                {
                    break;
                }
                // Each sent request goes into mRequest, so the last one becomes the base the next
                // replay command reads.
                this.AddRequest(method);
            }
            return num;
        }
        /// <summary>
        /// CM=F53またはF5Fのとき，CM=F0に変更する
        /// </summary>
        private void ChangeCM(ref string cmd, ref string fd, string sd)
        {
            string text;
            // A null command is left unchanged. For F53 or F5F, sd must hold at least 8 characters
            // or Substring throws.
            if ((text = cmd) != null)
            {
                if (!(text == "F53") && !(text == "F5F"))
                {
                    return;
                }

                cmd = "F0";
                fd = sd.Substring(0, 8); 
       
            }
        }

        /// <summary>
        /// MOCSYYコマンドの処理
        /// </summary>
        /// <param name="cy">入力コマンドのクラス</param>
        /// <returns>入力エラーを返す</returns>
        private int MOCSYYCmd(CygnusFormat cy)
        {
            StepData data = new StepData();
            Regex regex;
            Match match;
            CygnusFormat cy2 = cy;
            int num = PIMConst.RETNOERR;
            int num3 = 10;
            // For SYY, FD is a single value from 1 to 16, with 10 as the default, that PlusVal
            // uses to advance the command itself rather than the FD.
            string fD = cy.FD;
            if (0 < fD.Length)
            {
                regex = new Regex("^([0-9]{1,2})$");
                match = regex.Match(fD);
                if (match.Success)
                {
                    num3 = Convert.ToInt32(match.Groups[1].Value);
                    if ((num3 < 1) || (0x10 < num3))
                    {
                        num = 0x1004;
                        cy2.CMD = cy.CMD;
                        cy2.FD = cy.FD;
                        cy2.SD = cy.SD;
                        cy2.ED = ConvErrMsg(num);
                        cy2.MSGCode = num;
                        this.AddRequest(cy2);
                        return num;
                    }
                }
                else
                {
                    num = 0x1004;
                    cy2.CMD = cy.CMD;
                    cy2.FD = cy.FD;
                    cy2.SD = cy.SD;
                    cy2.ED = ConvErrMsg(num);
                    cy2.MSGCode = num;
                    this.AddRequest(cy2);
                    return num;
                }
            }
            int num4 = 1;
            string sDStr = cy.SDStr;
            if (0 < sDStr.Length)
            {
                regex = new Regex("^([0-9]{1,4})$");
                match = regex.Match(sDStr);
                if (match.Success)
                {
                    num4 = Convert.ToInt32(match.Groups[1].Value);
                    if (0x270f < num4)
                    {
                        num = 0x1004;
                        cy2.CMD = cy.CMD;
                        cy2.FD = cy.FD;
                        cy2.SD = cy.SD;
                        cy2.ED = ConvErrMsg(num);
                        cy2.MSGCode = num;
                        this.AddRequest(cy2);
                        return num;
                    }
                }
                else
                {
                    num = 0x1004;
                    cy2.CMD = cy.CMD;
                    cy2.FD = cy.FD;
                    cy2.SD = cy.SD;
                    cy2.ED = ConvErrMsg(num);
                    cy2.MSGCode = num;
                    this.AddRequest(cy2);
                    return num;
                }
            }
            // With an empty request list this returns 0x1004 at once without adding any record.
            int count = this.mRequest.Count;
            if (count < 1)
            {
                return 0x1004;
            }
            string cMD = this.mRequest[count - 1].CMD;
            string fD_OLD = this.mRequest[count - 1].FD;
            // The command needs more than two characters, because its first two are kept and the
            // rest is the part that is advanced.
            if (cMD.Length <= 2)
            {
                num = 0x1004;
                cy2.CMD = cy.CMD;
                cy2.FD = cy.FD;
                cy2.SD = cy.SD;
                cy2.ED = ConvErrMsg(num);
                cy2.MSGCode = num;
                this.AddRequest(cy2);
                return num;
            }
            for (int i = 0; i < num4; i++)
            {
                this._Parent.BusyMessage(MakeMsg.MakeStrings(lng.MSG(2), num4.ToString() + "%" + ((i + 1)).ToString()));
                // Example: with a last command "E123", repetition 1 advances "23" by 1 through
                // PlusVal and sends it after the prefix "E1". The last FD is resent unchanged each
                // time.
                string str3 = data.PlusVal(cMD.Substring(2), i + 1, num3);
                CygnusDataMethod method = new CygnusDataMethod();
                method.Add((byte)1, new string[] { cMD.Substring(0, 2) + str3, fD_OLD });
                num = this._Parent.PBXComm.MATtoSend(method);
                if ((num == 0x1002) || (num == 0x1003))
                {
                    break;
                }
                this.AddRequest(method);
            }
            return num;
        }

        /// <summary>
        /// 追加のコマンド入力
        /// </summary>
        private int ExtraCmdPBXInitialize(CygnusFormat cy, string CMD)
        {
            int returnint = PIMConst.RETNOERR;
            // "!CARD" and "!PHS" start single-unit initializations. Every other text falls through
            // to a full initialization.
            switch (CMD)
            {
                case "!CARD":
                    returnint = this.CardInitialize(cy);
                    break;
                case "!PHS":
                    returnint = this.PhsModuleInitialize(cy);
                    break;
                default:
                    // Only a bare "!" takes a backup first, and a failed backup ends the command
                    // before anything is initialized. Other texts reaching this branch initialize
                    // without a backup.
                    if (CMD == "!")
                    {
                        returnint = this.PBXBackUp(cy, false);
                        if (returnint != PIMConst.RETNOERR)
                        {
                            return returnint;
                        }
                    }
                    // Busy type 99 stays set for the whole initialization and is reset to 0 after
                    // it returns.
                    this._Parent.BusyMessage(lng.MSG(0x1d));
                    this._Parent.BusyType(99);
                    returnint = this.PBXInitialize(cy);
                    this._Parent.BusyType(0);
                    break;
            }
            return returnint;
        }

        /// <summary>
        /// 追加コマンド実行コマンド
        /// </summary>
        /// <param name="cy">CygnusFormatクラス</param>
        /// <returns>エラー番号</returns>
        private int ExtraCmdFindLen(CygnusFormat cy, string CMD)
        {
            int returnint = PIMConst.RETNOERR;
            // The first character is dropped and the rest picks the handler. Each handler records
            // its own results, and its return value becomes the command's error number.
            string text = CMD.Substring(1);
            CygnusFormat cy2;
            int num2;
            int num5;
            switch (text)
            {
                case "BK":
                    returnint = this.PBXBackUp(cy, true);
                    break;
                case "CARD":
                    returnint = this.UpdateCard(cy);
                    break;
                case "COPY":
                    returnint = this.PBXDataCopy(cy);
                    break;
                case "WAIT":
                    returnint = this.Wait(cy);
                    break;
                case "TIME":
                    returnint = this.PBXSetdatetime(cy);
                    break;
                case "FAULT":
                    returnint = this.PBXFaultDisplay(cy);
                    break;
                case "SAVE":
                    returnint = this.OfficeDataSAVE(cy);
                    break;
                case "LOAD":
                    returnint = this.OfficeDataLOAD(cy);
                    break;
                case "VFY":
                    returnint = this.OfficeDataVerify(cy);
                    break;
                case "LIST":
                    returnint = this.Script(true, cy);
                    break;
                case "CSV":
                    returnint = this.Script(false, cy);
                    break;
                case "E83":
                    returnint = this.ListupVoIPFirmware(cy);
                    break;
                case "EVOIP":
                    returnint = this.ExecuteVoIPFirmware(cy);
                    break;
                case "RVOIP":
                    returnint = this.ReadVoIPUpdateResult(cy);
                    break;
                case "SLOT":
                    returnint = this.ListupCardInformation(cy);
                    break;
                case "CLKC":
                    returnint = this.ListupSyncCard(cy);
                    break;
                case "BSSTS":
                    returnint = this.ListupBSStatus(cy);
                    break;
                case "STN":
                case "STN1":
                case "STN2":
                case "STN3":
                case "STN5":
                case "STN6":
                case "STN7":
                case "STN8":
                    // A bare "STN" passes 0. A variant passes its fourth character as a number, so
                    // "STN5" passes 5.
                    num2 = 0;
                    if ("STN".Equals(text))
                    {
                        num2 = 0;
                    }
                    else
                    {
                        num2 = Convert.ToInt32(text.Substring(3, 1));
                    }
                    returnint = this.ListupAtStation(cy, num2);
                    break;
                case "TRK":
                case "TRK0":
                case "TRK2":
                case "TRK3":
                    // A bare "TRK" passes -1, and "TRK2" passes 2.
                    num5 = -1;
                    if ("TRK".Equals(text))
                    {
                        num5 = -1;
                    }
                    else
                    {
                        num5 = Convert.ToInt32(text.Substring(3, 1));
                    }
                    returnint = this.ListupAtTrunk(cy, num5);
                    break;
                // LAN and HELP leave returnint at RETNOERR whatever those calls do.
                case "LAN":
                    this.ListupLanInformation(cy, this.mRequest);
                    break;
                case "HELP":
                    this.DisplayExtraCmdHelp();
                    break;
                // An unknown subcommand is recorded with code 0xa3 and returned as that code.
                default:
                    cy2 = cy;
                    cy2.MSGCode = 0xa3;
                    returnint = 0xa3;
                    cy2.EDStr = ConvErrMsg(0xa3);
                    this.mRequest.AddtoList(cy2);
                    break;
            }
            return returnint;
        }

        /// <summary>
        /// カードのアップデート
        /// </summary>
        /// <param name="cy">入力コマンドのクラス</param>
        /// <returns>エラー番号</returns>
        private int UpdateCard(CygnusFormat cy)
        {
            // The busy indicator is set before validation, so every exit path below resets it with
            // BusyType(0).
            this._Parent.BusyMessage(lng.MSG(13));
            this._Parent.BusyType(99);
            CygnusFormat cy2 = cy;
            int index = PIMConst.RETNOERR;
            // The unit number in FD is required. When it is missing, 0x1004 is recorded and no
            // request is sent.
            if (cy.FDStr.Length == 0)
            {
                index = 0x1004;
                cy2.CMDStr = cy.CMDStr;
                cy2.FDStr = cy.FDStr;
                cy2.SDStr = cy.SDStr;
                cy2.EDStr = ConvErrMsg(index);
                cy2.MSGCode = index;
                this.AddRequest(cy2);
                this._Parent.BusyType(0);
                return index;
            }
            string us = cy.FD;
            // The firmware download is started only when SD is empty. With any SD text the command
            // skips straight to watching the status of a download already running.
            if ("".Equals(cy.SDStr))
            {
                index = this.downloadfirmware(us, cy2);
                if (index != PIMConst.RETNOERR)
                {
                    this._Parent.BusyType(0);
                    return index;
                }
            }
            // Watching runs in both cases and must succeed before the card version is read back.
            index = this.watchdownloadstatus(us, cy2);
            if (index != PIMConst.RETNOERR)
            {
                this._Parent.BusyType(0);
                return index;
            }
            // The final version read sets the result; a failed read is returned as is.
            index = this.getbladever(us, cy2);
            this._Parent.BusyType(0);
            return index;
        }

        #region CardUpdate
        private int downloadfirmware(string us, CygnusFormat mcy)
        {
            int index = PIMConst.RETNOERR;
            // The E80 entry for the unit is read first, and it must come back with ErrCD -1. Both
            // this request and the write below are recorded even when they fail.
            CygnusDataMethod method = new CygnusDataMethod();
            method.Add((byte)1, new string[] { "E80", us });
            index = this._Parent.PBXComm.MATtoSend(method);
            this.AddRequest(method);
            if (index != PIMConst.RETNOERR)
            {
                return index;
            }
            if (method.ErrCD != -1)
            {
                return method.ErrCD;
            }
            // The first two characters of the read value are sent back unchanged in the write that
            // follows.
            string str = method.SDStr.Substring(0, 2);
            method = new CygnusDataMethod();
            // The write of E80 counts as done only when ErrCD is 0, unlike the read above, which
            // expects -1.
            method.Add((byte)2, new string[] { "E80", us, str });
            index = this._Parent.PBXComm.MATtoSend(method);
            this.AddRequest(method);
            if (index != PIMConst.RETNOERR)
            {
                return index;
            }
            if (method.ErrCD != 0)
            {
                return method.ErrCD;
            }
            return index;
        }

        private int watchdownloadstatus(string us, CygnusFormat mcy)
        {
            int index = PIMConst.RETNOERR;
            CygnusDataMethod method;
            // dotCount drives the trailing dots of the busy text so the message changes on every
            // poll.
            int dotCount = 0;
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();
            do
            {
                method = new CygnusDataMethod();
                method.Add((byte)1, new string[] { "E82", us });
                index = this._Parent.PBXComm.MATtoSend(method);
                if (index != PIMConst.RETNOERR)
                {
                    break;
                }
                if (method.ErrCD != -1)
                {
                    index = method.ErrCD;
                    break;
                }
                string status = method.SDStr;
                // The count runs 1 to 6 and then wraps to 0, so the dots grow from one to six and
                // then vanish.
                dotCount++;
                if (6 < dotCount)
                {
                    dotCount = 0;
                }
                string dots = "".PadRight(dotCount, '.');
                this._Parent.BusyMessage(lng.MSG(13) + "(" + status + ")" + dots);
                // Statuses are compared in upper case. FFFF or 00FF ends the wait with no error,
                // and 0000 or F00F ends it with RETERR. Any other status keeps polling.
                if ("FFFF".Equals(status.ToUpper()) || "00FF".Equals(status.ToUpper()))
                {
                    index = PIMConst.RETNOERR;
                    break;
                }
                if ("0000".Equals(status.ToUpper()))
                {
                    index = PIMConst.RETERR;
                    break;
                }
                if ("F00F".Equals(status.ToUpper()))
                {
                    index = PIMConst.RETERR;
                    break;
                }
                // Once more than 600000 ms, or 10 minutes, has passed since the first poll, the
                // wait ends with 0x1001.
                if (600000L < stopwatch.ElapsedMilliseconds)
                {
                    index = 0x1001;
                    break;
                }
                // The wait between polls comes from MATWait(5). Any result other than RETNOERR
                // ends the loop, and that result is returned.
                index = this._Parent.PBXComm.MATWait(5);
            }
            while (index == PIMConst.RETNOERR);
            stopwatch.Stop();
            // Only the last poll's command, FD and status are copied into mcy and recorded, along
            // with the final code. The error text is set only for a failure.
            mcy.CMDStr = method.CMDStr;
            mcy.FDStr = method.FDStr;
            mcy.SD = method.SDStr;
            if (index != PIMConst.RETNOERR)
            {
                mcy.ED = ConvErrMsg(index);
            }
            mcy.MSGCode = index;
            this.AddRequest(mcy);
            return index;
        }

        private int getbladever(string us, CygnusFormat mcy)
        {
            int index = PIMConst.RETNOERR;
            // The E80 entry is read again and recorded, so the list shows the value after the
            // update.
            CygnusDataMethod method = new CygnusDataMethod();
            method.Add((byte)1, new string[] { "E80", us });
            index = this._Parent.PBXComm.MATtoSend(method);
            this.AddRequest(method);
            return index;
        }
        #endregion

        /// <summary>
        /// 追加の初期化コマンド
        /// </summary>
        /// <param name="cy">CygnusFormatクラス</param>
        /// <returns>エラー番号</returns>
        private int PBXInitialize(CygnusFormat cy)
        {
            string text;
            string text2;
            CygnusFormat cy2 = cy;
            int num = PIMConst.RETNOERR;
            CygnusDataMethod method = new CygnusDataMethod();
            // Items "02" "1" and "02" "2" are read first. Both must succeed with ErrCD -1,
            // otherwise 0x1006 is recorded and the initialization is not sent.
            method.Add((byte)1, new string[] { "02", "1" });
            num = this._Parent.PBXComm.MATtoSend(method);
            if (num != PIMConst.RETNOERR)
            {
                cy2.MSGCode = num;
                cy2.EDStr = ConvErrMsg(num);
                this.mRequest.AddtoList(cy2);
                return num;
            }
            if (method.ErrCD == -1)
            {
                text = method.SDStr;
            }
            else
            {
                cy2.MSGCode = 0x1006;
                cy2.EDStr = ConvErrMsg(cy2.MSGCode);
                this.mRequest.AddtoList(cy2);
                return num;
            }
            method = new CygnusDataMethod();
            method.Add((byte)1, new string[] { "02", "2" });
            num = this._Parent.PBXComm.MATtoSend(method);
            if (num != PIMConst.RETNOERR)
            {
                cy2.MSGCode = num;
                cy2.EDStr = ConvErrMsg(num);
                this.mRequest.AddtoList(cy2);
                return num;
            }
            if (method.ErrCD == -1)
            {
                text2 = method.SDStr;
            }
            else
            {
                cy2.MSGCode = 0x1006;
                cy2.EDStr = ConvErrMsg(0x1006);
                this.mRequest.AddtoList(cy2);
                return num;
            }
            // Characters 0-1 and 3-4 of each value are joined, skipping character 2. Example:
            // "10x20" and "30x40" give "10203040". Each value needs at least 5 characters or
            // Substring throws.
            string tgtFd = text.Substring(0, 2) + text.Substring(3, 2) + text2.Substring(0, 2) + text2.Substring(3, 2);
            if (cy.FDStr.Length == 0)
            {
                method = new CygnusDataMethod();
                method.Add((byte)2, new string[] { "E02", "2000", tgtFd });
                num = this._Parent.PBXComm.MATtoSend(method);
            }
            else
            {
                method = new CygnusDataMethod();
                method.Add((byte)2, new string[] { "E02", "2000", tgtFd });
                num = this._Parent.PBXComm.MATtoSend(method);
            }
            // On 0x1001 the socket is re-created. When that works, the command is recorded and
            // returned as no error; otherwise 0x1002 is recorded and returned.
            if (num == 0x1001)
            {
                if (this._Parent.PBXComm.Socket.reCreateSocket())
                {
                    cy2.MSGCode = PIMConst.RETNOERR;
                    cy2.EDStr = ConvErrMsg(PIMConst.RETNOERR);
                    this.mRequest.AddtoList(cy2);
                    return PIMConst.RETNOERR;
                }
                cy2.MSGCode = 0x1002;
                cy2.EDStr = ConvErrMsg(0x1002);
                this.mRequest.AddtoList(cy2);
                return 0x1002;
            }
            // Any other result, including success, is recorded as is with its error text.
            cy2.MSGCode = num;
            cy2.EDStr = ConvErrMsg(num);
            this.mRequest.AddtoList(cy2);
            return num;
        }

        /// <summary>
        /// カード初期化
        /// </summary>
        /// <param name="cy">入力コマンド</param>
        /// <returns>エラー番号</returns>
        private int CardInitialize(CygnusFormat cy)
        {
            this._Parent.BusyMessage(lng.MSG(0x2a));
            this._Parent.BusyType(99);
            int index = PIMConst.RETNOERR;
            string str = "";
            int num2;
            // A field that does not parse becomes 0, so it fails the range check below.
            int.TryParse(cy.FDStr, out num2);
            int num3;
            int.TryParse(cy.SDStr, out num3);
            CygnusFormat cy2;
            // FD must be a unit from 1 to 50 and SD a slot from 1 to 18. Anything outside those
            // ranges records 0x1004 before anything is sent.
            if (((1 > num2) | (num2 > 50)) || ((1 > num3) | (num3 > 0x12)))
            {
                index = 0x1004;
                cy2 = cy;
                cy.MSGCode = index;
                cy.ED = ConvErrMsg(index);
                this.mRequest.AddtoList(cy2);
                this._Parent.BusyType(0);
                return index;
            }
            CygnusDataMethod method = new CygnusDataMethod();
            // E03 is written with the two-digit unit and slot as both values. Example: FD 3, SD 7
            // gives "0307" twice.
            method.Add((byte)2, new string[] { "E03", num2.ToString("d2") + num3.ToString("d2"), num2.ToString("d2") + num3.ToString("d2") });
            index = this._Parent.PBXComm.MATtoSend(method);
            if (index == PIMConst.RETNOERR)
            {
                if (method.ErrCD == 0)
                {
                    DateTime now = DateTime.Now;
                    long num4 = 120L;
                    long num5 = 0L;
                    // After a write answered with ErrCD 0, FB01 with "01" plus unit and slot is
                    // polled about once a second for up to 120 s. The loop stops on a send error
                    // or when the status begins with "FF".
                    while (num5 < num4)
                    {
                        Thread.Sleep(0x3e8);
                        method = new CygnusDataMethod();
                        method.Add((byte)1, new string[] { "FB01", "01" + num2.ToString("d2") + num3.ToString("d2") });
                        index = this._Parent.PBXComm.MATtoSend(method);
                        if (index != PIMConst.RETNOERR)
                        {
                            break;
                        }
                        if (method.ErrCD == -1)
                        {
                            // Only a response with ErrCD -1 has its status read; other responses
                            // keep the loop waiting.
                            str = method.SDStr.Substring(0, 2);
                            if (str == "FF")
                            {
                                break;
                            }
                        }
                        TimeSpan span = DateTime.Now - now;
                        num5 = (long)span.TotalSeconds;
                    }
                }
                else
                {
                    cy2 = cy;
                    cy.MSGCode = method.ErrCD;
                    cy.EDStr = ConvErrMsg(method.ErrCD);
                    this.mRequest.AddtoList(cy2);
                    this._Parent.BusyType(0);
                    return index;
                }
            }
            // With no send error, a final "FF" is recorded as success, while a loop that ran out
            // of time is recorded with 0x1001.
            if (index == PIMConst.RETNOERR)
            {
                if (str == "FF")
                {
                    cy2 = cy;
                    cy.MSGCode = index;
                    cy.EDStr = ConvErrMsg(index);
                    this.mRequest.AddtoList(cy2);
                }
                else
                {
                    cy2 = cy;
                    cy.MSGCode = 0x1001;
                    cy.EDStr = ConvErrMsg(cy.MSGCode);
                    this.mRequest.AddtoList(cy2);
                }
            }
            else
            {
                cy2 = cy;
                cy.MSGCode = index;
                cy.EDStr = ConvErrMsg(index);
                this.mRequest.AddtoList(cy2);
            }
            this._Parent.BusyType(0);
            return index;
        }



        /// <summary>
        /// Phsカード初期化
        /// </summary>
        /// <param name="cy">入力コマンド</param>
        /// <returns>エラー番号</returns>
        private int PhsModuleInitialize(CygnusFormat cy)
        {
            int index = PIMConst.RETNOERR;
            // The busy indicator is set here and reset on each exit of this method, including the
            // path through WatchPhsModuleStatus.
            this._Parent.BusyMessage(lng.MSG(0x3b));
            this._Parent.BusyType(99);
            int num2;
            int.TryParse(cy.FDStr, out num2);
            // The module number in FD must be 1 to 50; unparsable text becomes 0 and is rejected
            // with 0x1004.
            if ((1 > num2) || (num2 > 50))
            {
                index = 0x1004;
                this.AddRequest(cy, index);
                this._Parent.BusyType(0);
                return index;
            }
            string str = num2.ToString("d2");
            CygnusDataMethod method = new CygnusDataMethod();
            // E0B is written with the two-digit module number as both values. Only ErrCD 0 moves
            // on to watching the result.
            method.Add((byte)2, new string[] { "E0B", str, str });
            index = this._Parent.PBXComm.MATtoSend(method);
            if (index == PIMConst.RETNOERR)
            {
                if (method.ErrCD == 0)
                {
                    index = this.WatchPhsModuleStatus(cy, str);
                }
                else
                {
                    // When the write is rejected, the error text recorded is the message returned
                    // with the response rather than one built with ConvErrMsg.
                    CygnusFormat cy2 = cy;
                    cy.MSGCode = method.ErrCD;
                    cy.EDStr = method.MsgStr;
                    this.mRequest.AddtoList(cy2);
                }
            }
            else
            {
                CygnusFormat cy3 = cy;
                cy.MSGCode = index;
                cy.EDStr = ConvErrMsg(index);
                this.mRequest.AddtoList(cy3);
            }
            this._Parent.BusyType(0);
            return index;
        }

        /// <summary>
        /// Phsモジュールの初期化結果をCYへ返す
        /// </summary>
        /// <param name="cy">初期化コマンド</param>
        /// <param name="unit">ユニット番号</param>
        /// <returns>正否結果</returns>
        private int WatchPhsModuleStatus(CygnusFormat cy, string unit)
        {
            int index = PIMConst.RETNOERR;
            DateTime now = DateTime.Now;
            long num2 = 120L;
            long num3 = 0L;
            // errCD starts at -1, so a send error on the first poll leaves it at that value.
            int errCD = -1;
            while (num3 < num2)
            {
                // E0B is read every 5 s. Polling goes on only while ErrCD is 0x8e and less than
                // 120 s have passed.
                Thread.Sleep(0x1388);
                CygnusDataMethod method = new CygnusDataMethod();
                method.Add((byte)1, new string[] { "E0B", unit });
                index = this._Parent.PBXComm.MATtoSend(method);
                if (index != PIMConst.RETNOERR)
                {
                    break;
                }
                errCD = method.ErrCD;
                // ErrCD 0x8e keeps polling; any other code, including 5, ends the loop.
                if ((errCD != 5) && (errCD == 0x8e))
                {
                    TimeSpan span = DateTime.Now - now;
                    num3 = (long)span.TotalSeconds;
                    continue;
                }
                break;
            }
            // ErrCD 5 is recorded as success, 0x8e that is still pending after 120 s as 0x1001,
            // and any other code as itself. A send error is recorded as that error.
            if (index == PIMConst.RETNOERR)
            {
                if (errCD == 5)
                {
                    this.AddRequest(cy, index);
                }
                else if (errCD == 0x8e)
                {
                    this.AddRequest(cy, 0x1001);
                }
                else
                {
                    CygnusFormat cy2 = cy;
                    cy.MSGCode = errCD;
                    cy.EDStr = ConvErrMsg(errCD);
                    this.mRequest.AddtoList(cy2);
                }
            }
            else
            {
                CygnusFormat cy3 = cy;
                cy.MSGCode = index;
                cy.EDStr = ConvErrMsg(index);
                this.mRequest.AddtoList(cy3);
            }
            // The return value is only the send result, so a module error that was recorded above
            // still returns RETNOERR.
            return index;
        }

        /// <summary>
        /// スクリプト（LIST/CSV）ファイルを実行する
        /// </summary>
        /// <param name="listFile">LISTファイルとして実行するか</param>
        /// <param name="cy">入力コマンド</param>
        /// <returns>エラー番号</returns>
        private int Script(bool listFile, CygnusFormat cy)
        {
            int returnint = PIMConst.RETERR;
            // The request list is saved and cleared so the script's own requests don't mix with
            // the console history. The finally block puts the saved list back.
            LISTREQUEST backup = this.mRequest.Copy();
            this.mRequest.Clear();
            try
            {
                try
                {
                    string date = DateTime.Now.ToString("yyyy/MM/dd (ddd) HH:mm:ss");
                    // Date-stamped inputs get the start time of the script.
                    if (cy is CygnusDateFormat)
                    {
                        ((CygnusDateFormat)cy).DATE = date;
                    }
                    // SD, the script path, is required (0x1004) and must include a folder part
                    // (0x1015).
                    if (cy.SD.Length == 0)
                    {
                        returnint = 0x1004;
                    }
                    else if (System.IO.Path.GetDirectoryName(cy.SDStr).Length == 0)
                    {
                        returnint = 0x1015;
                    }
                    else
                    {
                        string outPath = cy.FD;
                        string scriptPath = cy.SDStr;
                        string logPath = string.Empty;
                        // A relative script path is resolved against the application folder. With
                        // no FD, output goes next to the script.
                        scriptPath = NORREVO.Common.File.Path.GetFullPath(scriptPath, OPProperties.AppFullPath);
                        if (outPath.Length == 0)
                        {
                            outPath = NORREVO.Common.File.Path.GetPath(scriptPath, true);
                        }
                        // 0x1016 stays the result when the extension doesn't match the mode, such
                        // as a .list file given to CSV or any other extension.
                        returnint = 0x1016;
                        Dictionary<string, string> param = new Dictionary<string, string>();
                        // Only "/L:" and "/F:" are looked for in the output text. Both start
                        // empty, and GetParam fills in the ones present.
                        param.Add("L:", string.Empty);
                        param.Add("F:", string.Empty);
                        switch (System.IO.Path.GetExtension(scriptPath).ToLower())
                        {
                            case ".csv":
                                if (!listFile)
                                {
                                    this._Parent.BusyMessage(lng.MSG(0x31));
                                    this.GetParam(ref outPath, ref param);
                                    // For CSV, the log goes to the /L: path with its extension
                                    // changed to .log.
                                    if (param["L:"].Length > 0)
                                    {
                                        logPath = System.IO.Path.ChangeExtension(param["L:"], ".log");
                                    }
                                    if (outPath.Length > 0)
                                    {
                                        outPath = NORREVO.Common.File.Path.GetFullPath(outPath, NORREVO.Common.File.Path.GetPath(scriptPath, true));
                                        // CSV results always go to "<script name>-result.csv" in
                                        // the given output folder, or in the folder of the given
                                        // path when it is no folder. Example: script "a.csv" with
                                        // output "d:\out\x" (no folder) gives "d:\out\a-result.csv".
                                        outPath = System.IO.Path.Combine(NORREVO.Common.File.Path.GetPath(outPath), System.IO.Path.GetFileNameWithoutExtension(scriptPath) + "-result.csv");
                                    }
                                    // A /F: with a value appends to existing output; without /F:,
                                    // or with an empty value, the output is recreated.
                                    if (param["F:"] == string.Empty)
                                    {
                                        returnint = this.Execute_CSV(scriptPath, logPath, outPath, FileMode.Create);
                                    }
                                    else
                                    {
                                        returnint = this.Execute_CSV(scriptPath, logPath, outPath, FileMode.Append);
                                    }
                                }
                                break;
                            case ".list":
                                if (listFile)
                                {
                                    // For LIST, the output path is resolved against the script's
                                    // folder, and only the folder of the /L: path is kept for the
                                    // log.
                                    this.GetParam(ref outPath, ref param);
                                    if (outPath.Length > 0)
                                    {
                                        outPath = NORREVO.Common.File.Path.GetFullPath(outPath, NORREVO.Common.File.Path.GetPath(scriptPath, true));
                                    }
                                    if (param["L:"].Length > 0)
                                    {
                                        logPath = NORREVO.Common.File.Path.GetPath(param["L:"]);
                                    }
                                    // Each of the log and output paths must be empty or pass
                                    // CheckFolderPathString with 0. Otherwise the script isn't run
                                    // and 0x1015 is returned.
                                    if (((logPath.Length == 0) || (NORREVO.Common.StringCheck.CheckFolderPathString(logPath) == 0))
                                        && ((outPath.Length == 0) || (NORREVO.Common.StringCheck.CheckFolderPathString(outPath) == 0)))
                                    {
                                        if (param["F:"] == string.Empty)
                                        {
                                            returnint = this.Execute_LIST(scriptPath, logPath, outPath, FileMode.Create);
                                        }
                                        else
                                        {
                                            returnint = this.Execute_LIST(scriptPath, logPath, outPath, FileMode.Append);
                                        }
                                    }
                                    else
                                    {
                                        returnint = 0x1015;
                                    }
                                }
                                break;
                        }
                        param.Clear();
                        param = null;
                    }
                }
                catch
                {
                    // Any exception while preparing or running the script is reported as RETERR.
                    returnint = PIMConst.RETERR;
                }
            }
            finally
            {
                // The script's requests are dropped, the saved history is restored, and only the
                // script command itself is added with the final code and error text.
                this.mRequest.Clear();
                this.mRequest = backup.Copy();
                cy.MSGCode = returnint;
                cy.ED = ConvErrMsg(returnint);
                this.mRequest.AddtoList(cy);
            }
            return returnint;
        }

        /// <summary>
        /// パスの末尾に付いた"/L:"、"/F:"のパラメータを取り出す
        /// </summary>
        /// <param name="argPath">パス（パラメータを除いたものを返す）</param>
        /// <param name="argParam">パラメータ</param>
        private void GetParam(ref string argPath, ref Dictionary<string, string> argParam)
        {
            // An option is a " /" (a path holds '/' under Mono).
            string[] parts = argPath.Split(new string[] { " /" }, StringSplitOptions.None);
            string path = argPath;
            // Walks the " /"-separated parts from the end and stops at the first part not starting
            // with a known key, so only trailing "/L:" and "/F:" options are taken; parts[0] is
            // never examined, so a path that starts with an option keeps it.
            for (int i = parts.Length - 1; i != 0; i--)
            {
                if (parts[i].Length > 0)
                {
                    if ((parts[i].Length < 2) || !argParam.ContainsKey(parts[i].Substring(0, 2)))
                    {
                        break;
                    }
                    argParam[parts[i].Substring(0, 2).Trim()] = parts[i].Substring(2).Trim();
                    // Cuts the option and its " /" off the end of the path; an empty part, as from
                    // a doubled " /", is skipped without being cut, so it stays in the path.
                    // Example: "out /L:x" becomes "out" with L: set to "x".
                    path = path.Substring(0, path.Length - (parts[i].Length + 2));
                }
            }
            // Surrounding blanks are trimmed from what is left. Example: "out /L:x /F:1" gives
            // "out" with L: "x" and F: "1", while "out /X:1 /L:y" takes only L: and leaves "out
            // /X:1".
            argPath = path.Trim();
        }
    }
}

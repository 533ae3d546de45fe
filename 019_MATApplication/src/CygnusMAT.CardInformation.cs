/*
 * Runs maintenance commands on a switching system and queues their results for display. Each query
 * builds a CygnusDataMethod from a command code and field strings, then sends it with
 * _Parent.PBXComm.MATtoSend. The caller checks both the returned status and the item's ErrCD, then
 * passes the outcome to AddRequest or mRequest.AddtoList. The listing entry points show the busy
 * message, check the field data against a regex, fan out into several reads, and return 4100 after
 * queuing the request when the input is malformed. A transport result of ERR_CMD1 stops most
 * sequences at once.
 */
using System;
using System.Collections.Generic;
using System.Text;

using MAT.Cygnus;
using NORREVO.Card;
using System.Text.RegularExpressions;

namespace MAT.Application
{
    /// <summary>
    /// TA1034 MAT機能
    /// </summary>
    /// <remarks>
    /// ROMレベルB~E用のMAT
    /// </remarks>
    public partial class CygnusMAT : MAT.Application.Interface.IMATtoCMD
    {
        #region コマンド専用関数
        #region FB01 or E83
        /// <summary>
        /// 全IOBUNIT,LIUのE83を取得
        /// </summary>
        private int ReadE83(List<CygnusDataMethod> le83)
        {
            // Fills the caller's list with E83 replies for numbers 1 to 50 under two prefixes,
            // "10" and "11", which is 100 queries in total. The list is only appended to, so any
            // entries already in it stay.
            int res = (int)ERRORINFORMATION.ERR_OK;
            for (int i = 1; i <= 50; i++)
            {
                CygnusDataMethod item = new CygnusDataMethod();
                // The field is the prefix "10" plus the loop number as two digits, so i = 7 sends
                // "1007".
                item.Add((byte)eCOM4_DATA_METHOD.METHOD1, new string[]{"E83", "10" + i.ToString("d2")});
                res = _Parent.PBXComm.MATtoSend(item);
                // ERR_CMD1 aborts the scan at once, and anything already added to le83 stays
                // there. Other transport failures skip this number and the scan goes on.
                if (res == (int)ERRORINFORMATION.ERR_CMD1)
                {
                    return res;
                }
                else if (res == (int)ERRORINFORMATION.ERR_OK)
                {
                    // Only replies with ErrCD ERR_NO or 140 are kept. Other error codes are
                    // dropped without being reported.
                    if (item.ErrCD == ERR_NO || item.ErrCD == 140)
                    {
                        le83.Add(item);
                    }
                }
                if (i <= 50)
                {
                    // Queries the same number again with the prefix "11", so i = 7 sends "1107".
                    item = new CygnusDataMethod();
                    item.Add((byte)eCOM4_DATA_METHOD.METHOD1, new string[]{"E83", "11" + i.ToString("d2")});
                    res = _Parent.PBXComm.MATtoSend(item);
                    if (res == (int)ERRORINFORMATION.ERR_CMD1)
                    {
                        return res;
                    }
                    else if (res == (int)ERRORINFORMATION.ERR_OK)
                    {
                        if (item.ErrCD == ERR_NO || item.ErrCD == 140)
                        {
                            le83.Add(item);
                        }
                    }
                }
            }
            // Returns the status of the last send only. A non-CMD1 failure on an earlier number is
            // not reflected here.
            return res;
        }

        /// <summary>
        /// 取得したBUNIT,LIUのWaitBusyNowをリストに設定する
        /// </summary>
        private int ReadE83Waitbusynow(CygnusDataMethod e83, CygnusFormat cy)
        {
            // Reads one FC value for an E83 entry and queues it as an E83 line with message code
            // 140. e83.FDStr must have at least 4 characters.
            int res = (int)ERRORINFORMATION.ERR_OK;
            CygnusDataMethod item = new CygnusDataMethod();

            // The command is "FC" plus characters 2-3 of the E83 field. The field is "00" or "01",
            // chosen by the first two characters, followed by "03". For example, "1107" gives
            // command "FC07" with field "0103", and "1007" gives "FC07" with "0003".
            item.Add((byte)eCOM4_DATA_METHOD.METHOD1, new string[]{"FC" + e83.FDStr.Substring(2, 2),
                (("10".Equals(e83.FDStr.Substring(0, 2)) ? "00" : "01") + "03")});
            res = _Parent.PBXComm.MATtoSend(item);
            if (res == (int)ERRORINFORMATION.ERR_CMD1)
            {
                // 従来との動作アンマッチ対応(メッセージ無対応) ''07.01.19
                item.ErrCD = (int)ERRORINFORMATION.ERR_CMD1;
                // On ERR_CMD1 the item itself is queued with that code and an ASCII message, so
                // the failure shows up as its own line.
                item.Msg = Encoding.ASCII.GetBytes(ConvErrMsg(item.ErrCD));
                AddRequest(item);

                return res;
            }
            else if (res == (int)ERRORINFORMATION.ERR_OK && item.ErrCD == ERR_NO)
            {
                // cy is reused as the output record. It gets the E83 field, the FC reply as SD,
                // and code 140 in both ED and MSGCode. When the reply's ErrCD is not ERR_NO,
                // nothing is queued.
                cy.CMDStr = "E83";
                cy.FDStr = e83.FDStr;
                cy.SDStr = item.SDStr;
                cy.EDStr = ConvErrMsg(140);
                cy.MSGCode = 140;
                AddRequest(cy);
            }
            return res;
        }

        /// <summary>
        /// 取得したBUNIT,LIUのE83（14所番）をリストに設定する
        /// </summary>
		private int ReadE83Normal(CygnusDataMethod e83, CygnusFormat cy)
        {
            // Builds one E83 line from four FC reads, plus the status characters taken from the
            // E83 reply.
            int res = (int)ERRORINFORMATION.ERR_OK;
            CygnusDataMethod item;
            // These hold the four FC replies. A value stays empty when its read returns a non-OK
            // ErrCD or a transport error other than ERR_CMD1, and the method carries on.
            string sd1004 = "";
            string sd1005 = "";
            string sd1035 = "";
            string sd1036 = "";

            item = new CygnusDataMethod();
            // The field prefix is "10" or "11", from the first two characters of the E83 field.
            // The four reads add the suffixes "03", "04", "23" and "24" in that order. For "1007"
            // the command is "FC07" and the fields are "1003", "1004", "1023" and "1024".
            item.Add((byte)eCOM4_DATA_METHOD.METHOD1, new string[]{"FC" + e83.FDStr.Substring(2, 2),
                (("10".Equals(e83.FDStr.Substring(0, 2)) ? "10" : "11") + "03")});
            res = _Parent.PBXComm.MATtoSend(item);
            if (res == (int)ERRORINFORMATION.ERR_OK && item.ErrCD == ERR_NO)
            {
                sd1004 = item.SDStr;
            }
            else if (res == (int)ERRORINFORMATION.ERR_CMD1)
            {
                // 従来との動作アンマッチ対応(メッセージ無対応) ''07.01.19
                item.ErrCD = (int)ERRORINFORMATION.ERR_CMD1;
                item.Msg = Encoding.ASCII.GetBytes(ConvErrMsg(item.ErrCD));
                AddRequest(item);

                // ERR_CMD1 on any of the four reads stops the method before cy is queued, so no
                // partial E83 line appears.
                return res;
            }

            item = new CygnusDataMethod();
            item.Add((byte)eCOM4_DATA_METHOD.METHOD1, new string[]{"FC" + e83.FDStr.Substring(2, 2),
                (("10".Equals(e83.FDStr.Substring(0, 2)) ? "10" : "11") + "04")});
            res = _Parent.PBXComm.MATtoSend(item);
            if (res == (int)ERRORINFORMATION.ERR_OK && item.ErrCD == ERR_NO)
            {
                sd1005 = item.SDStr;
            }
            else if (res == (int)ERRORINFORMATION.ERR_CMD1)
            {
                // 従来との動作アンマッチ対応(メッセージ無対応) ''07.01.19
                item.ErrCD = (int)ERRORINFORMATION.ERR_CMD1;
                item.Msg = Encoding.ASCII.GetBytes(ConvErrMsg(item.ErrCD));
                AddRequest(item);
                
                return res;
            }

            item = new CygnusDataMethod();
            item.Add((byte)eCOM4_DATA_METHOD.METHOD1, new string[]{"FC" + e83.FDStr.Substring(2, 2),
                (("10".Equals(e83.FDStr.Substring(0, 2)) ? "10" : "11") + "23")});
            res = _Parent.PBXComm.MATtoSend(item);
            if (res == (int)ERRORINFORMATION.ERR_OK && item.ErrCD == ERR_NO)
            {
                sd1035 = item.SDStr;
            }
            else if (res == (int)ERRORINFORMATION.ERR_CMD1)
            {
                item.ErrCD = (int)ERRORINFORMATION.ERR_CMD1;
                item.Msg = Encoding.ASCII.GetBytes(ConvErrMsg(item.ErrCD));
                AddRequest(item);
                
                return res;
            }

            item = new CygnusDataMethod();
            item.Add((byte)eCOM4_DATA_METHOD.METHOD1, new string[]{"FC" + e83.FDStr.Substring(2, 2),
                (("10".Equals(e83.FDStr.Substring(0, 2)) ? "10" : "11") + "24")});
            res = _Parent.PBXComm.MATtoSend(item);
            if (res == (int)ERRORINFORMATION.ERR_OK && item.ErrCD == ERR_NO)
            {
                sd1036 = item.SDStr;
            }
            else if (res == (int)ERRORINFORMATION.ERR_CMD1)
            {
                item.ErrCD = (int)ERRORINFORMATION.ERR_CMD1;
                item.Msg = Encoding.ASCII.GetBytes(ConvErrMsg(item.ErrCD));
                AddRequest(item);
                
                return res;
            }

            cy.CMDStr = "E83";
            cy.FDStr = e83.FDStr;
            // e83.SDStr must have at least 4 characters. Its first two become SD, and the next two
            // start ED.
            cy.SDStr = e83.SDStr.Substring(0, 2);
            // ED is space-separated: the E83 characters 2-3, then the four FC values. An empty
            // value leaves two spaces in a row, so the columns keep their positions.
            cy.EDStr = e83.SDStr.Substring(2, 2) + " " + sd1004 + " " + sd1005 +  " " + sd1035 + " " + sd1036;
            cy.MSGCode = (int)ERRORINFORMATION.ERR_OK;
            AddRequest(cy);

            return res;
        }
        #endregion FB01 or E83

        #region VoIP firmware
        /// <summary>
        /// VoIPカードのファームウェアアップデート実行
        /// </summary>
        /// <remarks>
        /// カード搭載位置は予めチェックされているとして、Wait Busy Now待ちのチェックは行わずファームウェアアップデート実行へ
        /// </remarks>
        private int ExecuteVoIPFirmware(CygnusFormat cy)
        {
            // BusyType 99 goes with the "processing" message. Every command entry point in this
            // region sets the same pair.
            _Parent.BusyMessage(lng.MSG(13)); // 処理中です
            _Parent.BusyType(99);
            
            int res = (int)ERRORINFORMATION.ERR_OK;
            CygnusDataMethod item = new CygnusDataMethod();
            // The first E83 read uses METHOD1 with the card position and an empty third field. Its
            // reply supplies the number that the update request needs.
            item.Add((byte)eCOM4_DATA_METHOD.METHOD1, new string[] { "E83", cy.FDStr, "" });
            res = _Parent.PBXComm.MATtoSend(item);
            // A transport failure puts its code into the item before queuing. A device error,
            // where ErrCD is not ERR_NO, queues the item unchanged. In both cases the update is
            // not started.
            if (res != (int)ERRORINFORMATION.ERR_OK)
            {
                // 従来との動作アンマッチ対応(メッセージ無対応) ''07.01.19
                item.ErrCD = res;
                item.Msg = Encoding.ASCII.GetBytes(ConvErrMsg(item.ErrCD));
                AddRequest(item);

                return res;
            }
            else if (item.ErrCD != ERR_NO)
            {
                AddRequest(item);
                return res;
            }
            // The first two characters of the reply are passed back unchanged as the third field
            // of the METHOD2 request. The reply must have at least two characters.
            string prcNo = item.SDStr.Substring(0, 2);

            item = new CygnusDataMethod();
            item.Add((byte)eCOM4_DATA_METHOD.METHOD2, new string[]{"E83", cy.FDStr, prcNo});
            res = _Parent.PBXComm.MATtoSend(item);
            // Wait Busy Now監視待ちへ
            AddRequest(item);

            return res;
        }

        /// <summary>
        /// VoIPカードのファームウェアアップデート実行中の結果読込み
        /// </summary>
        /// <remarks>
        /// ファームウェアアップデートを実行しWaitBusyNow待ちが行われており、WaitBusyNowが解除されE85「ファームウェアアップデート結果」を実行するまで、このメソッドは呼び出されない
        /// </remarks>
        private int ReadVoIPUpdateResult(CygnusFormat cy)
        {
            // Reads the E85 update result for one card position and, in one case, follows up with
            // two FC reads for that position.
            _Parent.BusyMessage(lng.MSG(13)); // 処理中です
            _Parent.BusyType(99);

            string fdown = cy.FDStr;
            // Only the length is checked. Any 4-character field passes on to the E85 query.
            if (fdown.Length != 4) // カード搭載位置が入っていないため、内容に不備あり
            {
                cy.ED = ConvErrMsg(4100); // 実行不可能(入力が不完全)
                cy.MSGCode = 4100;
                mRequest.AddtoList(cy);
                return 4100;
            }

            int res = (int)ERRORINFORMATION.ERR_OK;
            CygnusDataMethod item = new CygnusDataMethod();
            item.Add((byte)eCOM4_DATA_METHOD.METHOD1, new string[] { "E85", cy.FDStr, "" });
            res = _Parent.PBXComm.MATtoSend(item);
            if (res != (int)ERRORINFORMATION.ERR_OK)
            {
                // 従来との動作アンマッチ対応(メッセージ無対応) ''07.01.19
                item.ErrCD = res;
                item.Msg = Encoding.ASCII.GetBytes(ConvErrMsg(item.ErrCD));
                AddRequest(item);

                return res;
            }
            // The E85 item is queued on a successful transport before its content is examined, so
            // the reply is always shown.
            AddRequest(item);
            if (item.ErrCD == ERR_NO && item.SDStr == "FFFFFF") // VoIPファームウェアアップデート未実施
            {
                //カ※ドなし,対象外実装時の位置情報リセット
                string unit = cy.FDStr.Substring(0, 2);
                string slotNo = cy.FDStr.Substring(2, 2);

                item = new CygnusDataMethod();
                item.Add((byte)eCOM4_DATA_METHOD.METHOD1, new string[] { "FC" + slotNo, unit + "03" });
                res = _Parent.PBXComm.MATtoSend(item);
                // A transport failure on either follow-up read queues that item with the code and
                // returns. The E85 line is already queued by then.
                if (res != (int)ERRORINFORMATION.ERR_OK)
                {
                    item.ErrCD = res;
                    item.Msg = Encoding.ASCII.GetBytes(ConvErrMsg(item.ErrCD));
                    AddRequest(item);

                    return res;
                }
                AddRequest(item);

                item = new CygnusDataMethod();
                item.Add((byte)eCOM4_DATA_METHOD.METHOD1, new string[] { "FC" + slotNo, unit + "04" });
                res = _Parent.PBXComm.MATtoSend(item);
                if (res != (int)ERRORINFORMATION.ERR_OK)
                {
                    item.ErrCD = res;
                    item.Msg = Encoding.ASCII.GetBytes(ConvErrMsg(item.ErrCD));
                    AddRequest(item);

                    return res;
                }
                AddRequest(item);
            }

            return res;
        }
        #endregion VoIP firmware

		#region 050 Card-Information
		/// <summary>
		/// Lists card information for one unit, either for all 18 slots or for a single slot. The
		/// field is either a unit from 01 to 50 alone, which scans slots 1 to 18, or a unit
		/// followed by a slot from 01 to 18. For example, "07" scans 0701 to 0718, and "0712" reads
		/// only slot 12 of unit 07.
		/// </summary>
		private int ListupCardInformation(CygnusFormat cy)
		{
            _Parent.BusyMessage(lng.MSG(13)); // 処理中です
            _Parent.BusyType(99); 
			
			string unit = "";
			// An empty FD is rejected before any regex runs and is reported with code 4100.
			if (cy.FD.Length == 0)
			{
				cy.ED = ConvErrMsg(4100); // 実行不可能(入力が不完全)
				cy.MSGCode = 4100;
				this.mRequest.AddtoList(cy);
				return 4100;
			}
            int Stations;
            int Endface;
            if (Regex.IsMatch(cy.FDStr, "^(0[1-9]|[1-4][0-9]|50)$")) // IOBの指定のみ
            {
                unit = cy.FDStr;
                Stations = 1;
                Endface = 18;
            }
            else if (Regex.IsMatch(cy.FDStr, "^(0[1-9]|[1-4][0-9]|50)(0[1-9]|1[0-8])$")) //'IOBと位置の指定あり
            {
                // The same pattern is matched again here to split the field into groups. Group 1
                // is the unit and group 2 the slot, which is converted to a number.
                Regex reg = new Regex("^(0[1-9]|[1-4][0-9]|50)(0[1-9]|1[0-8])$", RegexOptions.IgnoreCase);
                Match match = reg.Match(cy.FDStr);
                unit = match.Groups[1].Value;
                Stations = Convert.ToInt32(match.Groups[2].Value);
                Endface = Stations;
            }
            else
            {
                cy.ED = ConvErrMsg(4100); // 実行不可能(入力が不完全)
                cy.MSGCode = 4100;
                this.mRequest.AddtoList(cy);
                return 4100;
            }
			int res = (int)ERRORINFORMATION.ERR_OK;
            // Stations and Endface bound the slots to read. They are equal when a single slot was
            // given.
            for(int i = Stations; i <= Endface; i++)
            {
                res = ReadCardInformation(cy.CMDStr, unit, i);
                if (res != (int)ERRORINFORMATION.ERR_OK)
                {
                    // ERR_CMD1 queues an error line for the current slot and ends the scan. Any
                    // other failure queues an error line for that slot and moves on to the next.
                    if (res == (int)ERRORINFORMATION.ERR_CMD1)
                    {
                        AddRequest(cy.CMDStr, unit + i.ToString("d2"), "", ConvErrMsg(res), res);
                        break;
                    }
                    AddRequest(cy.CMDStr, unit + i.ToString("d2"), "", ConvErrMsg(res), res);
                }
            }
			// Returns the status of the last slot read, so an earlier failure is hidden if a later
			// slot succeeds.
			return res;
		}
		
        /// <summary>
        /// Sends command 050 for one unit and slot, for example "0712". The reply's ErrCD decides
        /// the next step: ERR_NO goes on to the FB01 read, ErrCD 1 queues SD "0" with ERR_NO, and
        /// any other code queues its error message. A transport failure queues nothing here, and
        /// the caller reports it.
        /// </summary>
        private int ReadCardInformation(string cmd, string unit, int slot)
        {
            int res = (int)ERRORINFORMATION.ERR_OK;
            CygnusDataMethod item050 = new CygnusDataMethod();
            item050.Add((byte)eCOM4_DATA_METHOD.METHOD1, new string[] { "050", unit + slot.ToString("d2") });
            res = _Parent.PBXComm.MATtoSend(item050);
            if (res == (int)ERRORINFORMATION.ERR_OK)
            {
                if (item050.ErrCD == ERR_NO)
                {
                    res = ReadCardInformationFirmWareStatus(cmd, item050.SDStr, unit, slot);
                }
                else if (item050.ErrCD == 1)
                {
                    AddRequest(cmd, unit + slot.ToString("d2"), "0", "", ERR_NO);
                }
                else
                {
                    AddRequest(cmd, unit + slot.ToString("d2"), "", ConvErrMsg(item050.ErrCD), item050.ErrCD);
                }
            }
            return res;
        }

        /// <summary>
        /// Sends FB01 with "00" plus unit plus slot, for example "000712". When it succeeds, the
        /// 050 value and the FB01 reply are combined into one line. A transport failure returns res
        /// without queuing anything.
        /// </summary>
        private int ReadCardInformationFirmWareStatus(string cmd, string sd050, string unit, int slot)
        {
            int res = (int)ERRORINFORMATION.ERR_OK;
            CygnusDataMethod itemfb01 = new CygnusDataMethod();
            itemfb01.Add((byte)eCOM4_DATA_METHOD.METHOD1, new string[] { "FB01", "00" + unit + slot.ToString("d2") });
            res = _Parent.PBXComm.MATtoSend(itemfb01);
            if (res == (int)ERRORINFORMATION.ERR_OK)
            {
                if (itemfb01.ErrCD == ERR_NO)
                {
                    string result = CheckCardInformation(unit, slot.ToString("d2"), sd050, itemfb01.SDStr);
                    AddRequest(cmd, unit + slot.ToString("d2"), result, "", itemfb01.ErrCD);
                }
                else
                {
                    AddRequest(cmd, unit + slot.ToString("d2"), "", ConvErrMsg(itemfb01.ErrCD), itemfb01.ErrCD);
                }
            }
            return res;
        }

        /// <summary>
        /// Builds the space-separated card line from the 050 package value and the FB01 hex reply.
        /// It reads fixed FB01 columns 0-1, 8-9, 10-37, 38-49, 74-75 and 86-87, so the reply must
        /// be at least 88 characters long when table entries exist.
        /// </summary>
        private string CheckCardInformation(string unit, string slot, string sd050, string sdfb01)
        {
            CardInformationMng cardInformationMng = new CardInformationMng();
            List<CardInformation> list = cardInformationMng.GetCardInformation(sd050);
            if (list.Count == 0)
            {
                // When the table has no entry for this 050 value, the line starts with "1" if FB01
                // begins "FF" and with "3" otherwise. Both forms are tagged "Other".
                if ("FF".Equals(sdfb01.Substring(0, 2))) //?Other
                {
                    return "1 " + sd050 + " FF FF " + sdfb01.Substring(8, 2) + " - - ?Other";
                }
                else
                {
                    // In this branch columns 74-75 are always converted from hex to decimal, so
                    // "0C" prints as 12.
                    return "3 " + sd050 + " " + Convert.ToInt32(sdfb01.Substring(74, 2), 16) + " " + sdfb01.Substring(0, 2) + " " + 
                        sdfb01.Substring(8, 2) + " " + HexToAsciiString(sdfb01.Substring(10, 28)) + " " + HexToAsciiString(sdfb01.Substring(38, 12)) + " !Other";
                }
            }
            string cardInfomation = "";
            string licenseNumber = "";
            string daughterBoardType = "";
            string fw050 = "";
            string fwDbdFB01 = "";
            string packagetype = "";
            string card_no = "";
            string card_name = "";
            // Entries are checked in list order, and the first one whose four fields all match is
            // used; the break ends the search.
            foreach (CardInformation item in list)
            {
                // Each table field is used as a regex anchored at the start of the FB01 column. An
                // empty field becomes "..", which accepts any two characters.
                if (Regex.IsMatch(sdfb01.Substring(0, 2), "^" + (0 < item.packagetype.Length ? item.packagetype : "..")))
                {
                    if (Regex.IsMatch(sdfb01.Substring(74, 2), "^" + (0 < item.licenseportnumber.Length ? item.licenseportnumber : "..")))
                    {
                        if (Regex.IsMatch(sdfb01.Substring(8, 2), "^" + (0 < item.daughterboardtype.Length ? item.daughterboardtype : "..")))
                        {
                            if (Regex.IsMatch(sdfb01.Substring(86, 2), "^" + (0 < item.supply_voltage.Length ? item.supply_voltage : "..")))
                            {
                                string pattern = item.packagename;
                                // For 050 value "42", when IsCCTT1 reports false, the three CCT
                                // name forms are replaced by their E1 forms. The prefix character
                                // is kept, so "!CCT" becomes "!CCT(E1)".
                                if ("42".Equals(sd050) &&
                                    !IsCCTT1(unit, slot))
                                {
                                    if ("CCT".Equals(pattern))
                                    {
                                        pattern = "CCT(E1)";
                                    }
                                    if ("(CCT)".Equals(pattern))
                                    {
                                        pattern = "(CCT(E1))";
                                    }
                                    if ("!CCT".Equals(pattern))
                                    {
                                        pattern = "!CCT(E1)";
                                    }
                                }
                                // The first character of the name picks the line kind. "(" gives
                                // kind 1, with FF placeholders and "-" for both firmware fields.
                                // "!" gives kind 3. Any other character gives kind 2. Kinds 2 and
                                // 3 fill the same fields from FB01.
                                switch (pattern.Substring(0, 1))
                                {
                                    case "(":
                                        cardInfomation = "1";
                                        packagetype = sd050;
                                        licenseNumber = "FF";
                                        daughterBoardType = "FF";
                                        card_no = "FF";
                                        card_name = pattern;
                                        fw050 = "-";
                                        fwDbdFB01 = "-";
                                        break;
                                    case "!":
                                        cardInfomation = "3";
                                        packagetype = sd050;
                                        // License "FF" is kept as text, and any other value is
                                        // converted from hex to decimal, so "10" becomes "16".
                                        licenseNumber = "FF".Equals(sdfb01.Substring(74, 2)) ? "FF" : Convert.ToInt32(sdfb01.Substring(74, 2), 16).ToString();
                                        daughterBoardType = sdfb01.Substring(0, 2);
                                        card_no = sdfb01.Substring(8, 2);
                                        card_name = pattern;
                                        fw050 = HexToAsciiString(sdfb01.Substring(10, 28));
                                        fwDbdFB01 = HexToAsciiString(sdfb01.Substring(38, 12));
                                        break;
                                    default:
                                        cardInfomation = "2";
                                        packagetype = sd050;
                                        licenseNumber = "FF".Equals(sdfb01.Substring(74, 2)) ? "FF" : Convert.ToInt32(sdfb01.Substring(74, 2), 16).ToString();
                                        daughterBoardType = sdfb01.Substring(0, 2);
                                        card_no = sdfb01.Substring(8, 2);
                                        card_name = pattern;
                                        fw050 = HexToAsciiString(sdfb01.Substring(10, 28));
                                        fwDbdFB01 = HexToAsciiString(sdfb01.Substring(38, 12));
                                        break;
                                }
                                break;
                            }
                        }
                    }
                }
            }
            // If no entry matched, all eight fields are still empty, and the result is seven
            // spaces.
            return cardInfomation + " " + packagetype + " " + licenseNumber + " " + daughterBoardType + " " +
                        card_no + " " + fw050 + " " + fwDbdFB01 + " " + card_name;
        }

        /// <summary>
        /// Reads command 051 for the unit and slot, then feeds its reply into AA15 as the field.
        /// Only an AA15 reply of exactly "0" returns false. A failed read at either step leaves the
        /// default of true.
        /// </summary>
        private bool IsCCTT1(string unit, string slot)
        {
            bool res = true;
            string rcms = GetSD("051", unit + slot);
            if (rcms == null)
            {
                return res;
            }
            rcms = GetSD("AA15", rcms);
            if (rcms == null)
            {
                return res;
            }
            if ("0".Equals(rcms))
            {
                res = false;
            }
            return res;
        }

        /// <summary>
        /// Decodes hex pairs into text, accepting only bytes 0x30-0x39 (digits) and 0x41-0x5A
        /// (uppercase letters). For example, "4142" gives "AB". Any other byte, such as "4120", or
        /// a parse failure replaces the whole result with a single "?". A trailing odd character is
        /// ignored, and empty input gives "".
        /// </summary>
        private string HexToAsciiString(string hex)
        {
            StringBuilder output = new StringBuilder();
            try
            {
                for (int i = 0; i < hex.Length / 2; i++)
                {
                    int code = Convert.ToInt32(hex.Substring((i * 2), 2), 16);
                    if((0x30 <= code && code <= 0x39) ||
                        (0x41 <= code && code <= 0x5A))
                    {
                        Byte[] conv = new Byte[1];
                        conv[0] = Convert.ToByte(Convert.ToInt32(hex.Substring(i * 2, 2), 16));
                        output.Append(System.Text.Encoding.ASCII.GetString(conv));
                    }
                    else
                    {
                        // Clearing the builder first ensures the result is just "?" and not a
                        // partial decode followed by "?".
                        output.Length = 0;
                        output.Append("?");
                        break;
                    }
                }
            }
            catch
            {
                output.Length = 0;
                output.Append("?");
            }

            return output.ToString();
        }

        /// <summary>
        /// Returns the SD of a single METHOD1 query, or null when the transport fails or ErrCD is
        /// not ERR_NO. Callers treat null as "no data".
        /// </summary>
        private string GetSD(string cm, string fd)
        {
            string res = null;
            int resCode = (int)ERRORINFORMATION.ERR_OK;
            CygnusDataMethod item = new CygnusDataMethod();
            item.Add((byte)eCOM4_DATA_METHOD.METHOD1, new string[] { cm, fd });
            resCode = _Parent.PBXComm.MATtoSend(item);
            if (resCode == (int)ERRORINFORMATION.ERR_OK && item.ErrCD == ERR_NO)
            {
                res = item.SDStr;
            }
            return res;
        }
        #endregion 050 Card-Information

		#region 234  Sync-Card-Information
		/// <summary>
		/// Lists the GW-only line and the virtual line for one unit from 01 to 50. It combines the
		/// sync state from FD00 with two station queries.
		/// </summary>
		private int ListupSyncCard(CygnusFormat cy)
		{
            _Parent.BusyMessage(lng.MSG(13)); // 処理中です
            _Parent.BusyType(99); 
            
			//リスト未対応USC値     ＭＡＴ-Ｓ駆動実行不可
            if (!Regex.IsMatch(cy.FDStr, "^(0[1-9]|[1-4][0-9]|50)$"))
            {
			    cy.ED = ConvErrMsg(4100); // 実行不可能(入力が不完全)
			    cy.MSGCode = 4100;
			    this.mRequest.AddtoList(cy);
                return 4100;
            }
            //SyncStatusを取得
            int res = (int)ERRORINFORMATION.ERR_OK;
            
            CygnusDataMethod item_fd00 = new CygnusDataMethod();
            
            item_fd00.Add((byte)eCOM4_DATA_METHOD.METHOD1, new string[]{
                "FD00",
                cy.FDStr
                });
            res = _Parent.PBXComm.MATtoSend(item_fd00);
            int syncState = -1;
            if (res == (int)ERRORINFORMATION.ERR_OK)
            {
                if (item_fd00.ErrCD == ERR_NO)
                {
                    // A successful FD00 reply is parsed as a decimal integer. A device error
                    // leaves the state at -1, which later adds the suffix "0".
                    syncState = Convert.ToInt32(item_fd00.SDStr);
                }
                else
                {
                    syncState = -1;
                }
            }
            else
            {
                // 従来との動作アンマッチ対応(メッセージ無対応) ''07.01.19
                cy.ED = ConvErrMsg(res);
                // A transport failure on FD00 is reported on cy itself, and no line queries are
                // sent.
                cy.MSGCode = res;
                mRequest.AddtoList(cy);

                return res;
            }
            
            string gwLine = "";
            string gwLineResult = "";
            int gwLineAlert = -1;
            
            string barLine = "";
            string barLineResult = "";
            int barLineAlert = -1;
            
            // The station number is the unit plus 9, so "07" gives 16 and the commands become
            // "0416". Units 01 to 50 give the two-digit stations 10 to 59.
            int stationNo = Convert.ToInt32(cy.FDStr) + 9;
            
            //GW専用回線状態を取得
            CygnusDataMethod item_stNo_01 = new CygnusDataMethod();
            item_stNo_01.Add((byte)eCOM4_DATA_METHOD.METHOD1, new string[]{
                "04" + stationNo,
                "01"
                });
            res = _Parent.PBXComm.MATtoSend(item_stNo_01);
            if (res == (int)ERRORINFORMATION.ERR_OK)
            {
                if (item_stNo_01.ErrCD == ERR_NO)
                {
                    // The line ID is the unit plus "1". Its result is the reply plus a suffix: "0"
                    // when the sync state is unknown, "2" when it is 0, and "1" otherwise.
                    gwLine = cy.FDStr + "1";
                    if (syncState == -1)
                    {
                        gwLineResult = item_stNo_01.SDStr + "0";
                        gwLineAlert = -1;
                    }
                    else if (syncState == 0)
                    {
                        gwLineResult = item_stNo_01.SDStr + "2";
                        gwLineAlert = -1;
                    }
                    else
                    {
                        gwLineResult = item_stNo_01.SDStr + "1";
                        gwLineAlert = -1;
                    }
                }
                else if (item_stNo_01.ErrCD == 1)
                {
                    // ErrCD 1 is not fatal. It marks the line with alert 1, which is queued later
                    // as an error line.
                    gwLine = cy.FDStr + "1";
                    gwLineResult = "";
                    gwLineAlert = 1;
                }
                else
                {
                    // 従来との動作アンマッチ対応(メッセージ無対応) ''07.01.19
                    AddRequest(cy.CMDStr, cy.FDStr, "", ConvErrMsg(item_stNo_01.ErrCD), item_stNo_01.ErrCD);

                    return res;
                }
            }
            else
            {
                // 従来との動作アンマッチ対応(メッセージ無対応) ''07.01.19
                AddRequest(cy.CMDStr, cy.FDStr, "", ConvErrMsg(res), res);

                return res;
            }
            
            //バーチャルライン状態を取得
            CygnusDataMethod item_stNo_02 = new CygnusDataMethod();
            item_stNo_02.Add((byte)eCOM4_DATA_METHOD.METHOD1, new string[]{
                "04" + stationNo,
                "02"
                });
            res = _Parent.PBXComm.MATtoSend(item_stNo_02);
            if (res == (int)ERRORINFORMATION.ERR_OK)
            {
                if (item_stNo_02.ErrCD == ERR_NO)
                {
                    // Same scheme for the virtual line, unit plus "2", except that suffix "2" here
                    // goes with sync state 1.
                    barLine = cy.FDStr + "2";
                    if (syncState == -1)
                    {
                        barLineResult = item_stNo_02.SDStr + "0";
                        barLineAlert = -1;
                    }
                    else if (syncState == 1)
                    {
                        barLineResult = item_stNo_02.SDStr + "2";
                        barLineAlert = -1;
                    }
                    else
                    {
                        barLineResult = item_stNo_02.SDStr + "1";
                        barLineAlert = -1;
                    }
                }
                else if (item_stNo_02.ErrCD == 1)
                {
                    barLine = cy.FDStr + "2";
                    barLineResult = "";
                    barLineAlert = 1;
                }
                else
                {
                    // 従来との動作アンマッチ対応(メッセージ無対応) ''07.01.19
                    AddRequest(cy.CMDStr, cy.FDStr, "", ConvErrMsg(item_stNo_02.ErrCD), item_stNo_02.ErrCD);

                    return res;
                }
            }
            else
            {
                // 従来との動作アンマッチ対応(メッセージ無対応) ''07.01.19
                AddRequest(cy.CMDStr, cy.FDStr, "", ConvErrMsg(res), res);

                return res;
            }
            
            // Lines are queued only after both queries have finished, GW line first. Normal
            // results carry message code -1.
            if (gwLineAlert == -1)
            {
                AddRequest(cy.CMDStr, gwLine, gwLineResult, "", -1);
            }
            else
            {
                AddRequest(cy.CMDStr, gwLine, "", ConvErrMsg(gwLineAlert), gwLineAlert);
            }
            
            if (barLineAlert == -1)
            {
                AddRequest(cy.CMDStr, barLine, barLineResult, "", -1);
            }
            else
            {
                AddRequest(cy.CMDStr, barLine, "", ConvErrMsg(barLineAlert), barLineAlert);
            }
            return res;
		}
		#endregion 234 Sync-Card-Information

		#region BS-Status
		/// <summary>
		/// Lists base station status. It parses the field, then hands off to a reader chosen by the
		/// operating version.
		/// </summary>
		private int ListupBSStatus(CygnusFormat cy)
		{
            _Parent.BusyMessage(lng.MSG(13)); // 処理中です
            _Parent.BusyType(99); 
            
			string bs = "999";
			string sts = "FFFF";
			string usc = "";
			string tmp = "";
			// From version "M" on, base station numbers 000 to 255 are accepted, and before that
			// 000 to 127. 999 is accepted in both cases and means all stations.
			if (NORREVO.OPProperties.CompareVersion("M") >= 0)
			{
				tmp = "([0-1][0-9][0-9]|2[0-4][0-9]|25[0-5]|999)";
			}
			else
			{
				tmp = "(0[0-9][0-9]|1[0-1][0-9]|12[0-7]|999)";
			}
			
			// The field has three accepted forms. Empty means all stations with mask FFFF.
			// Otherwise it is BS plus a 4-hex-digit mask, or BS plus mask plus a 6-digit USC
			// value. For example, "0120030" gives BS "012" and mask "0030".
			if (cy.FD.Length == 0)
			{
				bs = "999";
				sts = "FFFF";
				usc = "";
			}
			else if (Regex.IsMatch(cy.FDStr, "^" + tmp + "([0-9A-F]{4})$")) // BSと状態ビットのみ指定された
			{
				Regex reg = new Regex("^" + tmp + "([0-9A-F]{4})$", RegexOptions.IgnoreCase);
				Match match = reg.Match(cy.FDStr);
				bs = match.Groups[1].Value;
				sts = match.Groups[2].Value;
				usc = "";
			}
			else if (Regex.IsMatch(cy.FDStr, "^" + tmp + "([0-9A-F]{4})([0-9]{6})$")) //'BSと状態ビット、USC値が指定された
			{
				Regex reg = new Regex("^" + tmp + "([0-9A-F]{4})([0-9]{6})$", RegexOptions.IgnoreCase);
				Match match = reg.Match(cy.FDStr);
				bs = match.Groups[1].Value;
				sts = match.Groups[2].Value;
				usc = match.Groups[3].Value;
			}
			else
			{
				cy.ED = ConvErrMsg(4100); // 実行不可能(入力が不完全)
				cy.MSGCode = 4100;
				this.mRequest.AddtoList(cy);
				return 4100;
			}
            int res = (int)ERRORINFORMATION.ERR_OK;
            // Versions below F use ReadBSStatusVerB, F and G use ReadBSStatusVerF, and H and later
            // use ReadBSStatusVerH.
            if (NORREVO.OPProperties.CompareVersion("F") < 0) //BバージョンおよびEバージョン
            {
                res = ReadBSStatusVerB(cy, bs, sts, usc);
            }
            else if (0 <= NORREVO.OPProperties.CompareVersion("F") &&
                NORREVO.OPProperties.CompareVersion("H") < 0) // FバージョンおよびGバージョン
            {
                res = ReadBSStatusVerF(cy, bs, sts, usc);
            }
            else if(0 <= NORREVO.OPProperties.CompareVersion("H")) // H版から
            {
                res = ReadBSStatusVerH(cy, bs, sts, usc);
            }
			return res;
		}

        /// <summary>
        /// Builds one tab-separated line per base station and fills in only the fields that the
        /// mask bits ask for.
        /// </summary>
        private int ReadBSStatusVerB(CygnusFormat cy, string bs, string sts, string usc)
        {
            
            List<BSStatusData> bsList = new List<BSStatusData>();
            int res = (int)ERRORINFORMATION.ERR_OK;
            if ("999".Equals(bs))
            {
                // For "999", ReadBSStatusBSNo fills a map keyed by USC. An empty map is reported
                // as code 1 but still returns ERR_OK.
                Dictionary<string, string> buBsList = new Dictionary<string, string>();
                res = ReadBSStatusBSNo(buBsList);
                if (res != (int)ERRORINFORMATION.ERR_OK)
                {
                    AddRequest(cy.CMDStr, cy.FDStr, "", ConvErrMsg(res), res);

                    return res;
                }
                if (buBsList.Count <= 0)
                {
                    AddRequest(cy.CMDStr, cy.FDStr, "", ConvErrMsg(1), 1); //実行不可能
                    return (int)ERRORINFORMATION.ERR_OK;
                }
                foreach (string key in buBsList.Keys) 
                {
                    BSStatusData bsStatusData = new BSStatusData();
                    // The number is the map value with its first three characters dropped. The
                    // kind is "00" for a 6-character USC and "01" for any other length.
                    bsStatusData._no = buBsList[key].Substring(3);
                    bsStatusData._usc = key;
                    bsStatusData._kind = key.Length == 6 ? "00" : "01";
                    res = ReadBSname(bsStatusData);
                    if (res != (int)ERRORINFORMATION.ERR_OK)
                    {
                        AddRequest(cy.CMDStr, cy.FDStr, "", ConvErrMsg(res), res);

                        return res;
                    }
                    bsList.Add(bsStatusData);
                }
            }
            else
            {
                // For a single station only the number and USC are set. Kind, name and the other
                // fields keep whatever BSStatusData starts with.
                BSStatusData bsStatusData = new BSStatusData();
                bsStatusData._no = bs;
                bsStatusData._usc = usc;
                bsList.Add(bsStatusData);
            }
            // Mask bits map to reads as follows. 0x0010 sets status "3". 0x0020 reads the channel,
            // or sets "-" when the USC is not 6 characters. 0x0008 reads somode, 0x0040 org,
            // 0x0080 term, 0x0100 location, 0x0200 handover and 0x0400 out-of-cell. For example,
            // "0030" sets only status and channel.
            uint status = Convert.ToUInt32(sts, 16);
            foreach (BSStatusData bsdata in bsList)
            {
                if ((status & 0x0010) != 0)
                {
                    bsdata._status = "3";
                }
                if ((status & 0x0020) != 0)
                {
                    if (bsdata._usc.Length == 6)
                    {
                        res = ReadBSchannelFB01(bsdata);
                        // Any failing read queues one error line and returns, and lines already
                        // queued for earlier stations stay.
                        if (res != (int)ERRORINFORMATION.ERR_OK)
                        {
                            AddRequest(cy.CMDStr, cy.FDStr, "", ConvErrMsg(res), res);

                            return res;
                        }
                    }
                    else
                    {
                        bsdata._channel = "-";
                    }
                }
                if ((status & 0x0008) != 0)
                {
                    res = ReadBSsomode(bsdata);
                    if (res != (int)ERRORINFORMATION.ERR_OK)
                    {
                        AddRequest(cy.CMDStr, cy.FDStr, "", ConvErrMsg(res), res);

                        return res;
                    }
                }
                if ((status & 0x0040) != 0)
                {
                    res = ReadBSorg(bsdata);
                    if (res != (int)ERRORINFORMATION.ERR_OK)
                    {
                        AddRequest(cy.CMDStr, cy.FDStr, "", ConvErrMsg(res), res);

                        return res;
                    }
                }
                if ((status & 0x0080) != 0)
                {
                    res = ReadBSterm(bsdata);
                    if (res != (int)ERRORINFORMATION.ERR_OK)
                    {
                        AddRequest(cy.CMDStr, cy.FDStr, "", ConvErrMsg(res), res);

                        return res;
                    }
                }
                if ((status & 0x0100) != 0)
                {
                    res = ReadBSloca(bsdata);
                    if (res != (int)ERRORINFORMATION.ERR_OK)
                    {
                        AddRequest(cy.CMDStr, cy.FDStr, "", ConvErrMsg(res), res);

                        return res;
                    }
                }
                if ((status & 0x0200) != 0)
                {
                    res = ReadBShandover(bsdata);
                    if (res != (int)ERRORINFORMATION.ERR_OK)
                    {
                        AddRequest(cy.CMDStr, cy.FDStr, "", ConvErrMsg(res), res);

                        return res;
                    }
                }
                if ((status & 0x0400) != 0)
                {
                    res = ReadBSoutofcell(bsdata);
                    if (res != (int)ERRORINFORMATION.ERR_OK)
                    {
                        AddRequest(cy.CMDStr, cy.FDStr, "", ConvErrMsg(res), res);

                        return res;
                    }
                }
                // The number is zero-padded to three digits, so "12" becomes "012", and is
                // followed by the fields in a fixed tab-separated order.
                string resultLine =
                    bsdata._no.PadLeft(3, '0') + "\t" + 
                    bsdata._kind + "\t" + 
                    bsdata._usc + "\t" + 
                    bsdata._name + "\t" + 
                    bsdata._somode + "\t" + 
                    bsdata._status + "\t" +
                    bsdata._channel + "\t" +
                    bsdata._org + "\t" +
                    bsdata._term + "\t" + 
                    bsdata._loca + "\t" + 
                    bsdata._hand + "\t" + 
                    bsdata._cell;
                // Each station's line is queued as soon as its reads finish, before the next
                // station is processed.
                AddRequest(cy.CMDStr, cy.FDStr, resultLine, "", ERR_NO);
            }

            return res;
        }
        #endregion BS-Status
        #endregion コマンド専用関数
    }
}

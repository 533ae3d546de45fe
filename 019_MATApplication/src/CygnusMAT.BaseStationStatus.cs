/*
 * Reads base-station status from the PBX and turns it into tab-separated result rows, and routes
 * list-up commands to the matching list-up routine. ReadBSStatusVerF and ReadBSStatusVerH first
 * build a list of BSStatusData entries: either every mounted station, when bs is "999", or the
 * single station given. For each entry they issue one PBX query per bit set in the hex status
 * flags and fill in its fields. Each entry then becomes one row in mRequest through AddRequest.
 * PBXListupSwitch looks the command up in ListupCmd.xml and dispatches on its index; the composite
 * list-up methods at the end chain several list-ups in a fixed order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using NORREVO;
using NORREVO.Common;

using MAT.Cygnus;

namespace MAT.Application
{
	/// <summary>
	/// CygnusPBXとMATcli間の変換とやり取りを行うクラス
	/// </summary>
	public partial class CygnusMAT : MAT.Application.Interface.IMATtoCMD
	{
		#region 基地局状態一覧(CMR/STS)関係

		/// <summary>
		/// <para>基地局状態一覧の情報を取得する(Ver=F用)</para>
		/// </summary>
		/// <param name="cy">CMD情報</param>
		/// <param name="bs">対象のBS.100ではすべて、999は範囲指定、それ以外は個別指定</param>
		/// <param name="sts">状態フラグ</param>
		/// <param name="usc">基地局の場合はBS No、サブユニット/カードの場合はUSC</param>
		/// <returns></returns>
		private Int32 ReadBSStatusVerF(CygnusFormat cy, string bs, string sts, string usc)
		{
			// Holds the stations to report; it is filled before any status query runs so that
			// every station is handled by the same flag loop below.
			List<BSStatusData> lbs = new List<BSStatusData>();
			Int32 [] ret = { PIMConst.RETNOERR };
			CygnusDataMethod retPBX;
			Dictionary<string, string> dbs;
			BSStatusData bd;

			// Only "999" enumerates stations; any other bs value builds one entry from bs and usc
			// as given.
			if ("999".Equals(bs))
			{
				// 実装されている基地局を列挙(BS No.)
				dbs = new Dictionary<string, string>();
				// Fills dbs with USC-style keys mapped to raw PBX data; a send failure is reported
				// as an error row and ends the whole read.
				if ((ret[0] = this.ReadBSStatusBSNo(dbs)) != PIMConst.RETNOERR)
				{
					// エラー発生
					AddRequest(cy.CMDStr, cy.FDStr, "", this.ConvErrMsg(ret[0]), ret[0]);
					return ret[0];
				}
				// An empty station map is reported as a row with message code 1, but the method
				// still returns RETNOERR.
				if (dbs.Count <= 0)
				{
					// 基地局なしなのでPXシステムデータなし
					AddRequest(cy.CMDStr, cy.FDStr, "", this.ConvErrMsg(1L), 1);
					return PIMConst.RETNOERR;
				}

				foreach (string key in dbs.Keys)
				{
					bd = new BSStatusData();
					// Drops the first three characters of the stored value; per the map's own
					// comment it holds two 3-digit parts, so the second part becomes the station
					// number.
					bd._no = dbs[key].Substring(3); // SW2-0をそのまま
					bd._usc = key;
					// Keys from the "1000" scan are 6 characters (4-digit slot plus 2 digits),
					// giving kind "00"; keys from the "1001" scan are 4 characters, giving "01".
					bd._kind = (key.Length == 6) ? "00" : "01";
					if ((ret[0] = this.ReadBSname(bd)) != PIMConst.RETNOERR)
					{
						// エラー発生
						AddRequest(cy.CMDStr, cy.FDStr, "", this.ConvErrMsg(ret[0]), ret[0]);
						return ret[0];
					}
					lbs.Add(bd);
				}
			}
			else {
				bd = new BSStatusData();
				bd._no = bs;
				bd._usc = usc;
				lbs.Add(bd);
			}

			// The status flags arrive as hex text; for example "30" parses to 0x30, which selects
			// both the state (0x10) and the channel (0x20) queries.
			uint ist = System.Convert.ToUInt32(sts, 16);

			foreach (BSStatusData b in lbs)
			{
				// 状態
				if ((ist & 0x10) != 0)
				{
					// The state is built in two steps: AD92 first sets "0" or "2", then E53 can
					// overwrite it with "1". This order is what lets the double-lock case take
					// priority.
					retPBX = new CygnusDataMethod();
					retPBX.Add(1, new string[] { "AD92", b._no });
					_Parent.BusyMessage(lng.MSG(46) + " AD92>" + b._no);
					if ((ret[0] = _Parent.PBXComm.MATtoSend(retPBX)) != PIMConst.RETNOERR)
					{
						// エラー発生
						AddRequest(cy.CMDStr, cy.FDStr, "", this.ConvErrMsg(ret[0]), ret[0]);
						return ret[0];
					}
					// The response data is only read when ErrCD is -1; otherwise _status keeps
					// whatever value it already had.
					if (retPBX.ErrCD == -1)
					{
						if ("02".Equals(retPBX.SDStr))
						{
							b._status = "0";
						}
						else
						{
							b._status = "2";	// ここは未定義('02'以外)
						}
					}

					retPBX = new CygnusDataMethod();
					retPBX.Add(1, new string[] { "E53", b._no });
					_Parent.BusyMessage(lng.MSG(46) + " E53>" + b._no);
					if ((ret[0] = _Parent.PBXComm.MATtoSend(retPBX)) != PIMConst.RETNOERR)
					{
						// エラー発生
						AddRequest(cy.CMDStr, cy.FDStr, "", this.ConvErrMsg(ret[0]), ret[0]);
						return ret[0];
					}
					if (retPBX.ErrCD == -1)
					{
						if ("0".Equals(retPBX.SDStr)) {
							// double-lock状態である
							b._status = "1";
						}
					}
				}

				// 通話路
				if ((ist & 0x20) != 0)
				{
					// FB01 needs a 6-character USC because it takes two substrings from it;
					// stations with a shorter key get "-" instead.
					if (b._usc.Length == 6)
					{
						// 通話路のみ
						if ((ret[0] = this.ReadBSchannelFB01(b)) != PIMConst.RETNOERR)
						{
							// エラー発生
							AddRequest(cy.CMDStr, cy.FDStr, "", this.ConvErrMsg(ret[0]), ret[0]);
							return ret[0];
						}
					}
					else
					{
						b._channel = "-";
					}
				}

				// 通話中/解放中
				if ((ist & 0x08) != 0)
				{
					if ((ret[0] = this.ReadBSsomode(b)) != PIMConst.RETNOERR)
					{
						// エラー発生
						AddRequest(cy.CMDStr, cy.FDStr, "", this.ConvErrMsg(ret[0]), ret[0]);
						return ret[0];
					}
				}

				// 発信規制
				if ((ist & 0x40) != 0)
				{
					if ((ret[0] = this.ReadBSorg(b)) != PIMConst.RETNOERR)
					{
						// エラー発生
						AddRequest(cy.CMDStr, cy.FDStr, "", this.ConvErrMsg(ret[0]), ret[0]);
						return ret[0];
					}
				}

				// 着信規制
				if ((ist & 0x80) != 0)
				{
					if ((ret[0] = this.ReadBSterm(b)) != PIMConst.RETNOERR)
					{
						// エラー発生
						AddRequest(cy.CMDStr, cy.FDStr, "", this.ConvErrMsg(ret[0]), ret[0]);
						return ret[0];
					}
				}

				// 局間規制
				if ((ist & 0x100) != 0)
				{
					if ((ret[0] = this.ReadBSloca(b)) != PIMConst.RETNOERR)
					{
						// エラー発生
						AddRequest(cy.CMDStr, cy.FDStr, "", this.ConvErrMsg(ret[0]), ret[0]);
						return ret[0];
					}
				}

				// 内部ハンドオーバ規制状態
				if ((ist & 0x200) != 0)
				{
					if ((ret[0] = this.ReadBShandover(b)) != PIMConst.RETNOERR)
					{
						// エラー発生
						AddRequest(cy.CMDStr, cy.FDStr, "", this.ConvErrMsg(ret[0]), ret[0]);
						return ret[0];
					}
				}

				// 局間Hand-Over規制状態
				if ((ist & 0x400) != 0)
				{
					if ((ret[0] = this.ReadBSoutofcell(b)) != PIMConst.RETNOERR)
					{
						// エラー発生
						AddRequest(cy.CMDStr, cy.FDStr, "", this.ConvErrMsg(ret[0]), ret[0]);
						return ret[0];
					}
				}

				// One row holds 12 tab-separated fields in a fixed order, with the station number
				// zero-padded to 3 digits (e.g. "5" becomes "005"). Fields whose query was not
				// selected keep their existing values.
				string v = b._no.PadLeft(3, '0') + "\t"
					+ b._kind + "\t"
					+ b._usc + "\t"
					+ b._name + "\t"
					+ b._somode + "\t"
					+ b._status + "\t"
					+ b._channel + "\t"
					+ b._org + "\t"
					+ b._term + "\t"
					+ b._loca + "\t"
					+ b._hand + "\t"
					+ b._cell;

				// Data rows are added with code -1, while error rows carry the failing code and
				// its converted message.
				AddRequest(cy.CMDStr, cy.FDStr, v, "", -1);

			}	// foreach

			// Reaching this point means every query succeeded, so this is RETNOERR.
			return ret[0];

		}


		/// <summary>
		/// <para>基地局状態一覧の情報を取得する(Ver=H用)</para>
		/// </summary>
		/// <param name="cy">CMD情報</param>
		/// <param name="bs">対象のBS.100ではすべて、999は範囲指定、それ以外は個別指定</param>
		/// <param name="sts">状態フラグ</param>
		/// <param name="usc">基地局の場合はBS No、サブユニット/カードの場合はUSC</param>
		/// <returns></returns>
		private Int32 ReadBSStatusVerH(CygnusFormat cy, string bs, string sts, string usc)
		{
			List<BSStatusData> lbs = new List<BSStatusData>();
			Int32 [] ret = {
					PIMConst.RETNOERR
				};
			string si;
			#region 基地局属性一覧(CM52/ATR)可変長対応
			// Unlike VerF, enumeration here comes from a single FD01 bitmap instead of scanning
			// every slot.
			if ("999".Equals(bs))
			{
				// 実装されている基地局を列挙(BS No.)
				CygnusDataMethod retPBX = new CygnusDataMethod();
				// Versions at or above "M" use FD01 subcode "03" and a 256-position bitmap; older
				// ones use "01" and 128 positions.
				if (OPProperties.CompareVersion("M") >= 0)
				{
					si = "03";
				}
				else
				{
					si = "01";
				}
				retPBX.Add(1, new string[] {
						"FD01", si
					});
				_Parent.BusyMessage(lng.MSG(46)
						+ " FD01>" + si);
				if ((ret[0] = _Parent.PBXComm.MATtoSend(retPBX)) != PIMConst.RETNOERR)
				{
					this.AddRequest(cy.CMDStr, cy.FDStr, "",
							this.ConvErrMsg(ret[0]), ret[0]);
					return ret[0];
				}
				// If FD01 does not answer with ErrCD -1, lbs stays empty, no rows are produced,
				// and RETNOERR is returned.
				if (retPBX.ErrCD == -1)
				{
					StringBuilder sb = new System.Text.StringBuilder();
					sb.Append(PCProConvert.HexToBin(retPBX.SDStr,
							PCProConvert.PCProHexToBinMode.Type04));
					int i;
					if (OPProperties.CompareVersion("M") >= 0)
					{
						i = 256 - 1;
					}
					else
					{
						i = 128 - 1;
					}
					// Each '1' at position n of the converted string marks station n, formatted as
					// three digits; for example a '1' at index 12 gives "012".
					for (int n = 0; n <= i; n++)
					{
						if ("1" == sb.ToString().Substring(n, 1))
						{
							BSStatusData bd = new BSStatusData();
							bd._no = n.ToString("d3");
							lbs.Add(bd);
						}
					}

					foreach (BSStatusData b in lbs)
					{
						retPBX = new CygnusDataMethod();
						retPBX.Add(1, new string[] { "AD94", b._no });
						_Parent.BusyMessage(lng.MSG(46)
								+ " AD94>" + b._no);
						if ((ret[0] = _Parent.PBXComm.MATtoSend(retPBX)) != PIMConst.RETNOERR)
						{
							this.AddRequest(cy.CMDStr, cy.FDStr, "",
									this.ConvErrMsg(ret[0]), ret[0]);
							return ret[0];
						}
						// AD94 data is read as three hex bytes, each incremented by one. For
						// example "00020A" gives 1, 3 and 11, so _usc is "010311". A middle value
						// above 50, or data that is not 6 characters, leaves _usc unset.
						if (retPBX.ErrCD == -1)
						{
							int[] ci = new int[3];

							if (retPBX.SDStr.Length == 6)
							{
								ci[1] = System.Convert.ToInt32(retPBX.SDStr.Substring(2, 2), 16) + 1;
								if (ci[1] <= 50)
								{
									ci[0] = System.Convert.ToInt32(retPBX.SDStr.Substring(0, 2), 16) + 1;
									ci[2] = System.Convert.ToInt32(retPBX.SDStr.Substring(4, 2), 16) + 1;
									string s = System.Convert.ToString(ci[0]).PadLeft(2, '0')
											+ System.Convert.ToString(ci[1]).PadLeft(2, '0')
											+ System.Convert.ToString(ci[2]).PadLeft(2, '0');
									b._usc = s;
								}
							}
						}
						// The name is read for each enumerated station even when AD94 gave no
						// usable USC.
						if ((ret[0] = this.ReadBSname(b)) != PIMConst.RETNOERR)
						{
							// エラー発生
							this.AddRequest(cy.CMDStr, cy.FDStr, "",
									this.ConvErrMsg(ret[0]), ret[0]);
							return ret[0];
						}
					}
				}
			}
			else {
				BSStatusData bd = new BSStatusData();
				bd._no = bs;
				bd._usc = usc;
				lbs.Add(bd);
			}
			#endregion
			uint ist = System.Convert.ToUInt32(sts, 16);
			foreach (BSStatusData b in lbs)
			{
				#region 状態・通話路一覧(CM52/BSC)可変長対応
				// AD95 is sent when state or channel is requested, and also for every enumerated
				// station, because it also supplies _kind in the "999" case.
				if ((ist & 0x10) != 0 || (ist & 0x20) != 0 ||
					"999".Equals(bs))
				{
					CygnusDataMethod retPBX = new CygnusDataMethod();
					retPBX.Add(1, new string[] {
							"AD95", b._no
						});
					_Parent.BusyMessage(lng.MSG(46)
							+ " AD95>" + b._no);
					if ((ret[0] = _Parent.PBXComm.MATtoSend(retPBX)) != PIMConst.RETNOERR)
					{
						this.AddRequest(cy.CMDStr, cy.FDStr, "",
								this.ConvErrMsg(ret[0]), ret[0]);
						return ret[0];
					}
					if (retPBX.ErrCD == -1)
					{
						// _kind comes from the first two characters only when stations were
						// enumerated; for a single station it is never set here.
						if ("999".Equals(bs))
						{
							b._kind = retPBX.SDStr.Substring(0, 2);
						}
						// Characters 2–3 equal to "00" give "1" and take priority; otherwise
						// characters 4–5 equal to "02" give "0"; anything else gives "2".
						if ((ist & 0x10) != 0)
						{
							if ("00" == retPBX.SDStr.Substring(2, 2))
							{
								b._status = "1";
							}
							else if ("02" == retPBX.SDStr.Substring(4, 2))
							{
								b._status = "0";
							}
							else
							{
								b._status = "2";
							}
						}
						if ((ist & 0x20) != 0)
						{
							// The channel is the six characters starting at index 6, so the AD95
							// data must be at least 12 characters whenever 0x20 is set.
							b._channel = retPBX.SDStr.Substring(6, 6);
						}
					}
				}
				#endregion
				// 通話中/解放中
				if ((ist & 0x08) != 0)
				{
					if ((ret[0] = this.ReadBSsomode(b)) != PIMConst.RETNOERR)
					{
						// エラー発生
						this.AddRequest(cy.CMDStr, cy.FDStr, "",
								this.ConvErrMsg(ret[0]), ret[0]);
						return ret[0];
					}
				}

				// 発信規制
				if ((ist & 0x40) != 0)
				{
					if ((ret[0] = this.ReadBSorg(b)) != PIMConst.RETNOERR)
					{
						// エラー発生
						this.AddRequest(cy.CMDStr, cy.FDStr, "",
								this.ConvErrMsg(ret[0]), ret[0]);
						return ret[0];
					}
				}

				// 着信規制
				if ((ist & 0x80) != 0)
				{
					if ((ret[0] = this.ReadBSterm(b)) != PIMConst.RETNOERR)
					{
						// エラー発生
						this.AddRequest(cy.CMDStr, cy.FDStr, "",
								this.ConvErrMsg(ret[0]), ret[0]);
						return ret[0];
					}
				}

				// 局間規制
				if ((ist & 0x100) != 0)
				{
					if ((ret[0] = this.ReadBSloca(b)) != PIMConst.RETNOERR)
					{
						// エラー発生
						this.AddRequest(cy.CMDStr, cy.FDStr, "",
								this.ConvErrMsg(ret[0]), ret[0]);
						return ret[0];
					}
				}

				// 内部ハンドオーバ規制状態
				if ((ist & 0x200) != 0)
				{
					if ((ret[0] = this.ReadBShandover(b)) != PIMConst.RETNOERR)
					{
						// エラー発生
						this.AddRequest(cy.CMDStr, cy.FDStr, "",
								this.ConvErrMsg(ret[0]), ret[0]);
						return ret[0];
					}
				}

				// 局間Hand-Over規制状態
				if ((ist & 0x400) != 0)
				{
					if ((ret[0] = this.ReadBSoutofcell(b)) != PIMConst.RETNOERR)
					{
						// エラー発生
						this.AddRequest(cy.CMDStr, cy.FDStr, "",
								this.ConvErrMsg(ret[0]), ret[0]);
						return ret[0];
					}
				}

				// Same 12-field row layout as VerF, so both versions produce rows with the same
				// columns.
				String v = b._no.PadLeft(3, '0') + "\t"
						+ b._kind + "\t"
						+ b._usc + "\t"
						+ b._name + "\t"
						+ b._somode + "\t"
						+ b._status + "\t"
						+ b._channel + "\t"
						+ b._org + "\t"
						+ b._term + "\t"
						+ b._loca + "\t"
						+ b._hand + "\t"
						+ b._cell;
				this.AddRequest(cy.CMDStr, cy.FDStr, v, "", -1);
			}
			return ret[0];
		}

		/// <summary>
		/// 実装されている基地局(BS.No)を列挙
		/// </summary>
		/// <param name="lbs"></param>
		/// <returns>ri</returns>
		private Int32 ReadBSStatusBSNo(Dictionary<string, string>lbs)
		{
			Int32 [] ret = { PIMConst.RETNOERR };
			List<string> bv = new List<string>();
			
			// BS点線有無
			lbs.Clear();
			// Probes all 50 × 18 = 900 four-digit positions "0101" to "5018" with command "050";
			// positions whose reply is "50" or "51" are kept.
			for (int i = 1; i <= 50; i++)
			{
				for (int j = 1; j <= 18; j++)
				{
					CygnusDataMethod retPBX = new CygnusDataMethod();
					retPBX.Add(1, new string[] { "050", i.ToString("d2") + j.ToString("d2") });
					_Parent.BusyMessage(lng.MSG(46) + " 050>" + i.ToString("d2") + j.ToString("d2"));
					// A send failure returns immediately, leaving lbs only partly filled; the
					// caller treats this as an error.
					if ((ret[0] = _Parent.PBXComm.MATtoSend(retPBX)) != PIMConst.RETNOERR)
					{
						return ret[0];
					}
					if (retPBX.ErrCD == -1)
					{
						if ("50" == retPBX.SDStr || "51" == retPBX.SDStr)
						{
							bv.Add(i.ToString("d2") + j.ToString("d2"));
						}
					}
				}
			}

			if (0 < bv.Count)
			{
				// SW2-0の取得
				foreach (string s in bv)
				{
					// i takes the values 1, 5, 9 and 13, so each kept position gets four "1000"
					// queries, with 6-character keys such as "010105".
					for (int i = 1; i <= 13; i = i + 4)
					{
						CygnusDataMethod retPBX = new CygnusDataMethod();
						retPBX.Add(1, new string[] { "1000", s + i.ToString("d2") });
						_Parent.BusyMessage(lng.MSG(46) + " 1000>" + s + i.ToString("d2"));
						if ((ret[0] = _Parent.PBXComm.MATtoSend(retPBX)) != PIMConst.RETNOERR)
						{
							return ret[0];
						}
						if (retPBX.ErrCD == -1)
						{
							lbs.Add(s + i.ToString("d2"), retPBX.SDStr); // SW2-0 = 3桁足す3桁
						}
					}
				}

			}

			// 後方v透過性
			for (int i=0; i <= 0x5ff; i++) {
				CygnusDataMethod retPBX = new CygnusDataMethod();
				retPBX.Add(1, new string[] { "1001", i.ToString("d4") });
				_Parent.BusyMessage(lng.MSG(46) + " 1001>" + i.ToString("d4"));
				if ((ret[0] = _Parent.PBXComm.MATtoSend(retPBX)) != PIMConst.RETNOERR)
				{
					return ret[0];
				}
				if (retPBX.ErrCD == -1)
				{
					if (StringCheck.DataKind.NUMERIC ==
							StringCheck.GetLenDataKind(retPBX.SDStr))
					{
						lbs.Add(i.ToString("d4"), retPBX.SDStr);
					}
				}
			}
			return PIMConst.RETNOERR;

		}

		/// <summary>
		/// <para>基地局名称を取得する</para>
		/// </summary>
		/// <param name="d">取得対象の基地局データ</param>
		/// <returns>MAT<-->PBX処理結果</returns>
		private Int32 ReadBSname(BSStatusData d)
		{
			Int32 ret = PIMConst.RETNOERR;
			CygnusDataMethod retPBX = new CygnusDataMethod();
			// Sends "778" with the station number; _name is set only when ErrCD is -1 and is
			// otherwise left unchanged.
			retPBX.Add(1, new string[] { "778", d._no });
			_Parent.BusyMessage(lng.MSG(46) + " 778>" + d._no);
			if ((ret = _Parent.PBXComm.MATtoSend(retPBX)) != PIMConst.RETNOERR)
			{
				return ret;
			}
			if (retPBX.ErrCD == -1)
			{
				d._name = retPBX.SDStr;
			}
			return ret;
		}


		/// <summary>
		/// Reads three per-station values from an FB01 bitmap. d._usc must have at least 6
		/// characters: its first four form the FD after "02", and its last two give the position n.
		/// </summary>
		private int ReadBSchannelFB01(BSStatusData d)
		{
			Int32 ret = PIMConst.RETNOERR;
			CygnusDataMethod retPBX = new CygnusDataMethod();
			retPBX.Add(1, new string[] { "FB01", "02" + d._usc.Substring(0,4) });
			_Parent.BusyMessage(lng.MSG(46) + " FB01>02" + d._usc.Substring(0,4));
			if ((ret = _Parent.PBXComm.MATtoSend(retPBX)) != PIMConst.RETNOERR)
			{
				return ret;
			}
			if (retPBX.ErrCD == -1)
			{
				string s = PCProConvert.HexToBin(retPBX.SDStr, PCProConvert.PCProHexToBinMode.Type04);
				// For USC "010203", n is 3, so the characters at indexes 2, 3 and 4 are each
				// padded to two characters, for example "1" becomes "01".
				int n = System.Convert.ToInt32(d._usc.Substring(4,2),10);
				d._channel = s.Substring(n - 1, 1).PadLeft(2, '0')
						+ s.Substring(n, 1).PadLeft(2, '0')
						+ s.Substring(n + 1, 1).PadLeft(2, '0');
			}
			return ret;
		}


		/// <summary>
		/// Decides whether the station is in a call by comparing the AE18 reference value with the
		/// start of the station's AD00 data; "0" is the default.
		/// </summary>
		private Int32 ReadBSsomode(BSStatusData d)
		{
			d._somode = "0";
			Int32 ret = PIMConst.RETNOERR;
			CygnusDataMethod retPBX;

			retPBX = new CygnusDataMethod();
			retPBX.Add(1, new string[] { "AE18", "00"});
			_Parent.BusyMessage(lng.MSG(46) + " AE18>00");
			if ((ret = _Parent.PBXComm.MATtoSend(retPBX)) != PIMConst.RETNOERR)
			{
				return ret;
			}

			string bs = "";
			if (retPBX.ErrCD == -1)
			{
				bs = retPBX.SDStr;
			}
			else {
				// Without a usable AE18 reply the reference value is unknown, so the method stops
				// here with the default "0" and a success code.
				return ret;
			}

			retPBX = new CygnusDataMethod();
			retPBX.Add(1, new string[] { "AD00", d._no });
			_Parent.BusyMessage(lng.MSG(46) + " AD00>" + d._no);
			if ((ret = _Parent.PBXComm.MATtoSend(retPBX)) != PIMConst.RETNOERR)
			{
				return ret;
			}
			if (retPBX.ErrCD == -1)
			{
				// Only the first two characters of the AD00 data are compared, so that data must
				// be at least 2 characters long.
				if (bs.Equals(retPBX.SDStr.Substring(0,2))) {
					// 通話中
					d._somode = "1";
				}
			}

			return ret;
		}


		/// <summary>
		/// The five B04 readers differ only in the leading digit of the FD (0 to 4, placed before
		/// the station number) and in the field they fill.
		/// </summary>
		private Int32 ReadBSorg(BSStatusData d)
		{
			Int32 ret = PIMConst.RETNOERR;
			CygnusDataMethod retPBX = new CygnusDataMethod();
			retPBX.Add(1, new string[] { "B04", "0" + d._no});
			_Parent.BusyMessage(lng.MSG(46) + " " + retPBX.CMDStr + ">" + retPBX.FDStr);
			if ((ret = _Parent.PBXComm.MATtoSend(retPBX)) != PIMConst.RETNOERR)
			{
				return ret;
			}
			if (retPBX.ErrCD == -1)
			{
				// Converting to Int32 and back drops leading zeros, so a reply of "007" is stored
				// as "7".
				d._org = System.Convert.ToInt32(retPBX.SDStr).ToString();
			}
			return ret;
		}

		private Int32 ReadBSterm(BSStatusData d)
		{
			Int32 ret = PIMConst.RETNOERR;
			CygnusDataMethod retPBX = new CygnusDataMethod();
			retPBX.Add(1, new string[] { "B04", "1" + d._no });
			_Parent.BusyMessage(lng.MSG(46) + " " + retPBX.CMDStr + ">" + retPBX.FDStr);
			if ((ret = _Parent.PBXComm.MATtoSend(retPBX)) != PIMConst.RETNOERR)
			{
				return ret;
			}
			if (retPBX.ErrCD == -1)
			{
				// Same conversion as ReadBSorg, written to _term for B04 subcode 1.
				d._term = System.Convert.ToInt32(retPBX.SDStr).ToString();
			}
			return ret;
		}

		private Int32 ReadBSloca(BSStatusData d)
		{
			Int32 ret = PIMConst.RETNOERR;
			CygnusDataMethod retPBX = new CygnusDataMethod();
			retPBX.Add(1, new string[] { "B04", "2" + d._no });
			_Parent.BusyMessage(lng.MSG(46) + " " + retPBX.CMDStr + ">" + retPBX.FDStr);
			if ((ret = _Parent.PBXComm.MATtoSend(retPBX)) != PIMConst.RETNOERR)
			{
				return ret;
			}
			if (retPBX.ErrCD == -1)
			{
				// Same conversion as ReadBSorg, written to _loca for B04 subcode 2.
				d._loca = System.Convert.ToInt32(retPBX.SDStr).ToString();
			}
			return ret;
		}

		private Int32 ReadBShandover(BSStatusData d)
		{
			Int32 ret = PIMConst.RETNOERR;
			CygnusDataMethod retPBX = new CygnusDataMethod();
			retPBX.Add(1, new string[] { "B04", "3" + d._no });
			_Parent.BusyMessage(lng.MSG(46) + " " + retPBX.CMDStr + ">" + retPBX.FDStr);
			if ((ret = _Parent.PBXComm.MATtoSend(retPBX)) != PIMConst.RETNOERR)
			{
				return ret;
			}
			if (retPBX.ErrCD == -1)
			{
				// Same conversion as ReadBSorg, written to _hand for B04 subcode 3.
				d._hand = System.Convert.ToInt32(retPBX.SDStr).ToString();
			}
			return ret;
		}
		#endregion

		private Int32 ReadBSoutofcell(BSStatusData d)
		{
			Int32 ret = PIMConst.RETNOERR;
			CygnusDataMethod retPBX = new CygnusDataMethod();
			retPBX.Add(1, new string[] { "B04", "4" + d._no });
			_Parent.BusyMessage(lng.MSG(46) + " " + retPBX.CMDStr + ">" + retPBX.FDStr);
			if ((ret = _Parent.PBXComm.MATtoSend(retPBX)) != PIMConst.RETNOERR)
			{
				return ret;
			}
			if (retPBX.ErrCD == -1)
			{
				// Same conversion as ReadBSorg, written to _cell for B04 subcode 4.
				d._cell = System.Convert.ToInt32(retPBX.SDStr).ToString();
			}
			return ret;
		}


		#region Read関数作成時に使う関数群
		/// <summary>
		/// <para>ListにAddする</para>
		/// </summary>
		/// <param name="retPBX"></param>
		private void AddRequest(CygnusDataMethod retPBX)
		{
			// Targets mRequest, the list that collects the result rows.
			this.AddRequest(retPBX, mRequest);
		}
		private void AddRequest(CygnusDataMethod retPBX, LISTREQUEST lreq)
		{
			// Builds a new row from the reply: the command, FD, data, message text and ErrCD are
			// copied into the matching fields.
			CygnusFormat cy = new CygnusFormat();
			cy.CMDStr = retPBX.CMDStr;
			cy.FDStr = retPBX.FDStr;
			cy.SD = retPBX.SDStr;
			cy.ED = retPBX.MsgStr;
			cy.MSGCode = retPBX.ErrCD;
			lreq.AddtoList(cy);

		}

		/// <summary>
		/// <para>ListにAddする</para>
		/// </summary>
		/// <param name="argCmd"></param>
		/// <param name="argFD"></param>
		/// <param name="argSD"></param>
		/// <param name="argED"></param>
		/// <param name="argCode"></param>
		private void AddRequest(string argCmd, string argFD, string argSD, string argED, int argCode)
		{
			// Used throughout this file for both error rows (message text plus code) and data rows
			// (empty message, code -1).
			CygnusFormat cy = new CygnusFormat();
			cy.CMDStr = argCmd;
			cy.FDStr = argFD;
			cy.SDStr = argSD;
			cy.EDStr = argED;
			cy.MSGCode = argCode;
			mRequest.AddtoList(cy);
		}
		private void AddRequest(string argCmd, string argFD, string argSD, string argED, int argCode, string argComment)
		{
			CygnusFormat cy = new CygnusFormat();
			cy.CMDStr = argCmd;
			cy.FDStr = argFD;
			cy.SDStr = argSD;
			cy.EDStr = argED;
			cy.MSGCode = argCode;
			cy.CommentStr = argComment;
			mRequest.AddtoList(cy);
		}

		/// <summary>
		/// <para>ListにAddする</para>
		/// </summary>
		/// <param name="cy">データ</param>
		private void AddRequest(CygnusFormat cy)
		{
			this.AddRequest(cy, mRequest);
		}
		private void AddRequest(CygnusFormat cy, Int32 code)
		{
			// Adds a Clone of cy carrying the given code and its converted message, instead of
			// changing the caller's object.
			CygnusFormat oldcy = (CygnusFormat)cy.Clone();
			oldcy.ED = this.ConvErrMsg(code);
			oldcy.MSGCode = code;
			mRequest.AddtoList(oldcy);
		}

		private void AddRequest(CygnusFormat cy, LISTREQUEST lerq)
		{
			// Adds the object returned by Clone rather than cy itself.
			CygnusFormat wri = (CygnusFormat)cy.Clone();
			lerq.AddtoList(wri);
		}
		#endregion

		#region 2008/02/06 PBXListup() の中が長くなったので、引数CMDを取得したXMLで処理を分岐 -->

		/// <summary>
		/// PC-ProのCMD('LF'除く)を指定して下層CMD ListUpを実行する
		/// </summary>
		/// <param name="cy">経由する下位の命令</param>
		/// <param name="CMD">上位命令</param>
		/// <returns></returns>
		private Int32 ExtraCmdListup(CygnusFormat cy, string CMD)
		{
			string cmd;
			Boolean IsFilter;
			// A leading "LF" marks a filtered list-up and strips two characters; any other prefix
			// strips one. For example "LF44" gives ("44", true) and "L44" gives ("44", false).
			if (CMD.Substring(0, 2) == "LF")
			{
				cmd = CMD.Substring(2);
				IsFilter = true;
			}
			else
			{
				cmd = CMD.Substring(1);
				IsFilter = false;

			}
			return PBXListupSwitch(cy, cmd, IsFilter);
		}
		private Int32 PBXListupSwitch(CygnusFormat cy, string CMD, bool Filter)
		{
			Int32 ri = PIMConst.RETNOERR;
			int idx = -1;
			string strExtra = "";
			string strDN = cy.FD;

			System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
			// With no resolver set, loading the XML does not fetch external entities or DTDs.
			doc.XmlResolver = null;
			try
			{
				// The command table is reloaded from the application's Database folder on every
				// call.
				doc.Load(OPProperties.AppFullPath + @"\Database\ListupCmd.xml");
			}
			catch
			{

				// A missing or unreadable table is reported with message code 4100 and returns
				// RETERR.
				CygnusFormat retcy = cy;
				retcy.MSGCode = PIMConst.RETERR;
				retcy.ED = this.ConvErrMsg(4100L);
				mRequest.AddtoList(retcy);
				// データベースに情報がありません
				return PIMConst.RETERR;
			}

			// 指定CMDのIndexToCMD列挙番号を取得
			System.Xml.XmlNodeList nodelist = doc.SelectNodes("listup/cmd");
			// The first cmd node whose text equals CMD wins; a non-integer index attribute is
			// treated the same as a missing command.
			foreach (System.Xml.XmlNode node in nodelist)
			{
				if (node.InnerText == CMD)
				{
					System.Xml.XmlElement nodecmd = (System.Xml.XmlElement)node;
					string strIdx = nodecmd.GetAttribute("index");
					strExtra = nodecmd.GetAttribute("Extra");
					if (Int32.TryParse(strIdx, out idx))
					{
						break;
					}
					else
					{
						idx = -1;
						break;
					}

				}
			}
			// An unknown command, or one with a bad index, is reported with code 163.
			if (idx == -1)
			{
				CygnusFormat cygnus = cy;
				cygnus.MSGCode = 163;
				cygnus.ED = this.ConvErrMsg(cygnus.MSGCode);
				mRequest.AddtoList(cygnus);
				return PIMConst.RETERR;
			}

			// Commands marked Extra="true" need an FD; an empty FD is rejected with code 4100.
			if (strExtra == "true" & strDN.Length == 0)
			{
				CygnusFormat retEW = cy;
				retEW.MSGCode = 4100;
				retEW.ED = ConvErrMsg(retEW.MSGCode);
				mRequest.AddtoList(retEW);
				return PIMConst.RETERR;
			}

			// The XML index selects the routine. Index 17 does nothing and returns RETNOERR, while
			// indexes with no case, such as 21, 22 and 28, fall to the 163 error below.
			switch (idx)
			{
				case 0:
					ri = PBX_LicenseListup(cy, CMD);
					break;
				case 1:
					ri = PBX_WorkMemListup(cy, CMD);
					break;
				case 2:
					ri = PBX_FD_Listup(cy, CMD, strDN, Filter);
					break;
				case 3:
					ri = PBXNumPlanListup(cy, CMD, Filter);
					break;
				case 4:
					ri = PBXMaxDigitListup(cy, CMD);
					break;
				case 5:
					ri = PBXIDCodePTListup(cy, CMD, Filter);
					break;
				case 6:
					ri = PBXDigitConversionOnDIDListup(cy, CMD);
					break;
				case 7:
					ri = PBXSystemSpeedDialingListup(cy, CMD, Filter);
					break;
				case 8:
					ri = PBXStationSpeedDialingListup(cy, CMD, Filter);
					break;
				case 9:
					ri = PBX_YY_inputFD_Listup(cy, CMD, strDN, Filter);
					break;
				case 10:
					ri = PBX_YY_FD_Listup(cy, CMD, Filter);
					break;
				case 11:
					ri = PBX_multiYY_xxFD_Listup(cy, CMD, strDN, Filter);
					break;
				case 12:
					ri = PBX_xxYY_multiFD_Listup(cy, CMD, strDN, Filter);
					break;
				case 13:
					// For command "44" the FD is cleared so that this routine runs without an FD
					// filter.
					if (CMD == "44")
					{
						strDN = "";
					}
					ri = PBX_YY_xyFD_Listup(cy, CMD, strDN, Filter);
					break;
				case 14:
					ri = PBX_multiFDxxFD_Listup(cy, CMD, strDN, Filter);
					break;
				case 15:
					ri = PBX_L90xx_Listup(cy, CMD, strDN, Filter);
					break;
				case 16:
					ri = PBX_L4A2_Listup(cy, CMD, strDN, Filter);
					break;
				case 18:
					ri = PBX_L1B_Listup(cy, CMD, strDN, Filter);
					break;
				case 19:
					ri = PBX_L97xx_Listup(cy, CMD, strDN, Filter);
					break;
				case 20:
					// Same routine as index 2, but always called with an empty FD.
					strDN = "";
					ri = PBX_FD_Listup(cy, CMD, strDN, Filter);
					break;
				case 23:
					ri = PBX_L2B_Listup(cy, CMD, strDN, Filter);
					break;
				case 24:
					ri = PBX_L672x_Listup(cy, CMD, strDN, Filter);
					break;
				case 25:
					ri = PBX_LAD_Listup(cy, CMD, strDN, Filter);
					break;
				case 26:
					ri = PBX_L90_Listup(cy, CMD, strDN, Filter);
					break;
				case 27:
					ri = PBX_LLEN_Listup(cy, CMD, strDN, Filter);
					break;
				case 29:
					ri = PBX_xxFDmultiFD_Listup(cy, CMD, strDN, Filter);
					break;
				case 30:
					ri = PBX_xxFD_Listup(cy, CMD, Filter);
					break;
				case 31:
					ri = PBX_L77_Listup(cy, CMD, strDN, Filter);
					break;
				case 32:
					ri = PBX_L1000_Listup(cy, CMD, strDN, Filter);
					break;
				case 33:
					ri = PBX_L05_Listup(cy, CMD, strDN, Filter);

					break;
				#region ディレクティブ
				case 34:
					ri = this.PBX_LCARD_Listup(cy, CMD);
					break;
				case 35:
					ri = this.PBX_LPICK_Listup(cy, CMD, strDN, Filter);
					break;
				case 36:
					ri = this.PBX_LUCD_Listup(cy, CMD, strDN, Filter);
					break;
				case 37:
					ri = this.PBX_LHUNT_Listup(cy, CMD, strDN, Filter);
					break;
				case 38:
					ri = ListupLSTN(cy);
					break;
				case 39:
					ri = PBX_L1001_Listup(cy, CMD, Filter);
					break;
				case 40:
					ri = this.PBX_L1002_Listup(cy, CMD, Filter);
					break;
				case 41:
					ri = this.PBX_L1003_Listup(cy, CMD, Filter);
					break;
				case 42:
					ri = this.PBX_L1004_Listup(cy, CMD, Filter);
					break;
				case 43:
					ri = PBX_L77STN_Listup(cy, this.mRequest);
					break;
				#endregion
				case 44:
					ri = PBX_WorkMemListup2(cy);
					break;
				case 17:
					break;
				default:
					CygnusFormat cygnus = cy;
					cygnus.MSGCode = 163;
					cygnus.ED = this.ConvErrMsg(cygnus.MSGCode);
					mRequest.AddtoList(cygnus);
					ri = PIMConst.RETERR;
					break;
			}
			return ri;
		}


		#endregion


		#region 複合Command制御
		private Int32 PBX_L90_Listup(CygnusFormat cy, string CMD, string strFd, Boolean Filter)
		{
			Int32 ri = PIMConst.RETNOERR;
			string fmt = "00";
			// Runs the same list-up for five subcommands built by appending "00" to "04", for
			// example "90" becomes "9000" to "9004", and stops at the first failure.
			for (int i = 0; i <= 4; i++)
			{
				ri = this.PBX_L90xx_Listup(cy, CMD + i.ToString(fmt), strFd, Filter);
				if (ri != PIMConst.RETNOERR)
				{
					return ri;
				}
			}
			return ri;
		}



		private Int32 PBX_L05_Listup(CygnusFormat cy, string CMD, string strFd, Boolean Filter)
		{
			Int32 ri = PIMConst.RETNOERR;
			LISTREQUEST list = new LISTREQUEST();
			// Collects the "050" rows into a local list first, because their FDs drive the "051"
			// queries.
			ri = this.PBX_multiFDxxFD_Listup(cy, list, "050", strFd, Filter);
			// All "050" rows, including any gathered before a failure, are copied into mRequest
			// before the result is checked.
			for (int i = 0; i < list.Count; i++)
			{
				mRequest.AddtoList(list[i]);
			}
			if (ri != PIMConst.RETNOERR)
			{
				return ri;
			}
			CygnusFormat[] retcy = list.toArry();
			// Only "050" rows with code -1 lead to a "051" query for that row's FD.
			foreach (CygnusFormat e in retcy)
			{
				// 050に対し
				if (e.MSGCode == -1)
				{
					// 051
					string FD = e.FD;
					ri = this.PBXGetListup("051", FD, Filter);
					if (ri != PIMConst.RETNOERR)
					{
						return ri;
					}
				}
			}

			// "052" is listed last, written straight into mRequest through the overload without a
			// list argument.
			ri = this.PBX_multiFDxxFD_Listup(cy, "052", strFd, Filter);
			if (ri != PIMConst.RETNOERR)
			{
				return ri;
			}
			return ri;
		}


		private Int32 PBX_LLEN_Listup(CygnusFormat cy, string CMD, string strFd, Boolean Filter)
		{
			Int32 ri = PIMConst.RETNOERR;
			// The caller's FD is ignored; each step lists everything without an FD filter.
			strFd = "";
			// Order is 1000 (with the "050" rows shown), then 1001 to 1004 unfiltered, then "11"
			// using the caller's filter flag; the first failure ends the chain.
			ri = this.PBX_L1000_Listup(cy, "1000", strFd, Filter, true);
			if (ri != PIMConst.RETNOERR)
			{
				return ri;
			}
			ri = this.PBX_L1001_Listup(cy, "1001", false);
			if (ri != PIMConst.RETNOERR)
			{
				return ri;
			}
			ri = this.PBX_L1002_Listup(cy, "1002", false);
			if (ri != PIMConst.RETNOERR)
			{
				return ri;
			}
			ri = this.PBX_L1003_Listup(cy, "1003", false);
			if (ri != PIMConst.RETNOERR)
			{
				return ri;
			}
			ri = this.PBX_L1004_Listup(cy, "1004", false);
			if (ri != PIMConst.RETNOERR)
			{
				return ri;
			}
			ri = this.PBX_FD_Listup(cy, "11", strFd, Filter);
			if (ri != PIMConst.RETNOERR)
			{
				return ri;
			}
			return ri;
		}

		private Int32 PBX_L1000_Listup(CygnusFormat cy, string CMD, string strFd, Boolean Filter)
		{
			// Without dispCM05 the intermediate "050" rows are not shown; they are only used to
			// drive the "1000" queries.
			return this.PBX_L1000_Listup(cy, CMD, strFd, Filter, false);
		}

		private Int32 PBX_L1000_Listup(CygnusFormat cy, string CMD, string strFd, Boolean Filter, Boolean dispCM05)
		{
			Int32 ri = PIMConst.RETNOERR;
			LISTREQUEST list = new LISTREQUEST();
			// As in PBX_L05_Listup, the "050" rows go into a local list so that their FDs can be
			// expanded below.
			ri = this.PBX_multiFDxxFD_Listup(cy, list, "050", strFd, Filter);
			if (dispCM05)
			{
				for (int i = 0; i < list.Count; i++)
				{
					CygnusFormat tmpcy = list[i];
					mRequest.AddtoList(tmpcy);
				}
			}
			if (ri != PIMConst.RETNOERR)
			{
				// When the "050" rows are hidden, a failure would leave no trace in mRequest, so
				// an error row built from cy is added instead.
				if (!dispCM05) // Listup用一覧に出力
				{
					CygnusFormat tmpcy = cy;
					tmpcy.MSGCode = ri;
					tmpcy.ED = ConvErrMsg(ri);
					mRequest.AddtoList(tmpcy);
				}
				return ri;
			}
			for (int i = 0; i < list.Count; i++)
			{
				CygnusFormat tmpcy = list[i];
				if (tmpcy.MSGCode == -1)
				{
					// Each successful "050" position is expanded into 32 FDs by appending "01" to
					// "32"; for example "0101" gives "010101" to "010132".
					for (int n = 1; n <= 32; n++)
					{
						string FD = tmpcy.FD + n.ToString("d2");
						ri = this.PBXGetListup(CMD, FD, Filter);
						if (ri != PIMConst.RETNOERR)
						{
							return ri;
						}
					}
				}
			}
			return ri;
		}

		#endregion
		}
}

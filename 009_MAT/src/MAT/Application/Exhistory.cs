/*
 * Turns the maintenance history for a date range into one tab-separated report file,
 * ex_history.csv. MakeExHistoryFile drives the flow: History loads the matching lines, the
 * PickoutData steps fold them into reportdata records keyed by number, the MakeEXhistory builders
 * print those records, and the text is written out. The records sit in per-category lists on the
 * instance; PickoutData clears them before they are refilled, so one instance can run more than
 * once. Each record carries a kind (ADD, DEL or CHG) and an items dictionary of field values. The
 * printers look up those item keys by the same strings the pickout steps stored them under.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace MAT.Application
{

	/// <summary>
	/// Holds the collected records between the pickout pass and the print pass. Every method except
	/// the constructor and MakeExHistoryFile is private, so callers only see the one entry point.
	/// </summary>
	public class Exhistory
	{
		/// <summary>
		/// Records for station numbers, filled by the 1000–1004 add/delete lines and by the
		/// per-station settings (names, 73, 94, 9000). They are printed as section h1.
		/// </summary>
		private List<reportdata> _stns = new List<reportdata>();
		/// <summary>
		/// Records for numbers whose history text began with D, plus the 3000/3002/3003/3040/3041
		/// settings. They are printed as section h2.
		/// </summary>
		private List<reportdata> _trunks = new List<reportdata>();
		/// <summary>
		/// Filled only by the 35000 case of PickoutDataStnTrunk.
		/// </summary>
		private List<reportdata> _trunkroutes = new List<reportdata>();
		/// <summary>
		/// Dial-in records from the 7600/7690 lines, carrying blockno0/blockno1 items that point
		/// into _pbxdialinblocks. Section h3 prints them by following those pointers.
		/// </summary>
		private List<reportdata> _pbxdialins = new List<reportdata>();
		/// <summary>
		/// Block records keyed by block number, each holding up to five items named after the
		/// command that set them (7601–7604, 7624).
		/// </summary>
		private List<reportdata> _pbxdialinblocks = new List<reportdata>();
		/// <summary>
		/// One merged record per key for the 740–744 commands, printed as section h4. The next list
		/// does the same for 720–724 as section h5.
		/// </summary>
		private List<reportdata> _stationspeeds = new List<reportdata>();
		private List<reportdata> _systemspeeds = new List<reportdata>();
		/// <summary>
		/// Owns the history lines for the current run; ReadHistryfile fills it and FindAll /
		/// _lhistory read from it.
		/// </summary>
		private History _history = new History();

		/// <summary>
		/// Folder that both the input history and the output ex_history.csv live in, fixed once by
		/// the constructor.
		/// </summary>
		private string _path_maintenancereport = string.Empty;

		public Exhistory()
		{
			// The path is built by plain concatenation with a backslash, so AppFullPath is
			// expected to have no trailing separator.
			_path_maintenancereport = NORREVO.OPProperties.AppFullPath + "\\MaintenanceReport";
		}

		/// <summary>
		/// Returns true only if the read, pickout, build and write steps all finish without
		/// throwing. On false the file may be missing, or left as it was before the call.
		/// </summary>
		public bool MakeExHistoryFile(List<string> lhwkc, System.DateTime from, System.DateTime to)
		{
			bool ret = true;

			try
			{
				// Must run first: every later step reads the lines loaded here for the given units
				// (lhwkc) and the from..to range.
				_history.ReadHistryfile(_path_maintenancereport, lhwkc, from, to);

				PickoutData(_path_maintenancereport, lhwkc);

				string data = MakeExhistory();

				WriteExhistryfile(data);

			}
			catch (System.Exception e)
			{
				// Any exception from any step ends up here, including a malformed history line
				// that makes Substring or Convert.ToInt32 throw. It is logged with its full text,
				// and the call reports failure instead of throwing.
				NORREVO.LogDiagnosing.Log("MaintenanceReport.dll", "MakeExHistoryFile:{0}", e.ToString());
				ret = false;
			}

			return ret;
		}

		private void WriteExhistryfile(string data)
		{
			// Passing false overwrites any previous file. Encoding.Unicode writes UTF-16
			// little-endian with a byte-order mark, and the using block flushes and closes the
			// file even if Write throws.
			using (System.IO.StreamWriter sw = new System.IO.StreamWriter(_path_maintenancereport + "\\ex_history.csv", false, System.Text.Encoding.Unicode))
			{
				sw.Write(data);
			}
		}

		/// <summary>
		/// Runs the pickout steps in a fixed order. The dial-in and block lists must both be filled
		/// before PickoutDataDinAdjust, because it links blocks to dial-ins. The three
		/// station-speed steps all merge into one shared list, and so do the three system-speed
		/// steps.
		/// </summary>
		private void PickoutData(string path, List<string> lhwkc)
		{
			// Clearing first keeps records from an earlier MakeExHistoryFile call on the same
			// instance out of this report.
			_stns.Clear();
			_trunks.Clear();

			_trunkroutes.Clear();

			_pbxdialins.Clear();
			_pbxdialinblocks.Clear();

			_stationspeeds.Clear();
			_systemspeeds.Clear();

			// ヒストリから抽出
			PickoutDataStnTrunk();
			// Both commands fill the same list. A number that appears under both keeps the kind
			// set by the 7690 pass, with its blockno0 and blockno1 items side by side.
			PickoutDataDin(_pbxdialins, "7600");
			PickoutDataDin(_pbxdialins, "7690");
			// Each block command adds its own item key to the shared block record, so the five
			// calls build up one record per block number.
			PickoutDataDinBlock(_pbxdialinblocks, "7601");
			PickoutDataDinBlock(_pbxdialinblocks, "7602");
			PickoutDataDinBlock(_pbxdialinblocks, "7603");
			PickoutDataDinBlock(_pbxdialinblocks, "7604");
			PickoutDataDinBlock(_pbxdialinblocks, "7624");

			// オプヒストとのマージ
			PickoutDataDinAdjust(path, lhwkc);

			// 国内
			PickoutDataStationSpeed_740();
			// Each of these steps finds or creates the record for a key in _stationspeeds, so a
			// key touched by several commands ends with one record. Its date is set by whichever
			// step ran last.
			PickoutDataStationSpeed_742();
			PickoutDataStationSpeed_743();

			// システム
			PickoutDataSystemSpeed_720();
			// Same merging as the station-speed steps, into _systemspeeds, for the 720–724
			// commands.
			PickoutDataSystemSpeed_722();
			PickoutDataSystemSpeed_723();
		}

		/// <summary>
		/// Walks every loaded history line in order and keeps a running net result per number. Add
		/// and delete lines cancel out or combine into ADD, DEL or CHG records. Setting lines
		/// attach field values to CHG-style records and drop a field again when it returns to its
		/// value from before the range.
		/// </summary>
		private void PickoutDataStnTrunk()
		{
			_stns.Clear();
			_trunks.Clear();

			// 駅・局名、国別出力タイプ
			Dictionary<string, string> orgvalues = new Dictionary<string, string>();

			// orgvalues keeps, per command and key, the old value (field 6) from the first line
			// seen for it. Later lines are compared against that value, not against the line just
			// before.
			foreach (string str in _history._lhistory)
			{
				// ex_history
				Regex r = new Regex(@"(.+?)\t(.+?)\t(.+?)\t(.+?)\t(.+?)\t(.+?)\t(.+?|\t)$", RegexOptions.IgnoreCase);
				// The pattern splits a line into seven tab-separated fields. As used here: 1 and 2
				// go to SetDate, 3 is the command code, 4 the key number, 5 the new value and 6
				// the old value. A line that does not match yields empty groups, which fall to the
				// default case.
				Match ma = r.Match(str);

				string no;

				// A `continue` inside any case skips the rest of that case and moves straight on
				// to the next history line.
				switch (ma.Groups[3].Value)
				{
					// -----------------------
					// 加入
					// -----------------------
					case "1000":
					case "1001":
					case "1002":
					case "1003":
					case "1004":
						// Field 6 is the number being removed. GetNumber strips its prefix and
						// returns null for an unrecognised prefix, in which case the removal side
						// is skipped.
						no = GetNumber(ma.Groups[6].Value);
						if (no != null)
						{
							// A leading D routes the number to _trunks. For example, old "D123"
							// with new "456" ends with trunk 123 marked DEL and station 456 marked
							// ADD.
							if (ma.Groups[6].Value.Substring(0, 1).Equals("D"))
							{	// 局
								reportdata rd_del = Findreportdata(_trunks, no);
								if (rd_del == null)
								{
									rd_del = new reportdata() { _no = no, _kind = "DEL" };
									rd_del.SetDate(ma.Groups[1].Value, ma.Groups[2].Value);
									_trunks.Add(rd_del);
								}
								else
								{
									// A pending CHG becomes a DEL with a fresh record. The old
									// record's items are dropped, so changed fields are not
									// printed for a deleted number.
									if ("CHG".Equals(rd_del._kind))
									{	// 変更を削除に上書き
										_trunks.Remove(rd_del);
										rd_del = new reportdata() { _no = no, _kind = "DEL" };
										rd_del.SetDate(ma.Groups[1].Value, ma.Groups[2].Value);
										_trunks.Add(rd_del);
									}
									else
									{	// 加入・変更に対して削除では、相殺であとかたもなくなる。もともとの機能と同じ
										// Any other existing entry is removed outright, so an add
										// followed by a delete within the range leaves no trace in
										// the report.
										_trunks.Remove(rd_del);
									}
								}
							}
							else
							{	// 局線
								reportdata rd_del = Findreportdata(_stns, no);
								if (rd_del == null)
								{
									rd_del = new reportdata() { _no = no, _kind = "DEL" };
									rd_del.SetDate(ma.Groups[1].Value, ma.Groups[2].Value);
									_stns.Add(rd_del);
								}
								else
								{
									// The station side also turns a CHG into a DEL. An earlier DEL
									// for the same number is left as it is, keeping its original
									// date.
									if ("CHG".Equals(rd_del._kind))
									{	// 変更を削除に上書き
										_stns.Remove(rd_del);
										rd_del = new reportdata() { _no = no, _kind = "DEL" };
										rd_del.SetDate(ma.Groups[1].Value, ma.Groups[2].Value);
										_stns.Add(rd_del);
									}
									else if("DEL".Equals(rd_del._kind))
									{	// 削除に対する、削除
									}
									else
									{	// 加入・変更に対して削除では、相殺であとかたもなくなる。もともとの機能と同じ
										_stns.Remove(rd_del);
									}
								}
							}
						}

						// Field 5 is the number being added. A null from GetNumber ends the case,
						// so nothing is added.
						no = GetNumber(ma.Groups[5].Value);
						if (no == null) { break; }

						// 加入->加入は起こりえない
						if (ma.Groups[5].Value.Substring(0, 1).Equals("D"))
						{	// 局
							reportdata rd_add = Findreportdata(_trunks, no);
							if (rd_add == null)
							{
								rd_add = new reportdata() { _no = no, _kind = "ADD" };
								rd_add.SetDate(ma.Groups[1].Value, ma.Groups[2].Value);
								_trunks.Add(rd_add);
							}
							else
							{
								// A DEL followed by an add becomes a CHG with a new date and no
								// items. FindAllreportdata_kind leaves CHG records without items
								// out of the report, so the pair does not appear unless a later
								// setting line adds an item. An existing ADD or CHG is left
								// untouched.
								if ("DEL".Equals(rd_add._kind))
								{	// 削除を変更に変更
									_trunks.Remove(rd_add);
									rd_add = new reportdata() { _no = no, _kind = "CHG" };
									rd_add.SetDate(ma.Groups[1].Value, ma.Groups[2].Value);
									_trunks.Add(rd_add);
								}
							}
						}
						else
						{	// 局線
							reportdata rd_add = Findreportdata(_stns, no);
							if (rd_add == null)
							{
								rd_add = new reportdata() { _no = no, _kind = "ADD" };
								rd_add.SetDate(ma.Groups[1].Value, ma.Groups[2].Value);
								_stns.Add(rd_add);
							}
							else
							{
								if ("DEL".Equals(rd_add._kind))
								{	// 削除を変更に変更
									_stns.Remove(rd_add);
									rd_add = new reportdata() { _no = no, _kind = "CHG" };
									rd_add.SetDate(ma.Groups[1].Value, ma.Groups[2].Value);
									_stns.Add(rd_add);
								}
							}
						}
						break;
					// -------------------------
					// 変更
					// -------------------------
					case "770":	// 名称表示
					case "771":	// 名称表示
						{
							// モジュール間
							string key = "ATCMD770," + ma.Groups[4].Value;
							// 770 and 771 share one orgvalues key, so the baseline is the old
							// value from whichever of the two appears first for this station.
							if (!orgvalues.ContainsKey(key))
							{
								orgvalues.Add(key, ma.Groups[6].Value);
							}

							// Find or create the station record. A setting line on an unknown
							// number creates a CHG record dated by this line. A later line reuses
							// the record and keeps the first date.
							reportdata rd_chg = Findreportdata(_stns, ma.Groups[4].Value);
							if (rd_chg == null)
							{
								rd_chg = new reportdata() { _no = ma.Groups[4].Value, _kind = "CHG" };
								rd_chg.SetDate(ma.Groups[1].Value, ma.Groups[2].Value);
								_stns.Add(rd_chg);
							}
							// A setting on a number already marked DEL is only logged; processing
							// continues and the value is still attached.
							if ("DEL".Equals(rd_chg._kind))
							{
								NORREVO.LogDiagnosing.Log("MaintenanceReport.dll", "Unmatch Exception cm:{0} fd:{1}", ma.Groups[3].Value, ma.Groups[4].Value);
							}
							// Removing first lets the Add below run without a duplicate-key
							// exception, so the latest value wins.
							if (rd_chg.items.ContainsKey("namedisplayhan"))
							{
								rd_chg.items.Remove("namedisplayhan");
							}
							string vl;
							// 770 values go through SV8300Encoding built with "no" before storing;
							// 771 values are stored as they come.
							if ("770".Equals(ma.Groups[3].Value))
							{
								NORREVO.Common.SV8300Encoding enc = new NORREVO.Common.SV8300Encoding("no");
								vl = enc.GetString(ma.Groups[5].Value);
							}
							else
							{
								vl = ma.Groups[5].Value;
							}

							// Only for CHG records: if the value is back to the baseline (or is
							// CCC while the baseline is NONE), the field stays removed. For
							// example, baseline "X", then "Y", then "X" leaves no namedisplayhan
							// item.
							if ("CHG".Equals(rd_chg._kind) && isSameNewOld(orgvalues[key], vl))
							{
								continue;
							}
							rd_chg.items.Add("namedisplayhan", vl);
						}
						break;
					case "774":	// 名称表示
					case "775":	// 名称表示
						{
							// モジュール間
							string key = "ATCMD774," + ma.Groups[4].Value;
							// Same pattern as 770/771, but under the key namedisplayzen. Here 775
							// is decoded with SV8300Encoding built with "ru", and 774 is stored
							// raw.
							if (!orgvalues.ContainsKey(key))
							{
								orgvalues.Add(key, ma.Groups[6].Value);
							}

							reportdata rd_chg = Findreportdata(_stns, ma.Groups[4].Value);
							if (rd_chg == null)
							{
								rd_chg = new reportdata() { _no = ma.Groups[4].Value, _kind = "CHG" };
								rd_chg.SetDate(ma.Groups[1].Value, ma.Groups[2].Value);
								_stns.Add(rd_chg);
							}
							if ("DEL".Equals(rd_chg._kind))
							{
								NORREVO.LogDiagnosing.Log("MaintenanceReport.dll", "Unmatch Exception cm:{0} fd:{1}", ma.Groups[3].Value, ma.Groups[4].Value);
							}
							if (rd_chg.items.ContainsKey("namedisplayzen"))
							{
								rd_chg.items.Remove("namedisplayzen");
							}
							string vl;
							if ("775".Equals(ma.Groups[3].Value))
							{
								NORREVO.Common.SV8300Encoding enc = new NORREVO.Common.SV8300Encoding("ru");
								vl = enc.GetString(ma.Groups[5].Value);
							}
							else
							{
								vl = ma.Groups[5].Value;
							}

							if ("CHG".Equals(rd_chg._kind) && isSameNewOld(orgvalues[key], vl))
							{
								continue;
							}
							rd_chg.items.Add("namedisplayzen", vl);
						}
						break;
					case "73":	// 45mse速度
						{
							// モジュール間
							string key = "ATCMD73," + ma.Groups[4].Value;
							if (!orgvalues.ContainsKey(key))
							{
								orgvalues.Add(key, ma.Groups[6].Value);
							}

							reportdata rd_chg = Findreportdata(_stns, ma.Groups[4].Value);
							if (rd_chg == null)
							{
								rd_chg = new reportdata() { _no = ma.Groups[4].Value, _kind = "CHG" };
								rd_chg.SetDate(ma.Groups[1].Value, ma.Groups[2].Value);
								_stns.Add(rd_chg);
							}
							if ("DEL".Equals(rd_chg._kind))
							{
								NORREVO.LogDiagnosing.Log("MaintenanceReport.dll", "Unmatch Exception cm:73 fd:{0}", ma.Groups[4].Value);
							}
							if (rd_chg.items.ContainsKey("speedblockno"))
							{
								rd_chg.items.Remove("speedblockno");
							}
							if (rd_chg.items.ContainsKey("speedblockcnt"))
							{
								rd_chg.items.Remove("speedblockcnt");
							}

							if ("CHG".Equals(rd_chg._kind) && isSameNewOld(orgvalues[key], ma.Groups[5].Value))
							{
								continue;
							}
							// For anything other than CCC, the first four characters are the block
							// number. Characters at index 5–6 are parsed as an integer and given a
							// trailing zero; for example "07" gives "70" and "12" gives "120". A
							// value shorter than seven characters throws and fails the whole run.
							rd_chg.items.Add("speedblockno", "CCC".Equals(ma.Groups[5].Value) ? "CCC" : ma.Groups[5].Value.Substring(0, 4));
							rd_chg.items.Add("speedblockcnt", "CCC".Equals(ma.Groups[5].Value) ? "CCC" : System.Convert.ToInt32(ma.Groups[5].Value.Substring(5, 2)).ToString() + "0");
						}
						break;
					case "94":	// 1端末通話
						{
							// モジュール間
							string key = "ATCMD94," + ma.Groups[4].Value;
							if (!orgvalues.ContainsKey(key))
							{
								orgvalues.Add(key, ma.Groups[6].Value);
							}

							reportdata rd_chg = Findreportdata(_stns, ma.Groups[4].Value);
							if (rd_chg == null)
							{
								rd_chg = new reportdata() { _no = ma.Groups[4].Value, _kind = "CHG" };
								rd_chg.SetDate(ma.Groups[1].Value, ma.Groups[2].Value);
								_stns.Add(rd_chg);
							}
							if ("DEL".Equals(rd_chg._kind))
							{
								NORREVO.LogDiagnosing.Log("MaintenanceReport.dll", "Unmatch Exception cm:94 fd:{0}", ma.Groups[4].Value);
							}
							if (rd_chg.items.ContainsKey("oneblockno"))
							{
								rd_chg.items.Remove("oneblockno");
							}
							if (rd_chg.items.ContainsKey("oneblockcnt"))
							{
								rd_chg.items.Remove("oneblockcnt");
							}

							if ("CHG".Equals(rd_chg._kind) && isSameNewOld(orgvalues[key], ma.Groups[5].Value))
							{
								continue;
							}
							rd_chg.items.Add("oneblockno", "CCC".Equals(ma.Groups[5].Value) ? "CCC" : ma.Groups[5].Value.Substring(0, 4));
							rd_chg.items.Add("oneblockcnt", "CCC".Equals(ma.Groups[5].Value) ? "CCC" : System.Convert.ToInt32(ma.Groups[5].Value.Substring(5, 2)).ToString() + "0");
						}
						break;
					case "9000":	// 混合動作＆行数
						{
							// モジュール間
							string key = "ATCMD9000," + ma.Groups[4].Value;
							if (!orgvalues.ContainsKey(key))
							{
								orgvalues.Add(key, ma.Groups[6].Value);
							}

							// 抽出
							string[] lists = ma.Groups[4].Value.Split(',');
							// Field 4 holds "station,sub"; for example "2001,3" gives station
							// record 2001 and item key "9000,3". The station report later prints
							// the part after "9000,", here "3".
							reportdata rd_chg = Findreportdata(_stns, lists[0].ToString());
							if (rd_chg == null)
							{
								rd_chg = new reportdata() { _no = lists[0].ToString(), _kind = "CHG" };
								rd_chg.SetDate(ma.Groups[1].Value, ma.Groups[2].Value);
								_stns.Add(rd_chg);
							}
							if ("DEL".Equals(rd_chg._kind))
							{
								NORREVO.LogDiagnosing.Log("MaintenanceReport.dll", "Unmatch Exception cm:9000 fd:{0}", ma.Groups[4].Value);
							}

							string dickey = "9000," + lists[1].ToString();
							if (rd_chg.items.ContainsKey(dickey))
							{
								rd_chg.items.Remove(dickey);
							}

							if ("CHG".Equals(rd_chg._kind) && isSameNewOld(orgvalues[key], ma.Groups[5].Value))
							{
								continue;
							}
							rd_chg.items.Add(dickey, ma.Groups[5].Value);
						}
						break;
					case "3000":	// ポーズ時間
						{
							// Unlike the neighbouring cases, 3000 keeps no baseline and runs no
							// revert check, so the latest value is always stored.
							reportdata rd_chg = Findreportdata(_trunks, ma.Groups[4].Value);
							if (rd_chg == null)
							{
								rd_chg = new reportdata() { _no = ma.Groups[4].Value, _kind = "CHG" };
								rd_chg.SetDate(ma.Groups[1].Value, ma.Groups[2].Value);
								_trunks.Add(rd_chg);
							}
							if ("DEL".Equals(rd_chg._kind))
							{
								NORREVO.LogDiagnosing.Log("MaintenanceReport.dll", "Unmatch Exception cm:3000 fd:{0}", ma.Groups[4].Value);
							}
							if (rd_chg.items.ContainsKey("3000"))
							{
								rd_chg.items.Remove("3000");
							}
							rd_chg.items.Add("3000", ma.Groups[5].Value);
						}
						break;
					case "3002":	// ダイヤルイン接続先　優先接続先
						{
							// モジュール間
							string key = "ATCMD3002," + ma.Groups[4].Value;
							if (!orgvalues.ContainsKey(key))
							{
								orgvalues.Add(key, ma.Groups[6].Value);
							}

							reportdata rd_chg = Findreportdata(_trunks, ma.Groups[4].Value);
							if (rd_chg == null)
							{
								rd_chg = new reportdata() { _no = ma.Groups[4].Value, _kind = "CHG" };
								rd_chg.SetDate(ma.Groups[1].Value, ma.Groups[2].Value);
								_trunks.Add(rd_chg);
							}
							if ("DEL".Equals(rd_chg._kind))
							{
								NORREVO.LogDiagnosing.Log("MaintenanceReport.dll", "Unmatch Exception cm:3002 fd:{0}", ma.Groups[4].Value);
							}
							if (rd_chg.items.ContainsKey("3002"))
							{
								rd_chg.items.Remove("3002");
							}

							if ("CHG".Equals(rd_chg._kind) && isSameNewOld(orgvalues[key], ma.Groups[5].Value, "31"))
							{
								continue;
							}
							if ("CCC".Equals(ma.Groups[5].Value))
							{
								rd_chg.items.Add("3002", "31");
							}
							else
							{
								rd_chg.items.Add("3002", ma.Groups[5].Value);
							}
						}
						break;
					case "3003":	// ダイヤルイン接続先　通常先
						{
							// モジュール間
							string key = "ATCMD3003," + ma.Groups[4].Value;
							if (!orgvalues.ContainsKey(key))
							{
								orgvalues.Add(key, ma.Groups[6].Value);
							}

							reportdata rd_chg = Findreportdata(_trunks, ma.Groups[4].Value);
							if (rd_chg == null)
							{
								rd_chg = new reportdata() { _no = ma.Groups[4].Value, _kind = "CHG" };
								rd_chg.SetDate(ma.Groups[1].Value, ma.Groups[2].Value);
								_trunks.Add(rd_chg);
							}
							if ("DEL".Equals(rd_chg._kind))
							{
								NORREVO.LogDiagnosing.Log("MaintenanceReport.dll", "Unmatch Exception cm:3003 fd:{0}", ma.Groups[4].Value);
							}
							if (rd_chg.items.ContainsKey("3003"))
							{
								rd_chg.items.Remove("3003");
							}

							if ("CHG".Equals(rd_chg._kind) && isSameNewOld(orgvalues[key], ma.Groups[5].Value, "31"))
							{
								continue;
							}
							if ("CCC".Equals(ma.Groups[5].Value))
							{
								rd_chg.items.Add("3003", "31");
							}
							else
							{
								rd_chg.items.Add("3003", ma.Groups[5].Value);
							}
						}
						break;
					case "3040":	// フレキシブルダイヤルイン接続先　優先接続先
						{
							// モジュール間
							string key = "ATCMD3040," + ma.Groups[4].Value;
							if (!orgvalues.ContainsKey(key))
							{
								orgvalues.Add(key, ma.Groups[6].Value);
							}

							reportdata rd_chg = Findreportdata(_trunks, ma.Groups[4].Value);
							if (rd_chg == null)
							{
								rd_chg = new reportdata() { _no = ma.Groups[4].Value, _kind = "CHG" };
								rd_chg.SetDate(ma.Groups[1].Value, ma.Groups[2].Value);
								_trunks.Add(rd_chg);
							}
							if ("DEL".Equals(rd_chg._kind))
							{
								NORREVO.LogDiagnosing.Log("MaintenanceReport.dll", "Unmatch Exception cm:3040 fd:{0}", ma.Groups[4].Value);
							}
							if (rd_chg.items.ContainsKey("3040"))
							{
								rd_chg.items.Remove("3040");
							}

							if ("CHG".Equals(rd_chg._kind) && isSameNewOld(orgvalues[key], ma.Groups[5].Value, "31"))
							{
								continue;
							}
							if ("CCC".Equals(ma.Groups[5].Value))
							{
								rd_chg.items.Add("3040", "31");
							}
							else
							{
								rd_chg.items.Add("3040", ma.Groups[5].Value);
							}
						}
						break;
					case "3041":	// フレキシブルダイヤルイン接続先　通常先
						{
							// モジュール間
							string key = "ATCMD3041," + ma.Groups[4].Value;
							if (!orgvalues.ContainsKey(key))
							{
								orgvalues.Add(key, ma.Groups[6].Value);
							}

							reportdata rd_chg = Findreportdata(_trunks, ma.Groups[4].Value);
							if (rd_chg == null)
							{
								rd_chg = new reportdata() { _no = ma.Groups[4].Value, _kind = "CHG" };
								rd_chg.SetDate(ma.Groups[1].Value, ma.Groups[2].Value);
								_trunks.Add(rd_chg);
							}
							if ("DEL".Equals(rd_chg._kind))
							{
								NORREVO.LogDiagnosing.Log("MaintenanceReport.dll", "Unmatch Exception cm:3041 fd:{0}", ma.Groups[4].Value);
							}
							if (rd_chg.items.ContainsKey("3041"))
							{
								rd_chg.items.Remove("3041");
							}

							if ("CHG".Equals(rd_chg._kind) && isSameNewOld(orgvalues[key], ma.Groups[5].Value, "31"))
							{
								continue;
							}
							if ("CCC".Equals(ma.Groups[5].Value))
							{
								rd_chg.items.Add("3041", "31");
							}
							else
							{
								rd_chg.items.Add("3041", ma.Groups[5].Value);
							}
						}
						break;
					case "35000":	// 発信ルート
						{
							// モジュール間
							string key = "ATCMD35000," + ma.Groups[4].Value;
							if (!orgvalues.ContainsKey(key))
							{
								orgvalues.Add(key, ma.Groups[6].Value);
							}

							// 35000 records go into _trunkroutes, keyed by field 4, with the same
							// baseline check as the name settings. The DEL check is not made here.
							reportdata rd_chg = Findreportdata(_trunkroutes, ma.Groups[4].Value);
							if (rd_chg == null)
							{
								rd_chg = new reportdata() { _no = ma.Groups[4].Value, _kind = "CHG" };
								rd_chg.SetDate(ma.Groups[1].Value, ma.Groups[2].Value);
								_trunkroutes.Add(rd_chg);
							}
							if (rd_chg.items.ContainsKey("35000"))
							{
								rd_chg.items.Remove("35000");
							}

							if ("CHG".Equals(rd_chg._kind) && isSameNewOld(orgvalues[key], ma.Groups[5].Value))
							{
								continue;
							}
							rd_chg.items.Add("35000", ma.Groups[5].Value);
						}
						break;
					// Lines with any other command, including lines that did not match the
					// pattern, are ignored.
					default:
						break;
				}
			}
		}


		/// <summary>
		/// 比較
		/// </summary>
		/// <param name="orgstr"></param>
		/// <param name="newstr"></param>
		/// <returns></returns>
		private bool isSameNewOld(string orgstr, string newstr)
		{
			// Uses "NONE" as the baseline that a CCC value counts as equal to.
			return this.isSameNewOld(orgstr, newstr, "NONE");
		}
		private bool isSameNewOld(string orgstr, string newstr, string none)
		{
			// True when the new value equals the baseline, or when it is CCC and the baseline
			// equals `none`. For example ("NONE","CCC") is true, ("31","CCC") is true only in the
			// three-argument form with "31", and ("5","6") is false.
			return (newstr.Equals(orgstr) || ("CCC".Equals(newstr) && none.Equals(orgstr)));
		}

		/// <summary>
		/// Nets all lines of one dial-in command down to one record per number. It compares the old
		/// value on that number's first line with the new value on its last line, sets the kind,
		/// and stores the new value under blockno0 (7600) or blockno1 (otherwise).
		/// </summary>
		private void PickoutDataDin(List<reportdata> lrd, string cmd)
		{
			string kind = "7600".Equals(cmd) ? "blockno0" : "blockno1";

			// A null result means there is nothing for this command, and the list is left as it
			// was.
			List<string> lhistory = _history.FindAll(cmd);
			if (lhistory != null)
			{
				List<string> lfd = new List<string>();

				foreach (string str in lhistory)
				{
					// ex_history
					Regex r = new Regex(@"(.+?)\t(.+?)\t(.+?)\t(.+?)\t(.+?)\t(.+?)\t(.+?|\t)$", RegexOptions.IgnoreCase);
					Match ma = r.Match(str);

					// Collects the distinct numbers in order of first appearance.
					if (!lfd.Contains(ma.Groups[4].Value))
					{
						lfd.Add(ma.Groups[4].Value);
					}
				}

				foreach (string no in lfd)
				{
					// Reuses a record made by the other command's pass, so 7600 and 7690 for the
					// same number share one record.
					reportdata rd = Findreportdata(lrd, no);
					if (rd == null)
					{
						rd = new reportdata() { _no = no };
						lrd.Add(rd);
					}

					// Each number rescans the whole list for its first and last lines, so the cost
					// grows with numbers times lines.
					string top = lhistory.Find( s=>
						{
							Regex r = new Regex(@"(.+?)\t(.+?)\t(.+?)\t(.+?)\t(.+?)\t(.+?)\t(.+?|\t)$", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
							Match ma = r.Match(s);
							return no.Equals(ma.Groups[4].Value);
						} );
					string last = lhistory.FindLast( s=>
						{
							Regex r = new Regex(@"(.+?)\t(.+?)\t(.+?)\t(.+?)\t(.+?)\t(.+?)\t(.+?|\t)$", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
							Match ma = r.Match(s);
							return no.Equals(ma.Groups[4].Value);
						} );

					Regex rtop = new Regex(@"(.+?)\t(.+?)\t(.+?)\t(.+?)\t(.+?)\t(.+?)\t(.+?|\t)$", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
					Match matop = rtop.Match(top);
					string nonevalue = matop.Groups[6].Value;

					Regex rlast = new Regex(@"(.+?)\t(.+?)\t(.+?)\t(.+?)\t(.+?)\t(.+?)\t(.+?|\t)$", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
					Match malast = rlast.Match(last);

					string vallast = malast.Groups[5].Value;
					// First old NONE with last new not CCC gives ADD; old set with new CCC gives
					// DEL. Both NONE and CCC means the number came and went inside the range.
					// Anything else is CHG.
					if ("NONE".Equals(nonevalue) && !"CCC".Equals(vallast))
					{
						rd._kind = "ADD";
						rd.items.Add(kind, vallast);
					}
					else if (!"NONE".Equals(nonevalue) && "CCC".Equals(vallast))
					{
						rd._kind = "DEL";
					}
					else if("NONE".Equals(nonevalue) || "CCC".Equals(vallast))
					{
						// Skipped without setting a kind or date. The record added above stays in
						// the list with whatever kind it already had.
						continue;
					}
					else
					{
						rd._kind = "CHG";
						rd.items.Add(kind, vallast);
					}

					// The date comes from the last line for this number, not the first.
					rd.SetDate(malast.Groups[1].Value, malast.Groups[2].Value);
				}
			}
		}

		/// <summary>
		/// Keeps, for each block number, the value from its last line for this command. The value
		/// is stored under the command code, so successive commands add separate items to the same
		/// block record.
		/// </summary>
		private void PickoutDataDinBlock(List<reportdata> lrd, string cmd)
		{
			List<string> lhistory = _history.FindAll(cmd);
			if (lhistory != null)
			{
				List<string> lfd = new List<string>();

				foreach (string str in lhistory)
				{
					// ex_history
					Regex r = new Regex(@"(.+?)\t(.+?)\t(.+?)\t(.+?)\t(.+?)\t(.+?)\t(.+?|\t)$", RegexOptions.IgnoreCase);
					Match ma = r.Match(str);

					if (!lfd.Contains(ma.Groups[4].Value))
					{
						lfd.Add(ma.Groups[4].Value);
					}
				}

				foreach (string no in lfd)
				{
					reportdata rd = Findreportdata(lrd, no);
					if (rd == null)
					{
						// New block records start as CHG; blocks have no add or delete handling.
						rd = new reportdata() { _kind = "CHG", _no = no };
						lrd.Add(rd);
					}

					string last = lhistory.FindLast(s =>
						{
							Regex r = new Regex(@"(.+?)\t(.+?)\t(.+?)\t(.+?)\t(.+?)\t(.+?)\t(.+?|\t)$", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
							Match ma = r.Match(s);
							return no.Equals(ma.Groups[4].Value);
						});

					Regex rlast = new Regex(@"(.+?)\t(.+?)\t(.+?)\t(.+?)\t(.+?)\t(.+?)\t(.+?|\t)$", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
					Match malast = rlast.Match(last);

					rd.SetDate(malast.Groups[1].Value, malast.Groups[2].Value);

					// Replaces a value stored earlier, so Add cannot hit a duplicate key.
					if (rd.items.ContainsKey(malast.Groups[3].Value))
					{	// データ変更のはずなので
						rd.items.Remove(malast.Groups[3].Value);
					}

					rd.items.Add(malast.Groups[3].Value, malast.Groups[5].Value);
				}
			}
		}

		/// <summary>
		/// Brings in dial-in numbers from the option info that point at a block changed in this
		/// range. It creates them as CHG records, or fills in the missing block pointer on an
		/// existing one, so that section h3 can show the block's new contents.
		/// </summary>
		private void PickoutDataDinAdjust(string path, List<string> lhwkc)
		{
			Optioninfo oi = new Optioninfo();
			// If the option info cannot be read, no adjustment is made and the history-derived
			// records stand as they are.
			bool ret = oi.ReadOptioninfofile(path, lhwkc);

			if (ret)
			{
				foreach (reportdata rd_block in _pbxdialinblocks)
				{	// ダイヤルインブロックの中で
					// Option lines for 7600 or 7690 whose target field equals this block's number.
					List<string> lhistory = oi.FindAllFD(new string[] { "7600", "7690" }, rd_block._no);
					foreach (string str in lhistory)
					{	// これを指定しているオプションを見つける
						// Option lines have six fields rather than seven; field 3 is the command
						// and field 4 the dial-in number.
						Regex r = new Regex(@"(.+?)\t(.+?)\t(.+?)\t(.+?)\t(.+?)\t(.+?|\t)$", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
						Match ma = r.Match(str);
						string kind = "7600".Equals(ma.Groups[3].Value) ? "blockno0" : "blockno1";

						// オプヒスでリストに入っているなら（加入・削除・変更・中途経過すべて）、試システムヒストでどうなっていても、どうでもよろしい。詳細出力優先
						reportdata rd = Findreportdata(_pbxdialins, ma.Groups[4].Value);
						// A dial-in with no record gets a new CHG record pointing at this block
						// and dated like the block.
						if (rd == null)
						{
							// オプヒスにも、システムヒスにもなく、詳細出力にもない。新規に追加する。
							reportdata nerd = new reportdata() { _no = ma.Groups[4].Value, _kind = "CHG" };
							nerd.items.Add(kind, rd_block._no);
							nerd.SetDate(rd_block.GetDate());
							_pbxdialins.Add(nerd);
						}
						else
						{	// システムヒスにはなく詳細出力にある状態。これを出さないわけにはいかない。ブロック番号部分を同期してあげる
							// An existing record keeps its own pointer when it has one. Only a
							// missing blockno0/blockno1 is filled in, and then the block's date is
							// used.
							if (!rd.items.ContainsKey(kind))
							{
								rd.items.Add(kind, rd_block._no);
								rd.SetDate(rd_block.GetDate());
							}
						}
					}
				}
			}

		}

		/// <summary>
		/// Keeps only the last 740 line per key, then stores its value under "740" on the shared
		/// station-speed record, creating the record as CHG if needed.
		/// </summary>
		private void PickoutDataStationSpeed_740()
		{
			List<string> lhistory = _history.FindAll(new string[] { "740" });
			if (lhistory != null)
			{
				Dictionary<string, string> values = new Dictionary<string, string>();

				foreach (string str in lhistory)
				{
					// ex_history
					Regex r = new Regex(@"(.+?)\t(.+?)\t(.+?)\t(.+?)\t(.+?)\t(.+?)\t(.+?|\t)$", RegexOptions.IgnoreCase);
					Match ma = r.Match(str);
					// Overwriting the entry means that the last line for each key wins.
					if (!values.ContainsKey(ma.Groups[4].Value))
					{
						values.Add(ma.Groups[4].Value, str);
					}
					else
					{
						values[ma.Groups[4].Value] = str;
					}
				}

				// ---
				foreach (string fd in values.Keys)
				{
					reportdata rd = Findreportdata(_stationspeeds, fd);
					if (rd == null)
					{
						rd = new reportdata() { _kind = "CHG", _no = fd };
						_stationspeeds.Add(rd);
					}

					// ex_history
					Regex r = new Regex(@"(.+?)\t(.+?)\t(.+?)\t(.+?)\t(.+?)\t(.+?)\t(.+?|\t)$", RegexOptions.IgnoreCase);
					Match ma = r.Match(values[fd]);
					// The date is taken from this key's last 740 line and may be overwritten by
					// the 742/743 steps that run afterwards.
					rd.SetDate(ma.Groups[1].Value, ma.Groups[2].Value);
					if (rd.items.ContainsKey("740"))
					{
						rd.items.Remove("740");
					}
					rd.items.Add("740", ma.Groups[5].Value);
				}
			}
		}

		/// <summary>
		/// 741 and 742 share one last-line-wins slot per key, so whichever came later supplies the
		/// "742" item. A 741 value is decoded with SV8300Encoding built with "no".
		/// </summary>
		private void PickoutDataStationSpeed_742()
		{
			List<string> lhistory = _history.FindAll(new string[] { "741", "742" });
			if (lhistory != null)
			{
				Dictionary<string, string> values = new Dictionary<string, string>();

				foreach (string str in lhistory)
				{
					// ex_history
					Regex r = new Regex(@"(.+?)\t(.+?)\t(.+?)\t(.+?)\t(.+?)\t(.+?)\t(.+?|\t)$", RegexOptions.IgnoreCase);
					Match ma = r.Match(str);
					if (!values.ContainsKey(ma.Groups[4].Value))
					{
						values.Add(ma.Groups[4].Value, str);
					}
					else
					{
						values[ma.Groups[4].Value] = str;
					}
				}

				// ---
				foreach (string fd in values.Keys)
				{
					reportdata rd = Findreportdata(_stationspeeds, fd);
					if (rd == null)
					{
						rd = new reportdata() { _kind = "CHG", _no = fd };
						_stationspeeds.Add(rd);
					}

					// ex_history
					Regex r = new Regex(@"(.+?)\t(.+?)\t(.+?)\t(.+?)\t(.+?)\t(.+?)\t(.+?|\t)$", RegexOptions.IgnoreCase);
					Match ma = r.Match(values[fd]);
					rd.SetDate(ma.Groups[1].Value, ma.Groups[2].Value);
					if (rd.items.ContainsKey("742"))
					{
						rd.items.Remove("742");
					}
					// Both commands store under "742", so the printer reads a single field.
					if ("741".Equals(ma.Groups[3].Value))
					{
						NORREVO.Common.SV8300Encoding enc = new NORREVO.Common.SV8300Encoding("no");
						rd.items.Add("742", enc.GetString(ma.Groups[5].Value));
					}
					else
					{
						rd.items.Add("742", ma.Groups[5].Value);
					}
				}
			}
		}

		/// <summary>
		/// Same as the 742 step for 743/744: the result goes under "743", and a 744 value is
		/// decoded with SV8300Encoding built with "ru".
		/// </summary>
		private void PickoutDataStationSpeed_743()
		{
			List<string> lhistory = _history.FindAll(new string[] { "743", "744" });
			if (lhistory != null)
			{
				Dictionary<string, string> values = new Dictionary<string, string>();

				foreach (string str in lhistory)
				{
					// ex_history
					Regex r = new Regex(@"(.+?)\t(.+?)\t(.+?)\t(.+?)\t(.+?)\t(.+?)\t(.+?|\t)$", RegexOptions.IgnoreCase);
					Match ma = r.Match(str);
					if (!values.ContainsKey(ma.Groups[4].Value))
					{
						values.Add(ma.Groups[4].Value, str);
					}
					else
					{
						values[ma.Groups[4].Value] = str;
					}
				}

				// ---
				foreach (string fd in values.Keys)
				{
					reportdata rd = Findreportdata(_stationspeeds, fd);
					if (rd == null)
					{
						rd = new reportdata() { _kind = "CHG", _no = fd };
						_stationspeeds.Add(rd);
					}

					// ex_history
					Regex r = new Regex(@"(.+?)\t(.+?)\t(.+?)\t(.+?)\t(.+?)\t(.+?)\t(.+?|\t)$", RegexOptions.IgnoreCase);
					Match ma = r.Match(values[fd]);
					rd.SetDate(ma.Groups[1].Value, ma.Groups[2].Value);
					// Only lines whose command is 743 or 744 set the item; the record and its date
					// are updated either way.
					if ("743".Equals(ma.Groups[3].Value) || "744".Equals(ma.Groups[3].Value))
					{
						if (rd.items.ContainsKey("743"))
						{
							rd.items.Remove("743");
						}
						if ("744".Equals(ma.Groups[3].Value))
						{
							NORREVO.Common.SV8300Encoding enc = new NORREVO.Common.SV8300Encoding("ru");
							rd.items.Add("743", enc.GetString(ma.Groups[5].Value));
						}
						else
						{
							rd.items.Add("743", ma.Groups[5].Value);
						}
					}
				}
			}
		}

		/// <summary>
		/// System-speed counterpart of the 740 step. It keeps the last 720 line per key under "720"
		/// in _systemspeeds.
		/// </summary>
		private void PickoutDataSystemSpeed_720()
		{
			List<string> lhistory = _history.FindAll(new string[] { "720" });
			if (lhistory != null)
			{
				Dictionary<string, string> values = new Dictionary<string, string>();

				foreach (string str in lhistory)
				{
					// ex_history
					Regex r = new Regex(@"(.+?)\t(.+?)\t(.+?)\t(.+?)\t(.+?)\t(.+?)\t(.+?|\t)$", RegexOptions.IgnoreCase);
					Match ma = r.Match(str);
					if (!values.ContainsKey(ma.Groups[4].Value))
					{
						values.Add(ma.Groups[4].Value, str);
					}
					else
					{
						values[ma.Groups[4].Value] = str;
					}
				}

				// ---
				foreach (string fd in values.Keys)
				{
					reportdata rd = Findreportdata(_systemspeeds, fd);
					if (rd == null)
					{
						rd = new reportdata() { _kind = "CHG", _no = fd };
						_systemspeeds.Add(rd);
					}

					// ex_history
					Regex r = new Regex(@"(.+?)\t(.+?)\t(.+?)\t(.+?)\t(.+?)\t(.+?)\t(.+?|\t)$", RegexOptions.IgnoreCase);
					Match ma = r.Match(values[fd]);
					rd.SetDate(ma.Groups[1].Value, ma.Groups[2].Value);
					if ("720".Equals(ma.Groups[3].Value))
					{
						if (rd.items.ContainsKey("720"))
						{
							rd.items.Remove("720");
						}
						rd.items.Add("720", ma.Groups[5].Value);
					}
				}
			}
		}

		/// <summary>
		/// 721 and 722 share the last-line-wins slot and are stored under "722"; 721 values are
		/// decoded with SV8300Encoding built with "no".
		/// </summary>
		private void PickoutDataSystemSpeed_722()
		{
			List<string> lhistory = _history.FindAll(new string[] { "721", "722" });
			if (lhistory != null)
			{
				Dictionary<string, string> values = new Dictionary<string, string>();

				foreach (string str in lhistory)
				{
					// ex_history
					Regex r = new Regex(@"(.+?)\t(.+?)\t(.+?)\t(.+?)\t(.+?)\t(.+?)\t(.+?|\t)$", RegexOptions.IgnoreCase);
					Match ma = r.Match(str);
					if (!values.ContainsKey(ma.Groups[4].Value))
					{
						values.Add(ma.Groups[4].Value, str);
					}
					else
					{
						values[ma.Groups[4].Value] = str;
					}
				}

				// ---
				foreach (string fd in values.Keys)
				{
					reportdata rd = Findreportdata(_systemspeeds, fd);
					if (rd == null)
					{
						rd = new reportdata() { _kind = "CHG", _no = fd };
						_systemspeeds.Add(rd);
					}

					// ex_history
					Regex r = new Regex(@"(.+?)\t(.+?)\t(.+?)\t(.+?)\t(.+?)\t(.+?)\t(.+?|\t)$", RegexOptions.IgnoreCase);
					Match ma = r.Match(values[fd]);
					rd.SetDate(ma.Groups[1].Value, ma.Groups[2].Value);
					if ("721".Equals(ma.Groups[3].Value) || "722".Equals(ma.Groups[3].Value))
					{
						if (rd.items.ContainsKey("722"))
						{
							rd.items.Remove("722");
						}
						if ("721".Equals(ma.Groups[3].Value))
						{
							NORREVO.Common.SV8300Encoding enc = new NORREVO.Common.SV8300Encoding("no");
							rd.items.Add("722", enc.GetString(ma.Groups[5].Value));
						}
						else
						{
							rd.items.Add("722", ma.Groups[5].Value);
						}
					}
				}
			}
		}

		/// <summary>
		/// 723 and 724 are stored under "723"; 724 values are decoded with SV8300Encoding built
		/// with "ru".
		/// </summary>
		private void PickoutDataSystemSpeed_723()
		{
			List<string> lhistory = _history.FindAll(new string[] { "723", "724" });
			if (lhistory != null)
			{
				Dictionary<string, string> values = new Dictionary<string, string>();

				foreach (string str in lhistory)
				{
					// ex_history
					Regex r = new Regex(@"(.+?)\t(.+?)\t(.+?)\t(.+?)\t(.+?)\t(.+?)\t(.+?|\t)$", RegexOptions.IgnoreCase);
					Match ma = r.Match(str);
					if (!values.ContainsKey(ma.Groups[4].Value))
					{
						values.Add(ma.Groups[4].Value, str);
					}
					else
					{
						values[ma.Groups[4].Value] = str;
					}
				}

				// ---
				foreach (string fd in values.Keys)
				{
					reportdata rd = Findreportdata(_systemspeeds, fd);
					if (rd == null)
					{
						rd = new reportdata() { _kind = "CHG", _no = fd };
						_systemspeeds.Add(rd);
					}

					// ex_history
					Regex r = new Regex(@"(.+?)\t(.+?)\t(.+?)\t(.+?)\t(.+?)\t(.+?)\t(.+?|\t)$", RegexOptions.IgnoreCase);
					Match ma = r.Match(values[fd]);
					rd.SetDate(ma.Groups[1].Value, ma.Groups[2].Value);
					if ("723".Equals(ma.Groups[3].Value) || "724".Equals(ma.Groups[3].Value))
					{
						if (rd.items.ContainsKey("723"))
						{
							rd.items.Remove("723");
						}
						if ("724".Equals(ma.Groups[3].Value))
						{
							NORREVO.Common.SV8300Encoding enc = new NORREVO.Common.SV8300Encoding("ru");
							rd.items.Add("723", enc.GetString(ma.Groups[5].Value));
						}
						else
						{
							rd.items.Add("723", ma.Groups[5].Value);
						}
					}
				}
			}
		}

		/// <summary>
		/// Joins the five sections in the fixed order h1 to h5. Every output line has the form
		/// section, tab, kind (a, d or c), tab, value, ending in CRLF.
		/// </summary>
		private string MakeExhistory()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Length = 0;
			sb.Append(MakeEXhistoryStation());
			sb.Append(MakeEXhistoryTrunk());
			sb.Append(MakeEXhistoryPBXDialin());
			sb.Append(MakeEXhistorySpeed());

			// 65,000行以内に納める
			TextChange tcs = new TextChange();
			// The line count comes from TextChange. A report over 65,000 lines is replaced whole,
			// not cut short.
			if (65000 < tcs.GetLineCount(sb.ToString()))
			{
				sb.Length = 0;
				// The eleven lines are exactly the count headers each section writes, all set to
				// zero, so a reader sees every section as empty.
				sb.Append("h1\ta\t0\r\n");
				sb.Append("h1\td\t0\r\n");
				sb.Append("h1\tc\t0\r\n");
				sb.Append("h2\ta\t0\r\n");
				sb.Append("h2\td\t0\r\n");
				sb.Append("h2\tc\t0\r\n");
				sb.Append("h3\ta\t0\r\n");
				sb.Append("h3\td\t0\r\n");
				sb.Append("h3\tc\t0\r\n");
				sb.Append("h4\tc\t0\r\n");
				sb.Append("h5\tc\t0\r\n");
			}

			return sb.ToString();
		}

		/// <summary>
		/// Prints station records in three groups: ADD, DEL, CHG. Each group starts with a count
		/// line. ADD and CHG then list all numbers, followed by a fixed-layout block per record.
		/// DEL prints a number and date pair per record.
		/// </summary>
		private string MakeEXhistoryStation()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Length = 0;

			// ------------------
			NORREVO.Common.PCProDictionary pcd = new NORREVO.Common.PCProDictionary();
			// This dictionary maps "sub,value" pairs from 9000 items to display text for the
			// detail lines.
			pcd.ReadDictionay("CM9000.dat");

			// --- 駅・局で使用
			List<reportdata> lrdstn_add = FindAllreportdata_kind(_stns, "ADD");
			// string.Compare sorts numbers as text, so "100" comes before "20".
			lrdstn_add.Sort(delegate(reportdata a, reportdata b)
				{
					return string.Compare(a._no, b._no);
				}
			);

			// 新規api
			sb.Append("h1\ta\t" + lrdstn_add.Count.ToString() + "\r\n");
			foreach (reportdata r in lrdstn_add)
			{
				// ChangeStationString is applied to every printed station number, with false as
				// its second argument.
				sb.Append("h1\ta\t" + NORREVO.Common.StringCheck.ChangeStationString(r._no, false) + "\r\n");
			}
			// 新規詳細
			foreach (reportdata r in lrdstn_add)
			{
				// 混合動作と行数9000あるか？
				List<string> lr = new List<string>();
				lr.Clear();
				// Picks out the 9000 sub-items. Every other item key here is at least four
				// characters long, so Substring(0, 4) does not throw.
				foreach (string key in r.items.Keys)
				{
					if ("9000".Equals(key.Substring(0, 4)))
					{
						lr.Add(key);
					}
				}

				// The detail block opens with the count of 9000 pairs, so a reader knows how many
				// extra line pairs follow the six fixed fields.
				sb.Append("h1\ta\t" + lr.Count + "\r\n");


				// 日付
				sb.Append("h1\ta\t" + NORREVO.Common.StringCheck.ChangeStationString(r._no, false) + "\r\n");
				sb.Append("h1\ta\t" + r.GetDate() + "\r\n");

				// 漢字名称
				if (r.items.ContainsKey("namedisplayhan"))
				{
					// A stored CCC prints as the M001 resource text instead of the raw value.
					if(r.items["namedisplayhan"] == "CCC"){
						sb.Append("h1\ta\t" + MAT.Application.Properties.Resources.M001 + "\r\n");
					}else{
						sb.Append("h1\ta\t" + r.items["namedisplayhan"] + "\r\n");
					}
				}
				else
				{
					// A missing field still takes one blank line, so each field stays at a fixed
					// position in the block.
					sb.Append("h1\ta\t" + "\r\n");
				}

				// 英字名称
				if (r.items.ContainsKey("namedisplayzen"))
				{
					if(r.items["namedisplayzen"] == "CCC"){
						sb.Append("h1\ta\t" + MAT.Application.Properties.Resources.M001 + "\r\n");
					}else{
						sb.Append("h1\ta\t" + r.items["namedisplayzen"] + "\r\n");
					}
				}
				else
				{
					sb.Append("h1\ta\t" + "\r\n");
				}

				// 45mse速度規定ブロック番号
				if (r.items.ContainsKey("speedblockno"))
				{
					if ("CCC".Equals(r.items["speedblockno"])){
						sb.Append("h1\ta\t" + MAT.Application.Properties.Resources.M001 + "\r\n");
					}else{
						sb.Append("h1\ta\t" + r.items["speedblockno"] + "\r\n");
					}
				}
				else
				{
					sb.Append("h1\ta\t" + "\r\n");
				}

				// 45mse速度規定ブロック番号
				if (r.items.ContainsKey("speedblockcnt"))
				{
					if ("CCC".Equals(r.items["speedblockcnt"])){
						sb.Append("h1\ta\t" + MAT.Application.Properties.Resources.M001 + "\r\n");
					}else{
						sb.Append("h1\ta\t" + r.items["speedblockcnt"] + "\r\n");
					}
				}
				else
				{
					sb.Append("h1\ta\t" + "\r\n");
				}

				// 1端末通話規定ブロック番号
				if (r.items.ContainsKey("oneblockno"))
				{
					if ("CCC".Equals(r.items["oneblockno"])){
						sb.Append("h1\ta\t" + MAT.Application.Properties.Resources.M001 + "\r\n");
					}else{
						sb.Append("h1\ta\t" + r.items["oneblockno"] + "\r\n");
					}
				}
				else
				{
					sb.Append("h1\ta\t" + "\r\n");
				}

				// 1端末通話規定ブロック番号
				if (r.items.ContainsKey("oneblockcnt"))
				{
					if ("CCC".Equals(r.items["oneblockcnt"])){
						sb.Append("h1\ta\t" + MAT.Application.Properties.Resources.M001 + "\r\n");
					}else{
						sb.Append("h1\ta\t" + r.items["oneblockcnt"] + "\r\n");
					}
				}
				else
				{
					sb.Append("h1\ta\t" + "\r\n");
				}

				// 混合動作・行
				lr.Sort();
				// Keys are sorted as text, so "9000,10" comes before "9000,2".
				foreach (string key in lr)
				{
					sb.Append("h1\ta\t" + key.Substring(5) + "\r\n");
					// Values that CheckCygnusStationString accepts are converted with
					// ChangeStationString before the lookup; other values are used as they are.
					string valuetemp = NORREVO.Common.StringCheck.CheckCygnusStationString(r.items[key]) ? NORREVO.Common.StringCheck.ChangeStationString(r.items[key], false) : r.items[key];
					// Looks up, for example, "3,2001"; a null result means no entry, and the raw
					// item value is printed instead.
					string dicstr = pcd.GetValue(key.Substring(5) + "," + valuetemp);
					if (dicstr != null)
					{
						sb.Append("h1\ta\t" + dicstr + "\r\n");
					}
					else
					{
						sb.Append("h1\ta\t" + r.items[key] + "\r\n");
					}
				}
			}

			// ------------------
			List<reportdata> lrdstn_del = FindAllreportdata_kind(_stns, "DEL");
			// The DEL group prints no separate number list. Each record gives a number line
			// directly followed by its date line.
			lrdstn_del.Sort(delegate(reportdata a, reportdata b)
				{
					return string.Compare(a._no, b._no);
				}
			);

			// 新規api
			sb.Append("h1\td\t" + lrdstn_del.Count.ToString() + "\r\n");
			foreach (reportdata r in lrdstn_del)
			{
				sb.Append("h1\td\t" + NORREVO.Common.StringCheck.ChangeStationString(r._no, false) + "\r\n");

				// 日付
				sb.Append("h1\td\t" + r.GetDate() + "\r\n");
			}

			// --- 駅・局で使用
			List<reportdata> lrdstn_chg = FindAllreportdata_kind(_stns, "CHG");
			// Only CHG records with at least one item are included, so records whose every change
			// reverted are left out.
			lrdstn_chg.Sort(delegate(reportdata a, reportdata b)
				{
					return string.Compare(a._no, b._no);
				}
			);

			// 新規api
			sb.Append("h1\tc\t" + lrdstn_chg.Count.ToString() + "\r\n");
			foreach (reportdata r in lrdstn_chg)
			{
				sb.Append("h1\tc\t" + NORREVO.Common.StringCheck.ChangeStationString(r._no, false) + "\r\n");
			}
			// 新規詳細
			foreach (reportdata r in lrdstn_chg)
			{
				// 混合動作と行数9000あるか？
				List<string> lr = new List<string>();
				lr.Clear();
				foreach (string key in r.items.Keys)
				{
					if ("9000".Equals(key.Substring(0, 4)))
					{
						lr.Add(key);
					}
				}

				sb.Append("h1\tc\t" + lr.Count + "\r\n");


				// 日付
				sb.Append("h1\tc\t" + NORREVO.Common.StringCheck.ChangeStationString(r._no, false) + "\r\n");
				sb.Append("h1\tc\t" + r.GetDate() + "\r\n");

				// 漢字名称
				if (r.items.ContainsKey("namedisplayhan"))
				{
					// Same six fixed fields as the ADD group, written as one-line conditionals
					// with the same CCC-to-M001 mapping.
					sb.Append("h1\tc\t" + ("CCC".Equals(r.items["namedisplayhan"]) ? MAT.Application.Properties.Resources.M001 : r.items["namedisplayhan"]) + "\r\n");
				}
				else
				{
					sb.Append("h1\tc\t" + "\r\n");
				}

				// 英字名称
				if (r.items.ContainsKey("namedisplayzen"))
				{
					sb.Append("h1\tc\t" + ("CCC".Equals(r.items["namedisplayzen"]) ? MAT.Application.Properties.Resources.M001 : r.items["namedisplayzen"]) + "\r\n");
				}
				else
				{
					sb.Append("h1\tc\t" + "\r\n");
				}

				// 45mse速度規定ブロック番号
				if (r.items.ContainsKey("speedblockno"))
				{
					sb.Append("h1\tc\t" + ("CCC".Equals(r.items["speedblockno"]) ? MAT.Application.Properties.Resources.M001 : r.items["speedblockno"]) + "\r\n");
				}
				else
				{
					sb.Append("h1\tc\t" + "\r\n");
				}

				// 45mse速度規定ブロック番号
				if (r.items.ContainsKey("speedblockcnt"))
				{
					sb.Append("h1\tc\t" + ("CCC".Equals(r.items["speedblockcnt"]) ? MAT.Application.Properties.Resources.M001 : r.items["speedblockcnt"]) + "\r\n");
				}
				else
				{
					sb.Append("h1\tc\t" + "\r\n");
				}

				// 1端末通話規定ブロック番号
				if (r.items.ContainsKey("oneblockno"))
				{
					sb.Append("h1\tc\t" + ("CCC".Equals(r.items["oneblockno"]) ? MAT.Application.Properties.Resources.M001 : r.items["oneblockno"]) + "\r\n");
				}
				else
				{
					sb.Append("h1\tc\t" + "\r\n");
				}

				// 1端末通話規定ブロック番号
				if (r.items.ContainsKey("oneblockcnt"))
				{
					sb.Append("h1\tc\t" + ("CCC".Equals(r.items["oneblockcnt"]) ? MAT.Application.Properties.Resources.M001 : r.items["oneblockcnt"]) + "\r\n");
				}
				else
				{
					sb.Append("h1\tc\t" + "\r\n");
				}

				// 混合動作・行
				lr.Sort();
				foreach (string key in lr)
				{
					sb.Append("h1\tc\t" + key.Substring(5) + "\r\n");
					string valuetemp = NORREVO.Common.StringCheck.CheckCygnusStationString(r.items[key]) ? NORREVO.Common.StringCheck.ChangeStationString(r.items[key], false) : r.items[key];
					string dicstr = pcd.GetValue(key.Substring(5) + "," + valuetemp);
					if (dicstr != null)
					{
						sb.Append("h1\tc\t" + dicstr + "\r\n");
					}
					else
					{
						// Unlike the ADD group, the CHG fallback also turns CCC into the M001
						// text.
						sb.Append("h1\tc\t" + ("CCC".Equals(r.items[key]) ? MAT.Application.Properties.Resources.M001 : r.items[key]) + "\r\n");
					}
				}
			}

			return sb.ToString();
		}

		/// <summary>
		/// Prints trunk records as ADD, DEL and CHG groups, the same way as the station section.
		/// Each detail block has number, date and five fields: 3000, 3002, 3003, 3040, 3041.
		/// </summary>
		private string MakeEXhistoryTrunk()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Length = 0;

			// ------------------
			NORREVO.Common.PCProDictionary pcd3002 = new NORREVO.Common.PCProDictionary();
			// All four destination fields are looked up in this CM3002 dictionary.
			pcd3002.ReadDictionay("CM3002.dat");

			NORREVO.Common.PCProDictionary pcd35000 = new NORREVO.Common.PCProDictionary();
			pcd35000.ReadDictionay("CM35000.dat");

			// --- 駅・局で使用
			List<reportdata> lrdtrunk_add = FindAllreportdata_kind(_trunks, "ADD");
			lrdtrunk_add.Sort(delegate(reportdata a, reportdata b)
				{
					return string.Compare(a._no, b._no);
				}
			);

			// 新規api
			sb.Append("h2\ta\t" + lrdtrunk_add.Count.ToString() + "\r\n");
			foreach (reportdata r in lrdtrunk_add)
			{
				// Trunk numbers are printed as stored, without ChangeStationString.
				sb.Append("h2\ta\t" + r._no + "\r\n");
			}
			// 新規詳細
			foreach (reportdata r in lrdtrunk_add)
			{
				// 局線番号
				sb.Append("h2\ta\t" + r._no + "\r\n");

				// 日付
				sb.Append("h2\ta\t" + r.GetDate() + "\r\n");

				// ポーズ時間
				if (r.items.ContainsKey("3000"))
				{
					// Only 3000 maps CCC to M001. The 3002–3041 fields never hold CCC, because
					// PickoutDataStnTrunk stores "31" in its place.
					if ("CCC".Equals(r.items["3000"]))
					{
						sb.Append("h2\ta\t" + MAT.Application.Properties.Resources.M001 + "\r\n");
					}
					else
					{
						sb.Append("h2\ta\t" + r.items["3000"] + "\r\n");
					}
				}
				else
				{
					sb.Append("h2\ta\t" + "\r\n");
				}

				// ダイヤルイン優先接続先
				if (r.items.ContainsKey("3002"))
				{
					// A value such as "31" is looked up in the dictionary; with no entry the raw
					// value is printed.
					string dicstr = pcd3002.GetValue(r.items["3002"]);
					if (dicstr != null)
					{
						sb.Append("h2\ta\t" + dicstr + "\r\n");
					}
					else
					{
						sb.Append("h2\ta\t" + r.items["3002"] + "\r\n");
					}
				}
				else
				{
					sb.Append("h2\ta\t" + "\r\n");
				}

				// ダイヤルイン固定接続先
				if (r.items.ContainsKey("3003"))
				{
					string dicstr = pcd3002.GetValue(r.items["3003"]);
					if (dicstr != null)
					{
						sb.Append("h2\ta\t" + dicstr + "\r\n");
					}
					else
					{
						sb.Append("h2\ta\t" + r.items["3003"] + "\r\n");
					}
				}
				else
				{
					sb.Append("h2\ta\t" + "\r\n");
				}

				// フレキシブルダイヤルイン優先利用先―接続
				if (r.items.ContainsKey("3040"))
				{
					string dicstr = pcd3002.GetValue(r.items["3040"]);
					if (dicstr != null)
					{
						sb.Append("h2\ta\t" + dicstr + "\r\n");
					}
					else
					{
						sb.Append("h2\ta\t" + r.items["3040"] + "\r\n");
					}
				}
				else
				{
					sb.Append("h2\ta\t" + "\r\n");
				}

				// フレキシブルダイヤルインブロック固定利用先
				if (r.items.ContainsKey("3041"))
				{
					string dicstr = pcd3002.GetValue(r.items["3041"]);
					if (dicstr != null)
					{
						sb.Append("h2\ta\t" + dicstr + "\r\n");
					}
					else
					{
						sb.Append("h2\ta\t" + r.items["3041"] + "\r\n");
					}
				}
				else
				{
					sb.Append("h2\ta\t" + "\r\n");
				}

			}

			// ------------------
			List<reportdata> lrdtrunk_del = FindAllreportdata_kind(_trunks, "DEL");
			lrdtrunk_del.Sort(delegate(reportdata a, reportdata b)
				{
					return string.Compare(a._no, b._no);
				}
			);

			// 新規api
			sb.Append("h2\td\t" + lrdtrunk_del.Count.ToString() + "\r\n");
			// Same number-then-date pairs as the station DEL group.
			foreach (reportdata r in lrdtrunk_del)
			{
				sb.Append("h2\td\t" + r._no + "\r\n");

				// 日付
				sb.Append("h2\td\t" + r.GetDate() + "\r\n");
			}

			// --- 駅・局で使用
			List<reportdata> lrdtrunk_chg = FindAllreportdata_kind(_trunks, "CHG");
			// Only CHG records with items are printed, per FindAllreportdata_kind.
			lrdtrunk_chg.Sort(delegate(reportdata a, reportdata b)
				{
					return string.Compare(a._no, b._no);
				}
			);

			// 新規api
			sb.Append("h2\tc\t" + lrdtrunk_chg.Count.ToString() + "\r\n");
			foreach (reportdata r in lrdtrunk_chg)
			{
				sb.Append("h2\tc\t" + r._no + "\r\n");
			}
			// 新規詳細
			foreach (reportdata r in lrdtrunk_chg)
			{
				// 局線番号
				sb.Append("h2\tc\t" + r._no + "\r\n");

				// 日付
				sb.Append("h2\tc\t" + r.GetDate() + "\r\n");

				// ポーズ時間
				if (r.items.ContainsKey("3000"))
				{
					if ("CCC".Equals(r.items["3000"]))
					{
						sb.Append("h2\tc\t" + MAT.Application.Properties.Resources.M001 + "\r\n");
					}else{
						sb.Append("h2\tc\t" + r.items["3000"] + "\r\n");
					}
				}
				else
				{
					sb.Append("h2\tc\t" + "\r\n");
				}

				// ダイヤルイン優先接続先
				if (r.items.ContainsKey("3002"))
				{
					string dicstr = pcd3002.GetValue(r.items["3002"]);
					if (dicstr != null)
					{
						sb.Append("h2\tc\t" + dicstr + "\r\n");
					}
					else
					{
						sb.Append("h2\tc\t" + r.items["3002"] + "\r\n");
					}
				}
				else
				{
					sb.Append("h2\tc\t" + "\r\n");
				}

				// ダイヤルイン固定接続先
				if (r.items.ContainsKey("3003"))
				{
					string dicstr = pcd3002.GetValue(r.items["3003"]);
					if (dicstr != null)
					{
						sb.Append("h2\tc\t" + dicstr + "\r\n");
					}
					else
					{
						sb.Append("h2\tc\t" + r.items["3003"] + "\r\n");
					}
				}
				else
				{
					sb.Append("h2\tc\t" + "\r\n");
				}

				// フレキシブルダイヤルイン優先利用先―接続
				if (r.items.ContainsKey("3040"))
				{
					string dicstr = pcd3002.GetValue(r.items["3040"]);
					if (dicstr != null)
					{
						sb.Append("h2\tc\t" + dicstr + "\r\n");
					}
					else
					{
						sb.Append("h2\tc\t" + r.items["3040"] + "\r\n");
					}
				}
				else
				{
					sb.Append("h2\tc\t" + "\r\n");
				}

				// フレキシブルダイヤルインブロック固定利用先
				if (r.items.ContainsKey("3041"))
				{
					string dicstr = pcd3002.GetValue(r.items["3041"]);
					if (dicstr != null)
					{
						sb.Append("h2\tc\t" + dicstr + "\r\n");
					}
					else
					{
						sb.Append("h2\tc\t" + r.items["3041"] + "\r\n");
					}
				}
				else
				{
					sb.Append("h2\tc\t" + "\r\n");
				}
			}

			return sb.ToString();
		}

		/// <summary>
		/// Prints dial-in records as ADD, DEL and CHG groups. For ADD and CHG, each record's two
		/// block pointers are followed into _pbxdialinblocks, and five lines per block are printed.
		/// The per-record size is always number, date and ten lines.
		/// </summary>
		private string MakeEXhistoryPBXDialin()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Length = 0;


			// ------------------
			NORREVO.Common.PCProDictionary pcd7601 = new NORREVO.Common.PCProDictionary();
			// Holds display text for the 7601–7604 block values.
			pcd7601.ReadDictionay("CM7601.dat");

			// --- 駅・局で使用
			List<reportdata> lrdtdin_add = FindAllreportdata_kind(_pbxdialins, "ADD");
			lrdtdin_add.Sort(delegate(reportdata a, reportdata b)
				{
					return string.Compare(a._no, b._no);
				}
			);

			// 新規api
			sb.Append("h3\ta\t" + lrdtdin_add.Count.ToString() + "\r\n");
			foreach (reportdata r in lrdtdin_add)
			{
				sb.Append("h3\ta\t" + r._no + "\r\n");
			}
			// 新規詳細
			foreach (reportdata r in lrdtdin_add)
			{
				sb.Append("h3\ta\t" + r._no + "\r\n");
				sb.Append("h3\ta\t" + r.GetDate() + "\r\n");

				// Slot 0 follows blockno0 and slot 1 follows blockno1.
				for (int i = 0; i < 2; i++)
				{
					reportdata rdb;
					if(i == 0){
						// A missing pointer, or a pointer to a block that has no record, takes the
						// five-blank-line path below.
						rdb = r.items.ContainsKey("blockno0") ? Findreportdata(_pbxdialinblocks, r.items["blockno0"]) : null;
					}else{
						rdb = r.items.ContainsKey("blockno1") ? Findreportdata(_pbxdialinblocks, r.items["blockno1"]) : null;
					}

					// ブロック番号から探す
					if (rdb != null)
					{
						// In the ADD group, 7624 is printed as stored, with no CCC mapping.
						sb.Append("h3\ta\t" + (rdb.items.ContainsKey("7624") ? rdb.items["7624"] : "") + "\r\n");
						if (rdb.items.ContainsKey("7601"))
						{
							string dicstr = pcd7601.GetValue(rdb.items["7601"]);
							if (dicstr != null)
							{
								sb.Append("h3\ta\t" + dicstr + "\r\n");
							}
							else
							{
								// If a value with no dictionary entry ends in a digit or in A/B
								// (case-insensitive), it gets the STATIONNUMBER resource text in
								// front. For example, "1234" gets the prefix and "CCC" does not.
								Regex r7601 = new Regex(@"[0-9AB]+$", RegexOptions.IgnoreCase);
								Match ma7601 = r7601.Match(rdb.items["7601"]);
								sb.Append("h3\ta\t" + (ma7601.Success ? MAT.Application.Properties.Resources.STATIONNUMBER : "") + NORREVO.Common.StringCheck.ChangeStationString(rdb.items["7601"], false) + "\r\n");
							}
						}
						else
						{
							sb.Append("h3\ta\t" + "\r\n");
						}

						if (rdb.items.ContainsKey("7602"))
						{
							string dicstr = pcd7601.GetValue(rdb.items["7602"]);
							if (dicstr != null)
							{
								sb.Append("h3\ta\t" + dicstr + "\r\n");
							}
							else
							{
								Regex r7602 = new Regex(@"[0-9AB]+$", RegexOptions.IgnoreCase);
								Match ma7602 = r7602.Match(rdb.items["7602"]);
								sb.Append("h3\ta\t" + (ma7602.Success ? MAT.Application.Properties.Resources.STATIONNUMBER : "") + NORREVO.Common.StringCheck.ChangeStationString(rdb.items["7602"], false) + "\r\n");
							}
						}
						else
						{
							sb.Append("h3\ta\t" + "\r\n");
						}

						if (rdb.items.ContainsKey("7603"))
						{
							string dicstr = pcd7601.GetValue(rdb.items["7603"]);
							if (dicstr != null)
							{
								sb.Append("h3\ta\t" + dicstr + "\r\n");
							}
							else
							{
								Regex r7603 = new Regex(@"[0-9AB]+$", RegexOptions.IgnoreCase);
								Match ma7603 = r7603.Match(rdb.items["7603"]);
								sb.Append("h3\ta\t" + (ma7603.Success ? MAT.Application.Properties.Resources.STATIONNUMBER : "") + NORREVO.Common.StringCheck.ChangeStationString(rdb.items["7603"], false) + "\r\n");
							}
						}
						else
						{
							sb.Append("h3\ta\t" + "\r\n");
						}

						if (rdb.items.ContainsKey("7604"))
						{
							string dicstr = pcd7601.GetValue(rdb.items["7604"]);
							if (dicstr != null)
							{
								sb.Append("h3\ta\t" + dicstr + "\r\n");
							}
							else
							{
								Regex r7604 = new Regex(@"[0-9AB]+$", RegexOptions.IgnoreCase);
								Match ma7604 = r7604.Match(rdb.items["7604"]);
								sb.Append("h3\ta\t" + (ma7604.Success ? MAT.Application.Properties.Resources.STATIONNUMBER : "") + NORREVO.Common.StringCheck.ChangeStationString(rdb.items["7604"], false) + "\r\n");
							}
						}
						else
						{
							sb.Append("h3\ta\t" + "\r\n");
						}
					}
					else
					{
						// Five blanks, matching the 7624 and 7601–7604 lines, keep the two block
						// slots the same size.
						sb.Append("h3\ta\t" + "\r\n");
						sb.Append("h3\ta\t" + "\r\n");
						sb.Append("h3\ta\t" + "\r\n");
						sb.Append("h3\ta\t" + "\r\n");
						sb.Append("h3\ta\t" + "\r\n");
					}
				}
			}

			// ------------------
			List<reportdata> lrdtdin_del = FindAllreportdata_kind(_pbxdialins, "DEL");
			// DEL dial-ins print a number and date pair each, with no block details.
			lrdtdin_del.Sort(delegate(reportdata a, reportdata b)
				{
					return string.Compare(a._no, b._no);
				}
			);

			// 新規api
			sb.Append("h3\td\t" + lrdtdin_del.Count.ToString() + "\r\n");
			foreach (reportdata r in lrdtdin_del)
			{
				sb.Append("h3\td\t" + r._no + "\r\n");
				sb.Append("h3\td\t" + r.GetDate() + "\r\n");
			}

			// --- 駅・局で使用
			List<reportdata> lrdtdin_chg = FindAllreportdata_kind(_pbxdialins, "CHG");
			// Dial-in CHG records with no items are dropped here, including ones whose only link
			// came through PickoutDataDinAdjust without an item.
			lrdtdin_chg.Sort(delegate(reportdata a, reportdata b)
				{
					return string.Compare(a._no, b._no);
				}
			);

			// 新規api
			sb.Append("h3\tc\t" + lrdtdin_chg.Count.ToString() + "\r\n");
			foreach (reportdata r in lrdtdin_chg)
			{
				sb.Append("h3\tc\t" + r._no + "\r\n");
			}
			// 新規詳細
			foreach (reportdata r in lrdtdin_chg)
			{
				sb.Append("h3\tc\t" + r._no + "\r\n");
				sb.Append("h3\tc\t" + r.GetDate() + "\r\n");

				for (int i = 0; i < 2; i++)
				{
					reportdata rdb;
					if(i == 0){
						rdb = r.items.ContainsKey("blockno0") ? Findreportdata(_pbxdialinblocks, r.items["blockno0"]) : null;
					}else{
						rdb = r.items.ContainsKey("blockno1") ? Findreportdata(_pbxdialinblocks, r.items["blockno1"]) : null;
					}

					// ブロック番号から探す
					if (rdb != null)
					{
						if (rdb.items.ContainsKey("7624"))
						{
							// In the CHG group, CCC maps to M001 for 7624 and for the fallback of
							// each destination field.
							sb.Append("h3\tc\t" + ("CCC".Equals(rdb.items["7624"]) ? MAT.Application.Properties.Resources.M001 : rdb.items["7624"]) + "\r\n");
						}
						else
						{
							sb.Append("h3\tc\t" + "\r\n");
						}

						if (rdb.items.ContainsKey("7601"))
						{
							string dicstr = pcd7601.GetValue(rdb.items["7601"]);
							if (dicstr != null)
							{
								sb.Append("h3\tc\t" + dicstr + "\r\n");
							}
							else
							{
								Regex r7601 = new Regex(@"[0-9AB]+$", RegexOptions.IgnoreCase);
								Match ma7601 = r7601.Match(rdb.items["7601"]);
								// For CCC the prefix test fails (it ends in C), so the line is the
								// M001 text alone.
								sb.Append("h3\tc\t" + (ma7601.Success ? MAT.Application.Properties.Resources.STATIONNUMBER : "") + ("CCC".Equals(rdb.items["7601"]) ? MAT.Application.Properties.Resources.M001 : NORREVO.Common.StringCheck.ChangeStationString(rdb.items["7601"], false)) + "\r\n");
							}
						}
						else
						{
							sb.Append("h3\tc\t" + "\r\n");
						}

						if (rdb.items.ContainsKey("7602"))
						{
							string dicstr = pcd7601.GetValue(rdb.items["7602"]);
							if (dicstr != null)
							{
								sb.Append("h3\tc\t" + dicstr + "\r\n");
							}
							else
							{
								Regex r7602 = new Regex(@"[0-9AB]+$", RegexOptions.IgnoreCase);
								Match ma7602 = r7602.Match(rdb.items["7602"]);
								sb.Append("h3\tc\t" + (ma7602.Success ? MAT.Application.Properties.Resources.STATIONNUMBER : "") + ("CCC".Equals(rdb.items["7602"]) ? MAT.Application.Properties.Resources.M001 : NORREVO.Common.StringCheck.ChangeStationString(rdb.items["7602"], false)) + "\r\n");
							}
						}
						else
						{
							sb.Append("h3\tc\t" + "\r\n");
						}

						if (rdb.items.ContainsKey("7603"))
						{
							string dicstr = pcd7601.GetValue(rdb.items["7603"]);
							if (dicstr != null)
							{
								sb.Append("h3\tc\t" + dicstr + "\r\n");
							}
							else
							{
								Regex r7603 = new Regex(@"[0-9AB]+$", RegexOptions.IgnoreCase);
								Match ma7603 = r7603.Match(rdb.items["7603"]);
								sb.Append("h3\tc\t" + (ma7603.Success ? MAT.Application.Properties.Resources.STATIONNUMBER : "") + ("CCC".Equals(rdb.items["7603"]) ? MAT.Application.Properties.Resources.M001 : NORREVO.Common.StringCheck.ChangeStationString(rdb.items["7603"], false)) + "\r\n");
							}
						}
						else
						{
							sb.Append("h3\tc\t" + "\r\n");
						}

						if (rdb.items.ContainsKey("7604"))
						{
							string dicstr = pcd7601.GetValue(rdb.items["7604"]);
							if (dicstr != null)
							{
								sb.Append("h3\tc\t" + dicstr + "\r\n");
							}
							else
							{
								Regex r7604 = new Regex(@"[0-9AB]+$", RegexOptions.IgnoreCase);
								Match ma7604 = r7604.Match(rdb.items["7604"]);
								sb.Append("h3\tc\t" + (ma7604.Success ? MAT.Application.Properties.Resources.STATIONNUMBER : "") + ("CCC".Equals(rdb.items["7604"]) ? MAT.Application.Properties.Resources.M001 : NORREVO.Common.StringCheck.ChangeStationString(rdb.items["7604"], false)) + "\r\n");
							}
						}
						else
						{
							sb.Append("h3\tc\t" + "\r\n");
						}
					}
					else
					{
						sb.Append("h3\tc\t" + "\r\n");
						sb.Append("h3\tc\t" + "\r\n");
						sb.Append("h3\tc\t" + "\r\n");
						sb.Append("h3\tc\t" + "\r\n");
						sb.Append("h3\tc\t" + "\r\n");
					}
				}
			}

			return sb.ToString();
		}

		/// <summary>
		/// Prints sections h4 and h5. These hold only c groups: a count line, then per record its
		/// number, its date and three fixed fields.
		/// </summary>
		private string MakeEXhistorySpeed()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Length = 0;

			// 国内着信変更
			_stationspeeds.Sort(delegate(reportdata a, reportdata b)
				{
					return string.Compare(a._no, b._no);
				}
			);

			// The Sort above reorders _stationspeeds in place. No item filter is applied, so every
			// collected record is printed.
			sb.Append("h4\tc\t" + _stationspeeds.Count.ToString() + "\r\n");
			foreach (reportdata r in _stationspeeds)
			{
				sb.Append("h4\tc\t" + r._no + "\r\n");		// 項番

				// 日付
				sb.Append("h4\tc\t" + r.GetDate() + "\r\n");

				// The 740 and 720 values go through ChangeStationString; the other two fields are
				// printed as stored. CCC becomes M001 in all of them.
				sb.Append("h4\tc\t" + (r.items.ContainsKey("740") ? ("CCC".Equals(r.items["740"]) ? MAT.Application.Properties.Resources.M001 : NORREVO.Common.StringCheck.ChangeStationString(r.items["740"], false)) : "") + "\r\n");
				sb.Append("h4\tc\t" + (r.items.ContainsKey("742") ? ("CCC".Equals(r.items["742"]) ? MAT.Application.Properties.Resources.M001 : r.items["742"]) : "") + "\r\n");
				sb.Append("h4\tc\t" + (r.items.ContainsKey("743") ? ("CCC".Equals(r.items["743"]) ? MAT.Application.Properties.Resources.M001 : r.items["743"]) : "") + "\r\n");
			}

			// システムダイヤルインの着信
			_systemspeeds.Sort(delegate(reportdata a, reportdata b)
				{
					return string.Compare(a._no, b._no);
				}
			);

			// _systemspeeds is also sorted in place before printing.
			sb.Append("h5\tc\t" + _systemspeeds.Count.ToString() + "\r\n");
			foreach (reportdata r in _systemspeeds)
			{
				sb.Append("h5\tc\t" + r._no + "\r\n");		// 項番

				// 日付
				sb.Append("h5\tc\t" + r.GetDate() + "\r\n");

				sb.Append("h5\tc\t" + (r.items.ContainsKey("720") ? ("CCC".Equals(r.items["720"]) ? MAT.Application.Properties.Resources.M001 : NORREVO.Common.StringCheck.ChangeStationString(r.items["720"], false)) : "") + "\r\n");
				sb.Append("h5\tc\t" + (r.items.ContainsKey("722") ? ("CCC".Equals(r.items["722"]) ? MAT.Application.Properties.Resources.M001 : r.items["722"]) : "") + "\r\n");
				sb.Append("h5\tc\t" + (r.items.ContainsKey("723") ? ("CCC".Equals(r.items["723"]) ? MAT.Application.Properties.Resources.M001 : r.items["723"]) : "") + "\r\n");
			}

			return sb.ToString();
		}

		#region -- 補助
		/// <summary>
		/// Returns the number with its type prefix removed, or null for a prefix it does not
		/// accept. Examples: "F12" and "D12" give "12", "EF12" gives "12", "E12" gives null, "1234"
		/// or "A12" is returned unchanged, and "X1" gives null. An empty string throws from
		/// Substring.
		/// </summary>
		private string GetNumber(string no)
		{
			string number = no;

			// The prefix check is case-insensitive through ToUpper, but the "EF" test below is
			// case-sensitive.
			switch (no.Substring(0, 1).ToUpper())
			{
				case "F":
					number = no.Substring(1);
					break;
				case "D":
					number = no.Substring(1);
					break;
				case "E":
					if ("EF".Equals(no.Substring(0, 2)))
					{
						number = no.Substring(2);
					}
					else
					{
						number = null;
					}
					break;
				case "0":
				case "1":
				case "2":
				case "3":
				case "4":
				case "5":
				case "6":
				case "7":
				case "8":
				case "9":
				case "A":
				case "B":
					break;
				default:
					number = null;
					break;
			}

			return number;
		}

		/// <summary>
		/// Returns the first record whose number equals str exactly, or null when there is none.
		/// </summary>
		private reportdata Findreportdata(List<reportdata> lrd, string str)
		{
			return lrd.Find(
				delegate(reportdata r)
				{
					return str.Equals(r._no);
				}
			);
		}

		/// <summary>
		/// Like Findreportdata, but returns the last match.
		/// </summary>
		private reportdata FindLastreportdata(List<reportdata> lrd, string str)
		{
			return lrd.FindLast(
				delegate(reportdata r)
				{
					return str.Equals(r._no);
				}
			);
		}

		/// <summary>
		/// Returns every record with this number, or an empty list.
		/// </summary>
		private List<reportdata> FindAllreportdata(List<reportdata> lrd, string str)
		{
			return lrd.FindAll(
				delegate(reportdata r)
				{
					return str.Equals(r._no);
				}
			);
		}

		private List<reportdata> FindAllreportdata_kind(List<reportdata> lrd, string str)
		{
			return lrd.FindAll(
				delegate(reportdata r)
				{
					// For CHG, records without items are left out. For example, a DEL-then-add
					// pair that became an empty CHG is not printed. ADD and DEL records match on
					// kind alone.
					return "CHG".Equals(str) ? (str.Equals(r._kind) && 0 < r.items.Count) : str.Equals(r._kind);
				}
			);
		}
		#endregion
	}
}

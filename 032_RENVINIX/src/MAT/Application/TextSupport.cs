/*
 * Provides static helpers that compare version strings, classify and filter input text character
 * by character by filter pattern, validate whole strings, read clipboard text and splice edited
 * text. The Report class collects rows of command data into two tables keyed by CMD+FD: one keeps
 * the received SD for a CSV file, and the other holds FD and SD converted for display in an HTML
 * file. Callers run InitilaizeValue first, add rows with SetReportSource, correct them with
 * ModifyReportSource, and then call MakeSystemDataRepo to write both files. Report's file prefix,
 * timestamp and command name are instance state shared by the writing steps.
 */
using System;
using MAT.Application;
using System.Text;
using System.Text.RegularExpressions;
using System.Data;
using System.IO;
using System.Windows.Forms;
using NORREVO;
using NORREVO.Common;
using System.Globalization;
using DataKind = NORREVO.Common.StringCheck.DataKind;

namespace MAT.Application
{
	/// <summary>
	/// データを編集する際に使用する機能をまとめたクラス
	/// </summary>
	public static class TextSupport
	{
		/// <summary>
		/// GetInputMode returns only TYPE_CODE or TYPE_NONE; the report code converts SD only for
		/// TYPE_CODE.
		/// </summary>
		public enum InputMode : int
		{
			TYPE_CHR,   // Change Abc to ABC 
			TYPE_CODE,  // Force ABC 
			TYPE_NONE,  // Nothing Speacial
		}

		#region PROPERTYs
		/// <summary>
		/// Empty by default. CheckVer treats an empty Version as "no version known" and passes
		/// every check.
		/// </summary>
		private static string _ver = "";

		/// <summary>
		/// 機種のバージョン
		/// </summary>
		public static string Version
		{
			get { return (_ver); }
			set { _ver = value; }
		}
		#endregion

		#region エラーコード
		/// <summary>
		/// Of these codes, CheckDataType returns DATA_TYPE_ERR when a whole string fails its
		/// pattern check.
		/// </summary>
		const int NO_DATA = 80;
		const int DATA_RANGE_ERR = 81;//計算範囲
		const int PBX_SEND_ERR = 82;
		const int NOT_REG_DATA = 83;
		const int DATA_TYPE_ERR = 84;
		#endregion

		/// <summary>
		/// アセンブリバージョンチェック
		/// </summary>
		/// <param name="argVerS">アセンブリ対応バージョン(開始)</param>
		/// <param name="argVerE">アセンブリ対応バージョン(終了)</param>
		/// <returns></returns>
		public static bool CheckVer(string argVerS, string argVerE)
		{
			// Each version string becomes one number: first character * 0x100 + second character.
			// A one-character string scores as if its second character were '1'. For example, "G2"
			// gives 0x47*0x100+0x32 = 0x4732, and "G" gives 0x4731. An empty string stays 0 and
			// its check is skipped.
			bool ret = true;
			int nChkVerS = 0, nChkVerE = 0, nChkVerCol = 0;
			string strVerTmp = TextSupport.Version;

			// The code treats "F2" as "G", so it scores 0x4731 and compares like "G1".
			if ("F2".Equals(strVerTmp))//ut3(BU) ut3(SE)対応
			{
				strVerTmp = "G";
			}

			// Any exception, such as a null argument, makes the check pass.
			try
			{
				if (argVerS.Length == 1)
					nChkVerS = argVerS.ToCharArray()[0] * 0x100 + 0x31;
				else if (argVerS.Length >= 2)
					nChkVerS = argVerS.ToCharArray()[0] * 0x100 + argVerS.ToCharArray()[1];

				if (argVerE.Length == 1)
					nChkVerE = argVerE.ToCharArray()[0] * 0x100 + 0x31;
				else if (argVerE.Length >= 2)
					nChkVerE = argVerE.ToCharArray()[0] * 0x100 + argVerE.ToCharArray()[1];

				if (strVerTmp.Length == 1)
					nChkVerCol = strVerTmp.ToCharArray()[0] * 0x100 + 0x31;
				else if (strVerTmp.Length >= 2)
					nChkVerCol = strVerTmp.ToCharArray()[0] * 0x100 + strVerTmp.ToCharArray()[1];


				// Both bounds are inclusive. A start bound that fails stops the end check. For
				// example, with Version "G1", the range "F"…"G2" passes and "G2"…"H" fails.
				if (nChkVerCol != 0)
				{
					if (nChkVerS != 0)
						ret = (nChkVerS <= nChkVerCol);

					if (ret && nChkVerE != 0)
						ret = (nChkVerCol <= nChkVerE);
				}
			}
			catch//err
			{
				return (true);
			}


			return (ret);
		}

		// Get Target Mode
		public static InputMode GetInputMode(string argCMD)
		{
			// Switching on a null string matches no case, so null and every unlisted command
			// return TYPE_NONE.
			try
			{
				switch (argCMD)
				{
					case "9A10":
					case "9A11":
					case "9A12":
					case "9A13":
					case "5810": return (InputMode.TYPE_CODE);
				}
			}
			catch//err
			{
			}
			return (InputMode.TYPE_NONE);
		}

		/// <summary>
		/// 文字列が数値に変換可能かチェック
		/// </summary>
		/// <param name="oTarget">対象オブジェクト</param>
		/// <returns>判定結果</returns>
		public static bool IsNumeric(object oTarget)
		{
			// Converts the object with ToString first, so a null argument throws before parsing.
			return (IsNumeric(oTarget.ToString()));
		}

		/// <summary>
		/// 文字列が数値に変換可能かチェック
		/// </summary>
		/// <param name="stTarget">変換対象文字列</param>
		/// <returns>判定結果</returns>
		public static bool IsNumeric(string stTarget)
		{
			Double result;

			// NumberStyles.Any with the current culture also accepts signs, currency symbols,
			// thousands separators, parentheses and exponents. For example, "1,234" passes under
			// an English culture. A null string gives false.
			return (Double.TryParse(stTarget, NumberStyles.Any,
				NumberFormatInfo.CurrentInfo, out result));
		}

		/// <summary>
		/// 変換対象文字列からフィルタリングした文字列を返す。
		/// </summary>
		/// <param name="Ptn">フィルタリングパターン</param>
		/// <param name="Max">最大長</param>
		/// <param name="stTarget">変換対象文字列</param>
		/// <returns>フィルタリングされた文字列</returns>
		public static string GetPermitedString(int Ptn, int Max, string stTarget)
		{
			// Builds the result one accepted character at a time. Copying stops at the first
			// rejected character or once Max characters are kept, and Max 0 means no limit. For
			// example, with DT10 and Max 3, "12a45" gives "12" and "12345" gives "123".
			string stRet = string.Empty;
			bool allow;
			DataKind dk = 0;

			// The data kind comes once from the whole upper-cased string, so every character is
			// converted according to the kind of the full input.
			if ((int)FilterPtn.Z24 == Ptn)//24海外ならデータ種別を先にチェック
			{
				dk = NORREVO.Common.StringCheck.CheckInputLenData(stTarget.ToUpper());
			}

			foreach (char ch in stTarget)
			{
				allow = false;
				char ch2 = ch;
				//Maxが0、又は作成した文字列長がMaxより小さければ
				if (Max == 0 || stRet.Length < Max)
				{
					//更にフィルタリングパターンが有効なら
					if (Ptn != (int)FilterPtn.NONE)
					{
						//フィルタリングしてOKなら
						if (Filter(Ptn, ch2, false))
						{
							if (Ptn == (int)FilterPtn.Z24)
							{
								switch (dk)
								{
									case DataKind.ST_4L_NB:
									case DataKind.ST_4L_NB_GRP:
									case DataKind.ST_5L_NB_HASP:
									case DataKind.ST_5L_NB_2MDG:
									case DataKind.ST_6L_NB_1MDG:
									case DataKind.ST_1L_NB_19MDG:
									case DataKind.GenIDAccount:
									case DataKind.Ft_TL_AC_2digit:
									case DataKind.Fs_FL_AC_PRE:
										{
											// char.Parse throws unless the converted text is
											// exactly one character.
											ch2 = char.Parse(StringCheck.ChangeStationString(ch.ToString().ToUpper(), false));
										}
										break;
									default:
										{
											ch2 = char.Parse(ch.ToString().ToUpper());
										}
										break;
								}
							}
							else if ((int)FilterPtn.OucIA_Station == Ptn || (int)FilterPtn.OucIA_ID == Ptn)
							{
								// Characters for OucIA patterns are upper-cased and passed through
								// ChangeStationString before they are kept.
								ch2 = char.Parse(StringCheck.ChangeStationString(ch.ToString().ToUpper(), false));
							}
							allow = true;
						}
					}
					else
					{
						allow = true;
					}
					if (allow) stRet += ch2;
				}
				// A rejected character, or reaching Max, ends the loop, so nothing after that
				// point is kept.
				if (!allow) break;
			}
			return (stRet);
		}
		/// <summary>
		/// 文字列のデータ種類を返す
		/// </summary>
		/// <param name="argStr">判定文字列</param>
		/// <returns></returns>
		public static int GetDataType(string argStr)
		{
			// Maps the kind to a group: 1 for the nine kinds listed, 2 for AccessCode, and 0 for
			// any other kind.
			int ret = 0;
			DataKind dk = NORREVO.Common.StringCheck.CheckInputLenData(argStr);

			switch (dk)
			{
				case DataKind.ST_4L_NB:
				case DataKind.ST_4L_NB_GRP:
				case DataKind.ST_5L_NB_HASP:
				case DataKind.ST_5L_NB_2MDG:
				case DataKind.ST_6L_NB_1MDG:
				case DataKind.ST_1L_NB_19MDG:
				case DataKind.GenIDAccount:
				case DataKind.Ft_TL_AC_2digit:
				case DataKind.Fs_FL_AC_PRE:
					ret = 1;
					break;
				case DataKind.AccessCode:
					ret = 2;
					break;
			}
			return (ret);
		}
		/// <summary>
		/// 世代別IDアカウントかを判定できる
		/// </summary>
		/// <param name="argStr">判定文字列</param>
		/// <param name="dk">判定の内の定数</param>
		/// <returns></returns>
		public static int GetDataType(string argStr, ref DataKind dk)
		{
			// Gives the same groups as the one-argument overload, and also hands the detected kind
			// back to the caller through dk.
			int ret = 0;
			dk = NORREVO.Common.StringCheck.CheckInputLenData(argStr);

			switch (dk)
			{
				case DataKind.ST_4L_NB:
				case DataKind.ST_4L_NB_GRP:
				case DataKind.ST_5L_NB_HASP:
				case DataKind.ST_5L_NB_2MDG:
				case DataKind.ST_6L_NB_1MDG:
				case DataKind.ST_1L_NB_19MDG:
				case DataKind.GenIDAccount:
				case DataKind.Ft_TL_AC_2digit:
				case DataKind.Fs_FL_AC_PRE:
					ret = 1;
					break;
				case DataKind.AccessCode:
					ret = 2;
					break;
			}
			return (ret);
		}
		/// <summary>
		/// フィルタリングする
		/// </summary>
		/// <param name="Ptn">フィルタリングパターン</param>
		/// <param name="chTarget">フィルタリングする文字</param>
		/// <param name="paste">クリップボードか判定</param>
		/// <returns></returns>
		public static bool Filter(int Ptn, char chTarget, bool paste)
		{
			// Checks one character against a pattern. NONE, Z24 and any unlisted pattern accept
			// every character. DT10, NUMB16, IP_4 and both OucIA patterns also accept backspace
			// '\b', but GAIJI does not.
			switch (Ptn)
			{
				case (int)FilterPtn.DT10://10進数
					if ((chTarget >= '0') && (chTarget <= '9') || (chTarget == '\b')) return (true);
					break;
				case (int)FilterPtn.NUMB16://16進数
					if ((chTarget >= '0') && (chTarget <= '9') || (chTarget == '\b')) return (true);
					if (((chTarget >= 'a') && (chTarget <= 'f')) || ((chTarget >= 'A') && (chTarget <= 'F'))) return (true);
					break;
				case (int)FilterPtn.GAIJI://英字
					if (((chTarget >= 'a') && (chTarget <= 'z')) || ((chTarget >= 'A') && (chTarget <= 'Z'))) return (true);
					break;
				case (int)FilterPtn.IP_4:	//0-9.
					if ((chTarget >= '0') && (chTarget <= '9') || (chTarget == '\b')) return (true);
					if ('.' == chTarget)
						return (true);
					break;

				case (int)FilterPtn.OucIA_Station:
				case (int)FilterPtn.OucIA_ID:
					if ((chTarget >= '0') && (chTarget <= '9') || (chTarget == '\b')) return (true);
					// Apart from digits, OucIA patterns accept only the letters A and B in either
					// case.
					if (((chTarget >= 'a') && (chTarget <= 'b')) || ((chTarget >= 'A') && (chTarget <= 'B'))) return (true);
					// '*' and '#' pass only when paste is false. GetPermitedString always passes
					// false.
					if ((!paste) && ((chTarget == '*') || (chTarget == '#'))) return (true);
					break;


				case (int)FilterPtn.NONE: return (true);

				default:
					return (true);
			}
			return (false);
		}

		public static int CheckDataType(string argStr, int argType)
		{
			// Returns 0 for an empty string or a valid one. A failed check returns DATA_TYPE_ERR
			// (84). IP_4 returns whatever CheckIPV4 returns. OucIA_ID, Z24 and unlisted patterns
			// always return 0.
			int ret = 0;

			if (argStr.Length == 0) return (0);

			switch (argType)
			{
				case (int)FilterPtn.DT10:
					if (!StringCheck.CheckNumString(argStr))
						ret = DATA_TYPE_ERR;
					break;
				case (int)FilterPtn.NUMB16:
					if (!StringCheck.CheckHexString(argStr))
						ret = DATA_TYPE_ERR;
					break;
				case (int)FilterPtn.GAIJI:
					if (!StringCheck.CheckAlphabetString(argStr))
						ret = DATA_TYPE_ERR;
					break;
				case (int)FilterPtn.IP_4:
					ret = StringCheck.CheckIPV4(argStr);
					if (ret == 0) ret = 0;
					break;
				case (int)FilterPtn.OucIA_Station:
					if (!StringCheck.CheckStationString(argStr))
						ret = DATA_TYPE_ERR;
					break;
				case (int)FilterPtn.OucIA_ID:
					break;
				case (int)FilterPtn.Z24:
					break;
			}
			return ret;
		}

		/// <summary>
		/// Tries the "System.String", UnicodeText and Text formats in that order. Returns null when
		/// none is present or when clipboard access throws.
		/// </summary>
		public static string GetClipString()
		{
			string ret = null;
			try
			{
				IDataObject iData = Clipboard.GetDataObject();

				if (iData.GetDataPresent("System.String"))
				{
					ret = iData.GetData("System.String").ToString();
				}
				else if (iData.GetDataPresent(DataFormats.UnicodeText))
				{
					ret = iData.GetData(DataFormats.UnicodeText).ToString();
				}
				else if (iData.GetDataPresent(DataFormats.Text))
				{
					ret = iData.GetData(DataFormats.Text).ToString();
				}
			}
			catch//err
			{
				ret = null;
			}
			return (ret);
		}

		/// <summary>
		/// Puts strTemp at index pos of Master, replacing SelectLength characters, and cuts strTemp
		/// so the result stays within MaxLength; a MaxLength below 1 means no limit. For example,
		/// Master "ABCDE", strTemp "xy", pos 2, SelectLength 1 and MaxLength 10 give "ABxyDE". pow
		/// is the length Master keeps once the selection is removed.
		/// </summary>
		public static string StrJoin(int MaxLength, string Master, string strTemp, int pos, int SelectLength)
		{
			string stRet = "";
			string stTemp = "";

			int pow = 0;
			int i = 0;

			try
			{
				if (MaxLength > 0) pow = Master.Length - SelectLength;

				// When Master minus the selection already fills MaxLength, Master comes back
				// unchanged. Any exception does the same.
				if (MaxLength < 1 || MaxLength > pow)
				{
					do
					{
						string strTempout = "";
						if (Master.Length > i) strTempout = Master.Substring(i, 1);
						if (pos == i)
						{
							// Keeps only MaxLength - pow characters of strTemp when it is longer.
							// For example, Master "ABCD", pos 4, SelectLength 0, MaxLength 5 and
							// "xyz" give "ABCDx".
							if (MaxLength < 1 || (strTemp.Length - (MaxLength - pow)) < 1)
								stTemp = strTemp;
							else
								stTemp = strTemp.Substring(0, MaxLength - pow);

							// With no selection, the character at pos is appended after the
							// inserted text and skipped, which makes this an insert rather than a
							// replace.
							if (SelectLength == 0)
							{
								stTemp = stTemp + strTempout;
								i++;
							}
							strTempout = stTemp;
							i = i + SelectLength;

						}
						else
						{
							i++;
						}

						stRet = stRet + strTempout;
					} while (i <= (Master.Length));
				}
				else
				{
					stRet = Master;
				}
			}
			catch//err
			{
				stRet = Master;
			}
			return stRet;
		}


		/// <summary>
		/// Reverses the string one UTF-16 char at a time, from the last index down to 0.
		/// </summary>
		public static string StrReverse(string Str1)
		{
			StringBuilder strRet = new StringBuilder();
			char[] c = Str1.ToCharArray();
			for (int i = c.Length; i > 0; i--)
			{
				strRet.Append(c[i - 1]);
			}
			return strRet.ToString();
		}
	}

	/// <summary>
	/// Keeps two tables of identical row layout (CMDFD, CMD, FD, SD, ED), and rows are looked up by
	/// CMD+FD. The CSV table keeps the received SD; the HTML table keeps FD and SD converted for
	/// display and an ED cleared on error.
	/// </summary>
	public class Report
	{
		private DateTime date;
		private DataSetReport.DatTblRepoDataTable csvRepoDat;
		private DataSetReport.DatTblRepoDataTable htmlRepoDat;
		// ファイルを作成する親フォルダの指定
		private readonly string reportFolder = OPProperties.AppFullPath;
		// HTMLファイルの拡張子
		private readonly string htmlExt = ".html";
		// CSVファイルの拡張子
		private readonly string csvExt = ".csv";
		// レポートのタイトル
		private readonly string title = "System Data";

		/// <summary>
		/// CreateHTMLStyle reads two stylesheet files from this folder and inlines them into each
		/// HTML report.
		/// </summary>
		private readonly string cssFolder = (OPProperties.AppFullPath) + @"\html";

		#region フィールド
		// コマンド名
		private string cmdName = string.Empty;
		// ファイルを更新するかのフラグ
		bool readFlg = true;

		// ファイル名の固定部分を格納する変数
		private string filePrefix = string.Empty;
		#endregion

		#region constructors
		public Report()
		{
			// DataTableの定義
			csvRepoDat = new DataSetReport.DatTblRepoDataTable();
			htmlRepoDat = new DataSetReport.DatTblRepoDataTable();
		}
		#endregion

		/// <summary>
		/// データソースの初期化（ファイルを更新するかのフラグのセットと値をクリア）
		/// </summary>
		/// <param name="_read"></param>
		public void InitilaizeValue(bool _read)
		{
			// ファイルを更新するかのフラグ
			this.readFlg = _read;
			// データソースをクリアとファイル名をクリア
			if (_read == true)
			{
				// Clearing happens only when _read is true. When it is false, existing rows stay
				// and later SetReportSource calls append to them.
				this.filePrefix = string.Empty;
				csvRepoDat.Clear();
				htmlRepoDat.Clear();
			}
		}

		/// <summary>
		/// データソースの初期化（ファイルを更新するかのフラグのセットと値をクリア、コマンド名をセット）
		/// </summary>
		/// <param name="_read"></param>
		/// <param name="_cmdName"></param>
		public void InitilaizeValue(bool _read, string _cmdName)
		{
			// コマンド名
			cmdName = _cmdName;

			// The command name is stored even when _read is false. The HTML report prints it as
			// the heading above the data table.
			InitilaizeValue(_read);
		}

		/// <summary>
		/// データソースのセット（メッセージによっても異なる）
		/// </summary>
		/// <param name="_cmd"></param>
		/// <param name="_fd"></param>
		/// <param name="_sd"></param>
		/// <param name="_ed"></param>
		/// <param name="_msg"></param>
		public void SetReportSource(string _cmd, string _fd, string _sd, string _ed, int _msg, MyDtclass _data)
		{
			// The CSV row stores SD as received, hex-converted for TYPE_CODE commands. The HTML
			// row then gets FD and SD converted for display.
			try
			{
				// 再度SD値を格納する（csv用）
				string tmp_sd = _sd;

				// 受信したデータをcsv形式にする
				ReceivedReadDataToCSVStyle(_cmd, _fd, ref tmp_sd);

				// _msg values 0 to 6 mark an error. If nothing was received, the CSV SD becomes
				// "CCC". For example, _msg 3 with an empty _sd stores "CCC" in the CSV row and an
				// empty ED in the HTML row.
				if (0 <= _msg && _msg <= 6 && _sd.Length == 0)
				{
					// デフォルト以外のエラーの場合のCCC担当部
					tmp_sd = "CCC";
				}

				// csv用のDataTableにはCMD、FD、SD、EDの順番で保存
				csvRepoDat.Rows.Add(_cmd + _fd, _cmd, _fd, tmp_sd, _ed);

				// 異常があった場合
				if (0 <= _msg && _msg <= 6)
				{
					// EDをクリア
					_ed = string.Empty;
				}

				// Command "02" reformats SD as a date or time. Every other command rebuilds FD and
				// SD from the field definitions in _data.
				if (_cmd.Equals("02"))
				{
					ConvDataToDateTime(_fd, ref _sd);
				}
				else
				{
					sysDataConv(_data, ref _fd, ref _sd, _cmd);
				}

				// html 用のDataTableにはCMD、FD、SD、EDの順番で保存
				htmlRepoDat.Rows.Add(_cmd + _fd, _cmd, _fd, _sd, _ed);
			}
			catch (Exception exp)
			{

				// Errors are only written to the console, so a failed row is simply missing from
				// both tables.
				Console.WriteLine(exp.ToString() + "@SetReportSource");
			}
		}

		/// <summary>
		/// データソースの修正
		/// </summary>
		/// <param name="_cmd"></param>
		/// <param name="_fd"></param>
		/// <param name="_sd"></param>
		/// <param name="_ed"></param>
		/// <param name="_msg"></param>
		public void ModifyReportSource(string _cmd, string _fd, string _sd, string _ed, int _msg, MyDtclass _data)
		{
			// Does nothing unless _msg is between 0 and 6. Rows not found by key are left alone.
			// Here "CCC" replaces an empty SD only when _msg is 0.
			try
			{
				//エラーがあった場合、データソースを上書き
				if (0 <= _msg && _msg <= 6)
				{
					// 再度SD値を格納する（csv用）
					string tmp_sd;

					DataRow find = csvRepoDat.Rows.Find(_cmd + _fd);
					if (find != null)
					{
						tmp_sd = _sd;
						// 受信したデータをcsv形式にする
						ReceivedReadDataToCSVStyle(_cmd, _fd, ref tmp_sd);

						find["CMD"] = _cmd;
						find["FD"] = _fd;
						// 受信したデータがない＋CCC以外の場合SDに”CCC”を入力
						if (_sd.Length == 0 && _msg == 0)
							find["SD"] = "CCC";
						else
							find["SD"] = tmp_sd;
					}
					// The HTML row gets the same display conversion as in SetReportSource before
					// it is updated.
					if (_cmd.Equals("02"))
					{
						ConvDataToDateTime(_fd, ref _sd);
					}
					else
					{
						sysDataConv(_data, ref _fd, ref _sd, _cmd);
					}
					DataRow rows = htmlRepoDat.Rows.Find(_cmd + _fd);
					if (rows != null)
					{
						rows["CMD"] = _cmd;
						rows["FD"] = _fd;
						rows["SD"] = _sd;
						// The HTML ED is always cleared on an error update.
						rows["ED"] = string.Empty;
					}
				}
			}
			catch (Exception exp)
			{
				Console.WriteLine(exp.ToString() + "@ModifyReportSource_2");
			}
		}

		/// <summary>
		/// システムデータレポート（CSV、HTML）の作成
		/// </summary>
		public void MakeSystemDataRepo()
		{
			// Reads row 0 of both tables, so at least one SetReportSource call must come first.
			// Nothing is written if the first key is not a string.
			if (csvRepoDat.Rows[0]["CMDFD"] is string && htmlRepoDat.Rows[0]["CMDFD"] is string)
			{
				MakeFileNamePreFix();
				// The timestamp is taken once, so the CSV header and the HTML page show the same
				// time.
				this.date = DateTime.Now;
				CreateSystemDataCSVRepo();
				CreateSystemDataHTMLRepo();
			}
		}

		/// <summary>
		/// ファイルNameのPrefixを作る
		/// </summary>
		private void MakeFileNamePreFix()
		{
			// Gives "CM" + CMD, then "_" + FD when FD is not empty. For example, CMD "9A10" and FD
			// "5" give "CM9A10_5".
			StringBuilder fileName = new StringBuilder();

			if (!string.IsNullOrEmpty(csvRepoDat.Rows[0]["CMDFD"] as string))
				fileName.Append(("CM" + csvRepoDat.Rows[0]["CMD"]));
			if (!string.IsNullOrEmpty(csvRepoDat.Rows[0]["FD"] as string))
			{
				fileName.Append("_");
				if (csvRepoDat.Rows.Count > 0)
					fileName.Append(csvRepoDat.Rows[0]["FD"] as string);
			}
			this.filePrefix = fileName.ToString();
		}

		/// <summary>
		/// CSVレポートの作成
		/// </summary>
		private void CreateSystemDataCSVRepo()
		{
			// Each row becomes three quoted fields followed by an empty quoted fourth field, so ED
			// is never written to the CSV. The file is UTF-16 (Encoding.Unicode), and
			// FileMode.Create replaces any earlier file of the same name.
			string exportDir = reportFolder + @"\pbxfiles\systemdata\" + OPProperties.ConnectAccount;
			string delFormat = @"""{0}"",""{1}"",""{2}"",""""" + Environment.NewLine;

			StringBuilder tmpStr = new StringBuilder();
			tmpStr.AppendLine("//" + title + " " + OPProperties.ConnectAccount + " " + this.date.ToString());
			foreach (DataRow r in this.csvRepoDat.Rows)
			{
				tmpStr.AppendFormat(delFormat, r["CMD"], r["FD"], r["SD"]);
			}

			try
			{
				if (!Directory.Exists(exportDir))
				{
					Directory.CreateDirectory(exportDir);
				}

				using (FileStream fs = new FileStream(exportDir + @"\" + this.filePrefix + csvExt, FileMode.Create, FileAccess.Write, FileShare.Read))
				using (StreamWriter sw = new StreamWriter(fs, Encoding.Unicode))
				{
					sw.Write(tmpStr.ToString());
				}
			}
			catch (Exception e)
			{
				// Write errors are logged and not rethrown, so the HTML report is still attempted.
				NORREVO.LogDiagnosing.Log("SystemData.dll", "[LEVEL-Exception]@CreateSystemDataCSVRepo {0}", e.ToString());
			}
		}

		/// <summary>
		/// HTMLレポートの作成
		/// </summary>
		private void CreateSystemDataHTMLRepo()
		{
			// Written under reports\systemdata\<account>, in UTF-8. An existing file of the same
			// name is replaced.
			string exportDir = reportFolder + @"\reports\systemdata\" + OPProperties.ConnectAccount;

			StringBuilder tmpStr = new StringBuilder();
			tmpStr.AppendLine("<html>");
			tmpStr.AppendLine("<head>");
			tmpStr.AppendLine(this.CreateHTMLStyle());
			tmpStr.AppendLine("<meta http-equiv=\"Content-type\"content=\"text/html; charset=UTF-8\">");
			tmpStr.AppendLine("<title>" + title + " " + this.filePrefix + "</title>");
			tmpStr.AppendLine("</head>");
			tmpStr.AppendLine("<body>");
			tmpStr.AppendLine("<table class='title' border=1>");
			tmpStr.AppendLine("<tr><td colspan=2>" + title + "</td></tr>");
			tmpStr.AppendLine("</table>");
			tmpStr.AppendLine("<br />");
			tmpStr.AppendLine("<table class='grid'>");
			// 端末番号
			tmpStr.AppendLine("<tr><td>" + lng.MSG(8) + "</td><td>" + OPProperties.ConnectAccount + "</td></tr>");
			// レポート作成した日付
			tmpStr.AppendLine("<tr><td>" + lng.MSG(9) + "</td><td>" + this.date.ToString() + "</td></tr>");
			tmpStr.AppendLine("</table>");
			tmpStr.AppendLine("<br /><hr align=left width=600 size=1><br />");
			tmpStr.AppendLine("<b class='cmd_title'>" + cmdName + "</b><br /><br />");

			tmpStr.AppendLine("<table class='grid'>");


			tmpStr.AppendLine("<tr><th>CMYY</th>" + "<th>FD</th>" + "<th>SD</th>" + "<th>ED</th></tr>");

			string wLeftSD, wRightSD;
			foreach (DataRow r in this.htmlRepoDat.Rows)
			{
				// A null FD or SD becomes an empty cell because null concatenates as empty text.
				wLeftSD = r["FD"] as string;
				wRightSD = r["SD"] as string;
				tmpStr.AppendLine("<tr><td>" + r["CMD"] + "</td>" + "<td>" + wLeftSD + "</td>" + "<td>" + wRightSD + "</td>" + "<td>" + r["ED"] + "</td></tr>");
			}

			tmpStr.AppendLine("</table>");
			tmpStr.AppendLine("</body>");
			tmpStr.AppendLine("</html>");

			try
			{
				if (!Directory.Exists(exportDir))
				{
					Directory.CreateDirectory(exportDir);
				}

				using (FileStream fs = new FileStream(exportDir + @"\" + this.filePrefix + this.htmlExt, FileMode.Create, FileAccess.Write, FileShare.Read))
				using (StreamWriter sw = new StreamWriter(fs, Encoding.UTF8))
				{
					sw.Write(tmpStr.ToString());
				}
			}
			catch (Exception e)
			{
				NORREVO.LogDiagnosing.Log("SystemData.dll", "[LEVEL-Exception]@CreateSystemDataHTMLRepo {0}", e.ToString());
			}
		}

		#region utilities

		/// <summary>
		/// HTML用の外部CSSファイルの読み込みメソッド
		/// </summary>
		/// <returns></returns>
		private string CreateHTMLStyle()
		{
			// Inlines the two stylesheets inside an HTML comment within a style element. If the
			// first read fails, the second is skipped as well, but the style element is still
			// returned.
			StringBuilder sb = new StringBuilder();

			sb.AppendLine("<style TYPE='text/css'>");
			sb.AppendLine("<!--");

			//外部CSSファイルを追加
			try
			{
				using (StreamReader sr = new StreamReader(cssFolder + @"\PCPROStyle.css"))
				{
					sb.Append(sr.ReadToEnd());
				}
				using (StreamReader sr = new StreamReader(cssFolder + @"\CardConfig.css"))
				{
					sb.Append(sr.ReadToEnd());
				}
			}
			catch (Exception e)
			{
				NORREVO.LogDiagnosing.Log("SystemData.dll", "[LEVEL-Exception]@CreateHTMLStyle {0}", e.ToString());
			}

			sb.AppendLine("-->");
			sb.AppendLine("</style>");

			return sb.ToString();
		}

		/// <summary>
		/// 受信したデータをcsv形式にする
		/// </summary>
		/// <param name="_cmd"></param>
		/// <param name="_fd"></param>
		/// <param name="_sd"></param>
		private void ReceivedReadDataToCSVStyle(string _cmd, string _fd, ref string _sd)
		{
			// Only commands that GetInputMode maps to TYPE_CODE get SD converted through
			// SV8300Encoding.Gethex; every other command keeps SD unchanged.
			TextSupport.InputMode mode = TextSupport.GetInputMode(_cmd);
			if (mode == TextSupport.InputMode.TYPE_CODE)
			{
				SV8300Encoding hex = new SV8300Encoding(_cmd, _fd);
				_sd = hex.Gethex(_sd);
			}
		}

		/// <summary>
		/// CSVの形式に合わせる
		/// </summary>
		/// <param name="_fd"></param>
		/// <param name="_sd"></param>
		private static void ConvDataToDateTime(string _fd, ref string _sd)
		{
			// With FD "1", "040305" becomes "04/03 05", and then the day code "05" gives "04/03
			// FRI". An unknown code leaves "04/03 ". Input already in the target form is left as
			// is. SD needs at least six characters here, or Substring throws to the calling
			// method's catch.
			if (_sd.Length > 0)
			{
				if (_fd.Equals("1"))
				{
					if (Regex.IsMatch(_sd, @"(^0[1-9]|^1[0-2])/[0-3][0-9] (MON|TUE|WED|THU|FRI|SAT|SUN)"))
						return;

					_sd = _sd.Insert(2, "/");
					_sd = _sd.Insert(5, " ");
					String tmp = "";
					switch (_sd.Substring(6, 2))
					{
						case "01":
							tmp = "MON";
							break;
						case "02":
							tmp = "TUE";
							break;
						case "03":
							tmp = "WED";
							break;
						case "04":
							tmp = "THU";
							break;
						case "05":
							tmp = "FRI";
							break;
						case "06":
							tmp = "SAT";
							break;
						case "00":
							tmp = "SUN";
							break;
					}
					_sd = _sd.Substring(0, 6);
					_sd = _sd + tmp;
				}
				else if (_fd.Equals("2"))
				{
					// With FD "2", "123045" becomes "12:30:45". Any other FD value leaves SD
					// unchanged.
					if (Regex.IsMatch(_sd, @"(^[01][0-9]|^2[0-3]):[0-5][0-9]:[0-5][0-9]"))
						return;
					_sd = _sd.Insert(2, ":");
					_sd = _sd.Insert(5, ":");
				}
			}
		}

		public void sysDataConv(MyDtclass TempDt, ref string argFD, ref string argSD, string argCMD)
		{
			XMLData d;
			int idxFD = 0;
			int idxSD = 0;
			String strTmpFD = string.Empty;
			String strTmpSD = string.Empty;

			try
			{
				// Walks the definitions in order. Each "FD" entry appends the next piece of argFD
				// and each "SD" entry appends the next piece of argSD; idxFD and idxSD track how
				// far each string has been consumed.
				for (int i = 0; i < TempDt.Cnt; i++)
				{
					d = TempDt.GetData(i);
					if ("FD".Equals(d.Key))
					{
						// For command "5C00", FD is kept whole instead of being split.
						if (argCMD != "5C00")
						{
							strTmpFD += MakeString(argFD, d, ref idxFD);
						}
						else
						{
							strTmpFD = argFD;
						}
					}
					else if ("SD".Equals(d.Key))
					{
						strTmpSD += MakeString(argSD, d, ref idxSD);
					}
				}
				// Both values are replaced only after the loop finishes. An exception leaves both
				// unchanged, while a definition set with no FD entries leaves argFD empty.
				argFD = strTmpFD;
				argSD = strTmpSD;
			}
			catch//err
			{
			}
		}
		/// <summary>
		/// Mixだったらここで値をとる処理
		/// </summary>
		/// <param name="Data"></param>
		/// <param name="mXml"></param>
		/// <param name="Idx"></param>
		/// <returns></returns>
		public String MakeString(string Data, XMLData mXml, ref int Idx)
		{
			String retString = "";
			if (mXml.Type == "mix")
			{
				// A fixed-length "mix" entry takes Lenfix characters from Idx. For example, with
				// "123456" and Lenfix 2, successive calls give "12" then "34". If too few
				// characters remain, the result is empty and Idx does not move.
				if (mXml.Lenfix > 0)       // 固定長Mix
				{
					if (Data.Length > 0 && Data.Length >= Idx + mXml.Lenfix)
					{
						retString = Data.Substring(Idx, mXml.Lenfix);
						Idx = Idx + mXml.Lenfix;
					}

				}
				else if (mXml.Lenfix == 0 && Data.Contains(","))   // ","区切りのMix
				{
					String[] flstArray = new String[0];

					flstArray = Data.Split(',');    // sv7550用（,区切りのMixのため）

					int len = 0;
					for (int j = 0; j < flstArray.Length; j++)
					{
						len += flstArray[j].Length + ",".Length;
						if (Idx < len)
						{
							retString = flstArray[j];
							break;
						}
					}
					Idx = Idx + retString.Length + ",".Length;
				}
			}
			else     // 固定長又は可変長
			{
				retString = Data;
			}

			// Each piece is converted according to its own entry's InpuType.
			return ConvABToSharpAsterisk(mXml.InpuType, retString);
		}

		/// <summary>
		/// 変換
		/// </summary>
		/// <param name="ptn"></param>
		/// <param name="str"></param>
		/// <returns></returns>
		public string ConvABToSharpAsterisk(int ptn, string str)
		{
			// OucIA patterns always go through ChangeStationString. Z24 does so only for the nine
			// kinds that GetDataType puts in group 1. Every other pattern returns str unchanged.
			string retStr = str;

			DataKind dk;

			switch (ptn)
			{
				case (int)FilterPtn.OucIA_Station:
				case (int)FilterPtn.OucIA_ID:
					{
						retStr = NORREVO.Common.StringCheck.ChangeStationString(str, false);
					}
					break;
				case (int)FilterPtn.Z24:
					{
						//24海外ならデータ種別によって変換有無を決める
						dk = NORREVO.Common.StringCheck.CheckInputLenData(str);

						switch (dk)
						{
							case DataKind.ST_4L_NB:
							case DataKind.ST_4L_NB_GRP:
							case DataKind.ST_5L_NB_HASP:
							case DataKind.ST_5L_NB_2MDG:
							case DataKind.ST_6L_NB_1MDG:
							case DataKind.ST_1L_NB_19MDG:
							case DataKind.GenIDAccount:
							case DataKind.Ft_TL_AC_2digit:
							case DataKind.Fs_FL_AC_PRE:
								{
									retStr = NORREVO.Common.StringCheck.ChangeStationString(str, false);
								}
								break;
						}
					}
					break;
			}

			return (retStr);
		}

		#endregion
	}
}

/*
 * Turns one fixed-size binary fault record into a FaultData object of display strings: a kind
 * code, a timestamp, a unit/slot/circuit position, an alarm level and a multi-line detail text.
 * ToFaultData reads the header bytes directly, then passes the finished kind code to MakeDetail.
 * MakeDetail picks a formatter by that code and appends a hex dump of the whole record. The
 * formatters read fixed byte offsets from the same array and build resource key names from those
 * bytes. They share the helpers ToString, GetBytes, ToStationNo and PadLeftDAN; the class keeps no
 * state besides constants, so calls do not depend on each other.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Resources;
using System.Runtime.Remoting.Messaging;

namespace NorreVo.FaultDisplay
{
     public class AnalyzeFault
	{
		/// <summary>
		/// Length every record must have; ToFaultData rejects any other length, and the highest
		/// fixed offset read by a formatter, byte 77 in the card table, lies inside it.
		/// </summary>
		private const int FAULT_BINSIZE = 128;
		private const byte CONV_NONE = 0;		// ToStringは、16進変換
		private const byte CONV_DECIMAL = 1;		// ToStringは、10進変換

		/// <summary>
		/// byte型配列をデータクラスに変換
		/// </summary>
		/// <param name="_data">byte型配列</param>
		/// <returns>データ群</returns>
		public FaultData ToFaultData(byte[] _data)
		{
			// A wrong-length array, including an empty one, yields null rather than an exception,
			// so callers must check the result for null; a null array would throw on the Length
			// access.
			if (_data.Length != FAULT_BINSIZE) {
				return null;
			}


			// The kind code is stored low byte first, so bytes 1 and 0 are swapped before hex
			// formatting: byte 0 = 0x61 and byte 1 = 0x00 give "0061", the string MakeDetail
			// switches on.
			FaultData data = new FaultData();
			// 障害識別子
			data.Fk = ToString(new byte[] {_data[1], _data[0]}, CONV_NONE);

			// A kind code of FFFF marks a record with no content and is reported as null, the same
			// as a wrong-length array.
			if ("FFFF".Equals(data.Fk))
				return null;
			// 日付
			data.DateTime = ToString(_data[4], CONV_NONE);
			// Bytes 4 to 9 become year/month/day hour:minute:second, each printed as two hex
			// digits, so a byte 0x24 appears as 24; no field is converted to decimal.
			data.DateTime += "/"+ ToString(_data[5], CONV_NONE);
			data.DateTime += "/" + ToString(_data[6], CONV_NONE);
			data.DateTime += " " + ToString(_data[7], CONV_NONE);
			data.DateTime += ":" + ToString(_data[8], CONV_NONE);
			data.DateTime += ":" + ToString(_data[9], CONV_NONE);

			// ユニット/カード
			if (!"FF".Equals(ToString(_data[16], CONV_NONE)))
			{
				// A byte 16 of FF means no unit and leaves UnitSlotCkt unset; otherwise the
				// zero-based value is shown one-based with two digits, so 0x00 gives "01" and 0x09
				// gives "10".
				data.UnitSlotCkt = string.Format("{0:D2}", (byte)(_data[16] + 1));
				// 0000を0001に指定した場合
				// FK==0061
				if ("0061".Equals(data.Fk))
				{
					// For kinds 0061 and 0062 on unit 01 only, a flag byte appends (ACT) for 00 or
					// (STBY) for 01, and any other value adds nothing; kind 0061 reads byte 21 and
					// kind 0062 reads byte 23.
					if ("01".Equals(data.UnitSlotCkt))
					{
						if ("00".Equals(ToString(_data[21], CONV_NONE))) {
							data.UnitSlotCkt += "(ACT)";
						}
						else if ("01".Equals(ToString(_data[21], CONV_NONE))) {
							data.UnitSlotCkt += "(STBY)";
						}
					}
				}
				// FK==0062
				else if ("0062".Equals(data.Fk))
				{
					if ("01".Equals(data.UnitSlotCkt))
					{
						if ("00".Equals(ToString(_data[23], CONV_NONE))) {
							data.UnitSlotCkt += "(ACT)";
						}
						else if ("01".Equals(ToString(_data[23], CONV_NONE))) {
							data.UnitSlotCkt += "(STBY)";
						}
					}
				}
				// ユニット/カード
				if (!"FF".Equals(ToString(_data[17], CONV_NONE)))
				{
					// Slot (byte 17) and circuit (byte 18) follow the same FF-means-absent and
					// plus-one rules, and the circuit is read only when a slot is present: bytes
					// 00, 03, FF give "01-04", or "01(ACT)-04" when the flag above applies.
					data.UnitSlotCkt += "-" + string.Format("{0:D2}", (byte)(_data[17] + 1));
					if (!"FF".Equals(ToString(_data[18], CONV_NONE)))
					{
						data.UnitSlotCkt += "-" + string.Format("{0:D2}", (byte)(_data[18] + 1));
					}
				}
			}
			// 警報レベル
			data.Almk = ToString(GetBytes("03", new byte[] {_data[2]}), CONV_NONE);

			// 詳細情報
			data.Detail = MakeDetail(data.Fk, _data);

			// The alarm level above keeps only the low three bits of byte 2 through GetBytes "03",
			// so 0x0D yields "05". The detail text is built after Fk is set because MakeDetail
			// switches on that string.
			return data;
		}

		/// <summary>
		/// Builds the Detail text from three parts in order: the kind-specific formatter output, a
		/// CRLF, then the hex dump of all 128 bytes. A code that matches no case gets only the
		/// generic FaultUnknown title before the dump.
		/// </summary>
		private string MakeDetail(string _fk, byte[] _data)
		{
			StringBuilder sb = new StringBuilder();

			switch (_fk)
			{
				case "0001":
					sb.Append(Fault0001(_data));
					break;
				case "0012":
					sb.Append(Fault0012(_data));
					break;
				case "0016":
					sb.Append(Fault0016(_data));
					break;
				case "0017":
					sb.Append(Fault0017(_data));
					break;
				case "0021":
					sb.Append(Fault0021(_data));
					break;
				case "0022":
					sb.Append(Fault0022(_data));
					break;
				case "0025":
					sb.Append(Fault0025(_data));
					break;
				case "0026":
					sb.Append(Fault0026(_data));
					break;
				case "0028":
					sb.Append(Fault0028(_data));
					break;
				case "0029":
					sb.Append(Fault0029(_data));
					break;
				case "002B":
					sb.Append(Fault002B(_data));
					break;
				case "002C":
					sb.Append(Fault002C(_data));
					break;
				case "0031":
					sb.Append(Fault0031(_data));
					break;
				case "0032":
					sb.Append(Fault0032(_data));
					break;
				case "0035":
					sb.Append(Fault0035(_data));
					break;
				case "0036":
					sb.Append(Fault0036(_data));
					break;
				case "0038":
					sb.Append(Fault0038(_data));
					break;
				case "0039":
					sb.Append(Fault0039(_data));
					break;
				case "003B":
					sb.Append(Fault003B(_data));
					break;
				case "003C":
					sb.Append(Fault003C(_data));
					break;
				case "0040":
					sb.Append(Fault0040(_data));
					break;
				case "0041":
					sb.Append(Fault0041(_data));
					break;
				case "0042":
					sb.Append(Fault0042(_data));
					break;
				case "0043":
					sb.Append(Fault0043(_data));
					break;
				case "0048":
					sb.Append(Fault0048(_data));
					break;
				case "004A":
					sb.Append(Fault004A(_data));
					break;
				case "0050":
					sb.Append(Fault0050(_data));
					break;
				case "0051":
					sb.Append(Fault0051(_data));
					break;
				case "0052":
					sb.Append(Fault0052(_data));
					break;
				case "0053":
					sb.Append(Fault0053(_data));
					break;
				case "0061":
					sb.Append(Fault0061(_data));
					break;
				case "0062":
					sb.Append(Fault0062(_data));
					break;
				case "0100":
					sb.Append(Fault0100(_data));
					break;
				case "0101":
					sb.Append(Fault0101(_data));
					break;
				case "0102":
					sb.Append(Fault0102(_data));
					break;
				case "0103":
					sb.Append(Fault0103(_data));
					break;
				case "0104":
					sb.Append(Fault0104(_data));
					break;
				case "0105":
					sb.Append(Fault0105(_data));
					break;
				case "0106":
					sb.Append(Fault0106(_data));
					break;
				case "0107":
					sb.Append(Fault0107(_data));
					break;
				case "0108":
					sb.Append(Fault0108(_data));
					break;
				case "0109":
					sb.Append(Fault0109(_data));
					break;
				case "010A":
					sb.Append(Fault010A(_data));
					break;
				case "010B":
					sb.Append(Fault010B(_data));
					break;
				case "010C":
					sb.Append(Fault010C(_data));
					break;
				case "010D":
					sb.Append(Fault010D(_data));
					break;
				case "010E":
					sb.Append(Fault010E(_data));
					break;
				case "010F":
					// Kinds 010F, 0117 and 0118 are decoded only when GetMessage("MARKET") returns
					// "ja"; for any other market they fall back to the generic title, just like an
					// unlisted code.
					if (NORREVO.Common.Message.GetMessage("MARKET").Equals("ja"))
					{
						sb.Append(Fault010F(_data));
					}
					else
					{
						// 具体事象出力
						sb.Append(FaultUnknown());
					}
					break;
				case "0110":
					sb.Append(Fault0110(_data));
					break;
				case "0111":
					sb.Append(Fault0111(_data));
					break;
				case "0112":
					sb.Append(Fault0112(_data));
					break;
				case "0113":
					sb.Append(Fault0113(_data));
					break;
				case "0114":
					sb.Append(Fault0114(_data));
					break;
				case "0115":
					sb.Append(Fault0115(_data));
					break;
				case "0116":
					sb.Append(Fault0116(_data));
					break;
				case "0117":
					// Same market check as kind 010F; a non-"ja" market gets only the generic
					// title.
					if (NORREVO.Common.Message.GetMessage("MARKET").Equals("ja"))
					{
						sb.Append(Fault0117(_data));
					}
					else
					{
						// 具体事象出力
						sb.Append(FaultUnknown());
					}
					break;
				case "0118":
					// Same market check again for kind 0118, which otherwise reuses part of the
					// 0117 tables.
					if (NORREVO.Common.Message.GetMessage("MARKET").Equals("ja"))
					{
						sb.Append(Fault0118(_data));
					}
					else
					{
						// 具体事象出力
						sb.Append(FaultUnknown());
					}
					break;
				case "0119":
					sb.Append(Fault0119(_data));
					break;
				case "011A":
					sb.Append(Fault011A(_data));
					break;
				case "011B":
					sb.Append(Fault011B(_data));
					break;
				case "011C":
					sb.Append(Fault011C(_data));
					break;
				case "011D":
					sb.Append(Fault011D(_data));
					break;
				case "011E":
					sb.Append(Fault011E(_data));
					break;
				case "0120":
					sb.Append(Fault0120(_data));
					break;
				case "0121":
					sb.Append(Fault0121(_data));
					break;
				case "0122":
					sb.Append(Fault0122(_data));
					break;
				// Unlisted codes reach here; the hex dump is still appended below, so the raw
				// bytes stay visible.
				default:
					sb.Append(FaultUnknown());
					break;
			}
			// Most formatters already end their last line with CRLF, so this one usually leaves a
			// blank line between the decoded text and the dump.
			sb.Append("\r\n");
			sb.Append(ToString16(_data));

			return sb.ToString();
		}

		/// <summary>
		/// xxxxxを右詰めとして、左の空白を_pchar指定した文字で埋める
		///（例）xxxx,8,'0'         → 0000xxxx  
		///（例）xxxx,5,'0'         → 0xxxx      
		/// </summary>
		/// <param name="_data">右詰めにしたいデータ</param>
		/// <param name="_totalwidth">全体でいくつのデータにするのか</param>
		/// <param name="_pchar">左の空白を埋める文字</param>
		/// <returns></returns>
		private string PadLeftDAN(string _data,int _totalwidth,char _pchar)
		{
			// Pads on the left and then keeps only the rightmost _totalwidth characters, so it
			// both widens and truncates: "7",3 gives "007", "0123",3 gives "123", and "255",2
			// gives "55". After padding the text is never shorter than the width, so Substring
			// always gets a start of zero or more.
			string resout = string.Empty;
			
			resout = _data.PadLeft(_totalwidth, _pchar);
			resout = resout.Substring(resout.Length - _totalwidth, _totalwidth);

			return resout;
		}

		/// <summary>
		/// byteをstringに変換
		/// </summary>
		/// <param name="_data">変換対象データ</param>
		/// <param name="_conv">変換フラグ 0=16進, 1=10進</param>
		/// <returns>変換した文字列</returns>
		private string ToString(byte _data, byte _conv)
		{
			// CONV_NONE gives exactly two uppercase hex digits (0x0A → "0A"); any other flag gives
			// unpadded decimal (0x0A → "10"). Callers compare the result to literals, so "40"
			// means 0x40 in hex mode but 0x28 in decimal mode.
			if (_conv == CONV_NONE) {
				return string.Format("{0:X2}", _data);
			}
			else {
				return Convert.ToString(_data, 10).ToUpper();
			}
		}
		/// <summary>
		/// byte[]をstringに変換
		/// </summary>
		/// <param name="_data">変換対象データ</param>
		/// <param name="_conv">変換フラグ 0=16進, 1=10進</param>
		/// <returns>変換した文字列</returns>
		private string ToString(byte[] _data, byte _conv)
		{
			// In hex mode the bytes are concatenated in array order, {0x01,0x23} → "0123". In
			// decimal mode the array is read as one big-endian number, {0x01,0x2C} → 1*256+44 =
			// "300"; callers reverse little-endian pairs themselves before calling. An empty array
			// gives "" in hex mode and "0" in decimal mode.
			StringBuilder sb = new StringBuilder();
			if (_conv == CONV_NONE)
			{
				for (int i = 0; i < _data.Length; i++)
				{
					sb.AppendFormat("{0:X2}", _data[i]);
				}
			}
			else
			{
				// baseDを使用して変換
				Int64 wk = 0;
				for (int i = 0; i < _data.Length; i++) {
					wk = (Int64)(wk * 256 + _data[i]);
				}
				sb.AppendFormat(wk.ToString());
			}

			return sb.ToString();
		}

		/// <summary>
		/// 開放者用番号変換
		///  A:＊ B:＃へ変換する。
		///  Fは削る。
		/// </summary>
		/// <param name="_data"></param>
		/// <param name="_conv"></param>
		/// <returns></returns>
		private string ToStationNo(byte[] _data, byte _conv)
		{
			// Builds the hex digit string, maps digit A to * and B to #, and drops every F digit:
			// {0x12,0x3A,0xFF,0xFF} → "123AFFFF" → "123*". Digits C, D and E pass through
			// unchanged, and an F anywhere in the string is removed, not only trailing ones.
			string work = ToString(_data, _conv);
			work = work.Replace("A", "*");
			work = work.Replace("B", "#");
			work = work.Replace("F", "");
			return work;
		}

		/// <summary>
		/// サイズに指定に従った配列(最下位が0番のbyte配列からあるべき形へ)
		/// </summary>
		/// <param name="_format">シフト数とビット数の組(04,44,...)</param>
		/// <param name="_data">byte列(最下位が0番)</param>
		/// <returns>変換後のbyte列</returns>
		private byte[] GetBytes(String _format, byte[] _data)
		{
			// Each comma-separated two-digit entry consumes the next input byte: the first digit
			// is a right shift and the second the number of bits kept. The kept bits are
			// concatenated with the first entry most significant. Example "07,08" on {0x01,0x2C}:
			// 7 bits "0000001" plus 8 bits "00101100" make 15 bits, which become {0x01,0x2C}, read
			// by decimal ToString as 300. The format may not have more entries than the array has
			// bytes, and each digit must be 0 to 8.
			StringBuilder sb = new StringBuilder();

			int sosuu = 0;
			foreach (String sizeStr in _format.Split(',')) {
				int num = _data[sosuu++];
				num = num >> int.Parse(sizeStr.Substring(0, 1));
				// The mask keeps the low n bits after the shift: n = 4 gives 0x0F, n = 1 gives
				// 0x01, n = 8 gives 0xFF.
				int mask = 0xFF >> (8 - Convert.ToInt32(sizeStr.Substring(1, 1)));
				num = num & mask;
				int size = int.Parse(sizeStr.Substring(1, 1));
				sb.Append(Convert.ToString(num, 2).PadLeft(size, '0'));
			}

			List<byte> outList = new List<byte>();
			// Eight-bit chunks are cut from the right end and inserted at the front, so order is
			// kept and only the leftmost byte can be short: 9 bits "1" plus "00000101" give
			// {0x01,0x05}.
			while (0 < sb.Length) {
				String tmp = "";
				if (sb.Length <= 8) {
					tmp = sb.ToString();
					sb.Length = 0;
				}
				else {
					tmp = sb.ToString(sb.Length - 8, 8);
					sb.Length -= 8;
				}
				outList.Insert(0, Convert.ToByte(tmp, 2));
			}
			return outList.ToArray();
		}

		/// <summary>
		/// byteをstringに変換(16進)
		/// </summary>
		/// <param name="_data">変換対象データ</param>
		/// <returns>変換した文字列</returns>
		private string ToString16(byte[] _data)
		{
			// Each byte prints as two hex digits and a space. After every 16th byte a CRLF ends
			// the row; after every other 8th byte a "- " separator splits it. A 128-byte record
			// therefore becomes eight rows of sixteen, each ending in CRLF.
			StringBuilder sb = new StringBuilder();

			int wkcount = 0;
			foreach (byte tmpByte in _data)
			{
				sb.AppendFormat("{0:X2} ", tmpByte);
				wkcount++;
				if (wkcount % 16 == 0) {
					// 16の倍数の場合
					sb.Append("\r\n");
				}
				else if (wkcount % 8 == 0) {
					// 8の倍数の場合
					sb.Append("- ");
				}
			}
			return sb.ToString();
		}


		/// <summary>
		/// 障害情報（具体事象)_詳細情報その１
		/// FK 分からない Titleのみ表示する共通部分
		/// </summary>
		/// <returns>ふぉーまっとされた感じの文字列</returns>
		private string FaultUnknown()
		{
			// Returns only the FKUNKNOWN_TITLE text plus CRLF and reads no bytes, which is why it
			// also serves market-restricted kinds.
			StringBuilder sb = new StringBuilder();
			sb.Append(Properties.Resources.FKUNKNOWN_TITLE + "\r\n");
			return sb.ToString();
		}

		/// <summary>
		/// 障害情報（具体事象）_詳細情報その１
		/// (1-1) DK誤送出指定
		/// </summary>
		/// <returns></returns>
		private string Fault0001(byte[] _data)
		{
			// Byte 20 holds two fields. GetBytes "04" keeps its low nibble, shown in decimal as a
			// key suffix (0x37 → ...INITK_VAL7). GetBytes "44" keeps its high nibble, shown in hex
			// (0x37 → ...DATAK_VAL03). Bytes 21 to 24 print as eight hex digits in stored order. A
			// missing key prints an empty value, because concatenating a null string adds nothing.
			StringBuilder sb = new StringBuilder();
			// タイトル
			sb.Append(Properties.Resources.FK0001_TITLE + "\r\n");
			// 誤送設定値
			sb.Append(Properties.Resources.FK0001_INITK_LABEL);
			string lbl = "FK0001_INITK_VAL" + ToString(GetBytes("04", new byte[] {_data[20]}), CONV_DECIMAL);
			sb.Append(" " + Properties.Resources.ResourceManager.GetString(lbl) + "\r\n");
			// DK番号
			sb.Append(Properties.Resources.FK0001_DATAK_LABEL);
			lbl = "FK0001_DATAK_VAL" + ToString(GetBytes("44", new byte[] {_data[20]}), CONV_NONE);
			sb.Append(" " + Properties.Resources.ResourceManager.GetString(lbl) + "\r\n");
			// 誤送Data
			sb.Append(Properties.Resources.FK0001_DATA_LABEL);
			sb.Append(" " + ToString(new byte[] {_data[21], _data[22], _data[23], _data[24]}, CONV_NONE) + "\r\n");

			return sb.ToString();
		}

		/// <summary>
		/// 障害情報（具体事象）_詳細情報その１
		/// (18-1) CS誤制御
		/// </summary>
		/// <returns></returns>
		private string Fault0012(byte[] _data)
		{
			// The byte-20 lookup falls back to the raw hex when its key is missing. Bytes 21 and
			// 22 are read in stored order as four hex digits and trimmed to three by PadLeftDAN,
			// so {0x01,0x23} prints 123 and the leading hex digit is dropped.
			StringBuilder sb = new StringBuilder();
			// タイトル
			sb.Append(Properties.Resources.FK0012_TITLE + "\r\n");
			// INVK番号
			sb.Append(Properties.Resources.FK0012_INVK_LABEL);
			string lbl = "FK0012_INVK_VAL" + ToString(_data[20], CONV_NONE);
			string wkstr = Properties.Resources.ResourceManager.GetString(lbl);
			if (wkstr == null) {
				wkstr = ToString(_data[20], CONV_NONE);
			}
			sb.Append(" " + wkstr + "\r\n");

			sb.Append(Properties.Resources.FK0012_CSNO_LABEL);
			string disp = ToString(new byte[]{_data[21],_data[22]}, CONV_NONE);
			sb.Append(" " + PadLeftDAN(disp, 3, '0') + "\r\n");

			return sb.ToString();
		}

		/// <summary>
		/// 障害情報（具体事象）_詳細情報その１
		/// (22-1) END
		/// </summary>
		/// <returns></returns>
		private string Fault0016(byte[] _data)
		{
			// The key uses byte 20 in decimal, so 0x0A looks up FK0016_TK_VAL10; a missing key
			// leaves the value blank.
			StringBuilder sb = new StringBuilder();
			// タイトル
			sb.Append(Properties.Resources.FK0016_TITLE + "\r\n");
			// 手順番号
			sb.Append(Properties.Resources.FK0016_TK_LABEL);
			string lbl = "FK0016_TK_VAL" + ToString(_data[20], CONV_DECIMAL);
			sb.Append(" " + Properties.Resources.ResourceManager.GetString(lbl) + "\r\n");
			return sb.ToString();
		}

		/// <summary>
		/// 障害情報（具体事象）_詳細情報その１
		/// (23-1)ハードディスク故障予知
		/// </summary>
		/// <returns></returns>
		private string Fault0017(byte[] _data)
		{
			// Remaining-days text is added only when result byte 20 is 04 and byte 21 is non-zero.
			// A value of 01 picks the one-day text; other values go into FK0017_REMAINING_DAYS as
			// hex digits, so 0x10 appears as 10 and 0x0A as 0A. The single CRLF at the end closes
			// the line for every branch.
			StringBuilder sb = new StringBuilder();
			// タイトル
			sb.Append(Properties.Resources.FK0017_TITLE + "\r\n");
			// 結果
			sb.Append(Properties.Resources.FK0017_RESULT_LABEL);
			string lbl = "FK0017_RESULT_VAL" + ToString(_data[20], CONV_NONE);
			sb.Append(" " + Properties.Resources.ResourceManager.GetString(lbl));
			// 結果が04、残日数が0以上の場合
			if ("04".Equals(ToString(_data[20], CONV_NONE)) && (!"00".Equals(ToString(_data[21], CONV_NONE)))){
				if ("01".Equals(ToString(_data[21], CONV_NONE))) {
					sb.Append(" " + Properties.Resources.FK0017_REMAINING_ONEDAY);
				}
				else {
					sb.Append(" " + string.Format(Properties.Resources.FK0017_REMAINING_DAYS, ToString(_data[21], CONV_NONE)));
				}
			}
			sb.Append("\r\n");
			return sb.ToString();
		}

		/// <summary>
		/// 障害情報（具体事象）_詳細情報その１
		/// (33-1)TK通信不正/通信規定不一致
		/// </summary>
		/// <returns></returns>
		private string Fault0021(byte[] _data)
		{
			// Byte 21, compared in decimal, chooses the layout. A value of 0 prints only the
			// channel number, and 40, 41 and 46 put a package-kind name before it. Any other value
			// leaves only the title. The channel number is byte 20 in decimal.
			StringBuilder sb = new StringBuilder();
			// タイトル
			sb.Append(Properties.Resources.FK0021_TITLE + "\r\n");
			// VALが00だったらDCN
			if ("0".Equals(ToString(_data[21], CONV_DECIMAL))) {
				sb.Append(Properties.Resources.FK0021_DCH_NO_LABEL);
				sb.Append(" " + ToString(_data[20], CONV_DECIMAL) + "\r\n");
			}
			else if ("40".Equals(ToString(_data[21], CONV_DECIMAL))) {
				sb.Append(Properties.Resources.FK0021_PKGKIND_LABEL);
				sb.Append(Properties.Resources.PKGKIND_050_VAL40 + " " + Properties.Resources.FK0021_DCH_NO_LABEL);
				sb.Append(" " + ToString(_data[20], CONV_DECIMAL) + "\r\n");
			}
			else if ("41".Equals(ToString(_data[21], CONV_DECIMAL))) {
				sb.Append(Properties.Resources.FK0021_PKGKIND_LABEL);
				sb.Append(Properties.Resources.PKGKIND_050_VAL41 + " " + Properties.Resources.FK0021_DCH_NO_LABEL);
				sb.Append(" " + ToString(_data[20], CONV_DECIMAL) + "\r\n");
			}
			else if ("46".Equals(ToString(_data[21], CONV_DECIMAL))) {
				sb.Append(Properties.Resources.FK0021_PKGKIND_LABEL);
				sb.Append(Properties.Resources.PKGKIND_050_VAL46 + " " + Properties.Resources.FK0021_DCH_NO_LABEL);
				sb.Append(" " + ToString(_data[20], CONV_DECIMAL) + "\r\n");
			}
			return sb.ToString();
		}

		/// <summary>
		/// 障害情報（具体事象）_詳細情報その１
		/// (34-1)TK定義不正
		/// </summary>
		/// <returns></returns>
		private string Fault0022(byte[] _data)
		{
			StringBuilder sb = new StringBuilder();
			// タイトル
			if (0 <= _data[17] && _data[17] <= 17)
			{
				sb.Append(Properties.Resources.FK0022_CCT_TITLE + "\r\n");
				// CCT番号
				sb.Append(Properties.Resources.FK0022_CCH_NO_LABEL);
				sb.Append(" " + ToString(_data[20], CONV_DECIMAL) + "\r\n");
			}
			else
			{
				sb.Append(Properties.Resources.FK0022_IPT_TITLE + "\r\n");
				// IPT番号
				sb.Append(Properties.Resources.FK0022_IPT_NO_LABEL);
				sb.Append(" " + ToString(_data[20], CONV_DECIMAL) + "\r\n");

				sb.Append(" " + Properties.Resources.FK0022_DEST_IPADDRESS_LABEL);
				sb.Append(" " + ToString(_data[24], CONV_DECIMAL)
				          + @"." + ToString(_data[25], CONV_DECIMAL)
				          + @"." + ToString(_data[26], CONV_DECIMAL)
				          + @"." + ToString(_data[27], CONV_DECIMAL)
				          + "\r\n");
				sb.Append(Fault0022_Detail(_data));
			}

			return sb.ToString();
		}

		/// <summary>
		/// TK定義不正の詳細出力用
		/// </summary>
		/// <param name="_data"></param>
		/// <returns></returns>
		private string Fault0022_Detail(byte[] _data)
		{
			// Byte 21 selects a category and byte 22 a subcode. Each category prints its title
			// with "(byte21-byte22)" in hex, then looks up a category-specific text for byte 22.
			// When that key is missing or empty it prints ", [----]????" instead. A byte 21
			// outside 0x21–0x24 and 0x31 prints only the leading label.
			StringBuilder sb = new StringBuilder();
			sb.Append(" " + Properties.Resources.FK0022_FAULT_DETAIL_LABEL + @" ");
			string str;
			switch (_data[21])
			{
				case 0x21:
					sb.Append(Properties.Resources.FK0022_FD21_VALH21 + @"(" + ToString(_data[21], CONV_NONE) + @"-" + ToString(_data[22], CONV_NONE) + @")");
					str = Properties.Resources.ResourceManager.GetString("FK0022_HARD_VALH" + ToString(_data[22], CONV_NONE));
					if (!string.IsNullOrEmpty(str))
					{
						sb.Append(", " + str + "\r\n");
					}
					else
					{
						sb.Append(", [----]????\r\n");
					}
					break;
				case 0x22:
					sb.Append(Properties.Resources.FK0022_FD21_VALH22 + @"(" + ToString(_data[21], CONV_NONE) + @"-" + ToString(_data[22], CONV_NONE) + @")");
					str = Properties.Resources.ResourceManager.GetString("FK0022_ETHER_VALH" + ToString(_data[22], CONV_NONE));
					if (!string.IsNullOrEmpty(str))
					{
						sb.Append(", " + str + "\r\n");
					}
					else
					{
						sb.Append(", [----]????\r\n");
					}
					break;
				case 0x23:
					sb.Append(Properties.Resources.FK0022_FD21_VALH23 + @"(" + ToString(_data[21], CONV_NONE) + @"-" + ToString(_data[22], CONV_NONE) + @")");
					str = Properties.Resources.ResourceManager.GetString("FK0022_IP_VALH" + ToString(_data[22], CONV_NONE));
					if (!string.IsNullOrEmpty(str))
					{
						sb.Append(", " + str + "\r\n");
					}
					else
					{
						sb.Append(", [----]????\r\n");
					}
					break;
				case 0x24:
					sb.Append(Properties.Resources.FK0022_FD21_VALH24 + @"(" + ToString(_data[21], CONV_NONE) + @"-" + ToString(_data[22], CONV_NONE) + @")");
					str = Properties.Resources.ResourceManager.GetString("FK0022_TCP_VALH" + ToString(_data[22], CONV_NONE));
					if (!string.IsNullOrEmpty(str))
					{
						sb.Append(", " + str + "\r\n");
					}
					else
					{
						sb.Append(", [----]????\r\n");
					}
					// Category 0x24 adds a second line for byte 23, showing its looked-up text or
					// ???? followed by the hex value in parentheses.
					sb.Append(" " + Properties.Resources.FK0022_FD23_LABEL + " ");
					str = Properties.Resources.ResourceManager.GetString("FK0022_TCP_23_VALH" + ToString(_data[23], CONV_NONE));
					if (!string.IsNullOrEmpty(str))
					{
						sb.Append(str);
					}
					else
					{
						sb.Append(@"????");
					}
					sb.Append("(" + ToString(_data[23], CONV_NONE) + ")\r\n");
					break;
				case 0x31:
					// Bit 7 of byte 22 chooses between the two 0x31 titles (0x05 → the _00 title,
					// 0x85 → the _80 title), while the subcode lookup below still uses the whole
					// byte.
					if( (_data[22] & 0x80) == 0 )
					{
						// 送信側
						sb.Append(Properties.Resources.FK0022_FD21_VALH31_00 + @"(" + ToString(_data[21], CONV_NONE) + @"-" + ToString(_data[22], CONV_NONE) + @")");
					}
					else
					{
						// 受信側
						sb.Append(Properties.Resources.FK0022_FD21_VALH31_80 + @"(" + ToString(_data[21], CONV_NONE) + @"-" + ToString(_data[22], CONV_NONE) + @")");
					}
					str = Properties.Resources.ResourceManager.GetString("FK0022_RTP_VALH" + ToString(_data[22], CONV_NONE));
					if (!string.IsNullOrEmpty(str))
					{
						sb.Append(", " + str + "\r\n");
					}
					else
					{
						sb.Append(", [----]????\r\n");
					}
					// The closing line shows byte 23 both in hex and in decimal, e.g. [1F]31, and
					// has no CRLF of its own; the CRLF that MakeDetail appends ends it.
					sb.Append(" " + Properties.Resources.FK0022_BCH_LABEL + " [" + ToString(_data[23], CONV_NONE) + @"]" + ToString(_data[23], CONV_DECIMAL));

					break;
			}
			return sb.ToString();
		}

		/// <summary>
		/// 障害情報（具体事象）_詳細情報その１
		/// (37-1) TKメモリ異常
		/// </summary>
		/// <returns></returns>
		private string Fault0025(byte[] _data)
		{
			// Prints only the title; no record bytes are read.
			StringBuilder sb = new StringBuilder();
			// タイトル

			sb.Append(Properties.Resources.FK0025_TITLE + "\r\n");
			return sb.ToString();
		}

		/// <summary>
		/// 障害情報（具体事象）_詳細情報その１
		/// (38-1) TK障害
		/// </summary>
		/// <returns></returns>
		private string Fault0026(byte[] _data)
		{
			StringBuilder sb = new StringBuilder();
			// タイトル
			sb.Append(Properties.Resources.FK0026_TITLE + "\r\n");
			// 障害要因
			sb.Append(Properties.Resources.FK0026_FT_LABEL);
			string lbl = "FK0026_FT_VAL" + ToString(_data[20], CONV_NONE);
			sb.Append(" " + Properties.Resources.ResourceManager.GetString(lbl) + "\r\n");
			// 障害発生STNO
			if (!"0F".Equals(ToString(_data[20], CONV_NONE))) {
				sb.Append(Properties.Resources.FK0026_LS_LABEL);
				sb.Append(" " + ToStationNo(new byte[] {_data[23], _data[24], _data[25], _data[26]}, CONV_NONE) + "\r\n");
			}
			return sb.ToString();
		}

		/// <summary>
		/// 障害情報（具体事象）_詳細情報その１
		/// (40-1) END(局)
		/// </summary>
		/// <returns></returns>
		private string Fault0028(byte[] _data)
		{
			// Kinds 0028, 0029, 0038 and 0039 share one cause table keyed by byte 20 in hex; only
			// the title and the label resource differ.
			StringBuilder sb = new StringBuilder();
			// タイトル
			sb.Append(Properties.Resources.FK0028_TITLE + "\r\n");
			// 障害要因
			sb.Append(Properties.Resources.FK00280029_FKD_LABEL);
			string lbl = "FK0028002900380039_FKD_VAL" + ToString(_data[20], CONV_NONE);
			sb.Append(" " + Properties.Resources.ResourceManager.GetString(lbl) + "\r\n");
			return sb.ToString();
		}

		/// <summary>
		/// 障害情報（具体事象）_詳細情報その１
		/// (41-1) 遠隔保守テスト結果
		/// </summary>
		/// <returns></returns>
		private string Fault0029(byte[] _data)
		{
			StringBuilder sb = new StringBuilder();
			// タイトル
			sb.Append(Properties.Resources.FK0029_TITLE + "\r\n");
			// 障害要因
			sb.Append(Properties.Resources.FK00280029_FKD_LABEL);
			string lbl = "FK0028002900380039_FKD_VAL" + ToString(_data[20], CONV_NONE);
			sb.Append(" " + Properties.Resources.ResourceManager.GetString(lbl) + "\r\n");
			return sb.ToString();
		}

		/// <summary>
		/// 障害情報（具体事象）_詳細情報その１
		/// (43-1)ERECT　ACT受信　送信完了
		/// </summary>
		/// <returns></returns>
		private string Fault002B(byte[] _data)
		{
			// Same layout as Fault0012: a looked-up byte 20 with raw-hex fallback and a
			// three-digit number from bytes 21 and 22.
			StringBuilder sb = new StringBuilder();
			// タイトル
			sb.Append(Properties.Resources.FK002B_TITLE + "\r\n");

			sb.Append(Properties.Resources.FK002B_DK_LABEL);
			string lbl = "FK002B_DK_VAL" + ToString(_data[20], CONV_NONE);
			string wkstr = Properties.Resources.ResourceManager.GetString(lbl);
			if (wkstr == null) {
				wkstr = ToString(_data[20], CONV_NONE);
			}
			sb.Append(" " + wkstr + "\r\n");

			sb.Append(Properties.Resources.FK002B_CSNO_LABEL);
			string disp = ToString(new byte[] {_data[21],_data[22]}, CONV_NONE);
			sb.Append(" " + PadLeftDAN(disp, 3, '0') + "\r\n");

			return sb.ToString();
		}

		/// <summary>
		/// 障害情報（具体事象）_詳細情報その１
		/// (44-1)ERECT　ACT受信　送信完了
		/// </summary>
		/// <returns></returns>
		private string Fault002C(byte[] _data)
		{
			// The two hex digits of byte 20 are split apart. The high digit is the kind, looked up
			// with fallback to the digit itself; the low digit prints as is. So 0x23 gives kind 2
			// and detail 3.
			StringBuilder sb = new StringBuilder();
			string lbl;
			string wkstr;
			string kind;
			string detail;

			// タイトル
			sb.Append(Properties.Resources.FK002C_TITLE + "\r\n");

			sb.Append(Properties.Resources.FK002C_TK_LABEL);
			kind = ToString(_data[20], CONV_NONE).Substring(0, 1);
			detail = ToString(_data[20], CONV_NONE).Substring(1);
			lbl = "FK002C_TK_VAL" + kind;
			wkstr = Properties.Resources.ResourceManager.GetString(lbl);
			if (wkstr == null) {
				wkstr = kind;
			}
			sb.Append(" " + wkstr + "\r\n");

			sb.Append(Properties.Resources.FK002C_TN_LABEL);
			sb.Append(" " + detail + "\r\n");

			// TK制御不良要因(ACT/STBY切替中で0、TKサービス解除要求応答送信またはTKサービス解除起動要求受信中で2、ERECT応答再送要求／解除ACT/STBY切替要求で3が存在)
			if (kind == "0" || kind == "2" || kind == "3")
			{
				// Only kinds 0, 2 and 3 reach here. Each has its own key prefix for byte 21 with
				// raw-hex fallback, and the default branch cannot be reached because of the
				// enclosing check.
				sb.Append(Properties.Resources.FK002C_OC_LABEL);
				lbl = ToString(_data[21], CONV_NONE);
				switch (kind)
				{
					case "0" :
						wkstr = Properties.Resources.ResourceManager.GetString("FK002C_SMDR_VALH" + lbl);
						if (wkstr == null)
						{
							wkstr = lbl;
						}
						break;
					case "2" :
						wkstr = Properties.Resources.ResourceManager.GetString("FK002C_PMS_VALH" + lbl);
						if (wkstr == null)
						{
							wkstr = lbl;
						}
						break;
					case "3" :
						wkstr = Properties.Resources.ResourceManager.GetString("FK002C_OAI_VALH" + lbl);
						if (wkstr == null)
						{
							wkstr = lbl;
						}
						break;
					default :
						// ありえないが存在しないパターン
						wkstr = lbl;
						break;
				}
				sb.Append(" " + wkstr + "\r\n");
			}
			return sb.ToString();
		}

		/// <summary>
		/// 障害情報（具体事象）_詳細情報その１
		/// (49-1) INVK誤制御
		/// </summary>
		/// <returns></returns>
		private string Fault0031(byte[] _data)
		{
			// Same layout and byte use as Fault0021, reusing its package-kind label but with its
			// own channel label.
			StringBuilder sb = new StringBuilder();
			// タイトル
			sb.Append(Properties.Resources.FK0031_TITLE + "\r\n");
			// VALが00だったらDCN
			if ("0".Equals(ToString(_data[21], CONV_DECIMAL))) {
				sb.Append(Properties.Resources.FK0031_DCH_NO_LABEL);
				sb.Append(" " + ToString(_data[20], CONV_DECIMAL) + "\r\n");
			}
			else if ("40".Equals(ToString(_data[21], CONV_DECIMAL))) {
				sb.Append(Properties.Resources.FK0021_PKGKIND_LABEL);
				sb.Append(Properties.Resources.PKGKIND_050_VAL40 + " " + Properties.Resources.FK0031_DCH_NO_LABEL);
				sb.Append(" " + ToString(_data[20], CONV_DECIMAL) + "\r\n");
			}
			else if ("41".Equals(ToString(_data[21], CONV_DECIMAL))) {
				sb.Append(Properties.Resources.FK0021_PKGKIND_LABEL);
				sb.Append(Properties.Resources.PKGKIND_050_VAL41 + " " + Properties.Resources.FK0031_DCH_NO_LABEL);
				sb.Append(" " + ToString(_data[20], CONV_DECIMAL) + "\r\n");
			}
			else if ("46".Equals(ToString(_data[21], CONV_DECIMAL))) {
				sb.Append(Properties.Resources.FK0021_PKGKIND_LABEL);
				sb.Append(Properties.Resources.PKGKIND_050_VAL46 + " " + Properties.Resources.FK0031_DCH_NO_LABEL);
				sb.Append(" " + ToString(_data[20], CONV_DECIMAL) + "\r\n");
			}
			return sb.ToString();
		}

		/// <summary>
		/// 障害情報（具体事象）_詳細情報その１
		/// (50-1)INVK定義不正
		/// </summary>
		/// <returns></returns>
		private string Fault0032(byte[] _data)
		{
			// Same branching and byte offsets as Fault0022 with FK0032 titles; the address label
			// and the detail lines are shared with kind 0022.
			StringBuilder sb = new StringBuilder();
			// タイトル
			if (0 <= _data[17] && _data[17] <= 17)
			{
				sb.Append(Properties.Resources.FK0032_CCT_TITLE + "\r\n");
				// CCT番号
				sb.Append(Properties.Resources.FK0032_CCH_NO_LABEL);
				sb.Append(" " + ToString(_data[20], CONV_DECIMAL) + "\r\n");
			}
			else
			{
				sb.Append(Properties.Resources.FK0032_IPT_TITLE + "\r\n");
				// IPT番号
				sb.Append(Properties.Resources.FK0032_IPT_NO_LABEL);
				sb.Append(" " + ToString(_data[20], CONV_DECIMAL) + "\r\n");

				sb.Append(" " + Properties.Resources.FK0022_DEST_IPADDRESS_LABEL);
				sb.Append(" " + ToString(_data[24], CONV_DECIMAL)
				          + @"." + ToString(_data[25], CONV_DECIMAL)
				          + @"." + ToString(_data[26], CONV_DECIMAL)
				          + @"." + ToString(_data[27], CONV_DECIMAL)
				          + "\r\n");
				sb.Append(Fault0022_Detail(_data));
			}

			return sb.ToString();
		}

		/// <summary>
		/// 障害情報（具体事象）_詳細情報その１
		/// (53-1)メモリ（ファーム）異常
		/// </summary>
		/// <returns></returns>
		private string Fault0035(byte[] _data)
		{
			// Prints only the title; no record bytes are read.
			StringBuilder sb = new StringBuilder();
			// タイトル

			sb.Append(Properties.Resources.FK0035_TITLE + "\r\n");
			return sb.ToString();
		}

		/// <summary>
		/// 障害情報（具体事象）_詳細情報その１
		/// (54-1) TK閉塞
		/// </summary>
		/// <returns></returns>
		private string Fault0036(byte[] _data)
		{
			// The cause is keyed by byte 20 and the station number comes from bytes 23 to 26, both
			// printed unconditionally here, unlike Fault0026.
			StringBuilder sb = new StringBuilder();
			// タイトル
			sb.Append(Properties.Resources.FK0036_TITLE + "\r\n");

			// 障害要因
			sb.Append(Properties.Resources.FK0036_FT_LABEL);
			string lbl = "FK0036_FT_VAL" + ToString(_data[20], CONV_NONE);
			sb.Append(" " + Properties.Resources.ResourceManager.GetString(lbl) + "\r\n");
			// 障害発生STNO
			sb.Append(Properties.Resources.FK0036_LS_LABEL);
			sb.Append(" " + ToStationNo(new byte[] { _data[23], _data[24], _data[25], _data[26] }, CONV_NONE) + "\r\n");

			// Dtermモデル名
			sb.Append(Properties.Resources.FK0036_Dterm_LABEL);
			// The terminal model is looked up by byte 27 in hex, and the raw hex is printed when
			// the key is missing.
			lbl = Properties.Resources.ResourceManager.GetString("FK0036_Dterm_VAL" + ToString(_data[27], CONV_NONE));
			if (lbl == null) {
				sb.Append(" " + ToString(_data[27], CONV_NONE) + "\r\n");
			}
			else {
				sb.Append(" " + lbl + "\r\n");
			}
			return sb.ToString();
		}

		/// <summary>
		/// 障害情報（具体事象）_詳細情報その１
		/// (56-1) END Sig 局　特番
		/// </summary>
		/// <returns></returns>
		private string Fault0038(byte[] _data)
		{
			StringBuilder sb = new StringBuilder();
			// タイトル
			sb.Append(Properties.Resources.FK0038_TITLE + "\r\n");
			// 原因
			sb.Append(Properties.Resources.FK00380039_FKD_LABEL);
			string lbl = "FK0028002900380039_FKD_VAL" + ToString(_data[20], CONV_NONE);
			sb.Append(" " + Properties.Resources.ResourceManager.GetString(lbl) + "\r\n");
			return sb.ToString();
		}

		/// <summary>
		/// 障害情報（具体事象）_詳細情報その１
		/// (57-1) 番号変換接続不良
		/// </summary>
		/// <returns></returns>
		private string Fault0039(byte[] _data)
		{
			StringBuilder sb = new StringBuilder();
			// タイトル
			sb.Append(Properties.Resources.FK0039_TITLE + "\r\n");
			// 原因
			sb.Append(Properties.Resources.FK00380039_FKD_LABEL);
			string lbl = "FK0028002900380039_FKD_VAL" + ToString(_data[20], CONV_NONE);
			sb.Append(" " + Properties.Resources.ResourceManager.GetString(lbl) + "\r\n");
			return sb.ToString();
		}

		/// <summary>
		/// 障害情報（具体事象）_詳細情報その１
		/// (59-1)SRVK(台播耐)送出
		/// </summary>
		/// <returns></returns>
		private string Fault003B(byte[] _data)
		{
			StringBuilder sb = new StringBuilder();
			// タイトル
			sb.Append(Properties.Resources.FK003B_TITLE + "\r\n");

			sb.Append(Properties.Resources.FK003B_DK_LABEL);
			string lbl = "FK003B_DK_VAL" + ToString(_data[20], CONV_NONE);
			string wkstr = Properties.Resources.ResourceManager.GetString(lbl);
			if (wkstr == null) {
				wkstr = ToString(_data[20], CONV_NONE);
			}
			sb.Append(" " + wkstr + "\r\n");

			sb.Append(Properties.Resources.FK003B_CSNO_LABEL);
			string disp = ToString(new byte[] { _data[21], _data[22] }, CONV_NONE);
			sb.Append(" " + PadLeftDAN(disp, 3, '0') + "\r\n");
			
			sb.Append(Properties.Resources.FK003B_MFLG_LABEL);
			// Byte 26 adds a flag line, looked up in hex with raw-hex fallback; otherwise the
			// layout matches Fault002B.
			lbl = "FK003B_MFLG_VAL" + ToString(_data[26], CONV_NONE);
			wkstr = Properties.Resources.ResourceManager.GetString(lbl);
			if (wkstr == null)
			{
				wkstr = ToString(_data[26], CONV_NONE);
			}
			sb.Append(" " + wkstr + "\r\n");
			
			return sb.ToString();
		}

		/// <summary>
		/// 障害情報（具体事象）_詳細情報その１
		/// (60-1)SRVK(台播耐)送出中断要求
		/// </summary>
		/// <returns></returns>
		private string Fault003C(byte[] _data)
		{
			// Splits byte 20 into kind and detail exactly like Fault002C, but only kind 3 adds the
			// byte-21 cause line.
			StringBuilder sb = new StringBuilder();
			string lbl;
			string wkstr;
			string kind;
			string detail;

			// タイトル
			sb.Append(Properties.Resources.FK003C_TITLE + "\r\n");

			sb.Append(Properties.Resources.FK003C_TK_LABEL);
			kind = ToString(_data[20], CONV_NONE).Substring(0, 1);
			detail = ToString(_data[20], CONV_NONE).Substring(1);
			lbl = "FK003C_TK_VAL" + kind;
			wkstr = Properties.Resources.ResourceManager.GetString(lbl);
			if (wkstr == null) {
				wkstr = kind;
			}
			sb.Append(" " + wkstr + "\r\n");

			sb.Append(Properties.Resources.FK003C_TN_LABEL);
			sb.Append(" " + detail + "\r\n");

			// TK制御不良要因(ACT/STBY切替中で0、TKサービス解除要求応答送信またはTKサービス解除起動要求受信中で3が存在)
			if (kind == "3")
			{
				sb.Append(Properties.Resources.FK003C_OC_LABEL);
				lbl = ToString(_data[21], CONV_NONE);
				wkstr = Properties.Resources.ResourceManager.GetString("FK003C_OAI_VALH" + lbl);
				if (wkstr == null)
				{
					wkstr = lbl;
				}
				sb.Append(" " + wkstr + "\r\n");
			}
			return sb.ToString();
		}

		/// <summary>
		/// 障害情報（具体事象）_詳細情報その１
		/// (64-1)PEG通信中断　RE　受信【相手CS数】
		/// </summary>
		/// <returns></returns>
		private string Fault0040(byte[] _data)
		{
			// Bytes 20 and 21 print in decimal. The count is stored little-endian in bytes 22 and
			// 23, so the pair is reversed before decimal conversion: byte 22 = 0x2C and byte 23 =
			// 0x01 give 300. Kinds 0041, 0050 and 0051 use the same layout.
			StringBuilder sb = new StringBuilder();
			// タイトル
			sb.Append(Properties.Resources.FK0040_TITLE + "\r\n");

			sb.Append(Properties.Resources.FK0040_SRC_LOC_LABEL);
			sb.Append(" " + ToString(_data[20], CONV_DECIMAL) + "\r\n");

			sb.Append(Properties.Resources.FK0040_DST_LOC_LABEL);
			sb.Append(" " + ToString(_data[21], CONV_DECIMAL) + "\r\n");

			sb.Append(Properties.Resources.FK0040_PEG_LABEL);
			sb.Append(" " + ToString(new byte[] { _data[23], _data[22] }, CONV_DECIMAL) + "\r\n");

			return sb.ToString();
		}

		/// <summary>
		/// 障害情報（具体事象）_詳細情報その１
		/// (65-1)PEG通信中断　TK受信
		/// </summary>
		/// <returns></returns>
		private string Fault0041(byte[] _data)
		{
			StringBuilder sb = new StringBuilder();
			// タイトル
			sb.Append(Properties.Resources.FK0041_TITLE + "\r\n");

			sb.Append(Properties.Resources.FK0041_SRC_LOC_LABEL);
			sb.Append(" " + ToString(_data[20], CONV_DECIMAL) + "\r\n");

			sb.Append(Properties.Resources.FK0041_DST_LOC_LABEL);
			sb.Append(" " + ToString(_data[21], CONV_DECIMAL) + "\r\n");

			sb.Append(Properties.Resources.FK0041_PEG_LABEL);
			sb.Append(" " + ToString(new byte[] { _data[23], _data[22] }, CONV_DECIMAL) + "\r\n");

			return sb.ToString();
		}

		/// <summary>
		/// 障害情報（具体事象）_詳細情報その１
		/// (66-1)PEG通信中断　TK送信
		/// </summary>
		/// <returns></returns>
		private string Fault0042(byte[] _data)
		{
			// The unit is byte 20 plus one in decimal without padding; the byte cast wraps, so
			// 0xFF prints 0. Kind 0052 uses the same form.
			StringBuilder sb = new StringBuilder();
			// タイトル
			sb.Append(Properties.Resources.FK0042_TITLE + "\r\n");

			sb.Append(Properties.Resources.FK0042_UNIT_LABEL);
			sb.Append(" " + ToString(new byte[] { (byte)(_data[20] + 1) }, CONV_DECIMAL) + "\r\n");

			return sb.ToString();
		}

		/// <summary>
		/// 障害情報（具体事象）_詳細情報その１
		/// (67-1)受信STNO誤り
		/// </summary>
		/// <returns></returns>
		private string Fault0043(byte[] _data)
		{
			// Fields are printed only when byte 21 is 41 hex; for any other value only the title
			// appears. The number is byte 20 in decimal padded to two digits. Detail codes 01 to
			// 04 are looked up, and others print as hex.
			StringBuilder sb = new StringBuilder();
			// タイトル
			sb.Append(Properties.Resources.FK0043_TITLE + "\r\n");

			// 自局側ACT-READY-SET受信（送信局番号誤り）の場合のみ出力
			if ("41".Equals(ToString(_data[21], CONV_NONE))) {
				// TK番号
				sb.Append(Properties.Resources.FK0043_TRK_LABEL);
				sb.Append(" " + ToString(_data[20], CONV_DECIMAL).PadLeft(2, '0')+"\r\n");

				// 種別
				sb.Append(Properties.Resources.FK0043_KIND);
				sb.Append(" " + Properties.Resources.FK0043_KIND_VALH41 + "\r\n");

				// 詳細
				string detail = ToString(_data[22], CONV_NONE);
				sb.Append(Properties.Resources.FK0043_DETAIL);
				if ("01".Equals(detail) || "02".Equals(detail) || "03".Equals(detail) || "04".Equals(detail)) {
					string lbl = "FK0043_DETAIL_VALH" + detail;
					sb.Append(" " + Properties.Resources.ResourceManager.GetString(lbl) + "\r\n");
				}
				else {
					sb.Append(" " + detail + "\r\n");
				}

			}
			return sb.ToString();
		}

		/// <summary>
		/// 障害情報（具体事象）_詳細情報その１
		/// (72-1)VJ／TK系回路制定異常
		/// </summary>
		/// <returns></returns>
		private string Fault0048(byte[] _data)
		{
			// Bytes 20, 21 and 22 are each looked up in hex; only the third falls back to the raw
			// hex, while the first two print blank when their key is missing.
			StringBuilder sb = new StringBuilder();
			// タイトル
			sb.Append(Properties.Resources.FK0048_TITLE + "\r\n");

			// 障害情報
			sb.Append(Properties.Resources.FK0048_FT_LABEL);
			string lbl = "FK0048_FT_VAL" + ToString(_data[20], CONV_NONE);
			sb.Append(" " + Properties.Resources.ResourceManager.GetString(lbl) + "\r\n");

			// 原予察
			sb.Append(Properties.Resources.FK0048_EO_LABEL);
			lbl = "FK0048_EO_VAL" + ToString(_data[21], CONV_NONE);
			sb.Append(" " + Properties.Resources.ResourceManager.GetString(lbl) + "\r\n");

			// 緊急区分
			sb.Append(Properties.Resources.FK0048_RE_LABEL);
			lbl = Properties.Resources.ResourceManager.GetString("FK0048_RE_VAL" + ToString(_data[22], CONV_NONE));
			if (lbl == null) {
				sb.Append(" " + ToString(_data[22], CONV_NONE) + "\r\n");
			}
			else {
				sb.Append(" " + lbl + "\r\n");
			}

			// ErrorDetail
			sb.Append(Properties.Resources.FK0048_ED_LABEL);
			// GetBytes "08,08" keeps both bytes whole, so this only reverses the little-endian
			// pair into a four-digit hex key: byte 23 = 0x01 and byte 24 = 0x00 give "0001". A
			// value of 0000 prints raw; any other value is looked up and prints blank when the key
			// is missing.
			lbl = ToString(GetBytes("08,08", new byte[] { _data[24], _data[23] }), CONV_NONE);
			if (lbl == "0000") {
				sb.Append(" " + lbl + "\r\n");
			}
			else {
				sb.Append(" " + Properties.Resources.ResourceManager.GetString("FK0048_ED_VAL" + lbl) + "\r\n");
			}

			return sb.ToString();
		}

		/// <summary>
		/// 障害情報（具体事象）_詳細情報その１
		/// (74-1)受信着信通知　考試
		/// </summary>
		/// <returns></returns>
		private string Fault004A(byte[] _data)
		{
			StringBuilder sb = new StringBuilder();
			// タイトル
			sb.Append(Properties.Resources.FK004A_TITLE + "\r\n");

			// TK番号
			sb.Append(Properties.Resources.FK004A_TRK_LABEL);
			// The number has 15 bits: the low seven bits of byte 21 form the high part and byte 20
			// the low byte. So 0x01 and 0x2C give 300, printed at least three digits wide; bit 7
			// of byte 21 is dropped.
			string trkno = ToString(GetBytes("07,08", new byte[] { _data[21], _data[20] }), CONV_DECIMAL);
			sb.Append(" " + trkno.PadLeft(3, '0')  + "\r\n");

			// 信号種別
			sb.Append(Properties.Resources.FK004A_CONSTS_LABEL);
			string fk004akind=ToString(_data[22],CONV_NONE);
			string lbl = "FK004A_CONSTS_VAL" + fk004akind;
			sb.Append(" " + Properties.Resources.ResourceManager.GetString(lbl) + "\r\n");
			
			//詳細種別
			sb.Append(Properties.Resources.FK004A_CTINFO_LABEL);
			// Byte 22 in hex decides the detail line. Codes 01 and 02 print a station number from
			// bytes 23 to 26. Codes 03 and 04 print byte 23 in two decimal digits plus a 15-bit
			// office number built from bytes 25 and 24 like the number above. Other codes print
			// bytes 23 and 24 as raw hex.
			if ("01".Equals(fk004akind) || "02".Equals(fk004akind)){
				// 開放者番号
				lbl = ToStationNo(new byte[] { _data[23], _data[24], _data[25], _data[26] },CONV_NONE);
				sb.Append(" " + lbl + "\r\n");
			}
			else if ("03".Equals(fk004akind) || "04".Equals(fk004akind)){
				// 別番詳細
				lbl = ToString(_data[23], CONV_DECIMAL);
				sb.Append(" " + lbl.PadLeft(2, '0'));
				
				// 局番号
				string kyokuno = ToString(GetBytes("07,08", new byte[] { _data[25], _data[24] }), CONV_DECIMAL);
				sb.Append(" " + kyokuno.PadLeft(3, '0') + "\r\n");
			}
			else{
				sb.Append(" " + ToString(new byte[] { _data[23], _data[24] }, CONV_NONE) + "\r\n");
			}

			// 着番号
			if ("01".Equals(fk004akind)) {
				// Only kinds 01 and 02 add the called number, six bytes from byte 27 passed
				// through ToStationNo.
				sb.Append(Properties.Resources.FK004A_CALLEDNO_LABEL);
				sb.Append(" " + ToStationNo(new byte[] { _data[27], _data[28], _data[29], _data[30], _data[31], _data[32] }, CONV_NONE).TrimEnd('F')+"\r\n");
			}
			else if ("02".Equals(fk004akind)) {
				sb.Append(Properties.Resources.FK004A_CALLEDNO_LABEL);
				sb.Append(" " + ToStationNo(new byte[] { _data[27], _data[28], _data[29], _data[30], _data[31], _data[32] }, CONV_NONE).TrimEnd('F')+"\r\n");
			}
			return sb.ToString();
		}

		/// <summary>
		/// 障害情報（具体事象）_詳細情報その１
		/// (80-1)音響装置送出未完了
		/// </summary>
		/// <returns></returns>
		private string Fault0050(byte[] _data)
		{
			StringBuilder sb = new StringBuilder();
			// タイトル
			sb.Append(Properties.Resources.FK0050_TITLE + "\r\n");

			sb.Append(Properties.Resources.FK0050_SRC_LOC_LABEL);
			sb.Append(" " + ToString(_data[20], CONV_DECIMAL) + "\r\n");

			sb.Append(Properties.Resources.FK0050_DST_LOC_LABEL);
			sb.Append(" " + ToString(_data[21], CONV_DECIMAL) + "\r\n");

			sb.Append(Properties.Resources.FK0050_PEG_LABEL);
			sb.Append(" " + ToString(new byte[] { _data[23], _data[22] }, CONV_DECIMAL) + "\r\n");

			return sb.ToString();
		}

		/// <summary>
		/// 障害情報（具体事象）_詳細情報その１
		/// (81-1) 音響装置送出完了
		/// </summary>
		/// <returns></returns>
		private string Fault0051(byte[] _data)
		{
			StringBuilder sb = new StringBuilder();
			// タイトル
			sb.Append(Properties.Resources.FK0051_TITLE + "\r\n");

			sb.Append(Properties.Resources.FK0051_SRC_LOC_LABEL);
			sb.Append(" " + ToString(_data[20], CONV_DECIMAL) + "\r\n");

			sb.Append(Properties.Resources.FK0051_DST_LOC_LABEL);
			sb.Append(" " + ToString(_data[21], CONV_DECIMAL) + "\r\n");

			sb.Append(Properties.Resources.FK0051_PEG_LABEL);
			sb.Append(" " + ToString(new byte[] { _data[23], _data[22] }, CONV_DECIMAL) + "\r\n");

			return sb.ToString();
		}

		/// <summary>
		/// 障害情報（具体事象）_詳細情報その１
		/// (82-1) 登録ユニット送信
		/// </summary>
		/// <returns></returns>
		private string Fault0052(byte[] _data)
		{
			StringBuilder sb = new StringBuilder();
			// タイトル
			sb.Append(Properties.Resources.FK0052_TITLE + "\r\n");

			sb.Append(Properties.Resources.FK0052_UNIT_LABEL);
			sb.Append(" " + ToString(new byte[] { (byte)(_data[20] + 1) }, CONV_DECIMAL) + "\r\n");

			return sb.ToString();
		}

		/// <summary>
		/// 障害情報（具体事象）_詳細情報その１
		/// (83-1) 送信STNO誤り
		/// </summary>
		/// <returns></returns>
		private string Fault0053(byte[] _data)
		{
			// Same structure as Fault0043, except that only detail code 01 has a looked-up text.
			StringBuilder sb = new StringBuilder();
			// タイトル
			sb.Append(Properties.Resources.FK0053_TITLE + "\r\n");

			// 自局側ACT-READY-SET受信（送信局番号誤り）の場合のみ出力
			if ("41".Equals(ToString(_data[21], CONV_NONE))) {
				// TK番号
				sb.Append(Properties.Resources.FK0053_TRK_LABEL);
				sb.Append(" " + ToString(_data[20], CONV_DECIMAL).PadLeft(2, '0') + "\r\n");

				// 種別
				sb.Append(Properties.Resources.FK0053_KIND);
				sb.Append(" " + Properties.Resources.FK0053_KIND_VALH41 + "\r\n");

				// 詳細
				string detail = ToString(_data[22], CONV_NONE);
				sb.Append(Properties.Resources.FK0053_DETAIL);
				if ("01".Equals(detail)) {
					string lbl = "FK0053_DETAIL_VALH" + detail;
					sb.Append(" " + Properties.Resources.ResourceManager.GetString(lbl) + "\r\n");
				}
				else {
					sb.Append(" " + detail + "\r\n");
				}
			}
			return sb.ToString();
		}

		/// <summary>
		/// 障害情報（具体事象）_詳細情報その１
		/// (97-1) ERECT　ACT受信_送信完了（ERES未受信）
		/// </summary>
		/// <returns></returns>
		private string Fault0061(byte[] _data)
		{
			// The package line appears only when byte 20 is neither 00 nor FF; it joins the
			// package text for byte 20 and the ACT/STBY text for byte 21 on one line.
			StringBuilder sb = new StringBuilder();
			// タイトル
			sb.Append(Properties.Resources.FK0061_TITLE + "\r\n");
			// パッケージ種別 FFの場合は該当テーブルなしのためパッケージ種別部分を表示しない
			if (!("00".Equals(ToString(_data[20], CONV_NONE))) && !("FF".Equals(ToString(_data[20], CONV_NONE)))) {
				sb.Append(Properties.Resources.FK0061_PKGTYPE_LABEL);
				string lbl = "FK0061_PKGTYPE_VALH" + ToString(_data[20], CONV_NONE);
				sb.Append(" " + Properties.Resources.ResourceManager.GetString(lbl));
				lbl = "FK0061_ACTSTBY_VALH" + ToString(_data[21], CONV_NONE);
				sb.Append(" " + Properties.Resources.ResourceManager.GetString(lbl) + "\r\n");
			}
			return sb.ToString();
		}

		/// <summary>
		/// 障害情報（具体事象）_詳細情報その１
		/// (98-1) ユニット間ファーム不整合
		/// </summary>
		/// <returns></returns>
		private string Fault0062(byte[] _data)
		{
			// The difference-kind key uses byte 20 in decimal while the package-kind key uses byte
			// 21 in hex, so the two tables use different suffix styles.
			string wk;
			StringBuilder sb = new StringBuilder();
			// タイトル
			sb.Append(Properties.Resources.FK0062_TITLE + "\r\n");

			//ファーム差分種別
			sb.Append(Properties.Resources.FK0062_DLCHK_LABEL);
			wk = ToString(_data[20], CONV_DECIMAL);
			string lbl = "FK0062_DLCHK_VAL" + wk;
			sb.Append(" " + Properties.Resources.ResourceManager.GetString(lbl) + "\r\n");

			// パッケージ種別
			sb.Append(Properties.Resources.FK0062_PKGTYPE_LABEL);
			wk = ToString(_data[21], CONV_NONE);
			lbl = "FK0062_PKGTYPE_VAL" + wk;
			sb.Append(" " + Properties.Resources.ResourceManager.GetString(lbl) + "\r\n");

			// １形ファーム履歴内部管理
			sb.Append(Properties.Resources.FK0062_FIRMINTERNAL_LABEL);
			sb.Append(" ");
			// Bytes 36 and 37 are decoded as ASCII and kept only when both are letters or digits;
			// otherwise the name is blank but the rest still prints. With 'A', 'B', 0x01, 0x23,
			// 0x04 the line reads AB-0123.04. The blade line below repeats this with bytes 52 to
			// 56.
			wk = System.Text.Encoding.ASCII.GetString(new byte[] { _data[36],_data[37] });
			// ファームが無いとき
			wk = (System.Text.RegularExpressions.Regex.IsMatch(wk, "^[0-9A-Za-z]{2}")) ? wk : "";
			sb.Append(wk);
			sb.Append("-");
			sb.Append(ToString(_data[38], CONV_NONE)+ToString(_data[39], CONV_NONE));
			sb.Append(".");
			sb.Append(ToString(_data[40], CONV_NONE));
			sb.Append("\r\n");
			
			// １形ファーム履歴の履歴ブレード
			sb.Append(Properties.Resources.FK0062_FIRMBLADE_LABEL);
			sb.Append(" ");
			wk = System.Text.Encoding.ASCII.GetString(new byte[] { _data[52],_data[53] });
			// ファームが無いとき
			wk = (System.Text.RegularExpressions.Regex.IsMatch(wk, "^[0-9A-Za-z]{2}")) ? wk : "";
			sb.Append(wk);
			sb.Append("-");
			sb.Append(ToString(_data[54], CONV_NONE)+ToString(_data[55], CONV_NONE));
			sb.Append(".");
			sb.Append(ToString(_data[56], CONV_NONE));
			sb.Append("\r\n");
			
			return sb.ToString();
		}

		/// <summary>
		/// 障害情報（具体事象）_詳細情報その１
		/// (118-1) ACT-STBY統括制御抑止（優先ACT)
		/// </summary>
		/// <returns></returns>
		private string Fault0100(byte[] _data)
		{
			// The card comes from header byte 16 plus one, in two digits, and the control-unit
			// text is keyed by byte 21 in hex.
			StringBuilder sb = new StringBuilder();
			// タイトル
			sb.Append(Properties.Resources.FK0100_TITLE + "\r\n");
			// ACT系カード
			sb.Append(Properties.Resources.FK0100_UNIT_LABEL);
			sb.Append(" " + string.Format("{0:D2}", (byte)(_data[16] + 1)) + "\r\n");
			// 抑止アラーム
			sb.Append(Properties.Resources.FK0100_ALM_LABEL + "\r\n");
			// GetBytes "{i}1" isolates bit i of byte 20, so bits 0 to 4 are tested, and each set
			// bit adds its FK0100_ALM_B{i} text. With 0x05, bits 0 and 2 are listed; bits 5 to 7
			// are never checked.
			for (int i = 0; i <= 4; i++) {
				if ("01".Equals(ToString(GetBytes(string.Format("{0}1", i), new byte[] { _data[20] }), CONV_NONE))) {
					sb.Append(" " + Properties.Resources.ResourceManager.GetString(string.Format("FK0100_ALM_B{0}", i)) + "\r\n");
				}
			}
			// 制御1U/2U
			sb.Append(Properties.Resources.FK0100_1U2U_LABEL);
			sb.Append(" " + Properties.Resources.ResourceManager.GetString(string.Format("FK0100_UNIT_{0}", ToString(_data[21], CONV_NONE))) + "\r\n");
			return sb.ToString();
		}

		/// <summary>
		/// 障害情報（具体事象）_詳細情報その１
		/// (119-1) 抑止アラーム（STBY変更）
		/// </summary>
		/// <returns></returns>
		private string Fault0101(byte[] _data)
		{
			// Same as Fault0100 with FK0101 resources.
			StringBuilder sb = new StringBuilder();
			// タイトル
			sb.Append(Properties.Resources.FK0101_TITLE + "\r\n");
			// ACT系カード
			sb.Append(Properties.Resources.FK0101_UNIT_LABEL);
			sb.Append(" " + string.Format("{0:D2}", (byte)(_data[16] + 1)) + "\r\n");
			// 抑止アラーム
			sb.Append(Properties.Resources.FK0101_ALM_LABEL + "\r\n");
			for (int i = 0; i <= 4; i++) {
				if ("01".Equals(ToString(GetBytes(string.Format("{0}1", i), new byte[] { _data[20] }), CONV_NONE))) {
					sb.Append(" " + Properties.Resources.ResourceManager.GetString(string.Format("FK0101_ALM_B{0}", i)) + "\r\n");
				}
			}
			// 制御1U/2U
			sb.Append(Properties.Resources.FK0101_1U2U_LABEL);
			sb.Append(" " + Properties.Resources.ResourceManager.GetString(string.Format("FK0101_UNIT_{0}", ToString(_data[21], CONV_NONE))) + "\r\n");
			return sb.ToString();
		}

		/// <summary>
		/// 障害情報（具体事象）_詳細情報その１
		/// (120-1)回路有効確認起動出力
		/// </summary>
		/// <returns></returns>
		private string Fault0102(byte[] _data)
		{
			// Byte 22 in decimal chooses the form. A value of 0 prints byte 20 in decimal and,
			// unless byte 21 is FF, the port as hex.
			StringBuilder sb = new StringBuilder();
			string wk;
			// タイトル
			sb.Append(Properties.Resources.FK0102_TITLE + "\r\n");

			// 自動遠隔警報
			if ("0".Equals(ToString(_data[22], CONV_DECIMAL))) {
				sb.Append(Properties.Resources.FK0102_FTDK_LABEL);
				sb.Append(" " + ToString(_data[20], CONV_DECIMAL) + "\r\n");
				wk = ToString(_data[21], CONV_NONE);
				if (!"FF".Equals(wk)) {
					sb.Append(Properties.Resources.FK0102_PORT_LABEL);
					sb.Append(" " + wk + "\r\n");
				}
			}
			// 自動升順
			else {
				// For a non-zero byte 22, the package name comes from the PKGKIND_050 table keyed
				// by that decimal value, or "-" when missing, with the port appended on the same
				// line.
				sb.Append(" " + Properties.Resources.FK0102_PKGKIND_LABEL);
				wk = ToString(_data[22], CONV_DECIMAL);
				string lbl = "PKGKIND_050_VAL" + wk;
				sb.Append((Properties.Resources.ResourceManager.GetString(lbl) == null) ? "-" : Properties.Resources.ResourceManager.GetString(lbl));
				wk = ToString(_data[21], CONV_NONE);
				if (!"FF".Equals(wk)) {
					sb.Append(" / " + Properties.Resources.FK0102_PORT_LABEL);
					sb.Append(" " + wk);
				}
				sb.Append("\r\n");

				sb.Append(" " + Properties.Resources.FK0102_FTDK_LABEL);
				wk = ToString(_data[20], CONV_DECIMAL);
				sb.Append("(" + wk + @") / ");

				// The byte-20 code is then resolved in a table chosen by the package value: 40, 46
				// and 60 use the BRI keys, 41 and 45 the PRI keys, 42 the CCT keys, and 43 and 47
				// the DTI keys. Any other value, or a missing key, prints "-".
				switch (ToString(_data[22], CONV_DECIMAL))
				{
					case "40":
					case "46":
					case "60":
						lbl = "FK0102_FTDK_BRI_VAL" + wk;
						sb.Append(((Properties.Resources.ResourceManager.GetString(lbl) == null) ? "-" : Properties.Resources.ResourceManager.GetString(lbl)) + "\r\n");
						break;
					case "41":
					case "45":
						lbl = "FK0102_FTDK_PRI_VAL" + wk;
						sb.Append(((Properties.Resources.ResourceManager.GetString(lbl) == null) ? "-" : Properties.Resources.ResourceManager.GetString(lbl)) + "\r\n");
						break;
					case "42":
						lbl = "FK0102_FTDK_CCT_VAL" + wk;
						sb.Append(((Properties.Resources.ResourceManager.GetString(lbl) == null) ? "-" : Properties.Resources.ResourceManager.GetString(lbl)) + "\r\n");
						break;
					case "43":
					case "47":
						lbl = "FK0102_FTDK_DTI_VAL" + wk;
						sb.Append(((Properties.Resources.ResourceManager.GetString(lbl) == null) ? "-" : Properties.Resources.ResourceManager.GetString(lbl)) + "\r\n");
						break;
					default:
						sb.Append("-\r\n");
						break;
				}

			}
			return sb.ToString();
		}

		/// <summary>
		/// 障害情報（具体事象）_詳細情報その１
		/// (121-1) ERECT 誤送出（（２１）を除く）
		/// </summary>
		/// <returns></returns>
		private string Fault0103(byte[] _data)
		{
			// Like Fault0102 without the code line: when byte 22 is 0, only the port is printed,
			// or an empty line when byte 21 is FF.
			StringBuilder sb = new StringBuilder();
			string wk;
			// タイトル
			sb.Append(Properties.Resources.FK0103_TITLE + "\r\n");

			// 自動遠隔警報
			if ("0".Equals(ToString(_data[22], CONV_DECIMAL))) {
				wk = ToString(_data[21], CONV_NONE);
				if (!"FF".Equals(wk)) {
					sb.Append(Properties.Resources.FK0103_PORT_LABEL);
					sb.Append(" " + wk);
				}
				sb.Append("\r\n");
			}
			// 自動升順
			else {
				sb.Append(" " + Properties.Resources.FK0103_PKGKIND_LABEL);
				wk = ToString(_data[22], CONV_DECIMAL);
				string lbl = "PKGKIND_050_VAL" + wk;
				sb.Append((Properties.Resources.ResourceManager.GetString(lbl) == null) ? "-" : Properties.Resources.ResourceManager.GetString(lbl));
				wk = ToString(_data[21], CONV_NONE);
				if (!"FF".Equals(wk)) {
					sb.Append(" / " + Properties.Resources.FK0103_PORT_LABEL);
					sb.Append(" " + wk);
				}
				sb.Append("\r\n");
			}
			return sb.ToString();
		}

		/// <summary>
		/// 障害情報（具体事象）_詳細情報その１
		/// (122-1) 未受信STNO通知過剰起動
		/// </summary>
		/// <returns></returns>
		private string Fault0104(byte[] _data)
		{
			StringBuilder sb = new StringBuilder();

			// タイトル
			sb.Append(Properties.Resources.FK0104_TITLE + "\r\n");

			// パッケージ種別
			sb.Append(Properties.Resources.FK0104_PKGKIND_LABEL);
			// Byte 20 in decimal keys the shared PKGKIND_050 table and is also shown in
			// parentheses, so 0x28 uses PKGKIND_050_VAL40 and prints "(40)". Kinds 0105, 0106 and
			// 010B print the same way.
			string wk = ToString(_data[20], CONV_DECIMAL);
			string lbl = "PKGKIND_050_VAL" + wk;
			sb.Append(" " + Properties.Resources.ResourceManager.GetString(lbl) + " (" + wk + ")\r\n");
			return sb.ToString();
		}

		/// <summary>
		/// 障害情報（具体事象）_詳細情報その１
		/// (123-1) FW_REQ誤送出
		/// </summary>
		/// <returns></returns>
		private string Fault0105(byte[] _data)
		{
			StringBuilder sb = new StringBuilder();

			// タイトル
			sb.Append(Properties.Resources.FK0105_TITLE + "\r\n");

			// パッケージ種別
			sb.Append(Properties.Resources.FK0105_PKGKIND_LABEL);
			string wk = ToString(_data[20], CONV_DECIMAL);
			string lbl = "PKGKIND_050_VAL" + wk;
			sb.Append(" " + Properties.Resources.ResourceManager.GetString(lbl) + " (" + wk + ")\r\n");
			return sb.ToString();
		}

		/// <summary>
		/// 障害情報（具体事象）_詳細情報その１
		/// (124-1) アイドル回線誤選択
		/// </summary>
		/// <returns></returns>
		private string Fault0106(byte[] _data)
		{
			StringBuilder sb = new StringBuilder();

			// タイトル
			sb.Append(Properties.Resources.FK0106_TITLE + "\r\n");

			// パッケージ種別
			sb.Append(Properties.Resources.FK0106_PKGKIND_LABEL);
			string wk = ToString(_data[20], CONV_DECIMAL);
			string lbl = "PKGKIND_050_VAL" + wk;
			sb.Append(" " + Properties.Resources.ResourceManager.GetString(lbl) + " (" + wk + ")\r\n");
			return sb.ToString();
		}

		/// <summary>
		/// 障害情報（具体事象）_詳細情報その１
		/// (125-1) BIT TABLE 値異常
		/// </summary>
		/// <returns></returns>
		private string Fault0107(byte[] _data)
		{
			// Byte 20 prints in decimal with no lookup.
			StringBuilder sb = new StringBuilder();

			// タイトル
			sb.Append(Properties.Resources.FK0107_TITLE + "\r\n");
			// パッケージ値
			sb.Append(Properties.Resources.FK0107_VALUENO_LABEL);
			sb.Append(" " + ToString(_data[20], CONV_DECIMAL) + "\r\n");
			return sb.ToString();
		}

		/// <summary>
		/// 障害情報（具体事象）_詳細情報その１
		/// (126-1) END自動（遠隔）誤送出
		/// </summary>
		/// <returns></returns>
		private string Fault0108(byte[] _data)
		{
			StringBuilder sb = new StringBuilder();
			// タイトル
			sb.Append(Properties.Resources.FK0108_TITLE + "\r\n");
			return sb.ToString();
		}

		/// <summary>
		/// 障害情報（具体事象）_詳細情報その１
		/// (127-1) カード認識誤り
		/// </summary>
		/// <returns></returns>
		private string Fault0109(byte[] _data)
		{
			// Reuses the FK0104 labels. Byte 21 keys the PKGKIND_FB01 table in hex and is shown
			// with an h suffix, and the port is byte 58 in decimal unless it is FF.
			string wk;
			StringBuilder sb = new StringBuilder();
			// タイトル
			sb.Append(Properties.Resources.FK0109_TITLE + "\r\n");
			sb.Append(" " + Properties.Resources.FK0104_PKGKIND_LABEL);
			wk = ToString(_data[20], CONV_DECIMAL);
			string lbl = "PKGKIND_050_VAL" + wk;
			sb.Append(" " + Properties.Resources.ResourceManager.GetString(lbl) + " (" + wk + ")\r\n");
			sb.Append(" " + Properties.Resources.FK0104_FW_LABEL);
			wk = ToString(_data[21], CONV_NONE);
			lbl = "PKGKIND_FB01_VALH" + wk;
			sb.Append(" " + Properties.Resources.ResourceManager.GetString(lbl) + " (" + wk + @"h)");
			
			sb.Append(" / " + Properties.Resources.FK0104_FW_PORT_LABEL);
			sb.Append((!"FF".Equals(ToString(_data[58], CONV_NONE))) ? ToString(_data[58], CONV_DECIMAL) : "-");
			// 1UのDCを含めた場合の出力
			sb.Append(" / " + Properties.Resources.FK0104_FW_DC_LABEL);
			// Byte 25 gives three outcomes: FF prints "-", 00 the not-mounted text and any other
			// value the mounted text.
			if ("FF".Equals(ToString(_data[25], CONV_NONE))) {
				sb.Append("-");
			}
			else {
				sb.Append(("00".Equals(ToString(_data[25], CONV_NONE))) ? Properties.Resources.FK0104_DC_UNMOUNT : Properties.Resources.FK0104_DC_MOUNT);
			}

			sb.Append("\r\n");
			return sb.ToString();
		}
        
		/// <summary>
		/// 障害情報（具体事象）_詳細情報その１
		/// (128-1) 内蔵カード未定義または回路定義未確認
		/// </summary>
		/// <returns></returns>
		private string Fault010A(byte[] _data)
		{
			StringBuilder sb = new StringBuilder();
			// タイトル
			sb.Append(Properties.Resources.FK010A_TITLE + "\r\n");
			return sb.ToString();
		}

		/// <summary>
		/// 障害情報（具体事象）_詳細情報その１
		/// (131-1) パッケージ種別不一致
		/// </summary>
		/// <returns></returns>
		private string Fault010B(byte[] _data)
		{
			StringBuilder sb = new StringBuilder();
			// タイトル
			sb.Append(Properties.Resources.FK010B_TITLE + "\r\n");
			sb.Append(Properties.Resources.FK010B_PKGKIND_LABEL);
			string wk = ToString(_data[20], CONV_DECIMAL);
			string lbl = "PKGKIND_050_VAL" + wk;
			sb.Append(" " + Properties.Resources.ResourceManager.GetString(lbl) + " (" + wk + ")\r\n");
			return sb.ToString();
		}

		/// <summary>
		/// 障害情報（具体事象）_詳細情報その１
		/// (132-1) ファーム世代不整合
		/// </summary>
		/// <returns></returns>
		private string Fault010C(byte[] _data)
		{
			StringBuilder sb = new StringBuilder();
			// タイトル
			sb.Append(Properties.Resources.FK010C_TITLE + "\r\n");
			sb.Append(Properties.Resources.FK010C_PKGKIND_LABEL);
			string wk=ToString(_data[20], CONV_DECIMAL);
			string lbl = "PKGKIND_050_VAL" + wk;
			wk=ToString(_data[20], CONV_DECIMAL);
			sb.Append(" " + Properties.Resources.ResourceManager.GetString(lbl) + " (" + wk + ")\r\n");

			sb.Append(Properties.Resources.FK010C_FIRMINTERNAL_LABEL);
			byte[] resultU;
			byte[] resultL;

			// Each of bytes 21 and 22 is split into nibbles by GetBytes "44" and "04" and shown as
			// one hex digit each, so 0x2A prints 2.A.
			resultU = GetBytes("44", new byte[] { _data[21] });
			resultL = GetBytes("04", new byte[] { _data[21] });
			sb.Append(" " + string.Format("{0:X1}",resultU[0]) + "." + string.Format("{0:X1}",resultL[0]));
            sb.Append("\r\n");

			sb.Append(Properties.Resources.FK010C_FIRMBLADE_LABEL);
			resultU = GetBytes("44", new byte[] { _data[22] });
			resultL = GetBytes("04", new byte[] { _data[22] });
			sb.Append(" " + string.Format("{0:X1}", resultU[0]) + "." + string.Format("{0:X1}", resultL[0]));
			sb.Append("\r\n");
			return sb.ToString();
		}

		/// <summary>
		/// 障害情報（具体事象）_詳細情報その１
		/// (133-1) 機種不整合
		/// </summary>
		/// <returns></returns>
		private string Fault010D(byte[] _data)
		{
			StringBuilder sb = new StringBuilder();
			// AppendLine ends the title with Environment.NewLine rather than the literal CRLF used
			// by the other formatters.
			sb.AppendLine(Properties.Resources.FK010D_TITLE);
			return sb.ToString();
		}

		/// <summary>
		/// 障害情報（具体事象）_詳細情報その１
		/// (134-1) CPU不整合
		/// </summary>
		/// <returns></returns>
		private string Fault010E(byte[] _data)
		{
			StringBuilder sb = new StringBuilder();
			// タイトル
			sb.Append(Properties.Resources.FK010E_TITLE + "\r\n");

			sb.Append(Properties.Resources.FK010E_CPUKIND_LABEL);
			// A missing key returns null, and the Length check then throws; the catch turns that
			// into the same raw-hex fallback as an empty text. Several later formatters repeat
			// this try/catch pattern.
			try {
				string lbl = Properties.Resources.ResourceManager.GetString("FK010E_CPU_VAL" + ToString(_data[20], CONV_NONE));
				if (0 < lbl.Length)
				{
					sb.Append(" " + lbl + "\r\n");
				}
				else
				{
					sb.Append(" " + ToString(_data[20], CONV_NONE) + "\r\n");
				}
			} catch {
				sb.Append(" " + ToString(_data[20], CONV_NONE) + "\r\n");
			}
			return sb.ToString();
		}

		/// <summary>
		/// 障害情報（具体事象）_詳細情報その１
		/// (135-1)TK途絶（DTI-STBY未返送）DTI途絶
		/// </summary>
		/// <returns></returns>
		private string Fault010F(byte[] _data)
		{
			// Same as Fault0036 except that the cause table uses FK010F keys; the station-number
			// and terminal-model lines reuse the FK0036 label and table.
			StringBuilder sb = new StringBuilder();
			// タイトル
			sb.Append(Properties.Resources.FK010F_TITLE + "\r\n");
			// 障害要因
			sb.Append(Properties.Resources.FK010F_DT_LABEL);
			string lbl = "FK010F_DT_VAL" + ToString(_data[20], CONV_NONE);
			sb.Append(" " + Properties.Resources.ResourceManager.GetString(lbl) + "\r\n");
			// 障害発生STNO
			sb.Append(Properties.Resources.FK0036_LS_LABEL);
			sb.Append(" " + ToStationNo(new byte[] { _data[23], _data[24], _data[25], _data[26] }, CONV_NONE) + "\r\n");
			// Dtermモデル名
			sb.Append(Properties.Resources.FK0036_Dterm_LABEL);
			lbl = Properties.Resources.ResourceManager.GetString("FK0036_Dterm_VAL" + ToString(_data[27], CONV_NONE));
			if (lbl == null) {
				sb.Append(" " + ToString(_data[27], CONV_NONE) + "\r\n");
			}
			else {
				sb.Append(" " + lbl + "\r\n");
			}
			return sb.ToString();
		}

		/// <summary>
		/// 障害情報（具体事象）_詳細情報その１
		/// (136-1)INVK/CONST用メモリ異常
		/// </summary>
		/// <returns></returns>
		private string Fault0110(byte[] _data)
		{
			// Byte 21 is the looked-up code, and bytes 22 to 27 print as a timestamp in the same
			// two-hex-digit form as the header date.
			StringBuilder sb = new StringBuilder();
			// タイトル
			sb.Append(Properties.Resources.FK0110_TITLE + "\r\n");
			// FK障害識別子
			sb.Append(Properties.Resources.FK0110_FKD_LABEL);
			try
			{
				string lbl = Properties.Resources.ResourceManager.GetString("FK0110_FKD_VAL" + ToString(_data[21], CONV_NONE));
				if (0 < lbl.Length)
				{
					sb.Append(" " + lbl + "\r\n");
				}
				else
				{
					sb.Append(" " + ToString(_data[21], CONV_NONE) + "\r\n");
				}
			}
			catch {
				sb.Append(" " + ToString(_data[21], CONV_NONE) + "\r\n");
			}

			sb.Append(Properties.Resources.FK0110_LSCT_LABEL);
			sb.Append(" ");
			sb.Append(ToString(_data[22],CONV_NONE));	// 年
			sb.Append("/" + ToString(_data[23],CONV_NONE));	// 月
			sb.Append("/" + ToString(_data[24],CONV_NONE));	// 日
			sb.Append(" " + ToString(_data[25],CONV_NONE));	// 時
			sb.Append(":" + ToString(_data[26],CONV_NONE));	// 分
			sb.Append(":" + ToString(_data[27],CONV_NONE));	// 秒
			sb.Append("\r\n");
			
			return sb.ToString();
		}

		/// <summary>
		/// 障害情報（具体事象）_詳細情報その１
		/// (137-1)回線変換不正
		/// </summary>
		/// <returns></returns>
		private string Fault0111(byte[] _data)
		{
			StringBuilder sb = new StringBuilder();
			// タイトル
			sb.Append(Properties.Resources.FK0111_TITLE + "\r\n");
			return sb.ToString();
		}

		/// <summary>
		/// 障害情報（具体事象）_詳細情報その１
		/// (138-1) WORK-RAM 異常
		/// </summary>
		/// <returns></returns>
		private string Fault0112(byte[] _data)
		{
			StringBuilder sb = new StringBuilder();
			// タイトル
			sb.Append(Properties.Resources.FK0112_TITLE + "\r\n");
			// Labels are right-padded to 18 characters before the colon so that the values line
			// up.
			sb.Append(Properties.Resources.FK0112_2UI_LABEL.PadRight(18,' ')+@":");
			try
			{
				string lbl = Properties.Resources.ResourceManager.GetString("FK0112_2UI_VAL" + ToString(_data[20], CONV_NONE));
				if (0 < lbl.Length)
				{
					sb.Append(" " + lbl);
				}
				else
				{
					sb.Append(" " + ToString(_data[20], CONV_NONE));
				}
			}
			catch {
				sb.Append(" " + ToString(_data[20], CONV_NONE));
			}
			sb.Append("\r\n");

			sb.Append(Properties.Resources.FK0112_FAULTI_LABEL.PadRight(18,' ')+@":");
			try
			{
				string lbl = Properties.Resources.ResourceManager.GetString("FK0112_FAULTI_VAL" + ToString(_data[21], CONV_NONE));
				if (0 < lbl.Length)
				{
					sb.Append(" " + lbl);
				}
				else
				{
					sb.Append(" " + ToString(_data[21], CONV_NONE));
				}
			}
			catch {
				sb.Append(" " + ToString(_data[21], CONV_NONE));
			}
			sb.Append("\r\n");

			sb.Append(Fault0112_CardInfo(_data));
			
			return sb.ToString();
		}

		/// <summary>
		/// カード情報出力共通部分
		/// </summary>
		/// <param name="_data"></param>
		/// <returns></returns>
		private string Fault0112_CardInfo(byte[] _data)
		{
			// Scans 18 slots. Slot i has its card type at byte 42+2(i−1), its port at the next
			// byte and its status at byte 24+(i−1). So slot 1 reads bytes 42, 43 and 24, and slot
			// 18 reads 76, 77 and 41. A card-type byte of FF skips the slot entirely.
			StringBuilder sb = new StringBuilder();
			sb.Append("Card information: \r\n");
			StringBuilder sbcardname=new StringBuilder();
			for(int i=1;i<=18;i++)
			{
				// スロット位置1～18まで確認する。 無しは出力しない
				if( _data[((i-1)*2)+42] != 0xFF)
				{
					// スロット番号 00H=1 01H=2～で出力する
					sb.Append("SLOT" + i.ToString().PadRight(2,' ') + @":");

					// 障害情報_カード種別
					sb.Append(@"[" + ToString(_data[((i-1)*2)+42],CONV_NONE) + @"]");

					// 障害情報_ポート番号
					sb.Append(@"[" + ToString(_data[((i-1)*2)+43],CONV_NONE) + @"]");

					// 障害情報_カードステータス
					sb.Append(@"[" + ToString(_data[(i - 1) + 24], CONV_NONE) + @"]");

					sb.Append(" ");
					sbcardname.Length = 0;
					// Card-type codes map to the short names listed, and an unlisted type leaves
					// only the hex in parentheses. The result is padded to nine columns, e.g.
					// "DLC(12h) ".
					switch(_data[((i-1)*2)+42])
					{
						case 0x12:
							sbcardname.Append("DLC");
							break;
						case 0x20:
							sbcardname.Append("LC");
							break;
						case 0x30:
							sbcardname.Append("COT");
							break;
						case 0x40:
							sbcardname.Append("LD");
							break;
						case 0x50:
							sbcardname.Append("OD");
							break;
						case 0x60:
							sbcardname.Append("BRT");
							break;
						case 0x70:
							sbcardname.Append("PRT");
							break;
						case 0x72:
							sbcardname.Append("DTI");
							break;
						case 0x75:
							sbcardname.Append("HOFU");
							break;
						case 0x91:
							sbcardname.Append("CSI");
							break;
						case 0x92:
							sbcardname.Append("CSI");
							break;
						case 0x97:
							sbcardname.Append("DTI");
							break;
						case 0xa0:
							sbcardname.Append("VM00");
							break;
						case 0xa5:
							sbcardname.Append("PVA");
							break;
						case 0xd0:
							sbcardname.Append("CCT");
							break;
						default:
							break;
					}
					sbcardname.Append(@"(" + ToString(_data[((i-1)*2)+42],CONV_NONE) + @"h)");
					sb.Append(sbcardname.ToString().PadRight(9,' '));
					// ポート番号1～16 FFの場合はポートなし→--を出力する
					sb.Append(" " + Properties.Resources.FK0112_PORT_LABEL);
					// Port FF prints -- and any other value prints in decimal.
					if(_data[((i-1)*2)+43]==0xff)
					{
						sb.Append(@"--");
					}
                    else
                    {
                        sb.Append(ToString(_data[((i - 1) * 2) + 43], CONV_DECIMAL));
                    }
					// カードステータス
					sb.Append(" " + Properties.Resources.FK0112_STATUS_LABEL);
					// Status FF prints the FK0112_ONLINE text and every other value the
					// FK0112_INITIALIZE text.
					if (_data[(i - 1) + 24] == 0xff)
					{
						sb.Append(Properties.Resources.FK0112_ONLINE);
					}
					else
					{
						sb.Append(Properties.Resources.FK0112_INITIALIZE);
					}
					sb.Append("\r\n");
				}
			}
			return sb.ToString();
		}

		/// <summary>
		/// 障害情報（具体事象）_詳細情報その１
		/// (139-1) ランドマーク異常
		/// </summary>
		/// <returns></returns>
		private string Fault0113(byte[] _data)
		{
			// Looks up byte 20 in the FK0113 table with raw-hex fallback, then appends the shared
			// card list.
			StringBuilder sb = new StringBuilder();
			// タイトル
			sb.Append(Properties.Resources.FK0113_TITLE + "\r\n");
			sb.Append(Properties.Resources.FK0113_2UI_LABEL.PadRight(18,' ')+@":");
			try
			{
				string lbl = Properties.Resources.ResourceManager.GetString("FK0113_2UI_VAL" + ToString(_data[20], CONV_NONE));
				if (0 < lbl.Length)
				{
					sb.Append(" " + lbl);
				}
				else
				{
					sb.Append(" " + ToString(_data[20], CONV_NONE));
				}
			}
			catch {
				sb.Append(" " + ToString(_data[20], CONV_NONE));
			}
			sb.Append("\r\n");

			sb.Append(Fault0112_CardInfo(_data));

			return sb.ToString();
		}

		/// <summary>
		/// 障害情報（具体事象）_詳細情報その１
		/// (140-1) ユニット異常
		/// </summary>
		/// <returns></returns>
		private string Fault0114(byte[] _data)
		{
			StringBuilder sb = new StringBuilder();
			// タイトル
			sb.Append(Properties.Resources.FK0114_TITLE + "\r\n");
			return sb.ToString();
		}

		/// <summary>
		/// 障害情報（具体事象）_詳細情報その１
		/// (141-1) リセット発生
		/// </summary>
		/// <returns></returns>
		private string Fault0115(byte[] _data)
		{
			// The cause is byte 20 with raw-hex fallback.
			StringBuilder sb = new StringBuilder();
			// タイトル
			sb.Append(Properties.Resources.FK0115_TITLE + "\r\n");
			// 要因
			sb.Append(Properties.Resources.FK0115_RESETI_LABEL);
			try
			{
				string lbl = Properties.Resources.ResourceManager.GetString("FK0115_RESETI_VAL" + ToString(_data[20], CONV_NONE));
				if (0 < lbl.Length)
				{
					sb.Append(" " + lbl + "\r\n");
				}
				else
				{
					sb.Append(" " + ToString(_data[20], CONV_NONE) + "\r\n");
				}
			}
			catch {
				sb.Append(" " + ToString(_data[20], CONV_NONE) + "\r\n");
			}
			// Byte 21 gets its own line only when the cause byte is 02.
			if ("02".Equals(ToString(_data[20], CONV_NONE))) {
				sb.Append(Properties.Resources.FK0115_2UI_LABEL);
				try
				{
					string lbl = Properties.Resources.ResourceManager.GetString("FK0115_2UI_VAL" + ToString(_data[21], CONV_NONE));
					if (0 < lbl.Length)
					{
						sb.Append(" " + lbl + "\r\n");
					}
					else
					{
						sb.Append(" " + ToString(_data[21], CONV_NONE) + "\r\n");
					}
				}
				catch {
					sb.Append(" " + ToString(_data[21], CONV_NONE) + "\r\n");
				}
			}
			return sb.ToString();
		}

		/// <summary>
		/// 障害情報（具体事象）_詳細情報その１
		/// (144-1) ハードウェア障害
		/// </summary>
		/// <returns></returns>
		private string Fault0116(byte[] _data)
		{
			// Reuses the FK0112 label and table for byte 20, then appends the shared card list.
			StringBuilder sb = new StringBuilder();
			// タイトル
			sb.Append(Properties.Resources.FK0116_TITLE + "\r\n");
			sb.Append(Properties.Resources.FK0112_2UI_LABEL.PadRight(18, ' ') + @":");
			try
			{
				string lbl = Properties.Resources.ResourceManager.GetString("FK0112_2UI_VAL" + ToString(_data[20], CONV_NONE));
				if (0 < lbl.Length)
				{
					sb.Append(" " + lbl);
				}
				else
				{
					sb.Append(" " + ToString(_data[20], CONV_NONE));
				}
			}
			catch {
				sb.Append(" " + ToString(_data[20], CONV_NONE));
			}

			sb.Append("\r\n");
		
			sb.Append(Fault0112_CardInfo(_data));

			return sb.ToString();
		}

		/// <summary>
		/// 障害情報（具体事象）_詳細情報その１
		/// (146-1)帯域変換不良
		/// </summary>
		/// <returns></returns>
		private string Fault0117(byte[] _data)
		{
			StringBuilder sb = new StringBuilder();
			// タイトル
			sb.Append(Properties.Resources.FK0117_TITLE + "\r\n");

			sb.Append(Properties.Resources.FK0117_IFNO_LABEL);
			try
			{
				string lbl = Properties.Resources.ResourceManager.GetString("FK0117_IFNO_VAL" + ToString(_data[20], CONV_NONE));
				if (0 < lbl.Length)
				{
					sb.Append(" " + lbl + "\r\n");
				}
				else
				{
					sb.Append(" " + ToString(_data[20], CONV_NONE) + "\r\n");
				}
			}
			catch {
				sb.Append(" " + ToString(_data[20], CONV_NONE) + "\r\n");
			}

			sb.Append(Properties.Resources.FK0117_STATUS_LABEL);
			try
			{
				// The status key joins bytes 21 and 22 as four hex digits, so 0x01 and 0x02 look
				// up FK0117_STATUS_VAL0102.
				string lbl = Properties.Resources.ResourceManager.GetString("FK0117_STATUS_VAL" + ToString(new byte[] { _data[21], _data[22] }, CONV_NONE));
				if (0 < lbl.Length)
				{
					sb.Append(" " + lbl + "\r\n");
				}
				else
				{
					sb.Append(" " + ToString(new byte[] { _data[21], _data[22] }, CONV_NONE) + "\r\n");
				}
			}
			catch {
				sb.Append(" " + ToString(new byte[] { _data[21], _data[22] }, CONV_NONE) + "\r\n");
			}
			return sb.ToString();
		}

		/// <summary>
		/// 障害情報（具体事象）_詳細情報その１
		/// (146-1)帯域変換不良
		/// </summary>
		/// <returns></returns>
		private string Fault0118(byte[] _data)
		{
			// Shares the FK0117 interface-number table for byte 20 but uses its own FK0118 status
			// table.
			StringBuilder sb = new StringBuilder();
			// タイトル
			sb.Append(Properties.Resources.FK0118_TITLE + "\r\n");

			sb.Append(Properties.Resources.FK0118_IFNO_LABEL);
			try
			{
				string lbl = Properties.Resources.ResourceManager.GetString("FK0117_IFNO_VAL" + ToString(_data[20], CONV_NONE));
				if (0 < lbl.Length)
				{
					sb.Append(" " + lbl + "\r\n");
				}
				else
				{
					sb.Append(" " + ToString(_data[20], CONV_NONE) + "\r\n");
				}
			}
			catch {
				sb.Append(" " + ToString(_data[20], CONV_NONE) + "\r\n");
			}

			sb.Append(Properties.Resources.FK0118_STATUS_LABEL);
			try
			{
				string lbl = Properties.Resources.ResourceManager.GetString("FK0118_STATUS_VAL" + ToString(new byte[] { _data[21], _data[22] }, CONV_NONE));
				if (0 < lbl.Length)
				{
					sb.Append(" " + lbl + "\r\n");
				}
				else
				{
					sb.Append(" " + ToString(new byte[] { _data[21], _data[22] }, CONV_NONE) + "\r\n");
				}
			}
			catch {
				sb.Append(" " + ToString(new byte[] { _data[21], _data[22] }, CONV_NONE) + "\r\n");
			}
			return sb.ToString();
		}

		/// <summary>
		/// 障害情報（具体事象）_詳細情報その１
		/// (147-1)ＩＳＤＮ端末装置障害
		/// </summary>
		/// <returns></returns>
		private string Fault0119(byte[] _data)
		{
			// Only byte 20 = 00 produces the kind text and a timestamp from bytes 21 to 26. Any
			// other value prints the raw hex without a closing CRLF, which MakeDetail then
			// supplies.
			StringBuilder sb = new StringBuilder();
			// タイトル
			sb.Append(Properties.Resources.FK0119_TITLE + "\r\n");

			sb.Append(Properties.Resources.FK0119_KIND);
			if ("00".Equals(ToString(_data[20], CONV_NONE))) {
				string lbl = Properties.Resources.ResourceManager.GetString("FK0119_KIND_VALH" + ToString(_data[20], CONV_NONE));
				
				sb.Append(" " + lbl + "\r\n");
				sb.Append(Properties.Resources.FK0119_DATETIME);
				sb.Append(" ");
				sb.Append(ToString(_data[21],CONV_NONE));	// 年
				sb.Append("/" + ToString(_data[22],CONV_NONE));	// 月
				sb.Append("/" + ToString(_data[23],CONV_NONE));	// 日
				sb.Append(" " + ToString(_data[24],CONV_NONE));	// 時
				sb.Append(":" + ToString(_data[25],CONV_NONE));	// 分
				sb.Append(":" + ToString(_data[26],CONV_NONE));	// 秒
				sb.Append("\r\n");
			}
			else {
				sb.Append(" " + ToString(_data[20], CONV_NONE));
			}
			return sb.ToString();
		}

		/// <summary>
		/// 障害情報（具体事象）_詳細情報その１
		/// (150-1)セカンダリーＭＣＦ無通信
		/// </summary>
		/// <returns></returns>
		private string Fault011A(byte[] _data)
		{
			// Both units are zero-based bytes shown plus one in two digits (0x00 → 01), and byte
			// 22 keys the mode table with raw-hex fallback.
			StringBuilder sb = new StringBuilder();
			// タイトル
			sb.Append(Properties.Resources.FK011A_TITLE + "\r\n");

			sb.Append(Properties.Resources.FK011A_P_UNIT_LABEL);
			sb.Append(" " + string.Format("{0:D2}", (byte)(_data[20] + 1)) + "\r\n");

			sb.Append(Properties.Resources.FK011A_S_UNIT_LABEL);
			sb.Append(" " + string.Format("{0:D2}", (byte)(_data[21] + 1)) + "\r\n");

			sb.Append(Properties.Resources.FK011A_SECONDARY_MODE_LABEL);
			try
			{
				string lbl = Properties.Resources.ResourceManager.GetString("FK011A_SECONDARY_MODE_VAL" + ToString(_data[22], CONV_NONE));
				if (0 < lbl.Length)
				{
					sb.Append(" " + lbl + "\r\n");
				}
				else
				{
					sb.Append(" " + ToString(_data[22], CONV_NONE) + "\r\n");
				}
			}
			catch {
				sb.Append(" " + ToString(_data[22], CONV_NONE) + "\r\n");
			}
			return sb.ToString();
		}

		/// <summary>
		/// 障害情報（具体事象）_詳細情報その１
		/// (151-1)ＣＡＢＯＮＯＤＥ系ユニット障害
		/// </summary>
		/// <returns></returns>
		private string Fault011B(byte[] _data)
		{
			// Same layout as Fault011A with FK011B resources.
			StringBuilder sb = new StringBuilder();
			// タイトル
			sb.Append(Properties.Resources.FK011B_TITLE + "\r\n");

			sb.Append(Properties.Resources.FK011B_P_UNIT_LABEL);
			sb.Append(" " + string.Format("{0:D2}", (byte)(_data[20] + 1)) + "\r\n");

			sb.Append(Properties.Resources.FK011B_S_UNIT_LABEL);
			sb.Append(" " + string.Format("{0:D2}", (byte)(_data[21] + 1)) + "\r\n");

			sb.Append(Properties.Resources.FK011B_SECONDARY_MODE_LABEL);
			try
			{
				string lbl = Properties.Resources.ResourceManager.GetString("FK011B_SECONDARY_MODE_VAL" + ToString(_data[22], CONV_NONE));
				if (0 < lbl.Length)
				{
					sb.Append(" " + lbl + "\r\n");
				}
				else
				{
					sb.Append(" " + ToString(_data[22], CONV_NONE) + "\r\n");
				}
			}
			catch {
				sb.Append(" " + ToString(_data[22], CONV_NONE) + "\r\n");
			}
			return sb.ToString();
		}

		/// <summary>
		/// 障害情報（具体事象）_詳細情報その１
		/// (152-1)再ポーリング検出
		/// </summary>
		/// <returns></returns>
		private string Fault011C(byte[] _data)
		{
			// Shows header byte 16 plus one, in two digits.
			StringBuilder sb = new StringBuilder();
			// タイトル
			sb.Append(Properties.Resources.FK011C_TITLE + "\r\n");

			sb.Append(Properties.Resources.FK011C_UNIT_LABEL);
			sb.Append(" " + string.Format("{0:D2}", (byte)(_data[16] + 1)) + "\r\n");

			return sb.ToString();
		}

		/// <summary>
		/// 障害情報（具体事象）_詳細情報その１
		/// (152-1)再ポーリング検出
		/// </summary>
		/// <returns></returns>
		private string Fault011D(byte[] _data)
		{
			// Codes outside the listed sets print as raw hex without a lookup. Byte 21 decides the
			// sub-lines as well as the second line: 00 adds a tenant number and an operation from
			// byte 23, and 01 adds a unit number.
			StringBuilder sb = new StringBuilder();
			// タイトル
			sb.Append(Properties.Resources.FK011D_TITLE + "\r\n");

			sb.Append(Properties.Resources.FK011D_ONOFF_KIND_LABEL);
			if ("00".Equals(ToString(_data[20], CONV_NONE)) || "01".Equals(ToString(_data[20], CONV_NONE)) || "FF".Equals(ToString(_data[20], CONV_NONE))) {
				string lbl = Properties.Resources.ResourceManager.GetString("FK011D_ONOFF_KIND_VALH" + ToString(_data[20], CONV_NONE));
				sb.Append(" " + lbl + "\r\n");
			}
			else {
				sb.Append(" " + ToString(_data[20], CONV_NONE) + "\r\n");
			}

			sb.Append(Properties.Resources.FK011D_KIND_LABEL);
			if ("00".Equals(ToString(_data[21], CONV_NONE)) || "01".Equals(ToString(_data[21], CONV_NONE)) || "80".Equals(ToString(_data[21], CONV_NONE)) || "81".Equals(ToString(_data[21], CONV_NONE))) {
				string lbl = Properties.Resources.ResourceManager.GetString("FK011D_KIND_VALH" + ToString(_data[21], CONV_NONE));
				sb.Append(" " + lbl + "\r\n");
			}
			else {
				sb.Append(" " + ToString(_data[21], CONV_NONE) + "\r\n");
			}

			// Byte 22 prints in decimal as stored, with no plus one, unlike the unit fields
			// elsewhere.
			if ("00".Equals(ToString(_data[21], CONV_NONE))) {
				sb.Append(" " + Properties.Resources.FK011D_TENANT_LABEL);
				sb.Append(" " + string.Format("{0:D2}", _data[22]) + "\r\n");
			}
			else if ("01".Equals(ToString(_data[21], CONV_NONE))) {
				sb.Append(" " + Properties.Resources.FK011D_UNIT_LABEL);
				sb.Append(" " + string.Format("{0:D2}", _data[22]) + "\r\n");
			}

			if ("00".Equals(ToString(_data[21], CONV_NONE))) {
				sb.Append(" " + Properties.Resources.FK011D_OPERATION_LABEL);
				if ("00".Equals(ToString(_data[23], CONV_NONE)) || "01".Equals(ToString(_data[23], CONV_NONE)) || "02".Equals(ToString(_data[23], CONV_NONE)) || "03".Equals(ToString(_data[23], CONV_NONE)) || "04".Equals(ToString(_data[23], CONV_NONE))) {
					string lbl = Properties.Resources.ResourceManager.GetString("FK011D_OPERATION_VALH" + ToString(_data[23], CONV_NONE));
					sb.Append(" " + lbl + "\r\n");
				}
				else {
					sb.Append(" " + ToString(_data[23], CONV_NONE) + "\r\n");
				}

				// Operation 02 additionally shows the station number from bytes 24 to 27.
				if ("02".Equals(ToString(_data[23], CONV_NONE))) {
					sb.Append(" " + Properties.Resources.FK011D_OPE_STANO_LABEL);
					string disp = ToStationNo(new byte[] { _data[24], _data[25], _data[26], _data[27] }, CONV_NONE);
					sb.Append(" " + disp + "\r\n");
				}
			}

			return sb.ToString();
		}

		/// <summary>
		/// 障害情報（具体事象）_詳細情報その１
		/// (154-1)ＳＳトランクデータ障害
		/// </summary>
		/// <returns></returns>
		private string Fault011E(byte[] _data)
		{
			// The kind text has no fallback and prints blank when its key is missing. The route
			// number is byte 21 in decimal, padded or cut to two characters by PadLeftDAN.
			StringBuilder sb = new StringBuilder();
			// タイトル
			sb.Append(Properties.Resources.FK011E_TITLE + "\r\n");

			sb.Append(Properties.Resources.FK011E_KIND_LABEL);
			string lbl = Properties.Resources.ResourceManager.GetString("FK011E_KIND_VALH" + ToString(_data[20], CONV_NONE));
			sb.Append(" " + lbl + "\r\n");

			sb.Append(Properties.Resources.FK011E_RTNO_LABEL);
			lbl = ToString(_data[21], CONV_DECIMAL);
			sb.Append(" " + PadLeftDAN(lbl,2, '0') + "\r\n");

			sb.Append(Properties.Resources.FK011E_TRKNO_LABEL);
			// The number has nine bits: bit 0 of byte 23 over byte 22, so 0x01 and 0x05 give 261.
			// The calling number spans eight bytes from byte 24.
			lbl = ToString(GetBytes("01,08", new byte[] {_data[23], _data[22]}), CONV_DECIMAL);
			sb.Append(" " + PadLeftDAN(lbl,3, '0') + "\r\n");

			sb.Append(Properties.Resources.FK011E_CALLINGPARTYNO_LABEL);
			sb.Append(" " + ToStationNo(new byte[] { _data[24], _data[25], _data[26], _data[27], _data[28], _data[29], _data[30], _data[31] },CONV_NONE));
			sb.Append("\r\n");

			return sb.ToString();
		}


		/// <summary>
		/// 障害情報（具体事象）_詳細情報その１
		/// (155-1)相手サーバ装置必要処理時間待ち合わせ(SYNC-WAIT)タイムオーバ
		/// </summary>
		/// <returns></returns>
		private string Fault0120(byte[] _data)
		{
			StringBuilder sb = new StringBuilder();
			// タイトル
			sb.Append(Properties.Resources.FK0120_TITLE + "\r\n");

			sb.Append(Properties.Resources.FK0120_CPU);
			// Byte 21 selects the processor text: 0x80 the MP text, 0x00–0x7F the FP/AP text plus
			// the number in two decimal digits, and 0x81–0xFF the raw hex.
			if("80".Equals(ToString(_data[21], CONV_NONE))){
				sb.Append(" "+Properties.Resources.FK0120_CPU_MP+"\r\n");
			}
			else if(0x00 <= _data[21] && _data[21] <= 0x7f){
				sb.Append(" " + Properties.Resources.FK0120_CPU_FPAP);
				sb.Append(" " + ToString(_data[21], CONV_DECIMAL).PadLeft(2,'0') + "\r\n");	// APの場合は、2桁に（EEm24189)
			}
			else{
				sb.Append(" "+ToString(_data[21],CONV_NONE)+"\r\n");
			}

			sb.Append(Properties.Resources.FK0120_KIND);
			// Only kind 09 adds alarm lines, one each for byte 22 = 00, byte 23 = 01 and byte 24 =
			// 02. They are checked independently, so zero to three lines can appear.
			if("09".Equals(ToString(_data[20],CONV_NONE))){
				sb.Append(" "+Properties.Resources.FK0120_KIND_VALH09+"\r\n");

				if("00".Equals(ToString(_data[22],CONV_NONE))){
					sb.Append(" "+Properties.Resources.FK0120_ALARM0_VALH00+"\r\n");
				}
				if("01".Equals(ToString(_data[23],CONV_NONE))){
					sb.Append(" "+Properties.Resources.FK0120_ALARM1_VALH01+"\r\n");
				}
				if("02".Equals(ToString(_data[24],CONV_NONE))){
					sb.Append(" "+Properties.Resources.FK0120_ALARM2_VALH02+"\r\n");
				}
			}
			else{
				sb.Append(" "+ToString(_data[20],CONV_NONE)+"\r\n");
			}


			return sb.ToString();
		}

		/// <summary>
		/// 障害情報（具体事象）_詳細情報その１
		/// (156-1)相手サーバ装置必要処理時間待ち合わせ(SYNC-WAIT)タイムオーバ
		/// </summary>
		/// <returns></returns>
		private string Fault0121(byte[] _data)
		{
			// Same as Fault0120 with FK0121 resources, and kind 19 in place of 09.
			StringBuilder sb = new StringBuilder();
			// タイトル
			sb.Append(Properties.Resources.FK0121_TITLE + "\r\n");

			sb.Append(Properties.Resources.FK0121_CPU);
			if("80".Equals(ToString(_data[21],CONV_NONE))){
				sb.Append(" "+Properties.Resources.FK0121_CPU_MP+"\r\n");
			}
			else if(0x00 <= _data[21] && _data[21] <= 0x7f){
				sb.Append(" "+Properties.Resources.FK0121_CPU_FPAP);
				sb.Append(" " + ToString(_data[21], CONV_DECIMAL).PadLeft(2, '0') + "\r\n");	// APの場合は、2桁に（EEm24189)
			}
			else{
				sb.Append(" "+ToString(_data[21],CONV_NONE)+"\r\n");
			}

			sb.Append(Properties.Resources.FK0121_KIND);
			if("19".Equals(ToString(_data[20],CONV_NONE))){
				sb.Append(" "+Properties.Resources.FK0121_KIND_VALH19+"\r\n");

				if("00".Equals(ToString(_data[22],CONV_NONE))){
					sb.Append(" "+Properties.Resources.FK0121_ALARM0_VALH00+"\r\n");
				}
				if("01".Equals(ToString(_data[23],CONV_NONE))){
					sb.Append(" "+Properties.Resources.FK0121_ALARM1_VALH01+"\r\n");
				}
				if("02".Equals(ToString(_data[24],CONV_NONE))){
					sb.Append(" "+Properties.Resources.FK0121_ALARM2_VALH02+"\r\n");
				}
			}
			else{
				sb.Append(" "+ToString(_data[20],CONV_NONE)+"\r\n");
			}


			return sb.ToString();
		}

		/// <summary>
		/// 障害情報（具体事象）_詳細情報その１
		/// (157-1)装置相互制御不一致
		/// </summary>
		/// <returns></returns>
		private string Fault0122(byte[] _data)
		{
			StringBuilder sb = new StringBuilder();
			// タイトル
			sb.Append(Properties.Resources.FK0122_TITLE + "\r\n");
			
			//TK 番号
			sb.Append(Properties.Resources.FK0122_TRK_NO_LABEL);
			// The number takes the low nibble of byte 21 as its high byte and byte 20 as its low
			// byte, so 0x01 and 0x2C give 300. Values up to 4095 are possible, and PadLeft only
			// widens to three digits, never cuts.
			string disp = ToString(new byte[] {(byte)(_data[21]&0x0f),_data[20]}, CONV_DECIMAL);
			sb.Append(" " + disp.PadLeft(3, '0') + "\r\n");

			//Group 番号
			sb.Append(Properties.Resources.FK0122_GROUP_NO_LABEL);
				disp=ToString(_data[22], CONV_DECIMAL);
			sb.Append(" " + disp + "\r\n");

			//種別
			sb.Append(Properties.Resources.FK0122_KIND_LABEL);
				disp=ToString(_data[23], CONV_DECIMAL);
			sb.Append(" " + disp + "\r\n");

			//TK種別
			sb.Append(Properties.Resources.FK0122_TRK_STATUS_LABEL);
				disp=ToString(_data[24], CONV_NONE);
			sb.Append(" " + disp + "\r\n");

			//CONST番号
			sb.Append(Properties.Resources.FK0122_CONSTN_NO_LABEL);
			disp = ToStationNo(new byte[]{_data[25],_data[26],_data[27],_data[28] }, CONV_NONE);
			sb.Append(" " + disp + "\r\n");

			//被呼制御情報・圧縮フラグ
			sb.Append(Properties.Resources.FK0122_CALLED_INFO_LABEL);
				// The called-info pair is stored low byte first, so byte 30 is printed before byte
				// 29.
				disp = ToString(new byte[]{_data[30],_data[29]}, CONV_NONE);
			sb.Append(" " + disp + "\r\n");

			return sb.ToString();
		}
	}

}

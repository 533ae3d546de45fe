/*
 * Steps the numeric tail of an FD address string up or down by a command's interval, in the
 * configured base, keeping the prefix and the tail's width. Both public methods split off the
 * trailing run of base digits, convert it with ToDec, add or subtract, convert back with ToStr and
 * left-pad with zeros. They throw ArgumentException when there is no tail, when the result is
 * negative, or when it no longer fits.
 */
using System;
using NORREVO;

namespace Command
{
	internal class StepData
	{
		// 指定基数の数値文字列を数値に変換
		private long ToDec(string _s,int _base)
		{
			long iRet;
			double db;
			string strBase;

			strBase = "0123456789ABCDEF";
			iRet=0;

			// Weights each digit by the base raised to its distance from the right end, so "1F" in
			// base 16 gives 1×16 + 15 = 31.
			for(int i=0; i<_s.Length; i++)
			{
				db = Math.Pow(_base,(double)(_s.Length-i-1));
				iRet += (strBase.IndexOf(_s.Substring(i,1))) * (long)db;
			}

			return iRet;
		}

		// 数値を指定基数の数値文字列に変換
		private string ToStr(long decval,int _base)
		{
			string strNum;
			string strRet;
			long iNum;

			strNum = "0123456789ABCDEF";
			strRet = "";
			iNum = decval;

			while(true)
			{
				// Digits come out least significant first and are prepended; 31 in base 16 gives
				// remainder 15 ("F"), then 1 < 16 finishes as "1F", and 0 gives "0".
				if(iNum < _base)
				{
					strRet = strNum.Substring((int)iNum,1)+strRet;
					break;
				}
				strRet = strNum.Substring((int)(iNum%_base),1)+strRet;
				iNum/=_base;
			}

			return strRet;
		}

		public string IncrementFD(string _cm, string _fd, OptionData _od)
		{
			string strRet;
			char[] delimitchars;

			// 数値化して加算後、文字列化しＦＤに加える。
			strRet="";

			// 数値を文字列化し、文字列ＦＤの右側部分から連続した数字（数字以外が現れるまで）を数値とする。

			delimitchars = new char[]{'0','1','2','3','4','5','6','7','8','9','A','B','C','D','E','F'};

			int iBase = _od.nextFD.fdBase;
			int iInterval = _od.nextFD.fdInterval;

			// Only the first iBase digit characters count, so iBase must be 1 to 16; in base 16
			// the letters A–F in a prefix are digits too, so "FD0F" keeps no prefix at all.
			char[] fdDelimit = new char[iBase];
			for(int i=0;i<iBase;i++)
				fdDelimit[i] = delimitchars[i];

			string strFDLeft = _fd.TrimEnd(fdDelimit);
			if(_fd.Length == strFDLeft.Length)
				throw new ArgumentException("");

			long iFD = ToDec(_fd.Substring(strFDLeft.Length),iBase);
			iFD += iInterval;
			string strRes = ToStr(iFD,iBase);

			// はみ出し防止チェック、はみ出したらＦＤアドレス表示されない。
			if((_fd.Length-strFDLeft.Length) < strRes.Length)
				throw new ArgumentException("");

			// Example in base 10 with step 1: "D0099" splits into "D" and 99, becomes 100 and pads
			// back to "D0100", while "D99" would need three digits and throws.
			strRet = strFDLeft + strRes.PadLeft((_fd.Length-strFDLeft.Length),'0'); 

			return strRet;

		}

		public string DecrementFD(string _cm, string _fd, OptionData _od)
		{
			string strRet;
			char[] delimitchars;

			// 数値化して減算後、文字列化しＦＤに加える。
			strRet="";

			// 数値を文字列化し、文字列ＦＤの右側部分から連続した数字（数字以外が現れるまで）を数値とする。

			delimitchars = new char[]{'0','1','2','3','4','5','6','7','8','9','A','B','C','D','E','F'};

			int iBase = _od.nextFD.fdBase;
			int iInterval = _od.nextFD.fdInterval;

			char[] fdDelimit = new char[iBase];
			for(int i=0;i<iBase;i++)
				fdDelimit[i] = delimitchars[i];

			string strFDLeft = _fd.TrimEnd(fdDelimit);
			if(_fd.Length == strFDLeft.Length)
				throw new ArgumentException("");

			long iFD = ToDec(_fd.Substring(strFDLeft.Length),iBase);
			iFD -= iInterval;

			// ToStr cannot take a negative value, so an underflow such as "D00" minus 1 is
			// rejected here.
			if(iFD<0)
				throw new ArgumentException("");

			string strRes = ToStr(iFD,iBase);

			// はみ出し防止チェック、はみ出したらＦＤアドレス表示されない。
			if((_fd.Length-strFDLeft.Length) < strRes.Length)
				throw new ArgumentException("");

			strRet = strFDLeft + strRes.PadLeft((_fd.Length-strFDLeft.Length),'0'); 

			return strRet;
		}

	}
}

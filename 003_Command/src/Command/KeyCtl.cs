/*
 * Encodes combinations of function-key commands as bit flags and converts them between integers,
 * text and display names. CtlString turns a flag mask into text of the form CTL plus four
 * uppercase hex digits. The constructor parses that text back into a mask, IsCtl tests its bits,
 * and GetCtlString expands it into bracketed names separated by spaces. Text that does not begin
 * with CTL is ordinary data: the constructor leaves its mask at zero and GetCtlString returns it
 * unchanged.
 */
using System;
using System.Windows.Forms;

namespace Command
{
	//ビットフィールドによるファンクションキー組み合わせの処理
	class KeyCtl
	{
		/// <summary>
		/// Each command has its own bit, so several can be ORed into one mask; for example CM_EXE |
		/// CM_SFD is 0x0014.
		/// </summary>
		public const int CM_ST		= 0x0001;	//START
		public const int CM_DE		= 0x0002;	//DEPART
		public const int CM_EXE		= 0x0004;	//EXECUTE
		public const int CM_CE		= 0x0008;	//CLEAR
		public const int CM_SFD		= 0x0010;	//[/]
		public const int CM_HFD		= 0x0020;	//[-]
		public const int CM_SYY		= 0x0040;	//[.]
		public const int CM_HYY		= 0x0080;	//[:]
		public const int CM_CCC		= 0x0100;	//CCC
		public const int CM_BS		= 0x0400;	//BKSP
		public const int CM_CLR		= 0x0800;	//CLEAR
		public const int CM_FILTER	= 0x1000;	//FILTER
		
		//Model00_Kernelで使用しているキー名
		private const String N_ST		= "[ST]";
		private const String N_DE		= "[DE]";
		private const String N_EXE		= "[EXE]";
		private const String N_CE		= "[CE]";
		private const String N_SFD		= "[S]";
		private const String N_HFD		= "[-]";
		private const String N_SYY		= "[SYY]";
		private const String N_HYY		= "[-YY]";
		private const String N_CCC		= "[CCC]";
		private const String N_BS		= "[BS]";
		private const String N_CLR		= "[CLR]";
		private const String N_FILTER	= "[FILTER]";

		//コントロールキー文字列の接頭辞
		private const String N_CTL		= "CTL";

		string key;				//キー文字列
		bool isCtl = false;		//CTRLキー
		int ctlvalue = 0;	//CTRLキー数値

		//コンストラクタ
		public KeyCtl(string s)
		{
			key = s;

			//パラメータなし
			if (key == "")
			{
				isCtl = false;
				return;
			}

			//CTLで始まっている場合はCTLキーと判定
			if (key.StartsWith(N_CTL))
			{
				isCtl = true;
				// Skips the three characters of the CTL prefix and reads the rest as hex, so
				// "CTL0014" gives 0x0014.
				ctlvalue = int.Parse(key.Substring(3), System.Globalization.NumberStyles.AllowHexSpecifier);
			}
			else
			{
				isCtl = false;
			}
		}

		//指定のコントロールキーが入っているか判定
		public bool IsCtl(int ctl)
		{
			// True when any bit of the given mask is set; for data keys ctlvalue stays 0, so every
			// test is false.
			if ((ctlvalue & ctl) != 0) return true;
			return false;
		}

		//コントロールキーないか判定(データキー判定）
		public bool IsData()
		{
			return !isCtl;
		}

		//キー文字列をビットフィールドの16進数文字列に変換
		public static String CtlString(int ctl)
		{
			return String.Format("CTL{0:X4}", ctl);
		}

		//現在指定中のColtrolキーを文字列で返す
		public static string GetCtlString(string key)
		{
			string s = "";

			//Ctrlキー入力済みの場合は表示
			if (key.StartsWith(N_CTL))
			{
				int ctl;
				ctl = int.Parse(key.Substring(3), System.Globalization.NumberStyles.AllowHexSpecifier);

				if ((ctl & CM_ST) == CM_ST) s += N_ST + " ";
				if ((ctl & CM_DE) == CM_DE) s += N_DE + " ";
				if ((ctl & CM_EXE) == CM_EXE) s += N_EXE + " ";
				if ((ctl & CM_CE) == CM_CE) s += N_CE + " ";
				if ((ctl & CM_SFD) == CM_SFD) s += N_SFD + " "; ;
				if ((ctl & CM_HFD) == CM_HFD) s += N_HFD + " ";
				if ((ctl & CM_SYY) == CM_SYY) s += N_SYY + " ";
				if ((ctl & CM_HYY) == CM_HYY) s += N_HYY + " ";
				if ((ctl & CM_CCC) == CM_CCC) s += N_CCC + " ";
				if ((ctl & CM_BS) == CM_BS) s += N_BS + " ";
				if ((ctl & CM_CLR) == CM_CLR) s += N_CLR + " ";
				if ((ctl & CM_FILTER) == CM_FILTER) s += N_FILTER + " ";
				// Removes the space left after the last name, so 0x0014 gives "[EXE] [S]".
				s = s.Trim();
			}
			else
			{
				s = key;
			}

			return s;
		}

	}
}

/*
 * Looks up display text by key, either from this assembly's resource table or from the shared
 * message catalogue, and fills numbered placeholders in template strings; the public lookup and
 * fill methods return an empty string when lookup or parsing throws.
 */
using System;
using System.Text;
using System.Resources;
using System.Reflection;

namespace MAT.Application.StationCopy
{
	internal static class Lng
	{
		private const string RESFILE = "MAT.Application.Properties.Resources";
		static ResourceManager s_resourceManager;

		/// <summary>
		/// 指定した文言IDをリソースxmlから取り出す
		/// </summary>
		public static string GetResxString(string key)
		{
			try {
				// Uses the current UI culture; a key absent from the resources makes
				// ResourceManager return null rather than throw.
				return GetResourceManager.GetString(key);
			} catch {
				return "";
			}
		}


		/// <summary>
		/// 指定した文言IDをリソースxmlから取り出す
		/// </summary>
		public static string GetResxCommString(string key)
		{
			try {
				string messege = NORREVO.Common.Message.GetMessage(key);
				// Rewrites the catalogue's first placeholder marker into {0} so callers can fill
				// it with string.Format.
				messege = messege.Replace("&%ST0&", "{0}");
				return messege;
			} catch {
				return "";
			}
		}
		/// <summary>
		/// 文言中の{0}、{1}を他の文字列で置き換える
		/// </summary>
		public static string SetStrings(string CHGstrings,string STRings)
		{
			string[] q;
			string DSTR="";
			string[] CHGSTRs;
			string[] delimiter = new string[] { "&%" };
			int ic;
			string sRST;
			string ncSTIC;

			try {
				// Line-break markers are converted before splitting. Example: template "Copy &%ST1
				// done" with values "a%b" splits into "Copy " and "ST1 done"; the first piece is
				// copied unchanged, the second adds q[1] = "b" and then its text after the
				// three-character marker, giving "Copy b done".
				CHGSTRs = CHGstrings.Replace("&%CR", "\r\n").Split(delimiter, StringSplitOptions.RemoveEmptyEntries);
				q=STRings.Split('%');

				for (ic = 0; ic < CHGSTRs.Length; ic++) {
					sRST = "";
					if (CHGSTRs[ic].Length > 1) {
						sRST = CHGSTRs[ic].Substring(0, 2);
					}
					switch (sRST) {
						case "ST":
							ncSTIC = CHGSTRs[ic].Substring(2, 1);
							if (IsNumeric(ncSTIC)) {
								int st = int.Parse(ncSTIC);

								// An index past the supplied values drops that placeholder but
								// still keeps the text that follows it.
								if (q.Length > st && q[st] != null) {
									DSTR = DSTR + (q[st].ToString());
								}
								if (CHGSTRs[ic].Length > 2) {
									DSTR = DSTR + (CHGSTRs[ic].Substring(3));
								}
							}
							break;
						default:
							DSTR = DSTR + (CHGSTRs[ic].ToString());
							break;
					}
				}
			} catch {
				return "";
			}
			return DSTR;
		}

		/// <summary>
		/// Property
		/// </summary>
		public static ResourceManager GetResourceManager
		{
			get
			{
				if(s_resourceManager == null)
				{
					Type type = typeof(Properties.Resources);
					s_resourceManager = new ResourceManager(Lng.RESFILE, type.Assembly);
				}
				return s_resourceManager;
			}
			set
			{
				s_resourceManager = value;
			}
		}
		public static bool IsNumeric(string stTarget)
		{
			double dNum;
			return double.TryParse(stTarget, System.Globalization.NumberStyles.Any, null, out dNum);
		}
	}
}

using System.Text;

namespace NORREVO.Common
{
	/// <summary>
	/// The character code of a market (OPProperties.AppMarket) for script and log files and the
	/// texts sent to the PBX.
	/// </summary>
	public static class Market
	{
		public static Encoding GetEncoding(string market)
		{
			return "JA".Equals(market.ToUpper()) ? Encoding.GetEncoding("shift_jis") : Encoding.Default;
		}

		/// <summary>The text as the market's code carries it (a character it lacks becomes '?').</summary>
		public static string ToBytes(string market, string text)
		{
			Encoding enc = GetEncoding(market);
			return enc.GetString(enc.GetBytes(text ?? string.Empty));
		}

		public static string ToString(string market, string text)
		{
			return ToBytes(market, text);
		}
	}
}

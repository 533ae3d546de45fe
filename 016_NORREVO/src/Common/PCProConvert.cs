using System;
using System.Text;

namespace NORREVO.Common
{
    /// <summary>
    /// PBXの応答データの変換
    /// </summary>
    public static class PCProConvert
    {
        public enum PCProHexToBinMode
        {
            /// <summary>16進1桁を上位ビットから4桁の2進に (左から順に番号0,1,2...)</summary>
            DIRECT,
            NoInvert = DIRECT,
        }

        /// <summary>
        /// 16進文字列を "0"/"1" の列に変換する。例: "A1" は "10100001"。
        /// </summary>
        public static string HexToBin(string hex, PCProHexToBinMode mode)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in hex)
            {
                sb.Append(Convert.ToString(Convert.ToInt32(c.ToString(), 16), 2).PadLeft(4, '0'));
            }
            return sb.ToString();
        }
    }
}

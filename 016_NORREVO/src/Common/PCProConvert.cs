using System;
using System.Text;

namespace NORREVO.Common
{
    /// <summary>
    /// Turns the hex text of a PBX bitmap into a text of '0' and '1', one character a bit.
    /// </summary>
    public static class PCProConvert
    {
        public enum PCProHexToBinMode
        {
            /// <summary>Each hex digit as 4 bits, high bit first (the text as written).</summary>
            NoInvert,
            /// <summary>Each hex digit as 4 bits, low bit first.</summary>
            Type04,
            /// <summary>Bit 0 of the whole number first, so position i is bit i.</summary>
            ASC,
            /// <summary>The name 031 uses for NoInvert (the same FD03 bitmap).</summary>
            DIRECT = NoInvert,
            // 004 and 037 read the trunk bitmap FD02 with these names: position i is trunk i.
            WithoutNullUntilBit1 = NoInvert,
            HEX = NoInvert,
        }

        public static string HexToBin(string hex)
        {
            return HexToBin(hex, PCProHexToBinMode.NoInvert);
        }

        public static string HexToBin(string hex, PCProHexToBinMode mode)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in hex.Trim())
            {
                string bits = Convert.ToString(Convert.ToInt32(c.ToString(), 16), 2).PadLeft(4, '0');
                if (mode == PCProHexToBinMode.Type04)
                {
                    bits = Reverse(bits);
                }
                sb.Append(bits);
            }
            return mode == PCProHexToBinMode.ASC ? Reverse(sb.ToString()) : sb.ToString();
        }

        private static string Reverse(string s)
        {
            char[] a = s.ToCharArray();
            Array.Reverse(a);
            return new string(a);
        }
    }
}

/*
 * Converts between screen text and the PBX's form of character data, in which each byte of a code
 * page is written as two hex digits. The constructor picks the code page once from a language key.
 * Gethex turns text into that hex form, and GetString turns hex back into text, stopping at the
 * first 0xFF byte, which marks unused space.
 */
using System;
using System.Text;

namespace NORREVO.Common
{
    /// <summary>
    /// PBXが名称などの文字データを持つ形 (文字コードのバイト列を2桁の16進で並べた文字列) と
    /// 画面の文字列との変換。どの文字コードかは言語の指定で決まる。
    /// </summary>
    public class SV8300Encoding
    {
        private readonly Encoding enc;

        /// <summary>
        /// 言語の指定: "no" 既定 (1バイト文字), "ru" キリル文字, "jazen" 日本語 (全角),
        /// "cs" 中国語 (簡体字), "ct" 中国語 (繁体字)。その他は既定。
        /// </summary>
        public SV8300Encoding(string loc)
        {
            // Keys match exactly and are case-sensitive; "no", a null key and any unknown key all
            // fall to ISO-8859-1, one byte per character.
            switch (loc)
            {
                case "ru":
                    enc = Encoding.GetEncoding("windows-1251");
                    break;
                case "jazen":
                    enc = Encoding.GetEncoding("shift_jis");
                    break;
                case "cs":
                    enc = Encoding.GetEncoding("gb2312");
                    break;
                case "ct":
                    enc = Encoding.GetEncoding("big5");
                    break;
                default:
                    enc = Encoding.GetEncoding("iso-8859-1");
                    break;
            }
        }

        /// <summary>
        /// システムデータのコード入力コマンド (9A10-9A13, 5810) の SD。どのコマンドも既定の文字コード。
        /// </summary>
        public SV8300Encoding(string cmd, string fd) : this("no")
        {
        }

        /// <summary>文字列を16進のコード列にする ("AB" は "4142")</summary>
        public string Gethex(string text)
        {
            StringBuilder sb = new StringBuilder();
            // A null text gives an empty result; each byte becomes exactly two upper-case digits,
            // so the result is always twice as long as the byte count.
            foreach (byte b in enc.GetBytes(text ?? ""))
            {
                sb.Append(b.ToString("X2"));
            }
            return sb.ToString();
        }

        /// <summary>16進のコード列を文字列にする。16進でない値はそのまま返す。</summary>
        public string GetString(string hex)
        {
            // An odd length cannot be split into byte pairs, so the input is handed back
            // untouched; the loop below does the same when any pair, such as "4G", is not hex.
            if (hex == null || hex.Length % 2 != 0)
            {
                return hex;
            }
            byte[] bytes = new byte[hex.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                if (!byte.TryParse(hex.Substring(i * 2, 2), System.Globalization.NumberStyles.HexNumber, null, out bytes[i]))
                {
                    return hex;
                }
            }
            return GetString(bytes);
        }

        /// <summary>コードのバイト列を文字列にする (0xFF 以降は空き)</summary>
        public string GetString(byte[] bytes)
        {
            // Example: the bytes 41 42 FF 41 decode only the first two bytes, giving "AB"; with no
            // 0xFF the whole array is decoded.
            int len = Array.IndexOf(bytes, (byte)0xFF);
            return enc.GetString(bytes, 0, len < 0 ? bytes.Length : len);
        }
    }
}

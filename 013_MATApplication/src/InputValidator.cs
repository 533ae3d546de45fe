/*
 * Checks text and single keystrokes against fixed character rules, so input can be screened as a
 * whole string or one key at a time. Whole-string checks use anchored regular expressions.
 * Keystroke checks compare character ranges, and most modes also let backspace (character 8)
 * through so the user can still edit. A position-aware filter uses the current text length to
 * allow only a port name of the form COM followed by one or two digits, the first non-zero.
 * Numeric helpers test whether a string parses as a number or strip its leading zeros, and a set
 * of receive status codes sits alongside.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace MAT.Application
{
    /// <summary>
    /// 便利・便益メソッドを提供
    /// </summary>
    public static class InputValidator
    {
        /// <summary>
        /// 指定した文字列が
        /// 指定した規則に合致するかどうか
        /// </summary>
        /// <param name="argSt">規則を調査する文字列</param>
        /// <param name="argMode">規則</param>
        /// <returns>指定した規則に合致すればtrue、合致しなければfalse</returns>
        public static bool Filter(string argSt, int argMode)
        {
            Match mtRet = null;
            // Mode 1 is digits, 2 is ASCII letters and digits, 3 is hexadecimal digits; this
            // numbering differs from the keystroke overload, where 0 is alphanumeric, 1 is digits
            // and 2 is hexadecimal.
            switch (argMode)
            {
                case 1://数値のみ
                    mtRet = Regex.Match(argSt, "^[0-9]+$");
                    break;
                case 2://英数
                    mtRet = Regex.Match(argSt, "^[a-zA-Z0-9]+$");
                    break;
                case 3://16進数
                    mtRet = Regex.Match(argSt, "^[a-fA-F0-9]+$");
                    break;
            }

            // Every pattern ends in + and is anchored, so a successful match is at least one
            // character long and a failed match has length 0; an empty string therefore fails,
            // while "123\n" passes because $ also matches before a final newline.
            if (mtRet.Length > 0)
                return true;
            return false;
        }

        /// <summary>
        /// 指定したキー入力が
        /// 指定した規則に合致するかどうか
        /// </summary>
        /// <param name="Ptn">規則</param>
        /// <param name="chTarget">判定するキー</param>
        /// <returns>指定した規則の文字ならtrue、そうでなかったらfalse</returns> 
        public static bool Filter(int Ptn, char chTarget)
        {
            // A Ptn value with no case falls through to the final return and rejects every key,
            // backspace included.
            switch (Ptn)
            {
                case 0:
                    if (('0' <= chTarget && chTarget <= '9') || chTarget == (char)8)
                        return true;
                    if (('a' <= chTarget && chTarget <= 'z') || ('A' <= chTarget && chTarget <= 'Z'))
                        return true;
                    break;

                case 1:
                    if (('0' <= chTarget && chTarget <= '9') || chTarget == (char)8)
                        return true;
                    break;

                case 2:
                    if (('0' <= chTarget && chTarget <= '9') || chTarget == (char)8)
                        return true;
                    if (('a' <= chTarget && chTarget <= 'f') || ('A' <= chTarget && chTarget <= 'F'))
                        return true;
                    break;
                // Unlike the other modes, letters-only input does not accept backspace.
                case 3:
                    if (('a' <= chTarget && chTarget <= 'z') || ('A' <= chTarget && chTarget <= 'Z'))
                        return true;
                    break;
                // Only the letters a, b, A and B are accepted alongside digits.
                case 4:
                    if (('0' <= chTarget && chTarget <= '9') || chTarget == (char)8)
                        return true;
                    if (('a' <= chTarget && chTarget <= 'b') || ('A' <= chTarget && chTarget <= 'B'))
                        return true;
                    break;
                // Only uppercase letters are accepted here, so lowercase typing is rejected rather
                // than converted.
                case 5:
                    if (('0' <= chTarget && chTarget <= '9') || chTarget == (char)8)
                        return true;
                    if (('A' <= chTarget && chTarget <= 'Z'))
                        return true;
                    break;
            }

            return false;
        }

        /// <summary>
        /// ポートフィルター
        /// </summary>
        /// <param name="length">入力する文字列の文字数</param>
        /// <param name="chTarget">キー入力</param>
        /// <returns>指定した規則の文字ならtrue、そうでなかったらfalse</returns>
        public static bool PortFilter(int length, char chTarget)
        {
            // length is the number of characters already entered, so each case decides what may
            // come next: typing "COM12" checks 'C' at 0, 'O' at 1, 'M' at 2, '1' at 3 and '2' at
            // 4, with either letter case allowed for the prefix.
            switch (length)
            {
                case 0:
                    if (chTarget == 'c' || chTarget == 'C' || (char)8 == chTarget)
                        return true;
                    break;
                case 1:
                    if (chTarget == 'o' || chTarget == 'O' || (char)8 == chTarget)
                        return true;
                    break;
                case 2:
                    if (chTarget == 'm' || chTarget == 'M' || (char)8 == chTarget)
                        return true;
                    break;
                case 3:
                    // The first digit must be 1 to 9, so a port number cannot start with zero.
                    if (('1' <= chTarget && chTarget <= '9') || (char)8 == chTarget)
                        return true;
                    break;
                case 4:
                    if (('0' <= chTarget && chTarget <= '9') || (char)8 == chTarget)
                        return true;
                    break;
                // At five characters the name is full and only backspace is allowed; lengths above
                // 5 have no case and reject everything.
                case 5:
                    if ((char)8 == chTarget)
                        return true;
                    break;
            }
            return false;
        }

        /// <summary>
        /// ボーレートフィルター
        /// </summary>
        /// <param name="length">入力する文字列の文字数</param>
        /// <param name="chTarget">キー入力</param>
        /// <returns>指定した規則の文字ならtrue、そうでなかったらfalse</returns>
        public static bool BaudRateFilter(int length, char chTarget)
        {
            // The length argument is not consulted, so any digit is accepted at any position and
            // the length of the value is not limited here.
            if (('0' <= chTarget && chTarget <= '9') || (char)8 == chTarget)
                return true;
            return false;
        }

        /// <summary>
        /// オブジェクトが数値かどうか調査
        /// </summary>
        /// <param name="oTarget">値を調査するオブジェクト</param>
        /// <returns>数値ならばtrue 数値でないならfalse</returns>
        public static bool IsNumeric(object oTarget)
        {
            return IsNumeric(oTarget.ToString());
        }

        /// <summary>
        /// 文字列が数値かどうか調査
        /// </summary>
        /// <param name="stTarget">値を調査する文字列</param>
        /// <returns>数値ならばtrue 数値でないならfalse</returns>
        public static bool IsNumeric(string stTarget)
        {
            double dNumber;
            // NumberStyles.Any with a null provider parses by the current culture's rules and
            // accepts signs, thousands separators, a decimal point, an exponent, parentheses and a
            // currency symbol, so "1e3" and "(5)" both count as numeric.
            return double.TryParse(stTarget,
                                   System.Globalization.NumberStyles.Any,
                                   null,
                                   out  dNumber);
        }

        /// <summary>
        /// 指定した文字列をInt32型に変換、ゼロサプレスした文字列が帰ってくる
        /// </summary>
        /// <param name="str">変更する文字列</param>
        /// <returns>ゼロサプレスした文字列</returns>
        public static string ZeroSuppress(string str)
        {
            Int32 num = 0;
            // Int32.TryParse allows a sign and surrounding white space, so "0042" becomes "42" and
            // " -007 " becomes "-7"; decimals, non-digits, null and values beyond the Int32 range
            // such as "2147483648" fail and return an empty string.
            if (Int32.TryParse(str, out num))
            {
                return num.ToString();
            }
            else
            {
                return "";
            }
        }
        
    }

    /// <summary>
    /// ステータスに関わる列挙体を集めたもの
    /// </summary>
    public static class State
    {
        /// <summary>
        /// 受信ステータス
        /// </summary>
        public enum ReceiveState : int
        {
            /// <summary>
            /// 通信待機中
            /// </summary>
            Normal = 0,

            /// <summary>
            /// 通信終了
            /// </summary>
            End = 1,

            /// <summary>
            /// データエラー
            /// </summary>
            DataErr = 2,

            /// <summary>
            /// データ喪失
            /// </summary>
            DataLost = 3,

            /// <summary>
            /// SerialPort通信エラー
            /// </summary>
            COMErr = 4,
        }
    }
}

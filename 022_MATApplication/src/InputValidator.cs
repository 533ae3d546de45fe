/*
 * Input checks for form fields. Filter(string, int) tests a whole string against a regex chosen by
 * mode, while Filter(int, char), PortFilter and BaudRateFilter decide per keystroke whether a
 * character may be typed, usually letting backspace (char 8) through so deletion still works.
 * IsNumeric and ZeroSuppress test and normalise numeric text. GetDispUnit builds a device label
 * from resource strings and a dictionary that maps unit keys to values.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Text.RegularExpressions;
namespace MAT.Application
{
    /// <summary>
    /// サポートモジュールクラス
    /// </summary>
    public static class InputValidator
    {
        /// <summary>
        /// 文字列をチェック
        /// </summary>
        /// <param name="argSt">文字列パラメータ</param>
        /// <param name="argMode">チェックモード</param>
        public static bool Filter(string argSt, int argMode)
        {
            // For modes other than 1 to 3, match stays null and the method returns false.
            Match match = null;

            switch (argMode)
            {
                case 1:
                    // The anchors and "+" require the whole string to match with at least one
                    // character, so an empty string fails. In .NET, "$" also matches before a
                    // final newline, so "123\n" passes.
                    match = Regex.Match(argSt, "^[0-9]+$");
                    break;
                case 2:
                    match = Regex.Match(argSt, "^[a-zA-Z0-9]+$");
                    break;
                case 3:
                    match = Regex.Match(argSt, "^[a-fA-F0-9]+$");
                    break;
            }

            // A failed Match has Length 0, and every pattern needs at least one character, so any
            // success has Length above 0.
            if (match != null && match.Length > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 入力チェック
        /// </summary>
        /// <param name="Ptn">パターン番号</param> 
        /// <param name="chTarget">文字列</param> 
        public static bool Filter(int Ptn, char chTarget)
        {
            // Patterns 0, 1, 2, 4 and 5 accept backspace along with digits; pattern 3 does not
            // accept backspace.
            switch (Ptn)
            {
                case 0: //ローカルログインID(英数字)
                    if ((chTarget >= '0' && chTarget <= '9') || chTarget == (char)8)
                    {
                        //0-9
                        return true;
                    }

                    if ((chTarget >= 'a' && chTarget <= 'z') || (chTarget >= 'A' && chTarget <= 'Z'))
                    {
                        //a-zA-Z
                        return true;
                    }

                    break;

                case 1: //加入者電話番号
                    if ((chTarget >= '0' && chTarget <= '9') || chTarget == (char)8)
                    {
                        //0-9
                        return true;
                    }

                    break;

                case 2: //GLANコードタンメツコード
                    if ((chTarget >= '0' && chTarget <= '9') || chTarget == (char)8)
                    {
                        //0-9
                        return true;
                    }

                    if ((chTarget >= 'a' && chTarget <= 'f') || (chTarget >= 'A' && chTarget <= 'F'))
                    {
                        //a-fA-F
                        return true;
                    }

                    break;

                // Only ASCII letters are allowed here, with no digits.
                case 3:
                    //送信電話番号 収容局名 相手局名 英字
                    if ((chTarget >= 'a' && chTarget <= 'z') || (chTarget >= 'A'
                     && chTarget <= 'Z'))
                    {
                        //a-zA-Z
                        return true;
                    }

                    break;

                case 4: //ＰＧロックコードタンメツコード
                    if ((chTarget >= '0' && chTarget <= '9') || chTarget == (char)8)
                    {
                        //0-9
                        return true;
                    }

                    // Beyond digits, only a, b, A and B are allowed.
                    if ((chTarget >= 'a' && chTarget <= 'b') | (chTarget >= 'A' & chTarget <= 'B'))
                    {
                        //a-bA-B
                        return true;
                    }

                    break;

                case 5:
                    if ((chTarget >= '0' && chTarget <= '9') || chTarget == (char)8)
                    {
                        //0-9
                        return true;
                    }

                    // Only uppercase letters are accepted, so lowercase is rejected.
                    if ((chTarget >= 'A' && chTarget <= 'Z'))
                    {
                        //A-Z
                        return true;
                    }

                    break;
            }

            // Unlisted patterns, and characters not caught above, are rejected.
            return false;
        }

        /// <summary>
        /// ポート番号入力チェック
        /// </summary>
        /// <param name="length">入力位置</param>
        /// <param name="chTarget">入力文字</param>
        public static bool PortFilter(int length, char chTarget)
        {
            // length is the position being typed. For "COM12", positions 0 to 4 accept C, O, M,
            // '1' and '2'. Position 3 rejects '0', which blocks a leading zero, and position 5
            // accepts only backspace, so entries run from COM1 to COM99.
            switch (length)
            {
                case 0: // 1文字目 Cのみ入力可能とする
                    if ((chTarget == 'C') || (chTarget == 'c') || (chTarget == (char)8))
                    {
                        return true;
                    }

                    break;

                case 1: // 2文字目 Oのみ入力可能とする
                    if ((chTarget == 'O') || (chTarget == 'o') || (chTarget == (char)8))
                    {
                        return true;
                    }

                    break;

                case 2: // 3文字目 Mのみ入力可能とする
                    if ((chTarget == 'M') || (chTarget == 'm') || (chTarget == (char)8))
                    {
                        return true;
                    }

                    break;

                case 3: // 4文字目 
                    if ((('1' <= chTarget) && (chTarget <= '9')) || chTarget == (char)8)
                    {
                        return true;
                    }

                    break;

                case 4: // 5文字目
                    if ((('0' <= chTarget) && (chTarget <= '9')) || (chTarget == (char)8))
                    {
                        return true;
                    }

                    break;

                case 5: // 6文字目
                    if (chTarget == (char)8)
                    {
                        return true;
                    }

                    break;
            }

            return false;
        }

        /// <summary>
        /// 伝送速度入力チェック
        /// </summary>
        /// <param name="length">入力位置</param>
        /// <param name="chTarget">入力文字</param>
        public static bool BaudRateFilter(int length, char chTarget)
        {
            // Digits or backspace are accepted at any position.
            if ((('0' <= chTarget) && (chTarget <= '9')) || (chTarget == (char)8))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// オブジェクトの値が数値であるかを判断する
        /// </summary>
        /// <returns>オブジェクトの値が数値である場合はTrue</returns>
        public static bool IsNumeric(object oTarget)
        {
            // oTarget must not be null, because ToString is called on it.
            return (IsNumeric(oTarget.ToString()));
        }

        /// <summary>
        /// 文字列の値が数値であるかを判断する
        /// </summary>
        /// <returns>文字列の値が数値である場合はTrue</returns>
        public static bool IsNumeric(string stTarget)
        {
            double dNullable;
            // NumberStyles.Any with a null provider uses the current culture and accepts signs,
            // group separators, decimals, exponents, currency symbols and parentheses, so "1,000"
            // is numeric under a culture that uses a comma separator.
            return double.TryParse(stTarget, System.Globalization.NumberStyles.Any, null, out dNullable);
        }

        public static string ZeroSuppress(string str)
        {
            int iTemp;
            // Leading zeros are dropped through int parsing: "007" gives "7", " 08 " gives "8" and
            // "-05" gives "-5". Non-integer or out-of-range text gives "".
            if (int.TryParse(str, out iTemp))
            {
                return iTemp.ToString();
            }

            return "";
        }

        /// <summary>
        /// Dual表示用装置名編集関数
        /// </summary>
        public static string GetDispUnit(int unit, Dictionary<string, string> dualCpuUnitList, bool act)
        {

            // "d2" pads to at least two digits, so 3 becomes "03" and 123 stays "123". Dictionary
            // keys must use this form.
            return GetDispUnit(unit.ToString("d2"), dualCpuUnitList, act);
        }

        /// <summary>
        /// Dual表示用装置名編集関数
        /// </summary>
        public static string GetDispUnit(string unit, Dictionary<string, string> dualCpuUnitList, bool act)
        {
            string retValue = "";
            // An unlisted unit gets only resource string 7 followed by the unit.
            if (dualCpuUnitList.ContainsKey(unit))
            {
                string value = dualCpuUnitList[unit];
                if (act)
                {
                    // When active, the stored value is placed into format string 11.
                    retValue = lng.GetResxSTR(7) + unit + string.Format(lng.GetResxSTR(11), value);
                }
                else
                {
                    // When inactive, the opposite value is placed into format string 12: "0" gives
                    // "1", and any other value, including "1" or "2", gives "0".
                    if (value == "0")
                    {
                        retValue = lng.GetResxSTR(7) + unit + string.Format(lng.GetResxSTR(12), "1");
                    }
                    else
                    {
                        retValue = lng.GetResxSTR(7) + unit + string.Format(lng.GetResxSTR(12), "0");
                    }
                }
            }
            else
            {
                retValue = lng.GetResxSTR(7) + unit;
            }
            return retValue; 
        }
    }



}

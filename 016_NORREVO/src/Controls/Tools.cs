/*
 * Character checks shared by the restricted controls. PermittedCharacters gives each pattern its
 * allowed set. InputFilter first maps full-width ASCII forms to half-width through
 * ChangeInputCharacter, then requires every character to be in that set. StrJoin replaces a
 * selection with input within a maximum length.
 */
using System;
using System.Windows.Forms;

namespace NORREVO.Controls
{
    /// <summary>
    /// 入力制限コントロール (TextBoxEx, TextBoxRst, GridRst) の文字チェックと変換
    /// </summary>
    public static class Tools
    {
        /// <summary>
        /// パターンが許す文字 (全角は半角に直してから比べる)。null は制限なし。
        /// </summary>
        private static string PermittedCharacters(InputRestrictionPattern pattern)
        {
            switch (pattern)
            {
                case InputRestrictionPattern.IPAddress:
                // IP addresses and decimals use the same set; only which characters appear is
                // checked, not their order or count.
                case InputRestrictionPattern.NonNegativeDecimal:
                    return "0123456789.";
                case InputRestrictionPattern.Integer:
                    return "0123456789-";
                case InputRestrictionPattern.NonNegativeInteger:
                    return "0123456789";
                case InputRestrictionPattern.DigitPlus:
                    return "0123456789*#";
                default:
                    // NONE, and any value outside the enum, give null, which InputFilter treats as
                    // no restriction.
                    return null;
            }
        }

        /// <summary>
        /// TextBoxRst と TextboxRstColumn の RestrictionPattern (0 = 局番) に当たるパターン
        /// </summary>
        public static InputRestrictionPattern StationPattern(int restrictionPattern)
        {
            return restrictionPattern == 0 ? InputRestrictionPattern.DigitPlus : InputRestrictionPattern.NONE;
        }

        /// <summary>
        /// 文字列の全ての文字がパターンで入力できるか
        /// </summary>
        public static bool InputFilter(InputRestrictionPattern pattern, string input)
        {
            string permitted = PermittedCharacters(pattern);
            if (permitted == null)
            {
                return true;
            }
            // Conversion comes first, so a full-width '１２３' passes as "123".
            foreach (char c in ChangeInputString(pattern, input))
            {
                if (permitted.IndexOf(c) < 0)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 制限のあるパターンでは全角英数記号を半角に直す
        /// </summary>
        public static char ChangeInputCharacter(InputRestrictionPattern pattern, char c)
        {
            if (pattern != InputRestrictionPattern.NONE && c >= '\uFF01' && c <= '\uFF5E')
            {
                // The block U+FF01 to U+FF5E lines up with ASCII 0x21 to 0x7E at an offset of
                // 0xFEE0, so a full-width '＊' (U+FF0A) becomes '*' (U+002A); the full-width space
                // U+3000 lies outside the block and is left unchanged.
                return (char)(c - 0xFEE0);
            }
            return c;
        }

        public static string ChangeInputString(InputRestrictionPattern pattern, string input)
        {
            char[] chars = input.ToCharArray();
            for (int i = 0; i < chars.Length; i++)
            {
                chars[i] = ChangeInputCharacter(pattern, chars[i]);
            }
            return new string(chars);
        }

        /// <summary>
        /// クリップボードの文字列 (無ければ null)
        /// </summary>
        public static string GetClipString()
        {
            try
            {
                // Clipboard access can throw while another process holds the clipboard; any
                // failure is reported as null, the same as a clipboard with no text.
                return Clipboard.ContainsText() ? Clipboard.GetText() : null;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 選択範囲を input で置き換える。input は最大長 (1未満は無制限) に収まる分だけ入れ、
        /// 入る余地が無ければ text をそのまま返す。
        /// </summary>
        public static string StrJoin(int maxLength, string text, string input, int selStart, int selLength)
        {
            string rest = text.Remove(selStart, selLength);
            // Room is the free space left once the selection is removed. Example: maxLength 5,
            // text "12345", selection at 1 with length 2, input "6789": the rest is "145", room is
            // 2, and the result is "16745". When the text is full and nothing is selected, room is
            // 0 and the text comes back unchanged.
            int room = maxLength < 1 ? input.Length : Math.Min(input.Length, maxLength - rest.Length);
            if (room <= 0)
            {
                return text;
            }
            return rest.Insert(selStart, input.Substring(0, room));
        }
    }
}

using System;
using System.Text;

namespace MAT.Application
{
    /// <summary>
    /// AsciiEncoding provides support for manipulating ASCII strings.
    /// </summary>
    public struct AsciiEncoding
    {
        /// <summary>
        /// Returns a numeric value that is the character code of a character.
        /// </summary>
        /// <param name="character">The character's value.</param>
        /// <returns>A numeric value that is the character code of the character.</returns>
        public static int Asc(char character)
        {
            try
            {
                // Any char converts to a value from 0 to 65535, so 'A' gives 65.
                return Convert.ToInt32(character);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Returns the integer value written in a string.
        /// </summary>
        /// <param name="character">The character's string.</param>
        /// <returns>The parsed integer value, or 0 if the string is not a valid integer.</returns>
        public static int Asc(string character)
        {
            try
            {
                // This parses digits instead of taking a character code, so "65" gives 65 while
                // "A" gives 0. Null, overflowing or non-numeric text returns 0.
                return int.Parse(character);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Returns a numeric value that is the character code of a character.
        /// </summary>
        /// <param name="character">The character's value.</param>
        /// <returns>A numeric value that is the character code of the character.</returns>
        public static int AscB(char character)
        {
            try
            {
                // This delegates to Asc(char), so a char gives its UTF-16 code and not a Shift_JIS
                // byte.
                return Asc(character);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Returns a numeric value indicating the first byte of a string in Shift_JIS encoding.
        /// </summary>
        /// <param name="character">The character's string.</param>
        /// <returns>A numeric value indicating the first byte of a string, or 0 if there is none.</returns>
        public static int AscB(string character)
        {
            try
            {
                // The Shift_JIS lookup runs on every call, and a failure to obtain the encoding
                // also yields 0.
                System.Text.Encoding sjisEnc = System.Text.Encoding.GetEncoding("Shift_JIS");
                byte[] bytes = sjisEnc.GetBytes(character);
                // An empty string leaves no byte here, and a null string fails in GetBytes; both
                // land in the catch and return 0. For a double-byte character only the lead byte
                // is returned.
                return System.Convert.ToInt32(bytes[0]);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Returns the character associated with a specified character code.
        /// </summary>
        /// <param name="charCode">The character code, which must be below 256.</param>
        /// <returns>Returns the character associated with a specified character code.</returns>
        public static char Chr(uint charCode)
        {
            if (charCode < 256)
            {
                // The cast maps the value straight to the UTF-16 code point, so 65 gives 'A' and
                // 255 gives U+00FF rather than a code-page character.
                return (char)charCode;
            }
            else
            {
                // Values of 256 or more are rejected instead of being truncated.
                throw new ArgumentOutOfRangeException("charCode", "The argument must be between 0 and 255.");
            }
        }

        /// <summary>
        /// Returns the character associated with a specified character code.
        /// </summary>
        /// <param name="charCode">The character code, which must be below 256.</param>
        /// <returns>Returns the character associated with a specified character code.</returns>
        public static char Chr(long charCode)
        {
            if (charCode < 256)
            {
                return (char)charCode;
            }
            else
            {
                throw new ArgumentOutOfRangeException("charCode", "The argument must be between 0 and 255.");
            }
        }
    }
}

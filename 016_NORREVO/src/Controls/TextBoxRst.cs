/*
 * Text box whose integer RestrictionPattern maps onto the base pattern enum: 0 means station
 * numbers (digits, '*', '#'), and any other value means no restriction. The constant classes below
 * give this 0 other names.
 */
using System.ComponentModel;

namespace NORREVO.Controls
{
    /// <summary>
    /// 入力制限付きテキストボックス。RestrictionPattern 0 は局番 (数字, *, #)。
    /// </summary>
    public class TextBoxRst : TextBoxEx
    {
        /// <summary>RestrictionPattern の値</summary>
        public static class RestrictionPatterns
        {
            public const int SPStationNO = 0;
        }

        [DefaultValue(-1)]
        public new int RestrictionPattern
        {
            // Reading the value back collapses every setting other than 0 to -1, so setting 5 and
            // then reading gives -1.
            get { return base.RestrictionPattern == Tools.StationPattern(0) ? 0 : -1; }
            set { base.RestrictionPattern = Tools.StationPattern(value); }
        }
    }

    /// <summary>TextBoxRst.RestrictionPattern の値</summary>
    public static class TextBoxRstPattern
    {
        public const int Number = TextBoxRst.RestrictionPatterns.SPStationNO;
    }

    /// <summary>入力制限の基本パターン (TextBoxRst.RestrictionPattern の値)</summary>
    public static class TextBoxFunctions
    {
        public static class BASIC_RESTRICTION_PATTERN
        {
            /// <summary>局番 (数字, *, #)</summary>
            public const int RESERVED2 = TextBoxRst.RestrictionPatterns.SPStationNO;
        }
    }
}

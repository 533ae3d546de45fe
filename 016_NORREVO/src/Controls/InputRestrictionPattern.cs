namespace NORREVO.Controls
{
    /// <summary>
    /// 入力を許す文字の種類 (TextBoxEx.RestrictionPattern)
    /// </summary>
    public enum InputRestrictionPattern
    {
        /// <summary>制限なし</summary>
        NONE = 0,
        /// <summary>数字とピリオド (IPアドレス)</summary>
        IPAddress,
        /// <summary>数字と符号</summary>
        Integer,
        /// <summary>数字のみ</summary>
        NonNegativeInteger,
        /// <summary>数字と小数点</summary>
        NonNegativeDecimal,
        /// <summary>数字と * #  (ダイヤル番号)</summary>
        DigitPlus,
    }
}

namespace NORREVO.Controls.DataGridView
{
    /// <summary>
    /// GridRst.InputType の値: セルに入力できる文字
    /// </summary>
    public static class InputType
    {
        /// <summary>局番 (数字, *, #)</summary>
        public const int Number = 3;
        /// <summary>制限なし</summary>
        public const int Symbol = 5;
    }

    /// <summary>
    /// グループ設定プラグインのグリッドでの GridRst.InputType の呼び名
    /// </summary>
    public static class GroupPluginDataGridView
    {
        public static class PluginDataGridViewInputTypes
        {
            public const int Station = InputType.Number;
            public const int Master = InputType.Symbol;
        }
    }
}

namespace MAT.Cygnus
{
    /// <summary>
    /// ホストへ送るメッセージ番号
    /// </summary>
    internal static class MSG
    {
        /// <summary>PBXへの要求 (In={PAMコード, 要求})</summary>
        public const int CYGNUS_MENU_SEND = (int)MAT.Events.PBX.INVOKE;
    }
}

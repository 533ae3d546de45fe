namespace MAT.Application
{
    /// <summary>
    /// GetResxSTR の番号 (STRn)
    /// </summary>
    public enum STR
    {
        UpdateExecDateSetting = 2,
        ChangeDateSetting = 3,
        HelpIndexUserSet = 8,
    }

    /// <summary>
    /// lng
    /// </summary>
    /// <remarks>
    /// MatMessage.resxから、文字列を取得するクラス。
    /// </remarks>
    public static class lng
    {
        /// <summary>
        /// リソースから文字列を取得する為のリソースファイル名
        /// </summary>
        private const string RESFILE = "MAT.Application.Properties.Resources";

        /// <summary>
        /// リソースマネージャー
        /// </summary>
        private static System.Resources.ResourceManager s_resourceManager;

        /// <summary>
        /// リソースマネージャーを取得する
        /// </summary>
        /// <returns>リソースマネージャー</returns>
        private static System.Resources.ResourceManager GetResourceManager()
        {
            // Created lazily on first use, with no locking between threads.
            if (s_resourceManager == null)
            {
                System.Type t = typeof(Properties.Resources);
                s_resourceManager = new System.Resources.ResourceManager(RESFILE, t.Assembly);
            }
            return s_resourceManager;
        }

        /// <summary>
        /// resxから読み取る
        /// </summary>
        /// <param name="idx">string ID</param>
        /// <returns>文字列</returns>
        public static string GetResxSTR(int idx)
        {
            // Looks up keys "STR" followed by the number, e.g. 12 gives "STR12"; an unknown key
            // returns null.
            return GetResourceManager().GetString(string.Format("STR{0}", idx.ToString("d")));
        }

        /// <summary>
        /// resxから読み取る
        /// </summary>
        /// <param name="kind">処理履歴種</param>
        /// <param name="idx">処理履歴要因ID</param>
        /// <returns>メッセージ</returns>
        public static string GetResxHIST(int kind, string idx)
        {
            string str = string.Empty;
            // Kind 1 reads the HISTKD keys and kind 2 the HISTRT keys; any other kind returns an
            // empty string.
            if (kind == 1)
                str = GetResourceManager().GetString(string.Format("HISTKD" + idx));
            else if (kind == 2)
                str = GetResourceManager().GetString(string.Format("HISTRT" + idx));
            return str;
        }

        /// <summary>
        /// resxから読み取る
        /// </summary>
        /// <param name="idx">M0000+xxの xxx部分</param>
        /// <returns>文字列</returns>
        public static string GetResxMxxx(int idx)
        {
            // Pads to four digits, e.g. 5 gives "M0005".
            return GetResourceManager().GetString(string.Format("M{0:0000}", idx));
        }

        /// <summary>
        /// resxから読み取る
        /// </summary>
        /// <param name="idx">E0000+xxの xxx部分</param>
        /// <returns>文字列</returns>
        public static string GetResxExxx(int idx)
        {
            return GetResourceManager().GetString(string.Format("E{0:0000}", idx));
        }
    }
}

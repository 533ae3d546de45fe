using MAT.Cygnus;

namespace MAT.Application
{
    /// <summary>
    /// 要求全体の結果 (LISTREQUEST.ErrCode)
    /// </summary>
    internal enum ERR
    {
        NORMAL = (int)ErrCD.pmOK,
        CANCEL = (int)ErrCD.pmUSERCANCEL,
    }

    /// <summary>
    /// 項目ごとの結果 (CygnusFormat.MSGCode)
    /// </summary>
    internal enum MSG
    {
        /// <summary>データあり</summary>
        NORMAL = -1,
    }

    /// <summary>
    /// 項目ごとの結果 (case ラベル用)
    /// </summary>
    internal static class CygnusErrCode
    {
        public const int NORMAL = (int)MSG.NORMAL;
        /// <summary>PBXにデータなし</summary>
        public const int NO_DATA = (int)ErrCD.pbxNONE;
        public const int CANCEL = (int)ErrCD.pmUSERCANCEL;
        /// <summary>ハードウェアエラー (スタンバイ系アクセス不能)</summary>
        public const int ERR_10E = 0x10E;
    }
}

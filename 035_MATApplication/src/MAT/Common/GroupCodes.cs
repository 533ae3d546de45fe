/*
 * Gives this plugin its own names for the host's PBX request message and for the shared ErrCD
 * result codes. Request-level and row-level results are split into separate enums whose values
 * equal those codes.
 */
using MAT.Cygnus;

namespace MAT.Common
{
    /// <summary>ホストへ送るメッセージ番号</summary>
    public enum PTM
    {
        /// <summary>PBXへの要求 (In={PAMコード, 要求})</summary>
        HOST_REQUEST = MAT.Events.PBX.INVOKE,
    }

    /// <summary>要求全体の結果 (LISTREQUEST.ErrCode)</summary>
    public enum USERERR_CODE
    {
        USER_OK_END_OPERATING = ErrCD.pmOK,
        CANCEL = ErrCD.pmUSERCANCEL,
        USER_PORTION_ONLY_TRANSFERRED = ErrCD.pmNG,
    }

    /// <summary>行ごとの結果 (LISTREQUEST.MSGCode)</summary>
    public enum CYGNUS_RET
    {
        /// <summary>読出し正常 (データあり)</summary>
        USER_OK_END = -1,
        /// <summary>データなし</summary>
        USER_OK_CONTINUE = ErrCD.pbxNONE,
    }

    public enum CYGNUS_ERR
    {
        /// <summary>データ異常</summary>
        NOT_FOUND = ErrCD.pbxDATA_ERROR,
    }
}

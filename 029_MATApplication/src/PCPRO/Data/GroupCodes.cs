/*
 * Gives this plugin its own names for a message kind, the whole-request result codes and the
 * per-row result codes. Each value is taken from the shared ErrCD codes, so these names compare
 * equal to the codes they stand for. It also lists the station kinds that can join a group.
 */
using MAT.Cygnus;

namespace PCPRO.Data
{
    /// <summary>lng.DispMessage のメッセージ種別</summary>
    public static class DialogKind
    {
        public enum DIALOG_BTN
        {
            /// <summary>共通メッセージ (ボタンはキーで決まる: 確認は Yes/No)</summary>
            YESNO = 2,
        }
    }

    /// <summary>要求全体の結果 (LISTREQUEST.ErrCode)</summary>
    public enum PCCODE
    {
        /// <summary>
        /// NONE is the success value, NOT_FOUND is the user-cancel value and INTERERR is the
        /// general failure.
        /// </summary>
        NONE = ErrCD.pmOK,
        NOT_FOUND = ErrCD.pmUSERCANCEL,
        INTERERR = ErrCD.pmNG,
    }

    /// <summary>行ごとの結果 (LISTREQUEST.MSGCode)</summary>
    public enum PBXERROR
    {
        /// <summary>書込み正常</summary>
        OK = 0,
        /// <summary>読出し正常 (データあり)</summary>
        INVALID = -1,
        /// <summary>データなし (グループに属していない)</summary>
        STA_NONE = ErrCD.pbxNONE,
        /// <summary>データ異常</summary>
        STA_GRP_USED = ErrCD.pbxDATA_ERROR,
        STA_INVALID = ErrCD.pmINVALID,
        GROUP_BROKEN = ErrCD.pmGROUP_BROKEN,
        GROUP_OVER_LIMIT = ErrCD.pmGROUP_OVER_LIMIT,
    }

    /// <summary>グループに入れられる局の種別 (F55 の SD)</summary>
    public enum PBXStationType
    {
        FULLFEATURE = 1,
        MULTUNIT = 2,
        SLAVE_GROUP = 3,
        SLAVE_ATEND = 5,
        MECH = 6,
        ANALOG = 8,
    }
}

/*
 * Defines the enums for HTML report items. Value types start with NONE at 0 and TEMP at 1, with
 * each later one counting up, and result types start at NORMAL 0.
 */
using System;

namespace MAT.Application
{
    #region HTML Item 관련 Enum 정의
    public enum HTMLItemValueTypes
    {
        NONE = 0,
        TEMP = 1,
        VOLT,
        RDAT,
        TYPE,
        BBAD,
        UPSC,
        FANN,
        CME4,
        CMFA,
        CM02,
        BTYP,
        EXTL,
        TRNK,
        FINF,
        GEN2,
        CUST,
        STRK,
        SEXT
    }

    public enum HTMLItemResultTypes
    {
        NORMAL = 0,
        NAONLY,
        EXECUT,
        ISHAVE
    }
    #endregion
}

using System;

namespace MAT.Cygnus
{
    /// <summary>
    /// フォーマットクラス
    /// </summary>
    // Common Format Class for Read and Write
    [Serializable]
    public class CygnusFormat : ICloneable
    {
        private string _CMD = string.Empty;// ＣＭＤ
        private string _FD = string.Empty;// ＦＤ
        private string _SD = string.Empty;// ＳＤ
        private string _ED = string.Empty;// ＥＤ
        private string _Comment = string.Empty;
        private byte _MODE;
        private int _MSGCode;

        /// <summary>MSGCode of an entry (037): read with a value, no value (NONE), trunk not assigned, time-out</summary>
        public enum MSGCodeENUM
        {
            NORMAL = -1,
            BUSY = ErrCD.pbxNONE,
            NODATA = ErrCD.pbxTRK_NOT_ASSIGNED,
            TIMEOUT = ErrCD.pmTIMEOUT,
        }

        /// <summary>ErrCode of a whole request (037): done, cancelled, failed</summary>
        public enum ERROR_CODE
        {
            RET_OK = ErrCD.pmOK,
            RET_NODATA = ErrCD.pmUSERCANCEL,
            RET_NG = ErrCD.pmNG,
        }

        /// <summary>
        /// Every frame starts with message code 36864 (0x9000) unless the caller overrides it.
        /// </summary>
        public CygnusFormat()
        {
            MSGCode = 36864;
        }

        /// <summary>
        /// ＭＳＧコード
        /// </summary>
        public int MSGCode
        {
            get { return _MSGCode; }
            set { _MSGCode = value; }
        }

        /// <summary>
        /// モード
        /// </summary>
        public byte MODE
        {
            get { return _MODE; }
            set { _MODE = value; }
        }

        /// <summary>
        /// Maps null to an empty string so the string fields and properties never hand out or keep
        /// null.
        /// </summary>
        private string ToStr(string argstr)
        {
            if (argstr == null)
            {
                return "";
            }

            return argstr;
        }

        /// <summary>
        /// ＣＭＤ
        /// </summary>
        public string CMD
        {
            get { return ToStr(_CMD); }
            // Assigning null stores an empty string, so readers can skip null checks.
            set { _CMD = ToStr(value); }
        }

        /// <summary>
        /// ＦＤ
        /// </summary>
        public string FD
        {
            get { return ToStr(_FD); }
            set { _FD = ToStr(value); }
        }

        /// <summary>
         /// ＳＤ
        /// </summary>
        public string SD
        {
            get { return ToStr(_SD); }
            set { _SD = ToStr(value); }
        }

        /// <summary>
        /// ＥＤ
        /// </summary>
        public string ED
        {
            get { return ToStr(_ED); }
            set { _ED = ToStr(value); }
        }

        /// <summary>
        /// コメント
        /// </summary>
        public string Comment
        {
            get { return ToStr(_Comment); }
            set { _Comment = ToStr(value); }
        }

        /// <summary>
        /// ＣＭＤ
        /// </summary>
        public string CMDStr
        {
            get { return CMD; }
            set { CMD = value; }
        }

        /// <summary>
        /// ＦＤ
        /// </summary>
        public string FDStr
        {
            get { return FD; }
            set { FD = value; }
        }

        /// <summary>
         /// ＳＤ
        /// </summary>
        public string SDStr
        {
            get { return SD; }
            set { SD = value; }
        }

        /// <summary>
        /// ＥＤ
        /// </summary>
        public string EDStr
        {
            get { return ED; }
            set { ED = value; }
        }

        /// <summary>
        /// コメント
        /// </summary>
        public string CommentStr
        {
            get { return Comment; }
            set { Comment = value; }
        }

        /// <summary>
        /// Shallow copy; strings are immutable, so the clone's fields can be changed without
        /// affecting the original.
        /// </summary>
        public object Clone()
        {
            return (MemberwiseClone());
        }
    }

    // Data Format Class
    [Serializable]
    public class CygnusDateFormat : CygnusFormat
    {
        /// <summary>
        /// Unlike the inherited fields, DATE gets no null-to-empty mapping and starts as null.
        /// </summary>
        private string _Date;

        public string DATE
        {
            get { return _Date; }
            set { _Date = value; }
        }

    }

}

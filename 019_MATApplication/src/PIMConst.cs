namespace MAT.Cygnus
{
    /// <summary>
    /// Results of the line functions (CygnusComm, Slv). The values are the MAT codes that
    /// ConvErrMsg and the clients know (0x1000 OK, 0x1001 TIMEOUT, ...).
    /// </summary>
    public enum MsgCode
    {
        NORMAL = 0x1000,
        TIMEOUT = 0x1001,
        CANCEL = 0x1002,
        /// <summary>The line was closed while waiting.</summary>
        TIMEOUT11 = 0x1003,
        /// <summary>The frame could not be sent.</summary>
        TIMEOUT31 = 0x1005,
        /// <summary>The link check or the exchange failed.</summary>
        CHKREFAIL = 0x1039,
        FORMATERROR = 0x1080,
        /// <summary>No password given while the exchange asks for one.</summary>
        PASSSEARCHNG = 0x1099,
        /// <summary>No password slot took the password.</summary>
        PASSMODE = 0x1100,
        // Office data save, load and verify (Slv).
        noErr = NORMAL,
        /// <summary>The verify ran to the end and found differences (018's ErrCD.pmFILE_UNMACH, on which 025 shows the log).</summary>
        slvVerifyNG = 0x1011,
        PostDataErr = 0x1005,
        AreaSaveError = 0x107F,
        FileAccessErr = 0x1015,
        AreaFileErr = 0x1013,
        slvEndMark = 0x1012,
        slvDataErr = 0x1080,
        slvVerifyErr_NotTargerArea = 0x1081,
    }

}

namespace MAT.Application
{
    using MAT.Cygnus;

    /// <summary>Kind of exchange command (the type byte of the frame).</summary>
    public enum FormatMode
    {
        /// <summary>Link check; not shown in the monitor.</summary>
        MODE_ND = 0,
        MODE_RD = 1,
        MODE_WR = 2,
    }

    /// <summary>ErrCD of a reply: -1 when it carries data, 1 (NONE) when the exchange has none.</summary>
    public enum ErrorCode
    {
        NORMAL = -1,
        MATERROR = 1,
    }

    public enum MaxCount
    {
        /// <summary>Link checks made before the line counts as failed.</summary>
        RETRY = 3,
        /// <summary>Last row of the system information read when a line opens.</summary>
        PBX_INFO = 6,
    }

    /// <summary>Kinds of DisplayTransaction text.</summary>
    public enum DialogKind
    {
        CYGNUS_MESSAGE = 1,
    }

    /// <summary>Modes of the E83/FC commands: read and write.</summary>
    public enum eCOM4_DATA_METHOD
    {
        METHOD1 = FormatMode.MODE_RD,
        METHOD2 = FormatMode.MODE_WR,
    }

    /// <summary>Results of the special commands.</summary>
    public enum ERRORINFORMATION
    {
        ERR_OK = MsgCode.NORMAL,
        /// <summary>The line failed: the command list stops.</summary>
        ERR_CMD1 = MsgCode.TIMEOUT11,
    }

    public static class PIMConst
    {
        public const int RETNOERR = (int)MsgCode.NORMAL;
        public const int RETERR = (int)MsgCode.CHKREFAIL;
    }

    public static class Const
    {
        public const int MAT_NOERR = (int)MsgCode.NORMAL;
        public const int MAT_ESTOP = (int)MsgCode.CANCEL;
        public const int MAT_ESYSTEM = (int)MsgCode.CHKREFAIL;
    }

    /// <summary>Message box kind and answer of lng.DispMessage.</summary>
    public static class DLGBTNS
    {
        public const int OK = (int)System.Windows.Forms.DialogResult.OK;
        public const int OK_CANCEL = 1;
    }

    /// <summary>Codes and counts of the list-up commands.</summary>
    public static class Constants
    {
        public const int MAT_RCV_SUCCESS = (int)MsgCode.NORMAL;
        public const int MAT_RCV_NODATAFOUND = (int)ErrorCode.MATERROR;
        public const int MAT_RCV_ICF_ERR = (int)MsgCode.TIMEOUT11;
        public const int MAT_RCV_OTHERERR = (int)MsgCode.CHKREFAIL;
        public const int MAT_RCV_FORMATERROR = (int)MsgCode.FORMATERROR;
        public const int MAT_SND_OVERINPUTLENGTH = 0x1004;
        public const int MAT_SND_NO_DATA = 0x1008;
        public const int MAT_RCV_GROUPNOTEXIST = 0x1110;
        public const int MAT_RCV_GROUP_LINK_ERR = 0x1110;
        public const int MAT_RCV_GROUP_OVERCNT = 0x1111;
        public const int MAT_RCV_IMPOSSIBLE_DATATRANSFER_PBX_STATUS = 0x1040;
        public const int MAT_RCV_0 = 0;
        public const int MAT_RCV_1 = 1;
        public const int MAT_RCV_2 = 2;
        public const int MAT_RCV_8 = 8;
        public const int MAT_RCV_9 = 9;
        public const int MAT_RCV_16 = 16;
        public const int MAT_RCV_19 = 19;
        public const int MAT_RCV_32 = 32;
        public const int MAT_RCV_99 = 99;
        public const int MAT_RCV_299 = 299;
        public const int MAT_RCV_999 = 999;
        public const int MAT_RCV_1000 = 1000;
        public const int MAT_RCV_1999 = 1999;
        public const int MAT_RCV_19999 = 19999;
    }

    /// <summary>Status memory commands read by the busy station and trunk list-ups.</summary>
    public static class CygnusMAP
    {
        public const string SEG8F50_STATUS_BS_OF_EVERY_1EXTENSION = "8F50";
        public const string SEG8F54_STATUS_STATION_OF_EVERY32 = "8F54";
        public const string SEG8F55_STATUS_KIND_OF_STATION = "8F55";
        public const string SEG8F56_STATUS_EXTENSION_OF_MACHINE_BS = "8F56";
        public const string SEG8F5B_MOUNT_OF_BS = "8F5B";
    }
}

namespace MAT.Application.Model
{
    public static class ConnectType
    {
        /// <summary>The connection types of ComData.ConnectionType, upper case.</summary>
        public static class Item
        {
            public const string TCPIP = "TCP/IP";
            public const string DIRECT = "DIRECT";
            public const string DIALUP = "DIALUP";
            public const string TA = "TA";
        }
    }
}

/*
 * Shared enums and constants for input filtering, message display and intercepted window messages,
 * plus the report DataSet's table keyed by CMD and FD.
 */
using System.Data;

namespace MAT.Application
{
    /// <summary>入力許可パターン (定義ファイルの case type の値)</summary>
    public enum FilterPtn
    {
        NONE = -1,
        DT10 = 0,
        NUMB16 = 1,
        GAIJI = 2,
        IP_4 = 3,
        OucIA_Station = 4,
        OucIA_ID = 5,
        Z24 = 6,
    }

    /// <summary>lng.DispMessage の表示元 (1: MSGn のダイアログ, 2: 共通メッセージ)</summary>
    public enum MSG_TYPE
    {
        DIALOG = 1,
        MESSAGE = 2,
    }

    /// <summary>MsgList.Type の値</summary>
    public enum MsgDialogType
    {
        None = 0,
        Button = 5,
        Timer = 6,
        BtnIcon = 7,
    }

    /// <summary>TextBoxEX が横取りするウィンドウメッセージ</summary>
    internal static class NativeMethod
    {
        /// <summary>
        /// The Win32 message values for a typed character and for a paste.
        /// </summary>
        public const int WM_CHAR = 0x102;
        public const int WM_PASTE = 0x302;
    }

    /// <summary>システムデータレポートのデータ (CMD+FD をキーにした行)</summary>
    public class DataSetReport : DataSet
    {
        public class DatTblRepoDataTable : DataTable
        {
            public DatTblRepoDataTable() : base("DatTblRepo")
            {
                // CMDFD is the primary key, so the table holds one row per key string. Adding a
                // second row with the same key throws ConstraintException, and Rows.Find looks
                // rows up by this key.
                DataColumn key = Columns.Add("CMDFD", typeof(string));
                Columns.Add("CMD", typeof(string));
                Columns.Add("FD", typeof(string));
                Columns.Add("SD", typeof(string));
                Columns.Add("ED", typeof(string));
                PrimaryKey = new DataColumn[] { key };
            }
        }
    }
}

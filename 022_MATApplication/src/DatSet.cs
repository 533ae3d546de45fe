using System.Data;

namespace MAT.Application
{
    /// <summary>
    /// スケジューリング画面のデータ：号機ごとのFTPサーバーと日時 (列順はグリッドと同じ)
    /// </summary>
    public class DatSetSchedule : DataSet
    {
        public DatSetSchedule()
        {
            DataSetName = "DatSetSchedule";
            Tables.Add(new DatTblUnitInfoDataTable());
        }

        public DatTblUnitInfoDataTable DatTblUnitInfo
        {
            get { return (DatTblUnitInfoDataTable)Tables["DatTblUnitInfo"]; }
        }

        public class DatTblUnitInfoDataTable : DataTable
        {
            public readonly DataColumn unitColumn, ftpInfoColumn, upDateColumn, chgDateColumn, folderColumn, ftpPortColumn,
                ftpUserColumn, ftpPasswordColumn, innerFtpColumn, folder_for_sydColumn, hideUnitNoColumn, dualCpuColumn;

            public DatTblUnitInfoDataTable() : base("DatTblUnitInfo")
            {
                unitColumn = Columns.Add("unit", typeof(string));
                ftpInfoColumn = Columns.Add("ftpInfo", typeof(string));
                upDateColumn = Columns.Add("upDate", typeof(string));
                chgDateColumn = Columns.Add("chgDate", typeof(string));
                folderColumn = Columns.Add("folder", typeof(string));
                ftpPortColumn = Columns.Add("ftpPort", typeof(string));
                ftpUserColumn = Columns.Add("ftpUser", typeof(string));
                ftpPasswordColumn = Columns.Add("ftpPassword", typeof(string));
                innerFtpColumn = Columns.Add("innerFtp", typeof(bool));
                folder_for_sydColumn = Columns.Add("folder_for_syd", typeof(string));
                hideUnitNoColumn = Columns.Add("hideUnitNo", typeof(int));
                dualCpuColumn = Columns.Add("dualCpu", typeof(bool));
            }

            public int Count
            {
                get { return Rows.Count; }
            }
        }
    }

    /// <summary>
    /// 実行結果画面のデータ
    /// </summary>
    public class DatSetHist : DataSet
    {
        public DatSetHist()
        {
            DataSetName = "DatSetHist";
            Tables.Add(NewTable("DatTblHist", "unit", "kind", "date", "result"));
        }

        public DataTable DatTblHist
        {
            get { return Tables["DatTblHist"]; }
        }

        /// <summary>
        /// 文字列の列だけの表
        /// </summary>
        internal static DataTable NewTable(string name, params string[] columns)
        {
            DataTable table = new DataTable(name);
            foreach (string column in columns)
            {
                table.Columns.Add(column, typeof(string));
            }
            return table;
        }
    }

    /// <summary>
    /// 稼働局確認画面のデータ：号機ごとのプログラムバージョン
    /// </summary>
    public class DatSetConfirm : DataSet
    {
        public DatSetConfirm()
        {
            DataSetName = "DatSetConfirm";
            Tables.Add(DatSetHist.NewTable("DatTblConfirm", "unit", "active", "standby_upgrade", "standby_outdate"));
        }

        public DataTable DatTblConfirm
        {
            get { return Tables["DatTblConfirm"]; }
        }
    }
}

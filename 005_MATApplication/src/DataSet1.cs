/*
 * Typed DataSet holding one table, DataTable1, whose seven columns are created in a fixed order in
 * the table's constructor. Six of the columns have properties for direct access. Type has no
 * property and is reached through Columns by name.
 */
using System.Data;

namespace FaultDisplay
{
    /// <summary>
    /// 故障一覧の型付きデータセット (一覧の行は DataTable1)
    /// </summary>
    public class DataSet1 : DataSet
    {
        private DataTable1DataTable tableDataTable1;

        public DataSet1()
        {
            DataSetName = "DataSet1";
            tableDataTable1 = new DataTable1DataTable();
            Tables.Add(tableDataTable1);
        }

        public DataTable1DataTable DataTable1
        {
            get { return tableDataTable1; }
        }

        public class DataTable1DataTable : DataTable
        {
            public DataTable1DataTable() : base("DataTable1")
            {
                // Columns.Add(name) creates a string column. Each one is stored in its property
                // right after it is created, so callers need not look it up by name.
                indexColumn = Columns.Add("index");
                Columns.Add("Type");
                DateTimeColumn = Columns.Add("DateTime");
                FKColumn = Columns.Add("FK");
                ALARMColumn = Columns.Add("ALARM");
                _UNIT_SLOT_CKTColumn = Columns.Add("UNIT-SLOT-CKT");
                DetailColumn = Columns.Add("Detail");
            }

            public DataColumn indexColumn { get; private set; }
            public DataColumn DateTimeColumn { get; private set; }
            public DataColumn FKColumn { get; private set; }
            public DataColumn ALARMColumn { get; private set; }
            public DataColumn _UNIT_SLOT_CKTColumn { get; private set; }
            public DataColumn DetailColumn { get; private set; }
        }
    }
}

/*
 * Maps the save, load and verify request kinds to ReqObjectID values. It also builds a DataSet
 * holding a single table, OfficeData, with two string columns, AreaNo and AreaName, reached
 * through a read-only property.
 */
using System.Data;
using MAT.Cygnus;

namespace MAT.Application
{
    /// <summary>
    /// SLV要求の種類 (SLVREQUEST の ObjectID。PIM はこの値で保存・読込・照合を振り分ける)
    /// </summary>
    public static class RequestType
    {
        public const int Save = (int)ReqObjectID.SLVSave;
        public const int Load = (int)ReqObjectID.SLVLoad;
        public const int Verify = (int)ReqObjectID.SLVVerify;
    }

    /// <summary>
    /// エリア選択コンボの元データ: 表 OfficeData (AreaNo, AreaName)
    /// </summary>
    public class DataSet1 : DataSet
    {
        /// <summary>
        /// The table is created together with the DataSet, so OfficeData never returns null.
        /// </summary>
        private DataTable officeData = new DataTable("OfficeData");

        public DataSet1()
        {
            this.DataSetName = "DataSet1";
            officeData.Columns.Add("AreaNo", typeof(string));
            officeData.Columns.Add("AreaName", typeof(string));
            this.Tables.Add(officeData);
        }

        public DataTable OfficeData
        {
            get { return officeData; }
        }
    }
}

using System.Data;

namespace MAT.Application
{
    /// <summary>
    /// The Quick Setup entries (the designer's typed DataSet): the setup values (Simlecom, DvoiPC),
    /// the cards of the slots (PKG), the circuits of the station and trunk cards, the IP terminals,
    /// and the choice lists of the combo boxes. Columns in the order the plugin adds its rows.
    /// </summary>
    public class DtermSLT : DataSet
    {
        /// <summary>A table of text columns, its rows by number as a typed table gives them.</summary>
        public class Table : DataTable
        {
            public Table(string name, params string[] columns) : base(name)
            {
                foreach (string column in columns)
                {
                    Columns.Add(column);
                }
            }

            public DataRow this[int index]
            {
                get { return Rows[index]; }
            }

            public int Count
            {
                get { return Rows.Count; }
            }
        }

        public readonly Table Simlecom = new Table("Simlecom", "TimeFlag", "LCDLanguage", "V4V6flag", "systemIP", "systemSM", "systemDGW", "RTPIP", "RTPSM", "RTPDGW",
            "SLT1digits", "SLT1Code", "SLT2digits", "SLT2Code", "Trunk1Route", "Trunk1Code", "Trunk2Route", "Trunk2Code", "systemLevelDiagram");
        public readonly Table DvoiPC = new Table("DvoiPC", "IP", "SM", "IP1", "IP2", "IP3", "IP4", "IP5", "IP6", "IP7", "IP8", "CH", "CH_ind");
        public readonly Table PKG = new Table("PKG", "Unit", "SlotNo", "PKG", "LinCount", "STLTRK", "PKGNo.", "Css", "TrunkCardNo");
        public readonly Table officeData_stl = new Table("officeData_stl", "Unit", "SlotNo", "CKTNo", "LEN", "STN", "TN", "RFC-D", "RFC-N", "SFC-A", "SFC-B", "SFC-C", "NameDisplay");
        public readonly Table officedata_trk = new Table("officedata_trk", "Unit", "SlotNo", "CKTNo", "LEN", "Trunk", "RT", "TN");
        public readonly Table officeData_DtermIP = new Table("officeData_DtermIP", "DtermIPNo", "LEN", "STN", "TN", "RFC-D", "RFC-N", "SFC-A", "SFC-B", "SFC-C", "NameDisplay");
        public readonly Table Res_dsp = new Table("Res_dsp", "ID", "disp");
        public readonly Table Station = new Table("Station", "ID", "disp");
        public readonly Table RFC_Disp = new Table("RFC_Disp", "RFCNo", "dispname");

        public DtermSLT()
        {
            Tables.AddRange(new DataTable[] { Simlecom, DvoiPC, PKG, officeData_stl, officedata_trk, officeData_DtermIP, Res_dsp, Station, RFC_Disp });
        }
    }
}

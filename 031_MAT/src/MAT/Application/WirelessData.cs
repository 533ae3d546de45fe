/*
 * Builds one wireless port's address record by joining three station-keyed dictionaries. A key
 * picks a port and station from Wireless_noCol, and that station, exactly as stored, keys the
 * address and type lookups. The record types below carry those entries, and LenIPData starts fully
 * empty, so unmatched lookups yield empty strings.
 */
using System;
using System.Collections.Generic;
using NORREVO.Common;

namespace MAT.Application
{
	public class WirelessData
	{
		public Dictionary<string, DetrmIP_noData> Wireless_noCol = new Dictionary<string, DetrmIP_noData>();
		public Dictionary<string, DetrmIP_addData> Wireless_addCol = new Dictionary<string, DetrmIP_addData>();
		public Dictionary<string, DetrmIP_typeData> Wireless_typeCol = new Dictionary<string, DetrmIP_typeData>();
		
		/// <summary>
		/// Returns false with an all-empty result when key is missing; otherwise true, whether or
		/// not address or type entries exist.
		/// </summary>
		public bool UnitData( string key, out LenIPData set_data )
		{
			bool ret = false;
			LenIPData data = new LenIPData();

			if (Wireless_noCol.ContainsKey(key))
			{
				int n1;
				int n2;
				int n3;
				int n4;
				DetrmIP_noData data1 = new DetrmIP_noData();
				DetrmIP_addData data2 = new DetrmIP_addData();
				DetrmIP_typeData data3 = new DetrmIP_typeData();
				
				data1 = Wireless_noCol[key];
				
				data.port = data1.port;
				data.stn = data1.stn;

                // Unlike DetrmIPData.UnitData, no station kind is special-cased and no "F" is
                // stripped before lookup.
                if (Wireless_addCol.ContainsKey(data1.stn))
				{
					string s1 = Wireless_addCol[data1.stn].ipadd;
					
					if (s1 == "FF")
					{
						data.ipadd = s1;
						data.reg = "";
					}
					else
					{
						string[] s = s1.Split(':');
						
						int.TryParse(s[0].Substring(0, 3), out n1);
						int.TryParse(s[0].Substring(3, 3), out n2);
						int.TryParse(s[0].Substring(6, 3), out n3);
						int.TryParse(s[0].Substring(9, 3), out n4);
						
						data.ipadd = string.Format("{0}.{1}.{2}.{3}", n1.ToString(), n2.ToString(), n3.ToString(), n4.ToString());
						data.reg = s[1];
					}
				}
				else
				{
					data.ipadd = "";
					data.reg = "";
				}
				
				// Conversion comes after the address lookup and before the type lookup, both of
				// which key on data1.stn.
				data.stn = StringCheck.ChangeStationString(data1.stn, false);
				
				if (Wireless_typeCol.ContainsKey(data1.stn))
				{
					data.type = Wireless_typeCol[data1.stn].type;
				}
				else
				{
					data.type = "";
				}
				
				ret = true;
			}
			
			set_data = data;
			
			return ret;
		}
    };

    /// <summary>
    /// Entry whose stn keys the address and type tables.
    /// </summary>
    public class DetrmIP_noData
    {
        public string port;
        public string stn;
    };

    public class DetrmIP_addData
    {
        public string stn;
        public string ipadd;
    };

    public class DetrmIP_typeData
    {
        public string stn;
        public string type;
    };

    /// <summary>
    /// Result of one UnitData call; every field starts as string.Empty.
    /// </summary>
    public class LenIPData
    {
        public string port;
        public string stn;
        public string ipadd;
        public string reg;
        public string type;

        public LenIPData()
        {
            port = string.Empty;
            stn = string.Empty;
            ipadd = string.Empty;
            reg = string.Empty;
            type = string.Empty;
        }
    };
}

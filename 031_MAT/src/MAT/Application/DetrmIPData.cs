/*
 * Builds one port's address record by joining three station-keyed dictionaries. A key picks a port
 * and station from DetrmIP_noCol, then that station, with every "F" removed, keys the address and
 * type tables. Callers fill the public dictionaries before calling UnitData.
 */
using System;
using System.Collections.Generic;
using NORREVO.Common;

namespace MAT.Application
{
	public class DetrmIPData
	{
		public Dictionary<string, DetrmIP_noData> DetrmIP_noCol = new Dictionary<string, DetrmIP_noData>();
		public Dictionary<string, DetrmIP_addData> DetrmIP_addCol = new Dictionary<string, DetrmIP_addData>();
		public Dictionary<string, DetrmIP_typeData> DetrmIP_typeCol = new Dictionary<string, DetrmIP_typeData>();
		
		/// <summary>
		/// Returns false and an all-empty LenIPData when key is absent; otherwise true, even when
		/// no address or type entry matches.
		/// </summary>
		public bool UnitData( string key, out LenIPData set_data )
		{
			bool ret = false;
			LenIPData data = new LenIPData();

			if (DetrmIP_noCol.ContainsKey(key))
			{
				int n1;
				int n2;
				int n3;
				int n4;
				DetrmIP_noData data1 = new DetrmIP_noData();
				DetrmIP_addData data2 = new DetrmIP_addData();
				DetrmIP_typeData data3 = new DetrmIP_typeData();
				
				data1 = DetrmIP_noCol[key];
				
				data.port = data1.port;
				data.stn = data1.stn;
				
				// Aggregate and aggregate_fr stations skip both lookups, keeping the raw station
				// with empty address, reg and type.
				switch (StringCheck.GetLenDataKind(data.stn))
				{
					case StringCheck.DataKind.aggregate:
					case StringCheck.DataKind.aggregate_fr:
						data.ipadd = "";
						data.reg = "";
						data.type = "";
						break;
						
					default:
						if (DetrmIP_addCol.ContainsKey(data1.stn.Replace("F", "")))
						{
							string s1 = DetrmIP_addCol[data1.stn.Replace("F", "")].ipadd;
							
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
						
						// Conversion comes after the address lookup and before the type lookup,
						// both of which key on data1.stn.
						data.stn = StringCheck.ChangeStationString(data1.stn, false);
						
						if (DetrmIP_typeCol.ContainsKey(data1.stn.Replace("F", "")))
						{
							data.type = DetrmIP_typeCol[data1.stn.Replace("F", "")].type;
						}
						else
						{
							data.type = "";
						}
						break;
				}
				
				ret = true;
			}
			
			set_data = data;
			
			return ret;
		}
	};
}

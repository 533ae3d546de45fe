/*
 * Builds key strings for listing PBX settings and passes each key to PBXGetListup. Error and
 * placeholder records go to mRequest, or to a caller-supplied LISTREQUEST. The L1001–L1004
 * variants use presence bitmaps read through FD03 to decide which keys to fetch. The xxFD,
 * xxFDmultiFD and multiFDxxFD variants take key ranges and number formats from XML files in the
 * application's Database folder. The remaining variants use fixed numeric loops, some of which
 * first query the PBX through _Parent.PBXComm. Most loops stop at the first non-normal result and
 * return it to the caller.
 */
using System;
using System.Linq;
using System.Text;
using System.IO.Ports;
using System.Xml;
using NORREVO;
using NORREVO.Common;
using MAT.Cygnus;
using MAT.Application.Interface;
using NORREVO.Card;
using System.Windows.Forms;

namespace MAT.Application
{
	public partial class CygnusMAT : IMATtoCMD
	{
		/// <summary>
		/// When CompareVersion("H") is below zero this defers to PBX_FD_Listup. Otherwise two
		/// bitmap blocks are read from FD03 (0100 and 0101). Each '1' bit at index i fetches key i
		/// as four digits, so i = 7 gives "0007". Each '0' bit adds an FD_NONEXIST placeholder
		/// unless Filter is set. The return value is the last PBXGetListup or FD03 result.
		/// </summary>
		private int PBX_L1001_Listup(CygnusFormat cy, string CMD, Boolean Filter)
		{
			int iRet = CygnusComm.CPM_NORMAL;

			if (OPProperties.CompareVersion("H") < 0) { return PBX_FD_Listup(cy, "1001", "", Filter); }

			LISTREQUEST lReq = new LISTREQUEST();
			// The second block is requested only if the first succeeded. Both replies are then
			// read from lReq as SD(0) and SD(1).
			iRet = PBXGetListup("FD03", "0100", false, lReq);
			if (iRet == CygnusComm.CPM_NORMAL)
			{
				iRet = PBXGetListup("FD03", "0101", false, lReq);
			}
			// A failure on either FD03 read is reported by putting its code on cy itself and
			// adding cy to mRequest. In that case no keys are listed.
			if (iRet != CygnusComm.CPM_NORMAL)
			{
				cy.MSGCode = iRet;
				cy.ED = ConvErrMsg(iRet);
				mRequest.AddtoList(cy);
			}
			else
			{
				// HexToBin turns the reply into a string of '0'/'1' characters. The second block
				// is appended, so its bits continue the index numbering after the first block's
				// bits.
				string Recv = PCProConvert.HexToBin(lReq.SD(0), PCProConvert.PCProHexToBinMode.NoInvert);
				Recv += PCProConvert.HexToBin(lReq.SD(1), PCProConvert.PCProHexToBinMode.NoInvert);
				// The count is taken before the loop so that the end check can tell whether
				// anything was added, either by PBXGetListup or as a placeholder.
				int AddCount = mRequest.Count;
				for (int i = 0; i < Recv.Length; i++)
				{
					// Indices above 1535 are ignored even if the bitmap string is longer.
					if (i > 1535) { break; }
					if (Recv.Substring(i, 1) == "1")
					{
						iRet = PBXGetListup(CMD, i.ToString("d4"), Filter);
						// A failed fetch ends the loop and leaves iRet holding that failure for
						// the return.
						if (iRet == CygnusComm.CPM_NORMAL) { continue; }
						break;
					}
					else
					{
						// With Filter set, absent entries are left out and only present keys are
						// reported.
						if (!Filter)
						{
							CygnusFormat cr = new CygnusFormat();
							cr.CMD = CMD;
							cr.FD = i.ToString("d4");
							cr.MSGCode = CygnusComm.FD_NONEXIST;
							cr.ED = ConvErrMsg(cr.MSGCode);
							mRequest.AddtoList(cr);
						}
					}
				}

				// The count is unchanged when every bit is clear under Filter, or when the bitmap
				// is empty. Then cy is added with NO_EXIST_DATA, so the list is never left without
				// a record.
				if (AddCount == mRequest.Count)
				{
					cy.MSGCode = CygnusComm.NO_EXIST_DATA;
					cy.ED = ConvErrMsg(cy.MSGCode);
					mRequest.AddtoList(cy);
				}
			}
			return iRet;
		}
		/// <summary>
		/// Uses the same bitmap pattern as PBX_L1001_Listup but with one FD03 block ("02"). It
		/// covers indices 0–511 and builds three-digit keys, so i = 42 gives "042".
		/// </summary>
		private int PBX_L1002_Listup(CygnusFormat cy, string CMD, Boolean Filter)
		{
			int iRet = CygnusComm.CPM_NORMAL;

			if (OPProperties.CompareVersion("H") < 0) { return PBX_FD_Listup(cy, "1002", "", Filter); }

			LISTREQUEST lReq = new LISTREQUEST();
			iRet = PBXGetListup("FD03", "02", false, lReq);
			if (iRet != CygnusComm.CPM_NORMAL)
			{
				cy.MSGCode = iRet;
				cy.ED = ConvErrMsg(iRet);
				mRequest.AddtoList(cy);
			}
			else
			{
				string Recv = PCProConvert.HexToBin(lReq.SD(0), PCProConvert.PCProHexToBinMode.NoInvert);
				int AddCount = mRequest.Count;
				for (int i = 0; i < Recv.Length; i++)
				{
					if (i > 511) { break; }
					if (Recv.Substring(i, 1) == "1")
					{
						iRet = PBXGetListup(CMD, i.ToString("d3"), Filter);
						if (iRet == CygnusComm.CPM_NORMAL) { continue; }
						break;
					}
					else
					{
						if (!Filter)
						{
							CygnusFormat cr = new CygnusFormat();
							cr.CMD = CMD;
							cr.FD = i.ToString("d3");
							cr.MSGCode = CygnusComm.FD_NONEXIST;
							cr.ED = ConvErrMsg(cr.MSGCode);
							mRequest.AddtoList(cr);
						}
					}
				}

				if (AddCount == mRequest.Count)
				{
					cy.MSGCode = CygnusComm.NO_EXIST_DATA;
					cy.ED = ConvErrMsg(cy.MSGCode);
					mRequest.AddtoList(cy);
				}
			}
			return iRet;
		}
		/// <summary>
		/// Uses the bitmap pattern with FD03 block "0301" and indices 0–127. Each key is "01"
		/// followed by three digits, so i = 5 gives "01005". Versions below "H" fall back to
		/// PBX_multiFDxxFD_Listup instead of PBX_FD_Listup.
		/// </summary>
		private int PBX_L1003_Listup(CygnusFormat cy, string CMD, Boolean Filter)
		{
			int iRet = CygnusComm.CPM_NORMAL;

			if (OPProperties.CompareVersion("H") < 0) { return PBX_multiFDxxFD_Listup(cy, "1003", "", Filter); }

			LISTREQUEST lReq = new LISTREQUEST();
			iRet = PBXGetListup("FD03", "0301", false, lReq);
			if (iRet != CygnusComm.CPM_NORMAL)
			{
				cy.MSGCode = iRet;
				cy.ED = ConvErrMsg(iRet);
				mRequest.AddtoList(cy);
			}
			else
			{
				string Recv = PCProConvert.HexToBin(lReq.SD(0), PCProConvert.PCProHexToBinMode.NoInvert);
				int AddCount = mRequest.Count;
				for (int i = 0; i < Recv.Length; i++)
				{
					if (i > 127) { break; }
					if (Recv.Substring(i, 1) == "1")
					{
						// The same "01" prefix is used for both fetched keys and placeholders, so
						// the two kinds of record line up.
						iRet = PBXGetListup(CMD, "01" + i.ToString("d3"), Filter);
						if (iRet == CygnusComm.CPM_NORMAL) { continue; }
						break;
					}
					else
					{
						if (!Filter)
						{
							CygnusFormat cr = new CygnusFormat();
							cr.CMD = CMD;
							cr.FD = "01" + i.ToString("d3");
							cr.MSGCode = CygnusComm.FD_NONEXIST;
							cr.ED = ConvErrMsg(cr.MSGCode);
							mRequest.AddtoList(cr);
						}
					}
				}

				if (AddCount == mRequest.Count)
				{
					cy.MSGCode = CygnusComm.NO_EXIST_DATA;
					cy.ED = ConvErrMsg(cy.MSGCode);
					mRequest.AddtoList(cy);
				}
			}
			return iRet;
		}
		/// <summary>
		/// Uses the bitmap pattern with FD03 block "04", considers indices 0–1023, and formats keys
		/// with "d3".
		/// </summary>
		private int PBX_L1004_Listup(CygnusFormat cy, string CMD, Boolean Filter)
		{
			int iRet = CygnusComm.CPM_NORMAL;

			if (OPProperties.CompareVersion("H") < 0) { return PBX_FD_Listup(cy, "1004", "", Filter); }

			LISTREQUEST lReq = new LISTREQUEST();
			iRet = PBXGetListup("FD03", "04", false, lReq);
			if (iRet != CygnusComm.CPM_NORMAL)
			{
				cy.MSGCode = iRet;
				cy.ED = ConvErrMsg(iRet);
				mRequest.AddtoList(cy);
			}
			else
			{
				string Recv = PCProConvert.HexToBin(lReq.SD(0), PCProConvert.PCProHexToBinMode.NoInvert);
				int AddCount = mRequest.Count;
				for (int i = 0; i < Recv.Length; i++)
				{
					if (i > 1023) { break; }
					if (Recv.Substring(i, 1) == "1")
					{
						iRet = PBXGetListup(CMD, i.ToString("d3"), Filter);
						if (iRet == CygnusComm.CPM_NORMAL) { continue; }
						break;
					}
					else
					{
						if (!Filter)
						{
							CygnusFormat cr = new CygnusFormat();
							cr.CMD = CMD;
							cr.FD = i.ToString("d3");
							cr.MSGCode = CygnusComm.FD_NONEXIST;
							cr.ED = ConvErrMsg(cr.MSGCode);
							mRequest.AddtoList(cr);
						}
					}
				}

				if (AddCount == mRequest.Count)
				{
					cy.MSGCode = CygnusComm.NO_EXIST_DATA;
					cy.ED = ConvErrMsg(cy.MSGCode);
					mRequest.AddtoList(cy);
				}
			}
			return iRet;
		}
		/// <summary>
		/// Sends an F55 query carrying strFd and branches on the reply text. A reply of "3" lists
		/// only the 77Y1 group. Any other reply lists 77Y1 and then 77Y4 through
		/// PBX_xxYY_multiFD_Listup.
		/// </summary>
		private int PBX_L77_Listup(CygnusFormat cy, string CMD, string strFd, Boolean Filter)
		{
			int iRet = CygnusComm.CPM_NORMAL;

			CygnusDataMethod CyData = new CygnusDataMethod();
			CyData.Add(0x01, new string[] { "F55", strFd });
			iRet = _Parent.PBXComm.MATtoSend(CyData);
			if (iRet == CygnusComm.CPM_NORMAL)
			{
				string sData = CyData.SDStr;
				switch (sData)
				{
					case "3":
						iRet = PBX_xxYY_multiFD_Listup(cy, "77Y1", strFd, Filter);
						break;
					default:
						// The 77Y1 result is overwritten, so in this branch only the 77Y4 result
						// is returned.
						iRet = PBX_xxYY_multiFD_Listup(cy, "77Y1", strFd, Filter);
						iRet = PBX_xxYY_multiFD_Listup(cy, "77Y4", strFd, Filter);
						break;
				}
			}
			else if (iRet == CygnusComm.CPM_FAIL)
			{
				CyData.ErrCD = CygnusComm.CPM_FAIL;
				CyData.Msg = Encoding.ASCII.GetBytes(ConvErrMsg(CyData.ErrCD));
				this.AddRequest(CyData);
			}
			else
			{
				CyData.ErrCD = CygnusComm.CPM_ERROR_END;
				CyData.Msg = Encoding.ASCII.GetBytes(ConvErrMsg(CyData.ErrCD));
				this.AddRequest(CyData);
			}

			return iRet;
		}
		/// <summary>
		/// Reads xxFD_Listup.xml and collects one row per cmddata entry whose cmd equals CMD. It
		/// then walks each row's X1 range and optional X2 range. Each key is the formatted X1 value
		/// followed by the formatted X2 value, fetched with that row's Usecmd. Example: X1 1..2
		/// with format "00" and X2 0..1 with format "0" give the keys "010", "011", "020" and
		/// "021".
		/// </summary>
		private int PBX_xxFD_Listup(CygnusFormat cy, string CMD, Boolean Filter)
		{
			int iRet = CygnusComm.CPM_NORMAL;
			CygnusFormat cr;
			string[] usecmd = new string[0];
			int[] minX1 = new int[0];
			int[] maxX1 = new int[0];
			string[] FMX1 = new string[0];
			int[] StepX1 = new int[0];
			int[] minX2 = new int[0];
			int[] maxX2 = new int[0];
			string[] FMX2 = new string[0];
			int[] StepX2 = new int[0];
			int uCount = 0;
			XmlDocument xmldoc = new XmlDocument();
			try
			{
				// The path is built from AppFullPath with a backslash separator.
				xmldoc.Load(OPProperties.AppFullPath + "\\Database\\xxFD_Listup.xml");
			}
			catch
			{
				// On a load failure cy is reused as the error record. Its code is FILE_OPEN_ERROR,
				// while its text comes from FILE_OPEN_FAIL.
				cr = cy;
				cr.MSGCode = CygnusComm.FILE_OPEN_ERROR;
				cr.ED = ConvErrMsg(CygnusComm.FILE_OPEN_FAIL);
				mRequest.AddtoList(cr);
				return CygnusComm.FILE_OPEN_ERROR;
			}

			XmlNodeList usecmdList = xmldoc.SelectNodes("listup/cmddata");

			foreach (XmlNode xmlNode in usecmdList)
			{
				// Each matching entry must contain all nine child elements, because a missing one
				// yields a null node. int.Parse throws on non-numeric min or max text.
				if (xmlNode.SelectSingleNode("cmd").InnerText == CMD)
				{
					XmlNode uCmd = xmlNode.SelectSingleNode("Usecmd");
					XmlNode X1min = xmlNode.SelectSingleNode("X1min");
					XmlNode X1max = xmlNode.SelectSingleNode("X1max");
					XmlNode X1FM = xmlNode.SelectSingleNode("X1FM");
					XmlNode X1step = xmlNode.SelectSingleNode("X1step");
					XmlNode X2min = xmlNode.SelectSingleNode("X2min");
					XmlNode X2max = xmlNode.SelectSingleNode("X2max");
					XmlNode X2FM = xmlNode.SelectSingleNode("X2FM");
					XmlNode X2step = xmlNode.SelectSingleNode("X2step");


					// The nine arrays grow together, so index uCount refers to one entry in every
					// array.
					Array.Resize(ref usecmd, uCount + 1);
					Array.Resize(ref minX1, uCount + 1);
					Array.Resize(ref maxX1, uCount + 1);
					Array.Resize(ref FMX1, uCount + 1);
					Array.Resize(ref StepX1, uCount + 1);
					Array.Resize(ref minX2, uCount + 1);
					Array.Resize(ref maxX2, uCount + 1);
					Array.Resize(ref FMX2, uCount + 1);
					Array.Resize(ref StepX2, uCount + 1);

					usecmd[uCount] = uCmd.InnerText;
					minX1[uCount] = int.Parse(X1min.InnerText);
					maxX1[uCount] = int.Parse(X1max.InnerText);
					FMX1[uCount] = X1FM.InnerText;
					int tmpstep;
					// A step that does not parse as an integer defaults to 1.
					if (!(int.TryParse(X1step.InnerText, out tmpstep))) { tmpstep = 1; }
					StepX1[uCount] = tmpstep;
					minX2[uCount] = int.Parse(X2min.InnerText);
					maxX2[uCount] = int.Parse(X2max.InnerText);
					FMX2[uCount] = X2FM.InnerText;
					if (!(int.TryParse(X2step.InnerText, out tmpstep))) { tmpstep = 1; }
					StepX2[uCount] = tmpstep;
					uCount++;
				}
			}

			// Rows are processed in document order, and CMD is replaced by each row's Usecmd.
			for (int u = 0; u <= uCount - 1; u++)
			{
				CMD = usecmd[u];
				for (int i1 = minX1[u]; i1 <= maxX1[u]; i1 += StepX1[u])
				{
					string strX1 = i1.ToString(FMX1[u]);
					// An empty X2 format means the key consists of the X1 part alone.
					if (FMX2[u].Length != 0)
					{
						for (int i2 = minX2[u]; i2 <= maxX2[u]; i2 += StepX2[u])
						{
							string strX2 = strX1 + i2.ToString(FMX2[u]);
							iRet = PBXGetListup(CMD, strX2, Filter);
							// The first non-normal fetch aborts every remaining row and loop.
							if (iRet != CygnusComm.CPM_NORMAL) { return iRet; }
						}
					}
					else
					{
						iRet = PBXGetListup(CMD, strX1, Filter);
						if (iRet != CygnusComm.CPM_NORMAL) { return iRet; }
					}
				}
			}
			return iRet;
		}
		/// <summary>
		/// Works like PBX_xxFD_Listup but reads xxFDmultiFD_Listup.xml. It also appends a third,
		/// innermost NoneFD number to every key. The NoneFD range and format come from the last
		/// matching entry, because each match overwrites them. A non-empty strFd pins the NoneFD
		/// range to that single number.
		/// </summary>
		private int PBX_xxFDmultiFD_Listup(CygnusFormat cy, string CMD, string strFd, Boolean Filter)
		{
			int iRet = CygnusComm.CPM_NORMAL;
			CygnusFormat cr;
			string[] usecmd = new string[0];
			int[] minX1 = new int[0];
			int[] maxX1 = new int[0];
			string[] FMX1 = new string[0];
			int[] StepX1 = new int[0];
			int[] minX2 = new int[0];
			int[] maxX2 = new int[0];
			string[] FMX2 = new string[0];
			int[] StepX2 = new int[0];

			int NoneFDmin = 0;
			int NoneFDmax = 0;
			string NoneFDFM = "";
			int NoneFDstep = 0;
			int uCount = 0;
			int SetingFd;
			XmlDocument xmldoc = new XmlDocument();
			try
			{
				xmldoc.Load(OPProperties.AppFullPath + "\\Database\\xxFDmultiFD_Listup.xml");
			}
			catch
			{
				cr = cy;
				cr.MSGCode = CygnusComm.FILE_OPEN_ERROR;
				cr.ED = ConvErrMsg(CygnusComm.FILE_OPEN_FAIL);
				mRequest.AddtoList(cr);
				return CygnusComm.FILE_OPEN_ERROR;
			}

			XmlNodeList usecmdList = xmldoc.SelectNodes("listup/cmddata");

			foreach (XmlNode xmlNode in usecmdList)
			{
				if (xmlNode.SelectSingleNode("cmd").InnerText == CMD)
				{
					XmlNode uCmd = xmlNode.SelectSingleNode("Usecmd");
					XmlNode X1min = xmlNode.SelectSingleNode("X1min");
					XmlNode X1max = xmlNode.SelectSingleNode("X1max");
					XmlNode X1FM = xmlNode.SelectSingleNode("X1FM");
					XmlNode X1step = xmlNode.SelectSingleNode("X1step");
					XmlNode X2min = xmlNode.SelectSingleNode("X2min");
					XmlNode X2max = xmlNode.SelectSingleNode("X2max");
					XmlNode X2FM = xmlNode.SelectSingleNode("X2FM");
					XmlNode X2step = xmlNode.SelectSingleNode("X2step");
					XmlNode NoneFDmin1 = xmlNode.SelectSingleNode("NoneFDmin");
					XmlNode NoneFDmax1 = xmlNode.SelectSingleNode("NoneFDmax");
					XmlNode NoneFDFM1 = xmlNode.SelectSingleNode("NoneFDFM");
					XmlNode NoneFDstep1 = xmlNode.SelectSingleNode("NoneFDstep");

					Array.Resize(ref usecmd, uCount + 1);
					Array.Resize(ref minX1, uCount + 1);
					Array.Resize(ref maxX1, uCount + 1);
					Array.Resize(ref FMX1, uCount + 1);
					Array.Resize(ref StepX1, uCount + 1);
					Array.Resize(ref minX2, uCount + 1);
					Array.Resize(ref maxX2, uCount + 1);
					Array.Resize(ref FMX2, uCount + 1);
					Array.Resize(ref StepX2, uCount + 1);

					usecmd[uCount] = uCmd.InnerText;
					minX1[uCount] = int.Parse(X1min.InnerText);
					maxX1[uCount] = int.Parse(X1max.InnerText);
					FMX1[uCount] = X1FM.InnerText;
					int tmpstep;
					if (!(int.TryParse(X1step.InnerText, out tmpstep))) { tmpstep = 1; }
					StepX1[uCount] = tmpstep;
					minX2[uCount] = int.Parse(X2min.InnerText);
					maxX2[uCount] = int.Parse(X2max.InnerText);
					FMX2[uCount] = X2FM.InnerText;
					if (!(int.TryParse(X2step.InnerText, out tmpstep))) { tmpstep = 1; }
					StepX2[uCount] = tmpstep;

					// Unlike the X1 and X2 arrays, these NoneFD values are scalars, so later
					// matches replace earlier ones.
					NoneFDmin = int.Parse(NoneFDmin1.InnerText);
					NoneFDmax = int.Parse(NoneFDmax1.InnerText);
					NoneFDFM = NoneFDFM1.InnerText;
					if (!(int.TryParse(NoneFDstep1.InnerText, out tmpstep))) { tmpstep = 1; }
					NoneFDstep = tmpstep;
					uCount++;
				}
			}

			// With no strFd and an empty NoneFD format, including the case where no entry matched,
			// a FILE_FORMAT_ERROR record is added. The method then returns FILE_OPEN_ERROR.
			if (strFd.Length == 0)
			{
				if (NoneFDFM.Length == 0)
				{
					cr = cy;
					cr.MSGCode = CygnusComm.FILE_FORMAT_ERROR;
					cr.ED = ConvErrMsg(CygnusComm.FILE_FORMAT_ERROR);
					mRequest.AddtoList(cr);
					return CygnusComm.FILE_OPEN_ERROR;
				}
			}
			else
			{
				if (int.TryParse(strFd, out SetingFd))
				{
					NoneFDmin = SetingFd;
					NoneFDmax = SetingFd;
					NoneFDstep = 1;
				}
				else
				{
					cr = cy;
					cr.MSGCode = CygnusComm.NOMERIC_ERROR;
					cr.ED = ConvErrMsg(CygnusComm.NOMERIC_ERROR);
					mRequest.AddtoList(cr);
					return CygnusComm.NOMERIC_ERROR;
				}
				// The digit count of strFd must not exceed the length of the NoneFD format. With
				// format "000", "1234" is rejected as an overflow. This record goes through
				// AddRequest rather than mRequest.AddtoList.
				if (SetingFd.ToString().Length > NoneFDFM.Length)
				{
					cr = cy;
					cr.MSGCode = CygnusComm.OVERFLOW_ERROR;
					cr.ED = ConvErrMsg(CygnusComm.OVERFLOW_ERROR);
					this.AddRequest(cr);
					return CygnusComm.OVERFLOW_ERROR;
				}
			}

			for (int u = 0; u <= uCount - 1; u++)
			{
				CMD = usecmd[u];
				for (int i1 = minX1[u]; i1 <= maxX1[u]; i1 += StepX1[u])
				{
					string strX1 = i1.ToString(FMX1[u]);
					if (FMX2[u].Length != 0)
					{
						for (int i2 = minX2[u]; i2 <= maxX2[u]; i2 += StepX2[u])
						{
							string strX2 = strX1 + i2.ToString(FMX2[u]);
							// Example: X1 "01", X2 "2", iF 5 and NoneFD format "000" give the key
							// "012005".
							for (int iF = NoneFDmin; iF <= NoneFDmax; iF += NoneFDstep)
							{
								string strFDX = strX2 + iF.ToString(NoneFDFM);
								iRet = PBXGetListup(CMD, strFDX, Filter);
								if (iRet != CygnusComm.CPM_NORMAL) { return iRet; }
							}
						}
					}
					else
					{
						for (int iF = NoneFDmin; iF <= NoneFDmax; iF += NoneFDstep)
						{
							string strFDX = strX1 + iF.ToString(NoneFDFM);
							iRet = PBXGetListup(CMD, strFDX, Filter);
							if (iRet != CygnusComm.CPM_NORMAL) { return iRet; }
						}
					}
				}
			}
			return iRet;
		}
		private int PBX_LAD_Listup(CygnusFormat cy, string CMD, string strFd, Boolean Filter)
		{
			int iRet = CygnusComm.CPM_NORMAL;

			int maxLn, minLn, setLn;
			string FMLn = "000";
			switch (strFd.Length)
			{
				case 0:
					minLn = 0;
					maxLn = 127;
					break;
				case 3:
					if (int.TryParse(strFd, out setLn))
					{
						minLn = setLn;
						maxLn = setLn;
					}
					else
					{
						CygnusFormat cr = cy;
						cr.MSGCode = CygnusComm.NOMERIC_ERROR;
						cr.ED = ConvErrMsg(CygnusComm.NOMERIC_ERROR);
						mRequest.AddtoList(cr);
						return CygnusComm.NOMERIC_ERROR;
					}
					break;
				default:
					CygnusFormat cr1 = cy;
					cr1.MSGCode = CygnusComm.OVERFLOW_ERROR;
					cr1.ED = ConvErrMsg(CygnusComm.OVERFLOW_ERROR);
					mRequest.AddtoList(cr1);
					return CygnusComm.OVERFLOW_ERROR;
			}

			for (int i = minLn; i <= maxLn; i++)
			{
				string LnSet = i.ToString(FMLn);
				CygnusDataMethod CyData = new CygnusDataMethod();
				CyData.Add(0x01, new string[] { "AD00", LnSet });
				// When the send itself fails, the line is skipped silently and the loop carries
				// on. The method returns the result of the last line processed.
				iRet = _Parent.PBXComm.MATtoSend(CyData);
				if (iRet == CygnusComm.CPM_NORMAL)
				{
					// The reply record of a non-ACK answer is kept via AddRequest and its line is
					// skipped.
					if (CyData.ErrCD != CygnusComm.CPM_ACK)
					{
						this.AddRequest(CyData);
						continue;
					}
					iRet = PBX_xxYY_multiFD_Listup(cy, CMD, LnSet, Filter);
				}
			}

			return iRet;
		}
		/// <summary>
		/// Maps a line number of 4–7 to the commands 6721–6724 (21 + number − 4). It then fetches
		/// the keys "01" through "09" for each selected command. An empty strFd covers all four
		/// commands, and any other strFd is rejected as non-numeric.
		/// </summary>
		private int PBX_L672x_Listup(CygnusFormat cy, string CMD, string strFd, Boolean Filter)
		{
			int iRet = CygnusComm.CPM_NORMAL;

			int iStep = 1;
			int iMax = 9;
			int iFromLnum = 4;
			int iTOLnum = 7;
			string iNumFM = "00";
			int iSFD;
			if (strFd.Length != 0)
			{
				switch (strFd)
				{
					case "4":
					case "5":
					case "6":
					case "7":
						// Example: strFd "6" gives 21 + 2 = 23, so the command is "6723".
						iSFD = 21 + (int.Parse(strFd) - 4);
						break;
					default:
						CygnusFormat cr = cy;
						cr.MSGCode = CygnusComm.NOMERIC_ERROR;
						cr.ED = ConvErrMsg(CygnusComm.NOMERIC_ERROR);
						mRequest.AddtoList(cr);
						return CygnusComm.NOMERIC_ERROR;
				}
				CMD = "67" + iSFD.ToString();
				for (int i = iStep; i <= iMax; i++)
				{
					iRet = PBXGetListup(CMD, i.ToString(iNumFM), Filter);
					if (iRet != CygnusComm.CPM_NORMAL) { return iRet; }
				}
			}
			else
			{
				for (int lp = iFromLnum; lp <= iTOLnum; lp++)
				{
					iSFD = 21 + (lp - 4);
					CMD = "67" + iSFD.ToString();
					for (int i = iStep; i <= iMax; i++)
					{
						iRet = PBXGetListup(CMD, i.ToString(iNumFM), Filter);
						if (iRet != CygnusComm.CPM_NORMAL) { return iRet; }
					}
				}
			}

			return iRet;
		}
		/// <summary>
		/// Fetches the same strFd under each of the five commands 2B00–2B04 and stops at the first
		/// non-normal result. The CMD argument is replaced by these built command names.
		/// </summary>
		private int PBX_L2B_Listup(CygnusFormat cy, string CMD, string strFd, Boolean Filter)
		{
			int iRet = CygnusComm.CPM_NORMAL;
			string strNumFm = "00";
			string strCmd;
			for (int st = 0; st <= 4; st++)
			{
				strCmd = "2B" + st.ToString(strNumFm);
				iRet = PBXGetListup(strCmd, strFd, Filter);
				if (iRet != CygnusComm.CPM_NORMAL) { return iRet; }
			}
			return iRet;
		}
		/// <summary>
		/// For "97", strFd must be an integer of at most two characters in the range 0–31. The keys
		/// "NN,00" through "NN,59" are then fetched. For "9731" the prefix is fixed at "31", the
		/// range extends to 63, and the command actually sent is "97". Any other CMD adds a
		/// NO_COMMAND record.
		/// </summary>
		private int PBX_L97xx_Listup(CygnusFormat cy, string CMD, string strFd, Boolean Filter)
		{
			int iRet = CygnusComm.CPM_NORMAL;

			int iStep = 0;
			int iMax = 0;
			string strReg = "00";
			string strSD = "";
			CygnusFormat cr;

			switch (CMD)
			{
				case "97":
					iStep = 0;
					iMax = 59;
					// A missing strFd is recorded as FILE_FORMAT_ERROR, but the method returns
					// FILE_OPEN_ERROR.
					if (strFd.Length == 0)
					{
						cr = cy;
						cr.MSGCode = CygnusComm.FILE_FORMAT_ERROR;
						cr.ED = ConvErrMsg(cr.MSGCode);
						mRequest.AddtoList(cr);
						return CygnusComm.FILE_OPEN_ERROR;
					}
					int tmpRef;
					if (!int.TryParse(strFd, out tmpRef))
					{
						cr = cy;
						cr.MSGCode = CygnusComm.NOMERIC_ERROR;
						cr.ED = ConvErrMsg(CygnusComm.NOMERIC_ERROR);
						mRequest.AddtoList(cr);
						return CygnusComm.NOMERIC_ERROR;
					}
					// The length check runs on the parsed value, so "-5" passes it and is then
					// rejected by the 0–31 range check.
					if (tmpRef.ToString().Length > strReg.Length)
					{
						cr = cy;
						cr.MSGCode = CygnusComm.OVERFLOW_ERROR;
						cr.ED = ConvErrMsg(CygnusComm.OVERFLOW_ERROR);
						this.AddRequest(cr);
						return CygnusComm.OVERFLOW_ERROR;
					}
					if (tmpRef >= 0 && tmpRef <= 31)
					{
						// Example: strFd "5" becomes "05", giving the keys "05,00" through
						// "05,59".
						strSD = tmpRef.ToString(strReg);
					}
					else
					{
						cr = cy;
						cr.MSGCode = CygnusComm.NOMERIC_ERROR;
						cr.ED = ConvErrMsg(CygnusComm.NOMERIC_ERROR);
						mRequest.AddtoList(cr);
						return CygnusComm.NOMERIC_ERROR;
					}
					break;
				case "9731":
					iStep = 0;
					iMax = 63;
					strSD = "31";
					CMD = "97";
					break;
				default:
					cr = cy;
					cr.MSGCode = CygnusComm.NO_COMMAND;
					cr.ED = ConvErrMsg(cr.MSGCode);
					mRequest.AddtoList(cr);
					return CygnusComm.FILE_OPEN_ERROR;
			}

			for (int i = iStep; i <= iMax; i++)
			{
				string strRef = strSD + "," + i.ToString(strReg);
				iRet = PBXGetListup(CMD, strRef, Filter);
				// Only CPM_FAIL stops this loop. Other error results are skipped past, and the
				// last one is returned.
				if (iRet == CygnusComm.CPM_FAIL) { return iRet; }
			}
			return iRet;
		}
		/// <summary>
		/// Fetches strFd followed by ",0" through ",7" under CMD. Like the 97 listing, it stops
		/// only on CPM_FAIL.
		/// </summary>
		private int PBX_L1B_Listup(CygnusFormat cy, string CMD, string strFd, Boolean Filter)
		{
			int iRet = CygnusComm.CPM_NORMAL;
			string strList;
			for (int st = 0; st <= 7; st++)
			{
				strList = strFd + "," + st.ToString();
				iRet = PBXGetListup(CMD, strList, Filter);
				if (iRet == CygnusComm.CPM_FAIL) { return iRet; }
			}
			return iRet;
		}
		/// <summary>
		/// Builds commands by appending a single digit 0–7 to CMD, or only the digit parsed from
		/// strFd. For each command it fetches 288 keys: a two-digit first part from 00 to 23 and a
		/// second part from 00 to 55 in steps of 5. Example: digit 3 with 7 and 15 gives command
		/// CMD+"3" and key "0715".
		/// </summary>
		private int PBX_L4A2_Listup(CygnusFormat cy, string CMD, string strFd, Boolean Filter)
		{
			int iRet = CygnusComm.CPM_NORMAL;
			int iMinLn = 0;
			int iMaxLn = 7;
			string strPos = "00";
			if (strFd.Length != 0)
			{
				// On failure TryParse sets iMinLn to 0, but the method returns immediately, so
				// that value is never used.
				if (!int.TryParse(strFd, out iMinLn))
				{
					CygnusFormat cr = cy;
					cr.MSGCode = CygnusComm.NOMERIC_ERROR;
					cr.ED = ConvErrMsg(CygnusComm.NOMERIC_ERROR);
					mRequest.AddtoList(cr);
					return CygnusComm.NOMERIC_ERROR;
				}
				else
				{
					iMaxLn = iMinLn;
				}
			}
			for (int teiban = iMinLn; teiban <= iMaxLn; teiban++)
			{
				string StrCmd = CMD + teiban.ToString();
				for (int ikp = 0; ikp <= 23; ikp++)
				{
					string ok = ikp.ToString(strPos);
					for (int ki = 0; ki <= 55; ki += 5)
					{
						string SDfdPrm = ok + ki.ToString(strPos);
						iRet = PBXGetListup(StrCmd, SDfdPrm, Filter);
						if (iRet != CygnusComm.CPM_NORMAL) { return iRet; }
					}
				}
			}
			return iRet;
		}
		/// <summary>
		/// Walks 35 type codes: 0–24 directly, then 90–99 (i + 65 for i from 25 to 34). Command
		/// 9010 sends only the two-digit code. Every other command prefixes it with strFd and a
		/// comma, so "X" and i = 25 give "X,90".
		/// </summary>
		private int PBX_L90xx_Listup(CygnusFormat cy, string CMD, string strFd, Boolean Filter)
		{
			int iRet = CygnusComm.CPM_NORMAL;
			int itype = 0;
			for (int i = 0; i <= 34; i++)
			{
				string r_data;
				if (i <= 24)
				{
					itype = i;
				}
				else
				{
					itype = i + 65;
				}
				if (CMD == "9010")
				{
					r_data = itype.ToString("00");
				}
				else
				{
					r_data = strFd + "," + itype.ToString("00");
				}
				iRet = PBXGetListup(CMD, r_data, Filter);
				if (iRet != CygnusComm.CPM_NORMAL) { return iRet; }
			}
			return iRet;
		}
		/// <summary>
		/// Routes all results and error records into mRequest.
		/// </summary>
		private int PBX_multiFDxxFD_Listup(CygnusFormat cy, string CMD, string strFd, Boolean Filter)
		{
			return PBX_multiFDxxFD_Listup(cy, mRequest, CMD, strFd, Filter);
		}
		/// <summary>
		/// Reads multiFDxxFD_Listup.xml and writes every record to lreq. Unlike
		/// PBX_xxFDmultiFD_Listup, the NoneFD number comes first in the key and forms the outermost
		/// loop, followed by optional X1 and X2 parts. Example: NoneFD format "00" with iF 3 and X1
		/// format "0" with i1 1 gives "031". When no entry matches, nothing is fetched and
		/// CPM_NORMAL is returned.
		/// </summary>
		private int PBX_multiFDxxFD_Listup(CygnusFormat cy, LISTREQUEST lreq, string CMD, string strFd, Boolean Filter)
		{
			int iRet = CygnusComm.CPM_NORMAL;
			CygnusFormat cr;
			string[] usecmd = new string[0];
			int[] minX1 = new int[0];
			int[] maxX1 = new int[0];
			string[] FMX1 = new string[0];
			int[] StepX1 = new int[0];
			int[] minX2 = new int[0];
			int[] maxX2 = new int[0];
			string[] FMX2 = new string[0];
			int[] StepX2 = new int[0];

			int NoneFDmin = 0;
			int NoneFDmax = 0;
			string NoneFDFM = "";
			int NoneFDstep = 0;
			int uCount = 0;

			XmlDocument xmldoc = new XmlDocument();
			try
			{
				xmldoc.Load(OPProperties.AppFullPath + "\\Database\\multiFDxxFD_Listup.xml");
			}
			catch
			{
				cr = cy;
				cr.MSGCode = CygnusComm.FILE_OPEN_ERROR;
				cr.ED = ConvErrMsg(CygnusComm.FILE_OPEN_FAIL);
				lreq.AddtoList(cr);
				return CygnusComm.FILE_OPEN_ERROR;
			}

			XmlNodeList usecmdList = xmldoc.SelectNodes("listup/cmddata");

			foreach (XmlNode xmlNode in usecmdList)
			{
				if (xmlNode.SelectSingleNode("cmd").InnerText == CMD)
				{
					XmlNode uCmd = xmlNode.SelectSingleNode("Usecmd");
					XmlNode X1min = xmlNode.SelectSingleNode("X1min");
					XmlNode X1max = xmlNode.SelectSingleNode("X1max");
					XmlNode X1FM = xmlNode.SelectSingleNode("X1FM");
					XmlNode X1step = xmlNode.SelectSingleNode("X1step");
					XmlNode X2min = xmlNode.SelectSingleNode("X2min");
					XmlNode X2max = xmlNode.SelectSingleNode("X2max");
					XmlNode X2FM = xmlNode.SelectSingleNode("X2FM");
					XmlNode X2step = xmlNode.SelectSingleNode("X2step");
					XmlNode NoneFDmin1 = xmlNode.SelectSingleNode("NoneFDmin");
					XmlNode NoneFDmax1 = xmlNode.SelectSingleNode("NoneFDmax");
					XmlNode NoneFDFM1 = xmlNode.SelectSingleNode("NoneFDFM");
					XmlNode NoneFDstep1 = xmlNode.SelectSingleNode("NoneFDstep");

					Array.Resize(ref usecmd, uCount + 1);
					Array.Resize(ref minX1, uCount + 1);
					Array.Resize(ref maxX1, uCount + 1);
					Array.Resize(ref FMX1, uCount + 1);
					Array.Resize(ref StepX1, uCount + 1);
					Array.Resize(ref minX2, uCount + 1);
					Array.Resize(ref maxX2, uCount + 1);
					Array.Resize(ref FMX2, uCount + 1);
					Array.Resize(ref StepX2, uCount + 1);

					usecmd[uCount] = uCmd.InnerText;
					minX1[uCount] = int.Parse(X1min.InnerText);
					maxX1[uCount] = int.Parse(X1max.InnerText);
					FMX1[uCount] = X1FM.InnerText;
					int tmpstep;
					if (!(int.TryParse(X1step.InnerText, out tmpstep))) { tmpstep = 1; }
					StepX1[uCount] = tmpstep;
					minX2[uCount] = int.Parse(X2min.InnerText);
					maxX2[uCount] = int.Parse(X2max.InnerText);
					FMX2[uCount] = X2FM.InnerText;
					if (!(int.TryParse(X2step.InnerText, out tmpstep))) { tmpstep = 1; }
					StepX2[uCount] = tmpstep;

					// Only the last matching entry's NoneFD range and format survive, and they
					// apply to every row.
					NoneFDmin = int.Parse(NoneFDmin1.InnerText);
					NoneFDmax = int.Parse(NoneFDmax1.InnerText);
					NoneFDFM = NoneFDFM1.InnerText;
					if (!(int.TryParse(NoneFDstep1.InnerText, out tmpstep))) { tmpstep = 1; }
					NoneFDstep = tmpstep;
					uCount++;
				}
			}

			if (strFd.Length != 0)
			{
				int tmpFd;
				if (!int.TryParse(strFd, out tmpFd))
				{
					cr = cy;
					cr.MSGCode = CygnusComm.NOMERIC_ERROR;
					cr.ED = ConvErrMsg(CygnusComm.NOMERIC_ERROR);
					lreq.AddtoList(cr);
					return CygnusComm.NOMERIC_ERROR;
				}

				// The same overflow rule as in PBX_xxFDmultiFD_Listup applies: the parsed strFd
				// may not have more digits than the NoneFD format. Here the overflow record is
				// routed to lreq through AddRequest.
				if (tmpFd.ToString().Length > NoneFDFM.Length)
				{
					cr = cy;
					cr.MSGCode = CygnusComm.OVERFLOW_ERROR;
					cr.ED = ConvErrMsg(CygnusComm.OVERFLOW_ERROR);
					this.AddRequest(cr, lreq);
					return CygnusComm.OVERFLOW_ERROR;
				}

				// The step is not reset here, but with min equal to max the loop runs exactly once
				// for any positive step.
				NoneFDmin = tmpFd;
				NoneFDmax = tmpFd;
			}
			for (int u = 0; u <= uCount - 1; u++)
			{
				CMD = usecmd[u];
				for (int iF = NoneFDmin; iF <= NoneFDmax; iF += NoneFDstep)
				{
					string strFDX = iF.ToString(NoneFDFM);
					// An empty X1 format makes the key the NoneFD part alone, and the X2 settings
					// are then ignored.
					if (FMX1[u].Length != 0)
					{
						for (int i1 = minX1[u]; i1 <= maxX1[u]; i1 += StepX1[u])
						{
							string strX1 = strFDX + i1.ToString(FMX1[u]);
							if (FMX2[u].Length != 0)
							{
								for (int i2 = minX2[u]; i2 <= maxX2[u]; i2 += StepX2[u])
								{
									string strX2 = strX1 + i2.ToString(FMX2[u]);
									iRet = PBXGetListup(CMD, strX2, Filter, lreq);
									if (iRet != CygnusComm.CPM_NORMAL) { return iRet; }
								}
							}
							else
							{
								iRet = PBXGetListup(CMD, strX1, Filter, lreq);
								if (iRet != CygnusComm.CPM_NORMAL) { return iRet; }
							}
						}
					}
					else
					{
						iRet = PBXGetListup(CMD, strFDX, Filter, lreq);
						if (iRet != CygnusComm.CPM_NORMAL) { return iRet; }
					}
				}
			}
			return iRet;
		}
}
}

/*
 * Builds an in-memory lookup of conversion patterns from database\SystemDataConv.xml.
 * GetChildsList walks each dt element recursively and fills ConvPtn objects from its cmd, yy, fd,
 * sd and ed elements. Along the way it expands range attributes into one pattern per value,
 * collects mix items into Field.Items, and hands finished patterns to AddPtnList. PtnExtracted
 * reads them back using CMD+YY, FD and SD as three nested keys. GetPtn() does the whole load in
 * one call; InitializeData, LoadXML, GetPtn(idx) and Close split the same work into one call per
 * dt element, all sharing the static fields below.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using MAT.Application.SystemDataConvCommon;

namespace MAT.Application.SystemDataConvCommon
{
    internal static class PtnXMLFiles
    {

        /// <summary>
        /// Static state shared across calls: LoadXML sets both, GetPtn(idx) reads xmlcmdList, and
        /// Close drops both; GetPtn() nulls document in its finally block but leaves xmlcmdList
        /// set.
        /// </summary>
        private static XmlDocument document = null;
        private static XmlNodeList xmlcmdList = null;

        #region cmdpatten

        #region "getter/setter Variable"

        /// <summary>
        /// Three levels: CMD.Data concatenated with YY.Data, then FD.Data, then SD.Data. For
        /// example, CMD "A" and YY "01" give the outer key "A01". Only the joined string is kept,
        /// so "A"+"01" and "A0"+"1" land on the same outer key.
        /// </summary>
        public static Dictionary<string, Dictionary<string, Dictionary<string, ConvPtn>>> CmdPtnList
        {
            get { return _CmdPtnList; }
            set { _CmdPtnList = value; }
        }

        private static Dictionary<string, Dictionary<string, Dictionary<string, ConvPtn>>> _CmdPtnList = new Dictionary<string, Dictionary<string, Dictionary<string, ConvPtn>>>();

        #endregion

        /// <summary>
        /// Registers dc under its current key values; the first pattern stored for a key triple is
        /// kept and later ones with the same triple are ignored. The stored object is dc itself, so
        /// children added to dc.Data after this call still show up in the table. Any exception here
        /// is swallowed, so callers get no signal that nothing was stored.
        /// </summary>
        public static void AddPtnList(ConvPtn dc)
        {
            try
            {
                if (!CmdPtnList.ContainsKey(dc.CMD.Data + dc.YY.Data))
                {
                    CmdPtnList.Add(dc.CMD.Data + dc.YY.Data, new Dictionary<string, Dictionary<string, ConvPtn>>());
                }

                if (!CmdPtnList[dc.CMD.Data + dc.YY.Data].ContainsKey(dc.FD.Data))
                {
                    CmdPtnList[dc.CMD.Data + dc.YY.Data].Add(dc.FD.Data, new Dictionary<string, ConvPtn>());
                }

                if (!CmdPtnList[dc.CMD.Data + dc.YY.Data][dc.FD.Data].ContainsKey(dc.SD.Data))
                {
                    // The placeholder added here is replaced on the next line, so the slot ends up
                    // holding the caller's object, not a new or copied one.
                    CmdPtnList[dc.CMD.Data + dc.YY.Data][dc.FD.Data].Add(dc.SD.Data, new ConvPtn());
                    CmdPtnList[dc.CMD.Data + dc.YY.Data][dc.FD.Data][dc.SD.Data] = dc;
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Returns null when any of the three levels is missing; cmdyy must already be the CMD and
        /// YY strings joined, as built in AddPtnList.
        /// </summary>
        public static ConvPtn PtnExtracted(string cmdyy, string fd, string sd)
        {
            ConvPtn ret = null;

            try
            {
                if (CmdPtnList.ContainsKey(cmdyy))
                {
                    if (CmdPtnList[cmdyy].ContainsKey(fd))
                    {
                        if (CmdPtnList[cmdyy][fd].ContainsKey(sd))
                        {
                            ret = CmdPtnList[cmdyy][fd][sd];
                        }
                    }
                }
            }
            catch
            {

            }
            return ret;
        }

        /// <summary>
        /// Loads the whole file in one pass. The table is cleared first, so on failure it holds
        /// only the patterns registered from dt elements parsed before the exception, and the
        /// method returns false.
        /// </summary>
        public static bool GetPtn()
        {
            bool ret = true;
            document = new XmlDocument();
            CmdPtnList.Clear();

            try
            {
                xmlcmdList = null;
                document.Load(NORREVO.OPProperties.AppFullPath + "\\database\\SystemDataConv.xml");

                xmlcmdList = document.GetElementsByTagName("dt");
                // Each dt element starts from a fresh ConvPtn, and parsing begins at its first
                // child, so attributes on the dt element itself are never read.
                for (int j = 0; j < xmlcmdList.Count; j++)
                {
                    XmlNode xmlFeildList = xmlcmdList.Item(j);
                    if (xmlFeildList.HasChildNodes)
                    {
                        GetChildsList(xmlFeildList.FirstChild, new ConvPtn());
                    }
                }
            }
            catch
            {
                ret = false;
            }
            finally
            {
                document = null;
            }
            return ret;
        }

        #region "added for GUI for registtion data conversion script."

        /// <summary>
        /// Count of dt elements found by the last successful LoadXML; InitializeData sets it back
        /// to 0.
        /// </summary>
        private static int _cnt = 0;

        /// <summary>
        /// First step of the per-element sequence. It does not touch CmdPtnList. On failure
        /// xmlcmdList is null but _cnt keeps its previous value, so Count can be stale while every
        /// GetPtn(idx) returns false.
        /// </summary>
        public static bool LoadXML()
		{
			bool ret = true;
			try {
				document = new XmlDocument();
				xmlcmdList = null;

                document.Load(NORREVO.OPProperties.AppFullPath + "\\database\\SystemDataConv.xml");
				xmlcmdList = document.GetElementsByTagName("dt");

				_cnt = xmlcmdList.Count;
			} catch (Exception ex) {
				ret = false;
			}
			return ret;
		}

		/// <summary>
		/// Zeroes the count as well as the table, so it belongs before LoadXML; calling it
		/// afterwards makes Count report 0.
		/// </summary>
		public static void InitializeData()
		{
			_CmdPtnList.Clear();
			_cnt = 0;
		}

		public static void Close()
		{
			xmlcmdList = null;
			document = null;
		}


        public static int Count
        {
            get
            {
                return _cnt;
            }
        }

		/// <summary>
		/// Parses the dt element at idx into the table, which must hold 0 to Count-1 after LoadXML.
		/// Outside that range Item returns null, the following dereference throws, and the result
		/// is false. The table is not cleared here, so repeated calls add to it, and AddPtnList
		/// ignores any triple that is already present.
		/// </summary>
		public static bool GetPtn(int idx)
		{
			bool ret = true;

			try {
				XmlNode xmlFeildList = xmlcmdList.Item(idx);
				if (xmlFeildList.HasChildNodes) {
					GetChildsList(xmlFeildList.FirstChild, new ConvPtn());
				}
			} catch (Exception ex) {
				ret = false;
			}
			return ret;
		}

        #endregion

        /// <summary>
        /// Walks xnode and its following siblings, filling dt; element names are matched with case
        /// intact, and nested elements are reached by recursion.
        /// </summary>
        private static void GetChildsList(XmlNode xnode, ConvPtn dt)
        {
            while (xnode != null)
            {
                switch (xnode.Name)
                {
                    case "mix":
                        {
                            if (xnode.HasChildNodes)
                            {
                                // The mix element's parent name picks the slot, so mix must sit
                                // inside cmd, yy, fd, sd or ed. Anywhere else getfield returns
                                // null and the .Items access throws, which the GetPtn catch turns
                                // into false.
                                GetmixData(xnode.FirstChild, dt.getfield(xnode.ParentNode.Name).Items);
                            }
                            break;
                        }
                    case "conv":
                        {
                            string pt = "";

                            if (((XmlElement)xnode).GetAttribute("ptn") != "")
                            {
                                pt = ((XmlElement)xnode).GetAttribute("ptn");
                            }
                            dt.PTN = pt;

                            if (xnode.HasChildNodes)
                            {
                                ConvPtn tf = new ConvPtn();
                                // The relative XPath "case" counts only direct case children of
                                // this conv element.
                                if (xnode.SelectNodes("case").Count == 0)
                                {
                                    // With no case children, the whole conv body becomes one child
                                    // pattern, and dt is registered after that child is attached.
                                    GetChildsList(xnode.FirstChild, tf);
                                    dt.Data.Add(tf);

                                    AddPtnList(dt);
                                }
                                else
                                {
                                    // With case children, dt stays the owner that receives and
                                    // registers each case's pattern, while tf is the pattern each
                                    // case starts from.
                                    GetChildsList(xnode.FirstChild, dt, tf);
                                }
                            }
                            else
                            {
                                // An empty conv still registers dt, with an empty Data list.
                                AddPtnList(dt);
                            }
                            break;
                        }
                    case "case":
                        {
                            if (xnode.ParentNode.Name == "conv")
                            {
                                if (xnode.HasChildNodes)
                                {
                                    ConvPtn tf = new ConvPtn();
                                    GetChildsList(xnode.FirstChild, tf);
                                    dt.Data.Add(tf);

                                    AddPtnList(dt);
                                }
                            }
                            else
                            {
                                if (xnode.HasChildNodes)
                                {
                                    ConvPtn tf = new ConvPtn();
                                    // Copies the key strings into tf's own Field objects, so later
                                    // changes in tf do not reach dt. tf is stored only if a conv
                                    // inside this case calls AddPtnList on it.
                                    tf.CMD.Data = dt.CMD.Data;
                                    tf.YY.Data = dt.YY.Data;
                                    tf.FD.Data = dt.FD.Data;
                                    GetChildsList(xnode.FirstChild, tf);
                                }
                            }
                            break;
                        }
                    case "cmd":
                    case "yy":
                    case "fd":
                    case "sd":
                        {
                            // param and type overwrite the slot's values only when non-empty, so
                            // an absent attribute keeps the earlier value or the "s" default type.
                            if (((XmlElement)xnode).GetAttribute("param") != "")
                            {
                                dt.getfield(xnode.Name).Paramator = ((XmlElement)xnode).GetAttribute("param");
                            }

                            if (((XmlElement)xnode).GetAttribute("type") != "")
                            {
                                dt.getfield(xnode.Name).DataType = ((XmlElement)xnode).GetAttribute("type");
                            }

                            if (((XmlElement)xnode).GetAttribute("range") != "")
                            {
                                string dspdata = "";
                                if (((XmlElement)xnode).GetAttribute("heder") != "")
                                {
                                    dspdata = ((XmlElement)xnode).GetAttribute("heder");
                                }

                                // For example, range="01-03" with heder="X" gives len 2 and the
                                // values X01, X02 and X03. A range without '-' leaves one element,
                                // and rngdata[1] throws; a non-numeric bound makes int.Parse
                                // throw.
                                string[] rngdata = ((XmlElement)xnode).GetAttribute("range").Split(new char[] { '-' });

                                int len = rngdata[0].Length;
                                for (int i = int.Parse(rngdata[0]); i <= int.Parse(rngdata[1]); i++)
                                {
                                    dt.getfield(xnode.Name).Data = dspdata + i.ToString("d" + len);

                                    ConvPtn txdt = new ConvPtn();
                                    // txdt shares dt's Field objects instead of copying them, so
                                    // each pass's Data assignment above is seen by every txdt
                                    // built in this loop. AddPtnList fixes its keys from the
                                    // values at the moment it is called.
                                    txdt.CMD = dt.CMD;
                                    txdt.YY = dt.YY;
                                    txdt.FD = dt.FD;
                                    txdt.SD = dt.SD;

                                    if (xnode.HasChildNodes)
                                    {
                                        GetChildsList(xnode.FirstChild, txdt);
                                        // The rest of the sibling list is parsed once per range
                                        // value, so every following element, such as a conv,
                                        // applies to each generated key.
                                        GetChildsList(xnode.NextSibling, txdt);
                                    }
                                    else
                                    {
                                        GetChildsList(xnode.NextSibling, txdt);
                                    }
                                }
                                // Jumping to the parent's last child makes the outer loop stop
                                // after this element, because the following siblings were already
                                // handled inside the range loop.
                                xnode = xnode.ParentNode.LastChild;
                            }
                            else
                            {
                                if (xnode.HasChildNodes)
                                {
                                    // Only a leading text node supplies Data. Recursing into the
                                    // children then handles any nested mix or key elements, while
                                    // the text node itself falls through to default and does
                                    // nothing.
                                    if (xnode.FirstChild.GetType().ToString().IndexOf("XmlText") >= 0 && xnode.FirstChild.Value != null)
                                    {
                                        dt.getfield(xnode.Name).Data = xnode.FirstChild.Value;
                                    }
                                    GetChildsList(xnode.FirstChild, dt);
                                }
                                else
                                {
                                    if (xnode.InnerText.Length > 0)
                                    {
                                        dt.getfield(xnode.Name).Data = xnode.InnerText;
                                    }
                                }
                            }

                            break;
                        }
                    case "ed":
                        {
                            // InnerText joins the text of every descendant, so nested elements
                            // inside ed also add their text to ED.Data before the recursion
                            // processes them.
                            dt.ED.Data = xnode.InnerText;
                            if (xnode.HasChildNodes)
                            {
                                GetChildsList(xnode.FirstChild, dt);
                            }
                            break;
                        }
                    default:
                        {
                            // Any other element is treated as a transparent wrapper and its
                            // children are parsed into the same pattern; text and comment nodes
                            // also land here.
                            if (xnode.HasChildNodes)
                            {
                                GetChildsList(xnode.FirstChild, dt);
                            }
                            break;
                        }
                }

                xnode = xnode.NextSibling;
            }
        }
        /// <summary>
        /// Variant used inside a conv that has case children: dt is the owning pattern that
        /// collects results, and ConvDt is the child being filled. It has no conv branch, so a conv
        /// nested here is only walked as a wrapper and registers nothing itself.
        /// </summary>
        private static void GetChildsList(XmlNode xnode, ConvPtn dt, ConvPtn ConvDt)
        {
            while (xnode != null)
            {
                switch (xnode.Name)
                {
                    case "mix":
                        {
                            if (xnode.HasChildNodes)
                            {
                                GetmixData(xnode.FirstChild, ConvDt.getfield(xnode.ParentNode.Name).Items);
                            }
                            break;
                        }
                    case "case":
                        {
                            if (xnode.HasChildNodes)
                            {
                                // Each case starts a new child from ConvDt's CMD, YY and FD
                                // strings, copied into new Field objects; SD and ED start empty.
                                ConvPtn txdt = new ConvPtn();

                                txdt.CMD.Data = ConvDt.CMD.Data;
                                txdt.YY.Data = ConvDt.YY.Data;
                                txdt.FD.Data = ConvDt.FD.Data;

                                GetChildsList(xnode.FirstChild, dt, txdt);

                                // Only a case directly under conv is attached to the owner; a
                                // deeper nested case fills its own txdt and that object is then
                                // dropped.
                                if (xnode.ParentNode.Name == "conv")
                                {
                                    if (txdt != null)
                                    {
                                        dt.Data.Add(txdt);

                                        // Called once per case; the first call stores dt, and
                                        // later calls find the same key triple and change nothing.
                                        // dt's growing Data list is still visible because the
                                        // table holds the same object.
                                        AddPtnList(dt);
                                    }
                                }
                            }
                            break;
                        }
                    case "cmd":
                    case "yy":
                    case "fd":
                    case "sd":
                        {
                            if (((XmlElement)xnode).GetAttribute("param") != "")
                            {
                                ConvDt.getfield(xnode.Name).Paramator = ((XmlElement)xnode).GetAttribute("param");
                            }

                            if (((XmlElement)xnode).GetAttribute("type") != "")
                            {
                                ConvDt.getfield(xnode.Name).DataType = ((XmlElement)xnode).GetAttribute("type");
                            }

                            if (((XmlElement)xnode).GetAttribute("range") != "")
                            {
                                string dspdata = "";
                                if (((XmlElement)xnode).GetAttribute("heder") != "")
                                {
                                    dspdata = ((XmlElement)xnode).GetAttribute("heder");
                                }

                                string[] rngdata = ((XmlElement)xnode).GetAttribute("range").Split(new char[] { '-' });

                                int len = rngdata[0].Length;
                                for (int i = int.Parse(rngdata[0]); i <= int.Parse(rngdata[1]); i++)
                                {
                                    ConvDt.getfield(xnode.Name).Data = dspdata + i.ToString("d" + len);

                                    ConvPtn txdt = new ConvPtn();
                                    // As in the two-argument version, these Field objects are
                                    // shared with ConvDt, so later range values overwrite the Data
                                    // seen through earlier txdt objects.
                                    txdt.CMD = ConvDt.CMD;
                                    txdt.YY = ConvDt.YY;
                                    txdt.FD = ConvDt.FD;
                                    txdt.SD = ConvDt.SD;

                                    if (xnode.HasChildNodes)
                                    {
                                        GetChildsList(xnode.FirstChild, dt, txdt);
                                        GetChildsList(xnode.NextSibling, dt, txdt);
                                    }
                                    else
                                    {
                                        GetChildsList(xnode.NextSibling, dt, txdt);
                                    }
                                }
                                // Ends the outer loop once the range has replayed the following
                                // siblings for each value.
                                xnode = xnode.ParentNode.LastChild;
                            }
                            else
                            {
                                if (xnode.HasChildNodes)
                                {
                                    if (xnode.FirstChild.GetType().ToString().IndexOf("XmlText") >= 0 && xnode.FirstChild.Value != null)
                                    {
                                        ConvDt.getfield(xnode.Name).Data = xnode.FirstChild.Value;
                                    }
                                    GetChildsList(xnode.FirstChild, dt, ConvDt);
                                }
                                else
                                {
                                    if (xnode.InnerText.Length > 0)
                                    {
                                        ConvDt.getfield(xnode.Name).Data = xnode.InnerText;
                                    }
                                }
                            }

                            break;
                        }
                    case "ed":
                        {
                            ConvDt.ED.Data = xnode.InnerText;
                            if (xnode.HasChildNodes)
                            {
                                GetChildsList(xnode.FirstChild, dt, ConvDt);
                            }
                            break;
                        }
                    default:
                        {
                            if (xnode.HasChildNodes)
                            {
                                GetChildsList(xnode.FirstChild, dt, ConvDt);
                            }
                            break;
                        }
                }

                xnode = xnode.NextSibling;
            }
        }

        /// <summary>
        /// Reads the case children of a mix element into argitem, keyed by each case's no
        /// attribute. The loop runs only if the first node has children of its own. A case without
        /// a no attribute is skipped, a repeated no keeps the first entry, and a non-numeric no
        /// throws from int.Parse.
        /// </summary>
        private static void GetmixData(XmlNode xnode, Dictionary<int, Myitem> argitem)
        {
            if (xnode.HasChildNodes)
            {
                while (xnode != null)
                {
                    switch (xnode.Name)
                    {
                        case "case":
                            {
                                if (xnode.HasChildNodes)
                                {
                                    if (((XmlElement)xnode).GetAttribute("no") != "")
                                    {
                                        Myitem dt = new Myitem();
                                        dt.index = int.Parse(((XmlElement)xnode).GetAttribute("no"));

                                        if (!argitem.ContainsKey(dt.index))
                                        {
                                            GetItem(xnode.FirstChild, dt);

                                            argitem.Add(dt.index, dt);
                                        }
                                    }
                                }
                                break;
                            }
                        default:
                            {

                                break;
                            }
                    }

                    xnode = xnode.NextSibling;
                }
            }
        }

        /// <summary>
        /// Walks the siblings of a case's first child and takes Lenfix from each len element, so
        /// the last len wins. It gates on the first node having children in the same way as
        /// GetmixData, and a non-numeric len throws from int.Parse.
        /// </summary>
        private static void GetItem(XmlNode xnode, Myitem argitem)
        {
            if (xnode.HasChildNodes)
            {
                while (xnode != null)
                {
                    switch (xnode.Name)
                    {
                        case "len":
                            {
                                argitem.Lenfix = int.Parse(xnode.InnerText);
                                break;
                            }
                        default:
                            {

                                break;
                            }
                    }

                    xnode = xnode.NextSibling;
                }
            }
        }

        #endregion

    }
}

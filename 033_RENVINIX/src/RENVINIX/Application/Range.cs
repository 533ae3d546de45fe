/*
 * Loads database\SystemDataRange.xml into the static CmdRangeList, keyed by the kind attribute of
 * each dt element. A dt element becomes a Range only when that attribute is non-empty and the
 * element has child nodes. Each Range keeps the text of the cmd elements found directly under the
 * dt's items child. GetRange clears the table before loading and reports any failure only by
 * returning false.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using MAT.Application.SystemDataConvCommon;

namespace MAT.Application
{
    internal class Range
    {
        #region "Kind"
        private string _kind = "";

        public string Kind
        {
            get { return _kind; }
            set { _kind = value; }
        }
        #endregion

        #region "Items"

        private List<string> ri = new List<string>();

        public List<string> Items
        {
            get { return ri; }
            set { ri = value; }
        }
        #endregion
    }
}

namespace MAT.Application.SystemDataConvCommon
{
    internal static class RangeXMLFiles
    {

        #region cmdpatten

        #region "getter/setter Variable"
        public static Dictionary<string, Range> CmdRangeList
        {
            get { return _CmdRangeList; }
            set { _CmdRangeList = value; }
        }

        /// <summary>
        /// Shared by every caller in the process; GetRange empties and refills this same dictionary
        /// instead of replacing it.
        /// </summary>
        private static Dictionary<string, Range> _CmdRangeList = new Dictionary<string, Range>();

        #endregion

        public static bool GetRange()
        {
            bool ret = true;
            XmlNodeList nodelist1;
            XmlDocument document = new XmlDocument();
            // Clearing before Load means a failed load leaves only the entries added before the
            // exception, or none if the file itself cannot be read.
            CmdRangeList.Clear();

            try {
                document.Load(NORREVO.OPProperties.AppFullPath + "\\database\\SystemDataRange.xml");

                nodelist1 = document.GetElementsByTagName("dt");
                for (int j = 0; j < nodelist1.Count; j++)
                {
                    XmlElement node1 = (XmlElement)nodelist1.Item(j);
                    string kind = "";
                    if (node1.GetAttribute("kind") != "")
                    {
                        kind = node1.GetAttribute("kind");
                    }

                    if (node1.GetAttribute("lng") != "")
                    {
                        string lng = node1.GetAttribute("lng");
                    }

                    // Elements without a kind, or without children, are skipped silently.
                    if (kind.Length > 0 && node1.HasChildNodes)
                    {
                        Range dt = new Range();

                        foreach (XmlNode childnode in node1.ChildNodes)
                        {
                            // Child element names are matched here without regard to case, but
                            // GetRangeItem matches cmd with case intact.
                            switch (childnode.Name.ToLower())
                            {
                                case "title":
                                    {
                                        string dmy = childnode.InnerText;
                                        break;
                                    }
                                case "items":
                                    {
                                        // Passing the first child lets GetRangeItem walk all of
                                        // that element's children as siblings.
                                        GetRangeItem(childnode.FirstChild, dt.Items);
                                        break;
                                    }
                                default:
                                    {
                                        break;
                                    }
                            }
                        }
                        dt.Kind = kind;

                        // Dictionary.Add throws on a repeated kind, which ends the whole load in
                        // the catch below with ret false.
                        CmdRangeList.Add(kind, dt);
                    }

                }
            }
            catch
            {
                // Any exception, whether a missing file, bad XML or a duplicate kind, is reduced
                // to a false result.
                ret = false;
            }
            finally
            {
                document = null;
            }
            return ret;
        }

        /// <summary>
        /// Walks xnode and every later sibling, appending the inner text of each node named exactly
        /// "cmd" in document order; other nodes are ignored.
        /// </summary>
        private static void GetRangeItem(XmlNode xnode, List<string> argitem)
        {

            while (xnode != null)
            {
                switch (xnode.Name)
                {
                    case "cmd":
                        {
                            argitem.Add(xnode.InnerText);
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

        #endregion

    }
}

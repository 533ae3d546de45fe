/*
 * Reads screen definitions from an XML file and turns them into MyDtclass and XMLData records for
 * the caller. LoadXML picks the file from the first two characters of a name. SearchScreen finds
 * the rcmd whose info equals a two-character code, takes the style under cmd/screen, and reads
 * that screen's header values and comment entries. Get_Dt then fills a fresh MyDtclass from one dt
 * element at a time. The instance holds the loaded document, the current screen element, the dt
 * list and a mode value; these are shared between calls, so the calls must run as LoadXML, then
 * SearchScreen, then Action, then Get_Dt.
 */
using System;
using System.Xml;
using MAT.Application;
using NORREVO;
using sup = MAT.Application.TextSupport;

namespace MAT.Application
{
    /// <summary>
    /// Holds one loaded document and one current screen at a time. Header values such as Title,
    /// Func, Help, Style, CMD and the version bounds stay as last read until a later search
    /// overwrites them.
    /// </summary>
    public class SystemDataXML
    {
        /// <summary>
        /// Filled by LoadXML. SearchScreen(string) queries it, so LoadXML must run first.
        /// </summary>
        private XmlDocument document = new XmlDocument();
        /// <summary>
        /// Holds the parent of the matched style, which is the screen element whose style and cmd
        /// children GetStyle reads. It is set to null when a search fails, and Get_DtCnt then fails
        /// on it.
        /// </summary>
        private XmlElement xmlStyle = null;
        /// <summary>
        /// Holds every dt element below the current screen, in document order. Get_DtCnt refreshes
        /// it, and Get_Dt picks one entry by position.
        /// </summary>
        private XmlNodeList dtList;
        private string sHelp;
        private string sTitle;
        private string sFunc;
        private int iStyle;

        private int Cnt;

        /// <summary>
        /// Mode read by GetDtAttribute and GetNormalType; its values 2, 3 and 5 pick different
        /// attribute sets. GetStyle sets it to 2 while it reads and puts it back to 0 when it
        /// finishes.
        /// </summary>
        private int Act;

        private string _CMD;
        private string _Vermin;
        private string _Vermax;

        /// <summary>
        /// Rebuilt on each GetStyle call from the comment elements of the screen's styles.
        /// </summary>
        private MyDtclass Comment;


        /// <summary>
        /// Only takes effect for later Get_Dt calls. Every SearchScreen ends by resetting the mode
        /// to 0, so set this after the search, not before.
        /// </summary>
        public int Action { set { this.Act = value; } }

        public string CMD {
            get {
                return this._CMD;
            }
        }

        public MyDtclass CommentData {
            get {
                return this.Comment;
            }
        }

        public string vermin {
            get {
                return this._Vermin;
            }
        }

        public string vermax {
            get {
                return this._Vermax;
            }
        }
        

        public int Count {
            get {
                return this.Cnt;
            }
        }

        public string Title {
            get {
                return this.sTitle;
            }
        }

        public string Func {
            get {
                return this.sFunc;
            }
        }

        public string Help {
            get {
                return this.sHelp;
            }
        }

        public int Style {
            get {
                return this.iStyle;
            }
        }

        /// <summary>
        /// Starts with empty strings and zero counters, so the getters return "" or 0 before any
        /// search has run.
        /// </summary>
        public SystemDataXML()
        {
            this.document = new XmlDocument();
            this.xmlStyle = null;

            this.sHelp = "";
            this.sTitle = "";
            this.sFunc = "";
            this.iStyle = 0;

            this.Cnt = 0;

            this.Act = 0;

            this._CMD = "";

            this._Vermin = "";
            this._Vermax = "";
        }

        /// <summary>
        /// Builds the file name as the application path plus \database\CM, the first two characters
        /// of FileName, and .xml; for example, "A1xyz" gives ...\database\CMA1.xml. A FileName
        /// shorter than two characters makes Substring throw. Setting XmlResolver to null stops the
        /// document from resolving external DTDs or entities while it loads.
        /// </summary>
        public void LoadXML(string FileName)
        {
            this.document.XmlResolver = null;
            this.document.Load(OPProperties.AppFullPath + "\\database\\CM" + FileName.Substring(0, 2) + ".xml");
        }

        /// <summary>
        /// Counts every dt element at any depth below the screen, across all of its styles, and
        /// keeps the list for Get_Dt. It needs xmlStyle to be set by a successful search.
        /// </summary>
        public int Get_DtCnt()
        {
            this.dtList = this.xmlStyle.GetElementsByTagName("dt");
            return this.dtList.Count;
        }

        /// <summary>
        /// Returns 0 on success and -1 when no rcmd or style matches; on -1 the screen is cleared.
        /// The first two characters of Key choose the rcmd, and any remaining characters choose a
        /// style by its index attribute. A Key shorter than two characters makes Substring throw,
        /// and that is not caught here.
        /// </summary>
        public int SearchScreen(string Key)
        {
            bool b = false;
            XmlNode xmlnode = null;
            
            // For example, Key "AB12" gives CMD_no "AB" and index "12", while "AB" alone takes the
            // first style under cmd/screen.
            string CMD_no = Key.Substring(0, 2);
            // Key is put into the XPath as is, so a quote in it breaks the query. If no rcmd
            // matches, xTemp is null and -1 is returned.
            XmlNode xTemp = document.SelectSingleNode("//rcmd[info= '" + CMD_no + "']");
            if (xTemp == null)
            {
                this.xmlStyle = null;
                return -1;
            }

            if (Key.Length > 2)
            {
                string index = Key.Substring(2, Key.Length - 2);
                // The index is left unquoted, so XPath compares it as a number: "12" matches
                // index="12" and also index="012", and a non-numeric index makes the query
                // invalid.
                xmlnode = xTemp.SelectSingleNode("cmd/screen/style[@index=" + index + "]");
            }
            else
            {
                xmlnode = xTemp.SelectSingleNode("cmd/screen/style");
            }

            // If no style matches, xmlnode is null and -1 is returned.
            if (xmlnode != null && xmlnode.Name == "style")
            {
                b = true;
            }

            if (!b)
            {
                this.xmlStyle = null;
                return -1;
            }
            // The screen element, not the matched style, becomes the container. GetStyle therefore
            // reads every style below that screen, and later styles overwrite the header values of
            // earlier ones.
            this.xmlStyle = (XmlElement)xmlnode.ParentNode;

            // This must come before Get_DtCnt: GetStyle resets the mode to 0, and the dt list and
            // Count are taken from the same screen element.
            GetStyle(this.xmlStyle);

            this.Cnt = this.Get_DtCnt();
            return 0;
        } // SearchScreen

        /// <summary>
        /// Uses a caller-supplied element as the screen without any lookup. It must have style and
        /// cmd children in the same layout as cmd/screen, and it always returns 0.
        /// </summary>
        public int SearchScreen(XmlElement xe)
        {
            this.xmlStyle = xe;

            GetStyle(this.xmlStyle);

            this.Cnt = this.Get_DtCnt();
            return 0;
        }

        /// <summary>
        /// Walks the direct children of the screen. A style child sets Style, Help, the version
        /// bounds, Title, Func and the comment entries; a cmd child sets CMD. Any exception, from
        /// an int.Parse or from a cast of a non-element child, ends the walk silently and keeps
        /// whatever was read up to that point.
        /// </summary>
        private void GetStyle(XmlElement xmlParent)
        {
            // Replaced on each call, so comment entries from an earlier search do not carry over.
            this.Comment = new MyDtclass();

            try
            {
                // Mode 2 makes GetDtAttribute read the full attribute set, such as the init on
                // comment elements, while comments are collected.
                this.Act = 2;

                for (int i = 0; i < xmlParent.ChildNodes.Count; i++)
                {
                    XmlElement xmlElement = (XmlElement)xmlParent.ChildNodes[i];
                    if (xmlElement.Name == "style")
                    {
                        // A style with no sno attribute gives "", and int.Parse throws. The catch
                        // then skips the rest of the screen.
                        this.iStyle = int.Parse(xmlElement.GetAttribute("sno"));
                        this.sHelp = xmlElement.GetAttribute("hno");

                        // The bounds are only overwritten when present, so a style without them
                        // keeps the values left by an earlier search.
                        if (xmlElement.GetAttribute("vermin") != "")
                        {
                            this._Vermin = xmlElement.GetAttribute("vermin");
                        }

                        if (xmlElement.GetAttribute("vermax") != "")
                        {
                            this._Vermax = xmlElement.GetAttribute("vermax");
                        }
                        
                        for (int j = 0; j < xmlElement.ChildNodes.Count; j++)
                        {
                            XmlElement xmlElement_inStyle = (XmlElement)xmlElement.ChildNodes[j];

                            switch (xmlElement_inStyle.Name)
                            {
                                case "stitle":
                                    this.sTitle = xmlElement_inStyle.InnerText;
                                    break;
                                case "func":
                                    this.sFunc = xmlElement_inStyle.InnerText;
                                    break;
                                case "comment":
                                    // Each comment element becomes one XMLData. In mode 2,
                                    // GetDtAttribute sets its Key to "COMMENT" and reads its init,
                                    // and GetNormalType then reads the nested content.
                                    XMLData temp = new XMLData();
                                    this.GetDtAttribute(xmlElement_inStyle, temp);
                                    this.GetNormalType(xmlElement_inStyle, temp);
                                    Comment.AddDT(temp);
                                    break;
                            } // switch
                        } // for j
                    }
                    else if (xmlElement.Name == "cmd")
                    {
                        this._CMD = xmlElement.InnerText;
                    }// if - style/cmd
                } // for i
            }
            catch
            {
            }
            finally
            {
                // This runs even after an exception, so the mode is always 0 once GetStyle
                // returns.
                this.Act = 0;
            }
        } // GetStyle

        /// <summary>
        /// Always returns 0 and always replaces TempDt with a new MyDtclass; the result is only
        /// what ends up in TempDt. i indexes the dt list from the last search. An out-of-range i
        /// gives a null element, which fails inside the try and leaves TempDt empty. The Act
        /// parameter, not the mode field, controls the version counting here, while the field set
        /// by Action controls which attributes are read.
        /// </summary>
        public int Get_Dt(int mode, int i, ref MyDtclass TempDt, string Key, int Act)
        {
            bool bResult = true;
            bool Item = false;

            XmlNodeList xmlnodelist = null;

            // Records element names already taken, so each name is processed once, by its first
            // accepted element.
            System.Collections.Generic.Dictionary<string, string> dictDt = new System.Collections.Generic.Dictionary<string, string>();

            // Used only when Act is 5. It maps each child name to whether any element of that name
            // passed the version check.
            System.Collections.Generic.Dictionary<string, bool> dictCount = new System.Collections.Generic.Dictionary<string, bool>();

            TempDt = new MyDtclass();

            try
            {
                XmlElement xmlElement_Parent = (XmlElement)this.dtList.Item(i);

                // With a Key, every descendant of the dt with that tag name is taken, and the
                // version check is skipped because Item is true.
                if (Key.Length > 0)
                {
                    xmlnodelist = xmlElement_Parent.GetElementsByTagName(Key);

                    if (xmlnodelist.Count == 0)
                    {
                        return 0;
                    }
                    else
                    {
                        Item = true;
                    }
                }
                else
                {
                    xmlnodelist = xmlElement_Parent.ChildNodes;
                    if (xmlnodelist.Count == 0)
                    {
                        return 0;
                    }

                    // Copies the dt's own vermin and vermax onto TempDt; a missing attribute
                    // becomes "".
                    this.GetKeyVersion(xmlElement_Parent, ref TempDt);

                    if (Act == 5)
                    {
                        GetKeyCount(xmlnodelist, dictCount);
                    } // if - act 5
                }

                for (int j = 0; j < xmlnodelist.Count; j++)
                {
                    XmlElement xml_Child = ((XmlElement)xmlnodelist.Item(j));

                    //dict.containskey不重复处理，先判断！
                    if (!dictDt.ContainsKey(xml_Child.Name))
                    {
                        if (!Item)
                        {
                            // Only yy, fd, sd and combine are checked against
                            // TextSupport.CheckVer; all other names pass as true.
                            bResult = this.GetKeyVersion(xml_Child);
                        }

                        // In mode 5, a name whose elements all failed the version check is still
                        // taken once, by its first element. For example, if two yy elements are
                        // both out of range, the first yy is used. The dictionary is only read
                        // when Act is 5, and it was filled from this same list, so the key is
                        // present.
                        if (bResult || Item || (Act == 5 && !dictCount[xml_Child.Name]))
                        {
                            // combine is never recorded, so every accepted combine element is
                            // processed, not just the first. A rejected element of any name does
                            // not block a later element of the same name.
                            if (xml_Child.Name != "combine")
                            {
                                dictDt.Add(xml_Child.Name, xml_Child.Name);
                            }

                            // Elements without children are skipped. When GetMixType finds a mix
                            // child, it has already added one record per fmt, so the normal single
                            // record is not built.
                            if ((xml_Child.HasChildNodes) && (!this.GetMixType(xml_Child, TempDt, xml_Child.Name)))
                            {
                                XMLData temp = new XMLData();

                                this.GetDtAttribute(xml_Child, temp);

                                this.GetNormalType(xml_Child, temp);
                                TempDt.AddDT(temp);

                            }//ifcount
                        } // if bResult
                    }// if dict.containskey
                }// for j
            } // try
            catch
            {
            } // catch

            return 0;
        } // Get_Dt

        /// <summary>
        /// For each name, the value starts as the check result of its first element and turns true
        /// once any later element passes; after it is true, it stays true. For example, yy failing
        /// then passing gives true, and passing then failing also gives true.
        /// </summary>
        private void GetKeyCount(XmlNodeList xmlParent, System.Collections.Generic.Dictionary<string, bool> dc)
        {
            bool bResult = false;
            for (int i = 0; i < xmlParent.Count; i++)
            {
                XmlElement xmlElement = (XmlElement)xmlParent.Item(i);

                //因为只有版本范围内的才算有效。只有有效的才计数。所以版本不合理则False
                bResult = GetKeyVersion(xmlElement);

                if (dc.ContainsKey(xmlElement.Name))
                {
                    //refresh only when having false result
                    if (dc[xmlElement.Name] == false)
                    {
                        dc[xmlElement.Name] = bResult;
                    }
                }//if
                else
                {
                    dc.Add(xmlElement.Name, bResult);
                }

            } //for
        }


        /// <summary>
        /// Returns 0 for mode 2. For yy it returns 2 when Style is 2, mode is 0 and odr is greater
        /// than 0, returns 1 when Style is 2 and mode is not 0, and otherwise returns 0; fd follows
        /// the same rule with Style 3. sd gives 1 only when Style is above 1 and mode is 0. Any
        /// other key gives 1. For example, Key "yy", Style 2, mode 0 and odr 0 give 0.
        /// </summary>
        private int CMD_Identification(string Key, int mode, int odr)
        {
            if (mode == 2)
            {
                return 0;
            }

            if (Key == "yy")
            {
                if (this.iStyle == 2)
                {
                    if (mode == 0)
                    {
                        if (odr > 0)
                        {
                            return 2;
                        }
                    } //if - mode
                    else
                    {
                        return 1;
                    }
                } // if - istyle
                return 0;
            }// if - key
            else if (Key == "fd")
            {
                if (this.iStyle == 3)
                {
                    if (mode == 0)
                    {
                        if (odr > 0)
                        {
                            return 2;
                        }
                    } //if - mode
                    else
                    {
                        return 1;
                    }
                } // if - istyle

                return 0;

            }// if - key
            else if (Key == "sd")
            {
                if (this.iStyle > 1 && mode == 0)
                {
                    return 1;
                }
                return 0;
            }// if - key

            return 1;
        } // CMD_Identification

        /// <summary>
        /// Returns true if xmlParent has a direct mix child. Each mix is searched recursively, and
        /// every fmt directly inside a mix becomes its own XMLData in TempDt.
        /// </summary>
        private bool GetMixType(XmlElement xmlParent, MyDtclass TempDt, string Key)
        {
            bool result = false;

            if (xmlParent.HasChildNodes)
            {
                for (int j = 0; j < xmlParent.ChildNodes.Count; j++)
                {
                    // Matching on the type name skips text, comment and whitespace nodes, so only
                    // elements reach the cast.
                    if (xmlParent.ChildNodes[j].GetType().ToString().IndexOf("XmlElement") >= 0)
                    {
                        XmlElement xmlElement_inKey = (XmlElement)xmlParent.ChildNodes[j];
                        switch (xmlElement_inKey.Name)
                        {
                            case "mix":
                                //因为8E的mix，fmt要递归，其他没有mix的情况就没有递归
                                if (xmlElement_inKey.HasChildNodes)
                                {
                                    // The return value of the nested call is not needed; its
                                    // records are added to TempDt directly.
                                    this.GetMixType(xmlElement_inKey, TempDt, Key);
                                }

                                result = true;
                                continue;
                            case "fmt":
                                //继承类型的时候，foreach过去，因为该类型下可能有input等。
                                if (xmlParent.Name == "mix")
                                {
                                    XMLData temp = new XMLData();
                                    // The mix's parent is read first, which supplies the Key and
                                    // init of a yy, fd, sd or combine element. The fmt is read
                                    // second, so its values (type mix, fid, init in mode 2) are
                                    // added on top.
                                    this.GetDtAttribute((XmlElement)xmlParent.ParentNode, temp);
                                    this.GetDtAttribute(xmlElement_inKey, temp);

                                    this.GetNormalType(xmlElement_inKey, temp);

                                    TempDt.AddDT(temp);

                                }//if
                                continue;
                        } // switch
                    } //if xmltype
                }//for j
            }//if childnode

            return result;
        }


        /// <summary>
        /// Walks the children of xmlParent and puts their attributes and texts into argXml, going
        /// down through nested elements. Each case element closes one item. Text is read through
        /// GetXmlText on the element that holds it, chosen by that element's name.
        /// </summary>
        private void GetNormalType(XmlElement xmlParent, XMLData argXml)
        {
            if (xmlParent.HasChildNodes)
            {
                for (int j = 0; j < xmlParent.ChildNodes.Count; j++)
                {
                    if (xmlParent.ChildNodes[j].GetType().ToString().IndexOf("XmlElement") >= 0)
                    {
                        XmlElement xmlElement_inKey = (XmlElement)xmlParent.ChildNodes[j];
                        switch (xmlElement_inKey.Name)
                        {
                            case "case":

                                // The case's attributes and nested values go to items[ItemCnt]
                                // first, and AddNew is called afterwards, so the order here
                                // decides which item the values land on.
                                this.GetDtAttribute(xmlElement_inKey, argXml);
                                this.GetNormalType(xmlElement_inKey, argXml);
                                argXml.AddNew();
                                break;
                            default:
                                this.GetDtAttribute(xmlElement_inKey, argXml);

                                // In mode 3, nested content and texts are skipped unless a ctl has
                                // already set CtlType to "7".
                                if (this.Act != 3 || argXml.CtlType == "7")
                                {
                                    if (xmlElement_inKey.HasChildNodes)
                                    {
                                        this.GetNormalType(xmlElement_inKey, argXml);
                                    }
                                    else
                                    {
                                        // Reached only for an empty element such as <val/>, whose
                                        // InnerText is "". Elements with text have a text child
                                        // and are read by the branch below.
                                        this.GetXmlText(xmlElement_inKey, argXml);
                                    } // else
                                }
                                break;
                        } // switch
                    } // if xmltype
                    else if (xmlParent.ChildNodes[j].GetType().ToString().IndexOf("XmlText") >= 0)
                    {
                        if (this.Act != 3)
                        {
                            this.GetXmlText(xmlParent, argXml);
                        }
                    }//if xmlmltype
                }//for j
            }//if childnode
        } // GetNormalType

        /// <summary>
        /// Stores the element's InnerText by element name into the current item (val, lng, img), a
        /// subcontrol slot picked by pos (subctl), or the record itself (def, rec). Other names are
        /// ignored.
        /// </summary>
        private void GetXmlText(XmlElement xmlParent, XMLData argXml)
        {
            switch (xmlParent.Name)
            {
                case "val":
                        argXml.items[argXml.ItemCnt].Val = xmlParent.InnerText;
                    break;
                case "lng":
                        argXml.items[argXml.ItemCnt].Lng = xmlParent.InnerText;
                    break;

                case "img":
                        argXml.items[argXml.ItemCnt].img = xmlParent.InnerText;
                    break;

                case "subctl":
                    // A missing or non-numeric pos makes int.Parse throw, and that ends the
                    // caller's walk through its catch.
                    int pos = int.Parse(xmlParent.GetAttribute("pos"));
                    argXml.subCtlTxt[pos] = xmlParent.InnerText;
                    break;
                case "def":
                    argXml.Def = xmlParent.InnerText;
                    break;
                case "rec":
                    argXml.Rec = xmlParent.InnerText;
                    break;
            } // switch
        } // GetXmlText

        /// <summary>
        /// Reads the attributes of one element into argXml. The mode field chooses the branch: 2
        /// reads the most complete set, 3 reads only ctl type and key, ranges, a short column set,
        /// keys and case type, and 5 reads ranges, length, full columns, subcontrols and version
        /// bounds. Any other mode reads ctl, ranges, length, a short column set, mix fmt and
        /// version bounds. Empty attributes leave the existing value in place. A non-numeric value
        /// makes int.Parse throw out to the caller's catch.
        /// </summary>
        private void GetDtAttribute(XmlElement xmlParent, XMLData argXml)
        {
            if (this.Act == 2)
            {
                switch (xmlParent.Name)
                {
                    case "fmt":
                        // Only an fmt directly inside a mix marks the record as a mix, and only
                        // then are fid and init read.
                        if (xmlParent.ParentNode.Name == "mix")
                        {
                            argXml.Type = "mix";

                            if (xmlParent.GetAttribute("fid") != "")
                            {
                                argXml.fid = int.Parse(xmlParent.GetAttribute("fid"));
                            }
                            if (xmlParent.GetAttribute("init") != "")
                            {
                                argXml.minitType = xmlParent.GetAttribute("init");
                            }
                        }
                        break;
                    case "ctl":
                        argXml.CtlType = xmlParent.GetAttribute("ctype");
                        argXml.CtlKey = xmlParent.GetAttribute("key");

                        if (xmlParent.GetAttribute("height") != "")
                        {
                            argXml.Height = int.Parse(xmlParent.GetAttribute("height"));
                        }
                        if (xmlParent.GetAttribute("width") != "")
                        {
                            argXml.Width = int.Parse(xmlParent.GetAttribute("width"));
                        }
                        if (xmlParent.GetAttribute("cols") != "")
                        {
                            argXml.cols = int.Parse(xmlParent.GetAttribute("cols"));
                        }
                        if (xmlParent.GetAttribute("fcolor") != "")
                        {
                            argXml.Fc = xmlParent.GetAttribute("fcolor");
                        }

                        break;
                    case "col":
                        argXml.CtlKey = xmlParent.GetAttribute("key");

                        if (xmlParent.GetAttribute("colno") != "")
                        {
                            argXml.col = int.Parse(xmlParent.GetAttribute("colno"));
                        }
                        if (xmlParent.GetAttribute("colstyle") != "")
                        {
                            argXml.col_Type = int.Parse(xmlParent.GetAttribute("colstyle"));
                        }
                        if (xmlParent.GetAttribute("colctlStyle") != "")
                        {
                            argXml.col_st = xmlParent.GetAttribute("colctlStyle");
                        }
                        if (xmlParent.GetAttribute("col_Align") != "")
                        {
                            argXml.col_Align = xmlParent.GetAttribute("col_Align");
                        }
                        if (xmlParent.GetAttribute("cap") != "")
                        {
                            argXml.Cap = xmlParent.GetAttribute("cap");
                        }

                        break;
                    case "subctl":
                        // pos has no default, so a subctl without it throws before any size is
                        // stored.
                        int pos = int.Parse(xmlParent.GetAttribute("pos"));

                        if (xmlParent.GetAttribute("height") != "")
                        {
                            argXml.subHeight[pos] = int.Parse(xmlParent.GetAttribute("height"));
                        }

                        if (xmlParent.GetAttribute("width") != "")
                        {
                            argXml.subWidth[pos] = int.Parse(xmlParent.GetAttribute("width"));
                        }

                        if (xmlParent.GetAttribute("ctype") != "")
                        {
                            argXml.subCtlType[pos] = xmlParent.GetAttribute("ctype");
                        } // if
                        break;
                    case "rng":
                        // Range values go to the current item at ItemCnt, so a range inside a case
                        // belongs to that case's item.
                        if (xmlParent.GetAttribute("min") != "")
                        {
                            argXml.items[argXml.ItemCnt].Rngmin = int.Parse(xmlParent.GetAttribute("min"));
                        }
                        if (xmlParent.GetAttribute("max") != "")
                        {
                            argXml.items[argXml.ItemCnt].Rngmax = int.Parse(xmlParent.GetAttribute("max"));
                        }
                        if (xmlParent.GetAttribute("dmin") != "")
                        {
                            argXml.items[argXml.ItemCnt].Rngdmin = int.Parse(xmlParent.GetAttribute("dmin"));
                            // dfix is the character count of the dmin text, not of its value. For
                            // example, dmin="05" gives Rngdmin 5 and dfix 2.
                            argXml.items[argXml.ItemCnt].dfix = xmlParent.GetAttribute("dmin").Length;
                        }
                        if (xmlParent.GetAttribute("dmax") != "")
                        {
                            argXml.items[argXml.ItemCnt].Rngdmax = int.Parse(xmlParent.GetAttribute("dmax"));
                        }
                        break;
                    case "len":
                        if (xmlParent.GetAttribute("fix") != "")
                        {
                            argXml.Lenfix = int.Parse(xmlParent.GetAttribute("fix"));
                        }
                        if (xmlParent.GetAttribute("min") != "")
                        {
                            argXml.Lenmin = int.Parse(xmlParent.GetAttribute("min"));
                        }
                        if (xmlParent.GetAttribute("max") != "")
                        {
                            argXml.Lenmax = int.Parse(xmlParent.GetAttribute("max"));
                        }
                        break;
                    default:
                        //若想设置key，先把xmlparent相关的key根节点制定
                        if ((xmlParent.Name == "yy" || xmlParent.Name == "fd" || xmlParent.Name == "sd" || xmlParent.Name == "combine" || xmlParent.Name == "comment"))
                        {
                            // For example, yy gives the Key "YY". comment elements only get a Key
                            // in this mode, the one GetStyle uses.
                            argXml.Key = xmlParent.Name.ToUpper();
                            if (xmlParent.GetAttribute("init") != "")
                            {
                                argXml.initType = xmlParent.GetAttribute("init");
                            }
                        }
                        else if (xmlParent.Name == "case")
                        {
                            if (xmlParent.GetAttribute("init") != "")
                            {
                                argXml.items[argXml.ItemCnt].initType = xmlParent.GetAttribute("init");
                            }

                            if (xmlParent.GetAttribute("type") != "")
                            {
                                argXml.InpuType = int.Parse(xmlParent.GetAttribute("type"));
                            }
                        } // if 
                        break;
                } // switch
            } // if
            else if (this.Act == 3)
            {
                switch (xmlParent.Name)
                {
                    case "ctl":
                        argXml.CtlType = xmlParent.GetAttribute("ctype");
                        argXml.CtlKey = xmlParent.GetAttribute("key");
                        break;
                    case "rng":
                        if (xmlParent.GetAttribute("min") != "")
                        {
                            argXml.items[argXml.ItemCnt].Rngmin = int.Parse(xmlParent.GetAttribute("min"));
                        }
                        if (xmlParent.GetAttribute("max") != "")
                        {
                            argXml.items[argXml.ItemCnt].Rngmax = int.Parse(xmlParent.GetAttribute("max"));
                        }
                        if (xmlParent.GetAttribute("dmin") != "")
                        {
                            argXml.items[argXml.ItemCnt].Rngdmin = int.Parse(xmlParent.GetAttribute("dmin"));
                            argXml.items[argXml.ItemCnt].dfix = xmlParent.GetAttribute("dmin").Length;
                        }
                        if (xmlParent.GetAttribute("dmax") != "")
                        {
                            argXml.items[argXml.ItemCnt].Rngdmax = int.Parse(xmlParent.GetAttribute("dmax"));
                        }
                        break;
                    case "col":
                        argXml.CtlKey = xmlParent.GetAttribute("key");

                        if (xmlParent.GetAttribute("colno") != "")
                        {
                            argXml.col = int.Parse(xmlParent.GetAttribute("colno"));
                        }
                        if (xmlParent.GetAttribute("colctlStyle") != "")
                        {
                            argXml.col_st = xmlParent.GetAttribute("colctlStyle");
                        }
                        break;
                    default:
                        //若想设置key，先把xmlparent相关的key根节点制定
                        if ((xmlParent.Name == "yy" || xmlParent.Name == "fd" || xmlParent.Name == "sd" || xmlParent.Name == "combine"))
                        {
                            argXml.Key = xmlParent.Name.ToUpper();
                        }
                        else if (xmlParent.Name == "case")
                        {
                            if (xmlParent.GetAttribute("type") != "")
                            {
                                argXml.InpuType = int.Parse(xmlParent.GetAttribute("type"));
                            }
                        } // if 
                        break;
                } // switch
            }
            else if (this.Act == 5)
            {
                switch (xmlParent.Name)
                {
                    case "ctl":
                        argXml.CtlType = xmlParent.GetAttribute("ctype");
                        argXml.CtlKey = xmlParent.GetAttribute("key");

                        // cols is the only size attribute on ctl that this mode reads.
                        if (xmlParent.GetAttribute("cols") != "")
                        {
                            argXml.cols = int.Parse(xmlParent.GetAttribute("cols"));
                        }
                        break;
                    case "rng":
                        if (xmlParent.GetAttribute("min") != "")
                        {
                            argXml.items[argXml.ItemCnt].Rngmin = int.Parse(xmlParent.GetAttribute("min"));
                        }
                        if (xmlParent.GetAttribute("max") != "")
                        {
                            argXml.items[argXml.ItemCnt].Rngmax = int.Parse(xmlParent.GetAttribute("max"));
                        }
                        if (xmlParent.GetAttribute("dmin") != "")
                        {
                            argXml.items[argXml.ItemCnt].Rngdmin = int.Parse(xmlParent.GetAttribute("dmin"));
                            argXml.items[argXml.ItemCnt].dfix = xmlParent.GetAttribute("dmin").Length;
                        }
                        if (xmlParent.GetAttribute("dmax") != "")
                        {
                            argXml.items[argXml.ItemCnt].Rngdmax = int.Parse(xmlParent.GetAttribute("dmax"));
                        }
                        break;
                    case "col":
                        argXml.CtlKey = xmlParent.GetAttribute("key");

                        if (xmlParent.GetAttribute("colno") != "")
                        {
                            argXml.col = int.Parse(xmlParent.GetAttribute("colno"));
                        }
                        if (xmlParent.GetAttribute("colstyle") != "")
                        {
                            argXml.col_Type = int.Parse(xmlParent.GetAttribute("colstyle"));
                        }
                        if (xmlParent.GetAttribute("colctlStyle") != "")
                        {
                            argXml.col_st = xmlParent.GetAttribute("colctlStyle");
                        }
                        if (xmlParent.GetAttribute("col_Align") != "")
                        {
                            argXml.col_Align = xmlParent.GetAttribute("col_Align");
                        }
                        if (xmlParent.GetAttribute("cap") != "")
                        {
                            argXml.Cap = xmlParent.GetAttribute("cap");
                        }

                        break;
                    case "subctl":
                        int pos = int.Parse(xmlParent.GetAttribute("pos"));

                        if (xmlParent.GetAttribute("height") != "")
                        {
                            argXml.subHeight[pos] = int.Parse(xmlParent.GetAttribute("height"));
                        }

                        if (xmlParent.GetAttribute("width") != "")
                        {
                            argXml.subWidth[pos] = int.Parse(xmlParent.GetAttribute("width"));
                        }

                        if (xmlParent.GetAttribute("ctype") != "")
                        {
                            argXml.subCtlType[pos] = xmlParent.GetAttribute("ctype");
                        } // if
                        break;
                    case "len":
                        if (xmlParent.GetAttribute("fix") != "")
                        {
                            argXml.Lenfix = int.Parse(xmlParent.GetAttribute("fix"));
                        }
                        if (xmlParent.GetAttribute("min") != "")
                        {
                            argXml.Lenmin = int.Parse(xmlParent.GetAttribute("min"));
                        }
                        if (xmlParent.GetAttribute("max") != "")
                        {
                            argXml.Lenmax = int.Parse(xmlParent.GetAttribute("max"));
                        }
                        break;
                    default:
                        //若想设置key，先把xmlparent相关的key根节点制定
                        if ((xmlParent.Name == "yy" || xmlParent.Name == "fd" || xmlParent.Name == "sd" || xmlParent.Name == "combine"))
                        {
                            argXml.Key = xmlParent.Name.ToUpper();
                            if (xmlParent.GetAttribute("vermin") != "")
                            {
                                argXml.vermin = xmlParent.GetAttribute("vermin");
                            }

                            if (xmlParent.GetAttribute("vermax") != "")
                            {
                                argXml.vermax = xmlParent.GetAttribute("vermax");
                            }
                        }
                        else if (xmlParent.Name == "case")
                        {
                            if (xmlParent.GetAttribute("type") != "")
                            {
                                argXml.InpuType = int.Parse(xmlParent.GetAttribute("type"));
                            }
                            if (xmlParent.GetAttribute("vermin") != "")
                            {
                                argXml.items[argXml.ItemCnt].vermin = xmlParent.GetAttribute("vermin");
                            }

                            if (xmlParent.GetAttribute("vermax") != "")
                            {
                                argXml.items[argXml.ItemCnt].vermax = xmlParent.GetAttribute("vermax");
                            }
                        } // if 
                        break;
                } // switch
            }
            else
            {
                switch (xmlParent.Name)
                {
                    case "ctl":
                        argXml.CtlType = xmlParent.GetAttribute("ctype");
                        argXml.CtlKey = xmlParent.GetAttribute("key");
                        break;
                    case "rng":
                        if (xmlParent.GetAttribute("min") != "")
                        {
                            argXml.items[argXml.ItemCnt].Rngmin = int.Parse(xmlParent.GetAttribute("min"));
                        }
                        if (xmlParent.GetAttribute("max") != "")
                        {
                            argXml.items[argXml.ItemCnt].Rngmax = int.Parse(xmlParent.GetAttribute("max"));
                        }
                        if (xmlParent.GetAttribute("dmin") != "")
                        {
                            argXml.items[argXml.ItemCnt].Rngdmin = int.Parse(xmlParent.GetAttribute("dmin"));
                            argXml.items[argXml.ItemCnt].dfix = xmlParent.GetAttribute("dmin").Length;
                        }
                        if (xmlParent.GetAttribute("dmax") != "")
                        {
                            argXml.items[argXml.ItemCnt].Rngdmax = int.Parse(xmlParent.GetAttribute("dmax"));
                        }
                        break;
                    case "len":
                        if (xmlParent.GetAttribute("fix") != "")
                        {
                            argXml.Lenfix = int.Parse(xmlParent.GetAttribute("fix"));
                        }
                        if (xmlParent.GetAttribute("min") != "")
                        {
                            argXml.Lenmin = int.Parse(xmlParent.GetAttribute("min"));
                        }
                        if (xmlParent.GetAttribute("max") != "")
                        {
                            argXml.Lenmax = int.Parse(xmlParent.GetAttribute("max"));
                        }
                        break;
                    case "col":
                        argXml.CtlKey = xmlParent.GetAttribute("key");

                        if (xmlParent.GetAttribute("colno") != "")
                        {
                            argXml.col = int.Parse(xmlParent.GetAttribute("colno"));
                        }
                        if (xmlParent.GetAttribute("colctlStyle") != "")
                        {
                            argXml.col_st = xmlParent.GetAttribute("colctlStyle");
                        }
                        break;
                    // Unlike mode 2, this only sets the type mix; fid and init are not read.
                    case "fmt":
                        if (xmlParent.ParentNode.Name == "mix")
                        {
                            argXml.Type = "mix";
                        }
                        break;
                    default:
                        //若想设置key，先把xmlparent相关的key根节点制定
                        if ((xmlParent.Name == "yy" || xmlParent.Name == "fd" || xmlParent.Name == "sd" || xmlParent.Name == "combine"))
                        {
                            argXml.Key = xmlParent.Name.ToUpper();
                            if (xmlParent.GetAttribute("vermin") != "")
                            {
                                argXml.vermin = xmlParent.GetAttribute("vermin");
                            }

                            if (xmlParent.GetAttribute("vermax") != "")
                            {
                                argXml.vermax = xmlParent.GetAttribute("vermax");
                            }
                        }
                        else if (xmlParent.Name == "case")
                        {
                            if (xmlParent.GetAttribute("type") != "")
                            {
                                argXml.InpuType = int.Parse(xmlParent.GetAttribute("type"));
                            }
                            if (xmlParent.GetAttribute("vermin") != "")
                            {
                                argXml.items[argXml.ItemCnt].vermin = xmlParent.GetAttribute("vermin");
                            }

                            if (xmlParent.GetAttribute("vermax") != "")
                            {
                                argXml.items[argXml.ItemCnt].vermax = xmlParent.GetAttribute("vermax");
                            }
                        } // if 
                        break;
                } // switch
            } // else play mode
        } // GetDtAttribute

        /// <summary>
        /// Only a dt element writes anything; its missing bounds become "". Any other element
        /// leaves Dt unchanged.
        /// </summary>
        private void GetKeyVersion(XmlElement xmlParent, ref MyDtclass Dt)
        {
            string vermin = "";
            string vermax = "";

            switch (xmlParent.Name)
            {
                case "dt":
                    if (xmlParent.GetAttribute("vermin") != "")
                    {
                        vermin = xmlParent.GetAttribute("vermin");
                    }

                    if (xmlParent.GetAttribute("vermax") != "")
                    {
                        vermax = xmlParent.GetAttribute("vermax");
                    }

                    Dt.vermin = vermin;
                    Dt.vermax = vermax;
                    break;
            }
        }

        /// <summary>
        /// Returns true for any element other than yy, fd, sd or combine. For those four, the
        /// absent bounds are passed as "", and the result of TextSupport.CheckVer is returned.
        /// </summary>
        private bool GetKeyVersion(XmlElement xmlParent)
        {
            string vermin = "";
            string vermax = "";
            bool bResult = true;

            switch (xmlParent.Name)
            {
                case "yy":
                case "fd":
                case "sd":
                case "combine":
                    if (xmlParent.GetAttribute("vermin") != "")
                    {
                        vermin = xmlParent.GetAttribute("vermin");
                    }

                    if (xmlParent.GetAttribute("vermax") != "")
                    {
                        vermax = xmlParent.GetAttribute("vermax");
                    }

                    bResult = sup.CheckVer(vermin, vermax);
                    break;
            }

            return bResult;
        }


    } // class
} // namespace

/*
 * Builds and shows message boxes from text looked up by key. DispMessage picks the text source
 * from a type code (resource entries named "MSG" plus a number, or NORREVO.Common.Message), fills
 * placeholders through SetStrings, has SetMSGList choose buttons and icon into a MsgList, then
 * calls MessageBox.Show. Every resource lookup goes through one lazily created ResourceManager
 * kept in a static field. Lookups and substitution catch exceptions and return an empty string
 * instead.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace MAT.Application
{
    public static class lng
    {
        //--------------------------
        // Constants and Variables
        //--------------------------
        #region "Constants and Variables"

        const string RESFILE = "MAT.Application.Properties.Resources";

        //[Static] private structure
        private static System.Resources.ResourceManager s_resourceManager;

        #endregion

        /// <summary>
        /// Reads the resource entry named "MESSAGE" followed by the index, e.g. idx 5 reads
        /// "MESSAGE5"; any exception gives "".
        /// </summary>
        public static string MSG(int idx)
        {
            try
            {
                return GetResourceManager.GetString("MESSAGE" + idx.ToString());
            }
            catch
            {
                return "";
            }
        }

        public static string MSG(string Key)
        {
            try
            {
                return NORREVO.Common.Message.GetMessage(Key);
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Uses the "MSG" prefix, unlike MSG(int), so 100 reads the entry "MSG100"; DispMessage
        /// uses this for MsgType 1.
        /// </summary>
        private static string MSGBOX(int idx)
        {
            try
            {
                return GetResourceManager.GetString("MSG" + idx.ToString());
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Returns the clicked button as an int DialogResult, or -1 when ml.Type matches no case
        /// below.
        /// </summary>
        public static int DispMessage(
                Form argParent, 
                int MsgType, 
                string MSGKey, 
                string Tag
            )
        {
            string Msg = "";
            string Title = "";
            int iRet = -1;

            // When called from a thread other than the form's UI thread, the same call is repeated
            // on that thread. Invoke blocks until the delegate finishes, so res holds the result
            // before it is returned.
            if (argParent != null && argParent.InvokeRequired)
            {
                int res = -1;
                argParent.Invoke(new MethodInvoker(
                    () => 
                    {
                        res = DispMessage(
                                argParent, 
                                MsgType, 
                                MSGKey, 
                                Tag
                            );
                    }
                    ));
                return res;
            }

            // A MsgType other than 1 or 2 leaves Msg empty and ml.Type at 0, so an empty plain
            // message box is shown.
            MsgList ml = new MsgList();

            switch (MsgType)
            {
                case 1:  // Source: Resources class ||  Type of Message : message box
                    SetMSGList(ref ml, MSGKey);
                    // MSGKey must be numeric text here, because int.Parse is outside any try
                    // block.
                    Msg = SetStrings(MSGBOX(int.Parse(MSGKey)), Tag);
                    break;
                case 2:  // Source: common message table ||  Type of Message : message box
                    SetMSGList(ref ml, MSGKey);
                    Msg = SetStrings(MSG(MSGKey), Tag);
                    break;
            }

            // Without a parent form the title stays empty.
            if (argParent != null)
            {
                Title = argParent.Text;
            }

            // SetMSGList always sets Type 7, so message types 1 and 2 both end in the
            // button-and-icon overload.
            switch (ml.Type)
            {
                case 0:  // show MessageBox    (Dlg)
                    iRet = (int)MessageBox.Show(Msg, Title);
                    break;
                case 5:  // show MessageBox                 (YNC)
                    iRet = (int)MessageBox.Show(Msg, Title, (MessageBoxButtons)ml.Btn);
                    break;
                case 7:     // show MessageBox with Icon    (YNC and Icon)
                    iRet = (int)MessageBox.Show(Msg, Title, (MessageBoxButtons)ml.Btn, (MessageBoxIcon)ml.Icon);
                    break;
            }
            return iRet;
        }

        /// <summary>
        /// Keys starting with "M" are classified by their next three characters, so they need at
        /// least four characters. Any other key is matched as a whole string, and an empty key
        /// makes the first Substring throw.
        /// </summary>
        private static void SetMSGList(ref MsgList ml, string No)
        {
            ml.Type = 7;        // Default value : show MessageBox with icon
            if (No.Substring(0, 1) == "M")
            {
                switch (No.Substring(1, 3))
                {
                    // "M017" is the only M key that asks Yes/No. All other M keys get OK with an
                    // information icon.
                    case "017":
                        ml.Btn = (int)MessageBoxButtons.YesNo;
                        ml.Icon = (int)MessageBoxIcon.Information;
                        break;
                    default:
                        ml.Btn = (int)MessageBoxButtons.OK;
                        ml.Icon = (int)MessageBoxIcon.Information;
                        break;
                }
            }
            else
            {
                switch (No)
                {
                    case "99":    // Yes / No
                        ml.Btn = (int)MessageBoxButtons.YesNo;
                        ml.Icon = (int)MessageBoxIcon.Information;
                        break;
                    case "100":   // Error
                        ml.Btn = (int)MessageBoxButtons.OK;
                        ml.Icon = (int)MessageBoxIcon.Stop;
                        break;
                    // Any other numeric key, e.g. "12", gets OK with a warning icon.
                    default:
                        ml.Btn = (int)MessageBoxButtons.OK;
                        ml.Icon = (int)MessageBoxIcon.Warning;
                        break;
                }
            }
        }

        /// <summary>
        /// Source string comparison and substituion process
        /// </summary>
        /// <param name="CHGstrings">substitution string </param>
        /// <param name="STRings"> original string </param>
        /// <returns>substituted string</returns>
        public static string SetStrings(string CHGstrings, string STRings)
        {
            try
            {
                const string SBSTR = "&%";
                int strnum;
                string targetstr;	// the target place string

                string[] After;
                string[] sa = { SBSTR };

                // Line breaks are expanded before splitting on "&%". Otherwise the "&%" inside
                // "&%CR" would be cut as a separator.
                string strCHGstring = CHGstrings.Replace("&%CR", "\r\n");

                // RemoveEmptyEntries drops the empty piece that a leading or doubled "&%" would
                // produce.
                After = strCHGstring.Split(sa, StringSplitOptions.RemoveEmptyEntries);

                //Separate of the exchange original string with %
                string[] Before = STRings.Split('%');

                // save substituted sentence
                string textstr = "";        // substitution string

                // Check substitute sentence by After character "%"
                for (int i = 0; i < After.Length; i++)
                {
                    string strAnum = "";   // receiving variable when checking codes 
                    // One-character segments cannot hold "ST" and are copied through by the
                    // default case.
                    if (After[i].Length > 1)
                    {
                        strAnum = After[i].Substring(0, 2);
                    }
                    switch (strAnum)        // perform have number after "ST"
                    {
                        case "ST":
                            {
                                // Only one digit is read, so values 1 to 9 can be referenced.
                                // Example: template "File &%ST1 not found" with Tag "a.txt" splits
                                // into "File " and "ST1 not found". It yields "File " + Before[0]
                                // "a.txt" + Substring(3) " not found".
                                string strNum = After[i].Substring(2, 1);
                                if (Tools.IsNumeric(strNum))
                                {
                                    strnum = int.Parse(strNum) - 1;
                                    if ((Before.Length > strnum) && (Before[strnum] != null))
                                    {
                                        textstr += Before[strnum].ToString();
                                    }
                                    // If the character after "ST" is not numeric, the whole
                                    // segment, trailing text included, is dropped.
                                    if (After[i].Length > 2)
                                    {
                                        textstr += After[i].Substring(3);
                                    }
                                }
                            }
                            break;

                        // Text with no "ST" code is appended unchanged.
                        default:
                            textstr += After[i].ToString();
                            break;
                    }
                }
                return textstr;
            }
            catch
            {
                // Any exception makes the whole result empty. Examples are a null template, such
                // as a missing resource entry, or a segment that is exactly "ST".
                return "";
            }
        }

        //-----------------------------------
        // [Property] Resource manager
        //-----------------------------------
        public static System.Resources.ResourceManager GetResourceManager
        {
            get
            {
                // Created on first access from the assembly that holds the Resources class, using
                // RESFILE as the base name. Assigning null through the setter makes the next get
                // create a new one.
                if (s_resourceManager == null)
                {
                    Type type = typeof(MAT.Application.Properties.Resources);
                    s_resourceManager = new
                        System.Resources.ResourceManager(RESFILE, type.Assembly);
                }
                return s_resourceManager;
            }
            set
            {
                s_resourceManager = value;
            }
        }
    }


    /// <summary>
    /// MessageBox Msg object
    /// </summary>
    public class MsgList
    {
        #region "Constants and Variables"
        /// <summary>
        /// DispMessage acts on the codes 0, 5 and 7. A new instance starts at 0.
        /// </summary>
        private int _Type;
        /// <summary>
        /// Holds a MessageBoxButtons value cast to int.
        /// </summary>
        private int _BtnType;
        /// <summary>
        /// Holds a MessageBoxIcon value cast to int. It is only used when Type is 7.
        /// </summary>
        private int _IconType;
        #endregion

        #region "Property"

        public int Type
        {
            get { return this._Type; }
            set { this._Type = value; }
        }

        public int Btn
        {
            get { return this._BtnType; }
            set { this._BtnType = value; }
        }

        public int Icon
        {
            get { return this._IconType; }
            set { this._IconType = value; }
        }

        #endregion
    }
}

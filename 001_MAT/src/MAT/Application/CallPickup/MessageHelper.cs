/*
 * Builds and shows modal message boxes from two text sources: numbered entries in the
 * application's resource file and keyed messages from an external message store. DispMessage is
 * the entry point. It first moves itself onto the parent form's UI thread, then picks the text
 * source from MsgType. SetMSGList then chooses the box style from the message key, and the
 * %-separated parameters are filled into the text. SetStrings does that substitution for resource
 * texts, and the resource manager is created on first use and can be replaced through
 * GetResourceManager.
 */
using System;

namespace MAT.Application.CallPickup
{
    internal static class lng
    {
        /// <summary>
        /// Holds the style chosen for one box: Type picks which MessageBox.Show overload
        /// DispMessage calls, while Btn and Icon are cast to MessageBoxButtons and MessageBoxIcon.
        /// </summary>
        private class MsgList
        {
            private int _Type;
            private int _BtnType;
            private int _IconType;

            public int Type
            {
                get
                {
                    return this._Type;
                }
                set
                {
                    this._Type = value;
                }
            }

            public int Btn
            {
                get
                {
                    return this._BtnType;
                }
                set
                {
                    this._BtnType = value;
                }
            }

            public int Icon
            {
                get
                {
                    return this._IconType;
                }
                set
                {
                    this._IconType = value;
                }
            }
        }

        private const string RESFILE = "MAT.Application.Properties.Resources";

        private static global::System.Resources.ResourceManager s_resourceManager;

        /// <summary>
        /// Looks up the resource string named MESSAGE plus the number, so 3 reads MESSAGE3; any
        /// exception during the lookup yields an empty string.
        /// </summary>
        public static string MSG(int idx)
        {
            string result;
            try
            {
                result = lng.GetResourceManager.GetString("MESSAGE" + idx.ToString());
            }
            catch
            {
                result = "";
            }
            return result;
        }

        /// <summary>
        /// Key-based message from the shared message store; exceptions become an empty string.
        /// </summary>
        public static string MSG(string Key)
        {
            string result;
            try
            {
                result = global::NORREVO.Common.Message.GetMessage(Key);
            }
            catch
            {
                result = "";
            }
            return result;
        }

        /// <summary>
        /// Same lookup with the MSG prefix, used by DispMessage for MsgType 1, so key "12" reads
        /// resource MSG12.
        /// </summary>
        private static string MSGBOX(int idx)
        {
            string result;
            try
            {
                result = lng.GetResourceManager.GetString("MSG" + idx.ToString());
            }
            catch
            {
                result = "";
            }
            return result;
        }

        /// <summary>
        /// Returns the DialogResult of the box as an int, or -1 when no box is shown.
        /// </summary>
        public static int DispMessage(global::System.Windows.Forms.Form argParent, int MsgType, string MSGKey, string Tag)
        {
            string text = "";
            int result = -1;
            // When called off the UI thread, the method runs itself again on the form's thread
            // through Invoke. Invoke blocks until that call returns, so the result can be passed
            // back through the captured local.
            if (argParent.InvokeRequired)
            {
                int iLastResult = -1;
                argParent.Invoke(new global::System.Windows.Forms.MethodInvoker(delegate
                {
                    iLastResult = lng.DispMessage(argParent, MsgType, MSGKey, Tag);
                }));
                return iLastResult;
            }
            lng.MsgList msgList = new lng.MsgList();
            // MsgType 1 reads a numbered resource text, so MSGKey must parse as an integer or
            // int.Parse throws. MsgType 2 reads a keyed message. Any other value leaves the text
            // empty and the style at its defaults.
            switch (MsgType)
            {
                case 1:
                    lng.SetMSGList(ref msgList, MSGKey);
                    text = lng.SetStrings(lng.MSGBOX(int.Parse(MSGKey)), Tag);
                    break;
                case 2:
                    lng.SetMSGList(ref msgList, MSGKey);
                    text = global::NORREVO.Common.StringCheck.GetMessageString(lng.MSG(MSGKey), new string[]
                    {
                        Tag
                    });
                    break;
            }
            // SetMSGList sets Type to 7 on every path, so MsgType 1 and 2 always show buttons and
            // an icon; the default Type 0 gives a plain OK box. The parent's caption is reused as
            // the box title.
            switch (msgList.Type)
            {
                case 0:
                    result = (int)global::System.Windows.Forms.MessageBox.Show(argParent, text, argParent.Text);
                    break;
                case 5:
                    result = (int)global::System.Windows.Forms.MessageBox.Show(argParent, text, argParent.Text, (global::System.Windows.Forms.MessageBoxButtons)msgList.Btn);
                    break;
                case 6:
                    break;
                case 7:
                    result = (int)global::System.Windows.Forms.MessageBox.Show(argParent, text, argParent.Text, (global::System.Windows.Forms.MessageBoxButtons)msgList.Btn, (global::System.Windows.Forms.MessageBoxIcon)msgList.Icon);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Keys in the listed group get Yes/No buttons (4) with the information icon (64). Any
        /// other key gets an OK button (0), with the information icon when it starts with M and the
        /// warning icon (48) otherwise: M030 gives OK with information, 7 gives OK with warning.
        /// </summary>
        private static void SetMSGList(ref lng.MsgList ml, string No)
        {
            string text = No;
            switch (text)
            {
                case "1":
                case "2":
                case "M014":
                case "M015":
                case "M018":
                case "M024":
                case "M025":
                    ml.Type = 7;
                    ml.Btn = 4;
                    ml.Icon = 64;
                    return;
                default:
                    ml.Type = 7;
                    ml.Btn = 0;
                    if (No.Substring(0, 1) == "M")
                    {
                        ml.Icon = 64;
                        return;
                    }
                    break;
            }
            ml.Icon = 48;
        }

        /// <summary>
        /// メッセージ文字列内のパラメータ部に、項目を入れ替える
        /// </summary>
        public static string SetStrings(string CHGstrings, string STRings)
        {
            string result;
            try
            {
                string[] separators = new string[]
                {
                    "&%"
                };
                // Example: text "A&%ST0 items&%CRdone" with values "5%x" splits into "A" and "ST0
                // items\r\ndone" once the CR marker is expanded. The ST0 segment takes values[0],
                // which gives "A5 items\r\ndone".
                string[] segments = CHGstrings.Replace("&%CR", "\r\n").Split(separators, global::System.StringSplitOptions.RemoveEmptyEntries);
                string[] values = STRings.Split(new char[]
                {
                    '%'
                });
                string text = "";
                for (int i = 0; i < segments.Length; i++)
                {
                    string head = "";
                    // Segments shorter than two characters can't be placeholders and are copied as
                    // they are.
                    if (segments[i].Length > 1)
                    {
                        head = segments[i].Substring(0, 2);
                    }
                    if (head == "ST")
                    {
                        // Only one digit follows ST, so parameters 0 to 9 can be addressed. If
                        // that character isn't numeric, the whole segment is dropped, tail
                        // included.
                        string digit = segments[i].Substring(2, 1);
                        if (lng.IsNumeric(digit))
                        {
                            int index = int.Parse(digit);
                            // A missing parameter adds nothing, but the rest of the segment is
                            // still appended.
                            if (values.Length > index && values[index] != null)
                            {
                                text += values[index].ToString();
                            }
                            if (segments[i].Length > 2)
                            {
                                text += segments[i].Substring(3);
                            }
                        }
                    }
                    else
                    {
                        text += segments[i].ToString();
                    }
                }
                return text;
            }
            catch
            {
                // Any exception, such as a null argument or a segment that is just ST, empties the
                // whole result rather than returning partial text.
                result = "";
            }
            return result;
        }

        /// <summary>
        /// Created on first access with the same base name as RESFILE; the setter lets callers
        /// substitute another manager for MSG(int) and MSGBOX.
        /// </summary>
        public static global::System.Resources.ResourceManager GetResourceManager
        {
            get
            {
                if (lng.s_resourceManager == null)
                {
                    lng.s_resourceManager = new global::System.Resources.ResourceManager("MAT.Application.Properties.Resources", typeof(global::MAT.Application.Properties.Resources).Assembly);
                }
                return lng.s_resourceManager;
            }
            set
            {
                lng.s_resourceManager = value;
            }
        }

        /// <summary>
        /// 数値の文字列かチェック
        /// </summary>
        /// <param name="stTarget">調査する文字列</param>
        /// <returns>数値の文字列 : true、それ以外 : false</returns>
        public static bool IsNumeric(string stTarget)
        {
            double num;
            // NumberStyles.Any with a null provider uses the current culture and also accepts
            // signs, currency symbols, thousands separators and exponents.
            return double.TryParse(stTarget, global::System.Globalization.NumberStyles.Any, null, out num);
        }
    }
}

/*
 * Looks up numbered message text in the application's resources or through NORREVO.Common.Message,
 * fills in %-separated tag values, and shows it in a MessageBox owned by a form. DispMessage picks
 * the text source by kind and passes the template through SetStrings. It then lets SetMsgBoxStyle
 * fill a MsgList and calls the MessageBox.Show overload that MsgList.Type selects. The
 * ResourceManager is built on first use and kept in a static field.
 */
using System;
using System.Windows.Forms;
using PBX;
using NORREVO.Common;

namespace MAT.Application
{
    /// <summary>
    /// The STYLE_ constants are the values MsgList.Type takes, and each picks which MessageBox.Show
    /// overload DispMessage calls.
    /// </summary>
    static public class LanguageStrings
    {
        //ダイアログの表示形式
        private const int STYLE_TEXTONLY = 0;
        private const int STYLE_BUTTON = 5;
        private const int STYLE_NONE = 6;
        private const int STYLE_ICON = 7;
        private const int STYLE_DEFBUTTON = 10;

        public static string MSG(int idx)
        {
            // Index 3 reads key "MESSAGE3"; ResourceManager.GetString returns null when the key is
            // absent.
            return GetResourceManager().GetString("MESSAGE" + idx);
        }
        public static string MessageBoxText(int idx)
        {
            return GetResourceManager().GetString("MSGBOX"+idx);
        }
        public static string CommonErrorMessage(int idx)
        {
            // The number is zero-padded to three digits, so 7 becomes key "E007".
            return NORREVO.Common.Message.GetMessage(string.Format("E{0:000}",idx));
        }
        public static string CommonMessage(int idx)
        {
            return NORREVO.Common.Message.GetMessage(string.Format("M{0:000}",idx));
        }

		/// <summary>
		/// argParent must be a Form or the casts throw. Returns the pressed button as an int
		/// DialogResult value, or -1 when no dialog is shown.
		/// </summary>
		public static int DispMessage(object argParent, int ResxKind, int MSGNo, string Tag)
        {
            // Off the UI thread, the call reruns itself on the form's thread through a blocking
            // Invoke and hands the result back.
            if (((Form)argParent).InvokeRequired == true)
            {
                int res = 0;
                ((Form)argParent).Invoke(new MethodInvoker(() =>
                {
                    res = DispMessage(argParent, ResxKind, MSGNo, Tag);
                }));
                return res;
            }
			string Caption = ((Form)argParent).Text;
            string strMSG = "";
            int iRet = -1;
            MsgList ml = new MsgList();

            // Kinds other than 1 to 3 leave the text empty, yet SetMsgBoxStyle still sets a style,
            // so an empty dialog appears.
            switch(ResxKind)
            {
                case 1://bcmat
                    strMSG = SetStrings(LanguageStrings.MessageBoxText(MSGNo), Tag);
                    break;
                case 2://cmnemsg
                    strMSG = SetStrings(LanguageStrings.CommonErrorMessage(MSGNo), Tag);
                    break;
                case 3://cmnmsg
                    strMSG = SetStrings(LanguageStrings.CommonMessage(MSGNo), Tag);
                    break;
            }

            //デフォルト値
            SetMsgBoxStyle(ref ml, MSGNo, ResxKind);

            //dialog
            switch (ml.Type)
            {
                // MessageBox.Show returns a DialogResult such as Yes (6) or No (7), and callers
                // compare iRet against these.
                case STYLE_TEXTONLY:
                    iRet = (int)MessageBox.Show((Form)argParent, strMSG);
                    break;
                case STYLE_BUTTON:
                    iRet = (int)MessageBox.Show((Form)argParent, strMSG, Caption, 
                        (System.Windows.Forms.MessageBoxButtons)ml.Btn);
                    break;
                case STYLE_ICON:
                    iRet = (int)MessageBox.Show((Form)argParent, strMSG, Caption,
                        (System.Windows.Forms.MessageBoxButtons)ml.Btn, 
                        (System.Windows.Forms.MessageBoxIcon)ml.Icon);
                    break;
                case STYLE_DEFBUTTON:
                    iRet = (int)MessageBox.Show((Form)argParent, strMSG, Caption,
                        (System.Windows.Forms.MessageBoxButtons)ml.Btn, 
                        (System.Windows.Forms.MessageBoxIcon)ml.Icon,
                        (System.Windows.Forms.MessageBoxDefaultButton)ml.DefBtn);
                    break;
                case STYLE_NONE:
                    break;
                default:
                    break;
            }

            return iRet;
        }


        /// <summary>
        /// Only kind 1 gets per-message styles: 1 and 2 ask Yes/No with No as default, 15 is an OK
        /// notice, 16 and 24 to 27 show an error icon, and the rest show OK with a warning icon.
        /// </summary>
        private static void SetMsgBoxStyle(ref MsgList ml, int No, int lngkind)
        {
            if(lngkind == 1)
            {
                switch(No)
                {
                    case 1: 
                    case 2:
                        ml.Type = STYLE_DEFBUTTON;
                        // Button2 is No in a YesNo box, so pressing Enter declines.
                        ml.DefBtn = (int)MessageBoxDefaultButton.Button2;
                        ml.Btn = (int)MessageBoxButtons.YesNo;
                        ml.Icon = (int)MessageBoxIcon.Asterisk;
                        break;
                    // Shows Yes/No buttons with the icon set below.
                    case 99:
                        ml.Type = STYLE_ICON;
                        ml.Btn = (int)MessageBoxButtons.YesNo;
                        ml.Icon = (int)MessageBoxIcon.Asterisk;
                        break;
                    case 15:
                        ml.Type = STYLE_ICON;
                        ml.Btn = (int)MessageBoxButtons.OK;
                        ml.Icon = (int)MessageBoxIcon.Asterisk;
                        break;
                    case 16:
                    case 24:
                    case 25:
                    case 26:
                    case 27:
                        ml.Type = STYLE_ICON;
                        ml.Btn = (int)MessageBoxButtons.OK;
                        ml.Icon = (int)MessageBoxIcon.Error;
                        break;
                    default:
                        ml.Type = STYLE_ICON;
                        ml.Btn = (int)MessageBoxButtons.OK;
                        ml.Icon = (int)MessageBoxIcon.Exclamation;
                        break;
                }
                return;
            }


            //・他のアプリケーションからの呼出の場合はOKボタンを表示し、
            //  アイコンは”!”とする。
            ml.Type = STYLE_ICON;
            ml.Btn = (int)MessageBoxButtons.OK;
            ml.Icon = (int)MessageBoxIcon.Exclamation;


        }

        //&%STn の箇所をTagの%区切りのn番目の文字列に置き換える
        public static string SetStrings(string CHGstrings, string STRings)
        {
            string strMSG = "";
            string keisei;

            try
            {
                // Splitting on &% keeps the text before the first marker as its own piece and
                // starts each later piece with the marker name. For example, "File &%ST1 not
                // found" with tag "a.txt" splits into "File " and "ST1 not found" and becomes
                // "File a.txt not found".
                string[] strSplit = CHGstrings.Replace("&%CR", "\r\n").Split(new string[] { "&%" }, StringSplitOptions.RemoveEmptyEntries);
                string[] setstrMSG = STRings.Split('%');

                //set string
                for (int i = 0; i < strSplit.Length; i++)
                {
                    keisei = "";
                    // Pieces shorter than two characters cannot hold a marker and are copied as
                    // they are.
                    if (strSplit[i].Length > 1)
                    {
                        keisei = strSplit[i].Substring(0, 2);
                    }
                    switch (keisei)
                    {
                        case "ST":
                            // Only one digit is read, so marker numbers run from 1 to 9. A piece
                            // whose third character fails the numeric check is dropped whole.
                            string num = strSplit[i].Substring(2, 1);
                            if (InputValidator.IsNumeric(num) == true)
                            {
                                int ar_item = int.Parse(num) - 1;
                                // ST0 gives index -1 and a number beyond the tag count is out of
                                // range; both insert nothing but still keep the text after the
                                // digit.
                                if (ar_item >= 0 && setstrMSG.Length > ar_item)
                                {
                                    if (setstrMSG[ar_item] != null)
                                    {
                                        strMSG += setstrMSG[ar_item].ToString();
                                    }
                                }
                                if (strSplit[i].Length > 2)
                                {
                                    // Skips the two letters and the digit, keeping the rest of the
                                    // piece.
                                    strMSG += strSplit[i].Substring(3, strSplit[i].Length - 3);
                                }
                            }
                            break;

                        default:
                            strMSG += strSplit[i].ToString();
                            break;
                    }
                    
                }


            }
            catch
            {
                // Any exception, such as a null template or tag, yields an empty string rather
                // than partial text.
                return "";
            }
            return strMSG;
               
        }

        //-----定数定義------//
        const string RESFILE = "MAT.Application.Properties.Resources";//resourceの公開クラス名を入れる
        /// <summary>
        /// The Resources type's assembly tells the manager where the embedded resources named by
        /// RESFILE live.
        /// </summary>
        public static System.Resources.ResourceManager GetResourceManager()
        {
            if (s_resourceManager == null)
            {
                System.Type cls = typeof(MAT.Application.Properties.Resources);
                s_resourceManager = new System.Resources.ResourceManager(RESFILE, cls.Assembly);
            }
            return s_resourceManager;
        }
        private static System.Resources.ResourceManager s_resourceManager;
    }

    /// <summary>
    /// Holds the chosen style. Btn, Icon and DefBtn keep MessageBoxButtons, MessageBoxIcon and
    /// MessageBoxDefaultButton values as ints, which DispMessage casts back.
    /// </summary>
    public class MsgList
    {
        public int Type{
            get{
                return iType;
            }
            set{
                iType = value;
            }
        }
        public int Btn{
            get{
                return iBtnType;
            }
            set{
                iBtnType = value;
            }
        }
        public int Icon{
            get{
                return iIconType;
            }
            set{
                iIconType = value;
            }
        }
        public int DefBtn{
            get{
                return iDefBtn;
            }
            set{
                iDefBtn = value;
            }
        }
        private int iType;
        private int iBtnType;
        private int iIconType;
        private int iDefBtn;
    }
}

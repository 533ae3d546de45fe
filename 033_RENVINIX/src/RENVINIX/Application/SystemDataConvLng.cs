/*
 * Shows common WinForms message boxes whose text comes either from this assembly's resources or
 * from the shared NORREVO message store. DispMessage first moves to the owner form's UI thread if
 * needed and picks the text source by MsgType. It then lets SetMSGList choose buttons and icon
 * from the message key into a MsgList, and expands placeholders in the text with SetStrings before
 * calling MessageBox.Show. The ResourceManager used by the numeric lookups is created lazily on
 * first use and kept in a static field shared by all callers.
 */
using System;
using System.Resources;
using System.Windows.Forms;

using NORREVO.Common;

namespace MAT.Application
{
    public static class SystemDataConvlng
    {
        /// <summary>
        /// Base name of the embedded resources; GetResourceManager combines it with the assembly
        /// that holds the Resources type.
        /// </summary>
        private const string RESFILE = "RENVINIX.Application.Properties.Resources";
        private static ResourceManager s_resourceManager;

        /// <summary>
        /// リソースファイルから指定された文字列を返します。
        /// </summary>
        /// <param name="idx">メッセージ</param>
        /// <returns></returns>
        public static string MSG(int idx)
        {
            // Keys are built as "MESSAGE" plus the number, so idx 5 reads "MESSAGE5";
            // ResourceManager.GetString returns null for a missing key.
            return GetResourceManager.GetString("MESSAGE" + idx);
        }

        /// <summary>
        /// リソースファイルから指定された文字列を返します。
        /// </summary>
        /// <param name="Key">メッセージ</param>
        /// <returns></returns>
        public static string MSG(string Key)
        {
            // 例外発生時は""を返す。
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
        /// リソースファイルから指定された文字列を返します。
        /// </summary>
        /// <param name="idx">メッセージ</param>
        /// <returns></returns>
        public static string MSGBOX(int idx)
        {
            // Uses the "MSG" prefix, a key set separate from MSG(int); DispMessage type 1 reads
            // its text here.
            return GetResourceManager.GetString("MSG" + idx);
        }

        /// <summary>
        /// 共通メッセージ(MessageBox含む)の表示 (no text to insert)
        /// </summary>
        public static int DispMessage(Form argParent, int MsgType, string MSGKey)
        {
            return DispMessage(argParent, MsgType, MSGKey, "");
        }

        /// <summary>
        /// 共通メッセージ(MessageBox含む)の表示
        /// </summary>
        /// <returns></returns>
        public static int DispMessage(Form argParent, int MsgType, string MSGKey, string Tag)
        {
            #region 宣言
            string MsgText = "";
            int Ret = -1;

            // Controls may only be used from the thread that owns them, so a call from another
            // thread re-runs this method synchronously on the form's thread and hands its result
            // back through temp.
            if (argParent.InvokeRequired)
            {
                int temp = -1;

                argParent.Invoke((MethodInvoker)delegate()
                {
                    temp = DispMessage(argParent, MsgType, MSGKey, Tag);
                });

                return temp;
            }
            #endregion

            //Messageの編集
            MsgList MList = new MsgList();

            // Type 1 treats MSGKey as a number for the resource lookup, and type 2 passes it to
            // the shared message store; any other value leaves MsgText empty and MList at its zero
            // defaults, so a plain box with no text is shown.
            switch (MsgType)
            {
                case 1:
                    //メッセージ番号より振り分ける(M***)
                    SetMSGList(ref MList, MSGKey);

                    MsgText = SetStrings(MSGBOX(int.Parse(MSGKey)), Tag);
                    break;
                case 2:
                    SetMSGList(ref MList, MSGKey);
                    MsgText = SetStrings(MSG(MSGKey), Tag);

                    break;
            }

            // SetMSGList sets Type 7 in every branch, so types 0, 5 and 6 are reached only when
            // MsgType was neither 1 nor 2.
            switch (MList.Type)
            {
                case 0:
                    // The DialogResult is returned as its int value.
                    Ret = (int)MessageBox.Show(argParent, MsgText, argParent.Text);
                    break;
                case 5:
                    Ret = (int)MessageBox.Show(argParent, MsgText, argParent.Text, (MessageBoxButtons)MList.Btn);
                    break;
                case 7:
                    Ret = (int)MessageBox.Show(argParent, MsgText, argParent.Text, (MessageBoxButtons)MList.Btn, (MessageBoxIcon)MList.Icon);
                    break;
                // Type 6 shows nothing, leaving Ret at -1.
                case 6:
                    break;
            }

            return Ret;
        }

        #region MessageBoxの分岐
        /// <summary>
        /// メッセージ番号よりタイプを割り振る
        /// </summary>
        /// <param name="ml"></param>
        /// <param name="No"></param>
        private static void SetMSGList(ref MsgList ml, string No)
        {

            // Keys starting with M get an OK button (Btn 0) and the information icon.
            if (No.Substring(0, 1) == "M")
            {
                ml.Type = 7;
                ml.Btn = 0;
                ml.Icon = (int)MessageBoxIcon.Information;
            }
            else
            {
                // Listed numeric keys ask a yes/no question, 100 is shown as an error, and all
                // other keys get OK with an exclamation icon.
                switch (No)
                {
                    case "2":
                    case "3":
                    case "4":
                    case "6":
                    case "7":
                    case "12":
                    case "99":
                        ml.Type = 7;
                        ml.Btn = (int)System.Windows.Forms.MessageBoxButtons.YesNo;
                        ml.Icon = (int)System.Windows.Forms.MessageBoxIcon.Information;
                        break;
                    case "100":
                        ml.Type = 7;
                        ml.Btn = (int)System.Windows.Forms.MessageBoxButtons.OK;
                        ml.Icon = (int)System.Windows.Forms.MessageBoxIcon.Error;
                        break;
                    default:
                        ml.Type = 7;
                        ml.Btn = (int)System.Windows.Forms.MessageBoxButtons.OK;
                        ml.Icon = (int)System.Windows.Forms.MessageBoxIcon.Exclamation;
                        break;
                }
            }
        }
        #endregion

        #region 文字列部品の変換
        /// <summary>
        ///         文字列部品の変換
        /// </summary>
        /// <param name="CHGstrings"></param>
        /// <param name="STRings"></param>
        /// <returns>変換後のメッセージ</returns>
        private static string SetStrings(string CHGstrings, string STRings)
        {
            int Num;
            string[] STR;
            string Strbuf = "";
            string[] STRS;

            string[] delimiter = { "&%" };
            int I;
            string CODE;
            string NUM_ON_STR;

            try
            {
                // The &%CR line break is replaced before splitting, so it never becomes a separate
                // CR segment. Splitting on &% turns "Saved &%ST1 rows" into "Saved " and "ST1
                // rows".
                STRS = CHGstrings.Replace("&%CR", "\r\n").Split(delimiter, StringSplitOptions.RemoveEmptyEntries);
                // Tag holds the insert values separated by %, with ST1 taking the first.
                STR = STRings.Split('%');

                for (I = 0; I < STRS.Length; I++)
                {
                    CODE = "";
                    if (STRS[I].Length > 1)
                    {
                        CODE = STRS[I].Substring(0, 2);
                    }

                    // Segments shorter than two characters have an empty code and are copied
                    // unchanged.
                    switch (CODE)
                    {
                        case "ST":
                            // The single character after ST is the 1-based index into the Tag
                            // values; with Tag "12%3", ST2 inserts "3".
                            NUM_ON_STR = STRS[I].Substring(2, 1);
                            // When that character is not numeric, the whole segment, including its
                            // trailing text, is left out.
                            if (IsNumeric(NUM_ON_STR))
                            {
                                Num = int.Parse(NUM_ON_STR) - 1;
                                if (STR.Length > Num && STR[Num] != null)
                                {
                                    Strbuf = Strbuf + STR[Num].ToString();
                                }
                                if (STRS[I].Length > 2)
                                {
                                    // Text after the three-character code follows the inserted
                                    // value, so "ST1 rows" with value "12" gives "12 rows".
                                    Strbuf = Strbuf + (STRS[I].Substring(3));
                                }
                            }
                            break;
                        default:
                            Strbuf = Strbuf + STRS[I].ToString();
                            break;
                    }
                }
            }
            catch
            {
                // Any exception while building the text, such as a null Tag, yields an empty
                // message instead of propagating.
                return ("");
            }
            return Strbuf;
        }
        #endregion

        /// <summary>
        /// リソースのマネージャオブジェクトを取得します。
        /// </summary>
        public static ResourceManager GetResourceManager
        {
            get
            {
                // Created once on first access and then reused; the setter can replace it, and
                // setting null makes the next get rebuild the default.
                if (s_resourceManager == null)
                {
                    var type = typeof(MAT.Application.Properties.Resources);
                    s_resourceManager = new ResourceManager(RESFILE, type.Assembly);
                }

                return s_resourceManager;
            }

            set
            {
                s_resourceManager = value; ;
            }
        }

        /// <summary>
        /// 与えられた文字列が数字かどうか調べる
        /// </summary>
        /// <param name="stTarget">検査対象文字列</param>
        /// <returns>数字ならTrue、数字以外ならFalse</returns>
        public static bool IsNumeric(string stTarget)
        {
            // Parsing uses NumberStyles.Any with the current culture, and only whether it succeeds
            // is used.
            double dNum;
            //数値変換
            return double.TryParse(stTarget, System.Globalization.NumberStyles.Any, null, out dNum);
        }
    }

    #region MSGクラス

    /// <summary>
    /// Holds the box kind, button set and icon that SetMSGList chooses; all three start at 0, and
    /// DispMessage casts Btn and Icon to MessageBoxButtons and MessageBoxIcon.
    /// </summary>
    public class MsgList
    {
        private int iType;
        private int iBtnType;
        private int iIconType;

        /// <summary>
        /// MessageBoxのタイプ
        /// </summary>
        public int Type
        {
            get
            {
                return this.iType;
            }
            set
            {
                this.iType = value;
            }
        }

        /// <summary>
        /// Buttonのタイプ
        /// </summary>
        public int Btn
        {
            get
            {
                return this.iBtnType;
            }
            set
            {
                this.iBtnType = value;
            }
        }
        /// <summary>
        /// Holds a MessageBoxIcon value as an int.
        /// </summary>
        public int Icon
        {
            get
            {
                return this.iIconType;
            }
            set
            {
                this.iIconType = value;
            }
        }
    }

    #endregion

}

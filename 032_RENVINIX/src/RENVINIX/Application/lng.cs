/*
 * Looks up user messages and shows them in message boxes. Text comes either from the assembly
 * resources, under keys MESSAGE<n> and MSG<n>, or from NORREVO.Common.Message. DispMessage picks
 * the source by message type, SetMSGList picks buttons and icon from the key, and SetStrings fills
 * the &%ST placeholders from a %-separated list. The result of MessageBox.Show is returned as an
 * int. The ResourceManager is created on first use and can be replaced through the property
 * setter.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using sup = MAT.Application.TextSupport;

namespace MAT.Application
{
    /// <summary>
    /// メッセージを言語別に表示するクラス
    /// </summary>
    static public class lng
    {
        #region メッセージの取得・編集
        /// <summary>
        /// メッセージの取得
        /// </summary>
        /// <param name="idx">メッセージ番号</param>
        /// <returns>リソース文字列.取得できない場合は空白文字列</returns>
        static public string MSG(int idx)
        {
            try
            {
            // Reads the key "MESSAGE" plus the number, so 5 reads MESSAGE5.
            // ResourceManager.GetString returns null for a missing name, so only an exception
            // yields the empty string.
            return GetResourceManager.GetString("MESSAGE" + idx.ToString());
            }
            catch
            {
                return "";
            }
        }
        static public string MSG(string Key)
        {
            try
            {
                // String keys go to NORREVO.Common.Message; any exception gives an empty string.
                return NORREVO.Common.Message.GetMessage(Key);

            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// メッセージの取得
        /// </summary>
        /// <param name="idx">メッセージ番号</param>
        /// <returns>リソース文字列.取得できない場合はnull</returns>
        static private string MSGBOX(int idx)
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
        /// メッセージの表示
        /// </summary>
        /// <param name="MsgType">スキャンタイプ 1は、PCProWin.resxファイルのダイアログメッセージ
        /// 2は、PCProWin.resxファイルのメッセージ</param>
        /// <param name="MSGKey">設定キー名（ダイアログメッセージ設定ファイル参照）</param>
        /// <param name="Tag">置き換え文字列</param>
        /// DialogResultで取得した場合、途中からダイアログがNoneと
        /// なるため、ここで対応。
        public static int DispMessage(Form argParent, int MsgType, string MSGKey, string Tag)
        {
            string StrMSG = "";
            int iDialogResult = -1;

            if (argParent.InvokeRequired)
            {

                int res = -1;
                // When called from another thread, the method reruns itself on the form's UI
                // thread through Invoke, which blocks until the box closes, and hands back that
                // result.
                argParent.Invoke(new MethodInvoker(() =>
                {
                    res = DispMessage(argParent, MsgType, MSGKey, Tag);
                }));
                return res;
            }

            MsgList ml = new MsgList();

            switch ((MSG_TYPE)MsgType)
            {
                case MSG_TYPE.DIALOG:
                    SetMSGList(ref ml, MSGKey);
                    // Dialog keys must parse as integers; the text is looked up as MSG<n>, and its
                    // placeholders are filled from Tag.
                    StrMSG = lng.SetStrings(lng.MSGBOX(int.Parse(MSGKey)), Tag);
                    break;
                case MSG_TYPE.MESSAGE:
                    SetMSGList(ref ml, MSGKey);
                    StrMSG = lng.SetStrings(lng.MSG(MSGKey), Tag);
                    break;
            }

            // For any message type other than the two above, ml keeps its default values and
            // StrMSG stays empty.
            switch ((MsgDialogType)ml.Type)
            {
                case MsgDialogType.None:
                    iDialogResult = (int)MessageBox.Show(argParent, StrMSG, argParent.Text);
                    break;
                case MsgDialogType.Button:
                    iDialogResult = (int)MessageBox.Show(argParent, StrMSG, argParent.Text,
                        (MessageBoxButtons)ml.Btn);
                    break;
                case MsgDialogType.BtnIcon:
                    iDialogResult = (int)MessageBox.Show(argParent, StrMSG, argParent.Text,
                        (MessageBoxButtons)ml.Btn, (MessageBoxIcon)ml.Icon);
                    break;
                case MsgDialogType.Timer:
                    // Timer shows nothing and returns -1.
                    break;
            }
            return iDialogResult;
        }
        /// <summary>
        /// メッセージの詳細の設定
        /// </summary>
        /// <param name="ml">メッセージのプロパティ</param>
        /// <param name="No">メッセージ番号</param>
        private static void SetMSGList(ref MsgList ml, string No)
        {
            if (No.Substring(0, 1) == "M")
            {
                // Keys starting with M get an OK button with the Information icon, since 0 and
                // 0x40 cast to MessageBoxButtons.OK and MessageBoxIcon.Information.
                ml.Type = (int)MsgDialogType.BtnIcon;
                ml.Btn = 0;
                ml.Icon = 0x40;
                return;
            }
            switch (No)
            {
                case "1":
                case "99":
                    ml.Type = (int)MsgDialogType.BtnIcon;
                    // Keys 1 and 99 ask Yes/No (4 is MessageBoxButtons.YesNo) with the Information
                    // icon.
                    ml.Btn = 4;
                    ml.Icon = 0x40;
                    break;

                case "100":
                    ml.Type = (int)MsgDialogType.BtnIcon;
                    ml.Btn = 0;
                    // Key 100 uses the Error icon (0x10); every other key gets OK with the Warning
                    // icon (0x30).
                    ml.Icon = 0x10;
                    break;

                default:
                    ml.Type = (int)MsgDialogType.BtnIcon;
                    ml.Btn = 0;
                    ml.Icon = 0x30;
                    break;
            }
        }

        #endregion




        /// <summary>
        /// 文字列の置換
        /// </summary>
        /// <param name="CHGstrings">置換リソース文字</param>
        /// <param name="STRings">置換文字</param>
        /// <returns>置き換え後の文字列</returns>
        /// <remarks>すべて置き換え%文字列を解析して数字部分をSTRingsの文字列で置き換える　</remarks>
        public static string SetStrings(string CHGstrings, string STRings)
        {
            string STRT = "";
            int STidx;
            string[] ARRdst;
            string[] ARRsrc;
            string[] tlsdst = new string[] { "&%" };
            int cnt;
            string cntx, cntx1;
            try
            {
                // &%CR becomes a line break first. The text is then split on &% with empty pieces
                // dropped, so a piece that followed &% starts with its placeholder name.
                ARRdst = CHGstrings.Replace("&%CR", "\r\n").Split(tlsdst, StringSplitOptions.RemoveEmptyEntries);

                // Replacement values are numbered by position in the %-separated Tag: "a%b" gives
                // value 0 = a and value 1 = b.
                ARRsrc = STRings.Split('%');
                for (cnt = 0; cnt < ARRdst.Length; cnt++)
                {
                    cntx = "";
                    if (ARRdst[cnt].Length > 1)
                    {
                        cntx = ARRdst[cnt].Substring(0, 2);
                    }
                    switch (cntx)
                    {
                        case "ST":
                            //文字列を置き換え
                            cntx1 = ARRdst[cnt].Substring(2, 1);
                            if (sup.IsNumeric(cntx1))
                            {
                                STidx = int.Parse(cntx1);
                                // A missing value inserts nothing, but the text after the
                                // placeholder is still kept.
                                if (ARRsrc.Length > STidx && ARRsrc[STidx] != null)
                                {
                                    STRT += ARRsrc[STidx].ToString();
                                }
                                if (ARRdst[cnt].Length > 2)
                                {
                                    STRT += ARRdst[cnt].Substring(3);
                                }
                            }
                            break;

                        default:
                            // Pieces that do not start with ST, including ones shorter than two
                            // characters, are copied unchanged.
                            STRT += ARRdst[cnt].ToString();
                            break;
                    }
                }

                // Example: "&%ST0 of &%ST1" with Tag "a%b" splits into "ST0 of " and "ST1", and
                // returns "a of b".
                return STRT;
            }
            catch
            {
                // Any exception, such as one from a null argument, turns the whole result into an
                // empty string.
                return "";
            }
        }

        /// <summary>
        /// リソースマネージャーを取得する
        /// </summary>

        public static ResourceManager GetResourceManager
        {
            get
            {
                if ((s_resourceManager == null))
                {
                    global::System.Type ResourceClass = typeof(global::MAT.Application.Properties.Resources);
                    s_resourceManager = new global::System.Resources.ResourceManager(RESFILE, ResourceClass.Assembly);
                }
                return s_resourceManager;
            }
            set
            {
                // Assigning a manager replaces the lazily created one for all later lookups;
                // assigning null makes the next read create it again.
                s_resourceManager = value;

            }
        }
        const string RESFILE = "MAT.Application.Properties.Resources";
        static System.Resources.ResourceManager s_resourceManager;
    }

    /// <summary>
    /// Carries the dialog kind, button set and icon that SetMSGList chooses and that DispMessage
    /// casts to MsgDialogType, MessageBoxButtons and MessageBoxIcon.
    /// </summary>
    public class MsgList
    {
        private int _Type;
        private int _BtnType;
        private int _IconType;

        public int Type
        {
            get { return _Type; }
            set { _Type = value; }
        }
        public int Btn
        {
            get { return _BtnType; }
            set { _BtnType = value; }
        }
        public int Icon
        {
            get { return _IconType; }
            set { _IconType = value; }
        }
    }
}

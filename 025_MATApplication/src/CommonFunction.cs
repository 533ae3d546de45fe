/*
 * Keeps three folder paths in an encrypted XML settings file named SLV.conf under the user
 * database folder, and shows message boxes chosen by a numeric style code. SLVConfMng reads the
 * file into an SLVConf and repairs any path whose folder no longer exists by pointing it at the
 * pbxfiles folder under the application path. It writes the file back only when it changed
 * something, while SaveConf always writes. MsgBox.MsgBoxShow moves itself onto the owner's UI
 * thread when needed, then has BoxStye turn the style code into the buttons, icon and default
 * button for MessageBox.Show.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using NORREVO;
using NORREVO.Common;

namespace MAT.Application
{
    //==========================================================================
    //クラス名　　：SLVConf
    //クラス概要　：パス保存用クラス⇒SLV.conf
    //==========================================================================
    [XmlRoot("SLVConf")]
    public class SLVConf
    {
        /// <summary>
        /// These element names are the tags stored in SLV.conf, so renaming them stops existing
        /// files from loading these values.
        /// </summary>
        [XmlElement("SaveFolder")]
        public String foldersave = "";

        [XmlElement("LoadFolder")]
        public String folderload = "";

        [XmlElement("VerifyFolder")]
        public String folderverify = "";
    }

    //==========================================================================
    //クラス名　　：SLVConfMng
    //クラス概要　：パス設定保存・参照クラス⇒SLV.conf
    //==========================================================================
    public class SLVConfMng
    {
        //ファイル名
        private string FileName;

        //==========================================================================
        //関数名　　：コンストラクタ
        //処　理　　：パスの指定
        //　　　　　：引　数＝なし
        //　　　　　：戻り値＝なし
        //==========================================================================
        public SLVConfMng()
        {
            // The path is fixed once per instance, so a later change to the user database path
            // needs a new SLVConfMng.
            FileName = OPProperties.UserDBFullPath + "\\SLV.conf";
        }
        //==========================================================================
        //関数名　　：SaveConf
        //処　理　　：SLVConfファイルへの保存
        //　　　　　：引　数＝_configdata
        //　　　　　：戻り値＝なし
        //==========================================================================
        public void SaveConf(SLVConf _configdata)
        {
            // Both methods go through the same encrypted load and save pair, so a file written
            // here can be read back by ReadConf.
            UserRemember<SLVConf> confing = new UserRemember<SLVConf>(FileName);
            confing.SaveCrypt(_configdata);
        }
        //==========================================================================
        //関数名　　：ReadConf
        //処　理　　：SLVConfファイルの参照
        //　　　　　：引　数＝_configdata
        //　　　　　：戻り値＝true（読込失敗時は初期値をセットして保存）
        //==========================================================================
        public bool ReadConf(ref SLVConf _configdata)
        {
            // The result is set to true in both branches, so callers cannot tell a repaired or
            // recreated file from a clean load by this value.
            Boolean res = false;
            Boolean write = false;
            UserRemember<SLVConf> confing = new UserRemember<SLVConf>(FileName);
            // On success each path is checked separately. For example, if only the load folder was
            // deleted, just folderload becomes the pbxfiles path and the other two are kept.
            if (confing.LoadCrypt(ref _configdata))
            {
                DirectoryInfo info;
                info = new DirectoryInfo(_configdata.foldersave);
                // Only existence is checked. The replacement path is neither checked nor created
                // here.
                if (info.Exists == false)
                {
                    //フォルダが存在しない場合は初期値をセット
                    _configdata.foldersave = OPProperties.AppFullPath + "\\pbxfiles";
                    write = true;
                }
                info = new DirectoryInfo(_configdata.folderload);
                if (info.Exists == false)
                {
                    //フォルダが存在しない場合は初期値をセット
                    _configdata.folderload = OPProperties.AppFullPath + "\\pbxfiles";
                    write = true;
                }
                info = new DirectoryInfo(_configdata.folderverify);
                if (info.Exists == false)
                {
                    //フォルダが存在しない場合は初期値をセット
                    _configdata.folderverify = OPProperties.AppFullPath + "\\pbxfiles";
                    write = true;
                }
                // One write covers any number of repaired paths, and an unchanged file is not
                // rewritten.
                if (write)
                {
                    //初期値をセットした場合は保存
                    confing.SaveCrypt(_configdata);
                }

                res = true;
            }
            else
            {
                // When loading fails, all three paths get the default and a new file is saved at
                // once, so the next read takes the success branch. These writes go into the
                // instance held in _configdata, so that reference must be non-null here.
                _configdata.foldersave = OPProperties.AppFullPath + "\\pbxfiles";
                _configdata.folderload = OPProperties.AppFullPath + "\\pbxfiles";
                _configdata.folderverify = OPProperties.AppFullPath + "\\pbxfiles";
                confing.SaveCrypt(_configdata);
                res = true;
            }
            return res;
        }
    }

    //---------------------------------------------------------------------------------------
    // メッセージボックス
    // 　使い方は単純に以下のとおり
    //    (例) MsgBox.MsgBoxShow(this,"メッセージ","頭",1);
    //---------------------------------------------------------------------------------------
    public static class MsgBox
    {
        /// <summary>エラー (BoxStye 1: 警告アイコン、OKのみ)</summary>
        public const int ERROR = 1;

        /// <summary>情報 (BoxStye 4: 情報アイコン、OKのみ)</summary>
        public const int INFORMATION = 4;

        /// <summary>
        /// フォームの呼び出し
        /// 
        /// (使用例)
        /// MsgBox.MsgBoxShow(this, base.GetResourceString("W0013"),
        ///   Application.ProductName, 1);
        /// </summary>
        /// <param name="owner">親フォーム(this)</param>
        /// <param name="text">出力メッセージ</param>
        /// <param name="title">タイトル(Application.ProductName)</param>
        /// <param name="style">メッセージボックスの種類</param>
        /// <returns>結果</returns>
        public static DialogResult MsgBoxShow(
            IWin32Window owner, string text, string title, int style)
        {
            // The owner is cast to Control, so the owner passed in must be a Control. Before its
            // handle exists nothing is shown, and None comes back in place of a button result.
            if (!((Control)owner).IsHandleCreated)
            {
                // ハンドル作成前に表示して例外が発生するのを防ぐ
                return DialogResult.None;
            }
            // A call from another thread is replayed on the owner's thread through a synchronous
            // Invoke. The inner call's result is copied out through the captured variable, which
            // overwrites its OK start value.
            if (((Control)owner).InvokeRequired)
            {
                DialogResult dres = DialogResult.OK;
                ((Control)owner).Invoke(new MethodInvoker(
                                            delegate { dres = MsgBoxShow(owner, text, title, style); }));
                return dres;
            }
            // Reaching this line means the call is on the UI thread, so the dialog is modal to the
            // owner.
            BoxStye boxstyle = new BoxStye(style);

            return MessageBox.Show(owner, text, title,
                boxstyle.Btn, boxstyle.Icon, boxstyle.DefBtn);
        }
    }
    //---------------------------------------------------------------------------------------
    // メッセージボックスの種類
    //---------------------------------------------------------------------------------------
    public class BoxStye
    {
        /// <summary>
        /// These fields are set only by the constructor, which gives each instance a fixed style.
        /// </summary>
        private MessageBoxButtons _btn;
        private MessageBoxIcon _icon;
        private MessageBoxDefaultButton _defBtn;

        public MessageBoxButtons Btn
        {
            get { return _btn; }
        }
        public MessageBoxIcon Icon
        {
            get { return _icon; }
        }
        public MessageBoxDefaultButton DefBtn
        {
            get { return _defBtn; }
        }
        /// <summary>
        /// コンストラクタ
        /// 
        ///  1：既定のボタンは第１ボタン、警告、OKボタンのみ
        ///  2：既定のボタンは第１ボタン、情報、はい・いいえボタン
        ///  3：既定のボタンは第２ボタン、情報、はい・いいえボタン
        ///  4：既定のボタンは第１ボタン、情報、OKボタンのみ
        ///  5：既定のボタンは第１ボタン、ストップ、OKボタンのみ
        ///  6：既定のボタンは第２ボタン、警告、はい・いいえボタン
        ///  その他：1と同じ
        /// 
        /// </summary>
        /// <param name="style">メッセージボックスの種類</param>
        public BoxStye(int style)
        {
            // Asterisk is the information icon, Hand is the stop icon and Exclamation is the
            // warning icon.
            switch (style)
            {
                case 1://エラー系
                    _btn = MessageBoxButtons.OK;
                    _icon = MessageBoxIcon.Exclamation;
                    _defBtn = MessageBoxDefaultButton.Button1;
                    break;
                case 2:
                    _btn = MessageBoxButtons.YesNo;
                    _icon = MessageBoxIcon.Asterisk;
                    _defBtn = MessageBoxDefaultButton.Button1;
                    break;
                case 3:
                    // With Button2 as default on a YesNo box, pressing Enter picks No. Styles 3
                    // and 6 use this for confirmations where the safe answer is No.
                    _btn = MessageBoxButtons.YesNo;
                    _icon = MessageBoxIcon.Asterisk;
                    _defBtn = MessageBoxDefaultButton.Button2;
                    break;
                case 4://成功
                    _btn = MessageBoxButtons.OK;
                    _icon = MessageBoxIcon.Asterisk;
                    _defBtn = MessageBoxDefaultButton.Button1;
                    break;
                case 5:
                    _btn = MessageBoxButtons.OK;
                    _icon = MessageBoxIcon.Hand;
                    _defBtn = MessageBoxDefaultButton.Button1;
                    break;
                case 6://警告
                    _btn = MessageBoxButtons.YesNo;
                    _icon = MessageBoxIcon.Exclamation;
                    _defBtn = MessageBoxDefaultButton.Button2;
                    break;
                // Any unknown code, such as 0 or 7, falls back to the same OK-only warning box as
                // style 1.
                default:
                    _btn = MessageBoxButtons.OK;
                    _icon = MessageBoxIcon.Exclamation;
                    _defBtn = MessageBoxDefaultButton.Button1;
                    break;
            }
        }
    }
}

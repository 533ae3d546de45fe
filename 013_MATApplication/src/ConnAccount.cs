/*
 * Keeps the list of communication settings in an encrypted XML file under the application's userdb
 * folder. Each method that reads the list decrypts and deserializes the whole file again through
 * one private helper, then picks out names, a single entry, a duplicate check or combo box values.
 * Saving serializes the collection to memory and encrypts it to the same path. Nothing is cached
 * between calls, and a read or parse failure shows up only as a false result or as nothing being
 * added.
 */
using System;

namespace MAT.Application
{
    using System.IO;
    using System.Xml.Serialization;

    using NORREVO;
    using NORREVO.Common;
    using MAT.Cygnus;

    /// <summary>
    /// レーザ装置の通信設定の用語集管理クラス
    /// </summary>
    public static class ConnAccount
    {
        /// <summary>
        /// The path is built once, when the type is first used, by appending the file name to the
        /// application path.
        /// </summary>
        private static readonly string FilePath = OPProperties.AppFullPath + "\\userdb\\pbxconnection.xml";

        /// <summary>
        /// レーザ装置の通信設定の用語集の読込
        /// </summary>
        /// <param name="account">アカウント名称</param>
        public static void LoadConnAcnt(ref string[] account)
        {
            ComDataCollection ComList = new ComDataCollection();

            // If the file cannot be read or holds no entries, the caller's array is left
            // unchanged.
            if ( DecryptoToConnAcnt(ref ComList) && ComList.Count > 0 )
            {
                foreach ( ComData com in ComList.Coms )
                {
                    // The array grows by one for each entry and appends after what the caller
                    // already holds: two existing names and three entries give length 5, so
                    // account must not be null.
                    Array.Resize(ref account, account.Length + 1);
                    account[account.Length - 1] = com.ConnectionAccount;
                }
            }
        }

        /// <summary>
        /// レーザ装置の通信設定の用語集の読込
        /// </summary>
        /// <param name="account">アカウント名称</param>
        /// <param name="argCom">通信設定（ＯＵＴ）</param>
        /// <returns>true：正常　false：該当する通信設定なし</returns>
        public static bool LoadConnAcnt(string account, ref ComData argCom)
        {
            bool ret = false;
            ComDataCollection ComList = new ComDataCollection();

            if (DecryptoToConnAcnt(ref ComList) && ComList.Count > 0)
            {
                // When the lookup returns null, argCom is still overwritten with that null and the
                // method reports false.
                argCom = ComList.GetComData(account);
                if (argCom != null)
                {
                    ret = true;
                }
            }
            return ret;
        }

        /// <summary>
        /// レーザ装置の通信設定の用語集の読込
        /// </summary>
        /// <param name="ComList">通信設定一覧（ＯＵＴ）</param>
        /// <returns>true：正常　false：読込失敗</returns>
        public static bool LoadConnAcnt(ref ComDataCollection ComList)
        {
            // ComList is assigned only after a successful deserialize, so on failure it keeps the
            // caller's collection.
            return DecryptoToConnAcnt(ref ComList);
        }
        
        /// <summary>
        /// 暗号文から平文に変換
        /// </summary>
        /// <param name="ComList">通信設定一覧</param>
        /// <returns>true：正常終了 false：異常終了</returns>
        private static bool DecryptoToConnAcnt(ref ComDataCollection ComList)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(ComDataCollection));

            try
            {
                Crypto crypto = new Crypto();
                // Any exception from decrypting or deserializing, such as a missing file or bad
                // data, is caught below and turned into false.
                byte[] files = crypto.DecryptfromFile(FilePath);

                using (MemoryStream ms = new MemoryStream(files))
                {
                    ComList = (ComDataCollection)serializer.Deserialize(ms);
                }
            } catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// レーザ装置の通信設定の用語集への保存
        /// </summary>
        /// <param name="argComList">通信設定一覧</param>
        /// <returns>true：正常終了 false：異常終了</returns>
        public static bool SaveConnAcnt(ComDataCollection argComList)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(ComDataCollection));

            try
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    serializer.Serialize(ms, argComList);

                    Crypto ypto = new Crypto();
                    // The encrypted bytes go to the same path the readers decrypt from, replacing
                    // the stored list as a whole.
                    ypto.EncrypttoFile(ms.ToArray(), FilePath);
                }
            } catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 重複している接続設定用語名称が存在するか
        /// </summary>
        /// <param name="account"></param>
        /// <returns>true：存在する false：存在しない</returns>
        public static bool IsDuplicateConnAcnt(string account)
        {
            bool ret = false;
            ComDataCollection ComList = new ComDataCollection();

            if (DecryptoToConnAcnt(ref ComList) && ComList.Count > 0)
            {
                foreach (ComData com in ComList.Coms)
                {
                    // This is an ordinal, case-sensitive comparison, and account must be non-null
                    // because the call is not guarded.
                    if (account.Equals(com.ConnectionAccount))
                    {
                        ret = true;
                        break;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// CommboBoxアイテム作成
        /// </summary>
        /// <param name="items"></param>
        /// <param name="targetItem"></param>
        public static void CreateCboItems(System.Windows.Forms.ComboBox.ObjectCollection items, string targetItem)
        {
            ComDataCollection ComList = new ComDataCollection();
            if (DecryptoToConnAcnt(ref ComList) && ComList.Count > 0)
            {
                foreach (ComData com in ComList.Coms)
                {
                    // Any targetItem other than the two names leaves val empty, so a single empty
                    // string is added to the items.
                    string val = string.Empty;
                    if (targetItem.Equals("BaudRate"))
                    {
                        val = com.BaudRate;
                    }
                    else if (targetItem.Equals("CommPort"))
                    {
                        val = com.CommPort;
                    }

                    // Each value is added once, so three entries on the same port add that port
                    // one time, and values already in items are kept.
                    if (!items.Contains(val))
                    {
                        items.Add(val);
                    }
                }
            }
        }

        /// <summary>
        /// 組込み接続アカウントか判断
        /// </summary>
        /// <param name="acnt">アカウント</param>
        /// <returns></returns>
        public static bool IsDefaultConnectAccount(string acnt)
        {
            bool ret = false;
            try
            {
                // The name is compared against three localized message strings; a null acnt or a
                // failing lookup is swallowed and gives false.
                if (acnt.Equals(LanguageStrings.MSG(4)) || acnt.Equals(LanguageStrings.MSG(5)) || acnt.Equals(LanguageStrings.MSG(15)))
                {
                    ret = true;
                }
            }
            catch
            {
            }
            return ret;
        }
    }
}

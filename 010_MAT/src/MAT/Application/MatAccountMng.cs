/*
 * Reads and updates the MAT user accounts stored as an XML list in userdb\MatAccount.xml. Each
 * call reads the whole file again, so no state is cached between calls. The password change
 * rewrites the whole list.
 */
namespace MAT.Application {
    using System.Collections.Generic;
    using System.IO;
    using System.Xml.Serialization;
    using NORREVO;

    /// <summary>
    /// MATのユーザアカウント
    /// </summary>
    public class MatAccount {
        public string UserID = string.Empty;
        public string Password = string.Empty;
        public string UserClass = string.Empty;
        public int UserNo;
    }

    /// <summary>
    /// アカウントファイル (userdb\MatAccount.xml) の管理
    /// </summary>
    public class MatAccountMng {
        private readonly string accountFile = OPProperties.UserDBFullPath + @"\MatAccount.xml";

        /// <summary>
        /// 全アカウントを読む (ファイルがなければ空)
        /// </summary>
        public List<MatAccount> ReadMatUserFile() {
            try {
                // FileShare.Read lets other readers open the file at the same time. A missing
                // file, a read error or bad XML all end in the catch and give an empty list.
                using( FileStream fs = new FileStream( accountFile, FileMode.Open, FileAccess.Read, FileShare.Read ) ) {
                    return (List<MatAccount>)new XmlSerializer( typeof( List<MatAccount> ) ).Deserialize( fs );
                }
            }
            catch {
                return new List<MatAccount>();
            }
        }

        /// <summary>
        /// ユーザIDのアカウントを返す (なければ UserID が空のアカウント)
        /// </summary>
        public MatAccount GetMatUserInf( string user ) {
            // UserID is compared exactly, case included, and the first match wins if the file
            // holds duplicates.
            MatAccount account = ReadMatUserFile().Find( a => a.UserID == user );
            return account ?? new MatAccount();
        }

        /// <summary>
        /// ユーザのパスワードを変更して保存する
        /// </summary>
        public string ChangeMatUserInfo( string user, string password ) {
            List<MatAccount> list = ReadMatUserFile();
            MatAccount account = list.Find( a => a.UserID == user );
            // An unknown ID returns the string NOUSER without writing the file.
            if( account == null ) return "NOUSER";
            account.Password = password;
            // FileMode.Create truncates the file, so the list read above is written back whole
            // with just the one password changed.
            using( FileStream fs = new FileStream( accountFile, FileMode.Create ) ) {
                new XmlSerializer( typeof( List<MatAccount> ) ).Serialize( fs, list );
            }
            return "CANDIDATE";
        }
    }
}

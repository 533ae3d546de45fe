using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

using NORREVO;

namespace MatFtps
{
    /// <summary>
    /// One FTP account: name, password and home folder.
    /// </summary>
    public class FtpUser
    {
        public string user = "";
        public string pass = "";
        public string folder = "";
    }

    /// <summary>
    /// The FTP accounts, kept in database\FtpUser.xml.
    /// </summary>
    public static class FtpUserCtl
    {
        private static readonly string FileName = OPProperties.AppFullPath + @"\database\FtpUser.xml";

        public static List<FtpUser> FtpUserDataList = Load();

        private static List<FtpUser> Load()
        {
            try
            {
                using (StreamReader reader = new StreamReader(FileName))
                {
                    return (List<FtpUser>)new XmlSerializer(typeof(List<FtpUser>)).Deserialize(reader);
                }
            }
            catch (Exception ex)
            {
                LogDiagnosing.Log("Matftps.dll", "[LEVEL-Exception][FtpUserCtl]{0}", ex.ToString());
                return new List<FtpUser>();
            }
        }

        /// <summary>
        /// The account of an upper-case name; throws when there is none.
        /// </summary>
        public static FtpUser GetFtpUserInfo(string user)
        {
            FtpUser found = FtpUserDataList.Find(u => u.user.ToUpper() == user);
            if (found == null)
            {
                throw new ArgumentException(user);
            }
            return found;
        }

        /// <summary>
        /// Renames the account of user (any case) and sets its password and folder, then saves the
        /// file. False when there is no such account.
        /// </summary>
        public static bool ChangeFtpUserInfo(string user, string newuser, string pass, string folder)
        {
            FtpUser found = FtpUserDataList.Find(u => u.user.ToUpper() == user.ToUpper());
            if (found == null)
            {
                return false;
            }
            found.user = newuser;
            found.pass = pass;
            found.folder = folder;
            using (StreamWriter writer = new StreamWriter(FileName))
            {
                new XmlSerializer(typeof(List<FtpUser>)).Serialize(writer, FtpUserDataList);
            }
            return true;
        }

        /// <summary>
        /// The account with that name and password, or null.
        /// </summary>
        internal static FtpUser Logon(string user, string pass)
        {
            return FtpUserDataList.Find(u => u.user.ToUpper() == user.ToUpper() && u.pass == pass);
        }
    }
}

using System.IO;
using System.Xml.Serialization;
using MAT.Cygnus;

namespace NORREVO
{
    /// <summary>
    /// The connection accounts of userdb\pbxconnection.xml (encrypted with Common.Crypto), as the
    /// PBX module's account list keeps them.
    /// </summary>
    public static class CommonPBXAccount
    {
        /// <summary>Reads the account of that name; false when there is none or the file cannot be read.</summary>
        public static bool LoadAccount(string account, ref ComData com)
        {
            try
            {
                byte[] xml = new Common.Crypto().DecryptfromFile(OPProperties.UserDBFullPath + @"\pbxconnection.xml");
                using (MemoryStream ms = new MemoryStream(xml))
                {
                    ComData found = ((ComDataCollection)new XmlSerializer(typeof(ComDataCollection)).Deserialize(ms)).GetComData(account);
                    if (found == null)
                    {
                        return false;
                    }
                    com = found;
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }
    }
}

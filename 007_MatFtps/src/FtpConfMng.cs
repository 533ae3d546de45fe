/*
 * Reads the FTP server's address and command port from database\FtpConfig.xml under the program
 * folder, once, when FtpConfMng is first used.
 */
using System;
using System.IO;
using System.Xml.Serialization;

using NORREVO;

namespace MatFtps
{
    /// <summary>
    /// The server's address and command port.
    /// </summary>
    public class FtpConfig
    {
        public string FTPIPAddress = "";
        public int FTPCommandPort = 21;
    }

    /// <summary>
    /// Reads the server's settings from database\FtpConfig.xml.
    /// </summary>
    public static class FtpConfMng
    {
        /// <summary>
        /// The static initializer runs Load once per process. Any read or parse error is logged and
        /// yields the defaults, an empty address and port 21, so this field is not null after a
        /// failed load.
        /// </summary>
        public static FtpConfig FtpConfigData = Load();

        private static FtpConfig Load()
        {
            try
            {
                using (StreamReader reader = new StreamReader(OPProperties.AppFullPath + @"\database\FtpConfig.xml"))
                {
                    return (FtpConfig)new XmlSerializer(typeof(FtpConfig)).Deserialize(reader);
                }
            }
            catch (Exception ex)
            {
                LogDiagnosing.Log("Matftps.dll", "[LEVEL-Exception][FtpConfMng]{0}", ex.ToString());
                return new FtpConfig();
            }
        }
    }
}

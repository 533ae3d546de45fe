/*
 * Saves and restores a window's left, top, width and height as an encrypted settings file in the
 * user database folder. PCProConf holds the four values and is marked for XML serialization.
 * PCProConfMng builds the file path once, when it is constructed, and passes the object to
 * UserRemember for encrypted saving and loading.
 */
using System.Xml.Serialization;
using NORREVO;
using NORREVO.Common;
using System.Xml;
using System.IO;

namespace MAT.Application
{
    [XmlRoot("PCProConf")]
    public class PCProConf
    {
        [XmlElement("Point_Left")]
        public int Point_Left = 0;
        [XmlElement("Point_Top")]
        public int Point_Top = 0;
        [XmlElement("Size_Width")]
        public int Size_Width = 0;
        [XmlElement("Size_Height")]
        public int Size_Height = 0;
    }
     
    /// <summary>
    ///  設定データ管理クラス
    /// </summary>
    public class PCProConfMng
    {
        private string FileName;

        public PCProConfMng()
        {
            FileName = OPProperties.UserDBFullPath + "\\PCPro.conf";
        }

        /// <summary>
        /// 設定データファイルの保存
        /// </summary>
        /// <param name="_configdata"></param>
        public void SaveConf(PCProConf _configdata)
        {
            UserRemember<PCProConf> Remember = new UserRemember<PCProConf>(FileName);
            Remember.SaveCrypt(_configdata);
        }

        /// <summary>
        /// 設定データファイルの読み込み
        /// </summary>
        /// <param name="_configdata"></param>
        /// <returns></returns>
        public bool ReadConf(ref PCProConf _configdata)
        {
            bool Result = false;
            UserRemember<PCProConf> Remember = new UserRemember<PCProConf>(FileName);
            if (Remember.LoadCrypt(ref _configdata))
            {
                Result = true;
            }
            else
            {
                // When LoadCrypt fails, any existing file is deleted, so the next SaveConf writes
                // a new one instead of a file that cannot be read again.
                if (File.Exists(FileName))
                {
                    File.Delete(FileName);
                }
            }
            return Result;
        }
    }
}

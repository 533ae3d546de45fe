/*
 * Holds the two Chinese display-language flags and reads them from the encrypted PCProSetting.dat
 * in the user folder through SystemRemember's LoadCrypt, returning its success flag.
 */
namespace NORREVO.Common
{
    /// <summary>
    /// 表示言語の設定
    /// </summary>
    public class PCProSetting
    {
        public bool UsedSimplifiedChinese;
        public bool UsedTraditionalChinese;
    }

    /// <summary>
    /// 表示言語の設定ファイル (userdb\PCProSetting.dat) を読む
    /// </summary>
    public class PCProSettingMng
    {
        public bool ReadConf(ref PCProSetting setting)
        {
            return new SystemRemember<PCProSetting>(OPProperties.UserDBFullPath + @"\PCProSetting.dat").LoadCrypt(ref setting);
        }
    }
}

/*
 * Keeps one save-folder path in an encrypted Wizard.conf file under the user database path, with
 * WizardCCISConf as its XML-serialized shape and UserRemember doing the file work. When ReadConf
 * cannot load the file, it falls back to a default folder under the application path and writes
 * that default back.
 */
using NORREVO;
using NORREVO.Common;
using System.Windows.Forms;

using System.Xml.Serialization;

namespace MAT.Application
{
    #region Configuration

    [XmlRoot("WizardSaveFolder")]
    public class WizardCCISConf
    {
        [XmlElement("savefolder")]    //XMLのタグ
        public string savefolder = "";

        public WizardCCISConf()
        {
        }

    }
    public class WizardCCISConfMng
    {
        private string FileName;

        public WizardCCISConfMng()
        {
            // The path is fixed at construction, so SaveConf and ReadConf always use the same
            // file.
            FileName = NORREVO.OPProperties.UserDBFullPath + "\\Wizard.conf";
        }

        public void SaveConf(WizardCCISConf _configdata)
        {
            UserRemember<WizardCCISConf> userRemember = new UserRemember<WizardCCISConf>(FileName);
            userRemember.SaveCrypt(_configdata);
        }

        public bool ReadConf(ref WizardCCISConf _configdata)
        {
            bool isSuccess = false;
            UserRemember<WizardCCISConf> userRemember = new UserRemember<WizardCCISConf>(FileName);
            if (userRemember.LoadCrypt(ref _configdata))
            {
                isSuccess = true;
            }
            else
            {
                // If loading fails, the default becomes "pbxfiles" under the application path and
                // is saved, so the next read can load it. Both branches return true.
                _configdata.savefolder = NORREVO.OPProperties.AppFullPath + "\\pbxfiles";
                userRemember.SaveCrypt(_configdata);
                isSuccess = true;
            }

            return isSuccess;
        }

    }

    #endregion
}

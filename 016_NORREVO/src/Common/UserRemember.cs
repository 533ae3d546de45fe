/*
 * Forwards saves and loads of a T value to MAT.Tools under the current user number. The Crypt
 * variants add KEY and IV from NORREVO.Properties.Crypto. Save returns nothing, while the others
 * return MAT.Tools' bool.
 */
using NORREVO.Properties;

namespace NORREVO.Common
{
    public class UserRemember<T>
    {
        private string fileName;
        private string user;

        private UserRemember()
        {
            this.fileName = string.Empty;
            this.user = string.Empty;
        }

        public UserRemember(string fileName)
            : this()
        {
            this.fileName = fileName;
            // OPProperties.UserMngNumber is read once here, so an instance keeps the user it was
            // created with even if the property changes later.
            this.user = OPProperties.UserMngNumber;
        }

        public bool SaveCrypt(T data)
        {
            return MAT.Tools.SaveSetting<T>(fileName, this.user, data, NORREVO.Properties.Crypto.KEY, NORREVO.Properties.Crypto.IV);
        }

        public bool LoadCrypt(ref T data)
        {
            return MAT.Tools.LoadSetting<T>(fileName, this.user, ref data, NORREVO.Properties.Crypto.KEY, NORREVO.Properties.Crypto.IV);
        }

        public void Save(T data)
        {
            MAT.Tools.SaveSetting<T>(fileName, this.user, data);
        }

        public bool Load(ref T data)
        {
            return MAT.Tools.LoadSetting<T>(fileName, this.user, ref data);
        }
    }
}

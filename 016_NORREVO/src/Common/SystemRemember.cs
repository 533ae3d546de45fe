/*
 * Binds a file name to the fixed user "system" and forwards saves and loads of a T value to
 * MAT.Tools. The plain variants pass only the file name, user and data. The Crypt variants also
 * pass KEY and IV from NORREVO.Properties.Crypto. Save drops any result, while the other three
 * return MAT.Tools' bool.
 */
using NORREVO.Properties;

namespace NORREVO.Common
{
    public class SystemRemember<T>
    {
        private string fileName;
        private string user;

        private SystemRemember()
        {
            this.fileName = string.Empty;
            this.user = "system";
        }

        public SystemRemember(string fileName)
            : this()
        {
            this.fileName = fileName;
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

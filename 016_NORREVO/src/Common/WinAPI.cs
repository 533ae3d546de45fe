using System.Runtime.InteropServices;

namespace NORREVO.Common
{
    /// <summary>
    /// Windows API
    /// </summary>
    public static class WinAPI
    {
        [DllImport("USER32.dll", CharSet = CharSet.Auto)]
        public static extern int FindWindow(string lpClassName, string lpWindowName);
    }
}

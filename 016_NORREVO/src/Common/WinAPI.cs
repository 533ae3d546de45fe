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

        public const uint SWP_NOSIZE = 1;
        public const uint SWP_NOMOVE = 2;

        /// <summary>Places a form as the Win32 call does (MAT.Tools.SetWindowPos).</summary>
        public static bool SetWindowPos(System.IntPtr hWnd, int insertAfter, int x, int y, int cx, int cy, uint flags)
        {
            return MAT.Tools.SetWindowPos(hWnd, insertAfter, x, y, cx, cy, flags);
        }
    }
}

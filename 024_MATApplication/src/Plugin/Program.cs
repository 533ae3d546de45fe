/*
 * Starts the WinForms application and runs QuickSetupPlugin as its main form until that form
 * closes.
 */
using System;
using System.Windows.Forms;

namespace Plugin
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // This has to run before any window is created, or WinForms throws.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MAT.Application.QuickSetupPlugin());
        }
    }
}

/*
 * Starts the Windows Forms message loop with frmMain as the main form.
 */
using System;
using System.Windows.Forms;
using MAT.Application;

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
            // Both settings must be applied before the first form is created.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmMain());
        }
    }
}

/*
 * Starts the application: turns on visual styles, makes GDI text rendering the default for
 * controls, and runs the message loop with a new CallPickupPlugin.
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
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MAT.Application.CallPickupPlugin());
        }
    }
}

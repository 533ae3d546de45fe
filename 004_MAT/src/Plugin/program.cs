/*
 * Starts the Windows Forms message loop with visual styles on and a CommonSubWindow as its main
 * form.
 */
using System;
using System.Windows.Forms;

namespace Plugin
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメインエントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MAT.Application.CommonSubWindow());
        }
    }
}

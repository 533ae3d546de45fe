/*
 * Entry point that enables visual styles, makes GDI-based text rendering the default, and runs a
 * ScriptPlugin form as the main window.
 */
using System;
using System.Windows.Forms;

namespace Plugin
{
    static class Program
    {
        /// <summary>
        /// 해당 응용 프로그램의 주 진입점입니다.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MAT.Application.ScriptPlugin());
        }
    }
}

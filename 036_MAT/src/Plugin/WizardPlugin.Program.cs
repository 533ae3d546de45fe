/*
 * Runs WizardPlugin as a standalone Windows Forms application on an STA thread, with visual styles
 * enabled before the form is created.
 */
using System;
using System.Windows.Forms;

using MAT.Application ;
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
            Application.Run(new WizardPlugin());
        }
    
    }
}

using System;
using System.Windows.Forms;
using MAT.Application;

namespace Plugin
{
    static class Program
    {
        /// <summary>
        /// The System Data Converter's start: nothing in the program opens the converter, so it runs on its own.
        /// </summary>
        [STAThread]
        static void Main()
        {
            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
            System.Windows.Forms.Application.Run(new SystemDataConv());
        }
    }
}

using System;
using System.Windows.Forms;
using MAT.Application;

namespace Plugin
{
    static class Program
    {
        /// <summary>
        /// The System Data Converter's start: nothing in MATApp opens the converter, so it is a
        /// program of its own.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new SystemDataConv());
        }
    }
}

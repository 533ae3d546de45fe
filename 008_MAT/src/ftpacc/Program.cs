/*
 * Runs the ftpacc form as a standalone Windows Forms program, whose construction starts the server
 * and logs in.
 */
using System;
using System.Windows.Forms;

namespace ftpacc
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MAT.Application.ftpacc());
        }
    }
}

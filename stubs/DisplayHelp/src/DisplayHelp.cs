// Stand-in for the help viewer DisplayHelp.exe, which is not part of this program: the F1 key of a
// screen (NORREVO.Common.Help.DisplayHelp) starts it with the help file and the position in it.
// This stand-in only shows a window titled "Help" naming the file, whether it is there, and the
// position asked for. Start: DisplayHelp.exe "file" "position".
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace DisplayHelp
{
    internal static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            string file = args.Length > 0 ? args[0] : "";
            string position = args.Length > 1 ? args[1] : "";
            Form form = new Form { Text = "Help", ClientSize = new Size(520, 90) };
            form.Controls.Add(new Label
            {
                Dock = DockStyle.Fill,
                Padding = new Padding(8),
                Text = string.Format("{0}{1}\r\nPosition: {2}", file, File.Exists(file) ? "" : " (not found)", position),
            });
            Application.Run(form);
        }
    }
}

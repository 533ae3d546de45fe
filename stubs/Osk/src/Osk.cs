// Stand-in for the system's on-screen keyboard osk.exe (a Windows program, not part of this one):
// the toolbar's keyboard button has the menu module (matmenu.dll) start it. This stand-in only
// shows a window titled "On-Screen Keyboard" that names itself.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Osk
{
    internal static class Program
    {
        [STAThread]
        static void Main()
        {
            Form form = new Form { Text = "On-Screen Keyboard", ClientSize = new Size(360, 60) };
            form.Controls.Add(new Label { Dock = DockStyle.Fill, Padding = new Padding(8), Text = "Stand-in for the on-screen keyboard (osk.exe)" });
            Application.Run(form);
        }
    }
}

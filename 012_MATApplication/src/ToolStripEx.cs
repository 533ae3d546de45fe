using System.ComponentModel;
using System.Windows.Forms;

namespace MAT.Application
{
    /// <summary>
    /// The toolbar strip. It raises DoubleClick on the bar itself (Form1 opens the customise
    /// dialog from it).
    /// </summary>
    public class ToolStripEx : ToolStrip
    {
        public ToolStripEx(IContainer container)
        {
            container.Add(this);
            SetStyle(ControlStyles.StandardClick | ControlStyles.StandardDoubleClick, true);
        }
    }
}

using System.Windows.Forms;
using MATCL.Core;

namespace MAT.Application
{
    /// <summary>
    /// Internal by default; a Control subclass satisfies it through its own TabStop property.
    /// </summary>
    interface ISupportTabStop
    {
        bool TabStop { get; set; }
    }
}

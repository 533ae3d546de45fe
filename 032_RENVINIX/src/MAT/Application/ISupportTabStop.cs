/*
 * Declares a contract for types that expose a readable and writable TabStop flag.
 */
using System.Windows.Forms;

namespace MAT.Application
{
    interface ISupportTabStop
    {
        bool TabStop { get; set; }
    }
}

using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Security.Cryptography;

namespace MAT.CustomControl
{
}

/*
 * Pairs a keyword string with a destination string.
 */
using System.Windows.Forms;
using MAT.Application.Properties;

namespace MAT.Application
{
    public class NodeInfo
    {
        public string keyword;
        public string destination;

        public NodeInfo()
        {
            // Both start empty rather than null.
            keyword = destination = string.Empty;
        }
    }
}

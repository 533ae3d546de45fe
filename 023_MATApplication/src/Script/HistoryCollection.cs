/*
 * Holds process-wide static state: a processing flag, a ScriptPlugin reference and one shared
 * History instance, created when the class is first used.
 */
using System.Windows.Forms;
using MAT.Application.Script;

namespace MAT.Application.Script
{
    public static class HistoryCollection
    {
        public static bool Processing = false;
        public static ScriptPlugin main = null;
        public static History item = new History();
    }

}

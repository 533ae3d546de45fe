/*
 * Declares delegate signatures and an integer-backed event enum for the QuickSetupPlugin form:
 * four handler types that take a LISTREQUEST, one bool setter, and one that takes two strings and
 * returns a DialogResult.
 */
using MAT.Interface;
using MAT.Cygnus;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Xml.Schema;

using System.IO.Compression;


namespace MAT.Application
{
    public partial class QuickSetupPlugin : MAT.CustomControl.MATPluginForm, IPlugin, IMATPluginBase, IParentEvent
    {
        public delegate void COM00_Delegate(LISTREQUEST args);
        public delegate void COMEC6_Delegate(LISTREQUEST args);
        public delegate void QS_Delegate(LISTREQUEST args);
        public delegate void WAIT_Delegate(LISTREQUEST args);
        /// <summary>
        /// Every member has an explicit value, and the four values are consecutive integers.
        /// </summary>
        public enum ToPluginEvent : int
        {
            SIMPLESETUP = 134217732,
            CARDSTATUS = 134217733,
            MOC = 134217734,
            TRACE = 134217735,
        }
        // Delegate関数演算子定義
        public delegate void Button_set(bool mode);
        public delegate DialogResult Messg_Delegate(string messg,string set_data);
    }
}

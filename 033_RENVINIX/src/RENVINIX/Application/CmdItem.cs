/*
 * Holds four string values, SD, ED, MEMO and FileName, as a plain record read and written through
 * properties. Every constructor chains through the parameterless one, which calls Clear, so no
 * field starts out null.
 */
using System.Windows.Forms;

namespace MAT.Application
{
    class CmdItem
    {
        private string _sd;
        private string _ed;
        private string _memo;
        private string _fname;

        public CmdItem()
        {
            this.Clear();
        }

        /// <summary>
        /// Only SD is set here; ED, MEMO and FileName stay as the empty strings Clear gave them.
        /// </summary>
        public CmdItem(string sd)
            : this()
        {
            _sd = sd;
        }

        public CmdItem(string sd, string ed, string memo, string fname)
            : this()
        {
            _sd = sd;
            _ed = ed;
            _memo = memo;
            _fname = fname;
        }

        /// <summary>
        /// The setters store whatever they are given, including null, so empty fields are
        /// guaranteed only right after this call.
        /// </summary>
        public void Clear()
        {
            _sd = string.Empty;
            _ed = string.Empty;
            _memo = string.Empty;
            _fname = string.Empty;
        }


        public string SD
        {
            set { _sd = value; }
            get { return _sd; }
        }

        public string ED
        {
            set { _ed = value; }
            get { return _ed; }
        }

        public string MEMO
        {
            set { _memo = value; }
            get { return _memo; }
        }

        public string FileName
        {
            set { _fname = value; }
            get { return _fname; }
        }
    }
}

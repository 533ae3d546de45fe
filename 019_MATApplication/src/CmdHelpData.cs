/*
 * Holds five strings as a plain data object, with no logic of its own. Each property reads and
 * writes its own private field with no checks, so null, empty or any other text is kept exactly as
 * given and nothing is derived from it.
 */
namespace MAT.Application
{
    /// <summary>
    /// Mutable reference type, so every holder of the same instance sees changes made through any
    /// of the setters.
    /// </summary>
    public class CmdHelpData
    {
        private string cmd;
        private string fd;
        private string sd;
        private string ed;
        private string msg;

        public string Cmd
        {
            get
            {
                return this.cmd;
            }
            set
            {
                this.cmd = value;
            }
        }

        public string Fd
        {
            get
            {
                return this.fd;
            }
            set
            {
                this.fd = value;
            }
        }

        public string Sd
        {
            get
            {
                return this.sd;
            }
            set
            {
                this.sd = value;
            }
        }

        public string Ed
        {
            get
            {
                return this.ed;
            }
            set
            {
                this.ed = value;
            }
        }

        public string Msg
        {
            get
            {
                return this.msg;
            }
            set
            {
                this.msg = value;
            }
        }
    }
}

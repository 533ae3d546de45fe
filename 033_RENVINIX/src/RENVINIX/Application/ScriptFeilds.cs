/*
 * Four strings named CMD, FD, SD and ED, each starting as an empty string rather than null, with
 * no behavior beyond these properties.
 */
namespace MAT.Application
{
	class ScriptFeilds
	{
		#region cmd
		private string _cmd = "";

		public string CMD
		{
			get { return _cmd; }
			set { _cmd = value; }
		}
		#endregion

		#region fd
		private string _fd = "";

		public string FD
		{
			get { return _fd; }
			set { _fd = value; }
		}
		#endregion

		#region sd
		private string _sd = "";

		public string SD
		{
			get { return _sd; }
			set { _sd = value; }
		}
		#endregion

		#region ed
		private string _ed = "";

		public string ED
		{
			get { return _ed; }
			set { _ed = value; }
		}
		#endregion
	}
}

using MAT.Events;

namespace MAT.Application
{
	/// <summary>
	/// The navi's names for the host's messages (MATBase routes them by their bits).
	/// </summary>
	internal static class UApi
	{
		/// <summary>Open a plugin as a tab, In={dll, true}</summary>
		public const int M_NXT = (int)Base.LoadChildForm;
		/// <summary>String command to a plugin, In={dll, command, ...}</summary>
		public const int MSG_PC_COMMAND = (int)Plugin.EXECUTE;
		/// <summary>Mark a field of the open system data screen, In={dll, CtlKey, Pos}</summary>
		public const int MSG_PC_SYSDATA_START = (int)Plugin.FINDID;
		/// <summary>Request to the PBX module, In={PAM code, ...}</summary>
		public const int POST_PN = (int)PBX.CALLPAM;
		/// <summary>Status bar text, In={text}</summary>
		public const int M_STB_V2 = (int)Status.SET_TEXT;
		/// <summary>Notices the host takes without action (after a tree click, after a file error)</summary>
		public const int M_RSIZE = (int)Base.BASE;
		public const int M_ERR = (int)Base.BASE;
	}
}

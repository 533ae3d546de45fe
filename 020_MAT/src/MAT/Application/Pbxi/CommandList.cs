using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using MAT.Cygnus;

namespace MAT.Application.Pbxi
{
	/// <summary>
	/// The groups of one command file in file order (the key is the group's number), run one
	/// after another by Next.
	/// </summary>
	internal class CommandList : IEnumerable<CommandItem>
	{
		private int next;

		public Dictionary<int, CommandItem> Items { get; } = new Dictionary<int, CommandItem>();

		public bool isNext
		{
			get { return next < Items.Count; }
		}

		public CommandItem Next()
		{
			return Items[next++];
		}

		public IEnumerator<CommandItem> GetEnumerator()
		{
			for (int i = 0; i < Items.Count; i++)
			{
				yield return Items[i];
			}
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	/// <summary>
	/// One group: the account it connects to (string.Empty: none), its rows and whether it
	/// disconnects at its end.
	/// </summary>
	internal class CommandItem
	{
		public string ConnectAccount { get; set; } = string.Empty;
		public CommandResult ConnectDet { get; } = new CommandResult();
		public CommandResult DisConnectDet { get; } = new CommandResult();
		public bool DisConnect { get; set; }
		/// <summary>The group's state: its rows are sent only while it is OK (a group without CONNECT is)</summary>
		public int Error { get; set; } = (int)ErrCD.pmOK;
		public LISTREQUEST Items { get; set; } = new LISTREQUEST();
	}

	/// <summary>When a connect or disconnect ran and its result (-2: it did not run).</summary>
	internal class CommandResult
	{
		public string Date { get; set; } = string.Empty;
		public int Result { get; set; } = -2;
	}

	/// <summary>The messages Pbxi.exe posts to its own PAM client.</summary>
	internal static class INTERFACE_MESSAGE
	{
		public const int EI_CONNECT = (int)MAT.Events.PBX.COMI_END;
	}

	/// <summary>Pbxi.exe's log: Pbxi.log in the program folder.</summary>
	internal static class AppLog
	{
		public static void Log(string text)
		{
			try
			{
				File.AppendAllText(Path.Combine(NORREVO.OPProperties.AppFullPath, "Pbxi.log"), string.Format("[{0:yyyy/MM/dd HH:mm:ss}] {1}\r\n", DateTime.Now, text));
			}
			catch
			{
			}
		}
	}
}

using System;
using System.Threading;
using MAT.Interface;
using MAT.Remote;

namespace MAT.Application
{
	/// <summary>
	/// The broker: the IPC remoting server "PAM" (018 RemotingServer) that the PBX modules link to.
	/// </summary>
	public class PAM
	{
		public const string LOADKEY = "MAT.Application.PAM";
		public const string SERVERNAME = "PAM";

		/// <summary>
		/// A PAM that no client links to within this time ends as well (e.g. a second copy
		/// started while one runs).
		/// </summary>
		private const int FIRSTCLIENT_WAIT = 30000;

		private readonly RemotingServer server;
		private readonly ManualResetEvent allGone = new ManualResetEvent(false);

		public PAM()
		{
			server = new RemotingServer(SERVERNAME, new OnLocalCallBack(ProcMessage), new OnConnectionEvent(OnConnectClient), new OnConnectionEvent(OnDisconnectClient));
			server.RegistoryServerStart(SERVERNAME, new OnLocalCallBack(ProcMessage));
		}

		/// <summary>
		/// Blocks until the last client has gone, then closes the server.
		/// </summary>
		public void WaitForEnd()
		{
			if (!allGone.WaitOne(FIRSTCLIENT_WAIT, false) && server.Connections == 0)
			{
				allGone.Set();
			}
			allGone.WaitOne();
			server.Disconnect();
		}

		private void OnConnectClient(string clientId)
		{
		}

		private void OnDisconnectClient(string clientId)
		{
			if (server.Connections == 0)
			{
				allGone.Set();
			}
		}

		/// <summary>
		/// A message posted by a client (In[0] = MAT.Cygnus.PAM code); clientId is its remoting id.
		/// </summary>
		private CArgs ProcMessage(CArgs args, string clientId)
		{
			return args;
		}
	}
}

using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using MAT.Cygnus;
using MAT.Interface;
using MAT.Remote;
using Code = MAT.Cygnus.PAM;

namespace MAT.Application
{
	/// <summary>
	/// The broker: the IPC remoting server "PAM" (018 RemotingServer) that the PBX modules link to.
	/// It starts one line worker PIM.exe per connection account and relays between the clients and
	/// it; PIM posts results and busy texts straight to the client whose id a request carries.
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
		/// <summary>How long a new PIM.exe may take to start and link to this server.</summary>
		private const int PIMSTART_WAIT = 20000;

		private readonly RemotingServer server;
		private readonly ManualResetEvent allGone = new ManualResetEvent(false);
		/// <summary>Line workers by remoting id ("PIM" + key) and the account each one serves.</summary>
		private readonly Dictionary<string, string> pims = new Dictionary<string, string>();
		/// <summary>Clients by remoting id and the account each one is connected to.</summary>
		private readonly Dictionary<string, string> clients = new Dictionary<string, string>();
		private int lastKey;
		/// <summary>The PAM log (LOGVISIBLE): PIM writes its transaction and MAT logs.</summary>
		private bool logs;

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

		/// <summary>
		/// A PIM that ended takes its account's clients with it; a client that unlinked while
		/// connected is logged out of its PIM (the PIM ends after its last client).
		/// </summary>
		private void OnDisconnectClient(string clientId)
		{
			string pim = null;
			lock (pims)
			{
				string account;
				if (pims.TryGetValue(clientId, out account))
				{
					pims.Remove(clientId);
					foreach (string id in new List<string>(clients.Keys))
					{
						if (clients[id] == account) clients.Remove(id);
					}
				}
				else
				{
					pim = PimOf(clientId);
					clients.Remove(clientId);
				}
			}
			if (pim != null)
			{
				Post(pim, Code.PAMLOGOUT, clientId);
			}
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
			try
			{
				bool fromPim;
				lock (pims)
				{
					fromPim = pims.ContainsKey(clientId);
				}
				if (fromPim)
				{
					FromPim(args, clientId);
				}
				else
				{
					FromClient(args, clientId);
				}
			}
			catch (Exception)
			{
				// A message that cannot be relayed is dropped; the client's wait ends by its own means.
			}
			return args;
		}

		private void FromClient(CArgs args, string clientId)
		{
			Code code = (Code)(int)args.In[0];
			string pim = PimOf(clientId);
			switch (code)
			{
				case Code.CONNECT_PBX:
					ComData com = (ComData)args.In[1];
					com.PBXPassword = (args.In.Count > 2 && args.In[2] != null) ? args.In[2].ToString() : "";
					Connect(clientId, com);
					break;
				case Code.CONNECT:
					// A LISTREQUEST or SLVREQUEST: PIM knows its client by LoginID.
					IReqIdenti request = (IReqIdenti)args.In[1];
					request.LoginID = clientId;
					if (pim == null || !Post(pim, Code.PAMSENDREQUEST, request))
					{
						request.ErrCode = (int)Code.NOCONNECTED | (int)ErrCD.IFNOTCONNECTED;
						Reply(clientId, Code.CONNECT_OK, request);
					}
					break;
				case Code.OPERATION:
					PIMREQUEST pimRequest = (PIMREQUEST)args.In[1];
					pimRequest.LoginID = clientId;
					if (pim == null || !Post(pim, Code.PAMMATREQUEST, pimRequest))
					{
						Reply(clientId, Code.RETURN, pimRequest, (int)Code.NOCONNECTED | (int)ErrCD.IFNOTCONNECTED);
					}
					break;
				case Code.DISCONNECT:
					lock (pims)
					{
						clients.Remove(clientId);
					}
					// PIM answers the client with DISCONNECTED after the logout.
					if (pim == null || !Post(pim, Code.PAMLOGOUT, clientId))
					{
						Reply(clientId, Code.DISCONNECTED);
					}
					break;
				case Code.GETPBXINFO:
					// CONNECT | DISCONNECT | WAIT: the accounts that have an open line.
					lock (pims)
					{
						Reply(clientId, code, new ArrayList(pims.Values));
					}
					break;
				case Code.TRACEVISIBLE:
				case Code.REQUEST_CANCEL:
				case Code.CANCELREQUEST:
				case Code.OPTIONUPDATE:
					// The same codes in PIM: trace window, cancel, settings changed.
					if (pim != null)
					{
						Post(pim, args);
					}
					break;
				case Code.LOGVISIBLE:
					// The PAM log for every line worker, and for one started later (its start argument).
					logs = (bool)args.In[1];
					List<string> ids;
					lock (pims)
					{
						ids = new List<string>(pims.Keys);
					}
					foreach (string id in ids)
					{
						Post(id, Code.PAMTRANSACTIONLOG, logs, logs);
					}
					break;
			}
		}

		private void FromPim(CArgs args, string pimId)
		{
			switch ((Code)(int)args.In[0])
			{
				case Code.PAMCONNECT:
					string clientId = args.In[1].ToString();
					int result = (int)args.Out[0];
					if (result == (int)ErrCD.pmOK)
					{
						// PIM answers the client itself: Out={CONNECT_PBX, 0x1000, PBX information}.
						Post(pimId, Code.PAMMEMORYSIZE, clientId);
						return;
					}
					if (result != (int)ErrCD.pmPASS_UNMACH && result != (int)ErrCD.pmPASS_LOCK)
					{
						lock (pims)
						{
							clients.Remove(clientId);
						}
					}
					Reply(clientId, Code.CONNECT_PBX, result);
					break;
				case Code.PAMCLOSEDLINE:
					// The line was given up; PIM tells and logs out each of its clients.
					lock (pims)
					{
						clients.Remove(args.In[1].ToString());
					}
					break;
			}
		}

		/// <summary>
		/// Opens the account's line in a new PIM.exe, or logs the client in to the PIM that has it
		/// open already. The result comes back from PIM as PAMCONNECT.
		/// </summary>
		private void Connect(string clientId, ComData com)
		{
			string pim = null;
			bool open = false;
			lock (pims)
			{
				foreach (KeyValuePair<string, string> p in pims)
				{
					if (p.Value == com.ConnectionAccount) pim = p.Key;
				}
				if (pim == null)
				{
					lastKey++;
					pim = "PIM" + lastKey;
					pims.Add(pim, com.ConnectionAccount);
					open = true;
				}
				clients[clientId] = com.ConnectionAccount;
			}
			if (open)
			{
				try
				{
					// key%transactionLog%MATLog
					Process.Start(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PIM.exe"), string.Format("{0}%{1}%{1}", lastKey, logs)).Dispose();
				}
				catch (Exception)
				{
					// The post below then fails and the client gets CONNECT_FAILED.
				}
			}
			CArgs args = new CArgs();
			args.SetInArguments(Code.PAMCONNECT, clientId, com, open, IntPtr.Zero);
			// A new PIM links to this server and opens its own port a moment after it starts.
			Stopwatch wait = Stopwatch.StartNew();
			while (!server.ProcClientRemotingMessage(args, pim))
			{
				if (wait.ElapsedMilliseconds > PIMSTART_WAIT)
				{
					lock (pims)
					{
						clients.Remove(clientId);
						if (open) pims.Remove(pim);
					}
					Reply(clientId, Code.CONNECT_PBX, (int)ErrCD.CONNECT_FAILED);
					return;
				}
				Thread.Sleep(200);
			}
		}

		private string PimOf(string clientId)
		{
			lock (pims)
			{
				string account;
				if (clients.TryGetValue(clientId, out account))
				{
					foreach (KeyValuePair<string, string> p in pims)
					{
						if (p.Value == account) return p.Key;
					}
				}
				return null;
			}
		}

		private bool Post(string pimId, Code code, params object[] values)
		{
			CArgs args = new CArgs();
			args.In.Add(code);
			args.In.AddRange(values);
			return Post(pimId, args);
		}

		private bool Post(string pimId, CArgs args)
		{
			return server.ProcClientRemotingMessage(args, pimId);
		}

		/// <summary>An answer to a client: Out = {code, values...}.</summary>
		private void Reply(string clientId, Code code, params object[] values)
		{
			CArgs args = new CArgs();
			args.Out.Add(code);
			args.Out.AddRange(values);
			server.ProcClientRemotingMessage(args, clientId);
		}
	}
}

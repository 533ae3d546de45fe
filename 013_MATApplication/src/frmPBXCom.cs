/*
 * Relays requests from the host application to a separate PAM process over remoting and routes
 * PAM's replies back to the plug-in that asked. ProcMessage dispatches host messages. CALLPAM
 * requests go to SendToPAM, which stores the caller's callback id and posts the request through
 * RemtClt. RecvFromPAM receives PAM replies through the callback registered in LinkServer, looks
 * up and removes that id, and answers through CallBackMessage. When a post fails, SendToPAM builds
 * a not-connected reply and feeds it to RecvFromPAM itself, so callers are still answered.
 * ConnectServer must have linked RemtClt before any request can reach PAM.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using NORREVO;
using MAT.Interface;
using MAT.Events;
using System.Diagnostics;
using System.Threading;
using MAT.Remote;
using MAT.Cygnus;
using PAM = MAT.Cygnus.PAM;

namespace MAT.Application
{
	// PBX/Program.cs declares a namespace PBX; inside this one the name means the message enum.
	using PBX = MAT.Events.PBX;

	public partial class frmPBXCom : MAT.CustomControl.MATPluginForm, IPBX, IMATPluginBase
	{
		#region Remoting

		/// <summary>
		/// Static, so every instance of this form shares one link. It stays null until LinkServer
		/// succeeds and is set back to null when a linkup is refused.
		/// </summary>
		private static RemotingClient RemtClt = null;
		/// <summary>
		/// ConnectServer prefixes this with "/" to name the mutex it waits on after starting
		/// PAM.exe.
		/// </summary>
		private static string LOADKEY = "MAT.Application.PAM";

		#endregion

		#region WinFormの基本処理


		/// <summary>
		/// コンストラクタ
		/// </summary>
		public frmPBXCom()
		{
			InitializeComponent();
			InitializeStatus = true;
		}

		private void button1_Click(object sender, EventArgs e)
		{
		}

		private void button2_Click(object sender, EventArgs e)
		{
		}

		private void button3_Click(object sender, EventArgs e)
		{
		}

		#endregion

		#region "public byte 変数" ---

		/// <summary>
		/// SetStsbarInfo maps each area to a Status message, and both Status and any unlisted value
		/// go to SET_TEXT.
		/// </summary>
		public enum StsBarArea
		{
			Status = 0,
			Matuser,
			ConnAccount,

			PBXver,
			BIOSver,
		}

		/// <summary>
		/// Maps the request id of a PAM.CONNECT request to the caller's callback id. Every access
		/// in this file locks the dictionary itself. A second request with the same id replaces the
		/// first entry, so only the later caller gets the reply.
		/// </summary>
		private Dictionary<string, string> sendReqCallbackID = new Dictionary<string, string>();
		/// <summary>
		/// Does the same for PAM.OPERATION, keyed by PIMREQUEST.RequestID. Requests that are not a
		/// PIMREQUEST all share the empty-string key.
		/// </summary>
		private Dictionary<string, string> pimReqCallbackID = new Dictionary<string, string>();
		/// <summary>
		/// Holds the one dialog FrmRequest may have open. While it is set, every dialog keyword
		/// returns -1, and only KillLoginFrmObject clears it.
		/// </summary>
		private object oLoginfrm = null;
		private ProgressDialog fBusy = new ProgressDialog();
		/// <summary>
		/// These three are single slots rather than maps. A second request of the same kind posted
		/// before the reply overwrites the first caller's id.
		/// </summary>
		private string connectCallbackID = null;
		private string getPBXInfoCallbackID = null;
		private string getInfoCallbackID = null;
		/// <summary>
		/// Set on every kind of line-down notice handled in RecvFromPAM.
		/// </summary>
		public AutoResetEvent CloseSignal = new AutoResetEvent(false);
		/// <summary>
		/// waitClosableStatus polls watchingEnd and then returns pcproCloseEnable. The "disconnect"
		/// request resets pcproCloseEnable to false before showing its dialog.
		/// </summary>
		public bool pcproCloseEnable = false;
		public bool watchingEnd = false;
		#endregion

		#region "回線制御" ------------------------------------------------------------------

		/// <summary>
		/// 回線連絡要求を出す。
		/// </summary>
		public void ConnectToPBX(CallBack cback, ComData argComData, string argPassword)
		{
			CArgs arg = new CArgs();

			arg.SetInArguments(PAM.CONNECT_PBX, argComData, argPassword);
			// The reply returns through RecvFromPAM's CONNECT_PBX case, which hands it to the
			// callback registered with this post.
			this.PostMessage((int)PBX.CALLPAM, arg, cback);
			DisplayTransaction("ConnectToPBX()", "Send : [PAM.CONNECT]");
		}

		public void SendMessageConnectPBX()
		{
			CArgs arg = new CArgs();

			base.SendMessage((int)PCPro.ConnectPBX, ref arg);
		}

		/// <summary>
		/// システムに切断要求を出す。
		/// </summary>
		public bool DisConnect()
		{
			CArgs arg = new CArgs();

			// Returns true unconditionally, because posting only queues the request and says
			// nothing about whether PAM received it.
			arg.SetInArguments(PAM.DISCONNECT);
			this.PostMessage((int)PBX.CALLPAM, arg, null);
			DisplayTransaction("DisConnect()", string.Format("Send : [PAM.DISCONNECT]"));

			return true;
		}


		public void GetResponseFromPBX(CallBack cback, PAM msg)
		{
			CArgs arg = new CArgs();

			arg.SetInArguments(msg);
			this.PostMessage((int)PBX.CALLPAM, arg, cback);
		}


		public void GetResponseFromPBX(CallBack cback, CArgs args)
		{
			this.PostMessage((int)PBX.CALLPAM, args, cback);
		}

		#endregion
		#region 各Processブロック ------------------------------------------------------

		/// <summary>
		/// MATからのメッセージ情報を受け取る
		/// </summary>
		public void ProcMessage(PBX message, ref CArgs args)
		{
			// Messages not listed here are ignored and leave args untouched.
			switch ((int)message)
			{
				case (int)PBX.FRMREQUEST:
					FrmRequest(this, ref args);
					break;
				case (int)PBX.CALLPAM:
					SendToPAM(ref args);
					break;
				case (int)PBX.CONNECTSERVER:
					ConnectServer(ref args);
					break;
				case (int)PBX.DISCONNECTSERVER:
					DisconnectServer();
					break;
				case  (int)PBX.GETCID:
					args.SetOutArguments(NORREVO.OPProperties.ConnectAccount);
					break;
				case (int)PBX.GETCONNACNTLIST:
					GetConnAcntList(ref args);
					break;
				default:
					break;
			}
		}

		#endregion

		#region "WinFormへの要求処理" --------------------------------------------

		/// <summary>
		/// Programからのfrmリクエスト処理
		/// </summary>
		public long FrmRequest(object argClient, ref CArgs args)
		{
			// Yields null for a non-string argument, and the switch sends null to the default
			// case, which returns -2.
			String strType = args.In[0] as String;

			switch (strType)
			{
				case "connect":
					if (this.oLoginfrm == null)
					{
						this.oLoginfrm = new frmConnect();
						frmConnect form = (frmConnect)oLoginfrm;
						form.Registered(this, frmConnect.TypeOfConnect.MANUAL_CONNECT);
						// ShowDialog blocks until the dialog closes. Clearing the local variable
						// afterwards does not clear oLoginfrm, so the next request is refused
						// until KillLoginFrmObject runs.
						form.ShowDialog();
						form = null;
					}
					else
					{
						return -1;
					}
					break;
				case "autoconnect":
					if (this.oLoginfrm == null)
					{
						this.oLoginfrm = new frmConnect();
						frmConnect form = (frmConnect)oLoginfrm;
						// "autoconnect" registers the same MANUAL_CONNECT type as "connect".
						form.Registered(this, frmConnect.TypeOfConnect.MANUAL_CONNECT);
						form.ShowDialog();
						form = null;
					}
					else
					{
						return -1;
					}
					break;
				case "disconnect":
					if (this.oLoginfrm == null)
					{
						//２回目以降は動作できないようにする。
						this.oLoginfrm = new frmConnect();
						frmConnect form = (frmConnect)oLoginfrm;
						form.Registered(this, frmConnect.TypeOfConnect.DISCONNECT);
						pcproCloseEnable = false;
						form.ShowDialog();
						AsyncDelegate ad = waitClosableStatus;
						// Calling EndInvoke straight after BeginInvoke blocks this thread until
						// waitClosableStatus returns, so the out argument carries pcproCloseEnable
						// as it stood once watchingEnd became true.
						IAsyncResult ir = ad.BeginInvoke(null, null);
						if (ad.EndInvoke(ir))
						{
							args.SetOutArguments(true);
						}
						else
						{
							args.SetOutArguments(false);
						}
						form = null;
					}
					else
					{
						return -1;
					}
					break;
				case "config":
					if (this.oLoginfrm == null)
					{
						this.oLoginfrm = new frmConfig();
						frmConfig form1 = (frmConfig)oLoginfrm;
						// Registers argClient rather than this; when the call comes from
						// ProcMessage, the two are the same object.
						form1.Registered(argClient);
						form1.ShowDialog();
						form1 = null;
					}
					else
					{
						return -1;
					}
					break;
				case "setting":
					if (this.oLoginfrm == null)
					{
						this.oLoginfrm = new frmConnectSettings();
						frmConnectSettings form2 = (frmConnectSettings)oLoginfrm;
						form2.Registered(this);
						form2.ShowDialog();
						form2 = null;
					}
					else
					{
						return -1;
					}
					break;
				default:
					// 不明なキーワード
					return -2;
			}
			return 0;
		}

		private bool waitClosableStatus()
		{
			// Checks watchingEnd every 800 ms with no timeout.
			while (!watchingEnd)
			{
				Thread.Sleep(800);
			}
			return pcproCloseEnable;
		}


		/// <summary>
		/// DialogのインスタンスをNULLにしたいとき使用
		/// </summary>
		public void KillLoginFrmObject()
		{
			this.oLoginfrm = null;
		}

		/// <summary>
		/// The signature matches waitClosableStatus so that method can be run through BeginInvoke
		/// and EndInvoke.
		/// </summary>
		private delegate bool AsyncDelegate();

		#endregion

		/// <summary>
		/// PAMにメッセージを送る
		/// </summary>
		private void SendToPAM(ref CArgs args)
		{
			String reqID = String.Empty;

			// In[0] must hold the PAM message code as an int, and In[1], where present, holds the
			// request object.
			switch ((int)args.In[0])
			{
				case (int)PAM.CONNECT:
					lock (sendReqCallbackID)
					{
						// GetReqId returns an empty string when In[1] is not an IReqIdenti.
						string id = GetReqId(args.In[1]);
						sendReqCallbackID[id] = args.CallBackId;
						reqID = id;
					}
					// Stamps the current connection account onto the outgoing request.
					SetConnAcnt(args.In[1]);
					break;
				case (int)PAM.OPERATION:

					string stdkey = string.Empty;
					PIMREQUEST pimreq = args.In[1] as PIMREQUEST;
					if (pimreq != null)
					{
						stdkey = pimreq.RequestID;
					}
					lock (pimReqCallbackID)
					{
						pimReqCallbackID[stdkey] = args.CallBackId;
						reqID = stdkey;
					}
					break;
				case (int)PAM.CONNECT_PBX:
					this.connectCallbackID = args.CallBackId;
					break;
				case (int)PAM.GETPBXINFO:
					this.getPBXInfoCallbackID = args.CallBackId;
					break;
				case (int)PAM.GETINFO:
					this.getInfoCallbackID = args.CallBackId;
					break;
				default:
					break;
			}

			// Runs only when a link exists and the post returns false. For example, a failed
			// PAM.CONNECT sets ErrCode on the request and builds the reply [CONNECT_OK, request].
			// RecvFromPAM then finds the same request id, removes its entry and hands the request,
			// carrying that ErrCode, to the caller's callback.
			if (RemtClt != null && !RemtClt.PostRemoteMessage(args))
			{
				DisplayTransaction("SendToPAM()", String.Format("Send NG : {0:x} ReqID={1}", (int)args.In[0], reqID));

				CArgs tmpArgs = new CArgs();
				// The fake reply reuses the original In list, so RecvFromPAM sees the same request
				// objects.
				tmpArgs.In = args.In;
				if ((int)args.In[0] == (int)PAM.CONNECT)
				{
					((IReqIdenti)args.In[1]).ErrCode = (int)PAM.NOCONNECTED | (int)ErrCD.IFNOTCONNECTED;
					tmpArgs.SetOutArguments((int)PAM.CONNECT_OK, args.In[1]);
				}
				else if ((int)args.In[0] == (int)PAM.OPERATION)
				{
					if (args.In[1] is PIMREQUEST)
					{
						tmpArgs.SetOutArguments((int)PAM.RETURN, args.In[1], (int)PAM.NOCONNECTED | (int)ErrCD.IFNOTCONNECTED);
					}
					else
					{
						tmpArgs.SetOutArguments((int)PAM.RETURN, (ErrCD)((int)PAM.NOCONNECTED | (int)ErrCD.IFNOTCONNECTED));
					}
				}
				else if ((int)args.In[0] == (int)PAM.GETINFO)
				{
					// A GETINFO caller receives an empty list rather than an error code.
					tmpArgs.SetOutArguments((int)PAM.GETINFO, new ArrayList());
				}
				else
				{
					// Any other code is echoed with the error. For CONNECT_PBX and GETPBXINFO,
					// this consumes the stored single-slot callback id. Codes with no stored id,
					// such as REQUEST_CANCEL, produce a reply that RecvFromPAM drops.
					tmpArgs.SetOutArguments(args.In[0], (ErrCD)((int)PAM.NOCONNECTED | (int)ErrCD.IFNOTCONNECTED));
				}

				// Runs synchronously on the sender's thread, not on the remoting callback path.
				this.RecvFromPAM(tmpArgs);
			}
			else
			{
				DisplayTransaction("SendToPAM()", String.Format("Send : 0x{0:X} ReqID={1}", (int)args.In[0], reqID));
			}
		}

		/// <summary>
		/// PAMから情報を受け取る
		/// </summary>
		private void RecvFromPAM(CArgs args)
		{
			String reqID = String.Empty;
			DisplayTransaction("RecvFromPAM()", String.Format("Recv : 0x{0:x}", (int)args.Out[0]));
			string cbID = "";
			switch ((int)args.Out[0])
			{
				case (int)PAM.CONNECT_OK:
					lock (sendReqCallbackID)
					{
						// When no entry exists, TryGetValue sets cbID to null, and the final check
						// then skips the callback.
						if (sendReqCallbackID.TryGetValue(GetReqId(args.Out[1]), out cbID))
						{
							sendReqCallbackID.Remove(GetReqId(args.Out[1]));
						}
					}
					reqID = GetReqId(args.Out[1]);
					break;
				case (int)PAM.RETURN:

					string stdkey = string.Empty;
					PIMREQUEST pimreq = args.Out[1] as PIMREQUEST;
					if (pimreq != null)
					{
						stdkey = pimreq.RequestID;
					}
					lock (pimReqCallbackID)
					{
						if(pimReqCallbackID.TryGetValue(stdkey, out cbID)){
							pimReqCallbackID.Remove(stdkey);
						}
					}
					reqID = stdkey;
					break;
				case (int)PAM.CONNECT_PBX:
					cbID = this.connectCallbackID;
					this.connectCallbackID = null;
					break;
				case (int)PAM.GETPBXINFO:
					cbID = this.getPBXInfoCallbackID;
					this.getPBXInfoCallbackID = null;
					break;
				case (int)PAM.GETINFO:
					cbID = this.getInfoCallbackID;
					this.getInfoCallbackID = null;
					break;

				// All three line-down cases return before the callback step, so no plug-in is
				// answered for them.
				case (int)PAM.DISCONNECTED:
					this.CloseSignal.Set();
					ClosedLine(true);
					return;

				case (int)PAM.HOST_DISCONNECTED:
					CloseSignal.Set();
					ClosedLine(false);
					return;

				case (int)PAM.ACTIVE_DISCONNECTED:
					CloseSignal.Set();
					ClearConnSts();
					return;
				case (int)PAM.RESPONCE_CPUMODE:
					// Strips the message code before Reconnect, so Reconnect reads the sub-code at
					// Out[0].
					args.Out.RemoveAt(0);
					Reconnect(args);
					return;

				// The progress-dialog cases leave cbID empty, so they only update fBusy. Codes not
				// listed fall through and are dropped.
				case (int)PAM.BUSYVISIBLE:
					BusyVisible((bool)args.Out[1]);
					break;
				case (int)PAM.BUSYTITLE:
					BusyTitle((string)args.Out[1]);
					break;
				case (int)PAM.BUSYMESSAGE:
					BusyMessage((string)args.Out[1]);
					break;

				case (int)PAM.BUSYMODEMMESSAGE:
					BusyModemMessage((string)args.Out[1]);
					break;

				case (int)PAM.BUSYPROGRESSBARVALUE:
					BusyProgressBarValue = (int)args.Out[1];
					break;

				case (int)PAM.BUSYTYPE:
					BusyType = (int)args.Out[1];
					break;
				case (int)PAM.BUSYPER:
					BusyPer = (string)args.Out[1];
					break;
			}

			if (!String.IsNullOrEmpty(cbID))
			{
				// Removes the message code so the callback sees only the payload; for example,
				// [CONNECT_OK, request] arrives as [request].
				args.Out.RemoveAt(0);
				args.CallBackId = cbID;
				base.CallBackMessage(args);
				DisplayTransaction("RecvFromPAM()", String.Format("Send To PlugIn : CallBackMessage() ReqID={0}", reqID));
			}
		}

		private string GetReqId(object obj)
		{
			IReqIdenti ri = obj as IReqIdenti;
			string reqId = string.Empty;
			if (ri != null)
			{
				reqId = ri.RequestID;
			}
			return reqId;
		}

		private void SetConnAcnt(object obj)
		{
			if (obj is IReqIdenti)
			{
				(obj as IReqIdenti).ConnectionAccount = NORREVO.OPProperties.ConnectAccount;
			}
		}

		#region "Server呼出し" -------------------------------------------------------------

		/// <summary>
		/// Server呼出し
		/// </summary>
		public void ConnectServer(ref CArgs args)
		{
			bool result = false;
			// Exceptions from starting PAM.exe or from the waits are swallowed, so linking is
			// still attempted. Close only releases the Process handle and leaves PAM running.
			using (Process pam = new Process())
			{
				try
				{
					string wfs = Path.Combine(NORREVO.OPProperties.AppFullPath, "PAM.exe");
					pam.StartInfo.FileName = wfs;
					pam.Start();
					pam.WaitForInputIdle(10000);
					using (Mutex lmtx = new Mutex(false,"/" + LOADKEY))
					{
						// The mutex is released as soon as it is acquired, so it serves only as a
						// wait of up to 10 s.
						if (lmtx.WaitOne(10000, false))
						{
							lmtx.ReleaseMutex();
						}
						lmtx.Close();
					}
				}
				catch
				{
				}
				finally
				{
					pam.Close();
				}
			}

			// The returned bool tells the caller whether the remoting link came up, not whether
			// the process started.
			// Under Mono neither wait above holds (no input-idle state, named mutexes are not
			// shared between processes), so the link is tried again while PAM starts, up to 10 s.
			for (int retry = 0; !(result = LinkServer()) && retry < 50; retry++)
			{
				Thread.Sleep(200);
			}
			args.SetOutArguments(result);

		}

		private bool LinkServer()
		{
			//Server生成
			try
			{
				// Each attempt creates a new client and registers RecvFromPAM as the receiver for
				// every PAM reply.
				RemtClt = new RemotingClient("PAM",
					new CallBack(RecvFromPAM));
				if (RemtClt.LinkupServer())
				{
					return true;
				}
				else
				{
					LogDiagnosing.Log("PBXCom.exe", "{0}", "RemoteClient Linkup Error");
					RemtClt = null;
				}
			}
			catch
			{
			}

			return false;
		}

		#endregion

		#region "Serverを消去"

		/// <summary>
		/// Serverを消去
		/// </summary>
		public void DisconnectServer()
		{
			if (RemtClt != null)
			{

				// DISCONNECT is posted directly rather than through SendToPAM, so no callback id
				// is stored and no fallback reply is made. It is sent only while a connection
				// account is set.
				if (!(NORREVO.OPProperties.ConnectAccount.Equals("")))
				{
					CArgs args = new CArgs();
					args.SetInArguments(PAM.DISCONNECT);
					RemtClt.PostRemoteMessage(args);
				}

				RemtClt.DisConnectServer();
			}
		}

		#endregion

		/// <summary>
		/// リンクメニューと連絡ボタンの有効化制御
		/// </summary>
		public void SetConnEnable(bool flg)
		{
			CArgs args = new CArgs();

			// A true flag enables the connect menu item and toolbar item.
			args.SetInArguments("MATMENUCONNECT", flg);	// enable	
			base.SendMessage((int)MAT.Cygnus.PAM.DISABLE_MENUITEM, ref args);

			args.SetInArguments("MATTOOLBARCONNECT", flg);	// enable
			base.SendMessage((int)MAT.Cygnus.PAM.DISABLE_TOOLITEM, ref args);
		}


		private void ClosedLine(bool ismsg)
		{
			MethodInvoker invoker = null;
			// ClearConnSts runs before the thread check, so when the call is marshalled it runs
			// once here and once more on the UI thread. With ismsg false, only this clearing
			// happens.
			ClearConnSts();
			if (ismsg)
			{
				if (base.InvokeRequired)
				{
					invoker = delegate
					{
						this.ClosedLine(ismsg);
					};
					base.Invoke(invoker);
					return;
				}

				this.Text = LanguageStrings.MSG((ushort)MATAPPLICATION.CONNECT_STS);	// "Not Connect";
				LanguageStrings.DispMessage(base.BaseForm, 1, 20, "");
			}
		}

		private void Reconnect(CArgs args)
		{
			// Starts from an empty list. A wrong payload type gives null through the "as" cast,
			// and SetConnectInfo ignores both cases, but the status bar and messenger steps below
			// still run.
			List<string> list = new List<string>();
			try
			{
				if ((int)args.Out[0] == (int)PAM.CON_RECONNECT_CPUMODE
					&& args.Out.Count > 1)
				{
					list = args.Out[1] as List<string>;
				}
			}
			catch
			{
			}
			SetConnectInfo(list);
			SetPBXVer();
			ConnectMessanger();
		}

		public void ClearConnSts()
		{
			// Re-enables the connect controls and resets every connection property that
			// SetConnectInfo fills.
			this.SetConnEnable(true);
			frmConnect.SetCurrentConnectAccount(string.Empty);
			SetStsbarInfo(StsBarArea.ConnAccount, string.Empty);
			SetBaseTitle(string.Empty);
			SetStsbarInfo(StsBarArea.PBXver, string.Empty);
			SetStsbarInfo(StsBarArea.BIOSver, string.Empty);
			NORREVO.OPProperties.ConnectUnitNum = string.Empty;
			NORREVO.OPProperties.ConnectUnitProgSC = string.Empty;
			NORREVO.OPProperties.ConnectUnitProgVer = string.Empty;
			NORREVO.OPProperties.ConnectUnitProgRev = string.Empty;
			NORREVO.OPProperties.ConnectUnitPatch = string.Empty;
			NORREVO.OPProperties.ConnectUnitMPVer = string.Empty;
			NORREVO.OPProperties.ConnectDualCPU = string.Empty;
			NORREVO.OPProperties.CPUMode = string.Empty;
			NORREVO.OPProperties.HardwareKeyCode = string.Empty;
			NORREVO.OPProperties.ConnectBIOSVersion = string.Empty;

			DisconnectMessanger();
		}

		public void SetStsbarInfo(StsBarArea area, string str)
		{
			CArgs args = new CArgs();
			args.SetInArguments(str);
			Status status;
			switch (area)
			{
				case StsBarArea.ConnAccount:
					status = Status.STSBAR_CONNACCOUNT;
					break;
				case StsBarArea.PBXver:
					status = Status.STSBAR_PBXMPVER;
					break;
				case StsBarArea.Status:
					status = Status.SET_TEXT;
					break;
				case StsBarArea.Matuser:
					status = Status.STSBAR_MATUSER;
					break;
				case StsBarArea.BIOSver:
					status = Status.STSBAR_BIOSVER;
					break;
				default:
					status = Status.SET_TEXT;
					break;
			}
			// The message carries str as its only argument.
			base.SendMessage((int)status, ref args);
		}

		private void GetConnAcntList(ref CArgs args)
		{
			String[] s = new String[0];

			// LoadConnAcnt fills the array by reference; the names are returned as an object
			// array.
			ConnAccount.LoadConnAcnt(ref s);

			args.SetOutArguments((Object[])s);
		}

		public void SetBaseTitle(string title)
		{
			CArgs args = new CArgs();
			args.SetInArguments(title);
			// PARENT.SET_TITLE is cast through Status to get its integer message code.
			base.SendMessage((int)(MAT.Events.Status)MAT.Events.PARENT.SET_TITLE, ref args);
		}


		public void SetConnectInfo(List<string> ver)
		{
			// Needs at least 11 entries. Index 6 is skipped, and a shorter or null list leaves
			// every property unchanged.
			if (ver != null && ver.Count > 10)
			{
				OPProperties.ConnectUnitNum = ver[0];
				OPProperties.ConnectUnitProgSC = ver[1];
				OPProperties.ConnectUnitProgVer = ver[2];
				OPProperties.ConnectUnitProgRev = ver[3];
				OPProperties.ConnectUnitPatch = ver[4];
				OPProperties.ConnectUnitMPVer = ver[5];
				OPProperties.ConnectDualCPU = ver[7];
				OPProperties.CPUMode = ver[8];
				OPProperties.HardwareKeyCode = ver[9];
				OPProperties.ConnectBIOSVersion = ver[10];
			}
		}
		public void SetPBXVer()
		{
			String ver = String.Empty;
			// For example, a main-program version "V" and unit number "N" give "V <extension
			// label>N". A ConnectDualCPU of "0" or "1" then appends the single- or dual-CPU label,
			// and any other value appends nothing.
			if (OPProperties.ConnectUnitMPVer.Length != 0)
			{
				ver = OPProperties.ConnectUnitMPVer + " " + LanguageStrings.MSG((ushort)MATAPPLICATION.LBL_EXTENSIONNO)/*内線*/ + OPProperties.ConnectUnitNum;
			}
			if ("0".Equals(OPProperties.ConnectDualCPU))
			{
				ver = ver + " " + LanguageStrings.MSG((ushort)MATAPPLICATION.SINGLECPU);
			}
			else if ("1".Equals(OPProperties.ConnectDualCPU))
			{
				ver = ver + " " + LanguageStrings.MSG((ushort)MATAPPLICATION.DUALCPU);
			}
			SetStsbarInfo(StsBarArea.PBXver, ver);

            SetStsbarInfo(StsBarArea.BIOSver, OPProperties.ConnectBIOSVersion);
		}

		public void ConnectMessanger()
		{
			CArgs args = new CArgs();
			base.SendMessage((int)MAT.Events.Melody.CONNECT_CHAT, ref args);
		}

		public void DisconnectMessanger()
		{
			CArgs args = new CArgs();
			base.SendMessage((int)MAT.Events.Melody.DISCONNECT_CHAT, ref args);
		}

		/// <summary>
		/// Has no body, so none of the trace calls in this file produce output.
		/// </summary>
		public void DisplayTransaction(params string[] argstr)
		{
		}

		#region 中断ブロック

		public void UserCancel()
		{
			CArgs args = new CArgs();
			args.SetInArguments((int)PAM.REQUEST_CANCEL);
			// Calls SendToPAM directly on the caller's thread without a callback. If the post
			// fails, the fallback reply finds no callback id and is dropped.
			SendToPAM(ref args);
		}
		#endregion



		public void BusyTitle(string argStr)
		{
			// Each busy-dialog setter swallows any exception from the progress dialog, so a closed
			// or unavailable dialog never disturbs reply handling.
			try
			{
				fBusy.Title = argStr;
			}
			catch
			{
			}
		}

		public void BusyMessage(string mes)
		{
			try
			{
				fBusy.SetLabel = mes;
			}
			catch
			{
			}
		}

		public void BusyModemMessage(string mes)
		{
			try
			{
				fBusy.SetModemLabel = mes;
			}
			catch
			{
			}
		}

		public void BusyVisible(bool val)
		{
			try
			{
				
				// True shows the dialog with this form and OPProperties.BaseHandle as owners;
				// false closes it.
				if (val == true)
				{
					fBusy.Show(this, OPProperties.BaseHandle);
				}
				else
				{
					fBusy.Close();
				}
			}
			catch
			{
			}
		}

		public int BusyProgressBarValue
		{
			set
			{
				try
				{
					fBusy.Value = value;
				}
				catch
				{
				}
			}
		}

		public int BusyType
		{
			set
			{
				try
				{
					fBusy.SetType = value;
				}
				catch
				{
				}
			}
		}

		public string BusyPer
		{
			set
			{
				try
				{
					fBusy.SetPer = value;
				}
				catch
				{
				}
			}
		}
	}
}

/*
 * Runs as an invisible background form (zero opacity, no taskbar entry) that links to a remoting
 * server, takes PAM command messages from clients in ProcMessage and drives a CygnusComm
 * connection on their behalf. PAMCONNECT goes through Accept or Login, PAMSENDREQUEST puts a
 * request into Requests, and the 1 ms tmrQueue tick drains that queue one entry at a time in
 * ProcessRequests, returning each result through ProcClientCallBack. The Running value is the
 * shared gate: StartRunning lets only one of the queue, health-check and reconnect ticks work at a
 * time, and _ClosedLineFlag stops queue work while the line is down. _LID and _RID name the
 * request in progress, and every Busy* method sends to _LID. Initialize must succeed before any
 * timer is wired, and the last Logout closes everything and exits the process.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.NetworkInformation;
using System.Threading;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using NORREVO;
using MAT.Cygnus;
using MAT.Interface;
using MAT.Remote;
using MAT.Application.Interface;

namespace MAT.Application
{
	/// <summary>
	/// frmMain 
	/// </summary>
	public class frmMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// Settings file read by ReadConnSetings each time HelthCheckRun is called, so edits to it
		/// take effect on the next queue run or health-check arming.
		/// </summary>
		string Optfile = NORREVO.OPProperties.AppFullPath.ToString() + @"\userdb\connectSettings.xml";
		/// <summary>
		/// Login ID and request ID of the work in progress; both are blank when idle. CancelRequest
		/// compares against them to decide between interrupting the running transaction and
		/// removing a queued one.
		/// </summary>
		string _LID = "";
		string _RID = "";
		/// <summary>
		/// Last title built by busyState, kept so the parameterless BusyTitle can send it again.
		/// </summary>
		string _BusyTitle = string.Empty;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Filled by GetSysInfo after a successful login or reconnect, and sent to clients in
		/// PAMMEMORYSIZE replies and reconnect notices.
		/// </summary>
		private List<string> _PBXInfo;
		/// <summary>
		/// Maps login ID to connection account. It is created by the first Login and set back to
		/// null when the last client logs out.
		/// </summary>
		private Dictionary<string, string> Clients;
		/// <summary>
		/// Pending requests keyed by LoginID followed by RequestID; ProcessRequests takes them in
		/// the dictionary's enumeration order.
		/// </summary>
		private Dictionary<string, IReqIdenti> Requests;
		private CygnusComm _Comm;
		private LineDialog fLine;
		private TraceDialog fTrace;
		/// <summary>
		/// Taken from the first command-line argument; LoadRemoteClient registers as "PIM" plus
		/// this key.
		/// </summary>
		private string _MyKey;	// キーを保持
		/// <summary>
		/// Set whenever Running becomes 0 and reset otherwise, so Logout can wait for idle. It is
		/// also the lock object used by StartRunning.
		/// </summary>
		private AutoResetEvent _RunningEvent = new AutoResetEvent(false);
		/// <summary>
		/// 0 idle, 2 queue or reconnect work, 3 health check.
		/// </summary>
		private volatile int _Running;
		private bool _Log;
		/// <summary>
		/// Skips a health-check tick that arrives while the previous one is still inside
		/// HelthCheck_Tick.
		/// </summary>
		private bool _HelthCheck;
		/// <summary>
		/// 0 means the line is up; queue ticks and QueueRequest only proceed at 0.
		/// </summary>
		private int _ClosedLineFlag = 0; //1:回線断状態、-1:回線断時復帰不可
		/// <summary>
		/// Enabled by QueueRequest and disabled by its own tick while the queue drains.
		/// </summary>
		private System.Timers.Timer tmrQueue = new System.Timers.Timer();
		private System.Timers.Timer tmrHelthCheck = new System.Timers.Timer();
		/// <summary>
		/// Started by LineStatus(true); tmrReConnect_Tick turns it off once _ClosedLineFlag is back
		/// to 0.
		/// </summary>
		private System.Timers.Timer tmrReConnect = new System.Timers.Timer();
		/// <summary>
		/// Lock shared by the reconnect tick and Disconnection, since both create or close fLine.
		/// </summary>
		private readonly object _ReConnectEvent = new object();
		private string _ConnectionAcount;
		/// <summary>
		/// Copy of the connection data kept by Accept; its Timeout sets the health-check interval
		/// and its account titles the trace dialog.
		/// </summary>
		private ComData _ComData;
		/// <summary>
		/// While true, BusyMessage, BusyModemMessage and BusyType send nothing; ProcessRequests
		/// sets it per request.
		/// </summary>
		private bool _busynochange;
		private RemotingClient RemoteClient;
		private string _traceF62_03status = "3";
		/// <summary>
		/// フォームがdisposeされるときにアンマネージリソースを開放
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only the designer container is released here; timers and the comm object are
			// released in CloseEnd.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region MakeCode
		/// <summary>
		/// デザイナのサポートに必要なメソッドです。
		/// このメソッドの内容をコード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
			this.SuspendLayout();
			// 
			// frmMain
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "frmMain";
			Opacity=0.0;
			ShowInTaskbar=false;
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		///システム回線状態チェック
		/// </summary>
		private void tmrReConnect_Tick(object sender, System.Timers.ElapsedEventArgs e)
		{
			// Running 2 keeps the queue and health-check ticks out while reconnecting.
			if (StartRunning(2))
			{
				bool lockTaken = false;
				try
				{
					Monitor.Enter(_ReConnectEvent, ref lockTaken);
					try
					{
						// A reconnect is tried only at 1; at -1 (given up) or 0 the tick does
						// nothing.
						if (_ClosedLineFlag == 1)
						{
							ReConnect();
						}
					}
					catch
					{
					}
					finally
					{
					    // The timer keeps firing and retrying each tick until ReConnect brings the
					    // flag back to 0.
					    if (this._ClosedLineFlag == 0)
					    {
                            this.tmrReConnect.Enabled = false;
					    }
						// Cleared on every path so the queue and health-check ticks can run again.
						Running = 0;
					}
				}
				finally
				{
					if (lockTaken) Monitor.Exit(_ReConnectEvent);
				}
			}
		}
		/// <summary>
		///工程キュータイマ処理
		/// </summary>
		private void tmrQueue_Tick(object sender, System.Timers.ElapsedEventArgs e)
		{
			// While the line is down, ticks pass without work; the timer stays enabled, so queued
			// requests start on the first tick after the line returns.
			if (_ClosedLineFlag == 0 && StartRunning(2))
			{
				// Disabled before draining so no further ticks arrive; QueueRequest enables it
				// again for later requests.
				tmrQueue.Enabled = false;
				// Health checks are paused for the whole drain and re-armed afterwards.
				HelthCheckRun(false);
				_Comm.UserCancel(false); 	// キュー開始前にキャンセルがあると正しく処理できないので、ログをチェックする
				ProcessRequests();
				_Comm.UserCancel(false); 	// すべて処理完了後はモードを解除する
				HelthCheckRun(true);
				Running = 0;
			}
		}
		/// <summary>
		/// ヘルスチェックしない設定をチェック（tmrHelthCheck間隔設定）　True:しない
		/// </summary>
		public void HelthCheckRun(bool value)
		{
			bool _value=false;
			try
			{
				// ReadConnSetings returns watchLanTO, so the timer can only run when that flag is
				// on. For example, Timeout 10 gives an interval of (10 + 3) * 1000 = 13000 ms;
				// when the flag is off, the timer is disabled whatever value is passed.
				if (ReadConnSetings() == true)
				{
					this.tmrHelthCheck.Interval = (_ComData.Timeout + 3) * 1000;
					_value = value;
				}
				this.tmrHelthCheck.Enabled = _value;
			}
			catch
			{
				// Any failure, such as _ComData still being null before Accept, leaves health
				// checks off.
				this.tmrHelthCheck.Enabled = false;
			}
		}
		/// <summary>
		///システム回線状態ヘルスチェックタイマ処理呼び出し
		/// </summary>
		private void HelthCheck_Tick(object sender, System.Timers.ElapsedEventArgs e)
		{
			//アクセスが連続しないようにロックをかける
			if (_HelthCheck) return;
			// StartRunning(3) also yields to queue or reconnect work, in which case this tick does
			// nothing.
			_HelthCheck = true;
			if (StartRunning(3))
			{
				if (Log.TransactionSt) DisplayTransaction(1, "HelthCheck:Start");
				_Comm.UpdateNetwork();
				Running = 0;
				if (Log.TransactionSt) DisplayTransaction(1, "HelthCheck:End");
			}
			_HelthCheck = false;
		}
		/// <summary>
		///ヘルスチェック間隔設定読込
		/// </summary>
		public bool ReadConnSetings()
		{
			// The file is opened with FileShare.ReadWrite, so it can be read while another process
			// holds it open.
			XmlSerializer serializer = new XmlSerializer(typeof(ConnectSet));
            ConnectSet settings = new ConnectSet();
            try
            {
                using (FileStream s = new FileStream(Optfile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
				{
				    settings=(ConnectSet)serializer.Deserialize(s);
				}
			}
            catch
            {
				// Any failure, such as a missing file or unreadable XML, makes the result default
				// to true.
				settings.watchLanTO = true;
			}
            return settings.watchLanTO;
		}
		/// <summary>
		///NetworkAddressChangedイベント
		/// </summary>
		private void NetworkChange_NetworkAddressChanged(object sender, System.EventArgs e)
		{
			// Network change events are only logged; they do not start a reconnect.
			if (Log.TransactionSt) DisplayTransaction(1, "NetworkAddressChanged");
		}
		/// <summary>
		///NetworkAvailabilityChangeイベント
		/// </summary>
		private void NetworkChange_NetworkAvailabilityChanged(object sender, NetworkAvailabilityEventArgs e)
		{
			if (Log.TransactionSt) DisplayTransaction(1, "NetworkAvailabilityChanged");
		}
		/// <summary>
		/// LAN状態チェック処理
		/// </summary>
		private void LANStateCheck()
		{
			// Arms the health-check timer, subject to the watchLanTO setting.
			HelthCheckRun(true);
		}
		/// <summary>
		/// 接続アカウント
		/// </summary>
		public string ConnectionAcount
		{
			get
			{
				return _ConnectionAcount;
			}
			set
			{
				// Passed to both log classes so their entries carry the account; ProcessRequests
				// resets it for each request it runs.
				Log.ConnectionAcount = value;
				InvalidDataLog.ConnectionAcount = value;
				_ConnectionAcount = value;
			}
		}
		/// <summary>
		/// 通信クラス
		/// </summary>
		public CygnusComm PBXComm
		{
			get
			{
				return _Comm;
			}
		}
		/// <summary>
		/// 回線接続データ
		/// </summary>
		public ComData oComData
		{
			get
			{
				return _ComData;
			}
		}
		/// <summary>
		/// 実行状態　0:待機中
		/// </summary>
		public int Running
		{
			get
			{
				return _Running;
			}
			set
			{
				// Signalling on 0 wakes the Logout wait as soon as the current work finishes.
				if (value == 0)
				{
					_RunningEvent.Set();
				}
				else
				{
					_RunningEvent.Reset();
				}
				_Running = value;
			}
		}
		/// <summary>
		/// Sets Running to value only when it is 0, in one step, so that two timer ticks (the
		/// queue's 1 ms ticks overlap on a busy machine) never run at once; false while another
		/// run holds it.
		/// </summary>
		private bool StartRunning(int value)
		{
			lock (_RunningEvent)
			{
				if (_Running != 0) return false;
				Running = value;
				return true;
			}
		}
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public frmMain()
		{
			InitializeComponent();
		}
		/// <summary>
		///初期化処理
		/// </summary>
		public bool Initialize()
		{
			try
			{
				// Starts idle with the event signalled.
				Running = 0;
				// Must run before LoadRemoteClient, because _MyKey forms the remote client name.
				Command(); 			// 起動引数を解析
				// Handlers are attached only when the server link is made; otherwise Initialize
				// returns false and no timer or network event is wired.
				if (LoadRemoteClient() == true)
				{
					tmrHelthCheck.Elapsed += new System.Timers.ElapsedEventHandler(HelthCheck_Tick);
					tmrQueue.Elapsed += new System.Timers.ElapsedEventHandler(tmrQueue_Tick);
					tmrReConnect.Elapsed += new System.Timers.ElapsedEventHandler(tmrReConnect_Tick);
					NetworkChange.NetworkAddressChanged += new NetworkAddressChangedEventHandler(NetworkChange_NetworkAddressChanged);
					NetworkChange.NetworkAvailabilityChanged += new NetworkAvailabilityChangedEventHandler(NetworkChange_NetworkAvailabilityChanged);
					return (true);
				}
			}
			catch
			{
			}
			return (false);
		}
		/// <summary>
		/// リモートローダーの起動
		/// </summary>
		public bool LoadRemoteClient()
		{
			bool retValue = false;
			try
			{
				// Incoming messages from the server arrive in ProcMessage.
				RemoteClient = new RemotingClient("PAM", new CallBack(ProcMessage), "PIM" + _MyKey);
				if (RemoteClient.LinkupServer() == true)
				{
					retValue = true;
				}
			}
			catch
			{
			}
			return (retValue);
		}
		/// <summary>
		/// 通信クラスのインスタンス生成
		/// </summary>
		/// <param name="argConectType">
		/// 回線タイプ：LA,LV,M4等</param>
		public void Startup(string argConectType)
		{
			// Accept calls this before Connect; every later PBX call goes through the object
			// created here.
			_Comm = new CygnusComm(this);
			_Comm.Startup(argConectType);
		}
		/// <summary>
		/// 終了処理
		/// </summary>
		private void CloseEnd()
		{
			try
			{
				// Timers are first stopped and unhooked, ignoring errors, then closed, disposed
				// and nulled below.
				if (tmrHelthCheck != null)
				{
					tmrHelthCheck.Enabled = false;
					tmrHelthCheck.Elapsed -= new System.Timers.ElapsedEventHandler(HelthCheck_Tick);
				}
				if (tmrQueue != null)
				{
					tmrQueue.Enabled = false;
					tmrQueue.Elapsed -= new System.Timers.ElapsedEventHandler(tmrQueue_Tick);
				}
				if (tmrReConnect != null)
				{
					tmrReConnect.Enabled = false;
					tmrReConnect.Elapsed -= new System.Timers.ElapsedEventHandler(tmrReConnect_Tick);
				}
			}
			catch
			{
			}
			if (tmrHelthCheck != null)
			{
				tmrHelthCheck.Close();
				tmrHelthCheck.Dispose();
				tmrHelthCheck = null;
			}
			if (tmrQueue != null)
			{
				tmrQueue.Close();
				tmrQueue.Dispose();
				tmrQueue = null;
			}
			if (tmrReConnect != null)
			{
				tmrReConnect.Close();
				tmrReConnect.Dispose();
				tmrReConnect = null;
			}
			if (_Comm != null)
			{
				_Comm.Close();
				_Comm = null;
			}
			if (_ComData != null)
			{
				_ComData = null;
			}
			// Returning to 0 also signals _RunningEvent for any waiter.
			Running = 0;
		}
		/// <summary>
		/// 引数リストを取得
		/// </summary>
		private void Command()
		{
			try
			{
				// Element 0 is the program path, so index 1 is the first real argument.
				string[] str = System.Environment.GetCommandLineArgs();
				_MyKey = str[1];
				// Form "key%bool%bool": for example "K1%true%false" gives key K1, transaction log
				// on and MAT log off. Without '%', the whole argument is the key and the log flags
				// are left unchanged.
				string[] keys = _MyKey.Split('%');
				if (keys.Length > 1)
				{
					_MyKey = keys[0];
					Log.TransactionSt = bool.Parse(keys[1]);
					Log.MATLogSt = bool.Parse(keys[2]);
				}
			}
			catch
			{
				// A missing argument or a missing or non-boolean flag leaves the key blank.
				_MyKey = "";
			}
		}
		/// <summary>
		/// Cancels by login ID and request ID: the running request is interrupted, a queued one is
		/// removed and returned to its client with the cancel code, and anything else yields the
		/// not-found code.
		/// </summary>
		private int CancelRequest(string argID, string argRID)
		{
			string key;
			IReqIdenti request;
			int errCode = 0;
			try
			{
				if (Log.TransactionSt) DisplayTransaction(0, new string[] { lng.MSG(12), argRID });
				// Same key form as QueueRequest builds.
				key = argID + argRID;
				if (_RID == argRID && _LID == argID)
				{
					errCode = 0x00001000;
					UserCancel();
				}
				else if (!(Requests.ContainsKey(key))) errCode = 0x00001039;// キャンセルする工程を見つけられない
				else
				{
					request = Requests[key];
					bool lockTaken = false;
					try
					{
						Monitor.Enter(Requests = Requests, ref lockTaken);
						Requests.Remove(key);
					}
					finally
					{
						if (lockTaken) Monitor.Exit(Requests);
					}
					request.ErrCode = 0x00001002;	// 工程キャンセル エラーを戻り値にセット
					ProcClientCallBack(argID, request);
				}
			}
			catch
			{
				errCode = 0x00001039;
			}
			return errCode;
		}

		/// <summary>
		/// Connects the line for a client and logs it in; the returned code goes back to the client
		/// in ProcMessage.
		/// </summary>
		private int Accept(ComData argComData, string argLoginID, IntPtr parent)
		{
			int retVal = 0x00001000;
			try
			{
				// Set only for the connect so busy messages reach this client; the finally block
				// clears it.
				_LID = argLoginID;
				ConnectionAcount = argComData.ConnectionAccount;
				_ComData = argComData.Copy();
				BusyVisible(true);
				BusyType(99);
				BusyMessage(lng.MSG(10));
				BusyTitle(lng.MSG(11) + "[" + ConnectionAcount + "]");
				// The line type is upper-cased before the comm object is started.
				Startup(argComData.ConnectionType.ToUpper());
				retVal = _Comm.Connect(argComData);
				// Besides the success code, the two codes named in the next comment also count as
				// connected, so login and health checks still follow.
				if (retVal == 0x00001000 || retVal == 0x00001100 || retVal == 0x00001099)
				{	//RS232ｺﾈｸﾀ未接続、USB未接続でのローカルログｲﾝ対応
					// システムに対するログイン処理
					if (Login(argComData, argLoginID) == 0x00001000) // 正常にログインできたら
					{
						// System info is fetched only when Login reports success.
						_Comm.GetSysInfo(ref _PBXInfo);
					}
					LANStateCheck();
				}
			}
			catch
			{
				// An exception anywhere returns the general error code, and the busy window is
				// still hidden.
				retVal = 0x00001039;
			}
			finally
			{
				BusyVisible(false);
				_LID = "";
			}
			return retVal;
		}

		private int Login(ComData argComData, string argLoginID)
		{
			// The first login creates the client, request and info containers together. Afterwards
			// a login ID already present returns success without being added again.
			if (Clients == null)
			{
				Clients = new Dictionary<string, string>();
				Requests = new Dictionary<string, IReqIdenti>();
				_PBXInfo = new List<string>();
			}
            else if (Clients.ContainsKey(argLoginID)) return 0x00001000; // 該当IDは既にｸﾗｲｱﾝﾄに登録されている
			// Keyed by login ID, so each client appears once.
			Clients.Add(argLoginID, argComData.ConnectionAccount); // このｸﾗｲｱﾝﾄ内に登録
			if (Log.TransactionSt) DisplayTransaction(1, MakeMsg.MakeStrings(lng.MSG(36), Clients.Count.ToString()));
			return 0x00001000;
		}
		private void Logout(string argID)
		{
			string rID;
			bool foundClients = false;
			List<string> msg = new List<string>();
			try
			{
				if (Requests != null)
				{
					try
					{
						// IDs are collected first and cancelled afterwards, because CancelRequest
						// removes entries from Requests and it cannot change while being
						// enumerated.
						foreach (IReqIdenti req in Requests.Values)
						{
							if (req.LoginID == argID)
							{
								rID = req.RequestID;
								msg.Add(rID);
							}
						}
						foreach (string id in msg)
						{
							CancelRequest(argID, id);
						}
					}
					catch
					{
					}
				}
				// If this client's request is the one running, the comm is put into cancel mode.
				if (_LID != null && _LID.Length > 0 & _LID == argID) // 当該IDからのRequestを待っているとき
				{
					UserCancel(); //キャンセルモードにして止める
				}
				if (Clients != null)
				{
					if (Clients.ContainsKey(argID)) Clients.Remove(argID);
					if (Log.TransactionSt) DisplayTransaction(1, MakeMsg.MakeStrings(lng.MSG(37), Clients.Count.ToString()));
					// When the last client leaves, both dialogs are closed, the code waits up to
					// 10 s for Running to return to 0, and then all connection state is released.
					if (Clients.Count == 0)
					{
						foundClients = true;
						if (fTrace != null)
						{
							fTrace.Close();
							fTrace = null;
						}
						if (fLine != null)
						{
							fLine.Close();
							fLine.Dispose();
							fLine = null;
						}
						_RunningEvent.WaitOne(10000, false); //タイムアウトを10秒にして通信が終了するまで待つ
						Requests = null;
						CloseEnd();
						_PBXInfo = null;
						Clients = null;
						Requests = null;
					}
				}
				else
				{
					// With no client table at all, this is also treated as the last client.
					foundClients = true;
					CloseEnd();
				}
			}
			catch
			{
			}

			try
			{
				CArgs argument = new CArgs();
				// PAMDISCONNECTED goes to the leaving client in every case.
				argument.Out.Add(PAM.PAMDISCONNECTED);

                if (!(RemoteClient.PostRemoteMessage(argument, argID)))
                {
                    LogDiagnosing.Log("pim.exe", "{0}", "PostRemoteMessage Err : DISCONNECTED");
                }

                // Once no clients remain, the remote link is dropped and the process exits with
                // code 0.
                if (foundClients == true)
                {
                    RemoteClient.DisConnectServer(); // リモートクライアントを切断する
                    RemoteClient = null;
                    try
                    {
                        System.Environment.Exit(0);
                    }
                    catch
                    {
                    }
                }
			}
			catch
			{
			}
		}

		/// <summary>
		/// Queues a request and starts the queue timer. The checks below run in order and each may
		/// overwrite retValue: a closed line that also has a busy queue and WaitFlag false returns
		/// 0x00001001, and an unknown login then overrides it with 0x00001039.
		/// </summary>
		private int QueueRequest(IReqIdenti oRequest)
		{
			int retValue = 0x00001000;
			string key = "";
			try
			{
				key = oRequest.LoginID + oRequest.RequestID;
				if (_ClosedLineFlag != 0)
				{
					retValue = 0x00001039;
				}
				// Busy means a request is running (_RID set) or others are still queued.
				if (_RID != "" || Requests.Count != 0) // ただし以下すべての条件に当てはまるとき拒否
				{
					if (!oRequest.WaitFlag) retValue = 0x00001001; // 待機できませんの戻り値をセット
				}
				if (oRequest == null || oRequest.LoginID.Length == 0 || !(Clients.ContainsKey(oRequest.LoginID)))
				{
					retValue = 0x00001039; // 解析できないオブジェクトか、呼び出し元が当該クライアント内で未定義
				}

				if (retValue == 0x00001000)
				{
					// Stamped with the current account so ProcessRequests can restore it when the
					// request runs.
					oRequest.ConnectionAccount = ConnectionAcount;
					bool lockTaken = false;
					try
					{
						Monitor.Enter(Requests = Requests, ref lockTaken);
						Requests.Add(key, oRequest);
					}
					finally
					{
						if (lockTaken) Monitor.Exit(Requests);
					}

					// A 1 ms repeating tick starts processing almost at once; tmrQueue_Tick
					// disables it while draining.
					tmrQueue.Interval = 1;
					tmrQueue.AutoReset = true;
					tmrQueue.Enabled = true;
				}
			}
			catch
			{
				retValue = 0x00001039;
			}
			// On a failure, any entry under the same key is taken out of the queue.
			if (retValue != 0x00001000 && key.Length > 0 & Requests.ContainsKey(key))
			{
				bool lockTaken = false;
				try
				{
					Monitor.Enter(Requests = Requests, ref lockTaken);
					Requests.Remove(key);
				}
				finally
				{
					if (lockTaken) Monitor.Exit(Requests);
				}
			}
			return retValue;
		}
		private bool MATlog
		{
			set
			{
				// Stored only; nothing in this class reads it.
				_Log = value;
			}
		}

		#region Utility functions to work with PBX
		/// <summary>
		/// パスワード入力状態の確認
		/// </summary>
		/// <returns>パスワード入力状態の時はtrue</returns>
		public bool CheckForPassword()
		{
			// These wrappers need _Comm, which exists only after Startup.
			return _Comm.PBXCheckForPassword();
		}
		/// <summary>
		/// PBXのﾊﾟｽﾜｰﾄﾞ入力
		/// </summary>
		/// <param name="pw">パスワード</param>
		/// <returns>パスワード判定結果</returns>
		public int SetPassword(string pw)
		{
			return _Comm.PBXPassword(pw);
		}
		/// <summary>
		/// パスワード入力モードを解除する
		/// </summary>
		public void CancelPassword()
		{
			_Comm.LogoutPasswordMode();
		}

		/// <summary>
		/// 通信中断処理
		/// </summary>
		public void UserCancel()
		{
			if (Log.TransactionSt) DisplayTransaction(0, new string[] { lng.MSG(12), _RID });
			// Puts the comm into cancel mode; tmrQueue_Tick clears the mode before and after each
			// drain.
			_Comm.UserCancel(true);
		}
		#endregion

		/// <summary>
		/// リクエストテーブルから順番にトランザクションを実行する
		/// </summary>
		private void ProcessRequests()
		{
			Dictionary<string, IReqIdenti> keys = null;
			IReqIdenti request = null;
			int errCode = -1;
			IMATtoCMD callClass = null;
			// Requests is null before the first login and after the last logout.
			if (Requests == null || Requests.Count == 0) return; // キューが空の時は終了
			do
			{
				try
				{
					// キューから順番にトランザクションを取得
					bool lockTaken = false;
					try
					{
						// Removing the key inside foreach works only because the loop breaks
						// immediately, before the enumerator advances.
						Monitor.Enter(keys = Requests, ref lockTaken);
						foreach (string key in Requests.Keys)
						{
							request = Requests[key];
							Requests.Remove(key);
							break;
						}
					}
					finally
					{
						if (lockTaken) Monitor.Exit(keys);
					}
					// The account, _RID and _LID are restored so busy messages reach the
					// requesting client and CancelRequest can match the running work.
					ConnectionAcount = request.ConnectionAccount;
					_RID = request.RequestID;
					_LID = request.LoginID;
					if (Log.MATLogSt)
					{	//ATｺﾏﾝﾄﾞ送信の詳細Log
						Log.WriteMATomicLog(MakeMsg.MakeStrings(lng.MSG(4), _RID));
						Log.WriteMATomicSimpleLog(MakeMsg.MakeStrings(lng.MSG(50), _RID));
					}
					if (Log.TransactionSt) DisplayTransaction(0, new string[] { lng.MSG(5), request.ConnectionAccount + "<" + _RID + ">" });
					//ここからトランザクションの実行
					BusyNoChange(request.BusyNoChange);
					BusyVisible(request.ShowBusy);
					BusyType(0);
					busyState(0, request.BusyMessage);
					// ObjectID selects the handler: "1" CygnusMAT, "2" to "4" Slv, "5" License.
					// Any other value returns the general error code without running anything.
					switch (request.ObjectID)
					{
						default:
							errCode = 0x00001039;
							break;
						case "1":
							callClass = new CygnusMAT(this);
							errCode = callClass.TaskList(request);
							break;
						case "2":
						case "3":
						case "4":
							callClass = new Slv(this);
							errCode = callClass.TaskList(request);
							break;
						case "5":
							callClass = new License(this);
							errCode = callClass.TaskList(request);
							break;
					}
				}
				catch
				{
					// A throwing handler is reported to the client with the general error code.
					errCode = 0x00001039;
				}
				//結果をクライアントに戻す
				try
				{
                        // The result is always sent back, success or error, before the state is
                        // cleared.
                        busyState(1, request.BusyMessage);
						BusyVisible(false);
						request.ErrCode = errCode;
						ProcClientCallBack(_LID, request);
				}
				catch
				{
				}
				finally
				{
					if (Log.TransactionSt) DisplayTransaction(0, new string[] { lng.MSG(7) + " code = " + request.ErrCode.ToString("X8"), request.ConnectionAccount + "<" + _RID + ">" });
					if (Log.MATLogSt) Log.WriteMATomicLog(MakeMsg.MakeStrings(lng.MSG(9), _RID));
					callClass = null;
					// Clearing these lets QueueRequest treat the system as idle once the queue is
					// empty.
					_RID = "";
					_LID = "";
					request = null;
				}
			}
			while (Requests.Count != 0); // キューの終了判定
		}
		/// <summary>
		///回線状態接続断/再接続処理
		/// </summary>
		public void LineStatus(bool argMode)
		{
			// Ignored until Accept has set an account.
			if (this.ConnectionAcount.Length == 0) return;
			// Both modes mark the line as down, which stops queue ticks at once.
			_ClosedLineFlag = 1;
			if (argMode == false)
			{
				// Disconnected: no retries, just the line dialog.
				tmrReConnect.Enabled = false;
				Disconnection();
			}
			else
			{
				// 回線状態再確立処理呼び出し
				tmrReConnect.Interval = 1;
				// Reconnect attempts repeat every 1 ms through tmrReConnect_Tick.
				tmrReConnect.AutoReset = true;
				tmrReConnect.Enabled = true;
			}
		}
		/// <summary>
		///回線未接続LINE状態ｳｨﾝﾄﾞｳ
		/// </summary>
		private void Disconnection()
		{
			bool lockTaken = false;
			try
			{
				Monitor.Enter(_ReConnectEvent, ref lockTaken);
				try
				{
					// Only one line dialog exists at a time.
					if (fLine != null) return;
					if (fLine == null) fLine = new LineDialog();
					fLine.Show(this);
					if (Clients != null) fLine.SetMessage(this.ConnectionAcount);
				}
				catch
				{
				}
			}
			finally
			{
				if (lockTaken) Monitor.Exit(_ReConnectEvent);
			}
		}
		/// <summary>
		/// 再接続処理
		/// </summary>
		private void ReConnect()
		{
			try
			{
				this._Comm.UserCancel(false);	//念の為モード消去
				// Reading system info successfully is what counts as reconnected. Otherwise the
				// flag stays 1 and the next tick tries again.
				int r = _Comm.GetSysInfo(ref _PBXInfo);
				if (r == 0x00001000)
				{
					// Trace is set again, the dialog closed and clients told before the flag
					// returns to 0 and queue ticks resume.
					_Comm.SetTraceCommand(); //再接続前補足状態に依っていたならトレースを再Setする
					fLine.Close();
					fLine = null;
					ReConnectline();
					_ClosedLineFlag = 0;
				}
			}
			catch
			{
			}
		}
		public void ClosedLine() //接続断を継続
		{
			// -1 blocks both reconnect retries and queue work, then every client is notified and
			// logged out.
			_ClosedLineFlag = -1;
			_Comm.ClosedLine();
			ClosedlineTerminate();
		}
		public void BusyNoChange(bool isnochange)
		{
			this._busynochange = isnochange;
		}
		public void busyState(int st, string msg)
		{
			DateTime dt = DateTime.Now;
			// The title gets the account and this timestamp joined by '%'; st 0 selects the start
			// text and any other value the end text.
			string strDt = dt.ToString("yyyy/MM/dd (ddd) HH:mm:ss");
			try
			{
				_BusyTitle = MakeMsg.MakeStrings((st == 0) ? lng.MSG(6) : lng.MSG(8), this.ConnectionAcount + "%" + strDt);
				BusyTitle(_BusyTitle);
				CArgs args = new CArgs();
				// An empty message is replaced by a default text.
				if (0 < msg.Length) args.SetOutArguments((int)PAM.PAMBUSYMESSAGE, msg);
				else args.SetOutArguments((int)PAM.PAMBUSYMESSAGE, lng.MSG(13));
				SendBusyFormMessage(_LID, args);
			}
			catch
			{
			}
		}
		public void BusyTitle()
		{
			// Resends the title last built by busyState.
			BusyTitle(_BusyTitle);
		}
		public void BusyTitle(string argStr)
		{
			CArgs args = new CArgs();
			args.SetOutArguments((int)PAM.PAMBUSYTITLE, argStr);
			SendBusyFormMessage(_LID, args);
		}
		public void BusyMessage(string mes)
		{
			if (_busynochange) return;
			CArgs args = new CArgs();
			args.SetOutArguments((int)PAM.PAMBUSYMESSAGE, mes);
			SendBusyFormMessage(_LID, args);
		}
		public void BusyModemMessage(string mes)
		{
			if (_busynochange) return;
			CArgs args = new CArgs();
			args.SetOutArguments((int)PAM.PAMBUSYMODEMMESSAGE, mes);
			SendBusyFormMessage(_LID, args);
		}
		public void BusyVisible(bool val)
		{
			CArgs args = new CArgs();
			args.SetOutArguments((int)PAM.PAMBUSYVISIBLE, val);
			// Like every Busy* call, this goes to the client named by _LID.
			SendBusyFormMessage(_LID, args);
		}
		public void BusyProgressBarValue(int value)
		{
			CArgs args = new CArgs();
			args.SetOutArguments((int)PAM.PAMBUSYPROGVALUE, value);
			SendBusyFormMessage(_LID, args);
		}
		public void BusyType(int value)
		{
			if (_busynochange) return;
			CArgs args = new CArgs();
			args.SetOutArguments((int)PAM.PAMBUSYTYPE, value);
			SendBusyFormMessage(_LID, args);
		}
		public void BusyPer(string argStr)
		{
			CArgs args = new CArgs();
			args.SetOutArguments((int)PAM.PAMBUSYPER, argStr);
			SendBusyFormMessage(_LID, args);
		}
		public bool TraceVisible
		{
			get
			{
				if (fTrace == null) return false;
				return true;
			}
			set
			{
				// True opens a trace dialog titled with the account, or activates the open one;
				// false closes it.
				if (value == true)
				{
					if (fTrace == null)
					{
						fTrace = new TraceDialog(this, _ComData.ConnectionAccount);
						fTrace.Show();
					}
					else
					{
						fTrace.Active();
					}
				}
				else
				{
					if (fTrace != null)
					{
						fTrace.Close();
						fTrace = null;
					}
				}
			}
		}
		public void UnloadTrace()
		{
			if (fTrace != null)
			{
				// Drops the reference only; the dialog is not closed here.
				fTrace = null;
			}
		}
		public void TraceMessage(byte[] value)
		{
			try
			{
				//trace画面が表示されていない場合は表示データを格納しない
				if (fTrace == null) return;
				// Received data is passed on only while a trace dialog is open.
				fTrace.IOTrace(false, value);
			}
			catch
			{
			}
		}

		//工程登録時、トレースコマンド補足でない場合でもMCTtextSet(@F10.03 3)が設定される問題への対応
		//今回回線再接続でMCT語尾を設定するので、最後の状態を記録して再設定できるようにする
		public string TraceStatus
		{
			get
			{
				return _traceF62_03status;
			}
			// Recorded so the trace setting can be applied again after a reconnect, as the comment
			// above says.
			set
			{
				_traceF62_03status = value;
			}
		}
		private void ReConnectline()
		{
			CArgs argument;
			// Each client gets a connect-status message with the success code and system info,
			// sent to that client and also broadcast. A failed post is caught per client so the
			// others are still told.
			foreach (string argKey in Clients.Keys)
			{
				try
				{
					argument = new CArgs();
					argument.In.Add(PAM.PAMCONNECTSTATUS);
					argument.Out.Add(PAM.PAMCONNECTSTATUS);
					argument.Out.Add(0x00001000);
					argument.Out.Add(_PBXInfo);
                    RemoteClient.PostRemoteMessage(argument, argKey);       // 特定のクライアントにリモートメッセージを送る
					RemoteClient.PostRemoteMessage(argument);
				}
				catch
				{
				}
			}
		}
		private void ClosedlineTerminate()
		{
			// Keys are gathered first and Logout runs after the loop, because Logout removes
			// entries from Clients. Only clients whose notice was posted without an exception are
			// logged out.
			List<string> key = new List<string>();
			CArgs argument;
			foreach (string argKey in Clients.Keys)
			{
				try
				{
					argument = new CArgs();
					argument.In.Add(PAM.PAMCLOSEDLINE);
					argument.In.Add(argKey);
					argument.Out.Add(PAM.PAMCLOSEDLINE);
					RemoteClient.PostRemoteMessage(argument, argKey); // 特定のクライアントにリモートメッセージを送る
					RemoteClient.PostRemoteMessage(argument);
					key.Add(argKey);
				}
				catch
				{
				}
			}
			foreach (string argKey in key)
			{
				Logout(argKey);
			}
		}
		/// <summary>
		/// クライアントへの結果送信
		/// </summary>
		/// <param name="ID">
		/// リクエストオブジェクトKEY情報</param>
		/// <param name="argReq">
		/// クライアントへ戻すリクエストオブジェクト</param>
		public void ProcClientCallBack(string ID, object argReq)
		{
			CArgs argument = new CArgs();
			try
			{
				argument.Out.Add(PAM.PAMCLIENTCALLBACK);
				// Null is replaced with an empty object so the message always carries both
				// entries.
				if (argReq == null) argReq = new object();
				argument.Out.Add(argReq);
				bool postResult = RemoteClient.PostRemoteMessage(argument, ID); // 特定のクライアントにリモートメッセージを送る
                if (!(postResult))
                {
                    LogDiagnosing.Log("pim.exe", "{0}", "PostRemoteMessage Err : ClientCallBack");
                }
			}
			catch
			{
                if (Log.TransactionSt) DisplayTransaction(1, "PIM ClientCallBack :NG");
			}
		}
		/// <summary>
		/// トランザクションを監視論理に渡す
		/// </summary>
		/// <param name="argstr">
		/// 情報文字列</param>
		public void DisplayTransaction(int No, params string[] argstr)
		{
			CArgs args = new CArgs();
			string strMsg = "";
			DateTime dt = DateTime.Now;
			string strDt = dt.ToString("yyyy/MM/dd (ddd) HH:mm:ss");
			args.In.Add(PAM.PAMDISPLAYTRAN);

            // Mode 0 formats argstr[0] with argstr[1] plus '%' and a timestamp; mode 1 sends
            // argstr[0] as it is; any other mode sends only the command. The message is broadcast
            // with no client ID.
            switch (No)
            {
                case 0:
                    strMsg = MakeMsg.MakeStrings(argstr[0], argstr[1] + "%" + strDt);
                    args.In.Add(strMsg);
                    break;

                case 1:
                    args.In.Add(argstr[0]);
                    break;
            }
			RemoteClient.PostRemoteMessage(args);
		}
		/// <summary>
		/// 監視画面に指定されたパラメータを表示する
		/// </summary>
		/// <param name="str">
		/// 情報文字列</param>
		public void CommMonitor(string str)
		{
			CArgs args = new CArgs();
			args.In.Add(PAM.PAMCOMMMONITOR);
			args.In.Add(str);
			RemoteClient.PostRemoteMessage(args);
		}
		/// <summary>
		/// リモートメッセージを処理する
		/// </summary>
		/// <param name="args">
		/// 呼び出し元から送られるメッセージ</param>
		private void ProcMessage(CArgs args)
		{
			CArgs argument = null;
			int retVal = 0x00001000;
			int COMMAND_KEY = 0;
			try
			{
				// In[0] always holds the PAM command; the rest of In depends on it.
				COMMAND_KEY = (Int32)args.In[0];
				switch ((PAM)COMMAND_KEY)
				{
					case PAM.PAMCONNECT:
                        {
                            try
                            {
                                // In[1] login ID, In[2] connection data, In[4] a handle. In[3]
                                // true runs the full Accept; false only registers the login on the
                                // existing connection.
                                if (bool.Parse(args.In[3].ToString()) == true)
                                    retVal = Accept((ComData)args.In[2], args.In[1].ToString(), (IntPtr)args.In[4]);
                                else
                                    retVal = Login((ComData)args.In[2], args.In[1].ToString());
                            }
                            catch
                            {
                            }
                            finally
                            {
                                argument = new CArgs();
                                argument.In.Add(PAM.PAMCONNECT);
                                argument.In.Add(args.In[1].ToString());
                                argument.Out.Add(retVal);
                                argument.Out.Add(args.In[2]);           //mstMATのReQIdentを戻すと、通信トランザクション内で送信する文字列などリモート送信できないオブジェクトが登録されることがあるので戻し値に加えない
                                if (!(RemoteClient.PostRemoteMessage(argument)))
                                {
                                    LogDiagnosing.Log("pim.exe", "{0}", "PostRemoteMessage Err : RESULTCONNECT");
                                }
                                // A failed connect is undone by logging that client out, which may
                                // end the process if no clients remain.
                                if (retVal != 0x00001000 && retVal != 0x00001100 && retVal != 0x00001099)
                                {
                                    //RS232ｺﾈｸﾀ未接続、USB未接続でのローカルログｲﾝ対応
                                    Logout(args.In[1].ToString());
                                    if (Log.TransactionSt) DisplayTransaction(1, "PIM CONNECT :NG");
                                }
                            }
                            break;
                        }
					case PAM.PAMLOGOUT:
						Logout(args.In[1].ToString());
						break;
					case PAM.PAMTRACE:
						TraceVisible = (bool)args.In[1];
						break;
					case PAM.PAMMEMORYSIZE:
						argument = new CArgs();
						argument.Out.Add(PAM.PAMMEMORYSIZE);
						argument.Out.Add(0x00001000);
                        argument.Out.Add(_PBXInfo);
                        RemoteClient.PostRemoteMessage(argument, args.In[1].ToString());
						break;
					case PAM.PAMSENDREQUEST:
						{
							IReqIdenti request;
							request = (IReqIdenti)args.In[1];
							// A rejected request goes straight back to its client with the
							// rejection code; accepted ones are answered later by ProcessRequests.
							retVal = QueueRequest(request);
							if (retVal != 0x00001000)
							{
                                request.ErrCode=retVal;
								ProcClientCallBack(request.LoginID, request); // クライアントにリクエストを返す
								if (Log.TransactionSt) DisplayTransaction(1, "PIM SENDREQUEST : NG");
							}
						}
						break;
					case PAM.PAMCANCELREQUEST:
						retVal = CancelRequest(args.In[1].ToString(), args.In[2].ToString());
						if (retVal != 0x00001000)
							if (Log.TransactionSt) DisplayTransaction(1, "PIM CANCELREQUEST : NG");
						break;
					case PAM.PAMCONNECTCHECK:
						LANStateCheck();
						break;
					case PAM.PAMTRANSACTIONLOG:
						Log.TransactionSt = (bool)args.In[1];
						Log.MATLogSt = (bool)args.In[2];
						break;
					case PAM.PAMCANCELTRANS:
						UserCancel();
						break;
					case PAM.PAMMATREQUEST:
						PIMREQUEST req = (PIMREQUEST)args.In[1];

						// req[0] selects the memory: 0 both, 1 STN only, 2 TRK only; req[1] names
						// the entry. Clearing sends no reply.
						if( req.PIMRequestType == PIMREQUEST.CLEARMEMORYLIST )
						{
							if( (int)req[0] == 0 )
							{
								PIMMemory.ATSTNMEMClear( (string)req[1] );
								PIMMemory.ATTRKMEMClear( (string)req[1] );
							}
							else if( (int)req[0] == 1 )
							{
								PIMMemory.ATSTNMEMClear( (string)req[1] );
							}
							else if( (int)req[0] == 2 )
							{
								PIMMemory.ATTRKMEMClear( (string)req[1] );
							}
						}
						if( req.PIMRequestType == PIMREQUEST.ISEXISTMEMORY )
						{
							bool ret = false;
							if( (int)req[0] == 0 )
							{
								ret = PIMMemory.IsATSTNMEM( (string)req[1] );
								ret |= PIMMemory.IsATTRKMEM( (string)req[1] );
							}
							else if( (int)req[0] == 1 )
							{
								ret = PIMMemory.IsATSTNMEM( (string)req[1] );
							}
							else if( (int)req[0] == 2 )
							{
								ret = PIMMemory.IsATTRKMEM( (string)req[1] );
							}
							
							// The reply is built in the incoming message's Out list and sent only
							// to the requesting login.
							args.Out.Add( PAM.PAMRESULTMATREQUEST );
							args.Out.Add( req );
							args.Out.Add( 0x00001000 );
							args.Out.Add( ret );
							try
							{
                                bool postResult = RemoteClient.PostRemoteMessage(args, req.LoginID); // 特定のクライアントにリモートメッセージを送る
								if (!(postResult))
								{
									LogDiagnosing.Log("pim.exe", "{0}", "PostRemoteMessage Err : ClientCallBack");
								}
							}
							catch
							{
								if (Log.TransactionSt) DisplayTransaction(1, "PIM ClientCallBack :NG");
							}
						}
						break;
				}
			}

			catch
			{
			}
		}
		/// <summary>
		/// 進捗表示ウィンドウにメッセージを送る
		/// </summary>
		/// <param name="ID">
		/// 進捗表示ウィンドウKEY情報</param>
		/// <param name="args">
		/// 進捗表示ウィンドウに送るメッセージ情報</param>
		private void SendBusyFormMessage(string ID, CArgs args)
		{
			// Uses SendRemoteMessage, where the other replies use PostRemoteMessage.
			RemoteClient.SendRemoteMessage(args, ID); // 特定のクライアントにリモートメッセージを送る
		}
		#region UIスレッド onnか否かを意識しないメソッド
		private void ExecMethod(object obj, string name, params object[] args)
		{
            System.Windows.Forms.MethodInvoker m = null;

			// Called off the UI thread, the reflective call is run through Invoke; otherwise it
			// runs directly. Either way, errors are ignored.
			if (this.InvokeRequired)
			{
				try
				{
                    if (m == null)
                    {
                        m = new MethodInvoker(() =>
                        {
                            obj.GetType().InvokeMember(name, BindingFlags.Public
                                                              | BindingFlags.NonPublic
                                                              | BindingFlags.Instance
                                                              | BindingFlags.InvokeMethod,
                                                       null,
                                                       obj,
                                                       args);
                        });
                    }
					this.Invoke(m);
				}
				catch
				{
				}
			}
			else
			{
				try
				{
					obj.GetType().InvokeMember(name, BindingFlags.Public
													  | BindingFlags.NonPublic
													  | BindingFlags.Instance
													  | BindingFlags.InvokeMethod,
											   null,
											   obj,
											   args);
				}
				catch
				{
				}
			}
		}

		private void SetProperty(object obj, string name, params object[] args)
		{
            System.Windows.Forms.MethodInvoker m = null;
			try
			{
                if (m == null)
                {
                    m = new MethodInvoker(() =>
                    {
                        obj.GetType().InvokeMember(name, BindingFlags.Public
                                                  | BindingFlags.NonPublic
                                                  | BindingFlags.Instance
                                                  | BindingFlags.SetProperty,
                                           null,
                                           obj,
                                           args);
                    });
                }
				// Always goes through Invoke, whatever thread calls it.
				this.Invoke(m);
			}
			catch
			{
			}
		}
		#endregion
	}
}

/*
 * Runs a hidden Windows Forms host that starts the PAM.exe process, links to it through a
 * RemotingClient, and works through the command list built from the first command-line argument.
 * Initialize must run first: it queues that argument, starts and links PAM, and then runs commands
 * one after another on a background thread, each completion callback starting the next. Outgoing
 * messages go through SendToPAM, which records the callback id that each reply should reach.
 * Replies arrive in RecvFromPAM, which either updates the progress dialog or routes the reply to
 * the callback registered under that id. When the list is empty the form disconnects, waits for
 * PAM to confirm the close, and exits the application.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Threading;
using System.Collections.Generic;
using MAT.Interface;
using MAT.Events;
using MAT.Cygnus;
using NORREVO;
using MAT.Remote;


namespace MAT.Application.Pbxi
{
    /// <summary>
    /// Callback routing has two layers: _ServerManager maps an id to the caller's delegate, while
    /// sendReqCallbackID, connectCallbackID and disconnectCallbackID map PAM traffic back to those
    /// ids; an entry in _ServerManager is removed once its callback runs.
    /// </summary>
    public class PBXComi : Form
    {
        private delegate bool AsyncDelegate();
        /// <summary>
        /// Suffix of the named mutex, prefixed with "/", that LoadtServer waits on to learn that
        /// PAM has finished starting.
        /// </summary>
        private static string LOADKEY = "MAT.Application.PAM";
        /// <summary>
        /// Progress dialog driven by BUSY_* messages from PAM; after Logout sets it to null, the
        /// Busy* members do nothing because their null-reference exceptions are caught.
        /// </summary>
        private ProgressDialog fBusy = new ProgressDialog();
        /// <summary>
        /// Starts at 0; Login in Initialize raises it to 1, so the first Logout, reached when the
        /// command list is empty, takes it to 0 and shuts down.
        /// </summary>
        private int _LoginCnt = 0;
        /// <summary>
        /// Created after PAM is linked because CmdExecute starts commands through it; cleared in
        /// Logout.
        /// </summary>
        private CommandManagement cmd;
        private System.ComponentModel.IContainer components = null;
        private RemotingClient RemoteClient;
        private string connectCallbackID;
        private string disconnectCallbackID;
        private int LoginCnt
        {
            get { return _LoginCnt; }
            set { _LoginCnt = value; }

        }
        /// <summary>
        /// Pending caller callbacks keyed by the GUID-based id from PostMessage; locked on the
        /// dictionary itself because it is filled on the caller's thread and read on thread-pool
        /// threads.
        /// </summary>
        private Dictionary<string, MAT.Interface.CallBack> _ServerManager = new Dictionary<string, MAT.Interface.CallBack>();
        /// <summary>
        /// Connection name reported by PAM on a successful ACC_CONNECT; empty means not connected,
        /// and Logout only sends a disconnect while it is non-empty.
        /// </summary>
        private String Connection = String.Empty;
        /// <summary>
        /// Maps a request's RequestID to the callback id of the ACC_REQUEST that sent it, so the
        /// matching ACC_RESPONSE can be routed; locked because sends and replies run on different
        /// threads.
        /// </summary>
        private Dictionary<string, string> sendReqCallbackID = new Dictionary<string, string>();
        private PostMessageDelegate PMD;
        private delegate void PostMessageDelegate(int message, CArgs args, MAT.Interface.CallBack callBack);

        public PBXComi()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Order matters: the command list must hold the argument before the worker thread reads
        /// it, and PAM must be linked before any command can send to it. Returns false without
        /// starting the thread if either step fails.
        /// </summary>
        public bool Initialize()
        {

            if (!AddCommandLine())
            {
                return false;
            }

            if (!LoadtServer())
            {
                return false;
            }

            this.Login();

            cmd = new CommandManagement(this);

            // The command chain starts on its own thread so Initialize can return; later steps run
            // on whichever thread invokes each completion callback.
            Thread exe = new Thread(new ThreadStart(CmdExecute));
            exe.Start();

            return true;
        }

        /// <summary>
        /// Takes only the first argument after the program path; with no argument, or if reading
        /// the arguments throws, an empty string goes to FileList.Add, whose result decides whether
        /// start-up continues.
        /// </summary>
        private bool AddCommandLine()
        {
            string com = string.Empty;
            try
            {
                string[] cmds = Environment.GetCommandLineArgs();
                if (cmds.Length > 1)
                {
                    com = cmds[1];
                }
            }
            catch
            {
                com = string.Empty;
            }
            return FileList.Add(com);
        }

        private void Login()
        {
            LoginCnt += 1;
        }

        private void Logout()
        {
            LoginCnt -= 1;

            // Reaching zero ends the program; the disconnect is awaited before the remoting link
            // is dropped, because PAM's closing reply arrives through that link.
            if (LoginCnt <= 0)
            {
                fBusy = null;
                cmd = null;

                // Serverが接続してる場合は解除
                if (Connection.Length > 0)
                {
                    DisConnect();
                }

                // PAM解除
                if (RemoteClient != null)
                {
                    RemoteClient.DisConnectServer();
                }

                // exit
                System.Windows.Forms.Application.Exit();
            }
        }

        public AutoResetEvent areClosed = new AutoResetEvent(false);

        /// <summary>
        /// Blocks the caller until RecvFromPAM sets areClosed for ACC_CLOSED, ACC_LINK_DOWN or
        /// ACC_DISCONNECT, including the ACC_DISCONNECT reply SendToPAM builds when posting fails.
        /// The event is reset first so an earlier signal cannot end the wait, and the wait sits in
        /// finally so it happens even if sending throws.
        /// </summary>
        private void DisConnect()
        {
            try
            {
                areClosed.Reset();

                // PAMRequest
                CArgs args = new CArgs();
                args.SetInArguments(new object[] { MAT.Cygnus.PAM.ACC_DISCONNECT });
                SendToPAM(ref args);
            }
            finally
            {
                areClosed.WaitOne();
            }
        }

        public delegate void CallBack();

        private void CmdCallBack()
        {
            CmdExecute();
        }

        /// <summary>
        /// Takes the next command and hands CmdCallBack to cmd.Start as its completion callback, so
        /// each finished command pulls the next; with three commands queued, the fourth call finds
        /// none and calls Logout.
        /// </summary>
        private void CmdExecute()
        {
            if (FileList.isNext)
            {
                string command = FileList.Next();

                cmd.Start(command, new CallBack(CmdCallBack));
            }
            else
            {
                Logout();
            }
        }


        #region ユーザキャンセル
        /// <summary>
        /// Goes straight to SendToPAM rather than through PostMessage, so no callback is registered
        /// for the cancel.
        /// </summary>
        public void UserCancel()
        {
            CArgs args = new CArgs();
            args.SetInArguments(new object[] { (int)MAT.Events.PBX.BREAK_TIMEOUT });

            SendToPAM(ref args);
        }
        #endregion

         
        #region 進捗画面制御

        /// <summary>
        /// 進捗画面のタイトルを指定します。
        /// </summary>
        public void BusyTitle(string argStr)
        {
            try
            {
                fBusy.Title = argStr;
            }
            catch
            {
            }
        }

        /// <summary>
        /// 進捗画面のメッセージを指定します。
        /// </summary>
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
        /// <summary>
        /// 進捗画面のメッセージを指定します。
        /// </summary>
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

        /// <summary>
        /// 進捗HTMLの表示を制御します。
        /// </summary>
        public void BusyVisible(bool val)
        {
            try
            {
                if (val)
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
        /// <summary>
        /// 進捗画面のプログレスのサイズを指定します。0から100の範囲です。
        /// </summary>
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
        /// <summary>
        /// 進捗画面のプログレスのType
        /// </summary>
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
        /// <summary>
        /// 進捗画面のプログレスのパーセンテージを指定します。
        /// </summary>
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
        #endregion


        #region クライアントメソッド

        /// <summary>
        /// Only COMI_END is forwarded to PAM; every other PBX message is ignored here.
        /// </summary>
        public void ProcMessage(MAT.Events.PBX message, ref CArgs args)
        {
            switch (message)
            {
                case MAT.Events.PBX.COMI_END:
                    SendToPAM(ref args);
                    break;
                default:
                    break;
            }

        }
        /// <summary>
        /// メッセージのポスト(PCからPL)
        /// </summary>
        public void PostMessage(int message, CArgs args, MAT.Interface.CallBack callBack)
        {
            // スレッドで動作させる場合はCallBackを事前に設定
            if (callBack != null)
            {
                // 一意のIDを設定[かぶらないよう置き換え]
                args.CallBackId = Guid.NewGuid().ToString().Replace('-', '.');
                // The id must be registered before the asynchronous send starts, since a reply can
                // come back on another thread as soon as the message is posted.
                lock (_ServerManager)
                {
                    _ServerManager.Add(args.CallBackId, callBack);
                }
            }

            // Runs PostMessageThread on a thread-pool thread; this field is replaced on every
            // call, and ThreadCallback ends each invocation through the delegate stored in the
            // async result rather than through the field.
            PMD = new PostMessageDelegate(this.PostMessageThread);
            // コールバック付き
            PMD.BeginInvoke(message, args, callBack, new AsyncCallback(ThreadCallback), null);
        }
        /// <summary>
        /// Shared completion for both kinds of asynchronous call; EndInvoke releases the invocation
        /// and rethrows here any exception the worker raised.
        /// </summary>
        internal void ThreadCallback(IAsyncResult ar)
        {
            System.Runtime.Remoting.Messaging.AsyncResult r = (System.Runtime.Remoting.Messaging.AsyncResult)ar;

            if (r.AsyncDelegate is PostMessageDelegate)
            {
                PostMessageDelegate io = r.AsyncDelegate as PostMessageDelegate;
                io.EndInvoke(ar);
            }
            else if (r.AsyncDelegate is CalBackMessageDelegate)
            {
                CalBackMessageDelegate outs = r.AsyncDelegate as CalBackMessageDelegate;
                outs.EndInvoke(ar);
            }
        }
        /// <summary>
        /// Only messages with the PBX bit set are handled; any other value is dropped without a
        /// reply.
        /// </summary>
        private void PostMessageThread(int message, CArgs args, MAT.Interface.CallBack callBack)
        {
            // PBXのとき
            if ((message & (int)MAT.Events.BitsMessage.PBX) > 0)
            {
                ProcMessage((MAT.Events.PBX)message, ref args);
            }
        }

        /// <summary>
        /// Dispatches asynchronously so that RecvFromPAM does not wait for the caller's callback
        /// code to finish.
        /// </summary>
        public void CallBackMessage(CArgs args)
        {
            if (args.CallBackId != String.Empty)
            {
                CalBackMessageDelegate outs = new CalBackMessageDelegate(this.CallBackMessageThread);
                outs.BeginInvoke(args, new AsyncCallback(ThreadCallback), null);
            }
        }
        /// <summary>
        /// Each callback runs at most once: it is invoked while the dictionary lock is held and
        /// then removed, so an id with no entry, such as one already used, is ignored.
        /// </summary>
        private void CallBackMessageThread(CArgs args)
        {
            lock (_ServerManager)
            {
                MAT.Interface.CallBack cb;
                if (_ServerManager.TryGetValue(args.CallBackId, out cb))
                {
                    cb(args);

                    // CallBack呼び出し後は、削除
                    _ServerManager.Remove(args.CallBackId);
                }
            }
        }
        private delegate void CalBackMessageDelegate(CArgs args);

        #endregion

        #region サーバ通信

        /// <summary>
        /// args.Out[0] is the PAM message code, and Out[1] onward is its payload. Connection,
        /// disconnection and response replies are routed to a pending callback id, while BUSY_*
        /// messages only update the progress dialog.
        /// </summary>
        private void RecvFromPAM(CArgs args)
        {
            string callbackId = "";
            int msg = (int)args.Out[0];
            switch ((MAT.Cygnus.PAM)msg)
            {
                // The request object in Out[1] carries the RequestID that SendToPAM stored, so the
                // entry is found and removed in one locked step.
                case MAT.Cygnus.PAM.ACC_RESPONSE:
                    lock (sendReqCallbackID)
                    {
                        if (sendReqCallbackID.TryGetValue(GetReqId(args.Out[1]), out callbackId))
                        {
                            sendReqCallbackID.Remove(GetReqId(args.Out[1]));
                        }
                    }
                    break;
                case MAT.Cygnus.PAM.ACC_CONNECT:
                    callbackId = connectCallbackID;
                    connectCallbackID = null;
                    // A reply missing its status is padded to [ACC_CONNECT, CONNECT_FAILED, ""],
                    // so Out[1] exists below and the caller sees a failure.
                    if (args.Out.Count < 2)
                    {
                        args.Out.Add((int)ErrCD.CONNECT_FAILED);
                        args.Out.Add("");
                    }
                    // Three status codes count as connected; for example, Out = [ACC_CONNECT,
                    // NORMAL, "x"] sets Connection to "x", and the callback later receives
                    // [NORMAL, "x"].
                    if ((int)args.Out[1] == (int)ErrCD.NORMAL
                        || (int)args.Out[1] == (int)ErrCD.ALREADY_CONNECTED
                        || (int)args.Out[1] == (int)ErrCD.CONNECTED_WARNING)
                    {
                        Connection = args.Out[2].ToString();
                    }
                    break;
                // Releases a waiting DisConnect and returns early, so no callback is invoked for
                // ACC_CLOSED.
                case MAT.Cygnus.PAM.ACC_CLOSED:
                    areClosed.Set();
                    Connection = "";
                    return;
                case MAT.Cygnus.PAM.ACC_LINK_DOWN:
                    // A lost link is handled like a disconnect: the pending disconnect callback is
                    // notified and any DisConnect wait ends.
                    callbackId = disconnectCallbackID;
                    Connection = "";
                    areClosed.Set();
                    break;
                case MAT.Cygnus.PAM.ACC_DISCONNECT:
                    callbackId = disconnectCallbackID;
                    Connection = "";
                    areClosed.Set();
                    break;
                case MAT.Cygnus.PAM.BUSY_VISIBLE:
                    BusyVisible((bool)args.Out[1]);
                    break;
                case MAT.Cygnus.PAM.BUSY_TITLE:
                    BusyTitle((string)args.Out[1]);
                    break;
                case MAT.Cygnus.PAM.BUSY_MESSAGE:
                    BusyMessage((string)args.Out[1]);
                    break;
                case MAT.Cygnus.PAM.BUSY_MODEM_MESSAGE:
                    BusyModemMessage((string)args.Out[1]);
                    break;
                case MAT.Cygnus.PAM.BUSY_PROGRESS:
                    BusyProgressBarValue = (int)args.Out[1];
                    break;
                case MAT.Cygnus.PAM.BUSY_TYPE:
                    BusyType = (int)args.Out[1];
                    break;
                case MAT.Cygnus.PAM.BUSY_PER:
                    BusyPer = (string)args.Out[1];
                    break;
            }

            // The message code is removed first so the callback's Out starts at the status or the
            // response object.
            if (!string.IsNullOrEmpty(callbackId))
            {
                args.Out.RemoveAt(0);
                args.CallBackId = callbackId;
                CallBackMessage(args);
            }
        }

        /// <summary>
        /// Starts PAM.exe from the application folder, waits up to 10 s for its input-idle state
        /// and up to 10 s more on the named mutex, then links to it. Start-up exceptions are
        /// swallowed, and only the link result decides success.
        /// </summary>
        public bool LoadtServer()
        {
            bool ret = false;
            using (Process proc = new Process())
            {
                try
                {
                    try
                    {
                        string path = System.IO.Path.Combine(OPProperties.AppFullPath, "PAM.exe");
                        proc.StartInfo.FileName = path;
                        proc.Start();
                        proc.WaitForInputIdle(10000);

                        // PAMの起動完了を待つ
                        using (Mutex mutex = new Mutex(false, "/" + LOADKEY))
                        {
                            if (mutex.WaitOne(10000, false))
                            {
                                mutex.ReleaseMutex();
                            }
                            mutex.Close();
                        }
                    }
                    catch
                    {
                    }
                }
                finally
                {
                    // Close releases this Process object's resources; PAM itself keeps running.
                    proc.Close();
                }
            }

            // Under Mono neither wait above holds (no input-idle state, named mutexes are not
            // shared between processes), so the link is tried again while PAM starts, up to 10 s.
            for (int retry = 0; !(ret = LinkServer()) && retry < 50; retry++)
            {
                Thread.Sleep(200);
            }
            // The loop makes at most 51 link attempts with 50 sleeps of 200 ms between them, and
            // ret holds the result of the last attempt.
            return ret;
        }

        /// <summary>
        /// Builds a fresh RemotingClient on each attempt with RecvFromPAM as its receive callback;
        /// a refused link is logged, and any exception counts as failure.
        /// </summary>
        private bool LinkServer()
        {
            try
            {
                RemoteClient = new RemotingClient("PAM", new MAT.Interface.CallBack(RecvFromPAM));
                if (RemoteClient.LinkupServer())
                {
                    return true;
                }
                AppLog.Log("RemoteClient Linkup Error");
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Before posting, records which callback id the reply should reach. ACC_REQUEST ids are
        /// stored per request id, while connect and disconnect each use one slot, so a second
        /// pending connect replaces the first.
        /// </summary>
        private void SendToPAM(ref CArgs args)
        {
            string reqId;
            CArgs errArgs;
            int msg = (int)args.In[0];
            switch ((MAT.Cygnus.PAM)msg)
            {
                case MAT.Cygnus.PAM.ACC_REQUEST:
                    lock (sendReqCallbackID)
                    {
                        reqId = GetReqId(args.In[1]);
                        sendReqCallbackID[reqId] = args.CallBackId;
                    }
                    break;
                case MAT.Cygnus.PAM.ACC_DISCONNECT:
                    disconnectCallbackID = args.CallBackId;
                    break;
                case MAT.Cygnus.PAM.ACC_CONNECT:
                    connectCallbackID = args.CallBackId;
                    break;
            }

            // 送信失敗時はエラーとして応答
            if (RemoteClient != null && !RemoteClient.PostRemoteMessage(args))
            {
                // On a failed post, a reply is built and fed to RecvFromPAM, so callers get the
                // same routing as for a real reply.
                errArgs = new CArgs();
                errArgs.In = args.In;
                // A request gets an ACC_RESPONSE that carries the request with ErrCode set, which
                // matches its entry in sendReqCallbackID. Any other message gets [message,
                // REMOTE_ERROR], so a failed ACC_DISCONNECT still sets areClosed.
                if ((int)args.In[0] == (int)MAT.Cygnus.PAM.ACC_REQUEST)
                {
                    ((IReqIdenti)args.In[1]).ErrCode = (int)ErrCD.REMOTE_ERROR;
                    errArgs.SetOutArguments(new object[] { (int)MAT.Cygnus.PAM.ACC_RESPONSE, args.In[1] });
                }
                else
                {
                    errArgs.SetOutArguments(new object[] { args.In[0], ErrCD.REMOTE_ERROR });
                }
                RecvFromPAM(errArgs);
            }
        }

        /// <summary>
        /// Returns the RequestID of an IReqIdenti, or an empty string for anything else, including
        /// null.
        /// </summary>
        private string GetReqId(object obj)
        {
            IReqIdenti req = obj as IReqIdenti;
            string id = string.Empty;
            if (req != null)
            {
                id = req.RequestID;
            }
            return id;
        }

        #endregion

        /// <summary>
        /// Disposes the designer container, then the form itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout; the form's properties are applied from the resources for PBXComi.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PBXComi));
            this.SuspendLayout();
            // 
            // PBXComi
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Font = null;
            this.Icon = null;
            this.Name = "PBXComi";
            this.ResumeLayout(false);

        }
    }
}

/*
 * Hosts an external FTP server process and drives it over .NET remoting IPC as a plugin form.
 * Construction registers the IPC client channel, launches matftps.exe, obtains the shared remote
 * proxy and sends a login; disposing the form sends a logout. Every request to the server goes
 * through RequestMatFtps as a string list whose first item is a command name, with the reply
 * filled into a second list. ProcMessage is the entry point from the host: a reload restarts the
 * server and sends a display command, and received commands are mapped in RecvExeMessage from
 * FTPACC_ names to MATFTPS_ requests, answering "GOOD" or "BAD" first.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;



using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using NORREVO;



namespace MAT.Application
{
    public partial class ftpacc : Form, MAT.Interface.IPlugin, MAT.Interface.IMATPluginBase
    {
        /// <summary>
        /// Static, so every instance shares one proxy; it is reassigned on each RunFTPServer call,
        /// including the restarts triggered by failed requests.
        /// </summary>
        public static MatFtps.MatFtpRemObj RemtClt;

        /// <summary>
        /// Set true once InitializeComponent has returned in the constructor, and handed back to
        /// the host by InitializeMATPlugin.
        /// </summary>
        private bool InitializeStatus;
        /// <summary>
        /// Null until InitializeMATPlugin runs, so SendMessage and PostMessage must not be called
        /// before it.
        /// </summary>
        private MAT.Interface.IMATBase ObjMATBase;
        public ftpacc()
        {
            InitializeComponent();
            InitializeStatus = true;
            StartPosition = FormStartPosition.CenterScreen;

            // Registering a second channel named "ftpacc" in the same process throws; the
            // exception is only logged and construction goes on with the existing registration.
            // The binary formatter is the one .NET takes for a null sink provider, which Mono's
            // IpcClientChannel does not accept.
            IpcClientChannel clientChannel = new IpcClientChannel("ftpacc", new BinaryClientFormatterSinkProvider());
            try
            {
                ChannelServices.RegisterChannel(clientChannel, false);
            }
            catch (Exception e)
            {
                LogDiagnosing.Log("ftpacc.dll", "[LEVEL-5][RunFTPServer]{0}", e.ToString());

            }
            // Login comes after the server start so the proxy exists; if the server is
            // unreachable, the failed login triggers another start attempt.
            RunFTPServer();
            LoginFTPD();
            // Logout is tied to the Disposed event, so it runs on whichever thread disposes the
            // form.
            Disposed += delegate { LogoutFTPD(); };
        }
        /// <summary>
        /// The logout is sent when the form is disposed, not from the finalizer thread.
        /// </summary>
        ~ftpacc()
        {
        }
        /// <summary>
        /// Starts a new server process on every call without checking for one already running. The
        /// proxy is created even when the start fails, because obtaining it does not contact the
        /// server; connection errors appear only at the first remote call.
        /// </summary>
        private void RunFTPServer()
        {
            System.Diagnostics.Process p = new System.Diagnostics.Process();
            try
            {
                
                // Joined as the pbx module joins PAM.exe: with a "\" before the name, Mono would
                // look for the server's DLLs in the folder above.
                p.StartInfo.FileName = System.IO.Path.Combine(NORREVO.OPProperties.AppFullPath, "matftps.exe");
                p.Start();
                // Gives the server two seconds to open its IPC port before any request is sent.
                System.Threading.Thread.Sleep(2000);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message + "\n" + p.StartInfo.FileName);
            }
            RemtClt = (MatFtps.MatFtpRemObj)Activator.GetObject(typeof(MatFtps.MatFtpRemObj), "ipc://IPSFTPSERVER/MatFtpRemObj");
        }
        /// <summary>
        /// Returns the server's own result. On any exception it restarts the server and returns
        /// false without resending, so the current request counts as failed and _res may stay
        /// empty.
        /// </summary>
        private bool RequestMatFtps(List<string> _req, ref List<string> _res)
        {
            try
            {
                return RemtClt.matftpRequest(_req, ref _res);
            }
            catch
            {
                RunFTPServer();
            }
            return false;
        }
        private void DispFTPD()
        {
            // The request list; the second list receives the server's reply.
            List<string> _ = new List<string>();
            List<string> __ = new List<string>();

            _.Add("MATFTPS_DISP");
            RequestMatFtps(_, ref __);
        }
        private void LoginFTPD()
        {
            List<string> _ = new List<string>();
            List<string> __ = new List<string>();

            _.Add("MATFTPS_LOGIN");
            RequestMatFtps(_, ref __);
        }
        private void LogoutFTPD()
        {
            List<string> _ = new List<string>();
            List<string> __ = new List<string>();

            _.Add("MATFTPS_LOGOUT");
            RequestMatFtps(_, ref __);
        }

        private bool InitializeMATPlugin(MAT.Interface.IMATBase Base)
        {
            ObjMATBase = Base;
            return InitializeStatus;
        }
        /// <summary>
        /// 發送訊息給Controller
        /// </summary>
        /// <param name="message">發送的訊息代碼</param>
        /// <param name="args">訊息參數</param>
        private void SendMessage(int message, ref MAT.Interface.CArgs args)
        {
            ObjMATBase.SendMessage(message, ref args);
        }
        private void PostMessage(int message, MAT.Interface.CArgs args, MAT.Interface.CallBack callBack)
        {
            ObjMATBase.PostMessage(message, args, callBack);
        }
        /// <summary>
        /// Marshals the add onto c's UI thread when called from another thread; the result is true
        /// whichever branch runs.
        /// </summary>
        private bool AddToControl(Control c, Control obj)
        {
            bool bRtn = true;

            if (c.InvokeRequired)
            {
                c.Invoke(new MethodInvoker(delegate
                {
                    try
                    {
                        c.Controls.Add(obj);
                    }
                    catch
                    {
                    }
                }));
            }
            else
            {
                c.Controls.Add(obj);
            }

            return bRtn;
        }
        /// <summary>
        /// Calls an instance method by name through reflection, public or non-public, on the form's
        /// thread; the return value is discarded and exceptions are caught.
        /// </summary>
        private void ExecMethod(object obj, string name, params object[] args)
        {
            if (this.InvokeRequired)
            {
                try
                {
                    this.Invoke(new MethodInvoker(delegate
                    {
                        obj.GetType().InvokeMember(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.InvokeMethod, null, obj, args);
                    }));
                }
                catch
                {
                }
            }
            else
            {
                try
                {
                    obj.GetType().InvokeMember(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.InvokeMethod, null, obj, args);
                }
                catch
                {
                }
            }


        }
        /// <summary>
        /// Reruns the designer's layout code, marshalled to the form's thread when needed.
        /// </summary>
        private void InitComponent()
        {
            if (this.InvokeRequired)
            {
                try
                {
                    this.Invoke(new MethodInvoker(delegate
                    {
                        InitializeComponent();
                    }));
                }
                catch
                {
                }
            }
            else
            {
                try
                {
                    InitializeComponent();
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// Only reload and received-command messages are handled; all others are ignored.
        /// </summary>
        public void ProcMessage(MAT.Events.Plugin message, ref MAT.Interface.CArgs args)
        {
            switch (message)
            {
                case MAT.Events.Plugin.PLUGIN_RELOAD_CODE:
                    // Restarts the server, then sends a display request to it.
                    RunFTPServer();
                    DispFTPD();
                    break;
                case MAT.Events.Plugin.PLUGIN_RECV_CMD:
                    RecvExeMessage(args);
                    break;
            }
        }
        private void RecvExeMessage(MAT.Interface.CArgs args)
        {
            List<string> _ = new List<string>();
            List<string> __ = new List<string>();

            // The command name is read from In[1]; a null or empty name returns with no out
            // arguments set.
            if (String.IsNullOrEmpty((string)args.In[1])) return;
            try
            {
                switch ((string)args.In[1])
                {
                    case "FTPACC_START":
                        _.Add("MATFTPS_START");
                        // The optional third item is the start argument; an empty string is sent
                        // when it is absent, so the server always gets two items, e.g. In = [x,
                        // "FTPACC_START"] becomes ["MATFTPS_START", ""].
                        if (3 <= args.In.Count)
                        {
                            _.Add((string)args.In[2]);
                        }
                        else
                        {
                            _.Add("");
                        }
                        if (RequestMatFtps(_, ref __))
                            args.SetOutArguments("GOOD");
                        else
                            args.SetOutArguments("BAD");
                        break;
                    case "FTPACC_STOP":
                        _.Add("MATFTPS_STOP");
                        if (RequestMatFtps(_, ref __))
                            args.SetOutArguments("GOOD");
                        else
                            args.SetOutArguments("BAD");
                        break;
                    case "FTPACC_USERINFO":
                        _.Add("MATFTPS_USERINFO");
                        // In[2] must exist; if it is missing, the exception is caught below and
                        // the answer is "BAD". On success the reply must hold at least three
                        // items.
                        _.Add(args.In[2].ToString());
                        if (RequestMatFtps(_, ref __))
                            args.SetOutArguments("GOOD", __[0], __[1], __[2]);
                        else
                            args.SetOutArguments("BAD");
                        break;
                    case "FTPACC_CHANGEUSERINFO":
                        _.Add("MATFTPS_CHANGEUSERINFO");
                        // Three arguments are forwarded in order from In[2], In[3] and In[4].
                        _.Add(args.In[2].ToString());
                        _.Add(args.In[3].ToString());
                        _.Add(args.In[4].ToString());
                        if (RequestMatFtps(_, ref __))
                            args.SetOutArguments("GOOD");
                        else
                            args.SetOutArguments("BAD");
                        break;
                    case "FTPACC_FILELIST":
                        _.Add("MATFTPS_FILELIST");
                        // Both branches return __[0]; if the reply is empty, the index throws and
                        // the catch turns the answer into "BAD".
                        if (RequestMatFtps(_, ref __))
                            args.SetOutArguments("GOOD", __[0]);
                        else
                            args.SetOutArguments("BAD", __[0]);
                        break;
                    case "FTPACC_USERLIST":
                        _.Add("MATFTPS_USERLIST");
                        if (RequestMatFtps(_, ref __))
                        {
                            // Items are appended to Out one by one, so the answer is "GOOD"
                            // followed by every reply item, however many there are.
                            args.Out.Add("GOOD");
                            foreach (var x in __)
                                args.Out.Add(x);
                        }
                        else
                        {
                            args.SetOutArguments("BAD");
                        }
                        break;
                    case "FTPACC_IPADDRESS":
                        _.Add("MATFTPS_IPADDRESS");
                        // On success the reply must hold at least two items.
                        if (RequestMatFtps(_, ref __))
                            args.SetOutArguments("GOOD", __[0], __[1]);
                        else
                            args.SetOutArguments("BAD");
                        break;
                    default:
                        // Unknown command names are answered with "BAD".
                        args.SetOutArguments("BAD");
                        break;
                }


            }
            catch (Exception ex)
            {
                // Any exception in the switch, such as a missing argument or too short a reply, is
                // logged and answered with "BAD".
                LogDiagnosing.Log("ftpacc.dll", "[LEVEL-Exception][RecvExeMessage]{0}", ex.ToString());
                args.SetOutArguments("BAD");
            }

        }
    }
}

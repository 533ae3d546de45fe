/*
 * Hosts the server side of the IPC messaging that RemotingClient uses. RegistoryServerStart opens
 * a port under the server name and publishes two objects: a registration object whose calls reach
 * OnRegistServer, and a OneWayRemotingMessage<string> whose calls reach OnUnRegistServer. Each
 * registered client id gets its own OneWayRemotingMessage<CArgs>, which is published at
 * '<id>.<type name>', stored in _ServerManager and announced through the connect event. Messages
 * on that object go to the local OnLocalCallBack via ProcRemotingMessage.
 * ProcClientRemotingMessage sends to one client and BroadCastMessage sends to all, in both cases
 * by calling the object each client published on its own port. Disconnect ends the leases and
 * unregisters the port.
 */
using System;
using System.Collections.Generic;

using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Security.Permissions;
using System.Collections;
using System.Runtime.Serialization.Formatters;


using MAT.Interface;

namespace MAT.Remote
{
    public class RemotingServer : IDisposable
    {
        IpcChannel _regServerChannel;
        TwoWayRegistServerMessage _regServer;
        OneWayRemotingMessage<string> _unregServer;
        string _regServerName;
        OnLocalCallBack _callBackHandler;
        /// <summary>
        /// Same lock-free add/remove loop as the client's events; handlers end up in
        /// _callBackHandler.
        /// </summary>
        private event OnLocalCallBack _callBack
        {
            add
            {
                OnLocalCallBack snapshot;
                OnLocalCallBack secondSnapshot;
                do
                {
                    snapshot = _callBackHandler;
                    OnLocalCallBack combined
                        = (OnLocalCallBack)System.Delegate.Combine(snapshot, value);
                    secondSnapshot = System.Threading.Interlocked.CompareExchange(ref _callBackHandler, combined, snapshot);
                }
                while (snapshot != secondSnapshot);
            }
            remove
            {
                OnLocalCallBack snapshot;
                OnLocalCallBack secondSnapshot;
                do
                {
                    snapshot = _callBackHandler;
                    OnLocalCallBack removed
                        = (OnLocalCallBack)System.Delegate.Remove(snapshot, value);
                    secondSnapshot = System.Threading.Interlocked.CompareExchange(ref _callBackHandler, removed, snapshot);
                }
                while (snapshot != secondSnapshot);
            }
        }
        /// <summary>
        /// Called directly by OnRegistServer with the new client's id.
        /// </summary>
        private OnConnectionEvent _onConnectClientHandler;
        private event OnConnectionEvent _onConnectClient
        {
            add
            {
                OnConnectionEvent snapshot;
                OnConnectionEvent secondSnapshot;
                do
                {
                    snapshot = _onConnectClientHandler;
                    OnConnectionEvent combined
                        = (OnConnectionEvent)System.Delegate.Combine(snapshot, value);
                    secondSnapshot = System.Threading.Interlocked.CompareExchange(ref _onConnectClientHandler, combined, snapshot);
                }
                while (snapshot != secondSnapshot);
            }
            remove
            {
                OnConnectionEvent snapshot;
                OnConnectionEvent secondSnapshot;
                do
                {
                    snapshot = _onConnectClientHandler;
                    OnConnectionEvent removed
                        = (OnConnectionEvent)System.Delegate.Remove(snapshot, value);
                    secondSnapshot = System.Threading.Interlocked.CompareExchange(ref _onConnectClientHandler, removed, snapshot);
                }
                while (snapshot != secondSnapshot);
            }
        }
        /// <summary>
        /// Called directly by OnUnRegistServer with the removed client's id.
        /// </summary>
        private OnConnectionEvent _onDisconnectClientHandler;
        private event OnConnectionEvent _onDisconnectClient
        {
            add
            {
                OnConnectionEvent snapshot;
                OnConnectionEvent secondSnapshot;
                do
                {
                    snapshot = _onDisconnectClientHandler;
                    OnConnectionEvent combined
                        = (OnConnectionEvent)System.Delegate.Combine(snapshot, value);
                    secondSnapshot = System.Threading.Interlocked.CompareExchange(ref _onDisconnectClientHandler, combined, snapshot);
                }
                while (snapshot != secondSnapshot);
            }
            remove
            {
                OnConnectionEvent snapshot;
                OnConnectionEvent secondSnapshot;
                do
                {
                    snapshot = _onDisconnectClientHandler;
                    OnConnectionEvent removed
                        = (OnConnectionEvent)System.Delegate.Remove(snapshot, value);
                    secondSnapshot = System.Threading.Interlocked.CompareExchange(ref _onDisconnectClientHandler, removed, snapshot);
                }
                while (snapshot != secondSnapshot);
            }
        }

        /// <summary>
        /// The public accessors forward to the private lock-free events, so handlers land in the
        /// handler fields above.
        /// </summary>
        public event OnConnectionEvent OnConnectClintEvent
        {
            add { _onConnectClient += value; }
            remove { _onConnectClient -= value; }
        }

        public event OnConnectionEvent OnDisconnectClientEvent
        {
            add { _onDisconnectClient += value; }
            remove { _onDisconnectClient -= value; }
        }

        /// <summary>
        /// Maps each client id to the object published for it; locked during registration,
        /// unregistration and the broadcast key snapshot.
        /// </summary>
        Dictionary<string, OneWayRemotingMessage<CArgs>> _ServerManager;

        /// <summary>
        /// Leaves the server stopped; RegistoryServerStart must be called before clients can
        /// register.
        /// </summary>
        public RemotingServer()
        {
            _ServerManager = new Dictionary<string, OneWayRemotingMessage<CArgs>>();
        }

        /// <summary>
        /// Starts listening immediately; a start failure, which RegistoryServerStart reports as
        /// false, is ignored here.
        /// </summary>
        public RemotingServer(string serverName, OnLocalCallBack callBack)
        {
            try
            {
                _ServerManager = new Dictionary<string, OneWayRemotingMessage<CArgs>>();
                RegistoryServerStart(serverName ,callBack);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Wires only the connect and disconnect handlers; RegistoryServerStart still has to be
        /// called to open the port.
        /// </summary>
        public RemotingServer(string serverName, OnLocalCallBack callBack, OnConnectionEvent conn, OnConnectionEvent disconn)
        {
            try
            {
                _ServerManager = new Dictionary<string, OneWayRemotingMessage<CArgs>>();

                OnConnectClintEvent += conn;
                OnDisconnectClientEvent += disconn;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>接続機能開始</summary>
        public bool RegistoryServerStart(string serverName, OnLocalCallBack callBack)
        {
            try
            {
                // A null callBack throws here, so the method returns false before any channel is
                // opened.
                _callBack += callBack.Invoke;
                this._regServerName = serverName;

                BinaryServerFormatterSinkProvider provider = new BinaryServerFormatterSinkProvider();
                provider.TypeFilterLevel = TypeFilterLevel.Low;

                IDictionary propertyBag = new Hashtable();
                propertyBag.Add("name", string.Empty);
                propertyBag.Add("portName", _regServerName);
                propertyBag.Add("secure", false);

                // This unnamed channel, which is not kept in a field, carries outgoing calls to
                // the clients' ports.
                ChannelServices.RegisterChannel(new IpcChannel(), false);

                _regServerChannel = new IpcChannel(propertyBag, null, provider);
                ChannelServices.RegisterChannel(_regServerChannel, false);

                _regServer = new TwoWayRegistServerMessage();
                _regServer._eventOnRegistServerMessage += OnRegistServer;
                // Published at the URI that RemotingClient.LinkupServer connects to.
                RemotingServices.Marshal(_regServer, typeof(TwoWayRegistServerMessage).ToString(), typeof(TwoWayRegistServerMessage));

                _unregServer = new OneWayRemotingMessage<string>();
                _unregServer.EventOnRemoteMessage += OnUnRegistServer;
                // Published at the URI RemotingClient.DisConnectServer calls, passing the client
                // id as the string message.
                RemotingServices.Marshal(_unregServer, typeof(OneWayRemotingMessage<string>).ToString(), typeof(OneWayRemotingMessage<string>));
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
        /// <summary>接続依頼されたらPortを開く</summary>
        private void OnRegistServer(string originalId)
        {
            OneWayRemotingMessage<CArgs> obj;
            try
            {
                lock (_ServerManager)
                {
                    // Registering an id that is already known keeps the existing object and raises
                    // no second connect event.
                    if (!_ServerManager.TryGetValue(originalId, out obj))
                    {
                        obj = new OneWayRemotingMessage<CArgs>();
                        obj.EventOnRemoteMessage += ProcRemotingMessage;
                        // For id X, the URI is 'X.' followed by the full type name, matching what
                        // the client's one-argument Post and Send overloads build.
                        RemotingServices.Marshal(obj, string.Format("{0}.{1}", originalId, typeof(OneWayRemotingMessage<CArgs>).ToString()), typeof(OneWayRemotingMessage<CArgs>));
                        // Added only after Marshal succeeds; if Marshal throws, the catch leaves
                        // the map unchanged.
                        _ServerManager.Add(originalId, obj);
                        //クライアント接続イベントを発生させる
                        _onConnectClientHandler(originalId);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        public void ClientDelete(string id)
        {
            // Performs the same removal a client triggers when it unregisters; the second argument
            // is unused.
            OnUnRegistServer(id, string.Empty);
        }

        /// <summary>切断依頼されたらPortを削除</summary>
        private string OnUnRegistServer(string originalId, string none)
        {
            OneWayRemotingMessage<CArgs> obj;
            try
            {
                lock (_ServerManager)
                {
                    // Unknown ids are ignored, so unregistering the same id twice does nothing the
                    // second time.
                    if (_ServerManager.TryGetValue(originalId, out obj))
                    {
                        // Disconnect frees the URI so that the same id can register again later.
                        RemotingServices.Disconnect(obj);
                        _ServerManager.Remove(originalId); 
                        //クライアント切断イベントを発生させる
                        _onDisconnectClientHandler(originalId);
                    }
                }
            }
            catch (Exception)
            {
            }
            // Returned as the reply to the client's OnSendRemoteMessage call.
            return string.Empty;
        }
        /// <summary>コールバックせずにクライアントからのメッセージを受け取り、ローカルで処理するだけのもの</summary>
        private CArgs ProcRemotingMessage(CArgs arg, string guid)
        {
            CArgs ret = arg;
            try
            {
                if (null != _callBackHandler)
                {
                    // The guid is the client's id for posted messages and string.Empty for sent
                    // ones; the callback's result becomes the reply to a Send.
                    ret = _callBackHandler(arg, guid);
                }
            }
            catch (Exception)
            {
            }
            return ret;
        }

        public bool ProcClientRemotingMessage(CArgs args, string guid)
        {
            bool ret = true;
            try
            {
                // An empty guid returns true without sending anything.
                if (guid != string.Empty)
                {
                    if (_ServerManager.ContainsKey(guid))
                    {
                        // Reaches the object the client published on its own port, which is named
                        // after its id.
                        IBridgeGen<CArgs> server = Activator.GetObject(typeof(IBridgeGen<CArgs>), string.Format("ipc://{0}/{1}", guid, typeof(OneWayRemotingMessage<CArgs>).ToString())) as IBridgeGen<CArgs>;
                        if (null != server)
                        {
                            server.OnPostRemoteMessage(args, guid);
                        }
                    }
                    else
                    {
                        // Ids that never registered, or were already removed, give false.
                        ret = false;
                    }
                }
            }
            catch (Exception)
            {
                ret = false;
            }
            return ret;
        }
#region "IDraspose メンバ"

        void IDisposable.Dispose()
        {
            Disconnect();
        }

        public void Disconnect()
        {
            try
            {
                if (null != _regServer)
                {
                    _regServer.EndLease();
                }
            }
            catch (Exception)
            {
            }

            try
            {
                if (null != _regServer)
                {
                    // Keys are copied first because removing from a Dictionary while enumerating
                    // its Keys throws. Entries are cleared only when the registration object
                    // exists.
                    foreach (string key in new List<string>(_ServerManager.Keys))
                    {
                        if (_ServerManager[key] != null)
                        {
                            // Ends each per-client lease; unlike OnUnRegistServer, this path
                            // raises no disconnect event.
                            _ServerManager[key].EndLease();
                            _ServerManager.Remove(key);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            try
            {
                if (null != _unregServer)
                {
                    _unregServer.EndLease();
                }
            }
            catch (Exception)
            {
            }
            
            try
            {
                if (null != this._regServerChannel)
                {
                    // Only the named listening channel is unregistered here.
                    ChannelServices.UnregisterChannel(_regServerChannel);
                }

            }
            catch (Exception)
            {
            }
            
            
            if (null != _callBackHandler)
            {
                _callBackHandler = null;
            }
        }
        #endregion

        public void BroadCastMessage(CArgs arg)
        {
            IBridgeGen<CArgs> server;
            List<string> keys;
            lock (_ServerManager)
            {
                // Keys are copied under the lock so that the remote calls below run without
                // holding it.
                keys = new List<string>(_ServerManager.Keys);
            }
            foreach (string key in keys)
            {
                server = Activator.GetObject(typeof(IBridgeGen<CArgs>), string.Format("ipc://{0}/{1}", key, typeof(OneWayRemotingMessage<CArgs>).ToString())) as IBridgeGen<CArgs>;
                if (null != server)
                {
                    // Each send is synchronous and its reply is discarded. An exception from one
                    // client is not caught here, so it ends the loop and reaches the caller.
                    server.OnSendRemoteMessage(arg);
                }
            }

        }
        public int Connections
        {
            // Number of registered clients, read without taking the lock.
            get { return _ServerManager.Count; }
        }
    }
}

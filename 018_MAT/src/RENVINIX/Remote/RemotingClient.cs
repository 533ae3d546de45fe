/*
 * Connects this process to a RemotingServer over IPC and exchanges CArgs messages with it.
 * LinkupServer registers a client id with the server, then opens an IPC port named after that id
 * and publishes its own OneWayRemotingMessage there so the server can call back. Incoming messages
 * reach the constructor's CallBack through OnRemoteMessageCallBack. Post and Send target either
 * the server-side object created for this id or, given an explicit id, the object on that port.
 * DisConnectServer withdraws the published object and channels and asks the server to drop the id;
 * it also runs after a failed LinkupServer and on Dispose.
 */
using System;
using System.Collections.Generic;

using MAT.Interface;

using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Remoting.Channels;
using System.Security.Permissions;

using System.Collections;
using System.Runtime.Serialization.Formatters;

namespace MAT.Remote
{
    public class RemotingClient : IDisposable
    {
        /// <summary>
        /// Client id, used both as this client's IPC port name and as the prefix of its object's
        /// URI on the server.
        /// </summary>
        string _guid;
        IpcChannel _clientChannel;
        IpcChannel _returnChannel;
        OneWayRemotingMessage<CArgs> _clientMessage;
        string _serverName;
        CallBack _callBackHandler;
        /// <summary>
        /// Same lock-free add/remove loop as in OneWayRemotingMessage; the combined delegate lives
        /// in _callBackHandler.
        /// </summary>
        private event CallBack _callBack
        {
            add
            {
                CallBack snapshot;
                CallBack secondSnapshot;
                do
                {
                    snapshot = _callBackHandler;
                    CallBack combined
                        = (CallBack)System.Delegate.Combine(snapshot, value);
                    secondSnapshot = System.Threading.Interlocked.CompareExchange(ref _callBackHandler, combined, snapshot);
                }
                while (snapshot != secondSnapshot);
            }
            remove
            {
                CallBack snapshot;
                CallBack secondSnapshot;
                do
                {
                    snapshot = _callBackHandler;
                    CallBack removed
                        = (CallBack)System.Delegate.Remove(snapshot, value);
                    secondSnapshot = System.Threading.Interlocked.CompareExchange(ref _callBackHandler, removed, snapshot);
                }
                while (snapshot != secondSnapshot);
            }
        }
        public RemotingClient(string serverName , CallBack callBack)
        {
            try
            {
                this._serverName = serverName;
                // Each '-' in the GUID text becomes '.', giving 32 hex digits separated by four
                // dots.
                this._guid = Guid.NewGuid().ToString().Replace('-', '.');
                // A null callBack throws on .Invoke and is swallowed, leaving no handler attached.
                _callBack += callBack.Invoke;
            }
            catch (Exception)
            {
            }
        }
        public bool LinkupServer()
        {
            bool bConnect = false;
            try
            {
                // The unnamed channel is registered first so that the outgoing proxy calls below
                // have a client channel to use.
                _returnChannel = new IpcChannel();

                ChannelServices.RegisterChannel(_returnChannel, false);
                
                // GetObject only builds a proxy and sends nothing, so an unreachable server shows
                // up as an exception at OnRegistServer rather than as null.
                TwoWayRegistServerMessage o = Activator.GetObject(typeof(TwoWayRegistServerMessage), string.Format("ipc://{0}/{1}", _serverName, typeof(TwoWayRegistServerMessage).ToString())) as TwoWayRegistServerMessage;

                if (null == o)
                {
                    // Returning from inside try still runs finally, which tears down what was
                    // registered.
                    return false;
                }
                // RemotingServer.OnRegistServer answers this by publishing an object at
                // '<id>.<type name>' on the server's port, the URI that the one-argument Post and
                // Send overloads build.
                o.OnRegistServerMessage(_guid);

                IDictionary propertyBag = new Hashtable();
                propertyBag.Add("name", string.Empty);
                propertyBag.Add("portName", _guid);
                propertyBag.Add("secure", false);

                BinaryServerFormatterSinkProvider provider = new BinaryServerFormatterSinkProvider();
                // Low restricts which types incoming calls may deserialize.
                provider.TypeFilterLevel = TypeFilterLevel.Low;

                _clientChannel = new IpcChannel(propertyBag, null, provider);
                ChannelServices.RegisterChannel(_clientChannel, false);

                _clientMessage = new OneWayRemotingMessage<CArgs>();
                _clientMessage.EventOnRemoteMessage += OnRemoteMessageCallBack;

                // Published under the bare type name, so on this client's port the URI is just
                // that name.
                RemotingServices.Marshal(_clientMessage, typeof(OneWayRemotingMessage<CArgs>).ToString(), typeof(OneWayRemotingMessage<CArgs>));
                bConnect = true;
            }
            catch
            {
                bConnect = false;
            }
            finally
            {
                if (false == bConnect)
                {
                    // Any failure, including the null-proxy return, undoes partial registration.
                    DisConnectServer();
                }
            }
            return bConnect;
        }

        /// <summary>サーバ通知用コンストラクタ</summary>
        public RemotingClient(string serverName, CallBack callBack,string ID)
        {
            try
            {
                this._serverName = serverName;
                this._guid = ID;
                _callBack += callBack.Invoke;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>サーバからのコールバック</summary>
        private CArgs OnRemoteMessageCallBack(CArgs args, string guid)
        {
            // The callback's result is unused; the args object the handler received is what goes
            // back to the caller.
            CArgs ret = args;
            try
            {
                if (null != _callBackHandler)
                {
                    _callBackHandler(args);
                    ret = args;
                }
            }
            catch (Exception)
            {
            }
            return ret;
        }

        public bool PostRemoteMessage(CArgs args)
        {
            bool ret = true;
            try
            {
                // Targets the object the server published for this client's id on the server's
                // port.
                IBridgeGen<CArgs> server = Activator.GetObject(typeof(IBridgeGen<CArgs>), string.Format("ipc://{0}/{1}.{2}", _serverName, _guid, typeof(OneWayRemotingMessage<CArgs>).ToString())) as IBridgeGen<CArgs>;
                if (null != server)
                {
                    server.OnPostRemoteMessage(args, _guid);
                }
            }
            catch (Exception)
            {
                // Only an exception gives false. A completed call returns true even though the
                // server handles the message later.
                ret = false;
            }
            return ret;
        }
        public bool PostRemoteMessage(CArgs args, string argid)
        {
            bool ret = true;
            try
            {
                // Here argid is taken as a port name, so the message goes to the object published
                // on that port, which is how one client reaches another.
                IBridgeGen<CArgs> server = Activator.GetObject(typeof(IBridgeGen<CArgs>), string.Format("ipc://{0}/{1}", argid, typeof(OneWayRemotingMessage<CArgs>).ToString())) as IBridgeGen<CArgs>;
                if (null != server)
                {
                    server.OnPostRemoteMessage(new CArgs(args), argid);
                }
            }
            catch (Exception)
            {
                ret = false;
            }
            return ret;
        }
  

        public CArgs SendRemoteMessage(CArgs args)
        {
            // On any exception the input args are returned unchanged.
            CArgs ret = args; ;
            try
            {
                IBridgeGen<CArgs> server = Activator.GetObject(typeof(IBridgeGen<CArgs>), string.Format("ipc://{0}/{1}.{2}", _serverName, _guid, typeof(OneWayRemotingMessage<CArgs>).ToString())) as IBridgeGen<CArgs>;
                if (null != server)
                {
                    // Blocks until the remote handler returns its CArgs.
                    ret = server.OnSendRemoteMessage(args);
                }
            }
            catch (Exception)
            {
            }
            return ret;
        }

        public CArgs SendRemoteMessage(CArgs args, string argid)
        {
            CArgs ret = args; ;
            try
            {
                IBridgeGen<CArgs> server = Activator.GetObject(typeof(IBridgeGen<CArgs>), string.Format("ipc://{0}/{1}", argid, typeof(OneWayRemotingMessage<CArgs>).ToString())) as IBridgeGen<CArgs>;
                if (null != server)
                {
                    ret = server.OnSendRemoteMessage(args);
                }
            }
            catch (Exception)
            {
            }
            return ret;
        }

        public void DisConnectServer()
        {
            try
            {
                if (null != _clientMessage)
                {
                    _clientMessage.EndLease();
                    // Frees the object's URI, so that a later LinkupServer in this process can publish it again.
                    RemotingServices.Disconnect(_clientMessage);
                }
            }
            catch (Exception)
            {
            }
            try
            {
                if (null != this._clientChannel)
                {
                    ChannelServices.UnregisterChannel(_clientChannel);
                }
            }
            catch (Exception)
            {
            }
                        
            if (null != _callBackHandler)
            {
                _callBackHandler = null;
            }

            
            try
            {
                // Asks the server to forget this id: the string object at this URI routes the id
                // to RemotingServer.OnUnRegistServer, which withdraws the per-client object.
                IBridgeGen<string> server = Activator.GetObject(typeof(IBridgeGen<string>), string.Format("ipc://{0}/{1}", _serverName, typeof(OneWayRemotingMessage<string>).ToString())) as IBridgeGen<string>;
                if (null != server)
                {
                    server.OnSendRemoteMessage(_guid);
                }
            }
            catch (Exception)
            {
            }
            try
            {
                // The outgoing channel is unregistered last, after the unregister call above has
                // used it.
                if (null != this._returnChannel)
                {
                    ChannelServices.UnregisterChannel(_returnChannel);
                }
            }
            catch (Exception)
            {
            }

        }
        #region "IDisposable メンバ"

        void IDisposable.Dispose()
        {
            try
            {
                DisConnectServer();
            }
            catch (Exception)
            {
            }
        }


        #endregion

	}
}

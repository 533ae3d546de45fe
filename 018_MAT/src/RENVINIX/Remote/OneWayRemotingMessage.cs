/*
 * Publishes a remotable object that hands each incoming message to the OnRemoteMessageDelegate
 * handlers attached through EventOnRemoteMessage. OnPostRemoteMessage starts the handlers
 * asynchronously and returns at once, and the call is completed later in ThreadCallback.
 * OnSendRemoteMessage runs the handlers on the caller's thread and returns their result. A sponsor
 * is registered when the lease is first set up, and EndLease or Dispose set its CanRenewal to
 * false.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Activation;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Contexts;
using System.Runtime.Remoting.Lifetime;
using System.Security.Permissions;

namespace MAT.Remote
{
    [SecurityPermission(SecurityAction.Demand, Infrastructure = true)]
    public class OneWayRemotingMessage<T> : MarshalByRefObject, IDisposable, IRemoteObject, IBridgeGen<T>
    {
        /// <summary>
        /// Stays null until the lease is first set up, which is why EndLease checks it.
        /// </summary>
        private MySponsor _Sponsor;

        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.Infrastructure)]
        public override Object InitializeLifetimeService()
        {
            ILease lease = (ILease)base.InitializeLifetimeService();
            // Limits sponsor registration to the lease's first set-up.
            if (lease.CurrentState == LeaseState.Initial)
            {
                _Sponsor = new MySponsor();
                lease.Register(_Sponsor);
            }
            return lease;
        }
  
        public void Dispose()
        {
            EndLease();
        }

        public void EndLease()
        {
            if (null != _Sponsor)
            {
                _Sponsor.CanRenewal = false;
            }
        }

        private OnRemoteMessageDelegate<T> _remoteMessageHandler;
        /// <summary>
        /// Adds and removes handlers without a lock. Each pass builds a new delegate and stores it
        /// with CompareExchange only if the field still holds the snapshot it started from;
        /// otherwise it retries with the newer value.
        /// </summary>
        event OnRemoteMessageDelegate<T> _eventOnRemoteMessage
        {
            add
            {
                OnRemoteMessageDelegate<T> snapshot;
                OnRemoteMessageDelegate<T> secondSnapshot;
                do
                {
                    snapshot = _remoteMessageHandler;
                    OnRemoteMessageDelegate<T> combined
                        = (OnRemoteMessageDelegate<T>)System.Delegate.Combine(snapshot, value);
                    secondSnapshot = System.Threading.Interlocked.CompareExchange<OnRemoteMessageDelegate<T>>(ref _remoteMessageHandler, combined, snapshot);
                }
                while (snapshot != secondSnapshot);
            }
            remove
            {
                OnRemoteMessageDelegate<T> snapshot;
                OnRemoteMessageDelegate<T> secondSnapshot;
                do
                {
                    snapshot = _remoteMessageHandler;
                    OnRemoteMessageDelegate<T> removed
                        = (OnRemoteMessageDelegate<T>)System.Delegate.Remove(snapshot, value);
                    secondSnapshot = System.Threading.Interlocked.CompareExchange<OnRemoteMessageDelegate<T>>(ref _remoteMessageHandler, removed, snapshot);
                }
                while (snapshot != secondSnapshot);
            }
        }

        public event OnRemoteMessageDelegate<T> EventOnRemoteMessage
        {
            add { _eventOnRemoteMessage += value; }
            remove { _eventOnRemoteMessage -= value; }
        }

        void IBridgeGen<T>.OnPostRemoteMessage(T args, string callBackGuid)
        {
            try
            {
                if (null != _remoteMessageHandler)
                {
                    // BeginInvoke queues the handlers on a thread-pool thread and returns
                    // immediately, so the remote caller does not wait. Exceptions while starting
                    // are caught and discarded.
                    _remoteMessageHandler.BeginInvoke(args, callBackGuid, ThreadCallback, null);
                }
            }
            catch (Exception ex)
            {
                ex.GetType();
            }
        }
        internal void ThreadCallback(IAsyncResult ar)
        {
            // EndInvoke finishes the asynchronous call; an exception thrown by the handler is
            // rethrown here, on the callback thread.
            AsyncResult asyncResult = (AsyncResult)ar;
            OnRemoteMessageDelegate<T> caller = asyncResult.AsyncDelegate as OnRemoteMessageDelegate<T>;
            caller.EndInvoke(ar);
        }

        T IBridgeGen<T>.OnSendRemoteMessage(T args)
        {
            if (null != _remoteMessageHandler)
            {
                // The handler's return value is the reply, and the callback id passed is always
                // string.Empty.
                return _remoteMessageHandler(args, string.Empty);
            }
            else
            {
                // With no handler attached, the message is echoed back unchanged.
                return args;
            }
        }
    }


}

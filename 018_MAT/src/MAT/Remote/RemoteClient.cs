/*
 * Declares the remoting shapes: generic one-way and callback-id message handlers, a
 * server-registration callback taking a guid, lease ending, and a bridge that sends or posts.
 */
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Http;
using MAT.Remote;

namespace MAT.Remote
{
	public delegate void OnOneWayRemoteMessageDelegate<T>( T val );
	public delegate T OnRemoteMessageDelegate<T>( T args, string callBackId );
	public delegate void OnRegistServerDelegate( string guid );
	public interface IRemoteObject
	{
		void EndLease();
	}
	public interface IBridgeGen<T>
	{
		T OnSendRemoteMessage( T args );
		void OnPostRemoteMessage( T args, string callBackGuid );
	}
}

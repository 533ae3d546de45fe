/*
 * Declares server delegates: a CArgs callback keyed by id, and a client-connection notice.
 */
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting;
using MAT.Remote;

namespace MAT.Remote
{
	public delegate MAT.Interface.CArgs OnLocalCallBack( MAT.Interface.CArgs args, string cbid );
	public delegate void OnConnectionEvent( string clientId );
}

/*
 * Holds a port and station pair as public strings.
 */
using NORREVO.Common;

namespace MAT.Application
{
	public class IPtrunkData
	{
        public string port;
        public string stn;
	};
}

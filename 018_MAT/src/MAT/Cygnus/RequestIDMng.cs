/*
 * Hands out consecutive numbers from one static counter shared by all instances, repeating only
 * after the uint wraps to zero.
 */
using System.Threading;

namespace MAT.Cygnus
{
    /// <summary>
    /// ID管理クラス
    /// </summary>
    public class RequestIDMng
    {
        private static volatile uint currentReqID;
        /// <summary>
        /// リクエストID取得
        /// </summary>
        /// <returns></returns>
        public uint reqId
        {
            get
            {
                // The event starts signalled and resets on each WaitOne, so only one thread at a
                // time reads and increments the counter.
                arReqIdEvent.WaitOne();
                uint ret = currentReqID;
                currentReqID++;
                arReqIdEvent.Set();
                return ret;
            }
        }
        private static AutoResetEvent arReqIdEvent = new AutoResetEvent(true);
    }
}

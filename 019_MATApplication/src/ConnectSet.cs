/*
 * Plain holder of two public flags, for watching connection timeouts and for showing connection
 * state; it has no behavior.
 */
namespace MAT.Application
{
    //=================//
    //  interface ini  //
    //=================//
    public class ConnectSet
    {
        public bool watchLanTO;                // Connection 接続タイムアウト監視
        public bool showConnect;                // connection Connectionの接続状態画面を表示に使用する

        public ConnectSet()
        {
        }
    }
}

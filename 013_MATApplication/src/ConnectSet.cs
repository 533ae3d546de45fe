/*
 * Holds a screen's connection flags: whether to ignore monitor results and whether to show
 * connection information.
 */
using MAT.Application;

namespace MAT.Application
{
    /// <summary>
    /// 画面の接続設定を保持するクラス
    /// </summary>
    public class ConnectSet
    {
        public bool watchLanTO;      // モニタ結果を受信しない:(true/false)
        public bool showConnect;     // 接続情報画面表示:(true/false)
    }
}

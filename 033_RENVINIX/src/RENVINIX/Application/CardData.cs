namespace MAT.Application
{
    /// <summary>
    /// Plain holder of one data definition; every field is public and none is checked or defaulted
    /// beyond the language defaults.
    /// </summary>
    public class CardData
    {
        public string id;       //IPをシステムパラメータの設定値で上書きする定義データID
        public string name;     //データ名
        public string variablename;		//変数名
        public string group;            //グループ
        public string type;             //データ型
        public string cmddata;          //送信するコマンド
        public int port;  //送信ポート番号
        public string cssclass;         //表示用クラス名
        public bool addmenu;   //メニューに追加する
        public string simple;   //簡易(Y)/拡張(N)
        public bool readcard;		//カードフィルター

    }
}

namespace MAT.Application.Properties {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("MAT.Application.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、現在のスレッドのすべての
        ///   リソース参照に対する CurrentUICulture プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   サーバのダウンロードファイル名に指定された文字列を返します。
        /// </summary>
        internal static string E0001 {
            get {
                return ResourceManager.GetString("E0001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Unitタグにない号機番号を検索します。
        /// </summary>
        internal static string E0002 {
            get {
                return ResourceManager.GetString("E0002", resourceCulture);
            }
        }
        
        /// <summary>
        ///   アップロード前のZIP解凍先に指定された文字列を返します。
        /// </summary>
        internal static string E0003 {
            get {
                return ResourceManager.GetString("E0003", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ファイルは存在しません。
        /// </summary>
        internal static string E0005 {
            get {
                return ResourceManager.GetString("E0005", resourceCulture);
            }
        }
        
        /// <summary>
        ///   フォルダは存在しません。
        /// </summary>
        internal static string E0006 {
            get {
                return ResourceManager.GetString("E0006", resourceCulture);
            }
        }
        
        /// <summary>
        ///   日付の形式が間違っています。
        /// </summary>
        internal static string E0007 {
            get {
                return ResourceManager.GetString("E0007", resourceCulture);
            }
        }
        
        /// <summary>
        ///   --
        /// </summary>
        internal static string HISTKD00 {
            get {
                return ResourceManager.GetString("HISTKD00", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ﾍﾞﾝﾁﾏｰｸ
        /// </summary>
        internal static string HISTKD01 {
            get {
                return ResourceManager.GetString("HISTKD01", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ﾃﾞﾊﾞｯｸﾞｻﾞｺ
        /// </summary>
        internal static string HISTKD02 {
            get {
                return ResourceManager.GetString("HISTKD02", resourceCulture);
            }
        }
        
        /// <summary>
        ///   --
        /// </summary>
        internal static string HISTKD03 {
            get {
                return ResourceManager.GetString("HISTKD03", resourceCulture);
            }
        }
        
        /// <summary>
        ///   その他
        /// </summary>
        internal static string HISTRT00 {
            get {
                return ResourceManager.GetString("HISTRT00", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MSG(実)
        /// </summary>
        internal static string HISTRT01 {
            get {
                return ResourceManager.GetString("HISTRT01", resourceCulture);
            }
        }
        
        /// <summary>
        ///   立ち上げ
        /// </summary>
        internal static string HISTRT02 {
            get {
                return ResourceManager.GetString("HISTRT02", resourceCulture);
            }
        }
        
        /// <summary>
        ///   自動スタート
        /// </summary>
        internal static string HISTRT03 {
            get {
                return ResourceManager.GetString("HISTRT03", resourceCulture);
            }
        }
        
        /// <summary>
        ///   マニュアルスタート
        /// </summary>
        internal static string HISTRT04 {
            get {
                return ResourceManager.GetString("HISTRT04", resourceCulture);
            }
        }
        
        /// <summary>
        ///   デバッグ
        /// </summary>
        internal static string HISTRT05 {
            get {
                return ResourceManager.GetString("HISTRT05", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ファイルなし
        /// </summary>
        internal static string HISTRT10 {
            get {
                return ResourceManager.GetString("HISTRT10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   同じアップロード先
        /// </summary>
        internal static string SAMEASUNIT01 {
            get {
                return ResourceManager.GetString("SAMEASUNIT01", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Defineファイル情報取得 開始 ({0})
        /// </summary>
        internal static string STR1 {
            get {
                return ResourceManager.GetString("STR1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   不明
        /// </summary>
        internal static string STR10 {
            get {
                return ResourceManager.GetString("STR10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ﾃﾞｨﾚｲ適用範囲
        /// </summary>
        internal static string STR11 {
            get {
                return ResourceManager.GetString("STR11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   リビジョンずれ
        /// </summary>
        internal static string STR12 {
            get {
                return ResourceManager.GetString("STR12", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ハード種
        /// </summary>
        internal static string STR2 {
            get {
                return ResourceManager.GetString("STR2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   号機
        /// </summary>
        internal static string STR3 {
            get {
                return ResourceManager.GetString("STR3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   アドレス空間
        /// </summary>
        internal static string STR4 {
            get {
                return ResourceManager.GetString("STR4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ﾎﾞｰﾄﾞ数
        /// </summary>
        internal static string STR5 {
            get {
                return ResourceManager.GetString("STR5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   スロット配置
        /// </summary>
        internal static string STR6 {
            get {
                return ResourceManager.GetString("STR6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ヒストリ数
        /// </summary>
        internal static string STR7 {
            get {
                return ResourceManager.GetString("STR7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ID
        /// </summary>
        internal static string STR8 {
            get {
                return ResourceManager.GetString("STR8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   時刻
        /// </summary>
        internal static string STR9 {
            get {
                return ResourceManager.GetString("STR9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   地球局を稼動状態にして下さい。
        /// </summary>
        internal static string VAL_NOWEXECUTE {
            get {
                return ResourceManager.GetString("VAL_NOWEXECUTE", resourceCulture);
            }
        }
    }
}

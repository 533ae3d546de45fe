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
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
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
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての検索リソースの
        ///   現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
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
        ///   「指定された情報と一致する PB X ファイルがありません。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string AREA0001 {
            get {
                return ResourceManager.GetString("AREA0001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「PB X ファイル名」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string AREA0002 {
            get {
                return ResourceManager.GetString("AREA0002", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「CR C」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string AREA0003 {
            get {
                return ResourceManager.GetString("AREA0003", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「目次」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string AREA0004 {
            get {
                return ResourceManager.GetString("AREA0004", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「製品クラス：」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string AREA0080 {
            get {
                return ResourceManager.GetString("AREA0080", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「PB X バイナリデータ」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string AREA0081 {
            get {
                return ResourceManager.GetString("AREA0081", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「PB X 照会情報データ」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string AREA0082 {
            get {
                return ResourceManager.GetString("AREA0082", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「選択して下さい」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string AREAALL {
            get {
                return ResourceManager.GetString("AREAALL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「指定して下さい」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string AREAENTER {
            get {
                return ResourceManager.GetString("AREAENTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「PB X ファイル情報が壊れています。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string E0001 {
            get {
                return ResourceManager.GetString("E0001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「該当する PB X ファイルが存在しません。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string E0002 {
            get {
                return ResourceManager.GetString("E0002", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「PB X ファイルの読み込み中に不整合が発生しました。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string E0003 {
            get {
                return ResourceManager.GetString("E0003", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「設定対象の IP 電話機が未接続です。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string E0004 {
            get {
                return ResourceManager.GetString("E0004", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「設定対象の PC-PROL が未接続です。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string E0005 {
            get {
                return ResourceManager.GetString("E0005", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「PB X ファイル名が入力されていません。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string E0006 {
            get {
                return ResourceManager.GetString("E0006", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「指定したフォルダは保存格納先として指定することはできません。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string E0007 {
            get {
                return ResourceManager.GetString("E0007", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「IP 電話機の接続を中断しました。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string E0008 {
            get {
                return ResourceManager.GetString("E0008", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「IP 電話機の設定値適応時にエラーを検出しました。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string E0009 {
            get {
                return ResourceManager.GetString("E0009", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「対象の PC-PROL 機びアプリケーションがインストールされていません。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string E0010 {
            get {
                return ResourceManager.GetString("E0010", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「PB Xバイナリデータに &quot;&gt;&quot; が指定されています。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string E0011 {
            get {
                return ResourceManager.GetString("E0011", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「CRC エラーを検出しました。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string E0012 {
            get {
                return ResourceManager.GetString("E0012", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「このワイド DN は使用できません。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string E0013 {
            get {
                return ResourceManager.GetString("E0013", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「PB X 読込通信に失敗しました。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string E0014 {
            get {
                return ResourceManager.GetString("E0014", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「設定したフォルダが見つかりません。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string E0015 {
            get {
                return ResourceManager.GetString("E0015", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「終了しますか？」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string E0016 {
            get {
                return ResourceManager.GetString("E0016", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「保存先の PB X ファイルが存在します。
        ///上書きしますか？」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string E0017 {
            get {
                return ResourceManager.GetString("E0017", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「設定変更確認」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string E0018 {
            get {
                return ResourceManager.GetString("E0018", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「削除対象の PB X ファイルが存在しません。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string E0019 {
            get {
                return ResourceManager.GetString("E0019", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「PB X バイナリデータと PB X 照会情報データの比較\r結果、不整合が発生しています。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string E0020 {
            get {
                return ResourceManager.GetString("E0020", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「PB X 照会にて、読込み回数を上回る数の
        ///要求を受信、パラメータ不正を返送する。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string E0021 {
            get {
                return ResourceManager.GetString("E0021", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「PB X 照会にて、読込み回数を下回る数の
        ///要求を受信、パラメータ不正を返送する。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string E0022 {
            get {
                return ResourceManager.GetString("E0022", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「CRLF の間に CRC がありません。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string E0023 {
            get {
                return ResourceManager.GetString("E0023", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「ヘルプファイルを開けませんでした。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string HELP0001 {
            get {
                return ResourceManager.GetString("HELP0001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「ファイルが見つかりません。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string M0001 {
            get {
                return ResourceManager.GetString("M0001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「照会情報比較」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string M0002 {
            get {
                return ResourceManager.GetString("M0002", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「通信でエラーが発生しました」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string M0003 {
            get {
                return ResourceManager.GetString("M0003", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「更新プロトコル情報」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string M0004 {
            get {
                return ResourceManager.GetString("M0004", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「DN/内線番号テーブル情報」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string M0005 {
            get {
                return ResourceManager.GetString("M0005", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「D-ch宅内系装置情報」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string M0006 {
            get {
                return ResourceManager.GetString("M0006", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「プリセットパラメータ情報」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string M0007 {
            get {
                return ResourceManager.GetString("M0007", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「照会専用パラメータ情報」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string M0008 {
            get {
                return ResourceManager.GetString("M0008", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「アーキテクチャ情報」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string M0009 {
            get {
                return ResourceManager.GetString("M0009", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「PCMAX情報」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string M0010 {
            get {
                return ResourceManager.GetString("M0010", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「SLV-Conf」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string M0011 {
            get {
                return ResourceManager.GetString("M0011", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「DN/内線番号テーブルがありません」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string M0012 {
            get {
                return ResourceManager.GetString("M0012", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「コマンドを受け付けることが出来ませんでした」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string M0013 {
            get {
                return ResourceManager.GetString("M0013", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「宅内系装置情報」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string M0014 {
            get {
                return ResourceManager.GetString("M0014", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「設定保存し、元の画面に戻りますか？」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string M0015 {
            get {
                return ResourceManager.GetString("M0015", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「設定を破棄し、元の画面に戻りますか？」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string M0016 {
            get {
                return ResourceManager.GetString("M0016", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「戻るボタンで戻っても、設定保存されません。
        ///よろしいですか？」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string M0017 {
            get {
                return ResourceManager.GetString("M0017", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「設定保存し、他メニューに移動するけれど、よろしいですか？」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string M0018 {
            get {
                return ResourceManager.GetString("M0018", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「設定を破棄し、他メニューに移動するけれど、よろしいですか？」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string M0019 {
            get {
                return ResourceManager.GetString("M0019", resourceCulture);
            }
        }
    }
}

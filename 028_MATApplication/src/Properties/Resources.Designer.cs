namespace MAT.Application.Properties {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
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
        ///   厳密に型指定されたこのリソース クラスを使用して、すべてのリソース検索に対し、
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
        ///   &lt;&lt;指定のCSVファイルがありません&gt;&gt; に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ERR01 {
            get {
                return ResourceManager.GetString("ERR01", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &lt;&lt;指定のCSVファイルから情報を取得できませんでした&gt;&gt; に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ERR02 {
            get {
                return ResourceManager.GetString("ERR02", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &lt;&lt;指定のCSVファイルがありませんでした&gt;&gt; に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ERR03 {
            get {
                return ResourceManager.GetString("ERR03", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &lt;&lt;未定義の装置を指定できません。&gt;&gt; に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ERR04 {
            get {
                return ResourceManager.GetString("ERR04", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &lt;&lt;未定義の内線を指定できません。&gt;&gt; に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ERR05 {
            get {
                return ResourceManager.GetString("ERR05", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &lt;&lt;装置は半角を入力して下さい&gt;&gt; に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ERR06 {
            get {
                return ResourceManager.GetString("ERR06", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &lt;&lt;内線番号は半角を入力して下さい&gt;&gt; に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ERR07 {
            get {
                return ResourceManager.GetString("ERR07", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &lt;&lt;読取専用です&gt;&gt; に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ERR08 {
            get {
                return ResourceManager.GetString("ERR08", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &lt;&lt;装置は [1-4],0～16で入力して下さい&gt;&gt; に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ERR09 {
            get {
                return ResourceManager.GetString("ERR09", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &lt;&lt;IPアドレスは0-255の数字で入力して下さい&gt;&gt; に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ERR10 {
            get {
                return ResourceManager.GetString("ERR10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &lt;&lt;端末種別が指定されていません&gt;&gt; に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ERR11 {
            get {
                return ResourceManager.GetString("ERR11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &lt;&lt;端末複写がキャンセルされました。&gt;&gt; に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ERR12 {
            get {
                return ResourceManager.GetString("ERR12", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &lt;&lt;指定のファイルがありません&gt;&gt; に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ERR13 {
            get {
                return ResourceManager.GetString("ERR13", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &lt;&lt;データ保存ファイルが保存できませんでした。&gt;&gt; に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ERR14 {
            get {
                return ResourceManager.GetString("ERR14", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &lt;&lt;内線番号は半角数字で入力して下さい&gt;&gt; に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ERR15 {
            get {
                return ResourceManager.GetString("ERR15", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &lt;&lt;変更を保存する前に、コピー先情報ボタンで変更を保存して下さい。&gt;&gt; に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ERR16 {
            get {
                return ResourceManager.GetString("ERR16", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &lt;&lt;変更を保存する前に、移動の実行（当該の位置 -----）ボタンで保存して下さい。&gt;&gt; に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ERR17 {
            get {
                return ResourceManager.GetString("ERR17", resourceCulture);
            }
        }
        
        /// <summary>
        ///   現サイトの情報 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string LABEL1 {
            get {
                return ResourceManager.GetString("LABEL1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   コピー先の位置 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string LABEL2 {
            get {
                return ResourceManager.GetString("LABEL2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   当該の位置 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string LABEL3 {
            get {
                return ResourceManager.GetString("LABEL3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   コピー先情報 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string LABEL4 {
            get {
                return ResourceManager.GetString("LABEL4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   当該の位置の情報 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string LABEL5 {
            get {
                return ResourceManager.GetString("LABEL5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   移動先の位置 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string LABEL6 {
            get {
                return ResourceManager.GetString("LABEL6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   移動先の情報 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string LABEL7 {
            get {
                return ResourceManager.GetString("LABEL7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   基準サイト情報中の[%ST1%]を複写しますか？ に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MSG1 {
            get {
                return ResourceManager.GetString("MSG1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   基準となるサイト情報を取得しますか？ に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MSG2 {
            get {
                return ResourceManager.GetString("MSG2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   端末複写 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string NAME {
            get {
                return ResourceManager.GetString("NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   API戻り値異常%ST1% に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string RES_ERR_BASE {
            get {
                return ResourceManager.GetString("RES_ERR_BASE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   入力パラメータ異常 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string RESERR01 {
            get {
                return ResourceManager.GetString("RESERR01", resourceCulture);
            }
        }
        
        /// <summary>
        ///   オプション機能未検出 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string RESERR02 {
            get {
                return ResourceManager.GetString("RESERR02", resourceCulture);
            }
        }
        
        /// <summary>
        ///   システム用メモリ獲得異常 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string RESERR03 {
            get {
                return ResourceManager.GetString("RESERR03", resourceCulture);
            }
        }
        
        /// <summary>
        ///   指定局存在異常 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string RESERR04 {
            get {
                return ResourceManager.GetString("RESERR04", resourceCulture);
            }
        }
        
        /// <summary>
        ///   棧位置アドレス不一致 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string RESERR05 {
            get {
                return ResourceManager.GetString("RESERR05", resourceCulture);
            }
        }
        
        /// <summary>
        ///   棧位置アドレス極性不一致 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string RESERR06 {
            get {
                return ResourceManager.GetString("RESERR06", resourceCulture);
            }
        }
        
        /// <summary>
        ///   号線位置アドレス不一致 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string RESERR07 {
            get {
                return ResourceManager.GetString("RESERR07", resourceCulture);
            }
        }
        
        /// <summary>
        ///   PLIT位置不一致 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string RESERR08 {
            get {
                return ResourceManager.GetString("RESERR08", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MDF実装装置値と指定値不一致 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string RESERR09 {
            get {
                return ResourceManager.GetString("RESERR09", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MDF実装装置値未検出 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string RESERR10 {
            get {
                return ResourceManager.GetString("RESERR10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   イベント取得API実行中 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string RESERR11 {
            get {
                return ResourceManager.GetString("RESERR11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   イベント取得API非実行中 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string RESERR12 {
            get {
                return ResourceManager.GetString("RESERR12", resourceCulture);
            }
        }
        
        /// <summary>
        ///   システム予期せぬｴﾗｰ-command未送信 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string RESERR13 {
            get {
                return ResourceManager.GetString("RESERR13", resourceCulture);
            }
        }
        
        /// <summary>
        ///   システム予期せぬｴﾗｰ-command受信 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string RESERR14 {
            get {
                return ResourceManager.GetString("RESERR14", resourceCulture);
            }
        }
        
        /// <summary>
        ///   別操作により装置未獲得 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string RESERR15 {
            get {
                return ResourceManager.GetString("RESERR15", resourceCulture);
            }
        }
        
        /// <summary>
        ///   装置配下の位置情報でない異常 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string RESERR16 {
            get {
                return ResourceManager.GetString("RESERR16", resourceCulture);
            }
        }
        
        /// <summary>
        ///   指定端末なし に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string RESERR17 {
            get {
                return ResourceManager.GetString("RESERR17", resourceCulture);
            }
        }
        
        /// <summary>
        ///   通信障害 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string RESERR18 {
            get {
                return ResourceManager.GetString("RESERR18", resourceCulture);
            }
        }
        
        /// <summary>
        ///   システムモード異常 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string RESERR19 {
            get {
                return ResourceManager.GetString("RESERR19", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ＤＬ位置権限なし に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string RESERR20 {
            get {
                return ResourceManager.GetString("RESERR20", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ハードウェア異常 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string RESERR21 {
            get {
                return ResourceManager.GetString("RESERR21", resourceCulture);
            }
        }
        
        /// <summary>
        ///   背面送信処理未登録 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string RESERR22 {
            get {
                return ResourceManager.GetString("RESERR22", resourceCulture);
            }
        }
        
        /// <summary>
        ///   前面送信処理未登録 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string RESERR23 {
            get {
                return ResourceManager.GetString("RESERR23", resourceCulture);
            }
        }
        
        /// <summary>
        ///   端末セット中 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string RESERR24 {
            get {
                return ResourceManager.GetString("RESERR24", resourceCulture);
            }
        }
        
        /// <summary>
        ///   端末形態変化 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string RESERR25 {
            get {
                return ResourceManager.GetString("RESERR25", resourceCulture);
            }
        }
        
        /// <summary>
        ///   装置位置使用不能 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string RESERR26 {
            get {
                return ResourceManager.GetString("RESERR26", resourceCulture);
            }
        }
        
        /// <summary>
        ///   その他異常（詳細はモニタログを参照して下さい） に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string RESERR27 {
            get {
                return ResourceManager.GetString("RESERR27", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LISTコードの指定誤り に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string RESERR28 {
            get {
                return ResourceManager.GetString("RESERR28", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LISTコードの指定誤り（装置がNO.5ならNO.1位置に接続） に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string RESERR29 {
            get {
                return ResourceManager.GetString("RESERR29", resourceCulture);
            }
        }
        
        /// <summary>
        ///   正常終了 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string RESOK {
            get {
                return ResourceManager.GetString("RESOK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   テンプレート選択 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string STR1 {
            get {
                return ResourceManager.GetString("STR1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   複写情報編集 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string STR3 {
            get {
                return ResourceManager.GetString("STR3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   実行 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string STR5 {
            get {
                return ResourceManager.GetString("STR5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ﾀｰﾐﾅﾙ種別が選択されていません。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TERM1 {
            get {
                return ResourceManager.GetString("TERM1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   全角ｽﾍﾟｰｽのみは入力できません。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TERM2 {
            get {
                return ResourceManager.GetString("TERM2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   保存中 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TERM3 {
            get {
                return ResourceManager.GetString("TERM3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   通知失敗 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TERM4 {
            get {
                return ResourceManager.GetString("TERM4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   終了しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TERM5 {
            get {
                return ResourceManager.GetString("TERM5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ２重ｾｯﾄしてしまった端末があるため、取得できません。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TERM6 {
            get {
                return ResourceManager.GetString("TERM6", resourceCulture);
            }
        }
    }
}

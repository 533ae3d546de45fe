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
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager のインスタンスを返します。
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
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての検索リソースの現在のスレッドの CurrentUICulture
        ///   プロパティをオーバーライドします。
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
        
        internal static string D0001 {
            get {
                return ResourceManager.GetString("D0001", resourceCulture);
            }
        }
        
        internal static string D0002 {
            get {
                return ResourceManager.GetString("D0002", resourceCulture);
            }
        }
        
        internal static string D0003 {
            get {
                return ResourceManager.GetString("D0003", resourceCulture);
            }
        }
        
        internal static string D0004 {
            get {
                return ResourceManager.GetString("D0004", resourceCulture);
            }
        }
        
        internal static string D0005 {
            get {
                return ResourceManager.GetString("D0005", resourceCulture);
            }
        }
        
        internal static string D0006 {
            get {
                return ResourceManager.GetString("D0006", resourceCulture);
            }
        }
        
        internal static string D0007 {
            get {
                return ResourceManager.GetString("D0007", resourceCulture);
            }
        }
        
        internal static string D0008 {
            get {
                return ResourceManager.GetString("D0008", resourceCulture);
            }
        }
        
        internal static string D0010 {
            get {
                return ResourceManager.GetString("D0010", resourceCulture);
            }
        }
        
        internal static string D0011 {
            get {
                return ResourceManager.GetString("D0011", resourceCulture);
            }
        }
        
        internal static string D0012 {
            get {
                return ResourceManager.GetString("D0012", resourceCulture);
            }
        }
        
        internal static string D0013 {
            get {
                return ResourceManager.GetString("D0013", resourceCulture);
            }
        }
        
        internal static string D0014 {
            get {
                return ResourceManager.GetString("D0014", resourceCulture);
            }
        }
        
        internal static string D0015 {
            get {
                return ResourceManager.GetString("D0015", resourceCulture);
            }
        }
        
        internal static string D0016 {
            get {
                return ResourceManager.GetString("D0016", resourceCulture);
            }
        }
        
        internal static string D0017 {
            get {
                return ResourceManager.GetString("D0017", resourceCulture);
            }
        }
        
        internal static string ES001 {
            get {
                return ResourceManager.GetString("ES001", resourceCulture);
            }
        }
        
        internal static string ES002 {
            get {
                return ResourceManager.GetString("ES002", resourceCulture);
            }
        }
        
        internal static string ES003 {
            get {
                return ResourceManager.GetString("ES003", resourceCulture);
            }
        }
        
        internal static string Help_Dir {
            get {
                return ResourceManager.GetString("Help_Dir", resourceCulture);
            }
        }
        
        internal static string Help_tag1 {
            get {
                return ResourceManager.GetString("Help_tag1", resourceCulture);
            }
        }
        
        internal static string L0000 {
            get {
                return ResourceManager.GetString("L0000", resourceCulture);
            }
        }
        
        internal static string L0001 {
            get {
                return ResourceManager.GetString("L0001", resourceCulture);
            }
        }
        
        internal static string L0002 {
            get {
                return ResourceManager.GetString("L0002", resourceCulture);
            }
        }
        
        internal static string L0003 {
            get {
                return ResourceManager.GetString("L0003", resourceCulture);
            }
        }
        
        internal static string L0004 {
            get {
                return ResourceManager.GetString("L0004", resourceCulture);
            }
        }
        
        internal static string L0005 {
            get {
                return ResourceManager.GetString("L0005", resourceCulture);
            }
        }
        
        internal static string L0006 {
            get {
                return ResourceManager.GetString("L0006", resourceCulture);
            }
        }
        
        internal static string L0007 {
            get {
                return ResourceManager.GetString("L0007", resourceCulture);
            }
        }
        
        internal static string L0008 {
            get {
                return ResourceManager.GetString("L0008", resourceCulture);
            }
        }
        
        internal static string L0009 {
            get {
                return ResourceManager.GetString("L0009", resourceCulture);
            }
        }
        
        internal static string L0010 {
            get {
                return ResourceManager.GetString("L0010", resourceCulture);
            }
        }
        
        internal static string L0011 {
            get {
                return ResourceManager.GetString("L0011", resourceCulture);
            }
        }
        
        internal static string L0012 {
            get {
                return ResourceManager.GetString("L0012", resourceCulture);
            }
        }
        
        internal static string L0013 {
            get {
                return ResourceManager.GetString("L0013", resourceCulture);
            }
        }
        
        internal static string L0014 {
            get {
                return ResourceManager.GetString("L0014", resourceCulture);
            }
        }
        
        internal static string L0015 {
            get {
                return ResourceManager.GetString("L0015", resourceCulture);
            }
        }
        
        internal static string L0016 {
            get {
                return ResourceManager.GetString("L0016", resourceCulture);
            }
        }
        
        internal static string L0017 {
            get {
                return ResourceManager.GetString("L0017", resourceCulture);
            }
        }
        
        internal static string L0018 {
            get {
                return ResourceManager.GetString("L0018", resourceCulture);
            }
        }
        
        internal static string L0031 {
            get {
                return ResourceManager.GetString("L0031", resourceCulture);
            }
        }
        
        internal static string M001 {
            get {
                return ResourceManager.GetString("M001", resourceCulture);
            }
        }
        
        internal static string M002 {
            get {
                return ResourceManager.GetString("M002", resourceCulture);
            }
        }
        
        internal static string MARKET {
            get {
                return ResourceManager.GetString("MARKET", resourceCulture);
            }
        }
        
        internal static string SS001 {
            get {
                return ResourceManager.GetString("SS001", resourceCulture);
            }
        }
        
        internal static string SS002 {
            get {
                return ResourceManager.GetString("SS002", resourceCulture);
            }
        }
        
        internal static string SS003 {
            get {
                return ResourceManager.GetString("SS003", resourceCulture);
            }
        }
        
        internal static string SS004 {
            get {
                return ResourceManager.GetString("SS004", resourceCulture);
            }
        }
        
        internal static string SS005 {
            get {
                return ResourceManager.GetString("SS005", resourceCulture);
            }
        }
        
        internal static string SS010 {
            get {
                return ResourceManager.GetString("SS010", resourceCulture);
            }
        }
        
        internal static string SS011 {
            get {
                return ResourceManager.GetString("SS011", resourceCulture);
            }
        }
        
        internal static string SS014 {
            get {
                return ResourceManager.GetString("SS014", resourceCulture);
            }
        }
        
        internal static string T0001 {
            get {
                return ResourceManager.GetString("T0001", resourceCulture);
            }
        }
        
        internal static string T0003 {
            get {
                return ResourceManager.GetString("T0003", resourceCulture);
            }
        }
        
        internal static string T0004 {
            get {
                return ResourceManager.GetString("T0004", resourceCulture);
            }
        }
        
        internal static string T0005 {
            get {
                return ResourceManager.GetString("T0005", resourceCulture);
            }
        }
        
        internal static string T0008 {
            get {
                return ResourceManager.GetString("T0008", resourceCulture);
            }
        }
        
        internal static string T0009 {
            get {
                return ResourceManager.GetString("T0009", resourceCulture);
            }
        }
        
        internal static string T0010 {
            get {
                return ResourceManager.GetString("T0010", resourceCulture);
            }
        }
        
        internal static string T0012 {
            get {
                return ResourceManager.GetString("T0012", resourceCulture);
            }
        }
        
        internal static string T0014 {
            get {
                return ResourceManager.GetString("T0014", resourceCulture);
            }
        }
    }
}

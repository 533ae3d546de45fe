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
        ///   このリソース クラスを使用して、すべての文字列に対して、現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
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

        internal static string MESSAGE1 {
            get {
                return ResourceManager.GetString("MESSAGE1", resourceCulture);
            }
        }
        
        internal static string MESSAGE10 {
            get {
                return ResourceManager.GetString("MESSAGE10", resourceCulture);
            }
        }
        
        internal static string MESSAGE11 {
            get {
                return ResourceManager.GetString("MESSAGE11", resourceCulture);
            }
        }
        
        internal static string MESSAGE12 {
            get {
                return ResourceManager.GetString("MESSAGE12", resourceCulture);
            }
        }
        
        internal static string MESSAGE13 {
            get {
                return ResourceManager.GetString("MESSAGE13", resourceCulture);
            }
        }
        
        internal static string MESSAGE14 {
            get {
                return ResourceManager.GetString("MESSAGE14", resourceCulture);
            }
        }
        
        internal static string MESSAGE15 {
            get {
                return ResourceManager.GetString("MESSAGE15", resourceCulture);
            }
        }
        
        internal static string MESSAGE16 {
            get {
                return ResourceManager.GetString("MESSAGE16", resourceCulture);
            }
        }
        
        internal static string MESSAGE17 {
            get {
                return ResourceManager.GetString("MESSAGE17", resourceCulture);
            }
        }
        
        internal static string MESSAGE18 {
            get {
                return ResourceManager.GetString("MESSAGE18", resourceCulture);
            }
        }
        
        internal static string MESSAGE19 {
            get {
                return ResourceManager.GetString("MESSAGE19", resourceCulture);
            }
        }
        
        internal static string MESSAGE2 {
            get {
                return ResourceManager.GetString("MESSAGE2", resourceCulture);
            }
        }
        
        internal static string MESSAGE20 {
            get {
                return ResourceManager.GetString("MESSAGE20", resourceCulture);
            }
        }
        
        internal static string MESSAGE21 {
            get {
                return ResourceManager.GetString("MESSAGE21", resourceCulture);
            }
        }
        
        internal static string MESSAGE3 {
            get {
                return ResourceManager.GetString("MESSAGE3", resourceCulture);
            }
        }
        
        internal static string MESSAGE4 {
            get {
                return ResourceManager.GetString("MESSAGE4", resourceCulture);
            }
        }
        
        internal static string MESSAGE5 {
            get {
                return ResourceManager.GetString("MESSAGE5", resourceCulture);
            }
        }
        
        internal static string MESSAGE6 {
            get {
                return ResourceManager.GetString("MESSAGE6", resourceCulture);
            }
        }
        
        internal static string MESSAGE7 {
            get {
                return ResourceManager.GetString("MESSAGE7", resourceCulture);
            }
        }
        
        internal static string MESSAGE8 {
            get {
                return ResourceManager.GetString("MESSAGE8", resourceCulture);
            }
        }
        
        internal static string MESSAGE9 {
            get {
                return ResourceManager.GetString("MESSAGE9", resourceCulture);
            }
        }
        
        internal static string MSGBOX1 {
            get {
                return ResourceManager.GetString("MSGBOX1", resourceCulture);
            }
        }
        
        internal static string MSGBOX10 {
            get {
                return ResourceManager.GetString("MSGBOX10", resourceCulture);
            }
        }
        
        internal static string MSGBOX11 {
            get {
                return ResourceManager.GetString("MSGBOX11", resourceCulture);
            }
        }
        
        internal static string MSGBOX12 {
            get {
                return ResourceManager.GetString("MSGBOX12", resourceCulture);
            }
        }
        
        internal static string MSGBOX14 {
            get {
                return ResourceManager.GetString("MSGBOX14", resourceCulture);
            }
        }
        
        internal static string MSGBOX15 {
            get {
                return ResourceManager.GetString("MSGBOX15", resourceCulture);
            }
        }
        
        internal static string MSGBOX16 {
            get {
                return ResourceManager.GetString("MSGBOX16", resourceCulture);
            }
        }
        
        internal static string MSGBOX17 {
            get {
                return ResourceManager.GetString("MSGBOX17", resourceCulture);
            }
        }
        
        internal static string MSGBOX18 {
            get {
                return ResourceManager.GetString("MSGBOX18", resourceCulture);
            }
        }
        
        internal static string MSGBOX19 {
            get {
                return ResourceManager.GetString("MSGBOX19", resourceCulture);
            }
        }
        
        internal static string MSGBOX2 {
            get {
                return ResourceManager.GetString("MSGBOX2", resourceCulture);
            }
        }
        
        internal static string MSGBOX20 {
            get {
                return ResourceManager.GetString("MSGBOX20", resourceCulture);
            }
        }
        
        internal static string MSGBOX21 {
            get {
                return ResourceManager.GetString("MSGBOX21", resourceCulture);
            }
        }
        
        internal static string MSGBOX22 {
            get {
                return ResourceManager.GetString("MSGBOX22", resourceCulture);
            }
        }
        
        internal static string MSGBOX23 {
            get {
                return ResourceManager.GetString("MSGBOX23", resourceCulture);
            }
        }
        
        internal static string MSGBOX24 {
            get {
                return ResourceManager.GetString("MSGBOX24", resourceCulture);
            }
        }
        
        internal static string MSGBOX25 {
            get {
                return ResourceManager.GetString("MSGBOX25", resourceCulture);
            }
        }
        
        internal static string MSGBOX26 {
            get {
                return ResourceManager.GetString("MSGBOX26", resourceCulture);
            }
        }
        
        internal static string MSGBOX27 {
            get {
                return ResourceManager.GetString("MSGBOX27", resourceCulture);
            }
        }
        
        internal static string MSGBOX3 {
            get {
                return ResourceManager.GetString("MSGBOX3", resourceCulture);
            }
        }
        
        internal static string MSGBOX4 {
            get {
                return ResourceManager.GetString("MSGBOX4", resourceCulture);
            }
        }
        
        internal static string MSGBOX5 {
            get {
                return ResourceManager.GetString("MSGBOX5", resourceCulture);
            }
        }
        
        internal static string MSGBOX6 {
            get {
                return ResourceManager.GetString("MSGBOX6", resourceCulture);
            }
        }
        
        internal static string MSGBOX7 {
            get {
                return ResourceManager.GetString("MSGBOX7", resourceCulture);
            }
        }
        
        internal static string MSGBOX8 {
            get {
                return ResourceManager.GetString("MSGBOX8", resourceCulture);
            }
        }
        
        internal static string MSGBOX9 {
            get {
                return ResourceManager.GetString("MSGBOX9", resourceCulture);
            }
        }
    }
}

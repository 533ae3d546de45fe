namespace Command.Properties {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder
    // クラスが ResGen または Visual Studio のようなツールを使用して自動的に生成されました。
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Command.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   現在のスレッドの CurrentUICulture プロパティをオーバーライドします。このリソース クラスを使用して、
        ///   すべての強く型指定されたリソース検索に対する現在のスレッドの CurrentUICulture プロパティ
        ///   をオーバーライドします。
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
        
        internal static string BACKCOLOR {
            get {
                return ResourceManager.GetString("BACKCOLOR", resourceCulture);
            }
        }
        
        internal static string COMMANDMODE {
            get {
                return ResourceManager.GetString("COMMANDMODE", resourceCulture);
            }
        }
        
        internal static string F10_CLASSIC {
            get {
                return ResourceManager.GetString("F10_CLASSIC", resourceCulture);
            }
        }
        
        internal static string F10_STANDARD {
            get {
                return ResourceManager.GetString("F10_STANDARD", resourceCulture);
            }
        }
        
        internal static string F11_CLASSIC {
            get {
                return ResourceManager.GetString("F11_CLASSIC", resourceCulture);
            }
        }
        
        internal static string F11_STANDARD {
            get {
                return ResourceManager.GetString("F11_STANDARD", resourceCulture);
            }
        }
        
        internal static string F12_CLASSIC {
            get {
                return ResourceManager.GetString("F12_CLASSIC", resourceCulture);
            }
        }
        
        internal static string F12_STANDARD {
            get {
                return ResourceManager.GetString("F12_STANDARD", resourceCulture);
            }
        }
        
        internal static string F1_CLASSIC {
            get {
                return ResourceManager.GetString("F1_CLASSIC", resourceCulture);
            }
        }
        
        internal static string F1_STANDARD {
            get {
                return ResourceManager.GetString("F1_STANDARD", resourceCulture);
            }
        }
        
        internal static string F2_CLASSIC {
            get {
                return ResourceManager.GetString("F2_CLASSIC", resourceCulture);
            }
        }
        
        internal static string F2_STANDARD {
            get {
                return ResourceManager.GetString("F2_STANDARD", resourceCulture);
            }
        }
        
        internal static string F3_CLASSIC {
            get {
                return ResourceManager.GetString("F3_CLASSIC", resourceCulture);
            }
        }
        
        internal static string F3_STANDARD {
            get {
                return ResourceManager.GetString("F3_STANDARD", resourceCulture);
            }
        }
        
        internal static string F4_CLASSIC {
            get {
                return ResourceManager.GetString("F4_CLASSIC", resourceCulture);
            }
        }
        
        internal static string F4_STANDARD {
            get {
                return ResourceManager.GetString("F4_STANDARD", resourceCulture);
            }
        }
        
        internal static string F5_CLASSIC {
            get {
                return ResourceManager.GetString("F5_CLASSIC", resourceCulture);
            }
        }
        
        internal static string F5_STANDARD1 {
            get {
                return ResourceManager.GetString("F5_STANDARD1", resourceCulture);
            }
        }
        
        internal static string F6_CLASSIC {
            get {
                return ResourceManager.GetString("F6_CLASSIC", resourceCulture);
            }
        }
        
        internal static string F6_STANDARD {
            get {
                return ResourceManager.GetString("F6_STANDARD", resourceCulture);
            }
        }
        
        internal static string F7_CLASSIC {
            get {
                return ResourceManager.GetString("F7_CLASSIC", resourceCulture);
            }
        }
        
        internal static string F7_STANDARD {
            get {
                return ResourceManager.GetString("F7_STANDARD", resourceCulture);
            }
        }
        
        internal static string F8_CLASSIC {
            get {
                return ResourceManager.GetString("F8_CLASSIC", resourceCulture);
            }
        }
        
        internal static string F8_STANDARD {
            get {
                return ResourceManager.GetString("F8_STANDARD", resourceCulture);
            }
        }
        
        internal static string F9_CLASSIC {
            get {
                return ResourceManager.GetString("F9_CLASSIC", resourceCulture);
            }
        }
        
        internal static string F9_STANDARD {
            get {
                return ResourceManager.GetString("F9_STANDARD", resourceCulture);
            }
        }
        
        internal static string FONTNAME {
            get {
                return ResourceManager.GetString("FONTNAME", resourceCulture);
            }
        }
        
        internal static string FONTSIZE {
            get {
                return ResourceManager.GetString("FONTSIZE", resourceCulture);
            }
        }
        
        internal static string FORECOLOR {
            get {
                return ResourceManager.GetString("FORECOLOR", resourceCulture);
            }
        }
        
        internal static string HELP_FILENAME {
            get {
                return ResourceManager.GetString("HELP_FILENAME", resourceCulture);
            }
        }
        
        internal static string HELP_TAG {
            get {
                return ResourceManager.GetString("HELP_TAG", resourceCulture);
            }
        }
        
        internal static string IM_CLASSIC {
            get {
                return ResourceManager.GetString("IM_CLASSIC", resourceCulture);
            }
        }
        
        internal static string IM_ENTER {
            get {
                return ResourceManager.GetString("IM_ENTER", resourceCulture);
            }
        }
        
        internal static string IM_STANDARD {
            get {
                return ResourceManager.GetString("IM_STANDARD", resourceCulture);
            }
        }
    }
}

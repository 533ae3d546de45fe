namespace MAT.Application.Properties {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder という

    // クラスを ResGen または Visual Studio のようなツールを使用して自動生成されました。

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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("RENVINIX.Application.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての resource lookup 操作の現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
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
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Help {
            get {
                object obj = ResourceManager.GetObject("Help", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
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
        
        internal static string MESSAGE22 {
            get {
                return ResourceManager.GetString("MESSAGE22", resourceCulture);
            }
        }
        
        internal static string MESSAGE23 {
            get {
                return ResourceManager.GetString("MESSAGE23", resourceCulture);
            }
        }
        
        internal static string MESSAGE24 {
            get {
                return ResourceManager.GetString("MESSAGE24", resourceCulture);
            }
        }
        
        internal static string MESSAGE25 {
            get {
                return ResourceManager.GetString("MESSAGE25", resourceCulture);
            }
        }

        internal static string MESSAGE26 {
            get {
                return ResourceManager.GetString("MESSAGE26", resourceCulture);
            }
        }
        
        internal static string MESSAGE27 {
            get {
                return ResourceManager.GetString("MESSAGE27", resourceCulture);
            }
        }
        
        internal static string MESSAGE28 {
            get {
                return ResourceManager.GetString("MESSAGE28", resourceCulture);
            }
        }
        
        internal static string MESSAGE29 {
            get {
                return ResourceManager.GetString("MESSAGE29", resourceCulture);
            }
        }
        
        internal static string MESSAGE30 {
            get {
                return ResourceManager.GetString("MESSAGE30", resourceCulture);
            }
        }

        internal static string MESSAGE31 {
            get {
                return ResourceManager.GetString("MESSAGE31", resourceCulture);
            }
        }

        internal static string MESSAGE32 {
            get {
                return ResourceManager.GetString("MESSAGE32", resourceCulture);
            }
        }

        internal static string MESSAGE33 {
            get {
                return ResourceManager.GetString("MESSAGE33", resourceCulture);
            }
        }

        internal static string MESSAGE34 {
            get {
                return ResourceManager.GetString("MESSAGE34", resourceCulture);
            }
        }
        
        internal static string MESSAGE35 {
            get {
                return ResourceManager.GetString("MESSAGE35", resourceCulture);
            }
        }
        
        internal static string MESSAGE36 {
            get {
                return ResourceManager.GetString("MESSAGE36", resourceCulture);
            }
        }
        
        internal static string MESSAGE37 {
            get {
                return ResourceManager.GetString("MESSAGE37", resourceCulture);
            }
        }
        
        internal static string MESSAGE39 {
            get {
                return ResourceManager.GetString("MESSAGE39", resourceCulture);
            }
        }
        
        internal static string MESSAGE40 {
            get {
                return ResourceManager.GetString("MESSAGE40", resourceCulture);
            }
        }

        internal static string MESSAGE41 {
            get {
                return ResourceManager.GetString("MESSAGE41", resourceCulture);
            }
        }

        internal static string MESSAGE42 {
            get {
                return ResourceManager.GetString("MESSAGE42", resourceCulture);
            }
        }
        
        internal static string MESSAGE43 {
            get {
                return ResourceManager.GetString("MESSAGE43", resourceCulture);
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

        internal static string MSG1 {
            get {
                return ResourceManager.GetString("MSG1", resourceCulture);
            }
        }
        
        internal static string MSG12 {
            get {
                return ResourceManager.GetString("MSG12", resourceCulture);
            }
        }
        
        internal static string MSG13 {
            get {
                return ResourceManager.GetString("MSG13", resourceCulture);
            }
        }

        internal static string MSG17 {
            get {
                return ResourceManager.GetString("MSG17", resourceCulture);
            }
        }

        internal static string MSG18 {
            get {
                return ResourceManager.GetString("MSG18", resourceCulture);
            }
        }

        internal static string MSG19 {
            get {
                return ResourceManager.GetString("MSG19", resourceCulture);
            }
        }
        
        internal static string MSG2 {
            get {
                return ResourceManager.GetString("MSG2", resourceCulture);
            }
        }
        
        internal static string MSG3 {
            get {
                return ResourceManager.GetString("MSG3", resourceCulture);
            }
        }
        
        internal static string MSG4 {
            get {
                return ResourceManager.GetString("MSG4", resourceCulture);
            }
        }
        
        internal static string MSG5 {
            get {
                return ResourceManager.GetString("MSG5", resourceCulture);
            }
        }
        
        internal static string MSG6 {
            get {
                return ResourceManager.GetString("MSG6", resourceCulture);
            }
        }
        
        internal static string MSG7 {
            get {
                return ResourceManager.GetString("MSG7", resourceCulture);
            }
        }
    }
}

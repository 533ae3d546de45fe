namespace MAT.Application.Properties {
    /// <summary>
    ///   指定された型の、ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションを指定して ResGen を
    // 実行し直すか、または VS プロジェクトをビルドし直します。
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
        ///   このクラスによって使用されているキャッシュされた ResourceManager インスタンスを返します。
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
        ///   厳密に型指定されたこのリソース クラスを使用して、すべてのリソース検索の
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
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap _00Block {
            get {
                object obj = ResourceManager.GetObject("_00Block", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap _01Block {
            get {
                object obj = ResourceManager.GetObject("_01Block", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap _02Block {
            get {
                object obj = ResourceManager.GetObject("_02Block", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap _03Block {
            get {
                object obj = ResourceManager.GetObject("_03Block", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap _04Block {
            get {
                object obj = ResourceManager.GetObject("_04Block", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap _05Block {
            get {
                object obj = ResourceManager.GetObject("_05Block", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap _06Block {
            get {
                object obj = ResourceManager.GetObject("_06Block", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap _07Block {
            get {
                object obj = ResourceManager.GetObject("_07Block", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap _08Block {
            get {
                object obj = ResourceManager.GetObject("_08Block", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap _09Block {
            get {
                object obj = ResourceManager.GetObject("_09Block", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap _10Block {
            get {
                object obj = ResourceManager.GetObject("_10Block", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を型指定しないよう検索します。
        /// </summary>
        internal static string BigblockKind00 {
            get {
                return ResourceManager.GetString("BigblockKind00", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を型指定しないよう検索します。
        /// </summary>
        internal static string BigblockKind01 {
            get {
                return ResourceManager.GetString("BigblockKind01", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を型指定しないよう検索します。
        /// </summary>
        internal static string BigblockKind02 {
            get {
                return ResourceManager.GetString("BigblockKind02", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を型指定しないよう検索します。
        /// </summary>
        internal static string CM71_64 {
            get {
                return ResourceManager.GetString("CM71_64", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を型指定しないよう検索します。
        /// </summary>
        internal static string CM71_65 {
            get {
                return ResourceManager.GetString("CM71_65", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を型指定しないよう検索します。
        /// </summary>
        internal static string CM71_66 {
            get {
                return ResourceManager.GetString("CM71_66", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を型指定しないよう検索します。
        /// </summary>
        internal static string CM71_67 {
            get {
                return ResourceManager.GetString("CM71_67", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を型指定しないよう検索します。
        /// </summary>
        internal static string CM71_68 {
            get {
                return ResourceManager.GetString("CM71_68", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を型指定しないよう検索します。
        /// </summary>
        internal static string HELP_FILENAME {
            get {
                return ResourceManager.GetString("HELP_FILENAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を型指定しないよう検索します。
        /// </summary>
        internal static string HELP_TAG {
            get {
                return ResourceManager.GetString("HELP_TAG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を型指定しないよう検索します。
        /// </summary>
        internal static string L000 {
            get {
                return ResourceManager.GetString("L000", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を型指定しないよう検索します。
        /// </summary>
        internal static string L001 {
            get {
                return ResourceManager.GetString("L001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を型指定しないよう検索します。
        /// </summary>
        internal static string L002 {
            get {
                return ResourceManager.GetString("L002", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を型指定しないよう検索します。
        /// </summary>
        internal static string L003 {
            get {
                return ResourceManager.GetString("L003", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を型指定しないよう検索します。
        /// </summary>
        internal static string L004 {
            get {
                return ResourceManager.GetString("L004", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を型指定しないよう検索します。
        /// </summary>
        internal static string L005 {
            get {
                return ResourceManager.GetString("L005", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を型指定しないよう検索します。
        /// </summary>
        internal static string L006 {
            get {
                return ResourceManager.GetString("L006", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を型指定しないよう検索します。
        /// </summary>
        internal static string L007 {
            get {
                return ResourceManager.GetString("L007", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を型指定しないよう検索します。
        /// </summary>
        internal static string L008 {
            get {
                return ResourceManager.GetString("L008", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を型指定しないよう検索します。
        /// </summary>
        internal static string L009 {
            get {
                return ResourceManager.GetString("L009", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を型指定しないよう検索します。
        /// </summary>
        internal static string L010 {
            get {
                return ResourceManager.GetString("L010", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を型指定しないよう検索します。
        /// </summary>
        internal static string L011 {
            get {
                return ResourceManager.GetString("L011", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を型指定しないよう検索します。
        /// </summary>
        internal static string MEMORYAREA_EXPLAIN00 {
            get {
                return ResourceManager.GetString("MEMORYAREA_EXPLAIN00", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を型指定しないよう検索します。
        /// </summary>
        internal static string MEMORYAREA_EXPLAIN01 {
            get {
                return ResourceManager.GetString("MEMORYAREA_EXPLAIN01", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を型指定しないよう検索します。
        /// </summary>
        internal static string MENU00 {
            get {
                return ResourceManager.GetString("MENU00", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を型指定しないよう検索します。
        /// </summary>
        internal static string MENU01 {
            get {
                return ResourceManager.GetString("MENU01", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を型指定しないよう検索します。
        /// </summary>
        internal static string MENU02 {
            get {
                return ResourceManager.GetString("MENU02", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を型指定しないよう検索します。
        /// </summary>
        internal static string MENU03 {
            get {
                return ResourceManager.GetString("MENU03", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を型指定しないよう検索します。
        /// </summary>
        internal static string MENU04 {
            get {
                return ResourceManager.GetString("MENU04", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を型指定しないよう検索します。
        /// </summary>
        internal static string MENU05 {
            get {
                return ResourceManager.GetString("MENU05", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を型指定しないよう検索します。
        /// </summary>
        internal static string MENU06 {
            get {
                return ResourceManager.GetString("MENU06", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を型指定しないよう検索します。
        /// </summary>
        internal static string MENU07 {
            get {
                return ResourceManager.GetString("MENU07", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を型指定しないよう検索します。
        /// </summary>
        internal static string MENU08 {
            get {
                return ResourceManager.GetString("MENU08", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を型指定しないよう検索します。
        /// </summary>
        internal static string MENU09 {
            get {
                return ResourceManager.GetString("MENU09", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を型指定しないよう検索します。
        /// </summary>
        internal static string MSG000 {
            get {
                return ResourceManager.GetString("MSG000", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を型指定しないよう検索します。
        /// </summary>
        internal static string MSG001 {
            get {
                return ResourceManager.GetString("MSG001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を型指定しないよう検索します。
        /// </summary>
        internal static string MSG002 {
            get {
                return ResourceManager.GetString("MSG002", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を型指定しないよう検索します。
        /// </summary>
        internal static string MSG003 {
            get {
                return ResourceManager.GetString("MSG003", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を型指定しないよう検索します。
        /// </summary>
        internal static string MSG004 {
            get {
                return ResourceManager.GetString("MSG004", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を型指定しないよう検索します。
        /// </summary>
        internal static string MSG005 {
            get {
                return ResourceManager.GetString("MSG005", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を型指定しないよう検索します。
        /// </summary>
        internal static string MSG006 {
            get {
                return ResourceManager.GetString("MSG006", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を型指定しないよう検索します。
        /// </summary>
        internal static string MSG007 {
            get {
                return ResourceManager.GetString("MSG007", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を型指定しないよう検索します。
        /// </summary>
        internal static string MSG008 {
            get {
                return ResourceManager.GetString("MSG008", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を型指定しないよう検索します。
        /// </summary>
        internal static string MSG009 {
            get {
                return ResourceManager.GetString("MSG009", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を型指定しないよう検索します。
        /// </summary>
        internal static string MSG010 {
            get {
                return ResourceManager.GetString("MSG010", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を型指定しないよう検索します。
        /// </summary>
        internal static string MSG011 {
            get {
                return ResourceManager.GetString("MSG011", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を型指定しないよう検索します。
        /// </summary>
        internal static string MSG012 {
            get {
                return ResourceManager.GetString("MSG012", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を型指定しないよう検索します。
        /// </summary>
        internal static string MSG013 {
            get {
                return ResourceManager.GetString("MSG013", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を型指定しないよう検索します。
        /// </summary>
        internal static string Tenant {
            get {
                return ResourceManager.GetString("Tenant", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を型指定しないよう検索します。
        /// </summary>
        internal static string ToolTip00 {
            get {
                return ResourceManager.GetString("ToolTip00", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を型指定しないよう検索します。
        /// </summary>
        internal static string ToolTip01 {
            get {
                return ResourceManager.GetString("ToolTip01", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を型指定しないよう検索します。
        /// </summary>
        internal static string ToolTip02 {
            get {
                return ResourceManager.GetString("ToolTip02", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を型指定しないよう検索します。
        /// </summary>
        internal static string ToolTip03 {
            get {
                return ResourceManager.GetString("ToolTip03", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を型指定しないよう検索します。
        /// </summary>
        internal static string ToolTip04 {
            get {
                return ResourceManager.GetString("ToolTip04", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を型指定しないよう検索します。
        /// </summary>
        internal static string ToolTip05 {
            get {
                return ResourceManager.GetString("ToolTip05", resourceCulture);
            }
        }
    }
}

namespace MATBase.Properties {

    /// <summary>
    ///   メイン画面のリソース
    /// </summary>
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        internal Resources() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("MATBase.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>モジュールを読み込めない</summary>
        internal static string E001 {
            get { return ResourceManager.GetString("E001"); }
        }

        /// <summary>PBX部を起動できない</summary>
        internal static string ERRSTART {
            get { return ResourceManager.GetString("ERRSTART"); }
        }

        /// <summary>メイン画面の背景</summary>
        internal static System.Drawing.Bitmap Background {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Background"); }
        }
    }
}

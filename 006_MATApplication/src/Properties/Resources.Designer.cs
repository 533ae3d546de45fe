namespace MAT.Application.Properties {

    /// <summary>
    ///   ログオン画面のリソース
    /// </summary>
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        internal Resources() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("MAT.Application.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>ログオン失敗</summary>
        internal static string E001 {
            get { return ResourceManager.GetString("E001"); }
        }

        /// <summary>ヘルプのタグ</summary>
        internal static string HELP001 {
            get { return ResourceManager.GetString("HELP001"); }
        }
    }
}

namespace MAT.Application.Properties {

    /// <summary>
    ///   アカウント画面のリソース (E001-E004 はパスワード確認の結果)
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

        /// <summary>ヘルプのタグ</summary>
        internal static string HELP001 {
            get { return ResourceManager.GetString("HELP001"); }
        }
    }
}

namespace MAT.Application.Properties {
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// このプラグインの文字列リソース (メッセージは名前で ResourceManager から引く)
    /// </summary>
    internal class Resources {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager {
            get {
                if (resourceMan == null) {
                    resourceMan = new ResourceManager("MAT.Application.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static string MS010 { get { return ResourceManager.GetString("MS010", Culture); } }
        internal static string MS011 { get { return ResourceManager.GetString("MS011", Culture); } }
        internal static string MS012 { get { return ResourceManager.GetString("MS012", Culture); } }
        internal static string MS014 { get { return ResourceManager.GetString("MS014", Culture); } }
        internal static string MS015 { get { return ResourceManager.GetString("MS015", Culture); } }
        internal static string MS021 { get { return ResourceManager.GetString("MS021", Culture); } }
    }
}

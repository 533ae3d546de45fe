/*
 * Gives this plugin's string resources: ResourceManager builds the manager for the
 * CardConfig.Properties.Resources table on first use and keeps it in resourceMan.
 */
namespace CardConfig.Properties {

    /// <summary>
    ///   このプラグインの文字列リソース (GetLocalMsg が読む)
    /// </summary>
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        internal Resources() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("CardConfig.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static string MSG007 {
            get {
                // Looked up again on every read for the current UI culture; GetString returns null
                // when the key is missing.
                return ResourceManager.GetString("MSG007");
            }
        }
    }
}

/*
 * Gives the fault display plugin's string resources: ResourceManager creates one manager for the
 * FaultDisplay.Properties.Resources table on first access and keeps it, and each named property
 * fetches the entry of the same key through it.
 */
namespace FaultDisplay.Properties {

    /// <summary>
    ///   故障表示プラグインの文字列リソース
    /// </summary>
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        internal Resources() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("FaultDisplay.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static string M001 {
            // Only the manager is cached. Each read looks the key up again for the current UI
            // culture, and a missing key yields null.
            get { return ResourceManager.GetString("M001"); }
        }

        internal static string M002 {
            get { return ResourceManager.GetString("M002"); }
        }

        internal static string M003 {
            get { return ResourceManager.GetString("M003"); }
        }

        internal static string E001 {
            get { return ResourceManager.GetString("E001"); }
        }

        internal static string HELP_FILENAME {
            get { return ResourceManager.GetString("HELP_FILENAME"); }
        }

        internal static string HELP_TAG {
            get { return ResourceManager.GetString("HELP_TAG"); }
        }
    }
}

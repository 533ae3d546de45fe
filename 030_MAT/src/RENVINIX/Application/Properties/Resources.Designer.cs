namespace RENVINIX.Application.Properties
{
    /// <summary>
    ///   Deze klasse is gegenereerd door de klasse Resources met sterk getypeerde resources.
    /// </summary>
    // Deze klasse is met behulp van de klasse StronglyTypedResourceBuilder
    // gegenereerd door een hulpprogramma, zoals ResGen of Visual Studio.
    // Als u een lid wilt toevoegen of verwijderen, bewerkt u het .ResX-bestand en voert u vervolgens ResGen
    // opnieuw uit met de optie /str of bouwt u uw VS-project.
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
        ///   Geeft de in deze klasse in de cache opgeslagen ResourceManager-instantie terug.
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
        ///   Overschrijft de CurrentUICulture-eigenschap van de huidige thread voor alle
        ///   resourcezoekacties met behulp van deze sterk getypeerde resourceklasse.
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
        
        internal static string ALARM_IMG_0 {
            get {
                return ResourceManager.GetString("ALARM_IMG_0", resourceCulture);
            }
        }
        
        internal static string ALARM_IMG_1 {
            get {
                return ResourceManager.GetString("ALARM_IMG_1", resourceCulture);
            }
        }
        
        internal static string ALARM_MSG_0 {
            get {
                return ResourceManager.GetString("ALARM_MSG_0", resourceCulture);
            }
        }
        
        internal static string ALARM_MSG_1 {
            get {
                return ResourceManager.GetString("ALARM_MSG_1", resourceCulture);
            }
        }
        
        internal static string BSITEMCALLORIGINATION {
            get {
                return ResourceManager.GetString("BSITEMCALLORIGINATION", resourceCulture);
            }
        }
        
        internal static string BSITEMCALLTERMINATION {
            get {
                return ResourceManager.GetString("BSITEMCALLTERMINATION", resourceCulture);
            }
        }
        
        internal static string BSITEMCHANNEL {
            get {
                return ResourceManager.GetString("BSITEMCHANNEL", resourceCulture);
            }
        }
        
        internal static string BSITEMHANDOVER {
            get {
                return ResourceManager.GetString("BSITEMHANDOVER", resourceCulture);
            }
        }
        
        internal static string BSITEMKIND {
            get {
                return ResourceManager.GetString("BSITEMKIND", resourceCulture);
            }
        }
        
        internal static string BSITEMLOCATION {
            get {
                return ResourceManager.GetString("BSITEMLOCATION", resourceCulture);
            }
        }
        
        internal static string BSITEMNAME {
            get {
                return ResourceManager.GetString("BSITEMNAME", resourceCulture);
            }
        }
        
        internal static string BSITEMOUTOFCELL {
            get {
                return ResourceManager.GetString("BSITEMOUTOFCELL", resourceCulture);
            }
        }
        
        internal static string BSITEMSOMODE {
            get {
                return ResourceManager.GetString("BSITEMSOMODE", resourceCulture);
            }
        }
        
        internal static string BSITEMSTATUS {
            get {
                return ResourceManager.GetString("BSITEMSTATUS", resourceCulture);
            }
        }
        
        internal static string BSITEMUSC {
            get {
                return ResourceManager.GetString("BSITEMUSC", resourceCulture);
            }
        }
        
        internal static string BSSTATUSACTIVE {
            get {
                return ResourceManager.GetString("BSSTATUSACTIVE", resourceCulture);
            }
        }
        
        internal static string BSSTATUSINACTIVE {
            get {
                return ResourceManager.GetString("BSSTATUSINACTIVE", resourceCulture);
            }
        }
        
        internal static string BSSTATUSIPBS {
            get {
                return ResourceManager.GetString("BSSTATUSIPBS", resourceCulture);
            }
        }
        
        internal static string BSSTATUSMAKEBUSY {
            get {
                return ResourceManager.GetString("BSSTATUSMAKEBUSY", resourceCulture);
            }
        }
        
        internal static string BSSTATUSSOMODEOFF {
            get {
                return ResourceManager.GetString("BSSTATUSSOMODEOFF", resourceCulture);
            }
        }
        
        internal static string BSSTATUSSOMODEON {
            get {
                return ResourceManager.GetString("BSSTATUSSOMODEON", resourceCulture);
            }
        }
        
        internal static string BSSTATUSTDMBS {
            get {
                return ResourceManager.GetString("BSSTATUSTDMBS", resourceCulture);
            }
        }
        
        internal static string BSSTATUSUNKNOWN {
            get {
                return ResourceManager.GetString("BSSTATUSUNKNOWN", resourceCulture);
            }
        }
        
        internal static string CHANNEL_IMG_0 {
            get {
                return ResourceManager.GetString("CHANNEL_IMG_0", resourceCulture);
            }
        }
        
        internal static string CHANNEL_IMG_1 {
            get {
                return ResourceManager.GetString("CHANNEL_IMG_1", resourceCulture);
            }
        }
        
        internal static string CHANNEL_IMG_2 {
            get {
                return ResourceManager.GetString("CHANNEL_IMG_2", resourceCulture);
            }
        }
        
        internal static string CHANNEL_IMG_3 {
            get {
                return ResourceManager.GetString("CHANNEL_IMG_3", resourceCulture);
            }
        }
        
        internal static string CHANNEL_MSG_0 {
            get {
                return ResourceManager.GetString("CHANNEL_MSG_0", resourceCulture);
            }
        }
        
        internal static string CHANNEL_MSG_1 {
            get {
                return ResourceManager.GetString("CHANNEL_MSG_1", resourceCulture);
            }
        }
        
        internal static string CHANNEL_MSG_2 {
            get {
                return ResourceManager.GetString("CHANNEL_MSG_2", resourceCulture);
            }
        }
        
        internal static string CHANNEL_MSG_3 {
            get {
                return ResourceManager.GetString("CHANNEL_MSG_3", resourceCulture);
            }
        }
        
        internal static string HELP000 {
            get {
                return ResourceManager.GetString("HELP000", resourceCulture);
            }
        }
        
        internal static string ISDN_IMG_0 {
            get {
                return ResourceManager.GetString("ISDN_IMG_0", resourceCulture);
            }
        }
        
        internal static string ISDN_IMG_1 {
            get {
                return ResourceManager.GetString("ISDN_IMG_1", resourceCulture);
            }
        }
        
        internal static string ISDN_MSG_0 {
            get {
                return ResourceManager.GetString("ISDN_MSG_0", resourceCulture);
            }
        }
        
        internal static string ISDN_MSG_1 {
            get {
                return ResourceManager.GetString("ISDN_MSG_1", resourceCulture);
            }
        }
        
        internal static string L000 {
            get {
                return ResourceManager.GetString("L000", resourceCulture);
            }
        }
        
        internal static string L001 {
            get {
                return ResourceManager.GetString("L001", resourceCulture);
            }
        }
        
        internal static string L002 {
            get {
                return ResourceManager.GetString("L002", resourceCulture);
            }
        }
        
        internal static string L003 {
            get {
                return ResourceManager.GetString("L003", resourceCulture);
            }
        }
        
        internal static string L004 {
            get {
                return ResourceManager.GetString("L004", resourceCulture);
            }
        }
        
        internal static string L005 {
            get {
                return ResourceManager.GetString("L005", resourceCulture);
            }
        }
        
        internal static string L006 {
            get {
                return ResourceManager.GetString("L006", resourceCulture);
            }
        }
        
        internal static string L007 {
            get {
                return ResourceManager.GetString("L007", resourceCulture);
            }
        }
        
        internal static string L008 {
            get {
                return ResourceManager.GetString("L008", resourceCulture);
            }
        }
        
        internal static string L009 {
            get {
                return ResourceManager.GetString("L009", resourceCulture);
            }
        }
        
        internal static string L010 {
            get {
                return ResourceManager.GetString("L010", resourceCulture);
            }
        }
        
        internal static string L011 {
            get {
                return ResourceManager.GetString("L011", resourceCulture);
            }
        }
        
        internal static string L012 {
            get {
                return ResourceManager.GetString("L012", resourceCulture);
            }
        }
        
        internal static string L013 {
            get {
                return ResourceManager.GetString("L013", resourceCulture);
            }
        }
        
        internal static string L014 {
            get {
                return ResourceManager.GetString("L014", resourceCulture);
            }
        }
        
        internal static string L015 {
            get {
                return ResourceManager.GetString("L015", resourceCulture);
            }
        }
        
        internal static string L016 {
            get {
                return ResourceManager.GetString("L016", resourceCulture);
            }
        }
        
        internal static string L017 {
            get {
                return ResourceManager.GetString("L017", resourceCulture);
            }
        }
        
        internal static string L018 {
            get {
                return ResourceManager.GetString("L018", resourceCulture);
            }
        }
        
        internal static string L019 {
            get {
                return ResourceManager.GetString("L019", resourceCulture);
            }
        }
        
        internal static string L020 {
            get {
                return ResourceManager.GetString("L020", resourceCulture);
            }
        }
        
        internal static string L021_1 {
            get {
                return ResourceManager.GetString("L021_1", resourceCulture);
            }
        }
        
        internal static string L021_2 {
            get {
                return ResourceManager.GetString("L021_2", resourceCulture);
            }
        }
        
        internal static string L021_5 {
            get {
                return ResourceManager.GetString("L021_5", resourceCulture);
            }
        }
        
        internal static string L021_6 {
            get {
                return ResourceManager.GetString("L021_6", resourceCulture);
            }
        }
        
        internal static string L021_7 {
            get {
                return ResourceManager.GetString("L021_7", resourceCulture);
            }
        }
        
        internal static string L021_8 {
            get {
                return ResourceManager.GetString("L021_8", resourceCulture);
            }
        }
        
        internal static string L021_9 {
            get {
                return ResourceManager.GetString("L021_9", resourceCulture);
            }
        }
        
        internal static string L100 {
            get {
                return ResourceManager.GetString("L100", resourceCulture);
            }
        }
        
        internal static string L101 {
            get {
                return ResourceManager.GetString("L101", resourceCulture);
            }
        }
        
        internal static string L102 {
            get {
                return ResourceManager.GetString("L102", resourceCulture);
            }
        }
        
        internal static string L103 {
            get {
                return ResourceManager.GetString("L103", resourceCulture);
            }
        }
        
        internal static string L104 {
            get {
                return ResourceManager.GetString("L104", resourceCulture);
            }
        }
        
        internal static string L105 {
            get {
                return ResourceManager.GetString("L105", resourceCulture);
            }
        }
        
        internal static string L106 {
            get {
                return ResourceManager.GetString("L106", resourceCulture);
            }
        }
        
        internal static string L107 {
            get {
                return ResourceManager.GetString("L107", resourceCulture);
            }
        }
        
        internal static string L108 {
            get {
                return ResourceManager.GetString("L108", resourceCulture);
            }
        }
        
        internal static string L109 {
            get {
                return ResourceManager.GetString("L109", resourceCulture);
            }
        }
        
        internal static string L110 {
            get {
                return ResourceManager.GetString("L110", resourceCulture);
            }
        }
        
        internal static string MSG000 {
            get {
                return ResourceManager.GetString("MSG000", resourceCulture);
            }
        }
        
        internal static string MSG002 {
            get {
                return ResourceManager.GetString("MSG002", resourceCulture);
            }
        }
        
        internal static string MSG003 {
            get {
                return ResourceManager.GetString("MSG003", resourceCulture);
            }
        }
        
        internal static string MSG004 {
            get {
                return ResourceManager.GetString("MSG004", resourceCulture);
            }
        }
        
        internal static string MSG005 {
            get {
                return ResourceManager.GetString("MSG005", resourceCulture);
            }
        }
        
        internal static string MSG006 {
            get {
                return ResourceManager.GetString("MSG006", resourceCulture);
            }
        }
        
        internal static string MSG007 {
            get {
                return ResourceManager.GetString("MSG007", resourceCulture);
            }
        }
        
        internal static string MSG008 {
            get {
                return ResourceManager.GetString("MSG008", resourceCulture);
            }
        }
        
        internal static string PPPOE_IMG_0 {
            get {
                return ResourceManager.GetString("PPPOE_IMG_0", resourceCulture);
            }
        }
        
        internal static string PPPOE_IMG_1 {
            get {
                return ResourceManager.GetString("PPPOE_IMG_1", resourceCulture);
            }
        }
        
        internal static string PPPOE_MSG_0 {
            get {
                return ResourceManager.GetString("PPPOE_MSG_0", resourceCulture);
            }
        }
        
        internal static string PPPOE_MSG_1 {
            get {
                return ResourceManager.GetString("PPPOE_MSG_1", resourceCulture);
            }
        }
    }
}

namespace MAT.Application
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tsBer = new ToolStripEx(this.components);
            this.tsbconnect = new System.Windows.Forms.ToolStripButton();
            this.tsbdisconnect = new System.Windows.Forms.ToolStripButton();
            this.tsbbackup = new System.Windows.Forms.ToolStripButton();
            this.tsbcopy = new System.Windows.Forms.ToolStripButton();
            this.tsbslv = new System.Windows.Forms.ToolStripButton();
            this.tsbsystemreset = new System.Windows.Forms.ToolStripButton();
            this.tsbsoftwareauth = new System.Windows.Forms.ToolStripButton();
            this.tsbfaultdisplay = new System.Windows.Forms.ToolStripButton();
            this.tsbsystemconfig = new System.Windows.Forms.ToolStripButton();
            this.tsbmaintenancereport = new System.Windows.Forms.ToolStripButton();
            this.tsbstatusdisplay = new System.Windows.Forms.ToolStripButton();
            this.tsbprogramupgradeonline = new System.Windows.Forms.ToolStripButton();
            this.tsbprogramupgradeoffline = new System.Windows.Forms.ToolStripButton();
            this.tsbfirmwareupdate = new System.Windows.Forms.ToolStripButton();
            this.tsbtrace = new System.Windows.Forms.ToolStripButton();
            this.tsbcommand = new System.Windows.Forms.ToolStripButton();
            this.tsbsimplesetup = new System.Windows.Forms.ToolStripButton();
            this.tsbcardconfig = new System.Windows.Forms.ToolStripButton();
            this.tsbSpeedDial = new System.Windows.Forms.ToolStripButton();
            this.tsbcallpickup = new System.Windows.Forms.ToolStripButton();
            this.tsbucd = new System.Windows.Forms.ToolStripButton();
            this.tsbstationhunting = new System.Windows.Forms.ToolStripButton();
            this.tsbconnectionaccounts = new System.Windows.Forms.ToolStripButton();
            this.tsbmatpassword = new System.Windows.Forms.ToolStripButton();
            this.tsbscript = new System.Windows.Forms.ToolStripButton();
            this.tsbstationcopy = new System.Windows.Forms.ToolStripButton();
            this.tsbconnectionsettings = new System.Windows.Forms.ToolStripButton();
            this.tsbmatftps = new System.Windows.Forms.ToolStripButton();
            this.tsbpam = new System.Windows.Forms.ToolStripButton();
            this.tsbcharacter = new System.Windows.Forms.ToolStripButton();
            this.tsbhelp = new System.Windows.Forms.ToolStripButton();
            this.tsBer.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolTip1
            // 
            this.toolTip1.Popup += new System.Windows.Forms.PopupEventHandler(this.toolTip1_Popup);
            // 
            // tsBer
            // 
            resources.ApplyResources(this.tsBer, "tsBer");
            this.tsBer.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbconnect,
            this.tsbdisconnect,
            this.tsbbackup,
            this.tsbcopy,
            this.tsbslv,
            this.tsbsystemreset,
            this.tsbsoftwareauth,
            this.tsbfaultdisplay,
            this.tsbsystemconfig,
            this.tsbmaintenancereport,
            this.tsbstatusdisplay,
            this.tsbprogramupgradeonline,
            this.tsbprogramupgradeoffline,
            this.tsbfirmwareupdate,
            this.tsbtrace,
            this.tsbcommand,
            this.tsbsimplesetup,
            this.tsbcardconfig,
            this.tsbSpeedDial,
            this.tsbcallpickup,
            this.tsbucd,
            this.tsbstationhunting,
            this.tsbconnectionaccounts,
            this.tsbmatpassword,
            this.tsbscript,
            this.tsbstationcopy,
            this.tsbconnectionsettings,
            this.tsbmatftps,
            this.tsbcharacter,
            this.tsbpam,
            this.tsbhelp});
            this.tsBer.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.tsBer.Name = "tsBer";
            this.tsBer.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.ItmClkedtsBar);
            this.tsBer.DoubleClick += new System.EventHandler(this.tsBer_DoubleClick);
            // 
            // tsbconnect
            // 
            this.tsbconnect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbconnect, "tsbconnect");
            this.tsbconnect.Name = "tsbconnect";
            this.tsbconnect.Tag = "connect";
            // 
            // tsbdisconnect
            // 
            this.tsbdisconnect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbdisconnect, "tsbdisconnect");
            this.tsbdisconnect.Name = "tsbdisconnect";
            this.tsbdisconnect.Tag = "disconnect";
            // 
            // tsbbackup
            // 
            this.tsbbackup.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbbackup, "tsbbackup");
            this.tsbbackup.Name = "tsbbackup";
            this.tsbbackup.Tag = "backup";
            // 
            // tsbcopy
            // 
            this.tsbcopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbcopy, "tsbcopy");
            this.tsbcopy.Name = "tsbcopy";
            this.tsbcopy.Tag = "copy";
            // 
            // tsbslv
            // 
            this.tsbslv.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbslv, "tsbslv");
            this.tsbslv.Name = "tsbslv";
            this.tsbslv.Tag = "slv";
            // 
            // tsbsystemreset
            // 
            this.tsbsystemreset.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbsystemreset, "tsbsystemreset");
            this.tsbsystemreset.Name = "tsbsystemreset";
            this.tsbsystemreset.Tag = "systemreset";
            // 
            // tsbsoftwareauth
            // 
            this.tsbsoftwareauth.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbsoftwareauth, "tsbsoftwareauth");
            this.tsbsoftwareauth.Name = "tsbsoftwareauth";
            this.tsbsoftwareauth.Tag = "softwareauth";
            // 
            // tsbfaultdisplay
            // 
            this.tsbfaultdisplay.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbfaultdisplay, "tsbfaultdisplay");
            this.tsbfaultdisplay.Name = "tsbfaultdisplay";
            this.tsbfaultdisplay.Tag = "faultdisplay";
            // 
            // tsbsystemconfig
            // 
            this.tsbsystemconfig.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbsystemconfig, "tsbsystemconfig");
            this.tsbsystemconfig.Name = "tsbsystemconfig";
            this.tsbsystemconfig.Tag = "systemconfig";
            // 
            // tsbmaintenancereport
            // 
            this.tsbmaintenancereport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbmaintenancereport, "tsbmaintenancereport");
            this.tsbmaintenancereport.Name = "tsbmaintenancereport";
            this.tsbmaintenancereport.Tag = "maintenancereport";
            // 
            // tsbstatusdisplay
            // 
            this.tsbstatusdisplay.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbstatusdisplay, "tsbstatusdisplay");
            this.tsbstatusdisplay.Name = "tsbstatusdisplay";
            this.tsbstatusdisplay.Tag = "statusdisplay";
            // 
            // tsbprogramupgradeonline
            // 
            this.tsbprogramupgradeonline.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbprogramupgradeonline, "tsbprogramupgradeonline");
            this.tsbprogramupgradeonline.Name = "tsbprogramupgradeonline";
            this.tsbprogramupgradeonline.Tag = "programupgradeonline";
            // 
            // tsbprogramupgradeoffline
            // 
            this.tsbprogramupgradeoffline.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbprogramupgradeoffline, "tsbprogramupgradeoffline");
            this.tsbprogramupgradeoffline.Name = "tsbprogramupgradeoffline";
            this.tsbprogramupgradeoffline.Tag = "programupgradeoffline";
            // 
            // tsbfirmwareupdate
            // 
            this.tsbfirmwareupdate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbfirmwareupdate, "tsbfirmwareupdate");
            this.tsbfirmwareupdate.Name = "tsbfirmwareupdate";
            this.tsbfirmwareupdate.Tag = "firmwareupdate";
            // 
            // tsbtrace
            // 
            this.tsbtrace.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbtrace, "tsbtrace");
            this.tsbtrace.Name = "tsbtrace";
            this.tsbtrace.Tag = "trace";
            // 
            // tsbcommand
            // 
            this.tsbcommand.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbcommand, "tsbcommand");
            this.tsbcommand.Name = "tsbcommand";
            this.tsbcommand.Tag = "command";
            // 
            // tsbsimplesetup
            // 
            this.tsbsimplesetup.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbsimplesetup, "tsbsimplesetup");
            this.tsbsimplesetup.Name = "tsbsimplesetup";
            this.tsbsimplesetup.Tag = "simplesetup";
            // 
            // tsbcardconfig
            // 
            this.tsbcardconfig.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbcardconfig, "tsbcardconfig");
            this.tsbcardconfig.Name = "tsbcardconfig";
            this.tsbcardconfig.Tag = "cardconfig";
            // 
            // tsbSpeedDial
            // 
            this.tsbSpeedDial.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbSpeedDial, "tsbSpeedDial");
            this.tsbSpeedDial.Name = "tsbSpeedDial";
            this.tsbSpeedDial.Tag = "speeddial";
            // 
            // tsbcallpickup
            // 
            this.tsbcallpickup.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbcallpickup, "tsbcallpickup");
            this.tsbcallpickup.Name = "tsbcallpickup";
            this.tsbcallpickup.Tag = "callpickup";
            // 
            // tsbucd
            // 
            this.tsbucd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbucd, "tsbucd");
            this.tsbucd.Name = "tsbucd";
            this.tsbucd.Tag = "ucd";
            // 
            // tsbstationhunting
            // 
            this.tsbstationhunting.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbstationhunting, "tsbstationhunting");
            this.tsbstationhunting.Name = "tsbstationhunting";
            this.tsbstationhunting.Tag = "stationhunting";
            // 
            // tsbconnectionaccounts
            // 
            this.tsbconnectionaccounts.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbconnectionaccounts, "tsbconnectionaccounts");
            this.tsbconnectionaccounts.Name = "tsbconnectionaccounts";
            this.tsbconnectionaccounts.Tag = "connectionaccounts";
            // 
            // tsbmatpassword
            // 
            this.tsbmatpassword.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbmatpassword, "tsbmatpassword");
            this.tsbmatpassword.Name = "tsbmatpassword";
            this.tsbmatpassword.Tag = "matpassword";
            // 
            // tsbscript
            // 
            this.tsbscript.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbscript, "tsbscript");
            this.tsbscript.Name = "tsbscript";
            this.tsbscript.Tag = "script";
            // 
            // tsbstationcopy
            // 
            this.tsbstationcopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbstationcopy, "tsbstationcopy");
            this.tsbstationcopy.Name = "tsbstationcopy";
            this.tsbstationcopy.Tag = "stationcopy";
            // 
            // tsbconnectionsettings
            // 
            this.tsbconnectionsettings.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbconnectionsettings, "tsbconnectionsettings");
            this.tsbconnectionsettings.Name = "tsbconnectionsettings";
            this.tsbconnectionsettings.Tag = "connectionsettings";
            // 
            // tsbmatftps
            // 
            this.tsbmatftps.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbmatftps, "tsbmatftps");
            this.tsbmatftps.Name = "tsbmatftps";
            this.tsbmatftps.Tag = "matftps";
            // 
            // tsbpam
            // 
            this.tsbpam.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbpam, "tsbpam");
            this.tsbpam.Name = "tsbpam";
            this.tsbpam.Tag = "pam";
            // 
            // tsbcharacter
            // 
            this.tsbcharacter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbcharacter, "tsbcharacter");
            this.tsbcharacter.Name = "tsbcharacter";
            this.tsbcharacter.Tag = "character";
            // 
            // tsbhelp
            // 
            this.tsbhelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbhelp, "tsbhelp");
            this.tsbhelp.Name = "tsbhelp";
            this.tsbhelp.Tag = "help";
            // 
            // Form1
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.tsBer);
            this.Name = "Form1";
            this.PluginType = MAT.CustomControl.MATPluginForm.PLUGIN_TYPE.TOOLBAR;
            this.tsBer.ResumeLayout(false);
            this.tsBer.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private ToolStripEx tsBer;
        private System.Windows.Forms.ToolStripButton tsbsimplesetup;
        private System.Windows.Forms.ToolStripButton tsbcommand;
        private System.Windows.Forms.ToolStripButton tsbscript;
        private System.Windows.Forms.ToolStripButton tsbconnect;
        private System.Windows.Forms.ToolStripButton tsbdisconnect;
        private System.Windows.Forms.ToolStripButton tsbconnectionaccounts;
        private System.Windows.Forms.ToolStripButton tsbhelp;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ToolStripButton tsbbackup;
        private System.Windows.Forms.ToolStripButton tsbcopy;
        private System.Windows.Forms.ToolStripButton tsbmaintenancereport;
        private System.Windows.Forms.ToolStripButton tsbslv;
        private System.Windows.Forms.ToolStripButton tsbsystemreset;
        private System.Windows.Forms.ToolStripButton tsbsoftwareauth;
        private System.Windows.Forms.ToolStripButton tsbsystemconfig;
        private System.Windows.Forms.ToolStripButton tsbstatusdisplay;
        private System.Windows.Forms.ToolStripButton tsbprogramupgradeonline;
        private System.Windows.Forms.ToolStripButton tsbprogramupgradeoffline;
        private System.Windows.Forms.ToolStripButton tsbfirmwareupdate;
        private System.Windows.Forms.ToolStripButton tsbtrace;
        private System.Windows.Forms.ToolStripButton tsbcardconfig;
        private System.Windows.Forms.ToolStripButton tsbcallpickup;
        private System.Windows.Forms.ToolStripButton tsbucd;
        private System.Windows.Forms.ToolStripButton tsbstationhunting;
        private System.Windows.Forms.ToolStripButton tsbmatpassword;
        private System.Windows.Forms.ToolStripButton tsbstationcopy;
        private System.Windows.Forms.ToolStripButton tsbfaultdisplay;
        private System.Windows.Forms.ToolStripButton tsbconnectionsettings;
        private System.Windows.Forms.ToolStripButton tsbmatftps;
        private System.Windows.Forms.ToolStripButton tsbpam;
        private System.Windows.Forms.ToolStripButton tsbcharacter;
        private System.Windows.Forms.ToolStripButton tsbSpeedDial;
    }
}

/*
 * Runs a host-loaded toolbar plugin whose buttons launch other plugins or send requests to the
 * host, and whose button order is saved per user. The constructor stores every designer button in
 * _menuallitem. Later code looks buttons up there by name: ReadItemsFile and the customise dialog
 * rebuild the bar from it, and WriteItemsFile saves the current order. The host drives the form
 * through ProcMessage, which shows or hides the bar, opens customisation, or forwards base
 * messages that toggle buttons or start a backup or copy. Backup and copy post requests with
 * callbacks, and a shared flag blocks a second operation until the callbacks finish.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using MAT.Cygnus;
using MAT.CustomControl;
using MAT.Events;
using MAT.Interface;
using NORREVO;
using NORREVO.Common;
using Message = NORREVO.Common.Message;
using Help = NORREVO.Common.Help;

namespace MAT.Application
{
    public partial class Form1 : MATPluginForm,IToolBar
    {
        /// <summary>
        /// Guard shared by BackupData, CopySysDataToRemote and their callbacks. It is set before
        /// the confirmation dialog, so repeated clicks while a request is pending return at once,
        /// and it is cleared when the user declines or when a result callback ends the sequence.
        /// </summary>
        private bool backupOrCopyProceeding = false;
        /// <summary>
        /// Absolute path to the PDF opened by the help button, built from the application folder.
        /// </summary>
        private readonly string helpFile = OPProperties.AppFullPath + "\\help\\USERGUID.PDF";
        /// <summary>
        /// Every button that may appear on the bar, filled once in the constructor; Finditem,
        /// Addtsber and Adddefaultitem resolve names only against this list, so a button left out
        /// here can never be placed on the bar.
        /// </summary>
        public List<ToolStripItem> _menuallitem = new List<ToolStripItem>();
        /// <summary>
        /// Factory layout: buttons and separators in the same order as the fallback that
        /// ReadItemsFile builds when the saved file cannot be read.
        /// </summary>
        public List<ToolStripItem> _menudefaultitem = new List<ToolStripItem>();
        /// <summary>
        /// Snapshot of the bar's items, refreshed by ShowDialog just before ToolCustum is
        /// constructed with this form.
        /// </summary>
        public List<ToolStripItem> _menunowtitem = new List<ToolStripItem>();

        public Form1()
        {
            // Designer items must exist before the tooltips are set and before the loop below
            // copies tsBer.Items into _menuallitem.
            InitializeComponent();
            this.InitializeStatus = true;

            // Hidden at start with false, so ReadItemsFile is not run here; the saved layout is
            // loaded only when the host later sends Disp with true, after _menuallitem is filled.
            this.SetToolbarDisp(false);

            // Tooltips come from the resource strings, replacing whatever the designer resources
            // applied.
            tsbconnect.ToolTipText = MAT.Application.Properties.Resources.CONNECT;
            tsbdisconnect.ToolTipText = MAT.Application.Properties.Resources.DISCONNECT;
            tsbbackup.ToolTipText = MAT.Application.Properties.Resources.BACKUP;
            tsbcopy.ToolTipText = MAT.Application.Properties.Resources.COPY;
            tsbslv.ToolTipText = MAT.Application.Properties.Resources.SLV;
            tsbsystemreset.ToolTipText = MAT.Application.Properties.Resources.SYSTEMRESET;
            tsbsoftwareauth.ToolTipText = MAT.Application.Properties.Resources.SOFTWAREAUTH;
            tsbfaultdisplay.ToolTipText = MAT.Application.Properties.Resources.FAULTDISPLAY;
            tsbsystemconfig.ToolTipText = MAT.Application.Properties.Resources.SYSTEMCONFIG;
            tsbstatusdisplay.ToolTipText = MAT.Application.Properties.Resources.STATUSDISPLAY;
            tsbprogramupgradeonline.ToolTipText = MAT.Application.Properties.Resources.PROGRAMUPGRADEONLINE;
            tsbprogramupgradeoffline.ToolTipText = MAT.Application.Properties.Resources.PROGRAMUPGRADEOFFLINE;
            tsbfirmwareupdate.ToolTipText = MAT.Application.Properties.Resources.FIRMWAREUPDATE;
            tsbtrace.ToolTipText = MAT.Application.Properties.Resources.TRACE;
            tsbmaintenancereport.ToolTipText = MAT.Application.Properties.Resources.MAINTENANCEREPORT;
            tsbsimplesetup.ToolTipText = MAT.Application.Properties.Resources.SIMPLESETUP;
            tsbcardconfig.ToolTipText = MAT.Application.Properties.Resources.CARDCONFIG;
            tsbcallpickup.ToolTipText = MAT.Application.Properties.Resources.CALLPICKUP;
            tsbucd.ToolTipText = MAT.Application.Properties.Resources.UCD;
            tsbstationhunting.ToolTipText = MAT.Application.Properties.Resources.STATIONHUNTING;
            tsbconnectionaccounts.ToolTipText = MAT.Application.Properties.Resources.CONNECTIONACCOUNTS;
            tsbmatpassword.ToolTipText = MAT.Application.Properties.Resources.MATPASSWORD;
            tsbscript.ToolTipText = MAT.Application.Properties.Resources.SCRIPT;
            tsbstationcopy.ToolTipText = MAT.Application.Properties.Resources.STATIONCOPY;
            tsbconnectionsettings.ToolTipText = MAT.Application.Properties.Resources.CONNECTIONSETTINGS;
            tsbmatftps.ToolTipText = MAT.Application.Properties.Resources.MATFTPS;
            tsbpam.ToolTipText = MAT.Application.Properties.Resources.PAM;
            tsbcommand.ToolTipText = MAT.Application.Properties.Resources.COMMAND;
            tsbhelp.ToolTipText = MAT.Application.Properties.Resources.HELP;
            tsbcharacter.ToolTipText = MAT.Application.Properties.Resources.CHARACTER;
            tsbSpeedDial.ToolTipText = MAT.Application.Properties.Resources.SPEEDDIAL;

            // At this point tsBer still holds exactly the designer's buttons, all ToolStripButton,
            // so the cast holds; later Items.Clear calls remove them from the bar, but this list
            // keeps them available for re-adding.
            _menuallitem.Clear(); 
            foreach (ToolStripItem item in this.tsBer.Items)
            {
                // Adds every button except tsbcharacter when the MARKET message is JA in upper
                // case; in any other market all buttons are kept.
                if (!("JA").Equals(Message.GetMessage("MARKET").ToUpper()) || !("tsbcharacter").Equals(item.Name))
                {
                    _menuallitem.Add((ToolStripButton)item);
                }
            }

            // Separators here are new instances, not shared with the bar, since a ToolStripItem
            // can belong to only one owner at a time.
            _menudefaultitem.Clear();
            Adddefaultitem("tsbconnect");
            Adddefaultitem("tsbdisconnect");
            _menudefaultitem.Add(new ToolStripSeparator());
            Adddefaultitem("tsbconnectionaccounts");
            _menudefaultitem.Add(new ToolStripSeparator());

            Adddefaultitem("tsbsimplesetup");
            Adddefaultitem("tsbcommand");
            Adddefaultitem("tsbscript");
            _menudefaultitem.Add(new ToolStripSeparator());
          
            Adddefaultitem("tsbbackup");
            Adddefaultitem("tsbcopy");
            _menudefaultitem.Add(new ToolStripSeparator());

            Adddefaultitem("tsbmaintenancereport");
            _menudefaultitem.Add(new ToolStripSeparator());

            Adddefaultitem("tsbhelp");

       }

        /// <summary>
        /// Appends the button named name from _menuallitem to the default layout; the lookup
        /// returns null for an unknown name rather than throwing.
        /// </summary>
        private void Adddefaultitem(string name)
        {
            try
            {
                ToolStripItem item =Finditem(name);
                
                    _menudefaultitem.Add(item);
            }
            catch { }
        
        }

        /// <summary>
        /// Dispatches on the clicked item's Tag, set per button in the designer. Most tags load a
        /// plugin DLL with plugin_RUN and then send SetActiveWindowcli with the same args. Others
        /// send a Bar message, post a MenuClicked with a PAM id, load a plugin with LOAD_PLUGIN, or
        /// open help. A null or unknown Tag, such as on a separator, falls to default and does
        /// nothing.
        /// </summary>
        private void ItmClkedtsBar(object sender, ToolStripItemClickedEventArgs e)
       {
           CArgs args =new CArgs();
            string msg = (string)e.ClickedItem.Tag;
            switch (msg)
            {
                case "connect":
                    // Connection requests go to the host as a single string in args.In under
                    // MATSendData16.Bar; disconnect, config and setting follow the same form.
                    args.In.Add("connect");
                    SendMessage(MATSendData16.Bar, ref args);
                    break;
                case "disconnect":
                    args.In.Add("disconnect");
                    SendMessage(MATSendData16.Bar, ref args);
                    break;
                case "backup":
                    BackupData();
                    break;
                case "copy":
                    CopySysDataToRemote();
                    break;
                case "slv":
                    // The boolean after the DLL name is passed unchanged for every plugin_RUN
                    // case; the activate call reuses the same args object.
                    args.SetInArguments("Slv.dll", true);
                    SendMessage(MATCom32.plugin_RUN, ref args);
                    SendMessage(MATCom32.SetActiveWindowcli, ref args);
                    break;
                case "systemreset":
                    args.SetInArguments("SystemReset.dll", true);
                    SendMessage(MATCom32.plugin_RUN, ref args);
                    SendMessage(MATCom32.SetActiveWindowcli , ref args);
                    break;
                case "softwareauth":
                    args.SetInArguments("SoftwareAuth.dll", true);
                    SendMessage(MATCom32.plugin_RUN, ref args);
                    SendMessage(MATCom32.SetActiveWindowcli, ref args);
                    break;
                case "faultdisplay":
                    args.SetInArguments("FaultDisplay.dll", true);
                    SendMessage(MATCom32.plugin_RUN, ref args);
                    SendMessage(MATCom32.SetActiveWindowcli, ref args);
                    break;
                case "systemconfig":
                    args.SetInArguments("SystemConfig.dll", true);
                    SendMessage(MATCom32.plugin_RUN, ref args);
                    SendMessage(MATCom32.SetActiveWindowcli, ref args);
                    break;
                case "statusdisplay":
                    args.SetInArguments("StatusDisplay.dll", true);
                    SendMessage(MATCom32.plugin_RUN, ref args);
                    SendMessage(MATCom32.SetActiveWindowcli, ref args);
                    break;
                case "programupgradeonline":
                    args.SetInArguments("ProgramUpgradeOnline.dll", true);
                    SendMessage(MATCom32.plugin_RUN, ref args);
                    SendMessage(MATCom32.SetActiveWindowcli, ref args);
                    break;
                case "programupgradeoffline":
                    args.SetInArguments("ProgramUpgradeOffline.dll", true);
                    SendMessage(MATCom32.plugin_RUN, ref args);
                    SendMessage(MATCom32.SetActiveWindowcli, ref args);
                    break;
                case "firmwareupdate":
                    args.SetInArguments("FirmwareUpdate.dll", true);
                    SendMessage(MATCom32.plugin_RUN, ref args);
                    SendMessage(MATCom32.SetActiveWindowcli, ref args);
                    break;
                case "trace":
                    // Trace and PAM are posted rather than sent, with no callback, as MenuClicked
                    // carrying a PAM menu id.
                    args.SetInArguments(PAM.ID_TOOL_TRACEMENU, true);
                    PostMessage(MATSendData16.MenuClicked, args, null);
                    break;
                case "maintenancereport":
                    args.SetInArguments("MaintenanceReport.dll", true);
                    SendMessage(MATCom32.plugin_RUN, ref args);
                    SendMessage(MATCom32.SetActiveWindowcli, ref args);
                    break;
                case "simplesetup":
                    args.SetInArguments("SimpleSetup.dll", true);
                    SendMessage(MATCom32.plugin_RUN, ref args);
                    SendMessage(MATCom32.SetActiveWindowcli, ref args);
                    break;
                case "cardconfig":
                    args.SetInArguments("CardConfig.dll", true);
                    SendMessage(MATCom32.plugin_RUN, ref args);
                    SendMessage(MATCom32.SetActiveWindowcli, ref args);
                    break;
                case "callpickup":
                    args.SetInArguments("CallPickup.dll", true);
                    SendMessage(MATCom32.plugin_RUN, ref args);
                    SendMessage(MATCom32.SetActiveWindowcli, ref args);
                    break;
                case "ucd":
                    args.SetInArguments("Ucd.dll", true);
                    SendMessage(MATCom32.plugin_RUN, ref args);
                    SendMessage(MATCom32.SetActiveWindowcli, ref args);
                    break;
                case "stationhunting":
                    args.SetInArguments("StationHunting.dll", true);
                    SendMessage(MATCom32.plugin_RUN, ref args);
                    SendMessage(MATCom32.SetActiveWindowcli, ref args);
                    break;
                case "connectionaccounts":
                    args.In.Add("config");
                    SendMessage(MATSendData16.Bar, ref args);
                    break;
                case "matpassword":
                    // The signed-in user name goes with the plugin name so that mataccount.dll
                    // receives the account to work on.
                    string accountname = OPProperties.UserName;
                    args.SetInArguments("mataccount.dll", accountname);
                    SendMessage(CombSendData.LOAD_PLUGIN, ref args);
                    break;
                case "command":
                    args.SetInArguments("Command.dll", true);
                    SendMessage(MATCom32.plugin_RUN, ref args);
                    SendMessage(MATCom32.SetActiveWindowcli, ref args);
                    break;
                case "script":
                    args.SetInArguments("Script.dll", true);
                    SendMessage(MATCom32.plugin_RUN, ref args);
                    SendMessage(MATCom32.SetActiveWindowcli, ref args);
                    break;
                case "stationcopy":
                    args.SetInArguments("StationCopy.dll", true);
                    SendMessage(MATCom32.plugin_RUN, ref args);
                    SendMessage(MATCom32.SetActiveWindowcli, ref args);
                    break;
                case "connectionsettings":
                    args.In.Clear();
                    args.In.Add("setting");
                    SendMessage(MATSendData16.Bar, ref args);
                    break;
                case "matftps":
                    args.SetInArguments("ftpacc.dll");
                    SendMessage(CombSendData.LOAD_PLUGIN, ref args);
                    break;
                case "pam":
                    args.SetInArguments(PAM.ID_TOOL_PAM, true);
                    PostMessage(MATSendData16.MenuClicked, args, null);
                    break;
                case "help":
                    Help.DisplayHelp(helpFile, MAT.Application.Properties.Resources.HELP001);
                    break;
                case "character":
                    // Passes the name MATMENUCHARACTER as the argument of ONSCREENKEY_LUAFUNCTION.
                    args.SetInArguments("MATMENUCHARACTER");
                    SendMessage(MATSendDataCommon.ONSCREENKEY_LUAFUNCTION, ref args);
                    break;
                case "speeddial":
                    args.SetInArguments("SpeedDial.dll", true);
                    SendMessage(MATCom32.plugin_RUN, ref args);
                    SendMessage(MATCom32.SetActiveWindowcli, ref args);
                    break;
                default:
                    break;
            }
        }

        /**
         * ツールバー表示非表示を切り替えます
         * 
         * @param on
         *            true：表示、 false：非表示
         * @return true：表示 false：非表示
         */
        private bool SetToolbarDisp(bool on)
        {
            // Each time the bar is shown it is rebuilt from the saved file, discarding the current
            // items; hiding leaves the items untouched.
            if (on)
            {
                this.ReadItemsFile();
            }

            this.tsBer.Visible = on;
            // The value is read back from the control, and ProcMessage returns it to the host as
            // the out argument of Disp.
            return this.tsBer.Visible;
        }

        private void toolTip1_Popup(object sender, PopupEventArgs e)
        {
            // Suppresses every tooltip popup while the global ToolTipActive setting is false.
            e.Cancel = !OPProperties.ToolTipActive;
        }

        private void tsbEnable(string name,bool isenable)
        {
            // Callers may run off the UI thread; the call is marshalled to the bar's thread and
            // re-enters this method there.
            if (this.tsBer.InvokeRequired)
            {
                this.tsBer.Invoke(new MethodInvoker(() => tsbEnable(name, isenable)));
                return;
            }
            try { 
                // The string indexer looks up by item Name and yields null when the button is not
                // currently on the bar; the resulting exception is swallowed, so such a button is
                // skipped.
                this.tsBer.Items[name].Enabled = isenable;
            }
            catch { }
        }

        private void SetConnectEnbl(bool enable)
        {
            if (this.tsBer.InvokeRequired)
            {
                this.tsBer.Invoke(new MethodInvoker(() => SetConnectEnbl(enable)));
                return;
            }
            // Connect and disconnect always get opposite states: SetConnectEnbl(true) enables
            // connect and disables disconnect.
            this.tsbEnable("tsbconnect", enable);
            this.tsbEnable("tsbdisconnect", !enable);
        }

        private void SetConnAcountEnbl(bool enable)
        {
            if (this.tsBer.InvokeRequired)
            {
                this.tsBer.Invoke(new MethodInvoker(() => SetConnAcountEnbl(enable) ));
                return;
            }
            // Only the off case reaches here from RecvBaseMessage; nothing shown re-enables the
            // button.
            this.tsbEnable("tsbconnectionaccounts", enable);

        }

        /*
         * 業務データバックアップ 
         */
        private void BackupData()
        {
            // A backup or copy is already pending, so the click is ignored with no message.
            if (this.backupOrCopyProceeding)
            {
                return;
            }

            // With no connection account, the E031 warning is shown and the flag stays clear, so
            // the user can retry after connecting.
            if (OPProperties.ConnectAccount.Length == 0)
            {
                MessageBox.Show(Message.GetMessage("E031")
                    , MAT.Application.Properties.Resources.BACKUP
                    , MessageBoxButtons.OK
                    , MessageBoxIcon.Exclamation);

                return;
            }


            // Set before the dialog so a second trigger arriving while the dialog is open is also
            // rejected.
            this.backupOrCopyProceeding = true;

            DialogResult res = MessageBox.Show(MAT.Application.Properties.Resources.M001
                           , MAT.Application.Properties.Resources.BACKUP
                            , MessageBoxButtons.YesNo
                            , MessageBoxIcon.Information);
            if (res == DialogResult.Yes)
            {
                //ｼｽﾃﾑﾃﾞｰﾀﾊﾞｯｸｱｯﾌﾟ（本体から）を実行する
                LISTREQUEST plist = new LISTREQUEST();
                // One-entry request list whose command is @BK; the result comes back through
                // BackupSysDatCallback, which clears the flag.
                plist.AddtoList(2, "@BK", "", "");
                CArgs args = new CArgs();
                args.SetInArguments(PAM.SEND_DATA, plist);
                PostMessage(MATSendData16.MenuClicked, args, BackupSysDatCallback);
            }
            else
            {
                // Declining ends the sequence here because no callback will follow.
                this.backupOrCopyProceeding = false;
            }
        }

        private void CopySysDataToRemote()
        {
            if (this.backupOrCopyProceeding)
            {
                return;
            }

            if (OPProperties.ConnectAccount.Length <= 0)
            {
                MessageBox.Show(Message.GetMessage("E031")
                    , MAT.Application.Properties.Resources.COPY
                    , MessageBoxButtons.OK
                    , MessageBoxIcon.Exclamation);

                return;
            }

            this.backupOrCopyProceeding = true;

            //PC端末に上がっているｼｽﾃﾑﾃﾞｰﾀをﾘﾓｰﾄ側に反映する
            DialogResult res = MessageBox.Show(MAT.Application.Properties.Resources.M003
                           , MAT.Application.Properties.Resources.COPY
                            , MessageBoxButtons.YesNoCancel
                            , MessageBoxIcon.Information);
            // The flag stays set across both requests; BackupCopySysDataToRemoteCallback does not
            // clear it on success because CopySysDataToRemoteCallback will.
            if (res == DialogResult.Yes)
            {
                LISTREQUEST plist = new LISTREQUEST();
                plist.AddtoList(2, "@BK", "", "");
                CArgs args = new CArgs();
                args.SetInArguments(PAM.SEND_DATA, plist);
                PostMessage(MATSendData16.MenuClicked, args, BackupCopySysDataToRemoteCallback);
            }
            else if (res == DialogResult.No)
            {
                LISTREQUEST plist = new LISTREQUEST();
                plist.AddtoList(2, "@COPY", "", "");
                CArgs args = new CArgs();
                args.SetInArguments(PAM.SEND_DATA, plist);
                PostMessage(MATSendData16.MenuClicked, args, CopySysDataToRemoteCallback);
            }
            else
            {
                // Cancel, or closing the box, which a YesNoCancel message box reports as Cancel.
                this.backupOrCopyProceeding = false;
            }
        }

        /*
         *本体：業務データバックアップ完了通知
         */
        private void BackupSysDatCallback(CArgs ca)
        {
            // The result may arrive on another thread; Invoke reruns this callback on the bar's
            // thread before any MessageBox is shown.
            if (this.tsBer.InvokeRequired)
            {
                this.tsBer.Invoke(new MethodInvoker(delegate
                {
                    BackupSysDatCallback(ca);
                }));
                return;
            }
            // The reply is expected as a LISTREQUEST in Out[0]; MSGCode(0) gives the result code
            // of its first entry, compared below with 0x1000 and PC_FILE_OPEN_ERROR.
            LISTREQUEST recept_data = (LISTREQUEST)ca.Out[0];
            int retcode = recept_data.MSGCode(0);

            try
            {
                // If the bar was disposed while waiting, no box is shown, but the finally block
                // still clears the flag.
                if (this.tsBer.IsDisposed == false)
                {
                    if (retcode == 0x1000)       // --- 正常終了 
                    {
                        // Owned by tsBer so the box is modal to the toolbar window.
                        MessageBox.Show(this.tsBer, MAT.Application.Properties.Resources.M002
                            , MAT.Application.Properties.Resources.BACKUP
                            , MessageBoxButtons.OK
                            , MessageBoxIcon.Information);
                    }
                    else if (retcode == ResultCode.PC_FILE_OPEN_ERROR)  // --- PCファイルオープンエラー
                    {
                        MessageBox.Show(this.tsBer,Message.GetMessage("M009")
                            , MAT.Application.Properties.Resources.BACKUP
                            , MessageBoxButtons.OK
                            , MessageBoxIcon.Information);
                    }
                    else    // --- 異常終了
                    {
                        MessageBox.Show(this.tsBer, MAT.Application.Properties.Resources.E001
                            , MAT.Application.Properties.Resources.BACKUP
                            , MessageBoxButtons.OK
                            , MessageBoxIcon.Exclamation);
                    }
                }
            }
            catch { }
            finally
            {
                // The finally clears the guard on every path, including a failed message box or a
                // disposed bar.
                this.backupOrCopyProceeding = false;
            }
        }

        /*
         *本体：業務ﾃﾞｰﾀをﾘﾓｰﾄにコピー完了通知
         */
        private void BackupCopySysDataToRemoteCallback(CArgs ca)
        {
            // Marshals to the UI thread the same way as BackupSysDatCallback.
            if (this.tsBer.InvokeRequired)
            {
                this.tsBer.Invoke(new MethodInvoker(delegate
                {
                    BackupCopySysDataToRemoteCallback (ca);
                }));
                return;
            }
            LISTREQUEST recept_data = (LISTREQUEST)ca.Out[0];
            int retcode = recept_data.MSGCode(0);

            try
            {
                if (this.tsBer.IsDisposed == false)
                {
                    // On success the backup leg is done and the @COPY request is chained, with the
                    // flag still set and no message shown yet.
                    if (retcode == 0x1000)       // --- 正常終了 
                    {
                        //ﾘﾓｰﾄｼｽﾃﾑﾃﾞｰﾀｺﾋﾟｰを実行する
                        LISTREQUEST plist = new LISTREQUEST();
                        plist.AddtoList(2, "@COPY", "", "");
                        CArgs args = new CArgs();
                        args.SetInArguments(PAM.SEND_DATA, plist);
                        PostMessage(MATSendData16.MenuClicked, args, CopySysDataToRemoteCallback);
                    }
                    else if (retcode == ResultCode.PC_FILE_OPEN_ERROR)  // --- PCファイルオープンエラー
                    {
                        MessageBox.Show(this.tsBer, Message.GetMessage("M009")
                            , MAT.Application.Properties.Resources.COPY
                            , MessageBoxButtons.OK
                            , MessageBoxIcon.Information);
                        // Each failure branch clears the flag itself, since no further callback
                        // follows.
                        this.backupOrCopyProceeding = false;
                    }
                    else    // --- 異常終了
                    {
                        MessageBox.Show(this.tsBer, MAT.Application.Properties.Resources.E001
                            , MAT.Application.Properties.Resources.COPY
                            , MessageBoxButtons.OK
                            , MessageBoxIcon.Exclamation);
                        this.backupOrCopyProceeding = false;
                    }
                }
            }
            catch {
                // An exception here, for example while posting the copy request, also ends the
                // sequence.
                this.backupOrCopyProceeding = false;
            }

        }

        /*
         *本体：ﾘﾓｰﾄｼｽﾃﾑﾃﾞｰﾀｺﾋﾟｰ完了通知
         */
        private void CopySysDataToRemoteCallback(CArgs ca)
        {
            // Final step of both copy paths, whether the user chose Yes (after @BK) or No (copy
            // only).
            if (this.tsBer.InvokeRequired)
            {
                this.tsBer.Invoke(new MethodInvoker(delegate
                {
                    CopySysDataToRemoteCallback(ca);
                }));
                return;
            }
            LISTREQUEST recept_data = (LISTREQUEST)ca.Out[0];
            int retcode = recept_data.MSGCode(0);

            try
            {
                // The early return skips the flag reset after the try block.
                if (this.tsBer.IsDisposed)
                {
                    return;
                }

                if (retcode == 0x1000)       // --- 正常終了 
                {
                    MessageBox.Show(this.tsBer, MAT.Application.Properties.Resources.M004
                        , MAT.Application.Properties.Resources.COPY
                        , MessageBoxButtons.OK
                        , MessageBoxIcon.Information);
                }
                else if (retcode == ResultCode.PC_FILE_OPEN_ERROR)  // --- PCファイルオープンエラー
                {
                    MessageBox.Show(this.tsBer, Message.GetMessage("M009")
                        , MAT.Application.Properties.Resources.COPY
                        , MessageBoxButtons.OK
                        , MessageBoxIcon.Information);
                }
                else    // --- 異常終了
                {
                    // A failed copy uses E002, not the E001 used by the backup callbacks.
                    MessageBox.Show(this.tsBer, MAT.Application.Properties.Resources.E002
                        , MAT.Application.Properties.Resources.COPY
                        , MessageBoxButtons.OK
                        , MessageBoxIcon.Exclamation);
                }
            }
            catch { }
            // Runs after the try on every path except the early return for a disposed bar.
            this.backupOrCopyProceeding = false;
        }

        /// <summary>
        /// Opens the customise dialog and returns its result. The bar changes only when the result
        /// is not Cancel; the items from ToolCustum then replace the bar's contents and are saved
        /// at once.
        /// </summary>
        public DialogResult ShowDialog()
        {
            // Copies the items into an array first, giving _menunowtitem its own list of the bar's
            // current items.
            ToolStripItem[] olditm2 = new ToolStripItem[this.tsBer.Items.Count];
            this.tsBer.Items.CopyTo(olditm2, 0);
           

            _menunowtitem.Clear();
            _menunowtitem.AddRange(olditm2);

            ToolCustum Tc = new ToolCustum(this);
            DialogResult res =Tc.ShowDialog();
            
            if (res != DialogResult.Cancel)
            {
                try
                {
                    // Layout is suspended so the clear and refill make one relayout; the finally
                    // resumes it even if the save throws.
                    this.tsBer.SuspendLayout();
                    this.tsBer.Items.Clear();

                    this.tsBer.Items.AddRange(Tc.GetToolStripsAndItems());

                    // Saved right after the bar is rebuilt, so a later Disp(true) reload shows the
                    // customised order.
                    this.WriteItemsFile();
                }
                finally
                {
                    this.tsBer.ResumeLayout();
                }

            }
            
            return res;
        }

        /// <summary>
        /// Matches by the exact, case-sensitive control Name; returns null when no button has that
        /// name.
        /// </summary>
        private ToolStripItem Finditem(string name)
        {
            return this._menuallitem.Find(delegate(ToolStripItem r)
            {
                return name.Equals(r.Name);
            });
        }

        //ツールバーアイテム順番保存データ取得
        private void ReadItemsFile()
        {
            // Any failure, such as a missing or unreadable file, falls to the catch and installs
            // the default layout.
            try
            {
                this.tsBer.Items.Clear();

                using (System.IO.StreamReader reader = new System.IO.StreamReader(OPProperties.UserDBFullPath + "\\toolbaritems.dat", System.Text.Encoding.ASCII))
                {
                    // Peek returns -1 at end of stream, so every line is read, including a
                    // trailing blank one.
                    while (reader.Peek() > -1)
                    {
                        string name = reader.ReadLine();
                        // A blank line stands for a separator, matching how WriteItemsFile writes
                        // separators, which have no Name set.
                        if (name.Length == 0)
                        {
                            this.tsBer.Items.Add(new ToolStripSeparator());
                        }
                        else
                        {
                            Addtsber(name);
                        }
                    }
                }
            }
            catch
            {
                // Items added before the failure are removed so the default layout is not appended
                // to a partial one.
                this.tsBer.Items.Clear();

                Addtsber("tsbconnect");
                Addtsber("tsbdisconnect");
                this.tsBer.Items.Add(new ToolStripSeparator());
                Addtsber("tsbconnectionaccounts");
                this.tsBer.Items.Add(new ToolStripSeparator());

                Addtsber("tsbsimplesetup");
                Addtsber("tsbcommand");
                Addtsber("tsbscript");
                this.tsBer.Items.Add(new ToolStripSeparator());

                Addtsber("tsbbackup");
                Addtsber("tsbcopy");
                this.tsBer.Items.Add(new ToolStripSeparator());

                Addtsber("tsbmaintenancereport");
                this.tsBer.Items.Add(new ToolStripSeparator());

                Addtsber("tsbhelp");

                    // Writes the default layout back to the file, so the next read finds a valid
                    // file.
                    WriteItemsFile();
             }
        }

        /// <summary>
        /// Puts the named button from _menuallitem on the bar; the exception from a name that is
        /// not found is swallowed, so that line is skipped.
        /// </summary>
        private void Addtsber(string name)
        {
            try
            {
                ToolStripItem item = Finditem(name);   
                this.tsBer.Items.Add(item);
            }
            catch { }
        
        }

        private void WriteItemsFile()
        {
            // Overwrites the file in ASCII, one item Name per line, in bar order; separators
            // produce blank lines.
            using (System.IO.StreamWriter writer = new System.IO.StreamWriter(OPProperties.UserDBFullPath + "\\toolbaritems.dat", false, System.Text.Encoding.ASCII))
            {
                foreach (ToolStripItem item in this.tsBer.Items)
                {
                    writer.WriteLine(item.Name);
                }
            }
        }

        /// <summary>
        /// Double-clicking the bar opens the same customise dialog as the Config message.
        /// </summary>
        private void tsBer_DoubleClick(object sender, EventArgs e)
        {
            this.ShowDialog();
        }


        /// <summary>
        /// Entry point for host toolbar events. Disp needs a bool in args.In[0] and returns the
        /// resulting visibility in the out arguments. BaseMessage is forwarded to RecvBaseMessage,
        /// and BaseMessage2 and any other value are ignored.
        /// </summary>
        public void ProcMessage(MAT.Events.ToolBar message, ref CArgs args)
        {
            switch (message)
            {
                case MAT.Events.ToolBar.Disp:
                    bool returnData = SetToolbarDisp((bool)args.In[0]);
                    args.SetOutArguments(returnData);
                    break;

                case MAT.Events.ToolBar.Config:
                    this.ShowDialog();
                    break;

                case MAT.Events.ToolBar.BaseMessage:
                    RecvBaseMessage(ref args);
                    break;

                case MAT.Events.ToolBar.BaseMessage2:
                    break;

                default:
                    //NOP
                    break;
            }
        }

        /// <summary>
        /// args.In[0] must be a string command. MATTOOLBARCONNECT also needs a bool in args.In[1],
        /// and true enables connect and disables disconnect. The two data commands run the same
        /// checks and dialogs as the toolbar buttons, including the pending-operation guard.
        /// </summary>
        private void RecvBaseMessage(ref CArgs args)
        {

            switch ((string)args.In[0])
            {
                case "MATTOOLBARCONNECT":
                    SetConnectEnbl((bool)args.In[1]);
                    break;

                case "MATTOOLBARCONNACOUNTOFF":
                    SetConnAcountEnbl(false);
                    break;
                case "sysdatbackup":
                    BackupData();
                    break;
                case "copysysdat":
                    CopySysDataToRemote();
                    break;

                default:
                    //NOP
                    break;
            }
        }

    }
}

/*
 * Windows Forms plug-in that reads a connected system's configuration through a chain of
 * asynchronous list requests and writes the results to an HTML report under Reports\ in the
 * install folder. A read starts in btnRead_Click, which resets every per-read collection and calls
 * the first Read* step. Each Read* method builds a LISTREQUEST, records its RequestID and posts it
 * to the host. The matching Save* or handler method runs on the UI thread, drops replies whose
 * RequestID is no longer current, parses the reply into UnitCol, LenCol, ReadData and the CM10
 * collections, and then calls the next Read* step. The SystemFlag, CardFlag, LenFlag and LenIPFlag
 * read flags and OPProperties.CompareVersion decide which steps run; the last step calls
 * CreateHtml and then EndReadData, while most error paths call EndReadData without writing a
 * report.
 */
namespace MAT.Application
{
    using MAT.Cygnus;
    using MAT.Events;
    using MAT.Interface;
    using NORREVO;
    using NORREVO.Card;
    using NORREVO.Common;
    using NORREVO.Common.Controls;
    using RENVINIX.Application;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Reflection;
    using System.Resources;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using Help = NORREVO.Common.Help;
    using Message = NORREVO.Common.Message;

    /// <summary>
    /// Form that holds the read, select and display buttons and an embedded browser pane for short
    /// result messages, and that also acts as a plug-in through IPlugin and IMATPluginBase. All
    /// host traffic goes through ObjMATBase, which InitializeMATPlugin stores and which
    /// SendMessage, PostMessage and CallBackMessage use. The form keeps per-read state in fields,
    /// so only one read can be in progress at a time; ScreenEnable keeps the buttons disabled while
    /// a read runs.
    /// </summary>
    [ToolboxItem(false)]
    public class SystemConfigGui : Form, IPlugin, IMATPluginBase
    {
        /// <summary>
        /// Two-digit unit numbers for which SaveUnitDefgw got a successful default gateway reply to
        /// both the 0B0 and the 0B1 query. The list is kept across reads and cleared by
        /// btnRead_Click. CreateHTMLDefgwStyle gives those units' gateway cells the CollisionIP
        /// class, and CreateHTMLSystemCheckResult adds a warning that lists them.
        /// </summary>
        private List<string> _setBothDefgw = new List<string>();
        /// <summary>
        /// Install folder with a trailing backslash, set on load from OPProperties.AppFullPath; the
        /// report folder, the html style sheets and the saved-report dialog folder are all appended
        /// directly to this path.
        /// </summary>
        private string InstallFolder = "";
        /// <summary>
        /// RequestID of the most recent request sent. Every reply handler compares the reply's
        /// RequestID with this field and returns at once on a mismatch, so only the reply to the
        /// newest step of the chain is processed and a late reply from an earlier step is ignored.
        /// </summary>
        private string RequestID = "";
        /// <summary>
        /// Buffer for the small HTML page shown in wbMessage. btnRead_Click empties it when a read
        /// starts, and CreateHTMLSystemCheckResult fills it and assigns it to the browser when the
        /// report is built.
        /// </summary>
        private StringBuilder g_wbMessage = new StringBuilder();
        private const string HELPFILE = @"\help\USERGUID.PDF";
        /// <summary>
        /// Becomes true once InitializeComponent has run in the constructor; InitializeMATPlugin
        /// returns it to the host.
        /// </summary>
        private bool InitializeStatus;
        /// <summary>
        /// Host interface stored by InitializeMATPlugin. SendMessage, PostMessage and
        /// CallBackMessage forward to it without a null check, so it must be set before any button
        /// can start a read.
        /// </summary>
        private IMATBase ObjMATBase;
        /// <summary>
        /// 128, the same bound that CreateHTMLLicense writes as the literal 0x80 when it lists
        /// license numbers 001 to 128.
        /// </summary>
        private const int MAX_LICENSE_NO = 0x80;
        /// <summary>
        /// Name parts of a saved report. CreateHtml builds the same name from literals,
        /// Reports\SystemConfig_&lt;account&gt;.html, and btnDisplay_Click starts its file dialog
        /// in the folder named by SAVE_FOLDER_NAME.
        /// </summary>
        private const string SAVE_EXTENSION = ".html";
        private const string SAVE_FILE_NAME = "SystemConfig_";
        private const string SAVE_FOLDER_NAME = @"Reports\";
        private IContainer components;
        private Label lblTitle;
        private Label lblReadItem;
        private TextBox txtReadData;
        private Button btnOpen;
        private Label lblLine;
        private Button btnDisplay;
        private ToolTip toolTip;
        private ButtonEx btnRead;
        private WebBrowser wbMessage;
        /// <summary>
        /// Read flags chosen by the user. SystemFlag covers unit states, versions, alarm, licenses,
        /// VoIP firmware and unit network data. CardFlag adds slot and card data, and LenFlag adds
        /// per-circuit data. Both of these are reached only through the system chain and the nested
        /// report sections, so they take effect only with SystemFlag. LenIPFlag covers IP
        /// terminals, IP and SIP trunks and wireless ports, and runs with or without SystemFlag.
        /// All four are true after load.
        /// </summary>
        private bool SystemFlag;
        private bool CardFlag;
        private bool LenFlag;
        private bool LenIPFlag;
        /// <summary>
        /// Whether tooltips may be shown; taken from OPProperties.ToolTipActive on load and from
        /// POPFRONT messages in ProcMessage, and applied by Tooltip_show on hover.
        /// </summary>
        private bool ToolTipFlag;
        /// <summary>
        /// Header values for the summary table: account, read time, the version string from the
        /// host and the alarm text from SaveAlarm. It is replaced at the start of each read, and
        /// EndReadData does not clear it.
        /// </summary>
        private SystemData_H ReadData_H;
        /// <summary>
        /// License, option, hardware code, failover and VoIP firmware validity data for the current
        /// read; created by btnRead_Click and set to null by EndReadData.
        /// </summary>
        private SystemData ReadData;
        /// <summary>
        /// Units keyed by two-digit unit number "01" to "50". Because the dictionary is sorted,
        /// loops over Values and Keys in ReadDualCPU, SaveVersion, ReadUnitDefgw and the VoIP steps
        /// visit units in ascending order. GetUnitData adds entries on demand.
        /// </summary>
        private SortedDictionary<string, UnitData> UnitCol;
        /// <summary>
        /// Per-slot circuit data keyed by the four-digit unit plus slot number, for example "0304"
        /// for unit 03 slot 04; SaveLenData creates entries through GetLenData.
        /// </summary>
        private Dictionary<string, LenData> LenCol;
        /// <summary>
        /// Each IP address read from units, IP terminals and wireless ports is passed to
        /// SetCollisionAdr here. The report asks Contains to style an address cell, and it asks
        /// Count and GetCollisionAdrs for the warning in the check-result section.
        /// </summary>
        private CollisionIPAddress ColliIP;
        /// <summary>
        /// Bit set computed in CreateHTMLSystemCheckResult. Bit 1 means a valid unit has active or
        /// standby VoIP update status "01", and bit 2 means status "02"; both can be set at once.
        /// </summary>
        private int _isvoipfirmwareupgrade;
        /// <summary>
        /// Port-keyed station collections filled during a read. multiStnCol comes from circuit
        /// data, ipStnCol from IP terminal ports, ipTrunkCol and sipCol from trunk ports, and
        /// wirelessStnCol from wireless ports. The report tables look entries up by port number,
        /// and the follow-up handlers look them up by station data.
        /// </summary>
        private CM10DataCollection<StnData> multiStnCol;
        private CM10DataCollection<StnData> ipStnCol;
        private CM10DataCollection<CM10Data> ipTrunkCol;
        private CM10DataCollection<CM10Data> sipCol;
        private CM10DataCollection<StnData> wirelessStnCol;
        /// <summary>
        /// Handler for the reply to the latest SendRequest; CallBack invokes it. Each SendRequest
        /// overwrites it, so only one such reply handler can be pending at a time.
        /// </summary>
        private CallBackDelegate callBackDelegate;

        /// <summary>
        /// Builds the controls; InitializeStatus then tells InitializeMATPlugin that construction
        /// succeeded.
        /// </summary>
        public SystemConfigGui()
        {
            this.InitializeComponent();
            this.InitializeStatus = true;
        }

        /// <summary>
        /// Standard disposal. The tooltip was created with the components container, so disposing
        /// the container releases the tooltip as well.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Texts, positions and tooltip strings come from the form's resources,
        /// and the event wiring routes the button clicks, hover, browser navigation, load and key
        /// presses to the handlers below. KeyPreview lets the form's KeyDown see F1 before the
        /// focused child control does, and the browser pane has its context menu and shortcuts
        /// turned off.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SystemConfigGui));
            this.lblTitle = new Label();
            this.lblReadItem = new Label();
            this.txtReadData = new TextBox();
            this.btnOpen = new Button();
            this.lblLine = new Label();
            this.btnDisplay = new Button();
            this.toolTip = new ToolTip(this.components);
            this.btnRead = new ButtonEx();
            this.wbMessage = new WebBrowser();
            this.SuspendLayout();
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.Name = "lblTitle";
            resources.ApplyResources(this.lblReadItem, "lblReadItem");
            this.lblReadItem.Name = "lblReadItem";
            this.txtReadData.BackColor = SystemColors.Control;
            this.txtReadData.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources(this.txtReadData, "txtReadData");
            this.txtReadData.Name = "txtReadData";
            this.txtReadData.ReadOnly = true;
            this.txtReadData.ShortcutsEnabled = false;
            this.txtReadData.TabStop = false;
            resources.ApplyResources(this.btnOpen, "btnOpen");
            this.btnOpen.Name = "btnOpen";
            this.toolTip.SetToolTip(this.btnOpen, resources.GetString("btnOpen.ToolTip"));
            this.btnOpen.UseVisualStyleBackColor = true;
            this.btnOpen.Click += new EventHandler(this.btnOpen_Click);
            this.btnOpen.MouseHover += new EventHandler(this.ToolTipControl_MouseHover);
            this.lblLine.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources(this.lblLine, "lblLine");
            this.lblLine.Name = "lblLine";
            resources.ApplyResources(this.btnDisplay, "btnDisplay");
            this.btnDisplay.Name = "btnDisplay";
            this.btnDisplay.UseVisualStyleBackColor = true;
            this.btnDisplay.Click += new EventHandler(this.btnDisplay_Click);
            this.toolTip.IsBalloon = true;
            this.btnRead.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btnRead, "btnRead");
            this.btnRead.Name = "btnRead";
            this.toolTip.SetToolTip(this.btnRead, resources.GetString("btnRead.ToolTip"));
            this.btnRead.UseVisualStyleBackColor = true;
            this.btnRead.Click += new EventHandler(this.btnRead_Click);
            this.btnRead.MouseHover += new EventHandler(this.ToolTipControl_MouseHover);
            resources.ApplyResources(this.wbMessage, "wbMessage");
            this.wbMessage.IsWebBrowserContextMenuEnabled = false;
            this.wbMessage.MinimumSize = new Size(20, 20);
            this.wbMessage.Name = "wbMessage";
            this.wbMessage.TabStop = false;
            this.wbMessage.WebBrowserShortcutsEnabled = false;
            this.wbMessage.Navigating += new WebBrowserNavigatingEventHandler(this.wbMessage_Navigating);
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.wbMessage);
            this.Controls.Add(this.btnRead);
            this.Controls.Add(this.btnDisplay);
            this.Controls.Add(this.lblLine);
            this.Controls.Add(this.btnOpen);
            this.Controls.Add(this.txtReadData);
            this.Controls.Add(this.lblReadItem);
            this.Controls.Add(this.lblTitle);
            this.KeyPreview = true;
            this.Name = "SystemConfigGui";
            this.Load += new EventHandler(this.SystemConfiguration_Load);
            this.KeyDown += new KeyEventHandler(this.SystemConfigGui_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Sets defaults each time the form loads: every read section is on, the tooltip state
        /// follows the global option, and the read-item text box is filled from those flags.
        /// </summary>
        private void SystemConfiguration_Load(object sender, EventArgs e)
        {
            // A path "X" becomes "X\", so "Reports\" and "html\..." can be appended without
            // another separator.
            this.InstallFolder = OPProperties.AppFullPath + @"\";
            this.SystemFlag = true;
            this.CardFlag = true;
            this.LenFlag = true;
            this.LenIPFlag = true;
            this.ToolTipFlag = OPProperties.ToolTipActive;
            this.DisplayReadContent();
        }

        /// <summary>
        /// Opens the read-item selection dialog modally and passes this form as its argument; the
        /// dialog is disposed as soon as ShowDialog returns.
        /// </summary>
        private void btnOpen_Click(object sender, EventArgs e)
        {
            SelectReadItemGui gui = new SelectReadItemGui(this);
            gui.ShowDialog(this);
            gui.Dispose();
        }

        /// <summary>
        /// Starts a read. After the account check and the user's confirmation, it resets all
        /// per-read state and sends the first request of the chain. The method then returns, and
        /// the rest of the read runs in reply handlers until CreateHtml or an error calls
        /// EndReadData.
        /// </summary>
        private void btnRead_Click(object sender, EventArgs e)
        {
            string localMsg;
            string connectAccount = OPProperties.ConnectAccount;
            // Without a connected account there is nothing to read, so E031 is shown and no state
            // is touched.
            if (connectAccount.Length == 0)
            {
                localMsg = Message.GetMessage("E031");
                MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            localMsg = this.GetLocalMsg("MSG002");
            // Systems below version H get the MSG003 confirmation text instead of MSG002.
            if (OPProperties.CompareVersion("H") < 0)
            {
                localMsg = this.GetLocalMsg("MSG003");
            }
            // Answering No returns before anything is reset, so the previous read's report and
            // state stay as they were.
            if (MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
            {
                return;
            }
            // Fresh containers for every read. EndReadData sets most of these fields to null, so
            // they must be created here before the first request is sent.
            this.ReadData_H = new SystemData_H();
            this.ReadData = new SystemData();
            this.UnitCol = new SortedDictionary<string, UnitData>();
            this.LenCol = new Dictionary<string, LenData>();
            this.ColliIP = new CollisionIPAddress();
            // This list is not replaced between reads, so it is cleared here to drop gateway flags
            // from the previous read.
            this._setBothDefgw.Clear();
            this.multiStnCol = new CM10DataCollection<StnData>();
            this.ipStnCol = new CM10DataCollection<StnData>();
            this.ipTrunkCol = new CM10DataCollection<CM10Data>();
            this.sipCol = new CM10DataCollection<CM10Data>();
            this.wirelessStnCol = new CM10DataCollection<StnData>();
            // The buttons stay disabled until EndReadData runs, at the end of the chain or on an
            // error, which prevents a second read from starting while replies for this one are
            // pending.
            this.ScreenEnable(false);
            this.ReadData_H.Acount = connectAccount;
            // DateTime.Now.ToString uses the current culture's date and time format.
            this.ReadData_H.TimeStamp = DateTime.Now.ToString();
            CArgs args = new CArgs();
            // Synchronous host call; its first output value becomes pcproVersion, shown in the
            // first row of the summary table.
            this.SendMessage(0x40000005, ref args);
            this.ReadData_H.pcproVersion = (string)args.Out[0];
            // The message pane is hidden and its buffer is emptied; CreateHTMLSystemCheckResult
            // refills it and shows it again when the report is built.
            this.wbMessage.Visible = false;
            this.wbMessage.DocumentText = "";
            this.g_wbMessage.Length = 0;
            // System read. The connected unit is created in UnitCol and marked valid first, so at
            // least that unit exists whichever start point is chosen.
            if (this.SystemFlag)
            {
                UnitData data = this.GetUnitData(OPProperties.ConnectUnitNum);
                data.Valid = true;
                // From version H on, one FB20 request returns the states of all units. Before H, a
                // connection to unit 01 probes all 50 units with 0B1 queries. Any other connected
                // unit goes straight to ReadVersion for itself alone, skipping both unit discovery
                // and the dual-CPU query.
                if (OPProperties.CompareVersion("H") >= 0)
                {
                    this.ReadUnitStatus();
                }
                else if ("01" == OPProperties.ConnectUnitNum)
                {
                    this.ReadValidUnit();
                }
                else
                {
                    this.ReadVersion();
                }
                // The system chain reaches the IP-port reads itself when LenIPFlag is set, so the
                // code below runs only when SystemFlag is false.
                return;
            }
            // IP-only read. From version H on, the bitmap of used IP terminal ports is fetched
            // first; older versions query every port from 0000 to 1535.
            if (OPProperties.CompareVersion("H") >= 0)
            {
                this.ReadUsedIPTerminalPortList();
            }
            else
            {
                this.ReadIPtermial();
            }
        }

        /// <summary>
        /// Lets the user pick a saved report in the Reports folder and opens it through
        /// DisplayHTML; the dialog's filter string comes from the FILTER_REPORTS_SYSTEMCONFIG
        /// message.
        /// </summary>
        private void btnDisplay_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.RestoreDirectory = true;
            dialog.InitialDirectory = this.InstallFolder + SAVE_FOLDER_NAME;
            dialog.Filter = Message.GetMessage("FILTER_REPORTS_SYSTEMCONFIG");
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                this.DisplayHTML(dialog.FileName);
            }
        }

        /// <summary>
        /// Both buttons that have tooltips share this hover handler, which reapplies the tooltip
        /// state on every hover.
        /// </summary>
        private void ToolTipControl_MouseHover(object sender, EventArgs e)
        {
            this.Tooltip_show();
        }

        /// <summary>
        /// Intercepts the pseudo-links GOTOFIRMWAREUPDATE and GOTOPROGRAMUPGRADE that
        /// CreateHTMLSystemCheckResult writes into the message pane. For either link, the
        /// navigation is cancelled and SendMessage passes the host messages that name
        /// FirmwareUpdate.dll or ProgramUpgradeOnline.dll. Any other URL navigates normally.
        /// </summary>
        private void wbMessage_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            string url = e.Url.ToString();
            if (url.Length > 0)
            {
                // IndexOf finds the token anywhere in the URL, so it still matches whatever prefix
                // the browser puts in front of the relative href.
                if (url.IndexOf("GOTOFIRMWAREUPDATE") >= 0)
                {
                    e.Cancel = true;
                    CArgs args = new CArgs();
                    // Three messages are sent in order through the same CArgs. In is cleared
                    // before each new argument set so earlier arguments do not carry over; only
                    // the last message passes UPDATELIST instead of true.
                    args.SetInArguments(new object[] { "FirmwareUpdate.dll", true });
                    this.SendMessage(0x40000006, ref args);
                    args.In.Clear();
                    args.SetInArguments(new object[] { "FirmwareUpdate.dll", true });
                    this.SendMessage(0x4000000C, ref args);
                    args.In.Clear();
                    args.SetInArguments(new object[] { "FirmwareUpdate.dll", "UPDATELIST" });
                    this.SendMessage(0x8000005, ref args);
                }
                // The upgrade link sends only the first two of those messages, with
                // ProgramUpgradeOnline.dll as the name.
                if (url.IndexOf("GOTOPROGRAMUPGRADE") >= 0)
                {
                    e.Cancel = true;
                    CArgs args = new CArgs();
                    args.SetInArguments(new object[] { "ProgramUpgradeOnline.dll", true });
                    this.SendMessage(0x40000006, ref args);
                    args.In.Clear();
                    args.SetInArguments(new object[] { "ProgramUpgradeOnline.dll", true });
                    this.SendMessage(0x4000000C, ref args);
                    args.In.Clear();
                }
            }
        }

        /// <summary>
        /// Adds obj to c's controls on the thread that owns c. When called from another thread, the
        /// add runs through Invoke and any exception it throws is discarded. The method returns
        /// true on both paths.
        /// </summary>
        private bool AddToControl(Control c, Control obj)
        {
            if (c.InvokeRequired)
            {
                MethodInvoker method = delegate {
                    try
                    {
                        c.Controls.Add(obj);
                    }
                    catch
                    {
                    }
                };
                c.Invoke(method);
                return true;
            }
            c.Controls.Add(obj);
            return true;
        }

        /// <summary>
        /// Calls the named instance method on obj through reflection, including non-public methods.
        /// When called from a worker thread it runs through Invoke on the UI thread. Any exception,
        /// including a name that does not match a method, is discarded, so a failure gives no sign.
        /// </summary>
        private void ExecMethod(object obj, string name, params object[] args)
        {
            if (this.InvokeRequired)
            {
                try
                {
                    MethodInvoker method = () => obj.GetType().InvokeMember(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.InvokeMethod, null, obj, args);
                    this.Invoke(method);
                }
                catch
                {
                }
            }
            else
            {
                try
                {
                    obj.GetType().InvokeMember(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.InvokeMethod, null, obj, args);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Entry point that the host calls with the reply to a SendRequest. It marshals to the UI
        /// thread when needed and runs whichever handler the latest SendRequest stored in
        /// callBackDelegate. Exceptions thrown by that handler are discarded here.
        /// </summary>
        public void CallBack(CArgs args)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    MethodInvoker method = () => this.callBackDelegate(args);
                    this.Invoke(method);
                }
                else
                {
                    this.callBackDelegate(args);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Passes a callback message straight on to the host.
        /// </summary>
        private void CallBackMessage(CArgs args)
        {
            this.ObjMATBase.CallBackMessage(args);
        }

        /// <summary>
        /// Asynchronous host call; the host later calls callBack with the reply. All requests in
        /// this class go out as message 0x1000005, with PAM.LISTREQUEST and the request object as
        /// the input arguments.
        /// </summary>
        private void PostMessage(int message, CArgs args, CallBack callBack)
        {
            this.ObjMATBase.PostMessage(message, args, callBack);
        }

        /// <summary>
        /// Writes the report for the current read and opens it. The file name depends only on the
        /// account, so each read overwrites that account's previous report. Sections follow the
        /// read flags: the summary and license sections need SystemFlag, the unit and slot views
        /// also need CardFlag, the circuit details also need LenFlag, and the four IP tables need
        /// LenIPFlag. CreateHtml must run before EndReadData, because every builder reads
        /// collections that EndReadData sets to null.
        /// </summary>
        private void CreateHtml()
        {
            StreamWriter writer;
            string path = this.InstallFolder + @"Reports\";
            // If the folder cannot be created, MSG001 is shown and the method returns without
            // writing or opening anything; the caller still ends the read.
            if (!Directory.Exists(path))
            {
                try
                {
                    Directory.CreateDirectory(path);
                }
                catch
                {
                    MessageBox.Show(this, this.GetLocalMsg("MSG001"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
            }
            // For example, account "abc" gives <install>\Reports\SystemConfig_abc.html.
            string reportPath = (path + "SystemConfig_") + OPProperties.ConnectAccount + ".html";
            // Passing false overwrites any existing file, and the content is written as UTF-8 to
            // match the meta tag in the head.
            using (writer = new StreamWriter(reportPath, false, Encoding.GetEncoding("UTF-8")))
            {
                try
                {
                    writer.WriteLine("<html>");
                    writer.WriteLine("<head>");
                    writer.WriteLine(this.CreateHTMLStyle());
                    writer.WriteLine("<meta http-equiv=\"Content-type\"content=\"text/html; charset=UTF-8\">");
                    writer.WriteLine("<title>" + this.Text + "</title>");
                    writer.WriteLine("</head>");
                    writer.WriteLine("<body>");
                    writer.WriteLine("<h1>" + this.GetLocalMsg("L049") + "</h>");
                    // The check-result section is written whatever the flags are, and building it
                    // also fills and shows the message pane.
                    writer.WriteLine(this.CreateHTMLSystemCheckResult());
                    writer.WriteLine("<br><hr align=left width=600 size=1>");
                    // The nested if blocks mirror the read chain: card sections are written only
                    // inside the system block, and circuit details only inside the card block.
                    if (this.SystemFlag)
                    {
                        writer.WriteLine("<br class='pagebreak'>");
                        writer.WriteLine(this.CreateHTMLSystemSummary());
                        writer.WriteLine("<br><hr align=left width=600 size=1><br class='pagebreak'>");
                        writer.WriteLine(this.CreateHTMLLicense());
                        writer.WriteLine("<br><hr align=left width=600 size=1>");
                        if (this.CardFlag)
                        {
                            writer.WriteLine("<br class='pagebreak'>");
                            writer.WriteLine(this.CreateHTMLUnitInformation());
                            writer.WriteLine("<br><hr align=left width=600 size=1><br class='pagebreak'>");
                            writer.WriteLine(this.CreateHTMLSlotInformation());
                            writer.WriteLine("<br><hr align=left width=600 size=1>");
                            if (this.LenFlag)
                            {
                                writer.WriteLine("<br class='pagebreak'>");
                                writer.WriteLine(this.CreateHTMLDetailsofPort_LineTrunkBlade());
                                writer.WriteLine("<br><hr align=left width=600 size=1>");
                            }
                        }
                    }
                    if (this.LenIPFlag)
                    {
                        writer.WriteLine("<br class='pagebreak'>");
                        writer.WriteLine(this.CreateHTMLDetailsofPort_IPTerminal());
                        writer.WriteLine("<br><hr align=left width=600 size=1><br class='pagebreak'>");
                        writer.WriteLine(this.CreateHTMLIPTRUNKData());
                        writer.WriteLine("<br><hr align=left width=600 size=1><br class='pagebreak'>");
                        writer.WriteLine(this.CreateHTMLSIPTRUNKData());
                        writer.WriteLine("<br><hr align=left width=600 size=1><br class='pagebreak'>");
                        writer.WriteLine(this.CreateHTMLDetailsofPort_WirelessTerminalStandardSIPTerminal());
                        writer.WriteLine("<br><hr align=left width=600 size=1>");
                    }
                    writer.WriteLine("<br>");
                    writer.WriteLine("</body>\r\n</html>");
                }
                catch
                {
                    MessageBox.Show(this, this.GetLocalMsg("MSG001"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
            }
            // M001 confirms the save, then the file is opened with the program associated with
            // .html files.
            MessageBox.Show(this, Message.GetMessage("M001"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            this.DisplayHTML(reportPath);
        }

        /// <summary>
        /// Table of IP terminal ports, or an empty string when ipStnCol holds nothing. Ports are
        /// probed in order from 0 to 1535 (0x5ff) with four-digit keys such as "0042", so rows come
        /// out sorted by port and only filled ports appear. The address cell goes through
        /// CreateHTMLIpAddStyle so that addresses reported by ColliIP are highlighted.
        /// </summary>
        private string CreateHTMLDetailsofPort_IPTerminal()
        {
            string str = "";
            if (this.ipStnCol.DataCount > 0)
            {
                str = ("\r\n<table class='title' border=1>\r\n<tr>\r\n<td>" + this.GetLocalMsg("L054") + "</td>\r\n</tr>\r\n") + "</table>\r\n<br>";
                str = str + "\r\n<table class='grid'>\r\n<tr>\r\n<th>" + this.GetLocalMsg("L055") + "</th><th>" + this.GetLocalMsg("L030") + "</th><th>" + this.GetLocalMsg("L021") + "</th><th>" + this.GetLocalMsg("L069") + "</th><th>" + this.GetLocalMsg("L070") + "</th>\r\n</tr>";
                int lastPort = 0x5ff;
                for (int i = 0; i <= lastPort; i++)
                {
                    StnData data = this.ipStnCol.GetCM10DataFromPort(i.ToString("d4"));
                    if (data != null)
                    {
                        string ipAddCell = this.CreateHTMLIpAddStyle(data.IpAddress);
                        str = (((str + "\r\n<tr>\r\n<td>" + data.Port + "</td><td>" + data.GetDisplayStation() + "</td>") + ipAddCell + "<td>" + data.Connect + "</td>") + "<td>" + data.StnType + "</td>\r\n</tr>");
                    }
                }
                str = str + "\r\n</table>";
            }
            return str;
        }

        /// <summary>
        /// Per-circuit table for every unit and slot that has a command code and LenCol data. Each
        /// row shows unit, slot, circuit, the six-digit unit+slot+circuit number, the line data,
        /// the card name and a station type. Line data that is a number or a mobile terminal is
        /// reformatted by StringCheck.ChangeStationString, and the station type is filled only for
        /// mobile terminals found in multiStnCol.
        /// </summary>
        private string CreateHTMLDetailsofPort_LineTrunkBlade()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("\r\n<table class='title' border=1>\r\n<tr>\r\n<td colspan=2>" + this.GetLocalMsg("L076") + "</td>\r\n</tr>\r\n</table>\r\n<br>");
            builder.Append("\r\n<table class='grid'>\r\n<tr>\r\n<th>" + this.GetLocalMsg("L020") + "</th><th>" + this.GetLocalMsg("L022") + "</th><th>" + this.GetLocalMsg("L029") + "</th><th>" + this.GetLocalMsg("L028") + "</th><th width ='100'>" + this.GetLocalMsg("L030") + "</th><th>" + this.GetLocalMsg("L023") + "</th><th>" + this.GetLocalMsg("L070") + "</th>\r\n</tr>");
            // flag flips once per slot, not once per row, so all circuits of one slot share a
            // shade and neighbouring slots alternate. It starts true and is flipped before use, so
            // the first slot written gets the plain row.
            bool flag = true;
            // Units 01 to 50 and slots 1 to 18 (0x12) are scanned in order, so rows are sorted by
            // unit, slot and circuit.
            for (int i = 1; i <= 50; i++)
            {
                string key = i.ToString("d2");
                if (this.UnitCol.ContainsKey(key))
                {
                    UnitData data = this.UnitCol[key];
                    for (int j = 1; j <= 0x12; j++)
                    {
                        string cmdData = data.CMDData[j - 1];
                        string cardName = "-";
                        // Only the card name is needed here; GetSlotData gives "-" when the slot
                        // has no card type.
                        this.GetSlotData(data, j - 1, out cardName);
                        if (cmdData != "")
                        {
                            string slotNo = j.ToString("d2");
                            if (this.LenCol.ContainsKey(key + slotNo))
                            {
                                LenData lenData = this.LenCol[key + slotNo];
                                flag = !flag;
                                string rowStart = flag ? "\r\n<tr class='BCYellow'>\r\n" : "\r\n<tr>\r\n";
                                // CktNo, set by SaveCardInfo, bounds the circuits; k indexes
                                // lenData.Data from 0, so circuit 01 is Data[0].
                                for (int k = 1; k <= data.CktNo[j - 1]; k++)
                                {
                                    string circuitNo = k.ToString("d2");
                                    string stnType = "";
                                    string lineData = lenData.Data[k - 1];
                                    // The kind is tested on the raw value. After
                                    // ChangeStationString it is tested again on the reformatted
                                    // value, while the multiStnCol lookup uses the raw value
                                    // passed through StringCheck.FilterLenData.
                                    if ((StringCheck.GetLenDataKind(lineData) == StringCheck.DataKind.Number) || (StringCheck.GetLenDataKind(lineData) == StringCheck.DataKind.MobileTerminal))
                                    {
                                        lineData = StringCheck.ChangeStationString(lineData, false);
                                        if (StringCheck.GetLenDataKind(lineData) == StringCheck.DataKind.MobileTerminal)
                                        {
                                            StnData stnData = this.multiStnCol.GetCM10DataFormData(StringCheck.FilterLenData(lenData.Data[k - 1]), StringCheck.DataKind.MobileTerminal);
                                            if (stnData != null)
                                            {
                                                stnType = stnData.StnType;
                                            }
                                        }
                                    }
                                    if (k == 1)
                                    {
                                        // Only the first circuit row carries an anchor named
                                        // unit+slot, for example '0304'; the slot links in
                                        // CreateHTMLSlotInformation and CreateHTMLUnitInformation
                                        // point to it.
                                        builder.Append(rowStart + "\r\n<a name='" + key + slotNo + "'></a><td>" + key + "</td><td>" + slotNo + "</td><td>" + circuitNo + "</td><td>" + key + slotNo + circuitNo + "</td><td>" + lineData + "</td><td>" + cardName + "</td><td>" + stnType + "</td>\r\n</tr>");
                                    }
                                    else
                                    {
                                        builder.Append(rowStart + "<td>" + key + "</td><td>" + slotNo + "</td><td>" + circuitNo + "</td><td>" + key + slotNo + circuitNo + "</td><td>" + lineData + "</td><td>" + cardName + "</td><td>" + stnType + "</td>\r\n</tr>");
                                    }
                                }
                            }
                        }
                    }
                }
            }
            builder.Append("\r\n</table>\r\n");
            return builder.ToString();
        }

        /// <summary>
        /// Same layout as the IP terminal table, but for wireless ports with three-digit keys.
        /// Systems at version J or later are probed from 0 to 1023 (0x3ff), older ones from 0 to
        /// 511 (0x1ff), so an entry keyed above that range does not appear. An empty string is
        /// returned when wirelessStnCol holds nothing.
        /// </summary>
        private string CreateHTMLDetailsofPort_WirelessTerminalStandardSIPTerminal()
        {
            string str = "";
            if (this.wirelessStnCol.DataCount > 0)
            {
                str = ("\r\n<table class='title' border=1>\r\n<tr>\r\n<td>" + this.GetLocalMsg("L060") + "</td>\r\n</tr>\r\n") + "</table>\r\n<br>";
                str = str + "\r\n<table class='grid'>\r\n<tr>\r\n<th>" + this.GetLocalMsg("L055") + "</th><th>" + this.GetLocalMsg("L056") + "</th><th>" + this.GetLocalMsg("L021") + "</th><th>" + this.GetLocalMsg("L069") + "</th><th>" + this.GetLocalMsg("L070") + "</th>\r\n</tr>";
                int lastPort = (OPProperties.CompareVersion("J") >= 0) ? 0x3ff : 0x1ff;
                for (int i = 0; i <= lastPort; i++)
                {
                    StnData data = this.wirelessStnCol.GetCM10DataFromPort(i.ToString("d3"));
                    if (data != null)
                    {
                        string ipAddCell = this.CreateHTMLIpAddStyle(data.IpAddress);
                        str = (((str + "\r\n<tr>\r\n<td>" + data.Port + "</td><td>" + data.GetDisplayStation() + "</td>") + ipAddCell + "<td>" + data.Connect + "</td>") + "<td>" + data.StnType + "</td>\r\n</tr>");
                    }
                }
                str = str + "\r\n</table>";
            }
            return str;
        }

        /// <summary>
        /// Default-gateway cell; units listed in _setBothDefgw get the CollisionIP class. When dual
        /// is true, the cell spans two rows to cover both lines of a dual-CPU unit's address pair.
        /// </summary>
        private string CreateHTMLDefgwStyle(string unit, string ipAdd, bool dual)
        {
            if (dual)
            {
                return this._setBothDefgw.Contains(unit) ? ("<td class='CollisionIP' rowspan='2'>" + ipAdd + "</td>") : ("<td rowspan='2'>" + ipAdd + "</td>");
            }
            return this._setBothDefgw.Contains(unit) ? ("<td class='CollisionIP'>" + ipAdd + "</td>") : ("<td>" + ipAdd + "</td>");
        }

        /// <summary>
        /// Wraps an address in a table cell and adds the CollisionIP class when ColliIP contains
        /// it; the same address gets the same style wherever it appears in the report.
        /// </summary>
        private string CreateHTMLIpAddStyle(string ipAdd)
        {
            string str;
            if (this.ColliIP.Contains(ipAdd))
            {
                str = "<td class='CollisionIP'>" + ipAdd + "</td>";
            }
            else
            {
                str = "<td>" + ipAdd + "</td>";
            }
            return str;
        }

        /// <summary>
        /// IP trunk ports 000 to 511 (0x1ff) from ipTrunkCol, each row showing port and data; the
        /// method returns an empty string when nothing was read.
        /// </summary>
        private string CreateHTMLIPTRUNKData()
        {
            string str = "";
            if (this.ipTrunkCol.DataCount > 0)
            {
                str = ("\r\n<table class='title' border=1>\r\n<tr>\r\n<td>" + this.GetLocalMsg("L057") + "</td>\r\n</tr>\r\n") + "</table>\r\n<br>";
                str = str + "\r\n<table class='grid'>\r\n<tr>\r\n<th>" + this.GetLocalMsg("L055") + "</th><th>" + this.GetLocalMsg("L058") + "</th>\r\n</tr>";
                int lastPort = 0x1ff;
                for (int i = 0; i <= lastPort; i++)
                {
                    CM10Data data = this.ipTrunkCol.GetCM10DataFromPort(i.ToString("d3"));
                    if (data != null)
                    {
                        str = (str + "\r\n<tr>\r\n<td>" + data.Port + "</td><td>" + data.Data + "</td>\r\n</tr>");
                    }
                }
                str = str + "\r\n</table>";
            }
            return str;
        }

        /// <summary>
        /// License section. It shows the hardware code (two rows labelled L091 and L092 with
        /// HardwareCode_CPU1 when the connection is dual-CPU), then the numbered license list, then
        /// the option list with use, maximum and remaining counts.
        /// </summary>
        private string CreateHTMLLicense()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("\r\n<table class='title' border=1>\r\n<tr>\r\n<td colspan=3>" + this.GetLocalMsg("L039") + "</td>\r\n</tr>\r\n</table>\r\n<br>");
            // ConnectDualCPU is checked on the connection, not on each unit; it matches the
            // condition ReadLisence used to decide whether to ask for F8B 200.
            if (OPProperties.ConnectDualCPU.Length == 0)
            {
                builder.Append("\r\n<table class='grid'>\r\n<tr>\r\n<td>" + this.GetLocalMsg("L040") + "</td><td>" + this.ReadData.HardwareCode + "</td>\r\n</tr>\r\n</table>\r\n<br>");
            }
            else
            {
                builder.Append("\r\n<table class='grid'>");
                builder.Append("\r\n<tr>\r\n<td>" + this.GetLocalMsg("L040") + "(" + this.GetLocalMsg("L091") + ")</td><td>" + this.ReadData.HardwareCode + "</td>\r\n</tr>");
                builder.Append("\r\n<tr>\r\n<td>" + this.GetLocalMsg("L040") + "(" + this.GetLocalMsg("L092") + ")</td><td>" + this.ReadData.HardwareCode_CPU1 + "</td>\r\n</tr>");
                builder.Append("\r\n</table>\r\n<br>");
            }
            builder.Append("\r\n<table class='grid'>\r\n<tr>\r\n<th>" + this.GetLocalMsg("L041") + "</th><th>" + this.GetLocalMsg("L042") + "</th><th>" + this.GetLocalMsg("L043") + "</th><th>" + this.GetLocalMsg("L044") + "</th>\r\n</tr>");
            // License keys are three digits from "001" upward, and the loop stops at the first
            // missing number, so licenses after a gap are not listed. 0x80 equals MAX_LICENSE_NO.
            for (int i = 1; i <= 0x80; i++)
            {
                string key = i.ToString("d3");
                if (!this.ReadData.LicenseCol.ContainsKey(key))
                {
                    break;
                }
                LicenseData data = this.ReadData.LicenseCol[key];
                builder.Append("\r\n<tr>\r\n<td>" + i.ToString("d3") + "</td><td>" + data.Name + "</td><td>" + data.SoftwareCode + "</td><td>" + data.Authentication + "</td>\r\n</tr>");
            }
            builder.Append("\r\n</table>\r\n<br>");
            builder.Append("\r\n<table class='grid'>\r\n<tr>\r\n<th>" + this.GetLocalMsg("L041") + "</th><th>" + this.GetLocalMsg("L083") + "</th><th>" + this.GetLocalMsg("L081") + "</th><th>" + this.GetLocalMsg("L089") + "</th><th>" + this.GetLocalMsg("L082") + "</th>\r\n</tr>");
            // Options are listed in the order OptionCol enumerates its keys.
            foreach (string str2 in this.ReadData.OptionCol.Keys)
            {
                OptionValue value2 = this.ReadData.OptionCol[str2];
                builder.Append("\r\n<tr>\r\n<td>" + str2 + "</td><td>" + value2.Name + "</td><td class='tdright'>" + value2.Use + "</td><td class='tdright'>" + value2.Maximum + "</td><td class='tdright'>" + value2.Remains + "</td>\r\n</tr>");
            }
            builder.Append("\r\n</table>\r\n");
            return builder.ToString();
        }

        /// <summary>
        /// SIP trunk ports 000 to 127 (0x7f). The keys are three digits because SIPTrunk strips the
        /// "01" prefix from each reply's FD before adding it to sipCol.
        /// </summary>
        private string CreateHTMLSIPTRUNKData()
        {
            string str = "";
            if (this.sipCol.DataCount <= 0)
            {
                return str;
            }
            str = ("\r\n<table class='title' border=1>\r\n<tr>\r\n<td>" + this.GetLocalMsg("L059") + "</td>\r\n</tr>\r\n") + "</table>\r\n<br>";
            str = str + "\r\n<table class='grid'>\r\n<tr>\r\n<th>" + this.GetLocalMsg("L055") + "</th><th>" + this.GetLocalMsg("L058") + "</th>\r\n</tr>";
            int lastPort = 0x7f;
            for (int i = 0; i <= lastPort; i++)
            {
                CM10Data data = this.sipCol.GetCM10DataFromPort(i.ToString("d3"));
                if (data != null)
                {
                    str = (str + "\r\n<tr>\r\n<td>" + data.Port + "</td><td>" + data.Data + "</td>\r\n</tr>");
                }
            }
            return (str + "\r\n</table>");
        }

        /// <summary>
        /// Slot table for every unit. Each row shows card name, blade and CPU firmware versions
        /// with a comparison cell, state, detail, port count, line count (with LenFlag only),
        /// serial number and lot number. Rows are shaded per unit, and a slot whose detail is not
        /// "-" links to its rows in the circuit-detail table.
        /// </summary>
        private string CreateHTMLSlotInformation()
        {
            StringBuilder builder = new StringBuilder();
            // Named anchor targeted by the firmware warning link that CreateHTMLSystemCheckResult
            // writes.
            builder.Append("\r\n<a name='#SlotInformation'></a>");
            builder.Append("\r\n<table class='title' border=1>\r\n<tr>\r\n<td colspan=3>" + this.GetLocalMsg("L075") + "</td>\r\n</tr>\r\n</table>\r\n<br>");
            // With LenFlag, the L133 header spans two columns so the L137 line-count column fits.
            // The header choice and the row layout further down must change together, or the
            // columns shift.
            if (this.LenFlag)
            {
                builder.Append("\r\n<table class='grid'>\r\n<tr>\r\n<th rowspan=2>" + this.GetLocalMsg("L020") + "</th><th rowspan=2>" + this.GetLocalMsg("L022") + "</th><th rowspan=2>" + this.GetLocalMsg("L023") + "</th><th colspan=3>" + this.GetLocalMsg("L024") + "</th><th colspan=2>" + this.GetLocalMsg("L025") + "</th><th colspan=2>" + this.GetLocalMsg("L133") + "</th><th rowspan=2>" + this.GetLocalMsg("L139") + "</th><th rowspan=2>" + this.GetLocalMsg("L140") + "</th>\r\n</tr>\r\n<tr>\r\n<th>" + this.GetLocalMsg("L061") + "</th><th>" + this.GetLocalMsg("L062") + "</th><th>" + this.GetLocalMsg("L063") + "</th><th>" + this.GetLocalMsg("L026") + "</th><th>" + this.GetLocalMsg("L027") + "</th><th>" + this.GetLocalMsg("L134") + "</th><th>" + this.GetLocalMsg("L137") + "</th>\r\n</tr>");
            }
            else
            {
                builder.Append("\r\n<table class='grid'>\r\n<tr>\r\n<th rowspan=2>" + this.GetLocalMsg("L020") + "</th><th rowspan=2>" + this.GetLocalMsg("L022") + "</th><th rowspan=2>" + this.GetLocalMsg("L023") + "</th><th colspan=3>" + this.GetLocalMsg("L024") + "</th><th colspan=2>" + this.GetLocalMsg("L025") + "</th><th>" + this.GetLocalMsg("L133") + "</th><th rowspan=2>" + this.GetLocalMsg("L139") + "</th><th rowspan=2>" + this.GetLocalMsg("L140") + "</th>\r\n</tr>\r\n<tr>\r\n<th>" + this.GetLocalMsg("L061") + "</th><th>" + this.GetLocalMsg("L062") + "</th><th>" + this.GetLocalMsg("L063") + "</th><th>" + this.GetLocalMsg("L026") + "</th><th>" + this.GetLocalMsg("L027") + "</th><th>" + this.GetLocalMsg("L134") + "</th>\r\n</tr>");
            }
            // Starts true and is flipped before the first unit's rows, so the first unit is plain
            // and every second unit is shaded.
            bool flag = true;
            for (int i = 1; i <= 50; i++)
            {
                string key = i.ToString("d2");
                if (this.UnitCol.ContainsKey(key))
                {
                    UnitData data = this.UnitCol[key];
                    flag = !flag;
                    string rowStart = flag ? "\r\n<tr class='BCYellow'>\r\n" : "\r\n<tr>\r\n";
                    for (int j = 0; j < 0x12; j++)
                    {
                        string cardName;
                        string setSt;
                        string lineCount;
                        string detail;
                        int slotNo = j + 1;
                        string bladeVersion = data.Version[j];
                        string cpuVersion = data.FirmVersionOnCPU[j];
                        string portCount = data.CardPortCnt[j];
                        string cardSerialNo = data.CardSerialNo[j];
                        string cardLotNo = data.CardLotNo[j];
                        if (this.LenCol.ContainsKey(key + slotNo.ToString("d2")))
                        {
                            LenData lenData = this.LenCol[key + slotNo.ToString("d2")];
                            // Line count is the value of LenData.getDataCount for that slot, or
                            // "-" when no circuit data was read for it.
                            lineCount = lenData.getDataCount().ToString();
                        }
                        else
                        {
                            lineCount = "-";
                        }
                        // A slot without a CPU-side version also shows no blade version.
                        // CheckFirmwareDiff then sees "-" on both sides and returns 9 (a plain "-"
                        // cell), unless the state is L034.
                        if ("-".Equals(cpuVersion))
                        {
                            bladeVersion = "-";
                        }
                        this.GetSlotData(data, j, out cardName, out setSt, out detail);
                        int diff = this.CheckFirmwareDiff(setSt, bladeVersion, cpuVersion);
                        string firmDiffCell = this.CreateFirmDiffElement(diff);
                        builder.Append(rowStart);
                        builder.Append("<td>" + i.ToString("d2") + "</td>");
                        if (detail == "-")
                        {
                            builder.Append("<td>" + slotNo.ToString("d2") + "</td>");
                        }
                        else
                        {
                            // The link target is the unit number plus the two-digit slot, matching
                            // the anchor on the first circuit row in the circuit-detail table.
                            builder.Append("<td><a class='Link' href='#" + data.No + slotNo.ToString("d2") + "'>" + slotNo.ToString("d2") + "</a></td>");
                        }
                        if (this.LenFlag)
                        {
                            builder.Append(string.Concat(new object[] { 
                                "<td>", cardName, "</td><td>", bladeVersion, "</td><td>", cpuVersion, "</td>", firmDiffCell, "<td>", setSt, "</td><td>", detail, "</td><td>", portCount, "</td><td>", lineCount, 
                                "</td><td>", cardSerialNo, "</td><td>", cardLotNo, "</td>\r\n</tr>"
                             }));
                        }
                        else
                        {
                            builder.Append(string.Concat(new object[] { 
                                "<td>", cardName, "</td><td>", bladeVersion, "</td><td>", cpuVersion, "</td>", firmDiffCell, "<td>", setSt, "</td><td>", detail, "</td><td>", portCount, "</td><td>", cardSerialNo, 
                                "</td><td>", cardLotNo, "</td>\r\n</tr>"
                             }));
                        }
                    }
                }
            }
            builder.Append("\r\n</table>");
            return builder.ToString();
        }

        /// <summary>
        /// Turns a CheckFirmwareDiff result into a table cell: 0 gives L033, 1 gives L064 with
        /// class frmNew, 2 gives L065 with frmOld, 3 gives L066 with frmUnknown, and any other
        /// value, which in practice is 9, gives a plain "-".
        /// </summary>
        private string CreateFirmDiffElement(int diff)
        {
            string str;
            if (diff == 0)
            {
                str = "<td>" + this.GetLocalMsg("L033") + "</td>";
            }
            else if (diff == 1)
            {
                str = "<td class=\"frmNew\">" + this.GetLocalMsg("L064") + "</td>";
            }
            else if (diff == 2)
            {
                str = "<td class=\"frmOld\">" + this.GetLocalMsg("L065") + "</td>";
            }
            else if (diff == 3)
            {
                str = "<td class=\"frmUnknown\">" + this.GetLocalMsg("L066") + "</td>";
            }
            else
            {
                str = "<td>-</td>";
            }
            return str;
        }

        /// <summary>
        /// Compares blade and CPU firmware versions after removing their dots. It returns 3 when
        /// the state is L034 or when both versions equal the L067 text. When both are known it
        /// returns 0, 1 or 2 for blade equal to, greater than or less than CPU. It returns 9 when
        /// both are "-" and 3 when only one is. Example: blade "1.2" and CPU "1.3" become "12" and
        /// "13"; "12".CompareTo("13") is negative, so the result is 2.
        /// </summary>
        private int CheckFirmwareDiff(string SetSt, string FirmVersionOnBlade, string FirmVersionOnCPU)
        {
            string bladeVersion = FirmVersionOnBlade.Replace(".", string.Empty);
            string cpuVersion = FirmVersionOnCPU.Replace(".", string.Empty);
            if (SetSt.Equals(this.GetLocalMsg("L034")))
            {
                return 3;
            }
            if (bladeVersion.Equals(this.GetLocalMsg("L067").Replace(".", string.Empty)) && cpuVersion.Equals(this.GetLocalMsg("L067").Replace(".", string.Empty)))
            {
                return 3;
            }
            // CompareTo compares strings with culture rules, not as numbers. Versions built by
            // SaveFirmVersionOnCPU have two characters once the dot is removed, so equal lengths
            // keep digit order.
            if (!bladeVersion.Equals("-") && !cpuVersion.Equals("-"))
            {
                if (bladeVersion.CompareTo(cpuVersion) == 0)
                {
                    return 0;
                }
                if (bladeVersion.CompareTo(cpuVersion) > 0)
                {
                    return 1;
                }
                return 2;
            }
            if (bladeVersion.Equals("-") && cpuVersion.Equals("-"))
            {
                return 9;
            }
            return 3;
        }

        /// <summary>
        /// Inlines PCPROStyle.css and then SystemConfig.css from the html folder into one style
        /// block, wrapped in an HTML comment. A file that cannot be read is skipped and the block
        /// is still closed, so the report then simply lacks those rules.
        /// </summary>
        private string CreateHTMLStyle()
        {
            string str = "<style TYPE='text/css'><!--";
            try
            {
                using (StreamReader reader = new StreamReader(this.InstallFolder + @"html\PCPROStyle.css"))
                {
                    str = str + reader.ReadToEnd();
                }
            }
            catch
            {
            }
            try
            {
                using (StreamReader reader2 = new StreamReader(this.InstallFolder + @"html\SystemConfig.css"))
                {
                    str = str + reader2.ReadToEnd();
                }
            }
            catch
            {
            }
            str = str + "--></style>";
            return str;
        }

        /// <summary>
        /// Builds the check-result section returned for the report and, as a side effect, the
        /// separate page shown in wbMessage. num collects one bit per warning: 1 for addresses
        /// listed by ColliIP, 0x10 for units in _setBothDefgw, 2 for a blade version lower than the
        /// CPU version, 4 for VoIP update status, and 8 for HOFU cards in the ja market. When num
        /// stays 0, the L071 text is written instead. The pane page gets a matching red message for
        /// each warning and ends with a closing body.
        /// </summary>
        private string CreateHTMLSystemCheckResult()
        {
            StringBuilder builder = new StringBuilder();
            int num = 0;
            this.g_wbMessage.Append("\r\n<html>");
            this.g_wbMessage.Append("\r\n<head>");
            this.g_wbMessage.Append("\r\n<style TYPE='text/css'><!--");
            // The pane's background follows the form: ToArgb is written as hex and the first two
            // digits (alpha) are dropped. Example: 0xFFF0F0F0 gives "FFF0F0F0" and then "#F0F0F0".
            string str = "#" + string.Format("{0:X}", this.BackColor.ToArgb()).Substring(2);
            this.g_wbMessage.Append("\r\nbody {font-size:9pt; margin:5px; color:black; font-family:Tahoma; background-color:" + str + ";}");
            this.g_wbMessage.Append("\r\n--></style>");
            this.g_wbMessage.Append("\r\n<meta http-equiv=\"Content-type\"content=\"text/html; charset=UTF-8\">");
            this.g_wbMessage.Append("\r\n<title>" + this.Text + "</title>");
            this.g_wbMessage.Append("\r\n</head>");
            this.g_wbMessage.Append("\r\n<body>");
            builder.Append("\r\n<table class='title' border=1>\r\n<tr>\r\n<td colspan=2>" + this.GetLocalMsg("L003") + "</td>\r\n</tr>\r\n</table>\r\n");
            if (this.ColliIP.Count > 0)
            {
                num |= 1;
                builder.Append("\r\n<div class='CollisionIP'>");
                builder.Append("\r\n<br>" + this.GetLocalMsg("L068"));
                // Each address from GetCollisionAdrs goes on its own line, indented by a
                // non-breaking space.
                foreach (string collisionAdr in this.ColliIP.GetCollisionAdrs())
                {
                    builder.Append("\r\n<br>&nbsp;" + collisionAdr);
                }
                builder.Append("\r\n<br>");
                builder.Append("\r\n</div>");
                this.g_wbMessage.Append("<font color=\"red\">" + this.GetLocalMsg("L077") + "</font> " + this.GetLocalMsg("L078"));
                this.g_wbMessage.Append("\r\n<br>");
            }
            if (this._setBothDefgw.Count > 0)
            {
                num |= 0x10;
                builder.Append("\r\n<div class='CollisionIP'>");
                builder.Append("\r\n<br>" + this.GetLocalMsg("L109"));
                builder.Append("\r\n<br>&nbsp;" + this.GetLocalMsg("L020") + "&nbsp;");
                // Unit numbers are joined with "&nbsp;," after the first one, for example
                // 01&nbsp;,03.
                for (int i = 0; i < this._setBothDefgw.Count; i++)
                {
                    if (i == 0)
                    {
                        builder.Append(this._setBothDefgw[i]);
                    }
                    else
                    {
                        builder.Append("&nbsp;," + this._setBothDefgw[i]);
                    }
                }
                builder.Append("\r\n<br>");
                builder.Append("\r\n</div>");
                this.g_wbMessage.Append("<br><font color=\"red\">" + this.GetLocalMsg("L110") + "</font> " + this.GetLocalMsg("L111"));
                this.g_wbMessage.Append("\r\n<br>");
            }
            // Only card reads fill Version and FirmVersionOnCPU, so the firmware check runs only
            // with CardFlag.
            if (this.CardFlag)
            {
                for (int j = 1; j <= 50; j++)
                {
                    string key = j.ToString("d2");
                    if (this.UnitCol.ContainsKey(key))
                    {
                        UnitData data = this.UnitCol[key];
                        for (int index = 0; index < 0x12; index++)
                        {
                            string detail;
                            string cardName;
                            string setSt;
                            string bladeVersion = data.Version[index].Replace(".", string.Empty);
                            string cpuVersion = data.FirmVersionOnCPU[index].Replace(".", string.Empty);
                            this.GetSlotData(data, index, out cardName, out setSt, out detail);
                            // Same test that makes CheckFirmwareDiff return 2: the state is not
                            // L034, not both versions equal L067, neither is "-", and the blade
                            // version is lower. Only one warning is needed, so the first matching
                            // slot breaks the slot loop and the num & 2 test below breaks the unit
                            // loop.
                            if (!setSt.Equals(this.GetLocalMsg("L034")) && (!bladeVersion.Equals(this.GetLocalMsg("L067").Replace(".", string.Empty)) || !cpuVersion.Equals(this.GetLocalMsg("L067").Replace(".", string.Empty))) && (!bladeVersion.Equals("-") && !cpuVersion.Equals("-") && (bladeVersion.CompareTo(cpuVersion) < 0)))
                            {
                                num |= 2;
                                builder.Append("\r\n<div class='CollisionIP'>");
                                builder.Append("\r\n<br>");
                                builder.Append(this.GetLocalMsg("L072"));
                                // L073 must contain the L073_001 text. The message is split into
                                // the part before it, the link text and the rest, and the link
                                // text is wrapped in an anchor to #SlotInformation. If L073_001 is
                                // not inside L073, IndexOf gives -1 and Substring throws.
                                if (this.GetLocalMsg("L073").Length > 0)
                                {
                                    string linkBefore = this.GetLocalMsg("L073").Substring(0, this.GetLocalMsg("L073").IndexOf(this.GetLocalMsg("L073_001")));
                                    string linkText = this.GetLocalMsg("L073_001");
                                    string linkAfter = this.GetLocalMsg("L073").Substring(linkBefore.Length + linkText.Length);
                                    builder.Append(linkBefore + "<a class='Link' href='#SlotInformation'>" + linkText + "</a>" + linkAfter);
                                }
                                builder.Append("\r\n<br>");
                                builder.Append("\r\n</div>");
                                this.g_wbMessage.Append("<br><font color=\"red\">" + this.GetLocalMsg("L079") + "</font>");
                                if (this.GetLocalMsg("L080").Length > 0)
                                {
                                    string linkBefore = this.GetLocalMsg("L080").Substring(0, this.GetLocalMsg("L080").IndexOf(this.GetLocalMsg("L080_001")));
                                    string linkText = this.GetLocalMsg("L080_001");
                                    string linkAfter = this.GetLocalMsg("L080").Substring(linkBefore.Length + linkText.Length);
                                    // GOTOFIRMWAREUPDATE is not a page; wbMessage_Navigating
                                    // catches the click and cancels it.
                                    this.g_wbMessage.Append(linkBefore + "<a class='Link' href='GOTOFIRMWAREUPDATE'>" + linkText + "</a>" + linkAfter);
                                }
                                this.g_wbMessage.Append("\r\n<br>");
                                break;
                            }
                        }
                        if ((num & 2) > 0)
                        {
                            break;
                        }
                    }
                }
            }
            // Reset on every build so bits from an earlier report do not carry over.
            this._isvoipfirmwareupgrade = 0;
            // Runs only for system reads in which SaveReadVoIPDC marked the VoIP firmware data as
            // valid.
            if (this.SystemFlag && this.ReadData.isValidVoIPDCFirmware)
            {
                foreach (UnitData unitData in this.UnitCol.Values)
                {
                    // Only valid units count. The active and the standby status are both checked,
                    // and different units can set different bits.
                    if (unitData.Valid && ("01".Equals(unitData.ActVoIPDCUpdateStatus) || "01".Equals(unitData.StbyVoIPDCUpdateStatus)))
                    {
                        this._isvoipfirmwareupgrade |= 1;
                    }
                    if (unitData.Valid && ("02".Equals(unitData.ActVoIPDCUpdateStatus) || "02".Equals(unitData.StbyVoIPDCUpdateStatus)))
                    {
                        this._isvoipfirmwareupgrade |= 2;
                    }
                }
                // Status "01" warning: the report links to #VoIPInformation, and the pane links to
                // GOTOFIRMWAREUPDATE. L099 must contain L099_001 and L101 must contain L101_001,
                // for the same splitting reason as above.
                if ((this._isvoipfirmwareupgrade & 1) == 1)
                {
                    num |= 4;
                    builder.Append("\r\n<div class='CollisionIP'>");
                    builder.Append("\r\n<br>");
                    builder.Append(this.GetLocalMsg("L098"));
                    if (this.GetLocalMsg("L099").Length > 0)
                    {
                        string linkBefore = this.GetLocalMsg("L099").Substring(0, this.GetLocalMsg("L099").IndexOf(this.GetLocalMsg("L099_001")));
                        string linkText = this.GetLocalMsg("L099_001");
                        string linkAfter = this.GetLocalMsg("L099").Substring(linkBefore.Length + linkText.Length);
                        builder.Append(linkBefore + "<a class='Link' href='#VoIPInformation'>" + linkText + "</a>" + linkAfter);
                    }
                    builder.Append("\r\n<br>");
                    builder.Append("\r\n</div>");
                    this.g_wbMessage.Append("<br><font color=\"red\">" + this.GetLocalMsg("L100") + "</font>");
                    if (this.GetLocalMsg("L101").Length > 0)
                    {
                        string linkBefore = this.GetLocalMsg("L101").Substring(0, this.GetLocalMsg("L101").IndexOf(this.GetLocalMsg("L101_001")));
                        string linkText = this.GetLocalMsg("L101_001");
                        string linkAfter = this.GetLocalMsg("L101").Substring(linkBefore.Length + linkText.Length);
                        this.g_wbMessage.Append(linkBefore + "<a class='Link' href='GOTOFIRMWAREUPDATE'>" + linkText + "</a>" + linkAfter);
                    }
                    this.g_wbMessage.Append("\r\n<br>");
                }
                // Status "02" warning; its pane link is GOTOPROGRAMUPGRADE, which
                // wbMessage_Navigating handles separately. Both status warnings set the same bit 4
                // in num.
                if ((this._isvoipfirmwareupgrade & 2) == 2)
                {
                    num |= 4;
                    builder.Append("\r\n<div class='CollisionIP'>");
                    builder.Append("\r\n<br>");
                    builder.Append(this.GetLocalMsg("L102"));
                    if (this.GetLocalMsg("L103").Length > 0)
                    {
                        string linkBefore = this.GetLocalMsg("L103").Substring(0, this.GetLocalMsg("L103").IndexOf(this.GetLocalMsg("L103_001")));
                        string linkText = this.GetLocalMsg("L103_001");
                        string linkAfter = this.GetLocalMsg("L103").Substring(linkBefore.Length + linkText.Length);
                        builder.Append(linkBefore + "<a class='Link' href='#VoIPInformation'>" + linkText + "</a>" + linkAfter);
                    }
                    builder.Append("\r\n<br>");
                    builder.Append("\r\n</div>");
                    this.g_wbMessage.Append("<br><font color=\"red\">" + this.GetLocalMsg("L104") + "</font>");
                    if (this.GetLocalMsg("L105").Length > 0)
                    {
                        string linkBefore = this.GetLocalMsg("L105").Substring(0, this.GetLocalMsg("L105").IndexOf(this.GetLocalMsg("L105_001")));
                        string linkText = this.GetLocalMsg("L105_001");
                        string linkAfter = this.GetLocalMsg("L105").Substring(linkBefore.Length + linkText.Length);
                        this.g_wbMessage.Append(linkBefore + "<a class='Link' href='GOTOPROGRAMUPGRADE'>" + linkText + "</a>" + linkAfter);
                    }
                    this.g_wbMessage.Append("\r\n<br>");
                }
            }
            // Only for the ja market (exact lowercase match) and card reads. Slots 3, 6, 9, 12, 15
            // and 18 (indexes 2, 5 and so on up to 17) whose card name starts with HOFU are listed
            // as unit-slot; for example, unit "02" with index 5 gives "02-06".
            if (Message.GetMessage("MARKET").Equals("ja") && this.CardFlag)
            {
                List<string> list = new List<string>();
                for (int index = 1; index <= 50; index++)
                {
                    string unitKey = index.ToString("d2");
                    if (this.UnitCol.ContainsKey(unitKey))
                    {
                        UnitData unitData = this.UnitCol[unitKey];
                        for (int slotIndex = 0; slotIndex < 0x12; slotIndex++)
                        {
                            string cardName;
                            string setSt;
                            string detail;
                            switch (slotIndex)
                            {
                                case 2:
                                case 5:
                                case 8:
                                case 11:
                                case 14:
                                case 17:
                                    this.GetSlotData(unitData, slotIndex, out cardName, out setSt, out detail);
                                    // GetSlotData gives "-" for an empty slot, so empty slots
                                    // never match.
                                    if (Regex.IsMatch(cardName.ToString(), "^HOFU"))
                                    {
                                        list.Add(unitData.No + "-" + string.Format("{0:D2}", (slotIndex + 1)));
                                    }
                                    break;
                            }
                        }
                    }
                }
                if (list.Count > 0)
                {
                    num |= 8;
                    builder.Append("\r\n<div class='CollisionIP'>");
                    builder.Append("\r\n<br>");
                    builder.Append(this.GetLocalMsg("L107"));
                    foreach (string entry in list)
                    {
                        builder.Append("\r\n<br>&nbsp;" + entry);
                    }
                    builder.Append("\r\n<br>");
                    builder.Append("\r\n</div>");
                    this.g_wbMessage.Append("<br><font color=\"red\">" + this.GetLocalMsg("L108") + "</font> " + this.GetLocalMsg("L078") + "\r\n<br>");
                }
            }
            // No bit set means no warning was written, so the all-clear text is added instead.
            if (num == 0)
            {
                builder.Append("\r\n<div>");
                builder.Append(this.GetLocalMsg("L071"));
                builder.Append("\r\n<br>");
                builder.Append("\r\n</div>");
            }
            this.g_wbMessage.Append("\r\n</body>\r\n</html>");
            // Assigning DocumentText loads the pane page; the pane was hidden when the read
            // started and is shown again here.
            this.wbMessage.DocumentText = this.g_wbMessage.ToString();
            this.wbMessage.Visible = true;
            return builder.ToString();
        }

        /// <summary>
        /// Summary section. It contains the header rows (host version string, account, read time,
        /// alarm), the dual-CPU role rows, CPU versions per unit, unit states from version H on,
        /// the VoIP firmware table when valid, and a network table with maintenance, VoIP and eight
        /// RTP addresses per unit.
        /// </summary>
        private string CreateHTMLSystemSummary()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("\r\n<table class='title' border=1>\r\n<tr>\r\n<td colspan=2>" + this.GetLocalMsg("L006") + "</td>\r\n</tr>\r\n</table>\r\n<br>");
            builder.Append("\r\n<table class='grid'>\r\n<tr>\r\n<td>" + this.GetLocalMsg("L114") + "</td><td colspan=2>" + this.ReadData_H.pcproVersion + "</td>\r\n</tr>\r\n<tr>\r\n<td>" + this.GetLocalMsg("L004") + "</td><td colspan=2>" + this.ReadData_H.Acount + "</td>\r\n</tr>\r\n<tr>\r\n<td>" + this.GetLocalMsg("L005") + "</td><td colspan=2>" + this.ReadData_H.TimeStamp + "</td>\r\n</tr>\r\n<tr>\r\n<td>" + this.GetLocalMsg("L008") + "</td><td colspan=2>" + this.ReadData_H.Alerm + "</td>\r\n</tr>");
            int num = 0;
            // The first pass only counts dual-CPU units, so the L084 label cell can span exactly
            // that many rows in the second pass.
            for (int i = 1; i <= 50; i++)
            {
                if (this.UnitCol.ContainsKey(i.ToString("d2")))
                {
                    UnitData data = this.GetUnitData(i.ToString("d2"));
                    if (data.DualCPU.Length != 0)
                    {
                        num++;
                    }
                }
            }
            if (num > 0)
            {
                string str = "";
                bool flag = true;
                for (int j = 1; j <= 50; j++)
                {
                    if (this.UnitCol.ContainsKey(j.ToString("d2")))
                    {
                        UnitData data = this.GetUnitData(j.ToString("d2"));
                        if (data.DualCPU.Length != 0)
                        {
                            if (flag)
                            {
                                str = "\r\n<tr>\r\n<td rowspan=" + num + ">" + this.GetLocalMsg("L084") + "</td>";
                                flag = false;
                            }
                            else
                            {
                                str = "\r\n<tr>\r\n";
                            }
                            // With DualCPU "0", L087 goes with L085 and L088 with L086; "1" swaps
                            // them. The same swap decides which version and which address comes
                            // first in every dual-CPU table of the report.
                            if ("0".Equals(data.DualCPU))
                            {
                                builder.Append(str + "<td>" + string.Format(this.GetLocalMsg("L138"), data.No) + "</td><td>" + this.GetLocalMsg("L085") + " " + this.GetLocalMsg("L087") + " / " + this.GetLocalMsg("L086") + " " + this.GetLocalMsg("L088") + "</td>");
                            }
                            else
                            {
                                builder.Append(str + "<td>" + string.Format(this.GetLocalMsg("L138"), data.No) + "</td><td>" + this.GetLocalMsg("L085") + " " + this.GetLocalMsg("L088") + " / " + this.GetLocalMsg("L086") + " " + this.GetLocalMsg("L087") + "</td>");
                            }
                            builder.Append("\r\n</tr>");
                        }
                    }
                }
            }
            builder.Append("\r\n</table>");
            builder.Append("\r\n<br>\r\n");
            builder.Append("<table class='grid'>\r\n");
            builder.Append("<tr>\r\n<th>" + this.GetLocalMsg("L047") + "</th><th>" + this.GetLocalMsg("L007") + "</th>\r\n</tr>\r\n");
            for (int k = 1; k <= 50; k++)
            {
                if (this.UnitCol.ContainsKey(k.ToString("d2")))
                {
                    UnitData data = this.GetUnitData(k.ToString("d2"));
                    if (data.DualCPU.Length != 0)
                    {
                        // With "0" the CPUACTVersion row comes first, with "1" the CPUSTBYVersion
                        // row. Every row links to the UNITnn anchor written by
                        // CreateHTMLUnitInformation.
                        if ("0".Equals(data.DualCPU))
                        {
                            builder.Append("<tr>\r\n<td><a class='Link' href='#UNIT" + data.No + "'>" + data.No + "</a>(" + this.GetLocalMsg("L085") + " " + this.GetLocalMsg("L087") + ")</td><td>" + data.CPUACTVersion + "</td>\r\n</tr>\r\n");
                            builder.Append("<tr>\r\n<td><a class='Link' href='#UNIT" + data.No + "'>" + data.No + "</a>(" + this.GetLocalMsg("L086") + " " + this.GetLocalMsg("L088") + ")</td><td>" + data.CPUSTBYVersion + "</td>\r\n</tr>\r\n");
                        }
                        else
                        {
                            builder.Append("<tr>\r\n<td><a class='Link' href='#UNIT" + data.No + "'>" + data.No + "</a>(" + this.GetLocalMsg("L085") + " " + this.GetLocalMsg("L088") + ")</td><td>" + data.CPUSTBYVersion + "</td>\r\n</tr>\r\n");
                            builder.Append("<tr>\r\n<td><a class='Link' href='#UNIT" + data.No + "'>" + data.No + "</a>(" + this.GetLocalMsg("L086") + " " + this.GetLocalMsg("L087") + ")</td><td>" + data.CPUACTVersion + "</td>\r\n</tr>\r\n");
                        }
                    }
                    else
                    {
                        builder.Append("<tr>\r\n<td><a class='Link' href='#UNIT" + data.No + "'>" + data.No + "</a></td><td>" + data.CPUACTVersion + "</td>\r\n</tr>\r\n");
                    }
                }
            }
            builder.Append("</table>\r\n");
            builder.Append("<br>\r\n");
            // Unit states exist only from version H on, where SaveUnitStatus filled status and the
            // connection flags.
            if (OPProperties.CompareVersion("H") >= 0)
            {
                builder.Append("<table class='grid'>\r\n");
                builder.Append("<tr>\r\n<th>" + this.GetLocalMsg("L020") + "</th><th>" + this.GetLocalMsg("L119") + "</th>\r\n");
                // Two extra columns appear when SaveUnitStatus found at least one unit whose
                // status starts with "1".
                if (this.ReadData.failover)
                {
                    builder.Append("<th>" + this.GetLocalMsg("L120") + "</th><th>" + this.GetLocalMsg("L121") + "</th>\r\n");
                }
                builder.Append("</tr>\r\n");
                for (int m = 1; m <= 50; m++)
                {
                    if (this.UnitCol.ContainsKey(m.ToString("d2")))
                    {
                        string unitLabel;
                        string primaryText;
                        UnitData data = this.GetUnitData(m.ToString("d2"));
                        string statusText = "";
                        // Status codes map to text: "00", "10" and "20" share L122, and "21" gives
                        // L128 with failover or L124 without. An unlisted code leaves the cell
                        // empty.
                        switch (data.status)
                        {
                            case "00":
                            case "10":
                            case "20":
                                statusText = this.GetLocalMsg("L122");
                                break;

                            case "01":
                                statusText = this.GetLocalMsg("L123");
                                break;

                            case "11":
                                statusText = this.GetLocalMsg("L126");
                                break;

                            case "12":
                                statusText = this.GetLocalMsg("L127");
                                break;

                            case "21":
                                if (this.ReadData.failover)
                                {
                                    statusText = this.GetLocalMsg("L128");
                                }
                                else
                                {
                                    statusText = this.GetLocalMsg("L124");
                                }
                                break;

                            case "22":
                                statusText = this.GetLocalMsg("L129");
                                break;

                            case "23":
                                statusText = this.GetLocalMsg("L130");
                                break;
                        }
                        if (this.ReadData.failover)
                        {
                            unitLabel = data.No;
                            // Unit 01 gets the L131 suffix and other secondary units get L132; the
                            // remaining units show just their number.
                            if (data.No == "01")
                            {
                                unitLabel = data.No + this.GetLocalMsg("L131");
                            }
                            else if (data.secondary)
                            {
                                unitLabel = data.No + this.GetLocalMsg("L132");
                            }
                            // A connection flag of "0" shows L122; any other value, including an
                            // unset one, shows L135.
                            if (data.primaryConnect == "0")
                            {
                                primaryText = this.GetLocalMsg("L122");
                            }
                            else
                            {
                                primaryText = this.GetLocalMsg("L135");
                            }
                            string secondaryText = this.GetLocalMsg("L122");
                            if (data.secondaryConnect != "0")
                            {
                                secondaryText = this.GetLocalMsg("L135");
                            }
                            builder.Append("<tr>\r\n<td>" + unitLabel + "</td><td>" + statusText + "</td><td>" + primaryText + "</td><td>" + secondaryText + "</td>\r\n</tr>\r\n");
                        }
                        else
                        {
                            builder.Append("<tr>\r\n<td>" + data.No + "</td><td>" + statusText + "</td>\r\n</tr>\r\n");
                        }
                    }
                }
                builder.Append("</table>\r\n");
                builder.Append("<br>\r\n");
            }
            // The VoIP table appears only when SaveReadVoIPDC got at least one usable reply.
            if (this.ReadData.isValidVoIPDCFirmware)
            {
                builder.Append(this.CreateHTMLVoIPInformation());
                builder.Append("\r\n<br>");
            }
            builder.Append("\r\n<table class='grid'>\r\n<tr>\r\n<th>" + this.GetLocalMsg("L020") + "</th><th>" + this.GetLocalMsg("L028") + "</th><th>" + this.GetLocalMsg("L021") + "</th><th>" + this.GetLocalMsg("L113") + "</th><th>" + this.GetLocalMsg("L112") + "</th>\r\n</tr>");
            // Shading alternates per unit, and the first unit is plain because the flag is flipped
            // before use.
            bool yellowRow = true;
            for (int n = 1; n <= 50; n++)
            {
                string unitKey = n.ToString("d2");
                if (this.UnitCol.ContainsKey(unitKey))
                {
                    UnitData data = this.UnitCol[unitKey];
                    yellowRow = !yellowRow;
                    string rowStart = yellowRow ? "\r\n<tr class='BCYellow'>\r\n" : "\r\n<tr>\r\n";
                    string ipCell = this.CreateHTMLIpAddStyle(data.MaintIPAdr);
                    string stbyIpCell = this.CreateHTMLIpAddStyle(data.MaintstbyIPAdr);
                    // Row spans cover every row of one unit. A single CPU has 10 rows:
                    // maintenance, VoIP and 8 RTP. A dual CPU has 11 before version K (two
                    // maintenance rows, one VoIP row, 8 RTP) and 12 from K on, when VoIP also gets
                    // two rows.
                    if (data.DualCPU.Length == 0)
                    {
                        string defgwCell = this.CreateHTMLDefgwStyle(data.No, data.Maintdefgw, false);
                        builder.Append(rowStart + "<td rowspan='10'>" + unitKey + "</td><td>" + this.GetLocalMsg("L051") + "</td>" + ipCell + "<td>" + data.MaintSubnetMask + "</td>" + defgwCell + "\r\n</tr>");
                    }
                    else
                    {
                        string defgwCell = this.CreateHTMLDefgwStyle(data.No, data.Maintdefgw, true);
                        int rowSpan = 0;
                        if (OPProperties.CompareVersion("K") >= 0)
                        {
                            rowSpan = 12;
                        }
                        else
                        {
                            rowSpan = 11;
                        }
                        if ("0".Equals(data.DualCPU))
                        {
                            // The subnet mask and gateway cells span both lines of the address
                            // pair; the second row carries only its label and address.
                            builder.Append(rowStart + "<td  rowspan='" + rowSpan + "'>" + unitKey + "</td><td>" + this.GetLocalMsg("L051") + "(" + this.GetLocalMsg("L085") + " " + this.GetLocalMsg("L087") + ")</td>" + ipCell + "<td rowspan='2'>" + data.MaintSubnetMask + "</td>" + defgwCell + "\r\n</tr>");
                            builder.Append(rowStart + "<td>" + this.GetLocalMsg("L051") + "(" + this.GetLocalMsg("L086") + " " + this.GetLocalMsg("L088") + ")</td>" + stbyIpCell + "\r\n</tr>");
                        }
                        else
                        {
                            builder.Append(rowStart + "<td  rowspan='" + rowSpan + "'>" + unitKey + "</td><td>" + this.GetLocalMsg("L051") + "(" + this.GetLocalMsg("L085") + " " + this.GetLocalMsg("L088") + ")</td>" + stbyIpCell + "<td rowspan='2'>" + data.MaintSubnetMask + "</td>" + defgwCell + "\r\n</tr>");
                            builder.Append(rowStart + "<td>" + this.GetLocalMsg("L051") + "(" + this.GetLocalMsg("L086") + " " + this.GetLocalMsg("L087") + ")</td>" + ipCell + "\r\n</tr>");
                        }
                    }
                    ipCell = this.CreateHTMLIpAddStyle(data.VoIPAdr);
                    // ReadUnitIPAdr asks for the standby VoIP address only from version K on, so
                    // before K a dual-CPU unit still gets a single VoIP row.
                    if ((data.DualCPU.Length == 0) || (OPProperties.CompareVersion("K") < 0))
                    {
                        string defgwCell = this.CreateHTMLDefgwStyle(data.No, data.VoIPdefgw, false);
                        builder.Append(rowStart + "<td>" + this.GetLocalMsg("L052") + "</td>" + ipCell + "<td>" + data.VoIPSubnetMask + "</td>" + defgwCell + "\r\n</tr>");
                    }
                    else
                    {
                        stbyIpCell = this.CreateHTMLIpAddStyle(data.VoIPStbyAdr);
                        string defgwCell = this.CreateHTMLDefgwStyle(data.No, data.VoIPdefgw, true);
                        if ("0".Equals(data.DualCPU))
                        {
                            builder.Append(rowStart + "<td>" + this.GetLocalMsg("L052") + "(" + this.GetLocalMsg("L085") + " " + this.GetLocalMsg("L087") + ")</td>" + ipCell + "<td rowspan='2'>" + data.VoIPSubnetMask + "</td>" + defgwCell + "\r\n</tr>");
                            builder.Append(rowStart + "<td>" + this.GetLocalMsg("L052") + "(" + this.GetLocalMsg("L086") + " " + this.GetLocalMsg("L088") + ")</td>" + stbyIpCell + "\r\n</tr>");
                        }
                        else
                        {
                            builder.Append(rowStart + "<td>" + this.GetLocalMsg("L052") + "(" + this.GetLocalMsg("L085") + " " + this.GetLocalMsg("L088") + ")</td>" + stbyIpCell + "<td rowspan='2'>" + data.VoIPSubnetMask + "</td>" + defgwCell + "\r\n</tr>");
                            builder.Append(rowStart + "<td>" + this.GetLocalMsg("L052") + "(" + this.GetLocalMsg("L086") + " " + this.GetLocalMsg("L087") + ")</td>" + ipCell + "\r\n</tr>");
                        }
                    }
                    // RTPIPAdr holds the 8 addresses that SaveUnitIPAdr took from FD 00 and 20 to
                    // 26. These rows leave the mask and gateway cells empty.
                    for (int rtpIndex = 0; rtpIndex < 8; rtpIndex++)
                    {
                        int rtpNo = rtpIndex + 1;
                        string rtpIpCell = this.CreateHTMLIpAddStyle(data.RTPIPAdr[rtpIndex]);
                        builder.Append(rowStart + "<td>" + this.GetLocalMsg("L053") + rtpNo.ToString() + "</td>" + rtpIpCell + "<td></td><td></td>\r\n</tr>");
                    }
                }
            }
            builder.Append("\r\n</table>");
            return builder.ToString();
        }

        /// <summary>
        /// Draws each unit as three stacked chassis, printed #3 first, each a grid of six slots
        /// with a link per fitted card. Each row pairs slot n with slot n+3; for chassis #3 the
        /// rows are 13|16, 14|17 and 15|18, with the slot numbers on the outer sides. Slots named
        /// by isdnSync1 or isdnSync2 get an extra note line. The UNITnn anchor before each unit is
        /// the target of the links in the summary.
        /// </summary>
        private string CreateHTMLUnitInformation()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("\r\n<table class='title' border=1>\r\n<tr>\r\n<td colspan=3>" + this.GetLocalMsg("L074") + "</td>\r\n</tr>\r\n</table>\r\n<br>");
            for (int i = 1; i <= 50; i++)
            {
                string key = i.ToString("d2");
                if (this.UnitCol.ContainsKey(key))
                {
                    UnitData data = this.UnitCol[key];
                    builder.Append("\r\n<a name='UNIT" + key + "' class='h1'>" + this.GetLocalMsg("L090") + " " + key + "</a>");
                    // chassisNo counts down 3, 2, 1 while j goes 1, 2, 3, matching the slot groups
                    // 13-18, 7-12 and 1-6.
                    int chassisNo = 3;
                    for (int j = 1; j <= 3; j++)
                    {
                        string[] slotOrder;
                        if (j == 1)
                        {
                            slotOrder = new string[] { "13", "16", "14", "17", "15", "18" };
                        }
                        else if (j == 2)
                        {
                            slotOrder = new string[] { "07", "10", "08", "11", "09", "12" };
                        }
                        else
                        {
                            slotOrder = new string[] { "01", "04", "02", "05", "03", "06" };
                        }
                        builder.Append("\r\n<table>\r\n<tr>\r\n<td valign=top>\r\n<table border=0>\r\n<tr>\r\n<td class=\"Chassis\">#" + chassisNo.ToString() + "</td>\r\n</tr>\r\n</table></td><td>\r\n<table border=1 cellspacing=0>\r\n<tr>\r\n<td>\r\n<table>");
                        chassisNo--;
                        string sync1Slot = "";
                        string sync2Slot = "";
                        string sync1Note = "";
                        string sync2Note = "";
                        // isdnSync values have three characters: a two-digit slot followed by a
                        // flag. Flag "2" picks L117 (L118 for the second value), and any other
                        // flag picks L115 (L116). Example: "052" marks slot 05 with L117. Any
                        // other length is ignored.
                        if (!string.IsNullOrEmpty(data.isdnSync1) && (data.isdnSync1.Length == 3))
                        {
                            sync1Slot = data.isdnSync1.Substring(0, 2);
                            if (data.isdnSync1.Substring(2) == "2")
                            {
                                sync1Note = this.GetLocalMsg("L117");
                            }
                            else
                            {
                                sync1Note = this.GetLocalMsg("L115");
                            }
                        }
                        if (!string.IsNullOrEmpty(data.isdnSync2) && (data.isdnSync2.Length == 3))
                        {
                            sync2Slot = data.isdnSync2.Substring(0, 2);
                            if (data.isdnSync2.Substring(2) == "2")
                            {
                                sync2Note = this.GetLocalMsg("L118");
                            }
                            else
                            {
                                sync2Note = this.GetLocalMsg("L116");
                            }
                        }
                        for (int k = 0; k < slotOrder.Length; k++)
                        {
                            // slotOrder holds 1-based slot numbers while the arrays are 0-based,
                            // so slot "13" reads index 12.
                            string cardType = data.CardType[int.Parse(slotOrder[k]) - 1];
                            string cssClass = data.CssClass[int.Parse(slotOrder[k]) - 1];
                            string slotCell = "";
                            if (cardType == "")
                            {
                                slotCell = "<br>";
                            }
                            else
                            {
                                slotCell = "\r\n<a class='Link' href='#" + data.No + slotOrder[k] + "'>" + cardType;
                                // If both sync values name the same slot, only the first note is
                                // shown.
                                if (sync1Slot == slotOrder[k])
                                {
                                    slotCell = slotCell + "<br>" + sync1Note;
                                }
                                else if (sync2Slot == slotOrder[k])
                                {
                                    slotCell = slotCell + "<br>" + sync2Note;
                                }
                                slotCell = slotCell + "</a>";
                            }
                            // Even k opens a row with the slot number on the left, and odd k
                            // closes it with the slot number on the right.
                            if ((k % 2) == 0)
                            {
                                builder.Append("\r\n<tr>\r\n<td>" + slotOrder[k] + "</td><td class='Slot " + cssClass + "'>" + slotCell + "\r\n</td>");
                            }
                            else
                            {
                                builder.Append("<td class='Slot " + cssClass + "'>" + slotCell + "</td><td>" + slotOrder[k] + "</td>\r\n<tr>\r\n");
                            }
                        }
                        builder.Append("\r\n</table></td>\r\n</tr>\r\n</table></td>\r\n</tr>\r\n</table>");
                    }
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// VoIP firmware table for valid units, showing kind, version, CPU-side version and status
        /// text. Dual-CPU units get two rows, ordered by DualCPU like the summary ("0" puts the Act
        /// values first, "1" the Stby values). The anchor at the top is the target of the VoIP
        /// warning links.
        /// </summary>
        private string CreateHTMLVoIPInformation()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("\r\n<a name='#VoIPInformation'></a>");
            builder.Append("\r\n<table class='grid'>\r\n<tr>\r\n<th rowspan=2>" + this.GetLocalMsg("L020") + "</th><th rowspan=2>" + this.GetLocalMsg("L094") + "</th><th colspan=3>" + this.GetLocalMsg("L024") + "</th>\r\n</tr>\r\n<tr>\r\n<th>" + this.GetLocalMsg("L106") + "</th><th>" + this.GetLocalMsg("L062") + "</th><th>" + this.GetLocalMsg("L063") + "</th>\r\n</tr>");
            for (int i = 1; i <= 50; i++)
            {
                string key = i.ToString("d2");
                if (this.UnitCol.ContainsKey(key))
                {
                    UnitData data = this.UnitCol[key];
                    if (data.Valid)
                    {
                        if (data.DualCPU.Length != 0)
                        {
                            string firstLabel;
                            string firstKind;
                            string secondLabel;
                            string firstVersion;
                            string secondKind;
                            string firstVersionCPU;
                            string secondVersion;
                            string firstStatus;
                            string secondVersionCPU;
                            string secondStatus;
                            string statusText;
                            if ("0".Equals(data.DualCPU))
                            {
                                firstLabel = i.ToString("d2") + "(" + this.GetLocalMsg("L085") + " " + this.GetLocalMsg("L087") + ")";
                                firstKind = data.ActVoIPDCKind;
                                firstVersion = data.ActVoIPDCVersion;
                                firstVersionCPU = data.ActVoIPDCVersionCPU;
                                firstStatus = data.ActVoIPDCUpdateStatus;
                                secondLabel = i.ToString("d2") + "(" + this.GetLocalMsg("L086") + " " + this.GetLocalMsg("L088") + ")";
                                secondKind = data.StbyVoIPDCKind;
                                secondVersion = data.StbyVoIPDCVersion;
                                secondVersionCPU = data.StbyVoIPDCVersionCPU;
                                secondStatus = data.StbyVoIPDCUpdateStatus;
                            }
                            else
                            {
                                firstLabel = i.ToString("d2") + "(" + this.GetLocalMsg("L085") + " " + this.GetLocalMsg("L088") + ")";
                                firstKind = data.StbyVoIPDCKind;
                                firstVersion = data.StbyVoIPDCVersion;
                                firstVersionCPU = data.StbyVoIPDCVersionCPU;
                                firstStatus = data.StbyVoIPDCUpdateStatus;
                                secondLabel = i.ToString("d2") + "(" + this.GetLocalMsg("L086") + " " + this.GetLocalMsg("L087") + ")";
                                secondKind = data.ActVoIPDCKind;
                                secondVersion = data.ActVoIPDCVersion;
                                secondVersionCPU = data.ActVoIPDCVersionCPU;
                                secondStatus = data.ActVoIPDCUpdateStatus;
                            }
                            builder.Append("\r\n<tr>\r\n");
                            builder.Append("<td>" + firstLabel + "</td>");
                            statusText = "";
                            // Status "00" gives L033, "01" gives L096 and "02" gives L097.
                            // "WAIT,BUSY NOW", which SaveReadVoIPDCE83 sets for a busy reply, and
                            // any unlisted code give an empty cell.
                            switch (firstStatus)
                            {
                                case "00":
                                    statusText = this.GetLocalMsg("L033");
                                    break;

                                case "01":
                                    statusText = this.GetLocalMsg("L096");
                                    break;

                                case "02":
                                    statusText = this.GetLocalMsg("L097");
                                    break;

                                case "WAIT,BUSY NOW":
                                    statusText = "";
                                    break;
                            }
                            builder.Append(string.Concat(new object[] { "<td>", firstKind, "</td><td>", firstVersion, "</td><td>", firstVersionCPU, "</td><td>", statusText, "</td>\r\n</tr>" }));
                            builder.Append("\r\n<tr>\r\n");
                            builder.Append("<td>" + secondLabel + "</td>");
                            statusText = "";
                            switch (secondStatus)
                            {
                                case "00":
                                    statusText = this.GetLocalMsg("L033");
                                    break;

                                case "01":
                                    statusText = this.GetLocalMsg("L096");
                                    break;

                                case "02":
                                    statusText = this.GetLocalMsg("L097");
                                    break;

                                case "WAIT,BUSY NOW":
                                    statusText = "";
                                    break;
                            }
                            builder.Append(string.Concat(new object[] { "<td>", secondKind, "</td><td>", secondVersion, "</td><td>", secondVersionCPU, "</td><td>", statusText, "</td>\r\n</tr>" }));
                        }
                        else
                        {
                            builder.Append("\r\n<tr>\r\n");
                            builder.Append("<td>" + i.ToString("d2") + "</td>");
                            string statusText = "";
                            switch (data.ActVoIPDCUpdateStatus)
                            {
                                case "00":
                                    statusText = this.GetLocalMsg("L033");
                                    break;

                                case "01":
                                    statusText = this.GetLocalMsg("L096");
                                    break;

                                case "02":
                                    statusText = this.GetLocalMsg("L097");
                                    break;

                                case "WAIT,BUSY NOW":
                                    statusText = "";
                                    break;
                            }
                            builder.Append(string.Concat(new object[] { "<td>", data.ActVoIPDCKind, "</td><td>", data.ActVoIPDCVersion, "</td><td>", data.ActVoIPDCVersionCPU, "</td><td>", statusText, "</td>\r\n</tr>" }));
                        }
                    }
                }
            }
            builder.Append("\r\n</table>");
            return builder.ToString();
        }

        /// <summary>
        /// Opens a file with the program associated with its type through Process.Start. A missing
        /// file is skipped without a message, and a failure to start shows MSG000.
        /// </summary>
        private void DisplayHTML(string FileName)
        {
            if (!File.Exists(FileName))
            {
                return;
            }
            try
            {
                Process.Start(FileName);
            }
            catch
            {
                MessageBox.Show(this, this.GetLocalMsg("MSG000"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Shows which parts will be read as a " + " joined label; with all four flags set it reads
        /// "L000 + L001 + L002 + L136" in the resource texts. LenIP alone avoids the leading
        /// separator because of the length check.
        /// </summary>
        private void DisplayReadContent()
        {
            string str = "";
            if (this.SystemFlag)
            {
                str = str + this.GetLocalMsg("L000");
            }
            if (this.CardFlag)
            {
                str = str + " + " + this.GetLocalMsg("L001");
            }
            if (this.LenFlag)
            {
                str = str + " + " + this.GetLocalMsg("L002");
            }
            if (this.LenIPFlag)
            {
                if (str.Length == 0)
                {
                    str = str + this.GetLocalMsg("L136");
                }
                else
                {
                    str = str + " + " + this.GetLocalMsg("L136");
                }
            }
            this.txtReadData.Text = str;
        }

        /// <summary>
        /// Handles the FA01 and FA02 follow-up queries that IPtermial sends for mobile-terminal IP
        /// ports. An FA01 reply sets the station type through ConvTerminaltype. Any other reply
        /// that contains a colon is split into address and connection; the address is reformatted
        /// by StringCheck.ChangeIpAdress and registered in ColliIP. On success the chain moves to
        /// IP trunks, using the used-port bitmap from version H on.
        /// </summary>
        private void DtermIPadd(CArgs Ca)
        {
            bool flag = false;
            string localMsg = "";
            LISTREQUEST request = (LISTREQUEST)Ca.Out[0];
            // The reply belongs to a request that is no longer the newest, so it is ignored
            // without ending the read.
            if (this.RequestID != request.RequestID)
            {
                return;
            }
            // A reply that arrives after the form was disposed is dropped without touching any
            // controls.
            if (!this.IsDisposed)
            {
                switch (request.ErrCode)
                {
                    // ErrCode 0x1000 is the only value every handler here treats as usable. 0x1002
                    // shows M009 and any other value shows E002, and both end the read through
                    // EndReadData.
                    case 0x1000:
                        for (int num = 0; num < request.Count; num++)
                        {
                            switch (request.MSGCode(num))
                            {
                                // MSGCode -1 marks an entry with data; 1 and 0x83 are skipped
                                // without error, and any other code shows E002 and stops parsing
                                // at that entry.
                                case -1:
                                {
                                    string fD = request.FD(num);
                                    string sD = request.SD(num);
                                    if (!"FA01".Equals(request.CMD(num)))
                                    {
                                        if (sD.IndexOf(':') > -1)
                                        {
                                            // Only the first two parts of the split are used, so
                                            // anything after a second colon is ignored.
                                            string[] strArray = sD.Split(new char[] { ':' });
                                            StnData stnData = this.ipStnCol.GetCM10DataFormData(fD, StringCheck.DataKind.MobileTerminal);
                                            if (stnData != null)
                                            {
                                                stnData.IpAddress = StringCheck.ChangeIpAdress(strArray[0], true);
                                                stnData.Connect = strArray[1];
                                                this.ColliIP.SetCollisionAdr(stnData.IpAddress);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        StnData stnData = this.ipStnCol.GetCM10DataFormData(fD, StringCheck.DataKind.MobileTerminal);
                                        if (stnData != null)
                                        {
                                            stnData.StnType = this.ConvTerminaltype(sD);
                                        }
                                    }
                                    break;
                                }
                                case 1:
                                case 0x83:
                                    break;

                                default:
                                    localMsg = Message.GetMessage("E002");
                                    MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    flag = true;
                                    break;
                            }
                            if (flag)
                            {
                                break;
                            }
                        }
                        break;

                    case 0x1002:
                        localMsg = Message.GetMessage("M009");
                        MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        flag = true;
                        break;

                    default:
                        localMsg = Message.GetMessage("E002");
                        MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        flag = true;
                        break;
                }
                if (!flag)
                {
                    if (OPProperties.CompareVersion("H") >= 0)
                    {
                        this.ReadUsedIPTrunkPortList();
                    }
                    else
                    {
                        this.ReadIPtrunk();
                    }
                }
                else
                {
                    this.EndReadData();
                }
            }
        }

        /// <summary>
        /// Re-enables the buttons and drops the per-read collections so that stale data cannot leak
        /// into the next read. ReadData_H and _setBothDefgw stay until btnRead_Click resets them,
        /// and ColliIP is cleared before it is released. It runs last on both success and error
        /// paths, after CreateHtml when a report is written.
        /// </summary>
        private void EndReadData()
        {
            this.ScreenEnable(true);
            this.ReadData = null;
            this.UnitCol = null;
            this.LenCol = null;
            this.ColliIP.Clear();
            this.ColliIP = null;
            this.multiStnCol = null;
            this.ipStnCol = null;
            this.ipTrunkCol = null;
            this.sipCol = null;
            this.wirelessStnCol = null;
        }

        /// <summary>
        /// Looks up the resource "TT" plus the code; for example, code "12" reads TT12. A missing
        /// resource gives the code followed by " :", and a lookup exception gives an empty string.
        /// </summary>
        private string ConvTerminaltype(string ix)
        {
            string str;
            try
            {
                str = Properties.Resources.ResourceManager.GetString("TT" + ix);
                if (str == null)
                {
                    str = ix + " :";
                }
                return str;
            }
            catch
            {
                str = "";
            }
            return str;
        }

        /// <summary>
        /// Text from this plug-in's own resources. ResourceManager.GetString returns null for a
        /// missing key, which string concatenation treats as empty.
        /// </summary>
        private string GetLocalMsg(string Key)
        {
            return Properties.Resources.ResourceManager.GetString(Key);
        }

        /// <summary>
        /// Public read access to the four read flags; SetReadFlag further down is the matching
        /// setter.
        /// </summary>
        public void GetReadFlag(out bool System, out bool Card, out bool Len, out bool LenIP)
        {
            System = this.SystemFlag;
            Card = this.CardFlag;
            Len = this.LenFlag;
            LenIP = this.LenIPFlag;
        }

        /// <summary>
        /// Card name for one slot, or "-" when the card type is empty, so report cells are never
        /// left blank.
        /// </summary>
        private void GetSlotData(UnitData Unit, int Index, out string CardName)
        {
            CardName = "-";
            if (Unit.CardType[Index].Length > 0)
            {
                CardName = Unit.CardType[Index];
            }
        }

        /// <summary>
        /// Card name, state and detail for one slot; each empty value becomes "-". Callers compare
        /// against "-" to decide on links and firmware results.
        /// </summary>
        private void GetSlotData(UnitData Unit, int Index, out string CardName, out string SetST, out string Detail)
        {
            CardName = "-";
            if (Unit.CardType[Index].Length > 0)
            {
                CardName = Unit.CardType[Index];
            }
            SetST = "-";
            if (Unit.ST[Index].Length > 0)
            {
                SetST = Unit.ST[Index];
            }
            Detail = "-";
            if (Unit.Detail[Index].Length > 0)
            {
                Detail = Unit.Detail[Index];
            }
        }

        /// <summary>
        /// Get-or-create: an unknown unit+slot key is added to LenCol with a new LenData and
        /// returned.
        /// </summary>
        private LenData GetLenData(string Len)
        {
            if (this.LenCol.ContainsKey(Len))
            {
                return this.LenCol[Len];
            }
            LenData data = new LenData();
            this.LenCol.Add(Len, data);
            return data;
        }

        /// <summary>
        /// Get-or-create: an unknown number is added to UnitCol with No set to it. Calling it
        /// therefore makes the unit appear in every later loop over UnitCol, which is how
        /// SaveUnitStatus and SaveValidUnit register units.
        /// </summary>
        private UnitData GetUnitData(string UnitNo)
        {
            if (this.UnitCol.ContainsKey(UnitNo))
            {
                return this.UnitCol[UnitNo];
            }
            UnitData data = new UnitData();
            data.No = UnitNo;
            this.UnitCol.Add(UnitNo, data);
            return data;
        }

        /// <summary>
        /// Requests E80 for every slot that SaveCardInfo gave a command code, with FD set to unit
        /// plus slot, for example "0304". It uses PostMessage with its own callback instead of
        /// SendRequest, so RequestID is set here directly.
        /// </summary>
        private void GetFirmVersionOnCPU()
        {
            LISTREQUEST p = new LISTREQUEST();
            this.RequestID = p.RequestID;
            CArgs args = new CArgs();
            for (int i = 1; i <= 50; i++)
            {
                for (int j = 1; j <= 0x12; j++)
                {
                    if (this.UnitCol.ContainsKey(i.ToString("D2")))
                    {
                        string unitNo = this.UnitCol[i.ToString("D2")].No;
                        if (this.UnitCol[unitNo].CMDData[j - 1].Length > 0)
                        {
                            string slotNo = j.ToString("D2");
                            p.AddtoList("E80", unitNo + slotNo);
                        }
                    }
                }
            }
            args.SetInArguments(new object[] { PAM.LISTREQUEST, p });
            this.PostMessage(0x1000005, args, new CallBack(this.GetFirmVersionOnCPUCallBack));
        }

        /// <summary>
        /// Host-side callback. It marshals to the UI thread with Invoke before parsing, because the
        /// parser shows message boxes and touches controls, and it discards any exception. The
        /// other *CallBack wrappers below follow the same pattern for their own parsers.
        /// </summary>
        public void GetFirmVersionOnCPUCallBack(CArgs Ca)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new CallBackDelegate(this.SaveFirmVersionOnCPU), new object[] { Ca });
                }
                else
                {
                    this.SaveFirmVersionOnCPU(Ca);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs InitializeComponent on the UI thread, through Invoke when needed, and discards any
        /// exception.
        /// </summary>
        private void InitComponent()
        {
            if (this.InvokeRequired)
            {
                try
                {
                    MethodInvoker method = () => this.InitializeComponent();
                    this.Invoke(method);
                }
                catch
                {
                }
            }
            else
            {
                try
                {
                    this.InitializeComponent();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Stores the host interface used for every later message and reports whether construction
        /// succeeded.
        /// </summary>
        private bool InitializeMATPlugin(IMATBase Base)
        {
            this.ObjMATBase = Base;
            return this.InitializeStatus;
        }

        /// <summary>
        /// Reply to the 1001 port queries. Each entry with data is added to ipStnCol, with the
        /// station data in sD and the port in fD. Mobile-terminal entries also queue FA01 and FA02
        /// queries for that data with every "F" removed. If anything was queued, it is sent next
        /// and DtermIPadd continues; otherwise the chain moves to IP trunks.
        /// </summary>
        private void IPtermial(CArgs Ca)
        {
            bool flag = false;
            string localMsg = "";
            LISTREQUEST request = (LISTREQUEST)Ca.Out[0];
            if (this.RequestID != request.RequestID)
            {
                return;
            }
            if (!this.IsDisposed)
            {
                // The new request's RequestID is recorded before parsing. The reply being handled
                // has already passed the check, and SendRequest records the same ID again when the
                // new request is sent.
                LISTREQUEST request2 = new LISTREQUEST();
                this.RequestID = request2.RequestID;
                switch (request.ErrCode)
                {
                    case 0x1000:
                        for (int num = 0; num < request.Count; num++)
                        {
                            switch (request.MSGCode(num))
                            {
                                case -1:
                                {
                                    string fD = request.FD(num);
                                    string sD = request.SD(num);
                                    this.ipStnCol.Add(sD, fD);
                                    if (StringCheck.GetLenDataKind(sD) == StringCheck.DataKind.MobileTerminal)
                                    {
                                        request2.AddtoList("FA01", sD.Replace("F", ""));
                                        request2.AddtoList("FA02", sD.Replace("F", ""));
                                    }
                                    break;
                                }
                                case 1:
                                    break;

                                default:
                                    localMsg = Message.GetMessage("E002");
                                    MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    flag = true;
                                    break;
                            }
                            if (flag)
                            {
                                break;
                            }
                        }
                        break;

                    case 0x1002:
                        localMsg = Message.GetMessage("M009");
                        MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        flag = true;
                        break;

                    default:
                        localMsg = Message.GetMessage("E002");
                        MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        flag = true;
                        break;
                }
                if (!flag)
                {
                    if (request2.Count != 0)
                    {
                        this.SendRequest(request2, new CallBackDelegate(this.DtermIPadd));
                    }
                    else if (OPProperties.CompareVersion("H") >= 0)
                    {
                        this.ReadUsedIPTrunkPortList();
                    }
                    else
                    {
                        this.ReadIPtrunk();
                    }
                }
                else
                {
                    this.EndReadData();
                }
            }
        }

        /// <summary>
        /// Reply to the 1002 port queries. Each entry with data is added to ipTrunkCol, with data
        /// sD and port fD. The chain then reads SIP trunks, through the used-port bitmap from
        /// version H on.
        /// </summary>
        private void IPTrunk(CArgs Ca)
        {
            bool flag = false;
            string localMsg = "";
            LISTREQUEST request = (LISTREQUEST)Ca.Out[0];
            if (this.RequestID != request.RequestID)
            {
                return;
            }
            if (!this.IsDisposed)
            {
                switch (request.ErrCode)
                {
                    case 0x1000:
                        for (int num = 0; num < request.Count; num++)
                        {
                            switch (request.MSGCode(num))
                            {
                                case -1:
                                {
                                    string fD = request.FD(num);
                                    string sD = request.SD(num);
                                    this.ipTrunkCol.Add(sD, fD);
                                    break;
                                }
                                case 1:
                                    break;

                                default:
                                    localMsg = Message.GetMessage("E002");
                                    MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    flag = true;
                                    break;
                            }
                            if (flag)
                            {
                                break;
                            }
                        }
                        break;

                    case 0x1002:
                        localMsg = Message.GetMessage("M009");
                        MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        flag = true;
                        break;

                    default:
                        localMsg = Message.GetMessage("E002");
                        MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        flag = true;
                        break;
                }
                if (!flag)
                {
                    if (OPProperties.CompareVersion("H") >= 0)
                    {
                        this.ReadUsedSIPTrunkPortList();
                    }
                    else
                    {
                        this.ReadSIPtrunk();
                    }
                }
                else
                {
                    this.EndReadData();
                }
            }
        }

        /// <summary>
        /// Single EA1 query with FD "00"; SaveAlarm turns the reply into the alarm text of the
        /// summary.
        /// </summary>
        private void ReadAlarm()
        {
            LISTREQUEST p = new LISTREQUEST();
            this.RequestID = p.RequestID;
            p.AddtoList("EA1", "00");
            CArgs args = new CArgs();
            args.SetInArguments(new object[] { PAM.LISTREQUEST, p });
            this.PostMessage(0x1000005, args, new CallBack(this.ReadAlarmCallBack));
        }

        public void ReadAlarmCallBack(CArgs Ca)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new CallBackDelegate(this.SaveAlarm), new object[] { Ca });
                }
                else
                {
                    this.SaveAlarm(Ca);
                }
            }
            catch
            {
            }
        }

        private void ReadCardInfo()
        {
            LISTREQUEST request = new LISTREQUEST();
            for (int i = 1; i <= 50; i++)
            {
                string key = i.ToString("d2");
                if (this.UnitCol.ContainsKey(key))
                {
                    request.AddtoList("@SLOT", key);
                }
            }
            this.SendRequest(request, new CallBackDelegate(this.SaveCardInfo));
        }

        private void ReadClockSynchronize()
        {
            LISTREQUEST request = new LISTREQUEST();
            for (int i = 1; i <= 50; i++)
            {
                string key = i.ToString("d2");
                if (this.UnitCol.ContainsKey(key))
                {
                    request.AddtoList("@CLKC", key);
                }
            }
            this.SendRequest(request, new CallBackDelegate(this.SaveClockSynchronize));
        }

        /// <summary>
        /// FB00 with the unit number plus "17" for every known unit; SaveDualCPU stores the reply
        /// as DualCPU.
        /// </summary>
        private void ReadDualCPU()
        {
            LISTREQUEST p = new LISTREQUEST();
            this.RequestID = p.RequestID;
            foreach (UnitData data in this.UnitCol.Values)
            {
                p.AddtoList("FB00", data.No + "17");
            }
            this.SendRequest(p, new CallBackDelegate(this.SaveDualCPU));
        }

        /// <summary>
        /// Pre-H fallback that queries every IP terminal port from 0000 to 1535 (0x5ff).
        /// </summary>
        private void ReadIPtermial()
        {
            List<string> portList = new List<string>();
            for (int i = 0; i <= 0x5ff; i++)
            {
                portList.Add(i.ToString("d4"));
            }
            this.ReadIPtermial(portList);
        }

        /// <summary>
        /// One 1001 query per port in the list; IPtermial handles the reply.
        /// </summary>
        private void ReadIPtermial(List<string> portList)
        {
            LISTREQUEST p = new LISTREQUEST();
            foreach (string str in portList)
            {
                p.AddtoList("1001", str);
            }
            this.SendRequest(p, new CallBackDelegate(this.IPtermial));
        }

        /// <summary>
        /// Pre-H fallback that queries every IP trunk port from 000 to 511 (0x1ff).
        /// </summary>
        private void ReadIPtrunk()
        {
            List<string> portList = new List<string>();
            for (int i = 0; i <= 0x1ff; i++)
            {
                portList.Add(i.ToString("d3"));
            }
            this.ReadIPtrunk(portList);
        }

        private void ReadIPtrunk(List<string> portList)
        {
            LISTREQUEST p = new LISTREQUEST();
            foreach (string str in portList)
            {
                p.AddtoList("1002", str);
            }
            this.SendRequest(p, new CallBackDelegate(this.IPTrunk));
        }

        /// <summary>
        /// Requests circuit data for every circuit 1 to CktNo of each slot that has a command code
        /// or a card type. FD is unit, slot and circuit as two digits each; for example, unit 3
        /// slot 4 circuit 12 gives "030412".
        /// </summary>
        private void ReadLenData()
        {
            LISTREQUEST p = new LISTREQUEST();
            this.RequestID = p.RequestID;
            for (int i = 1; i <= 50; i++)
            {
                if (this.UnitCol.ContainsKey(i.ToString("d2")))
                {
                    UnitData data = this.UnitCol[i.ToString("d2")];
                    for (int j = 1; j <= 0x12; j++)
                    {
                        // The non-short-circuit | evaluates both lengths; a slot qualifies when
                        // either value is non-empty.
                        if ((data.CMDData[j - 1].Length > 0) | (data.CardType[j - 1].Length > 0))
                        {
                            for (int k = 1; k <= data.CktNo[j - 1]; k++)
                            {
                                p.AddtoList("1000", i.ToString("d2") + j.ToString("d2") + k.ToString("d2"));
                            }
                        }
                    }
                }
            }
            CArgs args = new CArgs();
            args.SetInArguments(new object[] { PAM.LISTREQUEST, p });
            this.PostMessage(0x1000005, args, new CallBack(this.ReadLenDataCallBack));
        }

        public void ReadLenDataCallBack(CArgs Ca)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new CallBackDelegate(this.SaveLenData), new object[] { Ca });
                }
                else
                {
                    this.SaveLenData(Ca);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Asks for LLIC and LKEY, then F88 option values. The list of options depends on the
        /// market, which is compared case-insensitively through ToUpper. Dual-CPU connections also
        /// ask F8B with FD "200", which SaveLisence stores as the CPU1 hardware code.
        /// </summary>
        private void ReadLisence()
        {
            LISTREQUEST request = new LISTREQUEST();
            this.RequestID = request.RequestID;
            request.AddtoList("LLIC", "");
            request.AddtoList("LKEY", "");
            if ("JA".Equals(Message.GetMessage("MARKET").ToUpper()))
            {
                request.AddtoList("F88", "001");
                request.AddtoList("F88", "002");
                request.AddtoList("F88", "010");
                request.AddtoList("F88", "011");
                request.AddtoList("F88", "012");
                request.AddtoList("F88", "016");
                request.AddtoList("F88", "017");
                request.AddtoList("F88", "018");
                request.AddtoList("F88", "020");
                request.AddtoList("F88", "022");
                request.AddtoList("F88", "024");
                request.AddtoList("F88", "025");
                request.AddtoList("F88", "043");
                request.AddtoList("F88", "044");
                request.AddtoList("F88", "046");
                request.AddtoList("F88", "047");
            }
            else
            {
                request.AddtoList("F88", "001");
                request.AddtoList("F88", "002");
                request.AddtoList("F88", "010");
                request.AddtoList("F88", "011");
                request.AddtoList("F88", "012");
                request.AddtoList("F88", "016");
                request.AddtoList("F88", "017");
                request.AddtoList("F88", "018");
                request.AddtoList("F88", "019");
                request.AddtoList("F88", "020");
                request.AddtoList("F88", "023");
                request.AddtoList("F88", "024");
                request.AddtoList("F88", "025");
                request.AddtoList("F88", "043");
                request.AddtoList("F88", "044");
                request.AddtoList("F88", "045");
                request.AddtoList("F88", "046");
                request.AddtoList("F88", "047");
                request.AddtoList("F88", "048");
                request.AddtoList("F88", "049");
                request.AddtoList("F88", "060");
            }
            if (OPProperties.ConnectDualCPU.Length != 0)
            {
                request.AddtoList("F8B", "200");
            }
            CArgs args = new CArgs();
            args.SetInArguments(new object[] { PAM.LISTREQUEST, request });
            this.PostMessage(0x1000005, args, new CallBack(this.ReadLisenceCallBack));
        }

        public void ReadLisenceCallBack(CArgs Ca)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new CallBackDelegate(this.SaveLisence), new object[] { Ca });
                }
                else
                {
                    this.SaveLisence(Ca);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Pre-H fallback for SIP trunk ports 0 to 127 (0x7f); each FD is "01" plus three digits,
        /// for example "01005".
        /// </summary>
        private void ReadSIPtrunk()
        {
            List<string> portList = new List<string>();
            for (int i = 0; i <= 0x7f; i++)
            {
                portList.Add("01" + i.ToString("d3"));
            }
            this.ReadSIPtrunk(portList);
        }

        private void ReadSIPtrunk(List<string> portList)
        {
            LISTREQUEST p = new LISTREQUEST();
            foreach (string str in portList)
            {
                p.AddtoList("1003", str);
            }
            this.SendRequest(p, new CallBackDelegate(this.SIPTrunk));
        }

        /// <summary>
        /// FA01 for each multiStnCol entry with every "F" removed from its data; SaveStationType
        /// matches the replies back by that data.
        /// </summary>
        private void ReadStationType()
        {
            LISTREQUEST request = new LISTREQUEST();
            foreach (StnData data in this.multiStnCol)
            {
                request.AddtoList("FA01", data.Data.Replace("F", ""));
            }
            this.SendRequest(request, new CallBackDelegate(this.SaveStationType));
        }

        /// <summary>
        /// Default gateway queries: FD "02" on 0B0 plus the unit number and on 0B1 plus the unit
        /// number, for every known unit.
        /// </summary>
        private void ReadUnitDefgw()
        {
            LISTREQUEST p = new LISTREQUEST();
            this.RequestID = p.RequestID;
            foreach (string str in this.UnitCol.Keys)
            {
                p.AddtoList("0B0" + str, "02");
                p.AddtoList("0B1" + str, "02");
            }
            CArgs args = new CArgs();
            args.SetInArguments(new object[] { PAM.LISTREQUEST, p });
            this.PostMessage(0x1000005, args, new CallBack(this.ReadUnitDefgwCallBack));
        }

        public void ReadUnitDefgwCallBack(CArgs Ca)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new CallBackDelegate(this.SaveUnitDefgw), new object[] { Ca });
                }
                else
                {
                    this.SaveUnitDefgw(Ca);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Address queries per unit. FD "00" on 0B0, 0B1 and 0B2 plus the unit number, then FD 20
        /// to 26 on 0B2 for the remaining RTP addresses. Dual-CPU units also get FD "140" on 0B0,
        /// and on 0B1 from version K on, for their standby addresses.
        /// </summary>
        private void ReadUnitIPAdr()
        {
            LISTREQUEST p = new LISTREQUEST();
            this.RequestID = p.RequestID;
            for (int i = 1; i <= 50; i++)
            {
                if (this.UnitCol.ContainsKey(i.ToString("d2")))
                {
                    UnitData data = this.GetUnitData(i.ToString("d2"));
                    p.AddtoList("0B0" + data.No, "00");
                    p.AddtoList("0B1" + data.No, "00");
                    p.AddtoList("0B2" + data.No, "00");
                    p.AddtoList("0B2" + data.No, "20");
                    p.AddtoList("0B2" + data.No, "21");
                    p.AddtoList("0B2" + data.No, "22");
                    p.AddtoList("0B2" + data.No, "23");
                    p.AddtoList("0B2" + data.No, "24");
                    p.AddtoList("0B2" + data.No, "25");
                    p.AddtoList("0B2" + data.No, "26");
                    if (data.DualCPU.Length != 0)
                    {
                        p.AddtoList("0B0" + data.No, "140");
                        if (OPProperties.CompareVersion("K") >= 0)
                        {
                            p.AddtoList("0B1" + data.No, "140");
                        }
                    }
                }
            }
            CArgs args = new CArgs();
            args.SetInArguments(new object[] { PAM.LISTREQUEST, p });
            this.PostMessage(0x1000005, args, new CallBack(this.ReadUnitIPAdrCallBack));
        }

        public void ReadUnitIPAdrCallBack(CArgs Ca)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new CallBackDelegate(this.SaveUnitIPAdr), new object[] { Ca });
                }
                else
                {
                    this.SaveUnitIPAdr(Ca);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// One FB20 query with FD "0110"; SaveUnitStatus expects 4 characters per unit for all 50
        /// units in the reply.
        /// </summary>
        private void ReadUnitStatus()
        {
            LISTREQUEST request = new LISTREQUEST();
            request.AddtoList("FB20", "0110");
            this.SendRequest(request, new CallBackDelegate(this.SaveUnitStatus));
        }

        /// <summary>
        /// Subnet mask queries with FD "01" on 0B0 and 0B1 for every known unit.
        /// </summary>
        private void ReadUnitSubnetMask()
        {
            LISTREQUEST p = new LISTREQUEST();
            this.RequestID = p.RequestID;
            foreach (string str in this.UnitCol.Keys)
            {
                p.AddtoList("0B0" + str, "01");
                p.AddtoList("0B1" + str, "01");
            }
            this.SendRequest(p, new CallBackDelegate(this.SaveUnitSubnetMask));
        }

        /// <summary>
        /// Two FD03 bitmaps: "0100" covers IP terminal ports from 0 and "0101" covers ports from
        /// 1024 (0x400).
        /// </summary>
        private void ReadUsedIPTerminalPortList()
        {
            LISTREQUEST request = new LISTREQUEST();
            request.AddtoList("FD03", "0100");
            request.AddtoList("FD03", "0101");
            this.SendRequest(request, new CallBackDelegate(this.SaveUsedIPTerminalPortList));
        }

        /// <summary>
        /// One FD03 bitmap of used IP trunk ports.
        /// </summary>
        private void ReadUsedIPTrunkPortList()
        {
            LISTREQUEST request = new LISTREQUEST();
            request.AddtoList("FD03", "02");
            this.SendRequest(request, new CallBackDelegate(this.SaveUsedIPTrunkPortList));
        }

        /// <summary>
        /// One FD03 bitmap of used SIP trunk ports.
        /// </summary>
        private void ReadUsedSIPTrunkPortList()
        {
            LISTREQUEST request = new LISTREQUEST();
            request.AddtoList("FD03", "0301");
            this.SendRequest(request, new CallBackDelegate(this.SaveUsedSIPTrunkPortList));
        }

        /// <summary>
        /// One FD03 bitmap of used wireless ports.
        /// </summary>
        private void ReadUsedWirelessPortList()
        {
            LISTREQUEST request = new LISTREQUEST();
            request.AddtoList("FD03", "04");
            this.SendRequest(request, new CallBackDelegate(this.SaveUsedWirelessPortList));
        }

        /// <summary>
        /// Probes all 50 unit numbers with 0B1 FD "00"; SaveValidUnit registers the ones that
        /// answer with data.
        /// </summary>
        private void ReadValidUnit()
        {
            LISTREQUEST p = new LISTREQUEST();
            for (int i = 1; i <= 50; i++)
            {
                p.AddtoList("0B1" + i.ToString("d2"), "00");
            }
            this.SendRequest(p, new CallBackDelegate(this.SaveValidUnit));
        }

        /// <summary>
        /// Version queries FB00 with the unit number plus "02" to "05" for each known unit, and
        /// FB10 with the same FDs for dual-CPU units; SaveVersion joins the four parts into one
        /// version string.
        /// </summary>
        private void ReadVersion()
        {
            LISTREQUEST p = new LISTREQUEST();
            this.RequestID = p.RequestID;
            for (int i = 1; i <= 50; i++)
            {
                if (this.UnitCol.ContainsKey(i.ToString("d2")))
                {
                    UnitData data = this.GetUnitData(i.ToString("d2"));
                    p.AddtoList("FB00", i.ToString("d2") + "02");
                    p.AddtoList("FB00", i.ToString("d2") + "03");
                    p.AddtoList("FB00", i.ToString("d2") + "04");
                    p.AddtoList("FB00", i.ToString("d2") + "05");
                    if (data.DualCPU.Length != 0)
                    {
                        p.AddtoList("FB10", i.ToString("d2") + "02");
                        p.AddtoList("FB10", i.ToString("d2") + "03");
                        p.AddtoList("FB10", i.ToString("d2") + "04");
                        p.AddtoList("FB10", i.ToString("d2") + "05");
                    }
                }
            }
            CArgs args = new CArgs();
            args.SetInArguments(new object[] { PAM.LISTREQUEST, p });
            this.PostMessage(0x1000005, args, new CallBack(this.ReadVersionCallBack));
        }

        public void ReadVersionCallBack(CArgs Ca)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new CallBackDelegate(this.SaveVersion), new object[] { Ca });
                }
                else
                {
                    this.SaveVersion(Ca);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// VoIP firmware kind query "0003" on FC plus the unit number, and "0103" as well for
        /// dual-CPU units.
        /// </summary>
        private void ReadVoIPDC()
        {
            LISTREQUEST p = new LISTREQUEST();
            this.RequestID = p.RequestID;
            foreach (UnitData data in this.UnitCol.Values)
            {
                p.AddtoList("FC" + data.No, "0003");
                if (data.DualCPU.Length != 0)
                {
                    p.AddtoList("FC" + data.No, "0103");
                }
            }
            CArgs args = new CArgs();
            args.SetInArguments(new object[] { PAM.LISTREQUEST, p });
            this.PostMessage(0x1000005, args, new CallBack(this.ReadVoIPDCCallBack));
        }

        private void ReadVoIPDCCallBack(CArgs Ca)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new CallBackDelegate(this.SaveReadVoIPDC), new object[] { Ca });
                }
                else
                {
                    this.SaveReadVoIPDC(Ca);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Detail queries only for units whose VoIP kind set ActE83 or StbyE83. Prefix "10" is used
        /// for the Act side and "11" for the Stby side on E83, with FC fields 1003, 1004, 1023 and
        /// 1024 (or 1103 and so on) for the two version pairs. An empty list is still posted.
        /// </summary>
        private void ReadVoIPDCE83()
        {
            LISTREQUEST p = new LISTREQUEST();
            this.RequestID = p.RequestID;
            foreach (UnitData data in this.UnitCol.Values)
            {
                if (data.ActE83 == 1)
                {
                    p.AddtoList("E83", "10" + data.No);
                    p.AddtoList("FC" + data.No, "1003");
                    p.AddtoList("FC" + data.No, "1004");
                    p.AddtoList("FC" + data.No, "1023");
                    p.AddtoList("FC" + data.No, "1024");
                }
                if ((data.DualCPU.Length != 0) && (data.StbyE83 == 1))
                {
                    p.AddtoList("E83", "11" + data.No);
                    p.AddtoList("FC" + data.No, "1103");
                    p.AddtoList("FC" + data.No, "1104");
                    p.AddtoList("FC" + data.No, "1123");
                    p.AddtoList("FC" + data.No, "1124");
                }
            }
            CArgs args = new CArgs();
            args.SetInArguments(new object[] { PAM.LISTREQUEST, p });
            this.PostMessage(0x1000005, args, new CallBack(this.ReadVoIPDCE83CallBack));
        }

        private void ReadVoIPDCE83CallBack(CArgs Ca)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new CallBackDelegate(this.SaveReadVoIPDCE83), new object[] { Ca });
                }
                else
                {
                    this.SaveReadVoIPDCE83(Ca);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Pre-H fallback that queries wireless ports 0 to 511 (0x1ff) whatever the version; the
        /// report itself can list up to port 1023 for J or later.
        /// </summary>
        private void ReadWireless()
        {
            List<string> portList = new List<string>();
            for (int i = 0; i <= 0x1ff; i++)
            {
                portList.Add(i.ToString("d3"));
            }
            this.ReadWireless(portList);
        }

        private void ReadWireless(List<string> portList)
        {
            LISTREQUEST p = new LISTREQUEST();
            foreach (string str in portList)
            {
                p.AddtoList("1004", str);
            }
            this.SendRequest(p, new CallBackDelegate(this.Wireless));
        }

        /// <summary>
        /// Only the first reply entry is read. When its MSGCode is -1 and SD has two characters, a
        /// first character "0" gives L032 and anything else L031; in every other case Alerm stays
        /// unset. The chain continues with the license read.
        /// </summary>
        private void SaveAlarm(CArgs Ca)
        {
            bool flag = false;
            string localMsg = "";
            LISTREQUEST request = (LISTREQUEST)Ca.Out[0];
            if (this.RequestID != request.RequestID)
            {
                return;
            }
            if (!this.IsDisposed)
            {
                switch (request.ErrCode)
                {
                    case 0x1000:
                    {
                        int num = request.MSGCode(0);
                        if ((num == -1) && (request.SD(0).Length == 2))
                        {
                            string str = request.SD(0).Substring(0, 1);
                            if (str == "0")
                            {
                                this.ReadData_H.Alerm = this.GetLocalMsg("L032");
                            }
                            else
                            {
                                this.ReadData_H.Alerm = this.GetLocalMsg("L031");
                            }
                        }
                        break;
                    }
                    default:
                        localMsg = Message.GetMessage("E002");
                        MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        flag = true;
                        break;

                    case 0x1002:
                        localMsg = Message.GetMessage("M009");
                        MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        flag = true;
                        break;
                }
                if (!flag)
                {
                    this.ReadLisence();
                }
                else
                {
                    this.EndReadData();
                }
            }
        }

        private void SaveCardInfo(CArgs Ca)
        {
            bool flag = false;
            string localMsg = "";
            LISTREQUEST request = (LISTREQUEST)Ca.Out[0];
            if (this.RequestID != request.RequestID)
            {
                return;
            }
            if (!this.IsDisposed)
            {
                // Card facts such as CSS class, type and port counts come from CardInformationMng,
                // looked up by the card name in the reply.
                CardInformationMng mng = new CardInformationMng();
                switch (request.ErrCode)
                {
                    case 0x1000:
                        for (int i = 1; i <= 50; i++)
                        {
                            string key = i.ToString("d2");
                            if (this.UnitCol.ContainsKey(key))
                            {
                                UnitData unit = this.GetUnitData(key);
                                for (int j = 1; j <= 0x12; j++)
                                {
                                    string slotNo = j.ToString("d2");
                                    CygnusFormat sDData = request.GetSDData("@SLOT", key + slotNo);
                                    if ((sDData == null) || (sDData.MSGCode != -1))
                                    {
                                        localMsg = Message.GetMessage("E002");
                                        MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                        flag = true;
                                        break;
                                    }
                                    // The reply is a state character followed by at least seven
                                    // space-separated fields. Group 1 is the state, group 2 the
                                    // command code, fields 3 to 5 are skipped, groups 3 and 4 are
                                    // the serial and lot numbers, and group 5 is the rest, used as
                                    // the card name.
                                    if ((sDData.SDStr != "0") && Regex.IsMatch(sDData.SDStr, "^. [^ ]{1,} [^ ]{1,} [^ ]{1,} [^ ]{1,} [^ ]{1,} [^ ]{1,} .*"))
                                    {
                                        Regex regex = new Regex(@"(^.) ([^ ]{1,}) [^ ]{1,} [^ ]{1,} [^ ]{1,} ([^ ]{1,}) ([^ ]{1,}) (.*)", RegexOptions.IgnoreCase);
                                        Match match = regex.Match(sDData.SDStr);
                                        unit.CMDData[j - 1] = match.Groups[2].Value;
                                        unit.CardType[j - 1] = match.Groups[5].Value;
                                        // A serial or lot number of "?" is stored as empty.
                                        unit.CardSerialNo[j - 1] = match.Groups[3].Value != "?" ? match.Groups[3].Value : "";
                                        unit.CardLotNo[j - 1] = match.Groups[4].Value != "?" ? match.Groups[4].Value : "";
                                        CardInformation information = mng.GetCardInformation_pn(match.Groups[5].Value);
                                        if (information != null)
                                        {
                                            unit.CssClass[j - 1] = information.cssclass;
                                            // State "1" shows L035 with port count "-", state "2"
                                            // shows L033 with maxport_portstatus, and state "3"
                                            // shows L034 with maxport_max_bladeconfiguration. In
                                            // all three cases CktNo is taken from
                                            // maxport_portstatus, and another state character
                                            // leaves ST, Detail and CktNo unset.
                                            if (match.Groups[1].Value == "1")
                                            {
                                                unit.ST[j - 1] = this.GetLocalMsg("L035");
                                                unit.Detail[j - 1] = unit.CMDData[j - 1] + ":" + information.type;
                                                unit.CardPortCnt[j - 1] = "-";
                                                unit.CktNo[j - 1] = Convert.ToInt32(information.maxport_portstatus);
                                            }
                                            else if (match.Groups[1].Value == "2")
                                            {
                                                unit.ST[j - 1] = this.GetLocalMsg("L033");
                                                unit.Detail[j - 1] = unit.CMDData[j - 1] + ":" + information.type;
                                                unit.CardPortCnt[j - 1] = information.maxport_portstatus;
                                                unit.CktNo[j - 1] = Convert.ToInt32(information.maxport_portstatus);
                                            }
                                            else if (match.Groups[1].Value == "3")
                                            {
                                                unit.ST[j - 1] = this.GetLocalMsg("L034");
                                                unit.Detail[j - 1] = unit.CMDData[j - 1] + ":" + information.type;
                                                unit.CardPortCnt[j - 1] = information.maxport_max_bladeconfiguration;
                                                unit.CktNo[j - 1] = Convert.ToInt32(information.maxport_portstatus);
                                            }
                                            // Command codes "50" and "51" override the circuit
                                            // count to 16 (0x10), which sets how many circuits
                                            // ReadLenData asks for.
                                            if ((unit.CMDData[j - 1] == "50") || (unit.CMDData[j - 1] == "51"))
                                            {
                                                unit.CktNo[j - 1] = 0x10;
                                            }
                                        }
                                    }
                                }
                                // The inner break only leaves the slot loop, so the flag is
                                // checked again to stop the unit loop too.
                                if (flag)
                                {
                                    break;
                                }
                            }
                        }
                        break;

                    default:
                        localMsg = Message.GetMessage("E002");
                        MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        flag = true;
                        break;

                    case 0x1002:
                        localMsg = Message.GetMessage("M009");
                        MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        flag = true;
                        break;
                }
                if (!flag)
                {
                    this.ReadClockSynchronize();
                }
                else
                {
                    this.EndReadData();
                }
            }
        }

        private void SaveClockSynchronize(CArgs Ca)
        {
            bool flag = false;
            string localMsg = "";
            LISTREQUEST request = (LISTREQUEST)Ca.Out[0];
            if (this.RequestID != request.RequestID)
            {
                return;
            }
            if (!this.IsDisposed)
            {
                switch (request.ErrCode)
                {
                    case 0x1000:
                        for (int i = 1; i <= 50; i++)
                        {
                            string key = i.ToString("d2");
                            if (this.UnitCol.ContainsKey(key))
                            {
                                CygnusFormat format1 = request.GetSDData("@CLKC", key + "1");
                                CygnusFormat format2 = request.GetSDData("@CLKC", key + "2");
                                if ((format1 == null) || (format2 == null))
                                {
                                    localMsg = Message.GetMessage("E002");
                                    MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    flag = true;
                                    break;
                                }
                                UnitData unitData = this.GetUnitData(key);
                                if (format1.MSGCode == -1)
                                {
                                    unitData.isdnSync1 = format1.SDStr;
                                }
                                if (format2.MSGCode == -1)
                                {
                                    unitData.isdnSync2 = format2.SDStr;
                                }
                            }
                        }
                        break;

                    default:
                        localMsg = Message.GetMessage("E002");
                        MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        flag = true;
                        break;

                    case 0x1002:
                        localMsg = Message.GetMessage("M009");
                        MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        flag = true;
                        break;
                }
                if (!flag)
                {
                    this.GetFirmVersionOnCPU();
                }
                else
                {
                    this.EndReadData();
                }
            }
        }

        /// <summary>
        /// Stores the FB00 "17" reply as DualCPU only when it is "0" or "1"; any other value, or no
        /// reply, leaves DualCPU unchanged. Every later step uses DualCPU.Length to decide whether
        /// a unit is dual-CPU. The chain continues with ReadVersion.
        /// </summary>
        private void SaveDualCPU(CArgs Ca)
        {
            bool flag = false;
            string localMsg = "";
            LISTREQUEST request = (LISTREQUEST)Ca.Out[0];
            if (this.RequestID != request.RequestID)
            {
                return;
            }
            if (!this.IsDisposed)
            {
                switch (request.ErrCode)
                {
                    case 0x1000:
                    {
                        foreach (UnitData data in this.UnitCol.Values)
                        {
                            CygnusFormat sDData = request.GetSDData("FB00", data.No + "17");
                            if (sDData != null)
                            {
                                if (sDData.MSGCode == -1)
                                {
                                    if ((sDData.SDStr == "0") || (sDData.SDStr == "1"))
                                    {
                                        data.DualCPU = sDData.SDStr;
                                    }
                                }
                            }
                        }
                        break;
                    }
                    default:
                        localMsg = Message.GetMessage("E002");
                        MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        flag = true;
                        break;

                    case 0x1002:
                        localMsg = Message.GetMessage("M009");
                        MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        flag = true;
                        break;
                }
                if (!flag)
                {
                    this.ReadVersion();
                }
                else
                {
                    this.EndReadData();
                }
            }
        }

        /// <summary>
        /// Parses the E80 replies. FD gives the unit (characters 0-1) and the slot (characters
        /// 2-3), and SD must have six characters, with the blade version in characters 2-3 and the
        /// CPU version in 4-5. Example: SD "xx1223" gives blade "1.2" and CPU "2.3". A blade value
        /// of "FF" leaves Version unchanged. MSGCode 4 is skipped, 140 sets both versions to the
        /// L067 text, and any other code ends the read.
        /// </summary>
        private void SaveFirmVersionOnCPU(CArgs Ca)
        {
            bool flag = false;
            string localMsg = "";
            LISTREQUEST request = (LISTREQUEST)Ca.Out[0];
            if (this.RequestID != request.RequestID)
            {
                return;
            }
            if (!this.IsDisposed)
            {
                switch (request.ErrCode)
                {
                    case 0x1000:
                    {
                        int num = 0;
                        while (num < request.Count)
                        {
                            int msgCode = request.MSGCode(num);
                            if (msgCode != -1)
                            {
                                if (msgCode != 4)
                                {
                                    if (msgCode == 140)
                                    {
                                        string key = request.FD(num).Substring(0, 2);
                                        if (this.UnitCol.ContainsKey(key))
                                        {
                                            UnitData data = this.UnitCol[key];
                                            int index = int.Parse(request.FD(num).Substring(2, 2));
                                            data.FirmVersionOnCPU[index - 1] = this.GetLocalMsg("L067");
                                            data.Version[index - 1] = this.GetLocalMsg("L067");
                                        }
                                    }
                                    else
                                    {
                                        localMsg = Message.GetMessage("E002");
                                        MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                        flag = true;
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                string key = request.FD(num).Substring(0, 2);
                                if (this.UnitCol.ContainsKey(key) && (request.SD(num).Length == 6))
                                {
                                    UnitData data = this.UnitCol[key];
                                    int index = int.Parse(request.FD(num).Substring(2, 2));
                                    string bladeVersion = request.SD(num).Substring(2, 2);
                                    string cpuVersion = request.SD(num).Substring(4, 2);
                                    if ("FF" != bladeVersion)
                                    {
                                        data.Version[index - 1] = bladeVersion.Substring(0, 1) + "." + bladeVersion.Substring(1, 1);
                                    }
                                    data.FirmVersionOnCPU[index - 1] = cpuVersion.Substring(0, 1) + "." + cpuVersion.Substring(1, 1);
                                }
                            }
                            num++;
                        }
                        break;
                    }
                    default:
                        localMsg = Message.GetMessage("E002");
                        MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        flag = true;
                        break;

                    case 0x1002:
                        localMsg = Message.GetMessage("M009");
                        MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        flag = true;
                        break;
                }
                // Next step by flag: circuit data with LenFlag, IP ports with LenIPFlag, otherwise
                // the report is written now.
                if (!flag)
                {
                    if (this.LenFlag)
                    {
                        this.ReadLenData();
                    }
                    else if (this.LenIPFlag)
                    {
                        if (OPProperties.CompareVersion("H") >= 0)
                        {
                            this.ReadUsedIPTerminalPortList();
                        }
                        else
                        {
                            this.ReadIPtermial();
                        }
                    }
                    else
                    {
                        this.CreateHtml();
                        this.EndReadData();
                    }
                }
                else
                {
                    this.EndReadData();
                }
            }
        }

        /// <summary>
        /// Stores each circuit reply (MSGCode -1 or 1) into LenCol. The first four FD characters
        /// are the key and the rest is the circuit; for example, "030412" writes
        /// LenCol["0304"].Data[11]. Mobile-terminal values are also added to multiStnCol under the
        /// full FD. From version J on, station types for those entries are read next; otherwise the
        /// chain goes to IP ports or straight to the report.
        /// </summary>
        private void SaveLenData(CArgs Ca)
        {
            bool flag = false;
            string localMsg = "";
            LISTREQUEST request = (LISTREQUEST)Ca.Out[0];
            if (this.RequestID != request.RequestID)
            {
                return;
            }
            if (!this.IsDisposed)
            {
                switch (request.ErrCode)
                {
                    case 0x1000:
                    {
                        int num = 0;
                        while (num < request.Count)
                        {
                            switch (request.MSGCode(num))
                            {
                                case -1:
                                case 1:
                                {
                                    string fd = request.FD(num);
                                    string key = fd.Substring(0, 4);
                                    string s = fd.Substring(4);
                                    string sD = request.SD(num);
                                    LenData data = this.GetLenData(key);
                                    data.Data[int.Parse(s) - 1] = sD;
                                    if (StringCheck.GetLenDataKind(sD) == StringCheck.DataKind.MobileTerminal)
                                    {
                                        this.multiStnCol.Add(sD, fd);
                                    }
                                    break;
                                }
                                default:
                                    localMsg = Message.GetMessage("E002");
                                    MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    flag = true;
                                    break;
                            }
                            if (!flag)
                            {
                                num++;
                                continue;
                            }
                            break;
                        }
                        break;
                    }
                    default:
                        localMsg = Message.GetMessage("E002");
                        MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        flag = true;
                        break;

                    case 0x1002:
                        localMsg = Message.GetMessage("M009");
                        MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        flag = true;
                        break;
                }
                if (!flag)
                {
                    if ((this.multiStnCol.DataCount > 0) && (OPProperties.CompareVersion("J") >= 0))
                    {
                        this.ReadStationType();
                    }
                    else if (this.LenIPFlag)
                    {
                        if (OPProperties.CompareVersion("H") >= 0)
                        {
                            this.ReadUsedIPTerminalPortList();
                        }
                        else
                        {
                            this.ReadIPtermial();
                        }
                    }
                    else
                    {
                        this.CreateHtml();
                        this.EndReadData();
                    }
                }
                else
                {
                    this.EndReadData();
                }
            }
        }

        /// <summary>
        /// Dispatches each reply entry with data by CMD. F89 sets license name and authentication,
        /// and F88 fills an option. For F8B, FD "000" is the hardware code, "200" the CPU1 hardware
        /// code, and any other FD a license software code passed through Scramble.SetScramble.
        /// Entries with other CMD values are ignored, and the chain continues with the VoIP kind
        /// read.
        /// </summary>
        private void SaveLisence(CArgs Ca)
        {
            bool flag = false;
            string localMsg = "";
            LISTREQUEST request = (LISTREQUEST)Ca.Out[0];
            if (this.RequestID != request.RequestID)
            {
                return;
            }
            if (!this.IsDisposed)
            {
                switch (request.ErrCode)
                {
                    case 0x1000:
                    {
                        for (int i = 0; i < request.Count; i++)
                        {
                            if (request.MSGCode(i) == -1)
                            {
                                string key = request.CMD(i);
                                string fd = request.FD(i);
                                string sD = request.SD(i);
                                if (key == "F89")
                                {
                                    LicenseData data = this.ReadData.GetLicenseCol(fd);
                                    data.SetNameAndAuthentication(sD);
                                }
                                else if (key == "F8B")
                                {
                                    LicenseData data2 = this.ReadData.GetLicenseCol(fd);
                                    if (fd == "000")
                                    {
                                        this.ReadData.HardwareCode = sD;
                                    }
                                    else if (fd == "200")
                                    {
                                        this.ReadData.HardwareCode_CPU1 = sD;
                                    }
                                    else
                                    {
                                        data2.SoftwareCode = Scramble.SetScramble(sD, true);
                                    }
                                }
                                else if (key == "F88")
                                {
                                    this.ReadData.SetOptionCol(fd, sD);
                                }
                            }
                        }
                        break;
                    }
                    default:
                        localMsg = Message.GetMessage("E002");
                        MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        flag = true;
                        break;

                    case 0x1002:
                        localMsg = Message.GetMessage("M009");
                        MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        flag = true;
                        break;
                }
                if (!flag)
                {
                    this.ReadVoIPDC();
                }
                else
                {
                    this.EndReadData();
                }
            }
        }

        /// <summary>
        /// Maps the Act and Stby VoIP kind replies to card names. Codes "42" and "44" also set
        /// ActE83 or StbyE83, which select the units queried by ReadVoIPDCE83, and an unlisted code
        /// gives an empty kind. Any reply with MSGCode -1 or 1 marks the VoIP firmware data as
        /// valid for the report.
        /// </summary>
        private void SaveReadVoIPDC(CArgs Ca)
        {
            bool flag = false;
            string localMsg = "";
            LISTREQUEST request = (LISTREQUEST)Ca.Out[0];
            if (this.RequestID != request.RequestID)
            {
                return;
            }
            if (!this.IsDisposed)
            {
                if (request.ErrCode == 0x1002)
                {
                    localMsg = Message.GetMessage("M009");
                    MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    flag = true;
                }
                else if (request.ErrCode != 0x1000)
                {
                    localMsg = Message.GetMessage("E002");
                    MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    flag = true;
                }
                else
                {
                    foreach (UnitData data in this.UnitCol.Values)
                    {
                        CygnusFormat sDData = request.GetSDData("FC" + data.No, "0003");
                        if (sDData != null)
                        {
                            if ((sDData.MSGCode == -1) || (sDData.MSGCode == 1))
                            {
                                this.ReadData.isValidVoIPDCFirmware = true;
                            }
                            if (sDData.MSGCode == -1)
                            {
                                switch (sDData.SDStr)
                                {
                                    case "02":
                                        data.ActVoIPDCKind = "PZ-64IPLA";
                                        break;

                                    case "04":
                                        data.ActVoIPDCKind = "PZ-128IPLA";
                                        break;

                                    case "42":
                                        data.ActVoIPDCKind = "PZ-64IPLC-A";
                                        data.ActE83 = 1;
                                        break;

                                    case "44":
                                        data.ActVoIPDCKind = "PZ-128IPLC-A";
                                        data.ActE83 = 1;
                                        break;

                                    default:
                                        data.ActVoIPDCKind = "";
                                        break;
                                }
                            }
                        }
                        if (data.DualCPU.Length != 0)
                        {
                            sDData = request.GetSDData("FC" + data.No, "0103");
                            if (sDData != null)
                            {
                                if ((sDData.MSGCode == -1) || (sDData.MSGCode == 1))
                                {
                                    this.ReadData.isValidVoIPDCFirmware = true;
                                }
                                if (sDData.MSGCode == -1)
                                {
                                    switch (sDData.SDStr)
                                    {
                                        case "02":
                                            data.StbyVoIPDCKind = "PZ-64IPLA";
                                            break;

                                        case "04":
                                            data.StbyVoIPDCKind = "PZ-128IPLA";
                                            break;

                                        case "42":
                                            data.StbyVoIPDCKind = "PZ-64IPLC-A";
                                            data.StbyE83 = 1;
                                            break;

                                        case "44":
                                            data.StbyVoIPDCKind = "PZ-128IPLC-A";
                                            data.StbyE83 = 1;
                                            break;

                                        default:
                                            data.StbyVoIPDCKind = "";
                                            break;
                                    }
                                }
                            }
                        }
                    }
                }
                if (!flag)
                {
                    this.ReadVoIPDCE83();
                }
                else
                {
                    this.EndReadData();
                }
            }
        }

        /// <summary>
        /// Reads the E83 status and the FC version pairs per unit and side. MSGCode 0x8c stores
        /// "WAIT,BUSY NOW" and the L067 text without dots as both versions. Otherwise a
        /// four-character SD gives the status in characters 2-3, and each version is two SD values
        /// joined with "-", stored only when all four replies have data. The chain continues with
        /// the unit addresses.
        /// </summary>
        private void SaveReadVoIPDCE83(CArgs Ca)
        {
            bool flag = false;
            string localMsg = "";
            LISTREQUEST request = (LISTREQUEST)Ca.Out[0];
            if (this.RequestID != request.RequestID)
            {
                return;
            }
            if (!this.IsDisposed)
            {
                if (request.ErrCode == 0x1002)
                {
                    localMsg = Message.GetMessage("M009");
                    MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    flag = true;
                }
                else if (request.ErrCode != 0x1000)
                {
                    localMsg = Message.GetMessage("E002");
                    MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    flag = true;
                }
                else
                {
                    foreach (UnitData data in this.UnitCol.Values)
                    {
                        CygnusFormat sDData = request.GetSDData("E83", "10" + data.No);
                        if (sDData != null)
                        {
                            if (sDData.MSGCode == 0x8c)
                            {
                                data.ActVoIPDCUpdateStatus = "WAIT,BUSY NOW";
                                data.ActVoIPDCVersion = this.GetLocalMsg("L067").Replace(".", string.Empty);
                                data.ActVoIPDCVersionCPU = this.GetLocalMsg("L067").Replace(".", string.Empty);
                            }
                            else
                            {
                                if ((sDData.MSGCode == -1) && (sDData.SDStr.Length == 4))
                                {
                                    data.ActVoIPDCUpdateStatus = sDData.SDStr.Substring(2, 2);
                                }
                                CygnusFormat format2 = request.GetSDData("FC" + data.No, "1003");
                                CygnusFormat format3 = request.GetSDData("FC" + data.No, "1004");
                                CygnusFormat format4 = request.GetSDData("FC" + data.No, "1023");
                                CygnusFormat format5 = request.GetSDData("FC" + data.No, "1024");
                                if ((format2 == null) || (format3 == null) || (format4 == null) || (format5 == null))
                                {
                                    // When any of the four Act version replies is missing,
                                    // continue skips the rest of this unit, including its standby
                                    // side.
                                    continue;
                                }
                                if ((((format2.MSGCode == -1) && (format3.MSGCode == -1)) && (format4.MSGCode == -1)) && (format5.MSGCode == -1))
                                {
                                    data.ActVoIPDCVersion = format2.SDStr + "-" + format3.SDStr;
                                    data.ActVoIPDCVersionCPU = format4.SDStr + "-" + format5.SDStr;
                                }
                            }
                        }
                        if (data.DualCPU.Length != 0)
                        {
                            sDData = request.GetSDData("E83", "11" + data.No);
                            if (sDData != null)
                            {
                                if (sDData.MSGCode == 0x8c)
                                {
                                    data.StbyVoIPDCUpdateStatus = "WAIT,BUSY NOW";
                                    data.StbyVoIPDCVersion = this.GetLocalMsg("L067").Replace(".", string.Empty);
                                    data.StbyVoIPDCVersionCPU = this.GetLocalMsg("L067").Replace(".", string.Empty);
                                }
                                else
                                {
                                    if ((sDData.MSGCode == -1) && (sDData.SDStr.Length == 4))
                                    {
                                        data.StbyVoIPDCUpdateStatus = sDData.SDStr.Substring(2, 2);
                                    }
                                    CygnusFormat format6 = request.GetSDData("FC" + data.No, "1103");
                                    CygnusFormat format7 = request.GetSDData("FC" + data.No, "1104");
                                    CygnusFormat format8 = request.GetSDData("FC" + data.No, "1123");
                                    CygnusFormat format9 = request.GetSDData("FC" + data.No, "1124");
                                    if (((((format6 != null) && (format7 != null)) && ((format8 != null) && (format9 != null))) && (format6.MSGCode == -1)) && (((format7.MSGCode == -1) && (format8.MSGCode == -1)) && (format9.MSGCode == -1)))
                                    {
                                        data.StbyVoIPDCVersion = format6.SDStr + "-" + format7.SDStr;
                                        data.StbyVoIPDCVersionCPU = format8.SDStr + "-" + format9.SDStr;
                                    }
                                }
                            }
                        }
                    }
                }
                if (!flag)
                {
                    this.ReadUnitIPAdr();
                }
                else
                {
                    this.EndReadData();
                }
            }
        }

        /// <summary>
        /// Sets the station type of each multiStnCol entry whose FA01 reply has data; entries
        /// without a reply keep their earlier type. The chain then goes to the used IP terminal
        /// bitmap when LenIPFlag is set, or straight to the report.
        /// </summary>
        private void SaveStationType(CArgs Ca)
        {
            bool flag = false;
            string localMsg = "";
            LISTREQUEST request = (LISTREQUEST)Ca.Out[0];
            if (this.RequestID != request.RequestID)
            {
                return;
            }
            if (!this.IsDisposed)
            {
                switch (request.ErrCode)
                {
                    case 0x1000:
                    {
                        int num = 0;
                        while (num < request.Count)
                        {
                            if (request.MSGCode(num) == -1)
                            {
                                string fD = request.FD(num);
                                string sD = request.SD(num);
                                StnData data = this.multiStnCol.GetCM10DataFormData(fD, StringCheck.DataKind.MobileTerminal);
                                if (data != null)
                                {
                                    data.StnType = this.ConvTerminaltype(sD);
                                }
                            }
                            if (!flag)
                            {
                                num++;
                                continue;
                            }
                            break;
                        }
                        break;
                    }
                    default:
                        localMsg = Message.GetMessage("E002");
                        MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        flag = true;
                        break;

                    case 0x1002:
                        localMsg = Message.GetMessage("M009");
                        MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        flag = true;
                        break;
                }
                if (!flag)
                {
                    if (this.LenIPFlag)
                    {
                        this.ReadUsedIPTerminalPortList();
                    }
                    else
                    {
                        this.CreateHtml();
                        this.EndReadData();
                    }
                }
                else
                {
                    this.EndReadData();
                }
            }
        }

        /// <summary>
        /// Stores the maintenance (0B0) and VoIP (0B1) default gateways for each unit that answered
        /// both queries. A unit where both replies have data is added to _setBothDefgw. The chain
        /// continues with card data, IP ports or the report, depending on the flags.
        /// </summary>
        private void SaveUnitDefgw(CArgs Ca)
        {
            bool flag = false;
            string localMsg = "";
            LISTREQUEST request = (LISTREQUEST)Ca.Out[0];
            if (this.RequestID != request.RequestID)
            {
                return;
            }
            if (!this.IsDisposed)
            {
                switch (request.ErrCode)
                {
                    case 0x1000:
                    {
                        for (int i = 1; i <= 50; i++)
                        {
                            CygnusFormat sDData = request.GetSDData("0B0" + i.ToString("d2"), "02");
                            CygnusFormat format2 = request.GetSDData("0B1" + i.ToString("d2"), "02");
                            if ((sDData != null) && (format2 != null))
                            {
                                // GetUnitData may create the unit, but both replies exist only for
                                // units that ReadUnitDefgw asked about, so no new unit appears
                                // here.
                                UnitData unit = this.GetUnitData(i.ToString("d2"));
                                if ((sDData.MSGCode == -1) && (format2.MSGCode == -1))
                                {
                                    this._setBothDefgw.Add(i.ToString("d2"));
                                }
                                if (sDData.MSGCode == -1)
                                {
                                    unit.Maintdefgw = sDData.SDStr;
                                }
                                if (format2.MSGCode == -1)
                                {
                                    unit.VoIPdefgw = format2.SDStr;
                                }
                            }
                        }
                        break;
                    }
                    default:
                        localMsg = Message.GetMessage("E002");
                        MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        flag = true;
                        break;

                    case 0x1002:
                        localMsg = Message.GetMessage("M009");
                        MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        flag = true;
                        break;
                }
                if (!flag)
                {
                    if (this.CardFlag)
                    {
                        this.ReadCardInfo();
                    }
                    else if (this.LenIPFlag)
                    {
                        if (OPProperties.CompareVersion("H") >= 0)
                        {
                            this.ReadUsedIPTerminalPortList();
                        }
                        else
                        {
                            this.ReadIPtermial();
                        }
                    }
                    else
                    {
                        this.CreateHtml();
                        this.EndReadData();
                    }
                }
                else
                {
                    this.EndReadData();
                }
            }
        }

        /// <summary>
        /// Stores each address reply by CMD prefix. 0B0 fills the maintenance address, or the
        /// standby one when FD is "140", and 0B1 does the same for the VoIP address. 0B2 fills
        /// RTPIPAdr: FD "00" goes to index 0 and FD nn to index nn-19 (0x13), so "20" goes to 1 and
        /// "26" to 7. Every stored address is registered in ColliIP.
        /// </summary>
        private void SaveUnitIPAdr(CArgs Ca)
        {
            bool flag = false;
            string localMsg = "";
            LISTREQUEST request = (LISTREQUEST)Ca.Out[0];
            if (this.RequestID != request.RequestID)
            {
                return;
            }
            if (!this.IsDisposed)
            {
                switch (request.ErrCode)
                {
                    case 0x1000:
                    {
                        for (int i = 0; i < request.Count; i++)
                        {
                            if (request.MSGCode(i) == -1)
                            {
                                string str = request.CMD(i).Substring(0, 3);
                                string key = request.CMD(i).Substring(3);
                                string sD = request.SD(i);
                                UnitData data = this.GetUnitData(key);
                                if (str == "0B0")
                                {
                                    if (request.CMD(i).Equals("0B0" + data.No) && "140".Equals(request.FD(i)))
                                    {
                                        data.MaintstbyIPAdr = sD;
                                    }
                                    else
                                    {
                                        data.MaintIPAdr = sD;
                                    }
                                }
                                else if (str == "0B1")
                                {
                                    if (request.CMD(i).Equals("0B1" + data.No) && "140".Equals(request.FD(i)))
                                    {
                                        data.VoIPStbyAdr = sD;
                                    }
                                    else
                                    {
                                        data.VoIPAdr = sD;
                                    }
                                }
                                else
                                {
                                    string fd = request.FD(i);
                                    if (fd == "00")
                                    {
                                        data.RTPIPAdr[0] = sD;
                                    }
                                    else
                                    {
                                        int index = int.Parse(fd);
                                        data.RTPIPAdr[index - 0x13] = sD;
                                    }
                                }
                                this.ColliIP.SetCollisionAdr(sD);
                            }
                        }
                        break;
                    }
                    default:
                        localMsg = Message.GetMessage("E002");
                        MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        flag = true;
                        break;

                    case 0x1002:
                        localMsg = Message.GetMessage("M009");
                        MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        flag = true;
                        break;
                }
                if (!flag)
                {
                    this.ReadUnitSubnetMask();
                }
                else
                {
                    this.EndReadData();
                }
            }
        }

        /// <summary>
        /// SD must hold 200 characters, 4 per unit for units 01 to 50: a two-character status, then
        /// the primary and the secondary connection flags. Example: "1110" at offset 0 gives unit
        /// 01 status "11", primary "1" and secondary "0". A status starting with "1" sets failover
        /// and marks the unit secondary, and status "FF" means the unit is absent.
        /// </summary>
        private void SaveUnitStatus(CArgs Ca)
        {
            bool flag = false;
            string localMsg = "";
            LISTREQUEST request = (LISTREQUEST)Ca.Out[0];
            if (this.RequestID != request.RequestID)
            {
                return;
            }
            if (!this.IsDisposed)
            {
                switch (request.ErrCode)
                {
                    case 0x1000:
                    {
                        // A first entry whose MSGCode is not -1 is passed over without error, and
                        // the chain continues with only the connected unit known.
                        if (request.MSGCode(0) == -1)
                        {
                            string str = request.SD(0);
                            if (str.Length == 200)
                            {
                                for (int i = 0; i < str.Length; i += 4)
                                {
                                    string key = ((i / 4) + 1).ToString("d2");
                                    string unitStatus = str.Substring(i, 2);
                                    string primaryFlag = str.Substring(i + 2, 1);
                                    string secondaryFlag = str.Substring(i + 3, 1);
                                    if (unitStatus != "FF")
                                    {
                                        UnitData unitData = this.GetUnitData(key);
                                        unitData.Valid = true;
                                        unitData.status = unitStatus;
                                        unitData.primaryConnect = primaryFlag;
                                        unitData.secondaryConnect = secondaryFlag;
                                        if (unitStatus.Substring(0, 1) == "1")
                                        {
                                            this.ReadData.failover = true;
                                            unitData.secondary = true;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                localMsg = Message.GetMessage("E002");
                                MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                flag = true;
                            }
                        }
                        break;
                    }
                    case 0x1002:
                        flag = true;
                        localMsg = Message.GetMessage("M009");
                        MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        break;

                    default:
                        flag = true;
                        localMsg = Message.GetMessage("E002");
                        MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;
                }
                if (!flag)
                {
                    this.ReadDualCPU();
                }
                else
                {
                    this.EndReadData();
                }
            }
        }

        /// <summary>
        /// Stores subnet masks for known units. The third CMD character chooses the target: "0B0"
        /// gives the maintenance mask and "0B1" the VoIP mask. The chain continues with the default
        /// gateways.
        /// </summary>
        private void SaveUnitSubnetMask(CArgs Ca)
        {
            bool flag = false;
            string localMsg = "";
            LISTREQUEST request = (LISTREQUEST)Ca.Out[0];
            if (this.RequestID != request.RequestID)
            {
                return;
            }
            if (!this.IsDisposed)
            {
                switch (request.ErrCode)
                {
                    case 0x1000:
                    {
                        for (int i = 0; i < request.Count; i++)
                        {
                            if (request.MSGCode(i) == -1)
                            {
                                string key = request.CMD(i).Substring(3);
                                if (this.UnitCol.ContainsKey(key))
                                {
                                    UnitData data = this.UnitCol[key];
                                    if (request.CMD(i).Substring(2, 1) == "0")
                                    {
                                        data.MaintSubnetMask = request.SD(i);
                                    }
                                    else
                                    {
                                        data.VoIPSubnetMask = request.SD(i);
                                    }
                                }
                            }
                        }
                        break;
                    }
                    default:
                        localMsg = Message.GetMessage("E002");
                        MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        flag = true;
                        break;

                    case 0x1002:
                        localMsg = Message.GetMessage("M009");
                        MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        flag = true;
                        break;
                }
                if (!flag)
                {
                    this.ReadUnitDefgw();
                }
                else
                {
                    this.EndReadData();
                }
            }
        }

        /// <summary>
        /// Turns the two used-port bitmaps into a port list. Each is expanded by
        /// PCProConvert.HexToBin into '0' and '1' characters, and the index of each '1' is taken as
        /// a port. Example: index 5 in the first bitmap gives "0005", and index 3 in the second
        /// gives port 1027 (0x400 + 3). An empty list skips the per-port read and goes to IP
        /// trunks.
        /// </summary>
        private void SaveUsedIPTerminalPortList(CArgs Ca)
        {
            bool flag = false;
            string localMsg = "";
            List<string> portList = new List<string>();
            LISTREQUEST request = (LISTREQUEST)Ca.Out[0];
            if (this.RequestID != request.RequestID)
            {
                return;
            }
            if (!this.IsDisposed)
            {
                switch (request.ErrCode)
                {
                    case 0x1000:
                    {
                        int num;
                        int num2;
                        CygnusFormat sDData = request.GetSDData("FD03", "0100");
                        CygnusFormat format2 = request.GetSDData("FD03", "0101");
                        if ((((sDData != null) && (sDData.MSGCode == -1)) && (format2 != null)) && (format2.MSGCode == -1))
                        {
                            string str = PCProConvert.HexToBin(sDData.SDStr, PCProConvert.PCProHexToBinMode.DIRECT);
                            for (num = 0; num < str.Length; num++)
                            {
                                if (str.Substring(num, 1) == "1")
                                {
                                    portList.Add(num.ToString("d4"));
                                }
                            }
                            str = PCProConvert.HexToBin(format2.SDStr, PCProConvert.PCProHexToBinMode.DIRECT);
                            for (num2 = 0; num2 < str.Length; num2++)
                            {
                                int portNo = num2 + 0x400;
                                // The second bitmap covers ports from 1024 up to 1535 (0x5ff)
                                // only; later bits are ignored.
                                if (portNo > 0x5ff)
                                {
                                    break;
                                }
                                if (str.Substring(num2, 1) == "1")
                                {
                                    portList.Add(portNo.ToString("d4"));
                                }
                            }
                            break;
                        }
                        localMsg = Message.GetMessage("E002");
                        MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        flag = true;
                        break;
                    }
                    default:
                        localMsg = Message.GetMessage("E002");
                        MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        flag = true;
                        break;

                    case 0x1002:
                        localMsg = Message.GetMessage("M009");
                        MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        flag = true;
                        break;
                }
                if (!flag)
                {
                    if (portList.Count > 0)
                    {
                        this.ReadIPtermial(portList);
                    }
                    else
                    {
                        this.ReadUsedIPTrunkPortList();
                    }
                }
                else
                {
                    this.EndReadData();
                }
            }
        }

        /// <summary>
        /// Same bitmap handling as for terminals, with three-digit trunk ports starting at 0; an
        /// empty list skips to the SIP trunk bitmap.
        /// </summary>
        private void SaveUsedIPTrunkPortList(CArgs Ca)
        {
            bool flag = false;
            string localMsg = "";
            List<string> portList = new List<string>();
            LISTREQUEST request = (LISTREQUEST)Ca.Out[0];
            if (this.RequestID != request.RequestID)
            {
                return;
            }
            if (!this.IsDisposed)
            {
                switch (request.ErrCode)
                {
                    case 0x1000:
                        if (request.MSGCode(0) == -1)
                        {
                            string str = PCProConvert.HexToBin(request[0].SDStr, PCProConvert.PCProHexToBinMode.DIRECT);
                            for (int i = 0; i < str.Length; i++)
                            {
                                if (str.Substring(i, 1) == "1")
                                {
                                    portList.Add(i.ToString("d3"));
                                }
                            }
                        }
                        else
                        {
                            localMsg = Message.GetMessage("E002");
                            MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            flag = true;
                        }
                        break;

                    default:
                        localMsg = Message.GetMessage("E002");
                        MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        flag = true;
                        break;

                    case 0x1002:
                        localMsg = Message.GetMessage("M009");
                        MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        flag = true;
                        break;
                }
                if (!flag)
                {
                    if (portList.Count > 0)
                    {
                        this.ReadIPtrunk(portList);
                    }
                    else
                    {
                        this.ReadUsedSIPTrunkPortList();
                    }
                }
                else
                {
                    this.EndReadData();
                }
            }
        }

        /// <summary>
        /// SIP bitmap: indexes 0 to 127 (0x7f) become "01" plus three digits, for example index 5
        /// gives "01005". An empty list skips to the wireless bitmap.
        /// </summary>
        private void SaveUsedSIPTrunkPortList(CArgs Ca)
        {
            bool flag = false;
            string localMsg = "";
            List<string> portList = new List<string>();
            LISTREQUEST request = (LISTREQUEST)Ca.Out[0];
            if (this.RequestID != request.RequestID)
            {
                return;
            }
            if (!this.IsDisposed)
            {
                switch (request.ErrCode)
                {
                    case 0x1000:
                        if (request.MSGCode(0) == -1)
                        {
                            string str = PCProConvert.HexToBin(request[0].SDStr, PCProConvert.PCProHexToBinMode.DIRECT);
                            for (int i = 0; i < str.Length; i++)
                            {
                                if (i > 0x7f)
                                {
                                    break;
                                }
                                if (str.Substring(i, 1) == "1")
                                {
                                    portList.Add("01" + i.ToString("d3"));
                                }
                            }
                        }
                        else
                        {
                            localMsg = Message.GetMessage("E002");
                            MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            flag = true;
                        }
                        break;

                    default:
                        localMsg = Message.GetMessage("E002");
                        MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        flag = true;
                        break;

                    case 0x1002:
                        localMsg = Message.GetMessage("M009");
                        MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        flag = true;
                        break;
                }
                if (!flag)
                {
                    if (portList.Count > 0)
                    {
                        this.ReadSIPtrunk(portList);
                    }
                    else
                    {
                        this.ReadUsedWirelessPortList();
                    }
                }
                else
                {
                    this.EndReadData();
                }
            }
        }

        /// <summary>
        /// Wireless bitmap with three-digit ports from 0; when no port is in use, the report is
        /// written and the read ends here.
        /// </summary>
        private void SaveUsedWirelessPortList(CArgs Ca)
        {
            bool flag = false;
            string localMsg = "";
            List<string> portList = new List<string>();
            LISTREQUEST request = (LISTREQUEST)Ca.Out[0];
            if (this.RequestID != request.RequestID)
            {
                return;
            }
            if (!this.IsDisposed)
            {
                switch (request.ErrCode)
                {
                    case 0x1000:
                        if (request.MSGCode(0) == -1)
                        {
                            string str = PCProConvert.HexToBin(request[0].SDStr, PCProConvert.PCProHexToBinMode.DIRECT);
                            for (int i = 0; i < str.Length; i++)
                            {
                                if (str.Substring(i, 1) == "1")
                                {
                                    portList.Add(i.ToString("d3"));
                                }
                            }
                        }
                        else
                        {
                            localMsg = Message.GetMessage("E002");
                            MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            flag = true;
                        }
                        break;

                    default:
                        localMsg = Message.GetMessage("E002");
                        MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        flag = true;
                        break;

                    case 0x1002:
                        localMsg = Message.GetMessage("M009");
                        MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        flag = true;
                        break;
                }
                if (!flag)
                {
                    if (portList.Count > 0)
                    {
                        this.ReadWireless(portList);
                    }
                    else
                    {
                        this.CreateHtml();
                        this.EndReadData();
                    }
                }
                else
                {
                    this.EndReadData();
                }
            }
        }

        /// <summary>
        /// Registers each unit whose 0B1 probe returned data. MSGCode 1 is treated as "not
        /// present", and any other code ends the read. The chain continues with the dual-CPU query.
        /// </summary>
        private void SaveValidUnit(CArgs Ca)
        {
            bool flag = false;
            string localMsg = "";
            LISTREQUEST request = (LISTREQUEST)Ca.Out[0];
            if (this.RequestID != request.RequestID)
            {
                return;
            }
            if (!this.IsDisposed)
            {
                switch (request.ErrCode)
                {
                    case 0x1000:
                        for (int i = 1; i <= 50; i++)
                        {
                            CygnusFormat sDData = request.GetSDData("0B1" + i.ToString("d2"), "00");
                            if (sDData != null)
                            {
                                if (sDData.MSGCode == -1)
                                {
                                    UnitData unitData = this.GetUnitData(i.ToString("d2"));
                                    unitData.Valid = true;
                                }
                                else if (sDData.MSGCode != 1)
                                {
                                    localMsg = Message.GetMessage("E002");
                                    MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    flag = true;
                                    break;
                                }
                            }
                        }
                        break;

                    default:
                        localMsg = Message.GetMessage("E002");
                        MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        flag = true;
                        break;

                    case 0x1002:
                        localMsg = Message.GetMessage("M009");
                        MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        flag = true;
                        break;
                }
                if (!flag)
                {
                    this.ReadDualCPU();
                }
                else
                {
                    this.EndReadData();
                }
            }
        }

        /// <summary>
        /// Joins the four FB00 parts into CPUACTVersion and, for dual-CPU units, the four FB10
        /// parts into CPUSTBYVersion, in the form "SC-A B-C.D" for parts A to D. A missing reply
        /// ends the read, while replies without data leave the version unset. The chain continues
        /// with the alarm read.
        /// </summary>
        private void SaveVersion(CArgs Ca)
        {
            bool flag = false;
            string localMsg = "";
            LISTREQUEST request = (LISTREQUEST)Ca.Out[0];
            if (this.RequestID != request.RequestID)
            {
                return;
            }
            if (!this.IsDisposed)
            {
                switch (request.ErrCode)
                {
                    case 0x1000:
                    {
                        foreach (UnitData data in this.UnitCol.Values)
                        {
                            CygnusFormat format1 = request.GetSDData("FB00", data.No + "02");
                            CygnusFormat format2 = request.GetSDData("FB00", data.No + "03");
                            CygnusFormat format3 = request.GetSDData("FB00", data.No + "04");
                            CygnusFormat format4 = request.GetSDData("FB00", data.No + "05");
                            if ((((format1 == null) || (format2 == null)) || (format3 == null)) || (format4 == null))
                            {
                                localMsg = Message.GetMessage("E002");
                                MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                flag = true;
                                break;
                            }
                            if ((((format1.MSGCode == -1) && (format2.MSGCode == -1)) && (format3.MSGCode == -1)) && (format4.MSGCode == -1))
                            {
                                data.CPUACTVersion = "SC-" + format1.SDStr + " " + format2.SDStr + "-" + format3.SDStr + "." + format4.SDStr;
                            }
                            if (data.DualCPU.Length == 0)
                            {
                                continue;
                            }
                            format1 = request.GetSDData("FB10", data.No + "02");
                            format2 = request.GetSDData("FB10", data.No + "03");
                            format3 = request.GetSDData("FB10", data.No + "04");
                            format4 = request.GetSDData("FB10", data.No + "05");
                            if ((((format1 == null) || (format2 == null)) || (format3 == null)) || (format4 == null))
                            {
                                localMsg = Message.GetMessage("E002");
                                MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                flag = true;
                                break;
                            }
                            if ((((format1.MSGCode == -1) && (format2.MSGCode == -1)) && (format3.MSGCode == -1)) && (format4.MSGCode == -1))
                            {
                                data.CPUSTBYVersion = "SC-" + format1.SDStr + " " + format2.SDStr + "-" + format3.SDStr + "." + format4.SDStr;
                            }
                        }
                        break;
                    }
                    default:
                        localMsg = Message.GetMessage("E002");
                        MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        flag = true;
                        break;

                    case 0x1002:
                        localMsg = Message.GetMessage("M009");
                        MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        flag = true;
                        break;
                }
                if (!flag)
                {
                    this.ReadAlarm();
                }
                else
                {
                    this.EndReadData();
                }
            }
        }

        /// <summary>
        /// Reply to the 1004 port queries. Each entry with data is added to wirelessStnCol and
        /// queues FA01 and FA02 queries for its unchanged data. If none were queued, the report is
        /// written and the read ends; otherwise Wirelessadd finishes.
        /// </summary>
        private void Wireless(CArgs Ca)
        {
            bool flag = false;
            string localMsg = "";
            LISTREQUEST request = (LISTREQUEST)Ca.Out[0];
            if (this.RequestID != request.RequestID)
            {
                return;
            }
            if (!this.IsDisposed)
            {
                LISTREQUEST request2 = new LISTREQUEST();
                this.RequestID = request2.RequestID;
                switch (request.ErrCode)
                {
                    case 0x1000:
                        for (int num = 0; num < request.Count; num++)
                        {
                            switch (request.MSGCode(num))
                            {
                                case -1:
                                {
                                    string fD = request.FD(num);
                                    string sD = request.SD(num);
                                    this.wirelessStnCol.Add(sD, fD);
                                    request2.AddtoList("FA01", sD);
                                    request2.AddtoList("FA02", sD);
                                    break;
                                }
                                case 1:
                                    break;

                                default:
                                    localMsg = Message.GetMessage("E002");
                                    MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    flag = true;
                                    break;
                            }
                            if (flag)
                            {
                                break;
                            }
                        }
                        break;

                    case 0x1002:
                        localMsg = Message.GetMessage("M009");
                        MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        flag = true;
                        break;

                    default:
                        localMsg = Message.GetMessage("E002");
                        MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        flag = true;
                        break;
                }
                if (!flag)
                {
                    if (request2.Count != 0)
                    {
                        this.SendRequest(request2, new CallBackDelegate(this.Wirelessadd));
                    }
                    else
                    {
                        this.CreateHtml();
                        this.EndReadData();
                    }
                }
                else
                {
                    this.EndReadData();
                }
            }
        }

        /// <summary>
        /// Final step of every full chain. An FA01 reply sets the station type; any other reply
        /// containing a colon is split into an address, stored and registered in ColliIP, and a
        /// connection value. Lookups use DataKind.Number, unlike the mobile-terminal lookup in
        /// DtermIPadd. CreateHtml and EndReadData run whatever the ErrCode was, so this step writes
        /// a report with the data gathered so far.
        /// </summary>
        private void Wirelessadd(CArgs Ca)
        {
            bool flag = false;
            string localMsg = "";
            LISTREQUEST request = (LISTREQUEST)Ca.Out[0];
            if (this.RequestID != request.RequestID)
            {
                return;
            }
            if (!this.IsDisposed)
            {
                switch (request.ErrCode)
                {
                    case 0x1000:
                        for (int num = 0; num < request.Count; num++)
                        {
                            switch (request.MSGCode(num))
                            {
                                case -1:
                                {
                                    string fD = request.FD(num);
                                    string sD = request.SD(num);
                                    if ("FA01".Equals(request.CMD(num)))
                                    {
                                        StnData data = this.wirelessStnCol.GetCM10DataFormData(fD, StringCheck.DataKind.Number);
                                        if (data != null)
                                        {
                                            data.StnType = this.ConvTerminaltype(sD);
                                        }
                                    }
                                    else if (sD.IndexOf(':') > -1)
                                    {
                                        string[] strArray = sD.Split(new char[] { ':' });
                                        StnData stnData = this.wirelessStnCol.GetCM10DataFormData(fD, StringCheck.DataKind.Number);
                                        if (stnData != null)
                                        {
                                            stnData.IpAddress = StringCheck.ChangeIpAdress(strArray[0], true);
                                            stnData.Connect = strArray[1];
                                            this.ColliIP.SetCollisionAdr(stnData.IpAddress);
                                        }
                                    }
                                    break;
                                }
                                case 0x1002:
                                    localMsg = Message.GetMessage("M009");
                                    MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    flag = true;
                                    break;

                                case 1:
                                case 0x83:
                                    break;

                                default:
                                    localMsg = Message.GetMessage("E002");
                                    MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    flag = true;
                                    break;
                            }
                            if (flag)
                            {
                                break;
                            }
                        }
                        break;

                    case 0x1002:
                        localMsg = Message.GetMessage("M009");
                        MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        flag = true;
                        break;

                    default:
                        localMsg = Message.GetMessage("E002");
                        MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        flag = true;
                        break;
                }
                this.CreateHtml();
                this.EndReadData();
            }
        }

        /// <summary>
        /// Enables or disables the three buttons together; btnRead_Click turns them off and
        /// EndReadData turns them back on.
        /// </summary>
        private void ScreenEnable(bool flag)
        {
            this.btnRead.Enabled = flag;
            this.btnOpen.Enabled = flag;
            this.btnDisplay.Enabled = flag;
        }

        /// <summary>
        /// Synchronous host call; results come back in args.Out.
        /// </summary>
        private void SendMessage(int message, ref CArgs args)
        {
            this.ObjMATBase.SendMessage(message, ref args);
        }

        /// <summary>
        /// Sends a request whose reply goes through CallBack. It records both the RequestID and the
        /// handler, so a later SendRequest replaces both, and a reply to the earlier request is
        /// then dropped by the RequestID check.
        /// </summary>
        private void SendRequest(LISTREQUEST argreq, CallBackDelegate argev)
        {
            this.RequestID = argreq.RequestID;
            this.callBackDelegate = argev;
            CArgs args = new CArgs();
            args.SetInArguments(new object[] { PAM.LISTREQUEST, argreq });
            this.PostMessage(0x1000005, args, new CallBack(this.CallBack));
        }

        /// <summary>
        /// Reply to the 1003 port queries. The first two FD characters are removed, so "01005"
        /// becomes "005", before the entry is added to sipCol. This matches the three-digit keys
        /// that CreateHTMLSIPTRUNKData looks up. The chain continues with wireless ports, through
        /// the used-port bitmap from version H on.
        /// </summary>
        private void SIPTrunk(CArgs Ca)
        {
            bool flag = false;
            string localMsg = "";
            LISTREQUEST request = (LISTREQUEST)Ca.Out[0];
            if (this.RequestID != request.RequestID)
            {
                return;
            }
            if (!this.IsDisposed)
            {
                switch (request.ErrCode)
                {
                    case 0x1000:
                        for (int num = 0; num < request.Count; num++)
                        {
                            switch (request.MSGCode(num))
                            {
                                case -1:
                                {
                                    string fD = request.FD(num).Remove(0, 2);
                                    string sD = request.SD(num);
                                    this.sipCol.Add(sD, fD);
                                    break;
                                }
                                case 1:
                                case 0x83:
                                    break;

                                default:
                                    localMsg = Message.GetMessage("E002");
                                    MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    flag = true;
                                    break;
                            }
                            if (flag)
                            {
                                break;
                            }
                        }
                        break;

                    case 0x1002:
                        localMsg = Message.GetMessage("M009");
                        MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        flag = true;
                        break;

                    default:
                        localMsg = Message.GetMessage("E002");
                        MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        flag = true;
                        break;
                }
                if (!flag)
                {
                    if (OPProperties.CompareVersion("H") >= 0)
                    {
                        this.ReadUsedWirelessPortList();
                    }
                    else
                    {
                        this.ReadWireless();
                    }
                }
                else
                {
                    this.EndReadData();
                }
            }
        }

        /// <summary>
        /// Reapplies the tooltip state. When tooltips are allowed, Active is switched off and back
        /// on; otherwise it is switched off. Any exception is discarded.
        /// </summary>
        private void Tooltip_show()
        {
            if (this.toolTip != null)
            {
                try
                {
                    if (this.ToolTipFlag)
                    {
                        if (this.toolTip.Active)
                        {
                            this.toolTip.Active = false;
                        }
                        this.toolTip.Active = true;
                    }
                    else
                    {
                        this.toolTip.Active = false;
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Host notifications: POPFRONT carries the tooltip setting in In[0], and the visibility
        /// messages are accepted without action.
        /// </summary>
        public void ProcMessage(Plugin message, ref CArgs args)
        {
            switch (message)
            {
                case Plugin.POPFRONT:
                    this.ToolTipFlag = (bool)args.In[0];
                    break;

                case Plugin.PVISIBLE:
                case Plugin.PINVISIBLE:
                    break;
            }
        }

        /// <summary>
        /// Sets the four read flags and refreshes the read-item label.
        /// </summary>
        public void SetReadFlag(bool System, bool Card, bool Len, bool LenIP)
        {
            this.SystemFlag = System;
            this.CardFlag = Card;
            this.LenFlag = Len;
            this.LenIPFlag = LenIP;
            this.DisplayReadContent();
        }

        /// <summary>
        /// F1 opens the PDF help file from the install folder; KeyPreview lets this fire whichever
        /// control has focus.
        /// </summary>
        private void SystemConfigGui_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                Help.DisplayHelp(OPProperties.AppFullPath + @"\help\USERGUID.PDF", this.GetLocalMsg("HELP000"));
            }
        }

        /// <summary>
        /// Signature shared by all reply parsers; SendRequest stores one as callBackDelegate, and
        /// the *CallBack wrappers Invoke one on the UI thread.
        /// </summary>
        private delegate void CallBackDelegate(CArgs Ca);
    }
}

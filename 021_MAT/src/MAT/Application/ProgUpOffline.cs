/*
 * Runs an offline program-upgrade wizard as a plugin form: the user picks a folder whose checksum
 * list names the files, the form serves that folder through an FTP service reached by host
 * messages, and it polls that service to see which files have been taken. When the host starts the
 * plugin, it checks the host's connection state and the PC's address, and it may switch the PC to
 * the offline address after recording the old settings. The Preparation page lists the folder's
 * files. Next points the anonymous FTP user at the folder, starts the server and shows the Upgrade
 * page, whose timer marks files and updates progress. When every listed file is seen, the
 * anonymous user's old settings are restored and the form returns to Preparation; closing is
 * refused during a transfer and puts back the PC's address if it was changed.
 */
namespace MAT.Application
{
    using MAT.Events;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Resources;
    using System.Text;
    using System.Windows.Forms;

    /// <summary>
    /// ProcMessage is the public entry the host calls. InitializeMATPlugin stores the host object
    /// that SendMessage and PostMessage forward to, so it has to run before any FTP or connection
    /// request.
    /// </summary>
    public class ProgUpOffline : Form, MAT.Interface.IPlugin, MAT.Interface.IMATPluginBase
    {
        private const int SCREEN_PREPARTION = 0;
        private const int SCREEN_UPGRADE = 1;
        /// <summary>
        /// These are the two checksum lists looked for in the chosen folder. When both exist,
        /// CHKSUM64.TXT decides what is displayed and what CheckFileList requires.
        /// </summary>
        private const string CHECKSUM_FILE = "CHECKSUM.TXT";
        private const string CHECKSUM64_FILE = "CHKSUM64.TXT";
        /// <summary>
        /// The PC's address for the offline upgrade and the FTP server's command port: lines 1 and
        /// 2 of Offline_address.txt beside the program, or the PBX's fixed 192.168.1.250 and 21.
        /// </summary>
        internal static readonly string IPADDRESS = OfflineAddress(0, "192.168.1.250");
        /// <summary>
        /// This mask is paired with IPADDRESS when ChkIPAddress checks or changes the PC's address.
        /// </summary>
        private const string SUBNET = "255.255.255.0";
        /// <summary>
        /// Falls back to 21 when the file has no second line. It is only shown in txtPort; FTPStart
        /// passes the address alone.
        /// </summary>
        private static readonly string PORT = OfflineAddress(1, "21");
        private const string TMPFILENEME = "Program Upgradeoffline-IPAddress.txt";
        private const string HELPFILE = @"\help\USERGUID.PDF";
        /// <summary>
        /// Holds the PC's settings from before ChkIPAddress changed them, copied from
        /// frmWait.BackupIPP. They are handed back to frmWait on close to restore the PC.
        /// </summary>
        private IPProperties orgIPP = new IPProperties();
        /// <summary>
        /// Set on the first tick that returns a nonempty file list, and cleared on completion or
        /// abort. While it is true, frmMain_FormClosing refuses to close the form.
        /// </summary>
        private bool WatchFlag;
        /// <summary>
        /// The page panel now shown on the form. LoadPanel moves it back to the first tab page
        /// before showing another.
        /// </summary>
        private Panel NowPagePanel;
        /// <summary>
        /// File names read from CHECKSUM.TXT and CHKSUM64.TXT by DisplayFileList. timer_Tick uses
        /// the list of whichever checksum file appears first in the server's file list to decide
        /// which boxes count toward progress.
        /// </summary>
        private List<string> _lmFile32List = new List<string>();
        private List<string> _lmFile64List = new List<string>();
        /// <summary>
        /// True only when ChkIPAddress changed the PC's address successfully. It gates the restore
        /// offered on close.
        /// </summary>
        private bool IPChange;
        /// <summary>
        /// The anonymous FTP user's folder and password as found at plugin start, written back once
        /// an upgrade finishes.
        /// </summary>
        private string OriFolder;
        private string OriPassword;
        /// <summary>
        /// Poll interval in milliseconds, 10 seconds by default. frmMain_Load replaces it with the
        /// first line of Offline_time.txt when that line parses as an integer.
        /// </summary>
        private int WATCHTIME = 10000;
        /// <summary>
        /// Divisor for the progress percentage: the entry count of the checksum list chosen in
        /// timer_Tick.
        /// </summary>
        private int _lmFilecnt;
        /// <summary>
        /// False until a tick sees a checksum file name in the server's list. Only ticks that start
        /// with it true mark files and compute progress.
        /// </summary>
        private bool _lmListStatus;
        private IContainer components;
        private TabControl tabMain;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private Panel pnlPreparation;
        private Label lblPrepareExp3;
        private Label lblPrepareExp1;
        private Label lblPreparationTitle;
        private Panel pnlUpgrade;
        private Label lblPrepareExp4;
        private GroupBox grpPreparationFile;
        private Label lblPrepareList;
        private Label lblPrepareProgInfo;
        private Label lblPrepareFolder;
        private Button btnNext;
        private Label lblNote;
        private Label lblPrepareExp5;
        private Label lblUpgradeTitle;
        private Label lblUpgradeExp;
        private Label lblSoftInfo;
        private GroupBox grpUpgradeFile;
        private Label lblUpgradeList;
        private Label lblUpgradeProgInfo;
        private Label lblUpgradeFolder;
        private Label lblSeverInfo;
        private GroupBox grpProgress;
        private Label LblPercent;
        private ProgressBar progUpgrade;
        private Label lblProgress;
        private Button btnAbort;
        private Button btnBack;
        private GroupBox grpServerInfo;
        private Label lblPort;
        private Label lblIP;
        private TextBox txtPreparFolder;
        private TextBox txtPrepareProgInfo;
        private Button btnSerchFolder;
        private TextBox txtUpgradeFolder;
        private TextBox txtUpgradeProgInfo;
        /// <summary>
        /// Returned to the host by InitializeMATPlugin; the constructor sets it true.
        /// </summary>
        internal bool _InitializeStatus = true;
        private ToolTip toolTip;
        private Timer timer;
        private TextBox txtPort;
        private TextBox txtIPAddress;
        private Label lblPrepareExp2;
        private Panel panel1;
        private Panel panel2;
        /// <summary>
        /// The host object. It stays null until InitializeMATPlugin runs.
        /// </summary>
        private MAT.Interface.IMATBase ObjMATBase;
        /// <summary>
        /// The window handed to the host. InitializeMATPlugin fills it with this form when nothing
        /// else set it.
        /// </summary>
        internal object _ChildWindowInstance;

        /// <summary>
        /// Builds the controls and marks the plugin ready. Files are read only in Load and Shown,
        /// and the host is contacted only after it calls in.
        /// </summary>
        public ProgUpOffline()
        {
            this.InitializeComponent();
            this.SetInitializeControls();
            this.InitializeStatus = true;
        }

        private static string OfflineAddress(int line, string fixedValue)
        {
            // Any failure, whether a missing file, an unreadable file or fewer lines than asked
            // for, lands in the catch and yields fixedValue.
            try
            {
                return File.ReadAllLines(NORREVO.OPProperties.AppFullPath + @"\Offline_address.txt")[line].Trim();
            }
            catch
            {
                return fixedValue;
            }
        }

        private void SetInitializeControls()
        {
            this.lblPreparationTitle.AutoSize = true;
            this.lblUpgradeTitle.AutoSize = true;
        }

        /// <summary>
        /// Asks before stopping a transfer. Choosing Yes stops the FTP service, clears WatchFlag so
        /// the form may close, and returns to Preparation without restarting the timer.
        /// </summary>
        private void btnAbort_Click(object sender, EventArgs e)
        {
            // Pausing first keeps a tick from running while the modal question is open, since the
            // form timer still fires during MessageBox.
            this.timer.Enabled = false;
            string localMsg = this.GetLocalMsg("MSG019");
            if (DialogResult.Yes == MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk))
            {
                this.FTPStop();
                this.WatchFlag = false;
                localMsg = NORREVO.Common.Message.GetMessage("M012");
                MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.LoadPanel(0);
            }
            else
            {
                // On No the poll resumes at the same interval.
                this.timer.Enabled = true;
            }
        }

        /// <summary>
        /// Back is enabled only until the first nonempty file list arrives. This handler stops
        /// polling and switches pages; the FTP service stays as btnNext left it until the next
        /// btnNext calls FTPStop.
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e)
        {
            this.timer.Enabled = false;
            this.LoadPanel(0);
        }

        /// <summary>
        /// Opens at the current folder. On OK the choice is saved through the config manager, which
        /// reads, changes folderlm and saves so other settings survive. The list is then redrawn
        /// with the MSG022 notice allowed.
        /// </summary>
        private void btnSerchFolder_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            dialog.SelectedPath = this.txtPreparFolder.Text;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                ProgramUpgradeOfflineConfMng mng = new ProgramUpgradeOfflineConfMng();
                ProgramUpgradeOfflineConf conf = new ProgramUpgradeOfflineConf();
                mng.ReadConf(ref conf);
                conf.folderlm = dialog.SelectedPath;
                mng.SaveConf(conf);
                this.txtPreparFolder.Text = dialog.SelectedPath;
                this.toolTip.SetToolTip(this.txtPreparFolder, this.txtPreparFolder.Text);
                this.DisplayFileList(dialog.SelectedPath, true);
            }
            dialog.Dispose();
        }

        private void btnSerchFolder_MouseHover(object sender, EventArgs e)
        {
            this.Tooltip_show();
        }

        /// <summary>
        /// Moves from Preparation to Upgrade: it validates the folder and the PC's address, then
        /// repoints and restarts the FTP service, builds the checkable file grid and starts
        /// polling. Every failure shows a message and stays on Preparation.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            this.panel2.Controls.Clear();
            this.lblUpgradeList.Text = this.GetLocalMsg("LIST_OF_FILES");
            // Both checks must pass: a folder is set and every name in its checksum list exists on
            // disk.
            if ((this.txtPreparFolder.Text.Length == 0) || !this.CheckFileList(this.txtPreparFolder.Text))
            {
                MessageBox.Show(this, this.GetLocalMsg("MSG002"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                PCIPAddress address = new PCIPAddress();
                // Results other than the two handled here fall through and the upgrade continues.
                switch (address.SpecifyIPAddress())
                {
                    case ResultCheckIPAddress.IPADDRESS_NOT_OFFLINE:
                        MessageBox.Show(this, this.GetLocalMsg("MSG009"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;

                    case ResultCheckIPAddress.NOT_NETWORKAVAILABLE:
                        MessageBox.Show(this, this.GetLocalMsg("MSG008"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                }
                // Stopping first makes a server left running by an earlier attempt restart with
                // the new folder. The anonymous user must point at the folder before FTPStart;
                // because of the short-circuit, FTPStart is skipped when the user change fails.
                this.FTPStop();
                if (!this.FTPUserChange("anonymous", "anonymous", this.txtPreparFolder.Text) || !this.FTPStart(IPADDRESS))
                {
                    MessageBox.Show(this, this.GetLocalMsg("MSG014"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    this.lblUpgradeList.Text = this.GetLocalMsg("LIST_OF_FILES");
                    this.txtUpgradeFolder.Text = this.txtPreparFolder.Text;
                    this.toolTip.SetToolTip(this.txtUpgradeFolder, this.txtUpgradeFolder.Text);
                    this.txtUpgradeProgInfo.Text = this.txtPrepareProgInfo.Text;
                    this.txtIPAddress.Text = IPADDRESS;
                    this.txtPort.Text = PORT;
                    this.panel2.Controls.Clear();
                    int ix = 0;
                    // Copies each Preparation name into an unchecked ChkText on panel2, in the
                    // same six-row grid. The cast holds because DisplayFileList puts only
                    // TextBoxes in panel1.
                    foreach (TextBox box in this.panel1.Controls)
                    {
                        ChkText control = this.AddUpgradeTextFileNameControl(ix);
                        control.Text = box.Text;
                        control.Checked = false;
                        control.CheckVisible = true;
                        control.Enabled = true;
                        this.panel2.Controls.Add(control);
                        ix++;
                    }
                    // Polling starts here. WatchFlag stays false until the server reports files,
                    // so closing and Back still work.
                    this.timer.Interval = this.WATCHTIME;
                    this.timer.Enabled = true;
                    this.LblPercent.Text = "0%";
                    this.progUpgrade.Value = 0;
                    this.WatchFlag = false;
                    this.LoadPanel(1);
                }
            }
        }

        /// <summary>
        /// Returns true to cancel the plugin start. The saved FTP user info and a clear host
        /// connection check are required; the IP address check only warns or offers a change and
        /// never cancels.
        /// </summary>
        private bool ChkLoadCondition()
        {
            // Saved now so timer_Tick can restore the anonymous user once all files are taken.
            if (!this.FTPGetUserInfo("anonymous", out this.OriPassword, out this.OriFolder))
            {
                MessageBox.Show(this, this.GetLocalMsg("MSG014"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return true;
            }
            if (this.ChkPBXConnect())
            {
                return true;
            }
            this.ChkIPAddress();
            return false;
        }

        /// <summary>
        /// Compares the PC's address with IPADDRESS and SUBNET. When they differ it offers to
        /// switch the PC through frmWait, keeping the old settings in orgIPP. The other results
        /// only show a warning.
        /// </summary>
        private void ChkIPAddress()
        {
            // Resets the backup so a later restore never uses settings from an earlier run.
            this.orgIPP.Clear();
            this.IPChange = false;
            PCIPAddress address = new PCIPAddress();
            IPProperties ipProps = new IPProperties {
                IPAddress = IPADDRESS,
                Subnet = SUBNET
            };
            // Results not listed here need no action.
            switch (address.CheckIPaddress(ipProps))
            {
                case ResultCheckIPAddress.NOT_NETWORKAVAILABLE:
                    {
                        string localMsg = this.GetLocalMsg("MSG004");
                        MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;
                    }
                case ResultCheckIPAddress.MORE_THAN_ONE:
                    {
                        string localMsg = this.GetLocalMsg("MSG003");
                        MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;
                    }
                case ResultCheckIPAddress.IPV6:
                    {
                        string localMsg = this.GetLocalMsg("MSG021");
                        MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;
                    }
                case ResultCheckIPAddress.IPADDRESS_NOT_OFFLINE:
                    {
                        string question = this.GetLocalMsg("MSG001");
                        if (DialogResult.Yes == MessageBox.Show(this, question, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk))
                        {
                            frmWait wait = new frmWait(ipProps);
                            wait.ShowDialog();
                            // A change that needs a restart still counts as changed, so IPChange
                            // and the backup are kept for the restore on close.
                            if ((wait.Result == ResultChangeIPAddress.COMPLETED) || (wait.Result == ResultChangeIPAddress.COMPLETED_RESTART))
                            {
                                this.IPChange = true;
                                this.orgIPP.IPAddress = wait.BackupIPP.IPAddress;
                                this.orgIPP.Subnet = wait.BackupIPP.Subnet;
                                this.orgIPP.IsDHCP = wait.BackupIPP.IsDHCP;
                            }
                            else
                            {
                                string localMsg = this.GetLocalMsg("MSG007");
                                MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            }
                            wait.Dispose();
                            // The temp file is written once the user agrees, whether or not the
                            // change worked. It records orgIPP, which stays as Clear left it after
                            // a failure.
                            this.CreateTmpFile();
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Sends message 0x1000006 to the host. A nonempty first out value shows MSG010 and returns
        /// true, which cancels the start.
        /// </summary>
        private bool ChkPBXConnect()
        {
            MAT.Interface.CArgs args = new MAT.Interface.CArgs();
            this.SendMessage(0x1000006, ref args);
            if (args.Out[0].ToString() != "")
            {
                string localMsg = this.GetLocalMsg("MSG010");
                MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Decides whether frmMain_FormClosing should restore the old address. It does nothing
        /// unless IPChange is set. If the network is unavailable, it warns with MSG015 and skips
        /// the restore; otherwise it shows MSG012 and returns true.
        /// </summary>
        private bool ChkReturnIPAddress()
        {
            if (this.IPChange)
            {
                PCIPAddress address = new PCIPAddress();
                if (address.CheckReturnIPAddress() == ResultCheckIPAddress.NOT_NETWORKAVAILABLE)
                {
                    string localMsg = this.GetLocalMsg("MSG015");
                    MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                if (this.IPChange)
                {
                    string localMsg = this.GetLocalMsg("MSG012");
                    MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return true;
                }
                string question = this.GetLocalMsg("MSG018");
                if (DialogResult.Yes == MessageBox.Show(this, question, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True only when a checksum file exists and every name in it is present in the folder.
        /// CHKSUM64.TXT is preferred over CHECKSUM.TXT. A checksum file with no matching lines
        /// gives an empty list and so returns true.
        /// </summary>
        private bool CheckFileList(string FolderPath)
        {
            string path = "";
            if (FolderPath.Length == 0)
            {
                return false;
            }
            if (File.Exists(FolderPath + @"\CHKSUM64.TXT"))
            {
                path = FolderPath + @"\CHKSUM64.TXT";
            }
            else if (File.Exists(FolderPath + @"\CHECKSUM.TXT"))
            {
                path = FolderPath + @"\CHECKSUM.TXT";
            }
            else
            {
                path = "";
            }
            if (0 < path.Length)
            {
                List<string> fileList = new List<string>();
                this.GetChecksumFile(path, fileList);
                for (int i = 0; i < fileList.Count; i++)
                {
                    if (!File.Exists(FolderPath + @"\" + fileList[i]))
                    {
                        return false;
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Writes userdb\Program Upgradeoffline-IPAddress.txt as UTF-8, overwriting any earlier
        /// copy, and creates the folder if needed. It holds two lines, "IP Address:" and "Subnet
        /// Mask:", with the backed-up values. Errors are ignored.
        /// </summary>
        private void CreateTmpFile()
        {
            try
            {
                string path = NORREVO.OPProperties.AppFullPath + @"\userdb";
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                using (StreamWriter writer = new StreamWriter(path + @"\Program Upgradeoffline-IPAddress.txt", false, Encoding.GetEncoding("utf-8")))
                {
                    writer.WriteLine("IP Address:" + this.orgIPP.IPAddress);
                    writer.WriteLine("Subnet Mask:" + this.orgIPP.Subnet);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Places boxes column by column, six rows to a column, overlapping by one pixel so borders
        /// meet. Entry ix goes to row ix % 6 and column ix / 6. For example, ix = 7 gives row 1 and
        /// column 1, so x = 15 + (Width − 1) and y = Height − 1.
        /// </summary>
        private TextBox AddTextFileNameControl(int ix)
        {
            TextBox box = new TextBox {
                Parent = this.panel1,
                BorderStyle = BorderStyle.FixedSingle,
                ReadOnly = true
            };
            int row = ix % 6;
            int x = 15 + ((box.Width - 1) * (ix / 6));
            int y = (box.Height - 1) * row;
            box.Location = new Point(x, y);
            return box;
        }

        /// <summary>
        /// Same grid as AddTextFileNameControl with a fixed 100×20 box. For example, ix = 7 gives x
        /// = 15 + 99 = 114 and y = 19; ix = 12 starts a third column at x = 213, y = 0.
        /// </summary>
        private ChkText AddUpgradeTextFileNameControl(int ix)
        {
            ChkText box = new ChkText {
                Parent = this.panel2,
                BorderStyle = BorderStyle.FixedSingle,
                Size = new Size(100, 20),
                ReadOnly = true
            };
            int row = ix % 6;
            int x = 15 + ((box.Width - 1) * (ix / 6));
            int y = (box.Height - 1) * row;
            box.Location = new Point(x, y);
            return box;
        }

        /// <summary>
        /// Removes the file written by CreateTmpFile. Errors are ignored.
        /// </summary>
        private void DeleteTmpFile()
        {
            try
            {
                string path = NORREVO.OPProperties.AppFullPath + @"\userdb\Program Upgradeoffline-IPAddress.txt";
                File.Delete(path);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Rebuilds the Preparation list from the folder and returns whether a checksum file exists
        /// and all its files are present. Both lists are refilled first so timer_Tick has them
        /// later.
        /// </summary>
        private bool DisplayFileList(string FolderPath, bool ismsg)
        {
            bool hasChksum64 = false;
            string filePath = "";
            this.txtPrepareProgInfo.Text = "";
            this.panel1.Controls.Clear();
            this.lblPrepareList.Text = this.GetLocalMsg("LIST_OF_FILES");
            this._lmFile32List.Clear();
            this._lmFile64List.Clear();
            if (File.Exists(FolderPath + @"\CHECKSUM.TXT"))
            {
                filePath = FolderPath + @"\CHECKSUM.TXT";
                this.GetChecksumFile(filePath, this._lmFile32List);
            }
            // Checked second, so when both files exist filePath ends on CHKSUM64.TXT, and that
            // list is the one displayed.
            if (File.Exists(FolderPath + @"\CHKSUM64.TXT"))
            {
                filePath = FolderPath + @"\CHKSUM64.TXT";
                this.GetChecksumFile(filePath, this._lmFile64List);
                hasChksum64 = true;
            }
            // Neither checksum file was found, so the list stays empty and the label shows no
            // count.
            if (filePath.Length == 0)
            {
                return false;
            }
            List<string> fileList = new List<string>();
            string programInfo;
            // A third read of the chosen file collects the program information line together with
            // the names.
            this.GetChecksumFile(filePath, fileList, out programInfo);
            this.txtPrepareProgInfo.Text = programInfo;
            fileList.Sort();
            int ix = 0;
            foreach (string fileName in fileList)
            {
                // A missing file stops the build early. Boxes already added stay, and the label
                // keeps no count.
                if (!File.Exists(FolderPath + @"\" + fileName))
                {
                    return false;
                }
                TextBox control = this.AddTextFileNameControl(ix);
                control.Text = fileName;
                this.panel1.Controls.Add(control);
                ix++;
            }
            this.lblPrepareList.Text = this.GetLocalMsg("LIST_OF_FILES") + " (" + this.panel1.Controls.Count.ToString() + " " + this.GetLocalMsg("FILES") + ")";
            if (hasChksum64 && ismsg)
            {
                MessageBox.Show(this, this.GetLocalMsg("MSG022"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return true;
        }

        /// <summary>
        /// Sends the user-info request to the FTP service. On "GOOD" the password and folder come
        /// from out values 2 and 3; any other reply or an exception gives empty strings and false.
        /// </summary>
        private bool FTPGetUserInfo(string User, out string Password, out string Folder)
        {
            bool succeeded = false;
            try
            {
                MAT.Interface.CArgs args = new MAT.Interface.CArgs();
                args.SetInArguments(new object[] { "ftpacc.dll", "FTPACC_USERINFO", User });
                this.SendMessage(0x8000005, ref args);
                if ("GOOD".Equals(args.Out[0].ToString()))
                {
                    Password = args.Out[2].ToString();
                    Folder = args.Out[3].ToString();
                    succeeded = true;
                }
                else
                {
                    Password = "";
                    Folder = "";
                    succeeded = false;
                }
            }
            catch
            {
                Password = "";
                Folder = "";
                succeeded = false;
            }
            return succeeded;
        }

        /// <summary>
        /// Sends the stop request. Exceptions are logged and swallowed, so callers go on
        /// regardless.
        /// </summary>
        private void FTPStop()
        {
            try
            {
                MAT.Interface.CArgs args = new MAT.Interface.CArgs();
                args.SetInArguments(new object[] { "ftpacc.dll", "FTPACC_STOP" });
                this.SendMessage(0x8000005, ref args);
            }
            catch (Exception exception)
            {
                NORREVO.LogDiagnosing.Log("ProgramUpgradeOffline.dll", @"[LEVEL-Exception][FTPStop]{0}", new object[] { exception.ToString() });
            }
        }

        /// <summary>
        /// Sets the user's password and home folder in the FTP service. It succeeds only on a
        /// "GOOD" reply; exceptions are logged and return false.
        /// </summary>
        private bool FTPUserChange(string User, string Password, string Folder)
        {
            bool succeeded = false;
            try
            {
                MAT.Interface.CArgs args = new MAT.Interface.CArgs();
                args.SetInArguments(new object[] { "ftpacc.dll", "FTPACC_CHANGEUSERINFO", User, Password, Folder });
                this.SendMessage(0x8000005, ref args);
                if ("GOOD".Equals(args.Out[0].ToString()))
                {
                    succeeded = true;
                }
            }
            catch (Exception exception)
            {
                NORREVO.LogDiagnosing.Log("ProgramUpgradeOffline.dll", @"[LEVEL-Exception][FTPUserChange]{0}", new object[] { exception.ToString() });
            }
            return succeeded;
        }

        /// <summary>
        /// Starts the FTP service on the given address. It succeeds only on a "GOOD" reply;
        /// exceptions are logged and return false.
        /// </summary>
        private bool FTPStart(string IP)
        {
            bool succeeded = false;
            try
            {
                MAT.Interface.CArgs args = new MAT.Interface.CArgs();
                args.SetInArguments(new object[] { "ftpacc.dll", "FTPACC_START", IP });
                this.SendMessage(0x8000005, ref args);
                succeeded = "GOOD".Equals(args.Out[0].ToString());
            }
            catch (Exception exception)
            {
                NORREVO.LogDiagnosing.Log("ProgramUpgradeOffline.dll", @"[LEVEL-Exception][FTPStart]{0}", new object[] { exception.ToString() });
            }
            return succeeded;
        }

        /// <summary>
        /// Refuses to close while files are being taken. Otherwise, when ChkReturnIPAddress agrees,
        /// it restores orgIPP through frmWait before the form goes.
        /// </summary>
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.WatchFlag)
            {
                this.timer.Enabled = false;
                string localMsg = this.GetLocalMsg("MSG020");
                MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                // The timer is paused only during the message so no tick runs under it; polling
                // then continues and the close is cancelled.
                this.timer.Enabled = true;
                e.Cancel = true;
            }
            else if (this.ChkReturnIPAddress())
            {
                frmWait wait = new frmWait(this.orgIPP);
                wait.ShowDialog();
                // The temp file is deleted only after a full restore. After COMPLETED_RESTART or a
                // failure it stays on disk, still holding the old settings.
                if (wait.Result == ResultChangeIPAddress.COMPLETED)
                {
                    this.DeleteTmpFile();
                    string localMsg = this.GetLocalMsg("MSG016");
                    MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else if (wait.Result == ResultChangeIPAddress.COMPLETED_RESTART)
                {
                    string localMsg = this.GetLocalMsg("MSG006");
                    MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    string localMsg = this.GetLocalMsg("MSG017");
                    MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                wait.Dispose();
            }
        }

        /// <summary>
        /// KeyPreview is set in InitializeComponent, so F1 reaches this handler even when a child
        /// control has focus.
        /// </summary>
        private void frmMain_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                NORREVO.Common.Help.DisplayHelp(NORREVO.OPProperties.AppFullPath + @"\help\USERGUID.PDF", this.GetLocalMsg("HELP000"));
            }
        }

        /// <summary>
        /// Reads the poll interval first, then shows the saved folder and the Preparation page.
        /// Shown fills the file list after this.
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
            try
            {
                using (StreamReader reader = new StreamReader(NORREVO.OPProperties.AppFullPath + @"\Offline_time.txt"))
                {
                    try
                    {
                        // A missing file or a non-numeric line leaves WATCHTIME at its default.
                        this.WATCHTIME = int.Parse(reader.ReadLine());
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
            }
            this.InitControl();
            this.LoadPanel(0);
        }

        /// <summary>
        /// Collects each line that is exactly 10 characters long and starts with the two characters
        /// of resource L001, skipping duplicates. Read errors end the scan and keep what was
        /// gathered.
        /// </summary>
        private void GetChecksumFile(string FilePath, List<string> FileList)
        {
            try
            {
                using (StreamReader reader = new StreamReader(FilePath))
                {
                    for (string line = ""; (line = reader.ReadLine()) != null; line = "")
                    {
                        if (((line.Length == 10) && (line.Substring(0, 2) == this.GetLocalMsg("L001"))) && !FileList.Contains(line))
                        {
                            FileList.Add(line);
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same filter as the two-argument overload. The line after any line equal to resource L000
        /// becomes ProgramInfo, and a later marker overwrites an earlier one. A marker on the last
        /// line leaves ProgramInfo empty.
        /// </summary>
        private void GetChecksumFile(string FilePath, List<string> FileList, out string ProgramInfo)
        {
            ProgramInfo = "";
            try
            {
                using (StreamReader reader = new StreamReader(FilePath))
                {
                    string mes = "";
                    bool nextIsInfo = false;
                    while ((mes = reader.ReadLine()) != null)
                    {
                        if (mes == this.GetLocalMsg("L000"))
                        {
                            nextIsInfo = true;
                        }
                        else if (nextIsInfo)
                        {
                            ProgramInfo = mes;
                            nextIsInfo = false;
                        }
                        if (((mes.Length == 10) && (mes.Substring(0, 2) == this.GetLocalMsg("L001"))) && !FileList.Contains(mes))
                        {
                            FileList.Add(mes);
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Stores the host for SendMessage and PostMessage and reports the initialize status back.
        /// </summary>
        private bool InitializeMATPlugin(MAT.Interface.IMATBase Base)
        {
            this.ObjMATBase = Base;
            if (this.ChildWindowInstance == null)
            {
                this.ChildWindowInstance = this;
            }
            return this.InitializeStatus;
        }

        /// <summary>
        /// Forwards straight to the host. ObjMATBase must already be set by InitializeMATPlugin.
        /// </summary>
        private void SendMessage(int message, ref MAT.Interface.CArgs args)
        {
            this.ObjMATBase.SendMessage(message, ref args);
        }

        /// <summary>
        /// Forwards to the host's PostMessage together with the callback.
        /// </summary>
        private void PostMessage(int message, MAT.Interface.CArgs args, MAT.Interface.CallBack callBack)
        {
            this.ObjMATBase.PostMessage(message, args, callBack);
        }

        private object GetChildWindowInstance()
        {
            return this.ChildWindowInstance;
        }

        /// <summary>
        /// Loads the saved folder into the Preparation page. The list itself is built later, in
        /// ProgUpOffline_Shown.
        /// </summary>
        private void InitControl()
        {
            ProgramUpgradeOfflineConfMng mng = new ProgramUpgradeOfflineConfMng();
            ProgramUpgradeOfflineConf ProgramUpgradeOfflineConf = new ProgramUpgradeOfflineConf();
            mng.ReadConf(ref ProgramUpgradeOfflineConf);
            this.txtPreparFolder.Text = ProgramUpgradeOfflineConf.folderlm;
            this.toolTip.SetToolTip(this.txtPreparFolder, this.txtPreparFolder.Text);
        }

        /// <summary>
        /// Shows a page by moving its panel onto the form at the origin. Page 1 also resets Back to
        /// enabled and Abort to disabled. Any other number reattaches the current panel.
        /// </summary>
        private void LoadPanel(int Page)
        {
            if (this.NowPagePanel != null)
            {
                // The leaving panel is parked on the first tab page, so only one page panel sits
                // on the form at a time.
                this.NowPagePanel.Parent = this.tabMain.TabPages[0];
            }
            switch (Page)
            {
                case 0:
                    this.NowPagePanel = this.pnlPreparation;
                    break;

                case 1:
                    this.NowPagePanel = this.pnlUpgrade;
                    this.btnBack.Enabled = true;
                    this.btnAbort.Enabled = false;
                    break;
            }
            this.NowPagePanel.Parent = this;
            this.NowPagePanel.Location = new Point(0, 0);
        }

        /// <summary>
        /// Only the Start message is handled. When ChkLoadCondition reports a blocking condition,
        /// the out arguments carry "CANCEL" back to the host.
        /// </summary>
        public void ProcMessage(MAT.Events.Plugin message, ref MAT.Interface.CArgs args)
        {
            if (message != MAT.Events.Plugin.Start)
            {
                return;
            }
            if (this.ChkLoadCondition())
            {
                args.SetOutArguments(new object[] { "CANCEL" });
            }
        }

        /// <summary>
        /// Looks up a localized string. A missing key gives null from ResourceManager.
        /// </summary>
        private string GetLocalMsg(string Key)
        {
            return MAT.Application.Properties.Resources.ResourceManager.GetString(Key);
        }

        /// <summary>
        /// Turning the tooltip off and on again makes it show afresh on each hover, always as a
        /// balloon.
        /// </summary>
        private void Tooltip_show()
        {
            if (this.toolTip != null)
            {
                try
                {
                    this.toolTip.IsBalloon = true;
                    if (this.toolTip.Active)
                    {
                        this.toolTip.Active = false;
                    }
                    this.toolTip.Active = true;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Like Tooltip_show, but the caller picks the style. Both folder boxes ask for a plain
        /// tooltip.
        /// </summary>
        private void Tooltip_show(bool flag)
        {
            if (this.toolTip != null)
            {
                try
                {
                    if (flag)
                    {
                        this.toolTip.IsBalloon = true;
                    }
                    else
                    {
                        this.toolTip.IsBalloon = false;
                    }
                    if (this.toolTip.Active)
                    {
                        this.toolTip.Active = false;
                    }
                    this.toolTip.Active = true;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// One poll of the FTP service's file list. The timer is off while the tick runs and is
        /// turned back on only by paths that keep polling. Completion, an error reply or an
        /// exception from the host leave it off.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            this.timer.Enabled = false;
            MAT.Interface.CArgs args = new MAT.Interface.CArgs();
            args.SetInArguments(new object[] { "ftpacc.dll", "FTPACC_FILELIST" });
            this.SendMessage(0x8000005, ref args);
            if ("GOOD".Equals(args.Out[0].ToString()))
            {
                // An empty list means nothing has been taken yet, so the poll just re-arms.
                if (args.Out[1].ToString().Length == 0)
                {
                    this.timer.Enabled = true;
                }
                else
                {
                    ProgramUpgradeOfflineConfMng mng;
                    // The first nonempty reply starts the watch. From then on Back is locked,
                    // Abort is live and closing is refused.
                    if (!this.WatchFlag)
                    {
                        this.WatchFlag = true;
                        this.btnBack.Enabled = false;
                        this.btnAbort.Enabled = true;
                        this._lmListStatus = false;
                    }
                    // Names come tab-separated.
                    string[] names = args.Out[1].ToString().Split(new char[] { '\t' });
                    if (this._lmListStatus)
                    {
                        // The final split element is skipped. Names match box text ignoring case,
                        // and each name checks at most one box.
                        for (int i = 0; i < (names.Length - 1); i++)
                        {
                            foreach (ChkText box in this.panel2.Controls)
                            {
                                if (box.Text.ToUpper() == names[i].ToUpper())
                                {
                                    box.Checked = true;
                                    break;
                                }
                            }
                        }
                        // Counts checked boxes among those still visible. Boxes hidden for not
                        // being in the chosen list never block completion, and with no visible box
                        // the upgrade counts as done.
                        bool flag = true;
                        int checkedCount = 0;
                        foreach (ChkText box in this.panel2.Controls)
                        {
                            if (!box.CheckVisible)
                            {
                                continue;
                            }
                            if (!box.Checked)
                            {
                                flag = false;
                                continue;
                            }
                            checkedCount++;
                        }
                        if (flag)
                        {
                            this.progUpgrade.Value = 100;
                            this.LblPercent.Text = "100%";
                            this.WatchFlag = false;
                            this.FTPStop();
                            string localMsg = "";
                            // Puts back the anonymous user's saved folder and password, then
                            // reloads the saved folder's list without MSG022. MSG011 follows
                            // either way.
                            if (this.FTPUserChange("anonymous", this.OriPassword, this.OriFolder))
                            {
                                mng = new ProgramUpgradeOfflineConfMng();
                                ProgramUpgradeOfflineConf ProgramUpgradeOfflineConf = new ProgramUpgradeOfflineConf();
                                mng.ReadConf(ref ProgramUpgradeOfflineConf);
                                this.txtPreparFolder.Text = ProgramUpgradeOfflineConf.folderlm;
                                this.toolTip.SetToolTip(this.txtPreparFolder, this.txtPreparFolder.Text);
                                this.DisplayFileList(ProgramUpgradeOfflineConf.folderlm, false);
                            }
                            else
                            {
                                localMsg = this.GetLocalMsg("MSG000");
                                MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            }
                            localMsg = this.GetLocalMsg("MSG011");
                            MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            this.LoadPanel(0);
                        }
                        else
                        {
                            // Truncates toward zero, then clamps to the bar's range. For example,
                            // 3 checked of 8 listed gives 37.5, so 37%.
                            int percent = (int)((checkedCount * 100.0) / ((double)this._lmFilecnt));
                            if (this.progUpgrade.Maximum < percent)
                            {
                                percent = this.progUpgrade.Maximum;
                            }
                            else if (percent < this.progUpgrade.Minimum)
                            {
                                percent = this.progUpgrade.Minimum;
                            }
                            this.progUpgrade.Value = percent;
                            this.LblPercent.Text = this.progUpgrade.Value + "%";
                            this.timer.Enabled = true;
                        }
                    }
                    else
                    {
                        // Before any file is counted, the tick waits for a checksum file name in
                        // the list. The first one found picks the list: boxes not in it are hidden
                        // and disabled, and the divisor and label count are set. Marking starts on
                        // the next tick.
                        foreach (string name in names)
                        {
                            if (name.Equals("CHECKSUM.TXT", StringComparison.CurrentCultureIgnoreCase))
                            {
                                this._lmListStatus = true;
                                foreach (ChkText box in this.panel2.Controls)
                                {
                                    bool listed = false;
                                    foreach (string listedName in this._lmFile32List)
                                    {
                                        if (box.Text.Equals(listedName))
                                        {
                                            listed = true;
                                            break;
                                        }
                                    }
                                    if (!listed)
                                    {
                                        box.CheckVisible = false;
                                        box.Enabled = false;
                                    }
                                }
                                this._lmFilecnt = this._lmFile32List.Count;
                                this.lblUpgradeList.Text = this.GetLocalMsg("LIST_OF_FILES") + " (" + this._lmFile32List.Count.ToString() + " " + this.GetLocalMsg("FILES") + ")";
                                break;
                            }
                            if (name.Equals("CHKSUM64.TXT", StringComparison.CurrentCultureIgnoreCase))
                            {
                                this._lmListStatus = true;
                                foreach (ChkText box in this.panel2.Controls)
                                {
                                    bool listed = false;
                                    foreach (string listedName in this._lmFile64List)
                                    {
                                        if (box.Text.Equals(listedName))
                                        {
                                            listed = true;
                                            break;
                                        }
                                    }
                                    if (!listed)
                                    {
                                        box.CheckVisible = false;
                                        box.Enabled = false;
                                    }
                                }
                                this._lmFilecnt = this._lmFile64List.Count;
                                this.lblUpgradeList.Text = this.GetLocalMsg("LIST_OF_FILES") + " (" + this._lmFile64List.Count.ToString() + " " + this.GetLocalMsg("FILES") + ")";
                                break;
                            }
                        }
                        // The tick that picks the list, or one that finds no checksum name, just
                        // re-arms the poll.
                        this.timer.Enabled = true;
                    }
                }
            }
            else
            {
                // Both error replies return to Preparation without re-arming the timer. Only the
                // message differs, depending on whether the service reported "TRANSFER ERROR".
                string localMsg;
                if (args.Out[0].ToString() == "TRANSFER ERROR")
                {
                    localMsg = this.GetLocalMsg("MSG013");
                    MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.LoadPanel(0);
                }
                else
                {
                    localMsg = this.GetLocalMsg("MSG014");
                    MessageBox.Show(this, localMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.LoadPanel(0);
                }
            }
        }

        private void txtPreparFolder_MouseHover(object sender, EventArgs e)
        {
            this.Tooltip_show(false);
        }

        private void txtUpgradeFolder_MouseHover(object sender, EventArgs e)
        {
            this.Tooltip_show(false);
        }

        /// <summary>
        /// Disposes the designer container, which owns the tooltip and the timer, before the form's
        /// own disposal.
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
        /// Builds both page panels inside tab pages and applies the localized resources. It wires
        /// the event handlers, makes the form topmost and enables KeyPreview for F1. The timer
        /// interval is left to btnNext_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager manager = new ComponentResourceManager(typeof(ProgUpOffline));
            this.tabMain = new TabControl();
            this.tabPage1 = new TabPage();
            this.pnlPreparation = new Panel();
            this.lblPrepareExp2 = new Label();
            this.btnNext = new Button();
            this.lblNote = new Label();
            this.lblPrepareExp5 = new Label();
            this.grpPreparationFile = new GroupBox();
            this.panel1 = new Panel();
            this.btnSerchFolder = new Button();
            this.txtPreparFolder = new TextBox();
            this.txtPrepareProgInfo = new TextBox();
            this.lblPrepareList = new Label();
            this.lblPrepareProgInfo = new Label();
            this.lblPrepareFolder = new Label();
            this.lblPrepareExp4 = new Label();
            this.lblPrepareExp3 = new Label();
            this.lblPrepareExp1 = new Label();
            this.lblPreparationTitle = new Label();
            this.tabPage2 = new TabPage();
            this.pnlUpgrade = new Panel();
            this.btnAbort = new Button();
            this.btnBack = new Button();
            this.grpServerInfo = new GroupBox();
            this.txtPort = new TextBox();
            this.txtIPAddress = new TextBox();
            this.lblPort = new Label();
            this.lblIP = new Label();
            this.lblSeverInfo = new Label();
            this.grpProgress = new GroupBox();
            this.LblPercent = new Label();
            this.progUpgrade = new ProgressBar();
            this.lblProgress = new Label();
            this.lblSoftInfo = new Label();
            this.grpUpgradeFile = new GroupBox();
            this.panel2 = new Panel();
            this.txtUpgradeFolder = new TextBox();
            this.txtUpgradeProgInfo = new TextBox();
            this.lblUpgradeList = new Label();
            this.lblUpgradeProgInfo = new Label();
            this.lblUpgradeFolder = new Label();
            this.lblUpgradeExp = new Label();
            this.lblUpgradeTitle = new Label();
            this.toolTip = new ToolTip(this.components);
            this.timer = new Timer(this.components);
            this.tabMain.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.pnlPreparation.SuspendLayout();
            this.grpPreparationFile.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.pnlUpgrade.SuspendLayout();
            this.grpServerInfo.SuspendLayout();
            this.grpProgress.SuspendLayout();
            this.grpUpgradeFile.SuspendLayout();
            base.SuspendLayout();
            this.tabMain.Controls.Add(this.tabPage1);
            this.tabMain.Controls.Add(this.tabPage2);
            manager.ApplyResources(this.tabMain, "tabMain");
            this.tabMain.Name = "tabMain";
            this.tabMain.SelectedIndex = 0;
            this.tabPage1.Controls.Add(this.pnlPreparation);
            manager.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            this.pnlPreparation.Controls.Add(this.lblPrepareExp2);
            this.pnlPreparation.Controls.Add(this.btnNext);
            this.pnlPreparation.Controls.Add(this.lblNote);
            this.pnlPreparation.Controls.Add(this.lblPrepareExp5);
            this.pnlPreparation.Controls.Add(this.grpPreparationFile);
            this.pnlPreparation.Controls.Add(this.lblPrepareExp4);
            this.pnlPreparation.Controls.Add(this.lblPrepareExp3);
            this.pnlPreparation.Controls.Add(this.lblPrepareExp1);
            this.pnlPreparation.Controls.Add(this.lblPreparationTitle);
            manager.ApplyResources(this.pnlPreparation, "pnlPreparation");
            this.pnlPreparation.Name = "pnlPreparation";
            manager.ApplyResources(this.lblPrepareExp2, "lblPrepareExp2");
            this.lblPrepareExp2.Name = "lblPrepareExp2";
            manager.ApplyResources(this.btnNext, "btnNext");
            this.btnNext.Name = "btnNext";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new EventHandler(this.btnNext_Click);
            manager.ApplyResources(this.lblNote, "lblNote");
            this.lblNote.Name = "lblNote";
            manager.ApplyResources(this.lblPrepareExp5, "lblPrepareExp5");
            this.lblPrepareExp5.Name = "lblPrepareExp5";
            this.grpPreparationFile.Controls.Add(this.panel1);
            this.grpPreparationFile.Controls.Add(this.btnSerchFolder);
            this.grpPreparationFile.Controls.Add(this.txtPreparFolder);
            this.grpPreparationFile.Controls.Add(this.txtPrepareProgInfo);
            this.grpPreparationFile.Controls.Add(this.lblPrepareList);
            this.grpPreparationFile.Controls.Add(this.lblPrepareProgInfo);
            this.grpPreparationFile.Controls.Add(this.lblPrepareFolder);
            manager.ApplyResources(this.grpPreparationFile, "grpPreparationFile");
            this.grpPreparationFile.Name = "grpPreparationFile";
            this.grpPreparationFile.TabStop = false;
            manager.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = Color.Transparent;
            this.panel1.Name = "panel1";
            manager.ApplyResources(this.btnSerchFolder, "btnSerchFolder");
            this.btnSerchFolder.Name = "btnSerchFolder";
            this.toolTip.SetToolTip(this.btnSerchFolder, manager.GetString("btnSerchFolder.ToolTip"));
            this.btnSerchFolder.UseVisualStyleBackColor = true;
            this.btnSerchFolder.Click += new EventHandler(this.btnSerchFolder_Click);
            this.btnSerchFolder.MouseHover += new EventHandler(this.btnSerchFolder_MouseHover);
            this.txtPreparFolder.BackColor = SystemColors.Control;
            this.txtPreparFolder.BorderStyle = BorderStyle.FixedSingle;
            manager.ApplyResources(this.txtPreparFolder, "txtPreparFolder");
            this.txtPreparFolder.Name = "txtPreparFolder";
            this.txtPreparFolder.ReadOnly = true;
            this.txtPreparFolder.MouseHover += new EventHandler(this.txtPreparFolder_MouseHover);
            this.txtPrepareProgInfo.BackColor = SystemColors.Control;
            this.txtPrepareProgInfo.BorderStyle = BorderStyle.FixedSingle;
            manager.ApplyResources(this.txtPrepareProgInfo, "txtPrepareProgInfo");
            this.txtPrepareProgInfo.Name = "txtPrepareProgInfo";
            this.txtPrepareProgInfo.ReadOnly = true;
            manager.ApplyResources(this.lblPrepareList, "lblPrepareList");
            this.lblPrepareList.Name = "lblPrepareList";
            manager.ApplyResources(this.lblPrepareProgInfo, "lblPrepareProgInfo");
            this.lblPrepareProgInfo.Name = "lblPrepareProgInfo";
            manager.ApplyResources(this.lblPrepareFolder, "lblPrepareFolder");
            this.lblPrepareFolder.Name = "lblPrepareFolder";
            manager.ApplyResources(this.lblPrepareExp4, "lblPrepareExp4");
            this.lblPrepareExp4.Name = "lblPrepareExp4";
            manager.ApplyResources(this.lblPrepareExp3, "lblPrepareExp3");
            this.lblPrepareExp3.Name = "lblPrepareExp3";
            manager.ApplyResources(this.lblPrepareExp1, "lblPrepareExp1");
            this.lblPrepareExp1.Name = "lblPrepareExp1";
            manager.ApplyResources(this.lblPreparationTitle, "lblPreparationTitle");
            this.lblPreparationTitle.Name = "lblPreparationTitle";
            this.tabPage2.Controls.Add(this.pnlUpgrade);
            manager.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            this.pnlUpgrade.Controls.Add(this.btnAbort);
            this.pnlUpgrade.Controls.Add(this.btnBack);
            this.pnlUpgrade.Controls.Add(this.grpServerInfo);
            this.pnlUpgrade.Controls.Add(this.lblSeverInfo);
            this.pnlUpgrade.Controls.Add(this.grpProgress);
            this.pnlUpgrade.Controls.Add(this.lblProgress);
            this.pnlUpgrade.Controls.Add(this.lblSoftInfo);
            this.pnlUpgrade.Controls.Add(this.grpUpgradeFile);
            this.pnlUpgrade.Controls.Add(this.lblUpgradeExp);
            this.pnlUpgrade.Controls.Add(this.lblUpgradeTitle);
            manager.ApplyResources(this.pnlUpgrade, "pnlUpgrade");
            this.pnlUpgrade.Name = "pnlUpgrade";
            manager.ApplyResources(this.btnAbort, "btnAbort");
            this.btnAbort.Name = "btnAbort";
            this.btnAbort.UseVisualStyleBackColor = true;
            this.btnAbort.Click += new EventHandler(this.btnAbort_Click);
            manager.ApplyResources(this.btnBack, "btnBack");
            this.btnBack.Name = "btnBack";
            this.btnBack.UseVisualStyleBackColor = true;
            this.btnBack.Click += new EventHandler(this.btnBack_Click);
            this.grpServerInfo.Controls.Add(this.txtPort);
            this.grpServerInfo.Controls.Add(this.txtIPAddress);
            this.grpServerInfo.Controls.Add(this.lblPort);
            this.grpServerInfo.Controls.Add(this.lblIP);
            manager.ApplyResources(this.grpServerInfo, "grpServerInfo");
            this.grpServerInfo.Name = "grpServerInfo";
            this.grpServerInfo.TabStop = false;
            this.txtPort.BackColor = SystemColors.Control;
            this.txtPort.BorderStyle = BorderStyle.FixedSingle;
            manager.ApplyResources(this.txtPort, "txtPort");
            this.txtPort.Name = "txtPort";
            this.txtPort.ReadOnly = true;
            this.txtIPAddress.BorderStyle = BorderStyle.FixedSingle;
            manager.ApplyResources(this.txtIPAddress, "txtIPAddress");
            this.txtIPAddress.Name = "txtIPAddress";
            this.txtIPAddress.ReadOnly = true;
            manager.ApplyResources(this.lblPort, "lblPort");
            this.lblPort.Name = "lblPort";
            manager.ApplyResources(this.lblIP, "lblIP");
            this.lblIP.Name = "lblIP";
            manager.ApplyResources(this.lblSeverInfo, "lblSeverInfo");
            this.lblSeverInfo.Name = "lblSeverInfo";
            this.grpProgress.Controls.Add(this.LblPercent);
            this.grpProgress.Controls.Add(this.progUpgrade);
            manager.ApplyResources(this.grpProgress, "grpProgress");
            this.grpProgress.Name = "grpProgress";
            this.grpProgress.TabStop = false;
            manager.ApplyResources(this.LblPercent, "LblPercent");
            this.LblPercent.Name = "LblPercent";
            manager.ApplyResources(this.progUpgrade, "progUpgrade");
            this.progUpgrade.Name = "progUpgrade";
            manager.ApplyResources(this.lblProgress, "lblProgress");
            this.lblProgress.Name = "lblProgress";
            manager.ApplyResources(this.lblSoftInfo, "lblSoftInfo");
            this.lblSoftInfo.Name = "lblSoftInfo";
            this.grpUpgradeFile.Controls.Add(this.panel2);
            this.grpUpgradeFile.Controls.Add(this.txtUpgradeFolder);
            this.grpUpgradeFile.Controls.Add(this.txtUpgradeProgInfo);
            this.grpUpgradeFile.Controls.Add(this.lblUpgradeList);
            this.grpUpgradeFile.Controls.Add(this.lblUpgradeProgInfo);
            this.grpUpgradeFile.Controls.Add(this.lblUpgradeFolder);
            manager.ApplyResources(this.grpUpgradeFile, "grpUpgradeFile");
            this.grpUpgradeFile.Name = "grpUpgradeFile";
            this.grpUpgradeFile.TabStop = false;
            manager.ApplyResources(this.panel2, "panel2");
            this.panel2.BackColor = Color.Transparent;
            this.panel2.Name = "panel2";
            this.txtUpgradeFolder.BackColor = SystemColors.Control;
            this.txtUpgradeFolder.BorderStyle = BorderStyle.FixedSingle;
            manager.ApplyResources(this.txtUpgradeFolder, "txtUpgradeFolder");
            this.txtUpgradeFolder.Name = "txtUpgradeFolder";
            this.txtUpgradeFolder.ReadOnly = true;
            this.txtUpgradeFolder.MouseHover += new EventHandler(this.txtUpgradeFolder_MouseHover);
            this.txtUpgradeProgInfo.BackColor = SystemColors.Control;
            this.txtUpgradeProgInfo.BorderStyle = BorderStyle.FixedSingle;
            manager.ApplyResources(this.txtUpgradeProgInfo, "txtUpgradeProgInfo");
            this.txtUpgradeProgInfo.Name = "txtUpgradeProgInfo";
            this.txtUpgradeProgInfo.ReadOnly = true;
            manager.ApplyResources(this.lblUpgradeList, "lblUpgradeList");
            this.lblUpgradeList.Name = "lblUpgradeList";
            manager.ApplyResources(this.lblUpgradeProgInfo, "lblUpgradeProgInfo");
            this.lblUpgradeProgInfo.Name = "lblUpgradeProgInfo";
            manager.ApplyResources(this.lblUpgradeFolder, "lblUpgradeFolder");
            this.lblUpgradeFolder.Name = "lblUpgradeFolder";
            manager.ApplyResources(this.lblUpgradeExp, "lblUpgradeExp");
            this.lblUpgradeExp.Name = "lblUpgradeExp";
            manager.ApplyResources(this.lblUpgradeTitle, "lblUpgradeTitle");
            this.lblUpgradeTitle.Name = "lblUpgradeTitle";
            this.toolTip.IsBalloon = true;
            this.timer.Tick += new EventHandler(this.timer_Tick);
            manager.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.tabMain);
            base.KeyPreview = true;
            base.Name = "ProgUpOffline";
            base.TopMost = true;
            base.Load += new EventHandler(this.frmMain_Load);
            base.Shown += new EventHandler(this.ProgUpOffline_Shown);
            base.FormClosing += new FormClosingEventHandler(this.frmMain_FormClosing);
            base.KeyDown += new KeyEventHandler(this.frmMain_KeyDown);
            this.tabMain.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.pnlPreparation.ResumeLayout(false);
            this.pnlPreparation.PerformLayout();
            this.grpPreparationFile.ResumeLayout(false);
            this.grpPreparationFile.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.pnlUpgrade.ResumeLayout(false);
            this.pnlUpgrade.PerformLayout();
            this.grpServerInfo.ResumeLayout(false);
            this.grpServerInfo.PerformLayout();
            this.grpProgress.ResumeLayout(false);
            this.grpProgress.PerformLayout();
            this.grpUpgradeFile.ResumeLayout(false);
            this.grpUpgradeFile.PerformLayout();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Builds the file list once the form is visible, so MSG022 can show over it. This needs
        /// txtPreparFolder filled in by InitControl during Load.
        /// </summary>
        private void ProgUpOffline_Shown(object sender, EventArgs e)
        {
            this.DisplayFileList(this.txtPreparFolder.Text, true);
        }

        private object ChildWindowInstance
        {
            get
            {
                return this._ChildWindowInstance;
            }
            set
            {
                this._ChildWindowInstance = value;
            }
        }

        private bool InitializeStatus
        {
            get
            {
                return this._InitializeStatus;
            }
            set
            {
                this._InitializeStatus = value;
            }
        }
   
        /// <summary>
        /// Adds obj to c on c's UI thread, marshalling through Invoke when called from another
        /// thread. Errors inside the marshalled add are swallowed, and the method always returns
        /// true.
        /// </summary>
        private bool AddToControl(System.Windows.Forms.Control c, System.Windows.Forms.Control obj)
        {
            System.Windows.Forms.MethodInvoker method = null;
            if (c.InvokeRequired)
            {
                if (method == null)
                {
                    method = new System.Windows.Forms.MethodInvoker(() => {
                        try
                        {
                            c.Controls.Add(obj);
                        }
                        catch
                        {
                        }
                    });
                }
                c.Invoke(method);
            }
            else
            {
                c.Controls.Add(obj);
            }
            return true;
        }
   
        /// <summary>
        /// Calls a public or non-public instance method by name through reflection, on this form's
        /// UI thread. Every exception, including a missing method, is swallowed.
        /// </summary>
        private void ExecMethod(object obj, string name, params object[] args)
        {
            System.Windows.Forms.MethodInvoker method = null;
            if (this.InvokeRequired)
            {
                try
                {
                    if (method == null)
                    {
                        method = new System.Windows.Forms.MethodInvoker(() => {
                            obj.GetType().InvokeMember(name, System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, obj, args);
                        });
                    }
                    this.Invoke(method);
                    return;
                }
                catch
                {
                    return;
                }
            }
            try
            {
                obj.GetType().InvokeMember(name, System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, obj, args);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs InitializeComponent on the UI thread, marshalling through Invoke when needed.
        /// Errors are swallowed.
        /// </summary>
        private void InitComponent()
        {
            System.Windows.Forms.MethodInvoker method = null;
            if (this.InvokeRequired)
            {
                try
                {
                    if (method == null)
                    {
                        method = new System.Windows.Forms.MethodInvoker(() => {
                            this.InitializeComponent();
                        });
                    }
                    this.Invoke(method);
                    return;
                }
                catch
                {
                    return;
                }
            }
            try
            {
                this.InitializeComponent();
            }
            catch
            {
            }
        }
    }
}

/*
 * Shows a live trace in a read-only rich text box and can copy it into a rotating set of log
 * files. A thread-pool timer polls the parent's IOTrace, marshals onto the UI thread, and either
 * appends the text or holds it in a pending buffer while the user has a selection. When logging is
 * on, each batch is also written to Trc_<alias>NNN.log, and the number moves to the next file once
 * the size limit would be reached. Menu choices, log folder, file number, size limits and window
 * geometry live in a TraceSt that is read from Trace.conf in init and written back on close or
 * when the size dialog is confirmed.
 */
namespace MAT.Application
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;
    using NORREVO;
    using NORREVO.Common;

    public class frmTrace : Form
    {
        /// <summary>
        /// Has the same value, 1,000,000, as the 0xf4240 literal that caps both the displayed text
        /// and the pending buffer in DisplayScreen.
        /// </summary>
        private const int _DISPLAYMAXSIZE = 1000000;
        /// <summary>
        /// Persists the form's settings to Trace.conf; init reads it and FormClosing and the size
        /// dialog write it.
        /// </summary>
        private ViewState<TraceSt> cView = new ViewState<TraceSt>("Trace.conf");
        private IContainer components;
        private TraceDialog _parent;
        private System.IO.StreamWriter _Files;
        private FormWindowState _fws;
        /// <summary>
        /// Volatile because DisplayScreen reads it on the polling path, while the menu handlers and
        /// init set it.
        /// </summary>
        private volatile bool mLog;
        private System.Threading.Timer _timer;
        private ToolTip toolTip1;
        private MenuStrip mnuTrace;
        private ContextMenuStrip ctMenuOption;
        private ToolStripSeparator toolStripSeparator1;
        public ToolStripMenuItem tsMenuOption;
        public ToolStripMenuItem secToolStripMenuItem;
        public ToolStripMenuItem FiledelToolStripMenuItem;
        public ToolStripMenuItem secToolStripMenuItem1;
        public ToolStripMenuItem minToolStripMenuItem;
        public ToolStripMenuItem stopToolStripMenuItem;
        public ToolStripMenuItem releaseToolStripMenuItem;
        public RichTextBox richTrace;
        public Button btnClear;
        public Button btnClose;
        public Button btnStamp;
        public ContextMenuStrip ctMenuFunction;
        public ToolStripMenuItem copyToolStripMenuItem;
        public ToolStripMenuItem timeStampToolStripMenuItem;
        public ToolStripMenuItem FileToolStripMenuItem;
        private System.Windows.Forms.Timer tmrStamp;
        public ToolStripMenuItem settingToolStripMenuItem;
        private ToolStripMenuItem captureFileSizeToolStripMenuItem;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel tssAlias;
        private ToolStripStatusLabel tssPath;
        private ToolStripStatusLabel tssLength;
        /// <summary>
        /// Size limit for one log file, compared with file length plus new characters in fileUp;
        /// init clamps it to the range 1,000,000 to 99,000,000.
        /// </summary>
        public long fSize = 1000000L;
        /// <summary>
        /// Number of log files in the rotation; init clamps it to 1..999, which fits the
        /// three-digit number in FileName.
        /// </summary>
        public long fCnt = 10L;
        private TraceSt st = new TraceSt();
        /// <summary>
        /// Held while the display is cleared, while the first log file is deleted after logging is
        /// switched on, and while log files are deleted.
        /// </summary>
        private readonly object syncSocket = new object();
        /// <summary>
        /// Trace text received while the user has a selection or the display is full; it is added
        /// to the box on the next unblocked poll or on Clear.
        /// </summary>
        private volatile string strbf = "";
        private volatile int mFileNo = 1;
        private string _Alias = "";
        private string mPath = "";
        private volatile StringBuilder _sbbuffer = new StringBuilder();

        public frmTrace(TraceDialog argparent, string argAlias)
        {
            this.InitializeComponent();
            this._parent = argparent;
            this._Alias = argAlias;
            TimerCallback callback = new TimerCallback(this.DisplayScreen);
            // Polling is created stopped and starts from frmTrace_Load, once the window handle
            // exists; it then repeats every 200 ms until the first tick changes the schedule.
            this._timer = new System.Threading.Timer(callback, null, Timeout.Infinite, 200);
        }

        /// <summary>
        /// Returns the files in dir whose names match the wildcard pattern file.
        /// </summary>
        public string[] Search(string dir, string file)
        {
            return Directory.GetFiles(dir, file);
        }

        /// <summary>
        /// Current log file number; writes above fCnt wrap to 1, and every write is mirrored into
        /// st.Cnt so the number survives a restart. With fCnt 10, incrementing from 10 gives 11,
        /// which is stored as 1.
        /// </summary>
        private int FileNo
        {
            get => 
                this.mFileNo;
            set
            {
                if (value > this.fCnt)
                {
                    this.mFileNo = 1;
                }
                else
                {
                    this.mFileNo = value;
                }
                this.st.Cnt = this.mFileNo;
            }
        }

        /// <summary>
        /// For example, alias "A" and file number 7 give "Trc_A007.log".
        /// </summary>
        private string FileName =>
            ("Trc_" + this._Alias + this.FileNo.ToString("000") + ".log");

        private void frmTrace_Activated(object sender, EventArgs e)
        {
            // Setting TopMost on and then off brings the window to the front without leaving it
            // always on top.
            base.Show();
            base.TopMost = true;
            base.TopMost = false;
            base.Activate();
        }

        private void frmTrace_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set in InitializeComponent, so F1 reaches the form even when a child
            // control has focus; Handled stops the key from going further.
            if (e.KeyCode == Keys.F1)
            {
                NORREVO.Common.Help.DisplayHelp(NORREVO.OPProperties.AppFullPath + @"\Help\USERGUID.PDF", "h_cmd_trace");
                e.Handled = true;
            }
        }

        private void btnStamp_Click(object sender, EventArgs e)
        {
            this.SetStamp();
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            bool lockTaken = false;
            try
            {
                // The pending buffer is shown at once after the box is emptied, so text held back
                // during a selection is kept rather than lost.
                Monitor.Enter(this.syncSocket, ref lockTaken);
                try
                {
                    this.richTrace.SuspendLayout();
                    this.richTrace.Clear();
                    this.richTrace.AppendText(this.strbf);
                    this.strbf = "";
                    this.richTrace.ResumeLayout();
                    // The status shows "displayed length:pending length"; after a clear the second
                    // figure is 0.
                    this.tssLength.Text = this.richTrace.Text.Length.ToString() + ":" + this.strbf.Length;
                }
                catch
                {
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this.syncSocket);
                }
            }
        }

        private void TimeStampItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem) sender;
            // Works like a radio group: every sibling except separators is unchecked, then the
            // clicked item is checked.
            for (int i = 0; i < item.Owner.Items.Count; i++)
            {
                if (!(item.Owner.Items[i] is ToolStripSeparator))
                {
                    ToolStripMenuItem item2 = (ToolStripMenuItem) item.Owner.Items[i];
                    item2.Checked = false;
                }
            }
            item.Checked = true;
            // Tags come from InitializeComponent as "10", "30", "60" and "0"; 0 stops the stamp
            // timer, and any other value becomes an interval in milliseconds, for example 30 gives
            // 30,000.
            int seconds = int.Parse(item.Tag.ToString());
            if (seconds == 0)
            {
                this.tmrStamp.Enabled = false;
            }
            else
            {
                this.tmrStamp.Interval = seconds * 0x3e8;
                this.tmrStamp.Enabled = true;
            }
            this.st.MenuTimeS = seconds.ToString();
        }

        /// <summary>
        /// Tag "0" is the item that picks a folder and starts logging, and tag "1" is the item that
        /// stops it; the chosen tag is stored in st.MenuLog for init.
        /// </summary>
        private void FileoutputItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem) sender;
            int num = int.Parse(item.Tag.ToString());
            ToolStripMenuItem item2 = (ToolStripMenuItem) sender;
            foreach (ToolStripMenuItem item3 in item2.Owner.Items)
            {
                item3.Checked = false;
            }
            if (num == 0)
            {
                // Without a saved folder the browser starts at the application's logfiles folder;
                // if the dialog is cancelled GetFolderPath returns "", and the loop below then
                // takes the release branch and turns logging off.
                if (this.st.LogPath.Length == 0)
                {
                    this.mPath = NORREVO.OPProperties.AppFullPath + @"\logfiles\";
                }
                else
                {
                    this.mPath = this.st.LogPath;
                }
                this.mPath = this.GetFolderPath(this.mPath);
            }
            else
            {
                this.mPath = "";
            }
            this.tssPath.Text = this.mPath;
            try
            {
                foreach (ToolStripMenuItem item4 in item.Owner.Items)
                {
                    // Logging starts over from file 1, and that file is deleted first, so the new
                    // session does not append to an old log.
                    if (((this.mPath.Length > 0) & (item4.Tag.ToString() == "0")))
                    {
                        this.mLog = true;
                        item4.Checked = true;
                        this.st.MenuLog = item4.Tag.ToString();
                        this.st.LogPath = this.mPath;
                        bool lockTaken = false;
                        try
                        {
                            Monitor.Enter(this.syncSocket, ref lockTaken);
                            this.FileNo = 1;
                            System.IO.File.Delete(this.mPath + @"\" + this.FileName);
                        }
                        finally
                        {
                            if (lockTaken)
                            {
                                Monitor.Exit(this.syncSocket);
                            }
                        }
                        return;
                    }
                    if (((this.mPath.Length <= 0) & (item4.Tag.ToString() == "1")))
                    {
                        // The writer is closed and dropped before logging is turned off.
                        if (this._Files != null)
                        {
                            this._Files.Close();
                            this._Files = null;
                        }
                        this.st.MenuLog = item4.Tag.ToString();
                        item4.Checked = true;
                        this.mLog = false;
                        return;
                    }
                }
            }
            catch
            {
            }
        }

        private void FileDelMenu_Click(object sender, EventArgs e)
        {
            // Continues only when the prompt returns 6, the value of DialogResult.Yes.
            if (lng.DispMessage(this, 2, "M017", "") == 6)
            {
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this.syncSocket, ref lockTaken);
                    List<string> list = new List<string>();
                    list.AddRange(Directory.GetFiles(this.st.LogPath, "Trc_" + this._Alias + "*.log"));
                    list.Sort();
                    foreach (string str in list)
                    {
                        // The attributes are reset to Normal so that read-only log files can be
                        // deleted too.
                        FileInfo info = new FileInfo(str) {
                            Attributes = FileAttributes.Normal
                        };
                        info.Delete();
                    }
                }
                catch (Exception exception)
                {
                    LogDiagnosing.Log("PIM.exe", "frmTrace-FileDelMenu_Click-Exception] {0}", new object[] { exception.ToString() });
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this.syncSocket);
                    }
                }
                // Numbering restarts at file 1 after the delete, even if some deletions failed and
                // were only logged.
                this.FileNo = 1;
            }
        }

        private void copyItem_Click(object sender, EventArgs e)
        {
            if (this.richTrace.SelectionLength > 0)
            {
                this.richTrace.Copy();
            }
        }

        private void ctMenuFunction_Opened(object sender, EventArgs e)
        {
            // Copy is enabled only while some text is selected.
            if (this.richTrace.SelectionLength == 0)
            {
                this.copyToolStripMenuItem.Enabled = false;
            }
            else
            {
                this.copyToolStripMenuItem.Enabled = true;
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread and calls itself again through Invoke, so everything after
        /// the InvokeRequired check runs on the UI thread.
        /// </summary>
        public void DisplayScreen(object o)
        {
            try
            {
                if (base.InvokeRequired)
                {
                    try
                    {
                        MethodInvoker invoker = new MethodInvoker(delegate {
                            this.DisplayScreen(o);
                            return;
                        });
                        base.Invoke(invoker);
                    }
                    catch
                    {
                    }
                    return;
                }
            }
            catch
            {
            }
            if (this._timer != null)
            {
                // The timer is stopped while a batch is handled, so slow UI work or file writes
                // cannot make ticks overlap.
                this._timer.Change(-1, -1);
                string s = this._parent.IOTrace(true, null);
                if (s.Length != 0)
                {
                    try
                    {
                        if (this.mLog)
                        {
                            this.fileUp(s);
                        }
                        // While the user has a selection, appending would disturb it, so text is
                        // held in strbf and only its last 1,000,000 characters are kept.
                        if (this.richTrace.SelectionLength > 0)
                        {
                            this.strbf = this.strbf + s;
                            if (0xf4240 < this.strbf.Length)
                            {
                                this.strbf = this.strbf.Remove(0, this.strbf.Length - 0xf4240);
                            }
                            this.tssLength.Text = this.richTrace.Text.Length.ToString() + ":" + this.strbf.Length;
                        }
                        else if (this.richTrace.Text.Length < 0xf4240)
                        {
                            // Pending text goes in first so the order is kept; if the box reaches
                            // 1,000,000 characters, a single message is appended and later text is
                            // held in strbf.
                            this.richTrace.AppendText(this.strbf + s);
                            this.strbf = "";
                            if (0xf4240 <= this.richTrace.Text.Length)
                            {
                                this.richTrace.AppendText("\r\n" + lng.MSG(0x33));
                            }
                            this.tssLength.Text = this.richTrace.Text.Length.ToString() + ":" + this.strbf.Length;
                        }
                        else
                        {
                            this.strbf = this.strbf + s;
                            if (0xf4240 < this.strbf.Length)
                            {
                                this.strbf = this.strbf.Remove(0, this.strbf.Length - 0xf4240);
                            }
                            this.tssLength.Text = this.richTrace.Text.Length.ToString() + ":" + this.strbf.Length;
                        }
                    }
                    catch
                    {
                    }
                }
                // Polling resumes 500 ms after each batch and then every 200 ms, until the next
                // tick stops it again.
                this._timer.Change(500, 200);
            }
        }

        /// <summary>
        /// Designer layout; the Tag strings set here are the values the menu handlers parse, and
        /// the Stop and Release items start checked.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTrace));
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.mnuTrace = new System.Windows.Forms.MenuStrip();
            this.tsMenuOption = new System.Windows.Forms.ToolStripMenuItem();
            this.ctMenuOption = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.timeStampToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.secToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.secToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.minToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.stopToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.releaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.captureFileSizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FiledelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnStamp = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.ctMenuFunction = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.richTrace = new System.Windows.Forms.RichTextBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tssAlias = new System.Windows.Forms.ToolStripStatusLabel();
            this.tssPath = new System.Windows.Forms.ToolStripStatusLabel();
            this.tssLength = new System.Windows.Forms.ToolStripStatusLabel();
            this.tmrStamp = new System.Windows.Forms.Timer(this.components);
            this.mnuTrace.SuspendLayout();
            this.ctMenuOption.SuspendLayout();
            this.ctMenuFunction.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            base.SuspendLayout();
            this.mnuTrace.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.mnuTrace, "mnuTrace");
            this.mnuTrace.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.tsMenuOption });
            this.mnuTrace.Name = "mnuTrace";
            this.mnuTrace.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.mnuTrace.TabStop = true;
            this.tsMenuOption.DropDown = this.ctMenuOption;
            resources.ApplyResources(this.tsMenuOption, "tsMenuOption");
            this.tsMenuOption.Name = "tsMenuOption";
            this.ctMenuOption.BackColor = System.Drawing.SystemColors.Control;
            this.ctMenuOption.DropShadowEnabled = false;
            resources.ApplyResources(this.ctMenuOption, "ctMenuOption");
            this.ctMenuOption.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.timeStampToolStripMenuItem, this.FileToolStripMenuItem, this.captureFileSizeToolStripMenuItem, this.FiledelToolStripMenuItem });
            this.ctMenuOption.Name = "ctMenuOption";
            this.ctMenuOption.OwnerItem = this.tsMenuOption;
            this.ctMenuOption.ShowImageMargin = false;
            this.ctMenuOption.ShowItemToolTips = false;
            this.ctMenuOption.TabStop = true;
            this.timeStampToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.secToolStripMenuItem, this.secToolStripMenuItem1, this.minToolStripMenuItem, this.toolStripSeparator1, this.stopToolStripMenuItem });
            resources.ApplyResources(this.timeStampToolStripMenuItem, "timeStampToolStripMenuItem");
            this.timeStampToolStripMenuItem.Name = "timeStampToolStripMenuItem";
            this.secToolStripMenuItem.Name = "secToolStripMenuItem";
            resources.ApplyResources(this.secToolStripMenuItem, "secToolStripMenuItem");
            this.secToolStripMenuItem.Tag = "10";
            this.secToolStripMenuItem.Click += new System.EventHandler(this.TimeStampItem_Click);
            this.secToolStripMenuItem1.Name = "secToolStripMenuItem1";
            resources.ApplyResources(this.secToolStripMenuItem1, "secToolStripMenuItem1");
            this.secToolStripMenuItem1.Tag = "30";
            this.secToolStripMenuItem1.Click += new System.EventHandler(this.TimeStampItem_Click);
            this.minToolStripMenuItem.Name = "minToolStripMenuItem";
            resources.ApplyResources(this.minToolStripMenuItem, "minToolStripMenuItem");
            this.minToolStripMenuItem.Tag = "60";
            this.minToolStripMenuItem.Click += new System.EventHandler(this.TimeStampItem_Click);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            this.stopToolStripMenuItem.Checked = true;
            this.stopToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.stopToolStripMenuItem.Name = "stopToolStripMenuItem";
            resources.ApplyResources(this.stopToolStripMenuItem, "stopToolStripMenuItem");
            this.stopToolStripMenuItem.Tag = "0";
            this.stopToolStripMenuItem.Click += new System.EventHandler(this.TimeStampItem_Click);
            this.FileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.settingToolStripMenuItem, this.releaseToolStripMenuItem });
            resources.ApplyResources(this.FileToolStripMenuItem, "FileToolStripMenuItem");
            this.FileToolStripMenuItem.Name = "FileToolStripMenuItem";
            this.settingToolStripMenuItem.Name = "settingToolStripMenuItem";
            resources.ApplyResources(this.settingToolStripMenuItem, "settingToolStripMenuItem");
            this.settingToolStripMenuItem.Tag = "0";
            this.settingToolStripMenuItem.Click += new System.EventHandler(this.FileoutputItem_Click);
            this.releaseToolStripMenuItem.Checked = true;
            this.releaseToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.releaseToolStripMenuItem.Name = "releaseToolStripMenuItem";
            resources.ApplyResources(this.releaseToolStripMenuItem, "releaseToolStripMenuItem");
            this.releaseToolStripMenuItem.Tag = "1";
            this.releaseToolStripMenuItem.Click += new System.EventHandler(this.FileoutputItem_Click);
            this.captureFileSizeToolStripMenuItem.Name = "captureFileSizeToolStripMenuItem";
            resources.ApplyResources(this.captureFileSizeToolStripMenuItem, "captureFileSizeToolStripMenuItem");
            this.captureFileSizeToolStripMenuItem.Click += new System.EventHandler(this.captureFileSizeToolStripMenuItem_Click);
            resources.ApplyResources(this.FiledelToolStripMenuItem, "FiledelToolStripMenuItem");
            this.FiledelToolStripMenuItem.Name = "FiledelToolStripMenuItem";
            this.FiledelToolStripMenuItem.Click += new System.EventHandler(this.FileDelMenu_Click);
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.btnStamp, "btnStamp");
            this.btnStamp.FlatAppearance.BorderSize = 0;
            this.btnStamp.Name = "btnStamp";
            this.btnStamp.UseVisualStyleBackColor = true;
            this.btnStamp.Click += new System.EventHandler(this.btnStamp_Click);
            resources.ApplyResources(this.btnClear, "btnClear");
            this.btnClear.FlatAppearance.BorderSize = 0;
            this.btnClear.Name = "btnClear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            resources.ApplyResources(this.ctMenuFunction, "ctMenuFunction");
            this.ctMenuFunction.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.copyToolStripMenuItem });
            this.ctMenuFunction.Name = "ctMenuFunction";
            this.ctMenuFunction.Opened += new System.EventHandler(this.ctMenuFunction_Opened);
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            resources.ApplyResources(this.copyToolStripMenuItem, "copyToolStripMenuItem");
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyItem_Click);
            resources.ApplyResources(this.richTrace, "richTrace");
            this.richTrace.BackColor = System.Drawing.SystemColors.Window;
            this.richTrace.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.richTrace.ContextMenuStrip = this.ctMenuFunction;
            this.richTrace.HideSelection = false;
            this.richTrace.Name = "richTrace";
            this.richTrace.ReadOnly = true;
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.tssAlias, this.tssPath, this.tssLength });
            this.statusStrip1.Name = "statusStrip1";
            this.tssAlias.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            resources.ApplyResources(this.tssAlias, "tssAlias");
            this.tssAlias.Name = "tssAlias";
            this.tssPath.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            resources.ApplyResources(this.tssPath, "tssPath");
            this.tssPath.Name = "tssPath";
            this.tssPath.Spring = true;
            resources.ApplyResources(this.tssLength, "tssLength");
            this.tssLength.Name = "tssLength";
            this.tssLength.Spring = true;
            this.tmrStamp.Tick += new System.EventHandler(this.MyClock);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            base.Controls.Add(this.statusStrip1);
            base.Controls.Add(this.richTrace);
            base.Controls.Add(this.mnuTrace);
            base.Controls.Add(this.btnStamp);
            base.Controls.Add(this.btnClose);
            base.Controls.Add(this.btnClear);
            base.KeyPreview = true;
            base.Name = "frmTrace";
            base.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            base.Load += new System.EventHandler(this.frmTrace_Load);
            base.Activated += new System.EventHandler(this.frmTrace_Activated);
            base.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmTrace_FormClosing);
            base.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmTrace_KeyDown);
            this.mnuTrace.ResumeLayout(false);
            this.mnuTrace.PerformLayout();
            this.ctMenuOption.ResumeLayout(false);
            this.ctMenuFunction.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Tick handler for tmrStamp; its interval is set by TimeStampItem_Click.
        /// </summary>
        public void MyClock(object sender, EventArgs e)
        {
            this.SetStamp();
        }

        /// <summary>
        /// Works depth-first and from the last index down, so removing a child does not shift
        /// controls not yet visited.
        /// </summary>
        private void RemoveChildControl(Control control)
        {
            for (int i = control.Controls.Count - 1; i >= 0; i--)
            {
                this.RemoveChildControl(control.Controls[i]);
                control.Controls.Remove(control.Controls[i]);
            }
        }

        /// <summary>
        /// Builds two newlines, the current local time and a newline as Encoding.Default bytes, and
        /// hands them to the parent's IOTrace with false; DisplayScreen uses the same method with
        /// true.
        /// </summary>
        private void SetStamp()
        {
            System.Collections.Generic.List<byte> list = new System.Collections.Generic.List<byte>();
            list.AddRange(Encoding.Default.GetBytes(Environment.NewLine + Environment.NewLine + DateTime.Now.ToString() + Environment.NewLine));
            this._parent.IOTrace(false, list.ToArray());
        }

        /// <summary>
        /// Writes one batch and closes the file again, so no handle stays open between polls;
        /// nothing is written when IsFolder rejects mPath.
        /// </summary>
        private void fileUp(string argval)
        {
            long num = 0L;
            // A missing or unreadable file counts as length 0.
            if (NORREVO.Common.File.Script.IsFolder(this.mPath, true))
            {
                try
                {
                    FileInfo info = new FileInfo(this.mPath + @"\" + this.FileName);
                    num = info.Length;
                }
                catch
                {
                }
                try
                {
                    try
                    {
                        // Moves to the next file, overwriting it, when the batch would reach the
                        // limit. With fSize 1,000,000, a file of 999,990 bytes and 20 new
                        // characters, 1,000,010 is at least the limit, so FileNo advances. The new
                        // text counts in characters, the file in bytes.
                        if (this.fSize <= (num + argval.Length))
                        {
                            this.FileNo++;
                            this._Files = new System.IO.StreamWriter(this.mPath + @"\" + this.FileName, false);
                        }
                        else
                        {
                            this._Files = new System.IO.StreamWriter(this.mPath + @"\" + this.FileName, true);
                        }
                        this._Files.Write(argval);
                    }
                    catch
                    {
                    }
                }
                finally
                {
                    if (this._Files != null)
                    {
                        this._Files.Close();
                        this._Files.Dispose();
                        this._Files = null;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the chosen folder, or "" when the dialog is not confirmed.
        /// </summary>
        private string GetFolderPath(string argPath)
        {
            string selectedPath = "";
            System.Windows.Forms.FolderBrowserDialog dialog = new System.Windows.Forms.FolderBrowserDialog {
                Description = lng.MSG(0x22),
                SelectedPath = argPath
            };
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                selectedPath = dialog.SelectedPath;
            }
            dialog.Dispose();
            return selectedPath;
        }

        /// <summary>
        /// Restores the saved state; a failure part way through one try block skips the rest of
        /// that block only.
        /// </summary>
        private void init()
        {
            this.st = this.cView.ReadViewStateXml();
            try
            {
                base.DesktopLocation = new Point(this.st.FormPosX, this.st.FormPosY);
                base.Height = this.st.FormHeight;
                base.Width = this.st.FormWidth;
                this.fSize = this.st.FileSize;
                if (this.fSize < 0xf4240L)
                {
                    this.fSize = 0xf4240L;
                }
                if (0x5e69ec0L < this.fSize)
                {
                    this.fSize = 0x5e69ec0L;
                }
                this.fCnt = this.st.FileMax;
                if (this.fCnt < 1L)
                {
                    this.fCnt = 1L;
                }
                if (999L < this.fCnt)
                {
                    this.fCnt = 999L;
                }
                if (this.st.MenuLog == "0")
                {
                    this.mPath = this.st.LogPath;
                    this.mLog = true;
                    // File numbering carries on from the saved count, so the next write continues
                    // the previous rotation.
                    this.FileNo = this.st.Cnt;
                }
                else
                {
                    this.mPath = "";
                    this.mLog = false;
                    this.FileNo = 1;
                }
                this.tssPath.Text = this.mPath;
            }
            catch
            {
            }
            try
            {
                for (int i = 0; i < this.FileToolStripMenuItem.DropDownItems.Count; i++)
                {
                    if (!(this.FileToolStripMenuItem.DropDownItems[i] is ToolStripSeparator))
                    {
                        ToolStripMenuItem item = (ToolStripMenuItem) this.FileToolStripMenuItem.DropDownItems[i];
                        // Checks only the file-output item whose tag matches the saved MenuLog.
                        if (item.Tag.ToString() != this.st.MenuLog)
                        {
                            item.Checked = false;
                        }
                        else
                        {
                            item.Checked = true;
                        }
                    }
                }
            }
            catch
            {
            }
            try
            {
                for (int j = 0; j < this.timeStampToolStripMenuItem.DropDownItems.Count; j++)
                {
                    if (!(this.timeStampToolStripMenuItem.DropDownItems[j] is ToolStripSeparator))
                    {
                        ToolStripMenuItem item2 = (ToolStripMenuItem) this.timeStampToolStripMenuItem.DropDownItems[j];
                        if (item2.Tag.ToString() == this.st.MenuTimeS)
                        {
                            // PerformClick runs TimeStampItem_Click, so the stamp timer is set up
                            // and not just the check mark.
                            item2.PerformClick();
                        }
                    }
                }
            }
            catch
            {
            }
            this.tssAlias.Text = this._Alias;
        }

        private void frmTrace_Load(object sender, EventArgs e)
        {
            this.init();
            if (this._timer != null)
            {
                // Polling starts only after init has restored mLog, mPath and FileNo.
                this._timer.Change(0, 200);
            }
        }

        private void frmTrace_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Geometry is not saved while minimized, so a minimized size and position are never
            // restored.
            if (base.WindowState != FormWindowState.Minimized)
            {
                this.st.FormHeight = base.Size.Height;
                this.st.FormWidth = base.Size.Width;
                this.st.FormPosX = base.DesktopLocation.X;
                this.st.FormPosY = base.DesktopLocation.Y;
            }
            this.cView.WriteViewStateXml(this.st);
        }

        private void captureFileSizeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog receives this form; on OK its public fSize and fCnt are copied into the
            // state and saved.
            TraceConf conf = new TraceConf(this);
            DialogResult result = conf.ShowDialog();
            if (result == DialogResult.OK)
            {
                this.st.FileSize = this.fSize;
                this.st.FileMax = this.fCnt;
                this.cView.WriteViewStateXml(this.st);
            }
            conf.Dispose();
        }

        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            try
            {
                switch (m.Msg)
                {
                    case 0x112:
                        // 0x112 is WM_SYSCOMMAND and 0xF030 is SC_MAXIMIZE; the normal-size
                        // geometry is saved just before the window is maximized.
                        if (((m.WParam.ToInt32() == 0xf030) && (this._fws == FormWindowState.Normal)))
                        {
                            this.st.FormHeight = base.Size.Height;
                            this.st.FormWidth = base.Size.Width;
                            this.st.FormPosX = base.DesktopLocation.X;
                            this.st.FormPosY = base.DesktopLocation.Y;
                        }
                        break;
                }
            }
            catch
            {
            }
            base.WndProc(ref m);
        }

        protected override void Dispose(bool disposing)
        {
            // The timer is set to null, which stops DisplayScreen once it checks for null.
            if (disposing && (this._timer != null))
            {
                this._timer.Dispose();
                this._timer = null;
            }
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

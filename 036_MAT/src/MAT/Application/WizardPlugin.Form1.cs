/*
 * Runs a page-by-page wizard: an XML file loaded into WizardXML supplies one element per page, and
 * each element is handed to an embedded SystemDataPlugin form that fills pnlMain. Requests arrive
 * through ProcMessage, where Wizard opens a file at a given page, TimerRun switches tooltips and
 * WizardAct locks or unlocks navigation. The left and right buttons then step actPage through
 * btn_Making_screen. The fields actFile, actPage and _ActST hold the shared state, and SDPlg
 * exists only after the Load event, so showing a page depends on Load having run.
 */
using System;
using System.Drawing.Printing;
using System.Windows.Forms;

using System.Xml;
using MAT.CustomControl;
using MAT.Interface;
using MAT.Events;
using Plugin;

namespace MAT.Application
{
    public partial class WizardPlugin : MATPluginForm,IPlugin
    {
        /// <summary>
        /// Parsed wizard definition; it is replaced on each file load and left null when loading
        /// fails.
        /// </summary>
        private WizardXML cXML;
        private string actFile = "";
        private int actPage = 0;
        private bool btn_OFF = false;
        private bool btn_ON = true;
        /// <summary>
        /// Set to 1 while navigation is locked, either during a page change or by a WizardAct
        /// request, and to 0 otherwise.
        /// </summary>
        private int _ActST = 0;
        private SystemDataPlugin SDPlg;

        //message処理
        public void ProcMessage(MAT.Events.Plugin message, ref CArgs args)
        {
            switch (message)
            {
                case MAT.Events.Plugin.Wizard:      // Wizard実行
                    // In[1] carries the file name and In[2] the page number, parsed from its
                    // string form; the status code becomes the single out argument.
                    args.SetOutArguments(new object[] { 
							Submenu_Making_screen((string)args.In[1], int.Parse(args.In[2].ToString()))
							});
                    break;
                case MAT.Events.Plugin.TimerRun:
                    toolTip1.Active = (bool)args.In[0];
                    break;
                case MAT.Events.Plugin.WizardAct:
                    // In[1] is parsed as 0 to unlock or 1 to lock the buttons; other values change
                    // nothing.
                    Systemdata_act_set(int.Parse(args.In[1].ToString()));
                    break;
            }
        }

        public WizardPlugin()
        {

            InitializeComponent();
            GetLocalLng();
            InitializeStatus = true;
        }

        private void GetLocalLng()
        {
            string l = System.Threading.Thread.CurrentThread.CurrentUICulture.ToString();
            if ("JA".Equals(NORREVO.Common.Message.GetMessage("MARKET").ToUpper()))
            { }

        }


        private void initSystemData() {

            SDPlg = new SystemDataPlugin(true);
            // A form must stop being top level before it can be added as a child control, so these
            // settings come before the Controls.Add below.
            SDPlg.TopLevel = false;
            SDPlg.ControlBox = false;
            SDPlg.FormBorderStyle = FormBorderStyle.None;
            SDPlg.Parent = this;

            pnlMain.Controls.Add(SDPlg);
            SDPlg.AutoScroll = false;
            SDPlg.SetBase = this.ObjMATBase;
            SDPlg.Dock = DockStyle.Fill;
            SDPlg.Visible = true;


        }
        private void WizPlugin_MouseWheel(object sender,System.Windows.Forms.MouseEventArgs e) {
            // Wheel turns on the host form are passed on as raw deltas so the embedded page
            // scrolls.
            SDPlg.ScrollPoint(e.Delta);
        }
        private void Form1_Load(object sender, EventArgs e)
        {
            initSystemData();
            MouseWheel += new System.Windows.Forms.MouseEventHandler(WizPlugin_MouseWheel);
        }

        private void WizardPlugin_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (SDPlg != null)
            {
                // The embedded form is owned by this form, so it is closed and disposed along with
                // it.
                SDPlg.Close();
                SDPlg.Dispose();
            }
            MouseWheel -=new System.Windows.Forms.MouseEventHandler(WizPlugin_MouseWheel);
        }

        //Wizard.xmlﾛｰﾄﾞ
        public bool Load_xmlData(string FileName) {

            // Cleared first so a failed parse leaves no stale definition behind.
            cXML = null;
            try{
            cXML = new WizardXML();
            cXML.LoadXML(FileName);
            }
            catch{return false ;}
            return true;
        }

        //Wizard実行処理
        public int Submenu_Making_screen(string File, int Page)
        {
            // Result codes: 9 while navigation is locked, 0 when the same file and page are
            // already shown or the user keeps unsaved changes, 1 when the XML cannot be loaded, -1
            // when the page is missing or anything throws, otherwise whatever SDPlg.Run returns.
            int ret = 0;

            if (_ActST != 0) {
                return 9;
            }
            try
            {
                // Returns inside the try still run the finally block, so the buttons are
                // recomputed for actPage even on these early exits.
                if (actFile == File && actPage == Page) { return 0; }
                if (!ClosePanelWindow()) { return 0; }

                if (!Load_xmlData(File))
                {
                    Wizardlng.DispMessage(this, 2, "E002", "");
                    return 1;
                }

                // Buttons are locked for the load, and finally unlocks them for the page shown, so
                // even a failed load leaves navigation usable.
                BtnState_Dsplay(Page, btn_OFF);
                // Recorded before the page is run, so a page that fails to display still counts as
                // the current one.
                actFile = File;
                actPage = Page;
                System.Xml.XmlElement MX = cXML.SerchPage(Page);
                // A missing page skips Run but still passes through finally and then shows E012.
                if (MX == null) { ret = -1; }
                SuspendLayout();
                if (ret == 0)
                {
                    ret = SDPlg.Run(MX);
                    lblTitle.Text = cXML.Title;
                }
            }
            catch
            {
                ret = -1;
            }
            finally
            {
                BtnState_Dsplay(actPage, btn_ON);
                ResumeLayout();
            }
            if (ret == -1) { Wizardlng.DispMessage(this, 2, "E012", ""); }
            return ret;
        }


        //Wizard Page送り処理
        public int btn_Making_screen(int Page)
        {
            // Uses the same codes as Submenu_Making_screen apart from 1 and 9, because it reuses
            // the loaded cXML and has no busy check.
            int ret = 0;
            try
            {
                if (actPage == Page)
                { return 0; }
                if (!ClosePanelWindow()) { return 0; }

                BtnState_Dsplay(Page, btn_OFF);
                actPage = Page;
                System.Xml.XmlElement MX = cXML.SerchPage(Page);
                if (MX == null) { ret = -1; }
                SuspendLayout();
                if (ret == 0)
                {
                    ret = SDPlg.Run(MX);
                }
            }
            catch
            {
                ret = -1;
            }
            finally
            {
                BtnState_Dsplay(actPage, btn_ON);
                ResumeLayout();
            }
            if (ret == -1) { Wizardlng.DispMessage(this, 2, "E012", ""); } 
            return ret;

        }

        /// <summary>
        /// Pages run from 0 to cXML.Count inclusive: with Count 3, page 0 disables Left, page 3
        /// disables Right and shows pictureBox1, and pages 1 and 2 leave both buttons enabled.
        /// </summary>
        private void BtnState_Dsplay(int Page, bool mode)
        {
            btnLeft.Enabled = mode;
            btnRight.Enabled = mode;
            pictureBox1.Visible = false;
            if (mode)
            {
                _ActST = 0;
                if (Page == 0)
                {
                    // Focus moves off the button before it is disabled.
                    btnLeft.SelectNextControl(btnLeft, true, true, true, true);
                    btnLeft.Enabled = false;
                }
                if (Page == cXML.Count)
                {
                    btnRight.SelectNextControl(btnRight, false, true, true, true);
                    btnRight.Enabled = false;
                    pictureBox1.Visible = true;
                }
            }
            else
            {
                _ActST = 1;
            }

        }
        private void btn_Click(object sender, EventArgs e)
        {
            Button button = (Button)sender;
            // Kept to tell whether the move happened, since actPage stays put when the user keeps
            // unsaved changes.
            int page = actPage;
            switch (button.Name)
            {
                case "btnLeft":
                    if (actPage == 0)
                    { break; }
                    btn_Making_screen(actPage - 1);
                    // This tells the submenu plugin the direction: "-1" for back and "1" for
                    // forward, only when the page did change (kept unsaved changes stay).
                    if (actPage != page) LoadWizardPage("-1");
                    break;
                case "btnRight":
                    if (actPage == cXML.Count)
                    { break; }
                    btn_Making_screen(actPage + 1);
                    if (actPage != page) LoadWizardPage("1");
                    break;
            }

        }

        private bool ClosePanelWindow()
        {
            // The prompt appears only when the embedded page reports changes, and a reply of 7 to
            // M014 cancels the move.
            if ((SDPlg != null) && SDPlg.Change)
            {
                if (7 == Wizardlng.DispMessage(this, 2, "M014", ""))
                {
                    return false;
                }
            }

            return true;
        }

        //呼出未呼出状態設定
        private void LoadWizardPage(string set) {
            // Errors while notifying the submenu plugin are swallowed, so navigation goes on.
            try
            {
                CArgs args = new CArgs();
                args.SetInArguments(new object[] { 
                                    "matsubmenu.dll",set });
                SendMessage((int)MAT.Events.Plugin.Submenu, ref args);
            }
            catch { }
        }

        private void Systemdata_act_set(int act)
        {
            switch (act)
            {
                // Applies the same end-of-range rules as BtnState_Dsplay but leaves focus and
                // pictureBox1 alone.
                case  0://解除
                    btnLeft.Enabled = true;
                    btnRight.Enabled = true;
                    if (actPage == 0)
                    {
                        btnLeft.Enabled = false;
                    }
                    if (actPage == cXML.Count)
                    {
                        btnRight.Enabled = false;
                    }
                    _ActST = 0;
                    break;
                case 1:
                    btnLeft.Enabled = false;
                    btnRight.Enabled = false;
                    _ActST = 1;
                    break;
                default:
                    break;
            }

        }

        private void ScriptPlugin_KeyDown(object sender, KeyEventArgs e)
        {

            // KeyPreview is set on the form, so F1 is caught here whichever child control has
            // focus.
            if (e.KeyCode == Keys.F1)
            {
                NORREVO.Common.Help.DisplayHelp(NORREVO.OPProperties.AppFullPath + @"\Help\USERGUID.PDF", @"h_wiz_screen");
                e.Handled = true;
            }

        }
    }
}

/*
 * A Windows Forms plugin window that reads fault records from a connected unit, lists them in a
 * grid, writes and opens an HTML report, and drives two alarm-lamp labels. The Read button posts
 * an EA0/EA1 list request through the host object ObjMATBase. EAInfoCallback then sets the lamps
 * and uses the EA0 reply and the per-account FaultDB to decide whether to fetch fault data. If it
 * does, ReadFaultData posts a binary request whose SaveCallback rebuilds the DB file, refills the
 * grid and report, and opens the report. The Clear button posts an EA1 change that ClearCallback
 * reports on. Callbacks update controls through InvokeRequired wrappers, and the panel is disabled
 * on a button press and re-enabled in the finally block of the callback that ends the chain.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

using NORREVO;
using NORREVO.Common;
using MAT.Cygnus;
using MAT.Events;
using MAT.Interface;
using System.Diagnostics;

namespace MAT.Application
{
    public class FaultDisplayPlugin : Form, IPlugin, IMATPluginBase
    {
        /// <summary>
        /// Carries the EA0 reply data from EAInfoCallback to SaveCallback: IsReadFaultData resets
        /// it to empty and fills it when the EA0 entry has MSGCode -1, and SaveCallback passes it
        /// to MakeBinaryDB.
        /// </summary>
        private string newFaultEA00 = "";
        /// <summary>
        /// Prefix and extension pairs name the per-account files; for account A1 the report is
        /// reports\FaultDisplay_A1.html and the database pbxfiles\FaultDisplay_A1.bin.
        /// </summary>
        private const string REPORT_EXT = ".html";
        private const string REPORT_PREFIX = "FaultDisplay_";
        private const string DB_EXT = ".bin";
        private const string DB_PREFIX = "FaultDisplay_";
        /// <summary>
        /// Set once in the constructor; the DB and report paths are rebuilt from these and the
        /// current ConnectAccount each time they are needed.
        /// </summary>
        private string folderFaultReport;
        private string folderFaultDB;
        private string folderCSS;
        private string folderTemp;

        /// <summary>
        /// Set true at the end of the constructor and handed back to the host by
        /// InitializeMATPlugin.
        /// </summary>
        private bool InitializeStatus = false;
        /// <summary>
        /// Captured in InitializeMATPlugin; SendMessage and PostMessage go through it, so it must
        /// be set before any button sends a request.
        /// </summary>
        private IMATBase ObjMATBase;

        /// <summary>
        /// Builds the controls first, then derives the folder paths; nothing is created on disk
        /// here, and the Temp and reports folders are created later when first written to.
        /// </summary>
        public FaultDisplayPlugin()
        {
            InitializeComponent();

            InitializeStatus = true;

            folderFaultReport = OPProperties.AppFullPath + @"\reports";
            folderFaultDB = OPProperties.AppFullPath + @"\pbxfiles";
            folderCSS = OPProperties.AppFullPath + @"\html";
            folderTemp = OPProperties.AppFullPath + @"\Temp";
        }
        /// <summary>
        /// Starts the read chain: with no connected account it shows E031 and sends nothing;
        /// otherwise it locks the panel, empties the grid and asks for EA0 and EA1 in one list
        /// request handled by EAInfoCallback.
        /// </summary>
        private void btnRead_Click(object sender, EventArgs e)
        {
            if (OPProperties.ConnectAccount.Length == 0)
            {
                string strMsg;
                strMsg = NORREVO.Common.Message.GetMessage("E031");
                LocalMessageBox(strMsg, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // Locked here and unlocked in a callback's finally block, so a second request cannot
            // start while one is pending.
            ScreenEnable(false);
            // AcceptChanges after Clear leaves the table with no pending row changes before the
            // grid is redrawn.
            dataSet11.DataTable1.Clear();
            dataSet11.DataTable1.AcceptChanges();
            dataGridView1.Refresh();


            LISTREQUEST req = new LISTREQUEST();
            req.AddtoList(REQ.RTV, "EA0", "0");
            req.AddtoList(REQ.RTV, "EA1", "00");
            SendRequest(req, new CallBack(EAInfoCallback));
        }
        /// <summary>
        /// Same account check as Read; posts a CHG of EA1 00, and ClearCallback reports the outcome
        /// and re-enables the panel.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            if (OPProperties.ConnectAccount.Length == 0)
            {
                string strMsg;
                strMsg = NORREVO.Common.Message.GetMessage("E031");
                LocalMessageBox(strMsg, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            ScreenEnable(false);
            LISTREQUEST req = new LISTREQUEST();
            req.AddtoList(REQ.CHG, "EA1", "00");
            SendRequest(req, new CallBack(ClearCallback));

        }
        /// <summary>
        /// Second step of the read chain, called only from EAInfoCallback: posts a binary request
        /// for the 0xC0 to 0xC8 range carrying a file path, and SaveCallback later hands that same
        /// path to MakeBinaryDB.
        /// </summary>
        private void ReadFaultData()
        {
            SLVREQUEST req = new SLVREQUEST(SLVREQUEST.FTYPE.BIN);
            req.BusyMessage = NORREVO.Common.Message.GetMessage("D001");
            req.AddtoList(0xC0, 0xC8);
            req.OfficeName = new byte[31];

            // A failure creating the Temp folder is ignored, and the request is still sent with a
            // path inside it.
            try
            {
                if (!Directory.Exists(folderTemp))
                {
                    Directory.CreateDirectory(folderTemp);
                }
            }
            catch
            {

            }

            // GetRandomFileName gives each read its own file name inside Temp.
            req.FileName = folderTemp + "\\" + Path.GetRandomFileName();

            SendRequest(req, new CallBack(SaveCallback));
        }
        /// <summary>
        /// Wraps any request in CArgs with USR_PC_RQ2 as first input and posts it as
        /// PC_PAM_PCHDLMSG; each callback gets the request object back in Out[0] and casts it to
        /// read ErrCode.
        /// </summary>
        private void SendRequest(IReqIdenti reqobj, CallBack callback)
        {
            CArgs param = new CArgs();
            param.SetInArguments(new object[] { PAM.USR_PC_RQ2, reqobj });
            PostMessage((int)PAM.PC_PAM_PCHDLMSG, param, new CallBack(callback));
        }

        /// <summary>
        /// Ends the read chain. Code 0x1000 rebuilds the DB from the received file and the EA0
        /// data; a nonzero MakeBinaryDB result shows E014, otherwise the label, grid and report are
        /// refreshed and the report opened. 0x1002 shows M012 and any other code E002.
        /// </summary>
        private void SaveCallback(CArgs args)
        {
            int rcode = ((IReqIdenti)args.Out[0]).ErrCode;

            // If the window was closed while the request was pending, the reply is dropped before
            // the try, so the finally block does not run.
            if (this.IsDisposed)
            {
                return;
            }

            try
            {
                switch (rcode)
                {
                    case 0x1000:
                        {
                            string pbxfile = folderFaultDB + "\\" + DB_PREFIX + OPProperties.ConnectAccount + DB_EXT;

                            NorreVo.FaultDisplay.FaultDB db = new NorreVo.FaultDisplay.FaultDB(pbxfile);

                            if (db.MakeBinaryDB(((SLVREQUEST)args.Out[0]).FileName, newFaultEA00) != 0)
                            {
                                MessageBox.Show(this, NORREVO.Common.Message.GetMessage("E014"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            }
                            else
                            {
                                // Shows the DB creation stamp from GetCreated, the same value
                                // EAInfoCallback shows when no read is needed.
                                ChangeAccessed(db.GetCreated());
                                // MakeFaultList writes the report file that the next lines open;
                                // this order matters because DisplayReportFile returns silently
                                // when the file does not exist.
                                MakeFaultList(OPProperties.ConnectAccount);
                                string filename = folderFaultReport + "\\" + REPORT_PREFIX + OPProperties.ConnectAccount + REPORT_EXT;
                                DisplayReportFile(filename);
                            }
                        }
                        break;

                    case 0x1002:
                        {
                            string strMsg;
                            strMsg = NORREVO.Common.Message.GetMessage("M012");
                            LocalMessageBox(strMsg, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                        break;
                    default:
                        {
                            string strMsg;
                            strMsg = NORREVO.Common.Message.GetMessage("E002");
                            LocalMessageBox(strMsg, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        break;
                }
            }
            catch
            {

            }
            finally
            {
                // Runs after every reply outcome, including swallowed exceptions, unlocking the
                // panel that btnRead_Click locked.
                ScreenEnable(true);
            }
        }

        /// <summary>
        /// On 0x1000 it checks MSGCode of the first entry: 0 turns both lamps off and shows M002,
        /// any other value shows E001. 0x1002 shows M012, and other codes show E001.
        /// </summary>
        private void ClearCallback(CArgs args)
        {
            int rcode = ((IReqIdenti)args.Out[0]).ErrCode;
            if (this.IsDisposed)
            {
                return;
            }
            try
            {
                switch (rcode)
                {
                    case 0x1000:
                        if (((LISTREQUEST)args.Out[0]).MSGCode(0) == 0)
                        {
                            ChangeAlarmLamp(false, false);
                            LocalMessageBox(global::FaultDisplay.Properties.Resources.M002, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            LocalMessageBox(global::FaultDisplay.Properties.Resources.E001, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                        break;
                    case 0x1002:
                        {
                            string strMsg;
                            strMsg = NORREVO.Common.Message.GetMessage("M012");
                            LocalMessageBox(strMsg, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                        break;
                    default:
                        LocalMessageBox(global::FaultDisplay.Properties.Resources.E001, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;
                }
            }
            catch
            {

            }
            finally
            {
                ScreenEnable(true);
            }
        }

        /// <summary>
        /// Handles the EA0/EA1 reply. On 0x1000 it sets the lamps, then either starts ReadFaultData
        /// or, when no read is wanted, shows the stored DB's creation time.
        /// </summary>
        private void EAInfoCallback(CArgs args)
        {
            int rcode = ((IReqIdenti)args.Out[0]).ErrCode;
            // Goes false when ReadFaultData posts a second request, so the finally block leaves
            // the panel locked until SaveCallback unlocks it.
            bool sendflag = true;
            if (this.IsDisposed)
            {
                return;
            }
            try
            {
                switch (rcode)
                {
                    case 0x1000:
                        CheckAlarm((LISTREQUEST)args.Out[0]);

                        if (IsReadFaultData((LISTREQUEST)args.Out[0]))
                        {
                            ReadFaultData();
                            sendflag = false;
                        }
                        else
                        {
                            // No read: FaultDB is opened on the existing per-account file only to
                            // show when it was created.
                            string pbxfile = folderFaultDB + "\\" + DB_PREFIX + OPProperties.ConnectAccount + DB_EXT;

                            NorreVo.FaultDisplay.FaultDB db = new NorreVo.FaultDisplay.FaultDB(pbxfile);
                             ChangeAccessed(db.GetCreated());
                           
                        }
                        break;
                    case 0x1002:
                        {
                            string strMsg;
                            strMsg = NORREVO.Common.Message.GetMessage("M012");
                            LocalMessageBox(strMsg, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                        break;
                    default:
                        {
                            string strMsg;
                            strMsg = NORREVO.Common.Message.GetMessage("E002");
                            LocalMessageBox(strMsg, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        break;
                }
            }
            catch
            {

            }
            finally
            {
                ScreenEnable(sendflag);
            }
        }

        /// <summary>
        /// Uses only the first EA1/00 entry. With MSGCode -1 the first two characters of SD are
        /// flags: SD "10" gives mj true and mn false, showing only lblMJ. Any other MSGCode turns
        /// both lamps off. An SD shorter than two characters throws, and EAInfoCallback's catch
        /// absorbs it, which skips the fault-data check.
        /// </summary>
        private void CheckAlarm(LISTREQUEST _reslist)
        {
            bool mj, mn;
            for (int i = 0; i < _reslist.Count; i++)
            {
                if ("EA1".Equals(_reslist.CMD(i)) && "00".Equals(_reslist.FD(i)))
                {
                    if (_reslist.MSGCode(i) == -1)
                    {
                        mj = _reslist.SD(i).Substring(0, 1).Equals("1");
                        mn = _reslist.SD(i).Substring(1, 1).Equals("1");
                        ChangeAlarmLamp(mj, mn);
                    }
                    else
                    {
                        ChangeAlarmLamp(false, false);
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Decides from the first EA0/0 entry. With MSGCode -1, SD is kept and the result is true
        /// when isNewFaultData says so, otherwise the M001 Yes/No box decides. With MSGCode 1, M003
        /// is shown, the DB file is emptied and the result is false. Other codes, or no EA0 entry,
        /// give false.
        /// </summary>
        private bool IsReadFaultData(LISTREQUEST _reslist)
        {
            bool retflag = false;
            for (int i = 0; i < _reslist.Count; i++)
            {
                if ("EA0".Equals(_reslist.CMD(i)) && "0".Equals(_reslist.FD(i)))
                {
                    // Reset before the checks so that a reply without MSGCode -1 never leaves an
                    // older value for SaveCallback.
                    newFaultEA00 = "";
                    if (_reslist.MSGCode(i) == -1)
                    {
                        newFaultEA00 = _reslist.SD(i);
                        string pbxfile = folderFaultDB + "\\" + DB_PREFIX + OPProperties.ConnectAccount + DB_EXT;

                        NorreVo.FaultDisplay.FaultDB db = new NorreVo.FaultDisplay.FaultDB(pbxfile);

                        retflag = db.isNewFaultData(_reslist.SD(i));
                        // Short-circuit: M001 appears only when the data is not new, and answering
                        // Yes forces a re-read of the same data.
                        if (retflag ||
                           LocalMessageBox(global::FaultDisplay.Properties.Resources.M001, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                        {
                            retflag = true;
                        }
                    }
                    else if (_reslist.MSGCode(i) == 1)
                    {
                        retflag = false;
                        LocalMessageBox(global::FaultDisplay.Properties.Resources.M003, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        string pbxfile = folderFaultDB + "\\" + DB_PREFIX + OPProperties.ConnectAccount + DB_EXT;

                        try
                        {
                            // Clearing attributes first lets FileMode.Create truncate a read-only
                            // file to zero length, or create it if absent; any failure is ignored
                            // and false is still returned.
                            FileInfo file = new FileInfo(pbxfile);
                            if (file.Exists)
                            {
                                file.Attributes = FileAttributes.Normal;
                            }
                            FileStream filestream = new FileStream(pbxfile, FileMode.Create);
                            filestream.Close();
                        }
                        catch (Exception)
                        {
                        }
                    }
                    break;
                }
            }
            return retflag;
        }

        /// <summary>
        /// Re-enters itself on the UI thread through Invoke when called from another thread;
        /// ChangeAccessed, ChangeAlarmLamp, LocalMessageBox and MakeFaultList follow the same
        /// pattern.
        /// </summary>
        private void ScreenEnable(bool _enable)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate()
                {
                    ScreenEnable(_enable);
                }));
                return;
            }
            pnlFault.Enabled = _enable;
        }

        /// <summary>
        /// Copies column 6 of the current row, the Detail column, into textBox1; with no current
        /// cell or a null value the exception goes to the console and the box stays cleared.
        /// </summary>
        private void dataGridView1_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                textBox1.Clear();
                int row = this.dataGridView1.CurrentCell.RowIndex;
                textBox1.Text = this.dataGridView1[6, row].Value.ToString();

            }
            catch (Exception ex)
            {
                Console.WriteLine("{0}", ex.ToString());
            }
        }
        private void ChangeAccessed(string _datetime)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate()
                {
                    ChangeAccessed(_datetime);
                }));
                return;
            }
            lblAccessed.Text = _datetime;
        }
        /// <summary>
        /// Lamp state is shown by visibility alone: true shows the label and false hides it.
        /// </summary>
        private void ChangeAlarmLamp(bool _mj, bool _mn)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate()
                {
                    ChangeAlarmLamp(_mj, _mn);
                }));
                return;
            }
            lblMJ.Visible = _mj;
            lblMN.Visible = _mn;
        }

        /// <summary>
        /// Invoke waits for the delegate, so ret holds the UI thread's answer before it is
        /// returned; IsReadFaultData relies on this for the M001 Yes/No result.
        /// </summary>
        private DialogResult LocalMessageBox(string _message, MessageBoxButtons _btn, MessageBoxIcon _icon)
        {
            if (this.InvokeRequired)
            {
                DialogResult ret = DialogResult.None;
                this.Invoke(new MethodInvoker(delegate()
                {
                    ret = LocalMessageBox(_message, _btn, _icon);
                }));
                return ret;
            }
            return MessageBox.Show(this, _message, this.Text, _btn, _icon);
        }
        /// <summary>
        /// CreateFaultList touches the grid and data table, so this wrapper moves it to the UI
        /// thread.
        /// </summary>
        private void MakeFaultList(string _account)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate()
                {
                    MakeFaultList(_account);
                }));
                return;
            }
            CreateFaultList(_account);
        }

        /// <summary>
        /// Fills the grid and the HTML report in the same pass over the DB file, then writes the
        /// report to reports\FaultDisplay_&lt;account&gt;.html, replacing any earlier one.
        /// </summary>
        private void CreateFaultList(string _account)
        {
            dataSet11.DataTable1.Clear();

            StringBuilder sb = new StringBuilder();
            sb.AppendLine("<html><head>");
            sb.AppendLine("<TITLE>" + this.Text + "</TITLE>");
            sb.AppendLine("<META http-equiv=Content-Type content=\"text/html; charset=utf-8\">");
            sb.AppendLine(CreateHTMLStyle());
            sb.AppendLine("</head>");

            sb.AppendLine("<body>");
            sb.AppendLine("<table class='title' border=1><tr><td colspan=2>" + this.Text + "</td></tr></table>");
            sb.AppendLine("</br>");
            sb.AppendLine("<table class='grid'>");
            CArgs args = new CArgs();
            // Synchronous host query; Out[0] is taken as the version string for the report's first
            // table.
            SendMessage(0x40000005, ref args);
            string pcpver = (string)args.Out[0];
            sb.AppendLine("<tr><td>" + NorreVo.FaultDisplay.Message.GetMessage("PCPROVERSION") + "</td><td>" + pcpver + "</td></tr>");
            sb.AppendLine("<tr><td>" + NorreVo.FaultDisplay.Message.GetMessage("CONNECT_ACCOUNT") + "</td><td>" + _account + "</td></tr>");

            sb.AppendLine("<tr><td>" + NorreVo.FaultDisplay.Message.GetMessage("READ_DATETIME") + "</td><td>" + DateTime.Now.ToString() + "</td></tr>");
            sb.AppendLine("<tr><td>" + NorreVo.FaultDisplay.Message.GetMessage("SYSTEMVERSION") + "</td><td>SC-" + OPProperties.ConnectUnitProgSC + " " + OPProperties.ConnectUnitProgVer + "-" + OPProperties.ConnectUnitProgRev + "</td></tr>");
            sb.AppendLine("</table>");
            sb.AppendLine("<br>");

            sb.AppendLine("<TABLE class='grid'>");
            sb.AppendLine("<TBODY>");
            // The header takes columns 0 and 2 to 6, leaving out column 1, which the rows below
            // never fill.
            sb.AppendLine("<TR><TH>"+dataGridView1.Columns[0].HeaderText+"</TH><TH>" + dataGridView1.Columns[2].HeaderText + "</TH><TH>" + dataGridView1.Columns[3].HeaderText + "</TH><TH>" + dataGridView1.Columns[4].HeaderText + "</TH><TH>" + dataGridView1.Columns[5].HeaderText + "</TH><TH>" + dataGridView1.Columns[6].HeaderText + "</TH></TR>");

            try
            {
                using (FileStream fs = new FileStream(folderFaultDB + "\\" + DB_PREFIX + _account + DB_EXT, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    NorreVo.FaultDisplay.AnalyzeFault fault = new NorreVo.FaultDisplay.AnalyzeFault();
                    byte[] rec = new byte[128];
                    // The DB is read as fixed 128-byte records. For a 300-byte file, i=0 and i=1
                    // read full records, then i=2 starts at 256, reads 44 bytes and stops, so two
                    // rows result.
                    for (int i = 0; fs.Length > i * 128; i++)
                    {
                        fs.Position = i * 128;
                        if (fs.Read(rec, 0, 128) < 128)
                        {
                            break;
                        }

                        // A record that ToFaultData turns into null adds no row, but i still
                        // advances, so the index column shows the record number and can skip
                        // values.
                        NorreVo.FaultDisplay.FaultData data = fault.ToFaultData(rec);

                        if (null != data)
                        {
                            string Almk = NorreVo.FaultDisplay.Message.GetMessage("ALARM_NONE");
                            // Almk "01" maps to ALARM_MN, "02" to ALARM_MJ, and anything else to
                            // ALARM_NONE.
                            if (data.Almk == "01")
                            {
                                Almk = NorreVo.FaultDisplay.Message.GetMessage("ALARM_MN");
                            }
                            else if (data.Almk == "02")
                            {
                                Almk = NorreVo.FaultDisplay.Message.GetMessage("ALARM_MJ");
                            }

                            System.Data.DataRow row = dataSet11.DataTable1.NewRow();
                            row[dataSet11.DataTable1.indexColumn] = (i + 1).ToString();
                            row[dataSet11.DataTable1.DateTimeColumn] = data.DateTime;
                            // Substring(1, 3) takes the three characters after the first; a
                            // shorter Fk throws, which ends the loop through the catch below and
                            // keeps the rows already added.
                            row[dataSet11.DataTable1.FKColumn] = data.Fk.Substring(1, 3);
                            row[dataSet11.DataTable1.ALARMColumn] = Almk;
                            row[dataSet11.DataTable1._UNIT_SLOT_CKTColumn] = data.UnitSlotCkt;
                            row[dataSet11.DataTable1.DetailColumn] = data.Detail;

                            dataSet11.DataTable1.Rows.Add(row);

                            // The report line repeats the grid row, but Detail line breaks become
                            // <br> only here.
                            sb.AppendLine("<TR><TD>" + (i + 1) + "</TD><TD>" + data.DateTime + "</TD><TD>" + data.Fk.Substring(1, 3) + "</TD><TD>" + Almk + "</TD><TD>" + data.UnitSlotCkt + "</TD><TD>" + data.Detail.Replace("\r\n","<br>") +"</TD></TR>");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("CreateFaultDisplay:{0}", ex.ToString());
            }
            // Reached even after a read error, so the grid and report show whatever rows were
            // built.
            dataSet11.DataTable1.AcceptChanges();
            dataGridView1.Refresh();
            sb.AppendLine("</TBODY></TABLE><BR><BR>");
            sb.AppendLine("</body></html>");

            try
            {
                // Write failures are only logged.
                if (!Directory.Exists(folderFaultReport))
                {
                    Directory.CreateDirectory(folderFaultReport);
                }
                using (StreamWriter sw = new StreamWriter(folderFaultReport + "\\" + REPORT_PREFIX + _account + REPORT_EXT))
                {
                    sw.Write(sb.ToString());
                }
            }
            catch (Exception ex)
            {
				NORREVO.LogDiagnosing.Log("FaultDisplay.dll", "[LEVEL-Exception] {0}", new object[] { ex.ToString() });
            }
        }

        /// <summary>
        /// Embeds html\Fault.css in a style element wrapped in an HTML comment; if the file cannot
        /// be read the error is logged and an empty style block is returned.
        /// </summary>
        private string CreateHTMLStyle()
        {
            string stloutdir = "<style TYPE='text/css'><!--";

            try
            {
                using (StreamReader sr = new StreamReader(folderCSS + "\\" + @"Fault.css"))
                {
                    stloutdir += sr.ReadToEnd();
                }
            }
            catch (Exception ex)
            {
				NORREVO.LogDiagnosing.Log("FaultDisplay.dll", "[LEVEL-Exception] {0}", new object[] { ex.ToString() });
            }

            stloutdir += "--></style>";

            return stloutdir;
        }

        /// <summary>
        /// Cancels every tooltip popup while the global ToolTipActive option is off.
        /// </summary>
        private void toolTip1_Popup(object sender, PopupEventArgs e)
        {
            e.Cancel = !OPProperties.ToolTipActive;
        }

        /// <summary>
        /// When tooltips are enabled, switching Active off and back on resets the ToolTip;
        /// otherwise it is switched off. Called on hover over btnRead.
        /// </summary>
        private void Tooltip1_show()
        {

            if (toolTip1 != null)
            {
                try
                {
                    if (OPProperties.ToolTipActive)
                    {
                        if (toolTip1.Active)
                        {
                            toolTip1.Active = false;
                        }
                        toolTip1.Active = true;
                    }
                    else
                    {
                        toolTip1.Active = false;
                    }
                }
                catch
                {
                }
            }
        }

        private void btnRead_MouseHover(object sender, EventArgs e)
        {
            Tooltip1_show();
        }
        /// <summary>
        /// KeyPreview lets the form see keys before child controls. KeyData.ToString() equals "F1"
        /// only with no modifiers; Shift+F1 gives "F1, Shift" and is ignored.
        /// </summary>
        private void FaultDisplayPlugin_KeyDown(object sender, KeyEventArgs e)
        {
            if ("F1".Equals(e.KeyData.ToString()))
            {
                System.Console.WriteLine("Help");
                NORREVO.Common.Help.DisplayHelp(OPProperties.AppFullPath + "\\help\\" + global::FaultDisplay.Properties.Resources.HELP_FILENAME, global::FaultDisplay.Properties.Resources.HELP_TAG);
            }
        }

        /// <summary>
        /// Lets the user pick any saved report. A cancelled dialog leaves FileName empty, which
        /// DisplayReportFile rejects through File.Exists.
        /// </summary>
        private void BtnReports_Click(object sender, EventArgs e)
        {

            //load report file folder
            string path = string.Empty;
            path = OPProperties.AppFullPath + "\\reports\\";
            ChkExistFolder(path);
            openReportFileDialog.FileName = "";
            openReportFileDialog.Filter = NORREVO.Common.Message.GetMessage("FILTER_REPORTS_FAULTDISPLAY");
            openReportFileDialog.InitialDirectory = path;
            openReportFileDialog.ShowDialog();

            DisplayReportFile(openReportFileDialog.FileName);
        }

        /// <summary>
        /// Creates the folder when absent; creation errors are ignored.
        /// </summary>
        private void ChkExistFolder(string folderPath)
        {
            if (!Directory.Exists(folderPath))
            {
                try
                {
                    Directory.CreateDirectory(folderPath);
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// Returns without action for a missing file; otherwise the path goes to Process.Start with
        /// ErrorDialog on, and start failures are ignored.
        /// </summary>
        private void DisplayReportFile(string _filename)
        {
            if (!File.Exists(_filename))
            {
                return;
            }

            try
            {
                ProcessStartInfo startInfo = new ProcessStartInfo();
                startInfo.ErrorDialog = true;
                startInfo.FileName = _filename;
                Process process = Process.Start(startInfo);
            }
            catch
            {
            }
        }

        #region MATPlugin_I/F(not edit)

        /// <summary>
        /// Host entry point: keeps the host reference used by all messaging and reports whether the
        /// constructor completed.
        /// </summary>
        private bool InitializeMATPlugin(IMATBase Base)
        {
            ObjMATBase = Base;
            return InitializeStatus;
        }

        /// <summary>
        /// Returns results through the ref args, as CreateFaultList uses it; PostMessage below
        /// instead hands over a callback that receives the reply, as SendRequest uses it.
        /// </summary>
        private void SendMessage(int message, ref CArgs args)
        {
            ObjMATBase.SendMessage(message, ref args);
        }
        public void PostMessage(int message, CArgs args, CallBack callBack)
        {
            ObjMATBase.PostMessage(message, args, callBack);
        }
        private void CallBackMessage(CArgs args)
        {
            ObjMATBase.CallBackMessage(args);
        }

        /// <summary>
        /// Adds obj to c on c's own thread. The result is always true, and only the marshaled path
        /// swallows Add errors.
        /// </summary>
        private bool AddToControl(Control c, Control obj)
        {
            bool ret = true;

            MethodInvoker mi = delegate
            {
                try
                {
                    c.Controls.Add(obj);
                }
                catch
                {

                }
            };

            if (c.InvokeRequired)
            {
                c.Invoke(mi);
            }
            else
            {
                c.Controls.Add(obj);
            }

            return ret;
        }

        /// <summary>
        /// Calls a public or non-public instance method by name through reflection, on the UI
        /// thread when needed; any failure, including a missing method, is swallowed.
        /// </summary>
        private void ExecMethod(object obj, string name, params object[] args)
        {
            if (this.InvokeRequired)
            {
                try
                {
                    this.Invoke(new MethodInvoker(delegate
                        {
                            obj.GetType().InvokeMember(name,
                                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.InvokeMethod,
                                null,
                                obj,
                                args);
                        }));
                }
                catch
                {
                }
            }
            else
            {
                try
                {
                    obj.GetType().InvokeMember(name,
                            BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.InvokeMethod,
                            null,
                            obj,
                            args);
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// Same pattern as ExecMethod, but sets a property by name; failures are swallowed.
        /// </summary>
        private void SetProperty(object obj, string name, params object[] args)
        {
            if (this.InvokeRequired)
            {
                try
                {
                    this.Invoke(new MethodInvoker(delegate
                    {
                        obj.GetType().InvokeMember(name,
                                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.SetProperty,
                                null,
                                obj,
                                args);
                    }));
                }
                catch
                {
                }
            }
            else
            {
                try
                {
                    obj.GetType().InvokeMember(name,
                            BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.SetProperty,
                            null,
                            obj,
                            args);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Same pattern, reading a property by name; returns null when the lookup or call fails.
        /// </summary>
        private object GetProperty(object obj, string name, params object[] args)
        {
            object res = null;

            if (this.InvokeRequired)
            {
                try
                {
                    this.Invoke(new MethodInvoker(delegate
                    {
                        res = obj.GetType().InvokeMember(name,
                                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.GetProperty,
                                null,
                                obj,
                                args);
                    }));
                }
                catch
                {
                }
            }
            else
            {
                try
                {
                    res = obj.GetType().InvokeMember(name,
                            BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.GetProperty,
                            null,
                            obj,
                            args);
                }
                catch
                {
                }
            }

            return res;
        }

        /// <summary>
        /// Runs InitializeComponent on the UI thread when needed, ignoring failures.
        /// </summary>
        private void InitComponent()
        {
            if (this.InvokeRequired)
            {
                try
                {
                    this.Invoke(new MethodInvoker(delegate
                    {
                        InitializeComponent();
                    }));
                }
                catch
                {

                }
            }
            else
            {
                try
                {
                    InitializeComponent();
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// Disposes the designer container, which owns bindingSource1 and toolTip1, then lets the
        /// base Form dispose itself and its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// pnlFault contains every interactive control, including those nested in its group boxes,
        /// so ScreenEnable locks them all at once.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label LBLFunction;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblAccessed;
        private System.Windows.Forms.Button btnClear;
        private NORREVO.Common.Controls.ButtonEx btnRead;
        private System.Windows.Forms.DataGridView dataGridView1;
        /// <summary>
        /// Bound through bindingSource1 to dataGridView1; CreateFaultList fills DataTable1 and the
        /// grid shows it.
        /// </summary>
        private global::FaultDisplay.DataSet1 dataSet11;
        private System.Windows.Forms.BindingSource bindingSource1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataTimeDataGridViewTextBoxColumn;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Panel pnlFault;
        private System.Windows.Forms.GroupBox gbxAlarmLamp;
        private System.Windows.Forms.Label lblMJ;
        private System.Windows.Forms.Label lblMN;
        private System.Windows.Forms.DataGridViewTextBoxColumn indexDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn typeDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn dateTimeDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn fKDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn aLARMDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn uNITSLOTCKTDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn detailDataGridViewTextBoxColumn;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button BtnReports;
        private System.Windows.Forms.OpenFileDialog openReportFileDialog;

        /// <summary>
        /// Columns bind to DataTable1 fields by DataPropertyName, texts and positions come from
        /// resources, and the click, hover, selection, popup and key handlers above are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FaultDisplayPlugin));
            this.LBLFunction = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblAccessed = new System.Windows.Forms.Label();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnRead = new NORREVO.Common.Controls.ButtonEx();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.indexDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.typeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dateTimeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fKDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.aLARMDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.uNITSLOTCKTDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.detailDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.dataSet11 = new global::FaultDisplay.DataSet1();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.pnlFault = new System.Windows.Forms.Panel();
            this.BtnReports = new System.Windows.Forms.Button();
            this.gbxAlarmLamp = new System.Windows.Forms.GroupBox();
            this.lblMJ = new System.Windows.Forms.Label();
            this.lblMN = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.openReportFileDialog = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet11)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.pnlFault.SuspendLayout();
            this.gbxAlarmLamp.SuspendLayout();
            this.SuspendLayout();
            // 
            // LBLFunction
            // 
            this.LBLFunction.AccessibleDescription = null;
            this.LBLFunction.AccessibleName = null;
            resources.ApplyResources(this.LBLFunction, "LBLFunction");
            this.LBLFunction.Name = "LBLFunction";
            this.toolTip1.SetToolTip(this.LBLFunction, resources.GetString("LBLFunction.ToolTip"));
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            this.label1.Name = "label1";
            this.toolTip1.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            // 
            // lblAccessed
            // 
            this.lblAccessed.AccessibleDescription = null;
            this.lblAccessed.AccessibleName = null;
            resources.ApplyResources(this.lblAccessed, "lblAccessed");
            this.lblAccessed.Font = null;
            this.lblAccessed.Name = "lblAccessed";
            this.toolTip1.SetToolTip(this.lblAccessed, resources.GetString("lblAccessed.ToolTip"));
            // 
            // btnClear
            // 
            this.btnClear.AccessibleDescription = null;
            this.btnClear.AccessibleName = null;
            resources.ApplyResources(this.btnClear, "btnClear");
            this.btnClear.BackgroundImage = null;
            this.btnClear.Font = null;
            this.btnClear.Name = "btnClear";
            this.toolTip1.SetToolTip(this.btnClear, resources.GetString("btnClear.ToolTip"));
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnRead
            // 
            this.btnRead.AccessibleDescription = null;
            this.btnRead.AccessibleName = null;
            resources.ApplyResources(this.btnRead, "btnRead");
            this.btnRead.BackgroundImage = null;
            this.btnRead.FlatAppearance.BorderSize = 0;
            this.btnRead.Font = null;
            this.btnRead.Name = "btnRead";
            this.toolTip1.SetToolTip(this.btnRead, resources.GetString("btnRead.ToolTip"));
            this.btnRead.UseVisualStyleBackColor = true;
            this.btnRead.Click += new System.EventHandler(this.btnRead_Click);
            this.btnRead.MouseHover += new System.EventHandler(this.btnRead_MouseHover);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AccessibleDescription = null;
            this.dataGridView1.AccessibleName = null;
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dataGridView1, "dataGridView1");
            this.dataGridView1.AutoGenerateColumns = false;
            this.dataGridView1.BackgroundImage = null;
            this.dataGridView1.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.indexDataGridViewTextBoxColumn,
            this.typeDataGridViewTextBoxColumn,
            this.dateTimeDataGridViewTextBoxColumn,
            this.fKDataGridViewTextBoxColumn,
            this.aLARMDataGridViewTextBoxColumn,
            this.uNITSLOTCKTDataGridViewTextBoxColumn,
            this.detailDataGridViewTextBoxColumn});
            this.dataGridView1.DataSource = this.bindingSource1;
            this.dataGridView1.Font = null;
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowTemplate.Height = 21;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.toolTip1.SetToolTip(this.dataGridView1, resources.GetString("dataGridView1.ToolTip"));
            this.dataGridView1.SelectionChanged += new System.EventHandler(this.dataGridView1_SelectionChanged);
            // 
            // indexDataGridViewTextBoxColumn
            // 
            this.indexDataGridViewTextBoxColumn.DataPropertyName = "index";
            resources.ApplyResources(this.indexDataGridViewTextBoxColumn, "indexDataGridViewTextBoxColumn");
            this.indexDataGridViewTextBoxColumn.Name = "indexDataGridViewTextBoxColumn";
            this.indexDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // typeDataGridViewTextBoxColumn
            // 
            this.typeDataGridViewTextBoxColumn.DataPropertyName = "Type";
            resources.ApplyResources(this.typeDataGridViewTextBoxColumn, "typeDataGridViewTextBoxColumn");
            this.typeDataGridViewTextBoxColumn.Name = "typeDataGridViewTextBoxColumn";
            this.typeDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // dateTimeDataGridViewTextBoxColumn
            // 
            this.dateTimeDataGridViewTextBoxColumn.DataPropertyName = "DateTime";
            resources.ApplyResources(this.dateTimeDataGridViewTextBoxColumn, "dateTimeDataGridViewTextBoxColumn");
            this.dateTimeDataGridViewTextBoxColumn.Name = "dateTimeDataGridViewTextBoxColumn";
            this.dateTimeDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // fKDataGridViewTextBoxColumn
            // 
            this.fKDataGridViewTextBoxColumn.DataPropertyName = "FK";
            resources.ApplyResources(this.fKDataGridViewTextBoxColumn, "fKDataGridViewTextBoxColumn");
            this.fKDataGridViewTextBoxColumn.Name = "fKDataGridViewTextBoxColumn";
            this.fKDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // aLARMDataGridViewTextBoxColumn
            // 
            this.aLARMDataGridViewTextBoxColumn.DataPropertyName = "ALARM";
            resources.ApplyResources(this.aLARMDataGridViewTextBoxColumn, "aLARMDataGridViewTextBoxColumn");
            this.aLARMDataGridViewTextBoxColumn.Name = "aLARMDataGridViewTextBoxColumn";
            this.aLARMDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // uNITSLOTCKTDataGridViewTextBoxColumn
            // 
            this.uNITSLOTCKTDataGridViewTextBoxColumn.DataPropertyName = "UNIT-SLOT-CKT";
            resources.ApplyResources(this.uNITSLOTCKTDataGridViewTextBoxColumn, "uNITSLOTCKTDataGridViewTextBoxColumn");
            this.uNITSLOTCKTDataGridViewTextBoxColumn.Name = "uNITSLOTCKTDataGridViewTextBoxColumn";
            this.uNITSLOTCKTDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // detailDataGridViewTextBoxColumn
            // 
            this.detailDataGridViewTextBoxColumn.DataPropertyName = "Detail";
            resources.ApplyResources(this.detailDataGridViewTextBoxColumn, "detailDataGridViewTextBoxColumn");
            this.detailDataGridViewTextBoxColumn.Name = "detailDataGridViewTextBoxColumn";
            this.detailDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // bindingSource1
            // 
            this.bindingSource1.DataMember = "DataTable1";
            this.bindingSource1.DataSource = this.dataSet11;
            // 
            // dataSet11
            // 
            this.dataSet11.DataSetName = "DataSet1";
            this.dataSet11.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // groupBox1
            // 
            this.groupBox1.AccessibleDescription = null;
            this.groupBox1.AccessibleName = null;
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.BackgroundImage = null;
            this.groupBox1.Controls.Add(this.textBox1);
            this.groupBox1.Font = null;
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            this.toolTip1.SetToolTip(this.groupBox1, resources.GetString("groupBox1.ToolTip"));
            // 
            // textBox1
            // 
            this.textBox1.AccessibleDescription = null;
            this.textBox1.AccessibleName = null;
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.BackgroundImage = null;
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.TabStop = false;
            this.toolTip1.SetToolTip(this.textBox1, resources.GetString("textBox1.ToolTip"));
            // 
            // pnlFault
            // 
            this.pnlFault.AccessibleDescription = null;
            this.pnlFault.AccessibleName = null;
            resources.ApplyResources(this.pnlFault, "pnlFault");
            this.pnlFault.BackgroundImage = null;
            this.pnlFault.Controls.Add(this.BtnReports);
            this.pnlFault.Controls.Add(this.gbxAlarmLamp);
            this.pnlFault.Controls.Add(this.groupBox1);
            this.pnlFault.Controls.Add(this.LBLFunction);
            this.pnlFault.Controls.Add(this.label1);
            this.pnlFault.Controls.Add(this.dataGridView1);
            this.pnlFault.Controls.Add(this.lblAccessed);
            this.pnlFault.Controls.Add(this.btnRead);
            this.pnlFault.Font = null;
            this.pnlFault.Name = "pnlFault";
            this.toolTip1.SetToolTip(this.pnlFault, resources.GetString("pnlFault.ToolTip"));
            // 
            // BtnReports
            // 
            this.BtnReports.AccessibleDescription = null;
            this.BtnReports.AccessibleName = null;
            resources.ApplyResources(this.BtnReports, "BtnReports");
            this.BtnReports.BackgroundImage = null;
            this.BtnReports.Font = null;
            this.BtnReports.Name = "BtnReports";
            this.toolTip1.SetToolTip(this.BtnReports, resources.GetString("BtnReports.ToolTip"));
            this.BtnReports.UseVisualStyleBackColor = true;
            this.BtnReports.Click += new System.EventHandler(this.BtnReports_Click);
            // 
            // gbxAlarmLamp
            // 
            this.gbxAlarmLamp.AccessibleDescription = null;
            this.gbxAlarmLamp.AccessibleName = null;
            resources.ApplyResources(this.gbxAlarmLamp, "gbxAlarmLamp");
            this.gbxAlarmLamp.BackgroundImage = null;
            this.gbxAlarmLamp.Controls.Add(this.lblMJ);
            this.gbxAlarmLamp.Controls.Add(this.lblMN);
            this.gbxAlarmLamp.Controls.Add(this.btnClear);
            this.gbxAlarmLamp.Font = null;
            this.gbxAlarmLamp.Name = "gbxAlarmLamp";
            this.gbxAlarmLamp.TabStop = false;
            this.toolTip1.SetToolTip(this.gbxAlarmLamp, resources.GetString("gbxAlarmLamp.ToolTip"));
            // 
            // lblMJ
            // 
            this.lblMJ.AccessibleDescription = null;
            this.lblMJ.AccessibleName = null;
            resources.ApplyResources(this.lblMJ, "lblMJ");
            this.lblMJ.Font = null;
            this.lblMJ.Name = "lblMJ";
            this.toolTip1.SetToolTip(this.lblMJ, resources.GetString("lblMJ.ToolTip"));
            // 
            // lblMN
            // 
            this.lblMN.AccessibleDescription = null;
            this.lblMN.AccessibleName = null;
            resources.ApplyResources(this.lblMN, "lblMN");
            this.lblMN.Font = null;
            this.lblMN.Name = "lblMN";
            this.toolTip1.SetToolTip(this.lblMN, resources.GetString("lblMN.ToolTip"));
            // 
            // toolTip1
            // 
            this.toolTip1.IsBalloon = true;
            this.toolTip1.Popup += new System.Windows.Forms.PopupEventHandler(this.toolTip1_Popup);
            // 
            // openReportFileDialog
            // 
            this.openReportFileDialog.FileName = "openFileDialog1";
            resources.ApplyResources(this.openReportFileDialog, "openReportFileDialog");
            // 
            // FaultDisplayPlugin
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.pnlFault);
            this.KeyPreview = true;
            this.Name = "FaultDisplayPlugin";
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FaultDisplayPlugin_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet11)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.pnlFault.ResumeLayout(false);
            this.pnlFault.PerformLayout();
            this.gbxAlarmLamp.ResumeLayout(false);
            this.gbxAlarmLamp.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Host message hook; it returns without acting on any message.
        /// </summary>
        public void ProcMessage(Plugin message, ref CArgs args)
        {
            return;
        }

        private void RecvExeMessage(CArgs args)
        {
            string status;
            status = (string)args.In[1];


            if (string.IsNullOrEmpty(status))
            {
                return;
            }

        }
    }
}

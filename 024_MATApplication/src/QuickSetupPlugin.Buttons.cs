/*
 * Handles the quick-setup screens' button and grid events. It checks the station, IP terminal and
 * trunk grids, fills consecutive numbers down a grid, resets grids to defaults and writes the
 * collected commands. The check handlers colour each checked cell red or black and select the
 * first bad cell. Only when every row passes do they save through DB_acc and switch panels with
 * LoadPanel. Writing runs in two steps: button_Completion_Write_Click builds a LISTREQUEST and
 * posts it, then QS_CallBack passes the result to the UI thread, where QS_SetResult writes the OK
 * and NG result files. The fill-in handlers check a seed row and produce the following numbers
 * with next_stn_get_Manual or next_trk_get.
 */
namespace MAT.Application
{
    using MAT.Cygnus;
    using MAT.CustomControl;
    using MAT.Interface;
    using MAT.Application.Properties;
    using NORREVO;
    using NORREVO.Common;
    using System;
    using System.Data;
    using System.Diagnostics;
    using System.IO;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;

    public partial class QuickSetupPlugin : MATPluginForm, IPlugin, IMATPluginBase, IParentEvent
    {
        /// <summary>
        /// Checks every row of the station grid and saves, then reloads the station panel, only
        /// when all rows pass.
        /// </summary>
        private void button_Station_sub_OK_Click(object sender, EventArgs e)
        {
            string itext;
            string Nametext;
            // error starts true and becomes false at the first bad cell, so true means every cell
            // so far has passed. Only that first failure gets focus and selection; later ones are
            // just turned red.
            bool error = true;
            this.dataGridView_Dtation_ZoomIn_1.SuspendLayout();
            for (int i = 0; i < this.dataGridView_Dtation_ZoomIn_1.RowCount; i++)
            {
                itext = this.dataGridView_Dtation_ZoomIn_1.Rows[i].Cells["SSTN"].Value.ToString();
                // A number must pass the format check for the current Station_Type and then the
                // duplicate check. Failing either marks the cell red.
                if (str_no_chk(Station_Type, itext))
                {
                    if (!stn_repetition_chk(itext))
                    {
                        this.dataGridView_Dtation_ZoomIn_1.Rows[i].Cells["SSTN"].Style.ForeColor = SET_Color_Text_Red;
                        if (error)
                        {
                            this.dataGridView_Dtation_ZoomIn_1.Focus();
                            this.dataGridView_Dtation_ZoomIn_1["SSTN", i].Selected = true;
                        }
                        error = false;
                    }
                    else
                    {
                        this.dataGridView_Dtation_ZoomIn_1.Rows[i].Cells["SSTN"].Style.ForeColor = SET_Color_Text_Blak;
                    }
                }
                else
                {
                    this.dataGridView_Dtation_ZoomIn_1.Rows[i].Cells["SSTN"].Style.ForeColor = SET_Color_Text_Red;
                    if (error)
                    {
                        this.dataGridView_Dtation_ZoomIn_1.Focus();
                        this.dataGridView_Dtation_ZoomIn_1["SSTN", i].Selected = true;
                    }
                    error = false;
                }
                Nametext = this.dataGridView_Dtation_ZoomIn_1.Rows[i].Cells["SNameDisplay"].Value.ToString();
                // Names are checked with the "name" rule whatever the station type is, and a row
                // can end up red in both its number and name cells.
                if (!str_no_chk("name", Nametext))
                {
                    this.dataGridView_Dtation_ZoomIn_1.Rows[i].Cells["SNameDisplay"].Style.ForeColor = SET_Color_Text_Red;
                    if (error)
                    {
                        this.dataGridView_Dtation_ZoomIn_1.Focus();
                        this.dataGridView_Dtation_ZoomIn_1["SNameDisplay", i].Selected = true;
                    }
                    error = false;
                }
                else
                {
                    this.dataGridView_Dtation_ZoomIn_1.Rows[i].Cells["SNameDisplay"].Style.ForeColor = SET_Color_Text_Blak;
                }
            }
            this.dataGridView_Dtation_ZoomIn_1.ResumeLayout();

            // When any cell failed, E012 is shown, nothing is saved and the panel stays open.
            if (!error)
            {
                comlng_Messg("E012", "");
                return;

            }
            DB_acc(STATION);
            LoadPanel(STATION);
        }
        /// <summary>
        /// Runs the same number-and-name check as the station grid, on ISTN and INameDisplay with
        /// the DTERMIP rules, under a wait cursor.
        /// </summary>
        private void button_DtermIP_OK_Click(object sender, EventArgs e)
        {
            string itext;
            string Nametext;

            bool error = true;
            this.dataGridView_DtermIP_1.SuspendLayout();

            mause_cursor(true);

            for (int i = 0; i < this.dataGridView_DtermIP_1.RowCount; i++)
            {
                itext = this.dataGridView_DtermIP_1.Rows[i].Cells["ISTN"].Value.ToString();
                if (str_no_chk(DTERMIP, itext))
                {
                    if (!stn_repetition_chk(itext))
                    {
                        this.dataGridView_DtermIP_1.Rows[i].Cells["ISTN"].Style.ForeColor = SET_Color_Text_Red;
                        if (error)
                        {
                            this.dataGridView_DtermIP_1.Focus();
                            this.dataGridView_DtermIP_1["ISTN", i].Selected = true;
                            error = false;
                        }
                    }
                    else
                    {
                        this.dataGridView_DtermIP_1.Rows[i].Cells["ISTN"].Style.ForeColor = SET_Color_Text_Blak;
                    }

                }
                else
                {
                    this.dataGridView_DtermIP_1.Rows[i].Cells["ISTN"].Style.ForeColor = SET_Color_Text_Red;
                    if (error)
                    {
                        this.dataGridView_DtermIP_1.Focus();
                        this.dataGridView_DtermIP_1["ISTN", i].Selected = true;
                    }
                    error = false;
                }
                Nametext = this.dataGridView_DtermIP_1.Rows[i].Cells["INameDisplay"].Value.ToString();
                if (!str_no_chk("name", Nametext))
                {
                    this.dataGridView_DtermIP_1.Rows[i].Cells["INameDisplay"].Style.ForeColor = SET_Color_Text_Red;
                    if (error)
                    {
                        this.dataGridView_DtermIP_1.Focus();
                        this.dataGridView_DtermIP_1["INameDisplay", i].Selected = true;
                    }
                    error = false;
                }
                else
                {
                    this.dataGridView_DtermIP_1.Rows[i].Cells["INameDisplay"].Style.ForeColor = SET_Color_Text_Blak;
                }

            }
            this.dataGridView_DtermIP_1.ResumeLayout();

            // On failure the wait cursor is cleared here before returning.
            if (!error)
            {
                comlng_Messg("E012", "");
                mause_cursor(false);
                return;

            }
            // After saving, menu label R6 is marked and control goes back to the main menu instead
            // of reloading this panel.
            DB_acc(DTERMIP);

            label_dsp(label_menu_R6, true);

            LoadPanel(MAINMENU);
        }
        /// <summary>
        /// Opens the trunk detail panel for the package chosen through html_data_get. It returns
        /// silently when nothing is chosen or the package field is empty.
        /// </summary>
        private void button_Trunk_ZoomIn_Click(object sender, EventArgs e)
        {
            string Unit;
            string Slot;
            string Pkg;
            string LinCount;
            string check_9;
            string TargetRow;
            string slotFilter;
            int PKG_row;

            if (!html_data_get(TRUNK, out PKG_row))
            {
                return;
            }
            // Unit, slot, line count and trunk type all come from the same PKG row that
            // html_data_get returned.
            Unit = dtermSLT.PKG[PKG_row]["Unit"].ToString();
            Slot = dtermSLT.PKG[PKG_row]["SlotNo"].ToString();
            Pkg = dtermSLT.PKG[PKG_row][PKG_DATA].ToString();
            if (Pkg == "")
            {
                return;
            }

            LinCount = dtermSLT.PKG[PKG_row]["LinCount"].ToString();
            check_9 = dtermSLT.PKG[PKG_row]["STLTRK"].ToString();

            this.textBox_Trunk_ZoomIn_1.Text = Pkg;
            this.textBox_Trunk_ZoomIn_2.Text = Slot;

            // Only BRT and PRT packages show the trunk card number selector. Other types hide it
            // and clear its text.
            if ((check_9 == "BRT") || (check_9 == "PRT"))
            {
                this.label_Trunk_ZoomIn_4.Visible = true;
                this.comboBox_Trunk_ZoomIn_1.Visible = true;
                this.comboBox_Trunk_ZoomIn_1.Text = dtermSLT.PKG[PKG_row]["TrunkCardNo"].ToString();
            }
            else
            {
                this.label_Trunk_ZoomIn_4.Visible = false;
                this.comboBox_Trunk_ZoomIn_1.Visible = false;
                this.comboBox_Trunk_ZoomIn_1.Text = "";

            }


            slotFilter = "SlotNo='" + Slot + "'";
            TRKV.RowFilter = slotFilter;

            // The grid is bound to a new view of officedata_trk, limited to this slot and sorted
            // by unit, slot and circuit number. Rows added to the table below show up in it.
            TRKV = new DataView(dtermSLT.officedata_trk, slotFilter, "Unit,SlotNo,CKTNo", DataViewRowState.CurrentRows);

            this.dataGridView_Trunk_ZoomIn_1.DataSource = TRKV;

            DataRow[] m_Rows_set = dtermSLT.officedata_trk.Select(slotFilter);
            // When the slot has no trunk rows yet, one row is created per line, with circuits
            // numbered from 01. For example, LinCount 3, Unit 1 and Slot 05 give circuits 01, 02
            // and 03 with keys 10501, 10502 and 10503. Each takes the next trunk from
            // next_trk_get_aut plus the default route and tenant.
            if (m_Rows_set.Length == 0)
            {
                for (int j = 1; j < (int.Parse(LinCount) + 1); j++)
                {
                    next_trk_get_aut(out TargetRow);
                    dtermSLT.officedata_trk.Rows.Add(new object[] { Unit, Slot, j.ToString("00"), Unit + Slot + j.ToString("00"), TargetRow, D_TRK_RT, D_TRK_TN});
                }
            }
            LoadPanel(TRUNK_ZOOM);

        }
        /// <summary>
        /// Runs html_writ under a wait cursor. The four completion labels are shown only when it
        /// returns true; otherwise they are hidden, so an earlier success display does not remain.
        /// </summary>
        private void button_Completion_Confirm_Click(object sender, EventArgs e)
        {
            mause_cursor(true);
            if (html_writ())
            {
                this.label_Completion_2.Visible = true;
                this.label_Completion_3.Visible = true;
                this.label_Completion_4.Visible = true;
                this.label_Completion_5.Visible = true;
            }
            else
            {
                this.label_Completion_2.Visible = false;
                this.label_Completion_3.Visible = false;
                this.label_Completion_4.Visible = false;
                this.label_Completion_5.Visible = false;
            }
            mause_cursor(false);
        }
        /// <summary>
        /// Asks for confirmation and builds the command list. When there are commands and a
        /// connection account is set, it posts the list for asynchronous execution with QS_CallBack
        /// as the completion handler.
        /// </summary>
        private void button_Completion_Write_Click(object sender, EventArgs e)
        {
            MAT.Cygnus.LISTREQUEST argList = new MAT.Cygnus.LISTREQUEST();
            // Answering No leaves the buttons as they were, since they are disabled only after
            // this point.
            if (local_Messg("SS003", "") == DialogResult.No)
            {
                return;
            }
            button_Active_set(false);            
            CMD_data_setting(argList);
            this.reqId = argList.RequestID;
            if (argList.Count > 0)
            {
                // An empty connection account stops the send with E031 and enables the buttons
                // again.
                if (OPProperties.ConnectAccount.Length == 0)
                {
                    comlng_Messg("E031", "");
                    button_Active_set(true);
                    return;
                }
                CArgs args = new CArgs();
                // The form handle is attached as Parent, and the list is passed as the second
                // input argument after PAM.LIST. PostMessage returns at once, and the buttons stay
                // disabled here while the request runs.
                argList.Parent = base.Handle;
                args.SetInArguments(new object[] { PAM.LIST, argList });
                base.PostMessage((int)PAM.EXECUTE, args, new CallBack(this.QS_CallBack));
                return;
            }
            // When no commands were generated, SS004 is shown and the buttons are enabled again.
            local_Messg("SS004", "");
            button_Active_set(true);

        }
        /// <summary>
        /// Receives the finished request, possibly off the UI thread. It picks a message from the
        /// request's ErrCode and hands the request to QS_SetResult on the UI thread.
        /// </summary>
        public void QS_CallBack(CArgs args)
        {
            // The form may have closed while the request ran, so a disposed form ends the
            // callback.
            if (base.IsDisposed)
            {
                return;
            }
            // Any exception is caught and dropped, so this callback never throws back into the
            // code that called it.
            try
            {
                // Each listed error code maps to one message key, 0x1000 maps to none, and any
                // other code falls to E029.
                switch (((LISTREQUEST)args.Out[0]).ErrCode)
                {
                    case 0x1002:
                        if (!base.InvokeRequired)
                        {
                            break;
                        }
                        base.Invoke(new Messg_Delegate(this.comlng_Messg), new object[] { "M009", "" });
                        break;
                    case 0x1001:
                        if (!base.InvokeRequired)
                        {
                            break;
                        }
                        base.Invoke(new Messg_Delegate(this.comlng_Messg), new object[] { "E028", "" });
                        break;
                    case 0x1000:
                        break;
                    default:
                        if (base.InvokeRequired)
                        {
                            base.Invoke(new Messg_Delegate(this.comlng_Messg), new object[] { "E029", "" });
                        }
                        break;
                }
                // QS_SetResult touches labels and files, so it goes through Invoke when the
                // callback runs on another thread and is called directly otherwise.
                if (base.InvokeRequired)
                {
                    base.Invoke(new QS_Delegate(this.QS_SetResult), new object[] { (LISTREQUEST)args.Out[0] });
                }
                else
                {
                    this.QS_SetResult((LISTREQUEST)args.Out[0]);
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Writes one CSV line per command into the OK file, also writes commands with a non-zero
        /// MSGCode into the NG file, then updates the completion labels.
        /// </summary>
        public void QS_SetResult(LISTREQUEST argList)
        {
            bool IsNgCMDExist = false;
            string outputFilePathOK = "";
            string outputFilePathNG = "";
            string workdirpath = "";
            string str3 = "";
            // Each line has five quoted, comma-separated fields: command, FD, SD, ED and comment.
            // For example, the values A, 1, 2, 3 and x give "A","1","2","3","x".
            string format = "\"{0}\",\"{1}\",\"{2}\",\"{3}\",\"{4}\"";
            if (base.IsDisposed)
            {
                return;
            }
            // Both files live in SystemDataDIR under CurrentDIR. The OK path is shown in its label
            // even when writing fails later.
            workdirpath = CurrentDIR + SystemDataDIR;
            outputFilePathOK = workdirpath + ResultOKFileName;
            this.label_Completion_Write_1_1.Text = outputFilePathOK;
            outputFilePathNG = workdirpath + ResultNGFileName;
            StreamWriter outputFileOK = null;
            StreamWriter outputFileNG = null;
            try
            {
                // The directory is created when absent, so the writers can open their files.
                if (!Directory.Exists(workdirpath))
                {
                    Directory.CreateDirectory(workdirpath);
                }

                // Both files are opened with append set to false, so each run replaces the
                // previous results, and they are written as UTF-16 through Encoding.Unicode.
                using (outputFileOK = new StreamWriter(outputFilePathOK, false, Encoding.Unicode))
                {
                    using (outputFileNG = new StreamWriter(outputFilePathNG, false, Encoding.Unicode))
                    {
                        for (int i = 0; i < argList.Count; i++)
                        {
                            str3 = string.Format(format, new object[] { argList.CMD(i), argList.FD(i), argList.SD(i), argList.ED(i), argList.Comment(i) });
                            // Every command goes to the OK file. A non-zero MSGCode also adds it
                            // to the NG file and sets IsNgCMDExist.
                            if (argList.MSGCode(i) != 0)
                            {
                                IsNgCMDExist = true;
                                outputFileNG.WriteLine(str3);
                            }
                            outputFileOK.WriteLine(str3);
                        }
                    }
                }
            }
            catch
            {
                // On any file error, E014 is shown and the buttons are enabled again before
                // returning, so the label updates and CMEC6_set are skipped.
                this.comlng_Messg("E014", "");

                button_Active_set(true);
                return;
            }

            finally
            {
                if (outputFileOK != null)
                {
                    outputFileOK.Close();
                }
                if (outputFileNG != null)
                {
                    outputFileNG.Close();
                }
            }

            // The NG path and its two captions appear only when at least one command failed;
            // otherwise they are hidden.
            if (IsNgCMDExist)
            {
                this.label_Completion_Write_2_1.Text = outputFilePathNG;
                this.label_Completion_Write_2.Visible = true;
                this.label_Completion_Write_2_1.Visible = true;
                this.label_Completion_Write_3.Visible = true;
            }
            else
            {
                this.label_Completion_Write_2.Visible = false;
                this.label_Completion_Write_2_1.Visible = false;
                this.label_Completion_Write_3.Visible = false;
            }
            // BK_jmp_f is set to COMPLETION_SUB before CMEC6_set runs.
            BK_jmp_f = COMPLETION_SUB;

            CMEC6_set();
        }
        /// <summary>
        /// Marks menu label R8 and returns to the main menu.
        /// </summary>
        private void button_Completion_Write_OK_Click(object sender, EventArgs e)
        {
            label_dsp(label_menu_R8, true);
            LoadPanel(MAINMENU);
        }
        /// <summary>
        /// A single Leave handler shared by the IP text boxes, which picks its action by the
        /// sender's Name.
        /// </summary>
        private void textBox_IPAdd__IPAdd_Leave(object sender, EventArgs e)
        {
            TextBox tb = (TextBox)sender;


            switch (tb.Name)
            {
                case "textBox_SYS_IPAdd":
                    // A filled address with a blank subnet mask gets SMDEFAULT. A mask that is
                    // already typed is kept.
                    if ((this.textBox_SYS_IPAdd.Text != "") && (this.textBox_SYS_Snmk.Text == ""))
                    {
                        this.textBox_SYS_Snmk.Text = SMDEFAULT;
                    }
                    break;
                case "textBox_RTP_IPAdd":
                    // The RTP address gets its own default mask, SM2DEFAULT, under the same rule.
                    if ((this.textBox_RTP_IPAdd.Text != "") && (this.textBox_RTP_Snmk.Text == ""))
                    {
                        this.textBox_RTP_Snmk.Text = SM2DEFAULT;
                    }
                    break;

                // The system and RTP default gateways exclude each other: text in one disables the
                // other, and clearing it enables the other again.
                case "textBox_SYS_Dgw":
                    if (this.textBox_SYS_Dgw.Text != "")
                    {
                        this.textBox_RTP_Dgw.Enabled = false;
                    }
                    else
                    {
                        this.textBox_RTP_Dgw.Enabled = true;
                    }
                    break;
                case "textBox_RTP_Dgw":
                    if (this.textBox_RTP_Dgw.Text != "")
                    {
                        this.textBox_SYS_Dgw.Enabled = false;
                    }
                    else
                    {
                        this.textBox_SYS_Dgw.Enabled = true;
                    }
                    break;
            }
        }
        /// <summary>
        /// Places the caret after the last character with nothing selected, so typing adds to the
        /// text rather than replacing it.
        /// </summary>
        private void textBox_enter(object sender, EventArgs e)
        {
            TextBox tb = (TextBox)sender;
            tb.Select(tb.Text.Length, 0);

        }

        /// <summary>
        /// Uses row 0 as the seed. Once its number passes every check, the following rows get
        /// consecutive numbers and copies of row 0's tenant, RFC and SFC values.
        /// </summary>
        private void button_Station_sub_FillIn_Click(object sender, EventArgs e)
        {
            // The character class accepts digits, F and the comma, so the seed may contain only
            // those characters.
            Regex ios = new Regex("^[F,0-9]+$");
            string tenant;
            string rfcD;
            string rfcN;
            string sfcA;
            string sfcB;
            string sfcC;

            string itext = this.dataGridView_Dtation_ZoomIn_1.Rows[0].Cells["SSTN"].Value.ToString();
            // An empty seed shows E025 with Resources.SS010 as its argument and selects the seed
            // cell.
            if (itext == "")
            {
                comlng_Messg("E025", Resources.SS010);
                this.dataGridView_Dtation_ZoomIn_1.Focus();
                this.dataGridView_Dtation_ZoomIn_1["SSTN", 0].Selected = true;
                return;
            }
            if (!str_no_chk(Station_Type, itext))
            {
                comlng_Messg("E012", "");
                this.dataGridView_Dtation_ZoomIn_1.Focus();
                this.dataGridView_Dtation_ZoomIn_1["SSTN", 0].Selected = true;
                return;

            }
            if (!ios.IsMatch(itext))
            {
                comlng_Messg("E027", "");
                this.dataGridView_Dtation_ZoomIn_1.Focus();
                this.dataGridView_Dtation_ZoomIn_1["SSTN", 0].Selected = true;
                return;
            }
            // The seed must also not repeat an existing station number, or E020 names it.
            if (!stn_repetition_chk(itext))
            {
                comlng_Messg("E020", itext);
                this.dataGridView_Dtation_ZoomIn_1.Focus();
                this.dataGridView_Dtation_ZoomIn_1["SSTN", 0].Selected = true;
                return;

            }
            this.dataGridView_Dtation_ZoomIn_1.SuspendLayout();

            // Numbers in rows 1 onward are blanked first, so rows beyond the package's line count
            // end up empty.
            for (int m = 1; m < this.dataGridView_Dtation_ZoomIn_1.RowCount; m++)
            {
                this.dataGridView_Dtation_ZoomIn_1.Rows[m].Cells["SSTN"].Value = "";

            }
            tenant = this.dataGridView_Dtation_ZoomIn_1.Rows[0].Cells["STN"].Value.ToString();
            rfcD = this.dataGridView_Dtation_ZoomIn_1.Rows[0].Cells["SRFCD"].Value.ToString();
            rfcN = this.dataGridView_Dtation_ZoomIn_1.Rows[0].Cells["SRFCN"].Value.ToString();
            sfcA = this.dataGridView_Dtation_ZoomIn_1.Rows[0].Cells["SSFCA"].Value.ToString();
            sfcB = this.dataGridView_Dtation_ZoomIn_1.Rows[0].Cells["SSFCB"].Value.ToString();
            sfcC = this.dataGridView_Dtation_ZoomIn_1.Rows[0].Cells["SSFCC"].Value.ToString();

            // The line count comes from the PKG row whose one-based index is in
            // textBox_Dtation_ZoomIn_3. For example, text 3 reads PKG[2], and a line count of 8
            // fills rows 1 to 7.
            int Mod1000 = int.Parse(this.dtermSLT.PKG[(int.Parse(this.textBox_Dtation_ZoomIn_3.Text) - 1)]["LinCount"].ToString());
            for (int m = 1; m < Mod1000; m++)
            {
                // When next_stn_get_Manual returns false, its output is still written and used as
                // the next seed, but that row's tenant, RFC and SFC cells are not copied.
                if (!next_stn_get_Manual(Station_Type, itext, out string next_stn))
                {
                    this.dataGridView_Dtation_ZoomIn_1.Rows[m].Cells["SSTN"].Value = next_stn;
                    itext = next_stn;
                    continue;
                }
                this.dataGridView_Dtation_ZoomIn_1.Rows[m].Cells["SSTN"].Value = next_stn;
                this.dataGridView_Dtation_ZoomIn_1.Rows[m].Cells["STN"].Value = tenant;
                this.dataGridView_Dtation_ZoomIn_1.Rows[m].Cells["SRFCD"].Value = rfcD;
                this.dataGridView_Dtation_ZoomIn_1.Rows[m].Cells["SRFCN"].Value = rfcN;
                this.dataGridView_Dtation_ZoomIn_1.Rows[m].Cells["SSFCA"].Value = sfcA;
                this.dataGridView_Dtation_ZoomIn_1.Rows[m].Cells["SSFCB"].Value = sfcB;
                this.dataGridView_Dtation_ZoomIn_1.Rows[m].Cells["SSFCC"].Value = sfcC;
                itext = next_stn;
            }
            this.dataGridView_Dtation_ZoomIn_1.ResumeLayout();

        }
        /// <summary>
        /// After the M018 confirmation, every row is reset: number and name become blank, and
        /// tenant, RFC and SFC return to the D_ defaults.
        /// </summary>
        private void button_Station_sub_Clear_Click(object sender, EventArgs e)
        {
            if (comlng_Messg("M018", "") == DialogResult.No)
            {
                return;
            }
            this.dataGridView_Dtation_ZoomIn_1.SuspendLayout();
            for (int i = 0; i < this.dataGridView_Dtation_ZoomIn_1.RowCount; i++)
            {
                this.dataGridView_Dtation_ZoomIn_1.Rows[i].Cells["SSTN"].Value = "";
                this.dataGridView_Dtation_ZoomIn_1.Rows[i].Cells["STN"].Value = D_TN;
                this.dataGridView_Dtation_ZoomIn_1.Rows[i].Cells["SRFCD"].Value = D_RFC_D;
                this.dataGridView_Dtation_ZoomIn_1.Rows[i].Cells["SRFCN"].Value = D_RFC_N;
                this.dataGridView_Dtation_ZoomIn_1.Rows[i].Cells["SSFCA"].Value = D_SFC_A;
                this.dataGridView_Dtation_ZoomIn_1.Rows[i].Cells["SSFCB"].Value = D_SFC_B;
                this.dataGridView_Dtation_ZoomIn_1.Rows[i].Cells["SSFCC"].Value = D_SFC_C;
                this.dataGridView_Dtation_ZoomIn_1.Rows[i].Cells["SNameDisplay"].Value = "";
            }
            this.dataGridView_Dtation_ZoomIn_1.ResumeLayout();


        }
        /// <summary>
        /// Works like the station fill, but it is seeded from the current row and asks through
        /// Form2 how many rows to fill downward, counting the seed.
        /// </summary>
        private void button_DtermIP_FillIn_Click(object sender, EventArgs e)
        {
            Regex ios = new Regex("^[F,0-9]+$");
            string mstn;
            string tenant;
            string rfcD;
            string rfcN;
            string sfcA;
            string sfcB;
            string sfcC;

            int index = 0;

            mause_cursor(true);

            // The seed is the row of the current cell, not row 0, and every later row index is
            // offset from it.
            index = this.dataGridView_DtermIP_1.CurrentCell.RowIndex;
            mstn = this.dataGridView_DtermIP_1.Rows[index].Cells["ISTN"].Value.ToString();
            // An empty seed shows E025 without selecting a cell.
            if (mstn == "")
            {
                comlng_Messg("E025", Resources.SS010);
                mause_cursor(false);
                return;
            }
            if (!str_no_chk(DTERMIP, mstn))
            {
                comlng_Messg("E012", "");
                this.dataGridView_DtermIP_1.Focus();
                this.dataGridView_DtermIP_1["ISTN", index].Selected = true;
                mause_cursor(false);
                return;

            }
            if (!ios.IsMatch(mstn))
            {
                comlng_Messg("E027", "");
                this.dataGridView_DtermIP_1.Focus();
                this.dataGridView_DtermIP_1["ISTN", index].Selected = true;
                mause_cursor(false);
                return;
            }
            if (!stn_repetition_chk(mstn))
            {
                comlng_Messg("E020", mstn);
                this.dataGridView_DtermIP_1.Focus();
                this.dataGridView_DtermIP_1["ISTN", index].Selected = true;
                mause_cursor(false);
                return;

            }
            Form2 f2 = new Form2();
            // stn_max counts the seed row and every row below it. For example, 100 rows with the
            // cursor on row 10 give 90, shown in the dialog label as ( 1 - 90 ).
            int stn_max = this.dataGridView_DtermIP_1.Rows.Count - index;

            f2.label1.Text = NORREVO.Common.Message.GetMessage("M019") + string.Format("( 1 - {0} )", stn_max.ToString());

            // err_chk_line passes that upper bound to Form2. The proposed count is stn_max or
            // DTERMIP_SET_DEF, whichever is smaller.
            f2.err_chk_line = stn_max;
            if (stn_max < DTERMIP_SET_DEF)
            {
                f2.textBox1.Text = stn_max.ToString();

            }
            else
            {
                f2.textBox1.Text = DTERMIP_SET_DEF.ToString();

            }
            f2.ShowDialog(this);
            // Rows change only when the dialog closes with OK.
            if (f2.DialogResult == DialogResult.OK)
            {
                this.dataGridView_DtermIP_1.SuspendLayout();
                mause_cursor(true);
                // Because m starts at 1, an entered count of 5 clears and refills the four rows
                // after the seed, and a count of 1 changes nothing.
                for (int m = 1; m < int.Parse(f2.textBox1.Text); m++)
                {
                    if (this.dataGridView_DtermIP_1.Rows[m + index].Cells["ISTN"].Value.ToString() != "")
                    {
                        this.dataGridView_DtermIP_1.Rows[m + index].Cells["ISTN"].Value = "";

                    }

                }
                tenant = this.dataGridView_DtermIP_1.Rows[index].Cells["ITN"].Value.ToString();
                rfcD = this.dataGridView_DtermIP_1.Rows[index].Cells["IRFCD"].Value.ToString();
                rfcN = this.dataGridView_DtermIP_1.Rows[index].Cells["IRFCN"].Value.ToString();
                sfcA = this.dataGridView_DtermIP_1.Rows[index].Cells["ISFCA"].Value.ToString();
                sfcB = this.dataGridView_DtermIP_1.Rows[index].Cells["ISFCB"].Value.ToString();
                sfcC = this.dataGridView_DtermIP_1.Rows[index].Cells["ISFCC"].Value.ToString();


                for (int m = 1; m < int.Parse(f2.textBox1.Text); m++)
                {
                    // next_stn_get_Manual is called with an empty type here. A false result writes
                    // only the number, as in the station fill.
                    if (!next_stn_get_Manual("", mstn, out string next_stn))
                    {
                        this.dataGridView_DtermIP_1.Rows[m + index].Cells["ISTN"].Value = next_stn;
                        mstn = next_stn;
                        continue;
                    }
                    this.dataGridView_DtermIP_1.Rows[m + index].Cells["ISTN"].Value = next_stn;
                    this.dataGridView_DtermIP_1.Rows[m + index].Cells["ITN"].Value = tenant;
                    this.dataGridView_DtermIP_1.Rows[m + index].Cells["IRFCD"].Value = rfcD;
                    this.dataGridView_DtermIP_1.Rows[m + index].Cells["IRFCN"].Value = rfcN;
                    this.dataGridView_DtermIP_1.Rows[m + index].Cells["ISFCA"].Value = sfcA;
                    this.dataGridView_DtermIP_1.Rows[m + index].Cells["ISFCB"].Value = sfcB;
                    this.dataGridView_DtermIP_1.Rows[m + index].Cells["ISFCC"].Value = sfcC;
                    mstn = next_stn;
                }
                this.dataGridView_DtermIP_1.ResumeLayout();
            }
            f2.Dispose();

            // If the current cell has scrolled out of view, the grid scrolls so that its row is
            // the first one shown.
            if (!this.dataGridView_DtermIP_1[this.dataGridView_DtermIP_1.CurrentCell.ColumnIndex, this.dataGridView_DtermIP_1.CurrentCell.RowIndex].Displayed)
            {
                this.dataGridView_DtermIP_1.FirstDisplayedScrollingRowIndex = this.dataGridView_DtermIP_1.CurrentCell.RowIndex;
            }

            mause_cursor(false);

        }
        /// <summary>
        /// After the M018 confirmation, resets rows DTERMIP_LOOP_COUNT-1 down to 0 to the default
        /// values. The bound is that constant, not the grid's RowCount.
        /// </summary>
        private void button_DtermIP_Clear_Click(object sender, EventArgs e)
        {
            if (comlng_Messg("M018", "") == DialogResult.No)
            {
                return;
            }
            this.dataGridView_DtermIP_1.SuspendLayout();

            mause_cursor(true);

            for (int i = DTERMIP_LOOP_COUNT; i > 0; i--)
            {
                this.dataGridView_DtermIP_1.Rows[i - 1].Cells["ISTN"].Value = "";
                this.dataGridView_DtermIP_1.Rows[i - 1].Cells["ITN"].Value = D_TN;
                this.dataGridView_DtermIP_1.Rows[i - 1].Cells["IRFCD"].Value = D_RFC_D;
                this.dataGridView_DtermIP_1.Rows[i - 1].Cells["IRFCN"].Value = D_RFC_N;
                this.dataGridView_DtermIP_1.Rows[i - 1].Cells["ISFCA"].Value = D_SFC_A;
                this.dataGridView_DtermIP_1.Rows[i - 1].Cells["ISFCB"].Value = D_SFC_B;
                this.dataGridView_DtermIP_1.Rows[i - 1].Cells["ISFCC"].Value = D_SFC_C;
                this.dataGridView_DtermIP_1.Rows[i - 1].Cells["INameDisplay"].Value = "";
            }
            this.dataGridView_DtermIP_1.ResumeLayout();

            mause_cursor(false);
        }
        /// <summary>
        /// Takes row 0's trunk as the seed, which must be non-empty, pass the TRK format check and
        /// match exactly one officedata_trk row. It then fills the rows below with the following
        /// trunks and row 0's route and tenant.
        /// </summary>
        private void button_Trunk_Sub_FillIn_Click(object sender, EventArgs e)
        {
            string trunk;
            string itext;
            string trktext = "";
            bool error = true;

            itext = this.dataGridView_Trunk_ZoomIn_1.Rows[0].Cells["TTrunk"].Value.ToString();
            if (itext == "")
            {
                comlng_Messg("E025", Resources.SS011);
                return;
            }
            if (!str_no_chk("TRK", itext))
            {
                comlng_Messg("E012", "");
                this.dataGridView_Trunk_ZoomIn_1.Focus();
                this.dataGridView_Trunk_ZoomIn_1["TTrunk", 0].Selected = true;
                return;
            }
            // Zero matches and more than one match both give E024 with the entered trunk.
            DataRow[] rows_1 = dtermSLT.officedata_trk.Select("Trunk='" + itext + "'");
            if (rows_1.Length != 1)
            {
                comlng_Messg("E024", itext);
                this.dataGridView_Trunk_ZoomIn_1.Focus();
                this.dataGridView_Trunk_ZoomIn_1["TTrunk", 0].Selected = true;
                return;
            }
            this.dataGridView_Trunk_ZoomIn_1.SuspendLayout();

            for (int j = 1; j < this.dataGridView_Trunk_ZoomIn_1.RowCount; j++)
            {
                this.dataGridView_Trunk_ZoomIn_1.Rows[j].Cells["TTrunk"].Value = "";

            }
            trunk = itext;

            string route = this.dataGridView_Trunk_ZoomIn_1.Rows[0].Cells["TRT"].Value.ToString();
            string tenant = this.dataGridView_Trunk_ZoomIn_1.Rows[0].Cells["TTN"].Value.ToString();

            for (int j = 1; j < this.dataGridView_Trunk_ZoomIn_1.RowCount; j++)
            {
                // error turns false at the first failed next_trk_get. After that no more lookups
                // run, and each remaining row gets the text from that failed call, with its route
                // and tenant left unchanged.
                if (error)

                {
                    if (next_trk_get(trunk, out trktext))
                    {
                        trunk = trktext;
                        this.dataGridView_Trunk_ZoomIn_1.Rows[j].Cells["TRT"].Value = route;
                        this.dataGridView_Trunk_ZoomIn_1.Rows[j].Cells["TTN"].Value = tenant;
                    }
                    else
                    {
                        error = false;
                    }

                }
                this.dataGridView_Trunk_ZoomIn_1.Rows[j].Cells["TTrunk"].Value = trktext;
            }

            this.dataGridView_Trunk_ZoomIn_1.ResumeLayout();



        }
        /// <summary>
        /// After confirmation, each row's trunk is blanked and its route and tenant return to
        /// D_TRK_RT and D_TRK_TN.
        /// </summary>
        private void button_Trunk_Sub_Clear_Click(object sender, EventArgs e)
        {
            if (comlng_Messg("M018", "") == DialogResult.No)
            {
                return;
            }
            this.dataGridView_Trunk_ZoomIn_1.SuspendLayout();
            for (int i = 0; i < this.dataGridView_Trunk_ZoomIn_1.RowCount; i++)
            {
                this.dataGridView_Trunk_ZoomIn_1.Rows[i].Cells["TTrunk"].Value = "";
                this.dataGridView_Trunk_ZoomIn_1.Rows[i].Cells["TRT"].Value = D_TRK_RT;
                this.dataGridView_Trunk_ZoomIn_1.Rows[i].Cells["TTN"].Value = D_TRK_TN;

            }
            this.dataGridView_Trunk_ZoomIn_1.ResumeLayout();


        }
        /// <summary>
        /// A CellParsing handler shared by the three grids. It normalises an entered number through
        /// inputo_text_chk before it is stored: column 4 of the station and trunk grids and column
        /// 2 of the IP grid, each with its own type.
        /// </summary>
        private void dataGridView_CellParsing(object sender, DataGridViewCellParsingEventArgs e)
        {
            string itext;
            DataGridView dg = (DataGridView)sender;

            switch (dg.Name)
            {
                case "dataGridView_Dtation_ZoomIn_1":
                    if (e.ColumnIndex == 4)
                    {
                        inputo_text_chk(Station_Type, e.Value.ToString(), out itext);
                        e.Value = itext;
                        // Setting ParsingApplied tells the grid the value is final, so the grid's
                        // own conversion is skipped.
                        e.ParsingApplied = true;
                    }
                    break;
                case "dataGridView_DtermIP_1":
                    if (e.ColumnIndex == 2)
                    {
                        inputo_text_chk(DTERMIP, e.Value.ToString(), out itext);
                        e.Value = itext;
                        e.ParsingApplied = true;
                    }
                    break;
                case "dataGridView_Trunk_ZoomIn_1":
                    if (e.ColumnIndex == 4)
                    {
                        inputo_text_chk("TRK", e.Value.ToString(), out itext);
                        e.Value = itext;
                        e.ParsingApplied = true;
                    }
                    break;
            }
        }
        /// <summary>
        /// Entering those same columns starts editing at once, and BeginEdit(false) leaves the
        /// existing text unselected.
        /// </summary>
        private void dataGridView_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dg = (DataGridView)sender;

            switch (dg.Name)
            {
                case "dataGridView_Dtation_ZoomIn_1":
                    if (e.ColumnIndex == 4)
                    {
                        dg.BeginEdit(false);
                    }
                    break;
                case "dataGridView_DtermIP_1":
                    if (e.ColumnIndex == 2)
                    {
                        dg.BeginEdit(false);
                    }
                    break;
                case "dataGridView_Trunk_ZoomIn_1":
                    if (e.ColumnIndex == 4)
                    {
                        dg.BeginEdit(false);
                    }
                    break;
            }

        }
        /// <summary>
        /// Starts whatever the link text names. ErrorDialog asks for an error dialog when it cannot
        /// be opened, and any exception is caught and dropped.
        /// </summary>
        private void LinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LinkLabel llable = (LinkLabel)sender;
            try
            {
                ProcessStartInfo psi = new ProcessStartInfo();
                psi.ErrorDialog = true;
                psi.FileName = llable.Text;
                Process.Start(psi);
            }
            catch
            {
            }
        }
    }
}

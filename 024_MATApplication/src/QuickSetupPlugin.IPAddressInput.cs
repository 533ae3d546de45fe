/*
 * Handles the quick-setup form's IP address entry, its grid cell edits, the HTML slot view
 * callbacks and the first fill of the form's data set. The IP combo box sets how many of the eight
 * DvoiPC address boxes can be edited, and the Auto button fills the later boxes with addresses
 * counted up from the first. Slot removal keeps three things in step: the PKG table, the HTML view
 * rebuilt from that table, and the station or trunk rows tied to the slot. ds_init_set empties and
 * refills the lookup and default tables, and dsp_load runs it before it builds the zoom controls,
 * hides the menu labels and shows the main menu.
 */
using System;
using System.Data;
using System.Windows.Forms;
using MAT.CustomControl;
using MAT.Interface;
using NORREVO.Common;


namespace MAT.Application
{
    public partial class QuickSetupPlugin : MATPluginForm, IPlugin, IMATPluginBase, IParentEvent
    {
        /// <summary>
        /// The selected index sets how many DvoiPC address boxes are enabled. Index 0 disables all
        /// eight, index 1 enables all eight, and each index from 2 to 9 enables boxes 1 through
        /// index-1. For example, index 4 enables boxes 1 to 3, and index 9 gives the same result as
        /// index 1. Any other index, such as -1 when nothing is selected, matches no case and
        /// leaves the boxes as they were.
        /// </summary>
        private void comboBox_IPAdd_1_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox combo = (ComboBox)sender;

            switch (combo.SelectedIndex)
            {
                case 0:
                    textBox_Dvoipc_IPAdd_1.Enabled = false;
                    textBox_Dvoipc_IPAdd_2.Enabled = false;
                    textBox_Dvoipc_IPAdd_3.Enabled = false;
                    textBox_Dvoipc_IPAdd_4.Enabled = false;
                    textBox_Dvoipc_IPAdd_5.Enabled = false;
                    textBox_Dvoipc_IPAdd_6.Enabled = false;
                    textBox_Dvoipc_IPAdd_7.Enabled = false;
                    textBox_Dvoipc_IPAdd_8.Enabled = false;
                    break;
                case 1:
                    textBox_Dvoipc_IPAdd_1.Enabled = true;
                    textBox_Dvoipc_IPAdd_2.Enabled = true;
                    textBox_Dvoipc_IPAdd_3.Enabled = true;
                    textBox_Dvoipc_IPAdd_4.Enabled = true;
                    textBox_Dvoipc_IPAdd_5.Enabled = true;
                    textBox_Dvoipc_IPAdd_6.Enabled = true;
                    textBox_Dvoipc_IPAdd_7.Enabled = true;
                    textBox_Dvoipc_IPAdd_8.Enabled = true;
                    break;
                case 2:
                    textBox_Dvoipc_IPAdd_1.Enabled = true;
                    textBox_Dvoipc_IPAdd_2.Enabled = false;
                    textBox_Dvoipc_IPAdd_3.Enabled = false;
                    textBox_Dvoipc_IPAdd_4.Enabled = false;
                    textBox_Dvoipc_IPAdd_5.Enabled = false;
                    textBox_Dvoipc_IPAdd_6.Enabled = false;
                    textBox_Dvoipc_IPAdd_7.Enabled = false;
                    textBox_Dvoipc_IPAdd_8.Enabled = false;
                    break;
                case 3:
                    textBox_Dvoipc_IPAdd_1.Enabled = true;
                    textBox_Dvoipc_IPAdd_2.Enabled = true;
                    textBox_Dvoipc_IPAdd_3.Enabled = false;
                    textBox_Dvoipc_IPAdd_4.Enabled = false;
                    textBox_Dvoipc_IPAdd_5.Enabled = false;
                    textBox_Dvoipc_IPAdd_6.Enabled = false;
                    textBox_Dvoipc_IPAdd_7.Enabled = false;
                    textBox_Dvoipc_IPAdd_8.Enabled = false;
                    break;
                case 4:
                    textBox_Dvoipc_IPAdd_1.Enabled = true;
                    textBox_Dvoipc_IPAdd_2.Enabled = true;
                    textBox_Dvoipc_IPAdd_3.Enabled = true;
                    textBox_Dvoipc_IPAdd_4.Enabled = false;
                    textBox_Dvoipc_IPAdd_5.Enabled = false;
                    textBox_Dvoipc_IPAdd_6.Enabled = false;
                    textBox_Dvoipc_IPAdd_7.Enabled = false;
                    textBox_Dvoipc_IPAdd_8.Enabled = false;
                    break;
                case 5:
                    textBox_Dvoipc_IPAdd_1.Enabled = true;
                    textBox_Dvoipc_IPAdd_2.Enabled = true;
                    textBox_Dvoipc_IPAdd_3.Enabled = true;
                    textBox_Dvoipc_IPAdd_4.Enabled = true;
                    textBox_Dvoipc_IPAdd_5.Enabled = false;
                    textBox_Dvoipc_IPAdd_6.Enabled = false;
                    textBox_Dvoipc_IPAdd_7.Enabled = false;
                    textBox_Dvoipc_IPAdd_8.Enabled = false;
                    break;
                case 6:
                    textBox_Dvoipc_IPAdd_1.Enabled = true;
                    textBox_Dvoipc_IPAdd_2.Enabled = true;
                    textBox_Dvoipc_IPAdd_3.Enabled = true;
                    textBox_Dvoipc_IPAdd_4.Enabled = true;
                    textBox_Dvoipc_IPAdd_5.Enabled = true;
                    textBox_Dvoipc_IPAdd_6.Enabled = false;
                    textBox_Dvoipc_IPAdd_7.Enabled = false;
                    textBox_Dvoipc_IPAdd_8.Enabled = false;
                    break;
                case 7:
                    textBox_Dvoipc_IPAdd_1.Enabled = true;
                    textBox_Dvoipc_IPAdd_2.Enabled = true;
                    textBox_Dvoipc_IPAdd_3.Enabled = true;
                    textBox_Dvoipc_IPAdd_4.Enabled = true;
                    textBox_Dvoipc_IPAdd_5.Enabled = true;
                    textBox_Dvoipc_IPAdd_6.Enabled = true;
                    textBox_Dvoipc_IPAdd_7.Enabled = false;
                    textBox_Dvoipc_IPAdd_8.Enabled = false;
                    break;
                case 8:
                    textBox_Dvoipc_IPAdd_1.Enabled = true;
                    textBox_Dvoipc_IPAdd_2.Enabled = true;
                    textBox_Dvoipc_IPAdd_3.Enabled = true;
                    textBox_Dvoipc_IPAdd_4.Enabled = true;
                    textBox_Dvoipc_IPAdd_5.Enabled = true;
                    textBox_Dvoipc_IPAdd_6.Enabled = true;
                    textBox_Dvoipc_IPAdd_7.Enabled = true;
                    textBox_Dvoipc_IPAdd_8.Enabled = false;
                    break;
                case 9:
                    textBox_Dvoipc_IPAdd_1.Enabled = true;
                    textBox_Dvoipc_IPAdd_2.Enabled = true;
                    textBox_Dvoipc_IPAdd_3.Enabled = true;
                    textBox_Dvoipc_IPAdd_4.Enabled = true;
                    textBox_Dvoipc_IPAdd_5.Enabled = true;
                    textBox_Dvoipc_IPAdd_6.Enabled = true;
                    textBox_Dvoipc_IPAdd_7.Enabled = true;
                    textBox_Dvoipc_IPAdd_8.Enabled = true;
                    break;
            }
        }

        /// <summary>
        /// Indexes 0 and 2 leave no later box enabled, so there is nothing to fill and the click
        /// does nothing.
        /// </summary>
        private void button_IPAdd_Auto_Click(object sender, EventArgs e)
        {
            if (comboBox_IPAdd_1.SelectedIndex == 0 || comboBox_IPAdd_1.SelectedIndex == 2)
            {
                return;
            }

            // A blank first address shows message E039 and fills nothing.
            if (textBox_Dvoipc_IPAdd_1.Text.Trim().Length != 0)
            {
                //ＩＰアドレスの内容チェック
                if (StringCheck.CheckIPV4(textBox_Dvoipc_IPAdd_1.Text) != 0)
                {
                    // Any nonzero result from CheckIPV4 counts as an invalid address.
                    comlng_Messg("E012", "");
                    return;
                }

                string[] arrstr;
                string str_name;
                int int_cnament;
                if (comboBox_IPAdd_1.SelectedIndex == 1)
                {
                    // Index 1 runs the loop eight times, but only loop counts 0 to 6 map to a box,
                    // so boxes 2 to 8 are written and the eighth pass hits the default case.
                    // Otherwise the count is index-2. Index 3 fills box 2 only, and index 9 fills
                    // boxes 2 to 8, which matches the boxes the combo handler enabled.
                    int_cnament = 8;
                }
                else
                {
                    int_cnament = comboBox_IPAdd_1.SelectedIndex - 2;
                }
                str_name = textBox_Dvoipc_IPAdd_1.Text;
                int ip01, ip02, ip03, ip04;
                int ip04_calc;
                // The address has already passed CheckIPV4, so four dot-separated parts are
                // expected. Any part that TryParse rejects is left as 0.
                arrstr = str_name.Split('.');
                int.TryParse(arrstr[0].ToString(), out ip01);
                int.TryParse(arrstr[1].ToString(), out ip02);
                int.TryParse(arrstr[2].ToString(), out ip03);
                int.TryParse(arrstr[3].ToString(), out ip04);

                for (int loopCount = 0; loopCount < int_cnament; loopCount++)
                {
                    ip04_calc = ip04 + loopCount + 1;
                    // Once the octet passes 255 the box gets an empty string and the count is set
                    // to 7. From then on every later pass also passes 255, so all remaining boxes
                    // through box 8 are cleared, even when the combo asked for fewer.
                    if (ip04_calc > 255)
                    {
                        str_name = "";
                        int_cnament = 8 - 1;

                    }
                    else
                        str_name = string.Format("{0}.{1}.{2}.{3}", ip01.ToString(), ip02.ToString(), ip03.ToString(), ip04_calc.ToString());

                    // An octet of exactly 255 is kept only if CheckIPV4 accepts the full address.
                    // Otherwise it is blanked like an overflow. For example, first address
                    // x.x.x.254 with index 3: box 2 gets x.x.x.255 if it is accepted. If it is
                    // rejected, box 2 and boxes 3 to 8 end up empty.
                    if (ip04_calc == 255 && StringCheck.CheckIPV4(str_name) != 0)
                    {
                        str_name = "";
                        int_cnament = 8 - 1;
                    }

                    // Loop count 0 writes box 2, and so on up to count 6 writing box 8.
                    switch (loopCount)
                    {
                        case 0:
                            textBox_Dvoipc_IPAdd_2.Text = str_name;
                            break;
                        case 1:
                            textBox_Dvoipc_IPAdd_3.Text = str_name;
                            break;
                        case 2:
                            textBox_Dvoipc_IPAdd_4.Text = str_name;
                            break;
                        case 3:
                            textBox_Dvoipc_IPAdd_5.Text = str_name;
                            break;
                        case 4:
                            textBox_Dvoipc_IPAdd_6.Text = str_name;
                            break;
                        case 5:
                            textBox_Dvoipc_IPAdd_7.Text = str_name;
                            break;
                        case 6:
                            textBox_Dvoipc_IPAdd_8.Text = str_name;
                            break;
                        default:
                            break;
                    }
                }
            }
            else
            {
                comlng_Messg("E039", "");
            }
        }

        /// <summary>
        /// Resets the SYS and RTP address, subnet mask and gateway fields and every DvoiPC box. The
        /// combo goes back to index 1, the choice the handler above maps to all eight boxes
        /// enabled.
        /// </summary>
        private void button_IPAdd_Clear_Click(object sender, EventArgs e)
        {
            textBox_SYS_IPAdd.Text = "";
            textBox_SYS_Snmk.Text = "";
            textBox_SYS_Dgw.Text = "";

            textBox_RTP_IPAdd.Text = "";
            textBox_RTP_Snmk.Text = "";
            textBox_RTP_Dgw.Text = "";

            comboBox_IPAdd_1.SelectedIndex = 1;

            textBox_Dvoipc_IPAdd_1.Text = "";
            textBox_Dvoipc_IPAdd_2.Text = "";
            textBox_Dvoipc_IPAdd_3.Text = "";
            textBox_Dvoipc_IPAdd_4.Text = "";
            textBox_Dvoipc_IPAdd_5.Text = "";
            textBox_Dvoipc_IPAdd_6.Text = "";
            textBox_Dvoipc_IPAdd_7.Text = "";
            textBox_Dvoipc_IPAdd_8.Text = "";
        }

        /// <summary>
        /// The SYS and RTP default gateways are mutually exclusive. Text in either box disables the
        /// other, and emptying it enables the other again. The state is updated only on key
        /// release, so setting Text in code does not change the other box.
        /// </summary>
        private void textBox_Dgw_KeyUp(object sender, KeyEventArgs e)
        {
            TextBox tb = (TextBox)sender;

            switch (tb.Name)
            {
                case "textBox_SYS_Dgw":
                    if (textBox_SYS_Dgw.Text != "")
                        textBox_RTP_Dgw.Enabled = false;
                    else
                        textBox_RTP_Dgw.Enabled = true;
                    break;

                case "textBox_RTP_Dgw":
                    if (textBox_RTP_Dgw.Text != "")
                        textBox_SYS_Dgw.Enabled = false;
                    else
                        textBox_SYS_Dgw.Enabled = true;
                    break;
            }
        }
        /// <summary>
        /// Once a station cell has been edited, its value is replaced by the result of
        /// ChangeStationString called with false. That is column 2 in the DtermIP grid and column 4
        /// in the station zoom grid. Other grids and columns are left as typed.
        /// </summary>
        private void dataGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dg = (DataGridView)sender;

            switch (dg.Name)
            {
                case "dataGridView_DtermIP_1":
                    if (e.ColumnIndex == 2)
                    {
                        dg[e.ColumnIndex, e.RowIndex].Value = StringCheck.ChangeStationString(dg[e.ColumnIndex, e.RowIndex].Value.ToString(), false);
                    }
                    break;
                case "dataGridView_Dtation_ZoomIn_1":
                    if (e.ColumnIndex == 4)
                    {
                        dg[e.ColumnIndex, e.RowIndex].Value = StringCheck.ChangeStationString(dg[e.ColumnIndex, e.RowIndex].Value.ToString(), false);
                    }
                    break;
            }

        }

        /// HTMLカード削除
        public void RemoveCardHTML(string SlotNo)
        {
            // Asks for confirmation with SS014. Answering No leaves the tables and the view
            // untouched.
            if (local_Messg("SS014", "") == DialogResult.No)
            {
                return;
            }

            string cardName;
            // The PKG row is cleared only if the slot holds a card. The row is the slot number
            // minus one, so slot "03" is row 2, out of the 18 rows ds_init_set creates.
            HTMLcontrol.GetSlotInfo(SlotNo, out cardName);

            if (cardName != "")
            {
                int rowIndex = int.Parse(SlotNo) - 1;
                dtermSLT.PKG[rowIndex][PKG_DATA] = "";
                dtermSLT.PKG[rowIndex]["LinCount"] = "";
                dtermSLT.PKG[rowIndex]["STLTRK"] = "";
                dtermSLT.PKG[rowIndex]["PKGNo."] = "";
                dtermSLT.PKG[rowIndex]["Css"] = "";
            }

            // The class of the removed card decides which table is purged. "Tel" means station
            // rows, and any other class, including one for an empty slot, means trunk rows.
            string cssClass = HTMLcontrol.GetCssClass(cardName);

            // Pushes all 18 slots from PKG back into the HTML view, using two-digit slot numbers,
            // so the view shows the cleared row before it is redrawn.
            for (int i = 1; i < 19; i++)
            {
                string slotCard = dtermSLT.PKG[i - 1][PKG_DATA].ToString();
                HTMLcontrol.SetSlotInfo(i.ToString("d2"), slotCard);
            }
            HTMLcontrol.RefleshHtmlView();

            DataRow[] rows;
            string pageName;
            // Single quotes are doubled so the slot number stays a literal in the DataTable filter
            // expression.
            string slotFilter = "SlotNo='" + (SlotNo ?? "").Replace("'", "''") + "'";
            if (cssClass == "Tel")
            {
                rows = dtermSLT.officeData_stl.Select(slotFilter);
                pageName = STATION;
            }
            else
            {
                rows = dtermSLT.officedata_trk.Select(slotFilter);
                pageName = TRUNK;
            }

            // Select returns a separate array, so each matching row can be deleted while the array
            // is walked. Rows still in the Added state are removed outright; the others are marked
            // Deleted.
            for (int i = rows.Length; i > 0; i--)
            {
                rows[i - 1].Delete();
            }

            // The page name chosen above, station or trunk, is handed to DB_acc after the rows are
            // deleted.
            DB_acc(pageName);
        }

        /// HTMLカードダブルクリック
        public void DblClickSlotHTML(string SlotNo)
        {
            // Opens the zoom view for the current page by calling that page's zoom button handler
            // with placeholder sender and args. Any other page does nothing.
            object sender = new object();
            EventArgs e = new EventArgs();

            switch (Pag_name)
            {
                case STATION:
                    button_Station_ZoomIn_Click(sender, e);
                    break;
                case TRUNK:
                    button_Trunk_ZoomIn_Click(sender, e);
                    break;
            }

        }

        /// HTMLカード挿入
        public void AddCardHTML(string SlotNo, string CardName)
        {
            // Updates only the HTML view. The PKG table is not changed here.
            HTMLcontrol.SetSlotInfo(SlotNo, CardName);
            HTMLcontrol.RefleshHtmlView();
        }


        /// HTML更新
        public void RefreshHTML()
        {
            // The count returned by html_data_get is discarded.
            int con = 0;
            html_data_get("", out  con);
        }

        // #39111 ADD S
        /// HTMLスロットステータス表示ジャンプ
        public void JumpCardStatusHTML(string SlotNo)
        {
        }
        // #39111 ADD E

        #region Function

        private void dsp_load()
        {
            //共通変数に格納
            CurrentDIR = NORREVO.OPProperties.AppFullPath;

            //Timer間隔
            timer1.Interval = 1000;

            // Tables have to be filled before the zoom grids and combo are set up, and the main
            // menu panel is loaded last.
            ds_init_set();

            // Adds trunk card numbers from "000" to MAX_TRK_CARD_NO-1, padded to three digits.
            for (int i = 0; i < MAX_TRK_CARD_NO; i++)
            {
                comboBox_Trunk_ZoomIn_1.Items.Add(i.ToString("d3"));
            }

            #region Zoom画面文字数
            //電話機
            dataGridView_Dtation_ZoomIn_1.Columns["SSTN"].DividerWidth = 2;
            // Freezing the key column keeps it on screen while the other columns scroll sideways.
            // The 2-pixel divider marks the edge of the frozen part.
            dataGridView_Dtation_ZoomIn_1.Columns["SSTN"].Frozen = true;

            //ＩＰ
            dataGridView_DtermIP_1.Columns["ISTN"].DividerWidth = 2;
            // Does the same for the key column of the DtermIP grid.
            dataGridView_DtermIP_1.Columns["ISTN"].Frozen = true;
            #endregion

            // Hides all eight menu labels. label_dsp also stores the hidden state in each label's
            // Tag.
            label_dsp(label_menu_R1, false);
            label_dsp(label_menu_R2, false);
            label_dsp(label_menu_R3, false);
            label_dsp(label_menu_R4, false);
            label_dsp(label_menu_R5, false);
            label_dsp(label_menu_R6, false);
            label_dsp(label_menu_R7, false);
            label_dsp(label_menu_R8, false);

            LoadPanel(MAINMENU);
        }

        private void ds_init_set()
        {
            // The station and trunk views stay bound to the same tables, so clearing and refilling
            // below shows through them.
            SLTV = new DataView(dtermSLT.officeData_stl);
            TRKV = new DataView(dtermSLT.officedata_trk);

            // Clearing first means a repeat call does not add duplicate lookup or default rows.
            dtermSLT.officeData_stl.Clear();
            dtermSLT.officedata_trk.Clear();
            dtermSLT.officeData_DtermIP.Clear();
            dtermSLT.PKG.Clear();
            dtermSLT.Res_dsp.Clear();
            dtermSLT.RFC_Disp.Clear();
            dtermSLT.Station.Clear();
            dtermSLT.Simlecom.Clear();

            // Maps codes "1" to "8" to their display strings from resources.
            dtermSLT.RFC_Disp.Rows.Add(new object[] { "1", MAT.Application.Properties.Resources.D0010 });
            dtermSLT.RFC_Disp.Rows.Add(new object[] { "2", MAT.Application.Properties.Resources.D0011 });
            dtermSLT.RFC_Disp.Rows.Add(new object[] { "3", MAT.Application.Properties.Resources.D0012 });
            dtermSLT.RFC_Disp.Rows.Add(new object[] { "4", MAT.Application.Properties.Resources.D0013 });
            dtermSLT.RFC_Disp.Rows.Add(new object[] { "5", MAT.Application.Properties.Resources.D0014 });
            dtermSLT.RFC_Disp.Rows.Add(new object[] { "6", MAT.Application.Properties.Resources.D0015 });
            dtermSLT.RFC_Disp.Rows.Add(new object[] { "7", MAT.Application.Properties.Resources.D0016 });
            dtermSLT.RFC_Disp.Rows.Add(new object[] { "8", MAT.Application.Properties.Resources.D0017 });

            //#49336 ADD
            dtermSLT.Res_dsp.Rows.Add(new object[] { "00", MAT.Application.Properties.Resources.L0000 });
            // Maps result codes to display strings. Three of the codes come from constants rather
            // than literals.
            dtermSLT.Res_dsp.Rows.Add(new object[] { "01", MAT.Application.Properties.Resources.L0001 });
            dtermSLT.Res_dsp.Rows.Add(new object[] { "02", MAT.Application.Properties.Resources.L0002 });
            dtermSLT.Res_dsp.Rows.Add(new object[] { CMD0A_FD_3, MAT.Application.Properties.Resources.L0003 });
            dtermSLT.Res_dsp.Rows.Add(new object[] { "04", MAT.Application.Properties.Resources.L0004 });
            dtermSLT.Res_dsp.Rows.Add(new object[] { "05", MAT.Application.Properties.Resources.L0005 });
            dtermSLT.Res_dsp.Rows.Add(new object[] { "06", MAT.Application.Properties.Resources.L0006 });
            dtermSLT.Res_dsp.Rows.Add(new object[] { "07", MAT.Application.Properties.Resources.L0007 });
            dtermSLT.Res_dsp.Rows.Add(new object[] { CMDYY_08, MAT.Application.Properties.Resources.L0008 });
            dtermSLT.Res_dsp.Rows.Add(new object[] { "09", MAT.Application.Properties.Resources.L0009 });
            dtermSLT.Res_dsp.Rows.Add(new object[] { CMD0B_FD_10, MAT.Application.Properties.Resources.L0010 });
            dtermSLT.Res_dsp.Rows.Add(new object[] { "11", MAT.Application.Properties.Resources.L0011 });
            dtermSLT.Res_dsp.Rows.Add(new object[] { "12", MAT.Application.Properties.Resources.L0012 });
            dtermSLT.Res_dsp.Rows.Add(new object[] { "13", MAT.Application.Properties.Resources.L0013 });
            dtermSLT.Res_dsp.Rows.Add(new object[] { "14", MAT.Application.Properties.Resources.L0014 });
            dtermSLT.Res_dsp.Rows.Add(new object[] { "15", MAT.Application.Properties.Resources.L0015 });
            dtermSLT.Res_dsp.Rows.Add(new object[] { "16", MAT.Application.Properties.Resources.L0016 });                        
            
            // Codes 17 and 18 are added only when the MARKET message, upper-cased, is not "JA".
            if (!"JA".Equals(NORREVO.Common.Message.GetMessage("MARKET").ToUpper()))
            {
            dtermSLT.Res_dsp.Rows.Add(new object[] { "17", MAT.Application.Properties.Resources.L0017 });
            dtermSLT.Res_dsp.Rows.Add(new object[] { "18", MAT.Application.Properties.Resources.L0018 });
            }
            dtermSLT.Res_dsp.Rows.Add(new object[] { "31", MAT.Application.Properties.Resources.L0031 });
            //#49336 ADD E

            dtermSLT.Station.Rows.Add(new object[] { "801", MAT.Application.Properties.Resources.D0001 });
            // Station codes 801 to 808 with their resource labels.
            dtermSLT.Station.Rows.Add(new object[] { "802", MAT.Application.Properties.Resources.D0002 });
            dtermSLT.Station.Rows.Add(new object[] { "803", MAT.Application.Properties.Resources.D0003 });
            dtermSLT.Station.Rows.Add(new object[] { "804", MAT.Application.Properties.Resources.D0004 });
            dtermSLT.Station.Rows.Add(new object[] { "805", MAT.Application.Properties.Resources.D0005 });
            dtermSLT.Station.Rows.Add(new object[] { "806", MAT.Application.Properties.Resources.D0006 });
            dtermSLT.Station.Rows.Add(new object[] { "807", MAT.Application.Properties.Resources.D0007 });
            dtermSLT.Station.Rows.Add(new object[] { "808", MAT.Application.Properties.Resources.D0008 });

            // One row for each of slots "01" to "18". AcceptChanges makes them Unchanged, so they
            // form the baseline for later edits.
            for (int i = 1; i < 19; i++)
            {
                dtermSLT.PKG.Rows.Add(new object[] { D_UNIT, i.ToString("d2"), "", "", "", "", "", "" }).AcceptChanges();
            }

            // One default row for each index from "0000" to DTERMIP_LOOP_COUNT-1. The four-digit
            // index fills the first two columns.
            for (int i = 0; i < DTERMIP_LOOP_COUNT; i++)
            {
                dtermSLT.officeData_DtermIP.Rows.Add(new object[] { i.ToString("d4"), i.ToString("d4"), "", D_TN, D_RFC_D, D_RFC_N, D_SFC_A, D_SFC_B, D_SFC_C, "" }).AcceptChanges();
            }

            // One default DvoiPC row with the RTP and subnet mask defaults, empty address fields
            // and 1 in the last column.
            dtermSLT.DvoiPC.Rows.Add(new object[] { RTPDEFAULT, SM2DEFAULT, "", "", "", "", "", "", "", "", "", 1 }).AcceptChanges();//#34015 MOD

            // One default Simlecom row holding the IP, subnet, VoIP, language, station digit and
            // trunk defaults.
            dtermSLT.Simlecom.Rows.Add(new object[] { "1", D_LANGUAGE, "0", IPDEFAULT, SMDEFAULT, "", VoIPDEFAULT, SM2DEFAULT, "", D_STN_DIGITS1, "4", D_STN_DIGITS2, "3", D_TRUNK1, "", D_TRUNK2, "", "0" }).AcceptChanges();//#34015 MOD
        }

        /// ラベルの状態変更
        private void label_dsp(Label set_label, Boolean f_set)
        {
            // Tag mirrors Visible as a Boolean, so other code can read the label's intended state
            // from Tag.
            set_label.Visible = f_set;
            set_label.Tag = f_set;
        }

        /// 時間表示
        private void time_dsp()
        {
            // Reading the clock once keeps the date and time boxes on the same instant. The "/" in
            // the date format is replaced by the culture's date separator.
            DateTime dt = DateTime.Now;
            textBox_DateTime_1.Text = dt.ToString("yyyy/MM/dd");
            textBox_DateTime_2.Text = dt.ToString("HH:mm:ss");
        }
        #endregion
        }
}

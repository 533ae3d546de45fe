/*
 * Switches the quick-setup wizard between its page panels and holds the input checks and number
 * generators those pages use. LoadPanel moves the previous panel back onto a tab page and fills
 * the new page's controls from the first row of dtermSLT.Simlecom or DvoiPC. It then attaches the
 * new panel to the form and focuses a first control. The IP and phone checks split or compare the
 * typed values and turn the compared boxes red when a check fails. Next station numbers come from
 * min_max_plan (plan code and digit count), Max_stn_get (highest number in use) and next_stn_get.
 * DB_acc and DB_reje commit or roll back one shared table, and html_set and html_data_get move
 * slot data between the PKG table and the CardConfigControl card image.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Resources;
using System.Xml.Xsl;
using Microsoft.Win32;

using System.Drawing;

using System.Xml.Schema;




namespace MAT.Application
{
#region クラス定義
public partial class QuickSetupPlugin : MAT.CustomControl.MATPluginForm , MAT.Interface.IPlugin
{
#region メッチャ長い

    /// <summary>
    /// 各画面表示処理
    /// </summary>
    /// <param name="Page"></param>
    private void LoadPanel(string Page)
    {
        // Every page change turns off any wait cursor set through mause_cursor(true) and enables
        // the buttons again before the new page is built.
        mause_cursor(false);            // マウスカーソルを標準に戻す
        button_Active_set(true);
        // When a page is already shown, its panel goes back onto the first tab page, so after the
        // attach further down only the new panel sits on the form.
        if (NowPagePanel != null)
        {
            NowPagePanel.Parent = tabControl1.TabPages[0];
        }

        // The clock timer stops on every page change; only the DATELANG branch starts it again,
        // and only when TimeFlag is "1".
        timer1.Enabled = false;
        // Pag_name keeps the current page; the DTERMIP branch passes it to next_stn_get as the
        // numbering mode.
        Pag_name = Page;
        // This first switch fills the page's controls from the data set and picks NowPagePanel. A
        // Page value that matches no case leaves NowPagePanel unchanged, so the previous panel is
        // attached again below.
        switch (Page)
        {
            #region メインメニュー
            case MAINMENU:
                NowPagePanel = panel_menu;

                break;
            #endregion

            #region 全消去
            case CLEARALL:
                NowPagePanel = panel_AllClear;

                break;

            #endregion

            #region 日時・言語
            case DATELANG:
                // TimeFlag "1" ticks the checkbox, starts the timer and calls time_dsp at once
                // without waiting for the first tick. Any other value clears the two time boxes
                // and disables the four labels.
                if (this.dtermSLT.Simlecom.Rows[0]["TimeFlag"].ToString() == "1")
                {
                    checkBox_DateTime_1.Checked = true;
                    // 時計もここにはいる
                    timer1.Enabled = true;
                    time_dsp();
                } else {
                    checkBox_DateTime_1.Checked = false;
                    timer1.Enabled = false;
                    textBox_DateTime_1.Text = "";
                    textBox_DateTime_2.Text = "";
                    label_DateTime_1.Enabled = false;
                    label_DateTime_2.Enabled = false;
                    label_DateTime_3.Enabled = false;
                    label_DateTime_4.Enabled = false;
                }
                // SelectedValue is matched against the combo box's value member, so the stored
                // LCDLanguage string has to be one of the list's values.
                comboBox_DateTime_1.SelectedValue = this.dtermSLT.Simlecom.Rows[0]["LCDLanguage"].ToString();

                // The checkbox is inverted: it is ticked when systemLevelDiagram is "0" and
                // cleared for any other value.
                if (this.dtermSLT.Simlecom.Rows[0]["systemLevelDiagram"].ToString() == "0")
                {
                    checkBox_LevelDiagram.Checked = true;
                }else{
                    checkBox_LevelDiagram.Checked = false;
                }


                NowPagePanel = panel_DateTime;

                break;

            #endregion

            #region IP

            case IPADDRESS:
                // V4V6flag "1" ticks the checkbox; any other value, including an empty one, leaves
                // it clear.
                if(this.dtermSLT.Simlecom.Rows[0]["V4V6flag"].ToString() == "1")
                {
                    checkBox_IPAdd_1.Checked =true;
                } else {
                    checkBox_IPAdd_1.Checked =false;
                }
                // The system and RTP address, subnet mask and gateway boxes take the raw strings
                // stored in the first Simlecom row.
                textBox_SYS_IPAdd.Text = this.dtermSLT.Simlecom.Rows[0]["systemIP"].ToString();
                textBox_SYS_Snmk.Text = this.dtermSLT.Simlecom.Rows[0]["systemSM"].ToString();
                textBox_SYS_Dgw.Text = this.dtermSLT.Simlecom.Rows[0]["systemDGW"].ToString();
                textBox_RTP_IPAdd.Text = this.dtermSLT.Simlecom.Rows[0]["RTPIP"].ToString();
                textBox_RTP_Snmk.Text = this.dtermSLT.Simlecom.Rows[0]["RTPSM"].ToString();
                textBox_RTP_Dgw.Text = this.dtermSLT.Simlecom.Rows[0]["RTPDGW"].ToString();
                // CH_ind must parse as an integer inside the combo box's item range; int.Parse
                // throws on empty or non-numeric text, and SelectedIndex throws when the value is
                // out of range.
                comboBox_IPAdd_1.SelectedIndex = int.Parse( this.dtermSLT.DvoiPC.Rows[0]["CH_ind"].ToString());
                textBox_Dvoipc_IPAdd_1.Text = this.dtermSLT.DvoiPC.Rows[0]["IP1"].ToString();
                textBox_Dvoipc_IPAdd_2.Text = this.dtermSLT.DvoiPC.Rows[0]["IP2"].ToString();
                textBox_Dvoipc_IPAdd_3.Text = this.dtermSLT.DvoiPC.Rows[0]["IP3"].ToString();
                textBox_Dvoipc_IPAdd_4.Text = this.dtermSLT.DvoiPC.Rows[0]["IP4"].ToString();
                textBox_Dvoipc_IPAdd_5.Text = this.dtermSLT.DvoiPC.Rows[0]["IP5"].ToString();
                textBox_Dvoipc_IPAdd_6.Text = this.dtermSLT.DvoiPC.Rows[0]["IP6"].ToString();
                textBox_Dvoipc_IPAdd_7.Text = this.dtermSLT.DvoiPC.Rows[0]["IP7"].ToString();
                textBox_Dvoipc_IPAdd_8.Text = this.dtermSLT.DvoiPC.Rows[0]["IP8"].ToString();
                // Every IP box is set back to black, so red marks left by an earlier failed check
                // do not carry over to a freshly loaded page.
                textBox_SYS_IPAdd.ForeColor = SET_Color_Text_Blak;
                textBox_SYS_Snmk.ForeColor = SET_Color_Text_Blak;
                textBox_SYS_Dgw.ForeColor = SET_Color_Text_Blak;
                textBox_RTP_IPAdd.ForeColor = SET_Color_Text_Blak;
                textBox_RTP_Snmk.ForeColor = SET_Color_Text_Blak;
                textBox_RTP_Dgw.ForeColor = SET_Color_Text_Blak;
                textBox_Dvoipc_IPAdd_1.ForeColor = SET_Color_Text_Blak;
                textBox_Dvoipc_IPAdd_2.ForeColor = SET_Color_Text_Blak;
                textBox_Dvoipc_IPAdd_3.ForeColor = SET_Color_Text_Blak;
                textBox_Dvoipc_IPAdd_4.ForeColor = SET_Color_Text_Blak;
                textBox_Dvoipc_IPAdd_5.ForeColor = SET_Color_Text_Blak;
                textBox_Dvoipc_IPAdd_6.ForeColor = SET_Color_Text_Blak;
                textBox_Dvoipc_IPAdd_7.ForeColor = SET_Color_Text_Blak;
                textBox_Dvoipc_IPAdd_8.ForeColor = SET_Color_Text_Blak;

                NowPagePanel = panel_IPAdd;

                break;
            #endregion
            #region 番号・加入者ルート
            case NUMBERRINGPLAN:
                // The two SLT plan combos are set by value, while the two trunk route combos are
                // set through their Text.
                comboBox_Number_1.SelectedValue = this.dtermSLT.Simlecom.Rows[0]["SLT1digits"].ToString();
                textBox_Number_1.Text = this.dtermSLT.Simlecom.Rows[0]["SLT1Code"].ToString();
                comboBox_Number_2.SelectedValue = this.dtermSLT.Simlecom.Rows[0]["SLT2digits"].ToString();
                textBox_Number_2.Text = this.dtermSLT.Simlecom.Rows[0]["SLT2Code"].ToString();
                comboBox_Number_3.Text = this.dtermSLT.Simlecom.Rows[0]["Trunk1Route"].ToString();
                textBox_Number_3.Text = this.dtermSLT.Simlecom.Rows[0]["Trunk1Code"].ToString();
                comboBox_Number_4.Text = this.dtermSLT.Simlecom.Rows[0]["Trunk2Route"].ToString();
                textBox_Number_4.Text = this.dtermSLT.Simlecom.Rows[0]["Trunk2Code"].ToString();

                // The four number boxes are set back to black, which clears red marks from an
                // earlier RepetitionDigits or Repetition_RouteNo failure.
                textBox_Number_1.ForeColor = SET_Color_Text_Blak;
                textBox_Number_2.ForeColor = SET_Color_Text_Blak;
                textBox_Number_3.ForeColor = SET_Color_Text_Blak;
                textBox_Number_4.ForeColor = SET_Color_Text_Blak;
                NowPagePanel = panel_Number;

                break;
            #endregion
            #region 局内データの設定_加入者
            case STATION:
                // html_set builds the card image in mode 1. If it fails, the menu panel is shown
                // instead; html_set has already shown a message for read and compare errors.
                if (!html_set(webBrowser_Dtation, 1))
                {
                    NowPagePanel = panel_menu;
                    break;
                }
                NowPagePanel = panel_Dtation;


                break;
            #endregion
            #region 局内データの設定_加入者データ作成サブ
            case STATION_ZOOM:
                NowPagePanel = panel_Dtation_ZoomIn;
                break;
            #endregion
            #region 加入者IP
            case DTERMIP:
                // label_menu_R6.Tag holds a bool. While it is false, the first DTERMIP_SET_DEF
                // rows of officeData_DtermIP get station numbers. Each next_stn_get call rescans
                // the tables through Max_stn_get, so the number just written becomes the new
                // maximum and the next row gets one more. The loop stops at the first row for
                // which no number can be made.
                if (!(bool)label_menu_R6.Tag)
                {
                    string stn_no;
                    for (int i = 0; i < DTERMIP_SET_DEF; i++)
                    {
                        if (next_stn_get(Pag_name, out stn_no))
                        {
                            dtermSLT.officeData_DtermIP.Rows[i]["STN"] = stn_no;
                        }
                        else
                        {
                            break;
                        }
                    }
                }
                NowPagePanel = panel_DtermIP;
                break;
            #endregion
            #region 中継網局内データの設定
            case TRUNK:
                if (!html_set(webBrowser_Trunk, 2))
                {
                    NowPagePanel = panel_menu;
                    break;
                }
                NowPagePanel = panel_Trunk;

                break;

            #endregion
            #region 局内データの設定_中継路データ作成サブ
            case TRUNK_ZOOM:
                // The trunk card combo is set back to black, which clears a red mark left by
                // set_trk_chk.
                comboBox_Trunk_ZoomIn_1.ForeColor = SET_Color_Text_Blak;
                NowPagePanel = panel_Trunk_ZoomIn;
                break;
            #endregion
            #region データ格納状態表示(DL) 入力者へ
            case COMPLETION:
                NowPagePanel = panel_Completion;
                break;
            #endregion
            #region データ格納状態表示(DL) 設定者へ
            case COMPLETION_SUB:
                NowPagePanel = panel_Completion_Write;
                break;
            #endregion
        }

        // The chosen panel is attached to the form at the top-left corner; the old panel was moved
        // away above.
        NowPagePanel.Parent = this;
        NowPagePanel.Location = new Point( 0, 0);

        // Focus is set only after the panel is on the form, because a control on a panel still
        // parked in the tab page cannot take focus.
        switch (Page)
        {
            case MAINMENU:
                button_Menu_Clear.Focus();
                button_Menu_Clear.Select();
                break;
            #region 全消去
            case CLEARALL:
                button_AllClear_Clear.Focus();
                button_AllClear_Clear.Select();
                break;
            #endregion
            #region 日時・言語
            case DATELANG:
                checkBox_DateTime_1.Focus();
                checkBox_DateTime_1.Select();
                break;
            #endregion
            #region IPADDRESS
            case IPADDRESS:
                textBox_SYS_IPAdd.Focus();
                // Select with length 0 puts the caret after the existing text without highlighting
                // it.
                textBox_SYS_IPAdd.Select(textBox_SYS_IPAdd.Text.Length, 0);
                break;
            #endregion
            #region 番号・加入者ルート
            case NUMBERRINGPLAN:
                comboBox_Number_1.Focus();
                // The caret position for the first number combo is taken from the length of
                // textBox_Number_1's text.
                comboBox_Number_1.Select(textBox_Number_1.Text.Length, 0);
                break;
            #endregion
            #region 局内データの設定_加入者
            case STATION:
                button_Station_ZoomIn.Focus();
                button_Station_ZoomIn.Select();
                break;
            #endregion
            #region 局内データの設定_加入者データ作成サブ
            case STATION_ZOOM:
                button_Station_sub_FillIn.Focus();
                button_Station_sub_FillIn.Select();
                break;
            #endregion
            #region 加入者IP
            case DTERMIP:
                button_DtermIP_FillIn.Focus();
                button_DtermIP_FillIn.Select();
                break;
            #endregion
            #region 局内データの設定_中継線
            case TRUNK:
                button_Trunk_ZoomIn.Focus();
                button_Trunk_ZoomIn.Select();
                break;
            #endregion
            #region 局内データの設定_中継路データ作成サブ
            case TRUNK_ZOOM:
                button_Trunk_Sub_FillIn.Focus();
                button_Trunk_Sub_FillIn.Select();
                break;
            #endregion
            #region データ格納状態表示(DL) 入力者へ
            case COMPLETION:
                button_Completion_Confirm.Focus();
                button_Completion_Confirm.Select();
                break;
            #endregion
            #region データ格納状態表示(DL) 設定者へ
            case COMPLETION_SUB:
                button_Completion_Write_OK.Focus();
                button_Completion_Write_OK.Select();
                break;
            #endregion
        }

    }

    /// <summary>
    /// 入力IPアドレスの値分離
    /// </summary>
    /// <param name="str_data"></param>
    /// <param name="no"></param>
    /// <param name="no2"></param>
    /// <param name="no4"></param>
    private void ip_data_set(string str_data, out string no, out string no2, out int no4)
    {
        // Splits a dotted address. no gets the address rebuilt from the parsed parts, no2 gets the
        // first three octets, used as the subnet key, and no4 gets the last octet as an int.
        string[] data_arry;
        int data_0, data_1, data_2, data_3;

        //入力値の分割

        data_arry = str_data.Split('.');
        int.TryParse(data_arry[0].ToString(), out data_0);
        int.TryParse(data_arry[1].ToString(), out data_1);
        int.TryParse(data_arry[2].ToString(), out data_2);
        int.TryParse(data_arry[3].ToString(), out data_3);


        //IPアドレス
        no = string.Format("{0}.{1}.{2}.{3}", data_0.ToString(), data_1.ToString(), data_2.ToString(), data_3.ToString());
        //サブネットアドレス(上位3オクテット)
        no2 = string.Format("{0}.{1}.{2}", data_0.ToString(), data_1.ToString(), data_2.ToString());
        //ホストアドレス
        no4 = data_3;
    }

    /// <summary>
    /// IPアドレス重複チェック
    /// </summary>
    /// <param name="box1"></param>
    /// <param name="box2"></param>
    /// <param name="flg"></param>
    /// <returns></returns>
    private bool RepetitionChk_2set_IP(TextBox box1, TextBox box2, bool flg)
    {
        // Returns true unless both boxes hold text and the check chosen by flg fails; an empty box
        // always passes.
        string lange_ok, lange_ok2, lange_nexto, lange_nexto2;
        bool rst_no = true;
        lange_ok = lange_ok2 = "";
        lange_nexto = lange_nexto2 = "";

        lange_ok = box1.Text.Trim();
        int no3;
        if (lange_ok != "")
        {
            ip_data_set(lange_ok, out lange_ok, out lange_ok2, out no3);
        }

        lange_nexto = box2.Text.Trim();
        if (lange_nexto != "")
        {
            ip_data_set(lange_nexto, out lange_nexto, out lange_nexto2, out no3);
        }

        if (lange_ok != "")
        {
            if (lange_nexto != "")
            {
                if (flg)
                { // flgが立っている場合、サブネットアドレスの重複チェック
                    if (lange_ok2 == lange_nexto2)
                    {
                        // This method only ever turns boxes red; setting them back to black
                        // happens elsewhere, for example when LoadPanel reloads the IP page.
                        box1.ForeColor = SET_Color_Text_Red;
                        box2.ForeColor = SET_Color_Text_Red;
                        rst_no = false;
                    }
                }
                else
                {  // flgが立っていない場合、同一アドレスと異なるサブネットのチェック
                    if (lange_ok == lange_nexto)
                    {
                        box1.ForeColor = SET_Color_Text_Red;
                        box2.ForeColor = SET_Color_Text_Red;
                        rst_no = false;
                    }
                    if (lange_ok2 != lange_nexto2)
                    {
                        box1.ForeColor = SET_Color_Text_Red;
                        box2.ForeColor = SET_Color_Text_Red;
                        rst_no = false;
                    }
                }
            }
        }

        return rst_no;
    }

    /// <summary>
    /// IPアドレス連番チェック
    /// </summary>
    /// <param name="box1"></param>
    /// <param name="box2"></param>
    /// <param name="flg"></param>
    /// <returns></returns>
    private bool RepetitionChk_2set_nextno_chk(TextBox box1, TextBox box2, bool flg)
    {
        string lange_ok, lange_ok2, lange_nexto, lange_nexto2;
        // The result starts as the incoming flg, so a false from an earlier check in a chain of
        // calls stays false; this call can only turn true into false.
        bool rst_no = flg;
        int lange_ok_chk3, lange_nexto_chk3;
        bool red_f = false;
        lange_ok = lange_ok2 = "";
        lange_nexto = lange_nexto2 = "";
        lange_ok_chk3 = lange_nexto_chk3 = 0;


        lange_ok = box1.Text.Trim();
        if (lange_ok != "")
        {
            ip_data_set(lange_ok, out lange_ok, out lange_ok2, out lange_ok_chk3);
        }

        lange_nexto = box2.Text.Trim();
        if (lange_nexto != "")
        {
            ip_data_set(lange_nexto, out lange_nexto, out lange_nexto2, out lange_nexto_chk3);
        }

        // A filled second box after an empty first box fails. Two filled boxes fail unless the
        // second box's last octet is exactly one more than the first's: .10 then .11 passes, and
        // .10 then .12 fails. The first three octets are not compared here.
        if (lange_ok == "")
        {
            if (lange_nexto != "")
            {
                red_f = true;
            }
        }
        else
        {
            if (lange_nexto != "")
            {
                if (lange_ok_chk3 + 1 != lange_nexto_chk3)
                {
                    red_f = true;
                }
            }
        }

        if (red_f)
        {
            box1.ForeColor = SET_Color_Text_Red;
            box2.ForeColor = SET_Color_Text_Red;
            rst_no = false;
        }

        return rst_no;
    }

    /// <summary>
    /// 電話番号の入力チェック
    /// </summary>
    /// <param name="bobox"></param>
    /// <param name="box"></param>
    /// <param name="dig_count"></param>
    /// <returns></returns>
    private bool data_chk_Digits(ComboBox bobox, TextBox box, out int dig_count)
    {
        // Commas inside a character class are literal, so the pattern accepts digits, '*', '#' and
        // the comma.
        Regex reg = new Regex("^[0-9,*,#]+$");
        string lange_ok;
        bool rst_no = true;

        lange_ok = box.Text.Trim();
        dig_count = 0;
        // An empty box passes, is painted black and leaves dig_count at 0.
        if (lange_ok.Length == 0)
        {

            box.ForeColor = SET_Color_Text_Blak;
            return rst_no;
        }

        // New_data
        if (!reg.IsMatch(lange_ok))
        {
            box.ForeColor = SET_Color_Text_Red;
            rst_no = false;
        }
        else
        {
            box.ForeColor = SET_Color_Text_Blak;
        }

        if (rst_no)
        {
            // dig_count is only computed once the characters pass. The allowed length is the
            // selected value minus 800: a selected value of "804" allows up to 4 characters, so
            // "12345" is marked red. SelectedValue must be non-null and numeric.
            dig_count = int.Parse(bobox.SelectedValue.ToString()) - 800;
            if (lange_ok.Length > dig_count)
            {
                box.ForeColor = SET_Color_Text_Red;
                rst_no = false;
            }
            else
            {
                box.ForeColor = SET_Color_Text_Blak;
            }
        }
        return rst_no;
    }

    /// <summary>
    /// 電話番号の入力チェック(ルート番号
    /// </summary>
    /// <param name="box"></param>
    /// <returns></returns>
    private bool data_chk_RouteNo(TextBox box)
    {
        // Uses the same character rule as data_chk_Digits but sets no length limit; an empty box
        // passes and is painted black.
        Regex reg = new Regex("^[0-9,*,#]+$");
        string lange_ok;
        bool rst_no = true;

        lange_ok = box.Text.Trim();
        if (lange_ok.Length == 0)
        {
            box.ForeColor = SET_Color_Text_Blak;
            return rst_no;
        }

        // New_data
        if (!reg.IsMatch(lange_ok))
        {
            box.ForeColor = SET_Color_Text_Red;
            rst_no = false;
        }
        else
        {
            box.ForeColor = SET_Color_Text_Blak;
        }

        return rst_no;
    }

    /// <summary>
    /// 電話番号の重複チェック
    /// </summary>
    /// <param name="no1"></param>
    /// <param name="dig1"></param>
    /// <param name="no2"></param>
    /// <param name="dig2"></param>
    /// <returns></returns>
    private bool RepetitionDigits(string no1, int dig1,string no2, int dig2)
    {
        // Fails when both numbers have the same digit count and one of them starts with the other.
        // For example, "12" and "1234" clash, while "12" and "13" do not. When the digit counts
        // differ, the numbers are not compared at all.
        bool rst_no = true;

        //電話番号桁数が同じ場合のみ、比較を行う
        if (dig1 == dig2)
        {
            string chk_no, match_no;
            if (no1.Length >= no2.Length)
            {
                chk_no = no2;
                match_no = no1.Substring(0, no2.Length);
            }
            else
            {
                chk_no = no1;
                match_no = no2.Substring(0, no1.Length);
            }

            // An empty number never clashes, even though an empty prefix would match any number.
            if ((chk_no == match_no) && (chk_no != "") && (match_no != ""))
            {
                rst_no = false;
            }

        }

        // On a clash, textBox_Number_1 and textBox_Number_2 turn red whatever strings were passed
        // in, and the caret goes to the end of the first box.
        if (!rst_no)
        {
            textBox_Number_1.ForeColor = SET_Color_Text_Red;
            textBox_Number_2.ForeColor = SET_Color_Text_Red;
            textBox_Number_1.Focus();
            textBox_Number_1.Select(textBox_Number_1.Text.Length, 0);
        }
        return rst_no;
    }

    /// <summary>
    /// ルート番号のチェック
    /// </summary>
    /// <param name="no3"></param>
    /// <param name="no4"></param>
    /// <param name="err_chk_f"></param>
    /// <returns></returns>
    private bool Repetition_RouteNo(string no3, string no4, bool err_chk_f)
    {
        // Runs the same prefix test on the two trunk route codes, but with no digit-count
        // condition; focus moves to the third box only when err_chk_f is true.
        bool rst_no = true;
        // A blank code on either side passes, so a half-filled pair is never marked.
        if ((no3.Trim().Length == 0) || (no4.Trim().Length == 0))
        {
            return rst_no;
        }
        string chk_no, match_no;

        // The shorter code is compared with the same-length start of the longer one. For example,
        // no3 = "90" and no4 = "9" give chk_no "9" and match_no "9", so they clash.
        if (no3.Length >= no4.Length)
        {
            chk_no = no4;
            match_no = no3.Substring(0, no4.Length);
        }
        else
        {
            chk_no = no3;
            match_no = no4.Substring(0, no3.Length);
        }

        if ((chk_no == match_no) && (chk_no != "") && (match_no != ""))
        {
            textBox_Number_3.ForeColor = SET_Color_Text_Red;
            textBox_Number_4.ForeColor = SET_Color_Text_Red;
            if (err_chk_f)
            {
                textBox_Number_3.Focus();
                textBox_Number_3.Select(textBox_Number_3.Text.Length, 0);
            }
            rst_no = false;

        }

        return rst_no;
    }

    /// <summary>
    /// 電話の最大桁数を検索
    /// </summary>
    /// <param name="lange_set"></param>
    /// <param name="lange_no"></param>
    /// <returns></returns>
    private bool min_max_plan(out string lange_set, out string lange_no)
    {
        // Returns false, with both outputs empty, when label_menu_R4.Tag is false or when both SLT
        // codes are empty.
        lange_set = "";
        lange_no = "";
        int chk_data;
        bool rst_no = true;
        if (!(bool)label_menu_R4.Tag)
        {
            return false;
        }
        // The first SLT plan is used when its code is set; the second plan is used only when the
        // first code is empty.
        if (dtermSLT.Simlecom.Rows[0]["SLT1Code"].ToString() == "")
        {
            if (dtermSLT.Simlecom.Rows[0]["SLT2Code"].ToString() == "")
            {
                return false;
            }
            lange_no = dtermSLT.Simlecom.Rows[0]["SLT2Code"].ToString();
            // lange_set is the plan's total digit count, taken as the stored digits value minus
            // 800. For example, SLT1digits "805" with SLT1Code "2" gives lange_set "5" and
            // lange_no "2".
            chk_data = int.Parse(dtermSLT.Simlecom.Rows[0]["SLT2digits"].ToString()) - 800;
        }
        else
        {
            lange_no = dtermSLT.Simlecom.Rows[0]["SLT1Code"].ToString();
            chk_data = int.Parse(dtermSLT.Simlecom.Rows[0]["SLT1digits"].ToString()) - 800;
        }
        lange_set = chk_data.ToString();
        return rst_no;
    }

    /// <summary>
    /// 次のSLT番号を検索
    /// </summary>
    /// <param name="ID"></param>
    /// <param name="next_no"></param>
    /// <returns></returns>
    private bool next_stn_get(string ID,out string next_no)
    {
        next_no = "";
        string lange_str, lange_str2;
        int lange_no, lange_no2;
        string add_str;
        int add_count;
        string s_format;
        string start_pd = "";

        if (!min_max_plan(out lange_str, out lange_str2))
        {
            next_no = "";
            return false;
        }

        // Max_stn_get gives -1 when no number under the plan exists, so the first generated suffix
        // is 0, padded to full width.
        Max_stn_get(out string max_no, out lange_no);
        lange_no2 = lange_no + 1;

        // add_count is the number of digits left after the plan code; 5 digits with code "2"
        // leaves 4. A code that already fills every digit leaves nothing to number, so the method
        // fails.
        add_count = int.Parse(lange_str) - lange_str2.Length;
        if (add_count == 0)
        {
            next_no = "";
            return false;
        }

        s_format = "d" + add_count.ToString();

        // start_pd becomes add_count nines, the largest suffix that fits. With 4 free digits the
        // limit is 9999, so a current maximum of 9999 fails.
        start_pd = start_pd.PadRight(add_count, '9');
        if (lange_no2 > int.Parse(start_pd))
        {
            next_no = "";
            return false;
        }
        // DTERMIP and STATION_TYPE numbers get a leading 'F', while "LC" numbers do not. For
        // example, code "2", 4 free digits and a maximum of 17 give "F20018" or "20018".
        switch (ID)
        {
            case DTERMIP:
            case STATION_TYPE:
                add_str = lange_no2.ToString(s_format);
                next_no = "F" + lange_str2 + add_str;
                break;

          case "LC":
                add_str = lange_no2.ToString(s_format);
                next_no = lange_str2 + add_str;
                break;
       }

        return true;
    }

    /// <summary>
    /// 手動で次のSLT番号を検索
    /// </summary>
    /// <param name="ID"></param>
    /// <param name="set_no"></param>
    /// <param name="next_no"></param>
    /// <returns></returns>
    private bool next_stn_get_Manual(string ID, string set_no, out string next_no)
    {
        // Increments the part after a prefix, keeping its width. The prefix is two characters when
        // the number starts with 'F' and one character otherwise. For example, "F20018" gives
        // "F20019". Returns false for empty input, for input no longer than the prefix, or when
        // the increment needs an extra digit: "F2999" would need 1000 in 3 places.
        if (set_no == "")
        {
            next_no = "";
            return false;
        }
        string add_str, dis_str;
        int dis_con, next_dis_no;
        int st_pos;
        if (set_no[0] == 'F')
        {
            st_pos = 2;
        }
        else
        {
            st_pos = 1;
        }
        if (set_no.Length > st_pos)
        {
            add_str = set_no.Substring(0, st_pos);
            dis_con = set_no.Length - st_pos;
            dis_str = set_no.Remove(0, st_pos);
            // The part after the prefix must be all digits for int.Parse; a '*' or '#' there
            // throws.
            next_dis_no = int.Parse(dis_str);
            next_dis_no++;
            if (dis_con < next_dis_no.ToString().Length)
            {
                next_no = "";
                return false;
            }

            next_no = add_str + next_dis_no.ToString("d" + dis_con.ToString());
        }
        else
        {
            next_no = "";
            return false;
        }

        return true;
    }

    /// <summary>
    /// 最大のSLT番号を検索
    /// </summary>
    /// <param name="max_no"></param>
    /// <param name="max_count"></param>
    /// <returns></returns>
    private bool Max_stn_get(out string max_no, out int max_count)
    {
        // Scans the first DTERMIP_LOOP_COUNT rows of officeData_DtermIP and every row of
        // officeData_stl for numbers under the current plan. Returns the largest numeric suffix
        // and the full number it came from, or -1 and "" when nothing matches.
        int arry_count = -1;
        string lange_str, lange_str2, temp_str;
        string temp_max, temp_max2;
        temp_max = temp_max2 = "";
        if (!min_max_plan(out lange_str, out lange_str2))
        {
            max_count = -1;
            max_no = "";
            return false;
        }

        for (int i = 0; i < DTERMIP_LOOP_COUNT; i++)
        {
            temp_str = dtermSLT.officeData_DtermIP.Rows[i]["STN"].ToString();
            if (temp_str != "")
            {
                // An F-form number counts when it contains "F" plus the code and is one character
                // longer than the plan's digit count; its suffix is what follows the F and the
                // code. With a 5-digit plan and code "2", "F20018" qualifies with suffix 18.
                if (temp_str.IndexOf("F" + lange_str2) != -1)
                {
                    if (temp_str.Length == int.Parse(lange_str) + 1)
                    {
                        temp_max2 = temp_str.Remove(0, lange_str2.Length + 1);
                        if (arry_count < int.Parse(temp_max2))
                        {
                            arry_count = int.Parse(temp_max2);
                            temp_max = temp_str;
                        }
                    }
                }
            }
        }

        for (int i = 0; i < dtermSLT.officeData_stl.Count; i++)
        {
            temp_str = dtermSLT.officeData_stl.Rows[i]["STN"].ToString();
            if (temp_str != "")
            {
                if (temp_str.IndexOf("F" + lange_str2) != -1)
                {
                    if (temp_str.Length == int.Parse(lange_str) + 1)
                    {
                        temp_max2 = temp_str.Remove(0, lange_str2.Length + 1);
                        if (arry_count < int.Parse(temp_max2))
                        {
                            arry_count = int.Parse(temp_max2);
                            temp_max = temp_str;
                        }
                    }
                }
                else
                {
                    // Station rows without the F form are also matched as plain numbers that
                    // contain the code and have exactly the plan's length; "20007" gives suffix 7.
                    // DtermIP rows are only checked in the F form.
                    if (temp_str.IndexOf(lange_str2) != -1)
                    {
                        if (temp_str.Length == int.Parse(lange_str))
                        {
                            temp_max2 = temp_str.Remove(0, lange_str2.Length);
                            if (arry_count < int.Parse(temp_max2))
                            {
                                arry_count = int.Parse(temp_max2);
                                temp_max = temp_str;
                            }
                        }
                    }
                }
            }
        }

        max_count = arry_count;
        max_no = temp_max;
        return true;
    }

    /// <summary>
    /// 次の中継路の番号を検索
    /// </summary>
    /// <param name="get_no"></param>
    /// <returns></returns>
    private bool next_trk_get_aut( out string get_no)
    {
        // Drops the first character of each trunk number and keeps the largest value plus one.
        // D001 and D004 give D005, and an empty table gives D000. The column is looked up by the
        // value of the TRUNK constant.
        bool rst_no = true;
        string temp_trk;
        int temp_int;
        int temp_int2 =0;

        //最大値取得
        for (int i = 0; i < dtermSLT.officedata_trk.Count; i++)
        {
            temp_trk = dtermSLT.officedata_trk.Rows[i][TRUNK].ToString();
            if (temp_trk != "")
            {
                temp_int = int.Parse(temp_trk.Remove(0, 1));
                temp_int++;
                // The scan stops with false at the first trunk number whose successor would be
                // above TRK_MAX_LIMIT.
                if(TRK_MAX_LIMIT < temp_int)
                {
                    get_no = "";
                    rst_no = false;
                    break;
                }
                temp_int2 = Math.Max(temp_int2, temp_int);
            }
        }
        get_no = string.Format("D{0}", temp_int2.ToString("d3"));

        return rst_no;
    }

    /// <summary>
    /// 次の中継路の番号を検索
    /// </summary>
    /// <param name="set_no"></param>
    /// <param name="get_no"></param>
    /// <returns></returns>
    private bool next_trk_get(string set_no, out string get_no)
    {
        // Increments a given trunk number, so "D009" gives "D010". Text after the first character
        // that is not numeric parses as 0, which gives "D001". Returns false once the result would
        // pass TRK_MAX_LIMIT.
        bool rst_no = true;
        int temp_int;
        string temp_trk = set_no;
        temp_trk = temp_trk.Remove(0, 1);
        int.TryParse(temp_trk, out temp_int);
        temp_int++;
        if (temp_int > TRK_MAX_LIMIT)
        {
            get_no = "";
            return false;
        }
        get_no = "D" + temp_int.ToString("d3");

        return rst_no;
    }

    /// <summary>
    /// 中継路の入力値チェック
    /// </summary>
    /// <returns></returns>
    private bool set_trk_chk()
    {
        int lincount;
        string chk_txt;
        bool rst_no = true;
        // The slot number typed in textBox_Trunk_ZoomIn_2 is 1-based, so slot 3 reads PKG row 2.
        // That row's LinCount sets how many grid rows are checked.
        lincount = int.Parse(dtermSLT.PKG[int.Parse(textBox_Trunk_ZoomIn_2.Text) - 1]["LinCount"].ToString());
        // Layout is suspended while cells are recoloured and resumed just before returning.
        dataGridView_Trunk_ZoomIn_1.SuspendLayout();
        //dgv行数分入力値チェック

        for (int i = 0; i < lincount; i++)
        {
            // Each checked cell needs a non-null value, because ToString is called on it directly.
            chk_txt = dataGridView_Trunk_ZoomIn_1.Rows[i].Cells["TTrunk"].Value.ToString();
            if (chk_txt.Length!= 0)
            {
                // A well-formed trunk number fails only when officedata_trk holds it more than
                // once; the count includes the row itself. Text in the wrong form fails at once.
                if (str_no_chk("TRK", chk_txt))
                {
                    //同じDBにある同一番号をチェック
                    DataRow[] carIds = dtermSLT.officedata_trk.Select("Trunk='" + chk_txt + "'");
                    if (carIds.Length > 1)
                    {
                        dataGridView_Trunk_ZoomIn_1.Rows[i].Cells["TTrunk"].Style.ForeColor = SET_Color_Text_Red;
                        // Only the first failing cell gets focus and selection; later failures are
                        // just coloured red.
                        if (rst_no == true)
                        {
                            dataGridView_Trunk_ZoomIn_1.Focus();
                            dataGridView_Trunk_ZoomIn_1["TTrunk", i].Selected = true;
                        }
                        rst_no = false;
                    }

                }
                else
                {
                    dataGridView_Trunk_ZoomIn_1.Rows[i].Cells["TTrunk"].Style.ForeColor = SET_Color_Text_Red;
                    if (rst_no == true)
                    {
                        dataGridView_Trunk_ZoomIn_1.Focus();
                        dataGridView_Trunk_ZoomIn_1["TTrunk", i].Selected = true;
                    }
                    rst_no = false;
                }
            }
        }

        //進入中継線番号のチェック
        if (comboBox_Trunk_ZoomIn_1.Visible)
        {
            // While the card-number combo is visible, a true result from
            // chk_TrunkCardNo_Repetition marks it red and fails the check. Otherwise the selected
            // item is stored as that slot's TrunkCardNo.
            if(chk_TrunkCardNo_Repetition(comboBox_Trunk_ZoomIn_1.SelectedItem.ToString(), textBox_Trunk_ZoomIn_2.Text))
            {
                comboBox_Trunk_ZoomIn_1.ForeColor = SET_Color_Text_Red;
                rst_no = false;
            } else {
                comboBox_Trunk_ZoomIn_1.ForeColor = SET_Color_Text_Blak;
                int Tnum = int.Parse(textBox_Trunk_ZoomIn_2.Text);
                dtermSLT.PKG[Tnum - 1]["TrunkCardNo"] = comboBox_Trunk_ZoomIn_1.SelectedItem.ToString();
            }
        }

        dataGridView_Trunk_ZoomIn_1.ResumeLayout();
        return rst_no;
    }

    /// <summary>
    /// テーブルの整合性(ACC)
    /// </summary>
    /// <param name="type"></param>
    private void DB_acc(string type)
    {
        // AcceptChanges commits the pending edits on the table chosen by type, so a later DB_reje
        // for that table rolls back only to this point. An unknown type does nothing.
        switch (type)
        {
            case STATION:
                dtermSLT.officeData_stl.AcceptChanges();
                break;

            case TRUNK:
                dtermSLT.officedata_trk.AcceptChanges();
                break;

            case DTERMIP:
                dtermSLT.officeData_DtermIP.AcceptChanges();
                break;

            case PKG_DATA:
                dtermSLT.PKG.AcceptChanges();
                break;
        }
    }

    /// <summary>
    /// テーブルの整合性(Rej)
    /// </summary>
    /// <param name="type"></param>
    private void DB_reje(string type)
    {
        // RejectChanges returns the chosen table to its state at its last AcceptChanges; an
        // unknown type does nothing.
        switch (type)
        {
            case STATION:
                dtermSLT.officeData_stl.RejectChanges();
                break;

            case TRUNK:
                dtermSLT.officedata_trk.RejectChanges();
                break;

            case DTERMIP:
                dtermSLT.officeData_DtermIP.RejectChanges();
                break;

            case PKG_DATA:
                string slot_no;
                string fill_str;
                DataRow[] rowsToDelete;

                dtermSLT.PKG.RejectChanges();
                // After the PKG rollback, every slot left with no card data loses its trunk and
                // station rows.
                for (int i = 0; i < PKG_LOOP_COUNT; i++)
                {
                    if (dtermSLT.PKG.Rows[i][PKG_DATA].ToString() == "")
                    {
                        slot_no = dtermSLT.PKG.Rows[i]["SlotNo"].ToString();
                        fill_str = "SlotNo='" + slot_no + "'";
                        // The SlotNo from the PKG row is placed, quoted, into a DataTable.Select
                        // filter.
                        rowsToDelete = dtermSLT.officedata_trk.Select(fill_str);
                        if (rowsToDelete.Length > 0)
                        {
                            for (int j = rowsToDelete.Length; j > 0; j--)
                            {
                                rowsToDelete[j - 1].Delete();
                            }
                        }
                        rowsToDelete = dtermSLT.officeData_stl.Select(fill_str);
                        if (rowsToDelete.Length > 0)
                        {
                            for (int j = rowsToDelete.Length; j > 0; j--)
                            {
                                rowsToDelete[j - 1].Delete();
                            }
                        }
                    }
                }
                // Committing the station and trunk tables makes the deletions permanent, and it
                // also commits any other pending edits in those two tables.
                DB_acc(STATION);
                DB_acc(TRUNK);
                break;
        }
    }

    /// <summary>
    /// HTMLイメージの設定
    /// </summary>
    /// <param name="webb"></param>
    /// <param name="set"></param>
    /// <returns></returns>
    private bool html_set(WebBrowser webb, int Set)
    {
        // Builds a new CardConfigControl for the browser and mode, then reads its XML data. Slots
        // "01" to "18" are filled from PKG rows 0 to 17 before Setup, so PKG needs at least 18
        // rows.
        HTMLcontrol = new CardConfigControl(this, webb, Set);
        CardConfigControl.FileOpenErr rst = HTMLcontrol.ReadXMLDB();
        // Read and compare errors show messages E034 and E032. Any other non-zero result fails
        // without a message.
        switch (rst)
        {
            case CardConfigControl.FileOpenErr.readerr:
                comlng_Messg("E034", "");
                return false;

            case CardConfigControl.FileOpenErr.comperr:
                comlng_Messg("E032", "");
                return false;
        }
        if (rst != 0)
        {
            return false;
        }
        for (int i = 1; i < 19; i++)
        {
            string slotdd = dtermSLT.PKG[i - 1][PKG_DATA].ToString();
            HTMLcontrol.SetSlotInfo(i.ToString("d2"), slotdd);
        }
        HTMLcontrol.Setup();
        return true;
    }

    /// <summary>
    /// HTMLイメージからデータ取得、テーブルへ格納
    /// </summary>
    /// <param name="CardCrs"></param>
    /// <param name="get_slot"></param>
    /// <returns></returns>
    private bool html_data_get(string CardCrs, out int get_slot)
    {
        // Copies the slot selected in the card image into PKG. A SelectSlot that is not a number
        // returns true with get_slot 0. Otherwise get_slot is the 0-based index, so "03" gives 2.
        bool rst = true;
        string slotdd;
        string Card;
        string str_Cmdata;
        string Css;
        int temp_slot;
        int temp_slot2;
        if (!int.TryParse(HTMLcontrol.SelectSlot, out temp_slot2))
        {
            get_slot = 0;
            return rst;
        }
        temp_slot2 = temp_slot2 - 1;
        HTMLcontrol.GetSlotInfo(HTMLcontrol.SelectSlot, out slotdd);

        if (slotdd != "")
        {
            Card = HTMLcontrol.GetCardType(slotdd);
            temp_slot = HTMLcontrol.GetPort(slotdd);
            str_Cmdata = HTMLcontrol.GetCmdData(HTMLcontrol.SelectSlot);
            Css = HTMLcontrol.GetCssClass(slotdd);
            // PKG is written only when the slot's CSS class differs from CardCrs and CardCrs is
            // empty. A different class with a non-empty CardCrs returns false. A matching class or
            // an empty slot leaves PKG unchanged and returns true.
            if (Css != CardCrs)
            {
                if (CardCrs == "")
                {
                    //単独
                    dtermSLT.PKG[temp_slot2][PKG_DATA] = slotdd;
                    dtermSLT.PKG[temp_slot2]["LinCount"] = temp_slot.ToString();
                    dtermSLT.PKG[temp_slot2]["STLTRK"] = Card;
                    dtermSLT.PKG[temp_slot2]["PKGNo."] = str_Cmdata;
                    dtermSLT.PKG[temp_slot2]["Css"] = Css;
                    // BRT and PRT cards also get a trunk card number from Get_TrunkCardNo.
                    if (Card == "BRT" || Card == "PRT")
                    {
                        string CardNo = Get_TrunkCardNo();
                        dtermSLT.PKG[temp_slot2]["TrunkCardNo"] = CardNo;
                    }
                }
                else
                {
                    rst = false;
                }
            }
        }
        get_slot = temp_slot2;
        return rst;
    }

    /// <summary>
    /// 入力値チェック
    /// </summary>
    /// <param name="mod"></param>
    /// <param name="get_str"></param>
    /// <param name="set_no"></param>
    /// <returns></returns>
    private bool inputo_text_chk(string mod,string get_str, out string set_no)
    {
        // Normalises a typed number according to mode. Returns false only for empty input; an
        // unknown mode returns true with set_no empty.
        set_no = "";

        if (get_str == "")
        {
            return false;
        }
        switch (mod)
        {
            case "LC":
                set_no = get_str;
                break;
            case STATION_TYPE:
            case DTERMIP:
                // Station and DtermIP numbers get a leading 'F' unless they already start with
                // one, and the result is cut to 9 characters, so "123456789" gives "F12345678".
                // Input that already starts with F is kept as typed.
                if (get_str.IndexOf("F") != 0)
                {
                    set_no = string.Format("F{0}", get_str);
                    if (set_no.Length > 9)
                    {
                        set_no = set_no.Substring(0, 9);
                    }
                }
                else
                {
                    set_no = get_str;
                }
                break;
            case "TRK":
                // Trunk numbers become D plus at least three digits: "D7" and "7" both give
                // "D007", and "12345" is cut to "D123". A D-prefixed input longer than four
                // characters keeps all its digits.
                if (get_str.IndexOf("D") == 0)
                {
                    if (get_str.Length == 4)
                    {
                        set_no = get_str;
                    }
                    else
                    {
                        set_no = string.Format("D{0}", get_str.Remove(0,1).PadLeft(3, '0'));
                    }
                }
                else
                {
                    set_no = string.Format("D{0}", get_str.PadLeft(3,'0'));
                    if (set_no.Length > 4)
                    {
                        set_no = set_no.Substring(0, 4);
                    }
                }
                break;
        }
        return true;
    }

    /// <summary>
    /// 入力値チェック
    /// </summary>
    /// <param name="mod"></param>
    /// <param name="get_str"></param>
    /// <returns></returns>
    private bool str_no_chk(string mod,string get_str)
    {
        // In reg2 and reg3, {1}? is a lazy exactly-one quantifier, so the leading F or D is
        // required: "F2001" and "D005" pass, while "2001" fails. new_reg allows printable ASCII
        // and the U+FF5F–U+FF9F half-width forms.
        Regex reg = new Regex("^[0-9,*,#]+$");
        Regex reg2 = new Regex("^[F]{1}?[0-9,*,#]+$");
        Regex reg3 = new Regex("^[D]{1}?[0-9]+$");
        Regex new_reg = new Regex("^[\u0020-\u007E\uFF5F-\uFF9F]+$");
        bool rst = true;
        int chk_num;

        string lange_no = get_str;
        // Input is upper-cased and trimmed before matching, so "d005" passes as a trunk number;
        // empty input passes in every mode.
        lange_no = lange_no.ToUpper().Trim();

        if (lange_no == "")
        {
            return true;
        }

        switch (mod)
        {
            case "LC":
                // New_data
                if (!reg.IsMatch(lange_no))
                {
                    rst = false;
                }
                break;

            case STATION_TYPE:
            case DTERMIP:
                // New_data
                if (!reg2.IsMatch(lange_no))
                {
                    rst = false;
                }
                break;

            case "TRK":
                // New_data
                if (!reg3.IsMatch(lange_no))
                {
                    rst = false;
                }
                else
                {
                    // A trunk number that matches the pattern still fails when its numeric part is
                    // above TRK_MAX_LIMIT.
                    int.TryParse(lange_no.Remove(0, 1), out chk_num);
                    if (chk_num > TRK_MAX_LIMIT)
                    {
                        rst = false;
                    }
                }
                break;

            case "name":
                // New_data
                if (!new_reg.IsMatch(lange_no))
                {
                    rst = false;
                }
                break;
        }

        return rst;
    }

    /// <summary>
    /// SLT番号と加入者IP番号の重複チェック
    /// </summary>
    /// <param name="stn_no"></param>
    /// <returns></returns>
    private bool stn_repetition_chk(string stn_no)
    {
        // Counts how often a station number occurs: in F form in officeData_stl and
        // officeData_DtermIP, and in plain form in officeData_stl. Empty input passes. DtermIP is
        // not searched for the plain form.
        string over_no, retu_no, fill_str;
        DataRow[] rowsToDelete;
        int loop_count = 0;

        if (stn_no == "")
        {
            return true;
        }

        // Input containing an F anywhere is used as the F form as typed, and its first character
        // is removed to make the plain form.
        if (stn_no.IndexOf('F') != -1)
        {
            retu_no = stn_no;
            over_no = stn_no.Remove(0, 1);
        }
        else
        {
            retu_no = string.Format("F{0}", stn_no);
            over_no = stn_no;
        }

        // Single quotes are doubled so the number can sit inside the quoted filter string.
        fill_str = string.Format("STN='{0}'", retu_no.Replace("'", "''"));
        rowsToDelete = dtermSLT.officeData_stl.Select(fill_str);
        if (rowsToDelete.Length > 1)
        {
            return false;
        }
        loop_count += rowsToDelete.Length;

        rowsToDelete = dtermSLT.officeData_DtermIP.Select(fill_str);
        if (rowsToDelete.Length > 1)
        {
            return false;
        }
        loop_count += rowsToDelete.Length;

        fill_str = string.Format("STN='{0}'", over_no.Replace("'", "''"));
        rowsToDelete = dtermSLT.officeData_stl.Select(fill_str);
        if (rowsToDelete.Length > 1)
        {
            return false;
        }
        loop_count += rowsToDelete.Length;
        // More than one hit in any single lookup fails at once. A total of one across all three
        // lookups passes, while "F2001" in one station row plus "2001" in another sums to two and
        // fails.
        if (loop_count > 1)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// マウスカーソルを変更 SandGlass
    /// </summary>
    /// <param name="mod">表示モード　true:SandGlass false:標準カーソル</param>
    private void mause_cursor(Boolean mod)
    {
        // The switch uses a constant bool case: true shows the wait cursor, and false restores the
        // default cursor.
        const bool SandGlass = true;

        switch (mod)
        {
            case SandGlass:
                this.Cursor = Cursors.WaitCursor;
                break;
            default:
                this.Cursor = Cursors.Default;
                break;
        }
    }

#endregion
    }
    #endregion
}

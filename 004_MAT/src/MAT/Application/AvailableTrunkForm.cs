/*
 * Shows the trunks reported as free in a one-column grid, working like the assigned-trunk form but
 * keeping the opposite answers. A read runs when the form is shown and when the read button is
 * pressed. The read sends a LISTREQUEST through the parent CommonSubWindow, in a per-trunk or
 * bitmap format chosen by OPProperties.CompareVersion("H"). The matching handler then runs on this
 * form's thread, fills the grid and re-enables the form. Closing the form removes it from the
 * parent's list of open windows.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MAT.Cygnus;
using MAT.Interface;
using PCPRO.CommonEnum;
using MAT.CustomControl;
using NORREVO;
using NORREVO.Common;

namespace MAT.Application
{
    public partial class AvailableTrunkForm : Form
    {
        /// <summary>
        /// Owner used for sending and for unregistering on close; set once in the constructor.
        /// </summary>
        CommonSubWindow parent = null;

        public AvailableTrunkForm(CommonSubWindow parent)
        {
            InitializeComponent();
            this.parent = parent;
        }

        void AvailableTrunkForm_Shown(object sender, EventArgs e)
        {
            ReadAvailableTrunk();
        }

        void AvailableTrunkForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            parent.CloseSubWindow(SubWindowKind.SUBW_AVAILABLETRUNK);
        }

        private void btnRead_Click(object sender, EventArgs e)
        {
            // An empty connect account stops a manual read with warning E031 before the form is
            // disabled.
            if (OPProperties.ConnectAccount.Length == 0)
            {
                string msg = NORREVO.Common.Message.GetMessage("E031");
                MessageBox.Show(msg, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            ReadAvailableTrunk();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        void SetScreenEnable(bool flag)
        {
            this.Enabled = flag;
        }

        public void ReadAvailableTrunk()
        {
            // Disabled until SetAvailableTrunkCM30 or SetAvailableTrunkCMFD runs; if no response
            // is delivered, the form stays disabled.
            SetScreenEnable(false);

            LISTREQUEST req = new LISTREQUEST();
            CommonSubWindow.ReqestCallback cb;

            if (OPProperties.CompareVersion("H") < 0)
            {
                for (int i = 0; i < 511; i++)
                {
                    // Keys run "000" to "510", one request item per trunk.
                    req.AddtoList("3000", i.ToString("d3"));
                }

                cb = new CommonSubWindow.ReqestCallback(SetAvailableTrunkCM30);
            }
            else
            {
                // One "FD02" item replaces the 511 per-trunk items.
                req.AddtoList("FD02", "00");
                cb = new CommonSubWindow.ReqestCallback(SetAvailableTrunkCMFD);
            }

            parent.SendRequest(req, cb, this);
        }

        /// <summary>
        /// 空きトランク情報を取得。
        /// </summary>
        /// <param name="res">要求結果</param>
        public void SetAvailableTrunkCM30(LISTREQUEST res)
        {
            List<string> availableTrunkList = new List<string>();
            int resFlg = 0;
            // For each item, MSGCode 145 adds its FD value, -1 and 1 are skipped, and 4098 or any
            // other code sets resFlg to 2 or 1. Because a later item overwrites an earlier flag,
            // the last of these codes decides the message.
            for (int i = 0; i < res.Count; i++)
            {
                int result = res.MSGCode(i);
                switch (result)
                {
                    case -1:
                    case 1:
                        break;
                    case 145:
                        availableTrunkList.Add(res.FD(i));
                        break;
                    case 4098:
                        resFlg = 2;
                        break;
                    default:
                        resFlg = 1;
                        break;
                }
            }

            // After any message the grid is still rebuilt from the collected items.
            if (resFlg == 1)
            {
                MessageBox.Show(NORREVO.Common.Message.GetMessage("E002"), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (resFlg == 2)
            {
                MessageBox.Show(NORREVO.Common.Message.GetMessage("M009"), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            // トランク一覧画面へ反映
            SetTrunkList(availableTrunkList);

            SetScreenEnable(true);
        }

        public void SetAvailableTrunkCMFD(LISTREQUEST res)
        {
            List<string> availableTrunkList = new List<string>();
            switch (res.MSGCode(0))
            {
                case -1:
                    // The bitmap from SD(0) becomes a '0'/'1' string, and each '0' marks a free
                    // trunk at that index, so "1010" yields "001" and "003".
                    string ava = PCProConvert.HexToBin(res.SD(0), NORREVO.Common.PCProConvert.PCProHexToBinMode.WithoutNullUntilBit1);
                    for (int i = 0; i < ava.Length; i++)
                    {
                        if (ava.Substring(i, 1).Equals("0"))
                        {
                            availableTrunkList.Add(i.ToString("d3"));
                        }
                    }
                    break;
                case 4098:
                    MessageBox.Show(NORREVO.Common.Message.GetMessage("M009"), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
                // Every code except -1 and 4098 leaves the list empty and clears the grid.
                default:
                    MessageBox.Show(NORREVO.Common.Message.GetMessage("E002"), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    break;
            }

            // トランク一覧画面へ反映
            SetTrunkList(availableTrunkList);

            SetScreenEnable(true);
        }

        /// <summary>
        /// Clears all rows, then adds one read-only row per string in the given order.
        /// </summary>
        void SetTrunkList(List<string> list)
        {
            dgvTrunk.SuspendLayout();

            dgvTrunk.Rows.Clear();
            foreach (string trn in list)
            {
                dgvTrunk.Rows.Add(new object[] { trn });
            }

            dgvTrunk.ResumeLayout();
        }
    }
}

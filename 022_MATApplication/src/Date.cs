/*
 * Dialog that edits one date cell of the parent ProgUpOnline grid. The constructor stores the
 * parent, the cell, the unit name and the initial date text, and Load copies them into the
 * controls. When OK is pressed, the picker text is written back through SetDateTime, or an empty
 * string if the clear box has disabled the picker. However the dialog closes, the parent is told
 * to drop its current form.
 */
using System;
using System.Windows.Forms;

using NORREVO;
using NORREVO.Common;

namespace MAT.Application
{
    public partial class Date : Form
    {
        /// <summary> 父窗口 </summary>
        ProgUpOnline parentFrm = null;
        /// <summary>
        /// Cell being edited; it is handed back to the parent unchanged so the parent knows where
        /// to write.
        /// </summary>
        DataGridViewCell dgvcell = null;
        string date = null;
        string unitName = string.Empty;

        /// <summary>
        /// Help document opened on F1.
        /// </summary>
        readonly string helpFile = OPProperties.AppFullPath + @"\help\USERGUID.PDF";

        #region 构造函数

        public Date(ProgUpOnline parent, DataGridViewCell dgvc, string unit, string d)
        {
            InitializeComponent();

            parentFrm = parent;
            dgvcell = dgvc;
            unitName = unit;
            date = d;
        }

        #endregion 构造函数

        private void Date_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The parent is notified before the reference is cleared, so it must be non-null here.
            parentFrm.DeleteCurrnentFrm();
            parentFrm = null;
        }

        /// <summary>
        /// 窗口Load
        /// </summary>
        private void Date_Load(object sender, EventArgs e)
        {
            GetDataFromParent();
            dtimePicDate.Focus();
            SendKeys.Send("{LEFT}");
        }

        /// <summary>
        /// 从父窗口获取初始数据
        /// </summary>
        private void GetDataFromParent()
        {
            // 获取焊线机名称。
            txtSite.Text = unitName;
            // 获取日期
            dtimePicDate.Text = date;

            // If the column matches neither name, the title keeps its designer text.
            if (dgvcell.OwningColumn.Name.Equals(parentFrm.DG_UPDATE))
            {
                lblDateTitle.Text = lng.GetResxSTR(2);
            }
            else if (dgvcell.OwningColumn.Name.Equals(parentFrm.DG_CHGDATE))
            {
                lblDateTitle.Text = lng.GetResxSTR(3);
            }
        }

        /// <summary>
        /// On Click Event
        /// </summary>
        private void btnDate_Click(object sender, EventArgs e)
        {
            // OK and Cancel share this handler and are told apart by control name; Cancel just
            // closes without writing.
            if (((Button)sender).Name.Equals(btnDateOK.Name))
            {
                // 覆盖agian
                if (dtimePicDate.Enabled == true)
                {
                    parentFrm.SetDateTime(dgvcell, dtimePicDate.Text);
                }
                // 清除
                else
                {
                    parentFrm.SetDateTime(dgvcell, string.Empty);
                }
            }

            this.Close();
        }

        /// <summary>
        /// 复选框事件
        /// </summary>
        private void cbxDateClr_CheckedChanged(object sender, EventArgs e)
        {
            if (((CheckBox)sender).Checked)
            {
                // A disabled picker is what the OK branch reads as a request to clear the date.
                dtimePicDate.Enabled = false;
            }
            else
            {
                dtimePicDate.Enabled = true;
            }
        }

        private void Date_KeyDown(object sender, KeyEventArgs e)
        {
            // F1 reaches the form even when a child control has focus, because KeyPreview is on.
            if (e.KeyCode == Keys.F1)
            {
                NORREVO.Common.Help.DisplayHelp(helpFile, lng.GetResxSTR(8));
            }
        }
    }
}

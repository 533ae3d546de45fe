/*
 * Menu page that turns the selected radio button into a page request on the SpeedDialPlugin passed
 * to the constructor, which does the actual page switching. Options are checked in a fixed order,
 * and the first checked one is sent, so each click makes at most one request.
 */
using System;
using System.Windows.Forms;

namespace MAT.Application {
    public partial class FormMenu : Form, IFormDisplay {

        private SpeedDialPlugin parent;

        public FormMenu(SpeedDialPlugin parent) {
            InitializeComponent();
            this.parent = parent;

            lblMenuTitle.AutoSize = true;
        }

        /// <summary>
        /// If no option is checked, no request is made; the designer starts with optMemoryArea
        /// checked.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e) {
            // 局メモリ
            if (optMemoryArea.Checked) {
                parent.ShowForm(SpeedDialPlugin.Page.SPEEDDIAL_STATION_MEMORY);
                return;
            }

            // 局ブロック
            if (optBlockNo.Checked) {
                parent.ShowForm(SpeedDialPlugin.Page.SPEEDDIAL_STATION);
                return;
            }

            // 1000番ブロック
            if (opt1000Block.Checked) {
                parent.ShowForm(SpeedDialPlugin.Page.SPEEDDIAL_BIGBLOCK);
                return;
            }

            // システムブロック
            if (optSystemBlock.Checked) {
                parent.ShowForm(SpeedDialPlugin.Page.SPEEDDIAL_SYSTEM);
                return;
            }

            // システムメモリエリア
            if (optSystemMemoryArea.Checked) {
                // Only this page request carries an argument, the MENU page value.
                object[] args = new object[] { SpeedDialPlugin.Page.MENU };
                parent.ShowForm(SpeedDialPlugin.Page.SPEEDDIAL_SYSTEM_MEMORY, args);
                return;
            }
        }

        #region IFormDisplay 実装
        /// <summary>
        /// Nothing is prepared on display, and IsPageChange always returns true here.
        /// </summary>
        public void DisplayForm(object[] args) { }
        public bool IsPageChange() { return true; }
        #endregion

    }
}

/*
 * Shows a checkbox list of the eleven display flags held in the parent form's _bsitems object and
 * writes the user's choices back when OK is pressed. The constructor copies each flag into a grid
 * row together with a resource label and a fixed key string. The OK handler finds each row by that
 * key rather than by position and copies the checkbox back into the matching flag. Cancel closes
 * without writing anything, so the flags change only on OK. The parent and its _bsitems must exist
 * before the dialog is built.
 */
using System;
using System.Windows.Forms;

namespace MAT.Application
{
    public partial class frmDisplayItems : Form
    {
        /// <summary>
        /// Builds the controls only: no rows are added and _parent stays null, so pressing OK loops
        /// over zero rows and simply closes.
        /// </summary>
        public frmDisplayItems()
        {
            InitializeComponent();
        }

        /// <summary>
        /// FormDisplayItem 新しいインスタンスを初期化します
        /// </summary>
        /// <param name="parent">mainWindow</param>

        public frmDisplayItems(frmMain parent)
        {
            InitializeComponent();
            // The flags are read here and written back in the OK handler, so the same parent
            // object is used for both.
            _parent = parent;

            // Each row's values follow the column order from Columns.AddRange: checkbox state,
            // display label, then the key that the OK handler matches on.
            this.dgvBSItems.Rows.Add(new object[] { _parent._bsitems._iskind,Properties.Resources.BSITEMKIND,"BSITEMKIND" });
            this.dgvBSItems.Rows.Add(new object[] { _parent._bsitems._isusc ,Properties.Resources.BSITEMUSC,"BSITEMUSC"});
            this.dgvBSItems.Rows.Add(new object[] { _parent._bsitems._isname ,Properties.Resources.BSITEMNAME,"BSITEMNAME"});
            this.dgvBSItems.Rows.Add(new object[] { _parent._bsitems._issomode ,Properties.Resources.BSITEMSOMODE,"BSITEMSOMODE"});
            this.dgvBSItems.Rows.Add(new object[] { _parent._bsitems._isstatus ,Properties.Resources.BSITEMSTATUS,"BSITEMSTATUS"});
            this.dgvBSItems.Rows.Add(new object[] { _parent._bsitems._ischannel ,Properties.Resources.BSITEMCHANNEL,"BSITEMCHANNEL"});
            this.dgvBSItems.Rows.Add(new object[] { _parent._bsitems._iscallorigination ,Properties.Resources.BSITEMCALLORIGINATION,"BSITEMCALLORIGINATION"});
            this.dgvBSItems.Rows.Add(new object[] { _parent._bsitems._iscalltermination  ,Properties.Resources.BSITEMCALLTERMINATION,"BSITEMCALLTERMINATION"});
            // The key here is BSITEMLOCATION, and the OK handler maps it back to
            // _islocationregistration, so both places must be changed together.
            this.dgvBSItems.Rows.Add(new object[] { _parent._bsitems._islocationregistration ,Properties.Resources.BSITEMLOCATION,"BSITEMLOCATION"});
            this.dgvBSItems.Rows.Add(new object[] { _parent._bsitems._ishandover ,Properties.Resources.BSITEMHANDOVER,"BSITEMHANDOVER"});
            this.dgvBSItems.Rows.Add(new object[] { _parent._bsitems._isoutofcell ,Properties.Resources.BSITEMOUTOFCELL,"BSITEMOUTOFCELL"});
        }


        /// <summary>
        /// Set only by the constructor that takes a parent.
        /// </summary>
        private frmMain _parent = null;

        private void btnBSItemsOK_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < this.dgvBSItems.Rows.Count; i++)
            {
                // Calling Equals on the literal gives false for a null or non-string cell value,
                // so such a row matches no key and is skipped.
                if ("BSITEMNAME".Equals(this.dgvBSItems.Rows[i].Cells["cmBSItemID"].Value))
                {
                    // The cast needs a bool in the checkbox cell: either the value the constructor
                    // put there or the one the user set by ticking.
                    _parent._bsitems._isname = (bool)this.dgvBSItems.Rows[i].Cells["cmBSItemSelect"].Value;
                }
                if ("BSITEMSTATUS".Equals(this.dgvBSItems.Rows[i].Cells["cmBSItemID"].Value))
                {
                    _parent._bsitems._isstatus = (bool)this.dgvBSItems.Rows[i].Cells["cmBSItemSelect"].Value;
                }
                if ("BSITEMKIND".Equals(this.dgvBSItems.Rows[i].Cells["cmBSItemID"].Value))
                {
                    _parent._bsitems._iskind = (bool)this.dgvBSItems.Rows[i].Cells["cmBSItemSelect"].Value;
                }
                if ("BSITEMUSC".Equals(this.dgvBSItems.Rows[i].Cells["cmBSItemID"].Value))
                {
                    _parent._bsitems._isusc = (bool)this.dgvBSItems.Rows[i].Cells["cmBSItemSelect"].Value;
                }
                if ("BSITEMCHANNEL".Equals(this.dgvBSItems.Rows[i].Cells["cmBSItemID"].Value))
                {
                    _parent._bsitems._ischannel = (bool)this.dgvBSItems.Rows[i].Cells["cmBSItemSelect"].Value;
                }
                if ("BSITEMSOMODE".Equals(this.dgvBSItems.Rows[i].Cells["cmBSItemID"].Value))
                {
                    _parent._bsitems._issomode = (bool)this.dgvBSItems.Rows[i].Cells["cmBSItemSelect"].Value;
                }
                if ("BSITEMCALLORIGINATION".Equals(this.dgvBSItems.Rows[i].Cells["cmBSItemID"].Value))
                {
                    _parent._bsitems._iscallorigination = (bool)this.dgvBSItems.Rows[i].Cells["cmBSItemSelect"].Value;
                }
                if ("BSITEMCALLTERMINATION".Equals(this.dgvBSItems.Rows[i].Cells["cmBSItemID"].Value))
                {
                    _parent._bsitems._iscalltermination = (bool)this.dgvBSItems.Rows[i].Cells["cmBSItemSelect"].Value;
                }
                if ("BSITEMLOCATION".Equals(this.dgvBSItems.Rows[i].Cells["cmBSItemID"].Value))
                {
                    _parent._bsitems._islocationregistration = (bool)this.dgvBSItems.Rows[i].Cells["cmBSItemSelect"].Value;
                }
                if ("BSITEMHANDOVER".Equals(this.dgvBSItems.Rows[i].Cells["cmBSItemID"].Value))
                {
                    _parent._bsitems._ishandover = (bool)this.dgvBSItems.Rows[i].Cells["cmBSItemSelect"].Value;
                }
                if ("BSITEMOUTOFCELL".Equals(this.dgvBSItems.Rows[i].Cells["cmBSItemID"].Value))
                {
                    _parent._bsitems._isoutofcell = (bool)this.dgvBSItems.Rows[i].Cells["cmBSItemSelect"].Value;
                }
            }
            // Rows whose key matches no branch leave every flag unchanged.
            this.Close();
        }

        /// <summary>
        /// Nothing has been written to _parent yet, so closing here leaves every flag as it was
        /// before the dialog opened.
        /// </summary>
        private void btnBSItemsCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}

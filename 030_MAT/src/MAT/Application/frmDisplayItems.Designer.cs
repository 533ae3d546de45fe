namespace MAT.Application
{
    partial class frmDisplayItems
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDisplayItems));
            this.btnBSItemsCancel = new System.Windows.Forms.Button();
            this.btnBSItemsOK = new System.Windows.Forms.Button();
            this.lblExplanation = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.dgvBSItems = new System.Windows.Forms.DataGridView();
            this.cmBSItemSelect = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.cmBSItemName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cmBSItemID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBSItems)).BeginInit();
            this.SuspendLayout();
            // 
            // btnBSItemsCancel
            // 
            this.btnBSItemsCancel.AccessibleDescription = null;
            this.btnBSItemsCancel.AccessibleName = null;
            resources.ApplyResources(this.btnBSItemsCancel, "btnBSItemsCancel");
            this.btnBSItemsCancel.BackgroundImage = null;
            this.btnBSItemsCancel.Font = null;
            this.btnBSItemsCancel.Name = "btnBSItemsCancel";
            this.btnBSItemsCancel.UseVisualStyleBackColor = true;
            this.btnBSItemsCancel.Click += new System.EventHandler(this.btnBSItemsCancel_Click);
            // 
            // btnBSItemsOK
            // 
            this.btnBSItemsOK.AccessibleDescription = null;
            this.btnBSItemsOK.AccessibleName = null;
            resources.ApplyResources(this.btnBSItemsOK, "btnBSItemsOK");
            this.btnBSItemsOK.BackgroundImage = null;
            this.btnBSItemsOK.Font = null;
            this.btnBSItemsOK.Name = "btnBSItemsOK";
            this.btnBSItemsOK.UseVisualStyleBackColor = true;
            this.btnBSItemsOK.Click += new System.EventHandler(this.btnBSItemsOK_Click);
            // 
            // lblExplanation
            // 
            this.lblExplanation.AccessibleDescription = null;
            this.lblExplanation.AccessibleName = null;
            resources.ApplyResources(this.lblExplanation, "lblExplanation");
            this.lblExplanation.Font = null;
            this.lblExplanation.Name = "lblExplanation";
            // 
            // pictureBox1
            // 
            this.pictureBox1.AccessibleDescription = null;
            this.pictureBox1.AccessibleName = null;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.BackColor = System.Drawing.Color.Black;
            this.pictureBox1.BackgroundImage = null;
            this.pictureBox1.Font = null;
            this.pictureBox1.ImageLocation = null;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // dgvBSItems
            // 
            this.dgvBSItems.AccessibleDescription = null;
            this.dgvBSItems.AccessibleName = null;
            this.dgvBSItems.AllowUserToAddRows = false;
            this.dgvBSItems.AllowUserToDeleteRows = false;
            this.dgvBSItems.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dgvBSItems, "dgvBSItems");
            this.dgvBSItems.BackgroundImage = null;
            this.dgvBSItems.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvBSItems.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.cmBSItemSelect,
            this.cmBSItemName,
            this.cmBSItemID});
            this.dgvBSItems.Font = null;
            this.dgvBSItems.MultiSelect = false;
            this.dgvBSItems.Name = "dgvBSItems";
            this.dgvBSItems.RowHeadersVisible = false;
            this.dgvBSItems.RowTemplate.Height = 21;
            this.dgvBSItems.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // cmBSItemSelect
            // 
            resources.ApplyResources(this.cmBSItemSelect, "cmBSItemSelect");
            this.cmBSItemSelect.Name = "cmBSItemSelect";
            // 
            // cmBSItemName
            // 
            this.cmBSItemName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.cmBSItemName.FillWeight = 250F;
            resources.ApplyResources(this.cmBSItemName, "cmBSItemName");
            this.cmBSItemName.Name = "cmBSItemName";
            this.cmBSItemName.ReadOnly = true;
            this.cmBSItemName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.cmBSItemName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // cmBSItemID
            // 
            this.cmBSItemID.HeaderText = global::MAT.Application.Properties.Resources.BSSTATUSUNKNOWN;
            resources.ApplyResources(this.cmBSItemID, "cmBSItemID");
            this.cmBSItemID.Name = "cmBSItemID";
            // 
            // frmDisplayItems
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.dgvBSItems);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.btnBSItemsCancel);
            this.Controls.Add(this.btnBSItemsOK);
            this.Controls.Add(this.lblExplanation);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDisplayItems";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBSItems)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnBSItemsCancel;
        private System.Windows.Forms.Button btnBSItemsOK;
        private System.Windows.Forms.Label lblExplanation;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.DataGridView dgvBSItems;
        private System.Windows.Forms.DataGridViewCheckBoxColumn cmBSItemSelect;
        private System.Windows.Forms.DataGridViewTextBoxColumn cmBSItemName;
        private System.Windows.Forms.DataGridViewTextBoxColumn cmBSItemID;
    }
}

namespace MAT.Application
{
    partial class AssignedTrunkForm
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MAT.Application.AssignedTrunkForm));
            this.btnClose = new System.Windows.Forms.Button();
            this.dgvTrunk = new System.Windows.Forms.DataGridView();
            this.colTrunk = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblTitle = new System.Windows.Forms.Label();
            this.btnRead = new NORREVO.Common.Controls.ButtonEx();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dgvTrunk)).BeginInit();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // dgvTrunk
            // 
            this.dgvTrunk.AllowUserToAddRows = false;
            this.dgvTrunk.AllowUserToDeleteRows = false;
            this.dgvTrunk.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dgvTrunk, "dgvTrunk");
            this.dgvTrunk.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTrunk.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colTrunk});
            this.dgvTrunk.Name = "dgvTrunk";
            this.dgvTrunk.RowTemplate.Height = 21;
            // 
            // colTrunk
            // 
            resources.ApplyResources(this.colTrunk, "colTrunk");
            this.colTrunk.Name = "colTrunk";
            this.colTrunk.ReadOnly = true;
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.Name = "lblTitle";
            // 
            // btnRead
            // 
            resources.ApplyResources(this.btnRead, "btnRead");
            this.btnRead.FlatAppearance.BorderSize = 0;
            this.btnRead.Name = "btnRead";
            this.toolTip.SetToolTip(this.btnRead, resources.GetString("btnRead.ToolTip"));
            this.btnRead.UseVisualStyleBackColor = true;
            this.btnRead.Click += new System.EventHandler(this.btnRead_Click);
            // 
            // toolTip
            // 
            this.toolTip.IsBalloon = true;
            // 
            // AssignedTrunkForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnRead);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.dgvTrunk);
            this.Controls.Add(this.btnClose);
            this.Name = "AssignedTrunkForm";
            this.Shown += new System.EventHandler(this.AssignedTrunkForm_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AssignedTrunkForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dgvTrunk)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.DataGridView dgvTrunk;
        private System.Windows.Forms.Label lblTitle;
        private NORREVO.Common.Controls.ButtonEx btnRead;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTrunk;
    }
}

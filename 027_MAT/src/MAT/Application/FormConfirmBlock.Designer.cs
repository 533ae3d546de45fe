namespace MAT.Application
{
    partial class FormConfirmBlock
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormConfirmBlock));
            this.dgvConfimBlock = new NORREVO.Controls.DataGridView.DataGridViewEx();
            this.colBlockNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCanAllocate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblTitle = new System.Windows.Forms.Label();
            this.btnRead = new NORREVO.Common.Controls.ButtonEx();
            this.cmbBlockNumber = new System.Windows.Forms.ComboBox();
            this.lblBlockNumber = new System.Windows.Forms.Label();
            this.tbAllocated = new System.Windows.Forms.TextBox();
            this.lblBlocks = new System.Windows.Forms.Label();
            this.tbBlocks = new System.Windows.Forms.TextBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.BalloonTip = new System.Windows.Forms.ToolTip(this.components);
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvConfimBlock)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvConfimBlock
            // 
            this.dgvConfimBlock.AllowUserToAddRows = false;
            this.dgvConfimBlock.AllowUserToDeleteRows = false;
            this.dgvConfimBlock.AllowUserToResizeColumns = false;
            this.dgvConfimBlock.AllowUserToResizeRows = false;
            this.dgvConfimBlock.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvConfimBlock.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colBlockNo,
            this.colCanAllocate});
            this.dgvConfimBlock.DispFillInMode = true;
            resources.ApplyResources(this.dgvConfimBlock, "dgvConfimBlock");
            this.dgvConfimBlock.Name = "dgvConfimBlock";
            this.dgvConfimBlock.RowHeadersVisible = false;
            this.dgvConfimBlock.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvConfimBlock.RowTemplate.Height = 21;
            // 
            // colBlockNo
            // 
            resources.ApplyResources(this.colBlockNo, "colBlockNo");
            this.colBlockNo.Name = "colBlockNo";
            this.colBlockNo.ReadOnly = true;
            this.colBlockNo.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colBlockNo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colCanAllocate
            // 
            resources.ApplyResources(this.colCanAllocate, "colCanAllocate");
            this.colCanAllocate.Name = "colCanAllocate";
            this.colCanAllocate.ReadOnly = true;
            this.colCanAllocate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colCanAllocate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.Name = "lblTitle";
            // 
            // btnRead
            // 
            this.btnRead.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btnRead, "btnRead");
            this.btnRead.Name = "btnRead";
            this.BalloonTip.SetToolTip(this.btnRead, resources.GetString("btnRead.ToolTip"));
            this.btnRead.UseVisualStyleBackColor = true;
            this.btnRead.Click += new System.EventHandler(this.ReadButton_Click);
            // 
            // cmbBlockNumber
            // 
            this.cmbBlockNumber.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbBlockNumber, "cmbBlockNumber");
            this.cmbBlockNumber.FormattingEnabled = true;
            this.cmbBlockNumber.Name = "cmbBlockNumber";
            this.cmbBlockNumber.SelectedIndexChanged += new System.EventHandler(this.cmbBlockNumber_SelectedIndexChanged);
            // 
            // lblBlockNumber
            // 
            resources.ApplyResources(this.lblBlockNumber, "lblBlockNumber");
            this.lblBlockNumber.Name = "lblBlockNumber";
            // 
            // tbAllocated
            // 
            this.tbAllocated.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbAllocated, "tbAllocated");
            this.tbAllocated.Name = "tbAllocated";
            this.tbAllocated.ReadOnly = true;
            // 
            // lblBlocks
            // 
            resources.ApplyResources(this.lblBlocks, "lblBlocks");
            this.lblBlocks.Name = "lblBlocks";
            // 
            // tbBlocks
            // 
            this.tbBlocks.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbBlocks, "tbBlocks");
            this.tbBlocks.Name = "tbBlocks";
            this.tbBlocks.ReadOnly = true;
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // BalloonTip
            // 
            this.BalloonTip.IsBalloon = true;
            // 
            // dataGridViewTextBoxColumn1
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn2
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // FormConfirmBlock
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.tbBlocks);
            this.Controls.Add(this.lblBlocks);
            this.Controls.Add(this.tbAllocated);
            this.Controls.Add(this.lblBlockNumber);
            this.Controls.Add(this.cmbBlockNumber);
            this.Controls.Add(this.btnRead);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.dgvConfimBlock);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "FormConfirmBlock";
            this.Load += new System.EventHandler(this.FormConfirmBlock_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormConfirmBlock_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dgvConfimBlock)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private NORREVO.Controls.DataGridView.DataGridViewEx dgvConfimBlock;
        private System.Windows.Forms.Label lblTitle;
        private NORREVO.Common.Controls.ButtonEx btnRead;
        private System.Windows.Forms.ComboBox cmbBlockNumber;
        private System.Windows.Forms.Label lblBlockNumber;
        private System.Windows.Forms.TextBox tbAllocated;
        private System.Windows.Forms.Label lblBlocks;
        private System.Windows.Forms.TextBox tbBlocks;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.ToolTip BalloonTip;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBlockNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCanAllocate;
    }
}

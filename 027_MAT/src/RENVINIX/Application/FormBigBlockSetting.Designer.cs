using MAT.Cygnus;
namespace MAT.Application
{
    partial class FormBigBlockSetting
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBigBlockSetting));
            this.btnRead = new NORREVO.Common.Controls.ButtonEx();
            this.lblTitle = new System.Windows.Forms.Label();
            this.btnApply = new NORREVO.Common.Controls.ButtonEx();
            this.dgvBigBlock = new NORREVO.Controls.DataGridView.DataGridViewEx();
            this.colBigBlockNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKind = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.btnBack = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dgvBigBlock)).BeginInit();
            this.SuspendLayout();
            // 
            // btnRead
            // 
            resources.ApplyResources(this.btnRead, "btnRead");
            this.btnRead.FlatAppearance.BorderSize = 0;
            this.btnRead.Name = "btnRead";
            this.toolTip.SetToolTip(this.btnRead, resources.GetString("btnRead.ToolTip"));
            this.btnRead.UseVisualStyleBackColor = true;
            this.btnRead.Click += new System.EventHandler(this.btn_Click);
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.Name = "lblTitle";
            // 
            // btnApply
            // 
            resources.ApplyResources(this.btnApply, "btnApply");
            this.btnApply.FlatAppearance.BorderSize = 0;
            this.btnApply.Name = "btnApply";
            this.toolTip.SetToolTip(this.btnApply, resources.GetString("btnApply.ToolTip"));
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btn_Click);
            // 
            // dgvBigBlock
            // 
            this.dgvBigBlock.AllowUserToAddRows = false;
            this.dgvBigBlock.AllowUserToDeleteRows = false;
            this.dgvBigBlock.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dgvBigBlock, "dgvBigBlock");
            this.dgvBigBlock.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvBigBlock.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colBigBlockNo,
            this.colKind});
            this.dgvBigBlock.Name = "dgvBigBlock";
            this.dgvBigBlock.RowHeadersVisible = false;
            this.dgvBigBlock.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvBigBlock.RowTemplate.Height = 21;
            // 
            // colBigBlockNo
            // 
            resources.ApplyResources(this.colBigBlockNo, "colBigBlockNo");
            this.colBigBlockNo.Name = "colBigBlockNo";
            this.colBigBlockNo.ReadOnly = true;
            this.colBigBlockNo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colKind
            // 
            this.colKind.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            resources.ApplyResources(this.colKind, "colKind");
            this.colKind.Name = "colKind";
            this.colKind.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // btnBack
            // 
            resources.ApplyResources(this.btnBack, "btnBack");
            this.btnBack.Name = "btnBack";
            this.btnBack.UseVisualStyleBackColor = true;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // toolTip
            // 
            this.toolTip.IsBalloon = true;
            // 
            // FormBigBlockSetting
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.dgvBigBlock);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.btnRead);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormBigBlockSetting";
            ((System.ComponentModel.ISupportInitialize)(this.dgvBigBlock)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Label lblTitle;
        private NORREVO.Common.Controls.ButtonEx btnApply;
        private NORREVO.Controls.DataGridView.DataGridViewEx dgvBigBlock;
        private System.Windows.Forms.Button btnBack;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBigBlockNo;
        private System.Windows.Forms.DataGridViewComboBoxColumn colKind;
        private System.Windows.Forms.ToolTip toolTip;
        private NORREVO.Common.Controls.ButtonEx btnRead;
    }
}

namespace MAT.Application {
    partial class FormMenu {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMenu));
            this.btnNext = new System.Windows.Forms.Button();
            this.lblMenuTitle = new System.Windows.Forms.Label();
            this.grpSystem = new System.Windows.Forms.GroupBox();
            this.optSystemMemoryArea = new System.Windows.Forms.RadioButton();
            this.optSystemBlock = new System.Windows.Forms.RadioButton();
            this.grpStation = new System.Windows.Forms.GroupBox();
            this.opt1000Block = new System.Windows.Forms.RadioButton();
            this.optBlockNo = new System.Windows.Forms.RadioButton();
            this.optMemoryArea = new System.Windows.Forms.RadioButton();
            this.lblSettingExplain = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnNext
            // 
            resources.ApplyResources(this.btnNext, "btnNext");
            this.btnNext.Name = "btnNext";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // lblMenuTitle
            // 
            resources.ApplyResources(this.lblMenuTitle, "lblMenuTitle");
            this.lblMenuTitle.Name = "lblMenuTitle";
            // 
            // grpSystem
            // 
            this.grpSystem.ForeColor = System.Drawing.Color.Green;
            resources.ApplyResources(this.grpSystem, "grpSystem");
            this.grpSystem.Name = "grpSystem";
            this.grpSystem.TabStop = false;
            // 
            // optSystemMemoryArea
            // 
            resources.ApplyResources(this.optSystemMemoryArea, "optSystemMemoryArea");
            this.optSystemMemoryArea.ForeColor = System.Drawing.SystemColors.ControlText;
            this.optSystemMemoryArea.Name = "optSystemMemoryArea";
            this.optSystemMemoryArea.UseVisualStyleBackColor = true;
            // 
            // optSystemBlock
            // 
            resources.ApplyResources(this.optSystemBlock, "optSystemBlock");
            this.optSystemBlock.ForeColor = System.Drawing.SystemColors.ControlText;
            this.optSystemBlock.Name = "optSystemBlock";
            this.optSystemBlock.UseVisualStyleBackColor = true;
            // 
            // grpStation
            // 
            this.grpStation.ForeColor = System.Drawing.Color.Green;
            resources.ApplyResources(this.grpStation, "grpStation");
            this.grpStation.Name = "grpStation";
            this.grpStation.TabStop = false;
            // 
            // opt1000Block
            // 
            resources.ApplyResources(this.opt1000Block, "opt1000Block");
            this.opt1000Block.ForeColor = System.Drawing.SystemColors.ControlText;
            this.opt1000Block.Name = "opt1000Block";
            this.opt1000Block.UseVisualStyleBackColor = true;
            // 
            // optBlockNo
            // 
            resources.ApplyResources(this.optBlockNo, "optBlockNo");
            this.optBlockNo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.optBlockNo.Name = "optBlockNo";
            this.optBlockNo.UseVisualStyleBackColor = true;
            // 
            // optMemoryArea
            // 
            resources.ApplyResources(this.optMemoryArea, "optMemoryArea");
            this.optMemoryArea.Checked = true;
            this.optMemoryArea.ForeColor = System.Drawing.SystemColors.ControlText;
            this.optMemoryArea.Name = "optMemoryArea";
            this.optMemoryArea.TabStop = true;
            this.optMemoryArea.UseVisualStyleBackColor = true;
            // 
            // lblSettingExplain
            // 
            resources.ApplyResources(this.lblSettingExplain, "lblSettingExplain");
            this.lblSettingExplain.Name = "lblSettingExplain";
            // 
            // FormMenu
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.optSystemMemoryArea);
            this.Controls.Add(this.optSystemBlock);
            this.Controls.Add(this.opt1000Block);
            this.Controls.Add(this.grpSystem);
            this.Controls.Add(this.optBlockNo);
            this.Controls.Add(this.optMemoryArea);
            this.Controls.Add(this.lblSettingExplain);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.lblMenuTitle);
            this.Controls.Add(this.grpStation);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormMenu";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Label lblMenuTitle;
        private System.Windows.Forms.GroupBox grpSystem;
        private System.Windows.Forms.RadioButton optSystemMemoryArea;
        private System.Windows.Forms.RadioButton optSystemBlock;
        private System.Windows.Forms.GroupBox grpStation;
        private System.Windows.Forms.RadioButton opt1000Block;
        private System.Windows.Forms.RadioButton optBlockNo;
        private System.Windows.Forms.RadioButton optMemoryArea;
        private System.Windows.Forms.Label lblSettingExplain;
    }
}

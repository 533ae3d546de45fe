namespace MAT.Application
{
    partial class Date
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Date));
            this.lblDateSite = new System.Windows.Forms.Label();
            this.lblDateTitle = new System.Windows.Forms.Label();
            this.txtSite = new System.Windows.Forms.TextBox();
            this.cbxDateClr = new System.Windows.Forms.CheckBox();
            this.btnDateOK = new System.Windows.Forms.Button();
            this.btnDateCancel = new System.Windows.Forms.Button();
            this.dtimePicDate = new System.Windows.Forms.DateTimePicker();
            this.SuspendLayout();
            // 
            // lblDateSite
            // 
            resources.ApplyResources(this.lblDateSite, "lblDateSite");
            this.lblDateSite.Name = "lblDateSite";
            // 
            // lblDateTitle
            // 
            resources.ApplyResources(this.lblDateTitle, "lblDateTitle");
            this.lblDateTitle.Name = "lblDateTitle";
            // 
            // txtSite
            // 
            this.txtSite.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.txtSite, "txtSite");
            this.txtSite.Name = "txtSite";
            this.txtSite.ReadOnly = true;
            this.txtSite.TabStop = false;
            // 
            // cbxDateClr
            // 
            resources.ApplyResources(this.cbxDateClr, "cbxDateClr");
            this.cbxDateClr.Name = "cbxDateClr";
            this.cbxDateClr.UseVisualStyleBackColor = true;
            this.cbxDateClr.CheckedChanged += new System.EventHandler(this.cbxDateClr_CheckedChanged);
            // 
            // btnDateOK
            // 
            resources.ApplyResources(this.btnDateOK, "btnDateOK");
            this.btnDateOK.Name = "btnDateOK";
            this.btnDateOK.UseVisualStyleBackColor = true;
            this.btnDateOK.Click += new System.EventHandler(this.btnDate_Click);
            // 
            // btnDateCancel
            // 
            resources.ApplyResources(this.btnDateCancel, "btnDateCancel");
            this.btnDateCancel.Name = "btnDateCancel";
            this.btnDateCancel.UseVisualStyleBackColor = true;
            this.btnDateCancel.Click += new System.EventHandler(this.btnDate_Click);
            // 
            // dtimePicDate
            // 
            resources.ApplyResources(this.dtimePicDate, "dtimePicDate");
            this.dtimePicDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtimePicDate.MaxDate = new System.DateTime(2099, 12, 31, 23, 59, 0, 0);
            this.dtimePicDate.MinDate = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
            this.dtimePicDate.Name = "dtimePicDate";
            this.dtimePicDate.ShowUpDown = true;
            // 
            // Date
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dtimePicDate);
            this.Controls.Add(this.btnDateCancel);
            this.Controls.Add(this.btnDateOK);
            this.Controls.Add(this.cbxDateClr);
            this.Controls.Add(this.txtSite);
            this.Controls.Add(this.lblDateTitle);
            this.Controls.Add(this.lblDateSite);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Date";
            this.ShowInTaskbar = false;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Date_FormClosed);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Date_KeyDown);
            this.Load += new System.EventHandler(this.Date_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion


        private System.Windows.Forms.Label lblDateSite;
        private System.Windows.Forms.Label lblDateTitle;
        private System.Windows.Forms.TextBox txtSite;
        private System.Windows.Forms.CheckBox cbxDateClr;
        private System.Windows.Forms.Button btnDateOK;
        private System.Windows.Forms.Button btnDateCancel;
        private System.Windows.Forms.DateTimePicker dtimePicDate;
    }
}

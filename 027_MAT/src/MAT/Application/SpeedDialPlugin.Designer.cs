namespace MAT.Application
{
	partial class SpeedDialPlugin
	{
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components;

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

		#region Component Designer generated code

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpeedDialPlugin));
            this.SuspendLayout();
            // 
            // SpeedDialPlugin
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.KeyPreview = true;
            this.Name = "SpeedDialPlugin";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SpeedDialPlugin_FormClosed);
            this.Load += new System.EventHandler(this.SpeedDialPlugin_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SpeedDialPlugin_KeyDown);
            this.ResumeLayout(false);

        }

		#endregion
	}
}

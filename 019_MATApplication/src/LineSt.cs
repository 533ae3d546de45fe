/*
 * Fixed-size, borderless-control dialog holding two message labels, a cancel button and a picture,
 * laid out from form resources and kept above other windows.
 */
using System;
using System.Windows;
using System.Windows.Forms;

namespace MAT.Application
{
	public class LineSt : Form
	{
		private const int HWND_TOP = 0;

		private const int HWND_BOTTOM = 1;

		private const int HWND_TOPMOST = -1;

		private const int HWND_NOTOPMOST = -2;

		private const int SWP_NOACTIVATE = 16;

		private const int SWP_NOMOVE = 2;

		private const int SWP_NOSIZE = 1;

		private System.ComponentModel.IContainer components;

		public Label lblIPMSG1;

		public Button btnCancel;

		public Label lblMessage;

		private PictureBox pictureBox1;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MAT.Application.LineSt));
			this.lblIPMSG1 = new System.Windows.Forms.Label();
			this.btnCancel = new System.Windows.Forms.Button();
			this.lblMessage = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			base.SuspendLayout();
			this.lblIPMSG1.Cursor = System.Windows.Forms.Cursors.Default;
			this.lblIPMSG1.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.lblIPMSG1, "lblIPMSG1");
			this.lblIPMSG1.Name = "lblIPMSG1";
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.lblMessage, "lblMessage");
			this.lblMessage.Name = "lblMessage";
			resources.ApplyResources(this.pictureBox1, "pictureBox1");
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.TabStop = false;
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			resources.ApplyResources(this, "$this");
			base.ControlBox = false;
			base.Controls.Add(this.pictureBox1);
			base.Controls.Add(this.lblMessage);
			base.Controls.Add(this.btnCancel);
			base.Controls.Add(this.lblIPMSG1);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "LineSt";
			base.ShowIcon = false;
			base.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			base.TopMost = true;
			base.Load += new System.EventHandler(LineSt_Load);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			base.ResumeLayout(false);
		}

		public LineSt()
		{
			this.InitializeComponent();
		}

		private void LineSt_Load(object sender, EventArgs e)
		{
			// -1 and flags 3 match HWND_TOPMOST and SWP_NOSIZE|SWP_NOMOVE declared above, so the
			// form is raised to topmost without moving or resizing it.
			Tools.SetWindowPos(base.Handle, -1, 0, 0, base.ClientSize.Width, base.ClientSize.Height, 3u);
		}
	}
}

/*
 * A fixed-size dialog with no control box whose layout comes from the form's resources. It has a
 * progress bar and percentage label on one tab page, a read-only rich text box on another, and a
 * cancel button, all public so other code can drive them. The class attaches no event handlers
 * itself.
 */
using System.Windows.Forms;

namespace MAT.Application{
	/// <summary>
	/// Communication frame during unit
	/// </summary>
	public class Busy : Form {

		// VS-Automatic generation code start
		private System.ComponentModel.IContainer components;
		public System.Windows.Forms.Button btnCancel;
		public System.Windows.Forms.Label lblProcess;
		public System.Windows.Forms.ProgressBar pgbPBX;
		public System.Windows.Forms.Label lblPer;
		public System.Windows.Forms.Panel pnlNomal;
		public System.Windows.Forms.GroupBox grpModem;
		private TabPage tabPage1;
		private TabPage tabPage2;
		public Panel pnlModem;
		public Panel pnlMain;
	
		public System.Windows.Forms.TabControl tabWiz;
		public System.Windows.Forms.RichTextBox rtbModem;

		/// <summary>
		/// Dispose
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Initialize
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Busy));
			this.btnCancel = new System.Windows.Forms.Button();
			this.lblProcess = new System.Windows.Forms.Label();
			this.pgbPBX = new System.Windows.Forms.ProgressBar();
			this.lblPer = new System.Windows.Forms.Label();
			this.pnlNomal = new System.Windows.Forms.Panel();
			this.grpModem = new System.Windows.Forms.GroupBox();
			this.rtbModem = new System.Windows.Forms.RichTextBox();
			this.tabWiz = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.pnlModem = new System.Windows.Forms.Panel();
			this.pnlMain = new System.Windows.Forms.Panel();
			this.pnlNomal.SuspendLayout();
			this.grpModem.SuspendLayout();
			this.tabWiz.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.pnlModem.SuspendLayout();
			this.pnlMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// lblProcess
			// 
			resources.ApplyResources(this.lblProcess, "lblProcess");
			this.lblProcess.Name = "lblProcess";
			// 
			// pgbPBX
			// 
			this.pgbPBX.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.pgbPBX, "pgbPBX");
			this.pgbPBX.Name = "pgbPBX";
			this.pgbPBX.Value = 100;
			// 
			// lblPer
			// 
			resources.ApplyResources(this.lblPer, "lblPer");
			this.lblPer.Name = "lblPer";
			// 
			// pnlNomal
			// 
			this.pnlNomal.BackColor = System.Drawing.SystemColors.Control;
			this.pnlNomal.Controls.Add(this.lblPer);
			this.pnlNomal.Controls.Add(this.pgbPBX);
			resources.ApplyResources(this.pnlNomal, "pnlNomal");
			this.pnlNomal.Name = "pnlNomal";
			// 
			// grpModem
			// 
			this.grpModem.BackColor = System.Drawing.SystemColors.Control;
			this.grpModem.Controls.Add(this.rtbModem);
			resources.ApplyResources(this.grpModem, "grpModem");
			this.grpModem.Name = "grpModem";
			this.grpModem.TabStop = false;
			// 
			// rtbModem
			// 
			this.rtbModem.BackColor = System.Drawing.SystemColors.Control;
			this.rtbModem.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.rtbModem.CausesValidation = false;
			this.rtbModem.HideSelection = false;
			resources.ApplyResources(this.rtbModem, "rtbModem");
			this.rtbModem.Name = "rtbModem";
			this.rtbModem.ReadOnly = true;
			this.rtbModem.TabStop = false;
			// 
			// tabWiz
			// 
			this.tabWiz.Controls.Add(this.tabPage1);
			this.tabWiz.Controls.Add(this.tabPage2);
			resources.ApplyResources(this.tabWiz, "tabWiz");
			this.tabWiz.Name = "tabWiz";
			this.tabWiz.SelectedIndex = 0;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.pnlNomal);
			resources.ApplyResources(this.tabPage1, "tabPage1");
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.pnlModem);
			resources.ApplyResources(this.tabPage2, "tabPage2");
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// pnlModem
			// 
			this.pnlModem.Controls.Add(this.grpModem);
			resources.ApplyResources(this.pnlModem, "pnlModem");
			this.pnlModem.Name = "pnlModem";
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.btnCancel);
			resources.ApplyResources(this.pnlMain, "pnlMain");
			this.pnlMain.Name = "pnlMain";
			// 
			// Busy
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			resources.ApplyResources(this, "$this");
			this.ControlBox = false;
			this.Controls.Add(this.pnlMain);
			this.Controls.Add(this.tabWiz);
			this.Controls.Add(this.lblProcess);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Busy";
			this.ShowIcon = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.pnlNomal.ResumeLayout(false);
			this.grpModem.ResumeLayout(false);
			this.tabWiz.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.pnlModem.ResumeLayout(false);
			this.pnlMain.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		// VS-Automatic generation code end


		/// <summary>
		/// base constractor
		/// </summary>
		public Busy() {
			// The public controls exist only after this call, so callers can use them once
			// construction returns.
			InitializeComponent();

		}



	}
}

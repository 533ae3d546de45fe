/*
 * Shows a dialog for one station that either sets a block count with an assignment choice or
 * confirms a release, depending on the setting flag given to the constructor. In setting mode, the
 * track bar and assignment list are shown and the release check box is hidden. In release mode,
 * only the station number and the check box remain. On OK, setting mode refuses a count of 0 and
 * stores "count,assignData" in Tag. Release mode returns OK only when the box is checked.
 */
using NorreVo.BELRORA;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace MAT.Application
{
	public class SubFormRangeSetting : Form
	{
		/// <summary>
		/// Pairs display text with a data code; ToString returns the text, so the combo box shows
		/// Disp while the code stays in Data.
		/// </summary>
		private struct ComboData
		{
			private string disp;

			private string data;

			public string Disp
			{
				get
				{
					return disp;
				}
				set
				{
					disp = value;
				}
			}

			public string Data
			{
				get
				{
					return data;
				}
				set
				{
					data = value;
				}
			}

			public override string ToString()
			{
				return disp;
			}
		}

		private FormStationMemory formStationMemory;

		/// <summary>
		/// Upper limit kept by traBlockCount_Scroll: 10 for Shunting, 4 for any other kind.
		/// </summary>
		private int maxBlockCount;

		private IContainer components = null;

		private Label lblStation;

		private TextBox txtStationNo;

		private ComboBox cboAssign;

		private Label lblAssign;

		private Label lblMemo10;

		private Label lblMemo9;

		private Label lblMemo8;

		private Label lblMemo7;

		private Label lblMemo6;

		private Label lblMemo5;

		private Label lblMemo4;

		private Label lblMemo3;

		private Label lblMemo2;

		private Label lblMemo1;

		private Label lblMemo0;

		private TrackBar traBlockCount;

		private Label lblMiddleBlock;

		private Button btnOk;

		private Button btnCancel;

		private CheckBox chkRelease;

		public SubFormRangeSetting(FormStationMemory formStationMemory, SpeedDialKind kind, bool setting)
		{
			InitializeComponent();
			this.formStationMemory = formStationMemory;
			if (kind == SpeedDialKind.Shunting)
			{
				maxBlockCount = 10;
			}
			else
			{
				maxBlockCount = 4;
			}
			if (setting)
			{
				chkRelease.Visible = false;
				return;
			}
			// Hiding the track bar here also picks the branch in btnOk_Click, which tests
			// traBlockCount.Visible.
			lblAssign.Visible = false;
			cboAssign.Visible = false;
			lblMiddleBlock.Visible = false;
			traBlockCount.Visible = false;
			lblMemo0.Visible = false;
			lblMemo1.Visible = false;
			lblMemo2.Visible = false;
			lblMemo3.Visible = false;
			lblMemo4.Visible = false;
			lblMemo5.Visible = false;
			lblMemo6.Visible = false;
			lblMemo7.Visible = false;
			lblMemo8.Visible = false;
			lblMemo9.Visible = false;
			lblMemo10.Visible = false;
		}

		private void SubFormRangeSetting_Load(object sender, System.EventArgs e)
		{
			// Item 0 carries code "0" and item 1 carries code "1"; only this code, not the shown
			// text, goes into Tag.
			ComboData comboData = default(ComboData);
			comboData.Data = "0";
			comboData.Disp = SpeedDialPlugin.GetLocalMsg("L009");
			cboAssign.Items.Add(comboData);
			comboData = default(ComboData);
			comboData.Data = "1";
			comboData.Disp = SpeedDialPlugin.GetLocalMsg("L010");
			cboAssign.Items.Add(comboData);
			cboAssign.SelectedIndex = 0;
		}

		private void traBlockCount_Scroll(object sender, System.EventArgs e)
		{
			// For a non-Shunting kind, moving the bar to 6 snaps it back to 4.
			if (traBlockCount.Value > maxBlockCount)
			{
				traBlockCount.Value = maxBlockCount;
			}
		}

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			if (traBlockCount.Visible)
			{
				if (traBlockCount.Value == 0)
				{
					System.Windows.Forms.MessageBox.Show(SpeedDialPlugin.GetLocalMsg("MSG008"), formStationMemory.Parent.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
					return;
				}
				// Example: a count of 3 with the second item selected gives "3,1".
				base.Tag = traBlockCount.Value.ToString() + "," + ((ComboData)cboAssign.SelectedItem).Data;
			}
			else if (!chkRelease.Checked)
			{
				// An unchecked release box ends as Cancel, like the Cancel button, and Tag is not
				// set.
				base.DialogResult = System.Windows.Forms.DialogResult.Cancel;
				return;
			}
			base.DialogResult = System.Windows.Forms.DialogResult.OK;
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			base.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		}

		public void SetDispStationNo(string StationNo)
		{
			txtStationNo.Text = StationNo;
			ToolTip toolTip = new ToolTip();
			toolTip.SetToolTip(txtStationNo, StationNo);
		}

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SubFormRangeSetting));
			lblStation = new System.Windows.Forms.Label();
			txtStationNo = new System.Windows.Forms.TextBox();
			cboAssign = new System.Windows.Forms.ComboBox();
			lblAssign = new System.Windows.Forms.Label();
			lblMemo10 = new System.Windows.Forms.Label();
			lblMemo9 = new System.Windows.Forms.Label();
			lblMemo8 = new System.Windows.Forms.Label();
			lblMemo7 = new System.Windows.Forms.Label();
			lblMemo6 = new System.Windows.Forms.Label();
			lblMemo5 = new System.Windows.Forms.Label();
			lblMemo4 = new System.Windows.Forms.Label();
			lblMemo3 = new System.Windows.Forms.Label();
			lblMemo2 = new System.Windows.Forms.Label();
			lblMemo1 = new System.Windows.Forms.Label();
			lblMemo0 = new System.Windows.Forms.Label();
			traBlockCount = new System.Windows.Forms.TrackBar();
			lblMiddleBlock = new System.Windows.Forms.Label();
			btnOk = new System.Windows.Forms.Button();
			btnCancel = new System.Windows.Forms.Button();
			chkRelease = new System.Windows.Forms.CheckBox();
			((System.ComponentModel.ISupportInitialize)traBlockCount).BeginInit();
			SuspendLayout();
			resources.ApplyResources(lblStation, "lblStation");
			lblStation.Name = "lblStation";
			txtStationNo.BackColor = System.Drawing.SystemColors.Control;
			txtStationNo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(txtStationNo, "txtStationNo");
			txtStationNo.Name = "txtStationNo";
			txtStationNo.ReadOnly = true;
			cboAssign.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cboAssign.FormattingEnabled = true;
			resources.ApplyResources(cboAssign, "cboAssign");
			cboAssign.Name = "cboAssign";
			resources.ApplyResources(lblAssign, "lblAssign");
			lblAssign.Name = "lblAssign";
			resources.ApplyResources(lblMemo10, "lblMemo10");
			lblMemo10.Name = "lblMemo10";
			resources.ApplyResources(lblMemo9, "lblMemo9");
			lblMemo9.Name = "lblMemo9";
			resources.ApplyResources(lblMemo8, "lblMemo8");
			lblMemo8.Name = "lblMemo8";
			resources.ApplyResources(lblMemo7, "lblMemo7");
			lblMemo7.Name = "lblMemo7";
			resources.ApplyResources(lblMemo6, "lblMemo6");
			lblMemo6.Name = "lblMemo6";
			resources.ApplyResources(lblMemo5, "lblMemo5");
			lblMemo5.Name = "lblMemo5";
			resources.ApplyResources(lblMemo4, "lblMemo4");
			lblMemo4.Name = "lblMemo4";
			resources.ApplyResources(lblMemo3, "lblMemo3");
			lblMemo3.Name = "lblMemo3";
			resources.ApplyResources(lblMemo2, "lblMemo2");
			lblMemo2.Name = "lblMemo2";
			resources.ApplyResources(lblMemo1, "lblMemo1");
			lblMemo1.Name = "lblMemo1";
			resources.ApplyResources(lblMemo0, "lblMemo0");
			lblMemo0.Name = "lblMemo0";
			resources.ApplyResources(traBlockCount, "traBlockCount");
			traBlockCount.LargeChange = 1;
			traBlockCount.Name = "traBlockCount";
			traBlockCount.Scroll += new System.EventHandler(traBlockCount_Scroll);
			resources.ApplyResources(lblMiddleBlock, "lblMiddleBlock");
			lblMiddleBlock.Name = "lblMiddleBlock";
			resources.ApplyResources(btnOk, "btnOk");
			btnOk.Name = "btnOk";
			btnOk.UseVisualStyleBackColor = true;
			btnOk.Click += new System.EventHandler(btnOk_Click);
			resources.ApplyResources(btnCancel, "btnCancel");
			btnCancel.Name = "btnCancel";
			btnCancel.UseVisualStyleBackColor = true;
			btnCancel.Click += new System.EventHandler(btnCancel_Click);
			resources.ApplyResources(chkRelease, "chkRelease");
			chkRelease.Name = "chkRelease";
			chkRelease.UseVisualStyleBackColor = true;
			resources.ApplyResources(this, "$this");
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.Controls.Add(chkRelease);
			base.Controls.Add(btnCancel);
			base.Controls.Add(btnOk);
			base.Controls.Add(cboAssign);
			base.Controls.Add(lblAssign);
			base.Controls.Add(lblMemo10);
			base.Controls.Add(lblMemo9);
			base.Controls.Add(lblMemo8);
			base.Controls.Add(lblMemo7);
			base.Controls.Add(lblMemo6);
			base.Controls.Add(lblMemo5);
			base.Controls.Add(lblMemo4);
			base.Controls.Add(lblMemo3);
			base.Controls.Add(lblMemo2);
			base.Controls.Add(lblMemo1);
			base.Controls.Add(lblMemo0);
			base.Controls.Add(traBlockCount);
			base.Controls.Add(lblMiddleBlock);
			base.Controls.Add(txtStationNo);
			base.Controls.Add(lblStation);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "SubFormRangeSetting";
			base.Load += new System.EventHandler(SubFormRangeSetting_Load);
			((System.ComponentModel.ISupportInitialize)traBlockCount).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}

/*
 * Shows a dialog for picking one two-digit block number from 00 to 19. On load, the drop-down list
 * is filled with the numbers whose entry in the parent's bigBlockKindList is 0, and one of them is
 * preselected. Execute puts the chosen string in Tag and returns OK, while Cancel just closes the
 * form, so callers read Tag only after an OK result.
 */
using NorreVo.BELRORA;
using System.ComponentModel;
using System.Windows.Forms;

namespace MAT.Application
{
	public class SubFormBigBlockSpecifying : Form
	{
		private IContainer components = null;

		private Label lblmessage1;

		private Label lblmessage2;

		private Label lblBlockNo;

		private ComboBox cmbBlockNo;

		private Button btnExecute;

		private Button btnCancel;

		private SpeedDialPlugin parent;

		private FormStationMemory stationmemory;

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SubFormBigBlockSpecifying));
			lblmessage1 = new System.Windows.Forms.Label();
			lblmessage2 = new System.Windows.Forms.Label();
			lblBlockNo = new System.Windows.Forms.Label();
			cmbBlockNo = new System.Windows.Forms.ComboBox();
			btnExecute = new System.Windows.Forms.Button();
			btnCancel = new System.Windows.Forms.Button();
			SuspendLayout();
			resources.ApplyResources(lblmessage1, "lblmessage1");
			lblmessage1.Name = "lblmessage1";
			resources.ApplyResources(lblmessage2, "lblmessage2");
			lblmessage2.Name = "lblmessage2";
			resources.ApplyResources(lblBlockNo, "lblBlockNo");
			lblBlockNo.Name = "lblBlockNo";
			cmbBlockNo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cmbBlockNo.FormattingEnabled = true;
			resources.ApplyResources(cmbBlockNo, "cmbBlockNo");
			cmbBlockNo.Name = "cmbBlockNo";
			resources.ApplyResources(btnExecute, "btnExecute");
			btnExecute.Name = "btnExecute";
			btnExecute.UseVisualStyleBackColor = true;
			btnExecute.Click += new System.EventHandler(btnExecute_Click);
			resources.ApplyResources(btnCancel, "btnCancel");
			btnCancel.Name = "btnCancel";
			btnCancel.UseVisualStyleBackColor = true;
			btnCancel.Click += new System.EventHandler(btnCancel_Click);
			resources.ApplyResources(this, "$this");
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.Controls.Add(btnCancel);
			base.Controls.Add(btnExecute);
			base.Controls.Add(cmbBlockNo);
			base.Controls.Add(lblBlockNo);
			base.Controls.Add(lblmessage2);
			base.Controls.Add(lblmessage1);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			base.MaximizeBox = false;
			base.Name = "SubFormBigBlockSpecifying";
			base.Load += new System.EventHandler(SubFormBigBlockSpecifying_Load);
			ResumeLayout(false);
			PerformLayout();
		}

		public SubFormBigBlockSpecifying(SpeedDialPlugin parent, FormStationMemory stationmemory)
		{
			InitializeComponent();
			this.parent = parent;
			this.stationmemory = stationmemory;
		}

		private void AddComboItems()
		{
			// Each number is used in two-digit form both as the lookup key and as the list text,
			// so block 7 is checked and shown as "07".
			for (int blockNo = 0; blockNo < 20; blockNo++)
			{
				if ((int)parent.bigBlockKindList[blockNo.ToString("d2")] == 0)
				{
					cmbBlockNo.Items.Add(blockNo.ToString("d2"));
				}
			}
			// Preselects "10" when it was listed; otherwise it picks the last item, which is the
			// highest listed number because items were added in ascending order.
			if (cmbBlockNo.Items.Contains("10"))
			{
				cmbBlockNo.SelectedItem = "10";
			}
			else
			{
				cmbBlockNo.SelectedItem = cmbBlockNo.Items[cmbBlockNo.Items.Count - 1];
			}
		}

		private void ReturnSelectedNo()
		{
			base.Tag = (string)cmbBlockNo.SelectedItem;
			base.DialogResult = System.Windows.Forms.DialogResult.OK;
		}

		private void btnExecute_Click(object sender, System.EventArgs e)
		{
			ReturnSelectedNo();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void SubFormBigBlockSpecifying_Load(object sender, System.EventArgs e)
		{
			AddComboItems();
		}
	}
}

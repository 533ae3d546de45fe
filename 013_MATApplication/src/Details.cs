/*
 * Edits one connection account in a modal dialog. Registered copies the ComData's fields into a
 * column of labelled inputs and then blocks in ShowDialog. btnOK_Click checks the inputs, writes
 * them back into the same ComData, has frmConfig save it and refresh its grid, then closes. An
 * empty account name marks a new account, which may take any unused name; an existing account's
 * name is read-only.
 */
using System;
using System.Windows.Forms;
using MAT.Cygnus;
using NORREVO;
using NORREVO.Common;

namespace MAT.Application
{
	/// <summary>
	/// 接続アカウントの詳細画面 (追加・変更)。OK で frmConfig に保存させ、一覧を更新させる。
	/// </summary>
	public class Details : Form
	{
		/// <summary>
		/// Order matters here: the combo box items are added in this order, so btnOK_Click maps the
		/// selected index straight back to a type. Index 0, TCP/IP, is the fallback for an unknown
		/// stored type.
		/// </summary>
		private static readonly string[] ConnTypes = { "TCP/IP", "DIRECT", "DIALUP", "TA" };

		private frmConfig mConfig;
		private frmPBXCom mParent;
		private ComData mData;
		private bool mIsNew;

		private TextBox txtAlias;
		private ComboBox cmbType;
		private TextBox txtIPAddress;
		private TextBox txtIPPort;
		private TextBox txtCommPort;
		private TextBox txtBaudRate;
		private TextBox txtPhone;
		private NumericUpDown numTimeOut;
		private Button btnOK;
		private Button btnCancel;

		public Details()
		{
			this.txtAlias = new TextBox();
			this.cmbType = new ComboBox();
			this.txtIPAddress = new TextBox();
			this.txtIPPort = new TextBox();
			this.txtCommPort = new TextBox();
			this.txtBaudRate = new TextBox();
			this.txtPhone = new TextBox();
			this.numTimeOut = new NumericUpDown();
			this.btnOK = new Button();
			this.btnCancel = new Button();
			this.SuspendLayout();
			string[] labels = { "Account name", "Connection type", "IP address", "IP port", "COM port", "Baud rate", "Phone number", "Timeout (s)" };
			Control[] inputs = { txtAlias, cmbType, txtIPAddress, txtIPPort, txtCommPort, txtBaudRate, txtPhone, numTimeOut };
			// Rows are 28 pixels apart, with each label 3 pixels below its input: row 2 has its
			// label at y 71 and its input at y 68.
			for (int i = 0; i < inputs.Length; i++)
			{
				Label label = new Label();
				label.Location = new System.Drawing.Point(12, 15 + i * 28);
				label.Size = new System.Drawing.Size(120, 20);
				label.Text = labels[i];
				inputs[i].Location = new System.Drawing.Point(138, 12 + i * 28);
				inputs[i].Size = new System.Drawing.Size(210, 20);
				inputs[i].TabIndex = i;
				this.Controls.Add(label);
				this.Controls.Add(inputs[i]);
			}
			this.cmbType.DropDownStyle = ComboBoxStyle.DropDownList;
			this.numTimeOut.Minimum = 1;
			this.numTimeOut.Maximum = 999;
			this.btnOK.Location = new System.Drawing.Point(176, 248);
			this.btnOK.Size = new System.Drawing.Size(84, 26);
			this.btnOK.Text = "OK";
			this.btnOK.TabIndex = inputs.Length;
			// OK has no DialogResult of its own, so a failed check keeps the dialog open. Only a
			// successful save sets OK and closes.
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			this.btnCancel.Location = new System.Drawing.Point(264, 248);
			this.btnCancel.Size = new System.Drawing.Size(84, 26);
			this.btnCancel.Text = "Cancel";
			this.btnCancel.TabIndex = inputs.Length + 1;
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(360, 286);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Connection account";
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Shows the account (a new ComData has no name yet) and, on OK, has frmConfig save it.
		/// The name of an existing account cannot be changed, since accounts are keyed by it.
		/// </summary>
		public void Registered(frmConfig config, frmPBXCom parent, ComData data)
		{
			mConfig = config;
			mParent = parent;
			mData = data;
			mIsNew = string.IsNullOrEmpty(data.ConnectionAccount);
			foreach (string type in ConnTypes)
			{
				// The localised texts are messages 6 to 9, one per type in array order. An empty
				// text falls back to the English name.
				string text = LanguageStrings.MSG(6 + Array.IndexOf(ConnTypes, type));
				this.cmbType.Items.Add(string.IsNullOrEmpty(text) ? type : text);
			}
			this.txtAlias.Text = data.ConnectionAccount;
			this.txtAlias.ReadOnly = !mIsNew;
			this.cmbType.SelectedIndex = Math.Max(0, Array.IndexOf(ConnTypes, data.ConnectionType));
			this.txtIPAddress.Text = data.IPAddress;
			this.txtIPPort.Text = data.IPPort;
			this.txtCommPort.Text = data.CommPort;
			this.txtBaudRate.Text = data.BaudRate;
			this.txtPhone.Text = data.PhoneNumber;
			// Clamped because NumericUpDown rejects values outside 1..999: a stored 0 shows as 1,
			// and 1500 shows as 999.
			this.numTimeOut.Value = Math.Max(1, Math.Min(999, data.Timeout));
			// Blocks until the dialog closes, with frmConfig as owner.
			ShowDialog(config);
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			string alias = this.txtAlias.Text.Trim();
			string type = ConnTypes[this.cmbType.SelectedIndex];
			if (alias.Length == 0)
			{
				LanguageStrings.DispMessage(this, 1, 9, "");
				return;
			}
			// Only a new name is checked against the saved accounts; an existing name is read-only
			// and already saved.
			if (mIsNew && ConnAccount.IsDuplicateConnAcnt(alias))
			{
				LanguageStrings.DispMessage(this, 1, 6, alias);
				return;
			}
			// An existing account that is the one currently connected cannot be saved.
			if (!mIsNew && alias.Equals(OPProperties.ConnectAccount))
			{
				LanguageStrings.DispMessage(this, 1, 14, alias);
				return;
			}
			// Address and port are checked only for TCP/IP; the other types store the fields as
			// typed.
			if (type == "TCP/IP")
			{
				if (StringCheck.CheckIPV4(this.txtIPAddress.Text) != 0)
				{
					LanguageStrings.DispMessage(this, 1, 10, this.txtIPAddress.Text);
					return;
				}
				int port;
				// The port must be a whole number from 1 to 65535, so "0", "70000" and "abc" are
				// all refused.
				if (!int.TryParse(this.txtIPPort.Text, out port) || port < 1 || port > 65535)
				{
					LanguageStrings.DispMessage(this, 1, 11, this.txtIPPort.Text);
					return;
				}
			}
			mData.ConnectionAccount = alias;
			mData.ConnectionType = type;
			mData.IPAddress = this.txtIPAddress.Text;
			mData.IPPort = this.txtIPPort.Text;
			mData.CommPort = this.txtCommPort.Text;
			mData.BaudRate = this.txtBaudRate.Text;
			mData.PhoneNumber = this.txtPhone.Text;
			mData.Timeout = (int)this.numTimeOut.Value;
			// A non-zero result means the save failed: the dialog stays open and the grid is not
			// reloaded.
			if (mConfig.SaveData(mData) != 0)
			{
				LanguageStrings.DispMessage(this, 1, 4, "");
				return;
			}
			// The grid is told 0 for a new account and 1 for a changed one.
			mConfig.LoadGrid(mIsNew ? 0 : 1, mData);
			this.DialogResult = DialogResult.OK;
			Close();
		}
	}
}

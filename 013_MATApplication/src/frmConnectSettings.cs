/*
 * Edits two connection options and stores them as an XML-serialised ConnectSet in the user
 * database folder. Registered reads the file into the check boxes. OK writes a new file from them
 * and tells the parent, so that an open connection picks up the change. Closing by either button
 * calls the parent's KillLoginFrmObject.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using NORREVO;

namespace MAT.Application
{
	/// <summary>
	/// 接続設定画面。userdb\connectSettings.xml (ConnectSet) を編集する。PIM が回線監視の有無を読む。
	/// </summary>
	public class frmConnectSettings : Form
	{
		/// <summary>
		/// Built once per dialog from OPProperties.UserDBFullPath; reading and writing use the same
		/// path.
		/// </summary>
		private readonly string settingFile = OPProperties.UserDBFullPath + "\\connectSettings.xml";

		private frmPBXCom mParent;
		private CheckBox chkWatchLan;
		private CheckBox chkShowConnect;
		private Button btnOK;
		private Button btnCancel;

		public frmConnectSettings()
		{
			this.chkWatchLan = new CheckBox();
			this.chkShowConnect = new CheckBox();
			this.btnOK = new Button();
			this.btnCancel = new Button();
			this.SuspendLayout();
			this.chkWatchLan.Location = new System.Drawing.Point(16, 14);
			this.chkWatchLan.Size = new System.Drawing.Size(330, 22);
			this.chkWatchLan.Text = "Check the LAN connection to the PBX regularly";
			this.chkWatchLan.TabIndex = 0;
			this.chkShowConnect.Location = new System.Drawing.Point(16, 42);
			this.chkShowConnect.Size = new System.Drawing.Size(330, 22);
			this.chkShowConnect.Text = "Show the connection information";
			this.chkShowConnect.TabIndex = 1;
			this.btnOK.Location = new System.Drawing.Point(176, 80);
			this.btnOK.Size = new System.Drawing.Size(84, 26);
			this.btnOK.Text = "OK";
			this.btnOK.TabIndex = 2;
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			this.btnCancel.Location = new System.Drawing.Point(264, 80);
			this.btnCancel.Size = new System.Drawing.Size(84, 26);
			this.btnCancel.Text = "Cancel";
			this.btnCancel.TabIndex = 3;
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(360, 118);
			this.Controls.AddRange(new Control[] { this.chkWatchLan, this.chkShowConnect, this.btnOK, this.btnCancel });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Connection settings";
			this.FormClosed += delegate { mParent.KillLoginFrmObject(); };
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Shows the saved settings; a missing file means the LAN check is on.
		/// </summary>
		public void Registered(frmPBXCom parent)
		{
			mParent = parent;
			ConnectSet settings = new ConnectSet();
			// Any read or parse error is swallowed below and this object is kept, so showConnect
			// then has ConnectSet's own default.
			settings.watchLanTO = true;
			try
			{
				// FileShare.ReadWrite lets the file be read while another process has it open for
				// writing.
				using (FileStream fs = new FileStream(settingFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
				{
					settings = (ConnectSet)new XmlSerializer(typeof(ConnectSet)).Deserialize(fs);
				}
			}
			catch
			{
			}
			this.chkWatchLan.Checked = settings.watchLanTO;
			this.chkShowConnect.Checked = settings.showConnect;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			ConnectSet settings = new ConnectSet();
			settings.watchLanTO = this.chkWatchLan.Checked;
			settings.showConnect = this.chkShowConnect.Checked;
			// FileMode.Create replaces any existing file. The file is written and closed before
			// the parent is told, so its reread sees the new values.
			using (FileStream fs = new FileStream(settingFile, FileMode.Create))
			{
				new XmlSerializer(typeof(ConnectSet)).Serialize(fs, settings);
			}
			// An open line's PIM reads the settings again (health check on or off).
			mParent.GetResponseFromPBX(null, MAT.Cygnus.PAM.OPTIONUPDATE);
			// Reached only when writing succeeded; the dialog then closes as OK.
			this.DialogResult = DialogResult.OK;
			Close();
		}
	}
}

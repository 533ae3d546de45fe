/*
 * Runs the connect and disconnect dialog for a frmPBXCom parent. Connect loads the chosen
 * account's ComData and passes it, with the password, to the parent's ConnectToPBX;
 * ConnectCallBack then records the account and updates the parent. Disconnect asks the parent to
 * disconnect and waits on a worker thread for its CloseSignal. The connected account lives in a
 * static field, so it outlives each dialog.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using MAT.Cygnus;
using MAT.Interface;
using NORREVO;

namespace MAT.Application
{
	/// <summary>
	/// 接続・切断画面。接続は選んだアカウントで PAM に接続を頼み、切断は PAM に切断を頼む。
	/// </summary>
	public class frmConnect : Form
	{
		public enum TypeOfConnect
		{
			MANUAL_CONNECT,
			DISCONNECT,
		}

		/// <summary>接続中のアカウント (未接続は空)</summary>
		private static string currentConnectAccount = string.Empty;

		private frmPBXCom mParent;
		private TypeOfConnect mType;
		private string mAlias = string.Empty;

		private Label lblAccount;
		private ComboBox cmbAccount;
		private Label lblPassword;
		private TextBox txtPassword;
		private Button btnOK;
		private Button btnCancel;

		public frmConnect()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.lblAccount = new Label();
			this.cmbAccount = new ComboBox();
			this.lblPassword = new Label();
			this.txtPassword = new TextBox();
			this.btnOK = new Button();
			this.btnCancel = new Button();
			this.SuspendLayout();
			this.lblAccount.Location = new System.Drawing.Point(12, 15);
			this.lblAccount.Size = new System.Drawing.Size(110, 20);
			this.lblAccount.Text = "Account";
			this.cmbAccount.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbAccount.Location = new System.Drawing.Point(128, 12);
			this.cmbAccount.Size = new System.Drawing.Size(220, 21);
			this.cmbAccount.TabIndex = 0;
			this.lblPassword.Location = new System.Drawing.Point(12, 47);
			this.lblPassword.Size = new System.Drawing.Size(110, 20);
			this.lblPassword.Text = "PBX password";
			this.txtPassword.Location = new System.Drawing.Point(128, 44);
			this.txtPassword.Size = new System.Drawing.Size(220, 20);
			this.txtPassword.UseSystemPasswordChar = true;
			this.txtPassword.TabIndex = 1;
			this.btnOK.Location = new System.Drawing.Point(176, 82);
			this.btnOK.Size = new System.Drawing.Size(84, 26);
			this.btnOK.Text = "Connect";
			this.btnOK.TabIndex = 2;
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			this.btnCancel.Location = new System.Drawing.Point(264, 82);
			this.btnCancel.Size = new System.Drawing.Size(84, 26);
			this.btnCancel.Text = "Cancel";
			this.btnCancel.TabIndex = 3;
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(360, 120);
			this.Controls.AddRange(new Control[] { this.lblAccount, this.cmbAccount, this.lblPassword, this.txtPassword, this.btnOK, this.btnCancel });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Connect";
			this.FormClosed += new FormClosedEventHandler(this.frmConnect_FormClosed);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// 接続中のアカウントを記録する (切断で空)
		/// </summary>
		public static void SetCurrentConnectAccount(string account)
		{
			currentConnectAccount = account;
			// The program's record of the open line (pbxisconnected) goes with it.
			OPProperties.ConnectAccount = account;
		}

		/// <summary>
		/// Connect lists the accounts of userdb\pbxconnection.xml; disconnect shows the account in
		/// use. The parent's close wait (watchingEnd) is released when a disconnect ends.
		/// </summary>
		public void Registered(frmPBXCom parent, TypeOfConnect type)
		{
			mParent = parent;
			mType = type;
			if (type == TypeOfConnect.DISCONNECT)
			{
				// Both flags stay off until the disconnect finishes. pcproCloseEnable is set back
				// in Disconnect's worker, and watchingEnd in frmConnect_FormClosed, which also
				// runs on Cancel.
				mParent.watchingEnd = false;
				mParent.pcproCloseEnable = false;
				this.Text = "Disconnect";
				this.btnOK.Text = "Disconnect";
				this.cmbAccount.Items.Add(currentConnectAccount);
				this.cmbAccount.SelectedIndex = 0;
				this.cmbAccount.Enabled = false;
				this.txtPassword.Enabled = false;
				return;
			}
			string[] accounts = new string[0];
			ConnAccount.LoadConnAcnt(ref accounts);
			this.cmbAccount.Items.AddRange(accounts);
			if (this.cmbAccount.Items.Count > 0)
			{
				int last = this.cmbAccount.Items.IndexOf(currentConnectAccount);
				// The previously connected account is preselected. IndexOf gives -1 when that
				// account is not in the list, and Math.Max turns -1 into the first account.
				this.cmbAccount.SelectedIndex = Math.Max(last, 0);
			}
			// Started with /C<account>: that account is connected at once, without a password.
			if (OPProperties.AutoConnectAccount.Length > 0)
			{
				// An auto-connect name that is not in the list gives -1, which clears the
				// selection. The automatic click then finds an empty name and shows message 5.
				this.cmbAccount.SelectedIndex = this.cmbAccount.Items.IndexOf(OPProperties.AutoConnectAccount);
				this.cmbAccount.Enabled = false;
				this.Shown += delegate { this.btnOK.PerformClick(); };
			}
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			if (mType == TypeOfConnect.DISCONNECT)
			{
				Disconnect();
				return;
			}
			ComData com = new ComData();
			mAlias = this.cmbAccount.Text;
			if (mAlias.Length == 0 || !ConnAccount.LoadConnAcnt(mAlias, ref com))
			{
				LanguageStrings.DispMessage(this, 1, 5, "");
				return;
			}
			// Stays disabled until ConnectCallBack answers, so a second request cannot start
			// meanwhile. It is enabled again only on failure.
			this.btnOK.Enabled = false;
			mParent.ConnectToPBX(new CallBack(ConnectCallBack), com, this.txtPassword.Text);
		}

		/// <summary>
		/// Out[0] is the connect result (MAT.Cygnus.ErrCD); Out[1], when present, the PBX
		/// information list (unit, program, versions, CPU, hardware key, BIOS; 11 entries).
		/// </summary>
		private void ConnectCallBack(CArgs args)
		{
			if (this.InvokeRequired)
			{
				// The callback may arrive on another thread, so it is re-run on the form's thread
				// and this call returns.
				this.Invoke(new MethodInvoker(delegate { ConnectCallBack(args); }));
				return;
			}
			int result = (args.Out.Count > 0) ? Convert.ToInt32(args.Out[0]) : (int)ErrCD.pcomREMOTINGERROR;
			// A wrong or locked PBX password still counts as connected. Any other code is shown in
			// hex, for example 255 as FF, and the button is enabled again.
			if (result != (int)ErrCD.pmOK && result != (int)ErrCD.pmPASS_LOCK && result != (int)ErrCD.pmPASS_UNMACH)
			{
				LanguageStrings.DispMessage(this, 1, 16, string.Format("{0:X}", result));
				this.btnOK.Enabled = true;
				return;
			}
			SetCurrentConnectAccount(mAlias);
			mParent.SetConnEnable(false);
			mParent.SetStsbarInfo(frmPBXCom.StsBarArea.ConnAccount, mAlias);
			mParent.SetBaseTitle(mAlias);
			if (args.Out.Count > 1)
			{
				mParent.SetConnectInfo(args.Out[1] as List<string>);
			}
			mParent.SetPBXVer();
			mParent.ConnectMessanger();
			if (result != (int)ErrCD.pmOK)
			{
				// The line is open, but the PBX password was refused or is locked.
				LanguageStrings.DispMessage(this, 1, (result == (int)ErrCD.pmPASS_LOCK) ? 25 : 24, mAlias);
			}
			this.DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Asks the PAM to disconnect and waits for its notice (the parent's CloseSignal) on a
		/// worker, then lets a waiting close go on.
		/// </summary>
		private void Disconnect()
		{
			this.btnOK.Enabled = false;
			this.btnCancel.Enabled = false;
			// Reset before the request so that a signal left over from an earlier disconnect
			// cannot end the wait at once. After 10 seconds the dialog closes even without a
			// signal.
			mParent.CloseSignal.Reset();
			mParent.DisConnect();
			new Thread(delegate()
			{
				mParent.CloseSignal.WaitOne(10000, false);
				this.Invoke(new MethodInvoker(delegate
				{
					mParent.pcproCloseEnable = true;
					this.DialogResult = DialogResult.OK;
					Close();
				}));
			}) { IsBackground = true }.Start();
		}

		private void frmConnect_FormClosed(object sender, FormClosedEventArgs e)
		{
			if (mType == TypeOfConnect.DISCONNECT)
			{
				mParent.watchingEnd = true;
			}
			mParent.KillLoginFrmObject();
		}
	}
}

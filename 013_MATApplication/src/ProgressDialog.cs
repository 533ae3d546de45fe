using System;
using System.Windows.Forms;

namespace MAT.Application
{
	/// <summary>
	/// 通信中の表示。Busy 画面を本体画面のスレッドで開閉し、PAM から届く内容で更新する。
	/// </summary>
	public class ProgressDialog
	{
		private Busy busy;
		private Control uiOwner;
		private MethodInvoker userCancel;

		public ProgressDialog()
		{
			NewBusy();
		}

		private void NewBusy()
		{
			busy = new Busy();
			// Cancel asks the PAM to stop the running request.
			busy.btnCancel.Click += delegate { if (userCancel != null) userCancel(); };
		}

		/// <summary>
		/// Shows the dialog over the main window whose handle is given; owner is the PAM client
		/// (the pbx module, or Pbxi.exe's PBXComi), whose UserCancel the Cancel button calls.
		/// </summary>
		public void Show(IWin32Window owner, IntPtr handle)
		{
			userCancel = (MethodInvoker)Delegate.CreateDelegate(typeof(MethodInvoker), owner, "UserCancel", false, false);
			uiOwner = Control.FromHandle(handle);
			Run(delegate
			{
				if (!busy.Visible) busy.Show(uiOwner as Form);
			});
		}

		/// <summary>
		/// Closes the form (a hidden one would keep MATApp.exe, which ends after all its forms
		/// close, running); the next Show opens a new one.
		/// </summary>
		public void Close()
		{
			Run(delegate { busy.Close(); NewBusy(); });
		}

		public string Title
		{
			set { Run(delegate { busy.Text = value; }); }
		}

		public string SetLabel
		{
			set { Run(delegate { busy.lblProcess.Text = value; }); }
		}

		public string SetModemLabel
		{
			set { Run(delegate { busy.rtbModem.Text = value; }); }
		}

		public string SetPer
		{
			set { Run(delegate { busy.lblPer.Text = value; }); }
		}

		public int Value
		{
			set { Run(delegate { busy.pgbPBX.Value = Math.Max(busy.pgbPBX.Minimum, Math.Min(busy.pgbPBX.Maximum, value)); }); }
		}

		/// <summary>
		/// MAT.Cygnus.BusyType: MODEM shows the modem page, DEF a running bar without a value,
		/// the others the progress bar.
		/// </summary>
		public int SetType
		{
			set
			{
				Run(delegate
				{
					busy.tabWiz.SelectedIndex = (value == (int)MAT.Cygnus.BusyType.MODEM) ? 1 : 0;
					busy.pgbPBX.Style = (value == (int)MAT.Cygnus.BusyType.DEF) ? ProgressBarStyle.Marquee : ProgressBarStyle.Continuous;
				});
			}
		}

		/// <summary>
		/// The replies arrive on remoting threads; the form lives on the main window's thread.
		/// </summary>
		private void Run(MethodInvoker action)
		{
			Control ui = busy.IsHandleCreated ? busy : uiOwner;
			if (ui != null && ui.IsHandleCreated && ui.InvokeRequired)
			{
				ui.Invoke(action);
			}
			else
			{
				action();
			}
		}
	}
}

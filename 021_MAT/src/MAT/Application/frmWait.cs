using System.Drawing;
using System.Windows.Forms;

namespace MAT.Application
{
	/// <summary>
	/// 待ち画面：PCのIPアドレスを変更する間、表示する
	/// </summary>
	internal class frmWait : Form
	{
		/// <summary>
		/// 変更後のアドレス
		/// </summary>
		private IPProperties toIPP;

		/// <summary>
		/// 変更の結果 (変更が返るまでは FAILD)
		/// </summary>
		public ResultChangeIPAddress Result = ResultChangeIPAddress.FAILD;

		/// <summary>
		/// 変更前のアドレス
		/// </summary>
		public IPProperties BackupIPP = new IPProperties();

		public frmWait( IPProperties _to )
		{
			toIPP = _to;
			Label lblWait = new Label();
			lblWait.Dock = DockStyle.Fill;
			lblWait.TextAlign = ContentAlignment.MiddleCenter;
			lblWait.Text = Properties.Resources.MSG005;
			Controls.Add( lblWait );
			ClientSize = new Size( 360, 90 );
			FormBorderStyle = FormBorderStyle.FixedDialog;
			ControlBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterScreen;
			Shown += delegate
			{
				PCIPAddress address = new PCIPAddress();
				address.ChangeIPAddressCompleted += ChangeIPAddressCompleted;
				address.ChangeIPAddressAsync( toIPP );
			};
		}

		/// <summary>
		/// 変更の完了 (変更したスレッドから呼ばれる)
		/// </summary>
		private void ChangeIPAddressCompleted( CompletedEventArgs e )
		{
			Result = e.Result;
			BackupIPP = e.IPP;
			BeginInvoke( new MethodInvoker( Close ) );
		}
	}
}

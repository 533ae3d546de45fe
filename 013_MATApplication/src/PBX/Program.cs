/*
 * Enables visual styles, then runs the Windows Forms message loop with frmPBXCom as the main form.
 */
using System;
using System.Windows.Forms;

namespace PBX
{
	static class Program
	{
		/// <summary>
		/// アプリケーションのメイン エントリ ポイントです。
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new MAT.Application.frmPBXCom());
		}
	}
}

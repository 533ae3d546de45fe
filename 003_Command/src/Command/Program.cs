/*
 * Enables visual styles and GDI-based text rendering, then runs the Windows Forms message loop on
 * a new CommandPlugin.
 */
using System;
using System.Windows.Forms;

namespace Command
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
			Application.Run(new MAT.Application.CommandPlugin());
		}
	}
}

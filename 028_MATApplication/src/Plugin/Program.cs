using System;
using System.Windows.Forms;

namespace Plugin
{
	/// <summary>
	/// Entry point for running the plugin form on its own.
	/// </summary>
	static class Program
	{
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new MAT.Application.StationCopyPlugin());
		}
	}
}

using System;

namespace MAT.Application.Pbxi
{
	static class Program
	{
		/// <summary>
		/// Pbxi.exe script.txt: runs the command script through PAM and ends when it is done.
		/// </summary>
		[STAThread]
		static void Main()
		{
			PBXComi comi = new PBXComi();
			// The progress dialog opens on this thread, over this window.
			NORREVO.OPProperties.BaseHandle = comi.Handle;
			if (comi.Initialize())
			{
				System.Windows.Forms.Application.Run();
			}
		}
	}
}

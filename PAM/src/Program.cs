using System;
using System.Threading;

namespace MAT.Application
{
	static class Program
	{
		/// <summary>
		/// PAM.exe: the broker between the PBX modules (013 frmPBXCom, Pbxi) and the line workers.
		/// It holds the mutex "/MAT.Application.PAM" while its remoting server "PAM" starts, as its
		/// starters wait on it, and ends when its last client has gone.
		/// </summary>
		[STAThread]
		static void Main()
		{
			PAM pam;
			using (Mutex loading = new Mutex(true, "/" + PAM.LOADKEY))
			{
				pam = new PAM();
				loading.ReleaseMutex();
			}
			pam.WaitForEnd();
		}
	}
}

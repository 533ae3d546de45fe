/*
 * Entry point: enables visual styles, then runs the message loop with a ProgUpOffline form on an
 * STA thread.
 */
using System;
using System.Windows.Forms;

namespace Plugin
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
			Application.SetCompatibleTextRenderingDefault( false );
			Application.Run( new MAT.Application.ProgUpOffline() );
		}
	}
}

using System.Diagnostics;
using MAT.Events;
using MAT.Interface;

namespace MAT.Application
{
	/// <summary>
	/// The menu module (type "menu"): it has no menu bar of its own. On Menu.Initialize it shows
	/// the four navi tabs and the toolbar; on the toolbar's "MATMENUCHARACTER" it starts the
	/// system's on-screen keyboard; the other Menu messages need no answer from it.
	/// </summary>
	public class MatMenu : IMenu
	{
		private static readonly string[] NaviTabs = { "standard", "wizard", "systemdata", "command" };

		private IMATBase ObjMATBase;

		private bool InitializeMATPlugin(IMATBase Base)
		{
			ObjMATBase = Base;
			return true;
		}

		public void ProcMessage(Menu message, ref CArgs args)
		{
			if (message == Menu.BASE && "MATMENUCHARACTER".Equals(args.In[0]))
			{
				Process.Start("osk.exe");
			}
			if (message != Menu.Initialize)
			{
				return;
			}
			foreach (string tab in NaviTabs)
			{
				CArgs tabArgs = new CArgs();
				tabArgs.SetInArguments(tab, true);
				ObjMATBase.SendMessage((int)Navi.M_SGM_TAB, ref tabArgs);
			}
			CArgs barArgs = new CArgs();
			barArgs.SetInArguments(true);
			ObjMATBase.SendMessage((int)ToolBar.Disp, ref barArgs);
		}
	}
}

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MAT.Events;
using MAT.Interface;

namespace MAT.Application
{
	/// <summary>
	/// The status module (type "status"): the host embeds its strip (field stsBar). Its fields are
	/// the text (SET_TEXT, and the host's SetText), the MAT user, the connection account, the PBX's
	/// program version and its BIOS version; each message puts its In[0] into its field. The other
	/// Status messages need no answer from it.
	/// </summary>
	public class MatStatus : IStatus
	{
		private StatusStrip stsBar = new StatusStrip();
		private Dictionary<Status, ToolStripStatusLabel> fields = new Dictionary<Status, ToolStripStatusLabel>();

		public MatStatus()
		{
			foreach (Status field in new[] { Status.SET_TEXT, Status.STSBAR_MATUSER, Status.STSBAR_CONNACCOUNT, Status.STSBAR_PBXMPVER, Status.STSBAR_BIOSVER })
			{
				fields[field] = new ToolStripStatusLabel { Spring = field == Status.SET_TEXT, TextAlign = System.Drawing.ContentAlignment.MiddleLeft };
				stsBar.Items.Add(fields[field]);
			}
			fields[Status.SetText] = fields[Status.SET_TEXT];
		}

		private bool InitializeMATPlugin(IMATBase Base)
		{
			return true;
		}

		/// <summary>The connection's messages may come on a remoting thread; the strip lives on the main window's.</summary>
		public void ProcMessage(Status message, ref CArgs args)
		{
			ToolStripStatusLabel field;
			if (!fields.TryGetValue(message, out field))
			{
				return;
			}
			string text = Convert.ToString(args.In[0]);
			MethodInvoker show = delegate { field.Text = text; };
			if (stsBar.InvokeRequired) stsBar.Invoke(show); else show();
		}
	}
}

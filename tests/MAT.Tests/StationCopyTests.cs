using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MAT.Interface;
using Xunit;

namespace MAT.Tests
{
	/// <summary>
	/// Issue 10: Station Copy (028, StationCopy.dll) opened in the host as the toolbar opens it.
	/// </summary>
	[Collection("Host")]
	public class StationCopyTests
	{
		/// <summary>Opens a plugin by its DLL name (the toolbar's plugin_RUN) and returns its window.</summary>
		internal static Form Open(Host host, string dll)
		{
			CArgs args = new CArgs();
			args.SetInArguments(dll, true);
			host.Main.SendMessage((int)MAT.Events.Base.LoadChildForm, ref args);
			Host.Pump(300);
			return host.Main.MdiChildren.Single(f => f.GetType().Assembly.GetName().Name + ".dll" == dll);
		}

		internal static T Get<T>(object o, string field)
		{
			return (T)o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
		}

		/// <summary>
		/// Clicks a button as the user does: the plugins ignore a second click until the message
		/// loop has gone idle, which Host.Pump (DoEvents) does not signal under Mono.
		/// </summary>
		internal static void Click(object form, string button)
		{
			Get<Button>(form, button).PerformClick();
			Host.Pump(200);
			typeof(System.Windows.Forms.Application).GetMethod("RaiseIdle", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static).Invoke(null, new object[] { EventArgs.Empty });
		}

		/// <summary>Presses F1 on the window and returns the command line of the help viewer it starts.</summary>
		internal static string F1(Form form)
		{
			typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { new KeyEventArgs(Keys.F1) });
			string viewer = Path.Combine(Host.AppDir, "DisplayHelp.exe");
			string line = null;
			for (int i = 0; i < 50 && line == null; i++, Host.Pump(100))
			{
				foreach (string d in Directory.GetDirectories("/proc"))
				{
					string cmd;
					try { cmd = File.ReadAllText(d + "/cmdline").Replace('\0', ' ').Replace('\\', '/'); } catch { continue; }
					if (!cmd.Contains(viewer)) continue;
					line = line ?? cmd;
					System.Diagnostics.Process.GetProcessById(int.Parse(Path.GetFileName(d))).Kill();
				}
			}
			return line;
		}

		/// <summary>A text of the plugin's own resources.</summary>
		internal static string Local(Form plugin, string key)
		{
			return new System.Resources.ResourceManager("MAT.Application.Properties.Resources", plugin.GetType().Assembly).GetString(key);
		}

		internal static string Msg(string key)
		{
			return NORREVO.Common.Message.GetMessage(key);
		}

		[Fact]
		public void CloseWithEdits_Asks_F1ShowsHelp()
		{
			using (Host host = new Host())
			{
				Form plugin = Open(host, "StationCopy.dll");
				Assert.Contains("help/USERGUID.PDF h_stn_stationcopy", F1(plugin));

				Click(plugin, "btnStnMove");
				DataGridView grid = Get<DataGridView>(plugin, "dgvMove");
				Assert.True(grid.Visible);
				grid[0, 0].Value = "2000";

				// Back to the menu and closing both ask about the edits; No stays.
				host.MessageAnswer = DialogResult.No;
				Click(plugin, "btnMoveMenu");
				Assert.True(grid.Visible);
				plugin.Close();
				Host.Pump(200);
				Assert.False(plugin.IsDisposed);
				Assert.Equal(new[] { Msg("M014"), Msg("M014") }, host.Messages);
				host.MessageAnswer = DialogResult.Yes;
				plugin.Close();
				Host.Pump(200);
				Assert.Equal(3, host.Messages.Count);
				Assert.False(plugin.Visible);
			}
		}

		[Fact]
		public void NotConnected_KeyCopyAndMoveAreRefused()
		{
			using (Host host = new Host())
			{
				Form plugin = Open(host, "StationCopy.dll");
				Click(plugin, "btnKeyCopy");
				Get<TextBox>(plugin, "txtSelectStnNum").Text = "2000";
				Click(plugin, "btnSelectNext");
				Assert.True(Get<Panel>(plugin, "pnlCopySelect").Visible);

				Click(plugin, "btnSelectMenu");
				Click(plugin, "btnStnMove");
				DataGridView grid = Get<DataGridView>(plugin, "dgvMove");
				grid[0, 0].Value = "2000";
				host.MessageAnswer = DialogResult.Yes;
				Click(plugin, "btnExeMove");
				Assert.Equal(new[] { Msg("E031"), Local(plugin, "MSG1"), Msg("E031") }, host.Messages);
				Assert.True(grid.Enabled);
			}
		}
	}
}

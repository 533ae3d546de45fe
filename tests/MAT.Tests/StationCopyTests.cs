using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MAT.Interface;
using Xunit;

namespace MAT.Tests
{
	/// <summary>
	/// Station Copy (028, StationCopy.dll) opened in the host as the toolbar opens it.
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


		/// <summary>
		/// The PBX stand-in with the stations of these tests besides the
		/// shipped memory: 3000 a digital multi-line station on port 010305 with CM12 data,
		/// 3001 and 3002 stations of a digital multi-line and a single line, 3010 and 3011 single
		/// lines on the used ports 010306 and 010402, cards 0103 (digital) and 0104 (analog).
		/// </summary>
		internal static SystemDataStandIn Pbx(params string[] lines)
		{
			string seed = Path.Combine(Path.GetTempPath(), "speed-seed.dat");
			File.WriteAllText(seed, File.ReadAllText(StandIn.Seed) + string.Join("\n", new[] {
				"F55 3000 2", "1000 010305 F3000", "1200 3000 1", "1201 3000 0", "1229 3000 1",
				"F55 3001 2", "F55 3002 1", "050 0103 10", "050 0104 20",
				"F55 3010 1", "1000 010306 3010", "1200 3010 2",
				"F55 3011 1", "1000 010402 3011", "1300 3011 7" }.Concat(lines)) + "\n");
			return new SystemDataStandIn(seed);
		}

		internal static bool WaitFor(Func<bool> done, int seconds = 120)
		{
			for (DateTime end = DateTime.Now.AddSeconds(seconds); DateTime.Now < end && !done(); Host.Pump(200)) { }
			return done();
		}

		/// <summary>Reads a source station's data on the select page up to the edit page.</summary>
		private static DataGridView ReadSource(Form plugin, string copy, string station)
		{
			Click(plugin, copy);
			Get<TextBox>(plugin, "txtSelectStnNum").Text = station;
			Get<CheckBox>(plugin, "ckbCm13").Checked = false;
			Click(plugin, "btnSelectNext");
			Assert.True(WaitFor(() => Get<Panel>(plugin, "pnlCopyEdit").Visible));
			return Get<DataGridView>(plugin, "dgvReadCM12");
		}

		private static string Result(Form plugin, string key)
		{
			return string.Format(Local(plugin, "RES_ERR_BASE"), Local(plugin, key));
		}

		[Fact]
		public void KeyCopy_WritesTheEditedRowsToTargetsOfTheSameKind_LogsARefusedRow_StationCopyRefusesUsedPortsAndStations()
		{
			using (SystemDataStandIn pbx = Pbx("F55 3003 2", "REFUSE 1201 3003"))
			using (Host host = pbx.Connected())
			{
				Func<string> log = Log("KeyCopy_3003.csv");
				File.WriteAllText(Path.Combine(Directory.CreateDirectory(Path.Combine(Host.AppDir, "logfiles")).FullName, "KeyCopy_3001.csv"), "an earlier run's");
				Form plugin = Open(host, "StationCopy.dll");
				DataGridView cm12 = ReadSource(plugin, "btnKeyCopy", "3000");
				Assert.Equal(Local(plugin, "TERM2"), Get<TextBox>(plugin, "txtEditTerm").Text);
				Assert.Equal("010305", Get<TextBox>(plugin, "txtEditPortNum").Text);
				Assert.Equal(new[] { "1200", "3000", "1" }, new[] { cm12[1, 0].Value, cm12[2, 0].Value, cm12[3, 0].Value });
				Assert.Equal(100, cm12.RowCount);

				// Only the first two rows are copied, the second with an edited value.
				Click(plugin, "btnRelAll");
				cm12[0, 0].Value = true;
				cm12[0, 1].Value = true;
				cm12[3, 1].Value = "1";
				Click(plugin, "btnEditNext");
				DataGridView targets = Get<DataGridView>(plugin, "dgvCopyExe");
				targets["StationNum", 0].Value = "3003";
				targets["StationNum", 1].Value = "3001";
				targets["StationNum", 2].Value = "3002";
				Click(plugin, "btnExeCpy");
				Assert.True(WaitFor(() => Local(plugin, "RESOK").Equals(targets["Result", 1].Value)));
				// One row failed while another was written: ERR06 says some stations were not copied.
				Assert.True(WaitFor(() => host.Messages.Contains(Local(plugin, "ERR06"))));
				Assert.Equal(Result(plugin, "RESERR02"), targets["Result", 2].Value);
				// 3003's write of 1201 is refused: its row fails and keeps its log; 3001's ends normally and has none.
				Assert.Equal(Result(plugin, "RESERR09"), targets["Result", 0].Value);
				Assert.Contains("\"1201\",\"3003\",\"1\"", log());
				Assert.Empty(PbxLine.Files("logfiles", "KeyCopy_3001.csv"));
				string[] pbxLines = pbx.Lines();
				Assert.Contains("WRITE 1200 3001 1", pbxLines);
				Assert.Contains("WRITE 1201 3001 1", pbxLines);
				Assert.DoesNotContain(pbxLines, l => l.Contains(" 3002 ") && !l.StartsWith("READ"));

				// Station copy: a port with a station and a station with a port are refused.
				host.MessageAnswer = DialogResult.Yes;
				Click(plugin, "btnEditMenu");
				ReadSource(plugin, "btnStnCopy", "3000");
				Click(plugin, "btnEditNext");
				targets["PortNum", 0].Value = "010306";
				targets["StationNum", 0].Value = "3006";
				targets["PortNum", 1].Value = "010309";
				targets["StationNum", 1].Value = "3010";
				Click(plugin, "btnExeCpy");
				Assert.True(WaitFor(() => targets["Result", 1].Value != null && targets["Result", 1].Value.ToString() != ""));
				Assert.Equal(Result(plugin, "RESERR06"), targets["Result", 0].Value);
				Assert.Equal(Result(plugin, "RESERR08"), targets["Result", 1].Value);
				Assert.DoesNotContain(pbx.Lines(), l => l.StartsWith("WRITE 1000"));
			}
		}

		[Fact]
		public void MoveAndSwap_RewriteThePortsAtTheExchange_ATargetWithoutALineIsRefused_ARefusedWriteIsLogged()
		{
			using (SystemDataStandIn pbx = Pbx("REFUSE 1000 010308"))
			using (Host host = pbx.Connected())
			{
				Form plugin = Open(host, "StationCopy.dll");
				host.MessageAnswer = DialogResult.Yes;
				Click(plugin, "btnStnMove");
				DataGridView move = Get<DataGridView>(plugin, "dgvMove");
				// A station without a line is refused; the run stops at that row.
				move["moveStationNum", 0].Value = "3006";
				move["movePortNum", 0].Value = "010401";
				Click(plugin, "btnExeMove");
				Assert.True(WaitFor(() => Result(plugin, "RESERR01").Equals(move["moveResult", 0].Value)));
				Assert.DoesNotContain(pbx.Lines(), l => l.StartsWith("WRITE") || l.StartsWith("DELETE"));

				// 3000, a digital multi-line station, moves from port 010305 to 010307 with its data.
				move["moveStationNum", 0].Value = "3000";
				move["movePortNum", 0].Value = "010307";
				Click(plugin, "btnExeMove");
				Assert.True(WaitFor(() => Local(plugin, "RESOK").Equals(move["moveResult", 0].Value)));
				string[] lines = pbx.Lines();
				Assert.True(Array.IndexOf(lines, "DELETE 1000 010305 ") < Array.IndexOf(lines, "WRITE 1000 010307 F3000"));
				Assert.Contains("WRITE 1200 3000 1", lines);

				// Moved again, from the port it now has, on to one whose write the exchange refuses: the run's log stays and is linked.
				Func<string> log = Log("MoveStation_3000.csv");
				move["movePortNum", 0].Value = "010308";
				Click(plugin, "btnExeMove");
				Assert.True(WaitFor(() => Result(plugin, "RESERR15").Equals(move["moveResult", 0].Value)));
				Assert.Contains("DELETE 1000 010307 ", pbx.Lines());
				Assert.Contains("WRITE NEW DATA", log());
				Assert.Contains("\"1000\",\"010308\",\"F3000\"", log());
				Assert.EndsWith(@"\logfiles\MoveStation_3000.csv", Get<LinkLabel>(plugin, "llbMoveErrLog").Text);

				// 3010 (on 010306) and 3011 (on 010402) swap their ports and keep their data.
				host.MessageAnswer = DialogResult.Yes;
				Click(plugin, "btnMoveMenu");
				Click(plugin, "btnStnSwap");
				DataGridView swap = Get<DataGridView>(plugin, "dgvSwap");
				swap["swapStation1Num", 0].Value = "3010";
				swap["swapStation2Num", 0].Value = "3011";
				swap["swapSelect", 0].Value = true;
				Click(plugin, "btnExeSwap");
				Assert.True(WaitFor(() => Local(plugin, "RESOK").Equals(swap["swapResult", 0].Value)));
				lines = pbx.Lines();
				Assert.Contains("WRITE 1000 010306 3011", lines);
				Assert.Contains("WRITE 1000 010402 3010", lines);
				Assert.Contains("WRITE 1300 3011 7", lines);
			}
		}

		/// <summary>The log of a failed row (logfiles\NAME), gone before the run.</summary>
		private static Func<string> Log(string name)
		{
			foreach (string file in PbxLine.Files("logfiles", name)) File.Delete(file);
			return () => File.ReadAllText(PbxLine.Files("logfiles", name).Single());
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

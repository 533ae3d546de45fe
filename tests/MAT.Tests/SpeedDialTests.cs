using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using MAT.Application;
using Xunit;
using static MAT.Tests.StationCopyTests;

namespace MAT.Tests
{
	/// <summary>
	/// Speed Dial (027, SpeedDial.dll) opened in the host as the toolbar opens it. Its
	/// pages are forms inside the plugin window; the memory map and the free blocks are windows.
	/// </summary>
	[Collection("Host")]
	public class SpeedDialTests
	{
		/// <summary>Chooses a menu entry and presses Next; returns the page shown.</summary>
		internal static Form Page(Form plugin, string choice, string page)
		{
			Form menu = Get<Form>(plugin, "formMenu");
			Get<RadioButton>(menu, choice).Checked = true;
			Click(menu, "btnNext");
			Form shown = Get<Form>(plugin, page);
			Assert.True(shown.Visible && !menu.Visible);
			return shown;
		}

		[Fact]
		public void F1ShowsHelp_ReadsAreRefusedWhileNotConnected()
		{
			using (Host host = new Host())
			{
				Form plugin = Open(host, "SpeedDial.dll");
				Assert.Contains("help/USERGUID.PDF h_speeddial", F1(plugin));

				Form memory = Page(plugin, "optMemoryArea", "formStationMemory");
				Click(memory, "btnRead");
				Click(memory, "btnMemoryArea");
				Form map = Get<Form>(plugin, "formMemoryAllocation");
				Click(map, "btnRead");
				Click(map, "btnClose");
				Click(memory, "btnBack");
				Click(Page(plugin, "opt1000Block", "formBigBlockSetting"), "btnApply");
				Assert.Equal(new[] { Msg("E031"), Msg("E031"), Msg("E031") }, host.Messages);
				Assert.True(plugin.Enabled);
			}
		}

		/// <summary>
		/// A station speed dial memory (area 192/4) of blank blocks in the exchange's layout:
		/// allocation, system and station big blocks, extension and name kinds. Block 0 holds
		/// 3001 under access code 01. Station 3000 on port 010305 has middle blocks 00-01 of big
		/// block 00 (73 3000).
		/// </summary>
		internal static SystemDataStandIn SpeedDialPbx(params string[] lines)
		{
			Func<int, string> blank = n => string.Join(" ", Enumerable.Repeat("65535*FF", n / 65535)) + " " + n % 65535 + "*FF";
			return Pbx(new[] { "AREA 192 4 1 0", "RECORD 192 4 " + blank(8193) + " 8*FF 01FF3001" + new string('F', 56) + " " + blank(480011 - 40),
				"RECORD 192 4 " + blank(320001) + " " + blank(160001) + " " + blank(100001), "1000 010305 F3000", "73 3000 0000102" }.Concat(lines).ToArray());
		}

		/// <summary>Starts the program connected to the stand-in, with a user answering the part's dialogs too.</summary>
		internal static Host Connected(Action<Form> answer)
		{
			Host host = new Host(f => { SystemDataStandIn.Dialogs(f); answer(f); }, null, "/C" + SystemDataStandIn.Account);
			Assert.True(WaitFor(() => NORREVO.OPProperties.ConnectAccount == SystemDataStandIn.Account));
			return host;
		}

		/// <summary>Selects the rows of these stations.</summary>
		private static void Select(DataGridView grid, params string[] stations)
		{
			grid.ClearSelection();
			foreach (DataGridViewRow row in grid.Rows)
				row.Selected = stations.Contains(row.Cells["colStation"].Value);
		}

		[Fact]
		public void StationMemory_ReadShowsTheAreas_ApplyWritesTheChangedAssignments()
		{
			using (SystemDataStandIn pbx = SpeedDialPbx())
			using (Host host = Connected(f =>
			{
				if (f is SubFormRangeSetting && Get<TrackBar>(f, "traBlockCount").Visible)
				{
					Drag(f, 3);
					Get<ComboBox>(f, "cboAssign").SelectedIndex = 1;
				}
				else if (f is SubFormRangeSetting)
					Get<CheckBox>(f, "chkRelease").Checked = true;
				else if (f is SubFormBigBlockSpecifying)
					Get<ComboBox>(f, "cmbBlockNo").SelectedIndex = 0;
				else
					return;
				Click(f, f is SubFormBigBlockSpecifying ? "btnExecute" : "btnOk");
			}))
			{
				Form plugin = Open(host, "SpeedDial.dll");
				Form memory = Page(plugin, "optMemoryArea", "formStationMemory");
				Click(memory, "btnRead");
				DataGridView grid = Get<DataGridView>(memory, "dgvStationMemory");
				Assert.True(WaitFor(() => plugin.Enabled && grid.RowCount > 0, 240), string.Join(" | ", pbx.Lines().Skip(pbx.Lines().Length - 5).Concat(host.Messages)));
				Func<string[]> rows = () => grid.Rows.Cast<DataGridViewRow>().Select(r => string.Join("|", r.Cells.Cast<DataGridViewCell>().Select(c => c.Value))).ToArray();
				Assert.Equal(new[] { "3000|Allocated|2|1|00|00", "3010|Not allocated||||", "3011|Not allocated||||" }, rows());

				// 3010 gets 3 middle blocks, 3000's area is released; Apply places 3010 after
				// the blocks still held.
				Select(grid, "3010");
				Click(memory, "btnRangeSetting");
				Select(grid, "3000");
				Click(memory, "btnRangeRelease");
				// Leaving the page with these edits asks; No stays.
				host.MessageAnswer = DialogResult.No;
				Click(memory, "btnBack");
				Assert.True(memory.Visible);
				Assert.Equal(new[] { Msg("M015") }, host.Messages);
				host.MessageAnswer = DialogResult.Yes;
				Click(memory, "btnApply");
				Assert.True(WaitFor(() => plugin.Enabled && host.Messages.Count == 3));
				string[] lines = pbx.Lines();
				Assert.Contains("WRITE 73 3010 0002103", lines);
				Assert.Contains("DELETE 73 3000 ", lines);
				// The released blocks' numbers 00000-00019 are cleared too.
				Assert.Equal(new[] { "DELETE 740 00000 ", "DELETE 742 00000 ", "DELETE 743 00019 " }, lines.Intersect(new[] { "DELETE 740 00000 ", "DELETE 742 00000 ", "DELETE 743 00019 ", "DELETE 740 00020 " }));
				Assert.Equal(new[] { "3000|Not allocated||||", "3010|Allocated|3|1|00|02", "3011|Not allocated||||" }, rows());
			}
		}

		[Fact]
		public void StationMemory_ApplyPlacesAnAreaOnAFreeRunOnly()
		{
			// Big block 00 is held up to middle block 97 (3000, then 3020-3029 with 10 blocks each
			// and 3029 with 6), big block 01 at 01-02 (3011): the two free blocks 98-99 at the end
			// of 00 and the one at the start of 01 make no run of 3, so 3010's 3 blocks go to 01/03.
			string[] seed = Enumerable.Range(0, 10).SelectMany(i => new[] { "F55 302" + i + " 2", "1000 0103" + (7 + i).ToString("d2") + " F302" + i,
				"73 302" + i + " 00" + (2 + 10 * i).ToString("d2") + "1" + (i == 9 ? "06" : "10") }).Concat(new[] { "73 3011 0101102" }).ToArray();
			using (SystemDataStandIn pbx = SpeedDialPbx(seed))
			using (Host host = Connected(f =>
			{
				if (f is SubFormRangeSetting)
				{
					Drag(f, 3);
					Get<ComboBox>(f, "cboAssign").SelectedIndex = 1;
				}
				else if (f is SubFormBigBlockSpecifying)
					Get<ComboBox>(f, "cmbBlockNo").SelectedIndex = 0;
				else
					return;
				Click(f, f is SubFormBigBlockSpecifying ? "btnExecute" : "btnOk");
			}))
			{
				Form plugin = Open(host, "SpeedDial.dll");
				Form memory = Page(plugin, "optMemoryArea", "formStationMemory");
				Click(memory, "btnRead");
				DataGridView grid = Get<DataGridView>(memory, "dgvStationMemory");
				Assert.True(WaitFor(() => plugin.Enabled && grid.RowCount == 13, 240), string.Join(" | ", host.Messages));
				Select(grid, "3010");
				Click(memory, "btnRangeSetting");
				host.MessageAnswer = DialogResult.Yes;
				Click(memory, "btnApply");
				Assert.True(WaitFor(() => plugin.Enabled && pbx.Lines().Any(l => l.StartsWith("WRITE 73 3010 "))));
				Assert.Equal(new[] { "WRITE 73 3010 0103103" }, pbx.Lines().Where(l => l.StartsWith("WRITE 73 ")));
			}
		}

		[Fact]
		public void BigBlockKinds_ReadAndApplyWritesTheKinds_ConfirmWindowShowsTheFreeBlocks()
		{
			using (SystemDataStandIn pbx = SpeedDialPbx("08 111 0"))
			using (Host host = pbx.Connected())
			{
				// Big block 01 holds system speed dial; 01 becomes station and 02 system.
				Form plugin = Open(host, "SpeedDial.dll");
				Form kinds = Page(plugin, "opt1000Block", "formBigBlockSetting");
				Click(kinds, "btnRead");
				DataGridView grid = Get<DataGridView>(kinds, "dgvBigBlock");
				Func<object[]> shown = () => grid.Rows.Cast<DataGridViewRow>().Take(3).Select(r => r.Cells["colKind"].FormattedValue).ToArray();
				object[] read = { Local(plugin, "L002"), Local(plugin, "L003"), Local(plugin, "L002") };
				Assert.True(WaitFor(() => plugin.Enabled && grid.RowCount == 20 && read.SequenceEqual(shown()), 20), string.Join(" ", shown()));
				// Each kind is picked in its cell's drop-down; Apply is pressed with the last still open.
				Action<int, string> pick = (row, kind) =>
				{
					grid.CurrentCell = grid["colKind", row];
					grid.BeginEdit(true);
					ComboBox edit = (ComboBox)grid.EditingControl;
					edit.SelectedIndex = edit.FindStringExact(Local(plugin, kind));
				};
				pick(1, "L002");
				pick(2, "L003");
				Click(kinds, "btnApply");
				Assert.True(WaitFor(() => plugin.Enabled && host.Messages.Count > 0));
				string[] lines = pbx.Lines();
				Assert.Contains("WRITE 08 111 1", lines);
				Assert.Contains("WRITE 08 176 0", lines);
				Assert.DoesNotContain(lines, l => l.StartsWith("WRITE 08 110") || l.StartsWith("WRITE 08 112"));

				// The confirm window reads the memory: 3000 holds middle blocks 00-01 of big block 00;
				// the 19 station big blocks have 1898 free middle blocks, the system one none.
				Click(kinds, "btnBack");
				Form memory = Page(plugin, "optMemoryArea", "formStationMemory");
				Click(memory, "btnConfirm");
				Form confirm = Get<Form>(plugin, "formConfirmBlock");
				Click(confirm, "btnRead");
				Assert.True(WaitFor(() => confirm.Enabled && Get<DataGridView>(confirm, "dgvConfimBlock").RowCount == 10, 240));
				Func<string> free = () => Get<TextBox>(confirm, "tbBlocks").Text + " " + Get<TextBox>(confirm, "tbAllocated").Text;
				Assert.Equal("1898 ", free());
				Get<ComboBox>(confirm, "cmbBlockNumber").SelectedItem = "02";
				Assert.Equal("0 " + Local(plugin, "BigblockKind01"), free());
				Get<ComboBox>(confirm, "cmbBlockNumber").SelectedItem = "00";
				Assert.Equal("98 " + Local(plugin, "BigblockKind00"), free());
				// Runs of 1, 2 and 10 free middle blocks in big block 00.
				DataGridView runs = Get<DataGridView>(confirm, "dgvConfimBlock");
				Assert.Equal(new object[] { 98, 49, 9 }, new[] { 0, 1, 9 }.Select(i => runs[1, i].Value));
			}
		}

		[DllImport("libX11.so.6")]
		static extern IntPtr XOpenDisplay(string name);
		[DllImport("libX11.so.6")]
		static extern int XGetWindowAttributes(IntPtr display, IntPtr window, byte[] attributes);
		[DllImport("libX11.so.6")]
		static extern int XCloseDisplay(IntPtr display);

		/// <summary>True when the X server shows the form's window (map_state IsViewable: it and every window above it are mapped).</summary>
		static bool Viewable(Form form)
		{
			IntPtr display = XOpenDisplay(null);
			byte[] attributes = new byte[136];
			XGetWindowAttributes(display, form.Handle, attributes);
			XCloseDisplay(display);
			return BitConverter.ToInt32(attributes, 92) == 2;
		}

		/// <summary>Chooses an item of a middle block's context menu on the memory map.</summary>
		private static void Menu(Form map, int middleBlock, string item)
		{
			ContextMenuStrip menu = Get<TableLayoutPanel[,]>(map, "tlpPnlArea")[middleBlock / 10, middleBlock % 10].ContextMenuStrip;
			menu.Items.OfType<ToolStripMenuItem>().Single(i => item.Equals(i.Tag)).PerformClick();
			Host.Pump(300);
		}

		[Fact]
		public void MemoryMap_MoveReleaseClearAssignAndSearch_WriteAtTheExchange()
		{
			using (SystemDataStandIn pbx = SpeedDialPbx())
			using (Host host = Connected(f =>
			{
				if (!(f is SubFormMemoryArea)) return;
				Get<TextBox>(f, "txtStation").Text = "3010";
				Drag(f, 2);
				Click(f, "btnApply");
			}))
			{
				Form plugin = Open(host, "SpeedDial.dll");
				Form memory = Page(plugin, "optMemoryArea", "formStationMemory");
				Click(memory, "btnMemoryArea");
				Form map = Get<Form>(plugin, "formMemoryAllocation");
				Click(map, "btnRead");
				Assert.True(WaitFor(() => map.Enabled && Get<TableLayoutPanel[,]>(map, "tlpPnlArea")[0, 0].ContextMenuStrip != null, 240));
				// The window is still on the screen after the read.
				Assert.True(Viewable(map));
				host.MessageAnswer = DialogResult.Yes;
				int seen = 0;
				Func<string[]> writes = () => { Host.Pump(500); string[] w = pbx.Lines().Where(l => !l.StartsWith("READ")).Skip(seen).ToArray(); seen += w.Length; return w; };
				writes();

				// Big block 00 is chosen as the user does.
				ComboBox big = Get<ComboBox>(map, "cboBigBlock");
				big.SelectedItem = "00";
				typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(big, new object[] { EventArgs.Empty });
				// 3000's area (middle blocks 00-01, 3001 stored in 00) moves to 05-06 with its numbers.
				Menu(map, 0, "Move");
				Menu(map, 5, "ThisMove");
				Assert.True(WaitFor(() => map.Enabled && host.Messages.Count == 2));
				string[] lines = writes();
				Assert.Equal(new[] { "WRITE 73 3000 0005102", "WRITE 740 00050 01,3001" }, lines.Take(2));
				Assert.Contains("DELETE 740 00000 ", lines);

				// Released, with its numbers cleared.
				Menu(map, 5, "Release");
				Assert.True(WaitFor(() => map.Enabled && host.Messages.Count == 5));
				lines = writes();
				Assert.Equal(new[] { "DELETE 73 3000 ", "DELETE 740 00050 " }, lines.Take(2));
				Assert.Equal(61, lines.Length);

				// Clearing a blank middle block deletes its ten numbers.
				Menu(map, 7, "Clear");
				Assert.True(WaitFor(() => map.Enabled && host.Messages.Count == 7));
				lines = writes();
				Assert.Equal(30, lines.Length);
				Assert.Equal(new[] { "DELETE 740 00070 ", "DELETE 743 00079 " }, new[] { lines[0], lines[29] });

				// 3010 gets middle blocks 10-11; the search finds them, and not 3011.
				Menu(map, 10, "SpeedDial");
				Assert.True(WaitFor(() => map.Enabled && host.Messages.Count == 8));
				Assert.Equal(new[] { "WRITE 73 3010 0010002" }, writes());
				Get<TextBox>(map, "txtStationNo").Text = "3010";
				Click(map, "btnSearch");
				Assert.Equal(new[] { 10, 11 }, Get<System.Collections.Generic.List<TableLayoutPanel>>(map, "selectPanelList").Select(p => int.Parse((string)p.Tag)));
				Get<TextBox>(map, "txtStationNo").Text = "3011";
				Click(map, "btnSearch");
				Assert.Equal(string.Format(Local(plugin, "MSG001"), "3011"), host.Messages.Last());
			}
		}

		/// <summary>Drags the track bar to a count as the user does.</summary>
		private static void Drag(Form dialog, int count)
		{
			TrackBar bar = Get<TrackBar>(dialog, "traBlockCount");
			bar.Value = count;
			typeof(TrackBar).GetMethod("OnScroll", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(bar, new object[] { System.EventArgs.Empty });
		}

		[Fact]
		public void AreaDialogs_CountIsCappedByKindAndBigBlockEnd_ZeroAndUntickedReleaseRefused()
		{
			using (Host host = new Host())
			{
				SpeedDialPlugin plugin = (SpeedDialPlugin)Open(host, "SpeedDial.dll");
				FormStationMemory memory = (FormStationMemory)Page(plugin, "optMemoryArea", "formStationMemory");

				// Range setting: one-touch takes at most 4 middle blocks, speed dial 10; none is refused.
				using (SubFormRangeSetting range = new SubFormRangeSetting(memory, SpeedDialKind.ONETOUCH, true))
				{
					range.Show();
					Drag(range, 7);
					Assert.Equal(4, Get<TrackBar>(range, "traBlockCount").Value);
					Drag(range, 0);
					Click(range, "btnOk");
					Assert.Equal(new[] { Local(plugin, "MSG008") }, host.Messages);
					Assert.Equal(DialogResult.None, range.DialogResult);
					Drag(range, 3);
					Get<ComboBox>(range, "cboAssign").SelectedIndex = 1;
					Click(range, "btnOk");
					Assert.Equal(DialogResult.OK, range.DialogResult);
					Assert.Equal("3,1", range.Tag);
				}
				using (SubFormRangeSetting range = new SubFormRangeSetting(memory, SpeedDialKind.SPEEDDIAL_STATION, true))
				{
					range.Show();
					Drag(range, 10);
					Assert.Equal(10, Get<TrackBar>(range, "traBlockCount").Value);
				}
				// Release asks for the tick; without it the dialog ends as Cancel.
				using (SubFormRangeSetting release = new SubFormRangeSetting(memory, SpeedDialKind.SPEEDDIAL_STATION, false))
				{
					release.Show();
					Assert.False(Get<TrackBar>(release, "traBlockCount").Visible);
					Click(release, "btnOk");
					Assert.Equal(DialogResult.Cancel, release.DialogResult);
					release.DialogResult = DialogResult.None;
					Get<CheckBox>(release, "chkRelease").Checked = true;
					Click(release, "btnOk");
					Assert.Equal(DialogResult.OK, release.DialogResult);
				}

				// A new area from middle block 97 of a big block can take only 97, 98 and 99.
				using (SubFormMemoryArea area = new SubFormMemoryArea(plugin, SpeedDialKind.SPEEDDIAL_STATION, "10", "97"))
				{
					area.Show();
					Drag(area, 10);
					Assert.Equal(3, Get<TrackBar>(area, "traBlockCount").Value);
					Assert.Equal(Local(plugin, "MEMORYAREA_EXPLAIN00"), Get<Label>(area, "lblExplain").Text);
				}
			}
		}
	}
}

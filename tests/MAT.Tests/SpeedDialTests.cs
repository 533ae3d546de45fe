using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MAT.Application;
using Xunit;
using static MAT.Tests.StationCopyTests;

namespace MAT.Tests
{
	/// <summary>
	/// Issue 10: Speed Dial (027, SpeedDial.dll) opened in the host as the toolbar opens it. Its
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
				host.MessageAnswer = DialogResult.Yes;
				Click(memory, "btnApply");
				Assert.True(WaitFor(() => plugin.Enabled && host.Messages.Count == 2));
				string[] lines = pbx.Lines();
				Assert.Contains("WRITE 73 3010 0002103", lines);
				Assert.Contains("DELETE 73 3000 ", lines);
				// The released blocks' numbers 00000-00019 are cleared too.
				Assert.Equal(new[] { "DELETE 740 00000 ", "DELETE 742 00000 ", "DELETE 743 00019 " }, lines.Intersect(new[] { "DELETE 740 00000 ", "DELETE 742 00000 ", "DELETE 743 00019 ", "DELETE 740 00020 " }));
				Assert.Equal(new[] { "3000|Not allocated||||", "3010|Allocated|3|1|00|02", "3011|Not allocated||||" }, rows());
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

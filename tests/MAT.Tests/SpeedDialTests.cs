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

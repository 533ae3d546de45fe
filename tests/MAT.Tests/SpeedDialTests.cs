using System.Windows.Forms;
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
	}
}

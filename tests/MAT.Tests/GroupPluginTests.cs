using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MAT.Interface;
using Xunit;

namespace MAT.Tests
{
    /// <summary>
    /// Issue 8: the group plugins 001 Call Pickup, 029 Station Hunting and 035 UCD, opened in the
    /// host as the toolbar and the navi open them.
    /// </summary>
    [Collection("Host")]
    public class GroupPluginTests
    {
        private static Host Start()
        {
            return new Host(f => { if (f.Name == "MatLogonGui") Host.LogOn(f, Host.User, Host.Password); });
        }

        /// <summary>Opens the plugin by its DLL name (the toolbar's plugin_RUN) and returns its window.</summary>
        private static Form Open(Host host, string dll)
        {
            CArgs args = new CArgs();
            args.SetInArguments(dll, true);
            host.Main.SendMessage((int)MAT.Events.Base.LoadChildForm, ref args);
            Host.Pump(300);
            return host.Main.MdiChildren.Single(f => f.GetType().Assembly.GetName().Name + ".dll" == dll);
        }

        private static T Get<T>(Form plugin, string field)
        {
            return (T)plugin.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(plugin);
        }

        private static void Click(Form plugin, string button)
        {
            Get<Button>(plugin, button).PerformClick();
            Host.Pump(200);
        }

        private static string Msg(string key, string station = null)
        {
            return NORREVO.Common.StringCheck.GetMessageString(NORREVO.Common.Message.GetMessage(key), station ?? "");
        }

        private static void Enter(DataGridView grid, params string[] stations)
        {
            for (int i = 0; i < stations.Length; i++)
            {
                grid[0, i].Value = stations[i];
            }
        }

        /// <summary>The help viewer processes started with this position in the help file.</summary>
        private static string[] HelpViewers(string position)
        {
            return Directory.GetDirectories("/proc").Where(d =>
            {
                try { string c = File.ReadAllText(d + "/cmdline"); return c.Contains("DisplayHelp.exe") && c.Contains(position); } catch { return false; }
            }).Select(Path.GetFileName).ToArray();
        }

        [Theory]
        [InlineData("CallPickup.dll", "h_stn_callpickup")]
        [InlineData("StationHunting.dll", "h_stn_stationhunting")]
        [InlineData("Ucd.dll", "h_stn_ucd")]
        public void Clear_AsksThenEmptiesTheGrid_CloseWithChangesAsks_F1ShowsHelp(string dll, string helpPosition)
        {
            using (Host host = Start())
            {
                Form plugin = Open(host, dll);
                plugin.GetType().GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(plugin, new object[] { new KeyEventArgs(Keys.F1) });
                string[] viewers = null;
                for (int i = 0; i < 50 && (viewers = HelpViewers(helpPosition)).Length == 0; i++) Host.Pump(100);
                foreach (string pid in viewers) Process.GetProcessById(int.Parse(pid)).Kill();
                Assert.Single(viewers);

                Click(plugin, "btnTopNew");
                DataGridView grid = Get<DataGridView>(plugin, "dgvNew");
                Enter(grid, "2001", "2002");
                Assert.Equal("2 / 60", Get<Label>(plugin, "lblNewCnt").Text);

                host.MessageAnswer = DialogResult.No;
                Click(plugin, "btnNewCLR");
                Assert.Equal("2002", grid[0, 1].Value);
                host.MessageAnswer = DialogResult.Yes;
                Click(plugin, "btnNewCLR");
                Assert.Equal(new[] { Msg("M018"), Msg("M018") }, host.Messages);
                Assert.All(grid.Rows.Cast<DataGridViewRow>(), r => Assert.True(string.IsNullOrEmpty((string)r.Cells[0].Value)));
                Assert.Equal("0 / 60", Get<Label>(plugin, "lblNewCnt").Text);

                // Closing asks only while there are changes; No keeps the window open.
                Enter(grid, "2003");
                host.MessageAnswer = DialogResult.No;
                plugin.Close();
                Host.Pump(200);
                Assert.False(plugin.IsDisposed);
                Assert.Equal(Msg("M014"), host.Messages.Last());
                host.MessageAnswer = DialogResult.Yes;
                plugin.Close();
                Host.Pump(200);
                Assert.DoesNotContain(plugin, host.Main.MdiChildren);
                Assert.Equal(4, host.Messages.Count);
            }
        }
    }
}

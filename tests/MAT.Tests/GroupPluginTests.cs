/*
 * Tests the three group plugins inside the Host, first without a PBX and then against the PBX that
 * StandIn serves on a local port. Open loads a plugin the way the toolbar does and finds its MDI
 * child; Get reads the plugin's controls by reflection, and Click and Run press buttons and pump
 * the message loop. Host.MessageAnswer sets how message boxes are answered, and host.Messages
 * records their texts, which Msg rebuilds for comparison. After each write, Memory reads the
 * stored data back through CALLPAM, so every check compares what the PBX holds, not what the grid
 * shows.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MAT.Application;
using MAT.Cygnus;
using MAT.Interface;
using Xunit;

namespace MAT.Tests
{
    /// <summary>
    /// The group plugins 001 Call Pickup, 029 Station Hunting and 035 UCD, opened in the
    /// host as the toolbar and the navi open them.
    /// </summary>
    [Collection("Host")]
    public class GroupPluginTests
    {
        private static Host Start()
        {
            // Only the logon dialog is answered, so every other dialog stays to the plugin and the
            // test.
            return new Host(f => { if (f.Name == "MatLogonGui") Host.LogOn(f, Host.User, Host.Password); });
        }

        /// <summary>Opens the plugin by its DLL name (the toolbar's plugin_RUN) and returns its window.</summary>
        private static Form Open(Host host, string dll)
        {
            CArgs args = new CArgs();
            // The DLL file name is the key: the returned window is the MDI child whose assembly
            // name plus ".dll" equals it.
            args.SetInArguments(dll, true);
            host.Main.SendMessage((int)MAT.Events.Base.LoadChildForm, ref args);
            // The child form is created through the message loop, so it is pumped before
            // searching; Single throws if the plugin did not open or is open twice.
            Host.Pump(300);
            return host.Main.MdiChildren.Single(f => f.GetType().Assembly.GetName().Name + ".dll" == dll);
        }

        private static T Get<T>(Form plugin, string field)
        {
            // Finds public and non-public instance fields. A wrong field name makes GetField
            // return null and the call throw, and a wrong T throws InvalidCastException.
            return (T)plugin.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(plugin);
        }

        private static void Click(Form plugin, string button)
        {
            Get<Button>(plugin, button).PerformClick();
            // Click handlers and the message boxes they raise run through the message loop, so 200
            // ms is pumped after each press.
            Host.Pump(200);
        }

        private static string Msg(string key, string station = null)
        {
            // Builds the expected text by putting the station into the message for the key;
            // without a station, an empty string is put in.
            return NORREVO.Common.StringCheck.GetMessageString(NORREVO.Common.Message.GetMessage(key), station ?? "");
        }

        private static void Enter(DataGridView grid, params string[] stations)
        {
            // Writes only rows 0 to n-1 of column 0 and leaves later rows as they are, so a caller
            // that must clear more rows clears them first or passes empty strings.
            for (int i = 0; i < stations.Length; i++)
            {
                grid[0, i].Value = stations[i];
            }
        }

        /// <summary>The help viewer processes started with this position in the help file.</summary>
        internal static string[] HelpViewers(string position)
        {
            // Scans /proc: each process directory's cmdline names the program and its arguments.
            // Directories without a readable cmdline, or processes that end during the scan, throw
            // and are skipped. The result is the directory names, which are the process ids.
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
                // Waits up to 50 × 100 ms for the viewer. All viewers found are killed before the
                // count is asserted, so a failing test leaves none running.
                for (int i = 0; i < 50 && (viewers = HelpViewers(helpPosition)).Length == 0; i++) Host.Pump(100);
                foreach (string pid in viewers) Process.GetProcessById(int.Parse(pid)).Kill();
                Assert.Single(viewers);

                Click(plugin, "btnTopNew");
                DataGridView grid = Get<DataGridView>(plugin, "dgvNew");
                Enter(grid, "2001", "2002");
                // The label shows the filled rows over 60: here 2 / 60.
                Assert.Equal("2 / 60", Get<Label>(plugin, "lblNewCnt").Text);

                // First clear is answered No and keeps the rows (2002 still in row 1); the second,
                // answered Yes, empties them. Each clear asks once, hence two M018 texts.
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
                // With 2003 entered there are changes, so closing asks M014; No leaves the form
                // undisposed. Yes closes it, and the four messages are the two M018 and the two
                // M014.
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

        // ---- against the PBX stand-in ----

        private const string Alias = "Group stand-in";

        /// <summary>Starts the program, connects it to the stand-in (the toolbar's Connect) and opens the plugin.</summary>
        private static Host Connect(StandIn pbx, string dll, out Form plugin)
        {
            // The dialog handler answers the connect dialog with Alias and OK, and logs on when
            // the logon dialog shows.
            Host host = new Host(form =>
            {
                if (form is frmConnect)
                {
                    Get<ComboBox>(form, "cmbAccount").SelectedItem = Alias;
                    Get<Button>(form, "btnOK").PerformClick();
                }
                else if (form.Name == "MatLogonGui")
                {
                    Host.LogOn(form, Host.User, Host.Password);
                }
            });
            // The saved account list is loaded, any old Alias entry is dropped so that only one
            // exists with this run's port, and the list is saved before connecting.
            ComDataCollection list = new ComDataCollection();
            ConnAccount.LoadConnAcnt(ref list);
            if (list.GetIndexOfComData(Alias) != -1) list.RemoveItem(Alias);
            list.Add(new ComData { ConnectionAccount = Alias, IPAddress = "127.0.0.1", IPPort = pbx.Port.ToString(), Timeout = 8 });
            Assert.True(ConnAccount.SaveConnAcnt(list));
            CArgs args = new CArgs();
            args.In.Add("connect");
            // Connecting shows frmConnect, which the handler above answers; the wait then lasts
            // until the program reports Alias as its connected account.
            host.Main.SendMessage((int)MAT.Events.PBX.PcConsoleConnect, ref args);
            Assert.True(Wait(() => NORREVO.OPProperties.ConnectAccount == Alias), string.Join("|", host.Messages));
            plugin = Open(host, dll);
            return host;
        }

        private static bool Wait(Func<bool> done)
        {
            // Polls up to 600 times with 100 ms of pumping, and checks once more at the end so
            // that success on the last pass still counts.
            for (int i = 0; i < 600 && !done(); i++) Host.Pump(100);
            return done();
        }

        /// <summary>Presses the button and waits until the plugin's panel is usable again (its PBX chain ended).</summary>
        private static void Run(Form plugin, string button)
        {
            Click(plugin, button);
            // The plugin disables nowPagePanel while its PBX requests run, so an enabled panel
            // marks the end of the chain.
            Assert.True(Wait(() => Get<Panel>(plugin, "nowPagePanel").Enabled));
        }

        /// <summary>The SD the PBX holds for each FD of the command ("" when it holds none).</summary>
        private static string[] Memory(Host host, string command, params string[] fds)
        {
            LISTREQUEST request = new LISTREQUEST();
            // One request entry per FD, all for the same command.
            foreach (string fd in fds) request.AddtoList(1, command, fd);
            LISTREQUEST answer = null;
            CArgs args = new CArgs();
            args.SetInArguments(MAT.Cygnus.PAM.CONNECT, request);
            // The request is posted and answered through the callback, so the result is awaited by
            // pumping.
            host.Main.PostMessage((int)MAT.Events.PBX.CALLPAM, args, a => answer = (LISTREQUEST)a.Out[0]);
            Assert.True(Wait(() => answer != null));
            // Gives the SD of each row whose MSGCode is -1 and an empty string for any other code,
            // in the order of the FDs asked.
            return Enumerable.Range(0, answer.Count).Select(i => answer.MSGCode(i) == -1 ? answer.SD(i) : "").ToArray();
        }

        private static string[] Grid(Form plugin, string grid)
        {
            // Returns the non-empty cells of column 0 in row order, so blank rows between entries
            // are dropped.
            return Get<DataGridView>(plugin, grid).Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value).Where(v => !string.IsNullOrEmpty(v)).ToArray();
        }

        private static void Write(Form plugin, Host host, string[] stations, string expectedMessage)
        {
            // Clears the whole grid first, so entries left from an earlier write in the same test
            // do not remain.
            Get<NORREVO.Controls.GridRestriction.GridRst>(plugin, "dgvNew").ClearAll();
            Enter(Get<DataGridView>(plugin, "dgvNew"), stations);
            int shown = host.Messages.Count;
            Run(plugin, "btnNewWrite");
            // Exactly one message must appear per write; Single fails on none or on more than one.
            Assert.Equal(expectedMessage, host.Messages.Skip(shown).Single());
        }

        [Fact]
        public void CallPickup_New_WritesTheChain_RefusesDuplicateFewWrongKindAndGrouped()
        {
            using (StandIn pbx = new StandIn())
            using (Host host = Connect(pbx, "CallPickup.dll", out Form plugin))
            {
                Click(plugin, "btnTopNew");
                host.MessageAnswer = DialogResult.No;
                // The refused writes give, in turn, E042 naming the repeated 2101, E043 for a
                // single station, E046 naming 2104 and E044 naming 2112. The last write succeeds
                // with M024.
                Write(plugin, host, new[] { "2101", "2102", "2101" }, Msg("E042", "2101"));
                Write(plugin, host, new[] { "2101" }, Msg("E043"));
                Write(plugin, host, new[] { "2101", "2104" }, Msg("E046", "2104"));
                Write(plugin, host, new[] { "2101", "2112" }, Msg("E044", "2112"));
                Write(plugin, host, new[] { "2101", "2102", "2103" }, Msg("M024"));
                // Each member's 160 SD is the next member, and the last points back to the first:
                // 2101 to 2102, 2102 to 2103, 2103 to 2101.
                Assert.Equal(new[] { "2102", "2103", "2101" }, Memory(host, "160", "2101", "2102", "2103"));
            }
        }

        [Fact]
        public void CallPickup_Edit_ReadsByAMember_WritesTheReorderedGroupInPlaceOfTheOld()
        {
            using (StandIn pbx = new StandIn())
            using (Host host = Connect(pbx, "CallPickup.dll", out Form plugin))
            {
                Click(plugin, "btnTopEdit");
                Get<TextBox>(plugin, "txtEditFind").Text = "2112";
                Run(plugin, "btnEditRead");
                // Reading by 2112 lists the group from that member along the links: 2112, 2113,
                // 2111.
                Assert.Equal(new[] { "2112", "2113", "2111" }, Grid(plugin, "dgvEdit"));
                DataGridView grid = Get<DataGridView>(plugin, "dgvEdit");
                // Only the third cell is selected. Up swaps 2111 with 2113, and 2113, now third,
                // is then overwritten by 2101.
                grid.CurrentCell = grid[0, 2];
                grid.ClearSelection();
                grid[0, 2].Selected = true;
                Click(plugin, "btnEditUp");
                grid[0, 2].Value = "2101";
                Assert.Equal(new[] { "2112", "2111", "2101" }, Grid(plugin, "dgvEdit"));
                Run(plugin, "btnEditWrite");
                Assert.Equal(Msg("M026"), host.Messages.Single());
                // The new ring is 2112 to 2111 to 2101 and back to 2112, and 2113, dropped from
                // the group, holds nothing.
                Assert.Equal(new[] { "2111", "2101", "", "2112" }, Memory(host, "160", "2112", "2111", "2113", "2101"));
                // Every member replaced: the old members leave the group, no second group is left.
                Get<NORREVO.Controls.GridRestriction.GridRst>(plugin, "dgvEdit").ClearAll();
                Enter(grid, "2102", "2103");
                Run(plugin, "btnEditWrite");
                Assert.Equal(Msg("M026"), host.Messages.Last());
                // When every member is new, the ring is 2102 and 2103 pointing at each other, and
                // all three old members are emptied.
                Assert.Equal(new[] { "2103", "2102", "", "", "" }, Memory(host, "160", "2102", "2103", "2112", "2111", "2101"));
            }
        }

        [Fact]
        public void CallPickup_Delete_ReadsConfirmsAndDeletesTheGroup()
        {
            using (StandIn pbx = new StandIn())
            using (Host host = Connect(pbx, "CallPickup.dll", out Form plugin))
            {
                Click(plugin, "btnTopDel");
                Get<TextBox>(plugin, "txtDelFind").Text = "2113";
                Run(plugin, "btnDelRead");
                // Reading by 2113 starts the list at 2113 and follows its link to 2111, then to
                // 2112.
                Assert.Equal(new[] { "2113", "2111", "2112" }, Grid(plugin, "dgvDel"));
                host.MessageAnswer = DialogResult.No;
                // Answered No, the delete leaves the group unchanged; 2111 still points at 2112.
                Run(plugin, "btnDelete");
                Assert.Equal("2112", Memory(host, "160", "2111")[0]);
                host.MessageAnswer = DialogResult.Yes;
                Run(plugin, "btnDelete");
                // Each delete press asks once (two M025), and only the confirmed one reports M027.
                Assert.Equal(new[] { Msg("M025"), Msg("M025"), Msg("M027") }, host.Messages);
                Assert.Equal(new[] { "", "", "" }, Memory(host, "160", "2111", "2112", "2113"));
            }
        }

        [Fact]
        public void StationHunting_New_WritesChainAndTypes_RefusesDuplicateFewWrongKindAndGrouped()
        {
            using (StandIn pbx = new StandIn())
            using (Host host = Connect(pbx, "StationHunting.dll", out Form plugin))
            {
                Click(plugin, "btnTopNew");
                host.MessageAnswer = DialogResult.No;
                Write(plugin, host, new[] { "2201", "2202", "2201" }, Msg("E042", "2201"));
                Write(plugin, host, new[] { "2201" }, Msg("E043"));
                Write(plugin, host, new[] { "2201", "2204" }, Msg("E046", "2204"));
                Write(plugin, host, new[] { "2201", "2212" }, Msg("E044", "2212"));
                Write(plugin, host, new[] { "2201", "2202", "2203" }, Msg("M024"));
                // Command 180 holds the same ring in entry order as 160 does for Call Pickup.
                Assert.Equal(new[] { "2202", "2203", "2201" }, Memory(host, "180", "2201", "2202", "2203"));
                // In command 181, the first entered station holds 1 and the others hold 0.
                Assert.Equal(new[] { "1", "0", "0" }, Memory(host, "181", "2201", "2202", "2203"));
            }
        }

        [Fact]
        public void StationHunting_Edit_ReadsThePilotGroupFromAMember_WritesTheReorderedGroup()
        {
            using (StandIn pbx = new StandIn())
            using (Host host = Connect(pbx, "StationHunting.dll", out Form plugin))
            {
                Click(plugin, "btnTopEdit");
                Get<TextBox>(plugin, "txtEditFind").Text = "2212";
                Run(plugin, "btnEditRead");
                // Reading by 2212 lists the group from 2211, which is also shown as the pilot, not
                // from the searched member.
                Assert.Equal(new[] { "2211", "2212", "2213" }, Grid(plugin, "dgvEdit"));
                Assert.Equal("2211", Get<TextBox>(plugin, "txtEditPilot").Text);
                DataGridView grid = Get<DataGridView>(plugin, "dgvEdit");
                grid.CurrentCell = grid[0, 1];
                grid.ClearSelection();
                grid[0, 1].Selected = true;
                // Down moves 2212 below 2213, giving 2211, 2213, 2212 as the new ring order, while
                // 181 keeps 1 only on 2211.
                Click(plugin, "btnEditDown");
                Run(plugin, "btnEditWrite");
                Assert.Equal(Msg("M026"), host.Messages.Single());
                Assert.Equal(new[] { "2213", "2212", "2211" }, Memory(host, "180", "2211", "2213", "2212"));
                Assert.Equal(new[] { "1", "0", "0" }, Memory(host, "181", "2211", "2213", "2212"));
            }
        }

        [Fact]
        public void StationHunting_Edit_EveryMemberOfACircularGroupReplaced_TheOldGroupIsCleared()
        {
            // 2211-2213 as a circular group (181 1 for every member), which has no pilot to keep.
            string seed = Path.Combine(Path.GetTempPath(), "pbx-circular.dat");
            // The seed file adds 181 1 for 2212 and 2213 to the StandIn seed lines, and is passed
            // to the StandIn constructor.
            File.WriteAllText(seed, File.ReadAllText(StandIn.Seed) + "\n181 2212 1\n181 2213 1\n");
            using (StandIn pbx = new StandIn(0, seed))
            using (Host host = Connect(pbx, "StationHunting.dll", out Form plugin))
            {
                Click(plugin, "btnTopEdit");
                Get<TextBox>(plugin, "txtEditFind").Text = "2211";
                Run(plugin, "btnEditRead");
                // The third cell is written empty, so the grid holds two new stations and none of
                // the three read.
                Enter(Get<DataGridView>(plugin, "dgvEdit"), "2201", "2202", "");
                Assert.Equal(new[] { "2201", "2202" }, Grid(plugin, "dgvEdit"));
                Run(plugin, "btnEditWrite");
                Assert.Equal(Msg("M026"), host.Messages.Single());
                // The new pair links to each other, and both keep 181 as 1, as in the group read.
                // Every old member loses its 180 link and has 181 set to 0.
                Assert.Equal(new[] { "2202", "2201", "", "", "" }, Memory(host, "180", "2201", "2202", "2211", "2212", "2213"));
                Assert.Equal(new[] { "1", "1", "0", "0", "0" }, Memory(host, "181", "2201", "2202", "2211", "2212", "2213"));
            }
        }

        [Fact]
        public void StationHunting_Delete_ClearsLinksAndTypes()
        {
            using (StandIn pbx = new StandIn())
            using (Host host = Connect(pbx, "StationHunting.dll", out Form plugin))
            {
                Click(plugin, "btnTopDel");
                Get<TextBox>(plugin, "txtDelFind").Text = "2213";
                Run(plugin, "btnDelRead");
                Assert.Equal(new[] { "2211", "2212", "2213" }, Grid(plugin, "dgvDel"));
                host.MessageAnswer = DialogResult.Yes;
                Run(plugin, "btnDelete");
                Assert.Equal(new[] { Msg("M025"), Msg("M027") }, host.Messages);
                Assert.Equal(new[] { "", "", "" }, Memory(host, "180", "2211", "2212", "2213"));
                // After a delete, 181 reads back 0 rather than empty, while the 180 links read
                // back empty.
                Assert.Equal(new[] { "0", "0", "0" }, Memory(host, "181", "2211", "2212", "2213"));
            }
        }

        [Fact]
        public void Ucd_New_WritesRingLeaderAndNumber_RefusesDuplicateNoneWrongKindAndGrouped()
        {
            using (StandIn pbx = new StandIn())
            using (Host host = Connect(pbx, "Ucd.dll", out Form plugin))
            {
                Click(plugin, "btnTopNew");
                host.MessageAnswer = DialogResult.No;
                Write(plugin, host, new[] { "2301", "2302", "2301" }, Msg("E042", "2301"));
                // An empty list is refused with E056. Unlike the other two plugins, a single
                // station is not tried here.
                Write(plugin, host, new string[0], Msg("E056"));
                Write(plugin, host, new[] { "2301", "2304" }, Msg("E046", "2304"));
                Write(plugin, host, new[] { "2301", "2312" }, Msg("E044", "2312"));
                // The group number chosen here is the one written to 172 for every member.
                Get<ComboBox>(plugin, "cboNewGroup").SelectedItem = "07";
                // 2101 is in no UCD group (171 0) either.
                Write(plugin, host, new[] { "2301", "2302", "2101" }, Msg("M024"));
                Assert.Equal(new[] { "2302", "2101", "2301" }, Memory(host, "170", "2301", "2302", "2101"));
                // In 171, the first entered station holds 1 and the others 0, while 170 holds the
                // ring in entry order.
                Assert.Equal(new[] { "1", "0", "0" }, Memory(host, "171", "2301", "2302", "2101"));
                Assert.Equal(new[] { "07", "07", "07" }, Memory(host, "172", "2301", "2302", "2101"));
            }
        }

        [Fact]
        public void Ucd_Edit_ReadsLeaderFirst_AddedAndReorderedMembersReplaceTheOldRing()
        {
            using (StandIn pbx = new StandIn())
            using (Host host = Connect(pbx, "Ucd.dll", out Form plugin))
            {
                Click(plugin, "btnTopEdit");
                Get<TextBox>(plugin, "txtEditFind").Text = "2312";
                Run(plugin, "btnEditRead");
                // Reading by 2312 lists the member that holds 1 in 171, 2311, first, and shows the
                // group number 05.
                Assert.Equal(new[] { "2311", "2312" }, Grid(plugin, "dgvEdit"));
                Assert.Equal("05", Get<TextBox>(plugin, "txtEditGroup").Text);
                DataGridView grid = Get<DataGridView>(plugin, "dgvEdit");
                // A third row is added as 2303, and Down on the second row then moves 2312 below
                // it: 2311, 2303, 2312.
                grid[0, 2].Value = "2303";
                grid.CurrentCell = grid[0, 1];
                grid.ClearSelection();
                grid[0, 1].Selected = true;
                Click(plugin, "btnEditDown");
                Run(plugin, "btnEditWrite");
                Assert.Equal(Msg("M026"), host.Messages.Single());
                Assert.Equal(new[] { "2303", "2312", "2311" }, Memory(host, "170", "2311", "2303", "2312"));
                Assert.Equal(new[] { "1", "0", "0" }, Memory(host, "171", "2311", "2303", "2312"));
                // Every member of the ring, old and added, holds the group's 05 in 172.
                Assert.Equal(new[] { "05", "05", "05" }, Memory(host, "172", "2311", "2303", "2312"));
            }
        }

        [Fact]
        public void Ucd_Delete_ClearsRingLeaderAndNumber()
        {
            using (StandIn pbx = new StandIn())
            using (Host host = Connect(pbx, "Ucd.dll", out Form plugin))
            {
                Click(plugin, "btnTopDel");
                Get<TextBox>(plugin, "txtDelFind").Text = "2311";
                Run(plugin, "btnDelRead");
                Assert.Equal(new[] { "2311", "2312" }, Grid(plugin, "dgvDel"));
                host.MessageAnswer = DialogResult.Yes;
                Run(plugin, "btnDelete");
                Assert.Equal(new[] { Msg("M025"), Msg("M027") }, host.Messages);
                Assert.Equal(new[] { "", "" }, Memory(host, "170", "2311", "2312"));
                // Both the 170 links and the 172 group numbers of the two members read back empty
                // after the delete.
                Assert.Equal(new[] { "", "" }, Memory(host, "172", "2311", "2312"));
            }
        }
    }
}

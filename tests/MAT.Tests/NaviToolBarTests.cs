/*
 * These tests drive the host's main window as a user would, then check which plugin windows,
 * dialogs, message boxes, files and processes result. Each test starts its own Host. Find looks
 * controls up by name, and Raise calls a control's protected On... method and then pumps the
 * message loop, so the host's handlers finish before the assertions run. Some tests write or
 * delete the toolbar layout file before a Host starts, so the bar the host builds follows that
 * file. Being in the "Host" collection, these tests run one after another, never in parallel with
 * each other.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace MAT.Tests
{
	/// <summary>The navi (011) and the toolbar (012) as the host loads them.</summary>
	[Collection("Host")]
	public class NaviToolBarTests
	{
		/// <summary>
		/// Read when a Host starts: one item name per line, in bar order. An empty line matches a
		/// bar item whose name is empty, as the tests compare them.
		/// </summary>
		private static readonly string LayoutFile = Path.Combine(Host.AppDir, "userdb", "toolbaritems.dat");

		/// <summary>
		/// The cast throws if the control with that name is of another type, so a wrong name fails
		/// the test at this lookup.
		/// </summary>
		private static T Find<T>(Host host, string name) where T : Control
		{
			return (T)Host.Control(host.Main, name);
		}

		private static TreeNode Node(TreeView tree, string text)
		{
			// Searches the whole tree in pre-order and takes the first node with that text. First
			// throws when no node matches, so a missing node fails the test here rather than
			// later.
			return All(tree.Nodes).First(n => n.Text == text);
		}

		private static TreeNode[] All(TreeNodeCollection nodes)
		{
			// Each node is followed by all of its descendants. For example, a root with children A
			// and B gives root, A, A's subtree, B.
			return nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(All(n.Nodes))).ToArray();
		}

		/// <summary>Raises a control's event as the user's input does (OnKeyPress, OnClick, ...).</summary>
		private static void Raise(Control control, string method, EventArgs e)
		{
			// The overload is picked by the exact runtime type of e, so EventArgs.Empty selects
			// OnClick(EventArgs). Any exception from a handler comes back wrapped in a
			// TargetInvocationException.
			control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null)
				.Invoke(control, new object[] { e });
			// The 300 ms pump lets messages posted or invoked by the handler run before the caller
			// asserts.
			Host.Pump(300);
		}

		/// <summary>Selects a tree node and presses Enter on it.</summary>
		private static void Enter(TreeView tree, string text)
		{
			// The selection is set before the key press so that Enter ('\r') acts on this node.
			tree.SelectedNode = Node(tree, text);
			Raise(tree, "OnKeyPress", new KeyPressEventArgs('\r'));
		}

		/// <summary>Clicks a toolbar button (the bar's ItemClicked, which a mouse click raises).</summary>
		private static void Click(Host host, string button)
		{
			ToolStrip bar = Find<ToolStrip>(host, "tsBer");
			// Raising ItemClicked on the bar, not Click on the item, runs the bar's own dispatch
			// on the clicked item. Items[button] looks the item up by its Name.
			Raise(bar, "OnItemClicked", new ToolStripItemClickedEventArgs(bar.Items[button]));
		}

		private static string[] Layout(Host host)
		{
			// Item names in display order, including the empty names at the positions that match
			// empty lines of the layout file.
			return Find<ToolStrip>(host, "tsBer").Items.Cast<ToolStripItem>().Select(i => i.Name).ToArray();
		}

		/// <summary>Brings the navi's tab page forward, as clicking its tab does.</summary>
		private static void Show(Host host, string page)
		{
			TabControl tabs = Find<TabControl>(host, "tabNavi");
			tabs.SelectedTab = tabs.TabPages[page];
			Host.Pump(200);
		}

		private static string[] Search(Host host, string word, bool allFields)
		{
			Show(host, "tpSysData");
			// Unchecked searches titles only; checked also searches values, as
			// Search_TitlesOnlyUnlessAllFields shows.
			Find<CheckBox>(host, "ckbSysDatSearchFilter").Checked = allFields;
			Find<TextBox>(host, "txtSysDatFind").Text = word;
			// A search before this one unlocks the button after its count is shown.
			Assert.True(PbxLine.Wait(() => Find<Button>(host, "btnSysDatFind").Enabled, 10000));
			Find<Button>(host, "btnSysDatFind").PerformClick();
			Label status = Find<Label>(host, "lblSysDatSearch");
			// Waits at most 50 × 100 ms, about 5 s, for the count text. It returns whatever the
			// list then holds, even if the count never appears.
			for (int i = 0; i < 50 && !status.Text.EndsWith("item(s)"); i++) Host.Pump(100);
			// Returns each result row's trimmed text, so group rows and matched rows both appear
			// in order.
			return Find<ListView>(host, "lvSysDatSearchResult").Items.Cast<ListViewItem>().Select(i => i.Text.Trim()).ToArray();
		}

		private static string CommandLine(System.Diagnostics.Process process)
		{
			// On Linux, /proc/<pid>/cmdline holds the arguments separated by NUL bytes. A process
			// that has exited or cannot be read gives "", so the scans below never throw.
			try { return File.ReadAllText("/proc/" + process.Id + "/cmdline"); } catch { return ""; }
		}

		private static Form OpenPlugin(Host host, string typeName)
		{
			// Null when no window of that type is open. Single throws on two, so every test using
			// it also asserts that at most one instance exists.
			return host.Main.MdiChildren.SingleOrDefault(f => f.GetType().Name == typeName);
		}

		[Fact]
		public void StandardAndCommandLeaves_OpenTheirPluginAsOneTab()
		{
			using (Host host = new Host())
			{
				TreeView std = Find<TreeView>(host, "tvwStdCmd");
				TreeView cmd = Find<TreeView>(host, "tvwCmd");
				Assert.Equal(4, Find<TabControl>(host, "tabNavi").TabPages.Count);
				Assert.Equal(new[] { "Installation", "Services", "Maintenance", "Upgrade", "Tools" }, std.Nodes.Cast<TreeNode>().Select(n => n.Text));
				Assert.Contains("Station Hunting", cmd.Nodes.Cast<TreeNode>().Select(n => n.Text));

				// UCD is opened from the standard tree and again from the command tree. The second
				// Enter must bring back the first window, leaving only UCD and Station Hunting as
				// children, with UCD active and one tab each.
				Enter(std, "UCD");
				Form ucd = OpenPlugin(host, "UCDPlugin");
				Assert.NotNull(ucd);
				Enter(cmd, "Station Hunting");
				Enter(cmd, "UCD");
				Assert.Equal(2, host.Main.MdiChildren.Length);
				Assert.Same(ucd, host.Main.ActiveMdiChild);
				Assert.Equal(2, Find<TabControl>(host, "MdiManageTab").TabPages.Count);
				Assert.Empty(host.Messages);
			}
		}

		[Fact]
		public void SystemDataAndWizardNodes_OpenTheirPlugins()
		{
			using (Host host = new Host())
			{
				Enter(Find<TreeView>(host, "tvwSysDatCmd"), "Station class");
				Assert.NotNull(OpenPlugin(host, "SystemDataPlugin"));
				TreeView wizard = Find<TreeView>(host, "tvwWizard");
				Enter(wizard, "Route kind and digits");
				Form page = OpenPlugin(host, "WizardPlugin");
				Assert.NotNull(page);
				// The wizard's Next steps the navi's selection to the next page.
				((Button)Host.Control(page, "btnRight")).PerformClick();
				Host.Pump(300);
				Assert.Equal("Route name", wizard.SelectedNode.Text);
				// With the pages' group node picked in the navi, Back still steps from the page shown.
				wizard.SelectedNode = Node(wizard, "Trunk route setup");
				((Button)Host.Control(page, "btnLeft")).PerformClick();
				Host.Pump(300);
				Assert.Equal("Route kind and digits", wizard.SelectedNode.Text);
				Assert.Empty(host.Messages);
			}
		}

		[Fact]
		public void Search_ListsTheScreensHoldingTheWord_AResultOpensItsScreen()
		{
			using (Host host = new Host())
			{
				// The title search returns two rows while the label counts one item, so the count
				// excludes the first row.
				Assert.Equal(new[] { "CM05", "Station class" }, Search(host, "CLASS", false));
				Assert.Equal("1 item(s)", Find<Label>(host, "lblSysDatSearch").Text);

				ListView results = Find<ListView>(host, "lvSysDatSearchResult");
				// The click handler opens the focused row's screen, so row 1, "Station class", is
				// focused.
				results.Items[1].Focused = true;
				Raise(results, "OnClick", EventArgs.Empty);
				Assert.NotNull(OpenPlugin(host, "SystemDataPlugin"));

				// An empty word finds nothing, shows "0 item(s)" and leaves the button enabled.
				Assert.Empty(Search(host, "", false));
				Assert.Equal("0 item(s)", Find<Label>(host, "lblSysDatSearch").Text);
				Assert.True(Find<Button>(host, "btnSysDatFind").Enabled);
			}
		}

		[Fact]
		public void Search_TitlesOnlyUnlessAllFields_ThenRangeValuesToo()
		{
			using (Host host = new Host())
			{
				// "13" occurs in no title but in a value, so it is found only with all fields.
				// "000-" matches part of a range text.
				Assert.Empty(Search(host, "13", false));
				Assert.Equal(new[] { "CM05", "13" }, Search(host, "13", true));
				Assert.Equal(new[] { "CM05", "Port (000-511)" }, Search(host, "000-", true));
			}
		}

		[Fact]
		public void ExpandAndCollapseAll()
		{
			using (Host host = new Host())
			{
				// Each set names a tab page, its tree, and its expand and collapse buttons, in
				// that order.
				foreach (string[] names in new[] { new[] { "tpSysData", "tvwSysDatCmd", "btnSysExpand", "btnSysCollpase" }, new[] { "tpWizard", "tvwWizard", "btnWizardExpand", "btnWizardCollapse" } })
				{
					Show(host, names[0]);
					TreeView tree = Find<TreeView>(host, names[1]);
					Find<Button>(host, names[2]).PerformClick();
					// Only nodes with children can be expanded, so leaves are left out. The same
					// set of nodes is checked after collapsing.
					TreeNode[] branches = All(tree.Nodes).Where(n => n.Nodes.Count > 0).ToArray();
					Assert.All(branches, n => Assert.True(n.IsExpanded));
					Find<Button>(host, names[3]).PerformClick();
					Assert.All(branches, n => Assert.False(n.IsExpanded));
				}
			}
		}

		[Fact]
		public void ToolbarButtons_OpenPluginsAndTheConnectionDialogs()
		{
			// Written before the Host starts so that the bar is built from these eight entries,
			// with the empty one at index 2.
			File.WriteAllLines(LayoutFile, new[] { "tsbucd", "tsbmaintenancereport", "", "tsbconnect", "tsbconnectionaccounts", "tsbconnectionsettings", "tsbhelp", "tsbcharacter" });
			string dialogs = "";
			using (Host host = new Host(f =>
			{
				// The logon is answered. Every other modal form is recorded by type name and
				// closed, so no dialog blocks the test.
				if (f.Name == "MatLogonGui") Host.LogOn(f, Host.User, Host.Password);
				else if (f.Modal) { dialogs += f.GetType().Name + " "; f.Close(); }
			}))
			{
				Assert.Equal(new[] { "tsbucd", "tsbmaintenancereport", "", "tsbconnect", "tsbconnectionaccounts", "tsbconnectionsettings", "tsbhelp", "tsbcharacter" }, Layout(host));
				Click(host, "tsbucd");
				Form ucd = OpenPlugin(host, "UCDPlugin");
				Assert.NotNull(ucd);
				Assert.Same(ucd, host.Main.ActiveMdiChild);
				Click(host, "tsbmaintenancereport");
				// This button must yield exactly one message box, whose text names
				// MaintenanceReport.dll.
				Assert.Contains("MaintenanceReport.dll", Assert.Single(host.Messages));
				Click(host, "tsbconnect");
				Click(host, "tsbconnectionaccounts");
				Click(host, "tsbconnectionsettings");
				// The three connection buttons each open a modal dialog, recorded in click order
				// with a trailing space each.
				Assert.Equal("frmConnect frmConfig frmConnectSettings ", dialogs);

				Click(host, "tsbhelp");
				System.Diagnostics.Process viewer = null;
				// Polls about 3 s (30 × 100 ms) for a process whose command line holds the path as
				// the host writes it.
				for (int i = 0; i < 30 && viewer == null; i++, Host.Pump(100))
				{
					viewer = System.Diagnostics.Process.GetProcesses().FirstOrDefault(p => CommandLine(p).Contains(Host.AppDir + "\\DisplayHelp.exe"));
				}
				Assert.NotNull(viewer);
				// The NUL bytes show that the file and the topic were passed as two separate
				// arguments.
				Assert.Contains("USERGUID.PDF\0h_cmn_cover\0", CommandLine(viewer));
				viewer.Kill();

				// The on-screen keyboard button: the menu module starts osk.exe (its stand-in here).
				Click(host, "tsbcharacter");
				// The same 3 s poll, this time for the keyboard process. It is killed so it does
				// not outlive the test.
				System.Diagnostics.Process keyboard = null;
				for (int i = 0; i < 30 && keyboard == null; i++, Host.Pump(100))
				{
					keyboard = System.Diagnostics.Process.GetProcesses().FirstOrDefault(p => CommandLine(p).Contains("osk.exe"));
				}
				Assert.NotNull(keyboard);
				keyboard.Kill();
			}
			File.Delete(LayoutFile);
		}

		[Fact]
		public void Customise_MovesButtons_LayoutIsSavedAndComesBack()
		{
			File.Delete(LayoutFile);
			Action<Form> customise = f =>
			{
				ListBox[] lists = f.Controls.OfType<ListBox>().ToArray();
				Button[] buttons = f.Controls.OfType<Button>().ToArray();
				lists[0].SelectedItem = lists[0].Items.Cast<ToolStripItem>().First(i => i.Name == "tsbucd");
				lists[1].SelectedIndex = 0;
				// Add puts tsbucd in at index 0, ahead of tsbconnect, and Move Down moves it to
				// index 1. Index 3 then holds the separator that Remove takes out, which gives the
				// moved list.
				buttons.First(b => b.Text == "Add ->").PerformClick();
				buttons.First(b => b.Text == "Move Down").PerformClick();
				lists[1].SelectedIndex = 3;
				buttons.First(b => b.Text == "<- Remove").PerformClick();
				buttons.First(b => b.Text == "OK").PerformClick();
			};
			string[] defaults = { "tsbconnect", "tsbdisconnect", "", "tsbconnectionaccounts", "", "tsbsimplesetup", "tsbcommand", "tsbscript", "", "tsbbackup", "tsbcopy", "", "tsbmaintenancereport", "", "tsbhelp" };
			string[] moved = { "tsbconnect", "tsbucd", "tsbdisconnect", "tsbconnectionaccounts", "", "tsbsimplesetup", "tsbcommand", "tsbscript", "", "tsbbackup", "tsbcopy", "", "tsbmaintenancereport", "", "tsbhelp" };
			using (Host host = new Host(f =>
			{
				if (f is MAT.Application.ToolCustum) customise(f); else if (f.Name == "MatLogonGui") Host.LogOn(f, Host.User, Host.Password);
			}))
			{
				Assert.Equal(defaults, File.ReadAllLines(LayoutFile));
				// A double-click on the bar opens the customise dialog, which the callback above
				// answers.
				Raise(Find<ToolStrip>(host, "tsBer"), "OnDoubleClick", EventArgs.Empty);
				Assert.Equal(moved, Layout(host));
				Assert.Equal(moved, File.ReadAllLines(LayoutFile));
			}
			// A fresh Host must read the saved layout back.
			using (Host host = new Host())
			{
				Assert.Equal(moved, Layout(host));
			}
			File.Delete(LayoutFile);
		}

		[Fact]
		public void BackupAndCopy_WithoutConnection_E031()
		{
			// The default layout holds the backup and copy buttons. With no connection, each click
			// shows E031.
			File.Delete(LayoutFile);
			using (Host host = new Host())
			{
				Click(host, "tsbbackup");
				Click(host, "tsbcopy");
				string e031 = NORREVO.Common.Message.GetMessage("E031");
				Assert.Equal(new[] { e031, e031 }, host.Messages);
			}
		}

		[Fact]
		public void Connected_CopyReachesThePbxAndItsResultShows_TraceLeafTurnsTheTraceOn()
		{
			File.Delete(LayoutFile);
			string dir = Path.Combine(Path.GetTempPath(), "mat-navi-trace");
			Directory.CreateDirectory(dir);
			// The capture file name is built from the account. The configuration below points the
			// trace's log folder at dir before the line connects.
			string capture = Path.Combine(dir, "Trc_" + PbxLine.Account + "001.log");
			File.Delete(capture);
			string conf = Path.Combine(Host.AppDir, "Trace.conf");
			File.WriteAllText(conf, "<TraceConf><MenuLog>0</MenuLog><LogPath>" + dir + "</LogPath><Cnt>1</Cnt></TraceConf>");
			try
			{
				using (PbxLine line = new PbxLine())
				{
					Host host = line.Host;
					// Copy only (no backup first): the PBX copies to the standby unit 00 (EC8).
					host.MessageAnswer = DialogResult.No;
					Click(host, "tsbcopy");
					// Copy shows two messages, M003 then M004, both from the toolbar assembly's
					// resources. The PBX log must record the write.
					Assert.True(PbxLine.Wait(() => host.Messages.Count == 2, 30000));
					Type toolbar = typeof(MAT.Application.ToolCustum);
					Assert.Equal(new[] { PbxLine.Text(toolbar, "M003"), PbxLine.Text(toolbar, "M004") }, host.Messages);
					Assert.Contains("WRITE EC8 00 0", line.Log);

					Enter(Find<TreeView>(host, "tvwStdCmd"), "Trace");
					Host.Pump(2000);
					// The second row's three values must appear, separated by spaces, in the
					// capture file once the Trace leaf has turned tracing on.
					MAT.Cygnus.LISTREQUEST rows = new MAT.Cygnus.LISTREQUEST();
					rows.AddtoList(2, "F62", "03", "1");
					rows.AddtoList(2, "4000", "B", "7");
					MAT.Interface.CArgs args = new MAT.Interface.CArgs();
					args.SetInArguments(MAT.Cygnus.PAM.CONNECT, rows);
					host.Main.PostMessage((int)MAT.Events.PBX.CALLPAM, args, null);
					Assert.True(PbxLine.Wait(() => File.Exists(capture) && File.ReadAllText(capture).Contains("4000 B 7"), 30000));
				}
			}
			finally
			{
				// Removed even when an assertion fails, so later hosts start without the trace
				// configuration.
				File.Delete(conf);
			}
		}

		[Fact]
		public void ChangePassword_ChecksTheEntries_TheNewOneIsNeededAtTheNextLogon()
		{
			string accounts = Path.Combine(Host.AppDir, "userdb", "MatAccount.xml");
			// The accounts file is saved as bytes and restored in finally, because the test
			// changes the password stored in it.
			byte[] shipped = File.ReadAllBytes(accounts);
			File.WriteAllLines(LayoutFile, new[] { "tsbmatpassword" });
			// Three answers to the password dialog: two entries that differ, two empty ones, then
			// a matching pair.
			string[][] entries = { new[] { "newpass12", "newpass34" }, new[] { "", "" }, new[] { "newpass12", "newpass12" } };
			int round = 0;
			try
			{
				using (Host host = new Host(f =>
				{
					if (f.Name == "MatLogonGui") Host.LogOn(f, Host.User, Host.Password);
					if (!(f is MAT.Application.MatAccountGui)) return;
					// round is incremented only on the second field, so both fields of one answer
					// come from the same pair.
					Host.Control(f, "tbExNewPasswd").Text = entries[round][0];
					Host.Control(f, "tbExChkNewPasswd").Text = entries[round++][1];
					((Button)Host.Control(f, "btOk")).PerformClick();
				}))
				{
					Click(host, "tsbmatpassword");
					// Waits about 3 s for the three dialogs to be answered.
					for (int i = 0; i < 30 && round < 3; i++) Host.Pump(100);
					System.Resources.ResourceManager texts = new System.Resources.ResourceManager("MAT.Application.Properties.Resources", typeof(MAT.Application.MatAccountGui).Assembly);
					// The first two answers each show an error (E001, then E003). The matching
					// pair shows none.
					Assert.Equal(new[] { texts.GetString("E001"), texts.GetString("E003") }, host.Messages);
				}
				// Logging on with the new password must get as far as a main window.
				using (Host host = new Host(f => { if (f.Name == "MatLogonGui") Host.LogOn(f, Host.User, "newpass12"); }))
				{
					Assert.NotNull(host.Main);
				}
			}
			finally
			{
				File.WriteAllBytes(accounts, shipped);
				File.Delete(LayoutFile);
			}
		}

		[Fact]
		public void ClosingATab_ClosesThePlugin_ANewOneOpensNextTime()
		{
			using (Host host = new Host())
			{
				Enter(Find<TreeView>(host, "tvwStdCmd"), "UCD");
				Form first = OpenPlugin(host, "UCDPlugin");
				TabControl tabs = Find<TabControl>(host, "MdiManageTab");
				// The tab context menu's first item closes the plugin; its form must be disposed
				// and its tab removed.
				tabs.ContextMenuStrip.Items[0].PerformClick();
				Host.Pump(300);
				Assert.True(first.IsDisposed);
				Assert.Empty(tabs.TabPages);
				Enter(Find<TreeView>(host, "tvwStdCmd"), "UCD");
				Form second = OpenPlugin(host, "UCDPlugin");
				Assert.NotNull(second);
				Assert.NotSame(first, second);
				// Its own close button (Form.Close under Mono) takes the tab too.
				second.Close();
				Host.Pump(300);
				Assert.Empty(tabs.TabPages);
				Enter(Find<TreeView>(host, "tvwStdCmd"), "UCD");
				// After a close, Enter opens a new instance rather than the old one, with a single
				// tab.
				Assert.NotSame(second, OpenPlugin(host, "UCDPlugin"));
				Assert.Single(tabs.TabPages);

				// A plugin that keeps its window (edits kept: No) keeps its tab.
				MAT.Application.StationCopyPlugin copy = PbxLine.Open<MAT.Application.StationCopyPlugin>(host, "StationCopy.dll");
				PbxLine.Click(copy, "btnStnMove");
				PbxLine.Field<DataGridView>(copy, "dgvMove")[0, 0].Value = "2000";
				// The close asks about the edit made in the grid. Answering No keeps the window
				// open, so both tabs stay and one message is shown.
				host.MessageAnswer = DialogResult.No;
				tabs.ContextMenuStrip.Items[0].PerformClick();
				Host.Pump(300);
				Assert.False(copy.IsDisposed);
				Assert.Equal(2, tabs.TabPages.Count);
				Assert.Single(host.Messages);
			}
		}
	}
}

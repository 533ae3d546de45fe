using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MAT.Application;
using MAT.Cygnus;
using Xunit;

namespace MAT.Tests
{
	/// <summary>
	/// The PBX stand-in (StandIn) with the connection account that points the program at it (what
	/// a user sets in the connection settings), the program started connected to it, and the
	/// answers a user gives to the program's dialogs.
	/// </summary>
	sealed class SystemDataStandIn : IDisposable
	{
		/// <summary>
		/// Used twice: saved as the connection account and passed on the command line as "/C" +
		/// Account. It also names the per-account folders under pbxfiles and reports that the tests
		/// read.
		/// </summary>
		public const string Account = "SD1";
		/// <summary>
		/// Static because Dialogs is static; a test sets it before its action opens a Save As
		/// dialog, and it keeps its value for later tests.
		/// </summary>
		public static string SaveAs;
		private readonly StandIn pbx;

		public SystemDataStandIn(string seed = null)
		{
			pbx = new StandIn(0, seed);
			NORREVO.OPProperties.AppFullPath = Host.AppDir;
			ComDataCollection list = new ComDataCollection();
			list.Add(new ComData { ConnectionAccount = Account, IPAddress = "127.0.0.1", IPPort = pbx.Port.ToString(), PBXPassword = "1234" });
			ConnAccount.SaveConnAcnt(list);
		}

		/// <summary>The lines the stand-in has written (READ/WRITE/DELETE cmd fd sd).</summary>
		public string[] Lines()
		{
			return pbx.Lines();
		}

		/// <summary>Starts the program with the account on its command line, so it connects at once.</summary>
		public Host Connected()
		{
			Host host = new Host(Dialogs, null, "/C" + Account);
			// Polls up to 200 times at 100 ms, about 20 seconds, until the program reports this
			// account as connected.
			for (int i = 0; i < 200 && NORREVO.OPProperties.ConnectAccount != Account; i++) Host.Pump(100);
			// On failure, every message the host collected is joined with " | " into the assertion
			// text.
			Assert.True(Account == NORREVO.OPProperties.ConnectAccount, string.Join(" | ", host.Messages));
			return host;
		}

		/// <summary>
		/// Answers the program's dialogs as a user does: the logon with the shipped account, the
		/// connect dialog with this account and its PBX password, a save dialog with SaveAs. Plugin
		/// windows (tabs, embedded pages, owned sub-windows) are left alone.
		/// </summary>
		public static void Dialogs(Form form)
		{
			// MDI children, embedded forms and owned forms are not dialogs to answer.
			if (form.MdiParent != null || !form.TopLevel || form.Owner != null)
				return;
			if (form.Name == "MatLogonGui")
				Host.LogOn(form, Host.User, Host.Password);
			else if (form.Text == "Save As")
			{
				// The file name box is the combo box whose text ends in ".csv"; it is overwritten
				// with SaveAs before Save is pressed.
				form.Controls.OfType<ComboBox>().First(c => c.Text.EndsWith(".csv")).Text = SaveAs;
				form.Controls.OfType<Button>().First(b => b.Text == "Save").PerformClick();
			}
			else if (form is frmConnect)
			{
				// The connect dialog's controls are private fields, so Field reads them by name.
				Field<ComboBox>(form, "cmbAccount").SelectedItem = Account;
				Field<TextBox>(form, "txtPassword").Text = "1234";
				Field<Button>(form, "btnOK").PerformClick();
			}
		}

		static T Field<T>(object o, string name)
		{
			// An unknown name makes GetField return null, and the GetValue call then throws
			// NullReferenceException.
			return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
		}

		public void Dispose()
		{
			pbx.Dispose();
		}
	}

	/// <summary>System Data (032), Wizard (036), CCIS wizard (037), common sub-window (004).</summary>
	[Collection("Host")]
	public class SystemDataTests
	{
		static T Get<T>(object o, string name)
		{
			// Unlike Field, also finds public fields, such as controls a plugin exposes.
			return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
		}

		static void Invoke(object o, string method, params object[] args)
		{
			// The overload is picked by the exact runtime types of args, so each argument must be
			// of the type the method declares; a null argument throws in GetType.
			o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, args.Select(a => a.GetType()).ToArray(), null).Invoke(o, args);
		}

		/// <summary>Selects the navi tree node of this caption and presses Enter on it, as the user does.</summary>
		static void Enter(Host host, string tree, string caption)
		{
			TreeView tv = (TreeView)Host.Control(host.Main, tree);
			// All flattens the tree, so nested nodes are found; First throws when no node has this
			// caption.
			tv.SelectedNode = All(tv.Nodes).First(n => n.Text == caption);
			// OnKeyPress with '\r' is what the tree receives when the user presses Enter on the
			// selected node.
			Invoke(tv, "OnKeyPress", new KeyPressEventArgs('\r'));
			// The opened screen needs time to build and read, hence the 1.5 second pump.
			Host.Pump(1500);
		}

		static IEnumerable<TreeNode> All(TreeNodeCollection nodes)
		{
			// Pre-order walk: each node comes before its children, at any depth.
			foreach (TreeNode n in nodes)
			{
				yield return n;
				foreach (TreeNode c in All(n.Nodes)) yield return c;
			}
		}

		static T Plugin<T>(Host host) where T : Form
		{
			// Single throws when no child or more than one of this type is open.
			return host.Main.MdiChildren.OfType<T>().Single();
		}

		static void Click(Button button)
		{
			button.PerformClick();
			// Each press is followed by 1.5 seconds of message pumping, enough for the plugin's
			// work to land.
			Host.Pump(1500);
		}

		[Fact]
		public void SystemData_SearchResultOpensTheScreenWithTheFieldMarked()
		{
			using (Host host = new Host(SystemDataStandIn.Dialogs))
			{
				((TabControl)Host.Control(host.Main, "tabNavi")).SelectedTab = (TabPage)Host.Control(host.Main, "tpSysData");
				((CheckBox)Host.Control(host.Main, "ckbSysDatSearchFilter")).Checked = true;
				Host.Control(host.Main, "txtSysDatFind").Text = "dialled";
				((Button)Host.Control(host.Main, "btnSysDatFind")).PerformClick();
				ListView result = (ListView)Host.Control(host.Main, "lvSysDatSearchResult");
				// Waits up to 5 seconds for the search to fill the list.
				for (int i = 0; i < 50 && result.Items.Count == 0; i++) Host.Pump(100);
				// A header row per command, then the matches.
				Assert.Equal(new[] { "CM10", "  Dialled digits" }, result.Items.Cast<ListViewItem>().Select(i => i.Text));
				// Item 1 is the match; item 0 is its command header. OnClick opens the screen of
				// the focused item.
				result.Items[1].Focused = true;
				Invoke(result, "OnClick", EventArgs.Empty);
				Host.Pump(1000);
				SystemDataPlugin sd = Plugin<SystemDataPlugin>(host);
				// The search panel's private _ctrl is the control it marked.
				Control marked = Get<Control>(Get<object>(sd, "tlpSearch"), "_ctrl");
				Assert.Same(sd.FindControl("C10L1"), marked);
				Assert.Equal("Dialled digits", marked.Text);
			}
		}

		[Fact]
		public void Wizard_PageShowsItsScreenAndTitle_BackNextStepAndKeepTheNaviInStep()
		{
			using (Host host = new Host(SystemDataStandIn.Dialogs))
			{
				Enter(host, "tvwWizard", "Route kind and digits");
				WizardPlugin wiz = Plugin<WizardPlugin>(host);
				SystemDataPlugin page = Get<SystemDataPlugin>(wiz, "SDPlg");
				TreeView navi = (TreeView)Host.Control(host.Main, "tvwWizard");
				Assert.Equal("Trunk route setup", Get<Label>(wiz, "lblTitle").Text);
				Assert.Equal("Route kind and digits", Get<Label>(page, "lblFunction").Text);
				Assert.NotNull(page.FindControl("W10DIG"));
				// On the first page Back is disabled.
				Assert.False(wiz.btnLeft.Enabled);
				Click(wiz.btnRight);
				Assert.Equal("Route name", Get<Label>(page, "lblFunction").Text);
				Assert.NotNull(page.FindControl("W10NAME"));
				Assert.Equal("Route name", navi.SelectedNode.Text);
				// Route name is the last page, so Next is disabled there.
				Assert.False(wiz.btnRight.Enabled);
				Click(wiz.btnLeft);
				Assert.Equal("Route kind and digits", Get<Label>(page, "lblFunction").Text);
				Assert.Equal("Route kind and digits", navi.SelectedNode.Text);
			}
		}

		static WizardCCISPlugin Ccis(Host host, string caption)
		{
			Enter(host, "tvwWizard", caption);
			WizardCCISPlugin w = Plugin<WizardCCISPlugin>(host);
			Idle(w);
			return w;
		}

		/// <summary>Waits until the wizard's exchange with the PBX has ended (its page is enabled again).</summary>
		static void Idle(WizardCCISPlugin w)
		{
			// pbxAccess stays true while the wizard talks to the PBX; the wait lasts up to 60
			// seconds.
			for (int i = 0; i < 600 && Get<bool>(w, "pbxAccess"); i++) Host.Pump(100);
		}

		static string Page(WizardCCISPlugin w)
		{
			// The page enum's name, such as "IP_BASIC", is what the tests compare.
			return Get<object>(w, "currentPage").ToString();
		}

		/// <summary>Fills the IP basic page, originating side: 4 channels from trunk 010, control trunk 020.</summary>
		static void IpBasic(WizardCCISPlugin w)
		{
			// With start trunk 10 these 4 channels use trunks 010-013, from virtual port 005 up to
			// 008.
			Get<ComboBox>(w, "cboIpVChCnt").SelectedItem = "004";
			Get<TextBox>(w, "txtIpStartTrunk").Text = "10";
			Get<TextBox>(w, "txtIpCtrlTrunk").Text = "20";
			Get<ComboBox>(w, "cboIpStartVirtualPort").SelectedItem = "005";
			Get<ComboBox>(w, "cboIpVChRoute").SelectedItem = "07";
			Get<TextBox>(w, "txtIpOpc").Text = "100";
			Get<TextBox>(w, "txtIpDpc").Text = "200";
			Get<TextBox>(w, "txtIpIp").Text = "192.168.1.10";
		}

		[Fact]
		public void CcisWizard_InputChecksRefuseTrunkRangePointCodesAndIp()
		{
			using (Host host = new Host(SystemDataStandIn.Dialogs))
			{
				WizardCCISPlugin w = Ccis(host, "CCIS over IP");
				TextBox start = Get<TextBox>(w, "txtIpStartTrunk"), ctrl = Get<TextBox>(w, "txtIpCtrlTrunk"),
					opc = Get<TextBox>(w, "txtIpOpc"), dpc = Get<TextBox>(w, "txtIpDpc"), ip = Get<TextBox>(w, "txtIpIp");
				string e012 = NORREVO.Common.Message.GetMessage("E012");
				// Each case first refills every field with good values, then spoils one, so only
				// that field is refused.
				var cases = new List<Tuple<Action, string>>
				{
					Tuple.Create<Action, string>(() => opc.Text = "", NORREVO.Common.Message.GetMessage("E013")),
					Tuple.Create<Action, string>(() => start.Text = "512", e012),
					Tuple.Create<Action, string>(() => ctrl.Text = "12", e012),
					Tuple.Create<Action, string>(() => opc.Text = "16368", e012),
					Tuple.Create<Action, string>(() => dpc.Text = "0", e012),
					Tuple.Create<Action, string>(() => ip.Text = "192.168.1.300", e012),
					Tuple.Create<Action, string>(() => start.Text = "510", "The voice trunks run past trunk 511."),
				};
				foreach (var c in cases)
				{
					IpBasic(w);
					c.Item1();
					// Cleared after the fields are set, so only messages from the Next press are
					// counted.
					host.Messages.Clear();
					Click(Get<Button>(w, "btnIpPage1Next"));
					Assert.Equal(new[] { c.Item2 }, host.Messages);
					// A refused page stays where it is.
					Assert.Equal("IP_BASIC", Page(w));
				}
				// Good values alone pass to the numbering plan page.
				IpBasic(w);
				Click(Get<Button>(w, "btnIpPage1Next"));
				Assert.Equal("IP_NUMPLAN", Page(w));
			}
		}

		[Fact]
		public void CcisWizard_ConfirmBuildsTheCommandsAndExportWritesThem()
		{
			string file = Path.Combine(Host.AppDir, "pbxfiles", "ccis-test.csv");
			// Deleted first so the file read later is this run's export.
			File.Delete(file);
			// Set before the export opens its Save As dialog, where Dialogs types this path.
			SystemDataStandIn.SaveAs = file;
			using (Host host = new Host(SystemDataStandIn.Dialogs))
			{
				WizardCCISPlugin w = Ccis(host, "CCIS over IP");
				IpBasic(w);
				Click(Get<Button>(w, "btnIpPage1Next"));
				Click(Get<Button>(w, "btnIpPage2Next"));
				Get<RadioButton>(w, "optIpcmA7yy26_2").Checked = true;
				Click(Get<Button>(w, "btnIpPage3Next"));
				Assert.Equal("IP_CONFIRM", Page(w));
				string[] rows = Get<DataGridView>(w, "dgvIpConfirm").Rows.Cast<DataGridViewRow>()
					.Select(r => r.Cells[0].Value + " " + r.Cells[1].Value + " " + r.Cells[2].Value).ToArray();
				// Trace: control trunk 020 goes to virtual port 000, ports 005-008 to trunks
				// 010-013 (the D rows), then trunks 010-013 join route 07.
				Assert.Equal(new[] { "1002 000 D020", "1002 005 D010", "1002 006 D011", "1002 007 D012", "1002 008 D013",
					"3000 010 07", "3000 011 07", "3000 012 07", "3000 013 07" }, rows.Take(9));
				Assert.Contains("A700 00 020", rows);
				// OPC 100 is written as five digits, 00100.
				Assert.Contains("A701 00 00100", rows);
				Assert.Contains("A726 00 1", rows);
				Assert.Contains("A81 00200 192168001010", rows);
				Click(Get<Button>(w, "btnIpExport"));
				// The export is UTF-16, one line per confirm row.
				string[] lines = File.ReadAllLines(file, System.Text.Encoding.Unicode);
				Assert.Equal(rows.Length, lines.Length);
				Assert.StartsWith("\"1002\",\"000\",\"D020\"", lines[0]);
			}
		}
		// The originating side may leave the other side's IP address empty: the confirmed commands
		// then hold the point code (A80) but no address command (A81).
		[Fact]
		public void CcisWizard_AnEmptyAddressGivesNoAddressCommand()
		{
			using (Host host = new Host(SystemDataStandIn.Dialogs))
			{
				WizardCCISPlugin w = Ccis(host, "CCIS over IP");
				IpBasic(w);
				Get<TextBox>(w, "txtIpIp").Text = "";
				Click(Get<Button>(w, "btnIpPage1Next"));
				Click(Get<Button>(w, "btnIpPage2Next"));
				Get<RadioButton>(w, "optIpcmA7yy26_2").Checked = true;
				Click(Get<Button>(w, "btnIpPage3Next"));
				Assert.Equal("IP_CONFIRM", Page(w));
				string[] rows = Get<DataGridView>(w, "dgvIpConfirm").Rows.Cast<DataGridViewRow>()
					.Select(r => r.Cells[0].Value + " " + r.Cells[1].Value + " " + r.Cells[2].Value).ToArray();
				Assert.Contains(rows, r => r.StartsWith("A80 "));
				Assert.DoesNotContain(rows, r => r.StartsWith("A81 ") || r.StartsWith("5B01 "));
			}
		}

			static void Validate(Control c)
		{
			// Raises Validating directly, as leaving the control would; tests call it after
			// setting text so the change is taken before Write.
			Invoke(c, "OnValidating", new System.ComponentModel.CancelEventArgs());
		}

		/// <summary>Opens a screen from the navi's System Data tree.</summary>
		static SystemDataPlugin Screen(Host host, string caption)
		{
			Enter(host, "tvwSysDatCmd", caption);
			return Plugin<SystemDataPlugin>(host);
		}

		static string[] Sent(SystemDataStandIn pbx, int from)
		{
			// Skips the first from lines and keeps only writes and deletes, so reads made in
			// between are ignored.
			return pbx.Lines().Skip(from).Where(l => l.StartsWith("WRITE") || l.StartsWith("DELETE")).ToArray();
		}

		[Fact]
		public void SystemData_ReadFillsTheScreen_WriteSendsChangesOnly_ReportsAreWritten()
		{
			using (SystemDataStandIn pbx = new SystemDataStandIn())
			using (Host host = pbx.Connected())
			{
				SystemDataPlugin sd = Screen(host, "CM10 Trunk route");
				ComboBox kind = (ComboBox)sd.FindControl("C10KIND");
				TextBox digits = (TextBox)sd.FindControl("C10DIG"), name = (TextBox)sd.FindControl("C10NAME");
				// Opening the screen reads its data from the PBX.
				Assert.Contains("READ 10 01 ", pbx.Lines());
				kind.SelectedIndex = 3;
				digits.Text = "12";
				name.Text = "CITY";
				Click(sd.btnWrite);
				Assert.Contains("WRITE 10 02 CITY", pbx.Lines());
				// Mark taken so Sent sees only the second write.
				int before = pbx.Lines().Length;
				digits.Text = "13";
				// Emptying a field that had a value should turn into a delete.
				name.Text = "";
				Validate(digits);
				Validate(name);
				Click(sd.btnWrite);
				// Mode 3 (delete) for the emptied field, mode 2 for the changed one, nothing for the kind.
				Assert.Equal(new[] { "DELETE 10 02 ", "WRITE 10 01 13" }, Sent(pbx, before));
				Click(sd.btnRead);
				// A read after the write shows the PBX's values.
				Assert.Equal("13", digits.Text);
				Assert.Equal("", name.Text);
				Assert.Equal("3: Both ways", kind.Text);
				// The read also saves the screen as UTF-16 CSV under the account's folder.
				string csv = Path.Combine(Host.AppDir, "pbxfiles", "systemdata", SystemDataStandIn.Account, "CM10_00.csv");
				Assert.Contains("\"10\",\"01\",\"13\",\"\"", File.ReadAllLines(csv, System.Text.Encoding.Unicode));
				string html = File.ReadAllText(Path.Combine(Host.AppDir, "reports", "systemdata", SystemDataStandIn.Account, "CM10_00.html"));
				Assert.Contains("<td>13</td>", html);
				Assert.Contains("<th>ED</th></tr>", html);
			}
		}

		[Fact]
		public void SystemData_OutOfRangeValueAndEmptyHeaderKeyAreRefused()
		{
			using (SystemDataStandIn pbx = new SystemDataStandIn())
			using (Host host = pbx.Connected())
			{
				SystemDataPlugin sd = Screen(host, "CM10 Trunk route");
				TextBox digits = (TextBox)sd.FindControl("C10DIG");
				int before = pbx.Lines().Length;
				// "25" and "0" are both refused with E012, and nothing is sent.
				foreach (string bad in new[] { "25", "0" })
				{
					digits.Text = bad;
					Validate(digits);
					host.Messages.Clear();
					Click(sd.btnWrite);
					Assert.Equal(new[] { NORREVO.Common.Message.GetMessage("E012") }, host.Messages);
				}
				Assert.Empty(Sent(pbx, before));
				// A header style screen (the station is its key) reads nothing without the key.
				Enter(host, "tvwSysDatCmd", "Station class");
				// The new mark checks that the keyless read reaches the PBX with nothing at all,
				// not even a READ.
				before = pbx.Lines().Length;
				host.Messages.Clear();
				Click(sd.btnRead);
				Assert.Equal(new[] { NORREVO.Common.Message.GetMessage("E013") }, host.Messages);
				Assert.Equal(before, pbx.Lines().Length);
			}
		}

		[Fact]
		public void SystemData_GridPasteOfSpreadsheetRowsLeavesTheNextRowAlone()
		{
			using (Form form = new Form())
			{
				// No new-row line, so the grid has exactly three rows.
				GridViewEx grid = new GridViewEx { AllowUserToAddRows = false };
				grid.Columns.Add(new TextBoxColumnEx { Length = 4 });
				grid.Rows.Add("a");
				grid.Rows.Add("b");
				grid.Rows.Add("c");
				form.Controls.Add(grid);
				form.Show();
				grid.CurrentCell = grid[0, 0];
				// A spreadsheet copy of two rows: each row ends with a line break.
				Clipboard.SetText("1\r\n2\r\n");
				Invoke(grid, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.V));
				Assert.Equal(new object[] { "1", "2", "c" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value));
			}
		}

		[Fact]
		public void Wizard_UnsavedChangesAskBeforeLeavingThePage()
		{
			using (SystemDataStandIn pbx = new SystemDataStandIn())
			using (Host host = pbx.Connected())
			{
				Enter(host, "tvwWizard", "Route kind and digits");
				WizardPlugin wiz = Plugin<WizardPlugin>(host);
				SystemDataPlugin page = Get<SystemDataPlugin>(wiz, "SDPlg");
				TreeView navi = (TreeView)Host.Control(host.Main, "tvwWizard");
				TextBox digits = (TextBox)page.FindControl("W10DIG");
				digits.Text = "9";
				Validate(digits);
				// No to the question keeps the page and its entry.
				host.MessageAnswer = DialogResult.No;
				host.Messages.Clear();
				Click(wiz.btnRight);
				Assert.Equal(new[] { NORREVO.Common.Message.GetMessage("M014") }, host.Messages);
				// The page, its entry and the navi stay; Next is still offered.
				Assert.Same(digits, page.FindControl("W10DIG"));
				Assert.Equal("9", digits.Text);
				Assert.Equal("Route kind and digits", navi.SelectedNode.Text);
				Assert.True(wiz.btnRight.Enabled);
				// Yes lets the move go on.
				host.MessageAnswer = DialogResult.Yes;
				Click(wiz.btnRight);
				Assert.NotNull(page.FindControl("W10NAME"));
				Assert.Equal("Route name", navi.SelectedNode.Text);
			}
		}
			/// <summary>
		/// A PBX of program version H whose trunks 000-009 (route 01) and virtual ports 000-004 are
		/// in use (the FD02/FD03 bitmaps, position i = number i) and whose unit 03 is absent: the
		/// shipped stand-in memory with these values added.
		/// </summary>
		static string SeedH()
		{
			string seed = Path.Combine(Path.GetTempPath(), "sysdata-standin.dat");
			List<string> lines = File.ReadAllLines(StandIn.Seed).ToList();
			lines.Add("FB00 0103 H");
			// 128 hex digits, 512 bits, one per trunk: FFC sets the first 10 bits, trunks 000-009.
			lines.Add("FD02 00 FFC" + new string('0', 125));
			// F8 sets the first 5 bits, virtual ports 000-004.
			lines.Add("FD03 02 F8" + new string('0', 126));
			// The unit status read for the TDM page.
			lines.Add("FB20 0110 00000000FF00");
			// Trunks 000-009 join route 01, so route 01 is in use.
			for (int t = 0; t < 10; t++) lines.Add("3000 " + t.ToString("d3") + " 01");
			// The same temp file is overwritten on each call.
			File.WriteAllLines(seed, lines);
			return seed;
		}

		[Fact]
		public void CcisWizard_ReadFillsThePages_ApplyChecksTheTrunksAndWritesTheRows()
		{
			using (SystemDataStandIn pbx = new SystemDataStandIn(SeedH()))
			using (Host host = pbx.Connected())
			{
				WizardCCISPlugin w = Ccis(host, "CCIS over IP");
				ComboBox ports = Get<ComboBox>(w, "cboIpStartVirtualPort"), routes = Get<ComboBox>(w, "cboIpVChRoute");
				// Ports 000-004 are in use, so 005 is the second item.
				Assert.Equal("005", ports.Items[1]);
				// Route 01 is in use and is not offered; route 07 is.
				Assert.DoesNotContain("01", routes.Items.Cast<object>());
				Assert.Contains("07", routes.Items.Cast<object>());
				IpBasic(w);
				Click(Get<Button>(w, "btnIpPage1Next"));
				Click(Get<Button>(w, "btnIpPage2Next"));
				Click(Get<Button>(w, "btnIpPage3Next"));
				int before = pbx.Lines().Length;
				// Yes to the apply question.
				host.MessageAnswer = DialogResult.Yes;
				host.Messages.Clear();
				Click(Get<Button>(w, "btnIpApply"));
				Idle(w);
				// Apply reads the trunk bitmap and the start port again before writing.
				Assert.Contains("READ FD02 00 ", pbx.Lines().Skip(before));
				Assert.Contains("READ 1002 005 ", pbx.Lines().Skip(before));
				string[] sent = Sent(pbx, before);
				// One write per confirm row.
				Assert.Equal(Get<DataGridView>(w, "dgvIpConfirm").Rows.Count, sent.Length);
				Assert.Contains("WRITE 1002 005 D010", sent);
				Assert.Contains("WRITE A700 00 020", sent);
				// M002 is the last message after a successful apply.
				Assert.Equal(NORREVO.Common.Message.GetMessage("M002"), host.Messages.Last());

				// A start trunk already in use stops the write.
				Click(Get<Button>(w, "btnIpCompletion"));
				IpBasic(w);
				// Start 8 needs trunks 008-011; 008 and 009 are in use.
				Get<TextBox>(w, "txtIpStartTrunk").Text = "8";
				Click(Get<Button>(w, "btnIpPage1Next"));
				Click(Get<Button>(w, "btnIpPage2Next"));
				Click(Get<Button>(w, "btnIpPage3Next"));
				before = pbx.Lines().Length;
				host.Messages.Clear();
				Click(Get<Button>(w, "btnIpApply"));
				Idle(w);
				Assert.Equal("A chosen trunk is already in use.", host.Messages.Last());
				// The check stops the apply before anything is written.
				Assert.Empty(Sent(pbx, before));

				// The same wizard object now shows the TDM page.
				Ccis(host, "CCIS over TDM");
				Assert.Equal("TDM_BASIC", Page(w));
				// Unit 03 is absent (status FF).
				Assert.Equal(new object[] { "01", "02" }, Get<ComboBox>(w, "cboTdmUnit").Items.Cast<object>());
				// The unit list comes from this read.
				Assert.Contains("READ FB20 0110 ", pbx.Lines());
			}
		}

		[Fact]
		public void CommonSubWindow_ListsTheFreeTrunksReadFromThePbx()
		{
			using (SystemDataStandIn pbx = new SystemDataStandIn(SeedH()))
			using (Host host = pbx.Connected())
			{
				WizardCCISPlugin w = Ccis(host, "CCIS over IP");
				Click(Get<Button>(w, "btnIpAvailableTrunk"));
				Form sub = host.Main.OwnedForms.Single(f => f is AvailableTrunkForm);
				string[] trunks = Get<DataGridView>(sub, "dgvTrunk").Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value).ToArray();
				// 512 trunks less the 10 in use leaves 502; the first free one is 010, the last
				// 511.
				Assert.Equal(502, trunks.Length);
				Assert.Equal("010", trunks[0]);
				Assert.Equal("511", trunks.Last());
				sub.Close();
				Host.Pump(300);
				// Closing removes the sub-window from the main window's owned forms.
				Assert.Empty(host.Main.OwnedForms.OfType<AvailableTrunkForm>());
			}
		}

		/// <summary>
		/// Writes a screen file CM99.xml (style 1: a grid of FD 00-03 with a right-aligned value
		/// column; style 2: one check box) and opens its screen as the navi does (key "99n").
		/// </summary>
		static SystemDataPlugin Screen99(Host host, string key)
		{
			// The screen key "99n" picks the style whose index is n: 1 the grid, 2 the check box.
			File.WriteAllText(Path.Combine(Host.AppDir, "database", "CM99.xml"), "<rcmds><rcmd><info>99</info><cmd>"
				+ "<screen><style index=\"1\" sno=\"20\"><stitle>Grid</stitle><func>Grid</func></style><cmd>99</cmd><dt>"
				+ "<fd><ctl ctype=\"7\" key=\"G99FD\"/><col key=\"G99FD\" colno=\"0\" colctlStyle=\"1\" cap=\"No.\"/><case><rng min=\"0\" max=\"3\"/></case><len fix=\"2\"/></fd>"
				+ "<sd><ctl ctype=\"7\" key=\"G99SD\"/><col key=\"G99SD\" colno=\"1\" colctlStyle=\"0\" col_Align=\"2\" cap=\"Value\"/><len max=\"4\"/></sd></dt></screen>"
				+ "<screen><style index=\"2\" sno=\"0\"><stitle>Check</stitle><func>Check</func></style><cmd>99</cmd><dt>"
				+ "<fd><ctl ctype=\"0\" key=\"C99L\"/><case><val>00</val><lng>Flag</lng></case></fd>"
				+ "<sd><ctl ctype=\"5\" key=\"C99CHK\"/><case><val>1</val><lng>On</lng></case></sd></dt></screen></cmd></rcmd></rcmds>");
			// CM10 is opened first to get a plugin; AutoMakeWindow then builds the CM99 screen in
			// it.
			SystemDataPlugin sd = Screen(host, "CM10 Trunk route");
			sd.AutoMakeWindow(key);
			Host.Pump(1500);
			return sd;
		}

		// A grid column with both a number and an alignment keeps its place and takes the alignment,
		// and a read shows its in-version cells as normal (not greyed).
		[Fact]
		public void SystemData_GridColumnKeepsItsNumberAndAlignment()
		{
			using (SystemDataStandIn pbx = new SystemDataStandIn())
			using (Host host = pbx.Connected())
			{
				try
				{
					SystemDataPlugin sd = Screen99(host, "991");
					DataGridView grid = Get<GridViewEx[]>(sd, "myGrid")[0];
					// Column names are the colno values; col_Align 2 gives MiddleRight, and the
					// number column keeps MiddleLeft.
					Assert.Equal(new[] { "0 No. MiddleLeft", "1 Value MiddleRight" }, grid.Columns.Cast<DataGridViewColumn>()
						.Select(c => c.Name + " " + c.HeaderText + " " + c.DefaultCellStyle.Alignment));
					Click(sd.btnRead);
					// Window is the normal back colour, so the read cell is not greyed.
					Assert.Equal(System.Drawing.SystemColors.Window, grid.Rows[0].Cells[1].InheritedStyle.BackColor);
				}
				finally
				{
					// Removed even on failure, so later tests and runs do not find a CM99 screen.
					File.Delete(Path.Combine(Host.AppDir, "database", "CM99.xml"));
				}
			}
		}

		// Unchecking the only checked box empties the value, so a write deletes it.
		[Fact]
		public void SystemData_UncheckingTheLastBoxDeletesTheValue()
		{
			using (SystemDataStandIn pbx = new SystemDataStandIn())
			using (Host host = pbx.Connected())
			{
				try
				{
					SystemDataPlugin sd = Screen99(host, "992");
					// The first check box, whose value is "1".
					CheckBox box = ((GroupCheckGp)sd.FindControl("C99CHK")).Get_CheckButton(0);
					box.Checked = true;
					Click(sd.btnWrite);
					Assert.Contains("WRITE 99 00 1", pbx.Lines());
					int before = pbx.Lines().Length;
					box.Checked = false;
					Click(sd.btnWrite);
					// The value is empty after unchecking, so the write is a delete with no data.
					Assert.Equal(new[] { "DELETE 99 00 " }, Sent(pbx, before));
				}
				finally
				{
					File.Delete(Path.Combine(Host.AppDir, "database", "CM99.xml"));
				}
			}
		}

			[Fact]
		public void F1_ShowsTheHelpOfEachScreen()
		{
			using (Host host = new Host(SystemDataStandIn.Dialogs))
			{
				// F1 on each plugin opens the user guide at that screen's topic.
				Assert.Contains("Help/USERGUID.PDF h_sys_screen", StationCopyTests.F1(Screen(host, "CM10 Trunk route")));
				Enter(host, "tvwWizard", "Route kind and digits");
				Assert.Contains("Help/USERGUID.PDF h_wiz_screen", StationCopyTests.F1(Plugin<WizardPlugin>(host)));
				Assert.Contains("help/USERGUID.PDF h_wiz_ccis_ip", StationCopyTests.F1(Ccis(host, "CCIS over IP")));
				Assert.Contains("help/USERGUID.PDF h_wiz_ccis_tdm", StationCopyTests.F1(Ccis(host, "CCIS over TDM")));
			}
		}
	}
}

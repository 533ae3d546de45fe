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
	/// The PBX stand-in (stubs/PbxStandIn) started for one test on this part's port, with the
	/// connection account that points the program at it (what a user sets in the connection
	/// settings). Its console lines (READ/WRITE/DELETE cmd fd sd) show what reached the PBX.
	/// </summary>
	sealed class SystemDataStandIn : IDisposable
	{
		public const string Account = "SD1";
		public static string SaveAs;
		private readonly List<string> log = new List<string>();
		private readonly Process process;

		public SystemDataStandIn(string seed = null, string port = "16006")
		{
			NORREVO.OPProperties.AppFullPath = Host.AppDir;
			ComDataCollection list = new ComDataCollection();
			list.Add(new ComData { ConnectionAccount = Account, IPAddress = "127.0.0.1", IPPort = port, PBXPassword = "1234" });
			ConnAccount.SaveConnAcnt(list);
			// The stand-in is built into the program folder bin/ at the top of the tree.
			string exe = Path.GetFullPath(Path.Combine(Host.AppDir, "..", "..", "..", "bin", "PbxStandIn.exe"));
			process = Process.Start(new ProcessStartInfo("mono", exe + " " + port + (seed == null ? "" : " " + seed))
			{ UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true });
			process.OutputDataReceived += (s, e) => { if (e.Data != null) lock (log) log.Add(e.Data); };
			process.BeginOutputReadLine();
			for (int i = 0; i < 100 && !Lines().Any(l => l.StartsWith("PBX stand-in")); i++) System.Threading.Thread.Sleep(50);
		}

		public string[] Lines()
		{
			lock (log) return log.ToArray();
		}

		/// <summary>Starts the program with the account on its command line, so it connects at once.</summary>
		public Host Connected()
		{
			Host host = new Host(Dialogs, null, "/C" + Account);
			for (int i = 0; i < 100 && NORREVO.OPProperties.ConnectAccount != Account; i++) Host.Pump(100);
			Assert.True(Account == NORREVO.OPProperties.ConnectAccount, string.Join(" | ", host.Messages) + " || " + string.Join(" | ", Lines()));
			return host;
		}

		/// <summary>
		/// Answers the program's dialogs as a user does: the logon with the shipped account, the
		/// connect dialog with this account and its PBX password, a save dialog with SaveAs. Plugin
		/// windows (tabs, embedded pages, owned sub-windows) are left alone.
		/// </summary>
		public static void Dialogs(Form form)
		{
			if (form.MdiParent != null || !form.TopLevel || form.Owner != null)
				return;
			if (form.Name == "MatLogonGui")
				Host.LogOn(form, Host.User, Host.Password);
			else if (form.Text == "Save As")
			{
				form.Controls.OfType<ComboBox>().First(c => c.Text.EndsWith(".csv")).Text = SaveAs;
				form.Controls.OfType<Button>().First(b => b.Text == "Save").PerformClick();
			}
			else if (form.Text == "Connect")
			{
				form.Controls.OfType<ComboBox>().First().SelectedItem = Account;
				form.Controls.OfType<TextBox>().First().Text = "1234";
				((Button)form.AcceptButton).PerformClick();
			}
		}

		public void Dispose()
		{
			try
			{
				process.StandardInput.WriteLine();
			}
			catch (IOException)
			{
			}
			if (!process.WaitForExit(3000)) process.Kill();
		}
	}

	/// <summary>Issue 11: System Data (032), Wizard (036), CCIS wizard (037), common sub-window (004).</summary>
	[Collection("Host")]
	public class SystemDataTests
	{
		static T Get<T>(object o, string name)
		{
			return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
		}

		static void Invoke(object o, string method, params object[] args)
		{
			o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, args.Select(a => a.GetType()).ToArray(), null).Invoke(o, args);
		}

		/// <summary>Selects the navi tree node of this caption and presses Enter on it, as the user does.</summary>
		static void Enter(Host host, string tree, string caption)
		{
			TreeView tv = (TreeView)Host.Control(host.Main, tree);
			tv.SelectedNode = All(tv.Nodes).First(n => n.Text == caption);
			Invoke(tv, "OnKeyPress", new KeyPressEventArgs('\r'));
			Host.Pump(1500);
		}

		static IEnumerable<TreeNode> All(TreeNodeCollection nodes)
		{
			foreach (TreeNode n in nodes)
			{
				yield return n;
				foreach (TreeNode c in All(n.Nodes)) yield return c;
			}
		}

		static T Plugin<T>(Host host) where T : Form
		{
			return host.Main.MdiChildren.OfType<T>().Single();
		}

		static void Click(Button button)
		{
			button.PerformClick();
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
				for (int i = 0; i < 50 && result.Items.Count == 0; i++) Host.Pump(100);
				// A header row per command, then the matches.
				Assert.Equal(new[] { "CM10", "  Dialled digits" }, result.Items.Cast<ListViewItem>().Select(i => i.Text));
				result.Items[1].Focused = true;
				Invoke(result, "OnClick", EventArgs.Empty);
				Host.Pump(1000);
				SystemDataPlugin sd = Plugin<SystemDataPlugin>(host);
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
				Assert.False(wiz.btnLeft.Enabled);
				Click(wiz.btnRight);
				Assert.Equal("Route name", Get<Label>(page, "lblFunction").Text);
				Assert.NotNull(page.FindControl("W10NAME"));
				Assert.Equal("Route name", navi.SelectedNode.Text);
				Assert.False(wiz.btnRight.Enabled);
				Click(wiz.btnLeft);
				Assert.Equal("Route kind and digits", Get<Label>(page, "lblFunction").Text);
				Assert.Equal("Route kind and digits", navi.SelectedNode.Text);
			}
		}

		static WizardCCISPlugin Ccis(Host host, string caption)
		{
			Enter(host, "tvwWizard", caption);
			return Plugin<WizardCCISPlugin>(host);
		}

		static string Page(WizardCCISPlugin w)
		{
			return Get<object>(w, "currentPage").ToString();
		}

		/// <summary>Fills the IP basic page, originating side: 4 channels from trunk 010, control trunk 020.</summary>
		static void IpBasic(WizardCCISPlugin w)
		{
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
					host.Messages.Clear();
					Click(Get<Button>(w, "btnIpPage1Next"));
					Assert.Equal(new[] { c.Item2 }, host.Messages);
					Assert.Equal("IP_BASIC", Page(w));
				}
				IpBasic(w);
				Click(Get<Button>(w, "btnIpPage1Next"));
				Assert.Equal("IP_NUMPLAN", Page(w));
			}
		}

		[Fact]
		public void CcisWizard_ConfirmBuildsTheCommandsAndExportWritesThem()
		{
			string file = Path.Combine(Host.AppDir, "pbxfiles", "ccis-test.csv");
			File.Delete(file);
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
				Assert.Equal(new[] { "1002 000 D020", "1002 005 D010", "1002 006 D011", "1002 007 D012", "1002 008 D013",
					"3000 010 07", "3000 011 07", "3000 012 07", "3000 013 07" }, rows.Take(9));
				Assert.Contains("A700 00 020", rows);
				Assert.Contains("A701 00 00100", rows);
				Assert.Contains("A726 00 1", rows);
				Assert.Contains("A81 00200 192168001010", rows);
				Click(Get<Button>(w, "btnIpExport"));
				string[] lines = File.ReadAllLines(file, System.Text.Encoding.Unicode);
				Assert.Equal(rows.Length, lines.Length);
				Assert.StartsWith("\"1002\",\"000\",\"D020\"", lines[0]);
			}
		}
	}
}

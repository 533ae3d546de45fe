using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MAT.Application;
using Xunit;

namespace MAT.Tests
{
	/// <summary>The command console (Command.dll).</summary>
	[Collection("Host")]
	public class CommandTests
	{
		// A key as Mono delivers it to the focused console: WM_KEYDOWN through the control's
		// pre-processing (ProcessCmdKey, IsInputKey, ProcessDialogKey), then its window procedure.
		static void Key(CommandPlugin plugin, Keys key)
		{
			TextBox console = PbxLine.Field<TextBox>(plugin, "tbxConsole");
			Message m = Message.Create(console.Handle, 0x100, (IntPtr)key, IntPtr.Zero);
			if (console.PreProcessControlMessage(ref m) != PreProcessControlState.MessageProcessed)
				typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(console, new object[] { m });
		}

		static string Label(CommandPlugin plugin, int f)
		{
			return PbxLine.Field<Label>(plugin, "LabelF" + f).Text;
		}

		[Fact]
		public void Advanced_ModeChangesKeyLabels_SavedAndReloaded()
		{
			string conf = Path.Combine(Host.AppDir, "userdb", "Command.conf");
			File.Delete(conf);
			string legend = null;
			using (Host host = new Host(PbxLine.Dialogs(f =>
			{
				// The Advanced dialog: CLASSIC, then OK.
				PbxLine.Field<ComboBox>(f, "cboMode").SelectedIndex = 0;
				legend = PbxLine.Field<Label>(f, "lblKeys").Text;
				PbxLine.Field<Button>(f, "btnOK").PerformClick();
			})))
			{
				CommandPlugin plugin = PbxLine.Open<CommandPlugin>(host, "Command.dll");
				Assert.Equal("F2\r[EXE]", Label(plugin, 2));
				Assert.Equal("STANDARD", PbxLine.Field<ToolStripLabel>(plugin, "toolStripLabel1").Text);
				PbxLine.Click(plugin, "btnAdvanced");
				Assert.Equal("F2\r.", Label(plugin, 2));
				Assert.Equal("F5\rSPACE", Label(plugin, 5));
				Assert.Equal("F9\r[SYY]", Label(plugin, 9));
				Assert.Equal("", Label(plugin, 7));
				Assert.Equal("CLASSIC", PbxLine.Field<ToolStripLabel>(plugin, "toolStripLabel1").Text);
				Assert.Contains("F9\t[SYY] Next YY", legend);
				Assert.Contains("<commandmode>CLASSIC</commandmode>", File.ReadAllText(conf));
			}
			using (Host host = new Host(PbxLine.Dialogs(f => { })))
			{
				CommandPlugin plugin = PbxLine.Open<CommandPlugin>(host, "Command.dll");
				Assert.Equal("F2\r.", Label(plugin, 2));
				Assert.Equal("CLASSIC", plugin.ConfigData.commandmode);
			}
			File.Delete(conf);
		}

		[Fact]
		public void Keys_RefusedWithoutConnection()
		{
			using (Host host = new Host(PbxLine.Dialogs(f => { })))
			{
				CommandPlugin plugin = PbxLine.Open<CommandPlugin>(host, "Command.dll");
				Key(plugin, Keys.Escape);
				Host.Pump(300);
				Assert.Equal(new[] { NORREVO.Common.Message.GetMessage("E031") }, host.Messages);
				Assert.Equal("", PbxLine.Field<TextBox>(plugin, "tbxConsole").Text);
			}
		}

		static void Type(CommandPlugin plugin, string text)
		{
			foreach (char c in text)
				typeof(CommandPlugin).GetMethod("TXTConsole_KeyPress", BindingFlags.NonPublic | BindingFlags.Instance)
					.Invoke(plugin, new object[] { null, new KeyPressEventArgs(c) });
		}

		static string Console(CommandPlugin plugin)
		{
			return PbxLine.Field<TextBox>(plugin, "tbxConsole").Text;
		}

		// STANDARD keys: Escape = ST, Space = DE, F2 and Return = EXE, Down = next FD. The console
		// keeps the keyboard after an answer.
		[Fact]
		public void Console_ReadWriteStepAndUnknownCommand()
		{
			using (PbxLine line = new PbxLine("160 1234 1111", "160 1235 2222"))
			{
				CommandPlugin plugin = line.Open<CommandPlugin>("Command.dll");
				PbxLine.Field<TextBox>(plugin, "tbxConsole").Focus();
				Key(plugin, Keys.Escape);
				Type(plugin, "160");
				Key(plugin, Keys.Space);
				Type(plugin, "1234");
				Key(plugin, Keys.Return);
				Assert.True(PbxLine.Wait(() => Console(plugin).Contains("\r\n160 > 1234 : 1111"), 10000), Console(plugin));
				Host.Pump(300);
				Assert.True(PbxLine.Field<TextBox>(plugin, "tbxConsole").Focused);

				Type(plugin, "5678");
				Key(plugin, Keys.F2);
				Assert.True(PbxLine.Wait(() => line.Log.Contains("WRITE 160 1234 5678"), 10000), line.Log);
				Assert.True(PbxLine.Wait(() => Console(plugin).Contains("160 > 1234 : 5678  OK"), 10000), Console(plugin));
				Key(plugin, Keys.Escape);
				Type(plugin, "160");
				Key(plugin, Keys.Space);
				Type(plugin, "1234");
				Key(plugin, Keys.F2);
				Assert.True(PbxLine.Wait(() => Console(plugin).Contains("160 > 1234 : 5678"), 10000), Console(plugin));
				Key(plugin, Keys.Down);
				Assert.True(PbxLine.Wait(() => Console(plugin).Contains("160 > 1235 : 2222"), 10000), Console(plugin));

				Key(plugin, Keys.Escape);
				Type(plugin, "ZZ9");
				Key(plugin, Keys.Space);
				Type(plugin, "1");
				Key(plugin, Keys.F2);
				// An unknown command: the line shows no data and the PBX's error text.
				Assert.True(PbxLine.Wait(() => System.Text.RegularExpressions.Regex.IsMatch(Console(plugin), @"ZZ9 > 1 :  +\S"), 10000), Console(plugin));
			}
		}

		// Down steps the FD by the option of the longest command prefix that has one: of the
		// user's options for 16 (step 10) and 160 (step 2), 160's applies to command 160.
		[Fact]
		public void Console_StepUsesTheMostSpecificCommandOption()
		{
			string opt = Path.Combine(Host.AppDir, "userdb", "CommandUserOpt.dat");
			File.WriteAllText(opt, "<ArrayOfOptionData>"
				+ "<OptionData><cmd>16</cmd><nextFD mode=\"0\"><fdBase>10</fdBase><fdInterval>10</fdInterval></nextFD></OptionData>"
				+ "<OptionData><cmd>160</cmd><nextFD mode=\"0\"><fdBase>10</fdBase><fdInterval>2</fdInterval></nextFD></OptionData>"
				+ "</ArrayOfOptionData>");
			try
			{
				using (PbxLine line = new PbxLine("160 1234 1111", "160 1236 3333", "160 1244 4444"))
				{
					CommandPlugin plugin = line.Open<CommandPlugin>("Command.dll");
					PbxLine.Field<TextBox>(plugin, "tbxConsole").Focus();
					Key(plugin, Keys.Escape);
					Type(plugin, "160");
					Key(plugin, Keys.Space);
					Type(plugin, "1234");
					Key(plugin, Keys.Return);
					Assert.True(PbxLine.Wait(() => Console(plugin).Contains("160 > 1234 : 1111"), 10000), Console(plugin));
					Key(plugin, Keys.Down);
					Assert.True(PbxLine.Wait(() => Console(plugin).Contains("160 > 1236 : 3333"), 10000), Console(plugin));
				}
			}
			finally
			{
				File.Delete(opt);
			}
		}

		// ENTER mode, chosen in Advanced (whose OK keeps the console's size): Return steps
		// CMD > FD, then executes.
		[Fact]
		public void Console_EnterModeReturnAfterAdvanced()
		{
			string conf = Path.Combine(Host.AppDir, "userdb", "Command.conf");
			using (PbxLine line = new PbxLine("160 1235 2222"))
			{
				line.OnDialog = f =>
				{
					if (f.Text != "Advanced") return;
					PbxLine.Field<ComboBox>(f, "cboMode").SelectedIndex = 2;
					PbxLine.Field<Button>(f, "btnOK").PerformClick();
				};
				CommandPlugin plugin = line.Open<CommandPlugin>("Command.dll");
				int height = PbxLine.Field<TextBox>(plugin, "tbxConsole").Height;
				PbxLine.Click(plugin, "btnAdvanced");
				Assert.Equal(height, PbxLine.Field<TextBox>(plugin, "tbxConsole").Height);
				Key(plugin, Keys.Escape);
				Type(plugin, "160");
				Key(plugin, Keys.Return);
				Type(plugin, "1235");
				Key(plugin, Keys.Return);
				Assert.True(PbxLine.Wait(() => Console(plugin).Contains("\r\n160 > 1235 : 2222"), 10000), Console(plugin));
			}
			File.Delete(conf);
		}

		// A key typed just as the parser shows the one before is shown too: each next key is
		// queued behind the parser's display of the last one.
		[Fact]
		public void Console_KeyTypedWhileTheLastIsShown_IsShown()
		{
			using (PbxLine line = new PbxLine())
			{
				CommandPlugin plugin = line.Open<CommandPlugin>("Command.dll");
				for (int i = 0; i < 2000; i++)
				{
					Type(plugin, "1");
					System.Threading.Thread.Sleep(2);
					plugin.BeginInvoke((MethodInvoker)(() => Type(plugin, "2")));
					for (DateTime end = DateTime.Now.AddSeconds(2); Console(plugin).Length < 2 * i + 2 && DateTime.Now < end; )
						System.Windows.Forms.Application.DoEvents();
					Assert.True(Console(plugin).Length == 2 * i + 2, "key " + i + " not shown");
				}
			}
		}

		// Closing the console while its request waits for a PBX that does not answer
		// (the stand-in held with SIGSTOP) ends the wait with no unhandled exception (which ends
		// MATApp.exe; the test host lives on, so it is caught here).
		[Fact]
		public void Console_ClosedWhileWaiting_ProgramGoesOn()
		{
			object unhandled = null;
			UnhandledExceptionEventHandler caught = (s, e) => unhandled = e.ExceptionObject;
			AppDomain.CurrentDomain.UnhandledException += caught;
			using (PbxLine line = new PbxLine())
			{
				CommandPlugin plugin = line.Open<CommandPlugin>("Command.dll");
				line.Hold(true);
				try
				{
					Key(plugin, Keys.Escape);
					Type(plugin, "160");
					Key(plugin, Keys.Space);
					Type(plugin, "2111");
					Key(plugin, Keys.F2);
					// The PBX module's busy window: the request is out.
					Assert.True(PbxLine.Wait(() => System.Windows.Forms.Application.OpenForms.Cast<Form>().Any(f => f.GetType().Name == "Busy" && f.Visible), 10000), Console(plugin));
					plugin.Close();
					Host.Pump(1000);
					Assert.True(plugin.IsDisposed);
					Assert.Null(unhandled);
				}
				finally
				{
					AppDomain.CurrentDomain.UnhandledException -= caught;
					line.Hold(false);
				}
			}
		}

		// The parser's fields: ST starts, DE moves CMD > FD : SD, BS goes back a field when the
		// field is empty, CE clears it, CCC puts the delete value; the filter keeps PBX characters.
		[Fact]
		public void Parser_FieldsAndFilter()
		{
			using (Host host = new Host(PbxLine.Dialogs(f => { })))
			{
				CommandPlugin plugin = PbxLine.Open<CommandPlugin>(host, "Command.dll");
				Type type = typeof(CommandPlugin).Assembly.GetType("Command.CommandParser");
				object parser = Activator.CreateInstance(type, plugin);
				Func<string, string> parse = k => (string)type.GetMethod("ParseCommand").Invoke(parser, new object[] { k });
				string ST = "CTL0001", DE = "CTL0002", CE = "CTL0008", CCC = "CTL0100", BS = "CTL0400", FILTER = "CTL1000";

				Assert.Equal("\r\nST\r\n", parse(ST));
				Assert.Equal("160", parse("160"));
				Assert.Equal(" > ", parse(DE));
				Assert.Equal("12", parse("12"));
				Assert.Equal(" : ", parse(DE));
				Assert.Equal("\r\n160 > 12", parse(BS));
				Assert.Equal("\r\n160 > 1", parse(BS));
				Assert.Equal("\r\n160 > ", parse(CE));
				Assert.Equal("\r\n160 > : CCC", parse(CCC).Replace(" >  :", " > :"));
				Assert.Equal("", parse(FILTER));
				Assert.True(PbxLine.Field<ToolStripLabel>(plugin, "toolStripLabel2").Enabled);
				Assert.Equal("\r\nST\r\n", parse(ST));
				Assert.Equal("AB1", parse("a-b.1"));
				Assert.Equal("[CLR]", parse("CTL0800"));
			}
		}
	}
}

namespace MAT.Tests
{
	using System.Diagnostics;
	using System.Linq;

	/// <summary>F1 on the console, script, SLV and licence windows starts the help viewer.</summary>
	[Collection("Host")]
	public class CmdPluginHelpTests
	{
		[Theory]
		[InlineData("Command.dll", "h_command")]
		[InlineData("Script.dll", "h_script")]
		[InlineData("Slv.dll", "h_slv")]
		[InlineData("SoftwareAuth.dll", "h_softwareauth")]
		public void F1_StartsHelpViewerAtThePluginsPosition(string dll, string position)
		{
			using (Host host = new Host(PbxLine.Dialogs(f => { })))
			{
				Form plugin = PbxLine.Open<Form>(host, dll);
				plugin.GetType().GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(plugin, new object[] { new KeyEventArgs(Keys.F1) });
				string[] viewers = null;
				for (int i = 0; i < 50 && (viewers = Viewers(position)).Length == 0; i++) Host.Pump(100);
				foreach (string pid in viewers) Process.GetProcessById(int.Parse(pid)).Kill();
				Assert.Single(viewers);
				Assert.Empty(host.Messages);
			}
		}

		static string[] Viewers(string position)
		{
			return Directory.GetDirectories("/proc").Where(d =>
			{
				try { string c = File.ReadAllText(d + "/cmdline"); return c.Contains("DisplayHelp.exe") && c.Contains("USERGUID.PDF") && c.Contains(position); } catch { return false; }
			}).Select(Path.GetFileName).ToArray();
		}
	}
}

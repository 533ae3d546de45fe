using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Xunit;

namespace MAT.Tests
{
	/// <summary>Every test that starts the host joins this collection: one host at a time.</summary>
	[CollectionDefinition("Host", DisableParallelization = true)]
	public class HostCollection { }

	/// <summary>
	/// Starts the program in this process as "cd bin &amp;&amp; mono MATApp.exe" does: the test
	/// output folder is the program folder and the current folder, MATBase loads the modules of
	/// database\IPSMATModules.xml, and the dialogs it opens (the logon first) are answered on the
	/// UI thread by a timer while the host lives. Dispose closes the main window as the user does
	/// and waits for PAM.exe to end.
	/// </summary>
	public sealed class Host : IDisposable
	{
		/// <summary>The account shipped in userdb\MatAccount.xml.</summary>
		public const string User = "admin", Password = "admin123";
		public static readonly string AppDir = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\');

		/// <summary>The main window; null when the start ended without one.</summary>
		public MATApp.MATBase Main { get; private set; }
		/// <summary>Texts of the message boxes shown, in order (each is answered with MessageAnswer).</summary>
		public readonly List<string> Messages = new List<string>();
		public DialogResult MessageAnswer = DialogResult.OK;

		private readonly Action<Form> onDialog;
		private readonly HashSet<Form> inHand = new HashSet<Form>();
		private readonly Timer watch;

		// Mono takes the program folder (Application.ExecutablePath) from the process's first
		// argument, which here is the test host; it is set to the program as "mono MATApp.exe" does.
		[DllImport("__Internal")]
		private static extern int mono_runtime_set_main_args(int argc, string[] argv);

		/// <param name="onDialog">answers each open dialog but the message boxes, the logon too
		/// (Host.LogOn); the default logs on with the shipped account</param>
		/// <param name="workDir">the current folder (default the program folder)</param>
		/// <param name="args">the command line</param>
		public Host(Action<Form> onDialog = null, string workDir = null, params string[] args)
		{
			mono_runtime_set_main_args(1, new[] { Path.Combine(AppDir, "MATApp.exe") });
			// The program runs once per process: each start here begins with the statics a new
			// process has (the /C account, the open line's account and data, the link to PAM).
			foreach (Type type in new[] { typeof(NORREVO.OPProperties), typeof(MAT.Application.frmConnect), typeof(MAT.Application.frmPBXCom) })
			{
				foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(f => !f.IsLiteral && !f.IsInitOnly))
					field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
				type.TypeInitializer?.Invoke(null, null);
			}
			Environment.CurrentDirectory = workDir ?? AppDir;
			NORREVO.OPProperties.AppFullPath = AppDir;
			this.onDialog = onDialog ?? (f => { if (f.Name == "MatLogonGui") LogOn(f, User, Password); });
			watch = Watch();
			MATApp.MATBase main = new MATApp.MATBase(new ReadOnlyCollection<string>(args));
			if (main.InitializeState)
			{
				Main = main;
				main.Show();
				Pump(500);
			}
		}

		/// <summary>Fills in the logon dialog and presses OK.</summary>
		public static void LogOn(Form logon, string user, string password)
		{
			Control(logon, "tbExUserName").Text = user;
			Control(logon, "tbExPasswd").Text = password;
			((Button)Control(logon, "btOk")).PerformClick();
		}

		public static Control Control(Form form, string name)
		{
			return form.Controls.Find(name, true)[0];
		}

		/// <summary>Runs the message loop of this (the UI) thread for a while.</summary>
		public static void Pump(int ms)
		{
			DateTime end = DateTime.Now.AddMilliseconds(ms);
			while (DateTime.Now < end)
			{
				System.Windows.Forms.Application.DoEvents();
				System.Threading.Thread.Sleep(20);
			}
		}

		/// <summary>True while a PAM.exe of this program folder runs.</summary>
		public static bool PamRunning()
		{
			string pam = Path.Combine(AppDir, "PAM.exe");
			return Directory.GetDirectories("/proc").Any(d =>
			{
				try { return File.ReadAllText(d + "/cmdline").Contains(pam); } catch { return false; }
			});
		}

		/// <summary>
		/// A timer that answers the dialogs; Mono does not run a busy timer's Tick again, so each
		/// answer that opens a nested dialog runs under a timer of its own.
		/// </summary>
		private Timer Watch()
		{
			Timer timer = new Timer();
			timer.Interval = 100;
			timer.Tick += delegate { AnswerDialogs(); };
			timer.Start();
			return timer;
		}

		private void AnswerDialogs()
		{
			foreach (Form form in System.Windows.Forms.Application.OpenForms.Cast<Form>().ToList())
			{
				if (form == Main || !form.Visible || !inHand.Add(form)) continue;
				using (Watch())
				{
					FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
					if (text == null)
					{
						onDialog(form);
					}
					else
					{
						Messages.Add((string)text.GetValue(form));
						// Mono's Yes/No buttons carry no DialogResult; their text names the answer.
						Button button = form.Controls.OfType<Button>().FirstOrDefault(b => b.DialogResult == MessageAnswer || b.Text.Replace("&", "") == MessageAnswer.ToString());
						if (button != null) button.PerformClick(); else form.Close();
					}
				}
				inHand.Remove(form);
			}
		}

		/// <summary>Closes the main window as the user does and waits for PAM.exe to end.</summary>
		public void Dispose()
		{
			if (Main != null && !Main.IsDisposed)
			{
				Main.Close();
				if (Main.Visible)
				{
					// A window kept open (a plugin's question answered No): the link to PAM.exe ends
					// as the program's close ends it, so that the next start can link again.
					MAT.Interface.CArgs args = new MAT.Interface.CArgs();
					Main.SendMessage((int)MAT.Events.PBX.StopPAM, ref args);
				}
				Main.Dispose();
			}
			for (int i = 0; i < 100 && PamRunning(); i++) Pump(100);
			watch.Dispose();
			// What a failed test leaves behind (windows, PAM.exe and PIM.exe of this program
			// folder) is ended here, so that the next test starts as the program does.
			foreach (Form form in System.Windows.Forms.Application.OpenForms.Cast<Form>().ToList()) form.Dispose();
			foreach (string d in Directory.GetDirectories("/proc"))
			{
				try
				{
					string cmd = File.ReadAllText(d + "/cmdline");
					if (cmd.Contains(Path.Combine(AppDir, "PAM.exe")) || cmd.Contains(Path.Combine(AppDir, "PIM.exe")))
						System.Diagnostics.Process.GetProcessById(int.Parse(Path.GetFileName(d))).Kill();
				}
				catch { }
			}
			// The closed windows' fonts are finalized here, between tests: libgdiplus 6.1 has aborted
			// the test process (double free in GdipDeleteFont) when the finalizer freed one mid-test.
			GC.Collect();
			GC.WaitForPendingFinalizers();
		}
	}
}

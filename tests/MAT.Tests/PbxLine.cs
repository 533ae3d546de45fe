using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using MAT.Cygnus;
using MAT.Interface;

namespace MAT.Tests
{
	/// <summary>
	/// The PBX stand-in (stubs/PbxStandIn) on a free port, with an optional seed file, and a
	/// host connected to it through the connection account "standin" (userdb\pbxconnection.xml),
	/// as a user connects: the toolbar's "connect" message and the connect dialog's OK.
	/// </summary>
	public sealed class PbxLine : IDisposable
	{
		/// <summary>A free port of this machine, taken when the line starts.</summary>
		public readonly int Port;
		public const string Account = "standin";
		public readonly Host Host;
		private readonly Process standIn;
		private readonly StringBuilder log = new StringBuilder();

		/// <summary>Answers the dialogs other than the connect and disconnect ones (a file chooser, ...).</summary>
		public Action<Form> OnDialog = f => { };

		/// <param name="seed">lines added to the stand-in's shipped memory (PbxStandIn.dat)</param>
		public PbxLine(params string[] seed) : this(true, seed)
		{
		}

		/// <param name="connect">false: the stand-in and the account only, no host</param>
		public PbxLine(bool connect, params string[] seed)
		{
			System.Net.Sockets.TcpListener probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
			probe.Start();
			Port = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			string file = Path.Combine(Path.GetTempPath(), "standin.dat");
			File.WriteAllLines(file, File.ReadAllLines(Path.Combine(Host.AppDir, "PbxStandIn.dat")).Concat(seed));
			// The stand-in is built into the program folder bin/ (the test folder gets only its data).
			string exe = Path.GetFullPath(Path.Combine(Host.AppDir, "..", "..", "..", "bin", "PbxStandIn.exe"));
			standIn = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + Port + " \"" + file + "\"")
			{
				UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true,
			});
			standIn.OutputDataReceived += (s, e) => { lock (log) log.AppendLine(e.Data); };
			standIn.BeginOutputReadLine();
			for (int i = 0; i < 100 && !Log.Contains("PBX stand-in"); i++) System.Threading.Thread.Sleep(50);

			NORREVO.OPProperties.AppFullPath = Host.AppDir;
			ComDataCollection list = new ComDataCollection();
			list.Add(new ComData { ConnectionAccount = Account, IPAddress = "127.0.0.1", IPPort = Port.ToString(), PBXPassword = "1234" });
			MAT.Application.ConnAccount.SaveConnAcnt(list);
			if (!connect) return;

			// The account on the command line connects at once; the connect and disconnect dialogs are answered.
			Host = new Host(Dialogs(f =>
			{
				if (f.Text == "Disconnect") ((Button)f.AcceptButton).PerformClick();
				else if (f.Text != "Connect") OnDialog(f);
				if (f.Text != "Connect") return;
				f.Controls.OfType<ComboBox>().First().SelectedItem = Account;
				f.Controls.OfType<TextBox>().First().Text = "1234";
				((Button)f.AcceptButton).PerformClick();
			}), null, "/C" + Account);
			if (!Wait(() => NORREVO.OPProperties.ConnectAccount == Account, 30000))
				throw new InvalidOperationException("not connected: " + string.Join(" | ", Host.Messages) + " || " + Log);
		}

		/// <summary>The index-th message box shown (waits for it; null when none came).</summary>
		public string Message(int index, int ms = 20000)
		{
			Wait(() => Host.Messages.Count > index, ms);
			return Host.Messages.Count > index ? Host.Messages[index] : null;
		}

		/// <summary>Posts a PBX request as a plugin does (In = {PAM code, request}) and returns the answered request.</summary>
		public T Request<T>(MAT.Cygnus.PAM code, T request)
		{
			CArgs args = new CArgs();
			args.SetInArguments(code, request);
			object answer = null;
			Host.Main.PostMessage((int)MAT.Events.PBX.INVOKE, args, a => answer = a.Out[0]);
			if (!Wait(() => answer != null, 60000)) throw new TimeoutException("no answer: " + Log);
			return (T)answer;
		}

		/// <summary>The files of that name in the program folder's subfolder of that name, in any spelling.</summary>
		public static string[] Files(string folder, string name)
		{
			return Directory.GetDirectories(Host.AppDir).Where(d => string.Equals(Path.GetFileName(d), folder, StringComparison.OrdinalIgnoreCase))
				.Select(d => Path.Combine(d, name)).Where(File.Exists).ToArray();
		}

		/// <summary>Chooses the file in an open file dialog's window as the user does; returns the dialog.</summary>
		public static OpenFileDialog ChooseFile(Form window, string file)
		{
			OpenFileDialog dialog = Field<OpenFileDialog>(window, "owner");
			Field<ComboBox>(dialog, "fileNameComboBox").Text = file;
			Field<Button>(dialog, "openSaveButton").PerformClick();
			return dialog;
		}

		/// <summary>What the stand-in printed (one line per command it ran).</summary>
		public string Log
		{
			get { lock (log) return log.ToString(); }
		}

		public T Open<T>(string dll) where T : Form
		{
			return Open<T>(Host, dll);
		}

		/// <summary>Opens a plugin as the toolbar does and returns its window.</summary>
		public static T Open<T>(Host host, string dll) where T : Form
		{
			CArgs args = new CArgs();
			args.SetInArguments(dll, true);
			host.Main.SendMessage((int)MAT.Events.Base.LoadChildForm, ref args);
			Host.Pump(500);
			return host.Main.MdiChildren.OfType<T>().Single();
		}

		/// <summary>A text of a plugin's own resources (MAT.Application.Properties.Resources of its assembly).</summary>
		public static string Text(Type plugin, string key)
		{
			return new System.Resources.ResourceManager("MAT.Application.Properties.Resources", plugin.Assembly).GetString(key);
		}

		/// <summary>Answers the logon, then each other dialog (not the plugin windows) with the given action.</summary>
		public static Action<Form> Dialogs(Action<Form> other)
		{
			return f =>
			{
				if (f.Name == "MatLogonGui") Host.LogOn(f, Host.User, Host.Password);
				else if (!f.IsMdiChild) other(f);
			};
		}

		public static void Click(object form, string button)
		{
			Field<Button>(form, button).PerformClick();
			Host.Pump(300);
		}

		public static T Field<T>(object o, string name)
		{
			// A private field of a base class (e.g. Mono's FileDialog) is found on that class.
			for (Type t = o.GetType(); ; t = t.BaseType)
			{
				System.Reflection.FieldInfo f = t.GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
				if (f != null) return (T)f.GetValue(o);
			}
		}

		/// <summary>Holds the stand-in (SIGSTOP), so that it answers nothing, or lets it go on (SIGCONT).</summary>
		public void Hold(bool held)
		{
			Process.Start("kill", (held ? "-STOP " : "-CONT ") + standIn.Id).WaitForExit();
		}

		/// <summary>Pumps the UI thread until the condition holds (false after the timeout).</summary>
		public static bool Wait(Func<bool> done, int ms)
		{
			for (DateTime end = DateTime.Now.AddMilliseconds(ms); DateTime.Now < end; Host.Pump(100))
			{
				if (done()) return true;
			}
			return done();
		}

		public void Dispose()
		{
			Host?.Dispose();
			standIn.StandardInput.WriteLine();
			if (!standIn.WaitForExit(5000)) standIn.Kill();
		}
	}
}

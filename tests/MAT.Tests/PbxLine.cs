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

		/// <param name="seed">lines added to the stand-in's shipped memory (PbxStandIn.dat)</param>
		public PbxLine(params string[] seed)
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

			// The account on the command line connects at once; the connect and disconnect dialogs are answered.
			Host = new Host(Dialogs(f =>
			{
				if (f.Text == "Disconnect") ((Button)f.AcceptButton).PerformClick();
				if (f.Text != "Connect") return;
				f.Controls.OfType<ComboBox>().First().SelectedItem = Account;
				f.Controls.OfType<TextBox>().First().Text = "1234";
				((Button)f.AcceptButton).PerformClick();
			}), null, "/C" + Account);
			if (!Wait(() => NORREVO.OPProperties.ConnectAccount == Account, 30000))
				throw new InvalidOperationException("not connected: " + string.Join(" | ", Host.Messages) + " || " + Log);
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
			return (T)o.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance).GetValue(o);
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
			Host.Dispose();
			// What the connection set stays in the process after it; the next test starts without it.
			NORREVO.OPProperties.ConnectAccount = "";
			NORREVO.OPProperties.CPUMode = "";
			// and the account of /C, which would connect again at the next connect dialog.
			typeof(NORREVO.OPProperties).GetProperty("AutoConnectAccount").SetValue(null, "");
			standIn.StandardInput.WriteLine();
			if (!standIn.WaitForExit(5000)) standIn.Kill();
		}
	}
}

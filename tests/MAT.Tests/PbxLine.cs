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
	/// The PBX stand-in (stubs/PbxStandIn) on a port of its own, with an optional seed file, and a
	/// host connected to it through the connection account "standin" (userdb\pbxconnection.xml),
	/// as a user connects: the toolbar's "connect" message and the connect dialog's OK.
	/// </summary>
	public sealed class PbxLine : IDisposable
	{
		public const int Port = 16007;
		public const string Account = "standin";
		public readonly Host Host;
		private readonly Process standIn;
		private readonly StringBuilder log = new StringBuilder();

		/// <param name="seed">lines added to the stand-in's shipped memory (PbxStandIn.dat)</param>
		public PbxLine(params string[] seed)
		{
			string file = Path.Combine(Path.GetTempPath(), "standin.dat");
			File.WriteAllLines(file, File.ReadAllLines(Path.Combine(Host.AppDir, "PbxStandIn.dat")).Concat(seed));
			// The stand-in is built into the program folder bin/ (the test folder gets only its data).
			string exe = Path.GetFullPath(Path.Combine(Host.AppDir, "..", "..", "..", "bin", "PbxStandIn.exe"));
			standIn = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + Port + " \"" + file + "\"")
			{
				WorkingDirectory = Host.AppDir, UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true,
			});
			standIn.OutputDataReceived += (s, e) => { lock (log) log.AppendLine(e.Data); };
			standIn.BeginOutputReadLine();

			NORREVO.OPProperties.AppFullPath = Host.AppDir;
			ComDataCollection list = new ComDataCollection();
			list.Add(new ComData { ConnectionType = "TCP/IP", ConnectionAccount = Account, IPAddress = "127.0.0.1", IPPort = Port.ToString() });
			MAT.Application.ConnAccount.SaveConnAcnt(list);

			Host = new Host(f =>
			{
				if (f is MAT.Application.frmConnect) Field<Button>(f, "btnOK").PerformClick();
				else Host.LogOn(f, Host.User, Host.Password);
			});
			CArgs args = new CArgs();
			args.In.Add("connect");
			Host.Main.SendMessage((int)MAT.Events.PBX.PcConsoleConnect, ref args);
			Wait(() => NORREVO.OPProperties.ConnectAccount == Account, 30000);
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
			return (T)o.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(o);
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
			NORREVO.OPProperties.ConnectAccount = "";
			standIn.StandardInput.WriteLine();
			if (!standIn.WaitForExit(5000)) standIn.Kill();
		}
	}
}

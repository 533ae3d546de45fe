using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using MAT.Application;
using Xunit;

namespace MAT.Tests
{
	/// <summary>
	/// The batch runner Pbxi.exe (020), its Main run on this thread as "mono Pbxi.exe
	/// script" runs it, through PAM.exe and PIM.exe to the PBX stand-in.
	/// </summary>
	[Collection("Host")]
	public class PbxiTests
	{
		private readonly string folder = Path.Combine(Path.GetTempPath(), "pbxi-" + Guid.NewGuid().ToString("N"));

		// The command line Mono hands to the program (Environment.GetCommandLineArgs).
		[DllImport("__Internal")]
		private static extern int mono_runtime_set_main_args(int argc, string[] argv);

		/// <summary>
		/// Writes the script (and its other files) into a new folder, runs Pbxi.exe's Main on it
		/// until it ends, and returns the folder's log of that script (null if none).
		/// </summary>
		/// <param name="onForm">called on each form it shows, on this thread</param>
		private string Run(string script, string lines, Action<Form> onForm = null, params string[] files)
		{
			Directory.CreateDirectory(Path.Combine(folder, "logs"));
			Directory.CreateDirectory(Path.Combine(folder, "out"));
			File.WriteAllText(Path.Combine(folder, script), lines);
			for (int i = 0; i < files.Length; i += 2) File.WriteAllText(Path.Combine(folder, files[i]), files[i + 1]);
			mono_runtime_set_main_args(2, new[] { Path.Combine(Host.AppDir, "Pbxi.exe"), Path.Combine(folder, script) });
			DateTime end = DateTime.Now.AddMinutes(2);
			using (Timer timer = new Timer { Interval = 100 })
			{
				timer.Tick += delegate
				{
					foreach (Form form in System.Windows.Forms.Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList()) onForm?.Invoke(form);
					if (DateTime.Now > end) System.Windows.Forms.Application.Exit();
				};
				timer.Start();
				typeof(MAT.Application.Pbxi.PBXComi).Assembly.EntryPoint.Invoke(null, null);
			}
			string log = Directory.GetFiles(folder, Path.GetFileNameWithoutExtension(script) + ".log", SearchOption.AllDirectories).SingleOrDefault();
			return log == null ? null : File.ReadAllText(log);
		}

		private static string PbxiLog()
		{
			string file = Path.Combine(Host.AppDir, "Pbxi.log");
			return File.Exists(file) ? File.ReadAllText(file) : "";
		}

		[Fact]
		public void Script_ConnectsRunsItsRowsAndScriptsAndLogsTheResults()
		{
			using (PbxLine line = new PbxLine(false))
			{
				string log = Run("job.txt", "LOG,logs\r\nCONNECT,standin\r\n0B000,90,unit\r\nSCRIPT,rates.csv,out\r\nDISCONNECT\r\n", null,
					"rates.csv", "0B000,90,\r\n9A10,0001,ABC\r\n");
				Assert.NotNull(log);
				string[] rows = log.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
				Assert.Equal(5, rows.Length);
				Assert.EndsWith("\"CONNECT\",\"standin\",\"\",\"OK\"", rows[1]);
				Assert.Equal("\"0B000\",\"90\",\"unit\"", rows[2]);
				Assert.EndsWith("\"SCRIPT\",\"" + Path.Combine(folder, "rates.csv") + "\",\"" + Path.Combine(folder, "out") + "\",\"OK\"", rows[3]);
				Assert.EndsWith("\"DISCONNECT\",\"\",\"\",\"OK\"", rows[4]);
				// The log is in a new folder under LOG's; the script's results in SCRIPT's folder.
				Assert.Single(Directory.GetDirectories(Path.Combine(folder, "logs")));
				Assert.Contains("\"9A10\",\"0001\",\"ABC\",\"OK\"", File.ReadAllText(Path.Combine(folder, "out", "rates-result.csv")));
				Assert.Contains("WRITE 9A10 0001 ABC", line.Log);
			}
		}

		[Fact]
		public void Script_NotTxtOrUnknownAccount_Fails()
		{
			using (PbxLine line = new PbxLine(false))
			{
				string before = PbxiLog();
				Assert.Null(Run("job.csv", "CONNECT,standin\r\nDISCONNECT\r\n"));
				Assert.EndsWith("Extension is wrong\r\n", PbxiLog().Substring(before.Length));

				string log = Run("job.txt", "CONNECT,nobody\r\n0B000,90,unit\r\nDISCONNECT\r\n");
				Assert.Matches("^\".*\",\"CONNECT\",\"nobody\",\"\",\"NG\"\n\"0B000\",\"90\",\"unit\"\n\"-\",\"DISCONNECT\",\"\",\"\",\"-\"\n$", log.Replace(Environment.NewLine, "\n"));
				Assert.DoesNotContain("connected", line.Log);
			}
		}

		[Fact]
		public void Cancel_StopsTheRunWithUserCancel()
		{
			using (PbxLine line = new PbxLine(false))
			{
				bool shown = false;
				string log = Run("job.txt", "CONNECT,standin\r\nSCRIPT,long.csv,out\r\nDISCONNECT\r\n", form =>
				{
					Busy busy = form as Busy;
					// Cancel once the script has sent some rows.
					if (busy == null || shown || line.Log.Split('\n').Count(l => l.StartsWith("READ 0B000 90")) < 10) return;
					shown = true;
					busy.btnCancel.PerformClick();
				}, "long.csv", string.Concat(Enumerable.Repeat("0B000,90,\r\n", 20000)));
				Assert.True(shown);
				Assert.Contains("\"SCRIPT\",\"" + Path.Combine(folder, "long.csv") + "\",\"" + Path.Combine(folder, "out") + "\",\"USER CANCEL\"", log);
				Assert.Contains("\"DISCONNECT\",\"\",\"\",\"OK\"", log);
			}
		}
	}
}

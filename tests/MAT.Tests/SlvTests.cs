using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using MAT.Application;
using Xunit;

namespace MAT.Tests
{
	/// <summary>Office data save, load and verify (Slv.dll), its file checks.</summary>
	[Collection("Host")]
	public class SlvTests
	{
		/// <summary>
		/// An office data file as PIM writes it: 64-byte header (office name at 3, 20-byte date at 36, area count at 59),
		/// 7-byte area entries from 60 (number, 6-byte length), then per area a 7-byte comment, the
		/// data and the end mark FF FF FF 00 00.
		/// </summary>
		public static string Syd(string name, byte firstByte = 0, byte endMark = 0xFF, params byte[] areas)
		{
			List<byte> f = new List<byte>(new byte[60]);
			f[0] = firstByte;
			byte[] office = Encoding.UTF8.GetBytes("Office A"), date = Encoding.UTF8.GetBytes("2024/03/15  12:30:00");
			for (int i = 0; i < office.Length; i++) f[3 + i] = office[i];
			for (int i = 0; i < date.Length; i++) f[36 + i] = date[i];
			f[59] = (byte)areas.Length;
			foreach (byte a in areas) f.AddRange(new byte[] { a, 4, 0, 0, 0, 0, 0 });
			foreach (byte a in areas)
			{
				f.AddRange(new byte[7]);
				f.AddRange(new byte[] { 1, 2, 3, a });
				f.AddRange(new byte[] { endMark, 0xFF, 0xFF, 0, 0 });
			}
			string file = Path.Combine(Path.GetTempPath(), name);
			File.WriteAllBytes(file, f.ToArray());
			return file;
		}

		static string Text(string key)
		{
			return PbxLine.Text(typeof(SlvGui), key);
		}

		[Fact]
		public void Load_FileFailingHeaderOrFormatIsRefusedBeforeSending()
		{
			using (Host host = new Host(PbxLine.Dialogs(f => { })))
			{
				host.MessageAnswer = DialogResult.Yes;
				SlvGui slv = PbxLine.Open<SlvGui>(host, "Slv.dll");
				PbxLine.Click(slv, "btMenuLoad");
				TextBox file = PbxLine.Field<TextBox>(slv, "txtLoadFileName");

				file.Text = Syd("header.syd", 1, 0xFF, 1);
				PbxLine.Click(slv, "btLoad");
				Assert.Equal(new[] { Text("E0004") }, host.Messages);

				// A good header is shown (the first press only refreshes the display), then the
				// format walk finds a wrong end mark.
				host.Messages.Clear();
				file.Text = Syd("format.syd", 0, 0xFE, 1, 81);
				PbxLine.Click(slv, "btLoad");
				Assert.Equal("Office A", PbxLine.Field<TextBox>(slv, "txtLoadOfficeName").Text);
				Assert.Equal("1,81", PbxLine.Field<TextBox>(slv, "txtLoadAreaNum").Text);
				Assert.Equal("-", PbxLine.Field<TextBox>(slv, "txtLoadAreaName").Text);
				PbxLine.Click(slv, "btLoad");
				Assert.True(PbxLine.Wait(() => host.Messages.Count == 4, 10000));
				Assert.Equal(new[] { Text("M0005"), Text("M0016"), Text("M0005"), Text("E0005") }, host.Messages);
				Assert.True(PbxLine.Field<Button>(slv, "btLoad").Enabled);

				// A whole file passes the walk and stops only at the connection.
				host.Messages.Clear();
				file.Text = Syd("good.syd", 0, 0xFF, 81);
				PbxLine.Click(slv, "btLoad");
				Assert.Equal("81", PbxLine.Field<TextBox>(slv, "txtLoadAreaNum").Text);
				Assert.Equal(Text("AREA0081"), PbxLine.Field<TextBox>(slv, "txtLoadAreaName").Text);
				PbxLine.Click(slv, "btLoad");
				Assert.True(PbxLine.Wait(() => host.Messages.Count == 4, 10000));
				Assert.Equal(NORREVO.Common.Message.GetMessage("E031"), host.Messages[3]);
			}
		}

		[Fact]
		public void SaveLoadVerify_AgainstThePbx()
		{
			string saved = Path.Combine(Path.GetTempPath(), "office.syd");
			File.Delete(saved);
			using (PbxLine line = new PbxLine("AREA 192 1 1 4", "AREA 192 2 1 4", "AREA 192 3 1 4", "AREA 192 4 1 4", "AREA 192 80 1 4", "AREA 192 81 1 4"))
			{
				Host host = line.Host;
				host.MessageAnswer = DialogResult.Yes;
				SlvGui slv = line.Open<SlvGui>("Slv.dll");
				PbxLine.Click(slv, "btMenuSave");
				PbxLine.Field<TextBox>(slv, "txtSaveOfficeName").Text = "Office B";
				PbxLine.Field<TextBox>(slv, "txtSaveFileName").Text = saved;
				PbxLine.Click(slv, "btSave");
				Assert.True(PbxLine.Wait(() => host.Messages.Count >= 2, 60000), string.Join("|", host.Messages));
				Assert.Equal(new[] { Text("M0001"), Text("M0002") }, host.Messages);
				Assert.True(File.Exists(saved));

				host.Messages.Clear();
				// Each panel comes back after its callback's message box, as a user sees.
				Assert.True(PbxLine.Wait(() => PbxLine.Field<Button>(slv, "btSaveBack").Enabled, 10000));
				PbxLine.Click(slv, "btSaveBack");
				PbxLine.Click(slv, "btMenuLoad");
				PbxLine.Field<TextBox>(slv, "txtLoadFileName").Text = saved;
				PbxLine.Click(slv, "btLoad");
				Assert.Equal("Office B", PbxLine.Field<TextBox>(slv, "txtLoadOfficeName").Text);
				PbxLine.Click(slv, "btLoad");
				// Loaded: the backup of the PBX (@BK) runs to its end, then the system is reset (yes).
				Assert.True(PbxLine.Wait(() => host.Messages.Count >= 7, 60000), string.Join("|", host.Messages));
				Assert.Contains("WRITE EC6 0 0", line.Log);
				Assert.Equal(new[] { Text("M0017"), Text("M0005"), Text("M0016"), Text("M0017"), Text("M0005"), Text("M0014"), Text("M0015") }, host.Messages);

				host.Messages.Clear();
				Assert.True(PbxLine.Wait(() => PbxLine.Field<Button>(slv, "btLoadBack").Enabled, 10000));
				PbxLine.Click(slv, "btLoadBack");
				PbxLine.Click(slv, "btMenuVerify");
				PbxLine.Field<TextBox>(slv, "txtVerifyFileName").Text = saved;
				PbxLine.Click(slv, "btVerify");
				PbxLine.Click(slv, "btVerify");
				Assert.True(PbxLine.Wait(() => host.Messages.Count >= 4, 60000), string.Join("|", host.Messages));
				Assert.Equal(new[] { Text("M0009"), Text("M0016"), Text("M0009"), Text("M0010") }, host.Messages);
				Assert.Equal(Text("M0010"), PbxLine.Field<Label>(slv, "lbVerifyResult").Text);
				Assert.Equal("", PbxLine.Field<LinkLabel>(slv, "lklbVerifyLogFile").Text);

				// The file changed so that it differs from the PBX: the differences are written to the log, which the link opens.
				host.Messages.Clear();
				byte[] other = File.ReadAllBytes(saved);
				for (int i = 0; ; i++)
				{
					// the data of area 1's block 1 (1, 0, area 1, processor 192, then 0; a record's header has the area there)
					if (other[i] == 1 && other[i + 1] == 0 && other[i + 2] == 1 && other[i + 3] == 192 && other[i + 4] == 0) { other[i] = 9; break; }
				}
				File.WriteAllBytes(saved, other);
				Assert.True(PbxLine.Wait(() => PbxLine.Field<Button>(slv, "btVerify").Enabled, 10000));
				PbxLine.Click(slv, "btVerify");
				Assert.True(PbxLine.Wait(() => host.Messages.Count >= 2, 60000), string.Join("|", host.Messages));
				Assert.Equal(new[] { Text("M0009"), Text("M0011") }, host.Messages);
				string log = PbxLine.Field<LinkLabel>(slv, "lklbVerifyLogFile").Text;
				Assert.Equal(Path.Combine(Host.AppDir, "pbxfiles", PbxLine.Account + "-Verify.log"), log.Replace('\\', '/'));
				Assert.Contains("Area/block:  1/00000001", File.ReadAllText(log));
			}
		}

		// Save: the file name, the area number (1-255 when typed) and the connection are checked.
		[Fact]
		public void Save_InputChecks()
		{
			using (Host host = new Host(PbxLine.Dialogs(f => { })))
			{
				host.MessageAnswer = DialogResult.Yes;
				SlvGui slv = PbxLine.Open<SlvGui>(host, "Slv.dll");
				PbxLine.Click(slv, "btMenuSave");
				Assert.Equal("1,2,3,4,80,81", PbxLine.Field<TextBox>(slv, "txtSaveAreaNum").Text);
				PbxLine.Click(slv, "btSave");
				PbxLine.Field<TextBox>(slv, "txtSaveFileName").Text = Path.Combine(Path.GetTempPath(), "new.syd");
				File.Delete(Path.Combine(Path.GetTempPath(), "new.syd"));
				ComboBox area = PbxLine.Field<ComboBox>(slv, "cbSaveAreaName");
				area.SelectedIndex = area.Items.Count - 1;
				typeof(SlvGui).GetMethod("cbAreaName_SelectionChangeCommitted", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
					.Invoke(slv, new object[] { area, System.EventArgs.Empty });
				TextBox number = PbxLine.Field<TextBox>(slv, "txtSaveAreaNum");
				Assert.False(number.ReadOnly);
				number.Text = "256";
				PbxLine.Click(slv, "btSave");
				number.Text = "255";
				PbxLine.Click(slv, "btSave");
				string e012 = NORREVO.Common.Message.GetMessage("E012");
				Assert.Equal(new[] { e012, e012, Text("M0001"), NORREVO.Common.Message.GetMessage("E031") }, host.Messages);
			}
		}
	}
}

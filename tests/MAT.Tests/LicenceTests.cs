/*
 * Builds licence files byte by byte and drives the licence plugin's wizard pages with them,
 * checking the messages it shows and the page it reaches. Ldt makes one data block with a check
 * byte, and Lic packs two such blocks behind a hardware key and an activation code. Some tests run
 * against a PbxLine, and others run against a bare Host with no connection, where registering ends
 * in E031. Host.Messages collects each message box text in order. MessageAnswer is set to Yes for
 * the questions and then back to OK.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using MAT.Application;
using Xunit;

namespace MAT.Tests
{
	/// <summary>Licence authorisation (SoftwareAuth.dll), its file checks.</summary>
	[Collection("Host")]
	public class LicenceTests
	{
		static void Put(byte[] b, int at, string text)
		{
			// This throws if the encoded text runs past the end of the array, so every offset plus
			// length must fit the block.
			Encoding.UTF8.GetBytes(text).CopyTo(b, at);
		}

		/// <summary>
		/// A licence data block (.ldt, 539 bytes): time at 0, order number at 12, comment at 44,
		/// data name at 132, software key pieces in 194-233 (the last two bytes of the name field), and
		/// the check byte at 128 + 408 that makes the 539 bytes sum to 0 (mod 256).
		/// </summary>
		public static byte[] Ldt(string name)
		{
			byte[] b = new byte[539];
			Put(b, 0, "202403151230");
			Put(b, 12, "ORDER-1".PadRight(32));
			Put(b, 44, "COMMENT".PadRight(64));
			// The name is padded to 62 bytes, so the key field at 194 follows it directly (132 +
			// 62 = 194).
			Put(b, 132, name.PadRight(62));
			Put(b, 194, "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZabcd");
			// The byte at 536 is still zero here, because the key text ends at 234. The sum
			// therefore covers only the other bytes.
			int sum = 0;
			for (int i = 0; i < b.Length; i++) sum += b[i];
			// For example, a sum of 1000 gives 1000 % 256 = 232, and the check byte is 24, so the
			// total is 1024 ≡ 0. A sum that is already 0 mod 256 gives 256, which the cast turns
			// into 0.
			b[536] = (byte)(256 - sum % 256);
			return b;
		}

		static string Write(string name, byte[] data)
		{
			string file = Path.Combine(Path.GetTempPath(), name);
			File.WriteAllBytes(file, data);
			return file;
		}

		static string Text(string key)
		{
			return PbxLine.Text(typeof(LicenseAuthPlugin), key);
		}

		static byte[] Lic(string hkc)
		{
			// The layout is the key padded to 28 at 0, the activation code at 36, SYSTEM at
			// 52..590 and CAPACITY at 591..1129. One spare byte brings the total to 1131; a
			// 1130-byte file is refused.
			byte[] lic = new byte[1131];
			Put(lic, 0, hkc.PadRight(28));
			Put(lic, 36, "ABCD1234EFGH5678");
			Ldt("SYSTEM").CopyTo(lic, 52);
			Ldt("CAPACITY").CopyTo(lic, 591);
			return lic;
		}

		// The file's hardware key differs from the PBX's: asked (MS024); in memory mode 01 it
		// stops (MS025), otherwise asked again (MS026) and the blocks are uploaded for a temporary
		// activation; the PBX refuses the upload.
		[Theory]
		[InlineData("00000000001", new[] { "MS024", "MS025" }, false)]
		[InlineData("00000000002", new[] { "MS024", "MS026", "ES004" }, true)]
		public void Lic_HardwareKeyMismatch_AskedByMemoryMode_UploadRefused(string memoryMode, string[] messages, bool uploaded)
		{
			using (PbxLine line = new PbxLine("F53 1296 " + memoryMode))
			{
				Host host = line.Host;
				host.MessageAnswer = DialogResult.Yes;
				LicenseAuthPlugin auth = line.Open<LicenseAuthPlugin>("SoftwareAuth.dll");
				PbxLine.Click(auth, "Button_TypeSelect_Next");
				PbxLine.Field<TextBox>(auth, "textBox_lic_file").Text = Write("other.lic", Lic("FFFFFFFFFFFF"));
				PbxLine.Click(auth, "Button_lic_select_Next");
				PbxLine.Click(auth, "Button_lic_confirm_Register");
				// Up to 60 s for the expected count. The extra pump lets any further message
				// arrive, so the exact comparison below catches extras.
				Assert.True(PbxLine.Wait(() => host.Messages.Count >= messages.Length, 60000), line.Log);
				Host.Pump(500);
				Assert.Equal(Array.ConvertAll(messages, Text), host.Messages);
				Assert.Equal(uploaded, line.Log.Contains("licence upload refused"));
				Assert.DoesNotContain("F83", line.Log);
				host.MessageAnswer = DialogResult.OK;
			}
		}

		// .ldt: registering, the activation code and the delete reach the PBX; the PBX's keys
		// (LKEY: F8B, LLIC: F89) are read and shown with the activation code page.
		[Fact]
		public void Ldt_RegisterAndActivationRefused_DeleteDone()
		{
			using (PbxLine line = new PbxLine("F8B 001 0123456789ABCDEFGHIJ", "F89 001 SYSTEM:A", "F89 002 CAPACITY:B"))
			{
				Host host = line.Host;
				host.MessageAnswer = DialogResult.Yes;
				LicenseAuthPlugin auth = line.Open<LicenseAuthPlugin>("SoftwareAuth.dll");
				PbxLine.Field<RadioButton>(auth, "rB_la").Checked = true;
				PbxLine.Click(auth, "Button_TypeSelect_Next");
				PbxLine.Click(auth, "Button_Menu_next_select");
				// With a connection the PBX box starts checked. Without one it starts unchecked,
				// as Ldt_FileChecks_ByteSumZero asserts.
				Assert.True(PbxLine.Field<CheckBox>(auth, "CheckBox_config_pbx").Checked);
				PbxLine.Field<TextBox>(auth, "TextBox_select_file").Text = Write("good.ldt", Ldt("SYSTEM"));
				PbxLine.Click(auth, "Button_select_next");
				// The page change is polled rather than asserted at once.
				Assert.True(PbxLine.Wait(() => PbxLine.Field<string>(auth, "now_dsp") == "Reg", 30000));
				PbxLine.Click(auth, "Button_reg_register");
				PbxLine.Click(auth, "Button_reg_conf_complete");
				Assert.True(PbxLine.Wait(() => host.Messages.Count > 0, 30000), line.Log);
				Assert.Contains("licence upload refused", line.Log);

				PbxLine.Click(auth, "Button_reg_conf_Cancel");
				PbxLine.Field<RadioButton>(auth, "RadioButton_menu_Set").Checked = true;
				PbxLine.Click(auth, "Button_Menu_next_select");
				Assert.True(PbxLine.Wait(() => PbxLine.Field<string>(auth, "now_dsp") == "Set", 30000));
				// Only the first 12 characters of the 20-character F8B key appear as the hardware
				// key.
				Assert.Equal("0123456789AB", PbxLine.Field<TextBox>(auth, "textBox_Hard_Key_Cord").Text);
				DataGridView keys = PbxLine.Field<DataGridView>(auth, "dataGridView_reg_PBX");
				Assert.Equal(new[] { "001", "SYSTEM", NORREVO.Common.Scramble.SetScramble("0123456789ABCDEFGHIJ", true), Text("MS014") },
					keys.Rows[0].Cells.Cast<DataGridViewCell>().Select(c => (string)c.Value));
				// Only entry 001 has an F8B line, so the key cell for CAPACITY stays null.
				Assert.Equal(new[] { "002", "CAPACITY", null, Text("MS015") }, keys.Rows[1].Cells.Cast<DataGridViewCell>().Select(c => (string)c.Value));
				PbxLine.Field<TextBox>(auth, "textbox_set_code").Text = "ABCD-1234-EFGH-5678";
				PbxLine.Click(auth, "Button_set_setup");
				Assert.True(PbxLine.Wait(() => host.Messages.Count > 1, 30000), line.Log);
				Assert.Contains("licence activation refused", line.Log);

				PbxLine.Click(auth, "Button_set_Cancel");
				PbxLine.Click(auth, "Button_menu_next_del");
				Assert.True(PbxLine.Wait(() => PbxLine.Field<string>(auth, "now_dsp") == "Delete", 30000));
				PbxLine.Click(auth, "Button_delete_delete");
				Assert.True(PbxLine.Wait(() => host.Messages.Count > 2, 30000), line.Log);
				// There is one message per step, in order: the refused upload, the refused
				// activation and the delete.
				Assert.Equal(new[] { Text("ES004"), Text("ES007"), Text("MS003") }, host.Messages);
				Assert.Contains("DELETE F8A 999", line.Log);
				host.MessageAnswer = DialogResult.OK;
			}
		}

		[Fact]
		public void Lic_FileChecks_ContentShown_TempCopiesDeleted()
		{
			byte[] lic = Lic("0123456789AB");
			// There is no PbxLine here, so the wizard runs without a PBX connection and the dialog
			// handler answers nothing itself.
			using (Host host = new Host(PbxLine.Dialogs(f => { })))
			{
				LicenseAuthPlugin auth = PbxLine.Open<LicenseAuthPlugin>(host, "SoftwareAuth.dll");
				PbxLine.Click(auth, "Button_TypeSelect_Next");
				TextBox file = PbxLine.Field<TextBox>(auth, "textBox_lic_file");
				// The names are checked in this order: empty gives ES001, a missing file ES003,
				// the .txt extension ES002 and the 1130-byte file ES002.
				foreach (string name in new[] { "", "/no/such.lic", Write("a.txt", lic), Write("short.lic", new byte[1130]) })
				{
					file.Text = name;
					PbxLine.Click(auth, "Button_lic_select_Next");
				}
				Assert.Equal(new[] { Text("ES001"), Text("ES003"), Text("ES002"), Text("ES002") }, host.Messages);

				host.Messages.Clear();
				file.Text = Write("site.lic", lic);
				PbxLine.Click(auth, "Button_lic_select_Next");
				Assert.Empty(host.Messages);
				Assert.Equal("lic_confirm", PbxLine.Field<string>(auth, "now_dsp"));
				Assert.Equal("0123456789AB", PbxLine.Field<TextBox>(auth, "tB_Hard").Text);
				Assert.Equal("ABCD-1234-EFGH-5678", PbxLine.Field<TextBox>(auth, "tB_Activ").Text);
				Assert.StartsWith("SYSTEM ", PbxLine.Field<TextBox>(auth, "tB_sys_license").Text);
				Assert.StartsWith("CAPACITY ", PbxLine.Field<TextBox>(auth, "tB_exten_license").Text);
				Assert.Equal("2024/03/15 12:30", PbxLine.Field<TextBox>(auth, "tB_sys_time").Text);
				lic_Once_Registration once = PbxLine.Field<lic_Once_Registration>(auth, "lic_once_data");
				Assert.True(File.Exists(once.System_ldt_file_name) && File.Exists(once.Capacity_ldt_file_name));
				// The CAPACITY block copied out of bytes 591..1129 must match what Ldt wrote, byte
				// for byte.
				Assert.Equal(Ldt("CAPACITY"), File.ReadAllBytes(once.Capacity_ldt_file_name));

				// Registering needs the PBX; cancelling deletes the block copies.
				PbxLine.Click(auth, "Button_lic_confirm_Register");
				// Without a connection, registering shows the common E031 message and stays on the
				// page.
				Assert.Equal(new[] { NORREVO.Common.Message.GetMessage("E031") }, host.Messages);
				PbxLine.Click(auth, "Button_lic_confirm_Cancel");
				Assert.False(File.Exists(once.System_ldt_file_name) || File.Exists(once.Capacity_ldt_file_name));
				Assert.Equal("Type_select", PbxLine.Field<string>(auth, "now_dsp"));
			}
		}

		[Fact]
		public void Ldt_FileChecks_ByteSumZero()
		{
			byte[] good = Ldt("SYSTEM"), bad = (byte[])good.Clone(), check = (byte[])good.Clone();
			// Adding one to any byte, the data or the check byte itself, makes the sum 1 mod 256.
			// Both files must therefore give ES009.
			bad[300]++;
			check[536]++;
			using (Host host = new Host(PbxLine.Dialogs(f => { })))
			{
				LicenseAuthPlugin auth = PbxLine.Open<LicenseAuthPlugin>(host, "SoftwareAuth.dll");
				PbxLine.Field<RadioButton>(auth, "rB_la").Checked = true;
				PbxLine.Click(auth, "Button_TypeSelect_Next");
				// Without a connection only choosing a file and the centre page are offered.
				Assert.False(PbxLine.Field<RadioButton>(auth, "RadioButton_menu_Set").Enabled);
				Assert.False(PbxLine.Field<Button>(auth, "Button_menu_next_del").Enabled);
				PbxLine.Click(auth, "Button_Menu_next_select");
				Assert.False(PbxLine.Field<CheckBox>(auth, "CheckBox_config_pbx").Checked);
				TextBox file = PbxLine.Field<TextBox>(auth, "TextBox_select_file");
				// In order: the missing file gives ES003, the wrong extension gives the common
				// E016 and both broken sums give ES009.
				foreach (string name in new[] { "/no/such.ldt", Write("a.txt", good), Write("check.ldt", check), Write("bad.ldt", bad) })
				{
					file.Text = name;
					PbxLine.Click(auth, "Button_select_next");
				}
				Assert.Equal(new[] { Text("ES003"), NORREVO.Common.Message.GetMessage("E016"), Text("ES009"), Text("ES009") }, host.Messages);

				host.Messages.Clear();
				file.Text = Write("good.ldt", good);
				PbxLine.Click(auth, "Button_select_next");
				Assert.Empty(host.Messages);
				Assert.Equal("Reg", PbxLine.Field<string>(auth, "now_dsp"));
				Assert.StartsWith("SYSTEM ", PbxLine.Field<TextBox>(auth, "textBox_Data_Name").Text);
				Assert.Equal("ORDER-1", PbxLine.Field<TextBox>(auth, "textBox_Order_Number").Text);
				Assert.Equal("good.ldt", PbxLine.Field<TextBox>(auth, "textBox_file_name").Text);
				Assert.NotEqual("", PbxLine.Field<TextBox>(auth, "textBox_Soft_Key_Code").Text);
				Assert.True(PbxLine.Field<Label>(auth, "label_infor_off2").Visible);

				PbxLine.Click(auth, "Button_reg_register");
				Assert.Equal("Reg_Conf", PbxLine.Field<string>(auth, "now_dsp"));
				PbxLine.Click(auth, "Button_reg_conf_complete");
				// The confirm page is reached offline, but completing it needs the PBX, so E031 is
				// the only message.
				Assert.Equal(new[] { NORREVO.Common.Message.GetMessage("E031") }, host.Messages);
			}
		}
	}
}

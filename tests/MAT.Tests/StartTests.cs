/*
 * Tests start the program through Host up to its main window, then its logon refusals, its close
 * and a module list that names a missing DLL. Each Host is disposed by its using block before the
 * next assertion about the stopped program. Some tests overwrite files under Host.AppDir's userdb;
 * they keep the shipped text and write it back in a finally block, so a failed assertion does not
 * leave a changed account list for the other tests in the collection.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MAT.Tests
{
	/// <summary>The program's start up to its main window, its close, and a missing module.</summary>
	[Collection("Host")]
	public class StartTests
	{
		[Fact]
		public void Start_ShippedAccountLogsOnAndMainWindowOpens()
		{
			using (Host host = new Host())
			{
				Assert.NotNull(host.Main);
				Assert.True(host.Main.Visible);
				Assert.NotEqual("", host.Main.Text);
				Assert.True(Host.Control(host.Main, "NaviPanel").Visible);
				Assert.True(Host.Control(host.Main, "MdiManageTab").Visible);
				// The menu module shows the navi's four tabs and the toolbar.
				Assert.Equal(4, ((TabControl)Host.Control(host.Main, "tabNavi")).TabCount);
				Assert.True(Host.Control(host.Main, "tsBer").Visible);
				Assert.Equal(Host.User, NORREVO.OPProperties.UserName);
				Assert.Equal("1", NORREVO.OPProperties.UserMngNumber);
				Assert.True(Host.PamRunning());
				Assert.Empty(host.Messages);
			}
		}

		[Fact]
		public void Close_EndsPamAndBoundsComeBackAtNextStart()
		{
			string conf = Path.Combine(Host.AppDir, "userdb", "PCPro.conf");
			// Deleting the settings file first means File.Exists below proves this run wrote it at
			// close.
			File.Delete(conf);
			Rectangle bounds = new Rectangle(40, 30, 900, 700);
			using (Host host = new Host())
			{
				host.Main.Bounds = bounds;
				// Pumping lets the window take the new bounds before the program closes and saves
				// them.
				Host.Pump(300);
			}
			Assert.False(Host.PamRunning());
			Assert.True(File.Exists(conf));
			using (Host host = new Host())
			{
				Assert.Equal(bounds, host.Main.Bounds);
			}
		}

		[Fact]
		public void AbsentModule_E001NamesItAndNoWindowOpens()
		{
			// A work directory of its own, so its module list can name a DLL that is not there.
			string dir = Path.Combine(Path.GetTempPath(), "mat-absent-module");
			Directory.CreateDirectory(Path.Combine(dir, "database"));
			File.WriteAllText(Path.Combine(dir, "database", "IPSMATModules.xml"),
				"<modules><x type=\"plugin\"><dll>Absent.dll</dll><form>MAT.Application.Absent</form></x></modules>");
			using (Host host = new Host(workDir: dir))
			{
				Assert.Null(host.Main);
				Assert.Contains("Absent.dll", Assert.Single(host.Messages));
				Assert.False(Host.PamRunning());
			}
		}

		[Fact]
		public void Logon_WrongPasswordIsRefusedAndCleared_CancelEndsTheProgram()
		{
			// Read inside the callback, while the logon form is still open.
			string passwordAfter = null;
			using (Host host = new Host(logon =>
			{
				Host.LogOn(logon, Host.User, "wrong1234");
				passwordAfter = Host.Control(logon, "tbExPasswd").Text;
				((Button)Host.Control(logon, "btCcl")).PerformClick();
			}))
			{
				Assert.Single(host.Messages);
				Assert.Equal("", passwordAfter);
				Assert.Null(host.Main);
				Assert.False(Host.PamRunning());
			}
		}

		[Fact]
		public void Logon_UserNameOfWrongFormatIsRefusedEvenWithItsPassword()
		{
			string accounts = Path.Combine(Host.AppDir, "userdb", "MatAccount.xml");
			string shipped = File.ReadAllText(accounts);
			// The added account has a matching password, so only the user name's format can cause
			// the refusal.
			File.WriteAllText(accounts, shipped.Replace("</ArrayOfMatAccount>",
				"<MatAccount><UserID>abcd</UserID><Password>abcd1234</Password><UserNo>2</UserNo></MatAccount></ArrayOfMatAccount>"));
			try
			{
				using (Host host = new Host(logon =>
				{
					Host.LogOn(logon, "abcd", "abcd1234");
					((Button)Host.Control(logon, "btCcl")).PerformClick();
				}))
				{
					Assert.Single(host.Messages);
					Assert.Null(host.Main);
				}
			}
			finally
			{
				File.WriteAllText(accounts, shipped);
			}
		}

		[Fact]
		public void PasswordChange_MismatchIsRefused_NewPasswordLogsOnNextTime()
		{
			string accounts = Path.Combine(Host.AppDir, "userdb", "MatAccount.xml");
			string shipped = File.ReadAllText(accounts);
			// The first change dialog gets a mismatched confirmation; the callback then switches
			// it, so a second showing would match.
			string confirm = "other123";
			try
			{
				using (Host host = new Host(form =>
				{
					if (form.Name == "MatLogonGui")
					{
						Host.LogOn(form, Host.User, Host.Password);
						return;
					}
					Host.Control(form, "tbExNewPasswd").Text = "newpass1";
					Host.Control(form, "tbExChkNewPasswd").Text = confirm;
					confirm = "newpass1";
					((Button)Host.Control(form, "btOk")).PerformClick();
				}))
				{
					MAT.Interface.CArgs args = new MAT.Interface.CArgs();
					args.SetInArguments("mataccount.dll", Host.User);
					// Running the account plugin with the user name is what brings up the change
					// dialog; the single message is the mismatch refusal.
					host.Main.SendMessage((int)MAT.Events.Plugin.Run, ref args);
					Assert.Single(host.Messages);
				}
				// Logging on with the new password at the next start shows the change was saved.
				using (Host host = new Host(logon => Host.LogOn(logon, Host.User, "newpass1")))
				{
					Assert.NotNull(host.Main);
				}
			}
			finally
			{
				File.WriteAllText(accounts, shipped);
			}
		}
	}
}

using System;
using System.IO;
using System.Linq;
using MAT.Cygnus;
using MAT.Interface;
using Xunit;

namespace MAT.Tests
{
	/// <summary>
	/// PIM.exe's special commands (CygnusMAT.PBXTaskList), sent as a plugin sends its
	/// rows (a LISTREQUEST through MATBase, PAM.exe and PIM.exe) to the PBX stand-in.
	/// </summary>
	[Collection("Host")]
	public class PimCommandTests
	{
		/// <summary>Posts rows {mode, CMD, FD, SD} as a plugin does and returns the answered request.</summary>
		static LISTREQUEST Send(PbxLine line, params string[][] rows)
		{
			LISTREQUEST request = new LISTREQUEST();
			foreach (string[] r in rows) request.AddtoList(int.Parse(r[0]), r[1], r[2], r.Length > 3 ? r[3] : "");
			return (LISTREQUEST)Post(line, request);
		}

		/// <summary>Posts a LISTREQUEST or SLVREQUEST as a plugin does and returns the answered request.</summary>
		static object Post(PbxLine line, object request)
		{
			object answer = null;
			CArgs args = new CArgs();
			args.SetInArguments(PAM.CONNECT, request);
			line.Host.Main.PostMessage((int)MAT.Events.PBX.CALLPAM, args, a => answer = a.Out[0]);
			Assert.True(PbxLine.Wait(() => answer != null, 60000), line.Log);
			return answer;
		}

		/// <summary>The answer's rows as "CMD FD SD code".</summary>
		static string[] Rows(LISTREQUEST r)
		{
			return Enumerable.Range(0, r.Count).Select(i => r[i].CMDStr + " " + r[i].FDStr + " " + r[i].SDStr + " " + (r[i].MSGCode < 0 ? "-1" : r[i].MSGCode.ToString("X"))).ToArray();
		}

		static int Count(string text, string part)
		{
			return (text.Length - text.Replace(part, "").Length) / part.Length;
		}

		// Backup (the PBX's result FFFFFFFF), copy to the standby unit, a wait, the clock
		// set from the PC; a copy to a unit outside 2-50 is refused before sending.
		[Fact]
		public void BackupCopyWaitTime()
		{
			using (PbxLine line = new PbxLine())
			{
				string year = DateTime.Now.Year.ToString();
				LISTREQUEST r = Send(line, new[] { "2", "@BK", "" }, new[] { "2", "@COPY", "" }, new[] { "2", "@WAIT", "1" }, new[] { "2", "@TIME", "PC" },
					new[] { "1", "02", "0" }, new[] { "2", "@COPY", "51" });
				string[] rows = Rows(r);
				Assert.Equal(new[] { "@BK  FFFFFFFF 1000", "@COPY   1000", "@WAIT 1  1000", "02 0 " + year + " 1000" }, rows.Take(4));
				Assert.Equal(new[] { "02 0 " + year + " -1", "@COPY 51  1004" }, rows.Skip(6));
				Assert.Contains("WRITE EC6 0 0", line.Log);
				Assert.Contains("WRITE EC8 00 0", line.Log);
				Assert.Contains("WRITE 02 0 " + year, line.Log);
			}
		}

		// System restart with backup (!) and without (!+), card and PHS module restarts;
		// a card outside unit 1-50 / slot 1-18 is refused.
		[Fact]
		public void Restarts()
		{
			using (PbxLine line = new PbxLine())
			{
				LISTREQUEST r = Send(line, new[] { "2", "!", "" }, new[] { "2", "!+", "" }, new[] { "2", "!CARD", "1", "1" }, new[] { "2", "!PHS", "1" }, new[] { "2", "!CARD", "1", "19" });
				Assert.Equal(new[] { "!  FFFFFFFF 1000", "!+   1000", "!CARD 1 1 1000", "!PHS 1  1000", "!CARD 1 19 1004" }, Rows(r));
				Assert.Equal(1, Count(line.Log, "WRITE EC6 0 0"));
				Assert.Equal(2, Count(line.Log, "WRITE E02 2000 01101200"));
				Assert.Contains("WRITE E03 0101 0101", line.Log);
				Assert.Contains("WRITE E0B 01 01", line.Log);
			}
		}

		// List-ups of ListupCmd.xml: a member's group (pickup, UCD, hunting), the hardware keys; and @HELP.
		[Fact]
		public void Listups()
		{
			using (PbxLine line = new PbxLine())
			{
				LISTREQUEST r = Send(line, new[] { "1", "LPICK", "2112" }, new[] { "1", "LUCD", "2312" }, new[] { "1", "LHUNT", "2213" }, new[] { "1", "LKEY", "" }, new[] { "1", "@HELP", "" });
				// @HELP: the rows of database\ExtraCmdHelp.xml.
				Assert.Equal("! Back up the office data, then restart the system", r[17].CMDStr + " " + r[17].CommentStr);
				Assert.Equal(17 + 23, r.Count);
				Assert.Equal(new[] { "160 2112 2113 -1", "160 2113 2111 -1", "160 2111 2112 -1",
					"170 2312 2311 -1", "170 2311 2312 -1", "171 2312 0 -1", "171 2311 1 -1", "172 2312 05 -1", "172 2311 05 -1",
					"180 2213 2211 -1", "180 2211 2212 -1", "180 2212 2213 -1", "181 2213 0 -1", "181 2211 1 -1", "181 2212 0 -1",
					"F8B 000 0123456789AB -1", "F8B 001  1" }, Rows(r).Take(17));
			}
		}

		// Step mode repeats the last command with the next FD by database\CommandOpt.dat
		// (F0: hex, step 16); an entry of userdb\CommandUserOpt.dat takes the place of the system's.
		[Fact]
		public void StepMode()
		{
			using (PbxLine line = new PbxLine())
			{
				LISTREQUEST r = Send(line, new[] { "1", "F0", "000004A6" }, new[] { "1", "S", "" });
				Assert.Equal(new[] { "F0 000004A6 00000000000000000000000000000000 -1", "F0 000004B6 00000000000000000000000000000000 -1" }, Rows(r));
				File.WriteAllText(Path.Combine(Host.AppDir, "userdb", "CommandUserOpt.dat"), "<ArrayOfOptionData><OptionData><cmd>F0</cmd><nextFD mode=\"0\"><fdBase>16</fdBase><fdInterval>32</fdInterval></nextFD></OptionData></ArrayOfOptionData>");
				r = Send(line, new[] { "1", "F0", "000004A6" }, new[] { "1", "S", "" });
				Assert.Equal("F0 000004C6 00000000000000000000000000000000 -1", Rows(r)[1]);
			}
		}

		// A CSV script's rows run and their results written beside it; a list file runs
		// each script it names, with the results under the given folder.
		[Fact]
		public void Scripts()
		{
			string dir = Path.Combine(Path.GetTempPath(), "pim-script");
			if (Directory.Exists(dir)) Directory.Delete(dir, true);
			Directory.CreateDirectory(dir);
			File.WriteAllText(Path.Combine(dir, "a.csv"), "4000,B,12\r\n4000,B,\r\n");
			File.WriteAllText(Path.Combine(dir, "s.list"), "a.csv\r\n");
			using (PbxLine line = new PbxLine())
			{
				LISTREQUEST r = Send(line, new[] { "2", "@CSV", "", Path.Combine(dir, "a.csv") }, new[] { "2", "@LIST", Path.Combine(dir, "out"), Path.Combine(dir, "s.list") });
				Assert.Equal(new[] { "@CSV  " + dir + "/a.csv 1000", "@LIST " + dir + "/out " + dir + "/s.list 1000" }, Rows(r));
				// A CSV script's results go to the output folder, by default the script's own.
				string[] result = { "\"4000\",\"B\",\"12\",\"OK\",\"\"", "\"4000\",\"B\",\"12\",\"\",\"\"" };
				Assert.Equal(result, File.ReadAllLines(Path.Combine(dir, "a-result.csv"), System.Text.Encoding.Unicode));
				Assert.Equal(result, File.ReadAllLines(Path.Combine(dir, "out", "s-Result", "a-result.csv"), System.Text.Encoding.Unicode));
			}
		}

		// A licence file upload (object id 5): no file or an unreadable one 4117; a file is
		// sent block by block and the PBX's refusal (4) of the first returns. (The size check, 4115,
		// comes with the second block, after a PBX accepted the first: the stand-in never does.)
		[Fact]
		public void LicenceUpload()
		{
			string file = Path.Combine(Path.GetTempPath(), "system.ldt");
			using (PbxLine line = new PbxLine())
			{
				Func<string, int> upload = name => ((SLVREQUEST)Post(line, new SLVREQUEST(5) { FileName = name })).ErrCode;
				Assert.Equal(4117, upload(""));
				Assert.Equal(4117, upload(file + ".none"));
				Assert.DoesNotContain("licence upload refused", line.Log);
				File.WriteAllBytes(file, new byte[600]);
				Assert.Equal(4, upload(file));
				Assert.Contains("licence upload refused", line.Log);
			}
		}

		// Office data save (object id 2) from the PBX's areas, verify (4) of the file, a
		// changed file's verify (mismatch 0x1011 and its log), load (3) of a file of the wrong format (0x1013).
		[Fact]
		public void OfficeData()
		{
			string file = Path.Combine(Path.GetTempPath(), "pim.syd"), log = Path.Combine(Host.AppDir, "pbxfiles", "standin-Verify.log");
			using (PbxLine line = new PbxLine("AREA 192 1 1 4", "AREA 192 2 1 4"))
			{
				SLVREQUEST save = new SLVREQUEST(2) { FileName = file, OfficeName = new byte[31] };
				save.AddtoList(192, 1);
				save.AddtoList(192, 2);
				Assert.Equal(0x1000, ((SLVREQUEST)Post(line, save)).ErrCode);
				Func<int> verify = () => ((SLVREQUEST)Post(line, new SLVREQUEST(4) { FileName = file, VerifyLogFileName = log })).ErrCode;
				Assert.Equal(0x1000, verify());
				Assert.False(File.Exists(log));
				// Area 1 (verified: 1, 3, 82) block 3 holds 03 00 01 C0 at the stand-in: the file's copy is changed.
				byte[] data = File.ReadAllBytes(file);
				data[BitConverter.ToString(data).IndexOf("03-00-01-C0") / 3] = 9;
				File.WriteAllBytes(file, data);
				Assert.Equal(0x1011, verify());
				Assert.True(File.Exists(log));
				File.WriteAllBytes(file, new byte[100]);
				Assert.Equal(0x1013, ((SLVREQUEST)Post(line, new SLVREQUEST(3) { FileName = file })).ErrCode);
			}
		}

		// Each written command (not a read, not a refused one) is logged in pbxfiles\Log_<account>.csv.
		[Fact]
		public void WrittenCommandsLog()
		{
			string log = Path.Combine(Host.AppDir, "pbxfiles", "Log_" + PbxLine.Account + ".csv");
			File.Delete(log);
			using (PbxLine line = new PbxLine())
			{
				Send(line, new[] { "2", "4000", "B", "34" }, new[] { "1", "4000", "B" }, new[] { "3", "4000", "B" }, new[] { "2", "03", "1", "9999" });
				Assert.True(PbxLine.Wait(() => File.Exists(log) && File.ReadAllLines(log, System.Text.Encoding.Unicode).Length == 2, 10000));
				string[] rows = File.ReadAllLines(log, System.Text.Encoding.Unicode);
				Assert.StartsWith("\"4000\",\"B\",\"34\",\"\",\"", rows[0]);
				Assert.StartsWith("\"4000\",\"B\",\"CCC\",\"\",\"", rows[1]);
			}
		}

		// The navigation's "PAM Log" (LOGVISIBLE) turns PIM's logs on through PAM.exe: each
		// request's frames go to logfiles\<account>.log.
		[Fact]
		public void PamLogWritesTheAccountLog()
		{
			string log = Path.Combine(Host.AppDir, "logfiles", PbxLine.Account + ".log");
			File.Delete(log);
			using (PbxLine line = new PbxLine())
			{
				CArgs args = new CArgs();
				args.SetInArguments(PAM.PCHK_PLG, true);
				line.Host.Main.PostMessage((int)MAT.Events.PBX.CALLPAM, args, null);
				// The post has no answer and travels one-way, as the request does: it is given time.
				Host.Pump(1000);
				Send(line, new[] { "1", "4000", "B" });
				Assert.Contains("CMD=4000 FD=B", File.ReadAllText(log));
			}
		}

		// The fault list: the newest fault (EA0 0), the fault area (192/200) saved and
		// listed by 017, written as csv and html under the given name with the date added.
		[Fact]
		public void FaultList()
		{
			string dir = Path.Combine(Path.GetTempPath(), "pim-fault");
			if (Directory.Exists(dir)) Directory.Delete(dir, true);
			// The program folder's Temp, which the fault display (005) and licence (026) plugins create.
			Directory.CreateDirectory(Path.Combine(Host.AppDir, "Temp"));
			using (PbxLine line = new PbxLine("AREA 192 200 1 2", "EA0 0 2401020304010016"))
			{
				LISTREQUEST r = Send(line, new[] { "1", "@FAULT", "", Path.Combine(dir, "fault.csv") }, new[] { "1", "@FAULT", "" });
				string csv = r[0].SDStr;
				Assert.Equal(new[] { "@FAULT  " + csv + " 1000", "@FAULT   1004" }, Rows(r));
				Assert.Matches("fault_[0-9]{8}\\.csv$", csv);
				// The area's two blocks of 256 bytes are four fault records of 128.
				Assert.Equal(4, File.ReadAllLines(csv, System.Text.Encoding.Unicode).Count(l => System.Text.RegularExpressions.Regex.IsMatch(l, "^\"[0-9]+\",")));
				Assert.Contains("<TD>4</TD>", File.ReadAllText(Path.ChangeExtension(csv, ".html")));
			}
		}

		/// <summary>Asks PIM (PAMMATREQUEST through PAM.OPERATION) whether it holds trunk lists under the name (answer {request, code, bool}).</summary>
		static bool HasTrunkMemory(PbxLine line, int type, string name)
		{
			PIMREQUEST req = new PIMREQUEST { PIMRequestType = type };
			req.Add(2);
			req.Add(name);
			CArgs args = new CArgs();
			args.SetInArguments(PAM.OPERATION, req);
			object answer = null;
			line.Host.Main.PostMessage((int)MAT.Events.PBX.CALLPAM, args, a => answer = a.Out[2]);
			if (type == PIMREQUEST.CLEARMEMORYLIST) return false;
			Assert.True(PbxLine.Wait(() => answer != null, 10000));
			return (bool)answer;
		}

		// @TRK lists the trunks by kind (F5B's second field: TDM up to 17, IP 32-47) and
		// keeps them under the request's name, for "@TRK" FDs too; PIM's memory request finds and clears them.
		[Fact]
		public void TrunkListAndItsMemory()
		{
			using (PbxLine line = new PbxLine("1000 010201 D000", "1000 013301 D001", "1000 012101 D002"))
			{
				LISTREQUEST request = new LISTREQUEST { UniqueName = "pimtest" };
				request.AddtoList(1, "@TRK", "");
				Assert.Equal(new[] { "@TRK 000 0 -1", "@TRK 001 2 -1" }, Rows((LISTREQUEST)Post(line, request)));
				// "@TRK" as an FD: the command runs for each trunk kept under the name (no new read).
				request = new LISTREQUEST { UniqueName = "pimtest" };
				request.AddtoList(2, "30", "@TRK", "5");
				Assert.Equal(new[] { "30 000 5 0", "30 001 5 0" }, Rows((LISTREQUEST)Post(line, request)));
				Assert.Equal(1, Count(line.Log, "READ F5B D002"));
				Assert.True(HasTrunkMemory(line, PIMREQUEST.ISEXISTMEMORY, "pimtest"));
				Assert.False(HasTrunkMemory(line, PIMREQUEST.ISEXISTMEMORY, "other"));
				HasTrunkMemory(line, PIMREQUEST.CLEARMEMORYLIST, "pimtest");
				// The clear has no answer and travels one-way, as the next request does: it is given time.
				Host.Pump(1000);
				Assert.False(HasTrunkMemory(line, PIMREQUEST.ISEXISTMEMORY, "pimtest"));
			}
		}

		// A slot's card (050 kind, FB01 firmware) described by database\CardInformation.xml,
		// an empty slot, the clock sync card of a unit; a unit outside 01-50 is refused.
		[Fact]
		public void CardAndSyncStatus()
		{
			// FB01: daughter board 00, card 01 at 8, firmware "V1000000000000" (digits and capitals, in
			// hex) at 10, the daughter board's "D10000" at 38, licensed ports 0x10 at 74, supply voltage at 86.
			string fb01 = "00000000" + "01" + "5631" + new string('0', 24).Replace("00", "30") + "443130303030" + new string('0', 24) + "10" + new string('0', 10) + "00";
			using (PbxLine line = new PbxLine("050 0101 10", "FB01 000101 " + fb01, "FD00 01 1", "0410 01 1", "0410 02 0"))
			{
				LISTREQUEST r = Send(line, new[] { "1", "@SLOT", "0101" }, new[] { "1", "@SLOT", "0102" }, new[] { "1", "@CLKC", "01" }, new[] { "1", "@CLKC", "51" });
				// @CLKC: the two lines of the unit's sync card (CM 04 + unit + 9, FD 01 and 02), each with a state digit by FD00.
				Assert.Equal(new[] { "@SLOT 0101 2 10 16 00 01 V1000000000000 D10000 DLC16 -1", "@SLOT 0102 0 -1", "@CLKC 011 11 -1", "@CLKC 012 02 -1", "@CLKC 51  1004" }, Rows(r));
			}
		}

		// The busy station and trunk lists (Z). Stations: 8F54 blocks, kind 8F55, mount 8F5B, state
		// 8F56 (01 = idle); trunks: 8F56 D<nnn> (FF = none), mount, card (050), number (8F54). FD 1 reads
		// only the stations and trunks of the last full read, kept in pbxfiles\*.mem.
		[Fact]
		public void BusyLists()
		{
			using (PbxLine line = new PbxLine("8F54 0000 00 2101", "8F54 0001 00 2102", "8F55 2101 1", "8F55 2102 1", "8F5B 2101 000 001 00", "8F5B 2102 000 002 00",
				"8F56 2101 00 0010 00", "8F56 2102 01 0010 00", "8F56 D000 00 0900 00", "8F56 D001 FF 0010 00", "8F5B D000 000 001 00", "050 0102 30", "8F54 0900 00 4000"))
			{
				LISTREQUEST r = Send(line, new[] { "1", "ZBSL", "" }, new[] { "1", "ZBSL", "1" }, new[] { "1", "ZBTL", "" }, new[] { "1", "ZBTL", "1" }, new[] { "1", "ZBSL", "2" });
				string station = "ZBSL 2101 1 01 02 01 -1", trunk = "ZBTL 000 30 01 02 01 0900 4000 -1";
				Assert.Equal(new[] { station, station, trunk, trunk, "ZBSL 2  1039" }, Rows(r));
				Assert.Equal(1, Count(line.Log, "READ 8F54 0002"));
				Assert.Equal(1, Count(line.Log, "READ 8F56 D002"));
				Assert.True(File.Exists(Path.Combine(Host.AppDir, "pbxfiles", "RegStation.mem")));
			}
		}

		// A busy list passes over a station whose state reply (8F56) or a trunk whose mount reply
		// (8F5B) does not read as such (here empty), as ZBS and the station mounts do, and lists
		// the others.
		[Fact]
		public void BusyListsSkipUnreadableReplies()
		{
			using (PbxLine line = new PbxLine("8F54 0000 00 2101", "8F54 0001 00 2102", "8F55 2101 1", "8F55 2102 1", "8F5B 2101 000 001 00", "8F5B 2102 000 002 00",
				"8F56 2101 00 0010 00", "8F56 2102", "8F56 D000 00 0900 00", "8F56 D001 00 8005 00", "8F5B D000 000 001 00", "8F5B D001", "050 0102 30", "8F54 0900 00 4000"))
			{
				LISTREQUEST r = Send(line, new[] { "1", "ZBSL", "" }, new[] { "1", "ZBTL", "" });
				Assert.Equal(new[] { "ZBSL 2101 1 01 02 01 -1", "ZBTL 000 30 01 02 01 0900 4000 -1", "ZBTL 001     8005 005 -1" }, Rows(r));
			}
		}

		// VoIP firmware: the list of units with VoIP (E83 10nn/11nn) and their versions (FCnn),
		// an update started (E83 written with its processor), the update's result (E85).
		[Fact]
		public void VoipFirmware()
		{
			using (PbxLine line = new PbxLine("E83 1001 0102", "FC01 1003 V1", "FC01 1004 V2", "FC01 1023 V3", "FC01 1024 V4", "E85 1001 000000"))
			{
				LISTREQUEST r = Send(line, new[] { "1", "@E83", "" }, new[] { "1", "@EVOIP", "1001" }, new[] { "1", "@RVOIP", "1001" }, new[] { "1", "@RVOIP", "" });
				Assert.Equal(new[] { "E83 1001 01 1000", "E83 1001 01 0", "E85 1001 000000 -1", "@RVOIP   1004" }, Rows(r));
				Assert.Equal("02 V1 V2 V3 V4", r[0].EDStr);
				Assert.Contains("WRITE E83 1001 01", line.Log);
			}
		}

		// @LAN: the units with a VoIP port (0B1uu 00), then each one's maintenance and VoIP
		// port addresses, with the standby addresses (140) where FB00 uu17 answers.
		[Fact]
		public void LanInformation()
		{
			using (PbxLine line = new PbxLine("0B001 00 192168001010", "0B001 01 255255255000", "0B001 02 192168001001", "0B001 140 192168001011",
				"0B101 00 192168002010", "0B101 01 255255255000", "0B101 02 192168002001", "0B101 140 192168002011"))
			{
				LISTREQUEST r = Send(line, new[] { "1", "@LAN", "" }, new[] { "1", "@LAN", "1" }, new[] { "1", "@LAN", "X" });
				string[] unit = { "0B001 00 192168001010 -1", "0B001 01 255255255000 -1", "0B001 02 192168001001 -1", "0B001 140 192168001011 -1",
					"0B101 00 192168002010 -1", "0B101 01 255255255000 -1", "0B101 02 192168002001 -1", "0B101 140 192168002011 -1" };
				Assert.Equal(unit.Concat(unit).Concat(new[] { "@LAN X  1004" }), Rows(r));
				Assert.Equal("VoIP Port(STBY) IP Address", r[7].CommentStr);
			}
		}

		// @BSSTS of one base station (BS 001, every status bit): its mode (AE18 against AD00's
		// first two characters: 1), the origination, termination, location, hand-over and
		// out-of-cell counters (B04 0-4 + BS), in one tab-separated row; a BS number out of range is refused.
		[Fact]
		public void BaseStationStatus()
		{
			using (PbxLine line = new PbxLine("AE18 00 01", "AD00 001 01", "B04 0001 12", "B04 1001 34", "B04 2001 5", "B04 3001 6", "B04 4001 7"))
			{
				LISTREQUEST r = Send(line, new[] { "1", "@BSSTS", "001FFFF" }, new[] { "1", "@BSSTS", "1000FFFF" });
				Assert.Equal(new[] { "@BSSTS 001FFFF 001\t\t\t\t1\t3\t-\t12\t34\t5\t6\t7 -1", "@BSSTS 1000FFFF  1004" }, Rows(r));
			}
		}

		// "@STN6" as an FD runs the command for each PS station (1004 000-511) and keeps the
		// list under the request's name: the same FD again reads nothing more.
		[Fact]
		public void StationExpansion()
		{
			using (PbxLine line = new PbxLine("1004 000 2201", "1004 001 2202"))
			{
				LISTREQUEST request = new LISTREQUEST { UniqueName = "pimstn" };
				request.AddtoList(2, "15", "@STN6", "3");
				request.AddtoList(1, "15", "@STN6");
				Assert.Equal(new[] { "15 2201 3 0", "15 2202 3 0", "15 2201 3 -1", "15 2202 3 -1" }, Rows((LISTREQUEST)Post(line, request)));
				Assert.Equal(1, Count(line.Log, "READ 1004 511"));
			}
		}
	}
}

/*
 * Turns console key strings into edits of a three-field command line and into PBX requests, and
 * returns the text to append. ParseCommand sends typed data to Input, and applies control bits in
 * a fixed order to Start, Delimit, Execute, the stepping methods, BackSpace and the filter toggle.
 * Execute builds a LISTREQUEST, and Send blocks the parsing thread until ReplyCallback stores the
 * matching reply and sets replied, or until plugin.mm ends the wait. The SD and message code of
 * the last reply are kept, and later FD steps depend on them.
 */
using System;
using System.Threading;
using MAT.Application;
using MAT.Cygnus;
using MAT.Interface;

namespace Command
{
	/// <summary>
	/// コンソールのキー解析 (解析スレッドで動く)
	/// 入力は CMD &gt; FD : SD の三つの欄に入り、制御キー (KeyCtl) で欄の移動・実行・FD送りを行う。
	/// 実行は LISTREQUEST (mode 1 読出し / 2 書込み / 3 削除) をホスト経由で PIM に送り、応答を待って表示する。
	/// 戻り値はコンソールに追記する文字列 ("[CLR]" は画面消去)。
	/// </summary>
	class CommandParser
	{
		private const int FIELD_CMD = 0;
		private const int FIELD_FD = 1;
		private const int FIELD_SD = 2;
		private const string DELETE_SD = "CCC";

		private CommandPlugin plugin;
		/// <summary>
		/// Indexed by the FIELD_ constants. field is the one that takes typed text, and Line shows
		/// only the fields up to it.
		/// </summary>
		private string[] data = { "", "", "" };
		private int field = FIELD_CMD;
		private bool filter = false;
		private StepData step = new StepData();

		// 直前の応答 (FD送りのモード1で次のFDになる)
		private string lastSD = "";
		private int lastCode = 0;

		private AutoResetEvent replied = new AutoResetEvent(false);
		private string waitId = "";
		private LISTREQUEST reply;

		public CommandParser(CommandPlugin parent)
		{
			plugin = parent;
		}

		public string ParseCommand(string key)
		{
			KeyCtl ctl = new KeyCtl(key);
			if (ctl.IsData()) return Input(key);

			string s = "";
			if (ctl.IsCtl(KeyCtl.CM_ST)) s += Start();
			// DE と EXE が同時のとき (ENTERモード) は、CMD 欄なら欄送り、それ以外は実行
			if (ctl.IsCtl(KeyCtl.CM_DE) && !(ctl.IsCtl(KeyCtl.CM_EXE) && field != FIELD_CMD)) s += Delimit();
			// Execute is skipped only when DE is also present and text was already produced.
			// Example: DE+EXE in the CMD field makes Delimit return " > ", so the key only moves
			// to FD.
			if (ctl.IsCtl(KeyCtl.CM_EXE) && !(ctl.IsCtl(KeyCtl.CM_DE) && s.Length > 0))
			{
				// Read before Execute, because Execute empties the SD field.
				bool write = data[FIELD_SD].Length > 0;
				s += Execute();
				// EXE と [/] が同時のとき (Returnキー) は、書込みが通れば次のFDへ
				if (ctl.IsCtl(KeyCtl.CM_SFD) && write && lastCode == 0) s += StepFD(1);
			}
			else if (ctl.IsCtl(KeyCtl.CM_SFD)) s += StepFD(1);
			if (ctl.IsCtl(KeyCtl.CM_CE)) { data[field] = ""; s += Prompt(); }
			if (ctl.IsCtl(KeyCtl.CM_HFD)) s += StepFD(-1);
			if (ctl.IsCtl(KeyCtl.CM_SYY)) s += StepYY(1);
			if (ctl.IsCtl(KeyCtl.CM_HYY)) s += StepYY(-1);
			// With SD set to DELETE_SD, the next Execute sends mode 3.
			if (ctl.IsCtl(KeyCtl.CM_CCC)) { field = FIELD_SD; data[FIELD_SD] = DELETE_SD; s += Prompt(); }
			if (ctl.IsCtl(KeyCtl.CM_BS)) s += BackSpace();
			if (ctl.IsCtl(KeyCtl.CM_FILTER))
			{
				filter = !filter;
				plugin.ChangeFilter(filter);
			}
			// Replaces everything gathered above, including any request output.
			if (ctl.IsCtl(KeyCtl.CM_CLR)) s = "[CLR]";
			return s;
		}

		// 文字入力: フィルタ中は PBX の欄に入る文字 (英数字・*・#) だけを大文字で受ける
		private string Input(string text)
		{
			string echo = "";
			foreach (char c in text)
			{
				// Control characters are dropped whether or not the filter is on.
				if (c < ' ') continue;
				char ch = c;
				if (filter)
				{
					if (!char.IsLetterOrDigit(ch) && ch != '*' && ch != '#') continue;
					ch = char.ToUpperInvariant(ch);
				}
				data[field] += ch;
				echo += ch;
			}
			return echo;
		}

		private string Start()
		{
			data = new string[] { "", "", "" };
			field = FIELD_CMD;
			return "\r\nST" + Prompt();
		}

		private string Delimit()
		{
			// SD is the last field, so the key does nothing there.
			if (field == FIELD_SD) return "";
			field++;
			return (field == FIELD_FD) ? " > " : " : ";
		}

		private string BackSpace()
		{
			if (data[field].Length > 0)
			{
				data[field] = data[field].Substring(0, data[field].Length - 1);
			}
			else if (field > FIELD_CMD)
			{
				// The text of the previous field is kept, and the prompt shows it again.
				field--;
			}
			return Prompt();
		}

		private string Line()
		{
			string s = data[FIELD_CMD];
			if (field >= FIELD_FD) s += " > " + data[FIELD_FD];
			if (field >= FIELD_SD) s += " : " + data[FIELD_SD];
			return s;
		}

		private string Prompt()
		{
			return "\r\n" + Line();
		}

		// 次 (dir=1) / 前 (dir=-1) のFDを読み出す。FD の進め方は CommandOpt のオプションによる
		private string StepFD(int dir)
		{
			if (data[FIELD_CMD].Length == 0) return "";
			OptionData od = CommandOpt.GetOpt(data[FIELD_CMD]);
			try
			{
				if (od.nextFD.mode == 1)
				{
					if (dir < 0) return "";
					// Mode 1 uses the previous reply's SD as the FD only when lastCode is -1.
					// Otherwise the FD is cleared.
					data[FIELD_FD] = (lastCode == -1) ? lastSD : "";
				}
				else if (dir > 0)
				{
					data[FIELD_FD] = step.IncrementFD(data[FIELD_CMD], data[FIELD_FD], od);
				}
				else
				{
					data[FIELD_FD] = step.DecrementFD(data[FIELD_CMD], data[FIELD_FD], od);
				}
			}
			catch (ArgumentException)
			{
				// If stepping throws, the fields stay as they were and no request is sent.
				return "";
			}
			// SD is cleared so the step is always a read (mode 1).
			data[FIELD_SD] = "";
			return Execute();
		}

		// コマンドの YY 部分 (3文字目以降) を10進で送り、同じFDを読み出す
		private string StepYY(int dir)
		{
			string cmd = data[FIELD_CMD];
			if (cmd.Length <= 2) return "";
			try
			{
				string yy = (dir > 0) ? step.IncrementFD(cmd, cmd.Substring(2), new OptionData())
									   : step.DecrementFD(cmd, cmd.Substring(2), new OptionData());
				data[FIELD_CMD] = cmd.Substring(0, 2) + yy;
			}
			catch (ArgumentException)
			{
				return "";
			}
			data[FIELD_SD] = "";
			return Execute();
		}

		/// <summary>
		/// 欄の内容を PBX へ送り、結果を "CMD &gt; FD : SD  ED" の行で返す。
		/// SD 欄が空なら読出し、"CCC" なら削除、それ以外は書込み。
		/// </summary>
		private string Execute()
		{
			if (data[FIELD_CMD].Length == 0) return Prompt();
			// Example: SD "" gives 1 (a read, sent with an empty SD), "CCC" gives 3, and "12"
			// gives 2.
			int mode = (data[FIELD_SD].Length == 0) ? 1 : (data[FIELD_SD] == DELETE_SD ? 3 : 2);

			LISTREQUEST req = new LISTREQUEST();
			req.AddtoList(mode, data[FIELD_CMD], data[FIELD_FD], mode == 1 ? "" : data[FIELD_SD]);
			string s;
			if (Send(req))
			{
				s = "";
				// Each row overwrites lastSD and lastCode, so the last row decides later steps.
				foreach (CygnusFormat row in reply)
				{
					s += "\r\n" + row.CMDStr + " > " + row.FDStr + " : " + row.SDStr;
					if (row.EDStr.Trim().Length > 0) s += "  " + row.EDStr.Trim();
					lastSD = row.SDStr;
					lastCode = row.MSGCode;
				}
				// 行に結果の文が無い通信エラー (未接続など)
				if (reply.ErrCode != 0x1000 && (reply.Count == 0 || reply.ED(0).Trim().Length == 0))
				{
					s += "\r\n" + NORREVO.Common.Message.GetMessage("E029");
					lastCode = reply.ErrCode;
				}
			}
			else
			{
				s = "\r\n" + NORREVO.Common.Message.GetMessage("M009");
				// This is non-zero, so the Return-key step in ParseCommand does not follow a
				// stopped wait.
				lastCode = 0x1002;
			}
			// Leaves an empty SD field current, so the next typed text is a value for the same CMD
			// and FD.
			field = FIELD_SD;
			data[FIELD_SD] = "";
			return s + Prompt();
		}

		// 要求を送って応答を待つ。ST キー (mm) で待ちを止めたときは false
		private bool Send(LISTREQUEST req)
		{
			reply = null;
			// Set before posting, so ReplyCallback can match a reply that arrives at once.
			waitId = req.RequestID;
			// Reset first, so an earlier stop does not end this wait at once.
			plugin.mm.Reset();
			plugin.ChangeWaitCursor(true);
			try
			{
				CArgs args = new CArgs();
				args.SetInArguments(PAM.CONNECT, req);
				plugin.PostMessage((int)MAT.Events.PBX.INVOKE, args, new CallBack(ReplyCallback));
				// Index 0 means replied was set, and reply has already been stored. replied resets
				// itself when it releases the wait.
				return WaitHandle.WaitAny(new WaitHandle[] { replied, plugin.mm }) == 0;
			}
			catch (Exception ex)
			{
				Console.WriteLine("[Exception]CommandParser.Send:{0}", ex.ToString());
				return false;
			}
			finally
			{
				// Cleared so that a reply arriving after a stop or an exception is discarded.
				waitId = "";
				// 待ち中にコンソールを閉じたとき (スレッド中止) は閉じる画面に触れない
				if ((Thread.CurrentThread.ThreadState & ThreadState.AbortRequested) == 0) plugin.ChangeWaitCursor(false);
			}
		}

		private void ReplyCallback(CArgs args)
		{
			// An empty Out, or a first item that is not a LISTREQUEST, is ignored and leaves the
			// wait running.
			LISTREQUEST r = args.Out.Count > 0 ? args.Out[0] as LISTREQUEST : null;
			// 中止した要求の遅れた応答は捨てる
			if (r == null || r.RequestID != waitId) return;
			reply = r;
			replied.Set();
		}
	}
}

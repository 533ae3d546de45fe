/*
 * Reads a comma-separated command script into an ordered list of command items and then runs them
 * one at a time through the parent's message posting. Each item holds an optional connect account,
 * a list of requests and a disconnect flag. Start parses the file and enters Execute_Command, a
 * three-step state machine; every posted message returns at once, and its callback stores the
 * result in Currentitem and re-enters Execute_Command. State shared across these calls is cm,
 * Currentitem, idx, Cancel and _Account. When the items run out, the user cancels or the file
 * cannot be read, End appends a result log to a timestamped folder and invokes the caller's
 * callback.
 */
using System;
using System.IO;
using System.Reflection;
using System.Collections.Generic;
using Microsoft.VisualBasic.FileIO;
using MAT.Cygnus;
using MAT.Interface;
using NORREVO.Common;

namespace MAT.Application.Pbxi
{
	internal class CommandManagement
	{
		/// <summary>
		/// Write_pbxiFile treats a connect or disconnect result equal to ERR_NONE as a step with no
		/// outcome and writes "-" in place of a date and message.
		/// </summary>
		private const int ERR_NONE = -2;
		private const int ERR_OK = 4096;
		private const int ERR_TIMEOUT = 4097;
		private const int ERR_USER_CANCEL = 4098;
		private const int ERR_PORT_TROUBLES = 4099;
		private const int ERR_FILE_READ = 4117;
		private const int ERR_COMM = 4119;
		private const int ERR_ALREADY_CONNECTED = 4120;
		private const int ERR_COMM_USED = 4121;
		private const int ERR_NG = 4153;
		private const int ERR_PASSWORD_LOCK = 4249;
		private const int ERR_PASSWORD_UNMACH = 4352;
		private const int ERR_PCPRO_LINK = 36864;

		private const byte MODE_PRICE_UPDATE = 2;

		/// <summary>
		/// Set by Start and invoked by End when a run finishes, including when the file cannot be
		/// read.
		/// </summary>
		PBXComi.CallBack EvCallback_Command;
		CommandList	cm;
		CommandItem Currentitem;
		/// <summary>
		/// Current step of Execute_Command: 0 connect, 1 execute, 2 disconnect.
		/// </summary>
		int idx;
		
		private string _pbxifile = string.Empty;
		/// <summary>
		/// Folder that receives the result logs; a LOG line in the script can replace the default
		/// chosen by Start.
		/// </summary>
		private string _logpath = string.Empty;
		
		private PBXComi _parent;
		private PBXComi Main {
			get { return _parent; }
			set { _parent = value; }
		}

		private bool Cancel;
		/// <summary>
		/// Account of the last successful connect, cleared by DisConnectCallBack; step 2 uses it to
		/// decide whether a disconnect is still due.
		/// </summary>
		private string _Account = string.Empty;

		public CommandManagement(PBXComi main)
		{
			_parent = main;
		}

		#region - CallBack Section -
		private void ConnectCallBack(CArgs args)
		{
			try {
				// An empty output is recorded as ERR_NG so that Out[0] can be read below.
				if (args.Out.Count == 0) {
					args.Out.Add(ERR_NG);
				}
				
				Currentitem.ConnectDet.Result = (int)args.Out[0];
				Currentitem.Error = (int)args.Out[0];
				
				// A password mismatch or lock still counts as connected, so the item's commands
				// run; ConnectDet.Result keeps the real code for the log.
				if (Currentitem.ConnectDet.Result == ERR_OK ||
				    Currentitem.ConnectDet.Result == ERR_PASSWORD_UNMACH ||
				    Currentitem.ConnectDet.Result == ERR_PASSWORD_LOCK) {
					Currentitem.Error =  ERR_OK;
				}
				
			} catch {
				Currentitem.ConnectDet.Result = ERR_NG;
				Currentitem.Error = ERR_NG;
			
			} finally {
				// A user cancel ends the whole run at once; any other result goes on to the
				// execute step, which skips the commands unless Error is ERR_OK.
				if (Currentitem.Error == ERR_USER_CANCEL) {
					End();
				} else {
					if (Currentitem.Error == ERR_OK) _Account = Currentitem.ConnectAccount;
					Execute_Command();
				}
			}
		}
		
		private void DisConnectCallBack(CArgs args)
		{
			Currentitem.DisConnectDet.Result = ERR_OK;
			_Account = string.Empty;
			
			Execute_Command();
		}
		
		private void CallBack(CArgs args)
		{
			LISTREQUEST _list = (LISTREQUEST)args.Out[0];
			
			try {
				// The returned list can be shorter than the one sent, and the missing trailing
				// entries are copied from the sent list so that the log still shows them. Example:
				// 5 sent and 3 returned gives size 2, which appends Items[3] and Items[4].
				if (Currentitem.Items.Count != _list.Count) {
					int size = Currentitem.Items.Count - _list.Count;
					
					for (int i = size; i > 0; i--) {
						_list.AddtoList(Currentitem.Items[(Currentitem.Items.Count - i)]);
					}
				}
			} catch {}
			
			Currentitem.Items = _list;

			// A cancel is only noted here; the disconnect step still runs, and the run stops at
			// the next connect step.
			if (((LISTREQUEST)args.Out[0]).ErrCode == ERR_USER_CANCEL) {
				Cancel = true;
			}

			Execute_Command();
		}
		#endregion - CallBack Section -
		
		/// <summary>
		/// Each record is padded to five fields, so missing columns read as null. CONNECT starts a
		/// new item and closes the previous one, DISCONNECT flags the current item and closes it,
		/// and any other line joins the current item, which is created without an account if there
		/// is none yet.
		/// </summary>
		private int Read_pbxiFile(string path)
		{
			int result = ERR_OK;
			TextFieldParser _parser = null;
			CommandItem item = null;
			CygnusDateFormat cf = null;
			bool price_result = false;
			
			cm = new CommandList();
			
			try {
				if ((_parser = new TextFieldParser(path, Market.GetEncoding(NORREVO.OPProperties.AppMarket))) != null) {
					_parser.SetDelimiters(new string[]{","});
					
					while (!_parser.EndOfData) {
						string fd = string.Empty;
						string[] fields = _parser.ReadFields();
						Array.Resize(ref fields, 5);
						
						switch (fields[0]) {
							case "LOG":
								if (item == null) item = new CommandItem();
								if (fields[1] == null) fields[1] = string.Empty;

								cf = new CygnusDateFormat();
								
								// A nonzero check result rejects the folder: the line is still
								// stored with its raw text, but _logpath is left unchanged.
								if (StringCheck.CheckFolderPathString(fields[1]) != 0) {
									cf.FD  = Market.ToBytes(NORREVO.OPProperties.AppMarket, fields[0]);
									cf.SD  = Market.ToBytes(NORREVO.OPProperties.AppMarket, fields[1]);
									
									AppLog.Log(string.Format("LOG Command Error [{0}]", fields[1]));
									
								} else {
									fd = NORREVO.Common.File.Path.GetPath(NORREVO.Common.File.Path.GetFullPath(fields[1], Path.GetDirectoryName(path)));
									if (fd.Length > 0) _logpath = Path.Combine(fd, DateTime.Now.ToString("yyyyMMdd-HHmmss"));

									cf.FD  = Market.ToBytes(NORREVO.OPProperties.AppMarket, fd);
									cf.SD  = Market.ToBytes(NORREVO.OPProperties.AppMarket, fields[1]);
								}

								item.Items.AddtoList(cf);
								
								break;
							case "CONNECT":
								if (fields[1] == null) fields[1] = string.Empty;
								if (item != null) {
									// Keys are the running count, so items keep their order in the
									// file.
									cm.Items.Add(cm.Items.Count, item);
									item = null;
								}
								
								item = new CommandItem();
								item.ConnectAccount = fields[1];
								break;
								
							case "SCRIPT":
								if (fields[1] == null) fields[1] = string.Empty;
								if (fields[2] == null) fields[2] = string.Empty;
								
								if (item == null) item = new CommandItem();
								
								price_result = false;
								string spath = string.Empty;
								
								// A .csv script becomes an @CSV price update with its own
								// "-result.log" in the log folder; a .list script becomes @LIST
								// and logs directly to the log folder. Any other script is stored
								// below as a plain line.
								if (fields[1].Length > 0) {

									if (fields[2].Length > 0) {
										fd = NORREVO.Common.File.Path.GetPath(NORREVO.Common.File.Path.GetFullPath(fields[2], Path.GetDirectoryName(path)));
										spath = fd;
									}
									
									string file = NORREVO.Common.File.Path.GetFullPath(fields[1], Path.GetDirectoryName(path));
									
									if (file.Length > 0) {
										if (Path.GetExtension(file).ToLower() == ".csv") {
											price_result = true;
											
											cf = new CygnusDateFormat();
											cf.CMD = Market.ToBytes(NORREVO.OPProperties.AppMarket, "@CSV");
											cf.FD  = Market.ToBytes(NORREVO.OPProperties.AppMarket, spath + " /L:" + Path.Combine(_logpath, Path.GetFileNameWithoutExtension(file) + "-result.log") + " /F:APPEND");
											cf.SD  = Market.ToBytes(NORREVO.OPProperties.AppMarket, file);
											cf.Comment  = Market.ToBytes(NORREVO.OPProperties.AppMarket, fd);
											cf.MODE = MODE_PRICE_UPDATE;

											item.Items.AddtoList(cf);

										} else if (Path.GetExtension(fields[1]).ToLower() == ".list") {
											
											price_result = true;
											
											cf = new CygnusDateFormat();
											cf.CMD = Market.ToBytes(NORREVO.OPProperties.AppMarket, "@LIST");
											cf.FD  = Market.ToBytes(NORREVO.OPProperties.AppMarket, spath + " /L:" + _logpath + " /F:APPEND");
											cf.SD  = Market.ToBytes(NORREVO.OPProperties.AppMarket, file);
											cf.Comment  = Market.ToBytes(NORREVO.OPProperties.AppMarket, fd);
											cf.MODE = MODE_PRICE_UPDATE;

											item.Items.AddtoList(cf);
												
										}
									}
								}
								
								// Moves on to the next record; the plain SCRIPT line below is only
								// built when no price update was queued.
								if (price_result) continue;
								
								cf = new CygnusDateFormat();
								cf.FD  = Market.ToBytes(NORREVO.OPProperties.AppMarket, fields[0]);
								cf.SD  = Market.ToBytes(NORREVO.OPProperties.AppMarket, fields[1]);
								
								if (fields[2] != null) cf.Comment  = Market.ToBytes(NORREVO.OPProperties.AppMarket, fields[2]);

								item.Items.AddtoList(cf);
								break;
								
							case "DISCONNECT":
								if (item == null) item = new CommandItem();
								item.DisConnect = true;
								
								cm.Items.Add(cm.Items.Count, item);
								item = null;
								
								break;
								
							default:
								if (item == null) item = new CommandItem();
								cf = new CygnusDateFormat();
								cf.FD  = Market.ToBytes(NORREVO.OPProperties.AppMarket, fields[0]);
								
								if (fields[1] != null)
									cf.SD  = Market.ToBytes(NORREVO.OPProperties.AppMarket, fields[1]);
								
								if (fields[2] != null)
									cf.Comment  = Market.ToBytes(NORREVO.OPProperties.AppMarket, fields[2]);
								
								item.Items.AddtoList(cf);
								break;
						}
					}
					
					// A trailing item with no DISCONNECT line is still kept.
					if (item != null) {
						cm.Items.Add(cm.Items.Count, item);
						item = null;
					}
					
				} else {
					result = ERR_FILE_READ;
				}
				
			} catch {
				result = ERR_FILE_READ;

			} finally {
				if (_parser != null) {
					_parser.Close();
					_parser = null;
				}
				
				// On any read failure cm is cleared, and Write_pbxiFile then writes nothing.
				if (result != ERR_OK) cm = null;
			}
			
			return result;
		}
		
		/// <summary>
		/// Rebuilds the script as rows with dates and result messages and appends them to a log
		/// named after the script inside _logpath; failures are only logged.
		/// </summary>
		public void Write_pbxiFile()
		{
			if (cm == null) return;

			List<string[]> _list = new List<string[]>();
			
			try {
				foreach (CommandItem _item in cm) {
					if (!ReferenceEquals(_item.ConnectAccount, string.Empty)) {
						if (_item.ConnectDet.Result == ERR_NONE) {
							_list.Add(new string[]{"-", "CONNECT", _item.ConnectAccount, "", "-"});
							
						} else {
							_list.Add(new string[]{_item.ConnectDet.Date, "CONNECT", _item.ConnectAccount, "", ConvErrMsg(_item.ConnectDet.Result)});
						}
					}
					
					LISTREQUEST _lr = _item.Items;

					for (int i=0; i < _lr.Count; i++) {
						
						// A price-update row with an empty ED is written with "-" in place of a
						// date and a result; other requests are written back as three fields.
						if (_lr.CMD(i) == "@CSV" || _lr.CMD(i) == "@LIST") {
							if (_lr.ED(i).Length == 0) {
								_list.Add(new string[]{"-", "SCRIPT", _lr.SD(i), _lr.Comment(i), "-"});
							} else {
								_list.Add(new string[]{Market.ToString(NORREVO.OPProperties.AppMarket, ((CygnusDateFormat)_lr[i]).DATE), "SCRIPT", _lr.SD(i), _lr.Comment(i), _lr.ED(i)});
							}
						} else {
							_list.Add(new string[]{_lr.FD(i), _lr.SD(i), _lr.Comment(i)});
						}
					}
					
					if (_item.DisConnect) {
						if (_item.DisConnectDet.Result == ERR_NONE) {
							_list.Add(new string[]{"-", "DISCONNECT", "", "", "-"});
							
						} else {
							_list.Add(new string[]{_item.DisConnectDet.Date, "DISCONNECT", "", "", ConvErrMsg(_item.DisConnectDet.Result)});
						}
					}
				}

				string logfile = Path.Combine(_logpath, Path.GetFileNameWithoutExtension(_pbxifile) + ".log");

				if (!NORREVO.Common.File.Script.Write(logfile, _list, FileMode.Append, NORREVO.Common.Market.GetEncoding(NORREVO.OPProperties.AppMarket))) {
					AppLog.Log(string.Format("Write LOG Error [{0}]", logfile));
				}

			} catch {
				AppLog.Log(string.Format("Write LOG Error [{0}]", _logpath));
			}
		}

		/// <summary>
		/// Clears the state of the previous run, resolves the file against the executable's folder
		/// and uses a timestamped folder beside the script as the default log folder. When the read
		/// fails, End has already invoked the callback by the time ERR_FILE_READ is returned.
		/// </summary>
		public int Start(string file, PBXComi.CallBack callback)
		{
			int result = ERR_OK;
			
			Cancel = false;
			idx = 0;
			EvCallback_Command = callback;
			
			_pbxifile = file;
			
			string path = NORREVO.Common.File.Path.GetFullPath(file, NORREVO.Common.File.Path.GetPath(Assembly.GetExecutingAssembly().Location, true));
			_logpath = Path.Combine(Path.GetDirectoryName(path), DateTime.Now.ToString("yyyyMMdd-HHmmss"));
			
			result = Read_pbxiFile(path);
			
			if (result != ERR_OK) {
				AppLog.Log(string.Format("Read File Error [{0}]", path));
				End();
				
			} else {
				if (_logpath.Length == 0) _logpath = Path.Combine(Path.GetDirectoryName(path), DateTime.Now.ToString("yyyyMMdd-HHmmss"));

				Execute_Command();
			}
			return result;
		}

		/// <summary>
		/// Needs EvCallback_Command to have been set by Start before it is called.
		/// </summary>
		public void End()
		{
			Write_pbxiFile();
			
			EvCallback_Command.Invoke();
		}

		
		/// <summary>
		/// State machine: idx 0 connects, 1 sends the commands, 2 disconnects. Each posted message
		/// returns, and its callback calls this method again. Start resets idx for each run.
		/// </summary>
		private void Execute_Command()
		{
			CArgs args = null;

			
			// The loop repeats only when a step is skipped with continue or break; each posted
			// message returns, and its callback resumes from idx.
			while (true) {
				
				switch (idx) {
					case 0:		// Connect

						if (Cancel) {
							End();
							return;
						}

						idx++;
						
						if (cm.isNext) {
							Currentitem = cm.Next();
							// An item with no account skips connecting and goes straight to its
							// commands.
							if (Currentitem.ConnectAccount.Length <= 0) continue;

							Currentitem.ConnectDet.Date = DateTime.Now.ToString("yyyy/MM/dd (ddd) HH:mm:ss");
							
							ComData _cd = new ComData();
							
							if (NORREVO.CommonPBXAccount.LoadAccount(Currentitem.ConnectAccount, ref _cd)) {
								args = new CArgs();
								args.SetInArguments(new object[]{PAM.INTERFACE_CONNECT, _cd, ""});
								Main.PostMessage(INTERFACE_MESSAGE.EI_CONNECT, args, new CallBack(ConnectCallBack));
								return;
								
							} else {
								// An account that fails to load marks the item NG, so step 1 skips
								// its commands.
								Currentitem.ConnectDet.Result = ERR_NG;
								Currentitem.Error = ERR_NG;
							}
						} else {
							// No items are left, which ends the run.
							Currentitem = null;
							End();
							return;
						}
						break;
						
					case 1:		// Execute
						idx++;
						
						if (Currentitem.Items == null) continue;
						if (Currentitem.Items.Count == 0) continue;
						if (Currentitem.Error != ERR_OK) continue;

						args = new CArgs();
						args.SetInArguments(new object[]{PAM.INTERFACE_COMI_ETC, Currentitem.Items});
						Main.PostMessage(INTERFACE_MESSAGE.EI_CONNECT, args, new CallBack(CallBack));
						return;
						
					case 2:		// Disconnect
						idx = 0;
						
						// With an account connected, the disconnect runs whenever the item asks
						// for it; with none, it also needs the item to have a list and Error equal
						// to ERR_OK.
						if (_Account.Length <= 0) {
							if (Currentitem.Items == null) continue;
							if (Currentitem.Error != ERR_OK) continue;
						}
						
						if (!Currentitem.DisConnect) continue;

						Currentitem.DisConnectDet.Date = DateTime.Now.ToString("yyyy/MM/dd (ddd) HH:mm:ss");

						args = new CArgs();
						args.SetInArguments(new object[]{PAM.INTERFACE_DISCONNECT});
						Main.PostMessage(INTERFACE_MESSAGE.EI_CONNECT, args, new CallBack(DisConnectCallBack));
						return;
						
					default:
						idx = 0;
						break;
				}
			}
		}
		
		/// <summary>
		/// Maps a result code to its log text; an unknown code is written as its decimal number.
		/// </summary>
		private string ConvErrMsg(long argErr)
		{
			string _Res;
			switch (argErr) {
				case ERR_OK:
					_Res = "OK";
					break;
				case ERR_TIMEOUT:
					_Res = "TIMEOUT";
					break;
				case ERR_USER_CANCEL:
					_Res = "USER CANCEL";
					break;
				case ERR_PORT_TROUBLES:
					_Res = "PORT TROUBLES";
					break;
				case ERR_NG:
					_Res = "NG";
					break;
				case ERR_PASSWORD_LOCK:
					_Res = "PASSWORD LOCK";
					break;
				case ERR_PASSWORD_UNMACH:
					_Res = "PASSWORD UNMACH";
					break;
				case ERR_COMM:
					_Res = "COMM ERR";
					break;
				case ERR_COMM_USED:
					_Res = "COMM USED";
					break;
				case ERR_ALREADY_CONNECTED:
					_Res = "ALREADY CONNECTED";
					break;
				case ERR_PCPRO_LINK:
					_Res = "PCPRO LINK ERR";
					break;
				default:
					_Res = argErr.ToString();
					break;
			}
			
			return _Res;
		}
	}
}

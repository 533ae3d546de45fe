/*
 * Hosts the speed-dial settings screens as child forms inside one plugin form, shows one at a
 * time, and loads the PBX data they share. Loading follows one pattern: a Read method returns
 * false if its flag is already set, otherwise builds a request and hands it to SendRequest with a
 * callback. CallBack matches the response by request ID and runs that callback on the UI thread,
 * and the paired Save method parses the reply (list items or a downloaded file) into the manager
 * objects and sets the flag. DisconnectedPBX clears every flag and all shared data, so the next
 * connection reloads everything.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.IO;
using System.Windows.Forms;

using MAT.Cygnus;
using MAT.Interface;
using MAT.CustomControl;
using NORREVO;
using NORREVO.Common;

using MAT.Application.Properties;

namespace MAT.Application
{
	public partial class SpeedDialPlugin : MATPluginForm , IPlugin{
		/// <summary>
		/// ID of the single pending request. CallBack forwards only a response with this ID and
		/// then empties it, so a second SendRequest before the first reply makes the first reply be
		/// ignored.
		/// </summary>
		private String _reqID = String.Empty;
		/// <summary>
		/// Item count of the last LISTREQUEST sent; other request kinds leave it unchanged.
		/// SaveBigBlockKind rejects a response whose count differs from it.
		/// </summary>
		public int _reqCount = -1;

		/// <summary>
		/// These three managers are filled by the Save methods and emptied in DisconnectedPBX;
		/// child forms receive this plugin and can reach them through these public fields.
		/// </summary>
		public MemoryBlockManager memoryBlockManager = new MemoryBlockManager();
		public StationGroupManager stationGroupManager = new StationGroupManager();
		public StationManager stationManager = new StationManager();

		/// <summary>
		/// Emptied in DisconnectedPBX.
		/// </summary>
		public List<string> MemoryAllocateSystemList = new List<string>();
		/// <summary>
		/// Keys are two-digit big block numbers "00" to "19", built by SaveBigBlockKind.
		/// </summary>
		public Dictionary<string, BigBlockKind> bigBlockKindList = new Dictionary<string,BigBlockKind>();
		/// <summary>
		/// Holds the up to two big block numbers marked as trouble lists by SaveBigBlockKind; ""
		/// means none. Reset in DisconnectedPBX.
		/// </summary>
		public string[] troubleBigBlockArray = { "", "" };

		/// <summary>
		/// Each flag is set only by a successful Save and makes its Read return false without
		/// sending: flagA pairs with ReadAllStation, flagSLV4 with ReadStationSlv, flagSLV201 with
		/// ReadOneTouchSlv, flagDAI with ReadBigBlockKind.
		/// </summary>
		public bool flagA = false;
		public bool flagSLV4 = false;
		public bool flagSLV201 = false;
		public bool flagDAI = false;

		/// <summary>
		/// Embedded pages that ShowForm can switch to; each maps to one child form created in
		/// LoadChildForm.
		/// </summary>
		public enum Page
		{
			MENU,
			SPEEDDIAL_SYSTEM,
			SPEEDDIAL_SYSTEM_MEMORY,
			SPEEDDIAL_STATION,
			SPEEDDIAL_STATION_MEMORY,
			SPEEDDIAL_BIGBLOCK
		}

		public delegate void ReqestCallback(IReqIdenti req);
		/// <summary>
		/// Replaced on every SendRequest; CallBack runs whichever callback was stored last.
		/// </summary>
		private ReqestCallback callback;

		private FormMenu formMenu;
		private FormSystemMemory formSystemMemory;
		private FormSystem formSystem;
		private FormStationMemory formStationMemory;
		private FormStation formStation;
		private FormBigBlockSetting formBigBlockSetting;
		private FormMemoryAllocation formMemoryAllocation;
		private FormConfirmBlock formConfirmBlock;

		/// <summary>
		/// The visible embedded child. It is null until LoadChildForm runs, and ShowForm hides it
		/// before switching.
		/// </summary>
		private Form currentForm;

		/// <summary>
		/// Folder for SLV download files; ReadStationSlv and ReadOneTouchSlv create it when absent.
		/// </summary>
		public string folderTemp;


		/// <summary>
		/// Encoding codes passed to SV8300Encoding through StrConv.
		/// </summary>
		public const string ENCODE_DEF = "no";

		public const string ENCODE_JA_KANJI = "jazen";

		public const string ENCODE_CH_SIMPLIFIED = "cs";

		public const string ENCODE_CH_TRADITONAL = "ct";

		/// <summary>
		/// SaveBigBlockKind creates this many entries, keyed "00" to "19".
		/// </summary>
		public const int BIGBLOCK_COUNT = 20;




        #region "コアクラスからのメッセージ" //----------------------------------

        /// <summary>
        /// Only the PBX disconnection event is acted on; every other message is ignored.
        /// </summary>
        public void ProcMessage(MAT.Events.Plugin message, ref CArgs args)
        {
            switch (message)
            {
                case (MAT.Events.Plugin)BASE.REQMSG.EVENT_DISCONNECTED_PBX:
                    DisconnectedPBX();
                    break;
                default:
                    break;
            }
        }

        #endregion


		public SpeedDialPlugin()
		{
			InitializeComponent();
			// Set right after InitializeComponent, before the child forms exist; they are built
			// later, in the Load handler.
			this.InitializeStatus = true;
			this.folderTemp = OPProperties.AppFullPath + @"\Temp";
		}

		private void SpeedDialPlugin_Load(object sender, EventArgs e)
		{
			this.LoadChildForm();
		}

		/// <summary>
		/// Closes every child form created so far, including the two separate windows, then posts a
		/// request that unregisters this plugin's name. No completion callback is passed, so no
		/// reply is handled.
		/// </summary>
		private void SpeedDialPlugin_FormClosed(object sender, FormClosedEventArgs e)
		{
			if(this.formMenu != null)
			{
				this.formMenu.Close();
			}
			if(this.formSystem != null)
			{
				this.formSystem.Close();
			}
			if(this.formSystemMemory != null)
			{
                this.formSystemMemory.Close();
			}
			if(this.formStation != null)
			{
				this.formStation.Close();
			}
			if (this.formStationMemory != null)
			{
				this.formStationMemory.Close();
			}
			if(this.formBigBlockSetting != null)
			{
				this.formBigBlockSetting.Close();
			}
			if(this.formMemoryAllocation != null)
			{
				this.formMemoryAllocation.Close();
			}
			if(this.formConfirmBlock != null)
			{
				this.formConfirmBlock.Close();
			}


			// プラグイン名を登録解除
			CArgs arg = new CArgs();
			PIMREQUEST req = new PIMREQUEST();
			// The request carries the release kind followed by this form's Name, in that order.
			req.PIMRequestType = 1;
			req.Add(PIMMEMORYKIND.RELEASE_PLUGIN_NAME);
			req.Add(this.Name);
			arg.SetInArguments(BASE.PAM.SET_PLUGIN_NAME, req);
			PostMessage(BASE.REQMSG.CLIENT, arg, null);
		}

		/// <summary>
		/// The six page forms are embedded as ordinary controls: TopLevel must be false before
		/// Controls.Add, since WinForms refuses to add a top-level form as a child control.
		/// FormMemoryAllocation and FormConfirmBlock are not built here; they open later as
		/// separate windows.
		/// </summary>
		private void LoadChildForm()
		{
			// メニュー画面
			this.formMenu = new FormMenu(this);
			this.formMenu.TopLevel = false;
			this.Controls.Add(this.formMenu);
			this.formMenu.Dock = DockStyle.Fill;

			// シンプルシステム短縮設定画面
			this.formSystem = new FormSystem(this);
			this.formSystem.TopLevel = false;
			this.formSystem.Dock = DockStyle.Fill;
			this.Controls.Add(this.formSystem);

			// シンプルシステム呼出しメモリ設定画面
			this.formSystemMemory = new FormSystemMemory(this);
			this.formSystemMemory.TopLevel = false;
			this.formSystemMemory.Dock = DockStyle.Fill;
			this.Controls.Add(this.formSystemMemory);

			// ワンタッチ&短縮設定画面
			this.formStation = new FormStation(this);
			this.formStation.TopLevel = false;
			this.formStation.Dock = DockStyle.Fill;
			this.Controls.Add(this.formStation);

			// ワンタッチ&呼出しメモリ設定画面
			this.formStationMemory = new FormStationMemory(this);
			this.formStationMemory.TopLevel = false;
			this.formStationMemory.Dock = DockStyle.Fill;
			this.Controls.Add(this.formStationMemory);


			// 短縮ダイヤルビッグブロック設定画面
			this.formBigBlockSetting = new FormBigBlockSetting(this);
			this.formBigBlockSetting.TopLevel = false;
			this.Controls.Add(this.formBigBlockSetting);
			this.formBigBlockSetting.Dock = DockStyle.Fill;

			
			// 初期画面
			this.formMenu.Visible = true;
			this.currentForm = this.formMenu;
			
		}

		/// <summary>
		/// Same as the overload below, with no arguments for DisplayForm.
		/// </summary>
		public void ShowForm(Page page)
		{
			ShowForm(page, null);
		}
		/// <summary>
		/// Hides the current page, picks the form for the requested page, shows it, then calls
		/// DisplayForm on it with args. Every page form must implement IFormDisplay, or the cast
		/// throws InvalidCastException.
		/// </summary>
		public void ShowForm(Page page, object[] args)
		{
			this.currentForm.Visible = false;
			switch (page)
			{
				case Page.MENU:
					this.currentForm = this.formMenu;
					break;

				case Page.SPEEDDIAL_STATION:
					this.currentForm = this.formStation;
					break;

				case Page.SPEEDDIAL_STATION_MEMORY:
					this.currentForm = this.formStationMemory;
					break;

				case Page.SPEEDDIAL_SYSTEM:
					this.currentForm = this.formSystem;
					break;

				case Page.SPEEDDIAL_SYSTEM_MEMORY:
					this.currentForm = this.formSystemMemory;
					break;
					
				case Page.SPEEDDIAL_BIGBLOCK:
					this.currentForm = this.formBigBlockSetting;
					break;
			}
			this.currentForm.Visible = true;
			IFormDisplay display = (IFormDisplay) currentForm;
			display.DisplayForm(args);
		}


		/// <summary>
		/// Keeps a single confirmation window: a new one is created when none exists or the last
		/// one was closed (disposed); otherwise the open one is brought to the front.
		/// DisplayForm(null) runs only when the window is first created.
		/// </summary>
		public void ShowConfirmWindow()
		{
			if(this.formConfirmBlock == null || this.formConfirmBlock.IsDisposed)
			{
				this.formConfirmBlock = new FormConfirmBlock(this);
				this.formConfirmBlock.DisplayForm(null);
				this.formConfirmBlock.Show();
			}
			else
			{
				this.formConfirmBlock.Activate();
			}
		}

		/// <summary>
		/// Same single-window rule as ShowConfirmWindow, but without a DisplayForm call.
		/// </summary>
		public void ShowMemoryAreaWindow()
		{
			if (this.formMemoryAllocation == null || this.formMemoryAllocation.IsDisposed)
			{
				this.formMemoryAllocation = new FormMemoryAllocation(this);
				this.formMemoryAllocation.Show();
			}
			else
			{
				this.formMemoryAllocation.Activate();
			}
		}


		/// <summary>
		/// val true disables, val false enables. Calls from other threads are passed to the UI
		/// thread through Invoke and wait for it to finish. The two separate windows are changed
		/// only while they are open.
		/// </summary>
		public void LockControls(bool val)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new MethodInvoker(delegate() { LockControls(val); }));
			}
			else
			{
				this.SuspendLayout();
				this.Enabled = !val;
				this.ResumeLayout();
				if (this.formConfirmBlock != null && !this.formConfirmBlock.IsDisposed)
				{
					this.formConfirmBlock.Enabled = !val;
				}
				if(this.formMemoryAllocation != null && !this.formMemoryAllocation.IsDisposed)
				{
					this.formMemoryAllocation.Enabled = !val;
				}
			}
		}

		/// <summary>
		/// When locking, this also sets the z-order of form through SetWindowPos with insert-after
		/// value -2 and the no-move and no-size flags, keeping its position and size, and makes the
		/// host window from ObjMATBase its owner. Unlocking only re-enables the controls.
		/// </summary>
		public void LockControls(bool val, Form form)
		{
			this.LockControls(val);
			Form parent = (Form)ObjMATBase;
			if (val)
			{
				WinAPI.SetWindowPos(form.Handle, -2,
					0, 0, 0, 0, WinAPI.SWP_NOMOVE | WinAPI.SWP_NOSIZE);
				// The form stays owned after the request: Mono's RemoveOwnedForm takes the form
				// off its screen (it reparents the window under a hidden one).
				parent.AddOwnedForm(form);
			}
		}

		/// <summary>
		/// Brings the host window from ObjMATBase to the front.
		/// </summary>
		public void PCProActive()
		{
			Form form = (Form)ObjMATBase;
			form.Activate();
		}

		/// <summary>
		/// Lets the visible page veto leaving it; true when no page exists yet.
		/// </summary>
		public bool IsPageChange()
		{
			bool result = true;
			if (this.currentForm != null)
			{
				IFormDisplay display = (IFormDisplay)this.currentForm;
				result = display.IsPageChange();
			}
			return result;
		}


		/// <summary>
		/// When called off the UI thread it re-invokes itself there and returns, so the reset runs
		/// exactly once, on the UI thread.
		/// </summary>
		private void DisconnectedPBX()
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new MethodInvoker(() => { DisconnectedPBX(); }));
				return;
			}
			// Clearing the flags makes each Read method send its request again after reconnecting.
			this.flagA = false;
			this.flagSLV4 = false;
			this.flagSLV201 = false;
			this.flagDAI = false;
			this.memoryBlockManager.Clear();
			this.stationManager.Clear();
			this.stationGroupManager.Clear();
			this.MemoryAllocateSystemList.Clear();
			this.bigBlockKindList.Clear();
			this.troubleBigBlockArray[0] = "";
			this.troubleBigBlockArray[1] = "";
			this.formSystem.ClearData();
			if (this.formMemoryAllocation != null && !this.formMemoryAllocation.IsDisposed)
			{
				this.formMemoryAllocation.Close();
			}

			if (this.formConfirmBlock != null && !this.formConfirmBlock.IsDisposed)
			{
				this.formConfirmBlock.Close();
			}

			// Returns to the menu, which also calls DisplayForm(null) on the menu form.
			this.ShowForm(Page.MENU);
		}


		/// <summary>
		/// Records the request ID, and the item count for list requests, and stores argev before
		/// posting, so CallBack can match the reply. The reply arrives through CallBack, never
		/// directly through argev.
		/// </summary>
		public void SendRequest(IReqIdenti argreq, ReqestCallback argev)
		{
			_reqID = argreq.RequestID;
			if (argreq is LISTREQUEST)
			{
				_reqCount = ((LISTREQUEST)argreq).Count;
			}
			this.callback = argev;
			CArgs arg = new CArgs();
			arg.SetInArguments( BASE.PAM.REQ_COMMUNICATION, argreq);
			PostMessage(BASE.REQMSG.CLIENT, arg, CallBack);
		}

		/// <summary>
		/// Ignores replies once the plugin is disposed. A matching reply clears _reqID first, so a
		/// duplicate copy is dropped, and the stored callback then runs on the UI thread. Any
		/// exception inside the try is swallowed, including a non-IReqIdenti reply (oResponse null)
		/// and errors thrown by the callback.
		/// </summary>
		public void CallBack(CArgs args)
		{
			IReqIdenti oResponse = args.Out[0] as IReqIdenti;

			if (this.IsDisposed) { return; }
			try
			{
				if (oResponse.RequestID.Equals(_reqID))
				{
					_reqID = string.Empty;
					if (this.InvokeRequired)
					{
						this.Invoke(new MethodInvoker(() => { callback(oResponse); }));
					}
					else
					{
						callback(oResponse);
					}
				}
			}
			catch
			{
				// なにもしない
			}
		}

		

		/// <summary>
		/// Returns false without sending when flagA is already set. The request layout depends on
		/// the version comparison against "J": below it, items pair commands "73" and "94" with
		/// station kinds; otherwise each station kind is paired with "1". The caller must pass the
		/// reply to the Save method matching the layout.
		/// </summary>
		public bool ReadAllStation(ReqestCallback callBack)
		{
			if (this.flagA)
			{
				return false;
			}

			LISTREQUEST req = new LISTREQUEST();
			if (OPProperties.CompareVersion("J") < 0)
			{
				req.AddtoList("73", "@STN1");
				req.AddtoList("73", "@STN2");
				req.AddtoList("73", "@STN5");
				req.AddtoList("73", "@STN6");
				req.AddtoList("94", "@STN2");
				req.AddtoList("94", "@STN5");
				req.UniqueName = this.Name;
			}
			else
			{
				req.AddtoList("@STN1", "1");
				req.AddtoList("@STN2", "1");
				req.AddtoList("@STN5", "1");
				req.AddtoList("@STN6", "1");
				req.UniqueName = this.Name;
			}

			this.SendRequest(req, callBack);
			return true;
		}

		/// <summary>
		/// The first pass rejects the whole reply if any item code is neither NORMAL nor
		/// SYS_NOT_TRUNK, before any manager is changed, so no partial data is stored.
		/// </summary>
		public bool SaveAllStation_AfterJVer(LISTREQUEST resRequest)
		{
			for (int cnt = 0; cnt < resRequest.Count; cnt++)
			{
				int code = resRequest[cnt].MSGCode;

				// 正常以外はエラー
				if (code != MsgCode.NORMAL && code != MsgCode.SYS_NOT_TRUNK)
				{
					return false;
				}
			}
			// SYS_NOT_TRUNK items are skipped. FD gives the station number, SD a kind value, and
			// ED a hex access code turned into four decimal digits, e.g. ED "1A" gives 26, then
			// "0026".
			for (int cnt = 0; cnt < resRequest.Count; cnt++)
			{
				if (resRequest.MSGCode(cnt) != MsgCode.SYS_NOT_TRUNK)
				{
					string no = StringCheck.ChangeStationString(resRequest.FD(cnt), false);
					string unique = resRequest.SD(cnt);
					string access = Convert.ToInt32(resRequest.ED(cnt), 16).ToString("d4");
					// 短縮のメンバー内容
					StationData data1 = new StationData();
					data1.StationNo = no;
					this.stationManager.SetSpeedDialStation(no, data1);
					// The lookup uses keys that SaveStationSlv stores as four-digit LEN numbers.
					// If no LEN data exists for this access code, the station is still registered
					// but joins no group.
					LenData len1 = this.stationManager.GetSpeedDialLenData(access);
					if (len1 != null)
					{
						data1.BigBlock = len1.BigBlock;
						data1.MiddleBlock = len1.MiddleBlock;
						data1.MiddleBlockCount = len1.MiddleBlockCount;
						data1.Kind = SpeedDialKind.SPEEDDIAL_STATION;
						data1.Assign = len1.Assign;
						this.stationGroupManager.SetStationGroup(data1, SpeedDialKind.SPEEDDIAL_STATION);
					}
					// ワンタッチのメンバー内容
					if (unique == "2" || unique == "5")
					{
						StationData data2 = new StationData();
						data2.StationNo = no;
						this.stationManager.SetOneTouchStation(no, data2);
						LenData len2 = this.stationManager.GetOneTouchLenData(access);
						if (len2 != null)
						{
							data2.BigBlock = len2.BigBlock;
							data2.MiddleBlock = len2.MiddleBlock;
							data2.MiddleBlockCount = len2.MiddleBlockCount;
							data2.Kind = SpeedDialKind.ONETOUCH;
							data2.Assign = len2.Assign;
							this.stationGroupManager.SetStationGroup(data2, SpeedDialKind.ONETOUCH);
						}
					}
				}
			}

			this.flagA = true;
			return true;
		}

		/// <summary>
		/// Validates item codes the same way as SaveAllStation_AfterJVer. Each item describes one
		/// station under command "73" (speed dial) or "94" (one-touch).
		/// </summary>
		public bool SaveAllStation_BeforeHVer(LISTREQUEST resRequest)
		{
			for (int cnt = 0; cnt < resRequest.Count; cnt++)
			{
				int code = resRequest[cnt].MSGCode;

				// 正常以外はエラー
				if (code != MsgCode.NORMAL && code != MsgCode.SYS_NOT_TRUNK)
				{
					return false;
				}
			}
			for (int cnt = 0; cnt < resRequest.Count; cnt++)
			{
				StationData data = new StationData();
				data.StationNo = StringCheck.ChangeStationString(resRequest.FD(cnt), false);
				// For NORMAL items, SD holds fixed-width fields: two digits big block, two middle
				// block, one assign, two middle block count. For example, "0312104" gives big
				// "03", middle "12", assign "1", count "04".
				if (resRequest.MSGCode(cnt) == MsgCode.NORMAL)
				{
					data.BigBlock = resRequest.SD(cnt).Substring(0, 2);
					data.MiddleBlock = resRequest.SD(cnt).Substring(2, 2);
					data.Assign = resRequest.SD(cnt).Substring(4, 1);
					data.MiddleBlockCount = resRequest.SD(cnt).Substring(5, 2);
				}

				// 短縮ダイヤルか？
				if (resRequest.CMD(cnt) == "73")
				{
					data.Kind = SpeedDialKind.SPEEDDIAL_STATION;
					this.stationManager.SetSpeedDialStation(data.StationNo, data);
				}

				// ワンタッチダイヤルか？
				if (resRequest.CMD(cnt) == "94")
				{
					data.Kind = SpeedDialKind.ONETOUCH;
					this.stationManager.SetOneTouchStation(data.StationNo, data);
				}

				// SYS_NOT_TRUNK stations are stored with their number only and join no group.
				if (resRequest.MSGCode(cnt) == MsgCode.NORMAL)
				{
					this.stationGroupManager.SetStationGroup(data, data.Kind);
				}
			}

			this.flagA = true;
			return true;
		}



		/// <summary>
		/// Returns false when flagSLV4 is set. Asks for item (192, 4) to be written to a randomly
		/// named file in folderTemp. A failure to create the folder is ignored here. SaveStationSlv
		/// later checks for the value 4 in the file header and in each block header.
		/// </summary>
		public bool ReadStationSlv(ReqestCallback callBack)
		{
			if (this.flagSLV4)
			{
				return false;
			}
			var req = new SLVREQUEST(2)
			{
				BusyMessage = NORREVO.Common.Message.GetMessage("D001"),
				OfficeName = new byte[31]
			};
			req.AddtoList(192, 4);

			try
			{
				if (!Directory.Exists(folderTemp))
				{
					Directory.CreateDirectory(folderTemp);
				}
			}
			catch { }
			req.FileName = folderTemp + @"\" + Path.GetRandomFileName();
			this.SendRequest(req, callBack);
			return true;
		}


		/// <summary>
		/// Returns false when the file is missing, its headers do not match, or any exception
		/// occurs; flagSLV4 then stays false, so the read can be repeated. Early returns inside the
		/// using block still close the file.
		/// </summary>
		public bool SaveStationSlv(string fileName)
		{
			bool isSuccess = false;
			if (!File.Exists(fileName))
			{
				return isSuccess;
			}
			using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
			{
				try
				{
					List<byte> tmpLenAllocationList = new List<byte>();
					List<byte> tmpBigBlockList = new List<byte>();
					List<byte> tmpBigBlockexList = new List<byte>();
					List<byte> tmpNameKindlist = new List<byte>();
					// Byte 59 must be 1 and byte 60 must be 4. The four-byte little-endian value
					// at 69 and the byte after it are skipped, leaving the stream at offset 74,
					// where the blocks start.
					fs.Position = 59;
					if (fs.ReadByte() != 0x1) { return isSuccess; }
					if (fs.ReadByte() != 0x04) { return isSuccess; }

					fs.Position = 69;
					long fileLength = fs.ReadByte();
					fileLength += fs.ReadByte() << 8;
					fileLength += fs.ReadByte() << 16;
					fileLength += fs.ReadByte() << 24;
					fs.ReadByte();

					// The payload forms five sections in order. readSize counts bytes within the
					// current section, and the section advances only when readSize equals its
					// exact size, so every section must end exactly on a block boundary. Data
					// after section 4 is ignored.
					int dataCategory = 0;
					int readSize = 0;
					while (fs.Position < fs.Length)
					{
						// Each block starts with FF FF FF, a two-byte little-endian size (0 ends
						// the file), a two-byte payload count, one skipped byte, a byte that must
						// be 4, five skipped bytes, and a flag byte. For example, count bytes 00
						// 02 give 0 + (2 << 8) = 512.
						if (!"FFFFFF".Equals(string.Format("{0:X2}{1:X2}{2:X2}", fs.ReadByte(), fs.ReadByte(), fs.ReadByte())))
						{
							return isSuccess;
						}
						int dataSize = fs.ReadByte();
						dataSize += fs.ReadByte() << 8;
						if (dataSize == 0x00) // ファイルの終わりか？
						{
							break;
						}
						int remainSize = fs.ReadByte();
						remainSize += fs.ReadByte() << 8;
						fs.ReadByte();
						if (fs.ReadByte() != 0x04) { return isSuccess; };
						fs.ReadByte();
						fs.ReadByte();
						fs.ReadByte();
						fs.ReadByte();
						fs.ReadByte();
						int compFlag = fs.ReadByte();
						// Flag 0 means remainSize raw bytes follow. Any other value means one byte
						// follows that stands for remainSize copies of itself.
						if (compFlag == 0)
						{
							byte[] dataByte = new byte[remainSize];
							fs.Read(dataByte, 0, remainSize);
							switch (dataCategory)
							{
								case 0: // 短縮配分情報
									readSize += remainSize;
									for (int j = 0; j < dataByte.Length; j++)
										tmpLenAllocationList.Add(dataByte[j]);
									// 128 * 64 + 1 = 8193 bytes of LEN allocation data; only the
									// first 2048 * 4 = 8192 are decoded below.
									if (readSize == 128 * 64 + 1)
									{
										readSize = 0;
										dataCategory++;
									}
									break;
								case 1: // システムメモリ部分のブランクデータを送るパリーナ大ブロック
									// readSize is passed before it is increased, so
									// SetByteDataToList gets this block's offset within the
									// 480011-byte section.
									this.SetByteDataToList(readSize, dataByte, tmpBigBlockList, tmpBigBlockexList);
									readSize += remainSize;
									if (readSize == 320 * 1500 + 11)
									{
										readSize = 0;
										dataCategory++;
									}
									break;
								// The 320001 bytes here follow the 320000 taken from section 1,
								// giving tmpBigBlockList the 20000 * 32 = 640000 bytes GetStoredNo
								// reads.
								case 2: // 短縮ダイヤル大ブロックデータ
									readSize += remainSize;
									for (int j = 0; j < dataByte.Length; j++)
										tmpBigBlockList.Add(dataByte[j]);
									if (readSize == 320 * 1000 + 1)
									{
										readSize = 0;
										dataCategory++;
									}
									break;
								// Adds 160001 bytes to the 160000 from section 1, covering the
								// 20000 * 16 = 320000 bytes GetStoredNo reads.
								case 3: // 短縮ダイヤル拡張システムメモリ部
									readSize += remainSize;
									for (int j = 0; j < dataByte.Length; j++)
										tmpBigBlockexList.Add(dataByte[j]);
									if (readSize == 160 * 1000 + 1)
									{
										readSize = 0;
										dataCategory++;
									}
									break;
								// One nibble per memory block, so 20000 blocks need 10000 of these
								// bytes.
								case 4: // 種別データ
									readSize += remainSize;
									for (int j = 0; j < dataByte.Length; j++)
										tmpNameKindlist.Add(dataByte[j]);
									if (readSize == 100 * 1000 + 1)
									{
										readSize = 0;
										dataCategory++;
									}
									break;
								default:
									break;
							}
						}
						else // 同じデータを送ってくる場合
						{
							byte tmpByteData = (byte)fs.ReadByte();
							switch (dataCategory)
							{
								case 0: // 短縮配分情報
									readSize += remainSize;
									for (int j = 0; j < remainSize; j++)
										tmpLenAllocationList.Add(tmpByteData);
									if (readSize == 128 * 64 + 1)
									{
										readSize = 0;
										dataCategory++;
									}
									break;
								case 1: // システムメモリ部分のブランクデータを送るパリーナ大ブロック
									this.SetByteDataToList(readSize, remainSize, tmpBigBlockList, tmpBigBlockexList, tmpByteData);
									readSize += remainSize;
									if (readSize == 320 * 1500 + 11)
									{
										readSize = 0;
										dataCategory++;
									}
									break;
								case 2: // 短縮ダイヤル大ブロックデータ
									readSize += remainSize;
									for (int j = 0; j < remainSize; j++)
										tmpBigBlockList.Add(tmpByteData);
									if (readSize == 320 * 1000 + 1)
									{
										readSize = 0;
										dataCategory++;
									}
									break;
								case 3: // 短縮ダイヤル拡張システムメモリ部
									readSize += remainSize;
									for (int j = 0; j < remainSize; j++)
										tmpBigBlockexList.Add(tmpByteData);
									if (readSize == 160 * 1000 + 1)
									{
										readSize = 0;
										dataCategory++;
									}
									break;
								case 4: // 種別データ
									readSize += remainSize;
									for (int j = 0; j < remainSize; j++)
										tmpNameKindlist.Add(tmpByteData);
									if (readSize == 100 * 1000 + 1)
									{
										readSize = 0;
										dataCategory++;
									}
									break;
								default:
									break;
							}

						}
					}

					// 短縮LEN配分情報の処理
					for (int len = 0; len < 2048; len++)
					{
						string bigBlock;
						string middleBlock;
						string middleBlockCnt;
						string assign;
						this.GetAllocationData(len, tmpLenAllocationList, out bigBlock, out middleBlock, out middleBlockCnt, out assign);
						if (bigBlock != "")
						{
							stationManager.SetSpeedDialLenData(len.ToString("d4"), bigBlock, middleBlock, middleBlockCnt, assign);
						}
					}

					// 短縮メモリ部分の処理
					for (int blockNo = 0; blockNo < 20000; blockNo++)
					{
						SpeedDialData data;
						this.GetStoredNo(blockNo, tmpBigBlockList, tmpBigBlockexList, tmpNameKindlist, out data);
						memoryBlockManager.SetBlockData(blockNo.ToString("d5"), data);
					}

					// Receives stationGroupManager as it stands at this point.
					memoryBlockManager.RefreshMiddlieBlock(stationGroupManager);
					this.flagSLV4 = true;
					isSuccess = true;
				}
				catch
				{
					isSuccess = false;
				}
			}
			return isSuccess;
		}

		/// <summary>
		/// Splits section 1 by offset: 8..128007 (128000 bytes) and 128009..320008 (192000 bytes)
		/// go to the big block list, and 320010..480009 (160000 bytes) to the extension list. The
		/// bytes at offsets 0-7, 128008, 320009 and 480010 are dropped.
		/// </summary>
		private void SetByteDataToList(int startCnt, byte[] dataByte,
			List<byte> tmpBigBlockList,
			List<byte> tmpBigBlockexList)
		{

			for (int cnt = 0; cnt < dataByte.Length; cnt++)
			{
				int pos = startCnt + cnt;
				if (8 <= pos && pos < 128008)
				{
					tmpBigBlockList.Add(dataByte[cnt]);
				}
				else if (128009 <= pos && pos < 320009)
				{
					tmpBigBlockList.Add(dataByte[cnt]);
				}
				else if (320010 <= pos && pos < 480010)
				{
					tmpBigBlockexList.Add(dataByte[cnt]);
				}

			}
		}

		/// <summary>
		/// Same offset rule as the overload above, for a run of dataCnt copies of one byte.
		/// </summary>
		private void SetByteDataToList(int startCnt, int dataCnt,
			List<byte> tmpBigBlockList,
			List<byte> tmpBigBlockexList,
			byte tmpByteData)
		{

			for (int cnt = 0; cnt < dataCnt; cnt++)
			{
				int pos = startCnt + cnt;
				if (8 <= pos && pos < 128008)
				{
					tmpBigBlockList.Add(tmpByteData);
				}
				else if (128009 <= pos && pos < 320009)
				{
					tmpBigBlockList.Add(tmpByteData);
				}
				else if (320010 <= pos && pos < 480010)
				{
					tmpBigBlockexList.Add(tmpByteData);
				}

			}
		}

		/// <summary>
		/// Decodes the 32-byte record at blockNo * 32. Bytes 0-1 are the access code as four hex
		/// digits, bytes 2-14 the station number, bytes 15-30 the name; byte 31 is not read. Number
		/// and name stop at the first 0xff byte.
		/// </summary>
		private void GetStoredNo(
			int blockNo,
			List<byte> tmpBigBlockList,
			List<byte> tmpBigBlockexList,
			List<byte> tmpNameKindlist,
			out SpeedDialData speedDialData)
		{
			speedDialData = new SpeedDialData();
			string accessCode = "";
			string stationNo = "";
			string name = "";

			// 短縮ダイヤルのデータを取得
			byte[] dataByte = new byte[32];
			for (int cnt = 0; cnt < 32; cnt++)
			{
				dataByte[cnt] = tmpBigBlockList[(cnt + (blockNo * 32))];
			}

			accessCode = dataByte[0].ToString("x2") + dataByte[1].ToString("x2");
			// "fff0" and "ffff" mean no access code. Otherwise f digits are removed, e.g. bytes 12
			// 3F give "123f", then "123".
			if (accessCode == "fff0" || accessCode == "ffff")
			{
				accessCode = "";
			}
			accessCode = StringCheck.ChangeStationString( accessCode.Replace("f", ""), false);

			for (int cnt = 2; cnt < 15; cnt++)
			{
				if (dataByte[cnt] == 0xff)
				{
					break;
				}
				stationNo += dataByte[cnt].ToString("x2");
			}
			stationNo = StringCheck.ChangeStationString( stationNo.Replace("f", ""), false).ToUpper();

			string tmpStr = "";
			for (int cnt = 15; cnt < 31; cnt++)
			{
				if (dataByte[cnt] == 0xff)
				{
					break;
				}
				tmpStr += dataByte[cnt].ToString("x2");
			}
			if (tmpStr != "")
			{
				name = StrConv(tmpStr, SpeedDialPlugin.ENCODE_DEF);
			}

			speedDialData.AccessCode = accessCode;
			speedDialData.StationNo = stationNo;
			speedDialData.Name = name;

			string tmpKind;
			string tmpName;

			// Two blocks share one kind byte: an even blockNo uses the low hex digit, an odd one
			// the high digit. For example, blockNo 7 reads byte 3, and 0x2A gives "2". Kind 2
			// fills Simplified, 3 Traditional, 0 or f Kanji; any other kind leaves all three
			// empty.
			if (0 <= OPProperties.CompareVersion("J"))
			{
				// 短縮名称種別データを取得
				if (blockNo % 2 == 0)
				{
					byte kind = tmpNameKindlist[blockNo / 2];
					tmpKind = kind.ToString("x2").Substring(1, 1);
				}
				else
				{
					byte kind = tmpNameKindlist[blockNo / 2];
					tmpKind = kind.ToString("x2").Substring(0, 1);
				}
				// 短縮ダイヤルの名前表示言語データ(BIG5 or GB   
				// または 未登録の名称をデフォルト言語に変換済み＝日本語)か漢字(JIS)かを取得
				tmpName = "";
				for (int readCnt = blockNo * 16; readCnt < (blockNo * 16) + 16; readCnt++)
				{
					if (tmpBigBlockexList[readCnt] == 0xff)
					{
						break;
					}
					tmpName += tmpBigBlockexList[readCnt].ToString("x2");
				}
				if (tmpName != "")
				{
					if (tmpKind == "2")
					{
						speedDialData.Simplified = StrConv(tmpName, ENCODE_CH_SIMPLIFIED);
					}
					else if (tmpKind == "3")
					{
						speedDialData.Traditional = StrConv(tmpName, ENCODE_CH_TRADITONAL);
					}
					else if (tmpKind == "0" || tmpKind == "f")
					{
						speedDialData.Kanji = StrConv(tmpName, ENCODE_JA_KANJI);
					}
				}
			}
			else
			{
				// かな漢字対応以前バージョン
				if ("JA".Equals(NORREVO.Common.Message.GetMessage("MARKET").ToUpper()))
				{
					// 日本版用カナ漢字（15文字）データ取得
					string kanjiStr = "";
					for (int readCnt = blockNo * 16; readCnt < (blockNo * 16) + 16; readCnt++)
					{
						if (tmpBigBlockexList[readCnt] == 0xff)
						{
							break;
						}
						kanjiStr += tmpBigBlockexList[readCnt].ToString("x2");
					}
					if (kanjiStr != "")
					{
						speedDialData.Kanji = StrConv(kanjiStr, ENCODE_JA_KANJI);
					}
				}
			}
		}

		/// <summary>
		/// Each LEN uses four bytes at len * 4: middle block, middle block count, big block, then a
		/// byte whose bit 0 set gives assign "0" and clear gives "1". For example, 05 0A 03 01
		/// gives middle "05", count "10", big "03", assign "0". A 0xff field gives "", and assign
		/// is set only when a big block exists.
		/// </summary>
		private void GetAllocationData(int len,
			List<byte> tmpLenAllocationList,
			out string bigBlock,
			out string middleBlock,
			out string middleBlockCnt,
			out string assign)
		{
			bigBlock = "";
			middleBlock = "";
			middleBlockCnt = "";
			assign = "";
			if (tmpLenAllocationList.Count >= (len * 4) + 3)
			{
				byte bb = tmpLenAllocationList[(len * 4) + 2];
				byte mb = tmpLenAllocationList[(len * 4)];
				byte mbs = tmpLenAllocationList[(len * 4) + 1];
				bigBlock = bb == 0xff ? "" : bb.ToString("d2");
				middleBlock = mb == 0xff ? "" : mb.ToString("d2");
				middleBlockCnt = mbs == 0xff ? "" : mbs.ToString("d2");
				if (bigBlock != "")
				{
					if ((tmpLenAllocationList[(len * 4) + 3] & 1) == 1)
					{
						assign = "0";
					}
					else
					{
						assign = "1";
					}
				}
			}
		}

		/// <summary>
		/// Same as ReadStationSlv, but asks for item (192, 201) and is guarded by flagSLV201.
		/// </summary>
		public bool ReadOneTouchSlv(ReqestCallback callBack)
		{
			if (this.flagSLV201)
			{
				return false;
			}
			var req = new SLVREQUEST(2)
			{
				BusyMessage = NORREVO.Common.Message.GetMessage("D001"),
				OfficeName = new byte[31]
			};
			req.AddtoList(192, 201);

			try
			{
				if (!Directory.Exists(folderTemp))
				{
					Directory.CreateDirectory(folderTemp);
				}
			}
			catch { }
			req.FileName = folderTemp + @"\" + Path.GetRandomFileName();
			this.SendRequest(req, callBack);
			return true;
		}


		/// <summary>
		/// Uses the same block framing as SaveStationSlv, but the header and block value must be
		/// 201, and the whole payload forms one list, of which only the first 2048 * 4 bytes are
		/// decoded as one-touch LEN data.
		/// </summary>
		public bool SaveOneTouchSlv(string fileName)
		{
			bool isSuccess = false;
			if (!File.Exists(fileName))
			{
				return isSuccess;
			}
			using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
			{
				try
				{
					fs.Position = 59;
					if (fs.ReadByte() != 0x01) { return isSuccess; }
					if (fs.ReadByte() != 201) { return isSuccess; }

					fs.Position = 69;
					long fileLength = fs.ReadByte();
					fileLength += fs.ReadByte() << 8;
					fileLength += fs.ReadByte() << 16;
					fileLength += fs.ReadByte() << 24;
					fs.ReadByte();
					List<byte> tmpLenAllocationList = new List<byte>();
					while (fs.Position < fs.Length)
					{
						if (!"FFFFFF".Equals(string.Format("{0:X2}{1:X2}{2:X2}", fs.ReadByte(), fs.ReadByte(), fs.ReadByte())))
						{
							return isSuccess;
						}
						int dataSize = fs.ReadByte();
						dataSize += fs.ReadByte() << 8;
						if (dataSize == 0x00) // ファイルの終わりか？
						{
							break;
						}
						int remainSize = fs.ReadByte();
						remainSize += fs.ReadByte() << 8;
						fs.ReadByte();
						if (fs.ReadByte() != 201) { return isSuccess; };
						fs.ReadByte();
						fs.ReadByte();
						fs.ReadByte();
						fs.ReadByte();
						fs.ReadByte();
						int compFlag = fs.ReadByte();
						if (compFlag == 0)
						{
							byte[] dataByte = new byte[remainSize];
							fs.Read(dataByte, 0, remainSize);
							for (int j = 0; j < dataByte.Length; j++)
								tmpLenAllocationList.Add(dataByte[j]);
						}
						else // 同じデータを送ってくる場合
						{
							byte tmpByteData = (byte)fs.ReadByte();
							for (int j = 0; j < remainSize; j++)
								tmpLenAllocationList.Add(tmpByteData);
						}
					}


					// 短縮LEN配分情報の処理
					for (int len = 0; len < 2048; len++)
					{
						string bigBlock;
						string middleBlock;
						string middleBlockCnt;
						string assign;
						this.GetAllocationData(len, tmpLenAllocationList, out bigBlock, out middleBlock, out middleBlockCnt, out assign);
						if (bigBlock != "")
						{
							stationManager.SetOneTouchLenData(len.ToString("d4"), bigBlock, middleBlock, middleBlockCnt, assign);
						}
					}

					this.flagSLV201 = true;
					isSuccess = true;
				}
				catch
				{
					isSuccess = false;
				}
			}
			return isSuccess;
		}


		/// <summary>
		/// Returns false when flagDAI is set. Otherwise asks for six values, which SaveBigBlockKind
		/// reads back by the same command and item pairs.
		/// </summary>
		public bool ReadBigBlockKind(ReqestCallback callBack)
		{
			if (this.flagDAI)
			{
				return false;
			}
			LISTREQUEST req = new LISTREQUEST();
			req.AddtoList("0401", "15");
			req.AddtoList("0401", "16");
			req.AddtoList("08", "110");
			req.AddtoList("08", "111");
			req.AddtoList("08", "112");
			req.AddtoList("08", "176");
			this.SendRequest(req, callBack);
			return true;
		}


		/// <summary>
		/// The list is emptied first, so a rejected reply leaves it empty. The item count must
		/// equal _reqCount, which is 6 when the last list request was ReadBigBlockKind.
		/// SETTING_FAIL codes are also accepted here.
		/// </summary>
		public bool SaveBigBlockKind(LISTREQUEST resRequest)
		{
			bigBlockKindList.Clear();
			if (resRequest.Count != _reqCount)
			{
				return false;
			}

			// 正常以外はエラー
			for (int cnt = 0; cnt < resRequest.Count; cnt++)
			{
				int code = resRequest[cnt].MSGCode;
				if (code != MsgCode.NORMAL && code != MsgCode.SYS_NOT_TRUNK && code != MsgCode.SETTING_FAIL)
				{
					return false;
				}
			}

			// Every block starts as a station speed-dial block, then the four "08" items switch
			// blocks "03", "01", "00" and "02" to system when their value is "0".
			for (int cnt = 0; cnt < BIGBLOCK_COUNT; cnt++)
			{
				bigBlockKindList.Add(cnt.ToString("d2"), BigBlockKind.SPEEDDIAL_STATION);
			}

			CygnusFormat cf;
			cf = resRequest.GetSDData("08", "110"); // 短縮ダイヤルRAM 20K
			if (cf != null)
			{
				if(cf.SDStr == "0")
				{
					bigBlockKindList["03"] = BigBlockKind.SPEEDDIAL_SYSTEM;
				}
			}

			cf = resRequest.GetSDData("08", "111"); // FROM
			if (cf != null)
			{
				if (cf.SDStr == "0")
				{
					bigBlockKindList["01"] = BigBlockKind.SPEEDDIAL_SYSTEM;
				}
			}

			cf = resRequest.GetSDData("08", "112"); // 汎用FROM1
			if (cf != null)
			{
				if (cf.SDStr == "0")
				{
					bigBlockKindList["00"] = BigBlockKind.SPEEDDIAL_SYSTEM;
				}
			}

			cf = resRequest.GetSDData("08", "176"); // 汎用FROM2
			if (cf != null)
			{
				if (cf.SDStr == "0")
				{
					bigBlockKindList["02"] = BigBlockKind.SPEEDDIAL_SYSTEM;
				}
			}

			// The two "0401" values name trouble-list blocks. They take effect only when they
			// exactly match a key, so "05" matches and "5" does not. This runs after the system
			// step, so a trouble block overrides system.
			cf = resRequest.GetSDData("0401", "15");
			if (cf != null)
			{
				if (bigBlockKindList.ContainsKey(cf.SDStr))
				{
					bigBlockKindList[cf.SDStr] = BigBlockKind.TROUBLELIST;
					troubleBigBlockArray[0] = cf.SDStr;
				}
			}

			cf = resRequest.GetSDData("0401", "16");
			if (cf != null)
			{
				if (bigBlockKindList.ContainsKey(cf.SDStr))
				{
					bigBlockKindList[cf.SDStr] = BigBlockKind.TROUBLELIST;
					troubleBigBlockArray[1] = cf.SDStr;
				}
			}

			this.flagDAI = true;
			return true;
		}



		/// <summary>
		/// Reads from the plugin's resources; ResourceManager.GetString returns null for an unknown
		/// key.
		/// </summary>
		public static String GetLocalMsg(String Key)
		{
			System.Resources.ResourceManager rm = Resources.ResourceManager;
			return rm.GetString(Key);
		}


		public static String StrConv(byte[] argBt, String loc)
		{
            SV8300Encoding svenc = new SV8300Encoding(loc);
			return svenc.GetString(argBt);
		}

		/// <summary>
		/// Used by GetStoredNo with strings of hex digit pairs built from raw bytes.
		/// </summary>
		public static String StrConv(string argStr, String loc)
		{
            SV8300Encoding svenc = new SV8300Encoding(loc);
			return svenc.GetString(argStr);
		}



		/// <summary>
		/// Returns "" for any other kind.
		/// </summary>
		public static string GetBigBlockKindString(BigBlockKind kind)
		{
			string str = "";
			if (kind == BigBlockKind.SPEEDDIAL_STATION)
			{
				str = GetLocalMsg("BigblockKind00");
			}
			else if (kind == BigBlockKind.SPEEDDIAL_SYSTEM)
			{
				str = GetLocalMsg("BigblockKind01");
			}
			else if (kind == BigBlockKind.TROUBLELIST)
			{
				str = GetLocalMsg("BigblockKind02");
			}
			return str;
		}

		/// <summary>
		/// KeyPreview is set in the designer, so F1 reaches this form even when a child control has
		/// focus. The string match means F1 with any modifier (for example "F1, Shift") does not
		/// open help.
		/// </summary>
		private void SpeedDialPlugin_KeyDown(object sender, KeyEventArgs e)
		{
			if ("F1".Equals(e.KeyData.ToString()))
			{
				NORREVO.Common.Help.DisplayHelp(OPProperties.AppFullPath + @"\help\" + GetLocalMsg("HELP_FILENAME"),
							GetLocalMsg("HELP_TAG"));
			}

		}

	}
}

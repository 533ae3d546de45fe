/*
 * Drives a serial link to the PBX, either directly or through a dial-up or TA modem, and passes
 * received data up to the parent CygnusComm. Accept opens the port. For a modem it sends AT
 * commands through WatchTimeout, which blocks on _ModemRv while ReceiveData looks for the expected
 * reply, and then swaps the DataReceived handler so later data goes to the parent. For a direct
 * line it drains stale input and waits for carrier detect. PBXOutput and PBXInput share one lock,
 * and UserCancel wakes whichever wait ProcessingST names.
 */
using System; 
using System.Text; 
using System.Net.Sockets; 
using MAT.Application.Interface; 
using MAT.Cygnus; 
using System.Management;	// HelthCheck
 
namespace MAT.Application 
{ 
	public partial class CygnusMAT :MAT.Application.Interface.IMATtoCMD
	{ 
		/// <summary>
		/// Each value is a distinct power of two, so values can be OR-ed into one mask; for example
		/// KIND | NAME gives 5 and both bits can be tested apart.
		/// </summary>
		public enum BSITEMBIT 
		{ 
			KIND            = 1, 
			USC             = 2, 
			NAME            = 4, 
			SOMODE          = 8, 
			STATUS          = 16, 
			CHANNEL         = 32, 
			CALLORIGNATION  = 64, 
			CALLTERMINATION = 128, 
			LOCATIONREGISTRATUON = 256, 
			HANDOVER        = 512, 
			OUTOFCELL       = 1024 
		} 
	} 
	 
	/// <summary>
	/// Serial port that remembers the stream it opened, so Dispose can close that stream itself.
	/// </summary>
	public class SerialPortEx : System.IO.Ports.SerialPort 
	{ 
		private bool _useropen; 
		/// <summary>
		/// BaseStream captured at Open time; it is kept even after the port reports closed.
		/// </summary>
		private System.IO.Stream _st; 
		 
		/// <summary>
		/// Hides the base Open so the opened flag and stream are recorded; calls through a
		/// base-typed reference skip this bookkeeping.
		/// </summary>
		public new void Open() 
		{ 
			base.Open(); 
			_useropen = true; 
			_st = base.BaseStream; 
		} 
		 
		protected override void Dispose(bool disposing) 
		{ 
			// Acts only when this wrapper opened the port and the port is no longer open; the
			// stream is closed only on explicit disposal, and errors are logged rather than
			// thrown.
			if (_useropen && !base.IsOpen) 
			{ 
				try 
				{ 
					_useropen = false; 
					if (disposing) { _st.Close(); } 
				} 
				catch(System.UnauthorizedAccessException g_e) 
				{ 
					NORREVO.LogDiagnosing.Log("PIM.exe", "UnauthorizedAccessException SerialPortEx :{0}", g_e.Message); 
				} 
				catch(System.Exception g_e) 
				{ 
					NORREVO.LogDiagnosing.Log("PIM.exe", "Exception SerialPortEx :{0}", g_e.Message); 
				} 
			} 
			base.Dispose(disposing); 
		} 
	} 
	 

	public class Serial : IDisposable,IPORT
	{ 
		#region private frd 

		private SerialPortEx _Serial = null;
		/// <summary>
		/// Set by UserCancel and checked by every waiting loop; reCreateSocket and ModemOpen reset
		/// it.
		/// </summary>
		private bool _Cancel = false; 
		private string _ConnectType; 
		/// <summary>
		/// Seconds used by WatchTimeout when it is called with sec = -1.
		/// </summary>
		private int _Timeout = 5; 
		private CygnusComm _Parent = null; 
		private readonly object syncSocket = new object();
		/// <summary>
		/// Signalled by ReceiveData when the expected modem reply arrives, or by UserCancel while
		/// ProcessingST is 2.
		/// </summary>
		private System.Threading.AutoResetEvent _ModemRv = new System.Threading.AutoResetEvent(false);
		private bool _ConnectON = false; 
		private bool mRevRunning = false; 
		private string FindStr = ""; 
		private string FindEBStr = ""; 
		/// <summary>
		/// Modem wait result: 0 while waiting, 1 when the reply matched, 2 once the wait has ended
		/// or was cancelled.
		/// </summary>
		private int _ResEvents = 0; 
		/// <summary>
		/// Follows carrier detect on direct lines through the CDHold setter.
		/// </summary>
		private System.Threading.AutoResetEvent _CDHold = new System.Threading.AutoResetEvent(false);
		/// <summary>
		/// Names the wait in progress so UserCancel knows which event to set: 1 for _CDHold, 2 for
		/// _ModemRv, 0 for none.
		/// </summary>
		private int ProcessingST = 0; 
		/// <summary>
		/// Blocks Accept while the modem password dialog is open; WaitReset releases it.
		/// </summary>
		private System.Threading.AutoResetEvent _Modal = new System.Threading.AutoResetEvent(false);
		delegate bool WatchAsyncDelegate(string Msg, int TimeSec); 

		#endregion 
		 
		#region public frd 
		//Serial port instance creation & initialization 
		public Serial(CygnusComm argParent) 
		{
			Initialize();
			_Parent = argParent;
		} 

		private void Initialize()
		{
		}
		 

		/// <summary>
		/// Setting true also signals the event of the current wait, so a blocked WatchTimeout
		/// returns at once instead of running out its timeout.
		/// </summary>
		public void UserCancel(bool value)
		{
			_Cancel = value; 
			if(value)
			{
				switch(ProcessingST) 
				{					 
					case 1:{_CDHold.Set(); break;} 
					case 2:{_ModemRv.Set(); break;} 
				} 
			} 
		} 
		#endregion 
		 
		#region 
		/// <summary>
		/// Returns RETNOERR on success, 4119 on port or link failure, RETERR if the port did not
		/// open, and 4098 whenever cancel was requested, overriding the other results.
		/// </summary>
		public int Accept(ComData argComData)
		{ 
			int ret = PIMConst.RETNOERR;
			_ConnectType = argComData.ConnectionType;

			#region Create instance
			try
			{
				_Serial = new SerialPortEx();
				_Serial.PortName = argComData.CommPort;
				_Serial.BaudRate = int.Parse(argComData.BaudRate);
				// Fixed framing of 8 data bits, no parity and two stop bits; only the port name
				// and baud rate come from the settings.
				_Serial.Parity = System.IO.Ports.Parity.None;
				_Serial.DataBits = 8 ;
				_Serial.StopBits = System.IO.Ports.StopBits.Two ;
				_Serial.ErrorReceived += new System.IO.Ports.SerialErrorReceivedEventHandler(Serial_ErrorReceived);
				_Serial.PinChanged += new System.IO.Ports.SerialPinChangedEventHandler(mSerial_PinChanged);
				_Serial.Open();
				_Serial.DtrEnable = true;
				_Serial.RtsEnable = true;
			} 
			catch 
			{ 
				ret = 4119; 
			} 
			#endregion

			if (ret == PIMConst.RETNOERR & _Serial.IsOpen)
			{
				
				if (_ConnectType == "DIALUP" || _ConnectType == "TA")
				{ 
					try
					{ 
						_Parent.oMain.BusyType(2); 
						#region Modem Open 
						// The modem handler stays attached only while dialing; the finally block
						// removes it and attaches the forwarding handler only if dialing
						// succeeded.
						_Serial.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(Serial_ModemReceivedData); 
						if (ret == PIMConst.RETNOERR){ ret = ModemOpen(argComData);   System.Threading.Thread.Sleep(3000);} 
						if (ret == PIMConst.RETNOERR && argComData.DUpasswd) 
						{ 
							_Parent.oMain.BusyVisible(false); 
							// Shows the dialog modelessly and then blocks on _Modal until the
							// dialog calls WaitReset.
							ModemDialog dia = new ModemDialog(this);  
							_Modal.Reset(); 
							dia.Show(); 
							_Modal.WaitOne(); 
							dia = null;  
							_Parent.oMain.BusyVisible(true); 
							_Parent.oMain.BusyType(99); 
							_Parent.oMain.BusyMessage(lng.MSG(10)); 
							_Parent.oMain.BusyTitle(lng.MSG(11));
						} 
						#endregion 
					} 
					catch
					{ 
						ret = 4119; 
					} 
					finally
					{ 
						_Serial.DataReceived -= new System.IO.Ports.SerialDataReceivedEventHandler(Serial_ModemReceivedData); 
						if (ret == PIMConst.RETNOERR) 
						{ 
							_Serial.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(Serial_ReceivedData); 
						} 
					} 
				} 
				else 
				{ 
					// Direct line: after a 3 s settle, unread bytes are read and dropped in 500 ms
					// passes until the buffer stays empty, showing the pending count each pass.
					System.Threading.Thread.Sleep(3000); 
					while(true) 
					{ 
						if( _Cancel) { ret = 4119; break; } 
						if( _Serial.BytesToRead <= 0) { break; } 
						_Parent.oMain.BusyMessage(lng.MSG(10) + " (" + _Serial.BytesToRead.ToString() + ")"); 
						byte[] strb = new byte[_Serial.BytesToRead]; 
						_Serial.Read(strb,0,strb.Length); 
						System.Threading.Thread.Sleep(500);  
					} 

					if (ret == PIMConst.RETNOERR) 
					{ 
						try
						{ 
							_Serial.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(Serial_ReceivedData); 
							 
							// フィックス使用時はまれにCDHOLDがOnになりません
							System.Windows.Forms.MethodInvoker dl = new System.Windows.Forms.MethodInvoker(WatchTimeout);
							// BeginInvoke followed at once by EndInvoke runs the carrier wait on a
							// pool thread but still blocks here for up to 5 s.
							IAsyncResult ar = dl.BeginInvoke(null, null);
							dl.EndInvoke(ar);

							// Carrier detect must be up when the wait ends, or the connection
							// fails.
							if(!_Serial.CDHolding) 
							{ 
								ret = 4119; 
							} 
						} 
						catch
						{ 
							ret = 4119; 
						} 
					} 
				} 				
			}
			else 
			{ 
				ret = PIMConst.RETERR; 
			} 

			if( _Cancel) { ret = 4098; } 
			if(ret == PIMConst.RETNOERR)
			{ 
				_ConnectON = true; 
			}
			 
			return ret; 
		} 

		public void WaitReset() 
		{ 
			_Modal.Set(); 
		} 
		public virtual void Dispose() 
		{ 
			Close();
		} 
		public void Close() 
		{ 
			try 
			{ 
				// Modem lines first send the escape sequence and then the optional disconnect
				// string before the handlers are removed.
				if (_ConnectType == "DIALUP" | _ConnectType == "TA")
				{ 
					DiscModem(); 
					DiscStrTransmission(); 
				} 
				_Serial.DataReceived -= new System.IO.Ports.SerialDataReceivedEventHandler(Serial_ReceivedData); 
				_Serial.ErrorReceived -= new System.IO.Ports.SerialErrorReceivedEventHandler(Serial_ErrorReceived); 
				_Serial.PinChanged -= new System.IO.Ports.SerialPinChangedEventHandler(mSerial_PinChanged); 
				 
				_Serial.Close(); 
			} 
			catch 
			{ 
			} 
			finally
			{ 
				// Runs even after an error, so the instance always ends with no port and no parent
				// and cannot be reused.
				if (_Serial != null) { _Serial.Dispose(); } 
				_Serial = null; 
				_Parent = null; 
			} 
		} 


		private void Serial_ReceivedData(object sender, System.IO.Ports.SerialDataReceivedEventArgs e) 
		{ 
			// After a successful Accept, received data is not read here; the parent is told to
			// fetch it.
			if (_Serial.BytesToRead > 0){ _Parent.ReceiveData(); }
		} 

		private void Serial_ModemReceivedData(object sender,System.IO.Ports.SerialDataReceivedEventArgs e)
		{ 
			if (_Serial.BytesToRead > 0) { ReceiveData(); }
		} 

		/// <summary>
		/// Reports the error, logs it when transaction logging is on, drops both buffers and
		/// re-asserts RTS.
		/// </summary>
		private void Serial_ErrorReceived(object sender, System.IO.Ports.SerialErrorReceivedEventArgs e) 
		{ 
			_Parent.CommError(); 
			string ErrLog = "[ERR]CommError : " + e.EventType; 
			if(Log.TransactionSt) { _Parent.oMain.DisplayTransaction(1,new string[] {ErrLog}); } 
			InBufferClear(); 
			OutBufferClear(); 
			RThreshold = true; 
		} 

		private void mSerial_PinChanged(object sender, System.IO.Ports.SerialPinChangedEventArgs e) 
		{ 
			switch(e.EventType) 
			{ 
				case System.IO.Ports.SerialPinChange.CDChanged : 
				{ 
					// Carrier changes matter only on DIRECT lines; the parent hears of them only
					// once Accept has succeeded.
					if (_ConnectType == "DIRECT")
					{
					CDHold = _Serial.CDHolding; 
						if (_ConnectON == true)
						{ 
							_Parent.LineStatus(_Serial.CDHolding); 
						} 
					} 
					break; 
				} 
				case System.IO.Ports.SerialPinChange.CtsChanged : 
				{ 
					break; 
				} 
				case System.IO.Ports.SerialPinChange.DsrChanged : 
				{ 
					break; 
				} 
				case System.IO.Ports.SerialPinChange.Ring : 
				{ 
					break; 
				} 
			} 
		} 

		private int InBufferCount()
		{ 
			return _Serial.ReceivedBytesThreshold; 
		} 
		/// <summary>
		/// Logs the text as ASCII before writing; the lock keeps writes and reads on the port from
		/// interleaving. Returns RETERR instead of throwing.
		/// </summary>
		public int PBXOutput(string argStrB)
		{ 
			if(Log.MATLogSt)
			{ 
				Log.WriteMATomicLog("S:",Encoding.ASCII.GetBytes(argStrB)); 
			} 
			int ret; 
			lock(syncSocket) 
			{ 
				try 
				{ 
					_Serial.Write(argStrB); 
					ret = PIMConst.RETNOERR; 
				} 
				catch 
				{ 
					ret = PIMConst.RETERR; 
				} 
			} 
			return ret; 
		} 
		public int PBXOutput(byte[] argStrB)
		{ 
			if(Log.MATLogSt)
			{ 
				Log.WriteMATomicLog("S:",argStrB); 
			} 
			int ret; 
			lock(syncSocket) 
			{ 
				try 
				{ 
					_Serial.Write(argStrB,0,argStrB.Length); 
					ret = PIMConst.RETNOERR; 
				} 
				catch 
				{ 
					ret = PIMConst.RETERR; 
				} 
			} 
			return ret; 
		} 

		/// <summary>
		/// Reads everything pending at this moment; returns an empty array, never null, when
		/// nothing is waiting or the read fails.
		/// </summary>
		public byte[] PBXInput()
		{
			byte[] cletebuf = new byte[0]; 
			lock(syncSocket) 
			{ 
				try 
				{ 
					if( _Serial.BytesToRead > 0) 
					{ 
						cletebuf = new byte[_Serial.BytesToRead]; 
						_Serial.Read(cletebuf,0,cletebuf.Length); 
						if(Log.MATLogSt){ Log.WriteMATomicLog("R:",cletebuf);} 
					} 
				} 
				catch { } 
			} 
			return cletebuf; 
		} 
		public bool RThreshold { set { _Serial.RtsEnable = value; } } 
		/// <summary>
		/// Closes the port, drops DTR and RTS and raises them again, reopens and clears both
		/// buffers; any failure is ignored.
		/// </summary>
		public void PortInitialize() 
		{ 
			try 
			{ 
				_Serial.Close(); 
				_Serial.RtsEnable = false; 
				_Serial.DtrEnable = false; 
				_Serial.DtrEnable = true; 
				_Serial.RtsEnable = true; 
				_Serial.Open(); 
				OutBufferClear(); 
				InBufferClear(); 
			} 
			catch 
			{ 
			} 
		} 

		public void OutBufferClear() 
		{  
			_Serial.DiscardOutBuffer(); 
		} 
		public void InBufferClear() 
		{ 
			_Serial.DiscardInBuffer(); 
		} 

		/// <summary>
		/// Runs the init string, then either the user-assisted dial or a dial built from the
		/// settings; a cancel turns the result into 4098 and clears the cancel flag.
		/// </summary>
		private int ModemOpen(ComData argComData) 
		{ 
			int ret = PIMConst.RETNOERR; 
			try
			{
				if (!InitModem(argComData.DUInitString)) { ret = 4119; } 
				if (argComData.DUDialSet)
				{
					if (ret == PIMConst.RETNOERR && !ConnectAssisted()) { ret = 4119; } 
				} 
				else
				{
					if (ret == PIMConst.RETNOERR && !ConnectToModem(argComData)) { ret = 4119; }
				} 
			} 
			catch 
			{ 
			} 
			if( _Cancel) { ret = 4098; } 
			UserCancel(false);
			return ret; 
		} 
		private bool InitModem(string InitString)
		{ 
			bool ret = false; 
			// An empty init string sends nothing and counts as success.
			if(InitString.Length > 0)
			{ 
				ret = WatchTimeout(InitString + "\r","\r",2); 
				System.Threading.Thread.Sleep(2000);//何故か直ぐにDialupできない
			} 
			else
			{ 
				ret = true; 
			} 
			return ret; 
		} 
		private bool ConnectAssisted() 
		{ 
			bool ret = false; 
			// Dials only if the user confirms the OK/Cancel message; Cancel returns false.
			if(lng.DispMessage(null,DLGBTNS.OK_CANCEL,"2","") == DLGBTNS.OK)
			{ 
				ret = WatchTimeout("ATD\r","ATD\r","\r",60); 
			} 
			return ret; 
		} 
		private bool ConnectToModem(ComData argComData)
		{ 
			string Phone = ""; 
			_Parent.oMain.BusyMessage(lng.MSG(45));
			_ConnectType = argComData.ConnectionType; 
			switch(_ConnectType)
			{ 
				case "DIALUP":
				{
					// DIALUP uses tone (ATDT) when DUSignalType is true, else pulse (ATDP); TA
					// uses ATD. With tone and number 123 the command is "ATDT123\r", and that same
					// text is passed as the echo to strip before matching "\r".
					if (argComData.DUSignalType) {Phone = "ATDT";}	else {Phone = "ATDP";} 
					break; 
				} 
				case "TA":
				{
					Phone = "ATD"; 
					break; 
				} 
			} 

			Phone += argComData.PhoneNumber; 
			return WatchTimeout(Phone + "\r", Phone + "\r", "\r", 60); 
		} 
		private void DiscModem()
		{
			// Only the escape sequence is sent, with no reply to match; the result is ignored once
			// the 2 s wait ends.
			WatchTimeout("+++","",2); 
		} 
		private void DiscStrTransmission()
		{
			string DUDiscStr = _Parent.oMain.oComData.DUDisc_String; 
			// Nothing is sent when no disconnect string is set.
			if(DUDiscStr.Length == 0) { return; } 
			WatchTimeout(DUDiscStr + "\r",DUDiscStr + "\r","\r",2); 
		} 
		/// <summary>
		/// Sends the password and collects replies for about 3 s; seconds wrap at 60, so a start at
		/// 58 and a current second of 1 give 1 - 58 + 60 = 3, which ends the loop.
		/// </summary>
		public string SendModPass(string StrPass) 
		{ 
			int sec; 
			int diffSec; 
			string ReadStr = ""; 

			InBufferClear(); 
			OutBufferClear(); 
			 
			PBXOutput(Encoding.ASCII.GetBytes(StrPass));

			sec = DateTime.Now.Second; 
			do 
			{ 
				if( InBufferCount() > 0) 
				{
					byte[] cletebuf = null; 
					cletebuf = PBXInput(); 
					ReadStr += Encoding.ASCII.GetString(cletebuf); 
				} 
				diffSec = DateTime.Now.Second - sec; 
				if(diffSec < 0) { diffSec += 60;} 
			} while(diffSec < 3); 
			return ReadStr; 
		} 

		/// <summary>
		/// Polls for up to 5 s, returning early on cancel or once carrier detect is up; it reports
		/// nothing and the caller checks CDHolding itself.
		/// </summary>
		private void WatchTimeout()
		{	
			int starttime , difftime; 

			starttime = DateTime.Now.Second; 

			do
			{ 
				if( _Cancel) { return; } 
				if( _Serial.CDHolding) { return; } 
				difftime = DateTime.Now.Second -starttime; 
				if(difftime < 0) { difftime += 60; } 
			} while(difftime < 5); 
		} 

		/// <summary>
		/// Clears both buffers, sends the command and waits on _ModemRv: sec = -1 means _Timeout (5
		/// s), sec = 2 means 2000 ms, and 0 or below waits without limit. It returns true only if
		/// ReceiveData set _ResEvents to 1 before the wait ended.
		/// </summary>
		private bool WatchTimeout(string Send,string msg,int sec)
		{ 
			bool ret = false; 
			ProcessingST = 2; 
			_ModemRv.Reset(); 
			_ResEvents = 0; 
			int tsec = sec; 
			try
			{ 
				if (!_Cancel)
				{
					_Serial.DtrEnable = true; 
					RThreshold = true; 
					InBufferClear(); 
					OutBufferClear(); 
					FindStr = msg; 
					FindEBStr = ""; 
					PBXOutput(Send); 
					if( sec == -1) { tsec = _Timeout; } 
					if( tsec > 0 ) { tsec *= 1000; } 
					else { tsec = -1; } 
					_ModemRv.WaitOne(tsec,false); 
				} 
			} 
			catch 
			{ 
			} 
			finally
			{ 
				if( _Cancel ) { _ResEvents = 2; } 
				ProcessingST = 0; 
				if( _ResEvents == 1 ){ ret = true; } else { ret = false; } 
				// Setting 2 ends any ReceiveData loop still polling for this wait.
				_ResEvents = 2; 
			} 
			return ret; 
		} 

		/// <summary>
		/// Same as the three-argument form, but ebmsg, usually the echoed command, is stripped from
		/// the received text before matching.
		/// </summary>
		private bool WatchTimeout(string Send,string ebmsg,string msg,int sec)
		{ 
			bool ret = false; 
			ProcessingST = 2; 
			_ModemRv.Reset(); 
			_ResEvents = 0; 
			int tsec = sec; 
			try
			{ 
				if( !_Cancel )
				{
					_Serial.DtrEnable = true; 
					RThreshold = true; 
					InBufferClear(); 
					OutBufferClear(); 
					FindStr = msg; 
					FindEBStr = ebmsg; 
					PBXOutput(Send); 
					if( sec == -1) { tsec = _Timeout; } 
					if( tsec > 0 ) { tsec *= 1000; } 
					else { tsec = -1; } 

					_ModemRv.WaitOne(tsec,false); 
				} 
			} 
			catch 
			{ 
			} 
			finally
			{ 
				if( _Cancel ) { _ResEvents = 2; } 
				ProcessingST = 0; 
				if( _ResEvents == 1 ){ ret = true; } else { ret = false; } 
				_ResEvents = 2; 
			} 
			return ret; 
		} 

		/// <summary>
		/// The mRevRunning flag makes events that arrive while one loop is running return at once.
		/// That loop gathers text, shows each piece, removes the echo and, on a match, clears
		/// input, sets _ResEvents to 1 and signals the waiter.
		/// </summary>
		private void ReceiveData()
		{ 
			byte[] cletebuf = new byte[0]; 

			if( mRevRunning == false ) 
			{ 
				mRevRunning = true; 
				System.Text.RegularExpressions.Regex rg = new System.Text.RegularExpressions.Regex("^*" + FindStr + ".*"); 
				string stRead = ""; 
				try 
				{ 
					cletebuf = PBXInput(); 
					do 
					{ 
						string Str = ""; 
						if(_Cancel) { break; } 
						Str = System.Text.Encoding.ASCII.GetString(cletebuf); 
						stRead += Str; 
						if(Str.Length > 0) { _Parent.oMain.BusyModemMessage(Str); } 
						if ( FindEBStr.Length > 0 && stRead.Length > 0) { stRead = stRead.Replace(FindEBStr,""); } 

				 		if(rg.Match(stRead).Success) 
						{ 
							InBufferClear(); 
							_ResEvents = 1; 
							_ModemRv.Set(); 
							return; 
						} 
						cletebuf = PBXInput(); 
					} while(_ResEvents == 0); 
				} 
				catch { } 
				finally { mRevRunning = false; } 
			} 
		} 

		/// <summary>
		/// Retries the parent's PBX check every 3 s until it succeeds (true) or a cancel arrives
		/// (false); exceptions restart the cycle and the cancel flag is cleared on return.
		/// </summary>
		public bool reCreateSocket() 
		{ 
			int Sequence = 0; 
			bool ret = false; 
			do 
			{ 
				if( _Cancel ) { break; } 
				try 
				{ 
					switch(Sequence) 
					{ 
						case 0	: 
						{ 
							if(_Parent.ChkPBXConnect() == PIMConst.RETNOERR) { Sequence++; } 
							else
							{ 
								System.Threading.Thread.Sleep(3000); //リトライ時間
								Sequence = 0; 
							} 
							break; 
						} 
						case 1	: 
						{ 
							Sequence = 0; 
							ret = true; 
							break; 
						} 
					} 
				} 
				catch 
				{ 
					Sequence = 0; 
				} 
			} while(ret == false); 
			_Cancel = false; 
			return ret; 
		} 

		private bool CDHold { set { if(value){_CDHold.Set();} else {_CDHold.Reset();} } } 
		#endregion 
		public int NewConnect()
		{
			return 0;
		}
		/// <summary>
		/// Queries WMI for serial port names. If this port's name is missing, the port is closed
		/// and disposed, and the parent is told the line is down.
		/// </summary>
		public void HelthCheck(object m)
		{ 
			try
			{ 
				ManagementObjectSearcher WMI = new ManagementObjectSearcher(@"root\WMI" , "SELECT * FROM MSSerial_PortName"); 
				ManagementObjectCollection objects = WMI.Get(); 
				bool Ex = false; 
				foreach (ManagementObject ob in objects) 
				{ 
					if(_Serial.PortName.Equals(ob["PortName"])) 
					{
						Ex = true; break; 
					} 
				} 
				if(!Ex) 
				{ 
					if(_Serial != null) 
					{ 
						try{_Serial.Close();}catch{}; 
						_Serial.Dispose(); 
						_Serial = null; 
						_Parent.LineStatus(false); 
					} 
				} 
			} 
			catch { } 
		} 
	}
} 

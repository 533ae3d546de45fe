/*
 * Implements a TCP client port that connects to the address and port in a ComData, collects
 * incoming bytes in a memory buffer and sends raw bytes, with a recovery routine for a lost line.
 * Connect runs NewSocket, which starts an asynchronous connect and blocks on the shared
 * connectDone event until ConnectCallback, a connect exception or UserCancel releases it; on
 * success StartReceive starts a thread and posts the first receive. Each completed receive is
 * appended to the buffer under syncbuffer, posts the next receive and sets mrEvent, waking the
 * thread that calls the parent's ReceiveData, and PBXInput returns and clears the buffer.
 * HelthCheck reports a lost line once and afterwards drives reCreateSocket, which cycles through
 * disconnect, reconnect, close and recreate steps until it succeeds or is cancelled. Result codes
 * use 0x1000 for success.
 */
using System;
using System.Threading;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Microsoft.Win32;
using NORREVO;
using MAT.Application.Interface;

namespace MAT.Application
{
	/// <summary>Socket port for CygnusComm.</summary>
	public class SocketClient : System.IDisposable,IPORT
	{
		/// <summary>
		/// Set while HelthCheck runs so an overlapping call returns at once; _Create does the same
		/// for reCreateSocket, and _ReConnect marks that the lost line has been reported and
		/// recovery is pending.
		/// </summary>
		private bool _HelthCheck = false;
		/// <summary>
		/// Set by UserCancel and read by Accept, Connect and reCreateSocket; reCreateSocket clears
		/// it when it exits.
		/// </summary>
		private bool _Cancel     = false;
		private bool _Create     = false;
		private bool _ReConnect  = false;
		CygnusComm  _Parent;
        System.IO.MemoryStream _receivedBytes;
        System.Net.IPAddress _iplocalAddress;
        System.Net.IPEndPoint _ipEnd;
        System.Net.EndPoint _ipLocalEnd;
		private Socket mSocket;
        private string _Host;
        private string _Port ;
        /// <summary>
        /// 1 while NewSocket waits for its connect, the only state in which UserCancel sets
        /// connectDone; connectDone is static, so all instances share that one wait.
        /// </summary>
        int   ProcessingST = 0;
        /// <summary>
        /// Receive thread; StartReceive aborts and joins the previous one before replacing it, and
        /// Close aborts it.
        /// </summary>
        System.Threading.Thread t;
		// ManualResetEvent instances signal completion.
		private static ManualResetEvent connectDone = 
			new ManualResetEvent(false);
        /// <summary>
        /// Static and created again by each StartReceive before its receive thread starts, so the
        /// most recent StartReceive owns the event that Socket_ReceivedData sets.
        /// </summary>
        public static ManualResetEvent mrEvent = null;

        /// <summary>
        /// Serializes EndReceive, BeginReceive, Send and the socket close; syncbuffer serializes
        /// appends to the receive buffer against PBXInput's copy and clear.
        /// </summary>
        private readonly object syncSocket = new object();
        private readonly object syncbuffer = new object();
        /// <summary>
        /// Empty when the last connect had no error; otherwise a socket error code in decimal, an
        /// exception message, or "10054" set when a receive returns no bytes. Connect turns it into
        /// a result code.
        /// </summary>
        private string _connectErr = "";

        /// <summary>
        /// 受信バッファ
        /// </summary>
        protected System.IO.MemoryStream ReceivedBytes
        {
            get { return this._receivedBytes; }
        }

        /// <summary>
        /// NewSocket replaces the socket made here on every connect attempt.
        /// </summary>
        public SocketClient(CygnusComm argParent)
        {
            Initialize();
            _Parent = argParent;
            mSocket = new System.Net.Sockets.Socket(System.Net.Sockets.AddressFamily.InterNetwork, System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
        }

        private void Initialize()
        {
        }

		/// <summary>
		/// A cancel while no connect wait is in progress only sets the flag, which the loops check
		/// on their next round.
		/// </summary>
		public void UserCancel(bool value)
		{
			_Cancel = value;
			if(value)
			{
				switch(ProcessingST)
				{
				case 1:	//WaitForConnect
                    connectDone.Set();
					break;
				}
			}
		}
		
		/// <summary>
		/// Disconnect(true) leaves the socket object usable for another connect; any exception is
		/// only logged.
		/// </summary>
		public void PortInitialize()
		{
			try
			{
				mSocket.Disconnect(true);
			}
			catch(Exception e)
			{
				LogDiagnosing.Log("PIM.exe", "Exception:{0}", e.ToString());
			}
		}

        /// <summary>
        /// 
        /// </summary>
        /// <param name="argComData"></param>
        /// <returns></returns>
		public int Accept(MAT.Cygnus.ComData argComData)
		{
            const int Ret_OK            = 0x1000;
            const int Ret_Cancel        = 0x1002;
            const int Ret_NetErr        = 0x101A;

            int iRet = Ret_OK;
        	try
       		{
                //PIM-Connect
                iRet = Connect(argComData);
                // Only a failed connect runs the ping diagnostics; their results are shown to the
                // user and change iRet only on a cancel.
                if (iRet != Ret_OK)
                {
            		string strBuf = "Pinging " + argComData.IPAddress + " [1]...";
		        	_Parent.BusyMessage(strBuf);
		        	System.Net.NetworkInformation.Ping pingSender=new System.Net.NetworkInformation.Ping();
	                for (int i = 1; i <= 4; i++)
                    {
                        //Cancel?
                        if (_Cancel)
                        {
                            iRet = Ret_Cancel;
                            break;
                        }
                        // Each Send blocks until the reply or its timeout, and every reply other
                        // than a timeout adds a 1-second pause, so four rounds can take several
                        // seconds.
                        System.Net.NetworkInformation.PingReply reply=pingSender.Send(argComData.IPAddress);
			        	strBuf = "Pinging " + argComData.IPAddress + " [" + i.ToString() + "]...";
                        if (reply.Status == System.Net.NetworkInformation.IPStatus.Success)
                        {
                            Thread.Sleep(1000);
			       			strBuf = strBuf + "\r\n" + String.Format("Reply from {0}: bytes={1} time={2}ms TTL={3}", 
						       reply.Address, reply.Buffer.Length, reply.RoundtripTime, reply.Options.Ttl );
                        }
                        else if (reply.Status == System.Net.NetworkInformation.IPStatus.TimedOut)
                        {
			       			strBuf = strBuf + "\r\n" + reply.Status.ToString();
                        }
                        else
                        {
                            Thread.Sleep(1000);
			       			strBuf = strBuf + "\r\n" + reply.Status.ToString();
                        }
		        		_Parent.BusyMessage(strBuf);
				        if (Log.TransactionSt)
				        {
                            _Parent.oMain.DisplayTransaction(1, new string[] { strBuf });
 				        }
                    }
       				if (Log.TransactionSt)
				    {
                        _Parent.oMain.DisplayTransaction(1, new string[] { "PAM Result:0x" + iRet.ToString("X") });
 				    }
                    // The 2-second pause is skipped on cancel; then, if no network interface is
                    // available, Ret_NetErr replaces the connect code, otherwise Connect's failure
                    // code is returned.
                    if (iRet != Ret_Cancel)
                    {
                        Thread.Sleep(2000);
                    }
                    if (!System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable())
                    {
                        iRet = Ret_NetErr;
                    }
			    }
            }
			catch
			{
			}
			// An exception anywhere above is swallowed, so iRet keeps the value it held, usually
			// Connect's failure code.
			return iRet;
		}

        /// <summary>
        /// 
        /// </summary>
        /// <param name="argComData"></param>
        /// <returns></returns>
        private int Connect(MAT.Cygnus.ComData argComData)
        {
            const int Ret_OK = 0x1000;
            const int Ret_Cancel = 0x1002;
            const int Ret_Illegal = 0x1017;
            const int Ret_Unknown = 0x101F;
            const int Ret_NetErr = 0x101A;
            const int Ret_NetConErr = 0x101B;
            const int Ret_NetNoExist = 0x101C;
            const int Ret_NetClose = 0x101D;

            int ret = Ret_OK;
            try
            {
                _Host = argComData.IPAddress;
                _Port = argComData.IPPort;
                _connectErr = "";   //初期化

                // Blocks until the connect callback runs, BeginConnect throws or the user cancels.
                NewSocket();

                // A cancel gives Ret_Cancel, but the switch below replaces it if the connect also
                // recorded an error.
                if (_Cancel)
                {
                    ret = Ret_Cancel;
                }
                else
                {
                    // The local end point is kept so that a later NewSocket binds its new socket
                    // to the same local address and port.
                    if (mSocket.Connected && "".Equals(_connectErr))
                    {
                        //接続取得
                        _ipLocalEnd = mSocket.LocalEndPoint;
                        StartReceive();

                        System.Threading.Thread.Sleep(2000);
                    }
                }

                if (!"".Equals(_connectErr))
                {
                    if (Log.TransactionSt)
                    {
                        _Parent.oMain.DisplayTransaction(1, new string[] { "Socket Err:0x" + _connectErr });
                    }
                }

                // Maps the recorded error to a result, e.g. "10061" gives Ret_NetNoExist (0x101C)
                // and "10054" gives Ret_NetClose (0x101D); any other text, including an exception
                // message, gives Ret_Unknown.
                switch (_connectErr)
                {
                    case ""://接続成功
                        break;
                    case "10053":	//Program Cancel of Socket
                        ret = Ret_NetErr;
                        break;
                    case "10060":
                        ret = Ret_NetConErr;
                        break;
                    case "10061":	//No Target Machine
                        ret = Ret_NetNoExist;
                        break;
                    case "10054":	//Lost Connection
                        ret = Ret_NetClose;
                        break;
                    default:
                        ret = Ret_Unknown;
                        break;
                }
            }
            catch
            {
                // Reached, for example, when port parsing, the end point constructor or Bind in
                // NewSocket throws, since those run outside its try.
                ret = Ret_Illegal;
            }
            return ret;
        }

        /// <summary>
        /// 
        /// </summary>
        private void NewSocket()
        {
            // Marks the wait as cancellable and resets the shared event before any callback of
            // this attempt can set it.
            ProcessingST = 1;
            connectDone.Reset();

            // _Host must be a literal IP address: when parsing fails, _iplocalAddress is null and
            // the IPEndPoint constructor throws to the caller.
            System.Net.IPAddress.TryParse(this._Host, out this._iplocalAddress);
            int portno = int.Parse(this._Port);
            this._ipEnd = new System.Net.IPEndPoint(this._iplocalAddress, portno);
            this.mSocket = new System.Net.Sockets.Socket(System.Net.Sockets.AddressFamily.InterNetwork, System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
            System.AsyncCallback callbackConnect = new AsyncCallback(ConnectCallback);
            //接続用Local-EndPoint指定
            if (_ipLocalEnd != null)
            {
                // The saved local end point exists only after an earlier successful connect, so
                // the first attempt lets the system choose the local port.
                mSocket.Bind(_ipLocalEnd);
            }

            try
            {
                // If BeginConnect throws, the callback never runs, so the catch records the error
                // as the callback would and releases the WaitOne below itself.
                mSocket.BeginConnect(this._ipEnd, callbackConnect, mSocket);
            }
            catch (Exception e)
            {
                _connectErr = e is SocketException ? ((SocketException)e).ErrorCode.ToString() : e.Message;
                if (Log.TransactionSt)
                {
                    _Parent.oMain.DisplayTransaction(1, new string[] { e.ToString() });
                }
                connectDone.Set();
            }
            // Wait for connect.		
            connectDone.WaitOne();

            // Back to 0 once the wait returns, so a later UserCancel no longer sets connectDone.
            ProcessingST = 0;
        }

        /// <summary>
        /// 
        /// </summary>
        private void OldSocket()
        {
            // Reconnects the existing socket to the last end point after reCreateSocket has
            // disconnected it; it has no try, so a BeginConnect exception goes to the caller.
            connectDone.Reset();
            System.AsyncCallback callbackConnect = new AsyncCallback(ConnectCallback);
            mSocket.BeginConnect(this._ipEnd, callbackConnect, mSocket);
            // Wait for connect.		
            connectDone.WaitOne();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="ar"></param>
		public void ConnectCallback(IAsyncResult ar)
		{
            // The connect of an earlier socket, which a cancel left and a new attempt replaced,
            // closes that socket and leaves the new attempt's result and wait alone.
            if (this.mSocket != null && ar.AsyncState != this.mSocket)
            {
                ((Socket)ar.AsyncState).Close();
                return;
            }
            // An EndConnect failure is stored in _connectErr, and the finally releases the waiting
            // connect whether or not it succeeded.
            try
            {
                this.mSocket.EndConnect(ar);
            }
            catch (System.Net.Sockets.SocketException ex)
            {
                _connectErr = ex.ErrorCode.ToString();
                LogDiagnosing.Log("PIM.exe", "ConnectCallback():{0}", ex.ToString());
            }
            catch (Exception e)
            {
                _connectErr = e.Message;
                LogDiagnosing.Log("PIM.exe", "ConnectCallback():{0}", e.ToString());
            }
            finally
            {
                connectDone.Set();
            }
		}

        public void StartReceive()
        {
            // Ends the receive thread of the earlier connection first: one whose socket was closed
            // while it waited is never woken, and its end disposes the buffer made below.
            if (t != null)
            {
                t.Abort();
                t.Join();
            }
            this._receivedBytes = new MemoryStream();
            // Made before the thread starts and the first receive is posted, so a receive that
            // completes at once sets this connection's event.
            mrEvent = new ManualResetEvent(false);

            t = new System.Threading.Thread(this.ReceiveDataThread);
            t.Start();
            // The first receive is posted on the calling thread; each later one is posted from
            // Socket_ReceivedData after a read completes.
            WaitForData();
        }


        public void ReceiveDataThread()
        {
            try
            {
                // Ends when SocketClose has set mSocket to null and the event wakes the loop once
                // more; an abort from StartReceive or Close lands in the empty catch.
                while (mSocket != null)
                {
                    // Reset comes after the wait, so a Set that arrives while ReceiveData is
                    // still running wakes the next round (which may find no new bytes).
                    mrEvent.WaitOne();
                    mrEvent.Reset();
                    _Parent.ReceiveData();
                }
            }
            catch
            {
            }
            finally
            {
                // Disposes the buffer shared with PBXInput, which then returns an empty array
                // until StartReceive makes a new one.
                if (this._receivedBytes != null)
                {
                    _receivedBytes.Close();
                    _receivedBytes.Dispose();
                    _receivedBytes = null;
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="ar"></param>
        private void Socket_ReceivedData(IAsyncResult ar)
        {
            // A completion after SocketClose finds mSocket null and returns before the try,
            // without posting another receive or setting mrEvent.
            if (mSocket == null)
            {
                return;
            }

            int nBytesRec = -1;
            try
            {
                lock (syncSocket)
                {
                    nBytesRec = this.mSocket.EndReceive(ar);
                }
                // Zero bytes means the peer closed the connection: "10054" is recorded so the
                // check after the 2-second pause in Connect or reCreateSocket sees an error, the
                // socket is closed, and the finally still sets mrEvent so the receive thread runs
                // once more and then exits.
                if (nBytesRec <= 0)
                {
                    LogDiagnosing.Log("PIM.exe", "Socket_ReceivedData : Length = 0;");
                    _connectErr = "10054";
                    SocketClose();
                    //接続Lost
                    return;
                }
                //接続正常
                byte[] rbuffer = (byte[])ar.AsyncState;
                // The bytes come back through AsyncState because each WaitForData call allocates
                // its own array; the append is locked against PBXInput's copy and clear.
                lock (syncbuffer)
                {
                    ReceivedBytes.Write(rbuffer, 0, nBytesRec);
                }
                if (Log.MATLogSt)	//
                {
                    // Resizing only shortens the array used for the log, after the bytes are
                    // already in the buffer: 37 bytes read into the 4096-byte array are logged as
                    // 37.
                    Array.Resize(ref rbuffer, nBytesRec);	//
                    Log.WriteMATomicLog("R:", rbuffer);
                }
                //２バイト目以降受領待ち
                WaitForData();
            }
            catch (System.Net.Sockets.SocketException ex)
            {
                // After an error no new receive is posted, so the receive chain stops; the finally
                // still sets mrEvent.
                LogDiagnosing.Log("PIM.exe", "Socket_ReceivedData():{0}", ex.ToString());
            }
            catch (Exception e)
            {
                LogDiagnosing.Log("PIM.exe", "Socket_ReceivedData():{0}", e.ToString());
            }
            finally
            {
                mrEvent.Set();
            }
         }

		/// <summary>
		/// ２バイト目以降受領待ち呼び出し処理
		/// </summary>
		public void WaitForData()
		{
            // A new 4096-byte array per call, passed as the state object, so each completion reads
            // its own bytes and gets at most 4096 of them. An exception, such as from a null or
            // closed socket, is dropped and no receive is pending afterwards.
            byte[] buffer = new byte[4096];
            try
            {
                lock (syncSocket)
                { 
                    this.mSocket.BeginReceive(buffer, 0, buffer.Length, SocketFlags.None, new AsyncCallback(this.Socket_ReceivedData), buffer);
                }
            }
            catch
            {
            }
		}

		/// <summary>
		/// バッファクリア
		/// </summary>
		public void InBufferClear()
		{
            // PBXInput calls this while it holds syncbuffer.
            this.ReceivedBytes.SetLength(0);
		}

		/// <summary>
		/// バッファ格納量チェック
		/// </summary>
		/// <returns>long</returns>
		private long InBufferCount()
		{
            return this.ReceivedBytes.Length;
		}

		/// <summary>
		/// スレーブから取得した受領データを返す
		/// </summary>
		/// <returns>受領内容</returns>
        public byte[] PBXInput()
        {
            // The buffer is null before the first StartReceive and after the receive thread ends;
            // the caller then gets an empty array.
            if (this.ReceivedBytes == null)
            {
                return new byte[0];
            }
            byte[] readBytes = new byte[0];
            // Copy and clear happen under one lock, so bytes appended by a receive completion
            // cannot fall between them and be lost.
            lock (syncbuffer)
            {
                readBytes = this.ReceivedBytes.ToArray();
                this.InBufferClear();
                return readBytes;
            }
        }
        public void Close()
        {
            try
            {
                // Closing the socket first makes the receive loop's condition fail, and the abort
                // ends the thread if it is still waiting; clearing _ipLocalEnd lets the next
                // NewSocket use a fresh local port.
                SocketClose();

                t.Abort();
                t = null;
                _ipLocalEnd = null;
                _iplocalAddress = null;
                _ipEnd = null;
                _Parent = null;
            }
           catch (Exception ex)
            {
                LogDiagnosing.Log("PIM.exe", "SocketClient.Close():{0}", ex.ToString());
            }
        }
		/// <summary>
		/// ポートクローズ
		/// </summary>
		public void SocketClose()
		{
            if (mSocket == null)
            {
                return;
            }

            // Held across shutdown and close so no Send, BeginReceive or EndReceive uses the
            // socket in between; a shutdown error is only logged, and the finally closes the
            // socket and sets it to null, which the receive thread and callback test.
            lock (syncSocket)
            {
                try
                {
                    this.mSocket.Shutdown(SocketShutdown.Both);
                }
                catch (System.Net.Sockets.SocketException ex)
                {
                    LogDiagnosing.Log("PIM.exe", "SocketClient.SocketClose()SocketException:{0}", ex.ErrorCode.ToString());
                }
                catch (Exception ex)
                {
                    LogDiagnosing.Log("PIM.exe", "SocketClose1:{0}", ex.ToString());
                }
                finally
                {
                    this.mSocket.Close();
                    this.mSocket = null;
                }
            }
		}

        #region "IDisposable メンバ"

        /// <summary>
        /// 破棄処理
        /// </summary>
        public virtual void Dispose()
        {
            Close();
        }

        #endregion    //IDisposable

        /// <summary>
        /// 通信死活定期監視用
        /// </summary>
        /// <param name="m"></param>
		public void HelthCheck(object m)
		{
			int iSts = 0;

			if(_HelthCheck)
			{
				return;
			}
			_HelthCheck = true;
			try
			{
                // A null mSocket after SocketClose throws here and is caught as a lost line with
                // iSts 1.
                if (!mSocket.Connected)
                {
                    //ソケット切断状態
                    iSts = 1;
                }
                // Any result from ChkPBXConnect other than 0x1000 counts as a lost line.
                if (iSts == 0)
                {
                    //ソケット接続状態のみ
                    if (0x1000 != _Parent.ChkPBXConnect())
                    {
                        //PIMコントロールエラー
                        iSts = 1;
                    }
                }
			}
			catch(Exception e)
			{
                LogDiagnosing.Log("PIM", "SocketClient.HelthCheck():Exception {0}", e.ToString());
                //ソケット切断をPIMに通知
                iSts = 1;
			}
			finally
			{
				//回線断状態応答は１回のみ
				if(iSts == 1 && !_ReConnect)
				{
					// The first failure only reports the line down and sets _ReConnect; each later
					// call while _ReConnect is set runs reCreateSocket, even when its own checks
					// passed, and reports the line up on success. A reCreateSocket already running
					// returns false at once.
					_Parent.LineStatus(false);
					_ReConnect	= true;
				}
				else if(_ReConnect)
				{
					bool brc = reCreateSocket();
					if(brc)
					{
						_Parent.LineStatus(true);
					}
				}
				_HelthCheck = false;
			}
        }


		/// <summary>
		/// ソケット再接続実行
		/// </summary>
		/// <returns>True:再接続成功 False:再接続失敗</returns>
		public bool reCreateSocket()
		{
			// State machine: 0 disconnects, 1 reconnects the same socket, 2 closes it and waits 5
			// s, 3 creates a new socket bound to the saved local end point, 4 checks the parent
			// link, 5 finishes. Success at 1 jumps to 5; failure at 1 goes to 2, and failure at 3
			// or 4 or any exception goes back to 2.
			int iSts = 0;
			bool Exists = false;

			if(_Create)
			{
				return false;
			}
			// The loop ends only on success or a cancel, so with the host unreachable it keeps
			// cycling through states 2 and 3, about every 5 seconds plus the connect wait.
			do
			{
				_Create = true;
				//ユーザーキャンセル
				if(_Cancel)
				{
					break;
				}
				try
				{
					switch(iSts)
					{
						case 0:	//
							if (Log.TransactionSt)
							{
								_Parent.oMain.DisplayTransaction(1, new string[] { "Socket.Disconnect" });
							}
							mSocket.Disconnect(true);
							iSts++;
							break;
						case 1:	//既存ソケットで再接続
							if (Log.TransactionSt)
							{
								_Parent.oMain.DisplayTransaction(1, new string[] { "Socket.Bind" });
							}
                            OldSocket(); 
							if (mSocket.Connected)
							{
                                StartReceive();
                                iSts = 5; //ソケット再接続OK
                            }
							else
							{
								if (Log.TransactionSt)
								{
									_Parent.oMain.DisplayTransaction(1, new string[] { "Socket.NG" });
								}
								iSts++;
							}
							break;
						case 2:
							if(Log.TransactionSt)
							{
								_Parent.oMain.DisplayTransaction(1, new string[] { "Socket.Close" });
							}
							SocketClose();			// ソケットクローズ
							System.Threading.Thread.Sleep(5000);
							iSts++;
							break;
						case 3:	//
							if (Log.TransactionSt)
							{
								_Parent.oMain.DisplayTransaction(1, new string[] { "Socket.Create" });
							}

                            //ソケット接続チェック
                            _connectErr = "";
                            NewSocket();

                            if (mSocket.Connected && "".Equals(_connectErr))
                            {
                                //接続取得
                                _ipLocalEnd = mSocket.LocalEndPoint;
                                StartReceive();
                                System.Threading.Thread.Sleep(2000);
                                // A receive that finds the peer closed during the 2-second pause
                                // sets _connectErr; iSts then stays at 3 and a new socket is made
                                // on the next round.
                                if ("".Equals(_connectErr))
                                {
                                    iSts++;
                                }
                            }
                            else
                            {
                                iSts = 2; //ソケットクローズ直候補
                            }
                            break;
						case 4: //PIMコントロールチェック
							if(Log.TransactionSt)
							{
								_Parent.oMain.DisplayTransaction(1, new string[] { "Check Connect" });
							}
							//PBX_CheckConnect
							if(_Parent.ChkPBXConnect() == 0x1000)
							{
								iSts++;
							}
							else
							{
								iSts = 2; //ソケットクローズ直候補
							}
							break;
						case 5:
							iSts = 0;
							if(Log.TransactionSt)
							{
								_Parent.oMain.DisplayTransaction(1, new string[] { "Check OK" });
							}
							_ReConnect	= false;
							Exists		= true;
							break;
						default:
							break;
					}
				}
				catch
				{
					iSts = 2;			// ソケットクローズ
				}
			}while(!Exists);
			// Clearing both flags lets the next HelthCheck start recovery again; a cancelled run
			// returns false.
			_Cancel = false;
			_Create = false;
			return Exists;
		}

		#region"正式採用していないインターフェース"

		/// <summary>
		/// バッファ解放
		/// </summary>
		public void OutBufferClear()
		{
			//使用しない
		}

		/// <summary>
		/// モディファイ認証要求有無チェック
		/// </summary>
		/// <returns>空白</returns>
		/// <remarks>非サポート</remarks>
		public string SendModPass(string StrPass)
		{
			// Returns an empty string; this port has no modify-password exchange.
			return "";
		}

		/// <summary>
		/// 受信量によるイベント取得
		/// </summary>
		public bool RThreshold
		{
			set{}
		}

		#endregion

        /// <summary>
        /// PBX送信
        /// </summary>
		public int PBXOutput(byte[] str)
		{
			const int Ret_OK							= 0x1000;

			int iRet		= Ret_OK;

            try
            {
                // The data is logged before it is sent, so a failed send still appears in the log.
                if (Log.MATLogSt)	//
                {
                    Log.WriteMATomicLog("S:", str);
                }
                lock (syncSocket)
                {
                    // Send runs under syncSocket so it cannot interleave with a close; any
                    // failure, including a socket already closed and set to null, returns 0x1039.
                    this.mSocket.Send(str);
                }
            }
            catch (Exception ex)
            {
                LogDiagnosing.Log("PIM.exe", "PBXOutput :{0}", ex.ToString());

                iRet = 0x1039;
            }

			return iRet;
		}
	}
}

/*
 * Runs the MAT command exchange with the PBX over a serial or TCP/IP port chosen in Startup. A
 * caller builds an ICYGNUS request and passes it to MATtoSend, which for writes first reads the
 * current value, then hands each frame to PBXDataB; PBXDataB sends it and blocks on _receveEvent.
 * ReceiveData cuts the incoming byte stream into length-prefixed frames and gives each to
 * AnalyzeData, which collects the reply parts matching _ReqID in _InDataCol and, on the last part,
 * stores DATAARRIVAL in Events and sets the event. ClosedLine, CommError and UserCancel release
 * the same wait with their own Events value or the cancel flag, and PBXDataB turns that into its
 * result code.
 */
using System;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;
using MAT.Application.Interface;
using MAT.Cygnus;
using System.Threading;

namespace MAT.Application {
    public class CygnusComm {
        private frmMain Parent;
        /// <summary>
        /// The transport chosen in Startup; it stays null until then, and Close sets it back to
        /// null.
        /// </summary>
        private IPORT _Comm;
        /// <summary>
        /// Holds the request MATtoSend is working on: the pre-read message while that runs, then
        /// the caller's message, which the final logging steps read.
        /// </summary>
        private ICYGNUS n;
        /// <summary>
        /// Reply wait in seconds, overwritten by Connect from the connection data; zero or less
        /// makes PBXDataB wait without limit.
        /// </summary>
        private int _Timeout = 8;
        /// <summary>
        /// Request number the next reply must carry in the low nibble of its fifth byte; -1 after
        /// the last part of a reply has arrived.
        /// </summary>
        private int _ReqID = -1;
        /// <summary>
        /// Set by UserCancel; checked before each send and wait, and it turns the results of
        /// Connect, MATWait and PBXDataB into CANCEL.
        /// </summary>
        private bool _Cancel = false;
        /// <summary>
        /// Reply parts of the current request, keyed by a value derived from the high nibble of the
        /// fifth byte (see AnalyzeData); MATtoSend clears it before and after each exchange.
        /// </summary>
        private Dictionary<int, byte[]> _InDataCol = new Dictionary<int, byte[]>();
        /// <summary>
        /// True while the line is down; LineStatus keeps it as the inverse of the last reported
        /// state.
        /// </summary>
        private bool _ClosedLineFlag = false;
        /// <summary>
        /// Auto-reset, so one Set releases one waiting PBXDataB or MATWait and the event then
        /// closes again.
        /// </summary>
        private System.Threading.AutoResetEvent _receveEvent =//受信イベント
            new System.Threading.AutoResetEvent(false);
        /// <summary>
        /// True after Connect has logged into password mode; Close then logs out before closing the
        /// port.
        /// </summary>
        private bool _Passwordin = false;
        /// <summary>
        /// Last receive outcome as a RevEv value; 0 means nothing arrived, which PBXDataB maps to a
        /// timeout.
        /// </summary>
        private int _Events = 0;
        private DateTime startTime;
        /// <summary>
        /// Backing value of bufState, volatile so that a read on another thread sees the latest
        /// write.
        /// </summary>
        private volatile int _EndReceve = 0;
        /// <summary>
        /// Marks a ReceiveData pass in progress; a call that finds it set returns at once without
        /// reading.
        /// </summary>
        private volatile bool mRevRunning = false;
        /// <summary>
        /// Values begin at 1, so the 0 that PBXDataB stores before sending means no event.
        /// </summary>
        enum RevEv : int { CLOSEDLINE = 1, DATAARRIVAL, USERCANCELED, COMMERROR } ;//受信イベント
        // Results of the list-up commands, as the MAT codes that ConvErrMsg names.
        public const int CPM_NORMAL = (int)MsgCode.NORMAL;
        public const int CPM_ACK = (int)ErrorCode.NORMAL;
        public const int CPM_FAIL = (int)MsgCode.TIMEOUT11;
        public const int CPM_ERROR_END = (int)MsgCode.CHKREFAIL;
        /// <summary>
        /// CPM_ERROR_END and NO_COMMAND both equal CHKREFAIL, NO_EXIST_DATA and FD_NONEXIST share
        /// MATERROR, and the two FILE_OPEN names share one value, so a code alone cannot tell these
        /// apart.
        /// </summary>
        public const int NO_COMMAND = (int)MsgCode.CHKREFAIL;
        public const int NO_EXIST_DATA = (int)ErrorCode.MATERROR;
        public const int FD_NONEXIST = (int)ErrorCode.MATERROR;
        public const int FILE_OPEN_ERROR = 0x1015;
        public const int FILE_OPEN_FAIL = 0x1015;
        public const int FILE_FORMAT_ERROR = 0x1013;
        public const int NOMERIC_ERROR = 0xA0;
        public const int OVERFLOW_ERROR = 0x1016;
        ResLog resLogger;
        MaintenanceLog resMaintenanceLogger;

        /// <summary>
        /// The setter shows a transaction message for DataErr, DataLost and COMErr when transaction
        /// logging is on, then stores the value; other states are stored silently. Anything but
        /// Normal makes a running ReceiveData clear the port buffers and stop.
        /// </summary>
        public int bufState {
            get{ return _EndReceve;}
            set {
                if(Log.TransactionSt) {
                    string sMessage = "";
                    switch(value) {
                        case (int)State.RevSt.DataErr:
                            sMessage = "Cygnus Format Error";
                            break;
                        case (int)State.RevSt.DataLost:
                            sMessage = "Data Lost";
                            break;
                        case (int)State.RevSt.COMErr:
                            sMessage = "COM Error";
                            break;
                    }
                    if(sMessage.Length > 0) {
                        oMain.DisplayTransaction((int)DialogKind.CYGNUS_MESSAGE,sMessage);
                    }
                }
                _EndReceve = value;
            }
        }

        private int Events {
            get{
                return _Events;
            }
            set {
                _Events = value;
            }
        }


        public frmMain oMain { get { return Parent;} }
        public IPORT Socket { get { return _Comm; } }
        /// <summary>
        /// Starts with the buffer state Normal so ReceiveData will parse; Startup must still be
        /// called to pick a port.
        /// </summary>
        public CygnusComm( frmMain argParent ) {
            Parent = argParent;
            bufState = (int)State.RevSt.Normal;
        }

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="argConectType"></param>
        public void Startup( string argConectType ) {
            // DIRECT, DIALUP and TA all use the serial port and TCPIP uses the socket client; any
            // other type leaves _Comm null, so later port calls throw.
            switch (argConectType) {
                case Model.ConnectType.Item.DIRECT:
                case Model.ConnectType.Item.DIALUP:
                case Model.ConnectType.Item.TA:
                    _Comm = new Serial( this );
                    break;
                case Model.ConnectType.Item.TCPIP:
                    _Comm = new SocketClient( this );
                    break;
            }
            // The response log is one CSV per connection account in a pbxfiles folder under the
            // application path; Close ends it, so Close needs Startup to have run.
            resLogger = new ResLog(string.Format("{0}\\pbxfiles\\Log_{1}.csv", NORREVO.OPProperties.AppFullPath, oMain.ConnectionAcount));
        }

        /// <summary>
        /// PBX接続終了
        /// </summary>
        public void Close() {
            try{
                if (_Comm != null ) {
                    // The logout is sent first, while the port is still open.
                    if (_Passwordin) {
                        LogoutPasswordMode();
                    }
                    // End makes a running ReceiveData loop stop and clear the port buffers.
                    bufState = (int)State.RevSt.End;
                    _Comm.Close();
                } else {
                    bufState = (int)State.RevSt.End;
                }
            } catch {
            }finally{
                // Runs even after an exception, so the object always drops its port and form and
                // ends the response log; it cannot be used again afterwards.
                _Comm = null;
                Parent = null;
                resLogger.ResLogEnd();
            }
        }

        /// <summary>
        /// PBX接続
        /// </summary>
        /// <returns></returns>
        public int Connect( MAT.Cygnus.ComData argComData ) {
            int ret;
            try {
                // Clears any earlier cancel so the new connection attempt can send.
                UserCancel( false );
                _Timeout = argComData.Timeout;
                // Accept opens the port; only on NORMAL does the code go on to the link check and
                // the password step.
                ret = _Comm.Accept( argComData );
                if (ret == (int)MsgCode.NORMAL) {
                    ret = ChkPBXConnect();
                    //パスワードモード確認
                    if (ret == (int)MsgCode.NORMAL && PBXCheckForPassword()) {//パスワードのセットがサーバーに必要な場合
                        // On success _Passwordin is set, which makes Close log out of password
                        // mode.
                        ret = PBXPassword(argComData.PBXPassword);
                        if (ret == (int)MsgCode.NORMAL) {
                            _Passwordin = true;
                        }
                    }
                }
            } catch {
                // Any exception in the steps above becomes CHKREFAIL.
                ret = (int)MsgCode.CHKREFAIL;
            }
            // A cancel during any step wins over whatever code was reached.
            if (_Cancel) {
                ret = (int)MsgCode.CANCEL; ;
            }
            return ret;
        }

        /// <summary>
        /// Drops anything queued in both directions and sets RThreshold; ReceiveData calls this
        /// when bufState leaves Normal.
        /// </summary>
        public void PortBufferClear() {
            _Comm.InBufferClear();
            _Comm.OutBufferClear();
            _Comm.RThreshold = true;
        }

        

        /// <summary>
        /// 接続確認
        /// </summary>
        /// <returns>int</returns>
        public int ChkPBXConnect() {
            bool ret = false;
            int ST = (int)MsgCode.CHKREFAIL;
            int i = 0;
            CygnusDataMethod n;

            try {
                // Sends a bare mode-00 message and counts the link as up only when the reply's
                // error code is ACK (0x06); other replies retry up to MaxCount.RETRY times, while
                // a transport failure or a cancel ends the loop at once.
                do {
                    if(_Cancel) 
                        break;

                    n = new CygnusDataMethod();
                    n.Add(00);
                    ST = MATtoSend(n);
                    if( ST != (int)MsgCode.NORMAL ) 
                        break;

                    if( n.ErrCD == 0x06 ) {
                        ret = true;
                        break;
                    }
                    ST = (int)MsgCode.CHKREFAIL;
                    i += 1;
                } while( !ret & i < (int)MaxCount.RETRY);
            } catch {
            }
            n = null;
            // NORMAL on ACK, otherwise the last code: a transport error from MATtoSend, or
            // CHKREFAIL when every try got a non-ACK reply or the loop was cancelled before
            // sending.
            return ret ? (int)MsgCode.NORMAL : ST;
        }
        /// <summary>
        /// MATCMD処理
        /// </summary>
        /// <param name="retData"></param>
        /// <returns>int</returns>
        public int MATtoSend( object retData ) {
            // -1 means no pre-read was done; the second stage runs for NORMAL or -1, so a failed
            // pre-read stops the write from being sent and its code is returned.
            int ret = -1;
            string schMgData = string.Empty;
            //処理開始時に受信信号をクリアしておく(関数呼び出しから受信信号が発生するまでの時間差解消)
            _receveEvent.Reset();

            ICYGNUS p = (ICYGNUS)retData;
            ICYGNUS m = new CygnusDataMethod();
            //AS-MAT処理モードが書込み系の場合、先に現在値を読み込んでおく。
            if( p.Mode == (int)FormatMode.MODE_WR | p.Mode == 3 ) {
                if (!NORREVO.OPProperties.WriteOnly && !IsPasswordCmd(p) ) {                    
                    try {
                        // The field n must point at the pre-read so the finally block logs that
                        // message.
                        n = m ;
                        _ReqID = (int)n.REQID;
                        _InDataCol.Clear();
                        // Same command and FD as the caller's request, but in read mode, so the
                        // reply holds the current value.
                        m.Add( (int)FormatMode.MODE_RD,p.CMD,p.FD );
                        ret = PBXDataB(n.SendData);

                        if(ret == (int)MsgCode.NORMAL) {
                            if(!n.MATDataConv(_InDataCol)) {
                                ret = (int)MsgCode.FORMATERROR;
                            } else if(n.ErrCD == (int)ErrorCode.NORMAL) {
                                // schMgData keeps the old value for the maintenance log: the read
                                // value, or NONE when the PBX answered MATERROR; it stays empty on
                                // other outcomes.
                                schMgData = n.SDStr;
                            } else if(m.ErrCD == (int)ErrorCode.MATERROR) {
                                schMgData = "NONE";
                            }
                        }
                    } catch{
                        ret = (int)MsgCode.CHKREFAIL;
                    } finally {
                        _InDataCol.Clear();
                        if( Log.MATLogSt ) {
                            Log.WriteMATomicLog(n.LogData(), n.HexB);
                            Log.WriteMATomicSimpleLog(n.LogSimpleData());
                        }
                    }
                }
            }

            // Sends the caller's own request; its REQID becomes _ReqID so AnalyzeData accepts only
            // this reply's parts.
            if(ret == (int)MsgCode.NORMAL || ret == -1) {
                try {
                    n = (ICYGNUS)retData;
                    _ReqID = (int)n.REQID;
                    _InDataCol.Clear();
                    ret = PBXDataB(n.SendData);
                    if( ret == (int)MsgCode.NORMAL ) {
                        // MATDataConv rebuilds the reply from the collected parts; a false result
                        // turns a completed exchange into FORMATERROR.
                        if ( !n.MATDataConv( _InDataCol ) ) {
                            ret = (int)MsgCode.FORMATERROR ;
                        }
                    }
                } catch{
                    ret = (int)MsgCode.CHKREFAIL ;
                } finally {
                    _InDataCol.Clear();
                    // Password commands are kept out of the MAT logs, but the comm monitor
                    // receives every message except MODE_ND ones, password ones included.
                    if( Log.MATLogSt && !IsPasswordCmd(n) ) {
                        Log.WriteMATomicLog( n.LogData(), n.HexB );
                        Log.WriteMATomicSimpleLog(n.LogSimpleData());
                    }
                    if (n.Mode != (int)FormatMode.MODE_ND) {
                        oMain.CommMonitor( n.LogCommMonitorData() );
                    }
                }
            }
            try {
                // Only exchanges that succeeded with error code 0 reach the trace watch and the
                // logs: writes log their sent value, mode 3 logs CCC. The maintenance logger is
                // created by GetSysInfo, so until that has run its call throws after the other two
                // steps and the catch logs the exception.
                if (ret == (int)MsgCode.NORMAL && !IsPasswordCmd(n) && n.ErrCD == 0) {
                    if (n.Mode == (int)FormatMode.MODE_WR) {
                        WatchCommand(n.CMDStr, n.FDStr, n.SDStr);
                        resLogger.SetLogQue(n.CMDStr, n.FDStr, n.SDStr);
                        resMaintenanceLogger.SetLogQue(n.CMDStr, n.FDStr, n.SDStr, schMgData);
                    } else if (n.Mode == 3) {
                        WatchCommand(n.CMDStr, n.FDStr, "CCC");
                        resLogger.SetLogQue(n.CMDStr, n.FDStr, "CCC");
                        resMaintenanceLogger.SetLogQue(n.CMDStr, n.FDStr, "CCC", schMgData);
                    }
                }
            } catch (Exception e) {
                NORREVO.LogDiagnosing.Log("PIM.exe", "[LEVEL-Exception] {0}", e.ToString());
            }
            return ret;
        }
        /// <summary>
        /// CMD 03 with any FD, and CMD E9 whose FD parses to 0 through 7, count as password
        /// commands. Example: E9 with FD 5 does, while E9 with FD 9 (the check in
        /// PBXCheckForPassword) and E9 with a non-numeric FD do not.
        /// </summary>
        private bool IsPasswordCmd(ICYGNUS argPBX) {
            bool sRet = false;
            if (argPBX.CMDStr == "03") {
                sRet = true;
            } else if (argPBX.CMDStr == "E9") {
                int index;
                if (int.TryParse(argPBX.FDStr, out index)) {
                    if (0 <= index && index <= 7) {
                        sRet = true;
                    }
                }
            }
            return sRet;
        }

        /// <summary>
        /// A successful F62 write on FD 03 mirrors its value into the form's TraceStatus, with CCC
        /// stored as 3; SetTraceCommand does nothing while it is 3.
        /// </summary>
        private void WatchCommand(string cm, string fd, string sd) {
            if ("F62".Equals(cm) && "03".Equals(fd)) {
                if ("CCC".Equals(sd)) {
                    this.Parent.TraceStatus = "3";
                } else {
                    this.Parent.TraceStatus = sd;
                }
            }
        }

        /// <summary>
        /// サーバーからの要求を待つ(現行掲示のシステムで必要かどうかは不明)
        /// </summary>
        /// <param name="sTime">待つ時間</param>
        /// <returns></returns>
        public int MATWait( int sTime ) {
            // sTime is in seconds; 5 gives a 5000 ms wait.
            int t = sTime * 1000;

            int ret =  (int)MsgCode.NORMAL ;
            _receveEvent.Reset();
            try {
                if( !_Cancel ) {
                    // The wait ends on the first signal or on timeout, and either way the result
                    // stays NORMAL; only an exception or a cancel changes it.
                    _receveEvent.WaitOne(t, false);
                }
            } catch {
                ret = (int)MsgCode.CHKREFAIL ;
            } finally {
                if( _Cancel )ret = (int)MsgCode.CANCEL;//キャンセル
                // Clears the cancel flag and resets the event so the next exchange starts fresh.
                UserCancel( false );
            }
            return ret ;
        }

        /// <summary>
        /// 受信データ処理部
        /// </summary>
        public void ReceiveData() {
            byte[] r = new byte[0];
            int le = 0;
            bool en = false;
            int ret = 0;
            MemoryStream sr = new MemoryStream();

            // Only one pass runs at a time: the flag is set here and cleared in the finally block.
            if( !mRevRunning ) {
                mRevRunning = true;

                int offset = 0;
                bool firstEmptryFlg = false;
                
                try {
                    // The first read is inside the try, so a read that throws still clears
                    // mRevRunning in the finally block.
                    r = _Comm.PBXInput();
                    // New bytes always go to the end of the stream; offset marks the start of the
                    // first frame not yet handled.
                    sr.Position = sr.Length;
                    sr.Write( r, 0, r.Length );
                    while (true) {
                        if (bufState == (int)State.RevSt.Normal) {

                            // A frame starts with a 12-bit length, the first byte plus the low
                            // nibble of the second times 256, and the whole frame is that length
                            // plus 2. Example: bytes 0x10 0x01 give 16 + 256 = 272, so 274 bytes
                            // must be buffered before the frame is cut.
                            sr.Position = offset;
                            le = sr.ReadByte() % 256 ;
                            sr.Position = offset + 1;
                            le += (sr.ReadByte() & 0x0F) * 256 ;
                            en = false ;

                            // A zero length or a frame not yet fully received sets en, so the loop
                            // goes on to read more input.
                            if (le > 0 && sr.Length >= offset + le + 2) {
                                firstEmptryFlg = false;
                                byte[] strTemp = new byte[le + 2];
                                sr.Position = offset;
                                sr.Read(strTemp, 0, le + 2);
                                // Results 0, 1 and 2 (accepted parts and trace messages) and -2
                                // (another request's reply) all advance past the frame; only -1
                                // (bad length, checksum or type, or an exception) starts the
                                // resync search.
                                ret = AnalyzeData(strTemp);
                                if (ret == -1) {
                                    // 変なデータ配信"20000000"が有ったら３文字づつずらして間違ったデータ受信とする。
                                    int searchOffset = offset;
                                    strTemp = sr.ToArray();
                                    bool find = false;
                                    // Scans forward from one past the bad frame for a spot whose
                                    // third byte is 0x20 followed by three zero bytes, taken as
                                    // the start of a new frame; the skipped bytes go to
                                    // InvalidDataLog and offset jumps there. The bound keeps i + 5
                                    // inside the array.
                                    for (int i = searchOffset + 1; i < strTemp.Length - 3 - 2; i++) {
                                        if (strTemp[i + 2] == 32 &&
                                            strTemp[i + 3] == 0 && strTemp[i + 4] == 0 && strTemp[i + 5] == 0) {
                                            find = true;
                                            offset = i;
                                            byte[] excData = new byte[offset - searchOffset];
                                            sr.Position = searchOffset;
                                            sr.Read(excData, 0, excData.Length);
                                            InvalidDataLog.WriteLog(excData);
                                            break;
                                        }
                                    }
                                    // Without a match, everything but the last two bytes is logged
                                    // and skipped; those two stay because they may begin a length
                                    // header.
                                    if (!find) {
                                        byte[] excData = new byte[strTemp.Length - 2 - searchOffset];
                                        sr.Position = searchOffset;
                                        sr.Read(excData, 0, excData.Length);
                                        InvalidDataLog.WriteLog(excData);
                                        offset = strTemp.Length - 2;
                                    }
                                }
                                else {
                                    offset = offset + le + 2;
                                }
                            } else {
                                en = true;
                            }
                            // With a frame handled, the loop goes straight back to cut the next
                            // one before reading the port again.
                            if (!en) {
                                continue;
                            }
                        }
                        // Any state other than Normal, such as COMErr from CommError or End from
                        // Close, drops buffered port data and ends the pass.
                        if (bufState != (int)State.RevSt.Normal) {
                            PortBufferClear();
                            break;
                        }

                        r = _Comm.PBXInput();
                        // An empty read starts a 4-second idle clock; further empty reads past
                        // that end the pass, discarding any partial frame, and a clock that went
                        // backwards restarts it. The clock resets only when a complete frame is
                        // cut.
                        if (r.Length == 0) {
                            if (firstEmptryFlg == false) {
                                firstEmptryFlg = true;
                                startTime = System.DateTime.Now;
                            }
                            else {
                                TimeSpan time = System.DateTime.Now - startTime;
                                if (time.TotalSeconds > 4.0) {
                                    break;
                                }
                                else if (time.TotalSeconds < 0) {
                                    startTime = System.DateTime.Now;
                                }
                            }
                        }
                        else{
                            sr.Position = sr.Length;
                            sr.Write(r, 0, r.Length);
                        }
                        // Once every buffered byte is consumed the pass ends; with a partial frame
                        // pending it keeps reading.
                        if (sr.Length <= offset) {
                            break;
                        }
                    }

                } catch {
                } finally {
                    // Whatever happened, the state returns to Normal and the guard flag is cleared
                    // so the next call can run; an exception inside the loop is swallowed and the
                    // buffered bytes are lost.
                    bufState = (int)State.RevSt.Normal;
                    mRevRunning = false;
                    offset = 0;
                    sr.Close();
                    sr.Dispose();
                    sr = null;
                }
            }
        }

        /// <summary>
        /// 受信データAS-MAT処理部
        /// </summary>
        /// <param name="argDataB"></param>
        /// <returns></returns>
        public int AnalyzeData( byte[] argDataB ) {
            int ret = -1;
            byte cFlag;
            string msWD;
            int lv = 0;
            int n = 0;
            byte[] scdata;
            byte[] inData;

            try {
                // Returns -1 when the length header does not match the array size or when the last
                // byte differs from PBXDec.CalcBCC over all other bytes.
                n = argDataB[0];
                n %= 256;
                n += ( argDataB[1] & 0x0F ) * 256;
                if( n + 2 != argDataB.Length ) {
                    return -1;
                }

                cFlag = argDataB[argDataB.Length - 1];
                scdata = new byte[argDataB.Length - 1];
                Buffer.BlockCopy(argDataB,0,scdata,0,argDataB.Length - 1);

                if( cFlag != PBXDec.CalcBCC( scdata ) ) {
                    return -1;
                }

                // The third byte carries the frame type in its low six bits and a more-parts flag
                // in bit 7.
                cFlag = argDataB[2];

                switch(cFlag & 0x3F) {
                    case 0x00:
                    case 0x01:
                    case 0x02:
                    case 0x03:
                    case 0x04:
                    case 0x05:
                    case 0x11:
                    case 0x13:
                    case 0x14:
                    case 0x15:
                    case 0x16:
                    case 0x17:
                    case 0x30:
                        // Reply types must carry the current _ReqID in the low nibble of the fifth
                        // byte; otherwise the result is -2 and the frame is ignored.
                        if ( _ReqID != (argDataB[4] & 0x0F) )
                        {
                            ret = -2; //返信要求Noが一致しない
                            lv = -1;
                        }
                        if (lv == 0) {
                            ret =  0; //正常受信
                            // The key is the high-nibble value written in decimal and parsed as
                            // hex: byte 0x25 gives 0x20 = 32, text 32, key 50. The keys stay
                            // distinct for all 16 nibbles, and a repeated part makes Add throw,
                            // which the catch turns into -1.
                            msWD = ( argDataB[4] & 0xF0 ).ToString();
                            _InDataCol.Add(Convert.ToInt32(msWD,16),argDataB);

                            // Bit 7 set means more parts follow (1); the last part closes the
                            // request, records DATAARRIVAL and wakes PBXDataB (2).
                            if( (cFlag & 0x80) == 0x80 ) {
                                ret =  1 ; //分割受信
                            } else {
                                // The request ends with its last part; a late repeat is dropped.
                                _ReqID = -1;
                                Events = (int)RevEv.DATAARRIVAL;
                                _receveEvent.Set();
                                ret =  2; //イベント発行（データ受け取り完了)
                            }
                        }
                        break;

                    case 0x20://通常呼出要求
                        // The payload runs from the seventh byte up to, but not including, the
                        // checksum, so a 20-byte frame gives 13 bytes; it goes to the form's trace
                        // view and leaves the request state alone.
                        inData = new byte[argDataB.Length - 7];
                        Array.Copy(argDataB, 6, inData, 0, argDataB.Length - 7);
                        Parent.TraceMessage(inData);
                        return 0;

                    default:
                        return -1;
                }
            } catch( Exception e ) {
                NORREVO.LogDiagnosing.Log("PIM.exe", argDataB, "CygnusComm.AnalyzeData():Exception :{0}", e.ToString());
                ret = -1 ;
            }
            return ret ;
        }

        /// <summary>
        /// データ送受信
        /// </summary>
        /// <param name="argStrB"></param>
        /// <returns></returns>
        public int PBXDataB( byte[] argStrB ) {
            int s ;
            int ret = -1 ;
            byte[] d  = argStrB ;

            // Cleared before sending so that only an event raised during this exchange decides the
            // result.
            Events = 0;

            try {
                if( !_Cancel ) {
                    if( _Comm.PBXOutput( d ) == (int)MsgCode.NORMAL ) {
                        // Example: the default _Timeout of 8 gives an 8000 ms wait; zero or less
                        // waits until some event is set.
                        if( _Timeout > 0 ) {
                            s = _Timeout * 1000 ;
                        } else {
                            s = Timeout.Infinite ;
                        }

                        // Released by AnalyzeData on the last reply part, by ClosedLine, CommError
                        // or UserCancel(true), or by the timeout; Events tells which.
                        _receveEvent.WaitOne(s, false);

                    } else {
                        Events = (int)RevEv.COMMERROR ;
                    }
                }
            } catch {
            } finally {
                if( _Cancel ) {
                    ret = (int)MsgCode.CANCEL;//キャンセル
                } else {
                    // DATAARRIVAL gives NORMAL, CLOSEDLINE TIMEOUT11, COMMERROR (also stored when
                    // PBXOutput fails) TIMEOUT31, and no event TIMEOUT.
                    switch( Events ) {
                        case (int)RevEv.DATAARRIVAL :// データ受取
                            ret = (int)MsgCode.NORMAL ;//正常通信
                            break;
                        case (int)RevEv.CLOSEDLINE :// ライン切断
                            ret = (int)MsgCode.TIMEOUT11 ;//名称:ライン切断
                            break;
                        case (int)RevEv.COMMERROR :// 送信エラー
                            ret = (int)MsgCode.TIMEOUT31 ;//名称:PBX通信エラー
                            break;
                        default:// 応答なし
                            ret = (int)MsgCode.TIMEOUT;//時間切れ
                            break;
                    }
                }
                // Always clears the cancel flag and resets the event, so a cancel affects only the
                // exchange in progress.
                UserCancel( false );
            }
            return ret ;
        }

        /// <summary>
        /// CYGNUS通信のキャンセル
        /// </summary>
        public void UserCancel( bool value ) {
            // True is passed on to the port and sets the event so a blocked wait returns at once;
            // false resets the event, dropping any pending signal.
            _Cancel = value ;
            if( _Comm != null ) {
                _Comm.UserCancel( value );
            }

            if( value ) {
                _receveEvent.Set();
            } else {
                _receveEvent.Reset();
            }
        }
        /// <summary>
        /// 通信エラー発生
        /// </summary>
        public void CommError() {
            // Events is written before the event is set so the woken PBXDataB reads COMMERROR; the
            // COMErr state then stops ReceiveData.
            Events = (int)RevEv.COMMERROR ;//送信エラー発生通知
            _receveEvent.Set();
            bufState = (int)State.RevSt.COMErr;
        }


        /// <summary>
        /// 装置情報の読込(ユニット番号/ソフトバージョン/マスタープロセッサのバージョン)
        /// </summary>
        /// <param name="argStr"></param>
        /// <returns></returns>
        public int GetSysInfo( ref List<string> argList ) {
            string[] v = new string[1];
            string s = "";
            string unit = "";
            int ret = (int)MsgCode.NORMAL;
            int vst = (int)MsgCode.NORMAL;
            
            // Each step appends its values in order, as blanks when it fails. Through step 6 the
            // list holds: [0] unit number, [1]–[5] the five values from ReadMPVersion, [6] a blank
            // placeholder, [7] dual CPU, [8] CPU mode, [9] hardware key code, [10] BIOS version.
            argList = new List<string>();

            for(int i = 0; i <= (int)MaxCount.PBX_INFO; i++) {
                switch(i) {
                    case 0:
                        // ReadUnitInfo fills v[0] in place; step 1 uses it as the unit prefix.
                        ret = ReadUnitInfo( v );
                        unit = v[0];
                        break;
                    case 1:
                        ret = ReadMPVersion( unit, ref v );
                        break;
                    case 2:
                        ret = (int)MsgCode.NORMAL;
                        v = new string[1];
                        v[0] = "";
                        break;
                    case 3:
                        // Dual CPU is read before the hardware key code because
                        // ReadActHardwareKeyCode chooses its FD from the stored dual CPU value.
                        ret = ReadDualCPU( ref v );
                        break;
                    case 4:
                        ret = ReadCPUMode( ref v );
                        break;
                    case 5:
                        ret = ReadActHardwareKeyCode( ref v );
                        break;  
                    case 6:
                        ret = ReadBIOSVersion( ref v );
                        break; 
                }
                for ( int j = 0 ; j < v.Length ; j ++) {
                    // vst keeps the last non-NORMAL code; a failed step still adds one blank per
                    // element of v, so the indexes of later steps stay put.
                    if (ret != (int)MsgCode.NORMAL) {
                        s = "";
                        vst = ret;
                    } else {
                        s = v[j];   
                    }
                    argList.Add(s);
                }
            }

            // The properties are copied only when every step succeeded.
            if( vst == (int)MsgCode.NORMAL ) {
                NORREVO.OPProperties.ConnectUnitNum = argList[0];
                NORREVO.OPProperties.ConnectUnitProgSC = argList[1];
                NORREVO.OPProperties.ConnectUnitProgVer = argList[2];
                NORREVO.OPProperties.ConnectUnitProgRev = argList[3];
                NORREVO.OPProperties.ConnectUnitPatch = argList[4];
                NORREVO.OPProperties.ConnectUnitMPVer = argList[5];
                NORREVO.OPProperties.ConnectDualCPU = argList[7];
                NORREVO.OPProperties.CPUMode = argList[8];
                NORREVO.OPProperties.HardwareKeyCode = argList[9];
                NORREVO.OPProperties.ConnectBIOSVersion = argList[10];
            }

            // The maintenance logger used by MATtoSend's write logging is created here, after the
            // reads, whatever their result.
            resMaintenanceLogger = new MaintenanceLog(oMain.ConnectionAcount);

            return vst;
        }
        
        /// <summary>
        /// PBXソフトウェアのバージョンの読込み(22/27V2以降はユニットソフトのバージョン読込に変更されている。)
        /// </summary>
        /// <param name="oMain"></param>
        /// <returns></returns>
        public int ReadMPVersion( string unit, ref string[] argStr ) {
            string strBuf;
            StringBuilder sb = new StringBuilder();
            int ST = -1;

            try {
                // Slots 0 to 3 are for the parts and slot 4 gets the joined text.
                argStr = new string[5];
                if( unit.Length > 0 ) {
                    // Reads FB00 with FD unit+02, unit+03 and unit+04 and joins the answers after
                    // SC-, a space and a dash. Example: answers A1, B2 and C3 give SC-A1 B2-C3. An
                    // empty unit skips every read and returns -1.
                    for (int i = 0; i < 3; i++) {
                        strBuf = "";

                        CygnusDataMethod n = new CygnusDataMethod();
                        switch (i) {
                            case 0: // SC-2080-34-01-0.118
                                n.Add((int)FormatMode.MODE_RD, new string[] { "FB00", unit + "02" });  // SC-
                                sb.Append("SC-");
                                break;
                            case 1: 
                                n.Add((int)FormatMode.MODE_RD, new string[] { "FB00", unit + "03" });
                                sb.Append(" ");
                                break;
                            case 2: 
                                n.Add((int)FormatMode.MODE_RD, new string[] { "FB00", unit + "04" });  // -
                                sb.Append("-");
                                break;
                            case 3: 
                                n.Add((int)FormatMode.MODE_RD, new string[] { "FB00", unit + "05" });  // .
                                sb.Append(".");
                                break;
                        }
                        ST = MATtoSend(n);

                        // An error code in a reply clears the joined text and stops with
                        // CHKREFAIL; a transport failure leaves its code in ST and the loop goes
                        // on to the next part.
                        if (ST == (int)MsgCode.NORMAL) {
                            if (n.ErrCD == (int)ErrorCode.NORMAL) {
                                strBuf = n.SDStr;
                                argStr[i] = strBuf;   
                                sb.Append(strBuf);
                            } else {
                                sb.Remove(0, sb.Length);
                                argStr[i] = "";
                                ST = (int)MsgCode.CHKREFAIL;
                                break;
                            }
                        }
                    }
                }
            } catch {
                sb.Remove(0, sb.Length);
            }

            // The joined text, possibly empty, is also passed to the response log.
            argStr[argStr.Length - 1] = sb.ToString();
            resLogger.SetProgVer(sb.ToString());
            return ST;
        }

        /// <summary>
        /// ユニット番号の読込(22/27V2で追加)
        /// CY-4031に設定されているユニット番号を返送。
        /// 宿泊管理を行なっている場合は、ユニット番号=99が返される。99の場合はプログラムバージョンを取得できないためユニット番号+20で読込む必要有り。
        /// </summary>
        /// <param name="oMain"></param>
        /// <returns></returns>
        public int ReadUnitInfo(string[] argStr) {
            StringBuilder sb = new StringBuilder();
            ICYGNUS n = new CygnusDataMethod();
            int ST = -1;

            try {
                // Writes into the caller's array, which needs at least one element; a reply error
                // blanks it and returns CHKREFAIL, and ConnectUnitNum is updated whenever the
                // exchange itself succeeded. Exceptions are swallowed and the last code returned.
                n.Add((int)FormatMode.MODE_RD, "0B000", "90");//90 = ユニット番号
                ST = MATtoSend(n);
                if (ST == (int)MsgCode.NORMAL) {
                    if (n.ErrCD == (int)ErrorCode.NORMAL) {
                        argStr[0] = n.SDStr;                        
                    } else {
                        argStr[0] = "";
                        ST = (int)MsgCode.CHKREFAIL;
                    }
                    NORREVO.OPProperties.ConnectUnitNum = argStr[0];
                }
            } catch {
            }
            return ST;
        }

        public int ReadDualCPU( ref string[] argStr ) {
            StringBuilder sb = new StringBuilder();
            ICYGNUS n = new CygnusDataMethod();
            argStr = new string[1];
            int ST = -1;

            try {
                // The FD is the unit number stored by ReadUnitInfo followed by 17, so this must
                // run after it. MATERROR leaves a blank but counts as success; other error codes
                // return CHKREFAIL.
                n.Add((int)FormatMode.MODE_RD, "FB00",NORREVO.OPProperties.ConnectUnitNum + "17");
                ST = MATtoSend(n);
                if (ST == (int)MsgCode.NORMAL) {
                    if (n.ErrCD == (int)ErrorCode.NORMAL) {
                        argStr[0] = n.SDStr;
                    } else if (n.ErrCD == (int)ErrorCode.MATERROR) {
                        argStr[0] = "";
                    } else {
                        argStr[0] = "";
                        ST = (int)MsgCode.CHKREFAIL;
                    }
                    NORREVO.OPProperties.ConnectDualCPU = argStr[0];
                }
            } catch (Exception e) {
                NORREVO.LogDiagnosing.Debug("ReadDualCPU", "Exception - {0}", e.Message);
            }
            return ST;
        }

        public int ReadCPUMode(ref string[] argStr) {
            StringBuilder sb = new StringBuilder();
            ICYGNUS n = new CygnusDataMethod();
            argStr = new string[1];
            int ST = -1;

            try {
                n.Add((int)FormatMode.MODE_RD, "F53", "1296");//1296
                ST = MATtoSend(n);
                if (ST == (int)MsgCode.NORMAL) {
                    if (n.ErrCD == (int)ErrorCode.NORMAL) {
                        // Takes the two characters at positions 9 and 10 of the reply; example:
                        // 0123456789AB gives 9A. Any reply error gives a blank and still NORMAL.
                        argStr[0] = n.SDStr.Substring(9, 2);
                    } else {
                        argStr[0] = "";
                        ST = (int)MsgCode.NORMAL;
                    }
                    NORREVO.OPProperties.CPUMode = argStr[0];
                }
            } catch (Exception e) {
                NORREVO.LogDiagnosing.Debug("ReadCPUMode", "Exception - {0}", e.Message);
            }
            return ST;
        }

        public int ReadActHardwareKeyCode(ref string[] argStr) {
            StringBuilder sb = new StringBuilder();
            ICYGNUS n = new CygnusDataMethod();
            argStr = new string[1];
            int ST = -1;

            try {
                // Only a dual CPU value of exactly 1 selects FD 200; anything else, blank
                // included, uses 000.
                if (NORREVO.OPProperties.ConnectDualCPU != "1") {
                    n.Add((int)FormatMode.MODE_RD, "F8B", "000");
                } else {
                    n.Add((int)FormatMode.MODE_RD, "F8B", "200");
                }

                ST = MATtoSend(n);
                if (ST == (int)MsgCode.NORMAL) {
                    if (n.ErrCD == (int)ErrorCode.NORMAL) {
                        argStr[0] = n.SDStr;
                    } else if (n.ErrCD == (int)ErrorCode.MATERROR) {
                        argStr[0] = "";
                    } else {
                        argStr[0] = "";
                        ST = (int)MsgCode.CHKREFAIL;
                    }
                    NORREVO.OPProperties.HardwareKeyCode = argStr[0];                     
                }
            } catch (Exception e) {
                NORREVO.LogDiagnosing.Debug("ReadActHardwareKeyCode", "Exception - {0}", e.Message);
            }
            return ST;
        }

        public int ReadBIOSVersion(ref string[] argStr) {
            StringBuilder sb = new StringBuilder();
            ICYGNUS n = new CygnusDataMethod();
            argStr = new string[1];
            int ST = -1;

            try {
                n.Add((int)FormatMode.MODE_RD, "F63", "FFF00020");
                ST = MATtoSend(n);
                if (ST == (int)MsgCode.NORMAL) {
                    if (n.ErrCD == (int)ErrorCode.NORMAL) {
                        string ver = n.SDStr;
                        // Characters 8–9 are read as hex and turned into a character, characters
                        // 12–13 as a decimal number. Example: 41 and 07 give A.7. A reply error
                        // gives a blank with NORMAL.
                        argStr[0] = string.Format("{0}.{1}", (char)int.Parse(ver.Substring(8, 2), System.Globalization.NumberStyles.AllowHexSpecifier), int.Parse(ver.Substring(12, 2)));
                    } else {
                        argStr[0] = "";
                        ST = (int)MsgCode.NORMAL;
                    }
                    NORREVO.OPProperties.ConnectBIOSVersion = argStr[0];
                }
            } catch (Exception e) {
                NORREVO.LogDiagnosing.Debug("ReadBIOSVersion", "Exception - {0}", e.Message);
            }
            return ST;
        }



        /// <summary>
        /// トレースコマンドを設定する。
        /// </summary>
        public void SetTraceCommand() {
            // Nothing is sent while the trace view is hidden or TraceStatus is 3.
            if (!this.Parent.TraceVisible || "3".Equals(this.Parent.TraceStatus)) {
                return;
            }

            try {
                ICYGNUS n = new CygnusDataMethod();
                int ST = -1;
                string trk = "";

                n.Add((int)FormatMode.MODE_RD, "4030", "0");
                ST = MATtoSend(n);
                if (ST == (int)MsgCode.NORMAL && n.ErrCD == (int)ErrorCode.NORMAL) {
                    // Only A or B is accepted from the 4030 read; any other answer ends without
                    // writing.
                    if ("A".Equals(n.SDStr)) {
                        trk = "A";
                    } else if ("B".Equals(n.SDStr)) {
                        trk = "B";
                    } else {
                        return;
                    }
                    n = new CygnusDataMethod();
                    // The four writes run in this order and their results are not checked; the
                    // last one sends TraceStatus through F62/03, which WatchCommand mirrors back
                    // on success.
                    n.Add((int)FormatMode.MODE_WR, "4000", "A", "CCC");
                    ST = MATtoSend(n);
                    n = new CygnusDataMethod();
                    n.Add((int)FormatMode.MODE_WR, "4000", "B", "CCC");
                    ST = MATtoSend(n);
                    n = new CygnusDataMethod();
                    n.Add((int)FormatMode.MODE_WR, "4000", trk, "19");
                    ST = MATtoSend(n);
                    n = new CygnusDataMethod();
                    n.Add((int)FormatMode.MODE_WR, "F62", "03", Parent.TraceStatus);
                    ST = MATtoSend(n);
                }
            } catch (Exception e) {
                NORREVO.LogDiagnosing.Debug("SetTraceCommand", "Exception - {0}", e.Message);
            }
        }


        public void UpdateNetwork() {
            // Clears any cancel before the port's health check.
            UserCancel(false);
            _Comm.HelthCheck( null );
        }

        /// <summary>
        /// 回線状態表示
        /// </summary>
        public void LineStatus( bool Value ) {
            // Example: with the line up (flag false), Value true changes nothing; Value false sets
            // the flag and tells the form once.
            if( _ClosedLineFlag != !Value ) {
                _ClosedLineFlag = !Value;
                Parent.LineStatus( Value );
            }
        }

        public void  ClosedLine() {
            _ClosedLineFlag = true;
            // Events is written before the Set, so a waiting PBXDataB returns TIMEOUT11.
            Events = (int)RevEv.CLOSEDLINE;
            _receveEvent.Set();
        }
        public bool PBXCheckForPassword() {
            ICYGNUS m = new CygnusDataMethod();
            m.Add((int)FormatMode.MODE_RD, "E9", "9");
            // Password mode is needed only when the E9/9 read succeeds with no error and the value
            // 0; a failed exchange counts as not needed.
            if (MATtoSend(m) == (int)MsgCode.NORMAL && m.ErrCD == (int)ErrorCode.NORMAL && m.SDStr == "0") {
                return true;
            }
            return false;
        }


        /// <summary>
        /// PBXパスワードモードの設定
        /// </summary>
        public int PBXPassword( string argPass ) {
            if (argPass.Length > 0) {
                // Tries the password on FDs 7 down to 0 and stops at the first accepted one; an
                // empty password returns PASSSEARCHNG and none accepted returns PASSMODE.
                for (int i = 7; i >= 0; i--) {
                    ICYGNUS m = new CygnusDataMethod();
                    m.Add((int)FormatMode.MODE_WR, "03", i.ToString(), argPass);
                    if (MATtoSend(m) == (int)MsgCode.NORMAL && m.ErrCD == 0) {
                        return (int)MsgCode.NORMAL;
                    }
                }
            } else {
                return (int)MsgCode.PASSSEARCHNG;
            }
            return (int)MsgCode.PASSMODE;
        }

        public int LogoutPasswordMode() {
            ICYGNUS m = new CygnusDataMethod();
            // A write to 03 with FD 9; as a password command it is kept out of the MAT logs.
            m.Add((int)FormatMode.MODE_WR, "03", "9", "CCCCCCCC");
            return MATtoSend(m);
        }
        public void BusyMessage(string str) {
            Parent.BusyMessage(str);
        }
    }
}

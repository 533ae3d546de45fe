using System;

namespace MAT.Cygnus
{
	#region "enum定義"
	/// <summary>
	/// Identity and busy-display settings a request carries; ErrCode has a setter, so a result can
	/// be stored on the request itself.
	/// </summary>
	public interface IReqIdenti
	{
		string ObjectID
		{
			get;
		}
		int ErrCode
		{
			get;
			set;
		}
		string LoginID
		{
			get;
			set;
		}
		string ConnectionAccount
		{
			get;
			set;
		}
		string RequestID
		{
			get;
			set;
		}

		bool WaitFlag
		{
			get;
			set;
		}
		IntPtr Parent
		{
			get;
			set;
		}
		bool BusyNoChange
		{
			get;
			set;
		}
		bool ShowBusy
		{
			get;
			set;
		}
		int BusyStyle
		{
			get;
			set;
		}
		string BusyMessage
		{
			get;
			set;
		}
	}
	/// <summary>
	/// 共通のエラーコード定義
	/// </summary>
	public enum ErrCD
	{
		/// <summary>PBX実行エラー</summary>
		etDATATYPE = -1,
		/// <summary>正常完了</summary>
		pmOK = 0x1000,
		/// <summary>タイムアウト</summary>
		pmTIMEOUT = 0x1001,
		/// <summary>ユーザによるキャンセル</summary>
		pmUSERCANCEL = 0x1002,
		/// <summary>回線切断</summary>
		pmCLOSEDLINE = 0x1003,
		/// <summary>入力不足</summary>
		pmLACKINPUT = 0x1004,
		/// <summary>データ転送エラー</summary>
		pmDATATRANSERROR = 0x1005,
		/// <summary>PBXデータ読込中にエラー</summary>
		pmCMDRERR = 0x1006,
		/// <summary>PBXデータ書込中にエラー</summary>
		pmCMDWERR = 0x1007,
		/// <summary>該当レコードなし</summary>
		pmFILE_NONE = 0x1008,
		/// <summary>重複エラー</summary>
		pmFILE_UPDATE_ERROR = 0x1010,
		/// <summary>ファイルパターン不一致</summary>
		pmFILE_UNMACH = 0x1011,
		/// <summary>ファイル終了</summary>
		pmFILE_END = 0x1012,
		/// <summary>ファイルフォーマットエラー</summary>
		pmFILE_FORMATERROR = 0x1013,
		/// <summary>ファイルエラー</summary>
		pmFILE_ERROR = 0x1015,
		/// <summary>関数が不正</summary>
		pmINVALID = 0x1016,
		/// <summary>通信中</summary>
		pmCOMMNG = 0x1017,
		/// <summary>接続中</summary>
		pmALREADY_CONNECTED = 0x1018,
		/// <summary>通信時間中</summary>
		pmCOMMUSED = 0x1019,
		/// <summary>通信不可能</summary>
		pmCABLEDOWN = 0x101A,
		/// <summary>ポート未生成</summary>
		pmNORESPONSE = 0x101B, //これだったPCProではNOT RESPONSEと表示していたので残して一応動くようにしておいた
		/// <summary>回線が閉じられた</summary>
		pmPORTCLOSED = 0x101C,
		/// <summary>ポートが閉じられた</summary>
		pmCONNRESET = 0x101D,
		/// <summary>ソケットにエラー</summary>
		pmSOCKETERROR = 0x101F,
		/// <summary>バックアップ失敗</summary>
		pmBACKUP_NG = 0x1020,
		/// <summary>閉塞中</summary>
		pmNG = 0x1039,
		/// <summary>処理できない</summary>
		pmBUSY = 0x1040,
		/// <summary>データ異常</summary>
		pmDATA_ERROR = 0x1061,
		/// <summary>ダウンロードの対象外</summary>
		pmAREA_ERROR = 0x107F,
		/// <summary>フォーマットエラー</summary>
		pmFORMAT_ERROR = 0x1080,
		/// <summary>非対象エリア</summary>
		pmVERIFY_NON_TARGET_AREA = 0x1081,
		/// <summary>プログラムレベルロック</summary>
		pmPASS_LOCK = 0x1099,
		/// <summary>隠蔽チェックNG</summary>
		pmPASS_UNMACH = 0x1100,
		/// <summary>グループ移行装置が閉塞</summary>
		pmGROUP_BROKEN = 0x1110,
		/// <summary>グループシステム数アップするもプログラム容量不足</summary>
		pmGROUP_OVER_LIMIT = 0x1111,
		/// <summary>IMAGO側でタイムアウト</summary>
		pmABNORMAL = 0x1201,
		/// <summary>リモート通信エラー</summary>
		pcomREMOTINGERROR = 0x9000,
		// Names 013 (frmPBXCom) and 020 (Pbxi) use.
		NORMAL = pmOK,
		/// <summary>
		/// Names from here equal earlier codes, so NORMAL and pmOK are one value, 0x1000. The two
		/// cannot both be case labels in one switch, and ToString may print either name.
		/// </summary>
		ALREADY_CONNECTED = pmALREADY_CONNECTED,
		/// <summary>接続したがパスワード不一致 (PIMはクライアントを登録する)</summary>
		CONNECTED_WARNING = pmPASS_UNMACH,
		/// <summary>
		/// CONNECT_FAILED reuses pmNG, 0x1039, so a failed connect and the pmNG state cannot be
		/// told apart by code alone.
		/// </summary>
		CONNECT_FAILED = pmNG,
		/// <summary>
		/// REMOTE_ERROR is 0x9000, far above the other pm codes (0x1000 to 0x1201). The pbx codes
		/// (0x0000 to 0x00A3) overlap none of them, so pbxOK is 0 while pmOK is 0x1000.
		/// </summary>
		REMOTE_ERROR = pcomREMOTINGERROR,
		/// <summary>回線が開いていない</summary>
		IFNOTCONNECTED = pmCLOSEDLINE,
		/// <summary>
		/// 外部グループ対応ようにメッセージ情報を取り込んだもの
		/// でもメッセージ情報側に戻りもいれたのは失敗だった
		/// </summary>

		/// <summary>PCPro応答情報：OK</summary>
		pbxOK = 0x0000,
		/// <summary>メッセージ情報：NONE</summary>
		pbxNONE = 0x0001,
		/// <summary>PCPro応答情報：WRONG COMMAND</summary>
		pbxWRONG = 0x0002,
		/// <summary>PCPro応答情報：MEMORY CLEAR</summary>
		pbxMEMCLEAR = 0x0003,
		/// <summary>PCPro応答情報：PBX ERROR</summary>
		pbxERROR = 0x0004,
		/// <summary>PCPro応答情報：Initialize</summary>
		pbxINITIAL = 0x0005,
		/// <summary>PCPro応答情報：COMMAND OK</summary>
		pbxCOMMAND = 0x0006,
		/// <summary>PCPro応答情報：CM間通信FREE</summary>
		pbxFREERES = 0x0010,
		/// <summary>PCPro応答情報：従属ます終了通知</summary>
		pbxSLV_END = 0x0070,
		/// <summary>PCPro応答情報：ﾊﾞｰｼﾞｮﾝﾁｪｯｸｴﾗｰ</summary>
		pbxCHECK_VERSION_ERROR = 0x0078,
		/// <summary>PCPro応答情報：ﾁｪｯｸｻﾑｴﾗｰ</summary>
		pbxCHECK_SUM_ERROR = 0x0079,
		/// <summary>PCPro応答情報：WDｴﾗｰ</summary>
		pbxWD_ERROR = 0x007A,
		/// <summary>PCPro応答情報：従属ますｴﾗｰ異常終了通知</summary>
		pbxSLV_ABORT = 0x007B,
		/// <summary>PCPro応答情報：非対象ｴﾘｱ</summary>
		pbxKEY_DATA_ERROR = 0x007D,
		/// <summary>PCPro応答情報：ﾃﾞｰﾀ入力ｴﾘｱ END</summary>
		pbxAREA_FULL = 0x007E,
		/// <summary>PCPro応答情報：ﾃﾞｰﾀ入力ｴﾘｱ END</summary>
		pbxAREA_ERROR = 0x007F,
		/// <summary>PCPro応答情報：CM数値文字異常</summary>
		pbxCM_DIGIT_ERROR = 0x0080,
		/// <summary>PCPro応答情報：FD数値文字異常</summary>
		pbxFD_DIGIT_ERROR = 0x0081,
		/// <summary>PCPro応答情報：SD数値文字異常</summary>
		pbxSD_DIGIT_ERROR = 0x0082,
		/// <summary>PCPro応答情報：FDﾃﾞｰﾀ異常</summary>
		pbxFD_DATA_ERROR = 0x0083,
		/// <summary>PCPro応答情報：SDﾃﾞｰﾀ異常</summary>
		pbxSD_DATA_ERROR = 0x0084,
		/// <summary>PCPro応答情報：CMｺｰﾄﾞ使用不可</summary>
		pbxCM_CODE_NOT_ALLOWED = 0x0085,
		/// <summary>PCPro応答情報：FDｺｰﾄﾞ使用不可</summary>
		pbxFD_CODE_NOT_ALLOWED = 0x0086,
		/// <summary>PCPro応答情報：SDｺｰﾄﾞ使用不可</summary>
		pbxSD_CODE_NOT_ALLOWED = 0x0087,
		/// <summary>PCPro応答情報：CMｺｰﾄﾞ未使用</summary>
		pbxCM_CODE_NOT_USED = 0x0088,
		/// <summary>PCPro応答情報：FDｺｰﾄﾞ未使用</summary>
		pbxFD_CODE_NOT_USED = 0x0089,
		/// <summary>PCPro応答情報：SDｺｰﾄﾞ未使用</summary>
		pbxSD_CODE_NOT_USED = 0x008A,
		/// <summary>PCPro応答情報：参照ﾃﾞｰﾀなし</summary>
		pbxDATA_NOT_FOUND = 0x008B,
		/// <summary>PCPro応答情報：忙殺中</summary>
		pbxWAIT_BUSY_NOW = 0x008C,
		/// <summary>PCPro応答情報：割付済み</summary>
		pbxASSIGNED_ALREADY = 0x008D,
		/// <summary>PCPro応答情報：HWの故障</summary>
		pbxHARD_WARE_ERROR = 0x008E,
		/// <summary>PCPro応答情報：WDのｴﾗｰ</summary>
		pbxWD_ERROR2 = 0x008F,
		/// <summary>PCPro応答情報：CM 12/13/14を使用</summary>
		pbxUSE_CMxx = 0x0090,
		/// <summary>PCPro応答情報：宛先TRKが未割当</summary>
		pbxTRK_NOT_ASSIGNED = 0x0091,
		/// <summary>PCPro応答情報：４桁で割付済み</summary>
		pbxASSIGNED_TOxxx = 0x0092,
		/// <summary>PCPro応答情報：ﾒﾓﾘ一杯(情報用)</summary>
		pbxMEMORY_FULL = 0x0093,
		/// <summary>PCPro応答情報：ﾃﾞｰﾀ未設定</summary>
		pbxDATA_NOT_SET = 0x0094,
		/// <summary>PCPro応答情報：END</summary>
		pbxEnd = 0x0095,
		/// <summary>PCPro応答情報：CMを見よ</summary>
		pbxSEE_CM = 0x0096,
		/// <summary>PCPro応答情報：PBX番号指定異常</summary>
		pbxINVALID_PBX_NUM = 0x0097,
		/// <summary>PCPro応答情報：HUMT以外にTGを割付た場合</summary>
		pbxNOT_HUMT_PORT = 0x0098,
		/// <summary>PCPro応答情報：文字種別不一致</summary>
		pbxCHARACTER_SET_UNMATCHED = 0x0099,
		/// <summary>PCPro応答情報：ﾃﾞｰﾀ数値文字異常</summary>
		pbxDIGIT_ERROR = 0x00A0,
		/// <summary>PCPro応答情報：ﾃﾞｰﾀ異常</summary>
		pbxDATA_ERROR = 0x00A1,
		/// <summary>PCPro応答情報：ｺｰﾄﾞ見使用不可</summary>
		pbxCODE_NOT_ALLOWED = 0x00A2,
		/// <summary>PCPro応答情報：ｺｰﾄﾞ未使用</summary>
		pbxCODE_NOT_USED = 0x00A3,
	}
	/// <summary>駅種別</summary>
	public enum StationTtpe : byte
	{
		/// <summary>
		/// Values are fixed byte codes and 0x04 has no name, so a cast of 4 gives an unnamed value
		/// that Enum.IsDefined rejects.
		/// </summary>
		STATION = 0x01,
		DTERM = 0x02,
		VIRTUAL = 0x03,
		IP = 0x05,
		PS = 0x06,
		MODEM = 0x07,
		ISDN = 0x08,
	}
	/// <summary>ユーザリクエスト情報複写部の対象メモリ区分定義</summary>
	public enum PIMMEMORYKIND
	{
		/// <summary>
		/// ALL is 0, the default of an unset field, so a kind never assigned reads as ALL.
		/// </summary>
		ALL = 0,
		ATSTN = 1,
		ATTRK = 2,
		// 027: the plugin's name is released (its lists of both kinds)
		RELEASE_PLUGIN_NAME = ALL,
	}
	/// <summary>ユーザリクエスト情報複写部のリクエスト種別定義</summary>
	public enum PIMREQUESTTYPE
	{
		/// <summary>
		/// Starts at 1, so default(PIMREQUESTTYPE), which is 0, matches no name.
		/// </summary>
		PIMMEMORYCLEAR = 1,
		ISPIMMEMORY = 2,
	}
	/// <summary>Message内容記憶クラス</summary>
	public enum Cygnusdm
	{
		/// <summary>
		/// These numbers are fixed message codes with gaps. REQ, ADType, REQUEST and the PAM row
		/// modes are built from them, so a change here changes those too.
		/// </summary>
		dmCONNECT = 0,				// Connection Message
		dmREAD = 1,					// Read Message
		dmWRITE = 2,				// Write Message
		dmDEL = 3,					// Delete Message
		dmRS = 4,					// ReadStation Message
		dmWS = 5,					// WriteStation Message
		dmAREAREAD = 17,			// ReadArea Message
		dmMEMREAD = 19,				// ReadMemory Message
		dmMEMWRITE = 22,			// WriteMemory Message
		dmMEMERR = 24,				// ErrorMemory Message
		dmTRACE = 32,				// Trace Message
		dmLicence = 48,				// ライセンスメッセージ
	}
	/// <summary>LISTREQUEST.AddtoList のモード: 読出し、データなしの変更 (PBXの消去)</summary>
	public static class REQ
	{
		/// <summary>
		/// RTV is 1 (dmREAD). CHG is 3, the delete code, so a change with no data is sent as a
		/// delete.
		/// </summary>
		public const int RTV = (int)Cygnusdm.dmREAD;
		public const int CHG = (int)Cygnusdm.dmDEL;
	}
	/// <summary>LISTREQUEST.AddtoList のモード: 書込み、削除 (002)</summary>
	public enum ADType
	{
		/// <summary>
		/// REPLACE is 2 and DEL is 3, the same numbers as REQ.CHG, REQUEST.Ver2, REQUEST.Ver3,
		/// PAM.SET2 and PAM.CLEAR, so any of these names yields the same mode value.
		/// </summary>
		REPLACE = Cygnusdm.dmWRITE,
		DEL = Cygnusdm.dmDEL,
	}
	/// <summary>特殊コマンド (@COPY など) の結果コード (002)</summary>
	public enum RESULT
	{
		/// <summary>
		/// NORMAL is 0x1000, ErrCD.pmOK, so a special command's result compares equal to the common
		/// OK code.
		/// </summary>
		NORMAL = ErrCD.pmOK,
	}
	/// <summary>LISTREQUEST.AddtoList のモード (書込み・削除) (028)</summary>
	public static class REQUEST
	{
		/// <summary>
		/// Ver2 is the write code 2 and Ver3 the delete code 3, even though the names read as
		/// versions.
		/// </summary>
		public const int Ver2 = (int)Cygnusdm.dmWRITE;
		public const int Ver3 = (int)Cygnusdm.dmDEL;
	}
	/// <summary>LISTREQUEST.ErrCode の値 (028)</summary>
	public static class ErrRes
	{
		/// <summary>
		/// NORMAL is 0x1000. CH_BUSY is 0x1002, the same as pmUSERCANCEL and PAM.WARN.
		/// </summary>
		public const int NORMAL = (int)ErrCD.pmOK;
		/// <summary>回線を使えなかった (ユーザーが待ちをキャンセルした)</summary>
		public const int CH_BUSY = (int)ErrCD.pmUSERCANCEL;
	}
	/// <summary>PBX部への要求メッセージ (028): Del は保留中の要求の取消 In={PAM.LAPI, 要求ID}</summary>
	public enum API
	{
		/// <summary>
		/// Del is PBX.INVOKE, 0x01000005, which is the same number as PAM.LOGVISIBLE.
		/// </summary>
		Del = MAT.Events.PBX.INVOKE,
	}
	/// <summary>内線データのコマンド (CMD) (028)</summary>
	public static class CYGNUSCMD
	{
		/// <summary>
		/// Being strings, "050" and "50" are different codes, so keep the leading zeros.
		/// </summary>
		public const string Hex_F55 = "F55";
		public const string Hex_F5B = "F5B";
		public const string Dump_050 = "050";
		public const string Dump_1200 = "1200";
		public const string Hex_WriteReq1000 = "1000";
		public const string Hex_16 = "16";
		public const string Hex_17 = "17";
		public const string Hex_18 = "18";
		public const string Hex_1229 = "1229";
		public const string Hex_1290 = "1290";
		public const string Hex_1292 = "1292";
		public const string Hex_1293 = "1293";
		public const string Hex_1296 = "1296";
	}
	/// <summary>
	/// MATシステムメッセージ
	/// MATシステム制御用のメッセージです。
	/// アプリケーションでは通知メッセージ用としてご利用ください。
	/// </summary>
	public enum ReqObjectID
	{
		/// <summary>
		/// Starts at 1, so 0 names no object.
		/// </summary>
		LIST = 1,
		SLVSave = 2,
		SLVLoad = 3,
		SLVVerify = 4,
		LCN = 5,
	}
	/// <summary>
	/// MATシステムメッセージ
	/// MATシステム制御用のメッセージです。
	/// アプリケーションでは通知メッセージ用としてご利用ください。
	/// </summary>
	public enum PAM
	{
		/// <summary>
		/// Messageプロパティ
		/// </summary>
		CONNECT = (int)MAT.Events.PBX.BASE,
		/// <summary>
		/// Messageプロパティ
		/// </summary>
		DISCONNECT,
		/// <summary>
		/// From DISCONNECT through PIMREQUESTCALLBACK, each member counts up by one from CONNECT
		/// (0x01000000). SENDREQUEST is 0x01000002 and PIMREQUESTCALLBACK is 0x0100001D. Inserting
		/// or reordering a member here shifts every later code and every alias below.
		/// </summary>
		SENDREQUEST,
		/// <summary>
		/// CANCELREQUEST is 0x01000003, the same number as MAT.Events.PBX.CONNECT. PAM codes share
		/// the PBX message numbers, so a bare value does not tell which enum it belongs to.
		/// </summary>
		CANCELREQUEST,
		TRACEVISIBLE,//Boolean
		LOGVISIBLE,	//Boolean
		GETINFO,
		GETPBXINFO,
		CLOSEDLINE,
		REQUESTCALLBACK,
		TRANSACTMESSAGE,//PBX Command SENDがMessageプロパティにセットされます。
		COMMMONITORMESSAGE,
		RESULTCONNECT,
		MATLOG,
		CHECKFORPASSWORD,
		SETPASSWORD,
		CANCELPASSWORD,
		OPTIONUPDATE,//Optionが更新されました。
		RECONNECT,
		DISCONNECTED,
		BUSYVISIBLE,
		BUSYTITLE,
		BUSYMESSAGE,
		BUSYMODEMMESSAGE,
		BUSYPROGRESS,
		BUSYTYPE,
		BUSYPER,
		BUSYCANCEL,
		PIMREQUEST,
		PIMREQUESTCALLBACK,
		/// <summary>メニューとツールバーへの有効化指示 (In={コマンド文字列, bool})</summary>
		DISABLE_MENUITEM = MAT.Events.Menu.BASE,
		/// <summary>
		/// These take Menu.BASE (0x20000000) and ToolBar.BASE (0x00800000), so they carry those
		/// parts' bits, not the PBX bit. Every member after them has an explicit value; one added
		/// without a value would follow 0x00800001.
		/// </summary>
		DISABLE_TOOLITEM = MAT.Events.ToolBar.BASE,
		// Names the callers use, by the part that uses them first.
		// 001
		CYGNUS_REQUEST_MENU = CONNECT,
		/// <summary>
		/// CANCELREQUEST, 0x01000003.
		/// </summary>
		CYGNUS_STATMODECONF_STOPRECEIVE = CANCELREQUEST,
		// 002
		PAM_ACCESSCOM1 = CONNECT,
		// 004
		IpcmDiskSetPlgn = CONNECT,
		// 005
		PC_PAM_PCHDLMSG = (int)MAT.Events.PBX.INVOKE,
		USR_PC_RQ2 = CONNECT,
		// 011
		PCHK_PLG = LOGVISIBLE,
		TRC_PLG = TRACEVISIBLE,
		// 012
		ID_TOOL_PAM = LOGVISIBLE,
		ID_TOOL_TRACEMENU = TRACEVISIBLE,
		SEND_DATA = CONNECT,
		// 013 (frmPBXCom and PAM.exe). PIM.exe posts results, busy texts and line notices
		// straight to the client, so those 013 names equal PIM's (019) names.
		/// <summary>PBX接続 In={CONNECT_PBX, ComData, password}; reply Out={CONNECT_PBX, result, ComData}</summary>
		CONNECT_PBX = CONNECT + 0x10E,
		/// <summary>PIMREQUEST to PIM; its reply is RETURN</summary>
		OPERATION = PIMREQUEST,
		/// <summary>
		/// CONNECT_OK is 0x01000009. CONNECT_PBX above is CONNECT + 0x10E, which is 0x0100010E.
		/// </summary>
		CONNECT_OK = REQUESTCALLBACK,
		RETURN = PIMREQUESTCALLBACK,
		/// <summary>
		/// Same code as CLOSEDLINE, 0x01000008.
		/// </summary>
		HOST_DISCONNECTED = CLOSEDLINE,
		/// <summary>PAMから、同じアカウントの回線が他のクライアントで閉じられた</summary>
		ACTIVE_DISCONNECTED = CONNECT + 0x10B,
		/// <summary>Out={RESPONCE_CPUMODE, CON_RECONNECT_CPUMODE, List&lt;string&gt; PBX情報}</summary>
		RESPONCE_CPUMODE = RECONNECT,
		/// <summary>The reconnect result PIM sends with RESPONCE_CPUMODE (0x1000, line back)</summary>
		CON_RECONNECT_CPUMODE = ErrCD.pmOK,
		/// <summary>
		/// Same value as BUSYPROGRESS, 0x01000018.
		/// </summary>
		BUSYPROGRESSBARVALUE = BUSYPROGRESS,
		/// <summary>ユーザーキャンセル (PIMの実行中の処理を止める)</summary>
		REQUEST_CANCEL = BUSYCANCEL,
		/// <summary>CONNECT | DISCONNECT | WAIT = GETPBXINFO: the accounts in use (Out={code, ArrayList})</summary>
		WAIT = CONNECT + 0x06,
		/// <summary>OR'd with ErrCD.IFNOTCONNECTED: the error of a request PAM did not take</summary>
		NOCONNECTED = CONNECT,
		/// <summary>
		/// exe is 0x01000119. The explicit offsets 0x10B, 0x10E, 0x119, 0x138, 0x140, 0x141 and
		/// 0x145 lie above the counted block, which ends at 0x1D, so none equals a counted code.
		/// </summary>
		exe = CONNECT + 0x119,
		// 019 (PIM.exe)
		PAMBUSYMESSAGE = BUSYMESSAGE,
		/// <summary>
		/// The 019 busy names mirror the 013 ones one to one; PAMBUSYMESSAGE and BUSY_MESSAGE are
		/// both 0x01000016.
		/// </summary>
		PAMBUSYMODEMMESSAGE = BUSYMODEMMESSAGE,
		PAMBUSYPER = BUSYPER,
		PAMBUSYPROGVALUE = BUSYPROGRESS,
		PAMBUSYTITLE = BUSYTITLE,
		PAMBUSYTYPE = BUSYTYPE,
		PAMBUSYVISIBLE = BUSYVISIBLE,
		PAMCANCELREQUEST = CANCELREQUEST,
		/// <summary>
		/// PAMCANCELTRANS and REQUEST_CANCEL are both BUSYCANCEL, 0x0100001B.
		/// </summary>
		PAMCANCELTRANS = BUSYCANCEL,
		PAMCLIENTCALLBACK = REQUESTCALLBACK,
		PAMCLOSEDLINE = CLOSEDLINE,
		PAMCOMMMONITOR = COMMMONITORMESSAGE,
		/// <summary>PAM→PIM In={code, loginID, ComData, bool 回線を開く, IntPtr}; PIM→PAM In={code, loginID} Out={result, ComData}</summary>
		PAMCONNECT = RESULTCONNECT,
		/// <summary>接続設定の変更 (ヘルスチェックの設定を読み直す)</summary>
		PAMCONNECTCHECK = OPTIONUPDATE,
		/// <summary>
		/// Same value as RESPONCE_CPUMODE, 0x01000012.
		/// </summary>
		PAMCONNECTSTATUS = RECONNECT,
		PAMDISCONNECTED = DISCONNECTED,
		PAMDISPLAYTRAN = TRANSACTMESSAGE,
		/// <summary>
		/// Logout uses the plain DISCONNECT code, 0x01000001.
		/// </summary>
		PAMLOGOUT = DISCONNECT,
		PAMMATREQUEST = PIMREQUEST,
		/// <summary>PAM→PIM In={code, clientId}; PIM answers that client Out={code, 0x1000, PBX情報},
		/// which is 013's connect reply</summary>
		PAMMEMORYSIZE = CONNECT_PBX,
		/// <summary>
		/// Same as RETURN, 0x0100001D.
		/// </summary>
		PAMRESULTMATREQUEST = PIMREQUESTCALLBACK,
		PAMSENDREQUEST = SENDREQUEST,
		PAMTRACE = TRACEVISIBLE,
		PAMTRANSACTIONLOG = MATLOG,
		// 020 (Pbxi.exe: its own PAM client). The connect, request and disconnect it posts are
		// 013's; PIM.exe answers it straight: DISCONNECTED after the logout, CLOSEDLINE when the
		// line is given up.
		ACC_CLOSED = CLOSEDLINE,
		/// <summary>
		/// ACC_CONNECT, CONNECT_PBX and PAMMEMORYSIZE are all 0x0100010E, so the connect request
		/// and the memory-size exchange share one code.
		/// </summary>
		ACC_CONNECT = CONNECT_PBX,
		ACC_DISCONNECT = DISCONNECT,
		ACC_LINK_DOWN = DISCONNECTED,
		/// <summary>
		/// ACC_REQUEST is CONNECT, 0x01000000, and INTERFACE_COMI_ETC below aliases it.
		/// </summary>
		ACC_REQUEST = CONNECT,
		ACC_RESPONSE = CONNECT_OK,
		/// <summary>
		/// BASE_REQUEST1 is 0x01000138.
		/// </summary>
		BASE_REQUEST1 = CONNECT + 0x138,
		BUSY_MESSAGE = BUSYMESSAGE,
		BUSY_MODEM_MESSAGE = BUSYMODEMMESSAGE,
		BUSY_PER = BUSYPER,
		BUSY_PROGRESS = BUSYPROGRESS,
		BUSY_TITLE = BUSYTITLE,
		BUSY_TYPE = BUSYTYPE,
		BUSY_VISIBLE = BUSYVISIBLE,
		/// <summary>
		/// COMMAND is 0x01000140 and COMMAND_DISP is 0x01000141.
		/// </summary>
		COMMAND = CONNECT + 0x140,
		COMMAND_DISP = CONNECT + 0x141,
		/// <summary>
		/// Aliases of aliases are resolved when compiled, so each INTERFACE name holds a number,
		/// not a link to the ACC name.
		/// </summary>
		INTERFACE_COMI_ETC = ACC_REQUEST,
		INTERFACE_CONNECT = ACC_CONNECT,
		INTERFACE_DISCONNECT = ACC_DISCONNECT,
		/// <summary>
		/// PIM_COMMAND is 0x01000145, the highest PAM offset.
		/// </summary>
		PIM_COMMAND = CONNECT + 0x145,
		// 022
		COM_LISTREQUEST = CONNECT,
		// 024
		EXECUTE = (int)MAT.Events.PBX.INVOKE,
		INTERNEL_SEND = CONNECT,
		/// <summary>
		/// LIST, SLV, SERVICE_NOMAL, LISTREQUEST and several other part names are all CONNECT,
		/// 0x01000000, so these posts cannot be told apart by code.
		/// </summary>
		LIST = CONNECT,
		// 025 (the SLVREQUEST post: 013 keys its callback by RequestID for CONNECT only)
		SLV = CONNECT,
		// 026 (LISTREQUEST and SLVREQUEST posts, as 025)
		SERVICE_NOMAL = CONNECT,
		SHDR_MPRO = CONNECT,
		// 028: the row modes, the post (message, code), the list's ErrCode and a row's MSGCode
		/// <summary>LISTREQUEST row mode: delete</summary>
		CLEAR = Cygnusdm.dmDEL,
		/// <summary>
		/// GET_MULTI is the CONNECT code, while the row modes beside it are small Cygnusdm numbers:
		/// GetONLY 1, SET2 2, CLEAR 3.
		/// </summary>
		GET_MULTI = CONNECT,
		/// <summary>LISTREQUEST row mode: read</summary>
		GetONLY = Cygnusdm.dmREAD,
		/// <summary>
		/// LAPI is CANCELREQUEST, 0x01000003, the code API.Del puts first in its args.
		/// </summary>
		LAPI = CANCELREQUEST,
		/// <summary>
		/// MATLINK_PC_REQUEST, EXECUTE, ACTION and PC_PAM_PCHDLMSG are all PBX.INVOKE, 0x01000005,
		/// which is also LOGVISIBLE.
		/// </summary>
		MATLINK_PC_REQUEST = (int)MAT.Events.PBX.INVOKE,
		/// <summary>MSGCode of a row read with data</summary>
		MESSAGE = -1,
		/// <summary>MSGCode of a row the PBX has no data for (NONE)</summary>
		NOEXIST = ErrCD.pbxNONE,
		/// <summary>
		/// NORMAL is 0x1000 (pmOK). MESSAGE is -1, the same number as ErrCD.etDATATYPE.
		/// </summary>
		NORMAL = ErrCD.pmOK,
		/// <summary>LISTREQUEST row mode: write</summary>
		SET2 = Cygnusdm.dmWRITE,
		/// <summary>ErrCode of a list the user cancelled</summary>
		WARN = ErrCD.pmUSERCANCEL,
		// 029
		ACTION = (int)MAT.Events.PBX.INVOKE,
		/// <summary>
		/// CANCELREQUEST, 0x01000003.
		/// </summary>
		CYGNUS_CANCEL = CANCELREQUEST,
		CYGNUS_LIST = CONNECT,
		// 031
		LISTREQUEST = CONNECT,
		// 032
		CANCEL_REQUEST = CANCELREQUEST,
		/// <summary>LISTREQUEST の送信: 013 はその応答を CONNECT の要求として待つ</summary>
		SEND_REQUEST = CONNECT,
		// 034
		NONDISP_INNERDATA_ACS = CONNECT,
		// 035
		UNDISPLACEPLUGIN = CANCELREQUEST,
		// 037
		EXECUTE_LISTREQ = MAT.Events.PBX.INVOKE,
		/// <summary>
		/// LISTREQ is CONNECT; EXECUTE_LISTREQ above is PBX.INVOKE, 0x01000005.
		/// </summary>
		LISTREQ = CONNECT,
	}
	/// <summary>モジュール駅種別検索用</summary>
	public enum BusyType
	{
		/// <summary>通常</summary>
		NOMAL = 00,
		/// <summary>DET専用(70-9X)</summary>
		DET = 01,
		/// <summary>モデム付キャビネット(36-XX)</summary>
		MODEM = 02,
		/// <summary>WM-XXの検索に失敗</summary>
		DEF = 99,
	}

	#endregion
}

namespace MAT.Events
{
	/// <summary>共通メッセージ定義</summary>
	public enum Base
	{
		/// <summary>代表メッセージ</summary>
		BASE = 0x40000000,
		/// <summary>子画面を開く</summary>
		OPEN_CHILD,
		/// <summary>ログオフ</summary>
		LOG_OFF,
		/// <summary>終了</summary>
		QUIT,
		/// <summary>ツールチップ表示</summary>
		DISP_TOOLTIP,
		/// <summary>MATバージョン</summary>
		MAT_VERSION,
		/// <summary>プラグインの実行表示</summary>
		DISP_PLUGIN,
		/// <summary>PBXの状態</summary>
		PBX_STATE,
		/// <summary>ユーザー変更</summary>
		USER_CHANGE,
		/// <summary>全てのプラグインを閉じる</summary>
		CLOSEALL_PLUGIN,
		/// <summary>プラグインの一覧を返す</summary>
		LISTUP_PLUGINS,
		/// <summary>タイトル変更</summary>
		SET_TITLE,
		/// <summary>プラグインのフォーカスセット</summary>
		SET_FOCUS_PLUGIN,
		/// <summary>プラグイン終了</summary>
		CLOSE_PLUGIN,
		/// <summary>PBX 接続要求</summary>
		CONNECT_PBX,
		/// <summary>PBX 切断要求</summary>
		DISCONNECT_PBX,
		/// <summary>PBX 接続完了通知</summary>
		CONNECTED_PBX,
		/// <summary>PBX 切断完了通知</summary>
		DISCONNECTED_PBX,
		// Names the callers use; each equals the older name of the same message.
		GetPCProVersion = MAT_VERSION,
		/// <summary>
		/// Aliases repeat earlier values and add no new message; GetPCProVersion is MAT_VERSION,
		/// 0x40000005.
		/// </summary>
		DispToolTip = DISP_TOOLTIP,
		LoadChildForm = DISP_PLUGIN,
		/// <summary>
		/// BASE + 0x12 is the first value past DISCONNECTED_PBX (BASE + 0x11). A counted member
		/// inserted above would take the same number as this.
		/// </summary>
		LoadChildFormSingle = BASE + 0x12,
		SomethingIsClose = BASE + 0x13,
		Close = QUIT,
		AddLogonForm = USER_CHANGE,
		CloseChildForm = CLOSEALL_PLUGIN,
		GetActivePluginDLL = LISTUP_PLUGINS,
		SetTitle = SET_TITLE,
		SetFocusPlugin = SET_FOCUS_PLUGIN,
		ConnectPBX = CONNECT_PBX,
		DisconnectPBX = DISCONNECT_PBX,
		ConnectedPBX = CONNECTED_PBX,
		DisconnectedPBX = DISCONNECTED_PBX,
		/// <summary>
		/// The auto connect and disconnect messages are 0x40000014 and 0x40000015.
		/// </summary>
		AutoConnectPBXAppMessage = BASE + 0x14,
		AutoDisconnectPBXAppMessage = BASE + 0x15,
	}
	/// <summary>メニューのメッセージ定義</summary>
	public enum Menu
	{
		/// <summary>代表メッセージ</summary>
		BASE = 0x20000000,
		/// <summary>ツールチップ</summary>
		DISP_TOOLTIP,
		/// <summary>メニューバー表示</summary>
		SHOW,
		/// <summary>メニュー生成</summary>
		CREATE,
		/// <summary>DBのパス取得</summary>
		GET_DB_PATH,
		/// <summary>ユーザDBを変更する</summary>
		CHANGE_USER_DB,
		/// <summary>DBを変更する</summary>
		OPEN_OTHER_DB,
		/// <summary>PCPro終了時の通知</summary>
		CLOSING,
		/// <summary>新規作成</summary>
		FILE_NEW,
		/// <summary>ファイルオープン</summary>
		FILE_OPEN,
		/// <summary>名前をつけて保存</summary>
		FILE_SAVE,
		/// <summary>ユーザーDBのパス取得</summary>
		GET_USER_DB_PATH,
		/// <summary>PBX 接続要求</summary>
		CONNECT_PBX,
		/// <summary>PBX 切断要求</summary>
		DISCONNECT_PBX,
		// Names the callers use. The bare BASE carries a command string in In[0].
		Initialize = CREATE,
		/// <summary>
		/// SetText is DISP_TOOLTIP, 0x20000001.
		/// </summary>
		SetText = DISP_TOOLTIP,
		ConnectPBX = CONNECT_PBX,
		DisconnectPBX = DISCONNECT_PBX,
		FormClosing = CLOSING,
	}
	/// <summary>ナビゲーションのメッセージ定義</summary>
	public enum Navi
	{
		/// <summary>代表メッセージ</summary>
		BASE = 0x10000000,
		/// <summary>ツールチップ</summary>
		DISP_TOOLTIP,
		/// <summary>ナビ表示(オーソドックス)</summary>
		OPEN_STANDARD,
		/// <summary>ナビ表示(システムデータ)</summary>
		OPEN_SYSTEM_DATA,
		/// <summary>ナビ表示(コマンド)</summary>
		OPEN_COMMAND,
		/// <summary>ナビ表示(ウィザード)</summary>
		OPEN_WIZARD,
		/// <summary>ナビ表示</summary>
		DISP,
		/// <summary>PCPro終了時の通知</summary>
		CLOSING,
		/// <summary>ナビゲーションの切替</summary>
		CHANGE_NAVI,
		/// <summary>ウィザードに応じてメニューとナビ変更 [ARG1]:メニュー番号</summary>
		CHANGE_WIZARD_MENU,
		/// <summary>PBX 接続要求</summary>
		CONNECT_PBX,
		/// <summary>PBX 切断要求</summary>
		DISCONNECT_PBX,
		// Names the callers use.
		SetText = DISP_TOOLTIP,
		ConnectPBX = CONNECT_PBX,
		DisconnectPBX = DISCONNECT_PBX,
		FormClosing = CLOSING,
		/// <summary>タブの表示 In={タブ名, bool}</summary>
		M_SGM_TAB = DISP,
		M_STD_ACT = OPEN_STANDARD,
		M_SYS_ACT = OPEN_SYSTEM_DATA,
		M_OP2_ACT = OPEN_COMMAND,
		M_WZD_ACT = OPEN_WIZARD,
		MSG_PC_WIZARD_MENU = CHANGE_WIZARD_MENU,
		/// <summary>
		/// BASE + 0x0C follows DISCONNECT_PBX (BASE + 0x0B); the three find and select codes run
		/// from 0x1000000C to 0x1000000E.
		/// </summary>
		MSG_PC_COMMAND_FIND = BASE + 0x0C,
		MSG_PC_SYSDAT_SELECTED = BASE + 0x0D,
		MSG_PC_SYSDAT_FIND = BASE + 0x0E,
	}
	/// <summary>ステータスのメッセージ定義</summary>
	public enum Status
	{
		/// <summary>代表メッセージ</summary>
		BASE = 0x04000000,
		/// <summary>ツールチップ</summary>
		DISP_TOOLTIP,
		/// <summary>文字設定(左寄せ用)</summary>
		SET_TEXT1,
		/// <summary>文字設定(右寄せ用)</summary>
		SET_TEXT2,
		/// <summary>文字設定(ステータスに表示する文字)</summary>
		SET_TEXT3,
		/// <summary>文字設定(文字をクリアして待機中にする)</summary>
		SET_TEXT4,
		/// <summary>ステータス表示</summary>
		DISP,
		/// <summary>PCPro終了時の通知</summary>
		CLOSING,
		/// <summary>PBX 接続要求</summary>
		CONNECT_PBX,
		/// <summary>PBX 切断要求</summary>
		DISCONNECT_PBX, 
		/// <summary>文字設定(追加ステータス用)</summary>
		SET_TEXT5,
		// Names the callers use.
		SetText = DISP_TOOLTIP,
		SET_TEXT = SET_TEXT3,
		/// <summary>
		/// SetUser (0x0B) and SetThreadInfo (0x0C) follow SET_TEXT5 (BASE + 0x0A).
		/// </summary>
		SetUser = BASE + 0x0B,
		SetThreadInfo = BASE + 0x0C,
		STSBAR_MATUSER = SetUser,
		/// <summary>
		/// STSBAR_CONNACCOUNT uses the left text slot, STSBAR_PBXMPVER the right one and
		/// STSBAR_BIOSVER the extra one.
		/// </summary>
		STSBAR_CONNACCOUNT = SET_TEXT1,
		STSBAR_PBXMPVER = SET_TEXT2,
		STSBAR_BIOSVER = SET_TEXT5,
		ConnectPBX = CONNECT_PBX,
		DisconnectPBX = DISCONNECT_PBX,
		FormClosing = CLOSING,
	}
	/// <summary>ツールバーのメッセージ定義</summary>
	public enum ToolBar
	{
		/// <summary>代表メッセージ</summary>
		BASE = 0x00800000,
		/// <summary>ツールチップ</summary>
		DISP_TOOLTIP,
		/// <summary>ツールバー表示</summary>
		DISP,
		/// <summary>ツールバー構成</summary>
		CONFIG,
		/// <summary>PCPro終了時の通知</summary>
		CLOSING,
		/// <summary>PBX 接続要求</summary>
		CONNECT_PBX,
		/// <summary>PBX 切断要求</summary>
		DISCONNECT_PBX,
		// Names the callers use. The bare BASE carries a command string in In[0].
		BaseMessage = BASE,
		/// <summary>
		/// BASE + 0x07 follows DISCONNECT_PBX (BASE + 0x06).
		/// </summary>
		BaseMessage2 = BASE + 0x07,
		SetText = DISP_TOOLTIP,
		Disp = DISP,
		Config = CONFIG,
		FormClosing = CLOSING,
		ConnectPBX = CONNECT_PBX,
		DisconnectPBX = DISCONNECT_PBX,
	}
	/// <summary>起動パスに関するメッセージ定義</summary>
	public enum DB
	{
		/// <summary>代表メッセージ</summary>
		BASE = 0x02000000,
		/// <summary>ツールチップ</summary>
		DISP_TOOLTIP,
		/// <summary>PCPro終了時の通知</summary>
		CLOSING
	}

	/// <summary>PBXメッセージ定義</summary>
	public enum PBX
	{
		/// <summary>代表メッセージ</summary>
		BASE = 0x01000000,
		/// <summary>ツールチップ</summary>
		DISP_TOOLTIP,
		/// <summary>PBX部表示切替</summary>
		DISP,
		/// <summary>PBX接続要求(コネクション番号が必要)</summary>
		CONNECT,
		/// <summary>PBX切断要求(コネクション番号が必要)</summary>
		DISCONNECT,
		/// <summary>PBXコマンド送信</summary>
		INVOKE,
		/// <summary>PBX接続状態</summary>
		CONNECT_STS,
		/// <summary>PCPro終了時の通知</summary>
		CLOSING,
		/// <summary>接続へのリクエスト情報</summary>
		CONNECT_ACCOUNT_LIST,
		// Names the callers use (the host's names and the pbx module's are one message each).
		/// <summary>PAMへの要求 In={PAMコード, 要求}</summary>
		CALLPAM = INVOKE,
		/// <summary>接続中のアカウント (Out[0] が空でなければ接続中)</summary>
		GETCID = CONNECT_STS,
		/// <summary>
		/// pbxisconnected and GETCID are CONNECT_STS, 0x01000006.
		/// </summary>
		pbxisconnected = GETCID,
		GETCONNACNTLIST = CONNECT_ACCOUNT_LIST,
		/// <summary>PAMの起動とリンク (Out[0]=bool)</summary>
		CONNECTSERVER = BASE + 0x09,
		/// <summary>
		/// CONNECTSERVER, 0x01000009, follows CONNECT_ACCOUNT_LIST (BASE + 0x08); StartPAM is the
		/// same message.
		/// </summary>
		StartPAM = CONNECTSERVER,
		/// <summary>PAMとのリンク解除</summary>
		DISCONNECTSERVER = BASE + 0x0A,
		StopPAM = DISCONNECTSERVER,
		/// <summary>接続画面の要求 In={"connect"|"disconnect"|"config"|"setting"|"autoconnect"}</summary>
		FRMREQUEST = BASE + 0x0B,
		/// <summary>
		/// FRMREQUEST is 0x0100000B. BREAK_TIMEOUT below is 0x0100001B, PAM's BUSYCANCEL, which
		/// lies past this enum's own offsets.
		/// </summary>
		PcConsoleConnect = FRMREQUEST,
		// 020
		/// <summary>Pbxi.exe: a message to its PAM client (In[0] = PAM code)</summary>
		COMI_END = BASE + 0x0C,
		/// <summary>Pbxi.exe: the progress dialog's Cancel (PAM's REQUEST_CANCEL)</summary>
		BREAK_TIMEOUT = (int)MAT.Cygnus.PAM.REQUEST_CANCEL,
	}

	/// <summary>プラグインの制御に関するメッセージ定義</summary>
	public enum Plugin
	{
		/// <summary>代表メッセージ</summary>
		BASE = 0x08000000,
		/// <summary>ツールチップ</summary>
		DISP_TOOLTIP,
		/// <summary>起動</summary>
		CREATE,
		/// <summary>DISPのプレ処理</summary>
		DISPING,
		/// <summary>表示</summary>
		DISP,
		/// <summary>外部から機能を実行</summary>
		EXECUTE,	//[Arg1]:アクション名([Arg1]=確認後に実行,[Arg1]="")
		/// <summary>ウィンドウ表示</summary>
		SHOW,
		/// <summary>非表示前の処理</summary>
		HIDING,
		/// <summary>終了</summary>
		CLOSE,
		/// <summary>上書き保存確認</summary>
		SAVE,
		/// <summary>初期ではない値にして、再DISPを行う</summary>
		REDISPING,
		/// <summary>更新確認</summary>
		SAVE_CHECK,
		/// <summary>
		/// ID検索
		/// ●要求（.Arg1=No(Sgrノードと同じ)）(.Arg2=ID）
		/// </summary>
		SEARCH,
		/// <summary>ウィザードからプラグインを変更 [ARG1]:プラグイン名</summary>
		CHANGE_WIZARD_PLUGIN,
		/// <summary>通常のウィンドウからウィザードへ通知</summary>
		SYSTEMDATA_ACT_TO_WIZARD,
		/// <summary>移行元 PBX 接続要求</summary>
		CONNECT_PBX,
		/// <summary>移行元 PBX 切断要求</summary>
		DISCONNECT_PBX,
		/// <summary>移行元 PBX 接続完了通知</summary>
		CONNECTED_PBX,
		/// <summary>移行元 PBX 切断完了通知</summary>
		DISCONNECTED_PBX,
		// Names the callers use, by the part that uses them first; each equals the older name of
		// the same message where there is one.
		// 002
		/// <summary>LISTREQUEST の送信 In={PAMコード, 要求} (PBX部へ届く)</summary>
		FINDLEN = MAT.Events.PBX.INVOKE,
		/// <summary>プラグインを開く (Load の前): "CANCEL" を返すと開かない</summary>
		INIT_EV = CREATE,
		/// <summary>プラグインへのコマンド In={dll, "PROPERTIES", 号機+スロット}</summary>
		START_REQ_EV = EXECUTE,
		/// <summary>
		/// TOOLTIP_EV is DISP_TOOLTIP, 0x08000001.
		/// </summary>
		TOOLTIP_EV = DISP_TOOLTIP,
		/// <summary>
		/// Explicit offsets from 0x23 sit past DISCONNECTED_PBX (BASE + 0x12); TOOLTIP_UPDATE is
		/// 0x08000023.
		/// </summary>
		TOOLTIP_UPDATE = BASE + 0x23,
		// 003
		EXTERNAL_RECVMESSAGE = BASE + 0x24,
		// 004
		ipSetLisToIpc = MAT.Events.PBX.INVOKE,
		/// <summary>
		/// siDisplaySubWindow is 0x08000026. ipSetLisToIpc above, like FINDLEN, is PBX.INVOKE
		/// (0x01000005), so it carries the PBX bit, not the Plugin bit 0x08000000.
		/// </summary>
		siDisplaySubWindow = BASE + 0x26,
		// 006
		MATINTERNAL_ADD = SHOW,
		MATINTERNAL_EXE = EXECUTE,
		// 008
		PLUGIN_RECV_CMD = EXECUTE,
		PLUGIN_RELOAD_CODE = BASE + 0x27,
		// 010
		OpenInterScript = EXECUTE,
		/// <summary>
		/// Run is PLUGIN_RELOAD_CODE, 0x08000027.
		/// </summary>
		Run = PLUGIN_RELOAD_CODE,
		// 014
		CloseCheck = SAVE_CHECK,
		ConnectPBX = CONNECT_PBX,
		ConnectedPBX = CONNECTED_PBX,
		DisconnectPBX = DISCONNECT_PBX,
		DisconnectedPBX = DISCONNECTED_PBX,
		/// <summary>
		/// Load, Start and INIT_EV are all CREATE, 0x08000002.
		/// </summary>
		Load = CREATE,
		SetText = DISP_TOOLTIP,
		ShowDialog = SHOW,
		// 021
		Start = Load,
		// 022
		PLUGINPROTOCOL_CONNECTED_REMOTE = ConnectedPBX,
		PLUGINPROTOCOL_DISCONNECTED_REMOTE = DisconnectedPBX,
		// 024
		Active = BASE + 0x2C,
		ExeForConfirm = BASE + 0x2D,
		JmpActive = BASE + 0x2E,
		ShowToolTip = DISP_TOOLTIP,
		// 025
		PCPRO_REQUEST_SLV = BASE + 0x30,
		// 028
		/// <summary>ツールチップの表示切替 In={bool}</summary>
		MATEventManager_ProcessEnable = DISP_TOOLTIP,
		/// <summary>
		/// This is 0x08000032. MATEventManager_ProcessEnable above is the tooltip code.
		/// </summary>
		MATEventManager_ProcessKeying = BASE + 0x32,
		// 031
		PINVISIBLE = HIDING,
		POPFRONT = DISP_TOOLTIP,
		PVISIBLE = DISP,
		// 032
		FINDID = SEARCH,
		TOOLTIPCTL = DISP_TOOLTIP,
		WIZARDMODE = EXECUTE,
		// 034
		TOOL_TIP_FLAG = DISP_TOOLTIP,
		// 036
		/// <summary>ナビのウィザードツリーの移動 In={"matsubmenu.dll", "1"|"-1"} (ナビへ届く)</summary>
		Submenu = MAT.Events.Navi.MSG_PC_SYSDAT_SELECTED,
		/// <summary>
		/// Submenu above is Navi.MSG_PC_SYSDAT_SELECTED, 0x1000000D, so it carries the Navi bit.
		/// TimerRun is the tooltip code, 0x08000001.
		/// </summary>
		TimerRun = DISP_TOOLTIP,
		Wizard = EXECUTE,
		WizardAct = SYSTEMDATA_ACT_TO_WIZARD,
		// 037
		SET_TRK = EXECUTE,
	}

	/// <summary>メイン画面へのプラグイン起動のメッセージ (002): In={dll, true}</summary>
	public enum Framework
	{
		/// <summary>開いているプラグインの強制再起動 (メイン画面は受けて何もしない)</summary>
		RESTART_FORCIBLY = Base.CLOSE_PLUGIN,
		/// <summary>
		/// POPUP_START is DISP_PLUGIN, 0x40000006; RESTART_FORCIBLY is CLOSE_PLUGIN, 0x4000000D.
		/// </summary>
		POPUP_START = Base.LoadChildForm,
	}

	/// <summary>メッセージの受け手を選ぶビット</summary>
	public enum BitsMessage
	{
		/// <summary>
		/// Each base is one distinct bit, so message &amp; bit tests the group: Menu.CREATE is
		/// 0x20000003, and 0x20000003 &amp; 0x20000000 is nonzero. Offsets must stay below the
		/// lowest base bit, User.BASE (0x00010000), or they set another group's bit.
		/// </summary>
		Base = MAT.Events.Base.BASE,
		/// <summary>予約 (受け手なし)</summary>
		System = 0x00400000,
		Menu = MAT.Events.Menu.BASE,
		Navi = MAT.Events.Navi.BASE,
		Status = MAT.Events.Status.BASE,
		Plugin = MAT.Events.Plugin.BASE,
		ToolBar = MAT.Events.ToolBar.BASE,
		PBX = MAT.Events.PBX.BASE,
	}

	/// <summary>接続部からメイン画面への通知</summary>
	public enum PARENT
	{
		/// <summary>
		/// SET_TITLE is 0x4000000B.
		/// </summary>
		SET_TITLE = Base.SetTitle,
	}

	/// <summary>接続部からの接続・切断の通知</summary>
	public enum Melody
	{
		/// <summary>
		/// These are 0x4000000E and 0x4000000F, the Base connect and disconnect requests.
		/// </summary>
		CONNECT_CHAT = Base.ConnectPBX,
		DISCONNECT_CHAT = Base.DisconnectPBX,
	}

	/// <summary>接続部からメイン画面への接続通知</summary>
	public enum PCPro
	{
		ConnectPBX = Base.ConnectPBX,
	}

	/// <summary>ユーザーに関するメッセージ定義</summary>
	public enum User
	{
		/// <summary>
		/// 0x00010000 is a bit BitsMessage has no member for.
		/// </summary>
		BASE = 0x00010000,
	}
}
namespace MAT.Interface
{
	/// <summary>Marker of every module the host loads; the host calls InitializeMATPlugin by reflection.</summary>
	public interface IMATPluginBase
	{
	}
	/// <summary>
	/// Receives the Plugin-group messages. args is passed by ref, so a handler can hand back
	/// results in it.
	/// </summary>
	public interface IPlugin : IMATPluginBase
	{
		void ProcMessage(MAT.Events.Plugin message, ref MAT.Interface.CArgs args);
	}
	/// <summary>
	/// Called with the reply args of a posted message.
	/// </summary>
	public delegate void CallBack(MAT.Interface.CArgs args);
	public interface INavi : IMATPluginBase
	{
		void ProcMessage(Events.Navi message, ref CArgs args);
	}
	public interface IMenu : IMATPluginBase
	{
		void ProcMessage(Events.Menu message, ref CArgs args);
	}
	public interface IToolBar : IMATPluginBase
	{
		void ProcMessage(Events.ToolBar message, ref CArgs args);
	}
	public interface IStatus : IMATPluginBase
	{
		void ProcMessage(Events.Status message, ref CArgs args);
	}
	public interface IPBX : IMATPluginBase
	{
		void ProcMessage(Events.PBX message, ref CArgs args);
	}
	public interface IDB : IMATPluginBase
	{
		void ProcMessage(Events.DB message, ref CArgs args);
	}
	/// <summary>
	/// Matches IMATBase.PostMessage, so that method can be passed as this delegate.
	/// </summary>
	public delegate void PostMessageDelegate(int message, CArgs args, CallBack callBack);
	public interface IMATBase : IMATPluginBase
	{
		/// <summary>
		/// SendMessage returns its result through the ref args. PostMessage has no ref args, so its
		/// result can only come back through callBack.
		/// </summary>
		void SendMessage(int message, ref CArgs args);
		void PostMessage(int message, CArgs args, CallBack callBack);
		void CallBackMessage(CArgs args);
	}
}

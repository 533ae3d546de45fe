using MAT.Cygnus;

namespace MAT.Application
{
	/// <summary>
	/// SpeedDialPlugin が切り替えて表示する子画面
	/// </summary>
	public interface IFormDisplay
	{
		/// <summary>画面を表示する (args は画面ごとの引数、null 可)</summary>
		void DisplayForm(object[] args);

		/// <summary>画面を離れてよいか (未反映の変更があれば確認する)</summary>
		bool IsPageChange();
	}

	/// <summary>短縮ダイヤルの種類 (中ブロックのサービス種別 0/1)</summary>
	public enum SpeedDialKind
	{
		/// <summary>局短縮 (最大10ブロック)</summary>
		SPEEDDIAL_STATION = 0,
		/// <summary>ワンタッチ (最大4ブロック)</summary>
		ONETOUCH = 1,
		SpeedDial = SPEEDDIAL_STATION,
		SPEEDDIAL = SPEEDDIAL_STATION,
		Shunting = SPEEDDIAL_STATION,
	}

	/// <summary>大ブロックの種別 (BigblockKind00..02)</summary>
	public enum BigBlockKind
	{
		SPEEDDIAL_STATION = 0,
		SPEEDDIAL_SYSTEM = 1,
		TROUBLELIST = 2,
	}

	/// <summary>メモリエリア画面の中ブロックのメニュー</summary>
	public enum MemoryAreaMenuType
	{
		/// <summary>未構成</summary>
		BLANK,
		/// <summary>局短縮の先頭ブロック</summary>
		SPEEDDIAL_STATION,
		/// <summary>ワンタッチの先頭ブロック</summary>
		ONETOUCH,
		/// <summary>他のブロックの後ろ</summary>
		INVALID,
		/// <summary>移動モードで移動先にできる</summary>
		MOVE,
		/// <summary>移動モードで移動先にできない</summary>
		NOMOVE,
	}

	/// <summary>要求全体の結果 (IReqIdenti.ErrCode)、および行のユーザーキャンセル</summary>
	public static class PCProConst
	{
		public static class RetCode
		{
			public const int OK = (int)ErrCD.pmOK;
			/// <summary>キャンセルされた</summary>
			public const int NG = (int)ErrCD.pmUSERCANCEL;
			public const int BUSY = (int)ErrCD.pmBUSY;
			public const int TIMEOUT = (int)ErrCD.pmTIMEOUT;
			/// <summary>回線が使えない、または通信エラー (PIM の 0x1039)</summary>
			public const int COMERR = (int)ErrCD.pmNG;
		}
	}

	/// <summary>読み出し行の結果 (LISTREQUEST.MSGCode)</summary>
	public static class MsgCode
	{
		/// <summary>データあり</summary>
		public const int NORMAL = -1;
		/// <summary>データなし (NONE)</summary>
		public const int SYS_NOT_TRUNK = (int)ErrCD.pbxNONE;
		/// <summary>データ異常 (DATA ERROR)</summary>
		public const int SETTING_FAIL = (int)ErrCD.pbxDATA_ERROR;
	}

	/// <summary>書込み行の結果 (LISTREQUEST.MSGCode)</summary>
	public enum MSGCode
	{
		/// <summary>ユーザーキャンセル</summary>
		NAK = ErrCD.pmUSERCANCEL,
	}

	/// <summary>LISTREQUEST.AddtoList のモード</summary>
	public enum Request
	{
		/// <summary>局番だけ: その局のエリアを消す</summary>
		WRITE = Cygnusdm.dmDEL,
		/// <summary>局番とエリア (SD) を書く</summary>
		WRITESPECIAL = Cygnusdm.dmWRITE,
	}

	/// <summary>大ブロックの書込みモード</summary>
	public static class PrmSwTblKind
	{
		public enum BigBlockWritingMode
		{
			/// <summary>局ごとにエリアを割り当てる大ブロック</summary>
			WORDOVERWRITE = BigBlockKind.SPEEDDIAL_STATION,
		}
	}

	/// <summary>本体 (MATBase) へのメッセージと PBX 部への要求コード</summary>
	public static class BASE
	{
		public static class REQMSG
		{
			/// <summary>PBX 部への要求 In={BASE.PAM.*, 要求}</summary>
			public const int CLIENT = (int)MAT.Events.PBX.INVOKE;
			/// <summary>PBX 切断の通知</summary>
			public const int EVENT_DISCONNECTED_PBX = (int)MAT.Events.Plugin.DisconnectedPBX;
		}

		public static class PAM
		{
			/// <summary>LISTREQUEST / SLVREQUEST の送信</summary>
			public const int REQ_COMMUNICATION = (int)MAT.Cygnus.PAM.CONNECT;
			/// <summary>PIMREQUEST (プラグイン名の登録解除)</summary>
			public const int SET_PLUGIN_NAME = (int)MAT.Cygnus.PAM.OPERATION;
		}
	}
}

using System;
using System.Windows.Forms;
using MAT.CustomControl;
using MAT.Cygnus;
using MAT.Interface;
using MAT.Application.Properties;
using MAT.Application.StationCopy;


namespace MAT.Application
{
	public partial class StationCopyPlugin : MATPluginForm, IPlugin
	{
		/// <summary>
		/// Top-level operation chosen from the menu; MENU is the initial state before any of COPY,
		/// MOVE or SWAP is picked.
		/// </summary>
		public enum Action
		{
			/// <summary>
			/// メニュー（初期遷移ページ）
			/// </summary>
			MENU,
			/// <summary>
			/// 単純複写
			/// </summary>
			COPY,
			/// <summary>
			/// 移動
			/// </summary>
			MOVE,
			/// <summary>
			/// 入替え
			/// </summary>
			SWAP
		}
		/// <summary>
		/// Outcome of validating the entered port and extension numbers; every value other than OK
		/// names one reason the input is rejected.
		/// </summary>
		enum ChkValidateStationPortResult
		{
			/// <summary>
			/// ｵｰｹｰ
			/// </summary>
			OK,
			/// <summary>
			/// 装置番号が未入力
			/// </summary>
			PortNumEmpty,
			/// <summary>
			/// 装置番号が全角
			/// </summary>
			AllPortNumEmpty,
			/// <summary>
			/// 複数装置番号が入力
			/// </summary>
			MultiPortNum,
			/// <summary>
			/// 複数基準装置番号が指定
			/// </summary>
			SameBasisPort,
			/// <summary>
			/// 位置パラメータ範囲ブレーク
			/// </summary>
			OutOfRange,
			/// <summary>
			/// 内線番号が未入力
			/// </summary>
			StnNumEmpty,
			/// <summary>
			/// 内線番号が未入力
			/// </summary>
			StnNumEmpty2,
			/// <summary>
			/// 内線番号が全角
			/// </summary>
			AllStnNumEmpty,
			/// <summary>
			/// 複数内線番号が入力
			/// </summary>
			MultiStnNum,
			/// <summary>
			/// 複数基準内線番号指定
			/// </summary>
			SameBasisStn,
			/// <summary>
			/// 必須入力がされていない
			/// </summary>
			LackInput,
			/// <summary>
			/// 移動元と移動先が同じ
			/// </summary>
			SameStn,
			/// <summary>
			/// 装置番号、内線番号とも空
			/// </summary>
			AllEmpty
		}
		/// <summary>
		/// Execution mode of a run; None is the value when no mode applies, and the explicit int
		/// base keeps the members usable as integers.
		/// </summary>
		enum ExeMode : int
		{
			/// <summary>
			/// Default value of the enum, so an unset field reads as None.
			/// </summary>
			None,
			/// <summary>
			/// 単純複写
			/// </summary>
			KeyCopy,
			/// <summary>
			/// 移動／複写
			/// </summary>
			StationCopy,
			/// <summary>
			/// 移動
			/// </summary>
			Move,
			/// <summary>
			/// 入れ替え
			///  </summary>
			Swap

		}
		/// <summary>
		/// Screen pages; NONE is -1 so that TOP is 0 and the later pages count up from it.
		/// </summary>
		public enum Page
		{
			/// <summary>
			/// 未定義
			/// </summary>
			NONE = -1,
			/// <summary>
			/// メニューページ
			/// </summary>
			TOP = 0,
			/// <summary>
			/// 単純複写位置ページ
			/// </summary>
			COPY_SELECT,
			/// <summary>
			/// 単純複写情報変更ページ
			/// </summary>
			COPY_EDIT,
			/// <summary>
			/// 単純複写実行ページ
			/// </summary>
			COPY_EXE,
			/// <summary>
			/// 移動実行ページ
			/// </summary>
			MOVE_EXE,
			/// <summary>
			/// 位置入替え実行ページ
			/// </summary>
			SWAP_EXE
		}
		/// <summary>
		/// 端末種別
		/// </summary>
		public enum TermKind
		{
			/// <summary>
			/// 不明
			/// </summary>
			UNKNOWN,
			/// <summary>
			/// シングル内線
			/// </summary>
			SINGLE_LINE,
			/// <summary>
			/// ﾃﾞｼﾞﾀﾙ多機能
			/// </summary>
			DIGITAL_MULTI,
			/// <summary>
			/// 仮想内線
			/// </summary>
			VIRTUAL,
			/// <summary>
			/// IP電話(wVP)
			/// </summary>
			IP,
			/// <summary>
			/// SIP PS/WLAN標準端末
			/// </summary>
			PS_WLAN_STD_SIP,
			/// <summary>
			/// モデム
			/// </summary>
			MODEM,
			/// <summary>
			/// 加入者
			/// </summary>
			ISDN
		}

		/// <summary>
		/// receive delegate
		/// </summary>
		private delegate void ReqestCallback(LISTREQUEST req);
	}
}

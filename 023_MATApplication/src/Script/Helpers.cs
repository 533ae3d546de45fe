using System;
using System.Windows.Forms;

namespace MAT.Application.Script {
	/// <summary>
	/// 3.0追加VTRリスト理想画面
	/// スクリプトの履歴イベント引数
	/// </summary>
	public class HistryEventArgs : EventArgs {
		/// <summary>
		/// The fields are public and unchecked. sIndex and eIndex are passed along as given, with
		/// no range test.
		/// </summary>
		public HistryEventMode state;
		public Object msg;
		public int sIndex;
		public int eIndex;
	}
	/// <summary>
	/// 3.0追加VTRリスト理想画面
	/// スクリプトの履歴イベント
	/// </summary>
	public class HistryEvents {
		/// <summary>
		/// スクリプトの履歴イベントデリゲート
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public delegate void HistryEventHandler(object sender, HistryEventArgs e);
	}
}

/*
 * Shows a modal message box owned by a form, titled with the NAME resource and styled through
 * BoxStye, and returns the user's choice.
 */
using System;
using System.Windows.Forms;
using MAT.Application.Properties;

namespace MAT.Application.StationCopy
{
	/// <summary>
	/// メッセージ表示
	/// </summary>
	public static class MsgBox
	{
		/// <summary>
		/// 表示内容等を編集してメッセージ表示
		/// </summary>
		/// <param name="owner">オーナー</param>
		/// <param name="text">メッセージ</param>
		/// <param name="style">ボタン等の種類</param>
		public static DialogResult Disp(IWin32Window owner, string text, int style)
		{
			//BoxStyeクラスを介してメッセージボックスを表示するようにしました(Sprint18 CI-CHG-216)
			if (((Control)owner).IsHandleCreated == false) {
				// When the form's window handle does not exist, no box is shown and the caller
				// receives None.
				return DialogResult.None;	//フォームが閉じられているのでメッセージは出さない
			}

			if (((Control)owner).InvokeRequired) {
				DialogResult dres = DialogResult.OK;
				// From another thread the call is re-run synchronously on the owner's UI thread
				// through Invoke, where InvokeRequired is false, and the captured result is
				// returned.
				Action func = () => {dres = Disp(owner, text, style);};

				((Control)owner).Invoke(func);
				return dres;
			}
			BoxStye bleanup = new BoxStye(style);
			string strName;
			try {
				strName = Lng.GetResxString("NAME");
			} catch {
				strName = string.Empty;
			}
			return MessageBox.Show(owner, text, strName, bleanup.Btn, bleanup.Icon, bleanup.DefBtn);
		}

		/// <summary>
		/// ボタンの種類でメッセージ表示 (YesNo は「はい」デフォルト、他は「ＯＫ」)
		/// </summary>
		public static DialogResult Disp(IWin32Window owner, string text, MessageBoxButtons buttons)
		{
			// Only YesNo gets a two-button box; any other button set, such as OKCancel, is shown
			// as a single OK box.
			return Disp(owner, text, buttons == MessageBoxButtons.YesNo ? 2 : 1);
		}
	}

	/// <summary>
	/// MsgBox.Disp のスタイル番号
	/// </summary>
	public static class MsgBoxIcon
	{
		/// <summary>「ＯＫ」の警告</summary>
		public const int Warning = 1;
		/// <summary>「ＯＫ」のエラー</summary>
		public const int Error = 5;
	}
}

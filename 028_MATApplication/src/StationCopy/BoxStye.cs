/*
 * Translates a screen-specific style number into the button set, icon and default button that
 * MsgBox.Disp passes to MessageBox.Show; the three values are fixed in the constructor and are
 * only readable afterwards.
 */
using System.Windows.Forms;
using MAT.Application.Properties;

namespace MAT.Application.StationCopy
{
	/// <summary>
	/// メッセージボックスのスタイルを指定するクラス
	/// </summary>
	public class BoxStye
	{
		/// <summary>
		/// ボタンの種類
		/// </summary>
		public MessageBoxButtons Btn {
			get { return _btn; }
		}
		/// <summary>
		/// アイコンの種類
		/// </summary>
		public MessageBoxIcon Icon {
			get { return _icon; }
		}
		/// <summary>
		/// デフォルトボタン
		/// </summary>
		public MessageBoxDefaultButton DefBtn {
			get { return _defBtn; }
		}
		/// <summary>
		/// プロパティ用メンバ変数群
		/// </summary>
		MessageBoxButtons _btn;
		MessageBoxIcon _icon;
		MessageBoxDefaultButton _defBtn;
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="style">メッセージボックスのスタイルを決める画面独自の定数</param>
		public BoxStye(int style)
		{
			// Styles 1 and 5 both show a single OK button with the first button focused and differ
			// only in icon; styles 2 and 3 are both Yes/No and differ only in the default, so
			// Enter answers Yes for 2 and No for 3.
			switch (style) {
			case 1: {//「ＯＫ」の介助
					_btn = MessageBoxButtons.OK;
					_icon = MessageBoxIcon.Exclamation;
					_defBtn = MessageBoxDefaultButton.Button1;
					break;
				}
			case 2: {//「はい、いいえ」のみで誰何「はい」デフォ
					_btn = MessageBoxButtons.YesNo;
					_icon = MessageBoxIcon.Asterisk;
					_defBtn = MessageBoxDefaultButton.Button1;
					break;
				}
			case 3: {  //「はい、いいえ」のみで設定「いいえ」デフォ
					_btn = MessageBoxButtons.YesNo;
					_icon = MessageBoxIcon.Asterisk;
					_defBtn = MessageBoxDefaultButton.Button2;
					break;
				}
			case 4: {//「ＯＫ」のｲﾝﾌｫﾒｰｼｮﾝ介助
					_btn = MessageBoxButtons.OK;
					_icon = MessageBoxIcon.Asterisk;
					_defBtn = MessageBoxDefaultButton.Button1;
					break;
				}
			case 5: {//「ＯＫ」のクリティカル介助
					_btn = MessageBoxButtons.OK;
					_icon = MessageBoxIcon.Hand;
					_defBtn = MessageBoxDefaultButton.Button1;
					break;
				}
			// Any unlisted number, including 0 or a negative value, gets the same result as style
			// 1.
			default: {
					_btn = MessageBoxButtons.OK;
					_icon = MessageBoxIcon.Exclamation;
					_defBtn = MessageBoxDefaultButton.Button1;
					break;
				}
			}
		}
	}
}

/*
 * A bordered panel that pairs a 15x15 picture box, used as a check mark, with a borderless text
 * box placed to its right. Its properties pass text, read-only state, colour and visibility
 * through to the two child controls. Checked keeps its own flag and swaps the picture between two
 * image resources whenever it is set.
 */
using System.Windows.Forms;
using System.Drawing;

namespace MAT.Application
{
	/// <summary>
	/// チェックタイプ
	/// </summary>
	public class ChkText : System.Windows.Forms.Panel
	{
		#region メンバ変数
		/// <summary>
		/// チェック状態
		/// </summary>
		private bool CheckFlag = false;
		/// <summary>
		/// 画面上の文字部分
		/// </summary>
		private TextBox txtNew = new TextBox();
		/// <summary>
		/// PictureBox
		/// </summary>
		private PictureBox picNew = new PictureBox();
		#endregion

		#region コンストラクタ
		/// <summary>
		/// コンストラクタ処理
		/// </summary>
		public ChkText()
		{
			//チェックマーク用
			picNew.Size = new Size( 15, 15 );
			// Starts with the unchecked image so the picture matches CheckFlag's initial false.
			picNew.Image = Properties.Resources.None;
			picNew.Location = new Point( 3, 3 );
			//文字列表示部分
			txtNew.Location = new Point( 20, 0 );
			txtNew.BorderStyle = BorderStyle.None;
			//レイアウト
			this.BorderStyle = BorderStyle.FixedSingle;
			this.Controls.Add( txtNew );
			this.Controls.Add( picNew );
		}
		#endregion

		#region プロパティ
		/// <summary>
		/// 背景色の取得セット
		/// </summary>
		public override Color BackColor
		{
			get
			{
				return base.BackColor;
			}
			set
			{
				base.BackColor = value;
				// Both children are recoloured with the panel, so the control reads as one
				// surface.
				txtNew.BackColor = value;
				picNew.BackColor = value;
			}
		}

		/// <summary>
		/// 文字列の取得セット
		/// </summary>
		public override string Text
		{
			get { return txtNew.Text; }
			set { txtNew.Text = value; }
		}

		/// <summary>
		/// 読み取り専用かどうか
		/// </summary>
		public bool ReadOnly
		{
			get { return txtNew.ReadOnly; }
			set { txtNew.ReadOnly = value;}
		}

		/// <summary>
		/// チェック状態
		/// </summary>
		public bool Checked
		{
			get { return CheckFlag; }
			set
			{
				// The image is reassigned on every set, even when the value has not changed.
				CheckFlag = value;
				//画像ファイル更新
				if( CheckFlag == true )
				{
					picNew.Image = Properties.Resources.check;
				}
				else
				{
					picNew.Image = Properties.Resources.None;
				}
			}
		}

		/// <summary>
		/// チェックが見えるか
		/// </summary>
		public bool CheckVisible
		{
			get { return picNew.Visible; }
			// Hiding the picture only hides the mark; Checked still stores and returns the flag.
			set { picNew.Visible = value; }
		}
		#endregion
	}
}

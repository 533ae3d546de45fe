/*
 * A grid column whose cells are TextBoxCellEx, holding the input rules that its cells and editing
 * control read. RestrictionPattern, -1 by default, chooses conversion and key filtering. Length
 * becomes the editing control's MaxLength when that control gets focus. TabStop is stored on the
 * cell template rather than on the column, and UpdateWidth sizes the column from Length.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MAT.Application
{
    /// <summary>
    /// TextBoxColumn拡張クラス
    /// </summary>
    public class TextBoxColumnEx : DataGridViewColumn, ISupportTabStop
    {
        #region フィールド
        /// <summary>
        /// -1 means no pattern: the editing control filters keys only when this value differs from
        /// -1.
        /// </summary>
        private int RCPtn = -1;
        /// <summary>
        /// Starts at 0; UpdateWidth clamps it to the range 5 to 64 when sizing.
        /// </summary>
        private int MaxLen ;
        #endregion

        #region 公開プロパティ
        /// <summary>
        /// 設定値プロパティ
        /// </summary>
        public int RestrictionPattern
        {
            get { return RCPtn; }
            set { RCPtn = value; }

        }
        /// <summary>
        /// 値
        /// </summary>
        public int Length
        {
            get { return MaxLen; }
            set { MaxLen = value; }

        }
        #endregion


        /// <summary>
        /// TextBoxColumnExクラスのインスタンスを初期化します。
        /// </summary>
        /// <remarks>TextBoxColumnExクラスのデフォルトコンストラクタです。</remarks>
        public TextBoxColumnEx()
            : base(new TextBoxCellEx())
        {
        }



        /// <summary>
        /// セルテンプレートを取得・設定します。
        /// </summary>
        /// <returns>列のセルを表すセルテンプレート。</returns>
        public override DataGridViewCell CellTemplate
        {
            get { return base.CellTemplate; }
            set
            {
                // A non-null template whose type fails the IsAssignableFrom test is refused with
                // InvalidCastException.
                if (value != null && !value.GetType().IsAssignableFrom(typeof(TextBoxCellEx)))
                {
                    throw new System.InvalidCastException("ERR");
                }
                base.CellTemplate = value;
            }
        }


        private TextBoxCellEx ValidationTextBoxCellTemplate
        {
            get
            {
                // The cast throws InvalidCastException if the template is some other cell type. A
                // null template returns null, which TabStop turns into InvalidOperationException.
                return (TextBoxCellEx)CellTemplate;
            }

        }

        private void InitializeComponent()
        {

        }

        /// <summary>
        /// Tabキーでフォーカス移動するかどうかを取得・設定します。
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        public bool TabStop
        {
            get
            {
                if (ValidationTextBoxCellTemplate == null)
                {
                    throw new System.InvalidOperationException("ERR");
                }
                return ValidationTextBoxCellTemplate.TabStop;
            }
            set
            {
                if (ValidationTextBoxCellTemplate == null)
                {
                    throw new System.InvalidOperationException("ERR");
                }
                // Writes to the template only; existing cells pick the value up when editing
                // copies it into them.
                ValidationTextBoxCellTemplate.TabStop = value;
            }
        }


        /// <summary>
        /// 列幅設定
        /// </summary>
        public void UpdateWidth()
        {
            Graphics g = this.DataGridView.CreateGraphics();
            try
            {
                float maxWidth = 0;

                //最大文字数から文字列の描画幅を計算
                string s = "";
                int iMaxLength = this.MaxLen;
                if (iMaxLength < 5) { iMaxLength = 5; } //最小5に制限
                // Example: a Length of 3 measures "WWWWW", and a Length of 100 measures a string
                // of 64 W characters.
                if (iMaxLength > 64) { iMaxLength = 64; } //最大64に制限
                for (int i = 0; i < iMaxLength; i++)
                {
                    s = s + "W";
                }

                // 内容に応じて最小幅を設定するようにしたので .
                // これが原因となり, 最大文字数表示で列幅が切れる状態となっている.
                int orgWidth = this.GetPreferredWidth(System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells, true);

                maxWidth = Math.Max(maxWidth, g.MeasureString(s, this.DataGridView.Font).Width);

                // decimal.Round rounds half to even, so 87.5 becomes 88 and 86.5 becomes 86.
                int iWidth = (int)decimal.Round((decimal)maxWidth, 0);
                //作業領域の幅を超えた時は作業領域の幅に制限し,幅に変な値が
                //入るとエラーになるため).
                if (iWidth > Screen.GetWorkingArea(this.DataGridView).Width)
                {
                    iWidth = Screen.GetWorkingArea(this.DataGridView).Width;
                }
                // 現状幅が現状の最小幅以下になる場合は, 現状の最小幅に設定する.
                if (orgWidth > iWidth)
                {
                    // Example: a measured 88 pixels against a preferred width of 120 gives 120
                    // here, and a final width of 170.
                    iWidth = orgWidth;
                }

                // 列の最小決定処理の関係上, デフォルト表示幅の50を余計に加味しておくこと.
                this.Width = iWidth + 50;
            }
            catch
            {
            }
            finally
            {
                // Disposed in finally; errors during sizing are swallowed and the width is left
                // unchanged.
                g.Dispose();
            }
        }
    }
}

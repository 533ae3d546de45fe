/*
 * Widens a DataGridView combo box column so its longest item text fits. UpdateDropDownWidth
 * measures every item with the grid's font, adds a margin and caps the result at the screen
 * working area. It never sets a width below the column's preferred width. SystemDataReadOnly is
 * only stored here and not read by this class.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
namespace MAT.Application
{
    /// <summary>
    /// ComboBoxColumnEX
    /// </summary>
    public class ComboBoxColumnEx : DataGridViewComboBoxColumn
    {

        #region プロパティ
        public bool SystemDataReadOnly
        {
            get { return systemDataReadOnly; }
            set { systemDataReadOnly = value; }
        }
        #endregion

        #region フィールド
        private bool systemDataReadOnly;
        #endregion

        #region メソッド
        /// <summary>コンボボックスのドロップダウンリスト幅を自動的に調整します。</summary>
        public void UpdateDropDownWidth()
        {
            Graphics g = this.DataGridView.CreateGraphics();
            float maxWidth = 0;
            try
            {
                //アイテムの最大描画幅を取得
                foreach (var item in this.Items)
                {
                    // Items are measured through ToString with the grid font; with no items
                    // maxWidth stays 0, becomes 8 after the margin and is then raised to the
                    // preferred width.
                    maxWidth = Math.Max(maxWidth, g.MeasureString(item.ToString(),
                                 this.DataGridView.Font).Width);
                }

                int iOriginal = this.GetPreferredWidth(System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells, true);

                //カーソルキーのみで高速入力した時に途中の項目の幅分も確保するため,
                //最大描画幅にマージン(8pixel)を追加
                maxWidth += 8;

                int iWidth = (int)decimal.Round((decimal)maxWidth, 0);
                //作業領域の幅を超えた時は作業領域の幅に制限し,幅に変な値が
                //入るとエラーになるため).
                if (iWidth > Screen.GetWorkingArea(this.DataGridView).Width)
                {
                    iWidth = Screen.GetWorkingArea(this.DataGridView).Width;
                }
                // 内容表示サイズよりも小さい場合は, 内容表示サイズに変更する.
                if (iOriginal > iWidth)
                {
                    // Example: a longest item of 91.3 pixels becomes 99.3 with the margin and
                    // rounds to 99; with a preferred width of 120 the column is set to 120.
                    iWidth = iOriginal;
                }
                this.Width = iWidth;
            }
            catch
            {
            }
            finally
            {
                // Disposed in finally; any failure while measuring is swallowed and Width keeps
                // its old value.
                g.Dispose();
            }
        }
        #endregion


        #region コンストラクタ
        /// <summary>ComboBoxColumnExクラスのインスタンスを初期化します。</summary>
        public ComboBoxColumnEx()
            : base()
        {

        }
        #endregion
    }

}

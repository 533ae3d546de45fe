/*
 * A ComboBox whose items are MyStruct values; it selects by the Data string and widens its
 * drop-down list to fit the item text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MAT.Application
{
    /// <summary>
    /// ComboBox拡張クラス (項目は MyStruct: Title を表示し Data を送る)
    /// </summary>
    public class ComboBoxEX : ComboBox
    {
        /// <summary>選択項目の画像を表示する PictureBox の番号 (-1 はなし)</summary>
        public int Picture { get; set; } = -1;

        /// <summary>Data が Value の項目を選ぶ。見つからなければ選択なし。</summary>
        public void SetFindTag(string Value)
        {
            // Items that are not MyStruct are skipped and the first match wins. With no match,
            // SelectedIndex becomes -1 and the selection is cleared.
            int iNo = -1;
            for (int i = 0; i < Items.Count; i++)
            {
                if (Items[i] is MyStruct && ((MyStruct)Items[i]).Data == Value)
                {
                    iNo = i;
                    break;
                }
            }
            SelectedIndex = iNo;
        }

        /// <summary>ドロップダウンリストの幅を一番長い項目に合わせる</summary>
        public void UpdateDropDownWidth()
        {
            using (Graphics g = CreateGraphics())
            {
                // Starting from Width means the list is never narrower than the box. Each item is
                // measured as Convert.ToString text plus a scrollbar width, and the result is
                // capped at the screen's working-area width.
                float maxWidth = Width;
                foreach (object item in Items)
                {
                    maxWidth = Math.Max(maxWidth, g.MeasureString(Convert.ToString(item), Font).Width + SystemInformation.VerticalScrollBarWidth);
                }
                DropDownWidth = (int)Math.Min(maxWidth, Screen.GetWorkingArea(this).Width);
            }
        }
    }
}

/*
 * A Windows Forms button that has no border while idle and shows a raised popup border while the
 * pointer is over it. The constructor sets the flat style with zero border size. The mouse move
 * and hover overrides switch to the popup style, and leaving switches back to flat, so the border
 * follows the pointer. Click and paint only pass through to the base button.
 */
using System;
using System.Windows.Forms;

namespace NORREVO.Common.Controls
{
    /// <summary>
    /// ボタンのコントロールです。
    /// </summary>
    public class ButtonEx : System.Windows.Forms.Button
    {
        #region コンストラクタ
        /// <summary>
        /// ButtonEX とは
        /// </summary>
        public ButtonEx()
        {
            //ボタンの線を消す
            this.FlatAppearance.BorderSize = 0;
            // Zero border size together with the flat style removes the outline until the pointer
            // arrives.
            this.FlatStyle = FlatStyle.Flat;
        }
        #endregion

        #region OnClickメソッド
        /// <summary>
        /// OnClick
        /// </summary>
        /// <param name="e">e</param>
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);

        }
        #endregion

        #region OnMouseMove メソッド
        /// <summary>
        /// OnMouseMove
        /// </summary>
        /// <param name="mevent">mevent</param>
        protected override void OnMouseMove(MouseEventArgs mevent)
        {
            // The base handler runs first, so MouseMove subscribers see the event before the style
            // changes. Setting Popup on every move shows the border at once, before the delayed
            // hover event fires.
            base.OnMouseMove(mevent);

            //マウスが移動したら、ボタンの線が出るようにする
            this.FlatStyle = FlatStyle.Popup;
        }
        #endregion

        #region OnMouseHover メソッド
        /// <summary>
        /// OnMouseHover
        /// </summary>
        /// <param name="e">e</param>
        protected override void OnMouseHover(EventArgs e)
        {
            // Hover also switches the cursor to a hand. Leave does not reset it, which only
            // matters while the pointer is over this control.
            base.OnMouseHover(e);

            //ボタンの線が出るようにする
            this.FlatStyle = FlatStyle.Popup;

            //マウスカーソル変更をする
            this.Cursor = Cursors.Hand;
        }
        #endregion

        #region OnMouseLeave メソッド
        /// <summary>
        /// OnMouseLeave
        /// </summary>
        /// <param name="e">e</param>
        protected override void OnMouseLeave(EventArgs e)
        {
            // This restores the borderless flat look set in the constructor, undoing the popup
            // style applied on move or hover.
            base.OnMouseLeave(e);

            //ボタンの線をなくす
            this.FlatStyle = FlatStyle.Flat;
        }
        #endregion

        #region OnPaint メソッド
        
        /// <summary>
        /// OnPaint
        /// </summary>
        /// <param name="pevent">pevent</param>
        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
        }
        #endregion
    }
}

/*
 * A button with no visible border that switches to the raised Popup style while the mouse is over
 * it and goes back to Flat when the mouse leaves.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Text;

namespace MAT.CustomControl
{
    public class ButtonEx : Button
    {
        public ButtonEx()
        {
            // Setting the border colour to the background colour with zero width hides the border
            // in the Flat style.
            FlatAppearance.BorderColor = BackColor;
            FlatAppearance.BorderSize = 0;
            FlatStyle = FlatStyle.Flat;
        }

        protected override void OnMouseMove(MouseEventArgs mevent)
        {
            base.OnMouseMove(mevent);
            FlatStyle = System.Windows.Forms.FlatStyle.Popup;
        }

        protected override void OnMouseHover(EventArgs e)
        {
            base.OnMouseHover(e);
            FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            Cursor = System.Windows.Forms.Cursors.Hand;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        }
    }


}

/*
 * A table layout panel that keeps its scroll position when a child control gets focus, and scrolls
 * only when ScrollControlIntoView is called. It also draws a cyan frame around the control last
 * passed to Search, repainting whenever that control changes.
 */
using System.Windows.Forms;
using System.Drawing;

namespace MAT.CustomControl
{
    public class TableLayoutPanelEx : TableLayoutPanel
    {
        private bool _AutoScrollControlIntoView = false;
        public bool AutoScrollControlIntoView
        {
            get { return _AutoScrollControlIntoView; }
            set { _AutoScrollControlIntoView = value; }
        }
        protected override Point ScrollToControl(Control activeControl)
        {
            // Returning the negated current scroll values keeps the position unchanged. For
            // example, VerticalScroll.Value 120 gives (0, -120).
            return _AutoScrollControlIntoView ? base.ScrollToControl(activeControl) :
            new Point(-HorizontalScroll.Value, -VerticalScroll.Value);
        }
        public void ScrollControlIntoView(Control activeControl)
        {
            // The flag is switched on only for the base call, so that call scrolls. The previous
            // setting is then restored.
            bool backup = AutoScrollControlIntoView;
            AutoScrollControlIntoView = true;
            base.ScrollControlIntoView(activeControl);
            AutoScrollControlIntoView = backup;
        }

        Control _ctrl = null;
        public void Search(Control c)
        {
            _ctrl = c;
            // Invalidate triggers OnPaint, which draws the frame; passing null removes it.
            this.Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_ctrl != null)
            {
                using (Pen p = new Pen(Color.Cyan, 2))
                {

                    Point location = AutoScrollPosition;
                    Rectangle rc = _ctrl.Bounds;
                    // Bounds are in this panel's coordinates, and growing them by one pixel puts
                    // the frame around the control's edge.
                    rc.Inflate(1, 1);
                    e.Graphics.DrawRectangle(p, rc);
                }
            }
        }

    }
}

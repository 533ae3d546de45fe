/*
 * Draws a button from its Image with one colour made transparent, and shows it with a translucent
 * tint that depends on the mouse. The mouse and Enabled overrides move the shared drawMouseState
 * field between Leave, Enter and Down, and each change calls Invalidate. With an Image set, every
 * paint copies the image, clears the chosen colour and draws the copy. It then sets the control's
 * Region to the pixels that are still not transparent, and DrawButton overlays a fill chosen by
 * drawMouseState. The constructor removes the border and background, so only the image and the
 * overlay show.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Drawing.Imaging;

namespace MAT.Application
{
    /// <summary>
    /// 透明色を任意に実装したImageButtonExの定義
    /// </summary>
    internal class ImageButtonEx : System.Windows.Forms.Button
    {
        /// <summary>
        /// コントロールの表示状態
        /// </summary>
        private enum MouseState
        {
            /// <summary>
            /// Leave draws no overlay, Enter a light white one, Down a dark one (see DrawButton).
            /// </summary>
            Leave,
            Enter,
            Down 
        }

        #region<<<--  ImageButton変数宣言    -->>>
        /// <summary>
        /// OverImage処理用Imageインスレタンス
        /// </summary>
        private Image overImage = null;
        /// <summary>
        /// PressedImage処理用Imageインスレタンス
        /// </summary>
        private Image pressedImage = null;

        /// <summary>
        /// ボタンのマウス状態
        /// </summary>
        private MouseState drawMouseState = MouseState.Leave;

        /// <summary>
        /// 変数名：_TranceKey
        /// 機　能：透過色
        /// 説　明：
        /// 備　考：
        /// </summary>
        private Color _TranceKey;

        /// <summary>
        /// 変数名：_TrancePoint
        /// 機　能：透過色イメージの座標
        /// 説　明：透過色と差し換えたい色が保存される座標
        /// 備　考：
        /// </summary>
        Point _TrancePoint = new Point(0, 0);
        /// <summary>
        /// Setting it repaints the control. OnPaint takes the transparent colour from the pixel at
        /// this point only when X and Y are both non-zero; otherwise it uses TranceKey. For
        /// example, (0,5) falls back to TranceKey, while (3,5) uses the colour of the image pixel
        /// at (3,5).
        /// </summary>
        public Point TrancePoint
        {
            get { return _TrancePoint; }
            set { _TrancePoint = value; this.Invalidate(); }
        }

        #endregion


        #region <<<--  EventCreateProcess    -->>>
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ImageButtonEx()
        {
            // A flat style with a zero-width border drops the standard button frame.
            this.FlatAppearance.BorderSize = 0;
            this.FlatStyle = FlatStyle.Flat;
            // With Opaque cleared and BackColor transparent, the parent shows through wherever the
            // image is transparent.
            this.SetStyle(ControlStyles.Opaque, false);
            this.BackColor = Color.Transparent;
        }

        /// <summary>
        /// ボタンがクリックされた時のイベント処理
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClick(EventArgs e)
        {
            // Click can also come from the keyboard with the pointer elsewhere, so the state is
            // taken from the current pointer position, converted from screen to client
            // coordinates.
            if(ClientRectangle.Contains(PointToClient(MousePosition)))
                drawMouseState = MouseState.Enter;
            else
                drawMouseState = MouseState.Leave;
            Invalidate();
            base.OnClick(e);
        }

        /// <summary>
        /// マウスがコントロール内で移動している場合に発生するイベント
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            if (ClientRectangle.Contains(e.X, e.Y))
            {
                // The button keeps the mouse capture while held, so coming back inside turns Enter
                // into Down again.
                if (Capture == true && drawMouseState == MouseState.Enter)
                {
                    drawMouseState = MouseState.Down;
                    Invalidate();
                }
            }
            else
            {
                // Moving out while held shows the light Enter tint, not Leave, because the button
                // is still captured.
                if (drawMouseState == MouseState.Down)
                {
                    drawMouseState = MouseState.Enter;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// マウスポインタが一定時間コントロール内にとどまる場合に発生するイベント
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseHover(EventArgs e)
        {
            base.OnMouseHover(e);
            // The hand cursor appears only once the hover delay has passed.
            this.Cursor = Cursors.Hand;
        }

        /// <summary>
        /// マウスがコントロールの上から離れる場合に発生するイベント 
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            drawMouseState = MouseState.Leave;
            Invalidate();
        }

        /// <summary>
        /// マウスポインタがコントロールの上に乗った場合に発生するイベント 
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            drawMouseState = MouseState.Enter;
            Invalidate();
        }

        /// <summary>
        /// マウスが押され離れた後、ポインタがコントロール内にある時発生するイベント
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            // On release, the state becomes Enter if the pointer is still inside and Leave if not.
            if (ClientRectangle.Contains(e.Location))
                drawMouseState = MouseState.Enter;
            else
                drawMouseState = MouseState.Leave;
            Invalidate();
        }

        /// <summary>
        /// マウスが押された時発生するイベント 
        /// </summary>
        /// <param name="mevent"></param>
        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            base.OnMouseDown(mevent);

            // Any mouse button sets Down.
            drawMouseState = MouseState.Down;
            Invalidate();
        }

        /// <summary>
        /// Enabledプロパティの状態が変化するたび発生するイベント 
        /// </summary>
        /// <param name="e"></param>
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);

            // Resetting to Leave keeps a button from staying tinted after it is enabled or
            // disabled.
            drawMouseState = MouseState.Leave;
            Invalidate();
        }

        /// <summary>
        /// コントロールを再描画するときに発生するイベント
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // アンチエイリアス
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            // Without an Image the stock Button painting is used and the Region is left as it is.
            if (Image == null)
            {
                base.OnPaint(e);
                return;
            }

            // Any exception while painting is discarded, so the image, Region and overlay may stay
            // partly updated.
            try
            {
                // 表示イメージ生成
                Bitmap bmp = new Bitmap(this.Image);
                int wid = bmp.Width;
                int hei = bmp.Height;

                if (TrancePoint.X != 0 && TrancePoint.Y != 0)
                    bmp.MakeTransparent(bmp.GetPixel(TrancePoint.X, TrancePoint.Y));
                else
                    bmp.MakeTransparent(TranceKey);

                // The image is drawn at its own size at the top-left corner and is not scaled to
                // the control.
                e.Graphics.DrawImage(bmp, 0, 0, wid, hei);

                //透過色を透明にした後の画像
                Rectangle r = new Rectangle(0, 0, wid, hei);
                // The Region starts as the image rectangle, so parts of a larger control outside
                // the image are cut off as well.
                Region rg = new Region(r);

                //透過色として判定する色のRGB値
                BitmapData bmpData = bmp.LockBits(r, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                int stride = bmpData.Stride;
                // Rows are addressed by stride, not by width times 4, because stride can include
                // padding. For example, a 10-pixel row is 40 bytes.
                int bytes = stride * hei;
                byte[] rgb = new byte[bytes];
                // The pixels are copied into a managed array, so the bitmap can be unlocked and
                // disposed before the scan.
                Marshal.Copy(bmpData.Scan0, rgb, 0, bytes);
                bmp.UnlockBits(bmpData);
                bmp.Dispose();

                //透過色領域取得
                //1dot単位で矩形を生成し、透過領域部分にExcludeすることで領域を生成
                for (int Yaxis = 0; Yaxis < hei; Yaxis++)
                {
                    int pos = stride * Yaxis;
                    for (int Xaxis = 0; Xaxis < wid; Xaxis++)
                    {
                        // Pixels with zero alpha, whether cleared by MakeTransparent or already
                        // transparent, are cut out one at a time. A fully transparent 100×50 image
                        // takes 5000 Exclude calls.
                        if (rgb[pos + Xaxis * 4 + 3] == 0)
                            rg.Exclude(new Rectangle(Xaxis, Yaxis, 1, 1));
                    }
                }
                // Assigning the Region clips painting and mouse hits to the opaque pixels; the
                // Region is rebuilt on every paint.
                this.Region = rg;
                DrawButton(e.Graphics);
            }
            catch { }
        }
        #endregion


        #region <<<--  ボタンを描画するメソッド    -->>>
        private void DrawButton(Graphics g)
        {
            // Leave has no case, so it draws nothing over the image.
            switch (drawMouseState)
            {

                case MouseState.Enter:
                    // White at alpha 70 lightens the image; the fill is visible only inside the
                    // Region.
                    using (SolidBrush brush = new SolidBrush(Color.FromArgb(70, 255, 255, 255)))
                    {
                        g.FillRectangle(brush, ClientRectangle);
                    }
                    break;

                case MouseState.Down:
                    // Black at alpha 30 darkens the image for the pressed look.
                    using (SolidBrush brush = new SolidBrush(Color.FromArgb(30, 0, 0, 0)))
                    {
                        g.FillRectangle(brush, ClientRectangle);
                    }
                    break;
            }
        }
        #endregion


        #region <<<--  プロパティ    -->>>
        /// <summary>
        /// BackgroundImageプロパティ
        /// </summary>
        [DefaultValue("")]
        [Browsable(false)]
        public override Image BackgroundImage
        {
            get
            {
                return base.BackgroundImage;
            }
            set
            {
                base.BackgroundImage = value;
            }
        }

        /// <summary>
        /// BackColorプロパティ
        /// </summary>
        [Browsable(false)]
        public override Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                base.BackColor = value;
            }
        }

        /// <summary>
        /// OverImageプロパティ
        /// </summary>
        public Image OverImage
        {
            get
            {
                return overImage;
            }
            set
            {
                overImage = value;
            }
        }

        /// <summary>
        /// PressedImageプロパティ
        /// </summary>
        public Image PressedImage
        {
            get
            {
                return pressedImage;
            }
            set
            {
                pressedImage = value;
            }
        }

        /// <summary>
        /// TranceKeyプロパティ
        /// </summary>
        [System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), "Block")]
        [System.ComponentModel.TypeConverter(typeof(System.Drawing.ColorConverter))]
        public Color TranceKey
        {
            get
            {
                return _TranceKey;
            }
            set
            {
                // Changing the key colour repaints, so the next OnPaint rebuilds the transparency
                // and the Region.
                _TranceKey = value;
                Invalidate();
            }
        }
        #endregion
    }
}

/*
 * Extends the WinForms tab control with owner-drawn tabs. It draws an orange bar on the selected
 * tab and on the tab under the mouse, and a close button with a tooltip on the hovered tab. Mouse
 * overrides pass a MouseState to InvalidateItem, which updates the close-button state first and
 * the tab state second, and invalidates only the rectangles whose look changed. OnPaint then
 * redraws through Draw and OnDrawItem, which read the same state fields. Pressing and releasing
 * the left button on one close button raises CloseButtonClick, and a flag set on a page's Enter
 * lets the next GotFocus raise TabClickAfter.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using NorreVo.BELRORA.Properties;
using System.Drawing.Text;

namespace MAT.CustomControl
{
	/// <summary>
	/// Tab control whose tabs are painted by Draw and OnDrawItem, and whose hover, close-button and
	/// focus behaviour comes from the mouse and focus overrides below.
	/// </summary>
	public class CustomTabControl : TabControl
	{		
		#region フィールド
		/// <summary>
		/// 閉じるボタンのツールチップのテキスト
		/// </summary>
		private string _tooltiptxt = string.Empty;
		
		//ボタン重複描画防止用。
		private int oldTabIndex = -1;

		/// <summary>
		/// タブ上でマウスの状態を取得
		/// </summary>
		private MouseState _tabMouseSt = MouseState.NONE;

		/// <summary>
		/// 閉じるボタン上でマウスの状態を取得
		/// </summary>
		private MouseState _closeButtonMouseSt = MouseState.NONE;

		#endregion 

		/// <summary>
		/// Handler type for TabClickAfter; it receives only this control as sender.
		/// </summary>
		public delegate void OnTabMouseClickDelegate(object sender);

		/// <summary>
		/// OnEnter発生後、タブにフォーカスが移った後にイベントが発生
		/// </summary>
		private event OnTabMouseClickDelegate OnTabClickAfter;

		#region プロパティ

		/// <summary>
		/// 閉じるボタンのツールチップのテキスト
		/// </summary>
		public string CloseButtonToolTipText
		{
			get { return _tooltiptxt; }
			set { _tooltiptxt = value; }
		}

		#endregion
		
		#region 構築消滅

		public CustomTabControl()
			: base()
		{
			InitializeComponent();
			this.flgOnTabMouseClickAfter = false;
			// The close button is 13 by 13 pixels; GetButtonBound pairs this size with the point
			// from GetButtonLocation.
			_ButtonSize = new Size(13, 13);
			_components = new System.ComponentModel.Container();
			// The tooltip is owned by the _components container, not by components.
			this.tip_btn = new System.Windows.Forms.ToolTip(this._components);
			
		}
		
		#endregion 

		#region イベント

		/// <summary>
		/// [カスタム]OnEnter発生後、タブにフォーカスが移った後にイベントが発生
		/// </summary>
		[Category("動作(カスタム)"),
         Description("OnEnter発生後、タブにフォーカスが移った後にイベントが発生します")]
		public event OnTabMouseClickDelegate TabClickAfter
		{
			add
			{
				// Each added handler also subscribes tp_Enter on every page already present, and
				// OnControlAdded wires pages added later. Two handlers subscribe tp_Enter twice
				// per page, which only sets the same flag twice.
				OnTabClickAfter += value;
				if (TabCount > 0)
				{
					foreach (TabPage page in TabPages)
					{
						page.Enter +=new EventHandler(tp_Enter);
					}
				}
			}
			remove
			{
				// Removal unsubscribes one tp_Enter per page, matching one add.
				OnTabClickAfter -= value;
				if (TabCount > 0)
				{
					foreach (TabPage page in TabPages)
					{
						page.Enter -=new EventHandler(tp_Enter);
					}
				}
			}
		}
		
		private void tp_Enter(object sender, EventArgs e)
		{
			// Arms the flag only while a TabClickAfter handler exists; OnGotFocus consumes it.
			if (OnTabClickAfter != null)
				this.flgOnTabMouseClickAfter = true;
		}
		
		/// <summary>
		/// Backing delegate for CloseButtonClick, raised through OnCloseBtn_Click.
		/// </summary>
		public event EventHandler _CloseBtnClick;
		/// <summary>
		/// 閉じるボタンがクリックされた
		/// </summary>
		public event EventHandler CloseButtonClick
		{
			add		{ _CloseBtnClick += value; }
			remove	{ _CloseBtnClick -= value; }
		}

		#endregion 

		#region 公開メソッド

		/// <summary>
		/// Called from InvalidateButton on a left release over a close button that was also pressed
		/// there; derived classes can override it to intercept the click.
		/// </summary>
		protected virtual void OnCloseBtn_Click(EventArgs e)
		{
			if (_CloseBtnClick != null)
				_CloseBtnClick(this, e);
		}

		/// <summary>
		/// ポイント指定座標のタブインデックスを取得
		/// </summary>
		/// <param name="pt"> 座標位置</param>
		/// <returns>タブのインデックス</returns>
		public int GetTabIndexAtPoint(Point pt)
		{
			// Linear scan over GetTabRect for each tab; the first rectangle containing the point
			// wins, and -1 means the point is on no tab.
			for (int index = 0; index < this.TabCount; index++)
			{
				var r = this.GetTabRect(index);
				if (r.Contains(pt))
					return index;
			}
			return -1;
		}

		/// <summary>
		/// 閉じるボタンの表示領域を取得
		/// </summary>
		/// <param name="index">タブインデックス</param>
		/// <returns>閉じるボタンの表示位置</returns>
		private Rectangle GetButtonBound(int index)
		{
			// For -1, or when the location lookup throws, an empty rectangle is returned; its
			// Contains is false for every point, so no button hit is reported.
			if (index == -1)
				return new Rectangle();

			try
			{
				Point p = this.GetButtonLocation(index);
				return new Rectangle(p, _ButtonSize);

			}
			catch
			{}

			return new Rectangle();

		}

		/// <summary>
		/// 閉じるボタンの表示位置の座標を取得
		/// </summary>
		/// <param name="area">Rectangle</param>
		/// <returns>座標位置</returns>
		private Point GetButtonLocation(Rectangle area)
		{
			try
			{
				// The button sits 17 pixels in from the tab's right edge at a fixed Y of 7, not
				// relative to the tab's top. For a tab at X=100 with Width=80 it lands at (163, 7)
				// and, being 13 wide, ends at 176, 4 pixels short of the edge at 180.
				return new Point(area.X + area.Width - 17, 7);
			}
			catch
			{}

			return new Point();
		}

		/// <summary>
		/// 閉じるボタンの表示位置の座標を取得
		/// </summary>
		/// <param name="index">タブのインデックス</param>
		/// <returns>座標位置</returns>
		private Point GetButtonLocation(int index)
		{
			if (index == -1)
				return new Point();

			try
			{
				return this.GetButtonLocation(GetTabRect(index));
			}
			catch
			{
			}
			return new Point();

		}

		/// <summary>
		/// 閉じるボタンの表示位置の中にマウスポインタがあるか
		/// </summary>
		/// <param name="index">タブのインデックス番号</param>
		/// <returns>TRUE=ある</returns>
		private bool IsButtonBound(int index)
		{
			// Reads the live cursor position instead of event arguments, so the Enter and Leave
			// overrides, whose arguments carry no coordinates, can use the same path.
			if (index == -1)
				return false;

			//現在のマウス位置を取得する
			Point p = this.PointToClient(Control.MousePosition);

			if (this.GetButtonBound(index).Contains(p))
				return true;
			else
				return false;
		}

		private bool IsTabIndex(int index)
		{
			try
			{
				// Only -1 yields false here.
				if (index == -1)
					return false;

				var p = this.TabPages[index];
				
			}
			catch{}

			return true;
		}

		/// <summary>
		/// タブの表示位置の中にマウスポインタがあるか
		/// </summary>
		/// <param name="index">タブのインデックス番号</param>
		/// <returns>TRUE=ある</returns>
		private bool GetTabLocation(int index)
		{
			// Answers whether the cursor currently lies inside tab index; OnDrawItem uses it to
			// decide whether to draw the hover bar and the close button.
			if (index == -1)
				return false;

			//現在のマウス位置を取得する
			Point p = this.PointToClient(Control.MousePosition);

			if (this.GetTabRect(index).Contains(p))
				return true;
			else
				return false;
		}

		/// <summary>
		/// 指定したタブの表示を更新
		/// </summary>
		/// <param name="st">Mouseの状態</param>
		private void InvalidateTab(MouseState st)
		{
			// The previous state is kept so the end of the method can tell whether a repaint is
			// needed.
			MouseState tm = _tabMouseSt;

			//タブ・閉じるボタン上にあるタブのインデックス番号（ない場合は、-1）
			int index = GetTabIndexAtPoint(this.PointToClient(Control.MousePosition));
			// A cursor over no tab is treated as leaving, whatever event arrived.
			if (GetTabLocation(index) == false)
				st = MouseState.LEAVE;

			//以前ボタンを描いたタブのインデックス番号とマウスのあるタブのインデックス番号が異なるか
			if (oldTabIndex != index)
				if(IsTabIndex(oldTabIndex))
				{
					// Repaints the tab that last showed the hover decoration once the cursor
					// reaches a different tab or none. If its rectangle can no longer be fetched,
					// the index is forgotten.
					try
					{
						//以前のインデックスの場所を再描画
						this.Invalidate(GetTabRect(oldTabIndex));
					}
					catch
					{
						oldTabIndex = -1;
					}
				}

			switch (st)
			{
				// LEAVE and ENTER return early, so oldTabIndex keeps its value and the closing
				// repaint check is skipped.
				case MouseState.LEAVE:
					if (tm != MouseState.NONE)
						_tabMouseSt = MouseState.NONE;

					return;
				case MouseState.ENTER:
					// Entering repaints the tab under the cursor at once, unless the state was
					// already ENTER.
					if (tm != MouseState.ENTER)
					{
						_tabMouseSt = st;
						//マウスのあるタブを再描画
						if (IsTabIndex(index))
							this.Invalidate(GetTabRect(index));

					}
					return;
				case MouseState.DOWN:
					_tabMouseSt = st;
					break;
				case MouseState.MOVE:
					// While moving, only an ENTER state survives; anything else, including DOWN,
					// drops to NONE.
					if (tm != MouseState.ENTER)
						_tabMouseSt = MouseState.NONE;

					break;
				case MouseState.NONE:
					_tabMouseSt = st;
					break;
				case MouseState.UP:
					// A release returns the tab to ENTER, since the cursor is still over it.
					_tabMouseSt = MouseState.ENTER;
					break;
				default:
					_tabMouseSt = MouseState.NONE;
					break;
			}

			// Repaints the tab under the cursor when its state changed or the cursor reached
			// another tab. Example: moving from tab 1 to tab 2 invalidates tab 1 above and tab 2
			// here, then records 2.
			if (tm != _tabMouseSt || oldTabIndex != index)
				//マウスのあるタブを再描画
				if (IsTabIndex(index))
					this.Invalidate(GetTabRect(index));

			oldTabIndex = index;
		}

		/// <summary>
		/// 閉じるボタンの表示を更新
		/// </summary>
		/// <param name="st">マウスの状態</param>
		private void InvalidateButton(MouseState st)
		{
			// Runs before InvalidateTab for the same event, so the UP case can clear oldTabIndex
			// before the tab logic reads it; InvalidateTab then sees a changed tab and repaints
			// the one under the cursor.
			MouseState tm = _closeButtonMouseSt;

			//マウスのあるタブのインデックス番号（ない場合は、-1）
			int index = GetTabIndexAtPoint(this.PointToClient(Control.MousePosition));

			//マウスのあるタブの閉じるボタン上にあるか調べる
			if (this.IsButtonBound(index) == false)
				st = MouseState.LEAVE;

			switch (st)
			{
				case MouseState.LEAVE:
					// Leaving hides the tooltip and clears _TooltipState, so the next MOVE over a
					// button shows it again.
					Tooltip_show(false);
					_TooltipState = false;
					if (tm != MouseState.NONE)
						_closeButtonMouseSt = MouseState.NONE;

					break;
				case MouseState.ENTER:
					//マウスが閉じるボタン内に入ったことを通知
					if (tm != MouseState.NONE)
						_closeButtonMouseSt = st;

					break;
				case MouseState.DOWN:
					// A left press on the button arms the click; a press elsewhere was turned into
					// LEAVE above and leaves the state NONE.
					_closeButtonMouseSt = st;
					break;
				case MouseState.MOVE:
					// The tooltip text is set and shown only on the first move after entering the
					// button, not on every move.
					if(!_TooltipState)
					{
						tip_btn.RemoveAll();
						tip_btn.SetToolTip(this, this.CloseButtonToolTipText);
						Tooltip_show(true);
					}
					_TooltipState = true;
					// A held DOWN is kept while the cursor moves inside the button, so press, drag
					// within it and release still clicks; moving off turns the event into LEAVE
					// and disarms it.
					if (_closeButtonMouseSt != MouseState.DOWN)
						_closeButtonMouseSt = MouseState.ENTER;

					break;
				case MouseState.NONE:
					_closeButtonMouseSt = st;
					break;
				case MouseState.UP:
					{
						//不要なボタンが残ってしまうため暫定対応
						oldTabIndex = -1;

						// Example: press on the button, drag off (LEAVE resets to NONE), drag back
						// (MOVE sets ENTER) and release. The state is ENTER, so nothing is raised.
						if (_closeButtonMouseSt == MouseState.DOWN)
							this.OnCloseBtn_Click(new EventArgs());

						_closeButtonMouseSt = MouseState.ENTER;

						break;
					}
				default:
					_closeButtonMouseSt = MouseState.NONE;
					break;
			}

			//マウスの状態が前と異なるならば、アイコンを再描画
			if (tm != _closeButtonMouseSt)
				if (IsTabIndex(index))
					this.Invalidate(this.GetButtonBound(index));
			
		}

		/// <summary>
		/// 各アイテムの表示を更新
		/// </summary>
		/// <param name="st">Mouseの状態</param>
		private void InvalidateItem(MouseState st)
		{
			//閉じるボタンのイベントの消化
			InvalidateButton(st);

			//タブのイベントの消化
			InvalidateTab(st);
		}

		/// <summary>
		/// ツールチップの表示を切り替える
		/// </summary>
		/// <param name="value">TRUE=表示</param>
		private void Tooltip_show(bool value)
		{
			// Turning Active off before setting the requested value restarts the tooltip; if
			// either assignment throws, it is left inactive.
			if (tip_btn != null)
			{
				try
				{
					if (tip_btn.Active)
						tip_btn.Active = false;

					tip_btn.Active = value;
				}
				catch
				{
					tip_btn.Active = false;
				}
			}
		}

		#endregion 
		#region イベントオーバーライド

		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
			// Only defers to the base class.
			base.OnPaintBackground(pevent);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			// The custom drawing runs after the base paint, on top of it.
			Draw(e.Graphics);
		}
	
		private void Draw(Graphics g)
		{
			// The incoming clip is saved so it can be restored after each unselected tab narrows
			// it.
			Region r = g.Clip.Clone() ;

			// With visual styles the page body comes from TabRenderer; otherwise four 3D borders
			// are drawn around the client area.
			if (TabRenderer.IsSupported && Application.RenderWithVisualStyles)
			{
				TabRenderer.DrawTabPage(g,ClientRectangle);
			}
			else
			{
				Rectangle rect = ClientRectangle ;

				ControlPaint.DrawBorder3D(g, rect, Border3DStyle.RaisedInner,Border3DSide.Left) ;
				ControlPaint.DrawBorder3D(g, rect, Border3DStyle.Raised,Border3DSide.Bottom) ;
				ControlPaint.DrawBorder3D(g, rect, Border3DStyle.Raised,Border3DSide.Right) ;
				ControlPaint.DrawBorder3D(g, rect, Border3DStyle.RaisedInner,Border3DSide.Top) ;
			}

			for (int i = 0 ; i < this.TabCount ; i++)
			{
				// Unselected tabs are drawn first and the selected tab last, so the selected one
				// paints over any overlap with its neighbours.
				if (i != this.SelectedIndex)
				{
					Rectangle bounds = this.GetTabRect(i) ;
					bounds.Location = new Point(bounds.X, bounds.Y) ;
					// Each tab is inflated on all sides by the system 3D border width before
					// clipping, so edges drawn just outside the tab rectangle are kept. With a
					// border width of 2, an 80×20 tab becomes 84×24.
					bounds.Inflate(SystemInformation.Border3DSize.Width, SystemInformation.Border3DSize.Width) ;
					g.SetClip(new Rectangle(bounds.Left, bounds.Top, bounds.Width, bounds.Height), CombineMode.Intersect) ;
					OnDrawItem(new DrawItemEventArgs(g,Font, bounds,i, DrawItemState.None, ForeColor, BackColor)) ;
					g.Clip = r ;
				}
			}
			 
			if (this.SelectedIndex >= 0)
			{
				// The second check guards against a SelectedIndex beyond the page count.
				if (this.SelectedIndex < this.TabPages.Count)
				{
					Rectangle bounds = this.GetTabRect(this.SelectedIndex) ;
					bounds.Inflate(SystemInformation.Border3DSize.Width, SystemInformation.Border3DSize.Width) ;
					g.SetClip(new Rectangle(bounds.Left, bounds.Top, bounds.Width, bounds.Height), CombineMode.Intersect) ;
					DrawItemState st = DrawItemState.Default;
					// Focus is passed only when the control itself has focus; OnDrawItem maps it
					// to the focus flag for TabRenderer.
					if (this.Focused)
					{
						st = DrawItemState.Focus;
					}

				// The selected tab gets the inflated bounds, which OnDrawItem uses in place of
				// GetTabRect.
				OnDrawItem(new DrawItemEventArgs(g,Font, bounds,this.SelectedIndex, st, ForeColor, BackColor)) ;

					//選択中のタブをオレンジで描画
					Pen pen = new Pen(Color.Orange, 2);
					try
					{
						g.DrawLine(pen, new Point(bounds.X, bounds.Y + 3),
							new Point(bounds.X + bounds.Width, bounds.Y + 3));
					}
					finally
					{
						if (pen != null)
							pen.Dispose();
					}
				}

			}

			
		}

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			// Any exception while drawing a tab is swallowed, so Draw carries on with the
			// remaining tabs.
			try
			{
				// Both flags steer the drawing below: whether this tab is selected and whether the
				// cursor is over it.
				bool bShowSelectedMark = TabPages[e.Index] == SelectedTab;
				bool IsMouseMoved = this.GetTabLocation(e.Index);

				Rectangle r = GetTabRect(e.Index);

				string sTabText = "";
				sTabText = TabPages[e.Index].Text;

				//選択されているTabページかを調べる
				if (bShowSelectedMark)
				{
					// Only the selected tab uses e.Bounds, which Draw inflated by the border
					// width, so it is drawn larger than the others.
					r = e.Bounds;
				}

				//	タブ描画
				if (TabRenderer.IsSupported && Application.RenderWithVisualStyles)
				{
					//上にオフセットしているタブをオフセットしていない場合と同じように見えるようDrawStateによって
					//フォントを描くか描かないか、タブ上テキスト描画のオフセットを入れるか入れないか決定する。
					Font f = new Font(e.Font,((bShowSelectedMark) ? FontStyle.Regular : FontStyle.Regular)) ;

					bool bHasFocus = false ;
					TabItemState state = TabItemState.Normal;

					// State flags map in priority Disabled, then Selected, then HotLight; with
					// none of them set, the tab is Normal.
					if ((e.State & DrawItemState.Disabled) != 0)
					{
						state = TabItemState.Disabled;
					}
					else if ((e.State & DrawItemState.Selected) != 0)
					{
						state = TabItemState.Selected;
					}
					else if ((e.State & DrawItemState.HotLight) != 0)
					{
						state = TabItemState.Hot;
					}

					if ((e.State & DrawItemState.Focus) != 0)
					{
						bHasFocus = true;
					}

					// An icon is drawn only when the page has a non-negative ImageIndex and the
					// image list holds images; the bitmap copy is disposed right after drawing.
					if ((TabPages[e.Index].ImageIndex >= 0) && (ImageList.Images != null) && ImageList.Images.Count > 0)
					{	//下記でTabRendererのクラスのサイズを超える場合はPreVistaで動いているみたいだと判断して
						//Tabアイコンしか描画しない。それでKB834413対策を回避。
						using (Bitmap tempImage = new Bitmap(ImageList.Images[TabPages[e.Index].ImageIndex]))
						{
							// The icon sits 4 pixels in from the tab's top-left corner.
							Rectangle imageRect = new Rectangle(r.X + 4, r.Y + 4, tempImage.Width, tempImage.Height);
							TabRenderer.DrawTabItem(e.Graphics, r, sTabText, f, tempImage, imageRect, bHasFocus, state);
						}
					}
					else
					{
						TabRenderer.DrawTabItem(e.Graphics, r, sTabText, f, bHasFocus, state);
					}
				}
				else
				{
					Color c = SystemColors.Window;
					// The classic path fills the selected tab with the window colour and other
					// tabs with transparent, which leaves what is beneath them showing.
					if (!bShowSelectedMark)
					{
						c = Color.Transparent;
					}
					using (SolidBrush alpha = new SolidBrush(c))
					{
						e.Graphics.FillRectangle(alpha, r) ;
					}

					if (bShowSelectedMark)
					{
						//	色のついていないタブの描画
						ControlPaint.DrawBorder3D(e.Graphics,r, Border3DStyle.RaisedInner,Border3DSide.Top) ;
						// Only the selected tab gets raised top and right edges.
						ControlPaint.DrawBorder3D(e.Graphics,r, Border3DStyle.Raised,Border3DSide.Right) ;
					}

					//	Tab上の文字 & Icon描画を行う領域を演算。タブ本体が小さく描画する場合はオフセット
					//	しないように変更
					RectangleF contentsRect = r ;
					// Text and icon start at the tab origin shifted by the control's Margin; the
					// text is centred horizontally in a rectangle of the tab's size at that
					// shifted position.
					contentsRect.Y += Margin.Top ;
					contentsRect.X += Margin.Left ;
					
					if ((TabPages[e.Index].ImageIndex >= 0)
						&& (ImageList.Images != null)
						&& (ImageList.Images.Count > 0))
					{
						Bitmap tempImage = new Bitmap(ImageList.Images[TabPages[e.Index].ImageIndex]);

						try
						{
							e.Graphics.DrawImage(tempImage, contentsRect.X, contentsRect.Y,
											tempImage.Width, tempImage.Height);
						}
						finally
						{
							if (tempImage != null)
								tempImage.Dispose();
						}
					}

					e.Graphics.TextRenderingHint  = TextRenderingHint.ClearTypeGridFit;

					StringFormat stringformat = new StringFormat() ;
					stringformat.Alignment = StringAlignment.Center ;

					// Text uses the page's own ForeColor with the control's Font, not e.Font.
					using (SolidBrush foreBrush = new SolidBrush(TabPages[e.Index].ForeColor))
					{
						e.Graphics.DrawString(sTabText, this.Font, foreBrush, contentsRect, stringformat);
					}
				}

				// The selected tab gets a 4-pixel orange bar 2 pixels below its top.
				if (bShowSelectedMark)
				{
					//選択中のタブをオレンジで描画
					Pen pen = new Pen(Color.Orange, 4);
					try
					{
						e.Graphics.DrawLine(pen, new Point(r.X, r.Y + 2),
							new Point(r.X + r.Width, r.Y + 2));
					}
					finally
					{
						if (pen != null)
							pen.Dispose();
					}
				}

				//現在のMouseはタブの上にあるか調べる
				if (IsMouseMoved)
				{
					// Hover draws a 3-pixel orange bar at the same height, then the close button.
					// Both appear only on the tab under the cursor, so hovering the selected tab
					// draws both bars.
					Pen pen = new Pen(Color.Orange, 3);
					try
					{
						e.Graphics.DrawLine(pen, new Point(r.X, r.Y + 2),
							new Point(r.X + r.Width, r.Y + 2));
					}
					finally
					{
						if (pen != null)
							pen.Dispose();
					}

					//閉じるボタンのサイズを取得
					Rectangle ClosebBound = GetButtonBound(e.Index);
					// Each paint copies the close-button resource image and disposes the copy
					// afterwards.
					Bitmap img = new Bitmap(Resources.CloseEnabled);

					try
					{
						//画像の背景色を透過色と設定
						Point txhapnt = new Point(1, 1);
						// The colour of pixel (1,1) is taken as the background and made
						// transparent before drawing.
						img.MakeTransparent(img.GetPixel(txhapnt.X, txhapnt.Y));

						e.Graphics.DrawImage(img, ClosebBound);

						// The overlay follows the state set by InvalidateButton: DOWN darkens the
						// button with translucent black, ENTER adds a raised frame and translucent
						// white, and NONE shows the plain image.
						switch (_closeButtonMouseSt)
						{
							case MouseState.DOWN:
								//灰色で塗りつぶして、クリックされていることを表示する
								using (System.Drawing.SolidBrush alpha =
									new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(30, 0, 0, 0)))
								{
									e.Graphics.FillRectangle(alpha, ClosebBound);
								}
								break;
							case MouseState.ENTER:
								//枠を付けて、ボタンの上にマウスポインタがあることを表示する
								System.Windows.Forms.ControlPaint.DrawBorder3D(e.Graphics, ClosebBound,
									System.Windows.Forms.Border3DStyle.RaisedInner,
									System.Windows.Forms.Border3DSide.Left);
								System.Windows.Forms.ControlPaint.DrawBorder3D(e.Graphics, ClosebBound,
									System.Windows.Forms.Border3DStyle.Raised,
									System.Windows.Forms.Border3DSide.Bottom);
								System.Windows.Forms.ControlPaint.DrawBorder3D(e.Graphics, ClosebBound,
									System.Windows.Forms.Border3DStyle.Raised,
									System.Windows.Forms.Border3DSide.Right);
								System.Windows.Forms.ControlPaint.DrawBorder3D(e.Graphics, ClosebBound,
									System.Windows.Forms.Border3DStyle.RaisedInner,
									System.Windows.Forms.Border3DSide.Top);
								//白で塗りつぶして、選択されていることを表示する
								using (System.Drawing.SolidBrush alpha =
									new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(30, 255, 255, 255)))
								{
									e.Graphics.FillRectangle(alpha, ClosebBound);
								}
								break;
						}

					}
					finally
					{
						if (img != null)
							img.Dispose();
					}
				}
			}
			catch
			{}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			// Each mouse override updates the state and invalidates first, then passes the event
			// to the base class.
			InvalidateItem(MouseState.MOVE);
			base.OnMouseMove(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			InvalidateItem(MouseState.UP);
			base.OnMouseUp(e);
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			InvalidateItem(MouseState.ENTER);
			base.OnMouseEnter(e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			InvalidateItem(MouseState.LEAVE);
			base.OnMouseLeave(e);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			// Only the left button can arm the close button or set the tab's DOWN state.
			if(e.Button == MouseButtons.Left)
				InvalidateItem(MouseState.DOWN);

			base.OnMouseDown(e);
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			// Wires tp_Enter on newly added pages, but only while a TabClickAfter handler exists;
			// pages present before the first handler are wired by its add accessor.
			if (OnTabClickAfter != null)
			{
				e.Control.Enter +=new EventHandler(tp_Enter);
			}
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			// The flag set by tp_Enter makes this focus gain raise TabClickAfter once. It is
			// cleared before the call, so a GotFocus caused by a handler does not raise it again.
			if (this.flgOnTabMouseClickAfter)
			{
				this.flgOnTabMouseClickAfter = false;
				if (OnTabClickAfter != null)
					OnTabClickAfter(this);
			}
		}
		
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Releases the container created in InitializeComponent.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		
		#endregion 
		/// <summary>
		/// Set by tp_Enter and consumed by OnGotFocus.
		/// </summary>
		private bool flgOnTabMouseClickAfter;
		private System.Windows.Forms.ToolTip tip_btn;
		private System.ComponentModel.IContainer _components;
		/// <summary>
		/// True while the close-button tooltip is shown; reset on LEAVE.
		/// </summary>
		private bool _TooltipState = false;
		private Size _ButtonSize;
	} 
}

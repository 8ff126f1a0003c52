/*
 * Lays out a number of equal-sized tiles row by row in a scrolling panel, hands the drawing of
 * each tile to the ItemDraw event, and tracks hover and press state so it can raise ItemClick.
 * Setting Count, ItemSize, ItemInterval or ViewPadding, or resizing the panel, calls UpdateView.
 * UpdateView recomputes the shared colCount and rowCount fields and the Panel's AutoScrollMinSize.
 * OnPaint, HitTest, GetItemRect and GetTopLeftItemIndex all read those fields together with the
 * scroll offsets, so their results match the layout only after UpdateView has run. When
 * ShowDisableVertScroll is set, the window style keeps a vertical scroll bar, and its arrows are
 * greyed out through user32 while no scrolling is needed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;


namespace TelbeRo.Common.Forms
{
	/// <summary>
	/// タイル表示するビューのクラス
	/// </summary>
	public class TileView : Panel
	{
		#region スクロールバー関係
		/// <summary>
		/// Native call that UpdateScrollBarEnable uses to disable or re-enable both arrows of the
		/// vertical scroll bar.
		/// </summary>
		[DllImport("user32.dll", SetLastError = true)]
		static extern bool EnableScrollBar(IntPtr hWnd, uint wSBflags, uint wArrows);

		/// <summary>
		/// Selects which scroll bar EnableScrollBar acts on; this class passes only SB_VERT.
		/// </summary>
		[Flags()]
		private enum SBTYPES : int
		{
			SB_HORZ = 0,
			SB_VERT = 1,
			SB_CTL = 2,
			SB_BOTH = 3
		}

		/// <summary>
		/// 垂直スクロールバーのスタイル
		/// </summary>
		const uint WS_VSCROLL = 0x00200000;


		/// <summary>
		/// Arrow flags for EnableScrollBar; several names share the same bit, and this class uses
		/// only ESB_ENABLE_BOTH and ESB_DISABLE_BOTH.
		/// </summary>
		[Flags()]
		private enum SBArrows : int
		{
			ESB_ENABLE_BOTH = 0x0, // Enable both arrows 両矢印を有効にする
			ESB_DISABLE_BOTH = 0x3, // Disable both arrows 両矢印を無効にする
			ESB_DISABLE_LEFT = 0x1, // Disable left/up arrow        左/上矢印を無効にする
			ESB_DISABLE_RIGHT = 0x2, // Disable right/down arrow       右/下矢印を無効にする
			ESB_DISABLE_UP = 0x1, // Alias for ESB_DISABLE_LEFT   ESB_DISABLE_LEFT の別名
			ESB_DISABLE_DOWN = 0x2, // Alias for ESB_DISABLE_RIGHT  ESB_DISABLE_RIGHT の別名
			ESB_DISABLE_LTUP = 0x1, // Alias for ESB_DISABLE_LEFT  ESB_DISABLE_LEFT の別名
			ESB_DISABLE_RTDN = 0x2  // Alias for ESB_DISABLE_RIGHT ESB_DISABLE_RIGHT の別名
		}
		#endregion

		int itemCount = 0;
		Size itemSize = new Size(70, 70);
		Size itemInterval = Size.Empty;
		Size viewPadding = Size.Empty;
		/// <summary>
		/// Index of the tile under the mouse, or -1 for none; OnPaint passes hover=true only for
		/// this index.
		/// </summary>
		int hoverItemIndex = -1;
		/// <summary>
		/// colCount starts at 1 and UpdateView never sets it lower, so index / colCount in
		/// GetItemRect cannot divide by zero; rowCount becomes 0 when Count is 0.
		/// </summary>
		int colCount = 1;
		int rowCount = 1;
		/// <summary>
		/// Tile pressed with the left button, or -1; OnMouseUp raises ItemClick only if the release
		/// lands on this same tile.
		/// </summary>
		int mouseDownIndex = -1;
		bool enableScroll = true;
		/// <summary>
		/// Set by UpdateScrollBarEnable while the kept vertical bar is greyed out; UsableWidth
		/// reads it to decide whether to reserve the bar's width.
		/// </summary>
		bool setDisableScroll = false;


		#region コンポーネント メンバ
		private System.ComponentModel.IContainer components;
		#endregion

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public TileView()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
			// AutoScroll lets the Panel show its own scroll bars, sized from the AutoScrollMinSize
			// that UpdateView sets.
			this.DoubleBuffered = true;
			this.AutoScroll = true;
		}

		/// <summary>
		/// アイテム数
		/// </summary>
		internal int Count
		{
			// Columns, rows and scroll extent all depend on the count, so every assignment
			// triggers a relayout.
			set
			{
				this.itemCount = value;
				UpdateView();
			}
			get { return this.itemCount; }
		}

		/// <summary>
		/// アイテムのサイズ
		/// </summary>
		internal Size ItemSize
		{
			set
			{
				// A negative width or height is ignored and the old size stays. Zero is accepted;
				// HitTest and GetTopLeftItemIndex check for a zero tile pitch.
				if (value.Width >= 0 && value.Height >= 0)
				{
					itemSize = value;
					UpdateView();
				}
			}
			get { return itemSize; }
		}

		/// <summary>
		/// アイテムとアイテムの間隔
		/// </summary>
		[DefaultValue(typeof(Size), "0, 0")]
		public Size ItemInterval
		{
			set
			{
				itemInterval = value;
				UpdateView();
			}
			get { return itemInterval; }
		}

		/// <summary>
		/// アイテム表示エリアとタイル表示エリアとの間隔
		/// </summary>
		[DefaultValue(typeof(Size), "0, 0")]
		public Size ViewPadding
		{
			set
			{
				if (value.Width >= 0 && value.Height >= 0)
				{
					viewPadding = value;
					UpdateView();
				}
			}
			get { return viewPadding; }
		}

		/// <summary>
		/// 一画面あたりのアイテム数
		/// </summary>
		internal Size ItemCountPerPage
		{
			// Write-only: derives an ItemSize that makes the given columns and rows fill the view,
			// and the ItemSize setter then relayouts. Example: UsableWidth 400, padding 10,
			// interval 5 and 3 columns give (400-20-10)/3 = 123 px.
			set
			{
				var colCount = value.Width;
				var rowCount = value.Height;
				int itemWidth = 0;
				int itemHeight = 0;

				// A column or row count of zero or less leaves that dimension at 0.
				if (colCount > 0)
				{
					itemWidth = UsableWidth -
								ViewPadding.Width * 2 -
								ItemInterval.Width * (colCount - 1);

					// Integer division drops the remainder, and Math.Max keeps the size from going
					// negative when padding and intervals are larger than the space.
					itemWidth = Math.Max(itemWidth / colCount, 0);
				}

				if (rowCount > 0)
				{
					// Height is taken from the full client height, while width comes from
					// UsableWidth, which may subtract the scroll bar.
					var clientSize = ClientSize;

					itemHeight = clientSize.Height -
								 ViewPadding.Height * 2 -
								 ItemInterval.Height * (rowCount - 1);

					itemHeight = Math.Max(itemHeight / rowCount, 0);
				}

				ItemSize = new Size(itemWidth, itemHeight);
			}
		}

		/// <summary>
		/// スクロールを有効にするかどうか
		/// </summary>
		internal bool EnableScroll
		{
			set
			{
				// Only a real change is passed on to the Panel's AutoScroll.
				if (enableScroll != value)
				{
					enableScroll = value;
					AutoScroll = enableScroll;
				}
			}
			get { return enableScroll; }
		}

		/// <summary>
		/// 垂直スクロールバーを無効化しても表示するかどうか
		/// </summary>
		internal bool ShowDisableVertScroll
		{
			get;
			set;
		}

		/// <summary>
		/// アイテムを配置可能な幅
		/// </summary>
		protected virtual int UsableWidth
		{
			// Subtracts SystemInformation.VerticalScrollBarWidth in two cases: the kept bar is
			// neither visible nor yet disabled, or scrolling is on without the kept bar and no bar
			// is showing. This keeps columns computed now from overflowing once a bar takes its
			// space. In every other case it returns the full client width.
			get
			{
				// 垂直スクロールバー無効化抑止なら
				if (ShowDisableVertScroll &&
					 !VerticalScroll.Visible &&
					 !setDisableScroll)
				{
					//垂直スクロールバーの幅を幅から引く
					var clientSize = ClientSize;
					return clientSize.Width - SystemInformation.VerticalScrollBarWidth;
				}

				//スクロールが無効なら
				if (!EnableScroll || ShowDisableVertScroll)
				{
					// Panelのクライアントサイズを返す
					var clientSize = ClientSize;
					return clientSize.Width;
				}
				else
				{
					//Panelにスクロールバーが表示されていないなら
					if (!VerticalScroll.Visible)
					{
						//垂直スクロールバーの幅を幅から引く
						var clientSize = ClientSize;
						return clientSize.Width - SystemInformation.VerticalScrollBarWidth;
					}
				}
				return ClientSize.Width;
			}
		}

		/// <summary>
		/// 読み取り専用にするかどうか
		/// </summary>
		[DefaultValue(false)]
		public bool ReadOnly { get; set; }

		/// <summary>
		/// アイテムクリック時発生イベントデリゲート
		/// </summary>
		public delegate void ItemEventHandler(int index);

		/// <summary>
		/// アイテムクリック時発生イベント
		/// </summary>
		public event ItemEventHandler ItemClick;


		/// <summary>
		/// アイテム描画ハンドラデリゲート
		/// </summary>
		public delegate void ItemDrawHandler(int index, Graphics g, Rectangle rect, bool hover, bool push);

		/// <summary>
		/// アイテム描画ハンドラ
		/// </summary>
		public event ItemDrawHandler ItemDraw;


		/// <summary>
		/// Walks tiles in index order, starting from the first tile that touches the clip
		/// rectangle. It skips tiles to the right of the clip, stops at the first tile below it,
		/// and sends each remaining tile to OnDrawItem.
		/// </summary>
		protected override void OnPaint(PaintEventArgs pe)
		{
			int topLeftIndex = GetTopLeftItemIndex(pe.ClipRectangle);
			int skipCount = 0;
			for (int i = topLeftIndex; i < Count; i++)
			{
				Rectangle rect = GetItemRect(i);
				if (rect.Left > pe.ClipRectangle.Right)
				{
					if (skipCount == 0)
					{
						// At the first tile past the right edge, skipCount is the rest of that
						// row, and later rows reuse the same jump. Example: colCount 5,
						// topLeftIndex 1, first overflow at i=3 gives skipCount 3, so the loop
						// resumes at 6, which is column 1 of the next row. Math.Max ensures the
						// loop always moves forward.
						skipCount = Math.Max(1, colCount - (i - topLeftIndex));
					}
					i += skipCount - 1;
					continue;
				}
				// Tiles run from top to bottom in index order, so the first tile below the clip
				// ends painting.
				if (rect.Top > pe.ClipRectangle.Bottom)
				{
					return;
				}

				// Push is true only while the pressed tile is also hovered, so moving the pointer
				// off a pressed tile draws it unpressed.
				OnDrawItem(i, pe.Graphics, GetItemRect(i), i == hoverItemIndex, i == hoverItemIndex && i == mouseDownIndex);
			}
		}

		/// <summary>
		/// Fits as many columns as the usable width allows, starting with one that is always kept
		/// and never more than Count, then rounds Count/colCount up to get rowCount. Example:
		/// UsableWidth 300, padding 10, item 70, interval 5, Count 10. Width goes 210, 135, 60,
		/// then -15, so colCount is 3 and rowCount is 4.
		/// </summary>
		internal void UpdateView()
		{
			// マージンを除いて、アイテムの大きさを足すと幅に収まるか
			int width = (UsableWidth - (ViewPadding.Width * 2 + ItemSize.Width));
			colCount = 1;
			for (int i = 1; i < Count; i++)
			{
				width -= (ItemSize.Width + ItemInterval.Width);
				if (width < 0)
				{
					// アイテム幅がはみ出る
					break;
				}
				colCount++;
			}
			rowCount = ((Count % colCount) == 0) ? (Count / colCount) : (Count / colCount + 1);

			if (ShowDisableVertScroll)
			{
				// The minimum scroll width covers a single column, so horizontal scrolling appears
				// only when one tile plus its padding does not fit. The height covers all rows
				// with intervals between them.
				AutoScrollMinSize = new Size(ViewPadding.Width * 2 + ItemSize.Width,
											 ViewPadding.Height * 2 + ItemSize.Height * rowCount +
												 ItemInterval.Height * (rowCount - 1));
			}
			else
			{
				// Without the kept bar, the bar's width is added to the minimum width.
				AutoScrollMinSize = new Size(ViewPadding.Width * 2 + ItemSize.Width + SystemInformation.VerticalScrollBarWidth,
											 ViewPadding.Height * 2 + ItemSize.Height * rowCount +
												 ItemInterval.Height * (rowCount - 1));
			}

			// 垂直スクロールバー無効化抑止が有効なら
			if (ShowDisableVertScroll)
			{
				// 垂直スクロールバー表示状態によって、垂直スクロールバーを無効化する状態を調整する
				UpdateScrollBarEnable();
			}
			// A relayout can move every tile, so the whole client area is repainted.
			Invalidate(ClientRectangle);

		}

		/// <summary>
		/// Maps a client point to a tile by dividing the scrolled offset by the tile pitch; a
		/// remainder larger than ItemSize means the point lies in a gap and gives -1. Example: item
		/// 70, interval 5, padding 0, X 148 gives column 1 with remainder 73 &gt; 70, which is a
		/// gap.
		/// </summary>
		private int HitTest(Point pt)
		{
			int x = -1, y = -1;
			// A zero pitch would cause a division by zero, so no tile is hit.
			if (ItemSize.Width + ItemInterval.Width == 0 || ItemSize.Height + ItemInterval.Height == 0)
			{
				return -1;
			}
			x = (pt.X + HorizontalScroll.Value - ViewPadding.Width) / (ItemSize.Width + ItemInterval.Width);
			if (pt.X + HorizontalScroll.Value - ViewPadding.Width - x * (ItemSize.Width + ItemInterval.Width) > ItemSize.Width)
			{
				x = -1;
			}
			y = (pt.Y + VerticalScroll.Value - ViewPadding.Height) / (ItemSize.Height + ItemInterval.Height);
			if (pt.Y + VerticalScroll.Value - ViewPadding.Height - y * (ItemSize.Height + ItemInterval.Height) > ItemSize.Height)
			{
				y = -1;
			}
			if (x >= 0 && y >= 0)
			{
				int index = colCount * y + x;
				// Checking the recomputed rectangle rejects indexes at or past Count, which get an
				// empty rectangle. It also rejects columns beyond colCount, which wrap to a
				// rectangle in another row.
				if (GetItemRect(index).Contains(pt.X, pt.Y))
				{
					return index;
				}
			}
			return -1;
		}

		protected virtual void OnItemClick(int index)
		{
			if (ItemClick != null)
			{
				ItemClick(index);
			}
		}

		protected virtual void OnDrawItem(int index, Graphics g, Rectangle rect, bool hover, bool push)
		{
			if (ItemDraw != null)
			{
				ItemDraw(index, g, rect, hover, push);
			}
		}

		/// <summary>
		/// Only invalidates the tile's area, and OnPaint draws it later; an invalid index
		/// invalidates an empty rectangle.
		/// </summary>
		internal void DrawItem(int index)
		{
			Invalidate(GetItemRect(index));
		}

		protected int GetTopLeftItemIndex()
		{
			return GetTopLeftItemIndex(ClientRectangle);
		}

		/// <summary>
		/// Uses the same pitch arithmetic as HitTest, but a point in a gap rounds up to the next
		/// column or row, and the result is clamped into the column and row range. The index can
		/// still be past Count in a partly filled last row, and OnPaint's loop bound covers that
		/// case.
		/// </summary>
		protected int GetTopLeftItemIndex(Rectangle rect)
		{
			int x = 0, y = 0;
			if (ItemSize.Width + ItemInterval.Width == 0 || ItemSize.Height + ItemInterval.Height == 0)
			{
				return 0;
			}
			x = (rect.Left + HorizontalScroll.Value - ViewPadding.Width) / (ItemSize.Width + ItemInterval.Width);
			if (rect.Left + HorizontalScroll.Value - ViewPadding.Width - x * (ItemSize.Width + ItemInterval.Width) > ItemSize.Width)
			{
				x++;
			}
			y = (rect.Top + VerticalScroll.Value - ViewPadding.Height) / (ItemSize.Height + ItemInterval.Height);
			if (rect.Top + VerticalScroll.Value - ViewPadding.Height - y * (ItemSize.Height + ItemInterval.Height) > ItemSize.Height)
			{
				y++;
			}
			if (x >= colCount)
			{
				x = colCount - 1;
			}
			if (x < 0)
			{
				x = 0;
			}
			if (y >= rowCount)
			{
				y = rowCount - 1;
			}
			if (y < 0)
			{
				y = 0;
			}
			return colCount * y + x;
		}

		/// <summary>
		/// Returns the tile's rectangle in client coordinates, shifted by the scroll offsets, or
		/// Rectangle.Empty for an index outside 0..Count-1. Example: with colCount 3, index 7 is
		/// row 2, column 1.
		/// </summary>
		protected Rectangle GetItemRect(int index)
		{
			Rectangle rect = Rectangle.Empty;
			if (IsValidIndex(index))
			{
				int r = index / colCount;
				int c = index % colCount;
				rect.Y = ViewPadding.Height + (ItemSize.Height + ItemInterval.Height) * (r) - VerticalScroll.Value;
				rect.X = ViewPadding.Width + (ItemSize.Width + ItemInterval.Width) * c - HorizontalScroll.Value;
				rect.Width = ItemSize.Width;
				rect.Height = ItemSize.Height;
			}
			return rect;
		}

		/// <summary>
		/// 対象アイテムを表示範囲内に入るようにスクロール
		/// </summary>
		internal void EnsureVisible(int targetItemIndex)
		{
			// Computes the smallest shift that brings the tile inside the client area, taking the
			// left or top edge first when the tile is larger than the view. It adds that shift to
			// the current scroll position.
			if (EnableScroll && AutoScroll)
			{
				var itemRect = GetItemRect(targetItemIndex);
				var dx = 0;
				var dy = 0;
				if (itemRect.Left < 0)
				{
					dx = itemRect.Left;
				}
				else if (itemRect.Right > ClientSize.Width)
				{
					dx = itemRect.Right - ClientSize.Width;
				}
				if (itemRect.Top < 0)
				{
					dy = itemRect.Top;
				}
				else if (itemRect.Bottom > ClientSize.Height)
				{
					dy = itemRect.Bottom - ClientSize.Height;
				}
				// AutoScrollPosition reads back negative, so it is negated before adding the
				// shift. Example: scrolled down 100 reads Y -100; a tile with Top -30 gives a new
				// position of 70.
				AutoScrollPosition = new Point(-AutoScrollPosition.X + dx, -AutoScrollPosition.Y + dy);
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (!ReadOnly)
			{
				int index = HitTest(new Point(e.X, e.Y));
				if (hoverItemIndex != index)
				{
					// hoverItemIndex is cleared before the old tile is redrawn, so it repaints
					// without hover.
					if (hoverItemIndex != -1)
					{
						int tmp = hoverItemIndex;
						hoverItemIndex = -1;
						DrawItem(tmp);
					}
					if (index != -1)
					{
						hoverItemIndex = index;
						DrawItem(index);
					}
				}
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			// Only left-button presses start a click; other buttons are ignored.
			if (!ReadOnly && e.Button == MouseButtons.Left)
			{
				int index = HitTest(new Point(e.X, e.Y));
				if (IsValidIndex(index))
				{
					mouseDownIndex = index;
					DrawItem(index);
				}
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (!ReadOnly && e.Button == MouseButtons.Left)
			{
				int index = HitTest(new Point(e.X, e.Y));
				if (IsValidIndex(index))
				{
					if (index == mouseDownIndex)
					{
						OnItemClick(index);
					}
				}
				// The press is reset even when the release lands outside any tile, which cancels
				// the click.
				mouseDownIndex = -1;
			}
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			// DrawItem only invalidates, so the repaint happens after hoverItemIndex is reset and
			// the tile draws without hover.
			if (!ReadOnly && IsValidIndex(hoverItemIndex))
			{
				DrawItem(hoverItemIndex);
				hoverItemIndex = -1;
			}
		}

		protected override void OnScroll(ScrollEventArgs se)
		{
			base.OnScroll(se);
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			// With an empty client area the layout is skipped, so columns are not recomputed from
			// a zero width.
			if (ClientSize == Size.Empty)
			{
				return;
			}
			UpdateView();
		}

		private bool IsValidIndex(int index)
		{
			return (index >= 0) && (index < Count);
		}


		/// <summary>
		/// 横スクロールコントロール用のMouseWheelイベントの中継処理
		/// </summary>
		internal void InvokeMouseWheel(MouseEventArgs e)
		{
			// Lets another control forward a wheel event so this panel handles it as if it had
			// received it.
			OnMouseWheel(e);
		}


		/// <summary>
		/// 垂直スクロールバーを有効・無効化する
		/// </summary>
		void UpdateScrollBarEnable()
		{

			// Greys out the kept bar's arrows while the Panel has nothing to scroll vertically and
			// re-enables them otherwise, keeping setDisableScroll in step for UsableWidth.
			if (!VerticalScroll.Visible)
			{
				// Before the window handle exists, IntPtr.Zero is passed instead of reading
				// Handle.
				var handle = IsHandleCreated ? Handle : IntPtr.Zero;
				EnableScrollBar(handle, (uint)SBTYPES.SB_VERT, (uint)SBArrows.ESB_DISABLE_BOTH);
				setDisableScroll = true;
			}
			else
			{
				var handle = (IntPtr)Handle;
				EnableScrollBar(handle, (uint)SBTYPES.SB_VERT, (uint)SBArrows.ESB_ENABLE_BOTH);
				setDisableScroll = false;
			}
		}

		/// <summary>
		/// 垂直スクロールバー無効化抑止のためのStyle変更
		/// </summary>
		protected override CreateParams CreateParams
		{
			get
			{
				// Adding WS_VSCROLL makes the window carry a vertical bar whenever
				// ShowDisableVertScroll is set, so the bar stays in place and is only greyed out.
				CreateParams cp = base.CreateParams;
				if (ShowDisableVertScroll)
				{
					// WindowsInternalに含まれるWS_VSCROLL値を加算する
					cp.Style |= (int)WS_VSCROLL;

					// 垂直スクロールバー表示状態によって、垂直スクロールバーを無効化する状態を調整する
					UpdateScrollBarEnable();
				}
				return cp;
			}
		}

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
	}
}

/*
 * One item in an index-print target list. It holds a thumbnail, display names, a file path and a
 * check state, and it draws itself into the rectangle it is given. Draw paints the background,
 * then a thumbnail frame with a shadow in the area above the label. Below that it draws a checkbox
 * beside an ellipsised label of two lines, and finally a blue hover frame. Changing Checked
 * notifies Owner with Index, and Dispose releases the thumbnail.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace TelbeRo.Cube.Common.Pocket {
	class IndexPrintTargetViewItem : IDisposable {
		internal static readonly Color BackColor = Color.White;
		internal static readonly Color CheckedBackColor = Color.FromArgb(0x9b, 0xcf, 0xff);

		internal IndexPrintTargetView Owner;
		/// <summary>
		/// Stays -1 until set. This is the value passed to Owner.CheckedChanged.
		/// </summary>
		internal int Index = -1;
		internal Image Thumbnail;			// Sizeはサムネイルエリアより必ず小さい
		internal string DisplayName = "";
		internal string OrgDisplayName = "";
		internal string FilePath = "";

		// checked状態の管理
		bool itemChecked;				// 表示中のチェック状態
		internal bool CreatedThumbnail;	// このアイテムのサムネイルが作成済みかどうか

		/// <summary>
		/// サムネイルの表示エリアサイズ
		/// </summary>
		Size thumbnailAreaSize = new Size(120, 93);

		internal bool BrokenImage;

		public IndexPrintTargetViewItem() {
		}

		~IndexPrintTargetViewItem() {
			Dispose(false);
		}

		/// <summary>
		/// チェック状態(true: チェック, false: はずれ)
		/// </summary>
		internal bool Checked {
			get {
				return itemChecked;
			}
			set {
				// Only a real change updates the state and notifies Owner. Setting the same value,
				// or having no Owner, raises nothing.
				if (itemChecked != value) {
					itemChecked = value;
					if (Owner != null) {
						Owner.CheckedChanged(Index);
					}
				}
			}
		}

        internal void Draw(Graphics g, Rectangle rect, bool hover, bool push)
        {
            // A press inverts the shown state. An unchecked item being pushed shows the checked
            // colour, and a checked one being pushed shows the plain colour.
            using (Brush bgBrush = new SolidBrush((Checked && !push || !Checked && push) ? CheckedBackColor : BackColor))
            {
                g.FillRectangle(bgBrush, rect);
            }

            int hoverPenWidth = 2;

            // 外枠サイズ
            int margin = 2;

            using (Font font = new Font("ＭＳ Ｐゴシック", 9))
            {
                using (StringFormat format = new StringFormat())
                {
                    int checkboxMargin = 10;
                    int checkboxTextMargin = 5;
                    int textMargin = 5;
                    // The cast binds before the multiply, so one line's height is truncated first.
                    // A rect 140 high with a 12.5 font gives 140 - 24 = 116. The thumbnail area is
                    // centred vertically within this height.
                    int labelHeight = rect.Height - (int)font.GetHeight() * 2;
                    // サムネイル
                    if (Thumbnail != null)
                    {
                        // Centres the thumbnail in the 120x93 area. A 100x75 thumbnail gets
                        // offsets 10 and 9.
                        int thumbnailLeft = (thumbnailAreaSize.Width - Thumbnail.Width) / 2;
                        int thumbnailTop = (thumbnailAreaSize.Height - Thumbnail.Height) / 2;

                        IndexPrintTargetView.Shadow.Render(g, new Rectangle(rect.Left + (rect.Width - thumbnailAreaSize.Width) / 2, rect.Top + (labelHeight - thumbnailAreaSize.Height) / 2, thumbnailAreaSize.Width, thumbnailAreaSize.Height));

                        using (Pen borderPen = new Pen(Color.FromArgb(0xcc, 0xcc, 0xcc)))
                        {
                            // Width and height are reduced by 1 because DrawRectangle covers one
                            // pixel past them, which keeps the border inside the area.
                            Rectangle thumbnailAreaRect = new Rectangle(rect.Left + (rect.Width - thumbnailAreaSize.Width) / 2, rect.Top + (labelHeight - thumbnailAreaSize.Height) / 2, thumbnailAreaSize.Width - 1, thumbnailAreaSize.Height - 1);
                            g.FillRectangle(Brushes.White, thumbnailAreaRect);
                            g.DrawRectangle(borderPen, thumbnailAreaRect);
                        }

                        g.DrawImage(Thumbnail, rect.Left + (rect.Width - thumbnailAreaSize.Width) / 2 + thumbnailLeft, rect.Top + (labelHeight - thumbnailAreaSize.Height) / 2 + thumbnailTop);
                    }

                    // ラベル表示
                    {
                        Size checkSize = CheckBoxRenderer.GetGlyphSize(g, Checked ? CheckBoxState.CheckedNormal : CheckBoxState.UncheckedNormal);

                        // The label's two text lines sit above the bottom edge, with the margin
                        // plus 2 pixels below them.
                        int labelTop = rect.Bottom - font.Height * 2 - margin - 2;

                        // Centres the checkbox glyph vertically on the first text line.
                        int checkTop = labelTop - (checkSize.Height - font.Height) / 2;
                        CheckBoxRenderer.DrawCheckBox(g, new Point(rect.Left + checkboxMargin, checkTop), Checked ? CheckBoxState.CheckedNormal : CheckBoxState.UncheckedNormal);

                        format.Trimming = StringTrimming.EllipsisCharacter;
                        // The label starts right of the checkbox and its gap and stops textMargin
                        // short of the right edge. Its two lines are trimmed with an ellipsis when
                        // the name is too long.
                        Rectangle labelRect = new Rectangle(rect.Left + checkboxMargin + checkSize.Width + checkboxTextMargin, labelTop, rect.Width - (checkboxMargin + checkSize.Width + checkboxTextMargin + textMargin), font.Height * 2);
                        g.DrawString(DisplayName, font, Brushes.Black, labelRect, format);
                    }
                }
            }

            // ハイライトカソル
            if (hover)
            {
                Rectangle rc = rect.Deflate(1, 1, 1, 1);
                using (Pen pen = new Pen(Brushes.Blue, hoverPenWidth))
                {
                    g.DrawRectangle(pen, rc);
                }
            }
        }

		/// <param name="disposing">true if Dispose</param>
		void Dispose(bool disposing) {
			// The thumbnail is disposed only on the explicit Dispose path, not from the finalizer.
			if (disposing && Thumbnail != null) {
				Thumbnail.Dispose();
				Thumbnail = null;
			}
		}

		/// <summary>リソースの解放</summary>
		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}

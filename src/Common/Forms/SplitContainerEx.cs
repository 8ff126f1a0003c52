/*
 * Draws a vertical splitter as a light band with two darker gray columns at its right edge and
 * repaints it after each resize, while horizontal splitters keep the base look.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace TelbeRo.Common.Forms
{
	/// <summary>
	/// スプリッターの描画をVisual Studio 2010スタイルに変更したSplitContainer。
	/// </summary>
    internal class SplitContainerEx : SplitContainer
	{
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			base.OnPaintBackground(e);

			if (Orientation == Orientation.Vertical)
			{
				Rectangle rect = SplitterRectangle;
				Graphics g = e.Graphics;

				// For a splitter 5 pixels wide at X 100, Right is 105, so column 104 gets the
				// darkest gray, column 103 the middle gray, and columns 100 to 102 the lightest
				// fill.
				using (SolidBrush sb = new SolidBrush(Color.FromArgb(0x99, 0x99, 0x99)))
				{
					g.FillRectangle(sb, rect.Right - 1, rect.Y, 1, rect.Height);
					sb.Color = Color.FromArgb(0xCC, 0xCC, 0xCC);
					g.FillRectangle(sb, rect.Right - 2, rect.Y, 1, rect.Height);
					sb.Color = Color.FromArgb(0xf0, 0xf0, 0xf0);
					g.FillRectangle(sb, rect.X, rect.Y, rect.Width - 2, rect.Height);
				}
			}
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			this.Invalidate(SplitterRectangle);
		}
	}
}

/*
 * Draws a data table instead of a chart: an optional title band, then a grid whose first column
 * and first row are headings when the vertical or horizontal item lists are non-empty. Draw works
 * out the grid size and fills a text array through GetCellText. It then finds one font size that
 * fits the longest text and paints each cell with its heading colour, border and alignment.
 */
using System;
using System.Drawing;
using System.Linq;

namespace TelbeRo.Cube.Common.Graph.States
{
	/// <summary>
	/// 表の描画状態。グラフの部品は使わずに、タイトルと表を描く。
	/// </summary>
	internal class TableState : GraphState
	{
		public TableState()
		{
			// 表は入力の画面で終わるので、向き・色・目盛りなどの設定はない
			AttrFlag = 0;
		}

		/// <summary>
		/// 縦軸の項目があれば左の列、横軸の項目があれば上の行を見出しにして、その残りに数値を並べる。
		/// 数値は TableDataRowCount 行で、1 行の数は数値の数から決まる。
		/// </summary>
		internal override void Draw(Graphics g, Rectangle rect, GraphData data)
		{
			DrawRect = rect;
			Title = data.GraphTitle;

			int dataRows = data.TableDataRowCount;
			// Values are laid out row by row. Example: 12 values and 3 data rows give 4 data
			// columns; a zero row count gives no columns instead of dividing by zero.
			int dataCols = (dataRows == 0) ? 0 : data.NumDatas.Count / dataRows;
			int headCols = (data.ItemListVert.Count == 0) ? 0 : 1;
			int headRows = (data.ItemListHorz.Count == 0) ? 0 : 1;
			int cols = headCols + dataCols;
			int rows = headRows + dataRows;

			// 3% of the shorter side; example: 800×600 gives 18.
			int margin = (int)(Math.Min(rect.Width, rect.Height) * 0.03);
			RectangleF area = new RectangleF(rect.X + margin, rect.Y + margin, rect.Width - margin * 2, rect.Height - margin * 2);

			using (Font titleFont = new Font(data.FontFace, DrawFontSize, GraphicsUnit.Pixel))
			using (StringFormat sf = new StringFormat())
			{
				sf.LineAlignment = StringAlignment.Center;
				if (!string.IsNullOrEmpty(Title))
				{
					sf.Alignment = StringAlignment.Center;
					// The title band is two lines of the title font, and the table area then
					// starts below it.
					RectangleF titleRect = new RectangleF(area.X, area.Y, area.Width, titleFont.Height * 2);
					g.DrawString(Title, titleFont, Brushes.Black, titleRect, sf);
					area = RectangleF.FromLTRB(area.Left, titleRect.Bottom, area.Right, area.Bottom);
				}
				// With no rows or columns, only the title is drawn.
				if (cols == 0 || rows == 0)
				{
					return;
				}

				float cellWidth = area.Width / cols;
				// Row height is capped at twice the font height, so a short table does not stretch
				// over the whole area.
				float cellHeight = Math.Min(area.Height / rows, titleFont.Height * 2);
				string[,] texts = new string[cols, rows];
				for (int row = 0; row < rows; row++)
				{
					for (int col = 0; col < cols; col++)
					{
						// Subtracting the heading counts turns heading positions into -1, which
						// GetCellText reads as a heading.
						texts[col, row] = GetCellText(data, col - headCols, row - headRows, dataCols);
					}
				}

				// 一番長い文字が枠に収まる大きさを、全部の枠で使う
				string longest = texts.Cast<string>().OrderByDescending(t => t.Length).First();
				// The 0.9 keeps a 10% margin inside each cell when the font is fitted.
				Size cellSize = new Size((int)(cellWidth * 0.9), (int)(cellHeight * 0.9));
				int fontSize = GraphUtility.GetMaxFontSize(g, cellSize, longest, data.FontFace, (int)DrawFontSize);

				using (Font font = new Font(data.FontFace, fontSize, GraphicsUnit.Pixel))
				using (Brush vertBrush = new SolidBrush(Color.FromArgb(215, 251, 210)))
				using (Brush horzBrush = new SolidBrush(Color.FromArgb(200, 241, 255)))
				{
					for (int row = 0; row < rows; row++)
					{
						for (int col = 0; col < cols; col++)
						{
							RectangleF cell = new RectangleF(area.X + col * cellWidth, area.Y + row * cellHeight, cellWidth, cellHeight);
							// The top-left corner is neither kind of heading, so it gets no fill.
							bool isVertHead = col < headCols && row >= headRows;
							bool isHorzHead = row < headRows && col >= headCols;
							if (isVertHead || isHorzHead)
							{
								g.FillRectangle(isVertHead ? vertBrush : horzBrush, cell);
							}
							g.DrawRectangle(Pens.Black, cell.X, cell.Y, cell.Width, cell.Height);

							// 見出しは左寄せ、数値は右寄せ (枠から少し離す)
							sf.Alignment = (isVertHead || isHorzHead) ? StringAlignment.Near : StringAlignment.Far;
							// Text is inset by 4% of the cell width on both sides.
							g.DrawString(texts[col, row], font, Brushes.Black, RectangleF.Inflate(cell, -cellWidth * 0.04f, 0), sf);
						}
					}
				}
			}
		}

		/// <summary>
		/// 数値の欄 (col, row) の文字。負の番号は見出しの列・行で、見出しどうしの角は空にする。
		/// </summary>
		private static string GetCellText(GraphData data, int col, int row, int dataCols)
		{
			if (col < 0 && row < 0)
			{
				return string.Empty;
			}
			if (row < 0)
			{
				// An empty string fills any heading cell beyond the list's length.
				return (col < data.ItemListHorz.Count) ? data.ItemListHorz[col] : string.Empty;
			}
			if (col < 0)
			{
				return (row < data.ItemListVert.Count) ? data.ItemListVert[row] : string.Empty;
			}
			// Example: dataCols 4, row 1, col 2 gives index 6.
			int index = row * dataCols + col;
			return (index < data.NumDatas.Count) ? data.NumDatas[index] : string.Empty;
		}
	}
}

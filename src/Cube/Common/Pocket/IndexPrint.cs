/*
 * Lays out image files as a grid of captioned thumbnails on portrait paper and prints them.
 * SelectPreset sets the paper and grid from a preset number and stores the file list, and
 * PaperSize, ImageSize and PageCount are worked out from these. Draw paints one page in 0.1 mm
 * units, for the preview from the images given through Thumbnails and for the printer by reloading
 * each file at printer resolution. Print sets up a PrintDocument and calls Draw once per page.
 * Thumbnails and DisplayNames must follow the file order and be at least as long, because Draw
 * indexes all three with the same number.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using TelbeRo.Common;
using TelbeRo.Common.File;

namespace TelbeRo.Cube.Common.Pocket
{
	/// <summary>
	/// サムネイル（インデックス）印刷です。用紙に画像を列×行で並べ、下に名前を添えて印刷します。
	/// 長さの単位はすべて 0.1mm で、原点は用紙の左上です。
	/// </summary>
	internal class IndexPrint
	{
		/// <summary>用紙の余白</summary>
		const int Margin = 100;
		/// <summary>画像どうしの間隔</summary>
		const int Gap = 40;
		/// <summary>画像の下の名前の高さ</summary>
		const int CaptionHeight = 50;

		/// <summary>プリセットの用紙（IndexPrintPreset の 5 つごとの並び）</summary>
		static readonly PaperKind[] PresetPapers = { PaperKind.A4, PaperKind.A5, PaperKind.B5 };
		/// <summary>プリセットの列×行（IndexPrintPreset の 5 つの中の並び）</summary>
		static readonly Size[] PresetCounts = { new Size(1, 1), new Size(1, 2), new Size(2, 4), new Size(3, 5), new Size(4, 6) };

		/// <summary>
		/// Used only when printing, to reload files at print resolution.
		/// </summary>
		FileThumbnailers thumbnailers;
		/// <summary>
		/// Starts empty, so PageCount is 0 until SelectPreset runs.
		/// </summary>
		string[] filePaths = new string[0];
		Image[] thumbnails = new Image[0];
		string[] displayNames = new string[0];

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="thumbnailers">印刷時に画像を印刷の解像度で読み直すサムネイラー</param>
		internal IndexPrint(FileThumbnailers thumbnailers)
		{
			this.thumbnailers = thumbnailers;
		}

		/// <summary>用紙（A4・A5・B5、縦置き）</summary>
		internal PaperKind PaperKind { get; set; } = PaperKind.A4;

		/// <summary>1枚に並べる画像の数（列×行）</summary>
		internal Size ImageCountPerPaper { get; set; } = new Size(4, 6);

		/// <summary>プレビューに描く画像（FilePaths と同じ順）</summary>
		internal Image[] Thumbnails { set { thumbnails = value; } }

		/// <summary>画像の下に描く名前</summary>
		internal string[] DisplayNames { set { displayNames = value; } }

		/// <summary>用紙の大きさ（縦置き）</summary>
		internal Size PaperSize
		{
			get
			{
				switch (PaperKind)
				{
					// Sizes in 0.1 mm: A5 is 148×210 mm and B5 182×257 mm; every other kind falls
					// back to A4, 210×297 mm.
					case PaperKind.A5: return new Size(1480, 2100);
					case PaperKind.B5: return new Size(1820, 2570);
					default: return new Size(2100, 2970);
				}
			}
		}

		/// <summary>1つの画像の枠の大きさ（名前の分を除く）</summary>
		internal SizeF ImageSize
		{
			get
			{
				Size count = ImageCountPerPaper;
				// Example: A4 with 4×6 gives width (2100 - 200 - 120) / 4 = 445 and height (2970 -
				// 200 - 200) / 6 - 50 ≈ 378.3.
				return new SizeF(
					(float)(PaperSize.Width - Margin * 2 - Gap * (count.Width - 1)) / count.Width,
					(float)(PaperSize.Height - Margin * 2 - Gap * (count.Height - 1)) / count.Height - CaptionHeight);
			}
		}

		/// <summary>ページ数</summary>
		internal int PageCount
		{
			get
			{
				int perPage = ImageCountPerPaper.Width * ImageCountPerPaper.Height;
				// Division rounded up: 25 files at 24 per page give 2 pages.
				return (filePaths.Length + perPage - 1) / perPage;
			}
		}

		/// <summary>
		/// プリセットの用紙と並びを選び、印刷するファイルを設定します。
		/// </summary>
		internal void SelectPreset(IndexPrintPreset preset, string[] filePaths)
		{
			// Example: preset value 7 gives paper index 1 (A5) and grid index 2 (2×4).
			PaperKind = PresetPapers[(int)preset / PresetCounts.Length];
			ImageCountPerPaper = PresetCounts[(int)preset % PresetCounts.Length];
			this.filePaths = filePaths;
		}

		/// <summary>
		/// 1ページを描きます。g は 0.1mm 単位で、原点が用紙の左上になるよう変換しておきます。
		/// </summary>
		/// <param name="pageIndex">0 から始まるページ番号</param>
		/// <param name="preview">true ならサムネイルを、false なら印刷の解像度で読み直した画像を描く</param>
		internal void Draw(Graphics g, int pageIndex, bool preview)
		{
			Size count = ImageCountPerPaper;
			SizeF imageSize = ImageSize;
			g.InterpolationMode = InterpolationMode.HighQualityBicubic;
			using (Font font = new Font("ＭＳ Ｐゴシック", CaptionHeight * 0.6f, GraphicsUnit.World))
			using (StringFormat format = new StringFormat(StringFormatFlags.NoWrap | StringFormatFlags.NoClip) { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter })
			{
				for (int i = 0; i < count.Width * count.Height; i++)
				{
					// File index of this slot across all pages; on a 4×6 grid, page 1 starts at
					// 24.
					int index = pageIndex * count.Width * count.Height + i;
					// The last page stops at the last file.
					if (index >= filePaths.Length)
					{
						break;
					}
					// Each row step adds the caption height, because ImageSize leaves it out.
					RectangleF cell = new RectangleF(
						Margin + (i % count.Width) * (imageSize.Width + Gap),
						Margin + (i / count.Width) * (imageSize.Height + CaptionHeight + Gap),
						imageSize.Width, imageSize.Height);

					Image image = null;
					if (!preview)
					{
						// 0.1mm を印刷の画素数にして読み直す。読めなければサムネイルを使う
						image = thumbnailers.CreateThumbnail(filePaths[index],
							new Size((int)(imageSize.Width * g.DpiX / 254), (int)(imageSize.Height * g.DpiY / 254)), false);
					}
					Image drawImage = image ?? thumbnails[index];
					g.DrawImage(drawImage, Utility.GetMaxRect(Rectangle.Round(cell), drawImage.Size, true));
					// Only the reloaded image is disposed; the thumbnails are not owned by this
					// class.
					image?.Dispose();

					g.DrawString(displayNames[index], font, Brushes.Black,
						new RectangleF(cell.X, cell.Bottom, cell.Width, CaptionHeight), format);
				}
			}
		}

		/// <summary>
		/// 印刷します。
		/// </summary>
		/// <param name="fromPage">最初のページ（0 から）</param>
		/// <param name="toPage">最後のページ（含む）</param>
		/// <param name="copies">部数</param>
		internal void Print(string printerName, int fromPage, int toPage, int copies)
		{
			using (PrintDocument document = new PrintDocument())
			{
				document.DocumentName = "サムネイル印刷";
				document.PrinterSettings.PrinterName = printerName;
				// Copies is a short, so the count is cast.
				document.PrinterSettings.Copies = (short)copies;
				document.DefaultPageSettings.Landscape = false;
				// This PaperSize takes hundredths of an inch, so 0.1 mm × 100 / 254; A4 width 2100
				// gives 826.
				document.DefaultPageSettings.PaperSize = new System.Drawing.Printing.PaperSize(PaperKind.ToString(), PaperSize.Width * 100 / 254, PaperSize.Height * 100 / 254);
				// When the printer offers a size of the same kind, it replaces the custom size.
				foreach (System.Drawing.Printing.PaperSize paperSize in document.PrinterSettings.PaperSizes)
				{
					if (paperSize.Kind == PaperKind)
					{
						document.DefaultPageSettings.PaperSize = paperSize;
						break;
					}
				}

				// Captured by the handler and advanced once per printed page.
				int page = fromPage;
				document.PrintPage += (sender, e) =>
				{
					// 1/100 インチ・印刷可能域の左上の座標を、0.1mm・用紙の左上に変える
					e.Graphics.PageUnit = GraphicsUnit.Display;
					// Print coordinates start at the corner of the printable area, and shifting by
					// the hard margins moves the origin to the paper corner.
					e.Graphics.TranslateTransform(-e.PageSettings.HardMarginX, -e.PageSettings.HardMarginY);
					e.Graphics.ScaleTransform(100f / 254f, 100f / 254f);
					Draw(e.Graphics, page, false);
					page++;
					// toPage is inclusive, so fromPage equal to toPage prints one page.
					e.HasMorePages = page <= toPage;
				};
				document.Print();
			}
		}
	}
}

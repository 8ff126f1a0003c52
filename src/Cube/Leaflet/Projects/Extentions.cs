/*
 * Maps four paper kinds to portrait sizes in 0.1 mm units, and returns landscape sizes by swapping
 * width and height.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;

namespace TelbeRo.Cube.Leaflet.Projects
{
	/// <summary>
	/// 用紙の大きさ (単位は 0.1mm)
	/// </summary>
	internal static class Extentions
	{
		/// <summary>縦置きの大きさ。B判は JIS。</summary>
		private static readonly Dictionary<PaperKind, SizeF> portraitSizes = new Dictionary<PaperKind, SizeF>
		{
			{ PaperKind.A3, new SizeF(2970, 4200) },
			{ PaperKind.B4, new SizeF(2570, 3640) },
			{ PaperKind.A4, new SizeF(2100, 2970) },
			{ PaperKind.B5, new SizeF(1820, 2570) },
		};

		/// <summary>
		/// 幅と高さを入れ替える。
		/// </summary>
		internal static SizeF Swap(SizeF size)
		{
			return new SizeF(size.Height, size.Width);
		}

		/// <summary>
		/// 用紙の大きさを取得する。landscape が true なら横置き。
		/// </summary>
		internal static SizeF GetSize(this PaperKind kind, bool landscape)
		{
			// Only A3, B4, A4 and B5 are in the table, so any other kind makes the dictionary
			// indexer throw KeyNotFoundException.
			SizeF size = portraitSizes[kind];
			// For example, A4 landscape gives 2970 x 2100.
			return landscape ? Swap(size) : size;
		}
	}
}

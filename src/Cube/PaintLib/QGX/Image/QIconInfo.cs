/*
 * Flattens the visible layers of a picture onto white, in layer list order, into a 24-bit image.
 * It then shrinks the result by nearest neighbor to the requested size, or to fit MaxIconSize.
 * 8-bit layers and their back colors are first converted through the picture palette. Each layer
 * picks a blender by its blend mode and applies its own transparency rate.
 */
using System;
using TelbeRo.Cube.PaintLib.QGX.Blend;
using TelbeRo.Cube.PaintLib.QGX.Dimension;

namespace TelbeRo.Cube.PaintLib.QGX.Image
{
	/// <summary>
	/// 絵画データに添えるアイコン (24 ビットの縮小画像) の情報です。
	/// </summary>
	public class QIconInfo
	{
		/// <summary>アイコンの長辺の最大ピクセル数</summary>
		internal const int MaxIconSize = 128;

		internal int BitCount { get; set; }
		internal QSize Size { get; set; }
		internal int LayerCount { get; set; }
		internal QRect MaskRect { get; set; }
		internal QDib IconDib { get; set; }

		/// <summary>
		/// 白地に全レイヤーを下から合成し、iconSize (null なら長辺 MaxIconSize 以内の縮小) にします。
		/// </summary>
		internal static QDib CreateIconDib(QPicture picture, QSize? iconSize)
		{
			var flat = new QDib(24, picture.Width, picture.Height);
			flat.FillPixel(0, 0, flat.Width, flat.Height, 0xffffff);
			foreach (QLayer layer in picture.Layers)
			{
				if (layer.BlendMode == QBlendMode.Hide)
					continue;

				QDib src = layer.Dib;
				uint backColor = layer.BackColor;
				if (src.BitCount == 8)
				{
					// パレットで 24 ビットに展開する
					src = new QDib(24, src.Width, src.Height);
					for (int y = 0; y < src.Height; y++)
					{
						for (int x = 0; x < src.Width; x++)
						{
							QColor c = picture.Palette.Entries[layer.Dib.Bits[layer.Dib.GetBitsOffset(x, y)]];
							src.FillPixel(x, y, 1, 1, (uint)(c.R << 16 | c.G << 8 | c.B));
						}
					}
					// The back color of an 8-bit layer is a palette index, so only its low byte is
					// used to look up the color.
					QColor bc = picture.Palette.Entries[backColor & 0xff];
					backColor = (uint)(bc.R << 16 | bc.G << 8 | bc.B);
				}

				QDibBlender blender;
				switch (layer.BlendMode)
				{
					case QBlendMode.BackColor:
						blender = new QDib24BackColorBlender(flat, src, backColor);
						break;
					case QBlendMode.Multiply:
						blender = new QDib24MultiplyBlender(flat, src);
						break;
					case QBlendMode.Screen:
						blender = new QDib24ScreenBlender(flat, src);
						break;
					case QBlendMode.HardLight:
						blender = new QDib24HardLightBlender(flat, src);
						break;
					default:
						// Normal と Alpha (24 ビットにはアルファ成分がない)
						blender = new QDib24NormalBlender(flat, src);
						break;
				}
				blender.Blend(layer.TransparentRate);
			}

			QSize size = picture.Size;
			int longSide = Math.Max(size.Width, size.Height);
			// A requested size is used as given. Without one, 400 x 300 becomes 128 x 96, and 1000
			// x 5 becomes 128 x 1 because each side is kept at least 1.
			if (iconSize != null)
				size = iconSize.Value;
			else if (longSide > MaxIconSize)
				size = new QSize(Math.Max(size.Width * MaxIconSize / longSide, 1), Math.Max(size.Height * MaxIconSize / longSide, 1));
			// When no resizing is needed, the flattened image itself is returned, not a copy.
			if (size.Width == flat.Width && size.Height == flat.Height)
				return flat;

			// 最近傍で縮小する
			var icon = new QDib(24, size.Width, size.Height);
			for (int y = 0; y < icon.Height; y++)
			{
				for (int x = 0; x < icon.Width; x++)
				{
					// Each icon pixel copies the 3 bytes of source pixel (x * W / w, y * H / h).
					Array.Copy(flat.Bits, flat.GetBitsOffset(x * flat.Width / icon.Width, y * flat.Height / icon.Height), icon.Bits, icon.GetBitsOffset(x, y), 3);
				}
			}
			return icon;
		}
	}
}

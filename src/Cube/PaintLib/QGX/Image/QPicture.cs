/*
 * Holds a layered picture's size, bit depth, layers and view settings. Create sets the size and
 * bit depth and builds the layers through AddLayer. AddLayer needs a nonzero bit depth, so layers
 * can only be added after Create succeeds. Dispose releases the layer pixels, calls Dispose on the
 * mask, paper and extra info, and runs Init again, so the same object can be created anew.
 */
using System.Collections.Generic;
using TelbeRo.Cube.PaintLib.QGX.Dimension;

namespace TelbeRo.Cube.PaintLib.QGX.Image
{
	/// <summary>
	/// レイヤーを重ねた絵画データです。Dispose は中身を解放して初期状態に戻し、オブジェクトは続けて使えます。
	/// レイヤー 0 が一番下です。
	/// </summary>
	public class QPicture
	{
		internal int BitCount { get; private set; }
		internal int Width { get; private set; }
		internal int Height { get; private set; }
		internal QSize Size { get { return new QSize(Width, Height); } }
		internal List<QLayer> Layers { get; } = new List<QLayer>();
		internal int LayerCount { get { return Layers.Count; } }
		internal int TargetLayer { get; set; }
		internal string Title { get; set; }
		internal int ZoomX { get; set; }
		internal int ZoomY { get; set; }
		internal bool EnableGrid { get; set; }
		internal QSize GridSize { get; set; }
		internal QMaskInfo Mask { get; } = new QMaskInfo();
		internal QPaperInfo Paper { get; } = new QPaperInfo();
		internal QExInfo ExInfo { get; } = new QExInfo();
		internal QPalette Palette { get; set; }

		internal QPicture()
		{
			Init();
		}

		void Init()
		{
			BitCount = 0;
			Width = 0;
			Height = 0;
			TargetLayer = 0;
			Title = "";
			ZoomX = 1;
			ZoomY = 1;
			EnableGrid = false;
			GridSize = new QSize(16, 16);
			Palette = null;
		}

		/// <summary>8 ビットか 24 ビットの絵を作ります</summary>
		internal bool Create(int bitCount, int width, int height, int layerCount)
		{
			// Only 8 and 24 bits with positive sizes are accepted; a layerCount of 0 or less
			// leaves the picture with no layers.
			if ((bitCount != 8 && bitCount != 24) || width <= 0 || height <= 0)
				return false;

			BitCount = bitCount;
			Width = width;
			Height = height;
			Layers.Clear();
			for (int i = 0; i < layerCount; i++)
				AddLayer(-1);
			return true;
		}

		/// <summary>背景色で塗ったレイヤーを index の位置 (-1 なら一番上) に加えます</summary>
		internal bool AddLayer(int index)
		{
			// An index equal to Count appends, and any negative index also appends at the top.
			if (BitCount == 0 || index > Layers.Count)
				return false;

			var layer = new QLayer();
			// New layers are filled with their back color: palette index 255 for 8 bits, and white
			// for 24 bits.
			layer.BackColor = (BitCount == 8) ? 255u : 0xffffffu;
			layer.BlendMode = QBlendMode.BackColor;
			layer.Name = "";
			layer.Dib = new QDib(BitCount, Width, Height);
			layer.Dib.FillPixel(0, 0, Width, Height, layer.BackColor);
			Layers.Insert((index < 0) ? Layers.Count : index, layer);
			return true;
		}

		internal void Dispose()
		{
			foreach (QLayer layer in Layers)
			{
				if (layer.Dib != null)
					layer.Dib.Dispose();
			}
			Layers.Clear();
			Mask.Dispose();
			Paper.Dispose();
			ExInfo.Dispose();
			Init();
		}
	}
}

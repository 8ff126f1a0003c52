/*
 * Describes a brush as a kind plus colors, gradient positions or a tile name, and turns that
 * description into a GDI+ Brush with CreateBrush. Each Set method writes Kind and only the fields
 * its kind needs, leaving the other fields as they were. CreateBrush switches on Kind and returns
 * a solid, linear gradient, fixed rainbow or texture brush. It falls back to a black solid brush
 * when the gradient data does not fit either gradient case.
 */
using System.Linq;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;

namespace TelbeRo.Cube.Common.Drawing.TextArt2D {
	/// <summary>
	/// テキストアート設定のブラシ属性を表現するクラス
	/// </summary>
	class BrushAttribute {
		/// <summary>
		/// Selects which of the other fields CreateBrush reads.
		/// </summary>
		internal BrushKind Kind;
		internal Color[] Colors;
		internal float[] Positions;
		internal string TileName;

		internal bool IsTransparent {
			// Because of the && short-circuit, Colors is only read for Solid. The colors are
			// compared by ARGB value, so any color with the same ARGB as Transparent counts.
			get { return (Kind == BrushKind.Solid && Colors[0].ToArgb() == Color.Transparent.ToArgb()); }
		}

		/// <summary>
		/// ブラシの属性を単色属性で設定する
		/// </summary>
		/// <param name="color">単色</param>
		internal void SetSolid(Color color) {
			Kind = BrushKind.Solid;
			Colors = new Color[] { color };
		}

		/// <summary>
		/// ブラシの属性を色2色属性で設定する
		/// </summary>
		/// <param name="color1">色1</param>
		/// <param name="Color2">色2</param>
		internal void SetGradation(Color color1, Color Color2) {
			// Positions is left unchanged, but the two-color path in CreateBrush ignores it.
			Kind = BrushKind.Grad;
			Colors = new Color[] { color1, Color2 };
		}

		/// <summary>
		/// ブラシの属性をカスタムカラー属性で設定する
		/// <para>２色を超える色を含める場合は色の位置を設定する必要がある</para>
		/// </summary>
		/// <param name="colors">色情報</param>
		internal void SetGradationCustom(params GradColor[] colors) {
			Kind = BrushKind.Grad;
			Colors = colors.Select(x => x.Color).ToArray();
			// Positions stays parallel to Colors, one stop per color. ColorBlend needs the stops
			// to start at 0 and end at 1, for example {0, 0.5, 1} for three colors.
			Positions = colors.Select(x => x.Position).ToArray();
		}

		/// <summary>
		/// ブラシの属性をレインボー色属性で設定する
		/// </summary>
		internal void SetRainbow() {
			Kind = BrushKind.Rainbow;
		}

		/// <summary>
		/// ブラシの属性をテクスチャ属性で設定する
		/// </summary>
		/// <param name="tileName">テクスチャ名</param>
		internal void SetTile(string tileName) {
			Kind = BrushKind.Tile;
			TileName = tileName;
		}

		/// <summary>
		/// ブラシ属性を元にブラシオブジェクトを作成する
		/// </summary>
		/// <param name="bounds">描画矩形</param>
		/// <param name="gradVert">グラデーションを垂直方向にかける場合はtrue、水平方向の場合はfalse</param>
		/// <returns>作成したブラシ</returns>
		internal Brush CreateBrush( RectangleF bounds, bool gradVert = true ) {
			// A Grad with one color, or with three or more colors and null Positions, breaks out
			// to the black brush at the end.
			switch ( Kind ) {
			case BrushKind.Solid :
				return new SolidBrush( Colors[0] );
			case BrushKind.Grad:
				if(Colors.Length == 2){
					// An angle of 90 runs the gradient top to bottom, and 0 runs it left to right.
					return new LinearGradientBrush(bounds, Colors[0], Colors[1], gradVert? 90:0);
				} else if(Colors.Length >= 3 && Positions != null){
					LinearGradientBrush brush = 
						new LinearGradientBrush(bounds, Color.Black, Color.Black, gradVert? 90 : 0);
					ColorBlend blend = new ColorBlend();
					blend.Positions = Positions;
					blend.Colors = Colors;
					// InterpolationColors sets the colors along the whole gradient, replacing the
					// two end colors passed to the constructor.
					brush.InterpolationColors = blend;
					return brush;
				}
				break;
			case BrushKind.Rainbow:
			{
					LinearGradientBrush brush = new LinearGradientBrush(
						bounds, Color.Black, Color.Black, gradVert ? 90f : 0f);
					ColorBlend blend = new ColorBlend();
					// Seven stops, one for each of the seven colors below, spanning 0 to 1.
					blend.Positions = new float[] {
						0f, 0.15f, 0.30f, 0.50f, 0.65f, 0.80f, 1f};
					blend.Colors = new Color[]{
						Color.FromArgb(  232,  56, 23 ), Color.FromArgb( 252, 200,   0 ),
						Color.FromArgb(  111, 186,  44 ), Color.FromArgb(  69, 189, 207 ), 
						Color.FromArgb(    0, 108, 184 ), Color.FromArgb( 209,  79, 151 ), 
						Color.FromArgb(  231,  51, 110 )};
					brush.InterpolationColors = blend;
					return brush;
			} case BrushKind.Tile :
			{
				ComponentResourceManager resources =
					new ComponentResourceManager(typeof(ResourceForm));
				// The tile image is loaded from ResourceForm's resources by TileName. Its result
				// is cast straight to Image.
				TextureBrush brush =  new TextureBrush(
					(Image) resources.GetObject(TileName) );
				// Draws the tile at 70 percent size, so a 100-pixel tile repeats every 70 pixels.
				brush.ScaleTransform(0.7f, 0.7f);
				return brush;
			}
			}
			return new SolidBrush(Color.Black);
		}
	}
}

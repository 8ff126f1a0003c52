namespace TelbeRo.Cube.PaintLib.QGX.Image
{
	/// <summary>
	/// 絵画データの 1 枚のレイヤーです。
	/// </summary>
	internal class QLayer
	{
		internal QDib Dib { get; set; }

		/// <summary>背景色。8 ビットならパレット番号、24 ビットなら 0x00RRGGBB</summary>
		internal uint BackColor { get; set; }

		internal QBlendMode BlendMode { get; set; }

		/// <summary>透明率 0～1000</summary>
		internal int TransparentRate { get; set; }

		internal string Name { get; set; }
	}
}

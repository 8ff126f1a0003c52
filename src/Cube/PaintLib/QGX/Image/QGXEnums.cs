/*
 * Defines the paper sizes, palette types and blend modes of the image format.
 */
namespace TelbeRo.Cube.PaintLib.QGX.Image
{
    /// <summary>
    /// 用紙サイズ
    /// </summary>
    public enum QPaperKind
    {
        None = 0,
        /// <summary>
        /// Each paper size pairs an odd V value with the next even H value; for example, A4V is 3
        /// and A4H is 4.
        /// </summary>
        B5V = 1,
        B5H = 2,
        A4V = 3,
        A4H = 4,
        B4V = 5,
        B4H = 6,
        HagakiV = 7,
        HagakiH = 8,
        FreeV = 9,
        FreeH = 10,
        A3V = 11,
        A3H = 12,
    }

    /// <summary>
    /// パレット輝度の指定
    /// </summary>
    public enum QPaletteType
    {
        None = 0,
        /// <summary>
        /// Values are not contiguous: 2, 4 and 5 have no member, so casting those numbers gives an
        /// unnamed value.
        /// </summary>
        TwoFix = 1,
        Mono = 3,
        AllFix = 6,
        HalfFix = 7,
        Internet = 8,
        Free = 9,
    }

    /// <summary>
    /// 画像オブジェクトの重ね合わせ方法
    /// </summary>
    public enum QBlendMode
    {
        /// <summary>
        /// Hide is 0, so a default blend mode is Hide, not Normal.
        /// </summary>
        Hide = 0,
        Normal = 1,
        BackColor = 2,
        Multiply = 3,
        Screen = 4,
        HardLight = 5,
        Alpha = 6,
    }
}

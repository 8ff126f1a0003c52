using System.Drawing;

namespace TelbeRo.Common.Forms
{
    /// <summary>
    /// PosterPrintFormが何枚もの用紙に拡大して印刷する対象
    /// </summary>
    internal interface IPosterPrintSource
    {
        /// <summary>
        /// 幅 (0.1mm)
        /// </summary>
        float Width { get; }

        /// <summary>
        /// 高さ (0.1mm)
        /// </summary>
        float Height { get; }

        /// <summary>
        /// 内容を描画する。g は 0.1mm 単位で、原点が内容の左上になるよう変換しておく。
        /// </summary>
        void Draw(Graphics g);
    }
}

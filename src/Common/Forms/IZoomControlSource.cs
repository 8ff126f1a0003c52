using System.Drawing;

namespace TelbeRo.Common.Forms
{
    /// <summary>
    /// ZoomControlが表示・操作する対象
    /// </summary>
    internal interface IZoomControlSource
    {
        /// <summary>
        /// 等倍での内容のサイズ
        /// </summary>
        SizeF ContentSize { get; }

        /// <summary>
        /// 表示中の範囲(等倍での内容の座標)
        /// </summary>
        RectangleF ContentViewBounds { get; }

        /// <summary>
        /// 内容をsizeの大きさに縮小して描画する。
        /// </summary>
        void DrawContent(Graphics g, Size size);

        /// <summary>
        /// 表示倍率(1で等倍)
        /// </summary>
        float ZoomScale { get; }

        bool IsAutoZoom { get; }

        void SetZoom(bool auto, float scale);

        /// <summary>
        /// スクロール位置。AutoScrollPositionと同じく、取得値は負、設定値は正。
        /// </summary>
        Point ScrollPosition { get; set; }

        /// <summary>
        /// 現在の倍率での内容のサイズ[pixel]
        /// </summary>
        SizeF ContentSizeAsPixel { get; }

        /// <summary>
        /// 表示領域
        /// </summary>
        Rectangle ClientRectangle { get; }
    }
}

/*
 * Immutable width and height pair: the values are set only by the constructor and read through
 * getters, so a default QSize is (0, 0); unary minus returns a new size with both signs flipped.
 */
namespace TelbeRo.Cube.PaintLib.QGX.Dimension
{
    /// <summary>
    /// サイズを表します。
    /// </summary>
    public struct QSize
    {
        private int Width_;
        private int Height_;

        public int Width
        {
            get { return Width_; }
        }

        public int Height
        {
            get { return Height_; }
        }

        /// <summary>
        /// サイズを初期化します。
        /// </summary>
        /// <param name="width">横幅。</param>
        /// <param name="height">高さ。</param>
        public QSize(int width, int height)
        {
            this.Width_ = width;
            this.Height_ = height;
        }

        public override string ToString()
        {
            return string.Format("QSize({0}, {1})", Width, Height);
        }

        // 符号反転演算子
        public static QSize operator -(QSize sz)
        {
            // Both components are negated, so QSize(3, -2) becomes QSize(-3, 2).
            return new QSize(-sz.Width, -sz.Height);
        }
    }
}

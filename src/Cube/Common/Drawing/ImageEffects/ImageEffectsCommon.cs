/*
 * Holds shared enums and a progress callback for image effects.
 */
using System.Drawing.Design;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace TelbeRo.Cube.Common.Drawing.ImageEffects
{
    /// <summary>
    /// Values start at 1, so a default zero value names no shape.
    /// </summary>
    internal enum ShapeKind
    {
        Rectangle = 1,
        RoundedRectangle = 2,
        Ellipse = 3,
        Heart = 4,
        Diamond = 5,
        Cloud = 6,
        Jaggy = 7,
    }

    /// <summary>
    /// The corner and edge handles count 0 to 7 from TopLeft, and Change is 8.
    /// </summary>
    internal enum AnchorID
    {
        TopLeft,
        Top,
        TopRight,
        Right,
        BottomRight,
        Bottom,
        BottomLeft,
        Left,
        Change,
    }

    internal interface IImageEffectProgress
    {
        void IncProgressPos();
    }
}

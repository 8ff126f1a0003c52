/*
 * Defines enums for drawing objects: anchor handle kinds, drawing modes, and pen dash and end
 * styles.
 */
using System.Drawing.Design;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using TelbeRo.Cube.Leaflet.Draws;
using TelbeRo.Cube.Leaflet.Properties;

namespace TelbeRo.Cube.Leaflet.Draws
{
    #region 描画オブジェクト
    internal enum AnchorType
    {
        Resize = 0,
        Rotate,
        Change,
    }

    internal enum DrawMode
    {
        Edit = 0,
        Print,
        Image,
    }

    /// <summary>
    /// PenDash and PenAnchor each fit in one byte and start at 0 for the plain style.
    /// </summary>
    internal enum PenDash : byte
    {
        Solid = 0,
        Dot,
        Dash1,
        Dash2,
        DashDot,
    }

    internal enum PenAnchor : byte
    {
        None = 0,
        TriangleArrow,
        InsetArrow,
        LineArrow,
        Circle,
        Square,
    }
    #endregion
}

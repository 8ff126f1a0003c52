/*
 * Defines byte-sized enums for text layout options and an interface that gives access to an
 * object's text.
 */
using System.Drawing.Design;
using System.Windows.Forms;
using TelbeRo.Cube.Leaflet.Draws;

namespace TelbeRo.Cube.Leaflet.Draws.Texts.Data
{
    internal enum LMode : byte
    {
        None = 0,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
    }

    internal enum PowerMode : byte
    {
        None = 0,
        FillCircle,
        DrawCircle,
    }

    /// <summary>
    /// BothEnds is 3, after Near, Center and Far.
    /// </summary>
    internal enum TextAlignment : byte
    {
        Near = 0,
        Center,
        Far,
        BothEnds,
    }
}
namespace TelbeRo.Cube.Leaflet.Draws.Texts
{
    internal interface IContainTextObject
    {
        TextObject GetTextObject();
    }
}

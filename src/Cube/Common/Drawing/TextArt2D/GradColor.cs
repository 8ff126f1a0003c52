/*
 * Holds one gradient stop: a float position paired with the color used at that position.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace TelbeRo.Cube.Common.Drawing.TextArt2D
{
    internal class GradColor
    {
        internal float Position;
        internal Color Color;

        internal GradColor(float position, Color color)
        {
            this.Position = position;
            this.Color = color;
        }
    }
}

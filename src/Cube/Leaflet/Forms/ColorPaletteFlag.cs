/*
 * Defines bit flags for a color palette form; all three together make 0x7.
 */
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using TelbeRo.Cube.Leaflet.Properties;

namespace TelbeRo.Cube.Leaflet.Forms
{
    [Flags]
    internal enum ColorPaletteFlag
    {
        Color = 0x1,
        Tile = 0x2,
        NoneButton = 0x4,
    }
}

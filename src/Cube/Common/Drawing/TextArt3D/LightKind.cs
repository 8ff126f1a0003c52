/*
 * Lists light directions for 3D text art in one byte, with None as 0 and the others as 1 to 5.
 */
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace TelbeRo.Cube.Common.Drawing.TextArt3D
{
    internal enum LightKind : byte
    {
        None = 0,
        Front,
        UpperLeft,
        UpperRight,
        UnderLeft,
        UnderRight
    }
}

/*
 * Lists the difference kinds used in compression, with Error at -1, below None.
 */
namespace TelbeRo.Cube.PaintLib.QGX.Compress
{
    public enum QDiffType
    {
        Error = -1,
        None = 0,
        SameLeft,
        SameUp,
        BackColor,
    };
}

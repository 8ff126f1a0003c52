/*
 * Holds one pixel's four 8-bit channels, declared blue first; the three-channel constructor sets
 * alpha to 255.
 */
namespace TelbeRo.Cube.Common.Drawing.ImageEffects
{
    struct Argb
    {
        internal byte B;
        internal byte G;
        internal byte R;
        internal byte A;

        internal Argb(byte r, byte g, byte b)
        {
            B = b;
            G = g;
            R = r;
            A = 255;
        }
    }
}

/*
 * Satisfies the image effect progress interface with empty methods, so progress increments are
 * ignored.
 */
namespace TelbeRo.Cube.Common.Drawing.ImageEffects
{
    class DummyImageEffectProgress : IImageEffectProgress
    {
        public DummyImageEffectProgress()
        {
        }

        public void IncProgressPos()
        {
        }
    }
}

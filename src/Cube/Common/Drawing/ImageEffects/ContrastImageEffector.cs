/*
 * Image effect that changes contrast by Offset, rewriting each pixel's red, green and blue in
 * place through a 256-entry lookup table. It acts only when the base effect is enabled and Offset
 * is non-zero, and only then reports a progress length of the bitmap height. Offset is saved and
 * read as its own chunk; other chunk IDs go to the base class.
 */
using System.Drawing;
using TelbeRo.Common;
using TelbeRo.Common.File;

namespace TelbeRo.Cube.Common.Drawing.ImageEffects
{
    /// <summary>
    /// コントラストを変更するクラスです。
    /// </summary>
    internal class ContrastImageEffector : ImageEffector
    {
        internal ContrastImageEffector()
        {
            Offset = 0;
        }

        internal ContrastImageEffector(ContrastImageEffector other)
            : base(other)
        {
            Offset = other.Offset;
        }

        internal override bool IsEffective
        {
            get
            {
                return base.Enabled && Offset != 0;
            }
        }

        internal int Offset
        {
            get;
            set;
        }

        internal ContrastImageEffector Clone()
        {
            return new ContrastImageEffector(this);
        }

        internal override int GetProgressLength(System.Drawing.Bitmap bmp)
        {
            // IsEffective
            if (IsEffective)
            {
                return bmp.Height;
            }
            return 0;
        }

        protected override Bitmap ExecuteImplement(System.Drawing.Bitmap bmp, IImageEffectProgress progress)
        {
            // IsEffective
            if (IsEffective)
            {
                // Clamping keeps width at least 1: at -127 the range is 127..128, at 127 it is
                // -127..382.
                var offset = Utility.Clipping(Offset, -127, 127);
                unsafe
                {
                    byte* table = stackalloc byte[256];
                    var min = -offset;
                    var max = 255 + offset;
                    // With offset 50, min is -50 and width 355, so input 0 gives -50, 128 gives
                    // (128/255)*355-50 ≈ 128, and 255 gives 305, each then passed through
                    // ClipByte; offset -50 maps 0..255 onto 50..205, lowering contrast.
                    var width = max - min;
                    for (var i = 0; i < 256; i++)
                    {
                        table[i] = ImageEffector.ClipByte((int)((i / 255.0d) * width + min));
                    }

                    // Alpha is left as it is; only the colour channels are replaced.
                    ImageEffector.ParallelColor(bmp, progress, delegate(Argb* pixel)
                    {
                        pixel->R = table[pixel->R];
                        pixel->G = table[pixel->G];
                        pixel->B = table[pixel->B];
                    });
                }
            }
            return null;
        }

        public override void OnWriteChunk(ChunkStream stream)
        {
            base.OnWriteChunk(stream);
            stream.WriteIntChunk((ushort)ChunkID.Offset, Offset);
        }

        public override void OnReadChunk(BinaryStream stream, ushort id, int length, object param)
        {
            // ChunkID
            switch ((ChunkID)id)
            {
                // Contrast
                case ChunkID.Offset:
                    Offset = stream.ReadInt();
                    break;

                // Default
                default:
                    base.OnReadChunk(stream, id, length, param);
                    break;
            }
        }
        /// <summary>
        /// Declared with new because it hides a ChunkID member of the base class.
        /// </summary>
        protected new enum ChunkID : ushort
        {
            /// <summary>
            /// コントラスト。
            /// </summary>
            Offset = 1000,
        }
    }
}

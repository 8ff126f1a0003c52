/*
 * Reduces every pixel's alpha by a Transparency percentage, editing the bitmap in place. Enabled
 * and Transparency are saved and restored as chunks.
 */
using TelbeRo.Common.File;

namespace TelbeRo.Cube.Common.Drawing.ImageEffects
{
    // 透明度処理を行うクラスです

    internal class TransparencyImageEffector : ImageEffector
    {
        protected enum ChunkID : ushort
        {
            Transparency = 1000,
        }

        internal TransparencyImageEffector()
        {
        }

        internal TransparencyImageEffector(TransparencyImageEffector other)
            : base(other)
        {
            this.Transparency = other.Transparency;
        }

        internal override bool IsEffective
        {
            get { return Enabled && Transparency != 0; }
        }

        internal int Transparency { get; set; }

        internal TransparencyImageEffector Clone()
        {
            return new TransparencyImageEffector(this);
        }

        internal override int GetProgressLength(System.Drawing.Bitmap bmp)
        {
            // This matches ParallelColor, which reports one progress step per row.
            return (IsEffective) ? bmp.Height : 0;
        }

        protected unsafe override System.Drawing.Bitmap ExecuteImplement(System.Drawing.Bitmap bmp, IImageEffectProgress progress)
        {
            if (IsEffective)
            {
                // Example: Transparency 30 gives alpha 0.7, so a pixel with A = 200 becomes 140,
                // and the byte cast drops any fraction.
                float alpha = (100 - Transparency) / 100.0f;
                ParallelColor(bmp, progress, (pixel) =>
                {
                    pixel->A = (byte)(pixel->A * alpha);
                });
            }
            // The bitmap passed in has already been modified, and null is returned in every case.
            return null;
        }

        public override void OnWriteChunk(ChunkStream stream)
        {
            base.OnWriteChunk(stream);
            stream.WriteIntChunk((ushort)ChunkID.Transparency, Transparency);
        }

        public override void OnReadChunk(BinaryStream stream, ushort id, int length, object param)
        {
            // The Transparency id is read here, and every other id falls through to the base,
            // which handles Enable.
            switch (id)
            {
            case (ushort)ChunkID.Transparency:
                Transparency = stream.ReadInt(); break;
            default:
                base.OnReadChunk(stream, id, length, param); break;
            }
        }
    }
}

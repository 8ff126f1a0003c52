/*
 * Brightens or darkens a bitmap in place by adding one signed amount, Lightness, to the red, green
 * and blue channels of every pixel; alpha is not touched. The amount is copied by the copy
 * constructor and Clone, and is saved and restored as an integer chunk next to the chunks the base
 * class writes and reads.
 */
using System.Drawing;
using TelbeRo.Common.File;

namespace TelbeRo.Cube.Common.Drawing.ImageEffects
{
    internal class LightnessImageEffector : ImageEffector
    {
        #region É`ÉÉÉìÉNID

        /// <summary>
        /// É`ÉÉÉìÉNID
        /// </summary>
        protected enum ChunkID : ushort
        {
            /// <summary>
            /// ñæÇÈÇ≥
            /// </summary>
            Lightness = 1000,
        }

        #endregion

        #region ÉRÉìÉXÉgÉâÉNÉ^[CONSTRUCTOR]

        /// <summary>
        /// èâä˙âªÇ∑ÇÈ.
        /// </summary>
        internal LightnessImageEffector()
        {
        }

        /// <summary>
        /// ÉRÉsÅ[Ç∑ÇÈ.
        /// </summary>
        internal LightnessImageEffector(LightnessImageEffector other)
            : base(other)
        {
            // The base constructor copies the shared effector state first; only Lightness belongs
            // to this class.
            this.Lightness = other.Lightness;
        }

        #endregion

        #region ÉvÉçÉpÉeÉB[PROPERTY]

        /// <summary>
        /// Is the effect valid.
        /// </summary>
        internal override bool IsEffective
        {
            // A Lightness of 0 counts as no change, so ExecuteImplement skips the pixel pass and
            // GetProgressLength reports 0.
            get { return this.Enabled && this.Lightness != 0; }
        }

        /// <summary>
        /// ñæìx.
        /// </summary>
        internal int Lightness { get; set; }

        #endregion

        #region é¿çsé¿ëï[EXECUTE IMPLEMENT]

        /// <summary>
        /// Clones this instance.
        /// </summary>
        internal LightnessImageEffector Clone()
        {
            return new LightnessImageEffector(this);
        }

        /// <summary>
        /// Gets the length of the progress.
        /// </summary>
        /// <param name="bmp">The BMP.</param>
        internal override int GetProgressLength(Bitmap bmp)
        {
            // One progress unit per bitmap row, to match the pixel pass; 0 when the pass is
            // skipped, so a caller's progress total stays consistent.
            if (this.IsEffective)
                return bmp.Height;
            else
                return 0;
        }

        /// <summary>
        /// Executes the implement.
        /// </summary>
        /// <param name="bmp">The BMP.</param>
        /// <param name="progress">The progress.</param>
        protected override unsafe Bitmap ExecuteImplement(Bitmap bmp, IImageEffectProgress progress)
        {
            if (this.IsEffective) {
                // The amount is copied to a local before the per-pixel delegate runs, so every
                // pixel uses one value. Example: Lightness 30 turns R 100 into 130, while R 240
                // gives 270, which goes through ClipByte before it is stored back into the byte
                // channel.
                int offset = this.Lightness;
                ImageEffector.ParallelColor(bmp, progress, delegate (Argb* pixel)
                {
                    (*pixel).R = ImageEffector.ClipByte((*pixel).R + offset);
                    (*pixel).G = ImageEffector.ClipByte((*pixel).G + offset);
                    (*pixel).B = ImageEffector.ClipByte((*pixel).B + offset);
                });
            }

            // The pixels of bmp are changed in place, and null is returned whether or not anything
            // changed.
            return null;
        }

        #endregion

        #region Chunk I/O

        /// <summary>
        /// Writes the settings as chunks.
        /// </summary>
        public override void OnWriteChunk(ChunkStream stream)
        {
            // Base chunks are written first, then Lightness under chunk id 1000.
            base.OnWriteChunk(stream);

            stream.WriteIntChunk((ushort)ChunkID.Lightness, this.Lightness);
        }

        /// <summary>
        /// ÉtÉ@ÉCÉãÇ©ÇÁÉçÅ[Éh
        /// </summary>
        public override void OnReadChunk(BinaryStream stream, ushort id, int length, object param)
        {
            ChunkID cid = (ChunkID)id;

            // Only the Lightness id is handled here; every other id goes to the base class, so
            // settings it owns still load from the same stream.
            switch (cid) {
            case ChunkID.Lightness:
                this.Lightness = stream.ReadInt();
                break;

            // à»â∫ÇÕåpè≥ÉNÉâÉXÇ÷à–å≥
            default:
                base.OnReadChunk(stream, id, length, param);
                break;
            }
        }
        #endregion
    }
}

/*
 * Holds one effector per effect and applies them as a pipeline. Execute copies the source into a
 * 32-bit ARGB bitmap and passes it through each effector in the fixed Effectors order, swapping in
 * any new bitmap an effector returns. ExecuteWithProgress sums the effectors' progress lengths to
 * decide whether to show a progress dialog. The same order numbers the chunks that are written and
 * read. Clone builds a new set through each effector's Clone.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using TelbeRo.Common.File;

namespace TelbeRo.Cube.Common.Drawing.ImageEffects
{
    /// <summary>
    /// 画像にかける効果の一式です。切り抜き、明るさ、コントラスト、透明度、白黒、セピア、ミニチュア、フレア、ぼかしの順にかけます。
    /// </summary>
    internal class ImageEffectData : IChunkSerializable
    {
        /// <summary>
        /// 元の画像 bmp に合わせて作ります。bmp がなければ、切り抜きの範囲はチャンクから読みます。
        /// 明るさ、コントラスト、透明度は値が 0 でなければかかり、ほかの効果は有効にしたときにかかります。
        /// </summary>
        internal ImageEffectData(Bitmap bmp = null)
        {
            this.Trimming = new TrimmingImageEffector(bmp);
            this.Lightness = new LightnessImageEffector { Enabled = true };
            this.Contrast = new ContrastImageEffector { Enabled = true };
            this.Transparency = new TransparencyImageEffector { Enabled = true };
            this.Grayscale = new GrayscaleImageEffector();
            this.Sepia = new SepiaImageEffector();
            this.Miniature = new MiniatureImageEffector();
            this.Flare = new FlareImageEffector();
            this.BlurEdge = new BlurEdgeImageEffector();
        }

        private ImageEffectData(ImageEffectData other)
        {
            // Each effector is copied through its own Clone, so the copy holds separate effector
            // objects from other.
            this.Trimming = other.Trimming.Clone();
            this.Lightness = other.Lightness.Clone();
            this.Contrast = other.Contrast.Clone();
            this.Transparency = other.Transparency.Clone();
            this.Grayscale = other.Grayscale.Clone();
            this.Sepia = other.Sepia.Clone();
            this.Miniature = other.Miniature.Clone();
            this.Flare = other.Flare.Clone();
            this.BlurEdge = other.BlurEdge.Clone();
        }

        internal TrimmingImageEffector Trimming { get; private set; }
        internal LightnessImageEffector Lightness { get; private set; }
        internal ContrastImageEffector Contrast { get; private set; }
        internal TransparencyImageEffector Transparency { get; private set; }
        internal GrayscaleImageEffector Grayscale { get; private set; }
        internal SepiaImageEffector Sepia { get; private set; }
        internal MiniatureImageEffector Miniature { get; private set; }
        internal FlareImageEffector Flare { get; private set; }
        internal BlurEdgeImageEffector BlurEdge { get; private set; }

        /// <summary>かける順の効果。チャンクの ID は、この順に 1 からです。</summary>
        private ImageEffector[] Effectors
        {
            // A new array is built on each call. Its order decides both the order the effects run
            // in and the chunk IDs, so reordering it changes how saved data is read back.
            get { return new ImageEffector[] { this.Trimming, this.Lightness, this.Contrast, this.Transparency, this.Grayscale, this.Sepia, this.Miniature, this.Flare, this.BlurEdge }; }
        }

        /// <summary>かかる効果が 1 つでもあるか</summary>
        internal bool IsEffective
        {
            get { return this.Effectors.Any(effector => effector.IsEffective); }
        }

        internal ImageEffectData Clone()
        {
            return new ImageEffectData(this);
        }

        internal int GetProgressLength(Bitmap bmp)
        {
            // Each effect is counted at the original size; after a crop the effects report fewer rows, never more.
            return this.Effectors.Sum(effector => effector.GetProgressLength(bmp));
        }

        /// <summary>
        /// bmp の写しに効果をかけて返します。bmp は変えません。戻り値は呼び出し側で破棄すること。
        /// </summary>
        internal Bitmap Execute(Bitmap bmp, IImageEffectProgress progress)
        {
            // The copy is always 32-bit ARGB, whatever bmp's own pixel format, so effectors that
            // lock it as Format32bppArgb see its real layout.
            var result = new Bitmap(bmp.Width, bmp.Height, PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(result))
            {
                // A destination rectangle keeps the size in pixels whatever the resolution of bmp.
                g.DrawImage(bmp, new Rectangle(0, 0, bmp.Width, bmp.Height));
            }
            foreach (ImageEffector effector in this.Effectors)
            {
                // The crop returns a new bitmap; the other effects change result in place.
                Bitmap changed = effector.Execute(result, progress);
                if (changed != null)
                {
                    // The replaced bitmap is disposed at once, so only the final result is left
                    // for the caller to own.
                    result.Dispose();
                    result = changed;
                }
            }
            return result;
        }

        /// <summary>
        /// 処理中の画面を出して効果をかけます。かける効果がなければ、画面を出さずに写しを返します。失敗したら null です。
        /// </summary>
        internal Bitmap ExecuteWithProgress(Bitmap bmp)
        {
            // With a total of 0, Execute runs directly with a null progress and no dialog is
            // shown.
            if (this.GetProgressLength(bmp) == 0)
                return this.Execute(bmp, null);
            using (var form = new ImageEffectProgressForm(this, bmp))
            {
                // ShowDialog blocks until the progress form closes. Its ResultBitmap, which can be
                // null, is returned, and the form is then disposed.
                form.ShowDialog(Form.ActiveForm);
                return form.ResultBitmap;
            }
        }

        #region IChunkSerializable メンバ

        public void OnWriteChunk(ChunkStream stream)
        {
            ImageEffector[] effectors = this.Effectors;
            for (int i = 0; i < effectors.Length; i++)
                stream.WriteSerializableChunk((ushort)(i + 1), effectors[i]);
        }

        public void OnReadChunk(BinaryStream stream, ushort id, int length, object param)
        {
            ImageEffector[] effectors = this.Effectors;
            // IDs outside 1..9 are skipped, so unknown chunks leave the effectors at their current
            // values.
            if (id >= 1 && id <= effectors.Length)
                ChunkSerializer.ReadChunkStart(stream, length, effectors[id - 1], null);
        }

        public void OnReadReady()
        {
        }

        public void OnReadSuccess()
        {
        }

        #endregion
    }
}

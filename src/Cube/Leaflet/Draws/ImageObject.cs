/*
 * Keeps an image file's bytes as given, a bitmap decoded from them, the effect settings, and an
 * optional bitmap made by applying those effects. Drawing uses the effect result if there is one,
 * else the photo, stretched into the rectangle under its rotation. Only the file bytes and the
 * effect settings are saved. After a read, the result bitmap is released and made again from the
 * photo when the effects are effective. The object disposes both bitmaps it holds.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using TelbeRo.Common.File;
using TelbeRo.Cube.Common.Drawing.ImageEffects;

namespace TelbeRo.Cube.Leaflet.Draws
{
    /// <summary>
    /// 写真。元のファイルの中身をそのまま持ち、画像の効果をかけた結果を矩形に合わせて描く。
    /// </summary>
    internal class ImageObject : RectangularObject
    {
        /// <summary>
        /// The bytes are kept as they were received, so saving writes back the same file contents
        /// that were decoded.
        /// </summary>
        private byte[] fileData;
        private Bitmap photo;
        private ImageEffectData effectData = new ImageEffectData();
        /// <summary>
        /// Null until an effect result is set or made after a read; Image then falls back to photo.
        /// </summary>
        private Bitmap resultBitmap;

        internal ImageObject()
        {
        }

        /// <summary>
        /// 画像ファイルの中身から作る。画像として読めなければ例外になる。
        /// </summary>
        internal ImageObject(byte[] fileData)
        {
            this.SetFileData(fileData);
            // The effect settings are built from the decoded photo, so SetFileData must run first.
            this.effectData = new ImageEffectData(this.photo);
        }

        internal override DrawObjectKind Kind
        {
            get { return DrawObjectKind.Image; }
        }

        /// <summary>元の画像ファイルの中身。ファイルにはこれを保存する。</summary>
        internal byte[] FileData
        {
            get { return this.fileData; }
        }

        /// <summary>元の写真</summary>
        internal Bitmap Photo
        {
            get { return this.photo; }
        }

        /// <summary>写真にかける効果</summary>
        internal ImageEffectData EffectData
        {
            get { return this.effectData; }
        }

        /// <summary>効果をかけた結果。効果がなければ null。</summary>
        internal Bitmap ResultBitmap
        {
            get { return this.resultBitmap; }
        }

        /// <summary>描く画像。効果をかけた結果か、なければ元の写真。</summary>
        internal Bitmap Image
        {
            get { return this.resultBitmap ?? this.photo; }
        }

        /// <summary>
        /// 効果とその結果を設定する。result はこのオブジェクトのものになる。
        /// </summary>
        internal void SetEffect(ImageEffectData data, Bitmap result)
        {
            this.effectData = data;
            // The previous result is released before it is replaced, because this object owns the
            // bitmap it holds.
            TelbeRo.Common.Utility.ReleaseObj(ref this.resultBitmap);
            this.resultBitmap = result;
        }

        private void SetFileData(byte[] data)
        {
            // The decoded copy does not depend on the stream, which GDI+ would otherwise need kept open.
            using (var stream = new MemoryStream(data))
            using (System.Drawing.Image image = System.Drawing.Image.FromStream(stream))
            {
                Bitmap bmp = new Bitmap(image);
                // The old photo is released only after decoding succeeds, so data that fails to
                // decode throws and leaves the current photo and bytes unchanged.
                TelbeRo.Common.Utility.ReleaseObj(ref this.photo);
                this.photo = bmp;
            }
            this.fileData = data;
        }

        internal override void Draw(DrawArgs args)
        {
            Bitmap image = this.Image;
            if (image == null)
                return;
            GraphicsState state = this.BeginRotation(args.G);
            // The image is stretched to the rectangle, whatever its own aspect ratio.
            args.G.DrawImage(image, this.Rectangle);
            args.G.Restore(state);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                TelbeRo.Common.Utility.ReleaseObj(ref this.photo);
                TelbeRo.Common.Utility.ReleaseObj(ref this.resultBitmap);
            }
            base.Dispose(disposing);
        }

        #region IChunkSerializable メンバ

        protected new enum ChunkID : ushort
        {
            FileData = 2001,
            EffectData = 2002,
            End = 3001,
        }

        public override void OnWriteChunk(ChunkStream stream)
        {
            base.OnWriteChunk(stream);
            // The raw file bytes are written, not the decoded bitmap or the effect result.
            stream.WriteBufferChunk((ushort)ChunkID.FileData, this.fileData);
            stream.WriteSerializableChunk((ushort)ChunkID.EffectData, this.effectData);
        }

        public override void OnReadChunk(BinaryStream stream, ushort id, int length, object param)
        {
            switch ((ChunkID)id)
            {
                case ChunkID.FileData:
                    // The chunk's bytes are decoded at once, which replaces the photo.
                    this.SetFileData(stream.ReadBuffer(length));
                    break;
                case ChunkID.EffectData:
                    // A fresh data, so one read back over this object (undo) shares nothing with the data set before.
                    this.effectData = new ImageEffectData();
                    ChunkSerializer.ReadChunkStart(stream, length, this.effectData, null);
                    break;
                default:
                    base.OnReadChunk(stream, id, length, param);
                    break;
            }
        }

        public override void OnReadSuccess()
        {
            base.OnReadSuccess();
            // The result is not stored; it is made again from the photo and the effects.
            TelbeRo.Common.Utility.ReleaseObj(ref this.resultBitmap);
            // Effects run only when a photo was read and the settings are effective; otherwise
            // Image draws the plain photo.
            if (this.photo != null && this.effectData.IsEffective)
                this.resultBitmap = this.effectData.Execute(this.photo, null);
        }

        #endregion
    }
}

/*
 * Draws 3D text art by having a renderer project its data, then stretching the projected 2D bounds
 * to fill the object's rectangle. The renderer is built on first use and cached. Replacing Data,
 * or reading a Data chunk into the existing data, clears the cache, so the next access rebuilds it
 * from the current contents.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using TelbeRo.Common.File;
using TelbeRo.Cube.Common.Drawing.TextArt3D;

namespace TelbeRo.Cube.Leaflet.Draws
{
    /// <summary>
    /// 立体文字アート。データからレンダラーで描き、投影した範囲を矩形に合わせて伸ばす。
    /// </summary>
    internal class TextArt3DObject : RectangularObject
    {
        private TextArt3DData data = new TextArt3DData();

        /// <summary>投影まで済ませたレンダラー。データが変わったら null にして作り直す。</summary>
        private Renderer renderer;

        internal override DrawObjectKind Kind
        {
            get { return DrawObjectKind.TextArt3D; }
        }

        /// <summary>
        /// 立体文字アートのデータ。替えると、前のデータでの拡大率と中心を保ったまま、矩形を新しい文字アートの大きさにする。
        /// 矩形が空なら原寸 (1 単位を TextArt2DObject.PixelSize) にする。
        /// </summary>
        internal TextArt3DData Data
        {
            get { return this.data; }
            set
            {
                RectangleF rc = this.Rectangle;
                // A new object (an empty rectangle) skips measuring its default data.
                RectangleF before = rc.Width > 0 && rc.Height > 0 ? this.Renderer.Get2DBounds() : RectangleF.Empty;
                this.data = value;
                this.renderer = null;
                RectangleF after = this.Renderer.Get2DBounds();
                bool keep = before.Width > 0 && before.Height > 0;
                // keep is false for a new object or when the old art had no area, which also
                // avoids dividing by zero. Example: old art 200 wide drawn 400 wide gives a factor
                // of 2, so new art 150 wide becomes 300.
                var size = new SizeF(after.Width * (keep ? rc.Width / before.Width : TextArt2DObject.PixelSize), after.Height * (keep ? rc.Height / before.Height : TextArt2DObject.PixelSize));
                // The new size is centred on the old rectangle. Example: an empty rectangle at
                // (100, 50) with a new size of 300 × 200 yields a rectangle starting at (-50,
                // -50).
                this.Rectangle = new RectangleF(rc.X + (rc.Width - size.Width) / 2, rc.Y + (rc.Height - size.Height) / 2, size.Width, size.Height);
            }
        }

        private Renderer Renderer
        {
            get
            {
                if (this.renderer == null)
                {
                    this.renderer = new Renderer(this.data);
                    this.renderer.PrepareRender();
                }
                return this.renderer;
            }
        }

        internal override void Draw(DrawArgs args)
        {
            RectangleF art = this.Renderer.Get2DBounds(), rc = this.Rectangle;
            // Skipping empty boxes also keeps the scale factors below from dividing by zero.
            if (art.Width <= 0 || art.Height <= 0 || rc.Width <= 0 || rc.Height <= 0)
                return;
            GraphicsState state = this.BeginRotation(args.G);
            // Transforms apply to points in reverse order: art points are shifted so the art's
            // top-left sits at the origin, then scaled to the rectangle's size, then moved to the
            // rectangle's top-left.
            args.G.TranslateTransform(rc.X, rc.Y);
            args.G.ScaleTransform(rc.Width / art.Width, rc.Height / art.Height);
            args.G.TranslateTransform(-art.X, -art.Y);
            this.Renderer.Render(args.G);
            args.G.Restore(state);
        }

        #region IChunkSerializable メンバ

        protected new enum ChunkID : ushort
        {
            Data = 2001,
            End = 3001,
        }

        public override void OnWriteChunk(ChunkStream stream)
        {
            base.OnWriteChunk(stream);
            stream.WriteSerializableChunk((ushort)ChunkID.Data, this.data);
        }

        public override void OnReadChunk(BinaryStream stream, ushort id, int length, object param)
        {
            switch ((ChunkID)id)
            {
                case ChunkID.Data:
                    // The chunk is read into the existing data object, so a renderer built from
                    // its earlier contents is dropped here.
                    ChunkSerializer.ReadChunkStart(stream, length, this.data, null);
                    this.renderer = null;
                    break;
                default:
                    base.OnReadChunk(stream, id, length, param);
                    break;
            }
        }

        #endregion
    }
}

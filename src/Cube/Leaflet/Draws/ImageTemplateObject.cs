/*
 * A frame that shows another rectangular object bound to it. When nothing is bound, the frame
 * draws a dashed outline and a prompt text, and only in edit mode. Each move, location change and
 * anchor drag of the frame is followed by fitting the bound object into it, keeping that object's
 * aspect ratio and copying the frame's angle. The frame owns the bound object: it disposes it, and
 * it writes the object's kind and contents as separate chunks. On read it creates a new object of
 * the stored kind and fills it.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using TelbeRo.Common.File;

namespace TelbeRo.Cube.Leaflet.Draws
{
    /// <summary>
    /// テンプレートの画像枠。落とされたオブジェクトを結び付けて表示する。
    /// </summary>
    internal class ImageTemplateObject : RectangularObject
    {
        /// <summary>
        /// Owned by the frame; released in Dispose and again before each read.
        /// </summary>
        private RectangularObject bindedObject;

        internal override DrawObjectKind Kind
        {
            get { return DrawObjectKind.ImageTemplate; }
        }

        /// <summary>結び付けられたオブジェクト。枠を破棄すると一緒に破棄される。</summary>
        internal RectangularObject BindedObject
        {
            get { return this.bindedObject; }
            set { this.bindedObject = value; }
        }

        /// <summary>空の枠に出す案内の文字</summary>
        internal string Text { get; set; } = "";

        /// <summary>
        /// 結び付けられたオブジェクトを描画する。空の枠は画面の上でだけ点線と案内の文字で示す。
        /// </summary>
        internal override void Draw(DrawArgs args)
        {
            if (this.bindedObject != null)
            {
                // The bound object draws with its own rectangle and angle, which FitBindedObject
                // keeps in line with the frame.
                this.bindedObject.Draw(args);
            }
            else if (args.Mode == DrawMode.Edit)
            {
                GraphicsState state = this.BeginRotation(args.G);
                RectangleF rc = this.Rectangle;
                // A pen of width 0 draws one device pixel wide at any zoom.
                using (Pen pen = new Pen(Color.Gray, 0) { DashStyle = DashStyle.Dash })
                {
                    args.G.DrawRectangle(pen, rc.X, rc.Y, rc.Width, rc.Height);
                }
                // 5 mm characters, smaller in a small frame.
                using (Font font = new Font(FontFamily.GenericSansSerif, System.Math.Min(50, rc.Height / 4), GraphicsUnit.World))
                using (StringFormat format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                {
                    // The text is centred both ways in the frame. The font height is min(50,
                    // height / 4), so a frame 120 high gets letters 30 high.
                    args.G.DrawString(this.Text, font, Brushes.Gray, rc, format);
                }
                args.G.Restore(state);
            }
        }

        /// <summary>
        /// 結び付けたオブジェクトを、縦横比を保って枠の中央いっぱいに置き直す。
        /// </summary>
        internal void FitBindedObject()
        {
            if (this.bindedObject != null)
            {
                // The bound object's current size is passed in as the shape to keep, and the
                // fitted rectangle replaces its rectangle.
                this.bindedObject.Rectangle = TelbeRo.Common.Utility.GetMaxRect(this.Rectangle, this.bindedObject.Rectangle.Size, true);
                this.bindedObject.Angle = this.Angle;
            }
        }

        // The bound object moves, resizes and turns with its frame.
        internal override void Offset(float dx, float dy)
        {
            base.Offset(dx, dy);
            this.FitBindedObject();
        }

        internal override void SetLocationBounds(RectangleF rect)
        {
            base.SetLocationBounds(rect);
            this.FitBindedObject();
        }

        internal override void MoveAnchor(Anchor anchor, PointF pt)
        {
            base.MoveAnchor(anchor, pt);
            this.FitBindedObject();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                TelbeRo.Common.Utility.ReleaseObj(ref this.bindedObject);
            base.Dispose(disposing);
        }

        #region IChunkSerializable メンバ

        protected new enum ChunkID : ushort
        {
            BindedObjectKind = 2001,
            BindedObject = 2002,
            Text = 2003,
            End = 3001,
        }

        public override void OnWriteChunk(ChunkStream stream)
        {
            base.OnWriteChunk(stream);
            stream.WriteStringChunk((ushort)ChunkID.Text, this.Text);
            // 結び付けられたオブジェクトは、種類を先に書いてから中身を入れ子で書く。
            if (this.bindedObject != null)
            {
                // The kind is written before the contents, so a reader can create the object
                // before its contents chunk arrives.
                stream.WriteUshortChunk((ushort)ChunkID.BindedObjectKind, (ushort)this.bindedObject.Kind);
                stream.WriteSerializableChunk((ushort)ChunkID.BindedObject, this.bindedObject);
            }
        }

        public override void OnReadReady()
        {
            // Read back over an existing frame (undo), a frame stored empty stays empty.
            TelbeRo.Common.Utility.ReleaseObj(ref this.bindedObject);
            base.OnReadReady();
        }

        public override void OnReadChunk(BinaryStream stream, ushort id, int length, object param)
        {
            switch ((ChunkID)id)
            {
                case ChunkID.BindedObjectKind:
                    // A kind that does not give a RectangularObject leaves bindedObject null, and
                    // the contents chunk that follows is then not read into anything.
                    this.bindedObject = CreateFromKind((DrawObjectKind)stream.ReadUshort()) as RectangularObject;
                    break;
                case ChunkID.BindedObject:
                    if (this.bindedObject != null)
                        ChunkSerializer.ReadChunkStart(stream, length, this.bindedObject, null);
                    break;
                case ChunkID.Text:
                    this.Text = stream.ReadString(length);
                    break;
                default:
                    base.OnReadChunk(stream, id, length, param);
                    break;
            }
        }

        #endregion
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

using TelbeRo.Common;
using TelbeRo.Common.File;

namespace TelbeRo.Cube.Common.Drawing.ImageEffects {
    /// <summary>
    /// Implementation of the image processing for "Triming".
    /// </summary>
    internal class TrimmingImageEffector : ImageEffector {
        /// <summary>
        /// Constructor with specifying bitmap. The rectangle region is defined from specifying bitmap.
        /// </summary>
        /// <param name="bmp">The bitmap to be specified.</param>
        internal TrimmingImageEffector(Bitmap bmp=null)
        {
            // Shape is created here through the kind. The ShapeKind getter and the other members
            // dereference Shape, so it must not be left null. Without a bitmap, Rectangle and
            // BitmapSize stay empty, and IsEffective then treats the rectangle as full size.
            ShapeKind = ShapeKind.Rectangle;

            // Setup from original bitmap.
            if (bmp != null) {
                Rectangle = new Rectangle(0, 0, bmp.Width, bmp.Height);
                BitmapSize = bmp.Size;
            }
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="other">The source trimming image effector.</param>
        internal TrimmingImageEffector(TrimmingImageEffector other)
            : base(other)
        {
            Rectangle = other.Rectangle;
            BitmapSize = other.BitmapSize;
            // The copy gets its own clone of the Shape instead of sharing the source's instance.
            Shape = other.Shape.Clone();
        }

        /// <summary>
        /// Read-only data that indicates the effector generates an effective image or not.
        /// </summary>
        internal override bool IsEffective
        {
            get
            {
                if (!Enabled) {
                    return false;
                }

                // A rectangle covering the whole bitmap changes nothing, so the effect is skipped.
                // Any other shape always counts as effective, even at full size.
                if (ShapeKind == ShapeKind.Rectangle) {
                    if (Rectangle == new Rectangle(0, 0, BitmapSize.Width, BitmapSize.Height)) {
                        return false;
                    }
                }

                return true;
            }
        }

        /// <summary>
        /// Gets or sets the kind of shape.
        /// </summary>
        internal ShapeKind ShapeKind
        {
            get
            {
                return Shape.Kind;
            }
            set
            {
                // Replaces the whole Shape, so the parameters are reset to those of the new kind,
                // even when the kind is unchanged.
                Shape = Shape.FromKind(value);
            }
        }

        /// <summary>
        /// Gets or sets the shape.
        /// </summary>
        internal Shape Shape
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets or sets the rectangle region where the image is trimmed.
        /// </summary>
        internal Rectangle Rectangle
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the size of bitmap.
        /// </summary>
        internal Size BitmapSize
        {
            get;
            set;
        }

        #region Anchor

        /// <summary>
        /// Gets the enumerable object that can iterate each anchor on UI.
        /// </summary>
        internal IEnumerable<Anchor> Anchors
        {
            get
            {
                var rc = Rectangle;

                // Corners and edges.
                yield return new Anchor(AnchorID.TopLeft, new Point(rc.Left, rc.Top));
                // Midpoints use integer division. For example, Left 10 and Right 21 give 15.
                yield return new Anchor(AnchorID.Top, new Point((rc.Left + rc.Right) / 2, rc.Top));
                yield return new Anchor(AnchorID.TopRight, new Point(rc.Right, rc.Top));
                yield return new Anchor(AnchorID.Right, new Point(rc.Right, (rc.Top + rc.Bottom) / 2));
                yield return new Anchor(AnchorID.BottomRight, new Point(rc.Right, rc.Bottom));
                yield return new Anchor(AnchorID.Bottom, new Point((rc.Left + rc.Right) / 2, rc.Bottom));
                yield return new Anchor(AnchorID.BottomLeft, new Point(rc.Left, rc.Bottom));
                yield return new Anchor(AnchorID.Left, new Point(rc.Left, (rc.Top + rc.Bottom) / 2));
 
                // Shape's own anchors.
                foreach(var a in Shape.GetAnchors(rc)) {
                    yield return a;
                }
            }
        }

        /// <summary>
        /// Moves the specified anchor to the specified point.
        /// </summary>
        /// <param name="anchorID">The anchor to be moved.</param>
        /// <param name="newPoint">The destination point.</param>
        internal void MoveAnchor(AnchorID anchorID, Point newPoint)
        {
            var xMovable = false;
            var yMovable = false;
            var xyShrink = false;
            var xyExpand = false;

            // TopRight moves the top edge and the right edge. xyShrink adjusts Right and xyExpand
            // adjusts Bottom.
            switch (anchorID) {
                case AnchorID.TopLeft:
                    yMovable = xMovable = true;
                    break;
                case AnchorID.Top:
                    yMovable = true;
                    break;
                case AnchorID.TopRight:
                    yMovable = xyShrink = true;
                    break;
                case AnchorID.Right:
                    xyShrink = true;
                    break;
                case AnchorID.BottomRight:
                    xyExpand = xyShrink = true;
                    break;
                case AnchorID.Bottom:
                    xyExpand = true;
                    break;
                case AnchorID.BottomLeft:
                    xyExpand = xMovable = true;
                    break;
                case AnchorID.Left:
                    xMovable = true;
                    break;
                default:
                    // Shape-specific anchors only change the shape's own state. All flags stay
                    // false, so Rectangle is left as is.
                    Shape.MoveAnchor(anchorID, Rectangle, newPoint);
                    break;
            }

            // Update Rectangle by moving of anchor.
            if (xMovable) {
                var rc = Rectangle;
                Rectangle = Rectangle.FromLTRB(newPoint.X.Clipping(0, rc.Right - 1), rc.Top, rc.Right, rc.Bottom);
            }
            if (yMovable) {
                var rc = Rectangle;
                Rectangle = Rectangle.FromLTRB(rc.Left, newPoint.Y.Clipping(0, rc.Bottom - 1), rc.Right, rc.Bottom);
            }
            // Right stays between one pixel right of Left and the bitmap width, so this drag
            // cannot push the rectangle past the bitmap.
            if (xyShrink) {
                var rc = Rectangle;
                Rectangle = Rectangle.FromLTRB(rc.Left, rc.Top, newPoint.X.Clipping(rc.Left + 1, BitmapSize.Width), rc.Bottom);
            }
            // Bottom gets the same bound, between one pixel below Top and the bitmap height.
            if (xyExpand) {
                var rc = Rectangle;
                Rectangle = Rectangle.FromLTRB(rc.Left, rc.Top, rc.Right, newPoint.Y.Clipping(rc.Top + 1, BitmapSize.Height));
            }
        }

        /// <summary>
        /// Saves all anchor.
        /// </summary>
        /// <returns>
        /// The object that contains all values of anchors and existing shape.
        /// </returns>
        internal object SaveAnchor()
        {
            return new AnchorSaved {
                Rect = Rectangle,
                ShapeParams = Shape.Params.ToArray(),
            };
        }

        /// <summary>
        /// Restores all anchor.
        /// </summary>
        /// <param name="saved">An object that was returned from SaveAnchor method.</param>
        internal void RestoreAnchor(object saved)
        {
            // Throws InvalidCastException for anything not returned by SaveAnchor. Only the
            // rectangle and the parameter values come back, not the shape kind, so restore against
            // the same kind that was saved.
            var savedAnchor = (AnchorSaved)saved;

            Rectangle = savedAnchor.Rect;
            // Refills the existing list in place.
            Shape.Params.Clear();
            Shape.Params.AddRange(savedAnchor.ShapeParams);
        }

        /// <summary>
        /// Object of all anchor values.
        /// </summary>
        private class AnchorSaved {
            internal Rectangle Rect;
            internal float[] ShapeParams;
        }

        #endregion

        /// <summary>
        /// Clones this effector.
        /// </summary>
        /// <returns>Cloned effector.</returns>
        internal TrimmingImageEffector Clone()
        {
            return new TrimmingImageEffector(this);
        }

        /// <summary>
        /// Creates the path of triming region.
        /// </summary>
        /// <returns>Created path of triming region.</returns>
        internal GraphicsPath CreatePath()
        {
            return Shape.CreatePath(Rectangle);
        }

        /// <summary>
        /// Gets progress length of this image effector.
        /// </summary>
        /// <param name="bmp">The Bitmap object to be processed.</param>
        /// <returns>The progress length.</returns>
        internal override int GetProgressLength(Bitmap bmp)
        {
            // One step, matching the single IncProgressPos call in ExecuteImplement.
            if (IsEffective) {
                return 1;
            } else {
                return 0;
            }
        }

        /// <summary>
        /// Executes image effect for the specified bitmap.
        /// </summary>
        /// <param name="bmp">The source Bitmap to apply effects.</param>
        /// <param name="progress">The IImageEffectProgress class to perform the progress bar behavior.</param>
        /// <returns>
        /// The result of the image effect. This will be null if the giving Bitmap is not changed or executed processing is aborted.
        /// </returns>
        protected override Bitmap ExecuteImplement(Bitmap bmp, IImageEffectProgress progress)
        {
            if (!IsEffective) {
                return null;
            }

            var rc = Rectangle;
            var dstRect = new Rectangle(0, 0, rc.Width, rc.Height);

            // An alpha channel is needed so areas outside a non-rectangular shape can be cleared
            // to transparent.
            var dst = new Bitmap(rc.Width, rc.Height, PixelFormat.Format32bppArgb);
            using (var dstGraphics = Graphics.FromImage(dst)) {
                // Copies the trimmed region to the origin, so the result is exactly rc.Width by
                // rc.Height.
                dstGraphics.DrawImage(bmp, dstRect, rc, GraphicsUnit.Pixel);

                if (ShapeKind != TelbeRo.Cube.Common.Drawing.ImageEffects.ShapeKind.Rectangle) {
                    // The drawn pixels are copied into a brush before clearing, because dst is
                    // both the source and the target. The path is built on dstRect at the origin,
                    // which lines it up with the untranslated texture.
                    using (var srcDup = new Bitmap(dst))
                    using (var srcBrush = new TextureBrush(srcDup))
                    using (var path = Shape.CreatePath(dstRect)) {
                        dstGraphics.SmoothingMode = SmoothingMode.HighQuality;
                        dstGraphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
                        dstGraphics.Clear(Color.Transparent);
                        dstGraphics.FillPath(srcBrush, path);
                    }
                }
            }

            // Increment progress position for each bitmap.
            progress.IncProgressPos();

            // The new bitmap is not disposed here; the caller owns it.
            return dst;
        }

        /// <summary>
        /// Tests the anchor colliding with the specified position.
        /// </summary>
        /// <param name="position">The position where mouse cursor is located at the current time.</param>
        /// <param name="anchorSize">The size of the anchor. This is usually the size of mouse cursor.</param>
        /// <returns>Colliding anchor, or null if no anchors are collided.</returns>
        internal Anchor AnchorHitTest(Point position, Size anchorSize)
        {
            var anchors = Anchors
                .Where(a => {
                    var p = a.Position;
                    // The hit box is centred on the anchor. With a 16x16 size, an anchor at
                    // (50,50) is hit from (42,42) to (57,57), since Contains excludes the right
                    // and bottom edges.
                    return new Rectangle(
                        p.X - anchorSize.Width / 2,
                        a.Position.Y - anchorSize.Height / 2,
                        anchorSize.Width,
                        anchorSize.Height).Contains(position);
                })
                .OrderBy(a => {
                    var p = a.Position;
                    int x = p.X - position.X;
                    int y = a.Position.Y - position.Y;
                    return Math.Sqrt(x * x + y * y);
                })
                .ToArray();

            // Special select with this order.
            var select = anchors.FirstOrDefault(x => x.ID == AnchorID.Change);
            if (select != null) {
                return select;
            }

            // Choose nearest anchor.
            return anchors.FirstOrDefault();
        }

        /// <summary>
        /// ChunkStream ID definition for this class implementation.
        /// </summary>
        protected enum ChunkID : ushort {
            /// <summary>
            /// Chunk ID number for ShapeKind.
            /// </summary>
            ShapeKind = 1000,
            /// <summary>
            /// Chunk ID number for Shape's parameters.
            /// </summary>
            ShapeParams = 1001,
            /// <summary>
            /// Chunk ID number for Rectangle.
            /// </summary>
            Rectangle = 1002,
            /// <summary>
            /// Chunk ID number for BitmapSize.
            /// </summary>
            BitmapSize = 1003
        }

        /// <summary>
        /// Writes the chunk to the stream.
        /// </summary>
        /// <param name="stream">
        /// The ChunkStream to which the data is written.
        /// </param>
        public override void OnWriteChunk(ChunkStream stream)
        {
            base.OnWriteChunk(stream);

            // Chunk IDs are stored in the stream, so their values must stay fixed for saved data
            // to read back.
            stream.WriteIntChunk((ushort)ChunkID.ShapeKind, (int)ShapeKind);

            stream.WriteChunkBegin((ushort)ChunkID.ShapeParams);
            foreach (float param in Shape.Params) {
                float x = (float)param;
                stream.WriteFloat(x);
            }
            stream.WriteChunkEnd();

            stream.WriteRectangleChunk((ushort)ChunkID.Rectangle, Rectangle);
            stream.WriteSizeChunk((ushort)ChunkID.BitmapSize, BitmapSize);
        }

        /// <summary>
        /// Reads the chunk from the stream.
        /// </summary>
        /// <param name="stream">The BinaryStream from which the data is being read.</param>
        /// <param name="id">The chunk ID.</param>
        /// <param name="length">The data length of the chunk.</param>
        /// <param name="param">The parameter that is specified at reading.</param>
        public override void OnReadChunk(BinaryStream stream, ushort id, int length, object param)
        {
            switch ((ChunkID)id) {
                // Chunk ID number for ShapeKind.
                case ChunkID.ShapeKind:
                    // ShapeKind must be read before ShapeParams, because setting the kind replaces
                    // Shape with a fresh one and drops any parameters already read. OnWriteChunk
                    // writes them in this order.
                    ShapeKind = (ShapeKind)stream.ReadInt();
                    break;

                // Chunk ID number for Shape's parameters.
                case ChunkID.ShapeParams:
                    // Each parameter is written as one 4-byte float, so a 12-byte chunk holds 3
                    // values. Values beyond Shape.ParamCount are still read so the whole chunk is
                    // consumed, then discarded. Parameters missing from the chunk keep the new
                    // shape's values.
                    var paramCount = length / 4;
                    for (int i = 0; i < paramCount; ++i) {
                        float val = stream.ReadFloat();
                        if (i < Shape.ParamCount) {
                            Shape.Params[i] = val;
                        }
                    }
                    break;

                // Chunk ID number for Rectangle.
                case ChunkID.Rectangle:
                    Rectangle = stream.ReadRectangle();
                    break;

                // Chunk ID number for BitmapSize.
                case ChunkID.BitmapSize:
                    BitmapSize = stream.ReadSize();
                    break;

                default:
                    base.OnReadChunk(stream, id, length, param);
                    break;
            }
        }
    }
}

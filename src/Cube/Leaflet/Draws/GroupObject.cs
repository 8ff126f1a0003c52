/*
 * Treats a list of draw objects as one object. Drawing, hit testing and moving are passed to each
 * member, and both kinds of bounds are the union of the members' bounds. Setting the location only
 * offsets the members, so the group keeps its size. The members are saved as one nested chunk.
 * When the read members match the current ones kind for kind, in order, their state is copied into
 * the existing member objects, and otherwise the list is replaced.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using TelbeRo.Common.File;
using TelbeRo.Cube.Leaflet.Projects;

namespace TelbeRo.Cube.Leaflet.Draws
{
    /// <summary>
    /// グループ。まとめた描画オブジェクトを、ひとつのオブジェクトとして描き、選び、動かす。
    /// 線や回転した図形は外接矩形からは形を戻せないので、大きさを変えるハンドルは持たない。
    /// </summary>
    internal class GroupObject : DrawObject
    {
        internal GroupObject()
        {
            this.DrawObjects = new DrawObjects();
        }

        /// <summary>まとめたオブジェクト (後ろのものほど手前)</summary>
        internal DrawObjects DrawObjects { get; set; }

        internal override DrawObjectKind Kind
        {
            get { return DrawObjectKind.Group; }
        }

        internal override void Draw(DrawArgs args)
        {
            this.DrawObjects.Draw(args);
        }

        /// <summary>
        /// まとめたオブジェクトの領域を合わせた矩形。高さや幅が 0 の線も合わせるので、IsEmpty では判定しない。
        /// </summary>
        private RectangleF Union(Func<DrawObject, RectangleF> bounds)
        {
            // An empty group gives RectangleF.Empty; otherwise Union is folded over all bounds, so
            // (0,0,10,0) and (5,5,5,5) give (0,0,10,10).
            return this.DrawObjects.Count == 0 ? RectangleF.Empty : this.DrawObjects.Select(bounds).Aggregate(RectangleF.Union);
        }

        internal override RectangleF GetBounds()
        {
            return this.Union(obj => obj.GetBounds());
        }

        internal override RectangleF GetLocationBounds()
        {
            return this.Union(obj => obj.GetLocationBounds());
        }

        internal override bool HitTest(PointF pt, Matrix deviceToProjectMatrix)
        {
            // True as soon as any member is hit; an empty group is never hit.
            return this.DrawObjects.Any(obj => obj.HitTest(pt, deviceToProjectMatrix));
        }

        internal override void Offset(float dx, float dy)
        {
            foreach (DrawObject obj in this.DrawObjects)
                obj.Offset(dx, dy);
        }

        /// <summary>
        /// 配置の基準になる領域の左上を rect の左上に動かす。大きさは変えない。
        /// </summary>
        internal override void SetLocationBounds(RectangleF rect)
        {
            RectangleF rc = this.GetLocationBounds();
            // Moves by the difference of the top-left corners. Members whose union starts at
            // (30,40), with rect at (10,10), get Offset(-20,-30).
            this.Offset(rect.X - rc.X, rect.Y - rc.Y);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                this.DrawObjects.Dispose();
            base.Dispose(disposing);
        }

        #region IChunkSerializable メンバ

        protected new enum ChunkID : ushort
        {
            DrawObjects = 1001,
            End = 2001,
        }

        public override void OnWriteChunk(ChunkStream stream)
        {
            base.OnWriteChunk(stream);
            stream.WriteSerializableChunk((ushort)ChunkID.DrawObjects, this.DrawObjects);
        }

        public override void OnReadChunk(BinaryStream stream, ushort id, int length, object param)
        {
            switch ((ChunkID)id)
            {
                case ChunkID.DrawObjects:
                    var read = new DrawObjects();
                    ChunkSerializer.ReadChunkStart(stream, length, read, null);
                    // Same count and same kind at every index means each read member can be copied
                    // into the member at that index.
                    if (read.Select(obj => obj.Kind).SequenceEqual(this.DrawObjects.Select(obj => obj.Kind)))
                    {
                        // 元に戻すとき、やり直すときは、今のメンバーに読み戻す。ほかのコマンドが覚えているメンバーを取り替えないため。
                        for (int i = 0; i < read.Count; i++)
                        {
                            // Each read member is serialized to memory and read back into the live
                            // member, so that object takes the read state and stays the same
                            // instance.
                            var chunk = new MemoryStream();
                            ChunkSerializer.Serialize(chunk, "", read[i]);
                            ChunkSerializer.Unserialize(chunk.ToArray(), "", this.DrawObjects[i]);
                        }
                        // The temporary list is no longer needed once its state has been copied.
                        read.Dispose();
                    }
                    else
                    {
                        // When the kinds differ, the old members are disposed and the read list
                        // becomes the group's own.
                        this.DrawObjects.Dispose();
                        this.DrawObjects = read;
                    }
                    break;
                default:
                    base.OnReadChunk(stream, id, length, param);
                    break;
            }
        }

        #endregion
    }
}

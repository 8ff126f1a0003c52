/*
 * Records the selected objects' content as serialized chunks before and after a change, and
 * restores it by reading those chunks back into the same object instances. The constructor fixes
 * the object set and the before states. ExecuteForDrawObject applies the optional change, or
 * accepts changes already made, and captures the after states; Undo and Redo each reload one set.
 * Redraw bounds are collected both before and after, so the area an object left and the area it
 * moved to are both repainted.
 */
using System;
using System.IO;
using System.Linq;
using TelbeRo.Common.File;
using TelbeRo.Cube.Leaflet.Draws;
using TelbeRo.Cube.Leaflet.Forms;
using TelbeRo.Cube.Leaflet.Projects;

namespace TelbeRo.Cube.Leaflet.Commands.DrawObjectCommand
{
    /// <summary>
    /// 選択された描画オブジェクトの中身 (位置、大きさ、向き、書式など) を変えるコマンド。
    /// 前と後の中身をチャンクの形で覚えておき、元に戻すときとやり直すときに読み戻す。
    /// </summary>
    class ChangeCommand : DrawObjectCommand
    {
        private DrawObject[] drawObjects;
        private byte[][] before;
        private byte[][] after;
        private Action<DrawObject> change;

        /// <summary>
        /// 今の選択の中身を覚える。change が null のときは、この後 Execute までに変えられた結果を覚える。
        /// </summary>
        internal ChangeCommand(Project project, EditView editView, Action<DrawObject> change) : base(project, editView)
        {
            this.change = change;
            this.drawObjects = SelectedDrawObjects.ToArray();
            this.before = this.drawObjects.Select(Save).ToArray();
        }

        private static byte[] Save(DrawObject obj)
        {
            var stream = new MemoryStream();
            ChunkSerializer.Serialize(stream, "", obj);
            return stream.ToArray();
        }

        private void Load(byte[][] states, DrawObjectCommandUpdater updater)
        {
            updater.RestoreSelection();
            updater.AddSelectionBounds(this.drawObjects);
            for (int i = 0; i < this.drawObjects.Length; i++)
                ChunkSerializer.Unserialize(states[i], "", this.drawObjects[i]);
            UpdateEffects();
            updater.AddSelectionBounds(this.drawObjects);
        }

        internal override void ExecuteForDrawObject(DrawObjectCommandUpdater updater)
        {
            SaveSelection();
            updater.AddSelectionBounds(this.drawObjects);
            if (this.change != null)
                Array.ForEach(this.drawObjects, this.change);
            UpdateEffects();
            // The after states are taken only here; Redo replays them rather than running change
            // again.
            this.after = this.drawObjects.Select(Save).ToArray();
            // Example: an object moved from (0,0,10,10) to (20,0,10,10) gives Bounds (0,0,30,10).
            updater.AddSelectionBounds(this.drawObjects);
        }

        /// <summary>
        /// 変わったオブジェクトの効果 (影や映り込み) の画像を作り直させる。
        /// </summary>
        private void UpdateEffects()
        {
            foreach (DrawObject obj in this.drawObjects.Where(obj => obj.Effect != null))
                obj.Effect.Update = true;
        }

        internal override void UndoForDrawObject(DrawObjectCommandUpdater updater)
        {
            Load(this.before, updater);
        }

        internal override void RedoForDrawObject(DrawObjectCommandUpdater updater)
        {
            Load(this.after, updater);
        }
    }
}

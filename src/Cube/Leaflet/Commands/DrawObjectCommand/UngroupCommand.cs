/*
 * Ungroups the first selected object, which must be a GroupObject, by replacing it on the page
 * with its members at the same index and selecting them. Undo moves the same number of objects
 * from that index back into the group and puts the group there again.
 */
using System.Linq;
using TelbeRo.Cube.Leaflet.Draws;
using TelbeRo.Cube.Leaflet.Forms;
using TelbeRo.Cube.Leaflet.Projects;

namespace TelbeRo.Cube.Leaflet.Commands.DrawObjectCommand
{
    /// <summary>
    /// 選択されたグループを解くコマンド。まとめていたオブジェクトをグループのあった所に戻して選択する。
    /// </summary>
    class UngroupCommand : DrawObjectCommand
    {
        /// <summary>グループのあったインデックス</summary>
        private int groupIndex;
        private GroupObject group;
        /// <summary>グループから出したオブジェクトの数</summary>
        private int count;

        internal UngroupCommand(Project project, EditView editView) : base(project, editView) { }

        internal override void ExecuteForDrawObject(DrawObjectCommandUpdater updater)
        {
            SaveSelection();
            // Only the first selection index is used, and the cast throws if the object there is
            // not a group.
            this.groupIndex = DrawObjectSelection[0];
            this.group = (GroupObject)Project.CurPage.DrawObjects[this.groupIndex];
            RedoForDrawObject(updater);
        }

        internal override void UndoForDrawObject(DrawObjectCommandUpdater updater)
        {
            // グループを解いた後に変えられたオブジェクトも、そのままグループに入れ直す。
            DrawObjects drawObjects = Project.CurPage.DrawObjects;
            this.group.DrawObjects.AddRange(drawObjects.GetRange(this.groupIndex, this.count));
            drawObjects.RemoveRange(this.groupIndex, this.count);
            drawObjects.Insert(this.groupIndex, this.group);
            updater.RestoreSelection();
            updater.AddSelectionBounds(new[] { this.group });
        }

        internal override void RedoForDrawObject(DrawObjectCommandUpdater updater)
        {
            DrawObjects drawObjects = Project.CurPage.DrawObjects;
            updater.AddSelectionBounds(new[] { this.group });
            // count is recorded here and read by Undo, so Undo relies on a Redo having run first.
            this.count = this.group.DrawObjects.Count;
            drawObjects.RemoveAt(this.groupIndex);
            drawObjects.InsertRange(this.groupIndex, this.group.DrawObjects);
            // 出したオブジェクトはページのものなので、空のグループが破棄しても残る。
            this.group.DrawObjects.Clear();
            var selection = new DrawObjectSelection();
            // Example: a group at index 2 with 3 members leaves them at 2, 3 and 4, and the
            // selection becomes {2,3,4}.
            selection.AddRange(Enumerable.Range(this.groupIndex, this.count));
            Project.Selection = selection;
        }
    }
}

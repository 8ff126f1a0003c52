/*
 * Deletes the selected objects by removing their indices from the page, and keeps the objects in
 * selection order until undo puts them back.
 */
using System.Collections.Generic;
using System.Linq;
using TelbeRo.Cube.Leaflet.Draws;
using TelbeRo.Cube.Leaflet.Forms;
using TelbeRo.Cube.Leaflet.Projects;

namespace TelbeRo.Cube.Leaflet.Commands.DrawObjectCommand
{
    /// <summary>
    /// 選択された描画オブジェクトを削除するコマンド
    /// </summary>
    class DeleteCommand : DrawObjectCommand
    {
        private List<DrawObject> deleted = new List<DrawObject>();

        internal DeleteCommand(Project project, EditView editView) : base(project, editView) { }

        internal override void ExecuteForDrawObject(DrawObjectCommandUpdater updater)
        {
            SaveSelection();
            RedoForDrawObject(updater);
        }

        internal override void UndoForDrawObject(DrawObjectCommandUpdater updater)
        {
            updater.RestoreSelection();
            // Ascending, so each object goes back to the index it had.
            var pairs = DrawObjectSelection.Zip(this.deleted, (index, obj) => new { index, obj }).OrderBy(p => p.index);
            foreach (var pair in pairs)
                Project.CurPage.DrawObjects.Insert(pair.index, pair.obj);
            // Emptying the list hands the objects back to the page, so Dispose no longer disposes
            // them.
            this.deleted.Clear();
            updater.AddSelectionBounds(SelectedDrawObjects);
        }

        internal override void RedoForDrawObject(DrawObjectCommandUpdater updater)
        {
            updater.RestoreSelection();
            this.deleted.AddRange(SelectedDrawObjects);
            updater.AddSelectionBounds(this.deleted);
            // Descending order keeps the indices valid: for selection {1,3}, removing 1 first
            // would shift the object at 3 to 2.
            foreach (int index in DrawObjectSelection.OrderByDescending(i => i))
                Project.CurPage.DrawObjects.RemoveAt(index);
            Project.Selection = new DrawObjectSelection();
        }

        protected override void Dispose(bool disposing)
        {
            // Deleted objects that were not given back belong to this command alone.
            if (disposing)
                this.deleted.ForEach(obj => obj.Dispose());
            base.Dispose(disposing);
        }
    }
}

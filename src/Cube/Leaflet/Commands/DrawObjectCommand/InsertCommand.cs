/*
 * Inserts objects at the end of the page's list and selects only them; undo removes them again and
 * restores the earlier selection. The inserted flag records whether the page or this command owns
 * the objects, which decides what Dispose releases.
 */
using System.Collections.Generic;
using System.Linq;
using TelbeRo.Cube.Leaflet.Draws;
using TelbeRo.Cube.Leaflet.Forms;
using TelbeRo.Cube.Leaflet.Projects;

namespace TelbeRo.Cube.Leaflet.Commands.DrawObjectCommand
{
    /// <summary>
    /// 描画オブジェクトをページのいちばん手前に置いて、それだけを選択するコマンド
    /// </summary>
    class InsertCommand : DrawObjectCommand
    {
        private List<DrawObject> drawObjects;
        private bool inserted;

        internal InsertCommand(Project project, EditView editView, params DrawObject[] drawObjects) : base(project, editView)
        {
            this.drawObjects = drawObjects.ToList();
        }

        internal override void ExecuteForDrawObject(DrawObjectCommandUpdater updater)
        {
            SaveSelection();
            RedoForDrawObject(updater);
        }

        internal override void UndoForDrawObject(DrawObjectCommandUpdater updater)
        {
            // Bounds are collected before removal so the vacated area is repainted.
            updater.AddSelectionBounds(this.drawObjects);
            // Objects are removed by reference, so they are found wherever they now sit in the
            // list.
            this.drawObjects.ForEach(obj => Project.CurPage.DrawObjects.Remove(obj));
            this.inserted = false;
            updater.RestoreSelection();
        }

        internal override void RedoForDrawObject(DrawObjectCommandUpdater updater)
        {
            DrawObjects drawObjects = Project.CurPage.DrawObjects;
            var selection = new DrawObjectSelection();
            // The indices are taken from Count before AddRange: with 5 objects on the page and 2
            // inserted, the selection is {5,6}.
            selection.AddRange(Enumerable.Range(drawObjects.Count, this.drawObjects.Count));
            drawObjects.AddRange(this.drawObjects);
            this.inserted = true;
            Project.Selection = selection;
            updater.AddSelectionBounds(this.drawObjects);
        }

        protected override void Dispose(bool disposing)
        {
            // Objects taken back off the page belong to this command alone.
            if (disposing && !this.inserted)
                this.drawObjects.ForEach(obj => obj.Dispose());
            base.Dispose(disposing);
        }
    }
}

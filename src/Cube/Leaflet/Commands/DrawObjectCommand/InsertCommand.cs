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
        private DrawObject drawObject;
        private bool inserted;

        internal InsertCommand(Project project, EditView editView, DrawObject drawObject) : base(project, editView)
        {
            this.drawObject = drawObject;
        }

        internal override void ExecuteForDrawObject(DrawObjectCommandUpdater updater)
        {
            SaveSelection();
            RedoForDrawObject(updater);
        }

        internal override void UndoForDrawObject(DrawObjectCommandUpdater updater)
        {
            updater.AddSelectionBounds(new[] { this.drawObject });
            Project.CurPage.DrawObjects.Remove(this.drawObject);
            this.inserted = false;
            updater.RestoreSelection();
        }

        internal override void RedoForDrawObject(DrawObjectCommandUpdater updater)
        {
            DrawObjects drawObjects = Project.CurPage.DrawObjects;
            drawObjects.Add(this.drawObject);
            this.inserted = true;
            var selection = new DrawObjectSelection();
            selection.Add(drawObjects.Count - 1);
            Project.Selection = selection;
            updater.AddSelectionBounds(new[] { this.drawObject });
        }

        protected override void Dispose(bool disposing)
        {
            // An object taken back off the page belongs to this command alone.
            if (disposing && !this.inserted)
                TelbeRo.Common.Utility.ReleaseObj(ref this.drawObject);
            base.Dispose(disposing);
        }
    }
}

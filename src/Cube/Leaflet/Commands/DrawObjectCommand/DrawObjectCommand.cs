/*
 * Base for commands on the current page's selected objects. Execute, Undo and Redo each create a
 * fresh DrawObjectCommandUpdater and let the subclass change the page and add the bounds it
 * touched. They then raise one DataChanged with the DrawObjects and Selection flags and the
 * collected rectangle. Subclasses call SaveSelection during execution so that undo can return to
 * the same selection indices through the updater.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelbeRo.Cube.Leaflet.Draws;
using TelbeRo.Cube.Leaflet.Forms;
using TelbeRo.Cube.Leaflet.Projects;

namespace TelbeRo.Cube.Leaflet.Commands.DrawObjectCommand
{
    /// <summary>
    /// 現在のページの、選択された描画オブジェクトに対するコマンドの基底クラス
    /// </summary>
    internal abstract class DrawObjectCommand : LeafletCommand
    {
        /// <summary>
        /// Holds a copy of the indices, not the project's selection object, so later changes to
        /// Project.Selection do not alter it.
        /// </summary>
        private DrawObjectSelection savedSelection = new DrawObjectSelection();

        internal DrawObjectCommand(Project project, EditView editView)
        {
            this.Project = project;
        }

        internal Project Project { get; private set; }

        /// <summary>プロジェクトの今の選択。描画オブジェクトの選択でなければ null です。</summary>
        internal DrawObjectSelection DrawObjectSelection
        {
            get { return this.Project.Selection as DrawObjectSelection; }
        }

        /// <summary>選択された描画オブジェクト (選択の順)</summary>
        internal IEnumerable<DrawObject> SelectedDrawObjects
        {
            get
            {
                DrawObjectSelection selection = this.DrawObjectSelection;
                // ToArray fixes the objects at this moment, so later removals from the page do not
                // change the sequence a caller holds.
                return selection == null ? new DrawObject[0] : selection.Select(i => this.Project.CurPage.DrawObjects[i]).ToArray();
            }
        }

        /// <summary>今の選択を記憶する。元に戻すときに DrawObjectCommandUpdater.RestoreSelection で戻す。</summary>
        internal void SaveSelection()
        {
            this.savedSelection.Clear();
            if (this.DrawObjectSelection != null)
                this.savedSelection.AddRange(this.DrawObjectSelection);
        }

        internal void RestoreSelection()
        {
            // A new selection object each time keeps the saved copy from being shared with the
            // project.
            var selection = new DrawObjectSelection();
            selection.AddRange(this.savedSelection);
            this.Project.Selection = selection;
        }

        internal abstract void ExecuteForDrawObject(DrawObjectCommandUpdater updater);
        internal abstract void UndoForDrawObject(DrawObjectCommandUpdater updater);
        internal abstract void RedoForDrawObject(DrawObjectCommandUpdater updater);

        internal override void Execute()
        {
            this.Run(this.ExecuteForDrawObject);
        }

        internal override void Undo()
        {
            this.Run(this.UndoForDrawObject);
        }

        internal override void Redo()
        {
            this.Run(this.RedoForDrawObject);
        }

        /// <summary>
        /// 処理を行ってから、変わった領域をプロジェクトの変更として知らせる。
        /// </summary>
        private void Run(Action<DrawObjectCommandUpdater> action)
        {
            // A new updater per call starts with empty bounds, so an undo does not repaint the
            // area of the earlier execute.
            var updater = new DrawObjectCommandUpdater(this);
            action(updater);
            this.Project.InvokeDataChanged(new DataChangedEventArgs(DataChangedFlag.DrawObjects | DataChangedFlag.Selection) { UpdateRectangle = updater.Bounds });
        }
    }
}

/*
 * Changes the current page's size and fold mode as one step. The constructor records the page and
 * its old values, so undo and redo act on that page even after another page becomes current. Each
 * change raises DataChanged with the Paper flag.
 */
using System.Drawing;
using TelbeRo.Cube.Leaflet.Projects;

namespace TelbeRo.Cube.Leaflet.Commands
{
    /// <summary>
    /// 現在のページの用紙 (大きさと折り方) を変えるコマンド。オブジェクトは動かさない。
    /// </summary>
    internal class PaperCommand : LeafletCommand
    {
        private Project project;
        private Page page;
        private SizeF beforeSize;
        private FoldMode beforeFold;
        private SizeF afterSize;
        private FoldMode afterFold;

        internal PaperCommand(Project project, SizeF size, FoldMode fold)
        {
            this.project = project;
            this.page = project.CurPage;
            this.beforeSize = this.page.Size;
            this.beforeFold = this.page.Fold;
            this.afterSize = size;
            this.afterFold = fold;
        }

        internal override void Execute()
        {
            this.Set(this.afterSize, this.afterFold);
        }

        internal override void Undo()
        {
            this.Set(this.beforeSize, this.beforeFold);
        }

        internal override void Redo()
        {
            this.Set(this.afterSize, this.afterFold);
        }

        private void Set(SizeF size, FoldMode fold)
        {
            this.page.Size = size;
            this.page.Fold = fold;
            this.project.InvokeDataChanged(new DataChangedEventArgs(DataChangedFlag.Paper));
        }
    }
}

/*
 * Changes the back color of the page that is current when the command is built. The constructor
 * records that page and its color; Execute and Redo write the new color, Undo writes the old one,
 * and each write raises DataChanged with the BackColor flag.
 */
using System.Drawing;
using TelbeRo.Cube.Leaflet.Projects;

namespace TelbeRo.Cube.Leaflet.Commands
{
    /// <summary>
    /// 現在のページの背景色を変えるコマンド
    /// </summary>
    internal class BackColorCommand : LeafletCommand
    {
        private Project project;
        private Page page;
        private Color before;
        private Color after;

        internal BackColorCommand(Project project, Color backColor)
        {
            this.project = project;
            this.page = project.CurPage;
            this.before = this.page.BackColor;
            this.after = backColor;
        }

        internal override void Execute()
        {
            this.Set(this.after);
        }

        internal override void Undo()
        {
            this.Set(this.before);
        }

        internal override void Redo()
        {
            this.Set(this.after);
        }

        private void Set(Color backColor)
        {
            this.page.BackColor = backColor;
            this.project.InvokeDataChanged(new DataChangedEventArgs(DataChangedFlag.BackColor));
        }
    }
}

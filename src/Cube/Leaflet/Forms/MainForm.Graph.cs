/*
 * Inserts and edits graph objects through GraphNaviForm. Inserting builds a centred 4:3 box in
 * page coordinates and passes its rounded size to the dialog. The result is inserted with an
 * InsertCommand. Editing reopens the dialog on the object's current data and stores the returned
 * data with a ChangeCommand, so both actions can be undone.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TelbeRo.Common.Forms.UICommands;
using TelbeRo.Cube.Common.Graph;
using TelbeRo.Cube.Leaflet.Commands.DrawObjectCommand;
using TelbeRo.Cube.Leaflet.Draws;
using TelbeRo.Cube.Leaflet.Draws.Texts;

namespace TelbeRo.Cube.Leaflet.Forms
{
    partial class MainForm
    {
        /// <summary>
        /// グラフのコマンドを登録します。
        /// </summary>
        private void InitializeGraphCommands()
        {
            this.uiCommandManager.AddCommandInfo(UICommand.InsertGraph, null, this.OnInsertGraph, false);
        }

        /// <summary>
        /// グラフナビでグラフを作り、ページの中央に置きます。グラフはプロジェクト座標の大きさで作ります。
        /// </summary>
        private void OnInsertGraph(UICommand cmd, object sender, EventArgs e, bool preview)
        {
            SizeF page = this.project.CurPage.Size;
            float width = Math.Min(page.Width, page.Height) / 2;
            // The width is half the page's shorter side and the height is three quarters of that
            // width, centred on the page. For example, a 400 × 300 page gives a 150 × 112.5 box at
            // (125, 93.75).
            var rect = new RectangleF((page.Width - width) / 2, (page.Height - width * 3 / 4) / 2, width, width * 3 / 4);
            using (var form = new GraphNaviForm(Size.Round(rect.Size), null, TextObject.DefaultFontFace))
            {
                if (form.ShowDialog(this) != DialogResult.OK)
                {
                    // On cancel nothing is inserted and no command is recorded.
                    return;
                }
                var graph = new GraphObject { Rectangle = rect, Data = form.GraphData };
                this.commandManager.Execute(new InsertCommand(this.project, this.editView, graph));
            }
        }

        /// <summary>
        /// グラフなら、その編集画面を開いて結果を 1 つのコマンドで設定し、true を返します。
        /// </summary>
        private bool EditGraph(Draws.DrawObject obj)
        {
            var graph = obj as GraphObject;
            if (graph == null)
            {
                return false;
            }
            // The dialog starts from the graph's existing data and its current size rounded to
            // whole units.
            using (var form = new GraphNaviForm(Size.Round(graph.Rectangle.Size), graph.Data))
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    GraphData data = form.GraphData;
                    // The data is captured before the command runs, so the same GraphData object
                    // is set on the object.
                    this.commandManager.Execute(new ChangeCommand(this.project, this.editView, o => ((GraphObject)o).Data = data));
                }
            }
            // This returns true after a cancel as well, telling the caller the object was a graph
            // and has been handled.
            return true;
        }
    }
}

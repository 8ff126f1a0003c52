/*
 * Changes the stacking order of the selected objects, where index 0 is the back and the last index
 * is the front. Execute snapshots the selection and the whole page list and computes the new list
 * with Reorder. Undo and Redo then replace the page's list with one of the two snapshots, and the
 * selection follows the moved objects by looking them up in the new list.
 */
using System.Collections.Generic;
using System.Linq;
using TelbeRo.Cube.Leaflet.Draws;
using TelbeRo.Cube.Leaflet.Forms;
using TelbeRo.Cube.Leaflet.Projects;

namespace TelbeRo.Cube.Leaflet.Commands.DrawObjectCommand
{
    /// <summary>
    /// 選択された描画オブジェクトの重なり順を変えるコマンド。選択されたもの同士の順は変えず、選択は動かしたものに付いていく。
    /// </summary>
    class OrderCommand : DrawObjectCommand
    {
        private UICommand order;
        private DrawObject[] before;
        private DrawObject[] after;
        private DrawObject[] selected;

        /// <param name="order">OrderTop (いちばん手前へ)、OrderUpper (ひとつ手前へ)、OrderUnder (ひとつ奥へ)、OrderBottom (いちばん奥へ)</param>
        internal OrderCommand(Project project, EditView editView, UICommand order) : base(project, editView)
        {
            this.order = order;
        }

        /// <summary>
        /// drawObjects のうち selected を order のとおりに動かした後の順を返す。
        /// </summary>
        internal static List<DrawObject> Reorder(IEnumerable<DrawObject> drawObjects, IEnumerable<DrawObject> selected, UICommand order)
        {
            var set = new HashSet<DrawObject>(selected);
            var list = drawObjects.ToList();
            switch (order)
            {
                // false sorts before true, so unselected objects come first and the selected ones
                // end up at the front.
                case UICommand.OrderTop:
                    // OrderBy は安定なので、選択されたもの同士、されないもの同士の順は変わらない。
                    return list.OrderBy(set.Contains).ToList();
                case UICommand.OrderBottom:
                    return list.OrderBy(obj => !set.Contains(obj)).ToList();
                case UICommand.OrderUpper:
                    // 手前から見て、選択されたものをすぐ上の選択されていないものと入れ替える。
                    for (int i = list.Count - 2; i >= 0; i--)
                    {
                        // Walking from the front keeps a selected block together. [A,B*,C*,D]
                        // becomes [A,B*,D,C*] at i=2 and then [A,D,B*,C*] at i=1, so both move up
                        // one; walking from the back would move only C.
                        if (set.Contains(list[i]) && !set.Contains(list[i + 1]))
                            Swap(list, i, i + 1);
                    }
                    break;
                case UICommand.OrderUnder:
                    // Mirror of OrderUpper, walking from the back; a selected object already at
                    // index 0 stays where it is.
                    for (int i = 1; i < list.Count; i++)
                    {
                        if (set.Contains(list[i]) && !set.Contains(list[i - 1]))
                            Swap(list, i, i - 1);
                    }
                    break;
            }
            // Other command values return the list unchanged; objects in selected that are not on
            // the page are ignored.
            return list;
        }

        private static void Swap(List<DrawObject> list, int i, int j)
        {
            DrawObject obj = list[i];
            list[i] = list[j];
            list[j] = obj;
        }

        private void Apply(DrawObject[] drawObjects, DrawObjectCommandUpdater updater)
        {
            Project.CurPage.DrawObjects.Clear();
            Project.CurPage.DrawObjects.AddRange(drawObjects);
            // Only the selected objects' bounds are repainted, since a change of stacking shows
            // only where they overlap others.
            updater.AddSelectionBounds(this.selected);
        }

        internal override void ExecuteForDrawObject(DrawObjectCommandUpdater updater)
        {
            SaveSelection();
            this.selected = SelectedDrawObjects.ToArray();
            this.before = Project.CurPage.DrawObjects.ToArray();
            this.after = Reorder(this.before, this.selected, this.order).ToArray();
            RedoForDrawObject(updater);
        }

        internal override void UndoForDrawObject(DrawObjectCommandUpdater updater)
        {
            Apply(this.before, updater);
            updater.RestoreSelection();
        }

        internal override void RedoForDrawObject(DrawObjectCommandUpdater updater)
        {
            Apply(this.after, updater);
            var selection = new DrawObjectSelection();
            // Example: after [A,D,B,C] with selected [B,C] gives the selection {2,3}, in selection
            // order.
            selection.AddRange(this.selected.Select(obj => System.Array.IndexOf(this.after, obj)));
            Project.Selection = selection;
        }
    }
}

/*
 * Registers the arrange commands with the UI command manager. Each command is paired with a
 * handler that sets its enabled or checked state and a handler that carries it out. The handlers
 * read the current page's selected objects through the view's selection. Every change is made as a
 * command object executed by the command manager, so it enters the history. Alignment and locking
 * use ChangeCommand with an action applied to each object.
 */
using System;
using System.Drawing;
using System.Linq;
using TelbeRo.Common.Forms.UICommands;
using TelbeRo.Cube.Leaflet.Commands.DrawObjectCommand;
using TelbeRo.Cube.Leaflet.Draws;
using TelbeRo.Cube.Leaflet.Projects;

namespace TelbeRo.Cube.Leaflet.Forms
{
    partial class MainForm
    {
        /// <summary>
        /// 重なり順、配置、ロック、グループのコマンドを登録します。
        /// </summary>
        private void InitializeArrangeCommands()
        {
            this.uiCommandManager.AddCommandInfo(UICommand.OrderTop, UICommand.OrderBottom, this.OnUpdateOrder, this.OnOrder, false);
            // The drop-down button opens its items by itself; it only needs a selection to work on.
            this.uiCommandManager.AddCommandInfo(UICommand.LayoutPopup, this.OnUpdateSelected, null, false);
            this.uiCommandManager.AddCommandInfo(UICommand.LayoutLeft, UICommand.LayoutBottom, this.OnUpdateLayout, this.OnLayout, false);
            this.uiCommandManager.AddCommandInfo(UICommand.Lock, this.OnUpdateLock, this.OnLock, false);
            this.uiCommandManager.AddCommandInfo(UICommand.Group, this.OnUpdateGroup, this.OnGroup, false);
            this.uiCommandManager.AddCommandInfo(UICommand.Ungroup, this.OnUpdateGroup, this.OnUngroup, false);
        }

        /// <summary>選択された描画オブジェクト (選択の順)</summary>
        private DrawObject[] SelectedDrawObjects
        {
            // Each call builds a new array from the page's current objects, in the order the
            // indices appear in the selection.
            get { return this.editView.Selection.Select(i => this.project.CurPage.DrawObjects[i]).ToArray(); }
        }

        /// <summary>
        /// 重なり順を変えると、ページの順が変わるか
        /// </summary>
        private bool CanOrder(UICommand cmd)
        {
            DrawObjects drawObjects = this.project.CurPage.DrawObjects;
            // Disabled when reordering would leave the sequence unchanged, for example when the
            // selection already sits where the command would put it.
            return !OrderCommand.Reorder(drawObjects, this.SelectedDrawObjects, cmd).SequenceEqual(drawObjects);
        }

        private void OnUpdateOrder(UICommand cmd, IUIUpdater updater)
        {
            updater.Enabled = this.CanOrder(cmd);
        }

        /// <summary>
        /// 選択したものを、いちばん手前、ひとつ手前、ひとつ奥、いちばん奥へ動かします。
        /// </summary>
        private void OnOrder(UICommand cmd, object sender, EventArgs e, bool preview)
        {
            if (this.CanOrder(cmd))
            {
                this.commandManager.Execute(new OrderCommand(this.project, this.editView, cmd));
            }
        }

        private void OnUpdateLayout(UICommand cmd, IUIUpdater updater)
        {
            // Enabled while at least one selected object is unlocked, because only unlocked
            // objects move.
            updater.Enabled = this.SelectedDrawObjects.Any(obj => !obj.Lock);
        }

        /// <summary>
        /// 選択したものの配置の基準の領域を、ひとつならページに、いくつかなら選択全体の領域にそろえます。
        /// ロックされたものは動かしませんが、選択全体の領域には入ります。
        /// </summary>
        private void OnLayout(UICommand cmd, object sender, EventArgs e, bool preview)
        {
            DrawObject[] selected = this.SelectedDrawObjects;
            if (!selected.Any(obj => !obj.Lock))
            {
                return;
            }
            // Aggregate rather than IsEmpty: a straight line's bounds have no width or height.
            RectangleF target = selected.Length == 1 ? new RectangleF(PointF.Empty, this.project.CurPage.Size)
                                                     : selected.Select(obj => obj.GetLocationBounds()).Aggregate(RectangleF.Union);
            this.commandManager.Execute(new ChangeCommand(this.project, this.editView, obj =>
            {
                if (obj.Lock)
                {
                    return;
                }
                RectangleF rc = obj.GetLocationBounds();
                // Example for LayoutCenter: a target from 0 to 2100 and an object from 100 to 500
                // give dx = (0 + 2100 - 100 - 500) / 2 = 750, which moves the object to 850 to
                // 1250, centred on 1050.
                float dx = cmd == UICommand.LayoutLeft ? target.Left - rc.Left
                         : cmd == UICommand.LayoutCenter ? (target.Left + target.Right - rc.Left - rc.Right) / 2
                         : cmd == UICommand.LayoutRight ? target.Right - rc.Right : 0;
                // Each command moves along one axis only, and the other delta stays 0.
                float dy = cmd == UICommand.LayoutTop ? target.Top - rc.Top
                         : cmd == UICommand.LayoutMiddle ? (target.Top + target.Bottom - rc.Top - rc.Bottom) / 2
                         : cmd == UICommand.LayoutBottom ? target.Bottom - rc.Bottom : 0;
                obj.Offset(dx, dy);
            }));
        }

        private void OnUpdateLock(UICommand cmd, IUIUpdater updater)
        {
            DrawObject[] selected = this.SelectedDrawObjects;
            updater.Enabled = selected.Length > 0;
            // Checked only when every selected object is locked, which matches the toggle in
            // OnLock.
            updater.Checked = selected.Length > 0 && selected.All(obj => obj.Lock);
        }

        /// <summary>
        /// 選択したものをロックします。すべてロックされていれば、ロックを外します。
        /// </summary>
        private void OnLock(UICommand cmd, object sender, EventArgs e, bool preview)
        {
            DrawObject[] selected = this.SelectedDrawObjects;
            if (selected.Length > 0)
            {
                // If any selected object is unlocked, all of them are locked; only a wholly locked
                // selection is unlocked.
                bool locked = !selected.All(obj => obj.Lock);
                this.commandManager.Execute(new ChangeCommand(this.project, this.editView, obj => obj.Lock = locked));
            }
        }

        private void OnUpdateGroup(UICommand cmd, IUIUpdater updater)
        {
            DrawObject[] selected = this.SelectedDrawObjects;
            // Grouping needs two or more objects; ungrouping needs exactly one object, and it must
            // be a group.
            updater.Enabled = cmd == UICommand.Group ? selected.Length >= 2 : selected.Length == 1 && selected[0] is GroupObject;
        }

        /// <summary>
        /// 選択したものをまとめて、ひとつのグループにします。
        /// </summary>
        private void OnGroup(UICommand cmd, object sender, EventArgs e, bool preview)
        {
            if (this.editView.Selection.Count >= 2)
            {
                this.commandManager.Execute(new GroupCommand(this.project, this.editView));
            }
        }

        /// <summary>
        /// 選択したグループを解いて、まとめていたものを選択します。
        /// </summary>
        private void OnUngroup(UICommand cmd, object sender, EventArgs e, bool preview)
        {
            DrawObject[] selected = this.SelectedDrawObjects;
            if (selected.Length == 1 && selected[0] is GroupObject)
            {
                this.commandManager.Execute(new UngroupCommand(this.project, this.editView));
            }
        }
    }
}

using TelbeRo.Cube.Leaflet.Forms;
using TelbeRo.Cube.Leaflet.Projects;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TelbeRo.Cube.Leaflet.Commands.DrawObjectCommand
{
    /// <summary>
    /// グループを作るコマンド
    /// </summary>
    class GroupCommand : DrawObjectCommand
    {
        /// <summary>
        /// 元々あったインデックス
        /// </summary>
        int groupIndex;

        /// <summary>
        /// 作ったグループ。やり直すときも同じものを使うので、後のコマンドが覚えているグループがページに戻る。
        /// </summary>
        Draws.GroupObject group;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="project"></param>
        /// <param name="editView"></param>
        internal GroupCommand(Project project, EditView editView) : base(project, editView) { }

        /// <summary>
        /// プロジェクトのページで実行されたとき
        /// </summary>
        internal override void ExecuteForDrawObject(DrawObjectCommandUpdater updater)
        {
            var dos = DrawObjectSelection;
            if (dos != null && dos.Count >= 2)
            {
                // The steps below need the selection in page order; Shift+click leaves it in click order.
                dos.Sort();

                //選択状態を記憶しておく
                SaveSelection();

                // With selection {1, 3, 4}, the shapes at 4, 3 and 1 are removed and the group
                // goes in at 1.
                groupIndex = dos[0];

                updater.AddSelectionBounds(SelectedDrawObjects);

                Exec();
                
                updater.AddSelectionBounds(SelectedDrawObjects);
            }
            else
            {
                // Fewer than two selected shapes cannot form a group.
                throw new Exception();
            }
        }

        private void Exec()
        {
            var dos = DrawObjectSelection;
            var dobjs = new DrawObjects();

            //選択さてたものをまとめる
            var gobj = this.group ?? (this.group = new Draws.GroupObject());
            // Collected before removal, while the indices still point at these shapes.
            dobjs.AddRange(SelectedDrawObjects);
            gobj.DrawObjects = dobjs;

            //選択されたものを消す
            foreach (var index in Enumerable.Reverse((IEnumerable<int>)dos))
            {
                // Last index first, so the indices not yet removed stay valid in an ascending
                // selection.
                Project.CurPage.DrawObjects.RemoveAt(index);
            }

            Project.CurPage.DrawObjects.Insert(groupIndex, gobj);

            //グループだけを選択状態にする
            dos.Clear();
            dos.Add(groupIndex);
        }

        /// <summary>
        /// 一度Executeが実行された後に
        /// Undoするときに呼ばれる
        /// </summary>
        internal override void UndoForDrawObject(DrawObjectCommandUpdater updater)
        {
            updater.RestoreSelection();

            //グループ化されたものを開放する
            var gobj = Project.CurPage.DrawObjects[groupIndex] as Draws.GroupObject;
            Project.CurPage.DrawObjects.RemoveAt(groupIndex);

            var sel = DrawObjectSelection;

            //もとの場所に戻す
            var seli = 0;
            foreach (var i in sel)
            {
                // Each shape returns to its saved index, because the group holds them in selection
                // order.
                Project.CurPage.DrawObjects.Insert(i, gobj.DrawObjects[seli++]);
            }

            // Detached, since the shapes are back on the page; the empty group is kept for Redo.
            gobj.DrawObjects.Clear();

            updater.AddSelectionBounds(SelectedDrawObjects);
        }

        /// <summary>
        /// 一度Undoが実行された後に
        /// Redoするときに呼ばれる
        /// </summary>
        internal override void RedoForDrawObject(DrawObjectCommandUpdater updater)
        {
            updater.RestoreSelection();

            updater.AddSelectionBounds(SelectedDrawObjects);

            // Exec needs the original selection, which is restored above.
            Exec();

            updater.AddSelectionBounds(SelectedDrawObjects);
        }
    }
}

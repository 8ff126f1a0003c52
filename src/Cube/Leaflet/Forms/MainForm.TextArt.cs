/*
 * Inserts and re-edits 2D and 3D text art drawings. Both insert commands share OnInsertTextArt,
 * which picks the dialog by command and builds the matching object from the result. It then
 * centres the object on the current page at its own size and runs an insert command. EditTextArt
 * tries each text art type in turn and applies the dialog result through a change command.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TelbeRo.Common.Forms.UICommands;
using TelbeRo.Cube.Common.Drawing.TextArt2D;
using TelbeRo.Cube.Common.Drawing.TextArt3D;
using TelbeRo.Cube.Leaflet.Commands.DrawObjectCommand;
using TelbeRo.Cube.Leaflet.Draws;

namespace TelbeRo.Cube.Leaflet.Forms
{
    partial class MainForm
    {
        /// <summary>
        /// 文字アート (2D、3D) のコマンドを登録します。
        /// </summary>
        private void InitializeTextArtCommands()
        {
            this.uiCommandManager.AddCommandInfo(UICommand.InsertTextArt2D, null, this.OnInsertTextArt, false);
            this.uiCommandManager.AddCommandInfo(UICommand.InsertTextArt3D, null, this.OnInsertTextArt, false);
        }

        /// <summary>
        /// 文字アートの編集画面を data の写しで開きます。OK なら結果のデータを、キャンセルなら null を返します。
        /// </summary>
        private TextArt2DData ShowTextArt2DForm(TextArt2DData data)
        {
            using (var form = new TextArt2DForm(data, 1, true))
            {
                // The result is read before the using block disposes the form; anything other than
                // OK gives null.
                return form.ShowDialog(this) == DialogResult.OK ? form.ResultData : null;
            }
        }

        /// <summary>
        /// 立体文字アートの編集画面を data の写しで開きます。OK なら結果のデータを、キャンセルなら null を返します。
        /// </summary>
        private TextArt3DData ShowTextArt3DForm(TextArt3DData data)
        {
            using (var form = new TextArt3DForm(data, TextArt3DForm.DefaultScale))
            {
                return form.ShowDialog(this) == DialogResult.OK ? form.ResultData : null;
            }
        }

        /// <summary>
        /// 文字アートの編集画面を開いて、できた文字アートを原寸でページの中央に置きます。
        /// </summary>
        private void OnInsertTextArt(UICommand cmd, object sender, EventArgs e, bool preview)
        {
            RectangularObject obj;
            // Any command other than InsertTextArt2D takes the 3D branch.
            if (cmd == UICommand.InsertTextArt2D)
            {
                TextArt2DData data = this.ShowTextArt2DForm(new TextArt2DData());
                if (data == null)
                {
                    return;
                }
                obj = new TextArt2DObject { Data = data };
            }
            else
            {
                TextArt3DData data = this.ShowTextArt3DForm(new TextArt3DData());
                if (data == null)
                {
                    return;
                }
                obj = new TextArt3DObject { Data = data };
            }
            SizeF page = this.project.CurPage.Size;
            // The size is read from the object after its data is set and is kept as it is; only
            // the position changes. Example: art 800 by 200 on a page 2100 wide is placed at x =
            // 650.
            RectangleF rc = obj.Rectangle;
            obj.SetLocationBounds(new RectangleF((page.Width - rc.Width) / 2, (page.Height - rc.Height) / 2, rc.Width, rc.Height));
            this.commandManager.Execute(new InsertCommand(this.project, this.editView, obj));
        }

        /// <summary>
        /// 文字アートなら、その編集画面を開いて結果を 1 つのコマンドで設定し、true を返します。
        /// 新しい文字アートは、前と同じ拡大率で同じ所を中心にします。
        /// </summary>
        private bool EditTextArt(DrawObject obj)
        {
            var art2D = obj as TextArt2DObject;
            if (art2D != null)
            {
                TextArt2DData data = this.ShowTextArt2DForm(art2D.Data);
                if (data != null)
                {
                    this.commandManager.Execute(new ChangeCommand(this.project, this.editView, o => ((TextArt2DObject)o).Data = data));
                }
                // True because the object was 2D text art, even if the dialog was cancelled.
                return true;
            }
            var art3D = obj as TextArt3DObject;
            if (art3D != null)
            {
                TextArt3DData data = this.ShowTextArt3DForm(art3D.Data);
                if (data != null)
                {
                    this.commandManager.Execute(new ChangeCommand(this.project, this.editView, o => ((TextArt3DObject)o).Data = data));
                }
                return true;
            }
            // The object is neither type of text art.
            return false;
        }
    }
}

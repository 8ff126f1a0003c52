/*
 * Connects the colour palettes and the paper command to the page. Each palette dropdown is created
 * once and registered in components, and its Selected event calls a handler with a colour and a
 * tile index. Line colour and fill change the selected objects through one undoable ChangeCommand.
 * Background colour and paper size each have their own command type. The paper command applies
 * only when the chosen settings differ from the page.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TelbeRo.Cube.Leaflet.Commands;
using TelbeRo.Cube.Leaflet.Commands.DrawObjectCommand;
using TelbeRo.Cube.Leaflet.Draws;
using TelbeRo.Cube.Leaflet.Projects;

namespace TelbeRo.Cube.Leaflet.Forms
{
    partial class MainForm
    {
        /// <summary>
        /// 色の一覧 (線、塗り、背景) と用紙のコマンドを登録します。
        /// </summary>
        private void InitializePaletteCommands()
        {
            // The line colour palette offers colours only. The fill palette also offers tiles and
            // a none button.
            this.penColorToolStripMenuItem.DropDown = this.CreatePalette(ColorPaletteFlag.Color, this.OnPenColor);
            this.brushToolStripDropDownButton.DropDown = this.CreatePalette(ColorPaletteFlag.Color | ColorPaletteFlag.Tile | ColorPaletteFlag.NoneButton, this.OnBrush);
            this.backColorToolStripMenuItem.DropDown = this.CreatePalette(ColorPaletteFlag.Color, this.OnBackColor);
            // The background menu item and toolbar button each get their own palette instance, and
            // both call OnBackColor.
            this.backColorToolStripDropDownButton.DropDown = this.CreatePalette(ColorPaletteFlag.Color, this.OnBackColor);
            this.uiCommandManager.AddCommandInfo(UICommand.Paper, null, this.OnPaper, false);
        }

        /// <summary>
        /// 色の一覧のドロップダウンを作ります。後から項目に付けたドロップダウンは項目が破棄しないので、components が破棄します。
        /// </summary>
        private ColorPaletteDropDown CreatePalette(ColorPaletteFlag flag, Action<Color, int> selected)
        {
            var palette = new ColorPaletteDropDown(flag, BackgroundPalette);
            palette.Selected += selected;
            // Registering in components means the palette is disposed together with the form.
            this.components.Add(palette);
            return palette;
        }

        /// <summary>
        /// 選択しているオブジェクトを、ひとつの元に戻せる手順で変えます。
        /// </summary>
        private void ChangeSelected(Action<DrawObject> change)
        {
            // With nothing selected, no command is recorded, so no empty undo step appears.
            if (this.editView.Selection.Count > 0)
            {
                this.commandManager.Execute(new ChangeCommand(this.project, this.editView, change));
            }
        }

        /// <summary>
        /// 選択している線と図形の線の色を変えます。
        /// </summary>
        private void OnPenColor(Color color, int tile)
        {
            this.ChangeSelected(delegate(DrawObject obj)
            {
                // Objects without a pen are left unchanged.
                PenInfo pen = GetPen(obj);
                if (pen != null)
                {
                    pen.Color = color;
                }
            });
        }

        /// <summary>
        /// 選択している図形の塗りを、色、タイル、なし (Color.Empty) のどれかにします。
        /// </summary>
        private void OnBrush(Color color, int tile)
        {
            this.ChangeSelected(delegate(DrawObject obj)
            {
                var shape = obj as ShapeObject;
                if (shape != null)
                {
                    // The tile is set every time. The colour is set only when tile is negative, so
                    // choosing a tile keeps the previous fill colour.
                    shape.BrushTile = tile;
                    if (tile < 0)
                    {
                        shape.BrushColor = color;
                    }
                }
            });
        }

        /// <summary>
        /// 現在のページの背景色を変えます。
        /// </summary>
        private void OnBackColor(Color color, int tile)
        {
            // The background applies to the current page with no selection needed, and it can be
            // undone.
            this.commandManager.Execute(new BackColorCommand(this.project, color));
        }

        /// <summary>
        /// 用紙の設定画面を開いて、選んだ大きさと折り方にします。縦置きの用紙は折りません。
        /// </summary>
        private void OnPaper(UICommand cmd, object sender, EventArgs e, bool preview)
        {
            Page page = this.project.CurPage;
            using (var form = new PaperForm(page))
            {
                if (form.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                SizeF size = form.PaperSize;
                // Only landscape paper keeps the chosen fold. Portrait or square paper gets
                // FoldMode.None.
                FoldMode fold = size.Width > size.Height ? form.FoldMode : FoldMode.None;
                // When neither size nor fold changed, no command is recorded.
                if (size != page.Size || fold != page.Fold)
                {
                    this.commandManager.Execute(new PaperCommand(this.project, size, fold));
                }
            }
        }
    }
}

/*
 * Builds a palette drop-down whose buttons are laid out by hand on one Panel, which is hosted as
 * the only item through a ToolStripControlHost. The constructor stacks up to three sections from
 * top to bottom, chosen by the flag bits: a full-width button, a grid of colour swatches and a
 * grid of tile swatches. y advances past each section as it is placed. Every button is wired
 * through AddButton, whose click handler closes the drop-downs and then raises Selected with that
 * button's colour and tile number.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TelbeRo.Cube.Leaflet.Draws;

namespace TelbeRo.Cube.Leaflet.Forms
{
    /// <summary>
    /// 色の一覧のドロップダウンです。flag に合わせて「なし」ボタン、色、タイルのボタンを並べ、選ばれたら Selected を呼びます。
    /// </summary>
    internal class ColorPaletteDropDown : ToolStripDropDown
    {
        private const int Columns = 8;
        private const int SwatchSize = 18;
        private const int Gap = 3;

        /// <summary>
        /// ボタンが選ばれたときに呼ばれます。色 (「なし」とタイルは Color.Empty) と、タイルの番号 (色と「なし」は -1) です。
        /// </summary>
        internal event Action<Color, int> Selected;

        internal ColorPaletteDropDown(ColorPaletteFlag flag, Color[] colors)
        {
            var panel = new Panel();
            // Eight swatch columns, with a gap before each and one after the last: 8 * (18 + 3) +
            // 3 = 171 pixels.
            int width = Columns * (SwatchSize + Gap) + Gap;
            int y = Gap;
            if ((flag & ColorPaletteFlag.NoneButton) != 0)
            {
                this.AddButton(panel, new Button { Text = "なし", Bounds = new Rectangle(Gap, y, width - Gap * 2, 24) }, Color.Empty, -1);
                y += 24 + Gap;
            }
            if ((flag & ColorPaletteFlag.Color) != 0)
            {
                for (int i = 0; i < colors.Length; i++)
                {
                    this.AddButton(panel, new Button { BackColor = colors[i], Bounds = SwatchBounds(i, y) }, colors[i], -1);
                }
                // Rounds the row count up: 10 colours give (10 + 7) / 8 = 2 rows, so y moves down
                // 2 * 21 = 42 pixels.
                y += (colors.Length + Columns - 1) / Columns * (SwatchSize + Gap);
            }
            if ((flag & ColorPaletteFlag.Tile) != 0)
            {
                for (int i = 0; i < ShapeObject.Tiles.Length; i++)
                {
                    this.AddButton(panel, new Button { BackgroundImage = ShapeObject.Tiles[i], Bounds = SwatchBounds(i, y) }, Color.Empty, i);
                }
                y += (ShapeObject.Tiles.Length + Columns - 1) / Columns * (SwatchSize + Gap);
            }
            // y now ends one gap below the last section, so the panel height fits exactly what was
            // laid out.
            panel.Size = new Size(width, y);
            this.Padding = Padding.Empty;
            this.Items.Add(new ToolStripControlHost(panel) { AutoSize = false, Size = panel.Size, Margin = Padding.Empty, Padding = Padding.Empty });
        }

        /// <summary>top から始まる並びの index 番目の見本の位置です。</summary>
        private static Rectangle SwatchBounds(int index, int top)
        {
            // Index 9 lands in column 9 % 8 = 1 and row 9 / 8 = 1, at x = 3 + 21 = 24 and y = top
            // + 21.
            return new Rectangle(Gap + index % Columns * (SwatchSize + Gap), top + index / Columns * (SwatchSize + Gap), SwatchSize, SwatchSize);
        }

        private void AddButton(Panel panel, Button button, Color color, int tile)
        {
            button.FlatStyle = FlatStyle.Flat;
            button.FlatAppearance.BorderColor = Color.Gray;
            button.TabStop = false;
            button.Click += delegate(object sender, EventArgs e)
            {
                // 選んだら、このドロップダウンと、これを開いたメニューをすべて閉じます。
                for (ToolStripDropDown dropDown = this; dropDown != null; dropDown = dropDown.OwnerItem == null ? null : dropDown.OwnerItem.Owner as ToolStripDropDown)
                {
                    dropDown.Close(ToolStripDropDownCloseReason.ItemClicked);
                }
                // Selected is raised only after the menus are closed, and only when a handler is
                // attached.
                if (this.Selected != null)
                {
                    this.Selected(color, tile);
                }
            };
            panel.Controls.Add(button);
        }
    }
}

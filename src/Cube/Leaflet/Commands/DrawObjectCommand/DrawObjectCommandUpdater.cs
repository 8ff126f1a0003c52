/*
 * During one command step, collects the union of the bounds of the objects it is given, and
 * forwards selection restoring to the command that created it.
 */
using System.Collections.Generic;
using System.Drawing;
using TelbeRo.Cube.Leaflet.Draws;

namespace TelbeRo.Cube.Leaflet.Commands.DrawObjectCommand
{
    /// <summary>
    /// コマンドの実行中に、描き直す領域を集め、選択を戻す。
    /// </summary>
    internal class DrawObjectCommandUpdater
    {
        private DrawObjectCommand command;

        internal DrawObjectCommandUpdater(DrawObjectCommand command)
        {
            this.command = command;
        }

        /// <summary>集めた領域 (プロジェクト座標)</summary>
        internal RectangleF Bounds { get; private set; }

        internal void AddSelectionBounds(IEnumerable<DrawObject> drawObjects)
        {
            foreach (DrawObject obj in drawObjects)
                this.Bounds = this.Bounds.IsEmpty ? obj.GetBounds() : RectangleF.Union(this.Bounds, obj.GetBounds());
        }

        /// <summary>コマンドが記憶した選択に戻す。</summary>
        internal void RestoreSelection()
        {
            this.command.RestoreSelection();
        }
    }
}

using System;
using System.Collections.Generic;

namespace TelbeRo.Cube.Leaflet.Commands
{
    /// <summary>
    /// プロジェクトひとつ分の、元に戻す・やり直しの履歴
    /// </summary>
    internal class CommandManager : IDisposable
    {
        private List<LeafletCommand> undoCommands = new List<LeafletCommand>();
        private List<LeafletCommand> redoCommands = new List<LeafletCommand>();

        /// <param name="modified">プロジェクトが初めから変更済みか</param>
        internal CommandManager(bool modified)
        {
            this.Modified = modified;
        }

        /// <summary>プロジェクトが変更されているか</summary>
        internal bool Modified { get; private set; }

        /// <summary>
        /// 履歴のコマンドをすべて破棄する。
        /// </summary>
        public void Dispose()
        {
            undoCommands.ForEach(command => command.Dispose());
            undoCommands.Clear();
            redoCommands.ForEach(command => command.Dispose());
            redoCommands.Clear();
        }
    }
}

/*
 * Keeps one project's undo and redo stacks as linked lists whose last element is the top. Execute
 * runs a new command, pushes it on the undo list and disposes the redo list. Undo and Redo each
 * move the top command from one list to the other after running it in that direction. Every path
 * sets Modified to true.
 */
using System;
using TelbeRo.Common.Collections;

namespace TelbeRo.Cube.Leaflet.Commands
{
    /// <summary>
    /// プロジェクトひとつ分の、元に戻す・やり直しの履歴
    /// </summary>
    internal class CommandManager : IDisposable
    {
        private DisposableLinkedList<LeafletCommand> undoCommands = new DisposableLinkedList<LeafletCommand>();
        private DisposableLinkedList<LeafletCommand> redoCommands = new DisposableLinkedList<LeafletCommand>();

        /// <param name="modified">プロジェクトが初めから変更済みか</param>
        internal CommandManager(bool modified)
        {
            this.Modified = modified;
        }

        /// <summary>プロジェクトが保存されてから変更されているか。保存したら false にする。</summary>
        internal bool Modified { get; set; }

        internal bool CanUndo
        {
            get { return this.undoCommands.Count > 0; }
        }

        internal bool CanRedo
        {
            get { return this.redoCommands.Count > 0; }
        }

        /// <summary>
        /// コマンドを実行して履歴に積む。やり直しの履歴は捨てる。
        /// </summary>
        internal void Execute(LeafletCommand command)
        {
            // Set first, so that the caption that the command's DataChanged updates shows the change.
            this.Modified = true;
            command.Execute();
            this.undoCommands.AddLast(command);
            this.redoCommands.DisposeAllElements();
        }

        internal void Undo()
        {
            // Callers must check CanUndo first, because Last is read without a check. The command
            // leaves the undo list before it runs, so if Undo throws it is in neither list.
            LeafletCommand command = this.undoCommands.Last.Value;
            this.undoCommands.RemoveLast();
            // Any undo marks the project modified, even one that returns to the saved state.
            this.Modified = true;
            command.Undo();
            this.redoCommands.AddLast(command);
        }

        internal void Redo()
        {
            // Same order as Undo with the lists swapped; callers must check CanRedo first.
            LeafletCommand command = this.redoCommands.Last.Value;
            this.redoCommands.RemoveLast();
            this.Modified = true;
            command.Redo();
            this.undoCommands.AddLast(command);
        }

        /// <summary>
        /// 履歴のコマンドをすべて破棄する。
        /// </summary>
        public void Dispose()
        {
            this.undoCommands.Dispose();
            this.redoCommands.Dispose();
        }
    }
}

/*
 * Base for undoable commands: Execute runs once, then Undo and Redo alternate under
 * CommandManager, and Dispose(true) lets a subclass release what it owns.
 */
using System;

namespace TelbeRo.Cube.Leaflet.Commands
{
    /// <summary>
    /// 元に戻せるコマンドの基底クラス
    /// </summary>
    internal abstract class LeafletCommand : IDisposable
    {
        /// <summary>初めて実行する。</summary>
        internal abstract void Execute();

        /// <summary>実行した結果を元に戻す。</summary>
        internal abstract void Undo();

        /// <summary>元に戻したものをもう一度実行する。</summary>
        internal abstract void Redo();

        /// <summary>リソースの破棄</summary>
        protected virtual void Dispose(bool disposing) { }

        public void Dispose()
        {
            GC.SuppressFinalize(this);
            this.Dispose(true);
        }
    }
}

using System;

namespace TelbeRo.Cube.Leaflet.Commands
{
    /// <summary>
    /// 元に戻せるコマンドの基底クラス
    /// </summary>
    internal abstract class LeafletCommand : IDisposable
    {
        /// <summary>リソースの破棄</summary>
        protected virtual void Dispose(bool disposing) { }

        public void Dispose()
        {
            GC.SuppressFinalize(this);
            this.Dispose(true);
        }
    }
}

/*
 * Swaps in the wait cursor when constructed and puts back the saved cursor on Dispose, so a using
 * block shows it temporarily.
 */
using System;
using System.Windows.Forms;

namespace TelbeRo.Common.Forms {
  /// <summary>
  /// Usingステートメントを使用して一時的にカーソルの形状を変えるためのクラスです。
  /// </summary>
  internal class WaitCursor : IDisposable {
    private Cursor old;

    internal WaitCursor() {
      old = Cursor.Current;
      Cursor.Current = Cursors.WaitCursor;
    }

    #region IDisposableの実装
    public void Dispose() {
      Cursor.Current = old;
    }
    #endregion
  }
}

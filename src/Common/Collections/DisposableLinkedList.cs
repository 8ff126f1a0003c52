/*
 * A linked list that holds disposable elements and can dispose all of them along with itself.
 * Dispose() suppresses finalization first and then goes through Dispose(true) to
 * DisposeAllElements. The finalizer passes false, which touches no elements.
 */
using System;
using System.Collections.Generic;

namespace TelbeRo.Common.Collections
{
    // IDisposableインターフェースを実装したオブジェクトを保持する必要がある
    // LinkedListを作成する際に用いる。自身と自身が保持する要素をDispose出来るようにしている

    internal class DisposableLinkedList<T> : LinkedList<T>, IDisposable
        where T : IDisposable
    {
        internal DisposableLinkedList()
            : base()
        {
        }

        ~DisposableLinkedList()
        {
            Dispose(false);
        }

        internal void DisposeAllElements()
        {
            // Each non-null element is disposed while the list's own lock is held, but Clear runs
            // after the lock is released.
            lock (this)
            {
                foreach (var e in this)
                {
                    IDisposable disposable = e as IDisposable;
                    if (disposable != null) disposable.Dispose();
                }
            }
            Clear();
        }

        /// <summary>dispose</summary>

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
                DisposeAllElements();
        }

        public void Dispose()
        {
            GC.SuppressFinalize(this);
            Dispose(true);
        }
    }
}

/*
 * Holds disposable values by key and can dispose all of them and empty itself in one call.
 */
using System;
using System.Collections.Generic;

namespace TelbeRo.Common.Collections
{
    // IDisposableインターフェースを実装した値を保持するDictionary。保持する値をまとめてDispose出来るようにしている

    internal class DisposableDictionary<TKey, TValue> : Dictionary<TKey, TValue>
        where TValue : IDisposable
    {
        /// <summary>
        /// すべての値を破棄して、空にする。
        /// </summary>
        internal void DisposeAllElements()
        {
            foreach (var value in this.Values)
            {
                if (value != null) value.Dispose();
            }
            // Clearing comes after every value has been disposed, so the dictionary is left empty
            // rather than holding values that can no longer be used.
            Clear();
        }
    }
}

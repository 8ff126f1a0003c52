/*
 * Holds the indexes of the selected objects in a list, and can give them last to first without
 * reordering the list.
 */
using System.Collections.Generic;
using System.Linq;

namespace TelbeRo.Cube.Leaflet.Draws
{
    /// <summary>
    /// 描画オブジェクトの選択状態。選ばれたオブジェクトのページ内のインデックスを持つ。
    /// </summary>
    internal class DrawObjectSelection : List<int>, ISelection
    {
        /// <summary>
        /// インデックスを後ろから列挙する。リスト自体は並べ替えない。
        /// </summary>
        internal new IEnumerable<int> Reverse()
        {
            return Enumerable.Reverse(this);
        }
    }
}

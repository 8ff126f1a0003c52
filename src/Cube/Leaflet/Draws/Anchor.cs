/*
 * Holds a handle's role and its number within the object, both fixed by the constructor;
 * AnchorHitTest returns it and MoveAnchor receives it back.
 */
namespace TelbeRo.Cube.Leaflet.Draws
{
    /// <summary>
    /// 選択されたオブジェクトの変形用ハンドル
    /// </summary>
    internal class Anchor
    {
        internal Anchor(AnchorType type, int index)
        {
            this.Type = type;
            this.Index = index;
        }

        /// <summary>ハンドルの働き (大きさ、回転、形の変更)</summary>
        internal AnchorType Type { get; private set; }

        /// <summary>オブジェクトの中で、どのハンドルか</summary>
        internal int Index { get; private set; }
    }
}

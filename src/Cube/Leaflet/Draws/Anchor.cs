namespace TelbeRo.Cube.Leaflet.Draws
{
    /// <summary>
    /// 選択されたオブジェクトの変形用ハンドル
    /// </summary>
    internal class Anchor
    {
    }
}

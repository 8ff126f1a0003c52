namespace TelbeRo.Cube.Leaflet.Draws
{
    /// <summary>
    /// プロジェクトの選択状態
    /// </summary>
    internal interface ISelection
    {
    }
}

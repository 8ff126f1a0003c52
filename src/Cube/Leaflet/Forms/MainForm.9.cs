namespace TelbeRo.Cube.Leaflet.Forms
{
    partial class MainForm
    {
        /// <summary>
        /// グラフのコマンドを登録します。
        /// </summary>
        private void InitializeGraphCommands()
        {
        }

        /// <summary>
        /// グラフなら、その編集画面を開いて結果を 1 つのコマンドで設定し、true を返します。
        /// </summary>
        private bool EditGraph(Draws.DrawObject obj)
        {
            return false;
        }
    }
}

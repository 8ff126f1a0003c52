namespace TelbeRo.Cube.Leaflet.Forms
{
    partial class MainForm
    {
        /// <summary>
        /// 文字アート (2D、3D) のコマンドを登録します。
        /// </summary>
        private void InitializeTextArtCommands()
        {
        }

        /// <summary>
        /// 文字アートなら、その編集画面を開いて結果を 1 つのコマンドで設定し、true を返します。
        /// </summary>
        private bool EditTextArt(Draws.DrawObject obj)
        {
            return false;
        }
    }
}

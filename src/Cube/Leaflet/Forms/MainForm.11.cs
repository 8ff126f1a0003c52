namespace TelbeRo.Cube.Leaflet.Forms
{
    partial class MainForm
    {
        /// <summary>
        /// 画像、画像テンプレート、画像の比較のコマンドを登録します。
        /// </summary>
        private void InitializeImageCommands()
        {
        }

        /// <summary>
        /// 画像なら、その編集画面を開いて結果を 1 つのコマンドで設定し、true を返します。
        /// </summary>
        private bool EditImage(Draws.DrawObject obj)
        {
            return false;
        }
    }
}

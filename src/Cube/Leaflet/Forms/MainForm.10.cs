namespace TelbeRo.Cube.Leaflet.Forms
{
    partial class MainForm
    {
        /// <summary>
        /// QR コードのコマンドを登録します。
        /// </summary>
        private void InitializeQRCodeCommands()
        {
        }

        /// <summary>
        /// QR コードなら、その編集画面を開いて結果を 1 つのコマンドで設定し、true を返します。
        /// </summary>
        private bool EditQRCode(Draws.DrawObject obj)
        {
            return false;
        }
    }
}

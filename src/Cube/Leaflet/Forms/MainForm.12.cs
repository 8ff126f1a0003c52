namespace TelbeRo.Cube.Leaflet.Forms
{
    partial class MainForm
    {
        /// <summary>
        /// 印刷と書き出しのコマンドを登録します。
        /// </summary>
        private void InitializePrintCommands()
        {
        }
    }
}

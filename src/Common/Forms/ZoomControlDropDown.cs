using System.Windows.Forms;

namespace TelbeRo.Common.Forms
{
    /// <summary>
    /// ZoomControlを表示するドロップダウン
    /// </summary>
    internal class ZoomControlDropDown : ToolStripDropDown
    {
        internal ZoomControlDropDown(IZoomControlSource source)
        {
            ZoomControl zoomControl = new ZoomControl(source);
            ToolStripControlHost host = new ToolStripControlHost(zoomControl);
            host.AutoSize = false;
            host.Margin = Padding.Empty;
            host.Padding = Padding.Empty;

            this.Padding = Padding.Empty;
            this.Items.Add(host);

            // The thumbnail and slider are brought up to date each time the drop-down opens.
            this.Opening += zoomControl.OnDropDown;
        }
    }
}

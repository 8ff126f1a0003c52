using System.Drawing;

namespace TelbeRo.Cube.Common.Graph.Pages
{
    /// <summary>
    /// 絵グラフの絵の一覧の項目
    /// </summary>
    internal class PictureListItem
    {
        /// <summary>絵</summary>
        internal Bitmap picture;

        /// <summary>絵の名前</summary>
        internal string text;
    }
}

/*
 * Defines the shape and brush kinds and a list of designs for 2D text art; each design is tagged
 * with a font face name and a number.
 */
using System.Drawing.Design;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using TelbeRo.Common.Text;

namespace TelbeRo.Cube.Common.Drawing.TextArt2D
{
    /// <summary>
    /// Unlike the image effects ShapeKind, Rectangle here is 0, so values of the two enums can't be
    /// cast into each other.
    /// </summary>
    internal enum ShapeKind
    {
        Rectangle = 0,
        Circle = 1,
    }

    /// <summary>
    /// Values are fixed explicitly from 0 to 3.
    /// </summary>
    internal enum BrushKind
    {
        Solid = 0,
        Grad = 1,
        Rainbow = 2,
        Tile = 3,
    }

    /// <summary>
    /// Each member is a plain sequential number, from D000 as 0 up to D031 as 31, with its settings
    /// held in the attribute; inserting a member renumbers every later one.
    /// </summary>
    internal enum DesignID
    {
        [DesignIDConfig("ＭＳ Ｐゴシック", 85)]
        D000 = 0,
        [DesignIDConfig("ＭＳ Ｐゴシック", 85)]
        D001,
        [DesignIDConfig("ＭＳ Ｐゴシック", 85)]
        D002,
        [DesignIDConfig("ＭＳ Ｐゴシック", 85)]
        D003,
        [DesignIDConfig("ＭＳ Ｐゴシック", 85)]
        D004,
        [DesignIDConfig("ＭＳ Ｐゴシック", 85)]
        D005,
        [DesignIDConfig("ＭＳ Ｐゴシック", 85)]
        D006,
        [DesignIDConfig("ＭＳ Ｐゴシック", 85)]
        D007,
        [DesignIDConfig("ＭＳ Ｐゴシック", 85)]
        D008,
        [DesignIDConfig("ＭＳ Ｐゴシック", 85)]
        D009,
        [DesignIDConfig("ＭＳ Ｐゴシック", 85)]
        D010,
        [DesignIDConfig("ＭＳ Ｐゴシック", 85)]
        D011,
        [DesignIDConfig("ＭＳ Ｐゴシック", 85)]
        D012,
        [DesignIDConfig("ＭＳ Ｐゴシック", 75)]
        D013,
        [DesignIDConfig("ＭＳ Ｐゴシック", 75)]
        D014,
        [DesignIDConfig("ＭＳ Ｐゴシック", 75)]
        D015,
        [DesignIDConfig("ＭＳ Ｐゴシック", 75)]
        D016,
        [DesignIDConfig("ＭＳ Ｐゴシック", 75)]
        D017,
        [DesignIDConfig("ＭＳ Ｐゴシック", 75)]
        D018,
        /// <summary>
        /// D019 to D026 pass a third argument, false, which the other members leave out.
        /// </summary>
        [DesignIDConfig("ＭＳ 明朝", 75, false)]
        D019,
        [DesignIDConfig("ＭＳ 明朝", 75, false)]
        D020,
        [DesignIDConfig("ＭＳ 明朝", 75, false)]
        D021,
        [DesignIDConfig("ＭＳ 明朝", 75, false)]
        D022,
        [DesignIDConfig("ＭＳ 明朝", 75, false)]
        D023,
        [DesignIDConfig("ＭＳ 明朝", 75, false)]
        D024,
        [DesignIDConfig("ＭＳ 明朝", 75, false)]
        D025,
        [DesignIDConfig("ＭＳ 明朝", 75, false)]
        D026,
        /// <summary>
        /// Only D027 and D028 use 49 as the number.
        /// </summary>
        [DesignIDConfig("ＭＳ ゴシック", 49)]
        D027,
        [DesignIDConfig("ＭＳ ゴシック", 49)]
        D028,
        [DesignIDConfig("ＭＳ 明朝", 80)]
        D029,
        [DesignIDConfig("ＭＳ 明朝", 80)]
        D030,
        [DesignIDConfig("ＭＳ Ｐゴシック", 75)]
        D031,
    }
}

/*
 * Holds one resize handle: its AnchorID and Point position, both settable after construction.
 * Cursor maps the ID to a matching resize cursor, so corners get diagonal arrows, edges get
 * straight arrows and any other ID gets a hand.
 */
using System.Drawing;
using System.Windows.Forms;
using TelbeRo.Cube.Common.Drawing.ImageEffects;

namespace TelbeRo.Cube.Common.Drawing
{
    /// <summary>
    /// アンカー情報を保持するクラスです。
    /// </summary>
    internal class Anchor
    {
        internal Anchor(AnchorID id, Point pos)
        {
            ID = id;
            Position = pos;
        }

        internal AnchorID ID
        {
            get;
            set;
        }
        internal Point Position
        {
            get;
            set;
        }
        internal Cursor Cursor
        {
            get
            {
                // Opposite corners share a cursor because both resize along the same diagonal;
                // likewise top and bottom share the vertical cursor, and left and right the
                // horizontal one.
                switch (ID)
                {
                    // 左上・下右
                    case AnchorID.TopLeft:
                    case AnchorID.BottomRight:
                        {
                            return Cursors.SizeNWSE;
                        }

                    // 右上・下左
                    case AnchorID.TopRight:
                    case AnchorID.BottomLeft:
                        {
                            return Cursors.SizeNESW;
                        }

                    // 上・下
                    case AnchorID.Top:
                    case AnchorID.Bottom:
                        {
                            return Cursors.SizeNS;
                        }

                    // 左・右
                    case AnchorID.Right:
                    case AnchorID.Left:
                        {
                            return Cursors.SizeWE;
                        }

                    // その他
                    default:
                        {
                            // IDs not listed above fall through to the hand cursor instead of a
                            // resize arrow.
                            return Cursors.Hand;
                        }
                }
            }
        }
    }
}

/*
 * A Label that sets the chosen text rendering hint on the Graphics before the base class draws, so
 * each repaint uses that hint.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Text;

namespace TelbeRo.Common.Forms
{
    /// <summary>
    /// Label 要素を拡張したコントロールです。
    /// </summary>
    public class LabelEx : Label
    {
        private TextRenderingHint hint;

        public LabelEx()
        {
        }

        [DefaultValue(TextRenderingHint.SystemDefault)]
        public TextRenderingHint TextRenderingHint
        {
            get
            {
                return this.hint;
            }
            set
            {
                // Only a real change repaints; Invalidate makes the next OnPaint apply the new
                // hint.
                if (this.hint != value)
                {
                    this.hint = value;
                    this.Invalidate();
                }
            }
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            pe.Graphics.TextRenderingHint = this.TextRenderingHint;
            base.OnPaint(pe);
        }
    }
}

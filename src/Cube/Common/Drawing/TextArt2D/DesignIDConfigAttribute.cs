/*
 * Attribute placed on fields to carry a design's font face, pixel size and bold flag; italic is
 * always off and the line spacing is fixed at 4 pixels.
 */
using System;

namespace TelbeRo.Cube.Common.Drawing.TextArt2D
{
    /// <summary>
    /// デザインごとのフォントの設定。DesignID の各値に付ける。
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    internal class DesignIDConfigAttribute : Attribute
    {
        /// <summary>
        /// bold defaults to true, so only fields that pass false are marked non-bold.
        /// </summary>
        internal DesignIDConfigAttribute(string fontFace, float fontSize, bool bold = true)
        {
            this.FontFace = fontFace;
            this.FontSize = fontSize;
            this.Bold = bold;
        }

        /// <summary>フォント名</summary>
        internal string FontFace { get; private set; }

        /// <summary>フォントの大きさ (pixel)</summary>
        internal float FontSize { get; private set; }

        /// <summary>太字か。明朝のデザインだけ false。</summary>
        internal bool Bold { get; private set; }

        /// <summary>斜体か。どのデザインも斜体ではない。</summary>
        internal bool Italic
        {
            get { return false; }
        }

        /// <summary>行の間隔 (pixel)</summary>
        internal float LineSpace
        {
            get { return 4; }
        }
    }
}

/*
 * Defines fold modes, the template catalogue and the navigation steps for templates. Each
 * TemplateKind member carries a TemplateInfo attribute with a name, a flag and the paper kinds it
 * allows.
 */
using System.Drawing;
using System.Drawing.Printing;
using TelbeRo.Common.Text;
using TelbeRo.Cube.Leaflet.Draws;
using TelbeRo.Cube.Leaflet;

namespace TelbeRo.Cube.Leaflet.Projects
{
    #region テンプレート情報
    internal enum FoldMode : byte
    {
        None = 0,
        Horizontal2 = 1,
        Horizontal3 = 2,
    }

    /// <summary>
    /// Members are numbered 0 to 14 in declared order. The Navi templates pass true and the others
    /// pass false; the White templates pass a null name.
    /// </summary>
    internal enum TemplateKind
    {
        [TemplateInfo("NaviP1", true, PaperKind.A3, PaperKind.B4, PaperKind.A4, PaperKind.B5)]
        NaviP1,
        [TemplateInfo("NaviL2InsideA", true, PaperKind.A3, PaperKind.B4, PaperKind.A4, PaperKind.B5)]
        NaviL2InsideA,
        [TemplateInfo("NaviL2OutsideA", true, PaperKind.A3, PaperKind.B4, PaperKind.A4, PaperKind.B5)]
        NaviL2OutsideA,
        [TemplateInfo("NaviL2InsideB", true, PaperKind.A3, PaperKind.B4, PaperKind.A4, PaperKind.B5)]
        NaviL2InsideB,
        [TemplateInfo("NaviL2OutsideB", true, PaperKind.A3, PaperKind.B4, PaperKind.A4, PaperKind.B5)]
        NaviL2OutsideB,
        [TemplateInfo("ProP1", false, PaperKind.A3, PaperKind.B4, PaperKind.A4, PaperKind.B5)]
        ProP1,
        [TemplateInfo("ProL2InsideA", false, PaperKind.A3, PaperKind.B4, PaperKind.A4, PaperKind.B5)]
        ProL2InsideA,
        [TemplateInfo("ProL2OutsideA", false, PaperKind.A3, PaperKind.B4, PaperKind.A4, PaperKind.B5)]
        ProL2OutsideA,
        [TemplateInfo("ProL2InsideB", false, PaperKind.A3, PaperKind.B4, PaperKind.A4, PaperKind.B5)]
        ProL2InsideB,
        [TemplateInfo("ProL2OutsideB", false, PaperKind.A3, PaperKind.B4, PaperKind.A4, PaperKind.B5)]
        ProL2OutsideB,
        /// <summary>
        /// ProL3 lists only A3, B4 and A4, leaving out the B5 that the other non-L3 templates
        /// include.
        /// </summary>
        [TemplateInfo("ProL3", false, PaperKind.A3, PaperKind.B4, PaperKind.A4)]
        ProL3,
        [TemplateInfo(null, false, PaperKind.A3, PaperKind.B4, PaperKind.A4, PaperKind.B5)]
        WhiteP1,
        [TemplateInfo(null, false, PaperKind.A3, PaperKind.B4, PaperKind.A4, PaperKind.B5)]
        WhiteL1,
        [TemplateInfo(null, false, PaperKind.A3, PaperKind.B4, PaperKind.A4, PaperKind.B5)]
        WhiteL2,
        /// <summary>
        /// Like ProL3, WhiteL3 allows no B5.
        /// </summary>
        [TemplateInfo(null, false, PaperKind.A3, PaperKind.B4, PaperKind.A4)]
        WhiteL3,
    }

    /// <summary>
    /// Type is an alias of Image and both are 0, so a switch can use only one of them as a case
    /// label, and converting 0 to a name may give either.
    /// </summary>
    internal enum TemplateNaviStep
    {
        None = -1,
        Image = 0,
        Type = Image,
        Text = 1,
    }
    #endregion
}

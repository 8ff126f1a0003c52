/*
 * Numbers every command the user interface can issue, from file and insert commands through
 * editing, ordering, layout, text, pen and effect settings. Values are implicit and keep counting
 * across the blank-line groups, so each member's number depends on every member above it.
 */
using System;
using System.Xml.Serialization;
using TelbeRo.Cube.Leaflet.Projects;
using TelbeRo.Cube.PaintLib.QGX.Serialize;
using TelbeRo.Cube.PaintLib.QGX.Utility;

namespace TelbeRo.Cube.Leaflet
{
    #region コマンド情報
    /// <summary>明示的に指定されたコマンドIDです。</summary>
    internal enum UICommand
    {
        /// <summary>
        /// Unknown is 0, so default(UICommand) and an unset field read as Unknown.
        /// </summary>
        Unknown = 0,
        New,
        Open,
        Save,
        SaveAs,
        Print,
        PrintManuscriptPaper,
        PrintPoster,
        Exit,
        ExportImage,
        ExportPdf,
        Help,
        About,
        Paper,
        Comparing,
        /// <summary>
        /// Recent1 to Recent4 are consecutive, from 15 to 18.
        /// </summary>
        Recent1,
        Recent2,
        Recent3,
        Recent4,

        /// <summary>
        /// Blank lines don't restart the numbering, so InsertText is 19; adding or removing any
        /// member above shifts every later value.
        /// </summary>
        InsertText,
        InsertLine,
        InsertRectangle,
        InsertRoundedRectangle,
        InsertArrow,
        InsertTriangle,
        InsertEllipse,
        InsertEllipseBalloon,
        InsertCloudBalloon,
        InsertTextArt2D,
        InsertTextArt3D,
        InsertGraph,
        InsertQRCode,
        InsertImageTemplate,
        Pocket,

        Undo,
        Redo,
        Cut,
        Copy,
        Delete,
        Paste,
        SelectAll,

        OrderTop,
        OrderUpper,
        OrderUnder,
        OrderBottom,

        LayoutPopup,
        LayoutLeft,
        LayoutCenter,
        LayoutRight,
        LayoutTop,
        LayoutMiddle,
        LayoutBottom,

        Edit,
        Lock,
        Group,
        Ungroup,

        TextBold,
        TextItalic,
        TextUnderline,
        TextPowerNone,
        TextPowerBlack,
        TextPowerWhite,
        /// <summary>
        /// TextLModeNone to TextLModeBottomRight follow the same name order as LMode, from None to
        /// BottomRight.
        /// </summary>
        TextLModeNone,
        TextLModeTopLeft,

        TextLModeTopRight,
        TextLModeBottomLeft,
        TextLModeBottomRight,
        TextEdgeWidthThin,
        TextEdgeWidthHeavy,
        TextHorizontal,
        TextVertical,
        /// <summary>
        /// TextAlignNear to TextAlignBothEnds follow TextAlignment's order: Near, Center, Far,
        /// BothEnds.
        /// </summary>
        TextAlignNear,

        TextAlignCenter,
        TextAlignFar,
        TextAlignBothEnds,
        TextLineAlignNear,
        TextLineAlignCenter,
        TextLineAlignFar,
        TextVLong,
        TextHLong,

        TextUpper,
        TextUnder,
        TextRuby,
        TextCharSpace085,
        TextCharSpace100,
        TextCharSpace125,
        TextLineSpace000,
        TextLineSpace005,

        TextLineSpace010,
        TextLineSpace015,
        TextLineSpace020,
        TextLineSpace025,
        TextLineSpace030,
        TextLineSpace035,
        TextLineSpace050,
        TextLineSpace070,

        TextLineSpace100,
        TextDefault,

        /// <summary>
        /// These five follow PenDash's order.
        /// </summary>
        PenDashSolid,
        PenDashDot,
        PenDashDash1,
        PenDashDash2,
        PenDashDashDot,

        PenWidth2,
        PenWidth5,
        PenWidth8,
        PenWidth10,
        PenWidth12,
        PenWidth15,
        PenWidth20,
        PenWidth25,
        PenWidth30,
        PenWidth35,
        PenWidth40,

        PenStartAnchorDropDown,
        /// <summary>
        /// From None to Square these follow PenAnchor's order; the DropDown member before them has
        /// no counterpart in PenAnchor.
        /// </summary>
        PenStartAnchorNone,
        PenStartAnchorTriangleArrow,
        PenStartAnchorInsetArrow,
        PenStartAnchorLineArrow,
        PenStartAnchorCircle,
        PenStartAnchorSquare,

        PenEndAnchorDropDown,
        /// <summary>
        /// These follow the same order as the start anchor members.
        /// </summary>
        PenEndAnchorNone,
        PenEndAnchorTriangleArrow,
        PenEndAnchorInsetArrow,
        PenEndAnchorLineArrow,
        PenEndAnchorCircle,
        PenEndAnchorSquare,

        EffectNone,
        EffectShadow,
        EffectReflection,

        ImageTemplateText,
        GC,
    }
    #endregion
}

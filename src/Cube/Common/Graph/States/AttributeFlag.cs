/*
 * Defines bit flags for graph drawing attributes, which are combined and tested bitwise.
 */
using System;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace TelbeRo.Cube.Common.Graph.States
{
    #region 描画属性属性

    /// <summary>
    /// Bits start at 0x02, leaving 0x01 unassigned, and 0 means no attribute; for example,
    /// SelectColor | BarType is 0x30.
    /// </summary>
    [Flags]
    internal enum AttributeFlag
    {
        SelectGraphDirection = 0x02,
        ThreeDimension = 0x04,
        Unit = 0x08,
        SelectColor = 0x10,
        BarType = 0x20,
        ShowDataInside = 0x40,
        LineMarker = 0x80,
        HideLegends = 0x100,
        ManualMinMax = 0x200,
        ManualInterval = 0x400,
        AssistLine = 0x800,
        SingleSeries = 0x1000,
        MultiAxis = 0x2000,
        // 以下は状態クラスが外すだけで、どこでも調べていない属性
        ScaleMinMax = 0x4000,
        MultiSeries = 0x8000,
        CanRateVisible = 0x10000,
        CanAssistLineVisible = 0x20000,
        CanSingleBarColorPattern = 0x40000,
        CanGroupBarColorPattern = 0x80000,
        CanLineColorPattern = 0x100000,
        CanMultiColor = 0x200000,
    }
    #endregion
}

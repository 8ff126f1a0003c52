using System;
using System.Xml.Serialization;
using TelbeRo.Cube.PaintLib.QGX.Serialize;
using TelbeRo.Cube.PaintLib.QGX.Utility;

namespace TelbeRo.Cube.Leaflet.Projects
{
    /// <summary>データ変更要因</summary>
    [Flags]
    internal enum DataChangedFlag
    {
        /// <summary>選択状態の変更</summary>
        Selection = 0x1,
        /// <summary>描画オブジェクト情報の変更</summary>
        DrawObjects = 0x2,
        /// <summary>用紙情報の変更</summary>
        Paper = 0x4,
        /// <summary>背景色の変更</summary>
        BackColor = 0x8,
    }
}

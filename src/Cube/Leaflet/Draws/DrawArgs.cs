using System.Drawing;
using System.Drawing.Drawing2D;

namespace TelbeRo.Cube.Leaflet.Draws
{
    /// <summary>
    /// 描画オブジェクトの描画引数
    /// </summary>
    internal class DrawArgs
    {
        /// <summary>描画先。変換はプロジェクト座標 (0.1mm) からデバイスへ設定済み。</summary>
        internal Graphics G { get; set; }
        /// <summary>描画モード</summary>
        internal DrawMode Mode { get; set; }
        /// <summary>プロジェクト座標からデバイス座標への変換行列</summary>
        internal Matrix ProjectToDeviceMatrix { get; set; }
        /// <summary>デバイス座標からプロジェクト座標への変換行列</summary>
        internal Matrix DeviceToProjectMatrix { get; set; }
        /// <summary>エフェクト用の画像を作るための描画か</summary>
        internal bool EffectSampling { get; set; }
    }
}

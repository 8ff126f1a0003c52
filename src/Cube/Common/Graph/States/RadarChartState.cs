/*
 * Radar chart settings. The constructor turns off direction and 3D. CalcRadarScale lets a caller
 * work out the scale in advance, and every series becomes a line-style radar with circle markers.
 */
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;

namespace TelbeRo.Cube.Common.Graph.States
{
	/// <summary>
	/// レーダーチャート描画状態
	/// </summary>
	internal class RadarChartState : GraphState
	{
		public RadarChartState()
		{
			// レーダーチャートは枠の設定の画面を通らないので、向きと立体表示はない
			AttrFlag &= ~(AttributeFlag.SelectGraphDirection | AttributeFlag.ThreeDimension);
		}

		/// <summary>
		/// 枠の設定の画面を通らずに詳細設定の画面を開くので、その前にデータから目盛りを求めておく。
		/// </summary>
		internal void CalcRadarScale(GraphData data)
		{
			// Fills DrawFontSize from data.FontSize times 3.258 before CalcScale runs on the same
			// data.
			DrawFontSize = data.FontSize * 3.258f;
			CalcScale(data);
		}

		protected override void UniqueChartSetting(Chart chart, GraphData data, Font font)
		{
			for (int seriesIndex = 0; seriesIndex < chart.Series.Count; seriesIndex++)
			{
				Series series = chart.Series[seriesIndex];
				series.ChartType = SeriesChartType.Radar;
				// The Line drawing style draws each series as an outline, not a filled area.
				series["RadarDrawingStyle"] = "Line";
				series.MarkerStyle = MarkerStyle.Circle;
				series.MarkerSize = 10;
				chart.Legends[0].CustomItems[seriesIndex].ImageStyle = LegendImageStyle.Line;
			}
		}
	}
}

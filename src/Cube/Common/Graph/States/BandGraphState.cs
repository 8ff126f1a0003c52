/*
 * Configures a 100% stacked bar graph. The constructor clears the ScaleMinMax attribute, sets the
 * BarType and ShowDataInside attributes, and marks the scale as a percentage graph.
 * UniqueChartSetting then makes each series StackedBar100 when the graph is horizontal and
 * StackedColumn100 otherwise. It also applies labels and bar width, plus hatching for the
 * single-colour 2D pattern.
 */
using System.Windows.Forms.DataVisualization.Charting;


namespace TelbeRo.Cube.Common.Graph.States
{
    /// <summary>
    /// 帯グラフ状態クラス
    /// </summary>
    internal class BandGraphState : GraphState
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BandGraphState()
        {
            AttrFlag &= ~AttributeFlag.ScaleMinMax;
            AttrFlag |= AttributeFlag.BarType | AttributeFlag.ShowDataInside; // 属性フラグを設定
            Scale.PercentGraph = true; // パーセンテージグラフを使用
        }

        /// <summary>
        /// 固有のグラフ設定
        /// </summary>
        /// <param name="chart">グラフ</param>
        /// <param name="data">グラフデータ</param>
        /// <param name="font">グラフのフォント</param>
        protected override void UniqueChartSetting(Chart chart, GraphData data, System.Drawing.Font font)
        {
            // グラフ項目数分
            for (int i = 0; i < chart.Series.Count; i++)
            {
                Series series = chart.Series[i];

                series.ChartType = data.HorizontalGraph ? SeriesChartType.StackedBar100 : SeriesChartType.StackedColumn100;
                series.IsValueShownAsLabel = data.DataInsideVisible;
                series.Font = font;

                if (data.DataInsideVisible)
                {
                    // Labels show the point value with one decimal followed by %, so 12.34 shows
                    // as 12.3%.
                    series.LabelFormat = "{0:F1}%";
                }

                // バーの太さの自動設定を外して細く指定
                if (data.BarWidth == GraphData.BarWidthType.Thin)
                {
                    series["PointWidth"] = GraphData.ThinBarWidth;
                }
                else if (data.BarWidth == GraphData.BarWidthType.Thick)
                {
                    series["PointWidth"] = GraphData.ThickBarWidth;
                }
                else
                {
                    series["PointWidth"] = GraphData.NormalBarWidth;
                }

                if (data.ColorPattern == GraphData.ColorType.Type1 && !data.ThreeDimension)
                {
                    // １色パターンでハッチングを使う
                    series.BackHatchStyle = GraphData.HatchingPattern[i % 11];
                    // 要素色は、"10_00_色"から11個繰り返す
                    chart.Legends[0].CustomItems[i].BackHatchStyle = series.BackHatchStyle;
                }
            }
        }
    }
}

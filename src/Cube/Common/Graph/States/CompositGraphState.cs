/*
 * Builds a combined chart of one line series and one column series that share the X categories,
 * each with its own Y scale. DataSetting adds the two series (columns at index 0, line at index 1)
 * and two legend items in the opposite order. It fills the points from data.NumDatas and finds
 * each series' min and max. It then runs the inherited graphScale for the line on the primary Y
 * axis and graphScale2 for the columns on the secondary Y axis. UniqueChartSetting works on those
 * same series and legend items to set bar width, line or point style, and markers.
 */
using System;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;


namespace TelbeRo.Cube.Common.Graph.States
{
    /// <summary>
    /// 複合グラフ状態クラス
    /// </summary>
    internal class CompositGraphState : GraphState
    {
        /// <summary>
        /// Positions of the two series in chart.Series, fixed by the order in which DataSetting
        /// adds them.
        /// </summary>
        private enum SeriesIndex
        {
            bar = 0,
            line = 1,
        }

        /// <summary>
        /// Positions of the legend custom items, which are added line first, so they run opposite
        /// to SeriesIndex.
        /// </summary>
        private enum LegendIndex
        {
            line = 0,
            bar = 1,
        }

        private GraphScale graphScale2 = new GraphScale();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CompositGraphState()
        {
            AttrFlag = AttributeFlag.ThreeDimension | AttributeFlag.Unit | AttributeFlag.SelectColor | AttributeFlag.BarType | AttributeFlag.LineMarker | AttributeFlag.ManualMinMax | AttributeFlag.ManualInterval | AttributeFlag.MultiAxis; // 属性フラグを設定
        }

        /// <summary>
        /// スケール2(Y軸)を取得
        /// </summary>
        internal GraphScale Scale2 => graphScale2;

        /// <summary>
        /// データ設定処理
        /// </summary>
        /// <param name="chart">グラフ</param>
        /// <param name="data">グラフデータ</param>
        protected override void DataSetting(Chart chart, GraphData data)
        {
            Series seriseBar = new Series();
            seriseBar.IsVisibleInLegend = false;
            // Only the first colour of each pattern is used: ColorPattern2 for the columns and
            // ColorPattern for the line.
            Color barColor = GraphData.GetSingleBarColorPattern(data.ColorPattern2)[0];
            seriseBar.ChartType = SeriesChartType.Column;
            chart.Series.Add(seriseBar);

            Series seriseLine = new Series();
            seriseLine.IsVisibleInLegend = false;
            Color lineColor = GraphData.GetSingleLineColorPattern(data.ColorPattern)[0];
            seriseLine.ChartType = data.LineVisible ? SeriesChartType.Line : SeriesChartType.Point;
            chart.Series.Add(seriseLine);

            chart.Legends[0].CustomItems.Add(lineColor, data.ItemListVert[(int)LegendIndex.line]);
            chart.Legends[0].CustomItems.Add(barColor, data.ItemListVert[(int)LegendIndex.bar]);
            chart.Legends[0].CustomItems[0].ImageStyle = data.LineVisible ? LegendImageStyle.Line : LegendImageStyle.Marker;

            // With no numeric data, the series and legend items still exist but stay empty, and no
            // axis scaling is done.
            if (0 == data.NumDatas.Count)
            {
                return;
            }

            // These defaults are replaced for each of the two series, because xlen is at least 1
            // and the first point sets max and min.
            double maxValue = 100.0;
            double maxValue2 = 100.0;
            double minValue = 0.0;
            double minValue2 = 0.0;

            for (int i = 0; i < chart.Series.Count; i++)
            {
                Series series = chart.Series[i];

                double max = 100.0;
                double min = 0.0;
                if (i == (int)SeriesIndex.line)
                {
                    // With both line and markers hidden, the series is drawn as a transparent
                    // line, so its points still take part in the chart but nothing is visible.
                    if (!data.LineVisible && !data.MarkerVisible)
                    {
                        series.ChartType = SeriesChartType.Line;
                        series.Color = Color.Transparent;
                        series.MarkerStyle = MarkerStyle.None;
                        chart.Legends[0].CustomItems[0].ImageStyle = LegendImageStyle.Line;
                        chart.Legends[0].CustomItems[0].Color = Color.Transparent;
                    }
                }
                else if (i == (int)SeriesIndex.bar)
                {
                    // 上軸を使用する場合
                    series.YAxisType = AxisType.Secondary;
                    // The columns are plotted against the secondary Y axis, and that axis draws no
                    // major grid.
                    chart.ChartAreas["ChartArea1"].AxisY2.MajorGrid.Enabled = false;

                    chart.Legends[0].CustomItems[(int)LegendIndex.bar].BorderDashStyle = ChartDashStyle.NotSet;
                }

                var index = (i == (int)SeriesIndex.line) ? 0 : 1;    // 折れ線は、要素の前半、棒グラフは、要素の後半
                series.Color = (i == (int)SeriesIndex.line) ? lineColor : barColor;
                // Each series takes one value per horizontal item; with no items, xlen is 1 and
                // the X axis is hidden. With 3 items the line reads NumDatas[0..2] and the columns
                // read NumDatas[3..5], so NumDatas needs at least 2 * xlen entries.
                var xlen = (0 == data.ItemListHorz.Count) ? 1 : data.ItemListHorz.Count;
                chart.ChartAreas["ChartArea1"].AxisX.Enabled = (0 == data.ItemListHorz.Count) ? AxisEnabled.False : AxisEnabled.True;
                for (int j = 0; j < xlen; j++)
                {
                    var value = data.NumDatas[(xlen * index) + j];
                    var dp = new DataPoint();
                    double num = 0;
                    // Text that does not parse as a double is plotted as 0 and counts toward min
                    // and max.
                    num = Double.TryParse(value, out num) ? num : 0;
                    var xname = (j < data.ItemListHorz.Count) ? data.ItemListHorz[j] : "";
                    // Missing or empty category names become a single space, so no point gets an
                    // empty X value.
                    xname = string.IsNullOrEmpty(xname) ? " " : xname;
                    dp.SetValueXY(xname, num);
                    series.Points.Add(dp);

                    if (0 == j)
                    {
                        max = num;
                        min = num;
                    }
                    else
                    {
                        max = Math.Max(max, num);
                        min = Math.Min(min, num);
                    }
                }

                // Column extremes go to maxValue/minValue and line extremes to
                // maxValue2/minValue2. The pairing crosses over below: graphScale gets the line
                // range and graphScale2 the column range.
                if (i == (int)SeriesIndex.bar)
                {
                    maxValue = max;
                    minValue = min;
                }
                else if (i == (int)SeriesIndex.line)
                {
                    maxValue2 = max;
                    minValue2 = min;
                }
            }


            // The primary scale uses the line's range together with MaxValue, MinValue, Interval
            // and the auto flags. After CalcScale, the auto flags are copied back to data, so data
            // reflects any change CalcScale made to them.
            graphScale.DataMaxValue = maxValue2;
            graphScale.DataMinValue = minValue2;
            graphScale.Horizontal = false;
            graphScale.FontSize = data.FontSize;
            graphScale.UnitName = data.Unit2;
            graphScale.ManualMaxValue = data.MaxValue;
            graphScale.ManualMinValue = data.MinValue;
            graphScale.ManualInterval = data.Interval;
            graphScale.IsAutoInterval = data.AutoInterval;
            graphScale.IsAutoMinMax = data.AutoMinMax;
            graphScale.CalcScale();

            chart.ChartAreas["ChartArea1"].AxisY.Maximum = graphScale.ScaleMaxValue;
            chart.ChartAreas["ChartArea1"].AxisY.Minimum = graphScale.ScaleMinValue;
            chart.ChartAreas["ChartArea1"].AxisY.Interval = graphScale.Interval;
            data.AutoInterval = graphScale.IsAutoInterval;
            data.AutoMinMax = graphScale.IsAutoMinMax;


            // The secondary scale does the same for the column range with the ...2 settings and
            // writes AutoInterval2 and AutoMinMax2 back.
            graphScale2.DataMaxValue = maxValue;
            graphScale2.DataMinValue = minValue;
            graphScale2.Horizontal = false;
            graphScale2.FontSize = data.FontSize;
            graphScale2.UnitName = data.Unit2;
            graphScale2.ManualMaxValue = data.MaxValue2;
            graphScale2.ManualMinValue = data.MinValue2;
            graphScale2.ManualInterval = data.Interval2;
            graphScale2.IsAutoInterval = data.AutoInterval2;
            graphScale2.IsAutoMinMax = data.AutoMinMax2;
            graphScale2.CalcScale();

            chart.ChartAreas["ChartArea1"].AxisY2.Maximum = graphScale2.ScaleMaxValue;
            chart.ChartAreas["ChartArea1"].AxisY2.Minimum = graphScale2.ScaleMinValue;
            chart.ChartAreas["ChartArea1"].AxisY2.Interval = graphScale2.Interval;
            data.AutoInterval2 = graphScale2.IsAutoInterval;
            data.AutoMinMax2 = graphScale2.IsAutoMinMax;
        }

        /// <summary>
        /// 固有のグラフ設定
        /// </summary>
        /// <param name="chart">グラフ</param>
        /// <param name="data">グラフデータ</param>
        /// <param name="font">グラフのフォント</param>
        protected override void UniqueChartSetting(Chart chart, GraphData data, Font font)
        {
            // グリッド線を非表示に設定
            chart.ChartAreas["ChartArea1"].AxisY.MajorGrid.Enabled = false;

            if (data.BarWidth == GraphData.BarWidthType.Thin)
            {
                chart.Series[(int)SeriesIndex.bar]["PointWidth"] = GraphData.ThinBarWidth;  // バーの太さの自動設定を外して細く指定。複合グラフは上軸を使うので独自設定になる。
            }
            else if (data.BarWidth == GraphData.BarWidthType.Thick)
            {
                chart.Series[(int)SeriesIndex.bar]["PointWidth"] = GraphData.ThickBarWidth;  // バーの太さの自動設定を外して細く指定。複合グラフは上軸を使うので独自設定になる。
            }
            else
            {
                chart.Series[(int)SeriesIndex.bar]["PointWidth"] = GraphData.NormalBarWidth;  // バーの太さの自動設定を外して細く指定。複合グラフは上軸を使うので独自設定になる。
            }

            //折れ線　draw_point_and_line（線と点／線のみ）--------
            chart.Series[(int)SeriesIndex.line].ChartType = data.LineVisible ? SeriesChartType.Line : SeriesChartType.Point;
            // The line's legend item shows a line sample when the line is visible and a marker
            // sample otherwise.
            chart.Legends[0].CustomItems[(int)LegendIndex.line].ImageStyle = data.LineVisible ? LegendImageStyle.Line : LegendImageStyle.Marker;
            // Repeats the hidden-line case from DataSetting so that it still holds after the
            // ChartType set just above.
            if (!data.LineVisible && !data.MarkerVisible)
            {
                chart.Series[(int)SeriesIndex.line].ChartType = SeriesChartType.Line;
                chart.Series[(int)SeriesIndex.line].Color = Color.Transparent;
                chart.Series[(int)SeriesIndex.line].MarkerStyle = MarkerStyle.None;
                chart.Legends[0].CustomItems[(int)LegendIndex.line].ImageStyle = LegendImageStyle.Line;
                chart.Legends[0].CustomItems[(int)LegendIndex.line].Color = Color.Transparent;
            }
            else
            {
                //マーカー　draw_point_and_line（線と点／線のみ）、上部のみ
                if (data.MarkerVisible)
                {
                    // Markers are circles of size 20 on both the series and its legend item, and
                    // the legend marker gets a transparent border.
                    chart.Series[(int)SeriesIndex.line].MarkerStyle = MarkerStyle.Circle;
                    chart.Legends[0].CustomItems[(int)LegendIndex.line].MarkerStyle = MarkerStyle.Circle;

                    chart.Legends[0].CustomItems[(int)LegendIndex.line].MarkerSize = 20;
                    chart.Series[(int)SeriesIndex.line].MarkerSize = 20;
                    chart.Legends[0].CustomItems[(int)LegendIndex.line].MarkerBorderColor = Color.Transparent;
                }
            }
        }
    }
}

/*
 * Builds one pie series from GraphData and styles it. DataSetting adds the series with one point
 * per horizontal item. UniqueChartSetting then works on chart.Series[0], so it needs a series to
 * be in the chart already.
 */
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing;

namespace TelbeRo.Cube.Common.Graph.States
{
    class PieGraphState : GraphState
    {
        public PieGraphState() : base()
        {
            this.AttrFlag = AttributeFlag.ThreeDimension | AttributeFlag.SelectColor | AttributeFlag.ShowDataInside | AttributeFlag.SingleSeries;
        }

        protected override void DataSetting(Chart chart, GraphData data)
        {   
            var series = new Series();
            // The series is added before the empty check, so the chart holds a series even when
            // there is no data.
            chart.Series.Add(series);

            // NOTE : データ入れないとエラー吐く!
            if(data.NumDatas.Count==0)
            {
                return;
            }
            // 表示単位ごとのデータを格納
            for (int i = 0; i < data.ItemListHorz.Count; i++)
            {
                // NumDatas is read at the same index as ItemListHorz, so it needs at least as many
                // entries.
                string num = data.NumDatas[i];

                var dp = new DataPoint();
                double tmp = 0;
                // Text that does not parse, such as "abc", becomes 0.
                tmp = double.TryParse(num, out tmp) ? tmp : 0;
                dp.SetValueY(tmp);
                dp.LegendText = string.IsNullOrEmpty(data.ItemListHorz[i]) ? " " : data.ItemListHorz[i];

                series.Points.Add(dp);
            }
        }

        protected override void UniqueChartSetting(Chart chart, GraphData data, Font font)
        {
            chart.ChartAreas["ChartArea1"].BackColor = Color.Transparent;
            chart.ChartAreas["ChartArea1"].BorderDashStyle = ChartDashStyle.NotSet;

            chart.Series[0].ChartType = SeriesChartType.Pie;
            chart.Series[0]["PieStartAngle"] = "270";
            chart.Series[0].IsValueShownAsLabel = data.DataInsideVisible;
            chart.Series[0].Font = font;
            if (data.DataInsideVisible)
            {
                // Each label shows the slice's share of the total with one decimal place, so a
                // share of 0.125 reads as 12.5%.
                chart.Series[0].Label = "#PERCENT{P1}";
            }
            if (chart.ChartAreas[0].Area3DStyle.Enable3D)
            {
                chart.ChartAreas[0].Area3DStyle.PointDepth = 200;
            }

            if (data.ColorPattern == GraphData.ColorType.Type1 && !data.ThreeDimension)
            {
                for (int i = 0; i < chart.Series[0].Points.Count; i++)
                {
                    // Hatch styles repeat every 11 points, so the twelfth point (i = 11) gets
                    // pattern 0 again. This runs only for Type1 colours in 2D.
                    chart.Series[0].Points[i].BackHatchStyle = GraphData.HatchingPattern[i % 11];
                }
            }
        }
    }
}

/*
 * Draws a population pyramid onto a given Graphics by printing two horizontal bar charts side by
 * side, with a strip of category labels between them. The left chart's value axis is reversed, so
 * its bars grow from the centre toward the left edge. Draw lays out the title, sex-label, chart
 * and centre-strip rectangles, then prints the left chart and then the right one. Printing the
 * right chart raises PopulationPyramidPostPaint, which records each category boundary's pixel Y
 * into labelYPoints. DrawItemLabels reads those boundaries, so it must run after that print, and
 * the font size it returns caps the two sex labels drawn last.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using TelbeRo.Common;

namespace TelbeRo.Cube.Common.Graph.States
{
    /// <summary>
    /// 人口ピラミッド
    /// </summary>
    class PopulationPyramidState : GraphState
    {
        /// <summary>
        /// Pixel Y of each category boundary in the right chart, with one more entry than the
        /// series has points. PopulationPyramidPostPaint fills it and DrawItemLabels reads it.
        /// itemHeight is taken as entry 0 minus entry 1, so entry 0 is the lowest boundary and the
        /// values shrink as the index grows.
        /// </summary>
        float[] labelYPoints;

        /// <summary>
        /// Only the listed capability bits are cleared; every other AttrFlag bit keeps the value
        /// the base constructor gave it.
        /// </summary>
        public PopulationPyramidState()
            : base()
        {
            // 人口ピラミッドでは特定の機能を無効化する
            AttrFlag &= ~(AttributeFlag.CanRateVisible | AttributeFlag.CanAssistLineVisible | AttributeFlag.CanSingleBarColorPattern | AttributeFlag.CanGroupBarColorPattern | AttributeFlag.CanLineColorPattern | AttributeFlag.CanMultiColor);
        }

        internal override void Draw(Graphics g, Rectangle rect, GraphData data)
        {
            DrawRect = rect;
            Title = data.GraphTitle;
            // Unit1 must be set before PopulationPyramidChartSetting runs, because that method
            // copies it into each chart's value-axis title.
            Unit1 = data.Unit;

            HorizontalGraph = true;

            using (Chart chart = new Chart())
            {
                using (Chart chart2 = new Chart())
                {
                // A single pixel-unit font sized by DrawFontSize serves both charts' axes and the
                // title, and it is disposed when Draw finishes.
                using (Font font = new Font(data.FontFace, DrawFontSize, GraphicsUnit.Pixel))
                {
                // 印刷される毎に、ラベル座標を取得するハンドラ
                chart2.PostPaint += new EventHandler<ChartPaintEventArgs>(PopulationPyramidPostPaint);

                // 縦軸ラベルは、男女別に2つ作る必要がある
                PopulationPyramidChartSetting(chart, font, data, true);
                // Only chart2 subscribes to PostPaint, so the centre labels are placed from the
                // right chart's category boundaries alone.
                PopulationPyramidChartSetting(chart2, font, data, false);
                // Reversing the left chart's value axis puts zero on its right side, so its bars
                // extend from the centre outward and mirror chart2.
                chart.ChartAreas[0].AxisY.IsReversed = true;

                // 数値表を設定
                HistogramState.SetNumData(chart, data, HistogramState.GetColNumData(0, data), false);
                // Column 0 goes to the left chart and column 1 to the right chart, matching
                // ItemListVert[0] and [1], which DrawSexLabel writes above them.
                HistogramState.SetNumData(chart2, data, HistogramState.GetColNumData(1, data), false);

                // 拡大・縮小
                SetScale(chart, data);
                SetScale(chart2, data);

                (chart.Series[0]).ChartType = SeriesChartType.Bar;
                (chart2.Series[0]).ChartType = SeriesChartType.Bar;

                // 表示域を設定
                int margin = (int)(rect.Width * 0.03);
                // The 3% margins are truncated to whole pixels, e.g. a 1000x600 rect gives margin
                // 30, vMargin 18 and clientRect (30,18,940,564).
                int vMargin = (int)(rect.Height * 0.03);
                Rectangle clientRect = new Rectangle(rect.X + margin, rect.Y + vMargin, rect.Width - (margin * 2), rect.Height - (vMargin * 2));

                // 各部品の表示域
                int titleHeight = string.IsNullOrEmpty(Title) ? 0 : (int)(rect.Height * 0.1);
                Rectangle titleRect = new Rectangle(clientRect.X, clientRect.Y, clientRect.Width, titleHeight);
                int middleMargin = (int)(rect.Height * 0.08);
                int itemLabelWidth = (int)(rect.Width * 0.1);
                // The centre strip is 10% of rect width and centred horizontally, and it starts
                // below the title plus middleMargin. Continuing 1000x600 with a title: titleHeight
                // 60 and middleMargin 48 give itemLabelRect (450,126,100,456).
                Rectangle itemLabelRect = new Rectangle(clientRect.X + (clientRect.Width - itemLabelWidth) / 2, titleRect.Bottom + middleMargin, itemLabelWidth, clientRect.Height - titleHeight - middleMargin);
                Rectangle leftRect = new Rectangle(clientRect.X, itemLabelRect.Top, (clientRect.Width - itemLabelWidth) / 2, clientRect.Height - titleHeight - middleMargin);
                // Each chart gets half of the width left after the strip, e.g. leftRect
                // (30,126,420,456) and rightRect (550,126,420,456) in the same example.
                Rectangle rightRect = new Rectangle(clientRect.X + itemLabelWidth + (clientRect.Width - itemLabelWidth) / 2, itemLabelRect.Top, (clientRect.Width - itemLabelWidth) / 2, clientRect.Height - titleHeight - middleMargin);
                // The sex labels fill the middleMargin band between the title and the chart tops,
                // each as wide as the chart below it, e.g. y 78 and height 48.
                Rectangle sexLabelLeltRect = new Rectangle(leftRect.Left, titleRect.Bottom, leftRect.Width, middleMargin);
                Rectangle sexLabelRightRect = new Rectangle(rightRect.Left, titleRect.Bottom, rightRect.Width, middleMargin);

                g.FillRectangle(Brushes.Transparent, 0, 0, rect.Width, rect.Height);

                // 印刷
                chart.Printing.PrintPaint(g, leftRect);
                // This order matters: chart2's PrintPaint fires PostPaint and refreshes
                // labelYPoints, which DrawItemLabels reads right after.
                chart2.Printing.PrintPaint(g, rightRect);

                // 項目ラベル（ラベル座標はチャート印刷時に取得される）
                int maxFontSize = DrawItemLabels(g, itemLabelRect, data);

                // 表題
                if (!string.IsNullOrEmpty(Title))
                {
                    using (StringFormat sf = new StringFormat())
                    {
                        sf.Alignment = StringAlignment.Center;
                        sf.LineAlignment = StringAlignment.Center;
                        g.DrawString(Title, font, Brushes.Black, titleRect, sf);
                    }
                }

                // 性別表示
                DrawSexLabel(g, sexLabelLeltRect, sexLabelRightRect, data, maxFontSize);
                }
                }
            }
        }

        #region グラフセッティング

        /// <summary>
        /// 縦軸の左右で、文字と表示方向だけが違う
        /// </summary>
        /// 
        /// <param name="chart"></param>
        /// <param name="font"></param>
        /// <param name="data"></param>
        /// <param name="left"></param>
        private void PopulationPyramidChartSetting(Chart chart, Font font, GraphData data, bool left)
        {
            // 透過
            chart.BackColor = Color.Transparent;

            // The area name has to stay "ChartArea1", because PopulationPyramidPostPaint passes
            // that name to GetPositionFromAxis.
            ChartArea chartArea = new ChartArea("ChartArea1");
            chart.ChartAreas.Add(chartArea);
            // 透過
            chartArea.BackColor = Color.Transparent;

            Legend legend = new Legend("Legend1");
            chart.Legends.Add(legend);
            // 透過
            legend.BackColor = Color.Transparent;

            // 単位を軸タイトルとして表示する（左右で寄せる方向を変える）
            if (Unit1 != null)
            {
                chartArea.AxisY.Title = Unit1;
                // The unit title is pushed to the Near end on the left chart and to the Far end on
                // the right chart.
                chartArea.AxisY.TitleAlignment = left ? StringAlignment.Near : StringAlignment.Far;
            }

            chartArea.AxisX.MajorTickMark.TickMarkStyle = TickMarkStyle.None;	// 主メモリ非表示
            // The category axis shows neither tick marks nor grid lines.
            chartArea.AxisX.MajorGrid.Enabled = false;

            // 補助線
            if (data.AssistLineVisible == false)
            {
                // Value-axis grid lines appear only when assist lines are on, and they are then
                // drawn dashed.
                chartArea.AxisY.MajorGrid.Enabled = false;
            }
            else
            {
                chartArea.AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Dash;
            }

            chartArea.BorderDashStyle = ChartDashStyle.Solid;

            chartArea.AxisY.TitleFont = font;
            chartArea.AxisY.LabelStyle.Font = font;
            chartArea.AxisX.LabelStyle.Font = font;

            chartArea.AxisY.IsLabelAutoFit = true;
            // Auto-fit may resize value-axis labels between 5 and the base font's point size
            // truncated to an integer, and never below 5. For example, 10.8 pt gives 5 to 10, and
            // 4.2 pt gives 5 to 5.
            chartArea.AxisY.LabelAutoFitMaxFontSize = font.SizeInPoints < 5 ? 5 : (int)font.SizeInPoints;
            chartArea.AxisY.LabelAutoFitMinFontSize = 5;
            chartArea.AxisY.LabelAutoFitStyle = LabelAutoFitStyles.IncreaseFont | LabelAutoFitStyles.DecreaseFont;

            chartArea.AxisX.IsLabelAutoFit = true;
            chartArea.AxisX.LabelAutoFitMaxFontSize = font.SizeInPoints < 5 ? 5 : (int)font.SizeInPoints;
            chartArea.AxisX.LabelAutoFitMinFontSize = 5;
            chartArea.AxisX.LabelAutoFitStyle = LabelAutoFitStyles.IncreaseFont | LabelAutoFitStyles.DecreaseFont;

            // An interval of 1 gives every category its own axis label, so none is skipped.
            chartArea.AxisX.Interval = 1;

            // 凡例は印刷に不要なので表示しない
            chart.Legends[0].Enabled = false;

            // Palette None leaves PaletteCustomColors as the only source of bar colours.
            chart.Palette = ChartColorPalette.None;

            // 標準の棒カラーを上書き
            chart.PaletteCustomColors = GraphData.GetSingleBarColorPattern(data.ColorPattern);
        }
        #endregion

        #region イベントハンドラ

        /// <summary>
        /// ハンドラーメソッド
        /// 印刷される度に、各項目の境界のY座標を取得する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void PopulationPyramidPostPaint(object sender, ChartPaintEventArgs e)
        {
            // 印刷された（PostPaint）のが対象の系列かどうかを確認する
            // e.ChartElementは印刷の構成要素を指す。（軸は軸、ラベルはラベル等）
            if (e.ChartElement is Series && ((Series)e.ChartElement).Name == "PopulationPyramid")
            {
                // e.Chart is the chart that raised the event, which is always chart2 since only
                // chart2 subscribes.
                Series series = e.Chart.Series[0];
                ChartGraphics cg = e.ChartGraphics;

                // 項目の境界位置を格納する
                labelYPoints = new float[series.Points.Count + 1];

                // 表の下側までで1つ多いので、Count
                for (int i = 0; i <= series.Points.Count; i++)
                {
                    PointF point = PointF.Empty;

                    // GetPositionFromAxis gives a relative (percentage) coordinate for X-axis
                    // value i, and GetAbsolutePoint converts it to pixels. In a bar chart the X
                    // axis runs vertically, so only Y is filled in and X stays 0.
                    point.Y = (float)cg.GetPositionFromAxis("ChartArea1", AxisName.X, i);

                    point = cg.GetAbsolutePoint(point);
                    labelYPoints[i] = point.Y;
                }
            }
        }
        #endregion

        #region 描画処理の寄せ集め

        /// <summary>
        /// 真ん中の文言書き込み
        /// </summary>
        /// <param name="g"></param>
        /// <param name="itemLabelRect"></param>
        /// <param name="data"></param>
        private int DrawItemLabels(Graphics g, Rectangle itemLabelRect, GraphData data)
        {
            // 各項目の表示位置
            if (data.RangeItemList.Count < 1 || labelYPoints.Length < 2)
            {
                // When there is nothing to place, 1 is returned as the font-size cap that
                // DrawSexLabel receives. labelYPoints must already be filled by the right chart's
                // print.
                return 1;
            }

            // データのラベルにおける最長幅を探す
            bool first = true;
            // The widest name is found by measuring at a fixed 9-point font. The first item is the
            // default, and ties keep the earlier name.
            string longestName = data.RangeItemList[0];

            using (Font ftm = new Font(FontFace, 9))
            {
                float itemWidth = 0;
                foreach (string itemName in data.RangeItemList)
                {
                    if (first)
                    {
                        itemWidth = g.MeasureString(itemName, ftm).Width;
                        first = false;
                    }
                    else
                    {
                        if (itemWidth < g.MeasureString(itemName, ftm).Width)
                        {
                            itemWidth = g.MeasureString(itemName, ftm).Width;
                            longestName = itemName;
                        }
                    }
                }
            }

            // 項目名の高さ
            int itemHeight = (int)(labelYPoints[0] - labelYPoints[1]);
            Rectangle boudsRect = new Rectangle(0, 0, itemLabelRect.Width, itemHeight);
            // The font is the largest size that fits the widest name into a band as wide as the
            // strip and one item high, capped at DrawFontSize.
            int maxFontSize = GraphUtility.GetMaxFontSize(g, boudsRect.Size, longestName, FontFace, (int)DrawFontSize);

            using (Font ft = new Font(FontFace, maxFontSize, GraphicsUnit.Pixel))
            {
                using (StringFormat sf = new StringFormat())
                {
                    sf.Alignment = StringAlignment.Center;
                    sf.LineAlignment = StringAlignment.Center;

                    for (int i = 0; i < data.RangeItemList.Count; i++)
                    {
                        // Item i fills the band from boundary i+1 down to boundary i, so item 0 is
                        // the lowest. With 400, 360, 320, item 0 spans 360–400 and item 1 spans
                        // 320–360. The offsets are added to itemLabelRect.Y, which equals
                        // rightRect.Top. This needs RangeItemList.Count to be at most
                        // labelYPoints.Length minus 1.
                        Rectangle rect = new Rectangle(itemLabelRect.X, itemLabelRect.Y + (int)labelYPoints[i + 1], itemLabelRect.Width, itemHeight);
                        g.DrawString(data.RangeItemList[i], ft, Brushes.Black, rect, sf);
                    }
                }
            }

            // 1階級目（才）書き込み
            String firstItem = "(才)";
            // The "(才)" label fills the space from the lowest boundary down to the strip bottom,
            // and its size is capped by maxFontSize so it never exceeds the item labels.
            int firstItemHeight = itemLabelRect.Y + (int)labelYPoints[0];
            Rectangle firstRect = new Rectangle(itemLabelRect.X, firstItemHeight, itemLabelRect.Width, itemLabelRect.Bottom - firstItemHeight);
            int firstItemMaxFontSize = GraphUtility.GetMaxFontSize(g, firstRect.Size, firstItem, FontFace, maxFontSize);

            using (Font ft2 = new Font(FontFace, firstItemMaxFontSize, GraphicsUnit.Pixel))
            {
                using (StringFormat sf = new StringFormat())
                {
                    sf.Alignment = StringAlignment.Center;
                    sf.LineAlignment = StringAlignment.Center;
                    g.DrawString(firstItem, ft2, Brushes.Black, firstRect, sf);
                }
            }

            // The returned item-label size becomes the cap for the sex labels.
            return maxFontSize;
        }

        /// <summary>
        /// 上の男女ラベル
        /// </summary>
        /// <param name="g"></param>
        /// <param name="leftRect"></param>
        /// <param name="rightRect"></param>
        /// <param name="data"></param>
        private void DrawSexLabel(Graphics g, Rectangle leftRect, Rectangle rightRect, GraphData data, int maxFontSize)
        {
            // ItemListVert needs at least two entries: [0] goes over the left chart and [1] over
            // the right.
            string longestItem = data.ItemListVert[0];

            // 男女名ラベルの最長を探す
            using (Font ft = new Font(FontFace, 9))
            {
                int longestItemWidth = (int)g.MeasureString(data.ItemListVert[0], ft).Width;
                int item2Width = (int)g.MeasureString(data.ItemListVert[1], ft).Width;

                // On equal widths the label at index 0 counts as the longest.
                if (longestItemWidth < item2Width)
                {
                    longestItem = data.ItemListVert[1];
                }
            }

            // 項目名フォントサイズ
            int maxFontSizeSex = GraphUtility.GetMaxFontSize(g, leftRect.Size, longestItem, FontFace, maxFontSize);

            using (Font ft = new Font(FontFace, maxFontSizeSex, GraphicsUnit.Pixel))
            {
                using (StringFormat sf = new StringFormat())
                {
                    sf.Alignment = StringAlignment.Center;
                    // Far line alignment puts the text at the bottom of the band, next to the
                    // chart tops.
                    sf.LineAlignment = StringAlignment.Far;
                    g.DrawString(data.ItemListVert[0], ft, Brushes.Black, leftRect, sf);
                    g.DrawString(data.ItemListVert[1], ft, Brushes.Black, rightRect, sf);
                }
            }
        }
    }
    #endregion
}

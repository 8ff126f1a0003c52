// Stand-in for System.Windows.Forms.DataVisualization (the Microsoft Chart Controls) on Linux, where
// Mono's assembly of that name throws NotImplementedException as soon as a chart area or a series is
// added. It holds only the members that the graph wizard's states (src/Cube/Common/Graph/States) call.
// Printing.PrintPaint draws the chart plainly in 2D: the title, the legend on the right, the axes with
// their labels, titles and grid, then the series from their points (columns and bars side by side,
// stacked or stacked to 100%, lines and points, pie slices, radar lines) with their value labels; then
// it raises PostPaint for each series and for the chart area with the plot position, as the Chart
// Controls do. 3D, label auto-fit and tick marks are taken and not drawn. Its texts are filled paths laid out on a
// bitmap, and the PostPaint handlers draw on a bitmap laid over the chart, so that a printer's Graphics, on which
// Mono puts DrawString's text out of place, shows them where a bitmap does.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum AxisEnabled { Auto, True, False }
    public enum AxisName { X, Y, X2, Y2 }
    public enum AxisType { Primary, Secondary }
    public enum ChartColorPalette { None, BrightPastel }
    public enum ChartDashStyle { NotSet, Dash, DashDot, DashDotDot, Dot, Solid }
    public enum ChartHatchStyle { None, BackwardDiagonal, DarkUpwardDiagonal, DottedDiamond, ForwardDiagonal, LightHorizontal, LightVertical, NarrowHorizontal, NarrowVertical, OutlinedDiamond, Percent10, SmallGrid, ZigZag }
    [Flags] public enum LabelAutoFitStyles { None = 0, IncreaseFont = 1, DecreaseFont = 2 }
    public enum LabelMarkStyle { None }
    public enum LegendImageStyle { Rectangle, Line, Marker }
    public enum MarkerStyle { None, Circle }
    public enum SeriesChartType { Point, Line, Bar, StackedBar, StackedBar100, Column, StackedColumn, StackedColumn100, Pie, Radar }
    public enum TickMarkStyle { None, OutsideArea }

    /// <summary>A position in percent of the chart's size.</summary>
    public class ElementPosition
    {
        public float X { get; set; }
        public float Y { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }

        internal void Set(RectangleF r, SizeF size)
        {
            X = r.X * 100 / size.Width; Y = r.Y * 100 / size.Height;
            Width = r.Width * 100 / size.Width; Height = r.Height * 100 / size.Height;
        }
    }

    public class ChartNamedElement
    {
        public string Name { get; set; }
    }

    public class ChartNamedElementCollection<T> : Collection<T> where T : ChartNamedElement
    {
        public T this[string name] => this.First(e => e.Name == name);
    }

    public class Chart : IDisposable
    {
        public Chart() { Printing = new PrintingManager(this); }
        public Color BackColor { get; set; } = Color.White;
        public ChartColorPalette Palette { get; set; } = ChartColorPalette.BrightPastel;
        public Color[] PaletteCustomColors { get; set; } = new Color[0];
        public ChartNamedElementCollection<ChartArea> ChartAreas { get; } = new ChartNamedElementCollection<ChartArea>();
        public ChartNamedElementCollection<Legend> Legends { get; } = new ChartNamedElementCollection<Legend>();
        public TitleCollection Titles { get; } = new TitleCollection();
        public ChartNamedElementCollection<Series> Series { get; } = new ChartNamedElementCollection<Series>();
        public PrintingManager Printing { get; }
        public event EventHandler<ChartPaintEventArgs> PostPaint;
        internal void OnPostPaint(object element, ChartGraphics cg, ElementPosition position) => PostPaint?.Invoke(this, new ChartPaintEventArgs(this, element, cg, position));
        /// <summary>
        /// Does nothing in this stub, while the Chart Controls' Chart, being a control, releases
        /// its resources when it is disposed.
        /// </summary>
        public void Dispose() { }
    }

    public class PrintingManager
    {
        private readonly Chart chart;
        internal PrintingManager(Chart chart) { this.chart = chart; }

        public void PrintPaint(Graphics graphics, Rectangle position)
        {
            GraphicsState state = graphics.Save();
            graphics.TranslateTransform(position.X, position.Y);
            new ChartGraphics(chart, graphics, position.Size).Paint();
            graphics.Restore(state);
        }
    }

    public class ChartPaintEventArgs : EventArgs
    {
        internal ChartPaintEventArgs(Chart chart, object element, ChartGraphics cg, ElementPosition position)
        {
            Chart = chart; ChartElement = element; ChartGraphics = cg; Position = position;
        }
        public Chart Chart { get; }
        public object ChartElement { get; }
        public ChartGraphics ChartGraphics { get; }
        public ElementPosition Position { get; }
    }

    public class Title : ChartNamedElement
    {
        public string Text { get; set; } = "";
        public Font Font { get; set; }
        public ElementPosition Position { get; } = new ElementPosition();
    }

    public class TitleCollection : ChartNamedElementCollection<Title>
    {
        public Title Add(string text)
        {
            var title = new Title { Text = text };
            Add(title);
            return title;
        }
    }

    public class Legend : ChartNamedElement
    {
        public Legend(string name) { Name = name; }
        public Color BackColor { get; set; }
        public float MaximumAutoSize { get; set; } = 50;
        public Font Font { get; set; }
        public bool Enabled { get; set; } = true;
        public LegendItemsCollection CustomItems { get; } = new LegendItemsCollection();
        public ElementPosition Position { get; } = new ElementPosition();
    }

    public class LegendItemsCollection : Collection<LegendItem>
    {
        public int Add(Color color, string text)
        {
            Add(new LegendItem { Color = color, Name = text });
            return Count - 1;
        }
    }

    public class LegendItem
    {
        public string Name { get; set; }
        public Color Color { get; set; }
        public ChartDashStyle BorderDashStyle { get; set; } = ChartDashStyle.Solid;
        public ChartHatchStyle BackHatchStyle { get; set; }
        public LegendImageStyle ImageStyle { get; set; }
        public MarkerStyle MarkerStyle { get; set; }
        public int MarkerSize { get; set; } = 5;
        public Color MarkerBorderColor { get; set; }
    }

    public class ChartArea : ChartNamedElement
    {
        public ChartArea(string name) { Name = name; }
        public Color BackColor { get; set; }
        public ChartDashStyle BorderDashStyle { get; set; }
        public Axis AxisX { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
        public Axis AxisY2 { get; } = new Axis();
        public ChartArea3DStyle Area3DStyle { get; } = new ChartArea3DStyle();
    }

    public class ChartArea3DStyle
    {
        public bool Enable3D { get; set; }
        public bool IsClustered { get; set; }
        public int Rotation { get; set; }
        public int Inclination { get; set; }
        public int WallWidth { get; set; }
        public int PointDepth { get; set; }
    }

    public class Axis
    {
        public string Title { get; set; } = "";
        public StringAlignment TitleAlignment { get; set; } = StringAlignment.Center;
        public Font TitleFont { get; set; }
        public LabelStyle LabelStyle { get; } = new LabelStyle();
        public TickMark MajorTickMark { get; } = new TickMark();
        public Grid MajorGrid { get; } = new Grid();
        public bool IsLabelAutoFit { get; set; }
        public int LabelAutoFitMaxFontSize { get; set; }
        public int LabelAutoFitMinFontSize { get; set; }
        public LabelAutoFitStyles LabelAutoFitStyle { get; set; }
        public double Interval { get; set; }
        public double Maximum { get; set; } = double.NaN;
        public double Minimum { get; set; } = double.NaN;
        public AxisEnabled Enabled { get; set; }
        public CustomLabelsCollection CustomLabels { get; } = new CustomLabelsCollection();
        public bool IsReversed { get; set; }
    }

    public class LabelStyle
    {
        public string Format { get; set; } = "";
        public Font Font { get; set; }
    }

    public class TickMark
    {
        public TickMarkStyle TickMarkStyle { get; set; } = TickMarkStyle.OutsideArea;
    }

    public class Grid
    {
        public bool Enabled { get; set; } = true;
        public ChartDashStyle LineDashStyle { get; set; } = ChartDashStyle.Solid;
    }

    public class CustomLabel
    {
        public double FromPosition { get; set; }
        public double ToPosition { get; set; }
        public string Text { get; set; }
    }

    public class CustomLabelsCollection : Collection<CustomLabel>
    {
        public CustomLabel Add(double fromPosition, double toPosition, string text)
        {
            var label = new CustomLabel { FromPosition = fromPosition, ToPosition = toPosition, Text = text };
            Add(label);
            return label;
        }

        /// <summary>
        /// rowIndex and markStyle are dropped, so every custom label lands in the first row with no
        /// mark, while the Chart Controls place the label in the given row.
        /// </summary>
        public CustomLabel Add(double fromPosition, double toPosition, string text, int rowIndex, LabelMarkStyle markStyle) => Add(fromPosition, toPosition, text);
    }

    public class Series : ChartNamedElement
    {
        private readonly Dictionary<string, string> properties = new Dictionary<string, string>();
        public Series() { }
        public Series(string name) { Name = name; }
        public SeriesChartType ChartType { get; set; } = SeriesChartType.Column;
        public DataPointCollection Points { get; } = new DataPointCollection();
        public bool IsVisibleInLegend { get; set; } = true;
        public bool IsValueShownAsLabel { get; set; }
        public Font Font { get; set; }
        public string Label { get; set; } = "";
        public string LabelFormat { get; set; } = "";
        public ChartHatchStyle BackHatchStyle { get; set; }
        public ChartDashStyle BorderDashStyle { get; set; }
        public Color BorderColor { get; set; }
        public Color Color { get; set; }
        public MarkerStyle MarkerStyle { get; set; }
        public int MarkerSize { get; set; } = 5;
        public AxisType YAxisType { get; set; }

        /// <summary>Custom properties such as "PointWidth" and "PieStartAngle".</summary>
        public string this[string name]
        {
            get { string value; return properties.TryGetValue(name, out value) ? value : null; }
            set { properties[name] = value; }
        }
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        public int AddXY(double xValue, double yValue)
        {
            Add(new DataPoint { XValue = xValue, HasX = true, YValues = new[] { yValue } });
            return Count - 1;
        }
    }

    public class DataPoint
    {
        public double XValue { get; set; }
        public double[] YValues { get; set; } = { 0 };
        public string AxisLabel { get; set; } = "";
        public string LegendText { get; set; } = "";
        public ChartHatchStyle BackHatchStyle { get; set; }

        /// <summary>True when X is a number rather than a category (placed by its index).</summary>
        internal bool HasX { get; set; }

        public void SetValueXY(object xValue, params object[] yValue)
        {
            if (xValue is string)
                AxisLabel = (string)xValue;
            else
            {
                XValue = Convert.ToDouble(xValue, CultureInfo.InvariantCulture);
                HasX = true;
            }
            SetValueY(yValue);
        }

        public void SetValueY(params object[] yValue)
        {
            YValues = yValue.Select(y => Convert.ToDouble(y, CultureInfo.InvariantCulture)).ToArray();
        }
    }

    /// <summary>Draws one chart; PostPaint handlers get it to place their own text from the axes.</summary>
    public class ChartGraphics
    {
        private static readonly Color[] brightPastel = {
            Color.FromArgb(65, 140, 240), Color.FromArgb(252, 180, 65), Color.FromArgb(224, 64, 10), Color.FromArgb(5, 100, 146),
            Color.FromArgb(191, 191, 191), Color.FromArgb(26, 59, 105), Color.FromArgb(255, 227, 130), Color.FromArgb(18, 156, 221),
            Color.FromArgb(202, 107, 75), Color.FromArgb(0, 92, 219), Color.FromArgb(243, 210, 136), Color.FromArgb(80, 99, 129) };
        private static readonly Font defaultFont = new Font(FontFamily.GenericSansSerif, 8f);
        /// <summary>Texts are measured on a bitmap, so that the layout is the same on any Graphics (a printer's too).</summary>
        private static readonly Graphics measuring = Graphics.FromImage(new Bitmap(1, 1));

        private readonly Chart chart;
        private readonly SizeF size;
        private readonly float lineWidth;
        private RectangleF plot;
        /// <summary>Bars: the category axis runs up the left side and the value axis along the bottom.</summary>
        private bool rotated;
        private double xMin, xMax;
        private readonly double[] yMin = new double[2], yMax = new double[2];
        private readonly bool[] reversed = new bool[2];

        internal ChartGraphics(Chart chart, Graphics graphics, SizeF size)
        {
            this.chart = chart;
            this.size = size;
            Graphics = graphics;
            lineWidth = Math.Max(1f, Math.Min(size.Width, size.Height) / 250f);
        }

        public Graphics Graphics { get; private set; }

        /// <summary>The position (percent of the chart) of an axis value; on a bar chart the X axis is vertical.</summary>
        public double GetPositionFromAxis(string chartAreaName, AxisName axis, double axisValue)
        {
            // chartAreaName is not read: the ranges come from the one area that the last Paint
            // drew, while the Chart Controls look up the named area.
            PointF p = axis == AxisName.X || axis == AxisName.X2 ? At(axisValue, yMin[0], 0) : At(xMin, axisValue, axis == AxisName.Y2 ? 1 : 0);
            bool vertical = (axis == AxisName.X || axis == AxisName.X2) == rotated;
            return vertical ? p.Y * 100 / size.Height : p.X * 100 / size.Width;
        }

        public PointF GetAbsolutePoint(PointF point) => new PointF(point.X * size.Width / 100, point.Y * size.Height / 100);

        /// <summary>The device point of category position x and value v on the primary (0) or secondary (1) value axis.</summary>
        private PointF At(double x, double v, int axis)
        {
            double fx = (x - xMin) / (xMax - xMin);
            double fv = (v - yMin[axis]) / (yMax[axis] - yMin[axis]);
            if (reversed[axis])
                fv = 1 - fv;
            return rotated ? new PointF(plot.Left + (float)(fv * plot.Width), plot.Bottom - (float)(fx * plot.Height))
                           : new PointF(plot.Left + (float)(fx * plot.Width), plot.Bottom - (float)(fv * plot.Height));
        }

        internal void Paint()
        {
            Graphics g = Graphics;
            float pad = Math.Max(2f, Math.Min(size.Width, size.Height) * 0.02f);
            if (chart.BackColor.A > 0)
                using (var b = new SolidBrush(chart.BackColor)) g.FillRectangle(b, 0, 0, size.Width, size.Height);
            var area = new RectangleF(pad, pad, size.Width - pad * 2, size.Height - pad * 2);
            // Only the first title, the first legend and the first chart area are drawn, and the
            // first series' type picks one kind of chart for all the series, while the Chart
            // Controls draw every title, legend and area.
            if (chart.Titles.Count > 0)
            {
                Title title = chart.Titles[0];
                Font font = title.Font ?? defaultFont;
                var r = new RectangleF(area.X, area.Y, area.Width, font.Height * 1.4f);
                Text(title.Text, font, r, StringAlignment.Center, StringAlignment.Center);
                title.Position.Set(r, size);
                area = RectangleF.FromLTRB(area.Left, r.Bottom, area.Right, area.Bottom);
            }
            if (chart.Legends.Count > 0)
                area.Width -= PaintLegend(chart.Legends[0], area, pad);
            if (chart.ChartAreas.Count == 0)
                return;
            ChartArea ca = chart.ChartAreas[0];
            SeriesChartType type = chart.Series.Count > 0 ? chart.Series[0].ChartType : SeriesChartType.Column;
            if (type == SeriesChartType.Pie)
                PaintPie(ca, area);
            else if (type == SeriesChartType.Radar)
                PaintRadar(ca, area);
            else
                PaintCartesian(ca, area);

            var position = new ElementPosition();
            position.Set(plot, size);
            // The handlers draw their texts (the title, the units) with DrawString, which lands out of place on Mono's printer
            // Graphics: they draw on a bitmap in the chart's units, at least one pixel a unit, laid over the chart.
            Graphics target = Graphics;
            float k;
            using (Matrix m = target.Transform)
                k = Math.Max(1f, (float)Math.Sqrt(Math.Abs(m.Elements[0] * m.Elements[3] - m.Elements[1] * m.Elements[2])));
            using (var overlay = new Bitmap(Math.Max(1, (int)Math.Ceiling(size.Width * k)), Math.Max(1, (int)Math.Ceiling(size.Height * k))))
            {
                using (Graphics = Graphics.FromImage(overlay))
                {
                    Graphics.ScaleTransform(k, k);
                    // PostPaint is raised here only for the series and the chart area, while the
                    // Chart Controls also raise it for other elements, such as the chart itself.
                    foreach (Series series in chart.Series)
                        chart.OnPostPaint(series, this, position);
                    chart.OnPostPaint(ca, this, position);
                }
                Graphics = target;
                // Only what they drew is laid over: a printer's Graphics turns the area under a translucent image into pixels.
                Rectangle drawn = DrawnBounds(overlay);
                if (!drawn.IsEmpty)
                {
                    InterpolationMode mode = target.InterpolationMode;
                    target.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    using (Bitmap part = overlay.Clone(drawn, PixelFormat.Format32bppArgb))
                        target.DrawImage(part, new RectangleF(drawn.X / k, drawn.Y / k, drawn.Width / k, drawn.Height / k));
                    target.InterpolationMode = mode;
                }
            }
        }

        /// <summary>The bounds of the pixels that are not transparent; empty when there are none.</summary>
        private static Rectangle DrawnBounds(Bitmap bmp)
        {
            BitmapData data = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            var pixels = new int[bmp.Width * bmp.Height];
            Marshal.Copy(data.Scan0, pixels, 0, pixels.Length);
            bmp.UnlockBits(data);
            int left = bmp.Width, top = bmp.Height, right = -1, bottom = -1;
            for (int i = 0; i < pixels.Length; i++)
                if ((pixels[i] >> 24) != 0)
                {
                    int x = i % bmp.Width, y = i / bmp.Width;
                    left = Math.Min(left, x); right = Math.Max(right, x); top = Math.Min(top, y); bottom = Math.Max(bottom, y);
                }
            return right < 0 ? Rectangle.Empty : Rectangle.FromLTRB(left, top, right + 1, bottom + 1);
        }

        #region 凡例

        private class Entry
        {
            internal string Text;
            internal Color Color;
            internal LegendImageStyle Style;
            internal MarkerStyle Marker;
            internal ChartHatchStyle Hatch;
        }

        /// <summary>Draws the legend at the top right of area and returns the width it takes.</summary>
        private float PaintLegend(Legend legend, RectangleF area, float pad)
        {
            var entries = new List<Entry>();
            for (int i = 0; i < chart.Series.Count; i++)
            {
                Series s = chart.Series[i];
                if (!s.IsVisibleInLegend)
                    continue;
                if (s.ChartType == SeriesChartType.Pie)
                    entries.AddRange(s.Points.Select((p, j) => new Entry { Text = p.LegendText != "" ? p.LegendText : p.AxisLabel, Color = PaletteColor(j), Hatch = p.BackHatchStyle }));
                else
                    entries.Add(new Entry { Text = s.Name, Color = SeriesColor(i), Hatch = s.BackHatchStyle, Marker = s.MarkerStyle,
                        Style = s.ChartType == SeriesChartType.Line ? LegendImageStyle.Line : s.ChartType == SeriesChartType.Point ? LegendImageStyle.Marker : LegendImageStyle.Rectangle });
            }
            // A custom item's BorderDashStyle, MarkerSize and MarkerBorderColor are not read here:
            // its marker is sized by the legend row and has no border, unlike in the Chart
            // Controls.
            entries.AddRange(legend.CustomItems.Select(item => new Entry { Text = item.Name, Color = item.Color, Style = item.ImageStyle, Marker = item.MarkerStyle, Hatch = item.BackHatchStyle }));
            if (!legend.Enabled || entries.Count == 0)
                return 0;

            Graphics g = Graphics;
            Font font = legend.Font ?? defaultFont;
            float row = font.Height * 1.3f, symbol = font.Height * 1.6f;
            float textWidth = entries.Max(e => Measure(e.Text, font).Width);
            float width = Math.Min(area.Width * legend.MaximumAutoSize / 100, symbol + textWidth + row * 0.6f);
            var r = new RectangleF(area.Right - width, area.Y, width, row * (entries.Count + 0.4f));
            if (legend.BackColor.A > 0)
                using (var b = new SolidBrush(legend.BackColor)) g.FillRectangle(b, r);
            for (int i = 0; i < entries.Count; i++)
            {
                Entry e = entries[i];
                float y = r.Y + row * (i + 0.2f);
                var box = new RectangleF(r.X + row * 0.2f, y + row * 0.2f, symbol - row * 0.4f, row * 0.6f);
                if (e.Style == LegendImageStyle.Rectangle)
                    using (Brush b = Fill(e.Color, e.Hatch)) g.FillRectangle(b, box);
                else
                {
                    if (e.Style == LegendImageStyle.Line)
                        using (var pen = new Pen(e.Color, lineWidth)) g.DrawLine(pen, box.Left, box.Top + box.Height / 2, box.Right, box.Top + box.Height / 2);
                    if (e.Style == LegendImageStyle.Marker || e.Marker != MarkerStyle.None)
                        Marker(new PointF(box.X + box.Width / 2, box.Y + box.Height / 2), box.Height, e.Color);
                }
                Text(e.Text, font, new RectangleF(r.X + symbol, y, r.Width - symbol, row), StringAlignment.Near, StringAlignment.Center);
            }
            legend.Position.Set(r, size);
            return width + pad;
        }

        #endregion

        #region 軸のあるグラフ

        private static bool IsBar(SeriesChartType t) => t == SeriesChartType.Bar || t == SeriesChartType.StackedBar || t == SeriesChartType.StackedBar100;
        private static bool IsStacked(SeriesChartType t) => t == SeriesChartType.StackedBar || t == SeriesChartType.StackedColumn || Is100(t);
        private static bool Is100(SeriesChartType t) => t == SeriesChartType.StackedBar100 || t == SeriesChartType.StackedColumn100;
        private static bool IsColumn(SeriesChartType t) => IsBar(t) || t == SeriesChartType.Column || IsStacked(t);

        /// <summary>The category position of point j (1, 2, ... unless the point has a numeric X).</summary>
        private static double X(DataPoint p, int j) => p.HasX ? p.XValue : j + 1;

        private static int AxisOf(Series s) => s.YAxisType == AxisType.Secondary ? 1 : 0;

        /// <summary>The sum of the stacked values at category j whose sign matches positive.</summary>
        private double StackTotal(int axis, int j, bool? positive)
        {
            return chart.Series.Where(s => IsStacked(s.ChartType) && AxisOf(s) == axis && j < s.Points.Count)
                .Select(s => s.Points[j].YValues[0]).Where(y => positive == null || (y >= 0) == positive).Sum(y => positive == null ? Math.Abs(y) : y);
        }

        private void ValueRange(Axis axis, int index)
        {
            var values = new List<double>();
            foreach (Series s in chart.Series.Where(s => AxisOf(s) == index))
            {
                for (int j = 0; j < s.Points.Count; j++)
                {
                    if (Is100(s.ChartType))
                        values.AddRange(new double[] { 0, 100 });
                    else if (IsStacked(s.ChartType))
                        values.AddRange(new[] { StackTotal(index, j, true), StackTotal(index, j, false) });
                    else
                        values.Add(s.Points[j].YValues[0]);
                }
            }
            double lo = values.Count == 0 ? 0 : Math.Min(0, values.Min()), hi = values.Count == 0 ? 100 : Math.Max(0, values.Max());
            if (hi <= lo)
                hi = lo + 1;
            double step = NiceStep(hi - lo);
            yMin[index] = double.IsNaN(axis.Minimum) ? Math.Floor(lo / step) * step : axis.Minimum;
            yMax[index] = double.IsNaN(axis.Maximum) ? Math.Ceiling(hi / step) * step : axis.Maximum;
            if (yMax[index] <= yMin[index])
                yMax[index] = yMin[index] + 1;
            reversed[index] = axis.IsReversed;
        }

        private static double NiceStep(double range)
        {
            double raw = range / 5, power = Math.Pow(10, Math.Floor(Math.Log10(raw)));
            double f = raw / power;
            return (f <= 1 ? 1 : f <= 2 ? 2 : f <= 5 ? 5 : 10) * power;
        }

        /// <summary>The label values of a value axis, from its minimum by its interval.</summary>
        private List<double> Ticks(Axis axis, int index)
        {
            double lo = yMin[index], hi = yMax[index], step = axis.Interval;
            if (!(step > 0) || (hi - lo) / step > 200)
                step = NiceStep(hi - lo);
            var ticks = new List<double>();
            for (int i = 0; lo + i * step <= hi + step * 1e-9; i++)
                ticks.Add(Math.Round(lo + i * step, 10));
            return ticks;
        }

        private static string Format(double v, string format) => v.ToString(string.IsNullOrEmpty(format) ? "G" : format, CultureInfo.CurrentCulture);

        private void PaintCartesian(ChartArea ca, RectangleF area)
        {
            Graphics g = Graphics;
            rotated = chart.Series.Any(s => IsBar(s.ChartType));
            int count = chart.Series.Count == 0 ? 0 : chart.Series.Max(s => s.Points.Count);
            // AxisX.IsReversed and AxisX.Interval are not read, so categories always run from xMin
            // to xMax with one label per point or custom label, while the Chart Controls reverse
            // and space them as set.
            xMin = double.IsNaN(ca.AxisX.Minimum) ? 0.5 : ca.AxisX.Minimum;
            xMax = double.IsNaN(ca.AxisX.Maximum) ? Math.Max(count, 1) + 0.5 : ca.AxisX.Maximum;
            bool secondary = chart.Series.Any(s => AxisOf(s) == 1);
            ValueRange(ca.AxisY, 0);
            ValueRange(ca.AxisY2, 1);

            // 軸の目盛りと項目の文字
            Font yFont = ca.AxisY.LabelStyle.Font ?? defaultFont, y2Font = ca.AxisY2.LabelStyle.Font ?? defaultFont, xFont = ca.AxisX.LabelStyle.Font ?? defaultFont;
            // AxisY.Enabled is not read, so the primary value axis is labelled even when it is set
            // to False, which hides it in the Chart Controls.
            var yLabels = Ticks(ca.AxisY, 0).Select(v => Tuple.Create(v, Format(v, ca.AxisY.LabelStyle.Format))).ToList();
            var y2Labels = secondary ? Ticks(ca.AxisY2, 1).Select(v => Tuple.Create(v, Format(v, ca.AxisY2.LabelStyle.Format))).ToList() : new List<Tuple<double, string>>();
            var xLabels = new List<Tuple<double, string>>();
            if (ca.AxisX.Enabled != AxisEnabled.False)
            {
                if (ca.AxisX.CustomLabels.Count > 0)
                    xLabels.AddRange(ca.AxisX.CustomLabels.Select(l => Tuple.Create((l.FromPosition + l.ToPosition) / 2, l.Text)));
                else if (count > 0)
                    xLabels.AddRange(chart.Series.First(s => s.Points.Count == count).Points.Select((p, j) => Tuple.Create(X(p, j), p.AxisLabel)));
            }
            Func<IEnumerable<Tuple<double, string>>, Font, float> widest = (labels, f) => labels.Select(l => Measure(l.Item2, f).Width).DefaultIfEmpty(0).Max();
            float gap = xFont.Height * 0.3f;
            float yTitle = string.IsNullOrEmpty(ca.AxisY.Title) ? 0 : (ca.AxisY.TitleFont ?? defaultFont).Height * 1.3f;
            float xTitle = string.IsNullOrEmpty(ca.AxisX.Title) ? 0 : (ca.AxisX.TitleFont ?? defaultFont).Height * 1.3f;
            float left, bottom, right, top = yFont.Height / 2f;
            if (rotated)
            {
                left = xTitle + widest(xLabels, xFont) + gap;
                bottom = yTitle + yFont.Height * 1.3f;
                right = widest(yLabels.Skip(yLabels.Count - 1), yFont) / 2;
            }
            else
            {
                left = yTitle + widest(yLabels, yFont) + gap;
                bottom = xTitle + (xLabels.Count > 0 ? xFont.Height * 1.3f : 0);
                right = secondary ? widest(y2Labels, y2Font) + gap : gap;
            }
            plot = RectangleF.FromLTRB(area.Left + left, area.Top + top, Math.Max(area.Left + left + 1, area.Right - right), Math.Max(area.Top + top + 1, area.Bottom - bottom));
            if (ca.BackColor.A > 0)
                using (var b = new SolidBrush(ca.BackColor)) g.FillRectangle(b, plot);

            // 補助線 (値の軸の目盛りごと)
            if (ca.AxisY.MajorGrid.Enabled)
                using (var pen = new Pen(Color.Gray, lineWidth / 2) { DashStyle = Dash(ca.AxisY.MajorGrid.LineDashStyle) })
                    foreach (var t in yLabels)
                        g.DrawLine(pen, At(xMin, t.Item1, 0), At(xMax, t.Item1, 0));

            // Only the value axis' grid is drawn, and AxisX.MajorGrid is not read, while the Chart
            // Controls also draw category grid lines when that grid is enabled.
            PaintSeries();

            using (var pen = new Pen(Color.Black, lineWidth / 2))
            {
                // Any style other than NotSet draws a solid border here, while the Chart Controls
                // draw it with the dash style that is set.
                if (ca.BorderDashStyle != ChartDashStyle.NotSet)
                    g.DrawRectangle(pen, plot.X, plot.Y, plot.Width, plot.Height);
                g.DrawLine(pen, plot.Left, plot.Top, plot.Left, plot.Bottom);
                g.DrawLine(pen, plot.Left, plot.Bottom, plot.Right, plot.Bottom);
            }

            // 文字
            float cell = (float)(rotated ? plot.Height : plot.Width) / (float)Math.Max(1, xMax - xMin);
            foreach (var l in xLabels)
            {
                PointF p = At(l.Item1, yMin[0], 0);
                RectangleF r = rotated ? new RectangleF(area.Left + xTitle, p.Y - cell / 2, plot.Left - gap - area.Left - xTitle, cell)
                                       : new RectangleF(p.X - cell / 2, plot.Bottom + gap, cell, xFont.Height * 1.3f);
                Text(l.Item2, xFont, r, rotated ? StringAlignment.Far : StringAlignment.Center, rotated ? StringAlignment.Center : StringAlignment.Near, rotated);
            }
            foreach (var l in yLabels)
            {
                PointF p = At(xMin, l.Item1, 0);
                SizeF s = Measure(l.Item2, yFont);
                if (rotated)
                    Text(l.Item2, yFont, new RectangleF(new PointF(p.X - s.Width / 2, plot.Bottom + gap), s));
                else
                    Text(l.Item2, yFont, new RectangleF(new PointF(plot.Left - gap - s.Width, p.Y - s.Height / 2), s));
            }
            foreach (var l in y2Labels)
            {
                PointF p = At(xMin, l.Item1, 1);
                SizeF s = Measure(l.Item2, y2Font);
                Text(l.Item2, y2Font, new RectangleF(new PointF(plot.Right + gap, p.Y - s.Height / 2), s));
            }
            // 値の軸の題は、縦なら左に横倒しで、横なら下に置く。
            if (yTitle > 0)
                AxisTitle(ca.AxisY, rotated ? new RectangleF(plot.Left, area.Bottom - yTitle, plot.Width, yTitle) : new RectangleF(area.Left, plot.Top, yTitle, plot.Height), !rotated);
            if (xTitle > 0)
                AxisTitle(ca.AxisX, rotated ? new RectangleF(area.Left, plot.Top, xTitle, plot.Height) : new RectangleF(plot.Left, area.Bottom - xTitle, plot.Width, xTitle), rotated);
        }

        private void AxisTitle(Axis axis, RectangleF r, bool vertical)
        {
            Font font = axis.TitleFont ?? defaultFont;
            if (!vertical)
            {
                Text(axis.Title, font, r, axis.TitleAlignment, StringAlignment.Center);
                return;
            }
            GraphicsState state = Graphics.Save();
            Graphics.TranslateTransform(r.Left, r.Bottom);
            Graphics.RotateTransform(-90);
            Text(axis.Title, font, new RectangleF(0, 0, r.Height, r.Width), axis.TitleAlignment, StringAlignment.Center);
            Graphics.Restore(state);
        }

        private void PaintSeries()
        {
            Graphics g = Graphics;
            float cell = Math.Abs(rotated ? At(1, 0, 0).Y - At(0, 0, 0).Y : At(1, 0, 0).X - At(0, 0, 0).X);
            var clustered = chart.Series.Where(s => IsColumn(s.ChartType) && !IsStacked(s.ChartType)).ToList();
            var stackBase = new Dictionary<Tuple<int, int, bool>, double>();
            for (int i = 0; i < chart.Series.Count; i++)
            {
                Series s = chart.Series[i];
                int axis = AxisOf(s);
                Color color = SeriesColor(i);
                var points = new List<PointF>();
                double width;
                if (!double.TryParse(s["PointWidth"], NumberStyles.Float, CultureInfo.InvariantCulture, out width))
                    width = 0.8;
                for (int j = 0; j < s.Points.Count; j++)
                {
                    double x = X(s.Points[j], j), y = s.Points[j].YValues[0];
                    if (IsColumn(s.ChartType))
                    {
                        double from = Math.Max(yMin[axis], Math.Min(yMax[axis], 0)), shown = y;
                        float w = (float)(cell * width), offset = -w / 2;
                        if (IsStacked(s.ChartType))
                        {
                            if (Is100(s.ChartType))
                            {
                                double total = StackTotal(axis, j, null);
                                y = shown = total == 0 ? 0 : Math.Abs(y) * 100 / total;
                            }
                            var key = Tuple.Create(axis, j, y >= 0);
                            double b;
                            from = stackBase.TryGetValue(key, out b) ? b : 0;
                            stackBase[key] = from + y;
                            y += from;
                        }
                        else
                        {
                            w /= clustered.Count;
                            offset += w * clustered.IndexOf(s);
                        }
                        PointF a = At(x, from, axis), c = At(x, y, axis);
                        RectangleF r = rotated ? RectangleF.FromLTRB(Math.Min(a.X, c.X), a.Y + offset, Math.Max(a.X, c.X), a.Y + offset + w)
                                               : RectangleF.FromLTRB(a.X + offset, Math.Min(a.Y, c.Y), a.X + offset + w, Math.Max(a.Y, c.Y));
                        using (Brush brush = Fill(color, s.BackHatchStyle != ChartHatchStyle.None ? s.BackHatchStyle : s.Points[j].BackHatchStyle))
                            g.FillRectangle(brush, r);
                        // The border is solid for any dash style other than NotSet, unlike in the
                        // Chart Controls, which draw the style that is set.
                        if (!s.BorderColor.IsEmpty && s.BorderDashStyle != ChartDashStyle.NotSet)
                            using (var pen = new Pen(s.BorderColor, lineWidth / 2)) g.DrawRectangle(pen, r.X, r.Y, r.Width, r.Height);
                        if (s.IsValueShownAsLabel)
                            Text(LabelText(s, j, shown), s.Font ?? defaultFont, r, StringAlignment.Center, StringAlignment.Center, false);
                    }
                    else
                        points.Add(At(x, y, axis));
                }
                PaintLine(s, color, points, false);
            }
        }

        /// <summary>Draws a line or point series through points, with its markers and value labels.</summary>
        private void PaintLine(Series s, Color color, List<PointF> points, bool closed)
        {
            if (points.Count == 0)
                return;
            if (s.ChartType == SeriesChartType.Line || s.ChartType == SeriesChartType.Radar)
                using (var pen = new Pen(color, lineWidth * 1.5f))
                {
                    if (closed && points.Count > 2)
                        Graphics.DrawPolygon(pen, points.ToArray());
                    else if (points.Count > 1)
                        Graphics.DrawLines(pen, points.ToArray());
                }
            for (int j = 0; j < points.Count; j++)
            {
                if (s.MarkerStyle != MarkerStyle.None || s.ChartType == SeriesChartType.Point)
                    Marker(points[j], s.MarkerSize, color);
                if (s.IsValueShownAsLabel)
                {
                    Font font = s.Font ?? defaultFont;
                    Text(LabelText(s, j, s.Points[j].YValues[0]), font, new RectangleF(points[j].X - size.Width, points[j].Y - font.Height * 1.5f, size.Width * 2, font.Height), StringAlignment.Center, StringAlignment.Center);
                }
            }
        }

        #endregion

        #region 円とレーダー

        private void PaintPie(ChartArea ca, RectangleF area)
        {
            float side = Math.Min(area.Width, area.Height) * 0.9f;
            plot = new RectangleF(area.X + (area.Width - side) / 2, area.Y + (area.Height - side) / 2, side, side);
            if (chart.Series.Count == 0)
                return;
            Series s = chart.Series[0];
            double total = s.Points.Sum(p => Math.Max(0, p.YValues[0])), start;
            if (!double.TryParse(s["PieStartAngle"], NumberStyles.Float, CultureInfo.InvariantCulture, out start))
                start = 0;
            if (total <= 0)
                return;
            for (int j = 0; j < s.Points.Count; j++)
            {
                double sweep = Math.Max(0, s.Points[j].YValues[0]) * 360 / total;
                using (Brush brush = Fill(PaletteColor(j), s.Points[j].BackHatchStyle))
                    Graphics.FillPie(brush, plot.X, plot.Y, plot.Width, plot.Height, (float)start, (float)sweep);
                using (var pen = new Pen(Color.White, lineWidth))
                    Graphics.DrawPie(pen, plot.X, plot.Y, plot.Width, plot.Height, (float)start, (float)sweep);
                if (s.IsValueShownAsLabel && sweep > 0)
                {
                    double mid = (start + sweep / 2) * Math.PI / 180;
                    var c = new PointF(plot.X + side / 2 + (float)(Math.Cos(mid) * side * 0.32), plot.Y + side / 2 + (float)(Math.Sin(mid) * side * 0.32));
                    Text(LabelText(s, j, s.Points[j].YValues[0]), s.Font ?? defaultFont, new RectangleF(c.X - side / 4, c.Y - side / 8, side / 2, side / 4), StringAlignment.Center, StringAlignment.Center);
                }
                start += sweep;
            }
        }

        private void PaintRadar(ChartArea ca, RectangleF area)
        {
            Graphics g = Graphics;
            int count = chart.Series.Max(s => s.Points.Count);
            Font xFont = ca.AxisX.LabelStyle.Font ?? defaultFont, yFont = ca.AxisY.LabelStyle.Font ?? defaultFont;
            float margin = xFont.Height * 1.6f;
            float radius = Math.Max(1, Math.Min(area.Width, area.Height) / 2 - margin);
            var center = new PointF(area.X + area.Width / 2, area.Y + area.Height / 2);
            plot = new RectangleF(center.X - radius, center.Y - radius, radius * 2, radius * 2);
            ValueRange(ca.AxisY, 0);
            Func<int, double, PointF> at = (k, v) =>
            {
                double a = (-90 + 360.0 * k / Math.Max(1, count)) * Math.PI / 180, r = radius * (v - yMin[0]) / (yMax[0] - yMin[0]);
                return new PointF(center.X + (float)(Math.Cos(a) * r), center.Y + (float)(Math.Sin(a) * r));
            };
            if (count < 3)
                return;
            var ticks = Ticks(ca.AxisY, 0);
            using (var pen = new Pen(Color.Gray, lineWidth / 2))
            {
                for (int k = 0; k < count; k++)
                    g.DrawLine(pen, center, at(k, yMax[0]));
                foreach (double t in ticks.Where(t => ca.AxisY.MajorGrid.Enabled || t == ticks.Last()))
                    g.DrawPolygon(pen, Enumerable.Range(0, count).Select(k => at(k, t)).ToArray());
            }
            // The value labels go up the first spoke, as many as fit one above another.
            int every = (int)Math.Ceiling(yFont.Height * (ticks.Count - 1) / radius);
            foreach (double t in ticks.Where((t, i) => i % Math.Max(1, every) == 0))
            {
                string text = Format(t, ca.AxisY.LabelStyle.Format);
                PointF p = at(0, t);
                SizeF s = Measure(text, yFont);
                Text(text, yFont, new RectangleF(new PointF(p.X - s.Width - lineWidth * 2, p.Y - s.Height / 2), s));
            }
            Series first = chart.Series.First(s => s.Points.Count == count);
            for (int k = 0; k < count; k++)
            {
                PointF p = at(k, yMax[0] + (yMax[0] - yMin[0]) * margin / 2 / radius);
                Text(first.Points[k].AxisLabel, xFont, new RectangleF(p.X - margin * 2, p.Y - margin / 2, margin * 4, margin), StringAlignment.Center, StringAlignment.Center);
            }
            for (int i = 0; i < chart.Series.Count; i++)
                PaintLine(chart.Series[i], SeriesColor(i), chart.Series[i].Points.Select((p, k) => at(k, p.YValues[0])).ToList(), true);
        }

        #endregion

        #region 色と文字

        private Color PaletteColor(int index)
        {
            Color[] palette = chart.Palette == ChartColorPalette.None && chart.PaletteCustomColors.Length > 0 ? chart.PaletteCustomColors : brightPastel;
            return palette[index % palette.Length];
        }

        private Color SeriesColor(int index) => chart.Series[index].Color.IsEmpty ? PaletteColor(index) : chart.Series[index].Color;

        private static Brush Fill(Color color, ChartHatchStyle hatch)
        {
            if (hatch == ChartHatchStyle.None)
                return new SolidBrush(color);
            return new HatchBrush((HatchStyle)Enum.Parse(typeof(HatchStyle), hatch.ToString()), Color.FromArgb(64, 64, 64), color);
        }

        private static DashStyle Dash(ChartDashStyle style)
        {
            switch (style)
            {
                case ChartDashStyle.Dash: return DashStyle.Dash;
                case ChartDashStyle.DashDot: return DashStyle.DashDot;
                case ChartDashStyle.DashDotDot: return DashStyle.DashDotDot;
                case ChartDashStyle.Dot: return DashStyle.Dot;
                default: return DashStyle.Solid;
            }
        }

        private void Marker(PointF p, float diameter, Color color)
        {
            if (color.A == 0)
                return;
            using (var b = new SolidBrush(color))
                Graphics.FillEllipse(b, p.X - diameter / 2, p.Y - diameter / 2, diameter, diameter);
        }

        /// <summary>The value label: Label with its keywords (#VALY, #PERCENT with a format in braces), else LabelFormat, else the value.</summary>
        private static string LabelText(Series s, int j, double value)
        {
            if (string.IsNullOrEmpty(s.Label))
                return string.IsNullOrEmpty(s.LabelFormat) ? Format(value, "") : string.Format(CultureInfo.CurrentCulture, s.LabelFormat, value);
            double total = s.Points.Sum(p => p.YValues[0]);
            // Only #VALY and #PERCENT are replaced, so other keywords stay in the text as written,
            // while the Chart Controls replace them too.
            return Regex.Replace(s.Label, @"#(VALY|PERCENT)(\{([^}]*)\})?", m =>
                m.Groups[1].Value == "VALY" ? Format(value, m.Groups[3].Value) : (total == 0 ? 0 : value / total).ToString(m.Groups[2].Success ? m.Groups[3].Value : "P", CultureInfo.CurrentCulture));
        }

        private static SizeF Measure(string text, Font font) => measuring.MeasureString(text ?? "", font);

        /// <summary>
        /// Draws text in r as a filled path (as the text boxes draw their glyphs), at the size that the measuring bitmap
        /// gives the font, so that it lands where the lines do on any Graphics.
        /// </summary>
        private void Text(string text, Font font, RectangleF r, StringAlignment alignment = StringAlignment.Near, StringAlignment lineAlignment = StringAlignment.Near, bool noWrap = true)
        {
            using (var format = new StringFormat { Alignment = alignment, LineAlignment = lineAlignment })
            using (var path = new GraphicsPath())
            {
                if (noWrap)
                    format.FormatFlags = StringFormatFlags.NoWrap;
                float em = font.Unit == GraphicsUnit.Pixel ? font.Size : font.SizeInPoints * measuring.DpiY / 72;
                path.AddString(text ?? "", font.FontFamily, (int)font.Style, em, r, format);
                SmoothingMode mode = Graphics.SmoothingMode;
                Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                Graphics.FillPath(Brushes.Black, path);
                Graphics.SmoothingMode = mode;
            }
        }

        #endregion
    }
}

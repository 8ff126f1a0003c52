/*
 * Holds everything needed to draw and save one graph: its type, title, item and value lists, font,
 * colors and scale settings. Assigning GraphType builds the matching GraphState, and Draw passes
 * this object to that state. If drawing throws, Draw falls back to automatic scales, copies the
 * scale that was actually used back into the settings and raises an event. Saving writes one chunk
 * per field, keyed by ChunkID; loading clears the lists in OnReadReady and then applies each chunk
 * through OnReadChunk. Clone gives a separate instance with its own lists, and static tables
 * supply the palettes and hatch styles.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms.DataVisualization.Charting;
using TelbeRo.Common.File;
using TelbeRo.Common.Forms;
using TelbeRo.Cube.Common.Graph.States;

namespace TelbeRo.Cube.Common.Graph {
    class GraphData : IChunkSerializable, ICloneable {
        #region クラス内定数

        /// <summary>各データリストの最大項目数</summary>
        private const int maxItemCount = 99;

        #endregion

        #region クラス内列挙

        /// <summary>
        /// Saved as an int in the BarWidth chunk and cast straight back on load, so an unknown
        /// number becomes an unnamed BarWidthType value rather than an error; keep the existing
        /// numbers fixed.
        /// </summary>
        internal enum BarWidthType {
            Thin = 1,
            Normal,
            Thick,
        }

        #endregion

        #region コンストラクタ

        #region 外部向け

        /// <summary>
        /// These defaults also stand for any chunk a loaded file lacks. GraphType is not assigned,
        /// so State stays null until a caller or the Type chunk sets it, and Draw draws nothing
        /// before then. Members not set here, such as MinValue, HistogramMin and PictureID, start
        /// at zero or false, so the default histogram scale runs from 0 to 0.5 in steps of 0.1.
        /// </summary>
        public GraphData() {
            // 初期値を決めておく
            this.GraphTitle = "";
            // The lists must exist before loading, because OnReadChunk reads into these objects
            // and OnReadReady calls Clear on them.
            this.ItemListVert = new ListArray();
            this.ItemListHorz = new ListArray();
            this.NumDatas = new ListArray();
            this.FontSize = 11;
            this.FontFace = "ＭＳ Ｐゴシック";
            this.Unit = "";
            this.Unit2 = "";
            this.ColorPattern = GraphData.ColorType.Type2;
            this.ColorPattern2 = ColorType.Type4;
            this.BarWidth = BarWidthType.Normal;
            this.LineVisible = true;
            this.MarkerVisible = true;
            this.LegendVisible = true;
            this.MaxValue = 100;
            this.MaxValue2 = 100;
            this.Interval = 1;
            this.Interval2 = 1;
            this.AutoInterval = true;
            this.AutoInterval2 = true;
            this.AutoMinMax = true;
            this.AutoMinMax2 = true;
            this.HistogramMax = 0.5m;
            this.HistogramInterval = 0.1m;
            this.PopulationPyramidMax = 100m;
            this.PopulationPyramidInterval = 10m;
            this.RangeItemList = new ListArray();
            this.HistHorzUnit = "";
        }

        /// <summary>
        /// Copies every setting, giving the four lists new ListArray objects filled by AddRange, so
        /// adding or removing items on the copy leaves the source untouched. State is not shared:
        /// assigning GraphType builds a fresh state object for the copy. Event handlers and the
        /// isShowError flag are not carried over.
        /// </summary>
        public GraphData(GraphData other) {
            this.GraphType = other.GraphType;
            this.GraphTitle = other.GraphTitle;
            this.ItemListVert = new ListArray();
            this.ItemListVert.AddRange(other.ItemListVert);
            this.ItemListHorz = new ListArray();
            this.ItemListHorz.AddRange(other.ItemListHorz);
            this.NumDatas = new ListArray();
            this.NumDatas.AddRange(other.NumDatas);
            this.PictureID = other.PictureID;
            this.HorizontalGraph = other.HorizontalGraph;
            this.ThreeDimension = other.ThreeDimension;
            this.FontSize = other.FontSize;
            this.FontFace = other.FontFace;
            this.Unit = other.Unit;
            this.Unit2 = other.Unit2;
            this.ColorPattern = other.ColorPattern;
            this.ColorPattern2 = other.ColorPattern2;
            this.BarWidth = other.BarWidth;
            this.DataInsideVisible = other.DataInsideVisible;
            this.LineVisible = other.LineVisible;
            this.MarkerVisible = other.MarkerVisible;
            this.LegendVisible = other.LegendVisible;
            this.MaxValue = other.MaxValue;
            this.MaxValue2 = other.MaxValue2;
            this.MinValue = other.MinValue;
            this.MinValue2 = other.MinValue2;
            this.Interval = other.Interval;
            this.Interval2 = other.Interval2;
            this.AutoInterval = other.AutoInterval;
            this.AutoInterval2 = other.AutoInterval2;
            this.AutoMinMax = other.AutoMinMax;
            this.AutoMinMax2 = other.AutoMinMax2;
            this.AssistLineVisible = other.AssistLineVisible;
            this.SavePageIndex = other.SavePageIndex;
            this.TableDataRowCount = other.TableDataRowCount;
            this.HistogramMax = other.HistogramMax;
            this.HistogramMin = other.HistogramMin;
            this.HistogramInterval = other.HistogramInterval;
            this.RangeItemList = new ListArray();
            this.RangeItemList.AddRange(other.RangeItemList);
            this.PopulationPyramidMax = other.PopulationPyramidMax;
            this.PopulationPyramidMin = other.PopulationPyramidMin;
            this.PopulationPyramidInterval = other.PopulationPyramidInterval;
            this.HistHorzUnit = other.HistHorzUnit;
        }

        #endregion

        #endregion

        #region プロパティ

        #region 外部向け

        /// <summary>各データリストの最大項目数</summary>
        internal static int MaxItemCount {
            // Exposes the 99-item limit per list; this class does not enforce it when items are
            // added or loaded.
            get { return maxItemCount; }
        }

        /// <summary>現在の状態を取得、設定する</summary>
        internal GraphState State { get; set; }

        /// <summary>
        /// データの最大値を取得する
        /// </summary>
        internal static decimal MaxDataValue {
            // The data and scale limits are long literals converted to decimal on each read;
            // nothing in this class applies them itself.
            get { return 9999999999L; }
        }

        /// <summary>
        /// データの最小値を取得する
        /// </summary>
        internal static decimal MinDataValue {
            get { return -999999999; }
        }

        /// <summary>
        /// 目盛りの最大値を取得する
        /// </summary>
        internal static decimal ScaleMaxDataValue {
            get { return 99999999999999L; }
        }
        
        /// <summary>
        /// 目盛りの最小値を取得する
        /// </summary>
        internal static decimal ScaleMinDataValue {
            get { return -9999999999999L; }
        }

        /// <summary>グラフの種類を取得、設定する</summary>
        internal GraphObjectType GraphType {
            get { return graphType; }
            // Every assignment, even of the current type, replaces State with a new object, so any
            // scale the old state had worked out is lost. A value not listed in the switch, such
            // as an unknown int cast in OnReadChunk, changes graphType but leaves the previous
            // State in place.
            set {
                this.graphType = value;
                switch (this.GraphType) {
                    case GraphObjectType.Picture:
                        this.State = new PictureGraphState();
                        break;
                    case GraphObjectType.Bar:
                        this.State = new BarGraphState();
                        break;
                    case GraphObjectType.Band:
                        this.State = new BandGraphState();
                        break;
                    case GraphObjectType.Pie:
                        this.State = new PieGraphState();
                        break;
                    case GraphObjectType.Radar:
                        this.State = new RadarChartState();
                        break;
                    case GraphObjectType.Composition:
                        this.State = new CompositGraphState();
                        break;
                    case GraphObjectType.Line:
                        this.State = new LineGraphState();
                        break;
                    case GraphObjectType.Stack:
                        this.State = new StackGraphState();
                        break;
                    case GraphObjectType.Histogram:
                        this.State = new HistogramState();
                        break;
                    case GraphObjectType.Table:
                        this.State = new TableState();
                        break;
                    case GraphObjectType.PopulationPyramid:
                        this.State = new PopulationPyramidState();
                        break;
                }
            }
        }

        /// <summary>グラフのタイトルを取得、設定する</summary>
        internal string GraphTitle { get; set; }

        /// <summary>縦軸項目リストを取得、設定する</summary>
        internal ListArray ItemListVert { get; set; }

        /// <summary>横軸項目リストを取得、設定する</summary>
        internal ListArray ItemListHorz { get; set; }

        /// <summary>数値リストを取得、設定する</summary>
        internal ListArray NumDatas { get; set; }

        /// <summary>絵ID</summary>
        internal int PictureID { get; set; }

        /// <summary>横棒グラフであるかどうかを取得、設定する</summary>
        internal bool HorizontalGraph { get; set; }

        /// <summary>立体的に表示するかどうかを取得、設定する</summary>
        internal bool ThreeDimension { get; set; }

        /// <summary>フォントのサイズを取得、設定する</summary>
        internal int FontSize { get; set; }

        /// <summary>フォントの種類を取得、設定する</summary>
        internal string FontFace { get; set; }

        /// <summary>単位を取得、設定する</summary>
        internal string Unit { get; set; }

        /// <summary>第二単位を取得、設定する</summary>
        internal string Unit2 { get; set; }

        /// <summary>ヒストグラムの横軸の単位を設定する</summary>
        internal string HistHorzUnit { get; set; }

        /// <summary>棒グラフの色パターン</summary>
        internal ColorType ColorPattern { get; set; }

        /// <summary>棒グラフの色パターン（複合グラフ用）</summary>
        internal ColorType ColorPattern2 { get; set; }

        /// <summary>棒グラフの棒の太さ</summary>
        internal BarWidthType BarWidth { get; set; }

        /// <summary>値をグラフ上に表示するかどうか</summary>
        internal bool DataInsideVisible { get; set; }

        /// <summary>線グラフの折れ線を表示するかどうか</summary>
        internal bool LineVisible { get; set; }

        /// <summary>線グラフの頂点のマーカーを表示するかどうかを取得、設定する</summary>
        internal bool MarkerVisible { get; set; }

        /// <summary>凡例を表示するかどうか</summary>
        internal bool LegendVisible { get; set; }

        /// <summary>目盛り最大値（複合グラフ左グラフを含む）</summary>
        internal double MaxValue { get; set; }

        /// <summary>目盛り最大値（複合グラフ右グラフ）</summary>
        internal double MaxValue2 { get; set; }

        /// <summary>目盛り最小値（複合グラフ左グラフを含む）</summary>
        internal double MinValue { get; set; }

        /// <summary>目盛り最小値（複合グラフ右グラフ）</summary>
        internal double MinValue2 { get; set; }

        /// <summary>目盛り間隔</summary>
        internal double Interval { get; set; }

        /// <summary>目盛り間隔（複合グラフ右グラフ）</summary>
        internal double Interval2 { get; set; }

        /// <summary>目盛り間隔を自動にするかどうか</summary>
        internal bool AutoInterval { get; set; }

        /// <summary>目盛り間隔を自動にするかどうか（複合グラフ右グラフ）</summary>
        internal bool AutoInterval2 { get; set; }

        /// <summary>目盛り最大最小値を自動にするかどうか</summary>
        internal bool AutoMinMax { get; set; }

        /// <summary>目盛り最大最小値を自動にするかどうか（複合グラフ右グラフ）</summary>
        internal bool AutoMinMax2 { get; set; }

        /// <summary>補助線を表示するかどうか</summary>
        internal bool AssistLineVisible { get; set; }

        /// <summary>閲覧モードで表示するページ</summary>
        internal int SavePageIndex { get; set; }

        /// <summary>表・メディアプランで入力する行数</summary>
        internal int TableDataRowCount { get; set; }

        /// <summary>ヒストグラムの目盛の最大値</summary>
        internal decimal HistogramMax { get; set; }
        /// <summary>ヒストグラムの目盛の最小値</summary>
        internal decimal HistogramMin { get; set; }
        /// <summary>ヒストグラムの目盛の幅</summary>
        internal decimal HistogramInterval { get; set; }

        /// <summary>人口ピラミッドの目盛の最大値</summary>
        internal decimal PopulationPyramidMax { get; set; }
        /// <summary>人口ピラミッドの目盛の最小値</summary>
        internal decimal PopulationPyramidMin { get; set; }
        /// <summary>人口ピラミッドの目盛の幅</summary>
        internal decimal PopulationPyramidInterval { get; set; }

        /// <summary>[図]細い線</summary>
        internal static string ThinBarWidth {
            get { return "0.7"; }
        }
        /// <summary>[図]普通線</summary>
        internal static string NormalBarWidth {
            get { return "0.8"; }
        }
        /// <summary>[図]太い線</summary>
        internal static string ThickBarWidth {
            get { return "0.9"; }
        }

        /// <summary> ヒストグラムの項目値のテーブル</summary>
        internal ListArray RangeItemList { get; set; }

        /// <summary>[図]斜線の模様配列</summary>
        internal static ChartHatchStyle[] HatchingPattern {
            // Returns the shared static array of 12 hatch styles itself, not a copy, so writing
            // into it changes the styles for every graph.
            get { return hatchingPattern; }
        }

        /// <summary> 値表示桁数設定文字列</summary>
        internal static string FormatString {
            // A .NET custom numeric format. The 0 forces at least one integer digit, and the
            // twelve # after the point show up to 12 decimals with trailing zeros dropped. For
            // example, 1234.5000 prints as 1234.5, 0.25 as 0.25 and 0 as 0.
            get { return "##############0.############"; }
        }

        #endregion

        #endregion

        #region メソッド

        #region 外部向け

        /// <summary>
        /// 描画要求
        /// </summary>
        /// <param name="g">描画先</param>
        /// <param name="rc">領域</param>
        /// <param name="isStep5">グラフ画面での描画かどうかを指定する</param>
        /// <returns>描画できなかった場合はfalse</returns>
        internal bool Draw(Graphics g, Rectangle rc, bool isStep5 = false) {
            // With no State (GraphType never assigned), nothing is drawn and the method still
            // reports success.
            if (this.State != null) {
                try {
                    // 描画
                    this.State.DrawGraph(g, rc, this);
                }
                catch(Exception){
                    // The warning appears only on the graph screen (isStep5) and only when this
                    // object is not already showing one. isShowError stays true while
                    // MsgBox.Warning runs, so a nested Draw on this object during that call skips
                    // a second message and goes straight to the retry.
                    if (isStep5 && !isShowError) {
                        this.isShowError = true;
                        // メッセージを表示して、もう一回トライする
                        MsgBox.Warning(("入力した目盛りの設定では、グラフを描画できません。\n" +
                                        "目盛りの設定を変更し、グラフを描画します。")
                                        .Kana(
                                        "にゅうりょくした目もりのせっていでは、グラフが作れません。\n" +
                                        "目もりのせっていを変えて、グラフを作ります。"));
                        this.isShowError = false;
                    }
                    // 自動目盛りに切り替えて再描画
                    this.AutoInterval = true;
                    this.AutoMinMax = true;
                    this.AutoInterval2 = true;
                    this.AutoMinMax2 = true;
                    try {
                        // Clearing to white first removes whatever the failed attempt had already
                        // painted before it threw.
                        g.Clear(Color.White);
                        this.State.DrawGraph(g, rc, this);
                    }
                    catch (Exception) {
                        // 再描画してもエラーが出る場合は、描画不可と判断する
                        g.Clear(Color.White);
                        // Two failures in a row mean the graph cannot be drawn: the canvas is left
                        // blank white and false is returned, with the auto flags already switched
                        // on.
                        return false;
                    }

                    // 再描画できたら目盛間隔／最大値／最小値に反映する
                    this.Interval = State.Scale.Interval;
                    this.MaxValue = State.Scale.ScaleMaxValue;
                    this.MinValue = State.Scale.ScaleMinValue;
                    // A composite graph also has a right-hand scale in Scale2, copied into the
                    // fields ending in 2. Only this case raises RedrawedByErrorComposit; every
                    // other type raises RedrawedByError, and neither fires when no handler is
                    // attached.
                    if (this.State is CompositGraphState) {
                        this.Interval2 = (State as CompositGraphState).Scale2.Interval;
                        this.MaxValue2 = (State as CompositGraphState).Scale2.ScaleMaxValue;
                        this.MinValue2 = (State as CompositGraphState).Scale2.ScaleMinValue;          
                        // 複合グラフの場合は、左右のスケールが変わるのでグラフ設定ダイヤログ表示の再描画をする
                       if(this.RedrawedByErrorComposit !=null)
                           this.RedrawedByErrorComposit(this, new EventArgs());
                    }
                    else {
                        if(this.RedrawedByError!=null)
                            this.RedrawedByError(this, new EventArgs());
                    }
                    
                    
                }
            }
            // True covers a first-try success, a successful retry and the case of no State.
            return true;
        }
        #endregion

        /// <summary>
        /// Both events are raised only from the fallback path in Draw after a successful retry,
        /// never when the first attempt succeeds; the sender is this GraphData.
        /// </summary>
        internal event EventHandler RedrawedByError;
        internal event EventHandler RedrawedByErrorComposit;
        /// <summary>
        /// Set only around the warning message in Draw, to keep a nested call from showing it
        /// twice.
        /// </summary>
        bool isShowError;
        #region ICloneableメンバ

        /// <summary>
        /// Returns a separate GraphData built by the copy constructor, which gives it its own lists
        /// and its own State.
        /// </summary>
        public object Clone() {
            return new GraphData(this);
        }

        #endregion

        #region 内部向け

        /// <summary>
        /// 棒グラフの棒の色パターンの取得
        /// </summary>
        /// <param name="patternID">色パターンの種類</param>
        /// <returns>色パターン</returns>
        internal static Color[] GetColorPattern(GraphData.ColorType patternID) {
            // ColorType Type1 and any value outside the enum fall to the default branch and get
            // colorPattern1. The array returned is the shared static one, not a copy.
            switch (patternID) {
                case ColorType.Type2:
                    return GraphData.colorPattern2;
                case ColorType.Type3:
                    return GraphData.colorPattern3;
                case ColorType.Type4:
                    return GraphData.colorPattern4;
                default:
                    return GraphData.colorPattern1;
            }
        }

        /// <summary>
        /// 単一の棒の棒の色パターンの取得
        /// </summary>
        /// <param name="patternID">色パターンの種類</param>
        /// <returns>単色の色パターン</returns>
        internal static Color[] GetSingleBarColorPattern(GraphData.ColorType patternID) {
            // Same mapping as GetColorPattern, but each palette holds a single color; Type1 or an
            // unknown value gives singleBarColorPattern1.
            switch (patternID) {
                case ColorType.Type2:
                    return GraphData.singleBarColorPattern2;
                case ColorType.Type3:
                    return GraphData.singleBarColorPattern3;
                case ColorType.Type4:
                    return GraphData.singleBarColorPattern4;
                default:
                    return GraphData.singleBarColorPattern1;
            }
        }

        /// <summary>
        /// 単一の折れ線の色パターンの取得
        /// </summary>
        /// <param name="patternID">色パターンの種類</param>
        /// <returns>単色の色パターン</returns>
        internal static Color[] GetSingleLineColorPattern(GraphData.ColorType patternID) {
            // Same mapping again for the single-line palettes, whose colors match the single-bar
            // ones entry for entry.
            switch (patternID) {
                case ColorType.Type2:
                    return GraphData.singleLineColorPattern2;
                case ColorType.Type3:
                    return GraphData.singleLineColorPattern3;
                case ColorType.Type4:
                    return GraphData.singleLineColorPattern4;
                default:
                    return GraphData.singleLineColorPattern1;
            }
        }

        /// <summary>
        /// 数値の最大値と最小値を返す
        /// </summary>
        /// <param name="max"></param>
        /// <param name="min"></param>
        internal void FindMaxMinData(out double max, out double min) {
            // The defaults of 100 and 0 survive only when NumDatas is empty; otherwise the first
            // entry seeds both bounds and later entries widen them.
            max = 100;
            min = 0;
            double d = max;
            double d2 = min;
            for (int i = 0; i < this.NumDatas.Count; i++) {
                double tmp = 0;
                // Entries that do not parse as a double under the current culture count as 0. For
                // example, {"7", "abc"} gives max 7 and min 0, and {"-2", ""} gives max 0 and min
                // -2.
                if (!double.TryParse(this.NumDatas[i], out tmp))
                {
                    tmp=0;
                }
                if (i == 0) {
                    d = tmp;
                    d2 = tmp;
                }
                else {
                    d = tmp > d ? tmp : d;
                    d2 = tmp < d2 ? tmp : d2;
                }
            }
            max = d;
            min = d2;
        }

        internal Metafile CreateMetafile(Size size) {
            // A Graphics for window handle zero gives a screen device context for the metafile to
            // take as its reference. The DC is released right after the metafile is created and
            // before drawing starts, since each GetHdc must be paired with ReleaseHdc.
            using (Graphics g = Graphics.FromHwndInternal(IntPtr.Zero)) {
                using (System.IO.MemoryStream ms = new System.IO.MemoryStream()) {
                    IntPtr hdc = g.GetHdc();
                    Metafile mf = new Metafile(ms, hdc, new Rectangle(Point.Empty, size),
                        MetafileFrameUnit.Pixel, EmfType.EmfPlusOnly);
                    g.ReleaseHdc(hdc);

                    using (Graphics g2 = Graphics.FromImage(mf)) {
                        // Draw is called with isStep5 false, so no warning is shown. Its result is
                        // ignored, so a graph that cannot be drawn still yields a metafile, left
                        // blank.
                        this.Draw(g2, new Rectangle(Point.Empty, size));
                    }
                    return mf;
                }
            }
        }

        #endregion

        #endregion

        #region IChunkSerializableメンバ

        /// <summary>チャンクとの対応するID</summary>
        enum ChunkID : ushort {
            /// <summary>
            /// These numbers are what the file records for each field, counting up from 1 in
            /// declaration order. Inserting or reordering members would shift the ids of later
            /// fields and load saved files into the wrong properties, so new fields go at the end.
            /// </summary>
            Type = 1,
            Title,
            VertItem,
            HorzItem,
            Data,
            PictureID,
            GraphHorz,
            ThreeDimension,
            FontSize,
            FontFace,
            Unit,
            Unit2,
            Color,
            Color2,
            BarWidth,
            DataInside,
            LineVisible,
            MarkerVisible,
            LegendVisible,
            MaxValue,
            MaxValue2,
            MinValue,
            MinValue2,
            Interval,
            Interval2,
            AutoInterval,
            AutoInterval2,
            AutoMinMax,
            AutoMinMax2,
            AssistLineVisible,
            SavePageIndex,
            TableDataRowCount,
            HistogramMax,
            HistogramMin,
            HistogramInterval,
            RangeItem,
            PopulationPyramidMax,
            PopulationPyramidMin,
            PopulationPyramidInterval,
            HistoHorzUnit
        }

        /// <summary>
        /// Writes every field on each save, in ChunkID order, whether or not it differs from the
        /// default. Enums are saved as their int values, and the four lists are written as nested
        /// chunks through their own OnWriteChunk.
        /// </summary>
        public void OnWriteChunk(ChunkStream stream) {
            stream.WriteIntChunk((ushort)ChunkID.Type, (int)this.GraphType);
            stream.WriteStringChunk((ushort)ChunkID.Title, this.GraphTitle);
            stream.WriteSerializableChunk((ushort)ChunkID.VertItem, this.ItemListVert);
            stream.WriteSerializableChunk((ushort)ChunkID.HorzItem, this.ItemListHorz);
            stream.WriteSerializableChunk((ushort)ChunkID.Data, this.NumDatas);
            stream.WriteIntChunk((ushort)ChunkID.PictureID, this.PictureID);
            stream.WriteBoolChunk((ushort)ChunkID.GraphHorz, this.HorizontalGraph);
            stream.WriteBoolChunk((ushort)ChunkID.ThreeDimension, this.ThreeDimension);
            stream.WriteIntChunk((ushort)ChunkID.FontSize, this.FontSize);
            stream.WriteStringChunk((ushort)ChunkID.FontFace, this.FontFace);
            stream.WriteStringChunk((ushort)ChunkID.Unit, this.Unit);
            stream.WriteStringChunk((ushort)ChunkID.Unit2, this.Unit2);
            stream.WriteIntChunk((ushort)ChunkID.Color, (int)this.ColorPattern);
            stream.WriteIntChunk((ushort)ChunkID.Color2, (int)this.ColorPattern2);
            stream.WriteIntChunk((ushort)ChunkID.BarWidth, (int)this.BarWidth);
            stream.WriteBoolChunk((ushort)ChunkID.DataInside, this.DataInsideVisible);
            stream.WriteBoolChunk((ushort)ChunkID.LineVisible, this.LineVisible);
            stream.WriteBoolChunk((ushort)ChunkID.MarkerVisible, this.MarkerVisible);
            stream.WriteBoolChunk((ushort)ChunkID.LegendVisible, this.LegendVisible);
            stream.WriteDobuleChunk((ushort)ChunkID.MaxValue, this.MaxValue);
            stream.WriteDobuleChunk((ushort)ChunkID.MaxValue2, this.MaxValue2);
            stream.WriteDobuleChunk((ushort)ChunkID.MinValue, this.MinValue);
            stream.WriteDobuleChunk((ushort)ChunkID.MinValue2, this.MinValue2);
            stream.WriteDobuleChunk((ushort)ChunkID.Interval, this.Interval);
            stream.WriteDobuleChunk((ushort)ChunkID.Interval2, this.Interval2);
            stream.WriteBoolChunk((ushort)ChunkID.AutoInterval, this.AutoInterval);
            stream.WriteBoolChunk((ushort)ChunkID.AutoInterval2, this.AutoInterval2);
            stream.WriteBoolChunk((ushort)ChunkID.AutoMinMax, this.AutoMinMax);
            stream.WriteBoolChunk((ushort)ChunkID.AutoMinMax2, this.AutoMinMax2);
            stream.WriteBoolChunk((ushort)ChunkID.AssistLineVisible, this.AssistLineVisible);
            stream.WriteIntChunk((ushort)ChunkID.SavePageIndex, this.SavePageIndex);
            stream.WriteIntChunk((ushort)ChunkID.TableDataRowCount, this.TableDataRowCount);
            stream.WriteDeciamlChunk((ushort)ChunkID.HistogramMax, this.HistogramMax);
            stream.WriteDeciamlChunk((ushort)ChunkID.HistogramMin, this.HistogramMin);
            stream.WriteDeciamlChunk((ushort)ChunkID.HistogramInterval, this.HistogramInterval);
            stream.WriteSerializableChunk((ushort)ChunkID.RangeItem, this.RangeItemList);
            stream.WriteDeciamlChunk((ushort)ChunkID.PopulationPyramidMax, this.PopulationPyramidMax);
            stream.WriteDeciamlChunk((ushort)ChunkID.PopulationPyramidMin, this.PopulationPyramidMin);
            stream.WriteDeciamlChunk((ushort)ChunkID.PopulationPyramidInterval, this.PopulationPyramidInterval);
            stream.WriteStringChunk((ushort)ChunkID.HistoHorzUnit, this.HistHorzUnit);         
        }

        public void OnReadChunk(BinaryStream stream, ushort id, int length, object param) {
            // Chunks are matched by id, so their order in the file does not matter. An id not
            // listed here is ignored by this switch, and a field whose chunk is absent keeps its
            // constructor default.
            switch ((ChunkID)id) {
                case ChunkID.Type:
                    // Goes through the GraphType setter, so reading this chunk also builds a new
                    // State; an int outside GraphObjectType leaves State unchanged.
                    this.GraphType = (GraphObjectType)stream.ReadInt();
                    break;
                case ChunkID.Title:
                    this.GraphTitle = stream.ReadString(length);
                    break;
                case ChunkID.VertItem:
                    // List chunks are read into the list objects created by the constructor, with
                    // ChunkSerializer walking the nested chunks.
                    ChunkSerializer.ReadChunkStart(stream, length, this.ItemListVert, null);
                    break;
                case ChunkID.HorzItem:
                    ChunkSerializer.ReadChunkStart(stream, length, this.ItemListHorz, null);
                    break;
                case ChunkID.Data:
                    ChunkSerializer.ReadChunkStart(stream, length, this.NumDatas, null);
                    break;
                case ChunkID.PictureID:
                    this.PictureID = stream.ReadInt();
                    break;
                case ChunkID.GraphHorz:
                    this.HorizontalGraph = stream.ReadBool();
                    break;
                case ChunkID.ThreeDimension:
                    this.ThreeDimension = stream.ReadBool();
                    break;
                case ChunkID.FontSize:
                    this.FontSize = stream.ReadInt();
                    break;
                case ChunkID.FontFace:
                    this.FontFace = stream.ReadString(length);
                    break;
                case ChunkID.Unit:
                    this.Unit = stream.ReadString(length);
                    break;
                case ChunkID.Unit2:
                    this.Unit2 = stream.ReadString(length);
                    break;
                case ChunkID.Color:
                    // ColorType and BarWidthType are cast from the stored int without a range
                    // check; an unknown ColorType then falls to colorPattern1 in GetColorPattern.
                    this.ColorPattern = (GraphData.ColorType)stream.ReadInt();
                    break;
                case ChunkID.Color2:
                    this.ColorPattern2 = (GraphData.ColorType)stream.ReadInt();
                    break;
                case ChunkID.BarWidth:
                    this.BarWidth = (GraphData.BarWidthType)stream.ReadInt();
                    break;
                case ChunkID.DataInside:
                    this.DataInsideVisible = stream.ReadBool();
                    break;
                case ChunkID.LineVisible:
                    this.LineVisible = stream.ReadBool();
                    break;
                case ChunkID.MarkerVisible:
                    this.MarkerVisible = stream.ReadBool();
                    break;
                case ChunkID.LegendVisible:
                    this.LegendVisible = stream.ReadBool();
                    break;
                case ChunkID.MaxValue:
                    this.MaxValue = stream.ReadDobule();
                    break;
                case ChunkID.MaxValue2:
                    this.MaxValue2 = stream.ReadDobule();
                    break;
                case ChunkID.MinValue:
                    this.MinValue = stream.ReadDobule();
                    break;
                case ChunkID.MinValue2:
                    this.MinValue2 = stream.ReadDobule();
                    break;
                case ChunkID.Interval:
                    this.Interval = stream.ReadDobule();
                    break;
                case ChunkID.Interval2:
                    this.Interval2 = stream.ReadDobule();
                    break;
                case ChunkID.AutoInterval:
                    this.AutoInterval = stream.ReadBool();
                    break;
                case ChunkID.AutoInterval2:
                    this.AutoInterval2 = stream.ReadBool();
                    break;
                case ChunkID.AutoMinMax:
                    this.AutoMinMax = stream.ReadBool();
                    break;
                case ChunkID.AutoMinMax2:
                    this.AutoMinMax2 = stream.ReadBool();
                    break;
                case ChunkID.AssistLineVisible:
                    this.AssistLineVisible = stream.ReadBool();
                    break;
                case ChunkID.SavePageIndex:
                    this.SavePageIndex = stream.ReadInt();
                    break;
                case ChunkID.TableDataRowCount:
                    this.TableDataRowCount = stream.ReadInt();
                    break;
                case ChunkID.HistogramMax:
                    this.HistogramMax = stream.ReadDeciaml();
                    break;
                case ChunkID.HistogramMin:
                    this.HistogramMin = stream.ReadDeciaml();
                    break;
                case ChunkID.HistogramInterval:
                    this.HistogramInterval = stream.ReadDeciaml();
                    break;
                case ChunkID.RangeItem:
                    ChunkSerializer.ReadChunkStart(stream, length, this.RangeItemList, null);
                    break;
                case ChunkID.PopulationPyramidMax:
                    this.PopulationPyramidMax = stream.ReadDeciaml();
                    break;
                case ChunkID.PopulationPyramidMin:
                    this.PopulationPyramidMin = stream.ReadDeciaml();
                    break;
                case ChunkID.PopulationPyramidInterval:
                    this.PopulationPyramidInterval = stream.ReadDeciaml();
                    break;
                case ChunkID.HistoHorzUnit:
                    this.HistHorzUnit = stream.ReadString(length);
                    break;
            }
        }

        /// <summary>
        /// Empties the four item lists so loaded entries replace the current ones instead of being
        /// appended. Scalar fields are overwritten only by the chunks that are present.
        /// </summary>
        public void OnReadReady() {
            this.ItemListVert.Clear();
            this.ItemListHorz.Clear();
            this.NumDatas.Clear();
            this.RangeItemList.Clear();
        }

        /// <summary>
        /// Nothing is checked or rebuilt after loading; State was already set when the Type chunk
        /// was read.
        /// </summary>
        public void OnReadSuccess() {
        }

        #endregion 

        #region メンバ変数

        /// <summary>グラフの種類</summary>
        private GraphObjectType graphType = GraphObjectType.Picture;

        #region 各グラフの色パターン

        /// <summary>色パターン1</summary>
        private static Color[] colorPattern1 = new Color[] {
	        Color.FromArgb(169, 169, 169),
	        Color.FromArgb(191, 191, 191),
	        Color.FromArgb(153, 153, 153),
	        Color.FromArgb(208, 208, 208),
	        Color.FromArgb(187, 187, 187),
	        Color.FromArgb(204, 204, 204),
	        Color.FromArgb(170, 170, 170),
	        Color.FromArgb(221, 221, 221),
	    };

        /// <summary>グラフで使用する色パターン</summary>
        private static Color[] colorPattern2 = new Color[] {
	        Color.FromArgb(110, 210,  55),
	        Color.FromArgb(255,  51,  51),
	        Color.FromArgb( 50, 150, 225),
	        Color.FromArgb(255, 155,   5),
	        Color.FromArgb(255, 124, 190),
	        Color.FromArgb(180, 129, 255), 
	        Color.FromArgb( 51, 102, 255),
	        Color.FromArgb(164, 225, 130),
	        Color.FromArgb(248, 136, 136),
	        Color.FromArgb(137, 191, 245),
	        Color.FromArgb(255, 208, 112),
	        Color.FromArgb(249, 173, 220),
	        Color.FromArgb(211, 166, 255),
	        Color.FromArgb(107, 144, 255),
	        Color.FromArgb( 71, 199,   0),
	        Color.FromArgb(238,   0,   0),
	        Color.FromArgb(  0, 127, 223),
	        Color.FromArgb(255, 102,   0),
	        Color.FromArgb(255,  71, 164),
	        Color.FromArgb(157,  56, 255),
	        Color.FromArgb(  0,   0, 255),
	        Color.FromArgb(130, 225, 146),
	        Color.FromArgb(255, 165, 130),
	        Color.FromArgb(182, 244, 255),
	        Color.FromArgb(255, 228, 102),
	        Color.FromArgb(255, 180, 216),
	    };

        /// <summary>複合グラフで使用する色パターン</summary>
        private static Color[] colorPattern3 = new Color[] {
	        Color.FromArgb(  0, 162, 255),
	        Color.FromArgb(107, 201, 255),
	        Color.FromArgb(  0, 144, 255),
	        Color.FromArgb( 79, 179, 255),
	        Color.FromArgb(  0, 131, 255),
	        Color.FromArgb( 73, 180, 255),
	        Color.FromArgb(  0, 163, 255),
	        Color.FromArgb( 73, 187, 255),
	    };

        /// <summary>複合グラフで使用する色パターン</summary>
        private static Color[] colorPattern4 = new Color[] {
	        Color.FromArgb(242,  60,  60),
	        Color.FromArgb(250, 100, 100),
	        Color.FromArgb(225,  28,  28),
	        Color.FromArgb(246, 120, 120),
	        Color.FromArgb(252,  39,  39),
	        Color.FromArgb(255, 143, 143),
	        Color.FromArgb(243,   0,   0),
	        Color.FromArgb(255, 125, 125),
	    };

        /// <summary>[図]単一の棒で使用する色</summary>
        private static Color[] singleBarColorPattern1 = new Color[] {
            Color.FromArgb(178, 178, 178)
        };
        /// <summary>
        /// Each single-color palette holds one entry, chosen by GetSingleBarColorPattern for
        /// ColorType Type2 to Type4.
        /// </summary>
        private static Color[] singleBarColorPattern2 = new Color[] {
	        Color.FromArgb(  0, 156, 255)
	    };
        private static Color[] singleBarColorPattern3 = new Color[] {
	        Color.FromArgb(242,  60,  60)
	    };
        private static Color[] singleBarColorPattern4 = new Color[] {
	        Color.FromArgb(110, 210,  55)
	    };

        /// <summary>[図]単一の折れ線で使用する色</summary>
        private static Color[] singleLineColorPattern1 = new Color[] {
            Color.FromArgb(178, 178, 178)
        };
        /// <summary>
        /// These line palettes repeat the single-bar colors for the same ColorType, and
        /// GetSingleLineColorPattern picks among them.
        /// </summary>
        private static Color[] singleLineColorPattern2 = new Color[] {
	        Color.FromArgb(  0, 156, 255)
	    };
        private static Color[] singleLineColorPattern3 = new Color[] {
	        Color.FromArgb(242,  60,  60)
	    };
        private static Color[] singleLineColorPattern4 = new Color[] {
	        Color.FromArgb(110, 210,  55)
	    };

        /// <summary>[図]斜線の模様配列</summary>
        private static ChartHatchStyle[] hatchingPattern = new ChartHatchStyle[] {
	        ChartHatchStyle.ForwardDiagonal,
	        ChartHatchStyle.NarrowHorizontal,
	        ChartHatchStyle.Percent10,
	        ChartHatchStyle.NarrowVertical,
	        ChartHatchStyle.OutlinedDiamond,
	        ChartHatchStyle.LightVertical,
	        ChartHatchStyle.ZigZag,
	        ChartHatchStyle.DarkUpwardDiagonal,
	        ChartHatchStyle.SmallGrid,
	        ChartHatchStyle.LightHorizontal,
	        ChartHatchStyle.DottedDiamond,
	        ChartHatchStyle.BackwardDiagonal,
	    };

        #endregion

        #endregion
        /// <summary>
        /// グラフの種類
        /// </summary>
        internal enum GraphObjectType {
            /// <summary>
            /// The values 1 to 11 are saved as ints in the Type chunk and drive the GraphType
            /// switch, so existing numbers must not change. A new type also needs a case there, or
            /// it gets no State of its own.
            /// </summary>
            Picture =1,
            Bar=2,
            Band=3,
            Stack=4,
            Histogram=5,
            Line=6,
            Pie=7,
            Radar=8,
            Composition=9,
            Table=10,
            PopulationPyramid=11
        }

        /// <summary>
        /// 棒グラフの色パターン
        /// </summary>
        internal enum ColorType { Type1 = 1, Type2, Type3, Type4 }

    }
}

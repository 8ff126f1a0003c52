/*
 * Computes the tick values of one graph axis and draws its tick marks, labels and unit text, with
 * a small helper class normalizing magnitudes by powers of ten. CalcScale picks one of three ways
 * to fill a descending tick list: from data extremes, from manual limits, or from a manual step.
 * When a mode cannot produce a usable list, it switches its auto flags on and recomputes.
 * DrawScale reads that list and draws each tick in the vertical or horizontal layout. While
 * drawing, it fills the tick point list, base index and base value. Callers therefore set the
 * inputs, call CalcScale, set the area geometry, call DrawScale, and only then read those
 * drawn-state properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

namespace TelbeRo.Cube.Common.Graph
{
  /// <summary>
  /// グラフの目盛を描画するためのクラス
  /// </summary>
  internal class GraphScale
  {
    // 縦軸オートスケール実行時の目盛最大本数
    private const int maxAutoIntervalCount = 10;

    // 縦軸手動スケール実行時の目盛最大本数
    private const int maxManualIntervalCount = 100;

    //　目盛最小値・最大値
    private double scaleMinValue;
    /// <summary>
    /// Until a calculation succeeds these defaults stand, so ScaleMaxValue reads 100 and
    /// ScaleMinValue reads 0.
    /// </summary>
    private double scaleMaxValue = 100;

    // 目盛間隔値
    private double intervalValue;

    // 目盛数
    private int tickMarkCount = 10;

    // 目盛位置
    private int baseIndex;

    // 目盛り基準値
    private double baseValue;

    // 目盛値リスト
    private List<double> scaleValueList = new List<double>();

    // 目盛点リスト
    private List<Point> tickMarkPointList = new List<Point>();

    // 目盛線の長さ
    private int tickMarkLineLength = 1;

    // 右方向のマージン
    private int rightMargin;

    // 下方向のマージン
    private int bottomMargin;

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public GraphScale()
    {
      // Both auto flags start on, so a fresh instance scales from DataMaxValue and DataMinValue
      // until a caller switches to manual limits or a manual step.
      this.IsAutoInterval = true;
      this.IsAutoMinMax = true;
      this.UnitName = "";
      this.FontFace = "ＭＳ Ｐゴシック";
      this.FontSize = 14;
    }

    /// <summary>
    /// 縦軸最大値
    /// </summary>
    internal double DataMaxValue { set; get; }

    /// <summary>
    /// 縦軸最小値
    /// </summary>
    internal double DataMinValue { set; get; }

    /// <summary>
    /// 縦軸最大値
    /// </summary>
    internal double ManualMaxValue { set; get; }

    /// <summary>
    /// 縦軸最小値
    /// </summary>
    internal double ManualMinValue { set; get; }

    /// <summary>
    /// 間隔長
    /// </summary>
    internal double ManualInterval { set; get; }

    /// <summary>
    /// 目盛間隔値
    /// </summary>
    internal double Interval
    {
      // Set by the calculations in the same units as the tick values; adjacent entries of the tick
      // list differ by this step.
      get { return intervalValue; }
    }

    /// <summary>
    /// オートスケール適用フラグ
    /// </summary>
    internal bool IsAutoInterval { set; get; }

    /// <summary>
    /// オートスケール適用フラグ
    /// </summary>
    internal bool IsAutoMinMax { set; get; }

    /// <summary>
    /// 目盛り線の描画開始座標リスト（グラフの線を描く際に使用）
    /// </summary>
    internal List<Point> TickMarkPointList
    {
      // DrawScale fills this in drawing order, one point per tick: the top end of the tick when
      // horizontal, and the area's left edge at the tick's height when vertical.
      get { return tickMarkPointList; }
    }

    /// <summary>
    /// 目盛の描画が水平方向かどうか
    /// </summary>
    internal bool Horizontal { set; get; }

    /// <summary>
    /// 単位名
    /// </summary>
    internal string UnitName { set; get; }

    /// <summary>
    /// 基準位置
    /// </summary>
    internal int BaseIndex
    { 
      // Index in drawing order, not in the tick list, of the tick equal to zero, or to the scale
      // end nearest zero when the whole scale lies on one side; DrawScale resets it to 0 and it
      // stays 0 if no tick matches exactly.
      get { return baseIndex; }
    }

    /// <summary>
    /// 基準値
    /// </summary>
    internal double BaseValue
    {
      get { return baseValue; }
    }

    /// <summary>
    /// 目盛エリアの左上の座標
    /// </summary>
    internal Point ScaleAreaLocation { set; get; }
    
    /// <summary>
    /// 目盛エリアのサイズ
    /// </summary>
    internal Size ScaleAreaSize { set; get; }
    
    /// <summary>
    /// 目盛エリアのフォントサイズ
    /// </summary>
    internal int FontSize { set; get; }

    /// <summary>
    /// 目盛りの最小値
    /// </summary>
    internal double ScaleMinValue
    {
      get { return scaleMinValue; }
    }

    /// <summary>
    /// 目盛りの最大値
    /// </summary>
    internal double ScaleMaxValue
    {
      get { return scaleMaxValue; }
    }

    /// <summary>
    /// 比率のグラフかどうか
    /// </summary>
    internal bool PercentGraph { set; get; }

    /// <summary>
    /// フォント種
    /// </summary>
    internal string FontFace { set; get; }


    /// <summary>
    /// 目盛エリア周囲のマージンを設定する
    /// </summary>
    /// <param name="rightMargin">右方向のマージン</param>
    /// <param name="bottomMargin">下方向のマージン</param>
    internal void SetScaleAroundMargin(int rightMargin, int bottomMargin)
    {
      // Only DrawUnit reads these margins, letting the horizontal unit text reach this far right
      // and down before it is clamped.
      this.rightMargin = rightMargin;
      this.bottomMargin = bottomMargin;
    }

    /// <summary>
    /// 目盛値を計算する
    /// </summary>
    internal void CalcScale()
    {
      // Both flags on uses data extremes; auto step with manual limits uses ManualMaxValue and
      // ManualMinValue; a manual step goes to CalcScaleByInterval, which also takes the manual
      // limits even when IsAutoMinMax is on.
      if ((this.IsAutoInterval) && (this.IsAutoMinMax))
      {
        this.CalcAllAutoScale();
      }
      else if (this.IsAutoInterval)
      {
        this.CalcAutoIntervalScale();
      }
      else
      {
        this.CalcScaleByInterval(this.ManualInterval);
      }
    }

    /// <summary>
    /// 目盛最大値と間隔を自動で求める。
    /// </summary>
    private void CalcAllAutoScale()
    {
      double dataMaxValue = this.DataMaxValue;
      double dataMinValue = this.DataMinValue;

      // Percentage graphs take 100 as the local maximum.
      if (this.PercentGraph)
      {
        dataMaxValue = 100;
        this.DataMinValue = 0;
      }

      // All-zero data would give an empty range, so a 0 to 100 scale is used instead.
      if ((dataMaxValue == 0) && (dataMinValue == 0))
      {
        dataMaxValue = 100;
      }

      // The magnitude that sets the step is the maximum for non-negative data, the minimum for
      // non-positive data, and the span for data crossing zero; Simplify brings it into (100,
      // 1000] and keeps the power of ten for scaling back.
      Simplify sim = new Simplify();
      if ((dataMaxValue >= 0) && (dataMinValue >= 0))
      {
        sim.SetValue(dataMaxValue);
      }
      else if ((dataMaxValue <= 0) && (dataMinValue <= 0))
      {
        sim.SetValue(dataMinValue);
      }
      else
      {
        double tempValue = dataMaxValue - dataMinValue;
        sim.SetValue(tempValue);
      }
      double scaleRange = sim.GetValue();

      double max = 0;
      double min = 0;
      double value = 0;
      int interval = 0;
      // Example: DataMaxValue 4567 and DataMinValue 0 normalize to 456.7 with power 1, and this
      // returns max 500 with interval 50.
      max = this.CalcMaxAndInterval(scaleRange, out interval);

      if (interval == -1)
      {
        return;
      }

      value = interval;
      // Non-negative data starts at 0; all-negative data mirrors the rounded maximum below zero;
      // otherwise both ends are scaled by the same power and rounded away from zero to the step,
      // so 300 and -120 with interval 50 give 300 and -150.
      if ((dataMaxValue >= 0) && (dataMinValue >= 0))
      {
        min = 0;
      }
      else if ((dataMaxValue < 0) && (dataMinValue < 0))
      {
        min = -max;
        max = 0;
      }
      else
      {
        max = dataMaxValue * Math.Pow(10, -sim.Power);
        min = dataMinValue * Math.Pow(10, -sim.Power);
        max = GraphScale.CalcNearlyNum(max, interval);
        min = GraphScale.CalcNearlyNum(min, interval);
      }
      
      // 目盛りリストを作成
      this.tickMarkCount = 0;
      scaleValueList.Clear();
      // Ticks are listed from the top down in normalized units, so the list is descending and
      // scaleMinValue ends as the last tick; the 4567 example yields 11 ticks from 5000 down to 0
      // with interval 500.
      while ((max - (this.tickMarkCount * interval)) >= min)
      {
        this.scaleMinValue = max - (this.tickMarkCount * interval);
        this.tickMarkCount += 1;

        this.scaleMinValue *= Math.Pow(10, sim.Power);
        scaleValueList.Add(this.scaleMinValue);
      }
      this.scaleMaxValue = max * Math.Pow(10, sim.Power);

      // 目盛りの間隔を計算
      this.intervalValue = value * Math.Pow(10, sim.Power);
    }

    /// <summary>
    /// 目盛最大値は固定で、目盛間隔を自動で求める。
    /// </summary>
    private void CalcAutoIntervalScale()
    {
      double maxValue = this.ManualMaxValue;
      double minValue = this.ManualMinValue;
      double baseInterval = 0;

      if (this.PercentGraph)
      {
        maxValue = 100;
        minValue = 0;
      }

      // An empty or inverted manual range cannot be scaled, so both auto flags are switched on for
      // good and the data-driven scale is computed instead.
      if (maxValue <= minValue)
      {
        this.IsAutoInterval = true;
        this.IsAutoMinMax = true;
        this.CalcScale();
        return;
      }

      Simplify sim = new Simplify();
      double scaleRange = maxValue - minValue;
      sim.SetValue(scaleRange);
      scaleRange = sim.GetValue();

      int interval = 0;
      // Only the step is kept and the rounded maximum is discarded, since the manual limits stay
      // as given; limits 0 and 2500 normalize to 250 with power 1, giving interval 50 and a real
      // step of 500.
      this.CalcMaxAndInterval(scaleRange, out interval);

      if (interval == -1)
      {
        return;
      }

      baseInterval = interval * Math.Pow(10, sim.Power);
      this.CalcScaleByInterval(baseInterval);
    }

    /// <summary>
    /// 目盛間隔は固定で、目盛最大値を自動で求める。
    /// </summary>
    /// <param name="baseInterval">目盛間隔</param>
    private void CalcScaleByInterval(double baseInterval)
    {
      // A non-positive step is rejected; if it was a manual step, the auto step is switched on and
      // CalcScale reruns, otherwise the previous tick list is left as it was; checking
      // IsAutoInterval first keeps the rerun from looping back here.
      if (baseInterval <= 0)
      {
        if (!this.IsAutoInterval)
        {
          this.IsAutoInterval = true;
          this.CalcScale();
        }
        return;
      }

      double tmpInterval = baseInterval;
      double tmpMaxValue = this.ManualMaxValue;
      double tmpMinValue = this.ManualMinValue;

      if (this.PercentGraph)
      {
        tmpMaxValue = 100;
        tmpMinValue = 0;
      }

      if (tmpMaxValue <= tmpMinValue)
      {
        if (!this.IsAutoInterval)
        {
          this.IsAutoInterval = true;
          this.CalcScale();
        }
        return;
      }

      Simplify sim1 = new Simplify();
      Simplify sim2 = new Simplify();
      Simplify sim3 = new Simplify();

      sim1.SetValue(tmpMaxValue);
      sim2.SetValue(tmpMinValue);
      sim3.SetValue(tmpInterval);

      // One shared power of ten is taken, the largest of the three shifts, so the smallest nonzero
      // magnitude lands in (100, 1000] and the others are shifted at least as far; zeros have
      // power 0 and add no shift. For example, 2.5, 0 and 0.5 give shift 3, i.e. 2500, 0 and 500.
      int power = -sim1.Power;
      power = power < -sim2.Power ? -sim2.Power : power;
      power = power < -sim3.Power ? -sim3.Power : power;

      tmpMaxValue *= Math.Pow(10, power);
      tmpMinValue *= Math.Pow(10, power);
      tmpInterval *= Math.Pow(10, power);

      // More than 100 steps across the range is too dense and falls back to the auto step.
      if (((tmpMaxValue - tmpMinValue) / tmpInterval) > 100)  // とりあえず、目盛は100個表示とする。
      {
        if (!this.IsAutoInterval)
        {
          this.IsAutoInterval = true;
          this.CalcScale();
        }
        return;
      }

      int upCount = 0;
      int downCount = 0;
      double maxValue = 0;
      double minValue = 0;
      // Ticks are anchored at zero when the range contains it, otherwise at the range end nearest
      // zero, so that value is always one of the ticks.
      if (tmpMaxValue < 0)
      {
        maxValue = tmpMaxValue;
        minValue = tmpMaxValue;
      }
      if (tmpMinValue > 0)
      {
        maxValue = tmpMinValue;
        minValue = tmpMinValue;
      }

      // Counting whole steps up and down from the anchor leaves maxValue and minValue on the
      // outermost ticks still inside the limits.
      while (maxValue + tmpInterval <= tmpMaxValue)
      {
        maxValue = maxValue + tmpInterval;
        upCount += 1;
      }

      while (minValue - tmpInterval >= tmpMinValue)
      {
        minValue = minValue - tmpInterval;
        downCount += 1;
      }

      // A second density guard on the counted steps, with the same fallback as above.
      if ((upCount + downCount) > GraphScale.maxManualIntervalCount)
      {
        if (!this.IsAutoInterval)
        {
          this.IsAutoInterval = true;
          this.CalcScale();
        }
        return;
      }

      this.intervalValue = tmpInterval * Math.Pow(10, -power);
      int listLength = upCount + downCount + 1;
      bool isMaxValueOver = false;

      // 目盛リストを作成
      scaleValueList.Clear();

      // When the top tick falls short of the upper limit, one more tick a step above it is put
      // first so the scale covers the limit; the anchor is added back only for all-positive
      // ranges, since it is zero otherwise.
      if (maxValue < tmpMaxValue)
      {
        double tmp = tmpInterval * (upCount + 1);
        isMaxValueOver = true;
        if (tmpMinValue > 0)
        {
          tmp += tmpMinValue;
        }
        tmp *= Math.Pow(10, -power);
        scaleValueList.Add(tmp);
      }

      for (int loop = 0; loop < listLength; loop++)
      {
        double val = maxValue - loop * tmpInterval;
        val *= Math.Pow(10, -power);
        scaleValueList.Add(val);
      }

      // Likewise a tick a step below the last is appended when the bottom tick sits above the
      // lower limit. For example, limits -30 and 70 with step 20 shift to -300, 700 and 200; with
      // counts 3 up and 1 down the list becomes 80, 60, 40, 20, 0, -20, -40.
      if (minValue > tmpMinValue)
      {
        double tmp = -tmpInterval * (downCount + 1);
        listLength += 1;
        if (tmpMaxValue < 0)
        {
          tmp += tmpMaxValue;
        }
        tmp *= Math.Pow(10, -power);
        scaleValueList.Add(tmp);
      }

      if (isMaxValueOver)
      {
        listLength += 1;
      }

      // listLength now equals the list's count including any extra ticks, and because the list is
      // descending its first and last entries become the scale's ends.
      tickMarkCount = listLength;
      if (this.scaleValueList.Count > 0)
      {
        this.scaleMaxValue = scaleValueList[0];
        this.scaleMinValue = scaleValueList[this.scaleValueList.Count - 1];
      }
    }

    /// <summary>
    /// 縦軸のスケール最大値と、間隔を求める。
    /// </summary>
    /// <param name="scaleRange">スケール間隔</param>
    /// <param name="interval">間隔</param>
    /// <returns>縦軸の最大値</returns>
    private double CalcMaxAndInterval(double scaleRange, out int interval)
    {
      int tmpMaxCount = 0;
      double tmpMax = 0;
      // Candidate steps are 10, 20, 50, 100, then ten and a hundred times those, tried in order;
      // the first whose rounded-up maximum needs at most ten steps wins. For 456.7, steps 10 and
      // 20 need 46 and 23, while 50 rounds to 500 in exactly 10.
      int[] intevalArray = { maxAutoIntervalCount, 20, 50, maxManualIntervalCount };

      for (int loop1 = 0; loop1 < 3; loop1++)
      {
        for (int loop2 = 0; loop2 < intevalArray.Count(); loop2++)
        {
          interval = intevalArray[loop2] * (int)Math.Pow(10, loop1);
          tmpMax = GraphScale.CalcNearlyNum(scaleRange, interval);
          tmpMaxCount = (int)(tmpMax / interval);

          if (tmpMaxCount <= GraphScale.maxAutoIntervalCount)
          {
            return tmpMax;
          }
        }
      }
      // Reached only when every candidate needs more than ten steps; callers treat -1 as failure
      // and leave the scale unchanged.
      interval = -1;
      return 0;
    }

    /// <summary>
    /// 引数valueの数値を引数multipleBaseの整数値の指定で切り上げた値を算出して返す
    /// </summary>
    /// <param name="value">計算したい数値</param>
    /// <param name="multipleBase">切り上げたい整数</param>
    /// <returns>切り上げられた数値</returns>
    internal static double CalcNearlyNum(double value, int multipleBase)
    {
      // Truncation toward zero makes the result round away from zero: 456.7 with base 50 gives
      // 500, -123 gives -150, and an exact multiple such as 300 is returned as is.
      int divValue = (int)(value / multipleBase);

      // ジャストの数値だったら切り上げ処理を戻す
      if ((multipleBase * divValue) - value == 0)
      {
        return value;
      }

      // ジャストの数値でなかったら次の切り上げた整数を求める
      if (value > 0)
      {
        return (Math.Abs(divValue) + 1) * multipleBase;
      }
      else if (value < 0)
      {
        return -(Math.Abs(divValue) + 1) * multipleBase;
      }
      else
      {
        return 0; // ２通りのパターンしかない筈なので、０点論理に沿って０を返す
      }
    }

    /// <summary>
    /// 目盛描画を行う
    /// </summary>
    /// <param name="g">描画先</param>
    internal void DrawScale(Graphics g)
    {
      // With no ticks there is nothing to draw, and the divisions by tickMarkCount below need at
      // least one.
      if (this.scaleValueList.Count == 0)
      {
        return;
      }

      this.CalcTickMarkLineLength();

      // rect approximates one label's cell, the area split evenly by tick count less the tick
      // mark's length, and is used only to choose the font size.
      Rectangle rect = Rectangle.Empty;

      if (this.Horizontal)
      {
        rect = new Rectangle(0, 0, this.ScaleAreaSize.Width / this.tickMarkCount, this.ScaleAreaSize.Height);
        rect.Height -= this.tickMarkLineLength;
      }
      else
      {
        rect = new Rectangle(0, 0, this.ScaleAreaSize.Width, this.ScaleAreaSize.Height / this.tickMarkCount);
        rect.Width -= this.tickMarkLineLength;
      }

      // 目盛の最大フォントサイズ計算
      int maxFontSize = this.FontSize;
      for (int loop = 0; loop < this.scaleValueList.Count; loop++)
      {
        int newSize = GraphUtility.GetMaxFontSize(g, rect.Size, this.scaleValueList[loop].ToString(), this.FontFace, this.FontSize);
        maxFontSize = Math.Min(maxFontSize, newSize);
      }

      // 目盛用フォントを作る
      using (Font scaleFont = new Font(this.FontFace, maxFontSize, GraphicsUnit.Pixel))
      using (Font unitFont = new Font(this.FontFace, this.FontSize, GraphicsUnit.Pixel))
      {
        // Cleared first so the point list and base index describe only this pass.
        this.TickMarkPointList.Clear();
        this.baseIndex = 0;

        for (int loop = 0; loop < scaleValueList.Count; loop++)
        {
          string label = "";
          double scaleNum = 0;

          // Horizontal layout reads the descending list backwards so values grow left to right,
          // relying on tickMarkCount matching the list's count; vertical layout keeps the largest
          // value at the top.
          if (this.Horizontal)
          {
            scaleNum = scaleValueList[tickMarkCount - loop - 1];
          }
          else
          {
            scaleNum = scaleValueList[loop];
          }

          label = scaleNum.ToString();

          // The base line is zero unless the whole scale lies on one side of it, then the end
          // nearest zero; the comparison is exact, so baseIndex only moves when a tick equals it.
          double baseLineNum = 0;
          if (this.scaleMinValue > 0)
          {
            baseLineNum = this.scaleMinValue;
          }
          if (this.scaleMaxValue < 0)
          {
            baseLineNum = this.scaleMaxValue;
          }

          if (scaleNum == baseLineNum)
          {
            this.baseValue = baseLineNum;
            this.baseIndex = loop;
          }

          if (this.Horizontal)
          {
            DrawHorizontalScale(g, label, loop, scaleFont);
          }
          else
          {
            DrawVerticalScale(g, label, loop, scaleFont);
          }
        }

        // 単位の描画
        DrawUnit(g, this.UnitName, unitFont);
      }
    }

    /// <summary>
    /// 目盛を横方向に描画する
    /// </summary>
    /// <param name="g">描画先</param>
    /// <param name="scaleLabel">目盛の文字列</param>
    /// <param name="index">目盛の位置</param>
    /// <param name="font">目盛のフォント</param>
    private void DrawHorizontalScale(Graphics g, string scaleLabel, int index, Font font)
    {
      Size textSize = g.MeasureString(scaleLabel, font).ToSize();

      // Ticks are spaced by the width over the gaps between them: with 400 wide and 5 ticks the
      // spacing is 100, and tick 2 sits 200 right of the area's left edge.
      int width = this.ScaleAreaSize.Width;
      if (this.tickMarkCount > 1)
      {
        width = this.ScaleAreaSize.Width / (this.tickMarkCount - 1);
      }
      // A label wider than its slot keeps the longest prefix that fits, dropping trailing
      // characters.
      if (textSize.Width > width)
      {
        string newLabel = "";
        for (int strCount = 0; strCount < scaleLabel.Length; strCount++)
        {
          string oldLabel = newLabel;
          newLabel += scaleLabel[strCount];
          Size newTextSize = g.MeasureString(newLabel, font).ToSize();
          if (newTextSize.Width > width)
          {
            newLabel = oldLabel;
            break;
          }
        }
        scaleLabel = newLabel;
      }

      // The label cell is one slot wide, centred on its tick (150 to 250 in that example), and
      // starts below the tick line.
      Point textLocation = new Point(this.ScaleAreaLocation.X + width * index - width / 2, this.ScaleAreaLocation.Y);
      Rectangle textRect = new Rectangle(textLocation.X, textLocation.Y + this.tickMarkLineLength, width, this.ScaleAreaSize.Height - this.tickMarkLineLength);
      Point tickPoint1 = new Point(this.ScaleAreaLocation.X + (width * index), this.ScaleAreaLocation.Y);
      Point tickPoint2 = new Point(tickPoint1.X, tickPoint1.Y + this.tickMarkLineLength);

      if (!string.IsNullOrEmpty(scaleLabel))
      {
        using (StringFormat format = new StringFormat())
        {
          format.Alignment = StringAlignment.Center;
          g.DrawString(scaleLabel, font, Brushes.Black, textRect, format);
        }
      }

      g.DrawLine(Pens.Black, tickPoint1, tickPoint2);

      // The tick's top end is recorded for drawing graph lines.
      this.TickMarkPointList.Add(tickPoint1);
    }

    /// <summary>
    /// 目盛を縦方向に描画する
    /// </summary>
    /// <param name="g">描画先</param>
    /// <param name="scaleLabel">目盛の文字列</param>
    /// <param name="index">目盛の位置</param>
    /// <param name="font">目盛のフォント</param>
    private void DrawVerticalScale(Graphics g, string scaleLabel, int index, Font font)
    {
      // 縦軸文字サイズを考慮した、文字間隔の計算
      Size textSize = g.MeasureString(scaleLabel, font).ToSize();
      int height = this.ScaleAreaSize.Height;

      if (this.tickMarkCount > 1)
      {
        // Here height is the gap between label boxes, the space left after the labels shared over
        // the gaps and clamped at zero; an area 303 high with 6 labels 20 high gives gaps of 36.
        height = Math.Max((this.ScaleAreaSize.Height - (textSize.Height * this.tickMarkCount)) / (this.tickMarkCount - 1), 0);
      }

      // locationAdd pushes every label down by what the integer division left over (3 in that
      // example), so the last label ends on the area's bottom edge; if labels overflow the area it
      // turns negative and shifts them up.
      int locationAdd = this.ScaleAreaSize.Height - (textSize.Height * this.tickMarkCount) - (height * (this.tickMarkCount - 1));
      Point textLocation = new Point(this.ScaleAreaLocation.X, this.ScaleAreaLocation.Y + (height * index) + (textSize.Height * index) + locationAdd);
      Point tickPoint1 = new Point(this.ScaleAreaLocation.X, textLocation.Y + (textSize.Height / 2));

      // A single tick is centred on the area's bottom edge instead.
      if (this.tickMarkCount <= 1)
      {
        textLocation = new Point(this.ScaleAreaLocation.X, this.ScaleAreaLocation.Y + height - (textSize.Height / 2));
        tickPoint1 = new Point(this.ScaleAreaLocation.X, this.ScaleAreaLocation.Y + height);
      }


      Rectangle textRect = new Rectangle(textLocation, new Size(this.ScaleAreaSize.Width - this.tickMarkLineLength, textSize.Height));
      // The tick line runs inward from the area's right edge, while the recorded point is at the
      // left edge on the tick's height.
      Point tickPoint2 = new Point(this.ScaleAreaLocation.X + this.ScaleAreaSize.Width, tickPoint1.Y);
      Point tickPoint3 = new Point(tickPoint2.X - this.tickMarkLineLength, tickPoint1.Y);
      
      if (!string.IsNullOrEmpty(scaleLabel))
      {
        using (StringFormat format = new StringFormat())
        {
          format.Alignment = StringAlignment.Far;
          g.DrawString(scaleLabel, font, Brushes.Black, textRect, format);
        }
      }

      g.DrawLine(Pens.Black, tickPoint2, tickPoint3);

      this.TickMarkPointList.Add(tickPoint1);
    }

    /// <summary>
    /// 目盛線の長さを計算する
    /// </summary>
    private void CalcTickMarkLineLength()
    {
      // The length defaults to 10, the value of maxAutoIntervalCount. An area thicker than 50
      // across the tick direction gets a quarter of that thickness, capped at 50, so 120 gives 30
      // and 300 gives 50.
      int line = GraphScale.maxAutoIntervalCount;
      int areaLength = this.Horizontal ? this.ScaleAreaSize.Height : this.ScaleAreaSize.Width;

      if (areaLength > 50)
      {
        line = (int)(areaLength * 0.25);

        if (line < GraphScale.maxAutoIntervalCount)
        {
          line = GraphScale.maxAutoIntervalCount;
        }
        if (line > 50)
        {
          line = 50;
        }
      }

      this.tickMarkLineLength = line;
    }

    /// <summary>
    /// 単位の描画を行う
    /// </summary>
    /// <param name="g">描画先</param>
    /// <param name="unit">単位名</param>
    /// <param name="font">単位のフォント</param>
    private void DrawUnit(Graphics g, string unit, Font font)
    {
      if (string.IsNullOrEmpty(unit))
      {
        return;
      }

      // 今数値を表示している部分には、単位は表示させたくないので寄せる
      SizeF textSize = g.MeasureString(unit, font);
      PointF textLocation = PointF.Empty;
      SizeF textAreaSize = SizeF.Empty;

      // Horizontally, the unit goes right of the area by half the width of the top value's label,
      // measured in the unit font, and below the labels. It is then pulled back so it ends within
      // the right and bottom margins.
      if (this.Horizontal)
      {
        string scaleText = this.scaleValueList[0].ToString();
        SizeF scaleTextSize = g.MeasureString(scaleText, font);
        float scaleMargin = scaleTextSize.Width / 2;

        textLocation = new PointF(this.ScaleAreaLocation.X + this.ScaleAreaSize.Width + scaleMargin, this.ScaleAreaLocation.Y + scaleTextSize.Height + this.tickMarkLineLength);
        if (textLocation.X > this.ScaleAreaLocation.X + this.ScaleAreaSize.Width + this.rightMargin - textSize.Width)
        {
          textLocation.X = this.ScaleAreaLocation.X + this.ScaleAreaSize.Width + this.rightMargin - textSize.Width;
        }
        if (textLocation.Y > this.ScaleAreaLocation.Y + this.ScaleAreaSize.Height + this.bottomMargin - textSize.Height)
        {
          textLocation.Y = this.ScaleAreaLocation.Y + this.ScaleAreaSize.Height + this.bottomMargin - textSize.Height;
        }

        textAreaSize.Width = textSize.Width > this.ScaleAreaSize.Width ? this.ScaleAreaSize.Width : textSize.Width;
        textAreaSize.Height = textSize.Height;
      }
      else
      {
        // Vertically, the unit sits two text heights above the area, clamped to the top of the
        // drawing surface, in a box reaching down to the area's top.
        textLocation = new PointF(this.ScaleAreaLocation.X, this.ScaleAreaLocation.Y - (textSize.Height * 2));
        if (textLocation.Y < 0)
        {
          textLocation.Y = 0;
        }
        textAreaSize.Width = this.ScaleAreaSize.Width;
        textAreaSize.Height = this.ScaleAreaLocation.Y - textLocation.Y;
      }
      RectangleF textRect = new RectangleF(textLocation, textAreaSize);
      using (StringFormat format = new StringFormat(StringFormatFlags.NoWrap))
      {
        g.DrawString(unit, font, Brushes.Black, textRect, format);
      }
    }
  }

  #region 自動スケーリング用補助クラス
  /// <summary>
  /// スケーリングクラス
  /// </summary>
  internal class Simplify
  {
    /// <summary>
    /// 近似数値の10の指数
    /// </summary>
    private int power;

    /// <summary>
    /// 近似数値の10の指数
    /// </summary>
    internal int Power
    {
      get { return this.power; }
    }

    /// <summary>
    /// 近似数値
    /// </summary>
    private double value;

    /// <summary>
    /// コンストラクタ
    /// </summary>
    internal Simplify()
    {
    }

    /// <summary>
    /// スケーリングクラスからスケーリング後の値を取得する。
    /// </summary>
    /// <returns>スケーリング後の値</returns>
    internal double GetValue()
    {
      return this.value;
    }

    /// <summary>
    /// スケーリングクラスに対象値を設定する。
    /// </summary>
    /// <param name="value">スケーリング前の値</param>
    internal void SetValue(double value)
    {
      this.value = value;
      this.CalcValue();
    }

    /// <summary>
    /// 入力された値を100～1000の間に収まるように変換し、10のべき乗を記憶する。
    /// </summary>
    private void CalcValue()
    {
      // Zero cannot be brought into range, so value and power stay 0; negative inputs are replaced
      // by their magnitude.
      if (this.value == 0)
      {
        return;
      }
      if (this.value < 0)
      {
        this.value = -this.value;
      }
      // Divides or multiplies by ten until the value lies in (100, 1000], counting the shifts:
      // 4567 becomes 456.7 with power 1, 0.5 becomes 500 with power -3, and 100 becomes 1000 with
      // power -1. power is never reset, and the code here calls SetValue once per instance.
      while (this.value > 1000)
      {
        this.value /= 10;
        this.power += 1;
      }
      while (this.value <= 100)
      {
        this.value *= 10;
        this.power -= 1;
      }
    }
  }
  #endregion
}

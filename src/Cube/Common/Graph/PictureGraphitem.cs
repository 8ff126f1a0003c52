/*
 * Lays out and draws the category labels of a picture graph. SetItemData supplies the orientation
 * flag, the labels and a font size ceiling. DrawItems then splits ItemAreaSize into one equal cell
 * per label, finds the largest pixel font that fits every label, draws each label in its cell and
 * records the cells in DrawAreaList. Horizontal graphs stack cells top to bottom; other graphs run
 * them left to right.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TelbeRo.Cube.Common.Graph
{
  /// <summary>
  /// ピクチャーグラフの項目
  /// </summary>
  class PictureGraphItem
  {
    /// <summary>
    /// 横グラフかどうか
    /// </summary>
    bool horizontalGraph = false;

    /// <summary>
    /// 項目１つのサイズ
    /// </summary>
    Size oneItemSize = Size.Empty;

    /// <summary>
    /// 項目ラベル
    /// </summary>
    ListArray itemLabelList = new ListArray();

    /// <summary>
    /// 描画エリア
    /// </summary>
    List<Rectangle> drawAreaList = new List<Rectangle>();

    /// <summary>
    /// 指定したフォントサイズ
    /// </summary>
    int settedFontSize = 14;

    /// <summary>
    /// 変更後フォントサイズ
    /// </summary>
    int drawFontSize = 14;


    /// <summary>
    /// 項目領域の座標
    /// </summary>
    internal Point ItemAreaLocation { get; set; }

    /// <summary>
    /// 項目領域のサイズ
    /// </summary>
    internal Size ItemAreaSize { get; set; }

    /// <summary>
    /// 項目ラベルのリスト
    /// </summary>
    internal ListArray ItemLabelList
    {
      get
      {
        return this.itemLabelList;
      }
    }

    /// <summary>
    /// 描画エリアのリスト
    /// </summary>
    internal List<Rectangle> DrawAreaList
    {
      get
      {
        return this.drawAreaList;
      }
    }

    /// <summary>
    /// フォント名
    /// </summary>
    internal string FontFace { get; set; }

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public PictureGraphItem()
    {
      // Fonts are built from this face in pixel units, so every computed font size is a pixel
      // height.
      this.FontFace = "ＭＳ Ｐゴシック";
    }

    /// <summary>
    /// アイテムグラフ
    /// </summary>
    /// <param name="data"></param>
    internal void SetItemData(GraphData data, int drawFontSize)
    {
      // The labels come from ItemListHorz in both orientations, and drawFontSize here is only the
      // upper bound that GetMaxFontSize applies, not the size actually drawn.
      horizontalGraph = data.HorizontalGraph;
      itemLabelList = data.ItemListHorz;
      this.settedFontSize = drawFontSize;
    }

    /// <summary>
    /// 描画サイズ計算
    /// </summary>
    void CalcDrawSize(Graphics g)
    {
      int listCount = this.ItemLabelList.Count;
      // A zero count is treated as one so the division cannot fail, and the whole area becomes a
      // single cell.
      if (listCount < 1) { listCount = 1; }

      // 一項目のサイズを計算
      this.oneItemSize = Size.Empty;
      Size itemAreaSize = this.ItemAreaSize;

      // A horizontal graph stacks labels, so the height is split: an area of 200x90 with 3 labels
      // gives cells of 200x30. Otherwise the width is split: 300x40 with 3 labels gives 100x40.
      // Each cell is kept at least one pixel.
      if (horizontalGraph) {
        this.oneItemSize.Height = itemAreaSize.Height / listCount;
        this.oneItemSize.Width = itemAreaSize.Width;

        if (this.oneItemSize.Height < 1)
          this.oneItemSize.Height = 1;
      }
      else {
        this.oneItemSize.Width = itemAreaSize.Width / listCount;
        this.oneItemSize.Height = itemAreaSize.Height;

        if (this.oneItemSize.Width < 1)
          this.oneItemSize.Width = 1;
      }

      // フォントサイズ調整
      drawFontSize = GetMaxFontSize(g);
    }

    /// <summary>
    /// フォントサイズ最大値取得
    /// </summary>
    /// <param name="g"></param>
    /// <returns></returns>
    int GetMaxFontSize(Graphics g)
    {
      // Each label is measured once in a 1-pixel font, and dividing the cell by that measurement
      // gives the font size that fits each way. Despite their names, height holds the width ratio
      // and width the height ratio, and the smaller applies. A 100x40 cell and a label measuring
      // 5x1.2 give 20 and 33, so 20, which settedFontSize 14 then caps to 14.
      int maxSize = 1;

      using (Font font = new Font(this.FontFace, 1, GraphicsUnit.Pixel)) {
        for (int i = 0; i < this.ItemLabelList.Count; i++) {
          // Empty labels are measured as a space so they still yield a finite ratio.
          string text = (String.IsNullOrEmpty(this.ItemLabelList[i])) ? " " : this.ItemLabelList[i];
          SizeF size = g.MeasureString(text, font);
          // 文字の高さと幅を計算
          if (size.Width != 0 && size.Height != 0) {
            int height = (int)(this.oneItemSize.Width / size.Width);
            int width = (int)(this.oneItemSize.Height / size.Height);

            int maxTarget = (height < width) ? height : width;

            if (i == 0) {
              maxSize = maxTarget;
            }
            else {
              maxSize = (maxTarget < maxSize) ? maxTarget : maxSize;
            }
          }
        }

        // The result never exceeds the size given to SetItemData and is raised to at least 1 so
        // the Font constructor gets a positive size.
        maxSize = (this.settedFontSize < maxSize) ? settedFontSize : maxSize;
      }
      if (maxSize < 1) { maxSize = 1; }

      return maxSize;
    }

    /// <summary>
    /// 項目名の描画
    /// </summary>
    /// <param name="g"></param>
    internal void DrawItems(Graphics g)
    {
      // Cell and font sizes are recomputed on every call, so changes to ItemAreaSize or the labels
      // take effect at the next draw.
      CalcDrawSize(g);

      using (Font font = new Font(this.FontFace, (drawFontSize > 0) ? drawFontSize : 1, GraphicsUnit.Pixel)) {
        // Cleared first so the list holds only this draw's cells, in label order; with no labels,
        // one empty cell is still recorded.
        this.DrawAreaList.Clear();
        int itemCount = (this.ItemLabelList.Count == 0) ? 1 : this.ItemLabelList.Count;

        for (int index = 0; index < itemCount; index++) {
          if (horizontalGraph) {
            this.DrawVerticalItem(g, index, font);
          }
          else {
            this.DrawHorizontalItem(g, index, font);
          }
        }
      }
    }

    /// <summary>
    /// 縦方向グラフの項目描画
    /// </summary>
    /// <param name="g"></param>
    /// <param name="itemIndex"></param>
    /// <param name="font"></param>
    void DrawVerticalItem(Graphics g, int itemIndex, Font font)
    {
      int x = this.ItemAreaLocation.X;
      // Cell i starts i cell heights below the top of the area, so with 30-pixel cells index 2
      // starts at Y+60.
      int y = this.ItemAreaLocation.Y + (itemIndex * this.oneItemSize.Height);

      Rectangle drawArea = new Rectangle(x, y, this.oneItemSize.Width, this.oneItemSize.Height);


      string itemLabel = (itemIndex < this.ItemLabelList.Count) ? this.ItemLabelList[itemIndex] : "";
      SizeF labelSize = g.MeasureString(itemLabel, font);

      using(StringFormat stringFormat = new StringFormat()) {
        // A label that fits is right-aligned, while one wider than the cell is centred instead.
        if(drawArea.Width < labelSize.Width) {
          stringFormat.Alignment = StringAlignment.Center;
        }
        else {
          stringFormat.Alignment = StringAlignment.Far;
        }
        stringFormat.LineAlignment = StringAlignment.Center;

        // Empty labels draw nothing, but their cell is still added, keeping DrawAreaList indexes
        // aligned with label indexes.
        if(!String.IsNullOrEmpty(itemLabel)) {
          g.DrawString(itemLabel, font, Brushes.Black, drawArea, stringFormat);
        }
        this.DrawAreaList.Add(drawArea);
      }
    }

    /// <summary>
    /// 横向きグラフの項目描画
    /// </summary>
    /// <param name="g"></param>
    /// <param name="itemIndex"></param>
    /// <param name="font"></param>
    void DrawHorizontalItem(Graphics g, int itemIndex, Font font)
    {
      // Cell i starts i cell widths right of the area's left edge, so 100-pixel cells put index 2
      // at X+200.
      int x = this.ItemAreaLocation.X + (itemIndex * this.oneItemSize.Width);
      int y = this.ItemAreaLocation.Y;

      Rectangle drawArea = new Rectangle(x, y, this.oneItemSize.Width, this.oneItemSize.Height);

      string itemLabel = (itemIndex < this.ItemLabelList.Count) ? this.ItemLabelList[itemIndex] : "";

      using(StringFormat stringFormat = new StringFormat()) {
        // Only the horizontal alignment is set; LineAlignment keeps its default, so labels sit at
        // the top of the cell.
        stringFormat.Alignment = StringAlignment.Center;

        if(!String.IsNullOrEmpty(itemLabel)) {
          g.DrawString(itemLabel, font, Brushes.Black, drawArea, stringFormat);
        }
        this.DrawAreaList.Add(drawArea);
      }
    }
  }
}

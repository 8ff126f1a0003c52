/*
 * Runs the graph wizard page where the user enters the graph title and the names of its horizontal
 * and vertical items, plus the numeric range for histograms and population pyramids.
 * OnPageActivated copies GraphData into the controls and shows only the grids, pictures and spin
 * panels that the current graph type and the single-series flag call for. While the user edits,
 * the spin handlers keep minimum below maximum and cap the interval, using the save fields as the
 * last accepted values to revert to. Next runs IsInputError and then SaveData to write back into
 * GraphData, while Prev saves without validating.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using TelbeRo.Cube.Common.Graph;
using TelbeRo.Common.Forms;

namespace TelbeRo.Cube.Common.Graph.Pages {

  /// <summary>
  /// データ入力項目ページの実装を行う
  /// </summary>

  public partial class InputItemPage : GraphNaviPage {

    #region 定数

    /// <summary>
    /// Positions for title3PictBox, which OnPageActivated picks by graph type because the histogram
    /// panel and the population panel sit at different heights.
    /// </summary>
    private static readonly Point histogramTitle3Location = new Point(33, 395);
    private static readonly Point populationTitle3Location = new Point(33, 415);
    /// <summary>
    /// Designer positions of the horizontal grid and its picture, captured in Load. OnPageActivated
    /// moves both into the vertical grid's place for single-series graphs and uses these to move
    /// them back. They are static, so every instance shares them and each Load overwrites them.
    /// </summary>
    private static Point dataGridViewHorzDefaultLocation = Point.Empty;
    private static Point itemPictureBoxDefaultLocation = Point.Empty;
    #endregion

    #region 列挙子

    /// <summary>
    /// Column indexes into both grids, matching the designer order: number column first, name
    /// column second.
    /// </summary>
    private enum Col {
      No,
      ItemName
    };
    #endregion

    #region 固定値

    /// <summary>
    /// Grids grow by one row height at a time until their height reaches the cap.
    /// </summary>
    private const int maxListViewHeight = 277;
    private const int dataGridRowHeight = 22;

    #endregion

    #region メンバ変数

    /// <summary>
    /// Last accepted spin values, restored when a ValueChanged handler rejects a new value. Load
    /// seeds each pair with the minimum spin's Minimum and Minimum plus one Increment.
    /// </summary>
    private decimal saveMin, saveMax, savePopulationMin, savePopulationMax;

    #endregion

    #region コンストラクタ

    public InputItemPage() {
      InitializeComponent();
    }

    #endregion

    #region プロパティ

    /// <summary>
    /// Both item lists read and write straight through GraphData, so the Clear calls in SaveData
    /// empty the shared lists before refilling them.
    /// </summary>
    private ListArray ItemListVert {
      get { return GraphData.ItemListVert; }
      set { GraphData.ItemListVert = value; }
    }

    private ListArray ItemListHorz {
      get { return GraphData.ItemListHorz; }
      set { GraphData.ItemListHorz = value; }
    }

    /// <summary>
    /// These three return the histogram spins while the histogram panel is visible and the
    /// population spins otherwise. Callers use them only for histogram and population pyramid
    /// graphs.
    /// </summary>
    private NumericUpDown MinSpin {
      get { return histogramPanel.Visible ? minSpin : populationMinSpin; }
    }

    private NumericUpDown MaxSpin {
      get { return histogramPanel.Visible ? maxSpin : populationMaxSpin; }
    }

    private NumericUpDown IntervalSpin {
      get { return histogramPanel.Visible ? intervalSpin : populationIntervalSpin; }
    }
    #endregion

    #region メソッド

    /// <summary>
    /// Returns the row label prefix. Histogram and Table graphs use axis wording, while every other
    /// type uses item or legend wording, with vert choosing the vertical grid.
    /// </summary>
    private string GetHeaderBaseString(bool vert) {
      GraphData.GraphObjectType type = GraphData.GraphType;
      if (type == GraphData.GraphObjectType.Histogram || type == GraphData.GraphObjectType.Table) {
        if (!vert) {
          return Extension.Kana("横軸", "横じく");
        }
        return Extension.Kana("縦軸", "たてじく");
      } else {
        if (!vert) {
          return Extension.Kana("項目", "こうもく");
        }
        return Extension.Kana("凡例", "はんれい");
      }
    }

    /// <summary>
    /// Gives the gray placeholder text drawn into an empty first name cell, using the same split by
    /// graph type and grid as GetHeaderBaseString.
    /// </summary>
    private string GetDefaultString(bool vert) {
      GraphData.GraphObjectType type = GraphData.GraphType;
      if (type == GraphData.GraphObjectType.Histogram || type == GraphData.GraphObjectType.Table) {
        if (!vert) {
          return Extension.Kana("横軸を入力してください。", "横じくを入力してください。");
        }
        return Extension.Kana("縦軸を入力してください。", "たてじくを入力してください。");
      } else {
        if (!vert) {
          return Extension.Kana("項目名を入力してください。", "こうもく名を入力してください。");
        }
        return Extension.Kana("凡例を入力してください。", "はんれいを入力してください。");
      }
    }
    /// <summary>
    /// Enables double buffering on both grids, hooks the navigation-image handler, seeds the revert
    /// values and records the default positions.
    /// </summary>
    private void InputItemPage_Load(object sender, EventArgs e) {
      dataGridViewVert.SetDoubleBuffered(true);
      dataGridViewHorz.SetDoubleBuffered(true);

      // 各子コントロールの Enter イベントハンドラを追加する
      foreach (Control control in Controls) {
        // Covers only direct children of the page. Controls nested in panels, such as
        // titleTextBox, are reached through the Enter of their panel.
        control.Enter += ControlReceiveFocus;
      }

      // 初期値を保存
      saveMin = this.minSpin.Minimum;
      // Starting saveMax one increment above saveMin keeps the first revert pair ordered as the
      // spin handlers require.
      saveMax = this.minSpin.Minimum + this.minSpin.Increment;
      savePopulationMin = this.populationMinSpin.Minimum;
      savePopulationMax = this.populationMinSpin.Minimum + this.populationMinSpin.Increment;

      //初期値保存
      dataGridViewHorzDefaultLocation = this.dataGridViewHorz.Location;
      itemPictureBoxDefaultLocation = this.itemPictureBox.Location;
    }

    /// <summary>
    /// Returns false and saves nothing when validation fails, so GraphData keeps its old values.
    /// </summary>
    internal override bool OnNextButtonClicked() {
      //入力値のバリデーション
      if (IsInputError()) {
        return false;
      }
      SaveData();
      return true;
    }

    /// <summary>
    /// Saves without validating, so a range that does not divide evenly can be stored when going
    /// back.
    /// </summary>
    internal override bool OnPrevButtonClicked() {
      //戻るボタンでも保存する
      SaveData();
      return true;
    }

    /// <summary>
    /// Shows the navigation image for the focused field. It appends a suffix to the graph type's
    /// base image name, matched by the active control's Name string, so renaming those controls in
    /// the designer stops the swap. Other controls get the base image. For Pie and Picture the
    /// horizontal grid uses the _f3 suffix, which other types use for the vertical grid.
    /// </summary>
    private void ControlReceiveFocus(object sender, EventArgs e) {
      string baseName = GetBaseNaviImageName();

      if (baseName != string.Empty) {
        // Enter のイベント発火元によって差分文字列を作る
        if (this.ActiveControl.Name == "titleTextBox") {
          baseName += "_f2";
        } else if (this.ActiveControl.Name == "dataGridViewVert") {
          baseName += "_f3";
        } else if (this.ActiveControl.Name == "dataGridViewHorz") {
          // データ入力項目ページにおける項目位置がグラフタイプによって異なるため特別対応
          baseName += (this.GraphData.GraphType == GraphData.GraphObjectType.Pie ||
                       this.GraphData.GraphType == GraphData.GraphObjectType.Picture) ? "_f3" : "_f4";
        }

        // ナビゲーション画像を入れ替える
        System.ComponentModel.ComponentResourceManager resources
            = new System.ComponentModel.ComponentResourceManager(typeof(DummyFormStep2));
        // Images come from DummyFormStep2's resource set, not this page's, so the named entries
        // must exist there.
        naviPictureBox.Image = (Image)resources.GetObject(baseName);
      }
    }

    /// <summary>
    /// Maps graph type to a resource name prefix. Any type not listed yields an empty string, which
    /// both callers treat as "leave the image unchanged".
    /// </summary>
    private string GetBaseNaviImageName() {
      string baseName = "";
      switch (this.GraphData.GraphType) {
        case GraphData.GraphObjectType.Picture:
          baseName = "g1_image";
          break;

        case GraphData.GraphObjectType.Bar:
          baseName = "g2_image";
          break;

        case GraphData.GraphObjectType.Band:
          baseName = "g3_image";
          break;

        case GraphData.GraphObjectType.Pie:
          baseName = "g4_image";
          break;

        case GraphData.GraphObjectType.Line:
          baseName = "g5_image";
          break;

        case GraphData.GraphObjectType.Composition:
          baseName = "g6_image";
          break;

        case GraphData.GraphObjectType.Stack:
          baseName = "g7_image";
          break;

        case GraphData.GraphObjectType.Histogram:
          baseName = "g8_image";
          break;

        case GraphData.GraphObjectType.Radar:
          baseName = "g9_image";
          break;

        case GraphData.GraphObjectType.Table:
          baseName = "g10_image";
          break;

        case GraphData.GraphObjectType.PopulationPyramid:
          baseName = "g11_image";
          break;
      }

      return baseName;
    }

    /// <summary>
    /// Returns true after showing a warning. Composition needs both legend rows filled. Histogram
    /// and population pyramid need min below max, a range the interval divides evenly, and no more
    /// than MaxItemCount steps. Other types always pass.
    /// </summary>
    private bool IsInputError() {
      // 折れ線+棒グラフの入力チェック
      if (this.GraphData.GraphType == GraphData.GraphObjectType.Composition) {
        // 折れ線と棒グラフの両方の入力が行われているか
        if (string.IsNullOrEmpty((string)dataGridViewVert[(int)Col.ItemName, 0].Value) ||
            string.IsNullOrEmpty((string)dataGridViewVert[(int)Col.ItemName, 1].Value)) {
          MsgBox.Warning(Extension.Kana("凡例をすべて入力してください。", "はんれいをすべてにゅうりょくしてください。"));
          return true;
        }
      }
      // ヒストグラムと人口ピラミッドの入力チェック
      else if (this.GraphData.GraphType == GraphData.GraphObjectType.Histogram ||
               this.GraphData.GraphType == GraphData.GraphObjectType.PopulationPyramid) {
        //数値登録欄が空の場合でもスピンボタンの値で計算するため、スピンボタンの値を使用する
        decimal decimalValue = 0;
        // The typed text wins when it parses, so a value still being edited counts before the spin
        // commits it. Empty or unparsable text falls back to the spin's Value.
        decimal min = decimal.TryParse(this.MinSpin.Text, out decimalValue) ? decimalValue : this.MinSpin.Value;
        decimal max = decimal.TryParse(this.MaxSpin.Text, out decimalValue) ? decimalValue : this.MaxSpin.Value;
        decimal interval = decimal.TryParse(this.IntervalSpin.Text, out decimalValue) ? decimalValue : this.IntervalSpin.Value;

        // 最小値が最大値以上になっていないか
        if (min >= max) {
          MsgBox.Warning(Extension.Kana("数値の範囲を正しく設定してください。", "すうちのはんいを正しくせっていしてください。"));
          return true;
        }

        // (最大値-最小値)/区切りが整数であるか
        if ((max - min) % interval != 0) {
          // Here the interval does not divide the range. The warning lists the intervals that
          // would. For example, histogram 0 to 10 with interval 3 leaves remainder 1.
          string message = Extension.Kana("目盛りの区切りには、以下の値が設定できます。\n", "目もりの区切りには、下の数字がせっていできます。\n");

          decimal sub = max - min;     // 最大値 - 最小値
          decimal half = sub / 2;      // sub を半分にした値

          List<decimal> possibleList = new List<decimal>();

          //人口ピラミッド時入力可能値の取得
          if (populationPanel.Visible) {
            // Candidates start at the smallest whole interval that keeps the step count within
            // MaxItemCount. Assuming a limit of 20 and a range of 0 to 100, this gives 100 / 20 =
            // 5.
            decimal increment = Math.Max(1, sub / GraphData.MaxItemCount);
            increment = Math.Floor(increment);

            // Continuing that example, a runs from 5 to 50 and keeps divisors of 100 that are at
            // most 20, giving 5, 10 and 20. Values 25 and 50 are dropped by the a <= 20 test.
            for (decimal a = increment; a <= half; a++) {
              // subを整数で割り切れるか && (sub/a)の商が最大項目数以下かつaは20以下か
              if (sub % a == 0 && sub / a <= GraphData.MaxItemCount && a <= 20) {
                possibleList.Add(a);
              }
            }

            // The whole range as one step is offered only when it stays within the interval spin's
            // cap of 20.
            if (sub <= 20) {
              possibleList.Add(sub);
            }
          }
          //ヒストグラム時入力可能値の取得
          else {
            // Same lower bound for histograms, but with 0.1 as the floor and tenths as the unit.
            decimal increment = Math.Max(0.1m, sub / GraphData.MaxItemCount);

            // Rounds down to one decimal place. For example, 10 / 20 = 0.5 stays 0.5, and 10 / 30
            // = 0.333 becomes 0.3.
            increment *= 10;
            increment = Math.Floor(increment);
            increment /= 10;

            // With range 0 to 10 and a limit of 20, stepping by 0.1 from 0.5 to 5 keeps 0.5, 1, 2,
            // 2.5 and 5, the values that divide 10 into at most 20 steps.
            for (decimal a = increment; a <= half; a += 0.1m) {
              if (sub % a == 0 && sub / a <= GraphData.MaxItemCount) {
                possibleList.Add(a);
              }
            }
            // For histograms the whole range is always offered as a single step.
            possibleList.Add(sub);
          }

          for (int i = 0; i < possibleList.Count; i++) {
            message += possibleList[i].ToString();
            if (i != possibleList.Count - 1) {
              message += ", ";
            }
          }

          MsgBox.Warning(message);
          return true;
        }

        //横軸項目数の上限チェック
        if ((max - min) / interval > GraphData.MaxItemCount) {
          // Reached when the interval divides evenly but gives too many steps. For example, 0 to
          // 100 by 1 is 100 steps, above a limit of 20.
          MsgBox.Warning(Extension.Kana("目盛りの区切りの値が小さすぎます。", "目もりの区切りが小さすぎます。"));
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// Writes the title, the generated range labels, the range itself and the grid items into
    /// GraphData. It reads the same text-or-Value spin inputs as IsInputError.
    /// </summary>
    private void SaveData() {
      // タイトル
      this.GraphData.GraphTitle = (titleTextBox.Text == null) ? "" : titleTextBox.Text;

      // 人口ピラミッドの年齢、ヒストグラムの横軸作成
      if (this.GraphData.GraphType == GraphData.GraphObjectType.Histogram ||
        this.GraphData.GraphType == GraphData.GraphObjectType.PopulationPyramid) {
        // Labels are rebuilt from scratch on every save, so earlier ranges never linger.
        this.GraphData.RangeItemList.Clear();

        //数値登録欄が空の場合でもスピンボタンの値で計算するため、スピンボタンの値を使用する
        decimal decimalValue = 0;
        decimal min = decimal.TryParse(this.MinSpin.Text, out decimalValue) ? decimalValue : this.MinSpin.Value;
        decimal max = decimal.TryParse(this.MaxSpin.Text, out decimalValue) ? decimalValue : this.MaxSpin.Value;
        decimal interval = decimal.TryParse(this.IntervalSpin.Text, out decimalValue) ? decimalValue : this.IntervalSpin.Value;
        // Whole when the range divides evenly, as IsInputError checks before Next. After Prev it
        // can be fractional, and then i never equals itemCnt in the loop below.
        decimal itemCnt = (max - min) / interval;
        decimal min2 = min;
        decimal max2 = min + interval;

        // Runs itemCnt + 1 times. The extra pass gives the pyramid its open-ended top label, and
        // the histogram leaves the loop on that pass instead.
        for (int i = 0; i <= itemCnt; i++) {
          string rangeItem;
          //年齢項目の生成時には最終項目が表記の違うものになる
          if (this.GraphData.GraphType == GraphData.GraphObjectType.PopulationPyramid) {
            // Pyramid 0 to 100 by 10 gives "0以上9以下" through "90以上99以下" and then a final "100以上",
            // so 11 labels in all.
            if (i == itemCnt) {
              rangeItem = string.Format(Extension.Kana("{0}以上", "{0}いじょう"), min2);
            } else {
              // Subtracting 1 makes the upper bound inclusive for whole-number ages, so adjacent
              // bands do not overlap.
              rangeItem = string.Format(Extension.Kana("{0}以上{1}以下", "{0}いじょう{1}いか"), min2, max2 - 1);
            }
          }
          //ヒストグラムの横軸項目生成ルール
          else {
            // Histogram 0 to 10 by 2.5 gives four labels, from "0.0以上2.5未満" to "7.5以上10.0未満". The
            // pass at i == itemCnt adds nothing.
            if (i == itemCnt) {
              break;
            }

            rangeItem = string.Format(Extension.Kana("{0:f1}以上{1:f1}未満", "{0:f1}いじょう{1:f1}みまん"), min2, max2);
          }

          this.GraphData.RangeItemList.Add(rangeItem);

          min2 += interval;
          max2 += interval;
        }

        // The generic range fields are set for both types. The per-type fields below let each type
        // restore its own spins when the page is shown again.
        this.GraphData.MaxValue = (double)max;
        this.GraphData.MinValue = (double)min;
        this.GraphData.Interval = (double)interval;

        if (this.GraphData.GraphType == GraphData.GraphObjectType.PopulationPyramid) {
          this.GraphData.PopulationPyramidMax = max;
          this.GraphData.PopulationPyramidMin = min;
          this.GraphData.PopulationPyramidInterval = interval;
        } else {
          this.GraphData.HistogramMax = max;
          this.GraphData.HistogramMin = min;
          this.GraphData.HistogramInterval = interval;
        }
      }

      // 縦リストの項目
      ItemListVert.Clear();
      // Histograms keep every row of the vertical grid, blanks included, so positions match the
      // rows shown.
      if (this.GraphData.GraphType == GraphData.GraphObjectType.Histogram) {
        // ヒストグラムの場合、テーブルタイプにいたるまで常に表示するので
        // 空白はそのまま空白で格納する
        for (int i = 0; i < dataGridViewVert.Rows.Count; i++) {
          if (string.IsNullOrEmpty((string)dataGridViewVert[((int)Col.ItemName), i].Value)) {
            ItemListVert.Add(string.Empty);
          } else {
            ItemListVert.Add(dataGridViewVert[((int)Col.ItemName), i].Value.ToString());
          }
        }
      } else if (dataGridViewVert.Visible) {
        // Other types keep rows only up to the last filled one. A hidden grid, as for
        // single-series graphs, leaves the list empty.
        SaveItemData(dataGridViewVert, ItemListVert);
      }
      // 横リストの項目
      ItemListHorz.Clear();
      // For histograms the horizontal grid has a single axis title row, so only row 0 is stored.
      if (this.GraphData.GraphType == GraphData.GraphObjectType.Histogram) {
        // ヒストグラムの場合、テーブルタイプにいたるまで常に表示するので
        // 空白はそのまま空白で格納する
        if (string.IsNullOrEmpty((string)dataGridViewHorz[(int)Col.ItemName, 0].Value)) {
          ItemListHorz.Add(string.Empty);
        } else {
          ItemListHorz.Add(dataGridViewHorz[((int)Col.ItemName), 0].Value.ToString());
        }
      } else if (dataGridViewHorz.Visible) {
        SaveItemData(dataGridViewHorz, ItemListHorz);
      }
    }

    /// <summary>
    /// Copies rows up to the last non-empty name. Blanks in the middle become empty strings, and
    /// trailing blanks are dropped. For example, A, blank, C, blank, blank stores A, "", C. An
    /// all-blank grid gives -1 and stores nothing.
    /// </summary>
    private void SaveItemData(DataGridView dataSrc, List<string> saveTarget) {
      int lastRow = GetLastRowIndex(dataSrc, ((int)Col.ItemName));
      for (int i = 0; i <= lastRow; ++i) {
        string str = dataSrc[((int)Col.ItemName), i].Value as string;
        if (str != null) {
          saveTarget.Add(str);
        } else {
          // 中間に空白がある場合は、空白情報も格納する
          saveTarget.Add(string.Empty);
        }
      }
    }

    /// <summary>
    /// Rebuilds the page from GraphData every time it is shown, then sets visibility, positions,
    /// spin values, grid rows and grid heights, and focuses the title.
    /// </summary>
    internal override void OnPageActivated() {

      titleTextBox.Text = this.GraphData.GraphTitle;
      //単一凡例か
      bool singleSeries = ((GraphState.AttrFlag & States.AttributeFlag.SingleSeries) != 0);

      //すべて非表示にしてグラフタイプ毎に表示項目を調整
      this.vertAxisPictureBox.Visible = (this.GraphData.GraphType == GraphData.GraphObjectType.Histogram ||
                                         this.GraphData.GraphType == GraphData.GraphObjectType.Table);
      this.horzAxisPictureBox.Visible = (this.GraphData.GraphType == GraphData.GraphObjectType.Histogram ||
                                         this.GraphData.GraphType == GraphData.GraphObjectType.Table);
      // Axis pictures replace the item and legend pictures for Histogram and Table. The legend
      // picture is also hidden when there is a single series.
      this.legendPictureBox.Visible = !vertAxisPictureBox.Visible && !singleSeries;
      this.itemPictureBox.Visible = !horzAxisPictureBox.Visible;
      // With a single series the vertical grid is hidden, and the horizontal grid and item picture
      // move into the vertical grid's and legend picture's places.
      this.dataGridViewVert.Visible = !singleSeries;

      //入力欄の位置の調整
      this.dataGridViewHorz.Location = (singleSeries ? dataGridViewVert.Location : dataGridViewHorzDefaultLocation);
      this.itemPictureBox.Location = (singleSeries ? legendPictureBox.Location : itemPictureBoxDefaultLocation);

      //タイトル2の再作成
      this.title2HistogramPictBox.Visible = (this.GraphData.GraphType == GraphData.GraphObjectType.Histogram ||
                                         this.GraphData.GraphType == GraphData.GraphObjectType.Table);
      this.title2PiePictBox.Visible = singleSeries;
      // Exactly one title2 picture is meant to show. Single series shows the pie variant, unless
      // histogram or table also applies, in which case both of those are visible and the plain one
      // is hidden.
      this.title2PictBox.Visible = !title2HistogramPictBox.Visible && !title2PiePictBox.Visible;

      //タイトル3の再作成
      this.title3PictBox.Visible = (this.GraphData.GraphType == GraphData.GraphObjectType.Histogram ||
                                    this.GraphData.GraphType == GraphData.GraphObjectType.PopulationPyramid);
      if (this.title3PictBox.Visible) {
        // Only histogram and population pyramid have a third title, placed above their own spin
        // panel.
        this.title3PictBox.Location = (this.GraphData.GraphType == GraphData.GraphObjectType.Histogram) ?
                                                       histogramTitle3Location : populationTitle3Location;
      }

      //ヒストグラム、人口ピラミッド用入力欄の初期設定
      this.histogramPanel.Visible = (this.GraphData.GraphType == GraphData.GraphObjectType.Histogram);
      this.populationPanel.Visible = (this.GraphData.GraphType == GraphData.GraphObjectType.PopulationPyramid);
      if (histogramPanel.Visible) {
        // Setting a spin Value runs its ValueChanged handler, which may push the other bound and
        // recompute the interval Maximum. Max is set before min, so a stored min is not measured
        // against a stale max.
        maxSpin.Value = this.GraphData.HistogramMax;
        minSpin.Value = this.GraphData.HistogramMin;
        intervalSpin.Value = this.GraphData.HistogramInterval;

        //区切りスピンボタンは、最大値 - 最小値 で登録可能最大値のため、再計算して入れる。
        intervalSpin.Maximum = maxSpin.Value - minSpin.Value;
      } else if (populationPanel.Visible) {
        populationMaxSpin.Value = this.GraphData.PopulationPyramidMax;
        populationMinSpin.Value = this.GraphData.PopulationPyramidMin;
        populationIntervalSpin.Value = this.GraphData.PopulationPyramidInterval;

        //区切りスピンボタンは、最大値 - 最小値 で登録可能最大値のため、再計算して入れる。
        populationIntervalSpin.Maximum = Math.Min(populationMaxSpin.Value - populationMinSpin.Value, 20);
      }

      // 縦
      this.dataGridViewVert.Rows.Clear();

      // Reset because InitDataGridViewForHistAndPopulation makes this column read-only for
      // population pyramids, and the same grid is reused for other types.
      this.dataGridViewVert.Columns[(int)Col.ItemName].ReadOnly = false;

      //特別な初期設定が必要なグラフは別メソッドで生成
      if (this.GraphData.GraphType == GraphData.GraphObjectType.Composition) {
        // Composition always gets exactly two fixed legend rows.
        InitDataGridViewForCompositGraph(dataGridViewVert, this.ItemListVert);
      } else if (this.GraphData.GraphType == GraphData.GraphObjectType.Histogram ||
                 this.GraphData.GraphType == GraphData.GraphObjectType.PopulationPyramid) {
        InitDataGridViewForHistAndPopulation(dataGridViewVert, this.ItemListVert,
                                             GetHeaderBaseString(true), GraphData.GraphType == GraphData.GraphObjectType.PopulationPyramid);
      } else {
        InitDataGridView(dataGridViewVert, this.ItemListVert, GetHeaderBaseString(true));
      }

      // テーブルの大きさ変更
      ChangeDataGridViewHeight(dataGridViewVert);

      // 横
      this.dataGridViewHorz.Rows.Clear();

      // Same reset as for the vertical grid.
      this.dataGridViewHorz.Columns[(int)Col.ItemName].ReadOnly = false;

      //特別な初期設定が必要なグラフは別メソッドで生成
      if (this.GraphData.GraphType == GraphData.GraphObjectType.Histogram ||
                 this.GraphData.GraphType == GraphData.GraphObjectType.PopulationPyramid) {
        InitDataGridViewForHistAndPopulation(dataGridViewHorz, this.ItemListHorz,
                                             GetHeaderBaseString(false), GraphData.GraphType == GraphData.GraphObjectType.PopulationPyramid);
      } else {
        InitDataGridView(dataGridViewHorz, this.ItemListHorz, GetHeaderBaseString(false));
      }

      // テーブルの大きさ変更
      ChangeDataGridViewHeight(dataGridViewHorz);

      // ナビゲーション画像の入れ替え
      string baseName = GetBaseNaviImageName();

      // Shows the base image with no field suffix. titleTextBox.Focus below then switches it to
      // the title variant through ControlReceiveFocus.
      if (baseName != string.Empty) {
        System.ComponentModel.ComponentResourceManager resources
            = new System.ComponentModel.ComponentResourceManager(typeof(DummyFormStep2));

        this.naviPictureBox.Image = (Image)resources.GetObject(baseName);
      }

      // 初期フォーカスをタイトル入力テキストボックスに設定
      titleTextBox.Focus();
    }

    /// <summary>
    /// Adds at least five numbered rows and fills them from initData. If the last row holds a
    /// string (an empty string counts) and the item limit allows, one more blank row is added. For
    /// example, seven saved items give eight rows, labelled base+"01" to base+"08".
    /// </summary>
    private void InitDataGridView(DataGridView target, List<string> initData, string itemBaseText) {
      int rowsCount = Math.Max(5, initData.Count);

      target.Rows.Add(rowsCount);  // 指定数の行を追加する

      for (int i = 0; i < rowsCount; ++i) {
        string text = string.Format("{0}{1:D2}", itemBaseText, i + 1);

        target[(int)Col.No, i].Value = text; // 項目連番
        target.Rows[i].Height = dataGridRowHeight; // 行の高さ

        if (i < initData.Count) {
          target[(int)Col.ItemName, i].Value = initData[i];
        }
      }
      // Gives the user an empty row to type into right after loading a full list. A null last
      // cell, which happens with fewer than five items, adds nothing.
      if (rowsCount < GraphData.MaxItemCount) {
        var cell = target[((int)Col.ItemName), rowsCount - 1].Value as string;
        if (cell != null) {
          target.Rows.Add();
          string text = string.Format("{0}{1:D2}", itemBaseText, rowsCount + 1);
          target[(int)Col.No, rowsCount].Value = text; // 項目連番
          target.Rows[rowsCount].Height = dataGridRowHeight; // 行の高さ
        }
      }
      // フォーカスのプロパティを変更する
      target.CurrentCell = null;
    }

    /// <summary>
    /// Row 0 is the line legend and row 1 is the bar legend. IsInputError and SaveData rely on
    /// these positions.
    /// </summary>
    private void InitDataGridViewForCompositGraph(DataGridView target, List<string> initData) {
      target.Rows.Add(2); // 折れ線と棒グラフの2行分を追加する

      target[(int)Col.No, 0].Value = Extension.Kana("折れ線グラフ 凡例", "おれ線グラフ　はんれい"); // 項目連番
      target.Rows[0].Height = dataGridRowHeight; // 行の高さ

      target[(int)Col.No, 1].Value = Extension.Kana("棒グラフ 凡例", "ぼうグラフ　はんれい") ; // 項目連番
      target.Rows[1].Height = dataGridRowHeight; // 行の高さ

      for (int i = 0; i < 2; ++i) {
        if (i < ItemListVert.Count) {
          target[(int)Col.ItemName, i].Value = this.ItemListVert[i];
        }
      }

      // フォーカスのプロパティを変更する
      target.CurrentCell = null;
    }

    /// <summary>
    /// For population pyramids the name column is read-only. The vertical grid gets fixed male and
    /// female rows, and the horizontal grid gets the fixed age title. Histograms get one editable
    /// row holding the saved axis title.
    /// </summary>
    private void InitDataGridViewForHistAndPopulation(DataGridView target, List<string> initData, string itemBaseText, bool populationMode) {
      //人口ピラミッド編集不可列の切り替え
      target.Columns[(int)Col.ItemName].ReadOnly = populationMode;

      //人口ピラミッド用縦軸(男性、女性)のデータ表示
      if (populationMode && target == this.dataGridViewVert) {
        target.Rows.Add(2);

        target[(int)Col.No, 0].Value = itemBaseText + "01";
        target[(int)Col.No, 1].Value = itemBaseText + "02";
        target[(int)Col.ItemName, 0].Value = Extension.Kana("男性", "男の人");
        target[(int)Col.ItemName, 1].Value = Extension.Kana("女性", "女の人");

        // フォーカスのプロパティを変更する
        target.CurrentCell = null;

        return;
      }

      //ヒストグラム、人口ピラミッドの項目横軸タイトル表示
      target.Rows.Add(1);

      target[(int)Col.No, 0].Value = itemBaseText;
      target.Rows[0].Height = dataGridRowHeight; // 行の高さ

      if (populationMode) {
        // This title is fixed text, not read from initData, so it cannot be edited for pyramids.
        target[(int)Col.ItemName, 0].Value = "年れい";
      } else if (initData.Count > 0) {
        //ヒストグラムの保存済みデータを表示
        target[(int)Col.ItemName, 0].Value = initData[0];
      }

      // フォーカスのプロパティを変更する
      target.CurrentCell = null;
    }

    /// <summary>
    /// While a name cell is being edited, free-form vertical lists grow through AddNewRow.
    /// Composition, histogram and pyramid keep their fixed row counts.
    /// </summary>
    private void DataGridViewVert_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e) {
      if (this.GraphData.GraphType != GraphData.GraphObjectType.Composition &&
          this.GraphData.GraphType != GraphData.GraphObjectType.Histogram &&
          this.GraphData.GraphType != GraphData.GraphObjectType.PopulationPyramid) {
        DataGridView dataGridView = sender as DataGridView;
        if (dataGridView != null) {
          AddNewRow(dataGridView, GetHeaderBaseString(true));
        }
      }

      // フォーカスが当たった項目は色を白にする
      e.CellStyle.BackColor = Color.White;
    }

    /// <summary>
    /// Composition is not excluded here because only its vertical grid is fixed, so its horizontal
    /// item list still grows.
    /// </summary>
    private void DataGridViewHorz_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e) {
      if (this.GraphData.GraphType != GraphData.GraphObjectType.Histogram &&
          this.GraphData.GraphType != GraphData.GraphObjectType.PopulationPyramid) {
        DataGridView dataGridView = sender as DataGridView;
        if (dataGridView != null) {
          AddNewRow(dataGridView, GetHeaderBaseString(false));
        }
      }

      // フォーカスが当たった項目は色を白にする
      e.CellStyle.BackColor = Color.White;
    }

    /// <summary>
    /// Returns the index of the last row whose cell in colIndex is non-empty, or -1 when there is
    /// none, including for a null grid.
    /// </summary>
    private int GetLastRowIndex(DataGridView dataGridView, int colIndex) {
      int index = -1;
      if (dataGridView != null) {
        if ((colIndex) >= 0 && colIndex <= dataGridView.Columns.Count) {
          int i = 0;
          foreach (DataGridViewRow rows in dataGridView.Rows) {
            string cell = rows.Cells[colIndex].Value as string;
            if (!string.IsNullOrEmpty(cell)) {
              index = i;
            }
            ++i;
          }
        }
      }
      return index;
    }

    /// <summary>
    /// Fits the grid to its rows up to the cap. Only the height changes, and the designer width is
    /// kept.
    /// </summary>
    private void ChangeDataGridViewHeight(DataGridView target) {
      // Example: five rows of 22 give 110 + 3 = 113. Thirteen rows give 289, which is capped to
      // 277. Every row is visible, so the visible rows are all rows (Mono's None counts none).
      int height = target.Rows.GetRowsHeight(DataGridViewElementStates.Visible) + 3;
      height = Math.Min(maxListViewHeight, height);  // 最大277pxに規制する

      target.Size = new Size(target.Size.Width, height);
    }

    /// <summary>
    /// Adds a numbered row when the cell being edited is in the bottom row and the limit allows.
    /// For example, editing row index 4 of 5 adds a sixth row labelled base+"06" and regrows the
    /// grid.
    /// </summary>
    private void AddNewRow(DataGridView target, string itemBaseText) {
      if (target.Rows.Count >= GraphData.MaxItemCount) { return; }  // 最大数に達した場合は終了

      // 選択されているのが一番下のセルならば、自動で新しい行を追加する
      if (target.CurrentCell.RowIndex == target.Rows.Count - 1) {
        target.Rows.Add();

        string text = string.Format("{0}{1:D2}", itemBaseText, target.Rows.Count);
        target[(int)Col.No, target.Rows.Count - 1].Value = text;  // 項目連番
        target.Rows[target.Rows.Count - 1].Height = dataGridRowHeight; // 行の高さ

        ChangeDataGridViewHeight(target);
      }
    }

    /// <summary>
    /// Accepts only multiples of 0.5, for example 2.5 but not 2.3. If min catches up to max, max is
    /// pushed 0.5 above it, so the range stays positive. The interval Maximum then tracks max minus
    /// min, for example 7.5 - 2 = 5.5.
    /// </summary>
    private void minSpin_ValueChanged(object sender, EventArgs e) {
      //小数点0.5刻みで設定された場合、警告
      if ((minSpin.Value % 0.5m) != 0) {
        MsgBox.Warning(Extension.Kana("小数は0.5刻みで入力することができます。", "小数は0.5ずつにゅうりょくすることができます。"));
        // Reverting sets Value again, so this handler runs once more with the last accepted value,
        // which passes.
        minSpin.Value = saveMin;
        return;
      }

      saveMin = minSpin.Value;

      //スピンボタン両端規制
      if (maxSpin.Value <= minSpin.Value) {
        // Setting maxSpin.Value also runs maxSpin_ValueChanged, which saves the value and
        // recomputes the interval Maximum itself.
        maxSpin.Value = minSpin.Value + 0.5m;
        saveMax = maxSpin.Value;
      }

      //minを変更する毎に、区切り最大値は変更。
      intervalSpin.Maximum = maxSpin.Value - minSpin.Value;
    }

    /// <summary>
    /// Mirror of the min handler. It also rejects values below one increment, and when max drops to
    /// min or below, it pulls min down to 0.5 under max.
    /// </summary>
    private void maxSpin_ValueChanged(object sender, EventArgs e) {
      //小数点0.5刻みで設定された場合、警告
      if ((maxSpin.Value % 0.5m) != 0 || maxSpin.Value < maxSpin.Increment) {
        MsgBox.Warning(Extension.Kana("小数は0.5刻みで入力することができます。", "小数は0.5ずつにゅうりょくすることができます。"));
        maxSpin.Value = saveMax;
        return;
      }

      saveMax = maxSpin.Value;

      //スピンボタン両端規制
      if (maxSpin.Value <= minSpin.Value) {
        minSpin.Value = maxSpin.Value - 0.5m;
        saveMin = minSpin.Value;
      }

      //maxを変更する毎に、区切り最大値は変更。
      intervalSpin.Maximum = maxSpin.Value - minSpin.Value;
    }

    /// <summary>
    /// Whole-number version for ages. Min at or above max pushes max to min + 1, and the interval
    /// Maximum is the range capped at 20, for example min 30 and max 40 give 10.
    /// </summary>
    private void populationMinSpin_ValueChanged(object sender, EventArgs e) {
      //小数が設定された場合、警告
      if (populationMinSpin.Value % 1 != 0) {
        MsgBox.Warning("小数を入力することはできません。");
        populationMinSpin.Value = savePopulationMin;
        return;
      }

      savePopulationMin = populationMinSpin.Value;

      //スピンボタン両端規制
      if (populationMaxSpin.Value <= populationMinSpin.Value) {
        populationMaxSpin.Value = populationMinSpin.Value + 1;
        savePopulationMax = populationMaxSpin.Value;
      }

      //minを変更する毎に、区切り最大値は変更。
      populationIntervalSpin.Maximum = Math.Min(populationMaxSpin.Value - populationMinSpin.Value, 20);
    }

    /// <summary>
    /// Mirror of the population min handler. Max must be whole and at least one increment, and it
    /// pulls min down to max - 1 when they meet.
    /// </summary>
    private void populationMaxSpin_ValueChanged(object sender, EventArgs e) {
      //小数が設定された場合、警告
      if (populationMaxSpin.Value % 1 != 0 || populationMaxSpin.Value < populationMaxSpin.Increment) {
        MsgBox.Warning("小数を入力することはできません。");
        populationMaxSpin.Value = savePopulationMax;
        return;
      }

      savePopulationMax = populationMaxSpin.Value;

      //スピンボタン両端規制
      if (populationMaxSpin.Value <= populationMinSpin.Value) {
        populationMinSpin.Value = populationMaxSpin.Value - 1;
        savePopulationMin = populationMinSpin.Value;
      }

      //maxを変更する毎に、区切り最大値は変更。
      populationIntervalSpin.Maximum = Math.Min(populationMaxSpin.Value - populationMinSpin.Value, 20);
    }

    /// <summary>
    /// Delete blanks every editable selected cell to an empty string. Read-only number cells, and
    /// the fixed pyramid names, are skipped.
    /// </summary>
    private void dataGridViewVert_KeyUp(object sender, KeyEventArgs e) {
      if (e.KeyCode == Keys.Delete) {
        foreach (DataGridViewCell cell in dataGridViewVert.SelectedCells) {
          if (!cell.ReadOnly) {
            cell.Value = "";
          }
        }
      }
    }

    private void dataGridViewHorz_KeyUp(object sender, KeyEventArgs e) {
      if (e.KeyCode == Keys.Delete) {
        foreach (DataGridViewCell cell in dataGridViewHorz.SelectedCells) {
          if (!cell.ReadOnly) {
            cell.Value = "";
          }
        }
      }
    }

    /// <summary>
    /// Both grids route painting through one helper, each with its own placeholder text.
    /// </summary>
    private void dataGridViewVert_CellPainting(object sender, DataGridViewCellPaintingEventArgs e) {
      DrawDefaultTextInDataGridView(dataGridViewVert, GetDefaultString(true), e);
    }

    private void dataGridViewHorz_CellPainting(object sender, DataGridViewCellPaintingEventArgs e) {
      DrawDefaultTextInDataGridView(dataGridViewHorz, GetDefaultString(false), e);
    }

    /// <summary>
    /// Only the name cell of row 0 gets the placeholder, and only while that cell is empty. Every
    /// other cell paints normally.
    /// </summary>
    private void DrawDefaultTextInDataGridView(DataGridView target, string defaultText, DataGridViewCellPaintingEventArgs e) {
      // 先頭行の入力欄が空の場合、入力を促す文字列を描画する
      if (e.ColumnIndex == 1 && e.RowIndex == 0) {
        string cell = target[e.ColumnIndex, e.RowIndex].Value as string;
        if (string.IsNullOrEmpty(cell)) {
          // Paints the cell itself first, then the gray hint on top. Setting Handled stops the
          // grid from painting the cell again over the hint.
          e.Paint(e.ClipBounds, e.PaintParts);
          using (StringFormat sf = new StringFormat()) {
            sf.LineAlignment = StringAlignment.Center;
            e.Graphics.DrawString(defaultText, target.Font, Brushes.LightGray, e.CellBounds, sf);
          }
          e.Handled = true;
        }
      }
    }

    /// <summary>
    /// Clicks on the panel area around the borderless text box also start title entry.
    /// </summary>
    private void titleTextBoxPanel_Click(object sender, System.EventArgs e) {
      // 入力欄クリック時にテキストボックスにフォーカスを強制的に与える
      this.titleTextBox.Focus();
    }

    /// <summary>
    /// Moves the current cell to the read-only number column of the same row, or row 0 if there is
    /// none, then clears the highlight. The grid looks unselected without its current row being
    /// lost.
    /// </summary>
    private void HideFocusOfDataGridView(DataGridView target) {
      target.CurrentCell = target[0, ((target.CurrentCell == null) ? 0 : target.CurrentCell.RowIndex)];
      target.ClearSelection();
    }

    /// <summary>
    /// Used when focus goes to the title or a spin, so neither grid keeps a visible selection.
    /// </summary>
    private void HideFocusOfItemDataGridView() {
      this.HideFocusOfDataGridView(this.dataGridViewVert);
      this.HideFocusOfDataGridView(this.dataGridViewHorz);
    }

    /// <summary>
    /// Entering one grid clears the other grid's selection, so only the active grid shows a
    /// highlight.
    /// </summary>
    private void dataGridViewVert_Enter(object sender, EventArgs e) {
      this.HideFocusOfDataGridView(this.dataGridViewHorz);
    }

    private void dataGridViewHorz_Enter(object sender, EventArgs e) {
      this.HideFocusOfDataGridView(this.dataGridViewVert);
    }

    /// <summary>
    /// The title panel and all six spins clear both grids on Enter, for the same single-highlight
    /// reason.
    /// </summary>
    private void titleTextBoxPanel_Enter(object sender, EventArgs e) {
      this.HideFocusOfItemDataGridView();
    }

    private void minSpin_Enter(object sender, EventArgs e) {
      this.HideFocusOfItemDataGridView();
    }

    private void maxSpin_Enter(object sender, EventArgs e) {
      this.HideFocusOfItemDataGridView();
    }

    private void intervalSpin_Enter(object sender, EventArgs e) {
      this.HideFocusOfItemDataGridView();
    }

    private void populationMinSpin_Enter(object sender, EventArgs e) {
      this.HideFocusOfItemDataGridView();
    }

    private void populationMaxSpin_Enter(object sender, EventArgs e) {
      this.HideFocusOfItemDataGridView();
    }

    private void populationIntervalSpin_Enter(object sender, EventArgs e) {
      this.HideFocusOfItemDataGridView();
    }

    #endregion
  }
}

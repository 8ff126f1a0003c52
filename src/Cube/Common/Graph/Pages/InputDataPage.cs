/*
 * Lets the user enter the data for a graph in a grid, along with the title and, for picture
 * graphs, the icon. On load the page fills the icon list and the row/column combo boxes and
 * records the grid's designed bounds. OnPageActivated lays the page out for the graph type and
 * rebuilds the grid through TableSetting, GetNeedTableSize, SetHeader and SetData from GraphData.
 * Every navigation button calls SaveData, which flattens the editable cells row by row into
 * GraphData.NumDatas and stores the row count that SetData later divides NumDatas by. For the
 * table type, the combo boxes and the set button resize the grid, and dataTableVertCountForTable
 * carries the chosen row count from GetNeedTableSize or setButton_Click to SaveData.
 */
#region Using
using System;
using System.Drawing;
using System.Windows.Forms;

using TelbeRo.Cube.Common;
using TelbeRo.Cube.Common.Graph;
using TelbeRo.Cube.Common.Graph.States;

using System.Collections.Generic;
#endregion

namespace TelbeRo.Cube.Common.Graph.Pages
{
    /// <summary>データ入力画面</summary>
    public partial class InputDataPage : GraphNaviPage
    {
        //マジックナンバー集

        /// <summary>1行あたりの高さをpixelで決定</summary>
        private const int dataGridRowHeight = 22;
        /// <summary>入力データ上限</summary>
        private const int maxLength = 10;
        /// <summary>列幅指定(pixel)</summary>
        private const int maxColWidth = 100;

        /// <summary>コンポーネント</summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>挿絵グラフ画像リスト</summary>
        private List<Bitmap> iconBmpList = new List<Bitmap>();
        /// <summary>元素テーブル左上座標(データ入力選択画面と同じ)</summary>
        private Point orgTableLocation = Point.Empty;
        /// <summary>元素テーブルサイズ(データ入力選択画面と同じ)</summary>
        private Size orgTableSize = Size.Empty;

        /// <summary>データテーブルの説明文1行目の行数</summary>
        int dataTableVertCountForTable;
        /// <summary>計表縦選択バックアップ用</summary>
        private string backUpVertComboText = "0";
        /// <summary>計表横選択バックアップ用</summary>
        private string backUpHorzComboText = "0";

        /// <summary>コンストラクタ</summary>
        public InputDataPage()
        {
            // Builds the controls and wires their handlers, including InputDataPage_Load, which
            // does the setup that reads GraphData.
            InitializeComponent();
        }

        /// <summary>リソースの使用中のクリーンアップ</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>ページ読込時</summary>
        void InputDataPage_Load(object sender, EventArgs e)
        {
            // Dispose only releases components, so the icon bitmaps kept in iconBmpList are freed
            // by this Disposed handler instead.
            this.Disposed += new EventHandler(SubDispose);

            // The order matters: entry i names the icon returned by GraphUtility.GetIcon(i), and
            // the loop below reads exactly 40 entries.
            String[] nameList = { "レタス".Kana("レタス"), "にんじん".Kana("にんじん"), "トマト".Kana("トマト"), "ぶた", "魚", "船", "ドラム缶".Kana("ドラムかん"), "重り", "古墳".Kana("こふん"), "くわ", "お米", "麦", "木材".Kana("木ざい"), "紙", "工場", "袋(1)".Kana("ふくろ(1)"), "袋(2)".Kana("ふくろ(2)"), "バケツ", "水", "箱", "記号1", "記号2", "星", "王冠".Kana("王かん"), "人", "女の子", "男の子", "バイキン", "家", "車", "本", "パソコン", "太陽", "雲", "傘".Kana("かさ"), "雪だるま", "りんご", "ぶどう", "花", "木" };
            // The loop index doubles as the icon ID, so each list index equals a picture ID; the
            // SelectedIndex round trip with GraphData.PictureID depends on this.
            for (int i = 0; i < 40; i++)
            {
                PictureListItem item = new PictureListItem();
                item.picture = GraphUtility.GetIcon(i);
                item.text = nameList[i];
                // Each bitmap is also kept here so that SubDispose can free it.
                iconBmpList.Add(item.picture);
                pictureListBox.Items.Add(item);
            }
            // Restores the saved icon choice; SaveData writes SelectedIndex back to PictureID.
            pictureListBox.SelectedIndex = GraphData.PictureID;

            // Captured once, before OnPageActivated first moves the grid, so the designed bounds
            // can be restored and used to work out the widened size.
            orgTableLocation = table.Location;
            orgTableSize = table.Size;

            // The bound is inclusive, so item n holds the value n (0 to MaxItemCount, e.g. 11
            // items when MaxItemCount is 10); OnPageActivated sets SelectedIndex directly from
            // counts because of this.
            for (int i = 0; i <= GraphData.MaxItemCount; i++)
            {
                vertComboBox.Items.Add(i);
                horzComboBox.Items.Add(i);
            }
        }

        /// <summary>挿絵グラフ画像の開放</summary>
        public void SubDispose(object sender, EventArgs e)
        {
            foreach (var bitmap in iconBmpList)
            {
                bitmap.Dispose();
            }
        }

        /// <summary>
        /// Nextボタンを押す
        /// </summary>
        /// <returns>成否</returns>
        internal override bool OnNextButtonClicked()
        {
            // Saves first so that the radar scale is worked out from the values just entered.
            SaveData();
            if (GraphData.GraphType == GraphData.GraphObjectType.Radar)
            {
                ((RadarChartState)GraphData.State).CalcRadarScale(GraphData);
            }
            return true;
        }

        /// <summary>
        /// Prevボタンを押す
        /// </summary>
        /// <returns>成否</returns>
        internal override bool OnPrevButtonClicked()
        {
            // Saves so that edits survive going back.
            SaveData();
            return true;
        }

        /// <summary>
        /// Completeボタンを押す
        /// </summary>
        /// <returns>成否</returns>
        internal override bool OnCompButtonClicked()
        {
            // Saves so that the completed graph uses the current entries.
            SaveData();
            return true;
        }

        /// <summary>
        /// ファンクションキーやプレビューウィンドウ等でページ変更した場合に呼ばれる
        /// </summary>
        internal override void OnPageActivated()
        {
            //テーブル表示
            if (GraphData.GraphType != GraphData.GraphObjectType.Picture && GraphData.GraphType != GraphData.GraphObjectType.Table)
            {
                // The list box is hidden for these types, so the grid takes its place and widens
                // while keeping its original right edge: width = orgX + orgWidth - listLeft, e.g.
                // 200 + 300 - 20 = 480.
                table.Location = pictureListBox.Location;
                table.Size = new Size(orgTableLocation.X + orgTableSize.Width - pictureListBox.Left, orgTableSize.Height);
                // The long and short title images are kept opposite, so exactly one shows; the
                // long one goes with the widened grid.
                longTitlePictBox.Visible = true;
                shortTitlePictBox.Visible = !longTitlePictBox.Visible;
            }
            else
            {
                // Picture and table types get the designed bounds back.
                table.Location = orgTableLocation;
                table.Size = orgTableSize;
                longTitlePictBox.Visible = false;
                shortTitlePictBox.Visible = !longTitlePictBox.Visible;
            }

            //タイトルの表示処理
            titleTextBox.Text = GraphData.GraphTitle;
            //挿絵グラフの表示
            pictTitlepictBox.Visible = GraphData.GraphType == GraphData.GraphObjectType.Picture;
            // The icon list applies only to picture graphs.
            pictureListBox.Visible = GraphData.GraphType == GraphData.GraphObjectType.Picture;
            //表
            tableTitlePictBox.Visible = GraphData.GraphType == GraphData.GraphObjectType.Table;
            // The row/column size panel applies only to the table type.
            tableItemNumPanel.Visible = GraphData.GraphType == GraphData.GraphObjectType.Table;
            //表入力時の計表縦横入力処理
            if (GraphData.GraphType == GraphData.GraphObjectType.Table)
            {
                // An axis can be sized by hand only when GraphData has no items for it; the set
                // button is usable if either axis can.
                vertComboBox.Enabled = GraphData.ItemListVert.Count == 0;
                horzComboBox.Enabled = GraphData.ItemListHorz.Count == 0;
                setButton.Enabled = vertComboBox.Enabled || horzComboBox.Enabled;
                // Because item index equals value, each branch sets SelectedIndex to the count it
                // wants shown.
                if (GraphData.ItemListVert.Count == 0 && GraphData.ItemListHorz.Count == 0)
                {

                    // With both axes free, rows come from TableDataRowCount and columns from
                    // NumDatas.Count / rows, e.g. 12 values over 3 rows give 3 and 4; the zero
                    // checks avoid dividing by zero.
                    vertComboBox.SelectedIndex = GraphData.TableDataRowCount == 0 || GraphData.NumDatas.Count == 0 ? 0 : GraphData.TableDataRowCount;
                    horzComboBox.SelectedIndex = GraphData.TableDataRowCount == 0 || GraphData.NumDatas.Count == 0 ? 0 : GraphData.NumDatas.Count / GraphData.TableDataRowCount;
                }
                else if (GraphData.ItemListVert.Count == 0)
                {
                    // Only the row count is free; the column combo shows the fixed horizontal item
                    // count.
                    vertComboBox.SelectedIndex = GraphData.TableDataRowCount;
                    horzComboBox.SelectedIndex = GraphData.ItemListHorz.Count;
                }
                else if (GraphData.ItemListHorz.Count == 0)
                {
                    vertComboBox.SelectedIndex = GraphData.ItemListVert.Count;
                    // Only the column count is free, so it is derived from the stored data and row
                    // count, giving 0 when no rows were saved.
                    horzComboBox.SelectedIndex = GraphData.TableDataRowCount == 0 ? 0 : GraphData.NumDatas.Count / GraphData.TableDataRowCount;
                }
                else
                {
                    // Both axes are fixed, so both combos just show the item counts.
                    vertComboBox.SelectedIndex = GraphData.ItemListVert.Count;
                    horzComboBox.SelectedIndex = GraphData.ItemListHorz.Count;
                }
            }

            //テーブルデータ設定
            TableSetting();
            // Must follow TableSetting, because the read-only flags it scans are set while the
            // grid is rebuilt.
            SetTableFocus();
            table.Focus();
            // CurrentCell stays null when the grid is empty or nothing is editable; editing starts
            // only when a cell was picked, and false leaves the text unselected.
            if (table.CurrentCell != null)
            {
                table.BeginEdit(false);
            }
        }

        /// <summary>
        /// データ描画処理に必要なデータを代入する
        /// </summary>
        private void SaveData()
        {
            //タイトルの登録処理
            GraphData.GraphTitle = titleTextBox.Text == null ? "" : titleTextBox.Text;

            //テーブルデータ登録
            GraphData.NumDatas.Clear();
            // First data column: skip the vertical header column when vertical items exist or for
            // histogram/pyramid, where column 0 holds range labels. This must match hBias in
            // SetData.
            int lIdx = GraphData.ItemListVert.Count == 0 && GraphData.GraphType != GraphData.GraphObjectType.Histogram && GraphData.GraphType != GraphData.GraphObjectType.PopulationPyramid ? 0 : 1;
            // Composition has an extra leading column holding the line/bar labels.
            lIdx = GraphData.GraphType == GraphData.GraphObjectType.Composition ? lIdx + 1 : lIdx;
            // Skip the header row when horizontal items exist; this must match vBias in SetData.
            int tIdx = GraphData.ItemListHorz.Count == 0 ? 0 : 1;
            // Reads row by row, so NumDatas is row-major: with 3 data columns, cell (row r, column
            // c) lands at index r*3 + c.
            for (int i = tIdx; i < table.Rows.Count; i++)
            {
                for (int j = lIdx; j < table.Columns.Count; j++)
                {
                    // A null or non-string value gives null here; storing "" for it keeps exactly
                    // one entry per cell, so the row-major indexing stays aligned.
                    string str = table[j, i].Value as string;
                    if (str != null)
                    {
                        GraphData.NumDatas.Add(str);
                    }
                    else
                    {
                        GraphData.NumDatas.Add("");
                    }
                }
            }

            //グラフごとの独自データ登録と再生成処理
            if (GraphData.GraphType == GraphData.GraphObjectType.Picture)
            {
                //絵グラフ
                GraphData.PictureID = pictureListBox.SelectedIndex;	//絵グラフID決定
            }
            // TableDataRowCount is the number of data rows SetData divides NumDatas by; the table
            // type uses the count chosen with the combos or set button.
            if (GraphData.GraphType == GraphData.GraphObjectType.Table)
            {
                GraphData.TableDataRowCount = dataTableVertCountForTable;
            }
            else if (GraphData.ItemListHorz.Count == 0 && GraphData.ItemListVert.Count == 0)
            {
                // No axes means no grid rows were built.
                GraphData.TableDataRowCount = 0;
            }
            else if (GraphData.ItemListVert.Count == 0)
            {
                // With no vertical items the grid has a header row and one data row.
                GraphData.TableDataRowCount = 1;
            }
            else if (GraphData.ItemListHorz.Count == 0)
            {
                // With only vertical items there is no header row, one row per item.
                GraphData.TableDataRowCount = GraphData.ItemListVert.Count;
            }
            else
            {
                // All rows except the header row.
                GraphData.TableDataRowCount = table.Rows.Count - 1;
            }
        }

        /// <summary>テーブル設定処理</summary>
        private void TableSetting()
        {
            //テーブルの中身を初期化
            table.Rows.Clear();
            // The grid is rebuilt from scratch on each activation, so edits only survive through
            // SaveData into GraphData.
            table.Columns.Clear();

            int vertItemCount = GraphData.ItemListVert.Count;
            int horzItemCount = GraphData.ItemListHorz.Count;

            // Non-table graphs with no items on either axis get an empty grid; the table type goes
            // on and is sized from the combos.
            if (vertItemCount == 0 && horzItemCount == 0 && GraphData.GraphType != GraphData.GraphObjectType.Table)
            {
                return;
            }
            // For the table type this call also sets dataTableVertCountForTable, which SaveData
            // later reads.
            Size needTableSize = GetNeedTableSize(vertItemCount, horzItemCount);
            int width = needTableSize.Width;
            int height = needTableSize.Height;
            // Returns only when both are zero; a zero width with rows still goes on and is given a
            // placeholder column below.
            if (width == 0 && height == 0)
            {
                return;
            }
            for (int i = 0; i < width; i++)
            {
                string colName = string.Format("tableCol{0}", i.ToString());
                table.Columns.Add(colName, colName);
                table.Columns[table.Columns.Count - 1].MinimumWidth = maxColWidth;
            }
            // Rows cannot be added to a grid without columns, so one placeholder column is added.
            if (table.Columns.Count == 0) //割表の時は列数0だとエラーが出るので
            {
                table.Columns.Add("tableCol0", "tableCol0");
                table.Columns[table.Columns.Count - 1].MinimumWidth = maxColWidth;
            }
            // Adds that many rows, then forces each to 22 pixels rather than the designer's
            // template height of 21.
            table.Rows.Add(height);
            foreach (DataGridViewRow row in table.Rows)
            {
                row.Height = dataGridRowHeight;
            }
            // Column 0 becomes read-only labels for the two data rows, starting at row 1 when a
            // header row exists; this matches composition's height of 2 or 3.
            if (GraphData.GraphType == GraphData.GraphObjectType.Composition)   //グラフ／線グラフ属性表示
            {
                int i = horzItemCount == 0 ? 0 : 1;
                table.Columns[0].ReadOnly = true;
                table[0, i].Style.BackColor = Color.FromArgb(215, 251, 210);
                table[0, i].Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                table[0, i].Value = "折れ線グラフ".Kana("おれ線グラフ");
                table[0, (i + 1)].Style.BackColor = Color.FromArgb(215, 251, 210);
                table[0, (i + 1)].Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                table[0, (i + 1)].Value = "棒グラフ".Kana("ぼうグラフ");
            }
            SetHeader(vertItemCount, horzItemCount);
            SetData(vertItemCount, horzItemCount);
        }

        /// <summary>テーブルに必要な列数・行数を取得</summary>
        /// <returns>必要サイズ</returns>
        private Size GetNeedTableSize(int vertItemCount, int horzItemCount)
        {
            //データテーブルの説明文1行目の行数取得
            if (GraphData.GraphType == GraphData.GraphObjectType.Table)
            {
                //2つですか？
                if (vertItemCount == 0 && horzItemCount == 0)
                {
                    // Both axes free: the combos give columns and rows directly, with no header
                    // row or column; the values come from the boxed ints added at load.
                    dataTableVertCountForTable = int.Parse(vertComboBox.SelectedItem.ToString());
                    return new Size(int.Parse(horzComboBox.SelectedItem.ToString()), int.Parse(vertComboBox.SelectedItem.ToString()));
                }
                //1つですか？
                //縦下です
                else if (vertItemCount == 0)
                {
                    dataTableVertCountForTable = int.Parse(vertComboBox.SelectedItem.ToString());
                    // Columns follow the horizontal items, and a header row is added above the
                    // combo's row count.
                    return new Size(horzItemCount, int.Parse(vertComboBox.SelectedItem.ToString()) + 1);
                }
                //縦横左上です
                else if (horzItemCount == 0)
                {
                    dataTableVertCountForTable = vertItemCount;
                    // One extra column holds the vertical item labels; rows equal the vertical
                    // item count.
                    return new Size(int.Parse(horzComboBox.SelectedItem.ToString()) + 1, vertItemCount);
                }
                else    //1つじゃないです
                {
                    dataTableVertCountForTable = int.Parse(vertComboBox.SelectedItem.ToString());
                    // Both axes have items, so a header column and row are added, e.g. 4 and 3
                    // give a 5×4 grid; OnPageActivated set the combos to the item counts.
                    return new Size(int.Parse(horzComboBox.SelectedItem.ToString()) + 1, int.Parse(vertComboBox.SelectedItem.ToString()) + 1);
                }
            }
            else if (GraphData.GraphType == GraphData.GraphObjectType.Composition)
            {
                // Adds a line/bar label column and a vertical header column, e.g. 5 horizontal
                // items give 7 columns and 3 rows (header + line + bar); with none, 3 columns by 2
                // rows.
                return new Size(horzItemCount == 0 ? 3 : horzItemCount + 2, horzItemCount == 0 ? 2 : 3);
            }
            else if (GraphData.GraphType == GraphData.GraphObjectType.Histogram)
            {
                // Range labels plus one data column, with one row per range and a header row.
                return new Size(2, GraphData.RangeItemList.Count + 1);
            }
            else if (GraphData.GraphType == GraphData.GraphObjectType.PopulationPyramid)
            {
                // Same layout as the histogram but with two data columns.
                return new Size(3, GraphData.RangeItemList.Count + 1);
            }
            else
            {
                // No vertical items: one header row and one data row across the horizontal items.
                if (vertItemCount == 0)
                {
                    return new Size(horzItemCount, 2);
                }
                else if (horzItemCount == 0)
                {
                    // No horizontal items: a label column and one data column, one row per
                    // vertical item.
                    return new Size(2, vertItemCount);
                }
                else
                {
                    // Both axes: one extra header row and column.
                    return new Size(horzItemCount + 1, vertItemCount + 1);
                }
            }
        }

        /// <summary>ヘッダを設定</summary>
        private void SetHeader(int vertItemCount, int horzItemCount)
        {
            // Histogram/pyramid: column 0 is fixed, with the first horizontal item in the corner
            // and range labels down from row 1.
            if (GraphData.GraphType == GraphData.GraphObjectType.Histogram || GraphData.GraphType == GraphData.GraphObjectType.PopulationPyramid)
            {
                table.Columns[0].ReadOnly = true;
                table[0, 0].Value = GraphData.ItemListHorz[0];
                table.Columns[0].DefaultCellStyle.BackColor = Color.FromArgb(200, 241, 255);
                table.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

                int i = 1;
                foreach (string item in GraphData.RangeItemList)
                {
                    table[0, i].Value = item;
                    i++;
                }
            }
            else
            //最初の列のヘッダを設定
            {
                // Vertical labels start below any header row, in column 1 for composition, because
                // column 0 holds line/bar labels there.
                int i = horzItemCount == 0 ? 0 : 1;
                int idx = GraphData.GraphType == GraphData.GraphObjectType.Composition ? 1 : 0;
                // Stays editable when there are no vertical items, so a hand-sized table keeps its
                // first column for input.
                table.Columns[idx].ReadOnly = GraphData.ItemListVert.Count > 0;
                foreach (string item in GraphData.ItemListVert)
                {
                    table[idx, i].Style.BackColor = Color.FromArgb(215, 251, 210);
                    table[idx, i].Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    table[idx, i].Value = item;
                    i++;
                }
            }
            //最初の行のヘッダを設定
            int j;
            // Histogram/pyramid: the vertical items label the data columns across the fixed row 0.
            if (GraphData.GraphType == GraphData.GraphObjectType.Histogram || GraphData.GraphType == GraphData.GraphObjectType.PopulationPyramid)
            {
                table.Rows[0].ReadOnly = true;
                j = 1;
                foreach (string item in GraphData.ItemListVert)
                {
                    ((DataGridViewTextBoxColumn)table.Columns[j]).MaxInputLength = maxLength;
                    table[j, 0].Style.BackColor = Color.FromArgb(215, 251, 210);
                    table[j, 0].Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    table[j, 0].Value = item;
                    j++;
                }
            }
            else
            {
                // Horizontal labels start after the vertical label column, or at column 2 for
                // composition.
                j = vertItemCount == 0 ? 0 : 1;
                j = GraphData.GraphType == GraphData.GraphObjectType.Composition ? 2 : j;
                // Row 0 stays editable when there are no horizontal items, as it then holds data.
                table.Rows[0].ReadOnly = GraphData.ItemListHorz.Count > 0;
                // The first data column gets the length limit even without horizontal labels; the
                // bounds check covers grids narrower than j.
                if (j < table.Columns.Count)
                    ((DataGridViewTextBoxColumn)table.Columns[j]).MaxInputLength = maxLength;
                foreach (string item in GraphData.ItemListHorz)
                {
                    ((DataGridViewTextBoxColumn)table.Columns[j]).MaxInputLength = maxLength;
                    table[j, 0].Style.BackColor = Color.FromArgb(200, 241, 255);
                    table[j, 0].Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    table[j, 0].Value = item;
                    j++;
                }
            }
            // Resets the grid-wide default to right alignment; the header cells keep their own
            // left alignment.
            table.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
        }

        /// <summary>データセル設定</summary>
        private void SetData(int vertItemCount, int horzItemCount)
        {
            // The offsets mirror lIdx and tIdx in SaveData, so values return to the cells they
            // were read from.
            int hBias = vertItemCount == 0 && GraphData.GraphType != GraphData.GraphObjectType.Histogram && GraphData.GraphType != GraphData.GraphObjectType.PopulationPyramid ? 0 : 1;
            hBias = GraphData.GraphType == GraphData.GraphObjectType.Composition ? hBias + 1 : hBias;
            int vBias = horzItemCount == 0 ? 0 : 1;
            int tmpColNum = horzItemCount == 0 ? 1 : horzItemCount;
            // Values per stored row, e.g. 12 values over 3 rows give 4; 0 when no row count was
            // saved, so no cells are filled.
            tmpColNum = GraphData.TableDataRowCount == 0 ? 0 : GraphData.NumDatas.Count / GraphData.TableDataRowCount;
            int tblCnt = 0;
            // tblCnt counts stored rows, so index = tblCnt * tmpColNum + j reverses SaveData's
            // row-major order; cells beyond the stored data stay empty, and values beyond the
            // grid's width are skipped.
            while (vBias < table.Rows.Count)
            {
                for (int i = hBias, j = 0; i < table.Columns.Count && j < tmpColNum; i++, j++)
                {
                    int index = tblCnt * tmpColNum + j;
                    if (index < GraphData.NumDatas.Count)
                    {
                        table[i, vBias].Value = GraphData.NumDatas[index];
                    }
                }
                vBias++;
                tblCnt++;
            }
        }

        /// <summary>テーブルフォーカスの設定</summary>
        private void SetTableFocus()
        {
            // Column and row are searched separately, and the current cell is set at the first
            // editable column and first editable row.
            int cIdx = -1;
            int rIdx = -1;
            for (int i = 0; i < table.Columns.Count; i++)
            {
                if (table.Columns[i].ReadOnly == false)
                {
                    cIdx = i;
                    break;
                }
            }
            for (int i = 0; i < table.Rows.Count; i++)
            {
                if (table.Rows[i].ReadOnly == false)
                {
                    rIdx = i;
                    break;
                }
            }
            // When nothing is editable the current cell is left as it is.
            if (cIdx >= 0 && rIdx >= 0)
            {
                table.CurrentCell = table[cIdx, rIdx];
            }
        }

        /// <summary>一覧項目の描画処理</summary>
        private void pictureListBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            // The list is owner-drawn at a fixed height: icon, name and separator.
            e.DrawBackground();

            PictureListItem item = (PictureListItem)pictureListBox.Items[e.Index];
            Bitmap bmp = item.picture;
            // The icon is inset 4 pixels; the text starts 40 pixels in, clear of the icon, and is
            // centred vertically.
            e.Graphics.DrawImage(bmp, e.Bounds.X + 4, e.Bounds.Y + 4);

            using (StringFormat strFormat = new StringFormat())
            using (Brush foreBrush = new SolidBrush(e.ForeColor))
            {
                strFormat.LineAlignment = StringAlignment.Center;
                Rectangle rect = e.Bounds;
                Rectangle newRect = new Rectangle(rect.X + 40, e.Bounds.Y, e.Bounds.Width - 40, e.Bounds.Height);
                e.Graphics.DrawString(item.text, e.Font, foreBrush, newRect, strFormat);
            }

            // Draws a separator under every item except the last.
            if (e.Index != pictureListBox.Items.Count - 1)
            {
                using (Pen linePen = new Pen(Color.LightGray))
                {
                    e.Graphics.DrawLine(linePen, new Point(e.Bounds.Left, e.Bounds.Bottom - 1), new Point(e.Bounds.Right, e.Bounds.Bottom - 1));
                }
            }

            e.DrawFocusRectangle();
        }

        /// <summary>セット(OK)ボタンを押す</summary>
        private void setButton_Click(object sender, EventArgs e)
        {
            // Expects integer text, as CheckComboInput leaves in the combos when they lose focus.
            string vertNumStr = vertComboBox.Text;
            string horzNumStr = horzComboBox.Text;

            int newVertNum = int.Parse(vertNumStr);
            int newHorzNum = int.Parse(horzNumStr);
            int nowHorzNum = 0;
            int nowVertNum = 0;

            // The current data size is the grid size minus any header row or column, which exist
            // when that axis has items. With both axes free, a zero on either side clears both.
            if (GraphData.ItemListVert.Count == 0 && GraphData.ItemListHorz.Count == 0)
            {
                nowHorzNum = table.Columns.Count;
                nowVertNum = table.Rows.Count;
                if (newHorzNum <= 0 || newVertNum <= 0)
                {
                    newHorzNum = 0;
                    newVertNum = 0;
                }
            }
            else if (GraphData.ItemListVert.Count == 0)
            {
                nowHorzNum = table.Columns.Count;
                nowVertNum = table.Rows.Count - 1;
            }
            else if (GraphData.ItemListHorz.Count == 0)
            {
                nowHorzNum = table.Columns.Count - 1;
                nowVertNum = table.Rows.Count;
            }
            else
            {
                nowHorzNum = table.Columns.Count - 1;
                nowVertNum = table.Rows.Count - 1;
            }

            //列削除or追加
            if (newHorzNum - nowHorzNum > 0)
            {
                // New columns are numbered from the current column count and get the same width
                // and length limits as the built ones.
                int diff = newHorzNum - nowHorzNum;
                for (int i = 0; i < diff; i++)
                {
                    string colName = string.Format("tableCol{0}", table.Columns.Count);
                    DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
                    column.Name = colName;
                    column.MinimumWidth = maxColWidth;
                    column.MaxInputLength = maxLength;
                    table.Columns.Add(column);
                }
            }
            else if (newHorzNum - nowHorzNum < 0)
            {
                // Columns are removed from the right, discarding what they held.
                int diff = nowHorzNum - newHorzNum;
                for (int i = 0; i < diff; i++)
                {
                    table.Columns.RemoveAt(table.Columns.Count - 1);
                }
            }

            //行削除or追加
            if (newVertNum - nowVertNum > 0)
            {
                // The new row count is kept for SaveData only when rows actually change.
                dataTableVertCountForTable = newVertNum;
                // Removing columns may have left none, and rows cannot be added then.
                if (table.Columns.Count == 0)
                {
                    //列は削除不可の為
                    table.Columns.Add("tableCol0", "tableCol0");
                    table.Columns[table.Columns.Count - 1].MinimumWidth = maxColWidth;
                }
                // Sets the height of each row from nowVertNum onward, which includes all the new
                // rows.
                table.Rows.Add(newVertNum - nowVertNum);
                //行設定
                for (int i = nowVertNum; i < table.Rows.Count; i++)
                {
                    table.Rows[i].Height = dataGridRowHeight;
                }
            }
            else if (newVertNum - nowVertNum < 0)
            {
                dataTableVertCountForTable = newVertNum;
                // Rows are removed from the bottom, and only while columns remain.
                if (table.Columns.Count != 0)
                {
                    //列は削除不可の為
                    int diff = nowVertNum - newVertNum;
                    for (int i = 0; i < diff; i++)
                    {
                        table.Rows.RemoveAt(table.Rows.Count - 1);
                    }
                }
            }
        }

        /// <summary>計表縦離脱時</summary>
        private void vertComboBox_Leave(object sender, EventArgs e)
        {
            // Validates when focus leaves and reverts to the text saved on Enter if the input is
            // bad.
            CheckComboInput(vertComboBox);
        }

        /// <summary>計表横離脱時</summary>
        private void horzComboBox_Leave(object sender, EventArgs e)
        {
            CheckComboInput(horzComboBox);
        }

        /// <summary>計表縦進入</summary>
        private void vertComboBox_Enter(object sender, EventArgs e)
        {
            // The text on entering is the value to restore if the edit proves invalid.
            backUpVertComboText = vertComboBox.Text;
        }

        /// <summary>計表横進入</summary>
        private void horzComboBox_Enter(object sender, EventArgs e)
        {
            backUpHorzComboText = horzComboBox.Text;
        }

        /// <summary>計表のValue設定値を判定</summary>
        private void CheckComboInput(ComboBox target)
        {
            // Empty text, text that is not an integer, and values outside 0 to MaxItemCount all
            // count as invalid.
            string text = target.Text;
            bool isInvalidData = false;

            if (text == string.Empty)
            {
                isInvalidData = true;
            }
            else
            {
                // The converted text is what gets parsed.
                text = ChangeFullWidthIntegerToHalfWidthInteger(text);
                int newVal = 0;
                if (!int.TryParse(text, out newVal))
                {
                    isInvalidData = true;
                }
                else if (newVal < 0 || newVal > GraphData.MaxItemCount)
                {
                    isInvalidData = true;
                }
                else
                {
                    // A valid entry is rewritten in plain form, e.g. "05" becomes "5".
                    target.Text = newVal.ToString();
                }
            }
            if (isInvalidData)
            {
                // The box is matched by reference to pick the right backup.
                target.Text = (target == vertComboBox) ? backUpVertComboText : backUpHorzComboText;
            }
        }

        /// <summary>タイトル入力枠領域クリック時</summary>
        private void titleTextBoxPanel_Click(object sender, EventArgs e)
        {
            // The text box has no border and sits inside a white panel, so a click on the panel
            // gives it focus.
            titleTextBox.Focus();
        }
    }
}

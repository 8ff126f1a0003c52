using TelbeRo.Common.Forms;

namespace TelbeRo.Cube.Common.Graph.Pages {
  partial class InputItemPage {
    /// <summary>
    /// 必要なデザイナ変数です。
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// 使用中のリソースをすべてクリーンアップします。
    /// </summary>
    /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region コンポーネント デザイナで生成されたコード

    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InputItemPage));
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
      this.naviPictureBox = new System.Windows.Forms.PictureBox();
      this.title3PictBox = new System.Windows.Forms.PictureBox();
      this.title2PictBox = new System.Windows.Forms.PictureBox();
      this.title1PictBox = new System.Windows.Forms.PictureBox();
      this.pictureBox9 = new System.Windows.Forms.PictureBox();
      this.legendPictureBox = new System.Windows.Forms.PictureBox();
      this.itemPictureBox = new System.Windows.Forms.PictureBox();
      this.histogramPanel = new System.Windows.Forms.Panel();
      this.intervalSpin = new CustomNumericUpDown();
      this.maxSpin = new CustomNumericUpDown();
      this.minSpin = new CustomNumericUpDown();
      this.dataGridViewHorz = new CustomDataGridView();
      this.ItemNumCol2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.ItemNameCol2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.dataGridViewVert = new CustomDataGridView();
      this.ItemNumCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.ItemNameCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.titleTextBox = new System.Windows.Forms.TextBox();
      this.titleTextBoxPanel = new System.Windows.Forms.Panel();
      this.populationPanel = new System.Windows.Forms.Panel();
      this.populationIntervalSpin = new CustomNumericUpDown();
      this.populationMaxSpin = new CustomNumericUpDown();
      this.populationMinSpin = new CustomNumericUpDown();
      this.title2PiePictBox = new System.Windows.Forms.PictureBox();
      this.title2HistogramPictBox = new System.Windows.Forms.PictureBox();
      this.vertAxisPictureBox = new System.Windows.Forms.PictureBox();
      this.horzAxisPictureBox = new System.Windows.Forms.PictureBox();
      ((System.ComponentModel.ISupportInitialize)(this.naviPictureBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.title3PictBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.title2PictBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.title1PictBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.legendPictureBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.itemPictureBox)).BeginInit();
      this.histogramPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.intervalSpin)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.maxSpin)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.minSpin)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dataGridViewHorz)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dataGridViewVert)).BeginInit();
      this.titleTextBoxPanel.SuspendLayout();
      this.populationPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.populationIntervalSpin)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.populationMaxSpin)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.populationMinSpin)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.title2PiePictBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.title2HistogramPictBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.vertAxisPictureBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.horzAxisPictureBox)).BeginInit();
      this.SuspendLayout();
      // 
      // naviPictureBox
      // 
      resources.ApplyResources(this.naviPictureBox, "naviPictureBox");
      this.naviPictureBox.Name = "naviPictureBox";
      this.naviPictureBox.TabStop = false;
      // 
      // title3PictBox
      // 
      resources.ApplyResources(this.title3PictBox, "title3PictBox");
      this.title3PictBox.Name = "title3PictBox";
      this.title3PictBox.TabStop = false;
      // 
      // title2PictBox
      // 
      resources.ApplyResources(this.title2PictBox, "title2PictBox");
      this.title2PictBox.Name = "title2PictBox";
      this.title2PictBox.TabStop = false;
      // 
      // title1PictBox
      // 
      resources.ApplyResources(this.title1PictBox, "title1PictBox");
      this.title1PictBox.Name = "title1PictBox";
      this.title1PictBox.TabStop = false;
      // 
      // pictureBox9
      // 
      resources.ApplyResources(this.pictureBox9, "pictureBox9");
      this.pictureBox9.Name = "pictureBox9";
      this.pictureBox9.TabStop = false;
      // 
      // legendPictureBox
      // 
      resources.ApplyResources(this.legendPictureBox, "legendPictureBox");
      this.legendPictureBox.Name = "legendPictureBox";
      this.legendPictureBox.TabStop = false;
      // 
      // itemPictureBox
      // 
      resources.ApplyResources(this.itemPictureBox, "itemPictureBox");
      this.itemPictureBox.Name = "itemPictureBox";
      this.itemPictureBox.TabStop = false;
      // 
      // histogramPanel
      // 
      this.histogramPanel.BackColor = System.Drawing.Color.White;
      resources.ApplyResources(this.histogramPanel, "histogramPanel");
      this.histogramPanel.Controls.Add(this.intervalSpin);
      this.histogramPanel.Controls.Add(this.maxSpin);
      this.histogramPanel.Controls.Add(this.minSpin);
      this.histogramPanel.Name = "histogramPanel";
      // 
      // intervalSpin
      // 
      this.intervalSpin.DecimalPlaces = 1;
      resources.ApplyResources(this.intervalSpin, "intervalSpin");
      this.intervalSpin.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
      this.intervalSpin.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
      this.intervalSpin.Name = "intervalSpin";
      this.intervalSpin.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
      this.intervalSpin.Enter += new System.EventHandler(this.intervalSpin_Enter);
      // 
      // maxSpin
      // 
      this.maxSpin.DecimalPlaces = 1;
      resources.ApplyResources(this.maxSpin, "maxSpin");
      this.maxSpin.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
      this.maxSpin.Maximum = new decimal(new int[] {
            99995,
            0,
            0,
            65536});
      this.maxSpin.Name = "maxSpin";
      this.maxSpin.Value = new decimal(new int[] {
            5,
            0,
            0,
            65536});
      this.maxSpin.ValueChanged += new System.EventHandler(this.maxSpin_ValueChanged);
      this.maxSpin.Enter += new System.EventHandler(this.maxSpin_Enter);
      // 
      // minSpin
      // 
      this.minSpin.DecimalPlaces = 1;
      resources.ApplyResources(this.minSpin, "minSpin");
      this.minSpin.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
      this.minSpin.Maximum = new decimal(new int[] {
            99990,
            0,
            0,
            65536});
      this.minSpin.Name = "minSpin";
      this.minSpin.ValueChanged += new System.EventHandler(this.minSpin_ValueChanged);
      this.minSpin.Enter += new System.EventHandler(this.minSpin_Enter);
      // 
      // dataGridViewHorz
      // 
      this.dataGridViewHorz.AllowUserToAddRows = false;
      this.dataGridViewHorz.AllowUserToDeleteRows = false;
      this.dataGridViewHorz.AllowUserToResizeColumns = false;
      this.dataGridViewHorz.AllowUserToResizeRows = false;
      this.dataGridViewHorz.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dataGridViewHorz.ColumnHeadersVisible = false;
      this.dataGridViewHorz.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ItemNumCol2,
            this.ItemNameCol2});
      dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
      dataGridViewCellStyle1.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
      dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
      this.dataGridViewHorz.DefaultCellStyle = dataGridViewCellStyle1;
      resources.ApplyResources(this.dataGridViewHorz, "dataGridViewHorz");
      this.dataGridViewHorz.Name = "dataGridViewHorz";
      this.dataGridViewHorz.RowHeadersVisible = false;
      this.dataGridViewHorz.RowTemplate.Height = 21;
      this.dataGridViewHorz.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dataGridViewHorz_CellPainting);
      this.dataGridViewHorz.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.DataGridViewHorz_EditingControlShowing);
      this.dataGridViewHorz.Enter += new System.EventHandler(this.dataGridViewHorz_Enter);
      this.dataGridViewHorz.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dataGridViewHorz_KeyUp);
      // 
      // ItemNumCol2
      // 
      this.ItemNumCol2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
      dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(240)))), ((int)(((byte)(255)))));
      dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(92)))), ((int)(((byte)(212)))));
      this.ItemNumCol2.DefaultCellStyle = dataGridViewCellStyle2;
      resources.ApplyResources(this.ItemNumCol2, "ItemNumCol2");
      this.ItemNumCol2.Name = "ItemNumCol2";
      this.ItemNumCol2.ReadOnly = true;
      this.ItemNumCol2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      // 
      // ItemNameCol2
      // 
      this.ItemNameCol2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      resources.ApplyResources(this.ItemNameCol2, "ItemNameCol2");
      this.ItemNameCol2.MaxInputLength = 10;
      this.ItemNameCol2.Name = "ItemNameCol2";
      this.ItemNameCol2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      // 
      // dataGridViewVert
      // 
      this.dataGridViewVert.AllowUserToAddRows = false;
      this.dataGridViewVert.AllowUserToDeleteRows = false;
      this.dataGridViewVert.AllowUserToResizeColumns = false;
      this.dataGridViewVert.AllowUserToResizeRows = false;
      this.dataGridViewVert.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dataGridViewVert.ColumnHeadersVisible = false;
      this.dataGridViewVert.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ItemNumCol,
            this.ItemNameCol});
      dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
      dataGridViewCellStyle3.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
      dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
      this.dataGridViewVert.DefaultCellStyle = dataGridViewCellStyle3;
      resources.ApplyResources(this.dataGridViewVert, "dataGridViewVert");
      this.dataGridViewVert.Name = "dataGridViewVert";
      this.dataGridViewVert.RowHeadersVisible = false;
      this.dataGridViewVert.RowTemplate.Height = 21;
      this.dataGridViewVert.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dataGridViewVert_CellPainting);
      this.dataGridViewVert.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.DataGridViewVert_EditingControlShowing);
      this.dataGridViewVert.Enter += new System.EventHandler(this.dataGridViewVert_Enter);
      this.dataGridViewVert.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dataGridViewVert_KeyUp);
      // 
      // ItemNumCol
      // 
      this.ItemNumCol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
      dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(175)))), ((int)(((byte)(242)))), ((int)(((byte)(158)))));
      dataGridViewCellStyle4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(19)))), ((int)(((byte)(116)))), ((int)(((byte)(18)))));
      this.ItemNumCol.DefaultCellStyle = dataGridViewCellStyle4;
      resources.ApplyResources(this.ItemNumCol, "ItemNumCol");
      this.ItemNumCol.Name = "ItemNumCol";
      this.ItemNumCol.ReadOnly = true;
      this.ItemNumCol.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      // 
      // ItemNameCol
      // 
      this.ItemNameCol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      resources.ApplyResources(this.ItemNameCol, "ItemNameCol");
      this.ItemNameCol.MaxInputLength = 10;
      this.ItemNameCol.Name = "ItemNameCol";
      this.ItemNameCol.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      // 
      // titleTextBox
      // 
      this.titleTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
      resources.ApplyResources(this.titleTextBox, "titleTextBox");
      this.titleTextBox.Name = "titleTextBox";
      // 
      // titleTextBoxPanel
      // 
      this.titleTextBoxPanel.BackColor = System.Drawing.Color.White;
      resources.ApplyResources(this.titleTextBoxPanel, "titleTextBoxPanel");
      this.titleTextBoxPanel.Controls.Add(this.titleTextBox);
      this.titleTextBoxPanel.Name = "titleTextBoxPanel";
      this.titleTextBoxPanel.Click += new System.EventHandler(this.titleTextBoxPanel_Click);
      this.titleTextBoxPanel.Enter += new System.EventHandler(this.titleTextBoxPanel_Enter);
      // 
      // populationPanel
      // 
      this.populationPanel.BackColor = System.Drawing.Color.White;
      resources.ApplyResources(this.populationPanel, "populationPanel");
      this.populationPanel.Controls.Add(this.populationIntervalSpin);
      this.populationPanel.Controls.Add(this.populationMaxSpin);
      this.populationPanel.Controls.Add(this.populationMinSpin);
      this.populationPanel.Name = "populationPanel";
      // 
      // populationIntervalSpin
      // 
      resources.ApplyResources(this.populationIntervalSpin, "populationIntervalSpin");
      this.populationIntervalSpin.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
      this.populationIntervalSpin.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.populationIntervalSpin.Name = "populationIntervalSpin";
      this.populationIntervalSpin.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.populationIntervalSpin.Enter += new System.EventHandler(this.populationIntervalSpin_Enter);
      // 
      // populationMaxSpin
      // 
      resources.ApplyResources(this.populationMaxSpin, "populationMaxSpin");
      this.populationMaxSpin.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.populationMaxSpin.Name = "populationMaxSpin";
      this.populationMaxSpin.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.populationMaxSpin.ValueChanged += new System.EventHandler(this.populationMaxSpin_ValueChanged);
      this.populationMaxSpin.Enter += new System.EventHandler(this.populationMaxSpin_Enter);
      // 
      // populationMinSpin
      // 
      resources.ApplyResources(this.populationMinSpin, "populationMinSpin");
      this.populationMinSpin.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
      this.populationMinSpin.Name = "populationMinSpin";
      this.populationMinSpin.ValueChanged += new System.EventHandler(this.populationMinSpin_ValueChanged);
      this.populationMinSpin.Enter += new System.EventHandler(this.populationMinSpin_Enter);
      // 
      // title2PiePictBox
      // 
      resources.ApplyResources(this.title2PiePictBox, "title2PiePictBox");
      this.title2PiePictBox.Name = "title2PiePictBox";
      this.title2PiePictBox.TabStop = false;
      // 
      // title2HistogramPictBox
      // 
      resources.ApplyResources(this.title2HistogramPictBox, "title2HistogramPictBox");
      this.title2HistogramPictBox.Name = "title2HistogramPictBox";
      this.title2HistogramPictBox.TabStop = false;
      // 
      // vertAxisPictureBox
      // 
      resources.ApplyResources(this.vertAxisPictureBox, "vertAxisPictureBox");
      this.vertAxisPictureBox.Name = "vertAxisPictureBox";
      this.vertAxisPictureBox.TabStop = false;
      // 
      // horzAxisPictureBox
      // 
      resources.ApplyResources(this.horzAxisPictureBox, "horzAxisPictureBox");
      this.horzAxisPictureBox.Name = "horzAxisPictureBox";
      this.horzAxisPictureBox.TabStop = false;
      // 
      // InputItemPage
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.Transparent;
      this.Controls.Add(this.horzAxisPictureBox);
      this.Controls.Add(this.vertAxisPictureBox);
      this.Controls.Add(this.title2HistogramPictBox);
      this.Controls.Add(this.title2PiePictBox);
      this.Controls.Add(this.populationPanel);
      this.Controls.Add(this.titleTextBoxPanel);
      this.Controls.Add(this.naviPictureBox);
      this.Controls.Add(this.title3PictBox);
      this.Controls.Add(this.title2PictBox);
      this.Controls.Add(this.title1PictBox);
      this.Controls.Add(this.pictureBox9);
      this.Controls.Add(this.legendPictureBox);
      this.Controls.Add(this.itemPictureBox);
      this.Controls.Add(this.histogramPanel);
      this.Controls.Add(this.dataGridViewHorz);
      this.Controls.Add(this.dataGridViewVert);
      this.Name = "InputItemPage";
      this.Load += new System.EventHandler(this.InputItemPage_Load);
      ((System.ComponentModel.ISupportInitialize)(this.naviPictureBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.title3PictBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.title2PictBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.title1PictBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.legendPictureBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.itemPictureBox)).EndInit();
      this.histogramPanel.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.intervalSpin)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.maxSpin)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.minSpin)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dataGridViewHorz)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dataGridViewVert)).EndInit();
      this.titleTextBoxPanel.ResumeLayout(false);
      this.titleTextBoxPanel.PerformLayout();
      this.populationPanel.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.populationIntervalSpin)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.populationMaxSpin)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.populationMinSpin)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.title2PiePictBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.title2HistogramPictBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.vertAxisPictureBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.horzAxisPictureBox)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.TextBox titleTextBox;
    private System.Windows.Forms.Panel histogramPanel;
    private CustomDataGridView dataGridViewVert;
    private CustomDataGridView dataGridViewHorz;
    private System.Windows.Forms.PictureBox itemPictureBox;
    private System.Windows.Forms.PictureBox legendPictureBox;
    private System.Windows.Forms.PictureBox pictureBox9;
    private System.Windows.Forms.PictureBox title1PictBox;
    private System.Windows.Forms.PictureBox title2PictBox;
    private System.Windows.Forms.PictureBox title3PictBox;
    private System.Windows.Forms.PictureBox naviPictureBox;
    private CustomNumericUpDown minSpin;
    private CustomNumericUpDown intervalSpin;
    private CustomNumericUpDown maxSpin;
    private System.Windows.Forms.Panel titleTextBoxPanel;
    private System.Windows.Forms.DataGridViewTextBoxColumn ItemNumCol2;
    private System.Windows.Forms.DataGridViewTextBoxColumn ItemNameCol2;
    private System.Windows.Forms.DataGridViewTextBoxColumn ItemNumCol;
    private System.Windows.Forms.DataGridViewTextBoxColumn ItemNameCol;
    private System.Windows.Forms.Panel populationPanel;
    private CustomNumericUpDown populationIntervalSpin;
    private CustomNumericUpDown populationMaxSpin;
    private CustomNumericUpDown populationMinSpin;
    private System.Windows.Forms.PictureBox title2PiePictBox;
    private System.Windows.Forms.PictureBox title2HistogramPictBox;
    private System.Windows.Forms.PictureBox vertAxisPictureBox;
    private System.Windows.Forms.PictureBox horzAxisPictureBox;
  }
}

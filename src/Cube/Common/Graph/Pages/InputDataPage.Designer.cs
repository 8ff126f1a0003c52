namespace TelbeRo.Cube.Common.Graph.Pages
{
    partial class InputDataPage
    {
        #region コンポーネント デザイナで生成されたコード

        /// <summary>デザイナ サポートに必要なメソッド</summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InputDataPage));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pictureListBox = new System.Windows.Forms.ListBox();
            this.shortTitlePictBox = new System.Windows.Forms.PictureBox();
            this.pictTitlepictBox = new System.Windows.Forms.PictureBox();
            this.tableTitlePictBox = new System.Windows.Forms.PictureBox();
            this.table = new DataTable();
            this.titleTextBox = new System.Windows.Forms.TextBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.tableItemNumPanel = new System.Windows.Forms.Panel();
            this.setButton = new TelbeRo.Common.Forms.ImageButton();
            this.horzComboBox = new System.Windows.Forms.ComboBox();
            this.vertComboBox = new System.Windows.Forms.ComboBox();
            this.longTitlePictBox = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.titleTextBoxPanel = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.shortTitlePictBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictTitlepictBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tableTitlePictBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.table)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tableItemNumPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.longTitlePictBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.titleTextBoxPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureListBox
            // 
            resources.ApplyResources(this.pictureListBox, "pictureListBox");
            this.pictureListBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.pictureListBox.FormattingEnabled = true;
            this.pictureListBox.Name = "pictureListBox";
            this.pictureListBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.pictureListBox_DrawItem);
            // 
            // shortTitlePictBox
            // 
            resources.ApplyResources(this.shortTitlePictBox, "shortTitlePictBox");
            this.shortTitlePictBox.Name = "shortTitlePictBox";
            this.shortTitlePictBox.TabStop = false;
            // 
            // pictTitlepictBox
            // 
            resources.ApplyResources(this.pictTitlepictBox, "pictTitlepictBox");
            this.pictTitlepictBox.Name = "pictTitlepictBox";
            this.pictTitlepictBox.TabStop = false;
            // 
            // tableTitlePictBox
            // 
            resources.ApplyResources(this.tableTitlePictBox, "tableTitlePictBox");
            this.tableTitlePictBox.Name = "tableTitlePictBox";
            this.tableTitlePictBox.TabStop = false;
            // 
            // table
            // 
            resources.ApplyResources(this.table, "table");
            this.table.AllowUserToAddRows = false;
            this.table.AllowUserToDeleteRows = false;
            this.table.AllowUserToResizeColumns = false;
            this.table.AllowUserToResizeRows = false;
            this.table.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.table.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.table.ColumnHeadersVisible = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.table.DefaultCellStyle = dataGridViewCellStyle1;
            this.table.Name = "table";
            this.table.RowHeadersVisible = false;
            this.table.RowTemplate.Height = 21;
            // 
            // titleTextBox
            // 
            resources.ApplyResources(this.titleTextBox, "titleTextBox");
            this.titleTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.titleTextBox.Name = "titleTextBox";
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // tableItemNumPanel
            // 
            resources.ApplyResources(this.tableItemNumPanel, "tableItemNumPanel");
            this.tableItemNumPanel.BackColor = System.Drawing.Color.White;
            this.tableItemNumPanel.Controls.Add(this.setButton);
            this.tableItemNumPanel.Controls.Add(this.horzComboBox);
            this.tableItemNumPanel.Controls.Add(this.vertComboBox);
            this.tableItemNumPanel.Name = "tableItemNumPanel";
            // 
            // setButton
            // 
            resources.ApplyResources(this.setButton, "setButton");
            this.setButton.DisableCommonCursor = false;
            this.setButton.DisableImage = null;
            this.setButton.DownImage = ((System.Drawing.Image)(resources.GetObject("setButton.DownImage")));
            this.setButton.Name = "setButton";
            this.setButton.OverImage = ((System.Drawing.Image)(resources.GetObject("setButton.OverImage")));
            this.setButton.UpImage = ((System.Drawing.Image)(resources.GetObject("setButton.UpImage")));
            this.setButton.UseVisualStyleBackColor = true;
            this.setButton.Click += new System.EventHandler(this.setButton_Click);
            // 
            // horzComboBox
            // 
            resources.ApplyResources(this.horzComboBox, "horzComboBox");
            this.horzComboBox.FormattingEnabled = true;
            this.horzComboBox.Name = "horzComboBox";
            this.horzComboBox.Enter += new System.EventHandler(this.horzComboBox_Enter);
            this.horzComboBox.Leave += new System.EventHandler(this.horzComboBox_Leave);
            // 
            // vertComboBox
            // 
            resources.ApplyResources(this.vertComboBox, "vertComboBox");
            this.vertComboBox.FormattingEnabled = true;
            this.vertComboBox.Name = "vertComboBox";
            this.vertComboBox.Enter += new System.EventHandler(this.vertComboBox_Enter);
            this.vertComboBox.Leave += new System.EventHandler(this.vertComboBox_Leave);
            // 
            // longTitlePictBox
            // 
            resources.ApplyResources(this.longTitlePictBox, "longTitlePictBox");
            this.longTitlePictBox.Name = "longTitlePictBox";
            this.longTitlePictBox.TabStop = false;
            // 
            // pictureBox2
            // 
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // titleTextBoxPanel
            // 
            resources.ApplyResources(this.titleTextBoxPanel, "titleTextBoxPanel");
            this.titleTextBoxPanel.BackColor = System.Drawing.Color.White;
            this.titleTextBoxPanel.Controls.Add(this.titleTextBox);
            this.titleTextBoxPanel.Name = "titleTextBoxPanel";
            this.titleTextBoxPanel.Click += new System.EventHandler(this.titleTextBoxPanel_Click);
            // 
            // InputDataPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.titleTextBoxPanel);
            this.Controls.Add(this.pictureListBox);
            this.Controls.Add(this.shortTitlePictBox);
            this.Controls.Add(this.pictTitlepictBox);
            this.Controls.Add(this.tableTitlePictBox);
            this.Controls.Add(this.table);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.tableItemNumPanel);
            this.Controls.Add(this.longTitlePictBox);
            this.Controls.Add(this.pictureBox2);
            this.Name = "InputDataPage";
            this.Load += new System.EventHandler(this.InputDataPage_Load);
            ((System.ComponentModel.ISupportInitialize)(this.shortTitlePictBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictTitlepictBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tableTitlePictBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.table)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tableItemNumPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.longTitlePictBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.titleTextBoxPanel.ResumeLayout(false);
            this.titleTextBoxPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TextBox titleTextBox;
        private DataTable table;
        private System.Windows.Forms.ListBox pictureListBox;
        private System.Windows.Forms.Panel tableItemNumPanel;
        private System.Windows.Forms.ComboBox horzComboBox;
        private System.Windows.Forms.ComboBox vertComboBox;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox tableTitlePictBox;
        private System.Windows.Forms.PictureBox pictTitlepictBox;
        private TelbeRo.Common.Forms.ImageButton setButton;
        private System.Windows.Forms.PictureBox shortTitlePictBox;
        private System.Windows.Forms.PictureBox longTitlePictBox;
        private System.Windows.Forms.Panel titleTextBoxPanel;
    }
}

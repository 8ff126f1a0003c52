/*
 * Shows a print preview of a PrintDocument. Assigning the document in the constructor swaps in a
 * PreviewPrintController and calls Print() to render the pages into images while a wait image is
 * shown, then restores the original controller. The rendered images are kept in printImageList,
 * whose count becomes the page total, and are exposed with page-size, printable-area and margin
 * helpers through internal members. The page buttons, the page text box and the thumbnail
 * selection all go through UpdateCurrentPageInfo, which keeps the index, text, button states and
 * selected thumbnail in step. The print button closes with DialogResult.OK, and the page images
 * are disposed with the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;

namespace TelbeRo.Common.Forms.Printing
{
    public class PrintPreviewForm : Form
    {
        #region フィールド
        /// <summary>
        /// The document being previewed, assigned only through the Document setter, which also
        /// renders its pages.
        /// </summary>
        private PrintDocument printDoc = null;
        /// <summary>
        /// Zero-based index of the shown page; the text box shows this value plus one.
        /// </summary>
        private int currentPageIndex = 0;
        /// <summary>
        /// Last accepted page text; the Leave handler puts it back when the typed value is
        /// rejected.
        /// </summary>
        private string saveCurPageText = "1";
        /// <summary>
        /// Page images taken from the preview controller; this form owns them and ClearImageList
        /// disposes them.
        /// </summary>
        internal List<Image> printImageList = new List<Image>(); //印刷イメージ描画用リスト
        private LayeredImageForm waitForm = null;
        /// <summary>
        /// Factors from hundredths of a millimetre to pixels, computed on first use; a negative X
        /// means not yet computed.
        /// </summary>
        private PointF himToPx = new PointF(-1, -1);
        /// <summary>
        /// Printable area cached when the form loads, in hundredths of an inch with orientation
        /// applied.
        /// </summary>
        private RectangleF printableArea = RectangleF.Empty;
        #endregion

        #region コンストラクタ
        public PrintPreviewForm(Icon appIcon, PrintDocument document)
        {
            // Controls must exist before the Document setter runs, since it sets the thumbnail
            // page count and the preview control's document.
            InitializeComponent();
            this.Icon = appIcon;
            // Assigning the document renders every page at once, before the form is shown.
            this.Document = document;
            this.ActiveControl = printPreviewControl;
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// ドキュメント
        /// </summary>
        private PrintDocument Document
        {
            get
            {
                return this.printDoc;
            }
            set
            {
                this.printDoc = value;
                //ドキュメントが存在する場合
                if (this.printDoc != null)
                {
                    //プレビューを表示するために、印刷コントローラを入れ替える
                    PrintController printController = printDoc.PrintController;
                    // The original controller is saved above so that the finally block can restore
                    // it even when Print throws.
                    try
                    {
                        //待機アニメ表示
                        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrintPreviewForm));
                        this.waitForm = new LayeredImageForm();
                        // Uses the same resource key as waitPictureBox, so the wait form shows the
                        // designer's image.
                        this.waitForm.Image = ((System.Drawing.Bitmap)(resources.GetObject("waitPictureBox.Image")));
                        // The wait image is centred on whichever form is active at this point (on the
                        // screen when no form of this application is active), by shifting the centre
                        // point back by half the wait form's size.
                        Form activeForm = System.Windows.Forms.Form.ActiveForm;
                        Point centerPoint = (activeForm != null ? activeForm.Bounds : Screen.PrimaryScreen.Bounds).GetCenter();
                        centerPoint.X -= this.waitForm.Width / 2;
                        centerPoint.Y -= this.waitForm.Height / 2;
                        this.waitForm.Location = centerPoint;
                        // Shown modeless so that Print can run on this same thread while the image
                        // stays visible.
                        this.waitForm.Show();

                        // The preview controller records each page as an image instead of sending
                        // it to a printer.
                        this.printDoc.PrintController = new PreviewPrintController();
                        this.printDoc.PrintPage += new PrintPageEventHandler(_doc_PrintPage);
                        this.printDoc.EndPrint += new PrintEventHandler(_doc_EndPrint);
                        this.printDoc.Print();

                        // Must run before the finally block, because SetPrintImageList reads the
                        // images from the document's current controller and finds nothing once the
                        // original is restored.
                        this.SetPrintImageList();
                        this.printListTileView.TotalPageCount = this.printImageList.Count;
                    }
                    finally
                    {
                        // The handlers are removed so that later printing of the same document by
                        // the caller does not reach this form.
                        this.printDoc.PrintPage -= new PrintPageEventHandler(_doc_PrintPage);
                        this.printDoc.EndPrint -= new PrintEventHandler(_doc_EndPrint);
                        printDoc.PrintController = printController;
                        //プレビュー終了処理
                        if (this.waitForm != null)
                        {
                            this.waitForm.Close();
                            this.waitForm.Dispose();
                        }
                    }
                }

                // Set even when the document is null, so the preview control always follows this
                // form's document.
                this.printPreviewControl.Document = this.printDoc;
            }
        }

        /// <summary>
        /// ドキュメントの総ページ数
        /// </summary>
        internal int TotalPageCount
        {
            // Set at load from the number of page images and used to bound page navigation.
            get;
            set;
        }

        /// <summary>
        /// 現在表示中のページのページ番号
        /// </summary>
        internal int CurrentPageIndex
        {
            get
            {
                return this.currentPageIndex;
            }
        }

        /// <summary>
        /// 印刷ページ分の印刷イメージリスト
        /// </summary>
        internal List<Image> PrintImageList
        {
            get
            {
                return this.printImageList;
            }
        }

        //PrintPreviewControlを取得
        internal PrintPreviewControl PrintPreviewControl { get { return this.printPreviewControl; } }

        //印刷可能範囲内取得
        internal RectangleF PrintableArea {
            get { return printableArea; }
        }
        #endregion

        #region フォームイベント
        private void PrintPreviewForm_Load(object sender, EventArgs e)
        {
            // Cached once; GetPrinterOffset recomputes it instead of reading this cache.
            this.printableArea = this.GetPrintableArea();

            ToolStripProfessionalRenderer render = new ToolStripProfessionalRenderer();
            // Square corners instead of the renderer's rounded toolbar edges.
            render.RoundedEdges = false;
            this.toolStrip1.Renderer = render;
            
            // The zoom drop-down is given this form so it can work with the preview and image
            // sizes.
            this.zoomToolStripDropDownButton.DropDown = new ZoomControlDropDown(new PrintPreviewZoomCtrlSrc(this));

            //プレビューリストの変更被検出
            this.printListTileView.SelectedPageChanged += (_, __, pageIndex) => this.UpdateCurrentPageInfo(pageIndex);
            //ページ数初期化
            this.TotalPageCount = this.printImageList.Count;
            // Shows the total after the page box, for example "/5".
            this.totalPageToolStripLabel.Text = string.Format("/{0}", this.TotalPageCount);

            //ページ情報を更新
            this.UpdateCurrentPageInfo(0);
        }

        //ページ単位のプレビュー処理
        private void _doc_PrintPage(object sender, PrintPageEventArgs e)
        {
        }


        //プレビュー処理終了時の処理
        private void _doc_EndPrint(object sender, PrintEventArgs e)
        {
        }

        //印刷実施
        private void printToolStripBtn_Click(object sender, EventArgs e)
        {
            // A caller showing this form with ShowDialog sees OK only when the print button was
            // used.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        //前ページ
        private void prevPageToolStripBtn_Click(object sender, EventArgs e)
        {
            // The previous button is enabled only when the index is above zero, so this never
            // passes a negative index.
            this.UpdateCurrentPageInfo(this.currentPageIndex - 1);
        }

        //ページ間移動
        private void currentPageToolStripTextBox_Leave(object sender, EventArgs e)
        {
            int page;
            // A new page is taken only when the text parses to a number from 1 to TotalPageCount
            // and differs from the saved text. With 5 pages and page 3 shown, "7" or "abc"
            // restores "3", while "2" moves to index 1.
            if (!string.IsNullOrEmpty(this.currentPageToolStripTextBox.Text)
                && int.TryParse(this.currentPageToolStripTextBox.Text, out page)
                && page >= 1 && page <= this.TotalPageCount
                && saveCurPageText != currentPageToolStripTextBox.Text)
            {
                this.UpdateCurrentPageInfo(page - 1);
            }
            else
            {
                this.currentPageToolStripTextBox.Text = saveCurPageText;
            }
        }

        /// <summary>
        /// Enter clears the active control so that the text box loses focus, its Leave handler runs
        /// and the typed page is applied.
        /// </summary>
        private void currentPageToolStripTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                Form form = this.FindForm();
                if (form != null)
                {
                    // Marking the key handled keeps Enter from going on to other handlers.
                    form.ActiveControl = null;
                    e.Handled = true;
                }
            }
        }

        //次ページ
        private void nextPageToolStripBtn_Click(object sender, EventArgs e)
        {
            this.UpdateCurrentPageInfo(this.currentPageIndex + 1);
        }

        //印刷終了
        private void closeToolStripBtn_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion

        #region メソッド
        //ページ情報を更新する
        private void UpdateCurrentPageInfo(int currentPageIndex)
        {
            // No clamping is done here; callers pass an index inside the page range.
            this.currentPageIndex = currentPageIndex;
            this.currentPageToolStripTextBox.Text = (currentPageIndex + 1).ToString();
            this.UpdatePageButtonState();
            this.printListTileView.SelectedItemIndex = currentPageIndex;
            this.printPreviewControl.UpdateScrollBars();
            // Saved last, so the Leave handler compares against the page now shown.
            this.saveCurPageText = (currentPageIndex + 1).ToString();
        }

        private void UpdatePageButtonState()
        {
            this.prevPageToolStripBtn.Enabled = (this.currentPageIndex > 0);
            // With 3 pages, index 2 disables next; with a single page both buttons are disabled.
            this.nextPageToolStripBtn.Enabled = (this.TotalPageCount > 1 && this.currentPageIndex < this.TotalPageCount - 1);
        }

        //印刷イメージを作成
        private void SetPrintImageList()
        {
            if (this.Document != null)
            {
                // Null when the document's controller is not a preview controller, and then the
                // list is left as it is.
                PreviewPrintController printController = this.Document.PrintController as PreviewPrintController;
                if(printController != null){
                    //一度すべてのイメージを破棄する
                    this.ClearImageList();

                    //Imageリストを作る
                    PreviewPageInfo[] previewInfo = printController.GetPreviewPageInfo();
                    foreach (PreviewPageInfo i in previewInfo)
                    {
                        // The images are handed over to the list, and ClearImageList later
                        // disposes them.
                        this.printImageList.Add(i.Image);
                    }
                }
            }
        }

        /// <summary>
        /// 印刷イメージリスト内の内容を破棄します
        /// </summary>
        private void ClearImageList()
        {
            if (this.printImageList != null)
            {
                foreach (Image img in this.printImageList)
                {
                    // Null entries are skipped; the list is emptied afterwards in any case.
                    if(img != null)
                        img.Dispose();
                }
                this.printImageList.Clear();
            }
        }

        /// <summary>
        /// 印刷イメージリストから画像を取得します
        /// </summary>
        /// <param name="pageIndex">ページインデックス</param>
        /// <returns>印刷物イメージ</returns>
        internal Image GetPrintImage(int pageIndex)
        {
            Image result = null;

            // An index outside the list gives null instead of an exception.
            if (pageIndex >= 0 && pageIndex < this.printImageList.Count)
            {
                result = this.printImageList[pageIndex];
            }

            return result;
        }

        /// <summary>
        /// 指定した画像のサイズを取得します
        /// </summary>
        /// <param name="img">イメージ</param>
        /// <returns>イメージのサイズ</returns>
        internal Size GetImageSizeInPixel(Image img)
        {
            // PhysicalDimension gives pixels for bitmaps but hundredths of a millimetre for
            // metafiles, so only metafiles are converted below.
            SizeF size = img.PhysicalDimension;
            
            if (img is Metafile)
            {
                if (this.himToPx.X < 0)
                {
                    using (Graphics g = this.CreateGraphics())
                    {
                        // There are 2540 hundredths of a millimetre in an inch, so at 96 DPI a
                        // factor is about 0.0378 and a 21000-wide metafile becomes about 793
                        // pixels.
                        this.himToPx.X = g.DpiX / 2540f;
                        this.himToPx.Y = g.DpiY / 2540f;
                    }
                }
                size.Width *= this.himToPx.X;
                size.Height *= this.himToPx.Y;
            }

            // Fractions are dropped, so 793.7 becomes 793.
            return Size.Truncate(size);
        }

        /// <summary>
        /// プリンターの余白を取得します
        /// </summary>
        /// <param name="leftMargin">左余白[1/100inch]</param>
        /// <param name="topMargin">上余白[1/100inch]</param>
        /// <param name="rightMargin">右余白[1/100inch]</param>
        /// <param name="bottomMargin">下余白[1/100inch]</param>
        /// <remarks>PrintableAreaから余白を計算して取得</remarks>
        internal void GetPrinterOffset(out float leftMargin, out float topMargin, out float rightMargin, out float bottomMargin)
        {
            // The out parameters must be assigned before any path leaves the method.
            leftMargin = 0f;
            topMargin = 0f;
            rightMargin = 0f;
            bottomMargin = 0f;

            // Read fresh from the page settings instead of the cached field.
            RectangleF printableArea = this.GetPrintableArea();
            leftMargin = printableArea.Left;
            topMargin = printableArea.Top;
            // The right margin is whatever remains of the paper width, in hundredths of an inch.
            // For a paper width of 850, a left offset of 25 and a printable width of 800, it is
            // 25. The paper size is given portrait, so in landscape its width and height are
            // swapped like the printable area.
            PaperSize paperSize = this.Document.DefaultPageSettings.PaperSize;
            bool landscape = this.Document.DefaultPageSettings.Landscape;
            rightMargin = (landscape ? paperSize.Height : paperSize.Width) - leftMargin - printableArea.Width;
            bottomMargin = (landscape ? paperSize.Width : paperSize.Height) - topMargin - printableArea.Height;
        }

        /// <summary>
        /// 印刷可能範囲を取得します
        /// </summary>
        /// <returns>範囲</returns>
        /// <remarks>PrintPageSettingsのプロパティは縦向きの設定の座標になっている為、向きによって値を取得し直します</remarks>
        private RectangleF GetPrintableArea()
        {
            // The page settings give this area in hundredths of an inch, in portrait coordinates.
            RectangleF areaRect = this.Document.DefaultPageSettings.PrintableArea;
            // Mono leaves the printable area empty, which would clip the whole page away: the paper stands in for it.
            if (areaRect.IsEmpty)
                areaRect = new RectangleF(0, 0, this.Document.DefaultPageSettings.PaperSize.Width, this.Document.DefaultPageSettings.PaperSize.Height);

            //横向きの場合x,yの入れ替え・幅、高さの方向が逆であるため入れ替え
            if (this.Document.DefaultPageSettings.Landscape == true)
            {
                // A copy is kept so that each swapped value is read from the original rectangle.
                // For example, a portrait (25, 30, 800, 1040) becomes (30, 25, 1040, 800).
                RectangleF bkAreaRect = areaRect;

                areaRect.X = bkAreaRect.Y;
                areaRect.Y = bkAreaRect.X;
                areaRect.Width = bkAreaRect.Height;
                areaRect.Height = bkAreaRect.Width;
            }
            return areaRect;
        }
        #endregion

        #region IDisposable メンバ
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // The page images are disposed whether or not disposing is true.
            this.ClearImageList();

            base.Dispose(disposing);
        }
        #endregion

        #region コントロールの初期化

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrintPreviewForm));
            this.splitContainer = new TelbeRo.Common.Forms.SplitContainerEx();
            this.printListTileView = new TelbeRo.Common.Forms.Printing.PrintListTileView();
            this.waitPictureBox = new System.Windows.Forms.PictureBox();
            this.printPreviewControl = new TelbeRo.Common.Forms.Printing.PrintPreviewControl();
            this.shadowControl1 = new TelbeRo.Common.Forms.ShadowControl();
            this.toolStrip1 = new TelbeRo.Common.Forms.ToolStripEx();
            this.printToolStripBtn = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.zoomToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.prevPageToolStripBtn = new System.Windows.Forms.ToolStripButton();
            this.currentPageToolStripTextBox = new System.Windows.Forms.ToolStripTextBox();
            this.totalPageToolStripLabel = new System.Windows.Forms.ToolStripLabel();
            this.nextPageToolStripBtn = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.closeToolStripBtn = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.waitPictureBox)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            resources.ApplyResources(this.splitContainer, "splitContainer");
            this.splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.printListTileView);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.waitPictureBox);
            this.splitContainer.Panel2.Controls.Add(this.printPreviewControl);
            // 
            // printListTileView
            // 
            resources.ApplyResources(this.printListTileView, "printListTileView");
            this.printListTileView.BackColor = System.Drawing.Color.WhiteSmoke;
            this.printListTileView.ItemInterval = new System.Drawing.Size(5, 5);
            this.printListTileView.Name = "printListTileView";
            this.printListTileView.ViewPadding = new System.Drawing.Size(5, 5);
            // 
            // waitPictureBox
            // 
            resources.ApplyResources(this.waitPictureBox, "waitPictureBox");
            this.waitPictureBox.Name = "waitPictureBox";
            this.waitPictureBox.TabStop = false;
            // 
            // printPreviewControl
            // 
            this.printPreviewControl.BackColor = System.Drawing.SystemColors.AppWorkspace;
            resources.ApplyResources(this.printPreviewControl, "printPreviewControl");
            this.printPreviewControl.Name = "printPreviewControl";
            // 
            // shadowControl1
            // 
            this.shadowControl1.BackColor = System.Drawing.SystemColors.AppWorkspace;
            resources.ApplyResources(this.shadowControl1, "shadowControl1");
            this.shadowControl1.Name = "shadowControl1";
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.printToolStripBtn,
            this.toolStripSeparator1,
            this.zoomToolStripDropDownButton,
            this.toolStripSeparator2,
            this.prevPageToolStripBtn,
            this.currentPageToolStripTextBox,
            this.totalPageToolStripLabel,
            this.nextPageToolStripBtn,
            this.toolStripSeparator3,
            this.closeToolStripBtn,
            this.toolStripSeparator4});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            // 
            // printToolStripBtn
            // 
            this.printToolStripBtn.AutoToolTip = false;
            this.printToolStripBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.printToolStripBtn, "printToolStripBtn");
            this.printToolStripBtn.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.printToolStripBtn.Name = "printToolStripBtn";
            this.printToolStripBtn.Click += new System.EventHandler(this.printToolStripBtn_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // zoomToolStripDropDownButton
            // 
            this.zoomToolStripDropDownButton.AutoToolTip = false;
            this.zoomToolStripDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.zoomToolStripDropDownButton, "zoomToolStripDropDownButton");
            this.zoomToolStripDropDownButton.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.zoomToolStripDropDownButton.Name = "zoomToolStripDropDownButton";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // prevPageToolStripBtn
            // 
            this.prevPageToolStripBtn.AutoToolTip = false;
            this.prevPageToolStripBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.prevPageToolStripBtn, "prevPageToolStripBtn");
            this.prevPageToolStripBtn.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.prevPageToolStripBtn.Name = "prevPageToolStripBtn";
            this.prevPageToolStripBtn.Click += new System.EventHandler(this.prevPageToolStripBtn_Click);
            // 
            // currentPageToolStripTextBox
            // 
            this.currentPageToolStripTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.currentPageToolStripTextBox.Name = "currentPageToolStripTextBox";
            resources.ApplyResources(this.currentPageToolStripTextBox, "currentPageToolStripTextBox");
            this.currentPageToolStripTextBox.Leave += new System.EventHandler(this.currentPageToolStripTextBox_Leave);
            this.currentPageToolStripTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.currentPageToolStripTextBox_KeyDown);
            // 
            // totalPageToolStripLabel
            // 
            this.totalPageToolStripLabel.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.totalPageToolStripLabel.Name = "totalPageToolStripLabel";
            resources.ApplyResources(this.totalPageToolStripLabel, "totalPageToolStripLabel");
            // 
            // nextPageToolStripBtn
            // 
            this.nextPageToolStripBtn.AutoToolTip = false;
            this.nextPageToolStripBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.nextPageToolStripBtn, "nextPageToolStripBtn");
            this.nextPageToolStripBtn.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.nextPageToolStripBtn.Name = "nextPageToolStripBtn";
            this.nextPageToolStripBtn.Click += new System.EventHandler(this.nextPageToolStripBtn_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // closeToolStripBtn
            // 
            this.closeToolStripBtn.AutoToolTip = false;
            this.closeToolStripBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.closeToolStripBtn, "closeToolStripBtn");
            this.closeToolStripBtn.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.closeToolStripBtn.Name = "closeToolStripBtn";
            this.closeToolStripBtn.Click += new System.EventHandler(this.closeToolStripBtn_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.shadowControl1);
            this.Controls.Add(this.toolStrip1);
            this.DoubleBuffered = true;
            this.MinimizeBox = false;
            this.Name = "PrintPreviewForm";
            this.ShowInTaskbar = false;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.PrintPreviewForm_Load);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.waitPictureBox)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Designer container disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private TelbeRo.Common.Forms.SplitContainerEx splitContainer;
        private System.Windows.Forms.ToolStripButton printToolStripBtn;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton prevPageToolStripBtn;
        private System.Windows.Forms.ToolStripTextBox currentPageToolStripTextBox;
        private System.Windows.Forms.ToolStripLabel totalPageToolStripLabel;
        private System.Windows.Forms.ToolStripButton nextPageToolStripBtn;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton closeToolStripBtn;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        /// <summary>
        /// Thumbnail list whose SelectedPageChanged event is routed to UpdateCurrentPageInfo when
        /// the form loads.
        /// </summary>
        private TelbeRo.Common.Forms.Printing.PrintListTileView printListTileView;
        /// <summary>
        /// Preview area that is given the document and asked to update its scroll bars on each page
        /// change.
        /// </summary>
        private TelbeRo.Common.Forms.Printing.PrintPreviewControl printPreviewControl;
        private System.Windows.Forms.ToolStripDropDownButton zoomToolStripDropDownButton;
        private TelbeRo.Common.Forms.ShadowControl shadowControl1;
        private TelbeRo.Common.Forms.ToolStripEx toolStrip1;
        /// <summary>
        /// Its resource key "waitPictureBox.Image" is also read by the Document setter for the wait
        /// form.
        /// </summary>
        private System.Windows.Forms.PictureBox waitPictureBox;
        #endregion
    }
}

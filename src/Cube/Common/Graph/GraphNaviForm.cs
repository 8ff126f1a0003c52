using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TelbeRo.Common.Forms;
using TelbeRo.Common.File;
using TelbeRo.Cube.Common.Graph.Pages;
using TelbeRo.Cube.Common.Pocket;


namespace TelbeRo.Cube.Common.Graph {
	class GraphNaviForm : SequentialNaviForm {
		internal enum GraphPage {
			SelectGraph,					// グラフ種別選択
			InputItem,						// 項目(列)入力
			InputData,						// 項目(行)入力
			SetBase,						// 枠の設定
			SetDetail,						// グラフの設定
			SetDetailComposit,				// グラフ(組み合わせ)の設定
			Count,
		};

		private const int animationHeight = 594;
		private const int animationTop = 62;

		private IContainer components = null;
		private ImageButton prevButton;
		private ImageButton nextButton;
		private ImageButton completeButton;
		private PictureBox iconsPictureBox;
		private ImageButton cancelButton;
		private ImageButton readButton;
		private ImageButton saveButton;
		private PictureBox step5Picture;
		private PictureBox step4Picture;
		private PictureBox step3Picture;
		private PictureBox step2Picture;
		private PictureBox step1Picture;
		private PictureBox step1Picture_f2;
		private PictureBox step2Picture_f2;
		private PictureBox step3Picture_f2;
		private PictureBox step4Picture_f2;
		private PictureBox step5Picture_f2;

		private bool editMode;
		private bool compFlag;

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			ComponentResourceManager resources = new ComponentResourceManager(typeof(GraphNaviForm));
			this.prevButton = new ImageButton();
			this.nextButton = new ImageButton();
			this.completeButton = new ImageButton();
			this.iconsPictureBox = new PictureBox();
			this.cancelButton = new ImageButton();
			this.readButton = new ImageButton();
			this.saveButton = new ImageButton();
			this.step5Picture = new PictureBox();
			this.step4Picture = new PictureBox();
			this.step3Picture = new PictureBox();
			this.step2Picture = new PictureBox();
			this.step1Picture = new PictureBox();
			this.step1Picture_f2 = new PictureBox();
			this.step2Picture_f2 = new PictureBox();
			this.step3Picture_f2 = new PictureBox();
			this.step4Picture_f2 = new PictureBox();
			this.step5Picture_f2 = new PictureBox();
			((ISupportInitialize)(this.iconsPictureBox)).BeginInit();
			((ISupportInitialize)(this.step5Picture)).BeginInit();
			((ISupportInitialize)(this.step4Picture)).BeginInit();
			((ISupportInitialize)(this.step3Picture)).BeginInit();
			((ISupportInitialize)(this.step2Picture)).BeginInit();
			((ISupportInitialize)(this.step1Picture)).BeginInit();
			((ISupportInitialize)(this.step1Picture_f2)).BeginInit();
			((ISupportInitialize)(this.step2Picture_f2)).BeginInit();
			((ISupportInitialize)(this.step3Picture_f2)).BeginInit();
			((ISupportInitialize)(this.step4Picture_f2)).BeginInit();
			((ISupportInitialize)(this.step5Picture_f2)).BeginInit();
			this.SuspendLayout();
			// 
			// prevButton
			// 
			resources.ApplyResources(this.prevButton, "prevButton");
			this.prevButton.DisableCommonCursor = false;
			this.prevButton.DisableImage = null;
			this.prevButton.DownImage = ((Image)(resources.GetObject("prevButton.DownImage")));
			this.prevButton.Name = "prevButton";
			this.prevButton.OverImage = ((Image)(resources.GetObject("prevButton.OverImage")));
			this.prevButton.UpImage = ((Image)(resources.GetObject("prevButton.UpImage")));
			this.prevButton.UseVisualStyleBackColor = true;
			this.prevButton.Click += new EventHandler(this.PrevButton_Click);
			// 
			// nextButton
			// 
			resources.ApplyResources(this.nextButton, "nextButton");
			this.nextButton.DisableCommonCursor = false;
			this.nextButton.DisableImage = null;
			this.nextButton.DownImage = ((Image)(resources.GetObject("nextButton.DownImage")));
			this.nextButton.Name = "nextButton";
			this.nextButton.OverImage = ((Image)(resources.GetObject("nextButton.OverImage")));
			this.nextButton.UpImage = ((Image)(resources.GetObject("nextButton.UpImage")));
			this.nextButton.UseVisualStyleBackColor = true;
			this.nextButton.Click += new EventHandler(this.NextButton_Click);
			// 
			// completeButton
			// 
			resources.ApplyResources(this.completeButton, "completeButton");
			this.completeButton.DisableCommonCursor = false;
			this.completeButton.DisableImage = null;
			this.completeButton.DownImage = ((Image)(resources.GetObject("completeButton.DownImage")));
			this.completeButton.Name = "completeButton";
			this.completeButton.OverImage = ((Image)(resources.GetObject("completeButton.OverImage")));
			this.completeButton.UpImage = ((Image)(resources.GetObject("completeButton.UpImage")));
			this.completeButton.UseVisualStyleBackColor = true;
			this.completeButton.Click += new EventHandler(this.CompleteButton_Click);
			// 
			// iconsPictureBox
			// 
			resources.ApplyResources(this.iconsPictureBox, "iconsPictureBox");
			this.iconsPictureBox.Name = "iconsPictureBox";
			this.iconsPictureBox.TabStop = false;
			// 
			// cancelButton
			// 
			resources.ApplyResources(this.cancelButton, "cancelButton");
			this.cancelButton.DialogResult = DialogResult.Cancel;
			this.cancelButton.DisableCommonCursor = false;
			this.cancelButton.DisableImage = null;
			this.cancelButton.DownImage = ((Image)(resources.GetObject("cancelButton.DownImage")));
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.OverImage = ((Image)(resources.GetObject("cancelButton.OverImage")));
			this.cancelButton.UpImage = ((Image)(resources.GetObject("cancelButton.UpImage")));
			this.cancelButton.UseVisualStyleBackColor = true;
			this.cancelButton.Click += new EventHandler(this.imageButton1_Click);
			// 
			// readButton
			// 
			resources.ApplyResources(this.readButton, "readButton");
			this.readButton.DisableCommonCursor = false;
			this.readButton.DisableImage = null;
			this.readButton.DownImage = ((Image)(resources.GetObject("readButton.DownImage")));
			this.readButton.Name = "readButton";
			this.readButton.OverImage = ((Image)(resources.GetObject("readButton.OverImage")));
			this.readButton.UpImage = ((Image)(resources.GetObject("readButton.UpImage")));
			this.readButton.UseVisualStyleBackColor = true;
			this.readButton.Click += new EventHandler(this.readButton_Click);
			// 
			// saveButton
			// 
			resources.ApplyResources(this.saveButton, "saveButton");
			this.saveButton.DisableCommonCursor = false;
			this.saveButton.DisableImage = null;
			this.saveButton.DownImage = ((Image)(resources.GetObject("saveButton.DownImage")));
			this.saveButton.Name = "saveButton";
			this.saveButton.OverImage = ((Image)(resources.GetObject("saveButton.OverImage")));
			this.saveButton.UpImage = ((Image)(resources.GetObject("saveButton.UpImage")));
			this.saveButton.UseVisualStyleBackColor = true;
			this.saveButton.Click += new EventHandler(this.saveButton_Click);
			// 
			// step5Picture
			// 
			resources.ApplyResources(this.step5Picture, "step5Picture");
			this.step5Picture.Name = "step5Picture";
			this.step5Picture.TabStop = false;
			// 
			// step4Picture
			// 
			resources.ApplyResources(this.step4Picture, "step4Picture");
			this.step4Picture.Name = "step4Picture";
			this.step4Picture.TabStop = false;
			// 
			// step3Picture
			// 
			resources.ApplyResources(this.step3Picture, "step3Picture");
			this.step3Picture.Name = "step3Picture";
			this.step3Picture.TabStop = false;
			// 
			// step2Picture
			// 
			resources.ApplyResources(this.step2Picture, "step2Picture");
			this.step2Picture.Name = "step2Picture";
			this.step2Picture.TabStop = false;
			// 
			// step1Picture
			// 
			resources.ApplyResources(this.step1Picture, "step1Picture");
			this.step1Picture.Name = "step1Picture";
			this.step1Picture.TabStop = false;
			// 
			// step1Picture_f2
			// 
			resources.ApplyResources(this.step1Picture_f2, "step1Picture_f2");
			this.step1Picture_f2.BackColor = SystemColors.Control;
			this.step1Picture_f2.Name = "step1Picture_f2";
			this.step1Picture_f2.TabStop = false;
			// 
			// step2Picture_f2
			// 
			resources.ApplyResources(this.step2Picture_f2, "step2Picture_f2");
			this.step2Picture_f2.Name = "step2Picture_f2";
			this.step2Picture_f2.TabStop = false;
			// 
			// step3Picture_f2
			// 
			resources.ApplyResources(this.step3Picture_f2, "step3Picture_f2");
			this.step3Picture_f2.Name = "step3Picture_f2";
			this.step3Picture_f2.TabStop = false;
			// 
			// step4Picture_f2
			// 
			resources.ApplyResources(this.step4Picture_f2, "step4Picture_f2");
			this.step4Picture_f2.Name = "step4Picture_f2";
			this.step4Picture_f2.TabStop = false;
			// 
			// step5Picture_f2
			// 
			resources.ApplyResources(this.step5Picture_f2, "step5Picture_f2");
			this.step5Picture_f2.Name = "step5Picture_f2";
			this.step5Picture_f2.TabStop = false;
			// 
			// GraphNaviForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.None;
			this.CancelButton = this.cancelButton;
			this.Controls.Add(this.step5Picture_f2);
			this.Controls.Add(this.step4Picture_f2);
			this.Controls.Add(this.step3Picture_f2);
			this.Controls.Add(this.step2Picture_f2);
			this.Controls.Add(this.step1Picture_f2);
			this.Controls.Add(this.readButton);
			this.Controls.Add(this.saveButton);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.iconsPictureBox);
			this.Controls.Add(this.nextButton);
			this.Controls.Add(this.prevButton);
			this.Controls.Add(this.completeButton);
			this.Controls.Add(this.step5Picture);
			this.Controls.Add(this.step4Picture);
			this.Controls.Add(this.step3Picture);
			this.Controls.Add(this.step2Picture);
			this.Controls.Add(this.step1Picture);
			this.DoubleBuffered = true;
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "GraphNaviForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.FormClosing += new FormClosingEventHandler(this.GraphNaviForm_FormClosing);
			this.Load += new EventHandler(this.GraphNaviForm_Load);
			((ISupportInitialize)(this.iconsPictureBox)).EndInit();
			((ISupportInitialize)(this.step5Picture)).EndInit();
			((ISupportInitialize)(this.step4Picture)).EndInit();
			((ISupportInitialize)(this.step3Picture)).EndInit();
			((ISupportInitialize)(this.step2Picture)).EndInit();
			((ISupportInitialize)(this.step1Picture)).EndInit();
			((ISupportInitialize)(this.step1Picture_f2)).EndInit();
			((ISupportInitialize)(this.step2Picture_f2)).EndInit();
			((ISupportInitialize)(this.step3Picture_f2)).EndInit();
			((ISupportInitialize)(this.step4Picture_f2)).EndInit();
			((ISupportInitialize)(this.step5Picture_f2)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private string openFilePath = "";
	
		public GraphNaviForm(Size outputSize, GraphData data = null, string fontFace = "", int fontSize = 0) {
			this.InitializeComponent();
			TransitionRect = new Rectangle(new Point(0, animationTop), new Size(ClientRectangle.Width, animationHeight));
			OutputSize = outputSize;

			editMode = data != null;

			if (data != null) {
				GraphData = (GraphData) data.Clone();
				// The bitmap is thrown away and Draw's result is ignored; only the call itself
				// matters here.
				using (Bitmap bmp = new Bitmap(OutputSize.Width, OutputSize.Height))
				using (Graphics gra = Graphics.FromImage(bmp)) {
					GraphData.Draw(gra, new Rectangle(Point.Empty, OutputSize), false);
				}
			}
			else {
				GraphData = new GraphData();
			}
			// These overrides are applied after the clone, so they replace the font stored in the
			// passed data. An empty face or a size of 0 or less keeps it.
			if (!string.IsNullOrEmpty(fontFace)) {
				GraphData.FontFace = fontFace;
			}
			if (fontSize > 0) {
				GraphData.FontSize = fontSize;
			}
		}

		internal GraphData GraphData { get; set; }

		internal Size OutputSize { get; set; }

		/// <summary>
		/// Composition jumps from SetBase to SetDetailComposit. Radar, Histogram and
		/// PopulationPyramid jump from InputData straight to SetDetail and skip SetBase. All other
		/// moves use the base order.
		/// </summary>
		internal override int NextPageID {
			get {
				//組み合わせのときは分岐
				if (this.GraphData != null && this.GraphData.GraphType == GraphData.GraphObjectType.Composition) {
					if (currentPageID == (int)GraphPage.SetBase) {
						return (int)GraphPage.SetDetailComposit;
					}
				}
				//レーダーとヒストグラムと人口ピラミッドのとき分岐
				else if (this.GraphData != null
					&& (this.GraphData.GraphType == GraphData.GraphObjectType.Radar
					|| this.GraphData.GraphType == GraphData.GraphObjectType.Histogram
					|| this.GraphData.GraphType == GraphData.GraphObjectType.PopulationPyramid)) {
					if (currentPageID == (int)GraphPage.InputData) {
						return (int)GraphPage.SetDetail;
					}
				}
				
				return base.NextPageID;
			}
		}

		/// <summary>
		/// This mirrors NextPageID so that Back retraces the same branches.
		/// </summary>
		internal override int PrevPageID {
			get {
				//組み合わせのときは分岐
				if (this.GraphData != null && this.GraphData.GraphType == GraphData.GraphObjectType.Composition) {
					if (currentPageID == (int)GraphPage.SetDetailComposit) {
						return (int)GraphPage.SetBase;
					}
				}
				//レーダーとヒストグラムと人口ピラミッドのとき分岐
				else if (this.GraphData != null 
					&& (this.GraphData.GraphType == GraphData.GraphObjectType.Radar
					|| this.GraphData.GraphType == GraphData.GraphObjectType.Histogram
					|| this.GraphData.GraphType == GraphData.GraphObjectType.PopulationPyramid)) {
					if (currentPageID == (int)GraphPage.SetDetail) {
						return (int) GraphPage.InputData;
					}
				}

				return base.PrevPageID;
			}
		}

		/// <summary>
		/// Table ends at InputData, and Composition ends at SetDetailComposit. Every other type
		/// ends at SetDetail, so it never reaches SetDetailComposit, which follows it in the enum.
		/// </summary>
		internal override bool IsLastPage {
			get {
				//項目が表のときは分岐
				if (this.GraphData != null && this.GraphData.GraphType == GraphData.GraphObjectType.Table) {
					return currentPageID == (int)GraphPage.InputData;
				}
				else if (this.GraphData != null && this.GraphData.GraphType == GraphData.GraphObjectType.Composition) {
					return currentPageID == (int)GraphPage.SetDetailComposit;
				}

				return currentPageID == (int)GraphPage.SetDetail;
			}
		}

		internal GraphPage InitialPage {
			get {
				if (this.GraphData != null && this.editMode == true) {
					//グラフの復元
					return (GraphPage) this.GraphData.SavePageIndex;
				}
				else {
					// 新規作成
					return GraphPage.SelectGraph;
				}
			}
		}

		protected override SequentialNaviPage CreatePage(int pageID) {
			switch ((GraphPage)pageID) {
				case GraphPage.SelectGraph: return new SelectGraphPage();
				case GraphPage.InputItem: return new InputItemPage();
				case GraphPage.InputData: return new InputDataPage();
				case GraphPage.SetBase: return new SetBasePage();
				case GraphPage.SetDetail: return new SetDetailPage();
				case GraphPage.SetDetailComposit: return new SetDetailCompositPage();
			}
			return base.CreatePage(pageID);
		}

		private void GraphNaviForm_Load(object sender, EventArgs e) {
			ClientSize = new Size(1018, 702);

			ShowPage((int) InitialPage);
			UpdateStepState();
			UpdateCtrlState();
		}

		private void UpdateStepState() {
			step1Picture_f2.Visible = currentPageID == (int)GraphPage.SelectGraph;
			step2Picture_f2.Visible = currentPageID == (int)GraphPage.InputItem;
			step3Picture_f2.Visible = currentPageID == (int)GraphPage.InputData;
			step4Picture_f2.Visible = currentPageID == (int)GraphPage.SetBase;
			// There are six pages but five step pictures, so both detail pages light step 5.
			step5Picture_f2.Visible = (currentPageID == (int)GraphPage.SetDetail || currentPageID == (int)GraphPage.SetDetailComposit);
		}

		private void PrevButton_Click(object sender, EventArgs e) {
			OnPrevButtonClicked();
			UpdateStepState();
			UpdateCtrlState();
			
		}

		private void NextButton_Click(object sender, EventArgs e) {
			OnNextButtonClicked();
			UpdateStepState();
			UpdateCtrlState();
		}

		private void CompleteButton_Click(object sender, EventArgs e) {
			// The current page can veto completion. The graph must draw successfully before OK is
			// returned.
			if (!CurPage.OnCompButtonClicked())
				return;

			// 仕上げとして、呼び出し元に保存するグラフを再現する。
			using (Bitmap bmp = new Bitmap(OutputSize.Width, OutputSize.Height))
			using (Graphics gra = Graphics.FromImage(bmp)) {
				if (!GraphData.Draw(gra, new Rectangle(Point.Empty, OutputSize), false)) {
					MsgBox.Warning("グラフを描画できません。\n最初からグラフを作り直してください。".Kana("グラフがつくれません。\nはじめからグラフを作り直してください。"));
					return;
				}
			}
			// Storing the page lets a reopened graph start where it was finished.
			GraphData.SavePageIndex = currentPageID;
			// This is set before Close so that FormClosing skips the exit confirmation.
			compFlag = true;
			DialogResult = DialogResult.OK;
			Close();
		}

		private void imageButton1_Click(object sender, EventArgs e) {
			this.Close();
		}

		private void readButton_Click(object sender, EventArgs e) {
			string filter = "グラフナビファイル(*.qgg)|*.qgg";

			using (var dlg = CubeFileDialog.CreateOpenFileDialog(filter)) {
				if (dlg.ShowDialog() == DialogResult.OK) {
					// 拡張子チェック
					this.openFilePath = dlg.FileName;
					var ext = System.IO.Path.GetExtension(openFilePath);
					// The comparison ignores case.
					if (string.Compare(".qgg", ext, true) != 0) {
						MsgBox.Warning("この形式には対応していません。".Kana("この形式は使えません。"));
						this.openFilePath = "";
						return;
					}
					try {
						// The file is read once into a scratch copy, so a damaged one leaves the current data as it was.
						ChunkSerializer.Unserialize(openFilePath, GraphUtility.FilePrefix, new GraphData());
						LoadData(openFilePath);
					}
					catch (Exception ex) {
						MsgBox.Warning(ex.Message);
						this.openFilePath = "";
					}
				}
			}
		}

		private void saveButton_Click(object sender, EventArgs e) {
			string filter = "グラフナビファイル(*.qgg)|*.qgg";
			string defname = "グラフ";

			// The last opened file, or an empty string, seeds the save dialog.
			using (var dlg = CubeFileDialog.CreateSaveFileDialog(openFilePath, defname, filter)) {
				if (dlg.ShowDialog() == DialogResult.OK) {
					var filepath = dlg.FileName;
					Save(filepath);
				}
			}
		}

		private void UpdateCtrlState() {
			prevButton.Visible = !IsFirstPage;
			nextButton.Visible = !IsLastPage;
			completeButton.Visible = IsLastPage;
			nextButton.SetBlink(IsFirstPage);
		}

		private bool Save(string path) {

			using (var wc = new WaitCursor()) {
				try {
					// 描画ページ番号を設定する
					GraphData.SavePageIndex = currentPageID;

					// データを保存する
					ChunkSerializer.Serialize(path, GraphUtility.FilePrefix, GraphData);
				}
				catch (Exception e) {
					MsgBox.Warning(e.Message);
					// A failed write may leave a partial file, so it is removed. Errors while
					// deleting are ignored.
					try {
						System.IO.File.Delete(path);
					}
					catch (Exception) { }
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// The file is read into the existing GraphData. Cached pages are then disposed and cleared
		/// so they are rebuilt from the loaded data, starting at the saved page. Read errors are
		/// not caught here.
		/// </summary>
		private void LoadData(string path) {
			// データを読み込む
			ChunkSerializer.Unserialize(path, GraphUtility.FilePrefix, GraphData);

			// ページを初期化する
			foreach (var page in pages) {
				page.Value.Dispose();
			}
			pages.Clear();
			ShowPage(GraphData.SavePageIndex);

			UpdateStepState();
			UpdateCtrlState();
		}

		private void GraphNaviForm_FormClosing(object sender, FormClosingEventArgs e) {

			// Cancel and the close box reach this as well. Choosing Yes records the current page;
			// No keeps the form open.
			if (compFlag == false) {
				if (MsgBox.Question("グラフナビを終了します。\nよろしいですか？".Kana("グラフナビを終わります。\nよろしいですか？"),
					false, MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
					GraphData.SavePageIndex = currentPageID;
				}
				else {
					e.Cancel = true;
				}
			}
		}


	}
}

/*
 * Turns the generic wizard into three fixed steps (photo selection, print settings, preview) whose
 * IDs come from IndexPrintNaviPage. It also holds the state the pages share: the print targets,
 * the IndexPrint manager and the chosen layout preset. Each navigation button first delegates to
 * the base class, then refreshes the step title and which of Back, Next and Print are visible.
 */
using TelbeRo.Common.File;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TelbeRo.Cube.Common.Pocket
{
	public partial class IndexPrintForm : TelbeRo.Common.Forms.SequentialNaviForm
	{
		const int animationHeight = 411;
		const int animationTop = 47;
		private string folderPath = "";
		FileThumbnailers thumbnailers = new FileThumbnailers();
		HashSet<string> extensionList = new HashSet<string>();

		public IndexPrintForm(string folderPath, FileThumbnailers thumbnailers, HashSet<string> extensionList, bool isSozai = false)
		{
			InitializeComponent();
			// Slide animations cover a strip that starts 47 pixels down, is 411 pixels high and
			// spans the client width.
			TransitionRect = new Rectangle(new Point(0, animationTop), new Size(this.ClientRectangle.Width, animationHeight));
			this.folderPath = folderPath;
			this.thumbnailers = thumbnailers;
			this.extensionList = extensionList;
			this.isSozai = isSozai;
			indexPrintManager = new IndexPrint(thumbnailers);
			this.PrintTargets = new PrintTargetInfos();
		}

		private bool isSozai;
		internal PrintTargetInfos PrintTargets { get; set; }
		// 印刷
		private IndexPrint indexPrintManager;
		internal IndexPrint IndexPrintManager
		{
			get { return indexPrintManager; }
		}
		// LayoutPreset
		private IndexPrintPreset layoutPreset;
		internal IndexPrintPreset LayoutPreset
		{
			get { return layoutPreset; }
			set { layoutPreset = value; }
		}
		internal override bool IsLastPage
		{
			get
			{
				// Preview has value 2, so page 2 is the last page. Next from page 2 would ask for
				// ID 3, which CreatePage does not build.
				return currentPageID == (int)IndexPrintNaviPage.Preview;
			}
		}
		protected override TelbeRo.Common.Forms.SequentialNaviPage CreatePage(int pageID)
		{
			switch (pageID)
			{
				case (int)IndexPrintNaviPage.SelectPhoto:
					return new SelectPhotoPage(folderPath, thumbnailers, extensionList, isSozai);
				case (int)IndexPrintNaviPage.PrintSetting:
					return new PrintSettingPage();
				case (int)IndexPrintNaviPage.Preview:
					return new PreviewPage();
				default:
					break;
			}
			// Any other ID falls through to the base, which returns null, so ShowPage does not
			// switch pages.
			return base.CreatePage(pageID);
		}

		/// <summary>
		/// Member order sets the step order: SelectPhoto=0, PrintSetting=1, Preview=2. This matches
		/// the base's +1/-1 navigation.
		/// </summary>
		internal enum IndexPrintNaviPage
		{
			SelectPhoto,
			PrintSetting,
			Preview
		}

		private void IndexPrintForm_Load(object sender, EventArgs e)
		{
			// 最初のページは 0
			ShowPage(0);
			UpdateStepState();
			UpdateCtrlState();
		}

		/// <summary>
		/// For example, on page 0 Back is hidden, and on page 2 Next is hidden and Print is shown.
		/// </summary>
		private void UpdateCtrlState()
		{
			backButton.Visible = !IsFirstPage;
			nextButton.Visible = !IsLastPage;
			printButton.Visible = IsLastPage;
		}

		private void backButton_Click(object sender, EventArgs e)
		{
			OnPrevButtonClicked();
			UpdateStepState();
			UpdateCtrlState();
		}

		private void nextButton_Click(object sender, EventArgs e)
		{
			// If the page blocked the move, currentPageID is unchanged and the refresh below
			// redraws the same step.
			OnNextButtonClicked();
			UpdateStepState();
			UpdateCtrlState();
		}

		// 印刷
		private void printButton_Click(object sender, EventArgs e)
		{
			// Closes the form only if the current page's OnCompButtonClicked returns true.
			OnCompButtonClicked();
		}

		private void UpdateStepState()
		{
			switch (currentPageID)
			{
				case (int)IndexPrintNaviPage.SelectPhoto:
					naviTitleLabel.Text = "画像の選択".Kana("がぞうをえらぶ");
					break;
				case (int)IndexPrintNaviPage.PrintSetting:
					naviTitleLabel.Text = "サムネイルの形式と用紙の選択".Kana("サムネイルの形式と用紙をえらぶ");
					break;
				case (int)IndexPrintNaviPage.Preview:
					naviTitleLabel.Text = "プレビューの確認と印刷部数の設定".Kana("プレビューのかくにんといんさつ部数を決める");
					break;
				default:
					break;
			}

		}
	}
}

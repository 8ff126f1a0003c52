/*
 * Lets the user pick a paper size (A4, A5 or B5) and a grid of images per sheet, and writes both
 * into the owning form's IndexPrint manager and LayoutPreset. Each radio button's Tag holds the
 * preset for its grid on the current paper. A paper change therefore rewrites the tags and
 * reapplies the preset of the checked button. After every change the page reads back the manager's
 * ImageSize and shows it in the size labels.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TelbeRo.Cube.Common.Pocket
{
	// 印刷設定画面
	public partial class PrintSettingPage : IndexPrintPage
	{
		public PrintSettingPage()
		{
			InitializeComponent();
		}

		private void PrintSettingPage_Load(object sender, EventArgs e)
		{
			// 初期値PicSize(A4 4x6)
			paperSizeComboBox.SelectedIndex = 0;
			// Setting SelectedIndex to 0 has already raised SelectedIndexChanged. The tags must be
			// set before any radio button is checked: checking one raises RadioBtn_CheckedChanged,
			// which unboxes Tag to IndexPrintPreset, and that unboxing fails on a null Tag.
			UpdateRadioTag();
			// Raises RadioBtn_CheckedChanged, which applies the A4 4x6 preset to the manager
			// before the explicit settings below.
			_4x6RadioBtn.Checked = true;
			this.IndexPrintForm.IndexPrintManager.PaperKind = System.Drawing.Printing.PaperKind.A4;
			this.IndexPrintForm.IndexPrintManager.ImageCountPerPaper = new Size(4, 6);
			// _4x6PictureBox
			ComponentResourceManager resources = new ComponentResourceManager(typeof(PrintSettingPage));
			// typePictureBox reuses the resource image stored for the matching grid thumbnail.
			typePictureBox.Image = ((System.Drawing.Image)(resources.GetObject("_4x6PictureBox.Image")));
			UpdateImageSize();
		}

		private void paperSizeComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			switch (paperSizeComboBox.SelectedIndex)
			{
				case 0:
					this.IndexPrintForm.IndexPrintManager.PaperKind = System.Drawing.Printing.PaperKind.A4;
					break;
				case 1:
					this.IndexPrintForm.IndexPrintManager.PaperKind = System.Drawing.Printing.PaperKind.A5;
					break;
				case 2:
					this.IndexPrintForm.IndexPrintManager.PaperKind = System.Drawing.Printing.PaperKind.B5;
					break;
			}
			// LayoutRadio
			UpdateRadioTag();
			// PrintData
			if (groupBox1.GetCheckedRadioButtonTag() != null)
			{
				// Reapplies the grid that is currently checked, using the new paper's preset. For
				// example, with 2x4 checked, choosing A5 gives A5P_8.
				this.IndexPrintForm.LayoutPreset = (IndexPrintPreset)groupBox1.GetCheckedRadioButtonTag();
				this.IndexPrintForm.IndexPrintManager.SelectPreset(this.IndexPrintForm.LayoutPreset, this.IndexPrintForm.PrintTargets.FilePathList.ToArray());
			}
			UpdateImageSize();
		}

		private void RadioBtn_CheckedChanged(object sender, EventArgs e)
		{
			// 更新
			RadioButton rbButton = (RadioButton)sender;
			// CheckedChanged fires both for the button losing the check and for the one gaining
			// it. Only the newly checked button does the work, so the preset is applied once per
			// selection.
			if (!rbButton.Checked)
			{
				return;
			}
			// LayoutPreset
			ComponentResourceManager resources = new ComponentResourceManager(typeof(PrintSettingPage));
			if (_1x1RadioBtn.Checked)
			{
				// Radio buttons in groupBox1 are mutually exclusive, so only one branch sets the
				// grid size, the preset and the preview image.
				this.IndexPrintForm.IndexPrintManager.ImageCountPerPaper = new Size(1, 1);
				this.IndexPrintForm.LayoutPreset = (IndexPrintPreset)_1x1RadioBtn.Tag;
				typePictureBox.Image = ((System.Drawing.Image)(resources.GetObject("_1x1PictureBox.Image")));
			}
			if (_1x2RadioBtn.Checked)
			{
				this.IndexPrintForm.IndexPrintManager.ImageCountPerPaper = new Size(1, 2);
				this.IndexPrintForm.LayoutPreset = (IndexPrintPreset)_1x2RadioBtn.Tag;
				typePictureBox.Image = ((System.Drawing.Image)(resources.GetObject("_1x2PictureBox.Image")));
			}
			else if (_2x4RadioBtn.Checked)
			{
				this.IndexPrintForm.IndexPrintManager.ImageCountPerPaper = new Size(2, 4);
				this.IndexPrintForm.LayoutPreset = (IndexPrintPreset)_2x4RadioBtn.Tag;
				typePictureBox.Image = ((System.Drawing.Image)(resources.GetObject("_2x4PictureBox.Image")));
			}
			else if (_3x5RadioBtn.Checked)
			{
				this.IndexPrintForm.IndexPrintManager.ImageCountPerPaper = new Size(3, 5);
				this.IndexPrintForm.LayoutPreset = (IndexPrintPreset)_3x5RadioBtn.Tag;
				typePictureBox.Image = ((System.Drawing.Image)(resources.GetObject("_3x5PictureBox.Image")));
			}
			else if (_4x6RadioBtn.Checked)
			{
				this.IndexPrintForm.IndexPrintManager.ImageCountPerPaper = new Size(4, 6);
				this.IndexPrintForm.LayoutPreset = (IndexPrintPreset)_4x6RadioBtn.Tag;
				typePictureBox.Image = ((System.Drawing.Image)(resources.GetObject("_4x6PictureBox.Image")));
			}
			// PrintData
			this.IndexPrintForm.IndexPrintManager.SelectPreset(this.IndexPrintForm.LayoutPreset, this.IndexPrintForm.PrintTargets.FilePathList.ToArray());
			// Runs after SelectPreset so the labels show the size the manager computes for the new
			// preset.
			UpdateImageSize();
		}

		// サイズ反映
		private void UpdateImageSize()
		{
			SizeF _imageSize = this.IndexPrintForm.IndexPrintManager.ImageSize;
			// Each value is divided by 10 and shown with one decimal. For example, a height of 523
			// becomes "52.3".
			imageHeightLabel.Text = (_imageSize.Height / 10f).ToString("F1");
			imageWidthLabel.Text = (_imageSize.Width / 10f).ToString("F1");
		}

		// RadioTag更新
		private void UpdateRadioTag()
		{
			// The index follows the combo items: 0 is A4, 1 is A5, 2 is B5, the same mapping as
			// paperSizeComboBox_SelectedIndexChanged. Any other index leaves the tags as they
			// were.
			switch (paperSizeComboBox.SelectedIndex)
			{
				case 0:
					_1x1RadioBtn.Tag = IndexPrintPreset.A4P_1;
					_1x2RadioBtn.Tag = IndexPrintPreset.A4P_2;
					_2x4RadioBtn.Tag = IndexPrintPreset.A4P_8;
					_3x5RadioBtn.Tag = IndexPrintPreset.A4P_15;
					_4x6RadioBtn.Tag = IndexPrintPreset.A4P_24;
					break;

				case 1:
					_1x1RadioBtn.Tag = IndexPrintPreset.A5P_1;
					_1x2RadioBtn.Tag = IndexPrintPreset.A5P_2;
					_2x4RadioBtn.Tag = IndexPrintPreset.A5P_8;
					_3x5RadioBtn.Tag = IndexPrintPreset.A5P_15;
					_4x6RadioBtn.Tag = IndexPrintPreset.A5P_24;
					break;

				case 2:
					_1x1RadioBtn.Tag = IndexPrintPreset.B5P_1;
					_1x2RadioBtn.Tag = IndexPrintPreset.B5P_2;
					_2x4RadioBtn.Tag = IndexPrintPreset.B5P_8;
					_3x5RadioBtn.Tag = IndexPrintPreset.B5P_15;
					_4x6RadioBtn.Tag = IndexPrintPreset.B5P_24;
					break;

				default:
					break;
			}
		}
	}
}

/*
 * Shows two images side by side for comparison. Each image is loaded through FileThumbnailers at
 * up to 2000x2000 and drawn scaled into its own panel with a drop shadow. The constructor loads
 * the initial pair, Load fills the name boxes, and panel1_Layout splits the area into two equal
 * halves with a fixed gap. Each reference button opens a file dialog, filtered to extensions that
 * both the thumbnailers and pocketExtensions list, then replaces and repaints that side. The form
 * owns both images and disposes them when they are replaced and in Dispose.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using TelbeRo.Common.File;
using TelbeRo.Common.Shell;
using TelbeRo.Common.Forms;
using TelbeRo.Common.Drawing;


namespace TelbeRo.Cube.Common.Pocket
{
	/// <summary>
	/// 写真比較フォーム
	/// </summary>
	public class ImageCompareForm : Form
	{
		string displayName1 = "";
		string displayName2 = "";
		// シャドウ
		const int shadowRadius = 10;
		/// <summary>
		/// One shadow instance serves both panels, and its radius also sets the padding in
		/// DrawPanel.
		/// </summary>
		RectangularDropShadow shadow = new RectangularDropShadow(shadowRadius, 0.8f);
		FileThumbnailers thumbnailers;
		string directoryPath = "";
		string filter = "";
		/// <summary>
		/// Gap in pixels between the left and right halves, used by panel1_Layout.
		/// </summary>
		const int compCtrlInterval = 10;	// 比較対象間の余白
		Image thumbnail1, thumbnail2;
		/// <summary>
		/// Extensions that may appear in the file dialog filter, intersected with the thumbnailers'
		/// own list.
		/// </summary>
		HashSet<string> pocketExtensions = new HashSet<string>();

		#region コンポーネント メンバ
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label leftFileNameLabel;
		private System.Windows.Forms.Label rightFileNameLabel;
		private System.Windows.Forms.Button closeButton;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel rightPanel;
		private System.Windows.Forms.Panel leftPanel;
		private System.Windows.Forms.Button leftRefButton;
		private System.Windows.Forms.Button rightRefButton;
		private System.Windows.Forms.TextBox leftTextBox;
		private System.Windows.Forms.TextBox rightTextBox;
		private System.Windows.Forms.Panel rightHeadPanel;
		private System.Windows.Forms.Panel leftHeadPanel;
		#endregion

		/// <summary>
		/// Disposeメソッド（ここで後始末を行う）
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			// Both images belong to the form, so they are released here as well as when Reference
			// replaces them.
			if (thumbnail1 != null)
			{
				thumbnail1.Dispose();
			}
			if (thumbnail2 != null)
			{
				thumbnail2.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナ生成コード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// このメソッドの内容をコード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			var resources = new ComponentResourceManager(typeof(ImageCompareForm));
			label1 = new Label();
			leftFileNameLabel = new Label();
			rightFileNameLabel = new Label();
			closeButton = new Button();
			panel1 = new Panel();
			rightHeadPanel = new Panel();
			rightRefButton = new Button();
			rightTextBox = new TextBox();
			leftHeadPanel = new Panel();
			leftTextBox = new TextBox();
			leftRefButton = new Button();
			rightPanel = new Panel();
			leftPanel = new Panel();
			this.panel1.SuspendLayout();
			this.rightHeadPanel.SuspendLayout();
			this.leftHeadPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// leftFileNameLabel
			// 
			resources.ApplyResources(this.leftFileNameLabel, "leftFileNameLabel");
			this.leftFileNameLabel.Name = "leftFileNameLabel";
			// 
			// rightFileNameLabel
			// 
			resources.ApplyResources(this.rightFileNameLabel, "rightFileNameLabel");
			this.rightFileNameLabel.Name = "rightFileNameLabel";
			// 
			// closeButton
			// 
			resources.ApplyResources(this.closeButton, "closeButton");
			this.closeButton.DialogResult = DialogResult.Cancel;
			this.closeButton.Name = "closeButton";
			this.closeButton.UseVisualStyleBackColor = true;
			this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
			// 
			// panel1
			// 
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Controls.Add(this.rightHeadPanel);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.leftHeadPanel);
			this.panel1.Controls.Add(this.rightPanel);
			this.panel1.Controls.Add(this.leftPanel);
			this.panel1.Name = "panel1";
			this.panel1.Layout += new System.Windows.Forms.LayoutEventHandler(this.panel1_Layout);
			// 
			// rightHeadPanel
			// 
			resources.ApplyResources(this.rightHeadPanel, "rightHeadPanel");
			this.rightHeadPanel.Controls.Add(this.rightRefButton);
			this.rightHeadPanel.Controls.Add(this.rightFileNameLabel);
			this.rightHeadPanel.Controls.Add(this.rightTextBox);
			this.rightHeadPanel.Name = "rightHeadPanel";
			// 
			// rightRefButton
			// 
			resources.ApplyResources(this.rightRefButton, "rightRefButton");
			this.rightRefButton.Name = "rightRefButton";
			this.rightRefButton.UseVisualStyleBackColor = true;
			this.rightRefButton.Click += new System.EventHandler(this.rightRefButton_Click);
			// 
			// rightTextBox
			// 
			resources.ApplyResources(this.rightTextBox, "rightTextBox");
			this.rightTextBox.Name = "rightTextBox";
			this.rightTextBox.ReadOnly = true;
			// 
			// leftHeadPanel
			// 
			resources.ApplyResources(this.leftHeadPanel, "leftHeadPanel");
			this.leftHeadPanel.Controls.Add(this.leftTextBox);
			this.leftHeadPanel.Controls.Add(this.leftRefButton);
			this.leftHeadPanel.Controls.Add(this.leftFileNameLabel);
			this.leftHeadPanel.Name = "leftHeadPanel";
			// 
			// leftTextBox
			// 
			resources.ApplyResources(this.leftTextBox, "leftTextBox");
			this.leftTextBox.Name = "leftTextBox";
			this.leftTextBox.ReadOnly = true;
			// 
			// leftRefButton
			// 
			resources.ApplyResources(this.leftRefButton, "leftRefButton");
			this.leftRefButton.Name = "leftRefButton";
			this.leftRefButton.UseVisualStyleBackColor = true;
			this.leftRefButton.Click += new System.EventHandler(this.leftRefButton_Click);
			// 
			// rightPanel
			// 
			resources.ApplyResources(this.rightPanel, "rightPanel");
			this.rightPanel.BackColor = System.Drawing.SystemColors.AppWorkspace;
			this.rightPanel.BorderStyle = BorderStyle.FixedSingle;
			this.rightPanel.Name = "rightPanel";
			this.rightPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.rightPanel_Paint);
			this.rightPanel.Resize += new System.EventHandler(this.rightPanel_Resize);
			// 
			// leftPanel
			// 
			resources.ApplyResources(this.leftPanel, "leftPanel");
			this.leftPanel.BackColor = System.Drawing.SystemColors.AppWorkspace;
			this.leftPanel.BorderStyle = BorderStyle.FixedSingle;
			this.leftPanel.Name = "leftPanel";
			this.leftPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.leftPanel_Paint);
			this.leftPanel.Resize += new System.EventHandler(this.leftPanel_Resize);
			// 
			// ImageCompareForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.closeButton;
			this.Controls.Add(this.closeButton);
			this.Controls.Add(this.panel1);
			this.DoubleBuffered = true;
			this.MinimizeBox = false;
			this.Name = "ImageCompareForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.ImageCompareForm_Load);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.rightHeadPanel.ResumeLayout(false);
			this.rightHeadPanel.PerformLayout();
			this.leftHeadPanel.ResumeLayout(false);
			this.leftHeadPanel.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// 比較画像のパスを設定するコンストラクタ
		/// </summary>
		public ImageCompareForm(string filePath1, string filePath2, string displayName1, string displayName2, FileThumbnailers thumbnailers, string directoryPath,
								HashSet<string> pocketExtensions)
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			this.thumbnailers = thumbnailers;
			this.pocketExtensions = pocketExtensions;
			this.directoryPath = directoryPath;
			this.displayName1 = displayName1;
			this.displayName2 = displayName2;

			// A null or empty path leaves that side's image null, so DrawPanel draws nothing there
			// and Load leaves its name box empty.
			if (!string.IsNullOrEmpty(filePath1))
			{
				// 最大2000x2000のサイズで画像作成
				thumbnail1 = thumbnailers.CreateThumbnail(filePath1, new Size(2000, 2000), false);
			}
			if (!string.IsNullOrEmpty(filePath2))
			{
				// 最大2000x2000のサイズで画像作成
				thumbnail2 = thumbnailers.CreateThumbnail(filePath2, new Size(2000, 2000), false);
			}
		}


		/// <summary>
		/// フォームの初期化処理
		/// </summary>
		void ImageCompareForm_Load(object sender, System.EventArgs e)
		{
			// A name is shown only for a side whose image actually loaded.
			if (thumbnail1 != null)
			{
				leftTextBox.Text = displayName1;
			}
			if (thumbnail2 != null)
			{
				rightTextBox.Text = displayName2;
			}

			leftPanel.SetDoubleBuffered(true);
			rightPanel.SetDoubleBuffered(true);
		}


		#region コントロールイベント

		/// <summary>
		/// 閉じるボタンを押したときの処理
		/// </summary>
		private void closeButton_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// panel1のレイアウトサイズ変更時処理
		/// </summary>
		private void panel1_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
		{
			// Example: a panel width of 810 gives halfWidth 400, and the right half starts at 410,
			// leaving the 10 px gap.
			var halfWidth = (panel1.Width - compCtrlInterval) / 2;

			// 左右のID名とファイル名入力エリアのサイズ調整
			leftPanel.Width = leftHeadPanel.Width = halfWidth;
			leftPanel.Height = panel1.Height - leftPanel.Top;
			rightPanel.Width = rightHeadPanel.Width = halfWidth;
			rightPanel.Height = panel1.Height - rightPanel.Top;
			rightPanel.Left = panel1.Width - halfWidth;
			rightHeadPanel.Left = rightPanel.Left;
			leftTextBox.Left = rightTextBox.Left = leftFileNameLabel.Width + 5;
			// The text box width is what remains after the label, 10 px of spacing and the button,
			// capped at 70% of the half; both sides use the left side's measurements.
			var width = halfWidth - (leftFileNameLabel.Width + 10 + leftRefButton.Width);
			leftTextBox.Width = rightTextBox.Width = Math.Min(width, (int)(halfWidth * 0.7));
			leftRefButton.Left = rightRefButton.Left = leftTextBox.Left + leftTextBox.Width + 5;
		}

		/// <summary>
		/// 左パネルのPaint時処理
		/// </summary>
		private void leftPanel_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			//画像描画
			DrawPanel(e.Graphics, thumbnail1, leftPanel.ClientRectangle, leftPanel);
		}

		/// <summary>
		/// 右パネルのPaint時処理
		/// </summary>
		private void rightPanel_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			//画像描画
			DrawPanel(e.Graphics, thumbnail2, rightPanel.ClientRectangle, rightPanel);
		}

		/// <summary>
		/// 指定したパネルに画像を描画する
		/// </summary>
		void DrawPanel(Graphics g, Image thumbnail, Rectangle panelRect, Panel target)
		{
			// Does nothing for a side that has no image.
			if (thumbnail != null)
			{
				// ResetClip lets Clear cover the whole panel even when only part was invalidated,
				// because the image position depends on the full client size.
				g.ResetClip();
				g.Clear(target.BackColor);
				var orgInterpolationMode = g.InterpolationMode;
				var orgSmoothing = g.SmoothingMode;

				// パディング
				var padding = shadowRadius;

				// パディングを考慮したクライアント領域
				var clientRect = panelRect.Deflate(shadowRadius + padding);

				// 画像の配置領域を求める
				var drawRect = TelbeRo.Common.Utility.GetMaxRect(clientRect, thumbnail.Size, true);

				// シャドウの描画範囲を計算
				var shadowRect = drawRect;
				// The shadow extends padding pixels beyond the image on every side.
				shadowRect.Inflate(padding, padding);

				// シャドウ
				shadow.Render(g, shadowRect);

				// The white fill is one pixel larger than the shadow area and sits behind the
				// image, leaving an 11 px white border around it.
				shadowRect.Inflate(1, 1);
				g.FillRectangle(Brushes.White, shadowRect);

				// 画像
				g.InterpolationMode = InterpolationMode.HighQualityBicubic;
				g.SmoothingMode = SmoothingMode.HighQuality;
				g.DrawImage(thumbnail, drawRect);

				// 補間モードを元に戻す
				g.InterpolationMode = orgInterpolationMode;
				g.SmoothingMode = orgSmoothing;
			}
		}


		/// <summary>
		/// ペインのサイズが変更された時の処理
		/// </summary>
		private void leftPanel_Resize(object sender, System.EventArgs e)
		{
			//クライアント領域が変わったので再描画
			leftPanel.Invalidate();
		}

		/// <summary>
		/// ペインのサイズが変更された時の処理
		/// </summary>
		private void rightPanel_Resize(object sender, System.EventArgs e)
		{
			//クライアント領域が変わったので再描画
			rightPanel.Invalidate();
		}

		/// <summary>
		/// 左参照ボタンを押した時の処理
		/// </summary>
		private void leftRefButton_Click(object sender, EventArgs e)
		{
			Reference(ref thumbnail1, leftTextBox, leftPanel);
		}

		/// <summary>
		/// 右参照ボタンを押した時の処理
		/// </summary>
		private void rightRefButton_Click(object sender, EventArgs e)
		{
			Reference(ref thumbnail2, rightTextBox, rightPanel);
		}

		/// <summary>
		/// 指定したパネルの画像を再描画する
		/// </summary>
		private void Reference(ref Image thumbnail, TextBox textBox, Panel panel)
		{
			// Builds the filter once, shows the dialog starting in directoryPath, and on OK loads
			// the chosen file. If loading fails it warns and keeps the old image and name.
			// Otherwise it disposes the old image, stores the new one through ref into the form's
			// field, shows a name and repaints.
			MakeFilter();

			using (var dlg = CubeFileDialog.CreateOpenFileDialog(filter))
			{
				dlg.InitialDirectory = directoryPath;
				dlg.FileThumbnailers = thumbnailers;
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					Image image = null;

					image = thumbnailers.CreateThumbnail(dlg.FileName, new Size(2000, 2000), false);
					if (image != null)
					{
						if (thumbnail != null)
						{
							thumbnail.Dispose();
						}
						thumbnail = image;
					}
					else
					{
						MsgBox.Warning("ファイルが壊れています。".Kana("ファイルがこわれています。"));
						return;
					}

					//画像フォルダの相対パスをテキストボックス表示
					try
					{
						if (!string.IsNullOrEmpty(dlg.FileName))
						{
							// Prefers the display name from Pidl and falls back to the bare file
							// name when no Pidl is returned or the call throws.
							using (var pidl = Pidl.CreateFromFilePath(dlg.FileName))
							{
								if (pidl != null)
								{
									textBox.Text = pidl.DisplayName;
								}
								else
								{
									textBox.Text = Path.GetFileName(dlg.FileName);
								}
							}
						}
					}
					catch (Exception)
					{
						textBox.Text = Path.GetFileName(dlg.FileName);
					}

					//画像を再描画
					panel.Invalidate();
				}
			}
		}

		/// <summary>
		/// Built on first use and cached in filter. Without thumbnailer extensions a fixed list is
		/// used; otherwise each extension also in pocketExtensions becomes "*"+ext, joined with
		/// semicolons. Example: .jpg and .png give "*.jpg;*.png", which becomes
		/// "(*.jpg;*.png)|*.jpg;*.png", and the label is then put in front.
		/// </summary>
		void MakeFilter()
		{
			if (string.IsNullOrEmpty(this.filter))
			{
				// オタマジャクシ対応画像で絞る
				if (thumbnailers.Extensions.Length <= 0)
				{
					this.filter = "*.jpg;*.jpeg;*.png;*.bmp;*.gif;*.emf;*.wmf;*.qgx";
				}
				else
				{
					this.filter = string.Join(";", thumbnailers.Extensions.Where(ext => pocketExtensions.Contains(ext)).Select(ext => "*" + ext));
				}

				// Windows標準のOpenFileDialogはフィルタのフォーマットに対する制約が厳しいため、２個目以降のプロパティ表示に対応できない。
				// そのため、いったん「ファイルの種類」をすべて含む形でフィルタを設定し、さらに「ファイルの種類」の最初のみを表示することで対応する。
				this.filter = string.Format("({0})|{0}", filter);
				this.filter = "対応している形式".Kana("たいおうしているファイル") + filter;
			}
		}
		#endregion
	}
}

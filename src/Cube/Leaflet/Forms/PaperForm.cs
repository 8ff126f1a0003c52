/*
 * Dialog for choosing a page's paper size, orientation and fold mode with a live preview. OnLoad
 * tags each radio button with the value it stands for, checks the buttons matching the Page, and
 * hooks every check change to UpdatePreview. PaperSize and FoldMode read the checked tags back.
 * UpdatePreview renders a scaled sheet with shadow, frame, fold lines and the page's draw objects
 * into a fresh bitmap.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using TelbeRo.Common.Drawing;
using TelbeRo.Cube.Leaflet.Projects;
using System.Drawing.Drawing2D;

namespace TelbeRo.Cube.Leaflet.Forms {
	internal class PaperForm : Form {
		const int PreviewMargin = 8;

		Page page;
		/// <summary>
		/// Reused for every preview redraw.
		/// </summary>
		RectangularDropShadow shadow = new RectangularDropShadow(7, 0.6f);

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox sizeGroupBox;
		private System.Windows.Forms.RadioButton sizeA3RadioButton;
		private System.Windows.Forms.RadioButton sizeB4RadioButton;
		private System.Windows.Forms.RadioButton sizeA4RadioButton;
		private System.Windows.Forms.RadioButton sizeB5RadioButton;
		private System.Windows.Forms.GroupBox directionGroupBox;
		private System.Windows.Forms.RadioButton directionLandscapeRadioButton;
		private System.Windows.Forms.RadioButton directionPortraitRadioButton;
		private System.Windows.Forms.GroupBox foldGroupBox;
		private System.Windows.Forms.RadioButton foldHorizontal2RadioButton;
		private System.Windows.Forms.RadioButton foldNoneRadioButton;
		private System.Windows.Forms.RadioButton foldHorizontal3RadioButton;
		private System.Windows.Forms.GroupBox previewGroupBox;
		private System.Windows.Forms.PictureBox previewPictureBox;

		internal PaperForm(Page page) {
			this.page = page;
			this.InitializeComponent();
		}

		/// <summary>
		/// Needs a checked button in both groups carrying a tag from OnLoad; unboxing a null or
		/// string tag throws.
		/// </summary>
		internal SizeF PaperSize {
			get {
				PaperKind kind = (PaperKind)Extension.GetCheckedRadioButtonTag(this.sizeGroupBox);
				bool isLandscape = (bool)Extension.GetCheckedRadioButtonTag(this.directionGroupBox);
				return Extentions.GetSize(kind, isLandscape);
			}
		}

		internal FoldMode FoldMode {
			get {
				return (FoldMode)Extension.GetCheckedRadioButtonTag(this.foldGroupBox);
			}
		}

		#region Win32 Events

		protected override void OnLoad(EventArgs e) {
			base.OnLoad(e);

			// These tags replace the designer's string tags and must be set before
			// CheckRadioButtonByTag matches against them.
			this.sizeB5RadioButton.Tag = PaperKind.B5;
			this.sizeA4RadioButton.Tag = PaperKind.A4;
			this.sizeB4RadioButton.Tag = PaperKind.B4;
			this.sizeA3RadioButton.Tag = PaperKind.A3;
			this.sizeGroupBox.CheckRadioButtonByTag(this.page.PaperKind);
			// A page paper kind outside the four offered leaves nothing checked, so A4 is selected
			// instead.
			if (this.sizeGroupBox.GetCheckedRadioButtonTag() == null)
				this.sizeGroupBox.CheckRadioButtonByTag(PaperKind.A4);
			// Handlers are hooked after the initial check, and the single UpdatePreview call at
			// the end draws the starting state.
			this.sizeGroupBox.SetRadioButtonsCheckedEvent(_ => UpdatePreview());

			this.directionPortraitRadioButton.Tag = false;
			this.directionLandscapeRadioButton.Tag = true;
			this.directionGroupBox.CheckRadioButtonByTag(this.page.IsLandscape);
			this.directionGroupBox.SetRadioButtonsCheckedEvent(_ => UpdatePreview());

			this.foldNoneRadioButton.Tag = FoldMode.None;
			this.foldHorizontal2RadioButton.Tag = FoldMode.Horizontal2;
			this.foldHorizontal3RadioButton.Tag = FoldMode.Horizontal3;
			this.foldGroupBox.CheckRadioButtonByTag(this.page.Fold);
			this.foldGroupBox.SetRadioButtonsCheckedEvent(_ => UpdatePreview());

			UpdatePreview();
		}

		private void UpdatePreview() {
			// Fold choices apply only in landscape, matching the fold-line drawing below.
			this.foldGroupBox.Enabled = this.directionLandscapeRadioButton.Checked;
			Bitmap bitmap = new Bitmap(this.previewPictureBox.Width, this.previewPictureBox.Height);
			using (Graphics g = Graphics.FromImage(bitmap)) {
				g.Clear(SystemColors.Control);
				Rectangle screenRect = this.previewPictureBox.ClientRectangle;
				Rectangle rect = screenRect;
				rect.Inflate(-PreviewMargin, -PreviewMargin);
				SizeF paperSize = this.PaperSize;
				// The paper size is truncated to whole units before GetMaxRect gives the sheet's
				// rectangle inside the margin.
				rect = TelbeRo.Common.Utility.GetMaxRect(rect, new Size((int)paperSize.Width, (int)paperSize.Height), true);

				g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
				Rectangle shadowRect = rect;
				// One pixel larger so the shadow sits under the frame drawn just outside rect.
				shadowRect.Inflate(1, 1);
				this.shadow.Render(g, shadowRect);
				using (Pen framePen = new Pen(Color.FromArgb(120, 120, 120), 1f)) {
					// The frame lies one pixel outside rect, so the clip and clear that follow do
					// not paint over it.
					g.DrawRectangle(framePen, rect.X - 1, rect.Y - 1, rect.Width + 1, rect.Height + 1);
				}
				g.SetClip(rect);
				g.Clear(this.page.BackColor);
				g.TranslateTransform(rect.X, rect.Y);
				// Maps paper units to pixels; for example, a 297-unit-wide paper in a 200-pixel
				// rect scales by about 0.673.
				g.ScaleTransform(rect.Width / paperSize.Width, rect.Height / paperSize.Height); 

				// Graphics.Transform returns a copy; its inverted clone converts device points
				// back to paper units for the fold lines and draw objects.
				using (Matrix projectToDeviceMatrix = g.Transform) {
					using (Matrix deviceToProjectMatrix = projectToDeviceMatrix.Clone()) {
						deviceToProjectMatrix.Invert();
						if (this.directionLandscapeRadioButton.Checked) {
							EditView.DrawFoldLine(g, paperSize, this.FoldMode, deviceToProjectMatrix);
						}
						Draws.DrawArgs args = new TelbeRo.Cube.Leaflet.Draws.DrawArgs();
						args.G = g;
						args.ProjectToDeviceMatrix = projectToDeviceMatrix;
						args.DeviceToProjectMatrix = deviceToProjectMatrix;
						args.Mode = Draws.DrawMode.Image;
						this.page.DrawObjects.Draw(args);
					}
				}
			}
			// The previous bitmap is disposed on each redraw before being replaced.
			if (this.previewPictureBox.Image != null)
				this.previewPictureBox.Image.Dispose();
			this.previewPictureBox.Image = bitmap;
		}
		#endregion

		#region IDisposable

		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Windows Form Designer generated code

		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TelbeRo.Cube.Leaflet.Forms.PaperForm));
			this.cancelButton = new System.Windows.Forms.Button();
			this.okButton = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.sizeGroupBox = new System.Windows.Forms.GroupBox();
			this.sizeA3RadioButton = new System.Windows.Forms.RadioButton();
			this.sizeB4RadioButton = new System.Windows.Forms.RadioButton();
			this.sizeA4RadioButton = new System.Windows.Forms.RadioButton();
			this.sizeB5RadioButton = new System.Windows.Forms.RadioButton();
			this.directionGroupBox = new System.Windows.Forms.GroupBox();
			this.directionLandscapeRadioButton = new System.Windows.Forms.RadioButton();
			this.directionPortraitRadioButton = new System.Windows.Forms.RadioButton();
			this.foldGroupBox = new System.Windows.Forms.GroupBox();
			this.foldHorizontal3RadioButton = new System.Windows.Forms.RadioButton();
			this.foldHorizontal2RadioButton = new System.Windows.Forms.RadioButton();
			this.foldNoneRadioButton = new System.Windows.Forms.RadioButton();
			this.previewGroupBox = new System.Windows.Forms.GroupBox();
			this.previewPictureBox = new System.Windows.Forms.PictureBox();
			this.sizeGroupBox.SuspendLayout();
			this.directionGroupBox.SuspendLayout();
			this.foldGroupBox.SuspendLayout();
			this.previewGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.previewPictureBox)).BeginInit();
			this.SuspendLayout();
			// 
			// cancelButton
			// 
			resources.ApplyResources(this.cancelButton, "cancelButton");
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// okButton
			// 
			resources.ApplyResources(this.okButton, "okButton");
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Name = "okButton";
			this.okButton.UseVisualStyleBackColor = true;
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// sizeGroupBox
			// 
			resources.ApplyResources(this.sizeGroupBox, "sizeGroupBox");
			this.sizeGroupBox.Controls.Add(this.sizeA3RadioButton);
			this.sizeGroupBox.Controls.Add(this.sizeB4RadioButton);
			this.sizeGroupBox.Controls.Add(this.sizeA4RadioButton);
			this.sizeGroupBox.Controls.Add(this.sizeB5RadioButton);
			this.sizeGroupBox.Name = "sizeGroupBox";
			this.sizeGroupBox.TabStop = false;
			// 
			// sizeA3RadioButton
			// 
			resources.ApplyResources(this.sizeA3RadioButton, "sizeA3RadioButton");
			this.sizeA3RadioButton.Name = "sizeA3RadioButton";
			this.sizeA3RadioButton.TabStop = true;
			this.sizeA3RadioButton.Tag = "";
			this.sizeA3RadioButton.UseVisualStyleBackColor = true;
			// 
			// sizeB4RadioButton
			// 
			resources.ApplyResources(this.sizeB4RadioButton, "sizeB4RadioButton");
			this.sizeB4RadioButton.Name = "sizeB4RadioButton";
			this.sizeB4RadioButton.TabStop = true;
			this.sizeB4RadioButton.Tag = "";
			this.sizeB4RadioButton.UseVisualStyleBackColor = true;
			// 
			// sizeA4RadioButton
			// 
			resources.ApplyResources(this.sizeA4RadioButton, "sizeA4RadioButton");
			this.sizeA4RadioButton.Name = "sizeA4RadioButton";
			this.sizeA4RadioButton.TabStop = true;
			this.sizeA4RadioButton.Tag = "";
			this.sizeA4RadioButton.UseVisualStyleBackColor = true;
			// 
			// sizeB5RadioButton
			// 
			resources.ApplyResources(this.sizeB5RadioButton, "sizeB5RadioButton");
			this.sizeB5RadioButton.Name = "sizeB5RadioButton";
			this.sizeB5RadioButton.TabStop = true;
			this.sizeB5RadioButton.Tag = "";
			this.sizeB5RadioButton.UseVisualStyleBackColor = true;
			// 
			// directionGroupBox
			// 
			resources.ApplyResources(this.directionGroupBox, "directionGroupBox");
			this.directionGroupBox.Controls.Add(this.directionLandscapeRadioButton);
			this.directionGroupBox.Controls.Add(this.directionPortraitRadioButton);
			this.directionGroupBox.Name = "directionGroupBox";
			this.directionGroupBox.TabStop = false;
			// 
			// directionLandscapeRadioButton
			// 
			resources.ApplyResources(this.directionLandscapeRadioButton, "directionLandscapeRadioButton");
			this.directionLandscapeRadioButton.Name = "directionLandscapeRadioButton";
			this.directionLandscapeRadioButton.TabStop = true;
			this.directionLandscapeRadioButton.Tag = "";
			this.directionLandscapeRadioButton.UseVisualStyleBackColor = true;
			// 
			// directionPortraitRadioButton
			// 
			resources.ApplyResources(this.directionPortraitRadioButton, "directionPortraitRadioButton");
			this.directionPortraitRadioButton.Name = "directionPortraitRadioButton";
			this.directionPortraitRadioButton.TabStop = true;
			this.directionPortraitRadioButton.Tag = "p";
			this.directionPortraitRadioButton.UseVisualStyleBackColor = true;
			// 
			// foldGroupBox
			// 
			resources.ApplyResources(this.foldGroupBox, "foldGroupBox");
			this.foldGroupBox.Controls.Add(this.foldHorizontal3RadioButton);
			this.foldGroupBox.Controls.Add(this.foldHorizontal2RadioButton);
			this.foldGroupBox.Controls.Add(this.foldNoneRadioButton);
			this.foldGroupBox.Name = "foldGroupBox";
			this.foldGroupBox.TabStop = false;
			// 
			// foldHorizontal3RadioButton
			// 
			resources.ApplyResources(this.foldHorizontal3RadioButton, "foldHorizontal3RadioButton");
			this.foldHorizontal3RadioButton.Name = "foldHorizontal3RadioButton";
			this.foldHorizontal3RadioButton.TabStop = true;
			this.foldHorizontal3RadioButton.Tag = "";
			this.foldHorizontal3RadioButton.UseVisualStyleBackColor = true;
			// 
			// foldHorizontal2RadioButton
			// 
			resources.ApplyResources(this.foldHorizontal2RadioButton, "foldHorizontal2RadioButton");
			this.foldHorizontal2RadioButton.Name = "foldHorizontal2RadioButton";
			this.foldHorizontal2RadioButton.TabStop = true;
			this.foldHorizontal2RadioButton.Tag = "";
			this.foldHorizontal2RadioButton.UseVisualStyleBackColor = true;
			// 
			// foldNoneRadioButton
			// 
			resources.ApplyResources(this.foldNoneRadioButton, "foldNoneRadioButton");
			this.foldNoneRadioButton.Name = "foldNoneRadioButton";
			this.foldNoneRadioButton.TabStop = true;
			this.foldNoneRadioButton.Tag = "";
			this.foldNoneRadioButton.UseVisualStyleBackColor = true;
			// 
			// previewGroupBox
			// 
			resources.ApplyResources(this.previewGroupBox, "previewGroupBox");
			this.previewGroupBox.Controls.Add(this.previewPictureBox);
			this.previewGroupBox.Name = "previewGroupBox";
			this.previewGroupBox.TabStop = false;
			// 
			// previewPictureBox
			// 
			resources.ApplyResources(this.previewPictureBox, "previewPictureBox");
			this.previewPictureBox.Name = "previewPictureBox";
			this.previewPictureBox.TabStop = false;
			// 
			// PaperForm
			// 
			this.AcceptButton = this.okButton;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.Controls.Add(this.previewGroupBox);
			this.Controls.Add(this.foldGroupBox);
			this.Controls.Add(this.directionGroupBox);
			this.Controls.Add(this.sizeGroupBox);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PaperForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.sizeGroupBox.ResumeLayout(false);
			this.sizeGroupBox.PerformLayout();
			this.directionGroupBox.ResumeLayout(false);
			this.directionGroupBox.PerformLayout();
			this.foldGroupBox.ResumeLayout(false);
			this.foldGroupBox.PerformLayout();
			this.previewGroupBox.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.previewPictureBox)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}

/*
 * Edits an image effect on a bitmap in a dialog, with an optional trimming rectangle the user can
 * drag over the image. The form keeps its own clone of the effect data and a preview bitmap the
 * size of the original. ExecuteEffect re-runs the effect into resultBmp, UpdatePreview composes
 * the preview, and editPanel_Paint scales that preview into the panel. A left-button press on an
 * anchor or inside the trimming rectangle starts a drag on a scratch copy of the trimming. Moves
 * change only that copy; release copies its anchors back into the data and re-runs the effect.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using TelbeRo.Common;
using TelbeRo.Common.Drawing;

namespace TelbeRo.Cube.Common.Drawing.ImageEffects {
	internal class ImageEffectForm : System.Windows.Forms.Form {
		/// <summary>
		/// Gap in device pixels kept between the panel's client edge and the scaled image.
		/// </summary>
		private const int Margin = 10;
		private const int AnchorDrawSize = 10;
		/// <summary>
		/// Anchor hit-test box in device pixels; TrimmingAnchorHitTest converts it into image units
		/// before testing.
		/// </summary>
		private const int AnchorHitSize = 14;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel editPanel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Panel panel2;

		private RectangularDropShadow shadow = new RectangularDropShadow(10, 0.8f);
		private Bitmap orgBmp;
		private Bitmap resultBmp;
		private Bitmap previewBmp;
		private ImageEffectData data;
		private Anchor draggedAnchor;
		/// <summary>
		/// Scratch copy of data.Trimming that a drag edits; it exists only from MouseDown until
		/// MouseUp commits it.
		/// </summary>
		private TrimmingImageEffector dummyTrimming;

		private enum DragState {
			None,
			Anchor,
			Move
		}
		private DragState dragState = DragState.None;
		/// <summary>
		/// Panel coordinates of the press that started the drag; move offsets are measured from
		/// here.
		/// </summary>
		private Point dragBeginPoint;

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			if (disposing) {
				Utility.ReleaseObj(ref previewBmp);

				Utility.ReleaseObj(ref shadow);
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImageEffectForm));
			this.editPanel = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.cancelButton = new System.Windows.Forms.Button();
			this.okButton = new System.Windows.Forms.Button();
			this.panel2 = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// editPanel
			// 
			resources.ApplyResources(this.editPanel, "editPanel");
			this.editPanel.BackColor = System.Drawing.SystemColors.AppWorkspace;
			this.editPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.editPanel.Name = "editPanel";
			this.editPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.editPanel_Paint);
			this.editPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.editPanel_MouseDown);
			this.editPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.editPanel_MouseMove);
			this.editPanel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.editPanel_MouseUp);
			this.editPanel.Resize += new System.EventHandler(this.editPanel_Resize);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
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
			// panel2
			// 
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Name = "panel2";
			// 
			// ImageEffectForm
			// 
			this.AcceptButton = this.okButton;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.editPanel);
			this.MinimizeBox = false;
			this.Name = "ImageEffectForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.ImageEffectLiteForm_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		internal ImageEffectForm(ImageEffectData data, Bitmap orgBmp, Bitmap resultBmp, bool lite) {
			// Works on a clone so drag edits stay out of the caller's data, which reads them back
			// through ImageEffectData.
			this.data = data.Clone();
			this.orgBmp = orgBmp;
			// A supplied result is copied, so the caller keeps ownership of its own bitmap.
			if (resultBmp != null)
				this.resultBmp = new Bitmap(resultBmp);
			// The preview matches the original's size, so project coordinates index both bitmaps
			// alike.
			this.previewBmp = new Bitmap(orgBmp.Width, orgBmp.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
			InitializeComponent();

			if (lite) {
				panel2.Controls.Add(new ImageEffectLiteControl());
			} else {
				panel2.Controls.Add(new ImageEffectFullControl());
			}
		}

		internal ImageEffectData ImageEffectData {
			get { return this.data; }
		}
		/// <summary>
		/// Hands over the result once: the field is cleared, so a second read returns null and the
		/// caller owns the returned bitmap.
		/// </summary>
		internal Bitmap ResultBitmap {
			get {
				var bmp = this.resultBmp;
				resultBmp = null;
				return bmp;
			}
		}
		internal Size OutputSize {
			get {
				return this.data.Trimming.Enabled ? data.Trimming.Rectangle.Size : this.orgBmp.Size;
			}
		}

		private Rectangle ImageDestRectangle {
			get {
				var rect = editPanel.ClientRectangle;
				// Shrinks the client area by Margin on every side before the image is fitted into
				// it.
				rect.Inflate(-Margin, -Margin);
				return TelbeRo.Common.Utility.GetMaxRect(rect, this.orgBmp.Size, false);
			}
		}

		// Events
		private void ImageEffectLiteForm_Load(object sender, EventArgs e) {
			editPanel.SetDoubleBuffered(true);
			// Without a supplied result the effect runs now; otherwise the given result only needs
			// compositing into the preview.
			if (resultBmp == null) {
				ExecuteEffect();
			} else {
				UpdatePreview();
			}
		}

		// Editing panel
		private Matrix CreateProjectToDeviceMatrix() {
			var imageDest = ImageDestRectangle;
			var matrix = new Matrix();
			// Translate then scale maps an image point p to p * scale + offset; with a 400x300
			// image in dest (10,10,200,150), image (100,60) becomes device (60,40).
			matrix.Translate(imageDest.X, imageDest.Y);
			matrix.Scale((float)imageDest.Width / (float)orgBmp.Width, (float)imageDest.Height / (float)orgBmp.Height);
			return matrix;
		}
		private Matrix CreateDeviceToProjectMatrix() {
			var matrix = CreateProjectToDeviceMatrix();
			// Inverting turns device positions, or with TransformVectors device sizes, back into
			// image units.
			matrix.Invert();
			return matrix;
		}

		private void editPanel_Paint(object sender, PaintEventArgs e) {
			var g = e.Graphics;
			var srcRect = new Rectangle(0, 0, orgBmp.Width, orgBmp.Height);
			var destRect = ImageDestRectangle;

			// Render source image
			shadow.Render(g, destRect);
			using (SolidBrush brush = new SolidBrush(Color.White)) {
				g.FillRectangle(brush, destRect);
			}
			// The preview is drawn scaled to destRect on every paint.
			g.InterpolationMode = InterpolationMode.Low;
			g.DrawImage(previewBmp ?? orgBmp, destRect);

			// Render trimming rectangle
			if (data.Trimming.Enabled) {
				using (Matrix t = this.CreateProjectToDeviceMatrix()) {
					g.SmoothingMode = SmoothingMode.None;
					using (GraphicsPath path = data.Trimming.CreatePath()) {
						// The trimming path is built in image coordinates and moved into panel
						// coordinates before drawing.
						path.Transform(t);
						DrawDashLine(g, path, 1.0f);
					}
					// Anchors are shown only while idle; during a drag the scratch trimming is
					// drawn with a 2-pixel line over the committed one.
					if (dragState == DragState.None) {
						// Draw anchors
						g.SmoothingMode = SmoothingMode.HighQuality;

						foreach (var anchor in data.Trimming.Anchors) {
							var pt = ProjectToDevice(anchor.Position);
							// Anchor boxes are 10x10 pixels centred on the anchor's device
							// position.
							var anchorRect = new Rectangle(pt.X - 5, pt.Y - 5, 10, 10);
							// Anchor IDs below 8 get a square resize handle; higher IDs get a
							// round one.
							if ((int)(anchor.ID) < 8) {
								DrawReizeAnchor(g, anchorRect);
							} else {
								DrawCircularAnchor(g, anchorRect);
							}
						}
					} else {
						g.SmoothingMode = SmoothingMode.None;
						using (GraphicsPath path = dummyTrimming.CreatePath()) {
							path.Transform(t);
							DrawDashLine(g, path, 2);
						}
					}
				}
			}
		}
		private void DrawReizeAnchor(Graphics g, Rectangle rect) {
			var outerRect = rect;
			// The gradient brush rectangle is one pixel taller above and below the filled box.
			outerRect.Inflate(0, 1);
			var innerRect = rect;
			// The gloss band covers the top 30% of the box, 3 pixels for a height of 10.
			innerRect.Height = (int)((float)innerRect.Height * 0.3f);
			using (var backBrush = new LinearGradientBrush(outerRect, Color.FromArgb(140, 180, 247), Color.FromArgb(64, 104, 241), 90)) {
				using (SolidBrush glossBrush = new SolidBrush(Color.FromArgb(150, 255, 255, 255))) {
					using (var pen = new Pen(Color.FromArgb(37, 69, 101), 1)) {
						g.FillRectangle(backBrush, rect);
						g.FillRectangle(glossBrush, innerRect);
						g.DrawRectangle(pen, rect);
					}
				}
			}
		}
		private void DrawCircularAnchor(Graphics g, Rectangle rect) {
			var r = (RectangleF)rect;
			using (var backBrush = new SolidBrush(Color.FromArgb(51, 153, 0))) {
				using (var pen = new Pen(Color.FromArgb(28, 84, 0))) {
					g.FillEllipse(backBrush, rect);
					// Insets the ellipse by 1% of its width; for a 10-pixel anchor that is 0.1 and
					// rounding keeps the rectangle unchanged.
					float o = rect.Width * (1 / 100.0f);
					r.Inflate(-o, -o);
					rect = Rectangle.Round(r);

					using (var path = new GraphicsPath()) {
						using (var glossBrush = new SolidBrush(Color.FromArgb(150, 255, 255, 255))) {
							// The upper half-arc plus a curve that dips to 40% height in the
							// middle and sits at 60% at the sides encloses the gloss highlight.
							path.AddArc(rect, -180, 180);
							float y = rect.Y + rect.Height * 0.6f;
							path.AddCurve(new PointF[] {
								new PointF(rect.Right, y),
								new PointF((rect.Left + rect.Right) / 2f, rect.Y + rect.Height * 0.4f),
								new PointF(rect.Left, y) }, 0.7f);
							g.FillPath(glossBrush, path);
						}
					}
					g.DrawEllipse(pen, rect);
				}
			}
		}

		// Coordinate conversion (project <-> device)
		private Point ProjectToDevice(Point pt) {
			// Same mapping as CreateProjectToDeviceMatrix, truncated to whole pixels.
			var rect = ImageDestRectangle;
			float scaleX = (float)rect.Width / (float)orgBmp.Width;
			float scaleY = (float)rect.Height / (float)orgBmp.Height;
			return new Point((int)(pt.X * scaleX + rect.X), (int)(pt.Y * scaleY + rect.Y));
		}
		private Point DeviceToProject(Point pt) {
			var rect = ImageDestRectangle;
			float scaleX = (float)rect.Width / (float)orgBmp.Width;
			float scaleY = (float)rect.Height / (float)orgBmp.Height;
			// Results truncate toward zero, so a device-to-project-to-device round trip can land a
			// pixel off.
			return new Point((int)((pt.X - rect.X) / scaleX), (int)((pt.Y - rect.Y) / scaleY));
		}

		// Editor mouse manipulation
		private void DrawDashLine(Graphics g, GraphicsPath path, float width) {
			// A solid black stroke under 4-on, 4-off white dashes gives alternating black and
			// white dashes.
			using (var pen = new Pen(Color.Black, width))
				g.DrawPath(pen, path);
			using (var pen = new Pen(Color.White, width)) {
				pen.DashPattern = new float[] { 4, 4 };
				g.DrawPath(pen, path);
			}
		}

		private void editPanel_Resize(object sender, EventArgs e) {
			editPanel.Invalidate();
		}

		private void editPanel_MouseDown(object sender, MouseEventArgs e) {
			if (e.Button != MouseButtons.Left)
				return;
			// With trimming off, presses start no drag.
			if (data.Trimming.Enabled == false)
				return;

			// Anchor touched?
			var pt = DeviceToProject(e.Location);
			// Anchors are tested first, so a press on an anchor lying inside the rectangle resizes
			// rather than moves.
			var hitAnchor = TrimmingAnchorHitTest(pt);
			if (hitAnchor != null) {
				this.dragState = DragState.Anchor;
				this.draggedAnchor = hitAnchor;
				this.dragBeginPoint = e.Location;
				this.dummyTrimming = data.Trimming.Clone();
				this.editPanel.Invalidate();
				return;
			}

			// Inside?
			if (data.Trimming.Rectangle.Contains(pt)) {
				this.dragState = DragState.Move;
				this.dragBeginPoint = e.Location;
				this.dummyTrimming = data.Trimming.Clone();
				this.editPanel.Invalidate();
				return;
			}
		}

		// Mouse move
		private void editPanel_MouseMove(object sender, MouseEventArgs e) {
			// Capture is true only while a button is held, so drags update shapes and plain
			// hovering only updates the cursor.
			if (editPanel.Capture) {
				switch (dragState) {
				// Move anchor
				case DragState.Anchor:
					Point pt1 = DeviceToProject(dragBeginPoint);
					pt1.X -= draggedAnchor.Position.X;
					pt1.Y -= draggedAnchor.Position.Y;
					Point pt2 = DeviceToProject(e.Location);
					// pt1 is the grab offset between press and anchor, so the anchor keeps that
					// offset; anchor (100,50) pressed at (103,52), pointer now at (120,60) gives
					// target (117,58).
					pt2 -= (Size)pt1;
					// Each move resets the scratch anchors to the committed ones first, so moves
					// are applied from the drag start instead of piling up.
					dummyTrimming.RestoreAnchor(data.Trimming.SaveAnchor());
					dummyTrimming.MoveAnchor(draggedAnchor.ID, pt2);
					this.editPanel.Invalidate();
					break;
				// Move trimming rect
				case DragState.Move:
					var ptBegin = DeviceToProject(dragBeginPoint);
					var ptNow = DeviceToProject(e.Location);
					var rect2 = data.Trimming.Rectangle;

					// The total offset since the press is applied to the committed rectangle; the
					// Clipping bounds, 0 and bitmap width minus rectangle width, keep it within
					// the bitmap.
					rect2.X = Utility.Clipping(rect2.X + (ptNow.X - ptBegin.X), 0, data.Trimming.BitmapSize.Width - rect2.Width);
					rect2.Y = Utility.Clipping(rect2.Y + (ptNow.Y - ptBegin.Y), 0, data.Trimming.BitmapSize.Height - rect2.Height);
					dummyTrimming.Rectangle = rect2;
					editPanel.Invalidate();
					break;
				}
			} else {
				// Trimming enabled ?
				if (data.Trimming.Enabled) {
					Point pt = DeviceToProject(e.Location);
					var anchor = TrimmingAnchorHitTest(pt);
					if (anchor != null) {
						editPanel.Cursor = anchor.Cursor;
					} else {
						if (data.Trimming.Rectangle.Contains(pt)) {
							editPanel.Cursor = Cursors.SizeAll;
						} else {
							editPanel.Cursor = Cursors.Arrow;
						}
					}
				} else {
					editPanel.Cursor = Cursors.Arrow;
				}
			}
		}
		private void editPanel_MouseUp(object sender, MouseEventArgs e) {
			if (e.Button != MouseButtons.Left)
				return;

			if (dragState != DragState.None) {
				dragState = DragState.None;
				// The committed trimming takes the scratch copy's anchors, then the effect runs
				// again on the new trimming.
				data.Trimming.RestoreAnchor(dummyTrimming.SaveAnchor());
				ExecuteEffect();
			}
		}
		private Anchor TrimmingAnchorHitTest(Point ptProj) {
			Anchor anchor = null;
			using (var inverted = CreateDeviceToProjectMatrix()) {
				// A vector ignores translation, so only the scale applies; at a 0.5 display scale
				// the 14-pixel box becomes 28 image pixels.
				var vector = new PointF[] { new PointF(AnchorHitSize, AnchorHitSize) };
				inverted.TransformVectors(vector);
				anchor = data.Trimming.AnchorHitTest(ptProj, new Size((int)vector[0].X, (int)vector[0].Y));
			}
			return anchor;
		}
		internal void ExecuteEffect() {
			// The previous result is released before being replaced.
			Utility.ReleaseObj(ref resultBmp);
			resultBmp = data.ExecuteWithProgress(orgBmp);
			UpdatePreview();
		}
		private void UpdatePreview() {
			// Update preview
			using (var g = Graphics.FromImage(previewBmp)) {
				g.Clear(Color.White);
				if (resultBmp != null) {
					// With trimming on, the original is darkened by black at alpha 160 and the
					// result is drawn into the trimming rectangle, so only the kept area shows at
					// full strength.
					if (data.Trimming.Enabled) {
						g.DrawImage(orgBmp, 0, 0, orgBmp.Width, orgBmp.Height);
						using (var brush = new SolidBrush(Color.FromArgb(160, 0, 0, 0)))
							g.FillRectangle(brush, 0, 0, orgBmp.Width, orgBmp.Height);
						g.DrawImage(resultBmp, data.Trimming.Rectangle);
					} else {
						g.DrawImage(resultBmp, 0, 0, resultBmp.Width, resultBmp.Height);
					}
				} else {
					g.DrawImage(orgBmp, 0, 0, orgBmp.Width, orgBmp.Height);
				}
			}
			editPanel.Invalidate();
		}
	}
}

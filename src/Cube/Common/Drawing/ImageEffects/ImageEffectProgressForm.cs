/*
 * Shows a small fixed dialog while an image effect runs on a thread-pool thread, and carries
 * progress and the result back to the UI thread. When the form is first shown, it asks the effect
 * data for the total step count. It then queues Execute with the form itself as the progress sink,
 * and the effect calls IncProgressPos once per step. When Execute returns or throws, the outcome
 * is passed back through Invoke and stored in ResultBitmap, which is null for an exception or for
 * a result that is not a Bitmap, and then the form closes.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading;
using System.Windows.Forms;

using TelbeRo;
using TelbeRo.Cube.Common;

namespace TelbeRo.Cube.Common.Drawing.ImageEffects
{
	internal class ImageEffectProgressForm : Form, IImageEffectProgress
	{
		private delegate void ProgressDelegate(int percent);
		private delegate void FinishDelegate(object result);

		private System.ComponentModel.IContainer components;
		private ProgressBar progressBar;
		private Label label1;

		private ImageEffectData data;
		private Bitmap orgBitmap;
		private int progressPos;
		private int progressPercent;
		private int progressLength;

		internal ImageEffectProgressForm(ImageEffectData data, Bitmap orgBitmap)
		{
			this.data = data;
			this.orgBitmap = orgBitmap;
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.progressBar = new ProgressBar();
			this.label1 = new Label();
			this.SuspendLayout();

			this.progressBar.Location = new Point(12, 51);
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new Size(313, 23);
			this.progressBar.Style = ProgressBarStyle.Continuous;
			this.progressBar.TabIndex = 0;

			this.label1.Location = new Point(12, 22);
			this.label1.Name = "label1";
			this.label1.Size = new Size(313, 23);
			this.label1.TabIndex = 1;
			this.label1.Text = "しばらくお待ちください。";
			this.label1.TextAlign = ContentAlignment.TopCenter;

			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(337, 92);
			this.ControlBox = false;
			this.Controls.Add(this.label1);
			this.Controls.Add(this.progressBar);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ImageEffectProgressForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "処理中...";
			this.Load += new EventHandler(this.ImageEffectProgressForm_Load);
			this.Shown += new EventHandler(this.ImageEffectProgressForm_Shown);
			this.ResumeLayout(false);
		}

		internal Bitmap ResultBitmap
		{
			get;
			set;
		}

		private void ImageEffectProgressForm_Load(object sender, EventArgs e)
		{
		}

		private void ImageEffectProgressForm_Shown(object sender, EventArgs e)
		{
			// Paints the dialog before GetProgressLength runs on the UI thread, so the label and
			// bar are visible before the work starts.
			this.Refresh();
			this.progressLength = data.GetProgressLength(this.orgBitmap);
			ThreadPool.QueueUserWorkItem((x) =>
			{
				object result = null;

				try
				{
					result = data.Execute(orgBitmap, this);
				}
				catch (Exception ex)
				{
					// The exception becomes the result, so the finish step sees a non-Bitmap and
					// leaves ResultBitmap null.
					result = ex;
				}

				try
				{
					// Invoke throws InvalidOperationException when the form can no longer accept
					// calls; the catch below swallows it, and the result is dropped.
					this.Invoke(new FinishDelegate((res) =>
					{
						if (res is Bitmap)
						{
							ResultBitmap = (Bitmap)res;
						}
						else
						{
							ResultBitmap = null;
						}
						this.progressBar.Value = 100;
						this.Refresh();
						this.Close();
					}), result);
				}
				catch (InvalidOperationException) { }
			});
		}

		public void IncProgressPos()
		{
			lock (this)
			{
				progressPos++;
				// The percentage is recomputed on each step, for example step 50 of 200 gives 25.
				// Invoke runs only when the integer value changes, so the UI thread gets at most
				// about 100 updates however long the run is.
				var i = progressPos * 100 / progressLength;
				if (i != progressPercent)
				{
					progressPercent = i;
					this.Invoke(new ProgressDelegate((x) =>
					{
						this.progressBar.Value = x;
					}), this.progressPercent);
				}
			}
		}
	}
}

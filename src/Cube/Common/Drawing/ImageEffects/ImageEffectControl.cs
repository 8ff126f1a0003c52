/*
 * Base for adjustment panels. Its Init helpers show the current settings from the hosting form's
 * ImageEffectData in tiles and track bars. They then attach handlers that write each change back
 * and ask the form to re-run the effects. Every re-run goes through ExecuteEffect, which defers it
 * while a LockExecuteEffect is open, so a batch of changes costs one run. The Init helpers need
 * the control to sit on an ImageEffectForm already, because the data is found through FindForm.
 */
using System;
using System.Windows.Forms;

namespace TelbeRo.Cube.Common.Drawing.ImageEffects
{
	/// <summary>
	/// 画像効果の画面 (ImageEffectForm) に置く、効果を調整する UserControl の基底クラスです。
	/// Init*UI で結び付けたコントロールを操作すると、画面の ImageEffectData を変えて効果をかけ直します。
	/// </summary>
	internal class ImageEffectControl : UserControl
	{
		/// <summary>LockExecuteEffect の入れ子の数</summary>
		private int lockCount;
		/// <summary>ロック中に、効果をかけ直すように頼まれたか</summary>
		private bool executePending;

		private ImageEffectForm EffectForm
		{
			get { return (ImageEffectForm)this.FindForm(); }
		}

		private ImageEffectData Data
		{
			get { return this.EffectForm.ImageEffectData; }
		}

		/// <summary>
		/// 効果をかけ直します。LockExecuteEffect の間は、終わるときに 1 度だけかけます。
		/// </summary>
		private void ExecuteEffect()
		{
			if (this.lockCount > 0)
				this.executePending = true;
			else
				this.EffectForm.ExecuteEffect();
		}

		/// <summary>
		/// 切り抜きの形のタイルを結び付けます。「なし」で切り抜きをやめ、形を選ぶと今の範囲をその形で切り抜きます。
		/// </summary>
		protected void InitTrimmingUI(TrimmingTileView view)
		{
			TrimmingImageEffector trimming = this.Data.Trimming;
			// The tile index equals the ShapeKind value, 0 being no crop.
			view.SelectedItemIndex = trimming.Enabled ? (int)trimming.ShapeKind : 0;
			// The handler writes into the trimming object fetched above, whereas the track-bar
			// handlers look up Data again on every change.
			view.SelectedTrimmingChanged += delegate(object sender, EventArgs e)
			{
				ShapeKind? kind = view.SelectedShapeKind;
				// A null kind is the no-crop tile; it only disables trimming and leaves ShapeKind
				// as it was.
				trimming.Enabled = kind != null;
				if (kind != null)
					trimming.ShapeKind = kind.Value;
				this.ExecuteEffect();
			};
		}

		protected void InitLightnessUI(TrackBar trackBar)
		{
			this.InitTrackBar(trackBar, this.Data.Lightness.Lightness, value => this.Data.Lightness.Lightness = value);
		}

		protected void InitContrastUI(TrackBar trackBar)
		{
			this.InitTrackBar(trackBar, this.Data.Contrast.Offset, value => this.Data.Contrast.Offset = value);
		}

		protected void InitTransparentUI(TrackBar trackBar)
		{
			this.InitTrackBar(trackBar, this.Data.Transparency.Transparency, value => this.Data.Transparency.Transparency = value);
		}

		/// <summary>
		/// つまみに今の値を出し、動かしたら set で設定してかけ直します。ドラッグしている間はかけ直さず、離したときにかけます。
		/// </summary>
		private void InitTrackBar(TrackBar trackBar, int value, Action<int> set)
		{
			// The value is clamped to the bar's range and set before ValueChanged is hooked, so
			// initialising does not trigger a re-run.
			trackBar.Value = Math.Max(trackBar.Minimum, Math.Min(trackBar.Maximum, value));
			trackBar.ValueChanged += delegate(object sender, EventArgs e)
			{
				set(trackBar.Value);
				// While a mouse button is down the bar is being dragged, so only the data changes
				// and the MouseUp handler re-runs once. Keyboard changes re-run at once.
				if (Control.MouseButtons == MouseButtons.None)
					this.ExecuteEffect();
			};
			trackBar.MouseUp += delegate(object sender, MouseEventArgs e) { this.ExecuteEffect(); };
		}

		/// <summary>
		/// 白黒とセピアのタイルを加えます。2 つは重ねず、片方にチェックを付けるともう片方を外します。
		/// </summary>
		protected void InitGrayscaleAndSepiaUI(EffectTileView view)
		{
			var grayscale = new EffectItem("白黒") { Checked = this.Data.Grayscale.Enabled };
			var sepia = new EffectItem("セピア") { Checked = this.Data.Sepia.Enabled };
			view.AddItem(grayscale);
			view.AddItem(sepia);
			view.ItemCheckedChanged += delegate(EffectItem item)
			{
				// Every tile raises the same event, so tiles other than these two are ignored
				// here.
				if (item != grayscale && item != sepia)
					return;
				// Checking one tile clears the other, and unchecking leaves both off. For example,
				// checking sepia while grayscale is on turns grayscale off and sepia on.
				if (item.Checked)
					(item == grayscale ? sepia : grayscale).Checked = false;
				this.Data.Grayscale.Enabled = grayscale.Checked;
				this.Data.Sepia.Enabled = sepia.Checked;
				this.ExecuteEffect();
			};
		}

		protected void InitMiniatureUI(EffectTileView view)
		{
			this.InitEffectItem(view, "ミニチュア", this.Data.Miniature);
		}

		protected void InitFlareUI(EffectTileView view)
		{
			this.InitEffectItem(view, "フレア", this.Data.Flare);
		}

		protected void InitBlurEdgeUI(EffectTileView view)
		{
			this.InitEffectItem(view, "ぼかし", this.Data.BlurEdge);
		}

		/// <summary>
		/// 効果のタイルを 1 つ加えます。チェックで effector を有効にしてかけ直します。
		/// </summary>
		private void InitEffectItem(EffectTileView view, string text, ImageEffector effector)
		{
			var effectItem = new EffectItem(text) { Checked = effector.Enabled };
			view.AddItem(effectItem);
			view.ItemCheckedChanged += delegate(EffectItem item)
			{
				if (item != effectItem)
					return;
				effector.Enabled = item.Checked;
				this.ExecuteEffect();
			};
		}

		/// <summary>
		/// 破棄するまでの間の変更を、まとめて 1 度だけかけ直します。
		/// </summary>
		protected class LockExecuteEffect : IDisposable
		{
			private ImageEffectControl control;

			internal LockExecuteEffect(ImageEffectControl control)
			{
				this.control = control;
				control.lockCount++;
			}

			public void Dispose()
			{
				// Only the outermost lock's Dispose re-runs, and only if a change arrived while
				// locked.
				if (--this.control.lockCount == 0 && this.control.executePending)
				{
					this.control.executePending = false;
					this.control.ExecuteEffect();
				}
			}
		}
	}
}

/*
 * User control that, on Load, hands its designer-created views and track bars to the
 * ImageEffectControl initializers and wires up a reset button.
 */
using System;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using TelbeRo.Cube.Common.Drawing;

namespace TelbeRo.Cube.Common.Drawing.ImageEffects
{
	/// <summary>
	/// 全ての画像効果を調整するUserControl
	/// </summary>
	internal partial class ImageEffectFullControl : ImageEffectControl
	{
		public ImageEffectFullControl()
		{
			InitializeComponent();
		}

		private void ImageEffectFullControl_Load(object sender, EventArgs e)
		{
			InitTrimmingUI(this.trimmingTileView);

			InitLightnessUI(this.lightnessTrackBar);
			InitContrastUI(this.contrastTrackBar);
			InitTransparentUI(this.transparencyTrackBar);
			resetLightnessButton.Click += delegate(Object _, EventArgs __)
			{
				// The three track bars are zeroed inside one LockExecuteEffect scope, which is
				// released when the using block ends.
				using (new LockExecuteEffect(this))
				{
					lightnessTrackBar.Value = 0;
					contrastTrackBar.Value = 0;
					transparencyTrackBar.Value = 0;
				}
			};

			// All four effect groups are set up on the same effectTileView.
			InitGrayscaleAndSepiaUI(effectTileView);
			InitMiniatureUI(effectTileView);
			InitFlareUI(effectTileView);
			InitBlurEdgeUI(effectTileView);
		}
	}
}

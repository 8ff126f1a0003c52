/*
 * Paints a white-to-light-grey vertical gradient over the background of plain ToolStrip instances,
 * after the professional renderer's own background; the exact type check leaves derived strip
 * types unchanged.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;


namespace TelbeRo.Cube.Common.Pocket
{
	/// <summary>
	/// Toolstripのグラデーション処理に変更するクラス
	/// </summary>
	public class CustomToolStripProfessionalRenderer : ToolStripProfessionalRenderer
	{
		protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
		{
			base.OnRenderToolStripBackground(e);

			//ポケット画像編集用のToolStripか判定
			if (e.ToolStrip.GetType() == typeof(ToolStrip))
			{

				//グラデーション
				using (LinearGradientBrush lBrush = new LinearGradientBrush(e.ToolStrip.ClientRectangle,
													 Color.FromArgb(255, 255, 255),
													 Color.FromArgb(223, 223, 223), 90, true))
				{
					e.Graphics.FillRectangle(lBrush, e.AffectedBounds);
				}

			}
		}

	}
}

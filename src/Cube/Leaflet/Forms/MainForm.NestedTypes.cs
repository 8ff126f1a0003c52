/*
 * Nested helpers for the main form: a tool strip renderer that paints ToolStripEx backgrounds with
 * a top-to-bottom white-to-grey gradient on top of the standard professional background, and the
 * enum that identifies balloon messages.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using TelbeRo.Common;
using TelbeRo.Common.Forms;
using TelbeRo.Cube.Leaflet;
using TelbeRo.Cube.PaintLib;
using TelbeRo.Cube.PaintLib.QGX.Dimension;
using TelbeRo.Cube.PaintLib.QGX.Image;
using QDimension = TelbeRo.Cube.PaintLib.QGX.Dimension.QSize;
using TelbeRo.Cube.PaintLib.QGX.Utility;



namespace TelbeRo.Cube.Leaflet.Forms
{
	partial class MainForm : Form
	{
		#region -- Sub Class --

		/// <summary> メインメニューの選択イメージが操作できるようRendererを変えている</summary>
		private class NaviToolStripProfessionalRenderer : ToolStripProfessionalRenderer
		{
			protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
			{
				// 本来のオーバーライドされたメソッド
				base.OnRenderToolStripBackground(e);

				// The exact type comparison means subclasses of ToolStripEx get only the base
				// professional background, not the gradient.
				if (e.ToolStrip.GetType() == typeof(ToolStripEx))
				{
					// The gradient runs at 90 degrees (vertical) across the whole client
					// rectangle, so a partial repaint of AffectedBounds still shows the matching
					// band of the full gradient.
					using (System.Drawing.Drawing2D.LinearGradientBrush backGraundBrush = new System.Drawing.Drawing2D.LinearGradientBrush(
						e.ToolStrip.ClientRectangle, Color.FromArgb(255, 255, 255), Color.FromArgb(223, 223, 223), 90f, true))
					{
						e.Graphics.FillRectangle(backGraundBrush, e.AffectedBounds);
					}
				}
			}
		}
		#endregion

		#region Enum
		/// <summary>
		/// Members take the implicit values 0 to 8 in declaration order, so inserting or reordering
		/// members changes the integer of every later ID.
		/// </summary>
		internal enum BalloonID : int
		{
			Pocket,
			Save,
			Undo,
			PocketDrop,
			TextBox,
			NewLeaflet,
			WarnRegistOriginal,
			FontSizeFailed,
			FontSizeSuccess
		}
		#endregion
	}
}

/*
 * Three disposable scopes that each change one Graphics setting in the constructor and restore the
 * saved value in Dispose, so they belong in using blocks, and nested scopes must end in reverse
 * order.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

namespace TelbeRo.Common.Forms.ToolStripRenderers
{
    public class UseAntiAlias : IDisposable
	{
		Graphics _g;
		SmoothingMode _old;

		public UseAntiAlias(Graphics g)
		{
			_g = g;
			_old = _g.SmoothingMode;
			_g.SmoothingMode = SmoothingMode.AntiAlias;
		}

		public void Dispose()
		{
			_g.SmoothingMode = _old;
		}
	}

    public class UseClearTypeGridFit : IDisposable
	{
		Graphics _g;
		TextRenderingHint _old;

		public UseClearTypeGridFit(Graphics g)
		{
			_g = g;
			_old = _g.TextRenderingHint;
			_g.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
		}

		public void Dispose()
		{
			_g.TextRenderingHint = _old;
		}
	}

	public class UseClipping : IDisposable
	{
		Graphics _g;
		Region _old;

		public UseClipping(Graphics g, GraphicsPath path)
		{
			_g = g;
			_old = g.Clip;

			// The new clip is the intersection with the current one, so a nested clip can only
			// shrink the drawable area and never reach outside an outer clip.
			Region region = _old.Clone();
			region.Intersect(path);
			_g.Clip = region;
		}

		public UseClipping(Graphics g, Region region)
		{
			_g = g;
			_old = g.Clip;

			Region region2 = _old.Clone();
			region2.Intersect(region);
			_g.Clip = region2;
		}

		public void Dispose()
		{
			_g.Clip = _old;
		}
	}
}

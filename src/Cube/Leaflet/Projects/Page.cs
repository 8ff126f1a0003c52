/*
 * Represents one page of a leaflet project: its paper size, fold mode, background color and an
 * ordered list of draw objects. HitTest maps a point to a draw object index, checking anchors of
 * selected objects before object bodies. OnWriteChunk saves the page as four ID-tagged chunks, and
 * OnReadChunk restores whichever of those chunks it is given. Dispose releases the draw object
 * list.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;

using TelbeRo.Common.File;
using TelbeRo.Common;
using TelbeRo.Cube.Leaflet.Draws;
using System.Drawing.Printing;

namespace TelbeRo.Cube.Leaflet.Projects
{
	internal class Page : IDisposable, IChunkSerializable
	{
		internal enum ChunkID : ushort
		{
			PaperSize = 1,
			DrawObjects = 2,
			Fold = 3,
			BackColor = 4,
		}
		private static PaperKind[] supportedPaperKind = { PaperKind.B5, PaperKind.A4, PaperKind.B4, PaperKind.A3 };
		/// <summary>
		/// Stored in units of 1/254 inch, since SizeAsPixel divides DPI by 254.
		/// </summary>
		private SizeF size = new SizeF(2970, 2100);
		private DrawObjects drawObjects = new DrawObjects();
		private FoldMode fold = FoldMode.Horizontal2;

		internal Page()
		{
			this.BackColor = Color.White;
		}

		~Page()
		{
			this.Dispose(false);
		}

		internal SizeF Size
		{
			get { return size; }
			set { size = value; }
		}

		/// <summary>
		/// Converts the size to pixels at the screen DPI reported by a throwaway 1x1 bitmap. At 96
		/// DPI, 2970 becomes (96/254)*2970 = 1122.5, truncated to 1122.
		/// </summary>
		internal Size SizeAsPixel
		{
			get
			{
				Size result = new Size(0, 0);
				SizeF landscapeSize = this.Size;
				using (Bitmap bmp = new Bitmap(1, 1))
				using (Graphics g = Graphics.FromImage(bmp))
				{
					result.Width = (int)((g.DpiX / 254) * landscapeSize.Width);
					result.Height = (int)((g.DpiY / 254) * landscapeSize.Height);
				}
				return result;
			}
		}

		internal PaperKind PaperKind
		{
			get
			{
				// A landscape size is swapped to portrait before comparing, so one table serves
				// both orientations. The match must be exact, otherwise the result is Custom.
				SizeF target = this.IsLandscape ? Extentions.Swap(this.Size) : this.Size;
				foreach (var kind in supportedPaperKind)
					if (kind.GetSize(false) == target) return kind;
				return PaperKind.Custom;
			}
		}

		internal FoldMode Fold
		{
			get { return this.fold; }
			set { this.fold = value; }
		}

		internal DrawObjects DrawObjects { get { return this.drawObjects; } }

		internal bool IsLandscape
		{
			get { return this.size.Width > this.size.Height; }
		}

		internal Color BackColor { get; set; }

		internal Color DefaultTextColor
		{
			// A background with brightness below 0.5 gets white text, and any brighter background
			// gets black.
			get { return (BackColor.GetBrightness()) < 0.5 ? Color.White : Color.Black; }
		}

		internal bool HitTest(PointF pt, ISelection sel, bool anchorEnable, Matrix deviceToProjectMatrix, out int objectIndex, out Anchor anchor)
		{
			objectIndex = -1;
			anchor = null;

			DrawObjectSelection selection = sel as DrawObjectSelection;

			if (selection != null)
			{
				// Anchors are tried first and only on selected objects, newest selection first.
				if (anchorEnable)
				{
					foreach (int i in selection.Reverse())
					{
						DrawObject obj = this.drawObjects[i];
						anchor = obj.AnchorHitTest(pt, deviceToProjectMatrix);
						if (anchor != null)
						{
							objectIndex = i;
							return true;
						}
					}
				}
			}

			// Runs from the highest index down, so the last object in the list wins on overlap. A
			// body hit leaves anchor null.
			for (int i = this.drawObjects.Count - 1; i >= 0; i--)
			{
				DrawObject obj = this.drawObjects[i];
				if (obj.HitTest(pt, deviceToProjectMatrix))
				{
					objectIndex = i;
					return true;
				}
			}
			return false;
		}

		protected virtual void Dispose(bool disposing)
		{
			// The finalizer passes false, so the draw objects are released only by an explicit
			// Dispose.
			if (disposing)
				Utility.ReleaseObj(ref this.drawObjects);
		}

		#region IDisposable メンバ

		public void Dispose()
		{
			GC.SuppressFinalize(this);
			Dispose(true);
		}

		#endregion

		#region IChunkSerializable メンバ

		public void OnWriteChunk(ChunkStream stream)
		{
			stream.WriteSizeFChunk((ushort)Page.ChunkID.PaperSize, size);
			stream.WriteSerializableChunk((ushort)Page.ChunkID.DrawObjects, this.drawObjects);
			stream.WriteByteChunk((ushort)Page.ChunkID.Fold, (byte)this.fold);
			stream.WriteColorChunk((ushort)Page.ChunkID.BackColor, this.BackColor);
		}

		public void OnReadChunk(BinaryStream stream, ushort id, int length, object param)
		{
			// Unknown IDs are ignored. Fields whose chunk is absent keep their constructor
			// defaults.
			switch ((Page.ChunkID)id)
			{
				case Page.ChunkID.PaperSize:
					size = stream.ReadSizeF();
					break;
				case Page.ChunkID.DrawObjects:
					ChunkSerializer.ReadChunkStart(stream, length, this.drawObjects, null);
					break;
				case Page.ChunkID.Fold:
					this.fold = (FoldMode)stream.ReadByte();
					break;
				case Page.ChunkID.BackColor:
					this.BackColor = stream.ReadColor();
					break;
			}
		}

		public void OnReadReady()
		{
		}

		public void OnReadSuccess()
		{
		}

		#endregion
	}
}

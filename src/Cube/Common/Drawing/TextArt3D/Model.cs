/*
 * Builds a one-character solid from a font outline and carries it through the render steps. The
 * constructor flattens the glyph path into polygon points and puts a front copy at Z = 0 and a
 * rear copy at Z = thickness. CreateFaces then groups the points into closed figures to make the
 * front, the rear and one side quad per outline edge. Each frame, Transform rebuilds
 * TransformedVertices from the untouched source vertices, OffsetZ can push them away from the eye,
 * and Project divides by Z to fill Points, which Get2DBounds measures. Transform must run before
 * Project, because Project reads TransformedVertices.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace TelbeRo.Cube.Common.Drawing.TextArt3D
{
	/// <summary>
	/// 1 文字の立体。文字の輪郭を前面 (Z = 0) と背面 (Z = 厚み) に置き、輪郭の各辺を側面の四角形でつなぐ。
	/// 頂点は前面の輪郭の点 0..t-1 と、それに対応する背面の点 t..2t-1 (t は SurfaceVertexCount)。
	/// </summary>
	internal class Model
	{
		/// <summary>文字の大きさ (モデルの単位)</summary>
		private const float FontSize = 60;

		/// <summary>
		/// Source vertices in model units, never changed after construction, so repeated Transform
		/// calls do not pile up.
		/// </summary>
		private Vector3D[] vertices;

		/// <summary>
		/// Same length and order as vertices; filled by Transform and shifted in place by OffsetZ.
		/// </summary>
		internal Vector3D[] TransformedVertices;

		/// <summary>投影した頂点</summary>
		internal PointF[] Points;

		/// <summary>前面の輪郭の点の種類 (GraphicsPath の PathTypes)</summary>
		internal byte[] Types;

		/// <summary>
		/// Index 0 is the front face and 1 the rear face, then one side face per outline edge in
		/// figure order; empty when the character has no outline.
		/// </summary>
		internal Face[] Faces;

		/// <summary>文字を置く枠 (送りと行の高さ)。描画の原点からの位置で表す。</summary>
		internal RectangleF MeasuredRect;

		/// <summary>文字を並べる位置に置く変換。Transform で与える変換より先に掛ける。</summary>
		internal Matrix3D Matrix = new Matrix3D();

		/// <summary>変換した前面の法線 (変換する前は手前向きの (0, 0, -1))</summary>
		internal Vector3D FaceNormalVector = new Vector3D(0, 0, -1);

		internal Model(string ch, string fontFace, float thickness, bool vertical)
		{
			// GenericTypographic leaves out the extra padding GDI+ adds around text, so the
			// measured box and the path sit close to the glyph.
			using (var sf = new StringFormat(StringFormat.GenericTypographic))
			using (var font = new Font(fontFace, FontSize, FontStyle.Regular, GraphicsUnit.Pixel))
			using (var path = new GraphicsPath())
			using (var bmp = new Bitmap(1, 1))
			using (var g = Graphics.FromImage(bmp))
			{
				// Without MeasureTrailingSpaces a space measures as zero width and would get no
				// advance.
				sf.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
				if (vertical)
					sf.FormatFlags |= StringFormatFlags.DirectionVertical;
				// The 1×1 bitmap only supplies a Graphics for measuring; MeasuredRect starts at
				// the origin and holds the measured width and height.
				this.MeasuredRect = new RectangleF(PointF.Empty, g.MeasureString(ch, font, PointF.Empty, sf));
				path.AddString(ch, font.FontFamily, (int)font.Style, font.Size, PointF.Empty, sf);
				// Flatten turns curves into line segments, so every path point is a polygon corner
				// that can become a 3D vertex.
				path.Flatten();
				// An empty path (a space) has no points to read.
				PointF[] pts = path.PointCount > 0 ? path.PathPoints : new PointF[0];
				this.Types = path.PointCount > 0 ? path.PathTypes : new byte[0];

				// Example: a flattened outline of 40 points gives t = 40, front vertices 0..39 at
				// Z = 0 and rear vertices 40..79 at Z = thickness.
				int t = pts.Length;
				this.vertices = new Vector3D[t * 2];
				for (int i = 0; i < t; i++)
				{
					this.vertices[i] = new Vector3D(pts[i].X, pts[i].Y, 0);
					this.vertices[i + t] = new Vector3D(pts[i].X, pts[i].Y, thickness);
				}
				this.TransformedVertices = new Vector3D[t * 2];
				this.Points = new PointF[t * 2];
				// CreateFaces reads Types, so Types has to be set before this call.
				this.Faces = t > 0 ? this.CreateFaces(pts) : new Face[0];
			}
		}

		internal int SurfaceVertexCount
		{
			// Types and the front points come from the same path, so this is the front point count
			// and half of vertices.Length.
			get { return this.Types.Length; }
		}

		/// <summary>
		/// 前面、背面と、輪郭の辺ごとの側面を作る。側面の法線 ((3 - 0) × (1 - 0)) が立体の外を向くように頂点を並べる。
		/// </summary>
		private Face[] CreateFaces(PointF[] pts)
		{
			int t = pts.Length;
			var figures = new List<int[]>();
			int start = 0;
			for (int i = 0; i < t; i++)
			{
				// A figure ends at the last point or just before a point whose masked type is
				// Start, which opens a new figure; each entry holds the figure's first and last
				// index.
				bool last = i == t - 1 || (this.Types[i + 1] & (byte)PathPointType.PathTypeMask) == (byte)PathPointType.Start;
				if (last)
				{
					figures.Add(new[] { start, i });
					start = i + 1;
				}
			}

			// Fonts wind holes against their outer outlines, so the biggest outline decides for all: with a positive
			// area (clockwise on the y-down screen) the edge order i, j gives an inward normal and is turned round.
			float biggest = 0;
			foreach (var f in figures)
			{
				float area = 0;
				for (int i = f[0]; i <= f[1]; i++)
				{
					PointF p = pts[i], q = pts[i == f[1] ? f[0] : i + 1];
					// Shoelace sum, twice the signed area. Example: the square
					// (0,0),(1,0),(1,1),(0,1) gives +2, which is clockwise on a y-down screen.
					area += p.X * q.Y - q.X * p.Y;
				}
				// Magnitudes are compared but the signed value is kept; if every area is zero,
				// biggest stays 0 and nothing is reversed.
				if (Math.Abs(area) > Math.Abs(biggest))
					biggest = area;
			}
			bool reverse = biggest > 0;

			var faces = new List<Face>() { new Face(Face.FaceType_Front, this), new Face(Face.FaceType_Rear, this) };
			foreach (var f in figures)
			{
				for (int i = f[0]; i <= f[1]; i++)
				{
					// b wraps from the figure's last point back to its first, which closes the
					// outline.
					int a = i, b = i == f[1] ? f[0] : i + 1;
					if (reverse)
					{
						int c = a;
						a = b;
						b = c;
					}
					var side = new Face(Face.FaceType_Side, this);
					// Front a, front b, rear b, rear a walks round the quad; the swap above
					// decides which side its normal faces.
					side.VertexIndexes[0] = a;
					side.VertexIndexes[1] = b;
					side.VertexIndexes[2] = b + t;
					side.VertexIndexes[3] = a + t;
					faces.Add(side);
				}
			}
			return faces.ToArray();
		}

		/// <summary>
		/// Matrix を掛けてから matrix を掛けた頂点と法線を作る。元の頂点から作り直すので、何度呼んでもよい。
		/// </summary>
		internal void Transform(Matrix3D matrix)
		{
			// The model's own placement comes first and the caller's matrix second, matching the
			// row-vector order v × Matrix × matrix.
			var m = this.Matrix * matrix;
			for (int i = 0; i < this.vertices.Length; i++)
				this.TransformedVertices[i] = m.Transform(this.vertices[i]);
			// TransformVector drops translation, so moving the model does not tilt the normal.
			this.FaceNormalVector = m.TransformVector(new Vector3D(0, 0, -1));
			this.FaceNormalVector.ToUnitVector();
		}

		/// <summary>変換した頂点のいちばん手前の Z。頂点がなければ float.MaxValue。</summary>
		internal float MinZ
		{
			get
			{
				// Starting at float.MaxValue means a model with no vertices reports that value.
				float minZ = float.MaxValue;
				foreach (var v in this.TransformedVertices)
					minZ = Math.Min(minZ, v.Z);
				return minZ;
			}
		}

		internal void OffsetZ(float z)
		{
			// Vector3D is a class, so changing v.Z changes the stored transformed vertices
			// themselves.
			foreach (var v in this.TransformedVertices)
				v.Z += z;
		}

		/// <summary>
		/// 原点の目から見て、Z = screenZ の面に透視投影する。
		/// </summary>
		internal void Project(float screenZ)
		{
			for (int i = 0; i < this.TransformedVertices.Length; i++)
			{
				var v = this.TransformedVertices[i];
				// Each coordinate is scaled by screenZ / Z. Example: screenZ 500 and vertex (30,
				// 60, 1000) give the point (15, 30).
				this.Points[i] = new PointF(v.X * screenZ / v.Z, v.Y * screenZ / v.Z);
			}
		}

		/// <summary>投影した頂点を囲む矩形。頂点がなければ空。</summary>
		internal RectangleF Get2DBounds()
		{
			if (this.Points.Length == 0)
				return RectangleF.Empty;
			float l = float.MaxValue, t = float.MaxValue, r = float.MinValue, b = float.MinValue;
			foreach (var p in this.Points)
			{
				l = Math.Min(l, p.X);
				t = Math.Min(t, p.Y);
				r = Math.Max(r, p.X);
				b = Math.Max(b, p.Y);
			}
			return RectangleF.FromLTRB(l, t, r, b);
		}
	}
}

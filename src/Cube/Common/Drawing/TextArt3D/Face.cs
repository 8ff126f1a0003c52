/*
 * Represents one polygon of an extruded 3D text model. A face is either the front or rear surface,
 * built on the model's outline vertices, or a four-corner side between them. Front faces use the
 * first SurfaceVertexCount model vertices, and rear faces use the same number stored right after
 * them. UpdateCache reads the transformed 3D vertices to compute a bounding-box centre and a
 * RenderOrder distance from the origin. Render copies the matching projected 2D points from
 * model.Points into its own buffer, then fills and outlines them.
 */
using System;
using System.Drawing;
using TelbeRo.Common.Forms;
using System.Drawing.Drawing2D;

namespace TelbeRo.Cube.Common.Drawing.TextArt3D
{
	internal class Face
	{
		internal const int FaceType_Front = 0;
		internal const int FaceType_Rear = 1;
		internal const int FaceType_Side = 2;

		/// <summary>
		/// Buffer reused on every Render and sized in the constructor. Surface faces take
		/// model.SurfaceVertexCount at construction time.
		/// </summary>
		private PointF[] points;
		private int type;
		private Model model;

		/// <summary>
		/// Used only by side faces: four model vertex indexes supplied by the caller. Surface faces
		/// leave this null.
		/// </summary>
		internal int[] VertexIndexes;
		internal float RenderOrder;
		internal Vector3D Center = new Vector3D();

		internal Face(int type, Model model)
		{
			this.model = model;
			this.type = type;

			if (IsSurface)
			{
				points = new PointF[model.SurfaceVertexCount];
			}
			else
			{
				VertexIndexes = new int[4];
				points = new PointF[4];
			}
		}

		internal Vector3D NormalVector
		{
			get
			{
				if (type == FaceType_Front)
				{
					return model.FaceNormalVector;
				}
				else if (type == FaceType_Rear)
				{
					// The rear normal is the front normal reversed.
					return new Vector3D(-model.FaceNormalVector.X, -model.FaceNormalVector.Y, -model.FaceNormalVector.Z);
				}
				else
				{
					// The side normal is the cross product of the unit edges from corner 0 to
					// corner 3 and from corner 0 to corner 1, so the order of the corners sets
					// which way it points.
					var vec1 = model.TransformedVertices[VertexIndexes[3]] - model.TransformedVertices[VertexIndexes[0]];
					var vec2 = model.TransformedVertices[VertexIndexes[1]] - model.TransformedVertices[VertexIndexes[0]];
					vec1.ToUnitVector();
					vec2.ToUnitVector();
					var ret = vec1.OuterProduct(vec2);
					ret.ToUnitVector();
					return ret;
				}
			}
		}

		internal bool IsSurface
		{
			get { return type == FaceType_Front || type == FaceType_Rear; }
		}

		internal void UpdateCache()
		{
			float minX = float.MaxValue;
			float minY = float.MaxValue;
			float minZ = float.MaxValue;
			float maxX = float.MinValue;
			float maxY = float.MinValue;
			float maxZ = float.MinValue;

			if (type == FaceType_Front)
			{
				int t = model.SurfaceVertexCount;
				for (int i = 0; i < t; i++)
				{
					var v = model.TransformedVertices[i];
					minX = Math.Min(minX, v.X);
					minY = Math.Min(minY, v.Y);
					minZ = Math.Min(minZ, v.Z);
					maxX = Math.Max(maxX, v.X);
					maxY = Math.Max(maxY, v.Y);
					maxZ = Math.Max(maxZ, v.Z);
				}
			}
			else if(type == FaceType_Rear)
			{
				int t = model.SurfaceVertexCount;
				for (int i = 0; i < t; i++)
				{
					// Rear vertices follow the front ones; with 10 outline vertices, the rear face
					// reads vertices 10 to 19.
					var v = model.TransformedVertices[i + t];
					minX = Math.Min(minX, v.X);
					minY = Math.Min(minY, v.Y);
					minZ = Math.Min(minZ, v.Z);
					maxX = Math.Max(maxX, v.X);
					maxY = Math.Max(maxY, v.Y);
					maxZ = Math.Max(maxZ, v.Z);
				}
			}
			else
			{
				for (int i = 0; i < VertexIndexes.Length; i++)
				{
					var v = model.TransformedVertices[VertexIndexes[i]];
					minX = Math.Min(minX, v.X);
					minY = Math.Min(minY, v.Y);
					minZ = Math.Min(minZ, v.Z);
					maxX = Math.Max(maxX, v.X);
					maxY = Math.Max(maxY, v.Y);
					maxZ = Math.Max(maxZ, v.Z);
				}
			}

			Center.X = (minX + maxX) / 2;
			Center.Y = (minY + maxY) / 2;
			Center.Z = (minZ + maxZ) / 2;

			if (type == FaceType_Side)
			{
				// Side faces use the centre's distance from the origin. Surfaces use the smallest
				// distance among the four bounding-box corners at minZ only.
				RenderOrder = Center.Length;
			}
			else
			{
				RenderOrder = new Vector3D(minX, minY, minZ).Length;
				RenderOrder = Math.Min(RenderOrder, new Vector3D(maxX, minY, minZ).Length);
				RenderOrder = Math.Min(RenderOrder, new Vector3D(minX, maxY, minZ).Length);
				RenderOrder = Math.Min(RenderOrder, new Vector3D(maxX, maxY, minZ).Length);
			}
		}

		private void RenderSurface(System.Drawing.Graphics g, Brush brs, Pen edgePen)
		{
			// Point types come from model.Types, which must hold one entry per point in the
			// buffer.
			using (var path = new GraphicsPath(points, model.Types))
			{
				g.FillPath(brs, path);
				// Smoothing applies only to the outline and is then set to None, not back to its
				// earlier value.
				g.SmoothingMode = SmoothingMode.HighQuality;
				g.DrawPath(edgePen, path);
				g.SmoothingMode = SmoothingMode.None;
			}
		}

		internal void Render(System.Drawing.Graphics g, Brush brs, Pen edgePen)
		{
			if (type == FaceType_Front)
			{
				int t = model.SurfaceVertexCount;
				// With no outline vertices, the surface is not drawn.
				if (t > 0)
				{
					for (int i = 0; i < t; i++)
					{
						points[i] = model.Points[i];
					}
					RenderSurface(g, brs, edgePen);
					return;
				}
			}
			else if (type == FaceType_Rear)
			{
				int t = model.SurfaceVertexCount;
				if (t > 0)
				{
					for (int i = 0; i < t; i++)
					{
						points[i] = model.Points[i + t];
					}
					RenderSurface(g, brs, edgePen);
					return;
				}
			}
			else
			{
				// Side faces are drawn as a plain four-point polygon from their vertex indexes,
				// without model.Types.
				points[0] = model.Points[VertexIndexes[0]];
				points[1] = model.Points[VertexIndexes[1]];
				points[2] = model.Points[VertexIndexes[2]];
				points[3] = model.Points[VertexIndexes[3]];
				
				g.FillPolygon(brs, points);
				g.SmoothingMode = SmoothingMode.HighQuality;
				g.DrawPolygon(edgePen, points);
				g.SmoothingMode = SmoothingMode.None;
			}
		}
	}
}

/*
 * Turns the text of a 3D text-art item into one Model per character and groups them into lines
 * split at '\n', skipping '\r'. It centres the layout on the origin and collects every face into
 * one array. PrepareRender must run before Render. It rotates the models, moves them in front of
 * the eye and projects them, then sorts the faces by RenderOrder, largest first. Render then
 * paints the faces in that order with flat or lit colours and skips faces turned away from the
 * viewer. CreateMetafile runs both steps into an EMF+ metafile.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;

namespace TelbeRo.Cube.Common.Drawing.TextArt3D {
	class Renderer {
		private const float Perspective = 3.0f;
		private const float ScreenZ = 3600.0f;
		private const float Distance = 2400.0f;

		TextArt3DData data;

		internal static Metafile CreateMetafile(TextArt3DData data) {
			using (MemoryStream ms = new MemoryStream()) {
				using (System.Drawing.Graphics g = System.Drawing.Graphics.FromHwnd(IntPtr.Zero)) {
					IntPtr hdc = g.GetHdc();
					// The screen DC serves only as the reference device for creating the metafile
					// and is released before anything is drawn.
					var metafile = new Metafile(ms, hdc, EmfType.EmfPlusOnly);
					g.ReleaseHdc(hdc);
					using (System.Drawing.Graphics dg = System.Drawing.Graphics.FromImage(metafile)) {
						var renderer = new Renderer(data);
						renderer.PrepareRender();
						renderer.Render(dg);
					}
					return metafile;
				}
			}
		}

		/// <summary>
		/// Horizontal lines add their widths and take the tallest height; vertical lines add
		/// heights and take the widest width. For models 10x20 and 12x18, the horizontal size is
		/// 22x20.
		/// </summary>
		class Line {
			internal List<Model> Models = new List<Model>();

			internal System.Drawing.SizeF SizeForHorizontal {
				get {
					float width = 0;
					float height = 0;
					foreach (var model in Models) {
						width += model.MeasuredRect.Size.Width;
						height = Math.Max(height, model.MeasuredRect.Size.Height);
					}
					return new System.Drawing.SizeF(width, height);
				}
			}

			internal System.Drawing.SizeF SizeForVertical {
				get {
					float width = 0;
					float height = 0;
					foreach (var model in Models) {
						height += model.MeasuredRect.Size.Height;
						width = Math.Max(width, model.MeasuredRect.Size.Width);
					}
					return new System.Drawing.SizeF(width, height);
				}
			}
		}

		/// <summary>
		/// Starts with one line so text without any newline still has a line. Each '\n' appends
		/// another line.
		/// </summary>
		private List<Line> lines = new List<Line>() { new Line() };

		internal Renderer(TextArt3DData data) {
			this.data = data;

			CreateModels();
			LayoutModels();
			CreateFaceLinks();
		}

		internal IEnumerable<Model> Models {
			get {
				foreach (var line in lines) {
					foreach (var model in line.Models) {
						yield return model;
					}
				}
			}
		}

		private void CreateModels() {
			char c;
			Model model;
			var text = data.Text;
			for (int i = 0; i < text.Length; i++) {
				c = text[i];
				if (c == '\r') {
					continue;
				} else if (c == '\n') {
					lines.Add(new Line());
				} else {
					model = new Model(c.ToString(), data.FontFace, data.Thickness, data.Vertical);
					lines.Last().Models.Add(model);
				}
			}
			// A line with no characters, such as the middle of "A\n\nB" or an empty text, gets a
			// space model so it still has a measured size and takes up room in the layout.
			foreach (var line in lines) {
				if (line.Models.Count == 0) {
					line.Models.Add(new Model(" ", data.FontFace, data.Thickness, data.Vertical));
				}
			}
		}

		private void LayoutModels() {
			if (data.Vertical) {
				float width = 0;
				float height = 0;
				foreach (var line in lines) {
					var lineSize = line.SizeForVertical;
					width += lineSize.Width;
					height = Math.Max(height, lineSize.Height);
				}
				// left starts at half the total width and drops by each column's width before
				// placing it, so the first line becomes the rightmost column. Two columns 10 wide
				// give x 0 and then -10.
				float left = width / 2;
				foreach (var line in lines) {
					var lineSize = line.SizeForVertical;
					left -= lineSize.Width;
					float top = -lineSize.Height / 2;
					foreach (var model in line.Models) {
						model.Matrix = Matrix3D.CreateTranslateMatrix(left - model.MeasuredRect.X, top - model.MeasuredRect.Y, 0);
						top += model.MeasuredRect.Size.Height;
					}
				}
			} else {
				float width = 0;
				float height = 0;
				foreach (var line in lines) {
					var lineSize = line.SizeForHorizontal;
					width = Math.Max(width, lineSize.Width);
					height += lineSize.Height;
				}
				float top = -height / 2;
				foreach (var line in lines) {
					var lineSize = line.SizeForHorizontal;
					float left = -lineSize.Width / 2;
					foreach (var model in line.Models) {
						model.Matrix = Matrix3D.CreateTranslateMatrix(left - model.MeasuredRect.X, top - model.MeasuredRect.Y, 0);
						left += model.MeasuredRect.Size.Width;
					}
					top += lineSize.Height;
				}
			}
		}

		private Face[] faceLinks;

		/// <summary>
		/// The first pass counts the faces so the array is sized exactly; the second pass fills it
		/// in model and face order.
		/// </summary>
		private void CreateFaceLinks() {
			int faceCount = 0;
			foreach (var model in Models) {
				faceCount += model.Faces.Length;
			}
			faceLinks = new Face[faceCount];
			int j = 0;
			foreach (var model in Models) {
				foreach (var face in model.Faces) {
					faceLinks[j++] = face;
				}
			}
		}

		/// <summary>
		/// 回転・平行移動して射影するけどなるべく軽くレンダリングするための前準備
		/// </summary>
		internal void PrepareRender() {
			var matrix = new Matrix3D();
			// Rotation comes first, and then the translation by Distance along Z.
			matrix *= data.RotateMatrix;
			matrix *= Matrix3D.CreateTranslateMatrix(0, 0, Distance);

			float minZ = float.MaxValue;
			foreach (var model in Models) {
				model.Transform(matrix);
				minZ = Math.Min(minZ, model.MinZ);
			}
			// Shifts every model by Distance - minZ. For example, a minZ of 2300 gives an offset
			// of 100, so the nearest point ends up at the same depth whatever the rotation.
			foreach (var model in Models) {
				model.OffsetZ(Distance - minZ);
			}
			foreach (var model in Models) {
				model.Project(ScreenZ);
			}
			foreach (var face in faceLinks) {
				face.UpdateCache();
			}
			// MLI:7342の不具合(奥行の順がずれて表示される)への対策を入れてみる
			Array.Sort(faceLinks, (Face a, Face b) => {
				if (a.RenderOrder < b.RenderOrder) return 1;
				if (a.RenderOrder > b.RenderOrder) return -1;
				return 0;
			});
		}

		internal void Render(System.Drawing.Graphics g) {
			g.SmoothingMode = SmoothingMode.None;
			// Compares ARGB values rather than Color objects because Color equality also compares
			// names.
			var drawEdge = data.EdgeColor.ToArgb() != System.Drawing.Color.Transparent.ToArgb();

			using (var fill = new System.Drawing.SolidBrush(System.Drawing.Color.Black)) {
				using (var draw = new System.Drawing.Pen(System.Drawing.Color.Black, 2.0f) { LineJoin = LineJoin.Round }) {
					if (data.LightKind == LightKind.None) {
						foreach (var face in faceLinks) {
							var normalVector = face.NormalVector;
							var faceVector = new Vector3D(face.Center);
							faceVector.ToUnitVector();

							var dp = normalVector.InnerProduct(faceVector);
							// The dot product of the face normal with the unit vector from the
							// origin to the face centre is at most 0 for faces turned toward the
							// viewer or edge-on. Other faces are skipped.
							if (dp <= 0) {
								var color = face.IsSurface ? data.SurfaceColor : data.SideColor;
								fill.Color = color;
								draw.Color = (face.IsSurface && drawEdge) ? data.EdgeColor : color;
								face.Render(g, fill, draw);
							}
						}
					} else {
						// This default is used for any LightKind not listed below; it matches
						// UpperRight.
						var lightVector = new Vector3D(1, -1, -1);
						switch (data.LightKind) {
						case LightKind.Front:
							lightVector = new Vector3D(0, 0, -1);
							break;
						case LightKind.UpperLeft:
							lightVector = new Vector3D(-1, -1, -1);
							break;
						case LightKind.UnderLeft:
							lightVector = new Vector3D(-1, 1, -1);
							break;
						case LightKind.UpperRight:
							lightVector = new Vector3D(1, -1, -1);
							break;
						case LightKind.UnderRight:
							lightVector = new Vector3D(1, 1, -1);
							break;
						}
						lightVector.ToUnitVector();

						foreach (var face in faceLinks) {
							var normalVector = face.NormalVector;
							var faceVector = new Vector3D(face.Center);
							faceVector.ToUnitVector();

							var dp = normalVector.InnerProduct(faceVector);
							if (dp <= 0) {
								var lightInner = lightVector.InnerProduct(normalVector);
								if (lightInner < 0) {
									lightInner = 0;
								}
								// The diffuse term is clamped at 0, and 0.3 is added as ambient
								// light, so the base colour is scaled by 0.3 to 1.3. For example,
								// R 200 with diffuse 0.8 and specular 0.5 gives 200*1.1+100 = 320,
								// which is capped to 255.
								lightInner = lightInner + 0.3f;

								var specular = GetSpecular(face, lightVector, normalVector) * 200;

								var color = face.IsSurface ? data.SurfaceColor : data.SideColor;
								var colorR = (int)Math.Min(color.R * lightInner + specular, 255);
								var colorG = (int)Math.Min(color.G * lightInner + specular, 255);
								var colorB = (int)Math.Min(color.B * lightInner + specular, 255);

								// The three-argument FromArgb gives alpha 255, so lit faces are
								// opaque whatever the alpha of the source colour.
								color = System.Drawing.Color.FromArgb(colorR, colorG, colorB);
								fill.Color = color;
								draw.Color = (face.IsSurface && drawEdge) ? data.EdgeColor : color;
								face.Render(g, fill, draw);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Computes a Phong-style highlight. V points from the face centre to the origin, R =
		/// 2(N.L)N - L, and the result is (R.V) raised to the sixth power and clamped to 0..1. For
		/// example, R.V of 0.5 gives 0.015625.
		/// </summary>
		float GetSpecular(Face face, Vector3D lightVector, Vector3D normalVector) {
			var normalVector2 = new Vector3D(-face.Center.X, -face.Center.Y, -face.Center.Z);
			normalVector2.ToUnitVector();

			// N.L
			var dp1 = normalVector.InnerProduct(lightVector);
			if (dp1 <= 0) {
				return 0;
			}

			// R = 2(N.L)N - L
			var ReflectionVector = new Vector3D(2 * dp1 * normalVector.X - lightVector.X, 2 * dp1 * normalVector.Y - lightVector.Y, 2 * dp1 * normalVector.Z - lightVector.Z);

			// R.V
			float dp3 = ReflectionVector.InnerProduct(normalVector2);
			if (dp3 <= 0) {
				return 0;
			}
			if (dp3 >= 1) {
				return 1;
			}

			var dp4 = dp3;
			dp3 = 1;
			// Six multiplications starting from 1 give dp4 to the sixth power.
			for (int i = 0; i < 6; i++) {
				dp3 *= dp4;
			}
			return dp3;
		}

		internal System.Drawing.RectangleF Get2DBounds() {
			System.Drawing.RectangleF r = new System.Drawing.RectangleF();
			foreach (var model in Models) {
				// Starts from an empty RectangleF and merges in the projected bounds of every
				// model.
				TelbeRo.Common.Utility.Union(ref r, model.Get2DBounds());
			}
			return r;
		}
	}
}

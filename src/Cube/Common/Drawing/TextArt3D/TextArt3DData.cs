/*
 * Holds the settings for one 3D text art item and saves them as chunks, writing each property
 * under its own ChunkID. Reading switches on the ID and sets one property per chunk, so
 * constructor defaults stay for any chunk that is absent, and IDs the switch does not list are
 * ignored. Clone copies every field with MemberwiseClone and then gives the copy its own
 * RotateMatrix.
 */
using System.Drawing;
using TelbeRo.Common.File;

namespace TelbeRo.Cube.Common.Drawing.TextArt3D {
	/// <summary>
	/// 立体文字アートの設定。既定の色は青のグループの最初の見本と同じ。
	/// </summary>
	class TextArt3DData : TelbeRo.Common.File.IChunkSerializable {
		/// <summary>
		/// ファイルに保存されるので、既存の値は変えないこと。
		/// </summary>
		enum ChunkID : ushort {
			/// <summary>
			/// The following members count up from 1000 in order, so a new ID must go at the end to
			/// keep the stored numbers.
			/// </summary>
			Text = 1000,
			FontFace,
			Thickness,
			Vertical,
			LightKind,
			SurfaceColor,
			SideColor,
			EdgeColor,
			RotateMatrix,
		}

		internal TextArt3DData() {
			Text = "あいうえお";
			FontFace = "ＭＳ Ｐゴシック";
			Thickness = 20;
			LightKind = LightKind.UpperLeft;
			SurfaceColor = Color.FromArgb(0, 91, 171);
			SideColor = Color.FromArgb(125, 204, 243);
			EdgeColor = Color.Transparent;
			RotateMatrix = new Matrix3D();
		}

		internal TextArt3DData Clone() {
			var clone = (TextArt3DData)MemberwiseClone();
			// MemberwiseClone would share the RotateMatrix object; copying it keeps a rotation of
			// the clone from changing the original. Strings and Color need no copy, being
			// immutable and a struct.
			clone.RotateMatrix = new Matrix3D(RotateMatrix);
			return clone;
		}

		internal string Text { get; set; }

		internal string FontFace { get; set; }

		/// <summary>厚み (モデルの単位。文字の大きさは 60)。画面では 1 から 151。</summary>
		internal float Thickness { get; set; }

		internal bool Vertical { get; set; }

		internal LightKind LightKind { get; set; }

		internal Color SurfaceColor { get; set; }

		internal Color SideColor { get; set; }

		/// <summary>前面と背面の縁の色。透明なら縁を描かない。</summary>
		internal Color EdgeColor { get; set; }

		/// <summary>回転の行列</summary>
		internal Matrix3D RotateMatrix { get; set; }

		public void OnWriteChunk(ChunkStream stream) {
			stream.WriteStringChunk((ushort)ChunkID.Text, Text);
			stream.WriteStringChunk((ushort)ChunkID.FontFace, FontFace);
			stream.WriteFloatChunk((ushort)ChunkID.Thickness, Thickness);
			stream.WriteBoolChunk((ushort)ChunkID.Vertical, Vertical);
			// LightKind is stored as a single byte, so its values must fit in 0..255.
			stream.WriteByteChunk((ushort)ChunkID.LightKind, (byte)LightKind);
			stream.WriteColorChunk((ushort)ChunkID.SurfaceColor, SurfaceColor);
			stream.WriteColorChunk((ushort)ChunkID.SideColor, SideColor);
			stream.WriteColorChunk((ushort)ChunkID.EdgeColor, EdgeColor);
			// The 16 elements, row by row.
			stream.WriteChunkBegin((ushort)ChunkID.RotateMatrix);
			// foreach over a 2D array visits it row by row (M[0,0], M[0,1], …), the same order
			// OnReadChunk fills with i / 4 and i % 4.
			foreach (float f in RotateMatrix.M)
				stream.WriteFloat(f);
			stream.WriteChunkEnd();
		}

		public void OnReadChunk(BinaryStream stream, ushort id, int length, object param) {
			switch ((ChunkID)id) {
			case ChunkID.Text:
				Text = stream.ReadString(length);
				break;
			case ChunkID.FontFace:
				FontFace = stream.ReadString(length);
				break;
			case ChunkID.Thickness:
				Thickness = stream.ReadFloat();
				break;
			case ChunkID.Vertical:
				Vertical = stream.ReadBool();
				break;
			case ChunkID.LightKind:
				LightKind = (LightKind)stream.ReadByte();
				break;
			case ChunkID.SurfaceColor:
				SurfaceColor = stream.ReadColor();
				break;
			case ChunkID.SideColor:
				SideColor = stream.ReadColor();
				break;
			case ChunkID.EdgeColor:
				EdgeColor = stream.ReadColor();
				break;
			case ChunkID.RotateMatrix:
				var m = new Matrix3D();
				for (int i = 0; i < 16; i++)
					m.M[i / 4, i % 4] = stream.ReadFloat();
				RotateMatrix = m;
				break;
			}
		}

		public void OnReadReady() {
		}

		public void OnReadSuccess() {
		}
	}
}

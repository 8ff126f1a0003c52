/*
 * Holds the text, design and font settings of one 2D text-art item and saves or loads them as
 * tagged chunks. Setting DesignID overwrites FontFace, Bold and Italic from the design's config.
 * That is why the copy constructor and the chunk reader assign the designID field directly: the
 * copied or loaded font values must survive. Reading ignores unknown chunk IDs.
 */
using TelbeRo.Common.File;

namespace TelbeRo.Cube.Common.Drawing.TextArt2D {
	class TextArt2DData : TelbeRo.Common.File.IChunkSerializable {
		/// <summary>
		/// IDs follow declaration order from 1000 (DesignID 1001 through Vertical 1005). Reordering
		/// or inserting members changes the IDs that are stored.
		/// </summary>
		enum ChunkID : ushort {
			Text = 1000,
			DesignID,
			FontFace,
			Bold,
			Italic,
			Vertical,
		}

		DesignID designID;

		internal TextArt2DData() {
			Text = "あいうえお";
			// Assigning through the property also loads that design's font, bold and italic
			// settings.
			DesignID = DesignID.D000;
			Vertical = false;
		}

		internal TextArt2DData(TextArt2DData other) {
			Text = other.Text;
			// Uses the field rather than the property so the copy keeps other's font settings
			// instead of the design's defaults.
			designID = other.designID;
			FontFace = other.FontFace;
			Bold = other.Bold;
			Italic = other.Italic;
			Vertical = other.Vertical;
		}

		internal TextArt2DData Clone() {
			return new TextArt2DData(this);
		}

		internal string Text {
			get;
			set;
		}

		internal DesignID DesignID {
			get {
				return designID;
			}
			set {
				designID = value;
				var config = value.GetConfig();
				FontFace = config.FontFace;
				Bold = config.Bold;
				Italic = config.Italic;
			}
		}

		internal string FontFace {
			get;
			set;
		}

		internal bool Bold {
			get;
			set;
		}

		internal bool Italic {
			get;
			set;
		}

		internal bool Vertical {
			get;
			set;
		}

		public void OnWriteChunk(ChunkStream stream) {
			stream.WriteStringChunk((ushort)ChunkID.Text, Text);
			stream.WriteIntChunk((ushort)ChunkID.DesignID, (int)DesignID);
			stream.WriteStringChunk((ushort)ChunkID.FontFace, FontFace);
			stream.WriteBoolChunk((ushort)ChunkID.Bold, Bold);
			stream.WriteBoolChunk((ushort)ChunkID.Italic, Italic);
			stream.WriteBoolChunk((ushort)ChunkID.Vertical, Vertical);
		}

		public void OnReadChunk(BinaryStream stream, ushort id, int length, object param) {
			switch ((ChunkID)id) {
			case ChunkID.Text:
				Text = stream.ReadString(length);
				break;
			case ChunkID.DesignID:
				// Sets the field only, so a FontFace, Bold or Italic chunk keeps its value
				// whatever order the chunks arrive in.
				designID = (DesignID)stream.ReadInt();
				break;
			case ChunkID.FontFace:
				FontFace = stream.ReadString(length);
				break;
			case ChunkID.Bold:
				Bold = stream.ReadBool();
				break;
			case ChunkID.Italic:
				Italic = stream.ReadBool();
				break;
			case ChunkID.Vertical:
				Vertical = stream.ReadBool();
				break;
			}
		}

		public void OnReadReady() {
		}

		public void OnReadSuccess() {
		}
	}
}

/*
 * Huffman-codes 24-bit image data after turning each byte into its difference from the byte three
 * positions earlier. That byte is the same component one pixel to the left, or the last pixel of
 * the previous row at a row start. PreCompress must run first: it counts the differences and
 * builds the tree and bit patterns that CalcCompressLength and Compress use. Decompress loads the
 * tree from its reader instead.
 */
using TelbeRo.Cube.PaintLib.QGX.Dimension;
using TelbeRo.Cube.PaintLib.QGX.Utility;

namespace TelbeRo.Cube.PaintLib.QGX.Compress
{
	/// <summary>
	/// 24 ビットのデータ (幅 x 3 バイトの行の並び) の各バイトを 3 バイト前 (左の画素の同じ成分) との差に置き換え、
	/// その差をハフマン符号にします。データはツリー (QHuffmanTree.Store の形式) に続けて符号をバイト境界まで詰めたもの。
	/// </summary>
	internal class QHuffman24Compressor
	{
		private QSize targetSize;
		private QHuffmanTree tree = new QHuffmanTree();

		internal QHuffman24Compressor(QSize targetSize)
		{
			this.targetSize = targetSize;
		}

		private byte[] ReadDiffs(IQBitReader reader)
		{
			byte[] data = new byte[targetSize.Width * 3 * targetSize.Height];
			reader.ReadBytes(data, true);
			// Going backwards means data[i - 3] is still the original byte when it is subtracted;
			// the first three bytes are kept as they are.
			for (int i = data.Length - 1; i >= 3; i--)
				data[i] -= data[i - 3];
			return data;
		}

		internal bool PreCompress(IQBitReader reader)
		{
			tree.AllocFrequencyBuffer();
			foreach (byte d in ReadDiffs(reader))
				tree.Frequencies[d]++;
			if (!tree.BuildFromFrequency())
				return false;
			tree.SetupBitPattern();
			return true;
		}

		internal int CalcCompressLength()
		{
			return tree.CalcStoredLength() + (tree.CalcCompressLength() + 7) / 8;
		}

		internal bool Compress(IQBitWriter writer, IQBitReader reader)
		{
			tree.Store(writer);
			if (tree.LeafCount > 1)
			{
				foreach (byte d in ReadDiffs(reader))
					tree.EncodeByte(writer, d);
			}
			writer.FlushBits();
			return true;
		}

		internal bool Decompress(IQBitWriter writer, IQBitReader reader)
		{
			if (!tree.Load(reader))
				return false;
			byte[] data = new byte[targetSize.Width * 3 * targetSize.Height];
			for (int i = 0; i < data.Length; i++)
			{
				int d = (tree.LeafCount > 1) ? tree.DecodeByte(reader) : tree.FindLeaf();
				// The inverse walks forward, so data[i - 3] is already restored; with one leaf,
				// the single symbol is used without reading bits.
				data[i] = (byte)(d + ((i >= 3) ? data[i - 3] : 0));
			}
			writer.WriteBytes(data);
			return true;
		}
	}
}

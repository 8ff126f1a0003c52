/*
 * Huffman-codes a byte stream of any length in two passes. PreCompress reads its reader to the end
 * to count symbols and build the tree. Compress reads the input again through its own reader
 * argument, writes the symbol count and the codes, and stores the tree to a separate writer.
 * Decompress reads the tree either as a stored Huffman tree or, for a dataBits of 1 to 7, through
 * LoadBalanceTree.
 */
using TelbeRo.Cube.PaintLib.QGX.Dimension;
using TelbeRo.Cube.PaintLib.QGX.Utility;

namespace TelbeRo.Cube.PaintLib.QGX.Compress
{
	/// <summary>
	/// 8 ビットのデータ (ディザ圧縮後の可変長のものも) をハフマン符号にします。
	/// データは記号数 (DWORD) に続けて符号をバイト境界まで詰めたもの、ツリーは QHuffmanTree.Store の形式で別に書きます。
	/// 記号が 1 種類だけのときは符号を書きません。
	/// </summary>
	internal class QHuffman8Compressor
	{
		/// <summary>-1 ならハフマンツリー、1～7 なら使用パレットから作る固定長の符号</summary>
		private int dataBits;
		private QHuffmanTree tree = new QHuffmanTree();
		private int count;

		internal QHuffman8Compressor(QSize targetSize, int dataBits)
		{
			this.dataBits = dataBits;
		}

		/// <summary>入力を末尾まで読んで頻度を数え、ツリーを作ります</summary>
		internal bool PreCompress(IQBitReader reader)
		{
			tree.AllocFrequencyBuffer();
			byte[] buf = new byte[4096];
			int len;
			while ((len = reader.ReadBytes(buf, false)) > 0)
			{
				for (int i = 0; i < len; i++)
					tree.Frequencies[buf[i]]++;
				count += len;
			}
			if (!tree.BuildFromFrequency())
				return false;
			tree.SetupBitPattern();
			return true;
		}

		internal int CalcCompressLength()
		{
			// The 4 is the DWORD symbol count; code bits round up to whole bytes, so 13 bits take
			// 2 bytes.
			return 4 + (tree.CalcCompressLength() + 7) / 8;
		}

		internal int CalcHTreeLength()
		{
			return tree.CalcStoredLength();
		}

		internal bool Compress(IQBitWriter writer, IQBitReader reader, IQBitWriter treeWriter)
		{
			writer.WriteDword((uint)count);
			byte[] buf = new byte[4096];
			int len;
			while (tree.LeafCount > 1 && (len = reader.ReadBytes(buf, false)) > 0)
			{
				for (int i = 0; i < len; i++)
					tree.EncodeByte(writer, buf[i]);
			}
			writer.FlushBits();
			return tree.Store(treeWriter);
		}

		internal bool Decompress(IQBitWriter writer, IQBitReader reader, IQBitReader treeReader)
		{
			if (!((dataBits > 0) ? tree.LoadBalanceTree(treeReader, dataBits) : tree.Load(treeReader)))
				return false;
			int n = (int)reader.ReadDword();
			// A single-leaf stored tree gives each symbol without reading bits, because Compress
			// wrote no codes for it.
			bool oneLeaf = (dataBits <= 0 && tree.LeafCount <= 1);
			for (int i = 0; i < n; i++)
				writer.WriteByte((byte)(oneLeaf ? tree.FindLeaf() : tree.DecodeByte(reader)));
			return true;
		}
	}
}

/*
 * Holds one transparency rate per layer and reads or writes the rates as consecutive words. The
 * array length set by the constructor fixes how many words Load consumes, since the data carries
 * no count of its own.
 */
using TelbeRo.Cube.PaintLib.QGX.Utility;

namespace TelbeRo.Cube.PaintLib.QGX.Serialize
{
	/// <summary>
	/// レイヤーごとの透明率 (0～1000) を 1 レイヤー 1 WORD で並べます。
	/// </summary>
	internal class QTransparentRateInfo : IQSerializable
	{
		internal int[] TransparentRates { get; private set; }

		public int SerializeSize { get { return 2 * TransparentRates.Length; } }

		internal QTransparentRateInfo(int layerCount)
		{
			TransparentRates = new int[layerCount];
		}

		public void Load(IQBitReader reader)
		{
			for (int i = 0; i < TransparentRates.Length; i++)
				TransparentRates[i] = reader.ReadWord();
		}

		public void Store(IQBitWriter writer)
		{
			for (int i = 0; i < TransparentRates.Length; i++)
				writer.WriteWord((ushort)TransparentRates[i]);
		}
	}
}

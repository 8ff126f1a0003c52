/*
 * Holds one blend mode per layer and writes or reads them as consecutive 16-bit words in layer
 * order.
 */
using TelbeRo.Cube.PaintLib.QGX.Image;
using TelbeRo.Cube.PaintLib.QGX.Utility;

namespace TelbeRo.Cube.PaintLib.QGX.Serialize
{
	public class QBlendModeInfo : IQSerializable
	{
		/// <summary>
		/// Bytes per layer entry, matching the single WriteWord and ReadWord used for each mode.
		/// </summary>
		public const int BlendModeSize = 2;

		
		#region [ property ]

		/// <summary>シリアライズ後のデータサイズをバイト単位で取得します</summary>
		public virtual int SerializeSize { get { return BlendModeSize * BlendModes.Length; } } 

		#region - BlendModes 

		/// <summary>レイヤー設定合成方法</summary>
		public QBlendMode[] BlendModes { get; private set; }
		#endregion

		#endregion

		#region [ constractor ]

		/// <summary>
		/// The array length is fixed here, so Load reads exactly layerCount words and must be given
		/// the same layer count that was used when storing.
		/// </summary>
		public QBlendModeInfo(int layerCount)
		{
			BlendModes = new QBlendMode[layerCount];
		}
		#endregion

		#region [ method ]
		public virtual void Load(IQBitReader reader)
		{
			for (int i = 0; i < BlendModes.Length; i++)
			{
				ushort mode = reader.ReadWord();

				// The stored number is cast straight to the enum, so numbers without a named
				// member are kept as they are.
				BlendModes[i] = (QBlendMode)mode;
			}
		}

		public virtual void Store(IQBitWriter writer)
		{
			for (int i = 0; i < BlendModes.Length; i++)
			{
				ushort mode = (ushort)BlendModes[i];

				writer.WriteWord(mode);
			}
		}
		#endregion
	}
}

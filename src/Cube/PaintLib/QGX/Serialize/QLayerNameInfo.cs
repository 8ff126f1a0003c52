/*
 * Holds one raw byte name per layer and moves the names to and from a stream, each as a 16-bit
 * length followed by that many bytes. SerializeSize and Store both count a null name as length
 * zero and clip any name to 65535 bytes, so the size reported matches what Store writes. Names are
 * turned into and out of strings through the CP932 converter.
 */
using TelbeRo.Cube.PaintLib.QGX.Image;
using TelbeRo.Cube.PaintLib.QGX.Utility;

namespace TelbeRo.Cube.PaintLib.QGX.Serialize
{
    public class QLayerNameInfo : IQSerializable // レイヤー名情報
    {
        public const int NameLengthSize = 2; // 名前のバイトサイズ
        public const int NameLengthMax = 65535;

        public virtual int SerializeSize
        {
            get
            {
                // Each layer has two length bytes plus its clipped name bytes; e.g. names of 3
                // bytes, 0 bytes and null give 6 + 3 + 0 + 0 = 9.
                int size = NameLengthSize * LayerNames.Length;
                for (int i = 0; i < LayerNames.Length; i++)
                {
                    int nameLength = 0;
                    if (LayerNames[i] != null)
                    {
                        nameLength = LayerNames[i].Length;
                        if (nameLength > QLayerNameInfo.NameLengthMax)
                        {
                            nameLength = QLayerNameInfo.NameLengthMax;
                        }
                    }
                    size += nameLength;
                }
                return size;
            }
        }

        public byte[][] LayerNames { get; private set; } // レイヤー名配列

        /// <summary>
        /// レイヤーの総数 1～
        /// </summary>
        public QLayerNameInfo(int layerCount)
        {
            // Slots start null; Store writes a null slot as length zero, and Load reads it back as
            // an empty array, not as null.
            LayerNames = new byte[layerCount][];
        }

        public virtual void Load(IQBitReader reader) // 読み取り
        {
            for (int i = 0; i < LayerNames.Length; i++)
            {
                // A zero length leaves an empty array and reads no name bytes.
                int len = reader.ReadWord();
                LayerNames[i] = new byte[len];
                if (len > 0)
                {
                    reader.ReadBytes(LayerNames[i], true);
                }
            }
        }

        public virtual void Store(IQBitWriter writer) // 書き取り
        {
            for (int i = 0; i < LayerNames.Length; i++)
            {
                int nameLength = 0;
                if (LayerNames[i] != null)
                {
                    nameLength = LayerNames[i].Length;
                    if (nameLength > QLayerNameInfo.NameLengthMax)
                    {
                        nameLength = QLayerNameInfo.NameLengthMax;
                    }
                }
                // The clip above keeps nameLength within ushort range, so the cast never wraps.
                writer.WriteWord((ushort)nameLength);
                if (nameLength > 0)
                {
                    writer.WriteBytes(LayerNames[i], 0, nameLength);
                }
            }
        }

        public string GetLayerNameStr(int layerNo)
        {
            // A null slot returns an empty string without calling the decoder.
            string strName = "";
            if (LayerNames[layerNo] != null)
            {
                strName = QTextConverter.CP932.Decode(LayerNames[layerNo], -1);
            }
            return strName;
        }

        public void SetLayerNameStr(int layerNo, string layerNameStr)
        {
            LayerNames[layerNo] = QTextConverter.CP932.Encode(layerNameStr, NameLengthMax);
        }
    }
}

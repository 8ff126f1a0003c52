/*
 * Defines the compression types, the numeric tags that mark parts of a serialized image, and the
 * load/store contract for serializable parts.
 */
using System;
using TelbeRo.Cube.PaintLib.QGX.Utility;
using TelbeRo.Cube.PaintLib.QGX.Image;

namespace TelbeRo.Cube.PaintLib.QGX.Serialize
{
    /// <summary>
    /// 圧縮方式
    /// </summary>
    public enum QCompressType : short
    {
        None = 0,
        RunLength = 1,
        Dither,
        Huffman,
    };

    /// <summary>フォーマットタグ</summary>
    public enum QTag : short
    {
        /// <summary>
        /// Tags are shorts in separate ranges: 1 to 12, 101 to 105, 1001 to 1002 and 1101, with End
        /// as -1.
        /// </summary>
        None = 0,
        End = -1,
        Info = 1,
        BackColor = 2,
        Palette,
        Picture,
        PaletteMask,
        Version,
        Info2,
        Picture2,
        BlendMode,
        TransparentRate,
        LayerName,
        ExPaperInfo,

        LayerInfo = 101,
        PictUsePal,
        PictHuffTree = 105,
        /// <summary>
        /// PictDiff is set back to 103 after PictHuffTree's 105, so PictData, which follows it, is
        /// 104, not 106.
        /// </summary>
        PictDiff = 103,
        PictData,

        StampCount = 1001,
        Stamp,

        Font = 1101,
    }

    /// <summary>
    /// Load and Store take the reader and writer interfaces, so an implementation works with any of
    /// their implementations.
    /// </summary>
    public interface IQSerializable
    {
        void Load(IQBitReader reader);
        void Store(IQBitWriter writer);

        int SerializeSize { get; }
    }
}

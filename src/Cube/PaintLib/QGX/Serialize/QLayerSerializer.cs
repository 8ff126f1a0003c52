/*
 * Reads and writes one layer bitmap as a run of tagged chunks: an optional outer Picture or
 * Picture2 chunk, a LayerInfo header, optional Huffman tree and diff chunks, and then PictData.
 * Load checks the header against the layer number, allocates a QDib and decodes in two stages: it
 * undoes the 8-bit Huffman coding first, then run-length, dither or 24-bit Huffman, and finally
 * unpacks the pixels. Store runs those stages in the opposite order, keeps a compressed form only
 * when it is smaller, and sums every chunk before writing so the outer length is known up front.
 * Both sides take the dither null code from a layer's back color, so the picture's layers must
 * match when reading and writing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.IO;
using TelbeRo.Cube.PaintLib.QGX.Compress;
using TelbeRo.Cube.PaintLib.QGX.Image;
using TelbeRo.Cube.PaintLib.QGX.Utility;

namespace TelbeRo.Cube.PaintLib.QGX.Serialize
{
    public class QLayerSerializer
    {
        /// <summary>
        /// Returns exactly length bytes of a chunk body. Bodies up to 65536 bytes are read into one
        /// array in one call. Longer ones are read block by block into a growing stream, so a short
        /// read throws EndOfStreamException without first allocating the whole claimed length.
        /// </summary>
        private static byte[] ReadChunkBytes(IQBitReader reader, long length)
        {
            if (length < 0)
            {
                throw new IOException("bad chunk length");
            }
            const int blockSize = 65536;
            if (length <= blockSize)
            {
                byte[] data = new byte[length];
                reader.ReadBytes(data, true);
                return data;
            }
            using (MemoryStream stream = new MemoryStream())
            {
                byte[] block = new byte[blockSize];
                long remaining = length;
                while (remaining > 0)
                {
                    int count = (int)Math.Min(remaining, (long)blockSize);
                    // Full blocks reuse one buffer and only a final partial block gets its own
                    // array; e.g. 150000 bytes are read as 65536, 65536 and a fresh 18928-byte
                    // array.
                    byte[] target = count == blockSize ? block : new byte[count];
                    if (reader.ReadBytes(target, false) != count)
                    {
                        throw new EndOfStreamException();
                    }
                    stream.Write(target, 0, count);
                    remaining -= count;
                }
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Returns true with the layer number and decoded bitmap. It returns false with a null
        /// bitmap when the header names a layer the flags say to skip: an icon (-2) without
        /// loadIcon, a mask or hidden layer (-1, -3) under loadIconOnly, or any other negative
        /// number. Bad data throws IOException or EndOfStreamException.
        /// </summary>
        public static bool Load(QPicture picture, IQBitReader reader,
            bool readLayerTag, out int layerNo, out QDib layerDib,
            bool loadIcon, bool loadIconOnly)
        {
            // Subサブセクタがあれば読み取りサブセクタを作る
            QSubBitReader subSubReader = null;
            QChunk chunk = new QChunk();
            // With readLayerTag the layer sits inside a Picture or Picture2 chunk, and the rest of
            // the method reads through a sub-reader built on that chunk's length.
            if (readLayerTag)
            {
                chunk.Load(reader);
                switch (chunk.Tag)
                {
                    case QTag.Picture:
                    case QTag.Picture2:
                        break;
                    default:
                        throw new IOException("bad tag");
                }
                subSubReader = new QSubBitReader(reader, chunk.Length);
                reader = subSubReader;
            }
            // 各読み取りループ
            QBitmapInfo bitmapInfo = new QBitmapInfo();
            // The tree, the diff buffer and the bitmap arrive in separate chunks before PictData,
            // so they live outside the loop.
            byte[] huffTree = null;
            byte[] diffBuf = null;
            QDib dib = null;
            // Each chunk header is first read as 6 raw bytes, so reading zero bytes (a clean end)
            // can be told apart from a cut-off header, which throws.
            byte[] chunkBuf = new byte[6];
            byte[] chunkData = null;
            while (true)
            {
                int readLength = reader.ReadBytes(chunkBuf, false);
                if (readLength == 0)
                {
                    break;
                }
                else if (readLength != 6)
                {
                    throw new EndOfStreamException();
                }

                // The header is parsed from the buffered 6 bytes rather than from the stream
                // itself.
                using (QListBitReader chunkBufStream = new QListBitReader(chunkBuf))
                {
                    chunk.Load(chunkBufStream);
                }
                if (chunk.Length < 0)
                {
                    throw new IOException("bad chunk length");
                }
                // An End tag stops the loop just as running out of data does.
                if (chunk.Tag == QTag.End)
                {
                    // 終了マーカー
                    break;
                }
                switch (chunk.Tag)
                {
                    case QTag.LayerInfo:
                        using (QSubBitReader subReader = new QSubBitReader(reader, chunk.Length))
                        {
                            // Skipping LeftBytes after loading consumes any header bytes the
                            // bitmap info did not read, so the next chunk header starts at the
                            // right place.
                            bitmapInfo.Load(subReader);
                            subReader.Skip(subReader.LeftBytes);
                        }
                        switch (bitmapInfo.CompressType)
                        {
                            case QCompressType.None:
                            case QCompressType.RunLength:
                            case QCompressType.Dither:
                            case QCompressType.Huffman:
                                break;
                            default:
                                throw new IOException("unknown compress type");
                        }
                        if (bitmapInfo.Width <= 0 || bitmapInfo.Height <= 0)
                        {
                            throw new IOException("invalid bitmap size");
                        }
                        // The layer number sets the expected format. -2 needs 12 or 24 bits with
                        // matching DataBits and always decodes into a 24-bit QDib. -1 needs 1 bit.
                        // -3 and non-negative layers need 8 or 24 bits and keep that depth.
                        switch (bitmapInfo.LayerNo)
                        {
                            case -2:
                                if (!loadIcon)
                                {
                                    layerNo = bitmapInfo.LayerNo;
                                    layerDib = null;
                                    return false;
                                }
                                if ((bitmapInfo.BitCount != 12 && bitmapInfo.BitCount != 24) ||
                                    bitmapInfo.DataBits != bitmapInfo.BitCount)
                                {
                                    throw new IOException("invalid icon bitcount");
                                }
                                dib = new QDib(24, bitmapInfo.Width, bitmapInfo.Height);
                                break;
                            case -1:
                                if (loadIconOnly)
                                {
                                    layerNo = bitmapInfo.LayerNo;
                                    layerDib = null;
                                    return false;
                                }
                                if (bitmapInfo.BitCount != 1 || bitmapInfo.DataBits != 1)
                                {
                                    throw new IOException("invalid mask bitcount");
                                }
                                dib = new QDib(1, bitmapInfo.Width, bitmapInfo.Height);
                                break;
                            case -3:
                                if (loadIconOnly)
                                {
                                    layerNo = bitmapInfo.LayerNo;
                                    layerDib = null;
                                    return false;
                                }
                                if (bitmapInfo.BitCount != 8 && bitmapInfo.BitCount != 24)
                                {
                                    throw new IOException("invalid hidden bitcount");
                                }
                                dib = new QDib(bitmapInfo.BitCount, bitmapInfo.Width, bitmapInfo.Height);
                                break;
                            // Any negative number other than -1, -2 and -3 is reported as a skip.
                            default:
                                if (bitmapInfo.LayerNo < 0)
                                {
                                    layerNo = bitmapInfo.LayerNo;
                                    layerDib = null;
                                    return false;
                                }
                                if (bitmapInfo.BitCount != 8 && bitmapInfo.BitCount != 24)
                                {
                                    throw new IOException("invalid layer bitcount");
                                }
                                dib = new QDib(bitmapInfo.BitCount, bitmapInfo.Width, bitmapInfo.Height);
                                break;
                        }
                        break;
                    // PictUsePal and PictHuffTree both fill huffTree. They differ only in the
                    // DataBits they accept (1 to 7 versus -1), and that value is handed to the
                    // Huffman8 decoder below.
                    case QTag.PictUsePal:
                        if (bitmapInfo.BitCount != 8)
                        {
                            throw new IOException("invalid bitcount for usepal");
                        }
                        if (bitmapInfo.DataBits < 1 || bitmapInfo.DataBits > 7)
                        {
                            throw new IOException("invalid databits for usepal");
                        }
                        huffTree = ReadChunkBytes(reader, chunk.Length);
                        break;
                    case QTag.PictHuffTree:
                        if (bitmapInfo.BitCount != 8)
                        {
                            throw new IOException("invalid bitcount for hufftree");
                        }
                        if (bitmapInfo.DataBits != -1)
                        {
                            throw new IOException("invalid databits for hufftree");
                        }
                        huffTree = ReadChunkBytes(reader, chunk.Length);
                        break;
                    // The diff buffer is only used by the dither stage, so it must arrive before
                    // PictData.
                    case QTag.PictDiff:
                        if (bitmapInfo.BitCount != 8)
                        {
                            throw new IOException("invalid bitcount for diffbuf");
                        }
                        diffBuf = ReadChunkBytes(reader, chunk.Length);
                        break;
                    case QTag.PictData:
                        // dib is allocated only by LayerInfo, so PictData without an earlier
                        // LayerInfo is rejected.
                        if (dib == null)
                        {
                            throw new IOException("bad format");
                        }
                        chunkData = ReadChunkBytes(reader, chunk.Length);
                        IList<byte> picBits = chunkData;
                        // Stage one undoes the 8-bit Huffman coding whenever a tree chunk was
                        // seen; its output becomes the input to stage two.
                        if (huffTree != null)
                        {
                            // Capacity is the bitmap's full byte count; this only presizes the
                            // list.
                            List<byte> dcmpBits = new List<byte>(QDibSerializer.CalcTotalDataCount(dib));
                            QHuffman8Compressor h8c = new QHuffman8Compressor(dib.Size, bitmapInfo.DataBits);
                            using (QListBitReader srcBits = new QListBitReader(picBits))
                            {
                                using (QListBitWriter dstBits = new QListBitWriter(dcmpBits, true))
                                {
                                    using (QListBitReader huffTreeBits = new QListBitReader(huffTree))
                                    {
                                        bool ret = h8c.Decompress(dstBits, srcBits, huffTreeBits);
                                        if (!ret)
                                        {
                                            throw new IOException("huffman8 decompress error");
                                        }
                                    }
                                }
                            }
                            picBits = dcmpBits;
                        }
                        // Stage two picks by CompressType. With None, the bytes from stage one go
                        // straight to LoadBits.
                        if (bitmapInfo.CompressType == QCompressType.RunLength)
                        {
                            if (bitmapInfo.BitCount != 1)
                            {
                                throw new IOException("bad format");
                            }
                            List<byte> dcmpBits = new List<byte>(QDibSerializer.CalcTotalDataCount(dib));
                            QRunLengthCompressor rlc = new QRunLengthCompressor(dib.Size, 255);
                            using (QListBitReader srcBits = new QListBitReader(picBits))
                            {
                                using (QListBitWriter dstBits = new QListBitWriter(dcmpBits, true))
                                {
                                    bool ret = rlc.Decompress(dstBits, srcBits);
                                    if (!ret)
                                    {
                                        throw new IOException("dither decompress error");
                                    }
                                }
                            }
                            picBits = dcmpBits;
                        }
                        else if (bitmapInfo.CompressType == QCompressType.Dither)
                        {
                            if (bitmapInfo.BitCount != 8)
                            {
                                throw new IOException("bad format");
                            }
                            if (diffBuf == null)
                            {
                                throw new IOException("no diffbuf");
                            }
                            List<byte> dcmpBits = new List<byte>(QDibSerializer.CalcTotalDataCount(dib));
                            // The null code is the back color of the layer being loaded, or of
                            // picture.TargetLayer when the number is negative or out of range.
                            // Store picks it the same way, so a mask or icon uses the target
                            // layer's color.
                            int paletteIndex = bitmapInfo.LayerNo;
                            if (paletteIndex < 0 || paletteIndex >= picture.LayerCount)
                            {
                                paletteIndex = picture.TargetLayer;
                            }
                            byte nullCode = (byte)picture.Layers[paletteIndex].BackColor;
                            QDitherCompressor dc = new QDitherCompressor(dib.Size, nullCode);
                            using (QListBitReader srcBits = new QListBitReader(picBits))
                            {
                                using (QListBitWriter dstBits = new QListBitWriter(dcmpBits, true))
                                {
                                    using (QListBitReader diffBits = new QListBitReader(diffBuf))
                                    {
                                        bool ret = dc.Decompress(dstBits, srcBits, diffBits);
                                        if (!ret)
                                        {
                                            throw new IOException("huffman8 decompress error");
                                        }
                                    }
                                }
                            }
                            picBits = dcmpBits;
                        }
                        else if (bitmapInfo.CompressType == QCompressType.Huffman)
                        {
                            if (bitmapInfo.BitCount != 24)
                            {
                                throw new IOException("bad format");
                            }
                            List<byte> dcmpBits = new List<byte>(QDibSerializer.CalcTotalDataCount(dib));
                            QHuffman24Compressor h24c = new QHuffman24Compressor(dib.Size);
                            using (QListBitReader srcBits = new QListBitReader(picBits))
                            {
                                using (QListBitWriter dstBits = new QListBitWriter(dcmpBits, true))
                                {
                                    bool ret = h24c.Decompress(dstBits, srcBits);
                                    if (!ret)
                                    {
                                        throw new IOException("huffman24 decompress error");
                                    }
                                }
                            }
                            picBits = dcmpBits;
                        }
                        // LoadBits unpacks the decoded bytes into dib at the header's BitCount,
                        // e.g. 12 for an icon held in a 24-bit dib.
                        using (QListBitReader srcBits = new QListBitReader(picBits))
                        {
                            bool retBits = QDibSerializer.LoadBits(dib, srcBits, bitmapInfo.BitCount);
                            if (!retBits)
                            {
                                throw new IOException("picture bits loading error");
                            }
                        }
                        break;
                    default:
                        // Chunks with other tags are skipped by their stated length.
                        reader.Skip(chunk.Length);
                        break;
                }
            }

            // Reaching the end without a LayerInfo chunk leaves no bitmap, which counts as bad
            // data.
            if (dib == null)
            {
                throw new IOException("bad format");
            }
            // Subサブセクタを抜ける
            if (subSubReader != null)
            {
                // Consumes whatever the outer chunk still holds, so the caller's reader ends up
                // just past it.
                subSubReader.Skip(subSubReader.LeftBytes);
            }
            layerNo = bitmapInfo.LayerNo;
            layerDib = dib;
            return true;
        }

        /// <summary>
        /// Builds the header, converts the pixels, tries compression, then writes the chunks.
        /// layerSize adds up each chunk's header plus body so the outer chunk can carry its full
        /// length before any byte is written, and every optional chunk kept below adds its own
        /// share.
        /// </summary>
        public static bool Store(QPicture picture, IQBitWriter writer,
            bool writeLayerTag, int layerNo, QDib layerDib)
        {
            int layerSize = 0;
            QChunk chunk = new QChunk();
            QBitmapInfo bitmapInfo = new QBitmapInfo();
            bitmapInfo.LayerNo = layerNo;
            bitmapInfo.BitCount = layerDib.BitCount;
            bitmapInfo.Size = layerDib.Size;
            bitmapInfo.CompressType = QCompressType.None;
            bitmapInfo.DataBits = layerDib.BitCount;
            // A 24-bit icon is written at 12 bits, one of the two depths Load accepts for layer
            // -2.
            if (layerNo == -2 && layerDib.BitCount == 24)
            {
                bitmapInfo.BitCount = 12;
                bitmapInfo.DataBits = 12;
            }
            layerSize += chunk.SerializeSize + bitmapInfo.SerializeSize;
            // convMoto starts as the plain pixel bytes sized for DataBits, and each stage below
            // replaces it only when the new form is smaller.
            byte[] convMoto = new byte[QDibSerializer.CalcTotalDataCount(layerDib, bitmapInfo.DataBits)];
            using (QListBitWriter convBits = new QListBitWriter(convMoto, true))
            {
                bool retBits = QDibSerializer.StoreBits(layerDib, convBits, bitmapInfo.BitCount);
                if (!retBits)
                {
                    throw new IOException("picture bits storing error");
                }
            }
            byte[] hammed = null;
            byte[] diffBuf = null;
            // 1-bit data only tries run-length, and only when FileAutoType is on.
            if (bitmapInfo.DataBits == 1)
            {
                if (picture.ExInfo.FileAutoType)
                {
                    QRunLengthCompressor rlc = new QRunLengthCompressor(layerDib.Size, 255);
                    List<byte> convRun = new List<byte>(convMoto.Length);
                    bool retCmp;
                    using (QListBitReader convBits = new QListBitReader(convMoto))
                    {
                        using (QListBitWriter runBits = new QListBitWriter(convRun, true))
                        {
                            retCmp = rlc.Compress(runBits, convBits);
                        }
                    }
                    if (retCmp && convRun.Count < convMoto.Length)
                    {
                        // An empty run-length result makes Store return false before anything has
                        // been written.
                        if (convRun.Count == 0)
                        {
                            return false;
                        }
                        convMoto = convRun.ToArray();
                        bitmapInfo.CompressType = QCompressType.RunLength;
                    }
                }
            }
            else if (bitmapInfo.DataBits == 8)
            {
                if (picture.ExInfo.FileAutoType)
                {
                    // This is the same null-code choice Load makes for dither.
                    int paletteIndex = layerNo;
                    if (paletteIndex < 0 || paletteIndex >= picture.LayerCount)
                    {
                        paletteIndex = picture.TargetLayer;
                    }
                    byte nullCode = (byte)picture.Layers[paletteIndex].BackColor;
                    QDitherCompressor dc = new QDitherCompressor(layerDib.Size, nullCode);
                    List<byte> convDither = new List<byte>(convMoto.Length);
                    byte[] newDiffBuf = new byte[dc.CalcDiffBufLength()];
                    bool retCmp;
                    using (QListBitReader convBits = new QListBitReader(convMoto))
                    {
                        using (QListBitWriter dithBits = new QListBitWriter(convDither, true))
                        {
                            using (QListBitWriter diffBits = new QListBitWriter(newDiffBuf, true))
                            {
                                retCmp = dc.Compress(dithBits, convBits, diffBits);
                            }
                        }
                    }
                    // Dither is kept only when the dithered bytes plus the diff buffer beat the
                    // plain bytes; e.g. 1000 plain, 700 dithered and 200 diff gives 900 < 1000, so
                    // dither is used.
                    if (retCmp && convDither.Count + newDiffBuf.Length < convMoto.Length)
                    {
                        convMoto = convDither.ToArray();
                        diffBuf = newDiffBuf;
                        bitmapInfo.CompressType = QCompressType.Dither;
                        layerSize += chunk.SerializeSize + diffBuf.Length;
                    }
                }
                // The 8-bit Huffman pass runs on whatever convMoto now holds, dithered or not,
                // which is why Load undoes Huffman before dither. FileBitCount gates it, not
                // FileAutoType.
                if (picture.ExInfo.FileBitCount)
                {
                    QHuffman8Compressor h8c = new QHuffman8Compressor(layerDib.Size, -1);
                    bool retCmp;
                    using (QListBitReader convBits = new QListBitReader(convMoto))
                    {
                        retCmp = h8c.PreCompress(convBits);
                    }
                    int convHammed = convMoto.Length;
                    // If PreCompress fails, these values make the test below fail: the plain
                    // length plus a 1-byte tree is always one more than the plain length.
                    int newHuffTreeLen = 1;
                    if (retCmp)
                    {
                        convHammed = h8c.CalcCompressLength();
                        newHuffTreeLen = h8c.CalcHTreeLength();
                    }
                    if (convHammed + newHuffTreeLen < convMoto.Length)
                    {
                        byte[] hammedBits = new byte[convHammed];
                        byte[] newHuffTree = new byte[newHuffTreeLen];
                        using (QListBitReader convBits = new QListBitReader(convMoto))
                        {
                            using (QListBitWriter hammedBits2 = new QListBitWriter(hammedBits, true))
                            {
                                using (QListBitWriter huffTreeBits = new QListBitWriter(newHuffTree, true))
                                {
                                    retCmp = h8c.Compress(hammedBits2, convBits, huffTreeBits);
                                }
                            }
                        }
                        convMoto = hammedBits;
                        hammed = newHuffTree;
                        // DataBits -1 marks Huffman8 data, which Load requires for a PictHuffTree
                        // chunk. CompressType keeps whatever the dither step set.
                        bitmapInfo.DataBits = -1;
                        layerSize += chunk.SerializeSize + hammed.Length;
                    }
                }
            }
            else if (bitmapInfo.DataBits == 24)
            {
                if (picture.ExInfo.FileAutoType)
                {
                    QHuffman24Compressor h24c = new QHuffman24Compressor(layerDib.Size);
                    bool retCmp;
                    using (QListBitReader convBits = new QListBitReader(convMoto))
                    {
                        retCmp = h24c.PreCompress(convBits);
                    }
                    // Starting one above the plain length makes the comparison below fail if
                    // PreCompress fails; e.g. 3000 plain bytes give 3001, which is not less than
                    // 3000.
                    int convHammed = convMoto.Length + 1; // +1 でre~~をひっかけよう
                    if (retCmp)
                    {
                        convHammed = h24c.CalcCompressLength();
                    }
                    if (convHammed < convMoto.Length)
                    {
                        byte[] hammedBits = new byte[convHammed];
                        using (QListBitReader convBits = new QListBitReader(convMoto))
                        {
                            using (QListBitWriter hammedBits2 = new QListBitWriter(hammedBits, true))
                            {
                                retCmp = h24c.Compress(hammedBits2, convBits);
                            }
                        }
                        convMoto = hammedBits;
                        bitmapInfo.CompressType = QCompressType.Huffman;
                    }
                }
            }
            // The PictData header and body complete the outer length.
            layerSize += chunk.SerializeSize + convMoto.Length;
            if (writeLayerTag)
            {
                // Picture2 is used for layer -3, and for the mask (-1) when its bitmap differs in
                // size from the picture or MaskPos is not at the origin. Every other case uses
                // Picture, and Load accepts both.
                chunk.Tag = ((layerNo != -1 ||
                    (picture.Width == layerDib.Width && picture.Height == layerDib.Height &&
                    picture.Mask.MaskPos.X == 0 && picture.Mask.MaskPos.Y == 0)) && layerNo != -3) ? QTag.Picture : QTag.Picture2;
                chunk.Length = layerSize;
                chunk.Store(writer);
            }
            // Chunks are written in the order Load expects: LayerInfo, then the tree, then the
            // diff buffer, then the data. Store does not write an End chunk.
            chunk.Tag = QTag.LayerInfo;
            chunk.Length = bitmapInfo.SerializeSize;
            chunk.Store(writer);
            bitmapInfo.Store(writer);
            if (hammed != null)
            {
                chunk.Tag = QTag.PictHuffTree;
                chunk.Length = hammed.Length;
                chunk.Store(writer);
                writer.WriteBytes(hammed);
            }
            if (diffBuf != null)
            {
                chunk.Tag = QTag.PictDiff;
                chunk.Length = diffBuf.Length;
                chunk.Store(writer);
                writer.WriteBytes(diffBuf);
            }
            chunk.Tag = QTag.PictData;
            chunk.Length = convMoto.Length;
            chunk.Store(writer);
            writer.WriteBytes(convMoto);
            return true;
        }
    }
}

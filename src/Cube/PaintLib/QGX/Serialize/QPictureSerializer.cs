/*
 * Reads and writes a picture as a fixed-size header followed by tagged, length-prefixed chunks,
 * closed by an End chunk. Store writes the header, then the Version, Info and Info2 chunks, then
 * optional paper, per-layer attribute and palette chunks, then the icon, mask, hidden-mask and
 * layer images, and finally the End marker. Load accepts the chunks in any order, but Info must
 * come before every chunk that depends on its layer count or bit count. Each payload is read
 * through a sub-reader limited to the chunk length, and unknown tags are skipped, so reading stays
 * aligned on chunk boundaries. An optional QIconInfo receives icon data and mask geometry on load
 * and supplies the icon image on store.
 */
using System;
using System.Linq;
using System.IO;
using TelbeRo.Cube.PaintLib.QGX.Dimension;
using TelbeRo.Cube.PaintLib.QGX.Utility;
using TelbeRo.Cube.PaintLib.QGX.Image;

namespace TelbeRo.Cube.PaintLib.QGX.Serialize
{
    /// <summary>
    /// 絵画データのシリアライズ用クラス
    /// </summary>
    public class QPictureSerializer
    {
        /// <summary>
        /// 絵画データの読み出し
        /// </summary>
        /// <param name="picture">出力先</param>
        /// <param name="iconInfo">アイコン情報オブジェクト</param>
        /// <param name="reader">入力</param>
        /// <returns>成功/失敗</returns>
        /// <exception cref="System.IO.IOException">入出力エラー</exception>
        /// <exception cref="System.IO.InvalidDataException">形式不正</exception>
        public static bool Load(QPicture picture, QIconInfo iconInfo, IQBitReader reader)
        {
            // iconMode becomes true only when the caller passes no picture; the loop then stops
            // right after the icon image chunk, so only the header, settings and icon are read.
            bool iconMode = false;

            if (picture != null)
            {
                // An existing picture is disposed first; the Info chunk's Create and AddLayer
                // calls then rebuild its content.
                picture.Dispose();
            }
            else
            {
                iconMode = (picture == null);
                // A fresh picture gives the chunk handlers a target to fill even when none is
                // passed.
                picture = new QPicture();
            }

            // ヘッダー
            QHeader header = new QHeader();
            // The header's size is fixed by SerializeSize, so it is read into a byte buffer and
            // parsed from memory.
            byte[] dataHeader = new byte[header.SerializeSize];
            // Only the first byte decides whether the stream holds a picture at all: if no byte
            // comes back, Load returns false instead of throwing, so empty input is a soft
            // failure.
            if (reader.ReadBytes(dataHeader, 0, 1, false) != 1)
            {
                return false;
            }
            // The remaining header bytes fill the rest of the buffer, and QListBitReader then
            // parses them without touching the main stream.
            reader.ReadBytes(dataHeader, 1, dataHeader.Length - 1, true);
            using (QListBitReader reader2 = new QListBitReader(dataHeader))
            {
                header.Load(reader2);
            }
            // A header that fails its own validity check aborts with IOException rather than
            // returning false, unlike the empty-stream case.
            if (!header.IsValid())
            {
                throw new IOException("invalid header");
            }

            // 各チャンク
            QChunk chunk = new QChunk();
            // These hold the chunks read so far. info matters most, because later chunks use its
            // layer count and bit count and are rejected when it has not appeared yet.
            QVersionInfo version = null;
            QPictureInfo info = null;
            QPictureInfo2 info2 = null;
            QExPaperInfo ex_paper_info = null;
            QBackColorInfo back_color_info = null;
            QBlendModeInfo blend_mode_info = null;
            QTransparentRateInfo rate_info = null;
            QLayerNameInfo layer_name_info = null;
            QPalette palette = null;
            bool flag;
            // finished lets a chunk handler end the loop before an End chunk; only the icon case
            // in icon mode sets it.
            bool finished = false;
            while (!finished)
            {
                // チャンク
                chunk.Load(reader);
                // An End tag stops reading; Store writes it with length 0, so no payload follows
                // it.
                if (chunk.Tag == QTag.End)
                {
                    break;
                }

                // チャンク情報
                switch (chunk.Tag)
                {
                    case QTag.Version:
                        version = new QVersionInfo();
                        // Each payload is read through a sub-reader limited to chunk.Length, and
                        // whatever the loader leaves unread is skipped. A chunk longer than its
                        // loader expects therefore still leaves the main reader at the next chunk
                        // header.
                        using (IQBitReader sub_reader = new QSubBitReader(reader, chunk.Length))
                        {
                            version.Load(sub_reader);
                            sub_reader.Skip(sub_reader.LeftBytes, true);
                        }
                        break;

                    case QTag.Info:
                        info = new QPictureInfo();
                        using (IQBitReader sub_reader = new QSubBitReader(reader, chunk.Length))
                        {
                            info.Load(sub_reader);
                            sub_reader.Skip(sub_reader.LeftBytes, true);
                        }

                        // Create sizes the picture from Info, and AddLayer(-1) is then called
                        // LayerCount times; a LayerCount of 0 adds no layers. A false result from
                        // either call is treated as corrupt data.
                        flag = picture.Create(info.BitCount, info.Width, info.Height, 0);
                        if (!flag)
                        {
                            throw new IOException("invalid picture information");
                        }
                        for (int i = 0; i < info.LayerCount; i++)
                        {
                            flag = picture.AddLayer(-1);
                            if (!flag)
                            {
                                throw new IOException("invalid picture information");
                            }
                        }

                        // The title comes from the header, not from a chunk, and is applied here
                        // once the picture exists.
                        picture.Title = header.TrimedTitleStr;
                        picture.TargetLayer = info.TargetLayer;
                        picture.Mask.MaskPos = info.MaskPos;
                        picture.ZoomX = info.ZoomX;
                        picture.ZoomY = info.ZoomY;
                        picture.Paper.PaperKind = info.PaperKind;
                        picture.Paper.PrintArea = info.PrintArea;
                        picture.ExInfo.FileAutoType = info.FileAutoType;
                        picture.ExInfo.FileBitCount = info.FileBitCount;
                        picture.ExInfo.FileIcon = info.FileIcon;
                        // A nonnegative MaskLayer in Info marks the simple mask case Store writes:
                        // one layer, with the mask at the origin and as big as the picture. The
                        // position is therefore forced to (0,0).
                        if (info.MaskLayer >= 0)
                        {
                            picture.Mask.MaskPos = new QPoint(0, 0);
                        }
                        if (iconInfo != null)
                        {
                            iconInfo.BitCount = info.BitCount;
                            iconInfo.Size = info.Size;
                            iconInfo.LayerCount = info.LayerCount;
                            // Without Info2, the icon mask rectangle is either the whole picture
                            // or empty. For example, a 64x48 picture with a mask gives (0,0)
                            // 64x48, and a negative MaskLayer gives 0x0.
                            iconInfo.MaskRect = new QRect(new QPoint(0, 0), ((info.MaskLayer >= 0) ? info.Size : new QSize(0, 0)));
                        }
                        break;

                    case QTag.Info2:
                        // Info2 and the other attribute chunks need Info to have been read first,
                        // so a chunk out of that order is rejected as an invalid format.
                        if (info == null)
                        {
                            throw new IOException("invalid format");
                        }

                        info2 = new QPictureInfo2();
                        using (IQBitReader sub_reader = new QSubBitReader(reader, chunk.Length))
                        {
                            info2.Load(sub_reader);
                            sub_reader.Skip(sub_reader.LeftBytes, true);
                        }

                        picture.EnableGrid = info2.EnableGrid;
                        // Only positive grid components replace the current ones. A stored size of
                        // (0, 16) on a picture whose grid is (8, 8) gives (8, 16), and (0, 0)
                        // leaves the grid unchanged.
                        if (info2.GridSize.Width > 0 || info2.GridSize.Height > 0)
                        {
                            picture.GridSize = new QSize((info2.GridSize.Width > 0) ? info2.GridSize.Width : picture.GridSize.Width,
                                (info2.GridSize.Height > 0) ? info2.GridSize.Height : picture.GridSize.Height);
                        }
                        // Info2 carries the real mask rectangle, so it overrides the origin set
                        // from Info and also replaces the icon mask rectangle; this covers masks
                        // that are offset or sized differently from the picture.
                        if (info2.MaskLayer >= 0)
                        {
                            picture.Mask.MaskPos = info2.MaskRect.Point;
                            if (iconInfo != null)
                            {
                                iconInfo.MaskRect = info2.MaskRect;
                            }
                        }
                        break;

                    case QTag.ExPaperInfo:
                        if (info == null)
                        {
                            throw new IOException("invalid format");
                        }

                        ex_paper_info = new QExPaperInfo();
                        using (IQBitReader sub_reader = new QSubBitReader(reader, chunk.Length))
                        {
                            ex_paper_info.Load(sub_reader);
                            sub_reader.Skip(sub_reader.LeftBytes, true);
                        }

                        // ExPaperInfo replaces the paper kind set from Info. Store writes it only
                        // for kinds outside 1 to 8, for which Info holds the A4V placeholder.
                        picture.Paper.PaperKind = ex_paper_info.PaperKind;
                        picture.Paper.FreePaperSize = ex_paper_info.FreePaperSize;
                        break;

                    case QTag.BackColor:
                        if (info == null)
                        {
                            throw new IOException("invalid format");
                        }

                        // The back color list is sized from Info's layer count and bit count, so
                        // the payload is parsed in the shape Store wrote, and each entry goes to
                        // the layer with the same index.
                        back_color_info = new QBackColorInfo(info.LayerCount, info.BitCount);
                        using (IQBitReader sub_reader = new QSubBitReader(reader, chunk.Length))
                        {
                            back_color_info.Load(sub_reader);
                            sub_reader.Skip(sub_reader.LeftBytes, true);
                        }

                        int i2;
                        for (i2 = 0; i2 < info.LayerCount; i2++)
                        {
                            picture.Layers[i2].BackColor = back_color_info.BackColors[i2];
                        }
                        break;

                    case QTag.BlendMode:
                        if (info == null)
                        {
                            throw new IOException("invalid format");
                        }

                        // Blend modes, transparent rates and layer names are per-layer lists in
                        // index order; the copy loops rely on the LayerCount layers that Info
                        // created, so the counts match.
                        blend_mode_info = new QBlendModeInfo(info.LayerCount);
                        using (IQBitReader sub_reader = new QSubBitReader(reader, chunk.Length))
                        {
                            blend_mode_info.Load(sub_reader);
                            sub_reader.Skip(sub_reader.LeftBytes, true);
                        }

                        int i3;
                        for (i3 = 0; i3 < info.LayerCount; i3++)
                        {
                            picture.Layers[i3].BlendMode = blend_mode_info.BlendModes[i3];
                        }
                        break;

                    case QTag.TransparentRate:
                        if (info == null)
                        {
                            throw new IOException("invalid format");
                        }

                        rate_info = new QTransparentRateInfo(info.LayerCount);
                        using (IQBitReader sub_reader = new QSubBitReader(reader, chunk.Length))
                        {
                            rate_info.Load(sub_reader);
                            sub_reader.Skip(sub_reader.LeftBytes, true);
                        }

                        int i4;
                        for (i4 = 0; i4 < info.LayerCount; i4++)
                        {
                            picture.Layers[i4].TransparentRate = rate_info.TransparentRates[i4];
                        }
                        break;

                    case QTag.LayerName:
                        if (info == null)
                        {
                            throw new IOException("invalid format");
                        }

                        layer_name_info = new QLayerNameInfo(info.LayerCount);
                        using (IQBitReader sub_reader = new QSubBitReader(reader, chunk.Length))
                        {
                            layer_name_info.Load(sub_reader);
                            sub_reader.Skip(sub_reader.LeftBytes, true);
                        }

                        int i5;
                        for (i5 = 0; i5 < info.LayerCount; i5++)
                        {
                            picture.Layers[i5].Name = layer_name_info.GetLayerNameStr(i5);
                        }
                        break;

                    case QTag.Palette:
                        if (info == null)
                        {
                            throw new IOException("invalid format");
                        }

                        palette = new QPalette();
                        using (IQBitReader sub_reader = new QSubBitReader(reader, chunk.Length))
                        {
                            // If the palette serializer rejects the payload, the load fails with
                            // IOException.
                            flag = QPaletteSerializer.LoadPalette(palette, sub_reader);
                            if (!flag)
                            {
                                throw new IOException("invalid palette format");
                            }
                            sub_reader.Skip(sub_reader.LeftBytes, true);
                        }

                        // The palette object is also kept in a local, because a later PaletteMask
                        // chunk adds its mask to this same instance.
                        picture.Palette = palette;
                        break;

                    case QTag.PaletteMask:
                        // PaletteMask needs a Palette chunk earlier in the stream; Store writes
                        // the mask right after the palette.
                        if (info == null || palette == null)
                        {
                            throw new IOException("invalid format");
                        }

                        using (IQBitReader sub_reader = new QSubBitReader(reader, chunk.Length))
                        {
                            flag = QPaletteSerializer.LoadMask(palette, sub_reader);
                            if (!flag)
                            {
                                throw new IOException("invalid palette format");
                            }
                            sub_reader.Skip(sub_reader.LeftBytes, true);
                        }
                        break;

                    case QTag.Picture:
                    case QTag.Picture2:
                        {
                            int layer_no;
                            QDib dib;
                            using (IQBitReader sub_reader = new QSubBitReader(reader, chunk.Length))
                            {
                                // QLayerSerializer decodes one image and reports through layer_no
                                // which slot it belongs to; it is also told whether iconInfo was
                                // passed and whether icon mode is on.
                                flag = QLayerSerializer.Load(picture, sub_reader, false, out layer_no, out dib, (iconInfo != null), iconMode);
                                sub_reader.Skip(sub_reader.LeftBytes, true);
                            }
                            // When the layer serializer returns false, the chunk is dropped
                            // without an error; the sub-reader skip has already consumed its
                            // bytes.
                            if (flag)
                            {
                                switch (layer_no)
                                {
                                    // Slot numbers match those Store passes: -2 is the icon, -1
                                    // the mask, -3 the hidden mask image, and 0 and up a layer
                                    // index.
                                    case -2:
                                        if (iconInfo != null)
                                        {
                                            iconInfo.IconDib = dib;
                                            // In icon mode, reading ends after the icon. Store
                                            // writes the icon before the mask and layer images, so
                                            // those are never decoded.
                                            if (iconMode)
                                            {
                                                finished = true;
                                            }
                                        }
                                        break;

                                    case -1:
                                        picture.Mask.MaskDib = dib;
                                        break;

                                    case -3:
                                        picture.Mask.HiddenDib = dib;
                                        break;

                                    default:
                                        // A layer index outside 0 to LayerCount-1 is ignored
                                        // rather than rejected.
                                        if (layer_no >= 0 && layer_no < info.LayerCount)
                                        {
                                            picture.Layers[layer_no].Dib = dib;
                                        }
                                        break;
                                }
                            }
                            break;
                        }

                    default:
                        // An unknown tag is skipped by its length on the main reader, so a chunk
                        // this switch does not know keeps chunk alignment intact.
                        reader.Skip(chunk.Length, true);
                        break;
                }
            }

            // 補正
            if (iconInfo == null || iconInfo.IconDib == null)
            {
                // These completeness checks run only when no icon image was captured. Once an icon
                // is in hand, as in icon mode where reading stopped early, missing layers or
                // palette are tolerated. Otherwise every layer must have received an image.
                for (int i = 0; i < picture.LayerCount; i++)
                {
                    if (picture.Layers[i].Dib == null)
                    {
                        throw new IOException("no layer picture");
                    }
                }
                // Pictures of 8 bits or fewer need a palette; Store writes one only in that case.
                if (picture.BitCount <= 8 && picture.Palette == null)
                {
                    throw new IOException("no color palette");
                }
                if (picture.Mask.MaskDib == null)
                {
                    // If a mask was declared but no mask image chunk came, a 1-bit mask is built
                    // and filled with 1 throughout. Its size comes from Info2's rectangle when
                    // Info2 declares a mask, and otherwise from Info's picture size. For example,
                    // a 100x50 Info2 rectangle gives a 100x50 mask of all ones.
                    QSize size = new QSize();
                    if (info2 != null && info2.MaskLayer >= 0)
                    {
                        size = info2.MaskRect.Size;
                    }
                    else if (info.MaskLayer >= 0)
                    {
                        size = info.Size;
                    }
                    // A zero size, which is the result when neither chunk declares a mask, creates
                    // no mask.
                    if (size.Width > 0 && size.Height > 0)
                    {
                        picture.Mask.MaskDib = new QDib(1, size.Width, size.Height);
                        picture.Mask.MaskDib.FillPixel(0, 0, size.Width, size.Height, 1);
                    }
                }
            }
            // If iconInfo was passed but the stream held no icon chunk, an icon is generated from
            // the loaded picture so the caller still gets one.
            if (iconInfo != null && iconInfo.IconDib == null)
            {
                iconInfo.IconDib = QIconInfo.CreateIconDib(picture, null);
            }

            return true;
        }

        /// <summary>
        /// 絵画データの書き出し
        /// </summary>
        /// <param name="picture">出力元</param>
        /// <param name="iconInfo">アイコン情報オブジェクト</param>
        /// <param name="writer">出力先</param>
        /// <returns>成功/失敗</returns>
        /// <exception cref="System.IO.IOException">入出力エラー</exception>
        /// <exception cref="System.IO.InvalidDataException">形式不正</exception>
        public static bool Store(QPicture picture, QIconInfo iconInfo, IQBitWriter writer)
        {
            // layerMaskOn marks the simple mask case that Info can express: a mask image on a
            // single-layer picture, placed at (0,0) and exactly the picture's size. Any other
            // mask, such as one offset to (10,5), clears the flag, so Info reports no mask and
            // only Info2 describes it.
            bool layerMaskOn = true;
            if (picture.Mask.MaskDib != null)
            {
                if (picture.LayerCount > 1 || picture.Mask.MaskPos.X != 0 || picture.Mask.MaskPos.Y != 0 
                    || picture.Mask.MaskDib.Width != picture.Width || picture.Mask.MaskDib.Height != picture.Height)
                {
                    layerMaskOn = false;
                }
            }

            QChunk chunk = new QChunk();

            // ヘッダー
            QHeader header = new QHeader();
            // The header goes first and is not a chunk; Load reads it by its fixed size.
            header.Init();
            header.TitleStr = picture.Title;
            header.Store(writer);

            // バージョン情報
            QVersionInfo version = new QVersionInfo();
            // Each chunk is written as a chunk header whose Length equals the payload's
            // SerializeSize, followed directly by that payload; Load bounds its sub-reader by this
            // length.
            version.VersionNo = QVersionInfo.VersionNo200;
            chunk.Tag = QTag.Version;
            chunk.Length = version.SerializeSize;
            chunk.Store(writer);
            version.Store(writer);

            // 情報
            QPictureInfo info = new QPictureInfo();
            info.BitCount = picture.BitCount;
            info.Size = picture.Size;
            info.LayerCount = picture.LayerCount;
            info.TargetLayer = picture.TargetLayer;
            // Info's MaskLayer is the target layer only in the simple mask case; Load then puts
            // the mask at the origin and sizes it from Info.
            info.MaskLayer = (picture.Mask.MaskDib != null && layerMaskOn != false) ? picture.TargetLayer : -1;
            info.MaskPos = new QPoint(0, 0);
            info.ZoomX = picture.ZoomX;
            info.ZoomY = picture.ZoomY;
            QPaperKind paper_kind = picture.Paper.PaperKind;
            // Only paper kinds 1 to 8 go into Info. Any other kind is written there as A4V and
            // stored in full in the ExPaperInfo chunk below; for example, kind 9 leaves Info with
            // A4V and puts 9 and the free paper size in that chunk.
            if ((int)paper_kind < 1 || (int)paper_kind > 8)
            {
                paper_kind = QPaperKind.A4V;
            }
            info.PaperKind = paper_kind;
            info.PrintArea = picture.Paper.PrintArea;
            info.Through = true;
            info.FileAutoType = picture.ExInfo.FileAutoType;
            info.FileBitCount = picture.ExInfo.FileBitCount;
            info.FileIcon = picture.ExInfo.FileIcon;
            chunk.Tag = QTag.Info;
            chunk.Length = info.SerializeSize;
            chunk.Store(writer);
            info.Store(writer);

            // 情報2
            QPictureInfo2 info2 = new QPictureInfo2();
            // Info2 records any mask with its real position and size, whatever layerMaskOn says.
            info2.MaskLayer = (picture.Mask.MaskDib != null) ? picture.TargetLayer : -1;
            info2.MaskRect = new QRect(picture.Mask.MaskPos,
                (picture.Mask.MaskDib != null) ? picture.Mask.MaskDib.Size : new QSize(0, 0));
            info2.EnableGrid = picture.EnableGrid;
            info2.GridSize = picture.GridSize;
            chunk.Tag = QTag.Info2;
            chunk.Length = info2.SerializeSize;
            chunk.Store(writer);
            info2.Store(writer);

            // 拡張印刷情報
            if ((int)picture.Paper.PaperKind < 1 || (int)picture.Paper.PaperKind > 8)
            {
                // This uses the same 1-to-8 test as above, so this chunk appears exactly when Info
                // holds the A4V placeholder.
                QExPaperInfo ex_paper_info = new QExPaperInfo();
                ex_paper_info.PaperKind = picture.Paper.PaperKind;
                ex_paper_info.FreePaperSize = picture.Paper.FreePaperSize;
                chunk.Tag = QTag.ExPaperInfo;
                chunk.Length = ex_paper_info.SerializeSize;
                chunk.Store(writer);
                ex_paper_info.Store(writer);
            }

            // 背景色
            QBackColorInfo backcolor_info = new QBackColorInfo(picture.LayerCount, picture.BitCount);
            // Back colors are written for every picture; the other per-layer chunks below are
            // optional.
            for (int i = 0; i < picture.LayerCount; i++)
            {
                backcolor_info.BackColors[i] = picture.Layers[i].BackColor;
            }
            chunk.Tag = QTag.BackColor;
            chunk.Length = backcolor_info.SerializeSize;
            chunk.Store(writer);
            backcolor_info.Store(writer);

            // 合成モード
            bool flag_blend_select;
            flag_blend_select = false;
            // The blend mode chunk is written only if some layer uses a mode other than BackColor.
            // Otherwise it is omitted, and Load leaves the layers' blend modes as AddLayer set
            // them.
            for (int i = 0; i < picture.LayerCount; i++)
            {
                if (picture.Layers[i].BlendMode != QBlendMode.BackColor)
                {
                    flag_blend_select = true;
                    break;
                }
            }
            if (flag_blend_select)
            {
                QBlendModeInfo blendmode_info = new QBlendModeInfo(picture.LayerCount);
                for (int i = 0; i < picture.LayerCount; i++)
                {
                    blendmode_info.BlendModes[i] = picture.Layers[i].BlendMode;
                }
                chunk.Tag = QTag.BlendMode;
                chunk.Length = blendmode_info.SerializeSize;
                chunk.Store(writer);
                blendmode_info.Store(writer);
            }

            // 透明率
            bool transparent_rate = false;
            // Transparent rates are likewise written only when at least one layer's rate is
            // nonzero.
            for (int i = 0; i < picture.LayerCount; i++)
            {
                if (picture.Layers[i].TransparentRate != 0)
                {
                    transparent_rate = true;
                    break;
                }
            }
            if (transparent_rate)
            {
                QTransparentRateInfo rate_info = new QTransparentRateInfo(picture.LayerCount);
                for (int i = 0; i < picture.LayerCount; i++)
                {
                    rate_info.TransparentRates[i] = picture.Layers[i].TransparentRate;
                }
                chunk.Tag = QTag.TransparentRate;
                chunk.Length = rate_info.SerializeSize;
                chunk.Store(writer);
                rate_info.Store(writer);
            }

            // 表層名称
            bool layer_name = false;
            // Layer names are written only if at least one is non-empty; Name is read for its
            // Length, so it must not be null.
            for (int i = 0; i < picture.LayerCount; i++)
            {
                if (picture.Layers[i].Name.Length > 0)
                {
                    layer_name = true;
                    break;
                }
            }
            if (layer_name)
            {
                QLayerNameInfo layername_info = new QLayerNameInfo(picture.LayerCount);
                for (int i = 0; i < picture.LayerCount; i++)
                {
                    layername_info.SetLayerNameStr(i, picture.Layers[i].Name);
                }
                chunk.Tag = QTag.LayerName;
                chunk.Length = layername_info.SerializeSize;
                chunk.Store(writer);
                layername_info.Store(writer);
            }

            // パレット
            if (picture.BitCount <= 8 && picture.Palette != null)
            {
                // Palette chunks are written only for pictures of 8 bits or fewer that have a
                // palette, and Load rejects such pictures when the palette is missing. The chunk
                // lengths come from the palette type, not from measuring the bytes written.
                chunk.Tag = QTag.Palette;
                chunk.Length = QPaletteSerializer.GetSerializePaletteSize(picture.Palette.PaletteType);
                chunk.Store(writer);
                QPaletteSerializer.StorePalette(picture.Palette, writer);

                chunk.Tag = QTag.PaletteMask;
                chunk.Length = QPaletteSerializer.GetSerializeMaskSize(picture.Palette.PaletteType);
                // A palette type whose mask size is 0 gets no PaletteMask chunk, which Load
                // accepts because that chunk is optional there.
                if (chunk.Length > 0)
                {
                    chunk.Store(writer);
                    QPaletteSerializer.StoreMask(picture.Palette, writer);
                }
            }

            // アイコン
            if (picture.ExInfo.FileIcon)
            {
                // The icon is written only when FileIcon is set. It takes the caller's icon if
                // that image is 24-bit and otherwise generates one from the picture.
                QDib dib = null;
                if (iconInfo != null)
                {
                    dib = iconInfo.IconDib;
                }
                if (dib == null || dib.BitCount != 24)
                {
                    dib = QIconInfo.CreateIconDib(picture, null);
                }

                // Image chunks are written through QLayerSerializer with a slot number rather than
                // a tag written here. -2 is the icon, and it is the first image written, so Load
                // in icon mode can stop right after it.
                QLayerSerializer.Store(picture, writer, true, -2, dib);
            }

            // マスク
            if (picture.Mask.MaskDib != null)
            {
                // -1 stores the mask image and -3 below stores the hidden mask image, matching the
                // slots Load dispatches on.
                QLayerSerializer.Store(picture, writer, true, -1, picture.Mask.MaskDib);
            }

            // マスク補助
            if (picture.Mask.HiddenDib != null)
            {
                QLayerSerializer.Store(picture, writer, true, -3, picture.Mask.HiddenDib);
            }

            // 各表層
            for (int i = 0; i < picture.LayerCount; i++)
            {
                // Each layer's image is stored under its own index, which Load uses to put it back
                // in the same place.
                QLayerSerializer.Store(picture, writer, true, i, picture.Layers[i].Dib);
            }

            // データの最後
            chunk.Tag = QTag.End;
            // The End chunk has length 0 and closes the stream; Load stops when it reads this tag.
            chunk.Length = 0;
            chunk.Store(writer);

            // The result reports no failure: every path that reaches this point returns true.
            return true;
        }
    }
}

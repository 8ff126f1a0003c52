/*
 * Writes and reads a palette as a 16-bit palette type followed by B, R, G triples for a range of
 * indices that depends on the type. A separate bit field records which entries are in use. Mono
 * and AllFix store no colors, HalfFix covers indices 144 to 254, and every other type covers 0 to
 * 255. On load, entries flagged in SystemFlags are never changed, even though their bytes are
 * still read.
 */
using System.Collections;
using TelbeRo.Cube.PaintLib.QGX.Image;
using TelbeRo.Cube.PaintLib.QGX.Utility;

namespace TelbeRo.Cube.PaintLib.QGX.Serialize
{
    public class QPaletteSerializer
    {
        public static int GetSerializePaletteMin(QPaletteType paletteType)
        {
            switch (paletteType)
            {
                case QPaletteType.Mono:
                case QPaletteType.AllFix:
                    return -1;
                case QPaletteType.HalfFix:
                    return 144;
                default:
                    return 0;
            }
        }

        public static int GetSerializePaletteMax(QPaletteType paletteType)
        {
            switch (paletteType)
            {
                case QPaletteType.Mono:
                case QPaletteType.AllFix:
                    return -1;
                case QPaletteType.HalfFix:
                    return 254;
                default:
                    return 255;
            }
        }

        public static int GetSerializePaletteSize(QPaletteType paletteType)
        {
            int min = GetSerializePaletteMin(paletteType);
            int max = GetSerializePaletteMax(paletteType);
            // The type word plus three bytes per entry: HalfFix gives 2 + 3 × 111 = 335, other
            // full types 2 + 768 = 770, and Mono or AllFix just 2.
            return 2 + (min >= 0 ? 3 * (max - min + 1) : 0);
        }

        public static bool LoadPalette(QPalette palette, IQBitReader reader)
        {
            // The type has to be applied first because it decides how many triples follow.
            palette.Initialize((QPaletteType)reader.ReadWord());
            int paletteMin = GetSerializePaletteMin(palette.PaletteType);
            int paletteMax = GetSerializePaletteMax(palette.PaletteType);
            if (paletteMin >= 0)
            {
                for (int index = paletteMin; index <= paletteMax; index++)
                {
                    byte b = reader.ReadByte();
                    byte r = reader.ReadByte();
                    byte g = reader.ReadByte();
                    // The triple is read even for a system entry so the reader stays aligned. A
                    // used entry is deleted before the new color is added.
                    if (!palette.SystemFlags[index])
                    {
                        if (palette.UsedFlags[index])
                        {
                            palette.Delete(index, true);
                        }
                        palette.Add(index, new QColor((int)r, (int)g, (int)b));
                    }
                }
            }
            return true;
        }

        public static bool StorePalette(QPalette palette, IQBitWriter writer)
        {
            writer.WriteWord((ushort)palette.PaletteType);
            int paletteMin = GetSerializePaletteMin(palette.PaletteType);
            int paletteMax = GetSerializePaletteMax(palette.PaletteType);
            if (paletteMin >= 0)
            {
                for (int index = paletteMin; index <= paletteMax; index++)
                {
                    writer.WriteByte(palette.Entries[index].B);
                    writer.WriteByte(palette.Entries[index].R);
                    writer.WriteByte(palette.Entries[index].G);
                }
            }
            return true;
        }

        /// <summary>
        /// Unlike the palette range, the mask range is never negative, so Mono and AllFix still
        /// carry 256 flags.
        /// </summary>
        public static int GetSerializeMaskMin(QPaletteType paletteType)
        {
            switch (paletteType)
            {
                case QPaletteType.HalfFix:
                    return 144;
                default:
                    return 0;
            }
        }

        public static int GetSerializeMaskMax(QPaletteType paletteType)
        {
            switch (paletteType)
            {
                case QPaletteType.HalfFix:
                    return 254;
                default:
                    return 255;
            }
        }

        public static int GetSerializeMaskSize(QPaletteType paletteType)
        {
            int paletteMin = GetSerializeMaskMin(paletteType);
            int paletteMax = GetSerializeMaskMax(paletteType);
            if (paletteMin < 0)
            {
                return 0;
            }
            // One bit per entry, rounded up to whole bytes: HalfFix's 111 entries give (111 + 7) /
            // 8 = 14 bytes, and 256 entries give 32.
            return ((paletteMax - paletteMin + 1) + 7) / 8;
        }

        public static bool LoadMask(QPalette palette, IQBitReader reader)
        {
            int paletteMin = GetSerializeMaskMin(palette.PaletteType);
            int paletteMax = GetSerializeMaskMax(palette.PaletteType);
            if (paletteMin >= 0)
            {
                BitArray usedFlags = new BitArray(paletteMax - paletteMin + 1);
                // FlushBits is called before and after the flag bits, as in StoreMask, so both
                // sides treat the field's edges the same way.
                reader.FlushBits();
                reader.ReadBits(usedFlags, true);
                reader.FlushBits();
                for (int index = paletteMin; index <= paletteMax; index++)
                {
                    // Only non-system entries whose stored flag differs from the current one
                    // change. A newly used entry is added back with its current color, and one no
                    // longer used is deleted.
                    if (!palette.SystemFlags[index] && usedFlags[index - paletteMin] != palette.UsedFlags[index])
                    {
                        if (!palette.UsedFlags[index])
                        {
                            palette.Add(index, palette.Entries[index]);
                        }
                        else
                        {
                            palette.Delete(index, false);
                        }
                    }
                }
            }
            return true;
        }

        public static bool StoreMask(QPalette palette, IQBitWriter writer)
        {
            int paletteMin = GetSerializeMaskMin(palette.PaletteType);
            int paletteMax = GetSerializeMaskMax(palette.PaletteType);
            if (paletteMin >= 0)
            {
                writer.FlushBits();
                // Bit 0 of the field is entry paletteMin, which LoadMask reads back as
                // usedFlags[index - paletteMin].
                writer.WriteBits(palette.UsedFlags, paletteMin, paletteMax - paletteMin + 1);
                writer.FlushBits();
            }
            return true;
        }
    }
}

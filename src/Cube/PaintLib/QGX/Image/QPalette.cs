/*
 * Keeps a 256-slot indexed colour palette with two bit sets. SystemFlags marks slots reserved by a
 * preset, and UsedFlags marks slots that hold a colour. Initialize fills a preset: black and white
 * ends, a grey ramp, fixed layouts indexed through FixPaletteTable, a 6×6×6 colour cube, or all
 * slots free. It also sets EmptyPaletteMin, EmptyPaletteMax and EmptyPaletteCount, which bound and
 * count the free slots. Add fills a free slot and narrows that range, while Delete frees a
 * non-system slot and widens it. These counters are never recomputed from the flags, so slots
 * should change only through Add and Delete.
 */
using System;
using System.Collections;

namespace TelbeRo.Cube.PaintLib.QGX.Image
{
    public class QPalette : IDisposable
    {
        /// <summary>
        /// Read only through index arithmetic in Initialize, with strides of 1, 8 and 64. Cube
        /// placement starts at offset 0 for AllFix and 320 for HalfFix, and the fill loops read
        /// other columns of each 8-byte row.
        /// </summary>
        static readonly byte[] FixPaletteTable = new byte[]
        {
        0x00,0x1B,0xAA,0xBA,0xFC,0xA0,0xE0,0xA0, // 0..7
        0x13,0x1C,0xAC,0xBB,0xEC,0x00,0x40,0x10, // 8..15
        0x70,0x7F,0x9D,0xBC,0xED,0x00,0x30,0x40, // 16..23
        0x80,0x8F,0x9E,0xAD,0xDD,0x10,0x00,0x40, // 24..31
        0xB0,0xBF,0xCF,0xCE,0xDE,0x40,0x00,0x30, // 32..39
        0x40,0x60,0xA0,0xA0,0xA0,0x60,0x80,0x40, // 40..47
        0x20,0x20,0x20,0x20,0x20,0xA0,0xC0,0x80, // 48..55
        0xA0,0xA0,0xA0,0x60,0x40,0xC0,0xE0,0xA0, // 56..63
        0x17,0x19,0xA9,0xB9,0xFB,0xA0,0xE0,0xC0, // 64..71
        0x15,0x04,0x2A,0x8B,0xEB,0x80,0xC0,0xA0, // 72..79
        0x92,0x12,0x2C,0x8C,0xDB,0x40,0x80,0x60, // 80..87
        0x91,0x50,0x5F,0x7D,0xDC,0x40,0x60,0x80, // 88..95
        0xC0,0xA0,0xAF,0xBE,0xCD,0x60,0x40,0x80, // 96..103
        0xA0,0xA0,0x60,0x20,0x00,0x80,0x40,0x60, // 104..111
        0x20,0x60,0xE0,0xE0,0x60,0x80,0x60,0x40, // 112..119
        0x20,0x20,0x20,0x60,0x80,0xD0,0xE0,0xA0, // 120..127
        0xA6,0xB7,0xB8,0xC9,0xFA,0xE0,0xFF,0xC0, // 128..135
        0xA5,0x26,0x28,0x89,0xEA,0xC0,0xFF,0xE0, // 136..143
        0xA3,0x24,0x08,0x3B,0x6B,0xA0,0xE0,0xD0, // 144..151
        0xA2,0x61,0x11,0x2D,0x6C,0x80,0xC0,0xB0, // 152..159
        0xC1,0xB1,0x30,0x3F,0x5D,0x80,0xA0,0xC0, // 160..167
        0x20,0x80,0x80,0xA0,0x20,0xA0,0x80,0xC0, // 168..175
        0x00,0x00,0x20,0xE0,0xE0,0xC0,0x80,0xA0, // 176..183
        0x80,0x60,0x00,0x20,0xA0,0xC0,0x80,0x90, // 184..191
        0xB6,0xC6,0xC7,0xC8,0xF9,0xC0,0xA0,0x80, // 192..199
        0xB5,0x85,0x87,0x88,0xE9,0xE0,0xE0,0xA0, // 200..207
        0xB4,0x84,0x36,0x38,0x69,0xF0,0xFF,0xC0, // 208..215
        0xB3,0x83,0x34,0x0C,0x5B,0x60,0xE0,0x60, // 216..223
        0xD1,0xC2,0x41,0x20,0x4D,0xC0,0xFF,0xF0, // 224..231
        0xE0,0x20,0x20,0x20,0xE0,0xA0,0xE0,0xE0, // 232..239
        0xE0,0xE0,0xA0,0x60,0x20,0xA0,0xC0,0xE0, // 240..247
        0x20,0xE0,0xE0,0xE0,0x20,0xA0,0xA0,0xE0, // 248..255
        0xF4,0xF5,0xF6,0xF7,0xF8,0xB0,0xA0,0xE0, // 256..263
        0xF3,0xE5,0xE6,0xE7,0xE8,0xC0,0xA0,0xE0, // 264..271
        0xE3,0xE4,0x65,0x67,0x68,0xE0,0xA0,0xE0, // 272..279
        0xE2,0xD4,0x64,0x55,0x58,0xE0,0xA0,0xC0, // 280..287
        0xD2,0xD3,0x63,0x53,0xFF,0xE0,0xA0,0xB0, // 288..295
        0xE0,0xE0,0xC0,0x20,0x60,0xE0,0xA0,0xA0, // 296..303
        0x60,0xA0,0xC0,0x20,0x20,0xE0,0xC0,0xA0, // 304..311
        0x20,0x20,0xDC,0xE0,0xE0,0xE0,0xFF,0x80, // 312..319
        0x00,0x19,0x5B,0x6B,0x8C,0xA0,0xE0,0x60, // 320..327
        0x15,0x1A,0x4C,0x5C,0x7C,0x60,0xE0,0xA0, // 328..335
        0x10,0x1F,0x2E,0x5D,0x7D,0x80,0xFF,0xE0, // 336..343
        0x20,0x2F,0x3E,0x4D,0x7E,0xC0,0xE0,0xFF, // 344..351
        0x40,0x4F,0x5F,0x6F,0x6E,0xD0,0xC0,0xFF, // 352..359
        0xA0,0xE0,0xE0,0xE0,0xD8,0xE0,0xC0,0xFF, // 360..367
        0x20,0x20,0x20,0x20,0xFF,0xFF,0xC0,0xE0, // 368..375
        0xE0,0xE0,0xA0,0x60,0xE8,0xFF,0xC0,0xD0, // 376..383
        0x17,0x18,0x5A,0x6A,0x8B,0xFF,0xE0,0xC0, // 384..391
        0x16,0x04,0x29,0x4B,0x7B,0xC0,0xE0,0x60, // 392..399
        0x21,0x14,0x1B,0x3C,0x6C,0x20,0xA0,0x20, // 400..407
        0x31,0x11,0x1E,0x3D,0x6D,0x60,0xE0,0xC0, // 408..415
        0x50,0x30,0x3F,0x4E,0x5E,0xA0,0x80,0xFF, // 416..423
        0xF0,0xF0,0xC8,0xB8,0xA4,0xFF,0x80,0xA0, // 424..431
        0xA4,0xFF,0xFF,0xFF,0xA0,0xE0,0xE0,0x60, // 432..439
        0xC8,0xFB,0xE0,0xD8,0xA0,0xA0,0xC0,0x40, // 440..447
        0x55,0x56,0x59,0x69,0x8A,0x60,0xA0,0x20, // 448..455
        0x54,0x27,0x28,0x4A,0x7A,0x20,0xA0,0x60, // 456..463
        0x43,0x26,0x08,0x2A,0x3A,0x40,0xC0,0xA0, // 464..471
        0x42,0x32,0x13,0x1C,0x3B,0x60,0xE0,0xE0, // 472..479
        0x60,0x41,0x22,0x2D,0x2C,0x60,0xA0,0xE0, // 480..487
        0xDC,0xFF,0xA8,0x98,0xF0,0x60,0x60,0xE0, // 488..495
        0x01,0x00,0xFF,0xFF,0xA4,0x80,0x60,0xE0, // 496..503
        0xDC,0xA0,0xD0,0xC4,0xC8,0xA0,0x60,0xE0, // 504..511
        0x65,0x66,0x67,0x68,0x89,0xE0,0x60,0xE0, // 512..519
        0x64,0x45,0x57,0x58,0x79,0xE0,0x60,0xA0, // 520..527
        0x53,0x44,0x37,0x38,0x49,0xE0,0x60,0x80, // 528..535
        0x52,0x33,0x25,0x0C,0x2B,0xE0,0x60,0x60, // 536..543
        0x61,0x51,0x23,0x12,0x1D,0xE0,0xA0,0x60, // 544..551
        0xD8,0xC0,0xF0,0xA4,0xC8,0x80,0xA0,0x20, // 552..559
        0xFF,0xC0,0xFF,0xA0,0xFF,0x00,0x80,0x20, // 560..567
        0xE8,0xDC,0xFB,0xA0,0xE0,0x20,0xA0,0x80, // 568..575
        0x84,0x85,0x86,0x87,0x88,0x60,0x40,0xC0, // 576..583
        0x83,0x75,0x76,0x77,0x78,0xC0,0x40,0x60, // 584..591
        0x73,0x74,0x46,0x47,0x48,0xA0,0xA0,0x20, // 592..599
        0x72,0x63,0x35,0x36,0x39,0x60,0x80,0x00, // 600..607
        0x71,0x62,0x34,0x24,0xFF,0x20,0xE0,0x20, // 608..615
        0xB8,0xA8,0x00,0x00,0x00,0x20,0xA0,0xA0, // 616..623
        0xFF,0xFF,0x00,0x00,0x00,0x20,0x60,0xA0, // 624..631
        0xD8,0xD0,0x00,0x00,0x00,0x20,0x20,0xA0, // 632..639
        };
        /// <summary>
        /// Sets the size of Entries and of both flag arrays, and bounds every loop over slots.
        /// </summary>
        public const int MaxPaletteCount = 256;

        public virtual QPaletteType PaletteType { get; protected set; }
        public virtual QColor[] Entries { get; protected set; }
        public virtual BitArray SystemFlags { get; protected set; }
        public virtual BitArray UsedFlags { get; protected set; }
        /// <summary>
        /// EmptyPaletteMin and EmptyPaletteMax bound the span Add searches, with -1 meaning no free
        /// slot. EmptyPaletteCount is the number of free slots.
        /// </summary>
        public virtual int EmptyPaletteMin { get; protected set; }
        public virtual int EmptyPaletteMax { get; protected set; }
        public virtual int EmptyPaletteCount { get; protected set; }

        public QPalette()
        {
            this.Initialize(QPaletteType.Free);
        }

        /// <summary>
        /// The flag arrays are copied into new BitArray objects, so changing this palette's flags
        /// leaves the original's flags untouched.
        /// </summary>
        public QPalette(QPalette orgPalette)
        {
            this.PaletteType = orgPalette.PaletteType;
            this.Entries = new QColor[QPalette.MaxPaletteCount];
            orgPalette.Entries.CopyTo(this.Entries, 0);
            this.SystemFlags = new BitArray(orgPalette.SystemFlags);
            this.UsedFlags = new BitArray(orgPalette.UsedFlags);
            this.EmptyPaletteMin = orgPalette.EmptyPaletteMin;
            this.EmptyPaletteMax = orgPalette.EmptyPaletteMax;
            this.EmptyPaletteCount = orgPalette.EmptyPaletteCount;
        }

        public QPalette(QPaletteType paletteType)
        {
            this.Initialize(paletteType);
        }

        /// <summary>
        /// After Dispose the arrays are null, so a later Initialize call allocates fresh ones.
        /// </summary>
        public virtual void Dispose()
        {
            this.PaletteType = QPaletteType.None;
            this.Entries = null;
            this.SystemFlags = null;
            this.UsedFlags = null;
            this.EmptyPaletteMin = -1;
            this.EmptyPaletteMax = -1;
            this.EmptyPaletteCount = 0;
        }

        /// <summary>
        /// Arrays are allocated only when null. On an existing palette, entries and flags set
        /// before are kept, and each case overwrites only the slots it sets.
        /// </summary>
        public virtual void Initialize(QPaletteType paletteType)
        {
            this.PaletteType = paletteType;
            if (this.Entries == null)
            {
                this.Entries = new QColor[QPalette.MaxPaletteCount];
                for (int i = 0; i < QPalette.MaxPaletteCount; i++)
                {
                    this.Entries[i] = new QColor(0, 0, 0);
                }
            }
            if (this.SystemFlags == null) this.SystemFlags = new BitArray(QPalette.MaxPaletteCount);
            if (this.UsedFlags == null) this.UsedFlags = new BitArray(QPalette.MaxPaletteCount);
            switch (this.PaletteType)
            {
            case QPaletteType.TwoFix:
                // 最大最小は白黒
                this.EmptyPaletteMin = 1;
                this.EmptyPaletteMax = 254;
                this.EmptyPaletteCount = 254;
                this.Entries[0] = new QColor(0, 0, 0);
                this.SystemFlags[0] = this.UsedFlags[0] = true;
                this.Entries[255] = new QColor(255, 255, 255);
                this.SystemFlags[255] = this.UsedFlags[255] = true;
                break;
            case QPaletteType.Mono:
                // モノクロパレットは0-255をモノクロに
                this.EmptyPaletteMin = -1;
                this.EmptyPaletteMax = -1;
                this.EmptyPaletteCount = 0;
                for (int i = 0; i <= 255; i++)
                {
                    this.Entries[i] = new QColor(i, i, i);
                    this.SystemFlags[i] = this.UsedFlags[i] = true;
                }
                break;
            case QPaletteType.AllFix:
                {
                    // 全固定パレットは0-254を使用
                    // 最初に125色の固定色配置
                    this.EmptyPaletteMin = -1;
                    this.EmptyPaletteMax = -1;
                    this.EmptyPaletteCount = 0;
                    for (int i = 0; i < 125; i++)
                    {
                        // The index reads the table as 5×5×5 cells inside 8×8 rows. For i = 7: 7 %
                        // 5 = 2, (7 / 5) % 5 = 1, and 7 / 25 = 0, giving index 2 + 8 + 0 = 10.
                        int c = QPalette.FixPaletteTable[i % 5 + ((i / 5) % 5) * 8 + ((i / 5 / 5) % 5) * 64];
                        // The levels 0 to 4 shifted left by 6 give 0, 64, 128, 192 and 256, and
                        // the clamp turns 256 into 255. For i = 7 the colour is (64, 0, 128).
                        int cr = ((i / 5) % 5) << 6; if (cr > 255) cr = 255;
                        int cg = ((i / 5 / 5) % 5) << 6; if (cg > 255) cg = 255;
                        int cb = (i % 5) << 6; if (cb > 255) cb = 255;
                        this.Entries[c] = new QColor(cr, cg, cb);
                        this.SystemFlags[c] = this.UsedFlags[c] = true;
                    } /* end of for (i) */
                    // 16色のグレイパレット
                    for (int i = 1; i < 16; i++)
                    {
                        // Slot i gets grey i × 16, so slots 1 to 15 hold 16 to 240. Slot 0 is not
                        // set here.
                        int c = i << 4;
                        this.Entries[i] = new QColor(c, c, c);
                        this.SystemFlags[i] = this.UsedFlags[i] = true;
                    } /* end of for (i) */
                    // 専用固定パレット配置
                    int ip = 118;
                    // ip counts down once per filled slot, so each unused slot takes the next
                    // lower source entry. Slots 0 and 255 are outside this loop.
                    for (int i = 254; i > 0; i--)
                    {
                        if (!this.UsedFlags[i])
                        {
                            if (ip < 80)
                            {
                                // For ip = 79: 79 / 8 × 64 = 576 and 79 % 8 × 8 = 56, so c = 632,
                                // and table bytes 637, 638 and 637 − 2 = 635 are read.
                                int c = ip / 8 * 64 + ip % 8 * 8;
                                this.Entries[i] = new QColor((int)QPalette.FixPaletteTable[c + 6], (int)QPalette.FixPaletteTable[c + 7], (int)QPalette.FixPaletteTable[c + 5]);
                            }
                            else
                            {
                                // For ip = 118: ip − 80 = 38, 38 / 5 × 64 = 448 and 38 % 5 = 3, so
                                // c = 451, and bytes 499, 507 and 491 are read.
                                int c = (ip - 80) / 5 * 64 + (ip - 80) % 5;
                                this.Entries[i] = new QColor((int)QPalette.FixPaletteTable[c + 48], (int)QPalette.FixPaletteTable[c + 56], (int)QPalette.FixPaletteTable[c + 40]);
                            }
                            this.SystemFlags[i] = this.UsedFlags[i] = true;
                            ip--;
                        }
                    } /* end of for (i) */
                }
                break;
            case QPaletteType.HalfFix:
                {
                    // Slots 144 to 254 are the free range, which is 254 − 144 + 1 = 111 slots.
                    this.EmptyPaletteMin = 144;
                    this.EmptyPaletteMax = 254;
                    this.EmptyPaletteCount = 254 - 144 + 1;
                    for (int i = 0; i < 125; i++)
                    {
                        // The same cube arithmetic as AllFix, but it reads the table from byte 320
                        // onward.
                        int c = QPalette.FixPaletteTable[i % 5 + ((i / 5) % 5) * 8 + ((i / 5 / 5) % 5) * 64 + 320];
                        int cr = ((i / 5) % 5) << 6; if (cr > 255) cr = 255;
                        int cg = ((i / 5 / 5) % 5) << 6; if (cg > 255) cg = 255;
                        int cb = (i % 5) << 6; if (cb > 255) cb = 255;
                        this.Entries[c] = new QColor(cr, cg, cb);
                        this.SystemFlags[c] = this.UsedFlags[c] = true;
                    } /* end of for (i) */
                    for (int i = 1; i < 16; i++)
                    {
                        int c = i << 4;
                        this.Entries[i] = new QColor(c, c, c);
                        this.SystemFlags[i] = this.UsedFlags[i] = true;
                    } /* end of for (i) */
                    // Only slots 143 down to 1 are filled, so the free range from 144 upward stays
                    // open. Here ip starts at 126.
                    int ip = 126;
                    for (int i = 143; i > 0; i--)
                    {
                        if (!this.UsedFlags[i])
                        {
                            if (ip < 80)
                            {
                                int c = ip / 8 * 64 + ip % 8 * 8;
                                this.Entries[i] = new QColor((int)QPalette.FixPaletteTable[c + 6], (int)QPalette.FixPaletteTable[c + 7], (int)QPalette.FixPaletteTable[c + 5]);
                            }
                            else
                            {
                                int c = (ip - 80) / 5 * 64 + (ip - 80) % 5;
                                this.Entries[i] = new QColor((int)QPalette.FixPaletteTable[c + 48], (int)QPalette.FixPaletteTable[c + 56], (int)QPalette.FixPaletteTable[c + 40]);
                            }
                            this.SystemFlags[i] = this.UsedFlags[i] = true;
                            ip--;
                        }
                    } /* end of for (i) */
                }
                break;
            case QPaletteType.Internet:
                // パレットを6*6*6に
                this.EmptyPaletteMin = -1;
                this.EmptyPaletteMax = -1;
                this.EmptyPaletteCount = 0;
                for (int i = 0; i < QPalette.MaxPaletteCount; i++)
                {
                    if (i < 6 * 6 * 6)
                    {
                        // Each channel steps by 51 over six levels, 0 to 255. For i = 7 the colour
                        // is (0, 51, 51), and i = 215 gives (255, 255, 255).
                        this.Entries[i] = new QColor(51 * (i / 36), 51 * ((i / 6) % 6), 51 * (i % 6));
                        this.UsedFlags[i] = true;
                    }
                    // Every slot is reserved, including the unused slots 216 to 255, so Add and
                    // Delete refuse them all.
                    this.SystemFlags[i] = true;
                } /* end of for (i) */
                break;
            default:
                // The default case covers Free and any other type: every slot from 0 to 255 counts
                // as free, and no flags are set here.
                this.EmptyPaletteMin = 0;
                this.EmptyPaletteMax = 255;
                this.EmptyPaletteCount = QPalette.MaxPaletteCount;
                break;
            } /* end of switch (PaletteType) */
        }

        /// <summary>
        /// A negative index searches the free range from EmptyPaletteMin upward and takes the first
        /// slot that is neither reserved nor used. An index from 0 to 255 tries only that slot. The
        /// method returns the slot it filled, or -1.
        /// </summary>
        public virtual int Add(int index, QColor col)
        {
            if (this.EmptyPaletteCount <= 0) return -1;
            if (index >= QPalette.MaxPaletteCount) return -1;
            int istart = index, iend = index;
            if (index < 0)
            {
                istart = this.EmptyPaletteMin;
                iend = this.EmptyPaletteMax;
            }
            index = -1;
            for (int i = istart; i <= iend; i++)
            {
                if (!this.SystemFlags[i] && !this.UsedFlags[i])
                {
                    index = i;
                    this.Entries[index] = col;
                    this.UsedFlags[index] = true;
                    // For example, on a fresh TwoFix palette Add(-1, c) fills slot 1. The count
                    // drops to 253, and because 1 <= EmptyPaletteMin, the minimum scans up to 2.
                    if (--this.EmptyPaletteCount > 0)
                    {
                        if (index <= this.EmptyPaletteMin)
                        {
                            while (this.EmptyPaletteMin < QPalette.MaxPaletteCount)
                            {
                                if (!this.SystemFlags[this.EmptyPaletteMin] && !this.UsedFlags[this.EmptyPaletteMin]) break;
                                this.EmptyPaletteMin++;
                            } /* end of while ( EmptyPaletteMin) */
                        }
                        if (index >= this.EmptyPaletteMax)
                        {
                            // The scan stops at slot 0, so EmptyPaletteMax never goes below 0
                            // here.
                            while (this.EmptyPaletteMax > 0)
                            {
                                if (!this.SystemFlags[this.EmptyPaletteMax] && !this.UsedFlags[this.EmptyPaletteMax]) break;
                                this.EmptyPaletteMax--;
                            } /* end of while ( EmptyPaletteMax) */
                        }
                    }
                    else
                    {
                        // Once the last free slot is used, both bounds become -1 to match the
                        // empty state.
                        this.EmptyPaletteMin = this.EmptyPaletteMax = -1;
                    }
                    break;
                }
            } /* end of for (i) */
            return index;
        }

        /// <summary>
        /// Returns false for an index out of range, a reserved slot or an already free slot. With
        /// clear false, the old colour stays in Entries.
        /// </summary>
        public virtual bool Delete(int index, bool clear = true)
        {
            if (index < 0 || index >= QPalette.MaxPaletteCount) return false;
            if (this.SystemFlags[index] || !this.UsedFlags[index]) return false;
            if (clear) this.Entries[index] = new QColor(0, 0, 0);
            this.UsedFlags[index] = false;
            // A full palette had bounds of -1, so the freed slot becomes the whole range.
            // Otherwise the range only widens to include it.
            if (this.EmptyPaletteCount <= 0)
            {
                this.EmptyPaletteMin = this.EmptyPaletteMax = index;
            }
            else
            {
                if (index < this.EmptyPaletteMin) this.EmptyPaletteMin = index;
                if (index > this.EmptyPaletteMax) this.EmptyPaletteMax = index;
            }
            this.EmptyPaletteCount++;
            return true;
        }
    } /* end of class QPalette */
}

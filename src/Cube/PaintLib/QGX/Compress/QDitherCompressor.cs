/*
 * Codes an 8-bit image of TargetSize in bands of four rows, cut into blocks up to 4x4. Each block
 * gets a 2-bit type in a separate diff stream: all BackColor, the same as the block 4 pixels left,
 * the same as the block in the band above, or raw bytes written to the main stream. Decompress
 * reads the same types in the same order. Two four-row buffers swap after each band, so dbuf
 * always holds the previous band.
 */
using TelbeRo.Cube.PaintLib.QGX.Dimension;
using TelbeRo.Cube.PaintLib.QGX.Utility;

namespace TelbeRo.Cube.PaintLib.QGX.Compress {
	public class QDitherCompressor {
		public QSize TargetSize { get; private set; }
		public byte BackColor { get; private set; }

		public QDitherCompressor(QSize targetSize, byte backColor) {
			TargetSize = targetSize;
			BackColor = backColor;
		}
		public  int  CalcDiffBufLength() {
			QSize size = TargetSize;
			// Each row of blocks needs 2 bits per block, rounded up to whole bytes, times the
			// number of bands. Width 10 and height 9 give 3 blocks, so 6 bits become 1 byte, times
			// 3 bands, for 3 bytes.
			return ((size.Width + 3) / 4 * 2 + 7) / 8 * ((TargetSize.Height + 3) / 4);
		}
		public bool Decompress(IQBitWriter writer, IQBitReader reader, IQBitReader dreader) {
			int width = TargetSize.Width;
			int height = TargetSize.Height;
			if (width <= 0 || height <= 0)
				return false;

			var sbuf = new byte[4][];
			for (int i = 0; i < 4; i++) {
				sbuf[i] = new byte[width];
			}

			var dbuf = new byte[4][];
			for (int i = 0; i < 4; i++) {
				dbuf[i] = new byte[width];
			}

			for (int y = 0; y < height; y += 4) {
				int ys = 4;
				// The last band may be shorter. With a height of 9, the band at y 8 has one row.
				if (y + 3 >= height)
					ys = height - y;

				byte bits = 0;
				int bitc = 0;
				int xs = 4;
				for (int x = 0; x < width; x += 4) {
					if (x + 3 >= width)
						xs = width - x;
				
					int xe = x + xs;
					// Types are read from the high bits down (shifts 6, 4, 2, 0). A new byte is
					// read every four blocks and at the start of each band, which matches
					// Compress's flush at each band's end.
					bitc -= 2;
					if (bitc < 0) {
						bits = dreader.ReadByte();
						bitc = 6;
					}

					switch ((QDiffType)((bits >> bitc) & 3)) {
					case QDiffType.None: {
						for (int vy = 0; vy < ys; vy++) {
							for (int vx = x; vx < xe; vx++) {
								sbuf[vy][vx] = reader.ReadByte();
							}
						}
						break;
					}
					case QDiffType.SameLeft: {
						for (int vy = 0; vy < ys; vy++) {
							for (int vx = x; vx < xe; vx++) {
								// Copies from 4 columns to the left in the current band. For
								// example, the narrow last block of a 10-wide row at x 8 copies
								// columns 4..5.
								sbuf[vy][vx] = sbuf[vy][vx - 4];
							}
						}
						break;
					}
					case QDiffType.SameUp: {
						for (int vy = 0; vy < ys; vy++) {
							for (int vx = x; vx < xe; vx++) {
								// After the swap, dbuf holds the band decoded just before this
								// one.
								sbuf[vy][vx] = dbuf[vy][vx];
							}
						}
						break;
					}
					case QDiffType.BackColor: {
						for (int vy = 0; vy < ys; vy++) {
							for (int vx = x; vx < xe; vx++) {
								sbuf[vy][vx] = BackColor;
							}
						}
						break;
					}
					}
				}

				// Rows are written only once every block in the band is filled.
				for (int vy = 0; vy < ys; vy++) {
					writer.WriteBytes(sbuf[vy]);
				}

				byte[][] foo = dbuf;
				dbuf = sbuf;
				sbuf = foo;
			}

			return true;
		}
		public bool Compress(IQBitWriter writer, IQBitReader reader, IQBitWriter dwriter) {
			int width = TargetSize.Width;
			int height = TargetSize.Height;
			if (width <= 0 || height <= 0)
				return false;

			var sbuf = new byte[4][];
			for (int i = 0; i < 4; i++) {
				sbuf[i] = new byte[width];
			}

			var dbuf = new byte[4][];
			for (int i = 0; i < 4; i++) {
				dbuf[i] = new byte[width];
			}
			for (int y = 0; y < height; y += 4) {
				int ys = 4;
				if (y + 3 >= height)
					ys = height - y;

				for (int vy = 0; vy < ys; vy++) {
					reader.ReadBytes(sbuf[vy], true);
				}

				byte bits = 0;
				int bitc = 6;
				int xs = 4;
				for (int x = 0; x < width; x += 4) {
					if (x + 3 >= width)
						xs = width - x;

					int xe = x + xs;
					// Tries BackColor, then SameLeft when x > 0, then SameUp when y > 0. Error
					// marks that no match has been found yet, and it becomes None (raw bytes)
					// before it is stored.
					QDiffType difft = QDiffType.BackColor;
					for (int vy = 0; vy < ys; vy++) {
						for (int vx = x; vx < xe; vx++) {
							if (sbuf[vy][vx] != BackColor) {
								vy = ys; //break double
								difft = QDiffType.Error;
								break;
							}
						}
					}

					if (difft == QDiffType.Error && x > 0) {
						difft = QDiffType.SameLeft;
						for (int vy = 0; vy < ys; vy++) {
							for (int vx = x; vx < xe; vx++) {
								if (sbuf[vy][vx] != sbuf[vy][vx - 4]) {
									vy = ys; //break double
									difft = QDiffType.Error;
									break;
								}
							}
						}
					}
					if (difft == QDiffType.Error && y > 0) {
						difft = QDiffType.SameUp;
						for (int vy = 0; vy < ys; vy++) {
							for (int vx = x; vx < xe; vx++) {
								if (sbuf[vy][vx] != dbuf[vy][vx]) {
									vy = ys; //break double
									difft = QDiffType.Error;
									break;
								}
							}
						}
					}
					if (difft == QDiffType.Error) {
						difft = QDiffType.None;
						for (int vy = 0; vy < ys; vy++) {
							writer.WriteBytes(sbuf[vy], x, xs);
						}
					}

					// The first block of a band goes into the highest two bits of the byte.
					bits |= (byte)((int)difft << bitc);
					bitc -= 2;
					if (bitc < 0) {
						dwriter.WriteByte(bits);
						bits = 0;
						bitc = 6;
					}
				}

				// Flushes a partly filled byte so every band starts on a fresh byte, as Decompress
				// expects.
				if (bitc != 6) {
					dwriter.WriteByte(bits);
				}

				byte[][] foo = dbuf;
				dbuf = sbuf;
				sbuf = foo;
			}

			return true;
		}
	};
}

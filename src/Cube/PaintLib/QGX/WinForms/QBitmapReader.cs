/*
 * Opens QGX or QGZ files and turns the icon that each picture carries into a 24-bit Bitmap.
 * LoadQGX reads one picture from the whole file. LoadQGZ checks the signature, reads the picture
 * count and gives each picture its own length-bounded sub-reader, so that one picture's loader
 * cannot run into the next. LoadIcon parses through QPictureSerializer and copies the icon pixels
 * row by row.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using TelbeRo.Cube.PaintLib.QGX.Image;
using TelbeRo.Cube.PaintLib.QGX.Serialize;
using TelbeRo.Cube.PaintLib.QGX.Utility;

namespace TelbeRo.Cube.PaintLib.QGX.WinForms
{
	/// <summary>
	/// QGX / QGZ ファイルのアイコン (全レイヤーを合成した画像) を Bitmap として読み込みます。
	/// QGZ は識別子 "QGZ" 0x1A の 4 バイト、絵の数 (WORD)、絵ごとに QGX データのバイト数 (DWORD) と QGX データです。
	/// 絵の名前は QGX ヘッダーの題名です。
	/// </summary>
	internal static class QBitmapReader
	{
		private static readonly byte[] QgzSignature = { (byte)'Q', (byte)'G', (byte)'Z', 0x1a };

		/// <param name="iconOnly">true ならアイコンを読んだところで読み込みを終えます</param>
		/// <exception cref="IOException">形式不正</exception>
		internal static System.Drawing.Image LoadQGX(string path, bool iconOnly)
		{
			using (var reader = new QStreamBitReader(new FileStream(path, FileMode.Open, FileAccess.Read)))
			{
				return LoadIcon(reader, iconOnly);
			}
		}

		/// <exception cref="IOException">形式不正</exception>
		internal static System.Drawing.Image[] LoadQGZ(string path, bool iconOnly)
		{
			using (var reader = new QStreamBitReader(new FileStream(path, FileMode.Open, FileAccess.Read)))
			{
				byte[] signature = new byte[QgzSignature.Length];
				reader.ReadBytes(signature);
				if (!signature.SequenceEqual(QgzSignature))
					throw new IOException("invalid header");

				var images = new System.Drawing.Image[reader.ReadWord()];
				for (int i = 0; i < images.Length; i++)
				{
					using (var subReader = new QSubBitReader(reader, (int)reader.ReadDword()))
					{
						images[i] = LoadIcon(subReader, iconOnly);
						// Skips whatever the loader left unread, such as the picture data when
						// only the icon was wanted, so the outer reader stands at the next
						// picture's length.
						subReader.Skip(subReader.LeftBytes);
					}
				}
				return images;
			}
		}

		private static Bitmap LoadIcon(IQBitReader reader, bool iconOnly)
		{
			var iconInfo = new QIconInfo();
			// A null picture asks for the icon alone, and a false result ends in
			// EndOfStreamException.
			if (!QPictureSerializer.Load(iconOnly ? null : new QPicture(), iconInfo, reader))
				throw new EndOfStreamException();

			QDib dib = iconInfo.IconDib;
			var bitmap = new Bitmap(dib.Width, dib.Height, PixelFormat.Format24bppRgb);
			BitmapData data = bitmap.LockBits(new Rectangle(0, 0, dib.Width, dib.Height), ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
			for (int y = 0; y < dib.Height; y++)
				Marshal.Copy(dib.Bits, dib.GetBitsOffset(0, y), data.Scan0 + y * data.Stride, dib.Width * 3);
			bitmap.UnlockBits(data);
			return bitmap;
		}
	}
}

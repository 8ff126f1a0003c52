/*
 * Draws a QR code that fills the object's rectangle. The data's Text is turned into Shift_JIS
 * bytes and encoded by QRCoder at error-correction level M. The resulting module matrix is cached
 * until Data is assigned again. Draw rotates the graphics through the base class, paints the
 * rectangle white, then puts one rectangle per horizontal run of dark modules into a single path
 * and fills it black. Serialization appends one nested chunk for the data after the base class's
 * rectangle and angle.
 */
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using QRCoder;
using TelbeRo.Common.File;

namespace TelbeRo.Cube.Leaflet.Draws
{
    /// <summary>
    /// QR コード。データの文字列を Shift_JIS のバイト列で符号化し、白地に黒のモジュールを矩形いっぱいに描く。
    /// </summary>
    internal class QRCodeObject : RectangularObject
    {
        private QRCodeData data = new QRCodeData();

        /// <summary>モジュールの並び (周りの余白を含む)。データが変わったら null にして作り直す。</summary>
        private List<BitArray> modules;

        internal override DrawObjectKind Kind
        {
            get { return DrawObjectKind.QRCode; }
        }

        /// <summary>QR コードにする内容</summary>
        internal QRCodeData Data
        {
            get { return this.data; }
            set
            {
                this.data = value;
                // Only this setter clears the cache. Changes made to the properties of the current
                // QRCodeData in place are not drawn until a QRCodeData is assigned to Data again.
                this.modules = null;
            }
        }

        /// <summary>
        /// モジュールの並び。QR コードに収まらないほど長い文字列なら null。
        /// </summary>
        private List<BitArray> Modules
        {
            get
            {
                if (this.modules == null)
                {
                    try
                    {
                        byte[] bytes = Encoding.GetEncoding("Shift_JIS").GetBytes(this.data.Text);
                        // When the text is too long, the exception is caught and modules stays
                        // null. Draw then shows only the white rectangle, and the next access
                        // tries to encode again.
                        this.modules = QRCodeGenerator.GenerateQrCode(bytes, QRCodeGenerator.ECCLevel.M).ModuleMatrix;
                    }
                    catch (QRCoder.Exceptions.DataTooLongException)
                    {
                    }
                }
                return this.modules;
            }
        }

        internal override void Draw(DrawArgs args)
        {
            RectangleF rc = this.Rectangle;
            GraphicsState state = this.BeginRotation(args.G);
            args.G.FillRectangle(Brushes.White, rc);
            List<BitArray> matrix = this.Modules;
            if (matrix != null)
            {
                // 横に続く黒のモジュールを 1 つの矩形にまとめ、1 つのパスで塗る。モジュールの境目に隙間が出ない。
                float w = rc.Width / matrix.Count, h = rc.Height / matrix.Count;
                using (var path = new GraphicsPath(FillMode.Winding))
                {
                    // The matrix is square, so matrix.Count serves for rows and columns. For
                    // example, 25 modules across a 50-unit width give w = 2. Dark modules at
                    // columns 3 to 6 become one rectangle at rc.X + 6 with width 8.
                    for (int y = 0; y < matrix.Count; y++)
                    {
                        for (int x = 0; x < matrix.Count; x++)
                        {
                            int start = x;
                            // The while loop moves x past the dark run. The for loop's x++ then
                            // steps over the light module that ended the run.
                            while (x < matrix.Count && matrix[y][x])
                                x++;
                            if (x > start)
                                path.AddRectangle(new RectangleF(rc.X + start * w, rc.Y + y * h, (x - start) * w, h));
                        }
                    }
                    args.G.FillPath(Brushes.Black, path);
                }
            }
            args.G.Restore(state);
        }

        #region IChunkSerializable メンバ

        /// <summary>
        /// These ids start at 2001, the End value of RectangularObject's ids, so they stay clear of
        /// its 1001 and 1002.
        /// </summary>
        protected new enum ChunkID : ushort
        {
            Data = 2001,
            End = 3001,
        }

        public override void OnWriteChunk(ChunkStream stream)
        {
            base.OnWriteChunk(stream);
            stream.WriteSerializableChunk((ushort)ChunkID.Data, this.data);
        }

        public override void OnReadChunk(BinaryStream stream, ushort id, int length, object param)
        {
            switch ((ChunkID)id)
            {
                case ChunkID.Data:
                    // The new object is assigned through the Data setter, which clears the cached
                    // modules before the nested chunks fill it.
                    this.Data = new QRCodeData();
                    ChunkSerializer.ReadChunkStart(stream, length, this.data, null);
                    break;
                default:
                    // Any other id, including the rectangle and the angle, is handed to
                    // RectangularObject.
                    base.OnReadChunk(stream, id, length, param);
                    break;
            }
        }

        #endregion
    }
}

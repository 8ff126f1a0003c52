/*
 * Base class for bitmap effects that change a bitmap in place and can be saved as chunks. Callers
 * go through Execute, which accepts only 32-bit ARGB and supplies a dummy progress sink, then
 * hands off to a subclass's ExecuteImplement. Subclasses split the work with the Parallel helpers.
 * One helper locks the bitmap and runs horizontal strips on the thread pool, and the other runs a
 * per-row Parallel.For. ParallelColor builds on the strip version and visits each pixel through an
 * Argb pointer. Serialization covers the Enabled flag, and subclasses add their own chunk ids.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using TelbeRo.Common.File;

namespace TelbeRo.Cube.Common.Drawing.ImageEffects
{
    // 処理のステップが増えた時はGetProgressLength()の実装をよろしく

    internal abstract class ImageEffector : IChunkSerializable
    {
        protected enum ChunkID : ushort
        {
            Enable = 100,

            End = 1000,
        }

        /// <summary>
        /// These are per-channel grayscale weights for red, green and blue, and together they sum
        /// to about 1.
        /// </summary>
        internal const float RScale = 0.298912f;
        internal const float GScale = 0.586611f;
        internal const float BScale = 0.114478f;

        internal abstract bool IsEffective
        { get; }

        internal ImageEffector()
        {
            Enabled = false;
        }

        internal ImageEffector(ImageEffector other)
        {
            this.Enabled = other.Enabled;
        }

        internal bool Enabled { get; set; }

        internal virtual int GetProgressLength(Bitmap bmp) { return 0; }

        // 実行メソッド -----------------------------------------

        internal Bitmap Execute(Bitmap bmp, IImageEffectProgress progress = null)
        {
            if (bmp.PixelFormat != PixelFormat.Format32bppArgb) throw new ArgumentException();
            // Putting a dummy in place of a null progress lets every implementation call progress
            // methods without checking for null.
            return ExecuteImplement(bmp, progress ?? new DummyImageEffectProgress());
        }

        protected abstract Bitmap ExecuteImplement(Bitmap bmp, IImageEffectProgress progress);

        internal delegate void ParallelAction(BitmapData data, IImageEffectProgress sync,
            int xTarget, int yTarget, int widthTarget, int heightTarget);

        protected static void Parallel(Bitmap bmp, IImageEffectProgress progress, ParallelAction action)
        {
            BitmapData data = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);

            // 並列する数を求める
            int workerThreads, unusedPort;
            System.Threading.ThreadPool.GetMinThreads(out workerThreads, out unusedPort);
            // There is one strip per minimum pool worker, at least one and never more strips than
            // rows. Example: a height of 100 with 8 workers gives 8 strips of 100/8 = 12 rows, and
            // the last strip takes the remainder, 100 - 12*7 = 16 rows.
            int divisionCount = Math.Min(Math.Max(workerThreads, 1), bmp.Height);

            // 各タスクの処理ライン数
            int paraHeight = bmp.Height / divisionCount;

            // 並列実行
            var doneEvents = new System.Threading.ManualResetEvent[divisionCount];
            for (int n = 0; n < divisionCount; n++)
            {
                doneEvents[n] = new System.Threading.ManualResetEvent(false);

                // クロージャでは、ループ毎のローカル変数を使用しなければダメ
                int workerNum = n;
                int yTarget = workerNum * paraHeight;
                System.Threading.ThreadPool.QueueUserWorkItem((obj) =>
                    {
                        Rectangle rect = (Rectangle)obj;
                        action(data, progress, rect.X, rect.Y, rect.Width, rect.Height);
                        doneEvents[workerNum].Set();
                    }, new Rectangle(0, yTarget, bmp.Width,
                        (workerNum == divisionCount - 1) ?
                            bmp.Height - paraHeight * workerNum : paraHeight));
            }
            // All strips write through the same locked BitmapData, so UnlockBits has to wait until
            // every worker has signalled its event.
            foreach (var doneEvent in doneEvents)
            {
                doneEvent.WaitOne();
                doneEvent.Dispose();
            }

            bmp.UnlockBits(data);
        }

        /// <summary>
        /// 行ごとの処理 perRow を並列に実行し、1 行ごとに進行を進める。ビットマップはロックしないので、perRow の側で扱う。
        /// </summary>
        protected static void Parallel(Bitmap bmp, IImageEffectProgress progress, Action<int> perRow)
        {
            // Rows run in any order on several threads, so perRow must tolerate concurrent calls.
            // Progress advances once per row, for a total equal to the height.
            System.Threading.Tasks.Parallel.For(0, bmp.Height, y =>
            {
                perRow(y);
                progress.IncProgressPos();
            });
        }

        internal unsafe delegate void ParallelColorAction(Argb* pixel);

        protected unsafe static void ParallelColor(Bitmap bmp, IImageEffectProgress progress, ParallelColorAction action)
        {
            Parallel(bmp, progress,
            (data, sync, xTarget, yTarget, widthTarget, heightTarget) =>
            {
                // Rows are Stride bytes apart and pixels are sizeof(Argb) bytes apart, so this
                // strip starts at Scan0 + y*Stride + x*sizeof(Argb).
                byte* head = (byte*)data.Scan0 + yTarget * data.Stride + xTarget * (sizeof(Argb));
                int stride = data.Stride;
                for (int y = 0; y < heightTarget; y++)
                {
                    Argb* pixel = (Argb*)head;
                    for (int x = 0; x < widthTarget; x++)
                    {
                        action(pixel);
                        ++pixel;
                    }
                    // Progress advances once per row, so a full pass over all strips adds exactly
                    // the bitmap height.
                    progress.IncProgressPos();
                    head += stride;
                }
            });
        }

        /// <summary>
        /// Clamps an int into the byte range. For example, 300 gives 255 and -5 gives 0.
        /// </summary>
        protected static byte ClipByte(int i)
        {
            if (i < 0) return 0;
            if (i > 255) return 255;
            return (byte)i;
        }

        public virtual void OnWriteChunk(ChunkStream stream)
        {
            stream.WriteBoolChunk((ushort)ChunkID.Enable, Enabled);
        }

        /// <summary>
        /// Any id other than Enable is ignored here, so subclasses read their own ids and pass the
        /// rest down.
        /// </summary>
        public virtual void OnReadChunk(BinaryStream stream, ushort id, int length, object param)
        {
            switch (id)
            {
            case (ushort)ChunkID.Enable:
                Enabled = stream.ReadBool(); break;
            }
        }

        public virtual void OnReadReady() { }

        public virtual void OnReadSuccess() { }
    }
}

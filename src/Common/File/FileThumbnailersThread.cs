/*
 * Runs one thumbnail job on a background thread and reports completion on the UI thread of the
 * control that owns the finish callback. The field thread marks the one current job; a new
 * CreateThumbnail call or StopThread replaces it, and a finished worker that is no longer current
 * disposes its result and sends no notice. Every shared field is read and written under sync. On
 * notice, the receiver checks IsEnableThread with the thread it was given and then takes the image
 * through DetatchImage.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace TelbeRo.Common.File
{
    /// <summary>
    /// サムネイルをひとつ別スレッドで作成し、完了を呼び出し元コントロールのスレッドで通知する。
    /// </summary>
    internal class FileThumbnailersThread : IDisposable
    {
        /// <summary>
        /// 作成完了の通知。thread は作成したスレッドで、IsEnableThread で有効か確かめる。
        /// </summary>
        internal delegate void MakeThumbnailFinishDelegate(Thread thread);

        private readonly object sync = new object();

        /// <summary>
        /// 現在有効な作成スレッド
        /// </summary>
        private Thread thread;

        /// <summary>
        /// 作成したサムネイル
        /// </summary>
        private Image image;

        /// <summary>
        /// サムネイルの作成を開始する。完了すると finish の Target のコントロールへ BeginInvoke で通知する。
        /// </summary>
        internal void CreateThumbnail(FileThumbnailers thumbnailers, string filePath, Size thumbLimitSize, bool stretch, MakeThumbnailFinishDelegate finish)
        {
            Thread worker = null;
            // worker is declared before the lambda so that the lambda can compare itself with the
            // current thread.
            worker = new Thread(() =>
            {
                Image result = thumbnailers.CreateThumbnail(filePath, thumbLimitSize, stretch);
                lock (sync)
                {
                    // 中止されたスレッドの結果は捨てる
                    if (thread != worker)
                    {
                        if (result != null)
                        {
                            result.Dispose();
                        }
                        return;
                    }
                    // An earlier image that was never taken is disposed before being replaced.
                    if (image != null)
                    {
                        image.Dispose();
                    }
                    image = result;
                }

                // Only a callback whose Target is a Control gets a notice; for a static method or
                // any other target, the image is still stored but nobody is told.
                Control target = finish.Target as Control;
                if (target != null)
                {
                    try
                    {
                        // BeginInvoke can throw, for example when the control has no window
                        // handle; the exception is swallowed and the image stays until it is taken
                        // or disposed.
                        target.BeginInvoke(finish, worker);
                    }
                    catch (Exception)
                    {
                    }
                }
            });
            worker.IsBackground = true;
            lock (sync)
            {
                // thread is set before Start, so the worker cannot finish first and find that it
                // is not current.
                thread = worker;
            }
            worker.Start();
        }

        /// <summary>
        /// 現在のスレッドを無効にする。実行中の作成の結果は破棄され、通知は無視される。
        /// </summary>
        internal void StopThread()
        {
            lock (sync)
            {
                thread = null;
            }
        }

        /// <summary>
        /// 通知されたスレッドが現在有効な作成スレッドか
        /// </summary>
        internal bool IsEnableThread(Thread thread)
        {
            lock (sync)
            {
                // A null argument never counts as current, even after StopThread has set the field
                // to null.
                return thread != null && thread == this.thread;
            }
        }

        /// <summary>
        /// 作成したサムネイルを取り出す。破棄は呼び出し元で行う。作成に失敗した場合はnull。
        /// </summary>
        internal Image DetatchImage
        {
            get
            {
                lock (sync)
                {
                    Image result = image;
                    image = null;
                    return result;
                }
            }
        }

        public void Dispose()
        {
            StopThread();
            lock (sync)
            {
                if (image != null)
                {
                    image.Dispose();
                    image = null;
                }
            }
        }
    }
}

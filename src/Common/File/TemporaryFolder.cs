/*
 * Creates a uniquely numbered working directory under the temp path and deletes it with all its
 * contents when disposed or finalized. The constructor tries prefix_0000 through prefix_9999 and
 * keeps the first one that does not exist and can be created.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Management;

namespace TelbeRo.Common.File
{
    /// <summary>
    /// テンポラリフォルダクラス
    /// </summary>
    internal class TemporaryFolder : IDisposable
    {
        private string path;
        /// <summary>
        /// コンストラクタ。指定された名前＋使用されていない番号を付けたディレクトリを作成する。
        /// </summary>
        /// <param name="prefix">名前につける接頭辞</param>
        internal TemporaryFolder(string prefix)
        {
            string tmpPath = System.IO.Path.GetTempPath();
            for (int index = 0; index <= 9999; index++)
            {
                // D4 pads the index to four digits, so prefix work and index 7 give work_0007.
                string candName = string.Format("{0}_{1:D4}", prefix, index);
                string candPath = System.IO.Path.Combine(tmpPath, candName);
                if (!Directory.Exists(candPath))
                {
                    try
                    {
                        Directory.CreateDirectory(candPath);
                        this.path = candPath;
                    }
                    catch (Exception)
                    {
                        // A failed create, for example when another process took the name first or
                        // permission is lacking, moves on to the next number.
                        continue;
                    }
                    break;
                }
            }
            if (path == null)
                new IOException();
        }

        ~TemporaryFolder()
        {
            Dispose(false);
        }

        /// <summary>
        /// パスを取得する。
        /// </summary>
        internal string Path
        {
            // Null when no directory could be created, or after disposal.
            get { return path; }
        }

        /// <summary>
        /// リソースを解放する。
        /// </summary>
        /// <param name="disposing">true:正常処理中 false:ファイナライザ起動</param>
        protected void Dispose(bool disposing)
        {
            if (path != null)
            {
                // Recursive delete removes the directory together with all files placed in it.
                try { Directory.Delete(path, true); }
                catch (Exception) { if (disposing) throw; }
                // Reached when the delete succeeded or the finalizer swallowed an error. An
                // explicit Dispose that throws keeps the path, so a later call tries again.
                path = null;
            }
        }

        #region IDisposable メンバ

        /// <summary>
        /// リソースを解放する。
        /// </summary>
        public void Dispose()
        {
            GC.SuppressFinalize(this);
            Dispose(true);
        }
        #endregion
    }
}

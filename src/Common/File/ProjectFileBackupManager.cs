/*
 * Keeps a per-process backup file named prefix_pid.tmp in the user's temp folder, runs a WinForms
 * timer whose Tick handler the caller supplies, and finds backup files left by other processes so
 * they can be offered for restore. The class never writes the file itself. It names the file,
 * exposes it through Path, and deletes it on disposal. GetRestoreFiles treats a file as owned by a
 * live instance when its embedded process id maps to a running process with the same name and
 * executable, and returns every other file, newest first.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Collections.Generic;

namespace TelbeRo.Common.File
{
    // プロジェクトファイルのバックアップ管理クラス
    internal class ProjectFileBackupManager : IDisposable
    {
        // バックアップファイルのパス
        private string path;
        /// <summary>
        /// Shared by the file name built in the constructor and the search pattern in
        /// GetRestoreFiles, so both use the same prefix.
        /// </summary>
        private string prefix;
        // 定期バックアップ用のタイマー
        private Timer timer = new Timer();

        internal ProjectFileBackupManager(string prefix)
        {
            this.prefix = prefix;
            // Embedding the process id keeps concurrent instances from sharing a file; for
            // example, prefix doc in process 4321 gives doc_4321.tmp, and GetProcessIdFromPath
            // reads 4321 back.
            string fileName = string.Format("{0}_{1}.tmp", prefix, Process.GetCurrentProcess().Id);
            this.path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), fileName);
        }

        /// <summary>
        /// Runs only if Dispose was not called. It still deletes the backup file but leaves the
        /// timer alone, because that managed object may already be finalized.
        /// </summary>
        ~ProjectFileBackupManager()
        {
            Dispose(false);
        }

        /// <summary>
        /// タイマーの状態 (動作中: true; 停止中: false)
        /// </summary>
        internal bool Enabled
        {
            get { return timer.Enabled; }
            set { timer.Enabled = value; }
        }

        /// <summary>
        /// バックアップファイルのパス
        /// </summary>
        internal string Path
        {
            get { return path; }
        }

        /// <summary>
        /// バックアップの定期処理を開始する。
        /// </summary>
        /// <param name="timerHandler">呼び出されるメソッド</param>
        /// <param name="interval">呼び出し間隔 (ms)</param>
        internal void StartTimer(EventHandler timerHandler, int interval = 300000)
        {
            // The default of 300000 ms is five minutes.
            this.timer.Interval = interval;
            // Handlers accumulate: a second call adds its handler alongside the first one and only
            // resets the interval.
            this.timer.Tick += new EventHandler(timerHandler);
            this.timer.Enabled = true;
        }

        /// <summary>
        /// バックアップファイル名から入っているプロセスIDを取得する。
        /// </summary>
        /// <param name="path">取得元パス</param>
        /// <returns>プロセスID</returns>
        private int GetProcessIdFromPath(string path)
        {
            try
            {
                // For C:\Temp\doc_4321.tmp the captured group is 4321.
                Match match = Regex.Match(path, "_(\\d+).tmp$");
                if (match.Success)
                    return int.Parse(match.Groups[1].Value);
            }
            catch (Exception)
            {
            }
            // Returns 0 when the name carries no id or the digits overflow an int.
            return 0;
        }

        /// <summary>
        /// パス同士を更新日時で比較する。
        /// </summary>
        /// <param name="pathA">パスA</param>
        /// <param name="pathB">パスB</param>
        /// <returns>結果</returns>
        private static int Compare(string pathA, string pathB)
        {
            // Negated so the sort is descending, with the most recently written file first.
            return -System.IO.File.GetLastWriteTime(pathA).CompareTo(System.IO.File.GetLastWriteTime(pathB));
        }

        /// <summary>
        /// 復元するバックアップファイルの一覧を取得する。
        /// </summary>
        /// <returns>パスの配列</returns>
        internal string[] GetRestoreFiles()
        {
            List<string> finds = new List<string>();

            using (Process currentProcess = Process.GetCurrentProcess())
            {
                // The pattern also matches this process's own file; the ownership check below
                // filters it out along with files of other running instances.
                foreach (string path in System.IO.Directory.GetFiles(System.IO.Path.GetTempPath(), prefix + "_*.tmp"))
                {
                    bool isCurrent = false;
                    // Any failure, such as no process with that id or no access to MainModule,
                    // leaves isCurrent false, so the file is treated as left behind and is
                    // returned.
                    try
                    {
                        int id = GetProcessIdFromPath(path);
                        using (Process p = Process.GetProcessById(id))
                        {
                            // Comparing both name and main module path keeps a reused process id
                            // from hiding a file: if the id now belongs to an unrelated program,
                            // the file is still offered for restore.
                            if (p.ProcessName == currentProcess.ProcessName && p.MainModule.FileName == currentProcess.MainModule.FileName)
                                isCurrent = true;
                        }
                    }
                    catch (Exception)
                    {
                    }
                    if (!isCurrent)
                        finds.Add(path);
                }
            }

            try
            {
                // If a file vanishes or a time lookup fails during sorting, the exception is
                // swallowed and the list is returned in whatever order it was left.
                finds.Sort(Compare);
            }
            catch (Exception)
            {
            }
            return finds.ToArray();
        }

        /// <summary>
        /// リソースを解放する。
        /// </summary>
        /// <param name="disposing">true:正常処理中 false:ファイナライザ起動</param>
        protected void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only on explicit disposal, since the timer is a managed object the finalizer
                // must not touch.
                Utility.ReleaseObj(ref timer);
            }
            if (path != null)
            {
                if (System.IO.File.Exists(path))
                {
                    System.IO.File.Delete(path);
                }
                // Clearing the path makes a later Dispose or the finalizer skip the file.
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

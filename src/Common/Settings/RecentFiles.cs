/*
 * Keeps a most-recent-first list of at most four file paths and mirrors it to a UTF-8 text file,
 * one path per line. The constructor loads the file if it exists, skipping blank lines and
 * anything past MaxCount. Add and Remove change the list in memory and then rewrite the whole file
 * through Save, which swallows I/O and access errors.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace TelbeRo.Common.Settings
{
    /// <summary>
    /// 最近使ったファイルの一覧です。新しいものが先頭で、使用者のアプリケーションデータのフォルダーの
    /// 設定ファイル (1 行に 1 つのパス) に保存して、次に起動したときも使います。
    /// </summary>
    internal class RecentFiles
    {
        /// <summary>覚えるファイルの数です。</summary>
        internal const int MaxCount = 4;

        private string settingPath;
        private List<string> files = new List<string>();

        /// <summary>
        /// The default file lives under ApplicationData, in folders named by the application's
        /// company and product names.
        /// </summary>
        internal RecentFiles()
            : this(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Application.CompanyName, Application.ProductName, "RecentFiles.txt"))
        {
        }

        /// <param name="settingPath">一覧を保存する設定ファイルのパス</param>
        internal RecentFiles(string settingPath)
        {
            this.settingPath = settingPath;
            if (System.IO.File.Exists(settingPath))
                this.files.AddRange(System.IO.File.ReadAllLines(settingPath, Encoding.UTF8).Where(line => line.Length > 0).Take(MaxCount));
        }

        /// <summary>ファイルのパス (新しい順)</summary>
        internal IList<string> Files
        {
            // Callers get a read-only wrapper over the live list, so they see later changes but
            // cannot modify it.
            get { return this.files.AsReadOnly(); }
        }

        /// <summary>ファイルを先頭に加えます。あふれた古いものは消えます。</summary>
        internal void Add(string path)
        {
            // Removing first moves an existing path to the front instead of duplicating it;
            // matching is exact string equality. Example: [a, b, c, d] plus c gives [c, a, b, d],
            // and adding e then drops d.
            this.files.Remove(path);
            this.files.Insert(0, path);
            if (this.files.Count > MaxCount)
                this.files.RemoveRange(MaxCount, this.files.Count - MaxCount);
            this.Save();
        }

        /// <summary>ファイルを一覧から除きます。</summary>
        internal void Remove(string path)
        {
            if (this.files.Remove(path))
                this.Save();
        }

        private void Save()
        {
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(this.settingPath));
                System.IO.File.WriteAllLines(this.settingPath, this.files, Encoding.UTF8);
            }
            catch (IOException)
            {
                // The list still serves this run when the settings folder cannot be written.
            }
            catch (UnauthorizedAccessException)
            {
            }
        }
    }
}

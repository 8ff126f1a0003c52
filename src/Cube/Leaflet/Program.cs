using System;
using System.IO;
using System.Windows.Forms;
using TelbeRo.Common.File;
using TelbeRo.Common.Forms;
using TelbeRo.Common.Settings;
using TelbeRo.Cube.Leaflet.Forms;
using TelbeRo.Cube.Leaflet.Projects;

namespace TelbeRo.Cube.Leaflet
{
    /// <summary>
    /// リーフレットの開始点です。
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// コマンドラインの引数です。
        /// </summary>
        internal class Arguments
        {
            /// <summary>
            /// 引数を解析します。「/agent スクリプトのパス」でエージェントとして動きます。
            /// </summary>
            internal Arguments(string[] args)
            {
                for (int i = 0; i < args.Length; i++)
                {
                    if (string.Equals(args[i], "/agent", StringComparison.OrdinalIgnoreCase) && i + 1 < args.Length)
                    {
                        IsAgent = true;
                        AgentScriptPath = args[++i];
                    }
                    else if (string.Equals(Path.GetExtension(args[i]), Project.FileExt, StringComparison.OrdinalIgnoreCase))
                    {
                        FilePath = args[i];
                    }
                }
            }

            /// <summary>
            /// 起動時に開くリーフレットファイルのパス。なければ null です。
            /// </summary>
            internal string FilePath { get; private set; }

            /// <summary>
            /// エージェント（スクリプトによる自動操作）として動くか
            /// </summary>
            internal bool IsAgent { get; private set; }

            /// <summary>
            /// エージェントが実行するスクリプトのパス
            /// </summary>
            internal string AgentScriptPath { get; private set; }
        }

        /// <summary>
        /// 起動時のコマンドライン引数です。
        /// </summary>
        internal static Arguments CommandLineArgs { get; private set; } = new Arguments(new string[0]);

        /// <summary>
        /// テンプレートと用紙を選んで、新しいリーフレットのメイン画面を開きます。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            CommandLineArgs = new Arguments(args);

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // A leaflet named on the command line opens; otherwise a backup left by a crashed run may be restored;
            // otherwise the new leaflet's paper and template are asked for.
            string path = CommandLineArgs.FilePath;
            Project project = path == null ? null : MainForm.LoadProject(path);
            Project restored = project == null ? RestoreBackup() : null;
            if (project == null)
            {
                path = "";
                project = restored;
            }
            if (project == null)
            {
                using (var templateForm = new TemplateForm())
                {
                    if (templateForm.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }
                    // The dialog's preview project is taken over, so its Dispose does not release it.
                    project = templateForm.Project;
                    templateForm.Project = null;
                }
            }

            // A leaflet opened from the command line becomes the first recent file, as one opened from the menu does.
            var recentFiles = new RecentFiles();
            if (path.Length > 0)
            {
                path = Path.GetFullPath(path);
                recentFiles.Add(path);
            }
            Application.Run(new MainForm(project, path, recentFiles) { RestoredBackup = restored != null });
        }

        /// <summary>
        /// 前に正しく終了しなかったときのバックアップが残っていれば、復元するか尋ねます。
        /// 復元したプロジェクトか、null を返します。尋ねたバックアップは消します。
        /// </summary>
        internal static Project RestoreBackup()
        {
            string[] files;
            using (var backupManager = new ProjectFileBackupManager(MainForm.BackupPrefix))
            {
                files = backupManager.GetRestoreFiles();
            }
            if (files.Length == 0)
            {
                return null;
            }
            Project project = null;
            if (MsgBox.Question("前回、リーフレットが正しく終了しませんでした。\n保存していなかったリーフレットを復元しますか?") == DialogResult.Yes)
            {
                project = MainForm.LoadProject(files[0]);
            }
            Array.ForEach(files, System.IO.File.Delete);
            return project;
        }
    }
}

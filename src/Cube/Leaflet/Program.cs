using System;
using System.Windows.Forms;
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
                }
            }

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

            Project project;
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

            Application.Run(new MainForm(project, "", new RecentFiles()));
        }
    }
}

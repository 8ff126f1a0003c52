/*
 * Replays a script of command names on the main window. Initialize loads the trimmed, non-blank
 * lines into a queue and hooks Application.Idle. On each idle event, once a visible MainForm
 * exists, the handler takes one name, finds the menu or tool strip item whose Tag holds a
 * UICommandInfo with that command, and clicks it. Commands therefore run one per idle pass, each
 * after the previous click has returned, and the handler unhooks itself when the queue is empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TelbeRo.Common.Forms.UICommands;
using TelbeRo.Cube.Leaflet.Forms;

namespace TelbeRo.Cube.Leaflet.Agents
{
    /// <summary>
    /// スクリプトに書かれたコマンドを、メイン画面のメニューやツールバーの項目を押して順に実行します。
    /// スクリプトは 1 行に 1 つ、<see cref="UICommand"/> の名前を書きます。
    /// </summary>
    internal class LeafletAgent
    {
        /// <summary>
        /// The single instance is created with the class and the constructor is private, so every
        /// caller shares one queue.
        /// </summary>
        private static LeafletAgent instance = new LeafletAgent();

        private Queue<string> commands = new Queue<string>();

        private LeafletAgent()
        {
        }

        internal static LeafletAgent Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// スクリプトを読み込み、メイン画面が待ち状態になるたびに 1 つずつ実行します。
        /// </summary>
        internal void Initialize(string scriptPath)
        {
            foreach (string line in System.IO.File.ReadAllLines(scriptPath))
            {
                if (line.Trim().Length > 0)
                {
                    commands.Enqueue(line.Trim());
                }
            }
            // The handler is attached only after the whole file has been read; if ReadAllLines
            // throws, nothing is queued or hooked.
            Application.Idle += Application_Idle;
        }

        private void Application_Idle(object sender, EventArgs e)
        {
            MainForm form = Application.OpenForms.OfType<MainForm>().FirstOrDefault();
            // Commands wait until the main window is on screen.
            if (form == null || !form.Visible)
            {
                return;
            }
            // Unhooking happens only once the form is visible, so even an empty script waits for
            // the form before the handler detaches.
            if (commands.Count == 0)
            {
                Application.Idle -= Application_Idle;
                return;
            }

            UICommand cmd;
            // The name is dequeued even when it does not parse, so an unknown name is dropped
            // without a message and the next idle pass moves on.
            if (Enum.TryParse(commands.Dequeue(), out cmd))
            {
                // MenuStrip derives from ToolStrip, so menus are searched too, but only strips
                // placed directly in the form's Controls.
                var strips = form.Controls.OfType<ToolStrip>();
                // The first match in control order, then in depth-first item order, wins; when
                // nothing matches, the command is used up and nothing is clicked.
                ToolStripItem item = strips.SelectMany(s => FindItems(s.Items))
                    .FirstOrDefault(i => i.Tag is UICommandInfo<UICommand> && ((UICommandInfo<UICommand>)i.Tag).UICommand == cmd);
                // A split button carries its command on its button part.
                if (item is ToolStripSplitButton)
                {
                    ((ToolStripSplitButton)item).PerformButtonClick();
                }
                else if (item != null)
                {
                    item.PerformClick();
                }
            }
        }

        /// <summary>
        /// 項目と、そのドロップダウンの中の項目をすべて返します。
        /// </summary>
        private static IEnumerable<ToolStripItem> FindItems(ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                yield return item;
                var dropDown = item as ToolStripDropDownItem;
                if (dropDown != null && dropDown.HasDropDownItems)
                {
                    foreach (ToolStripItem child in FindItems(dropDown.DropDownItems))
                    {
                        yield return child;
                    }
                }
            }
        }
    }
}

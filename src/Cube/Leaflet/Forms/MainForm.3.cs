using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TelbeRo.Common;
using TelbeRo.Common.Forms;
using TelbeRo.Common.Forms.UICommands;
using TelbeRo.Cube.Leaflet.Draws;
using TelbeRo.Cube.Leaflet.Projects;

namespace TelbeRo.Cube.Leaflet.Forms
{
    partial class MainForm
    {
        #region 初期化

        /// <summary>
        /// デザイナーにない項目をコードで作ります。線の太さと行間のメニュー、フォント名とサイズのコンボボックスです。
        /// </summary>
        private void InitializeToolStrips()
        {
            // The command names carry the value: PenWidth15 is 1.5 mm, TextLineSpace050 is 0.50 lines.
            foreach (UICommand cmd in Enum.GetValues(typeof(UICommand)))
            {
                string name = cmd.ToString();
                if (name.StartsWith("PenWidth"))
                {
                    this.penWidthToolStripMenuItem.DropDownItems.Add(new ToolStripMenuItem((int.Parse(name.Substring(8)) / 10f).ToString("0.0") + " mm") { Tag = name });
                }
                else if (name.StartsWith("TextLineSpace"))
                {
                    this.textLineSpaceToolStripMenuItem.DropDownItems.Add(new ToolStripMenuItem((int.Parse(name.Substring(13)) / 100f).ToString("0.00")) { Tag = name });
                }
            }

            this.fontFaceToolStripControlHost = new ToolStripControlHost(this.fontFaceComboBox);
            this.fontSizeToolStripControlHost = new ToolStripControlHost(this.fontSizeComboBox);
            int index = this.editToolStrip.Items.IndexOf(this.textColorToolStripDropDownButton);
            this.editToolStrip.Items.Insert(index, this.fontSizeToolStripControlHost);
            this.editToolStrip.Items.Insert(index, this.fontFaceToolStripControlHost);
        }

        /// <summary>
        /// コマンドの処理を登録して、メニュー、ツールバー、コンテキストメニューの項目に結び付けます。
        /// </summary>
        private void InitializeUICommands()
        {
            this.uiCommandManager.AddCommandInfo(UICommand.New, null, this.OnNew, false);
            this.uiCommandManager.AddCommandInfo(UICommand.Exit, null, this.OnExit, false);
            this.uiCommandManager.AddCommandInfo(UICommand.Help, null, this.OnHelp, false);
            this.uiCommandManager.AddCommandInfo(UICommand.About, null, this.OnAbout, false);
            this.uiCommandManager.AddCommandInfo(UICommand.Pocket, this.OnUpdatePocket, this.OnPocket, false);
            this.uiCommandManager.AddCommandInfo(UICommand.GC, null, this.OnGC, false);

            // Items are bound after every command is registered; a tag naming an unregistered command stays inert.
            this.uiCommandManager.SetupMenuStrip(this.menuStrip);
            this.uiCommandManager.SetupToolStrip(this.mainToolStrip);
            this.uiCommandManager.SetupToolStrip(this.editToolStrip);
            this.uiCommandManager.SetupToolStrip(this.templateNaviToolStrip);
            this.uiCommandManager.SetupContextMenuStrip(this.defaultContextMenuStrip);
            this.uiCommandManager.SetupContextMenuStrip(this.textHorizontalAlignDropDown);
            this.uiCommandManager.SetupContextMenuStrip(this.textVerticalAlignDropDown);
        }

        /// <summary>
        /// 版ごとの調整です。この版には調整がありません。
        /// </summary>
        private void MirumiruCustom()
        {
        }

        #endregion

        #region 表示の更新

        private void Application_Idle(object sender, EventArgs e)
        {
            // The handler is attached in the constructor before the project is set.
            if (this.project != null)
            {
                this.UpdateToolStripItems(false);
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            Application.Idle -= new EventHandler(Application_Idle);
            // The zoom drop-down is assigned to the menu item and the navi button in OnLoad, so neither owns it.
            this.zoomToolStripMenuItem.DropDown.Dispose();
            base.OnFormClosed(e);
        }

        /// <summary>
        /// ツールバーの項目の状態を更新します。delay が true のときは、タイマーで少し後に更新します。
        /// </summary>
        private void UpdateToolStripItems(bool delay)
        {
            this.updateToolStripItemsDelayTimer.Stop();
            if (delay)
            {
                this.updateToolStripItemsDelayTimer.Start();
                return;
            }
            // Menu items are updated by the command manager when their drop-down opens.
            this.uiCommandManager.UpdateToolStripItems(this.mainToolStrip);
            this.uiCommandManager.UpdateToolStripItems(this.editToolStrip);
            this.uiCommandManager.UpdateToolStripItems(this.templateNaviToolStrip);
        }

        private void OnDataChanged(DataChangedEventArgs e)
        {
            if ((e.Flag & DataChangedFlag.Paper) != 0)
            {
                this.editView.UpdateUnprintablePath();
                this.editView.UpdateClient();
            }
            if ((e.Flag & DataChangedFlag.Selection) != 0)
            {
                this.UpdateEditToolStripContents();
            }
            this.editView.Invalidate();
            this.UpdateToolStripItems(true);
        }

        private void UpdateCaption()
        {
            this.Text = this.ProjectTitle + " - " + AboutForm.ApplicationName;
        }

        /// <summary>
        /// テンプレートナビの手順に合わせて、ナビの見出しと下の帯、ツールバーを切り替えます。
        /// </summary>
        private void UpdateTemplateNaviStep()
        {
            bool navi = this.project.IsTemplateNavi;
            if (navi && this.templateNaviHeaderControl == null)
            {
                this.templateNaviHeaderControl = new TemplateNaviHeaderControl() { Dock = DockStyle.Top };
                this.templateNaviFooterControl = new TemplateNaviFooterControl() { Dock = DockStyle.Bottom };
                this.templateNaviFooterControl.StepChanged += delegate(object _, EventArgs __)
                {
                    this.project.TemplateNaviStep = this.templateNaviFooterControl.Step;
                    this.UpdateTemplateNaviStep();
                };
                // Index 1 sits just above the split container, so both dock inside the tool strips.
                this.Controls.Add(this.templateNaviHeaderControl);
                this.Controls.SetChildIndex(this.templateNaviHeaderControl, 1);
                this.Controls.Add(this.templateNaviFooterControl);
                this.Controls.SetChildIndex(this.templateNaviFooterControl, 1);
            }
            else if (!navi && this.templateNaviHeaderControl != null)
            {
                this.Controls.Remove(this.templateNaviHeaderControl);
                this.Controls.Remove(this.templateNaviFooterControl);
                Utility.ReleaseObj(ref this.templateNaviHeaderControl);
                Utility.ReleaseObj(ref this.templateNaviFooterControl);
            }

            if (navi)
            {
                this.templateNaviHeaderControl.Step = this.project.TemplateNaviStep;
                this.templateNaviFooterControl.Step = this.project.TemplateNaviStep;
            }
            this.templateNaviToolStrip.Visible = navi;
            this.mainToolStrip.Visible = !navi;
            this.editToolStrip.Visible = !navi;
        }

        /// <summary>
        /// 選択しているオブジェクトの種類が変わったら、編集ツールバーの項目を更新します。
        /// </summary>
        private void UpdateEditToolStripContents()
        {
            // One kind for the whole selection, or null when nothing or several kinds are selected.
            DrawObject.DrawObjectKind? kind = null;
            var selection = this.project.Selection as DrawObjectSelection;
            if (selection != null)
            {
                var kinds = selection.Select(i => this.project.CurPage.DrawObjects[i].Kind).Distinct().ToList();
                if (kinds.Count == 1)
                {
                    kind = kinds[0];
                }
            }

            if (kind != this.editToolStripObjectKind)
            {
                this.editToolStripObjectKind = kind;
                // Each command's update handler shows or hides its item for this kind.
                this.uiCommandManager.UpdateToolStripItems(this.editToolStrip);
            }
        }

        #endregion

        #region コマンド

        private void OnNew(UICommand cmd, object sender, EventArgs e, bool preview)
        {
            using (var form = new TemplateForm())
            {
                if (form.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                this.projectPathName = "";
                this.Project = form.Project;
                // Taken over from the dialog, so its Dispose leaves the project alone.
                form.Project = null;
            }
        }

        private void OnExit(UICommand cmd, object sender, EventArgs e, bool preview)
        {
            this.Close();
        }

        private void OnHelp(UICommand cmd, object sender, EventArgs e, bool preview)
        {
            Help.ShowHelp(this, Path.ChangeExtension(Application.ExecutablePath, ".chm"));
        }

        private void OnAbout(UICommand cmd, object sender, EventArgs e, bool preview)
        {
            using (var form = new AboutForm())
            {
                form.ShowDialog(this);
            }
        }

        private void OnUpdatePocket(UICommand cmd, IUIUpdater updater)
        {
            updater.Checked = !this.splitContainer.Panel1Collapsed;
        }

        /// <summary>
        /// ポケットバーを出したり隠したりします。
        /// </summary>
        private void OnPocket(UICommand cmd, object sender, EventArgs e, bool preview)
        {
            bool show = this.splitContainer.Panel1Collapsed;
            this.splitContainer.Panel1Collapsed = !show;
            if (show)
            {
                this.lastPocketBarShownTime = (uint)Environment.TickCount;
            }
            this.UpdateToolStripItems(false);
        }

        private void OnGC(UICommand cmd, object sender, EventArgs e, bool preview)
        {
            GC.Collect();
        }

        #endregion

        #region 編集ビューへのドラッグ

        // Dropping files on the page belongs to the commands that insert images and open leaflets; until those
        // exist the view takes no drop.
        private void editView_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.None;
        }

        private void editView_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.None;
        }

        private void editView_DragLeave(object sender, EventArgs e)
        {
        }

        private void editView_DragDrop(object sender, DragEventArgs e)
        {
        }

        #endregion
    }
}

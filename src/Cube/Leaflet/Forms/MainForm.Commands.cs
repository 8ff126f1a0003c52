/*
 * Connects the window's menus, tool bars and context menus to the work they do, and keeps them
 * current. At start-up, extra drop-down items and the font combo boxes are built from the command
 * enum, then each command gets an execute handler and an optional update handler, and only after
 * that are the strips bound to them. Edits reach the form through OnDataChanged, which repaints,
 * retitles and asks for a delayed tool-bar refresh, while Application.Idle refreshes the tool bars
 * again whenever the message loop goes quiet. File commands (new, open, save, recent) go through
 * ConfirmSave before they replace the project, and the backup timer writes unsaved changes to the
 * backup manager's path. Pen settings and the clipboard both go through ChunkSerializer: pens are
 * compared by their serialized bytes, and copied objects travel as the same prefix-plus-chunks
 * bytes a leaflet file uses.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TelbeRo.Common;
using TelbeRo.Common.File;
using TelbeRo.Common.Forms;
using TelbeRo.Common.Forms.UICommands;
using TelbeRo.Cube.Common.Pocket;
using TelbeRo.Cube.Leaflet.Commands.DrawObjectCommand;
using TelbeRo.Cube.Leaflet.Draws;
using TelbeRo.Cube.Leaflet.Draws.Texts;
using TelbeRo.Cube.Leaflet.Projects;

namespace TelbeRo.Cube.Leaflet.Forms
{
    partial class MainForm
    {
        /// <summary>バックアップファイルの名前の始まりです。</summary>
        internal const string BackupPrefix = "Leaflet";

        /// <summary>開いているリーフレットを定期的にバックアップします。正しく終了すると消えます。</summary>
        private ProjectFileBackupManager backupManager = new ProjectFileBackupManager(BackupPrefix);

        /// <summary>次に設定するプロジェクトが、バックアップから復元したもの (保存されていない変更) か</summary>
        internal bool RestoredBackup { private get; set; }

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
                    // Substring(8) drops the eight letters of "PenWidth", so PenWidth15 gives 15 /
                    // 10 = "1.5 mm". The Tag keeps the command name so the command manager can
                    // bind the item.
                    this.penWidthToolStripMenuItem.DropDownItems.Add(new ToolStripMenuItem((int.Parse(name.Substring(8)) / 10f).ToString("0.0") + " mm") { Tag = name });
                }
                else if (name.StartsWith("TextLineSpace"))
                {
                    // Substring(13) drops the thirteen letters of "TextLineSpace", so
                    // TextLineSpace050 gives 50 / 100 = "0.50".
                    this.textLineSpaceToolStripMenuItem.DropDownItems.Add(new ToolStripMenuItem((int.Parse(name.Substring(13)) / 100f).ToString("0.00")) { Tag = name });
                }
            }

            // Tool strips take only ToolStripItems, so each combo box is wrapped in a host item.
            this.fontFaceToolStripControlHost = new ToolStripControlHost(this.fontFaceComboBox);
            this.fontSizeToolStripControlHost = new ToolStripControlHost(this.fontSizeComboBox);
            int index = this.editToolStrip.Items.IndexOf(this.textColorToolStripDropDownButton);
            // Both hosts go in at the same index, size first and face second, so the order ends up
            // face, size, then the text colour button.
            this.editToolStrip.Items.Insert(index, this.fontSizeToolStripControlHost);
            this.editToolStrip.Items.Insert(index, this.fontFaceToolStripControlHost);
        }

        /// <summary>
        /// コマンドの処理を登録して、メニュー、ツールバー、コンテキストメニューの項目に結び付けます。
        /// </summary>
        private void InitializeUICommands()
        {
            // A null update handler means the command gets no enabled or checked updates.
            this.uiCommandManager.AddCommandInfo(UICommand.New, null, this.OnNew, false);
            this.uiCommandManager.AddCommandInfo(UICommand.Open, null, this.OnOpen, false);
            this.uiCommandManager.AddCommandInfo(UICommand.Save, null, this.OnSave, false);
            // Save and SaveAs share one handler, which tells them apart by cmd.
            this.uiCommandManager.AddCommandInfo(UICommand.SaveAs, null, this.OnSave, false);
            // The two-command form registers every command from the first to the last in enum
            // order, so the handlers find the list position as cmd - Recent1.
            this.uiCommandManager.AddCommandInfo(UICommand.Recent1, UICommand.Recent4, this.OnUpdateRecent, this.OnRecent, false);
            // OnInsertShape reads the shape kind from the command name, so every command from
            // InsertLine to InsertCloudBalloon must be named "Insert" plus a DrawObjectKind name.
            this.uiCommandManager.AddCommandInfo(UICommand.InsertLine, UICommand.InsertCloudBalloon, null, this.OnInsertShape, false);
            this.uiCommandManager.AddCommandInfo(UICommand.Undo, this.OnUpdateUndo, this.OnUndo, false);
            this.uiCommandManager.AddCommandInfo(UICommand.Redo, this.OnUpdateUndo, this.OnUndo, false);
            this.uiCommandManager.AddCommandInfo(UICommand.Delete, this.OnUpdateSelected, this.OnDelete, false);
            this.uiCommandManager.AddCommandInfo(UICommand.SelectAll, this.OnUpdateSelectAll, this.OnSelectAll, false);
            this.uiCommandManager.AddCommandInfo(UICommand.Edit, this.OnUpdateEdit, this.OnEdit, false);
            // Double-clicking the view runs the same handler as the Edit command.
            this.editView.DoubleClick += delegate(object sender, EventArgs e) { this.OnEdit(UICommand.Edit, sender, e, false); };
            this.uiCommandManager.AddCommandInfo(UICommand.Cut, this.OnUpdateSelected, this.OnCopy, false);
            this.uiCommandManager.AddCommandInfo(UICommand.Copy, this.OnUpdateSelected, this.OnCopy, false);
            this.uiCommandManager.AddCommandInfo(UICommand.Paste, this.OnUpdatePaste, this.OnPaste, false);
            // These ranges rely on the enum order that GetPenSetting also uses to turn a command
            // into a dash, width or anchor.
            this.uiCommandManager.AddCommandInfo(UICommand.PenDashSolid, UICommand.PenDashDashDot, this.OnUpdatePen, this.OnPen, false);
            this.uiCommandManager.AddCommandInfo(UICommand.PenWidth2, UICommand.PenWidth40, this.OnUpdatePen, this.OnPen, false);
            this.uiCommandManager.AddCommandInfo(UICommand.PenStartAnchorDropDown, UICommand.PenStartAnchorSquare, this.OnUpdatePen, this.OnPen, false);
            this.uiCommandManager.AddCommandInfo(UICommand.PenEndAnchorDropDown, UICommand.PenEndAnchorSquare, this.OnUpdatePen, this.OnPen, false);
            // The context menu is attached here and bound to its commands further down with the
            // other strips.
            this.editView.ContextMenuStrip = this.defaultContextMenuStrip;
            // Each of these registers its own commands. All of them must run before the Setup
            // calls below.
            this.InitializeTextCommands();
            this.InitializeEffectCommands();
            this.InitializePaletteCommands();
            this.InitializeArrangeCommands();
            this.InitializeTextArtCommands();
            this.InitializeGraphCommands();
            this.InitializeQRCodeCommands();
            this.InitializeImageCommands();
            this.InitializePrintCommands();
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
                // Tool-bar items are updated by polling their update handlers, so this keeps them
                // current after any change, including ones that raise no event.
                this.UpdateToolStripItems(false);
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The base call runs first so that other FormClosing handlers can cancel. The save
            // question is only asked when closing is still going ahead, and the close stops if the
            // user cancels or the save fails.
            base.OnFormClosing(e);
            if (!e.Cancel && !this.ConfirmSave())
            {
                e.Cancel = true;
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Application.Idle is a static event, so the form must detach itself or the
            // application would keep it and call it after it closes.
            Application.Idle -= new EventHandler(Application_Idle);
            // The delay timer is not among the components, so a pending tick would reach the closed window.
            this.updateToolStripItemsDelayTimer.Dispose();
            // A window closed normally leaves no backup behind.
            Utility.ReleaseObj(ref this.backupManager);
            // The zoom drop-down is assigned to the menu item and the navi button in OnLoad, so neither owns it.
            this.zoomToolStripMenuItem.DropDown.Dispose();
            base.OnFormClosed(e);
        }

        /// <summary>
        /// ツールバーの項目の状態を更新します。delay が true のときは、タイマーで少し後に更新します。
        /// </summary>
        private void UpdateToolStripItems(bool delay)
        {
            // Stopping first drops any pending tick. Restarting it on each delayed call means a
            // burst of changes leads to a single update once the timer's interval passes.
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
            // The flags are bits, so one change can report paper and selection changes together.
            if ((e.Flag & DataChangedFlag.Paper) != 0)
            {
                // A paper change alters the unprintable margin and the view's client area, so both
                // are recomputed before the repaint.
                this.editView.UpdateUnprintablePath();
                this.editView.UpdateClient();
            }
            if ((e.Flag & DataChangedFlag.Selection) != 0)
            {
                // Only a selection change can change which edit tool-bar items apply.
                this.UpdateEditToolStripContents();
            }
            // Repaint, caption and delayed tool-bar update happen for every change, whatever its
            // flags.
            this.editView.Invalidate();
            this.UpdateCaption();
            this.UpdateToolStripItems(true);
        }

        /// <summary>
        /// 題名に、リーフレットの名前と、保存していない変更があるか (*) を出します。
        /// </summary>
        private void UpdateCaption()
        {
            // For example "Leaflet1 * - " followed by the application name while there are unsaved
            // changes.
            this.Text = this.ProjectTitle + (this.commandManager.Modified ? " *" : "") + " - " + AboutForm.ApplicationName;
        }

        /// <summary>
        /// テンプレートナビの手順に合わせて、ナビの見出しと下の帯、ツールバーを切り替えます。
        /// </summary>
        private void UpdateTemplateNaviStep()
        {
            // The header and footer are made when navi mode starts and released when it ends. The
            // header field alone tells whether they exist, because both are always made and
            // released together.
            bool navi = this.project.IsTemplateNavi;
            if (navi && this.templateNaviHeaderControl == null)
            {
                this.templateNaviHeaderControl = new TemplateNaviHeaderControl() { Dock = DockStyle.Top };
                this.templateNaviFooterControl = new TemplateNaviFooterControl() { Dock = DockStyle.Bottom };
                // Moving the footer to a step saves it in the project and runs this method again,
                // which moves the header to match.
                this.templateNaviFooterControl.StepChanged += delegate(object _, EventArgs __)
                {
                    if (this.templateNaviFooterControl.Step == TemplateNaviStep.None)
                    {
                        // The way out releases the footer, so it runs after the footer's click has returned.
                        this.BeginInvoke((Action)this.ConvertNaviToFull);
                        return;
                    }
                    // The step is stored in the project first, because the call below reads it
                    // back from there.
                    this.project.TemplateNaviStep = this.templateNaviFooterControl.Step;
                    this.UpdateTemplateNaviStep();
                };
                // Index 1 sits just above the split container, so both dock inside the tool strips.
                this.Controls.Add(this.templateNaviHeaderControl);
                this.Controls.SetChildIndex(this.templateNaviHeaderControl, 1);
                this.Controls.Add(this.templateNaviFooterControl);
                // The footer is given index 1 after the header, which pushes the header to index
                // 2.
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
                // This runs on every call, so a project loaded already in navi mode also shows its
                // stored step.
                this.templateNaviHeaderControl.Step = this.project.TemplateNaviStep;
                this.templateNaviFooterControl.Step = this.project.TemplateNaviStep;
            }
            // Navi mode shows its own tool strip in place of both the main and the edit tool
            // strips.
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
            // A selection of any other type leaves kind null, which hides the object-specific
            // items.
            var selection = this.project.Selection as DrawObjectSelection;
            if (selection != null)
            {
                // Selection items are indexes into the current page's objects. Distinct reduces,
                // for example, three texts to one kind, but a text and a line to two kinds.
                var kinds = selection.Select(i => this.project.CurPage.DrawObjects[i].Kind).Distinct().ToList();
                if (kinds.Count == 1)
                {
                    kind = kinds[0];
                }
            }

            // The font combos are refreshed on every selection change, even when the kind stays
            // the same, because two texts can use different fonts.
            this.UpdateFontCombos();
            // The item visibility is only rebuilt when the kind changes. A null kind makes both
            // tests false, hiding the pen, brush and text items.
            if (kind != this.editToolStripObjectKind)
            {
                this.editToolStripObjectKind = kind;
                // The line has a pen only; the closed shapes have a pen and a brush.
                bool line = kind == DrawObject.DrawObjectKind.Line;
                // This range test relies on the closed shape kinds lying from Rectangle to
                // CloudBalloon in the enum.
                bool shape = kind >= DrawObject.DrawObjectKind.Rectangle && kind <= DrawObject.DrawObjectKind.CloudBalloon;
                this.penToolStripDropDownButton.Visible = line || shape;
                this.brushToolStripDropDownButton.Visible = shape;
                foreach (ToolStripItem item in new ToolStripItem[] { this.textColorToolStripDropDownButton, this.textBoldToolStripButton, this.textRubyToolStripButton,
                    this.textStyleToolStripDropDownButton, this.textAlignmentToolStripDropDownButton, this.textAdjustToolStripDropDownButton,
                    this.textDirectionToolStripDropDownButton, this.textLModeToolStripDropDownButton, this.fontFaceToolStripControlHost, this.fontSizeToolStripControlHost })
                {
                    // Balloons hold text too.
                    item.Visible = kind == DrawObject.DrawObjectKind.Text || kind == DrawObject.DrawObjectKind.EllipseBalloon || kind == DrawObject.DrawObjectKind.CloudBalloon;
                }
                // Each command's update handler shows or hides its item for this kind.
                this.uiCommandManager.UpdateToolStripItems(this.editToolStrip);
            }
        }

        #endregion

        #region コマンド

        private void OnNew(UICommand cmd, object sender, EventArgs e, bool preview)
        {
            // Declining or failing to save leaves the current project open and shows no template
            // dialog.
            if (!this.ConfirmSave())
            {
                return;
            }
            using (var form = new TemplateForm())
            {
                if (form.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                // An empty path makes the first Save ask for a file name.
                this.projectPathName = "";
                this.Project = form.Project;
                // Taken over from the dialog, so its Dispose leaves the project alone.
                form.Project = null;
            }
        }

        private void OnOpen(UICommand cmd, object sender, EventArgs e, bool preview)
        {
            if (!this.ConfirmSave())
            {
                return;
            }
            // Choosing nothing in the dialog leaves the current project as it is.
            using (var dlg = CubeFileDialog.CreateOpenFileDialog(Project.FileFilter))
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    this.OpenFile(dlg.FileName);
                }
            }
        }

        /// <summary>
        /// リーフレットファイルを開いて、編集するプロジェクトにします。開けなければ、そう伝えて今のプロジェクトのままにします。
        /// </summary>
        internal bool OpenFile(string path)
        {
            // On failure LoadProject has already shown the warning, so this only reports false.
            Project opened = LoadProject(path);
            if (opened == null)
            {
                return false;
            }
            this.projectPathName = path;
            this.Project = opened;
            // A file is only added to the recent list once it has opened.
            this.recentFiles.Add(path);
            return true;
        }

        /// <summary>
        /// リーフレットファイルを読みます。リーフレットでないファイルや読めないファイルは、そう伝えて null を返します。
        /// </summary>
        internal static Project LoadProject(string path)
        {
            // The project is made before the try block so the catch block can dispose a half-read
            // project.
            var opened = new Project();
            try
            {
                ChunkSerializer.Unserialize(path, Project.FilePrefix, opened);
                // A file that reads without error but has no pages is treated as an unsupported
                // format and goes down the same warning path as a read error.
                if (opened.Pages.Count == 0)
                {
                    throw new ChunkSerializerException("この形式には対応していません。".Kana("この形式は使えません。"));
                }
                return opened;
            }
            catch (Exception ex)
            {
                // Any exception, whether from reading or from the page check, ends here: the
                // partly filled project is disposed and null is returned.
                opened.Dispose();
                MsgBox.Warning(string.Format("{0}\n{1}", path, ex.Message));
                return null;
            }
        }

        private void OnSave(UICommand cmd, object sender, EventArgs e, bool preview)
        {
            // SaveAs always asks for a path; Save asks only when there is no path yet.
            this.Save(cmd == UICommand.SaveAs);
        }

        /// <summary>
        /// 保存します。名前がまだないときや saveAs のときは、保存先を尋ねます。保存できたら true を返します。
        /// </summary>
        private bool Save(bool saveAs)
        {
            string path = this.projectPathName;
            // The path is empty for a project made with New, which never had a file.
            if (saveAs || path.Length == 0)
            {
                using (var dlg = CubeFileDialog.CreateSaveFileDialog(path, "リーフレット", Project.FileFilter))
                {
                    if (dlg.ShowDialog(this) != DialogResult.OK)
                    {
                        return false;
                    }
                    path = dlg.FileName;
                }
            }
            // Cancelling the dialog returns false above without writing, which also stops
            // ConfirmSave.
            return this.SaveFile(path);
        }

        internal bool SaveFile(string path)
        {
            try
            {
                // If writing fails, the path, the modified flag and the recent list all stay as
                // they were.
                ChunkSerializer.Serialize(path, Project.FilePrefix, this.project);
            }
            catch (Exception ex)
            {
                MsgBox.Warning(string.Format("{0}\n{1}", path, ex.Message));
                return false;
            }
            this.projectPathName = path;
            // Clearing Modified removes the asterisk that UpdateCaption shows below.
            this.commandManager.Modified = false;
            this.recentFiles.Add(path);
            this.UpdateCaption();
            return true;
        }

        /// <summary>
        /// 保存していない変更があれば、失う前に保存するか尋ねます。続けてよければ true を返します。
        /// </summary>
        private bool ConfirmSave()
        {
            // Without changes nothing is asked and the caller goes ahead.
            if (!this.commandManager.Modified)
            {
                return true;
            }
            // Yes continues only if the save really succeeds, so a cancelled save dialog or a
            // write error also stops the caller. No drops the changes, and any other answer stops.
            switch (MsgBox.Question(string.Format("「{0}」は変更されています。保存しますか?", this.ProjectTitle), true))
            {
                case DialogResult.Yes:
                    return this.Save(false);
                case DialogResult.No:
                    return true;
                default:
                    return false;
            }
        }

        private void OnUpdateRecent(UICommand cmd, IUIUpdater updater)
        {
            // Recent1 gives index 0. With two files in the list, Recent1 and Recent2 are shown and
            // Recent3 and Recent4 are hidden.
            int index = cmd - UICommand.Recent1;
            IList<string> files = this.recentFiles.Files;
            updater.Visible = index < files.Count;
            if (index < files.Count)
            {
                // The leading & gives the digit as an access key, for example "&1 plan.lfl" shows
                // as "1 plan.lfl" with 1 underlined.
                updater.Text = string.Format("&{0} {1}", index + 1, Path.GetFileName(files[index]));
            }
        }

        /// <summary>
        /// 最近使ったファイルを開きます。なくなったファイルは、そう伝えて一覧から除きます。
        /// </summary>
        private void OnRecent(UICommand cmd, object sender, EventArgs e, bool preview)
        {
            // This uses the same index as OnUpdateRecent, which hides the items past the end of
            // the list.
            string path = this.recentFiles.Files[cmd - UICommand.Recent1];
            // A missing file is only reported and removed. The current project is not touched and
            // no save question is asked.
            if (!System.IO.File.Exists(path))
            {
                MsgBox.Warning(string.Format("{0}\nファイルが見つかりません。", path));
                this.recentFiles.Remove(path);
            }
            else if (this.ConfirmSave())
            {
                this.OpenFile(path);
            }
        }

        /// <summary>
        /// 保存していない変更があれば、バックアップファイルに書きます。なければバックアップを消します。
        /// </summary>
        private void OnBackupTimer(object sender, EventArgs e)
        {
            // The whole project is written in leaflet file form, so a backup can be read back like
            // a normal file.
            if (this.commandManager.Modified)
            {
                ChunkSerializer.Serialize(this.backupManager.Path, Project.FilePrefix, this.project);
            }
            else
            {
                // With nothing unsaved, the backup is deleted; File.Delete does not throw when the
                // file is already gone.
                System.IO.File.Delete(this.backupManager.Path);
            }
        }

        /// <summary>
        /// 線や図形を、ページの中央に置きます。
        /// </summary>
        private void OnInsertShape(UICommand cmd, object sender, EventArgs e, bool preview)
        {
            // InsertRectangle becomes "Rectangle" and is parsed as DrawObjectKind.Rectangle.
            var kind = (DrawObject.DrawObjectKind)Enum.Parse(typeof(DrawObject.DrawObjectKind), cmd.ToString().Substring("Insert".Length));
            DrawObject obj = DrawObject.CreateFromKind(kind);
            SizeF page = this.project.CurPage.Size;
            // On a 210 x 297 page the width is 70 and a shape is 52.5 high, placed at (70,
            // 122.25). A line has height 0 and lies flat across the middle.
            float width = Math.Min(page.Width, page.Height) / 3;
            float height = kind == DrawObject.DrawObjectKind.Line ? 0 : width * 3 / 4;
            obj.SetLocationBounds(new RectangleF((page.Width - width) / 2, (page.Height - height) / 2, width, height));
            // Running the insert through the command manager makes it undoable and marks the
            // project modified.
            this.commandManager.Execute(new InsertCommand(this.project, this.editView, obj));
        }

        #region 線

        /// <summary>線を持つオブジェクトの線の情報。線を持たないものは null です。</summary>
        private static PenInfo GetPen(DrawObject obj)
        {
            var line = obj as LineObject;
            var shape = obj as ShapeObject;
            // Objects that are neither lines nor shapes, such as text, give null.
            return line != null ? line.Pen : shape != null ? shape.Pen : null;
        }

        /// <summary>
        /// 線の種類、太さ、始点と終点の形のコマンドが、選択したものの線に設定するもの。
        /// 値はコマンドの名前が持ちます (PenWidth15 は 1.5mm、PenStartAnchorCircle は始点を丸に)。
        /// </summary>
        private static Action<PenInfo> GetPenSetting(UICommand cmd)
        {
            string name = cmd.ToString();
            if (cmd >= UICommand.PenDashSolid && cmd <= UICommand.PenDashDashDot)
            {
                // The offset from PenDashSolid is cast to PenDash, so the two enums must list the
                // dashes in the same order.
                var dash = (PenDash)(cmd - UICommand.PenDashSolid);
                return pen => pen.Dash = dash;
            }
            if (cmd >= UICommand.PenWidth2 && cmd <= UICommand.PenWidth40)
            {
                // The pen gets the number from the name as it stands, 15 for PenWidth15, while the
                // menu text shows that number divided by ten.
                float width = int.Parse(name.Substring("PenWidth".Length));
                return pen => pen.Width = width;
            }
            // The strict > leaves out the drop-down button itself. The anchor is counted from
            // PenStartAnchorNone, so None maps to PenAnchor value 0.
            if (cmd > UICommand.PenStartAnchorDropDown && cmd <= UICommand.PenStartAnchorSquare)
            {
                var anchor = (PenAnchor)(cmd - UICommand.PenStartAnchorNone);
                return pen => pen.StartAnchor = anchor;
            }
            if (cmd > UICommand.PenEndAnchorDropDown && cmd <= UICommand.PenEndAnchorSquare)
            {
                var anchor = (PenAnchor)(cmd - UICommand.PenEndAnchorNone);
                return pen => pen.EndAnchor = anchor;
            }
            // Drop-down buttons and any command outside these ranges have no setting.
            return null;
        }

        /// <summary>
        /// 線を持つものが選ばれているときに使えます。始点と終点の形は直線だけです。選んだものがみなその設定なら、チェックを付けます。
        /// </summary>
        private void OnUpdatePen(UICommand cmd, IUIUpdater updater)
        {
            // Anchor commands apply only to lines, so for them rectangles and balloons are left
            // out of both enabling and checking.
            bool anchor = cmd >= UICommand.PenStartAnchorDropDown;
            var pens = this.SelectedDrawObjects.Where(obj => anchor ? obj is LineObject : GetPen(obj) != null).Select(GetPen).ToList();
            // The items are disabled when no selected object takes this setting.
            updater.Enabled = pens.Count > 0;
            // Drop-down buttons get no setting, so they are only enabled or disabled, never
            // checked.
            Action<PenInfo> setting = GetPenSetting(cmd);
            if (setting != null)
            {
                // A copy given the setting is compared with the pen itself through their chunks.
                updater.Checked = pens.Count > 0 && pens.All(pen =>
                {
                    // The trial setting goes on a copy read back from the pen's chunks, so the
                    // selected pen itself is never changed here. If the setting changes no bytes,
                    // the pen already has it.
                    var copy = new PenInfo();
                    ChunkSerializer.Unserialize(Chunks(pen), "", copy);
                    setting(copy);
                    return Chunks(copy).SequenceEqual(Chunks(pen));
                });
            }
        }

        private static byte[] Chunks(IChunkSerializable serializable)
        {
            var stream = new MemoryStream();
            // An empty prefix is used so that only the pen's own chunks are compared.
            ChunkSerializer.Serialize(stream, "", serializable);
            return stream.ToArray();
        }

        private void OnPen(UICommand cmd, object sender, EventArgs e, bool preview)
        {
            Action<PenInfo> setting = GetPenSetting(cmd);
            // Nothing is changed unless at least one selected object has a pen.
            if (setting != null && this.SelectedDrawObjects.Any(obj => GetPen(obj) != null))
            {
                this.ChangeSelected(obj =>
                {
                    PenInfo pen = GetPen(obj);
                    // The same line-only rule as in OnUpdatePen: anchor commands skip the closed
                    // shapes.
                    if (pen != null && (cmd < UICommand.PenStartAnchorDropDown || obj is LineObject))
                    {
                        setting(pen);
                    }
                });
            }
        }

        #endregion

        #region クリップボード

        /// <summary>クリップボードに置く描画オブジェクトの形式の名前です。</summary>
        private const string ClipboardFormat = "TelbeRo.Cube.Leaflet.DrawObjects";

        /// <summary>同じものを続けて貼り付けた回数。貼り付けるたびに少しずつずらします。</summary>
        private int pasteCount;

        /// <summary>
        /// 選んだものをクリップボードに置きます。切り取りでは、置いてから削除します。
        /// クリップボードには、リーフレットファイルと同じ形 (始まりの文字列とチャンク) で入れます。
        /// </summary>
        private void OnCopy(UICommand cmd, object sender, EventArgs e, bool preview)
        {
            var selected = new DrawObjects();
            // Sorting the indexes keeps the copied objects in their page order.
            selected.AddRange(this.editView.Selection.OrderBy(i => i).Select(i => this.project.CurPage.DrawObjects[i]));
            // With nothing selected, Copy and Cut leave the clipboard alone, and Cut deletes
            // nothing.
            if (selected.Count == 0)
            {
                return;
            }
            var stream = new MemoryStream();
            ChunkSerializer.Serialize(stream, Project.FilePrefix, selected);
            // The list only lends the page's objects to the writer.
            selected.Clear();

            var data = new DataObject();
            // The native form holds the whole stream: the prefix bytes followed by the chunks.
            data.SetData(ClipboardFormat, new MemoryStream(stream.ToArray()));
            // Mono carries only text between programs, so the same bytes go along as text.
            data.SetData(DataFormats.UnicodeText, Project.FilePrefix + Convert.ToBase64String(stream.ToArray(), Project.FilePrefix.Length * 2, (int)stream.Length - Project.FilePrefix.Length * 2));
            // Passing true leaves the data on the clipboard after the program exits.
            Clipboard.SetDataObject(data, true);
            // A fresh copy starts the paste offset again, so the next paste lands 50 from the
            // originals.
            this.pasteCount = 0;

            if (cmd == UICommand.Cut)
            {
                // Cut deletes only after the clipboard is set, as an undoable command on the same
                // selection.
                this.commandManager.Execute(new DeleteCommand(this.project, this.editView));
            }
        }

        /// <summary>
        /// クリップボードの描画オブジェクトのチャンク。リーフレットのものがなければ null です。
        /// </summary>
        private static byte[] GetClipboardChunks()
        {
            // The native format is tried first; the text form is only a fallback.
            var stream = Clipboard.GetData(ClipboardFormat) as MemoryStream;
            if (stream != null)
            {
                return stream.ToArray();
            }
            string text = Clipboard.GetText();
            if (text.StartsWith(Project.FilePrefix))
            {
                // The text after the prefix is Base64, decoded back into the chunk bytes.
                byte[] chunks = Convert.FromBase64String(text.Substring(Project.FilePrefix.Length));
                // The prefix bytes are put back in front so the result matches what the native
                // format holds.
                return System.Text.Encoding.Unicode.GetBytes(Project.FilePrefix).Concat(chunks).ToArray();
            }
            return null;
        }

        private void OnUpdatePaste(UICommand cmd, IUIUpdater updater)
        {
            // Enabled under the same two tests GetClipboardChunks uses to find something to paste.
            updater.Enabled = Clipboard.ContainsData(ClipboardFormat) || Clipboard.GetText().StartsWith(Project.FilePrefix);
        }

        /// <summary>
        /// クリップボードのものを、元の位置から右下にずらして貼り付け、それを選択します。
        /// </summary>
        private void OnPaste(UICommand cmd, object sender, EventArgs e, bool preview)
        {
            byte[] chunks = GetClipboardChunks();
            if (chunks == null)
            {
                return;
            }
            var pasted = new DrawObjects();
            // Unserialize checks the same prefix as a leaflet file.
            ChunkSerializer.Unserialize(chunks, Project.FilePrefix, pasted);
            // The count goes up before it is used, so pastes land 50, 100, 150 to the right and
            // down from where the objects were copied.
            float offset = 50 * ++this.pasteCount;
            pasted.ForEach(obj => obj.Offset(offset, offset));
            // The insert is undoable, and according to the summary above it leaves the pasted
            // objects selected.
            this.commandManager.Execute(new InsertCommand(this.project, this.editView, pasted.ToArray()));
        }

        #endregion

        private void OnUpdateUndo(UICommand cmd, IUIUpdater updater)
        {
            // The update handler is shared, and Redo is told apart by cmd.
            updater.Enabled = cmd == UICommand.Undo ? this.commandManager.CanUndo : this.commandManager.CanRedo;
        }

        private void OnUndo(UICommand cmd, object sender, EventArgs e, bool preview)
        {
            // Each check is made again here, because a key press can run the command without the
            // item's state being current.
            if (cmd == UICommand.Undo && this.commandManager.CanUndo)
            {
                this.commandManager.Undo();
            }
            else if (cmd == UICommand.Redo && this.commandManager.CanRedo)
            {
                this.commandManager.Redo();
            }
        }

        private void OnUpdateSelected(UICommand cmd, IUIUpdater updater)
        {
            // Shared by Delete, Cut and Copy: each needs at least one selected object.
            updater.Enabled = this.editView.Selection.Count > 0;
        }

        private void OnDelete(UICommand cmd, object sender, EventArgs e, bool preview)
        {
            // The check keeps an empty delete out of the undo history.
            if (this.editView.Selection.Count > 0)
            {
                this.commandManager.Execute(new DeleteCommand(this.project, this.editView));
            }
        }

        private void OnUpdateSelectAll(UICommand cmd, IUIUpdater updater)
        {
            // An empty page has nothing to select.
            updater.Enabled = this.project.CurPage.DrawObjects.Count > 0;
        }

        private void OnSelectAll(UICommand cmd, object sender, EventArgs e, bool preview)
        {
            var selection = new DrawObjectSelection();
            // Range(0, n) lists every index on the current page, 0 to n - 1.
            selection.AddRange(Enumerable.Range(0, this.project.CurPage.DrawObjects.Count));
            this.editView.Selection = selection;
        }

        private void OnUpdateEdit(UICommand cmd, IUIUpdater updater)
        {
            // Editing works on exactly one object, so several selected objects disable it.
            updater.Enabled = this.editView.Selection.Count == 1;
        }

        /// <summary>
        /// 選択したオブジェクトの編集画面を開きます。文字はその場で編集します。線と図形には編集画面がなく、選択するだけです。
        /// </summary>
        private void OnEdit(UICommand cmd, object sender, EventArgs e, bool preview)
        {
            if (this.editView.Selection.Count != 1)
            {
                return;
            }
            // The selection holds an index into the current page.
            DrawObject obj = this.project.CurPage.DrawObjects[this.editView.Selection[0]];
            // Each Edit call returns true when it has handled the object, and || stops at the
            // first one that does.
            if (this.EditTextArt(obj) || this.EditGraph(obj) || this.EditQRCode(obj) || this.EditImage(obj))
            {
                return;
            }
            // Only when no editor above took the object is it tried as text, for editing in place.
            TextObject text = GetTextObject(obj);
            if (text != null)
            {
                this.editView.BeginEdit(text, text.Text.Length, 0);
            }
        }

        private void OnExit(UICommand cmd, object sender, EventArgs e, bool preview)
        {
            // Close goes through OnFormClosing, so unsaved changes are asked about there.
            this.Close();
        }

        private void OnHelp(UICommand cmd, object sender, EventArgs e, bool preview)
        {
            // The help file is looked for next to the executable, with the same name and a .chm
            // extension.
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
            // The item is checked while the pocket bar's panel is visible.
            updater.Checked = !this.splitContainer.Panel1Collapsed;
        }

        /// <summary>
        /// ポケットバーを出したり隠したりします。
        /// </summary>
        private void OnPocket(UICommand cmd, object sender, EventArgs e, bool preview)
        {
            // show is true when the panel is collapsed now, so this toggles it.
            bool show = this.splitContainer.Panel1Collapsed;
            this.splitContainer.Panel1Collapsed = !show;
            if (show)
            {
                // The time is kept as uint, so a negative TickCount after it wraps becomes a large
                // unsigned value.
                this.lastPocketBarShownTime = (uint)Environment.TickCount;
            }
            // An immediate update so the pocket item's check follows the panel straight away.
            this.UpdateToolStripItems(false);
        }

        private void OnGC(UICommand cmd, object sender, EventArgs e, bool preview)
        {
            // Collects garbage at once when the GC command runs.
            GC.Collect();
        }

        #endregion
    }
}

/*
 * Manages photos on the page. It inserts empty image templates (frames), edits a photo or the
 * photo held in a frame, sets a frame's placeholder text and opens the comparison window. It also
 * handles drag and drop onto the edit view. A drop either opens a leaflet file or loads the
 * dropped pictures as ImageObjects. Those are bound into the frame under the pointer or inserted
 * on the page. Page edits run as undoable commands on commandManager, except ConvertNaviToFull,
 * which replaces the manager and drops the history. During a drag, dragEnterSelection remembers
 * the selection from DragEnter so that DragOver can highlight a frame and DragLeave can put the
 * selection back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TelbeRo.Common;
using TelbeRo.Common.Forms;
using TelbeRo.Common.Forms.UICommands;
using TelbeRo.Cube.Common.Drawing.ImageEffects;
using TelbeRo.Cube.Common.Pocket;
using TelbeRo.Cube.Leaflet.Commands;
using TelbeRo.Cube.Leaflet.Commands.DrawObjectCommand;
using TelbeRo.Cube.Leaflet.Draws;
using TelbeRo.Cube.Leaflet.Projects;

namespace TelbeRo.Cube.Leaflet.Forms
{
    partial class MainForm
    {
        /// <summary>写真としてページに置けるファイルの拡張子です。</summary>
        private static readonly string[] ImageFileExts = { ".jpg", ".jpeg", ".png", ".bmp", ".gif" };

        /// <summary>空の画像テンプレートに出す案内の文字です。</summary>
        internal const string DefaultImageTemplateText = "ここに写真をドラッグしてください";

        /// <summary>ドラッグが入ってきたときの選択。写真を入れる枠を選んで示すので、ドラッグが外れたら戻します。</summary>
        private DrawObjectSelection dragEnterSelection;

        /// <summary>
        /// 画像、画像テンプレート、画像の比較のコマンドを登録します。
        /// </summary>
        private void InitializeImageCommands()
        {
            // The template command has no update handler, so it is not disabled by this manager.
            this.uiCommandManager.AddCommandInfo(UICommand.InsertImageTemplate, null, this.OnInsertImageTemplate, false);
            this.uiCommandManager.AddCommandInfo(UICommand.ImageTemplateText, this.OnUpdateImageTemplateText, this.OnImageTemplateText, false);
            this.uiCommandManager.AddCommandInfo(UICommand.Comparing, null, this.OnComparing, false);
        }

        /// <summary>
        /// 画像なら、その編集画面を開いて結果を 1 つのコマンドで設定し、true を返します。
        /// 写真の入った画像テンプレートは、その写真を編集します。テンプレートナビでは、切り抜き、明るさ、ぼかしだけの簡単な画面です。
        /// </summary>
        private bool EditImage(Draws.DrawObject obj)
        {
            var frame = obj as ImageTemplateObject;
            // For a frame, the photo it holds is edited. A frame with nothing bound, or any other
            // object, returns false.
            var image = (frame != null ? frame.BindedObject : obj) as ImageObject;
            if (image == null)
            {
                return false;
            }
            using (var form = new ImageEffectForm(image.EffectData, image.Photo, image.ResultBitmap, this.project.IsTemplateNavi))
            {
                if (form.ShowDialog(this) != DialogResult.OK)
                {
                    // The form hands its last result to the caller even when cancelled.
                    Bitmap unused = form.ResultBitmap;
                    Utility.ReleaseObj(ref unused);
                    // A cancel still returns true, because the object was a photo and has been
                    // handled.
                    return true;
                }
                ImageEffectData data = form.ImageEffectData;
                Size output = form.OutputSize;
                Bitmap result = form.ResultBitmap;
                // When the settings have no effect, the result bitmap is released and null goes to
                // SetEffect.
                if (!data.IsEffective)
                {
                    // Without an effect the photo itself is drawn.
                    Utility.ReleaseObj(ref result);
                }
                // The lambda ignores its argument and changes the captured image and frame
                // directly.
                this.commandManager.Execute(new ChangeCommand(this.project, this.editView, o =>
                {
                    // The shown image keeps its scale and centre, so a crop leaves the rest where it was.
                    RectangleF rc = image.Rectangle;
                    // scale is project units per pixel of the image currently shown. For example,
                    // a 200-wide rectangle over a 400-pixel image gives 0.5. An output of 300 ×
                    // 200 pixels then becomes 150 × 100, and X moves right by (200 − 150) / 2 =
                    // 25.
                    float scale = rc.Width / image.Image.Width;
                    var size = new SizeF(output.Width * scale, output.Height * scale);
                    image.SetEffect(data, result);
                    image.Rectangle = new RectangleF(rc.X + (rc.Width - size.Width) / 2, rc.Y + (rc.Height - size.Height) / 2, size.Width, size.Height);
                    if (frame != null)
                    {
                        // After the photo changes size, the frame positions its bound photo again.
                        frame.FitBindedObject();
                    }
                }));
            }
            return true;
        }

        /// <summary>
        /// 空の画像テンプレート (写真を入れる枠) を、ページの中央に置きます。
        /// </summary>
        private void OnInsertImageTemplate(UICommand cmd, object sender, EventArgs e, bool preview)
        {
            SizeF page = this.project.CurPage.Size;
            // The frame is a third of the page's shorter side wide, with a 4:3 shape, centred on
            // the page.
            float width = Math.Min(page.Width, page.Height) / 3, height = width * 3 / 4;
            var frame = new ImageTemplateObject { Text = DefaultImageTemplateText, Rectangle = new RectangleF((page.Width - width) / 2, (page.Height - height) / 2, width, height) };
            this.commandManager.Execute(new InsertCommand(this.project, this.editView, frame));
        }

        private void OnUpdateImageTemplateText(UICommand cmd, IUIUpdater updater)
        {
            // The command is enabled when at least one selected object is an image template.
            updater.Enabled = this.SelectedDrawObjects.Any(obj => obj is ImageTemplateObject);
        }

        /// <summary>
        /// 選んだ画像テンプレートの、空のときに出す案内の文字を尋ねて設定します。
        /// </summary>
        private void OnImageTemplateText(UICommand cmd, object sender, EventArgs e, bool preview)
        {
            // The first selected template's text fills the text box. The new text is then applied
            // to every selected template.
            ImageTemplateObject first = this.SelectedDrawObjects.OfType<ImageTemplateObject>().FirstOrDefault();
            if (first == null)
            {
                return;
            }
            // The dialog is built in code, with fixed size, no maximise or minimise box, and
            // centred on this window.
            using (var form = new Form { Text = "画像テンプレートの文字".Kana("がぞうテンプレートのもじ"), FormBorderStyle = FormBorderStyle.FixedDialog, MaximizeBox = false, MinimizeBox = false, ShowInTaskbar = false, StartPosition = FormStartPosition.CenterParent, ClientSize = new Size(284, 80) })
            {
                var textBox = new TextBox { Text = first.Text, Location = new Point(12, 12), Width = 260 };
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(116, 45) };
                var cancel = new Button { Text = "キャンセル", DialogResult = DialogResult.Cancel, Location = new Point(197, 45) };
                form.Controls.AddRange(new Control[] { textBox, ok, cancel });
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                // Cancelling or leaving the text unchanged records no command, so no empty undo
                // step is added.
                if (form.ShowDialog(this) != DialogResult.OK || textBox.Text == first.Text)
                {
                    return;
                }
                string text = textBox.Text;
                this.commandManager.Execute(new ChangeCommand(this.project, this.editView, obj =>
                {
                    // Selected objects that are not templates are skipped.
                    var frame = obj as ImageTemplateObject;
                    if (frame != null)
                    {
                        frame.Text = text;
                    }
                }));
            }
        }

        /// <summary>
        /// 画像の比較の画面を開きます。比べる写真は、その画面でポケットのフォルダー (デスクトップ) から選びます。
        /// </summary>
        private void OnComparing(UICommand cmd, object sender, EventArgs e, bool preview)
        {
            // The comparison window gets the pocket bar's thumbnailers and extension list, and
            // starts in the user's desktop folder. Nothing on the page changes.
            using (var form = new ImageCompareForm("", "", "", "", this.pocketBar.FileThumbnailers, Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), this.pocketBar.ExtensionList))
            {
                form.ShowDialog(this);
            }
        }

        /// <summary>
        /// 写真を画像テンプレートの枠に入れます。枠いっぱいになるよう、枠と同じ縦横比で写真の中央を切り抜きます
        /// (切り抜く範囲は、編集画面で変えられます)。元に戻せる 1 つのコマンドです。
        /// </summary>
        private void BindImage(int index, ImageObject image)
        {
            // index must point at an ImageTemplateObject on the current page, or the cast throws.
            // The drop code passes the index found by FindImageTemplate.
            var target = (ImageTemplateObject)this.project.CurPage.DrawObjects[index];
            Bitmap photo = image.Photo;
            var data = new ImageEffectData(photo);
            // The crop is the largest rectangle with the frame's aspect ratio that fits in the
            // photo, rounded to whole pixels.
            data.Trimming.Rectangle = Rectangle.Round(Utility.GetMaxRect(new RectangleF(PointF.Empty, photo.Size), target.Rectangle.Size, true));
            data.Trimming.Enabled = true;
            // A cropped bitmap is made only when the effect data is effective. Otherwise the photo
            // is shown as it is.
            image.SetEffect(data, data.IsEffective ? data.Execute(photo, null) : null);
            // The photo gets the cropped pixel size at the origin. FitBindedObject later moves and
            // scales it into the frame.
            image.Rectangle = new RectangleF(PointF.Empty, data.Trimming.Rectangle.Size);
            // Selecting only the frame makes the ChangeCommand act on that one object, which the
            // cast in the lambda relies on.
            this.editView.Selection = new DrawObjectSelection { index };
            this.commandManager.Execute(new ChangeCommand(this.project, this.editView, obj =>
            {
                var frame = (ImageTemplateObject)obj;
                // The photo it held before lives on in the command's chunks only.
                RectangularObject old = frame.BindedObject;
                frame.BindedObject = image;
                frame.FitBindedObject();
                // The previous photo is released only after the new one is bound and fitted.
                Utility.ReleaseObj(ref old);
            }));
        }

        /// <summary>
        /// テンプレートナビを終えて、自由に編集できるようにします。枠に入れた写真は枠に代わって置かれ、ロックは外れます。
        /// 置き換わる前には戻せないので、元に戻す履歴は消して、変更のあるリーフレットにします。
        /// </summary>
        private void ConvertNaviToFull()
        {
            // Editing is ended and the selection cleared before the project converts, so nothing
            // refers to objects that are being replaced.
            this.editView.EndEdit();
            this.editView.Selection = new DrawObjectSelection();
            this.project.ConvertNaviToFull();
            // The old manager and its history are released, and a new one starts empty, so undo
            // cannot reach back past the conversion.
            Utility.ReleaseObj(ref this.commandManager);
            this.commandManager = new CommandManager(true);
            // As OnLoad offers outside the navi.
            this.pocketBar.ExtensionList.Add(Project.FileExt);
            this.pocketBar.ExtensionList.Add(".txt");
            this.UpdateTemplateNaviStep();
            // Objects and selection are reported as changed together, so views refresh after the
            // conversion.
            this.project.InvokeDataChanged(new DataChangedEventArgs(DataChangedFlag.DrawObjects | DataChangedFlag.Selection));
        }

        #region 編集ビューへのドラッグ

        /// <summary>
        /// ドロップされるファイル。リーフレットがあれば、その 1 つと leaflet = true を、なければ写真を返します。
        /// ポケットバーもファイルマネージャーも、ファイルのパスを FileDrop で渡します。
        /// </summary>
        private static string[] GetDropFiles(IDataObject data, out bool leaflet)
        {
            // If the data holds no file list, this falls back to an empty array, so callers only
            // test Length.
            string[] files = data.GetData(DataFormats.FileDrop) as string[] ?? new string[0];
            // The leaflet extension is compared without case, and only the first leaflet file is
            // taken. Photos are ignored when a leaflet is present.
            string[] leaflets = files.Where(f => string.Equals(Path.GetExtension(f), Project.FileExt, StringComparison.OrdinalIgnoreCase)).Take(1).ToArray();
            leaflet = leaflets.Length > 0;
            // The photo extension is lowered before it is looked up, so ".JPG" matches ".jpg".
            return leaflet ? leaflets : files.Where(f => ImageFileExts.Contains(Path.GetExtension(f).ToLowerInvariant())).ToArray();
        }

        /// <summary>スクリーン座標の点の、ページの座標です。</summary>
        private PointF ScreenToProject(Point screen)
        {
            Point pt = this.editView.PointToClient(screen);
            Rectangle rect = this.editView.PageRectangle;
            SizeF size = this.project.CurPage.Size;
            // This scales the offset inside the drawn page rectangle by the ratio of page size to
            // pixel size. For example, a page rectangle starting at X 100 and 400 pixels wide, on
            // a 2000-wide page, maps client X 300 to (300 − 100) × 2000 / 400 = 1000.
            return new PointF((pt.X - rect.X) * size.Width / rect.Width, (pt.Y - rect.Y) * size.Height / rect.Height);
        }

        /// <summary>スクリーン座標の点にある、いちばん手前の画像テンプレートの番号です。なければ -1 です。</summary>
        private int FindImageTemplate(Point screen)
        {
            PointF pt = this.ScreenToProject(screen);
            DrawObjects drawObjects = this.project.CurPage.DrawObjects;
            // The point is already in page coordinates, so hit testing uses an identity matrix.
            using (var identity = new Matrix())
            {
                // The search runs from the last object back, so the topmost frame under the point
                // is found first.
                for (int i = drawObjects.Count - 1; i >= 0; i--)
                {
                    if (drawObjects[i] is ImageTemplateObject && drawObjects[i].HitTest(pt, identity))
                    {
                        return i;
                    }
                }
            }
            return -1;
        }

        private void editView_DragEnter(object sender, DragEventArgs e)
        {
            // The selection is copied into a new object, so later changes to editView.Selection
            // leave the saved one as it was.
            this.dragEnterSelection = new DrawObjectSelection();
            this.dragEnterSelection.AddRange(this.editView.Selection);
            // DragOver runs straight away so the drop effect and highlight are set on entry.
            this.editView_DragOver(sender, e);
        }

        /// <summary>
        /// リーフレットは開けます。写真は、画像テンプレートの上ならその枠を選んで示し、ほかではページに置けます
        /// (テンプレートナビでは枠にだけ入れられます)。
        /// </summary>
        private void editView_DragOver(object sender, DragEventArgs e)
        {
            bool leaflet;
            string[] files = GetDropFiles(e.Data, out leaflet);
            // A frame is only looked for when photos are being dragged. Otherwise frame stays −1.
            int frame = files.Length > 0 && !leaflet ? this.FindImageTemplate(new Point(e.X, e.Y)) : -1;
            // In the template navi, photos are accepted only over a frame. Outside it they are
            // accepted anywhere. Leaflets are always accepted.
            bool accept = leaflet || (files.Length > 0 && (frame >= 0 || !this.project.IsTemplateNavi));
            e.Effect = accept ? DragDropEffects.Copy : DragDropEffects.None;
            // Away from a frame, the selection from DragEnter is shown again. It is null once
            // DragLeave or DragDrop has run.
            DrawObjectSelection shown = frame >= 0 ? new DrawObjectSelection { frame } : this.dragEnterSelection;
            // The selection is only set when it differs, so repeated DragOver events do not
            // reassign an identical selection.
            if (shown != null && !this.editView.Selection.SequenceEqual(shown))
            {
                this.editView.Selection = shown;
            }
        }

        private void editView_DragLeave(object sender, EventArgs e)
        {
            if (this.dragEnterSelection != null && !this.editView.Selection.SequenceEqual(this.dragEnterSelection))
            {
                this.editView.Selection = this.dragEnterSelection;
            }
            // Clearing the saved selection means DragOver events that arrive later leave the
            // selection alone.
            this.dragEnterSelection = null;
        }

        /// <summary>
        /// リーフレットは、保存していない変更を尋ねてから開きます。写真は、画像テンプレートの上ならその枠に入れ、
        /// ほかでは写真の縦横比のままドロップした点を中心に置きます。
        /// </summary>
        private void editView_DragDrop(object sender, DragEventArgs e)
        {
            // The highlight of the target frame stays as the selection, because nothing restores
            // it after a drop.
            this.dragEnterSelection = null;
            bool leaflet;
            string[] files = GetDropFiles(e.Data, out leaflet);
            if (leaflet)
            {
                // Asked after the drop has returned, so the program the file came from is not kept waiting.
                this.BeginInvoke((Action)delegate
                {
                    if (this.ConfirmSave())
                    {
                        this.OpenFile(files[0]);
                    }
                });
                return;
            }

            int frame = this.FindImageTemplate(new Point(e.X, e.Y));
            // This repeats DragOver's rule: with no photos, or in the navi away from a frame, the
            // drop does nothing.
            if (files.Length == 0 || (frame < 0 && this.project.IsTemplateNavi))
            {
                return;
            }
            var images = new List<ImageObject>();
            foreach (string path in files)
            {
                try
                {
                    // A file that fails to read or load is reported and skipped, while the other
                    // files still load.
                    images.Add(new ImageObject(System.IO.File.ReadAllBytes(path)));
                }
                catch (Exception ex)
                {
                    MsgBox.Warning(string.Format("{0}\n{1}", path, ex.Message));
                }
            }
            if (images.Count == 0)
            {
                return;
            }
            if (frame >= 0)
            {
                // A frame holds one photo.
                this.BindImage(frame, images[0]);
                // Only the first photo goes into the frame. The others are disposed because
                // nothing uses them.
                images.Skip(1).ToList().ForEach(image => image.Dispose());
                return;
            }
            // Each photo fits a square half the page's shorter side; the next ones step down to the right.
            PointF pt = this.ScreenToProject(new Point(e.X, e.Y));
            SizeF page = this.project.CurPage.Size;
            float side = Math.Min(page.Width, page.Height) / 2;
            for (int i = 0; i < images.Count; i++)
            {
                // Each photo is fitted to a square centred on the drop point, and each next one is
                // offset by 50 on both axes. For example, a drop at (500, 400) with side 200 puts
                // the second photo's square at (450, 350).
                images[i].Rectangle = Utility.GetMaxRect(new RectangleF(pt.X - side / 2 + 50 * i, pt.Y - side / 2 + 50 * i, side, side), images[i].Photo.Size, true);
            }
            // All the photos are inserted in one command, so one undo removes them all.
            this.commandManager.Execute(new InsertCommand(this.project, this.editView, images.ToArray()));
        }

        #endregion
    }
}

/*
 * Shows the project's current page at a zoom, either centred or scrolled, and edits its drawing
 * objects with the mouse, the arrow keys and an overlaid text box. Client pixels and page
 * coordinates are linked by matrices built from PageRectangle, so every conversion depends on the
 * current zoom and scroll position. A mouse press picks a drag mode and, for moves and handle
 * drags, creates a ChangeCommand. Mouse moves change the objects live, and the release either
 * executes that command into the history or disposes it. Text editing follows the same pattern,
 * with EndEdit committing the change. MainForm and its Project must be set before most members are
 * used.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using TelbeRo.Common;
using TelbeRo.Common.Drawing;
using TelbeRo.Cube.Leaflet.Commands.DrawObjectCommand;
using TelbeRo.Cube.Leaflet.Draws;
using TelbeRo.Cube.Leaflet.Draws.Texts;
using TelbeRo.Cube.Leaflet.Projects;
using DrawMode = TelbeRo.Cube.Leaflet.Draws.DrawMode;

namespace TelbeRo.Cube.Leaflet.Forms
{
    /// <summary>
    /// 現在のページを表示して編集するビューです。拡大・縮小とスクロールができます。
    /// </summary>
    internal class EditView : UserControl
    {
        /// <summary>
        /// ページの周りに空ける幅です。単位は、pixelです。
        /// </summary>
        private const int MarginPixel = 20;

        /// <summary>
        /// 用紙の縁の、印刷できない幅です。単位は、0.1mmです。
        /// </summary>
        private const float UnprintableMargin = 50;

        /// <summary>
        /// View pixels per page pixel. UpdateClient rewrites this while autoZoom is on, so a fixed
        /// zoom needs SetZoom with auto set to false.
        /// </summary>
        private float zoom = 1f;
        private bool autoZoom = true;

        /// <summary>
        /// 印刷できない用紙の縁（ページ座標）です。
        /// </summary>
        private GraphicsPath unprintablePath = new GraphicsPath();

        private RectangularDropShadow pageShadow = new RectangularDropShadow(8, 0.8f);

        /// <summary>マウスのドラッグでしていること</summary>
        private enum DragMode
        {
            None,
            Move,
            Anchor,
            Select,
        }

        /// <summary>
        /// Set on mouse down, read on each mouse move and reset to None on mouse up. None means the
        /// mouse is only hovering, and a hover updates the cursor.
        /// </summary>
        private DragMode dragMode;
        /// <summary>ドラッグを始めた点 (プロジェクト座標)</summary>
        private PointF dragStart;
        /// <summary>これまでに動かした量 (プロジェクト座標)</summary>
        private SizeF dragOffset;
        /// <summary>
        /// The handle and the object index being dragged; they mean something only while dragMode
        /// is Anchor.
        /// </summary>
        private Anchor dragAnchor;
        private int dragIndex;
        /// <summary>
        /// True once a drag has actually changed an object; on release it decides whether
        /// dragCommand goes into the history or is disposed.
        /// </summary>
        private bool dragged;
        /// <summary>ドラッグの前の中身を覚えたコマンド。ドラッグが終わったら実行して履歴に積む。</summary>
        private ChangeCommand dragCommand;
        /// <summary>範囲選択の矩形 (クライアント座標)</summary>
        private Rectangle rubberBand;
        /// <summary>
        /// Client point of the press; the band is rebuilt from it on each move, so it can be
        /// dragged in any direction.
        /// </summary>
        private Point rubberBandStart;

        /// <summary>文字を直接編集している枠と、その編集に使うテキストボックス</summary>
        private TextObject editingText;
        /// <summary>
        /// Non-null exactly while an edit is open; EndEdit uses this to tell whether there is
        /// anything to finish.
        /// </summary>
        private TextBox editBox;
        /// <summary>編集の前の中身を覚えたコマンド。編集が終わったら実行して履歴に積む。</summary>
        private ChangeCommand editCommand;

        internal EditView()
        {
            this.DoubleBuffered = true;
            this.ResizeRedraw = true;
            this.AutoScroll = true;
            this.BackColor = SystemColors.AppWorkspace;
        }

        /// <summary>
        /// このビューを持つメイン画面です。表示するプロジェクトはここから取ります。
        /// </summary>
        internal MainForm MainForm { get; set; }

        /// <summary>
        /// Read anew on each use, so changing the project's current page changes what every member
        /// works on.
        /// </summary>
        private Page Page
        {
            get { return this.MainForm.Project.CurPage; }
        }

        /// <summary>
        /// 描画オブジェクトの選択です。プロジェクトの選択がほかのものなら、空の選択を返します。
        /// </summary>
        internal DrawObjectSelection Selection
        {
            // When the project's selection is of another kind, the getter hands out a fresh empty
            // selection, so adding to that result changes nothing. Callers build a new selection
            // and assign it, and the setter then raises the Selection change notice.
            get { return this.MainForm.Project.Selection as DrawObjectSelection ?? new DrawObjectSelection(); }
            set
            {
                this.MainForm.Project.Selection = value;
                this.MainForm.Project.InvokeDataChanged(new DataChangedEventArgs(DataChangedFlag.Selection));
            }
        }

        /// <summary>
        /// ページ座標から、ページを rect に表示するときのデバイス座標への変換行列を作ります。
        /// </summary>
        private Matrix CreateProjectToDeviceMatrix(Rectangle rect)
        {
            // With the default prepend order, the scale is applied to points before the
            // translation. Example: a 2100-unit-wide page shown 420 pixels wide at rect.X = 20
            // gives a scale of 0.2, so page x = 1050 maps to 1050 * 0.2 + 20 = 230.
            var projectToDevice = new Matrix();
            projectToDevice.Translate(rect.X, rect.Y);
            projectToDevice.Scale(rect.Width / this.Page.Size.Width, rect.Height / this.Page.Size.Height);
            return projectToDevice;
        }

        /// <summary>
        /// Built from the current PageRectangle, so it must be made again after scrolling or
        /// zooming; its callers dispose it.
        /// </summary>
        private Matrix CreateDeviceToProjectMatrix()
        {
            Matrix deviceToProject = this.CreateProjectToDeviceMatrix(this.PageRectangle);
            deviceToProject.Invert();
            return deviceToProject;
        }

        private PointF ToProject(Point pt)
        {
            PointF[] pts = { pt };
            using (Matrix deviceToProject = this.CreateDeviceToProjectMatrix())
            {
                deviceToProject.TransformPoints(pts);
            }
            return pts[0];
        }

        /// <summary>
        /// 表示倍率です。1 でページを実寸で表示します。
        /// </summary>
        internal float ZoomScale
        {
            get { return this.zoom; }
        }

        /// <summary>
        /// ビューの大きさに合わせて倍率を決めるか
        /// </summary>
        internal bool IsAutoZoom
        {
            get { return this.autoZoom; }
        }

        /// <summary>
        /// 表示中のページの矩形です。スクロール位置を含むクライアント座標で、単位は pixel です。
        /// </summary>
        internal Rectangle PageRectangle
        {
            get
            {
                Size size = this.Page.SizeAsPixel;
                // Example: an 800 by 1100 pixel page at zoom 0.5 becomes 400 by 550.
                var rect = new Rectangle(0, 0, (int)(size.Width * this.zoom), (int)(size.Height * this.zoom));
                // A page smaller than the view is centred; a larger one starts at the margin and scrolls.
                rect.X = Math.Max((this.ClientSize.Width - rect.Width) / 2, MarginPixel);
                // In a 600 by 500 view that page gets X = max(100, 20) = 100 and Y = max(-25, 20)
                // = 20, so it is centred across and scrolls down.
                rect.Y = Math.Max((this.ClientSize.Height - rect.Height) / 2, MarginPixel);
                // AutoScrollPosition is zero or negative once the view is scrolled, which moves
                // the rectangle up and left by the scroll amount.
                rect.Offset(this.AutoScrollPosition);
                return rect;
            }
        }

        /// <summary>
        /// 倍率を設定します。表示中の中央の位置は保ちます。
        /// </summary>
        internal void SetZoom(bool auto, float scale)
        {
            Rectangle rect = this.PageRectangle;
            // The view's centre in unzoomed page pixels, taken before the zoom changes so that the
            // same page point can be put back in the middle.
            var center = new PointF((this.ClientSize.Width / 2f - rect.X) / this.zoom, (this.ClientSize.Height / 2f - rect.Y) / this.zoom);

            this.autoZoom = auto;
            this.zoom = scale;
            // Must run before the new scroll is set, because it resizes the scroll range for the
            // new zoom; with auto true it also replaces the zoom just stored.
            this.UpdateClient();

            // The page rectangle in scroll-content coordinates, then the scroll that puts the old centre mid-view.
            rect = this.PageRectangle;
            // The getter returns negative values while the setter takes positive ones, so
            // subtracting the getter's values gives content coordinates.
            rect.Offset(-this.AutoScrollPosition.X, -this.AutoScrollPosition.Y);
            this.AutoScrollPosition = new Point((int)(rect.X + center.X * this.zoom - this.ClientSize.Width / 2),
                                                (int)(rect.Y + center.Y * this.zoom - this.ClientSize.Height / 2));
            this.Invalidate();
        }

        /// <summary>
        /// ページの大きさと倍率から、スクロールする範囲を更新して再描画します。
        /// </summary>
        internal void UpdateClient()
        {
            if (this.autoZoom)
            {
                Size size = this.Page.SizeAsPixel;
                // Fits the whole page inside the view, less a margin on each side. Example: an 840
                // by 640 view and an 800 by 1100 page give min(800 / 800, 600 / 1100), about
                // 0.545, so the height decides.
                this.zoom = Math.Min((float)(this.ClientSize.Width - MarginPixel * 2) / size.Width,
                                     (float)(this.ClientSize.Height - MarginPixel * 2) / size.Height);
                // An empty minimum size turns scrolling off, since the fitted page does not need
                // it.
                this.AutoScrollMinSize = Size.Empty;
            }
            else
            {
                Rectangle rect = this.PageRectangle;
                // The scroll range is the zoomed page plus a margin on each side, which matches
                // where PageRectangle places the page.
                this.AutoScrollMinSize = new Size(rect.Width + MarginPixel * 2, rect.Height + MarginPixel * 2);
            }
            this.Invalidate();
        }

        /// <summary>
        /// 現在のページの大きさから、印刷できない縁の領域を作り直します。
        /// </summary>
        internal void UpdateUnprintablePath()
        {
            // Built in page coordinates so that DrawPage can fill it under the same transform as
            // the objects. With the 50-unit margin, a 2100 by 2970 page leaves an inner rectangle
            // of 2000 by 2870.
            SizeF size = this.Page.Size;
            this.unprintablePath.Reset();
            // The outer and inner rectangles with the alternate fill mode leave only the ring along the edges.
            this.unprintablePath.AddRectangle(new RectangleF(PointF.Empty, size));
            this.unprintablePath.AddRectangle(new RectangleF(UnprintableMargin, UnprintableMargin, size.Width - UnprintableMargin * 2, size.Height - UnprintableMargin * 2));
            this.Invalidate();
        }

        /// <summary>
        /// ページを rect に描きます。背景色、折り線、オブジェクト、印刷できない縁の順です。
        /// </summary>
        internal void DrawPage(Graphics g, Rectangle rect)
        {
            Page page = this.Page;
            // The background is filled in device pixels before the transform is set, so it covers
            // rect exactly.
            using (var back = new SolidBrush(page.BackColor))
            {
                g.FillRectangle(back, rect);
            }

            using (Matrix projectToDevice = this.CreateProjectToDeviceMatrix(rect))
            {
                using (Matrix deviceToProject = projectToDevice.Clone())
                {
                    deviceToProject.Invert();
                    // The state is saved so that the transform set below is undone at the end,
                    // leaving g as it was for the selection handles that OnPaint draws next.
                    GraphicsState state = g.Save();
                    g.Transform = projectToDevice;

                    DrawFoldLine(g, page.Size, page.Fold, deviceToProject);
                    page.DrawObjects.Draw(new DrawArgs { G = g, Mode = DrawMode.Edit, ProjectToDeviceMatrix = projectToDevice, DeviceToProjectMatrix = deviceToProject, });

                    using (var brush = new SolidBrush(Color.FromArgb(64, 128, 128, 128)))
                    {
                        // The grey edge is filled last, so it lies over any object that reaches
                        // into it.
                        g.FillPath(brush, this.unprintablePath);
                    }
                    g.Restore(state);
                }
            }
        }

        /// <summary>
        /// 用紙の折り線を描きます。g はページ座標（0.1mm）で描くように変換されている必要があります。
        /// </summary>
        /// <param name="g">描画先</param>
        /// <param name="pageSize">用紙の大きさ</param>
        /// <param name="fold">折り方</param>
        /// <param name="deviceToProject">デバイスからページ座標への変換行列。線の太さを 1 pixel にするために使います。</param>
        internal static void DrawFoldLine(Graphics g, SizeF pageSize, FoldMode fold, Matrix deviceToProject)
        {
            // Horizontal3 gives three panels and two lines, Horizontal2 gives two panels and one
            // line, and any other mode gives no line.
            int panels = fold == FoldMode.Horizontal3 ? 3 : fold == FoldMode.Horizontal2 ? 2 : 1;
            PointF[] pixel = { new PointF(1, 0) };
            // TransformVectors ignores the translation, so this is the length of one device pixel
            // in page units. At a scale of 0.2 it is 5, which g's transform draws back as 1 pixel.
            deviceToProject.TransformVectors(pixel);
            using (var pen = new Pen(Color.FromArgb(160, 160, 160), pixel[0].X) { DashStyle = DashStyle.Dash })
            {
                // The sheet is folded into equal panels, so a two-fold has one line at the middle.
                for (int i = 1; i < panels; i++)
                {
                    // With three panels on a 2970-unit-wide page, the lines fall at 990 and 1980.
                    float x = pageSize.Width * i / panels;
                    g.DrawLine(pen, x, 0, x, pageSize.Height);
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // libgdiplus loses what a rotated object draws inside the paint clip, so the whole view is drawn.
            e.Graphics.ResetClip();
            Rectangle rect = this.PageRectangle;
            // The shadow goes first, so the page is painted over it.
            this.pageShadow.Render(e.Graphics, rect);
            this.DrawPage(e.Graphics, rect);

            using (Matrix projectToDevice = this.CreateProjectToDeviceMatrix(rect))
            {
                // Selected indices at or past the page's object count are skipped rather than used
                // to index the objects.
                foreach (int i in this.Selection.Where(i => i < this.Page.DrawObjects.Count))
                {
                    // DrawPage has already restored g's transform, so the page-to-device matrix is
                    // passed in instead.
                    this.Page.DrawObjects[i].DrawSelection(e.Graphics, projectToDevice);
                }
            }
            if (this.dragMode == DragMode.Select)
            {
                // The band is kept in client pixels, so it is drawn with no transform, last and on
                // top.
                ControlPaint.DrawFocusRectangle(e.Graphics, this.rubberBand);
            }
        }

        #region 文字の編集

        /// <summary>直接編集している文字の枠。編集していなければ null です。</summary>
        internal TextObject EditingText
        {
            get { return this.editingText; }
        }

        /// <summary>直接編集に使っているテキストボックス。編集していなければ null です。</summary>
        internal TextBox EditBox
        {
            get { return this.editBox; }
        }

        /// <summary>
        /// 選択した 1 つのもの (文字の枠か、文字を持つもの) の文字を、その位置に重ねたテキストボックスで編集し始めます。
        /// 入力、カーソル、選択、日本語入力はテキストボックスのものです。
        /// </summary>
        internal void BeginEdit(TextObject textObject, int selectionStart, int selectionLength)
        {
            // Any open edit is committed first, so at most one box exists at a time.
            this.EndEdit();
            this.editCommand = new ChangeCommand(this.MainForm.Project, this, null);
            this.editingText = textObject;
            Rectangle page = this.PageRectangle;
            // Pixels per page unit at the current zoom.
            float scale = page.Width / this.Page.Size.Width;
            RectangleF rc = textObject.GetLocationBounds();
            // FontSize is in points: * 254 / 72 turns it into 0.1 mm page units, and scale turns
            // those into pixels, with 6 pixels as the least. Example: 12 pt is about 42.3 units,
            // which is about 8.5 pixels at a scale of 0.2.
            float fontSize = Math.Max(textObject.FontSize * 254 / 72 * scale, 6);
            // The box covers the text's page rectangle in client pixels, but is at least four font
            // sizes wide and two high, so an empty or tiny frame still gets a box of that size.
            // Line breaks become \r\n for the box, and EndEdit turns them back into \n.
            this.editBox = new TextBox
            {
                Multiline = true,
                AcceptsReturn = true,
                WordWrap = !textObject.Vertical,
                Text = textObject.Text.Replace("\n", "\r\n"),
                Font = new Font(textObject.FontFace, fontSize, GraphicsUnit.Pixel),
                Bounds = Rectangle.Round(new RectangleF(page.X + rc.X * scale, page.Y + rc.Y * scale, Math.Max(rc.Width * scale, fontSize * 4), Math.Max(rc.Height * scale, fontSize * 2))),
            };
            // Any loss of focus from the box commits the edit.
            this.editBox.Leave += delegate(object sender, EventArgs e) { this.EndEdit(); };
            this.editBox.KeyDown += delegate(object sender, KeyEventArgs e)
            {
                // Escape also ends the edit through EndEdit, so the typed text is kept, not thrown
                // away.
                if (e.KeyCode == Keys.Escape)
                {
                    this.EndEdit();
                }
            };
            // Delete, Ctrl+A, C, X and V edit the text here instead of being the menu's commands on the objects.
            this.editBox.PreviewKeyDown += delegate(object sender, PreviewKeyDownEventArgs e)
            {
                e.IsInputKey |= e.KeyData == Keys.Delete || e.KeyData == (Keys.Control | Keys.A) || e.KeyData == (Keys.Control | Keys.C)
                    || e.KeyData == (Keys.Control | Keys.X) || e.KeyData == (Keys.Control | Keys.V);
            };
            this.Controls.Add(this.editBox);
            this.editBox.Focus();
            // The start is clamped to the text length; the length is passed as given.
            this.editBox.Select(Math.Min(selectionStart, this.editBox.TextLength), selectionLength);
        }

        /// <summary>
        /// 直接編集を終えます。文字が変わっていれば、編集を 1 つのコマンドとして履歴に積みます。
        /// </summary>
        internal void EndEdit()
        {
            TextBox box = this.editBox;
            if (box == null)
            {
                return;
            }
            // Cleared first: removing the box moves the focus and raises Leave again.
            this.editBox = null;
            string text = box.Text.Replace("\r\n", "\n");
            // Compared before the object's text is overwritten, because this comparison decides
            // whether an undo step is recorded.
            bool changed = text != this.editingText.Text;
            this.editingText.Text = text;
            this.Controls.Remove(box);
            box.Dispose();
            if (changed)
            {
                this.MainForm.CommandManager.Execute(this.editCommand);
            }
            else
            {
                // An unchanged edit leaves no history entry, and the unused command is disposed.
                this.editCommand.Dispose();
            }
            this.editCommand = null;
            // Cleared last, because the comparison and the assignment above still need it.
            this.editingText = null;
            this.Invalidate();
        }

        #endregion

        #region マウスとキーの操作

        /// <summary>
        /// クリックで選択 (Shift で追加と解除)、何もないところからのドラッグで範囲選択、
        /// 選択したもののドラッグで移動、ハンドルのドラッグで大きさと向きを変えます。
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Takes the keyboard focus so that later arrow keys reach OnKeyDown.
            this.Focus();
            DrawObjectSelection selection = this.Selection;
            if (e.Button == MouseButtons.Right)
            {
                // The context menu works on the object under the mouse.
                int hit;
                Anchor none;
                using (Matrix deviceToProject = this.CreateDeviceToProjectMatrix())
                {
                    // A right-click on an object outside the selection selects only that object; a
                    // right-click on an object already selected keeps the whole selection.
                    if (this.Page.HitTest(e.Location, selection, false, deviceToProject, out hit, out none) && !selection.Contains(hit))
                    {
                        this.Selection = new DrawObjectSelection { hit };
                    }
                }
            }
            // Only the left button goes on to select or drag.
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            bool shift = (Control.ModifierKeys & Keys.Shift) != 0;
            int index;
            Anchor anchor;
            // The drag state is reset on every press, before it is known what was hit.
            this.dragStart = this.ToProject(e.Location);
            this.dragOffset = SizeF.Empty;
            this.dragged = false;
            using (Matrix deviceToProject = this.CreateDeviceToProjectMatrix())
            {
                if (!this.Page.HitTest(e.Location, selection, true, deviceToProject, out index, out anchor))
                {
                    // A press on empty space clears the selection unless Shift is held, and then
                    // starts a band that adds to whatever is still selected.
                    if (!shift && selection.Count > 0)
                    {
                        this.Selection = new DrawObjectSelection();
                    }
                    this.dragMode = DragMode.Select;
                    this.rubberBandStart = e.Location;
                    this.rubberBand = new Rectangle(e.Location, Size.Empty);
                    return;
                }
            }
            if (anchor != null)
            {
                // A locked object keeps its size and direction too.
                if (!this.Page.DrawObjects[index].Lock)
                {
                    this.dragMode = DragMode.Anchor;
                    this.dragAnchor = anchor;
                    this.dragIndex = index;
                    // Created at the press, before any change, so it holds the object as it was.
                    this.dragCommand = new ChangeCommand(this.MainForm.Project, this, null);
                }
                return;
            }
            // Shift toggles the hit object in or out of the selection and starts no drag. Remove
            // returns false when the index was not selected, and the index is then added.
            if (shift)
            {
                var added = new DrawObjectSelection();
                added.AddRange(selection);
                if (!added.Remove(index))
                {
                    added.Add(index);
                }
                this.Selection = added;
                return;
            }
            // Pressing on an object that is already in a multiple selection keeps that selection,
            // so the whole selection moves together.
            if (!selection.Contains(index))
            {
                this.Selection = new DrawObjectSelection { index };
            }
            this.dragMode = DragMode.Move;
            this.dragCommand = new ChangeCommand(this.MainForm.Project, this, null);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            PointF pt = this.ToProject(e.Location);
            switch (this.dragMode)
            {
                case DragMode.Move:
                    // offset is the total distance since the press, and only its growth since the
                    // last move is applied. Example: totals of 30 and then 45 move the objects by
                    // 30 and then by 15.
                    var offset = new SizeF(pt.X - this.dragStart.X, pt.Y - this.dragStart.Y);
                    foreach (int i in this.Selection.Where(i => !this.Page.DrawObjects[i].Lock))
                    {
                        this.Page.DrawObjects[i].Offset(offset.Width - this.dragOffset.Width, offset.Height - this.dragOffset.Height);
                        // Set only when some unlocked object moved, so a drag over locked objects
                        // records nothing.
                        this.dragged = true;
                    }
                    this.dragOffset = offset;
                    this.Invalidate();
                    break;
                case DragMode.Anchor:
                    DrawObject changed = this.Page.DrawObjects[this.dragIndex];
                    changed.MoveAnchor(this.dragAnchor, pt);
                    if (changed.Effect != null)
                    {
                        changed.Effect.Update = true;
                    }
                    this.dragged = true;
                    this.Invalidate();
                    break;
                case DragMode.Select:
                    // Normalised so that the band has a positive size whichever way the mouse
                    // went.
                    this.rubberBand = Rectangle.FromLTRB(Math.Min(this.rubberBandStart.X, e.X), Math.Min(this.rubberBandStart.Y, e.Y),
                                                         Math.Max(this.rubberBandStart.X, e.X), Math.Max(this.rubberBandStart.Y, e.Y));
                    this.Invalidate();
                    break;
                default:
                    int index;
                    Anchor anchor;
                    using (Matrix deviceToProject = this.CreateDeviceToProjectMatrix())
                    {
                        bool hit = this.Page.HitTest(e.Location, this.Selection, true, deviceToProject, out index, out anchor);
                        // While the mouse hovers, a cross shows over a handle and the move cursor
                        // over an object.
                        this.Cursor = anchor != null ? Cursors.Cross : hit ? Cursors.SizeAll : Cursors.Default;
                    }
                    break;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            DragMode mode = this.dragMode;
            // Reset first, so the view leaves any drag whichever branch follows.
            this.dragMode = DragMode.None;
            if (mode == DragMode.Move || mode == DragMode.Anchor)
            {
                // The objects were changed while dragging; the command takes that result as its own.
                if (this.dragged)
                {
                    this.MainForm.CommandManager.Execute(this.dragCommand);
                }
                else
                {
                    // A click with no movement leaves no history entry.
                    this.dragCommand.Dispose();
                }
                this.dragCommand = null;
            }
            else if (mode == DragMode.Select)
            {
                // The objects lying wholly inside the band join the selection.
                var band = RectangleF.FromLTRB(this.dragStart.X, this.dragStart.Y, this.ToProject(e.Location).X, this.ToProject(e.Location).Y);
                // The band is in page coordinates from the press to the release point, normalised
                // because the drag may have gone up or left.
                band = RectangleF.FromLTRB(Math.Min(band.Left, band.Right), Math.Min(band.Top, band.Bottom), Math.Max(band.Left, band.Right), Math.Max(band.Top, band.Bottom));
                var selection = new DrawObjectSelection();
                selection.AddRange(this.Selection);
                // Indices already selected are kept, and each new index is added only once.
                selection.AddRange(Enumerable.Range(0, this.Page.DrawObjects.Count).Where(i => !selection.Contains(i) && band.Contains(this.Page.DrawObjects[i].GetBounds())));
                this.Selection = selection;
            }
            this.Invalidate();
        }

        protected override bool IsInputKey(Keys keyData)
        {
            // Arrow keys would otherwise move the focus between controls; marking them as input
            // sends them to OnKeyDown.
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Left:
                case Keys.Right:
                case Keys.Up:
                case Keys.Down:
                    return true;
            }
            return base.IsInputKey(keyData);
        }

        /// <summary>
        /// 矢印キーで、選択したものを 1mm (Ctrl では 0.1mm) ずつ動かします。
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // Page units are 0.1 mm, so a step of 10 is 1 mm, and a step of 1 with Ctrl is 0.1 mm.
            float step = e.Control ? 1 : 10;
            float dx = e.KeyCode == Keys.Left ? -step : e.KeyCode == Keys.Right ? step : 0;
            float dy = e.KeyCode == Keys.Up ? -step : e.KeyCode == Keys.Down ? step : 0;
            // Ignored during a mouse drag, and when every selected object is locked.
            if ((dx != 0 || dy != 0) && this.dragMode == DragMode.None && this.Selection.Any(i => !this.Page.DrawObjects[i].Lock))
            {
                // Each key press is its own command, and so its own undo step; the action skips
                // locked objects in the selection.
                this.MainForm.CommandManager.Execute(new ChangeCommand(this.MainForm.Project, this, obj => { if (!obj.Lock) obj.Offset(dx, dy); }));
                e.Handled = true;
            }
        }

        #endregion

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // The designer sizes the view before the main window and its project are set.
            if (this.MainForm != null && this.MainForm.Project != null)
            {
                this.UpdateClient();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Utility.ReleaseObj(ref this.unprintablePath);
                Utility.ReleaseObj(ref this.pageShadow);
            }
            base.Dispose(disposing);
        }
    }
}

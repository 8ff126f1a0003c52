/*
 * A font-picking combo box that lists recently used font names above every installed font family
 * that has a regular style, and draws each entry in its own typeface. A static constructor starts
 * a background thread that fills the shared font list once per process, and each method that needs
 * the list first joins that thread. Recent names are kept in per-key queues held in a static
 * dictionary, so every box with the same HistoryKey shares one history. Each drop-down rebuilds
 * the items from the current queue plus the font list, and the first history row and the first
 * font-list row are measured and drawn taller so each can carry a caption band.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Threading;
using System.Windows.Forms;

namespace TelbeRo.Common.Forms
{
    class FontComboBoxEx : ComboBoxEx
    {
        /// <summary>
        /// Pixel height of one ordinary row, set in the constructor from the screen DPI; caption
        /// rows are twice this height.
        /// </summary>
        int needItemHeight = 10;
        /// <summary>
        /// Cap on the number of history entries, enforced only when a name not already in the queue
        /// is added.
        /// </summary>
        const int maxFontHistoryCount = 5;

        /// <summary>
        /// Filled by the enumeration thread and read only after WaitFontEnumeration has joined that
        /// thread.
        /// </summary>
        static List<string> fontList = null;
        static Thread fontEnumThread = null;
        /// <summary>
        /// Maps a history key to its queue, with the oldest name at the head and the newest at the
        /// tail; the empty key's queue is created by the static constructor.
        /// </summary>
        static Dictionary<string, Queue<string>> historyDictionary = new Dictionary<string, Queue<string>>();

        public FontComboBoxEx()
        {
            using (Graphics g = Graphics.FromHwnd(this.Handle))
            {
                // Converts 14 points to pixels and adds 4 pixels of padding, e.g. at 96 DPI,
                // 14/72*96 = 18.67, truncated to 18, plus 4 gives 22.
                needItemHeight = (int)(14f / 72 * g.DpiX) + 4;
            }

            this.DropDownWidth = 300;
            // Uses the shared default queue until HistoryKey is assigned.
            this.FontHistoryQueue = historyDictionary[""];
            // Variable mode is what makes OnMeasureItem's double-height caption rows take effect.
            this.DrawMode = DrawMode.OwnerDrawVariable;
        }

        string historyKey = "";
        public string HistoryKey
        {
            get { return historyKey; }

            set
            {
                historyKey = value;

                // Creating the queue on first use means an unknown key starts with the preset
                // names rather than an empty history.
                if (!historyDictionary.ContainsKey(historyKey))
                {
                    AddNewQueue(historyKey);
                }

                this.FontHistoryQueue = historyDictionary[historyKey];
            }
        }

        Queue<string> FontHistoryQueue { get; set; }

        /// <summary>
        /// Runs once before first use, so the default queue exists before any instance constructor
        /// reads it, and enumeration runs alongside form setup.
        /// </summary>
        static FontComboBoxEx()
        {
            AddNewQueue("");
            fontEnumThread = new Thread(new ThreadStart(ThreadProc));
            fontEnumThread.Start();
        }

        /// <summary>
        /// Collects the names of families that support the regular style; families without it are
        /// left out of both the list and ExistFont matches.
        /// </summary>
        static void ThreadProc()
        {
            fontList = new List<string>();

            using (InstalledFontCollection collection = new InstalledFontCollection())
            {
                foreach (FontFamily fontFamily in collection.Families)
                {
                    if (fontFamily.IsStyleAvailable(FontStyle.Regular))
                    {
                        fontList.Add(fontFamily.Name);
                    }
                }
            }
        }

        static void AddNewQueue(string key)
        {
            // Seeds a new queue with four preset names, which leaves room for one more before
            // UpdateHistory starts dropping the oldest.
            Queue<string> queue = new Queue<string>(maxFontHistoryCount);
            queue.Enqueue("ＭＳ ゴシック");
            queue.Enqueue("ＭＳ Ｐゴシック");
            queue.Enqueue("ＭＳ 明朝");
            queue.Enqueue("ＭＳ Ｐ明朝");

            historyDictionary.Add(key, queue);
        }

        /// <summary>
        /// Blocks the calling thread under a wait cursor until enumeration ends, and returns at
        /// once if it has already finished.
        /// </summary>
        static void WaitFontEnumeration()
        {
            if (fontEnumThread != null && fontEnumThread.IsAlive)
            {
                using (new WaitCursor()) fontEnumThread.Join();
            }
        }

        /// <summary>
        /// Returns the listed name that matches the trimmed input ignoring case, e.g. input " abc "
        /// yields a listed "Abc"; returns null when nothing matches.
        /// </summary>
        internal static string ExistFont(string fontName)
        {
            fontName = fontName.Trim();

            WaitFontEnumeration();

            foreach (string s in fontList)
            {
                if (0 == string.Compare(s, fontName, true))
                {
                    return s;
                }
            }

            return null;
        }

        /// <summary>
        /// Rebuilds the item list and restores the previous selection by its text after Clear.
        /// </summary>
        internal void UpdateFonts()
        {
            WaitFontEnumeration();

            if (fontList != null)
            {
                string selectedName = null;
                if (base.SelectedItem != null)
                {
                    selectedName = base.SelectedItem.ToString();
                }

                this.Items.Clear();

                var array = FontHistoryQueue.ToArray();

                // Walks the queue from tail to head so the newest history name becomes item 0,
                // e.g. queue [A, B, C] yields items C, B, A followed by all fonts.
                for (int i = array.Length - 1; i >= 0; i--)
                {
                    this.Items.Add(array[i]);
                }

                this.Items.AddRange(fontList.ToArray());

                if (selectedName != null)
                {
                    this.SelectedItem = selectedName;
                }
            }
        }

        /// <summary>
        /// Moves a name to the newest end of the history, or appends it after dropping the oldest
        /// entries so the count stays within maxFontHistoryCount.
        /// </summary>
        void UpdateHistory(object item)
        {
            if (item != null && !string.IsNullOrEmpty(item.ToString()))
            {
                // An existing name is moved rather than duplicated: the queue is rebuilt without
                // it and the name is enqueued last, so the count stays the same.
                if (FontHistoryQueue.Contains(item.ToString()))
                {
                    string[] array = FontHistoryQueue.ToArray();
                    FontHistoryQueue.Clear();
                    for (int i = 0; i < array.Length; ++i)
                    {
                        if (array[i] != item.ToString())
                        {
                            FontHistoryQueue.Enqueue(array[i]);
                        }
                    }
                    FontHistoryQueue.Enqueue(item.ToString());

                    return;
                }

                // E.g. with 5 names queued, one is dequeued first, so the count is still 5 after
                // the new name is added.
                while (FontHistoryQueue.Count >= maxFontHistoryCount)
                {
                    FontHistoryQueue.Dequeue();
                }

                FontHistoryQueue.Enqueue(item.ToString());
            }
        }

        /// <summary>
        /// Records the item in history each time the base class readies a value.
        /// </summary>
        internal override void Ready(object item)
        {
            base.Ready(item);

            UpdateHistory(item);
        }

        /// <summary>
        /// Checks typed or selected text against the installed fonts before accepting it. An
        /// unknown name reverts to the last accepted item and shows a warning only when Enter was
        /// pressed. A name that matches in a different case is replaced by the installed spelling,
        /// with the caret kept in range. Otherwise a changed value is stored and OnValueChanged is
        /// raised.
        /// </summary>
        protected override void CheckDiff(object obj, bool checkValid, bool checkValidIfDifferent, bool enterKeyPress)
        {
            if (CanProcEvent && obj != null)
            {
                if (checkValid)
                {
                    // With checkValidIfDifferent set, an unchanged value skips the font lookup
                    // entirely.
                    if (checkValidIfDifferent && LastSelectedItem.Equals(obj))
                    {
                        return;
                    }

                    string matchedName = ExistFont(obj.ToString());
                    if (matchedName == null)
                    {
                        ReadySelectedItem(LastSelectedItem);
                        CancelPreview();

                        if (enterKeyPress)
                        {
                            MsgBox.Warning("指定されたフォントが見つかりませんでした。");
                        }

                        return;
                    }
                    else if (matchedName != obj.ToString())
                    {
                        CancelPreview();

                        object lastItem = LastSelectedItem;
                        int selectionStart = SelectionStart;

                        ReadySelectedItem(matchedName);
                        // Clamps the old caret position to the new text length, e.g. a caret at 7
                        // in a 5-character name moves to 5.
                        Select(Math.Min(selectionStart, matchedName.Length), 0);

                        // Compares against the value captured before ReadySelectedItem, so the
                        // event fires only when the accepted font actually changed.
                        if (!lastItem.Equals(matchedName))
                        {
                            OnValueChanged(this, LastSelectedItem, false);
                        }

                        return;
                    }
                }

                if (!LastSelectedItem.Equals(obj))
                {
                    LastSelectedItem = obj;
                    CancelPreview();

                    OnValueChanged(this, LastSelectedItem, false);
                }
            }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            // Index -1 means there is no item, so nothing is drawn.
            if (e.Index == -1)
            {
                return;
            }

            e.DrawBackground();

            if ((e.State & DrawItemState.ComboBoxEdit) > 0)
            {
                // ドロップダウン中でなければ、普通に描画して終了する。
                using (StringFormat sf = new StringFormat())
                using (Brush brush = new SolidBrush(e.ForeColor))
                {
                    sf.LineAlignment = StringAlignment.Center;
                    e.Graphics.DrawString(this.Items[e.Index].ToString(), e.Font, brush, e.Bounds, sf);
                }
            }
            else
            {
                Rectangle textBounds;

                // A row taller than one ordinary row is a caption row, and its font name goes in
                // the lower slot below the caption band.
                if (e.Bounds.Height > needItemHeight)
                {
                    textBounds = new Rectangle(e.Bounds.X, e.Bounds.Y + needItemHeight, e.Bounds.Width, needItemHeight);
                }
                else
                {
                    textBounds = e.Bounds;
                }

                if (e.Bounds.Height > needItemHeight)
                {
                    // フォント名の区分を表す部分を塗りつぶす
                    Rectangle captionBounds = new Rectangle(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, needItemHeight);

                    using (Brush brush = new SolidBrush(Color.FromArgb(0xE0, 0xE0, 0xE0)))
                    {
                        e.Graphics.FillRectangle(brush, captionBounds);
                    }

                    // 区分を二段に分けるために線を引く
                    {
                        // The darker gradient strip fills the lower part of the band, e.g. a
                        // 22-pixel band gives (int)(22/1.6) = 13 pixels, which leaves 9 lighter
                        // pixels above it.
                        int lineHeight = (int)(captionBounds.Height / 1.6f);
                        Rectangle lineBounds = new Rectangle(captionBounds.Left, captionBounds.Bottom - lineHeight, captionBounds.Width, lineHeight);
                        Rectangle gradientBounds = new Rectangle(lineBounds.X, lineBounds.Y - 1, lineBounds.Width, lineBounds.Height + 1);
                        using (Brush brush = new LinearGradientBrush(gradientBounds, Color.FromArgb(0xCD, 0xCD, 0xCD), Color.FromArgb(0xAA, 0xAA, 0xAA), LinearGradientMode.Vertical))
                        {
                            e.Graphics.FillRectangle(brush, lineBounds);
                        }
                    }

                    // フォント名の区分を代表する文字列を描画する
                    {
                        // Index 0 takes the first caption when history is non-empty, and any other
                        // tall row takes the second.
                        string label = (this.FontHistoryQueue.Count > 0 && e.Index == 0) ? "よく使うフォント" : "すべてのフォント";
                        using (StringFormat sf = new StringFormat())
                        {
                            sf.LineAlignment = StringAlignment.Center;
                            e.Graphics.DrawString(label, e.Font, Brushes.Black, captionBounds, sf);
                        }
                    }
                }

                string text = Items[e.Index].ToString();
                // When the returned info marks a symbol font, the name is drawn in a fixed
                // fallback face instead of its own.
                var info = Common.Gdi.FontInfo.GetFontInfo(text);

                using (Font f = new Font(info != null && info.IsSymbolFont ? "MS UI Gothic" : text, 14f, GraphicsUnit.Point))
                using (Brush b = new SolidBrush(e.ForeColor))
                using (StringFormat sf = new StringFormat())
                {
                    sf.LineAlignment = StringAlignment.Center;
                    sf.FormatFlags = StringFormatFlags.NoWrap;
                    e.Graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
                    e.Graphics.DrawString(Items[e.Index].ToString(), f, b, textBounds, sf);
                }
            }

            e.DrawFocusRectangle();

            CheckDrawItem(e);
        }

        protected override void OnDropDown(EventArgs e)
        {
            // Items are rebuilt on every drop-down, so history changes made since the last open
            // are shown.
            this.UpdateFonts();

            base.OnDropDown(e);
        }

        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            // Item 0 is the first history row and index FontHistoryQueue.Count is the first
            // font-list row; both get double height for a caption band, e.g. 44 pixels when the
            // row height is 22.
            if (e.Index == 0)
            {
                e.ItemHeight = this.needItemHeight * 2;
            }
            else if (e.Index == FontHistoryQueue.Count)
            {
                e.ItemHeight = this.needItemHeight * 2;
            }
            else
            {
                e.ItemHeight = this.needItemHeight;
            }

            base.OnMeasureItem(e);
        }

        protected override void OnSelectionChangeCommitted(EventArgs e)
        {
            // Records a committed list pick in history before the base class handles it.
            UpdateHistory(SelectedItem);
            base.OnSelectionChangeCommitted(e);
        }
    }
}

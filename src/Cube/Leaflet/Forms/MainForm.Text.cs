/*
 * Handles the text formatting commands, the font face and size combo boxes, and ruby entry for the
 * main form. GetTextSetting turns each command into an action on a TextObject, and ChangeText runs
 * that action as one change command, ending any in-place edit first and resuming it afterwards.
 * OnUpdateText reuses the same actions on copies to decide check marks. Drawings that hold a text
 * box are reached through IContainTextObject, so commands act on their text too. A combo value
 * that is only hovered is applied by a preview command kept in previewCommand outside the history,
 * and it is undone before any next preview or commit.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using TelbeRo.Common.File;
using TelbeRo.Common.Forms;
using TelbeRo.Common.Forms.UICommands;
using TelbeRo.Cube.Leaflet.Commands.DrawObjectCommand;
using TelbeRo.Cube.Leaflet.Draws;
using TelbeRo.Cube.Leaflet.Draws.Texts;
using TelbeRo.Cube.Leaflet.Draws.Texts.Data;

namespace TelbeRo.Cube.Leaflet.Forms
{
    partial class MainForm
    {
        /// <summary>文字の大きさの一覧 (ポイント)</summary>
        private static readonly float[] FontSizes = { 8, 9, 10, 11, 12, 14, 16, 18, 20, 24, 28, 32, 36, 40, 48, 60, 72, 96, 120, 160, 200 };

        /// <summary>
        /// 文字のコマンドと、フォント名と大きさのコンボボックスを登録します。
        /// </summary>
        private void InitializeTextCommands()
        {
            this.uiCommandManager.AddCommandInfo(UICommand.InsertText, null, this.OnInsertText, false);
            // Every command in these two enum ranges shares OnUpdateText and OnText; a command for
            // which GetTextSetting returns null gets no check mark.
            this.uiCommandManager.AddCommandInfo(UICommand.TextBold, UICommand.TextRuby, this.OnUpdateText, this.OnText, false);
            this.uiCommandManager.AddCommandInfo(UICommand.TextCharSpace085, UICommand.TextDefault, this.OnUpdateText, this.OnText, false);

            // The palette callback ignores the tile and applies the chosen colour through
            // ChangeText.
            this.textColorToolStripDropDownButton.DropDown = this.CreatePalette(ColorPaletteFlag.Color, (color, tile) => this.ChangeText(t => t.Color = color));
            // The none button takes the edge off.
            this.textEdgeColorToolStripMenuItem.DropDown = this.CreatePalette(ColorPaletteFlag.Color | ColorPaletteFlag.NoneButton, (color, tile) => this.ChangeText(t => t.EdgeColor = color));
            // Items are boxed floats, so the first item is the float 8, which
            // OnFontComboValueChanged falls back to.
            this.fontSizeComboBox.Items.AddRange(FontSizes.Cast<object>().ToArray());
            this.fontFaceComboBox.ValueChanged += this.OnFontComboValueChanged;
            this.fontSizeComboBox.ValueChanged += this.OnFontComboValueChanged;
            this.fontFaceComboBox.PreviewCancel += this.CancelTextPreview;
            this.fontSizeComboBox.PreviewCancel += this.CancelTextPreview;
        }

        /// <summary>
        /// 選んだものの文字の枠 (文字の枠そのものか、文字を持つものの枠)。
        /// </summary>
        private static TextObject GetTextObject(DrawObject obj)
        {
            var container = obj as IContainTextObject;
            // A container's own text comes first; otherwise the object itself is returned if it is
            // a text box, and null if not.
            return container != null ? container.GetTextObject() : obj as TextObject;
        }

        private List<TextObject> SelectedTextObjects
        {
            // Recomputed on each read, in selection order, leaving out drawings that hold no text.
            get { return this.SelectedDrawObjects.Select(GetTextObject).Where(t => t != null).ToList(); }
        }

        /// <summary>
        /// 文字の枠を、ページの中央に置いて、すぐに文字を入力できるようにします。
        /// </summary>
        private void OnInsertText(UICommand cmd, object sender, EventArgs e, bool preview)
        {
            SizeF page = this.project.CurPage.Size;
            var text = new TextObject { Vertical = this.project.DefaultVerticalWriting, Color = this.project.CurPage.DefaultTextColor };
            // Horizontal boxes are 1000 wide and 300 tall, and vertical boxes are the other way
            // round. Example: horizontal text on a page 2100 by 2970 is placed at (550, 1335).
            SizeF size = text.Vertical ? new SizeF(300, 1000) : new SizeF(1000, 300);
            text.Rectangle = new RectangleF((page.Width - size.Width) / 2, (page.Height - size.Height) / 2, size.Width, size.Height);
            this.commandManager.Execute(new InsertCommand(this.project, this.editView, text));
            // Editing begins after the insert so that the new box is the one being typed into,
            // with the caret at 0 and nothing selected.
            this.editView.BeginEdit(text, 0, 0);
        }

        /// <summary>
        /// 文字のコマンドが、文字の枠に設定するもの。値はコマンドの名前が持ちます (TextCharSpace085 は 0.85、TextLineSpace050 は 0.50)。
        /// 切り替えるもの (太字など) は、選んだものがみなそうなら外し、そうでなければ付けます。
        /// </summary>
        private Action<TextObject> GetTextSetting(UICommand cmd, List<TextObject> texts)
        {
            // The name is kept for the spacing commands, whose values are read from their enum
            // names further down.
            string name = cmd.ToString();
            switch (cmd)
            {
                // Toggle rule: on is true unless every selected text already has the style, so a
                // mixed selection turns the style on for all of them.
                case UICommand.TextBold: { bool on = !texts.All(t => t.Bold); return t => t.Bold = on; }
                case UICommand.TextItalic: { bool on = !texts.All(t => t.Italic); return t => t.Italic = on; }
                case UICommand.TextUnderline: { bool on = !texts.All(t => t.Underline); return t => t.Underline = on; }
                // VLong and HLong exclude each other, as Upper and Under do below: setting either
                // one clears its partner, whatever the new value.
                case UICommand.TextVLong: { bool on = !texts.All(t => t.VLong); return t => { t.VLong = on; t.HLong = false; }; }
                case UICommand.TextHLong: { bool on = !texts.All(t => t.HLong); return t => { t.HLong = on; t.VLong = false; }; }
                case UICommand.TextUpper: { bool on = !texts.All(t => t.Upper); return t => { t.Upper = on; t.Under = false; }; }
                case UICommand.TextUnder: { bool on = !texts.All(t => t.Under); return t => { t.Under = on; t.Upper = false; }; }
                case UICommand.TextHorizontal: return t => t.Vertical = false;
                case UICommand.TextVertical: return t => t.Vertical = true;
                case UICommand.TextEdgeWidthThin: return t => t.EdgeWidth = EdgeWidth.Thin;
                case UICommand.TextEdgeWidthHeavy: return t => t.EdgeWidth = EdgeWidth.Heavy;
                case UICommand.TextDefault:
                    // The standard is built when the action runs, so it takes the project's
                    // writing direction and the page colour at that moment; bold, italic,
                    // underline, alignment and the long and position flags are reset directly.
                    return t =>
                    {
                        var standard = new TextObject { Vertical = this.project.DefaultVerticalWriting, Color = this.project.CurPage.DefaultTextColor };
                        t.FontFace = standard.FontFace; t.FontSize = standard.FontSize; t.Bold = t.Italic = t.Underline = false;
                        t.Color = standard.Color; t.EdgeWidth = standard.EdgeWidth; t.EdgeColor = standard.EdgeColor; t.Vertical = standard.Vertical;
                        t.Alignment = t.LineAlignment = TextAlignment.Near; t.CharSpace = standard.CharSpace; t.LineSpace = standard.LineSpace;
                        t.VLong = t.HLong = t.Upper = t.Under = false; t.Power = PowerMode.None; t.LMode = LMode.None;
                    };
            }
            if (cmd >= UICommand.TextPowerNone && cmd <= UICommand.TextPowerWhite)
            {
                // Offset mapping: the first command in the range gives PowerMode 0, the next gives
                // 1, and so on, so the command order must match the enum order. The same holds for
                // the three ranges below.
                var power = (PowerMode)(cmd - UICommand.TextPowerNone);
                return t => t.Power = power;
            }
            if (cmd >= UICommand.TextLModeNone && cmd <= UICommand.TextLModeBottomRight)
            {
                var mode = (LMode)(cmd - UICommand.TextLModeNone);
                return t => t.LMode = mode;
            }
            if (cmd >= UICommand.TextAlignNear && cmd <= UICommand.TextAlignBothEnds)
            {
                var alignment = (TextAlignment)(cmd - UICommand.TextAlignNear);
                return t => t.Alignment = alignment;
            }
            if (cmd >= UICommand.TextLineAlignNear && cmd <= UICommand.TextLineAlignFar)
            {
                var alignment = (TextAlignment)(cmd - UICommand.TextLineAlignNear);
                return t => t.LineAlignment = alignment;
            }
            if (name.StartsWith("TextCharSpace"))
            {
                // Example: "TextCharSpace085" leaves "085", which parses as 85 and is divided by
                // 100 to give 0.85.
                float space = int.Parse(name.Substring("TextCharSpace".Length)) / 100f;
                return t => t.CharSpace = space;
            }
            if (name.StartsWith("TextLineSpace"))
            {
                float space = int.Parse(name.Substring("TextLineSpace".Length)) / 100f;
                return t => t.LineSpace = space;
            }
            // Null for commands that have no setting of their own, such as TextRuby.
            return null;
        }

        /// <summary>
        /// 文字の枠が選ばれているときに使えます。選んだものがみなその設定なら、チェックを付けます。
        /// ルビは、直接編集で文字を選んでいるときか、文字の枠を 1 つ選んでいるときです。
        /// </summary>
        private void OnUpdateText(UICommand cmd, IUIUpdater updater)
        {
            List<TextObject> texts = this.SelectedTextObjects;
            // Ruby needs exactly one text box, because it works on one text's characters.
            updater.Enabled = texts.Count > 0 && (cmd != UICommand.TextRuby || texts.Count == 1);
            // A toggle's setting for a text without the style turns it on, as a choice's sets its value.
            Action<TextObject> setting = GetTextSetting(cmd, new List<TextObject> { new TextObject() });
            if (setting != null && cmd != UICommand.TextDefault)
            {
                // Checked when a copy of every selected text given the setting stays the same.
                updater.Checked = texts.Count > 0 && texts.All(t =>
                {
                    var copy = new TextObject();
                    // The copy is rebuilt from the text's serialized chunks, so the setting
                    // changes only the copy and never the selected text.
                    ChunkSerializer.Unserialize(Chunks(t), "", copy);
                    setting(copy);
                    // Example: under TextCharSpace085, a text with CharSpace 0.85 serializes the
                    // same after the setting is applied, so it counts as checked.
                    return Chunks(copy).SequenceEqual(Chunks(t));
                });
            }
        }

        private void OnText(UICommand cmd, object sender, EventArgs e, bool preview)
        {
            List<TextObject> texts = this.SelectedTextObjects;
            if (texts.Count == 0)
            {
                return;
            }
            // Ruby goes to the first selected text only, matching OnUpdateText, which enables it
            // only when one text is selected.
            if (cmd == UICommand.TextRuby)
            {
                this.OnTextRuby(texts[0]);
                return;
            }
            this.ChangeText(this.GetTextSetting(cmd, texts));
        }

        /// <summary>
        /// 選んだ文字の枠を変えるコマンドを実行します。直接編集の途中なら、入力をいったん確定してから変え、編集を続けます。
        /// </summary>
        private void ChangeText(Action<TextObject> change)
        {
            if (this.SelectedTextObjects.Count == 0)
            {
                return;
            }
            // The in-place edit's selection is saved so that the same characters are selected
            // again when editing resumes.
            TextObject editing = this.editView.EditingText;
            int start = 0, length = 0;
            if (editing != null)
            {
                start = this.editView.EditBox.SelectionStart;
                length = this.editView.EditBox.SelectionLength;
                // Ending the edit first commits any typed characters, so the change command sees
                // the current text.
                this.editView.EndEdit();
            }
            this.commandManager.Execute(new ChangeCommand(this.project, this.editView, obj =>
            {
                // Objects with no text are skipped rather than passed to the change.
                TextObject text = GetTextObject(obj);
                if (text != null)
                {
                    change(text);
                }
            }));
            if (editing != null)
            {
                this.editView.BeginEdit(editing, start, length);
            }
        }

        /// <summary>
        /// 直接編集で選んでいる文字 (選んでいなければ全部の文字) にルビを振ります。空のルビは、その文字のルビを外します。
        /// </summary>
        private void OnTextRuby(TextObject text)
        {
            // With no selection in the edit box, the ruby spans the whole text.
            int start = 0, length = text.Text.Length;
            if (this.editView.EditingText == text && this.editView.EditBox.SelectionLength > 0)
            {
                // The edit box has two characters for each line break where the text has one.
                string before = this.editView.EditBox.Text.Substring(0, this.editView.EditBox.SelectionStart);
                string selected = this.editView.EditBox.SelectedText;
                // Example: in the edit box "ab\r\ncd", "c" starts at 4; "ab\r\n" becomes "ab\n",
                // so the start in the text is 3.
                start = before.Replace("\r\n", "\n").Length;
                length = selected.Replace("\r\n", "\n").Length;
            }
            // An existing ruby over exactly this range fills in the dialog; otherwise the dialog
            // opens empty.
            TextRuby current = text.Rubies.FirstOrDefault(r => r.Start == start && r.Length == length);
            string ruby = RubyForm.Ask(this, text.Text.Substring(start, length), current == null ? "" : current.Ruby.Text);
            if (ruby == null)
            {
                return;
            }
            this.ChangeText(t =>
            {
                // Every ruby that overlaps the range is removed. Example: start 4 with length 1
                // removes a ruby at start 2 with length 3 (2 < 5 and 4 < 5), but not a ruby at
                // start 5.
                t.Rubies.RemoveAll(r => r.Start < start + length && start < r.Start + r.Length);
                if (ruby.Length > 0)
                {
                    t.Rubies.Add(new TextRuby { Start = start, Length = length, Ruby = new Ruby { Text = ruby } });
                    // The list is kept sorted by start after each add.
                    t.Rubies.Sort((a, b) => a.Start.CompareTo(b.Start));
                }
            });
        }

        #region フォント名と大きさ

        /// <summary>
        /// 選んだものに合わせて、フォント名と大きさのコンボボックスの値を (通知なしで) 出し、文字の向きに合う揃えのメニューにします。
        /// </summary>
        private void UpdateFontCombos()
        {
            TextObject text = this.SelectedTextObjects.FirstOrDefault();
            // Vertical text is aligned top to bottom, so it takes the other alignment menu.
            this.textAlignmentToolStripDropDownButton.DropDown = text != null && text.Vertical ? this.textVerticalAlignDropDown : this.textHorizontalAlignDropDown;
            // Not while a value from the list is previewed: the combo keeps the value to commit or go back to.
            if (text != null && this.previewCommand == null)
            {
                this.fontFaceComboBox.Ready(text.FontFace);
                this.fontSizeComboBox.Ready(text.FontSize);
            }
        }

        /// <summary>
        /// リストの上でなぞった値はプレビューし、選んだ値は 1 つのコマンドで設定します。
        /// 大きさに数字でないものを入力したら受け付けず、吹き出しで伝えます。
        /// </summary>
        private void OnFontComboValueChanged(ComboBoxEx sender, object value, bool preview)
        {
            Action<TextObject> change;
            if (sender == this.fontFaceComboBox)
            {
                // The face is the string of the chosen item or of the typed text.
                string face = value.ToString();
                change = t => t.FontFace = face;
            }
            else
            {
                float size;
                // Parsed with the current culture, so the decimal separator follows the user's
                // settings; zero and negative sizes are refused in the same way as non-numbers.
                if (!float.TryParse(value.ToString(), NumberStyles.Float, CultureInfo.CurrentCulture, out size) || size <= 0)
                {
                    this.CancelTextPreview();
                    TextObject text = this.SelectedTextObjects.FirstOrDefault();
                    // Unselected first, so that the box shows the size it goes back to instead of what was typed.
                    this.fontSizeComboBox.SelectedIndex = -1;
                    // Falls back to the first list item, 8, when no selected drawing has text.
                    this.fontSizeComboBox.Ready(text != null ? (object)text.FontSize : this.fontSizeComboBox.Items[0]);
                    this.balloonManager.Show(BalloonID.FontSizeFailed, this.fontSizeComboBox, new Point(0, this.fontSizeComboBox.Height), "文字の大きさは数字で入力してください。".Kana("もじの大きさは すうじで 入れてください。"));
                    return;
                }
                change = t => t.FontSize = size;
                // Only committed values get this balloon: a typed 13 is confirmed, while 12, which
                // is in the list, is not.
                if (!preview && !FontSizes.Contains(size))
                {
                    this.balloonManager.Show(BalloonID.FontSizeSuccess, this.fontSizeComboBox, new Point(0, this.fontSizeComboBox.Height), string.Format("文字の大きさを {0} にしました。".Kana("もじの大きさを {0} にしました。"), size));
                }
            }

            // Any earlier preview is undone first, so a commit records its change against the
            // original values rather than the previewed ones.
            this.CancelTextPreview();
            if (this.SelectedTextObjects.Count == 0)
            {
                return;
            }
            if (preview)
            {
                // The preview is a command run outside the history and taken back before the next one.
                this.previewCommand = new ChangeCommand(this.project, this.editView, obj => { TextObject t = GetTextObject(obj); if (t != null) change(t); });
                // Run directly rather than through commandManager, which is what keeps it out of
                // the history.
                this.previewCommand.Execute();
            }
            else
            {
                // ChangeText wraps the commit in one command, ending and resuming any in-place
                // edit.
                this.ChangeText(change);
            }
        }

        private void CancelTextPreview()
        {
            if (this.previewCommand != null)
            {
                // Undo restores the values from before the preview; the command is then released
                // through its field by reference.
                this.previewCommand.Undo();
                TelbeRo.Common.Utility.ReleaseObj(ref this.previewCommand);
            }
        }

        #endregion
    }
}

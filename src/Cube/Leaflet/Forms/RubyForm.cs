/*
 * Small modal dialog that asks for the ruby of a piece of text. The only way in is Ask, which
 * builds the form, shows it over the owner and returns the trimmed entry, or null on cancel.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TelbeRo.Cube.Leaflet.Forms
{
    /// <summary>
    /// ルビを振る文字に、ルビの文字を入力してもらう画面です。
    /// </summary>
    internal class RubyForm : Form
    {
        private TextBox rubyTextBox = new TextBox { Location = new Point(12, 40), Width = 260 };

        /// <summary>
        /// Private, so callers go through Ask, which disposes the form.
        /// </summary>
        private RubyForm(string baseText, string ruby)
        {
            this.Text = "ルビ".Kana("ルビ");
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = this.MinimizeBox = this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(284, 110);
            this.rubyTextBox.Text = ruby;
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(116, 75) };
            var cancel = new Button { Text = "キャンセル", DialogResult = DialogResult.Cancel, Location = new Point(197, 75) };
            this.Controls.AddRange(new Control[] { new Label { Text = "「" + baseText + "」のルビ", Location = new Point(12, 12), AutoSize = true }, this.rubyTextBox, ok, cancel });
            // Enter presses OK and Escape presses Cancel, and each closes the dialog with its
            // result.
            this.AcceptButton = ok;
            this.CancelButton = cancel;
        }

        /// <summary>
        /// baseText に振るルビを尋ねます。取り消されたら null を返します。
        /// </summary>
        internal static string Ask(IWin32Window owner, string baseText, string ruby)
        {
            using (var form = new RubyForm(baseText, ruby))
            {
                // Trimming turns an entry of only whitespace into an empty string, which
                // OnTextRuby treats as removing the ruby.
                return form.ShowDialog(owner) == DialogResult.OK ? form.rubyTextBox.Text.Trim() : null;
            }
        }
    }
}

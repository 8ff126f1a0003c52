/*
 * Drives the editor's QR code commands through its real menu and dialogs, then reads the drawn
 * code back with ZXing. Open builds an editor window on an A4 template project, and Run clicks the
 * menu item whose Tag carries a given UICommand. The command blocks in a modal dialog, so
 * WhileModal starts a timer before the click and its tick fills and closes the dialog from inside
 * the modal loop. Refused nests a second WhileModal to catch the message box that OK raises.
 * Decode renders the page, or one object, onto a white bitmap and returns the decoded text, or
 * null when none is found.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TelbeRo.Common.File;
using TelbeRo.Common.Forms.UICommands;
using TelbeRo.Common.Settings;
using TelbeRo.Cube.Leaflet;
using TelbeRo.Cube.Leaflet.Draws;
using TelbeRo.Cube.Leaflet.Forms;
using TelbeRo.Cube.Leaflet.Projects;
using Xunit;

namespace Leaflet.Tests
{
    public class QRCodeTests
    {
        static MainForm Open()
        {
            // Each call backs its recent-files list with its own new temporary file. DoEvents lets
            // the shown form process its pending messages before any command runs.
            var form = new MainForm(new Template(PaperKind.A4, TemplateKind.WhiteP1).CreateProject(), "", new RecentFiles(Path.GetTempFileName()));
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// Searches only one level deep, in the drop-down items of each top-level menu. The Cast
        /// expects every top-level item to be a ToolStripMenuItem, and First throws if no item's
        /// Tag carries cmd.
        /// </summary>
        static void Run(Form form, UICommand cmd) =>
            form.MainMenuStrip.Items.Cast<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.OfType<ToolStripItem>())
                .First(i => (i.Tag as UICommandInfo<UICommand>)?.UICommand == cmd).PerformClick();

        /// <summary>
        /// Looks the field up on the object's runtime type only. A wrong name makes GetField return
        /// null, so GetValue throws a NullReferenceException; a wrong T gives an
        /// InvalidCastException.
        /// </summary>
        static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);

        /// <summary>Runs steps on the first visible form that match picks (a dialog, or Mono's message box), from a timer while action holds a modal loop.</summary>
        static void WhileModal(Func<Form, bool> match, Action<Form> steps, Action action)
        {
            // A WinForms timer ticks on the UI thread, so it keeps firing inside the modal message
            // loop that action enters.
            var timer = new Timer { Interval = 200 };
            timer.Tick += (_, __) =>
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && match(f));
                // The timer is stopped before steps run, so the steps act once on the first match
                // even if they open further modal loops.
                if (form != null) { timer.Stop(); steps(form); }
            };
            timer.Start();
            // This blocks until the modal form it opened is closed, so steps must close it;
            // otherwise the test never returns.
            action();
            timer.Dispose();
        }

        /// <summary>As a user: picks the kind, types into its boxes (mail: before and after @) and clicks OK.</summary>
        static void Fill(Form dialog, string radio, params string[] texts)
        {
            Field<RadioButton>(dialog, radio).Checked = true;
            // Any kind other than the URL and other radio buttons is treated as mail, with two
            // boxes.
            var boxes = radio == "urlRadioButton" ? new[] { "urlTextBox" } : radio == "otherRadioButton" ? new[] { "otherTextBox" } : new[] { "mailAddress1TextBox", "mailAddress2TextBox" };
            // texts must hold at least as many strings as there are boxes; any extra strings are
            // ignored.
            for (int i = 0; i < boxes.Length; i++) Field<TextBox>(dialog, boxes[i]).Text = texts[i];
            Field<Button>(dialog, "okButton").PerformClick();
        }

        /// <summary>Fills the dialog of InsertQRCode and returns the text of the message box that OK brings up; then cancels.</summary>
        static string Refused(MainForm form, string radio, params string[] texts)
        {
            string text = null;
            // The outer steps run inside the QRCodeForm's loop. Clicking OK there shows a message
            // box whose own loop the inner timer ends, so Fill returns while the dialog is still
            // open.
            WhileModal(f => f is QRCodeForm, dialog =>
            {
                WhileModal(f => f.GetType().Name == "MessageBoxForm", box => { text = Field<string>(box, "msgbox_text"); box.DialogResult = DialogResult.OK; }, () => Fill(dialog, radio, texts));
                // The refused dialog stays open, so cancelling it ends Run without inserting
                // anything.
                dialog.DialogResult = DialogResult.Cancel;
            }, () => Run(form, UICommand.InsertQRCode));
            // Stays null when OK raised no message box.
            return text;
        }

        /// <summary>Decodes the QR code that draw puts on a white bitmap of width x height.</summary>
        static string Decode(int width, int height, Action<Graphics> draw)
        {
            using (var bmp = new Bitmap(width, height))
            {
                // A new Bitmap starts transparent, so it is cleared to white before the code is
                // drawn.
                using (var g = Graphics.FromImage(bmp)) { g.Clear(Color.White); draw(g); }
                // The ?. yields null when ZXing finds no code.
                return new ZXing.BarcodeReader().Decode(bmp)?.Text;
            }
        }

        /// <summary>The code on the page as the view draws it (1 pixel for 0.2 mm).</summary>
        static string Decode(MainForm form) => Decode(1050, 1485, g => form.EditView.DrawPage(g, new Rectangle(0, 0, 1050, 1485)));

        [Fact]
        public void AUrlAndThenByEditAMailAddressBecomeACodeOnThePageThatReadsBackAndUndoes()
        {
            using (var form = Open())
            {
                // The insert step: the dialog is filled with a URL and OK is pressed.
                WhileModal(f => f is QRCodeForm, d => Fill(d, "urlRadioButton", "https://example.com/leaflet"), () => Run(form, UICommand.InsertQRCode));
                var qr = Assert.IsType<QRCodeObject>(Assert.Single(form.Project.CurPage.DrawObjects));
                // The inserted code is a 300 x 300 square in project units at (900, 1335).
                Assert.Equal(new RectangleF(900, 1335, 300, 300), qr.Rectangle);
                Assert.Equal("https://example.com/leaflet", Decode(form));
                string shown = null;
                // shown captures the URL box before Fill switches to mail. This proves that Edit
                // opens the dialog preloaded with the code's current data.
                WhileModal(f => f is QRCodeForm, d => { shown = Field<TextBox>(d, "urlTextBox").Text; Fill(d, "mailAddressRadioButton", "info", "example.jp"); }, () => Run(form, UICommand.Edit));
                Assert.Equal("https://example.com/leaflet", shown);
                // The two mail parts come back joined as mailto:local@domain.
                Assert.Equal("mailto:info@example.jp", Decode(form));
                // A single Undo restores the URL, so the edit is one undoable step.
                Run(form, UICommand.Undo);
                Assert.Equal("https://example.com/leaflet", Decode(form));
                form.CommandManager.Modified = false;
                form.Close();
            }
        }

        [Fact]
        public void AnUntouchedAddressAndACharacterOutsideShiftJisAreRefusedWithTheFormsMessages()
        {
            using (var form = Open())
            {
                // A URL box left at its starting scheme counts as untouched.
                Assert.Equal("ホームページアドレスを入力してください。", Refused(form, "urlRadioButton", "http://"));
                // An empty part after the @ is enough to refuse the mail address.
                Assert.Equal("メールアドレスを入力してください。", Refused(form, "mailAddressRadioButton", "info", ""));
                // Hangul has no Shift_JIS encoding, so the Other text is refused.
                Assert.Contains("使用できない文字", Refused(form, "otherRadioButton", "한글"));
                // Each refused dialog was cancelled, so nothing reached the page.
                Assert.Empty(form.Project.CurPage.DrawObjects);
                form.Close();
            }
        }

        [Fact]
        public void ACodeSavedAndOpenedKeepsItsPlaceAndDataAndDrawsTheSameJapaneseText()
        {
            // Built directly, with no editor window, so only the serializer is exercised.
            var project = new Project(new SizeF(2100, 2970), FoldMode.None);
            // Url is set even though Kind is Other, and the test expects it back unchanged. The
            // CRLF in Other must also survive.
            var data = new QRCodeData { Kind = QRCodeData.QRKind.Other, Url = "http://a.jp", Other = "チラシの店\r\n毎週土曜" };
            project.CurPage.DrawObjects.Add(new QRCodeObject { Rectangle = new RectangleF(100, 200, 400, 400), Angle = 30, Data = data });
            var stream = new MemoryStream();
            ChunkSerializer.Serialize(stream, Project.FilePrefix, project);
            var read = new Project();
            ChunkSerializer.Unserialize(stream.ToArray(), Project.FilePrefix, read);
            var qr = Assert.IsType<QRCodeObject>(Assert.Single(read.Pages[0].DrawObjects));
            // The mail parts were never set and come back as empty strings, not null.
            Assert.Equal(new object[] { new RectangleF(100, 200, 400, 400), 30f, QRCodeData.QRKind.Other, "http://a.jp", "", "", "チラシの店\r\n毎週土曜" },
                new object[] { qr.Rectangle, qr.Angle, qr.Data.Kind, qr.Data.Url, qr.Data.MailAddress1, qr.Data.MailAddress2, qr.Data.Other });
            // The shift moves the square's centre from (300, 400) to (300, 300), the middle of the
            // 600 x 600 bitmap, which leaves room for the 30 degree turn. The expected text is
            // data.Text, so the test does not assume how Other text is encoded.
            Assert.Equal(data.Text, Decode(600, 600, g => { g.TranslateTransform(0, -100); qr.Draw(new DrawArgs { G = g }); }));
        }
    }
}

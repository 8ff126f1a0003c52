/*
 * Dialog for editing a 2D text art: each control writes straight into a private copy of the data,
 * and a preview is redrawn from a metafile rendered from that copy. OnLoad loads each control from
 * the copy before subscribing its handler, so the initial assignments don't write back. Text edits
 * redraw through a restartable 300 ms timer; other edits redraw at once. On OK the rendering is
 * checked for a non-zero size, and callers read the edited copy through ResultData.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using TelbeRo.Common.Forms;

namespace TelbeRo.Cube.Common.Drawing.TextArt2D
{
    partial class TextArt2DForm : Form
    {
        TextArt2DData data = null;

        float scale = 1.0f;

        Timer previewDelayTimer = new Timer();

        public TextArt2DForm(TextArt2DData data, float scale, bool autoScalable = false)
        {
            // Cloned so edits made in the dialog never touch the caller's object, even when the
            // dialog is cancelled.
            this.data = data.Clone();
            this.scale = scale;
            this.autoScalable = autoScalable;
            InitializeComponent();
            previewPanel.SetDoubleBuffered(true);
        }

        internal TextArt2DData ResultData
        {
            get { return data; }
        }

        /// <summary>
        /// Nesting counter that is above zero while a design change pushes data values into the
        /// controls; handlers that see it nonzero return early instead of writing those values
        /// back.
        /// </summary>
        int controlInitializing = 0;
        bool autoScalable = false;
        /// <summary>
        /// Factor that fits the rendered text into the preview: for a metafile 200 wide, scale 1
        /// and a width of 300 returned by GetMaxSize, it gives 300 / 200 / 1 = 1.5.
        /// </summary>
        internal float AutoScale
        {
            get
            {
                using (Metafile mf = Renderer.CreateMetafile(data))
                {
                    SizeF s = previewPanel.ClientSize.GetMaxSize(mf.Size
                        .Scale(scale), false);
                    return s.Width / mf.Width / scale;
                }
            }
        }

        private void UpdatePreview(bool delay)
        {
            // Stopping first makes each delayed call restart the 300 ms wait, so typing redraws
            // once, after the last keystroke; the tick calls back with false, which stops the
            // timer, so it fires only once.
            previewDelayTimer.Stop();
            if (delay)
                previewDelayTimer.Start();
            else
                previewPanel.Invalidate();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            this.SetAllTextBoxesSelectAllOnGotFocus();

            previewDelayTimer.Interval = 300;
            previewDelayTimer.Tick += (_, __) =>
                {
                    UpdatePreview(false);
                };

            textBox.Text = data.Text;
            textBox.TextChanged += (_, __) =>
                {
                    data.Text = textBox.Text;
                    UpdatePreview(true);
                };

            fontComboBox.UpdateFonts();
            fontComboBox.Ready(data.FontFace);
            fontComboBox.ValueChanged += (ComboBoxEx _, object value, bool preview) =>
                {
                    if (controlInitializing != 0)
                        return;
                    string fontFace = value as string;
                    if (fontFace != null)
                    {
                        data.FontFace = fontFace;
                        UpdatePreview(false);
                    }
                };
            fontComboBox.PreviewCancel += () =>
                {
                    data.FontFace = fontComboBox.SelectedItem.ToString();
                    UpdatePreview(false);
                };

            boldCheckBox.Checked = data.Bold;
            boldCheckBox.CheckedChanged += (_, __) =>
                {
                    if (controlInitializing != 0)
                        return;
                    data.Bold = boldCheckBox.Checked;
                    UpdatePreview(false);
                };

            italicCheckBox.Checked = data.Italic;
            italicCheckBox.CheckedChanged += (_, __) =>
                {
                    if (controlInitializing != 0)
                        return;
                    data.Italic = italicCheckBox.Checked;
                    UpdatePreview(false);
                };

            textHorzRadioButton.Tag = false;
            textVertRadioButton.Tag = true;
            textDirectionPanel.CheckRadioButtonByTag(data.Vertical);
            textDirectionPanel.SetRadioButtonsCheckedEvent(radio =>
                {
                    data.Vertical = (bool)radio.Tag;
                    UpdatePreview(false);
                });

            designTileView.SelectedDesign =
                data.DesignID;
            designTileView.SelectedDesignChanged += (_, __) =>
                {
                    // The design ID is assigned first, then font, bold and italic are copied from
                    // data into the controls while the counter silences their handlers.
                    controlInitializing++;
                    try
                    {
                        data.DesignID =
                            designTileView.SelectedDesign;
                        fontComboBox.Ready(data.FontFace);
                        boldCheckBox.Checked = data.Bold;
                        italicCheckBox.Checked = data.Italic;
                    }
                    finally { controlInitializing--; }
                    UpdatePreview(false);
                };
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // A metafile with zero width or height would draw nothing, so the dialog stays open
            // and focus returns to the text box.
            using (Metafile mf = Renderer.CreateMetafile(data))
                if (mf.Width == 0 || mf.Height == 0)
                {
                    MsgBox.Warning("文字を入力してください。");
                    textBox.Focus();
                    return;
                }

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void previewPanel_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            // Rebuilt on every paint from the current data; the scaled size is fitted to the panel
            // only when auto scaling is on, then centered.
            using (Metafile mf = Renderer.CreateMetafile(data))
            {
                SizeF s = mf.Size.Scale(scale);
                if (autoScalable)
                     s = previewPanel.ClientSize.GetMaxSize(s, false);
                g.DrawImage(mf, previewPanel.ClientSize.GetCenter(s));
            }
        }
    }
}

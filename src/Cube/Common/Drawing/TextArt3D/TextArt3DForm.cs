/*
 * Runs a dialog that edits the TextArt3DData copy returned by data.Clone() and shows it live in a
 * preview control, with ResultData exposing that same edited object. Load gives each control its
 * start value from the data and then hooks it so that a change writes one property and calls
 * UpdatePreview. UpdatePreview either restarts a short timer, used for typing, or redraws at once,
 * rebuilding the renderer only for changes that affect the text's shape. Colors are picked in two
 * steps: a radio button chooses an array of four ColorSample presets for the tile view, and
 * choosing a tile copies its three colors into the data. The six rotation buttons multiply the
 * stored rotation matrix by a fixed small step.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using TelbeRo.Common.Forms;

namespace TelbeRo.Cube.Common.Drawing.TextArt3D
{
    internal partial class TextArt3DForm : Form
    {
        /// <summary>
        /// Five degrees in radians, about 0.0873; one click of a rotation button turns by this
        /// amount, so 72 clicks on the same button make a full turn about that axis.
        /// </summary>
        private const float rotateAngle = (float)(5.0 * Math.PI / 180);
        /// <summary>
        /// The same object is assigned to previewControl.PreviewData and returned by ResultData, so
        /// every handler edits it in place.
        /// </summary>
        private TextArt3DData previewData;
        /// <summary>
        /// Used only to debounce text edits; UpdatePreview stops it on every call, including the
        /// call its own Tick makes, so each start fires at most once.
        /// </summary>
        private Timer previewDelayTimer = new Timer();

        /// <summary>
        /// The data is cloned before the controls exist, and PreviewScale is set before
        /// PreviewData.
        /// </summary>
        internal TextArt3DForm(TextArt3DData data, float scale)
        {
            this.previewData = data.Clone();
            this.InitializeComponent();
            this.previewControl.PreviewScale = scale;
            this.previewControl.PreviewData = this.previewData;
        }

        internal static float DefaultScale
        {
            get { return 1.5f; }
        }

        internal TextArt3DData ResultData
        {
            get { return this.previewData; }
        }

        /// <summary>
        /// Delegates to the renderer held by the preview control.
        /// </summary>
        internal RectangleF Get2DBounds()
        {
            return this.previewControl.Renderer.Get2DBounds();
        }

        /// <summary>
        /// Each control gets its start value before its handler is attached, so filling the form
        /// does not write back to the data or trigger extra previews.
        /// </summary>
        private void TextArt3DForm_Load(object sender, EventArgs e)
        {
            // Builds the renderer once before any handler can run, so the first paint has
            // something to draw.
            this.previewControl.UpdateRenderer();

            this.previewDelayTimer.Interval = 300;
            this.previewDelayTimer.Tick += (_, __) => this.UpdatePreview(false, true);
            this.textBox.Text = this.previewData.Text;
            this.textBox.TextChanged += (_, __) =>
            {
                // Each keystroke restarts the 300 ms timer: typing five characters 100 ms apart
                // rebuilds the renderer once, 300 ms after the last key.
                this.previewData.Text = this.textBox.Text;
                this.UpdatePreview(true, true);
            };

            this.fontComboBox.UpdateFonts();
            this.fontComboBox.Ready(this.previewData.FontFace);
            // The third handler argument is ignored, so this handler treats every change the same
            // way.
            this.fontComboBox.ValueChanged += (_, obj, preview) =>
            {
                this.previewData.FontFace = obj.ToString();
                this.UpdatePreview(false, true);
            };
            this.fontComboBox.PreviewCancel += () =>
            {
                // On PreviewCancel, FontFace goes back to the combo box's SelectedItem.
                this.previewData.FontFace = this.fontComboBox.SelectedItem.ToString();
                this.UpdatePreview(false, true);
            };

            // The thickness is truncated to int and must lie in the track bar's 1–151 range;
            // TrackBar.Value throws ArgumentOutOfRangeException for values outside it.
            this.thicknessTrackBar.Value = (int)this.previewData.Thickness;
            this.thicknessTrackBar.ValueChanged += (_, __) =>
            {
                this.previewData.Thickness = this.thicknessTrackBar.Value;
                this.UpdatePreview(false, true);
            };

            // The LightKind value is used directly as a list index, so the enum's values must line
            // up with the six combo box items.
            this.lightComboBox.SelectedIndex = (int)this.previewData.LightKind;
            this.lightComboBox.SelectedIndexChanged += (_, __) =>
            {
                this.previewData.LightKind = (LightKind)(byte)this.lightComboBox.SelectedIndex;
                // Lighting only needs a repaint, so the renderer is not rebuilt; colors and
                // rotation take the same path, while text, font, thickness and direction rebuild
                // it.
                this.UpdatePreview(false, false);
            };

            // The tags carry the Vertical value itself, letting CheckRadioButtonByTag select the
            // matching button and the handler read it back with a cast.
            this.textHorzRadioButton.Tag = false;
            this.textVertRadioButton.Tag = true;
            this.textDirectionPanel.CheckRadioButtonByTag(this.previewData.Vertical);
            this.textDirectionPanel.SetRadioButtonsCheckedEvent(radio =>
            {
                this.previewData.Vertical = (bool)radio.Tag;
                this.UpdatePreview(false, true);
            });

            this.InitColorSample();
        }

        /// <summary>
        /// Tags each of the six color radio buttons with four presets given as surface, side and
        /// edge colors; in every group the first preset has a transparent edge and the fourth has a
        /// white edge.
        /// </summary>
        private void InitColorSample()
        {
            this.blurRadioButton.Tag = new[]
            {
                new ColorSample(Color.FromArgb(0, 91, 171),
                    Color.FromArgb(125, 204, 243), Color.Transparent),
                new ColorSample(Color.FromArgb(125, 204, 243),
                    Color.FromArgb(0, 91, 171), Color.FromArgb(0, 91, 171)),
                new ColorSample(Color.FromArgb(255, 255, 255),
                    Color.FromArgb(0, 91, 171), Color.FromArgb(0, 91, 171)),
                new ColorSample(Color.FromArgb(0, 91, 171),
                    Color.FromArgb(125, 204, 243), Color.FromArgb(255, 255, 255)),
            };

            this.redRadioButton.Tag = new[]
            {
                new ColorSample(Color.FromArgb(229, 0, 18),
                    Color.FromArgb(237, 133, 153), Color.Transparent),
                new ColorSample(Color.FromArgb(237, 133, 153),
                    Color.FromArgb(229, 0, 18), Color.FromArgb(229, 0, 18)),
                new ColorSample(Color.FromArgb(255, 255, 255),
                    Color.FromArgb(229, 0, 18), Color.FromArgb(229, 0, 18)),
                new ColorSample(Color.FromArgb(229, 0, 18),
                    Color.FromArgb(237, 133, 153), Color.FromArgb(255, 255, 255)),
            };

            this.orangeRadioButton.Tag = new[]
            {
                new ColorSample(Color.FromArgb(247, 180, 0),
                    Color.FromArgb(234, 96, 0), Color.Transparent),
                new ColorSample(Color.FromArgb(247, 180, 0),
                    Color.FromArgb(234, 96, 0), Color.FromArgb(234, 96, 0)),
                new ColorSample(Color.FromArgb(255, 255, 255),
                    Color.FromArgb(234, 96, 0), Color.FromArgb(234, 96, 0)),
                new ColorSample(Color.FromArgb(234, 96, 0),
                    Color.FromArgb(247, 180, 0), Color.FromArgb(255, 255, 255)),
            };

            this.greenRadioButton.Tag = new[]
            {
                new ColorSample(Color.FromArgb(0, 158, 65),
                    Color.FromArgb(141, 195, 62), Color.Transparent),
                new ColorSample(Color.FromArgb(141, 195, 62),
                    Color.FromArgb(0, 158, 65), Color.FromArgb(0, 158, 65)),
                new ColorSample(Color.FromArgb(255, 255, 255),
                    Color.FromArgb(0, 158, 65), Color.FromArgb(0, 158, 65)),
                new ColorSample(Color.FromArgb(0, 158, 65),
                    Color.FromArgb(141, 195, 62), Color.FromArgb(255, 255, 255)),
            };

            this.purpleRadioButton.Tag = new[]
            {
                new ColorSample(Color.FromArgb(127, 16, 131),
                    Color.FromArgb(201, 102, 163), Color.Transparent),
                new ColorSample(Color.FromArgb(201, 102, 163),
                    Color.FromArgb(127, 16, 131), Color.FromArgb(127, 16, 131)),
                new ColorSample(Color.FromArgb(255, 255, 255),
                    Color.FromArgb(127, 16, 131), Color.FromArgb(127, 16, 131)),
                new ColorSample(Color.FromArgb(127, 16, 131),
                    Color.FromArgb(201, 102, 163), Color.FromArgb(255, 255, 255)),
            };

            this.grayRadioButton.Tag = new[]
            {
                new ColorSample(Color.FromArgb(77, 77, 77),
                    Color.FromArgb(166, 166, 166), Color.Transparent),
                new ColorSample(Color.FromArgb(166, 166, 166),
                    Color.FromArgb(77, 77, 77), Color.FromArgb(77, 77, 77)),
                new ColorSample(Color.FromArgb(255, 255, 255),
                    Color.FromArgb(77, 77, 77), Color.FromArgb(77, 77, 77)),
                new ColorSample(Color.FromArgb(77, 77, 77),
                    Color.FromArgb(166, 166, 166), Color.FromArgb(255, 255, 255)),
            };

            // Checks the first group whose presets contain the data's current colors. For example,
            // surface (0,91,171), side (125,204,243) and edge Transparent matches the first blue
            // preset, so that radio is checked and its tile selected. If no group matches, nothing
            // is checked and the tile view is given no samples.
            foreach (RadioButton radio in this.colorGroupBox.GetRadioButtons())
            {
                var colorSamples = (ColorSample[])radio.Tag;
                var currentColorSample = new ColorSample(
                    this.previewData.SurfaceColor,
                    this.previewData.SideColor,
                    this.previewData.EdgeColor);
                // Contains relies on ColorSample.Equals, which compares ARGB values, so a fresh
                // object with the same colors is found.
                if (colorSamples.Contains(currentColorSample))
                {
                    radio.Checked = true;
                    this.designTileView.ColorSamples = colorSamples;
                    this.designTileView.SelectedColorSample = currentColorSample;
                    break;
                }
            }

            // Switching groups only changes which presets the tile view lists; the data's colors
            // stay the same until a tile is chosen.
            this.colorGroupBox.SetRadioButtonsCheckedEvent(radio =>
            {
                this.designTileView.ColorSamples = (ColorSample[])radio.Tag;
                this.UpdatePreview(false, false);
            });
            this.designTileView.SelectedColorSampleChanged += (sender, e) =>
            {
                var colorSample = this.designTileView.SelectedColorSample;
                this.previewData.SurfaceColor = colorSample.SurfaceColor;
                this.previewData.SideColor = colorSample.SideColor;
                this.previewData.EdgeColor = colorSample.EdgeColor;
                this.UpdatePreview(false, false);
            };
        }

        private void resetRotationButton_Click(object sender, EventArgs e)
        {
            this.previewData.RotateMatrix = new Matrix3D();
            this.UpdatePreview(false, false);
        }

        /// <summary>
        /// Always stops the timer first, so a pending delayed update is replaced. With delay set,
        /// it only starts the timer and returns, and nothing is redrawn now. Otherwise it
        /// optionally rebuilds the renderer and then calls Invalidate to schedule a repaint.
        /// </summary>
        private void UpdatePreview(bool delay, bool updateRenderer)
        {
            this.previewDelayTimer.Stop();
            if (delay)
            {
                this.previewDelayTimer.Start();
                return;
            }
            if (updateRenderer)
            {
                this.previewControl.UpdateRenderer();
            }
            this.previewControl.Invalidate();
        }

        /// <summary>
        /// Empty text is refused with a warning and the dialog stays open with focus in the text
        /// box; only a length of zero is refused, so text made only of spaces is accepted.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            if (this.textBox.Text.Length == 0)
            {
                MsgBox.Warning("文字を入力してください。");
                this.textBox.Focus();
                return;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Each click multiplies the stored matrix by one step, so the rotations accumulate. Within
        /// each axis pair the two buttons use opposite signs, but for x and z button 1 takes the
        /// negative angle while for y button 1 takes the positive one.
        /// </summary>
        private void xButton1_Click(object sender, EventArgs e)
        {
            this.previewData.RotateMatrix *= Matrix3D.CreateXRotateMatrix(-rotateAngle);
            UpdatePreview(false, false);
        }

        private void xButton2_Click(object sender, EventArgs e)
        {
            this.previewData.RotateMatrix *= Matrix3D.CreateXRotateMatrix(rotateAngle);
            UpdatePreview(false, false);
        }

        private void yButton1_Click(object sender, EventArgs e)
        {
            this.previewData.RotateMatrix *= Matrix3D.CreateYRotateMatrix(rotateAngle);
            UpdatePreview(false, false);
        }

        private void yButton2_Click(object sender, EventArgs e)
        {
            this.previewData.RotateMatrix *= Matrix3D.CreateYRotateMatrix(-rotateAngle);
            UpdatePreview(false, false);
        }

        private void zButton1_Click(object sender, EventArgs e)
        {
            this.previewData.RotateMatrix *= Matrix3D.CreateZRotateMatrix(-rotateAngle);
            UpdatePreview(false, false);
        }

        private void zButton2_Click(object sender, EventArgs e)
        {
            this.previewData.RotateMatrix *= Matrix3D.CreateZRotateMatrix(rotateAngle);
            UpdatePreview(false, false);
        }
    }

    /// <summary>
    /// A set of three colors that can be compared by value, used both as a tile preset and for
    /// matching the data's current colors.
    /// </summary>
    internal class ColorSample
    {
        internal ColorSample(Color face, Color side, Color edge)
        {
            this.SurfaceColor = face;
            this.SideColor = side;
            this.EdgeColor = edge;
        }

        internal Color SurfaceColor { get; set; }
        internal Color SideColor { get; set; }
        internal Color EdgeColor { get; set; }

        /// <summary>
        /// Compares ToArgb values, so a named color and an unnamed color with the same ARGB count
        /// as equal, which Color.Equals alone would not treat as equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (object.ReferenceEquals(this, obj)) return true;
            var sample = obj as ColorSample;
            if (sample != null)
            {
                return this.SurfaceColor.ToArgb() == sample.SurfaceColor.ToArgb()
                    && this.SideColor.ToArgb() == sample.SideColor.ToArgb()
                    && this.EdgeColor.ToArgb() == sample.EdgeColor.ToArgb();
            }
            return false;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}

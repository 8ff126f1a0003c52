/*
 * Lets the user pick a paper size and a leaflet template, shows a scaled preview, and exposes the
 * chosen template and the project built from it. OnLoad fills the paper list with four sizes, tags
 * each template button with its TemplateKind and each category button with its panel, then wires
 * the events. Changing the paper size shows only the templates that support it and redraws the
 * preview. Checking a category shows only its panel, and checking a template redraws. Each redraw
 * replaces Project, which the form owns and disposes on replacement and in Dispose.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using TelbeRo.Common;
using TelbeRo.Common.Drawing;
using TelbeRo.Common.Forms;
using TelbeRo.Cube.Common;
using TelbeRo.Cube.Leaflet.Draws;
using TelbeRo.Cube.Leaflet.Projects;
using TelbeRo.Cube.Leaflet.Properties;
using PL = TelbeRo.Cube.Leaflet.Projects.Project;
using DrawMode = TelbeRo.Cube.Leaflet.Draws.DrawMode;

namespace TelbeRo.Cube.Leaflet.Forms
{
    /// <summary>
    /// リーフレット作成時のテンプレート選択ウィンドウを表すクラスです。
    /// </summary>
    internal partial class TemplateForm : Form
    {
        /// <summary>
        /// プレビュー画面の枠からの余白の大きさです。単位は、pixelです。
        /// </summary>
        private const int PreviewMargin = 10;

        /// <summary>
        /// 枠線の影を描画するオブジェクトです。
        /// </summary>
        private RectangularDropShadow shadow = new RectangularDropShadow(PreviewMargin, 1);

        /// <summary>
        /// <see cref="TemplateForm"/> クラスの新しいインスタンスを初期化します。
        /// </summary>
        public TemplateForm()
        {
            InitializeComponent();
            Icon = Resources.leaflet;
            // The window's client area is sized to match its background image.
            ClientSize = this.BackgroundImage.Size;
        }

        /// <summary>
        /// 選択した用紙を取得します。
        /// </summary>
        internal PaperKind SelectedPaperKind => (PaperKind)paperKindComboBox.SelectedItem;

        /// <summary>
        /// 選択したテンプレートを取得します。
        /// </summary>
        internal Template SelectedTemplate { get; set; }
        /// <summary>
        /// Set by UpdatePreview to the project for the current template, or null when none is
        /// chosen.
        /// </summary>
        internal PL Project { get; set; }

        /// <summary>
        /// 現在のテンプレートを取得します。
        /// </summary>
        private Template CurrentTemplate
        {
            get
            {
                // Assumes the checked category button's Tag is a Panel, as OnLoad sets it. Each
                // template button's Tag must be a TemplateKind.
                var panel = (Panel)this.GetCheckedRadioImageButtonTag();
                // Hidden buttons are skipped, so a checked template that the paper size hides does
                // not count as selected.
                foreach (var btn in panel.GetRadioImageButtons().Where(b => b.Visible))
                {
                    if (btn.Checked) return new Template(SelectedPaperKind, (TemplateKind)btn.Tag);
                }
                // No visible checked template in the panel, so the caller treats this as "nothing
                // selected".
                return null;
            }
        }

        /// <summary>
        /// プレビューを更新します。
        /// </summary>
        private void UpdatePreview()
        {
            // 現在のテンプレートを廃棄
            if (Project != null) Project.Dispose();
            // Cleared before rebuilding so that Project stays null when no template is current,
            // which makes OK refuse.
            Project = null;

            // ビットマップの作成
            var size = previewPictureBox.ClientSize;
            Bitmap bmp = new Bitmap(size.Width, previewPictureBox.ClientSize.Height, PixelFormat.Format32bppRgb);
            using (var g = Graphics.FromImage(bmp))
            {
                g.Clear(SystemColors.AppWorkspace);
                var templ = CurrentTemplate;
                okButton.SetBlink(templ != null);
                if (templ != null)
                {
                    // プロジェクトの作成
                    Project = templ.CreateProject();

                    using (var back = new SolidBrush(Project.CurPage.BackColor))
                    {
                        // ページの実サイズで、プレビューしてしまうと小さすぎて良く分からないので拡大する。
                        // アスペクト比を考慮して、拡大倍率を算出する。
                        var rect = previewPictureBox.ClientRectangle;
                        // Shrinks the drawing area by 10 px on each side. For example, a 300x400
                        // client area leaves 280x380.
                        rect.Inflate(-PreviewMargin, -PreviewMargin);
                        var drawRect = rect.GetMaxRect(Project.CurPage.Size.ToSize(), true);
                        shadow.Render(g, drawRect);
                        g.FillRectangle(back, drawRect);

                        using (var projectToDevice = new Matrix())
                        {
                            // ここで、ドキュメントを表示するのに必要な座標変換行列を作成して、設定する。
                            projectToDevice.Translate(drawRect.X, drawRect.Y);
                            // Maps page units onto drawRect pixels. For example, a page 210 wide
                            // drawn 280 px wide gives an X scale of about 1.33.
                            projectToDevice.Scale(drawRect.Width / Project.CurPage.Size.Width, drawRect.Height / Project.CurPage.Size.Height);

                            using (Matrix deviceToProject = projectToDevice.Clone())
                            {
                                // The inverse maps device pixels back to page units, for the fold
                                // line and the object drawing.
                                deviceToProject.Invert();
                                // Set before drawing, so the fold line and objects are drawn in
                                // page coordinates.
                                g.Transform = projectToDevice;

                                // 用紙の中央の折線を表示します。
                                EditView.DrawFoldLine(g, Project.CurPage.Size, Project.CurPage.Fold, deviceToProject);

                                // オブジェクトを編集状態で表示します。
                                Project.CurPage.DrawObjects.Draw(new DrawArgs { G = g, Mode = DrawMode.Edit, ProjectToDeviceMatrix = projectToDevice, DeviceToProjectMatrix = deviceToProject, });
                            }
                        }
                    }
                }
            }

            // 表示したイメージを、リソースを明示的に解放しつつ入れ替える
            if (previewPictureBox.Image != null) previewPictureBox.Image.Dispose();
            // The old image is disposed before it is replaced, and the picture box now holds the
            // new bitmap.
            previewPictureBox.Image = bmp;
        }

        private void UpdateTemplateButtonVisible()
        {
            // Covers buttons in all three panels, including hidden ones, so switching category
            // later shows the right set.
            var btns = templatePanel.GetRadioImageButtons().Concat(whitePanel.GetRadioImageButtons()).Concat(naviPanel.GetRadioImageButtons());
            foreach (var btn in btns)
            {
                var att = TemplateInfoAttribute.GetAttribute((TemplateKind)btn.Tag);
                // A button is shown only when its kind's attribute lists the selected paper size.
                btn.Visible = att.SupportedPaperKinds.Contains(SelectedPaperKind);
            }
        }

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);

            // 用紙フォームの初期化
            paperKindComboBox.Items.AddRange(new object[]
            {
                PaperKind.A3,
                PaperKind.B4,
                PaperKind.A4,
                PaperKind.B5,
            });
            // Selected before the change handler is attached, so this initial choice does not
            // trigger a redraw.
            paperKindComboBox.SelectedItem = PaperKind.A4;
            paperKindComboBox.SelectedIndexChanged += (_, __) =>
            {
                UpdateTemplateButtonVisible();
                UpdatePreview();
            };

            // テンプレートラジオボタンの初期化
            naviP1RadioImageButton.Tag = TemplateKind.NaviP1;
            // Button tags must be set before any paper change, because UpdateTemplateButtonVisible
            // and CurrentTemplate cast them.
            naviL2InsideARadioImageButton.Tag = TemplateKind.NaviL2InsideA;
            naviL2OutsideARadioImageButton.Tag = TemplateKind.NaviL2OutsideA;
            naviL2InsideBRadioImageButton.Tag = TemplateKind.NaviL2InsideB;
            naviL2OutsideBRadioImageButton.Tag = TemplateKind.NaviL2OutsideB;
            proL1RadioImageButton.Tag = TemplateKind.ProP1;
            proL2InsideARadioImageButton.Tag = TemplateKind.ProL2InsideA;
            proL2OutsideARadioImageButton.Tag = TemplateKind.ProL2OutsideA;
            proL2InsideBRadioImageButton.Tag = TemplateKind.ProL2InsideB;
            proL2OutsideBRadioImageButton.Tag = TemplateKind.ProL2OutsideB;
            proL3RadioImageButton.Tag = TemplateKind.ProL3;
            whiteP1RadioImageButton.Tag = TemplateKind.WhiteP1;
            whiteL2RadioImageButton.Tag = TemplateKind.WhiteL2;
            whiteL3RadioImageButton.Tag = TemplateKind.WhiteL3;

            // Category button tags are panels, which CurrentTemplate and the check handler below
            // both cast.
            templateRadioImageButton.Tag = templatePanel;
            templatePanel.SetRadioImageButtonsCheckedEvent(btn => UpdatePreview());
            whiteRadioImageButton.Tag = whitePanel;
            whitePanel.SetRadioImageButtonsCheckedEvent(btn => UpdatePreview());
            naviRadioImageButton.Tag = naviPanel;
            naviPanel.SetRadioImageButtonsCheckedEvent(btn => UpdatePreview());
            if (Setting.Next)
            {
                // Only the category button is hidden, and its panel is still hidden or shown by
                // the check handler.
                naviRadioImageButton.Visible = false;
            }

            // チェックされた時の挙動を一部変更
            this.SetRadioImageButtonsCheckedEvent(radio =>
            {
                // Shows the checked category's panel and hides every other panel, comparing by
                // reference, then redraws.
                var panel = (Panel)radio.Tag;
                panel.Visible = true;
                foreach (var otherpanel in this.GetRadioImageButtons().Select(btn => (Panel)btn.Tag))
                {
                    if (!ReferenceEquals(otherpanel, panel)) otherpanel.Visible = false;
                }

                UpdatePreview();
            });
        }

        private void okButton_Click(object sender, System.EventArgs e)
        {
            // Re-read at click time; Project comes from the most recent UpdatePreview.
            SelectedTemplate = CurrentTemplate;
            // Both values are needed. Without them a warning is shown and the dialog stays open.
            if (SelectedTemplate == null || Project == null)
            {
                MsgBox.Warning("使用するテンプレートを選択してください。".Kana("使うテンプレートをえらんでください。"));
                return;
            }
            // On OK the caller can read SelectedTemplate, SelectedPaperKind and Project.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 使用されているリソースを破棄します。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true。アンマネージ リソースだけを破棄する場合は false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // Project is disposed here if it is still assigned, so a caller must clear it first to
            // keep using it after the form is disposed.
            if (disposing)
            {
                Utility.ReleaseObj(ref shadow);
                if (Project != null)
                {
                    this.Project.Dispose();
                    Project = null;
                }
            }
            base.Dispose(disposing);
        }
    }
}

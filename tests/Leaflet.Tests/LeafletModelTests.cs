/*
 * Checks the leaflet model without any window. A project written through ChunkSerializer and read
 * back into an empty Project must keep its pages, their paper, fold and colour, and the objects on
 * them, including an object bound to another. Templates must give the expected paper size,
 * orientation, fold and navigation step. Sizes are in tenths of a millimetre, so A3 portrait, 297
 * by 420 mm, is 2970 by 4200.
 */
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using TelbeRo.Common.File;
using TelbeRo.Cube.Leaflet.Draws;
using TelbeRo.Cube.Leaflet.Projects;

using Xunit;

namespace Leaflet.Tests
{
    public class LeafletModelTests
    {
        [Fact]
        public void ProjectWrittenAndReadBackKeepsPagesAndTheirObjects()
        {
            // The project is built with a paper size and a fold, and the read-back asserts show
            // that this makes the first page, so the page added below becomes the second.
            var project = new Project(new SizeF(2570, 3640), FoldMode.None) { TemplateNaviStep = TemplateNaviStep.Text };
            var page = new Page { Fold = FoldMode.Horizontal3, BackColor = Color.FromArgb(10, 20, 30) };
            var bound = new ImageTemplateObject { Rectangle = new RectangleF(5, 6, 7, 8) };
            page.DrawObjects.Add(new ImageTemplateObject { Rectangle = new RectangleF(100, 200, 300, 400), Lock = true, BindedObject = bound });
            project.Pages.Add(page);

            var stream = new MemoryStream();
            ChunkSerializer.Serialize(stream, Project.FilePrefix, project);
            // ToArray copies the whole buffer whatever the stream's position, so the stream needs
            // no rewind after writing.
            var read = new Project();
            ChunkSerializer.Unserialize(stream.ToArray(), Project.FilePrefix, read);

            Assert.Equal(2, read.Pages.Count);
            Assert.Equal(new SizeF(2570, 3640), read.Pages[0].Size);
            Assert.Equal(FoldMode.None, read.Pages[0].Fold);
            Assert.Empty(read.Pages[0].DrawObjects);
            // The added page had no size set and reads back as 2970 by 2100, A4 landscape.
            Assert.Equal(new SizeF(2970, 2100), read.Pages[1].Size);
            Assert.Equal(FoldMode.Horizontal3, read.Pages[1].Fold);
            // The colours are compared through ToArgb because Color equality also weighs whether a
            // colour is named or known, not only its channels.
            Assert.Equal(Color.FromArgb(10, 20, 30).ToArgb(), read.Pages[1].BackColor.ToArgb());
            Assert.Equal(TemplateNaviStep.Text, read.TemplateNaviStep);
            var obj = Assert.IsType<ImageTemplateObject>(Assert.Single(read.Pages[1].DrawObjects));
            Assert.Equal(new RectangleF(100, 200, 300, 400), obj.Rectangle);
            Assert.True(obj.Lock);
            // The bound object comes back as its own ImageTemplateObject and keeps its rectangle.
            Assert.Equal(new RectangleF(5, 6, 7, 8), Assert.IsType<ImageTemplateObject>(obj.BindedObject).Rectangle);
        }

        [Fact]
        public void TemplatesGiveTheChosenPaperWithTheirFold()
        {
            using (var white = new Template(PaperKind.B4, TemplateKind.WhiteL3).CreateProject())
            {
                Assert.Equal(new SizeF(3640, 2570), white.CurPage.Size);
                Assert.Equal(FoldMode.Horizontal3, white.CurPage.Fold);
                Assert.Equal(TemplateNaviStep.None, white.TemplateNaviStep);
            }
            using (var portrait = new Template(PaperKind.A3, TemplateKind.ProP1).CreateProject())
            {
                Assert.Equal(new SizeF(2970, 4200), portrait.CurPage.Size);
                Assert.Equal(FoldMode.None, portrait.CurPage.Fold);
            }
            using (var navi = new Template(PaperKind.B5, TemplateKind.NaviL2OutsideB).CreateProject())
            {
                Assert.Equal(PaperKind.B5, navi.CurPage.PaperKind);
                Assert.True(navi.CurPage.IsLandscape);
                Assert.Equal(FoldMode.Horizontal2, navi.CurPage.Fold);
                Assert.Equal(TemplateNaviStep.Image, navi.TemplateNaviStep);
            }
        }

        [Fact]
        public void ThreeFoldTemplatesOfferNoB5()
        {
            // Three-fold templates leave B5 out of their paper choices, while a two-fold one keeps
            // it.
            Assert.DoesNotContain(PaperKind.B5, TemplateInfoAttribute.GetAttribute(TemplateKind.ProL3).SupportedPaperKinds);
            Assert.DoesNotContain(PaperKind.B5, TemplateInfoAttribute.GetAttribute(TemplateKind.WhiteL3).SupportedPaperKinds);
            Assert.Contains(PaperKind.B5, TemplateInfoAttribute.GetAttribute(TemplateKind.ProL2InsideA).SupportedPaperKinds);
        }
    }
}

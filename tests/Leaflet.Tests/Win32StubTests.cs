/*
 * Exercises helpers built on Windows shell and GDI calls: font lookup and the font combo box,
 * shell enumeration of a folder's contents delivered through a callback, item id lists for paths
 * and special folders, and stepping a sequential wizard form forward and back. Each test makes its
 * own objects; the enumeration test creates a temporary folder and always deletes it in finally.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TelbeRo.Common.Forms;
using TelbeRo.Common.Gdi;
using TelbeRo.Common.Shell;
using Xunit;

namespace Leaflet.Tests
{
    /// <summary>
    /// The project's Windows API callers, run on Linux against the stand-in in stubs/win32.
    /// </summary>
    public class Win32StubTests
    {
        [Fact]
        public void FontInfoKnowsEveryInstalledFamilyAndTheFontComboFillsWithThem()
        {
            // Only families with a Regular style are collected, since those are the names FontInfo
            // and the combo box are checked against.
            string[] families;
            using (var collection = new InstalledFontCollection())
                families = collection.Families.Where(f => f.IsStyleAvailable(FontStyle.Regular)).Select(f => f.Name).ToArray();
            Assert.NotEmpty(families);
            Assert.All(families, name => Assert.NotNull(FontInfo.GetFontInfo(name)));

            using (var box = new FontComboBoxEx())
            {
                box.UpdateFonts();
                // xUnit's Subset takes the superset first, so every regular family must appear
                // among the combo items, while the combo may list more.
                Assert.Subset(box.Items.Cast<object>().Select(o => o.ToString()).ToHashSet(), families.ToHashSet());
            }
        }

        /// <summary>
        /// A Control so the enumeration has a window to deliver its result through; Finish stores
        /// what it receives, and Result stays null until then.
        /// </summary>
        class Receiver : Control
        {
            internal FileInfos Result;
            internal void Finish(FileInfos infos) { Result = infos; }
        }

        [Fact]
        public void FileEnumerationListsTheFilesAndFoldersOfAFolderWithTheirNames()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(Path.Combine(dir, "写真"));
            File.WriteAllText(Path.Combine(dir, "メモ.txt"), "abc");
            File.WriteAllText(Path.Combine(dir, ".hidden"), "");
            File.WriteAllText(Path.Combine(dir, "a.zip"), "");
            try
            {
                using (var receiver = new Receiver())
                {
                    // Forces creation of the window handle before enumeration starts.
                    receiver.CreateControl();
                    var enumeration = new FileEnumeration();
                    enumeration.EnumeratsFile(Pidl.CreateFromFilePath(dir), receiver.Finish);
                    // Pumps messages with DoEvents up to 500 times, 10 ms apart (about 5 s), until
                    // Finish has set Result; if it never does, the next line fails with a null
                    // reference.
                    for (int i = 0; i < 500 && receiver.Result == null; i++)
                    {
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(10);
                    }

                    var infos = receiver.Result.OrderBy(f => f.DisplayName).ToArray();
                    // The hidden file and a.zip are absent from the list, and the text file's size
                    // of 3 comes from the three characters written.
                    Assert.Equal(new[] { "メモ.txt", "写真" }, infos.Select(f => f.DisplayName));
                    Assert.False(infos[0].IsFolder);
                    Assert.Equal(3L, infos[0].FileSize);
                    Assert.Equal("TXT ファイル", infos[0].FileType);
                    Assert.True(infos[1].IsFolder);
                    // Joining the folder's id list with the child's relative one yields the
                    // absolute path of the subfolder.
                    using (Pidl folder = Pidl.CreateFromFilePath(dir))
                    using (Pidl child = folder + infos[1].Pidl)
                        Assert.Equal(Path.Combine(dir, "写真"), child.PathName);
                }
                // A path that does not exist fails when the id list is built, and a file id list
                // cannot be opened as a shell folder; both report a COMException.
                Assert.Throws<System.Runtime.InteropServices.COMException>(() => Pidl.CreateFromFilePath(Path.Combine(dir, "none")));
                using (Pidl file = Pidl.CreateFromFilePath(Path.Combine(dir, "メモ.txt")))
                    Assert.Throws<System.Runtime.InteropServices.COMException>(() => file.CreateShellFolder());
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void PidlResolvesSpecialFoldersToTheirPaths()
        {
            // The expected desktop path is built from HOME.
            string home = Environment.GetEnvironmentVariable("HOME");
            using (Pidl desktop = Pidl.CreateFromSpecialFolder(Environment.SpecialFolder.Desktop))
            {
                Assert.True(desktop.IsDesktop);
                Assert.Equal(Path.Combine(home, "Desktop"), desktop.PathName);
            }
            using (Pidl documents = Pidl.CreateFromSpecialFolder(Environment.SpecialFolder.Personal))
                Assert.Equal(Environment.GetFolderPath(Environment.SpecialFolder.Personal), documents.PathName);
        }

        /// <summary>
        /// Each page id gets a fresh blank page filling the form; the internal members expose the
        /// protected page id and navigation calls to the test.
        /// </summary>
        class Wizard : SequentialNaviForm
        {
            protected override SequentialNaviPage CreatePage(int pageID)
            {
                return new SequentialNaviPage { Dock = DockStyle.Fill };
            }
            internal int Page => currentPageID;
            internal void Start() { ShowPage(0); }
            internal void Next() { OnNextButtonClicked(); }
            internal void Prev() { OnPrevButtonClicked(); }
        }

        [Fact]
        public void PageTransitionSlidesToTheNextPageAndBack()
        {
            using (var wizard = new Wizard())
            {
                // The transition area is set before the form is shown, so the slide between pages
                // has a fixed size.
                wizard.TransitionRect = new Rectangle(0, 0, 200, 150);
                wizard.Show();
                wizard.Start();
                wizard.Next();
                Assert.Equal(1, wizard.Page);
                wizard.Prev();
                Assert.Equal(0, wizard.Page);
            }
        }
    }
}

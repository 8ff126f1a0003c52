/*
 * Checks two file helpers using stub inputs. One is a thumbnailer registry that sends a path to
 * the thumbnailer registered for its extension. The other is the list-view comparer that orders
 * shell file entries. Each stub thumbnailer marks its output by bitmap width, so an assertion can
 * tell which one answered. List items carry a shell file record in their Tag, and the comparer
 * reads that record.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TelbeRo.Common.File;
using TelbeRo.Common.Forms;
using Xunit;
using ShellFileInfo = TelbeRo.Common.Shell.FileInfo;

namespace Leaflet.Tests
{
    public class CommonFileTests
    {
        /// <summary>
        /// Stub whose thumbnail is a Width x 1 bitmap, so the returned width names the stub that
        /// handled the call; with Throws set it fails instead.
        /// </summary>
        class FakeThumbnailer : IFileThumbnailer
        {
            internal string[] Exts;
            internal int Width;
            internal bool Throws;
            public string[] GetSupportedExts() => Exts;
            public Image CreateThumbnail(string filePath, Size thumbLimitSize, bool stretch)
            {
                if (Throws) throw new ArgumentException("broken");
                return new Bitmap(Width, 1);
            }
        }

        [Fact]
        public void ThumbnailersPickByExtensionIgnoringCaseAndGiveNullOnFailure()
        {
            var thumbnailers = new FileThumbnailers();
            thumbnailers.Add(new FakeThumbnailer { Exts = new[] { ".qlf", ".qgx" }, Width = 1 });
            thumbnailers.Add(new FakeThumbnailer { Exts = new[] { ".txt" }, Width = 2 });
            thumbnailers.Add(new FakeThumbnailer { Exts = new[] { ".dat" }, Throws = true });

            using (Image qlf = thumbnailers.CreateThumbnail("Leaflet.QLF", new Size(10, 10), false))
                Assert.Equal(1, qlf.Width);
            using (Image txt = thumbnailers.CreateThumbnail("b.txt", new Size(10, 10), false))
                Assert.Equal(2, txt.Width);
            // An extension no stub claims (.doc) and a thumbnailer that throws (.dat) both come
            // back as null rather than as an exception.
            Assert.Null(thumbnailers.CreateThumbnail("c.doc", new Size(10, 10), false));
            Assert.Null(thumbnailers.CreateThumbnail("d.dat", new Size(10, 10), false));
            // The registry also lists .jpg, which no stub registered, along with each extension of
            // a stub that registers several, such as .qgx.
            Assert.Contains(".jpg", thumbnailers.Extensions);
            Assert.Contains(".qgx", thumbnailers.Extensions);
        }

        static ListViewItem Item(string name, bool folder, long size)
        {
            // The attribute flag set when folder is true is what makes the comparer treat the
            // entry as a folder, as the sort results below require.
            var info = new ShellFileInfo { DisplayName = name, FileAttribute = folder ? 0x20000000u : 0u, FileSize = size };
            return new ListViewItem(name) { Tag = new FileListViewItemInfo { FileInfo = info } };
        }

        [Fact]
        public void ComparerPutsFoldersFirstThenSortsByColumn()
        {
            var items = new List<ListViewItem> { Item("x", false, 10), Item("b", true, 0), Item("y", false, 5), Item("z", false, 5), Item("a", true, 0) };

            var ascending = new ListViewItemComparer((int)FileListView.FileListCol.Filesize, SortOrder.Ascending, false, null);
            items.Sort(ascending.Compare);
            // Trace: folders a and b come first. Files y and z tie at size 5 and fall back to name
            // order, and x at 10 comes last.
            Assert.Equal(new[] { "a", "b", "y", "z", "x" }, items.Select(i => i.Text));

            var descending = new ListViewItemComparer((int)FileListView.FileListCol.Filesize, SortOrder.Descending, false, null);
            items.Sort(descending.Compare);
            // Descending reverses both the size order and the name tie-breaks (b before a, z
            // before y), yet folders still come first.
            Assert.Equal(new[] { "b", "a", "x", "z", "y" }, items.Select(i => i.Text));
        }
    }
}

/*
 * Produces a thumbnail bitmap for project files. It returns null for other extensions, loads the
 * file into a temporary Project and draws that project's current page, scaled to fit the size
 * limit. The project is disposed afterwards, and the bitmap is handed to the caller.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using TelbeRo.Common.File;
using TelbeRo.Cube.Leaflet.Draws;
using TelbeRo.Cube.Leaflet.Projects;

namespace TelbeRo.Cube.Leaflet.Forms
{
    /// <summary>
    /// リーフレットファイル（.qlf）の最初のページのサムネイルを作ります。
    /// </summary>
    internal class LeafletFileThumbnailer : IFileThumbnailer
    {
        public string[] GetSupportedExts()
        {
            return new string[] { Project.FileExt };
        }

        public Image CreateThumbnail(string filePath, Size thumbLimitSize, bool stretch)
        {
            if (!string.Equals(Path.GetExtension(filePath), Project.FileExt, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }
            using (var project = new Project())
            {
                ChunkSerializer.Unserialize(filePath, Project.FilePrefix, project);
                Page page = project.CurPage;

                // The page is fitted into the limit with its aspect ratio; without stretch it is never enlarged past its pixel size.
                Size pixel = page.SizeAsPixel;
                // The smaller ratio keeps the aspect. Example: a 200 by 200 limit and an 800 by
                // 1100 page give min(0.25, about 0.18), so the thumbnail is about 145 by 200.
                float ratio = Math.Min((float)thumbLimitSize.Width / pixel.Width, (float)thumbLimitSize.Height / pixel.Height);
                if (!stretch && ratio > 1f)
                {
                    ratio = 1f;
                }
                // At least 1 pixel each way, because a Bitmap cannot be zero wide or high.
                var bmp = new Bitmap(Math.Max((int)(pixel.Width * ratio), 1), Math.Max((int)(pixel.Height * ratio), 1));
                using (Graphics g = Graphics.FromImage(bmp))
                using (var projectToDevice = new Matrix())
                {
                    g.Clear(page.BackColor);
                    // Scale only, with no translation, because the page fills the bitmap from its
                    // origin.
                    projectToDevice.Scale(bmp.Width / page.Size.Width, bmp.Height / page.Size.Height);
                    using (Matrix deviceToProject = projectToDevice.Clone())
                    {
                        deviceToProject.Invert();
                        g.Transform = projectToDevice;
                        page.DrawObjects.Draw(new DrawArgs { G = g, Mode = DrawMode.Image, ProjectToDeviceMatrix = projectToDevice, DeviceToProjectMatrix = deviceToProject, });
                    }
                }
                return bmp;
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TelbeRo.Common.Forms
{
    /// <summary>
    /// 追加した画像も一緒に破棄するイメージリスト
    /// </summary>
    internal class DisposableImageList : IDisposable
    {
        /// <summary>
        /// Every image ever handed in. The ImageList may read an image again until its handle is
        /// created, so none is disposed before the list itself.
        /// </summary>
        private List<Image> images = new List<Image>();

        internal ImageList ImageList { get; } = new ImageList();

        internal void Add(Image image)
        {
            images.Add(image);
            ImageList.Images.Add(image);
        }

        internal void Replace(Image image, int index)
        {
            images.Add(image);
            ImageList.Images[index] = image;
        }

        #region IDisposable メンバ

        public void Dispose()
        {
            ImageList.Dispose();
            foreach (Image image in images)
            {
                image.Dispose();
            }
            images.Clear();
        }
        #endregion
    }
}

/*
 * Holds a mask bitmap, a hidden bitmap and the mask's position, and owns both bitmaps: Dispose
 * frees whichever are set and then resets all three values.
 */
using System;
using System.Security.Cryptography;
using TelbeRo.Cube.PaintLib.QGX.Dimension;

namespace TelbeRo.Cube.PaintLib.QGX.Image
{
    public class QMaskInfo : IDisposable
    {
        public virtual QDib MaskDib
        {
            get;
            set;
        }

        public virtual QDib HiddenDib
        {
            get;
            set;
        }

        public virtual QPoint MaskPos
        {
            get;
            set;
        }

        public QMaskInfo()
        {
            Init();
        }

        protected virtual void Init()
        {
            this.MaskDib = null;
            this.HiddenDib = null;
            this.MaskPos = new QPoint(0, 0);
        }

        #region IDisposable メンバ

        /// <summary>
        /// Because Init sets both bitmaps to null afterwards, a second Dispose finds nothing to
        /// free.
        /// </summary>
        public virtual void Dispose()
        {
            if (MaskDib != null)
            {
                this.MaskDib.Dispose();
            }

            if (HiddenDib != null)
            {
                this.HiddenDib.Dispose();
            }

            Init();
        }

        #endregion
    }
}

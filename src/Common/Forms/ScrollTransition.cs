using System;
using System.Drawing;
using System.Windows.Forms;
using TelbeRo.Common.Gdi;

namespace TelbeRo.Common.Forms
{
    /// <summary>
    /// 領域の表示を横にスクロールさせて切り替えるアニメーション
    /// </summary>
    /// <remarks>
    /// The constructor captures the area and covers it with a TransitionForm showing that
    /// picture. The caller then changes the owner's contents under the cover; Dispose captures
    /// the new picture, slides from the old to the new one and removes the cover.
    /// </remarks>
    internal class ScrollTransition : IDisposable
    {
        /// <summary>
        /// スクロールの方向。Rightは右へ進む(新しい表示が右から入る)、Leftはその逆。
        /// </summary>
        internal enum Direction
        {
            Left,
            Right
        }

        /// <summary>
        /// アニメーションの時間[ms]
        /// </summary>
        private const int Duration = 250;

        private Form owner;
        private Rectangle area;
        private Direction direction;
        private DibSection oldDib;
        private DibSection frameDib;
        private TransitionForm transitionForm;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="owner">アニメーションさせるフォーム</param>
        /// <param name="area">対象領域(ownerのクライアント座標)</param>
        /// <param name="direction">スクロールの方向</param>
        internal ScrollTransition(Form owner, Rectangle area, Direction direction)
        {
            this.owner = owner;
            this.area = area;
            this.direction = direction;

            oldDib = Capture();
            frameDib = oldDib.Clone();

            transitionForm = new TransitionForm(frameDib);
            transitionForm.Bounds = owner.RectangleToScreen(area);
            transitionForm.Show(owner);
            transitionForm.Update();
        }

        /// <summary>
        /// ownerの対象領域をDIBに写し取る。
        /// </summary>
        private DibSection Capture()
        {
            DibSection dib = new DibSection(area.Width, area.Height, 32);
            using (ClientDC dc = new ClientDC(owner.Handle))
            using (BitmapDC bitmapDC = new BitmapDC(dib.BitmapHandle))
            {
                bitmapDC.BitBlt(0, 0, area.Width, area.Height, dc, area.X, area.Y);
            }
            return dib;
        }

        #region IDisposable メンバ

        public void Dispose()
        {
            // The new page is painted now (children included), while the cover hides it.
            owner.Update();

            int width = area.Width;
            int height = area.Height;
            using (DibSection newDib = Capture())
            using (BitmapDC oldDC = new BitmapDC(oldDib.BitmapHandle))
            using (BitmapDC newDC = new BitmapDC(newDib.BitmapHandle))
            {
                int start = Environment.TickCount;
                int elapsed;
                do
                {
                    elapsed = Math.Min(Environment.TickCount - start, Duration);
                    // Eases out: quick at first, slowing down as the new picture arrives.
                    double t = (double)elapsed / Duration;
                    int offset = (int)(width * (1 - (1 - t) * (1 - t)));

                    // frameDib is selected only while the frame is built, because the
                    // TransitionForm selects it into its own DC to paint.
                    using (BitmapDC frameDC = new BitmapDC(frameDib.BitmapHandle))
                    {
                        if (direction == Direction.Right)
                        {
                            frameDC.BitBlt(0, 0, width - offset, height, oldDC, offset, 0);
                            frameDC.BitBlt(width - offset, 0, offset, height, newDC, 0, 0);
                        }
                        else
                        {
                            frameDC.BitBlt(offset, 0, width - offset, height, oldDC, 0, 0);
                            frameDC.BitBlt(0, 0, offset, height, newDC, width - offset, 0);
                        }
                    }
                    transitionForm.Refresh();
                }
                while (elapsed < Duration);
            }

            transitionForm.Close();
            transitionForm.Dispose();
            frameDib.Dispose();
            oldDib.Dispose();
        }
        #endregion
    }
}

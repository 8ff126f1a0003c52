/*
 * Keeps one balloon ToolTip per id, created on first use and reused afterwards, so showing the
 * same id again refreshes the existing balloon instead of adding another.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TelbeRo.Common.Forms.Balloons
{
    /// <summary>
    /// 画面に出す吹き出しを、<typeparamref name="T"/> の値ごとに管理します。
    /// </summary>
    /// <typeparam name="T">吹き出しの種類を表す列挙型</typeparam>
    internal class BalloonManager<T>
        where T : struct
    {
        private Dictionary<T, ToolTip> balloons = new Dictionary<T, ToolTip>();

        /// <summary>
        /// 吹き出しを control の location (control のクライアント座標) に数秒出します。同じ種類のものは出し直します。
        /// </summary>
        internal void Show(T id, Control control, Point location, string text)
        {
            ToolTip balloon;
            if (!this.balloons.TryGetValue(id, out balloon))
            {
                balloon = new ToolTip { IsBalloon = true };
                this.balloons.Add(id, balloon);
            }
            // The balloon stays up for 4000 milliseconds.
            balloon.Show(text, control, location, 4000);
        }
    }
}

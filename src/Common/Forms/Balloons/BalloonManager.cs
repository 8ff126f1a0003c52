namespace TelbeRo.Common.Forms.Balloons
{
    /// <summary>
    /// 画面に出す吹き出しを、<typeparamref name="T"/> の値ごとに管理します。
    /// </summary>
    /// <typeparam name="T">吹き出しの種類を表す列挙型</typeparam>
    internal class BalloonManager<T>
        where T : struct
    {
    }
}

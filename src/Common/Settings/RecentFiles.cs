namespace TelbeRo.Common.Settings
{
    /// <summary>
    /// 最近使ったファイルの一覧です。
    /// </summary>
    internal class RecentFiles
    {
    }
}

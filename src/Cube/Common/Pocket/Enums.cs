using System;
using System.ComponentModel.Design.Serialization;
using System.Resources;

namespace TelbeRo.Cube.Common.Pocket
{
    #region 列挙型
    /// <summary>ポケット種別</summary>
    internal enum PocketKind
    {
        /// <summary>Windowsデスクトップ(固定)</summary>
        Desktop = 0,
        /// <summary>フロッピー(固定)</summary>
        FloppyDisk,
        /// <summary>フォルダ</summary>
        Folder,
        /// <summary>デジタルカメラ</summary>
        DigitalCamera,
        /// <summary>Cube Memo</summary>
        CubeMemo,
        /// <summary>ドキュメント</summary>
        Document,
        /// <summary>コンピュータ</summary>
        Computer,
        /// <summary>ネットワーク</summary>
        Network,
    }

    /// <summary>ポケットの表示対象フラグ</summary>
    [Flags]
    internal enum PocketEnumFlag
    {
        /// <summary>ポケットのみ</summary>
        PocketOnly = 0,
        /// <summary>デスクトップ</summary>
        Desktop = 1,
        /// <summary>デジカメ</summary>
        DigitalCamera = 2,
        /// <summary>Cubeメモ</summary>
        CubeMemo = 4,
        /// <summary>ドキュメント</summary>
        Document = 8,
        /// <summary>コンピュータ</summary>
        Computer = 16,
        /// <summary>ネットワーク</summary>
        Network = 32,
        /// <summary>全て</summary>
        All = 63,
    }

    /// <summary>一括印刷サイズ種別</summary>
    internal enum IndexPrintPreset
    {
        /// <summary>A4 1列</summary>
        A4P_1 = 0,
        /// <summary>A4 2列</summary>
        A4P_2,
        /// <summary>A4 8列</summary>
        A4P_8,
        /// <summary>A4 15列</summary>
        A4P_15,
        /// <summary>A4 24列</summary>
        A4P_24,
        /// <summary>A5 1列</summary>
        A5P_1,
        /// <summary>A5 2列</summary>
        A5P_2,
        /// <summary>A5 8列</summary>
        A5P_8,
        /// <summary>A5 15列</summary>
        A5P_15,
        /// <summary>A5 24列</summary>
        A5P_24,
        /// <summary>B5 1列</summary>
        B5P_1,
        /// <summary>B5 2列</summary>
        B5P_2,
        /// <summary>B5 8列</summary>
        B5P_8,
        /// <summary>B5 15列</summary>
        B5P_15,
        /// <summary>B5 24列</summary>
        B5P_24,
    }
    #endregion
}

/*
 * Add appends to all three lists in one call, so one index names the same target in each. Clear
 * disposes every thumbnail before emptying the lists, and Dispose only calls Clear, so the object
 * can still be filled again afterwards.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TelbeRo.Cube.Common.Pocket
{
	/// <summary>
	/// サムネイル印刷する画像の一覧です。3つのリストは同じ順番で並びます。
	/// サムネイルはこのクラスが持ち、Clear と Dispose で破棄します。
	/// </summary>
	internal class PrintTargetInfos : IDisposable
	{
		/// <summary>サムネイル</summary>
		internal List<Image> ThumbnailList { get; } = new List<Image>();

		/// <summary>表示名</summary>
		internal List<string> DisplayNameList { get; } = new List<string>();

		/// <summary>ファイルのパス</summary>
		internal List<string> FilePathList { get; } = new List<string>();

		/// <summary>
		/// 印刷対象を追加します。
		/// </summary>
		internal void Add(string displayName, Image thumbnail, string filePath)
		{
			DisplayNameList.Add(displayName);
			ThumbnailList.Add(thumbnail);
			FilePathList.Add(filePath);
		}

		/// <summary>
		/// 印刷対象を空にします。
		/// </summary>
		internal void Clear()
		{
			foreach (Image image in ThumbnailList)
			{
				image.Dispose();
			}
			// The lists are emptied after disposing, so no disposed image stays reachable through
			// ThumbnailList.
			ThumbnailList.Clear();
			DisplayNameList.Clear();
			FilePathList.Clear();
		}

		public void Dispose()
		{
			Clear();
		}
	}
}

/*
 * Finds the memo folder and reads the note text stored for an image in it. Folder resolves a
 * CubeMemo subfolder under the first folder-kind pocket, or under the personal documents folder if
 * there is none. Every read of Folder also hides CubeMemo.txt. GetLink accepts only images that
 * sit directly in that folder and looks up their file name in CubeMemo.txt.
 */
using System;
using TelbeRo.Cube.Common.Pocket;
using System.IO;

namespace TelbeRo.Cube.Common
{
	class CubeMemo
	{
		#region internal static

		internal static string Folder
		{
			get
			{
				// May be empty when no base folder was found; HideCubeMemoTxt then does nothing.
				string folder = SearchFolder();
				HideCubeMemoTxt(folder);
				return folder;
			}
		}

		/// <summary>
		/// メモとして指定された画像ファイルの付属文字列を取得する
		/// </summary>
		/// <param name="imagePath">画像ファイルのフルパス</param>
		/// <returns>付属文字列。(※ブランクも可)</returns>
		internal static string GetLink(string imagePath)
		{
			try
			{
				string memoFolder = Folder;
				string path = Path.GetDirectoryName(imagePath);
				// Compares the image's directory with the memo folder, ignoring case. Any
				// exception yields an empty string.
				if (string.Compare(memoFolder, path, true) == 0)
				{
					return GetLink(memoFolder, Path.GetFileName(imagePath));
				}
			}
			catch (Exception)
			{
			}

			return "";
		}

		#endregion

		#region privare static

		private static string GetCubeMemoTxtPath(string memoFolder)
		{
			return Path.Combine(memoFolder, "CubeMemo.txt");
		}

		/// <summary>
		/// メモとして指定された画像ファイルの付属文字列を取得する
		/// </summary>
		/// <param name="memoFolder">メモフォルダ</param>
		/// <param name="imageFilename">メモしている画像ファイル名</param>
		/// <returns>付属文字列。(※ブランクも可)</returns>
		private static string GetLink(string memoFolder, string imageFilename)
		{
			string cubeMemoTxt = GetCubeMemoTxtPath(memoFolder);
			if (System.IO.File.Exists(cubeMemoTxt))
			{
				using (StreamReader sr = new StreamReader(cubeMemoTxt))
				{
					string line;
					while ((line = sr.ReadLine()) != null)
					{
						string[] items = line.Split(',');
						// Lines are split on every comma, and field 2 is matched ignoring case.
						// Field 3 is returned from the first matching line, so
						// "1,photo.jpg,abc,def" gives "abc" for photo.jpg.
						if (items.Length >= 3 && string.Compare(imageFilename, items[1], true) == 0)
						{
							return items[2];
						}
					}
				}
			}

			return "";
		}

		/// <summary>
		/// 最初のフォルダポケット（無ければマイドキュメント）の下の CubeMemo フォルダを返す
		/// </summary>
		private static string SearchFolder()
		{
			string folder = null;
			foreach (Pocket.Pocket pocket in Pocket.Pocket.GetPockets(PocketEnumFlag.PocketOnly))
			{
				if (pocket.Kind == PocketKind.Folder)
				{
					folder = pocket.Path;
					break;
				}
			}

			if (folder == null)
			{
				folder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			}

			if (folder != null && folder.Length > 0)
			{
				return Path.Combine(folder, "CubeMemo");
			}

			return "";
		}

		private static void HideCubeMemoTxt(string memoFolder)
		{
			try
			{
				if (!String.IsNullOrEmpty(memoFolder))
				{
					string cubeMemoTxt = GetCubeMemoTxtPath(memoFolder);
					if (System.IO.File.Exists(cubeMemoTxt))
					{
						FileAttributes fileAttributes = System.IO.File.GetAttributes(cubeMemoTxt);
						if ((fileAttributes & FileAttributes.Hidden) == 0)
						{
							// OR keeps the existing attributes, and the write happens only when
							// Hidden is missing.
							fileAttributes = fileAttributes | FileAttributes.Hidden;
							System.IO.File.SetAttributes(cubeMemoTxt, fileAttributes);
						}
					}
				}
			}
			catch (Exception)
			{
			}
		}

		#endregion
	}
}

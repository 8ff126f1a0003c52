using System;
using System.IO;

namespace TelbeRo.Cube.Common
{
	/// <summary>
	/// ソフト全体の設定です。CubeNet.ini（実行ファイルと同じフォルダー）から読みます。
	/// ファイルやキーがなければ既定値になります。
	/// </summary>
	static class Setting
	{
		/// <summary>
		/// 設定ファイル CubeNet.ini
		/// </summary>
		internal static IniFile CubeNetIni { get; } = new IniFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CubeNet.ini"));

		/// <summary>
		/// かんたんモード（[USER] EasyMode が 0 以外）。子ども向けのかなの多い文言になり、画面ショットのポケットを出しません。
		/// </summary>
		internal static bool EasyMode
		{
			get { return CubeNetIni.ReadInt("USER", "EasyMode", 0) != 0; }
		}

		/// <summary>
		/// 使用者の名前（[USER] UserName）。保存時の既定のファイル名に使います。
		/// </summary>
		internal static string UserName
		{
			get { return CubeNetIni.ReadString("USER", "UserName", ""); }
		}

		/// <summary>
		/// Next版（[USER] Next が 0 以外）。テンプレートのナビを出しません。
		/// </summary>
		internal static bool Next
		{
			get { return CubeNetIni.ReadInt("USER", "Next", 0) != 0; }
		}

		/// <summary>
		/// 素材フォルダーのパスを取得します（[PATH] Sozai、既定は実行ファイルのフォルダーの Sozai）。
		/// </summary>
		/// <param name="addSeparator">末尾にフォルダーの区切り文字を付けるか</param>
		internal static string GetSozaiPath(bool addSeparator)
		{
			string path = CubeNetIni.ReadString("PATH", "Sozai", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Sozai"));
			return addSeparator ? path.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar : path;
		}
	}
}

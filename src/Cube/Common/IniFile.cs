/*
 * Reads values from one INI file, scanning it line by line on every call with no cache. ReadString
 * keeps track of whether the current line lies in the wanted section and returns the first
 * matching key there. ReadInt parses that string.
 */
using System;
using System.IO;
using System.Text;

namespace TelbeRo.Cube.Common
{
	/// <summary>
	/// INIファイルを読むクラスです。
	/// 読むたびにファイルを開くので、ほかのプログラムが書き換えた値もそのまま読めます。
	/// </summary>
	class IniFile
	{
		string path;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="path">INIファイルのパス</param>
		internal IniFile(string path)
		{
			this.path = path;
		}

		/// <summary>
		/// 文字列を読みます。ファイル・セクション・キーがなければ既定値を返します。
		/// セクション名とキー名は大文字小文字を区別せず、値の前後の空白と囲みの引用符は除きます。
		/// </summary>
		internal string ReadString(string section, string key, string def)
		{
			if (!System.IO.File.Exists(path))
			{
				return def;
			}
			// BOMのないファイルは日本語WindowsのANSI(Shift_JIS)として読む
			bool inSection = false;
			foreach (string line in System.IO.File.ReadAllLines(path, Encoding.GetEncoding(932)))
			{
				string text = line.Trim();
				if (text.StartsWith("[") && text.EndsWith("]"))
				{
					// Every header resets inSection, so a key only matches under the latest
					// header.
					inSection = string.Compare(text.Substring(1, text.Length - 2).Trim(), section, true) == 0;
					continue;
				}
				int eq = text.IndexOf('=');
				// eq > 0 skips lines with no '=' and lines that start with '='. The first match
				// wins, so a repeated key keeps its first value.
				if (inSection && eq > 0 && string.Compare(text.Substring(0, eq).Trim(), key, true) == 0)
				{
					string value = text.Substring(eq + 1).Trim();
					// Only matching quotes are removed: "abc" becomes abc, while "abc' stays as it
					// is.
					if (value.Length >= 2 && (value[0] == '"' || value[0] == '\'') && value[value.Length - 1] == value[0])
					{
						value = value.Substring(1, value.Length - 2);
					}
					return value;
				}
			}
			return def;
		}

		/// <summary>
		/// 整数を読みます。キーがないか数値でなければ既定値を返します。
		/// </summary>
		internal int ReadInt(string section, string key, int def)
		{
			int value;
			// The empty default from ReadString fails TryParse, so a missing key yields def.
			return int.TryParse(ReadString(section, key, ""), out value) ? value : def;
		}
	}
}

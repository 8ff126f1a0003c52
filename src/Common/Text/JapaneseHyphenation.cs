using System;
using System.Collections.Generic;
using System.Linq;

namespace TelbeRo.Common.Text
{
	/// <summary>
	/// 禁則処理の判断をおこなうクラス。
	/// </summary>
	internal class JapaneseHyphenation
	{

		private static volatile JapaneseHyphenation defaultInstance = null;
		private static Object syncRoot = new Object();

		/// <summary>
		/// JapaneseHyphenationクラス。
		/// </summary>
		internal static JapaneseHyphenation Default
		{
			get
			{
				if (defaultInstance == null)
				{
					lock (syncRoot)
					{
						if (defaultInstance == null)
						{
							defaultInstance = new JapaneseHyphenation(",）)]｝、〕〉》」』】〙〗〟’”｠»，ヽヾーァィゥェォッャュョヮヵヶぁぃぅぇぉっゃゅょゎゕゖㇰㇱㇲㇳㇴㇵㇶㇷㇸㇹㇺㇻㇼㇽㇾㇿ々〻‐゠–〜?!‼⁇⁈⁉・･:;。.", "");
						}
					}
				}
				return defaultInstance;
			}
		}

		private HashSet<char> prohibitLineBreakBefore = new HashSet<char>();
		private HashSet<char> prohibitLineBreakAfter = new HashSet<char>();

		/// <summary>
		/// このクラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="prohibitLineBreakBefore">行頭禁則文字のリスト。</param>
		/// <param name="prohibitLineBreakAfter">行末禁則文字のリスト。</param>
		internal JapaneseHyphenation(string prohibitLineBreakBefore, string prohibitLineBreakAfter)
		{
			foreach (char c in prohibitLineBreakBefore)
			{
				this.prohibitLineBreakBefore.Add(c);
			}

			foreach (char c in prohibitLineBreakAfter)
			{
				this.prohibitLineBreakAfter.Add(c);
			}
		}

		/// <summary>
		/// 指定した文字が行頭禁則文字かどうかを判断します。
		/// </summary>
		/// <param name="c">判断する文字。</param>
		/// <returns>
		///   指定した文字が行頭禁則文字であれば <c>true</c>、そうでなければ <c>false</c>。
		/// </returns>
		internal bool IsProhibitLineBreakBefore(char c)
		{
			return prohibitLineBreakBefore.Contains(c);
		}

		/// <summary>
		/// Determines whether the specified character prohibits a line break after it.
		/// </summary>
		/// <param name="c">The Japanese character to check.</param>
		/// <returns>
		/// 	<c>true</c> if the specified character is a Kinsoku character; otherwise, <c>false</c>.
		/// </returns>
		internal bool IsProhibitLineBreakAfter(char c)
		{
			return prohibitLineBreakAfter.Contains(c);
		}
	}
}

/*
 * Keeps a project's pages and disposes them together; a new list starts with one blank page.
 */
using System;
using System.Collections.Generic;

namespace TelbeRo.Cube.Leaflet.Projects
{
	/// <summary>
	/// プロジェクトのページの一覧。新しい一覧は白紙のページを1枚持つ。
	/// </summary>
	internal class Pages : List<Page>, IDisposable
	{
		internal Pages()
		{
			this.Add(new Page());
		}

		/// <summary>
		/// すべてのページを破棄して、一覧を空にする。
		/// </summary>
		internal void DisposeAllElements()
		{
			foreach (Page page in this)
				page.Dispose();
			this.Clear();
		}

		public void Dispose()
		{
			// After disposal the list is empty, not reset to the single page a new list has.
			this.DisposeAllElements();
		}
	}
}

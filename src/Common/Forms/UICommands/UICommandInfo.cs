/*
 * Holds, for one command value T, the handlers that update its menu or toolbar item and that run
 * it. InvokeUpdate lends the shared ToolStripItemUIUpdater the item for the length of the Update
 * call, so handlers set its state through IUIUpdater alone. InvokePreview runs Execute with
 * preview true only when previewing is allowed; InvokeExecute runs it with preview false.
 */
using System;
using System.Windows.Forms;

namespace TelbeRo.Common.Forms.UICommands
{
	/// <summary>
	/// コマンドの状態を更新する処理です。
	/// </summary>
	internal delegate void UpdateHandler<T>(T cmd, IUIUpdater updater);

	/// <summary>
	/// コマンドを実行する処理です。preview が true のときはプレビューとして実行します。
	/// </summary>
	internal delegate void ExecuteHandler<T>(T cmd, object sender, EventArgs e, bool preview);

	/// <summary>
	/// コマンドの項目の状態を設定します。
	/// </summary>
	internal interface IUIUpdater
	{
		bool Enabled { set; }
		bool Checked { set; }
		bool Visible { set; }
		string Text { set; }
	}

	/// <summary>
	/// ひとつのコマンドの実行と更新の処理を保持します。
	/// </summary>
	internal class UICommandInfo<T>
	{
		internal T UICommand { get; set; }

		internal bool CanPreview { get; set; }

		internal event ExecuteHandler<T> Execute;

		internal event UpdateHandler<T> Update;

		/// <summary>
		/// 項目の状態を更新します。
		/// </summary>
		internal void InvokeUpdate(ToolStripItem item)
		{
			if (Update != null)
			{
				// The shared updater points at this item only during the call and is cleared
				// afterwards, so it keeps no reference to the item.
				ToolStripItemUIUpdater.Instance.Item = item;
				Update(UICommand, ToolStripItemUIUpdater.Instance);
				ToolStripItemUIUpdater.Instance.Item = null;
			}
		}

		/// <summary>
		/// プレビューできるコマンドならプレビューとして実行し、true を返します。
		/// </summary>
		internal bool InvokePreview(object sender, EventArgs e)
		{
			// A result of false tells the caller that no preview ran.
			if (!CanPreview || Execute == null)
			{
				return false;
			}
			Execute(UICommand, sender, e, true);
			return true;
		}

		/// <summary>
		/// コマンドを実行します。
		/// </summary>
		internal void InvokeExecute(object sender, EventArgs e)
		{
			if (Execute != null)
			{
				Execute(UICommand, sender, e, false);
			}
		}
	}
}

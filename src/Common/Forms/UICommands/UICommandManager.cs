using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TelbeRo.Common.Forms.UICommands
{
	/// <summary>
	/// This is a class to manage UI commands of type which is an enum written based upon the class UICommandType.
	/// </summary>
	/// <typeparam name="T">The type that inherits an enum type.</typeparam>
    internal class UICommandManager<T>
        where T : struct
    {
		/// <summary>
		/// Event that occurs when the Preview operation is cancelled.
		/// </summary>
        internal event Action PreviewCancel;
        private bool previewed;

		/// <summary>
		/// Event that occurs before executing all items.
		/// </summary>
        internal event Func<bool> PreExecute;

		/// <summary>
		/// Initializes a new instance of the UICommandManager class.
		/// </summary>
        internal UICommandManager()
        {
			// Maps the name of each enumerated constant to its value.
            foreach(var enumName in typeof(T).GetEnumNames()) {
                // Lets a Tag holding a command's name string resolve to its value.
                T parse;
                if(Enum.TryParse(enumName, out parse)) {
                    uiCommandStringToValueMap.Add(enumName, parse);
                }
            }
        }

		/// <summary>
		/// Sets the execution and update (force update) processing for the specified single command.
		/// </summary>
		/// <param name="cmd">The command for which the execution processing is set.</param>
		/// <param name="update">The event handler that is executed when updating the items.</param>
		/// <param name="execute">The event handler that is executed when executing the item.</param>
		/// <param name="canPreview">The value from which it is judged whether to execute the preview.</param>
		internal void AddCommandInfo(T cmd, UpdateHandler<T> update, ExecuteHandler<T> execute, bool canPreview)
        {
            UICommandInfo<T> cmdInfo = new UICommandInfo<T>();
            cmdInfo.UICommand = cmd;
            if(execute != null) {
                cmdInfo.Execute += execute;
            }
            if(update != null) {
                cmdInfo.Update += update;
            }
            cmdInfo.CanPreview = canPreview;

            // Dictionary.Add throws ArgumentException when the same command is registered twice,
            // including through overlapping ranges.
            this.uiCommandInfos.Add(cmd, cmdInfo);
        }

		/// <summary>
		/// Sets the execution and update (force update) processing for the specified range of command.
		/// </summary>
		/// <param name="cmdFirst">The first command of a range of commands.</param>
		/// <param name="cmdLast">The last command of a range of commands.</param>
		/// <param name="update">The event handler that is executed when updating the items.</param>
		/// <param name="execute">The event handler that is executed when executing the item.</param>
		/// <param name="canPreview">The value from which it is judged whether to execute the preview.</param>
		internal void AddCommandInfo(T cmdFirst, T cmdLast, UpdateHandler<T> update, ExecuteHandler<T> execute, bool canPreview)
        {
            // Convert.ChangeType throws OverflowException if the enum value does not fit in int.
            var first = (int)Convert.ChangeType(cmdFirst, typeof(int));
            var last = (int)Convert.ChangeType(cmdLast, typeof(int));
            // The range is inclusive and walks every integer between the two values. Values with
            // no enum name still get an entry, and cmdFirst greater than cmdLast adds nothing.
            for(int cmd = first; cmd <= last; ++cmd) {
                this.AddCommandInfo((T)Enum.ToObject(typeof(T), cmd), update, execute, canPreview);
            }
        }

		/// <summary>
		/// Sets up to use this class to control the specified toolstrip with the updating event function and executing event function.
		/// </summary>
		/// <param name="menuStrip">The target menu that is controlled by this class.</param>
		internal void SetupMenuStrip(MenuStrip menuStrip)
        {
            this.SetupItems(menuStrip.Items);
        }

		/// <summary>
		/// Sets up to use this class to control the specified toolstrip with the updating event function and executing event function.
		/// </summary>
		/// <param name="context">The target context menu that is controlled by this class.</param>
		internal void SetupContextMenuStrip(ContextMenuStrip context)
        {
            // A context menu updates its items each time it opens.
            context.Opening += this.dropDownItem_DropDownOpening;
            context.Closed += this.dropDownItem_DropDownClosed;
            this.SetupItems(context.Items);
        }

		/// <summary>
		/// Sets up to use this class to control the specified toolstrip with the updating event function and executing event function.
		/// </summary>
		/// <param name="toolStrip">The target tool strip that is controlled by this class.</param>
		internal void SetupToolStrip(ToolStrip toolStrip)
        {
            this.SetupItems(toolStrip.Items);
        }

		/// <summary>
		/// Updates the items on the specified ToolStrip using the settings of this class.
		/// </summary>
		/// <param name="toolStrip">The target tool strip that is updated by this class.</param>
		internal void UpdateToolStripItems(ToolStrip toolStrip)
        {
            // Only the top-level items of a visible strip are updated here. Drop-down children are
            // updated when their menu opens.
            if(toolStrip.Visible) {
                foreach(ToolStripItem item in toolStrip.Items) {
                    var cmdInfo = item.Tag as UICommandInfo<T>;
                    if(cmdInfo != null) {
                        cmdInfo.InvokeUpdate(item);
                    }
                }
            }
        }

		// Sets up the items in the specified collection based on this manager's information.
        internal void SetupItems(ToolStripItemCollection items)
        {
            foreach(ToolStripItem item in items) {
                this.SetupItem(item);
            }
        }

		// Sets up the specified item based on this manager's information.
		internal void SetupItem(ToolStripItem item)
        {
            var splitButton = item as ToolStripSplitButton;
            UICommandInfo<T> cmdInfo = null;

            if(splitButton != null) {
                if(splitButton.HasDropDownItems) {
                    splitButton.DropDownOpening += this.dropDownItem_DropDownOpening;
                    splitButton.DropDownClosed += this.dropDownItem_DropDownClosed;
                    this.SetupItems(splitButton.DropDownItems);
                }

                // A Tag that already holds UICommandInfo means this item was set up before, so
                // handlers are not attached twice.
                if(splitButton.Tag is UICommandInfo<T>) {
                    // Not processing
                } else if(this.TryGetUICommandInfoFromTag(splitButton.Tag, out cmdInfo)) {
                    splitButton.Tag = cmdInfo;
                    // Only the button part executes the command. The arrow just opens the
                    // drop-down, and split buttons get no hover preview.
                    splitButton.ButtonClick += this.dropDownItem_Click;
                }
            } else {
                var menuItem = item as ToolStripDropDownItem;
                if(menuItem != null) {
                    if(menuItem.HasDropDownItems) {
                        menuItem.DropDownOpening += this.dropDownItem_DropDownOpening;
                        menuItem.DropDownClosed += this.dropDownItem_DropDownClosed;
                        this.SetupItems(menuItem.DropDownItems);

                        // A menu item with sub-items gets its Tag resolved but no Click handler,
                        // so it does not run a command itself.
                        if(menuItem.Tag != null && !(menuItem.Tag is UICommandInfo<T>)) {
                            if(this.TryGetUICommandInfoFromTag(menuItem.Tag, out cmdInfo)) {
                                menuItem.Tag = cmdInfo;
                            }
                        }
                    } else {
                        this.SetupItemTag(menuItem);
                    }
                }

                // ToolStripButton is not a ToolStripDropDownItem, so it is handled separately
                // here.
                var button = item as ToolStripButton;
                if(button != null) {
                    this.SetupItemTag(button);
                }
            }
        }

		// Sets up the Tag property of the specified item.
		private void SetupItemTag(ToolStripItem item)
        {
            UICommandInfo<T> cmdInfo;

            if(item.Tag is UICommandInfo<T>) {
                // Not processing
            } else if(this.TryGetUICommandInfoFromTag(item.Tag, out cmdInfo)) {
                item.Tag = cmdInfo;
                item.Click += this.dropDownItem_Click;
                item.MouseEnter += this.dropDownItem_MouseEnter;
                item.MouseLeave += this.dropDownItem_MouseLeave;
            }
        }

		// Event handler at the time when dropping down the dropdown-item opened.
		private void dropDownItem_DropDownOpening(object sender, EventArgs e)
        {
            this.ProcDropDownItems(sender, (item, cmdInfo) => {
                cmdInfo.InvokeUpdate(item);
            });
        }

		// Event handler at the time when dropping down the dropdown-item is closed.
		private void dropDownItem_DropDownClosed(object sender, EventArgs e)
        {
            this.ProcDropDownItems(sender, (item, cmdInfo) => {
                // Every command item is enabled again after the menu closes, whatever its update
                // set.
                item.Enabled = true;
            });
        }

		// Executes the specified processing for each items in the dropdown-items of the specified "sender" object.
        private void ProcDropDownItems(object sender, Action<ToolStripItem, UICommandInfo<T>> action)
        {
            ToolStripItemCollection dropDownItems = null;

            var menu = sender as ToolStripDropDownItem;
            if(menu != null) {
                dropDownItems = menu.DropDownItems;
            } else {
                var cms = sender as ContextMenuStrip;
                if(cms != null) {
                    dropDownItems = cms.Items;
                }
            }

            // sender is a ToolStripDropDownItem or a ContextMenuStrip, since these handlers are
            // only attached to those.
            foreach(var item in dropDownItems) {
                var menuItem = item as ToolStripItem;
                if(menuItem != null) {
                    var cmdInfo = menuItem.Tag as UICommandInfo<T>;
                    if(cmdInfo != null) {
                        action.Invoke(menuItem, cmdInfo);
                    }
                }
            }
        }

		// Event handler at the time when the mouse cursor enters item.
		private void dropDownItem_MouseEnter(object sender, EventArgs e)
        {
            UICommandInfo<T> cmdInfo;
            if(this.TryGetUICommandInfoFromSender(sender, out cmdInfo)) {
                // previewed is set only when a preview actually ran, so MouseLeave raises
                // PreviewCancel only after a real preview.
                if(cmdInfo.InvokePreview(sender, e)) {
                    this.previewed = true;
                }
            }
        }

		// Event handler at the time when the mouse cursor leaves item.
		private void dropDownItem_MouseLeave(object sender, EventArgs e)
        {
            this.InvokePreviewCancel();
        }

		// Event handler that is executed when the item is clicked.
		private void dropDownItem_Click(object sender, EventArgs e)
        {
            UICommandInfo<T> cmdInfo;
            if(this.TryGetUICommandInfoFromSender(sender, out cmdInfo)) {
                // Any preview is cancelled before the real command runs.
                this.InvokePreviewCancel();
                if(this.PreExecute != null) {
                    // If PreExecute has several handlers, only the last one's result counts.
                    // Returning false skips the command.
                    if(!this.PreExecute()) {
                        return;
                    }
                }
                cmdInfo.InvokeExecute(sender, e);
            }
        }

		#region Fetching value methods

        /// <summary>
        /// Tag is resolved in this order: a UICommandInfo itself, then a T value registered with
        /// AddCommandInfo, then the name of a T value. A null or unmatched tag gives false.
        /// </summary>
        bool TryGetUICommandInfoFromTag(object tag, out UICommandInfo<T> cmdInfo)
        {
            // -UICommandInfo type
            cmdInfo = (tag as UICommandInfo<T>);
            if(cmdInfo != null) {
                return true;
            }

            // -uiCommandInfos
            if(tag is T) {
                return uiCommandInfos.TryGetValue((T)tag, out cmdInfo);
            }
			
            // -uiCommandStringToValueMap
            var str = tag as string;
            T val;
            if(str != null && uiCommandStringToValueMap.TryGetValue(str, out val)) {
                return this.uiCommandInfos.TryGetValue(val, out cmdInfo);
            }
			
            return false;
        }

		// Fetch the cmdInfo or null from sender.
		bool TryGetUICommandInfoFromSender(object sender, out UICommandInfo<T> cmdInfo)
        {
			cmdInfo = null;

            var item = sender as ToolStripItem;
            if(item != null) {
                // -UICommandInfo type
                cmdInfo = item.Tag as UICommandInfo<T>;
                if(cmdInfo != null) {
                    return true;
                }
            }
			
            return false;
        }

		#endregion
  
        #region Private members

        private void InvokePreviewCancel()
        {
            // The flag is cleared before the event is raised, so each preview is cancelled at most
            // once.
            if(this.previewed) {
                this.previewed = false;
                if(this.PreviewCancel != null) {
                    this.PreviewCancel();
                }
            }
        }

        private Dictionary<T, UICommandInfo<T>> uiCommandInfos
            = new Dictionary<T, UICommandInfo<T>>();

        private Dictionary<string, T> uiCommandStringToValueMap
            = new Dictionary<string, T>();

        #endregion
    }
}

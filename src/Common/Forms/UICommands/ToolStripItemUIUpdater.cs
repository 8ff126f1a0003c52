/*
 * Single shared adapter that forwards IUIUpdater writes to whichever ToolStripItem is currently in
 * Item. Callers set Item first and then the properties; while Item is null, every write is
 * ignored.
 */
using System.Windows.Forms;

namespace TelbeRo.Common.Forms.UICommands
{
	class ToolStripItemUIUpdater : IUIUpdater
	{
		static ToolStripItemUIUpdater instance = new ToolStripItemUIUpdater();
		ToolStripItemUIUpdater()
		{ }
		internal static ToolStripItemUIUpdater Instance
		{
			get { return instance; }
		}

		/// <summary>
		/// Item is one shared slot, so assigning it retargets every later write through Instance.
		/// </summary>
		internal ToolStripItem Item{ set; get; }

		#region IUIUpdater メンバ

		public bool Enabled
		{
			set
			{
				if (Item != null)
				{
					Item.Enabled = value;
				}
			}
		}

		public bool Checked
		{
			set
			{
				// Checked reaches only menu items and buttons; other item types keep their state.
				if (Item != null)
				{
					ToolStripMenuItem menu = Item as ToolStripMenuItem;
					if (menu != null)
					{
						menu.Checked = value;
					}
					else
					{
						ToolStripButton button = Item as ToolStripButton;
						if (button != null)
						{
							button.Checked = value;
						}
					}
				}
			}
		}

		public bool Visible
		{
			set
			{
				if (Item != null)
				{
					Item.Visible = value;
				}
			}
		}

		public string Text
		{
			set
			{
				if (Item != null)
				{
					Item.Text = value;
				}
			}
		}

		#endregion
	}
}

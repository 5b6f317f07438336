/*
 * Adds an item named by menuName to a menu item's drop-down; clicking that item shows a fixed
 * message box.
 */
using System;
using System.Windows.Forms;

namespace HostPing
{
	/// <summary>
	/// Handle all actions from the top menu
	/// </summary>
	public class LocalHosts
		{
			private String       mMenuName    = "";
		
			public LocalHosts()
			{
			}

			public void AppendMenuEntry(ToolStripMenuItem tsmi, String menuName)
			{
				mMenuName = menuName;
				// Adding a string to a menu item's drop-down creates a ToolStripMenuItem, which is
				// what makes this cast hold.
				ToolStripMenuItem subItem = (ToolStripMenuItem)(tsmi.DropDown.Items.Add(this.mMenuName));
				subItem.Click += new System.EventHandler(this.addedToolStripMenuItem_Click);
			}

			private void addedToolStripMenuItem_Click(object sender, System.EventArgs e)
			{
				MessageBox.Show("Menu selected");
			}
		}
}

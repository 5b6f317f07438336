using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace HostPing
{
	/// <summary>
	/// Class for managing the LocalHosts
	/// This should be a Singleton, because it's capable for holding over 
	/// multiple instances of this application.
	/// 
	/// As long as we have only one instance, we are ok.
	/// </summary>
	public class LocalHostsContainer
	{
		private System.Windows.Forms.ListView     mListView;
		private Dictionary<String, LocalHosts> mLocalHosts = null;
		/// <summary>
		/// The drop-down is found by its item name mDropDownMenuEntry; the cast fails if that item
		/// is not a ToolStripMenuItem.
		/// </summary>
		private MenuStrip                             mCms = null;
		private String                 mDropDownMenuEntry = "";


		public LocalHostsContainer(MenuStrip cms, System.Windows.Forms.ListView listView, String dropDownMenuEntry)
		{
			this.mLocalHosts           = new Dictionary<String, LocalHosts>();
			this.mCms                  = cms;
			this.mListView             = listView;
			this.mDropDownMenuEntry    = dropDownMenuEntry;
		}

		public Dictionary<String, LocalHosts> localHosts
		{ get { return this.mLocalHosts; } }

		/// <summary>
		/// A duplicate key is ignored, so neither a second menu entry nor an exception is produced.
		/// </summary>
		public void Add(String key, LocalHosts localHosts)
		{
			if (!this.mLocalHosts.ContainsKey(key))
			{
				this.mLocalHosts.Add(key,localHosts);
				localHosts.AppendMenuEntry((ToolStripMenuItem)(this.mCms.Items[mDropDownMenuEntry]), key);
			}
		}

		public void RebuildMenu()
		{
			try
			{
				ToolStripMenuItem tsmItem = (ToolStripMenuItem)(this.mCms.Items[mDropDownMenuEntry]);

				// Clears the drop-down before adding items again, so repeated rebuilds do not
				// duplicate entries.
				tsmItem.DropDownItems.Clear();
				
				foreach (KeyValuePair<String, LocalHosts> kvp in mLocalHosts)
				{
					kvp.Value.AppendMenuEntry(tsmItem,kvp.Key);
				}
			}
			catch (Exception e)
			{
				Logger.Prepare(e, "local mHosts");
				Logger.Show(LoggerNotification.isMsgConsole);
				// Logged and shown first, then thrown again to the caller.
				throw e;
			}
		}

		#region serialization
		public void Save()
		{
		}

		public void Load()	
		{
		}
		#endregion
	}
}

/*
 * Keeps user-defined remote commands keyed by menu name, shows each as an item under one named
 * drop-down of a context menu, and stores them all in a single application setting. The container
 * owns the dictionary and drives menu building, while each RemoteCommand owns its own menu item;
 * when that item is clicked, the command reads the host from the selected list view rows and runs
 * through Wmi with stored or prompted credentials. The saved form has two levels: commands are
 * joined by ";;" and the fields of one command by "^", with the password encrypted for the current
 * user. Every add casts the drop-down entry to a ToolStripMenuItem, so the context menu must
 * already hold that entry before Load runs. RemoteProperties separately gathers
 * Win32_OperatingSystem values from a given management scope.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Management;
using System.Security.Cryptography;

namespace HostPing
{
    /// <summary>
    /// this class manages addition, building and saving of RemoteCommands.
    /// 27.06.2012
    /// </summary>
    public class RemoteCommandsContainer
    {
        private ListView mListView;
        /// <summary>
        /// Keyed by menu name, and the key is also the text shown on the item, because
        /// AppendMenuEntry renames the command to the key it is given.
        /// </summary>
        private Dictionary<string, RemoteCommand> mRemoteCommands = null;
        private ContextMenuStrip mCms = null;
        /// <summary>
        /// Key into mCms.Items naming the drop-down that receives every command entry.
        /// </summary>
        private string mDropDownMenuEntry = "";

        public RemoteCommandsContainer(ContextMenuStrip cms, ListView listView, string dropDownMenuEntry)
        {
          mRemoteCommands = new Dictionary<string, RemoteCommand>();
          mCms = cms;
          mListView = listView;
          mDropDownMenuEntry = dropDownMenuEntry;
        }

        /// <summary>
        /// Returns the live dictionary itself, so changes made through it do not touch the menu
        /// until RebuildMenu runs.
        /// </summary>
        public Dictionary<string, RemoteCommand> remoteCommands
        { 
          get { return mRemoteCommands; }
        }
        /// <summary>
        /// additionally adds the entry to the menu as a RemoteCommand
        /// </summary>
        public void Add(string key, RemoteCommand remoteCommand)
        {
          // A new key gets its own menu entry. For an existing key, the incoming values are copied
          // into the stored object, so its menu item and click handler stay in place and only the
          // tooltip may change.
          if (!mRemoteCommands.ContainsKey(key))
          {
            mRemoteCommands.Add(key, remoteCommand);
            remoteCommand.AppendMenuEntry((ToolStripMenuItem)mCms.Items[mDropDownMenuEntry], key);
          }
          else
          {   // if it already exists this new value will be added!
            mRemoteCommands[key].Copy(remoteCommand);
          }
        }
       
        /// <summary>
        /// use this methot at the beginning appends the entry to the menu as a RemoteCommand
        /// </summary>
        public void InitialAdd(string key, RemoteCommand remoteCommand)
        {
          // Unlike Add, a duplicate key is ignored and the stored command keeps its values.
          if (!mRemoteCommands.ContainsKey(key))
          {
            mRemoteCommands.Add(key, remoteCommand);
            remoteCommand.AppendMenuEntry((ToolStripMenuItem)mCms.Items[mDropDownMenuEntry], key);
          }
        }

        /// <summary>
        /// rebuilds the complete context menu drop down customize plugins
        /// </summary>
        public void RebuildMenu()
        {
          try
          {
            // Clear removes the items from the drop-down. Each command then creates a fresh item
            // through AppendMenuEntry, which first disposes the item it held before.
            ToolStripMenuItem tsmi = (ToolStripMenuItem)mCms.Items[mDropDownMenuEntry];
            tsmi.DropDownItems.Clear();

            foreach (KeyValuePair<string, RemoteCommand> pair in mRemoteCommands)
            {
              pair.Value.AppendMenuEntry(tsmi, pair.Key);
            }
          }
          catch (Exception ex)
          {
            Logger.Prepare(ex, "local mHosts");
            Logger.Show(LoggerNotification.isMsgConsole);
            throw ex;
          }
        }

        public void Save()
        {
            // The array is sized to the count up front and filled in dictionary enumeration order,
            // which becomes the saved order.
            string[] saves = new string[mRemoteCommands.Count];
            int i = 0;
            try
            {
              foreach (KeyValuePair<string, RemoteCommand> pair in mRemoteCommands)
              {
                saves[i] = pair.Value.Concatenate();
                i++;
              }
              // Two commands give "A^x^true^^^;;B^y^false^u^...^tip". This assigns the setting in
              // memory but does not write it to disk.
              Properties.Settings.Default.RemoteCommands = string.Join(";;", saves);
            }
            catch (Exception ex)
            {
              Logger.Prepare(ex, "local mHosts");
              Logger.Show(LoggerNotification.isMsgConsole);
              throw ex;
            }
        }
        /// <summary>
        /// this method loads the persisted list of RemoteCommandsContainers from the config file
        /// </summary>
        public void Load()
        {
            // Splitting drops empty pieces, so an empty setting loads nothing and a trailing ";;"
            // adds no entry. For example, "Ping^ping -n 1^true^^^;;" yields one entry.
            string[] savedEntries, remoteCommandEntries;

            // this is the separator between the saved remote commands.
            savedEntries = new string[] { ";;" };

            // each entry holds the parameters of one remote command
            remoteCommandEntries = Properties.Settings.Default.RemoteCommands.Split(savedEntries, StringSplitOptions.RemoveEmptyEntries);
            try
            {
              // First, let the remote command read it's information from the delimited string.
              for (int j = 0; j < remoteCommandEntries.Length; j++)
              {
                // Starts with empty values; Seperate then overwrites every stored field from the
                // entry.
                RemoteCommand remoteCommand = new RemoteCommand(mCms, mListView, "", "", "");
                remoteCommand.Seperate(remoteCommandEntries[j]);
                // Entries with an empty name, or a name already loaded, are skipped, so the first
                // of two duplicates wins. Add appends each entry, and RebuildMenu below rebuilds
                // the whole drop-down from the dictionary.
                if ((remoteCommand.menuName.Length > 0) && (!mRemoteCommands.ContainsKey(remoteCommand.menuName)))
                  Add(remoteCommand.menuName, remoteCommand);
              }

              // Here we read the array and build the final menu
              RebuildMenu();
            }
            catch (Exception ex)
            {
              Logger.Prepare(ex, "local mHosts");
              Logger.Show(LoggerNotification.isMsgConsole);
              throw ex;
            }
        }
    }

    /// <summary>
    /// This class is basically just for managing one RemoteCommand
    /// 23.06.2012
    /// </summary>
    public class RemoteCommand
    {   // used to find the selected hosts //
        /// <summary>
        /// Read on each click to find the target host, which comes from the first column of the
        /// selected rows.
        /// </summary>
        private ListView mListView;
        // the most important field, basically this is the name that will be shown
        private string mMenuName = "";
        // this string contains the commandline command to be executed
        private string mStrCommand = "";
        // if true impersonation will be used, forcing the current user to be used on the other side as well
        private bool mIsImpersonate = true;
        // user password
        private string mPassword = "";
        // user name to be used by wmi explicit
        private string mUsername = "";        
        // is used as a means of description
        private string mTooltipText = "";
        // this is the current item's name
        private string mRemoteMachine = "";
        // this is the this context menu strip the context is performed in
        private ContextMenuStrip mCms = null;
        /// <summary>
        /// The item this command created most recently. It is null until AppendMenuEntry runs and
        /// is replaced, with the old one disposed, on every append.
        /// </summary>
        private ToolStripMenuItem mDropDownItem = null;

        /// <summary>
        /// Impersonation defaults to true and the credentials to empty, so a command built here
        /// runs with empty stored credentials unless they are set.
        /// </summary>
        public RemoteCommand(ContextMenuStrip cms, ListView listView, string menuName, string strCommand, string toolTipText)
        {
          mCms = cms;
          mListView = listView;
          mMenuName = menuName;
          mStrCommand = strCommand;
          mTooltipText = toolTipText;
        }

        /// <summary>
        /// Copies one remote command from the other 
        /// </summary>
        public void Copy(RemoteCommand remoteCommand)
        {
          // The menu name is copied, but the existing item's text is not changed. An empty
          // incoming tooltip leaves the old tooltip on the item.
          menuName = remoteCommand.menuName;
          strCommand = remoteCommand.strCommand;
          isImpersonate = remoteCommand.isImpersonate;
          password = remoteCommand.password;
          username = remoteCommand.username;
          toolTipText = remoteCommand.toolTipText;

          if (mDropDownItem != null)
          {
            if (toolTipText.Length > 0)
            {
              mDropDownItem.AutoToolTip = true;
              mDropDownItem.ToolTipText = toolTipText;
            }
          }
        }

        /// <summary>
        /// This method does append an entry to the given menu strip menu item
        /// </summary>
        public void AppendMenuEntry(ToolStripMenuItem tsmi, string menuName)
        {
          // Disposing first means a repeated append, such as from RebuildMenu, does not leave the
          // previous item alive. The given name replaces mMenuName, so the container key wins over
          // the name held by the command.
          DisposeMenuEntry();
          mMenuName = menuName;
          mDropDownItem = (ToolStripMenuItem)tsmi.DropDown.Items.Add(mMenuName);
          if (toolTipText.Length > 0)
          {
            mDropDownItem.AutoToolTip = true;
            mDropDownItem.ToolTipText = toolTipText;
          }
          mDropDownItem.Click += new EventHandler(addedToolStripMenuItem_Click);
        }

        public void DisposeMenuEntry() 
        {
          if(mDropDownItem != null)
            mDropDownItem.Dispose();
        }

        /// <summary>
        /// This method saves a remote command from its own parameters; the password is saved
        /// encrypted for the current user
        /// </summary>
        public string Concatenate()
        {
            // Fields are written in the fixed order that Seperate reads: name, command, flag,
            // username, protected password, tooltip. For example, name "Test", command "ipconfig",
            // impersonation on and nothing else gives "Test^ipconfig^true^^^". No value may
            // contain "^" or ";;", because those are the separators.
            return string.Join("^", this.mMenuName, this.mStrCommand, (this.mIsImpersonate ? "true" : "false"), this.username, Protect(this.password), this.mTooltipText);
        }
        /// <summary>
        /// This method seperates a single string into its parameters
        /// </summary>
        public void Seperate(string savedString)
        {
          // Missing trailing fields fall back to defaults. Impersonation becomes false when the
          // flag is absent or is anything other than "true", unlike the constructor default.
          string[] savedParams = savedString.Split('^');
          mMenuName = savedParams.Length > 0 ? savedParams[0] : "";
          mStrCommand = savedParams.Length > 1 ? savedParams[1] : "";
          mIsImpersonate = savedParams.Length > 2 ? (savedParams[2] == "true") : false;
          mUsername = savedParams.Length > 3 ? savedParams[3] : "";
          mPassword = savedParams.Length > 4 ? Unprotect(savedParams[4]) : "";
          mTooltipText = savedParams.Length > 5 ? savedParams[5] : "";
        }

        private static string Protect(string password)
        {
          // An empty password is saved as an empty field, and Unprotect reads that back as empty
          // whether the decryption succeeds or falls back.
          if (password.Length == 0) return "";
          // With CurrentUser scope and no entropy, only the same Windows user can decrypt the
          // value. Base64 lets the bytes sit inside the delimited string.
          return Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(password), null, DataProtectionScope.CurrentUser));
        }

        /// <summary>
        /// A password saved before it was encrypted is read as it stands
        /// </summary>
        private static string Unprotect(string savedPassword)
        {
          try
          {
            // Any failure, such as text that is not Base64 or data protected by another user,
            // returns the stored text unchanged, so plain-text passwords still load. The next Save
            // then encrypts them.
            return Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(savedPassword), null, DataProtectionScope.CurrentUser));
          }
          catch (Exception)
          {
            return savedPassword;
          }
        }
#region propertyMethods
        public string menuName
        {
          get { return mMenuName; }
          set { mMenuName = value; }
        }
        public string strCommand
        {
          get { return mStrCommand; }
          set { mStrCommand = value; }
        }
        public bool isImpersonate
        {
          get { return mIsImpersonate; }
          set { mIsImpersonate = value; }
        }
        public string password
        {
          get { return mPassword; }
          set { mPassword = value; }
        }
        public string username
        {
        get { return mUsername; }
        set { mUsername = value; }
        }
        public string remoteMachine
        {
          get { return mRemoteMachine; }
          set { mRemoteMachine = value; }
        }
        public string toolTipText
        {
        get { return mTooltipText; }
        set { mTooltipText = value; }
        }
#endregion

        private void addedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int imageIndex = 0;
            string password = "", username = "";
            
            // With several rows selected, the last one enumerated wins. With none selected,
            // imageIndex stays 0 and the click stops at the offline message below.
            foreach (ListViewItem item in mListView.SelectedItems)
            {
                mRemoteMachine = item.SubItems[0].Text.Trim();
                imageIndex = item.ImageIndex;
            }

            // Image index 0 is treated as offline, so the command is not run.
            if (imageIndex == 0)
            {
                // Language "E" picks the _E resource text; any other value picks the _D text.
                MessageBox.Show(Properties.Settings.Default.Language.CompareTo("E") == 0 
                          ? Properties.Resources.MsgBoxInfo_RemoteControlPropeties_Offline_E 
                          : Properties.Resources.MsgBoxInfo_RemoteControlPropeties_Offline_D);
                return;
            }

            // The prompt appears only when impersonation is off and no username is stored. The
            // entered credentials are used for this click only and are never kept on the command.
            if (!mIsImpersonate && mUsername.Length <= 0)
            {
                using (Dialog_Credentials dlg = new Dialog_Credentials())
                {
                    // Cancel runs no command.
                    if (dlg.ShowDialog() != DialogResult.OK) return;
                    password = dlg.Password;
                    username = dlg.Username;
                }
            }
            else
            {
                password = mPassword;
                username = mUsername;
            }

            Wmi wmi = new Wmi(mRemoteMachine, username, password);

            // A command named exactly "Test" ignores its command string and calls the
            // parameterless Execute.
            if (mMenuName.CompareTo("Test") == 0)
            {
                wmi.Execute();
            }
            else
            {
                // Trimming and lowercasing are used only for matching, and the original text is
                // passed on. For example, " SELECT Name FROM Win32_Process" matches and goes to
                // ExecuteWMI, while "shutdown -r" goes to Execute.
                Regex reg = new Regex("^select .+from .+");
                Match matched = reg.Match(mStrCommand.Trim().ToLower());
                if (matched.Success)
                {
                    wmi.ExecuteWMI(mStrCommand, null);
                }
                else
                {
                    wmi.Execute(mStrCommand);
                }
            }
        }
    }

/// <summary>
/// basically this is an example using ManagementObjectQuery.
/// </summary>
internal class RemoteProperties
{
    private string mComputerName = "";
    private string mApplicationData = "";
	private string mProgramFiles = "";
	private string mRemoteSystem = "";
    private string mRemotePersonal = "";
	private string mRemoteWinDir = "";
    private string mW32_OS_Properties = "";

    /// <summary>
    /// Runs one query on the given scope and fills the fields from its results. On any failure it
    /// shows a message box, and fields not yet set stay empty.
    /// </summary>
    public RemoteProperties(ManagementScope scope)
	{
		try
		{
			ObjectQuery query = new ObjectQuery(@"SELECT * FROM Win32_OperatingSystem");

			ManagementObjectSearcher obSrch = new ManagementObjectSearcher(scope, query);
			ManagementObjectCollection objCol = obSrch.Get();

      StringBuilder sb = new StringBuilder();
      // The text is built before the loop, so if the query returned several instances, their
      // properties would accumulate, and the name and directory fields would keep the last
      // instance's values.
      sb.AppendLine().Append("Some infos : ").AppendLine();

      foreach (ManagementObject m in objCol)
      {
        foreach (PropertyData p in m.Properties)
        {
          // A null property value formats as empty text.
          sb.AppendFormat("{0} : {1}", p.Name, p.Value).AppendLine();
        }
        mW32_OS_Properties = sb.ToString();

        // ToString on a null value throws, and construction then ends in the catch below.
        mComputerName = m["csname"].ToString();
        mRemoteWinDir = m["WindowsDirectory"].ToString();
        mRemoteSystem = m["SystemDirectory"].ToString();

		mApplicationData = "";
		mProgramFiles = "";
        mRemotePersonal = "";
      }
	}
    catch (Exception ex)
    {
      MessageBox.Show(string.Format("Error during Test\nStacktrace\n{0}", (ex.Message + "\n" + ex.StackTrace)), "Catched exception");
    }
    }
    #region properties
    public string System32
	{
		get { return mRemoteSystem; }
	}
	public string ProgramFiles
	{
		get { return mProgramFiles; }
	}
	public string Personal
	{
		get { return mRemotePersonal; }
	}
	public string WinDir
	{
		get { return mRemoteWinDir; }
	}
	public string ApplicationData
	{
		get { return mApplicationData; }
	}
    public string ComputerName
    {
        get { return mComputerName; }
    }
    public string W32_OS_Properties
    {
        get { return mW32_OS_Properties; }
    }
    #endregion
  }
}

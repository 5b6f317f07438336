/*
 * Keeps a list of network hosts under periodic ping, draws a live traffic diagram, and offers
 * wake-up, remote shutdown and host-list editing. The constructor builds the host set
 * (mHostSystems), the list view refresher (mListView) and the ticker, then starts PingTimer,
 * TrafficTimer and a first background round. Each PingTimer tick starts PingBackgroundWorker
 * unless a round is running; the worker either pings all hosts and refreshes the list, or, after
 * "Scan local", scans once and offers the results. Most menu handlers replace mHostSystems and
 * mListView with fresh objects built from settings rather than changing them. Window geometry,
 * MACs and options are written back to settings when the form closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.Timers;
using System.IO;
using System.Reflection;
using System.Resources;


namespace HostPing
{
    public partial class HostPing : Form
    {

        #region Variablen
        /// <summary>
        /// Read by listView1_ColumnWidthChanged; while true, that handler stores no width.
        /// </summary>
        private bool mIsWidthChanged = false;
        /// <summary>
        /// Set by PingBackgroundWorker_DoWork for the length of a round and checked by
        /// PingTimer_Tick and DoWork, so one round runs at a time.
        /// </summary>
        private bool mIsPinging = false;
        private HostSystems mHostSystems;   //alle bekannten Systeme 
        private ListViewRefresh mListView;  //Fenster 
        private Diagram mDiagram = null;
        private Ticker mTicker;             //Fenster 
        /// <summary>
        /// Ping period in milliseconds, always 1000 times the seconds in RefreshTime; "5" gives
        /// 5000.
        /// </summary>
        private int mInterval;              //millisec;
        /// <summary>
        /// Used both as the TrafficTimer period and as the sample spacing handed to the Diagram.
        /// </summary>
        private int mNetInterval;
        private long mStartTicks;           //Ticks at start
        private NICTools mNetTools;         // Interface Informations
        private ToolTip mTooltip = null;
        /// <summary>
        /// Set once the diagram tooltip has shown a sample value.
        /// </summary>
        private bool mTooltipPitureBoxDefault = false;
        private bool mUseHosts = true;      // diese Host Liste wird genutzt
        /// <summary>
        /// Set when the hosts editor is launched; myProcess_Exited reloads the hosts only while it
        /// is true and then clears it.
        /// </summary>
        private bool mChangedHosts = false;
        private RemoteCommandsContainer mRemoteCommands = null;
        /// <summary>
        /// Set to 1 by the "Scan local" menu; DoWork resets it to 0 before scanning, so one scan
        /// runs and later rounds ping again.
        /// </summary>
        private int mMode = 0;              // Modus des BackGroung Worker 0 Ping, 1 Suchen,

        #endregion
        /// <summary>
        /// InitializeComponent has to run first, because every later step reads designer controls
        /// such as RefreshTime, mainMenu and the timers.
        /// </summary>
        public HostPing()
        {
            InitializeComponent();

            // Uses the designer text "5", giving 5000 ms; HostPing_Load later puts the saved
            // interval into RefreshTime, and RefreshTime_TextChanged then resets the timer.
            mInterval = 1000 * Convert.ToInt16(RefreshTime.Text);
            // The resource text is parsed as a 16-bit number and used in milliseconds.
            mNetInterval = Convert.ToInt16(Properties.Resources.NetScanIntervall);
            mUseHosts = Properties.Settings.Default.UseHosts;

            // define host usage
            ToolStripMenuItem item = (ToolStripMenuItem)((ToolStripMenuItem)mainMenu.Items["Hosts"]).DropDown.Items["ToolStripMenuItem_useLocalHostList"];
            // A checked item means the local list is in use, so it shows the inverse of mUseHosts.
            item.Checked = !(mUseHosts);

            mNetTools = new NICTools();

            // The saved MAC setting and the list choice go in here; every later rebuild of the
            // host set passes the same two values.
            mHostSystems = new HostSystems(Properties.Settings.Default.Mac, mUseHosts);
            //Init Tablelist
            mListView = new ListViewRefresh(mHostSystems, this);
            //init Ticker
            mTicker = new Ticker(this);

            // Both timers run from construction onward; the first paint of the diagram panel has
            // to create mDiagram before traffic samples can be stored.
            PingTimer.Interval = mInterval;
            PingTimer.Enabled = true;
            TrafficTimer.Interval = mNetInterval;
            TrafficTimer.Enabled = true;

            // Starts the first round at once instead of waiting a full interval for the first
            // tick.
            PingBackgroundWorker.RunWorkerAsync();


            Logger.Log("Start application");


            mTooltip = new ToolTip();

            // Set up the delays for the ToolTip.
            mTooltip.AutoPopDelay = 1000;
            // Delays are in milliseconds.
            mTooltip.InitialDelay = 1000;
            mTooltip.ReshowDelay = 500;
            // Force the ToolTip text to be displayed whether or not the form is active.
            mTooltip.ShowAlways = true;

            // Set up the ToolTip text for the Diagram and ListView.
            mTooltip.SetToolTip(this.diagram, Properties.Settings.Default.Language.CompareTo("E") == 0 ?
                Properties.Resources.ToolTip_HostPing_Diagram_E : Properties.Resources.ToolTip_HostPing_Diagram_D);
            // As for every tooltip set here, the setting "E" selects the English resource and any
            // other value the _D resource.
            mTooltip.SetToolTip(this.listView, Properties.Settings.Default.Language.CompareTo("E") == 0 ?
                Properties.Resources.ToolTip_HostPing_ListView_E : Properties.Resources.ToolTip_HostPing_ListView_D);
            mTooltip.SetToolTip(this.RefreshTime, Properties.Settings.Default.Language.CompareTo("E") == 0 ?
                Properties.Resources.ToolTip_HostPing_Intervall_E : Properties.Resources.ToolTip_HostPing_Intervall_D);

            // Writes the menu tree to the console; each top-level item is cast to
            // ToolStripMenuItem before ListMenu walks it.
            for (int i = 0; i < mainMenu.Items.Count; i++)
            {
                Console.WriteLine("Main Menu Items = {0} : {1}", mainMenu.Items[i].Name, mainMenu.Items[i]);
                this.ListMenu((ToolStripMenuItem)mainMenu.Items[i], mainMenu.Items[i].Name);

            }

            ((ToolStripMenuItem)mainMenu.Items["Hosts"]).DropDown.Items["ToolStripMenuItem_useLocalHostList"].AutoToolTip = true;
            ((ToolStripMenuItem)mainMenu.Items["Hosts"]).DropDown.Items["ToolStripMenuItem_useLocalHostList"].ToolTipText =
                Properties.Settings.Default.Language.CompareTo("E") == 0 ?
                Properties.Resources.ToolTip_HostPing_Menu_UseLocalHosts_E : Properties.Resources.ToolTip_HostPing_Menu_UseLocalHosts_D;
            ((ToolStripMenuItem)((ToolStripMenuItem) mainMenu.Items["Hosts"]).DropDown.Items["ToolStripMenuItem_useLocalHostList"]).DropDown.Items["ToolStripMenuItem_editLocalHosts"].AutoToolTip = true;
            ((ToolStripMenuItem)((ToolStripMenuItem)mainMenu.Items["Hosts"]).DropDown.Items["ToolStripMenuItem_useLocalHostList"]).DropDown.Items["ToolStripMenuItem_editLocalHosts"].ToolTipText =
                Properties.Settings.Default.Language.CompareTo("E") == 0 ?
                Properties.Resources.ToolTip_HostPing_Menu_EditLocalHosts_E : Properties.Resources.ToolTip_HostPing_Menu_EditLocalHosts_D;
            ((ToolStripMenuItem)mainMenu.Items["Hosts"]).DropDown.Items["ToolStripMenuItem_editHosts"].AutoToolTip = true;
            ((ToolStripMenuItem)mainMenu.Items["Hosts"]).DropDown.Items["ToolStripMenuItem_editHosts"].ToolTipText =
                Properties.Settings.Default.Language.CompareTo("E") == 0 ?
                Properties.Resources.ToolTip_HostPing_Menu_EditHosts_E : Properties.Resources.ToolTip_HostPing_Menu_EditHosts_D;
            ((ToolStripMenuItem)mainMenu.Items["Hosts"]).DropDown.Items["ToolStripMenuItem_reReadHosts"].AutoToolTip = true;
            ((ToolStripMenuItem)mainMenu.Items["Hosts"]).DropDown.Items["ToolStripMenuItem_reReadHosts"].ToolTipText =
                Properties.Settings.Default.Language.CompareTo("E") == 0 ?
                Properties.Resources.ToolTip_HostPing_Menu_ReRead_E : Properties.Resources.ToolTip_HostPing_Menu_ReRead_D;
            ((ToolStripMenuItem)mainMenu.Items["Hosts"]).DropDown.Items["ToolStripMenuItem_scanLocal"].AutoToolTip = true;
            ((ToolStripMenuItem)mainMenu.Items["Hosts"]).DropDown.Items["ToolStripMenuItem_scanLocal"].ToolTipText =
                Properties.Settings.Default.Language.CompareTo("E") == 0 ?
                Properties.Resources.ToolTip_HostPing_Menu_Scan_E : Properties.Resources.ToolTip_HostPing_Menu_Scan_D;

            // set up a context menu for the windows listview
            this.listView.ContextMenuStrip = this.contextMenuStrip;

            // initialize RemoteCommands
            // Saved commands are loaded first, then the built-in defaults are offered through
            // InitialAdd.
            mRemoteCommands = new RemoteCommandsContainer(contextMenuStrip, listView, "Context_ToolStripMenuItem_remoteCommands");
            mRemoteCommands.Load();
            mRemoteCommands.InitialAdd("Test", new RemoteCommand(contextMenuStrip, listView, "Test", "", "This is only a simple test to show, if WMI is enabled for this host"));
            mRemoteCommands.InitialAdd("IIS Reset", new RemoteCommand(contextMenuStrip, listView, "IIS Reset", "iisreset.exe", "Executes an iisreset of the remote server"));
            mRemoteCommands.InitialAdd("Running services test", new RemoteCommand(contextMenuStrip, listView, "Running services test", "SELECT * FROM Win32_Service where state='running' <Subject Name=Caption/> <Attributes Name=?/>",
                "Test for customizing, shows the first running service on the remote machine and all of it's properties because of the attribute value = ?"));
            mRemoteCommands.InitialAdd("Running services", new RemoteCommand(contextMenuStrip, listView, "Running services", "SELECT * FROM Win32_Service where state='running' <Subject Name=Caption/> <Attributes Name=StartMode,Status,ProcessId/>",
                "Show all running services on the remote machine, with the given attributes"));


            // avoid flicker
            SetStyle(ControlStyles.DoubleBuffer, true);
            // Double buffering together with AllPaintingInWmPaint and UserPaint keeps the form
            // from flickering when it repaints; UpdateStyles applies the flags.
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);

            UpdateStyles();
        }


        /// <summary>
        /// Paints the form background in two fills. diagram.ClientRectangle starts at (0,0), so the
        /// second fill covers a panel-sized area from the form's top-left corner.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            // Getting the graphics object
            Graphics g = pevent.Graphics;

            // Draw a solid background
            g.FillRectangle(Brushes.LightGray, ClientRectangle);
            g.FillRectangle(Brushes.AliceBlue, diagram.ClientRectangle);

        }

        /// <summary>
        /// Recursively writes every dropdown item with a path. treepath keeps growing across
        /// siblings, so the second item under Hosts prints as
        /// Hosts/ToolStripMenuItem_editHosts/ToolStripMenuItem_useLocalHostList.
        /// </summary>
        private void ListMenu(ToolStripMenuItem menu, string treepath)
        {

            // Leaf items end the recursion.
            if (menu.DropDown.Items.Count == 0) return;

            for (int i = 0; i < menu.DropDown.Items.Count; i++)
            {
                treepath = treepath + "/" + menu.DropDown.Items[i].Name;
                Console.WriteLine("{0}[{1}] = {2}", treepath, i, menu.DropDown.Items[i]);
                ListMenu((ToolStripMenuItem)menu.DropDown.Items[i], treepath);

            }
        }
        /// <summary>
        /// Saves everything the next start reads: geometry, the MAC list, the list choice and the
        /// remote commands, then writes the settings store once.
        /// </summary>
        private void HostPing_FormClosed(object sender, FormClosedEventArgs e)
        {

            // The window geometry saved here is restored in HostPing_Load.
            Properties.Settings.Default.Width = this.Width;
            Properties.Settings.Default.Height = this.Height;
            Properties.Settings.Default.Top = this.Top;
            Properties.Settings.Default.Left = this.Left;

            // The next start passes this list to the HostSystems constructor.
            Properties.Settings.Default.Mac = mHostSystems.macList;
            Properties.Settings.Default.UseHosts = mUseHosts;
            // Mono saves a setting that was never assigned as an empty value, so these are assigned to themselves.
            Properties.Settings.Default.Language = Properties.Settings.Default.Language;
            Properties.Settings.Default.ColumnWidths = Properties.Settings.Default.ColumnWidths;
            Properties.Settings.Default.MagicWaittime = Properties.Settings.Default.MagicWaittime;
            Properties.Settings.Default.ShutdownWaittime = Properties.Settings.Default.ShutdownWaittime;

            mRemoteCommands.Save();
            Properties.Settings.Default.Save();

        }

        /// <summary>
        /// Sends wake-on-LAN packets to every selected row whose status column reads "-1". Column
        /// layout used: 0 host, 1 IP, 2 status, 4 MAC, 5 second MAC. The first MAC comes from the
        /// host set, else from IpTools, else from the property dialog; the second only from the
        /// host set.
        /// </summary>
        private void WakeUp()
        {
            byte[] mac, macII;
            string ipAddress = "";
            string host = "";
            string macAddress = "";
            string macAddressII = "";


            // show all selected entries

            foreach (ListViewItem entry in this.listView.SelectedItems)
            {

                // Rows with any other status are skipped.
                if (entry.SubItems[2].Text != "-1")
                    continue;

                host = entry.SubItems[0].Text.Trim();
                macAddress = entry.SubItems[4].Text.Trim();
                macAddressII = entry.SubItems[5].Text.Trim();

                // resolve the host name an IP Address
                if (entry.SubItems[1].Text.CompareTo("") == 0)
                    ipAddress = mHostSystems.HostToIP(host);
                else
                    ipAddress = entry.SubItems[1].Text.Trim();

                // IpTools sends the packets and supplies a fallback MAC for the resolved address.
                IpTools ipTools = new IpTools(ipAddress);


                // determine the MAC address   
                macII = mHostSystems.HostToMacII(host);
                mac = mHostSystems.HostToMac(host);

                if (null == mac)
                    mac = ipTools.mac;

                // if the mac address is not available, ask the Dialog
                if (null == mac)
                {
                    // PropertyDialog stores the edited entry in mHostSystems and returns "" on
                    // cancel, so a non-empty result means the entry can be read back.
                    macAddress = PropertyDialog(host, ipAddress, macAddress, macAddressII);
                    if (macAddress.Length != 0)
                        mac = mHostSystems.HostToMac(host);
                }

                // Either MAC is enough; each one found gets its own packet.
                if (mac != null || macII != null)
                {
                    // set status to waiting
                    mHostSystems.SetState(host, NetState.waitAfterMagic);

                    // send magic
                    if (mac != null) ipTools.WakeUp(mac);
                    if (macII != null) ipTools.WakeUp(macII);

                    mTicker.Execute("Magic(" + host + ")", Color.Blue);
                }
                else
                {
                    mTicker.Execute("Invalid MAC", Color.Red);
                }
            }
        }

        /// <summary>
        /// Shuts down one selected host remotely with the system shutdown.exe. Only a host whose
        /// state is online is acted on; it is marked waitAfterShutdown before the process starts.
        /// </summary>
        private void Shutdown()
        {
            Process myProcess = new Process();

            try
            {
                string host = "";
                string Path = Environment.GetFolderPath(Environment.SpecialFolder.System) + "\\shutdown.exe";

                // show all selected entries
                foreach (ListViewItem entry in this.listView.SelectedItems)
                {
                    // Keeps only the last selected row's host; with no selection host stays "".
                    host = entry.SubItems[0].Text.Trim();
                }

                if (mHostSystems.State(host) == NetState.online)
                {
                    if (host != "")
                    {
                        // Space, tab or quote would split or break the argument string, so such
                        // names are refused.
                        if (host.IndexOfAny(new char[] { ' ', '\t', '"' }) >= 0)
                        {
                            MessageBox.Show("Invalid host name");
                        }
                        else
                        {

                            // set status to waiting
                            mHostSystems.SetState(host, NetState.waitAfterShutdown);

                            myProcess.StartInfo.FileName = Path;
                            // For host pc1 the arguments read "-s -f -m \\pc1 -t 10".
                            myProcess.StartInfo.Arguments = "-s -f -m \\\\" + host + " -t 10";
                            myProcess.StartInfo.CreateNoWindow = true;

                            myProcess.Start();
                        }
                    }
                    else
                        MessageBox.Show("No entry selected, please select a machine and try again");
                }
            }
            catch (System.ComponentModel.Win32Exception ex)
            {

                // Win32 code 2 is file not found and 5 is access denied.
                if (ex.NativeErrorCode == 2)
                {

                    MessageBox.Show(ex.Message + ". Check the path.");

                }
                else
                    if (ex.NativeErrorCode == 5)
                    {

                        MessageBox.Show(ex.Message + ". You do not have permission to read the file.");

                    }
                    else
                        MessageBox.Show(ex.Message + " Unknown Error");

            }
            finally
            {
                // Disposing releases the handle only; a started process goes on.
                myProcess.Dispose();
            }
        }

        /// <summary>
        /// Starts a background round each tick unless one is running.
        /// </summary>
        private void PingTimer_Tick(object sender, EventArgs e)
        {
            try
            {

                // RunWorkerAsync on a busy worker throws InvalidOperationException, which the
                // catch below handles.
                if (mIsPinging) return;
                PingBackgroundWorker.RunWorkerAsync();

            }
            catch (Exception ex)
            {
                // On any failure the interval grows by one second: 5000 ms sets the text to "6",
                // and RefreshTime_TextChanged makes it 6000 ms.
                RefreshTime.Text = Convert.ToString(mInterval / 1000 + 1);
                Console.WriteLine(ex.ToString());
                
               
            }
        }

        /// <summary>
        /// Adds one receive and one send sample to the diagram each tick; any failure raises the
        /// ping interval by the same rule as PingTimer_Tick.
        /// </summary>
        private void TrafficTimer_Tick(object sender, EventArgs e)
        {
            try
            {

                mDiagram.Add(mNetTools.NetworkTraffic(NICTools.Direction.Receive),
                    mNetTools.NetworkTraffic(NICTools.Direction.Send));

                // Refresh repaints at once, which runs Diagram_Paint with the new samples.
                diagram.Refresh();
                
            }
            catch (Exception ex)
            {
                RefreshTime.Text = Convert.ToString(mInterval / 1000 + 1);
                Console.WriteLine(ex.ToString());

            }

        }

        /// <summary>
        /// Restores the saved geometry and interval. Setting RefreshTime.Text fires
        /// RefreshTime_TextChanged, which applies the interval to PingTimer. Any exception leaves
        /// the designer defaults.
        /// </summary>
        private void HostPing_Load(object sender, EventArgs e)
        {
            try
            {

                Width = Properties.Settings.Default.Width;
                Height = Properties.Settings.Default.Height;
                Top = Properties.Settings.Default.Top;
                Left = Properties.Settings.Default.Left;

                RefreshTime.Text = Properties.Settings.Default.Intervall.ToString();

            }
            catch (Exception)
            {

            }

        }

        /// <summary>
        /// Runs on the worker thread. In mode 1 it scans the active interface, lists the hosts
        /// found and, on Yes, lets the user pick hosts before rebuilding the host set and list; in
        /// mode 0 it pings every host and refreshes the list.
        /// </summary>
        private void PingBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {

            mStartTicks = DateTime.Now.Ticks;
            // A second guard in case a round is already running.
            if (mIsPinging) return;
            mIsPinging = true;
            try
            {

                if(mMode == 1)
                {
                    // Reset before the scan, so a failing scan is not repeated on the next tick.
                    mMode = 0;

                    StringBuilder sb = new StringBuilder();

                    // Each found host becomes one line: IP and hostname padded to 15 characters,
                    // then the MAC in brackets.
                    Dictionary<string, HostEntry> found = mHostSystems.Sync(mNetTools.activeInterface,mTicker);
                    sb.Append("If you want to transfer one or more of the found hosts to your internal Host list perss [Yes],otherwise[No]\n");
                    foreach(KeyValuePair<string,HostEntry> entry in found)
                        sb.AppendFormat("{0}    {1}  [{2}]\n", entry.Value.IpAddress.PadRight(15), entry.Value.Hostname.PadRight(15), entry.Value.Mac);

                    switch (System.Windows.Forms.MessageBox.Show(sb.ToString(), "The following hosts were found", MessageBoxButtons.YesNo))
                    {
                        case DialogResult.No:
                            // nothing to do
                            break;
                        case DialogResult.Yes:
                            Dialog_HostSelection form = new Dialog_HostSelection();
                            form.LoadHosts(found);
                            form.ShowDialog();
                            // Rebuilt from settings so the hosts chosen in the dialog appear in
                            // the list.
                            mHostSystems = new HostSystems(Properties.Settings.Default.Mac, mUseHosts);
                            mListView = new ListViewRefresh(mHostSystems, this);
                            mListView.Execute();
                            break;
                    }
                }
                else
                {

                    // The ticker shows "Ping" in red while hosts are pinged and "Wait" in black
                    // afterwards.
                    mTicker.Execute("Ping", Color.Red);

                    mHostSystems.Execute();

                    mListView.Execute();
                    mTicker.Execute("Wait", Color.Black);
                

                }
            }
            finally
            {
                // Also after a failure in Sync, Execute or the dialog, so the next tick starts a
                // round again.
                mIsPinging = false;
            }
        }

        /// <summary>
        /// Runs when the hosts editor exits. The host set is rebuilt only after an edit launched
        /// from the menu; the existing list refresher is kept and pointed at the new set through
        /// online.
        /// </summary>
        private void myProcess_Exited(object sender, System.EventArgs e)
        {

            ((Process)sender).Dispose();
            if (mChangedHosts)
            {
                mChangedHosts = false;
                mNetTools = new NICTools();

                mHostSystems = new HostSystems(Properties.Settings.Default.Mac, mUseHosts);
                mListView.online = mHostSystems;
            }
        }

        private void Diagram_Paint(object sender, PaintEventArgs e)
        {

            try
            {

                if (mDiagram == null)
                {

                    // The diagram is created on the first paint, because it needs the panel and
                    // the interface speed. Until then, TrafficTimer_Tick and the mouse handlers see a
                    // null mDiagram.
                    mDiagram = new Diagram((Panel)sender, mNetInterval, mNetTools.maxInterfaceSpeed);
                    // Two buffers, matching the receive and send values TrafficTimer_Tick adds per
                    // sample.
                    mDiagram.InitBuffers(2);
                }

                mDiagram.DrawGraph(e.Graphics);
            }
            catch (Exception ex)
            {
                // Stops sampling after any drawing failure, so a broken diagram does not fail on
                // every tick.
                TrafficTimer.Enabled = false;
                Logger.Prepare(ex, "");
                Logger.Show(LoggerNotification.isMsgConsole);
            }

          
        }

        private void Diagram_Click(object sender, MouseEventArgs e)
        {
            mDiagram.maxValue = 0;
        }

        private void Diagram_Resize(object sender, System.EventArgs e)
        {
            // Resize calls before the first paint are ignored.
            if (mDiagram != null) mDiagram.Resize();
            Console.WriteLine("resize");


        }


        /// <summary>
        /// Shows the sample under the mouse as the diagram tooltip; findValue returns "" when there
        /// is none. Every exception is swallowed, including those raised before the diagram exists.
        /// </summary>
        private void Diagram_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                string msg;

                if ((msg = mDiagram.findValue(e.X, e.Y)) != "")
                {
                    this.mTooltip.SetToolTip(this.diagram, msg);
                    this.mTooltipPitureBoxDefault = true;
                }
                else
                {

                    if (this.mTooltipPitureBoxDefault)
                    {

                    }
                }
            }
            catch
            {


            }



        }

        /// <summary>
        /// Left double-click wakes the selected hosts; right double-click opens the property dialog
        /// for each selected row.
        /// </summary>
        private void listView1_DoubleClick(object sender, MouseEventArgs e)
        {

            if (e.Button == MouseButtons.Left)
            {

                WakeUp();
            }
            else
            {
                if (e.Button == MouseButtons.Right)
                {
                    // show all selected entries
                    foreach (ListViewItem entry in this.listView.SelectedItems)
                    {
                        PropertyDialog(entry.SubItems[0].Text.Trim(), entry.SubItems[1].Text.Trim(),
                             entry.SubItems[4].Text.Trim(), entry.SubItems[5].Text.Trim());
                    }


                }

            }
        }

        /// <summary>
        /// Applies a new interval typed in seconds. "0" sets the text to "1", which runs this
        /// handler again and gives 1000 ms; the outer call then reads "1" too. "-3" or "abc" change
        /// nothing.
        /// </summary>
        private void RefreshTime_TextChanged(object sender, EventArgs e)
        {
            short seconds;
            // The value is in seconds. Text that is no number from 0 to 32767 leaves the interval
            // as it is.
            if (Int16.TryParse(RefreshTime.Text, out seconds) && seconds >= 0)
            {
                if (seconds == 0) RefreshTime.Text = "1";
                // Stored in the setting that HostPing_Load reads and the close handler saves.
                Properties.Settings.Default.Intervall = Convert.ToInt16(RefreshTime.Text);
                mInterval = 1000 * Convert.ToInt16(RefreshTime.Text);
                PingTimer.Interval = mInterval;
                PingTimer.Enabled = true;
            }
        }

        /// <summary>
        /// Shows the host properties; on OK the entry is added to mHostSystems under the edited
        /// name and its stored MAC is returned, on cancel "" is returned.
        /// </summary>
        private string PropertyDialog(string host, string ipAddress, string macAddress, string macAddressII)
        {
            Dialog_HostEntryProperties dialogHostEntry = new Dialog_HostEntryProperties();

            dialogHostEntry.SetProperties(host, ipAddress, macAddress, macAddressII);

            dialogHostEntry.ShowDialog();

            if (!dialogHostEntry.IsCancel)
            {
                dialogHostEntry.GetProperties(ref host, ref ipAddress, ref macAddress, ref macAddressII);
                mHostSystems.Add(host, new HostEntry(host, ipAddress, macAddress, macAddressII));
                // Reads back the entry under the name as edited in the dialog, not the name passed
                // in.
                macAddress = mHostSystems[host].Mac;

            }
            else
                macAddress = "";
            return macAddress;
        }

        private void listView1_HoverItem(object sender, EventArgs e)
        {
            // The form's ToolTip shows it, so a hover makes no new one.
            mTooltip.Show("Dies ist ein Tipo", listView);

        }



        #region Menu
        private void ToolStripMenuItem_About_Click(object sender, EventArgs e)
        {
            Form aboutBox = new Dialog_AboutBox();
            aboutBox.ShowDialog();

        }

        private void ToolStripMenuItem_netzwerkAdpter_Click(object sender, EventArgs e)
        {
            Dialog_NetworkAdapter dialog = new Dialog_NetworkAdapter();
            dialog.ShowDialog();
        }

        /// <summary>
        /// Opens the system hosts file in the editor named by the Editor resource. The Exited
        /// handler then reloads the hosts.
        /// </summary>
        private void ToolStripMenuItem_editHosts_Click(object sender, EventArgs e)
        {
            Process myProcess = new Process();
            try
            {
                mChangedHosts = true;
                // A value starting with a backslash, such as \tool.exe, is taken relative to the
                // system directory; any other value is used as it is.
                myProcess.StartInfo.FileName = (Properties.Resources.Editor.Substring(0, 1) != "\\") ? Properties.Resources.Editor : Environment.SystemDirectory + Properties.Resources.Editor;
                myProcess.StartInfo.Arguments =  Environment.SystemDirectory + Properties.Resources.HostPath;
                myProcess.StartInfo.CreateNoWindow = true;
                // Without EnableRaisingEvents the Exited event is never raised.
                myProcess.EnableRaisingEvents = true;
                myProcess.Exited += new EventHandler(myProcess_Exited);
                
                myProcess.Start();

            }
            catch (System.ComponentModel.Win32Exception ex)
            {
                if (ex.NativeErrorCode == 2)
                    MessageBox.Show(ex.Message + ". Check the path.");
                else
                    if (ex.NativeErrorCode == 5)
                        MessageBox.Show(ex.Message + ". You do not have permission to read the file.");
                    else
                        MessageBox.Show(ex.Message + " Unknown Error");
            }
        }

        private void ToolStripMenuItem_useLocalHostList_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            // The click toggles the item here (Mono applies no CheckOnClick to an item with a
            // submenu); an unchecked item means the hosts list is used.
            item.Checked = !item.Checked;
            ((ToolStripMenuItem)mainMenu.Items["Hosts"]).HideDropDown();
            mUseHosts = !item.Checked;
            // The host set and list are rebuilt at once so the new choice shows without waiting
            // for a round.
            mHostSystems = new HostSystems(Properties.Settings.Default.Mac, mUseHosts);
            mListView = new ListViewRefresh(mHostSystems, this);
            mListView.Execute();
        }

        /// <summary>
        /// Lets the user edit the local host list, then puts the check mark back in line with
        /// mUseHosts and rebuilds the set and list to show the edits.
        /// </summary>
        private void ToolStripMenuItem_editLocalHosts_Click(object sender, EventArgs e)
        {

            Dialog_HostSelection form = new Dialog_HostSelection();
            form.LoadHosts();
            form.ShowDialog();

            ToolStripMenuItem item = (ToolStripMenuItem)((ToolStripMenuItem)mainMenu.Items["Hosts"]).DropDown.Items["ToolStripMenuItem_useLocalHostList"];
            item.Checked = !(mUseHosts);
            mHostSystems = new HostSystems(Properties.Settings.Default.Mac, mUseHosts);
            mListView = new ListViewRefresh(mHostSystems, this);
            mListView.Execute();

        }

        /// <summary>
        /// Also recreates NICTools, so interface changes are picked up along with the hosts.
        /// </summary>
        private void ToolStripMenuItem_reReadHosts_Click(object sender, EventArgs e)
        {

            mNetTools = new NICTools();

            mHostSystems = new HostSystems(Properties.Settings.Default.Mac, mUseHosts);
            mListView = new ListViewRefresh(mHostSystems, this);
            mListView.Execute();

        }

        private void ToolStripMenuItem_remoteCommands_Click(object sender, EventArgs e)
        {
           
            Dialog_RemoteCommandProperties dlgRemoteCommandProperties = new Dialog_RemoteCommandProperties();
            // The dialog receives the command container and the context menu it can change.
            dlgRemoteCommandProperties.FillForm(mRemoteCommands, contextMenuStrip, listView, "ToolStripMenuItem_remoteCommands");

            dlgRemoteCommandProperties.ShowDialog();
        }

        private void ToolStripMenuItem_scanLocal_Click(object sender, EventArgs e)
        {
            // Only sets the mode; the scan runs in the next background round, at the next ping
            // tick.
            mMode = 1;
        }

        private void contextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
          

        }

        private void ToolStripMenuItem_SendMagic_Click(object sender, EventArgs e)
        {
            // Same action as a left double-click on the list.
            WakeUp();
        }


        private void ToolStripMenuItem_setMACAddress_Click(object sender, EventArgs e)
        {
            // show all selected entries
            foreach (ListViewItem entry in this.listView.SelectedItems)
            {
                PropertyDialog(entry.SubItems[0].Text.Trim(), entry.SubItems[1].Text.Trim(),
                              entry.SubItems[4].Text.Trim(), entry.SubItems[5].Text.Trim());
            }
            // Refreshes the list once after all dialogs, so new MACs show.
            mListView.Execute();
        }

        /// <summary>
        /// Opens the hosts file in notepad from the system folder. No Exited handler is attached,
        /// so saving there does not reload the host set.
        /// </summary>
        private void ToolStripMenuItem_openHosts_Click(object sender, EventArgs e)
        {

            Process myProcess = new Process();

            try
            {
                string Path = Environment.GetFolderPath(Environment.SpecialFolder.System) + "\\notepad.exe ";
                myProcess.StartInfo.FileName = Path;
                myProcess.StartInfo.Arguments = Environment.SystemDirectory + Properties.Resources.HostPath;
                myProcess.StartInfo.CreateNoWindow = true;


                myProcess.Start();
            }
            catch (System.ComponentModel.Win32Exception ex)
            {

                if (ex.NativeErrorCode == 2)
                {

                    MessageBox.Show(ex.Message + ". Check the path.");

                }
                else
                    if (ex.NativeErrorCode == 5)
                    {

                        MessageBox.Show(ex.Message + ". You do not have permission to read the file.");

                    }
                    else
                        MessageBox.Show(ex.Message + " Unknown Error");

            }
            finally
            {
                // Disposing releases the handle only; a started process goes on.
                myProcess.Dispose();
            }
        }

        private void shutdownToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Shutdown();
        }
        #endregion



        /// <summary>
        /// ColumnWidths has to hold at least as many entries as the list has columns. With
        /// "100,80,60", widening column 1 to 95 stores "100,95,60".
        /// </summary>
        private void listView1_ColumnWidthChanged(object sender, System.Windows.Forms.ColumnWidthChangedEventArgs e)
        {
            int i = e.ColumnIndex;
            if (mIsWidthChanged) return;
            mIsWidthChanged = false;

            // The width goes into its place in ColumnWidths, which the next list build reads.
            string[] widths = Properties.Settings.Default.ColumnWidths.Split(',');
            widths[i] = listView.Columns[i].Width.ToString();
            Properties.Settings.Default.ColumnWidths = string.Join(",", widths);
        }

        /// <summary>
        /// components holds both timers and the context menu, so disposing it stops and releases
        /// them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}

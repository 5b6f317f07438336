/*
 * Wraps a WinForms ListView as a sorted two-column table of IP and hostname rows, and moves that
 * table to and from two parallel ';'-separated strings in the application settings. The
 * constructor sets up the columns and Add appends rows. saveHosts writes the rows out, and
 * loadHosts reads them back while removing matching IPs from another list view.
 */
using System;
using System.Collections.Generic;

namespace HostPing
{
    class MyListView
    {
        private System.Windows.Forms.ListView mListView;
        public MyListView(System.Windows.Forms.ListView listView, String header)
        {
            mListView = listView;
            CreateMyListView(header.Split(';'));
        }
        public System.Windows.Forms.ListView listView
        {
            get { return mListView; }
        }
        public void Add(String hostname, String ipAddress)
        {
            // The IP is padded with two spaces for display, and callers that read rows back Trim
            // it away. Because sorting is on, the row is placed by this padded IP text.
            System.Windows.Forms.ListViewItem lvHost = new System.Windows.Forms.ListViewItem("  " + ipAddress);
            lvHost.SubItems.Add(hostname);
            mListView.Items.Add(lvHost);
        }
        private void CreateMyListView(String[] headers)
        {
            mListView.View = System.Windows.Forms.View.Details;
            // LabelEdit lets the user edit the first column, which is the IP text, in place.
            mListView.LabelEdit = true;
            mListView.AllowColumnReorder = true;
            mListView.FullRowSelect = true;
            mListView.GridLines = true;
            mListView.Sorting = System.Windows.Forms.SortOrder.Ascending;
            foreach (String header in headers)
            {
                mListView.Columns.Add(header, -2, System.Windows.Forms.HorizontalAlignment.Left);
            }
        }
        /// <summary>
        /// Hostnames and IPs are written as two parallel strings joined by ';' and paired by
        /// position, so a value that contains ';' would shift the pairing on load.
        /// </summary>
        public void saveHosts()
        {
            string[] hostname = new string[listView.Items.Count];
            string[] ipAddress = new string[listView.Items.Count];
            int i = 0;
            foreach (System.Windows.Forms.ListViewItem lvSelectedHost in listView.Items)
            {
                hostname[i] = lvSelectedHost.SubItems[1].Text.Trim();
                ipAddress[i] = lvSelectedHost.SubItems[0].Text.Trim();
                i++;
            }
            Properties.Settings.Default.Hosts = String.Join(";", hostname);
            Properties.Settings.Default.IPAddresses = String.Join(";", ipAddress);
        }
        public void loadHosts(System.Windows.Forms.ListView oppositeListView)
        {
            // Empty IP entries are skipped, which covers the single empty string that Split
            // returns for an empty setting. A hostname list shorter than the IP list throws, and
            // the exception is logged and rethrown.
            string[] hostname = Properties.Settings.Default.Hosts.Split(';');
            string[] ipAddress = Properties.Settings.Default.IPAddresses.Split(';');
            try
            {
                for (int i = 0; i < ipAddress.Length; i++)
                {
                    if (ipAddress[i].Length > 0)
                    {
                        Add(hostname[i], ipAddress[i]);
                        // The first lookup is by item key (Name). The loop below compares the
                        // trimmed IP text instead, which is what rows created by Add carry.
                        if (oppositeListView.Items.ContainsKey(ipAddress[i]))
                        {
                            oppositeListView.Items[ipAddress[i]].Remove();
                        }
                        foreach (System.Windows.Forms.ListViewItem lvHost in oppositeListView.Items)
                        {
                            if (lvHost.SubItems[0].Text.Trim() == ipAddress[i])
                            {
                                lvHost.Remove();
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Prepare(e, "local mHosts");
                Logger.Show(LoggerNotification.isMsgConsole);
                throw (e);
            }
        }
    }
}

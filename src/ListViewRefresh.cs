using System;
using System.Threading;
using System.Windows.Forms;

namespace HostPing
{
    /// <summary>
    /// Rebuilds the host list view from a HostSystems collection, doing the work on the UI thread
    /// even when called from another thread.
    /// </summary>
    class ListViewRefresh
    {
        /**********************************************/
        // Explicit Constructor

        public ListViewRefresh(HostSystems online, HostPing form)
        {
            mForm = form;
            mOnline = online;
            mListView = mForm.listView;
            // Sets up the view and fills it before the columns and images exist; the rows are
            // built on the calling thread (marshalled once the form has a handle), so no other
            // thread changes the list while CreateColumns runs.
            CreateMyListView();

        }
        //----
        private HostPing mForm;
        private HostSystems mOnline;
        private ListView    mListView;

        /**********************************************/
        // Public Mutator and Accessor Methods

        public HostSystems online
        {
            // Replaces the collection read by the next refresh.
            set { mOnline = value; }
        }
        Thread mControlThread = null;

        public void           Execute()
        {
            mControlThread = new Thread(new ThreadStart(this.ThreadProcSafe));
            mControlThread.Start();

        }
        private void          ThreadProcSafe()
        {
            DoAction();


        }

        /**********************************************/
        // Private Helper Methods

        private delegate void FillListViewCallback();

        private void          DoAction()
        {
            // InvokeRequired required compares the thread ID of the
            // calling thread to the thread ID of the creating thread.
            // If these threads are different, it returns true.
            if (mForm.InvokeRequired)
            {
                try
                {
                    FillListViewCallback d = new FillListViewCallback(this.DoAction);
                    // Re-enters DoAction on the UI thread; errors from Invoke are swallowed.
                    mForm.Invoke(d, new object[] {  });
                }
                catch { }
            }
            else
            {
                try
                {
                    // Remembers the selected row by position, not by host, so after a rebuild the
                    // same position is selected even if the entries shifted.
                    int lastIndex = -1;
                    if (mForm.listView.SelectedIndices.Count != 0)
                        lastIndex = mForm.listView.SelectedIndices[0];
                        // All items are dropped and recreated on each refresh.
                        mForm.listView.Items.Clear();
                    foreach (HostEntry host in mOnline.Values)
                    {
                        if (host.Hostname.Contains("testhost-01"))
                            Console.WriteLine("");
                        // Image index follows the order images are added in CreateColumns: 0 red,
                        // 1 green, 2 magic, 3 shutdown. A state not listed keeps 0.
                        int imageIndex = 0;
                        switch (host.State)
                        {
                            case NetState.offline:
                                imageIndex = 0;
                                break;
                            case NetState.online:
                                imageIndex = 1;
                                break;
                            case NetState.waitAfterMagic:
                                imageIndex = 2;
                                break;
                            case NetState.waitAfterShutdown:
                                imageIndex = 3;
                                break;
                        }
                        
                        // The two leading spaces are part of the item text, so sorting and label
                        // editing see them.
                        ListViewItem viewItem = new ListViewItem("  " + host.Hostname, imageIndex);
                        viewItem.SubItems.Add(host.IpAddress);
                        viewItem.SubItems.Add(Convert.ToString(host.ResponseTime));
                        viewItem.SubItems.Add(Convert.ToString(host.TTL));
                        viewItem.SubItems.Add(Convert.ToString(host.Mac));
                        viewItem.SubItems.Add(Convert.ToString(host.MacII));
                        mForm.listView.Items.Add(viewItem);
                    }
                    // If the list got shorter, lastIndex can be out of range; the outer catch then
                    // discards the exception.
                    if (lastIndex >= 0)
                    {
                        mForm.listView.Items[lastIndex].Selected = true;
                        mForm.listView.EnsureVisible(lastIndex);
                    }
                }
                catch { }
            }


        }
        /// <summary>
        /// Configures the list view; Clear also removes columns, so the columns are rebuilt
        /// afterwards.
        /// </summary>
        private void CreateMyListView()
        {
            // Clear the ListView control. 
            mListView.Clear();

            // Sets the view to show details.
            mListView.View = View.Details;
            // Allows the user to edit item text.
            mListView.LabelEdit = true;
            // Allows the user to rearrange columns.
            mListView.AllowColumnReorder = true;
            // Select the item and subitems when selection is made.
            mListView.FullRowSelect = true;
            // Display grid lines.
            mListView.GridLines = true;
            // Sort the items in the list in ascending order.
            mListView.Sorting = SortOrder.Ascending;

            DoAction();
            
            CreateColumns();
        }

        private void CreateColumns()
        {
            // ColumnWidths is a comma-separated list such as "20,120,60"; each entry sets the next
            // column. More than six entries, or a non-numeric one, throws below. It is read before
            // the columns are added, as their auto-sized widths reach it through ColumnWidthChanged.
            string[] itemText = Properties.Settings.Default.ColumnWidths.Split(',');
            // Create columns for the items and subitems.
            mListView.Columns.Clear();
            // Width of -2 indicates auto-size.
            mListView.Columns.Add("Status", -2, HorizontalAlignment.Left);
            mListView.Columns.Add("Host-System", -2, HorizontalAlignment.Left);
            mListView.Columns.Add("Response", -2, HorizontalAlignment.Left);
            mListView.Columns.Add("TTL", -2, HorizontalAlignment.Left);
            mListView.Columns.Add("Mac", -2, HorizontalAlignment.Left);
            mListView.Columns.Add("MacII", -2, HorizontalAlignment.Left);

            int index = 0;
            foreach (string item in itemText)
            {
                mListView.Columns[index++].Width = Convert.ToInt16(item);
            }

            ImageList LgImageList = new ImageList();
            LgImageList.Images.Add(Properties.Resources.RedButton);
            LgImageList.Images.Add(Properties.Resources.GreenButton);
            LgImageList.Images.Add(Properties.Resources.MagicButton);
            LgImageList.Images.Add(Properties.Resources.ShutdownButton);
            mListView.SmallImageList = LgImageList;
        }
    }
}

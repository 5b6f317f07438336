/*
 * A dialog for choosing hosts to ping, which moves rows between a left list of available hosts and
 * a right list of chosen ones. LoadHosts fills the left list from the system hosts file or from a
 * given dictionary. It then restores the saved choice into the right list and removes those IPs
 * from the left. The arrow buttons and double-clicks call Selection and DeSelection to move rows
 * across, and the manual button adds a typed IP and name straight to the right list. Closing with
 * OK writes the right list back into the application settings.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace HostPing
{
    /// <summary>
    /// HostSelection to select Hosts for the Pinging
    /// </summary>
    public class Dialog_HostSelection : System.Windows.Forms.Form
    {
        /// <summary>
        /// mHosts wraps the left list of available hosts and mSelectedHosts the right list of
        /// chosen ones; each wrapper gives its list view the column layout and the Add, load and
        /// save helpers.
        /// </summary>
        MyListView mSelectedHosts;
        MyListView mHosts;
        /// <summary>
        /// This is the right-hand list of chosen hosts and is public. Each row has the padded IP as
        /// its text and the hostname as its second sub-item.
        /// </summary>
        public System.Windows.Forms.ListView mSelectedHostsListView;
        private System.Windows.Forms.Button select;
        private System.Windows.Forms.ListView hostsListView;
        private System.Windows.Forms.Button deSelect;
        private System.Windows.Forms.TextBox ipAddressTextBox;
        private System.Windows.Forms.TextBox hostnameTextBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button selectManuel;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button selectAll;
        private System.Windows.Forms.Button deselectAll;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// constructor
        /// </summary>
        public Dialog_HostSelection()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            
            // Both wrappers need the list views that InitializeComponent creates, so they must
            // come after it. The header splits on ';' into the IP and Host-System columns, and the
            // trailing spaces widen the second column because width -2 sizes a column to its
            // header.
            mHosts = new MyListView(hostsListView, "IP Address;Host-System          ");
            mSelectedHosts = new MyListView(mSelectedHostsListView, "IP Address;Host-System          ");
        }
        /// <summary>
        /// The left list is filled from the hosts file before the saved choice is restored. The
        /// order matters, because loadHosts removes restored IPs from the left list, which must
        /// already hold them.
        /// </summary>
        public void LoadHosts()
        {
            transferHostSystems();
            mSelectedHosts.loadHosts(hostsListView);
        }
        /// <summary>
        /// Works like LoadHosts(), but takes the available hosts from the dictionary instead of the
        /// hosts file; only each entry's Hostname and IpAddress are read, and the keys are ignored.
        /// </summary>
        public void LoadHosts(System.Collections.Generic.Dictionary<String, HostEntry> hostEntries)
        {
            transferHostSystems(hostEntries);
            mSelectedHosts.loadHosts(hostsListView);
        }
        /// <summary>
        /// Moves rows from the right list back to the left, either all of them or only the
        /// highlighted ones. Exceptions are logged and not rethrown, so rows already moved stay
        /// moved.
        /// </summary>
        public void DeSelection(bool isAll)
        {
            int Index = 0;
            try
            {
                if (isAll)
                {
                    // The rows are copied into an ArrayList first, because removing items from the
                    // live collection while enumerating it would break the enumeration.
                    foreach (ListViewItem lvItem in new ArrayList(mSelectedHosts.listView.Items))
                    {
                        // Sub-item 0 holds the IP with the two leading spaces that MyListView.Add
                        // puts in, and sub-item 1 holds the hostname. Trim strips the padding so
                        // that Add does not pad it twice.
                        mHosts.Add(lvItem.SubItems[1].Text.Trim(), lvItem.SubItems[0].Text.Trim());
                        Index = lvItem.Index;
                        lvItem.Remove();
                    }
                }
                else
                {
                    foreach (ListViewItem lvItem in new ArrayList(mSelectedHosts.listView.SelectedItems))
                    {
                        mHosts.Add(lvItem.SubItems[1].Text.Trim(), lvItem.SubItems[0].Text.Trim());
                        Index = lvItem.Index;
                        lvItem.Remove();
                    }
                    // The row that follows in the selected list takes the place of the last one
                    // moved, as in Selection.
                    if (Index < mSelectedHosts.listView.Items.Count)
                        mSelectedHosts.listView.Items[Index].Selected = true;
                }
            }
            catch (Exception ex)
            {
                Logger.Prepare(ex, "");
                Logger.Show(LoggerNotification.isMsgConsole);
            }
        }
        /// <summary>
        /// Moves rows from the left list to the right, either all of them or only the highlighted
        /// ones, mirroring DeSelection; errors are logged, not rethrown.
        /// </summary>
        public void Selection(bool isAll)
        {
            int Index = 0;
            try
            {
                if (isAll)
                {
                    foreach (ListViewItem lvItem in new ArrayList(mHosts.listView.Items))
                    {
                        mSelectedHosts.Add(lvItem.SubItems[1].Text.Trim(), lvItem.SubItems[0].Text.Trim());
                        Index = lvItem.Index;
                        lvItem.Remove();
                    }
                }
                else
                {
                    // SelectedItems comes in index order, so after each removal the later rows
                    // shift up by one.
                    foreach (ListViewItem lvItem in new ArrayList(mHosts.listView.SelectedItems))
                    {
                        mSelectedHosts.Add(lvItem.SubItems[1].Text.Trim(), lvItem.SubItems[0].Text.Trim());
                        // Example: with rows 2 and 4 highlighted, row 2 is removed (Index 2). The
                        // old row 4 is now row 3 and is removed (Index 3), so the row that was 5
                        // lands at 3 and gets highlighted.
                        Index = lvItem.Index;
                        lvItem.Remove();
                    }
                    // After removal the following row occupies the last removed position, so
                    // highlighting it, where there is one, lets repeated clicks walk down the list.
                    if (Index < mHosts.listView.Items.Count)
                        mHosts.listView.Items[Index].Selected = true;
                }

            }
            catch (Exception ex)
            {
                Logger.Prepare(ex, "");
                Logger.Show(LoggerNotification.isMsgConsole);
            }
        }
        /// <summary>
        /// content /etc/hosts is loaded into a string array
        /// </summary>
        /// <returns>sting[] hostsystems</returns>
        private String[] transferHostSystems()
        {
            ArrayList hostSystems = new ArrayList();
            StreamReader sr = null;
            string targetLinux = Properties.Resources.Activator;
            // The hosts file path is the system directory followed by a relative path taken from
            // the resources.
            string hostFile = Environment.SystemDirectory + Properties.Resources.HostPath;
            // Only lines that start with four dot-separated digit groups count as entries, so
            // lines beginning with '#' and IPv6 lines fail. Only the start of the line is checked.
            Regex hostsystem_config = new Regex("^[0-9]+[.][0-9]+[.][0-9]+[.][0-9]+");
            try
            {
                sr = new StreamReader(hostFile);
                while (!sr.EndOfStream)
                {
                    // Blank lines are skipped, and Trim removes leading whitespace so that
                    // indented entries still match the anchored pattern.
                    string hostsystem_configLine = sr.ReadLine().Trim();
                    if (hostsystem_configLine.Length > 0)
                    {
                        Match match = hostsystem_config.Match(hostsystem_configLine);
                        String[] IPAddressAlias = hostsystem_configLine.Replace('\t', ' ').Split(' ');
                        if (match.Success)
                        {
                            for (int j = 1; j < IPAddressAlias.GetLength(0); j++)
                            {
                                if (IPAddressAlias[j].Length > 0)
                                {
                                    hostSystems.Add(IPAddressAlias[j]);
                                    mHosts.Add(IPAddressAlias[j], IPAddressAlias[0]);
                                    // Setting j to the length ends the loop, so only the first
                                    // name on each line is kept and any further aliases are
                                    // dropped.
                                    j = IPAddressAlias.GetLength(0);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // The failure is logged with the file path and rethrown, so LoadHosts never
                // reaches the step that restores the saved selection.
                Logger.Prepare(e, hostFile);
                Logger.Show(LoggerNotification.isMsgConsole);
                throw e;
            }
            finally
            {
                if (sr != null)
                    sr.Close();
            }
            // Returns the hostnames in file order; the left list view was already filled along the
            // way through mHosts.Add.
            return (String[])hostSystems.ToArray(typeof(String));
        }
        /// <summary>
        /// given host entries are loaded into a string array
        /// </summary>
        /// <returns>sting[] hostsystems</returns>
        private String[] transferHostSystems(System.Collections.Generic.Dictionary<String, HostEntry> hostEntries)
        {
            ArrayList hostSystems = new ArrayList();
            try
            {
                foreach (System.Collections.Generic.KeyValuePair<string, HostEntry> he in hostEntries)
                {
                    // Add takes the hostname first and the IP second, matching how MyListView
                    // builds its rows.
                    mHosts.Add(he.Value.Hostname, he.Value.IpAddress);
                    hostSystems.Add(he.Value.Hostname);
                }
            }
            catch (Exception e)
            {
                Logger.Prepare(e, "");
                Logger.Show(LoggerNotification.isMsgConsole);
                throw e;
            }
            return (String[])hostSystems.ToArray(typeof(String));
        }
        private void Dialog_HostSelection_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // The selection is saved only when the dialog closes with OK; any other result leaves
            // the stored values unchanged. saveHosts assigns the settings values in memory.
            if (this.DialogResult == DialogResult.OK)
            {
                mSelectedHosts.saveHosts();
            }
        }
        /// <summary>
        /// single add
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void select_Click(object sender, System.EventArgs e)
        {
            Selection(false);
        }
        /// <summary>
        /// single remove
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void deSelect_Click(object sender, System.EventArgs e)
        {
            DeSelection(false);
        }
        private void selectAll_Click(object sender, System.EventArgs e)
        {
            Selection(true);
        }

        private void deselectAll_Click(object sender, System.EventArgs e)
        {
            DeSelection(true);
        }
        private void selectManuel_Click(object sender, System.EventArgs e)
        {
            string ipAddress = ipAddressTextBox.Text.Trim();
            string hostname = hostnameTextBox.Text.Trim();
            // This is the same start-anchored IP pattern the hosts file reader uses, and text
            // after the fourth group is not checked. If any test fails, nothing happens and both
            // boxes keep their text.
            Regex IP_Address = new Regex("^[0-9]+[.][0-9]+[.][0-9]+[.][0-9]+");
            Match match = IP_Address.Match(ipAddress);
            if (ipAddress.Length > 0 && hostname.Length > 0 && match.Success)
            {
                // The row goes straight into the chosen list, with no check for an existing row
                // that has the same IP.
                mSelectedHosts.Add(hostname, ipAddress);
                ipAddressTextBox.Text = "";
                hostnameTextBox.Text = "";
            }
        }
        /// <summary>
        /// Double-clicking a list moves its highlighted rows, the same as the single arrow buttons
        /// do.
        /// </summary>
        private void hostsListViewDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            Selection(false);
        }

        private void selectedHostsListViewDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            DeSelection(false);
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Dialog_HostSelection));
            this.mSelectedHostsListView = new System.Windows.Forms.ListView();
            this.select = new System.Windows.Forms.Button();
            this.hostsListView = new System.Windows.Forms.ListView();
            this.deSelect = new System.Windows.Forms.Button();
            this.ipAddressTextBox = new System.Windows.Forms.TextBox();
            this.hostnameTextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.selectManuel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.selectAll = new System.Windows.Forms.Button();
            this.deselectAll = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // mSelectedHostsListView
            // 
            this.mSelectedHostsListView.Location = new System.Drawing.Point(280, 13);
            this.mSelectedHostsListView.Name = "mSelectedHostsListView";
            this.mSelectedHostsListView.Size = new System.Drawing.Size(193, 238);
            this.mSelectedHostsListView.TabIndex = 1;
            this.mSelectedHostsListView.UseCompatibleStateImageBehavior = false;
            this.mSelectedHostsListView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.selectedHostsListViewDoubleClick);
            // 
            // select
            // 
            this.select.Location = new System.Drawing.Point(235, 57);
            this.select.Name = "select";
            this.select.Size = new System.Drawing.Size(29, 23);
            this.select.TabIndex = 2;
            this.select.Text = ">";
            this.select.UseVisualStyleBackColor = true;
            this.select.Click += new System.EventHandler(this.select_Click);
            // 
            // hostsListView
            // 
            this.hostsListView.Location = new System.Drawing.Point(13, 13);
            this.hostsListView.Name = "hostsListView";
            this.hostsListView.Size = new System.Drawing.Size(206, 200);
            this.hostsListView.TabIndex = 3;
            this.hostsListView.UseCompatibleStateImageBehavior = false;
            this.hostsListView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.hostsListViewDoubleClick);
            // 
            // deSelect
            // 
            this.deSelect.Location = new System.Drawing.Point(235, 86);
            this.deSelect.Name = "deSelect";
            this.deSelect.Size = new System.Drawing.Size(29, 23);
            this.deSelect.TabIndex = 4;
            this.deSelect.Text = "<";
            this.deSelect.UseVisualStyleBackColor = true;
            this.deSelect.Click += new System.EventHandler(this.deSelect_Click);
            // 
            // ipAddressTextBox
            // 
            this.ipAddressTextBox.Location = new System.Drawing.Point(13, 230);
            this.ipAddressTextBox.Name = "ipAddressTextBox";
            this.ipAddressTextBox.Size = new System.Drawing.Size(100, 20);
            this.ipAddressTextBox.TabIndex = 5;
            // 
            // hostnameTextBox
            // 
            this.hostnameTextBox.Location = new System.Drawing.Point(119, 230);
            this.hostnameTextBox.Name = "hostnameTextBox";
            this.hostnameTextBox.Size = new System.Drawing.Size(100, 20);
            this.hostnameTextBox.TabIndex = 6;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 214);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(44, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "Manuell";
            // 
            // selectManuel
            // 
            this.selectManuel.Location = new System.Drawing.Point(235, 230);
            this.selectManuel.Name = "selectManuel";
            this.selectManuel.Size = new System.Drawing.Size(29, 23);
            this.selectManuel.TabIndex = 8;
            this.selectManuel.Text = "=>";
            this.selectManuel.UseVisualStyleBackColor = true;
            this.selectManuel.Click += new System.EventHandler(this.selectManuel_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(492, 13);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 9;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(492, 42);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 10;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // selectAll
            // 
            this.selectAll.Location = new System.Drawing.Point(235, 128);
            this.selectAll.Name = "selectAll";
            this.selectAll.Size = new System.Drawing.Size(29, 23);
            this.selectAll.TabIndex = 11;
            this.selectAll.Text = ">>";
            this.selectAll.UseVisualStyleBackColor = true;
            this.selectAll.Click += new System.EventHandler(this.selectAll_Click);
            // 
            // deselectAll
            // 
            this.deselectAll.Location = new System.Drawing.Point(235, 157);
            this.deselectAll.Name = "deselectAll";
            this.deselectAll.Size = new System.Drawing.Size(29, 23);
            this.deselectAll.TabIndex = 12;
            this.deselectAll.Text = "<<";
            this.deselectAll.UseVisualStyleBackColor = true;
            this.deselectAll.Click += new System.EventHandler(this.deselectAll_Click);
            // 
            // Dialog_HostSelection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(577, 273);
            this.Controls.Add(this.deselectAll);
            this.Controls.Add(this.selectAll);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.selectManuel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.hostnameTextBox);
            this.Controls.Add(this.ipAddressTextBox);
            this.Controls.Add(this.deSelect);
            this.Controls.Add(this.hostsListView);
            this.Controls.Add(this.select);
            this.Controls.Add(this.mSelectedHostsListView);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Dialog_HostSelection";
            this.Text = "Host / IP Selection";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Dialog_HostSelection_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}

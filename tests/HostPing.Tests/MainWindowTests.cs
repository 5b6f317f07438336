/*
 * End-to-end tests of the HostPing main window against the test network's hosts file and its four
 * hosts. Ui.Start opens the form. Ui.Start(false) is used wherever a test needs what an earlier
 * form saved. Ui.Row finds a row by host name and gives null when there is none. Called alone, it
 * marks the row that the next menu command acts on. Ui.Click and Ui.Call invoke handlers by name,
 * and Ui.Pump runs the message loop until its condition holds or a timeout passes. Dialogs are
 * answered by callbacks registered with Ui.OnModal before the command that opens them, because
 * ShowDialog blocks until the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace HostPing.Tests
{
    /// <summary>
    /// The main window's jobs, inside the test network (tests/testlan).
    /// </summary>
    public class MainWindowTests
    {
        [Fact]
        public void StartListsEachHostOfTheHostsFileWithItsPingResult()
        {
            HostPing form = Ui.Start();
            try
            {
                // IPv4 lines only, the first name after the address; comments and IPv6 lines are left out.
                Assert.Equal(new[] { "localhost", "testhost-02", "testhost-03", "testhost-09" },
                    form.listView.Items.Cast<ListViewItem>().Select(item => item.Text.Trim()).OrderBy(name => name));
                ListViewItem online = Ui.Row(form, "testhost-02");
                // Image index 1 marks a host that answered and 0 one that did not. Sub-item 3 is
                // the ping column, which is not -1 for a host that replied.
                Assert.Equal(1, online.ImageIndex);
                Assert.Equal("10.77.0.2", online.SubItems[1].Text);
                Assert.NotEqual("-1", online.SubItems[3].Text);
                Assert.Equal("02-77-00-00-00-02", online.SubItems[4].Text);
                Assert.Equal(0, Ui.Row(form, "testhost-09").ImageIndex);
                // Loopback has no ARP entry, and the all-zero MAC is not shown.
                Assert.Equal("", Ui.Row(form, "localhost").SubItems[4].Text);
            }
            finally { form.Close(); }
        }

        [Fact]
        public void TheLoggersTextFindersTakeAnEmptyText()
        {
            // The text finders must give an empty result for empty input rather than throw.
            Assert.Equal("", "".findLeftBack(":"));
            Assert.Equal("", "".findRightBack(":"));
        }

        [Fact]
        public void InfoShowsTheAboutBox()
        {
            HostPing form = Ui.Start();
            List<string> texts = new List<string>();
            // The callback reads the texts and closes the box. The click below returns only after
            // that, so the texts are complete when the asserts run.
            Ui.OnModal("Dialog_AboutBox", about =>
            {
                texts.AddRange(about.Controls.Cast<Control>().Select(control => control.Text));
                ((Button)Ui.Get(about, "OK_Button")).PerformClick();
            });
            Ui.Click(form, "ToolStripMenuItem_About_Click");
            form.Close();
            Assert.Contains(Properties.Resources.Info, texts);
            // HostPing must be the product name from the assembly attribute.
            Assert.Contains("HostPing", texts);
        }

        [Fact]
        public void RefreshIntervallSetsThePingTimerAndTheSettings()
        {
            HostPing form = Ui.Start();
            try
            {
                TextBox refreshTime = (TextBox)Ui.Get(form, "RefreshTime");
                // Setting Text runs the box's handler at once: 3 seconds become a timer interval
                // of 3000 ms.
                refreshTime.Text = "3";
                Assert.Equal(3000, form.PingTimer.Interval);
                // Text that is no number from 0 to 32767 leaves the interval as it is.
                foreach (string text in new[] { "", "3x", "-2", "40000" })
                {
                    refreshTime.Text = text;
                    Assert.Equal(3000, form.PingTimer.Interval);
                }
                // 0 is raised to the minimum of 1, written back to the box and to the settings,
                // giving 1000 ms.
                refreshTime.Text = "0";
                Assert.Equal("1", refreshTime.Text);
                Assert.Equal(1000, form.PingTimer.Interval);
                Assert.Equal(1, Properties.Settings.Default.Intervall);
                // The timer pings again every interval.
                Ui.Row(form, "testhost-02").SubItems[2].Text = "x";
                Assert.True(Ui.Pump(() => Ui.Row(form, "testhost-02").SubItems[2].Text != "x", 5000));
            }
            finally { form.Close(); }
        }

        [Fact]
        public void APingRoundThatFailsDoesNotStopTheNextRounds()
        {
            HostPing form = Ui.Start();
            try
            {
                // Without its host list a round throws in the worker.
                FieldInfo field = typeof(HostPing).GetField("mHostSystems", BindingFlags.Instance | BindingFlags.NonPublic);
                object hosts = field.GetValue(form);
                System.ComponentModel.BackgroundWorker worker = (System.ComponentModel.BackgroundWorker)Ui.Get(form, "PingBackgroundWorker");
                // The field is swapped only after the start-up round has finished, so the failure
                // comes from the round started by the tick below.
                Assert.True(Ui.Pump(() => !worker.IsBusy));
                field.SetValue(form, null);
                Ui.Click(form, "PingTimer_Tick");
                Assert.True(Ui.Pump(() => !worker.IsBusy));
                // After the host list is put back, the next tick must run a complete round again,
                // which the changed marker cell shows.
                field.SetValue(form, hosts);
                Ui.Row(form, "testhost-02").SubItems[2].Text = "x";
                Ui.Click(form, "PingTimer_Tick");
                Assert.True(Ui.Pump(() => Ui.Row(form, "testhost-02").SubItems[2].Text != "x", 5000));
            }
            finally { form.Close(); }
        }

        [Fact]
        public void SetMacAddressStoresBothMacsAndTheyReturnAfterARestart()
        {
            HostPing form = Ui.Start();
            Ui.OnModal("Dialog_HostEntryProperties", dialog =>
            {
                Assert.Equal("testhost-09", ((TextBox)Ui.Get(dialog, "hostTextBox")).Text);
                Assert.Equal("10.77.0.9", ((TextBox)Ui.Get(dialog, "ipAddressTextBox")).Text);
                ((TextBox)Ui.Get(dialog, "macTextBox")).Text = "0a:0b:0c:0d:0e:09";
                ((TextBox)Ui.Get(dialog, "macIITextBox")).Text = "0A0B0C0D0E19";
                ((Button)Ui.Get(dialog, "OK_Button")).PerformClick();
            });
            Ui.Row(form, "testhost-09");
            Ui.Click(form, "ToolStripMenuItem_setMACAddress_Click");
            Assert.True(Ui.Pump(() => Ui.Row(form, "testhost-09").SubItems[4].Text == "0a-0b-0c-0d-0e-09"));
            Assert.Equal("0A-0B-0C-0D-0E-19", Ui.Row(form, "testhost-09").SubItems[5].Text);
            form.Close();

            // The MACs must come back in a new form, so they were stored, not only shown.
            form = Ui.Start(false);
            try
            {
                Assert.Equal("0a-0b-0c-0d-0e-09", Ui.Row(form, "testhost-09").SubItems[4].Text);
                Assert.Equal("0A-0B-0C-0D-0E-19", Ui.Row(form, "testhost-09").SubItems[5].Text);
            }
            finally { form.Close(); }
        }

        [Fact]
        public void RightDoubleClickEditsTheSelectedHost()
        {
            HostPing form = Ui.Start();
            string host = null;
            Ui.OnModal("Dialog_HostEntryProperties", dialog =>
            {
                host = ((TextBox)Ui.Get(dialog, "hostTextBox")).Text;
                ((Button)Ui.Get(dialog, "Cancel_Button")).PerformClick();
            });
            Ui.Row(form, "testhost-03");
            // The handler is called directly with a right-button MouseEventArgs holding 2 clicks,
            // which opens the entry dialog for the marked row.
            Ui.Call(form, "listView1_DoubleClick", form, new MouseEventArgs(MouseButtons.Right, 2, 0, 0, 0));
            form.Close();
            Assert.Equal("testhost-03", host);
        }

        [Fact]
        public void LocalHostListIsEditedAndSwitchedToAndBack()
        {
            HostPing form = Ui.Start();
            try
            {
                // Edit local Hosts: pick testhost-03 from the hosts file, add one by hand, OK.
                Ui.OnModal("Dialog_HostSelection", dialog =>
                {
                    ListView hosts = (ListView)Ui.Get(dialog, "hostsListView");
                    hosts.Items.Cast<ListViewItem>().Single(item => item.SubItems[1].Text == "testhost-03").Selected = true;
                    // select_Click moves the chosen hosts-file row into the selection.
                    // selectManuel_Click adds the typed address and name, so the local list ends
                    // with two hosts.
                    Ui.Click(dialog, "select_Click");
                    ((TextBox)Ui.Get(dialog, "ipAddressTextBox")).Text = "10.77.0.2";
                    ((TextBox)Ui.Get(dialog, "hostnameTextBox")).Text = "manual-02";
                    Ui.Click(dialog, "selectManuel_Click");
                    ((Button)Ui.Get(dialog, "buttonOK")).PerformClick();
                });
                Ui.Click(form, "ToolStripMenuItem_editLocalHosts_Click");

                ToolStripMenuItem useLocal = (ToolStripMenuItem)Ui.Get(form, "ToolStripMenuItem_useLocalHostList");
                // The menu item toggles. The first click switches the window to the two-host local
                // list and checks the item.
                useLocal.PerformClick();
                Assert.True(Ui.Pump(() => form.listView.Items.Count == 2 && Ui.Row(form, "manual-02") != null));
                Assert.NotNull(Ui.Row(form, "testhost-03"));
                Assert.True(useLocal.Checked);
                Ui.Click(form, "PingTimer_Tick");
                // manual-02 uses testhost-02's address, which answers pings, so a round must show
                // it online.
                Assert.True(Ui.Pump(() => Ui.Row(form, "manual-02").ImageIndex == 1));

                // The second click switches back to the four hosts-file rows and unchecks the
                // item.
                useLocal.PerformClick();
                Assert.True(Ui.Pump(() => form.listView.Items.Count == 4));
                Assert.False(useLocal.Checked);
            }
            finally { form.Close(); }
        }

        [Fact]
        public void MovingTheLastRowOfEitherHostSelectionListShowsNoError()
        {
            HostPing form = Ui.Start();
            List<string> errors = new List<string>(), selected = new List<string>(), available = new List<string>();
            Ui.OnModal("Dialog_HostSelection", dialog =>
            {
                ListView hosts = (ListView)Ui.Get(dialog, "hostsListView");
                ListView chosen = (ListView)Ui.Get(dialog, "mSelectedHostsListView");
                // Moves the last row of the list with the button's handler; an error box is answered.
                Action<ListView, string> moveLast = (list, handler) =>
                {
                    // OnModal returns the timer that watches for the box; stopping it after the
                    // move keeps it from catching a later box.
                    System.Windows.Forms.Timer errorBox = Ui.OnModal("MessageBoxForm", box => { errors.Add((string)Ui.Get(box, "msgbox_text")); box.Close(); });
                    list.Items[list.Items.Count - 1].Selected = true;
                    Ui.Click(dialog, handler);
                    errorBox.Stop();
                };
                moveLast(hosts, "select_Click");
                selected.AddRange(chosen.Items.Cast<ListViewItem>().Select(item => item.SubItems[1].Text));
                Ui.Click(dialog, "selectAll_Click");
                moveLast(chosen, "deSelect_Click");
                available.AddRange(hosts.Items.Cast<ListViewItem>().Select(item => item.SubItems[1].Text));
                ((Button)Ui.Get(dialog, "buttonCancel")).PerformClick();
            });
            Ui.Click(form, "ToolStripMenuItem_editLocalHosts_Click");
            form.Close();
            Assert.Empty(errors);
            // Only localhost is moved each time, so localhost is the last row of both lists at the
            // moment it is moved.
            Assert.Equal(new[] { "localhost" }, selected);
            Assert.Equal(new[] { "localhost" }, available);
        }

        [Fact]
        public void ReReadHostsAndTheEditorReadTheHostsFileAgain()
        {
            string original = File.ReadAllText("/etc/hosts");
            HostPing form = Ui.Start();
            try
            {
                // The added line uses the hosts file's layout of address, tab, name.
                File.AppendAllText("/etc/hosts", "10.77.0.3\tadded-03\n");
                // The rows are there at once: no other thread fills the list while its columns are made.
                Ui.Click(form, "ToolStripMenuItem_reReadHosts_Click");
                Assert.NotNull(Ui.Row(form, "added-03"));

                // The file is restored before the editor starts. The row vanishing only after the
                // editor has exited and a tick has run shows the list is read again from disk.
                File.WriteAllText("/etc/hosts", original);
                Ui.Click(form, "ToolStripMenuItem_editHosts_Click");
                Process editor = null;
                Assert.True(Ui.Pump(() => (editor = Process.GetProcessesByName("xedit").FirstOrDefault()) != null));
                editor.Kill();
                Ui.Click(form, "PingTimer_Tick");
                Assert.True(Ui.Pump(() => Ui.Row(form, "added-03") == null));
            }
            finally
            {
                // Restored even when an assert fails, since the other tests rely on the original
                // four hosts.
                File.WriteAllText("/etc/hosts", original);
                form.Close();
            }
        }

        [Fact]
        public void AColumnWidthSetByTheUserStaysAtTheNextListBuild()
        {
            HostPing form = Ui.Start();
            try
            {
                form.listView.Columns[1].Width = 150;
                Ui.Click(form, "ToolStripMenuItem_reReadHosts_Click");
                Assert.Equal(150, form.listView.Columns[1].Width);
                // The stored setting lists every column's width in order: the defaults, with
                // column 1 replaced by 150.
                Assert.Equal("120,150,60,40,120,120", Properties.Settings.Default.ColumnWidths);
            }
            finally { form.Close(); }
        }

        [Fact]
        public void ShutdownSetsAnOnlineHostToTheShutdownWaitState()
        {
            HostPing form = Ui.Start();
            string message = null;
            Ui.OnModal("MessageBoxForm", box =>
            {
                message = (string)Ui.Get(box, "msgbox_text");
                box.Close();
            });
            Ui.Row(form, "testhost-02");
            Ui.Click(form, "shutdownToolStripMenuItem_Click");
            try
            {
                // shutdown.exe is Windows': the program's own message says so.
                Assert.EndsWith("Check the path.", message);
                Ui.Click(form, "PingTimer_Tick");
                // The shutdown command itself fails, yet after the next tick the host shows image
                // 3, the shutdown wait state.
                Assert.True(Ui.Pump(() => Ui.Row(form, "testhost-02").ImageIndex == 3));
            }
            finally { form.Close(); }
        }

        [Fact]
        public void ANewUserStartsAgainWithTheDefaultColumnWidthsAndLanguage()
        {
            // The saved user.config: Mono's settings provider keeps it elsewhere than ConfigurationManager
            // says, and knows its path once the settings are read.
            string language = Properties.Settings.Default.Language;
            PropertyInfo mono = typeof(LocalFileSettingsProvider).Assembly.GetType("System.Configuration.CustomizableFileSettingsProvider")?.GetProperty("UserLocalFullPath", BindingFlags.Static | BindingFlags.NonPublic);
            // On .NET the lookup gives null, and ConfigurationManager's per-user path is deleted
            // instead.
            File.Delete(mono != null ? (string)mono.GetValue(null) : ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal).FilePath);
            // A session without a user.config is opened and closed before the checked one, so the
            // check also covers what that first session saved.
            Ui.Start(false).Close();
            HostPing form = Ui.Start(false);
            try
            {
                Assert.Equal(new[] { 120, 100, 60, 40, 120, 120 }, form.listView.Columns.Cast<ColumnHeader>().Select(column => column.Width));
                // E is the default language of a fresh user.
                Assert.Equal("E", Properties.Settings.Default.Language);
            }
            finally { form.Close(); }
        }

        [Fact]
        public void WindowSizeAndPositionReturnAfterARestart()
        {
            HostPing form = Ui.Start();
            form.SetBounds(40, 50, 400, 500);
            // A condition that never holds makes Pump a plain 300 ms wait, letting the window
            // process the move before it closes and saves its bounds.
            Ui.Pump(() => false, 300);
            form.Close();
            form = Ui.Start(false);
            try
            {
                Assert.Equal(new[] { 40, 50, 400, 500 }, new[] { form.Left, form.Top, form.Width, form.Height });
            }
            finally { form.Close(); }
        }
    }
}

/*
 * Drives the remote-command feature against localhost: WMI queries straight through Wmi, and
 * through the HostPing form the context-menu entries, the Dialog_RemoteCommandProperties editor,
 * Dialog_Credentials and the saved settings. Every UI step registers its Ui.OnModal handler before
 * the click that opens the dialog, because the click returns only after that modal form has been
 * closed. Results are read from private fields with Ui.Get. Edits are stored in
 * Properties.Settings.Default, so tests that restart with Ui.Start(false) check what the closed
 * form saved.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace HostPing.Tests
{
    /// <summary>
    /// Remote commands through the Wmi class and the WMI stand-in, on this machine as localhost.
    /// </summary>
    public class RemoteCommandTests
    {
        /// <summary>
        /// Finds an entry under the remote-commands item of the context menu by its exact text. It
        /// returns null when no entry has that text, and SingleOrDefault throws if two entries
        /// share it.
        /// </summary>
        private static ToolStripMenuItem Entry(HostPing form, string name)
        {
            ContextMenuStrip menu = (ContextMenuStrip)Ui.Get(form, "contextMenuStrip");
            return ((ToolStripMenuItem)menu.Items["Context_ToolStripMenuItem_remoteCommands"]).DropDownItems
                .Cast<ToolStripMenuItem>().SingleOrDefault(item => item.Text == name);
        }

        [Fact]
        public void QueryTagsChooseTheSubjectAndTheAttributesOfEachResultLine()
        {
            Wmi wmi = new Wmi("localhost", "", "");
            // The Subject tag picks the property printed first on each result line, and the
            // Attributes tag picks the ones that follow it, written as Name=value with two spaces
            // between them.
            string[] lines = wmi.Query("SELECT * FROM Win32_Service where state='running' <Subject Name=Caption/> <Attributes Name=StartMode,Status,ProcessId/>", null)
                .Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            Assert.True(lines.Length > 1);
            // Each line is cut at StartMode so that the varying caption drops out. One running
            // service must report this test process's Id.
            Assert.Contains("StartMode=Manual  Status=OK  ProcessId=" + Process.GetCurrentProcess().Id, lines.Select(line => line.Substring(line.IndexOf("StartMode"))));

            // With Attributes Name=? the result is listed instead as one 'Name : value' line per
            // property, so ProcessId appears exactly once.
            string first = wmi.Query("SELECT * FROM Win32_Service where state='running' <Subject Name=Caption/> <Attributes Name=?/>", null);
            Assert.Single(first.Split('\n'), line => line.StartsWith("ProcessId : "));
            Assert.Contains("Caption : ", first);

            // The extra names passed as the second argument replace the tag's attribute list.
            // Caption is missing from the expected line, and only Version follows the CSName
            // subject.
            string os = wmi.Query("SELECT * FROM Win32_OperatingSystem <Subject Name=CSName/> <Attributes Name=Caption/>", new[] { "Version" });
            Assert.Equal(Environment.MachineName + "  Version=" + File.ReadAllText("/proc/sys/kernel/osrelease").Trim() + Environment.NewLine, os);
        }

        [Fact]
        public void TestShowsTheMachineAndAnOfflineHostGetsTheOfflineMessage()
        {
            HostPing form = Ui.Start();
            try
            {
                string shown = null;
                // The box's text is captured and the box closed so that PerformClick can return.
                Ui.OnModal("MessageBoxForm", box => { shown = (string)Ui.Get(box, "msgbox_text"); box.Close(); });
                Ui.Row(form, "localhost");
                Entry(form, "Test").PerformClick();
                Assert.StartsWith("Computer name : " + Environment.MachineName, shown);
                Assert.Contains("SystemDirectory : /usr/bin", shown);

                Ui.OnModal("MessageBoxForm", box => { shown = (string)Ui.Get(box, "msgbox_text"); box.Close(); });
                // For an offline host, Test shows the offline resource text in place of query
                // output.
                Ui.Row(form, "testhost-09");
                Entry(form, "Test").PerformClick();
                Assert.Equal(Properties.Resources.MsgBoxInfo_RemoteControlPropeties_Offline_E, shown);
            }
            finally { form.Close(); }
        }

        [Fact]
        public void CancelInTheUserNameWarningKeepsTheEditorOpenAndOkThereSavesTheEntry()
        {
            HostPing form = Ui.Start();
            // presses counts clicks on the editor's OK button, and closedAfter records that count
            // when the editor first closes; it stays 0 until then.
            int presses = 0, closedAfter = 0;
            Ui.OnModal("Dialog_RemoteCommandProperties", dialog =>
            {
                dialog.FormClosed += delegate { if (closedAfter == 0) closedAfter = presses; };
                ((CheckBox)Ui.Get(dialog, "impersonateCheckBox")).Checked = false;
                // With impersonation off and no user name, OK raises a warning. The first warning
                // gets Cancel and the second gets OK.
                foreach (string answer in new[] { "Cancel", "OK" })
                {
                    presses++;
                    Ui.OnModal("MessageBoxForm", warning => Ui.Press(warning, answer));
                    ((Button)Ui.Get(dialog, "OK_Button")).PerformClick();
                }
            });
            Ui.Click(form, "ToolStripMenuItem_remoteCommands_Click");
            try
            {
                // A value of 2 shows that the editor stayed open after the cancelled warning and
                // closed on the second OK.
                Assert.Equal(2, closedAfter);
                RemoteCommandsContainer commands = (RemoteCommandsContainer)Ui.Get(form, "mRemoteCommands");
                // Concatenate writes the fields as name^command^impersonate^user^password^. Here
                // the command is empty and the impersonate flag is false.
                Assert.StartsWith("Test^^false^^^", commands.remoteCommands["Test"].Concatenate());
            }
            finally { form.Close(); }
        }

        [Fact]
        public void WithEveryCommandDeletedTheEditorOpensEmptyAndAddsANewFirstEntry()
        {
            HostPing form = Ui.Start();
            try
            {
                Ui.OnModal("Dialog_RemoteCommandProperties", dialog =>
                {
                    // Deletes until the name list is empty; OK must still close the editor with no
                    // entries left.
                    while (((ComboBox)Ui.Get(dialog, "menuNameComboBox")).Items.Count > 0)
                        ((Button)Ui.Get(dialog, "DelButton")).PerformClick();
                    ((CheckBox)Ui.Get(dialog, "impersonateCheckBox")).Checked = true;
                    ((Button)Ui.Get(dialog, "OK_Button")).PerformClick();
                });
                Ui.Click(form, "ToolStripMenuItem_remoteCommands_Click");
                // The editor reopens with no entries. Typing a name and pressing Add creates the
                // first entry, which then takes the command and the flag.
                Ui.OnModal("Dialog_RemoteCommandProperties", dialog =>
                {
                    ((ComboBox)Ui.Get(dialog, "menuNameComboBox")).Text = "Echo";
                    ((Button)Ui.Get(dialog, "AddButton")).PerformClick();
                    ((TextBox)Ui.Get(dialog, "strCommandTextBox")).Text = "echo hi";
                    ((CheckBox)Ui.Get(dialog, "impersonateCheckBox")).Checked = true;
                    ((Button)Ui.Get(dialog, "OK_Button")).PerformClick();
                });
                Ui.Click(form, "ToolStripMenuItem_remoteCommands_Click");

                RemoteCommandsContainer commands = (RemoteCommandsContainer)Ui.Get(form, "mRemoteCommands");
                // Exactly one command remains and the menu is rebuilt from it, so Echo is present
                // and Test is gone.
                Assert.Equal("Echo^echo hi^true^^^", commands.remoteCommands.Single().Value.Concatenate());
                Assert.NotNull(Entry(form, "Echo"));
                Assert.Null(Entry(form, "Test"));
            }
            finally { form.Close(); }
        }

        [Fact]
        public void CancelLeavesTheCommandsAndTheContextMenuUnchanged()
        {
            HostPing form = Ui.Start();
            try
            {
                // The command text is edited and the selection switched before Cancel, so both
                // changes must be discarded.
                Ui.OnModal("Dialog_RemoteCommandProperties", dialog =>
                {
                    ((TextBox)Ui.Get(dialog, "strCommandTextBox")).Text = "echo edited";
                    ((ComboBox)Ui.Get(dialog, "menuNameComboBox")).SelectedIndex = 1;
                    ((Button)Ui.Get(dialog, "Cancel_Button")).PerformClick();
                });
                Ui.Click(form, "ToolStripMenuItem_remoteCommands_Click");

                RemoteCommandsContainer commands = (RemoteCommandsContainer)Ui.Get(form, "mRemoteCommands");
                // Test keeps its empty command and impersonation true, and still runs its query on
                // localhost.
                Assert.StartsWith("Test^^true^", commands.remoteCommands["Test"].Concatenate());
                string shown = null;
                Ui.OnModal("MessageBoxForm", box => { shown = (string)Ui.Get(box, "msgbox_text"); box.Close(); });
                Ui.Row(form, "localhost");
                Entry(form, "Test").PerformClick();
                Assert.StartsWith("Computer name : ", shown);
            }
            finally { form.Close(); }
        }

        [Fact]
        public void APasswordIsSavedEncryptedAndReadBackAfterARestart()
        {
            HostPing form = Ui.Start();
            Ui.OnModal("Dialog_RemoteCommandProperties", dialog =>
            {
                ((CheckBox)Ui.Get(dialog, "impersonateCheckBox")).Checked = false;
                ((TextBox)Ui.Get(dialog, "usernameTextBox")).Text = "admin";
                ((TextBox)Ui.Get(dialog, "passwordTextBox")).Text = "secret";
                ((Button)Ui.Get(dialog, "OK_Button")).PerformClick();
            });
            Ui.Click(form, "ToolStripMenuItem_remoteCommands_Click");
            form.Close();
            // The saved string holds the user name as typed, but the password field must not
            // contain the typed text.
            Assert.StartsWith("Test^^false^admin^", Properties.Settings.Default.RemoteCommands);
            Assert.DoesNotContain("secret", Properties.Settings.Default.RemoteCommands);

            // A second form loads that setting, and the password must come back as typed.
            form = Ui.Start(false);
            try
            {
                Assert.Equal("secret", ((RemoteCommandsContainer)Ui.Get(form, "mRemoteCommands")).remoteCommands["Test"].password);
            }
            finally { form.Close(); }

            // A password saved before it was encrypted is read as it stands.
            RemoteCommand command = new RemoteCommand(null, null, "", "", "");
            // Seperate reads the same ^ layout, with the password as the fifth field.
            command.Seperate("Old^cmd^false^admin^plain^");
            Assert.Equal("plain", command.password);
        }

        [Fact]
        public void AnEditedCommandRunsWithCredentialsAndReturnsAfterARestart()
        {
            // A unique file in the temp directory keeps runs apart. The edited command creates
            // this file, which proves the command ran.
            string file = Path.Combine(Path.GetTempPath(), "hostping-remote-" + Guid.NewGuid());
            HostPing form = Ui.Start();
            // Remote Commands: add "Touch" without impersonation, delete "Running services", OK.
            Ui.OnModal("Dialog_RemoteCommandProperties", dialog =>
            {
                ComboBox names = (ComboBox)Ui.Get(dialog, "menuNameComboBox");
                names.Text = "Touch";
                ((Button)Ui.Get(dialog, "AddButton")).PerformClick();
                ((TextBox)Ui.Get(dialog, "strCommandTextBox")).Text = "touch " + file;
                ((CheckBox)Ui.Get(dialog, "impersonateCheckBox")).Checked = false;
                // Running services is selected by its text, because its index depends on the list.
                names.SelectedIndex = names.Items.IndexOf("Running services");
                ((Button)Ui.Get(dialog, "DelButton")).PerformClick();
                // The OK click below has impersonation off and no user name, so it raises the
                // warning; answering OK lets the editor save.
                Ui.OnModal("MessageBoxForm", warning => Ui.Press(warning, "OK"));
                ((Button)Ui.Get(dialog, "OK_Button")).PerformClick();
            });
            Ui.Click(form, "ToolStripMenuItem_remoteCommands_Click");
            Assert.Null(Entry(form, "Running services"));

            // Cancel in the credentials runs nothing.
            string shown = null;
            // Touch has impersonation off, so clicking it first asks for credentials.
            Ui.OnModal("Dialog_Credentials", dialog => ((Button)Ui.Get(dialog, "Cancel_Button")).PerformClick());
            // OnModal returns a timer. Stopping it after the click keeps the unused handler from
            // catching a later message box, and shown staying null proves that Cancel ran nothing.
            System.Windows.Forms.Timer result = Ui.OnModal("MessageBoxForm", box => { shown = (string)Ui.Get(box, "msgbox_text"); box.Close(); });
            Ui.Row(form, "localhost");
            Entry(form, "Touch").PerformClick();
            result.Stop();
            Assert.Null(shown);

            Control focused = null;
            Ui.OnModal("Dialog_Credentials", dialog =>
            {
                ((TextBox)Ui.Get(dialog, "usernameTextBox")).Text = "admin";
                // Leaving the password box with a user name filled in moves on.
                ((TextBox)Ui.Get(dialog, "passwordTextBox")).Focus();
                ((Button)Ui.Get(dialog, "OK_Button")).Focus();
                // Records which control is active after focus moves from the password box to OK
                // with a user name filled in.
                focused = dialog.ActiveControl;
                Ui.OnModal("MessageBoxForm", box => { shown = (string)Ui.Get(box, "msgbox_text"); box.Close(); });
                ((Button)Ui.Get(dialog, "OK_Button")).PerformClick();
            });
            Entry(form, "Touch").PerformClick();
            try
            {
                Assert.Equal("OK_Button", focused.Name);
                Assert.StartsWith("ReturnValue : 0", shown);
                // The file is polled for through Ui.Pump rather than checked once.
                Assert.True(Ui.Pump(() => File.Exists(file)));
            }
            finally
            {
                // Runs in finally so that a failed assert still removes the temp file and closes
                // the form.
                File.Delete(file);
                form.Close();
            }

            form = Ui.Start(false);
            try
            {
                RemoteCommandsContainer commands = (RemoteCommandsContainer)Ui.Get(form, "mRemoteCommands");
                // After a restart the entry is intact but holds no user or password, because
                // credentials typed at run time are not stored with it.
                Assert.Equal("Touch^touch " + file + "^false^^^", commands.remoteCommands["Touch"].Concatenate());
                Assert.NotNull(Entry(form, "Touch"));
            }
            finally { form.Close(); }
        }
    }
}

/*
 * Edits a set of remote commands in a working copy and writes them back to the container only when
 * OK is pressed. FillForm copies each container command into mRemoteCommands and lists its name in
 * the combo box. A selection change first saves the edit fields into the previously shown entry
 * through transfer, which mCurrentIndex guards, and then loads the new entry. The add, delete and
 * Validated handlers keep the combo items and the dictionary keys in step. FillForm has to run
 * before any editing, because the working dictionary is null until then.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using HostPing.Properties;

namespace HostPing
{
	/// <summary>
	/// Summary description for Dialog_RemoteCommandProperties.
	/// </summary>
	public class Dialog_RemoteCommandProperties : System.Windows.Forms.Form
	{
		#region member
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.CheckBox impersonateCheckBox;
		private System.Windows.Forms.TextBox strCommandTextBox;
		private System.Windows.Forms.TextBox usernameTextBox;
		private System.Windows.Forms.TextBox passwordTextBox;
		private System.Windows.Forms.Button OK_Button;
		private System.Windows.Forms.Button Cancel_Button;

		/// <summary>
		/// Received in FillForm and written only by setOutputValues, so Cancel leaves it untouched.
		/// </summary>
		private RemoteCommandsContainer mRemoteCommandContainer = null;
		/// <summary>
		/// Working copy keyed by menu name; AddEntry asserts that its count matches the combo box's
		/// item count.
		/// </summary>
		private Dictionary<string, RemoteCommand> mRemoteCommands = null;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ComboBox menuNameComboBox;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.TextBox textBoxDescription;

		private System.Windows.Forms.ContextMenuStrip mCms = null;
		private System.Windows.Forms.ListView mListView = null;
		private String mDropDownMenuEntry = "";
		private System.Windows.Forms.Button AddButton;
		private System.Windows.Forms.Button DelButton;
		/// <summary>
		/// Combo index of the entry the edit fields belong to; -1 means the fields are unbound and
		/// transfer writes nothing.
		/// </summary>
		private int mCurrentIndex = -1;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox toolTipText;
		private ToolTip mTooltip = null;
		
		#endregion

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public Dialog_RemoteCommandProperties()
		{
			InitializeComponent();

			// Localization
			textBoxDescription.Text = Settings.Default.Language.CompareTo("E")==0 ? Resources.Dialog_RemoteControlPropeties_Info_E : Resources.Dialog_RemoteControlPropeties_Info_D ;

			// Delays are in milliseconds: a tip appears after 1000 ms and hides again after 1000
			// ms.
			mTooltip = new System.Windows.Forms.ToolTip();
			mTooltip.AutoPopDelay  = 1000;
			mTooltip.InitialDelay  = 1000;
			mTooltip.ReshowDelay   = 5000;
			mTooltip.ShowAlways    = true;

			// Localization
			mTooltip.SetToolTip(this.menuNameComboBox, Settings.Default.Language.CompareTo("E")==0 ? Resources.ToolTip_RemoteControlPropeties_MenuName_E : Resources.ToolTip_RemoteControlPropeties_MenuName_D);
			// A language setting of "E" selects the English resources, and any other value selects
			// the second set.
			mTooltip.SetToolTip(this.strCommandTextBox, Settings.Default.Language.CompareTo("E")==0 ? Resources.ToolTip_RemoteControlPropeties_Command_E : Resources.ToolTip_RemoteControlPropeties_Command_D);
			mTooltip.SetToolTip(this.impersonateCheckBox, Settings.Default.Language.CompareTo("E")==0 ? Resources.ToolTip_RemoteControlPropeties_Impersonate_E : Resources.ToolTip_RemoteControlPropeties_Impersonate_D);
			mTooltip.SetToolTip(this.usernameTextBox, Settings.Default.Language.CompareTo("E")==0 ? Resources.ToolTip_RemoteControlPropeties_Username_E : Resources.ToolTip_RemoteControlPropeties_Username_D);
			mTooltip.SetToolTip(this.passwordTextBox, Settings.Default.Language.CompareTo("E")==0 ? Resources.ToolTip_RemoteControlPropeties_Password_E : Resources.ToolTip_RemoteControlPropeties_Password_D);
			mTooltip.SetToolTip(this.toolTipText, Settings.Default.Language.CompareTo("E")==0 ? Resources.Dialog_RemoteControlPropeties_ToolTip_E : Resources.Dialog_RemoteControlPropeties_ToolTip_D);
			mTooltip.SetToolTip(this, Settings.Default.Language.CompareTo("E")==0 ? Resources.Dialog_RemoteControlPropeties_Info_E : Resources.Dialog_RemoteControlPropeties_Info_D);
		}


		#region transfer
		/// <summary>
		/// Copies the commands into a working dictionary so Cancel leaves the container unchanged.
		/// </summary>
		public void FillForm(RemoteCommandsContainer remoteCommandContainer, System.Windows.Forms.ContextMenuStrip cms,System.Windows.Forms.ListView listView, String dropDownMenuEntry)
		{
			mRemoteCommandContainer = remoteCommandContainer;
			mRemoteCommands = new Dictionary<string,RemoteCommand>();

			foreach (KeyValuePair<string, RemoteCommand> kvp in mRemoteCommandContainer.remoteCommands)
			{
				// Each container command is copied into a fresh object, so edits never reach the
				// container's own instances before OK.
				RemoteCommand remoteCommand = new RemoteCommand(cms, listView, "", "", "");
				remoteCommand.Copy(kvp.Value);
				this.mRemoteCommands.Add(kvp.Key,remoteCommand);
			}

			mCms   = cms;
			mListView     = listView;
			mDropDownMenuEntry = dropDownMenuEntry;

			foreach (KeyValuePair<string, RemoteCommand> kvp in mRemoteCommands)
				menuNameComboBox.Items.Add(kvp.Key);

			// Setting index 0 raises SelectedIndexChanged, which loads the first entry into the
			// fields; with no entries the designer defaults stay.
			if (menuNameComboBox.Items.Count > 0) menuNameComboBox.SelectedIndex = 0;
		}

		/// <summary>
		/// Writes the current field values into the entry at mCurrentIndex; it is called on
		/// checkbox change, text box validation, selection change and OK.
		/// </summary>
		private void transfer()
		{
			if (mCurrentIndex < 0) return;

			String menuEntry = menuNameComboBox.Items[mCurrentIndex].ToString();
			RemoteCommand remoteCommand = mRemoteCommands[menuEntry];
			remoteCommand.strCommand = strCommandTextBox.Text;
			remoteCommand.username   = usernameTextBox.Text;
			remoteCommand.password   = passwordTextBox.Text;
			remoteCommand.isImpersonate = impersonateCheckBox.Checked;
			remoteCommand.toolTipText   = toolTipText.Text;
		}

		/// <summary>
		/// Empties the container and refills it from the working copy, so entries deleted in the
		/// dialog disappear and renamed or added ones appear.
		/// </summary>
		private void setOutputValues()
		{
			this.mRemoteCommandContainer.remoteCommands.Clear();
			foreach (KeyValuePair<string, RemoteCommand> kvp in mRemoteCommands)
				mRemoteCommandContainer.Add(kvp.Key,kvp.Value);

			mRemoteCommandContainer.RebuildMenu();
		}
		
		/// <summary>
		/// transfers the new name to the internal remoteCommands
		/// Checks if the new value is meaningfull and additionally
		/// modifies the ComboBox
		/// </summary>
		/// <param name="newEntry"></param>
		private void AddEntry(String newEntry)
		{
			// Names that are empty or only whitespace are ignored, but a non-blank name is stored
			// untrimmed.
			if (newEntry.Trim().Length == 0) return;

			System.Diagnostics.Debug.Assert(mRemoteCommands.Count == this.menuNameComboBox.Items.Count, "Count unterschiedlich addEntry");

			// Existing value - put value into correct addEntry
			if (mRemoteCommands.ContainsKey(newEntry))
			{
				// For a known name the matching item is selected and the method returns before
				// moving focus.
				for (int i = 0; i < menuNameComboBox.Items.Count; i++)
				{
					if (newEntry.CompareTo(menuNameComboBox.Items[i].ToString()) == 0)
					{
						menuNameComboBox.SelectedIndex = i;
						return;
					}
				}
			}
				// New Value - add to internal storage
			else
			{
				// The new empty entry is added last, then selected: the selection change saves the
				// old entry and loads the empty fields. Example: items "a" and "b" plus "c" gives
				// count 3 and index 2.
				menuNameComboBox.Items.Add(newEntry);
				mRemoteCommands.Add(newEntry, new RemoteCommand(mCms, mListView, "", "", ""));
				menuNameComboBox.SelectedIndex = menuNameComboBox.Items.Count-1;
			}

			strCommandTextBox.Focus();
		}
		#endregion

		#region events
		private void impersonateCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			// With impersonation checked, the username and password boxes become disabled; the
			// stored values are kept.
			if (((CheckBox)(sender)).Checked)
			{
				passwordTextBox.ReadOnly  = true;
				usernameTextBox.ReadOnly  = true;
				passwordTextBox.Enabled = false;
				usernameTextBox.Enabled = false;
			}
			else
			{
				passwordTextBox.ReadOnly  = false;
				usernameTextBox.ReadOnly  = false;
				passwordTextBox.Enabled = true;
				usernameTextBox.Enabled = true;
			}
			// Saves the new checkbox state; while fields are being loaded mCurrentIndex is -1, so
			// this writes nothing.
			transfer();
		}

		private void OK_Button_Click(object sender, System.EventArgs e)
		{
			// Without impersonation a user name is expected; Cancel in the warning keeps the
			// dialog open, as only a saved entry sets DialogResult.
			if (! impersonateCheckBox.Checked && usernameTextBox.Text.Length == 0)
			{
				if (DialogResult.Cancel == MessageBox.Show(Settings.Default.Language.CompareTo("E")==0 ? Resources.MsgBoxInfo_RemoteControlPropeties_InvalidImpersonate_E : Resources.MsgBoxInfo_RemoteControlPropeties_InvalidImpersonate_D, "Warning", MessageBoxButtons.OKCancel))
				{
					return;
				}
			}

			// Saves fields not yet validated, such as text still being typed, before the working
			// copy replaces the container.
			transfer();
			setOutputValues();
			// For a dialog shown with ShowDialog, setting DialogResult closes it.
			DialogResult = DialogResult.OK;
		}

		private void Cancel_Button_Click(object sender, System.EventArgs e)
		{
			// Nothing is written back; the working copy is simply dropped with the form.
			Close();
		}

		private void menuNameComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Runs while mCurrentIndex still names the previous entry, so its edits are saved
			// before the fields are overwritten.
			transfer();
			mCurrentIndex = -1;

			int index = menuNameComboBox.SelectedIndex;
			if (index < 0) return;
			
			String menuEntry = menuNameComboBox.Items[index].ToString();
			RemoteCommand remoteCommand = mRemoteCommands[menuEntry];

			strCommandTextBox.Text = remoteCommand.strCommand;
			usernameTextBox.Text   = remoteCommand.username;
			passwordTextBox.Text   = remoteCommand.password;
			impersonateCheckBox.Checked = remoteCommand.isImpersonate;
			toolTipText.Text            = remoteCommand.toolTipText;
															
			// Set only after the fields are loaded, so the Checked change above writes the new
			// entry's fields into neither entry.
			mCurrentIndex = index;
		}

		private void AddButton_Click(object sender, System.EventArgs e)
		{
			AddEntry(menuNameComboBox.Text);
		}

		private void DelButton_Click(object sender, System.EventArgs e)
		{
			int index = menuNameComboBox.SelectedIndex;
			if (index < 0) return;
			
			String menuEntry = menuNameComboBox.Items[index].ToString();
			// RemoveAt can change the selection too: no transfer into the deleted entry.
			mCurrentIndex = -1;
			mRemoteCommands.Remove(menuEntry);
			// Deleting the entry at the selected index can change the selection, so mCurrentIndex
			// is reset before this line.
			menuNameComboBox.Items.RemoveAt(index);

			menuNameComboBox.Focus();
			mCurrentIndex = -1;
			// Selects the last remaining entry. Example: with "a", "b" and "c", deleting "b"
			// selects "c" at index 1. With none left the index is -1, and the fields keep the
			// deleted values unbound.
			menuNameComboBox.SelectedIndex = menuNameComboBox.Items.Count-1;
		}

		/// <summary>
		/// Add Entry by ComboBox. If not found add Entry
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void menuNameComboBox_Validated(object sender, System.EventArgs e)
		{
			// Get new one
			String newMenu = menuNameComboBox.Text;

			// Test if existing item
			if (menuNameComboBox.Items.Contains(newMenu))
				return;

			// Only a typed name that exactly matches no item becomes a new entry when focus leaves
			// the combo box.
			AddEntry(newMenu);
		}
		/// <summary>
		/// Shared by the command, username, password and tooltip boxes, so each entry is saved when
		/// focus leaves one of them.
		/// </summary>
		private void TextBox_Validated(object sender, System.EventArgs e)
		{
			transfer();
		}
		#endregion

		#region standard procedures
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Dialog_RemoteCommandProperties));
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.impersonateCheckBox = new System.Windows.Forms.CheckBox();
			this.strCommandTextBox = new System.Windows.Forms.TextBox();
			this.usernameTextBox = new System.Windows.Forms.TextBox();
			this.passwordTextBox = new System.Windows.Forms.TextBox();
			this.OK_Button = new System.Windows.Forms.Button();
			this.Cancel_Button = new System.Windows.Forms.Button();
			this.label6 = new System.Windows.Forms.Label();
			this.menuNameComboBox = new System.Windows.Forms.ComboBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.textBoxDescription = new System.Windows.Forms.TextBox();
			this.AddButton = new System.Windows.Forms.Button();
			this.DelButton = new System.Windows.Forms.Button();
			this.label8 = new System.Windows.Forms.Label();
			this.toolTipText = new System.Windows.Forms.TextBox();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(16, 74);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(70, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Menü Eintrag";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(16, 101);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(60, 13);
			this.label2.TabIndex = 2;
			this.label2.Text = "Kommando";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(16, 283);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(55, 13);
			this.label3.TabIndex = 3;
			this.label3.Text = "Username";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(16, 305);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(50, 13);
			this.label4.TabIndex = 4;
			this.label4.Text = "Passwort";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(16, 260);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(65, 13);
			this.label5.TabIndex = 5;
			this.label5.Text = "Impersonate";
			// 
			// impersonateCheckBox
			// 
			this.impersonateCheckBox.AutoSize = true;
			this.impersonateCheckBox.Checked = true;
			this.impersonateCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.impersonateCheckBox.Location = new System.Drawing.Point(94, 255);
			this.impersonateCheckBox.Name = "impersonateCheckBox";
			this.impersonateCheckBox.Size = new System.Drawing.Size(84, 17);
			this.impersonateCheckBox.TabIndex = 3;
			this.impersonateCheckBox.Text = "Impersonate";
			this.impersonateCheckBox.UseVisualStyleBackColor = true;
			this.impersonateCheckBox.CheckedChanged += new System.EventHandler(this.impersonateCheckBox_CheckedChanged);
			// 
			// strCommandTextBox
			// 
			this.strCommandTextBox.Location = new System.Drawing.Point(94, 98);
			this.strCommandTextBox.Multiline = true;
			this.strCommandTextBox.Name = "strCommandTextBox";
			this.strCommandTextBox.Size = new System.Drawing.Size(356, 101);
			this.strCommandTextBox.TabIndex = 2;
			this.strCommandTextBox.Validated += new System.EventHandler(this.TextBox_Validated);
			// 
			// usernameTextBox
			// 
			this.usernameTextBox.Location = new System.Drawing.Point(94, 280);
			this.usernameTextBox.Name = "usernameTextBox";
			this.usernameTextBox.ReadOnly = true;
			this.usernameTextBox.Size = new System.Drawing.Size(109, 20);
			this.usernameTextBox.TabIndex = 4;
			this.usernameTextBox.Validated += new System.EventHandler(this.TextBox_Validated);
			// 
			// passwordTextBox
			// 
			this.passwordTextBox.Location = new System.Drawing.Point(94, 302);
			this.passwordTextBox.Name = "passwordTextBox";
			this.passwordTextBox.ReadOnly = true;
			this.passwordTextBox.Size = new System.Drawing.Size(109, 20);
			this.passwordTextBox.TabIndex = 4;
			this.passwordTextBox.Validated += new System.EventHandler(this.TextBox_Validated);
			// 
			// OK_Button
			// 
			this.OK_Button.Location = new System.Drawing.Point(471, 12);
			this.OK_Button.Name = "OK_Button";
			this.OK_Button.Size = new System.Drawing.Size(75, 23);
			this.OK_Button.TabIndex = 6;
			this.OK_Button.Text = "OK";
			this.OK_Button.UseVisualStyleBackColor = true;
			this.OK_Button.Click += new System.EventHandler(this.OK_Button_Click);
			// 
			// Cancel_Button
			// 
			this.Cancel_Button.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Cancel_Button.Location = new System.Drawing.Point(471, 41);
			this.Cancel_Button.Name = "Cancel_Button";
			this.Cancel_Button.Size = new System.Drawing.Size(75, 23);
			this.Cancel_Button.TabIndex = 7;
			this.Cancel_Button.Text = "Cancel";
			this.Cancel_Button.UseVisualStyleBackColor = true;
			this.Cancel_Button.Click += new System.EventHandler(this.Cancel_Button_Click);
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(51, 18);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(0, 13);
			this.label6.TabIndex = 12;
			// 
			// menuNameComboBox
			// 
			this.menuNameComboBox.FormattingEnabled = true;
			this.menuNameComboBox.Location = new System.Drawing.Point(94, 71);
			this.menuNameComboBox.Name = "menuNameComboBox";
			this.menuNameComboBox.Size = new System.Drawing.Size(298, 21);
			this.menuNameComboBox.TabIndex = 1;
			this.menuNameComboBox.SelectedIndexChanged += new System.EventHandler(this.menuNameComboBox_SelectedIndexChanged);
			this.menuNameComboBox.Validated += new System.EventHandler(this.menuNameComboBox_Validated);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.textBoxDescription);
			this.panel1.Location = new System.Drawing.Point(13, 7);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(342, 58);
			this.panel1.TabIndex = 17;
			// 
			// textBoxDescription
			// 
			this.textBoxDescription.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBoxDescription.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBoxDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBoxDescription.ForeColor = System.Drawing.Color.Blue;
			this.textBoxDescription.Location = new System.Drawing.Point(0, 0);
			this.textBoxDescription.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
			this.textBoxDescription.Multiline = true;
			this.textBoxDescription.Name = "textBoxDescription";
			this.textBoxDescription.ReadOnly = true;
			this.textBoxDescription.Size = new System.Drawing.Size(342, 58);
			this.textBoxDescription.TabIndex = 0;
			this.textBoxDescription.TabStop = false;
			// 
			// AddButton
			// 
			this.AddButton.Location = new System.Drawing.Point(427, 69);
			this.AddButton.Name = "AddButton";
			this.AddButton.Size = new System.Drawing.Size(23, 23);
			this.AddButton.TabIndex = 18;
			this.AddButton.Text = "+";
			this.AddButton.UseVisualStyleBackColor = true;
			this.AddButton.Click += new System.EventHandler(this.AddButton_Click);
			// 
			// DelButton
			// 
			this.DelButton.Location = new System.Drawing.Point(398, 69);
			this.DelButton.Name = "DelButton";
			this.DelButton.Size = new System.Drawing.Size(23, 23);
			this.DelButton.TabIndex = 19;
			this.DelButton.Text = "-";
			this.DelButton.UseVisualStyleBackColor = true;
			this.DelButton.Click += new System.EventHandler(this.DelButton_Click);
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(16, 205);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(39, 13);
			this.label8.TabIndex = 20;
			this.label8.Text = "Tooltip";
			// 
			// toolTipText
			// 
			this.toolTipText.Location = new System.Drawing.Point(94, 205);
			this.toolTipText.Multiline = true;
			this.toolTipText.Name = "toolTipText";
			this.toolTipText.Size = new System.Drawing.Size(356, 44);
			this.toolTipText.TabIndex = 21;
			this.toolTipText.Validated += new System.EventHandler(this.TextBox_Validated);
			// 
			// Dialog_RemoteCommandProperties
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.ClientSize = new System.Drawing.Size(558, 330);
			this.Controls.Add(this.toolTipText);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.DelButton);
			this.Controls.Add(this.AddButton);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.menuNameComboBox);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.Cancel_Button);
			this.Controls.Add(this.OK_Button);
			this.Controls.Add(this.passwordTextBox);
			this.Controls.Add(this.usernameTextBox);
			this.Controls.Add(this.strCommandTextBox);
			this.Controls.Add(this.impersonateCheckBox);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Dialog_RemoteCommandProperties";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Text = "RemoteCommandProperties";
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		#endregion
	}
}

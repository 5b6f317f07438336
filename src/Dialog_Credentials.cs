/*
 * Modal dialog that asks for a username and password, which callers read through the Username and
 * Password properties after it closes. Cancel clears both boxes, so they then read as empty.
 * Leaving one box empty bounces focus to it from the other. Enter in either box closes the dialog
 * with OK only once both are filled.
 */
using System;
using System.Windows.Forms;
using System.Security;

namespace HostPing
{
	public partial class Dialog_Credentials : Form
	{
		public Dialog_Credentials()
		{
			InitializeComponent();
			// Esc now clicks Cancel_Button, so it clears the fields just as a mouse click does.
			CancelButton = Cancel_Button;
		}

		public string Password
		{
			get {return passwordTextBox.Text;}
		}

		public string Username
		{
			get {return usernameTextBox.Text;}
		}

		private void OK_Button_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
			Close();
		}

		private void Cancel_Button_Click(object sender, EventArgs e)
		{
			usernameTextBox.Text = "";
			passwordTextBox.Text = "";

			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void usernameTextBox_Validated(object sender, EventArgs e)
		{
			if(this.Password.Length == 0)
			{
				this.passwordTextBox.Focus();
			}
		}

		private void passwordTextBox_Validated(object sender, EventArgs e)
		{
			if(Username.Length == 0)
			{
				this.usernameTextBox.Focus();
			}
		}
		private void TextBox_KeyPressed(object sender, KeyPressEventArgs e)
		{
			if(e.KeyChar == '\r')
			if(Username.Length>0)
			if(Password.Length>0)
		   {
				DialogResult = DialogResult.OK;
				Close();
			}
		}
	}
}

using System;
using System.Windows.Forms;

namespace HostPing
{
	/// <summary>
	/// Shows and edits host name, IP address, MAC and MAC II of one host entry.
	/// </summary>
	public partial class Dialog_HostEntryProperties : Form
	{
		private bool mIsCancel = true;

		public Dialog_HostEntryProperties()
		{
			InitializeComponent();
			CancelButton = Cancel_Button;
		}

		/// <summary>
		/// True unless OK closed the dialog.
		/// </summary>
		public bool IsCancel
		{
			get {return mIsCancel;}
		}

		public void SetProperties(string host, string ipAddress, string mac, string macII)
		{
			hostTextBox.Text = host;
			ipAddressTextBox.Text = ipAddress;
			macTextBox.Text = mac;
			macIITextBox.Text = macII;
		}

		public void GetProperties(ref string host, ref string ipAddress, ref string mac, ref string macII)
		{
			host = hostTextBox.Text.Trim();
			ipAddress = ipAddressTextBox.Text.Trim();
			mac = macTextBox.Text.Trim();
			macII = macIITextBox.Text.Trim();
		}

		private void OK_Button_Click(object sender, EventArgs e)
		{
			mIsCancel = false;
			DialogResult = DialogResult.OK;
			Close();
		}

		private void Cancel_Button_Click(object sender, EventArgs e)
		{
			mIsCancel = true;
			DialogResult = DialogResult.Cancel;
			Close();
		}
	}
}

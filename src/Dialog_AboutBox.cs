/*
 * Fills the about dialog's labels after InitializeComponent has created them, from the assembly's
 * product attribute and version and the Info resource; OK closes it.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace HostPing
{
	/// <summary>
	/// Info box: product name, version and the program's description.
	/// </summary>
	public partial class Dialog_AboutBox : Form
	{
		public Dialog_AboutBox()
		{
			// Must come first: the labels are null until this creates them.
			InitializeComponent();
			Assembly assembly = typeof(Dialog_AboutBox).Assembly;
			productLabel.Text = ((AssemblyProductAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyProductAttribute))).Product;
			versionLabel.Text = "Version " + assembly.GetName().Version;
			infoLabel.Text = Properties.Resources.Info;
		}

		private void OK_Button_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}

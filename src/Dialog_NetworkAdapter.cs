/*
 * Shows the details of one local network adapter at a time. The constructor lists each adapter's
 * description in the Description combo box. Choosing an entry stores its position in mIndex and
 * copies that adapter's fields into the text boxes and check boxes. The TextChanged handlers read
 * the same adapter again, so any edit in a box is put back.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace HostPing
{
    public partial class Dialog_NetworkAdapter : Form
    {
        /// <summary>
        /// Position of the shown adapter in both mNetTools.Adapters and the combo box; the two
        /// share their order because the constructor adds items in adapter order.
        /// </summary>
        private int             mIndex = 0;
        private NICTools        mNetTools;

        #region Constructor
        public Dialog_NetworkAdapter()
        {
            InitializeComponent();
            mNetTools = new NICTools();
            for (int index = 0; index < mNetTools.Adapters.Count; index++)
            {
                Description.Items.Add(mNetTools.Adapters[index].interfaceDescription);
            }
            // Setting SelectedIndex raises SelectedIndexChanged, which fills the form; with no
            // adapters the form stays empty.
            if (Description.Items.Count > 0) Description.SelectedIndex = mIndex;
        }
        #endregion
        #region private Methods
        /// <summary>
        /// Reads every value from the adapter at mIndex, so mIndex must already be a valid
        /// position; the check boxes have AutoCheck off, so only this method changes them.
        /// </summary>
        private void FillForm()
        {
            Type.Text = mNetTools.Adapters[mIndex].interfaceType;
            Mac.Text = mNetTools.Adapters[mIndex].interfaceAddress;
            // A speed of 100 is shown as "100 MByte"; the TextChanged handlers build the same
            // strings, so both places must change together.
            InterfaceSpeed.Text = mNetTools.Adapters[mIndex].interfaceSpeed.ToString() + " MByte";
            Version.Text = mNetTools.Adapters[mIndex].tcpipVersion;
            IPAddress.Text = mNetTools.Adapters[mIndex].ipAddress;
            DNSSuffix.Text = mNetTools.Adapters[mIndex].dNSSuffix;
            MTU.Text = mNetTools.Adapters[mIndex].mTU.ToString() + " Byte";
            InterfaceEnabled.Checked = mNetTools.Adapters[mIndex].interfaceEnabled;
            DNSEnabled.Checked = mNetTools.Adapters[mIndex].dNSEnabled;
            DynDNSEnabled.Checked = mNetTools.Adapters[mIndex].dNSDynEnabled;
            ReceiveOnlyEnabled.Checked = mNetTools.Adapters[mIndex].receiveOnlyEnabled;
            
        }

        private void Description_SelectedIndexChanged(object sender, EventArgs e)
        {
            mIndex = Description.SelectedIndex;
            FillForm();
        }

        /// <summary>
        /// Writes the adapter's value back over whatever was typed; assigning text equal to the
        /// current text raises no further TextChanged, so this stops after one pass.
        /// </summary>
        private void Type_TextChanged(object sender, EventArgs e)
        {
            Type.Text = mNetTools.Adapters[mIndex].interfaceType;
        }

        private void Mac_TextChanged(object sender, EventArgs e)
        {
            Mac.Text = mNetTools.Adapters[mIndex].interfaceAddress;
        }

        private void InterfaceSpeed_TextChanged(object sender, EventArgs e)
        {
            InterfaceSpeed.Text = mNetTools.Adapters[mIndex].interfaceSpeed.ToString() + " MByte";
        }

        private void Version_TextChanged(object sender, EventArgs e)
        {
            Version.Text = mNetTools.Adapters[mIndex].tcpipVersion;
        }

        private void IPAddress_TextChanged(object sender, EventArgs e)
        {
            IPAddress.Text = mNetTools.Adapters[mIndex].ipAddress;
        }

        private void DNSSuffix_TextChanged(object sender, EventArgs e)
        {
            DNSSuffix.Text = mNetTools.Adapters[mIndex].dNSSuffix;
        }

        private void MTU_TextChanged(object sender, EventArgs e)
        {
            MTU.Text = mNetTools.Adapters[mIndex].mTU.ToString() +" Byte";
        }
        #endregion
    }
}

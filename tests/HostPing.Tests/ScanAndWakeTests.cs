/*
 * Exercises discovery and Wake-on-LAN on the 10.77.0.x test network. It covers the local scan, the
 * host-selection dialog that writes the chosen hosts into settings, IpTools name resolution, and
 * Send Magic with its MAC prompt. Nested Ui.OnModal handlers follow the chain of modal dialogs
 * that each click opens.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Xunit;

namespace HostPing.Tests
{
    /// <summary>
    /// Scan local and Send Magic, inside the test network only.
    /// </summary>
    public class ScanAndWakeTests
    {
        [Fact]
        public void ScanLocalFindsTheTestHostsAndStoresTheChosenOnesInTheLocalList()
        {
            HostPing form = Ui.Start();
            string found = null;
            // The scan result box opens first. Its handler arms the host-selection handler before
            // pressing Yes, which opens that dialog.
            Ui.OnModal("MessageBoxForm", box =>
            {
                found = (string)Ui.Get(box, "msgbox_text");
                Ui.OnModal("Dialog_HostSelection", dialog =>
                {
                    Ui.Click(dialog, "selectAll_Click");
                    ((Button)Ui.Get(dialog, "buttonOK")).PerformClick();
                });
                Ui.Press(box, "Yes");
            });
            Ui.Click(form, "ToolStripMenuItem_scanLocal_Click");
            Ui.Click(form, "PingTimer_Tick");
            try
            {
                // Waits up to 60000 ms, because the chosen hosts reach the settings only after the
                // whole dialog chain completes.
                Assert.True(Ui.Pump(() => Properties.Settings.Default.Hosts.Contains("testhost-03"), 60000));
                // Result lines are fixed-width columns: the address, then the name, then the MAC
                // in brackets.
                Assert.Contains("10.77.0.2          testhost-02      [02-77-00-00-00-02]", found);
                Assert.Contains("10.77.0.3          testhost-03      [02-77-00-00-00-03]", found);
                // A host without a name is listed by its address, with its MAC.
                Assert.Contains("10.77.0.4          10.77.0.4        [02-77-00-00-00-04]", found);
                Assert.DoesNotContain("10.77.0.9", found);
                Assert.Equal(new[] { "10.77.0.1", "10.77.0.2", "10.77.0.3", "10.77.0.4" }, Properties.Settings.Default.IPAddresses.Split(';').OrderBy(ip => ip));

                ((ToolStripMenuItem)Ui.Get(form, "ToolStripMenuItem_useLocalHostList")).PerformClick();
                Assert.True(Ui.Pump(() => form.listView.Items.Count == 4 && Ui.Row(form, "testhost-02") != null));
            }
            finally { form.Close(); }
        }

        [Fact]
        public void IpToolsTakesTheIPv4AddressOfANameAndNoneOfANameThatDoesNotResolve()
        {
            // The hosts file names localhost by ::1 too, which Mono lists first.
            Assert.Equal("127.0.0.1", new IpTools("localhost").szIPAddress);
            // A name that does not resolve yields an empty string rather than an exception.
            Assert.Equal("", new IpTools("nosuchhost").szIPAddress);
        }

        [Fact]
        public void SendMagicAsksForTheMacOfAnOfflineHostAndBroadcastsTheMagicPacket()
        {
            HostPing form = Ui.Start();
            // Listens on UDP port 40000 on every address before the click, so the broadcast cannot
            // be missed.
            using (UdpClient receiver = new UdpClient(new IPEndPoint(IPAddress.Any, 40000)))
            {
                try
                {
                    // testhost-09 has no MAC stored, so Send Magic first asks for one in the host
                    // entry dialog.
                    Ui.OnModal("Dialog_HostEntryProperties", dialog =>
                    {
                        ((TextBox)Ui.Get(dialog, "macTextBox")).Text = "02-77-00-00-00-09";
                        ((Button)Ui.Get(dialog, "OK_Button")).PerformClick();
                    });
                    Ui.Row(form, "testhost-09");
                    Ui.Click(form, "ToolStripMenuItem_SendMagic_Click");

                    // Makes Receive throw after 5 s instead of blocking forever.
                    receiver.Client.ReceiveTimeout = 5000;
                    IPEndPoint sender = null;
                    byte[] packet = receiver.Receive(ref sender);
                    byte[] mac = { 0x02, 0x77, 0x00, 0x00, 0x00, 0x09 };
                    // A magic packet is six 0xFF bytes followed by the MAC sixteen times, which
                    // gives 6 + 16 × 6 = 102 bytes.
                    Assert.Equal(Enumerable.Repeat((byte)0xFF, 6).Concat(Enumerable.Repeat(mac, 16).SelectMany(bytes => bytes)), packet);

                    Ui.Click(form, "PingTimer_Tick");
                    Assert.True(Ui.Pump(() => Ui.Row(form, "testhost-09").ImageIndex == 2));
                }
                finally { form.Close(); }
            }
        }
    }
}

/*
 * Checks the interface model and the traffic chart against System.Net.NetworkInformation, with the
 * br0 bridge as the active interface. NICTools lists the adapters, picks the active one and reads
 * cumulative byte counters, and Dialog_NetworkAdapter shows the adapter chosen in its list.
 * NetBuffer turns counter totals into capped per-interval differences kept to a fixed width.
 * Diagram keeps one NetBuffer per series, sized to the plot width between its margins, and maps a
 * point on the panel back to a labelled value.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using Xunit;

namespace HostPing.Tests
{
    /// <summary>
    /// The Interface dialog and the traffic chart, on the test network's bridge br0.
    /// </summary>
    public class TrafficTests
    {
        [Fact]
        public void AdaptersCarryTheirInterfaceAndTheBridgeIsTheActiveOne()
        {
            NICTools tools = new NICTools();
            NetworkInterface[] nics = NetworkInterface.GetAllNetworkInterfaces();
            // The adapters must match GetAllNetworkInterfaces one to one and in the same order.
            Assert.Equal(nics.Select(nic => nic.Description), tools.Adapters.Select(a => a.interfaceDescription));

            NetworkInterface br0 = nics.Single(nic => nic.Name == "br0");
            NetAdapter adapter = tools.activeInterface;
            Assert.Equal(br0.Description, adapter.interfaceDescription);
            Assert.Equal("10.77.0.1", adapter.ipAddress);
            Assert.Equal("255.255.255.0", adapter.ipMask);
            Assert.Equal(MacResolver.formatMac(br0.GetPhysicalAddress().GetAddressBytes(), '-'), adapter.interfaceAddress);
            Assert.Equal(br0.GetIPProperties().GetIPv4Properties().Mtu, adapter.mTU);
            // Speed is in bits per second. Dividing by 8 gives bytes, and dividing by 1024 × 1024
            // gives whole MB, so 1,000,000,000 bit/s becomes 125,000,000 B/s and then 119.
            Assert.Equal(br0.Speed / 8 / (1024 * 1024), adapter.interfaceSpeed);
            // maxInterfaceSpeed stays in bytes per second, without the MB scaling.
            Assert.Equal(br0.Speed / 8, tools.maxInterfaceSpeed);
            Assert.StartsWith("IPv4", adapter.tcpipVersion);
            Assert.True(adapter.interfaceEnabled);
        }

        [Fact]
        public void NetworkTrafficGrowsWithTrafficOnTheActiveInterface()
        {
            NICTools tools = new NICTools();
            // The counters are cumulative. Each of three pings carries 1000 payload bytes out and
            // back, so both counters must rise by at least 3000.
            long received = tools.NetworkTraffic(NICTools.Direction.Receive);
            long sent = tools.NetworkTraffic(NICTools.Direction.Send);
            for (int i = 0; i < 3; i++)
                Assert.Equal(IPStatus.Success, new Ping().Send("10.77.0.2", 1000, new byte[1000]).Status);
            Assert.True(tools.NetworkTraffic(NICTools.Direction.Receive) >= received + 3000);
            Assert.True(tools.NetworkTraffic(NICTools.Direction.Send) >= sent + 3000);
        }

        [Fact]
        public void InterfaceDialogShowsTheChosenAdapter()
        {
            using (Dialog_NetworkAdapter dialog = new Dialog_NetworkAdapter())
            {
                ComboBox description = (ComboBox)Ui.Get(dialog, "Description");
                NICTools tools = new NICTools();
                Assert.Equal(tools.Adapters.Count, description.Items.Count);
                description.SelectedIndex = tools.Adapters.FindIndex(adapter => adapter.ipAddress == "10.77.0.1");
                Assert.Equal("10.77.0.1", ((TextBox)Ui.Get(dialog, "IPAddress")).Text);
                Assert.Equal(tools.activeInterface.mTU + " Byte", ((TextBox)Ui.Get(dialog, "MTU")).Text);
                Assert.True(((CheckBox)Ui.Get(dialog, "InterfaceEnabled")).Checked);
            }
        }

        [Fact]
        public void NetBufferStoresCappedDifferencesInARollingWidth()
        {
            // The buffer holds 3 samples with each difference capped at 500. The first Add only
            // sets the baseline. The totals then give differences of 100, 800 (capped to 500), 100
            // and 300, and the rolling width keeps the last three.
            NetBuffer buffer = new NetBuffer(3, 1000, 500);
            buffer.Add(1000);
            Assert.Equal(0, buffer.Count);
            foreach (long total in new long[] { 1100, 1900, 2000, 2300 })
                buffer.Add(total);
            Assert.Equal(new long[] { 500, 100, 300 }, buffer.array);
            Assert.Equal(500, buffer.maxValue);
            // (500 + 100 + 300) / 3 per interval of 1000 ms, in kB.
            Assert.Equal(293, buffer.averageValue);
        }

        [Fact]
        public void ResizeKeepsTheNewestSamplesInOrder()
        {
            using (Panel panel = new Panel { Width = 120, Height = 100 })
            {
                // InitBuffers(2) creates the two series, keyed 0 and 1.
                Diagram diagram = new Diagram(panel, 1000, 1L << 40);
                diagram.InitBuffers(2);
                long total = 1;
                for (int i = 0; i <= 150; i++)
                    diagram.Add(total += 10 * i, total);
                panel.Width = 60;
                diagram.Resize();
                List<long> samples = ((Dictionary<int, NetBuffer>)Ui.Get(diagram, "mBuffer"))[0].array;
                // The plot between the axes is 60 - 2 * 10 pixels wide.
                Assert.Equal(40, samples.Count);
                // Shrinking to 40 slots keeps the newest 40 samples, i from 111 to 150, oldest
                // first.
                Assert.Equal(Enumerable.Range(111, 40).Select(i => 10L * i), samples);
            }
        }

        [Fact]
        public void FindValueNamesTheDirectionAndTheUnitOfThePointUnderTheCursor()
        {
            using (Panel panel = new Panel { Width = 120, Height = 100 })
            {
                Diagram diagram = new Diagram(panel, 1000, 1L << 40);
                diagram.InitBuffers(2);
                // Samples 0, then 100 Byte / 1.5 MByte, then 512 kByte / 3 MByte; the peak of 3 MByte
                // spans the 70 pixels between the margins.
                diagram.Add(1, 1);
                diagram.Add(1, 1);
                diagram.Add(101, 1 + 1572864);
                diagram.Add(101 + 524288, 1 + 1572864 + 3145728);
                // x = 12 lies just past the 10-pixel left margin, over the newest points.
                Assert.Equal("Receive 100 Byte", diagram.findValue(12, 85));
                Assert.Equal("Receive 512 kByte", diagram.findValue(12, 73));
                // A value of 1.5 MByte is named as whole units, so it reads "1 MByte".
                Assert.Equal("Send 1 MByte", diagram.findValue(12, 50));
                Assert.Equal("Send 3 MByte", diagram.findValue(12, 15));
                // A point on neither line gives an empty string.
                Assert.Equal("", diagram.findValue(12, 30));
            }
        }

        [Fact]
        public void TheChartSamplesTheActiveInterfaceEverySecond()
        {
            HostPing form = Ui.Start();
            try
            {
                // mDiagram may not exist yet right after start, so it is checked for null before
                // its second series is expected to hold two samples within 5 s.
                Assert.True(Ui.Pump(() => Ui.Get(form, "mDiagram") != null
                    && ((Dictionary<int, NetBuffer>)Ui.Get(Ui.Get(form, "mDiagram"), "mBuffer"))[1].Count >= 2, 5000));
            }
            finally { form.Close(); }
        }
    }
}

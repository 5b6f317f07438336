using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;

namespace HostPing
{
    /// <summary>
    /// The hosts the main window watches, keyed by host name: from the hosts file or from the
    /// local host list, each with the MACs stored for it.
    /// </summary>
    class HostSystems : Dictionary<string, HostEntry>
    {
        #region Variablen
        private const string mNoMac = "00-00-00-00-00-00";
        // MAC and MAC II by host name, also of hosts that are not in this list
        private Dictionary<string, string[]> mMacs = new Dictionary<string, string[]>();
        #endregion

        #region Constructor
        /// <summary>
        /// macList holds "host,mac,macII" items joined by ';', as the macList property writes it.
        /// </summary>
        public HostSystems(string macList, bool useHosts)
        {
            foreach (string item in macList.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] fields = item.Split(',');
                mMacs[fields[0]] = new string[] { fields[1], fields[2] };
            }

            if (useHosts)
            {
                // The rule of Dialog_HostSelection.transferHostSystems: IPv4 lines, the first name
                // after the address.
                Regex hostsystem_config = new Regex("^[0-9]+[.][0-9]+[.][0-9]+[.][0-9]+");
                foreach (string line in File.ReadAllLines(Environment.SystemDirectory + Properties.Resources.HostPath))
                {
                    string[] IPAddressAlias = line.Trim().Replace('\t', ' ').Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    if (IPAddressAlias.Length > 1 && hostsystem_config.IsMatch(IPAddressAlias[0]))
                        AddHost(IPAddressAlias[1], IPAddressAlias[0]);
                }
            }
            else
            {
                // The local host list as MyListView.saveHosts stores it, paired by position.
                string[] hostname = Properties.Settings.Default.Hosts.Split(';');
                string[] ipAddress = Properties.Settings.Default.IPAddresses.Split(';');
                for (int i = 0; i < ipAddress.Length; i++)
                    if (ipAddress[i].Length > 0)
                        AddHost(hostname[i], ipAddress[i]);
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// The MACs of every host known so far, in the form the constructor reads back.
        /// </summary>
        public string macList
        {
            get
            {
                foreach (HostEntry entry in Values)
                    mMacs[entry.Hostname] = new string[] { entry.Mac ?? "", entry.MacII ?? "" };

                List<string> items = new List<string>();
                foreach (KeyValuePair<string, string[]> pair in mMacs)
                    if (pair.Value[0].Length + pair.Value[1].Length > 0)
                        items.Add(string.Join(",", pair.Key, pair.Value[0], pair.Value[1]));
                return string.Join(";", items.ToArray());
            }
        }
        #endregion

        #region public Methods
        /// <summary>
        /// One ping round over all hosts.
        /// </summary>
        public void Execute()
        {
            // A copy, so that Add on the UI thread does not break the loop.
            foreach (HostEntry entry in new List<HostEntry>(Values))
            {
                long ttl = -1;
                string mac = "";
                IpTools ipTools = new IpTools(entry.IpAddress);
                entry.ResponseTime = ipTools.Ping(entry.IpAddress, ref ttl, ref mac);
                entry.TTL = ttl;
                entry.State = (entry.ResponseTime == -1) ? NetState.offline : NetState.online;
                if (entry.Mac == null) entry.Mac = ResolvedMac(mac);
            }
        }

        /// <summary>
        /// Pings every address of the active interface's subnet and returns the answering hosts
        /// by address.
        /// </summary>
        public Dictionary<string, HostEntry> Sync(NetAdapter activeInterface, Ticker ticker)
        {
            Dictionary<string, HostEntry> found = new Dictionary<string, HostEntry>();
            if (activeInterface == null) return found;

            uint mask = ToUInt32(IPAddress.Parse(activeInterface.ipMask));
            uint network = ToUInt32(IPAddress.Parse(activeInterface.ipAddress)) & mask;
            IpTools scanner = new IpTools(activeInterface.ipAddress);

            // The network and the broadcast address are left out.
            for (uint address = network + 1; address < (network | ~mask); address++)
            {
                IPAddress ipAddress = new IPAddress(new byte[] { (byte)(address >> 24), (byte)(address >> 16), (byte)(address >> 8), (byte)address });
                ticker.Execute(ipAddress.ToString(), Color.Blue);
                scanner.ipAddress = ipAddress;
                if (scanner.Ping() == -1) continue;

                // Only an answering host is resolved: its name, else the address, and its MAC.
                IpTools host = new IpTools(ipAddress.ToString());
                found[ipAddress.ToString()] = new HostEntry(host.hostName ?? ipAddress.ToString(), ipAddress.ToString(), ResolvedMac(host.macAddress), "");
            }
            return found;
        }

        /// <summary>
        /// Adds or replaces the entry, with its MACs in the form of MacResolver.formatMac.
        /// </summary>
        public new void Add(string host, HostEntry entry)
        {
            if (entry.Mac != null) entry.Mac = MacResolver.formatMac(entry.Mac, '-');
            if (entry.MacII != null) entry.MacII = MacResolver.formatMac(entry.MacII, '-');
            this[host] = entry;
        }

        public string HostToIP(string host)
        {
            HostEntry entry;
            return TryGetValue(host, out entry) ? entry.IpAddress : "";
        }

        public byte[] HostToMac(string host)
        {
            HostEntry entry;
            return TryGetValue(host, out entry) ? MacBytes(entry.Mac) : null;
        }

        public byte[] HostToMacII(string host)
        {
            HostEntry entry;
            return TryGetValue(host, out entry) ? MacBytes(entry.MacII) : null;
        }

        /// <summary>
        /// NetState.none for a host that is not in the list.
        /// </summary>
        public NetState State(string host)
        {
            HostEntry entry;
            return TryGetValue(host, out entry) ? entry.State : NetState.none;
        }

        public void SetState(string host, NetState state)
        {
            HostEntry entry;
            if (TryGetValue(host, out entry)) entry.State = state;
        }
        #endregion

        #region private Methods
        private void AddHost(string host, string ipAddress)
        {
            if (ContainsKey(host)) return;
            string[] macs;
            if (!mMacs.TryGetValue(host, out macs)) macs = new string[] { "", "" };
            base.Add(host, new HostEntry(host, ipAddress, macs[0], macs[1]));
        }

        /// <summary>
        /// null for no MAC and for the all-zero one that IpTools reports when ARP found nothing.
        /// </summary>
        private static string ResolvedMac(string mac)
        {
            return (mac.Length == 0 || mac == mNoMac) ? null : mac;
        }

        private static byte[] MacBytes(string mac)
        {
            if (mac == null || mac == mNoMac) return null;
            string[] parts = mac.Split('-');
            if (parts.Length != 6) return null;
            byte[] bytes = new byte[6];
            for (int i = 0; i < 6; i++)
                if (!byte.TryParse(parts[i], NumberStyles.HexNumber, CultureInfo.InvariantCulture, out bytes[i])) return null;
            return bytes;
        }

        private static uint ToUInt32(IPAddress ipAddress)
        {
            return (uint)IPAddress.NetworkToHostOrder(BitConverter.ToInt32(ipAddress.GetAddressBytes(), 0));
        }
        #endregion
    }
}

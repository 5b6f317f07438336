/*
 * Snapshots every network interface of this machine into a NetAdapter when NICTools is built, and
 * picks the first qualifying one as the active interface. The snapshot fields never change after
 * that; only the kept NetworkInterface reference is read live again. maxInterfaceSpeed and
 * NetworkTraffic read that live reference of the active adapter. Both return 0 when no interface
 * qualified, so callers need no null check.
 */
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace HostPing
{
    /// <summary>
    /// The network interfaces of this machine, and the active one whose traffic the chart shows.
    /// </summary>
    class NICTools
    {
        /// <summary>
        /// Chooses which of the two IPv4 counters NetworkTraffic returns.
        /// </summary>
        public enum Direction { Receive, Send };

        #region Variablen
        private List<NetAdapter> mAdapters = new List<NetAdapter>();
        /// <summary>
        /// Stays null when no interface qualifies; every member that uses it checks for that first.
        /// </summary>
        private NetAdapter mActiveInterface = null;
        #endregion

        #region Constructor
        public NICTools()
        {
            // Adapters keep the order GetAllNetworkInterfaces gives. Once an active interface is
            // chosen, later matches don't replace it, so the first qualifying one in that order
            // wins.
            foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
            {
                NetAdapter adapter = new NetAdapter(nic);
                mAdapters.Add(adapter);
                // The first interface that is up, not loopback and has an IPv4 address.
                if (mActiveInterface == null && adapter.interfaceEnabled && nic.NetworkInterfaceType != NetworkInterfaceType.Loopback && adapter.ipAddress.Length > 0)
                    mActiveInterface = adapter;
            }
        }
        #endregion

        #region Accessors
        public List<NetAdapter> Adapters { get { return mAdapters; } }
        public NetAdapter activeInterface { get { return mActiveInterface; } }

        /// <summary>
        /// Speed of the active interface in bytes per second, 0 without one.
        /// </summary>
        public long maxInterfaceSpeed
        {
            // Speed is in bits per second, so dividing by 8 gives bytes: a 1 Gbit/s link gives
            // 1,000,000,000 / 8 = 125,000,000.
            get { return mActiveInterface == null ? 0 : mActiveInterface.nic.Speed / 8; }
        }
        #endregion

        /// <summary>
        /// Running byte total of the active interface since it came up.
        /// </summary>
        public long NetworkTraffic(Direction direction)
        {
            if (mActiveInterface == null) return 0;
            // Statistics are fetched anew on each call, so the totals are current rather than
            // taken when the adapter was built.
            IPv4InterfaceStatistics statistics = mActiveInterface.nic.GetIPv4Statistics();
            return direction == Direction.Receive ? statistics.BytesReceived : statistics.BytesSent;
        }
    }

    /// <summary>
    /// The properties of one network interface that Dialog_NetworkAdapter shows.
    /// </summary>
    class NetAdapter
    {
        public NetworkInterface nic;
        public string interfaceDescription;
        public string interfaceType;
        public string interfaceAddress;
        public long interfaceSpeed;         // MByte/s
        public string tcpipVersion;
        public string ipAddress = "";       // first IPv4 address
        public string ipMask = "";
        public string dNSSuffix;
        public int mTU;                     // IPv4 MTU
        public bool interfaceEnabled;
        public bool dNSEnabled;
        public bool dNSDynEnabled;
        public bool receiveOnlyEnabled;

        public NetAdapter(NetworkInterface networkInterface)
        {
            nic = networkInterface;
            IPInterfaceProperties properties = nic.GetIPProperties();
            bool isIPv4 = nic.Supports(NetworkInterfaceComponent.IPv4);
            bool isIPv6 = nic.Supports(NetworkInterfaceComponent.IPv6);

            interfaceDescription = nic.Description;
            interfaceType = nic.NetworkInterfaceType.ToString();
            interfaceAddress = MacResolver.formatMac(nic.GetPhysicalAddress().GetAddressBytes(), '-');
            // Bits to bytes, then bytes to MByte with integer division, which truncates: 100
            // Mbit/s gives 100,000,000 / 8 = 12,500,000, and 12,500,000 / 1,048,576 = 11.92,
            // stored as 11.
            interfaceSpeed = nic.Speed / 8 / (1024 * 1024);
            // Empty when the interface supports neither protocol.
            tcpipVersion = (isIPv4 && isIPv6) ? "IPv4/IPv6" : (isIPv4 ? "IPv4" : (isIPv6 ? "IPv6" : ""));
            foreach (UnicastIPAddressInformation unicast in properties.UnicastAddresses)
            {
                // Only the first IPv4 address and its mask are kept; later IPv4 and all IPv6
                // addresses are skipped. Without any IPv4 address both stay "", which is the
                // emptiness NICTools checks before choosing an active interface.
                if (unicast.Address.AddressFamily == AddressFamily.InterNetwork && ipAddress.Length == 0)
                {
                    ipAddress = unicast.Address.ToString();
                    ipMask = unicast.IPv4Mask.ToString();
                }
            }
            dNSSuffix = properties.DnsSuffix;
            // mTU stays 0 for an interface without IPv4 support.
            if (isIPv4) mTU = properties.GetIPv4Properties().Mtu;
            // Only Up counts as enabled; every other operational status gives false.
            interfaceEnabled = nic.OperationalStatus == OperationalStatus.Up;
            dNSEnabled = properties.IsDnsEnabled;
            dNSDynEnabled = properties.IsDynamicDnsEnabled;
            receiveOnlyEnabled = nic.IsReceiveOnly;
        }
    }
}

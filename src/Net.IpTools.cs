/*
 * Resolves a host name or address to an IPv4 address and a MAC address, pings it, and sends
 * wake-up packets. Assigning hostName or szIPAddress runs Initialize, which does a DNS lookup and
 * then getMAC. getMAC depends on iPAddressToInt32, which reads the address Initialize just stored.
 * The host-name Ping assigns hostName first, so each such call repeats this lookup, while the
 * parameterless Ping only uses the stored address.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;

namespace HostPing
{
    class IpTools
    {
        #region Constructor
        public IpTools(string netAddress)
        {
            Initialize(netAddress);
        }
        #endregion

        #region Accessors
        public IPAddress ipAddress
        {
            get { return mIPAddress; }
            set { mIPAddress = value; }
        }

        public string szIPAddress
        {
            // "" while no address is known, as after a name that did not resolve.
            get { return Convert.ToString(mIPAddress);}
            set { Initialize(value);}
        }
        public string hostName
        {
            get { return mHostname; }
            set { Initialize(value); }
        }
        public byte[] mac
        {
            get { return mMacAddress; }
        }
        public string macAddress
        {
            get { return MacResolver.formatMac(mMacAddress, '-'); }
        }
        public HostEntry hostEntry
        {
            get { return new HostEntry(hostName, szIPAddress, macAddress, ""); }
        }
        #endregion
        #region Properties
        public int iPAddressToInt32
        {
            get
            {
                int retValue = 0;
                try
                {
                    int count = ipAddress.GetAddressBytes().GetLength(0);
                    byte[] bytes = ipAddress.GetAddressBytes();
                    int pos = 1 << (count - 1) * 8;

                    for (int index = count - 1; index >= 0; index--)
                    {
                        retValue += bytes[index] * pos;
                        pos >>= 8;
                    }
                }
                catch (Exception e) { Console.WriteLine(e.StackTrace); }
                return retValue;
            }
        }
        #endregion
        #region Private Members
        private IPAddress mIPAddress;
        private string mHostname;
        private byte[] mMacAddress;
        #endregion
        #region Private Methods
        /// <summary>
        /// Takes the first IPv4 entry of the DNS address list, which ARP can resolve; on failure an
        /// address without a name is kept with its MAC, otherwise the fields keep their previous
        /// values and only a stack trace is printed.
        /// </summary>
        private void Initialize(string netAddress)
        {
            try
            {
                IPHostEntry dnsEntry = Dns.GetHostEntry(netAddress);
                mHostname = dnsEntry.HostName;
                // Falls back to the first entry when no IPv4 address exists; an empty list throws
                // here and lands in the catch.
                mIPAddress = dnsEntry.AddressList.FirstOrDefault(address => address.AddressFamily == AddressFamily.InterNetwork) ?? dnsEntry.AddressList[0];
                // getMAC reads mIPAddress through iPAddressToInt32, so it must run after the
                // address is assigned.
                mMacAddress = getMAC();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.StackTrace);
                IPAddress address;
                if (IPAddress.TryParse(netAddress, out address))
                {
                    mIPAddress = address;
                    mMacAddress = getMAC();
                }
            }
        }
        private byte[] getMAC()
        {
            byte[] macRetValue = null;
            try
            {
                long value = MacResolver.getRemoteMAC(iPAddressToInt32);
                // A lookup result of 0 leaves the return value null, while an exception yields a
                // fresh six-byte array, so callers get null and an array in different cases.
                if (value != 0) macRetValue = MacResolver.convertToByte(value);
            }
            catch (Exception e)
            {
                macRetValue = new byte[6];
                Console.WriteLine(e.StackTrace);
            }
            return macRetValue;
        }
        #endregion

        /// <summary>
        /// Sends a Wake-on-LAN magic packet: six 0xFF bytes followed by sixteen copies of the MAC,
        /// 102 bytes in all, as one UDP datagram to the limited broadcast address on port 40000.
        /// Only the first six bytes of mac are read; a shorter array throws before anything is
        /// sent.
        /// </summary>
        public void WakeUp(byte[] mac)
        {
            using (UdpClient client = new UdpClient())
            {
                client.Connect(IPAddress.Broadcast, 40000);

                byte[] datagram = new byte[102];

                //2) first 6 bytes should be 0xFF
                for (int i = 0; i < 6; i++)
                {
                    datagram[i] = 0xFF;
                }

                //3) repeat target MAC address  16 times from byte offset 6 to 102
                //  6 + 96 = 102 bytes
                for (int i = 1; i <= 16; i++)
                {
                    for (int j = 0; j < 6; j++)
                    {
                        // Copy i starts at offset i*6, so i=1 writes bytes 6-11 and i=16 writes
                        // bytes 96-101, the last of the datagram.
                        datagram[i * 6 + j] = mac[j];
                    }
                }

                client.Send(datagram, datagram.Length);
            }
        }

        /// <summary>
        /// Returns the round-trip time in milliseconds, or -1 on timeout, failure status or
        /// exception; ttl and mac are written only on success, so otherwise they keep the caller's
        /// values.
        /// </summary>
        public long Ping(string hostname, ref long ttl, ref string mac)
        {
            Ping ping = new Ping();
            // Create a buffer of 32 bytes of data to be transmitted. 
            PingOptions po = new PingOptions();
            long myReturn = -1;
            try
            {
                po.DontFragment = true;
                // Assigning the property runs Initialize, so a DNS lookup and a MAC lookup happen
                // before the ping on every call.
                hostName = hostname;
                string data = "aaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaa";
                byte[] Buffer = Encoding.ASCII.GetBytes(data);

                // Wait 50 milliseconds for a reply. 
                int timeout = 50;

                // The 32-byte payload goes out with Don't Fragment set and a 50 ms timeout, so
                // slower replies count as failures.
                PingReply reply = ping.Send(hostname, timeout, Buffer, po);
                if (reply.Status == IPStatus.Success)
                {
                    // The replying address replaces the one DNS gave, and the MAC is then looked
                    // up again for it.
                    mIPAddress = reply.Address;
                    myReturn = reply.RoundtripTime;
                    ttl = reply.Options.Ttl;
                    if (ttl != -1)
                    {
                        mMacAddress = getMAC();
                        mac = macAddress;
                    }
                }
            }
            catch (Exception e)
            {
                myReturn = -1;
                Logger.Prepare(e, "");
                Logger.Show(LoggerNotification.isMsgConsole);
            }
            ping.Dispose();
            return myReturn;
        }

        /// <summary>
        /// Pings the stored address without any DNS lookup; with no address stored, Send throws and
        /// -1 is returned after logging.
        /// </summary>
        public long Ping()
        {
            Ping ping = new Ping();
            // Create a buffer of 32 bytes of data to be transmitted. 
            PingOptions po = new PingOptions();
            long myReturn = -1;
            try
            {
                po.DontFragment = true;
                string data = "aaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaa";
                byte[] Buffer = Encoding.ASCII.GetBytes(data);

                // Wait 50 milliseconds for a reply. 
                int timeout = 50;

                PingReply reply = ping.Send(mIPAddress, timeout, Buffer, po);
                if (reply.Status == IPStatus.Success)
                {
                    myReturn = reply.RoundtripTime;
                }
            }
            catch (Exception e)
            {
                myReturn = -1;
                Logger.Prepare(e, "");
                Logger.Show(LoggerNotification.isMsgConsole);
            }
            ping.Dispose();
            return myReturn;
        }
    }

}

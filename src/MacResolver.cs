/*
 * Resolves a remote host's MAC address through the Windows ARP call in Iphlpapi.dll and turns it
 * into text. getRemoteMAC returns the address packed into a 64-bit integer, and convertToByte
 * unpacks it into six bytes. The formatMac overloads render a number, a byte array or an already
 * written string as six hex pairs, falling back to an all-zero address.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace HostPing
{
    public class MacResolver
    {
        [DllImport("Iphlpapi.dll")]
        private static extern int SendARP(int dest, int host, ref Int64 mac, ref int len);

        public static Int64 getRemoteMAC(int remoteIP)
        {
            try
            {
                // Target_Mac starts at 0 and the return code of SendARP is discarded; an exception
                // also yields 0, which formatMac turns into the all-zero string.
                Int64 Target_Mac = 0;
                int Mac_Length = 6;
                //Media Access Control (MAC) address or
                //hardware address - physical address of a device
                SendARP(remoteIP, 0, ref Target_Mac, ref Mac_Length);
                return Target_Mac;
            }
            catch
            {
                return 0;
            }
        }

        public static byte[] convertToByte(Int64 mac)
        {
            // The twelve hex digits are read in pairs from the most significant end and stored
            // from the last slot backwards, so the lowest byte lands first. For example,
            // 0x665544332211 gives 11 22 33 44 55 66, matching the little-endian layout of the
            // Int64 that SendARP filled.
            string eRetVal = mac.ToString("X12");
            byte[] newMac = new byte[6];
            string singleBuffer = "";
            int j = 5;
            for (int i = 0; i < eRetVal.Length; i = i +2)
            {
                singleBuffer = "0x" + eRetVal.Substring(i, 2);
                newMac[j--] = Convert.ToByte(singleBuffer, 16);
            }
            return newMac;
        }

        public static string formatMac(Int64 mac, Char separator)
        {
            StringBuilder eRetVal = new StringBuilder(17);
            int i = 0;
            // Zero and negative values both give the all-zero string; any other value becomes six
            // bytes, each written as two uppercase hex digits with the separator between them, as
            // in 11-22-33-44-55-66.
            if (mac > 0)
            {
                byte[] newMac = convertToByte(mac);
                unchecked
                {
                    if (newMac.GetLength(0) == 6)
                    {
                        foreach (byte singleByte in newMac)
                        {
                            eRetVal.Append(singleByte.ToString("X").PadLeft(2, '0'));
                            if (i++ < 5) eRetVal.Append(separator);
                        }
                    }
                }
                return eRetVal.ToString();
            }
            return "00-00-00-00-00-00";
        }

        public static string formatMac(byte[] mac, Char separator)
        {
            StringBuilder eRetVal = new StringBuilder(17);
            int i = 0;
            unchecked
            {
                if (mac != null)
                {
                    // A null array, or one that is not exactly six bytes long, gets the all-zero
                    // string.
                    if (mac.GetLength(0) == 6)
                    {
                        foreach (byte singleByte in mac)
                        {
                            eRetVal.Append(singleByte.ToString("X").PadLeft(2, '0'));
                            if (i++ < 5) eRetVal.Append(separator);
                        }
                        return eRetVal.ToString();
                    }
                }
            }

            return "00-00-00-00-00-00";
        }

        public static string formatMac(string mac, Char separator)
        {
            StringBuilder eRetVal = new StringBuilder(17);
            // Only inputs of at least 12 characters are reformatted. Dashes, colons and dots are
            // removed and the pairs are always joined with '-', so 00:1A:2B:3C:4D:5E becomes
            // 00-1A-2B-3C-4D-5E with letter case kept.
            if (mac.Length >= 12)
            {
                mac = mac.Replace("-", "").Replace(":","").Replace(".","");
                for (int i = 0 ; i < mac.Length ; i += 2)
                {
                    eRetVal.Append(mac.Substring(i,2));
                    if ( i < 10 ) eRetVal.Append("-");
                }
                return eRetVal.ToString();
            }
            return "00-00-00-00-00-00";
        }

    }
}

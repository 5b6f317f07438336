/*
 * STAND-IN for SendARP of Windows' Iphlpapi.dll, which MacResolver.getRemoteMAC calls.
 * Built into libIphlpapi.so beside HostPing.exe, where Mono finds it for
 * [DllImport("Iphlpapi.dll")]. It looks the address up in the kernel's ARP table,
 * /proc/net/arp, and writes the six bytes of the hardware address into the low bytes
 * of *mac (byte 0 lowest), as MacResolver.convertToByte reads them.
 */
#include <arpa/inet.h>
#include <stdint.h>
#include <stdio.h>
#include <string.h>

#define ERROR_BAD_NET_NAME 67

int SendARP(uint32_t dest, uint32_t src, uint64_t *mac, int *len)
{
    struct in_addr address = { dest };   /* dest holds the address in network byte order */
    char wanted[INET_ADDRSTRLEN], line[256], ip[64], hw[64];
    unsigned int flags, b[6];
    int result = ERROR_BAD_NET_NAME;
    FILE *arp = fopen("/proc/net/arp", "r");

    (void)src;
    if (arp == NULL) return result;
    inet_ntop(AF_INET, &address, wanted, sizeof wanted);
    while (result != 0 && fgets(line, sizeof line, arp) != NULL)
    {
        /* IP address, HW type, Flags, HW address, Mask, Device; flag 0x2 marks a complete entry */
        if (sscanf(line, "%63s %*s %x %63s", ip, &flags, hw) == 3 && strcmp(ip, wanted) == 0 && (flags & 0x2)
            && sscanf(hw, "%x:%x:%x:%x:%x:%x", &b[0], &b[1], &b[2], &b[3], &b[4], &b[5]) == 6)
        {
            *mac = 0;
            for (int i = 0; i < 6; i++) *mac |= (uint64_t)b[i] << (8 * i);
            *len = 6;
            result = 0;
        }
    }
    fclose(arp);
    return result;
}

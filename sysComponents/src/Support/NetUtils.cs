using System;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace sysComponents.Support
{
    public static class NetUtils
    {
        /// <summary>
        /// Best-effort physical IP for the current Windows host.
        /// Prefers the NIC on the same subnet as <paramref name="clientAddress"/> (the peer the caller
        /// just connected to), so a server behind NAT/VLAN with several adapters returns the address
        /// the client can actually reach. Virtual / VPN / loopback / APIPA adapters are skipped.
        /// </summary>
        /// <param name="clientAddress">
        /// Remote IPv4 literal (e.g. Socket.RemoteEndPoint). Null / empty = no hint.
        /// </param>
        /// <returns>IPv4 literal, or empty string if nothing is available.</returns>
        public static String GetPhysicalIPAddress(String clientAddress = "")
        {
            // 1. Parse the hint (tolerate null / bad input).
            IPAddress hint = null;
            // An IPv6 hint parses but never matches, because IsInSubnet accepts only IPv4.
            bool hintValid = !String.IsNullOrWhiteSpace(clientAddress)
                             && IPAddress.TryParse(clientAddress, out hint);

            String firstCandidate = null;

            foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (!IsRealPrimaryNic(nic))
                    continue;

                IPInterfaceProperties ipProps = nic.GetIPProperties();
                bool hasGateway = ipProps.GatewayAddresses.Any(
                    g => g.Address.AddressFamily == AddressFamily.InterNetwork
                      && !IPAddress.Any.Equals(g.Address));

                foreach (UnicastIPAddressInformation uni in ipProps.UnicastAddresses)
                {
                    if (uni.Address.AddressFamily != AddressFamily.InterNetwork) continue;
                    if (IPAddress.IsLoopback(uni.Address)) continue;
                    // 169.254.x.x is the self-assigned link-local range.
                    if (IsApipa(uni.Address)) continue;

                    // Try subnet match on every address that has a mask.
                    if (hintValid && uni.IPv4Mask != null)
                    {
                        // The prefix is never negative here because the mask was checked to be
                        // non-null.
                        int prefix = MaskToPrefixLength(uni.IPv4Mask);
                        if (prefix >= 0 && IsInSubnet(hint, uni.Address, prefix))
                            return uni.Address.ToString(); // best result
                        // With a valid hint, an address that does not match the subnet can still
                        // become the fallback below.
                    }

                    // No subnet match: prefer the first NIC that has a default gateway.
                    if (firstCandidate == null || hasGateway)
                        firstCandidate = uni.Address.ToString();

                    if (hasGateway && !hintValid) break; // good gateway NIC, take its first address
                }

                // Without a hint, the first NIC with a gateway ends the scan. With a hint,
                // scanning goes on in case a later NIC matches.
                if (!hintValid && firstCandidate != null && hasGateway)
                    return firstCandidate; // no hint and we found a routable NIC
            }

            // The result is empty when no usable IPv4 address was found.
            return firstCandidate ?? String.Empty;
        }

        private static bool IsRealPrimaryNic(NetworkInterface nic)
        {
            if (nic.OperationalStatus != OperationalStatus.Up)
                return false;

            if (nic.NetworkInterfaceType != NetworkInterfaceType.Ethernet
                && nic.NetworkInterfaceType != NetworkInterfaceType.Wireless80211)
                return false;

            // The keyword check is a substring test on the name and description together.
            string lower = (nic.Description + nic.Name).ToLowerInvariant();
            string[] badKeywords =
            {
                "virtual", "vmware", "hyper-v", "vpn", "loopback", "pseudo", "tunnel", "tap"
            };
            return !badKeywords.Any(b => lower.Contains(b));
        }

        // ── Core helpers ──────────────────────────────────────────────────────────

        private static bool IsCandidateNic(NetworkInterface nic)
        {
            if (nic.OperationalStatus != OperationalStatus.Up) return false;

            // Must support IPv4.
            if (!nic.Supports(NetworkInterfaceComponent.IPv4)) return false;

            // Whitelist real physical media
            switch (nic.NetworkInterfaceType)
            {
                case NetworkInterfaceType.Ethernet:
                case NetworkInterfaceType.Ethernet3Megabit:
                case NetworkInterfaceType.FastEthernetT:
                case NetworkInterfaceType.FastEthernetFx:
                case NetworkInterfaceType.Wireless80211:
                    break;
                default:
                    return false;
            }

            string name = nic.Name?.ToLowerInvariant() ?? "";
            string desc = nic.Description?.ToLowerInvariant() ?? "";

            // Blacklist virtual keywords
            if (name.Contains("virtual") || desc.Contains("virtual")) return false;
            if (desc.Contains("hyper-v") || desc.Contains("vmware") || desc.Contains("virtualbox")) return false;
            if (desc.Contains("loopback") || desc.Contains("tunnel") || desc.Contains("teredo")) return false;
            if (desc.Contains("tap") || desc.Contains("tun") || desc.Contains("zerotier") || desc.Contains("hamachi")) return false;

            // MAC address must be non-zero
            var mac = nic.GetPhysicalAddress();
            if (mac == null || mac.GetAddressBytes().Length == 0) return false;

            return true;
        }

        private static bool HasIPv4Gateway(IPInterfaceProperties ipProps)
        {
            foreach (var gw in ipProps.GatewayAddresses)
            {
                if (gw.Address.AddressFamily == AddressFamily.InterNetwork
                    && !gw.Address.Equals(IPAddress.Any))
                {
                    return true;
                }
            }
            return false;
        }

        private static bool IsApipa(IPAddress addr)
        {
            var bytes = addr.GetAddressBytes();
            return bytes[0] == 169 && bytes[1] == 254;
        }

        /// <summary>IPv4Mask → prefix length. Returns -1 if the mask is null.</summary>
        private static int MaskToPrefixLength(IPAddress mask)
        {
            if (mask == null) return -1;
            var bytes = mask.GetAddressBytes();
            int len = 0;
            foreach (var b in bytes)
            {
                // popcount of the byte
                byte x = b;
                x = (byte)(x - ((x >> 1) & 0x55));
                x = (byte)((x & 0x33) + ((x >> 2) & 0x33));
                len += (x + (x >> 4)) & 0x0F;
            }
            return len;
        }

        /// <summary>Check if IP falls within subnet specified by network + cidr.</summary>
        private static bool IsInSubnet(IPAddress ip, IPAddress network, int cidr)
        {
            if (cidr < 0 || ip.AddressFamily != AddressFamily.InterNetwork
                || network.AddressFamily != AddressFamily.InterNetwork)
                return false;

            var ipB = ip.GetAddressBytes();
            var netB = network.GetAddressBytes();

            // For example, cidr 20 gives 2 whole bytes and 4 leftover bits, so the third bytes are
            // compared under the mask 0xF0.
            int fullBytes = cidr / 8;
            int restBits = cidr % 8;

            for (int i = 0; i < fullBytes; i++)
                if (ipB[i] != netB[i]) return false;

            // Cidr 32 returns here, before a fifth byte would be indexed. Cidr 0 matches any IPv4
            // address.
            if (restBits == 0) return true;

            int mask = (0xFF << (8 - restBits)) & 0xFF;
            return (ipB[fullBytes] & mask) == (netB[fullBytes] & mask);
        }
    }
}

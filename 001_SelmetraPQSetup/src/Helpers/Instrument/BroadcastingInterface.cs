/*
 * Pairs a local IP address with the address that discovery requests are sent to. For IPv4 the
 * caller supplies the subnet broadcast address. For an IPv6 address a fixed multicast group is
 * used instead.
 */
using System.Net;
using System.Net.Sockets;

namespace Selmetra.PQSetup.Helpers.Instrument
{
    internal class BroadcastingInterface
    {
        public BroadcastingInterface(IPAddress ipAddress, IPAddress broadcastIpAddress)
        {
            IpAddress = ipAddress;
            BroadcastIpAddress = broadcastIpAddress;
        }

        /// <summary>
        /// Only an IPv6 address gets a target here. For any other address family BroadcastIpAddress
        /// stays null.
        /// </summary>
        public BroadcastingInterface(IPAddress ipv6Address)
        {
            IpAddress = ipv6Address;
            if (IsIpv6)
            {
                BroadcastIpAddress = IPAddress.Parse("FF12::0F7E:BA0B"); // for Link-Local multicast addresses
            }
        }

        public IPAddress IpAddress { get; private set; }
        public IPAddress BroadcastIpAddress { get; private set; }
        public bool IsIpv6 => IpAddress.AddressFamily.Equals(AddressFamily.InterNetworkV6);
        public bool IsIpv4 => IpAddress.AddressFamily.Equals(AddressFamily.InterNetwork);
    }
}

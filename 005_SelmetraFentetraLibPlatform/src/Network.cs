/*
 * Provides IPv4 helpers that list every address in a network, derive the local network from the
 * interface holding a given address, and compute a network's broadcast address. Addresses are
 * handled as 32-bit big-endian integers, so prefix arithmetic is plain integer math.
 */
using System.Buffers.Binary;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace Selmetra.Fentetra.Lib.Platform;

public static class Network
{
    private static void AssertIsIPv4(IPAddress address)
    {
        if (address.AddressFamily == AddressFamily.InterNetwork) return;
        throw new ArgumentException($"{address} is not IPv4");
    }

    public static IEnumerable<IPAddress> GetIPv4Addresses(this IPNetwork network)
    {
        if (network.BaseAddress.AddressFamily != AddressFamily.InterNetwork)
        {
            throw new NotSupportedException("Only IPv4 networks are supported. Provided: " +
                                            $"{network.BaseAddress.AddressFamily}");
        }

        var baseBytes = network.BaseAddress.GetAddressBytes();
        var start = BinaryPrimitives.ReadUInt32BigEndian(baseBytes);
        var count = 1L << (32 - network.PrefixLength);

        for (long i = 0; i < count; i++)
        {
            uint current = start + (uint)i;
            var bytes = new byte[4];
            BinaryPrimitives.WriteUInt32BigEndian(bytes, current);
            yield return new IPAddress(bytes);
        }
    }

    /// <summary>
    /// Resolves the machine's own host name, so the result can include IPv6 entries, which
    /// GetIp4Network rejects.
    /// </summary>
    public static async Task<IPAddress[]> GetHostAddresses() =>
	    await Dns.GetHostAddressesAsync(Dns.GetHostName());

    public static IPNetwork GetIp4Network(this IPAddress hostAddress)
    {
        AssertIsIPv4(hostAddress);
        var match =
            NetworkInterface.GetAllNetworkInterfaces()
                .SelectMany(ni => ni.GetIPProperties().UnicastAddresses)
                .FirstOrDefault(ua => ua.Address.Equals(hostAddress)) ??
            throw new ArgumentException($"Can't find interface information for {hostAddress}");

        var ipBytes   = hostAddress.GetAddressBytes();
        var maskBytes = match.IPv4Mask.GetAddressBytes();
        var netBytes = new byte[4];

        for (var i = 0; i < 4; i++)
            netBytes[i] = (byte)(ipBytes[i] & maskBytes[i]);

        return new IPNetwork(new IPAddress(netBytes), match.PrefixLength);
    }

    public static IPAddress GetUdpBroadcast(this IPNetwork network)
    {
        if (network.BaseAddress.AddressFamily != AddressFamily.InterNetwork)
        {
            throw new NotSupportedException("UDP Broadcast is an IPv4 concept. IPv6 uses Multicast.");
        }
        var address = BinaryPrimitives.ReadUInt32BigEndian(network.BaseAddress.GetAddressBytes());
        var mask = (uint)(0xFFFFFFFFUL >> network.PrefixLength);
        var broadcast = address | mask;
        var bytes = new byte[4];
        BinaryPrimitives.WriteUInt32BigEndian(bytes, broadcast);
        return new IPAddress(bytes);
    }
}

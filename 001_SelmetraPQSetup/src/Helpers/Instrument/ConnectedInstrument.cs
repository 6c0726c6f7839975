/*
 * Holds one instrument found on the network: its IP address plus the type and name strings taken
 * from its identify reply. It also formats that address for display and for use as a host name.
 */
using Selmetra.PQSetup.Helpers.Instrument.Ohco;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;

namespace Selmetra.PQSetup.Helpers.Instrument
{
    internal class ConnectedInstrument
    {
        internal ConnectedInstrument(IPAddress ip, List<string> instrumentInfo, bool isUserDefined = false)
        {
            IpAddress = ip;
            IsUserDefined = isUserDefined;
            if (instrumentInfo != null)
            {
                // Each position in the list is matched against the EnumWhoAmI indices, so only the
                // Type and Name entries are kept. If the list is too short to reach an index, or
                // instrumentInfo is null, that property stays null.
                for (int i = 0; i < instrumentInfo.Count; i++)
                {
                    switch (i)
                    {
                        case (int)EnumWhoAmI.Type:
                            InstrumentType = instrumentInfo[(int)EnumWhoAmI.Type];
                            break;
                        case (int)EnumWhoAmI.Name:
                            InstrumentName = instrumentInfo[(int)EnumWhoAmI.Name];
                            break;
                    }
                }
            }
        }

        internal IPAddress IpAddress { get; private set; }
        internal string InstrumentType { get; private set; }
        internal string InstrumentName { get; private set; }
        internal bool IsUserDefined { get; private set; }

        public string DisplayValue
        {
            get
            {
                if (IpAddress.AddressFamily.Equals(AddressFamily.InterNetworkV6))
                {
                    // An IPv6 address marks the instrument as found over the link-local (USB+)
                    // path, so the label gets a suffix.
                    return InstrumentName + " (USB+)";
                }
                return InstrumentName;
            }
        }

        internal string HostIpAddress
        {
            get
            {
                if (IpAddress.AddressFamily.Equals(AddressFamily.InterNetworkV6))
                {
                    // IPv6 literals need square brackets to be used as a URI host, for example
                    // "[fe80::1]", so that the colons are not read as a port separator.
                    return "[" + IpAddress.ToString() + "]";
                }
                return IpAddress.ToString();
            }
        }
    }
}

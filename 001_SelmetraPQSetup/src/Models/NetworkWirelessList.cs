/*
 * Wraps a list of wireless network entries under the property WirelessNetworkList; the getter
 * returns the stored list, null until a list is assigned.
 */
using System.Collections.Generic;

namespace Selmetra.PQSetup.Models;

internal class NetworkWirelessList
{
    private List<NetworkWireless> _networkWirelessList;

    public List<NetworkWireless> WirelessNetworkList
    {
        get
        {
            return _networkWirelessList;
        }
        set
        {
            if (_networkWirelessList != value)
            {
                _networkWirelessList = value;
            }
        }
    }
}

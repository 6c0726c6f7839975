/*
 * Wraps a list of wireless interfaces under the property NetworkWifiInterfaceList; the getter
 * returns the stored list itself, which is null until assigned.
 */
using System.Collections.Generic;

namespace Selmetra.PQSetup.Models;

internal class NetworkWirelessInterfaceList
{
    private List<NetworkWirelessInterface> _wifiInterfaceList;

    public List<NetworkWirelessInterface> NetworkWifiInterfaceList
    {
        get
        {
            return _wifiInterfaceList;
        }
        set
        {
            if (_wifiInterfaceList != value)
            {
                _wifiInterfaceList = value;
            }
        }
    }
}

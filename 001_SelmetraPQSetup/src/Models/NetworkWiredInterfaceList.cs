/*
 * Wraps a list of wired interfaces; the public property is NetworkWiredList, and its getter
 * returns the stored list, null until assigned.
 */
using System.Collections.Generic;

namespace Selmetra.PQSetup.Models;

internal class NetworkWiredInterfaceList
{
    private List<NetworkWiredInterface> _interfaceList;

    public List<NetworkWiredInterface> NetworkWiredList
    {
        get
        {
            return _interfaceList;
        }
        set
        {
            if (_interfaceList != value)
            {
                _interfaceList = value;
            }
        }
    }

}

/*
 * Describes one wired network interface by name, MAC string, active flag and the NetworkConfig it
 * uses; the string setters compare by value and the config setter replaces the held object.
 */
using Selmetra.PQSetup.Models;

namespace Selmetra.PQSetup.Models;

internal class NetworkWiredInterface
{
    private string _interface_name;
    private string _mac;
    private bool _interface_active;
    /// <summary>
    /// network_config is null until assigned, so a reader going to network_config.dhcp or ip_config
    /// must check it first.
    /// </summary>
    private NetworkConfig _network_config;

    public string interface_name
    {
        get
        {
            return _interface_name;
        }
        set
        {
            if (_interface_name != value)
            {
                _interface_name = value;
            }
        }
    }

    public string mac
    {
        get
        {
            return _mac;
        }
        set
        {
            if (_mac != value)
            {
                _mac = value;
            }
        }
    }

    public bool interface_active
    {
        get
        {
            return _interface_active;
        }
        set
        {
            if (_interface_active != value)
            {
                _interface_active = value;
            }
        }
    }


    public NetworkConfig network_config
    {
        get
        {
            return _network_config;
        }
        set
        {
            if (_network_config != value)
            {
                _network_config = value;
            }
        }
    }
}

/*
 * Describes a Wi-Fi station client interface by name, MAC string, active and connected flags, a
 * full NetworkConfig and a WifiClient object. Compared with NetworkWifiStationClientPUT, it adds
 * mac and connected and uses NetworkConfig and WifiClient where that class uses
 * NetConfStationClientPUT and WifiClientPUT.
 */
using Selmetra.PQSetup.Models;

namespace Selmetra.PQSetup.Models;

internal class NetworkWifiStationClient
{
    private string _interface_name;
    private string _mac;
    /// <summary>
    /// interface_active and connected are separate flags, so an interface can be recorded as active
    /// while not connected; both read false until set.
    /// </summary>
    private bool _interface_active;
    private bool _connected;
    /// <summary>
    /// The nested config objects are held by reference; one NetworkConfig instance assigned to two
    /// interfaces would be shared between them.
    /// </summary>
    private NetworkConfig _network_config;
    private WifiClient _wifi_client;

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

    public bool connected
    {
        get
        {
            return _connected;
        }
        set
        {
            if (_connected != value)
            {
                _connected = value;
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

    public WifiClient wifi_client
    {
        get
        {
            return _wifi_client;
        }
        set
        {
            if (_wifi_client != value)
            {
                _wifi_client = value;
            }
        }
    }
}

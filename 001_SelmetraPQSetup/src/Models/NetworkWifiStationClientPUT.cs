/*
 * Holds the fields for a Wi-Fi station client update: interface name, active flag, a config that
 * carries only dhcp, and a WifiClientPUT object.
 */
namespace Selmetra.PQSetup.Models;

internal class NetworkWifiStationClientPUT
{
    private string _interface_name;
    private bool _interface_active;
    /// <summary>
    /// The backing fields use camel case while the public properties are network_config and
    /// wifi_client; only the property names are visible outside this class, so renaming a property
    /// changes its public name.
    /// </summary>
    private NetConfStationClientPUT _networkConfig;
    private WifiClientPUT _wifiClient;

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

    public NetConfStationClientPUT network_config
    {
        get
        {
            return _networkConfig;
        }
        set
        {
            if (_networkConfig != value)
            {
                _networkConfig = value;
            }
        }
    }

    public WifiClientPUT wifi_client
    {
        get
        {
            return _wifiClient;
        }
        set
        {
            if (_wifiClient != value)
            {
                _wifiClient = value;
            }
        }
    }
}

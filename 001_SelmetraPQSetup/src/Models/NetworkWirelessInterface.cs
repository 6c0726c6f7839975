/*
 * Describes one wireless interface by name, MAC string and active flag, together with three nested
 * objects: an access point config, a NetworkConfig and a DhcpServer. Each setter stores a
 * differing value and nothing else.
 */
using Selmetra.PQSetup.Models;

namespace Selmetra.PQSetup.Models;

internal class NetworkWirelessInterface
{
    private string _interface_name;
    private string _mac;
    private bool _interface_active;
    /// <summary>
    /// The three nested objects are independent references, each null until assigned; setting one
    /// does not create or touch the others.
    /// </summary>
    private AccesspointConfig _accesspoint_config;
    private NetworkConfig _network_config;
    /// <summary>
    /// dhcp_server is separate from network_config.dhcp, so the two can hold different settings; no
    /// code here keeps them in step.
    /// </summary>
    private DhcpServer _dhcp_server;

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

    public AccesspointConfig accesspoint_config
    {
        get
        {
            return _accesspoint_config;
        }
        set
        {
            if (_accesspoint_config != value)
            {
                _accesspoint_config = value;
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

    public DhcpServer dhcp_server
    {
        get
        {
            return _dhcp_server;
        }
        set
        {
            if (_dhcp_server != value)
            {
                _dhcp_server = value;
            }
        }
    }
}

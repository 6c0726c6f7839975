/*
 * Describes an interface's network settings: a protocol string, a dhcp flag, an IpConfig object
 * and a list of dns strings.
 */
using System.Collections.Generic;
using Selmetra.PQSetup.Models;

namespace Selmetra.PQSetup.Models;

internal class NetworkConfig
{
    private string _protocol;
    private bool _dhcp;
    private IpConfig _ip_config;
    /// <summary>
    /// dns is handed out as the stored list itself, so adding or removing entries through the
    /// getter edits this config; it is null until assigned.
    /// </summary>
    private List<string> _dns;

    public string protocol
    {
        get
        {
            return _protocol;
        }
        set
        {
            if (_protocol != value)
            {
                _protocol = value;
            }
        }
    }

    public bool dhcp
    {
        get
        {
            return _dhcp;
        }
        set
        {
            if (_dhcp != value)
            {
                _dhcp = value;
            }
        }
    }

    public IpConfig ip_config
    {
        get
        {
            return _ip_config;
        }
        set
        {
            if (_ip_config != value)
            {
                _ip_config = value;
            }
        }
    }

    public List<string> dns
    {
        get
        {
            return _dns;
        }
        set
        {
            if (_dns != value)
            {
                _dns = value;
            }
        }
    }
}

/*
 * Describes one wireless network entry: ssid and bssid strings, frequency, rssi and channel as
 * ints, and a list of security strings.
 */
using System.Collections.Generic;

namespace Selmetra.PQSetup.Models;

internal class NetworkWireless
{
    private string _ssid;
    private string _bssid;
    /// <summary>
    /// The int fields default to zero, so an entry never given a frequency, rssi or channel reads 0
    /// rather than showing the value is missing.
    /// </summary>
    private int _frequency;
    /// <summary>
    /// security can hold several strings for one network; it is the stored list itself and stays
    /// null until assigned.
    /// </summary>
    private List<string> _security;
    private int _rssi;
    private int _channel;

    public string ssid
    {
        get
        {
            return _ssid;
        }
        set
        {
            if (_ssid != value)
            {
                _ssid = value;
            }
        }
    }

    public string bssid
    {
        get
        {
            return _bssid;
        }
        set
        {
            if (_bssid != value)
            {
                _bssid = value;
            }
        }
    }

    public int frequency
    {
        get
        {
            return _frequency;
        }
        set
        {
            if (_frequency != value)
            {
                _frequency = value;
            }
        }
    }

    public List<string> security
    {
        get
        {
            return _security;
        }
        set
        {
            if (_security != value)
            {
                _security = value;
            }
        }
    }

    public int rssi
    {
        get
        {
            return _rssi;
        }
        set
        {
            if (_rssi != value)
            {
                _rssi = value;
            }
        }
    }

    public int channel
    {
        get
        {
            return _channel;
        }
        set
        {
            if (_channel != value)
            {
                _channel = value;
            }
        }
    }
}

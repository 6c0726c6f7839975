/*
 * Carries only a dhcp flag for a station client network update; an unset flag reads false.
 */
namespace Selmetra.PQSetup.Models;

internal class NetConfStationClientPUT
{
    private bool _dhcp;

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
}

/*
 * Holds just a session uuid and its state string, a subset of the fields in Session; both are null
 * until set and compared by value in their setters.
 */
using Selmetra.PQSetup.Models;

namespace Selmetra.PQSetup.Models;

internal class SessionActive
{
    private string _session_uuid;
    private string _session_state;

    public string session_uuid
    {
        get
        {
            return _session_uuid;
        }
        set
        {
            if (_session_uuid != value)
            {
                _session_uuid = value;
            }
        }
    }

    public string session_state
    {
        get
        {
            return _session_state;
        }
        set
        {
            if (_session_state != value)
            {
                _session_state = value;
            }
        }
    }
}

/*
 * Wraps one list of license strings; the getter returns the stored List itself, which stays null
 * until a list is assigned.
 */
using System.Collections.Generic;

namespace Selmetra.PQSetup.Models;

internal class LicenseList
{
    private List<string> _license_list;

    public List<string> license_list
    {
        get
        {
            return _license_list;
        }
        set
        {
            if (_license_list != value)
            {
                _license_list = value;
            }
        }
    }
}

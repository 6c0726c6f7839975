/*
 * Groups probe data: a probe type detail object, an input range detail object and string arrays of
 * probe models and serials, all null until set.
 */
using Selmetra.PQSetup.Models;

namespace Selmetra.PQSetup.Models;

internal class ProbeAmpData
{
    private ProbeTypeDetails _probe_type;
    private ProbeInputRangeDetails _input_range;
    /// <summary>
    /// The arrays are stored and returned by reference, so writing an element through the getter
    /// changes this object; the setter guard compares array references, not contents.
    /// </summary>
    private string[] _probe_model;
    private string[] _probe_serial;

    public ProbeTypeDetails probe_type
    {
        get
        {
            return _probe_type;
        }
        set
        {
            if (_probe_type != value)
            {
                _probe_type = value;
            }
        }
    }

    public ProbeInputRangeDetails input_range
    {
        get
        {
            return _input_range;
        }
        set
        {
            if (_input_range != value)
            {
                _input_range = value;
            }
        }
    }

    public string[] probe_model
    {
        get
        {
            return _probe_model;
        }
        set
        {
            if (_probe_model != value)
            {
                _probe_model = value;
            }
        }
    }

    public string[] probe_serial
    {
        get
        {
            return _probe_serial;
        }
        set
        {
            if (_probe_serial != value)
            {
                _probe_serial = value;
            }
        }
    }
}

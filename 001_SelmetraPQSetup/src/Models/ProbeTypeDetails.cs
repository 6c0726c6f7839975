/*
 * Holds a probe type as two string arrays, options and value; both are null until set and are
 * compared and returned by reference.
 */
namespace Selmetra.PQSetup.Models;

internal class ProbeTypeDetails
{
    private string[] _options;
    private string[] _value;


    public string[] options
    {
        get
        {
            return _options;
        }
        set
        {
            if (_options != value)
            {
                _options = value;
            }
        }
    }

    public string[] value
    {
        get
        {
            return _value;
        }
        set
        {
            if (_value != value)
            {
                _value = value;
            }
        }
    }
}

/*
 * Holds input range details as three arrays: option strings, value strings and an array of
 * string-to-int dictionaries.
 */
using System.Collections.Generic;

namespace Selmetra.PQSetup.Models;

internal class ProbeInputRangeDetails
{
    private string[] _options;
    private string[] _value;
    /// <summary>
    /// Each dictionary in range is its own object; the setter guard compares only the outer array
    /// reference, so changing entries inside it never goes through the setter.
    /// </summary>
    private Dictionary<string, int>[] _range;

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

    public Dictionary<string, int>[] range
    {
        get
        {
            return _range;
        }
        set
        {
            if (_range != value)
            {
                _range = value;
            }
        }
    }
}

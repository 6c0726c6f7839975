/*
 * Describes one mains signalling frequency entry: an enabled flag, an optional frequency, a
 * defaults flag and a float min/max range. Each setter stores the new value unless != finds it
 * equal to the current one, and does nothing more.
 */
using System.Runtime.CompilerServices;

namespace Selmetra.PQSetup.Models;

internal class MainsSignallingFreq
{
    private bool _enabled;
    /// <summary>
    /// Null means no frequency is stored: setting 50 on a null field stores it, setting 50 again is
    /// skipped, and setting null clears it.
    /// </summary>
    private float? _frequency;
    private bool _defaults;
    private RangeMinMaxFloats _range;

    public bool enabled
    {
        get
        {
            return _enabled;
        }
        set
        {
            if (_enabled != value)
            {
                _enabled = value;
            }
        }
    }

    public float? frequency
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

    public bool defaults
    {
        get
        {
            return _defaults;
        }
        set
        {
            if (_defaults != value)
            {
                _defaults = value;
            }
        }
    }

    public RangeMinMaxFloats range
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

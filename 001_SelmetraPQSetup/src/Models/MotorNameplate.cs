/*
 * Holds a motor's nameplate ratings: integer ratings in RatedIntValue, fractional ratings in
 * RatedFloatValue, choice settings in option-list wrappers and one bare vfd flag. Apart from vfd,
 * every member is an object reference that starts null, and each setter only skips storing a value
 * that != finds equal to the current one.
 */
namespace Selmetra.PQSetup.Models;

internal class MotorNameplate
{
    private RatedIntValue _rated_voltage;
    /// <summary>
    /// Integer and float ratings live in separate wrapper types, so moving a rating from one to the
    /// other changes both its value type and its range type, RangeMinMaxInts versus
    /// RangeMinMaxFloats.
    /// </summary>
    private RatedFloatValue _rated_amps;
    private RatedIntValue _rated_power;
    private RatedFloatValue _rated_efficiency;
    private ValueAndOptionsIntList _rated_frequency;
    private RatedFloatValue _rated_pf;
    private RatedFloatValue _rated_sf;
    private RatedIntValue _rated_rpm;
    private ValueAndOptionsStrList _nema_design_code;
    private ValueAndOptionsStrList _transmission;
    /// <summary>
    /// vfd is a bare bool with no range or options, so an object that was never set reads false
    /// rather than null.
    /// </summary>
    private bool _vfd;
    private ValueAndOptionsStrList _driven_load;

    public RatedIntValue rated_voltage
    {
        get
        {
            return _rated_voltage;
        }
        set
        {
            if (_rated_voltage != value)
            {
                _rated_voltage = value;
            }
        }
    }

    public RatedFloatValue rated_amps
    {
        get
        {
            return _rated_amps;
        }
        // RatedFloatValue has no != overload, so this compares references; a fresh object holding
        // 12.5 replaces one that already holds 12.5, but passing the held object again is skipped.
        set
        {
            if (_rated_amps != value)
            {
                _rated_amps = value;
            }
        }
    }

    public RatedIntValue rated_power
    {
        get
        {
            return _rated_power;
        }
        set
        {
            if (_rated_power != value)
            {
                _rated_power = value;
            }
        }
    }

    public RatedFloatValue rated_efficiency
    {
        get
        {
            return _rated_efficiency;
        }
        set
        {
            if (_rated_efficiency != value)
            {
                _rated_efficiency = value;
            }
        }
    }

    public ValueAndOptionsIntList rated_frequency
    {
        get
        {
            return _rated_frequency;
        }
        set
        {
            if (_rated_frequency != value)
            {
                _rated_frequency = value;
            }
        }
    }

    public RatedFloatValue rated_pf
    {
        get
        {
            return _rated_pf;
        }
        set
        {
            if (_rated_pf != value)
            {
                _rated_pf = value;
            }
        }
    }

    public RatedFloatValue rated_sf
    {
        get
        {
            return _rated_sf;
        }
        set
        {
            if (_rated_sf != value)
            {
                _rated_sf = value;
            }
        }
    }

    public RatedIntValue rated_rpm
    {
        get
        {
            return _rated_rpm;
        }
        set
        {
            if (_rated_rpm != value)
            {
                _rated_rpm = value;
            }
        }
    }

    /// <summary>
    /// No check here ties the chosen design code, transmission or driven load to any option list;
    /// the setter stores whatever wrapper is passed, null included.
    /// </summary>
    public ValueAndOptionsStrList nema_design_code
    {
        get
        {
            return _nema_design_code;
        }
        set
        {
            if (_nema_design_code != value)
            {
                _nema_design_code = value;
            }
        }
    }

    public ValueAndOptionsStrList transmission
    {
        get
        {
            return _transmission;
        }
        set
        {
            if (_transmission != value)
            {
                _transmission = value;
            }
        }
    }

    public bool vfd
    {
        get
        {
            return _vfd;
        }
        set
        {
            if (_vfd != value)
            {
                _vfd = value;
            }
        }
    }

    public ValueAndOptionsStrList driven_load
    {
        get
        {
            return _driven_load;
        }
        set
        {
            if (_driven_load != value)
            {
                _driven_load = value;
            }
        }
    }
}

/*
 * Holds seven motor limit entries, three mechanical and four electrical. Every entry is a
 * RatedIntValue, so each pairs an int value with an int min/max range, and each starts null until
 * assigned.
 */
using System.Runtime.CompilerServices;
using System.Windows.Media.Media3D;

namespace Selmetra.PQSetup.Models;

internal class MotorLimits
{
    /// <summary>
    /// RatedIntValue defines no != operator of its own, so these setter guards compare references:
    /// assigning a new RatedIntValue with the same value and range still replaces the field, while
    /// reassigning the same object is skipped.
    /// </summary>
    private RatedIntValue _mechanical_power;
    private RatedIntValue _mechanical_torque;
    private RatedIntValue _mechanical_speed;
    private RatedIntValue _electrical_power;
    private RatedIntValue _electrical_pf;
    private RatedIntValue _electrical_unbalance_derating;
    private RatedIntValue _electrical_harmonics_derating;

    public RatedIntValue mechanical_power
    {
        get
        {
            return _mechanical_power;
        }
        set
        {
            if (_mechanical_power != value)
            {
                _mechanical_power = value;
            }
        }
    }

    public RatedIntValue mechanical_torque
    {
        get
        {
            return _mechanical_torque;
        }
        set
        {
            if (_mechanical_torque != value)
            {
                _mechanical_torque = value;
            }
        }
    }

    public RatedIntValue mechanical_speed
    {
        get
        {
            return _mechanical_speed;
        }
        set
        {
            if (_mechanical_speed != value)
            {
                _mechanical_speed = value;
            }
        }
    }

    /// <summary>
    /// Reading a nested number such as electrical_power.range.max needs both electrical_power and
    /// its range to be non-null, since neither is created here.
    /// </summary>
    public RatedIntValue electrical_power
    {
        get
        {
            return _electrical_power;
        }
        set
        {
            if (_electrical_power != value)
            {
                _electrical_power = value;
            }
        }
    }

    public RatedIntValue electrical_pf
    {
        get
        {
            return _electrical_pf;
        }
        set
        {
            if (_electrical_pf != value)
            {
                _electrical_pf = value;
            }
        }
    }

    public RatedIntValue electrical_unbalance_derating
    {
        get
        {
            return _electrical_unbalance_derating;
        }
        set
        {
            if (_electrical_unbalance_derating != value)
            {
                _electrical_unbalance_derating = value;
            }
        }
    }

    public RatedIntValue electrical_harmonics_derating
    {
        get
        {
            return _electrical_harmonics_derating;
        }
        set
        {
            if (_electrical_harmonics_derating != value)
            {
                _electrical_harmonics_derating = value;
            }
        }
    }
}

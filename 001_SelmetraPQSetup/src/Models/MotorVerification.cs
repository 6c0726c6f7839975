/*
 * Holds four motor verification figures, power, torque and speed as ints and efficiency as a
 * float, all reading zero when unset.
 */
namespace Selmetra.PQSetup.Models;

internal class MotorVerification
{
    private int _mechanical_power;
    private int _mechanical_torque;
    private int _mechanical_speed;
    /// <summary>
    /// For the float, != is true when both sides are NaN, so assigning NaN over NaN still writes;
    /// for the ints an equal value is simply skipped.
    /// </summary>
    private float _mechanical_efficiency;

    public int mechanical_power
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

    public int mechanical_torque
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

    public int mechanical_speed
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

    public float mechanical_efficiency
    {
        get
        {
            return _mechanical_efficiency;
        }
        set
        {
            if (_mechanical_efficiency != value)
            {
                _mechanical_efficiency = value;
            }
        }
    }
}

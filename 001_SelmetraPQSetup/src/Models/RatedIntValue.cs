/*
 * Pairs an int value with a RangeMinMaxInts range; the value is not checked against the range, so
 * value 120 with range 0 to 100 is stored as given.
 */
namespace Selmetra.PQSetup.Models;

internal class RatedIntValue
{
    private RangeMinMaxInts _range;
    private int _value;

    public RangeMinMaxInts range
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

    public int value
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

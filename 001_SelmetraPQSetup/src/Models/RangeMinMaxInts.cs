/*
 * Holds an int min and max, both zero until set.
 */
namespace Selmetra.PQSetup.Models;

internal class RangeMinMaxInts
{
    private int _minValue;
    private int _maxValue;

    public int min
    {
        get
        {
            return _minValue;
        }
        // No setter checks min against max, so min 10 with max 1 is stored unchanged.
        set
        {
            if (_minValue != value)
            {
                _minValue = value;
            }
        }
    }

    public int max
    {
        get
        {
            return _maxValue;
        }
        set
        {
            if (_maxValue != value)
            {
                _maxValue = value;
            }
        }
    }
}

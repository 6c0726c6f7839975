/*
 * Holds a float min and max, both zero until set.
 */
namespace Selmetra.PQSetup.Models;

internal class RangeMinMaxFloats
{
    private float _minValue;
    private float _maxValue;

    public float min
    {
        get
        {
            return _minValue;
        }
        // Nothing here checks that min stays at or below max; setting min to 5 while max is still
        // 0 is stored as is.
        set
        {
            if (_minValue != value)
            {
                _minValue = value;
            }
        }
    }

    public float max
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

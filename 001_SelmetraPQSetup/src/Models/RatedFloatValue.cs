/*
 * Pairs a float value with a RangeMinMaxFloats range; the range starts null and the value at zero,
 * and nothing here checks that the value falls inside the range.
 */
namespace Selmetra.PQSetup.Models;
internal class RatedFloatValue
{
    private RangeMinMaxFloats _range;
    private float _value;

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

    public float value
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

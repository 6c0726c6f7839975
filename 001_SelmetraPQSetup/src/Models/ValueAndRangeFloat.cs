/*
 * Pairs a float value with a RangeMinMaxFloats range object. range starts null and value starts 0,
 * and no member checks the value against the range.
 */
namespace Selmetra.PQSetup.Models
{
    class ValueAndRangeFloat
    {
        private RangeMinMaxFloats _range;
        public RangeMinMaxFloats range
        {
            get { return _range; }
            set
            {
                if (_range != value)
                {
                    _range = value;
                }
            }
        }

        private float _value;
        public float value
        {
            get { return _value; }
            set
            {
                if (_value != value)
                {
                    _value = value;
                }
            }
        }
    }
}

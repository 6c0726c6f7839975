/*
 * Pairs an int value with a RangeMinMaxInts range object. range starts null and value starts 0,
 * and no member checks the value against the range, so out-of-range values are stored unchanged.
 */
namespace Selmetra.PQSetup.Models
{
    class ValueAndRangeInt
    {
        private RangeMinMaxInts _range;
        public RangeMinMaxInts range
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

        private int _value;
        public int value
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

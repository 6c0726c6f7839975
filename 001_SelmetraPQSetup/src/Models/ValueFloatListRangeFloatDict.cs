/*
 * Holds a list of nullable floats and an array of RangeMinMaxFloats. Both start null, list entries
 * may be null, and nothing ties the list length to the array length.
 */
using System.Collections.Generic;

namespace Selmetra.PQSetup.Models
{
    class ValueFloatListRangeFloatDict
    {
        private List<float?> _value;
        public List<float?> value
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

        private RangeMinMaxFloats[] _range;
        public RangeMinMaxFloats[] range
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
    }
}

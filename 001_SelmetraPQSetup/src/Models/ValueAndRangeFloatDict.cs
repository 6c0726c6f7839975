/*
 * Pairs a float value with a dictionary of named float bounds. Both constructors create the
 * dictionary, so range is not null on a new object.
 */
using System.Collections.Generic;

namespace Selmetra.PQSetup.Models
{
    class ValueAndRangeFloatDict
    {
        private float _value;
        private Dictionary<string, float> _range;

        public ValueAndRangeFloatDict()
        {
            _range = new Dictionary<string, float>();
        }

        /// <summary>
        /// The float argument goes into range under key, not into value, which stays 0; for
        /// example, ("k", 10) gives range {k: 10} and value 0. A null key makes Dictionary.Add
        /// throw ArgumentNullException.
        /// </summary>
        public ValueAndRangeFloatDict(string key, float value)
        {
            _range = new Dictionary<string, float>();
            _range.Add(key, value);
        }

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

        public Dictionary<string, float> range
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

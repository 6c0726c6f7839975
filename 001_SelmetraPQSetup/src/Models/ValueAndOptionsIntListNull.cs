/*
 * Same shape as ValueAndOptionsIntList but with an int? value, so an unset value reads null rather
 * than 0. The options list starts empty, and nothing checks that value is one of them.
 */
using System.Collections.Generic;

namespace Selmetra.PQSetup.Models
{
    class ValueAndOptionsIntListNull
    {
        private int? _value;
        private List<int> _options;

        public ValueAndOptionsIntListNull()
        {
            _options = new List<int>();
        }

        public int? value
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

        public List<int> options
        {
            get { return _options; }
            set
            {
                if (_options != value)
                {
                    _options = value;
                }
            }
        }
    }
}

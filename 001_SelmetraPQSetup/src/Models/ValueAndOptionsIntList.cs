/*
 * Pairs an int value with a list of int options. The constructor creates an empty list, so options
 * is not null on a new object, though the setter can still replace it with null. The value is not
 * checked against the options.
 */
using System.Collections.Generic;

namespace Selmetra.PQSetup.Models
{
    class ValueAndOptionsIntList
    {
        private int _value;
        private List<int> _options;

        public ValueAndOptionsIntList()
        {
            _options = new List<int>();
        }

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

/*
 * Pairs a string value with a list of string options. The constructor creates the empty list and
 * value starts null. The setter's string != compares by content, so assigning equal text does
 * nothing.
 */
using System.Collections.Generic;

namespace Selmetra.PQSetup.Models
{
    class ValueAndOptionsStrList
    {
        private string _value;
        private List<string> _options;

        public ValueAndOptionsStrList()
        {
            _options = new List<string>();
        }

        public string value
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

        public List<string> options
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

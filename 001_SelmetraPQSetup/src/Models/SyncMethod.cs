/*
 * Holds a string value, active and state texts, and two string lists named options and available.
 * Nothing here checks that value or active appears in either list.
 */
using System.Collections.Generic;

namespace Selmetra.PQSetup.Models
{
    class SyncMethod
    {
        private string _value;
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

        /// <summary>
        /// Both lists start null because no constructor creates them, unlike
        /// ValueAndOptionsStrList, so callers must check for null before reading them. The setter
        /// compares references, so it replaces the list whenever a different list object is given,
        /// even one with equal contents.
        /// </summary>
        private List<string> _options;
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

        private List<string> _available;
        public List<string> available
        {
            get { return _available; }
            set
            {
                if (_available != value)
                {
                    _available = value;
                }
            }
        }

        private string _active;
        public string active
        {
            get { return _active; }
            set
            {
                if (_active != value)
                {
                    _active = value;
                }
            }
        }

        private string _state;
        public string state
        {
            get { return _state; }
            set
            {
                if (_state != value)
                {
                    _state = value;
                }
            }
        }
    }
}

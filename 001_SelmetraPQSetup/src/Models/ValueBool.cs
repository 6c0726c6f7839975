
/*
 * Wraps a single nullable bool that starts null; the lifted != in the setter treats null and false
 * as different.
 */
namespace Selmetra.PQSetup.Models
{
    class ValueBool
    {
        private bool? _value;
        public bool? value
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

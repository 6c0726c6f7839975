/*
 * Wraps one string value that starts null; the setter compares by content and stores any differing
 * text, including null.
 */
namespace Selmetra.PQSetup.Models
{
    class ValueString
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
    }
}

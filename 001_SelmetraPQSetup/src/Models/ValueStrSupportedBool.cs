/*
 * String counterpart of ValueBoolSupportedBool: a text value that starts null and a supported flag
 * that starts false. The string != compares content, so equal text is not reassigned.
 */
namespace Selmetra.PQSetup.Models
{
    class ValueStrSupportedBool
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

        private bool _supported;
        public bool supported
        {
            get { return _supported; }
            set
            {
                if (_supported != value)
                {
                    _supported = value;
                }
            }
        }
    }
}

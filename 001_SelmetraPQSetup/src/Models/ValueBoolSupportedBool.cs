/*
 * Pairs a nullable bool value with a plain supported bool. value starts null while supported
 * starts false, so a new object reports supported as false until it is set.
 */
namespace Selmetra.PQSetup.Models
{
    class ValueBoolSupportedBool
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

/*
 * Holds one reading as a nullable float value with two int format fields and a separate string
 * field. A fresh object has prefix and prefixed_precision at 0, and value and value_null at null.
 * The class keeps no link between value and value_null, so both may be set at once.
 */
namespace Selmetra.PQSetup.Models
{
    class ChannelReadings
    {
        private int _prefix;
        private int _prefixed_precision;
        private float? _value;
        private string _value_null;

        public int prefix
        {
            get
            {
                return _prefix;
            }

            set
            {
                if (_prefix != value)
                {
                    this._prefix = value;
                }
            }
        }

        public int prefixed_precision
        {
            get
            {
                return _prefixed_precision;
            }

            set
            {
                if (_prefixed_precision != value)
                {
                    this._prefixed_precision = value;
                }
            }
        }

        /// <summary>
        /// The float? comparison treats null as equal to null, so setting null over null leaves the
        /// field untouched.
        /// </summary>
        public float? value
        {
            get
            {
                return _value;
            }

            set
            {
                if (_value != value)
                {
                    this._value = value;
                }
            }
        }

        public string value_null
        {
            get
            {
                return _value_null;
            }

            set
            {
                if (_value_null != value)
                {
                    this._value_null = value;
                }
            }
        }
    }
}

/*
 * Extends AuxFcProbe with a channel, name, type, unit, gain, offset and measurement, so one object
 * carries both the inherited probe fields and these. Most of the added properties hold objects of
 * other model types rather than plain values. Each setter applies the != operator of its
 * property's type and assigns only when that reports a difference. The two strings, name and unit,
 * compare by content and start null.
 */
namespace Selmetra.PQSetup.Models
{
    class AuxProbe : AuxFcProbe
    {
        /// <summary>
        /// The field is named _auxChannel while its property is aux_channel; search for both
        /// spellings when tracing uses.
        /// </summary>
        private ValueAndRangeInt _auxChannel;
        private string _name;
        private ValueAndOptionsStrList _type;
        private string _unit;
        private ValueAndRangeFloat _gain;
        private ValueAndRangeFloat _offset;
        /// <summary>
        /// measurement holds a ChannelReadings, whose own value is a float? and may be null even
        /// when the object exists.
        /// </summary>
        private ChannelReadings _measurement;

        public ValueAndRangeInt aux_channel
        {
            get
            {
                return _auxChannel;
            }

            set
            {
                if (_auxChannel != value)
                {
                    this._auxChannel = value;
                }
            }
        }

        public string name
        {
            get
            {
                return _name;
            }

            set
            {
                if (_name != value)
                {
                    this._name = value;
                }
            }
        }

        public ValueAndOptionsStrList type
        {
            get
            {
                return _type;
            }

            set
            {
                if (_type != value)
                {
                    this._type = value;
                }
            }
        }

        public string unit
        {
            get
            {
                return _unit;
            }

            set
            {
                if (_unit != value)
                {
                    this._unit = value;
                }
            }
        }

        public ValueAndRangeFloat gain
        {
            get
            {
                return _gain;
            }

            set
            {
                if (_gain != value)
                {
                    this._gain = value;
                }
            }
        }

        public ValueAndRangeFloat offset
        {
            get
            {
                return _offset;
            }

            set
            {
                if (_offset != value)
                {
                    this._offset = value;
                }
            }
        }

        public ChannelReadings measurement
        {
            get
            {
                return _measurement;
            }

            set
            {
                if (_measurement != value)
                {
                    this._measurement = value;
                }
            }
        }
    }
}


/*
 * Describes one auxiliary probe: a channel number with its range, a name and unit, a type chosen
 * from string options, and a gain and offset that each carry a float range. Each value travels
 * together with its range in a wrapper object, but nothing here checks that a value lies inside
 * its range.
 */
namespace Selmetra.PQSetup.Models
{
    class TemplateAuxProbe
    {
        /// <summary>
        /// The field is named _auxChannel while the public property is aux_channel; outside code
        /// sees only aux_channel.
        /// </summary>
        private ValueAndRangeInt _auxChannel;
        public ValueAndRangeInt aux_channel
        {
            get { return _auxChannel; }
            set
            {
                if (_auxChannel != value)
                {
                    _auxChannel = value;
                }
            }
        }

        private string _name;
        public string name
        {
            get { return _name; }
            set
            {
                if (_name != value)
                {
                    _name = value;
                }
            }
        }

        private ValueAndOptionsStrList _type;
        public ValueAndOptionsStrList type
        {
            get { return _type; }
            set
            {
                if (_type != value)
                {
                    _type = value;
                }
            }
        }

        private string _unit;
        public string unit
        {
            get { return _unit; }
            set
            {
                if (_unit != value)
                {
                    _unit = value;
                }
            }
        }

        /// <summary>
        /// gain and offset start null, so reading gain.value before a ValueAndRangeFloat has been
        /// assigned throws a NullReferenceException.
        /// </summary>
        private ValueAndRangeFloat _gain;
        public ValueAndRangeFloat gain
        {
            get { return _gain; }
            set
            {
                if (_gain != value)
                {
                    _gain = value;
                }
            }
        }

        private ValueAndRangeFloat _offset;
        public ValueAndRangeFloat offset
        {
            get { return _offset; }
            set
            {
                if (_offset != value)
                {
                    _offset = value;
                }
            }
        }
    }
}

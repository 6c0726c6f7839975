
/*
 * Describes the session part of a template, where most settings come paired with extra data. The
 * flags carry a supported marker, the intervals carry a list of allowed options, and the
 * description carries a supported marker too. Start, end and duration are nullable longs stored
 * directly. Each setter stores a value only when it differs, and wrapper objects are compared by
 * reference.
 */
namespace Selmetra.PQSetup.Models
{
    class TemplateSession
    {
        /// <summary>
        /// A ValueBoolSupportedBool keeps the nullable flag and a separate supported marker in one
        /// object. Reading cloud_active.value throws if the wrapper itself is still null.
        /// </summary>
        private ValueBoolSupportedBool _cloud_active;
        public ValueBoolSupportedBool cloud_active
        {
            get { return _cloud_active; }
            set
            {
                if (_cloud_active != value)
                {
                    _cloud_active = value;
                }
            }
        }

        private ValueBoolSupportedBool _circular_buffer;
        public ValueBoolSupportedBool circular_buffer
        {
            get { return _circular_buffer; }
            set
            {
                if (_circular_buffer != value)
                {
                    _circular_buffer = value;
                }
            }
        }

        /// <summary>
        /// Unlike the wrapped settings, these three times are bare long? values with no supported
        /// marker or options, and they read null when unset.
        /// </summary>
        private long? _start_time;
        public long? start_time
        {
            get { return _start_time; }
            set
            {
                if (_start_time != value)
                {
                    _start_time = value;
                }
            }
        }

        private long? _end_time;
        public long? end_time
        {
            get { return _end_time; }
            set
            {
                if (_end_time != value)
                {
                    _end_time = value;
                }
            }
        }

        private long? _duration;
        public long? duration
        {
            get { return _duration; }
            set
            {
                if (_duration != value)
                {
                    _duration = value;
                }
            }
        }

        /// <summary>
        /// Uses ValueAndOptionsIntListNull, whose value is int? and whose options list starts
        /// empty, unlike the plain int interval fields of SessionStartResponse.
        /// </summary>
        private ValueAndOptionsIntListNull _trend_interval;
        public ValueAndOptionsIntListNull trend_interval
        {
            get { return _trend_interval; }
            set
            {
                if (_trend_interval != value)
                {
                    _trend_interval = value;
                }
            }
        }

        private ValueAndOptionsIntListNull _demand_interval;
        public ValueAndOptionsIntListNull demand_interval
        {
            get { return _demand_interval; }
            set
            {
                if (_demand_interval != value)
                {
                    _demand_interval = value;
                }
            }
        }

        /// <summary>
        /// pq_interval is the only member here with its own model type instead of a value wrapper.
        /// </summary>
        private PqInterval _pq_interval;
        public PqInterval pq_interval
        {
            get { return _pq_interval; }
            set
            {
                if (_pq_interval != value)
                {
                    _pq_interval = value;
                }
            }
        }

        /// <summary>
        /// The description uses ValueStrSupportedBool, the string counterpart of the bool wrappers,
        /// so it also has a supported marker beside its text.
        /// </summary>
        private ValueStrSupportedBool _descr;
        public ValueStrSupportedBool descr
        {
            get { return _descr; }
            set
            {
                if (_descr != value)
                {
                    _descr = value;
                }
            }
        }

        private ValueBoolSupportedBool _store_3s_harmonics;
        public ValueBoolSupportedBool store_3s_harmonics
        {
            get { return _store_3s_harmonics; }
            set
            {
                if (_store_3s_harmonics != value)
                {
                    _store_3s_harmonics = value;
                }
            }
        }

        private ValueBoolSupportedBool _store_3s_mains_signalling;
        public ValueBoolSupportedBool store_3s_mains_signalling
        {
            get { return _store_3s_mains_signalling; }
            set
            {
                if (_store_3s_mains_signalling != value)
                {
                    _store_3s_mains_signalling = value;
                }
            }
        }
    }
}


/*
 * Describes a started session as a flat set of properties: nullable flags, nullable long times and
 * durations, two int intervals, text fields and a uuid. Each setter stores the value only when it
 * differs from the current one. For the nullable types the comparison is lifted, so null is kept
 * apart from false or 0. No property depends on another, and duration and calculated_duration are
 * separate stored values that nothing here derives from start_time and end_time.
 */
namespace Selmetra.PQSetup.Models
{
    class SessionStartResponse
    {
        /// <summary>
        /// Nullable so that an absent flag stays null instead of becoming false. For bool? the
        /// setter's != is true between null and false, so null can replace false and the reverse.
        /// </summary>
        private bool? _cloud_active;
        public bool? cloud_active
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

        private bool? _circular_buffer;
        public bool? circular_buffer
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

        /// <summary>
        /// Stored exactly as given. For example, start_time 100 and end_time 160 do not make
        /// duration 60 here, and nothing in this class fills calculated_duration from the other
        /// times.
        /// </summary>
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

        private long? _calculated_duration;
        public long? calculated_duration
        {
            get { return _calculated_duration; }
            set
            {
                if (_calculated_duration != value)
                {
                    _calculated_duration = value;
                }
            }
        }

        /// <summary>
        /// Unlike the time fields, these ints are not nullable, so an interval that was never set
        /// reads as 0, the same as an explicit 0.
        /// </summary>
        private int _trend_interval;
        public int trend_interval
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

        private int _demand_interval;
        public int demand_interval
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

        private bool? _align_to_pq_interval;
        public bool? align_to_pq_interval
        {
            get { return _align_to_pq_interval; }
            set
            {
                // This check reads the current value through the getter rather than the field. The
                // getter returns the field unchanged, so the result matches the other setters.
                if (align_to_pq_interval != value)
                {
                    _align_to_pq_interval = value;
                }
            }
        }

        private string _descr;
        public string descr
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

        private string _session_name;
        public string session_name
        {
            get { return _session_name; }
            set
            {
                if (_session_name != value)
                {
                    _session_name = value;
                }
            }
        }

        /// <summary>
        /// The three store and enable flags are bool? like the connection flags, so each can be
        /// true, false or null, and each is null when never set.
        /// </summary>
        private bool? _store_3s_harmonics;
        public bool? store_3s_harmonics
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

        private bool? _store_3s_mains_signalling;
        public bool? store_3s_mains_signalling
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

        private bool? _enable_motor_measurement;
        public bool? enable_motor_measurement
        {
            get { return _enable_motor_measurement; }
            set
            {
                if (_enable_motor_measurement != value)
                {
                    _enable_motor_measurement = value;
                }
            }
        }

        private string _session_uuid;
        public string session_uuid
        {
            get { return _session_uuid; }
            set
            {
                if (_session_uuid != value)
                {
                    _session_uuid = value;
                }
            }
        }
    }
}

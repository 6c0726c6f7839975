/*
 * Holds the details of one session and the instrument and template attached to it as plain
 * properties, with no behavior beyond get and set. Every setter writes its field only when the new
 * value differs. Strings compare by content, nullable numbers and flags by lifted comparison where
 * null equals null, and the two lists by reference. Apart from the strings and lists, every field
 * is a nullable value type, so a new object reports null for all of them until set.
 */
using System.Collections.Generic;

namespace Selmetra.PQSetup.Models
{
    class ActiveSessionInfo
    {
        /// <summary>
        /// The session's uuid, name and state are free strings; nothing limits session_state to a
        /// fixed set of values.
        /// </summary>
        private string _session_uuid;
        private string _session_name;
        private string _session_state;
        /// <summary>
        /// start_time and end_time are long? values stored exactly as given; this class applies no
        /// conversion to them.
        /// </summary>
        private long? _start_time;
        private long? _end_time;
        /// <summary>
        /// trend_interval and demand_interval accept any int, including zero or negative, and
        /// neither is tied to align_to_pq_interval.
        /// </summary>
        private int? _trend_interval;
        private int? _demand_interval;
        private bool? _align_to_pq_interval;
        /// <summary>
        /// study_type and topology are free strings, and nothing checks that they form a valid
        /// combination together.
        /// </summary>
        private string _study_type;
        private string _topology;
        /// <summary>
        /// Frequency is a whole-number int? while voltage is a float?, so only the voltage can
        /// carry a fractional part.
        /// </summary>
        private int? _nominal_frequency;
        private float? _nominal_voltage;

        /// <summary>
        /// These null initializers give the same value the fields would get by default; both ratio
        /// lists stay null until assigned.
        /// </summary>
        private List<float?> _voltage_ratio = null;
        private List<float?> _amp_ratio = null;
        /// <summary>
        /// The three storage and measurement switches are bool?, each with three states: true,
        /// false and null.
        /// </summary>
        private bool? _store_3s_harmonics;
        private bool? _store_3s_mains_signalling;
        private bool? _enable_motor_measurement;
        /// <summary>
        /// team_uuid and asset_uuid carry no format check; an empty string is stored as readily as
        /// a uuid.
        /// </summary>
        private string _team_uuid;
        private string _asset_uuid;
        private bool? _cloud_active;
        /// <summary>
        /// circular_buffer and circular_buffer_size are set independently, so turning the flag off
        /// leaves the last size in place.
        /// </summary>
        private bool? _circular_buffer;
        private long? _circular_buffer_size;
        private long? _transfer_size;
        /// <summary>
        /// upload_state is free text, and the three upload byte counters below it are separate
        /// long? values with no sum or non-negative rule between them.
        /// </summary>
        private string _upload_state;
        private long? _upload_bytes_uploaded;
        private long? _upload_bytes_available_for_upload;
        private long? _upload_bytes_lost;
        private string _desc;

        /// <summary>
        /// These instrument and template identity strings are not checked against each other or
        /// against the session fields above.
        /// </summary>
        private string _instrument_uuid;
        private string _device_type;
        private string _device_serial_number;
        private string _fw_version;
        private string _template_id;
        private string _template_name;
        private string _template_standard;
        /// <summary>
        /// available_buffer_size is unrelated in code to circular_buffer_size or transfer_size;
        /// nothing here compares them.
        /// </summary>
        private long? _available_buffer_size;

        /// <summary>
        /// Because string != compares content, assigning an equal string held in a different
        /// instance keeps the existing reference.
        /// </summary>
        public string session_uuid
        {
            get
            {
                return _session_uuid;
            }

            set
            {
                if (_session_uuid != value)
                {
                    this._session_uuid = value;
                }
            }
        }

        public string session_name
        {
            get
            {
                return _session_name;
            }

            set
            {
                if (_session_name != value)
                {
                    this._session_name = value;
                }
            }
        }

        public string session_state
        {
            get
            {
                return _session_state;
            }

            set
            {
                if (_session_state != value)
                {
                    this._session_state = value;
                }
            }
        }

        /// <summary>
        /// For long? the != is lifted: null versus null counts as equal and skips the write, while
        /// null versus a number always writes.
        /// </summary>
        public long? start_time
        {
            get
            {
                return _start_time;
            }

            set
            {
                if (_start_time != value)
                {
                    this._start_time = value;
                }
            }
        }

        /// <summary>
        /// end_time may be set before start_time, or left null while start_time has a value; no
        /// ordering rule is kept.
        /// </summary>
        public long? end_time
        {
            get
            {
                return _end_time;
            }

            set
            {
                if (_end_time != value)
                {
                    this._end_time = value;
                }
            }
        }

        /// <summary>
        /// A value of 0 is stored like any other and is distinct from null.
        /// </summary>
        public int? trend_interval
        {
            get
            {
                return _trend_interval;
            }

            set
            {
                if (_trend_interval != value)
                {
                    this._trend_interval = value;
                }
            }
        }

        /// <summary>
        /// demand_interval is set on its own; changing trend_interval does not touch it.
        /// </summary>
        public int? demand_interval
        {
            get
            {
                return _demand_interval;
            }

            set
            {
                if (_demand_interval != value)
                {
                    this._demand_interval = value;
                }
            }
        }

        /// <summary>
        /// Setting false over null writes, since lifted comparison treats null and false as
        /// different.
        /// </summary>
        public bool? align_to_pq_interval
        {
            get
            {
                return _align_to_pq_interval;
            }

            set
            {
                if (_align_to_pq_interval != value)
                {
                    this._align_to_pq_interval = value;
                }
            }
        }

        public string study_type
        {
            get
            {
                return _study_type;
            }

            set
            {
                if (_study_type != value)
                {
                    this._study_type = value;
                }
            }
        }

        public string topology
        {
            get
            {
                return _topology;
            }

            set
            {
                if (_topology != value)
                {
                    this._topology = value;
                }
            }
        }

        /// <summary>
        /// A nominal_frequency of 0 is accepted and stored; no range is checked.
        /// </summary>
        public int? nominal_frequency
        {
            get
            {
                return _nominal_frequency;
            }

            set
            {
                if (_nominal_frequency != value)
                {
                    this._nominal_frequency = value;
                }
            }
        }

        /// <summary>
        /// If the stored value is NaN, every set writes, because NaN compares unequal to everything
        /// including NaN.
        /// </summary>
        public float? nominal_voltage
        {
            get
            {
                return _nominal_voltage;
            }

            set
            {
                if (_nominal_voltage != value)
                {
                    this._nominal_voltage = value;
                }
            }
        }

        /// <summary>
        /// The getter returns the stored list itself, so adding or changing items through it
        /// bypasses the setter entirely.
        /// </summary>
        public List<float?> voltage_ratio
        {
            get
            {
                return _voltage_ratio;
            }

            set
            {
                // A new list with the same items counts as different here and replaces the stored
                // one.
                if (_voltage_ratio != value)
                {
                    this._voltage_ratio = value;
                }
            }
        }

        /// <summary>
        /// Each element is float?, so a single position can be null while the list exists; no
        /// length is required.
        /// </summary>
        public List<float?> amp_ratio
        {
            get
            {
                return _amp_ratio;
            }

            set
            {
                if (_amp_ratio != value)
                {
                    this._amp_ratio = value;
                }
            }
        }

        /// <summary>
        /// store_3s_harmonics and store_3s_mains_signalling are separate switches; setting one
        /// never changes the other.
        /// </summary>
        public bool? store_3s_harmonics
        {
            get
            {
                return _store_3s_harmonics;
            }

            set
            {
                if (_store_3s_harmonics != value)
                {
                    this._store_3s_harmonics = value;
                }
            }
        }

        public bool? store_3s_mains_signalling
        {
            get
            {
                return _store_3s_mains_signalling;
            }

            set
            {
                if (_store_3s_mains_signalling != value)
                {
                    this._store_3s_mains_signalling = value;
                }
            }
        }

        public bool? enable_motor_measurement
        {
            get
            {
                return _enable_motor_measurement;
            }

            set
            {
                if (_enable_motor_measurement != value)
                {
                    this._enable_motor_measurement = value;
                }
            }
        }

        /// <summary>
        /// team_uuid may change while cloud_active stays as it was.
        /// </summary>
        public string team_uuid
        {
            get
            {
                return _team_uuid;
            }

            set
            {
                if (_team_uuid != value)
                {
                    this._team_uuid = value;
                }
            }
        }

        public string asset_uuid
        {
            get
            {
                return _asset_uuid;
            }

            set
            {
                if (_asset_uuid != value)
                {
                    this._asset_uuid = value;
                }
            }
        }

        /// <summary>
        /// cloud_active is a three-state flag independent of team_uuid and asset_uuid; nothing
        /// requires both ids when it is true.
        /// </summary>
        public bool? cloud_active
        {
            get
            {
                return _cloud_active;
            }

            set
            {
                if (_cloud_active != value)
                {
                    this._cloud_active = value;
                }
            }
        }

        public bool? circular_buffer
        {
            get
            {
                return _circular_buffer;
            }

            set
            {
                if (_circular_buffer != value)
                {
                    this._circular_buffer = value;
                }
            }
        }

        /// <summary>
        /// Any long, including 0 or negative, is accepted as the circular buffer size.
        /// </summary>
        public long? circular_buffer_size
        {
            get
            {
                return _circular_buffer_size;
            }

            set
            {
                if (_circular_buffer_size != value)
                {
                    this._circular_buffer_size = value;
                }
            }
        }

        public long? transfer_size
        {
            get
            {
                return _transfer_size;
            }

            set
            {
                if (_transfer_size != value)
                {
                    this._transfer_size = value;
                }
            }
        }

        public string upload_state
        {
            get
            {
                return _upload_state;
            }

            set
            {
                if (_upload_state != value)
                {
                    this._upload_state = value;
                }
            }
        }

        /// <summary>
        /// upload_bytes_uploaded is not bounded by upload_bytes_available_for_upload or by any
        /// other counter.
        /// </summary>
        public long? upload_bytes_uploaded
        {
            get
            {
                return _upload_bytes_uploaded;
            }

            set
            {
                if (_upload_bytes_uploaded != value)
                {
                    this._upload_bytes_uploaded = value;
                }
            }
        }

        public long? upload_bytes_available_for_upload
        {
            get
            {
                return _upload_bytes_available_for_upload;
            }

            set
            {
                if (_upload_bytes_available_for_upload != value)
                {
                    this._upload_bytes_available_for_upload = value;
                }
            }
        }

        public long? upload_bytes_lost
        {
            get
            {
                return _upload_bytes_lost;
            }

            set
            {
                if (_upload_bytes_lost != value)
                {
                    this._upload_bytes_lost = value;
                }
            }
        }

        /// <summary>
        /// desc is free text with no length limit here.
        /// </summary>
        public string desc
        {
            get
            {
                return _desc;
            }

            set
            {
                if (_desc != value)
                {
                    this._desc = value;
                }
            }
        }

        /// <summary>
        /// instrument_uuid is stored as given; no comparison with the team or asset ids happens.
        /// </summary>
        public string instrument_uuid
        {
            get
            {
                return _instrument_uuid;
            }

            set
            {
                if (_instrument_uuid != value)
                {
                    this._instrument_uuid = value;
                }
            }
        }

        public string device_type
        {
            get
            {
                return _device_type;
            }

            set
            {
                if (_device_type != value)
                {
                    this._device_type = value;
                }
            }
        }

        public string device_serial_number
        {
            get
            {
                return _device_serial_number;
            }

            set
            {
                if (_device_serial_number != value)
                {
                    this._device_serial_number = value;
                }
            }
        }

        public string fw_version
        {
            get
            {
                return _fw_version;
            }

            set
            {
                if (_fw_version != value)
                {
                    this._fw_version = value;
                }
            }
        }

        public string template_id
        {
            get
            {
                return _template_id;
            }

            set
            {
                if (_template_id != value)
                {
                    this._template_id = value;
                }
            }
        }

        public string template_name
        {
            get
            {
                return _template_name;
            }

            set
            {
                if (_template_name != value)
                {
                    this._template_name = value;
                }
            }
        }

        public string template_standard
        {
            get
            {
                return _template_standard;
            }

            set
            {
                if (_template_standard != value)
                {
                    this._template_standard = value;
                }
            }
        }

        /// <summary>
        /// Null and 0 are distinct states here, and code reading this must handle both.
        /// </summary>
        public long? available_buffer_size
        {
            get
            {
                return _available_buffer_size;
            }

            set
            {
                if (_available_buffer_size != value)
                {
                    this._available_buffer_size = value;
                }
            }
        }
    }
}

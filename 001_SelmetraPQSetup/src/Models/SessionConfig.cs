/*
 * Holds the settings for configuring a session: feature flags wrapped with a supported flag,
 * optional times and durations, interval choices, PQ interval alignment, a name and description,
 * and a buffer size. Every time and size field is a nullable long, so null marks a value that was
 * not given. Each setter stores a differing value and does nothing more, and one backing field is
 * reached through two properties.
 */
namespace Selmetra.PQSetup.Models;

internal class SessionConfig
{
    /// <summary>
    /// Five flags use ValueBoolSupportedBool and the name and description use
    /// ValueStrSupportedBool; all start null until a wrapper is assigned.
    /// </summary>
    private ValueBoolSupportedBool _cloud_active;
    private ValueBoolSupportedBool _circular_buffer;
    private long? _start_time;
    private long? _end_time;
    private long? _duration;
    /// <summary>
    /// calculated_duration is stored like duration, and nothing here derives it from start_time,
    /// end_time or duration; the four values are independent and can disagree.
    /// </summary>
    private long? _calculated_duration;
    /// <summary>
    /// trend_interval and demand_interval use ValueAndOptionsIntListNull wrappers; the chosen
    /// interval is not checked here against any options.
    /// </summary>
    private ValueAndOptionsIntListNull _trend_interval;
    private ValueAndOptionsIntListNull _demand_interval;
    /// <summary>
    /// pq_interval holds a PqInterval whose align setting is itself a nullable bool, so both the
    /// object and its setting may be absent.
    /// </summary>
    private PqInterval _pq_interval;
    private ValueBoolSupportedBool _store_3s_harmonics;
    private ValueBoolSupportedBool _store_3s_mains_signalling;
    private ValueBoolSupportedBool _enable_motor_measurement;
    private ValueStrSupportedBool _descr;
    private ValueStrSupportedBool _session_name;
    /// <summary>
    /// This field backs both session_buffer_size and available_buffer_size; available_buffer_size
    /// has no field of its own.
    /// </summary>
    private long? _session_buffer_size;

    public ValueBoolSupportedBool cloud_active
    {
        get
        {
            return _cloud_active;
        }
        set
        {
            if (_cloud_active != value)
            {
                _cloud_active = value;
            }
        }
    }

    public ValueBoolSupportedBool circular_buffer
    {
        get
        {
            return _circular_buffer;
        }
        set
        {
            if (_circular_buffer != value)
            {
                _circular_buffer = value;
            }
        }
    }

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
                _start_time = value;
            }
        }
    }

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
                _end_time = value;
            }
        }
    }

    public long? duration
    {
        get
        {
            return _duration;
        }
        set
        {
            if (_duration != value)
            {
                _duration = value;
            }
        }
    }

    public long? calculated_duration
    {
        get
        {
            return _calculated_duration;
        }
        set
        {
            if (_calculated_duration != value)
            {
                _calculated_duration = value;
            }
        }
    }

    public ValueAndOptionsIntListNull trend_interval
    {
        get
        {
            return _trend_interval;
        }
        set
        {
            if (_trend_interval != value)
            {
                _trend_interval = value;
            }
        }
    }

    public ValueAndOptionsIntListNull demand_interval
    {
        get
        {
            return _demand_interval;
        }
        set
        {
            if (_demand_interval != value)
            {
                _demand_interval = value;
            }
        }
    }

    public PqInterval pq_interval
    {
        get
        {
            return _pq_interval;
        }
        set
        {
            if (_pq_interval != value)
            {
                _pq_interval = value;
            }
        }
    }

    public ValueStrSupportedBool descr
    {
        get
        {
            return _descr;
        }
        set
        {
            if (_descr != value)
            {
                _descr = value;
            }
        }
    }

    public ValueStrSupportedBool session_name
    {
        get
        {
            return _session_name;
        }
        set
        {
            if (_session_name != value)
            {
                _session_name = value;
            }
        }
    }

    public ValueBoolSupportedBool store_3s_harmonics
    {
        get
        {
            return _store_3s_harmonics;
        }
        set
        {
            if (_store_3s_harmonics != value)
            {
                _store_3s_harmonics = value;
            }
        }
    }

    public ValueBoolSupportedBool store_3s_mains_signalling
    {
        get
        {
            return _store_3s_mains_signalling;
        }
        set
        {
            if (_store_3s_mains_signalling != value)
            {
                _store_3s_mains_signalling = value;
            }
        }
    }

    public ValueBoolSupportedBool enable_motor_measurement
    {
        get
        {
            return _enable_motor_measurement;
        }
        set
        {
            if (_enable_motor_measurement != value)
            {
                _enable_motor_measurement = value;
            }
        }
    }

    public long? session_buffer_size
    {
        get
        {
            return _session_buffer_size;
        }
        set
        {
            if (_session_buffer_size != value)
            {
                _session_buffer_size = value;
            }
        }
    }

    /// <summary>
    /// Reads and writes the same field as session_buffer_size, so the two always report the same
    /// number: setting available_buffer_size to 4096 makes session_buffer_size read 4096 too, and
    /// whichever is assigned last decides the value.
    /// </summary>
    public long? available_buffer_size
    {
        get
        {
            return _session_buffer_size;
        }
        set
        {
            if (_session_buffer_size != value)
            {
                _session_buffer_size = value;
            }
        }
    }
}

/*
 * Describes one measurement session: its identifiers for session, team and asset, its naming and
 * state strings, start and end times, study and topology settings, cloud and circular buffer
 * flags, upload state and template details. Every member is a plain value; each setter stores a
 * differing value and does nothing else, and the property order differing from the field order has
 * no effect.
 */
namespace Selmetra.PQSetup.Models;

internal class Session
{
    /// <summary>
    /// The uuid strings are kept as plain strings with no format check, and they read null until
    /// set.
    /// </summary>
    private string _session_uuid;
    private string _session_name;
    private string _session_state;
    /// <summary>
    /// start_time and end_time are non-nullable longs, so an unset time reads 0 and cannot be told
    /// apart from a time of 0; nothing here checks that end follows start.
    /// </summary>
    private long _start_time;
    private long _end_time;
    private string _study_type;
    private string _topology;
    private bool _cloud_active;
    /// <summary>
    /// circular_buffer is nullable while cloud_active is not, so only circular_buffer can record
    /// that no value was given; cloud_active reads false when unset.
    /// </summary>
    private bool? _circular_buffer;
    private string _team_uuid;
    private string _asset_uuid;
    /// <summary>
    /// session_state and upload_state are free strings, so any text is accepted; no set of allowed
    /// states is enforced here.
    /// </summary>
    private string _upload_state;
    private string _desc;
    /// <summary>
    /// The three template fields are independent strings; setting template_id does not fill
    /// template_name or template_standard.
    /// </summary>
    private string _template_id;
    private string _template_name;
    private string _template_standard;

    public string session_uuid
    {
        get
        {
            return _session_uuid;
        }
        // String setters use the string != operator, which compares contents ordinally; assigning
        // "abc" when an equal "abc" is already held skips the write, and assigning null clears the
        // field.
        set
        {
            if (_session_uuid != value)
            {
                _session_uuid = value;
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
                _session_name = value;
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
                _topology = value;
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
                _asset_uuid = value;
            }
        }
    }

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
                _team_uuid = value;
            }
        }
    }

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
                _desc = value;
            }
        }
    }

    public long start_time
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

    public long end_time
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
                _session_state = value;
            }
        }
    }

    public bool cloud_active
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
                _study_type = value;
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
                _circular_buffer = value;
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
                _upload_state = value;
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
                _template_id = value;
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
                _template_name = value;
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
                _template_standard = value;
            }
        }
    }
}

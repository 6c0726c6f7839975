
/*
 * Holds the fields of a session-end reply as five plain properties: three strings, an int and a
 * float. Each setter writes its backing field only when the new value differs. Nothing else
 * happens on a set, so the guard only skips writing a value that is already stored.
 */
namespace Selmetra.PQSetup.Models
{
    class SessionEndResponse
    {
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

        private string _session_type;
        public string session_type
        {
            get { return _session_type; }
            set
            {
                if (_session_type != value)
                {
                    _session_type = value;
                }
            }
        }

        /// <summary>
        /// Defaults to 0 when never set, so an unset size reads the same as a reported size of
        /// zero.
        /// </summary>
        private int _session_buffer_size;
        public int session_buffer_size
        {
            get { return _session_buffer_size; }
            set
            {
                if (_session_buffer_size != value)
                {
                    _session_buffer_size = value;
                }
            }
        }

        /// <summary>
        /// Stored as a float with no range check; nothing here limits it to 0–100 or fixes whether
        /// it holds a fraction or a percentage.
        /// </summary>
        private float _used_buffer_percentage;
        public float used_buffer_percentage
        {
            get { return _used_buffer_percentage; }
            set
            {
                if (_used_buffer_percentage != value)
                {
                    _used_buffer_percentage = value;
                }
            }
        }

        private string _session_state;
        public string session_state
        {
            get { return _session_state; }
            set
            {
                if (_session_state != value)
                {
                    _session_state = value;
                }
            }
        }
    }
}

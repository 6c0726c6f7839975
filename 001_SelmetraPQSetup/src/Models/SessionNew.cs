
/*
 * Carries the five values used when creating a session: a name, a description, start and end times
 * as long integers, and a session type string. The setters store only a value that differs from
 * the current one and do no validation.
 */
namespace Selmetra.PQSetup.Models
{
    class SessionNew
    {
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

        private string _desc;
        public string desc
        {
            get { return _desc; }
            set
            {
                if (_desc != value)
                {
                    _desc = value;
                }
            }
        }

        /// <summary>
        /// Both times default to 0 when unset. Nothing here checks that end_time is not before
        /// start_time or fixes the unit of the numbers.
        /// </summary>
        private long _start_time;
        public long start_time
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

        private long _end_time;
        public long end_time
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
    }
}

/*
 * Groups a template into six sections: date and time, events, inputs, measurement, metadata and
 * session, each held as a reference to its own model object. All six start null and are set
 * independently. The setters compare by reference and store any different object, including null.
 * The using directive names the namespace the file is already in, so it brings in no extra types.
 */
using Selmetra.PQSetup.Models;

namespace Selmetra.PQSetup.Models
{
    class Template
    {
        private TemplateDateTime _date_time;
        public TemplateDateTime date_time
        {
            get { return _date_time; }
            set
            {
                if (_date_time != value)
                {
                    _date_time = value;
                }
            }
        }

        private EventsConfig _events;
        public EventsConfig events
        {
            get { return _events; }
            set
            {
                if (_events != value)
                {
                    _events = value;
                }
            }
        }

        private TemplateInputs _inputs;
        public TemplateInputs inputs
        {
            get { return _inputs; }
            set
            {
                if (_inputs != value)
                {
                    _inputs = value;
                }
            }
        }

        private ConfMeasurement _measurement;
        public ConfMeasurement measurement
        {
            get { return _measurement; }
            set
            {
                if (_measurement != value)
                {
                    _measurement = value;
                }
            }
        }

        /// <summary>
        /// Code that reads metadata or session must handle null, because no constructor creates
        /// default section objects.
        /// </summary>
        private TemplateMetadata _metadata;
        public TemplateMetadata metadata
        {
            get { return _metadata; }
            set
            {
                if (_metadata != value)
                {
                    _metadata = value;
                }
            }
        }

        private TemplateSession _session;
        public TemplateSession session
        {
            get { return _session; }
            set
            {
                if (_session != value)
                {
                    _session = value;
                }
            }
        }
    }
}

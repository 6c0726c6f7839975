/*
 * Carries identifying data for a template: a format version number, firmware version text, a list
 * of license strings, a serial, a timestamp, three template strings for id, name and standard, and
 * a type string. Each setter stores only a value that differs from the current one. None of them
 * parse or validate, so version and timestamp formats are whatever the caller supplies.
 */
using System.Collections.Generic;

namespace Selmetra.PQSetup.Models
{
    class TemplateMetadata
    {
        /// <summary>
        /// An int that reads 0 when never set, so an absent version cannot be told apart from
        /// version 0.
        /// </summary>
        private int _format_version;
        public int format_version
        {
            get { return _format_version; }
            set
            {
                if (_format_version != value)
                {
                    _format_version = value;
                }
            }
        }

        /// <summary>
        /// Kept as text, so comparing two versions with == or by ordinal order treats them as
        /// strings, not as numbers.
        /// </summary>
        private string _fw_version;
        public string fw_version
        {
            get { return _fw_version; }
            set
            {
                if (_fw_version != value)
                {
                    _fw_version = value;
                }
            }
        }

        /// <summary>
        /// Starts null because nothing creates it. The setter compares references, so two
        /// separately built lists with the same entries still count as different.
        /// </summary>
        private List<string> _license_list;
        public List<string> license_list
        {
            get { return _license_list; }
            set
            {
                if (_license_list != value)
                {
                    _license_list = value;
                }
            }
        }

        private string _serial;
        public string serial
        {
            get { return _serial; }
            set
            {
                if (_serial != value)
                {
                    _serial = value;
                }
            }
        }

        /// <summary>
        /// A long with no stated unit; like format_version, an unset timestamp reads as 0.
        /// </summary>
        private long _timestamp;
        public long timestamp
        {
            get { return _timestamp; }
            set
            {
                if (_timestamp != value)
                {
                    _timestamp = value;
                }
            }
        }

        private string _template_id;
        public string template_id
        {
            get { return _template_id; }
            set
            {
                if (_template_id != value)
                {
                    _template_id = value;
                }
            }
        }

        private string _template_name;
        public string template_name
        {
            get { return _template_name; }
            set
            {
                if (_template_name != value)
                {
                    _template_name = value;
                }
            }
        }

        private string _template_standard;
        public string template_standard
        {
            get { return _template_standard; }
            set
            {
                if (_template_standard != value)
                {
                    _template_standard = value;
                }
            }
        }

        private string _type;
        public string type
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
    }
}

/*
 * Models an error report in three parts. ErrorMessage carries a code and a description and links
 * to an ErrorInstrumentInfo, which holds protocol versions and a uuid. It also links to an
 * ErrorRequestInfo, which holds protocol and HTTP versions, body, method, path, headers and
 * parameters. None of the classes has a constructor, so the nested objects, arrays and
 * dictionaries are null until assigned. Code that walks from an ErrorMessage to its request or
 * instrument must check for null at each step.
 */
using System.Collections.Generic;

namespace Selmetra.PQSetup.Models
{
    internal class ErrorInstrumentInfo
    {
        /// <summary>
        /// The array is stored and returned by reference with no copy made, so element changes made
        /// through one holder are seen through every other holder of the same array.
        /// </summary>
        private string[] _protocol_versions;
        private string _uuid;

        public string[] protocol_versions
        {
            get
            {
                return this._protocol_versions;
            }
            set
            {
                if (this._protocol_versions != value)
                {
                    this._protocol_versions = value;
                }
            }
        }

        public string uuid
        {
            get
            {
                return this._uuid;
            }
            set
            {
                if (this._uuid != value)
                {
                    this._uuid = value;
                }
            }
        }

    }

    internal class ErrorMessage
    {
        /// <summary>
        /// error_code is a string, not a number, so the setter compares it by exact string value,
        /// with case counting.
        /// </summary>
        private string _error_code;
        private string _error_description;
        private ErrorInstrumentInfo _instrument;
        private ErrorRequestInfo _request;

        public string error_code
        {
            get
            {
                return this._error_code;
            }
            set
            {
                if (this._error_code != value)
                {
                    this._error_code = value;
                }
            }
        }

        public string error_description
        {
            get
            {
                return this._error_description;
            }
            set
            {
                if (this._error_description != value)
                {
                    this._error_description = value;
                }
            }
        }

        public ErrorInstrumentInfo instrument
        {
            get
            {
                return this._instrument;
            }
            set
            {
                if (this._instrument != value)
                {
                    this._instrument = value;
                }
            }
        }

        public ErrorRequestInfo request
        {
            get
            {
                return this._request;
            }
            set
            {
                if (this._request != value)
                {
                    this._request = value;
                }
            }
        }
    }

    internal class ErrorRequestInfo
    {
        /// <summary>
        /// The request keeps FC_protocol_version and _http_version as separate fields. The latter
        /// is exposed as HTTP_version, with capitals in the property name that the field does not
        /// have.
        /// </summary>
        private string _FC_protocol_version;
        private string _http_version;
        private string _body;
        private string _method;
        private string _path;
        /// <summary>
        /// Lookups in headers and parameters use the key comparer the dictionary was built with.
        /// The default comparer is case-sensitive ordinal, so a key stored as Content-Type is not
        /// found under content-type unless the creator supplied a case-insensitive comparer.
        /// </summary>
        private Dictionary<string, string> _headers;
        private Dictionary<string, string> _parameters;

        public string FC_protocol_version
        {
            get
            {
                return this._FC_protocol_version;
            }
            set
            {
                if (this._FC_protocol_version != value)
                {
                    this._FC_protocol_version = value;
                }
            }
        }

        public string HTTP_version
        {
            get
            {
                return this._http_version;
            }
            set
            {
                if (this._http_version != value)
                {
                    this._http_version = value;
                }
            }
        }

        public string body
        {
            get
            {
                return this._body;
            }
            set
            {
                if (this._body != value)
                {
                    this._body = value;
                }
            }
        }
        public Dictionary<string, string> headers
        {
            get
            {
                return this._headers;
            }
            set
            {
                // The setter stores the dictionary reference, and `!=` compares references here.
                // Passing the same instance again changes nothing, while a different instance with
                // the same entries replaces the stored one.
                if (this._headers != value)
                {
                    this._headers = value;
                }
            }
        }

        public Dictionary<string, string> parameters
        {
            get
            {
                return this._parameters;
            }
            set
            {
                if (this._parameters != value)
                {
                    this._parameters = value;
                }
            }
        }

        public string method
        {
            get
            {
                return this._method;
            }
            set
            {
                if (this._method != value)
                {
                    this._method = value;
                }
            }
        }

        public string path
        {
            get
            {
                return this._path;
            }
            set
            {
                if (this._path != value)
                {
                    this._path = value;
                }
            }
        }
    }
}

/*
 * Holds an instrument uuid with an error code and an error description, all strings. Their plain
 * setters assign every value given, unlike the equality-guarded setters in most other model
 * classes.
 */
namespace Selmetra.PQSetup.Models
{
    class UpdateFirmwareResult
    {
        private string _instrument_uuid;
        public string instrument_uuid
        {
            get { return _instrument_uuid; }
            set { _instrument_uuid = value; }
        }

        private string _error_code;
        public string error_code
        {
            get { return _error_code; }
            set { _error_code = value; }
        }

        private string _error_description;
        public string error_description
        {
            get { return _error_description; }
            set { _error_description = value; }
        }
    }
}

/*
 * Holds three strings: an instrument uuid, the current firmware version and a new firmware
 * version. Each has a plain setter that assigns without any comparison.
 */
namespace Selmetra.PQSetup.Models
{
    class UpdateFwResponse
    {
        private string _instrument_uuid;
        public string instrument_uuid
        {
            get { return _instrument_uuid; }
            set { _instrument_uuid = value; }
        }

        private string _fw_version;
        public string fw_version
        {
            get { return _fw_version; }
            set { _fw_version = value; }
        }

        private string _new_fw_version;
        public string new_fw_version
        {
            get { return _new_fw_version; }
            set { _new_fw_version = value; }
        }
    }
}

/*
 * Holds the three strings ssid, security and password, the same first three fields as WifiClient
 * but without its cipher lists, scan flag or rssi. Each setter stores a value only when the new
 * text differs in content from the current text.
 */
namespace Selmetra.PQSetup.Models
{
    class WifiClientPUT
    {
        private string _ssid;
        public string ssid
        {
            get { return _ssid; }
            set
            {
                if (_ssid != value)
                {
                    _ssid = value;
                }
            }
        }

        private string _security;
        public string security
        {
            get { return _security; }
            set
            {
                if (_security != value)
                {
                    _security = value;
                }
            }
        }

        private string _password;
        public string password
        {
            get { return _password; }
            set
            {
                if (_password != value)
                {
                    _password = value;
                }
            }
        }
    }
}

/*
 * Holds one credentials string whose property name is lower case, matching a JSON key under
 * default naming; the setter raises no notification.
 */
using Selmetra.PQSetup.Models.RestApi;

namespace Selmetra.PQSetup.Models.RestApi
{
    internal class SetupCredentials
    {
        private string _credentials;


        public string credentials
        {
            get
            {
                return _credentials;
            }
            set
            {
                if (_credentials != value)
                {
                    _credentials = value;
                }
            }
        }
    }
}

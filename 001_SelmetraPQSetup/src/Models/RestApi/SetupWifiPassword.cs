/*
 * Holds one passphrase string whose property name is lower case, matching a JSON key under default
 * naming; no change notification.
 */
namespace Selmetra.PQSetup.Models.RestApi
{
    internal class SetupWifiPassword
    {
        private string _passphrase;


        public string passphrase
        {
            get
            {
                return _passphrase;
            }
            set
            {
                if (_passphrase != value)
                {
                    _passphrase = value;
                }
            }
        }
    }
}

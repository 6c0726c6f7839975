/*
 * Pairs a security algorithm string with its ENUM_WifiSecurity key; both are set by the internal
 * constructor and stay writable later, and no change notifications are raised.
 */
namespace Selmetra.PQSetup.Models
{
    class ConnectionSecurityType
    {
        #region private members
        private string _security;
        private ENUM_WifiSecurity _enumKey;
        #endregion private members

        internal ConnectionSecurityType(string algorithm, ENUM_WifiSecurity key)
        {
            _security = algorithm;
            _enumKey = key;
        }

        public string Security
        {
            get { return _security; }
            set { _security = value; }
        }
        public ENUM_WifiSecurity Key
        {
            get { return _enumKey; }
            set { _enumKey = value; }
        }
    }
}

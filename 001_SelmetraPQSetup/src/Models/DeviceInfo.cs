/*
 * Extends BasicDeviceInfo with a host name, stored credentials and a password-valid flag. It also
 * reports whether the stored credentials equal the inherited DefaultCredentials.
 */
namespace Selmetra.PQSetup.Models
{
    class DeviceInfo : BasicDeviceInfo
    {
        #region private members
        private bool _isPasswdValid;
        private string _hostName;
        private string _credentials;
        #endregion private members


        #region properties
        public string HostName
        {
            get { return _hostName; }
            // Null or empty values are ignored, so once HostName or Credentials holds a value, the
            // setter cannot clear it.
            set { if (!string.IsNullOrEmpty(value)) if (_hostName != value) _hostName = value; }
        }
        public string Credentials
        {
            get { return _credentials; }
            set { if (!string.IsNullOrEmpty(value)) if (_credentials != value) _credentials = value; }
        }
        public bool IsPasswdValid
        {
            get { return _isPasswdValid; }
            set { _isPasswdValid = value; }
        }
        public bool IsCredentialsDefaultCredentials
        {
            get { return DefaultCredentials.Equals(_credentials); }
        }

        #endregion properties
    }
}

/*
 * Bindable form state for joining a WiFi network: the connected and hidden SSID, the chosen
 * network type, the connection status, the security choice and the password. The address, mask and
 * gateway properties read and write the ip, subnetmask and default_route members of the IpConfig
 * passed to the constructor. The password can be set as a string or from a SecureString; both
 * paths store it as a plain string in the same field.
 */
using Selmetra.PQSetup.Helpers;
using System.Net;
using System.Security;

namespace Selmetra.PQSetup.Models
{
    internal class WiFiNetworkData : ExtendedINotifyPropertyChanged
    {
        public WiFiNetworkData(string connectedSSID, IpConfig wlanIpConfig)
        {
            _connectedSSID = connectedSSID;
            // A new instance starts with no network type selected and the status set to
            // disconnected.
            _selectedNetwork = ENUM_NetworkType.None;
            _connectionStatus = ENUM_ConnectionStatus.disconnected;
            _wlanNetworkIpConfig = wlanIpConfig;
        }

        private string _password;
        /// <summary>
        /// Password.
        /// </summary>
        public string Password
        {
            get
            {
                return _password;
            }
            set
            {
                if (this._password != value) {
                    this._password = value;
                }

                // Raised even when the value is unchanged, unlike the setters that use
                // SetProperty.
                RaisePropertyChanged(nameof(Password));
            }

        }

        public SecureString SecurePassword
        {
            set
            {
                // A password shorter than MIN_WIFI_PASSWORD_LENGTH is ignored silently and the
                // previous one is kept; a null value throws here.
                if (value.Length < GlobalConst.MIN_WIFI_PASSWORD_LENGTH)
                    return;
                // NetworkCredential converts the SecureString to plain text. Only SecurePassword
                // is raised, so bindings on Password are not refreshed.
                _password = new NetworkCredential("", value).Password;
                RaisePropertyChanged(nameof(SecurePassword));
            }
        }

        private string _connectedSSID;
        /// <summary>
        /// ConnectedSSID.
        /// </summary>
        public string ConnectedSSID
        {
            get { return _connectedSSID; }
            set { SetProperty(() => _connectedSSID == value, () => _connectedSSID = value); }
        }

        private string _hiddenSSID;
        /// <summary>
        /// HiddenSSID.
        /// </summary>
        public string HiddenSSID
        {
            get { return _hiddenSSID; }
            set { SetProperty(() => _hiddenSSID == value, () => _hiddenSSID = value); }
        }

        ENUM_ConnectionStatus _connectionStatus;
        /// <summary>
        /// ConnectionStatus.
        /// </summary>
        public ENUM_ConnectionStatus ConnectionStatus
        {
            get { return _connectionStatus; }
            set
            {
                SetProperty(() => _connectionStatus == value, () => _connectionStatus = value);
            }
        }

        ENUM_NetworkType _selectedNetwork;

        /// <summary>
        /// SelectedNetwork.
        /// </summary>
        public ENUM_NetworkType SelectedNetwork
        {
            get { return _selectedNetwork; }
            set
            {
                SetProperty(() => _selectedNetwork == value, () => _selectedNetwork = value);
            }
        }

        private IpConfig _wlanNetworkIpConfig;

        public string WifiIpAddress
        {
            // A null IpConfig makes this getter and the two below it throw.
            get { return _wlanNetworkIpConfig.ip; }
            // Comparison and assignment run in lambdas because the value is stored in the IpConfig
            // object, not in a field of this class.
            set { SetProperty(() => _wlanNetworkIpConfig.ip == value, () => _wlanNetworkIpConfig.ip = value); }
        }

        public string WifiSubnetMask
        {
            get { return _wlanNetworkIpConfig.subnetmask; }
            set { SetProperty(() => _wlanNetworkIpConfig.subnetmask == value, () => _wlanNetworkIpConfig.subnetmask = value); }
        }

        public string WifiGateway
        {
            get { return _wlanNetworkIpConfig.default_route; }
            set { SetProperty(() => _wlanNetworkIpConfig.default_route == value, () => _wlanNetworkIpConfig.default_route = value); }
        }

        public IpConfig WifiNetworkIpConfig
        {
            get { return _wlanNetworkIpConfig; }
            // Replacing the config also changes what the three Wifi properties above return, but
            // only this property's change is raised.
            set { SetProperty(() => _wlanNetworkIpConfig == value, () => _wlanNetworkIpConfig = value); }
        }

        private string _wifiSecuritySelected;

        /// <summary>
        /// Wifi Security
        /// </summary>
        public string WifiSecuritySelected
        {
            get { return _wifiSecuritySelected; }
            set { SetProperty(() => _wifiSecuritySelected == value, () => _wifiSecuritySelected = value); }
        }
    }
}

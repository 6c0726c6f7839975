/*
 * Backs the network settings tab. It reads the wired Ethernet setup, the WiFi station client and
 * the access point hotspot interfaces from the device's REST endpoints and exposes them as
 * bindable properties, with IDataErrorInfo validation for the wired fields. Two flag sets drive
 * the buttons: _isChanged records which fields differ from the last values the device reported,
 * and _isInvalid records validation failures and locks the WiFi controls. The constructor starts
 * the device reads without waiting for them; the wired read fills _readEthInterfaceList, which is
 * the baseline for all wired change detection. Apply sends the wired setup with a blocking PUT and
 * takes the device's reply as the new baseline, while toggling the WiFi station interface sends
 * its own PUT at once.
 */
using Selmetra.PQSetup.Commands;
using Selmetra.PQSetup.Helpers;
using Selmetra.PQSetup.Localization;
using Selmetra.PQSetup.Models;
using Selmetra.PQSetup.Models.RestApi;
using Selmetra.PQSetup.Properties;
using Selmetra.PQSetup.Views;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;

namespace Selmetra.PQSetup.ViewModels
{
    /// <summary>
    /// The binding engine asks the IDataErrorInfo indexer for each wired field's error. Validation
    /// also updates _isInvalid as a side effect, which is why the indexer re-raises
    /// ApplyButton_IsEnabled.
    /// </summary>
    internal class ViewModelNetworkSetup : ExtendedINotifyPropertyChanged, IDataErrorInfo
    {
        private Connection _connection;
        private TabsCommonProperties _commonProperties;
        /// <summary>
        /// The SSID currently selected in the combo box. CleanWifiClientGUI nulls it directly,
        /// bypassing the setter's status and change-bit logic.
        /// </summary>
        private NetworkWireless _selectedSSID;
        /// <summary>
        /// WiFi IP values shown in the WiFi group. It is replaced by the ip_config object from the
        /// station client or hotspot reads, not edited in place.
        /// </summary>
        private IpConfig _wlanIpConfig;
        /// <summary>
        /// Last hotspot interface taken by getWirelessNetworkHotspots; it is handed by ref to the
        /// change-password dialog.
        /// </summary>
        private NetworkWirelessInterface _wifiInterface;
        /// <summary>
        /// Editable wired IP values behind EthIpAddress, EthSubnetMask and EthGateway, kept apart
        /// from the device baseline in _readEthInterfaceList so edits can be compared against it.
        /// </summary>
        private IpConfig _ethNetworkIpConfig;
        private bool _dhcpActive;
        /// <summary>
        /// All DNS servers held as one string; entries may be split by any character in
        /// _dnsIpSeparators.
        /// </summary>
        private string _ethDns;
        /// <summary>
        /// Interface name from the last station client read; sendWifiConfigureCommand puts it into
        /// the PUT body, and it stays null until a read succeeds.
        /// </summary>
        private string _wifiStationClientInterfaceName;
        private bool _isWifiStationClientInterfaceActive;
        private ObservableCollection<NetworkWireless> _SSID_Collection;
        private ObservableCollection<string> _wifiSecurityCollection;
        private WiFiNetworkData _networkSetup;
        /// <summary>
        /// Fixed entry at index 0 of the SSID collection; selecting it unlocks the hidden-SSID text
        /// box, and getWifiClientSsidList never removes it.
        /// </summary>
        private NetworkWireless _hiddenSSID;
        private bool _enabledHiddenTextBox;

        /// <summary>
        /// Wired setup as last reported by the device; only element 0 is read. It is null until the
        /// first successful GET and is replaced after each successful PUT.
        /// </summary>
        private List<NetworkWiredInterface> _readEthInterfaceList;
        /// <summary>
        /// Station client list from the device; only element 0 is read. The login dialog receives
        /// this field by ref.
        /// </summary>
        private List<NetworkWifiStationClient> _wifiStationClientList;
        private NetworkWireless _networkWifiAccessPoint;
        private Visibility _visibilityFcStatus;  //contains visibility if cloud is used
        private bool _moveFocusOnEnterKey;

        /// <summary>
        /// While true, updateWifiIpAddresses blanks the WiFi address fields whenever the station
        /// client is not connected.
        /// </summary>
        private bool _wifiDhcpActive = true;

        private bool _isEthInterfaceActive;
        /// <summary>
        /// Protocol check cached at construction; it decides whether the DHCP and interface
        /// checkboxes are usable and whether DhcpActive drives read-only state.
        /// </summary>
        private bool _isFcpvMinimal_4_1_0;
        private bool _isEnabledDhcpCheckBox;
        private bool _isEnabledEtInterface;
        private bool _isEnabledWifiStationClientInterface;
        private bool _isIPsReadOnly;

        private bool _isEnabledWifiClientGroupBox;
        /// <summary>
        /// Starts as an empty list so the hotspot group box and title getters can run their LINQ
        /// queries before the hotspot read finishes.
        /// </summary>
        List<NetworkWirelessInterface> _wiFiApHotspotInterfaces = new List<NetworkWirelessInterface>();

        /// <summary>
        /// One bit per field whose current value differs from the device baseline. Any set bit
        /// counts as a pending change for the Apply and Connect buttons.
        /// </summary>
        [Flags]
        enum EnumIsChanged
        {
            None = 0x0,
            SsidList = 0x1,
            EthDhcp = 0x2,
            EthIP = 0x4,
            EthMask = 0x8,
            EthGateway = 0x10,
            EthSwitchOn = 0x20,
            EthDns = 0x40
        }
        /// <summary>
        /// Validation failures for the wired fields, plus the WifiConnect and WifiComboBox bits,
        /// which disableSelectingSSID and enableSelectingSSID use to lock or unlock the WiFi
        /// selection controls.
        /// </summary>
        [Flags]
        enum EnumIsInvalid
        {
            NOT = 0x0,
            WifiIP = 0x1,
            WifiMask = 0x2,
            WifiGateway = 0x4,
            EthIP = 0x8,
            EthMask = 0x10,
            EthGateway = 0x20,
            EthDns = 0x40,
            WifiConnect = 0x80,
            WifiComboBox = 0x100,
        }
        private EnumIsChanged _isChanged;
        private EnumIsInvalid _isInvalid;
        private char[] _dnsIpSeparators = new char[] { ' ', ',', '-', ':', '/', '_', ';' };

        /// <summary>
        /// The collections, the hidden SSID entry and the WiFiNetworkData object are created before
        /// any device read starts, because the reads and their callbacks write into them.
        /// </summary>
        public ViewModelNetworkSetup(Connection connection, TabsCommonProperties properties, bool hasWifiClientLicence)
        {
            _moveFocusOnEnterKey = true;
            _connection = connection;
            _commonProperties = properties;

            VisibilityFcStatus = Visibility.Hidden; // Hide FC status control by default

            // Protocol version index 0 is taken as the connected device's version here and
            // throughout the class.
            _isFcpvMinimal_4_1_0 = AppGlobalSettings.ProtocolVersions[0].IsMinimal(4, 1, 0);
            if (_isFcpvMinimal_4_1_0)
            {
                IsEnabled_WiFiStationInterfaceActive = true;
            }


            _SSID_Collection = new ObservableCollection<NetworkWireless>();
            _wifiSecurityCollection = new ObservableCollection<string>();

            _wlanIpConfig = new IpConfig();

            // Create new network setup properties
            _networkSetup = new WiFiNetworkData("Not selected yet",_wlanIpConfig);
            _hiddenSSID = new NetworkWireless() { ssid = GlobalConst.HIDDEN_SSID }; //this String//"Hidden SSID" is used for backend, don't localize it!
            _networkSetup.HiddenSSID = LocalizationProvider.GetString("TXT_EnterHiddenSsidHere");

            // The hidden entry must be first: getWifiClientSsidList removes entries from the end
            // down to index 1 only.
            _SSID_Collection.Add(_hiddenSSID);

            // At this point no station client has been read yet, so this blanks the WiFi address
            // fields.
            updateWifiIpAddresses();

            // The WiFi client reads run on protocol 4.2.0 or later, or with the licence flag.
            // Otherwise the client group box is disabled and the hotspot group box depends only on
            // the hotspot list. The returned task is not awaited.
            if (AppGlobalSettings.ProtocolVersions[0].IsMinimal(4,2,0) | hasWifiClientLicence)
            {
                CheckWifiAvailability();
            }
            else
            {
                IsEnabled_WiFiClientGroupBox = false;
            }

            OpenWifiConnectDialog_Command = new RelayCommand(OpenWifiConnectDialogCommand);
            OpenChangeWifiPasswordDlg_Cmd = new RelayCommand(ChangeWifiPassword);

            _ethNetworkIpConfig = new IpConfig();
            // On devices below protocol 4.1.0 the DHCP and interface checkboxes are locked and the
            // IP fields are read-only, so the wired setup can only be viewed.
            if (_isFcpvMinimal_4_1_0)
            {
                IsEnabled_Dhcp = true;
                IsEnabled_EthInterface = true;
            }
            else
            {
                IsEnabled_Dhcp = false;
                IsEnabled_EthInterface = false;
                IsReadOnly_IPs = true;
            }

            // Both reads are fire-and-forget. Until the wired read succeeds, _readEthInterfaceList
            // is null, and the Eth setters mark no wired change.
            getEthNetworkInterfaceList();
            // This read sets _wifiInterface for the password dialog and the WiFi connection
            // status. It is separate from the WiFiApHotspotInterfaces list filled by
            // CheckWifiApHotspotAvailability.
            getWirelessNetworkHotspots();

            this.Apply_Command = new RelayCommand(applyCommand);
        }

        public RelayCommand OpenWifiConnectDialog_Command { get; set; }
        public RelayCommand OpenChangeWifiPasswordDlg_Cmd { get; set; }

        /// <summary>
        /// Accepts only the four wired field names; any other property name throws in
        /// getValidationError.
        /// </summary>
        public string this[string propertyName]
        {
            get { return getValidationError(propertyName); }
        }

        /// <summary>
        /// No object-level error is reported; all errors come per property through the indexer.
        /// </summary>
        public string Error
        {
            get { return ""; }
        }

        /// <summary>
        /// Validates one wired field and updates its bit in _isInvalid. With DHCP on, the field is
        /// not checked and its bit is cleared, because the device assigns the addresses. Returns an
        /// empty string when the value is valid.
        /// </summary>
        private string getValidationError(string propertyName)
        {
            string error = string.Empty;

            // During an active session with Ethernet on, validation is skipped and existing
            // _isInvalid bits stay as they are; Apply is disabled in an active session anyway.
            if ((_isEthInterfaceActive) && (CommonProperties.SessionActivity == ENUM_SessionActivity.active))
                return string.Empty;

            switch (propertyName)
            {
                case "EthGateway":
                    if (_dhcpActive == false)
                    {
                        error = Helpers.Validate.IpAddress(EthGateway);
                        if (String.IsNullOrEmpty(error))
                            _isInvalid &= ~EnumIsInvalid.EthGateway;
                        else
                            _isInvalid |= EnumIsInvalid.EthGateway;
                    }
                    else
                    {
                        _isInvalid &= ~EnumIsInvalid.EthGateway;
                    }
                    break;
                case "EthIpAddress":
                    if (_dhcpActive == false)
                    {
                        error = Helpers.Validate.IpAddress(EthIpAddress);
                        if (String.IsNullOrEmpty(error))
                            _isInvalid &= ~EnumIsInvalid.EthIP;
                        else
                            _isInvalid |= EnumIsInvalid.EthIP;
                    }
                    else
                    {
                        _isInvalid &= ~EnumIsInvalid.EthIP;
                    }
                    break;
                case "EthSubnetMask":
                    if (_dhcpActive == false)
                    {
                        error = Helpers.Validate.IpAddress(EthSubnetMask);
                        if (String.IsNullOrEmpty(error))
                            _isInvalid &= ~EnumIsInvalid.EthMask;
                        else
                            _isInvalid |= EnumIsInvalid.EthMask;
                    }
                    else
                    {
                        _isInvalid &= ~EnumIsInvalid.EthMask;
                    }
                    break;
                case "EthDns":
                    if (_dhcpActive == false)
                    {
                        bool foundError = false;
                        // A null DNS string is treated as empty, so it gives the blank-entry error
                        // instead of throwing.
                        string[] dnsArray = (_ethDns ?? string.Empty).Split(_dnsIpSeparators, StringSplitOptions.RemoveEmptyEntries);
                        if (dnsArray.Length > 0)
                        {
                            foreach (string dnsItem in dnsArray)
                            {
                                error = Helpers.Validate.IpAddress(dnsItem);
                                if (!string.IsNullOrEmpty(error))
                                {
                                    foundError = true;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            error = LocalizationProvider.GetString("ERR_BlankCharNotAllowedInIpAddress");
                            foundError = true;
                        }
                        if (foundError)
                            _isInvalid |= EnumIsInvalid.EthDns;
                        else
                            _isInvalid &= ~EnumIsInvalid.EthDns;
                    }
                    else
                    {
                        _isInvalid &= ~EnumIsInvalid.EthDns;
                    }
                    break;
                default:
                    // Any new binding that validates on this view model needs its own case here,
                    // or the lookup throws.
                    throw new ApplicationException(LocalizationProvider.GetString("ERR_UnknownPropertyBeingValidated"));
            }
            // Raised after every check because the bit just updated feeds the Apply button's
            // state.
            RaisePropertyChanged("ApplyButton_IsEnabled");

            // Writes a tab-separated validation trace with the property name and the resulting
            // error text.
            Messages.Log(ENUM_Log.validation, DateTime.Now.ToString("o") + "\t" + "ViewModelNetworkSetup.cs" + "\t" + "xaml" + "\t" + "*" + "\t" + "ViewModelNetworkSetup" + "\t" + "getValidationError" + "\t" + "VAL" + "\t" + DateTime.Now.Ticks.ToString().Substring(7) + "\t" + "Property: " + propertyName + "\t" + "ValidationError: " + error);
            return error;
        }

        public bool MoveFocusOnEnterKey
        {
            get { return _moveFocusOnEnterKey; }
            set
            {
                SetProperty(
                    () => { return _moveFocusOnEnterKey == value; },
                    () => { _moveFocusOnEnterKey = value; },
                    "MoveFocusOnEnterKey");
            }
        }

        public TabsCommonProperties CommonProperties
        {
            get { return _commonProperties; }
            set
            {
                SetProperty(
                    () => { return _commonProperties == value; },
                    () => { _commonProperties = value; },
                    "CommonProperties");
            }
        }

        /// <summary>
        /// True only when no wired validation bit is set, at least one _isChanged bit is set, and
        /// no session is active. Every change bit counts, SsidList included.
        /// </summary>
        public bool ApplyButton_IsEnabled
        {
            get
            {
                if (((_isInvalid & (EnumIsInvalid.EthIP | EnumIsInvalid.EthGateway | EnumIsInvalid.EthMask | EnumIsInvalid.EthDns)) == 0) && (!_isChanged.Equals(EnumIsChanged.None))
                   && !CommonProperties.SessionActivity.Equals(ENUM_SessionActivity.active))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Turning Ethernet on or off. The change bit compares against the device's
        /// interface_active, not the previous UI value.
        /// </summary>
        public bool EthInterface
        {

            get { return _isEthInterfaceActive; }
            set
            {
                SetProperty(
                        () => { return _isEthInterfaceActive == value; },
                        () => { _isEthInterfaceActive = value; },
                        "EthInterface");
                // Change is measured against the value the device last reported, not the previous
                // UI value. Before the wired read succeeds nothing counts as changed.
                if (_readEthInterfaceList == null || _isEthInterfaceActive.Equals(_readEthInterfaceList[0].interface_active))
                {
                    _isChanged &= ~EnumIsChanged.EthSwitchOn;
                }
                else
                {
                    _isChanged |= EnumIsChanged.EthSwitchOn;
                }
                // IP fields are read-only when the interface is off or the protocol is below
                // 4.1.0. Otherwise they follow DhcpActive, which still holds its old value when
                // updateEthIpAddresses calls this setter.
                if (_isEthInterfaceActive.Equals(false) || AppGlobalSettings.ProtocolVersions[0].IsLower(4, 1, 0))
                {
                    IsReadOnly_IPs = true;
                }
                else
                {
                    IsReadOnly_IPs = DhcpActive;
                }

                // Re-raising the four fields makes their bindings read them again and re-run
                // validation, which depends on the interface state.
                RaisePropertyChanged("EthIpAddress");
                RaisePropertyChanged("EthSubnetMask");
                RaisePropertyChanged("EthGateway");
                RaisePropertyChanged("EthDns");
                RaisePropertyChanged("ApplyButton_IsEnabled");
            }
        }

        /// <summary>
        /// On protocol 4.1.0 or later with Ethernet active, the IP fields become read-only exactly
        /// when DHCP is on; this is set before the new value is stored.
        /// </summary>
        public bool DhcpActive
        {
            get { return _dhcpActive; }
            set
            {
                if (_isFcpvMinimal_4_1_0)
                {
                    if (_isEthInterfaceActive == true)
                        IsReadOnly_IPs = value;
                }
                SetProperty(
                    () => { return _dhcpActive == value; },
                    () => { _dhcpActive = value; },
                    "DhcpActive");
                // The change bit compares against the device's dhcp flag, so turning DHCP off and
                // back on clears it again.
                if (_readEthInterfaceList == null || _dhcpActive == _readEthInterfaceList[0].network_config.dhcp)
                {
                    _isChanged &= ~EnumIsChanged.EthDhcp;
                }
                else
                {
                    _isChanged |= EnumIsChanged.EthDhcp;
                }

                // Re-raised so validation runs again: with DHCP on, all four wired invalid bits
                // clear; with it off, the typed values are checked.
                RaisePropertyChanged("EthIpAddress");
                RaisePropertyChanged("EthSubnetMask");
                RaisePropertyChanged("EthGateway");
                RaisePropertyChanged("EthDns");
                RaisePropertyChanged("ApplyButton_IsEnabled");
            }
        }

        public string EthIpAddress
        {
            get { return _ethNetworkIpConfig.ip; }
            set
            {
                SetProperty(
                    () => { return _ethNetworkIpConfig.ip == value; },
                    () => { _ethNetworkIpConfig.ip = value; },
                    "EthIpAddress");
                if (_readEthInterfaceList == null || _ethNetworkIpConfig.ip.Equals(_readEthInterfaceList[0].network_config.ip_config.ip))
                {
                    _isChanged &= ~EnumIsChanged.EthIP;
                }
                else
                {
                    _isChanged |= EnumIsChanged.EthIP;
                }
                RaisePropertyChanged("ApplyButton_IsEnabled");
            }
        }
        /// <summary>
        /// Same baseline comparison as EthIpAddress, against the device's subnet mask.
        /// </summary>
        public string EthSubnetMask
        {
            get { return _ethNetworkIpConfig.subnetmask; }
            set
            {
                SetProperty(
                    () => { return _ethNetworkIpConfig.subnetmask == value; },
                    () => { _ethNetworkIpConfig.subnetmask = value; },
                    "EthSubnetMask");
                if (_readEthInterfaceList == null || _ethNetworkIpConfig.subnetmask.Equals(_readEthInterfaceList[0].network_config.ip_config.subnetmask))
                {
                    _isChanged &= ~EnumIsChanged.EthMask;
                }
                else
                {
                    _isChanged |= EnumIsChanged.EthMask;
                }
                RaisePropertyChanged("ApplyButton_IsEnabled");
            }
        }
        /// <summary>
        /// Same baseline comparison as EthIpAddress, against the device's default route.
        /// </summary>
        public string EthGateway
        {
            get { return _ethNetworkIpConfig.default_route; }
            set
            {
                SetProperty(
                    () => { return _ethNetworkIpConfig.default_route == value; },
                    () => { _ethNetworkIpConfig.default_route = value; },
                    "EthGateway");
                if (_readEthInterfaceList == null || _ethNetworkIpConfig.default_route.Equals(_readEthInterfaceList[0].network_config.ip_config.default_route))
                {
                    _isChanged &= ~EnumIsChanged.EthGateway;
                }
                else
                {
                    _isChanged |= EnumIsChanged.EthGateway;
                }
                RaisePropertyChanged("ApplyButton_IsEnabled");
            }
        }

        public string EthDns
        {
            get { return _ethDns; }
            set
            {
                SetProperty(
                    () => { return _ethDns == value; },
                    () => { _ethDns = value; },
                    "EthDns");
                if (_readEthInterfaceList != null && isDnsListChanged() == true)
                {
                    _isChanged |= EnumIsChanged.EthDns;
                }
                else
                {
                    _isChanged &= ~EnumIsChanged.EthDns;
                }
                RaisePropertyChanged("ApplyButton_IsEnabled");
            }
        }

        #region WIFI Client Settings

        /// <summary>
        /// The hotspot group box's enabled state depends on this value, so it is re-raised whenever
        /// SetProperty reports a change.
        /// </summary>
        public bool IsEnabled_WiFiClientGroupBox
        {
            get { return _isEnabledWifiClientGroupBox; }
            set
            {
                if (SetProperty(ref _isEnabledWifiClientGroupBox, value))
                {
                    this.RaisePropertyChanged(nameof(IsEnabled_WiFiApHotspotGroupBox));
                }
            }
        }

        /// <summary>
        /// Both dependent properties are re-raised on every assignment, even when the same list is
        /// set again.
        /// </summary>
        public List<NetworkWirelessInterface> WiFiApHotspotInterfaces
        {
            get { return _wiFiApHotspotInterfaces; }
            set
            {
                SetProperty(ref _wiFiApHotspotInterfaces, value);

                this.RaisePropertyChanged(nameof(IsEnabled_WiFiApHotspotGroupBox));
                this.RaisePropertyChanged(nameof(WiFiApHotspotTitle));
            }
        }

        /// <summary>
        /// Works out to: client group enabled, or any hotspot interface active. The hotspot group
        /// can therefore stay usable when no station client exists.
        /// </summary>
        public bool IsEnabled_WiFiApHotspotGroupBox
        {
            get
            {
                if (!_isEnabledWifiClientGroupBox && (WiFiApHotspotInterfaces.Any(i => i.interface_active == true)))
                {
                    return true;
                }
                else
                {
                    return _isEnabledWifiClientGroupBox;
                }
            }
        }

        /// <summary>
        /// With the first interface's SSID "PQ-AP", the title reads "&lt;header&gt;: PQ-AP". A
        /// missing interface, config or SSID gives the header alone.
        /// </summary>
        public string WiFiApHotspotTitle
        {
            get
            {
                var headerTitle = Resources.VIEW_WiFiAP;
                var ssidName = WiFiApHotspotInterfaces.Select(i => i?.accesspoint_config?.ssid).FirstOrDefault();

                if (!string.IsNullOrWhiteSpace(ssidName))
                {
                    return $"{headerTitle}: {ssidName}";
                }

                return headerTitle;
            }
        }

        /// <summary>
        /// Setting this sends the PUT to the device first and stores the value only afterwards.
        /// Code that only wants to mirror device state writes the backing field directly, as
        /// UpdateWifiClientGUI does.
        /// </summary>
        public bool WiFiStationInterfaceActive
        {
            get { return _isWifiStationClientInterfaceActive; }
            set
            {

                bool success = sendWifiConfigureCommand(value);
                // On success with true, the SSID controls unlock and the station client is read
                // again without waiting, which then fills the SSID list.
                if (success && value)
                {
                    enableSelectingSSID();
                    getWifiStationClient();
                }
                else if (success && !value)
                {
                    CleanWifiClientGUI();
                }
                else
                {
                    // On failure the value flips back to the old state, and the SSID controls are
                    // set to match it before storing.
                    value = !value; // no success, back to original value
                    if (value)
                        enableSelectingSSID();
                    else
                        disableSelectingSSID();
                }

                SetProperty(
                    () => { return _isWifiStationClientInterfaceActive == value; },
                    () => { _isWifiStationClientInterfaceActive = value; },
                    "WiFiStationInterfaceActive");
            }
        }

        /// <summary>
        /// Needs a pending change (any _isChanged bit, wired edits included) or an empty WiFi IP,
        /// plus a selected SSID and a clear WifiConnect bit. Selecting the already connected SSID,
        /// which has an IP, leaves it disabled unless another bit is set.
        /// </summary>
        public bool IsEnabled_ConnectButton
        {
            get
            {
                if ((!_isChanged.Equals(EnumIsChanged.None) || string.IsNullOrEmpty(_wlanIpConfig.ip))
                    && Property_SsidCollectionSelected != null
                    && (_isInvalid & EnumIsInvalid.WifiConnect) == 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// Locked while the WifiComboBox bit is set, meaning the station interface is off or its
        /// toggle failed.
        /// </summary>
        public bool IsEnabled_SsidComboBox
        {
            get
            {
                if ((_isInvalid & EnumIsInvalid.WifiComboBox) == 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// The setter raises no notification; the code here only changes the collection's contents.
        /// </summary>
        public ObservableCollection<string> WifiSecurityCollection
        {
            get { return _wifiSecurityCollection; }
            set { _wifiSecurityCollection = value; }
        }
        /// <summary>
        /// The collection is changed in place, and the SsidCollection notification is raised by
        /// name in getWifiClientSsidList.
        /// </summary>
        public ObservableCollection<NetworkWireless> SsidCollection
        {
            get { return _SSID_Collection; }
            set { _SSID_Collection = value; }
        }

        /// <summary>
        /// A null selection is ignored, but the Connect button state is still re-raised.
        /// </summary>
        public NetworkWireless Property_SsidCollectionSelected
        {
            get { return _selectedSSID; }
            set
            {
                if (value != null)
                {
                    // The hidden entry unlocks the SSID text box and marks a pending change with
                    // blank addresses; the connected-SSID check below can still override this.
                    if (value.Equals(_hiddenSSID))
                    {
                        Property_EnabledHiddenTextBox = true;
                        _isChanged |= EnumIsChanged.SsidList;
                        clearWifiIpAddresses();
                    }
                    else
                    {
                        Property_EnabledHiddenTextBox = false;
                    }

                    // Re-selecting the SSID the device is connected to restores the connected
                    // status and its addresses and clears the SsidList bit. Any other SSID marks a
                    // pending connect with blank addresses.
                    if (value.ssid.Equals(_networkSetup.ConnectedSSID))
                    {
                        _networkSetup.ConnectionStatus = ENUM_ConnectionStatus.connected;
                        _isChanged &= ~EnumIsChanged.SsidList;
                        updateWifiIpAddresses();
                    }
                    else
                    {
                        _networkSetup.ConnectionStatus = ENUM_ConnectionStatus.disconnected;
                        _isChanged |= EnumIsChanged.SsidList;
                        clearWifiIpAddresses();
                    }

                    SetProperty(
                        () => { return _selectedSSID == value; },
                        () => { _selectedSSID = value; },
                        "Property_SsidCollectionSelected");
                }
                RaisePropertyChanged("IsEnabled_ConnectButton");
            }
        }

        public WiFiNetworkData Property_networkSetup
        {
            get { return _networkSetup; }
            set
            {
                SetProperty(
                    () => { return _networkSetup == value; },
                    () => { _networkSetup = value; },
                    "Property_networkSetup");
            }
        }

        /// <summary>
        /// Enables the text box for typing a hidden SSID; set only by the SSID selection setter.
        /// </summary>
        public bool Property_EnabledHiddenTextBox
        {
            get { return _enabledHiddenTextBox; }
            set
            {
                SetProperty(
                    () => { return _enabledHiddenTextBox == value; },
                    () => { _enabledHiddenTextBox = value; },
                    "Property_EnabledHiddenTextBox");
            }
        }
        #endregion

        #region FC Status
        /// <summary>
        /// Starts Hidden and is shown only when a cloud status read succeeds.
        /// </summary>
        public Visibility VisibilityFcStatus
        {
            get { return _visibilityFcStatus; }
            set
            {
                SetProperty(
                    () => { return _visibilityFcStatus == value; },
                    () => { _visibilityFcStatus = value; },
                    "VisibilityFcStatus");
            }
        }
        #endregion

        /// <summary>
        /// Enables or disables the ethernet checkbox (active/inactive) used at network settings.
        /// </summary>
        public bool IsEnabled_EthInterface
        {
            get { return _isEnabledEtInterface; }
            set
            {
                SetProperty(
                    () => { return _isEnabledEtInterface == value; },
                    () => { _isEnabledEtInterface = value; },
                    "IsEnabled_EthInterface");
            }
        }

        /// <summary>
        /// Enables or disables the wifi station client checkbox (active/inactive) used at network settings.
        /// </summary>
        public bool IsEnabled_WiFiStationInterfaceActive
        {
            get { return _isEnabledWifiStationClientInterface; }
            set
            {
                SetProperty(
                    () => { return _isEnabledWifiStationClientInterface == value; },
                    () => { _isEnabledWifiStationClientInterface = value; },
                    "IsEnabled_WiFiStationInterfaceActive");
            }
        }

        /// <summary>
        /// Enables or disables the DHCP checkbox (active/inactive) used at network settings.
        /// </summary>
        public bool IsEnabled_Dhcp
        {
            get { return _isEnabledDhcpCheckBox; }
            set
            {
                SetProperty(
                    () => { return _isEnabledDhcpCheckBox == value; },
                    () => { _isEnabledDhcpCheckBox = value; },
                    "IsEnabled_Dhcp");
            }
        }

        /// <summary>
        /// Bound to the wired IP text boxes; set by the constructor, EthInterface and DhcpActive.
        /// </summary>
        public bool IsReadOnly_IPs
        {
            get { return _isIPsReadOnly; }
            set
            {
                SetProperty(
                    () => { return _isIPsReadOnly == value; },
                    () => { _isIPsReadOnly = value; },
                    "IsReadOnly_IPs");
            }
        }

        /// <summary>
        /// Resets the WiFi client controls when the interface is off or has no IP setup. The
        /// selection field is nulled directly so the setter's status and change-bit logic does not
        /// run.
        /// </summary>
        private void CleanWifiClientGUI()
        {
            disableSelectingSSID();
            clearWifiIpAddresses();
            _selectedSSID = null;
            RaisePropertyChanged("Property_SsidCollectionSelected");
        }

        /// <summary>
        /// Sets the two lock bits so the Connect button and the SSID combo report disabled.
        /// </summary>
        private void disableSelectingSSID()
        {
            _isInvalid |= EnumIsInvalid.WifiConnect;
            _isInvalid |= EnumIsInvalid.WifiComboBox;
            RaisePropertyChanged("IsEnabled_ConnectButton");
            RaisePropertyChanged("IsEnabled_SsidComboBox");

        }
        /// <summary>
        /// Clears the two lock bits; the Connect button may still stay disabled by its other
        /// conditions.
        /// </summary>
        private void enableSelectingSSID()
        {
            _isInvalid &= ~EnumIsInvalid.WifiConnect;
            _isInvalid &= ~EnumIsInvalid.WifiComboBox;
            RaisePropertyChanged("IsEnabled_ConnectButton");
            RaisePropertyChanged("IsEnabled_SsidComboBox");

        }

        /// <summary>
        /// Reports a change if any typed entry is missing from the device's list, or if the entry
        /// counts differ. It needs _ethDns and the baseline to be non-null; the EthDns setter
        /// checks the baseline.
        /// </summary>
        private bool isDnsListChanged()
        {
            bool isChanged = false;
            foreach (string dnsEntry in _ethDns.Split(_dnsIpSeparators, StringSplitOptions.RemoveEmptyEntries))
            {
                if (!_readEthInterfaceList[0].network_config.dns.Contains(dnsEntry))
                {
                    isChanged = true;
                    break;
                }
            }

            if (_readEthInterfaceList[0].network_config.dns.Count != _ethDns.Split(_dnsIpSeparators, StringSplitOptions.RemoveEmptyEntries).Length)
            {
                isChanged = true;
            }

            return isChanged;
        }

        /// <summary>
        /// Reads cloud/status. On success it shows the FC status and sets the connection status
        /// from mqtt_connected. The network type comes from whether the interface name contains
        /// "eth" or "wlan".
        /// </summary>
        private async void getNetworkInterfaceUsedByCloud()
        {
            if (AppGlobalSettings.DisabledConnection)
            {
                return;
            }

            try
            {
                var taskCloudStatus = _connection.SendCommand("cloud/status", ENUM_HttpMethod.GET);
                await taskCloudStatus;

                ConnectionCommandResult result = taskCloudStatus.Result;
                if (result.Success)
                {
                    CloudStatus jsonCloudStatus = JsonSerializer.Deserialize<CloudStatus>(result.ReturnedContent, JsonDeserializeOptions.Options);

                    VisibilityFcStatus = Visibility.Visible; // FC supported

                    if (jsonCloudStatus.mqtt_connected == true)
                    {
                        Property_networkSetup.ConnectionStatus = ENUM_ConnectionStatus.connected;
                    }
                    else
                    {
                        Property_networkSetup.ConnectionStatus = ENUM_ConnectionStatus.disconnected;
                    }
                    if (jsonCloudStatus.connection_interface != null)
                    {
                        if (jsonCloudStatus.connection_interface.Contains("eth"))
                        {
                            Property_networkSetup.SelectedNetwork = ENUM_NetworkType.Ethernet;
                        }
                        else if (jsonCloudStatus.connection_interface.Contains("wlan"))
                        {
                            Property_networkSetup.SelectedNetwork = ENUM_NetworkType.WiFi;
                        }
                        else
                        {
                            Property_networkSetup.SelectedNetwork = ENUM_NetworkType.None;
                        }

                    }
                }
                else
                {
                    ErrorMessage jsonErrorMessage = JsonSerializer.Deserialize<ErrorMessage>(result.ReturnedContent, JsonDeserializeOptions.Options);
                    // These error codes mean the device has no cloud support, so the status
                    // control is hidden without a message; any other error is shown.
                    if ((jsonErrorMessage.error_code.Equals("invalid_request")) || (jsonErrorMessage.error_code.Equals("not_implemented")) || (jsonErrorMessage.error_code.Equals("cloud_config_not_supported")))
                    {
                        VisibilityFcStatus = Visibility.Hidden;
                    }
                    else
                    {
                        Messages.Show(jsonErrorMessage, "WCAP_GetNetworkConnectionType", false, result.FormatedJsonReturnedContent);
                    }
                }
            }
            catch (Exception exception)
            {
                Messages.Show(exception, "WCAP_GetNetworkConnectionType");
            }
        }

        /// <summary>
        /// The station client read runs first, so the client group box state is settled before the
        /// hotspot list re-raises the hotspot group box.
        /// </summary>
        private async Task CheckWifiAvailability()
        {
            await getWifiStationClient();
            await CheckWifiApHotspotAvailability();
        }

        /// <summary>
        /// Every failure path (offline mode, unsuccessful reply or exception) sets an empty list.
        /// The dependent getters always get a list, and failures are only logged.
        /// </summary>
        private async Task CheckWifiApHotspotAvailability()
        {
            try
            {
                if (AppGlobalSettings.DisabledConnection)
                {
                    WiFiApHotspotInterfaces = new List<NetworkWirelessInterface>();
                    return;
                }

                var result = await _connection.SendCommand("network/wifi/ap-hotspot", ENUM_HttpMethod.GET);

                if (!result.Success)
                {
                    WiFiApHotspotInterfaces = new List<NetworkWirelessInterface>();
                    return;
                }

                WiFiApHotspotInterfaces = JsonSerializer.Deserialize<List<NetworkWirelessInterface>>(result.ReturnedContent, JsonDeserializeOptions.Options);
            }
            catch (Exception ex)
            {
                Messages.Log(ENUM_Log.error, $"CheckWifiHotspotAvailability failed: {ex}");
                WiFiApHotspotInterfaces = new List<NetworkWirelessInterface>();
            }
        }

        /// <summary>
        /// Returns a task, but most callers here do not await it. Errors from the device are shown
        /// to the user rather than thrown.
        /// </summary>
        private async Task getWifiStationClient()
        {
            if (AppGlobalSettings.DisabledConnection)
            {
                return;
            }

            try
            {
                var taskStationClient = _connection.SendCommand("network/wifi/station-client", ENUM_HttpMethod.GET);
                await taskStationClient;

                ConnectionCommandResult result = taskStationClient.Result;
                if (result.Success)
                {
                    // The list is stored before UpdateWifiClientGUI runs, which reads element 0.
                    _wifiStationClientList = JsonSerializer.Deserialize<List<NetworkWifiStationClient>>(result.ReturnedContent, JsonDeserializeOptions.Options);
                    UpdateWifiClientGUI();
                }
                else
                {
                    ErrorMessage jsonErrorMessage = JsonSerializer.Deserialize<ErrorMessage>(result.ReturnedContent, JsonDeserializeOptions.Options);
                    Messages.Show(jsonErrorMessage, "WCAP_GetWifiStationClient", false, result.FormatedJsonReturnedContent);
                }
            }
            catch (Exception exception)
            {
                Messages.Show(exception, "WCAP_GetWifiStationClient");
            }
        }

        /// <summary>
        /// Mirrors the station client read into the WiFi controls. Backing fields are written
        /// directly so the WiFiStationInterfaceActive setter does not send a PUT back to the
        /// device; the final notification makes the checkbox show the device state.
        /// </summary>
        private void UpdateWifiClientGUI()
        {
            if ((_wifiStationClientList != null) && (_wifiStationClientList.Count > 0))
            {
                IsEnabled_WiFiClientGroupBox = true;
                _isWifiStationClientInterfaceActive = _wifiStationClientList[0].interface_active;
                _wifiStationClientInterfaceName = _wifiStationClientList[0].interface_name;
                // Only an active interface with an IP setup is shown as connected. It then adopts
                // the device's ip_config and SSID and starts the SSID list read without waiting.
                if (_wifiStationClientList[0].network_config.ip_config != null && _wifiStationClientList[0].interface_active)
                {
                    _wlanIpConfig = _wifiStationClientList[0].network_config.ip_config;
                    Property_networkSetup.ConnectedSSID = _wifiStationClientList[0].wifi_client.ssid;
                    updateWifiIpAddresses();
                    getWifiClientSsidList();
                }
                else
                {
                    CleanWifiClientGUI();
                }
            }
            else
            {
                // An empty or missing list means no station client is present, so the whole client
                // group is disabled.
                _isWifiStationClientInterfaceActive = false;
                IsEnabled_WiFiClientGroupBox = false;
            }
            RaisePropertyChanged("WiFiStationInterfaceActive");
        }

        /// <summary>
        /// Goes through the selection setter so the connection status, change bit and addresses
        /// update as if the user picked the entry; only the first matching SSID is taken.
        /// </summary>
        private void trySelectRightComboboxItem(NetworkWifiStationClient stationClient)
        {
            if (stationClient.interface_active == true)
            {
                foreach (NetworkWireless item in _SSID_Collection)
                {
                    if (stationClient.wifi_client.ssid.Equals(item.ssid))
                    {
                        Property_SsidCollectionSelected = item;
                        _networkWifiAccessPoint = item;
                        break;
                    }
                }
            }
        }

        private async void getWifiClientSsidList()
        {
            if (AppGlobalSettings.DisabledConnection)
            {
                return;
            }

            try
            {
                var taskSsidList = _connection.SendCommand("network/wifi/station-client/ssid-list", ENUM_HttpMethod.GET);
                await taskSsidList;

                ConnectionCommandResult result = taskSsidList.Result;
                if (result.Success)
                {
                    List<NetworkWireless> ssidList = JsonSerializer.Deserialize<List<NetworkWireless>>(result.ReturnedContent, JsonDeserializeOptions.Options);
                    // An empty or null reply leaves the previous list in place.
                    if (ssidList != null && ssidList.Count > 0)
                    {
                        // Removes from the end down to index 1, keeping the hidden entry at index
                        // 0. With Count 4, indexes 3, 2 and 1 are removed.
                        for (int index = _SSID_Collection.Count; index > 1; index--)
                        {
                            _SSID_Collection.RemoveAt(index - 1);
                        }
                        foreach (var sList in ssidList)
                        {
                            _SSID_Collection.Add(sList);
                        }
                    }
                    // Relies on the station client list stored by getWifiStationClient before this
                    // read started.
                    trySelectRightComboboxItem(_wifiStationClientList[0]);
                }
                else
                {
                    ErrorMessage jsonErrorMessage = JsonSerializer.Deserialize<ErrorMessage>(result.ReturnedContent, JsonDeserializeOptions.Options);
                    Messages.Show(jsonErrorMessage, "WCAP_GetSsidList", false, result.FormatedJsonReturnedContent);
                }
            }
            catch (Exception exception)
            {
                Messages.Show(exception, "WCAP_GetSsidList");
            }
            finally
            {
                RaisePropertyChanged("SsidCollection");
                RaisePropertyChanged("IsEnabled_ConnectButton");
                RaisePropertyChanged("IsEnabled_SsidComboBox");
            }
        }

        /// <summary>
        /// Fills the wired baseline. It is stored before updateEthIpAddresses runs its setters, so
        /// each field matches the baseline and its change bit clears.
        /// </summary>
        private async void getEthNetworkInterfaceList()
        {
            if (AppGlobalSettings.DisabledConnection)
            {
                return;
            }

            try
            {
                var taskEthList = _connection.SendCommand("network/ethernet", ENUM_HttpMethod.GET);
                await taskEthList;

                ConnectionCommandResult result = taskEthList.Result;
                if (result.Success)
                {
                    _readEthInterfaceList = JsonSerializer.Deserialize<List<NetworkWiredInterface>>(result.ReturnedContent, JsonDeserializeOptions.Options);
                    updateEthIpAddresses();
                }
                else
                {
                    ErrorMessage jsonErrorMessage = JsonSerializer.Deserialize<ErrorMessage>(result.ReturnedContent, JsonDeserializeOptions.Options);
                    Messages.Show(jsonErrorMessage, "WCAP_GetEthernetNetwork", false, result.FormatedJsonReturnedContent);
                }
            }
            catch (Exception exception)
            {
                Messages.Show(exception, "WCAP_GetEthernetNetwork");
            }
        }

        /// <summary>
        /// Sends only the interface name and active flag with a blocking PUT. It repeats as long as
        /// Messages.Show returns true for the reported error, and returns true only when a send
        /// succeeds.
        /// </summary>
        private bool sendWifiConfigureCommand(bool isWifiStationClientInterfaceActive)
        {
            try
            {
                List<NetworkWifiStationClient> wifiStationClientList = new List<NetworkWifiStationClient> {
                    new NetworkWifiStationClient()
                };
                wifiStationClientList[0].interface_name = _wifiStationClientInterfaceName;
                wifiStationClientList[0].interface_active = isWifiStationClientInterfaceActive;
                string jsonStringCommand = JsonSerializer.Serialize(wifiStationClientList);

                bool tryAgain = true;
                while (tryAgain == true)
                {
                    // The wait cursor covers each attempt and is reset after it, and also on an
                    // exception.
                    Mouse.OverrideCursor = Cursors.Wait;
                    ConnectionCommandResult result = _connection.SendCommandSync("network/wifi/station-client", ENUM_HttpMethod.PUT,
                                                                                    jsonStringCommand, AppGlobalSettings.AppRegistryEntries.ConnectionTimeOutNetConfig,
                                                                                    ENUM_ContentType.JSON);
                    Mouse.OverrideCursor = null;

                    if (result.Success)
                    {
                        tryAgain = false;
                        return true;
                    }
                    else
                    {
                        ErrorMessage jsonErrorMessage = JsonSerializer.Deserialize<ErrorMessage>(result.ReturnedContent, JsonDeserializeOptions.Options);
                        tryAgain = Messages.Show(jsonErrorMessage, "WCAP_SendWifiConfiguration", true, result.FormatedJsonReturnedContent);
                    }
                }
            }
            catch (Exception exception)
            {
                Mouse.OverrideCursor = null;
                Messages.Show(exception, "WCAP_SendWifiConfiguration");
            }

            return false;
        }

        /// <summary>
        /// Builds the PUT body for the wired interface from the current UI values plus the
        /// baseline's interface name and protocol. It needs _readEthInterfaceList to be filled; any
        /// exception is caught and shown.
        /// </summary>
        private void sendEthConfigureCommand()
        {
            if (AppGlobalSettings.DisabledConnection)
            {
                return;
            }

            try
            {
                List<NetworkWiredInterface> ethInterfaceList = new();
                NetworkWiredInterface ethInterface = new();

                ethInterface.interface_active = _isEthInterfaceActive;
                ethInterface.interface_name = _readEthInterfaceList[0].interface_name;
                // With the interface off, only name and active flag are sent; with DHCP on, no
                // addresses or DNS are sent.
                if (_isEthInterfaceActive == true)
                {
                    ethInterface.network_config = new NetworkConfig();
                    ethInterface.network_config.protocol = _readEthInterfaceList[0].network_config.protocol;
                    ethInterface.network_config.dhcp = _dhcpActive;
                    if (_dhcpActive == false)
                    {
                        ethInterface.network_config.ip_config = new IpConfig();

                        ethInterface.network_config.dns = new List<string>();
                        foreach (string dnsItem in _ethDns.Split(_dnsIpSeparators, StringSplitOptions.RemoveEmptyEntries))
                        {
                            ethInterface.network_config.dns.Add(dnsItem);
                        }

                        ethInterface.network_config.ip_config.ip = _ethNetworkIpConfig.ip;
                        ethInterface.network_config.ip_config.subnetmask = _ethNetworkIpConfig.subnetmask;
                        ethInterface.network_config.ip_config.default_route = _ethNetworkIpConfig.default_route;
                    }
                }

                ethInterfaceList.Add(ethInterface);

                string jsonStringCommand = JsonSerializer.Serialize(ethInterfaceList);

                bool tryAgain = true;
                while (tryAgain == true)
                {
                    Mouse.OverrideCursor = Cursors.Wait;
                    ConnectionCommandResult result = _connection.SendCommandSync("network/ethernet", ENUM_HttpMethod.PUT,
                                                                                    jsonStringCommand, AppGlobalSettings.AppRegistryEntries.ConnectionTimeOutNetConfig,
                                                                                    ENUM_ContentType.JSON);
                    Mouse.OverrideCursor = null;

                    if (result.Success)
                    {
                        tryAgain = false;
                        // The device's reply becomes the new baseline, and refreshing the fields
                        // from it clears the change bits and disables Apply.
                        _readEthInterfaceList = JsonSerializer.Deserialize<List<NetworkWiredInterface>>(result.ReturnedContent, JsonDeserializeOptions.Options);
                        updateEthIpAddresses();
                    }
                    else
                    {
                        ErrorMessage jsonErrorMessage = JsonSerializer.Deserialize<ErrorMessage>(result.ReturnedContent, JsonDeserializeOptions.Options);
                        // Retries with the same body while Messages.Show returns true for the
                        // reported error.
                        tryAgain = Messages.Show(jsonErrorMessage, "WCAP_GetEthernetConfiguration", true, result.FormatedJsonReturnedContent);
                    }
                }
            }
            catch (Exception exception)
            {
                Mouse.OverrideCursor = null;
                Messages.Show(exception, "WCAP_GetEthernetConfiguration");
            }
        }

        /// <summary>
        /// The loop body runs at most once because of the break statements. If the station client
        /// is already connected, only _wifiInterface is set and the WiFi addresses are left alone.
        /// </summary>
        private async void getWirelessNetworkHotspots()
        {
            if (AppGlobalSettings.DisabledConnection)
            {
                return;
            }

            try
            {
                var taskApHotspot = _connection.SendCommand("network/wifi/ap-hotspot", ENUM_HttpMethod.GET);
                await taskApHotspot;

                ConnectionCommandResult result = taskApHotspot.Result;
                if (result.Success)
                {
                    List<NetworkWirelessInterface> wifiInterfaceList = JsonSerializer.Deserialize<List<NetworkWirelessInterface>>(result.ReturnedContent, JsonDeserializeOptions.Options);

                    foreach (NetworkWirelessInterface wifiInterface in wifiInterfaceList)
                    {
                        _wifiInterface = wifiInterface;
                        if (_wifiStationClientList != null && _wifiStationClientList.Count > 0 && _wifiStationClientList[0].connected)
                            break;
                        // Takes the first interface's IP setup, which is the same element as
                        // wifiInterface on this single pass.
                        _wlanIpConfig = wifiInterfaceList[0].network_config.ip_config; //IF there will be more AP interfaces than one, this section must be updated! - we read just seting for device w/o FC configurated
                        if (_wlanIpConfig.ip.Length > 6)
                        {
                            Property_networkSetup.ConnectionStatus = ENUM_ConnectionStatus.connected;
                            Property_networkSetup.ConnectedSSID = wifiInterface.accesspoint_config.ssid;
                        }
                        else
                        {
                            Property_networkSetup.ConnectionStatus = ENUM_ConnectionStatus.disconnected;
                        }
                        break;
                    }
                }
                else
                {
                    ErrorMessage jsonErrorMessage = JsonSerializer.Deserialize<ErrorMessage>(result.ReturnedContent, JsonDeserializeOptions.Options);
                    Messages.Show(jsonErrorMessage, "WCAP_GetHotspotConfiguration", false, result.FormatedJsonReturnedContent);
                }
            }
            catch (Exception exception)
            {
                Messages.Show(exception, "WCAP_GetHotspotConfiguration");
            }
        }

        /// <summary>
        /// Shows the WiFi addresses only while the station client reports connected; otherwise it
        /// blanks them while _wifiDhcpActive is true.
        /// </summary>
        private void updateWifiIpAddresses()
        {
            if (_wifiStationClientList != null &&
                                _wifiStationClientList.Count > 0 &&
                                _wifiStationClientList[0].connected)
            {
                Property_networkSetup.WifiIpAddress = _wlanIpConfig.ip;
                Property_networkSetup.WifiSubnetMask = _wlanIpConfig.subnetmask;
                Property_networkSetup.WifiGateway = _wlanIpConfig.default_route;
            }
            else
            {
                if (_wifiDhcpActive == true)
                {
                    Property_networkSetup.WifiIpAddress = "";
                    Property_networkSetup.WifiSubnetMask = "";
                    Property_networkSetup.WifiGateway = "";
                }
            }
        }

        /// <summary>
        /// Copies the baseline into the UI through the public setters, so change bits, validation
        /// and notifications all update. A missing list or network_config leaves the fields as they
        /// are.
        /// </summary>
        private void updateEthIpAddresses()
        {
            if (_readEthInterfaceList != null &&
                _readEthInterfaceList.Count > 0 &&
                _readEthInterfaceList[0].network_config != null)
            {
                EthIpAddress = _readEthInterfaceList[0].network_config.ip_config.ip;
                EthSubnetMask = _readEthInterfaceList[0].network_config.ip_config.subnetmask;
                EthGateway = _readEthInterfaceList[0].network_config.ip_config.default_route;
                string dnsList = "";
                foreach (string dns in _readEthInterfaceList[0].network_config.dns)
                {
                    if (!string.IsNullOrEmpty(dnsList))
                        dnsList += " ";
                    dnsList += dns;
                }
                EthDns = dnsList;

                // EthInterface is set before DhcpActive so that DhcpActive's read-only rule sees
                // the final interface state.
                EthInterface = _readEthInterfaceList[0].interface_active;
                DhcpActive = _readEthInterfaceList[0].network_config.dhcp;
            }
        }

        /// <summary>
        /// Blanks the three WiFi address fields of the shared WiFiNetworkData.
        /// </summary>
        private void clearWifiIpAddresses()
        {
            Property_networkSetup.WifiIpAddress = "";
            Property_networkSetup.WifiSubnetMask = "";
            Property_networkSetup.WifiGateway = "";
        }

        #region RelayCommand Functions
        /// <summary>
        /// Opens the WiFi login dialog modally. The network data and station client list are passed
        /// by ref, and the station client is read again after the dialog closes.
        /// </summary>
        private void OpenWifiConnectDialogCommand(object parameter)
        {
            try
            {
                // Addresses are blanked before the dialog opens; the station client read
                // afterwards fills them again if the device reports a connection.
                clearWifiIpAddresses();
                WifiLogin wifiDlg = new WifiLogin();
                ViewModelWifiLogin wifiViewModel = new ViewModelWifiLogin(ref _networkSetup, ref _wifiStationClientList, _selectedSSID, _connection);
                wifiDlg.DataContext = wifiViewModel;
                wifiDlg.Owner = Application.Current.MainWindow;
                wifiDlg.ShowDialog();
                wifiDlg.Close();
                getWifiStationClient();
            }
            catch (Exception exception)
            {
                Messages.Show(exception, "WCAP_WiFiPasswdDlg");
            }
        }

        /// <summary>
        /// Opens the change-password dialog modally, passing the hotspot interface, connection and
        /// shared properties by ref.
        /// </summary>
        private void ChangeWifiPassword(object parameter)
        {
            try
            {
                ChangeWifiPasswd wifiChngDlg = new ChangeWifiPasswd();
                ViewModelChangeWifiPasswd wifiChngViewModel = new ViewModelChangeWifiPasswd(ref _wifiInterface, ref _connection, ref _commonProperties);
                wifiChngDlg.DataContext = wifiChngViewModel;
                DialogOwnerTracker.ShowDialog(wifiChngDlg);
                wifiChngDlg.Close();
            }
            catch (Exception exception)
            {
                Messages.Show(exception, "WCAP_WiFiPasswdDlg");
            }
        }

        public RelayCommand Apply_Command { get; set; }

        /// <summary>
        /// Apply sends only the wired setup; WiFi changes go through the station toggle and the
        /// connect dialog.
        /// </summary>
        private void applyCommand(object parameter)
        {
            sendEthConfigureCommand();
        }
        #endregion
    }
}

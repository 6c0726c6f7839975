/*
 * Runs the WiFi login dialog: it shows the chosen network's SSID, fills a security combo box from
 * that access point or from the full global list, collects a password through a child password
 * view model, and sends the resulting station-client settings to the device. The constructor seeds
 * the SSID and its editability, then wires the password callback and builds the security list. The
 * login command checks the length flags kept by the password callback, then calls
 * sendWifiConfigureCommand, which issues a PUT and offers retries on failure. DialogResult is set
 * to true on success and to false on cancel.
 */
using Selmetra.PQSetup.Commands;
using Selmetra.PQSetup.Helpers;
using Selmetra.PQSetup.Models;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Security;
using System.Text.Json;
using System.Windows;
using System.Windows.Input;
using RestApi = Selmetra.PQSetup.Models.RestApi;

namespace Selmetra.PQSetup.ViewModels;

internal class ViewModelWifiLogin : ExtendedINotifyPropertyChanged
{
    /// <summary>
    /// Holds the selected security mode and password; WifiSecuritySelected reads and writes it
    /// directly, and sendWifiConfigureCommand copies from it into the request.
    /// </summary>
    private WiFiNetworkData _networkSetup;
    private NetworkWireless _selectedSSID;
    private string _ssid;
    private ObservableCollection<string> _wifiSecurityCollection;
    private ViewModelPassword _passwordEdit;

    public ViewModelWifiLogin ViewModelWifiLoginDataContext { get; set; }
    public ViewModelPassword ViewModelPasswordDataContext { get; set; }
    public RelayCommand ButtonLogIn_Command { get; set; }
    public RelayCommand ButtonCancel_Command { get; set; }

    /// <summary>
    /// Only element 0 is edited before the whole list is serialized and sent.
    /// </summary>
    private List<NetworkWifiStationClient> _wifiStationClientList;
    private Connection _connection;

    public ViewModelWifiLogin(ref WiFiNetworkData networkSetup, ref List<NetworkWifiStationClient> wifiStationClientList, NetworkWireless selectedSSID, Connection connection)
    {
        _networkSetup = networkSetup;
        _wifiStationClientList = wifiStationClientList;
        _selectedSSID = selectedSSID;
        _connection = connection;
        // A hidden network lets the user type the SSID and, through updateSecurityComboBox, offers
        // every security mode, since the access point reports none for it.
        if (_selectedSSID.ssid.Equals(GlobalConst.HIDDEN_SSID))
        {
            SSID = _networkSetup.HiddenSSID;
            SSID_IsEnabled = true;
        }
        else
        {
            SSID = _selectedSSID.ssid;
            SSID_IsEnabled = false;
        }
        // The password view model must exist before updateSecurityComboBox, because setting
        // WifiSecuritySelected writes _passwordEdit.IsEnabledPwBox.
        _passwordEdit = new ViewModelPassword(securePassword);
        ViewModelPasswordDataContext = _passwordEdit;
        WifiSecurityCollection = new ObservableCollection<string>();
        // Must follow the SSID_IsEnabled assignment above, which decides whether the full list or
        // the access point's own list is loaded.
        updateSecurityComboBox();
        ButtonLogIn_Command = new RelayCommand(buttonLogIn);
        ButtonCancel_Command = new RelayCommand(buttonCancel);
        ViewModelWifiLoginDataContext = this;
        MoveFocusOnEnterKey = true;
    }
    #region Internal Vars

    private bool? _dialogResult;
    public bool? DialogResult
    {
        get { return _dialogResult; }
        set
        {
            Action setter = delegate
            {
                _dialogResult = value;
            };
            SetProperty(() => _dialogResult == value, setter, nameof(DialogResult));

        }
    }

    /// <summary>
    /// Both flags start false and are set only by securePassword, so a password box that is never
    /// edited passes both length checks in buttonLogIn.
    /// </summary>
    private bool _isPasswordShort;
    private bool _isPasswordLong;

    private bool _isEnabledSSID;

    private bool _moveFocusOnEnterKey;

    public bool MoveFocusOnEnterKey
    {
        get { return _moveFocusOnEnterKey; }
        set
        {
            Action setter = delegate
            {
                _moveFocusOnEnterKey = value;
            };
            SetProperty(() => _moveFocusOnEnterKey == value, setter, nameof(MoveFocusOnEnterKey));

        }
    }

    public ObservableCollection<string> WifiSecurityCollection
    {
        get { return _wifiSecurityCollection; }
        set
        {
            _wifiSecurityCollection = value;
        }
    }

    public string WifiSecuritySelected
    {
        get { return _networkSetup.WifiSecuritySelected; }
        set
        {
            // Choosing "NONE" disables the password box, which also stops buttonLogIn from
            // checking the length flags; value must not be null, because Equals is called on it.
            _passwordEdit.IsEnabledPwBox = !value.Equals("NONE");
            Action setter = delegate
            {
                _networkSetup.WifiSecuritySelected = value;
            };
            SetProperty(() => _networkSetup.WifiSecuritySelected == value, setter, nameof(WifiSecuritySelected));
        }
    }

    public bool SSID_IsEnabled
    {
        get { return _isEnabledSSID; }
        set
        {
            Action setter = delegate
            {
                _isEnabledSSID = value;
            };
            SetProperty(() => _isEnabledSSID == value, setter, nameof(SSID_IsEnabled));
        }
    }

    public string SSID
    {
        get { return _ssid; }
        set
        {
            Action setter = delegate
            {
                _ssid = value;
            };
            SetProperty(() => _ssid == value, setter, nameof(SSID));
        }
    }


    #endregion

    /// <summary>
    /// Send WiFi Configuration to the device
    /// </summary>
    private bool sendWifiConfigureCommand()
    {
        // Returns false with no message when connections are disabled or there is no station
        // client to configure.
        if (AppGlobalSettings.DisabledConnection || _wifiStationClientList == null || _wifiStationClientList.Count == 0)
        {
            return false;
        }
        try
        {
            // build data input model
            _wifiStationClientList[0].interface_active = true;
            _wifiStationClientList[0].wifi_client.security = _networkSetup.WifiSecuritySelected;
            _wifiStationClientList[0].wifi_client.password = _networkSetup.Password;
            _wifiStationClientList[0].wifi_client.ssid = _ssid;
            // The cipher lists are emptied so that no cipher settings are sent with this request.
            _wifiStationClientList[0].wifi_client.pairwise_ciphers.Clear();
            _wifiStationClientList[0].wifi_client.group_ciphers.Clear();

            string jsonBodyCommand = JsonSerializer.Serialize(_wifiStationClientList);

            // Send a command to set the wifi station configuration
            bool loopSendCmd = true;
            // The loop repeats the PUT for as long as the error dialog returns true, its retry
            // result; a false result ends the loop, and the method returns false.
            while (loopSendCmd)
            {
                // Send a command to configure interface
                ConnectionCommandResult result = _connection.SendCommandSync(
                    "network/wifi/station-client",
                    ENUM_HttpMethod.PUT,
                    jsonBodyCommand,
                    AppGlobalSettings.AppRegistryEntries.ConnectionTimeOutNetConfig);

                if (result.Success == true)
                {
                    // deserialize the reponse and get back the value to update WiFiStationList in the caller
                    _wifiStationClientList = JsonSerializer.Deserialize<List<NetworkWifiStationClient>>(result.ReturnedContent, RestApi.JsonDeserializeOptions.Options);
                    return true;
                }
                else
                {
                    // display an error message
                    loopSendCmd = Messages.Show(JsonSerializer.Deserialize<ErrorMessage>(result.ReturnedContent, RestApi.JsonDeserializeOptions.Options),
                        "WCAP_SendWifiConfiguration",
                        isRetryBtnSet: true,
                        jsonDetails: result.FormatedJsonReturnedContent
                        );
                }
            } // while ...
        }
        catch (Exception e)
        {
            // Exceptions from the request, serialization or error parsing are shown here, and the
            // method then returns false.
            Messages.Show(e, "WCAP_SendWifiConfiguration");
        }
        return false;
    }

    /// <summary>
    /// LogIn button event
    /// </summary>
    private void buttonLogIn(object parameter)
    {
        // The length checks apply only while the password box is enabled, so an open network can
        // log in with an empty password.
        if (_passwordEdit.IsEnabledPwBox && _isPasswordShort)
        {
            Messages.Show("ERR_PasswdTooShort", "WCAP_WiFiPasswdDlg");
            return;
        }

        if (_passwordEdit.IsEnabledPwBox && _isPasswordLong)
        {
            Messages.Show("ERR_PasswdTooLong", "WCAP_WiFiPasswdDlg");
            return;
        }

        Mouse.OverrideCursor = Cursors.Wait;
        bool result = sendWifiConfigureCommand();
        // The cursor is always restored, because sendWifiConfigureCommand catches its own
        // exceptions.
        Mouse.OverrideCursor = null;

        // On failure DialogResult is left unchanged.
        if (result)
        {
            DialogResult = true;
        }
    }

    /// <summary>
    /// Cancel button event
    /// </summary>
    private void buttonCancel(object parameter)
    {
        DialogResult = false;
    }

    /// <summary>
    /// Used to update all restricted security settings
    /// </summary>
    private void updateSecurityComboBox()
    {
        WifiSecurityCollection.Clear();
        if (SSID_IsEnabled)
        {
            for (int index = 0; index < GlobalConst.WifiSecurity.Length; index++)
            {
                WifiSecurityCollection.Add(GlobalConst.WifiSecurity[index]);
            }
            // The first global security mode becomes the default selection, which also sets the
            // password box state through the property setter.
            WifiSecuritySelected = WifiSecurityCollection[0];
        }
        else
        {
            updateSecurityComboBoxForSelectedAP(_selectedSSID);
        }
        // The change is raised here even when the selected value was unchanged, so the combo box
        // matches the refilled collection.
        RaisePropertyChanged("WifiSecuritySelected");
    }

    /// <summary>
    /// Used to update the security combobox to the selected Access Point
    /// </summary>
    private void updateSecurityComboBoxForSelectedAP(NetworkWireless apData)
    {
        WifiSecurityCollection.Clear();
        if (apData.security != null && apData.security.Count > 0)
        {
            foreach (string data in apData.security)
            {
                // The access point's "ESS" entry is shown as "NONE". For example, a list of
                // ["ESS", "WPA2"] becomes ["NONE", "WPA2"], "NONE" is selected, and the password
                // box is disabled.
                if (data.Equals("ESS"))
                {
                    WifiSecurityCollection.Add("NONE");
                }
                else
                {
                    WifiSecurityCollection.Add(data);
                }
            }
            // With a null or empty security list the collection stays empty, and the earlier
            // selection in _networkSetup is kept.
            if (WifiSecurityCollection.Count > 0)
            {
                WifiSecuritySelected = WifiSecurityCollection[0];
            }
        }
    }

    /// <summary>
    /// Update data model when password changes
    /// </summary>
    /// <param name="securePassword"></param>
    private void securePassword(SecureString securePassword)
    {
        // The three branches leave exactly one outcome: longer than MAX_WIFI_PASSWORD_LENGTH sets
        // only the long flag; from MIN_WIFI_PASSWORD_LENGTH to the maximum, the password is stored
        // and both flags are cleared; shorter sets only the short flag.
        if (securePassword.Length > GlobalConst.MAX_WIFI_PASSWORD_LENGTH)
        {
            _isPasswordShort = false;
            _isPasswordLong = true;
            return;
        }
        if (securePassword.Length >= GlobalConst.MIN_WIFI_PASSWORD_LENGTH)
        {
            try
            {
                _networkSetup.SecurePassword = securePassword;
                _isPasswordShort = false;
                _isPasswordLong = false;
            }
            finally
            {
                // The SecureString passed in is disposed even if storing it throws; passwords
                // rejected as too short or too long are not disposed.
                securePassword.Dispose();
            }
        }
        else
        {
            _isPasswordShort = true;
            _isPasswordLong = false;
        }
    }
}

/*
 * Runs a dialog that checks the current Wi-Fi access point password and sends a new one to the
 * device. Three ViewModelPassword contexts report typed passwords through the callbacks
 * securePasswordOld, securePasswordNew and securePasswordVerify. Each callback recomputes whether
 * OK may be enabled: the old password must equal the interface's stored access point password, and
 * the new password must match the passphrase pattern and equal the verify entry. On OK, the
 * interface object carrying the new password is serialized and sent with PUT to
 * "network/wifi/ap-hotspot". The send is repeated for as long as the error dialog returns true.
 */
using Selmetra.PQSetup.Commands;
using Selmetra.PQSetup.Helpers;
using Selmetra.PQSetup.Localization;
using Selmetra.PQSetup.Models;
using System.Net;
using System.Security;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Windows.Input;
using RestApi = Selmetra.PQSetup.Models.RestApi;

namespace Selmetra.PQSetup.ViewModels;

internal class ViewModelChangeWifiPasswd : ExtendedINotifyPropertyChanged
{
    private TabsCommonProperties _commonProperties;

    private NetworkWirelessInterface _wifiInterface;

    private Connection _connection;

    private bool? _dialogResult;

    private bool _isOldPasswordCorrect;

    private SecureString _newPassword;
    private SecureString _verifyPassword;

    private bool _moveFocusOnEnterKey;

    public ViewModelChangeWifiPasswd ViewModelChangeWifiPasswdDataContext { get; set; }
    public ViewModelPassword ViewModelPasswordOldDataContext { get; set; }
    public ViewModelPassword ViewModelPasswordNewDataContext { get; set; }
    public ViewModelPassword ViewModelPasswordVerifyDataContext { get; set; }

    public RelayCommand ButtonOK_Command { get; set; }

    public RelayCommand ButtonCancel_Command { get; set; }

    /// <summary>
    /// A Win32Exception whose ErrorCode is in this list is handled in changePasswd as a dropped
    /// link, not shown as an error. Any other exception has code 0 and falls through to the generic
    /// message.
    /// </summary>
    private int[] _knowSocketErrorCodes = new int[2] { 10053, 10054 };

    public ViewModelChangeWifiPasswd(ref NetworkWirelessInterface wifiInterface, ref Connection connection, ref TabsCommonProperties properties)
    {
        _wifiInterface = wifiInterface;
        _connection = connection;
        _commonProperties = properties;

        // Starts as false so that OK stays blocked until the old password has been typed and
        // confirmed. The OK button itself also stays disabled.
        _isOldPasswordCorrect = false;

        ButtonOK_Command = new RelayCommand(buttonOk);
        ButtonCancel_Command = new RelayCommand(buttonCancel);

        // IsEnabled_OkButton is a plain auto-property with no change notification, so every
        // callback that changes it calls RaisePropertyChanged("IsEnabled_OkButton") by hand.
        IsEnabled_OkButton = false;

        // init datacontexts
        ViewModelChangeWifiPasswdDataContext = this;

        // old passwd
        ViewModelPasswordOldDataContext = new ViewModelPassword(securePasswordOld);

        // new passwd
        ViewModelPasswordNewDataContext = new ViewModelPassword(securePasswordNew);

        // verify passwd
        ViewModelPasswordVerifyDataContext = new ViewModelPassword(securePasswordVerify);

        MoveFocusOnEnterKey = true;
    }

    public bool MoveFocusOnEnterKey
    {
        get { return _moveFocusOnEnterKey; }
        set
        {
            SetProperty(() => (_moveFocusOnEnterKey == value), () =>
            {
                _moveFocusOnEnterKey = value;
            }, "MoveFocusOnEnterKey");
        }
    }

    public bool? DialogResult
    {
        get { return _dialogResult; }
        set
        {
            SetProperty(() => _dialogResult == value, () =>
            {
                _dialogResult = value;
            }, "DialogResult");
        }
    }

    // Data context for buttons..
    public bool IsEnabled_OkButton { get; set; }

    /// <summary>
    /// Resetting DialogResult to null first makes the later assignment of true a real change, so
    /// SetProperty raises the notification even if the value was already true. When the old
    /// password check fails, the result stays null and the dialog stays open. Otherwise
    /// DialogResult becomes true after changePasswd returns, even if the send failed or was
    /// skipped.
    /// </summary>
    private void buttonOk(object parameter)
    {
        DialogResult = null;

        if (_isOldPasswordCorrect == false)
        {
            Messages.Show("ERR_OldPasswdIncorrect", "WCAP_WiFiPasswdDlg");
        }
        else
        {
            changePasswd();
            DialogResult = true;
        }
    }

    private void buttonCancel(object parameter)
    {
        DialogResult = false;
    }

    // change password
    private void changePasswd()
    {
        // With the connection disabled, nothing is sent, yet buttonOk still closes the dialog with
        // true.
        if (AppGlobalSettings.DisabledConnection)
        {
            return; //nothing to do, no connection
        }

        try
        {
            // change passwd
            _wifiInterface.accesspoint_config.password = new NetworkCredential("", _newPassword).Password;
            var channelJson = JsonSerializer.Serialize(_wifiInterface);
            bool repeat = true;

            while (repeat)
            {
                Mouse.OverrideCursor = Cursors.Wait;
                // The whole serialized interface is wrapped in "[" and "]", so the request body is
                // a JSON array with one element.
                ConnectionCommandResult response = _connection.SendCommandSync(
                    "network/wifi/ap-hotspot",
                    ENUM_HttpMethod.PUT,
                    "[" + channelJson + "]",
                    AppGlobalSettings.AppRegistryEntries.ConnectionTimeOutNetConfig,
                    ENUM_ContentType.JSON);

                if (response.Success)
                {
                    repeat = false;

                    // After success, the stored password is replaced by a mask. Any later
                    // old-password comparison in securePasswordOld is therefore made against this
                    // mask, not against the new password.
                    _wifiInterface.accesspoint_config.password = "**********";

                    // inform user about change
                    Messages.ShowInfo(LocalizationProvider.GetString("INFO_WiFiPasswordChanged"), "VIEW_ChangeWifiPassword");
                }
                else
                {
                    //  get ErrorMessage instance
                    ErrorMessage? errorMessage = JsonSerializer.Deserialize<ErrorMessage>(response.ReturnedContent, RestApi.JsonDeserializeOptions.Options);

                    repeat = Messages.Show(errorMessage, "VIEW_ChangeWifiPassword", true, response.FormatedJsonReturnedContent);
                    
                }
            }
        }
        catch (Exception ex)
        {
            System.ComponentModel.Win32Exception? socketException = ex as System.ComponentModel.Win32Exception;

            int errorCode = 0;
            if (socketException != null)
            {
                errorCode = socketException.ErrorCode;
            }

            if (_knowSocketErrorCodes.Contains(errorCode))
            {
                // For a listed socket error, update indicators and the connection are disabled, an
                // info message is shown, and the main window is asked to close. No retry is
                // offered.
                _commonProperties.DisableUpdateIndicators = true;
                AppGlobalSettings.DisabledConnection = true;
                Messages.ShowInfo(LocalizationProvider.GetString("INFO_WiFiPasswordChanged_OnWifi"), "VIEW_ChangeWifiPassword");
                _commonProperties.CloseWindow = ENUM_CloseWindow.mainWnd;
            }
            else
            {
                Messages.Show(ex, "VIEW_ChangeWifiPassword");
            }
        }
        finally
        {
            // Clears the wait cursor set at the top of each loop pass, on every path out of the
            // try block, including exceptions.
            Mouse.OverrideCursor = null;
        }
    }

    /// <summary>
    /// The old-password flag is set before the new passwords are checked, so a later
    /// securePasswordNew or securePasswordVerify call can use it. A mismatch disables OK whatever
    /// the new passwords hold.
    /// </summary>
    private void securePasswordOld(SecureString securePasswordOld)
    {
        // compare old passwds
        if (new NetworkCredential("", securePasswordOld).Password.Equals(_wifiInterface.accesspoint_config.password))
        {
            _isOldPasswordCorrect = true;

            // Validate if other passwds are also fine..
            if (ValidateNewPasswords())
            {
                IsEnabled_OkButton = true;
            }
        }
        else
        {
            _isOldPasswordCorrect = false;
            IsEnabled_OkButton = false;
        }

        RaisePropertyChanged("IsEnabled_OkButton");
    }

    private void securePasswordNew(SecureString securePasswordNew)
    {
        _newPassword = securePasswordNew;

        if (ValidateNewPasswords())
        {
            // A valid and matching new password enables OK only if the old password was already
            // confirmed.
            IsEnabled_OkButton = _isOldPasswordCorrect;
        }
        else
        {
            IsEnabled_OkButton = false;
        }

        RaisePropertyChanged("IsEnabled_OkButton");
        
    }

    private void securePasswordVerify(SecureString securePasswordVerify)
    {
        _verifyPassword = securePasswordVerify;

        if (ValidateNewPasswords())
        {
            IsEnabled_OkButton = _isOldPasswordCorrect;
        }
        else
        {
            IsEnabled_OkButton = false;
        }

        RaisePropertyChanged("IsEnabled_OkButton");
    }

    /// <summary>
    /// Returns false while no new password has been typed. Otherwise both the pattern and the
    /// equality test must pass. For example, a new entry "abcdefgh" with verify entry "abcdefgx"
    /// gives false whether or not the pattern matches.
    /// </summary>
    private bool ValidateNewPasswords()
    {
        if (_newPassword == null)
        {
            return false;
        }

        return (Regex.IsMatch(new NetworkCredential("", _newPassword).Password, GlobalConst.WIFI_PASSPHRASE_PATERN) &&
                new NetworkCredential("", _newPassword).Password.Equals(new NetworkCredential("", _verifyPassword).Password));
    }
} // end of class ViewModelChangeWifiPasswd
